/*
 * Drives the dial-up monitor through its window and its DoStuff loop. The window tests open
 * frmDialupMonitor inside Gui.Run, pump messages, find controls by name and click them. They then
 * check the DataGrid's DataView, the App.ini file in the work folder, and the close confirmation.
 * The session test switches name resolution by editing the hosts file, runs DoStuff on a thread,
 * and reads the recorded rows back through the LineReport saved query. Each test works on a
 * DialupMonitor database made in a WorkFolder.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using AdoAction;
using Xunit;

namespace AdoActionTests
{
    public class DialupMonitorTests
    {
        private static string Cell(DataGrid grd, int intRow, int intCol)
        {
            // Reads a cell of the grid's current DataView as text; this holds only while
            // DataSource is a DataView.
            return ((DataView)grd.DataSource)[intRow][intCol].ToString();
        }

        [Fact]
        public void LoadShowsLineReportAndToggleCyclesTheFiveReports()
        {
            using (WorkFolder wf = new WorkFolder())
            {
                string strMdb = wf.MakeMdb("DialupMonitor");
                AdoActions maa = new AdoActions();
                // Three sessions: two on one December day for two users and one in January, so
                // each grouping gives different rows.
                maa.ExecuteNonQuery(AdoActions.DataBaseTypeEnum.OleDb, WorkFolder.JetString(strMdb),
                    "insert into DialupMonitor (DdateTime, Sseconds, WholeMinutes, DdateTimeString, UserName) values " +
                    "('12/14/2026 08:53:56', 100, 2, 'x', 'ann'), ('12/14/2026 10:00:00', 50, 1, 'x', 'bob'), ('01/02/2027 10:00:00', 30, 1, 'x', 'ann')");
                WorkFolder.ResetShared();
                Gui.Run(() =>
                {
                    frmDialupMonitor frm = new frmDialupMonitor();
                    frm.Show();
                    Gui.Pump();
                    DataGrid grd = Gui.Find<DataGrid>(frm, "dataGrid1");
                    Button btn = Gui.Find<Button>(frm, "btnChangeReport");
                    DataView dv = (DataView)grd.DataSource;
                    Assert.Equal(3, dv.Count);
                    Assert.Equal("DdateTime", dv.Table.Columns[0].ColumnName);

                    btn.PerformClick(); // DailyUserSums
                    // Daily sums per user: 12/14 ann, 12/14 bob and 01/02 ann make three rows.
                    Assert.Equal(3, ((DataView)grd.DataSource).Count);
                    btn.PerformClick(); // MonthlyUserSums
                    Assert.Equal("12/2026", Cell(grd, 0, 0));
                    Assert.Equal("ann", Cell(grd, 0, 1));
                    btn.PerformClick(); // MonthlySums
                    // December's total seconds are 100 + 50 = 150.
                    Assert.Equal("150", Cell(grd, 0, 1));
                    Assert.Equal("01/2027", Cell(grd, 1, 0));
                    btn.PerformClick(); // DailySums
                    Assert.Equal("12/14/2026", Cell(grd, 0, 0));
                    // The third column sums WholeMinutes for the day: 2 + 1 = 3.
                    Assert.Equal("3", Cell(grd, 0, 2));
                    btn.PerformClick(); // wraps to LineReport
                    Assert.Equal("DdateTime", ((DataView)grd.DataSource).Table.Columns[0].ColumnName);
                    Assert.Equal(3, ((DataView)grd.DataSource).Count);
                    // ControlBox is turned off before Close, because the last test shows that a
                    // plain Close leaves the window open.
                    frm.ControlBox = false;
                    frm.Close();
                });
            }
        }
    
        [Fact]
        public void SaveValueWritesAppIniAndANewWindowLoadsItWith60AsFallback()
        {
            using (WorkFolder wf = new WorkFolder())
            {
                wf.MakeMdb("DialupMonitor");
                string strIni = Path.Combine(wf.Path, "App.ini");
                // Another key sits beside SecondsPerUnit to show that saving keeps it.
                File.WriteAllText(strIni, "Other=1\nSecondsPerUnit=90\n");
                // Opens a new window, reads the loaded txtSeconds text, then closes the window
                // again.
                Func<string> LoadedValue = () =>
                {
                    string strValue = "";
                    Gui.Run(() =>
                    {
                        frmDialupMonitor frm = new frmDialupMonitor();
                        frm.Show();
                        Gui.Pump();
                        strValue = Gui.Find<TextBox>(frm, "txtSeconds").Text;
                        frm.ControlBox = false;
                        frm.Close();
                    });
                    return strValue;
                };
                Assert.Equal("90", LoadedValue());

                Gui.Run(() =>
                {
                    frmDialupMonitor frm = new frmDialupMonitor();
                    frm.Show();
                    Gui.Pump();
                    Gui.Find<TextBox>(frm, "txtSeconds").Text = "180";
                    Gui.Find<Button>(frm, "btnSave").PerformClick();
                    // The running monitor's next tick uses the saved value.
                    Assert.Equal(180, typeof(frmDialupMonitor).GetField("mintSecondsPerUnit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(frm));
                    frm.ControlBox = false;
                    frm.Close();
                });
                // Save rewrote only the SecondsPerUnit line, keeping its place and the other key.
                Assert.Equal(new[] { "Other=1", "SecondsPerUnit=180" }, File.ReadAllLines(strIni));
                Assert.Equal("180", LoadedValue());

                File.WriteAllText(strIni, "SecondsPerUnit=abc\n");
                // A value that is not a number, and then a missing file, both load 60.
                Assert.Equal("60", LoadedValue());
                File.Delete(strIni);
                Assert.Equal("60", LoadedValue());
            }
        }

        private static void SetOnline(bool blnOnline)
        {
            string[] arrLines = File.ReadAllLines("/etc/hosts");
            var lstLines = new System.Collections.Generic.List<string>();
            foreach (string strLine in arrLines)
                if (!strLine.EndsWith(" www.bbc.co.uk"))
                    lstLines.Add(strLine);
            if (blnOnline)
                lstLines.Add("127.0.0.1 www.bbc.co.uk");
            File.WriteAllLines("/etc/hosts", lstLines.ToArray());
        }

        private static DataView Sessions(string strMdb)
        {
            AdoActions maa = new AdoActions();
            // exec LineReport runs the saved query of that name on the file.
            DataView dv = maa.SelectDataView(AdoActions.DataBaseTypeEnum.OleDb, WorkFolder.JetString(strMdb), "exec LineReport");
            WorkFolder.ResetShared();
            return dv;
        }

        [Fact]
        public void DoStuffRecordsASessionWhenTheConnectionDropsAndNothingWhenOffline()
        {
            // Keeps the hosts file so the finally block can restore it however the test ends.
            string strHosts = File.ReadAllText("/etc/hosts");
            try
            {
                using (WorkFolder wf = new WorkFolder())
                {
                    string strMdb = wf.MakeMdb("DialupMonitor");
                    DialupMonitor dm = new DialupMonitor();
                    dm.SecondsPerUnit = 120;

                    SetOnline(false);
                    DateTime dtmStart = DateTime.Now;
                    // Offline, DoStuff returns 0 at once and records nothing.
                    Assert.Equal(0, dm.DoStuff());
                    Assert.True((DateTime.Now - dtmStart).TotalSeconds < 3);
                    Assert.Equal(0, Sessions(strMdb).Count);

                    SetOnline(true);
                    System.Threading.Thread thr = new System.Threading.Thread(() => dm.DoStuff());
                    thr.Start();
                    System.Threading.Thread.Sleep(4000);
                    // After four seconds online, the thread must still be running.
                    Assert.True(thr.IsAlive);
                    SetOnline(false);
                    // Going offline must end DoStuff within ten seconds and store one session of
                    // about the elapsed time, between 3 and 12 seconds.
                    Assert.True(thr.Join(10000));

                    DataView dv = Sessions(strMdb);
                    Assert.Equal(1, dv.Count);
                    Assert.InRange(Convert.ToDouble(dv[0]["Sseconds"]), 3.0, 12.0);
                    // Under 120 s at 120 s units: one unit, two minutes.
                    Assert.Equal(2L, dv[0]["WholeMinutes"]);
                    Assert.Equal(Environment.UserName, dv[0]["UserName"]);
                }
            }
            finally
            {
                File.WriteAllText("/etc/hosts", strHosts);
            }
        }

        [Fact]
        public void StopMonitorAsksFirstAndTheWindowsOwnCloseIsCancelled()
        {
            using (WorkFolder wf = new WorkFolder())
            {
                wf.MakeMdb("DialupMonitor");
                Gui.Run(() =>
                {
                    frmDialupMonitor frm = new frmDialupMonitor();
                    frm.Show();
                    Gui.Pump();
                    Button btn = Gui.Find<Button>(frm, "btnClose");

                    // The window's own Close is cancelled, so the window stays visible.
                    frm.Close();
                    Gui.Pump();
                    Assert.True(frm.Visible);

                    // The queued answer replies to the confirmation box: Cancel keeps the window,
                    // and OK hides it.
                    Gui.AnswerMessageBox("Cancel");
                    btn.PerformClick();
                    Gui.Pump();
                    Assert.True(frm.Visible);

                    Gui.AnswerMessageBox("OK");
                    btn.PerformClick();
                    Gui.Pump();
                    Assert.False(frm.Visible);
                });
            }
        }
    }
}
