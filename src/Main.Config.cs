/*
 * Drives the device tab's configuration and monitoring controls, turning control values into calls
 * on XMCDevice and logging each one sent. A periodic tick asks the device for one readout and
 * counts ticks in ReadoutErrorCount; after ten, the readout controls drop to idle once and a
 * warning is logged, with ReadoutTimeout latching that state. The trip characteristic is sent only
 * by button, scaled and converted to bytes, while protection flags, ADC scaling, junction
 * temperature and UVP/OVP thresholds are sent as soon as their controls change. Handlers that
 * correct one control from another first detach themselves so the correction does not start a
 * second send.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;



namespace SSR_Device
{
    public partial class Main : Form
    {
        /* SSCB Tab */
        private void GUI_SetToIdle()
        {
            // The numeric readouts are zeroed directly, while the gauges and status labels below
            // go through Invoke on each control.
            AMEAS_V_FUSE_IN.Value = 0.0M;
            AMEAS_V_FUSE_OUT.Value = 0.0M;
            AMEAS_V_CURRENT.Value = 0.0M;
            AMEAS_V_OCD_thrp_read.Value = 0.0M;
            AMEAS_V_OCD_thrm_read.Value = 0.0M;
            AMEAS_V_NTC1.Value = 0.0M;
            AMEAS_Vtemp1.Value = 0.0M;
            AMEAS_Vtemp2.Value = 0.0M;
            AMEAS_Vtemp3.Value = 0.0M;
            AMEAS_Vtemp4.Value = 0.0M;
            AMEAS_EnergyCount.Value = 0.0M;
            AMEAS_CosPhi.Value = 0.0M;
            AMEAS_THD.Value = 0.0M;
            AMEAS_Frequency.Value = 0.0M;
            AMEAS_PWR_PEAK.Value = 0.0M;
            OVL_utilization.Value = 0.0M;
            
            gauge_sscb_V_in.Invoke((MethodInvoker)(() => gauge_sscb_V_in.Enabled = false));
            gauge_sscb_V_out.Invoke((MethodInvoker)(() => gauge_sscb_V_out.Enabled = false));
            gauge_sscb_P.Invoke((MethodInvoker)(() => gauge_sscb_P.Enabled = false));
            gauge_sscb_I.Invoke((MethodInvoker)(() => gauge_sscb_I.Enabled = false));
            gauge_tj1.Invoke((MethodInvoker)(() => gauge_tj1.Enabled = false));
            gauge_tj2.Invoke((MethodInvoker)(() => gauge_tj2.Enabled = false));
            gauge_tj3.Invoke((MethodInvoker)(() => gauge_tj3.Enabled = false));
            gauge_tj4.Invoke((MethodInvoker)(() => gauge_tj4.Enabled = false));
            gauge_ntc1.Invoke((MethodInvoker)(() => gauge_ntc1.Enabled = false));

            // Dark gray marks every status indicator as unknown rather than showing a stale ok or
            // fault colour.
            lbl_SwitchStatus.Invoke((MethodInvoker)(() => lbl_SwitchStatus.BackColor = Color.DarkGray));
            lbl_RelayState.Invoke((MethodInvoker)(() => lbl_RelayState.BackColor = Color.DarkGray));
            lbl_Error.Invoke((MethodInvoker)(() => lbl_Error.BackColor = Color.DarkGray));
            lbl_OCD.Invoke((MethodInvoker)(() => lbl_OCD.BackColor = Color.DarkGray));
            lbl_StatusVIN.Invoke((MethodInvoker)(() => lbl_StatusVIN.BackColor = Color.DarkGray));
            lbl_OVL.Invoke((MethodInvoker)(() => lbl_OVL.BackColor = Color.DarkGray));
            lbl_OVT.Invoke((MethodInvoker)(() => lbl_OVT.BackColor = Color.DarkGray));
            lbl_INH_ext.Invoke((MethodInvoker)(() => lbl_INH_ext.BackColor = Color.DarkGray));
            lbl_INH_int.Invoke((MethodInvoker)(() => lbl_INH_int.BackColor = Color.DarkGray));
            lbl_OVL_integ.Invoke((MethodInvoker)(() => lbl_OVL_integ.BackColor = Color.DarkGray));
            lbl_OVL_low.Invoke((MethodInvoker)(() => lbl_OVL_low.BackColor = Color.DarkGray));
            lbl_OVL_AC15.Invoke((MethodInvoker)(() => lbl_OVL_AC15.BackColor = Color.DarkGray));
        }

        /// <summary>
        /// Only the gauges are re-enabled; the status label colours and zeroed readouts stay as
        /// idle left them.
        /// </summary>
        private void GUI_SetToActive()
        {
            gauge_sscb_V_in.Invoke((MethodInvoker)(() => gauge_sscb_V_in.Enabled = true));
            gauge_sscb_V_out.Invoke((MethodInvoker)(() => gauge_sscb_V_out.Enabled = true));
            gauge_sscb_P.Invoke((MethodInvoker)(() => gauge_sscb_P.Enabled = true));
            gauge_sscb_I.Invoke((MethodInvoker)(() => gauge_sscb_I.Enabled = true));
            gauge_tj1.Invoke((MethodInvoker)(() => gauge_tj1.Enabled = true));
            gauge_tj2.Invoke((MethodInvoker)(() => gauge_tj2.Enabled = true));
            gauge_tj3.Invoke((MethodInvoker)(() => gauge_tj3.Enabled = true));
            gauge_tj4.Invoke((MethodInvoker)(() => gauge_tj4.Enabled = true));
            gauge_ntc1.Invoke((MethodInvoker)(() => gauge_ntc1.Enabled = true));
        }

        private void timer_periodic_Tick(object sender, EventArgs e)
        {
            /* Get SSCB Readout */
            XMCDevice.SSCB_ReadoutOnce(0);
            // The counter rises on every tick and nothing in this file lowers it, so ten ticks in
            // a row with no reset elsewhere count as lost communication.
            ReadoutErrorCount ++;
            if (ReadoutErrorCount >= 10)
            {
                // Holding the count at 10 keeps it from growing without bound while the link stays
                // down.
                ReadoutErrorCount = 10;
                // ReadoutTimeout is checked before it is set, so the idle reset and the warning
                // happen only on the first tick that reaches ten, not on every later tick.
                if (!ReadoutTimeout)
                {
                    // Both calls are marshalled onto the form's thread through this.Invoke, so the
                    // tick can touch the controls from whatever thread raises it.
                    this.Invoke((MethodInvoker)GUI_SetToIdle);
                    this.Invoke((MethodInvoker)(() => Log("WARNING: Readout Communication lost", LogType.WARNING)));
                }
                ReadoutTimeout = true;
            } 
        }

        private void btn_sscb_sendconfig_Click(object sender, EventArgs e)
        {
            try
            {
                byte overdriveCycles = 0;

                if (rb_mode_60Hz.Checked)
                {
                    // The slow RMS duration is turned into a whole number of mains cycles, for
                    // example 100 / 16.66 = 6.0 gives 6 at 60 Hz and 100 / 20 = 5 at 50 Hz; any
                    // other mode divides by 10.
                    overdriveCycles = (byte)Math.Round(num_trip_RMSslow_duration.Value / 16.66M, 0);
                } else if (rb_mode_50Hz.Checked)
                {
                    overdriveCycles = (byte)Math.Round(num_trip_RMSslow_duration.Value / 20.0M, 0);
                } else
                {
                    overdriveCycles = (byte)Math.Round(num_trip_RMSslow_duration.Value / 10.0M, 0);
                }

                // The ratio fields are scaled to fixed point before the byte cast, so 1.5 times 10
                // becomes 15 and 1.55 times 10 truncates to 15; a scaled result above 255 makes
                // the decimal cast throw OverflowException, which the catch below reports.
                XMCDevice.SSCB_SetTripChar(0, (byte)num_trip_ibreak.Value, (byte)(num_trip_RMSslow.Value * 10), overdriveCycles, (byte)(num_trip_RMSfast.Value * 10), (ushort)num_trip_intbreak.Value, (byte)(num_trip_overdrive.Value * 100));
                Log("TripChart sent to MCU");
                // The not-in-sync label is hidden only after the send call returns without
                // throwing.
                lbl_tripchart_nosync.Visible = false;
            } catch (Exception)
            {
                Log("ERROR: Error in Configuration - Cannot load", LogType.ERROR);
            }
        }

        private void SSCB_ConfigChanged(object sender, EventArgs e)
        {
            XMCDevice.SSCB_SetConfig(0, cb_sscb_config_ZVS_EN.Checked, cb_sscb_config_ZCS_EN.Checked, cb_sscb_config_OCD_EN.Checked, cb_sscb_config_OVT_EN.Checked, rb_mode_dc.Checked, rb_mode_60Hz.Checked, cb_sscb_config_UVP_OVP_EN.Checked);
            Log("Configuration Sent (protection flags)", LogType.STANDARD);
        }

        private void cb_sscb_config_OCD_EN_CheckedChanged(object sender, EventArgs e)
        {
            if (!cb_sscb_config_OCD_EN.Checked)
            {
                // Only switching OCD off asks for confirmation; switching it on sends the flags at
                // once.
                DialogResult result = MessageBox.Show("Are you sure you want to proceed to deactivate the hardware based over current detection?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (result == DialogResult.Yes)
                {
                    SSCB_ConfigChanged(sender, e);
                }
                else
                {
                    // Re-checking the box raises CheckedChanged again, so if this handler is
                    // attached it runs the else branch and sends the flags with OCD enabled.
                    cb_sscb_config_OCD_EN.Checked = true;
                }
            } else
            {
                SSCB_ConfigChanged(sender, e);
            }
        }

        private void btn_getTrippingCurve_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_GetTripCurve(0);
        }

        private void UpdateConfig2(object sender, EventArgs e)
        {
            // Both handlers are detached so the clamp below does not re-enter this method and send
            // the config twice.
            num_param_tj_shutdown.ValueChanged -= UpdateConfig2;
            num_param_tj_recovery.ValueChanged -= UpdateConfig2;
            // Recovery may not exceed shutdown: shutdown 120 with recovery 130 sets recovery to
            // 120.
            if (num_param_tj_shutdown.Value < num_param_tj_recovery.Value) num_param_tj_recovery.Value = num_param_tj_shutdown.Value;
            num_param_tj_shutdown.ValueChanged += UpdateConfig2;
            num_param_tj_recovery.ValueChanged += UpdateConfig2;

            XMCDevice.SSCB_SetConfig2(0, (float) num_scale_VIN.Value, (float) num_scale_VOUT.Value, (float) num_scale_CURR.Value, (byte) num_param_tj_shutdown.Value, (byte) num_param_tj_recovery.Value);
            Log("Configuration Sent (ADC Calib, Tj settings)", LogType.STANDARD);
        }
        private void rb_mode_50Hz_CheckedChanged(object sender, EventArgs e)
        {
            // Detaching TripCharNumChanged keeps the snapping below from being handled as a user
            // edit of the duration.
            num_trip_RMSslow_duration.ValueChanged -= TripCharNumChanged; 
            if (rb_mode_60Hz.Checked)
            {
                num_trip_RMSslow_duration.Increment = 16.66m;
                // Raising Minimum first lifts a smaller value up to one full cycle, so the
                // rounding below yields at least one cycle and never a value under Minimum.
                num_trip_RMSslow_duration.Minimum = 16.66m;
                // The duration snaps to a whole number of cycles: 100 becomes round(6.0024) = 6
                // times 16.66 = 99.96.
                num_trip_RMSslow_duration.Value = Math.Round(num_trip_RMSslow_duration.Value / 16.66m, 0) * 16.66m;
            }
            else if (rb_mode_50Hz.Checked)
            {
                num_trip_RMSslow_duration.Increment = 20.0m;
                num_trip_RMSslow_duration.Minimum = 20.0m;
                num_trip_RMSslow_duration.Value = Math.Round(num_trip_RMSslow_duration.Value / 20.0m, 0) * 20.0m;
            } else
            {
                // DC mode uses the same 20 step as 50 Hz here.
                num_trip_RMSslow_duration.Increment = 20.0m;
                num_trip_RMSslow_duration.Minimum = 20.0m;
                num_trip_RMSslow_duration.Value = Math.Round(num_trip_RMSslow_duration.Value / 20.0m, 0) * 20.0m;
            }
            num_trip_RMSslow_duration.ValueChanged += TripCharNumChanged;
            RedrawTrippingChart(sender, e);

            lbl_tripchart_nosync.Visible = false;

            // Changing the mode also resends the protection flags, because the DC and 60 Hz
            // choices are carried in the SetConfig call.
            XMCDevice.SSCB_SetConfig(0, cb_sscb_config_ZVS_EN.Checked, cb_sscb_config_ZCS_EN.Checked, cb_sscb_config_OCD_EN.Checked, cb_sscb_config_OVT_EN.Checked, rb_mode_dc.Checked, rb_mode_60Hz.Checked, cb_sscb_config_UVP_OVP_EN.Checked);
            Log("Configuration Sent (protection flags)", LogType.STANDARD);
        }

        private void SSCB_UVPConfigChanged(object sender, EventArgs e)
        {
            num_param_UVP.ValueChanged -= SSCB_UVPConfigChanged;
            num_param_OVP.ValueChanged -= SSCB_UVPConfigChanged;
            // UVP is kept at least one below OVP: OVP 250 with UVP 260 sets UVP to 249.
            if (num_param_UVP.Value >= num_param_OVP.Value) num_param_UVP.Value = num_param_OVP.Value - 1;
            num_param_UVP.ValueChanged += SSCB_UVPConfigChanged;
            num_param_OVP.ValueChanged += SSCB_UVPConfigChanged;
            // Thresholds go out in hundredths, so 249 becomes 24900; a value over 655.35 does not
            // fit a ushort and the cast throws.
            XMCDevice.SSCB_SetUVP_OVP_thr(0, (ushort) (num_param_UVP.Value * 100), (ushort) (num_param_OVP.Value * 100));
            Log("Configuration Sent (OVP, UVP)", LogType.STANDARD);
        }

        private void cb_low_aqui_mode_CheckedChanged(object sender, EventArgs e)
        {
            // The low acquisition mode lengthens the readout period from 100 to 500, so readouts
            // run one fifth as often and the ten-tick timeout takes five times as long.
            if (cb_low_aqui_mode.Checked) timer_periodic.Period = 500; else timer_periodic.Period = 100;
        }

        private void btn_updateWindow_Click(object sender, EventArgs e)
        {
            // Activate after Show brings the window to the front even when it is already open.
            FirmwareUpdateWindow.Show();
            FirmwareUpdateWindow.Activate();
        }

        private void btn_getConfig_Click(object sender, EventArgs e)
        {
            XMCDevice.SSCB_GetConfig(0);
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components and exists only when the designer
            // made some, so it is disposed only on an explicit dispose call and only when present.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
