/*
 * Checks startup when the saved scripts folder holds no scripts, only notes.txt. The form must
 * show a dialog titled "Invalid Game Scripts Path" and then keep the folder preset in
 * folderBrowserDialog1. A 200 ms timer accepts each other open form and records its title. The
 * asserts after form.Show rely on those dialogs having been shown and answered during it, with the
 * timer ticking inside their modal loops.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SearchGTAVScripts.Tests
{
    public class StartTests : IClassFixture<HeaderStandIn>
    {
        [Fact]
        public void StartRefusesAFolderWithoutScriptsThenTakesTheChosenOne()
        {
            using (Window good = new Window("main.c4", "void main() {}\n"))
            {
                string bad = Path.Combine(good.Dir, "Strings");
                Directory.CreateDirectory(bad);
                File.WriteAllText(Path.Combine(bad, "notes.txt"), "");
                Properties.Settings.Default.C4Path = bad;
                List<string> seen = new List<string>();
                using (Form1 form = new Form1())
                using (Timer answer = new Timer { Interval = 200 })
                {
                    ((FolderBrowserDialog)typeof(Form1).GetField("folderBrowserDialog1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form)).SelectedPath = good.Dir;
                    answer.Tick += (s, e) =>
                    {
                        // Leaves out the form under test and the fixture's window. ToArray copies
                        // the list, because accepting a dialog closes it and changes OpenForms
                        // while it is being walked.
                        foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != form && f != good.Form).ToArray())
                        {
                            seen.Add(dialog.Text);
                            ((IButtonControl)dialog.AcceptButton).PerformClick();
                        }
                    };
                    answer.Start();
                    form.Show();
                }
                Assert.Contains("Invalid Game Scripts Path", seen);
                // The chosen folder must be saved back into C4Path.
                Assert.Equal(good.Dir, Properties.Settings.Default.C4Path);
            }
        }
    }
}
