/*
 * Test helpers that drive the WinForms program from xUnit on one thread. Modal runs an action
 * while a 100 ms timer answers each modal dialog with queued steps. UI finds controls by name,
 * calls members by reflection and pumps messages until a condition holds. Env writes the tool
 * memory file named by TOOL_STANDIN and resets settings, history and log files before a start, and
 * Server runs a Python HTTP server on a free loopback port. Tests call Env.Plug first, then open
 * forms and wrap calls that raise dialogs in Modal.Run, with parallel runs disabled since these
 * helpers share settings, files and an environment variable.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CrimpConnect.Tests
{
    /// <summary>
    /// Answers, in order, the modal dialogs that the code under test opens, from a timer that ticks
    /// in their message loops. A step matches the topmost form; its action runs right after the tick,
    /// so that it may open a dialog in its turn.
    /// </summary>
    internal sealed class Modal
    {
        /// <summary>
        /// Pending steps, each pairing a match test with an answer; only the head is ever tried, so
        /// a dialog matching a later step waits until the earlier steps are used.
        /// </summary>
        private readonly Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> steps = new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Last time a step was taken or no answerable dialog was up; the 10-second stall check in
        /// OnTick counts from here.
        /// </summary>
        private DateTime since = DateTime.Now;
        /// <summary>
        /// The form last answered, skipped on later ticks so it is not answered again while its
        /// posted action is pending or it is closing.
        /// </summary>
        private Form handled;
        /// <summary>
        /// Texts of answered message boxes plus any UNEXPECTED entries, which make Check fail.
        /// </summary>
        public readonly List<string> Messages = new List<string>();

        /// <summary>
        /// Steps arrive as object from the factory methods below; each must be the KeyValuePair
        /// they build, or the foreach cast throws.
        /// </summary>
        private Modal(object[] steps)
        {
            foreach (KeyValuePair<Func<Form, bool>, Action<Form>> step in steps)
            {
                this.steps.Enqueue(step);
            }
            // A WinForms timer ticks on the UI thread, also inside the nested loop of ShowDialog,
            // which is how steps reach dialogs the action opens.
            timer.Interval = 100;
            timer.Tick += OnTick;
            timer.Start();
        }

        private void OnTick(object sender, EventArgs e)
        {
            // The last visible form in OpenForms that is not an MDI child is taken as the topmost.
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.MdiParent == null);
            // Only modal forms and the main window are answered; anything else just resets the
            // stall clock.
            if (top == null || top == handled || !top.Modal && !(top is MainApplicationForm))
            {
                since = DateTime.Now;
                return;
            }
            if (steps.Count > 0 && steps.Peek().Key(top))
            {
                Action<Form> act = steps.Dequeue().Value;
                // The message box text is recorded before its action closes it.
                if (top.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add(MessageText(top));
                }
                handled = top;
                since = DateTime.Now;
                // The action is posted rather than run in the tick, so a dialog it opens runs its
                // own loop while the timer stays free to answer it.
                top.BeginInvoke(new MethodInvoker(() =>
                {
                    try
                    {
                        act(top);
                    }
                    catch (Exception error)
                    {
                        // An exception from an action is recorded instead of thrown, so Check
                        // reports it after the run.
                        Messages.Add("UNEXPECTED " + error);
                    }
                }));
            }
            else if ((DateTime.Now - since).TotalSeconds > 10)
            {
                // A dialog left over 10 seconds with no matching head step is logged and
                // cancelled, so the test does not hang.
                Messages.Add("UNEXPECTED " + top.GetType().Name + ": " + MessageText(top));
                top.DialogResult = DialogResult.Cancel;
                since = DateTime.Now;
            }
        }

        private static string MessageText(Form form)
        {
            // Reads the message box's non-public msgbox_text field by reflection; a form without
            // that field falls back to its caption.
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return text == null ? form.Text : (string)text.GetValue(form);
        }

        /// <summary>A message box, its text kept in Messages, closed with the answer.</summary>
        public static object Message(DialogResult answer)
        {
            return new KeyValuePair<Func<Form, bool>, Action<Form>>(form => form.GetType().Name == "MessageBoxForm", form => form.DialogResult = answer);
        }

        public static object Dialog<T>(Action<T> act) where T : Form
        {
            // Matches any form of type T or a subclass and hands it to act already cast.
            return new KeyValuePair<Func<Form, bool>, Action<Form>>(form => form is T, form => act((T)form));
        }

        /// <summary>The save dialog: the file name typed, then Save.</summary>
        public static object SaveAs(string path)
        {
            return new KeyValuePair<Func<Form, bool>, Action<Form>>(form => form.GetType().Name == "DialogForm", form =>
            {
                // Exact ComboBox type and DropDown style pick the file-name box among the dialog's
                // other combo boxes.
                form.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                // Ampersands are removed so a mnemonic caption such as &Save still matches.
                form.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
            });
        }

        /// <summary>Runs the action, the steps answering its dialogs; fails when one was not seen.</summary>
        public static Modal Run(Action action, params object[] steps)
        {
            // The constructor starts the timer before action runs, ready for its first dialog.
            Modal modal = new Modal(steps);
            try
            {
                action();
            }
            finally
            {
                // Stopped in finally so a failing action leaves no timer ticking into later tests.
                modal.timer.Stop();
                modal.timer.Dispose();
            }
            // Check runs only after a normal return; an exception from action propagates without
            // it.
            modal.Check();
            return modal;
        }

        private void Check()
        {
            string seen = string.Join(" | ", Messages);
            // Fails when any step stayed unused or any UNEXPECTED entry exists, reporting the
            // unused count and all recorded texts.
            Assert.False(seen.Contains("UNEXPECTED") || steps.Count > 0, steps.Count + " dialogs not seen; " + seen);
        }
    }

    internal static class UI
    {
        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants; Single throws when the name is missing or used twice.
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static void Click(Control parent, string name)
        {
            Find<Button>(parent, name).PerformClick();
        }

        public static object Call(object target, string method, params object[] args)
        {
            // Looks up instance methods including non-public ones; GetMethod throws on an
            // overloaded name.
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
        }

        public static void WaitFor(Func<bool> condition, int seconds = 15)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // Pumps messages between checks so UI-thread work the condition waits on can run;
            // asserts once the deadline passes.
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }

    /// <summary>The tool stand-in's memory file, named by TOOL_STANDIN, and the program's folder.</summary>
    internal static class Env
    {
        /// <summary>
        /// Trailing separators are trimmed so paths joined with a backslash below get exactly one.
        /// </summary>
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
        /// <summary>
        /// The process id in the name keeps separate test processes on separate tool files.
        /// </summary>
        public static readonly string ToolFile = Path.Combine(Path.GetTempPath(), "crimp-tool-" + Process.GetCurrentProcess().Id + ".txt");

        /// <summary>
        /// Five cycle lines of seven semicolon-separated fields; ToolTests reads them back as date,
        /// crimp state, imax, fmax, vbat, tbat and warning.
        /// </summary>
        public const string Cycles =
            "2026/11/02 08:15:00;0;215;520;218;21;0\n" +
            "2026/11/02 08:16:10;1;240;610;217;22;0\n" +
            "2026/11/03 09:00:00;1;0;0;216;20;170\n" +
            "2026/11/04 10:00:00;0;220;530;216;20;0\n" +
            "2026/11/04 10:05:00;1;230;540;215;20;0\n";

        /// <summary>Plugs the tool with the given cycles and resets the program's settings and files.</summary>
        public static void Plug(string name = "DCE300", string cycles = Cycles)
        {
            // The previous log is closed first, since Plug resets the program for a new start.
            EndLog();
            Environment.SetEnvironmentVariable("TOOL_STANDIN", ToolFile);
            // Key lines for the tool header come first, then the cycle lines.
            File.WriteAllText(ToolFile, "name=" + name + "\nversion=1.2\nserial=SN0042\ncycles=1520\nworksites=0\n" + cycles);
            Properties.Settings.Default.language = "en";
            Properties.Settings.Default.registered = "Registered";
            // Settings point at files in the program folder, which are then reset to empty XML
            // arrays.
            Properties.Settings.Default.historyPath = Dir + @"\History.xml";
            Properties.Settings.Default.parameterPath = Dir + @"\Settings.xml";
            File.WriteAllText(Path.Combine(Dir, "History.xml"), "<ArrayOfHistoryRecordClass />");
            File.WriteAllText(Path.Combine(Dir, "Settings.xml"), "<ArrayOfSettingsClass />");
        }

        /// <summary>The device screen, shown, with the plugged tool's history read.</summary>
        public static DeviceForm Open()
        {
            DeviceForm form = new DeviceForm(new ThemeReader());
            form.Show();
            // Returns once listView2 has rows, taken as the plugged tool's history having been
            // read.
            UI.WaitFor(() => UI.Find<ListView>(form, "listView2").Items.Count > 0);
            return form;
        }

        public static HistoryRecordCollection Records()
        {
            using (FileStream s = File.OpenRead(Path.Combine(Dir, "History.xml")))
            {
                return HistoryRecordCollection.LoadFromXML(s);
            }
        }

        /// <summary>Closes the log that a main window opened and removes its file: each start begins afresh.</summary>
        public static void EndLog()
        {
            Logger.Close();
            // A relative path, so it resolves against the current directory; deleting a missing
            // file does not throw.
            File.Delete("logfile.txt");
        }

        /// <summary>A start of the program: one main window a process, as its log file wants.</summary>
        public static MainApplicationForm Start()
        {
            EndLog();
            return new MainApplicationForm();
        }

        public static int FreePort()
        {
            // Port 0 makes the system pick a free port, which is read back and released for the
            // server to bind.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    /// <summary>The maker's web server stand-in (stubs/server.py), started for a test.</summary>
    internal sealed class Server : IDisposable
    {
        public readonly int Port = Env.FreePort();
        public readonly string DataFile = Path.GetTempFileName();
        private readonly Process process;

        public Server(string data = "{\"users\": [], \"toolsets\": []}")
        {
            File.WriteAllText(DataFile, data);
            string dir = Env.Dir;
            // Walks up from the program folder until a folder holding stubs/server.py is reached.
            while (!File.Exists(Path.Combine(dir, "stubs", "server.py")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            // The server gets the port and the data file path as arguments.
            process = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(dir, "stubs", "server.py") + "\" " + Port + " \"" + DataFile + "\"") { UseShellExecute = false });
            // Waits until a TCP connection succeeds, so the server is listening before the
            // constructor returns.
            UI.WaitFor(() => { try { new TcpClient("127.0.0.1", Port).Close(); return true; } catch (SocketException) { return false; } });
        }

        /// <summary>
        /// Options that send the program's web requests through this server as proxy.
        /// </summary>
        public SqlNetOptions Proxy()
        {
            SqlNetOptions options = new SqlNetOptions();
            options.proxyUse = true;
            options.proxyDefault = false;
            options.proxyAddress = "http://127.0.0.1:" + Port;
            return options;
        }

        public void Dispose()
        {
            // Waits for exit after the kill so the process is gone before the next test.
            process.Kill();
            process.WaitForExit();
        }
    }
}
