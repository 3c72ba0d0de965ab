using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SearchGTAVScripts.Tests
{
    public class ResultTabTests : IClassFixture<HeaderStandIn>
    {
        private const string Script = "void main()\n{\n\tPed p = PLAYER::PLAYER_PED_ID();\n\tint ped = 0;\n\tPLAYER::SET_PLAYER_WANTED_LEVEL(p, 2, 0);\n}\n";

        private static void Search(Window w, string text)
        {
            w.Get<TextBox>("textBox1").Text = text;
            w.Run();
        }

        /// <summary>
        /// Clicks 10 pixels inside the right edge and 10 below the top of the tab's header. The
        /// form's MouseDown handler, called by reflection with a null sender, must read that point
        /// as a close.
        /// </summary>
        private static void CloseTab(Window w, int index)
        {
            Rectangle r = w.Get<TabControl>("tabControl1").GetTabRect(index);
            w.Call("tabControl1_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, r.Right - 10, r.Top + 10, 0));
        }

        /// <summary>Waits until the worker blocks in its first Invoke, which this thread has not pumped.</summary>
        private static Thread WaitForWorkerToRun(Window w)
        {
            Thread worker = w.Get<Thread>("t");
            // ThreadState is a flags value, so the wait bit is tested with a mask rather than by
            // equality.
            while ((worker.ThreadState & ThreadState.WaitSleepJoin) == 0)
            {
                Thread.Sleep(1);
            }
            return worker;
        }

        [Fact]
        public void EachRunHasItsOwnTabAndCount()
        {
            using (Window w = new Window("main.c4", Script))
            {
                TabControl tabs = w.Get<TabControl>("tabControl1");
                Label hits = w.Get<Label>("label1");
                Search(w, "PLAYER_PED_ID");
                Assert.Equal(1, tabs.TabCount);
                // Search ignores case by default. The 17-character term is cut to its first 16
                // characters plus "..." in both the tab and the title.
                Search(w, "set_player_wanted");
                Assert.Equal(2, tabs.TabCount);
                Assert.Equal("set_player_wante...", tabs.SelectedTab.Text.TrimEnd());
                Assert.Equal("Search GTA V Decompiled Scripts [set_player_wante...] by norletec", w.Form.Text);
                Search(w, "p");
                Assert.Equal("3", hits.Text);

                // Selecting an older tab brings back that tab's own count and title.
                tabs.SelectedIndex = 0;
                Assert.Equal("1", hits.Text);
                Assert.Equal("Search GTA V Decompiled Scripts [PLAYER_PED_ID] by norletec", w.Form.Text);

                CloseTab(w, 0);
                // The closed tab's count leaves hitList, and the next tab becomes selected and
                // visible.
                Assert.Equal(new[] { "set_player_wante...", "p" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text.TrimEnd()));
                Assert.Equal(new List<int> { 1, 3 }, w.Get<List<int>>("hitList"));
                Assert.Equal("Search GTA V Decompiled Scripts [set_player_wante...] by norletec", w.Form.Text);
                Assert.True(tabs.SelectedTab.Visible);
                CloseTab(w, 1);
                CloseTab(w, 0);
                // Closing the last tab leaves one empty tab named "New", padded to 16 characters.
                Assert.Equal("New".PadRight(16), tabs.SelectedTab.Text);
                Assert.Equal("", w.ShownText);
                Assert.Equal("Search GTA V Decompiled Scripts [New] by norletec", w.Form.Text);

                Search(w, "ped");
                Assert.Equal(1, tabs.TabCount);
                Assert.Equal("2", hits.Text);
            }
        }

        [Fact]
        public void AbortStopsTheRunAndClosingItsTabStopsItQuietly()
        {
            using (Window w = new Window("main.c4", Script))
            {
                // A 100000-line script makes the run long enough to abort while it is still going.
                File.WriteAllLines(Path.Combine(w.Dir, "large.c4"), Enumerable.Repeat("\tPLAYER::PLAYER_PED_ID();", 100000));
                Button button = w.Get<Button>("button1");
                w.Get<TextBox>("textBox1").Text = "PLAYER_PED_ID";
                button.PerformClick();
                Assert.Equal("Abort", button.Text);
                WaitForWorkerToRun(w);
                // Run clicks the button that now reads Abort, then waits for the worker to end.
                w.Run();
                Assert.EndsWith("ABORTED!", w.ShownText.TrimEnd());
                Assert.Equal("Search", button.Text);

                // The second run's tab is closed while its worker is blocked. The run must then
                // end without writing ABORTED!, leaving a single entry in hitList.
                CloseTab(w, 0);
                button.PerformClick();
                Thread worker = WaitForWorkerToRun(w);
                CloseTab(w, 0);
                w.PumpUntil(() => !worker.IsAlive);
                Application.DoEvents();
                Assert.Equal("Search", button.Text);
                Assert.DoesNotContain("ABORTED!", w.ShownText);
                Assert.Single(w.Get<List<int>>("hitList"));
            }
        }

        [Fact]
        public void FindButtonsSelectTheNextAndPreviousMatch()
        {
            using (Window w = new Window("main.c4", Script))
            {
                Search(w, "p");
                RichTextBox rtb = w.Get<RichTextBox>("activeRTB");
                string text = w.ShownText;
                int first = text.IndexOf("Line ");
                int second = text.IndexOf("Line ", first + 1);
                // With textBox2 still empty, a click leaves the caret where it is.
                rtb.Select(0, 0);
                w.Get<Button>("searchNextButton").PerformClick();
                Assert.Equal(0, rtb.SelectionStart);

                w.Get<TextBox>("textBox2").Text = "Line ";
                // Next selects the first occurrence after the caret, 5 characters long, and a
                // second click moves to the following one.
                w.Get<Button>("searchNextButton").PerformClick();
                Assert.Equal(first, rtb.SelectionStart);
                Assert.Equal(5, rtb.SelectionLength);
                w.Get<Button>("searchNextButton").PerformClick();
                Assert.Equal(second, rtb.SelectionStart);
                w.Get<Button>("searchPreviousButton").PerformClick();
                Assert.Equal(first, rtb.SelectionStart);
                // Previous from the very end selects the last occurrence.
                rtb.Select(text.Length, 0);
                w.Get<Button>("searchPreviousButton").PerformClick();
                Assert.Equal(text.LastIndexOf("Line "), rtb.SelectionStart);
            }
        }
    }
}
