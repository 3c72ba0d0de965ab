using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SearchGTAVScripts.Tests
{
    public class StringDumpTests : IClassFixture<HeaderStandIn>
    {
        [Fact]
        public void StringDumpWritesEachQuotedStringOfEachScript()
        {
            using (Window w = new Window("main.c4", "x = \"one\";\nf(\"two\", \"three\");\nbad = \"unclosed;\n", "other.c4", "\ty = \"four\";\n"))
            {
                w.Get<ToolStripMenuItem>("stringDumpToolStripMenuItem").PerformClick();

                string main = Path.Combine(w.Dir, "Strings", "main.txt");
                string other = Path.Combine(w.Dir, "Strings", "other.txt");
                string expected = "Line 1: \"one\"\nLine 2: \"two\"\nLine 2: \"three\"\n";
                // The files appear after the click returns, so poll until both hold the expected
                // text.
                w.PumpUntil(() => File.Exists(main) && File.ReadAllText(main) == expected && File.Exists(other) && File.ReadAllText(other) == "Line 1: \"four\"\n");
                Assert.Equal("Search", w.Get<Button>("button1").Text);
            }
        }
    }
}
