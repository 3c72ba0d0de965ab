/*
 * A Windows Forms window that searches every file in a folder of .c4 game scripts, line by line,
 * and writes the results into tabs of rich text. On load it makes sure a folder holding .c4 files
 * is stored in the settings. It then downloads and parses a native header in the background,
 * filling nativesList and the combo box with entries at matching indexes. button1 runs one of two
 * modes, chosen from its drop-down menu: a text search where "{&}" joins terms that must all
 * appear on one line, or a parameter dump that finds calls to one native by name or hash and
 * counts each argument text by position. Each job runs on the worker thread t, writes into the tab
 * at activeTabIndex, keeps per-tab line counts in hitList at the same indexes as the tab pages,
 * and posts its output through Invoke. The rest draws tabs with close and busy icons, drives
 * tooltips, and lays out the top row when the window is resized.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace SearchGTAVScripts
{
    public class Form1 : Form
    {
        /// <summary>
        /// Separator typed into the search box; StartSearchMode splits the text at each occurrence
        /// and requires every piece to appear on the same line.
        /// </summary>
        private const string AND = "{&}";
        /// <summary>
        /// Number of characters of the search text or native name kept in a tab caption before
        /// "..." is added. "New" padded to this width is also how an unused tab is recognised.
        /// </summary>
        private const int MAX_NAME_LENGTH = 16;
        /// <summary>
        /// Count of trailing spaces added to every tab caption. TrimEnd strips them again when the
        /// caption is copied into the window title.
        /// </summary>
        private const int ADD_PAD = 13;

        /// <summary>
        /// Worker thread of the current search or parameter dump. The Abort button, the tab close
        /// icon and FormClosing check IsAlive on it. LoadNatives and DumpStrings start their own
        /// local threads, which these checks never reach.
        /// </summary>
        private Thread t;
        
        /// <summary>
        /// Index of the tab that the running job writes into, or -1 when no job runs. DrawItem
        /// shows the busy icon on it, and closing a tab to its left moves it down by one.
        /// </summary>
        private int activeTabIndex = -1;
        
        /// <summary>
        /// True while the pointer is over pictureBox1; pictureBox1_Paint draws a black border only
        /// then.
        /// </summary>
        private bool inPic = false;
        
        /// <summary>
        /// True while the pointer is over the busy icon of the running tab. It keeps timer2 from
        /// restarting on every mouse move.
        /// </summary>
        private bool searchIconMousedOver = false;
        
        /// <summary>
        /// True while the pointer (or the Down key) is on button1's drop-down triangle. While set,
        /// button1_Click does nothing, so a click there opens the mode menu instead of starting a
        /// job. button1_Paint also draws the triangle darker.
        /// </summary>
        private bool buttonDDMousedOver = false;
        
        /// <summary>
        /// Index of the tab whose close icon is under the pointer, or -1. DrawItem paints that
        /// tab's icon with the hover image.
        /// </summary>
        private int mousedOver = -1;
        
        /// <summary>
        /// Matching-line count per tab, kept at the same index as tabControl1.TabPages. An entry is
        /// added before each new tab and removed with its tab. SelectedIndexChanged indexes it
        /// directly, so the two lists must stay the same length.
        /// </summary>
        private List<int> hitList = new List<int>();
        
        /// <summary>
        /// Rich text box of the selected tab; the "&lt;" and "&gt;" buttons search inside it.
        /// </summary>
        private RichTextBox activeRTB;

        /// <summary>
        /// Single tooltip shared by all controls. The hover timers also show it by hand at the
        /// mouse position.
        /// </summary>
        private ToolTip tt;
        
        /// <summary>
        /// Set just before a job is aborted because its tab is closing or the form is closing. The
        /// job's abort handler then skips writing "ABORTED!" and clears the flag.
        /// </summary>
        private bool ignoreAborted = false;

        /// <summary>
        /// Designed width of textBox1, captured in Form1_Load. Form1_Resize gives the box and the
        /// combo box this width again whenever there is room.
        /// </summary>
        private int tb1W;
        
        /// <summary>
        /// Owns the timers, the context menu and the donation timer; Dispose releases them
        /// together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        
        /// <summary>
        /// Search text box for search mode; hidden while comboBox1 is shown in parameter-dump mode.
        /// </summary>
        private System.Windows.Forms.TextBox textBox1;
        
        /// <summary>
        /// Result box of the designed first tab. Like every result box, it is named "rtb", so
        /// Controls.Find("rtb") locates it.
        /// </summary>
        private System.Windows.Forms.RichTextBox rtb;
        
        /// <summary>
        /// Start/Abort button. Its caption is "Search", "P-Dump" or "Abort" and decides what a
        /// click does. A small triangle drawn at its right edge opens the mode menu.
        /// </summary>
        private System.Windows.Forms.Button button1;
        
        private System.Windows.Forms.CheckBox checkBox1;
        
        private System.Windows.Forms.CheckBox checkBox2;
        
        private System.Windows.Forms.StatusStrip statusStrip1;
        
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        
        /// <summary>
        /// Text searched for by the "&lt;" and "&gt;" buttons inside the selected tab's results.
        /// </summary>
        private System.Windows.Forms.TextBox textBox2;
        
        private System.Windows.Forms.Button searchPreviousButton;
        
        private System.Windows.Forms.Button searchNextButton;
        
        private System.Windows.Forms.PictureBox pictureBox1;
        
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        
        /// <summary>
        /// Shows the hit count of the selected tab.
        /// </summary>
        private System.Windows.Forms.Label label1;
        
        private System.Windows.Forms.Label label2;
        
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        
        private NoFlickerTabControl tabControl1;
        
        private System.Windows.Forms.TabPage tabPage1;
        
        private System.Windows.Forms.Timer timer1;
        
        private System.Windows.Forms.Timer timer2;
        
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        
        private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
                
        private System.Windows.Forms.ToolStripMenuItem paramDumpToolStripMenuItem;        

        private System.Windows.Forms.ToolStripMenuItem stringDumpToolStripMenuItem;

        /// <summary>
        /// When button1 has focus, the Down key opens the mode menu at the triangle, just as a
        /// mouse click on it would. Returning true consumes the key; other keys go on to the base
        /// handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (button1.Focused)
            {
                switch (keyData)
                {
                    case Keys.Down:
                        // Marks the triangle as active so it paints dark. button1_Click ignores
                        // clicks until contextMenuStrip1_Closed clears the flag.
                        buttonDDMousedOver = true;
                        button1.Invalidate();
                        // button1.Location is in this form's client coordinates, so the form's
                        // PointToScreen places the menu at the triangle, right of centre and a
                        // little below the middle of the button.
                        contextMenuStrip1.Show(PointToScreen(new Point(button1.Location.X + button1.ClientRectangle.Width - 9, button1.Location.Y + button1.ClientRectangle.Height / 2 + 3)));
                        return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Natives parsed from the header, in the same order as the names added to comboBox1. This
        /// lets comboBox1.SelectedIndex index this list directly. It is filled by the download
        /// thread.
        /// </summary>
        private List<NativeInfo> nativesList = new List<NativeInfo>();

        /// <summary>
        /// Native picker shown in place of textBox1 in parameter-dump mode. Its items are filled
        /// once the header download finishes.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBox1;

        public Form1()
        {
            InitializeComponent();
        }        
        
        /// <summary>
        /// Sets up the window, then loops until the script folder is known to hold at least one .c4
        /// file. The stored folder is tried first; a bad one is cleared so the next pass asks
        /// again. Cancelling the folder dialog ends the application.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            // A monospace font makes the PadRight column alignment used in the result text line
            // up.
            rtb.Font = new Font(FontFamily.GenericMonospace, rtb.Font.Size);
            // The download runs in the background while this method may still be blocked in folder
            // dialogs below.
            LoadNatives();
            // Must be captured before the Resize call below, which uses tb1W to place button1.
            tb1W = textBox1.Width;
            // The window may be resized before tb1W is known, so the button is placed again now.
            Form1_Resize(this, EventArgs.Empty);
            // Count entry for the designed first tab, index 0.
            hitList.Add(0);
            // "New" (3 characters) plus 13 spaces makes 16 characters. That equals
            // "New".PadRight(MAX_NAME_LENGTH), the caption that StartSearchMode and
            // StartParamDumpMode look for to reuse an untouched tab.
            tabControl1.TabPages[0].Text = tabControl1.TabPages[0].Text.PadRight(tabControl1.TabPages[0].Text.Length + ADD_PAD);
            activeRTB = rtb;
            tt = new ToolTip();

            tt.SetToolTip(pictureBox1, "Open a game script with Notepad++");
            tt.SetToolTip(checkBox1, "Check to change spaces in your search to underscores\nYou can type native names quicker this way ;)");
            tt.SetToolTip(checkBox2, "Check to make search option case-sensitive");
            tt.SetToolTip(searchPreviousButton, "Search results up from current location");
            tt.SetToolTip(searchNextButton, "Search results down from current location");
            tt.SetToolTip(textBox2, "Search results (Case-Sensitive)");
            tt.SetToolTip(textBox1, "Search in game scripts\nTip: Use \"" + AND + "\" to include multiple terms");
            tt.SetToolTip(comboBox1, "Select a native to dump params");
            tt.SetToolTip(button1, "Begin searching C4 scripts\nin a new tab");

            // Getting path to GTA V Game Scripts
            string dir = null;
            // Becomes true only once the folder is found to hold a .c4 file; until then the loop
            // shows the dialog again.
            bool ok = false;
            while (!ok)
            {
                // An empty stored path means the user must pick the folder; otherwise the stored
                // one is checked again on every start.
                if (string.IsNullOrEmpty(Properties.Settings.Default.C4Path))
                {
                    DialogResult dr = folderBrowserDialog1.ShowDialog(this);
                    if (dr == DialogResult.OK)
                    {
                        dir = folderBrowserDialog1.SelectedPath;
                    }
                }
                else
                {
                    dir = Properties.Settings.Default.C4Path;
                }
                
                // dir stays null only when the dialog was cancelled. Exit is requested and the
                // rest of the load is skipped.
                if (dir == null)
                {
                    MessageBox.Show(this, "Unable to start without validating path to the GTA V game scripts. Make sure the directory selected contains C4 game script files. Ensure they have the C4 extension.\n\nExiting...", "Exiting...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                    return;
                }

                string reason = null;
                if (Directory.Exists(dir))
                {
                    // Only the top level of the folder is listed. A single .c4 file, matched
                    // case-insensitively through ToLower, is enough to accept it.
                    string[] filePaths = Directory.GetFiles(dir);
                    foreach (var filePath in filePaths)
                    {
                        string ext = Path.GetExtension(filePath);
                        if (ext.ToLower() == ".c4")
                        {
                            ok = true;
                            break;
                        }
                    }
                    if (!ok)
                    {
                        reason = "Directory does not contain files with the .c4 extension";
                    }
                }
                else
                {
                    reason = "Directory does not exist";
                }
                // Clearing and saving the setting makes the next loop pass show the folder dialog
                // instead of reusing the bad path.
                if (!ok)
                {
                    MessageBox.Show(this, string.Format("The selected path is not valid.{0}{0}Reason: {1}{0}Path: {2}", Environment.NewLine, reason, dir), "Invalid Game Scripts Path", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    dir = null;
                    Properties.Settings.Default.C4Path = null;
                    Properties.Settings.Default.Save();
                }
                else
                {
                    // Settings are written only when the accepted path differs from the stored
                    // one.
                    if (Properties.Settings.Default.C4Path != dir)
                    {
                        Properties.Settings.Default.C4Path = dir;
                        Properties.Settings.Default.Save();
                    }
                    // Makes the "open script" dialog start in the script folder.
                    openFileDialog1.InitialDirectory = dir;
                }
            }
        }

        /// <summary>
        /// Downloads the native header on a background thread and parses it. The first request only
        /// gathers cookies into cc; the second, which shares cc, fetches the header with
        /// browser-style headers. Parsing is a two-state loop: a line starting with "namespace " at
        /// column 0 begins a section. Every following line starting with "\tstatic " becomes one
        /// NativeInfo, and the first line that does not start that way ends the section. Any
        /// exception is shown in a message box, and comboBox1 is then never filled.
        /// </summary>
        private void LoadNatives()
        {
            Thread t = new Thread(() =>
            {
                try
                {
                    CookieContainer cc = new CookieContainer();
                    HttpWebRequest fwr = (HttpWebRequest)WebRequest.Create("http://www.dev-c.com/nativedb/");
                    fwr.CookieContainer = cc;
                    // The response body is thrown away; only the cookies it sets into cc are used
                    // by the next request.
                    using (HttpWebResponse fwrr = (HttpWebResponse)fwr.GetResponse())
                    {
                    }

                    // True while looking for the next namespace line, false while reading the
                    // native lines inside one.
                    bool skipNamespace = true; 
                    HttpWebRequest wr = (HttpWebRequest)WebRequest.Create("http://www.dev-c.com/nativedb/natives.h");
                    wr.Accept = "text/html, application/xhtml+xml, */*";
                    wr.Referer = "http://www.dev-c.com/nativedb/";
                    wr.Headers.Add("Accept-Language", "en-US");
                    wr.UserAgent = "Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)";
                    wr.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                    wr.Host = "www.dev-c.com";
                    wr.KeepAlive = true;
                    wr.CookieContainer = cc;

                    List<object> nameList = new List<object>();

                    using (HttpWebResponse wrr = (HttpWebResponse)wr.GetResponse())
                    using (Stream stream = wrr.GetResponseStream())
                    using (StreamReader sr = new StreamReader(stream, true))
                    {
                        string line, ns = null;
                        int start;
                        while ((line = sr.ReadLine()) != null)
                        {
                            start = -1;
                            if (skipNamespace)
                            {
                                start = line.IndexOf("namespace ");
                                if (start == 0)
                                {
                                    // 10 is the length of "namespace ", so ns holds the rest of
                                    // the line.
                                    ns = line.Substring(10);
                                    skipNamespace = false;
                                    // Skips the line right after the namespace line, so the loop
                                    // resumes at the first native.
                                    sr.ReadLine();
                                }
                            }
                            else
                            {
                                start = line.IndexOf("\tstatic ");
                                // Any line that does not begin with "\tstatic " ends the current
                                // namespace section.
                                if (start != 0)
                                {
                                    skipNamespace = true;
                                    ns = null;
                                }
                                else
                                {
                                    // 8 is the length of "\tstatic ". The next space ends the
                                    // return type, so "\tstatic Any FOO(int a) ..." gives
                                    // returnType "Any" and, up to "(", name "FOO".
                                    int end = line.IndexOf(' ', 8);
                                    string returnType = line.Substring(8, end - 8);
                                    start = end + 1;
                                    end = line.IndexOf('(');
                                    string name = line.Substring(start, end - start);
                                    // Added at the same point in the loop as nativesList, so the
                                    // combo box index and the list index stay paired.
                                    nameList.Add(name);
                                    int lastparen = line.IndexOf(')');
                                    end += 1;
                                    string[] paramTypes = null;
                                    // If ")" comes right after "(", the function has no parameters
                                    // and paramTypes stays null. StartParamDumpMode relies on that
                                    // null to detect an empty parameter list.
                                    if (end != lastparen)
                                    {
                                        start = end;
                                        // Text between "(" and the first ")" is split at commas,
                                        // and each piece is cut at its first space. "int a"
                                        // becomes "int". Only the length of this array is used
                                        // later.
                                        paramTypes = line.Substring(start, lastparen - start).Split(',');
                                        for (int i = 0; i < paramTypes.Length; i++)
                                        {
                                            paramTypes[i] = paramTypes[i].Remove(paramTypes[i].IndexOf(' '));
                                        }
                                    }
                                    // The hash is read from the call after ">(" up to the next
                                    // comma, or up to ")" when the call has no other arguments. In
                                    // "invoke<Any>(H, a)" it is "H".
                                    start = line.IndexOf(">(") + 2;
                                    end = line.IndexOf(',', start);
                                    if (end == -1)
                                    {
                                        end = line.IndexOf(')', start);
                                    }
                                    string hash = line.Substring(start, end - start);
                                    NativeInfo ni = new NativeInfo(ns, returnType, name, paramTypes, hash);
                                    nativesList.Add(ni);
                                }
                            }
                        }
                    }

                    // Items must be added on the UI thread, so the finished list is marshalled
                    // through Invoke.
                    this.Invoke(new MethodInvoker(() =>
                    {
                        comboBox1.Items.AddRange(nameList.ToArray());
                    }));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }) { IsBackground = true };
            t.Start();
        }

        /// <summary>
        /// Handles a click on the main button. A click on the drop-down triangle is ignored,
        /// because MouseClick opens the menu for it. A click while a job runs aborts that job;
        /// otherwise the button caption picks the mode to start.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (buttonDDMousedOver)
            {
                return;
            }
            // The mode is read from the caption, which contextMenuStripMenuItem_Click sets to
            // "Search" or "P-Dump".
            bool searching = button1.Text == "Search";
            if (searching)
            {
                textBox1.Focus();
            }
            else
            {
                comboBox1.Focus();
            }            
            // While a job runs the caption reads "Abort", so this click stops the job and starts
            // nothing new.
            if (t != null && t.IsAlive) // set when search is active
            {                
                t.Abort();
                return;
            }
            if (searching)
            {
                StartSearchMode();
            }
            else
            {
                StartParamDumpMode();
            }
        }
        
        /// <summary>
        /// Finds every call to the selected native, by name or by hash, in every file of the script
        /// folder. Each call's arguments are split at top-level commas and listed with *MATCH* or
        /// *OVLD*, depending on whether their count equals the header's. A final table counts how
        /// often each argument text appears at each position. The scan runs on t and posts each
        /// update through Invoke.
        /// </summary>
        private void StartParamDumpMode()
        {           
            // Nothing is selected, or typed text matches no item, so there is no native to dump.
            if (comboBox1.SelectedIndex == -1)
            {
                return;
            }
            RichTextBox rtb = null;
            // The caption keeps the first 16 characters of the name. A longer name gets "..." and
            // then the 13 padding spaces.
            string tabName = ((string)comboBox1.SelectedItem).Substring(0, Math.Min(((string)comboBox1.SelectedItem).Length, MAX_NAME_LENGTH));
            if (comboBox1.Text.Length > MAX_NAME_LENGTH)
            {
                tabName += "...";
            }
            tt.SetToolTip(button1, "Abort param dump");
            tabName = tabName.PadRight(tabName.Length + ADD_PAD);
            // The selected tab is reused only while it still shows the padded "New" caption.
            // Otherwise a count entry is added before CreateNewTab, because selecting the new tab
            // raises SelectedIndexChanged, which reads hitList at the new index.
            if (tabControl1.SelectedTab.Text != "New".PadRight(MAX_NAME_LENGTH))
            {
                hitList.Add(0);
                rtb = CreateNewTab(tabName);
            }
            else
            {
                tabControl1.SelectedTab.Text = tabName;
                tabControl1.Invalidate();
                rtb = (RichTextBox)tabControl1.SelectedTab.Controls.Find("rtb", false)[0];
                SetTitleText(tabName.TrimEnd());
            }
            activeTabIndex = tabControl1.SelectedIndex;
            button1.Text = "Abort";
            // Enter now presses Abort.
            AcceptButton = button1;           
            label1.Text = "0";
            toolStripStatusLabel1.Text = "Searching...";
            // The whole document is kept in this builder; each update appends to it and assigns
            // the full RTF to the box again.
            RTF.RTFBuilder rtfBuilder = new RTF.RTFBuilder();
            rtfBuilder.Append("Dumping parameters for ").FontStyle(FontStyle.Bold).ForeColor(Color.Blue).Append(comboBox1.SelectedItem).AppendLine().AppendLine();
            rtb.Rtf = rtfBuilder.ToString();            
            NativeInfo selectedInfo = nativesList[comboBox1.SelectedIndex];
            // A null Params array means the header declared the native with an empty "()". The
            // dump then finishes at once, without a thread, and restores the button just as the
            // worker's finally block does.
            if (selectedInfo.Params == null)
            {
                rtfBuilder.AppendLine("This native has no parameters.").AppendLine().ForeColor(Color.DarkRed).FontStyle(FontStyle.Bold).Append("FINISHED!");
                rtb.Rtf = rtfBuilder.ToString();
                activeTabIndex = -1;
                tt.SetToolTip(button1, "Begin native param dump\nin a new tab");
                button1.Text = "P-Dump";
                tabControl1.Invalidate();
                toolStripStatusLabel1.Text = "Begin Search";
            }
            else
            {
                // The two lists are parallel and indexed by argument position. allParamsList[p]
                // holds each distinct argument text seen at position p+1, and allParamsHitList[p]
                // holds how many times each was seen.
                List<List<int>> allParamsHitList = new List<List<int>>();
                List<List<string>> allParamsList = new List<List<string>>();

                t = new Thread(() =>
                {
                    MethodInvoker mi2 = null;
                    MethodInvoker mi3 = null;
                    try
                    {
                        hitList[activeTabIndex] = 0;
                        // Every file in the folder is read, whatever its extension.
                        string[] filePaths = Directory.GetFiles(Properties.Settings.Default.C4Path);
                        for (int index = 0; index < filePaths.Length; index++)
                        {
                            string filePath = filePaths[index];
                            Invoke(new MethodInvoker(() =>
                            {
                                rtfBuilder.Append("Searching ").FontStyle(FontStyle.Bold).ForeColor(Color.DarkRed).Append(Path.GetFileName(filePath)).AppendLine("...");
                                rtb.Rtf = rtfBuilder.ToString();
                            }));
                            using (StreamReader sr = new StreamReader(filePath))
                            {
                                int lineNumber = 0;
                                string line;
                                while ((line = sr.ReadLine()) != null)
                                {
                                    lineNumber++;
                                    bool hit = false;
                                    int startIndex = 0;
                                    int foundIndex = 0;
                                    int hashFoundIndex = 0;
                                    // Because of ||, the hash is searched only when the name is
                                    // not found from startIndex. Each pass handles one call, and
                                    // startIndex then moves past it, so several calls on one line
                                    // are each listed.
                                    while ((foundIndex = line.IndexOf(selectedInfo.Name + "(", startIndex)) != -1 || (hashFoundIndex = line.IndexOf(selectedInfo.Hash + "(", startIndex)) != -1)
                                    {
                                        hit = true;
                                        int nameLength = 0;
                                        int paramCount = 0;
                                        rtfBuilder.ForeColor(Color.Blue).FontStyle(FontStyle.Bold).Append("Line ").ForeColor(Color.Blue).FontStyle(FontStyle.Bold).Append(lineNumber).ForeColor(Color.Blue).FontStyle(FontStyle.Bold).Append(": ".PadRight(10));
                                        // The larger index decides which text matched. When the
                                        // name is missing, foundIndex is -1 and the hash wins.
                                        // When the name is found, hashFoundIndex keeps its earlier
                                        // value (0 at first), so the name is normally taken.
                                        if (hashFoundIndex > foundIndex)
                                        {
                                            startIndex = hashFoundIndex;
                                            nameLength = selectedInfo.Hash.Length;
                                        }
                                        else
                                        {
                                            startIndex = foundIndex;
                                            nameLength = selectedInfo.Name.Length;
                                        }
                                        // Skips the name or hash and its "(" so the scan starts at
                                        // the first argument. For "x = FOO(a, BAR(b, c), d);", FOO
                                        // is at 4 and startIndex becomes 8, the 'a'.
                                        startIndex += nameLength + 1;
                                        int openParenCount = 0;
                                        int closeParenCount = 0;
                                        int endParamIndex = startIndex;

                                        bool resolved = false;
                                        // Each pass of this loop reads one argument. The counts of
                                        // '(' and ')' are not reset between passes, so "balanced"
                                        // means equal totals since the call began. In the example,
                                        // passes end at the comma at 9 ("a"), at the comma at 20
                                        // ("BAR(b, c)", whose inner comma is skipped), and at the
                                        // closing ")" at 23 ("d"). That gives 3 arguments.
                                        while (!resolved)
                                        {
                                            for (int i = startIndex; i < line.Length; i++)
                                            {
                                                char c = line[i];
                                                switch (c)
                                                {
                                                    case '(':
                                                        openParenCount++;
                                                        break;
                                                    case ')':
                                                        if (openParenCount == closeParenCount)
                                                        {
                                                            endParamIndex = i;
                                                            resolved = true;
                                                        }
                                                        else
                                                        {
                                                            closeParenCount++;
                                                        }
                                                        break;
                                                    case ',':
                                                        if (openParenCount == closeParenCount)
                                                        {
                                                            endParamIndex = i;
                                                        }
                                                        break;
                                                }
                                                // Stops the scan as soon as a top-level comma or the
                                                // closing ")" past the argument start has been
                                                // found.
                                                if (endParamIndex > startIndex)
                                                {
                                                    break;
                                                }
                                            }
                                            // A call whose ")" is not on this line ends with the line.
                                            if (endParamIndex <= startIndex && !resolved)
                                            {
                                                endParamIndex = line.Length;
                                                resolved = true;
                                            }
                                            paramCount++;
                                            string paramName = line.Substring(startIndex, endParamIndex - startIndex).Trim();
                                            rtfBuilder.ForeColor(Color.DarkRed).Append("P").ForeColor(Color.DarkRed).Append(paramCount).ForeColor(Color.DarkRed).Append(": ").Append(paramName).Append(" ");
                                            // The first time a call has this many arguments, new
                                            // lists for that position start with this text counted
                                            // once.
                                            if (allParamsList.Count < paramCount)
                                            {
                                                allParamsHitList.Add(new List<int>() { 1 });
                                                allParamsList.Add(new List<string>() { paramName });
                                            }
                                            else
                                            {
                                                // Exact, case-sensitive text match; a new text is
                                                // added with count 0 and then raised to 1 on the
                                                // next line.
                                                int existingParamIndex = allParamsList[paramCount - 1].IndexOf(paramName);
                                                int i = paramCount - 1;
                                                if (existingParamIndex == -1)
                                                {
                                                    allParamsList[i].Add(paramName);
                                                    allParamsHitList[i].Add(0);
                                                    existingParamIndex = allParamsList[i].Count - 1;
                                                }
                                                allParamsHitList[i][existingParamIndex]++;
                                            }
                                            // Math.Min keeps startIndex inside the line when the
                                            // call ends at its last character.
                                            startIndex = Math.Min(endParamIndex + 1, line.Length);
                                        }
                                        // Arguments are counted against the header's parameter
                                        // count. The summary text explains *OVLD* as a call shape
                                        // that the header does not contain.
                                        if (selectedInfo.Params.Length != paramCount)
                                        {
                                            rtfBuilder.ForeColor(Color.DarkRed).FontStyle(FontStyle.Bold).Append("\t\t*OVLD*").AppendLine();
                                        }
                                        else
                                        {
                                            rtfBuilder.ForeColor(Color.DarkGreen).FontStyle(FontStyle.Bold).Append("\t\t*MATCH*").AppendLine();
                                        }
                                    }
                                    // Each line is counted once, however many calls it holds.
                                    if (hit)
                                    {
                                        hitList[activeTabIndex]++;                                        
                                        // The delegate is created once and reused for every hit.
                                        // It reads the shared builder and counter each time it
                                        // runs.
                                        Invoke(mi2 ?? (mi2 = () =>
                                        {
                                            // The hits label belongs to the selected tab, so it is
                                            // only updated while the job's tab is the one shown.
                                            if (activeTabIndex == tabControl1.SelectedIndex)
                                            {
                                                label1.Text = hitList[activeTabIndex].ToString();
                                            }
                                            rtb.Rtf = rtfBuilder.ToString();
                                        }));
                                    }
                                }
                            }
                            Invoke(mi3 ?? (mi3 = () =>
                            {
                                rtfBuilder.AppendLine();
                                rtb.Rtf = rtfBuilder.ToString();
                            }));
                        }
                        // The summary is built on the worker thread; only the final assignment to
                        // the box is done through Invoke below.
                        rtfBuilder.FontStyle(FontStyle.Bold).Append("Counts of parameter in between the ").ForeColor(Color.DarkRed).FontStyle(FontStyle.Bold).Append("#").FontStyle(FontStyle.Bold).Append(" signs below!").AppendLine().
                            Append("Parameters marked ").ForeColor(Color.DarkRed).FontStyle(FontStyle.Bold).Append("*OVLD*").Append(" are used in overloads. ").FontStyle(FontStyle.Bold).Append("These functions do not exist in the natives.h file!").AppendLine().
                            Append("The selected native from the header uses ").ForeColor(Color.Blue).FontStyle(FontStyle.Bold).Append(selectedInfo.Params.Length).Append(" parameters.").AppendLine().AppendLine();
                        for (int pI = 0; pI < allParamsList.Count; pI++)
                        {
                            int pcount = pI + 1;
                            rtfBuilder.ForeColor(Color.DarkRed).FontStyle(FontStyle.Bold).Append('P').ForeColor(Color.DarkRed).FontStyle(FontStyle.Bold).Append(pcount).ForeColor(Color.DarkRed).FontStyle(FontStyle.Bold).Append(':');                            
                            // Positions past the header's parameter count exist only in calls with
                            // extra arguments, so they are flagged.
                            if (pcount > selectedInfo.Params.Length)
                            {
                                rtfBuilder.ForeColor(Color.DarkRed).FontStyle(FontStyle.Bold).Append("*OVLD*".PadLeft(10));
                            }
                            rtfBuilder.AppendLine();
                            for (int param = 0; param < allParamsList[pI].Count; param++)
                            {
                                // PadRight(75) puts the counts in one column, which lines up only
                                // because the box uses a monospace font.
                                rtfBuilder.Append(allParamsList[pI][param].PadRight(75)).ForeColor(Color.DarkRed).FontStyle(FontStyle.Bold).Append("#").ForeColor(Color.Blue).FontStyle(FontStyle.Bold).Append(allParamsHitList[pI][param]).FontStyle(FontStyle.Bold).Append(" Instances").ForeColor(Color.DarkRed).FontStyle(FontStyle.Bold).Append("#").AppendLine();
                            }
                            rtfBuilder.AppendLine();
                        }
                        Invoke(new MethodInvoker(() =>
                        {
                            rtfBuilder.AppendLine().ForeColor(Color.DarkRed).FontStyle(FontStyle.Bold).Append("FINISHED! ").FontStyle(FontStyle.Bold).ForeColor(Color.Blue).Append(hitList[activeTabIndex]).FontStyle(FontStyle.Bold).Append(" Hit(s)!");
                            rtb.Rtf = rtfBuilder.ToString();
                        }));
                    }
                    catch (ThreadAbortException)
                    {
                        if (ignoreAborted)
                        {
                            ignoreAborted = false;
                        }
                        else
                        {
                            Invoke(new MethodInvoker(() =>
                            {
                                rtfBuilder.AppendLine().ForeColor(Color.DarkRed).Append("ABORTED!");
                                rtb.Rtf = rtfBuilder.ToString();
                            }));
                        }
                    }
                    finally
                    {
                        // Runs however the job ended, so the busy icon, the button caption and the
                        // status text always return to their idle state.
                        activeTabIndex = -1;
                        try
                        {
                            Invoke(new MethodInvoker(() =>
                            {
                                tt.SetToolTip(button1, "Begin native param dump\nin a new tab");
                                button1.Text = "P-Dump";
                                tabControl1.Invalidate();
                                toolStripStatusLabel1.Text = "Begin Search";
                            }));
                        }
                        catch (ObjectDisposedException ex)
                        {
                            MessageBox.Show(ex.ToString());
                        }
                    }
                }) { IsBackground = true };
                t.Start();
            }
        }

        /// <summary>
        /// Copies every double-quoted literal of one script into Strings\&lt;script name&gt;.txt
        /// under the script folder, each prefixed with its line number. The work runs on its own
        /// background thread and is not tracked by t. The output file is opened in append mode for
        /// each literal, so dumping twice appends to the earlier output.
        /// </summary>
        private void DumpStrings(string filePath)
        {
            string stringDir = Path.Combine(Properties.Settings.Default.C4Path, "Strings");
            if (!Directory.Exists(stringDir))
            {
                Directory.CreateDirectory(stringDir);
            }
            Thread t = new Thread(() =>
            {
                using (StreamReader sr = new StreamReader(filePath))
                {
                    int lineNumber = 0;
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        lineNumber++;
                        int i = 0;
                        // Pairs quotes left to right. In a("x", "y") the first pair gives "x",
                        // with quotes kept, and scanning resumes after the closing quote. An
                        // unmatched quote is skipped one character on.
                        while ((i = line.IndexOf('"', i)) != -1)
                        {
                            int end = line.IndexOf('"', i + 1);
                            if (end > -1)
                            {
                                string stringFilePath = Path.Combine(stringDir, string.Format("{0}.txt", Path.GetFileNameWithoutExtension(filePath)));
                                using (StreamWriter sw = File.AppendText(stringFilePath))
                                {
                                    string str = line.Substring(i, end - i + 1);
                                    sw.WriteLine(string.Format("Line {0}: {1}", lineNumber, str));
                                }
                            }
                            i = (end == -1 ? i : end) + 1;
                        }
                    }
                }
            }) { IsBackground = true };
            t.Start();
        }

        /// <summary>
        /// Runs a line search over every file in the script folder on thread t. A line matches when
        /// it holds every term of the search text. Terms are separated by "{&amp;}" with empty and
        /// repeated terms dropped, and matching is case-insensitive unless checkBox2 is checked.
        /// Each matching line is appended with its number under the name of its file, and the tab's
        /// count in hitList is kept current.
        /// </summary>
        private void StartSearchMode()
        {
            string search = textBox1.Text;
            if (string.IsNullOrEmpty(search))
            {
                return;
            }
            List<string> andList = new List<string>();
            int andIndex = 0;
            // Splits the text at each "{&}". For "foo{&}bar{&}foo" (15 characters), the first
            // separator is at 3, giving "foo". The loop then takes "bar" between 6 and 9 and
            // finally "foo" from 12 to the end, which is already listed and skipped. Result: [foo,
            // bar].
            if ((andIndex = search.IndexOf(AND, andIndex)) > -1)
            {
                string andSearch = search.Substring(0, andIndex);
                if (!string.IsNullOrEmpty(andSearch))
                {
                    andList.Add(andSearch);
                }
                int index;
                do
                {
                    andIndex += AND.Length;
                    index = search.IndexOf(AND, andIndex);
                    andSearch = search.Substring(andIndex, (index == -1 ? search.Length : index) - andIndex);
                    if (!andList.Contains(andSearch) && !string.IsNullOrEmpty(andSearch))
                    {
                        andList.Add(andSearch);
                    }
                    andIndex += andSearch.Length;
                } while ((andIndex = search.IndexOf(AND, andIndex)) != -1);
            }
            else
            {
                andList.Add(search);
            }
            // Text made only of separators, such as "{&}", leaves no term, so no search starts.
            if (andList.Count == 0)
            {
                return;
            }
            RichTextBox rtb = null;
            string tabName = textBox1.Text.Substring(0, Math.Min(textBox1.Text.Length, MAX_NAME_LENGTH));
            if (textBox1.Text.Length > MAX_NAME_LENGTH)
            {
                tabName += "...";
            }
            tt.SetToolTip(button1, "Abort active search");
            tabName = tabName.PadRight(tabName.Length + ADD_PAD);
            // Reuse rule and ordering as in StartParamDumpMode: the count entry must exist before
            // CreateNewTab selects the new tab.
            if (tabControl1.SelectedTab.Text != "New".PadRight(MAX_NAME_LENGTH))
            {
                hitList.Add(0);
                rtb = CreateNewTab(tabName);
            }
            else
            {
                tabControl1.SelectedTab.Text = tabName;
                tabControl1.Invalidate();
                rtb = (RichTextBox)tabControl1.SelectedTab.Controls.Find("rtb", false)[0];
                SetTitleText(tabName.TrimEnd());
            }
            activeTabIndex = tabControl1.SelectedIndex;
            button1.Text = "Abort";
            AcceptButton = button1;            
            label1.Text = "0";
            // Read once on the UI thread, so toggling the box during a search does not change it.
            bool caseSensitive = checkBox2.Checked;

            toolStripStatusLabel1.Text = "Searching...";
            RTF.RTFBuilder rtfBuilder = new RTF.RTFBuilder();
            rtfBuilder.Append("Searching for: ").ForeColor(Color.Blue).FontStyle(FontStyle.Bold).Append(search).AppendLine().AppendLine();                                                     
            rtb.Rtf = rtfBuilder.ToString();

            t = new Thread(() =>
            {
                try
                {
                    hitList[activeTabIndex] = 0;
                    string[] filePaths = Directory.GetFiles(Properties.Settings.Default.C4Path);
                    for (int i = 0; i < filePaths.Length; i++)
                    {
                        string filePath = filePaths[i];
                        Invoke(new MethodInvoker(() =>
                        {
                            rtfBuilder.Append("Searching ").FontStyle(FontStyle.Bold).ForeColor(Color.DarkRed).Append(Path.GetFileName(filePath)).AppendLine("...");
                            rtb.Rtf = rtfBuilder.ToString();
                        }));

                        using (StreamReader sr = new StreamReader(filePath))
                        {
                            int lineNumber = 0;
                            string line;
                            while ((line = sr.ReadLine()) != null)
                            {
                                lineNumber++;
                                int hitsForLine = 0;
                                foreach (string findThis in andList)
                                {
                                    // Case-insensitive matching lowercases both the line and the
                                    // term on every comparison.
                                    if ((caseSensitive && line.Contains(findThis)) || (!caseSensitive && line.ToLower().Contains(findThis.ToLower())))
                                    {
                                        hitsForLine++;
                                    }
                                }
                                // Every term must be present on the line; a single missing term
                                // rejects it.
                                if (hitsForLine == andList.Count)
                                {
                                    hitList[activeTabIndex]++;                                    
                                    Invoke(new MethodInvoker(() =>
                                    {
                                        if (activeTabIndex == tabControl1.SelectedIndex)
                                        {
                                            label1.Text = hitList[activeTabIndex].ToString();
                                        }
                                        // The line text is trimmed before it is shown, so
                                        // indentation does not push the matches to the right.
                                        rtfBuilder.ForeColor(Color.Blue).FontStyle(FontStyle.Bold).Append("Line ").ForeColor(Color.Blue).FontStyle(FontStyle.Bold).Append(lineNumber).ForeColor(Color.Blue).FontStyle(FontStyle.Bold).Append(": ".PadRight(10)).Append(line.Trim()).AppendLine();
                                        rtb.Rtf = rtfBuilder.ToString();
                                    }));
                                }
                            }
                        }
                        Invoke(new MethodInvoker(() =>
                        {
                            rtfBuilder.AppendLine();
                            rtb.Rtf = rtfBuilder.ToString();
                        }));
                    }
                    Invoke(new MethodInvoker(() =>
                    {                        
                        rtfBuilder.FontStyle(FontStyle.Bold).ForeColor(Color.DarkRed).Append("FINISHED! ").FontStyle(FontStyle.Bold).ForeColor(Color.Blue).Append(hitList[activeTabIndex]).FontStyle(FontStyle.Bold).Append(" Hit(s)!");
                        rtb.Rtf = rtfBuilder.ToString();
                    }));
                }
                catch (ThreadAbortException)
                {
                    if (ignoreAborted)
                    {
                        ignoreAborted = false;
                    }
                    else
                    {
                        Invoke(new MethodInvoker(() =>
                        {
                            rtfBuilder.AppendLine().ForeColor(Color.DarkRed).Append("ABORTED!"); 
                            rtb.Rtf = rtfBuilder.ToString();
                        }));
                    }
                }
                finally
                {
                    activeTabIndex = -1;
                    try
                    {
                        Invoke(new MethodInvoker(() =>
                        {
                            tt.SetToolTip(button1, "Begin searching C4 scripts\nin a new tab");
                            tabControl1.Invalidate();
                            toolStripStatusLabel1.Text = "Begin Search";
                            // Restoring "Search" also tells button1_Click which mode the next
                            // click starts.
                            button1.Text = "Search";
                        }));
                    }
                    catch (ObjectDisposedException ex)
                    {
                        MessageBox.Show(ex.ToString());
                    }
                }
            }) { IsBackground = true };
            t.Start();
        }
        
        /// <summary>
        /// Builds a tab whose result box is configured like the designed one. The box is named
        /// "rtb" so Controls.Find can locate it. Selecting the tab raises SelectedIndexChanged, so
        /// the caller must add the tab's hitList entry first.
        /// </summary>
        private RichTextBox CreateNewTab(string tabName)
        {
            RichTextBox rtb = new RichTextBox();
            rtb.BackColor = System.Drawing.SystemColors.Window;
            rtb.Dock = System.Windows.Forms.DockStyle.Fill;
            rtb.Location = new System.Drawing.Point(3, 3);
            rtb.Name = "rtb";
            rtb.ReadOnly = true;
            rtb.Size = new System.Drawing.Size(733, 308);
            rtb.TabIndex = 4;
            rtb.Text = "";
            rtb.WordWrap = false;
            TabPage tp = new TabPage(tabName);
            tp.Controls.Add(rtb);
            tp.Location = new System.Drawing.Point(4, 22);
            tp.Name = "tp" + tabControl1.TabCount.ToString();
            tp.Padding = new System.Windows.Forms.Padding(3);
            tp.Size = new System.Drawing.Size(739, 314);
            tp.TabIndex = 0;
            tp.UseVisualStyleBackColor = true;
            tabControl1.TabPages.Add(tp);
            tabControl1.SelectedTab = tp;
            return rtb;
        }
      
        /// <summary>
        /// Searches only the text before the caret, from its end, so each click steps to the
        /// previous occurrence. The search is case-sensitive. When nothing is found the selection
        /// stays as it is.
        /// </summary>
        private void searchPreviousButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textBox2.Text) || string.IsNullOrEmpty(activeRTB.Text))
            {
                return;
            }
            // Enter now repeats a backward search.
            AcceptButton = searchPreviousButton;
            string text = activeRTB.Text.Substring(0, activeRTB.SelectionStart);
            int index = text.LastIndexOf(textBox2.Text);
            if (index > -1)
            {
                activeRTB.Select(index, textBox2.Text.Length);
            }
            activeRTB.Focus();
        }

        private void searchNextButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(textBox2.Text) || string.IsNullOrEmpty(activeRTB.Text))
            {
                return;
            }
            AcceptButton = searchNextButton;
            // Starts after the current selection, so the match just selected is skipped. With a
            // selection at 10 of length 4, a match 3 characters into the remaining text is
            // selected at 17.
            int start = activeRTB.SelectionStart + activeRTB.SelectionLength;
            string text = activeRTB.Text.Substring(start);
            int index = text.IndexOf(textBox2.Text);
            if (index > -1)
            {
                activeRTB.Select(start + index, textBox2.Text.Length);
            }
            activeRTB.Focus();
        }

        /// <summary>
        /// Shared by textBox1 and comboBox1, because comboBox1's Enter is wired here too. It makes
        /// Enter press button1, and selects all text only for the text box.
        /// </summary>
        private void textBox1_Enter(object sender, EventArgs e)
        {
            AcceptButton = button1;
            if (sender is TextBox)
            {
                textBox1.SelectAll();
            }
        }

        private void textBox2_Enter(object sender, EventArgs e)
        {
            AcceptButton = searchNextButton;
        }

        /// <summary>
        /// Checks a fixed install path for the external editor. If the path is missing, it offers
        /// to open the editor's download page; otherwise it shows the .c4 file dialog, whose FileOk
        /// opens the chosen file.
        /// </summary>
        private void pictureBox1_MouseClick(object sender, MouseEventArgs e)
        {            
            if (!File.Exists(@"C:\Program Files (x86)\Notepad++\notepad++.exe"))
            {
                if (MessageBox.Show(this, "Notepad++ not installed!\nGo to their website to download?", "Notepad++ Required", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Process.Start("https://notepad-plus-plus.org/download/");
                }
                return;
            }
            openFileDialog1.ShowDialog(this);            
        }        

        private void openFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
            // The path is quoted so file names with spaces reach the editor as one argument.
            Process.Start(@"C:\Program Files (x86)\Notepad++\notepad++.exe", "\"" + openFileDialog1.FileName + "\"");
        }

        /// <summary>
        /// Shows a thank-you message and a ThanksForm, then opens the donation page after 2
        /// seconds. The timer stops in its first Tick, so it fires only once.
        /// </summary>
        private void toolStripDropDownButton1_Click(object sender, EventArgs e)
        {
            MessageBox.Show(this, "Your support is appreciated!\n\nYour browser will now open my PayPal donation page... thanks! :)", "Donate w/ PayPal", MessageBoxButtons.OK, MessageBoxIcon.Information);
            ThanksForm thf = new ThanksForm();
            thf.Show(this);
            // Removing the handler before adding it keeps exactly one Form1_Move subscription,
            // however many times this button is clicked.
            Move -= Form1_Move;
            Move += Form1_Move;            
            // The timer is added to components, so it is disposed with the form.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer(components);
            t.Interval = 2000;
            t.Tick += (s, ea) =>
            {
                Process.Start("https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_BUTTON_ID");
                t.Stop();
            };
            t.Start();
        }

        /// <summary>
        /// Owner-draws each tab. The close icon is drawn 15 pixels from the right and the busy icon
        /// 30 from the right, only on the tab a job is filling; the caption starts 12 pixels in.
        /// The hit rectangles in MouseDown and MouseMove (12 by 12 at the same offsets) must match
        /// these positions.
        /// </summary>
        private void tabControl1_DrawItem(object sender, DrawItemEventArgs e)
        {
            Bitmap closeImage = e.Index == mousedOver ? Properties.Resources.x_r : Properties.Resources.x;
            e.Graphics.DrawImage(closeImage, e.Bounds.Right - 15, e.Bounds.Top + 5);
            if (e.Index == activeTabIndex)
            {
                e.Graphics.DrawImage(Properties.Resources.ex, e.Bounds.Right - 30, e.Bounds.Top + 5);
            }
            e.Graphics.DrawString(tabControl1.TabPages[e.Index].Text, e.Font, Brushes.Black, e.Bounds.Left + 12, e.Bounds.Top + 4);
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Hit-tests each tab's close icon. Closing the running tab aborts its job without the
        /// ABORTED message. Closing a tab to its left lowers activeTabIndex so it still points at
        /// the same tab after the indexes shift. The last tab is never removed; it is reset to the
        /// reusable padded "New" caption.
        /// </summary>
        private void tabControl1_MouseDown(object sender, MouseEventArgs e)
        {
            for (int i = 0; i < tabControl1.TabPages.Count; i++)
            {
                Rectangle r = tabControl1.GetTabRect(i);
                Rectangle closeButton = new Rectangle(r.Right - 15, r.Top + 5, 12, 12);
                if (closeButton.Contains(e.Location))
                {                    
                    if (i == activeTabIndex)
                    {
                        if (t != null && t.IsAlive)
                        {
                            ignoreAborted = true;
                            t.Abort();
                        }
                    }
                    else if (i < activeTabIndex)
                    {
                        activeTabIndex--;
                    }
                    // With one tab left, the hit count, caption and text are cleared instead, so
                    // the control always keeps a tab.
                    if (tabControl1.TabCount == 1)
                    {
                        hitList[0] = 0;
                        tabControl1.TabPages[i].Text = "New".PadRight(MAX_NAME_LENGTH);                        
                        tabControl1.Invalidate();
                        ((RichTextBox)tabControl1.SelectedTab.Controls.Find("rtb", false)[0]).Text = "";
                        SetTitleText("New");
                    }
                    else
                    {
                        // The count entry is removed at the same index as the tab so both lists
                        // stay aligned.
                        hitList.RemoveAt(i);
                        TabPage tabPage = tabControl1.TabPages[i];
                        tabControl1.TabPages.Remove(tabPage);
                        tabPage.Dispose();
                        // Mono keeps the selected index when the selected tab is removed, without
                        // showing the tab now at that index or raising SelectedIndexChanged.
                        tabControl1.SelectedTab.Show();
                        tabControl1_SelectedIndexChanged(tabControl1, EventArgs.Empty);
                    }                    
                    break;
                }
            }
        }

        /// <summary>
        /// Aborts a running job with ignoreAborted set, so the abort handler does not write into a
        /// closing window.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (t != null && t.IsAlive)
            {
                ignoreAborted = true;
                t.Abort();
            }
        }

        /// <summary>
        /// Tracks hover over each tab's close icon and over the busy icon of the running tab.
        /// Entering an icon starts a 500 ms timer whose Tick shows a tooltip; leaving it hides the
        /// tooltip and stops the timer. Only the affected tab's rectangle is repainted.
        /// </summary>
        private void tabControl1_MouseMove(object sender, MouseEventArgs e)
        {
            for (int i = 0; i < tabControl1.TabPages.Count; i++)
            {
                Rectangle r = tabControl1.GetTabRect(i);
                Rectangle closeButton = new Rectangle(r.Right - 15, r.Top + 5, 12, 12);
                if (closeButton.Contains(e.Location))
                {                    
                    if (mousedOver != i)
                    {
                        timer1.Start();
                        mousedOver = i;
                        tabControl1.Invalidate(r);
                    }
                    
                }
                else if (mousedOver == i)
                {
                    tt.Hide(this);
                    timer1.Stop();
                    mousedOver = -1;
                    tabControl1.Invalidate(r);
                }

                if (activeTabIndex == i)
                {
                    Rectangle searchRect = new Rectangle(r.Right - 30, r.Top + 5, 12, 12);
                    if (searchRect.Contains(e.Location))
                    {
                        if (!searchIconMousedOver)
                        {
                            timer2.Start();
                            searchIconMousedOver = true;
                        }
                    }
                    else if (searchIconMousedOver)
                    {
                        tt.Hide(this);
                        timer2.Stop();
                        searchIconMousedOver = false;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the close-icon highlight when the pointer moves into the result text. Only the
        /// designed first box has this handler wired.
        /// </summary>
        private void rtb_MouseEnter(object sender, EventArgs e)
        {
            mousedOver = -1;
            tabControl1.Invalidate();
        }

        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {
            inPic = true;
            pictureBox1.Invalidate();
        }

        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            inPic = false;
            pictureBox1.Invalidate();
        }

        /// <summary>
        /// Points the find buttons, the title and the hits label at the newly selected tab. It
        /// needs a hitList entry at SelectedIndex.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            activeRTB = (RichTextBox)tabControl1.SelectedTab.Controls.Find("rtb", false)[0];
            SetTitleText(tabControl1.SelectedTab.Text.TrimEnd());
            label1.Text = hitList[tabControl1.SelectedIndex].ToString();
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            if (inPic)
            {
                e.Graphics.DrawRectangle(Pens.Black, new Rectangle(0, 0, pictureBox1.DisplayRectangle.Width - 1, pictureBox1.DisplayRectangle.Height - 1));
            }
        }

        /// <summary>
        /// Stops both tooltip timers, hides any tooltip and clears the close-icon highlight.
        /// </summary>
        private void tabControl1_MouseLeave(object sender, EventArgs e)
        {
            timer1.Stop();
            timer2.Stop();
            tt.Hide(this);
            mousedOver = -1;
            tabControl1.Invalidate();
        }

        /// <summary>
        /// Replaces spaces with underscores in textBox1 or comboBox1, depending on sender. The
        /// handler unhooks itself while assigning Text, so the assignment does not call it again.
        /// The caret is put back because assigning Text moves it: "get player" with the caret at 10
        /// becomes "get_player" with the caret still at 10. comboBox1 is always converted;
        /// checkBox1 only switches textBox1's subscription.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (sender is ComboBox)
            {
                if (comboBox1.Text.Contains(" "))
                {
                    comboBox1.TextChanged -= textBox1_TextChanged;
                    int selStart = comboBox1.SelectionStart;
                    comboBox1.Text = comboBox1.Text.Replace(' ', '_');
                    comboBox1.TextChanged += textBox1_TextChanged;
                    comboBox1.SelectionStart = selStart;
                }
            }
            else
            {
                if (textBox1.Text.Contains(" "))
                {
                    textBox1.TextChanged -= textBox1_TextChanged;
                    int selStart = textBox1.SelectionStart;
                    textBox1.Text = textBox1.Text.Replace(' ', '_');
                    textBox1.TextChanged += textBox1_TextChanged;
                    textBox1.SelectionStart = selStart;
                }
            }
        }

        /// <summary>
        /// checkBox1 is set Checked in InitializeComponent before this handler is wired, so the
        /// designer's subscription is the only one at start. Each toggle then removes or adds
        /// exactly one.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {                
                textBox1.TextChanged += textBox1_TextChanged;
            }
            else
            {
                textBox1.TextChanged -= textBox1_TextChanged;
            }
        }

        /// <summary>
        /// Puts the given caption into the window title inside square brackets.
        /// </summary>
        private void SetTitleText(string text)
        {
            Text = string.Format("Search GTA V Decompiled Scripts [{0}] by norletec", text);
        }

        /// <summary>
        /// One-shot: shows "Close" at the pointer for 3 seconds and stops, so it shows once per
        /// hover.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            tt.Show("Close", this, PointToClient(MousePosition), 3000);
            timer1.Stop();
        }        

        private void timer2_Tick(object sender, EventArgs e)
        {
            tt.Show("Search Active", this, PointToClient(MousePosition), 3000);
            timer2.Stop();
        }

        /// <summary>
        /// Hides the hit label, the editor icon and the find controls whenever their left edge
        /// reaches checkBox2's right edge. It also places button1 3 pixels after textBox1 while
        /// there is room. When the window is too narrow, the button is pinned 3 pixels from the
        /// right edge and the text box and combo box shrink to fill the gap. With the designed
        /// sizes, room means a client width above 11 + tb1W + 3 + 59 + 3. At width 250 the button
        /// goes to 188 and the boxes to 174.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e)
        {
            int checkBox2Right = checkBox2.Location.X + checkBox2.Width;
            if (label2.Location.X <= checkBox2Right)
            {
                label2.Visible = label1.Visible = false;
            }
            else
            {
                label2.Visible = label1.Visible = true;
            }
            if (pictureBox1.Location.X <= checkBox2Right)
            {
                pictureBox1.Visible = false;
            }
            else
            {
                pictureBox1.Visible = true;
            }
            if (textBox2.Location.X <= checkBox2Right)
            {
                textBox2.Visible = searchNextButton.Visible = searchPreviousButton.Visible = false;
            }
            else
            {
                textBox2.Visible = searchNextButton.Visible = searchPreviousButton.Visible = true;
            }
            if (button1.Location.X + button1.ClientRectangle.Width >= ClientRectangle.Width - 3)
            {
                if (ClientRectangle.Width > textBox1.Location.X + tb1W + 3 + button1.Width + 3)
                {
                    textBox1.Width = comboBox1.Width = tb1W;
                    button1.Location = new Point(textBox1.Location.X + tb1W + 3, button1.Location.Y);
                    // Left anchoring keeps the button beside the text box once the layout is back
                    // at its designed widths.
                    button1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                }
                else
                {
                    button1.Location = new Point(ClientRectangle.Width - 3 - button1.Width, button1.Location.Y);
                    textBox1.Width = comboBox1.Width = button1.Location.X - 3 - textBox1.Location.X;
                    // Right anchoring makes the button follow the window edge while it is narrow.
                    button1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                }
            }
            else
            {
                button1.Location = new Point(textBox1.Location.X + tb1W + 3, button1.Location.Y);
                button1.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            }
        }        

        /// <summary>
        /// Centres the first open ThanksForm over this window; it is wired to Move after the
        /// donation button is clicked.
        /// </summary>
        internal void Form1_Move(object sender, EventArgs e)
        {
            foreach (Form openForm in Application.OpenForms)
            {
                if (openForm is ThanksForm)
                {
                    openForm.Location = new Point(Location.X + Width / 2 - openForm.Width / 2, Location.Y + Height / 2 - openForm.Height / 2);
                    return;
                }
            }
        }
        
        /// <summary>
        /// Draws the drop-down triangle 12 pixels from the right, level with the middle. For a 59
        /// by 20 button its corners are (47,9), (54,9) and (50,13). OnButtonDropDown hit-tests the
        /// same corners.
        /// </summary>
        private void button1_Paint(object sender, PaintEventArgs e)
        {
            int x = button1.ClientRectangle.Width - 12;
            int y = button1.ClientRectangle.Height / 2 - 1;
            Brush brush = buttonDDMousedOver ? SystemBrushes.ControlText : SystemBrushes.ButtonShadow;
            Point[] points = { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) };
            e.Graphics.FillPolygon(brush, points);
        }

        /// <summary>
        /// While a job runs the mode menu is not offered, so the mode cannot change mid-job.
        /// </summary>
        private void button1_MouseClick(object sender, MouseEventArgs e)
        {
            if (t != null && t.IsAlive)
            {
                return;
            }
            if (OnButtonDropDown(e))
            {
                contextMenuStrip1.Show(button1.PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// Switches the tooltip and the triangle colour when the pointer enters or leaves the
        /// triangle; the tooltip text returns to the current mode's text.
        /// </summary>
        private void button1_MouseMove(object sender, MouseEventArgs e)
        {
            if (OnButtonDropDown(e))
            {
                if (!buttonDDMousedOver)
                {
                    tt.SetToolTip(button1, "Click to change search mode");
                    buttonDDMousedOver = true;
                    button1.Invalidate();
                }
            }
            else if (buttonDDMousedOver)
            {
                tt.SetToolTip(button1, button1.Text == "Search" ? "Begin searching C4 scripts\nin a new tab" : "Begin native param dump\nin a new tab");
                buttonDDMousedOver = false;
                button1.Invalidate();
            }
        }

        /// <summary>
        /// Point-in-triangle test. result and result2 are cross products telling which side of the
        /// left edge (p0 to p2) and the right edge (p1 to p2) the point lies on, and e.Y &gt;= y
        /// checks the flat top edge. For the 59 by 20 button, (50,10) gives -9 and 12, so it is
        /// inside; (47,12) gives 9, so it is outside.
        /// </summary>
        private bool OnButtonDropDown(MouseEventArgs e)
        {
            int x = button1.ClientRectangle.Width - 12;
            int y = button1.ClientRectangle.Height / 2 - 1;            
            Point[] points = { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) };
            int result = (points[2].X - points[0].X) * (e.Y - points[0].Y) - (points[2].Y - points[0].Y) * (e.X - points[0].X);
            int result2 = (points[2].X - points[1].X) * (e.Y - points[1].Y) - (points[2].Y - points[1].Y) * (e.X - points[1].X);
            return e.Y >= y && result <= 0 && result2 >= 0;
        }

        /// <summary>
        /// Only the Search and Param Dump items use this handler, so the item index is 0 or 1. It
        /// checks the clicked item, unchecks the other, and swaps the caption and the visible input
        /// control to match the chosen mode.
        /// </summary>
        private void contextMenuStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menu = sender as ToolStripMenuItem;
            int index = contextMenuStrip1.Items.IndexOf(menu);
            menu.Checked = true;
            string clickedItem = menu.Text;
            // The two menu items act as a pair of radio choices: clicking one checks it and
            // unchecks the other.
            ToolStripMenuItem otherMenu = (ToolStripMenuItem)contextMenuStrip1.Items[index == 0 ? 1 : 0];
            otherMenu.Checked = false;
            if (clickedItem == "Search")
            {
                tt.SetToolTip(button1, "Begin searching C4 scripts\nin a new tab");
                button1.Text = "Search";
                comboBox1.Visible = false;
                textBox1.Visible = true;
            }
            else
            {
                tt.SetToolTip(button1, "Begin native param dump\nin a new tab");
                button1.Text = "P-Dump";
                comboBox1.Visible = true;
                textBox1.Visible = false;
            }
        }

        /// <summary>
        /// Starts one background string dump per file in the script folder; the threads run at the
        /// same time, each writing its own output file.
        /// </summary>
        private void stringDumpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (string filePath in Directory.GetFiles(Properties.Settings.Default.C4Path))
            {
                DumpStrings(filePath);
            }
        }

        /// <summary>
        /// Clears the triangle highlight however the menu closed, including after the Down key
        /// opened it.
        /// </summary>
        private void contextMenuStrip1_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            buttonDDMousedOver = false;
            button1.Invalidate();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and wires their events. Some settings matter elsewhere:
        /// checkBox1 starts checked before its handler is wired, comboBox1 shares textBox1's
        /// TextChanged and Enter handlers, and tabControl1 is owner-drawn, so DrawItem paints every
        /// caption.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.searchPreviousButton = new System.Windows.Forms.Button();
            this.searchNextButton = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.searchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.paramDumpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stringDumpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.tabControl1 = new SearchGTAVScripts.NoFlickerTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.rtb = new System.Windows.Forms.RichTextBox();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(11, 8);
            this.textBox1.Margin = new System.Windows.Forms.Padding(2);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(207, 20);
            this.textBox1.TabIndex = 0;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.Enter += new System.EventHandler(this.textBox1_Enter);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(221, 8);
            this.button1.Margin = new System.Windows.Forms.Padding(2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(59, 20);
            this.button1.TabIndex = 1;
            this.button1.Text = "Search";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button1.Paint += new System.Windows.Forms.PaintEventHandler(this.button1_Paint);
            this.button1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.button1_MouseClick);
            this.button1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button1_MouseMove);
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(284, 10);
            this.checkBox1.Margin = new System.Windows.Forms.Padding(2);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(127, 17);
            this.checkBox1.TabIndex = 2;
            this.checkBox1.Text = "Space to Underscore";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(415, 10);
            this.checkBox2.Margin = new System.Windows.Forms.Padding(2);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(96, 17);
            this.checkBox2.TabIndex = 3;
            this.checkBox2.Text = "Case-Sensitive";
            this.checkBox2.UseVisualStyleBackColor = true;
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 542);
            this.statusStrip1.Margin = new System.Windows.Forms.Padding(3);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 9, 0);
            this.statusStrip1.ShowItemToolTips = true;
            this.statusStrip1.Size = new System.Drawing.Size(848, 30);
            this.statusStrip1.TabIndex = 10;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.AutoToolTip = false;
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownButton1.Image = global::SearchGTAVScripts.Properties.Resources.paypal;
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.ShowDropDownArrow = false;
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(28, 28);
            this.toolStripDropDownButton1.ToolTipText = "If this app helped you, then\r\nshow your support here!";
            this.toolStripDropDownButton1.Click += new System.EventHandler(this.toolStripDropDownButton1_Click);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(75, 25);
            this.toolStripStatusLabel1.Text = "Begin Search";
            // 
            // textBox2
            // 
            this.textBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox2.Location = new System.Drawing.Point(703, 8);
            this.textBox2.Margin = new System.Windows.Forms.Padding(2);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(68, 20);
            this.textBox2.TabIndex = 6;
            this.textBox2.Enter += new System.EventHandler(this.textBox2_Enter);
            // 
            // searchPreviousButton
            // 
            this.searchPreviousButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchPreviousButton.Location = new System.Drawing.Point(774, 8);
            this.searchPreviousButton.Margin = new System.Windows.Forms.Padding(2);
            this.searchPreviousButton.Name = "searchPreviousButton";
            this.searchPreviousButton.Size = new System.Drawing.Size(29, 20);
            this.searchPreviousButton.TabIndex = 8;
            this.searchPreviousButton.Text = "<";
            this.searchPreviousButton.UseVisualStyleBackColor = true;
            this.searchPreviousButton.Click += new System.EventHandler(this.searchPreviousButton_Click);
            // 
            // searchNextButton
            // 
            this.searchNextButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.searchNextButton.Location = new System.Drawing.Point(807, 8);
            this.searchNextButton.Margin = new System.Windows.Forms.Padding(2);
            this.searchNextButton.Name = "searchNextButton";
            this.searchNextButton.Size = new System.Drawing.Size(29, 20);
            this.searchNextButton.TabIndex = 7;
            this.searchNextButton.Text = ">";
            this.searchNextButton.UseVisualStyleBackColor = true;
            this.searchNextButton.Click += new System.EventHandler(this.searchNextButton_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "c4";
            this.openFileDialog1.Filter = "C4 Files (*.c4)|*.c4";
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "Where are GTA V Game Scripts?";
            this.folderBrowserDialog1.ShowNewFolderButton = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(638, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(13, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "0";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(604, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Hits:";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = global::SearchGTAVScripts.Properties.Resources.npp;
            this.pictureBox1.Location = new System.Drawing.Point(678, 8);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(21, 21);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseClick);
            this.pictureBox1.MouseEnter += new System.EventHandler(this.pictureBox1_MouseEnter);
            this.pictureBox1.MouseLeave += new System.EventHandler(this.pictureBox1_MouseLeave);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 500;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.searchToolStripMenuItem,
            this.paramDumpToolStripMenuItem,
            this.stringDumpToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(145, 70);
            this.contextMenuStrip1.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.contextMenuStrip1_Closed);
            // 
            // searchToolStripMenuItem
            // 
            this.searchToolStripMenuItem.Checked = true;
            this.searchToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.searchToolStripMenuItem.Name = "searchToolStripMenuItem";
            this.searchToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.searchToolStripMenuItem.Text = "Search";
            this.searchToolStripMenuItem.Click += new System.EventHandler(this.contextMenuStripMenuItem_Click);
            // 
            // paramDumpToolStripMenuItem
            // 
            this.paramDumpToolStripMenuItem.Name = "paramDumpToolStripMenuItem";
            this.paramDumpToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.paramDumpToolStripMenuItem.Text = "Param Dump";
            this.paramDumpToolStripMenuItem.Click += new System.EventHandler(this.contextMenuStripMenuItem_Click);
            // 
            // stringDumpToolStripMenuItem
            // 
            this.stringDumpToolStripMenuItem.Name = "stringDumpToolStripMenuItem";
            this.stringDumpToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.stringDumpToolStripMenuItem.Text = "String Dump";
            this.stringDumpToolStripMenuItem.Click += new System.EventHandler(this.stringDumpToolStripMenuItem_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBox1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(12, 9);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(206, 21);
            this.comboBox1.TabIndex = 11;
            this.comboBox1.Visible = false;
            this.comboBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.comboBox1.Enter += new System.EventHandler(this.textBox1_Enter);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabControl1.Location = new System.Drawing.Point(12, 33);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(824, 503);
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.tabControl1.TabIndex = 9;
            this.tabControl1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabControl1_DrawItem);
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabControl1_MouseDown);
            this.tabControl1.MouseLeave += new System.EventHandler(this.tabControl1_MouseLeave);
            this.tabControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tabControl1_MouseMove);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.rtb);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(816, 477);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "New";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // rtb
            // 
            this.rtb.BackColor = System.Drawing.SystemColors.Window;
            this.rtb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtb.Location = new System.Drawing.Point(3, 3);
            this.rtb.Name = "rtb";
            this.rtb.ReadOnly = true;
            this.rtb.Size = new System.Drawing.Size(810, 471);
            this.rtb.TabIndex = 0;
            this.rtb.Text = "";
            this.rtb.WordWrap = false;
            this.rtb.MouseEnter += new System.EventHandler(this.rtb_MouseEnter);
            // 
            // Form1
            // 
            this.AcceptButton = this.button1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(848, 572);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.searchNextButton);
            this.Controls.Add(this.searchPreviousButton);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.checkBox2);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "Form1";
            this.Text = "Search GTA V Decompiled Scripts [New] by norletec";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
