/*
 * Holds a hand-run test driver for the AdoActions data-access class, a program entry point that
 * runs one shell command, a dial-up session monitor, an exception logger and a line-by-line text
 * file reader. The monitor polls host-name resolution and, when it fails after a stretch of
 * success, writes the session length to a local database through AdoActions. ErrorTrapping pulls a
 * line number and method name out of an exception's stack trace. It writes them to a local log
 * through FWriteLog and, unless told not to or switched off by a setting, passes them to a stored
 * procedure. A counter on Variables, shared by all instances, limits how deeply ErrorTrapping can
 * re-enter itself. FileRead opens its file on the first read, closes it at end of file and reports
 * its own failures through ErrorTrapping.
 */
using System;
using System.Data; //for datatable/set/row etc return values
using System.Collections;
using System.Data.OleDb;    //for oledb connectivity
using System.Data.SqlClient;    //for sql server connectivity
using System.Data.Odbc;     //for odbc connectivity
using System.Data.OracleClient;     //for oracle connectivity
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Threading;

using System.IO;


namespace AdoAction
{
    /// <summary>
    /// AdoActions.Test() - main test entry point
    /// </summary>
    public class AdoActionsTester
    {
        public AdoActionsTester()
        {
        }
        /// <summary>
        /// RunTest
        /// </summary>
        public void Test()
        {
            // One AdoActions instance is reused for every step, so DataBaseType, SqlString and the
            // connection settings carry over between calls unless a step reassigns them.
            string strConnectionString="";
            System.Diagnostics.Debug.Write(AppDomain.CurrentDomain.BaseDirectory);

            int intBS=0;
            intBS = Constant.Constants.Debugging;
            //**********************************************************************************
            // Main Class AdoActions
            //**********************************************************************************
            AdoActions maa = new AdoActions();
            DataView dv = new DataView();

            // The connection string the instance holds after this first SqlClient call is saved in
            // strConnectionString and restored inside the second timing loop below.
            maa.DataBaseType = AdoActions.DataBaseTypeEnum.SqlClient;
            maa.ConnectionMode = AdoActions.ConnectionModeEnum.MixedAuthentication;
            maa.SqlString = "Test_Params_Out";
            maa.ExecuteNonQueryParams();
            strConnectionString = maa.ConnectionString;
            maa.SqlString = "select * from Northwind..Employees";
            maa.CloseConnection();

            // Both the shared Variables.ConnectionString and the instance's ConnectionString are
            // emptied before the switch to an Access file, and the second timing loop sets both
            // again together, so any change to how one is used should be checked against the
            // other.
            Variables.ConnectionString = "";
            maa.DataBaseType = AdoActions.DataBaseTypeEnum.OleDb;
            maa.OleDbType = AdoActions.OleDbTypeEnum.Access;
            maa.ServerName = @"C:\OLEDBTEST3.MDB";
            maa.UserName = "Admin";
            maa.PassWord = "";
            maa.ConnectionString = "";
            maa.Connect();
            maa.SqlString = "select * from jobs;";
            dv = new DataView();
            dv = maa.SelectDataView();
            maa.CloseConnection();
           
            // Each WriteLog result overwrites lngResult, so only the last call's value is kept;
            // the calls alternate between an explicit file path and an empty one.
            int intResult=0;
            long lngResult=0;
            FWriteLog flog = new FWriteLog();
            string strFileName;

            strFileName = @"c:\test\source2\test2.txt";
            lngResult = flog.WriteLog("this is a test line", strFileName);
            lngResult = flog.WriteLog("this is a test line", "");
            lngResult = flog.WriteLog("this is a test line2", "");
            lngResult = flog.WriteLog("this is a test line3", "");
            lngResult = flog.WriteLog("this is a test line4", "");
            lngResult = flog.WriteLog("this is a test line5", "");
            lngResult = flog.WriteLog("this is a test line6", "");
            lngResult = flog.WriteLog("this is a test line7", "");
            lngResult = flog.WriteLog("this is a test line8", "");
            lngResult = flog.WriteLog("this is a test line", @"c:\test\source2\test2.txt");
            lngResult = flog.WriteLog("this is a test line2", @"c:\test\source2\test2.txt");
            lngResult = flog.WriteLog("this is a test line3", @"c:\test\source2\test2.txt");
            lngResult = flog.WriteLog("this is a test line4", @"c:\test\source2\test2.txt");
            lngResult = flog.WriteLog("this is a test line5", @"c:\test\source2\test2.txt");

            // The instance passes through all four DataBaseType values shown and ends on
            // SqlClient, which every later step in Test depends on.
            maa.DataBaseType = AdoActions.DataBaseTypeEnum.OleDb;
            Debug.Write(maa.DataBaseType.ToString());
            maa.DataBaseType = AdoActions.DataBaseTypeEnum.SqlClient;
            Debug.Write(maa.DataBaseType.ToString());
            maa.DataBaseType = AdoActions.DataBaseTypeEnum.Odbc;
            Debug.Write(maa.DataBaseType.ToString());
            maa.DataBaseType = AdoActions.DataBaseTypeEnum.OracleClient;
            Debug.Write(maa.DataBaseType.ToString());
            maa.DataBaseType = AdoActions.DataBaseTypeEnum.SqlClient;
            Debug.Write(maa.DataBaseType.ToString());

            // The settings are copied from Constant.Constants before GetConnectionString, so the
            // string written out is built after they have been set.
            maa.ConnectionLifeTime=Constant.Constants.ConnectionLifeTime;
            maa.ConnectTimeOut=Constant.Constants.ConnectTimeOut;
            maa.DataEncrypted=Constant.Constants.DataEncrypted;
            maa.PassWord=Constant.Constants.PassWord;
            maa.UserName=Constant.Constants.UserName;
            maa.DataBaseName=Constant.Constants.DataBaseName;
            maa.ServerName=Constant.Constants.ServerName;

            string strConnString = maa.GetConnectionString();
            Debug.Write(strConnString);

            maa.SqlString="select 'abcdef' from XYZ";
            string strAbcdef = maa.SelectScalarString();

            // These values are replaced at 115 before any call runs, so the first loop executes
            // TEST_INSERT as text.
            maa.SqlString="select * from Employees";
            maa.CommandTypeIsStoredProcedure = false;
            DateTime dtm = System.DateTime.Now;
            Debug.Write(System.DateTime.Now);
            Debug.Write("\n");
            maa.SqlString="TEST_INSERT";
            string strResult="";

            // j runs from 1 to 9, so there are nine passes; intResult is still 0 from its
            // declaration, so every pass runs ExecuteNonQuery and then closes the connection.
            for(int j=1;j<10;j++)
            {
                if(intResult == 0)
                    strResult = maa.ExecuteNonQuery();

                maa.CloseConnection();
            }

            maa.SqlString="select * from Employees";

            // From here on intResult holds Connect's return and gates each select. The saved
            // SqlClient string is restored only after Connect has run in a pass, so it is the next
            // pass's Connect that uses it.
            for(int j=1;j<10;j++)
            {
                intResult = maa.Connect();
                maa.SqlString="select * from NorthWind..Employees";
                Variables.ConnectionString="";
                maa.DataBaseType = AdoActions.DataBaseTypeEnum.SqlClient;
                maa.ConnectionString=strConnectionString;
                Variables.ConnectionString=strConnectionString;
                if(intResult == 0)
                    dv = maa.SelectDataView();

                maa.CloseConnection();
            }
            // dtm was taken before the first loop, so this elapsed time covers both the insert
            // loop and the select loop.
            Debug.Write("\n");
            Debug.Write("\n");
            Debug.Write("\n");
            Debug.Write(System.DateTime.Now - dtm);
            Debug.Write("\n");
            Debug.Write("\n");
            Debug.Write("\n");

            // intResult still holds the last Connect result from the previous loop; if that
            // connect failed, none of these nine selects run.
            maa.SqlString="Employees_Select";
            maa.CommandTypeIsStoredProcedure = false;
            dtm = System.DateTime.Now;
            Debug.Write(System.DateTime.Now);
            Debug.Write("\n");

            for(int j=1;j<10;j++)
            {
                if(intResult == 0)
                    dv = maa.SelectDataView();

                maa.CloseConnection();
            }
            Debug.Write("\n");
            Debug.Write("\n");
            Debug.Write("\n");
            Debug.Write(System.DateTime.Now - dtm);
            Debug.Write("\n");
            Debug.Write("\n");
            Debug.Write("\n");
            
            // Although the command type is set to stored procedure, each pass replaces SqlString
            // with a plain select before SelectDataView, so Employees_Select itself is not what
            // runs in this loop.
            maa.SqlString="Employees_Select";
            maa.CommandTypeIsStoredProcedure = true;
            dtm = System.DateTime.Now;
            Debug.Write(System.DateTime.Now);
            Debug.Write("\n");

            for(int j=1;j<10;j++)
            {
                maa.SqlString="select * from NorthWind..Employees";
                if(intResult == 0)
                    dv = maa.SelectDataView();

                maa.CloseConnection();
            }
            Debug.Write("\n");
            Debug.Write("\n");
            Debug.Write("\n");
            Debug.Write(System.DateTime.Now - dtm);
            Debug.Write("\n");
            Debug.Write("\n");
            Debug.Write("\n");

            // maa.DataView returns the view left by the last SelectDataView, and the first column
            // of each row is written out.
            if(intResult == 0)
            {
                dv = maa.DataView;
                Debug.Write(dv.Count.ToString() + "\n\n");

                foreach (DataRowView dvRow in dv)
                {
                    Debug.Write(dvRow[0].ToString() + "\n");
                }
            }

            // The count is read back through SelectScalarLong; the double test below follows the
            // same pattern with a literal in the select list.
            long lngRowCount = 0;
            maa.SqlString = "select count(*) from NorthWind..Employees";
            maa.CommandTypeIsStoredProcedure = false;
            if(intResult == 0)
                lngRowCount = maa.SelectScalarLong();

            Debug.Write("\n");
            Debug.Write("\n");
            Debug.Write("\n");
            Debug.Write(lngRowCount);
            Debug.Write("\n");
            Debug.Write("\n");
            Debug.Write("\n");


            double dblReturn = 0;
            maa.SqlString = "select 3.23456778 from NorthWind..Employees";
            maa.CommandTypeIsStoredProcedure = false;
            if(intResult == 0)
                dblReturn = maa.SelectScalarDouble();

            Debug.Write("\n");
            Debug.Write("\n");
            Debug.Write("\n");
            Debug.Write(dblReturn);
            Debug.Write("\n");
            Debug.Write("\n");
            Debug.Write("\n");


            maa.CloseConnection();

            maa=null;
		}


