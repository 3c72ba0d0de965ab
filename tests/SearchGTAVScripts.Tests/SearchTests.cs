using System.Windows.Forms;
using Xunit;

namespace SearchGTAVScripts.Tests
{
    public class SearchTests : IClassFixture<HeaderStandIn>
    {
        private const string Script = "void main()\n{\n\tPed p = PLAYER::PLAYER_PED_ID();\n\tint ped = 0;\n\tPLAYER::SET_PLAYER_WANTED_LEVEL(player::player_ped_id(), 2, 0);\n}\n";

        [Fact]
        public void SearchListsLinesHoldingEveryTerm()
        {
            using (Window w = new Window("main.c4", Script))
            {
                w.Get<TextBox>("textBox1").Text = "PLAYER{&}ped";
                w.Run();

                string text = w.ShownText;
                Assert.Equal("PLAYER{&}ped", w.Get<TabControl>("tabControl1").SelectedTab.Text.TrimEnd());
                Assert.Contains("Line 3:         Ped p = PLAYER::PLAYER_PED_ID();", text);
                Assert.Contains("Line 5:", text);
                Assert.DoesNotContain("Line 4:", text);
                // The run ends with a "FINISHED! N Hit(s)!" line, and label1 shows N as well.
                Assert.EndsWith("FINISHED! 2 Hit(s)!", text.TrimEnd());
                Assert.Equal("2", w.Get<Label>("label1").Text);
            }
        }

        [Fact]
        public void CaseSensitiveAndSpaceToUnderscoreOptions()
        {
            using (Window w = new Window("main.c4", Script))
            {
                TextBox box = w.Get<TextBox>("textBox1");
                // While checkBox1 is checked, a typed space becomes an underscore. Once it is
                // cleared, spaces stay as typed.
                box.Text = "player ped";
                Assert.Equal("player_ped", box.Text);
                w.Get<CheckBox>("checkBox1").Checked = false;
                box.Text = "a b";
                Assert.Equal("a b", box.Text);

                box.Text = "player_ped";
                w.Get<CheckBox>("checkBox2").Checked = true;
                w.Run();
                Assert.Contains("Line 5:", w.ShownText);
                Assert.DoesNotContain("Line 3:", w.ShownText);
                Assert.Equal("1", w.Get<Label>("label1").Text);
            }
        }
    }
}
