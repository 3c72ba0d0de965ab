/*
 * Provides the test harness. HeaderStandIn, shared by each test class, runs a local Python server
 * and makes it the default web proxy, so the native header is fetched from it. Window builds a
 * temporary scripts folder, saves it as C4Path, shows Form1 and waits for the native list. Tests
 * then reach private members by reflection and pump messages while workers run. Parallel runs are
 * disabled because C4Path and DefaultWebProxy are shared by the whole process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SearchGTAVScripts.Tests
{
    /// <summary>
    /// Starts the header stand-in (stubs/header_server.py) and points WebRequest.DefaultWebProxy
    /// at it, so LoadNatives gets the list from stubs/natives.h.
    /// </summary>
    public sealed class HeaderStandIn : IDisposable
    {
        private readonly Process server;

        public HeaderStandIn()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries' folder until it finds the one holding stubs.
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            // Port 0 lets the system pick a free port, which is released again so the server can
            // bind it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // Needs python3 on the PATH. The script path is quoted, and the port is passed as its
            // argument.
            server = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" {1}", Path.Combine(dir, "stubs", "header_server.py"), port)) { UseShellExecute = false });
            // The when filter catches failures while tries is 0 to 99. The 101st failure, after
            // about 10 seconds, propagates.
            for (int tries = 0; ; tries++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    break;
                }
                catch (SocketException) when (tries < 100)
                {
                    Thread.Sleep(100);
                }
            }
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
        }

        public void Dispose()
        {
            server.Kill();
        }
    }

    /// <summary>
    /// A main window as Program creates it, over a temporary scripts folder saved as C4Path.
    /// </summary>
    public sealed class Window : IDisposable
    {
        /// <summary>
        /// A random folder name under the temp path, so each window gets its own scripts folder.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public readonly Form1 Form;

        /// <summary>
        /// Arguments alternate file name and content. An odd count throws when i + 1 is read.
        /// </summary>
        public Window(params string[] namesAndScripts)
        {
            Directory.CreateDirectory(Dir);
            for (int i = 0; i < namesAndScripts.Length; i += 2)
            {
                File.WriteAllText(Path.Combine(Dir, namesAndScripts[i]), namesAndScripts[i + 1]);
            }
            Properties.Settings.Default.C4Path = Dir;
            Form = new Form1();
            Form.Show();
            // Waits, for up to 30 seconds, until the natives have been loaded into comboBox1.
            PumpUntil(() => Get<ComboBox>("comboBox1").Items.Count > 0);
        }

        public T Get<T>(string field)
        {
            // A misspelt field name throws a NullReferenceException, because GetField then returns
            // null.
            return (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public void Call(string method, params object[] args)
        {
            // Exceptions thrown by the method arrive wrapped in a TargetInvocationException.
            typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args);
        }

        public void PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out");
                // DoEvents lets the Invoke calls from worker threads run on this thread.
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>Clicks the main button and waits for the run it starts to end.</summary>
        public void Run()
        {
            Get<Button>("button1").PerformClick();
            // t is read right after the click, and a null counts as already finished.
            Thread worker = Get<Thread>("t");
            PumpUntil(() => worker == null || !worker.IsAlive);
            // One more pass handles messages posted just before the worker ended.
            Application.DoEvents();
        }

        public string ShownText
        {
            // Takes the first control named rtb directly on the selected tab page.
            get { return ((RichTextBox)Get<TabControl>("tabControl1").SelectedTab.Controls.Find("rtb", false)[0]).Text; }
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
            // Deleted only after the form is closed and disposed.
            Directory.Delete(Dir, true);
        }
    }
}
