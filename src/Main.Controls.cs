/*
 * Event handlers for the main form that turn slider, label, button and radio-button input into
 * XMCDevice commands and chart_trip drawings. Over-current thresholds live as duty cycles in
 * hundredths of a percent on tb_OCDpos_thr and tb_OCDneg_thr, and quadratic fits convert them to
 * amperes in ocd_pos and ocd_neg. The other OCD handlers change a slider and then call
 * tb_ocd_thr_Scroll, which sends both duties and redraws the vertical threshold lines. The
 * trip-characteristic sliders and numeric boxes mirror each other: TripCharNumChanged copies
 * numbers to sliders, and RedrawTrippingChart copies sliders back to numbers and redraws the curve
 * from them. Most remaining handlers forward one command to XMCDevice.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Threading;

namespace SSR_Device
{
    public partial class Main : Form
    {
        /// <summary>
        /// Reads both duty sliders, shows each as a percent and as amperes, sends them to the
        /// device and redraws the threshold lines. Other handlers call it directly because setting
        /// TrackBar.Value in code does not raise Scroll. Example: positive slider 400 gives 4 %,
        /// and -0.032·16 + 8.9546·4 + 40.07 = 75.3764, shown as "75.4 A".
        /// </summary>
        private void tb_ocd_thr_Scroll(object sender, EventArgs e)
        {
            /* threshold positive direction */
            int duty_pos = tb_OCDpos_thr.Value;
            lbl_ocd_pos_thr_DC.Text = (((decimal)duty_pos) / 100).ToString("0.##") + " %";
            // Kept in the field so RedrawTrippingChart can later draw the line at the same
            // current.
            ocd_pos = -0.032m * ((decimal)tb_OCDpos_thr.Value / 100) * ((decimal)tb_OCDpos_thr.Value / 100) + 8.9546m * ((decimal)tb_OCDpos_thr.Value / 100) + 40.07m;
            lbl_ocd_pos_thr_A.Text = ocd_pos.ToString("0.#") + " A";
            /* threshold negative direction */
            int duty_neg = tb_OCDneg_thr.Value;
            lbl_ocd_neg_thr_DC.Text = (((decimal)duty_neg) / 100).ToString("0.##") + " %";
            // Negative-direction fit, e.g. slider 1200 gives 12 %: 0.0336·144 + 9.5516·12 + 26.177
            // = 145.6346, shown as "145.6 A".
            ocd_neg = 0.0336m * ((decimal)duty_neg / 100) * ((decimal)duty_neg / 100) + 9.5516m * ((decimal)duty_neg / 100) + 26.177m;
            lbl_ocd_neg_thr_A.Text = ocd_neg.ToString("0.#") + " A";
            /* write to device */
            XMCDevice.SSCB_SetOCDLevel(0, (ushort)duty_neg, (ushort)duty_pos);
            // Blocks the UI thread for 50 ms, so successive scroll events send commands at least
            // that far apart.
            Thread.Sleep(50);
            /* update OCD level in the tripping chart */
            chart_trip.Series["HW_OCD_pos"].Points.Clear();
            // Each threshold is a vertical line: two points at the same current, spanning the Y
            // axis from its current minimum to its maximum.
            chart_trip.Series["HW_OCD_pos"].Points.AddXY(ocd_pos, chart_trip.ChartAreas[0].AxisY.Minimum);
            chart_trip.Series["HW_OCD_pos"].Points.AddXY(ocd_pos, chart_trip.ChartAreas[0].AxisY.Maximum);
            chart_trip.Series["HW_OCD_neg"].Points.Clear();
            chart_trip.Series["HW_OCD_neg"].Points.AddXY(ocd_neg, chart_trip.ChartAreas[0].AxisY.Minimum);
            chart_trip.Series["HW_OCD_neg"].Points.AddXY(ocd_neg, chart_trip.ChartAreas[0].AxisY.Maximum);
        }
        /// <summary>
        /// Converts the ampere sliders back to duty with inverse fits, then lets tb_ocd_thr_Scroll
        /// recompute ocd_pos and ocd_neg from the duty, so the labels show the forward fit.
        /// Example: 75 A gives (0.5625 + 6.615 - 2.9871)·100 = 419.04, so the slider is set to 419,
        /// which the forward fit shows as "77 A". 145 A gives 1200.44, slider 1200, shown as "145.6
        /// A".
        /// </summary>
        private void tb_ocd_thr_A_Scroll(object sender, EventArgs e)
        {
            ocd_pos = tb_OCDpos_thr_A.Value;
            tb_OCDpos_thr.Value = (int)((0.0001m * ocd_pos * ocd_pos + 0.0882m * ocd_pos - 2.9871m) * 100);
            ocd_neg = tb_OCDneg_thr_A.Value;
            tb_OCDneg_thr.Value = (int)((-0.00002m * ocd_neg * ocd_neg + 0.1034m * ocd_neg - 2.5681m) * 100);
            tb_ocd_thr_Scroll(sender, e);
        }
        private void lbl_ocd_pos_thr_DC_MouseDown(object sender, MouseEventArgs e)
        {
            // Right-click resets the positive duty to 400 (4 %, about 75.4 A); any other button
            // opens a dialog prefilled with the current percent.
            if (e.Button == MouseButtons.Right)
            {
                tb_OCDpos_thr.Value = 400;
                tb_ocd_thr_Scroll(sender, e);
            }
            else
            {
                decimal val_dc = ((decimal)tb_OCDpos_thr.Value) / 100;
                string input_DC = InputBox.ShowDialog("OCD POS [%]:", "Set OCD POS DutyCycle", val_dc.ToString());
                try
                {
                    // An unparsable string, or a percent whose hundredths fall outside the slider
                    // range, throws here or on the next line. The catch shows an error and leaves
                    // the slider unchanged. 12.345 % becomes 1234 after truncation.
                    val_dc = Convert.ToDecimal(input_DC);
                    tb_OCDpos_thr.Value = (int)(val_dc * 100);
                    tb_ocd_thr_Scroll(sender, e);
                }
                catch
                {
                    MessageBox.Show("DutyCycle Input Invalid!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        private void lbl_ocd_neg_thr_DC_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Right-click default for the negative direction is 1200 (12 %, about 145.6 A).
                tb_OCDneg_thr.Value = 1200;
                tb_ocd_thr_Scroll(sender, e);
            }
            else
            {
                decimal val_dc = ((decimal)tb_OCDneg_thr.Value) / 100;
                string input_DC = InputBox.ShowDialog("OCD NEG [%]:", "Set OCD NEG DutyCycle", val_dc.ToString());
                try
                {
                    // Same parsing, truncation and range handling as the positive label.
                    val_dc = Convert.ToDecimal(input_DC);
                    tb_OCDneg_thr.Value = (int)(val_dc * 100);
                    tb_ocd_thr_Scroll(sender, e);
                }
                catch
                {
                    MessageBox.Show("DutyCycle Input Invalid!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        private void lbl_ocd_pos_thr_A_Click(object sender, EventArgs e)
        {
            // Recomputed from the duty slider only to prefill the dialog.
            ocd_pos = -0.032m * ((decimal)tb_OCDpos_thr.Value / 100) * ((decimal)tb_OCDpos_thr.Value / 100) + 8.9546m * ((decimal)tb_OCDpos_thr.Value / 100) + 40.07m;
            string val_dc = InputBox.ShowDialog("OCD POS [A]:", "Set OCD POS threshold", ocd_pos.ToString("0.#"));
            try
            {
                ocd_pos = Convert.ToDecimal(val_dc);
                // The duty is assigned before the ampere slider, so if this assignment throws, the
                // ampere slider keeps its old value too.
                tb_OCDpos_thr.Value = (int)((0.0001m * ocd_pos * ocd_pos + 0.0882m * ocd_pos - 2.9871m) * 100);
                // Truncates toward zero: 75.9 A puts the ampere slider at 75.
                tb_OCDpos_thr_A.Value = (int)ocd_pos;
                tb_ocd_thr_Scroll(sender, e);
            }
            catch
            {
                MessageBox.Show("OCD threshold Input Invalid!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void lbl_ocd_neg_thr_A_Click(object sender, EventArgs e)
        {
            // Same flow for the negative direction, using its own pair of forward and inverse
            // fits.
            ocd_neg = 0.0336m * ((decimal)tb_OCDneg_thr.Value / 100) * ((decimal)tb_OCDneg_thr.Value / 100) + 9.5516m * ((decimal)tb_OCDneg_thr.Value / 100) + 26.177m;
            string val_dc = InputBox.ShowDialog("OCD NEG [A]:", "Set OCD NEG threshold", ocd_neg.ToString("0.#"));
            try
            {
                ocd_neg = Convert.ToDecimal(val_dc);
                tb_OCDneg_thr.Value = (int)((-0.00002m * ocd_neg * ocd_neg + 0.1034m * ocd_neg - 2.5681m) * 100);
                tb_OCDneg_thr_A.Value = (int)ocd_neg;
                tb_ocd_thr_Scroll(sender, e);
            }
            catch
            {
                MessageBox.Show("OCD threshold Input Invalid!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        private void btn_color1_Click(object sender, EventArgs e)
        {
            // Sets black (0,0,0), which the label shows as "#000000", and sends it to the LEDs.
            Color colorset = Color.FromArgb(0, 0, 0);
            lbl_color.BackColor = colorset;
            lbl_color.Text = HexConverter(colorset);
            XMCDevice.LED_SetBGColor(lbl_color.BackColor);
            Thread.Sleep(30);
        }
        private void tb_rgb_r_Scroll(object sender, EventArgs e)
        {
            // Reads all three channel sliders, so the result is the same whichever one changed;
            // the label's color is what gets sent.
            Color colorset = Color.FromArgb(tb_rgb_r.Value, tb_rgb_g.Value, tb_rgb_b.Value);
            lbl_color.BackColor = colorset;
            lbl_color.Text = HexConverter(colorset);
            XMCDevice.LED_SetBGColor(lbl_color.BackColor);
            Thread.Sleep(30);
        }
        /// <summary>
        /// Two uppercase hex digits per channel: (255,128,0) gives "#FF8000".
        /// </summary>
        static string HexConverter(System.Drawing.Color c)
        {
            return "#" + c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2");
        }
        static string RGBConverter(System.Drawing.Color c)
        {
            // Decimal form of the same channels: (255,128,0) gives "RGB(255,128,0)".
            return "RGB(" + c.R.ToString() + "," + c.G.ToString() + "," + c.B.ToString() + ")";
        }
        private void btn_setBGcolor_Click(object sender, EventArgs e)
        {
            // Resends whatever color the preview label currently holds.
            XMCDevice.LED_SetBGColor(lbl_color.BackColor);
        }
        private void btn_color_inc_Click(object sender, EventArgs e)
        {
            // Raises the red channel by one per click with green and blue at zero; color_r keeps
            // counting across clicks.
            color_r++;
            Color colorset = Color.FromArgb(color_r, 0, 0);
            XMCDevice.LED_SetBGColor(colorset);
        }
        private void tb_animSpeed_Scroll(object sender, EventArgs e)
        {
            // The slider value is cast to byte before sending.
            XMCDevice.LED_SetAnimSpeed((byte)tb_animSpeed.Value);
            Thread.Sleep(10);
        }
        private void btn_testCAN_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_CAN_TEST();
        }
        private void rb_IF_USB_CheckedChanged(object sender, EventArgs e)
        {
            // Exactly one of the two connection groups is enabled at any time.
            if (rb_IF_USB.Checked)
            {
                gb_usb_connect.Enabled = true;
                gb_bluetooth_connect.Enabled = false;
            }
            else
            {
                gb_usb_connect.Enabled = false;
                gb_bluetooth_connect.Enabled = true;
            }
        }
        private void btn_cangatewaytest_Click(object sender, EventArgs e)
        {
            // First byte is the gateway-forward command code, followed by three fixed bytes; any
            // later bytes of can_testdata keep their earlier contents.
            can_testdata[0] = (byte)USBIF.CANCMD.GATEWAY_FWD;
            can_testdata[1] = 0xBB;
            can_testdata[2] = 0xCC;
            can_testdata[3] = 0xDD;
            XMCDevice.SSCB_CAN_GatewayTest(0, can_testdata);
        }
        /// <summary>
        /// Fills the ThermalLimit series from a fixed current/time table as a spline and switches
        /// both chart axes to logarithmic.
        /// </summary>
        private void TrippingChartSetConstant()
        {
            /// this array defines the thermal limit
            decimal[,] limits = new decimal[,] {
                {                            16 ,     10000  },
                {                         18.3m ,     10000  },
                {                            32 ,       722  },
                {                            48 ,       148  },
                {                            64 ,        70  },
                {                            80 ,        42  },
                {                            96 ,        27  },
                {                           112 ,        20  },
                {                           128 ,        16  },
                {                           160 ,        10  },
                {                           200 ,      4.4m  },
                {                           280 ,    1.469m  },
                {                           320 ,   0.7982m  },
                {                           360 ,     0.44m  },
                {                           400 ,    0.244m  }
            };
            // Every time value is doubled before plotting: the 32 A row is drawn at 1444 and the
            // 400 A row at 0.488.
            byte ratio = 2;
            chart_trip.Series["ThermalLimit"].ChartType = SeriesChartType.Spline;
            chart_trip.Series["ThermalLimit"].Points.Clear();
            for (int i = 0; i < limits.GetLength(0); i++)
            {
                chart_trip.Series["ThermalLimit"].Points.AddXY(limits[i, 0], limits[i, 1] * ratio);
            }
            // Logarithmic axes need positive values, which is why the fuse curves use a 0.02 s
            // floor instead of zero.
            chart_trip.ChartAreas[0].AxisX.IsLogarithmic = true;
            chart_trip.ChartAreas[0].AxisY.IsLogarithmic = true;
            chart_trip.ChartAreas[0].AxisX.MinorTickMark.Interval = 1;
            chart_trip.ChartAreas[0].AxisX.MinorGrid.Interval = 1;
            chart_trip.ChartAreas[0].AxisX.MinorGrid.Enabled = true;
        }
        /// <summary>
        /// The slider stores log10 of the integral break value times 1000, giving fine steps over
        /// several decades: 1000 reads as 10, 2000 as 100, and 2500 as about 316.
        /// </summary>
        public double RealIntBreakValue
        {
            get
            {
                return Math.Pow(10.0, (double)tb_trip_intbreak.Value / 1000);
            }
            set
            {
                // Writing 5 stores 698, which reads back as about 4.99.
                tb_trip_intbreak.Value = (int)(Math.Log10(value) * 1000);
            }
        }
        /// <summary>
        /// Copies slider positions into the numeric boxes (overdrive in hundredths, RMS factors in
        /// tenths), then redraws the trip curve, the OCD lines and the fast RMS marker. The default
        /// arguments let it be called without an event.
        /// </summary>
        private void RedrawTrippingChart(object sender = null, EventArgs e = null)
        {
            num_trip_ibreak.Value = tb_trip_ibreak.Value;
            num_trip_overdrive.Value = (decimal)tb_trip_overdrive.Value / 100;
            num_trip_RMSfast.Value = (decimal)tb_trip_RMS_fast.Value / 10;
            num_trip_RMSslow.Value = (decimal)tb_trip_RMS_slow.Value / 10;
            // The slow RMS factor is clamped to at most the fast one.
            if (num_trip_RMSfast.Value < num_trip_RMSslow.Value) num_trip_RMSslow.Value = num_trip_RMSfast.Value;

            // RMS factors are multiples of ibreak: ibreak 16 with a fast factor of 5.0 puts the
            // fast trip at 80 A on the curve.
            DrawFuseChartAdvance(chart_trip.Series[0],
                num_trip_ibreak.Value, num_trip_overdrive.Value, num_trip_intbreak.Value,
                num_trip_RMSfast.Value * num_trip_ibreak.Value, num_trip_RMSslow.Value * num_trip_ibreak.Value,num_trip_RMSslow_duration.Value);

            /* update OCD level in the tripping chart */
            chart_trip.Series["HW_OCD_pos"].Points.Clear();
            chart_trip.Series["HW_OCD_pos"].Points.AddXY(ocd_pos, chart_trip.ChartAreas[0].AxisY.Minimum);
            chart_trip.Series["HW_OCD_pos"].Points.AddXY(ocd_pos, chart_trip.ChartAreas[0].AxisY.Maximum);
            chart_trip.Series["HW_OCD_neg"].Points.Clear();
            chart_trip.Series["HW_OCD_neg"].Points.AddXY(ocd_neg, chart_trip.ChartAreas[0].AxisY.Minimum);
            chart_trip.Series["HW_OCD_neg"].Points.AddXY(ocd_neg, chart_trip.ChartAreas[0].AxisY.Maximum);

            /* update the RMScurrent limits */
            chart_trip.Series["RMS_Trip_H_max"].Points.Clear();
            // Vertical marker at fast factor · ibreak · 1.41, from the slow duration in seconds
            // down to 0.02 s; ibreak 16 with fast 5.0 places it at 112.8 A.
            chart_trip.Series["RMS_Trip_H_max"].Points.AddXY(num_trip_RMSfast.Value * num_trip_ibreak.Value * 1.41m, num_trip_RMSslow_duration.Value / 1000);
            chart_trip.Series["RMS_Trip_H_max"].Points.AddXY(num_trip_RMSfast.Value * num_trip_ibreak.Value * 1.41m, 0.02m);
            
            // Made visible on every redraw, whatever triggered it.
            lbl_tripchart_nosync.Visible = true;
        }
        private void tb_trip_intbreak_Scroll(object sender, EventArgs e)
        {
            // Enforces a lower bound of 5: below it the slider snaps back to 698 and the box shows
            // exactly 5 rather than 4.99.
            if (RealIntBreakValue < 5)
            {
                RealIntBreakValue = 5;
                num_trip_intbreak.Value = 5;
            }
            else num_trip_intbreak.Value = (decimal)RealIntBreakValue;
            RedrawTrippingChart(sender, e);
        }
        /// <summary>
        /// Builds the adjustable trip curve for integer currents 1 to 199 A. Precedence is fast
        /// trip (0.02 s), then slow trip (tripslowtime in ms, converted to seconds), then no trip
        /// at or below ibreak·ovrdrv (drawn at 15000 s). Otherwise the time is intbreak divided by
        /// the square of the overload. Example: ibreak 16, ovrdrv 1.2, intbreak 100 at 24 A gives x
        /// = 4.8 and 100/23.04 ≈ 4.34 s.
        /// </summary>
        private void DrawFuseChartAdvance(Series series, decimal ibreak, decimal ovrdrv, decimal intbreak, decimal tripfast, decimal tripslow, decimal tripslowtime)
        {
            series.Points.Clear();
            // Index 0 is never used; the array buffers one value per integer current.
            decimal[] i_t = new decimal[200];
            decimal x = 0;
            for (int i = 1; i < i_t.Length; i++)
            {
                if (i >= tripfast)
                    i_t[i] = 0.02m;
                else if (i >= tripslow)
                    i_t[i] = tripslowtime/1000;
                else if (i <= ibreak * ovrdrv)
                    i_t[i] = 15000;
                else
                {
                    // normal trip time calc
                    if (i <= 50)
                    {
                        // Up to 50 A, nine extra points at i−0.9 … i−0.1 are added in rising order
                        // before the integer point. Any of those with x ≤ 0 fall back to 15000.
                        for (byte j = 9; j > 0; j--)
                        {
                            x = i - (decimal)j / 10 - ibreak * ovrdrv;
                            if (x > 0)
                                series.Points.AddXY(i - (decimal)j / 10, intbreak / (decimal)Math.Pow((double)x, 2));
                            else
                                series.Points.AddXY(i - (decimal)j / 10, 15000);
                        }
                    }
                    // In this branch i > ibreak·ovrdrv, so x is positive and the divisor is never
                    // zero.
                    x = i - ibreak * ovrdrv;
                    i_t[i] = intbreak / (decimal)Math.Pow((double)x, 2);
                }
                series.Points.AddXY(i, i_t[i]);
            }
        }
        /// <summary>
        /// Same scheme for a reference breaker band, with one instantaneous threshold ocdthr,
        /// exponent 1.3 instead of 2, and tenth steps only up to 15 A. Example: the 16 A lower band
        /// (ovrdrv 1.2, intbreak 170) at 30 A gives x = 10.8 and 170/10.8^1.3 ≈ 7.7 s.
        /// </summary>
        private void DrawFuseChart(Series series, decimal ibreak, decimal ocdthr, decimal ovrdrv, decimal intbreak)
        {
            series.Points.Clear();
            decimal[] i_t = new decimal[200];
            decimal x = 0;
            for (int i = 1; i < i_t.Length; i++)
            {
                // At or above the instantaneous threshold the trip time is drawn as 0.02 s, as in
                // DrawFuseChartAdvance, since the logarithmic Y axis cannot show 0.
                if (i >= ocdthr)
                    i_t[i] = 0.02m;
                else if (i <= ibreak * ovrdrv)
                    i_t[i] = 15000;
                else
                {
                    if (i <= 15)
                    {
                        for (byte j = 9; j > 0; j--)
                        {
                            x = i - (decimal)j / 10 - ibreak * ovrdrv;
                            if (x > 0)
                                series.Points.AddXY(i - (decimal)j / 10, intbreak / (decimal)Math.Pow((double)x, 1.3));
                            else
                                series.Points.AddXY(i - (decimal)j / 10, 15000);
                        }
                    }
                    x = i - ibreak * ovrdrv;
                    i_t[i] = intbreak / (decimal)Math.Pow((double)x, 1.3);
                }
                series.Points.AddXY(i, i_t[i]);
            }
        }
        private void TripCharNumChanged(object sender, EventArgs e)
        {
            // Unhooked while rounding so that assigning the rounded value does not re-enter this
            // handler; it is rehooked right after.
            num_trip_RMSslow_duration.ValueChanged -= TripCharNumChanged;
            if (rb_mode_60Hz.Checked)
            {
                // 60 Hz uses 16.66 ms steps: 50 ms becomes 3·16.66 = 49.98.
                num_trip_RMSslow_duration.Value = Math.Round(num_trip_RMSslow_duration.Value / 16.66m, 0) * 16.66m;
            }
            else if (rb_mode_50Hz.Checked)
            {
                // Math.Round on decimal rounds halves to even by default: at 50 Hz, 50 ms gives
                // 2.5, which rounds to 2, so 40 ms.
                num_trip_RMSslow_duration.Value = Math.Round(num_trip_RMSslow_duration.Value / 20, 0) * 20;
            }
            else
            {
                // Any other mode also uses the 20 ms step.
                num_trip_RMSslow_duration.Value = Math.Round(num_trip_RMSslow_duration.Value / 20, 0) * 20;
            }
            num_trip_RMSslow_duration.ValueChanged += TripCharNumChanged;

            // Inverse of RedrawTrippingChart's scaling. The int casts drop finer fractions, and
            // the redraw then writes the slider-derived values back into the boxes.
            tb_trip_ibreak.Value = (int)num_trip_ibreak.Value;
            tb_trip_RMS_fast.Value = (int)(num_trip_RMSfast.Value * 10);
            tb_trip_RMS_slow.Value = (int)(num_trip_RMSslow.Value * 10);
            tb_trip_overdrive.Value = (int)(num_trip_overdrive.Value * 100);
            // Same log10·1000 encoding as RealIntBreakValue.
            tb_trip_intbreak.Value = (int)(Math.Log10((double)num_trip_intbreak.Value) * 1000);
            RedrawTrippingChart(sender, e);
        }
        private void RefBreakerChanged(object sender, EventArgs e)
        {
            // Draws the lower and upper reference bands for the selected rating (16, 25 or 32 A),
            // with instantaneous thresholds at three and five times the rating.
            if (rb_BreakRef_16A.Checked)
            {
                DrawFuseChart(chart_trip.Series["Fuse_LSL"], 16, 48, 1.2m, 170);
                DrawFuseChart(chart_trip.Series["Fuse_USL"], 16, 80, 1.45m, 3600);
            }
            else if (rb_BreakRef_25A.Checked)
            {
                DrawFuseChart(chart_trip.Series["Fuse_LSL"], 25, 75, 1.19m, 300);
                DrawFuseChart(chart_trip.Series["Fuse_USL"], 25, 125, 1.45m, 7000);
            }
            else// 32 A Breaker
            {
                DrawFuseChart(chart_trip.Series["Fuse_LSL"], 32, 96, 1.2m, 420);
                DrawFuseChart(chart_trip.Series["Fuse_USL"], 32, 160, 1.45m, 9500);
            }
        }
        private void btn_sscb_off_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_SwitchOFF(0);
        }
        private void btn_sscb_on_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_SwitchON(0);
        }
        private void btn_sscb_start_readout_Click(object sender, EventArgs e)
        {
            // The flag is set before the GUI switches to active. In USB-CAN mode the host polls
            // with timer_periodic; otherwise a start command goes to the device.
            PeriodicReadoutEnable = true;
            GUI_SetToActive();
            if (XMCDevice.USBCANMode)
                timer_periodic.Start();
            else
                XMCDevice.SSCB_StartReadout(0);
        }
        private void btn_sscb_stop_readout_Click(object sender, EventArgs e)
        {
            // Mirror of start, except that the GUI goes idle only after a 100 ms wait on the UI
            // thread.
            PeriodicReadoutEnable = false;
            if (XMCDevice.USBCANMode)
                timer_periodic.Stop();
            else
                XMCDevice.SSCB_StopReadout(0);
            System.Threading.Thread.Sleep(100);
            GUI_SetToIdle();
        }
        private void Main_Resize(object sender, EventArgs e)
        {
            // Set Double Buffering
            int styles = NativeWinAPI.GetWindowLong(this.Handle, NativeWinAPI.GWL_EXSTYLE);
            // The style is read from the form but written to panel1, so the panel gets the form's
            // extended style plus WS_EX_COMPOSITED, which Windows paints double-buffered.
            styles |= NativeWinAPI.WS_EX_COMPOSITED;
            NativeWinAPI.SetWindowLong(panel1.Handle, NativeWinAPI.GWL_EXSTYLE, styles);
        }
        private void Main_Resize_1(object sender, EventArgs e)
        {
            panel1.Refresh();
            // The log list width follows the form, 600 px narrower.
            lb_log.Width = this.Width - 600;
        }
        private void btn_relay_close_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_RelayClose(0);
        }
        private void btn_relay_open_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_RelayOpen(0);
        }
        private void btn_rel1_on_Click(object sender, EventArgs e)
        {
            // Relay buttons 1–8 map to indices 0–7, for set-high here, set-low and toggle below.
            XMCDevice.SSCB_RelaySetHigh(0);
        }
        private void btn_rel2_on_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_RelaySetHigh(1);
        }
        private void btn_rel3_on_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_RelaySetHigh(2);
        }
        private void btn_rel4_on_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_RelaySetHigh(3);
        }
        private void btn_rel5_on_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_RelaySetHigh(4);
        }
        private void btn_rel6_on_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_RelaySetHigh(5);
        }
        private void btn_rel7_on_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_RelaySetHigh(6);
        }
        private void btn_rel8_on_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_RelaySetHigh(7);
        }
        private void btn_rel1_off_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_RelaySetLow(0);
        }
        private void btn_rel2_off_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_RelaySetLow(1);
        }
        private void btn_rel3_off_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_RelaySetLow(2);
        }
        private void btn_rel4_off_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_RelaySetLow(3);
        }
        private void btn_rel5_off_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_RelaySetLow(4);
        }
        private void btn_rel6_off_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_RelaySetLow(5);
        }
        private void btn_rel7_off_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_RelaySetLow(6);
        }
        private void btn_rel8_off_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_RelaySetLow(7);
        }
        private void btn_rel1_tgl_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_RelayToggle(0);
        }
        private void btn_rel2_tgl_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_RelayToggle(1);
        }
        private void btn_rel3_tgl_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_RelayToggle(2);
        }
        private void btn_rel4_tgl_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_RelayToggle(3);
        }
        private void btn_rel5_tgl_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_RelayToggle(4);
        }
        private void btn_rel6_tgl_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_RelayToggle(5);
        }
        private void btn_rel7_tgl_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_RelayToggle(6);
        }
        private void btn_rel8_tgl_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_RelayToggle(7);
        }
        private void btn_ADCCalibOffset_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_ADC_OffsetCalib(0);
        }
        private void btn_tradeshow_on_Click(object sender, EventArgs e)
        {
            // Tradeshow mode codes: 1 on, 0 off, 2 relaxed.
            XMCDevice.SSCB_SetTradeshowMode(1);
        }
        private void btn_tradeshow_off_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_SetTradeshowMode(0);
        }
        private void btn_tradeshowmoderelax_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_SetTradeshowMode(2);
        }
        private void btn_xmas_onoff_Click(object sender, EventArgs e)
        {
            // xmasimageon only tracks clicks on this button to choose the icon; the toggle command
            // is sent either way.
            if (xmasimageon)
            {
                btn_xmas_onoff.Image = SSCB_Demo.Properties.Resources.tree_light_off;
                xmasimageon = false;
            }
            else
            {
                btn_xmas_onoff.Image = SSCB_Demo.Properties.Resources.tree_light_on;
                xmasimageon = true;
            }
            XMCDevice.XMAS_Toggle();

        }
        private void btn_ADCSaveOffset_Click(object sender, EventArgs e)
        {
            // The log line is written before the save command is sent.
            Log("Config and TripChart saved to EEPROM");
            XMCDevice.SSCB_ADC_OffsetCalibSave(0);
        }
        private void btn_sscb_reset_failure_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_ResetFailure(0);
        }
        private void btn_testCANdata_Click(object sender, EventArgs e)
        {
            // Requests a single readout of device 0, separate from periodic readout.
            XMCDevice.SSCB_ReadoutOnce(0);
        }
    }
}