        /// <summary>
        /// The entry point runs only the shell command set here; Test is not called from Main.
        /// </summary>
        [STAThread]
        static void Main()
        {
            ShellCommand sh = new ShellCommand();
            sh.CommandLine = @"robocopy.exe c:\test1  c:\test2  /E";
            sh.IsCmdExeCommand=true;
            sh.RunShellCommand();
            sh = null;

        }

    }

    public class DialupMonitor
    {
        /// <summary>
        /// Whole seconds of the last session, taken from mdblSecsConnected by Convert.ToInt32,
        /// which rounds a half to the nearest even number.
        /// </summary>
        private int mintSecsConnected=0;
        private bool mblnIsConnected=false;
        /// <summary>
        /// Start of the current connected stretch, reset on the first successful lookup after a
        /// disconnect.
        /// </summary>
        private DateTime mdtm = DateTime.Now;
        private double mdblSecsConnected=0.0;
        /// <summary>
        /// Length of a charge unit in seconds; the minutes formula divides it by 60 with integer
        /// division, so any value under 60 always yields zero minutes.
        /// </summary>
        private int mintSecondsPerUnit = 60;
        private int mintWholeMinutes=0;
        private AdoActions maa = new AdoActions();
        
        public int SecondsPerUnit
        {
            get
            {
                return this.mintSecondsPerUnit;
            }
                
            
            set
            {
                this.mintSecondsPerUnit = value;
            }
        }

