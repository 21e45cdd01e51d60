/*
 * Exercises the AdoAction helper classes (error logging, line reading, file and folder operations,
 * word counting, parameter lookup, random values, shell commands and text replacement) against
 * real files in a fresh WorkFolder. Each test opens its WorkFolder in a using block so it is
 * disposed at the end, and reads wf.Log() to check the messages each failure path leaves in the
 * error log. Private helpers read a private word-count data set by reflection, count substrings,
 * write executable shell scripts and take every temporary batch file name, so that code which
 * would start a batch file goes down its failure path instead. Tests that touch MWrite.mdb
 * directly through AdoActions call WorkFolder.ResetShared after their own database calls.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using AdoAction;
using Xunit;

namespace AdoActionTests
{
    public class LibraryTests
    {
        /// <summary>
        /// An exception with a stack trace in the .NET form that ErrorTrapping parses.
        /// </summary>
        private class TracedException : Exception
        {
            public TracedException() : base("it broke") { }
            /// <summary>
            /// The fixed frame makes the parse checkable: the test below expects the class-method
            /// part to stop at the first space, giving "Shop.Basket.Add(Int32" without " n)", and
            /// the line number 42 to come from the text after ":line".
            /// </summary>
            public override string StackTrace
            {
                get { return "   at Shop.Basket.Add(Int32 n) in c:\\src\\Basket.cs:line 42"; }
            }
        }

        /// <summary>
        /// The word counts held in the private data set of that name, as "word=count " pairs.
        /// </summary>
        private static string Counts(object objCounter, string strField)
        {
            // GetField returns null for a wrong field name, so a typo fails here with a
            // NullReferenceException. Column 0 holds the word and column 1 its count, read in row
            // order; for example, rows ("red", 2) and ("green", 1) give "red=2 green=1 ", with a
            // trailing space.
            DataTable dt = ((DataSet)objCounter.GetType().GetField(strField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(objCounter)).Tables[0];
            string strCounts = "";
            foreach (DataRow dr in dt.Rows)
                strCounts += dr[0] + "=" + dr[1] + " ";
            return strCounts;
        }

        private static int Count(string strText, string strPart)
        {
            // Splitting gives one more piece than there are separators, so "a-b-c" split on "-"
            // gives 3 pieces and a count of 2; overlapping matches are not counted.
            return strText.Split(new[] { strPart }, StringSplitOptions.None).Length - 1;
        }

        [Fact]
        public void LogErrorWritesTheLocalLineAndSkipsTheDatabaseWhenAsked()
        {
            using (WorkFolder wf = new WorkFolder())
            {
                ErrorTrapping etr = new ErrorTrapping();
                // The true argument skips the database step, so exactly one entry is written, and
                // the third argument becomes the first text of that entry.
                Assert.Equal(0, etr.LogError(new TracedException(), true, "cmd1"));
                Assert.Equal("Shop.Basket.Add(Int32", etr.ClassMethod);
                Assert.Equal(42, etr.LineNumber);
                string strLog = wf.Log();
                Assert.StartsWith("cmd1; Message-it broke\r\n", strLog);
                // The parsed frame is logged as two labelled fields on separate lines, the second
                // indented by two spaces.
                Assert.Contains("ClassMethod-Shop.Basket.Add(Int32\r\n  LineNumber-42" + Environment.NewLine, strLog);
                Assert.Equal(1, Count(strLog, "Message-"));
                // The nesting counter must be back at zero after each call, or the next LogError
                // would start already nested.
                Assert.Equal(0, Variables.ErrTrapStackCount);

                // Not skipped: the trapping-mode lookup needs SQL Server, fails and logs its own
                // errors, nested no deeper than the guard allows.
                Assert.Equal(0, new ErrorTrapping().LogError(new TracedException()));
                // Exactly two entries carry the test message, one from each LogError call; the
                // extra Message- entries counted next come from the failed lookup.
                Assert.InRange(Count(wf.Log(), "Message-it broke"), 2, 2);
                Assert.True(Count(wf.Log(), "Message-") > 2);
                Assert.Equal(0, Variables.ErrTrapStackCount);

                // With this name set, the same entry is also written to the web log file in the
                // work folder.
                Variables.WebErrorTrapFileName = Path.Combine(wf.Path, "web.log");
                new ErrorTrapping().LogError(new TracedException(), true);
                Assert.Contains("Message-it broke", File.ReadAllText(Variables.WebErrorTrapFileName));
            }
        }

        [Fact]
        public void FileReadReadsLineByLineAndReportsBadNames()
        {
            using (WorkFolder wf = new WorkFolder())
            {
                FileRead frd = new FileRead();
                frd.FileName = Path.Combine(wf.Path, "two.txt");
                File.WriteAllText(frd.FileName, "one\ntwo\n");
                // Each call returns the next line without its line break.
                Assert.Equal("one", frd.ReadNextLine());
                Assert.Equal("two", frd.ReadNextLine());
                // After the last line has been read the end is not yet flagged; only a read past
                // it returns "" and sets FileEndReached, so a caller must check the flag after
                // each read.
                Assert.False(frd.FileEndReached);
                Assert.Equal("", frd.ReadNextLine());
                Assert.True(frd.FileEndReached);

                frd = new FileRead();
                frd.FileName = "";
                // An empty name and a missing file give different codes, -2 and -3.
                Assert.Equal(-2, frd.OpenFile());
                frd.FileName = Path.Combine(wf.Path, "none.txt");
                Assert.Equal(-3, frd.OpenFile());
                // Reading after a failed open returns the text "<Error>" instead of throwing and
                // logs why.
                Assert.Equal("<Error>", frd.ReadNextLine());
                Assert.Contains("FileName does not exist!", wf.Log());
            }
        }

        [Fact]
        public void FileStuffFileAndFolderOperationsReturnTheirCodes()
        {
            using (WorkFolder wf = new WorkFolder())
            {
                string strA = Path.Combine(wf.Path, "a.txt");
                File.WriteAllText(strA, "12345");
                FileStuff fs = new FileStuff();
                // With no target set, FileExist gives -1.
                Assert.Equal(-1, fs.FileExist());
                fs.DirectoryTarget = wf.Path;
                fs.ShortFileTarget = "a.txt";
                // PathCombine joins DirectoryTarget and ShortFileTarget into FileTarget.
                Assert.Equal(0, fs.PathCombine());
                Assert.Equal(strA, fs.FileTarget);
                Assert.Equal(0, fs.FileExist());
                Assert.True(fs.FileExists);
                Assert.Equal(0, fs.GetFileSize());
                // FileSize is in bytes: the five characters of "12345" give 5.
                Assert.Equal(5L, fs.FileSize);
                fs.FileTarget = Path.Combine(wf.Path, "b.txt");
                // A missing file gives -2 from GetFileSize.
                Assert.Equal(-2, fs.GetFileSize());
                Assert.Equal(0, fs.GetDriveName());
                // On this Unix file system the drive part of the path is the root, "/".
                Assert.Equal("/", fs.DriveName);

                fs = new FileStuff();
                fs.DirectoryTarget = Path.Combine(wf.Path, "d1", "d2");
                // Both missing levels, d1 and d2, are made by one call.
                Assert.Equal(0, fs.CheckCreateDirectory());
                Assert.Equal(0, fs.DirectoryExist());
                Assert.True(fs.DirectoryExists);
                fs.FileTarget = Path.Combine(wf.Path, "d3", "x.txt");
                // With the parent folder d3 missing, PreDelFileCreateDirectory creates it and
                // still returns 0.
                Assert.Equal(0, fs.PreDelFileCreateDirectory());
                Assert.True(Directory.Exists(Path.Combine(wf.Path, "d3")));
                File.WriteAllText(fs.FileTarget, "x");
                // When the target file exists, the same call deletes it, so it can prepare a path
                // for a new write either way.
                Assert.Equal(0, fs.PreDelFileCreateDirectory());
                Assert.False(File.Exists(fs.FileTarget));
                File.WriteAllText(fs.FileTarget, "x");
                Assert.Equal(0, fs.CheckDeleteFile());
                Assert.False(File.Exists(fs.FileTarget));
                fs.DirectoryTarget = Path.Combine(wf.Path, "d3");
                Assert.Equal(0, fs.CheckDeleteDirectory());
                // Deleting a folder that is already gone gives -1.
                Assert.Equal(-1, fs.CheckDeleteDirectory());

                // Each call builds a fresh FileStuff whose source and target are taken relative to
                // the work folder.
                Func<string, string, FileStuff> Pair = (strSource, strTarget) =>
                {
                    FileStuff f = new FileStuff();
                    f.FileSource = Path.Combine(wf.Path, strSource);
                    f.FileTarget = Path.Combine(wf.Path, strTarget);
                    return f;
                };
                File.WriteAllText(Path.Combine(wf.Path, "t.txt"), "old");
                // A missing source gives -3 before the target is looked at.
                Assert.Equal(-3, Pair("none.txt", "t.txt").CopyFileDeleteNo());
                // The DeleteNo variants refuse an existing target with -8 and leave it unchanged,
                // for copy and move alike.
                Assert.Equal(-8, Pair("a.txt", "t.txt").CopyFileDeleteNo());
                Assert.Equal(-8, Pair("a.txt", "t.txt").MoveRenameFileDeleteNo());
                // The DeleteYes variant overwrites, so t.txt now holds a.txt's "12345".
                Assert.Equal(0, Pair("a.txt", "t.txt").CopyFileDeleteYes());
                Assert.Equal("12345", File.ReadAllText(Path.Combine(wf.Path, "t.txt")));
                // A missing target folder, here new, is created by the copy.
                Assert.Equal(0, Pair("a.txt", Path.Combine("new", "c.txt")).CopyFileDeleteNo());
                Assert.Equal(0, Pair("a.txt", Path.Combine("new2", "m.txt")).MoveRenameFileDeleteNo());
                // The move in the step above took a.txt away to new2/m.txt.
                Assert.False(File.Exists(strA));
                // MoveRenameFileDeleteYes replaces the c.txt already copied into new, and t.txt
                // leaves its folder.
                Assert.Equal(0, Pair("t.txt", Path.Combine("new", "c.txt")).MoveRenameFileDeleteYes());
                Assert.False(File.Exists(Path.Combine(wf.Path, "t.txt")));

                fs = new FileStuff();
                fs.DirectorySource = Path.Combine(wf.Path, "new");
                fs.DirectoryTarget = Path.Combine(wf.Path, "new2");
                // An existing target folder makes the DeleteNo move give -9.
                Assert.Equal(-9, fs.MoveRenameDirectoryDeleteNo());
                Assert.Equal(0, fs.MoveRenameDirectoryDeleteYes());
                Assert.True(File.Exists(Path.Combine(wf.Path, "new2", "c.txt")));
                // The DeleteYes move replaces the target folder rather than merging into it: new2
                // now holds new's c.txt, and the m.txt it held before is gone.
                Assert.False(File.Exists(Path.Combine(wf.Path, "new2", "m.txt")));
                fs.DirectorySource = Path.Combine(wf.Path, "new2");
                fs.DirectoryTarget = Path.Combine(wf.Path, "new3");
                Assert.Equal(0, fs.MoveRenameDirectoryDeleteNo());
                // The second move finds its source new2 already moved away and gives -3.
                Assert.Equal(-3, fs.MoveRenameDirectoryDeleteNo());
            }
        }

        [Fact]
        public void FileStuffListsFilesWithTheSuffixSubfoldersFirst()
        {
            using (WorkFolder wf = new WorkFolder())
            {
                string strDir = Path.Combine(wf.Path, "docs");
                Directory.CreateDirectory(Path.Combine(strDir, "sub"));
                File.WriteAllText(Path.Combine(strDir, "a.txt"), "");
                File.WriteAllText(Path.Combine(strDir, "b.htm"), "");
                File.WriteAllText(Path.Combine(strDir, "sub", "c.TXT"), "");
                FileStuff fs = new FileStuff();
                fs.DirectoryTarget = strDir;
                fs.FileSuffix = "txt";
                Assert.Equal(0, fs.ListAllFilesFromFolder_BADVERSION());
                Assert.Equal(0, fs.GetNextFileFromFolder());
                // Files of the subfolder come before those of the folder itself;
                // GetNextFileFromFolder hands them out one per call in FileTarget.
                Assert.Equal(Path.Combine(strDir, "sub", "c.TXT"), fs.FileTarget);
                Assert.Equal(0, fs.GetNextFileFromFolder());
                Assert.Equal(Path.Combine(strDir, "a.txt"), fs.FileTarget);
                Assert.Equal(-1, fs.GetNextFileFromFolder());
                // When the list is used up, the call gives -1 and clears FileTarget.
                Assert.Equal("", fs.FileTarget);
            }
        }

        [Fact]
        public void FileStuffCountsTheWordsOfEachListedFileOnce()
        {
            using (WorkFolder wf = new WorkFolder())
            {
                // temp.txt holds what the dir command lists: with every batch file name taken, the
                // dir batch does not run (Mono could not start it), and this listing is read.
                File.WriteAllText(Path.Combine(wf.Path, "a.txt"), "red green");
                File.WriteAllText(Path.Combine(wf.Path, "b.txt"), "red");
                File.WriteAllText(Path.Combine(wf.Path, "temp.txt"), Path.Combine(wf.Path, "a.txt") + "\n" + Path.Combine(wf.Path, "b.txt") + "\n");
                FileStuff fs = new FileStuff();
                fs.DirectoryTarget = wf.Path;
                fs.FileSuffix = "txt";
                // Sample is set to 50 for the first run only; it is set back to 0 before the
                // counted run.
                fs.Sample = 50;
                WithBatchNamesTaken(() =>
                {
                    System.Threading.Thread thr = new System.Threading.Thread(() => fs.GetAllWordsFreqsFromFolder());
                    // A background thread does not keep the test process alive if the sampling run
                    // hangs, and Join bounds the wait at 20 seconds.
                    thr.IsBackground = true;
                    thr.Start();
                    Assert.True(thr.Join(20000), "a sampling run never ends");

                    fs.Sample = 0;
                    Assert.Equal(0, fs.GetAllWordsFreqsFromFolder());
                });
                // After both runs the counts are one per occurrence over the two listed files: red
                // from a.txt and b.txt gives 2, and green 1.
                Assert.Equal("red=2 green=1 ", Counts(fs, "mdswf"));
            }
        }

        private static object Scalar(string strMdb, string strSql)
        {
            AdoActions maa = new AdoActions();
            // The single value comes back as a string, so callers compare with texts such as
            // "985".
            string strValue = maa.SelectScalarString(AdoActions.DataBaseTypeEnum.OleDb, WorkFolder.JetString(strMdb), strSql);
            WorkFolder.ResetShared();
            return strValue;
        }

        [Fact]
        public void FileStuffStoresWordCountsAndTranslationsInMWrite()
        {
            using (WorkFolder wf = new WorkFolder())
            {
                string strMdb = wf.MakeMdb("MWrite");
                // The folder is literally named "c:" inside the work folder, and the word list is
                // expected at this path.
                string strWords = Path.Combine(wf.Path, "c:", "words.txt");
                Directory.CreateDirectory(Path.Combine(wf.Path, "c:"));
                FileStuff fs = new FileStuff();
                // The table's counts are loaded into memory before the direct changes below.
                Assert.Equal(0, fs.LoadAccessToMds());
                new AdoActions().ExecuteNonQuery(AdoActions.DataBaseTypeEnum.OleDb, WorkFolder.JetString(strMdb),
                    "update MWrite set NrOff = 1 where SString = 'the'; delete from MWrite where SString = 'water'");
                WorkFolder.ResetShared();
                // The file GetAllWordsFreqsFromFolder would hand on: copies of a word next to each
                // other, and one after a no-break space, are each counted once.
                string strText = Path.Combine(wf.Path, "text.txt");
                File.WriteAllText(strText, "the the water the the\n\u00A0the");
                typeof(FileStuff).GetField("mstrFileName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(fs, strText);
                Assert.Equal(0, fs.GetWordsFreqsFromFile());
                Assert.Equal(0, fs.WriteMdsToAccess());
                // The update of the to 1 does not survive: the written count comes from the counts
                // loaded before it together with the file's words, and the deleted water row is
                // written back with its count.
                Assert.Equal("985", Scalar(strMdb, "select NrOff from MWrite where SString = 'the'"));
                Assert.Equal("361", Scalar(strMdb, "select NrOff from MWrite where SString = 'water'"));
                // Written words end with a period, one per line.
                Assert.Contains("water." + Environment.NewLine, File.ReadAllText(strWords));

                File.Delete(strWords);
                Assert.Equal(0, fs.LoadAccessToTextFile());
                string[] arrWords = File.ReadAllLines(strWords);
                // LoadAccessToTextFile writes all 39 words of the table, each with its period,
                // starting here with "and.".
                Assert.Equal(39, arrWords.Length);
                Assert.Equal("and.", arrWords[0]);

                // "C:" with a capital letter is a different folder from "c:" above on a
                // case-sensitive file system.
                string strLists = Path.Combine(wf.Path, "C:", "samplesite", "Mousewrite");
                Directory.CreateDirectory(strLists);
                File.WriteAllText(Path.Combine(strLists, "WL_EN.txt"), "house\nwater.\n");
                File.WriteAllText(Path.Combine(strLists, "WL_ES.txt"), "la bella casa\nel agua\n");
                Assert.Equal(0, fs.UpdateAccessLangsFromTextFiles());
                // Lines of the two lists pair up by position, and the first word of the Spanish
                // line is dropped: "la bella casa" gives "bella casa" for house. The English
                // "water." is matched to the row water, and "el agua" gives "agua".
                Assert.Equal("bella casa", Scalar(strMdb, "select SString_ES from MWrite where SString = 'house'"));
                Assert.Equal("agua", Scalar(strMdb, "select SString_ES from MWrite where SString = 'water'"));
            }
        }

        [Fact]
        public void ParamStaticWithoutItsDatabaseGivesEmptyValuesAndSentinels()
        {
            using (WorkFolder wf = new WorkFolder())
            {
                // Without the parameter database, string lookups give "" and each number type its
                // own sentinel, all without leaving the error-trap counter raised.
                Assert.Equal("", ParamStatic.GetValueFromKey(""));
                Assert.Equal("", ParamStatic.GetValueFromKey("STR_NAME"));
                Assert.Equal(-999999, ParamStatic.GetIntValueFromKey("INT_COUNT"));
                Assert.Equal(-999999L, ParamStatic.GetLongValueFromKey("LNG_COUNT"));
                Assert.Equal(-9999, ParamStatic.GetShortValueFromKey("SHT_COUNT"));
                Assert.Equal(-999999.99, ParamStatic.GetDoubleValueFromKey("DBL_RATE"));
                Assert.Equal(-999999.99M, ParamStatic.GetDecimalValueFromKey("DEC_RATE"));
                Assert.False(ParamStatic.GetBooleanValueFromKey("BLN_ON"));
                Assert.Equal(0, Variables.ErrTrapStackCount);

                // With the parameters loaded: a boolean that is not True or False, or is missing,
                // gives the false sentinel too.
                System.Collections.Hashtable htbCache = (System.Collections.Hashtable)typeof(ParamStatic).GetField("hashTable", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                htbCache["BLN_ON"] = "True";
                htbCache["BLN_ODD"] = "maybe";
                try
                {
                    Assert.True(ParamStatic.GetBooleanValueFromKey("BLN_ON"));
                    // A value that is neither True nor False gives false instead of throwing.
                    Assert.False(ParamStatic.GetBooleanValueFromKey("BLN_ODD"));
                    Assert.False(ParamStatic.GetBooleanValueFromKey("BLN_MISSING"));
                }
                finally
                {
                    htbCache.Clear();
                }
            }
        }

        [Fact]
        public void RandomStuffStaysWithinItsLimitsAndMakesNewNames()
        {
            using (WorkFolder wf = new WorkFolder())
            {
                RandomStuff rs = new RandomStuff();
                rs.LowerLimitInteger = 20;
                rs.UpperLimitInteger = 10;
                for (int i = 0; i < 50; i++)
                {
                    Assert.Equal(0, rs.GetNextRandomInteger());
                    // Limits given the wrong way round are swapped, and the upper one is never
                    // reached: 20 and 10 give 10 to 19.
                    Assert.InRange(rs.RandomInteger, 10, 19);
                }
                rs.LowerLimitInteger = 5;
                rs.UpperLimitInteger = 5;
                rs.GetNextRandomInteger();
                // Equal limits leave no range, so the upper limit is raised by 1000, from 5 to
                // 1005.
                Assert.Equal(1005, rs.UpperLimitInteger);
                rs.LowerLimitInteger = 1;
                rs.UpperLimitInteger = 9;
                rs.StringLength = 4;
                rs.GetNextRandomIntegerString();
                // Limits 1 and 9 give 1 to 8, padded with zeros to StringLength 4, for example
                // "0003".
                Assert.Matches("^000[1-8]$", rs.RandomIntegerString);
                rs.LowerLimitDouble = 2.0;
                rs.UpperLimitDouble = 3.0;
                rs.GetNextRandomDouble();
                Assert.InRange(rs.RandomDouble, 2.0, 3.0);

                rs = new RandomStuff();
                // Without a base folder, GetNewRandomFileName gives -5.
                Assert.Equal(-5, rs.GetNewRandomFileName());
                rs.RandomFileNameBaseDir = Path.Combine(wf.Path, "files");
                rs.FilePrefix = "F";
                rs.FileSuffix = ".txt";
                Assert.Equal(0, rs.GetNewRandomFileName());
                // The name is FilePrefix, four digits and FileSuffix inside the base folder, and
                // the file itself is not created.
                Assert.Matches(@"/files/F\d{4}\.txt$", rs.RandomFileName);
                Assert.False(File.Exists(rs.RandomFileName));
                rs.RandomDirectoryBase = Path.Combine(wf.Path, "dirs");
                Assert.Equal(0, rs.GetNewRandomDirectory());
                Assert.Matches(@"/dirs/RD\d{4}$", rs.RandomDirectory);
                // Unlike the file name, the random folder, "RD" and four digits, is created.
                Assert.True(Directory.Exists(rs.RandomDirectory));

                rs.MinSleepMilliSecs = 100;
                rs.MaxSleepMilliSecs = 150;
                DateTime dtmStart = DateTime.Now;
                Assert.Equal(0, rs.RandomSleep());
                // A sleep of 100 to 150 ms is checked with a wide window, 90 to 1000 ms, to allow
                // for timer precision and scheduling.
                Assert.InRange((DateTime.Now - dtmStart).TotalMilliseconds, 90, 1000);
            }
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int mkdir(string strPath, int intMode);

        [DllImport("libc", SetLastError = true)]
        private static extern int chdir(string strPath);

        private static string Script(string strFolder, string strName, string strBody)
        {
            string strFile = Path.Combine(strFolder, strName);
            // The script runs under /bin/sh and starts in the test's own working folder, so
            // relative files such as ran.txt land there.
            File.WriteAllText(strFile, "#!/bin/sh\n" + strBody + "\n");
            // WaitForExit makes the file executable before the script is handed to the command
            // under test.
            System.Diagnostics.Process.Start("chmod", "+x " + strFile).WaitForExit();
            return strFile;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int open(string strPath, int intFlags, int intMode);

        [DllImport("libc")]
        private static extern int close(int intFd);

        /// <summary>
        /// Runs the body with every batch file name that ShellCommand may pick taken in the
        /// temporary folder, by files made here (new only, O_CREAT | O_EXCL; libc, as MONO_IOMAP
        /// makes each managed look-up of a missing file slow) and deleted afterwards.
        /// </summary>
        private static void WithBatchNamesTaken(Action body)
        {
            System.Collections.Generic.List<string> lstMade = new System.Collections.Generic.List<string>();
            try
            {
                // Every name in this range is tried; one the test cannot create stays as it is.
                for (int i = 1000; i <= 9998; i++)
                {
                    string strFile = Path.Combine(Path.GetTempPath(), "tmp" + i + ".bat");
                    int intFd = open(strFile, 0xC1, 420);
                    // A negative result means the file already existed or could not be made; only
                    // files made here are recorded, so only they are deleted afterwards.
                    if (intFd >= 0)
                    {
                        close(intFd);
                        lstMade.Add(strFile);
                    }
                }
                body();
            }
            finally
            {
                // This runs even when an assertion in the body fails, so no taken names are left
                // in the temporary folder.
                foreach (string strFile in lstMade)
                    File.Delete(strFile);
            }
        }

        [Fact]
        public void ShellCommandRunsAFileAndKillsItAfterTheTimeout()
        {
            using (WorkFolder wf = new WorkFolder())
            {
                ShellCommand sh = new ShellCommand();
                // With no command line set, the run gives -1.
                Assert.Equal(-1, sh.RunShellCommand());

                sh.CommandLine = Script(wf.Path, "three.sh", "touch ran.txt; exit 3");
                // A nonzero exit code is returned as it is and also logged.
                Assert.Equal(3, sh.RunShellCommand());
                Assert.True(File.Exists(Path.Combine(wf.Path, "ran.txt")));
                Assert.Contains("exit code not zero!: 3", wf.Log());

                // The copy line, each path quoted as one argument, goes into a new batch file in
                // the temporary folder; Mono cannot start a batch file, so the run stops there.
                sh = new ShellCommand();
                sh.SourceDirectory = wf.Path;
                sh.DestinationDirectory = @"c:\my copy\";
                Assert.Throws<System.ComponentModel.Win32Exception>(() => sh.RunRobocopy());
                // Each folder is quoted as one argument, and the destination's trailing backslash
                // is doubled so it does not escape the closing quote; the copy switches follow.
                string strLine = "robocopy.exe \"" + wf.Path + "\" \"c:\\my copy\\\\\" /E /W:0 /R:0";
                Assert.Equal(strLine, sh.CommandLine);
                // The batch file is found by its exact content, the command line and one line
                // break, then deleted so it does not stay in the temporary folder.
                string strBatch = Array.Find(Directory.GetFiles(Path.GetTempPath(), "tmp*.bat"), f => File.ReadAllText(f) == strLine + Environment.NewLine);
                Assert.NotNull(strBatch);
                File.Delete(strBatch);
                // With every batch file name taken, nothing runs and the copy gives that failure.
                WithBatchNamesTaken(() => Assert.Equal(-4, sh.RunRobocopy()));

                sh = new ShellCommand();
                sh.CommandLine = Script(wf.Path, "slow.sh", "sleep 10");
                // The 10-second script is killed after the timeout, and the run gives -3 in well
                // under 5 seconds.
                sh.CommandTimeOut = 300;
                DateTime dtmStart = DateTime.Now;
                Assert.Equal(-3, sh.RunShellCommand());
                Assert.True((DateTime.Now - dtmStart).TotalSeconds < 5);
            }
        }

        [Fact]
        public void GetCurrentDirectoryCorrectedQuotesSegmentsWithASpace()
        {
            using (WorkFolder wf = new WorkFolder())
            {
                // Folder names holding backslashes give a working folder path in Windows form.
                string strLast = wf.Path + "/x\\sp ace";
                string strMiddle = wf.Path + "/x\\sp ace\\y";
                Assert.Equal(0, mkdir(strLast, 511));
                Assert.Equal(0, mkdir(strMiddle, 511));
                ShellCommand sh = new ShellCommand();

                Assert.Equal(0, chdir(strMiddle));
                // In a working folder path with backslash separators, a segment with a space is
                // quoted: x\sp ace\y gives x\"sp ace"\y.
                Assert.Equal(0, sh.GetCurrentDirectoryCorrected());
                Assert.Equal(wf.Path + "/x\\\"sp ace\"\\y", sh.CurrentDirectoryCorrected);

                Assert.Equal(0, chdir(strLast));
                Assert.Equal(0, sh.GetCurrentDirectoryCorrected());
                // When the spaced segment is the last one, only an opening quote is added, as the
                // assertion expects.
                Assert.Equal(wf.Path + "/x\\\"sp ace", sh.CurrentDirectoryCorrected);

                Directory.CreateDirectory(Path.Combine(wf.Path, "sp ace"));
                Environment.CurrentDirectory = Path.Combine(wf.Path, "sp ace");
                Assert.Equal(0, sh.GetCurrentDirectoryCorrected());
                // A path with only forward slashes is returned unchanged even though it holds a
                // space.
                Assert.Equal(Path.Combine(wf.Path, "sp ace"), sh.CurrentDirectoryCorrected);
            }
        }

        [Fact]
        public void TextFileReadsReplacesAndWritesWithTheNinePairsInOrder()
        {
            using (WorkFolder wf = new WorkFolder())
            {
                TextFile tf = new TextFile();
                tf.FileName = Path.Combine(wf.Path, "t.txt");
                File.WriteAllText(tf.FileName, "a1 a2 a3 a4 a5 a6 a7 a8 a9 long tail text");
                // GetFullText reads the whole file into FullText.
                Assert.Equal(0, tf.GetFullText());
                Assert.Equal("a1 a2 a3 a4 a5 a6 a7 a8 a9 long tail text", tf.FullText);
                tf.String11 = "a1"; tf.String12 = "b";
                tf.String21 = "b"; tf.String22 = "c";
                tf.String31 = "a3"; tf.String32 = "3";
                tf.String41 = "a4"; tf.String42 = "4";
                tf.String51 = "a5"; tf.String52 = "5";
                tf.String61 = "a6"; tf.String62 = "6";
                tf.String71 = "a7"; tf.String72 = "7";
                tf.String81 = "a8"; tf.String82 = "8";
                // The pairs are applied in order 1 to 9, each to the result of the one before: a1
                // becomes b under pair 1, then c under pair 2. a2 and a9 have no pair, and pair 9
                // removes the tail.
                tf.String91 = " long tail text"; tf.String92 = "";
                Assert.Equal(0, tf.ReplaceFullText());
                Assert.Equal("c a2 3 4 5 6 7 8 a9", tf.FullText);
                // ReadReplaceFullText reads the unchanged file again and applies the same pairs,
                // so the result is the same.
                Assert.Equal(0, tf.ReadReplaceFullText());
                Assert.Equal("c a2 3 4 5 6 7 8 a9", tf.FullText);

                Assert.Equal(0, tf.ReplaceWriteFullText());
                Assert.Equal("c a2 3 4 5 6 7 8 a9", File.ReadAllText(tf.FileName));
                tf.ClearReplaceStrings();
                tf.FullText = "short";
                // After ClearReplaceStrings, WriteFullText writes FullText unchanged, replacing
                // the longer earlier content.
                Assert.Equal(0, tf.WriteFullText());
                Assert.Equal("short", File.ReadAllText(tf.FileName));
                tf.FileName = Path.Combine(wf.Path, "none.txt");
                // Writing to a missing file gives -3 and does not create it.
                Assert.Equal(-3, tf.WriteFullText());
                Assert.False(File.Exists(tf.FileName));
                // ReplaceWriteFullText on the missing file gives -1.
                Assert.Equal(-1, tf.ReplaceWriteFullText());

                tf.FileName = Path.Combine(wf.Path, "lines.txt");
                File.WriteAllText(tf.FileName, "one\ntwo\n");
                Assert.Equal(0, tf.OpenShared());
                Assert.Equal(0, tf.ReadNextLine());
                Assert.Equal("one", tf.LineText);
                Assert.Equal(0, tf.ReadNextLine());
                // Past the last line, ReadNextLine gives -1, sets IsEndOfFile and clears LineText.
                Assert.Equal(-1, tf.ReadNextLine());
                Assert.True(tf.IsEndOfFile);
                Assert.Equal("", tf.LineText);
            }
        }

        [Fact]
        public void TextFileCountsWholeWords()
        {
            using (WorkFolder wf = new WorkFolder())
            {
                TextFile tf = new TextFile();
                tf.FileName = Path.Combine(wf.Path, "w.txt");
                File.WriteAllText(tf.FileName, "the cat the\r\nsat on the mat, the end. then the the\n\tindented the line\n\t\nlast words");
                Assert.Equal(0, tf.GetWordsFreqsFromFile());
                // Only whole words count: then is not the, the comma and period after mat and end
                // are dropped, and the line breaks and blank tabbed line add no empty words. Words
                // keep their first-seen order, and unlike FileStuff above, the adjacent "the the"
                // counts twice, which brings the total to 7.
                Assert.Equal("the=7 cat=1 sat=1 on=1 mat=1 end=1 then=1 indented=1 line=1 last=1 words=1 ", Counts(tf, "mds"));
            }
        }
    }
}
