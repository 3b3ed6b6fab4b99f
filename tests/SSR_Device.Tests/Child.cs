using System;
using System.Linq;
using System.Windows.Forms;

namespace SSR_Device.Tests
{
    /// <summary>
    /// Run as its own process (the tradeshow test starts it): calls the program's Program.Main
    /// with this process's arguments and prints what the main window shows, then closes it.
    /// With the arguments "/tradeshow xunit RUNNER ARGS..." (test.sh) it runs the xunit console
    /// runner instead, so that the windows the tests make see the command line of a /tradeshow
    /// start.
    /// </summary>
    static class Child
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length > 2 && args[1] == "xunit")
            {
                AppDomainSetup setup = new AppDomainSetup { ApplicationBase = System.IO.Path.GetDirectoryName(args[2]) };
                return AppDomain.CreateDomain("xunit", null, setup).ExecuteAssembly(args[2], args.Skip(3).ToArray());
            }
            Application.Idle += Report;
            typeof(SSR_Device.Main).Assembly.EntryPoint.Invoke(null, null);
            return 0;
        }

        static void Report(object sender, EventArgs e)
        {
            Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is SSR_Device.Main && f.Visible);
            if (form == null) return;
            Application.Idle -= Report;
            TabControl tabs = (TabControl)form.Controls.Find("tabControl1", true)[0];
            Console.WriteLine("tradeshow page " + tabs.TabPages.Cast<TabPage>().Any(p => p.Name == "tabPage3"));
            foreach (string name in new[] { "gB_RelayControl", "gB_LEDControl", "gb_testcommands", "gb_ocd_dutycycle", "btn_updateWindow" })
            {
                Control c = form.Controls.Find(name, true).FirstOrDefault();
                if (c == null) continue;
                for (Control p = c; p != null; p = p.Parent)
                    if (p is TabPage && tabs.TabPages.Contains((TabPage)p)) tabs.SelectedTab = (TabPage)p;
                Console.WriteLine(name + " " + c.Visible);
            }
            Console.WriteLine("amps maximum " + ((TrackBar)form.Controls.Find("tb_OCDpos_thr_A", true)[0]).Maximum);
            foreach (Main.LogObject entry in ((ListBox)form.Controls.Find("lb_log", true)[0]).Items) Console.WriteLine(entry.text);
            form.Close();
        }
    }
}
