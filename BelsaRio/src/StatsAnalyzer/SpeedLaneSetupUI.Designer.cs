using System.Drawing;
using System.Windows.Forms;

namespace BelsaRio.StatsAnalyzer
{
    partial class SpeedLaneSetupUI
    {
        /// <summary>
        /// Builds the controls that the code of this class reads, sets or handles, one tab per area,
        /// each laid out as captioned rows in group boxes. Save, Photo and Video sit below the tabs.
        /// comboBoxUnits and checkBoxDoUserLogin get their handlers from InitGUI; the user buttons
        /// are made there too.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();

            // Detection and units
            this.comboBoxUnits = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            this.trackBarSpeedLane300ST = new TrackBar { Minimum = 0, Maximum = 100, TickFrequency = 10, Width = 200 };
            this.trackBarSpeedLane300ST.Scroll += new System.EventHandler(this.trackBarSpeedLane300ST_Scroll);
            this.numUpDnSpeedLaneST = Num(0, 100);
            this.numUpDnSpeedLaneST.ValueChanged += new System.EventHandler(this.numUpDnSpeedLaneST_ValueChanged);
            this.numUpDnSpeedLaneCTCmin = Num(0, 546);
            this.numUpDnSpeedLaneCTCsec = Num(0, 59);
            this.buttonBgc = Btn("Set Background Clutter", this.buttonBgc_Click);
            this.radioSpeedLaneMaxRange = new RadioButton { Text = "Maximum range", AutoSize = true };
            this.radioSpeedLaneMinSetback = new RadioButton { Text = "Minimum setback", AutoSize = true };
            this.label48 = new Label { Text = "(zero setback)", AutoSize = true };
            this.numUpDnSpeedBinWidth = Num(0, 255);
            this.labelSpeedUnits = new Label { AutoSize = true };
            this.numericUpDownBN = Num(0, short.MaxValue);
            this.numUpDnDecimation = Num(0, short.MaxValue);
            this.groupBox1 = Group("Units", Grid("Speed units", this.comboBoxUnits));
            this.groupBox2_pd300 = Group("Sensitivity (ST)", Grid(this.trackBarSpeedLane300ST, this.numUpDnSpeedLaneST));
            this.groupBox3_pd300 = Group("Clutter time constant (TC)", Grid("Minutes", this.numUpDnSpeedLaneCTCmin, "Seconds", this.numUpDnSpeedLaneCTCsec));
            this.groupBox30_pd300 = Group("Background clutter", Grid(this.buttonBgc, null));
            this.groupBox12 = Group("Operating mode", Grid(this.radioSpeedLaneMaxRange, null, this.radioSpeedLaneMinSetback, this.label48));
            this.groupBox11 = Group("Speed data", Grid("Speed bin width (SB)", Grid(this.numUpDnSpeedBinWidth, this.labelSpeedUnits),
                                                       "Bins (BN)", this.numericUpDownBN, "Decimation (DM)", this.numUpDnDecimation));
            this.tabPageDetAndUnits = Page("Detection and Units", this.groupBox1, this.groupBox2_pd300, this.groupBox3_pd300, this.groupBox30_pd300, this.groupBox12, this.groupBox11);

            // Serial
            this.comboBoxPRIBaud = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            this.radioRS232 = new RadioButton { Text = "RS232", AutoSize = true };
            this.radioRS422 = new RadioButton { Text = "RS422 (full duplex)", AutoSize = true };
            this.radioRS485 = new RadioButton { Text = "RS485 (half duplex)", AutoSize = true };
            this.checkBoxRS485TermEn = new CheckBox { Text = "RS485/RS422 termination", AutoSize = true };
            this.checkBoxRTSCTSEn = new CheckBox { Text = "RS232 RTS/CTS flow control", AutoSize = true };
            this.groupBox3 = Group("Primary port", Grid("Baud rate", this.comboBoxPRIBaud));
            this.groupBoxSerialInterface = Group("Interface", Grid(this.radioRS232, this.checkBoxRTSCTSEn, this.radioRS422, null, this.radioRS485, this.checkBoxRS485TermEn));
            this.tabPageSerialAndBlue = Page("Serial", this.groupBox3, this.groupBoxSerialInterface);