        public DialupMonitor()
        {

        }

          /// <summary>
          /// Polls every three seconds and returns only when a lookup throws. It writes a record
          /// only if the line had been seen up; a failure with no prior success returns without
          /// writing anything.
          /// </summary>
          public int DoStuff()
        {


            
            while (true)
            {
                try
                {
                    IPHostEntry ipee;

                    // Any exception from the lookup, not only a failed resolution, is treated as
                    // the line going down.
                    ipee = Dns.GetHostByName("www.bbc.co.uk");
                    if (!mblnIsConnected)
                    {
                        mdtm = DateTime.Now;
                        mblnIsConnected = true;
                        Thread.Sleep(3000);
                    }
                    else
                        Thread.Sleep(3000);
                }
                catch
                {
                    if (mblnIsConnected)
                    {
                        TimeSpan tms = DateTime.Now.Subtract(this.mdtm);
                        mdblSecsConnected = tms.TotalSeconds;
                        mintSecsConnected = Convert.ToInt32(mdblSecsConnected);
                        // Counts started units and converts them to minutes. Example with
                        // 60-second units: 125 s gives 125/60 = 2, plus 1 = 3, times 60/60 = 3
                        // minutes. Exactly 120 s also gives 3 because the +1 is always added.
                        mintWholeMinutes = (mintSecsConnected / mintSecondsPerUnit + 1) * (mintSecondsPerUnit / 60);
                        mblnIsConnected = false;
                        string username = System.Environment.UserName;
                        // A new AdoActions is built for each record, with an explicit connection
                        // string to a database file in the current directory.
                        maa = null;
                        maa = new AdoActions();
                        maa.ConnectionString = "Provider=Microsoft Jet 4.0 OLE DB Provider;Data Source=" + Environment.CurrentDirectory + @"\DialupMonitor.mdb;User ID=Admin;Password=";
                        maa.DataBaseType = AdoActions.DataBaseTypeEnum.OleDb;
                        // Quotes in the user name are doubled so the value stays inside its SQL
                        // literal. The seconds value uses the invariant culture so its decimal
                        // separator is a point, while both date fields use the current culture's
                        // default format.
                        maa.SqlString = "insert into DialupMonitor (DdateTime, Sseconds, WholeMinutes, DdateTimeString, UserName)  values ('" + mdtm.ToString() + "'," + mdblSecsConnected.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + mintWholeMinutes.ToString() + ",'" + mdtm.ToString() + "','" + (username ?? "").Replace("'", "''") + "')";
                        System.Diagnostics.Debug.WriteLine(maa.SqlString);
                        maa.ExecuteNonQuery();
                        maa = null;
                    }
                    // The loop ends after any failure, whether or not a record was written.
                    break;
                }

            }
            return 0;
        }
          /// <summary>
          /// Each DoStuff call returns once the line drops; the ten-second pause comes before
          /// polling starts again, and this method never returns.
          /// </summary>
          public int Monitor()
          {
              while (true)
              {
                  this.DoStuff();                  
                  Thread.Sleep(10000);
              }
          }
            
        
    }
    /// <summary>
    /// Fields are refilled from Ex on each LogError call, so the property values read before a call
    /// reflect the previous call or the defaults.
    /// </summary>
    public class ErrorTrapping
    {
        private string mstrCommandString = "";
        private bool blnDoNotWriteToDB=false;
        /// <summary>
        /// Starts as an empty Exception, so a LogError() call before Ex is set logs that exception
        /// rather than null.
        /// </summary>
        private Exception errEx = new Exception();
        private string mstrSource="";
        private string mstrMessage="";
        private string mstrStackTrace="";
        private string mstrTargetSite="";
        private int mintLineNumber=0;
        private string mstrClassMethod="";

