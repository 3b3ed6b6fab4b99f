/*
 * Tests the program end to end through its window. Each test builds an App, connects to a board
 * process or a pty, presses controls, and checks either the 16-byte command frames the program
 * writes or what it shows once frames arrive. Helpers build padded command frames, 39-byte status
 * frames and Intel HEX files, connect over Bluetooth or USB-CAN, and read value cells of the
 * measurement grid. Frames passed to App.Receive bypass every port, while frames read from a pty
 * show the bytes exactly as the program sent them. Tests run one at a time and share the UI thread
 * and the fixed port paths.
 */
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
using Board;
using Xunit;

namespace SSR_Device.Tests
{
    /// <summary>
    /// One test for each job of JOBS.md, through the program's own Main window.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Named like USB serial devices. Tests pick the port by item in the combo boxes, and Job01
        /// shows those items equal SerialPort.GetPortNames, so the link has to be listed there.
        /// </summary>
        const string BtPort = "/dev/ttyUSB90";
        const string CanPort = "/dev/ttyUSB91";
        const string WinUsbPath = "/tmp/ssr_test_winusb";

        static string Exe(string args)
        {
            // Runs this test assembly as a program under mono. args is appended right after the
            // quoted path, so it must start with a space.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + typeof(JobTests).Assembly.Location + "\"" + args) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(info))
            {
                // Standard output is read to the end before waiting, so a full pipe cannot stall
                // the child process.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void Job01_StartShowsWindowGridChartAndDevices()
        {
            // With /dev/null as the only WinUSB path, one device is listed, shown by its
            // description.
            using (App app = new App("/dev/null"))
            {
                DataGridView grid = app.Get<DataGridView>("dataGridAmeasVal");
                // Sixteen measurement rows, with values shown to three decimals (N3).
                Assert.Equal(16, app.Invoke(() => grid.Rows.Count));
                Assert.Equal("N3", app.Invoke(() => grid.Columns["Value"].DefaultCellStyle.Format));
                Chart chart = app.Get<Chart>("chart_trip");
                Assert.Equal(15, app.Invoke(() => chart.Series["ThermalLimit"].Points.Count));
                Assert.True(app.Invoke(() => chart.Series["Fuse_USL"].Points.Count > 0 && chart.Series[0].Points.Count > 100));
                Assert.NotEqual("ThermalLimit", app.Invoke(() => chart.Series[0].Name));
                // These are the labels at the default thresholds. Job11 moves the positive slider
                // from 400 to 600, which gives 92.6 A, and a right click brings back 75.4 A.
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
            // The program prints each part's state as "name True" or "name False". /tradeshow
            // turns the listed parts on and raises the amps maximum from 200 to 400.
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
                // Checking one radio button unchecks the other, so each step also checks the group
                // that the other button had enabled.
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
                // Set to 40 before connecting, so the 16 read afterwards can only come from the
                // board's configuration answer.
                app.Do(() => app.Get<NumericUpDown>("num_trip_ibreak").Value = 40);
                app.Click("btn_connect");
                app.WaitLog("XMC Board connected successful - v1.2.0");
                app.WaitLog("Firmware Version: v1.3.0");
                Assert.Equal(16, app.Invoke(() => app.Get<NumericUpDown>("num_trip_ibreak").Value));
                Assert.False(app.Logged("ERROR"));
                app.Click("btn_disconnect");
                app.WaitLog("XMC Board Disconnected");
                Assert.True(app.Invoke(() => app.Get<Button>("btn_connect").Enabled));
                app.Click("btn_connect");
                // Reconnecting after a disconnect must log a second success line.
                Assert.True(App.WaitFor(() => app.Log.Count(l => l.Contains("XMC Board connected successful")) == 2));
            }
            // With no WINUSB_DEVICES paths there is no device to connect to, so the connect logs
            // an error.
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
                ConnectBluetooth(app, BtPort);
                app.WaitLog("XMC Board connected successful - v1.2.0");
                app.WaitLog("Firmware Version: v1.3.0");
                app.WaitLog("TripCurve Received");
                app.Click("btn_bluetooth_disconnect");
                app.WaitLog("Disconnected");
                Assert.True(app.Invoke(() => app.Get<Button>("btn_bluetooth_connect").Enabled));
                // The second connect must fetch the trip curve again, which gives a second log
                // line.
                app.Click("btn_bluetooth_connect");
                Assert.True(App.WaitFor(() => app.Log.Count(l => l.Contains("TripCurve Received")) == 2));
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
                // Disconnecting must also close the USB-CAN connection, not only write to the log.
                Assert.False(app.Device.USB2CAN_Device.IsConnected());
            }
        }

        /// <summary>
        /// Paths for Pty links. Here the test plays the board itself and reads the program's frames
        /// byte by byte.
        /// </summary>
        internal const string PtyBt = "/dev/ttyUSB92";
        internal const string PtyCan = "/dev/ttyUSB93";

        internal static void ConnectBluetooth(App app, string port)
        {
            app.Do(() => app.Get<RadioButton>("rb_IF_Bluetooth").Checked = true);
            // SelectedItem only accepts a port that the combo box lists; the click then opens that
            // port.
            app.Do(() => app.Get<ComboBox>("cb_BluetoothDevices").SelectedItem = port);
            app.Click("btn_bluetooth_connect");
            app.WaitLog("MCU Board Connected on Port: " + port);
        }

        /// <summary>
        /// Connects over Bluetooth to the pty and drains the four requests sent on connect.
        /// </summary>
        internal static void ConnectBluetooth(App app, Pty pty)
        {
            ConnectBluetooth(app, pty.Link);
            // Every command is padded to 16 bytes, so the four requests add up to 64 bytes.
            Assert.Equal(64, pty.Read(64).Length);
        }

        internal static void ConnectUsbCan(App app, string port)
        {
            app.Do(() => app.Get<ComboBox>("cb_usbcandevices").SelectedItem = port);
            app.Click("btn_USBCANConnect");
            app.WaitLog("MCU Board Connected on Port: " + port);
        }

        static byte[] Frame(params byte[] start)
        {
            // Commands are 16 bytes long: the given leading bytes (0x23, 0, the command code, then
            // data), followed by zeros.
            byte[] frame = new byte[16];
            Array.Copy(start, frame, start.Length);
            return frame;
        }

        [Fact]
        public void Job07_ReceivedConfigurationFramesFillTheControls()
        {
            using (App app = new App())
            {
                // Configuration answer 0x14. Byte 3 holds the flags; bytes 4-5 and 6-7 are
                // little-endian hundredths: 0x4E20 = 20000 gives UVP 200 and 0x61A8 = 25000 gives
                // OVP 250.
                app.Receive(0x23, 0, 0x14, 0x6D, 0x20, 0x4E, 0xA8, 0x61, 0, 0);
                Assert.True(app.Invoke(() => app.Get<CheckBox>("cb_sscb_config_ZVS_EN").Checked && !app.Get<CheckBox>("cb_sscb_config_ZCS_EN").Checked && app.Get<CheckBox>("cb_sscb_config_OVT_EN").Checked && app.Get<CheckBox>("cb_sscb_config_UVP_OVP_EN").Checked));
                Assert.True(app.Invoke(() => app.Get<RadioButton>("rb_mode_60Hz").Checked));
                Assert.Equal(200m, app.Invoke(() => app.Get<NumericUpDown>("num_param_UVP").Value));
                Assert.Equal(250m, app.Invoke(() => app.Get<NumericUpDown>("num_param_OVP").Value));
                byte[] vin = BitConverter.GetBytes(1.5f), curr = BitConverter.GetBytes(2.25f), vout = BitConverter.GetBytes(0.75f);
                // The VOUT scale float is split across two frames. Its first byte ends frame 0x15,
                // after VIN and the temperatures 140 and 110; its other three bytes end frame
                // 0x16, after CURR.
                app.Receive(0x23, 0, 0x15, vin[0], vin[1], vin[2], vin[3], 140, 110, vout[0]);
                app.Receive(0x23, 0, 0x16, curr[0], curr[1], curr[2], curr[3], vout[1], vout[2], vout[3]);
                Assert.Equal(new[] { 1.5m, 0.75m, 2.25m, 140m, 110m }, app.Invoke(() => new[] { "num_scale_VIN", "num_scale_VOUT", "num_scale_CURR", "num_param_tj_shutdown", "num_param_tj_recovery" }.Select(n => app.Get<NumericUpDown>(n).Value).ToArray()));
                // Frame 0x18 carries the OCD thresholds little-endian, negative first: 0x04B0 =
                // 1200 shows as 12 % and 0x0258 = 600 shows as 6 %.
                app.Receive(0x23, 0, 0x18, 0xB0, 0x04, 0x58, 0x02, 0, 0, 0);
                Assert.Equal("6 %", app.Invoke(() => app.Get<Label>("lbl_ocd_pos_thr_DC").Text));
                Assert.Equal("12 %", app.Invoke(() => app.Get<Label>("lbl_ocd_neg_thr_DC").Text));
                // Trip curve 0x13: ibreak 20, RMSslow 5, RMSfast 90 shown as 9, intbreak 0x07D0 =
                // 2000 (little-endian), and overdrive 130 shown as 1.3. The byte 50 is not checked
                // here.
                app.Receive(0x23, 0, 0x13, 20, 50, 5, 90, 0xD0, 0x07, 130);
                Assert.Equal(new[] { 20m, 5m, 9m, 2000m, 1.3m }, app.Invoke(() => new[] { "num_trip_ibreak", "num_trip_RMSslow", "num_trip_RMSfast", "num_trip_intbreak", "num_trip_overdrive" }.Select(n => app.Get<NumericUpDown>(n).Value).ToArray()));
                app.WaitLog("TripCurve Received");
                // Version frame 0x17: bytes 2, 0, 1 read as v2.0.1. After this frame the first
                // temperature label reads TNT1 and the third temperature gauge is disabled.
                app.Receive(0x23, 0, 0x17, 2, 0, 1, 1, 0, 0, 0);
                app.WaitLog("Firmware Version: v2.0.1");
                app.WaitLog("Hardware Version: SiC PCB");
                Assert.Equal("TNT1", app.Invoke(() => app.Get<Label>("lbl_tj1").Text));
                Assert.False(app.Invoke(() => app.Get<CircularGauge>("gauge_tj3").Enabled));
            }
            // A debug text longer than 100 characters, over Bluetooth and over WinUSB.
            byte[] text = new byte[] { 0x01 }.Concat(Enumerable.Repeat((byte)'x', 150)).Concat(new byte[] { 0x08 }).ToArray();
            using (Pty pty = new Pty(PtyBt))
            using (App app = new App())
            {
                ConnectBluetooth(app, pty);
                pty.Write(text);
                app.WaitLog("XMC-Msg: " + new string('x', 150));
            }
            using (Pty pty = new Pty(WinUsbPath))
            using (App app = new App(WinUsbPath))
            {
                app.Click("btn_connect");
                pty.Write(0x02, 1, 2, 0, 0, 0, 0);
                pty.Write(text);
                app.WaitLog("XMC-Msg: " + new string('x', 150));
            }
        }

        /// <summary>
        /// Finds the grid row by its Name cell. Single throws when no row, or more than one row,
        /// carries the name.
        /// </summary>
        internal static decimal Value(App app, string name) => app.Invoke(() => app.Get<DataGridView>("dataGridAmeasVal").Rows.Cast<DataGridViewRow>().Where(r => (string)r.Cells["Name"].Value == name).Select(r => (decimal)r.Cells["Value"].Value).Single());

        [Fact]
        public void Job08_ReadoutFollowsTheBreaker()
        {
            using (new BoardProcess("bluetooth", BtPort))
            using (App app = new App())
            {
                // The board answers with readout data. With the breaker on and the relay closed,
                // the current is above 9 and the fuse output above 200; opening the relay brings
                // both to 0.
                ConnectBluetooth(app, BtPort);
                app.WaitLog("TripCurve Received");
                app.Click("btn_sscb_on");
                app.Click("btn_relay_close");
                app.Click("btn_sscb_start_readout");
                Assert.True(App.WaitFor(() => Value(app, "AMEAS_V_CURRENT") > 9));
                Assert.True(Value(app, "AMEAS_V_FUSE_OUT") > 200);
                Assert.InRange(app.Invoke(() => app.Get<CircularGauge>("gauge_sscb_V_in").Value), 225, 235);
                Assert.Equal("SSCB_State_ON", app.Invoke(() => app.Get<TextBox>("tb_sscb_state").Text));
                Assert.Equal(Color.LawnGreen, app.Invoke(() => app.Get<Label>("lbl_RelayState").BackColor));
                Assert.Equal(50m, Value(app, "AMEAS_Frequency"));
                Assert.True(app.Invoke(() => app.Get<NumericUpDown>("num_curr_avg").Value > 9));
                Assert.Equal(1, app.Invoke(() => app.Get<Chart>("chart_trip").Series["OVL_util"].Points.Count));
                app.Click("btn_relay_open");
                Assert.True(App.WaitFor(() => Value(app, "AMEAS_V_CURRENT") == 0 && Value(app, "AMEAS_V_FUSE_OUT") == 0));
                Assert.Equal(Color.DarkGray, app.Invoke(() => app.Get<Label>("lbl_RelayState").BackColor));
                app.Click("btn_sscb_stop_readout");
                // Two reads 300 ms apart after stopping: the fuse input must read 0 and stay at 0,
                // with no late frame refilling it.
                Thread.Sleep(300);
                Assert.Equal(0m, Value(app, "AMEAS_V_FUSE_IN"));
                Thread.Sleep(300);
                Assert.Equal(0m, Value(app, "AMEAS_V_FUSE_IN"));
            }
        }

        [Fact]
        public void Job08_UsbCanReadoutByTimerWithWatchdog()
        {
            using (BoardProcess board = new BoardProcess("usbcan", CanPort))
            using (App app = new App())
            {
                ConnectUsbCan(app, CanPort);
                app.Click("btn_sscb_start_readout");
                // The fuse input rising above 200 shows that readout frames are arriving over
                // USB-CAN.
                Assert.True(App.WaitFor(() => Value(app, "AMEAS_V_FUSE_IN") > 200));
                // SIGSTOP freezes the board, so no frames come and the readout watchdog logs the
                // loss. SIGCONT lets the board answer again, and the readout resumes.
                Process.Start("kill", "-STOP " + board.Id).WaitForExit();
                app.WaitLog("WARNING: Readout Communication lost");
                Process.Start("kill", "-CONT " + board.Id).WaitForExit();
                app.WaitLog("Data readout resumed...");
                // Low acquisition mode sets the periodic timer's Period to 500.
                app.Do(() => app.Get<CheckBox>("cb_low_aqui_mode").Checked = true);
                Assert.Equal(500, app.Invoke(() => ((Multimedia.Timer)app.Field("timer_periodic")).Period));
                app.Click("btn_sscb_stop_readout");
            }
        }

        [Fact]
        public void Job09_SingleReadoutOverUsbCanAssemblesTheStatusChunks()
        {
            using (new BoardProcess("usbcan", CanPort))
            using (App app = new App())
            {
                ConnectUsbCan(app, CanPort);
                // The test name says this single readout comes as status chunks that the program
                // must put together.
                app.Click("btn_testCANdata");
                // Until readout is started, the window returns to idle after each frame; the
                // gauges and the state keep what the frame showed.
                Assert.True(App.WaitFor(() => app.Invoke(() => app.Get<TextBox>("tb_sscb_state").Text) == "SSCB_State_OFF"));
                // VIN near 230 and the first temperature gauge near 30 show that the chunks were
                // joined in the right order.
                Assert.InRange(app.Invoke(() => app.Get<NumericUpDown>("num_VIN_avg").Value), 229m, 231m);
                Assert.InRange(app.Invoke(() => app.Get<CircularGauge>("gauge_tj1").Value), 29, 31);
            }
        }

        [Fact]
        public void Job10_SwitchResetAndRelayCommandsReachThePort()
        {
            using (Pty pty = new Pty(PtyBt))
            using (App app = new App())
            {
                ConnectBluetooth(app, pty);
                // Command codes: on 0x01, off 0x02, failure reset 0x0D, relay close 0x09, relay
                // open 0x08. Each press must write exactly one padded frame.
                foreach (var press in new[] { Tuple.Create("btn_sscb_on", 0x01), Tuple.Create("btn_sscb_off", 0x02), Tuple.Create("btn_sscb_reset_failure", 0x0D), Tuple.Create("btn_relay_close", 0x09), Tuple.Create("btn_relay_open", 0x08) })
                {
                    app.Click(press.Item1);
                    Assert.Equal(Frame(0x23, 0, (byte)press.Item2), pty.Read(16));
                }
            }
        }

        [Fact]
        public void Job11_OcdThresholdsBySliderInputAndReset()
        {
            using (Pty pty = new Pty(PtyBt))
            using (App app = new App())
            {
                ConnectBluetooth(app, pty);
                // Slider 600 sends command 0x0E with both thresholds big-endian, negative first:
                // 0x04B0 = 1200 (the unchanged negative), then 0x0258 = 600. The label shows 600 /
                // 100 = 6 %.
                app.Scroll("tb_OCDpos_thr", 600);
                Assert.Equal(Frame(0x23, 0, 0x0E, 0x04, 0xB0, 0x02, 0x58), pty.Read(16));
                Assert.Equal("6 %", app.Invoke(() => app.Get<Label>("lbl_ocd_pos_thr_DC").Text));
                Assert.Equal("92.6 A", app.Invoke(() => app.Get<Label>("lbl_ocd_pos_thr_A").Text));
                // The positive OCD line on the trip chart moves to 92.6 A, compared to one decimal
                // place.
                Assert.Equal(92.6, app.Invoke(() => app.Get<Chart>("chart_trip").Series["HW_OCD_pos"].Points[0].XValue), 1);

                // Later is used because the click opens a modal input dialog. The entry 5 sets the
                // slider to 5 × 100 = 500.
                app.Later(() => app.Raise("lbl_ocd_pos_thr_DC", "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
                app.OnDialog(d => { App.All(d).OfType<TextBox>().Single().Text = "5"; App.Press(d, "OK"); });
                Assert.True(App.WaitFor(() => app.Invoke(() => app.Get<TrackBar>("tb_OCDpos_thr").Value) == 500));

                app.Later(() => app.Raise("lbl_ocd_neg_thr_DC", "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
                // Text that does not parse brings up an error box, and the negative slider keeps
                // its 1200.
                app.OnDialog(d => { App.All(d).OfType<TextBox>().Single().Text = "abc"; App.Press(d, "OK"); });
                string message = null;
                app.OnDialog(d => { message = App.MessageText(d); App.Press(d, "OK"); });
                Assert.Equal("DutyCycle Input Invalid!", message);
                Assert.Equal(1200, app.Invoke(() => app.Get<TrackBar>("tb_OCDneg_thr").Value));

                // A right click resets the positive threshold to its default of 400, which shows
                // again as 75.4 A.
                app.Raise("lbl_ocd_pos_thr_DC", "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                Assert.Equal(400, app.Invoke(() => app.Get<TrackBar>("tb_OCDpos_thr").Value));
                Assert.Equal("75.4 A", app.Invoke(() => app.Get<Label>("lbl_ocd_pos_thr_A").Text));
            }
        }

        [Fact]
        public void Job12_TripCurveEditedSentAndFetched()
        {
            using (Pty pty = new Pty(PtyBt))
            using (App app = new App())
            {
                ConnectBluetooth(app, pty);
                Chart chart = app.Get<Chart>("chart_trip");
                // Slider value 20 is copied to the numeric box and reshapes the first series; at x
                // = 28 the curve reads 15000.
                app.Scroll("tb_trip_ibreak", 20);
                Assert.Equal(20m, app.Invoke(() => app.Get<NumericUpDown>("num_trip_ibreak").Value));
                Assert.Equal(15000, app.Invoke(() => chart.Series[0].Points.First(p => p.XValue == 28).YValues[0]));
                app.Do(() => app.Get<NumericUpDown>("num_trip_RMSslow_duration").Value = 110);
                Assert.Equal(120m, app.Invoke(() => app.Get<NumericUpDown>("num_trip_RMSslow_duration").Value));
                // The 32 A breaker reference moves the Fuse_LSL curve, which reads 0.02 at x = 96.
                app.Do(() => app.Get<RadioButton>("rb_BreakRef_32A").Checked = true);
                Assert.Equal(0.02, app.Invoke(() => chart.Series["Fuse_LSL"].Points.First(p => p.XValue == 96).YValues[0]));
                // Painting throws if any enabled series has a zero or negative value on a
                // logarithmic axis, so this checks the edited curves.
                app.Paint("chart_trip");
                app.Click("btn_sscb_sendTripCurve");
                // Command 0x0F sends intbreak big-endian, 0x03E8 = 1000, whereas the 0x13 answer
                // in Job07 carried 0x07D0 little-endian.
                Assert.Equal(Frame(0x23, 0, 0x0F, 20, 80, 6, 80, 0x03, 0xE8, 145), pty.Read(16));
                app.WaitLog("TripChart sent to MCU");
                app.Click("btn_getTrippingCurve");
                // Fetching the trip curve sends the bare request 0x13.
                Assert.Equal(Frame(0x23, 0, 0x13), pty.Read(16));
            }
        }

        [Fact]
        public void Job13_ConfigurationSentAskedAndFetched()
        {
            using (Pty pty = new Pty(PtyBt))
            using (App app = new App())
            {
                ConnectBluetooth(app, pty);
                // Flags command 0x10: ticking ZVS gives 0x05, so ZVS is the 0x01 bit and OCD,
                // already on, is the 0x04 bit.
                app.Do(() => app.Get<CheckBox>("cb_sscb_config_ZVS_EN").Checked = true);
                Assert.Equal(Frame(0x23, 0, 0x10, 0x05), pty.Read(16));
                app.Later(() => app.Get<CheckBox>("cb_sscb_config_OCD_EN").Checked = false);
                // Unticking OCD asks for confirmation first; answering No puts the tick back.
                app.OnDialog(d => App.Press(d, "No"));
                Assert.True(App.WaitFor(() => app.Invoke(() => app.Get<CheckBox>("cb_sscb_config_OCD_EN").Checked)));
                // Ticking the box again sends the flags unchanged, OCD still on.
                Assert.Equal(Frame(0x23, 0, 0x10, 0x05), pty.Read(16));
                app.Later(() => app.Get<CheckBox>("cb_sscb_config_OCD_EN").Checked = false);
                app.OnDialog(d => App.Press(d, "Yes"));
                // Answering Yes keeps OCD off: 0x05 without the 0x04 bit is 0x01.
                Assert.Equal(Frame(0x23, 0, 0x10, 0x01), pty.Read(16));
                app.Do(() => app.Get<RadioButton>("rb_mode_dc").Checked = true);
                // Both radio buttons raise the handler; the second send has the DC bit.
                Assert.Equal(Frame(0x23, 0, 0x10, 0x11), pty.Read(32).Skip(16).ToArray());
                app.Do(() => app.Get<NumericUpDown>("num_param_OVP").Value = 250.5m);
                // Command 0x19 sends UVP and OVP big-endian in hundredths: 0x4650 = 18000 for UVP
                // 180, then 0x61DA = 25050 for OVP 250.5.
                Assert.Equal(Frame(0x23, 0, 0x19, 0x46, 0x50, 0x61, 0xDA), pty.Read(16));
                app.Do(() => app.Get<NumericUpDown>("num_param_tj_shutdown").Value = 140);
                // Changing a temperature sends both scale frames. First 0x11 with VIN 1.0,
                // shutdown 140, recovery 120 and the first VOUT byte; then 0x12 with CURR 1.0 and
                // the other three VOUT bytes, mirroring the 0x15 and 0x16 answers.
                byte[] one = BitConverter.GetBytes(1.0f);
                Assert.Equal(Frame(0x23, 0, 0x11, one[0], one[1], one[2], one[3], 140, 120, one[0]), pty.Read(16));
                Assert.Equal(Frame(0x23, 0, 0x12, one[0], one[1], one[2], one[3], one[1], one[2], one[3]), pty.Read(16));
                app.Click("btn_getConfig");
                // Asking for the configuration sends the bare 0x14 request.
                Assert.Equal(Frame(0x23, 0, 0x14), pty.Read(16));
            }
        }

        [Fact]
        public void Job14_SaveToEeprom()
        {
            using (Pty pty = new Pty(PtyBt))
            using (App app = new App())
            {
                ConnectBluetooth(app, pty);
                app.Click("btn_ADCSaveOffset");
                // Saving to EEPROM is command 0x0C, and the log line follows it.
                Assert.Equal(Frame(0x23, 0, 0x0C), pty.Read(16));
                app.WaitLog("Config and TripChart saved to EEPROM");
            }
        }

        internal static byte[] Status(int vin, int current, int tj, byte state = 0x67, byte relays = 0)
        {
            // A 39-byte status frame: 0x24 first, the state at byte 2, 16-bit little-endian fields
            // between offsets 4 and 36, and the relays byte at 30.
            byte[] f = new byte[39];
            f[0] = 0x24;
            f[2] = state;
            foreach (var field in new[] { Tuple.Create(4, vin), Tuple.Create(6, vin), Tuple.Create(8, current), Tuple.Create(14, 1645), Tuple.Create(16, tj), Tuple.Create(18, tj), Tuple.Create(26, 20000), Tuple.Create(33, tj), Tuple.Create(35, tj) })
            {
                // Low byte first, then high byte: 23000 = 0x59D8 gives 0xD8 then 0x59.
                f[field.Item1] = (byte)field.Item2;
                f[field.Item1 + 1] = (byte)(field.Item2 >> 8);
            }
            f[30] = relays;
            return f;
        }

        [Fact]
        public void Job15_OsciWindowPlotsAndExports()
        {
            string file = Path.Combine(Path.GetTempPath(), "ssr_osci_export.csv");
            File.Delete(file);
            using (App app = new App())
            {
                // Readout starts with no connection at all; the frames come only through Receive
                // below.
                app.Click("btn_sscb_start_readout");
                app.Click("btn_showgraph");
                LoggerWindow osci = (LoggerWindow)app.Field("OsciWindow");
                Assert.True(app.Invoke(() => osci.Visible));
                Chart chart = app.Invoke(() => (Chart)osci.Controls.Find("chart_osci", true)[0]);
                // The file name is preset in the dialog's private field, so pressing Save writes
                // to that path.
                app.Do(() => ((SaveFileDialog)typeof(LoggerWindow).GetField("saveFileDialog1", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(osci)).FileName = file);
                // Later is used because ticking export opens the modal save dialog.
                app.Later(() => ((CheckBox)osci.Controls.Find("cb_export", true)[0]).Checked = true);
                app.OnDialog(d => App.Press(d, "Save"));
                Assert.True(App.WaitFor(() => File.Exists(file)));
                // Current fields of 1000 and 1200 become 10 and 12 in the plotted AMEAS_V_CURRENT
                // series.
                app.Receive(Status(23000, 1000, 2377));
                app.Receive(Status(23100, 1200, 2377));
                Assert.Equal(24, app.Invoke(() => chart.Series.Count));
                Assert.Equal(new[] { 10.0, 12.0 }, app.Invoke(() => chart.Series["AMEAS_V_CURRENT"].Points.Select(p => p.YValues[0]).ToArray()));
                Assert.True(app.Invoke(() => chart.Series["AMEAS_V_CURRENT"].Enabled && !chart.Series["STATUS_OCD"].Enabled));
                // Checking the first list item enables the first series, so the list follows the
                // order of the series.
                app.Do(() => ((CheckedListBox)osci.Controls.Find("clb_series", true)[0]).SetItemChecked(0, true));
                Assert.True(app.Invoke(() => chart.Series[0].Enabled));
                // Unticking export finishes the file: a header of names and one line per received
                // frame, three lines in all.
                app.Do(() => ((CheckBox)osci.Controls.Find("cb_export", true)[0]).Checked = false);
                string[] lines = File.ReadAllLines(file);
                Assert.Equal(3, lines.Length);
                // Columns are found by name in the header, not by position.
                string[] names = lines[0].Split(';');
                string[] last = lines[2].Split(';');
                Assert.Equal("12", last[Array.IndexOf(names, "AMEAS_V_CURRENT")]);
                // Exported numbers use the invariant culture and must match the grid's value.
                Assert.Equal(Value(app, "AMEAS_V_FUSE_IN"), decimal.Parse(last[Array.IndexOf(names, "AMEAS_V_FUSE_IN")], System.Globalization.CultureInfo.InvariantCulture));
                app.Do(() => osci.Close());
                Assert.False(app.Invoke(() => osci.Visible || osci.IsDisposed));
            }
        }

        [Fact]
        public void Job16_TradeshowRelaysLedAndXmas()
        {
            using (new BoardProcess("bluetooth", BtPort))
            using (App app = new App())
            {
                ConnectBluetooth(app, BtPort);
                app.Click("btn_sscb_start_readout");
                app.Click("btn_rel3_on");
                app.Click("btn_rel5_on");
                app.Click("btn_rel5_tgl");
                // Toggling relay 5 right after switching it on leaves it off, while relay 3 stays
                // on until its off button is pressed.
                Assert.True(App.WaitFor(() => app.Invoke(() => app.Get<Label>("lbl_StatusRelay3").BackColor == Color.LawnGreen && app.Get<Label>("lbl_StatusRelay5").BackColor == Color.DarkGray)));
                app.Click("btn_rel3_off");
                Assert.True(App.WaitFor(() => app.Invoke(() => app.Get<Label>("lbl_StatusRelay3").BackColor == Color.DarkGray)));
                app.Scroll("tb_rgb_r", 255);
                // Red slider at 255 shows #FF0000, and the board echoes 255,0,0.
                Assert.Equal("#FF0000", app.Invoke(() => app.Get<Label>("lbl_color").Text));
                app.WaitLog("XMC-Msg: LED colour set to 255,0,0");
                app.Click("btn_color_inc");
                app.WaitLog("XMC-Msg: LED colour set to 1,0,0");
                app.Click("btn_color1");
                Assert.Equal("#000000", app.Invoke(() => app.Get<Label>("lbl_color").Text));
                app.Scroll("tb_animSpeed", 7);
                app.WaitLog("XMC-Msg: LED animation speed set to 7");
                app.Click("btn_tradeshowmoderelax");
                app.WaitLog("XMC-Msg: Tradeshow mode relax");
                // The button's image must change when switched, compared by reference.
                Image off = app.Invoke(() => app.Get<Button>("btn_xmas_onoff").Image);
                app.Click("btn_xmas_onoff");
                app.WaitLog("XMC-Msg: Xmas lights on");
                Assert.NotSame(off, app.Invoke(() => app.Get<Button>("btn_xmas_onoff").Image));
                app.Click("btn_sscb_stop_readout");
            }
        }

        [Fact]
        public void Job17_TestCommandsAndWhatUsbCanCannotCarry()
        {
            using (new BoardProcess("bluetooth", BtPort))
            using (App app = new App())
            {
                ConnectBluetooth(app, BtPort);
                app.Click("btn_toggleLED");
                app.WaitLog("XMC-Msg: LED toggled");
                app.Click("btn_testCAN");
                app.WaitLog("XMC-Msg: CAN test frame sent");
                app.Click("btn_cangatewaytest");
                // The gateway test's answer appears as a CAN frame error that lists the received
                // bytes.
                app.WaitLog("CAN Frame error - Rx:05 BB CC DD 00 00 00 00");
            }
            using (Pty pty = new Pty(PtyCan))
            using (App app = new App())
            {
                // With a bare pty on USB-CAN, each of these two commands is refused with one error
                // line.
                ConnectUsbCan(app, PtyCan);
                app.Click("btn_toggleLED");
                app.Click("btn_testCAN");
                Assert.Equal(2, app.Log.Count(l => l.Contains("ERROR: Command not supported in USB2CAN Mode")));
            }
        }

        internal static string HexFile(string name, params string[] records)
        {
            string path = Path.Combine(Path.GetTempPath(), name);
            // Writes Intel HEX text: the given records, then the end-of-file record.
            File.WriteAllLines(path, records.Concat(new[] { ":00000001FF" }));
            return path;
        }

        internal static string Data(int offset, int count, byte fill)
        {
            // Builds a data record: byte count, 16-bit offset and type 00, then count copies of
            // fill. Data(16, 16, 0x22) starts ":10001000" followed by sixteen "22"s.
            string line = count.ToString("X2") + offset.ToString("X4") + "00" + string.Concat(Enumerable.Repeat(fill.ToString("X2"), count));
            return ":" + line + "00";
        }

        [Fact]
        public void Job18_FirmwareUpdateOverUsbCan()
        {
            // Type 04 records set the upper 16 address bits for the data records that follow them;
            // both files start at 0x0C00.
            string bootloader = HexFile("ssr_bootloader.hex", ":020000040C00EE", Data(0, 16, 0x11), Data(16, 16, 0x22), Data(32, 16, 0x33));
            // No data for sector B: it goes out as one page of zeros.
            string main = HexFile("ssr_main.hex", ":020000040C00EE", Data(0, 16, 0xA1), Data(16, 16, 0xA2), ":020000040C02EC", ":020000040C03EB", Data(0x100, 16, 0xC1));
            using (new BoardProcess("usbcan", CanPort))
            using (App app = new App())
            {
                ConnectUsbCan(app, CanPort);
                app.Click("btn_updateWindow");
                FirmwareUpdate window = (FirmwareUpdate)app.Field("FirmwareUpdateWindow");
                Func<string, Control> control = name => app.Invoke(() => window.Controls.Find(name, true)[0]);
                // The first start has no file names and shows a message box. OK dismisses it, and
                // no bootloader step may follow.
                app.Later(() => ((Button)control("btn_start")).PerformClick());
                app.OnDialog(d => App.Press(d, "OK"));
                Thread.Sleep(300);
                // The 300 ms wait lets any bootloader log line from that empty start appear before
                // the check.
                Assert.False(app.Logged("BOOTLOADER"));
                app.Do(() => control("tb_bootloaderFile").Text = bootloader);
                app.Do(() => control("tb_mainFile").Text = main);
                app.Do(() => ((Button)control("btn_start")).PerformClick());
                // Start stays disabled while the update runs and comes back once the main file has
                // been sent.
                Assert.False(app.Invoke(() => control("btn_start").Enabled));
                app.WaitLog("BOOTLOADER: ACK received.");
                app.WaitLog("BOOTLOADER: Bootloader ready...");
                app.WaitLog("BOOTLOADER: Flash Erased");
                app.WaitLog("BOOTLOADER: Main File sent succesfully", 30000);
                Assert.True(App.WaitFor(() => app.Invoke(() => control("btn_start").Enabled)));
                Assert.False(app.Logged("ERROR"));
            }
        }

        [Fact]
        public void Job19_LogEntriesAreStampedAndColoured()
        {
            using (App app = new App())
            {
                // Counting from here skips the entries the window had already logged.
                int start = app.Log.Count;
                app.Do(() => app.Form.Log("plain"));
                app.Do(() => app.Form.Log("careful", Main.LogType.WARNING));
                app.Do(() => app.Form.Log("broken", Main.LogType.ERROR));
                Assert.Matches(@"^\[\d\d:\d\d:\d\d\] - careful$", app.Log[start + 1]);
                ListBox log = app.Get<ListBox>("lb_log");
                Color[] backgrounds = app.Invoke(() => Enumerable.Range(start, 3).Select(i =>
                {
                    using (Bitmap bitmap = new Bitmap(200, 20))
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        // Item i is drawn into a 200 x 20 bitmap. Its bottom-right pixel lies in
                        // the background: white for plain entries, orange for warnings, red for
                        // errors.
                        DrawItemEventArgs e = new DrawItemEventArgs(g, log.Font, new Rectangle(0, 0, 200, 20), i, DrawItemState.None, Color.Black, Color.White);
                        typeof(ListBox).GetMethod("OnDrawItem", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(log, new object[] { e });
                        return bitmap.GetPixel(199, 19);
                    }
                }).ToArray());
                Assert.Equal(Color.White.ToArgb(), backgrounds[0].ToArgb());
                Assert.Equal(Color.Orange.ToArgb(), backgrounds[1].ToArgb());
                Assert.Equal(Color.Red.ToArgb(), backgrounds[2].ToArgb());
            }
        }

        [Fact]
        public void Job20_DeviceChangeRebuildsTheWinUsbList()
        {
            using (App app = new App("/dev/null"))
            {
                // The new list is set after the window has started, so only the device-change
                // handling can pick it up.
                Environment.SetEnvironmentVariable("WINUSB_DEVICES", "/dev/null:/dev/zero");
                app.Do(() =>
                {
                    object notifier = typeof(Main).Assembly.GetType("SSR_Device.DeviceChangeNotifier").GetField("mInstance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
                    // 0x0219 is WM_DEVICECHANGE and 0x8000 is DBT_DEVICEARRIVAL. Calling WndProc
                    // directly delivers the message without a real device.
                    Message m = Message.Create(((NativeWindow)notifier).Handle, 0x0219, (IntPtr)0x8000, IntPtr.Zero);
                    object[] args = { m };
                    typeof(NativeWindow).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(notifier, args);
                });
                Assert.Equal(new[] { "1 - WinUSB device /dev/null", "2 - WinUSB device /dev/zero" }, app.Invoke(() => app.Get<ComboBox>("cb_USBDevices").Items.Cast<string>().ToArray()));
            }
        }
    }
}
