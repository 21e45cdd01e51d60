/*
 * Helpers that give each xUnit test a fresh temporary working folder, build Jet databases from SQL
 * scripts, and drive Windows Forms code on a separate STA thread. WorkFolder changes the process
 * current directory and resets the static Variables settings both when it is built and when it is
 * disposed, so tests cannot run in parallel, as the assembly attribute ensures. AnswerMessageBox
 * is armed inside Gui.Run before the code that shows a modal box, whose message loop then lets the
 * timer fire.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using AdoAction;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AdoActionTests
{
    /// <summary>
    /// A fresh working folder for one test: the programs find their files in the working folder.
    /// Resets the process-wide AdoActions settings on both ends.
    /// </summary>
    public sealed class WorkFolder : IDisposable
    {
        /// <summary>
        /// Captured before the constructor changes the directory, so Dispose can restore it.
        /// </summary>
        private readonly string mstrSaved = Environment.CurrentDirectory;
        public readonly string Path;

        public WorkFolder()
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "adoaction-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path);
            Environment.CurrentDirectory = Path;
            ResetShared();
        }

        public static void ResetShared()
        {
            Variables.ConnectionString = "";
            Variables.DataBaseType = AdoActions.DataBaseTypeEnum.SqlClient;
            Variables.ErrTrapStackCount = 0;
            Variables.WebErrorTrapFileName = "";
        }

        public static string JetString(string strFile)
        {
            return "Provider=Microsoft Jet 4.0 OLE DB Provider;Data Source=" + strFile + ";User ID=Admin;Password=";
        }

        /// <summary>
        /// Makes NAME.mdb here from the shipped NAME.sql script, run through AdoActions.
        /// </summary>
        public string MakeMdb(string strName)
        {
            string strFile = System.IO.Path.Combine(Path, strName + ".mdb");
            File.WriteAllBytes(strFile, new byte[0]);
            // The script comes from the test binaries' folder, not the work folder.
            string strSql = File.ReadAllText(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strName + ".sql"));
            // ExecuteNonQuery reports success as the string "AOK"; any other return fails the
            // test.
            Assert.Equal("AOK", new AdoActions().ExecuteNonQuery(AdoActions.DataBaseTypeEnum.OleDb, JetString(strFile), strSql));
            // Whatever the setup call left in the shared Variables is cleared so it does not carry
            // into the test.
            ResetShared();
            return strFile;
        }

        public string Log()
        {
            string strLog = System.IO.Path.Combine(Path, "AdoAction.log");
            // A missing log reads as empty, so a test can assert that nothing was logged.
            return File.Exists(strLog) ? File.ReadAllText(strLog) : "";
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = mstrSaved;
            ResetShared();
            // Deletion failures, such as a file still held open, are swallowed so cleanup never
            // fails a test.
            try { Directory.Delete(Path, true); } catch { }
        }
    }

    /// <summary>
    /// Runs Windows Forms code on its own STA thread, pumping messages, and rethrows its failure.
    /// </summary>
    public static class Gui
    {
        public static void Run(Action action)
        {
            // Set inside the thread and read only after Join, which carries the failure back to
            // the test thread.
            Exception excFailure = null;
            Thread thr = new Thread(() =>
            {
                try { action(); }
                catch (Exception exc) { excFailure = exc; }
            });
            // Must be set before Start, since forms and message boxes need a single-threaded
            // apartment.
            thr.SetApartmentState(ApartmentState.STA);
            thr.Start();
            // If a dialog hangs, Join returns false after two minutes and the test fails instead
            // of blocking.
            Assert.True(thr.Join(TimeSpan.FromMinutes(2)), "GUI test timed out");
            if (excFailure != null)
                throw new Exception("GUI test failed", excFailure);
        }

        public static T Find<T>(Form frm, string strName) where T : Control
        {
            // Searches nested controls too, and throws when no control has that name or its type
            // differs.
            return (T)frm.Controls.Find(strName, true)[0];
        }

        public static void Pump()
        {
            // Five rounds of about 10 ms each let queued messages and posted work run.
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Answers the next message box with the button of that text, from a timer.
        /// </summary>
        public static void AnswerMessageBox(string strButton)
        {
            System.Windows.Forms.Timer tmr = new System.Windows.Forms.Timer();
            tmr.Interval = 200;
            tmr.Tick += (s, e) =>
            {
                foreach (Form frm in Application.OpenForms)
                {
                    foreach (Control ctl in frm.Controls)
                    {
                        if (ctl is Button && ctl.Text == strButton && frm.Modal)
                        {
                            // Stopped before the click, so each call answers one box, and the
                            // timer keeps ticking every 200 ms until a match appears.
                            tmr.Stop();
                            ((Button)ctl).PerformClick();
                            return;
                        }
                    }
                }
            };
            tmr.Start();
        }
    }
}