        public ErrorTrapping()
        {

        }
 
        public bool DoNotWriteToDB
        {
            get
            {
                return this.blnDoNotWriteToDB;
            }
            
            set
            {
                this.blnDoNotWriteToDB = value;
            }
        }

        public Exception Ex
        {
            get
            {
                return this.errEx;
            }
            
            set
            {
                this.errEx = value;
            }
        }

        public string Source
        {
            get
            {
                return this.mstrSource;
            }
            
            set
            {
                this.mstrSource = value;
            }
        }

        public string Message
        {
            get
            {
                return this.mstrMessage;
            }
            
            set
            {
                this.mstrMessage = value;
            }
        }
        public string StackTrace
        {
            get
            {
                return this.mstrStackTrace;
            }
            
            set
            {
                this.mstrStackTrace = value;
            }
        }

        public string TargetSite
        {
            get
            {
                return this.mstrTargetSite;
            }
            
            set
            {
                this.mstrTargetSite = value;
            }
        }

        public int LineNumber
        {
            get
            {
                return this.mintLineNumber;
            }
            
            set
            {
                this.mintLineNumber = value;
            }
        }

        public string ClassMethod
        {
            get
            {
                return this.mstrClassMethod;
            }
            
            set
            {
                this.mstrClassMethod = value;
            }
        }

