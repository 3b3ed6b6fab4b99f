/*
 * Drives the program's Main window from xUnit tests. App starts one shared STA thread with a
 * message loop and builds each test's window on it. Every read and action then goes through Invoke
 * or BeginInvoke on a hidden control that thread owns. Tests set WINUSB_DEVICES for each window,
 * find controls by name, click buttons, move sliders, raise protected event methods and inject
 * received frames, then poll the log list with WaitFor. BoardProcess runs the board program under
 * mono and waits for its link to appear. Parallel test runs are off because the UI thread, the
 * environment variable and the notifier's static event are all shared.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SSR_Device;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SSR_Device.Tests
{
    /// <summary>
    /// A Main window made and shown on the one UI thread of the test run, as Program.Main makes it.
    /// </summary>
    public sealed class App : IDisposable
    {
        /// <summary>
        /// Shared by every App in the test run. It is made once on the UI thread, and Invoke and
        /// BeginInvoke post to its handle, so every action runs on that thread.
        /// </summary>
        static Control marshal;
        public readonly Main Form;

        public App(string winusbDevices = "")
        {
            if (marshal == null)
            {
                // The constructor waits on this until the control has a handle, because invoking
                // on a control without one throws.
                ManualResetEvent ready = new ManualResetEvent(false);
                Thread ui = new Thread(() =>
                {
                    Application.EnableVisualStyles();
                    marshal = new Control();
                    marshal.CreateControl();
                    ready.Set();
                    // A message loop with no main form runs until the process ends; the background
                    // flag lets the test run exit without stopping it.
                    Application.Run();
                });
                ui.SetApartmentState(ApartmentState.STA);
                ui.IsBackground = true;
                ui.Start();
                ready.WaitOne();
            }
            // USBDevice.GetDevices reads this variable when the window builds its device list, so
            // it has to be set before the window is made.
            Environment.SetEnvironmentVariable("WINUSB_DEVICES", winusbDevices);
            // Each window makes its own USBIF, which subscribes to the static notifier event.
            typeof(Main).Assembly.GetType("SSR_Device.DeviceChangeNotifier").GetField("DeviceNotify", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            Form = Invoke(() => { Main f = new Main(); f.Show(); return f; });
        }

        public T Invoke<T>(Func<T> f) => (T)marshal.Invoke(f);
        public void Do(Action a) => marshal.Invoke(a);
        /// <summary>
        /// BeginInvoke returns at once. Use it for actions that open a modal dialog: Do would block
        /// until that dialog closed, and OnDialog could never reach it.
        /// </summary>
        public void Later(Action a) => marshal.BeginInvoke(a);

        public T Get<T>(string name) where T : Control => Invoke(() => (T)Form.Controls.Find(name, true).Single());
        public object Field(string name) => typeof(Main).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        public USBIF Device => (USBIF)Field("XMCDevice");

        /// <summary>
        /// Brings the button's tab page to the front, as a user must, and clicks it.
        /// </summary>
        public void Click(string button) => Do(() =>
        {
            Button b = Get<Button>(button);
            // Selects every enclosing tab page, including pages of nested tab controls. A button
            // on a hidden page cannot be selected, and PerformClick then does nothing.
            for (Control c = b; c != null; c = c.Parent)
                if (c is TabPage) ((TabControl)c.Parent).SelectedTab = (TabPage)c;
            b.PerformClick();
        });

        /// <summary>
        /// Raises a protected On... event method of a control, as user input does.
        /// </summary>
        public void Raise(string control, string method, EventArgs e) => Do(() =>
        {
            Control c = Get<Control>(control);
            // The method is looked up by the exact type of e, so a MouseEventArgs finds
            // OnMouseDown(MouseEventArgs). Anything the method throws comes back wrapped in a
            // TargetInvocationException.
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        });

        public void Scroll(string trackBar, int value)
        {
            // Setting Value raises only ValueChanged, so the Scroll event that dragging would
            // raise is raised next through OnScroll.
            Do(() => Get<TrackBar>(trackBar).Value = value);
            Raise(trackBar, "OnScroll", EventArgs.Empty);
        }

        public void Receive(params byte[] frame) => Do(() => Form.DataReceivedMethod(frame));

        /// <summary>
        /// Paints the control as the screen would; throws what its painting throws.
        /// </summary>
        public void Paint(string control) => Do(() =>
        {
            Control c = Get<Control>(control);
            // DrawToBitmap runs the control's own painting, so a painting exception, such as the
            // chart's on a logarithmic axis, reaches the test through Invoke.
            using (System.Drawing.Bitmap b = new System.Drawing.Bitmap(c.Width, c.Height)) c.DrawToBitmap(b, new System.Drawing.Rectangle(0, 0, c.Width, c.Height));
        });

        public List<string> Log => Invoke(() => Get<ListBox>("lb_log").Items.Cast<Main.LogObject>().Select(o => o.text).ToList());
        public bool Logged(string text) => Log.Any(l => l.Contains(text));

        public void WaitLog(string text, int ms = 8000) => Assert.True(WaitFor(() => Logged(text), ms), "log lacks \"" + text + "\":\n" + string.Join("\n", Log));

        public static bool WaitFor(Func<bool> condition, int ms = 8000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < ms)
            {
                if (condition()) return true;
                Thread.Sleep(50);
            }
            return condition();
        }

        /// <summary>
        /// Waits for a modal dialog and runs the action on it (on the UI thread).
        /// </summary>
        public void OnDialog(Action<Form> action)
        {
            Form dialog = null;
            // Takes the newest visible modal form. The lambda stores it in dialog, and WaitFor
            // polls until one is open or 8 s pass.
            Assert.True(WaitFor(() => (dialog = Invoke(() => Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible))) != null), "no dialog");
            Do(() => action(dialog));
        }

        public static void Press(Form dialog, string text) => All(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();

        public static IEnumerable<Control> All(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        public static string MessageText(Form box) => (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box) ?? box.Text;

        public void Dispose()
        {
            Do(() =>
            {
                Device.BluetoothDevice.Close();
                Device.USB2CAN_Device.Close();
                Form.Close();
                Form.Dispose();
            });
            Thread.Sleep(100);
        }
    }

    /// <summary>
    /// The stand-in board of stubs/Board on a pty linked at the path.
    /// </summary>
    public sealed class BoardProcess : IDisposable
    {
        readonly Process process;
        public readonly string Link;

        public BoardProcess(string transport, string link)
        {
            Link = link;
            // Removes a link left by an earlier run, so the wait below only succeeds on the link
            // this board makes.
            File.Delete(link);
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs"))) dir = Path.GetDirectoryName(dir);
            process = Process.Start(new ProcessStartInfo("mono", Path.Combine(dir, "stubs/Board/bin/Debug/net48/Board.exe") + " " + transport + " " + link) { UseShellExecute = false, RedirectStandardOutput = true });
            Assert.True(App.WaitFor(() => File.Exists(link)), "board did not start");
        }

        public int Id => process.Id;

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
            File.Delete(Link);
        }
    }
}
