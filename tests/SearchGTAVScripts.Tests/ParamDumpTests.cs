using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SearchGTAVScripts.Tests
{
    public class ParamDumpTests : IClassFixture<HeaderStandIn>
    {
        private const string Script = "void main()\n{\n" +
            "\tPLAYER::SET_PLAYER_WANTED_LEVEL(player, 2, 0);\n" +
            "\tSET_PLAYER_WANTED_LEVEL(player, 3, 0, 1);\n" +
            "\tSET_PLAYER_WANTED_LEVEL(get(1, 2), 2, 0);\n" +
            "\t_0x39FF19C64EF7DA5B(player, 2, 0);\n" +
            "\tSET_PLAYER_WANTED_LEVEL(player, 2\n" +
            "\tint level = 2;\n}\n";

        [Fact]
        public void NativeListIsParsedFromTheHeader()
        {
            using (Window w = new Window("main.c4", Script))
            {
                // The list keeps the header's order, and comboBox1 shows the same names in that
                // order.
                NativeInfo[] natives = w.Get<System.Collections.Generic.List<NativeInfo>>("nativesList").ToArray();
                string[] names = { "PLAYER_PED_ID", "SET_PLAYER_WANTED_LEVEL", "DOES_ENTITY_EXIST", "SET_ENTITY_COORDS" };
                Assert.Equal(names, natives.Select(n => n.Name));
                Assert.Equal(names, w.Get<ComboBox>("comboBox1").Items.Cast<string>());
                // A native without parameters keeps Params as null, not as an empty array.
                Assert.Null(natives[0].Params);
                Assert.Equal("0xD80958FC74E988A6", natives[0].Hash);
                Assert.Equal(3, natives[1].Params.Length);
                Assert.Equal("0x39FF19C64EF7DA5B", natives[1].Hash);
                Assert.Equal(8, natives[3].Params.Length);
            }
        }

        [Fact]
        public void ParamDumpListsEveryCallByNameOrHash()
        {
            using (Window w = new Window("main.c4", Script))
            {
                ToolStripMenuItem paramDump = w.Get<ToolStripMenuItem>("paramDumpToolStripMenuItem");
                paramDump.PerformClick();
                Assert.Equal("P-Dump", w.Get<Button>("button1").Text);
                Assert.True(w.Get<ComboBox>("comboBox1").Visible);
                w.Get<ComboBox>("comboBox1").SelectedIndex = 1;
                w.Run();

                string text = w.ShownText;
                Assert.Contains("Line 3:         P1: player P2: 2 P3: 0 \t\t*MATCH*", text);
                Assert.Contains("Line 4:         P1: player P2: 3 P3: 0 P4: 1 \t\t*OVLD*", text);
                // The comma inside get(1, 2) must not split the first argument.
                Assert.Contains("Line 5:         P1: get(1, 2) P2: 2 P3: 0 \t\t*MATCH*", text);
                Assert.Contains("Line 6:         P1: player P2: 2 P3: 0 \t\t*MATCH*", text);
                Assert.Contains("Line 7:         P1: player P2: 2 \t\t*OVLD*", text);
                Assert.DoesNotContain("Line 8:", text);
                Assert.Contains("P1:\n" + "player".PadRight(75) + "#4 Instances#\n" + "get(1, 2)".PadRight(75) + "#1 Instances#\n", text);
                Assert.Contains("P3:\n" + "0".PadRight(75) + "#4 Instances#\n", text);
                // P4 is past the native's three parameters, so its heading is marked *OVLD*.
                Assert.Contains("P4:    *OVLD*\n" + "1".PadRight(75) + "#1 Instances#\n", text);
                Assert.EndsWith("FINISHED! 5 Hit(s)!", text.TrimEnd());
                Assert.Equal("5", w.Get<Label>("label1").Text);

                // PLAYER_PED_ID has null Params. Its run opens a second tab and ends without a hit
                // count.
                w.Get<ComboBox>("comboBox1").SelectedIndex = 0;
                w.Run();
                Assert.Equal(2, w.Get<TabControl>("tabControl1").TabCount);
                Assert.Contains("This native has no parameters.", w.ShownText);
                Assert.EndsWith("FINISHED!", w.ShownText.TrimEnd());

                w.Get<ToolStripMenuItem>("searchToolStripMenuItem").PerformClick();
                Assert.Equal("Search", w.Get<Button>("button1").Text);
                Assert.True(w.Get<TextBox>("textBox1").Visible);
            }
        }
    }
}