        /// <summary>
        /// The shared counter goes up on entry and down on each return path, so nested calls can
        /// run at most two deep. Example: the outer call makes it 1, a nested call 2, and a third
        /// nesting sees 3, puts it back to 2 and returns at once.
        /// </summary>
        public int LogError()
        {
            Variables.ErrTrapStackCount++;

            if( Variables.ErrTrapStackCount > 2)
            {
                Variables.ErrTrapStackCount--;
                return 0;
            }
            string strError="";
            string strTemp="";
            string strLineNumber="";
            string strPattern = "";
            string strReplacement="";

            mstrMessage = errEx.Message;
            mstrSource = errEx.Source;
            mstrStackTrace = errEx.StackTrace ?? "";
            mstrTargetSite = errEx.TargetSite == null ? "" : errEx.TargetSite.ToString();
            
            FWriteLog fwrite = new FWriteLog();
            long longResult;
            int intPos=0;
            int intLength=0;
            intPos = mstrStackTrace.LastIndexOf(":line ");
            intLength = mstrStackTrace.Length;
            try
            {
                strLineNumber=mstrStackTrace.Substring(intPos+5,intLength-intPos-5);
                mintLineNumber=System.Convert.ToInt32(strLineNumber);
            }
            catch
            {
                strLineNumber = "";
                mintLineNumber = 0;
            }

            // The last "at " marks the outermost frame. Text from there up to the next space
            // becomes the method name, e.g. "at NS.Cls.Meth() in f.cs" gives "NS.Cls.Meth()". If
            // no space follows, IndexOf returns -1, Substring throws and the name is empty.
            intPos = mstrStackTrace.LastIndexOf("at ");
            intLength = mstrStackTrace.Length;
            try
            {
                strTemp=mstrStackTrace.Substring(intPos+3,intLength-intPos-3);
                intLength=strTemp.IndexOf(" ");
                mstrClassMethod = strTemp.Substring(0,intLength);
            }
            catch
            {
                mstrClassMethod = "";
            }

            // The command string from the overloads is put first, so the local log entry shows
            // what was running when the error happened.
            strError = mstrCommandString + "; Message-" + mstrMessage + "\r\n  Source-" + mstrSource + "\r\n  Stack-" + mstrStackTrace + "\r\n  Target-" + mstrTargetSite + "\r\n  ClassMethod-" + mstrClassMethod + "\r\n  LineNumber-" + mintLineNumber.ToString();
            
            //write the error in the local log file
            longResult = fwrite.WriteLog(strError,"");

            // When the flag is set, only the local log is written.
            if(blnDoNotWriteToDB)
            {
                Variables.ErrTrapStackCount--;
                return 0;
            }

            // do/while(false) runs the body exactly once; a setting of "00" returns before
            // anything is sent to the database.
            string strTrapping = "";
            do
            {
                strTrapping = ParamStatic.GetValueFromKey("STRERROR_TRAPPING_MODE");
                
                if (strTrapping.Equals("00"))
                {
                    Variables.ErrTrapStackCount--;
                    return 0;					
                }

                strError = "";
                strError = "<ProcName>" + mstrClassMethod + "</ProcName>" +
                    "<ErrorMessage>" + mstrMessage + "</ErrorMessage>" +
                    "<LineNr>" + mintLineNumber.ToString() + " </LineNr>";
                
                // Every single quote is removed from the fragment because it is then wrapped in
                // quotes as the procedure's only argument, where a quote would end the literal
                // early.
                strPattern="'";
                strReplacement="";
            
                StringBuilder strBuil = new StringBuilder(strError);
            
                strBuil = strBuil.Replace(strPattern, strReplacement);
                strError = strBuil.ToString();
                strError = "Error_Table_AddMod '" + strError + "'";

                Debug.WriteLine(strError);
                

                string strRes="";
                // A fresh AdoActions is given only SqlString; the scalar result is stored in
                // strRes but not used afterwards.
                AdoActions ado = new AdoActions();
                ado.SqlString = strError;
                strRes = ado.SelectScalarString();
                ado.CloseConnection();
                ado = null;

            }            
            while (false);

            Variables.ErrTrapStackCount--;
            return 0;
        }
        
