using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SafeBodyguard.Models.Information;
using Xunit;

// The forms, Main1's statics, Config.ini and the database path are shared by the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SafeBodyguard.Tests
{
    /// <summary>
    /// Runs the program's windows on one UI thread with its own message loop (under Xvfb), each
    /// test on a fresh database and on the shipped first-run Config.ini beside the test host.
    /// </summary>
    public static class Gui
    {
        public static readonly string Root = FindRoot();
        public static readonly string Dir = Path.Combine(Path.GetTempPath(), "sbgui" + Guid.NewGuid().ToString("N"));
        public static readonly string ConfigIni = Path.Combine(Application.StartupPath, "Config.ini");
        private static Form host;
        private static Main1 main;

        static Gui()
        {
            Directory.CreateDirectory(Dir);
            Environment.SetEnvironmentVariable("PATH", Path.Combine(Root, "stubs") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            // The UI thread touches no static of this class: that would wait for this constructor.
            ManualResetEvent ready = new ManualResetEvent(false);
            Form form = null;
            Thread ui = new Thread(() =>
            {
                form = new Form();
                IntPtr handle = form.Handle;
                ready.Set();
                Application.Run();
            });
            ui.IsBackground = true;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ready.WaitOne();
            host = form;
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "SafeBodyguard.sln")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return dir;
        }

        public static void Do(Action action)
        {
            host.Invoke(action);
        }

        public static T Do<T>(Func<T> func)
        {
            return (T)host.Invoke(func);
        }

        /// <summary>A fresh database file and the first-run Config.ini.</summary>
        public static void Reset()
        {
            CommonInformation.DBString = "Provider=Microsoft.Jet.Oledb.4.0;data source=" + Path.Combine(Dir, Guid.NewGuid().ToString("N") + ".mdb");
            File.Copy(Path.Combine(Root, "SafeBodyguard", "Config.ini"), ConfigIni, true);
        }

        /// <summary>
        /// Opens Main1 behind the licence check, as GUIDE "The licence" says: the test itself
        /// stands for a successful login.
        /// </summary>
        public static Main1 Open()
        {
            if (main != null)
            {
                // The previous window's gate polling (GetTDMessage) runs until isstart leaves 1.
                Set(main, "isstart", 0);
                Set(main, "isstart1", 0);
                Thread.Sleep(1500);
                Set(main, "isstart", 1);
                Set(main, "isstart1", 1);
                Do(() => main.Dispose());
            }
            Do(() =>
            {
                Main1.islogin = "1";
                Main1.isfrist = 1;
                main = new Main1();
                main.Show();
            });
            return main;
        }

        public static T Get<T>(object target, string name)
        {
            FieldInfo field = target.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
            return (T)field.GetValue(target);
        }

        public static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).SetValue(target, value);
        }

        /// <summary>Adds a typed row filled by set to its table.</summary>
        public static TRow Add<TRow>(System.Data.DataTable table, Action<TRow> set) where TRow : System.Data.DataRow
        {
            TRow row = (TRow)table.NewRow();
            set(row);
            table.Rows.Add(row);
            return row;
        }

        /// <summary>The text a control of the form shows.</summary>
        public static string Text(Form form, string name)
        {
            return Do(() => Get<Control>(form, name).Text);
        }

        /// <summary>Clicks a button or menu radio button of the form, as a user does.</summary>
        public static void Click(Form form, string name)
        {
            Do(() =>
            {
                Control control = Get<Control>(form, name);
                if (control is Button)
                {
                    ((Button)control).PerformClick();
                }
                else
                {
                    ((RadioButton)control).PerformClick();
                }
            });
        }

        /// <summary>
        /// Runs the action on the UI thread and returns the text of the first message box it
        /// shows (closing it), or null when none comes within the wait, once the action is done.
        /// </summary>
        public static string Message(Action action, int waitMs = 10000)
        {
            string text = null;
            System.Windows.Forms.Timer watch = null;
            Do(() =>
            {
                watch = new System.Windows.Forms.Timer();
                watch.Interval = 50;
                watch.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        if (f.GetType().Name == "MessageBoxForm" && text == null)
                        {
                            text = Get<string>(f, "msgbox_text");
                            f.Close();
                            break;
                        }
                    }
                };
                watch.Start();
            });
            IAsyncResult run = host.BeginInvoke(action);
            Wait(() => text != null, waitMs);
            // The handler goes on after its box closes; what it does then is part of the action.
            run.AsyncWaitHandle.WaitOne(waitMs);
            Do(() => watch.Dispose());
            return text;
        }

        /// <summary>Waits, while the UI thread goes on, until the condition holds.</summary>
        public static bool Wait(Func<bool> condition, int waitMs = 10000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!Do(condition))
            {
                if (sw.ElapsedMilliseconds > waitMs)
                {
                    return false;
                }
                Thread.Sleep(50);
            }
            return true;
        }

        public static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }

    /// <summary>
    /// The cloud stand-in (stubs/kaoqin002) on a free port, on a copy of its sample school, with
    /// the program's settings pointed at it.
    /// </summary>
    public sealed class Cloud : IDisposable
    {
        public readonly string DataFile = Path.Combine(Gui.Dir, Guid.NewGuid().ToString("N") + ".xml");
        private readonly Process process;

        public Cloud()
        {
            File.Copy(Path.Combine(Gui.Root, "stubs", "kaoqin002", "school5.xml"), DataFile);
            int port = Gui.FreePort();
            process = Process.Start(new ProcessStartInfo("mono", Path.Combine(Gui.Root, "stubs", "kaoqin002", "bin", "Debug", "net48", "kaoqin002.exe") + " " + port + " " + DataFile) { UseShellExecute = false, RedirectStandardOutput = true });
            string url = "http://127.0.0.1:" + port + "/OBTANIXService.asmx";
            object settings = Type.GetType("SafeBodyguard.Properties.Settings, quanevio").GetProperty("Default", BindingFlags.Public | BindingFlags.Static).GetValue(null);
            ((System.Configuration.SettingsBase)settings)["SafeBodyguard_com_briviren_kaoqin002_OBTANIXService"] = url;
            Assert.True(SpinWait.SpinUntil(() =>
            {
                try { using (new WebClient().OpenRead(url + "?wsdl")) { return true; } }
                catch (WebException) { Thread.Sleep(200); return false; }
            }, 30000), "the cloud stand-in did not start");
        }

        public string Data()
        {
            return File.ReadAllText(DataFile);
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }
}