            // Network
            this.textBoxHostName = new TextBox { Width = 160 };
            this.labelAvahiname = new Label { AutoSize = true };
            this.radioIPviaDHCP = new RadioButton { Text = "DHCP", AutoSize = true };
            this.radioStaticIP = new RadioButton { Text = "Static IP", AutoSize = true };
            this.radioStaticIP.CheckedChanged += new System.EventHandler(this.radioStaticIP_CheckedChanged);
            this.textBoxIP = new TextBox { Width = 160 };
            this.textBoxNetMask = new TextBox { Width = 160 };
            this.textBoxGW = new TextBox { Width = 160 };
            this.textBoxDNS = new TextBox { Width = 160 };
            this.textBoxAPN = new TextBox { Width = 160 };
            this.textBoxPPPUser = new TextBox { Width = 160 };
            this.textBoxPPPPass = new TextBox { Width = 160, UseSystemPasswordChar = true };
            this.checkBoxPppDebug = new CheckBox { Text = "PPP debug", AutoSize = true };
            this.checkBoxMdmEnable = new CheckBox { Text = "Modem enabled", AutoSize = true };
            this.checkBoxMdmPwr = new CheckBox { Text = "Modem off between calls", AutoSize = true };
            this.labelCallIterval = new Label { Text = "Call interval", AutoSize = true };
            this.numericUpDownCallIvl = Num(0, short.MaxValue);
            this.labelCallIvlMinutes = new Label { Text = "minutes", AutoSize = true };
            this.textBoxServerName = new TextBox { Width = 160 };
            this.textBoxServerPort = new TextBox { Width = 80 };
            this.buttonReqServerAct = Btn("Request Server Account", this.buttonReqServerAct_Click);
            this.cbServerConnectionWatchdog = new CheckBox { Text = "Server connection watchdog (RO)", AutoSize = true };
            this.cbServerConnectionWatchdog.CheckedChanged += new System.EventHandler(this.CbServerConnectionWatchdog_CheckedChanged);
            this.numericUpDownTimeoutRO = Num(0, 100);
            this.groupBox27 = Group("Host name", Grid("Host name", this.textBoxHostName, "Current name", this.labelAvahiname));
            this.groupBox5 = Group("IP address", Grid(this.radioIPviaDHCP, this.radioStaticIP, "IP address", this.textBoxIP, "Net mask", this.textBoxNetMask,
                                                      "Gateway", this.textBoxGW, "DNS", this.textBoxDNS));
            this.groupBoxGPRS = Group("Cellular modem", Grid("APN", this.textBoxAPN, "PPP user", this.textBoxPPPUser, "PPP password", this.textBoxPPPPass,
                                                             this.checkBoxPppDebug, null, this.checkBoxMdmEnable, this.checkBoxMdmPwr,
                                                             this.labelCallIterval, Grid(this.numericUpDownCallIvl, this.labelCallIvlMinutes)));
            this.groupBoxServer = Group("Server", Grid("Server", this.textBoxServerName, "Port", this.textBoxServerPort, this.buttonReqServerAct, null,
                                                       this.cbServerConnectionWatchdog, this.numericUpDownTimeoutRO));
            this.tabPageEthernet = Page("Network", this.groupBox27, this.groupBox5, this.groupBoxGPRS, this.groupBoxServer);

