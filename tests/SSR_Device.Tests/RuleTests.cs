/*
 * Each test builds an App, drives its controls by name (Click, Scroll, Do, Raise), feeds it device
 * bytes through Receive or a Pty, and then reads back control values, chart points and log lines
 * through Invoke. The App is disposed at the end of every test, so no state carries over between
 * tests. JobTests supplies the shared helpers: status frames, value lookup, hex files and the
 * USB-CAN connection.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using CodeArtEng.Gauge;
using Board;
using Xunit;

namespace SSR_Device.Tests
{
    /// <summary>
    /// The rules, branches and error paths that the jobs rest on, grouped by part.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Builds a 13-byte frame with 0xAA and 0xC8 at the head and 0x55 at index 12. The data
        /// goes in at index 4, so up to 8 bytes fit and bytes 2, 3 and any unused data bytes stay
        /// zero. More than 9 bytes makes Array.Copy throw.
        /// </summary>
        static byte[] CanFrame(params byte[] data)
        {
            byte[] frame = new byte[13];
            frame[0] = 0xAA;
            frame[1] = 0xC8;
            Array.Copy(data, 0, frame, 4, data.Length);
            frame[12] = 0x55;
            return frame;
        }

        [Fact]
        public void NtcLookupExactEntryBetweenEntriesAndBelowTheTable()
        {
            using (App app = new App())
            {
                // 2602 is an exact table entry and gives 1, 2622 lies between entries and gives
                // 0.5, and 50 lies below the table and gives 150.
                Assert.Equal(1m, app.Form.CalcNTCTempLUT(app.Form.NTC_Board_LUT, 2602));
                Assert.Equal(0.5m, app.Form.CalcNTCTempLUT(app.Form.NTC_Board_LUT, 2622));
                Assert.Equal(150m, app.Form.CalcNTCTempLUT(app.Form.NTC_Board_LUT, 50));
            }
        }

        [Fact]
        public void StatusFrameThresholdsAndCoolSiC()
        {
            using (App app = new App())
            {
                // Readout must be started before status frames are shown in the controls.
                app.Click("btn_sscb_start_readout");
                // Raw 480 and 19 lie under the thresholds, so fuse-in voltage and current read 0
                // and the tj1 gauge stays disabled. At 500 and 20 they read 5 and 0.2.
                app.Receive(JobTests.Status(480, 19, 0));
                Assert.Equal(0m, JobTests.Value(app, "AMEAS_V_FUSE_IN"));
                Assert.Equal(0m, JobTests.Value(app, "AMEAS_V_CURRENT"));
                Assert.False(app.Invoke(() => app.Get<CircularGauge>("gauge_tj1").Enabled));
                app.Receive(JobTests.Status(500, 20, 6400));
                Assert.Equal(5m, JobTests.Value(app, "AMEAS_V_FUSE_IN"));
                Assert.Equal(0.2m, JobTests.Value(app, "AMEAS_V_CURRENT"));
                Assert.Equal(0m, JobTests.Value(app, "AMEAS_Vtemp1"));
                // A version frame whose bytes match no known hardware is only logged as not
                // recognized.
                app.Receive(0x23, 0, 0x17, 1, 0, 0, 7, 0, 0, 0);
                app.WaitLog("Hardware Version: not recognized");
                // A temperature reading of 2602 gives the same 1 as the NTC table lookup above,
                // while Vtemp3 stays 0.
                app.Receive(JobTests.Status(23000, 1000, 2602));
                Assert.Equal(1m, JobTests.Value(app, "AMEAS_Vtemp1"));
                Assert.Equal(0m, JobTests.Value(app, "AMEAS_Vtemp3"));

                // Utilization 45.5 % at the knee current 16 A * 1.45 and at no current: no point
                // on the trip chart, and the rest of the frame is still read.
                foreach (int current in new[] { 2320, 0 })
                {
                    byte[] frame = JobTests.Status(23000, current, 2602);
                    // Sets bytes 37 and 38 so that utilization reads 45.5.
                    frame[37] = 0xC7;
                    frame[38] = 0x01;
                    app.Receive(frame);
                    Assert.Equal(50m, JobTests.Value(app, "AMEAS_Frequency"));
                    Assert.Equal(45.5m, JobTests.Value(app, "OVL_utilization"));
                    // Neither current adds a point to OVL_util.
                    Assert.Equal(0, app.Invoke(() => app.Get<Chart>("chart_trip").Series["OVL_util"].Points.Count));
                    // Repainting the chart with the empty series must not throw.
                    app.Paint("chart_trip");
                }
            }
        }

        [Fact]
        public void FrameDispatchVersionTextPingAndUnknownFrames()
        {
            using (App app = new App())
            {
                int start = app.Log.Count;
                // A 0x02 frame is logged as a connect message with version 1.2.3, and a 0x01 frame
                // is logged as text.
                app.Receive(0x02, 1, 2, 3, 0, 0, 0);
                app.Receive(0x01, (byte)'h', (byte)'i');
                // A ping adds no log line, but an unknown type such as 0x42 is logged as a frame
                // error with its eight bytes in hex.
                app.Receive(0x23, 0, 0x03, 0x04, 0x00, 0, 0, 0, 0, 0);
                app.Receive(0x23, 0, 0x42, 0x01, 0x02, 0, 0, 0, 0, 0xFF);
                // The first 13 characters of each log line are dropped before comparing.
                Assert.Equal(new[] { "XMC Board connected successful - v1.2.3", "XMC-Msg: hi", "CAN Frame error - Rx:42 01 02 00 00 00 00 FF " }, app.Log.Skip(start).Select(l => l.Substring(13)).ToArray());
            }
        }

        [Fact]
        public void TripCurveDrawingBranches()
        {
            using (App app = new App())
            {
                app.Scroll("tb_trip_RMS_slow", 40);
                Series curve = app.Invoke(() => app.Get<Chart>("chart_trip").Series[0]);
                // Finds the point whose X lies within 1e-9 of x. First throws if no such point
                // exists.
                Func<double, double> at = x => app.Invoke(() => curve.Points.First(p => Math.Abs(p.XValue - x) < 1e-9).YValues[0]);
                // Values at or below 23 are capped at 15000. The checks at 23.5 and 30 both fit
                // 1000/(x - 23.2)^2, which gives 0.3 and 6.8 as the divisors.
                Assert.Equal(15000, at(23));
                Assert.Equal(1000 / 0.3 / 0.3, at(23.5), 6);
                Assert.Equal(1000 / 6.8 / 6.8, at(30), 6);
                Assert.Equal(0.1, at(64));
                Assert.Equal(0.02, at(128));
                Assert.Equal(180.48, app.Invoke(() => app.Get<Chart>("chart_trip").Series["RMS_Trip_H_max"].Points[0].XValue), 6);
                // Moving the slow RMS track bar also sets its numeric box, so 100 shows as 8.
                app.Scroll("tb_trip_RMS_slow", 100);
                Assert.Equal(8m, app.Invoke(() => app.Get<NumericUpDown>("num_trip_RMSslow").Value));
                Series lsl = app.Invoke(() => app.Get<Chart>("chart_trip").Series["Fuse_LSL"]);
                // The Fuse_LSL series is cut at 0.02 at X = 48 and capped at 15000 at X = 19.
                Assert.Equal(0.02, app.Invoke(() => lsl.Points.First(p => p.XValue == 48).YValues[0]));
                Assert.Equal(15000, app.Invoke(() => lsl.Points.First(p => p.XValue == 19).YValues[0]));
            }
        }

        [Fact]
        public void SlowDurationSnapsToMainsPeriodsPerMode()
        {
            using (App app = new App())
            {
                // At 60 Hz the duration is moved onto steps of 16.66: 6 × 16.66 = 99.96, and 130
                // becomes 8 × 16.66 = 133.28. At 50 Hz the steps are 20, and 130 becomes 120.
                NumericUpDown duration = app.Get<NumericUpDown>("num_trip_RMSslow_duration");
                app.Do(() => app.Get<RadioButton>("rb_mode_60Hz").Checked = true);
                Assert.Equal(99.96m, app.Invoke(() => duration.Value));
                app.Do(() => duration.Value = 130);
                Assert.Equal(133.28m, app.Invoke(() => duration.Value));
                // In DC mode the 133.28 left over from 60 Hz becomes 140.
                app.Do(() => app.Get<RadioButton>("rb_mode_dc").Checked = true);
                Assert.Equal(140m, app.Invoke(() => duration.Value));
                app.Do(() => app.Get<RadioButton>("rb_mode_50Hz").Checked = true);
                app.Do(() => duration.Value = 130);
                Assert.Equal(120m, app.Invoke(() => duration.Value));
            }
        }

        [Fact]
        public void UvpStaysUnderOvpAndRecoveryAtOrUnderShutdown()
        {
            using (App app = new App())
            {
                // UVP is kept at least one below OVP, so 300 is clamped to 259. Lowering OVP to
                // 200 then pulls UVP down to 199.
                app.Do(() => app.Get<NumericUpDown>("num_param_UVP").Value = 300);
                Assert.Equal(259m, app.Invoke(() => app.Get<NumericUpDown>("num_param_UVP").Value));
                app.Do(() => app.Get<NumericUpDown>("num_param_OVP").Value = 200);
                Assert.Equal(199m, app.Invoke(() => app.Get<NumericUpDown>("num_param_UVP").Value));
                // Recovery may not exceed shutdown: 200 is clamped to 150. Lowering shutdown to
                // 100 drags recovery down to 100, so equal values are allowed.
                app.Do(() => app.Get<NumericUpDown>("num_param_tj_recovery").Value = 200);
                Assert.Equal(150m, app.Invoke(() => app.Get<NumericUpDown>("num_param_tj_recovery").Value));
                app.Do(() => app.Get<NumericUpDown>("num_param_tj_shutdown").Value = 100);
                Assert.Equal(100m, app.Invoke(() => app.Get<NumericUpDown>("num_param_tj_recovery").Value));
            }
        }

        [Fact]
        public void OcdFitsAndTheirInverse()
        {
            using (App app = new App())
            {
                // 100 A maps to raw 683 (6.83 %). The label shows 99.7 A because the inverse fit
                // does not return exactly 100, and the negative side gives raw 757 and 100.4 A.
                app.Scroll("tb_OCDpos_thr_A", 100);
                Assert.Equal(683, app.Invoke(() => app.Get<TrackBar>("tb_OCDpos_thr").Value));
                Assert.Equal("6.83 %", app.Invoke(() => app.Get<Label>("lbl_ocd_pos_thr_DC").Text));
                Assert.Equal("99.7 A", app.Invoke(() => app.Get<Label>("lbl_ocd_pos_thr_A").Text));
                app.Scroll("tb_OCDneg_thr_A", 100);
                Assert.Equal(757, app.Invoke(() => app.Get<TrackBar>("tb_OCDneg_thr").Value));
                Assert.Equal("100.4 A", app.Invoke(() => app.Get<Label>("lbl_ocd_neg_thr_A").Text));

                // The click is raised later because it opens a modal input box. OnDialog fills in
                // 145, and the amps track bar and the raw value (1200) follow.
                app.Later(() => app.Raise("lbl_ocd_neg_thr_A", "OnClick", EventArgs.Empty));
                app.OnDialog(d => { App.All(d).OfType<TextBox>().Single().Text = "145"; App.Press(d, "OK"); });
                Assert.True(App.WaitFor(() => app.Invoke(() => app.Get<TrackBar>("tb_OCDneg_thr_A").Value) == 145));
                Assert.Equal(1200, app.Invoke(() => app.Get<TrackBar>("tb_OCDneg_thr").Value));

                app.Later(() => app.Raise("lbl_ocd_pos_thr_A", "OnClick", EventArgs.Empty));
                // 9000 is refused: a second dialog shows the error message, and the test collects
                // its text and closes it.
                app.OnDialog(d => { App.All(d).OfType<TextBox>().Single().Text = "9000"; App.Press(d, "OK"); });
                string message = null;
                app.OnDialog(d => { message = App.MessageText(d); App.Press(d, "OK"); });
                Assert.Equal("OCD threshold Input Invalid!", message);
            }
        }

        [Fact]
        public void ValueThatDoesNotFitAByteIsRefused()
        {
            using (App app = new App())
            {
                // A DC duration of 3000 cannot be packed into one byte, so sending is refused with
                // a configuration error and nothing is sent.
                app.Do(() => app.Get<RadioButton>("rb_mode_dc").Checked = true);
                app.Do(() => app.Get<NumericUpDown>("num_trip_RMSslow_duration").Value = 3000);
                app.Click("btn_sscb_sendTripCurve");
                app.WaitLog("ERROR: Error in Configuration - Cannot load");
                Assert.False(app.Logged("TripChart sent to MCU"));
            }
        }

        [Fact]
        public void UsbCanForwardsFramesIgnoresPingAndClearsTheBootloaderWait()
        {
            // The pty is created before the App connects to it, so the adapter end exists when the
            // port opens.
            using (Pty pty = new Pty(JobTests.PtyCan))
            using (App app = new App())
            {
                JobTests.ConnectUsbCan(app, JobTests.PtyCan);
                // A full 13-byte frame is forwarded as a ping and logs nothing.
                pty.Write(CanFrame(0x03, 0x04, 0x00));
                // A ping with three data bytes, then a frame whose first byte comes on its own.
                pty.Write(0xAA, 0xC3, 0, 0, 0x03, 0x04, 0x00, 0x55);
                pty.Write(0xAA);
                // The pause makes the lone 0xAA arrive on its own, so the rest of the 0x13 frame
                // must be joined to it before it is parsed.
                Thread.Sleep(200);
                pty.Write(CanFrame(0x13, 20, 50, 5, 90, 0xD0, 0x07, 130).Skip(1).ToArray());
                app.WaitLog("TripCurve Received");
                Assert.Equal(20m, app.Invoke(() => app.Get<NumericUpDown>("num_trip_ibreak").Value));
                // An adapter frame (0xAA 0x55) with 0x04 at byte 2 goes to the window.
                byte[] adapter = null;
                // Only frames that start with 0xAA are captured here, so the adapter reply can be
                // told apart from other traffic.
                app.Do(() => app.Form.DataReceivedDelegate += f => { if (f[0] == 0xAA) adapter = f; });
                byte[] reply = new byte[20];
                reply[0] = 0xAA;
                reply[1] = 0x55;
                reply[2] = 0x04;
                pty.Write(reply);
                Assert.True(App.WaitFor(() => adapter != null));
                // While BootloadInitWait is set, the next frame, even one of unknown type, only
                // clears the flag and logs no error. The same frame sent afterwards is logged as
                // an error.
                app.Device.USB2CAN_Device.BootloadInitWait = true;
                pty.Write(CanFrame(0x42));
                Assert.True(App.WaitFor(() => !app.Device.USB2CAN_Device.BootloadInitWait));
                Thread.Sleep(200);
                Assert.False(app.Logged("CAN Frame error"));
                pty.Write(CanFrame(0x42));
                app.WaitLog("CAN Frame error - Rx:42");
            }
        }

        [Fact]
        public void MainSoftwareGoesOutInPaddedPagesPerSector()
        {
            // Three address records give three sectors. Offset 0x100 in the second sector lands at
            // frame 0x100 / 8 = 32, and the 12 bytes of 0xC1 fill frame 0 and half of frame 1.
            string file = JobTests.HexFile("ssr_pages.hex", ":020000040C00EE", JobTests.Data(0, 16, 0xA1), JobTests.Data(16, 16, 0xA2), ":020000040C02EC", JobTests.Data(0x100, 16, 0xB1), ":020000040C03EB", JobTests.Data(0, 12, 0xC1));
            using (Pty pty = new Pty(JobTests.PtyCan))
            using (App app = new App())
            {
                JobTests.ConnectUsbCan(app, JobTests.PtyCan);
                // The 62 bytes the App writes on connecting are read first so they don't mix with
                // the flash frames.
                Assert.Equal(62, pty.Read(62).Length);
                // Flashing runs on another task because it blocks until each page is answered.
                Task flash = Task.Run(() => app.Device.USB2CAN_Device.XMC_BootloaderFlashMainSW(file, null));
                Func<byte[]> frame = () => pty.Read(13).Skip(4).Take(8).ToArray();
                Func<byte, byte[]> eight = b => Enumerable.Repeat(b, 8).ToArray();
                // Item1 is the sector byte in the 0xC3 header, Item2 is the frame holding the
                // first data, and Item3 is its fill byte. A sector with byte s is sent as (s + 1)
                // × 32 frames, and gaps are padded with zeros.
                foreach (var sector in new[] { Tuple.Create(0, 0, 0xA1), Tuple.Create(1, 32, 0xB1), Tuple.Create(0, 0, 0xC1) })
                {
                    Assert.Equal(new byte[] { 0xC3, (byte)sector.Item1, 0, 0, 0, 0, 0, 0 }, frame());
                    for (int n = 0; n < (sector.Item1 + 1) * 32; n++)
                    {
                        byte[] data = frame();
                        if (n == sector.Item2) Assert.Equal(eight((byte)sector.Item3), data);
                        else if (sector.Item3 == 0xA1 && n == 2) Assert.Equal(eight(0xA2), data);
                        else if (sector.Item3 == 0xC1 && n == 1) Assert.Equal(new byte[] { 0xC1, 0xC1, 0xC1, 0xC1, 0, 0, 0, 0 }, data);
                        else if (n > sector.Item2 + 3) Assert.Equal(eight(0), data);
                        // Every 32 frames (256 bytes) the board's answer is written back, and
                        // without it the flash would stall.
                        if (n % 32 == 31) pty.Write(CanFrame(0x00));
                    }
                }
                Assert.True(flash.Wait(5000));
                app.WaitLog("BOOTLOADER: Main File sent succesfully");
                // A board that does not answer ends the wait after 30 s.
                Task erase = Task.Run(() => app.Device.USB2CAN_Device.XMC_BootloaderFlashErase());
                // The timeout surfaces wrapped in an AggregateException from Task.Wait.
                Assert.IsType<TimeoutException>(Assert.Throws<AggregateException>(() => erase.Wait(40000)).InnerException);
            }
        }

        [Fact]
        public void PortsThatCannotOpenAndAWinUsbDeviceThatDoesNotAnswer()
        {
            // Connecting over Bluetooth to a port that does not exist logs an error and re-enables
            // the connect button.
            using (App app = new App("/dev/null"))
            {
                app.Do(() => app.Get<RadioButton>("rb_IF_Bluetooth").Checked = true);
                app.Do(() => app.Get<ComboBox>("cb_BluetoothDevices").SelectedIndex = app.Get<ComboBox>("cb_BluetoothDevices").Items.Add("/dev/ttyUSB_none"));
                app.Click("btn_bluetooth_connect");
                app.WaitLog("ERROR: Connection to COM Port failed");
                Assert.True(app.Invoke(() => app.Get<Button>("btn_bluetooth_connect").Enabled));
                app.Do(() => app.Get<ComboBox>("cb_usbcandevices").SelectedIndex = app.Get<ComboBox>("cb_usbcandevices").Items.Add("/dev/ttyUSB_none"));
                app.Click("btn_USBCANConnect");
                // The USB-CAN connect failure logs the same error a second time and leaves
                // USBCANMode off.
                Assert.Equal(2, app.Log.Count(l => l.Contains("ERROR: Connection to COM Port failed")));
                Assert.False(app.Device.USBCANMode);
                app.Do(() => app.Get<RadioButton>("rb_IF_USB").Checked = true);
                // With "/dev/null" passed to the App, a USB connect gets no answer and logs a
                // communication failure.
                app.Click("btn_connect");
                app.WaitLog("ERROR: Communication failure to XMC Board - reconnect USB");
            }
        }
    }
}