namespace SafeBodyguard.Tests
{
    /// <summary>
    /// The gate-controller stand-in (stubs/GateController) on a free 127.0.0.1 port with the
    /// given device numbers and swipes ("card door yyyy-MM-dd HH:mm:ss" a line), and WComm_UDP
    /// pointed at it. Output() is what it printed: one line a command received.
    /// </summary>
    public sealed class Gate : IDisposable
    {
        private readonly Process process;
        private readonly System.Text.StringBuilder output = new System.Text.StringBuilder();

        public Gate(string devices, params string[] swipes)
        {
            string file = Path.Combine(Gui.Dir, Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllLines(file, swipes);
            int port = Gui.FreePort();
            Environment.SetEnvironmentVariable("WCOMM_UDP_HOST", "127.0.0.1");
            Environment.SetEnvironmentVariable("WCOMM_UDP_PORT", port.ToString());
            process = Process.Start(new ProcessStartInfo("mono", Path.Combine(Gui.Root, "stubs", "GateController", "bin", "Debug", "net48", "GateController.exe") + " " + port + " " + file + " " + devices) { UseShellExecute = false, RedirectStandardOutput = true });
            process.OutputDataReceived += (s, e) => { lock (output) { output.AppendLine(e.Data); } };
            process.BeginOutputReadLine();
            Assert.True(SpinWait.SpinUntil(() => Output().Contains("listening"), 30000), "the gate stand-in did not start");
        }

        public string Output()
        {
            lock (output)
            {
                return output.ToString();
            }
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
        }
    }
}