            // Advanced
            this.cbRejectOutsideLane = new CheckBox { Text = "Reject targets outside the lanes", AutoSize = true };
            this.cbRejectOppositeDir = new CheckBox { Text = "Reject targets going the wrong way", AutoSize = true };
            this.cbRejectSecondarySameLane = new CheckBox { Text = "Reject a second target in the same lane", AutoSize = true };
            this.numUpDnMV = Num(0, short.MaxValue);
            this.numUpDnOM = Num(0, short.MaxValue);
            this.btnReadVTpitchRoll = Btn("Read", this.btnVTpitchRoll_Click);
            this.labelDegC = new Label { AutoSize = true };
            this.labelVin = new Label { AutoSize = true };
            this.labelPitch = new Label { AutoSize = true };
            this.labelRoll = new Label { AutoSize = true };
            this.labelCustomerId = new Label { Text = "Customer ID", AutoSize = true };
            this.numericUpDownCustomerId = Num(0, ushort.MaxValue);
            this.groupBox2 = Group("Multipath rejection", Grid(this.cbRejectOutsideLane, null, this.cbRejectOppositeDir, null, this.cbRejectSecondarySameLane, null));
            this.groupBoxMinVehAvgSpeed = Group("Average speed", Grid("Minimum vehicles (MV)", this.numUpDnMV, "OM", this.numUpDnOM));
            this.groupBox6 = Group("Temperature, voltage, pitch and roll", Grid("Temperature", this.labelDegC, "Input voltage", this.labelVin,
                                                                                "Pitch", this.labelPitch, "Roll", this.labelRoll, this.btnReadVTpitchRoll, null));
            this.groupBox8 = Group("Customer", Grid(this.labelCustomerId, this.numericUpDownCustomerId));
            this.tabPageAdvanced = Page("Advanced", this.groupBox2, this.groupBoxMinVehAvgSpeed, this.groupBox6, this.groupBox8);

            // Hardware I/O: taken out again by the constructor.
            this.tabPageHWIO = Page("HW I/O");

            // Camera
            this.cbDVRen = new CheckBox { Text = "Record video (DVR)", AutoSize = true };
            this.comboBoxDVRresFps = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            this.comboBoxDVRresFps.Items.Add("Default");
            this.labelRecordingTimeHrs = new Label { AutoSize = true };
            this.buttonDownloadVideo = Btn("Download Video", this.buttonDownloadVideo_Click);
            this.checkBox38 = new CheckBox { Text = "Scheduled recording", AutoSize = true };
            this.checkBox38.CheckedChanged += new System.EventHandler(this.checkBox38_CheckedChanged);
            this.groupBox10 = Group("Video recording", Grid(this.cbDVRen, null, "Resolution / frame rate", this.comboBoxDVRresFps,
                                                            "Recording time (hours)", this.labelRecordingTimeHrs, this.buttonDownloadVideo, null));
            this.groupBoxDVRSchedule = Group("Recording schedule", Grid(this.checkBox38, null));
            this.tabPageCamera = Page("Camera", this.groupBox10, this.groupBoxDVRSchedule);

            // Users
            this.checkBoxDoUserLogin = new CheckBox { Text = "Require user login", AutoSize = true, Dock = DockStyle.Top };
            this.flowPanelUsers = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            this.groupBoxUsers = new GroupBox { Text = "Users", Dock = DockStyle.Fill };
            this.groupBoxUsers.Controls.Add(this.flowPanelUsers);
            this.tabPageUsers = new TabPage("Users");
            this.tabPageUsers.Controls.Add(this.groupBoxUsers);
            this.tabPageUsers.Controls.Add(this.checkBoxDoUserLogin);

            // Vehicle classes
            this.vehicleClassUserCtrl1 = new VehicleClassUserCtrl { Dock = DockStyle.Fill };
            this.tabPageClass = new TabPage("Vehicle Classes");
            this.tabPageClass.Controls.Add(this.vehicleClassUserCtrl1);

