/*
 * Sets up the main form that talks to an external board through one USBIF object. The constructor
 * builds the controls and turns on composited painting for panel1. Form1_Load then wires the two
 * delegates, creates the shared USBIF instance, fills the device drop-downs, opens the logger and
 * firmware update windows on that same instance, and prepares the measurement grid and tripping
 * chart. A /tradeshow command-line argument keeps extra pages and control groups visible and
 * widens two trackbars. CalcNTCTempLUT turns a raw ADC reading into a fractional position in a
 * descending lookup table by binary search and linear interpolation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using System.Resources;

using System.Windows.Forms.DataVisualization.Charting;
using CodeArtEng.Gauge;
using Multimedia;


namespace SSR_Device
{
    public partial class Main : Form
    {
        // instanz1 for accessing the USB device
        private USBIF XMCDevice;

        // delegates to connect UC with DataReceived
        /// <summary>
        /// Null until Form1_Load assigns it, as is USBDeviceChangedDelegate.
        /// </summary>
        public DataReceived DataReceivedDelegate;
        public USBDeviceChanged USBDeviceChangedDelegate;

        // window for OSCI window
        LoggerWindow OsciWindow;
        /// <summary>
        /// Like OsciWindow, this is created once in Form1_Load and shares the XMCDevice instance
        /// made there.
        /// </summary>
        FirmwareUpdate FirmwareUpdateWindow;

        /// <summary>
        /// Lookuptable for NTC calculation.
        /// </summary>
        public UInt16[] NTC_Board_LUT = { 2642, 2602, 2562, 2521, 2481, 2440, 2399, 2358, 2317, 2276,
            2235, 2194, 2153, 2113, 2072, 2032, 1992, 1952, 1912, 1873, 1834, 1795, 1757, 1719, 1682,
            1645, 1609, 1573, 1537, 1502, 1468, 1434, 1400, 1367, 1335, 1303, 1272, 1242, 1212, 1182,
            1153, 1125, 1097, 1070, 1044, 1018, 992, 967, 943, 919, 896, 873, 851, 830, 809, 788, 768,
            748, 729, 711, 692, 675, 658, 641, 624, 608, 593, 578, 563, 549, 535, 521, 508, 495, 483,
            470, 458, 447, 436, 425, 414, 404, 394, 384, 374, 365, 356, 347, 339, 330, 322, 314, 307,
            299, 292, 285, 278, 271, 265, 259, 252, 246, 241, 235, 229, 224, 219, 214, 209, 204, 199,
            195, 190, 186, 182, 178, 174, 170, 166, 162, 158, 155, 152, 148, 145, 142, 139, 136, 133,
            130, 127, 124, 122, 119, 117, 114, 112, 109, 107, 105, 103, 101, 99, 97, 95, 93, 91, 89,
            87, 85, 84};

        /// <summary>
        /// Binary-searches a table whose entries fall as the index rises. It narrows Low and High
        /// until they are adjacent, so that NTC_LUT[Low] &gt;= ADC_value &gt; NTC_LUT[High], then
        /// adds the linear fraction of the way from Low toward High. The result is a position in
        /// the table, not an entry from it. An empty table throws on the first lookup, and readings
        /// at or below the last entry come back as the last index.
        /// </summary>
        public decimal CalcNTCTempLUT(UInt16[] NTC_LUT, UInt16 ADC_value)
        {
            bool MatchFound = false;
            // The first probe is the middle entry; for a one-entry table this is index 0.
            int CheckNext = (NTC_LUT.Length / 2);
            // High starts as an exclusive bound, one past the last index, so it may only be read
            // after it has moved inside the table (see the clamp after the loop).
            int High = NTC_LUT.Length;
            int Low = 0;

            while (!MatchFound) // binary search in the lookup table
            {
                // Entries fall as the index rises, so an entry below the reading means the reading
                // belongs at a lower index and High moves down. An equal or larger entry moves Low
                // up, which is why an exact match ends with Low on it.
                if (NTC_LUT[CheckNext] < ADC_value)
                {
                    High = CheckNext;
                }
                else
                {
                    Low = CheckNext;
                }
                // The probe is recomputed from the narrowed bounds; with Low 0 and High 2 it is 1,
                // and with Low 0 and High 1 it is 0.
                CheckNext = (Low + (High - Low) / 2); // the middle element

                if (High - Low <= 1)
                {
                    // if value is between two items in the array, return array index as integer 
                    // else calculates a fraction based on the linear equation between the two
                    // items in the array, based on the temperature step in the array (non linear
                    // response of the ntc).
                    MatchFound = true; // high-low is only one or zero, so match or not but never here
                }
            }

            // When the reading is at or below every entry, Low only ever rises and stops at the
            // last index while High stays at the length. CheckNext then equals Low, so High
            // becomes Low and the method returns the last index without reading past the end.
            if (High == NTC_LUT.Length) High = CheckNext; // protect against calculation error
            // Equal bounds leave no neighbour to interpolate toward, so the plain integer index is
            // returned.
            if (High == Low)
            {
                return Low;
            }
            else
            {
                // Example with the first two board entries: reading 2622, Low 0, High 1 gives
                // |(2622 - 2642) / (2602 - 2642)| = |-20 / -40| = 0.5, so the result is 0.5. Both
                // differences are computed as int before the decimal cast, so the UInt16 operands
                // cannot wrap.
                return Low + Math.Abs((decimal)(ADC_value - NTC_LUT[Low]) / (decimal)(NTC_LUT[High] - NTC_LUT[Low]));
            }
        }

        // thresholds
        decimal ocd_pos;
        /// <summary>
        /// ocd_pos and ocd_neg hold amperes derived in Form1_Load from the tb_OCDpos_thr and
        /// tb_OCDneg_thr positions; the same values are shown in the two A labels.
        /// </summary>
        decimal ocd_neg;

        /// <summary>
        /// Each of these is one named row of dataGridAmeasVal; Form1_Load creates them and binds
        /// them in a fixed array order.
        /// </summary>
        TableData AMEAS_V_FUSE_IN;
        TableData AMEAS_V_FUSE_OUT;
        TableData AMEAS_V_CURRENT;
        TableData AMEAS_V_OCD_thrp_read;
        TableData AMEAS_V_OCD_thrm_read;
        TableData AMEAS_V_NTC1;
        TableData AMEAS_Vtemp1;
        TableData AMEAS_Vtemp2;
        TableData AMEAS_EnergyCount;
        TableData AMEAS_CosPhi;
        TableData AMEAS_THD;
        TableData AMEAS_Frequency;
        TableData AMEAS_PWR_PEAK;
        TableData AMEAS_Vtemp3;
        TableData AMEAS_Vtemp4;
        TableData OVL_utilization;

        byte count = 0;

        // controls
        private ListBox lb_log;
        private TabControl tabControl1;
        private DataGridViewTextBoxColumn Address;
        private DataGridViewTextBoxColumn EEPROM_dec;
        private DataGridViewTextBoxColumn EEPROM_hex;
        private ToolTip toolTip1;
        private GroupBox gb_dimming;
        private Label lbl_ocd_pos_thr_DC;
        private Label label4;
        private TrackBar tb_OCDpos_thr;
        private TabPage tabPage2;
        private GroupBox groupBox2;
        private Label lbl_ocd_neg_thr_DC;
        private Label label8;
        private TrackBar tb_OCDneg_thr;
        private Label lbl_ocd_neg_thr_A;
        private Label label13;
        private DataGridView dataGridAmeasVal;
        private GroupBox groupBox12;
        private CircularGauge gauge_ntc1;
        private CircularGauge gauge_tj1;
        private CircularGauge gauge_tj2;
        private Panel panel1;
        private Label lbl_tj2;
        private Label label7;
        private Label lbl_tj1;
        private Label label14;
        private Label label12;
        private CircularGauge gauge_sscb_I;
        private CircularGauge gauge_sscb_V_in;
        private Label lbl_ocd_pos_thr_A;
        private Label label15;
        private SaveFileDialog saveFileDialog1;
        private ColorDialog colorDialog1;
        private TabPage tab_sscb1;
        private Chart chart_trip;
        private NumericUpDown num_trip_overdrive;
        private NumericUpDown num_trip_intbreak;
        private NumericUpDown num_trip_ibreak;
        private Label label11;
        private Label label9;
        private Label label1;
        private TrackBar tb_trip_overdrive;
        private TrackBar tb_trip_ibreak;
        private TrackBar tb_trip_intbreak;
        private Panel panel4;
        private Panel panel2;
        private Panel panel3;
        private GroupBox groupBox1;
        private RadioButton rb_BreakRef_32A;
        private RadioButton rb_BreakRef_25A;
        private RadioButton rb_BreakRef_16A;
        private Label label5;
        private CircularGauge gauge_sscb_V_out;
        private Button btn_ADCSaveOffset;
        private GroupBox gB_LEDControl;
        private Label label10;
        private TrackBar tb_animSpeed;
        private TrackBar tb_rgb_b;
        private TrackBar tb_rgb_g;
        private TrackBar tb_rgb_r;
        private Button btn_color1;
        private Label lbl_color;
        private PictureBox pictureBox4;
        private TabPage tabPage1;
        private GroupBox groupBox3;
        private Button btn_rel8_tgl;
        private Button btn_rel4_tgl;
        private Button btn_rel7_tgl;
        private Button btn_rel3_tgl;
        private Button btn_rel6_tgl;
        private Button btn_rel2_tgl;
        private Button btn_rel5_tgl;
        private Button btn_rel1_tgl;
        private Button btn_rel8_off;
        private Button btn_rel4_off;
        private Button btn_rel7_off;
        private Button btn_rel3_off;
        private Button btn_rel6_off;
        private Button btn_rel2_off;
        private Button btn_rel5_off;
        private Button btn_rel1_off;
        private Button btn_rel8_on;
        private Label lbl_StatusRelay8;
        private Label lbl_StatusRelay7;
        private Label lbl_StatusRelay6;
        private Label lbl_StatusRelay5;
        private Label lbl_StatusRelay4;
        private Label lbl_StatusRelay3;
        private Label lbl_StatusRelay2;
        private Label lbl_StatusRelay1;
        private Button btn_rel4_on;
        private Button btn_rel7_on;
        private Button btn_rel3_on;
        private Button btn_rel6_on;
        private Button btn_rel2_on;
        private Button btn_rel5_on;
        private Button btn_rel1_on;
        private Button btn_sscb_off;
        private Button btn_sscb_stop_readout;
        private Button btn_sscb_start_readout;
        private Button btn_tradeshow_off;
        private Button btn_tradeshowmoderelax;
        private Button btn_tradeshow_on;
        private Button btn_sscb_on;
        private Button btn_showgraph;
        private Label lbl_OVT;
        private Label lbl_OVL;
        private Label lbl_StatusVIN;
        private Label lbl_OCD;
        private Label lbl_Error;
        private Label lbl_RelayState;
        private Label lbl_SwitchStatus;
        private GroupBox groupBox18;
        private RadioButton rb_IF_Bluetooth;
        private RadioButton rb_IF_USB;
        private GroupBox gb_bluetooth_connect;
        private Button btn_bluetooth_disconnect;
        private Button btn_bluetooth_connect;
        private ComboBox cb_BluetoothDevices;
        private Button btn_toggleLED;
        private GroupBox gb_usb_connect;
        private Button btn_disconnect;
        private Button btn_connect;
        private ComboBox cb_USBDevices;
        private PictureBox pictureBox3;
        private PictureBox pictureBox1;
        private Button btn_cangatewaytest;
        private Button btn_testCAN;
        private Button btn_setBGcolor;
        private Button btn_color_inc;
        private Button btn_relay_open;
        private Button btn_relay_close;
        private TabPage tabPage3;
        private Button btn_xmas_onoff;
        private Label lbl_OVL_low;
        private Label lbl_OVL_AC15;
        private Label lbl_OVL_integ;
        private Label lbl_INH_int;
        private Label lbl_INH_ext;
        private TextBox tb_sscb_state;
        private Label label16;
        private Label label17;
        private CircularGauge gauge_sscb_P;
        private NumericUpDown num_trip_RMSslow;
        private NumericUpDown num_trip_RMSfast;
        private Label label19;
        private Label label18;
        private TrackBar tb_trip_RMS_slow;
        private TrackBar tb_trip_RMS_fast;
        private NumericUpDown num_trip_RMSslow_duration;
        private Label label20;
        private GroupBox groupBox5;
        private Button btn_usbcanDisconnect;
        private Button btn_USBCANConnect;
        private ComboBox cb_usbcandevices;
        private Button btn_testCANdata;
        private Multimedia.Timer timer_periodic;
        private Label label22;
        private CircularGauge gauge_tj3;
        private Label label21;
        private CircularGauge gauge_tj4;
        private Button btn_sscb_sendTripCurve;
        private GroupBox gB_RelayControl;
        private GroupBox gb_testcommands;
        private GroupBox groupBox8;
        private CheckBox cb_sscb_config_OCD_EN;
        private CheckBox cb_sscb_config_ZCS_EN;
        private CheckBox cb_sscb_config_ZVS_EN;
        private CheckBox cb_sscb_config_OVT_EN;
        private Button btn_getTrippingCurve;
        private Button btn_getConfig;
        private Button btn_sscb_reset_failure;
        private GroupBox groupBox4;
        private NumericUpDown num_scale_CURR;
        private NumericUpDown num_scale_VOUT;
        private NumericUpDown num_scale_VIN;
        private Label label25;
        private Label label24;
        private Label label28;
        private Label label27;
        private Label label26;
        private Label label23;
        private GroupBox groupBox6;
        private Label label29;
        private Label label30;
        private NumericUpDown num_param_tj_recovery;
        private NumericUpDown num_param_tj_shutdown;
        private Label label32;
        private Label label31;
        private GroupBox groupBox9;
        private RadioButton rb_mode_60Hz;
        private RadioButton rb_mode_50Hz;
        private RadioButton rb_mode_dc;
        private Label lbl_communication;
        private GroupBox groupBox10;
        private Label label2;
        private Label label33;
        private NumericUpDown num_param_OVP;
        private NumericUpDown num_param_UVP;
        private Label label34;
        private Label label35;
        private CheckBox cb_sscb_config_UVP_OVP_EN;
        private PictureBox pictureBox2;
        private Label lbl_tripchart_nosync;
        private GroupBox groupBox7;
        private NumericUpDown num_curr_avg;
        private NumericUpDown num_VOUT_avg;
        private NumericUpDown num_VIN_avg;
        private Label label37;
        private Label label36;
        private Label label38;
        private CheckBox cb_low_aqui_mode;
        private Label label40;
        private Label label39;
        private TrackBar tb_OCDpos_thr_A;
        private TrackBar tb_OCDneg_thr_A;
        private GroupBox gb_ocd_dutycycle;
        private Button btn_updateWindow;

        UInt16[,] RecorderData = new UInt16[3, 4096];
        byte[] scale_VOUT = new byte[4];

        /// <summary>
        /// Amount of ReadoutErrors in a row
        /// </summary>
        private int ReadoutErrorCount = 0;

        private bool ReadoutTimeout = false;

        /// <summary>
        /// Flag to enable periodic data readout of ADCs and relay states
        /// </summary>
        private bool PeriodicReadoutEnable = false;

        /// <summary>
        /// Counter for periodic readout
        /// </summary>
        private int PeriodicReadoutCount = 0;

        /// <summary>
        /// do moving average for ultraslow response
        /// </summary>
        private MovingAverage AvgLevel = new MovingAverage(3); // store last average

        private MovingAverage VIN_avg = new MovingAverage(100); // 100 is default setting
        private MovingAverage VOUT_avg = new MovingAverage(100);
        private MovingAverage CURR_avg = new MovingAverage(100);

        bool CoolSICTempSense = false;

        SolidBrush ErrorBackgroundColor = new SolidBrush(Color.Red);
        SolidBrush WarningBackgroundColor = new SolidBrush(Color.Orange);

        /// <summary>
        /// The designer controls are built first, because the handler hookup and the panel style
        /// below both need lb_log and panel1 to exist.
        /// </summary>
        public Main()
        {
            InitializeComponent();
            // DrawItem is raised only when the list box uses an owner-draw DrawMode.
            lb_log.DrawItem += lb_log_DrawItem;
            // Reading panel1.Handle creates the panel's window if needed. The extended style is
            // read, OR-ed with WS_EX_COMPOSITED and written back, so the other style bits are
            // kept. With that style Windows paints the panel and its children double-buffered,
            // which cuts flicker while its gauges and labels redraw.
            int style = NativeWinAPI.GetWindowLong(panel1.Handle, NativeWinAPI.GWL_EXSTYLE);
            style |= NativeWinAPI.WS_EX_COMPOSITED;
            NativeWinAPI.SetWindowLong(panel1.Handle, NativeWinAPI.GWL_EXSTYLE, style);
        }

        byte color_r = 0;
        byte[] can_testdata = new byte[8];
        bool xmasimageon = false;

        private IContainer components = null;

        //**********************************************************
        // Main program init
        //**********************************************************
        private void Form1_Load(object sender, EventArgs e)
        {
            // set delegates for UC update
            DataReceivedDelegate = new DataReceived(DataReceivedMethod);
            USBDeviceChangedDelegate = new USBDeviceChanged(DeviceChangedMethod);

            // USB device keeps its own instance because of read/write operations
            XMCDevice = new USBIF(this);

            // Scanning goes through XMCDevice, so it must follow its creation. At load the
            // drop-downs are still empty, so nothing needs clearing first.
            UpdateDevicesList();

            // setup Osci Window
            OsciWindow = new LoggerWindow(XMCDevice, this);
            // Both child windows receive the USBIF instance created above and this form, so they
            // share one device object with the main window.
            FirmwareUpdateWindow = new FirmwareUpdate(XMCDevice, this);

            // check if tradeshow parameter is used
            string[] cmdline_args = System.Environment.GetCommandLineArgs();
            // args[0] is the program path, so args[1] is the first user argument. The match is
            // exact and case-sensitive; any other argument hides the tradeshow parts as none does.
            if (cmdline_args.Length > 1 && cmdline_args[1] == "/tradeshow")
            {
                // Tradeshow mode raises the maximum of both OCD ampere trackbars to 400.
                Log("Tradeshow Mode active");
                tb_OCDneg_thr_A.Maximum = 400;
                tb_OCDpos_thr_A.Maximum = 400;
            }
            else
            {
                // Without the argument, the tradeshow tab is removed from the tab control. The
                // relay, LED, test-command and OCD duty-cycle groups and the update-window button
                // are hidden.
                tabControl1.TabPages.Remove(tabPage3); // Tradeshow page
                gB_RelayControl.Visible = false;
                gB_LEDControl.Visible = false;
                gb_testcommands.Visible = false;
                gb_ocd_dutycycle.Visible = false;
                btn_updateWindow.Visible = false;
            }

            // setup table data and corresponding datagrid view
            AMEAS_V_FUSE_IN = new TableData("AMEAS_V_FUSE_IN");
            AMEAS_V_FUSE_OUT = new TableData("AMEAS_V_FUSE_OUT");
            AMEAS_V_CURRENT = new TableData("AMEAS_V_CURRENT");
            AMEAS_V_OCD_thrp_read = new TableData("AMEAS_V_OCD_thrp_read");
            AMEAS_V_OCD_thrm_read = new TableData("AMEAS_V_OCD_thrm_read");
            AMEAS_V_NTC1 = new TableData("AMEAS_V_NTC1");
            AMEAS_Vtemp1 = new TableData("AMEAS_Vtemp1");
            AMEAS_Vtemp2 = new TableData("AMEAS_Vtemp2");
            AMEAS_Vtemp3 = new TableData("AMEAS_Vtemp3");
            AMEAS_Vtemp4 = new TableData("AMEAS_Vtemp4");
            AMEAS_EnergyCount = new TableData("AMEAS_EnergyCount");
            AMEAS_CosPhi = new TableData("AMEAS_CosPhi");
            AMEAS_THD = new TableData("AMEAS_THD");
            AMEAS_Frequency = new TableData("AMEAS_Frequency");
            AMEAS_PWR_PEAK = new TableData("AMEAS_PWR_PEAK");
            OVL_utilization = new TableData("OVL_utilization");

            // The array fixes the grid's row order, which differs from the field order: the four
            // Vtemp rows come before EnergyCount. Its length must match the assignments below, or
            // an unfilled slot stays null.
            TableData[] TableDatas = new TableData[16];
            TableDatas[0] = AMEAS_V_FUSE_IN;
            TableDatas[1] = AMEAS_V_FUSE_OUT;
            TableDatas[2] = AMEAS_V_CURRENT;
            TableDatas[3] = AMEAS_V_OCD_thrp_read;
            TableDatas[4] = AMEAS_V_OCD_thrm_read;
            TableDatas[5] = AMEAS_V_NTC1;
            TableDatas[6] = AMEAS_Vtemp1;
            TableDatas[7] = AMEAS_Vtemp2;
            TableDatas[8] = AMEAS_Vtemp3;
            TableDatas[9] = AMEAS_Vtemp4;
            TableDatas[10] = AMEAS_EnergyCount;
            TableDatas[11] = AMEAS_CosPhi;
            TableDatas[12] = AMEAS_THD;
            TableDatas[13] = AMEAS_Frequency;
            TableDatas[14] = AMEAS_PWR_PEAK;
            TableDatas[15] = OVL_utilization;
            // Binding an array makes each element a row and each public property of TableData a
            // column.
            dataGridAmeasVal.DataSource = TableDatas;
            // Only the first two columns are sized to their content.
            dataGridAmeasVal.AutoResizeColumn(0);
            dataGridAmeasVal.AutoResizeColumn(1);
            // Columns["Value"] returns null if TableData exposes no property named Value, and this
            // line would then throw. N3 shows three decimals with group separators, for example
            // 1234.5 as 1,234.500 in an English culture.
            dataGridAmeasVal.Columns["Value"].DefaultCellStyle.Format = "N3";

            // The trackbar position is mapped to amperes with a quadratic in Value/100. A position
            // of 0 gives 40.07 A; a position of 100 gives -0.032 + 8.9546 + 40.07 = 48.9926 A,
            // which the 0.# format shows as "49 A".
            ocd_pos = -0.032M * (((decimal)tb_OCDpos_thr.Value / 100.0M) * ((decimal)tb_OCDpos_thr.Value / 100.0M)) + 8.9546M * ((decimal)tb_OCDpos_thr.Value / 100.0M) + 40.07M;
            // The negative side uses the same mapping with its own coefficients: 0 gives 26.177 A,
            // and 100 gives 0.0336 + 9.5516 + 26.177 = 35.7622 A, shown as "35.8 A".
            ocd_neg = 0.0336M * (((decimal)tb_OCDneg_thr.Value / 100.0M) * ((decimal)tb_OCDneg_thr.Value / 100.0M)) + 9.5516M * ((decimal)tb_OCDneg_thr.Value / 100.0M) + 26.177M;
            lbl_ocd_pos_thr_A.Text = ocd_pos.ToString("0.#") + " A";
            lbl_ocd_neg_thr_A.Text = ocd_neg.ToString("0.#") + " A";

            // This puts the trackbar on a log scale with a thousand steps per decade: 10 gives
            // 1000 and 100 gives 2000. The up-down value must be positive for the logarithm to be
            // finite, and the result must lie within the trackbar's Minimum and Maximum, since
            // setting Value outside them throws.
            tb_trip_intbreak.Value = (int)(Math.Log10((double)num_trip_intbreak.Value) * 1000);

            // init trippping chart
            chart_trip.Series.Add("ThermalLimit");
            chart_trip.Series.Add("Fuse_USL");
            chart_trip.Series.Add("Fuse_LSL");
            chart_trip.Series.Add("HW_OCD_pos");
            chart_trip.Series.Add("HW_OCD_neg");
            chart_trip.Series.Add("RMS_Trip_H_max");
            chart_trip.Series.Add("OVL_util");
            // Indexing Series by name throws if no series has that name, so these lines and the
            // drawing calls below must follow the Add calls.
            chart_trip.Series["Fuse_LSL"].ChartType = SeriesChartType.Line;
            chart_trip.Series["Fuse_USL"].ChartType = SeriesChartType.Line;
            chart_trip.Series["HW_OCD_pos"].ChartType = SeriesChartType.Line;
            chart_trip.Series["HW_OCD_neg"].ChartType = SeriesChartType.Line;
            chart_trip.Series["RMS_Trip_H_max"].ChartType = SeriesChartType.Line;
            // OVL_util is drawn as separate markers, configured further down, rather than as a
            // connected line.
            chart_trip.Series["OVL_util"].ChartType = SeriesChartType.Point;

            TrippingChartSetConstant();
            RedrawTrippingChart(sender, e);
            DrawFuseChart(chart_trip.Series["Fuse_LSL"], 16M, 48M, 1.2M, 170M);
            DrawFuseChart(chart_trip.Series["Fuse_USL"], 16M, 80M, 1.45M, 3600M);
            chart_trip.Series["Fuse_LSL"].Color = Color.FromArgb(184, 222, 218);
            chart_trip.Series["Fuse_USL"].Color = Color.FromArgb(184, 222, 218);
            chart_trip.Series["ThermalLimit"].Color = Color.FromArgb(245, 198, 49);
            chart_trip.Series["HW_OCD_pos"].Color = Color.FromArgb(10, 130, 118);
            chart_trip.Series["HW_OCD_neg"].Color = Color.FromArgb(10, 130, 118);
            chart_trip.Series["RMS_Trip_H_max"].Color = Color.FromArgb(156, 33, 110);
            // Series[0] is picked by position, not by name, so this color lands on whichever
            // series is first in the collection.
            chart_trip.Series[0].Color = Color.FromArgb(156, 33, 110);
            chart_trip.Series["Fuse_LSL"].BorderWidth = 3;
            chart_trip.Series["Fuse_USL"].BorderWidth = 3;
            chart_trip.Series["HW_OCD_pos"].BorderWidth = 2;
            chart_trip.Series["HW_OCD_neg"].BorderWidth = 2;
            // Only the negative OCD line is dashed, which tells it apart from the positive one
            // that shares its color and width.
            chart_trip.Series["HW_OCD_neg"].BorderDashStyle = ChartDashStyle.Dash;
            chart_trip.Series["RMS_Trip_H_max"].BorderDashStyle = ChartDashStyle.Dash;
            chart_trip.Series["ThermalLimit"].BorderWidth = 3;
            chart_trip.Series["OVL_util"].MarkerColor = Color.FromArgb(249, 116, 20);
            chart_trip.Series["OVL_util"].MarkerSize = 10;
            chart_trip.Series["OVL_util"].MarkerStyle = MarkerStyle.Circle;
            chart_trip.Series[0].BorderWidth = 3;
        }

        /// <summary>
        /// Rebuilds all three device drop-downs. UpdateDevicesList only appends, so without
        /// clearing, each rescan would list every device again.
        /// </summary>
        public void DeviceChangedMethod()
        {
            cb_USBDevices.Items.Clear();
            cb_USBDevices.Text = "";
            // The serial port lists are rebuilt too, so no port is listed twice.
            cb_BluetoothDevices.Items.Clear();
            cb_usbcandevices.Items.Clear();
            UpdateDevicesList();
        }


        /// <summary>
        /// Gets USB devices from XMCDevice and serial ports from its Bluetooth object, and appends
        /// them. SelectedItem is set on each add, so the last device found ends up selected. An
        /// empty scan adds nothing and leaves the selection as it was.
        /// </summary>
        private void UpdateDevicesList()
        {
            string[] deviceStrings = XMCDevice.ScanDevices();

            foreach (string device in deviceStrings)
            {
                cb_USBDevices.Items.Add(device);
                cb_USBDevices.SelectedItem = device;
            }

            // Bluetooth
            string[] port_Strings = XMCDevice.BluetoothDevice.ScanPorts();
            // Each serial port goes into both the Bluetooth list and the USB-CAN list. Since both
            // lists are cleared and refilled together, they hold the same ports in the same order.
            foreach (string device in port_Strings)
            {
                cb_BluetoothDevices.Items.Add(device);
                cb_BluetoothDevices.SelectedItem = device;
                cb_usbcandevices.Items.Add(device); // add com port to usbcan-ch1 drop down switch
                cb_usbcandevices.SelectedItem = device;
            }
        }
    }
}