        /// <summary>
        /// Sets the exception and the flag; a command string from an earlier call on the same
        /// instance is kept.
        /// </summary>
        public int LogError(Exception errExcept, bool DoNotWriteToDB)
        {
            errEx = errExcept;
            blnDoNotWriteToDB = DoNotWriteToDB;

            this.LogError();

            return 0;
        }

        /// <summary>
        /// Sets the exception, flag and command string before running the shared logger.
        /// </summary>
        public int LogError(Exception errExcept, bool DoNotWriteToDB, string CommandString)
        {
            errEx = errExcept;
            blnDoNotWriteToDB = DoNotWriteToDB;
            mstrCommandString = CommandString;

            this.LogError();

            return 0;
        }

        /// <summary>
        /// Always clears the flag, so this overload writes to the database unless the setting is
        /// "00".
        /// </summary>
        public int LogError(Exception errExcept, string CommandString)
        {
            errEx = errExcept;
            blnDoNotWriteToDB = false;
            mstrCommandString = CommandString;

            this.LogError();

            return 0;
        }

        /// <summary>
        /// Keeps the flag and command string from earlier calls on this instance, which default to
        /// false and empty on a new one.
        /// </summary>
        public int LogError(Exception errExcept)
        {
            errEx = errExcept;

            this.LogError();

            return 0;
        }
    }//end ErrorTrapping class        
    /// <summary>
    /// Reads a file one line at a time through a single StreamReader. ReadNextLine returns
    /// "&lt;Error&gt;" on failure and "" both for a blank line and at end of file, so callers must
    /// check FileEndReached to tell those apart.
    /// </summary>
    public class FileRead
    {
        private StreamReader sr;
        /// <summary>
        /// Starts as null, and OpenFile calls Equals on it, so FileName must be set before the
        /// first open or read.
        /// </summary>
        private string mstrFileName;
        private string mstrOutputLine="";
        private bool mblnFileEndReached=false;
        private bool mblnFileIsOpened=false;

        public FileRead()
        {

        }

        public string FileName
        {
            get
            {
                return this.mstrFileName;
            }
            
            set
            {
                this.mstrFileName = value;
            }
        }

        public string OutputLine
        {
            get
            {
                return this.mstrOutputLine;
            }
            
            set
            {
                this.mstrOutputLine = value;
            }
        }

