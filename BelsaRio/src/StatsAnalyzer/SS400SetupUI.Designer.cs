namespace BelsaRio.StatsAnalyzer
{
    partial class SS400SetupUI
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SS400SetupUI));
            this.tabControlRadarSetup = new System.Windows.Forms.TabControl();
            this.tabPagePNL10DispSetup = new System.Windows.Forms.TabPage();
            this.groupBoxDispSetup = new System.Windows.Forms.GroupBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.radioButtonP10CheckLimits = new System.Windows.Forms.RadioButton();
            this.radioButtonP10AdjustLimits = new System.Windows.Forms.RadioButton();
            this.buttonP10ShowLimitsTable = new System.Windows.Forms.Button();
            this.radioButtonNoGangSpeed = new System.Windows.Forms.RadioButton();
            this.numericUpDownP10SI = new System.Windows.Forms.NumericUpDown();
            this.radioButtonGangSpeeds = new System.Windows.Forms.RadioButton();
            this.label24 = new System.Windows.Forms.Label();
            this.checkBoxP10RotaryEn = new System.Windows.Forms.CheckBox();
            this.numericUpDownP10SwPos = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.zzzzRangeBarP10 = new Zzzz.ZzzzRangeBar();
            this.groupBoxPNL10DispOptions = new System.Windows.Forms.GroupBox();
            this.radioButtonGoBattery = new System.Windows.Forms.RadioButton();
            this.radioButtonGoBright = new System.Windows.Forms.RadioButton();
            this.groupBoxPNL10Strobe = new System.Windows.Forms.GroupBox();
            this.radioButtonSteadyStrobe = new System.Windows.Forms.RadioButton();
            this.radioButtonBlinkStrobe = new System.Windows.Forms.RadioButton();
            this.checkBoxStrobeHI = new System.Windows.Forms.CheckBox();
            this.checkBoxStrobeSP = new System.Windows.Forms.CheckBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.tabPageDetAndUnits = new System.Windows.Forms.TabPage();
            this.groundSpeedCorrectionOptionsgroupBox = new System.Windows.Forms.GroupBox();
            this.rearFacingRadioButton = new System.Windows.Forms.RadioButton();
            this.forwardFacingRadioButton = new System.Windows.Forms.RadioButton();
            this.groundSpeedStrictCorrectionCheckBox = new System.Windows.Forms.CheckBox();
            this.groundSpeedTrackingModegroupBox = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groundSpeedTrackingModeComboBox = new System.Windows.Forms.ComboBox();
            this.groupBoxSlowFlt = new System.Windows.Forms.GroupBox();
            this.checkBoxExtraFiltEn = new System.Windows.Forms.CheckBox();
            this.groupBoxRadarConfigSpeedLimits = new System.Windows.Forms.GroupBox();
            this.label51 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.rangeBarRadarLimits = new Zzzz.ZzzzRangeBar();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.radioButtonSS = new System.Windows.Forms.RadioButton();
            this.radioButtonSF = new System.Windows.Forms.RadioButton();
            this.groupBoxTuningFork = new System.Windows.Forms.GroupBox();
            this.checkBoxTuningForkEn = new System.Windows.Forms.CheckBox();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.label37 = new System.Windows.Forms.Label();
            this.comboBoxUnits = new System.Windows.Forms.ComboBox();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.numericUpDownST = new System.Windows.Forms.NumericUpDown();
            this.trackBarST = new System.Windows.Forms.TrackBar();
            this.groupBoxDetDir = new System.Windows.Forms.GroupBox();
            this.radioButtonDirBiDirectional = new System.Windows.Forms.RadioButton();
            this.radioButtonDirOutgoing = new System.Windows.Forms.RadioButton();
            this.radioButtonDirIncoming = new System.Windows.Forms.RadioButton();
            this.tabPageDataOutput = new System.Windows.Forms.TabPage();
            this.groupBoxOutputRate = new System.Windows.Forms.GroupBox();
            this.labelUpdateRate = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.radioButtonUpdateFast = new System.Windows.Forms.RadioButton();
            this.radioButtonUpdateNorm = new System.Windows.Forms.RadioButton();
            this.groupBoxOutputPrecision = new System.Windows.Forms.GroupBox();
            this.label34 = new System.Windows.Forms.Label();
            this.numericUpDownPrecision = new System.Windows.Forms.NumericUpDown();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.comboBoxAUXBaud = new System.Windows.Forms.ComboBox();
            this.label39 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.comboBoxAUXbits = new System.Windows.Forms.ComboBox();
            this.comboBoxPRIbits = new System.Windows.Forms.ComboBox();
            this.comboBoxPRIBaud = new System.Windows.Forms.ComboBox();
            this.groupBox22 = new System.Windows.Forms.GroupBox();
            this.checkBoxDisplayRSBlinkEn = new System.Windows.Forms.CheckBox();
            this.checkBoxDisableCountup = new System.Windows.Forms.CheckBox();
            this.radioButtonFmtBinary = new System.Windows.Forms.RadioButton();
            this.checkBoxFmtQmark = new System.Windows.Forms.CheckBox();
            this.checkBoxFmtRptZeros = new System.Windows.Forms.CheckBox();
            this.radioButtonFmtLeadingS_CRLF = new System.Windows.Forms.RadioButton();
            this.radioButtonFmtLeadingPlusCRLF = new System.Windows.Forms.RadioButton();
            this.radioButtonFmtLeadingPlusCR = new System.Windows.Forms.RadioButton();
            this.radioButtonFmtCRLF = new System.Windows.Forms.RadioButton();
            this.radioButtonFmtCR = new System.Windows.Forms.RadioButton();
            this.checkBoxEnAUXOut = new System.Windows.Forms.CheckBox();
            this.checkBoxEnPRIOut = new System.Windows.Forms.CheckBox();
            this.groupBoxSpeedMode = new System.Windows.Forms.GroupBox();
            this.label50 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.radioButtonOpAvg = new System.Windows.Forms.RadioButton();
            this.numericUpDownTA = new System.Windows.Forms.NumericUpDown();
            this.radioButtonOpSpeed = new System.Windows.Forms.RadioButton();
            this.tabPageHWandIO = new System.Windows.Forms.TabPage();
            this.groupBoxTestLEDs = new System.Windows.Forms.GroupBox();
            this.buttonPnl10TestLEDOff = new System.Windows.Forms.Button();
            this.buttonPnl10TestLED = new System.Windows.Forms.Button();
            this.label66 = new System.Windows.Forms.Label();
            this.numUpDnPnl10BrightTest = new System.Windows.Forms.NumericUpDown();
            this.groupBoxRS232PwrConfig = new System.Windows.Forms.GroupBox();
            this.radioButtonRS232CableDet = new System.Windows.Forms.RadioButton();
            this.radioButtonRS232On = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonReadRadarVT = new System.Windows.Forms.Button();
            this.labelTemperature = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.labelVcc = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.groupBoxPNL10ExpConOption = new System.Windows.Forms.GroupBox();
            this.radioButtonPNL10ExpThankYou = new System.Windows.Forms.RadioButton();
            this.radioButtonPNL10Exp3digit = new System.Windows.Forms.RadioButton();
            this.groupBoxRotarySW = new System.Windows.Forms.GroupBox();
            this.checkBoxShowRotaryIF = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkBoxDisableMWTX = new System.Windows.Forms.CheckBox();
            this.groupBox29 = new System.Windows.Forms.GroupBox();
            this.checkBoxPwrDnEn = new System.Windows.Forms.CheckBox();
            this.groupBoxTriggerOpConfig = new System.Windows.Forms.GroupBox();
            this.numericUpDownHT = new System.Windows.Forms.NumericUpDown();
            this.label30 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.groupBox25 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.trig2BlinkPhaseComboBox = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.trig2BlinkModeComboBox = new System.Windows.Forms.ComboBox();
            this.trig2EnableBlinkPhaseCheckBox = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBoxTrig2EnPWM = new System.Windows.Forms.CheckBox();
            this.trig2DirectionComboBox = new System.Windows.Forms.ComboBox();
            this.checkBoxTrig2High = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.trig2EventComboBox = new System.Windows.Forms.ComboBox();
            this.groupBox24 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.trig1BlinkPhaseComboBox = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.trig1BlinkModeComboBox = new System.Windows.Forms.ComboBox();
            this.trig1EnableBlinkPhaseCheckBox = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.trig1DirectionComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.trig1EventComboBox = new System.Windows.Forms.ComboBox();
            this.checkBoxTrig1EnPWM = new System.Windows.Forms.CheckBox();
            this.checkBoxTrig1High = new System.Windows.Forms.CheckBox();
            this.groupBoxLightSensor = new System.Windows.Forms.GroupBox();
            this.radioButtonIC = new System.Windows.Forms.RadioButton();
            this.radioButtonLDR = new System.Windows.Forms.RadioButton();
            this.tabPageRadarStats = new System.Windows.Forms.TabPage();
            this.groupBoxTrainFilter = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label41 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.comboBoxSFMinTravel = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.comboBoxSFMinMagnitude = new System.Windows.Forms.ComboBox();
            this.groupBoxBN = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label26 = new System.Windows.Forms.Label();
            this.checkBoxEnableHiResStats = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label25 = new System.Windows.Forms.Label();
            this.checkBoxRainFilter = new System.Windows.Forms.CheckBox();
            this.label49 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.numericUpDownBN = new System.Windows.Forms.NumericUpDown();
            this.checkBoxTrainFltEn = new System.Windows.Forms.CheckBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.buttonGeneralSetupMore = new System.Windows.Forms.Button();
            this.saveChangesButton = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.checkBoxDisplayHistogram = new System.Windows.Forms.CheckBox();
            this.groupBoxOutputASCIISpeedBinCounts = new System.Windows.Forms.GroupBox();
            this.tabControlRadarSetup.SuspendLayout();
            this.tabPagePNL10DispSetup.SuspendLayout();
            this.groupBoxDispSetup.SuspendLayout();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownP10SI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownP10SwPos)).BeginInit();
            this.groupBoxPNL10DispOptions.SuspendLayout();
            this.groupBoxPNL10Strobe.SuspendLayout();
            this.tabPageDetAndUnits.SuspendLayout();
            this.groundSpeedCorrectionOptionsgroupBox.SuspendLayout();
            this.groundSpeedTrackingModegroupBox.SuspendLayout();
            this.groupBoxSlowFlt.SuspendLayout();
            this.groupBoxRadarConfigSpeedLimits.SuspendLayout();
            this.groupBox20.SuspendLayout();
            this.groupBoxTuningFork.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox19.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownST)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarST)).BeginInit();
            this.groupBoxDetDir.SuspendLayout();
            this.tabPageDataOutput.SuspendLayout();
            this.groupBoxOutputRate.SuspendLayout();
            this.groupBoxOutputPrecision.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPrecision)).BeginInit();
            this.groupBox21.SuspendLayout();
            this.groupBox22.SuspendLayout();
            this.groupBoxSpeedMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTA)).BeginInit();
            this.tabPageHWandIO.SuspendLayout();
            this.groupBoxTestLEDs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnPnl10BrightTest)).BeginInit();
            this.groupBoxRS232PwrConfig.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxPNL10ExpConOption.SuspendLayout();
            this.groupBoxRotarySW.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox29.SuspendLayout();
            this.groupBoxTriggerOpConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHT)).BeginInit();
            this.groupBox25.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox24.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBoxLightSensor.SuspendLayout();
            this.tabPageRadarStats.SuspendLayout();
            this.groupBoxTrainFilter.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBoxBN.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.groupBoxOutputASCIISpeedBinCounts.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlRadarSetup
            // 
            this.tabControlRadarSetup.Controls.Add(this.tabPagePNL10DispSetup);
            this.tabControlRadarSetup.Controls.Add(this.tabPageDetAndUnits);
            this.tabControlRadarSetup.Controls.Add(this.tabPageDataOutput);
            this.tabControlRadarSetup.Controls.Add(this.tabPageHWandIO);
            this.tabControlRadarSetup.Controls.Add(this.tabPageRadarStats);
            resources.ApplyResources(this.tabControlRadarSetup, "tabControlRadarSetup");
            this.tabControlRadarSetup.Name = "tabControlRadarSetup";
            this.tabControlRadarSetup.SelectedIndex = 0;
            // 
            // tabPagePNL10DispSetup
            // 
            this.tabPagePNL10DispSetup.Controls.Add(this.groupBoxDispSetup);
            this.tabPagePNL10DispSetup.Controls.Add(this.groupBoxPNL10DispOptions);
            this.tabPagePNL10DispSetup.Controls.Add(this.groupBoxPNL10Strobe);
            resources.ApplyResources(this.tabPagePNL10DispSetup, "tabPagePNL10DispSetup");
            this.tabPagePNL10DispSetup.Name = "tabPagePNL10DispSetup";
            this.tabPagePNL10DispSetup.UseVisualStyleBackColor = true;
            // 
            // groupBoxDispSetup
            // 
            this.groupBoxDispSetup.Controls.Add(this.groupBox10);
            this.groupBoxDispSetup.Controls.Add(this.buttonP10ShowLimitsTable);
            this.groupBoxDispSetup.Controls.Add(this.radioButtonNoGangSpeed);
            this.groupBoxDispSetup.Controls.Add(this.numericUpDownP10SI);
            this.groupBoxDispSetup.Controls.Add(this.radioButtonGangSpeeds);
            this.groupBoxDispSetup.Controls.Add(this.label24);
            this.groupBoxDispSetup.Controls.Add(this.checkBoxP10RotaryEn);
            this.groupBoxDispSetup.Controls.Add(this.numericUpDownP10SwPos);
            this.groupBoxDispSetup.Controls.Add(this.label14);
            this.groupBoxDispSetup.Controls.Add(this.zzzzRangeBarP10);
            resources.ApplyResources(this.groupBoxDispSetup, "groupBoxDispSetup");
            this.groupBoxDispSetup.Name = "groupBoxDispSetup";
            this.groupBoxDispSetup.TabStop = false;
            this.groupBoxDispSetup.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBoxDispSetup_Paint);
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.radioButtonP10CheckLimits);
            this.groupBox10.Controls.Add(this.radioButtonP10AdjustLimits);
            resources.ApplyResources(this.groupBox10, "groupBox10");
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.TabStop = false;
            // 
            // radioButtonP10CheckLimits
            // 
            resources.ApplyResources(this.radioButtonP10CheckLimits, "radioButtonP10CheckLimits");
            this.radioButtonP10CheckLimits.Name = "radioButtonP10CheckLimits";
            this.radioButtonP10CheckLimits.UseVisualStyleBackColor = true;
            // 
            // radioButtonP10AdjustLimits
            // 
            resources.ApplyResources(this.radioButtonP10AdjustLimits, "radioButtonP10AdjustLimits");
            this.radioButtonP10AdjustLimits.Checked = true;
            this.radioButtonP10AdjustLimits.Name = "radioButtonP10AdjustLimits";
            this.radioButtonP10AdjustLimits.TabStop = true;
            this.radioButtonP10AdjustLimits.UseVisualStyleBackColor = true;
            this.radioButtonP10AdjustLimits.CheckedChanged += new System.EventHandler(this.radioButtonP10AdjustLimits_CheckedChanged);
            // 
            // buttonP10ShowLimitsTable
            // 
            resources.ApplyResources(this.buttonP10ShowLimitsTable, "buttonP10ShowLimitsTable");
            this.buttonP10ShowLimitsTable.Name = "buttonP10ShowLimitsTable";
            this.buttonP10ShowLimitsTable.UseVisualStyleBackColor = true;
            this.buttonP10ShowLimitsTable.Click += new System.EventHandler(this.buttonP10ShowLimitsTable_Click);
            // 
            // radioButtonNoGangSpeed
            // 
            resources.ApplyResources(this.radioButtonNoGangSpeed, "radioButtonNoGangSpeed");
            this.radioButtonNoGangSpeed.Checked = true;
            this.radioButtonNoGangSpeed.Name = "radioButtonNoGangSpeed";
            this.radioButtonNoGangSpeed.TabStop = true;
            this.radioButtonNoGangSpeed.UseVisualStyleBackColor = true;
            this.radioButtonNoGangSpeed.CheckedChanged += new System.EventHandler(this.radioButtonNoGangSpeed_CheckedChanged);
            // 
            // numericUpDownP10SI
            // 
            resources.ApplyResources(this.numericUpDownP10SI, "numericUpDownP10SI");
            this.numericUpDownP10SI.Name = "numericUpDownP10SI";
            this.numericUpDownP10SI.ValueChanged += new System.EventHandler(this.numericUpDownP10SI_ValueChanged);
            // 
            // radioButtonGangSpeeds
            // 
            resources.ApplyResources(this.radioButtonGangSpeeds, "radioButtonGangSpeeds");
            this.radioButtonGangSpeeds.Name = "radioButtonGangSpeeds";
            this.radioButtonGangSpeeds.UseVisualStyleBackColor = true;
            this.radioButtonGangSpeeds.CheckedChanged += new System.EventHandler(this.radioButtonGangSpeeds_CheckedChanged);
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // checkBoxP10RotaryEn
            // 
            resources.ApplyResources(this.checkBoxP10RotaryEn, "checkBoxP10RotaryEn");
            this.checkBoxP10RotaryEn.Name = "checkBoxP10RotaryEn";
            this.checkBoxP10RotaryEn.UseVisualStyleBackColor = true;
            this.checkBoxP10RotaryEn.CheckedChanged += new System.EventHandler(this.checkBoxP10RotaryEn_CheckedChanged);
            // 
            // numericUpDownP10SwPos
            // 
            resources.ApplyResources(this.numericUpDownP10SwPos, "numericUpDownP10SwPos");
            this.numericUpDownP10SwPos.Maximum = new decimal(new int[] { 7, 0, 0, 0 });
            this.numericUpDownP10SwPos.Name = "numericUpDownP10SwPos";
            this.numericUpDownP10SwPos.ValueChanged += new System.EventHandler(this.numericUpDownP10SwPos_ValueChanged);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // zzzzRangeBarP10
            // 
            this.zzzzRangeBarP10.BackColor = System.Drawing.Color.Transparent;
            this.zzzzRangeBarP10.DisableNumericUpAndDown = false;
            this.zzzzRangeBarP10.DivisionNum = 50;
            this.zzzzRangeBarP10.HeightOfBar = 6;
            this.zzzzRangeBarP10.HeightOfMark = 18;
            this.zzzzRangeBarP10.HeightOfTick = 4;
            this.zzzzRangeBarP10.InnerColor = System.Drawing.Color.LightGreen;
            this.zzzzRangeBarP10.LabelMaxBox = "Maximum Display Speed";
            this.zzzzRangeBarP10.LabelMinBox = "Minimum Display Speed";
            this.zzzzRangeBarP10.LabelThresholdBox = "Speed Limit";
            this.zzzzRangeBarP10.LeadLinePosition = Zzzz.ZzzzRangeBar.LeadLinePositionEnum.None;
            resources.ApplyResources(this.zzzzRangeBarP10, "zzzzRangeBarP10");
            this.zzzzRangeBarP10.MaximumLimit = 169;
            this.zzzzRangeBarP10.MinimumLimit = 0;
            this.zzzzRangeBarP10.Name = "zzzzRangeBarP10";
            this.zzzzRangeBarP10.Orientation = Zzzz.ZzzzRangeBar.RangeBarOrientation.horizontal;
            this.zzzzRangeBarP10.RangeMaximum = 10;
            this.zzzzRangeBarP10.RangeMinimum = 0;
            this.zzzzRangeBarP10.ScaleOrientation = Zzzz.ZzzzRangeBar.TopBottomOrientation.bottom;
            this.zzzzRangeBarP10.ShowThresholdKnob = true;
            this.zzzzRangeBarP10.ThresholdValue = 0;
            this.zzzzRangeBarP10.RangeChanged += new Zzzz.ZzzzRangeBar.RangeChangedEventHandler(this.zzzzRangeBarP10_RangeChanged);
            this.zzzzRangeBarP10.LeadLineChanged += new Zzzz.ZzzzRangeBar.LeadLinePosChangedEventHandler(this.zzzzRangeBarP10_LeadLineChanged);
            // 
            // groupBoxPNL10DispOptions
            // 
            this.groupBoxPNL10DispOptions.Controls.Add(this.radioButtonGoBattery);
            this.groupBoxPNL10DispOptions.Controls.Add(this.radioButtonGoBright);
            resources.ApplyResources(this.groupBoxPNL10DispOptions, "groupBoxPNL10DispOptions");
            this.groupBoxPNL10DispOptions.Name = "groupBoxPNL10DispOptions";
            this.groupBoxPNL10DispOptions.TabStop = false;
            // 
            // radioButtonGoBattery
            // 
            resources.ApplyResources(this.radioButtonGoBattery, "radioButtonGoBattery");
            this.radioButtonGoBattery.Name = "radioButtonGoBattery";
            this.radioButtonGoBattery.UseVisualStyleBackColor = true;
            // 
            // radioButtonGoBright
            // 
            resources.ApplyResources(this.radioButtonGoBright, "radioButtonGoBright");
            this.radioButtonGoBright.Checked = true;
            this.radioButtonGoBright.Name = "radioButtonGoBright";
            this.radioButtonGoBright.TabStop = true;
            this.radioButtonGoBright.UseVisualStyleBackColor = true;
            this.radioButtonGoBright.CheckedChanged += new System.EventHandler(this.radioButtonGoBright_CheckedChanged);
            // 
            // groupBoxPNL10Strobe
            // 
            this.groupBoxPNL10Strobe.Controls.Add(this.radioButtonSteadyStrobe);
            this.groupBoxPNL10Strobe.Controls.Add(this.radioButtonBlinkStrobe);
            this.groupBoxPNL10Strobe.Controls.Add(this.checkBoxStrobeHI);
            this.groupBoxPNL10Strobe.Controls.Add(this.checkBoxStrobeSP);
            this.groupBoxPNL10Strobe.Controls.Add(this.label29);
            this.groupBoxPNL10Strobe.Controls.Add(this.label20);
            resources.ApplyResources(this.groupBoxPNL10Strobe, "groupBoxPNL10Strobe");
            this.groupBoxPNL10Strobe.Name = "groupBoxPNL10Strobe";
            this.groupBoxPNL10Strobe.TabStop = false;
            // 
            // radioButtonSteadyStrobe
            // 
            resources.ApplyResources(this.radioButtonSteadyStrobe, "radioButtonSteadyStrobe");
            this.radioButtonSteadyStrobe.Name = "radioButtonSteadyStrobe";
            this.radioButtonSteadyStrobe.TabStop = true;
            this.radioButtonSteadyStrobe.UseVisualStyleBackColor = true;
            // 
            // radioButtonBlinkStrobe
            // 
            resources.ApplyResources(this.radioButtonBlinkStrobe, "radioButtonBlinkStrobe");
            this.radioButtonBlinkStrobe.Name = "radioButtonBlinkStrobe";
            this.radioButtonBlinkStrobe.TabStop = true;
            this.radioButtonBlinkStrobe.UseVisualStyleBackColor = true;
            this.radioButtonBlinkStrobe.CheckedChanged += new System.EventHandler(this.radioButtonBlinkStrobe_CheckedChanged);
            // 
            // checkBoxStrobeHI
            // 
            resources.ApplyResources(this.checkBoxStrobeHI, "checkBoxStrobeHI");
            this.checkBoxStrobeHI.Name = "checkBoxStrobeHI";
            this.checkBoxStrobeHI.UseVisualStyleBackColor = true;
            this.checkBoxStrobeHI.CheckedChanged += new System.EventHandler(this.checkBoxStrobeHI_CheckedChanged);
            // 
            // checkBoxStrobeSP
            // 
            resources.ApplyResources(this.checkBoxStrobeSP, "checkBoxStrobeSP");
            this.checkBoxStrobeSP.Name = "checkBoxStrobeSP";
            this.checkBoxStrobeSP.UseVisualStyleBackColor = true;
            this.checkBoxStrobeSP.CheckedChanged += new System.EventHandler(this.checkBoxStrobeSP_CheckedChanged);
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // tabPageDetAndUnits
            // 
            this.tabPageDetAndUnits.Controls.Add(this.groundSpeedCorrectionOptionsgroupBox);
            this.tabPageDetAndUnits.Controls.Add(this.groundSpeedTrackingModegroupBox);
            this.tabPageDetAndUnits.Controls.Add(this.groupBoxSlowFlt);
            this.tabPageDetAndUnits.Controls.Add(this.groupBoxRadarConfigSpeedLimits);
            this.tabPageDetAndUnits.Controls.Add(this.groupBox20);
            this.tabPageDetAndUnits.Controls.Add(this.groupBoxTuningFork);
            this.tabPageDetAndUnits.Controls.Add(this.groupBox16);
            this.tabPageDetAndUnits.Controls.Add(this.groupBox19);
            this.tabPageDetAndUnits.Controls.Add(this.groupBoxDetDir);
            resources.ApplyResources(this.tabPageDetAndUnits, "tabPageDetAndUnits");
            this.tabPageDetAndUnits.Name = "tabPageDetAndUnits";
            this.tabPageDetAndUnits.UseVisualStyleBackColor = true;
            // 
            // groundSpeedCorrectionOptionsgroupBox
            // 
            this.groundSpeedCorrectionOptionsgroupBox.Controls.Add(this.rearFacingRadioButton);
            this.groundSpeedCorrectionOptionsgroupBox.Controls.Add(this.forwardFacingRadioButton);
            this.groundSpeedCorrectionOptionsgroupBox.Controls.Add(this.groundSpeedStrictCorrectionCheckBox);
            resources.ApplyResources(this.groundSpeedCorrectionOptionsgroupBox, "groundSpeedCorrectionOptionsgroupBox");
            this.groundSpeedCorrectionOptionsgroupBox.Name = "groundSpeedCorrectionOptionsgroupBox";
            this.groundSpeedCorrectionOptionsgroupBox.TabStop = false;
            // 
            // rearFacingRadioButton
            // 
            resources.ApplyResources(this.rearFacingRadioButton, "rearFacingRadioButton");
            this.rearFacingRadioButton.Checked = true;
            this.rearFacingRadioButton.Name = "rearFacingRadioButton";
            this.rearFacingRadioButton.TabStop = true;
            this.rearFacingRadioButton.UseVisualStyleBackColor = true;
            // 
            // forwardFacingRadioButton
            // 
            resources.ApplyResources(this.forwardFacingRadioButton, "forwardFacingRadioButton");
            this.forwardFacingRadioButton.Name = "forwardFacingRadioButton";
            this.forwardFacingRadioButton.UseVisualStyleBackColor = true;
            // 
            // groundSpeedStrictCorrectionCheckBox
            // 
            resources.ApplyResources(this.groundSpeedStrictCorrectionCheckBox, "groundSpeedStrictCorrectionCheckBox");
            this.groundSpeedStrictCorrectionCheckBox.Name = "groundSpeedStrictCorrectionCheckBox";
            this.groundSpeedStrictCorrectionCheckBox.UseVisualStyleBackColor = true;
            // 
            // groundSpeedTrackingModegroupBox
            // 
            this.groundSpeedTrackingModegroupBox.Controls.Add(this.label7);
            this.groundSpeedTrackingModegroupBox.Controls.Add(this.groundSpeedTrackingModeComboBox);
            resources.ApplyResources(this.groundSpeedTrackingModegroupBox, "groundSpeedTrackingModegroupBox");
            this.groundSpeedTrackingModegroupBox.Name = "groundSpeedTrackingModegroupBox";
            this.groundSpeedTrackingModegroupBox.TabStop = false;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // groundSpeedTrackingModeComboBox
            // 
            this.groundSpeedTrackingModeComboBox.FormattingEnabled = true;
            this.groundSpeedTrackingModeComboBox.Items.AddRange(new object[] {
            resources.GetString("groundSpeedTrackingModeComboBox.Items"),
            resources.GetString("groundSpeedTrackingModeComboBox.Items1"),
            resources.GetString("groundSpeedTrackingModeComboBox.Items2")});
            resources.ApplyResources(this.groundSpeedTrackingModeComboBox, "groundSpeedTrackingModeComboBox");
            this.groundSpeedTrackingModeComboBox.Name = "groundSpeedTrackingModeComboBox";
            this.groundSpeedTrackingModeComboBox.SelectedIndexChanged += new System.EventHandler(this.groundSpeedTrackingModeComboBox_SelectedIndexChanged);
            // 
            // groupBoxSlowFlt
            // 
            this.groupBoxSlowFlt.Controls.Add(this.checkBoxExtraFiltEn);
            resources.ApplyResources(this.groupBoxSlowFlt, "groupBoxSlowFlt");
            this.groupBoxSlowFlt.Name = "groupBoxSlowFlt";
            this.groupBoxSlowFlt.TabStop = false;
            // 
            // checkBoxExtraFiltEn
            // 
            resources.ApplyResources(this.checkBoxExtraFiltEn, "checkBoxExtraFiltEn");
            this.checkBoxExtraFiltEn.Name = "checkBoxExtraFiltEn";
            this.checkBoxExtraFiltEn.UseVisualStyleBackColor = true;
            // 
            // groupBoxRadarConfigSpeedLimits
            // 
            this.groupBoxRadarConfigSpeedLimits.Controls.Add(this.label51);
            this.groupBoxRadarConfigSpeedLimits.Controls.Add(this.label48);
            this.groupBoxRadarConfigSpeedLimits.Controls.Add(this.rangeBarRadarLimits);
            resources.ApplyResources(this.groupBoxRadarConfigSpeedLimits, "groupBoxRadarConfigSpeedLimits");
            this.groupBoxRadarConfigSpeedLimits.Name = "groupBoxRadarConfigSpeedLimits";
            this.groupBoxRadarConfigSpeedLimits.TabStop = false;
            // 
            // label51
            // 
            resources.ApplyResources(this.label51, "label51");
            this.label51.Name = "label51";
            // 
            // label48
            // 
            resources.ApplyResources(this.label48, "label48");
            this.label48.Name = "label48";
            // 
            // rangeBarRadarLimits
            // 
            this.rangeBarRadarLimits.DisableNumericUpAndDown = false;
            this.rangeBarRadarLimits.DivisionNum = 50;
            this.rangeBarRadarLimits.HeightOfBar = 6;
            this.rangeBarRadarLimits.HeightOfMark = 18;
            this.rangeBarRadarLimits.HeightOfTick = 4;
            this.rangeBarRadarLimits.InnerColor = System.Drawing.Color.LightGreen;
            this.rangeBarRadarLimits.LabelMaxBox = "Maximum Detectable Speed";
            this.rangeBarRadarLimits.LabelMinBox = "Minimum Detectable Speed";
            this.rangeBarRadarLimits.LabelThresholdBox = "Speed Limit";
            this.rangeBarRadarLimits.LeadLinePosition = Zzzz.ZzzzRangeBar.LeadLinePositionEnum.None;
            resources.ApplyResources(this.rangeBarRadarLimits, "rangeBarRadarLimits");
            this.rangeBarRadarLimits.MaximumLimit = 169;
            this.rangeBarRadarLimits.MinimumLimit = 0;
            this.rangeBarRadarLimits.Name = "rangeBarRadarLimits";
            this.rangeBarRadarLimits.Orientation = Zzzz.ZzzzRangeBar.RangeBarOrientation.horizontal;
            this.rangeBarRadarLimits.RangeMaximum = 10;
            this.rangeBarRadarLimits.RangeMinimum = 0;
            this.rangeBarRadarLimits.ScaleOrientation = Zzzz.ZzzzRangeBar.TopBottomOrientation.bottom;
            this.rangeBarRadarLimits.ShowThresholdKnob = true;
            this.rangeBarRadarLimits.ThresholdValue = 0;
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.radioButtonSS);
            this.groupBox20.Controls.Add(this.radioButtonSF);
            resources.ApplyResources(this.groupBox20, "groupBox20");
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.TabStop = false;
            // 
            // radioButtonSS
            // 
            resources.ApplyResources(this.radioButtonSS, "radioButtonSS");
            this.radioButtonSS.Name = "radioButtonSS";
            this.radioButtonSS.TabStop = true;
            this.radioButtonSS.UseVisualStyleBackColor = true;
            // 
            // radioButtonSF
            // 
            resources.ApplyResources(this.radioButtonSF, "radioButtonSF");
            this.radioButtonSF.Name = "radioButtonSF";
            this.radioButtonSF.TabStop = true;
            this.radioButtonSF.UseVisualStyleBackColor = true;
            // 
            // groupBoxTuningFork
            // 
            this.groupBoxTuningFork.Controls.Add(this.checkBoxTuningForkEn);
            resources.ApplyResources(this.groupBoxTuningFork, "groupBoxTuningFork");
            this.groupBoxTuningFork.Name = "groupBoxTuningFork";
            this.groupBoxTuningFork.TabStop = false;
            // 
            // checkBoxTuningForkEn
            // 
            resources.ApplyResources(this.checkBoxTuningForkEn, "checkBoxTuningForkEn");
            this.checkBoxTuningForkEn.Name = "checkBoxTuningForkEn";
            this.checkBoxTuningForkEn.UseVisualStyleBackColor = true;
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.label37);
            this.groupBox16.Controls.Add(this.comboBoxUnits);
            resources.ApplyResources(this.groupBox16, "groupBox16");
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.TabStop = false;
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // comboBoxUnits
            // 
            this.comboBoxUnits.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxUnits, "comboBoxUnits");
            this.comboBoxUnits.Name = "comboBoxUnits";
            this.comboBoxUnits.SelectedIndexChanged += new System.EventHandler(this.comboBoxUnits_SelectedIndexChanged);
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.label35);
            this.groupBox19.Controls.Add(this.label32);
            this.groupBox19.Controls.Add(this.numericUpDownST);
            this.groupBox19.Controls.Add(this.trackBarST);
            resources.ApplyResources(this.groupBox19, "groupBox19");
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.TabStop = false;
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // numericUpDownST
            // 
            this.numericUpDownST.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            resources.ApplyResources(this.numericUpDownST, "numericUpDownST");
            this.numericUpDownST.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDownST.Name = "numericUpDownST";
            this.numericUpDownST.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericUpDownST.ValueChanged += new System.EventHandler(this.numericUpDownST_ValueChanged);
            // 
            // trackBarST
            // 
            resources.ApplyResources(this.trackBarST, "trackBarST");
            this.trackBarST.Maximum = 100;
            this.trackBarST.Name = "trackBarST";
            this.trackBarST.TickFrequency = 5;
            this.trackBarST.Scroll += new System.EventHandler(this.trackBarST_Scroll);
            // 
            // groupBoxDetDir
            // 
            this.groupBoxDetDir.Controls.Add(this.radioButtonDirBiDirectional);
            this.groupBoxDetDir.Controls.Add(this.radioButtonDirOutgoing);
            this.groupBoxDetDir.Controls.Add(this.radioButtonDirIncoming);
            resources.ApplyResources(this.groupBoxDetDir, "groupBoxDetDir");
            this.groupBoxDetDir.Name = "groupBoxDetDir";
            this.groupBoxDetDir.TabStop = false;
            // 
            // radioButtonDirBiDirectional
            // 
            resources.ApplyResources(this.radioButtonDirBiDirectional, "radioButtonDirBiDirectional");
            this.radioButtonDirBiDirectional.Name = "radioButtonDirBiDirectional";
            this.radioButtonDirBiDirectional.TabStop = true;
            this.radioButtonDirBiDirectional.UseVisualStyleBackColor = true;
            // 
            // radioButtonDirOutgoing
            // 
            resources.ApplyResources(this.radioButtonDirOutgoing, "radioButtonDirOutgoing");
            this.radioButtonDirOutgoing.Name = "radioButtonDirOutgoing";
            this.radioButtonDirOutgoing.TabStop = true;
            this.radioButtonDirOutgoing.UseVisualStyleBackColor = true;
            // 
            // radioButtonDirIncoming
            // 
            resources.ApplyResources(this.radioButtonDirIncoming, "radioButtonDirIncoming");
            this.radioButtonDirIncoming.Name = "radioButtonDirIncoming";
            this.radioButtonDirIncoming.TabStop = true;
            this.radioButtonDirIncoming.UseVisualStyleBackColor = true;
            this.radioButtonDirIncoming.CheckedChanged += new System.EventHandler(this.radioButtonDirIncoming_CheckedChanged);
            // 
            // tabPageDataOutput
            // 
            this.tabPageDataOutput.Controls.Add(this.groupBoxOutputASCIISpeedBinCounts);
            this.tabPageDataOutput.Controls.Add(this.groupBoxOutputRate);
            this.tabPageDataOutput.Controls.Add(this.groupBoxOutputPrecision);
            this.tabPageDataOutput.Controls.Add(this.groupBox21);
            this.tabPageDataOutput.Controls.Add(this.groupBoxSpeedMode);
            resources.ApplyResources(this.tabPageDataOutput, "tabPageDataOutput");
            this.tabPageDataOutput.Name = "tabPageDataOutput";
            this.tabPageDataOutput.UseVisualStyleBackColor = true;
            // 
            // groupBoxOutputRate
            // 
            this.groupBoxOutputRate.Controls.Add(this.labelUpdateRate);
            this.groupBoxOutputRate.Controls.Add(this.label42);
            this.groupBoxOutputRate.Controls.Add(this.radioButtonUpdateFast);
            this.groupBoxOutputRate.Controls.Add(this.radioButtonUpdateNorm);
            resources.ApplyResources(this.groupBoxOutputRate, "groupBoxOutputRate");
            this.groupBoxOutputRate.Name = "groupBoxOutputRate";
            this.groupBoxOutputRate.TabStop = false;
            // 
            // labelUpdateRate
            // 
            resources.ApplyResources(this.labelUpdateRate, "labelUpdateRate");
            this.labelUpdateRate.Name = "labelUpdateRate";
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            // 
            // radioButtonUpdateFast
            // 
            resources.ApplyResources(this.radioButtonUpdateFast, "radioButtonUpdateFast");
            this.radioButtonUpdateFast.Name = "radioButtonUpdateFast";
            this.radioButtonUpdateFast.TabStop = true;
            this.radioButtonUpdateFast.UseVisualStyleBackColor = true;
            // 
            // radioButtonUpdateNorm
            // 
            resources.ApplyResources(this.radioButtonUpdateNorm, "radioButtonUpdateNorm");
            this.radioButtonUpdateNorm.Name = "radioButtonUpdateNorm";
            this.radioButtonUpdateNorm.TabStop = true;
            this.radioButtonUpdateNorm.UseVisualStyleBackColor = true;
            this.radioButtonUpdateNorm.CheckedChanged += new System.EventHandler(this.radioButtonUpdateNorm_CheckedChanged);
            // 
            // groupBoxOutputPrecision
            // 
            this.groupBoxOutputPrecision.Controls.Add(this.label34);
            this.groupBoxOutputPrecision.Controls.Add(this.numericUpDownPrecision);
            resources.ApplyResources(this.groupBoxOutputPrecision, "groupBoxOutputPrecision");
            this.groupBoxOutputPrecision.Name = "groupBoxOutputPrecision";
            this.groupBoxOutputPrecision.TabStop = false;
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // numericUpDownPrecision
            // 
            resources.ApplyResources(this.numericUpDownPrecision, "numericUpDownPrecision");
            this.numericUpDownPrecision.Maximum = new decimal(new int[] { 3, 0, 0, 0 });
            this.numericUpDownPrecision.Name = "numericUpDownPrecision";
            // 
            // groupBox21
            // 
            this.groupBox21.Controls.Add(this.comboBoxAUXBaud);
            this.groupBox21.Controls.Add(this.label39);
            this.groupBox21.Controls.Add(this.label38);
            this.groupBox21.Controls.Add(this.comboBoxAUXbits);
            this.groupBox21.Controls.Add(this.comboBoxPRIbits);
            this.groupBox21.Controls.Add(this.comboBoxPRIBaud);
            this.groupBox21.Controls.Add(this.groupBox22);
            this.groupBox21.Controls.Add(this.checkBoxEnAUXOut);
            this.groupBox21.Controls.Add(this.checkBoxEnPRIOut);
            resources.ApplyResources(this.groupBox21, "groupBox21");
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.TabStop = false;
            // 
            // comboBoxAUXBaud
            // 
            this.comboBoxAUXBaud.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxAUXBaud, "comboBoxAUXBaud");
            this.comboBoxAUXBaud.Name = "comboBoxAUXBaud";
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // comboBoxAUXbits
            // 
            this.comboBoxAUXbits.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxAUXbits, "comboBoxAUXbits");
            this.comboBoxAUXbits.Name = "comboBoxAUXbits";
            // 
            // comboBoxPRIbits
            // 
            this.comboBoxPRIbits.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPRIbits, "comboBoxPRIbits");
            this.comboBoxPRIbits.Name = "comboBoxPRIbits";
            this.comboBoxPRIbits.SelectedIndexChanged += new System.EventHandler(this.comboBoxPRIbits_SelectedIndexChanged);
            // 
            // comboBoxPRIBaud
            // 
            this.comboBoxPRIBaud.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPRIBaud, "comboBoxPRIBaud");
            this.comboBoxPRIBaud.Name = "comboBoxPRIBaud";
            // 
            // groupBox22
            // 
            this.groupBox22.Controls.Add(this.checkBoxDisplayRSBlinkEn);
            this.groupBox22.Controls.Add(this.checkBoxDisableCountup);
            this.groupBox22.Controls.Add(this.radioButtonFmtBinary);
            this.groupBox22.Controls.Add(this.checkBoxFmtQmark);
            this.groupBox22.Controls.Add(this.checkBoxFmtRptZeros);
            this.groupBox22.Controls.Add(this.radioButtonFmtLeadingS_CRLF);
            this.groupBox22.Controls.Add(this.radioButtonFmtLeadingPlusCRLF);
            this.groupBox22.Controls.Add(this.radioButtonFmtLeadingPlusCR);
            this.groupBox22.Controls.Add(this.radioButtonFmtCRLF);
            this.groupBox22.Controls.Add(this.radioButtonFmtCR);
            resources.ApplyResources(this.groupBox22, "groupBox22");
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.TabStop = false;
            // 
            // checkBoxDisplayRSBlinkEn
            // 
            resources.ApplyResources(this.checkBoxDisplayRSBlinkEn, "checkBoxDisplayRSBlinkEn");
            this.checkBoxDisplayRSBlinkEn.Name = "checkBoxDisplayRSBlinkEn";
            this.checkBoxDisplayRSBlinkEn.UseVisualStyleBackColor = true;
            // 
            // checkBoxDisableCountup
            // 
            resources.ApplyResources(this.checkBoxDisableCountup, "checkBoxDisableCountup");
            this.checkBoxDisableCountup.Name = "checkBoxDisableCountup";
            this.checkBoxDisableCountup.UseVisualStyleBackColor = true;
            // 
            // radioButtonFmtBinary
            // 
            resources.ApplyResources(this.radioButtonFmtBinary, "radioButtonFmtBinary");
            this.radioButtonFmtBinary.Name = "radioButtonFmtBinary";
            this.radioButtonFmtBinary.TabStop = true;
            this.radioButtonFmtBinary.UseVisualStyleBackColor = true;
            // 
            // checkBoxFmtQmark
            // 
            resources.ApplyResources(this.checkBoxFmtQmark, "checkBoxFmtQmark");
            this.checkBoxFmtQmark.Name = "checkBoxFmtQmark";
            this.checkBoxFmtQmark.UseVisualStyleBackColor = true;
            // 
            // checkBoxFmtRptZeros
            // 
            resources.ApplyResources(this.checkBoxFmtRptZeros, "checkBoxFmtRptZeros");
            this.checkBoxFmtRptZeros.Name = "checkBoxFmtRptZeros";
            this.checkBoxFmtRptZeros.UseVisualStyleBackColor = true;
            this.checkBoxFmtRptZeros.CheckedChanged += new System.EventHandler(this.checkBoxFmtRptZeros_CheckedChanged);
            // 
            // radioButtonFmtLeadingS_CRLF
            // 
            resources.ApplyResources(this.radioButtonFmtLeadingS_CRLF, "radioButtonFmtLeadingS_CRLF");
            this.radioButtonFmtLeadingS_CRLF.Name = "radioButtonFmtLeadingS_CRLF";
            this.radioButtonFmtLeadingS_CRLF.TabStop = true;
            this.radioButtonFmtLeadingS_CRLF.UseVisualStyleBackColor = true;
            // 
            // radioButtonFmtLeadingPlusCRLF
            // 
            resources.ApplyResources(this.radioButtonFmtLeadingPlusCRLF, "radioButtonFmtLeadingPlusCRLF");
            this.radioButtonFmtLeadingPlusCRLF.Name = "radioButtonFmtLeadingPlusCRLF";
            this.radioButtonFmtLeadingPlusCRLF.TabStop = true;
            this.radioButtonFmtLeadingPlusCRLF.UseVisualStyleBackColor = true;
            // 
            // radioButtonFmtLeadingPlusCR
            // 
            resources.ApplyResources(this.radioButtonFmtLeadingPlusCR, "radioButtonFmtLeadingPlusCR");
            this.radioButtonFmtLeadingPlusCR.Name = "radioButtonFmtLeadingPlusCR";
            this.radioButtonFmtLeadingPlusCR.TabStop = true;
            this.radioButtonFmtLeadingPlusCR.UseVisualStyleBackColor = true;
            // 
            // radioButtonFmtCRLF
            // 
            resources.ApplyResources(this.radioButtonFmtCRLF, "radioButtonFmtCRLF");
            this.radioButtonFmtCRLF.Name = "radioButtonFmtCRLF";
            this.radioButtonFmtCRLF.TabStop = true;
            this.radioButtonFmtCRLF.UseVisualStyleBackColor = true;
            // 
            // radioButtonFmtCR
            // 
            resources.ApplyResources(this.radioButtonFmtCR, "radioButtonFmtCR");
            this.radioButtonFmtCR.Name = "radioButtonFmtCR";
            this.radioButtonFmtCR.TabStop = true;
            this.radioButtonFmtCR.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnAUXOut
            // 
            resources.ApplyResources(this.checkBoxEnAUXOut, "checkBoxEnAUXOut");
            this.checkBoxEnAUXOut.Name = "checkBoxEnAUXOut";
            this.checkBoxEnAUXOut.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnPRIOut
            // 
            resources.ApplyResources(this.checkBoxEnPRIOut, "checkBoxEnPRIOut");
            this.checkBoxEnPRIOut.Name = "checkBoxEnPRIOut";
            this.checkBoxEnPRIOut.UseVisualStyleBackColor = true;
            // 
            // groupBoxSpeedMode
            // 
            this.groupBoxSpeedMode.Controls.Add(this.label50);
            this.groupBoxSpeedMode.Controls.Add(this.label44);
            this.groupBoxSpeedMode.Controls.Add(this.radioButtonOpAvg);
            this.groupBoxSpeedMode.Controls.Add(this.numericUpDownTA);
            this.groupBoxSpeedMode.Controls.Add(this.radioButtonOpSpeed);
            resources.ApplyResources(this.groupBoxSpeedMode, "groupBoxSpeedMode");
            this.groupBoxSpeedMode.Name = "groupBoxSpeedMode";
            this.groupBoxSpeedMode.TabStop = false;
            // 
            // label50
            // 
            resources.ApplyResources(this.label50, "label50");
            this.label50.Name = "label50";
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            // 
            // radioButtonOpAvg
            // 
            resources.ApplyResources(this.radioButtonOpAvg, "radioButtonOpAvg");
            this.radioButtonOpAvg.Name = "radioButtonOpAvg";
            this.radioButtonOpAvg.TabStop = true;
            this.radioButtonOpAvg.UseVisualStyleBackColor = true;
            // 
            // numericUpDownTA
            // 
            this.numericUpDownTA.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            resources.ApplyResources(this.numericUpDownTA, "numericUpDownTA");
            this.numericUpDownTA.Maximum = new decimal(new int[] { 900, 0, 0, 0 });
            this.numericUpDownTA.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDownTA.Name = "numericUpDownTA";
            this.numericUpDownTA.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // radioButtonOpSpeed
            // 
            resources.ApplyResources(this.radioButtonOpSpeed, "radioButtonOpSpeed");
            this.radioButtonOpSpeed.Name = "radioButtonOpSpeed";
            this.radioButtonOpSpeed.TabStop = true;
            this.radioButtonOpSpeed.UseVisualStyleBackColor = true;
            // 
            // tabPageHWandIO
            // 
            this.tabPageHWandIO.Controls.Add(this.groupBoxTestLEDs);
            this.tabPageHWandIO.Controls.Add(this.groupBoxRS232PwrConfig);
            this.tabPageHWandIO.Controls.Add(this.groupBox1);
            this.tabPageHWandIO.Controls.Add(this.groupBoxPNL10ExpConOption);
            this.tabPageHWandIO.Controls.Add(this.groupBoxRotarySW);
            this.tabPageHWandIO.Controls.Add(this.groupBox3);
            this.tabPageHWandIO.Controls.Add(this.groupBox29);
            this.tabPageHWandIO.Controls.Add(this.groupBoxTriggerOpConfig);
            this.tabPageHWandIO.Controls.Add(this.groupBoxLightSensor);
            resources.ApplyResources(this.tabPageHWandIO, "tabPageHWandIO");
            this.tabPageHWandIO.Name = "tabPageHWandIO";
            this.tabPageHWandIO.UseVisualStyleBackColor = true;
            // 
            // groupBoxTestLEDs
            // 
            this.groupBoxTestLEDs.Controls.Add(this.buttonPnl10TestLEDOff);
            this.groupBoxTestLEDs.Controls.Add(this.buttonPnl10TestLED);
            this.groupBoxTestLEDs.Controls.Add(this.label66);
            this.groupBoxTestLEDs.Controls.Add(this.numUpDnPnl10BrightTest);
            resources.ApplyResources(this.groupBoxTestLEDs, "groupBoxTestLEDs");
            this.groupBoxTestLEDs.Name = "groupBoxTestLEDs";
            this.groupBoxTestLEDs.TabStop = false;
            // 
            // buttonPnl10TestLEDOff
            // 
            resources.ApplyResources(this.buttonPnl10TestLEDOff, "buttonPnl10TestLEDOff");
            this.buttonPnl10TestLEDOff.Name = "buttonPnl10TestLEDOff";
            this.buttonPnl10TestLEDOff.UseVisualStyleBackColor = true;
            this.buttonPnl10TestLEDOff.Click += new System.EventHandler(this.buttonPnl10TestLEDOff_Click);
            // 
            // buttonPnl10TestLED
            // 
            resources.ApplyResources(this.buttonPnl10TestLED, "buttonPnl10TestLED");
            this.buttonPnl10TestLED.Name = "buttonPnl10TestLED";
            this.buttonPnl10TestLED.UseVisualStyleBackColor = true;
            this.buttonPnl10TestLED.Click += new System.EventHandler(this.buttonPnl10TestLED_Click);
            // 
            // label66
            // 
            resources.ApplyResources(this.label66, "label66");
            this.label66.Name = "label66";
            // 
            // numUpDnPnl10BrightTest
            // 
            this.numUpDnPnl10BrightTest.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            resources.ApplyResources(this.numUpDnPnl10BrightTest, "numUpDnPnl10BrightTest");
            this.numUpDnPnl10BrightTest.Name = "numUpDnPnl10BrightTest";
            this.numUpDnPnl10BrightTest.Value = new decimal(new int[] { 35, 0, 0, 0 });
            // 
            // groupBoxRS232PwrConfig
            // 
            this.groupBoxRS232PwrConfig.Controls.Add(this.radioButtonRS232CableDet);
            this.groupBoxRS232PwrConfig.Controls.Add(this.radioButtonRS232On);
            resources.ApplyResources(this.groupBoxRS232PwrConfig, "groupBoxRS232PwrConfig");
            this.groupBoxRS232PwrConfig.Name = "groupBoxRS232PwrConfig";
            this.groupBoxRS232PwrConfig.TabStop = false;
            // 
            // radioButtonRS232CableDet
            // 
            resources.ApplyResources(this.radioButtonRS232CableDet, "radioButtonRS232CableDet");
            this.radioButtonRS232CableDet.Name = "radioButtonRS232CableDet";
            this.radioButtonRS232CableDet.TabStop = true;
            this.radioButtonRS232CableDet.UseVisualStyleBackColor = true;
            // 
            // radioButtonRS232On
            // 
            resources.ApplyResources(this.radioButtonRS232On, "radioButtonRS232On");
            this.radioButtonRS232On.Name = "radioButtonRS232On";
            this.radioButtonRS232On.TabStop = true;
            this.radioButtonRS232On.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonReadRadarVT);
            this.groupBox1.Controls.Add(this.labelTemperature);
            this.groupBox1.Controls.Add(this.label45);
            this.groupBox1.Controls.Add(this.labelVcc);
            this.groupBox1.Controls.Add(this.label43);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // buttonReadRadarVT
            // 
            resources.ApplyResources(this.buttonReadRadarVT, "buttonReadRadarVT");
            this.buttonReadRadarVT.Name = "buttonReadRadarVT";
            this.buttonReadRadarVT.UseVisualStyleBackColor = true;
            this.buttonReadRadarVT.Click += new System.EventHandler(this.buttonReadRadarVT_Click);
            // 
            // labelTemperature
            // 
            resources.ApplyResources(this.labelTemperature, "labelTemperature");
            this.labelTemperature.Name = "labelTemperature";
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            // 
            // labelVcc
            // 
            resources.ApplyResources(this.labelVcc, "labelVcc");
            this.labelVcc.Name = "labelVcc";
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            // 
            // groupBoxPNL10ExpConOption
            // 
            this.groupBoxPNL10ExpConOption.Controls.Add(this.radioButtonPNL10ExpThankYou);
            this.groupBoxPNL10ExpConOption.Controls.Add(this.radioButtonPNL10Exp3digit);
            resources.ApplyResources(this.groupBoxPNL10ExpConOption, "groupBoxPNL10ExpConOption");
            this.groupBoxPNL10ExpConOption.Name = "groupBoxPNL10ExpConOption";
            this.groupBoxPNL10ExpConOption.TabStop = false;
            // 
            // radioButtonPNL10ExpThankYou
            // 
            resources.ApplyResources(this.radioButtonPNL10ExpThankYou, "radioButtonPNL10ExpThankYou");
            this.radioButtonPNL10ExpThankYou.Name = "radioButtonPNL10ExpThankYou";
            this.radioButtonPNL10ExpThankYou.TabStop = true;
            this.radioButtonPNL10ExpThankYou.UseVisualStyleBackColor = true;
            // 
            // radioButtonPNL10Exp3digit
            // 
            resources.ApplyResources(this.radioButtonPNL10Exp3digit, "radioButtonPNL10Exp3digit");
            this.radioButtonPNL10Exp3digit.Name = "radioButtonPNL10Exp3digit";
            this.radioButtonPNL10Exp3digit.TabStop = true;
            this.radioButtonPNL10Exp3digit.UseVisualStyleBackColor = true;
            // 
            // groupBoxRotarySW
            // 
            this.groupBoxRotarySW.Controls.Add(this.checkBoxShowRotaryIF);
            resources.ApplyResources(this.groupBoxRotarySW, "groupBoxRotarySW");
            this.groupBoxRotarySW.Name = "groupBoxRotarySW";
            this.groupBoxRotarySW.TabStop = false;
            // 
            // checkBoxShowRotaryIF
            // 
            resources.ApplyResources(this.checkBoxShowRotaryIF, "checkBoxShowRotaryIF");
            this.checkBoxShowRotaryIF.Name = "checkBoxShowRotaryIF";
            this.checkBoxShowRotaryIF.UseVisualStyleBackColor = true;
            this.checkBoxShowRotaryIF.CheckedChanged += new System.EventHandler(this.checkBoxShowRotaryIF_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkBoxDisableMWTX);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // checkBoxDisableMWTX
            // 
            resources.ApplyResources(this.checkBoxDisableMWTX, "checkBoxDisableMWTX");
            this.checkBoxDisableMWTX.Name = "checkBoxDisableMWTX";
            this.checkBoxDisableMWTX.UseVisualStyleBackColor = true;
            // 
            // groupBox29
            // 
            this.groupBox29.Controls.Add(this.checkBoxPwrDnEn);
            resources.ApplyResources(this.groupBox29, "groupBox29");
            this.groupBox29.Name = "groupBox29";
            this.groupBox29.TabStop = false;
            // 
            // checkBoxPwrDnEn
            // 
            resources.ApplyResources(this.checkBoxPwrDnEn, "checkBoxPwrDnEn");
            this.checkBoxPwrDnEn.Name = "checkBoxPwrDnEn";
            this.checkBoxPwrDnEn.UseVisualStyleBackColor = true;
            // 
            // groupBoxTriggerOpConfig
            // 
            this.groupBoxTriggerOpConfig.Controls.Add(this.numericUpDownHT);
            this.groupBoxTriggerOpConfig.Controls.Add(this.label30);
            this.groupBoxTriggerOpConfig.Controls.Add(this.label52);
            this.groupBoxTriggerOpConfig.Controls.Add(this.groupBox25);
            this.groupBoxTriggerOpConfig.Controls.Add(this.groupBox24);
            resources.ApplyResources(this.groupBoxTriggerOpConfig, "groupBoxTriggerOpConfig");
            this.groupBoxTriggerOpConfig.Name = "groupBoxTriggerOpConfig";
            this.groupBoxTriggerOpConfig.TabStop = false;
            // 
            // numericUpDownHT
            // 
            resources.ApplyResources(this.numericUpDownHT, "numericUpDownHT");
            this.numericUpDownHT.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.numericUpDownHT.Name = "numericUpDownHT";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // label52
            // 
            resources.ApplyResources(this.label52, "label52");
            this.label52.Name = "label52";
            // 
            // groupBox25
            // 
            this.groupBox25.Controls.Add(this.groupBox4);
            this.groupBox25.Controls.Add(this.label4);
            this.groupBox25.Controls.Add(this.checkBoxTrig2EnPWM);
            this.groupBox25.Controls.Add(this.trig2DirectionComboBox);
            this.groupBox25.Controls.Add(this.checkBoxTrig2High);
            this.groupBox25.Controls.Add(this.label5);
            this.groupBox25.Controls.Add(this.trig2EventComboBox);
            resources.ApplyResources(this.groupBox25, "groupBox25");
            this.groupBox25.Name = "groupBox25";
            this.groupBox25.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.trig2BlinkPhaseComboBox);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.trig2BlinkModeComboBox);
            this.groupBox4.Controls.Add(this.trig2EnableBlinkPhaseCheckBox);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // trig2BlinkPhaseComboBox
            // 
            this.trig2BlinkPhaseComboBox.DropDownWidth = 120;
            this.trig2BlinkPhaseComboBox.FormattingEnabled = true;
            this.trig2BlinkPhaseComboBox.Items.AddRange(new object[] {
            resources.GetString("trig2BlinkPhaseComboBox.Items"),
            resources.GetString("trig2BlinkPhaseComboBox.Items1")});
            resources.ApplyResources(this.trig2BlinkPhaseComboBox, "trig2BlinkPhaseComboBox");
            this.trig2BlinkPhaseComboBox.Name = "trig2BlinkPhaseComboBox";
            this.trig2BlinkPhaseComboBox.SelectedIndexChanged += new System.EventHandler(this.trig2BlinkPhaseComboBox_SelectedIndexChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // trig2BlinkModeComboBox
            // 
            this.trig2BlinkModeComboBox.DropDownWidth = 300;
            this.trig2BlinkModeComboBox.FormattingEnabled = true;
            this.trig2BlinkModeComboBox.Items.AddRange(new object[] {
            resources.GetString("trig2BlinkModeComboBox.Items"),
            resources.GetString("trig2BlinkModeComboBox.Items1"),
            resources.GetString("trig2BlinkModeComboBox.Items2")});
            resources.ApplyResources(this.trig2BlinkModeComboBox, "trig2BlinkModeComboBox");
            this.trig2BlinkModeComboBox.Name = "trig2BlinkModeComboBox";
            this.trig2BlinkModeComboBox.SelectedValueChanged += new System.EventHandler(this.trig2BlinkModeComboBox_SelectedValueChanged);
            // 
            // trig2EnableBlinkPhaseCheckBox
            // 
            resources.ApplyResources(this.trig2EnableBlinkPhaseCheckBox, "trig2EnableBlinkPhaseCheckBox");
            this.trig2EnableBlinkPhaseCheckBox.Name = "trig2EnableBlinkPhaseCheckBox";
            this.trig2EnableBlinkPhaseCheckBox.UseVisualStyleBackColor = true;
            this.trig2EnableBlinkPhaseCheckBox.CheckedChanged += new System.EventHandler(this.trig2EnableBlinkPhaseCheckBox_CheckedChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // checkBoxTrig2EnPWM
            // 
            resources.ApplyResources(this.checkBoxTrig2EnPWM, "checkBoxTrig2EnPWM");
            this.checkBoxTrig2EnPWM.Name = "checkBoxTrig2EnPWM";
            this.checkBoxTrig2EnPWM.UseVisualStyleBackColor = true;
            // 
            // trig2DirectionComboBox
            // 
            this.trig2DirectionComboBox.DropDownWidth = 120;
            this.trig2DirectionComboBox.FormattingEnabled = true;
            this.trig2DirectionComboBox.Items.AddRange(new object[] {
            resources.GetString("trig2DirectionComboBox.Items"),
            resources.GetString("trig2DirectionComboBox.Items1"),
            resources.GetString("trig2DirectionComboBox.Items2")});
            resources.ApplyResources(this.trig2DirectionComboBox, "trig2DirectionComboBox");
            this.trig2DirectionComboBox.Name = "trig2DirectionComboBox";
            // 
            // checkBoxTrig2High
            // 
            resources.ApplyResources(this.checkBoxTrig2High, "checkBoxTrig2High");
            this.checkBoxTrig2High.Name = "checkBoxTrig2High";
            this.checkBoxTrig2High.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // trig2EventComboBox
            // 
            this.trig2EventComboBox.DropDownWidth = 300;
            this.trig2EventComboBox.FormattingEnabled = true;
            this.trig2EventComboBox.Items.AddRange(new object[] {
            resources.GetString("trig2EventComboBox.Items"),
            resources.GetString("trig2EventComboBox.Items1"),
            resources.GetString("trig2EventComboBox.Items2"),
            resources.GetString("trig2EventComboBox.Items3")});
            resources.ApplyResources(this.trig2EventComboBox, "trig2EventComboBox");
            this.trig2EventComboBox.Name = "trig2EventComboBox";
            // 
            // groupBox24
            // 
            this.groupBox24.Controls.Add(this.groupBox2);
            this.groupBox24.Controls.Add(this.label3);
            this.groupBox24.Controls.Add(this.trig1DirectionComboBox);
            this.groupBox24.Controls.Add(this.label2);
            this.groupBox24.Controls.Add(this.trig1EventComboBox);
            this.groupBox24.Controls.Add(this.checkBoxTrig1EnPWM);
            this.groupBox24.Controls.Add(this.checkBoxTrig1High);
            resources.ApplyResources(this.groupBox24, "groupBox24");
            this.groupBox24.Name = "groupBox24";
            this.groupBox24.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.trig1BlinkPhaseComboBox);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.trig1BlinkModeComboBox);
            this.groupBox2.Controls.Add(this.trig1EnableBlinkPhaseCheckBox);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // trig1BlinkPhaseComboBox
            // 
            this.trig1BlinkPhaseComboBox.DropDownWidth = 120;
            this.trig1BlinkPhaseComboBox.FormattingEnabled = true;
            this.trig1BlinkPhaseComboBox.Items.AddRange(new object[] {
            resources.GetString("trig1BlinkPhaseComboBox.Items"),
            resources.GetString("trig1BlinkPhaseComboBox.Items1")});
            resources.ApplyResources(this.trig1BlinkPhaseComboBox, "trig1BlinkPhaseComboBox");
            this.trig1BlinkPhaseComboBox.Name = "trig1BlinkPhaseComboBox";
            this.trig1BlinkPhaseComboBox.SelectedIndexChanged += new System.EventHandler(this.trig1BlinkPhaseComboBox_SelectedIndexChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // trig1BlinkModeComboBox
            // 
            this.trig1BlinkModeComboBox.DropDownWidth = 300;
            this.trig1BlinkModeComboBox.FormattingEnabled = true;
            this.trig1BlinkModeComboBox.Items.AddRange(new object[] {
            resources.GetString("trig1BlinkModeComboBox.Items"),
            resources.GetString("trig1BlinkModeComboBox.Items1"),
            resources.GetString("trig1BlinkModeComboBox.Items2")});
            resources.ApplyResources(this.trig1BlinkModeComboBox, "trig1BlinkModeComboBox");
            this.trig1BlinkModeComboBox.Name = "trig1BlinkModeComboBox";
            this.trig1BlinkModeComboBox.SelectedValueChanged += new System.EventHandler(this.trig1BlinkModeComboBox_SelectedValueChanged);
            // 
            // trig1EnableBlinkPhaseCheckBox
            // 
            resources.ApplyResources(this.trig1EnableBlinkPhaseCheckBox, "trig1EnableBlinkPhaseCheckBox");
            this.trig1EnableBlinkPhaseCheckBox.Name = "trig1EnableBlinkPhaseCheckBox";
            this.trig1EnableBlinkPhaseCheckBox.UseVisualStyleBackColor = true;
            this.trig1EnableBlinkPhaseCheckBox.CheckedChanged += new System.EventHandler(this.trig1EnableBlinkPhaseCheckBox_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // trig1DirectionComboBox
            // 
            this.trig1DirectionComboBox.DropDownWidth = 120;
            this.trig1DirectionComboBox.FormattingEnabled = true;
            this.trig1DirectionComboBox.Items.AddRange(new object[] {
            resources.GetString("trig1DirectionComboBox.Items"),
            resources.GetString("trig1DirectionComboBox.Items1"),
            resources.GetString("trig1DirectionComboBox.Items2")});
            resources.ApplyResources(this.trig1DirectionComboBox, "trig1DirectionComboBox");
            this.trig1DirectionComboBox.Name = "trig1DirectionComboBox";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // trig1EventComboBox
            // 
            this.trig1EventComboBox.DropDownWidth = 300;
            this.trig1EventComboBox.FormattingEnabled = true;
            this.trig1EventComboBox.Items.AddRange(new object[] {
            resources.GetString("trig1EventComboBox.Items"),
            resources.GetString("trig1EventComboBox.Items1"),
            resources.GetString("trig1EventComboBox.Items2"),
            resources.GetString("trig1EventComboBox.Items3")});
            resources.ApplyResources(this.trig1EventComboBox, "trig1EventComboBox");
            this.trig1EventComboBox.Name = "trig1EventComboBox";
            // 
            // checkBoxTrig1EnPWM
            // 
            resources.ApplyResources(this.checkBoxTrig1EnPWM, "checkBoxTrig1EnPWM");
            this.checkBoxTrig1EnPWM.Name = "checkBoxTrig1EnPWM";
            this.checkBoxTrig1EnPWM.UseVisualStyleBackColor = true;
            // 
            // checkBoxTrig1High
            // 
            resources.ApplyResources(this.checkBoxTrig1High, "checkBoxTrig1High");
            this.checkBoxTrig1High.Name = "checkBoxTrig1High";
            this.checkBoxTrig1High.UseVisualStyleBackColor = true;
            // 
            // groupBoxLightSensor
            // 
            this.groupBoxLightSensor.Controls.Add(this.radioButtonIC);
            this.groupBoxLightSensor.Controls.Add(this.radioButtonLDR);
            resources.ApplyResources(this.groupBoxLightSensor, "groupBoxLightSensor");
            this.groupBoxLightSensor.Name = "groupBoxLightSensor";
            this.groupBoxLightSensor.TabStop = false;
            // 
            // radioButtonIC
            // 
            resources.ApplyResources(this.radioButtonIC, "radioButtonIC");
            this.radioButtonIC.Name = "radioButtonIC";
            this.radioButtonIC.TabStop = true;
            this.radioButtonIC.UseVisualStyleBackColor = true;
            // 
            // radioButtonLDR
            // 
            resources.ApplyResources(this.radioButtonLDR, "radioButtonLDR");
            this.radioButtonLDR.Name = "radioButtonLDR";
            this.radioButtonLDR.TabStop = true;
            this.radioButtonLDR.UseVisualStyleBackColor = true;
            // 
            // tabPageRadarStats
            // 
            this.tabPageRadarStats.Controls.Add(this.groupBoxTrainFilter);
            this.tabPageRadarStats.Controls.Add(this.groupBoxBN);
            this.tabPageRadarStats.Controls.Add(this.checkBoxTrainFltEn);
            resources.ApplyResources(this.tabPageRadarStats, "tabPageRadarStats");
            this.tabPageRadarStats.Name = "tabPageRadarStats";
            this.tabPageRadarStats.UseVisualStyleBackColor = true;
            // 
            // groupBoxTrainFilter
            // 
            this.groupBoxTrainFilter.Controls.Add(this.checkBox1);
            this.groupBoxTrainFilter.Controls.Add(this.groupBox8);
            this.groupBoxTrainFilter.Controls.Add(this.label19);
            this.groupBoxTrainFilter.Controls.Add(this.label23);
            this.groupBoxTrainFilter.Controls.Add(this.comboBoxSFMinTravel);
            this.groupBoxTrainFilter.Controls.Add(this.label22);
            this.groupBoxTrainFilter.Controls.Add(this.comboBoxSFMinMagnitude);
            resources.ApplyResources(this.groupBoxTrainFilter, "groupBoxTrainFilter");
            this.groupBoxTrainFilter.Name = "groupBoxTrainFilter";
            this.groupBoxTrainFilter.TabStop = false;
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.label41);
            this.groupBox8.Controls.Add(this.label31);
            this.groupBox8.Controls.Add(this.label33);
            this.groupBox8.Controls.Add(this.label36);
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // comboBoxSFMinTravel
            // 
            this.comboBoxSFMinTravel.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxSFMinTravel, "comboBoxSFMinTravel");
            this.comboBoxSFMinTravel.Name = "comboBoxSFMinTravel";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // comboBoxSFMinMagnitude
            // 
            this.comboBoxSFMinMagnitude.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxSFMinMagnitude, "comboBoxSFMinMagnitude");
            this.comboBoxSFMinMagnitude.Name = "comboBoxSFMinMagnitude";
            // 
            // groupBoxBN
            // 
            this.groupBoxBN.Controls.Add(this.groupBox7);
            this.groupBoxBN.Controls.Add(this.groupBox5);
            this.groupBoxBN.Controls.Add(this.label49);
            this.groupBoxBN.Controls.Add(this.label47);
            this.groupBoxBN.Controls.Add(this.numericUpDownBN);
            resources.ApplyResources(this.groupBoxBN, "groupBoxBN");
            this.groupBoxBN.Name = "groupBoxBN";
            this.groupBoxBN.TabStop = false;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label26);
            this.groupBox7.Controls.Add(this.checkBoxEnableHiResStats);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // checkBoxEnableHiResStats
            // 
            resources.ApplyResources(this.checkBoxEnableHiResStats, "checkBoxEnableHiResStats");
            this.checkBoxEnableHiResStats.Name = "checkBoxEnableHiResStats";
            this.checkBoxEnableHiResStats.UseVisualStyleBackColor = true;
            this.checkBoxEnableHiResStats.CheckedChanged += new System.EventHandler(this.checkBoxEnableHiResStats_CheckedChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label25);
            this.groupBox5.Controls.Add(this.checkBoxRainFilter);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // checkBoxRainFilter
            // 
            resources.ApplyResources(this.checkBoxRainFilter, "checkBoxRainFilter");
            this.checkBoxRainFilter.Name = "checkBoxRainFilter";
            this.checkBoxRainFilter.UseVisualStyleBackColor = true;
            // 
            // label49
            // 
            resources.ApplyResources(this.label49, "label49");
            this.label49.Name = "label49";
            // 
            // label47
            // 
            resources.ApplyResources(this.label47, "label47");
            this.label47.Name = "label47";
            // 
            // numericUpDownBN
            // 
            resources.ApplyResources(this.numericUpDownBN, "numericUpDownBN");
            this.numericUpDownBN.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            this.numericUpDownBN.Name = "numericUpDownBN";
            // 
            // checkBoxTrainFltEn
            // 
            resources.ApplyResources(this.checkBoxTrainFltEn, "checkBoxTrainFltEn");
            this.checkBoxTrainFltEn.Name = "checkBoxTrainFltEn";
            this.checkBoxTrainFltEn.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tabControlRadarSetup);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.buttonGeneralSetupMore);
            this.splitContainer1.Panel2.Controls.Add(this.saveChangesButton);
            // 
            // buttonGeneralSetupMore
            // 
            resources.ApplyResources(this.buttonGeneralSetupMore, "buttonGeneralSetupMore");
            this.buttonGeneralSetupMore.Name = "buttonGeneralSetupMore";
            this.buttonGeneralSetupMore.UseVisualStyleBackColor = true;
            this.buttonGeneralSetupMore.Click += new System.EventHandler(this.buttonGeneralSetupMore_Click);
            // 
            // saveChangesButton
            // 
            resources.ApplyResources(this.saveChangesButton, "saveChangesButton");
            this.saveChangesButton.Name = "saveChangesButton";
            this.saveChangesButton.UseVisualStyleBackColor = true;
            this.saveChangesButton.Click += new System.EventHandler(this.saveChangesButton_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // checkBoxDisplayHistogram
            // 
            resources.ApplyResources(this.checkBoxDisplayHistogram, "checkBoxDisplayHistogram");
            this.checkBoxDisplayHistogram.Name = "checkBoxDisplayHistogram";
            this.checkBoxDisplayHistogram.UseVisualStyleBackColor = true;
            // 
            // groupBoxOutputASCIISpeedBinCounts
            // 
            this.groupBoxOutputASCIISpeedBinCounts.Controls.Add(this.checkBoxDisplayHistogram);
            resources.ApplyResources(this.groupBoxOutputASCIISpeedBinCounts, "groupBoxOutputASCIISpeedBinCounts");
            this.groupBoxOutputASCIISpeedBinCounts.Name = "groupBoxOutputASCIISpeedBinCounts";
            this.groupBoxOutputASCIISpeedBinCounts.TabStop = false;
            // 
            // SS400SetupUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "SS400SetupUI";
            this.tabControlRadarSetup.ResumeLayout(false);
            this.tabPagePNL10DispSetup.ResumeLayout(false);
            this.groupBoxDispSetup.ResumeLayout(false);
            this.groupBoxDispSetup.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownP10SI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownP10SwPos)).EndInit();
            this.groupBoxPNL10DispOptions.ResumeLayout(false);
            this.groupBoxPNL10DispOptions.PerformLayout();
            this.groupBoxPNL10Strobe.ResumeLayout(false);
            this.groupBoxPNL10Strobe.PerformLayout();
            this.tabPageDetAndUnits.ResumeLayout(false);
            this.groundSpeedCorrectionOptionsgroupBox.ResumeLayout(false);
            this.groundSpeedCorrectionOptionsgroupBox.PerformLayout();
            this.groundSpeedTrackingModegroupBox.ResumeLayout(false);
            this.groundSpeedTrackingModegroupBox.PerformLayout();
            this.groupBoxSlowFlt.ResumeLayout(false);
            this.groupBoxSlowFlt.PerformLayout();
            this.groupBoxRadarConfigSpeedLimits.ResumeLayout(false);
            this.groupBoxRadarConfigSpeedLimits.PerformLayout();
            this.groupBox20.ResumeLayout(false);
            this.groupBox20.PerformLayout();
            this.groupBoxTuningFork.ResumeLayout(false);
            this.groupBoxTuningFork.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.groupBox19.ResumeLayout(false);
            this.groupBox19.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownST)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarST)).EndInit();
            this.groupBoxDetDir.ResumeLayout(false);
            this.groupBoxDetDir.PerformLayout();
            this.tabPageDataOutput.ResumeLayout(false);
            this.groupBoxOutputRate.ResumeLayout(false);
            this.groupBoxOutputRate.PerformLayout();
            this.groupBoxOutputPrecision.ResumeLayout(false);
            this.groupBoxOutputPrecision.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPrecision)).EndInit();
            this.groupBox21.ResumeLayout(false);
            this.groupBox21.PerformLayout();
            this.groupBox22.ResumeLayout(false);
            this.groupBox22.PerformLayout();
            this.groupBoxSpeedMode.ResumeLayout(false);
            this.groupBoxSpeedMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTA)).EndInit();
            this.tabPageHWandIO.ResumeLayout(false);
            this.groupBoxTestLEDs.ResumeLayout(false);
            this.groupBoxTestLEDs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnPnl10BrightTest)).EndInit();
            this.groupBoxRS232PwrConfig.ResumeLayout(false);
            this.groupBoxRS232PwrConfig.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxPNL10ExpConOption.ResumeLayout(false);
            this.groupBoxRotarySW.ResumeLayout(false);
            this.groupBoxRotarySW.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox29.ResumeLayout(false);
            this.groupBox29.PerformLayout();
            this.groupBoxTriggerOpConfig.ResumeLayout(false);
            this.groupBoxTriggerOpConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHT)).EndInit();
            this.groupBox25.ResumeLayout(false);
            this.groupBox25.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox24.ResumeLayout(false);
            this.groupBox24.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBoxLightSensor.ResumeLayout(false);
            this.groupBoxLightSensor.PerformLayout();
            this.tabPageRadarStats.ResumeLayout(false);
            this.tabPageRadarStats.PerformLayout();
            this.groupBoxTrainFilter.ResumeLayout(false);
            this.groupBoxTrainFilter.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBoxBN.ResumeLayout(false);
            this.groupBoxBN.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBN)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.groupBoxOutputASCIISpeedBinCounts.ResumeLayout(false);
            this.groupBoxOutputASCIISpeedBinCounts.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl tabControlRadarSetup;
        private System.Windows.Forms.TabPage tabPageDetAndUnits;
        private System.Windows.Forms.GroupBox groupBoxSlowFlt;
        private System.Windows.Forms.CheckBox checkBoxExtraFiltEn;
        private System.Windows.Forms.GroupBox groupBoxRadarConfigSpeedLimits;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label48;
        private Zzzz.ZzzzRangeBar rangeBarRadarLimits;
        private System.Windows.Forms.GroupBox groupBox20;
        private System.Windows.Forms.RadioButton radioButtonSS;
        private System.Windows.Forms.RadioButton radioButtonSF;
        private System.Windows.Forms.GroupBox groupBoxTuningFork;
        private System.Windows.Forms.CheckBox checkBoxTuningForkEn;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.ComboBox comboBoxUnits;
        private System.Windows.Forms.GroupBox groupBox19;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.NumericUpDown numericUpDownST;
        private System.Windows.Forms.TrackBar trackBarST;
        private System.Windows.Forms.GroupBox groupBoxDetDir;
        private System.Windows.Forms.RadioButton radioButtonDirOutgoing;
        private System.Windows.Forms.RadioButton radioButtonDirIncoming;
        private System.Windows.Forms.TabPage tabPageDataOutput;
        private System.Windows.Forms.GroupBox groupBoxOutputRate;
        private System.Windows.Forms.Label labelUpdateRate;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.RadioButton radioButtonUpdateFast;
        private System.Windows.Forms.RadioButton radioButtonUpdateNorm;
        private System.Windows.Forms.GroupBox groupBoxOutputPrecision;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.NumericUpDown numericUpDownPrecision;
        private System.Windows.Forms.GroupBox groupBox21;
        private System.Windows.Forms.ComboBox comboBoxAUXBaud;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.ComboBox comboBoxAUXbits;
        private System.Windows.Forms.ComboBox comboBoxPRIbits;
        private System.Windows.Forms.ComboBox comboBoxPRIBaud;
        private System.Windows.Forms.GroupBox groupBox22;
        private System.Windows.Forms.CheckBox checkBoxDisableCountup;
        private System.Windows.Forms.RadioButton radioButtonFmtBinary;
        private System.Windows.Forms.CheckBox checkBoxFmtQmark;
        private System.Windows.Forms.CheckBox checkBoxFmtRptZeros;
        private System.Windows.Forms.RadioButton radioButtonFmtLeadingS_CRLF;
        private System.Windows.Forms.RadioButton radioButtonFmtLeadingPlusCRLF;
        private System.Windows.Forms.RadioButton radioButtonFmtLeadingPlusCR;
        private System.Windows.Forms.RadioButton radioButtonFmtCRLF;
        private System.Windows.Forms.RadioButton radioButtonFmtCR;
        private System.Windows.Forms.CheckBox checkBoxEnAUXOut;
        private System.Windows.Forms.CheckBox checkBoxEnPRIOut;
        private System.Windows.Forms.GroupBox groupBoxSpeedMode;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.RadioButton radioButtonOpAvg;
        private System.Windows.Forms.NumericUpDown numericUpDownTA;
        private System.Windows.Forms.RadioButton radioButtonOpSpeed;
        private System.Windows.Forms.TabPage tabPageHWandIO;
        private System.Windows.Forms.GroupBox groupBoxTestLEDs;
        private System.Windows.Forms.Button buttonPnl10TestLEDOff;
        private System.Windows.Forms.Button buttonPnl10TestLED;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.NumericUpDown numUpDnPnl10BrightTest;
        private System.Windows.Forms.GroupBox groupBoxRS232PwrConfig;
        private System.Windows.Forms.RadioButton radioButtonRS232CableDet;
        private System.Windows.Forms.RadioButton radioButtonRS232On;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonReadRadarVT;
        private System.Windows.Forms.Label labelTemperature;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label labelVcc;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.GroupBox groupBoxPNL10ExpConOption;
        private System.Windows.Forms.RadioButton radioButtonPNL10ExpThankYou;
        private System.Windows.Forms.RadioButton radioButtonPNL10Exp3digit;
        private System.Windows.Forms.GroupBox groupBoxRotarySW;
        private System.Windows.Forms.CheckBox checkBoxShowRotaryIF;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox checkBoxDisableMWTX;
        private System.Windows.Forms.GroupBox groupBox29;
        private System.Windows.Forms.CheckBox checkBoxPwrDnEn;
        private System.Windows.Forms.GroupBox groupBoxTriggerOpConfig;
        private System.Windows.Forms.NumericUpDown numericUpDownHT;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.GroupBox groupBox25;
        private System.Windows.Forms.CheckBox checkBoxTrig2EnPWM;
        private System.Windows.Forms.CheckBox checkBoxTrig2High;
        private System.Windows.Forms.GroupBox groupBox24;
        private System.Windows.Forms.CheckBox checkBoxTrig1EnPWM;
        private System.Windows.Forms.CheckBox checkBoxTrig1High;
        private System.Windows.Forms.GroupBox groupBoxLightSensor;
        private System.Windows.Forms.RadioButton radioButtonIC;
        private System.Windows.Forms.RadioButton radioButtonLDR;
        private System.Windows.Forms.TabPage tabPageRadarStats;
        private System.Windows.Forms.GroupBox groupBoxTrainFilter;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox comboBoxSFMinTravel;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox comboBoxSFMinMagnitude;
        private System.Windows.Forms.GroupBox groupBoxBN;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.CheckBox checkBoxEnableHiResStats;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.CheckBox checkBoxRainFilter;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.NumericUpDown numericUpDownBN;
        private System.Windows.Forms.CheckBox checkBoxTrainFltEn;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button saveChangesButton;
        private System.Windows.Forms.Button buttonGeneralSetupMore;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox trig2DirectionComboBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox trig2EventComboBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox trig1DirectionComboBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox trig1EventComboBox;
        private System.Windows.Forms.RadioButton radioButtonDirBiDirectional;
        private System.Windows.Forms.TabPage tabPagePNL10DispSetup;
        private System.Windows.Forms.GroupBox groupBoxDispSetup;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.RadioButton radioButtonP10CheckLimits;
        private System.Windows.Forms.RadioButton radioButtonP10AdjustLimits;
        private System.Windows.Forms.Button buttonP10ShowLimitsTable;
        private System.Windows.Forms.RadioButton radioButtonNoGangSpeed;
        private System.Windows.Forms.NumericUpDown numericUpDownP10SI;
        private System.Windows.Forms.RadioButton radioButtonGangSpeeds;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.CheckBox checkBoxP10RotaryEn;
        private System.Windows.Forms.NumericUpDown numericUpDownP10SwPos;
        private System.Windows.Forms.Label label14;
        private Zzzz.ZzzzRangeBar zzzzRangeBarP10;
        private System.Windows.Forms.GroupBox groupBoxPNL10DispOptions;
        private System.Windows.Forms.RadioButton radioButtonGoBattery;
        private System.Windows.Forms.RadioButton radioButtonGoBright;
        private System.Windows.Forms.GroupBox groupBoxPNL10Strobe;
        private System.Windows.Forms.RadioButton radioButtonSteadyStrobe;
        private System.Windows.Forms.RadioButton radioButtonBlinkStrobe;
        private System.Windows.Forms.CheckBox checkBoxStrobeHI;
        private System.Windows.Forms.CheckBox checkBoxStrobeSP;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.GroupBox groundSpeedCorrectionOptionsgroupBox;
        private System.Windows.Forms.CheckBox groundSpeedStrictCorrectionCheckBox;
        private System.Windows.Forms.GroupBox groundSpeedTrackingModegroupBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox groundSpeedTrackingModeComboBox;
        private System.Windows.Forms.RadioButton rearFacingRadioButton;
        private System.Windows.Forms.RadioButton forwardFacingRadioButton;
        private System.Windows.Forms.CheckBox checkBoxDisplayRSBlinkEn;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox trig2BlinkPhaseComboBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox trig2BlinkModeComboBox;
        private System.Windows.Forms.CheckBox trig2EnableBlinkPhaseCheckBox;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox trig1BlinkPhaseComboBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox trig1BlinkModeComboBox;
        private System.Windows.Forms.CheckBox trig1EnableBlinkPhaseCheckBox;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.CheckBox checkBoxDisplayHistogram;
        private System.Windows.Forms.GroupBox groupBoxOutputASCIISpeedBinCounts;
    }
}
