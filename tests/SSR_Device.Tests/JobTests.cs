using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using CodeArtEng.Gauge;
using Xunit;

namespace SSR_Device.Tests
{
    /// <summary>
    /// One test for each job of JOBS.md, through the program's own Main window.
    /// </summary>
    public class JobTests
    {
        const string BtPort = "/dev/ttyUSB90";
        const string CanPort = "/dev/ttyUSB91";
        const string WinUsbPath = "/tmp/ssr_test_winusb";

        static string Exe(string args)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + typeof(JobTests).Assembly.Location + "\"" + args) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(info))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void Job01_StartShowsWindowGridChartAndDevices()
        {
            using (App app = new App("/dev/null"))
            {
                DataGridView grid = app.Get<DataGridView>("dataGridAmeasVal");
                Assert.Equal(16, app.Invoke(() => grid.Rows.Count));
                Assert.Equal("N3", app.Invoke(() => grid.Columns["Value"].DefaultCellStyle.Format));
                Chart chart = app.Get<Chart>("chart_trip");
                Assert.Equal(15, app.Invoke(() => chart.Series["ThermalLimit"].Points.Count));
                Assert.True(app.Invoke(() => chart.Series["Fuse_USL"].Points.Count > 0 && chart.Series[0].Points.Count > 100));
                Assert.NotEqual("ThermalLimit", app.Invoke(() => chart.Series[0].Name));
                Assert.Equal("75.4 A", app.Invoke(() => app.Get<Label>("lbl_ocd_pos_thr_A").Text));
                Assert.Equal("145.6 A", app.Invoke(() => app.Get<Label>("lbl_ocd_neg_thr_A").Text));
                Assert.Equal(new[] { "1 - WinUSB device /dev/null" }, app.Invoke(() => app.Get<ComboBox>("cb_USBDevices").Items.Cast<string>().ToArray()));
                Assert.Equal(SerialPort.GetPortNames(), app.Invoke(() => app.Get<ComboBox>("cb_usbcandevices").Items.Cast<string>().ToArray()));
                Assert.Equal(SerialPort.GetPortNames(), app.Invoke(() => app.Get<ComboBox>("cb_BluetoothDevices").Items.Cast<string>().ToArray()));
            }
        }

        [Fact]
        public void Job02_TradeshowArgumentKeepsTheTradeshowParts()
        {
            string shown = Exe(" /tradeshow");
            Assert.Contains("Tradeshow Mode active", shown);
            Assert.Contains("tradeshow page True", shown);
            foreach (string part in new[] { "gB_RelayControl", "gB_LEDControl", "gb_testcommands", "gb_ocd_dutycycle", "btn_updateWindow" })
                Assert.Contains(part + " True", shown);
            Assert.Contains("amps maximum 400", shown);
            string plain = Exe("");
            Assert.DoesNotContain("Tradeshow Mode active", plain);
            Assert.Contains("tradeshow page False", plain);
            foreach (string part in new[] { "gb_testcommands", "gb_ocd_dutycycle", "btn_updateWindow" })
                Assert.Contains(part + " False", plain);
            Assert.Contains("amps maximum 200", plain);
        }

        [Fact]
        public void Job03_InterfaceChoiceEnablesOneGroup()
        {
            using (App app = new App())
            {
                app.Do(() => app.Get<RadioButton>("rb_IF_Bluetooth").Checked = true);
                Assert.True(app.Invoke(() => app.Get<GroupBox>("gb_bluetooth_connect").Enabled && !app.Get<GroupBox>("gb_usb_connect").Enabled));
                app.Do(() => app.Get<RadioButton>("rb_IF_USB").Checked = true);
                Assert.True(app.Invoke(() => !app.Get<GroupBox>("gb_bluetooth_connect").Enabled && app.Get<GroupBox>("gb_usb_connect").Enabled));
            }
        }

        [Fact]
        public void Job04_WinUsbConnectFetchesVersionTripCurveAndConfiguration()
        {
            using (new BoardProcess("winusb", WinUsbPath))
            using (App app = new App(WinUsbPath))
            {
                app.Do(() => app.Get<NumericUpDown>("num_trip_ibreak").Value = 40);
                app.Click("btn_connect");
                app.WaitLog("XMC Board connected successful - v1.2.0");
                app.WaitLog("Firmware Version: v1.3.0");
                Assert.Equal(16, app.Invoke(() => app.Get<NumericUpDown>("num_trip_ibreak").Value));
                Assert.False(app.Logged("ERROR"));
                app.Click("btn_disconnect");
                app.WaitLog("XMC Board Disconnected");
                Assert.True(app.Invoke(() => app.Get<Button>("btn_connect").Enabled));
            }
            using (App app = new App())
            {
                app.Click("btn_connect");
                app.WaitLog("ERROR: Cannot connect to USB Device");
            }
        }

        [Fact]
        public void Job05_BluetoothConnectAndDisconnect()
        {
            using (new BoardProcess("bluetooth", BtPort))
            using (App app = new App())
            {
                app.Do(() => app.Get<RadioButton>("rb_IF_Bluetooth").Checked = true);
                app.Do(() => app.Get<ComboBox>("cb_BluetoothDevices").SelectedItem = BtPort);
                app.Click("btn_bluetooth_connect");
                app.WaitLog("MCU Board Connected on Port: " + BtPort);
                app.WaitLog("XMC Board connected successful - v1.2.0");
                app.WaitLog("Firmware Version: v1.3.0");
                app.WaitLog("TripCurve Received");
                app.Click("btn_bluetooth_disconnect");
                app.WaitLog("Disconnected");
                Assert.True(app.Invoke(() => app.Get<Button>("btn_bluetooth_connect").Enabled));
            }
        }

        [Fact]
        public void Job06_UsbCanConnectAndDisconnect()
        {
            using (new BoardProcess("usbcan", CanPort))
            using (App app = new App())
            {
                app.Do(() => app.Get<ComboBox>("cb_usbcandevices").SelectedItem = CanPort);
                app.Click("btn_USBCANConnect");
                app.WaitLog("MCU Board Connected on Port: " + CanPort);
                app.WaitLog("Firmware Version: v1.3.0");
                app.WaitLog("TripCurve Received");
                Assert.True(app.Device.USBCANMode);
                app.Click("btn_usbcanDisconnect");
                app.WaitLog("Disconnected");
                Assert.False(app.Device.USB2CAN_Device.IsConnected());
            }
        }
    }
}
