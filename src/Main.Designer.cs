using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using CodeArtEng.Gauge;

namespace SSR_Device
{
    partial class Main
    {
        /// <summary>
        /// Creates the controls declared in Main.cs, lays them out and wires their handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox18 = new GroupBox();
            this.rb_IF_USB = new RadioButton();
            this.rb_IF_Bluetooth = new RadioButton();
            this.gb_usb_connect = new GroupBox();
            this.cb_USBDevices = new ComboBox();
            this.btn_connect = new Button();
            this.btn_disconnect = new Button();
            this.gb_bluetooth_connect = new GroupBox();
            this.cb_BluetoothDevices = new ComboBox();
            this.btn_bluetooth_connect = new Button();
            this.btn_bluetooth_disconnect = new Button();
            this.groupBox5 = new GroupBox();
            this.cb_usbcandevices = new ComboBox();
            this.btn_USBCANConnect = new Button();
            this.btn_usbcanDisconnect = new Button();
            this.btn_showgraph = new Button();
            this.btn_updateWindow = new Button();
            this.pictureBox1 = new PictureBox();
            this.pictureBox3 = new PictureBox();
            this.lb_log = new ListBox();
            this.groupBox7 = new GroupBox();
            this.label36 = new Label();
            this.num_VIN_avg = new NumericUpDown();
            this.label37 = new Label();
            this.num_VOUT_avg = new NumericUpDown();
            this.label38 = new Label();
            this.num_curr_avg = new NumericUpDown();
            this.gb_testcommands = new GroupBox();
            this.btn_toggleLED = new Button();
            this.btn_testCAN = new Button();
            this.btn_cangatewaytest = new Button();
            this.lbl_communication = new Label();
            this.pictureBox2 = new PictureBox();
            this.tabControl1 = new TabControl();
            this.tab_sscb1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.tabPage1 = new TabPage();
            this.tabPage3 = new TabPage();
            this.groupBox12 = new GroupBox();
            this.panel1 = new Panel();
            this.label14 = new Label();
            this.gauge_sscb_V_in = new CircularGauge();
            this.label7 = new Label();
            this.gauge_sscb_V_out = new CircularGauge();
            this.label12 = new Label();
            this.gauge_sscb_I = new CircularGauge();
            this.label17 = new Label();
            this.gauge_sscb_P = new CircularGauge();
            this.lbl_tj1 = new Label();
            this.gauge_tj1 = new CircularGauge();
            this.lbl_tj2 = new Label();
            this.gauge_tj2 = new CircularGauge();
            this.label22 = new Label();
            this.gauge_tj3 = new CircularGauge();
            this.label21 = new Label();
            this.gauge_tj4 = new CircularGauge();
            this.label16 = new Label();
            this.gauge_ntc1 = new CircularGauge();
            this.groupBox3 = new GroupBox();
            this.label5 = new Label();
            this.tb_sscb_state = new TextBox();
            this.btn_sscb_on = new Button();
            this.btn_sscb_off = new Button();
            this.btn_sscb_reset_failure = new Button();
            this.btn_testCANdata = new Button();
            this.btn_relay_close = new Button();
            this.btn_relay_open = new Button();
            this.btn_sscb_start_readout = new Button();
            this.btn_sscb_stop_readout = new Button();
            this.cb_low_aqui_mode = new CheckBox();
            this.panel2 = new Panel();
            this.lbl_SwitchStatus = new Label();
            this.lbl_RelayState = new Label();
            this.lbl_Error = new Label();
            this.lbl_OCD = new Label();
            this.lbl_StatusVIN = new Label();
            this.lbl_OVL = new Label();
            this.lbl_OVT = new Label();
            this.lbl_INH_ext = new Label();
            this.lbl_INH_int = new Label();
            this.lbl_OVL_integ = new Label();
            this.lbl_OVL_AC15 = new Label();
            this.lbl_OVL_low = new Label();
            this.dataGridAmeasVal = new DataGridView();
            this.panel3 = new Panel();
            this.chart_trip = new Chart();
            this.panel4 = new Panel();
            this.label1 = new Label();
            this.tb_trip_ibreak = new TrackBar();
            this.num_trip_ibreak = new NumericUpDown();
            this.label9 = new Label();
            this.tb_trip_overdrive = new TrackBar();
            this.num_trip_overdrive = new NumericUpDown();
            this.label11 = new Label();
            this.tb_trip_intbreak = new TrackBar();
            this.num_trip_intbreak = new NumericUpDown();
            this.label18 = new Label();
            this.tb_trip_RMS_fast = new TrackBar();
            this.num_trip_RMSfast = new NumericUpDown();
            this.label19 = new Label();
            this.tb_trip_RMS_slow = new TrackBar();
            this.num_trip_RMSslow = new NumericUpDown();
            this.label20 = new Label();
            this.num_trip_RMSslow_duration = new NumericUpDown();
            this.btn_sscb_sendTripCurve = new Button();
            this.btn_getTrippingCurve = new Button();
            this.lbl_tripchart_nosync = new Label();
            this.groupBox1 = new GroupBox();
            this.rb_BreakRef_16A = new RadioButton();
            this.rb_BreakRef_25A = new RadioButton();
            this.rb_BreakRef_32A = new RadioButton();
            this.pictureBox4 = new PictureBox();
            this.gb_dimming = new GroupBox();
            this.label39 = new Label();
            this.tb_OCDpos_thr_A = new TrackBar();
            this.label15 = new Label();
            this.lbl_ocd_pos_thr_A = new Label();
            this.label40 = new Label();
            this.tb_OCDneg_thr_A = new TrackBar();
            this.label13 = new Label();
            this.lbl_ocd_neg_thr_A = new Label();
            this.gb_ocd_dutycycle = new GroupBox();
            this.label4 = new Label();
            this.tb_OCDpos_thr = new TrackBar();
            this.lbl_ocd_pos_thr_DC = new Label();
            this.label8 = new Label();
            this.tb_OCDneg_thr = new TrackBar();
            this.lbl_ocd_neg_thr_DC = new Label();
            this.groupBox8 = new GroupBox();
            this.cb_sscb_config_ZVS_EN = new CheckBox();
            this.cb_sscb_config_ZCS_EN = new CheckBox();
            this.cb_sscb_config_OCD_EN = new CheckBox();
            this.cb_sscb_config_OVT_EN = new CheckBox();
            this.cb_sscb_config_UVP_OVP_EN = new CheckBox();
            this.btn_getConfig = new Button();
            this.groupBox9 = new GroupBox();
            this.rb_mode_dc = new RadioButton();
            this.rb_mode_50Hz = new RadioButton();
            this.rb_mode_60Hz = new RadioButton();
            this.groupBox10 = new GroupBox();
            this.label2 = new Label();
            this.num_param_UVP = new NumericUpDown();
            this.label34 = new Label();
            this.label33 = new Label();
            this.num_param_OVP = new NumericUpDown();
            this.label35 = new Label();
            this.groupBox4 = new GroupBox();
            this.label23 = new Label();
            this.num_scale_VIN = new NumericUpDown();
            this.label26 = new Label();
            this.label24 = new Label();
            this.num_scale_VOUT = new NumericUpDown();
            this.label27 = new Label();
            this.label25 = new Label();
            this.num_scale_CURR = new NumericUpDown();
            this.label28 = new Label();
            this.groupBox6 = new GroupBox();
            this.label29 = new Label();
            this.num_param_tj_shutdown = new NumericUpDown();
            this.label31 = new Label();
            this.label30 = new Label();
            this.num_param_tj_recovery = new NumericUpDown();
            this.label32 = new Label();
            this.btn_ADCSaveOffset = new Button();
            this.gB_RelayControl = new GroupBox();
            this.lbl_StatusRelay1 = new Label();
            this.btn_rel1_on = new Button();
            this.btn_rel1_off = new Button();
            this.btn_rel1_tgl = new Button();
            this.lbl_StatusRelay2 = new Label();
            this.btn_rel2_on = new Button();
            this.btn_rel2_off = new Button();
            this.btn_rel2_tgl = new Button();
            this.lbl_StatusRelay3 = new Label();
            this.btn_rel3_on = new Button();
            this.btn_rel3_off = new Button();
            this.btn_rel3_tgl = new Button();
            this.lbl_StatusRelay4 = new Label();
            this.btn_rel4_on = new Button();
            this.btn_rel4_off = new Button();
            this.btn_rel4_tgl = new Button();
            this.lbl_StatusRelay5 = new Label();
            this.btn_rel5_on = new Button();
            this.btn_rel5_off = new Button();
            this.btn_rel5_tgl = new Button();
            this.lbl_StatusRelay6 = new Label();
            this.btn_rel6_on = new Button();
            this.btn_rel6_off = new Button();
            this.btn_rel6_tgl = new Button();
            this.lbl_StatusRelay7 = new Label();
            this.btn_rel7_on = new Button();
            this.btn_rel7_off = new Button();
            this.btn_rel7_tgl = new Button();
            this.lbl_StatusRelay8 = new Label();
            this.btn_rel8_on = new Button();
            this.btn_rel8_off = new Button();
            this.btn_rel8_tgl = new Button();
            this.gB_LEDControl = new GroupBox();
            this.tb_rgb_r = new TrackBar();
            this.tb_rgb_g = new TrackBar();
            this.tb_rgb_b = new TrackBar();
            this.lbl_color = new Label();
            this.btn_color1 = new Button();
            this.btn_setBGcolor = new Button();
            this.btn_color_inc = new Button();
            this.label10 = new Label();
            this.tb_animSpeed = new TrackBar();
            this.groupBox2 = new GroupBox();
            this.btn_tradeshow_on = new Button();
            this.btn_tradeshow_off = new Button();
            this.btn_tradeshowmoderelax = new Button();
            this.btn_xmas_onoff = new Button();
            ChartArea chartArea1 = new ChartArea();
            Series series1 = new Series();
            this.toolTip1 = new ToolTip(this.components);
            this.timer_periodic = new Multimedia.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_VIN_avg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_VOUT_avg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_curr_avg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridAmeasVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_trip_ibreak)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_trip_ibreak)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_trip_overdrive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_trip_overdrive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_trip_intbreak)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_trip_intbreak)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_trip_RMS_fast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_trip_RMSfast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_trip_RMS_slow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_trip_RMSslow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_trip_RMSslow_duration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_OCDpos_thr_A)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_OCDneg_thr_A)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_OCDpos_thr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_OCDneg_thr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_param_UVP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_param_OVP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_scale_VIN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_scale_VOUT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_scale_CURR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_param_tj_shutdown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_param_tj_recovery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_rgb_r)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_rgb_g)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_rgb_b)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_animSpeed)).BeginInit();
            this.groupBox18.SuspendLayout();
            this.gb_usb_connect.SuspendLayout();
            this.gb_bluetooth_connect.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.gb_testcommands.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tab_sscb1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gb_dimming.SuspendLayout();
            this.gb_ocd_dutycycle.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.gB_RelayControl.SuspendLayout();
            this.gB_LEDControl.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.rb_IF_USB);
            this.groupBox18.Controls.Add(this.rb_IF_Bluetooth);
            this.groupBox18.Location = new Point(8, 8);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new Size(360, 50);
            this.groupBox18.Text = "Interface";
            // 
            // rb_IF_USB
            // 
            this.rb_IF_USB.Checked = true;
            this.rb_IF_USB.Location = new Point(12, 18);
            this.rb_IF_USB.Name = "rb_IF_USB";
            this.rb_IF_USB.Size = new Size(76, 22);
            this.rb_IF_USB.Text = "WinUSB";
            this.rb_IF_USB.CheckedChanged += new System.EventHandler(this.rb_IF_USB_CheckedChanged);
            // 
            // rb_IF_Bluetooth
            // 
            this.rb_IF_Bluetooth.Location = new Point(110, 18);
            this.rb_IF_Bluetooth.Name = "rb_IF_Bluetooth";
            this.rb_IF_Bluetooth.Size = new Size(76, 22);
            this.rb_IF_Bluetooth.Text = "Bluetooth";
            this.rb_IF_Bluetooth.CheckedChanged += new System.EventHandler(this.rb_IF_USB_CheckedChanged);
            // 
            // gb_usb_connect
            // 
            this.gb_usb_connect.Controls.Add(this.cb_USBDevices);
            this.gb_usb_connect.Controls.Add(this.btn_connect);
            this.gb_usb_connect.Controls.Add(this.btn_disconnect);
            this.gb_usb_connect.Location = new Point(8, 62);
            this.gb_usb_connect.Name = "gb_usb_connect";
            this.gb_usb_connect.Size = new Size(360, 58);
            this.gb_usb_connect.Text = "WinUSB";
            // 
            // cb_USBDevices
            // 
            this.cb_USBDevices.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_USBDevices.Location = new Point(10, 22);
            this.cb_USBDevices.Name = "cb_USBDevices";
            this.cb_USBDevices.Size = new Size(170, 21);
            // 
            // btn_connect
            // 
            this.btn_connect.Location = new Point(188, 20);
            this.btn_connect.Name = "btn_connect";
            this.btn_connect.Size = new Size(78, 25);
            this.btn_connect.Text = "Connect";
            this.btn_connect.Click += new System.EventHandler(this.btn_connect_Click);
            // 
            // btn_disconnect
            // 
            this.btn_disconnect.Location = new Point(272, 20);
            this.btn_disconnect.Name = "btn_disconnect";
            this.btn_disconnect.Size = new Size(80, 25);
            this.btn_disconnect.Text = "Disconnect";
            this.btn_disconnect.Click += new System.EventHandler(this.btn_disconnect_Click);
            // 
            // gb_bluetooth_connect
            // 
            this.gb_bluetooth_connect.Controls.Add(this.cb_BluetoothDevices);
            this.gb_bluetooth_connect.Controls.Add(this.btn_bluetooth_connect);
            this.gb_bluetooth_connect.Controls.Add(this.btn_bluetooth_disconnect);
            this.gb_bluetooth_connect.Enabled = false;
            this.gb_bluetooth_connect.Location = new Point(8, 124);
            this.gb_bluetooth_connect.Name = "gb_bluetooth_connect";
            this.gb_bluetooth_connect.Size = new Size(360, 58);
            this.gb_bluetooth_connect.Text = "Bluetooth";
            // 
            // cb_BluetoothDevices
            // 
            this.cb_BluetoothDevices.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_BluetoothDevices.Location = new Point(10, 22);
            this.cb_BluetoothDevices.Name = "cb_BluetoothDevices";
            this.cb_BluetoothDevices.Size = new Size(170, 21);
            // 
            // btn_bluetooth_connect
            // 
            this.btn_bluetooth_connect.Location = new Point(188, 20);
            this.btn_bluetooth_connect.Name = "btn_bluetooth_connect";
            this.btn_bluetooth_connect.Size = new Size(78, 25);
            this.btn_bluetooth_connect.Text = "Connect";
            this.btn_bluetooth_connect.Click += new System.EventHandler(this.btn_bluetooth_connect_Click);
            // 
            // btn_bluetooth_disconnect
            // 
            this.btn_bluetooth_disconnect.Enabled = false;
            this.btn_bluetooth_disconnect.Location = new Point(272, 20);
            this.btn_bluetooth_disconnect.Name = "btn_bluetooth_disconnect";
            this.btn_bluetooth_disconnect.Size = new Size(80, 25);
            this.btn_bluetooth_disconnect.Text = "Disconnect";
            this.btn_bluetooth_disconnect.Click += new System.EventHandler(this.btn_bluetooth_disconnect_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.cb_usbcandevices);
            this.groupBox5.Controls.Add(this.btn_USBCANConnect);
            this.groupBox5.Controls.Add(this.btn_usbcanDisconnect);
            this.groupBox5.Location = new Point(8, 186);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(360, 58);
            this.groupBox5.Text = "USB-CAN";
            // 
            // cb_usbcandevices
            // 
            this.cb_usbcandevices.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_usbcandevices.Location = new Point(10, 22);
            this.cb_usbcandevices.Name = "cb_usbcandevices";
            this.cb_usbcandevices.Size = new Size(170, 21);
            // 
            // btn_USBCANConnect
            // 
            this.btn_USBCANConnect.Location = new Point(188, 20);
            this.btn_USBCANConnect.Name = "btn_USBCANConnect";
            this.btn_USBCANConnect.Size = new Size(78, 25);
            this.btn_USBCANConnect.Text = "Connect";
            this.btn_USBCANConnect.Click += new System.EventHandler(this.btn_USBCANConnect_Click);
            // 
            // btn_usbcanDisconnect
            // 
            this.btn_usbcanDisconnect.Enabled = false;
            this.btn_usbcanDisconnect.Location = new Point(272, 20);
            this.btn_usbcanDisconnect.Name = "btn_usbcanDisconnect";
            this.btn_usbcanDisconnect.Size = new Size(80, 25);
            this.btn_usbcanDisconnect.Text = "Disconnect";
            this.btn_usbcanDisconnect.Click += new System.EventHandler(this.btn_usbcanDisconnect_Click);
            // 
            // btn_showgraph
            // 
            this.btn_showgraph.Location = new Point(8, 252);
            this.btn_showgraph.Name = "btn_showgraph";
            this.btn_showgraph.Size = new Size(175, 30);
            this.btn_showgraph.Text = "Osci Window";
            this.btn_showgraph.Click += new System.EventHandler(this.btn_showgraph_Click);
            // 
            // btn_updateWindow
            // 
            this.btn_updateWindow.Location = new Point(193, 252);
            this.btn_updateWindow.Name = "btn_updateWindow";
            this.btn_updateWindow.Size = new Size(175, 30);
            this.btn_updateWindow.Text = "Firmware Update";
            this.btn_updateWindow.Click += new System.EventHandler(this.btn_updateWindow_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new Point(8, 292);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(360, 150);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Location = new Point(8, 450);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(360, 150);
            // 
            // lb_log
            // 
            this.lb_log.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.lb_log.DrawMode = DrawMode.OwnerDrawFixed;
            this.lb_log.HorizontalScrollbar = true;
            this.lb_log.Location = new Point(8, 656);
            this.lb_log.Name = "lb_log";
            this.lb_log.Size = new Size(800, 236);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label36);
            this.groupBox7.Controls.Add(this.num_VIN_avg);
            this.groupBox7.Controls.Add(this.label37);
            this.groupBox7.Controls.Add(this.num_VOUT_avg);
            this.groupBox7.Controls.Add(this.label38);
            this.groupBox7.Controls.Add(this.num_curr_avg);
            this.groupBox7.Location = new Point(820, 656);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new Size(280, 110);
            this.groupBox7.Text = "Averages";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new Point(10, 24);
            this.label36.Name = "label36";
            this.label36.Text = "V in [V]";
            // 
            // num_VIN_avg
            // 
            this.num_VIN_avg.DecimalPlaces = 2;
            this.num_VIN_avg.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.num_VIN_avg.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.num_VIN_avg.ReadOnly = true;
            this.num_VIN_avg.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.num_VIN_avg.Location = new Point(120, 22);
            this.num_VIN_avg.Name = "num_VIN_avg";
            this.num_VIN_avg.Size = new Size(140, 20);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new Point(10, 52);
            this.label37.Name = "label37";
            this.label37.Text = "V out [V]";
            // 
            // num_VOUT_avg
            // 
            this.num_VOUT_avg.DecimalPlaces = 2;
            this.num_VOUT_avg.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.num_VOUT_avg.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.num_VOUT_avg.ReadOnly = true;
            this.num_VOUT_avg.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.num_VOUT_avg.Location = new Point(120, 50);
            this.num_VOUT_avg.Name = "num_VOUT_avg";
            this.num_VOUT_avg.Size = new Size(140, 20);
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new Point(10, 80);
            this.label38.Name = "label38";
            this.label38.Text = "Current [A]";
            // 
            // num_curr_avg
            // 
            this.num_curr_avg.DecimalPlaces = 2;
            this.num_curr_avg.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.num_curr_avg.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.num_curr_avg.ReadOnly = true;
            this.num_curr_avg.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.num_curr_avg.Location = new Point(120, 78);
            this.num_curr_avg.Name = "num_curr_avg";
            this.num_curr_avg.Size = new Size(140, 20);
            // 
            // gb_testcommands
            // 
            this.gb_testcommands.Controls.Add(this.btn_toggleLED);
            this.gb_testcommands.Controls.Add(this.btn_testCAN);
            this.gb_testcommands.Controls.Add(this.btn_cangatewaytest);
            this.gb_testcommands.Location = new Point(1108, 656);
            this.gb_testcommands.Name = "gb_testcommands";
            this.gb_testcommands.Size = new Size(284, 110);
            this.gb_testcommands.Text = "Test Commands";
            // 
            // btn_toggleLED
            // 
            this.btn_toggleLED.Location = new Point(10, 20);
            this.btn_toggleLED.Name = "btn_toggleLED";
            this.btn_toggleLED.Size = new Size(130, 26);
            this.btn_toggleLED.Text = "Toggle LED";
            this.btn_toggleLED.Click += new System.EventHandler(this.btn_toggleLED_Click);
            // 
            // btn_testCAN
            // 
            this.btn_testCAN.Location = new Point(146, 20);
            this.btn_testCAN.Name = "btn_testCAN";
            this.btn_testCAN.Size = new Size(130, 26);
            this.btn_testCAN.Text = "CAN Test";
            this.btn_testCAN.Click += new System.EventHandler(this.btn_testCAN_Click);
            // 
            // btn_cangatewaytest
            // 
            this.btn_cangatewaytest.Location = new Point(10, 52);
            this.btn_cangatewaytest.Name = "btn_cangatewaytest";
            this.btn_cangatewaytest.Size = new Size(130, 26);
            this.btn_cangatewaytest.Text = "CAN Gateway Test";
            this.btn_cangatewaytest.Click += new System.EventHandler(this.btn_cangatewaytest_Click);
            // 
            // lbl_communication
            // 
            this.lbl_communication.BackColor = Color.DarkGray;
            this.lbl_communication.BorderStyle = BorderStyle.FixedSingle;
            this.lbl_communication.TextAlign = ContentAlignment.MiddleCenter;
            this.lbl_communication.BackColor = Color.LawnGreen;
            this.lbl_communication.Location = new Point(820, 774);
            this.lbl_communication.Name = "lbl_communication";
            this.lbl_communication.Size = new Size(120, 22);
            this.lbl_communication.Text = "Communication";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new Point(1108, 774);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(284, 118);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tab_sscb1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new Point(376, 8);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Size = new Size(1016, 640);
            // 
            // tab_sscb1
            // 
            this.tab_sscb1.Controls.Add(this.groupBox12);
            this.tab_sscb1.Controls.Add(this.groupBox3);
            this.tab_sscb1.Controls.Add(this.panel2);
            this.tab_sscb1.Controls.Add(this.dataGridAmeasVal);
            this.tab_sscb1.Name = "tab_sscb1";
            this.tab_sscb1.Text = "SSCB";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panel3);
            this.tabPage2.Controls.Add(this.panel4);
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Controls.Add(this.gb_dimming);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "Trip Curve";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox8);
            this.tabPage1.Controls.Add(this.groupBox9);
            this.tabPage1.Controls.Add(this.groupBox10);
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Controls.Add(this.groupBox6);
            this.tabPage1.Controls.Add(this.btn_ADCSaveOffset);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "Configuration";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.gB_RelayControl);
            this.tabPage3.Controls.Add(this.gB_LEDControl);
            this.tabPage3.Controls.Add(this.groupBox2);
            this.tabPage3.Controls.Add(this.btn_xmas_onoff);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Text = "Tradeshow";
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.panel1);
            this.groupBox12.Location = new Point(6, 6);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new Size(560, 400);
            this.groupBox12.Text = "Measurements";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label14);
            this.panel1.Controls.Add(this.gauge_sscb_V_in);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.gauge_sscb_V_out);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.gauge_sscb_I);
            this.panel1.Controls.Add(this.label17);
            this.panel1.Controls.Add(this.gauge_sscb_P);
            this.panel1.Controls.Add(this.lbl_tj1);
            this.panel1.Controls.Add(this.gauge_tj1);
            this.panel1.Controls.Add(this.lbl_tj2);
            this.panel1.Controls.Add(this.gauge_tj2);
            this.panel1.Controls.Add(this.label22);
            this.panel1.Controls.Add(this.gauge_tj3);
            this.panel1.Controls.Add(this.label21);
            this.panel1.Controls.Add(this.gauge_tj4);
            this.panel1.Controls.Add(this.label16);
            this.panel1.Controls.Add(this.gauge_ntc1);
            this.panel1.Location = new Point(3, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(554, 381);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(6, 4);
            this.label14.Name = "label14";
            this.label14.Text = "V in [V]";
            // 
            // gauge_sscb_V_in
            // 
            this.gauge_sscb_V_in.Enabled = false;
            this.gauge_sscb_V_in.Maximum = 400;
            this.gauge_sscb_V_in.Location = new Point(6, 24);
            this.gauge_sscb_V_in.Name = "gauge_sscb_V_in";
            this.gauge_sscb_V_in.Size = new Size(130, 130);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(142, 4);
            this.label7.Name = "label7";
            this.label7.Text = "V out [V]";
            // 
            // gauge_sscb_V_out
            // 
            this.gauge_sscb_V_out.Enabled = false;
            this.gauge_sscb_V_out.Maximum = 400;
            this.gauge_sscb_V_out.Location = new Point(142, 24);
            this.gauge_sscb_V_out.Name = "gauge_sscb_V_out";
            this.gauge_sscb_V_out.Size = new Size(130, 130);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(278, 4);
            this.label12.Name = "label12";
            this.label12.Text = "Current [A]";
            // 
            // gauge_sscb_I
            // 
            this.gauge_sscb_I.Enabled = false;
            this.gauge_sscb_I.Maximum = 100;
            this.gauge_sscb_I.Location = new Point(278, 24);
            this.gauge_sscb_I.Name = "gauge_sscb_I";
            this.gauge_sscb_I.Size = new Size(130, 130);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new Point(414, 4);
            this.label17.Name = "label17";
            this.label17.Text = "Power peak [W]";
            // 
            // gauge_sscb_P
            // 
            this.gauge_sscb_P.Enabled = false;
            this.gauge_sscb_P.Maximum = 10000;
            this.gauge_sscb_P.Location = new Point(414, 24);
            this.gauge_sscb_P.Name = "gauge_sscb_P";
            this.gauge_sscb_P.Size = new Size(130, 130);
            // 
            // lbl_tj1
            // 
            this.lbl_tj1.AutoSize = true;
            this.lbl_tj1.Location = new Point(6, 180);
            this.lbl_tj1.Name = "lbl_tj1";
            this.lbl_tj1.Text = "Tj1";
            // 
            // gauge_tj1
            // 
            this.gauge_tj1.Enabled = false;
            this.gauge_tj1.Maximum = 200;
            this.gauge_tj1.Location = new Point(6, 200);
            this.gauge_tj1.Name = "gauge_tj1";
            this.gauge_tj1.Size = new Size(105, 105);
            // 
            // lbl_tj2
            // 
            this.lbl_tj2.AutoSize = true;
            this.lbl_tj2.Location = new Point(114, 180);
            this.lbl_tj2.Name = "lbl_tj2";
            this.lbl_tj2.Text = "Tj2";
            // 
            // gauge_tj2
            // 
            this.gauge_tj2.Enabled = false;
            this.gauge_tj2.Maximum = 200;
            this.gauge_tj2.Location = new Point(114, 200);
            this.gauge_tj2.Name = "gauge_tj2";
            this.gauge_tj2.Size = new Size(105, 105);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new Point(222, 180);
            this.label22.Name = "label22";
            this.label22.Text = "Tj3";
            // 
            // gauge_tj3
            // 
            this.gauge_tj3.Enabled = false;
            this.gauge_tj3.Maximum = 200;
            this.gauge_tj3.Location = new Point(222, 200);
            this.gauge_tj3.Name = "gauge_tj3";
            this.gauge_tj3.Size = new Size(105, 105);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new Point(330, 180);
            this.label21.Name = "label21";
            this.label21.Text = "Tj4";
            // 
            // gauge_tj4
            // 
            this.gauge_tj4.Enabled = false;
            this.gauge_tj4.Maximum = 200;
            this.gauge_tj4.Location = new Point(330, 200);
            this.gauge_tj4.Name = "gauge_tj4";
            this.gauge_tj4.Size = new Size(105, 105);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(438, 180);
            this.label16.Name = "label16";
            this.label16.Text = "NTC";
            // 
            // gauge_ntc1
            // 
            this.gauge_ntc1.Enabled = false;
            this.gauge_ntc1.Maximum = 150;
            this.gauge_ntc1.Location = new Point(438, 200);
            this.gauge_ntc1.Name = "gauge_ntc1";
            this.gauge_ntc1.Size = new Size(105, 105);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.tb_sscb_state);
            this.groupBox3.Controls.Add(this.btn_sscb_on);
            this.groupBox3.Controls.Add(this.btn_sscb_off);
            this.groupBox3.Controls.Add(this.btn_sscb_reset_failure);
            this.groupBox3.Controls.Add(this.btn_testCANdata);
            this.groupBox3.Controls.Add(this.btn_relay_close);
            this.groupBox3.Controls.Add(this.btn_relay_open);
            this.groupBox3.Controls.Add(this.btn_sscb_start_readout);
            this.groupBox3.Controls.Add(this.btn_sscb_stop_readout);
            this.groupBox3.Controls.Add(this.cb_low_aqui_mode);
            this.groupBox3.Location = new Point(572, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(430, 156);
            this.groupBox3.Text = "Control";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(10, 24);
            this.label5.Name = "label5";
            this.label5.Text = "State";
            // 
            // tb_sscb_state
            // 
            this.tb_sscb_state.ReadOnly = true;
            this.tb_sscb_state.Location = new Point(60, 20);
            this.tb_sscb_state.Name = "tb_sscb_state";
            this.tb_sscb_state.Size = new Size(360, 20);
            // 
            // btn_sscb_on
            // 
            this.btn_sscb_on.Location = new Point(10, 50);
            this.btn_sscb_on.Name = "btn_sscb_on";
            this.btn_sscb_on.Size = new Size(100, 28);
            this.btn_sscb_on.Text = "Switch ON";
            this.btn_sscb_on.Click += new System.EventHandler(this.btn_sscb_on_Click);
            // 
            // btn_sscb_off
            // 
            this.btn_sscb_off.Location = new Point(114, 50);
            this.btn_sscb_off.Name = "btn_sscb_off";
            this.btn_sscb_off.Size = new Size(100, 28);
            this.btn_sscb_off.Text = "Switch OFF";
            this.btn_sscb_off.Click += new System.EventHandler(this.btn_sscb_off_Click);
            // 
            // btn_sscb_reset_failure
            // 
            this.btn_sscb_reset_failure.Location = new Point(218, 50);
            this.btn_sscb_reset_failure.Name = "btn_sscb_reset_failure";
            this.btn_sscb_reset_failure.Size = new Size(100, 28);
            this.btn_sscb_reset_failure.Text = "Reset Failure";
            this.btn_sscb_reset_failure.Click += new System.EventHandler(this.btn_sscb_reset_failure_Click);
            // 
            // btn_testCANdata
            // 
            this.btn_testCANdata.Location = new Point(322, 50);
            this.btn_testCANdata.Name = "btn_testCANdata";
            this.btn_testCANdata.Size = new Size(100, 28);
            this.btn_testCANdata.Text = "Single Readout";
            this.btn_testCANdata.Click += new System.EventHandler(this.btn_testCANdata_Click);
            // 
            // btn_relay_close
            // 
            this.btn_relay_close.Location = new Point(10, 82);
            this.btn_relay_close.Name = "btn_relay_close";
            this.btn_relay_close.Size = new Size(100, 28);
            this.btn_relay_close.Text = "Relay Close";
            this.btn_relay_close.Click += new System.EventHandler(this.btn_relay_close_Click);
            // 
            // btn_relay_open
            // 
            this.btn_relay_open.Location = new Point(114, 82);
            this.btn_relay_open.Name = "btn_relay_open";
            this.btn_relay_open.Size = new Size(100, 28);
            this.btn_relay_open.Text = "Relay Open";
            this.btn_relay_open.Click += new System.EventHandler(this.btn_relay_open_Click);
            // 
            // btn_sscb_start_readout
            // 
            this.btn_sscb_start_readout.Location = new Point(218, 82);
            this.btn_sscb_start_readout.Name = "btn_sscb_start_readout";
            this.btn_sscb_start_readout.Size = new Size(100, 28);
            this.btn_sscb_start_readout.Text = "Start Readout";
            this.btn_sscb_start_readout.Click += new System.EventHandler(this.btn_sscb_start_readout_Click);
            // 
            // btn_sscb_stop_readout
            // 
            this.btn_sscb_stop_readout.Location = new Point(322, 82);
            this.btn_sscb_stop_readout.Name = "btn_sscb_stop_readout";
            this.btn_sscb_stop_readout.Size = new Size(100, 28);
            this.btn_sscb_stop_readout.Text = "Stop Readout";
            this.btn_sscb_stop_readout.Click += new System.EventHandler(this.btn_sscb_stop_readout_Click);
            // 
            // cb_low_aqui_mode
            // 
            this.cb_low_aqui_mode.Location = new Point(10, 122);
            this.cb_low_aqui_mode.Name = "cb_low_aqui_mode";
            this.cb_low_aqui_mode.Size = new Size(250, 22);
            this.cb_low_aqui_mode.Text = "Low acquisition mode (500 ms)";
            this.cb_low_aqui_mode.CheckedChanged += new System.EventHandler(this.cb_low_aqui_mode_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lbl_SwitchStatus);
            this.panel2.Controls.Add(this.lbl_RelayState);
            this.panel2.Controls.Add(this.lbl_Error);
            this.panel2.Controls.Add(this.lbl_OCD);
            this.panel2.Controls.Add(this.lbl_StatusVIN);
            this.panel2.Controls.Add(this.lbl_OVL);
            this.panel2.Controls.Add(this.lbl_OVT);
            this.panel2.Controls.Add(this.lbl_INH_ext);
            this.panel2.Controls.Add(this.lbl_INH_int);
            this.panel2.Controls.Add(this.lbl_OVL_integ);
            this.panel2.Controls.Add(this.lbl_OVL_AC15);
            this.panel2.Controls.Add(this.lbl_OVL_low);
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Location = new Point(572, 168);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(430, 64);
            // 
            // lbl_SwitchStatus
            // 
            this.lbl_SwitchStatus.BackColor = Color.DarkGray;
            this.lbl_SwitchStatus.BorderStyle = BorderStyle.FixedSingle;
            this.lbl_SwitchStatus.TextAlign = ContentAlignment.MiddleCenter;
            this.lbl_SwitchStatus.Location = new Point(4, 5);
            this.lbl_SwitchStatus.Name = "lbl_SwitchStatus";
            this.lbl_SwitchStatus.Size = new Size(66, 24);
            this.lbl_SwitchStatus.Text = "Switch";
            // 
            // lbl_RelayState
            // 
            this.lbl_RelayState.BackColor = Color.DarkGray;
            this.lbl_RelayState.BorderStyle = BorderStyle.FixedSingle;
            this.lbl_RelayState.TextAlign = ContentAlignment.MiddleCenter;
            this.lbl_RelayState.Location = new Point(74, 5);
            this.lbl_RelayState.Name = "lbl_RelayState";
            this.lbl_RelayState.Size = new Size(66, 24);
            this.lbl_RelayState.Text = "Relay";
            // 
            // lbl_Error
            // 
            this.lbl_Error.BackColor = Color.DarkGray;
            this.lbl_Error.BorderStyle = BorderStyle.FixedSingle;
            this.lbl_Error.TextAlign = ContentAlignment.MiddleCenter;
            this.lbl_Error.Location = new Point(144, 5);
            this.lbl_Error.Name = "lbl_Error";
            this.lbl_Error.Size = new Size(66, 24);
            this.lbl_Error.Text = "Error";
            // 
            // lbl_OCD
            // 
            this.lbl_OCD.BackColor = Color.DarkGray;
            this.lbl_OCD.BorderStyle = BorderStyle.FixedSingle;
            this.lbl_OCD.TextAlign = ContentAlignment.MiddleCenter;
            this.lbl_OCD.Location = new Point(214, 5);
            this.lbl_OCD.Name = "lbl_OCD";
            this.lbl_OCD.Size = new Size(66, 24);
            this.lbl_OCD.Text = "OCD";
            // 
            // lbl_StatusVIN
            // 
            this.lbl_StatusVIN.BackColor = Color.DarkGray;
            this.lbl_StatusVIN.BorderStyle = BorderStyle.FixedSingle;
            this.lbl_StatusVIN.TextAlign = ContentAlignment.MiddleCenter;
            this.lbl_StatusVIN.Location = new Point(284, 5);
            this.lbl_StatusVIN.Name = "lbl_StatusVIN";
            this.lbl_StatusVIN.Size = new Size(66, 24);
            this.lbl_StatusVIN.Text = "VIN";
            // 
            // lbl_OVL
            // 
            this.lbl_OVL.BackColor = Color.DarkGray;
            this.lbl_OVL.BorderStyle = BorderStyle.FixedSingle;
            this.lbl_OVL.TextAlign = ContentAlignment.MiddleCenter;
            this.lbl_OVL.Location = new Point(354, 5);
            this.lbl_OVL.Name = "lbl_OVL";
            this.lbl_OVL.Size = new Size(66, 24);
            this.lbl_OVL.Text = "OVL";
            // 
            // lbl_OVT
            // 
            this.lbl_OVT.BackColor = Color.DarkGray;
            this.lbl_OVT.BorderStyle = BorderStyle.FixedSingle;
            this.lbl_OVT.TextAlign = ContentAlignment.MiddleCenter;
            this.lbl_OVT.Location = new Point(4, 35);
            this.lbl_OVT.Name = "lbl_OVT";
            this.lbl_OVT.Size = new Size(66, 24);
            this.lbl_OVT.Text = "OVT";
            // 
            // lbl_INH_ext
            // 
            this.lbl_INH_ext.BackColor = Color.DarkGray;
            this.lbl_INH_ext.BorderStyle = BorderStyle.FixedSingle;
            this.lbl_INH_ext.TextAlign = ContentAlignment.MiddleCenter;
            this.lbl_INH_ext.Location = new Point(74, 35);
            this.lbl_INH_ext.Name = "lbl_INH_ext";
            this.lbl_INH_ext.Size = new Size(66, 24);
            this.lbl_INH_ext.Text = "INH ext";
            // 
            // lbl_INH_int
            // 
            this.lbl_INH_int.BackColor = Color.DarkGray;
            this.lbl_INH_int.BorderStyle = BorderStyle.FixedSingle;
            this.lbl_INH_int.TextAlign = ContentAlignment.MiddleCenter;
            this.lbl_INH_int.Location = new Point(144, 35);
            this.lbl_INH_int.Name = "lbl_INH_int";
            this.lbl_INH_int.Size = new Size(66, 24);
            this.lbl_INH_int.Text = "INH int";
            // 
            // lbl_OVL_integ
            // 
            this.lbl_OVL_integ.BackColor = Color.DarkGray;
            this.lbl_OVL_integ.BorderStyle = BorderStyle.FixedSingle;
            this.lbl_OVL_integ.TextAlign = ContentAlignment.MiddleCenter;
            this.lbl_OVL_integ.Location = new Point(214, 35);
            this.lbl_OVL_integ.Name = "lbl_OVL_integ";
            this.lbl_OVL_integ.Size = new Size(66, 24);
            this.lbl_OVL_integ.Text = "OVL integ";
            // 
            // lbl_OVL_AC15
            // 
            this.lbl_OVL_AC15.BackColor = Color.DarkGray;
            this.lbl_OVL_AC15.BorderStyle = BorderStyle.FixedSingle;
            this.lbl_OVL_AC15.TextAlign = ContentAlignment.MiddleCenter;
            this.lbl_OVL_AC15.Location = new Point(284, 35);
            this.lbl_OVL_AC15.Name = "lbl_OVL_AC15";
            this.lbl_OVL_AC15.Size = new Size(66, 24);
            this.lbl_OVL_AC15.Text = "OVL AC15";
            // 
            // lbl_OVL_low
            // 
            this.lbl_OVL_low.BackColor = Color.DarkGray;
            this.lbl_OVL_low.BorderStyle = BorderStyle.FixedSingle;
            this.lbl_OVL_low.TextAlign = ContentAlignment.MiddleCenter;
            this.lbl_OVL_low.Location = new Point(354, 35);
            this.lbl_OVL_low.Name = "lbl_OVL_low";
            this.lbl_OVL_low.Size = new Size(66, 24);
            this.lbl_OVL_low.Text = "OVL low";
            // 
            // dataGridAmeasVal
            // 
            this.dataGridAmeasVal.AllowUserToAddRows = false;
            this.dataGridAmeasVal.AllowUserToDeleteRows = false;
            this.dataGridAmeasVal.ColumnHeadersHeight = 20;
            this.dataGridAmeasVal.ReadOnly = true;
            this.dataGridAmeasVal.RowHeadersVisible = false;
            this.dataGridAmeasVal.RowTemplate.Height = 20;
            this.dataGridAmeasVal.Location = new Point(572, 238);
            this.dataGridAmeasVal.Name = "dataGridAmeasVal";
            this.dataGridAmeasVal.Size = new Size(430, 370);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.chart_trip);
            this.panel3.Location = new Point(6, 6);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(600, 560);
            // 
            // chart_trip
            // 
            chartArea1.Name = "ChartArea1";
            this.chart_trip.ChartAreas.Add(chartArea1);
            series1.Name = "TripCurve";
            series1.ChartType = SeriesChartType.Line;
            this.chart_trip.Series.Add(series1);
            this.chart_trip.Dock = DockStyle.Fill;
            this.chart_trip.Name = "chart_trip";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label1);
            this.panel4.Controls.Add(this.tb_trip_ibreak);
            this.panel4.Controls.Add(this.num_trip_ibreak);
            this.panel4.Controls.Add(this.label9);
            this.panel4.Controls.Add(this.tb_trip_overdrive);
            this.panel4.Controls.Add(this.num_trip_overdrive);
            this.panel4.Controls.Add(this.label11);
            this.panel4.Controls.Add(this.tb_trip_intbreak);
            this.panel4.Controls.Add(this.num_trip_intbreak);
            this.panel4.Controls.Add(this.label18);
            this.panel4.Controls.Add(this.tb_trip_RMS_fast);
            this.panel4.Controls.Add(this.num_trip_RMSfast);
            this.panel4.Controls.Add(this.label19);
            this.panel4.Controls.Add(this.tb_trip_RMS_slow);
            this.panel4.Controls.Add(this.num_trip_RMSslow);
            this.panel4.Controls.Add(this.label20);
            this.panel4.Controls.Add(this.num_trip_RMSslow_duration);
            this.panel4.Controls.Add(this.btn_sscb_sendTripCurve);
            this.panel4.Controls.Add(this.btn_getTrippingCurve);
            this.panel4.Controls.Add(this.lbl_tripchart_nosync);
            this.panel4.Location = new Point(612, 6);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(390, 325);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0, 14);
            this.label1.Name = "label1";
            this.label1.Text = "I break [A]";
            // 
            // tb_trip_ibreak
            // 
            this.tb_trip_ibreak.AutoSize = false;
            this.tb_trip_ibreak.Maximum = 255;
            this.tb_trip_ibreak.Minimum = 1;
            this.tb_trip_ibreak.TickStyle = TickStyle.None;
            this.tb_trip_ibreak.Value = 16;
            this.tb_trip_ibreak.Location = new Point(110, 10);
            this.tb_trip_ibreak.Name = "tb_trip_ibreak";
            this.tb_trip_ibreak.Size = new Size(180, 30);
            this.tb_trip_ibreak.Scroll += new System.EventHandler(this.RedrawTrippingChart);
            // 
            // num_trip_ibreak
            // 
            this.num_trip_ibreak.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.num_trip_ibreak.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.num_trip_ibreak.Value = new decimal(new int[] { 16, 0, 0, 0 });
            this.num_trip_ibreak.Location = new Point(300, 10);
            this.num_trip_ibreak.Name = "num_trip_ibreak";
            this.num_trip_ibreak.Size = new Size(80, 20);
            this.num_trip_ibreak.ValueChanged += new System.EventHandler(this.TripCharNumChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(0, 56);
            this.label9.Name = "label9";
            this.label9.Text = "Overdrive";
            // 
            // tb_trip_overdrive
            // 
            this.tb_trip_overdrive.AutoSize = false;
            this.tb_trip_overdrive.Maximum = 255;
            this.tb_trip_overdrive.Minimum = 100;
            this.tb_trip_overdrive.TickStyle = TickStyle.None;
            this.tb_trip_overdrive.Value = 145;
            this.tb_trip_overdrive.Location = new Point(110, 52);
            this.tb_trip_overdrive.Name = "tb_trip_overdrive";
            this.tb_trip_overdrive.Size = new Size(180, 30);
            this.tb_trip_overdrive.Scroll += new System.EventHandler(this.RedrawTrippingChart);
            // 
            // num_trip_overdrive
            // 
            this.num_trip_overdrive.DecimalPlaces = 2;
            this.num_trip_overdrive.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.num_trip_overdrive.Maximum = new decimal(new int[] { 255, 0, 0, 131072 });
            this.num_trip_overdrive.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.num_trip_overdrive.Value = new decimal(new int[] { 145, 0, 0, 131072 });
            this.num_trip_overdrive.Location = new Point(300, 52);
            this.num_trip_overdrive.Name = "num_trip_overdrive";
            this.num_trip_overdrive.Size = new Size(80, 20);
            this.num_trip_overdrive.ValueChanged += new System.EventHandler(this.TripCharNumChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(0, 98);
            this.label11.Name = "label11";
            this.label11.Text = "Int break";
            // 
            // tb_trip_intbreak
            // 
            this.tb_trip_intbreak.AutoSize = false;
            this.tb_trip_intbreak.Maximum = 4817;
            this.tb_trip_intbreak.Minimum = 0;
            this.tb_trip_intbreak.TickStyle = TickStyle.None;
            this.tb_trip_intbreak.Value = 3000;
            this.tb_trip_intbreak.Location = new Point(110, 94);
            this.tb_trip_intbreak.Name = "tb_trip_intbreak";
            this.tb_trip_intbreak.Size = new Size(180, 30);
            this.tb_trip_intbreak.Scroll += new System.EventHandler(this.tb_trip_intbreak_Scroll);
            // 
            // num_trip_intbreak
            // 
            this.num_trip_intbreak.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.num_trip_intbreak.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.num_trip_intbreak.Value = new decimal(new int[] { 1000, 0, 0, 0 });
            this.num_trip_intbreak.Location = new Point(300, 94);
            this.num_trip_intbreak.Name = "num_trip_intbreak";
            this.num_trip_intbreak.Size = new Size(80, 20);
            this.num_trip_intbreak.ValueChanged += new System.EventHandler(this.TripCharNumChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new Point(0, 140);
            this.label18.Name = "label18";
            this.label18.Text = "RMS fast";
            // 
            // tb_trip_RMS_fast
            // 
            this.tb_trip_RMS_fast.AutoSize = false;
            this.tb_trip_RMS_fast.Maximum = 255;
            this.tb_trip_RMS_fast.Minimum = 10;
            this.tb_trip_RMS_fast.TickStyle = TickStyle.None;
            this.tb_trip_RMS_fast.Value = 80;
            this.tb_trip_RMS_fast.Location = new Point(110, 136);
            this.tb_trip_RMS_fast.Name = "tb_trip_RMS_fast";
            this.tb_trip_RMS_fast.Size = new Size(180, 30);
            this.tb_trip_RMS_fast.Scroll += new System.EventHandler(this.RedrawTrippingChart);
            // 
            // num_trip_RMSfast
            // 
            this.num_trip_RMSfast.DecimalPlaces = 1;
            this.num_trip_RMSfast.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.num_trip_RMSfast.Maximum = new decimal(new int[] { 255, 0, 0, 65536 });
            this.num_trip_RMSfast.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.num_trip_RMSfast.Value = new decimal(new int[] { 8, 0, 0, 0 });
            this.num_trip_RMSfast.Location = new Point(300, 136);
            this.num_trip_RMSfast.Name = "num_trip_RMSfast";
            this.num_trip_RMSfast.Size = new Size(80, 20);
            this.num_trip_RMSfast.ValueChanged += new System.EventHandler(this.TripCharNumChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new Point(0, 182);
            this.label19.Name = "label19";
            this.label19.Text = "RMS slow";
            // 
            // tb_trip_RMS_slow
            // 
            this.tb_trip_RMS_slow.AutoSize = false;
            this.tb_trip_RMS_slow.Maximum = 255;
            this.tb_trip_RMS_slow.Minimum = 10;
            this.tb_trip_RMS_slow.TickStyle = TickStyle.None;
            this.tb_trip_RMS_slow.Value = 80;
            this.tb_trip_RMS_slow.Location = new Point(110, 178);
            this.tb_trip_RMS_slow.Name = "tb_trip_RMS_slow";
            this.tb_trip_RMS_slow.Size = new Size(180, 30);
            this.tb_trip_RMS_slow.Scroll += new System.EventHandler(this.RedrawTrippingChart);
            // 
            // num_trip_RMSslow
            // 
            this.num_trip_RMSslow.DecimalPlaces = 1;
            this.num_trip_RMSslow.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.num_trip_RMSslow.Maximum = new decimal(new int[] { 255, 0, 0, 65536 });
            this.num_trip_RMSslow.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.num_trip_RMSslow.Value = new decimal(new int[] { 8, 0, 0, 0 });
            this.num_trip_RMSslow.Location = new Point(300, 178);
            this.num_trip_RMSslow.Name = "num_trip_RMSslow";
            this.num_trip_RMSslow.Size = new Size(80, 20);
            this.num_trip_RMSslow.ValueChanged += new System.EventHandler(this.TripCharNumChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new Point(0, 224);
            this.label20.Name = "label20";
            this.label20.Text = "Slow duration [ms]";
            // 
            // num_trip_RMSslow_duration
            // 
            this.num_trip_RMSslow_duration.Increment = new decimal(new int[] { 20, 0, 0, 0 });
            this.num_trip_RMSslow_duration.Maximum = new decimal(new int[] { 5100, 0, 0, 0 });
            this.num_trip_RMSslow_duration.Minimum = new decimal(new int[] { 20, 0, 0, 0 });
            this.num_trip_RMSslow_duration.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.num_trip_RMSslow_duration.Location = new Point(300, 220);
            this.num_trip_RMSslow_duration.Name = "num_trip_RMSslow_duration";
            this.num_trip_RMSslow_duration.Size = new Size(80, 20);
            this.num_trip_RMSslow_duration.ValueChanged += new System.EventHandler(this.TripCharNumChanged);
            // 
            // btn_sscb_sendTripCurve
            // 
            this.btn_sscb_sendTripCurve.Location = new Point(0, 254);
            this.btn_sscb_sendTripCurve.Name = "btn_sscb_sendTripCurve";
            this.btn_sscb_sendTripCurve.Size = new Size(185, 28);
            this.btn_sscb_sendTripCurve.Text = "Send Trip Curve";
            this.btn_sscb_sendTripCurve.Click += new System.EventHandler(this.btn_sscb_sendconfig_Click);
            // 
            // btn_getTrippingCurve
            // 
            this.btn_getTrippingCurve.Location = new Point(195, 254);
            this.btn_getTrippingCurve.Name = "btn_getTrippingCurve";
            this.btn_getTrippingCurve.Size = new Size(185, 28);
            this.btn_getTrippingCurve.Text = "Get Trip Curve";
            this.btn_getTrippingCurve.Click += new System.EventHandler(this.btn_getTrippingCurve_Click);
            // 
            // lbl_tripchart_nosync
            // 
            this.lbl_tripchart_nosync.ForeColor = Color.Red;
            this.lbl_tripchart_nosync.Location = new Point(0, 292);
            this.lbl_tripchart_nosync.Name = "lbl_tripchart_nosync";
            this.lbl_tripchart_nosync.Size = new Size(380, 20);
            this.lbl_tripchart_nosync.Text = "Trip curve not synchronized with the device";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rb_BreakRef_16A);
            this.groupBox1.Controls.Add(this.rb_BreakRef_25A);
            this.groupBox1.Controls.Add(this.rb_BreakRef_32A);
            this.groupBox1.Controls.Add(this.pictureBox4);
            this.groupBox1.Location = new Point(612, 335);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(390, 50);
            this.groupBox1.Text = "Reference breaker";
            // 
            // rb_BreakRef_16A
            // 
            this.rb_BreakRef_16A.Checked = true;
            this.rb_BreakRef_16A.Location = new Point(10, 20);
            this.rb_BreakRef_16A.Name = "rb_BreakRef_16A";
            this.rb_BreakRef_16A.Size = new Size(76, 22);
            this.rb_BreakRef_16A.Text = "16 A";
            this.rb_BreakRef_16A.CheckedChanged += new System.EventHandler(this.RefBreakerChanged);
            // 
            // rb_BreakRef_25A
            // 
            this.rb_BreakRef_25A.Location = new Point(90, 20);
            this.rb_BreakRef_25A.Name = "rb_BreakRef_25A";
            this.rb_BreakRef_25A.Size = new Size(76, 22);
            this.rb_BreakRef_25A.Text = "25 A";
            this.rb_BreakRef_25A.CheckedChanged += new System.EventHandler(this.RefBreakerChanged);
            // 
            // rb_BreakRef_32A
            // 
            this.rb_BreakRef_32A.Location = new Point(170, 20);
            this.rb_BreakRef_32A.Name = "rb_BreakRef_32A";
            this.rb_BreakRef_32A.Size = new Size(76, 22);
            this.rb_BreakRef_32A.Text = "32 A";
            this.rb_BreakRef_32A.CheckedChanged += new System.EventHandler(this.RefBreakerChanged);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Location = new Point(260, 14);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new Size(120, 30);
            // 
            // gb_dimming
            // 
            this.gb_dimming.Controls.Add(this.label39);
            this.gb_dimming.Controls.Add(this.tb_OCDpos_thr_A);
            this.gb_dimming.Controls.Add(this.label15);
            this.gb_dimming.Controls.Add(this.lbl_ocd_pos_thr_A);
            this.gb_dimming.Controls.Add(this.label40);
            this.gb_dimming.Controls.Add(this.tb_OCDneg_thr_A);
            this.gb_dimming.Controls.Add(this.label13);
            this.gb_dimming.Controls.Add(this.lbl_ocd_neg_thr_A);
            this.gb_dimming.Controls.Add(this.gb_ocd_dutycycle);
            this.gb_dimming.Location = new Point(612, 390);
            this.gb_dimming.Name = "gb_dimming";
            this.gb_dimming.Size = new Size(390, 180);
            this.gb_dimming.Text = "OCD Threshold";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new Point(8, 26);
            this.label39.Name = "label39";
            this.label39.Text = "OCD pos [A]";
            // 
            // tb_OCDpos_thr_A
            // 
            this.tb_OCDpos_thr_A.AutoSize = false;
            this.tb_OCDpos_thr_A.Maximum = 200;
            this.tb_OCDpos_thr_A.Minimum = 40;
            this.tb_OCDpos_thr_A.TickStyle = TickStyle.None;
            this.tb_OCDpos_thr_A.Value = 75;
            this.tb_OCDpos_thr_A.Location = new Point(85, 22);
            this.tb_OCDpos_thr_A.Name = "tb_OCDpos_thr_A";
            this.tb_OCDpos_thr_A.Size = new Size(170, 30);
            this.tb_OCDpos_thr_A.Scroll += new System.EventHandler(this.tb_ocd_thr_A_Scroll);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(262, 26);
            this.label15.Name = "label15";
            this.label15.Text = "pos:";
            // 
            // lbl_ocd_pos_thr_A
            // 
            this.lbl_ocd_pos_thr_A.Cursor = Cursors.Hand;
            this.lbl_ocd_pos_thr_A.Location = new Point(296, 26);
            this.lbl_ocd_pos_thr_A.Name = "lbl_ocd_pos_thr_A";
            this.lbl_ocd_pos_thr_A.Size = new Size(90, 18);
            this.lbl_ocd_pos_thr_A.Click += new System.EventHandler(this.lbl_ocd_pos_thr_A_Click);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new Point(8, 62);
            this.label40.Name = "label40";
            this.label40.Text = "OCD neg [A]";
            // 
            // tb_OCDneg_thr_A
            // 
            this.tb_OCDneg_thr_A.AutoSize = false;
            this.tb_OCDneg_thr_A.Maximum = 200;
            this.tb_OCDneg_thr_A.Minimum = 40;
            this.tb_OCDneg_thr_A.TickStyle = TickStyle.None;
            this.tb_OCDneg_thr_A.Value = 145;
            this.tb_OCDneg_thr_A.Location = new Point(85, 58);
            this.tb_OCDneg_thr_A.Name = "tb_OCDneg_thr_A";
            this.tb_OCDneg_thr_A.Size = new Size(170, 30);
            this.tb_OCDneg_thr_A.Scroll += new System.EventHandler(this.tb_ocd_thr_A_Scroll);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(262, 62);
            this.label13.Name = "label13";
            this.label13.Text = "neg:";
            // 
            // lbl_ocd_neg_thr_A
            // 
            this.lbl_ocd_neg_thr_A.Cursor = Cursors.Hand;
            this.lbl_ocd_neg_thr_A.Location = new Point(296, 62);
            this.lbl_ocd_neg_thr_A.Name = "lbl_ocd_neg_thr_A";
            this.lbl_ocd_neg_thr_A.Size = new Size(90, 18);
            this.lbl_ocd_neg_thr_A.Click += new System.EventHandler(this.lbl_ocd_neg_thr_A_Click);
            // 
            // gb_ocd_dutycycle
            // 
            this.gb_ocd_dutycycle.Controls.Add(this.label4);
            this.gb_ocd_dutycycle.Controls.Add(this.tb_OCDpos_thr);
            this.gb_ocd_dutycycle.Controls.Add(this.lbl_ocd_pos_thr_DC);
            this.gb_ocd_dutycycle.Controls.Add(this.label8);
            this.gb_ocd_dutycycle.Controls.Add(this.tb_OCDneg_thr);
            this.gb_ocd_dutycycle.Controls.Add(this.lbl_ocd_neg_thr_DC);
            this.gb_ocd_dutycycle.Location = new Point(6, 96);
            this.gb_ocd_dutycycle.Name = "gb_ocd_dutycycle";
            this.gb_ocd_dutycycle.Size = new Size(378, 78);
            this.gb_ocd_dutycycle.Text = "Duty cycle";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(6, 20);
            this.label4.Name = "label4";
            this.label4.Text = "pos";
            // 
            // tb_OCDpos_thr
            // 
            this.tb_OCDpos_thr.AutoSize = false;
            this.tb_OCDpos_thr.Maximum = 10000;
            this.tb_OCDpos_thr.Minimum = 0;
            this.tb_OCDpos_thr.TickStyle = TickStyle.None;
            this.tb_OCDpos_thr.Value = 400;
            this.tb_OCDpos_thr.Location = new Point(40, 16);
            this.tb_OCDpos_thr.Name = "tb_OCDpos_thr";
            this.tb_OCDpos_thr.Size = new Size(240, 30);
            this.tb_OCDpos_thr.Scroll += new System.EventHandler(this.tb_ocd_thr_Scroll);
            // 
            // lbl_ocd_pos_thr_DC
            // 
            this.lbl_ocd_pos_thr_DC.Cursor = Cursors.Hand;
            this.lbl_ocd_pos_thr_DC.Location = new Point(290, 20);
            this.lbl_ocd_pos_thr_DC.Name = "lbl_ocd_pos_thr_DC";
            this.lbl_ocd_pos_thr_DC.Size = new Size(80, 18);
            this.lbl_ocd_pos_thr_DC.Text = "4 %";
            this.lbl_ocd_pos_thr_DC.MouseDown += new MouseEventHandler(this.lbl_ocd_pos_thr_DC_MouseDown);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(6, 50);
            this.label8.Name = "label8";
            this.label8.Text = "neg";
            // 
            // tb_OCDneg_thr
            // 
            this.tb_OCDneg_thr.AutoSize = false;
            this.tb_OCDneg_thr.Maximum = 10000;
            this.tb_OCDneg_thr.Minimum = 0;
            this.tb_OCDneg_thr.TickStyle = TickStyle.None;
            this.tb_OCDneg_thr.Value = 1200;
            this.tb_OCDneg_thr.Location = new Point(40, 46);
            this.tb_OCDneg_thr.Name = "tb_OCDneg_thr";
            this.tb_OCDneg_thr.Size = new Size(240, 30);
            this.tb_OCDneg_thr.Scroll += new System.EventHandler(this.tb_ocd_thr_Scroll);
            // 
            // lbl_ocd_neg_thr_DC
            // 
            this.lbl_ocd_neg_thr_DC.Cursor = Cursors.Hand;
            this.lbl_ocd_neg_thr_DC.Location = new Point(290, 50);
            this.lbl_ocd_neg_thr_DC.Name = "lbl_ocd_neg_thr_DC";
            this.lbl_ocd_neg_thr_DC.Size = new Size(80, 18);
            this.lbl_ocd_neg_thr_DC.Text = "12 %";
            this.lbl_ocd_neg_thr_DC.MouseDown += new MouseEventHandler(this.lbl_ocd_neg_thr_DC_MouseDown);
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.cb_sscb_config_ZVS_EN);
            this.groupBox8.Controls.Add(this.cb_sscb_config_ZCS_EN);
            this.groupBox8.Controls.Add(this.cb_sscb_config_OCD_EN);
            this.groupBox8.Controls.Add(this.cb_sscb_config_OVT_EN);
            this.groupBox8.Controls.Add(this.cb_sscb_config_UVP_OVP_EN);
            this.groupBox8.Controls.Add(this.btn_getConfig);
            this.groupBox8.Location = new Point(6, 6);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new Size(300, 190);
            this.groupBox8.Text = "Protection";
            // 
            // cb_sscb_config_ZVS_EN
            // 
            this.cb_sscb_config_ZVS_EN.Location = new Point(12, 24);
            this.cb_sscb_config_ZVS_EN.Name = "cb_sscb_config_ZVS_EN";
            this.cb_sscb_config_ZVS_EN.Size = new Size(120, 22);
            this.cb_sscb_config_ZVS_EN.Text = "ZVS";
            this.cb_sscb_config_ZVS_EN.CheckedChanged += new System.EventHandler(this.SSCB_ConfigChanged);
            // 
            // cb_sscb_config_ZCS_EN
            // 
            this.cb_sscb_config_ZCS_EN.Location = new Point(12, 50);
            this.cb_sscb_config_ZCS_EN.Name = "cb_sscb_config_ZCS_EN";
            this.cb_sscb_config_ZCS_EN.Size = new Size(120, 22);
            this.cb_sscb_config_ZCS_EN.Text = "ZCS";
            this.cb_sscb_config_ZCS_EN.CheckedChanged += new System.EventHandler(this.SSCB_ConfigChanged);
            // 
            // cb_sscb_config_OCD_EN
            // 
            this.cb_sscb_config_OCD_EN.Checked = true;
            this.cb_sscb_config_OCD_EN.Location = new Point(12, 76);
            this.cb_sscb_config_OCD_EN.Name = "cb_sscb_config_OCD_EN";
            this.cb_sscb_config_OCD_EN.Size = new Size(120, 22);
            this.cb_sscb_config_OCD_EN.Text = "OCD";
            this.cb_sscb_config_OCD_EN.CheckedChanged += new System.EventHandler(this.cb_sscb_config_OCD_EN_CheckedChanged);
            // 
            // cb_sscb_config_OVT_EN
            // 
            this.cb_sscb_config_OVT_EN.Location = new Point(12, 102);
            this.cb_sscb_config_OVT_EN.Name = "cb_sscb_config_OVT_EN";
            this.cb_sscb_config_OVT_EN.Size = new Size(120, 22);
            this.cb_sscb_config_OVT_EN.Text = "OVT";
            this.cb_sscb_config_OVT_EN.CheckedChanged += new System.EventHandler(this.SSCB_ConfigChanged);
            // 
            // cb_sscb_config_UVP_OVP_EN
            // 
            this.cb_sscb_config_UVP_OVP_EN.Location = new Point(12, 128);
            this.cb_sscb_config_UVP_OVP_EN.Name = "cb_sscb_config_UVP_OVP_EN";
            this.cb_sscb_config_UVP_OVP_EN.Size = new Size(120, 22);
            this.cb_sscb_config_UVP_OVP_EN.Text = "UVP / OVP";
            this.cb_sscb_config_UVP_OVP_EN.CheckedChanged += new System.EventHandler(this.SSCB_ConfigChanged);
            // 
            // btn_getConfig
            // 
            this.btn_getConfig.Location = new Point(12, 154);
            this.btn_getConfig.Name = "btn_getConfig";
            this.btn_getConfig.Size = new Size(180, 28);
            this.btn_getConfig.Text = "Get Configuration";
            this.btn_getConfig.Click += new System.EventHandler(this.btn_getConfig_Click);
            // 
            // groupBox9
            // 
            this.groupBox9.Controls.Add(this.rb_mode_dc);
            this.groupBox9.Controls.Add(this.rb_mode_50Hz);
            this.groupBox9.Controls.Add(this.rb_mode_60Hz);
            this.groupBox9.Location = new Point(312, 6);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new Size(200, 110);
            this.groupBox9.Text = "Mode";
            // 
            // rb_mode_dc
            // 
            this.rb_mode_dc.Location = new Point(12, 24);
            this.rb_mode_dc.Name = "rb_mode_dc";
            this.rb_mode_dc.Size = new Size(76, 22);
            this.rb_mode_dc.Text = "DC";
            this.rb_mode_dc.CheckedChanged += new System.EventHandler(this.rb_mode_50Hz_CheckedChanged);
            // 
            // rb_mode_50Hz
            // 
            this.rb_mode_50Hz.Checked = true;
            this.rb_mode_50Hz.Location = new Point(12, 50);
            this.rb_mode_50Hz.Name = "rb_mode_50Hz";
            this.rb_mode_50Hz.Size = new Size(76, 22);
            this.rb_mode_50Hz.Text = "50 Hz";
            this.rb_mode_50Hz.CheckedChanged += new System.EventHandler(this.rb_mode_50Hz_CheckedChanged);
            // 
            // rb_mode_60Hz
            // 
            this.rb_mode_60Hz.Location = new Point(12, 76);
            this.rb_mode_60Hz.Name = "rb_mode_60Hz";
            this.rb_mode_60Hz.Size = new Size(76, 22);
            this.rb_mode_60Hz.Text = "60 Hz";
            this.rb_mode_60Hz.CheckedChanged += new System.EventHandler(this.rb_mode_50Hz_CheckedChanged);
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.label2);
            this.groupBox10.Controls.Add(this.num_param_UVP);
            this.groupBox10.Controls.Add(this.label34);
            this.groupBox10.Controls.Add(this.label33);
            this.groupBox10.Controls.Add(this.num_param_OVP);
            this.groupBox10.Controls.Add(this.label35);
            this.groupBox10.Location = new Point(518, 6);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new Size(300, 110);
            this.groupBox10.Text = "UVP / OVP";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 26);
            this.label2.Name = "label2";
            this.label2.Text = "UVP";
            // 
            // num_param_UVP
            // 
            this.num_param_UVP.DecimalPlaces = 2;
            this.num_param_UVP.Maximum = new decimal(new int[] { 65535, 0, 0, 131072 });
            this.num_param_UVP.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.num_param_UVP.Value = new decimal(new int[] { 180, 0, 0, 0 });
            this.num_param_UVP.Location = new Point(80, 24);
            this.num_param_UVP.Name = "num_param_UVP";
            this.num_param_UVP.Size = new Size(100, 20);
            this.num_param_UVP.ValueChanged += new System.EventHandler(this.SSCB_UVPConfigChanged);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new Point(186, 26);
            this.label34.Name = "label34";
            this.label34.Text = "V";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new Point(12, 60);
            this.label33.Name = "label33";
            this.label33.Text = "OVP";
            // 
            // num_param_OVP
            // 
            this.num_param_OVP.DecimalPlaces = 2;
            this.num_param_OVP.Maximum = new decimal(new int[] { 65535, 0, 0, 131072 });
            this.num_param_OVP.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.num_param_OVP.Value = new decimal(new int[] { 260, 0, 0, 0 });
            this.num_param_OVP.Location = new Point(80, 58);
            this.num_param_OVP.Name = "num_param_OVP";
            this.num_param_OVP.Size = new Size(100, 20);
            this.num_param_OVP.ValueChanged += new System.EventHandler(this.SSCB_UVPConfigChanged);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new Point(186, 60);
            this.label35.Name = "label35";
            this.label35.Text = "V";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label23);
            this.groupBox4.Controls.Add(this.num_scale_VIN);
            this.groupBox4.Controls.Add(this.label26);
            this.groupBox4.Controls.Add(this.label24);
            this.groupBox4.Controls.Add(this.num_scale_VOUT);
            this.groupBox4.Controls.Add(this.label27);
            this.groupBox4.Controls.Add(this.label25);
            this.groupBox4.Controls.Add(this.num_scale_CURR);
            this.groupBox4.Controls.Add(this.label28);
            this.groupBox4.Location = new Point(6, 202);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(300, 130);
            this.groupBox4.Text = "ADC scaling";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new Point(12, 26);
            this.label23.Name = "label23";
            this.label23.Text = "V in";
            // 
            // num_scale_VIN
            // 
            this.num_scale_VIN.DecimalPlaces = 4;
            this.num_scale_VIN.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            this.num_scale_VIN.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.num_scale_VIN.Minimum = new decimal(new int[] { 1000, 0, 0, -2147483648 });
            this.num_scale_VIN.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.num_scale_VIN.Location = new Point(90, 24);
            this.num_scale_VIN.Name = "num_scale_VIN";
            this.num_scale_VIN.Size = new Size(120, 20);
            this.num_scale_VIN.ValueChanged += new System.EventHandler(this.UpdateConfig2);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new Point(216, 26);
            this.label26.Name = "label26";
            this.label26.Text = "factor";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new Point(12, 60);
            this.label24.Name = "label24";
            this.label24.Text = "V out";
            // 
            // num_scale_VOUT
            // 
            this.num_scale_VOUT.DecimalPlaces = 4;
            this.num_scale_VOUT.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            this.num_scale_VOUT.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.num_scale_VOUT.Minimum = new decimal(new int[] { 1000, 0, 0, -2147483648 });
            this.num_scale_VOUT.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.num_scale_VOUT.Location = new Point(90, 58);
            this.num_scale_VOUT.Name = "num_scale_VOUT";
            this.num_scale_VOUT.Size = new Size(120, 20);
            this.num_scale_VOUT.ValueChanged += new System.EventHandler(this.UpdateConfig2);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new Point(216, 60);
            this.label27.Name = "label27";
            this.label27.Text = "factor";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new Point(12, 94);
            this.label25.Name = "label25";
            this.label25.Text = "Current";
            // 
            // num_scale_CURR
            // 
            this.num_scale_CURR.DecimalPlaces = 4;
            this.num_scale_CURR.Increment = new decimal(new int[] { 1, 0, 0, 196608 });
            this.num_scale_CURR.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.num_scale_CURR.Minimum = new decimal(new int[] { 1000, 0, 0, -2147483648 });
            this.num_scale_CURR.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.num_scale_CURR.Location = new Point(90, 92);
            this.num_scale_CURR.Name = "num_scale_CURR";
            this.num_scale_CURR.Size = new Size(120, 20);
            this.num_scale_CURR.ValueChanged += new System.EventHandler(this.UpdateConfig2);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new Point(216, 94);
            this.label28.Name = "label28";
            this.label28.Text = "factor";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label29);
            this.groupBox6.Controls.Add(this.num_param_tj_shutdown);
            this.groupBox6.Controls.Add(this.label31);
            this.groupBox6.Controls.Add(this.label30);
            this.groupBox6.Controls.Add(this.num_param_tj_recovery);
            this.groupBox6.Controls.Add(this.label32);
            this.groupBox6.Location = new Point(312, 122);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new Size(300, 110);
            this.groupBox6.Text = "Tj limits";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new Point(12, 26);
            this.label29.Name = "label29";
            this.label29.Text = "Shutdown";
            // 
            // num_param_tj_shutdown
            // 
            this.num_param_tj_shutdown.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.num_param_tj_shutdown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.num_param_tj_shutdown.Value = new decimal(new int[] { 150, 0, 0, 0 });
            this.num_param_tj_shutdown.Location = new Point(100, 24);
            this.num_param_tj_shutdown.Name = "num_param_tj_shutdown";
            this.num_param_tj_shutdown.Size = new Size(80, 20);
            this.num_param_tj_shutdown.ValueChanged += new System.EventHandler(this.UpdateConfig2);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new Point(186, 26);
            this.label31.Name = "label31";
            this.label31.Text = "°C";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new Point(12, 60);
            this.label30.Name = "label30";
            this.label30.Text = "Recovery";
            // 
            // num_param_tj_recovery
            // 
            this.num_param_tj_recovery.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.num_param_tj_recovery.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.num_param_tj_recovery.Value = new decimal(new int[] { 120, 0, 0, 0 });
            this.num_param_tj_recovery.Location = new Point(100, 58);
            this.num_param_tj_recovery.Name = "num_param_tj_recovery";
            this.num_param_tj_recovery.Size = new Size(80, 20);
            this.num_param_tj_recovery.ValueChanged += new System.EventHandler(this.UpdateConfig2);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new Point(186, 60);
            this.label32.Name = "label32";
            this.label32.Text = "°C";
            // 
            // btn_ADCSaveOffset
            // 
            this.btn_ADCSaveOffset.Location = new Point(6, 340);
            this.btn_ADCSaveOffset.Name = "btn_ADCSaveOffset";
            this.btn_ADCSaveOffset.Size = new Size(300, 32);
            this.btn_ADCSaveOffset.Text = "Save Config and Trip Chart to EEPROM";
            this.btn_ADCSaveOffset.Click += new System.EventHandler(this.btn_ADCSaveOffset_Click);
            // 
            // gB_RelayControl
            // 
            this.gB_RelayControl.Controls.Add(this.lbl_StatusRelay1);
            this.gB_RelayControl.Controls.Add(this.btn_rel1_on);
            this.gB_RelayControl.Controls.Add(this.btn_rel1_off);
            this.gB_RelayControl.Controls.Add(this.btn_rel1_tgl);
            this.gB_RelayControl.Controls.Add(this.lbl_StatusRelay2);
            this.gB_RelayControl.Controls.Add(this.btn_rel2_on);
            this.gB_RelayControl.Controls.Add(this.btn_rel2_off);
            this.gB_RelayControl.Controls.Add(this.btn_rel2_tgl);
            this.gB_RelayControl.Controls.Add(this.lbl_StatusRelay3);
            this.gB_RelayControl.Controls.Add(this.btn_rel3_on);
            this.gB_RelayControl.Controls.Add(this.btn_rel3_off);
            this.gB_RelayControl.Controls.Add(this.btn_rel3_tgl);
            this.gB_RelayControl.Controls.Add(this.lbl_StatusRelay4);
            this.gB_RelayControl.Controls.Add(this.btn_rel4_on);
            this.gB_RelayControl.Controls.Add(this.btn_rel4_off);
            this.gB_RelayControl.Controls.Add(this.btn_rel4_tgl);
            this.gB_RelayControl.Controls.Add(this.lbl_StatusRelay5);
            this.gB_RelayControl.Controls.Add(this.btn_rel5_on);
            this.gB_RelayControl.Controls.Add(this.btn_rel5_off);
            this.gB_RelayControl.Controls.Add(this.btn_rel5_tgl);
            this.gB_RelayControl.Controls.Add(this.lbl_StatusRelay6);
            this.gB_RelayControl.Controls.Add(this.btn_rel6_on);
            this.gB_RelayControl.Controls.Add(this.btn_rel6_off);
            this.gB_RelayControl.Controls.Add(this.btn_rel6_tgl);
            this.gB_RelayControl.Controls.Add(this.lbl_StatusRelay7);
            this.gB_RelayControl.Controls.Add(this.btn_rel7_on);
            this.gB_RelayControl.Controls.Add(this.btn_rel7_off);
            this.gB_RelayControl.Controls.Add(this.btn_rel7_tgl);
            this.gB_RelayControl.Controls.Add(this.lbl_StatusRelay8);
            this.gB_RelayControl.Controls.Add(this.btn_rel8_on);
            this.gB_RelayControl.Controls.Add(this.btn_rel8_off);
            this.gB_RelayControl.Controls.Add(this.btn_rel8_tgl);
            this.gB_RelayControl.Location = new Point(6, 6);
            this.gB_RelayControl.Name = "gB_RelayControl";
            this.gB_RelayControl.Size = new Size(420, 290);
            this.gB_RelayControl.Text = "Relays";
            // 
            // lbl_StatusRelay1
            // 
            this.lbl_StatusRelay1.BackColor = Color.DarkGray;
            this.lbl_StatusRelay1.BorderStyle = BorderStyle.FixedSingle;
            this.lbl_StatusRelay1.TextAlign = ContentAlignment.MiddleCenter;
            this.lbl_StatusRelay1.Location = new Point(10, 20);
            this.lbl_StatusRelay1.Name = "lbl_StatusRelay1";
            this.lbl_StatusRelay1.Size = new Size(80, 26);
            this.lbl_StatusRelay1.Text = "Relay 1";
            // 
            // btn_rel1_on
            // 
            this.btn_rel1_on.Location = new Point(100, 20);
            this.btn_rel1_on.Name = "btn_rel1_on";
            this.btn_rel1_on.Size = new Size(90, 26);
            this.btn_rel1_on.Text = "On";
            this.btn_rel1_on.Click += new System.EventHandler(this.btn_rel1_on_Click);
            // 
            // btn_rel1_off
            // 
            this.btn_rel1_off.Location = new Point(200, 20);
            this.btn_rel1_off.Name = "btn_rel1_off";
            this.btn_rel1_off.Size = new Size(90, 26);
            this.btn_rel1_off.Text = "Off";
            this.btn_rel1_off.Click += new System.EventHandler(this.btn_rel1_off_Click);
            // 
            // btn_rel1_tgl
            // 
            this.btn_rel1_tgl.Location = new Point(300, 20);
            this.btn_rel1_tgl.Name = "btn_rel1_tgl";
            this.btn_rel1_tgl.Size = new Size(90, 26);
            this.btn_rel1_tgl.Text = "Toggle";
            this.btn_rel1_tgl.Click += new System.EventHandler(this.btn_rel1_tgl_Click);
            // 
            // lbl_StatusRelay2
            // 
            this.lbl_StatusRelay2.BackColor = Color.DarkGray;
            this.lbl_StatusRelay2.BorderStyle = BorderStyle.FixedSingle;
            this.lbl_StatusRelay2.TextAlign = ContentAlignment.MiddleCenter;
            this.lbl_StatusRelay2.Location = new Point(10, 53);
            this.lbl_StatusRelay2.Name = "lbl_StatusRelay2";
            this.lbl_StatusRelay2.Size = new Size(80, 26);
            this.lbl_StatusRelay2.Text = "Relay 2";
            // 
            // btn_rel2_on
            // 
            this.btn_rel2_on.Location = new Point(100, 53);
            this.btn_rel2_on.Name = "btn_rel2_on";
            this.btn_rel2_on.Size = new Size(90, 26);
            this.btn_rel2_on.Text = "On";
            this.btn_rel2_on.Click += new System.EventHandler(this.btn_rel2_on_Click);
            // 
            // btn_rel2_off
            // 
            this.btn_rel2_off.Location = new Point(200, 53);
            this.btn_rel2_off.Name = "btn_rel2_off";
            this.btn_rel2_off.Size = new Size(90, 26);
            this.btn_rel2_off.Text = "Off";
            this.btn_rel2_off.Click += new System.EventHandler(this.btn_rel2_off_Click);
            // 
            // btn_rel2_tgl
            // 
            this.btn_rel2_tgl.Location = new Point(300, 53);
            this.btn_rel2_tgl.Name = "btn_rel2_tgl";
            this.btn_rel2_tgl.Size = new Size(90, 26);
            this.btn_rel2_tgl.Text = "Toggle";
            this.btn_rel2_tgl.Click += new System.EventHandler(this.btn_rel2_tgl_Click);
            // 
            // lbl_StatusRelay3
            // 
            this.lbl_StatusRelay3.BackColor = Color.DarkGray;
            this.lbl_StatusRelay3.BorderStyle = BorderStyle.FixedSingle;
            this.lbl_StatusRelay3.TextAlign = ContentAlignment.MiddleCenter;
            this.lbl_StatusRelay3.Location = new Point(10, 86);
            this.lbl_StatusRelay3.Name = "lbl_StatusRelay3";
            this.lbl_StatusRelay3.Size = new Size(80, 26);
            this.lbl_StatusRelay3.Text = "Relay 3";
            // 
            // btn_rel3_on
            // 
            this.btn_rel3_on.Location = new Point(100, 86);
            this.btn_rel3_on.Name = "btn_rel3_on";
            this.btn_rel3_on.Size = new Size(90, 26);
            this.btn_rel3_on.Text = "On";
            this.btn_rel3_on.Click += new System.EventHandler(this.btn_rel3_on_Click);
            // 
            // btn_rel3_off
            // 
            this.btn_rel3_off.Location = new Point(200, 86);
            this.btn_rel3_off.Name = "btn_rel3_off";
            this.btn_rel3_off.Size = new Size(90, 26);
            this.btn_rel3_off.Text = "Off";
            this.btn_rel3_off.Click += new System.EventHandler(this.btn_rel3_off_Click);
            // 
            // btn_rel3_tgl
            // 
            this.btn_rel3_tgl.Location = new Point(300, 86);
            this.btn_rel3_tgl.Name = "btn_rel3_tgl";
            this.btn_rel3_tgl.Size = new Size(90, 26);
            this.btn_rel3_tgl.Text = "Toggle";
            this.btn_rel3_tgl.Click += new System.EventHandler(this.btn_rel3_tgl_Click);
            // 
            // lbl_StatusRelay4
            // 
            this.lbl_StatusRelay4.BackColor = Color.DarkGray;
            this.lbl_StatusRelay4.BorderStyle = BorderStyle.FixedSingle;
            this.lbl_StatusRelay4.TextAlign = ContentAlignment.MiddleCenter;
            this.lbl_StatusRelay4.Location = new Point(10, 119);
            this.lbl_StatusRelay4.Name = "lbl_StatusRelay4";
            this.lbl_StatusRelay4.Size = new Size(80, 26);
            this.lbl_StatusRelay4.Text = "Relay 4";
            // 
            // btn_rel4_on
            // 
            this.btn_rel4_on.Location = new Point(100, 119);
            this.btn_rel4_on.Name = "btn_rel4_on";
            this.btn_rel4_on.Size = new Size(90, 26);
            this.btn_rel4_on.Text = "On";
            this.btn_rel4_on.Click += new System.EventHandler(this.btn_rel4_on_Click);
            // 
            // btn_rel4_off
            // 
            this.btn_rel4_off.Location = new Point(200, 119);
            this.btn_rel4_off.Name = "btn_rel4_off";
            this.btn_rel4_off.Size = new Size(90, 26);
            this.btn_rel4_off.Text = "Off";
            this.btn_rel4_off.Click += new System.EventHandler(this.btn_rel4_off_Click);
            // 
            // btn_rel4_tgl
            // 
            this.btn_rel4_tgl.Location = new Point(300, 119);
            this.btn_rel4_tgl.Name = "btn_rel4_tgl";
            this.btn_rel4_tgl.Size = new Size(90, 26);
            this.btn_rel4_tgl.Text = "Toggle";
            this.btn_rel4_tgl.Click += new System.EventHandler(this.btn_rel4_tgl_Click);
            // 
            // lbl_StatusRelay5
            // 
            this.lbl_StatusRelay5.BackColor = Color.DarkGray;
            this.lbl_StatusRelay5.BorderStyle = BorderStyle.FixedSingle;
            this.lbl_StatusRelay5.TextAlign = ContentAlignment.MiddleCenter;
            this.lbl_StatusRelay5.Location = new Point(10, 152);
            this.lbl_StatusRelay5.Name = "lbl_StatusRelay5";
            this.lbl_StatusRelay5.Size = new Size(80, 26);
            this.lbl_StatusRelay5.Text = "Relay 5";
            // 
            // btn_rel5_on
            // 
            this.btn_rel5_on.Location = new Point(100, 152);
            this.btn_rel5_on.Name = "btn_rel5_on";
            this.btn_rel5_on.Size = new Size(90, 26);
            this.btn_rel5_on.Text = "On";
            this.btn_rel5_on.Click += new System.EventHandler(this.btn_rel5_on_Click);
            // 
            // btn_rel5_off
            // 
            this.btn_rel5_off.Location = new Point(200, 152);
            this.btn_rel5_off.Name = "btn_rel5_off";
            this.btn_rel5_off.Size = new Size(90, 26);
            this.btn_rel5_off.Text = "Off";
            this.btn_rel5_off.Click += new System.EventHandler(this.btn_rel5_off_Click);
            // 
            // btn_rel5_tgl
            // 
            this.btn_rel5_tgl.Location = new Point(300, 152);
            this.btn_rel5_tgl.Name = "btn_rel5_tgl";
            this.btn_rel5_tgl.Size = new Size(90, 26);
            this.btn_rel5_tgl.Text = "Toggle";
            this.btn_rel5_tgl.Click += new System.EventHandler(this.btn_rel5_tgl_Click);
            // 
            // lbl_StatusRelay6
            // 
            this.lbl_StatusRelay6.BackColor = Color.DarkGray;
            this.lbl_StatusRelay6.BorderStyle = BorderStyle.FixedSingle;
            this.lbl_StatusRelay6.TextAlign = ContentAlignment.MiddleCenter;
            this.lbl_StatusRelay6.Location = new Point(10, 185);
            this.lbl_StatusRelay6.Name = "lbl_StatusRelay6";
            this.lbl_StatusRelay6.Size = new Size(80, 26);
            this.lbl_StatusRelay6.Text = "Relay 6";
            // 
            // btn_rel6_on
            // 
            this.btn_rel6_on.Location = new Point(100, 185);
            this.btn_rel6_on.Name = "btn_rel6_on";
            this.btn_rel6_on.Size = new Size(90, 26);
            this.btn_rel6_on.Text = "On";
            this.btn_rel6_on.Click += new System.EventHandler(this.btn_rel6_on_Click);
            // 
            // btn_rel6_off
            // 
            this.btn_rel6_off.Location = new Point(200, 185);
            this.btn_rel6_off.Name = "btn_rel6_off";
            this.btn_rel6_off.Size = new Size(90, 26);
            this.btn_rel6_off.Text = "Off";
            this.btn_rel6_off.Click += new System.EventHandler(this.btn_rel6_off_Click);
            // 
            // btn_rel6_tgl
            // 
            this.btn_rel6_tgl.Location = new Point(300, 185);
            this.btn_rel6_tgl.Name = "btn_rel6_tgl";
            this.btn_rel6_tgl.Size = new Size(90, 26);
            this.btn_rel6_tgl.Text = "Toggle";
            this.btn_rel6_tgl.Click += new System.EventHandler(this.btn_rel6_tgl_Click);
            // 
            // lbl_StatusRelay7
            // 
            this.lbl_StatusRelay7.BackColor = Color.DarkGray;
            this.lbl_StatusRelay7.BorderStyle = BorderStyle.FixedSingle;
            this.lbl_StatusRelay7.TextAlign = ContentAlignment.MiddleCenter;
            this.lbl_StatusRelay7.Location = new Point(10, 218);
            this.lbl_StatusRelay7.Name = "lbl_StatusRelay7";
            this.lbl_StatusRelay7.Size = new Size(80, 26);
            this.lbl_StatusRelay7.Text = "Relay 7";
            // 
            // btn_rel7_on
            // 
            this.btn_rel7_on.Location = new Point(100, 218);
            this.btn_rel7_on.Name = "btn_rel7_on";
            this.btn_rel7_on.Size = new Size(90, 26);
            this.btn_rel7_on.Text = "On";
            this.btn_rel7_on.Click += new System.EventHandler(this.btn_rel7_on_Click);
            // 
            // btn_rel7_off
            // 
            this.btn_rel7_off.Location = new Point(200, 218);
            this.btn_rel7_off.Name = "btn_rel7_off";
            this.btn_rel7_off.Size = new Size(90, 26);
            this.btn_rel7_off.Text = "Off";
            this.btn_rel7_off.Click += new System.EventHandler(this.btn_rel7_off_Click);
            // 
            // btn_rel7_tgl
            // 
            this.btn_rel7_tgl.Location = new Point(300, 218);
            this.btn_rel7_tgl.Name = "btn_rel7_tgl";
            this.btn_rel7_tgl.Size = new Size(90, 26);
            this.btn_rel7_tgl.Text = "Toggle";
            this.btn_rel7_tgl.Click += new System.EventHandler(this.btn_rel7_tgl_Click);
            // 
            // lbl_StatusRelay8
            // 
            this.lbl_StatusRelay8.BackColor = Color.DarkGray;
            this.lbl_StatusRelay8.BorderStyle = BorderStyle.FixedSingle;
            this.lbl_StatusRelay8.TextAlign = ContentAlignment.MiddleCenter;
            this.lbl_StatusRelay8.Location = new Point(10, 251);
            this.lbl_StatusRelay8.Name = "lbl_StatusRelay8";
            this.lbl_StatusRelay8.Size = new Size(80, 26);
            this.lbl_StatusRelay8.Text = "Relay 8";
            // 
            // btn_rel8_on
            // 
            this.btn_rel8_on.Location = new Point(100, 251);
            this.btn_rel8_on.Name = "btn_rel8_on";
            this.btn_rel8_on.Size = new Size(90, 26);
            this.btn_rel8_on.Text = "On";
            this.btn_rel8_on.Click += new System.EventHandler(this.btn_rel8_on_Click);
            // 
            // btn_rel8_off
            // 
            this.btn_rel8_off.Location = new Point(200, 251);
            this.btn_rel8_off.Name = "btn_rel8_off";
            this.btn_rel8_off.Size = new Size(90, 26);
            this.btn_rel8_off.Text = "Off";
            this.btn_rel8_off.Click += new System.EventHandler(this.btn_rel8_off_Click);
            // 
            // btn_rel8_tgl
            // 
            this.btn_rel8_tgl.Location = new Point(300, 251);
            this.btn_rel8_tgl.Name = "btn_rel8_tgl";
            this.btn_rel8_tgl.Size = new Size(90, 26);
            this.btn_rel8_tgl.Text = "Toggle";
            this.btn_rel8_tgl.Click += new System.EventHandler(this.btn_rel8_tgl_Click);
            // 
            // gB_LEDControl
            // 
            this.gB_LEDControl.Controls.Add(this.tb_rgb_r);
            this.gB_LEDControl.Controls.Add(this.tb_rgb_g);
            this.gB_LEDControl.Controls.Add(this.tb_rgb_b);
            this.gB_LEDControl.Controls.Add(this.lbl_color);
            this.gB_LEDControl.Controls.Add(this.btn_color1);
            this.gB_LEDControl.Controls.Add(this.btn_setBGcolor);
            this.gB_LEDControl.Controls.Add(this.btn_color_inc);
            this.gB_LEDControl.Controls.Add(this.label10);
            this.gB_LEDControl.Controls.Add(this.tb_animSpeed);
            this.gB_LEDControl.Location = new Point(432, 6);
            this.gB_LEDControl.Name = "gB_LEDControl";
            this.gB_LEDControl.Size = new Size(420, 230);
            this.gB_LEDControl.Text = "LED";
            // 
            // tb_rgb_r
            // 
            this.tb_rgb_r.AutoSize = false;
            this.tb_rgb_r.Maximum = 255;
            this.tb_rgb_r.Minimum = 0;
            this.tb_rgb_r.TickStyle = TickStyle.None;
            this.tb_rgb_r.Value = 0;
            this.tb_rgb_r.Location = new Point(10, 20);
            this.tb_rgb_r.Name = "tb_rgb_r";
            this.tb_rgb_r.Size = new Size(250, 30);
            this.tb_rgb_r.Scroll += new System.EventHandler(this.tb_rgb_r_Scroll);
            // 
            // tb_rgb_g
            // 
            this.tb_rgb_g.AutoSize = false;
            this.tb_rgb_g.Maximum = 255;
            this.tb_rgb_g.Minimum = 0;
            this.tb_rgb_g.TickStyle = TickStyle.None;
            this.tb_rgb_g.Value = 0;
            this.tb_rgb_g.Location = new Point(10, 55);
            this.tb_rgb_g.Name = "tb_rgb_g";
            this.tb_rgb_g.Size = new Size(250, 30);
            this.tb_rgb_g.Scroll += new System.EventHandler(this.tb_rgb_r_Scroll);
            // 
            // tb_rgb_b
            // 
            this.tb_rgb_b.AutoSize = false;
            this.tb_rgb_b.Maximum = 255;
            this.tb_rgb_b.Minimum = 0;
            this.tb_rgb_b.TickStyle = TickStyle.None;
            this.tb_rgb_b.Value = 0;
            this.tb_rgb_b.Location = new Point(10, 90);
            this.tb_rgb_b.Name = "tb_rgb_b";
            this.tb_rgb_b.Size = new Size(250, 30);
            this.tb_rgb_b.Scroll += new System.EventHandler(this.tb_rgb_r_Scroll);
            // 
            // lbl_color
            // 
            this.lbl_color.BackColor = Color.Black;
            this.lbl_color.ForeColor = Color.White;
            this.lbl_color.TextAlign = ContentAlignment.MiddleCenter;
            this.lbl_color.Location = new Point(270, 20);
            this.lbl_color.Name = "lbl_color";
            this.lbl_color.Size = new Size(140, 60);
            this.lbl_color.Text = "#000000";
            // 
            // btn_color1
            // 
            this.btn_color1.Location = new Point(270, 90);
            this.btn_color1.Name = "btn_color1";
            this.btn_color1.Size = new Size(65, 26);
            this.btn_color1.Text = "Black";
            this.btn_color1.Click += new System.EventHandler(this.btn_color1_Click);
            // 
            // btn_setBGcolor
            // 
            this.btn_setBGcolor.Location = new Point(345, 90);
            this.btn_setBGcolor.Name = "btn_setBGcolor";
            this.btn_setBGcolor.Size = new Size(65, 26);
            this.btn_setBGcolor.Text = "Set";
            this.btn_setBGcolor.Click += new System.EventHandler(this.btn_setBGcolor_Click);
            // 
            // btn_color_inc
            // 
            this.btn_color_inc.Location = new Point(270, 122);
            this.btn_color_inc.Name = "btn_color_inc";
            this.btn_color_inc.Size = new Size(140, 26);
            this.btn_color_inc.Text = "Increment";
            this.btn_color_inc.Click += new System.EventHandler(this.btn_color_inc_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(10, 130);
            this.label10.Name = "label10";
            this.label10.Text = "Animation speed";
            // 
            // tb_animSpeed
            // 
            this.tb_animSpeed.AutoSize = false;
            this.tb_animSpeed.Maximum = 255;
            this.tb_animSpeed.Minimum = 0;
            this.tb_animSpeed.TickStyle = TickStyle.None;
            this.tb_animSpeed.Value = 0;
            this.tb_animSpeed.Location = new Point(10, 150);
            this.tb_animSpeed.Name = "tb_animSpeed";
            this.tb_animSpeed.Size = new Size(250, 30);
            this.tb_animSpeed.Scroll += new System.EventHandler(this.tb_animSpeed_Scroll);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btn_tradeshow_on);
            this.groupBox2.Controls.Add(this.btn_tradeshow_off);
            this.groupBox2.Controls.Add(this.btn_tradeshowmoderelax);
            this.groupBox2.Location = new Point(432, 242);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(420, 60);
            this.groupBox2.Text = "Tradeshow Mode";
            // 
            // btn_tradeshow_on
            // 
            this.btn_tradeshow_on.Location = new Point(10, 22);
            this.btn_tradeshow_on.Name = "btn_tradeshow_on";
            this.btn_tradeshow_on.Size = new Size(120, 28);
            this.btn_tradeshow_on.Text = "On";
            this.btn_tradeshow_on.Click += new System.EventHandler(this.btn_tradeshow_on_Click);
            // 
            // btn_tradeshow_off
            // 
            this.btn_tradeshow_off.Location = new Point(140, 22);
            this.btn_tradeshow_off.Name = "btn_tradeshow_off";
            this.btn_tradeshow_off.Size = new Size(120, 28);
            this.btn_tradeshow_off.Text = "Off";
            this.btn_tradeshow_off.Click += new System.EventHandler(this.btn_tradeshow_off_Click);
            // 
            // btn_tradeshowmoderelax
            // 
            this.btn_tradeshowmoderelax.Location = new Point(270, 22);
            this.btn_tradeshowmoderelax.Name = "btn_tradeshowmoderelax";
            this.btn_tradeshowmoderelax.Size = new Size(120, 28);
            this.btn_tradeshowmoderelax.Text = "Relax";
            this.btn_tradeshowmoderelax.Click += new System.EventHandler(this.btn_tradeshowmoderelax_Click);
            // 
            // btn_xmas_onoff
            // 
            this.btn_xmas_onoff.Image = global::SSCB_Demo.Properties.Resources.tree_light_off;
            this.btn_xmas_onoff.TextImageRelation = TextImageRelation.ImageAboveText;
            this.btn_xmas_onoff.Location = new Point(432, 310);
            this.btn_xmas_onoff.Name = "btn_xmas_onoff";
            this.btn_xmas_onoff.Size = new Size(100, 120);
            this.btn_xmas_onoff.Text = "Xmas";
            this.btn_xmas_onoff.Click += new System.EventHandler(this.btn_xmas_onoff_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.SetToolTip(this.lbl_ocd_pos_thr_DC, "Click to type a duty cycle, right-click to reset");
            this.toolTip1.SetToolTip(this.lbl_ocd_neg_thr_DC, "Click to type a duty cycle, right-click to reset");
            this.toolTip1.SetToolTip(this.lbl_ocd_pos_thr_A, "Click to type a threshold in A");
            this.toolTip1.SetToolTip(this.lbl_ocd_neg_thr_A, "Click to type a threshold in A");
            // 
            // timer_periodic
            // 
            this.timer_periodic.Mode = Multimedia.TimerMode.Periodic;
            this.timer_periodic.Period = 100;
            this.timer_periodic.Tick += new System.EventHandler(this.timer_periodic_Tick);
            // 
            // Main
            // 
            this.ClientSize = new Size(1400, 900);
            this.Controls.Add(this.groupBox18);
            this.Controls.Add(this.gb_usb_connect);
            this.Controls.Add(this.gb_bluetooth_connect);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.btn_showgraph);
            this.Controls.Add(this.btn_updateWindow);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.lb_log);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.gb_testcommands);
            this.Controls.Add(this.lbl_communication);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.tabControl1);
            this.Name = "Main";
            this.Text = "SSR Device";
            this.FormClosing += new FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Resize += new System.EventHandler(this.Main_Resize);
            this.Resize += new System.EventHandler(this.Main_Resize_1);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_VIN_avg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_VOUT_avg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_curr_avg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridAmeasVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_trip_ibreak)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_trip_ibreak)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_trip_overdrive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_trip_overdrive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_trip_intbreak)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_trip_intbreak)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_trip_RMS_fast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_trip_RMSfast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_trip_RMS_slow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_trip_RMSslow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_trip_RMSslow_duration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_OCDpos_thr_A)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_OCDneg_thr_A)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_OCDpos_thr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_OCDneg_thr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_param_UVP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_param_OVP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_scale_VIN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_scale_VOUT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_scale_CURR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_param_tj_shutdown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_param_tj_recovery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_rgb_r)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_rgb_g)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_rgb_b)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_animSpeed)).EndInit();
            this.groupBox18.ResumeLayout(false);
            this.groupBox18.PerformLayout();
            this.gb_usb_connect.ResumeLayout(false);
            this.gb_usb_connect.PerformLayout();
            this.gb_bluetooth_connect.ResumeLayout(false);
            this.gb_bluetooth_connect.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.gb_testcommands.ResumeLayout(false);
            this.gb_testcommands.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tab_sscb1.ResumeLayout(false);
            this.tab_sscb1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gb_dimming.ResumeLayout(false);
            this.gb_dimming.PerformLayout();
            this.gb_ocd_dutycycle.ResumeLayout(false);
            this.gb_ocd_dutycycle.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.gB_RelayControl.ResumeLayout(false);
            this.gB_RelayControl.PerformLayout();
            this.gB_LEDControl.ResumeLayout(false);
            this.gB_LEDControl.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