            // RTMS
            this.checkBoxRtmsEnable = new CheckBox { Text = "RTMS output", AutoSize = true };
            this.checkBoxRtmsEnable.CheckedChanged += new System.EventHandler(this.checkBoxRtmsEnable_CheckedChanged);
            this.numericUpDownRtmsID = Num(0, short.MaxValue);
            this.numericUpDownRtmsMsgPeriod = Num(0, short.MaxValue);
            this.checkBoxRtmsGap = new CheckBox { Text = "Gap", AutoSize = true };
            this.checkBoxRtmsGap.CheckedChanged += new System.EventHandler(this.checkBoxRtmsGap_CheckedChanged);
            this.labelRtmsGapWarn = new Label { Text = "Gap is sent in the message.", AutoSize = true, Visible = false };
            this.checkBoxRtmsHeadway = new CheckBox { Text = "Headway", AutoSize = true };
            this.checkBoxRtmsSpeed85 = new CheckBox { Text = "85th percentile speed", AutoSize = true };
            this.checkBoxRtmsRealTimeClock = new CheckBox { Text = "Real-time clock", AutoSize = true };
            this.checkBoxRtmsDebug = new CheckBox { Text = "Debug", AutoSize = true };
            this.radioButtonRtmsClass2 = new RadioButton { Text = "2 classes", AutoSize = true };
            this.radioButtonRtmsClass4 = new RadioButton { Text = "4 classes", AutoSize = true };
            this.radioButtonRtmsClass6 = new RadioButton { Text = "6 classes", AutoSize = true };
            this.groupBoxRtmsClasses = Group("Vehicle classes", Grid(this.radioButtonRtmsClass2, this.radioButtonRtmsClass4, this.radioButtonRtmsClass6, null));
            this.groupBoxRtmsMsgComp = Group("Message contents", Grid(this.checkBoxRtmsGap, this.labelRtmsGapWarn, this.checkBoxRtmsHeadway, null,
                                                                      this.checkBoxRtmsSpeed85, null, this.checkBoxRtmsRealTimeClock, null,
                                                                      this.checkBoxRtmsDebug, null, this.groupBoxRtmsClasses, null));
            this.tabPageRtms = Page("RTMS", Group("RTMS", Grid(this.checkBoxRtmsEnable, null, "RTMS ID", this.numericUpDownRtmsID,
                                                               "Message period", this.numericUpDownRtmsMsgPeriod)), this.groupBoxRtmsMsgComp);

            // Data scaling: one speed and one occupancy factor per lane.
            NumericUpDown[] speedScales = new NumericUpDown[8];
            NumericUpDown[] occupancyScales = new NumericUpDown[8];
            TableLayoutPanel scales = new TableLayoutPanel { ColumnCount = 3, AutoSize = true };
            scales.Controls.AddRange(new Control[] { new Label { Text = "Lane", AutoSize = true }, new Label { Text = "Speed factor", AutoSize = true }, new Label { Text = "Occupancy factor", AutoSize = true } });
            for (int i = 0; i < 8; i++)
            {
                speedScales[i] = ScaleFactor();
                occupancyScales[i] = ScaleFactor();
                scales.Controls.Add(new Label { Text = (i + 1).ToString(), AutoSize = true });
                scales.Controls.Add(speedScales[i]);
                scales.Controls.Add(occupancyScales[i]);
            }
            this.numericUpDownSpeedScale1 = speedScales[0];
            this.numericUpDownSpeedScale2 = speedScales[1];
            this.numericUpDownSpeedScale3 = speedScales[2];
            this.numericUpDownSpeedScale4 = speedScales[3];
            this.numericUpDownSpeedScale5 = speedScales[4];
            this.numericUpDownSpeedScale6 = speedScales[5];
            this.numericUpDownSpeedScale7 = speedScales[6];
            this.numericUpDownSpeedScale8 = speedScales[7];
            this.numericUpDownOccupancyScale1 = occupancyScales[0];
            this.numericUpDownOccupancyScale2 = occupancyScales[1];
            this.numericUpDownOccupancyScale3 = occupancyScales[2];
            this.numericUpDownOccupancyScale4 = occupancyScales[3];
            this.numericUpDownOccupancyScale5 = occupancyScales[4];
            this.numericUpDownOccupancyScale6 = occupancyScales[5];
            this.numericUpDownOccupancyScale7 = occupancyScales[6];
            this.numericUpDownOccupancyScale8 = occupancyScales[7];
            this.buttonDataScaleReset = Btn("Reset All to 1.00", this.buttonDataScaleReset_Click);
            this.tabPageDataScaling = Page("Data Scaling", Group("Scale factors", scales), this.buttonDataScaleReset);

