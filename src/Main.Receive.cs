/*
 * Turns byte frames from the connected board into form state, and also supplies the form's log,
 * indicator colours and connection buttons. DataReceivedMethod switches on byte 0. Connect and
 * text frames go to the log. CAN gateway frames switch again on byte 2 to load configuration,
 * thresholds, trip curve or version into controls. Status readback frames drive the gauges,
 * indicator labels, the data grid and OsciWindow's live chart. The connect handlers open a link
 * and then send requests with short sleeps between them, and the CoolSICTempSense flag set by a
 * version frame changes how later status frames decode temperatures.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using CodeArtEng.Gauge;
using System.IO.Ports;



namespace SSR_Device
{
    public partial class Main : Form
    {
        /// <summary>
        /// Decodes one received frame by its first byte; frames with an unlisted first byte are
        /// ignored. Every frame is indexed without length checks: a status readback reads up to
        /// index 38, so it needs at least 39 bytes, and the CAN error dump needs at least 10.
        /// </summary>
        public void DataReceivedMethod(byte[] ReceiveData)
		{
            // Scratch value reused for each decoded field in turn, so each block below must assign
            // it before reading it.
            decimal tmp_val;
            ASCIIEncoding enc = new ASCIIEncoding();
            
			// Byte 0 selects the frame kind. For CAN gateway frames, byte 2 is the CAN sub-command
			// and its payload starts at byte 3.
			switch (ReceiveData[0]) //function ID received
            {
                case (byte)USBIF.USBCMD.USB_CONNECT:  //Board Connected
                    Log("XMC Board connected successful - v" + ReceiveData[1].ToString() + "." + ReceiveData[2].ToString() + "." + ReceiveData[3].ToString());
                    break;

                case (byte)USBIF.USBCMD.STATUSMSG:  //Debug messages - POSTs and other debug or error messages via UART to software terminal
                    // Decodes everything after the command byte as ASCII text.
                    Log("XMC-Msg: " + enc.GetString(ReceiveData, 1, ReceiveData.Length - 1));
                    break;
                
                case (byte)USBIF.USBCMD.CAN_GATEWAY:  //CAN Frame Received
                    // Byte 1 is not read by any case here; the sub-command is taken from byte 2.
                    switch (ReceiveData[2])
                    {
                        case (byte)USBIF.CANCMD.GET_CONFIG: //Config flags
                            // Detaches the change handlers before the checkboxes are set from the
                            // frame, so that loading the board's values does not run
                            // SSCB_ConfigChanged or the OCD handler. They are attached again right
                            // after.
                            cb_sscb_config_ZVS_EN.CheckedChanged -= new EventHandler(SSCB_ConfigChanged);
                            cb_sscb_config_ZCS_EN.CheckedChanged -= new EventHandler(SSCB_ConfigChanged);
                            cb_sscb_config_OCD_EN.CheckedChanged -= new EventHandler(cb_sscb_config_OCD_EN_CheckedChanged);
                            cb_sscb_config_OVT_EN.CheckedChanged -= new EventHandler(SSCB_ConfigChanged);
                            cb_sscb_config_UVP_OVP_EN.CheckedChanged -= new EventHandler(SSCB_ConfigChanged);
                            // Byte 3 is a flag byte. Bits 0–3 map to ZVS, ZCS, OCD and OVT, bits
                            // 4/5 to the mode, and bit 6 to UVP/OVP. For example, 0x21 checks only
                            // ZVS and selects 60 Hz.
                            cb_sscb_config_ZVS_EN.Checked = (ReceiveData[3] & 1 << 0) == 1 << 0;
                            cb_sscb_config_ZCS_EN.Checked = (ReceiveData[3] & 1 << 1) == 1 << 1;
                            cb_sscb_config_OCD_EN.Checked = (ReceiveData[3] & 1 << 2) == 1 << 2;
                            cb_sscb_config_OVT_EN.Checked = (ReceiveData[3] & 1 << 3) == 1 << 3;
                            // Mode priority: bit 4 means DC even if bit 5 is also set, bit 5 alone
                            // means 60 Hz, and neither bit falls back to 50 Hz.
                            if ((ReceiveData[3] & 1 << 4) == 1 << 4) { rb_mode_dc.Checked = true; }
                            else if ((ReceiveData[3] & 1 << 5) == 1 << 5) { rb_mode_60Hz.Checked = true; }
                            else { rb_mode_50Hz.Checked = true; }
                            cb_sscb_config_UVP_OVP_EN.Checked = (ReceiveData[3] & 1 << 6) == 1 << 6;
                            cb_sscb_config_ZVS_EN.CheckedChanged += new EventHandler(SSCB_ConfigChanged);
                            cb_sscb_config_ZCS_EN.CheckedChanged += new EventHandler(SSCB_ConfigChanged);
                            cb_sscb_config_OCD_EN.CheckedChanged += new EventHandler(cb_sscb_config_OCD_EN_CheckedChanged);
                            cb_sscb_config_OVT_EN.CheckedChanged += new EventHandler(SSCB_ConfigChanged);
                            cb_sscb_config_UVP_OVP_EN.CheckedChanged += new EventHandler(SSCB_ConfigChanged);
                            num_param_UVP.ValueChanged -= SSCB_UVPConfigChanged;
                            num_param_OVP.ValueChanged -= SSCB_UVPConfigChanged;
                            // Reads a 16-bit value in hundredths, in the machine's byte order
                            // (little-endian on x86/x64). For example, bytes 0x10 0x27 give 10000,
                            // which becomes 100.00. Setting NumericUpDown.Value outside its
                            // Minimum/Maximum throws.
                            num_param_UVP.Value = (decimal)BitConverter.ToUInt16(ReceiveData, 4) / 100;
                            num_param_OVP.Value = (decimal)BitConverter.ToUInt16(ReceiveData, 6) / 100;
                            num_param_UVP.ValueChanged += SSCB_UVPConfigChanged;
                            num_param_OVP.ValueChanged += SSCB_UVPConfigChanged;
                            Log("Configuration Received - Flags, Mode, OVP, UVP");
                            break;

                        // Fills VIN scale and the Tj shutdown/recovery limits with UpdateConfig2
                        // detached, for the same reason as the flag checkboxes above.
                        case (byte)USBIF.CANCMD.GET_CONFIG2: //Config 1
                            num_scale_VIN.ValueChanged -= UpdateConfig2;
                            num_param_tj_shutdown.ValueChanged -= UpdateConfig2;
                            num_param_tj_recovery.ValueChanged -= UpdateConfig2;
                            // A 4-byte float from bytes 3–6. Casting a NaN or out-of-range float
                            // to decimal throws OverflowException.
                            num_scale_VIN.Value = (decimal)BitConverter.ToSingle(ReceiveData, 3);
                            num_param_tj_shutdown.Value = ReceiveData[7];
                            num_param_tj_recovery.Value = ReceiveData[8];
                            num_scale_VIN.ValueChanged += UpdateConfig2;
                            num_param_tj_shutdown.ValueChanged += UpdateConfig2;
                            num_param_tj_recovery.ValueChanged += UpdateConfig2;
                            // The VOUT scale float is split across two frames. Only its first byte
                            // arrives here and is parked in scale_VOUT until the GET_CONFIG3 frame
                            // supplies the rest.
                            scale_VOUT[0] = ReceiveData[9];
                            break;

                        case (byte)USBIF.CANCMD.GET_CONFIG3: //Config 2
                            num_scale_CURR.ValueChanged -= UpdateConfig2;
                            num_scale_VOUT.ValueChanged -= UpdateConfig2;
                            num_scale_CURR.Value = (decimal)BitConverter.ToSingle(ReceiveData, 3);
                            // Bytes 1–3 of the VOUT float. The float is assembled here using byte
                            // 0 from the last GET_CONFIG2 frame, so GET_CONFIG2 must arrive first
                            // or the value mixes bytes from different reads.
                            scale_VOUT[1] = ReceiveData[7];
                            scale_VOUT[2] = ReceiveData[8];
                            scale_VOUT[3] = ReceiveData[9];
                            num_scale_VOUT.Value = (decimal)BitConverter.ToSingle(scale_VOUT, 0);
                            num_scale_CURR.ValueChanged += UpdateConfig2;
                            num_scale_VOUT.ValueChanged += UpdateConfig2;
                            break;

                        case (byte)USBIF.CANCMD.GET_OCD_THR: //Config 3
                            // Both thresholds are 16-bit values in hundredths of a percent.
                            // TrackBar.Value throws if the value is outside the bar's range.
                            tb_OCDneg_thr.Value = BitConverter.ToUInt16(ReceiveData, 3);
                            tb_OCDpos_thr.Value = BitConverter.ToUInt16(ReceiveData, 5);
                            // For example, a raw 2500 displays as "25 %".
                            lbl_ocd_neg_thr_DC.Text = (((decimal)tb_OCDneg_thr.Value) / 100).ToString("0.##") + " %";
                            lbl_ocd_pos_thr_DC.Text = (((decimal)tb_OCDpos_thr.Value) / 100).ToString("0.##") + " %";
                            // Maps the positive threshold percent p to amps as −0.032·p² +
                            // 8.9546·p + 40.07. For example, p = 25 gives −20 + 223.865 + 40.07 =
                            // 243.935, shown as "243.9 A". The negative side uses its own
                            // coefficients.
                            ocd_pos = -0.032m * (((decimal)tb_OCDpos_thr.Value) / 100) * ((decimal)tb_OCDpos_thr.Value / 100) + 8.9546m * ((decimal)tb_OCDpos_thr.Value / 100) + 40.07m;
                            lbl_ocd_pos_thr_A.Text = ocd_pos.ToString("0.#") + " A";
                            ocd_neg = 0.0336m * (((decimal)tb_OCDneg_thr.Value) / 100) * ((decimal)tb_OCDneg_thr.Value / 100) + 9.5516m * ((decimal)tb_OCDneg_thr.Value / 100) + 26.177m;
                            lbl_ocd_neg_thr_A.Text = ocd_neg.ToString("0.#") + " A";
                            Log("Configuration 2 Received - OCD, ADC Scaling, Tj");
                            break;

                        case (byte)USBIF.CANCMD.GET_TRIP_CURVE: //Trip curve
                            num_trip_ibreak.Value = ReceiveData[3];
                            // Trip curve bytes use fixed scales. Byte 4 and byte 6 are tenths,
                            // byte 5 is multiplied by 20 (50 becomes 1000), bytes 7–8 are a 16-bit
                            // intbreak, and byte 9 is hundredths (120 becomes 1.2).
                            num_trip_RMSslow.Value = (decimal)ReceiveData[4] / 10;
                            num_trip_RMSslow_duration.Value = ReceiveData[5] * 20;
                            num_trip_RMSfast.Value = (decimal)ReceiveData[6] / 10;
                            num_trip_intbreak.Value = BitConverter.ToUInt16(ReceiveData, 7);
                            num_trip_overdrive.Value = (decimal)ReceiveData[9] / 100;
                            Log("TripCurve Received");
                            lbl_tripchart_nosync.Visible = false;
                            break;
                        
                        case (byte)USBIF.CANCMD.GET_VERSION: //Firmware version
                            // Byte 6 is the hardware id. Any nonzero id, including one later
                            // logged as not recognized, switches Tj1/Tj2 decoding in status frames
                            // to the NTC table and disables the Tj3/Tj4 gauges.
                            if (ReceiveData[6] != 0) //CoolSiC PCB
                            {
                                CoolSICTempSense = true;
                                gauge_tj3.Enabled = false; //hide Tj3 & Tj4 since not available with CoolSiC Board Temperate Sensor
                                gauge_tj4.Enabled = false;
                            }
                            Log("---------------------------- SSCB connected - Firmware Version: v" + ReceiveData[3].ToString() + "." + ReceiveData[4].ToString() + "." + ReceiveData[5].ToString() + " ----------------------------");
                            // Only ids 0 and 1 relabel the first two temperature gauges; other ids
                            // leave the labels unchanged.
                            if (ReceiveData[6] == 0) //S7T PCB
                            {
                                Log("---------------------------- Hardware Version: S7T PCB ----------------------------");
                                lbl_tj1.Text = "Tj1";
                                lbl_tj2.Text = "Tj2";
                            }
                            else if (ReceiveData[6] == 1)//SiC PCB
                            {
                                Log("---------------------------- Hardware Version: SiC PCB ----------------------------");
                                lbl_tj1.Text = "TNT1";
                                lbl_tj2.Text = "TNT2";
                            }
                            else Log("---------------------------- Hardware Version: not recognized ---------------------");
                            break;

                        default:
                            // A sub-command 0x03 with payload 0x04 0x00 is dropped silently. Any
                            // other unknown frame is logged as hex bytes 2–9.
                            if (ReceiveData[2] == 0x03 && ReceiveData[3] == 0x04 && ReceiveData[4] == 0x00)
                            {
                                //ignore this command, it is CAN-Ping
                            }
                            else Log("CAN Frame error - Rx:" + ReceiveData[2].ToString("X2") + " " + ReceiveData[3].ToString("X2") + " " + ReceiveData[4].ToString("X2") + " " + ReceiveData[5].ToString("X2") + " " + ReceiveData[6].ToString("X2") + " " + ReceiveData[7].ToString("X2") + " " + ReceiveData[8].ToString("X2") + " " + ReceiveData[9].ToString("X2") + " ");
                            break;
                    }
                    break;

                // The status readback layout: byte 2 holds state and switch bits, bytes 3 and 31
                // hold latched flags, bytes 4–29 and 33–38 hold 16-bit measurements, and byte 30
                // holds relay bits.
                case (byte)USBIF.USBCMD.SSCB_STATUS_READBACK:  //Communication Test Frame Readout - also used for watchdog to check if communication is still okay
                    // Toggling visibility on each valid frame makes the label blink while frames
                    // keep arriving.
                    lbl_communication.Visible = !lbl_communication.Visible;
                    ReadoutErrorCount = 0; //reset number of readout errors - since we have valid data again
                    // ReadoutTimeout is only cleared here. Once cleared, all gauges are
                    // re-enabled, including Tj3/Tj4 and any gauge turned off by the range checks
                    // below.
                    if (ReadoutTimeout) //last data was not valid, last readout timed out, now resumed.
                    {
                        ReadoutTimeout = false;
                        gauge_tj1.Enabled = true;
                        gauge_tj2.Enabled = true;
                        gauge_tj3.Enabled = true;
                        gauge_tj4.Enabled = true;
                        gauge_ntc1.Enabled = true;
                        gauge_sscb_I.Enabled = true;
                        gauge_sscb_P.Enabled = true;
                        gauge_sscb_V_in.Enabled = true;
                        gauge_sscb_V_out.Enabled = true;
                        Log("Data readout resumed...");
                    }
                    // Counts the first five status frames. On the fifth, periodic readout is
                    // enabled and GUI_SetToActive runs once; the counter then stays at 5, so this
                    // never repeats. Until then, the last line of this case returns the GUI to
                    // idle after each frame.
                    if (PeriodicReadoutCount < 5)
                    {
                        PeriodicReadoutCount++; //dirty method to start readout only once board actually uses EVAL mode
                        if (PeriodicReadoutCount == 5)
                        {
                            PeriodicReadoutEnable = true;
                            GUI_SetToActive();
                        }
                    }

                    // The low 5 bits (0–31) of byte 2 select the state name. GetName returns null
                    // for an undefined value, which falls back to the unknown text, and the catch
                    // shows the same text if the lookup throws.
                    try { tb_sscb_state.Text = Enum.GetName(typeof(SSCBStates), ReceiveData[2] & 0x1F) ?? "SSC State unknown"; }//state
                    catch { tb_sscb_state.Text = "SSC State unknown"; }
                    // Bits 5, 6 and 7 of byte 2 are switch, relay and error. Set bits show green
                    // for the relay-style boxes and red for the error-style boxes.
                    Relay_Ind_SetBoxColor(lbl_SwitchStatus,(ReceiveData[2] & (1 << 5)) != 0); //Switch State

                    Relay_Ind_SetBoxColor(lbl_RelayState,(ReceiveData[2] & (1 << 6)) != 0); //Relay State

                    ERR_Ind_SetBoxColor(lbl_Error,(ReceiveData[2] & (1 << 7)) != 0); //Error State

                    // Byte 3 bit 2 is not handled here; it feeds the combined OVL box below
                    // together with byte 31 bit 1.
                    ERR_Ind_SetBoxColor(lbl_OCD, (ReceiveData[3] & (1 << 0)) != 0); //Status OCD (latched)

                    ERR_Ind_SetBoxColor(lbl_StatusVIN, (ReceiveData[3] & (1 << 1)) != 0); //Status VIN (latched)

                    ERR_Ind_SetBoxColor(lbl_OVT, (ReceiveData[3] & (1 << 3)) != 0); //Status OVT (latched)

                    ERR_Ind_SetBoxColor(lbl_INH_ext, (ReceiveData[3] & (1 << 4)) != 0); //Status INH_ext (latched)

                    ERR_Ind_SetBoxColor(lbl_INH_int, (ReceiveData[3] & (1 << 5)) != 0); //Status INH_int (latched)

                    ERR_Ind_SetBoxColor(lbl_OVL_integ, (ReceiveData[3] & (1 << 6)) != 0); // Status OVL_integ (latched)

                    ERR_Ind_SetBoxColor(lbl_OVL_AC15, (ReceiveData[3] & (1 << 7)) != 0); //Status OVL_AC15 (latched)

                    ERR_Ind_SetBoxColor(lbl_OVL_low, (ReceiveData[31] & (1 << 0)) != 0); //Status OVL_low (latched)

                    // Overload (byte 3 bit 2) takes precedence over cool-down (byte 31 bit 1), so
                    // both set together show red.
                    OVL_Ind_SetBoxColor(lbl_OVL, (ReceiveData[3] & (1 << 2)) != 0, (ReceiveData[31] & (1 << 1)) != 0); //OVL with OVL_cool

                    //Oscilloscope Window
                    OsciWindow.RealtimeChartAddPoint("STATUS_SwitchState", (ReceiveData[2] & (1 << 5)) >> 5);
                    // Each flag is shifted down to 0 or 1 so that all status traces share the same
                    // scale.
                    OsciWindow.RealtimeChartAddPoint("STATUS_MSwitchState", (ReceiveData[2] & (1 << 6)) >> 6);
                    OsciWindow.RealtimeChartAddPoint("STATUS_Error", (ReceiveData[2] & (1 << 7)) >> 7);
                    OsciWindow.RealtimeChartAddPoint("STATUS_OCD", (ReceiveData[3] & (1 << 0)));
                    OsciWindow.RealtimeChartAddPoint("STATUS_StatusVIN", (ReceiveData[3] & (1 << 1)) >> 1);
                    OsciWindow.RealtimeChartAddPoint("STATUS_OVL", (ReceiveData[3] & (1 << 2)) >> 2);
                    OsciWindow.RealtimeChartAddPoint("STATUS_OVT", (ReceiveData[3] & (1 << 3)) >> 3);
                    OsciWindow.RealtimeChartAddPoint("STATUS_OVL_COOL", (ReceiveData[31] & (1 << 1)) >> 1);


                    // For example, raw 23050 gives 230.50, which is plotted as is and shown as
                    // 230.5 in the grid cell. Values below 5 are forced to 0 before any display or
                    // averaging.
                    tmp_val = (decimal)BitConverter.ToUInt16(ReceiveData, 4) / 100; //Vin * 100 (add 2 decimal points)
                    if (tmp_val < 5) tmp_val = 0;
                    OsciWindow.RealtimeChartAddPoint("AMEAS_V_FUSE_IN", tmp_val);
                    UpdateGaugeValue(gauge_sscb_V_in,tmp_val);
                    AMEAS_V_FUSE_IN.Value = Math.Round(tmp_val, 1);
                    // The running average is updated with the clamped value, so readings under 5
                    // pull the average toward 0.
                    VIN_avg.AddValue(tmp_val);
                    num_VIN_avg.Value = VIN_avg.Average;
 
                    // Same decoding and clamping as Vin, from bytes 6–7.
                    tmp_val = (decimal)BitConverter.ToUInt16(ReceiveData, 6) / 100; //Vout * 100 (add 2 decimal points)
                    if (tmp_val < 5) tmp_val = 0;
                    OsciWindow.RealtimeChartAddPoint("AMEAS_V_FUSE_OUT", tmp_val);
                    UpdateGaugeValue(gauge_sscb_V_out, tmp_val);
                    AMEAS_V_FUSE_OUT.Value = Math.Round(tmp_val, 1);
                    VOUT_avg.AddValue(tmp_val);
                    num_VOUT_avg.Value = VOUT_avg.Average;

                    // Current in hundredths. Values below 0.2 become 0; for example, a raw 15
                    // (0.15) is shown as 0.
                    tmp_val = (decimal)BitConverter.ToUInt16(ReceiveData, 8) / 100; //I * 100 (add 2 decimal points)
                    if (tmp_val < 0.2m) tmp_val = 0;
                    OsciWindow.RealtimeChartAddPoint("AMEAS_V_CURRENT", tmp_val);
                    UpdateGaugeValue(gauge_sscb_I, tmp_val);
                    AMEAS_V_CURRENT.Value = Math.Round(tmp_val, 2);
                    CURR_avg.AddValue(tmp_val);
                    num_curr_avg.Value = CURR_avg.Average;

                    // Raw count times a fixed factor. For example, 2048 gives 1.65.
                    tmp_val = BitConverter.ToUInt16(ReceiveData, 10) * 0.0008056640625m; 
                    OsciWindow.RealtimeChartAddPoint("AMEAS_V_OCD_thrp_read", tmp_val);
                    AMEAS_V_OCD_thrp_read.Value = tmp_val;

                    tmp_val = BitConverter.ToUInt16(ReceiveData, 12) * 0.0008056640625m;
                    OsciWindow.RealtimeChartAddPoint("AMEAS_V_OCD_thrm_read", tmp_val);
                    AMEAS_V_OCD_thrm_read.Value = tmp_val;

                    // Board NTC temperature is looked up from the raw count, not from a voltage.
                    tmp_val = CalcNTCTempLUT(NTC_Board_LUT, BitConverter.ToUInt16(ReceiveData, 14)); //for NTC
                    OsciWindow.RealtimeChartAddPoint("AMEAS_V_NTC1", tmp_val);
                    UpdateGaugeValue(gauge_ntc1, tmp_val);
                    AMEAS_V_NTC1.Value = tmp_val;

                    // Raw count times a factor, giving volts according to the trailing comment.
                    // Only values strictly between 0 and 5 are used, so raw 0 and raw 6302 or
                    // above are rejected.
                    tmp_val = BitConverter.ToUInt16(ReceiveData, 16) * 0.00079345703125m; //for Tj1 in v
                    // On rejection, the point, gauge and cell keep their previous values and the
                    // gauge is disabled until the next timeout recovery re-enables it.
                    if (tmp_val > 0 && tmp_val < 5) //sanity check value, it will sometimes read 0 - when this happens we skip this value
                    {
                        // For S7T boards, the temperature is −190.07·V + 398.56. For example, raw
                        // 1000 gives about 0.7935 V and about 247.7. CoolSiC boards instead pass
                        // the raw count through the NTC table.
                        if (CoolSICTempSense) tmp_val = CalcNTCTempLUT(NTC_Board_LUT, BitConverter.ToUInt16(ReceiveData, 16)); //temperature sense diode on CoolSiC Board
                        else tmp_val = -190.07m * tmp_val + 398.56m; //S7T based Board
                        OsciWindow.RealtimeChartAddPoint("AMEAS_Vtemp1", tmp_val);
                        UpdateGaugeValue(gauge_tj1, tmp_val);
                        AMEAS_Vtemp1.Value = tmp_val;
                    }
                    else
                    {
                        gauge_tj1.Enabled = false;
                    }

                    tmp_val = BitConverter.ToUInt16(ReceiveData, 18) * 0.00079345703125m; //for Tj2 in v
                    if (tmp_val > 0 && tmp_val < 5) //sanity check value, it will sometimes read 0 - when this happens we skip this value
                    {
                        if (CoolSICTempSense) tmp_val = CalcNTCTempLUT(NTC_Board_LUT, BitConverter.ToUInt16(ReceiveData, 18)); //temperature sense diode on CoolSiC Board
                        else tmp_val = -190.07m * tmp_val + 398.56m; //S7T based Board
                        OsciWindow.RealtimeChartAddPoint("AMEAS_Vtemp2", tmp_val);
                        UpdateGaugeValue(gauge_tj2, tmp_val);
                        AMEAS_Vtemp2.Value = tmp_val;
                    }
                    else
                    {
                        gauge_tj2.Enabled = false;
                    }

                    // Tj3 and Tj4 come from bytes 33–36, after the byte 31 flags, not right after
                    // Tj2.
                    tmp_val = BitConverter.ToUInt16(ReceiveData, 33) * 0.00079345703125m; //for Tj3 in v

                    //CoolSiC Board only uses one Temperature Sense on Tj1, which is implemented as AMEAS_Vtemp1 (Tj1) in the ADC/CAN. disable measurements for Tj3 & Tj4
                    if (tmp_val > 0 && tmp_val < 5) //sanity check value, it will sometimes read 0 - when this happens we skip this value
                    {
                        // On CoolSiC boards a valid reading is still plotted and written, but as
                        // 0. The gauge stays disabled from the version frame, because
                        // UpdateGaugeValue does not enable it.
                        if (CoolSICTempSense) tmp_val = 0; //temperature sense not available on CoolSiC Board
                        else tmp_val = -190.07m * tmp_val + 398.56m; //S7T based Board
                        OsciWindow.RealtimeChartAddPoint("AMEAS_Vtemp3", tmp_val);
                        UpdateGaugeValue(gauge_tj3, tmp_val);
                        AMEAS_Vtemp3.Value = tmp_val;
                    }
                    else
                    {
                        gauge_tj3.Enabled = false;
                    }

                    // Same decoding and range check as Tj3, from bytes 35–36.
                    tmp_val = BitConverter.ToUInt16(ReceiveData, 35) * 0.00079345703125m; //for Tj4 in v
                    if (tmp_val > 0 && tmp_val < 5) //sanity check value, it will sometimes read 0 - when this happens we skip this value
                    {
                        if (CoolSICTempSense) tmp_val = 0; //temperature sense not available on CoolSiC Board
                        else  tmp_val = -190.07m * tmp_val + 398.56m;
                        OsciWindow.RealtimeChartAddPoint("AMEAS_Vtemp4", tmp_val);
                        UpdateGaugeValue(gauge_tj4, tmp_val);
                        AMEAS_Vtemp4.Value = tmp_val;
                    }
                    else
                    {
                        gauge_tj4.Enabled = false;
                    }

                    // Uses the same factor as the OCD readbacks; 1000 raw gives about 0.806.
                    tmp_val = BitConverter.ToUInt16(ReceiveData, 20) * 0.0008056640625m; //Energycount
                    OsciWindow.RealtimeChartAddPoint("AMEAS_EnergyCount", tmp_val);
                    AMEAS_EnergyCount.Value = tmp_val;

                    // A signed phase shift count. It is read before this frame's frequency is
                    // decoded, so the calculation uses the frequency shown from the previous
                    // frame.
                    tmp_val = BitConverter.ToInt16(ReceiveData, 22);
                    // A frequency or shift that is zero or negative gives cos φ = 0 rather than a
                    // computed value.
                    if (AMEAS_Frequency.Value > 0 && tmp_val > 0)
                    {
                        // Angle = 2π · shift / (8000 / f). For example, f = 50 and shift 16 give
                        // 2π·16/160 ≈ 0.628 rad, and the cosine is about 0.809.
                        tmp_val = 2 * (decimal)Math.PI / (8000m / AMEAS_Frequency.Value) * tmp_val; //Phase shift in Rad
                        tmp_val = (decimal)Math.Cos((double)tmp_val); //Cos(Phase shift)
                    }
                    else tmp_val = 0;

                    OsciWindow.RealtimeChartAddPoint("AMEAS_CosPhi", tmp_val);
                    AMEAS_CosPhi.Value = tmp_val;

                    // Uses the same scale factor as the energy count.
                    tmp_val = BitConverter.ToUInt16(ReceiveData, 24) * 0.0008056640625m; //THD
                    OsciWindow.RealtimeChartAddPoint("AMEAS_THD", tmp_val);
                    AMEAS_THD.Value = tmp_val;

                    // Utilization in tenths from bytes 37–38; for example, 455 gives 45.5. The
                    // marker uses the current cell already rounded to two places for this frame.
                    tmp_val = (decimal)BitConverter.ToUInt16(ReceiveData, 37) / 10;
                    if (tmp_val != 0 && AMEAS_V_CURRENT.Value > 0 && AMEAS_V_CURRENT.Value != num_trip_ibreak.Value * num_trip_overdrive.Value)
                    {
                        // The marker Y is intbreak / (I − ibreak·overdrive)² · utilization / 100,
                        // using the current from this frame. For example, 1000 / (30 − 10·1.2)² ·
                        // 45.5 / 100 is about 1.40. The series is cleared first so only one point
                        // shows. No point shows at I = 0, which the logarithmic axis cannot show,
                        // nor at I = ibreak·overdrive, where the time has no value.
                        decimal util = num_trip_intbreak.Value / ((decimal)Math.Pow((double)(AMEAS_V_CURRENT.Value - (num_trip_ibreak.Value * num_trip_overdrive.Value)), 2d)) * tmp_val / 100;
                        chart_trip.Series["OVL_util"].Points.Clear();
                        chart_trip.Series["OVL_util"].Points.AddXY(AMEAS_V_CURRENT.Value, util);
                    }
                    else chart_trip.Series["OVL_util"].Points.Clear();
                    OsciWindow.RealtimeChartAddPoint("OVL_utilization", tmp_val);
                    OVL_utilization.Value = tmp_val;
                    

                    // A period in microseconds. Decimal division keeps it exact: 20000 gives 0.02
                    // s, then 50 Hz. A zero period stays 0 instead of dividing.
                    tmp_val = BitConverter.ToUInt16(ReceiveData, 26); //FreqTime in us
                    // The frequency stored here is what the cos φ calculation above uses on the
                    // next frame.
                    if (tmp_val != 0) tmp_val = 1 / (tmp_val / 1000000); //Frequency in Hz
                    OsciWindow.RealtimeChartAddPoint("AMEAS_Frequency", tmp_val);
                    AMEAS_Frequency.Value = tmp_val;

                    // Signed, so a negative peak passes through to the chart, the gauge and the
                    // cell.
                    tmp_val = BitConverter.ToInt16(ReceiveData, 28); //Power Peak in W
                    OsciWindow.RealtimeChartAddPoint("AMEAS_PWR_PEAK", tmp_val);
                    UpdateGaugeValue(gauge_sscb_P, tmp_val);
                    AMEAS_PWR_PEAK.Value = tmp_val;

                    // Called after every analog point of this frame has been added; the relay bits
                    // below are not plotted.
                    OsciWindow.AllDataUpdated_CheckForExport();

                    // Byte 30 carries relays 1–8 in bits 0–7.
                    Relay_Ind_SetBoxColor(lbl_StatusRelay1, (ReceiveData[30] & (1 << 0)) != 0); //Relay 1
                    Relay_Ind_SetBoxColor(lbl_StatusRelay2, (ReceiveData[30] & (1 << 1)) != 0); //Relay 2
                    Relay_Ind_SetBoxColor(lbl_StatusRelay3, (ReceiveData[30] & (1 << 2)) != 0); //Relay 3
                    Relay_Ind_SetBoxColor(lbl_StatusRelay4, (ReceiveData[30] & (1 << 3)) != 0); //Relay 4
                    Relay_Ind_SetBoxColor(lbl_StatusRelay5, (ReceiveData[30] & (1 << 4)) != 0); //Relay 5
                    Relay_Ind_SetBoxColor(lbl_StatusRelay6, (ReceiveData[30] & (1 << 5)) != 0); //Relay 6
                    Relay_Ind_SetBoxColor(lbl_StatusRelay7, (ReceiveData[30] & (1 << 6)) != 0); //Relay 7
                    Relay_Ind_SetBoxColor(lbl_StatusRelay8, (ReceiveData[30] & (1 << 7)) != 0); //Relay 8

                    // Forces the grid to repaint now that all its bound cells have changed.
                    dataGridAmeasVal.Update();
                    dataGridAmeasVal.Refresh();
                    // Keeps the GUI idle for the first four status frames, until the counter above
                    // enables periodic readout.
                    if (!PeriodicReadoutEnable) GUI_SetToIdle();
                    break;
            }
		}

		/// <summary>
		/// Error indicator: red when set, green when clear.
		/// </summary>
		private void ERR_Ind_SetBoxColor(Label lbl, bool error)
		{
			if (error == true) lbl.BackColor = Color.OrangeRed;
			else lbl.BackColor = Color.LawnGreen;
		}

		/// <summary>
		/// Three-state overload indicator: red when overloaded, otherwise orange when cooling down,
		/// otherwise green.
		/// </summary>
		private void OVL_Ind_SetBoxColor(Label lbl, bool overload, bool cooldown)
		{
			if (overload == true) lbl.BackColor = Color.OrangeRed; //red - overload
			else if (cooldown == true) lbl.BackColor = Color.Orange; //orange - cooldown
			else lbl.BackColor = Color.LawnGreen; //green - no OVL
		}

		/// <summary>
		/// Relay-style indicator: green when set, grey when clear.
		/// </summary>
		private void Relay_Ind_SetBoxColor(Label lbl, bool flag)
		{
			if (flag == true) lbl.BackColor = Color.LawnGreen;
			else lbl.BackColor = Color.DarkGray;
		}
        /// <summary>
        /// Adds a time-stamped entry and selects it so the list scrolls to the newest line. This
        /// overload leaves the entry's type at its default, so lb_log_DrawItem paints it with the
        /// normal background.
        /// </summary>
        public void Log(string message)
        {
            LogObject obj = new LogObject();
            obj.text = "[" + DateTime.Now.ToString("HH:mm:ss") + "] - " + message;
            lb_log.Items.Add(obj);
            lb_log.SelectedIndex = lb_log.Items.Count - 1;
            lb_log.Refresh();
        }

        /// <summary>
        /// Same as the overload above, but sets the type that lb_log_DrawItem uses for the
        /// background colour, and does not force a refresh.
        /// </summary>
        public void Log(string message, LogType type)
        {
            LogObject obj = new LogObject();
            obj.text = "[" + DateTime.Now.ToString("HH:mm:ss") + "] - " + message;
            obj.type = type;
            lb_log.Items.Add(obj);
            lb_log.SelectedIndex = lb_log.Items.Count - 1;
        }

        /// <summary>
        /// Owner-draw handler for the log list. It paints ERROR and WARNING entries with their
        /// brushes, paints other entries with the default background, then draws the text.
        /// </summary>
        private void lb_log_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is −1 when there is no item to draw, for example on an empty list.
            if (e.Index > -1)
            {
                if (((LogObject)lb_log.Items[e.Index]).type == LogType.ERROR)
                    e.Graphics.FillRectangle(ErrorBackgroundColor, e.Bounds);
                else if (((LogObject)lb_log.Items[e.Index]).type == LogType.WARNING)
                    e.Graphics.FillRectangle(WarningBackgroundColor, e.Bounds);
                else
                    e.DrawBackground();
                // The brush is created per item and disposed by the using block.
                using (Brush brush = new SolidBrush(e.ForeColor))
                {
                    e.Graphics.DrawString(((LogObject)lb_log.Items[e.Index]).text, e.Font, brush, e.Bounds.Location);
                }
            }
        }

        /// <summary>
        /// Opens the Bluetooth port chosen in the combo box. On success it locks the selection
        /// controls and asks the board for version, trip curve and config; the replies correspond
        /// to the GET_VERSION, GET_TRIP_CURVE and GET_CONFIG cases above.
        /// </summary>
        private void btn_bluetooth_connect_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // SelectedItem is null when nothing is chosen, and ToString on it throws.
            XMCDevice.BluetoothDevice.Port = cb_BluetoothDevices.SelectedItem.ToString();
            XMCDevice.BluetoothDevice.Connect();
            if (XMCDevice.BluetoothDevice.IsConnected())
            {
                XMCDevice.BluetoothMode = true;
                Log("MCU Board Connected on Port: " + XMCDevice.BluetoothDevice.Port);
                cb_BluetoothDevices.Enabled = false;
                btn_bluetooth_connect.Enabled = false;
                btn_bluetooth_disconnect.Enabled = true;
                // The sleeps block the UI thread for about 250 ms in total and space out the three
                // requests.
                Thread.Sleep(50);
                XMCDevice.CheckVersion();
                Thread.Sleep(100);
                XMCDevice.SSCB_GetTripCurve(0);
                Thread.Sleep(100);
                XMCDevice.SSCB_GetConfig(0);
            }
            this.Cursor = Cursors.Default;
            this.UseWaitCursor = false;
        }

        /// <summary>
        /// Same sequence as the Bluetooth connect, except ConfigureCAN takes the place of the
        /// version request. It sets USBCANMode and leaves BluetoothMode unchanged.
        /// </summary>
        private void btn_USBCANConnect_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            XMCDevice.USB2CAN_Device.Port = cb_usbcandevices.SelectedItem.ToString();
            XMCDevice.USB2CAN_Device.Connect();
            if (XMCDevice.USB2CAN_Device.IsConnected())
            {
                XMCDevice.USBCANMode = true;
                Log("MCU Board Connected on Port: " + XMCDevice.USB2CAN_Device.Port);
                cb_usbcandevices.Enabled = false;
                btn_USBCANConnect.Enabled = false;
                btn_usbcanDisconnect.Enabled = true;
                Thread.Sleep(50);
                XMCDevice.USB2CAN_Device.ConfigureCAN();
                Thread.Sleep(100);
                XMCDevice.SSCB_GetTripCurve(0);
                Thread.Sleep(100);
                XMCDevice.SSCB_GetConfig(0);
            }
            this.Cursor = Cursors.Default;
            this.UseWaitCursor = false;
        }

        /// <summary>
        /// Math.Round on a double rounds halves to even, so 2.5 shows as 2. If the gauge rejects
        /// the value and throws, it is set to 0 instead.
        /// </summary>
        private void UpdateGaugeValue(CircularGauge gauge, decimal val)
        {
            try
            {
                gauge.Value = Math.Round((double)val);
            }
            catch
            {
                gauge.Value = 0;
            }
        }

        /// <summary>
        /// Closes the Bluetooth link and unlocks its controls. Unlike the USB-CAN disconnect, it
        /// does not stop timer_periodic.
        /// </summary>
        private void btn_bluetooth_disconnect_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            XMCDevice.BluetoothDevice.Close();
            cb_BluetoothDevices.Enabled = true;
            btn_bluetooth_connect.Enabled = true;
            btn_bluetooth_disconnect.Enabled = false;
            Log("Disconnected");
            GUI_SetToIdle();
            this.Cursor = Cursors.Default;
        }

        private void btn_usbcanDisconnect_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            XMCDevice.USB2CAN_Device.Close();
            cb_usbcandevices.Enabled = true;
            btn_USBCANConnect.Enabled = true;
            btn_usbcanDisconnect.Enabled = false;
            // Stops timer_periodic before the GUI is set back to idle.
            timer_periodic.Stop();
            Log("Disconnected");
            GUI_SetToIdle();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Connects to the USB device chosen by list index and then requests trip curve and config.
        /// No log line is written here.
        /// </summary>
        private void btn_connect_Click(object sender, EventArgs e)
        {
            // With nothing selected, SelectedIndex −1 becomes 255 under C#'s default unchecked
            // cast.
            XMCDevice.DeviceNumber = (byte)cb_USBDevices.SelectedIndex;
            XMCDevice.Connect();
            if (XMCDevice.IsConnected()) //Device Found
            {
                XMCDevice.BluetoothMode = false;
                cb_USBDevices.Enabled = false;
                btn_connect.Enabled = false;
                Thread.Sleep(100);
                XMCDevice.SSCB_GetTripCurve(0);
                Thread.Sleep(100);
                XMCDevice.SSCB_GetConfig(0);
            }
        }

        /// <summary>
        /// Resets the device number to 0 and unlocks the selection controls.
        /// </summary>
        private void btn_disconnect_Click(object sender, EventArgs e)
        {
            XMCDevice.DeviceNumber = 0;
            XMCDevice.Disconnect();
            cb_USBDevices.Enabled = true;
            btn_connect.Enabled = true;
        }

        /// <summary>
        /// Closes the device connection when the form is closing.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            XMCDevice.Close();
        }

        private void btn_toggleLED_Click(object sender, EventArgs e)
        {
            XMCDevice.ToggleLED();
        }

        private void btn_SSR_ON_Click(object sender, EventArgs e)
        {
        }

        private void btn_SSR_OFF_Click(object sender, EventArgs e)
        {
        }

        private void btn_reseterrors_Click(object sender, EventArgs e)
        {
        }

        private void btn_showgraph_Click(object sender, EventArgs e)
        {
            // Show alone leaves an already open window where it is; Activate brings it to the
            // front.
            OsciWindow.Show();
            OsciWindow.Activate();
        }
    }
}
