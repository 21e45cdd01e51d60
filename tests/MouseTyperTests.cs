/*
 * Drives the frmMouseWrite word-picking window through its named controls, each test on a fresh
 * MWrite.mdb opened by WithWindow, optionally after extra SQL. Clicking letters in an alphabet
 * list builds a prefix in txtSelect; from two letters on, matching words fill lvSelect, and
 * picking one appends it with a leading space to rtbOutput in the chosen output language. Click
 * reproduces the focus-then-select order of a real mouse click, and Gui.Pump is called after each
 * change so the window's handlers have run before the assertions. Further tests cover the
 * per-language lists, direct entry, phrases, the edit buttons, the row limit and closing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using AdoAction;
using Xunit;

namespace AdoActionTests
{
    public class MouseTyperTests
    {
        /// <summary>
        /// Opens frmMouseWrite as MouseTyper's start does, on a fresh MWrite.mdb, and runs the body.
        /// </summary>
        private static void WithWindow(Action<frmMouseWrite> body, string strExtraSql = "")
        {
            using (WorkFolder wf = new WorkFolder())
            {
                string strMdb = wf.MakeMdb("MWrite");
                if (strExtraSql != "")
                {
                    // ExecuteNonQuery reports success with the text "AOK"; the shared state is
                    // reset afterwards before the window opens its own connection.
                    Assert.Equal("AOK", new AdoActions().ExecuteNonQuery(AdoActions.DataBaseTypeEnum.OleDb, WorkFolder.JetString(strMdb), strExtraSql));
                    WorkFolder.ResetShared();
                }
                Gui.Run(() =>
                {
                    frmMouseWrite frm = new frmMouseWrite();
                    frm.Show();
                    // The pump runs the window's load handling before the body looks at its lists.
                    Gui.Pump();
                    body(frm);
                    // A plain Close is cancelled by the window, as the last test shows; this Close
                    // follows clearing ControlBox.
                    frm.ControlBox = false;
                    frm.Close();
                });
            }
        }

        private static ListView List(Form frm, string strName)
        {
            return Gui.Find<ListView>(frm, strName);
        }

        private static List<string> Texts(ListView lv)
        {
            List<string> lst = new List<string>();
            foreach (ListViewItem itm in lv.Items)
                lst.Add(itm.Text);
            return lst;
        }

        /// <summary>
        /// Clicks the item of that text as a mouse click does under Mono: the item is focused,
        /// then the earlier selection is cleared and the item selected, each raising
        /// SelectedIndexChanged with the new item focused.
        /// </summary>
        private static void Click(ListView lv, string strText)
        {
            foreach (ListViewItem itm in lv.Items)
            {
                if (itm.Text == strText)
                {
                    itm.Focused = true;
                    lv.SelectedItems.Clear();
                    Gui.Pump();
                    itm.Selected = true;
                    Gui.Pump();
                    return;
                }
            }
            // An item that is not in the list fails the test instead of clicking nothing.
            throw new Exception("no item " + strText + " in " + lv.Name);
        }

        private static string Output(Form frm)
        {
            return Gui.Find<RichTextBox>(frm, "rtbOutput").Text;
        }

        [Fact]
        public void LoadFillsAndShowsTheEnglishLetterAndWordLists()
        {
            WithWindow(frm =>
            {
                ListView lvAZ = List(frm, "lvAZEN");
                Assert.True(lvAZ.Visible);
                Assert.Equal("a", lvAZ.Items[0].Text);
                Assert.Equal("z", lvAZ.Items[25].Text);
                // The 26 letters come first and digits follow them, and the list ends with the
                // apostrophe.
                Assert.Equal("0", lvAZ.Items[26].Text);
                Assert.Equal("'", lvAZ.Items[lvAZ.Items.Count - 1].Text);
                ListView lvWords = List(frm, "lvSelectEN");
                Assert.True(lvWords.Visible);
                // All 39 words of the fresh table are listed for English.
                Assert.Equal(39, lvWords.Items.Count);
                Assert.Contains("magic", Texts(lvWords));
                Assert.False(List(frm, "lvSelectFR").Visible);
            });
        }

        [Fact]
        public void LettersBuildThePrefixAndPickingAWordAppendsItOnce()
        {
            WithWindow(frm =>
            {
                ListView lvAZ = List(frm, "lvAZEN");
                ListView lvSelect = List(frm, "lvSelect");
                Click(lvAZ, "m");
                Assert.Equal("m", Gui.Find<TextBox>(frm, "txtSelect").Text);
                // One letter is not enough to search, so the result list stays hidden.
                Assert.False(lvSelect.Visible);
                Click(lvAZ, "a");
                Assert.True(lvSelect.Visible);
                // The second letter shows lvSelect with the 12 words starting "ma".
                Assert.Equal(12, lvSelect.Items.Count);
                Click(lvAZ, "g");
                Assert.Equal("mag", Gui.Find<TextBox>(frm, "txtSelect").Text);
                // Each further letter narrows the list, kept in this order.
                Assert.Equal(new[] { "magazine", "magic", "magnet", "magnificent", "magnitude" }, Texts(lvSelect).ToArray());

                Click(lvSelect, "magic");
                // Picking adds the word with a leading space and clears the prefix.
                Assert.Equal(" magic", Output(frm));
                Assert.Equal("", Gui.Find<TextBox>(frm, "txtSelect").Text);
                Click(lvSelect, "magic");
                // Clicking the same word again adds nothing, since the prefix has been cleared.
                Assert.Equal(" magic", Output(frm));

                // The prefix ended: two new letters search again.
                Click(lvAZ, "h");
                Click(lvAZ, "o");
                Assert.Equal(new[] { "house" }, Texts(lvSelect).ToArray());
                Click(lvSelect, "house");
                Assert.Equal(" magic house", Output(frm));
            });
        }

        [Fact]
        public void APickedWordIsWrittenInTheOutputLanguage()
        {
            WithWindow(frm =>
            {
                ListView lvWords = List(frm, "lvSelectEN");
                Gui.Find<RadioButton>(frm, "rdbFR2").Checked = true;
                Click(lvWords, "house");
                // With French as the output language, the English word picked is written as its
                // translation.
                Assert.Equal(" maison", Output(frm));
                Gui.Find<RadioButton>(frm, "rdbDE2").Checked = true;
                Click(lvWords, "water");
                // "in" is "in" in German too: no translation row, written as it is.
                Click(lvWords, "in");
                Assert.Equal(" maison Wasser in", Output(frm));
            });
        }

        [Fact]
        public void EachInputLanguageShowsItsOwnListsAndFrenchSearchesWithMid()
        {
            WithWindow(frm =>
            {
                string[] arrCodes = { "PO", "DE", "ES", "IT", "FR" };
                string[] arrFirstExtra = { "ã", "ä", "ñ", "à", "é" };
                string[] arrHouse = { "casa", "Haus", "casa", "casa", "maison" };
                for (int i = 0; i < arrCodes.Length; i++)
                {
                    // The Spanish button is named rdbES; each button shows its language's alphabet
                    // and word lists.
                    Gui.Find<RadioButton>(frm, arrCodes[i] == "ES" ? "rdbES" : "rdb" + arrCodes[i]).Checked = true;
                    Gui.Pump();
                    ListView lvAZ = List(frm, "lvAZ" + arrCodes[i]);
                    Assert.True(lvAZ.Visible);
                    // Item 26, the first after a to z, is that language's first extra letter.
                    Assert.Equal(arrFirstExtra[i], lvAZ.Items[26].Text);
                    Assert.True(List(frm, "lvSelect" + arrCodes[i]).Visible);
                    Assert.Contains(arrHouse[i], Texts(List(frm, "lvSelect" + arrCodes[i])));
                    Assert.False(List(frm, "lvAZEN").Visible);
                }
                ListView lvFR = List(frm, "lvAZFR");
                Click(lvFR, "m");
                Click(lvFR, "a");
                List<string> lstFound = Texts(List(frm, "lvSelect"));
                // For French, the prefix "ma" gives these seven words in this order.
                Assert.Equal(new[] { "machine", "magazine", "magie", "magnifique", "magnitude", "maison", "marché" }, lstFound.ToArray());
                // The English button is named rdbEn, with a lowercase n.
                Gui.Find<RadioButton>(frm, "rdbEn").Checked = true;
                Gui.Pump();
                Assert.True(List(frm, "lvAZEN").Visible);
                Assert.False(lvFR.Visible);
            });
        }

        [Fact]
        public void DirectEntryWritesLettersStraightToTheOutput()
        {
            WithWindow(frm =>
            {
                ListView lvAZ = List(frm, "lvAZEN");
                lvAZ.Items.Add("");
                lvAZ.Items.Add("ok");
                Gui.Find<CheckBox>(frm, "chkDirect").Checked = true;
                Click(lvAZ, "h");
                Click(lvAZ, "i");
                Click(lvAZ, "");
                Click(lvAZ, "ok");
                Click(lvAZ, "!");
                // Letters and "!" are added with no space; the empty item and "ok" account for the
                // two spaces between "hi" and "ok".
                Assert.Equal("hi  ok!", Output(frm));
                Assert.Equal("", Gui.Find<TextBox>(frm, "txtSelect").Text);
            });
        }

        [Fact]
        public void PhrasesListThoseOfTheInputLanguageAndAPickAppendsIt()
        {
            WithWindow(frm =>
            {
                Gui.Find<CheckBox>(frm, "chkPhrase").Checked = true;
                Gui.Pump();
                ListView lvSelect = List(frm, "lvSelect");
                Assert.True(lvSelect.Visible);
                // Only the phrases of the input language are listed, in this order.
                Assert.Equal(new[] { "How are you?", "See you tomorrow", "Thank you very much" }, Texts(lvSelect).ToArray());
                Click(lvSelect, "Thank you very much");
                Assert.Equal(" Thank you very much", Output(frm));
                Gui.Find<CheckBox>(frm, "chkPhrase").Checked = false;
                // Unchecking phrases brings back the English word list.
                Assert.True(List(frm, "lvSelectEN").Visible);
            });
        }

        [Fact]
        public void ClearBackSpaceBackWordAndCopyEditTheOutput()
        {
            WithWindow(frm =>
            {
                ListView lvAZ = List(frm, "lvAZEN");
                RichTextBox rtb = Gui.Find<RichTextBox>(frm, "rtbOutput");
                TextBox txtSelect = Gui.Find<TextBox>(frm, "txtSelect");
                Button btnClear = Gui.Find<Button>(frm, "btnClearSelect");
                Button btnBackSpace = Gui.Find<Button>(frm, "btnBackSpace");
                rtb.Text = "the black cat";

                Click(lvAZ, "c");
                btnBackSpace.PerformClick();
                // The first backspace removes the prefix letter, not text from the output.
                Assert.Equal("", txtSelect.Text);
                btnBackSpace.PerformClick();
                // With the prefix empty, backspace removes the last character of the output.
                Assert.Equal("the black ca", rtb.Text);
                Gui.Find<Button>(frm, "btnBackWord").PerformClick();
                // BackWord removes the last word together with the space before it.
                Assert.Equal("the black", rtb.Text);

                Gui.Find<Button>(frm, "btnClipBoard").PerformClick();
                Assert.Equal("the black", Clipboard.GetText());

                Click(lvAZ, "m");
                Click(lvAZ, "a");
                Assert.Equal(12, List(frm, "lvSelect").Items.Count);
                // Each clear press undoes one level: the first empties the prefix and keeps the 12
                // results, the second empties the result list and shows the word list again, and
                // the third clears the output.
                btnClear.PerformClick();
                Assert.Equal("", txtSelect.Text);
                Assert.Equal(12, List(frm, "lvSelect").Items.Count);
                btnClear.PerformClick();
                Assert.Equal(0, List(frm, "lvSelect").Items.Count);
                Assert.True(List(frm, "lvSelectEN").Visible);
                Assert.Equal("the black", rtb.Text);
                btnClear.PerformClick();
                Assert.Equal("", rtb.Text);
            });
        }

        [Fact]
        public void LeavingMaxRowsReloadsTheWordListsWithin50To1000()
        {
            string strSql = "insert into MWrite (SString, NrOff) values ('w0', 1)";
            for (int i = 1; i < 70; i++)
                strSql += ", ('w" + i + "', 1)";
            WithWindow(frm =>
            {
                TextBox txt = Gui.Find<TextBox>(frm, "txtMaxRows");
                // OnLeave is protected, so it is called by reflection to raise Leave without
                // moving focus.
                MethodInfo mthLeave = typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance);
                Assert.Equal(109, List(frm, "lvSelectEN").Items.Count);
                txt.Text = "20";
                mthLeave.Invoke(txt, new object[] { EventArgs.Empty });
                // A limit under 50 is raised to 50, and every language's list is reloaded with it.
                Assert.Equal(50, List(frm, "lvSelectEN").Items.Count);
                Assert.Equal(50, List(frm, "lvSelectDE").Items.Count);
                // "the" is among the 50 rows kept.
                Assert.Contains("the", Texts(List(frm, "lvSelectEN")));
                txt.Text = "5000";
                mthLeave.Invoke(txt, new object[] { EventArgs.Empty });
                // 5000 is capped at 1000, and the table has only 109 rows, so all are shown.
                Assert.Equal(109, List(frm, "lvSelectEN").Items.Count);
            }, strSql);
        }

        [Fact]
        public void CloseButtonClosesAndTheTitleBarCloseIsCancelled()
        {
            WithWindow(frm =>
            {
                frm.Close();
                Gui.Pump();
                // Close from outside, as from the title bar, is cancelled and the window stays
                // visible.
                Assert.True(frm.Visible);
                Gui.Find<Button>(frm, "btnClose").PerformClick();
                Gui.Pump();
                // The close button does close the window.
                Assert.False(frm.Visible);
            });
        }
    }
}