            // Diagnostics
            this.btnNetworkDiags = Btn("Network Diagnostics", this.btnNetworkDiags_Click);
            this.textBoxPing = new TextBox { Width = 200 };
            this.buttonPing = Btn("Ping", this.buttonPing_Click);
            this.rtBoxASCIIout = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true };
            FlowLayoutPanel diagButtons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            diagButtons.Controls.AddRange(new Control[] { this.btnNetworkDiags, this.textBoxPing, this.buttonPing });
            this.tabPageDiags = new TabPage("Diagnostics");
            this.tabPageDiags.Controls.Add(this.rtBoxASCIIout);
            this.tabPageDiags.Controls.Add(diagButtons);

            this.tabControl1 = new TabControl { Dock = DockStyle.Fill };
            this.tabControl1.TabPages.AddRange(new TabPage[] { this.tabPageDetAndUnits, this.tabPageSerialAndBlue, this.tabPageEthernet, this.tabPageAdvanced,
                this.tabPageHWIO, this.tabPageCamera, this.tabPageUsers, this.tabPageClass, this.tabPageRtms, this.tabPageDataScaling, this.tabPageDiags });

            // Buttons below the tabs
            this.buttonSave = Btn("Save", this.buttonSave_Click);
            this.buttonPhoto = Btn("Photo", this.buttonPhoto_Click);
            this.buttonVideo = Btn("Video", this.buttonVideo_Click);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Fill };
            buttons.Controls.AddRange(new Control[] { this.buttonSave, this.buttonPhoto, this.buttonVideo });
            this.splitContainer1 = new SplitContainer { Orientation = Orientation.Horizontal, FixedPanel = FixedPanel.Panel2, Size = new Size(820, 600) };
            this.splitContainer1.SplitterDistance = 555;
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Panel1.Controls.Add(this.tabControl1);
            this.splitContainer1.Panel2.Controls.Add(buttons);

            this.Controls.Add(this.splitContainer1);
            this.Name = "SpeedLaneSetupUI";
            this.Size = new Size(820, 600);
            this.ResumeLayout(false);
        }

        private static NumericUpDown Num(decimal min, decimal max)
        {
            return new NumericUpDown { Minimum = min, Maximum = max, Width = 80 };
        }

        /// <summary>A scale factor shown with two decimals; the radar keeps it in hundredths.</summary>
        private static NumericUpDown ScaleFactor()
        {
            return new NumericUpDown { Minimum = 0, Maximum = 327.67M, DecimalPlaces = 2, Increment = 0.01M, Value = 1.0M, Width = 80 };
        }

        private static Button Btn(string text, System.EventHandler click)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Rows of two cells, filled left to right: a string becomes a caption, null leaves the
        /// cell empty.
        /// </summary>
        private static TableLayoutPanel Grid(params object[] cells)
        {
            TableLayoutPanel grid = new TableLayoutPanel { ColumnCount = 2, RowCount = (cells.Length + 1) / 2, AutoSize = true };
            for (int i = 0; i < grid.RowCount; i++)
            {
                grid.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            }
            foreach (object cell in cells)
            {
                Control control = cell as Control ?? new Label { Text = (string)cell ?? string.Empty, AutoSize = true };
                control.Anchor = AnchorStyles.Left;
                grid.Controls.Add(control);
            }
            return grid;
        }

        /// <summary>
        /// A group box sized to its content and its caption, and widened or deepened with the content
        /// when the code fills a caption there (the speed unit; the temperature, voltage, pitch and
        /// roll read from the radar).
        /// </summary>
        private static GroupBox Group(string text, Control content)
        {
            GroupBox box = new GroupBox { Text = text };
            Size size = content.GetPreferredSize(Size.Empty);
            box.Size = new Size(System.Math.Max(size.Width + 12, TextRenderer.MeasureText(text, box.Font).Width + 16), size.Height + 25);
            content.Dock = DockStyle.Fill;
            box.Controls.Add(content);
            content.Layout += delegate
            {
                Size now = content.GetPreferredSize(Size.Empty);
                box.Size = new Size(System.Math.Max(box.Width, now.Width + 12), System.Math.Max(box.Height, now.Height + 25));
            };
            return box;
        }

        private static TabPage Page(string text, params Control[] content)
        {
            TabPage page = new TabPage(text);
            FlowLayoutPanel flow = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            flow.Controls.AddRange(content);
            page.Controls.Add(flow);
            return page;
        }
    }
}