        public bool FileEndReached
        {
            get
            {
                return this.mblnFileEndReached;
            }
            
            set
            {
                this.mblnFileEndReached = value;
            }
        }

        /// <summary>
        /// Returns 0 when the file is opened or already open, -2 for an empty name, -3 when the
        /// file is missing or its existence check failed, and -1 when opening throws.
        /// </summary>
        public int OpenFile()
        {            
            int intResult=0;
            // An open file is left as it is, so a changed FileName takes effect only after the
            // file is closed.
            if(mblnFileIsOpened)
                return 0;

            if(mstrFileName.Equals(""))
            {
                FWriteLog fwr = new FWriteLog();
                long lng;
                lng = fwr.WriteLog("FileRead.OpenFile - trying to open a zero string filename","");
                return -2;
            }

            bool blnFileExists = false;


            try
            {
                blnFileExists = File.Exists(mstrFileName);
            }
            catch(System.Exception)
            {
                FWriteLog fwr = new FWriteLog();
                long lng;
                lng = fwr.WriteLog("FileRead.OpenFile - trying to determine if filename exists!: " + mstrFileName,"");
                fwr = null;
                blnFileExists = false;
            }
            
            if(!blnFileExists)
            {
                FWriteLog fwr = new FWriteLog();
                long lng;
                lng = fwr.WriteLog("FileRead.OpenFile - FileName does not exist!: " + mstrFileName,"");
                fwr = null;
                return -3;
            }

            try
            {
                // FileEndReached is cleared on each open, so reading again after end of file
                // starts from the first line with the flag reset.
                sr = File.OpenText(mstrFileName);
                mblnFileIsOpened=true;
                mblnFileEndReached=false;
                return 0;
            }
            catch(System.Exception ex)
            {
                mblnFileIsOpened=false;
                ErrorTrapping etr = new ErrorTrapping();
                intResult = etr.LogError(ex);
                etr = null;
                return -1;
            }
        }

        /// <summary>
        /// If no file was ever opened, sr is null; the resulting exception is logged and -1 is
        /// returned.
        /// </summary>
        public int CloseFile()
        {
            int intResult = 0;
            try
            {
                sr.Close();
                mblnFileIsOpened=false;
                return 0;
            }
            catch(System.Exception ex)
            {
                ErrorTrapping etr = new ErrorTrapping();
                intResult = etr.LogError(ex);
                etr = null;
                return -1;
            }
        }

        /// <summary>
        /// Opens the file on demand, so callers can call this in a loop without calling OpenFile
        /// first; an open failure returns "&lt;Error&gt;" after OpenFile has logged it.
        /// </summary>
        public string ReadNextLine()
        {
            int intOpenResult = 0;
            if(!mblnFileIsOpened)
            {
                intOpenResult = this.OpenFile();
                if( intOpenResult != 0)
                    return "<Error>";
            }

            mstrOutputLine = "";

            try
            {
                // ReadLine returns null once the stream is exhausted, which the check below uses
                // to detect end of file.
                mstrOutputLine = sr.ReadLine();
            }
            catch(System.Exception ex)
            {
                ErrorTrapping etr = new ErrorTrapping();
                intOpenResult = etr.LogError(ex);
                etr = null;
                return "<Error>";
            }

            //if end of file has been reached or cannot read next line
            //close and tell the user that the end of the file has been reached
            if(mstrOutputLine == null)
            {
                mstrOutputLine = "";
                mblnFileEndReached = true;
                try
                {
                    // At end of file the reader is closed here, so the caller need not call
                    // CloseFile afterwards; a later read opens the file again.
                    sr.Close();
                    mblnFileIsOpened=false;
                }
                catch(System.Exception ex)
                {
                    ErrorTrapping etr = new ErrorTrapping();
                    intOpenResult = etr.LogError(ex);
                    etr = null;
                }
                // End of file returns the same empty string as a blank line; FileEndReached is
                // what tells the two apart.
                return "";
            }

            //otherwise return the next line
            return mstrOutputLine;
        }
    }




}
