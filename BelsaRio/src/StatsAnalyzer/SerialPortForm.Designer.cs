namespace BelsaRio.StatsAnalyzer
{
    public partial class SerialPortForm : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SerialPortForm));

            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.labelDeltaLen = new System.Windows.Forms.Label();
            this.labelDeltaSpd = new System.Windows.Forms.Label();
            this.textBoxTgtDeltaLen = new System.Windows.Forms.TextBox();
            this.textBoxTgtDeltaSpd = new System.Windows.Forms.TextBox();
            this.buttonTargetSeek = new System.Windows.Forms.Button();
            this.labelUnits = new System.Windows.Forms.Label();
            this.labelVideoLagSec = new System.Windows.Forms.Label();
            this.buttonPause = new System.Windows.Forms.Button();
            this.textBoxVideoLagSec = new System.Windows.Forms.TextBox();
            this.textBoxTgtSkipToTS = new System.Windows.Forms.TextBox();
            this.labelSkipToTS = new System.Windows.Forms.Label();
            this.buttonSyncVideo = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabConnection = new System.Windows.Forms.TabPage();
            this.ReadDataButton = new System.Windows.Forms.Button();
            this.syncRadarClkToComputerButton = new System.Windows.Forms.Button();
            this.groupBoxStatsInfo = new System.Windows.Forms.GroupBox();
            this.labelPgRead = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.labelCurrentRecTime = new System.Windows.Forms.Label();
            this.LabelEndDateTime = new System.Windows.Forms.Label();
            this.LabelStartdateTime = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.EraseRadarButton = new System.Windows.Forms.Button();
            this.groupBoxConRadarInfo = new System.Windows.Forms.GroupBox();
            this.labelRadarTypeHwVer = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.labelProgStaus = new System.Windows.Forms.Label();
            this.progstatuslabel = new System.Windows.Forms.Label();
            this.labelRadarTime = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.labelSerialId = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.labelStatsPkg = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labelRadarSerTag = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelFrmVer = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.labelConnectionStatus = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxConnect = new System.Windows.Forms.GroupBox();
            this.buttonThdDisconnect = new System.Windows.Forms.Button();
            this.SerialPortComboBox = new System.Windows.Forms.ComboBox();
            this.buttonThdConnect = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxProjectInfo = new System.Windows.Forms.GroupBox();
            this.labelProjectName = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.labelProjectDir = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBoxRadarOutput = new System.Windows.Forms.GroupBox();
            this.labelTotalKB2 = new System.Windows.Forms.Label();
            this.labelSpeedSpinner = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelSpeedDisp = new System.Windows.Forms.Label();
            this.totalKBLabel = new System.Windows.Forms.Label();
            this.tabHistogram = new System.Windows.Forms.TabPage();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.splitContainerHisto = new System.Windows.Forms.SplitContainer();
            this.serialRTHistogramIn = new SerialRTHistogram();
            this.serialRTHistogramOut = new SerialRTHistogram();
            this.label40 = new System.Windows.Forms.Label();
            this.listBoxHistoSpdBin = new System.Windows.Forms.ListBox();
            this.labelSpinerHitTab = new System.Windows.Forms.Label();
            this.buttonResetHisto = new System.Windows.Forms.Button();
            this.labelCommStatus = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.labelSpeedMeterOnHistTab = new System.Windows.Forms.Label();
            this.tabGeneralRadarConfig = new System.Windows.Forms.TabPage();
            this.buttonGeneralSetupMore = new System.Windows.Forms.Button();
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
            this.groupBoxPNL10OperatingMode = new System.Windows.Forms.GroupBox();
            this.radioButtonSS300ModeNormal = new System.Windows.Forms.RadioButton();
            this.radioButtonSS300ModeDemo = new System.Windows.Forms.RadioButton();
            this.groupBoxPNL10Strobe = new System.Windows.Forms.GroupBox();
            this.radioButtonSteadyStrobe = new System.Windows.Forms.RadioButton();
            this.radioButtonBlinkStrobe = new System.Windows.Forms.RadioButton();
            this.checkBoxStrobeHI = new System.Windows.Forms.CheckBox();
            this.checkBoxStrobeSP = new System.Windows.Forms.CheckBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.tabPageDetAndUnits = new System.Windows.Forms.TabPage();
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
            this.buttonCalRadarTemp = new System.Windows.Forms.Button();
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
            this.checkBoxSplitTrig = new System.Windows.Forms.CheckBox();
            this.numericUpDownHT = new System.Windows.Forms.NumericUpDown();
            this.label30 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.groupBox25 = new System.Windows.Forms.GroupBox();
            this.checkBoxTrig2Blink = new System.Windows.Forms.CheckBox();
            this.checkBoxTrig2EnPWM = new System.Windows.Forms.CheckBox();
            this.checkBoxTrig2Low = new System.Windows.Forms.CheckBox();
            this.groupBox24 = new System.Windows.Forms.GroupBox();
            this.checkBoxTrig1Blink = new System.Windows.Forms.CheckBox();
            this.checkBoxTrig1EnPWM = new System.Windows.Forms.CheckBox();
            this.checkBoxTrig1Low = new System.Windows.Forms.CheckBox();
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
            this.buttonCfgSave = new System.Windows.Forms.Button();
            this.tabPageTerm = new System.Windows.Forms.TabPage();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.rtextBoxRxTerm = new System.Windows.Forms.RichTextBox();
            this.buttonClrASCIIterm = new System.Windows.Forms.Button();
            this.checkBoxDoNotScrollASCIITerm = new System.Windows.Forms.CheckBox();
            this.labelASCII_Radar2_pd300 = new System.Windows.Forms.Label();
            this.label48_pd300 = new System.Windows.Forms.Label();
            this.textBoxCmdTerm2 = new System.Windows.Forms.TextBox();
            this.textBoxCmdTerm1 = new System.Windows.Forms.TextBox();
            this.tabPagePD300 = new System.Windows.Forms.TabPage();
            this.splitContainer5 = new System.Windows.Forms.SplitContainer();
            this.splitContainer6 = new System.Windows.Forms.SplitContainer();
            this.labelreflength = new System.Windows.Forms.Label();
            this.textBoxRefLengthFt = new System.Windows.Forms.TextBox();
            this.label44_pd300 = new System.Windows.Forms.Label();
            this.labelrefspeed = new System.Windows.Forms.Label();
            this.textBoxRefSpeedMPH = new System.Windows.Forms.TextBox();
            this.label42_pd300 = new System.Windows.Forms.Label();
            this.checkBoxRangeInterpolateMiss = new System.Windows.Forms.CheckBox();
            this.checkBoxRangeZeroMissPts = new System.Windows.Forms.CheckBox();
            this.chartOneTargetRange = new ChartRecorder.ChartRec();
            this.splitContainer7 = new System.Windows.Forms.SplitContainer();
            this.checkBoxMagInterpolateMiss = new System.Windows.Forms.CheckBox();
            this.checkBoxMagZeroMissPts = new System.Windows.Forms.CheckBox();
            this.chartOneTargetMag = new ChartRecorder.ChartRec();
            this.checkBoxSpdInterpolateMiss = new System.Windows.Forms.CheckBox();
            this.checkBoxSpdZeroMissPts = new System.Windows.Forms.CheckBox();
            this.chartOneTargetSpeed = new ChartRecorder.ChartRec();
            this.numUpDnTgt1SplitTS = new System.Windows.Forms.NumericUpDown();
            this.numUpDnTgt0SplitTS = new System.Windows.Forms.NumericUpDown();
            this.checkBoxSearchOptimalParams = new System.Windows.Forms.CheckBox();
            this.buttonRefreshManualCharts = new System.Windows.Forms.Button();
            this.textBoxRdr0Rdr1SepFt = new System.Windows.Forms.TextBox();
            this.textBoxRdr0Rdr1DelayMS = new System.Windows.Forms.TextBox();
            this.buttonDelayEstComps = new System.Windows.Forms.Button();
            this.label52_pd300 = new System.Windows.Forms.Label();
            this.numericUpDownRdr1Offset = new System.Windows.Forms.NumericUpDown();
            this.checkBoxShowRDR1tgt = new System.Windows.Forms.CheckBox();
            this.checkBoxShowRDR0Tgt = new System.Windows.Forms.CheckBox();
            this.buttonRdr1LoggedTargetsEnd = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label53_pd300 = new System.Windows.Forms.Label();
            this.buttonRdr1LoggedTgtRight = new System.Windows.Forms.Button();
            this.buttonRdr1TgtRight = new System.Windows.Forms.Button();
            this.buttonRdr1TgtLeft = new System.Windows.Forms.Button();
            this.buttonRdr1LoggedTgtLeft = new System.Windows.Forms.Button();
            this.buttonRdr1LoggedTargetStart = new System.Windows.Forms.Button();
            this.checkBoxShowTgtInternals = new System.Windows.Forms.CheckBox();
            this.buttonRdr0LoggedTargetsEnd = new System.Windows.Forms.Button();
            this.buttonRdr0LoggedTargetStart = new System.Windows.Forms.Button();
            this.buttonLoadVideo = new System.Windows.Forms.Button();
            this.buttonRdr0LoggedTgtRight = new System.Windows.Forms.Button();
            this.buttonRdr0TgtRight = new System.Windows.Forms.Button();
            this.buttonRdr0LoggedTgtLeft = new System.Windows.Forms.Button();
            this.buttonRdr0TgtLeft = new System.Windows.Forms.Button();
            this.buttonTargetFromFile = new System.Windows.Forms.Button();
            this.labelPD300NumTargets = new System.Windows.Forms.Label();
            this.label43_pd300 = new System.Windows.Forms.Label();
            this.tabPagePD300rt = new System.Windows.Forms.TabPage();
            this.groupBoxCircularTime = new System.Windows.Forms.GroupBox();
            this.label65 = new System.Windows.Forms.Label();
            this.radioButton60SecCircCap = new System.Windows.Forms.RadioButton();
            this.radioButton10SecCircCap = new System.Windows.Forms.RadioButton();
            this.splitContainer8 = new System.Windows.Forms.SplitContainer();
            this.labelPD300RangeYaxis = new randz.CustomControls.VerticalLabel();
            this.buttonCircCapture = new System.Windows.Forms.Button();
            this.comboBoxClickTarget = new System.Windows.Forms.ComboBox();
            this.labelTargetClickListbox = new System.Windows.Forms.Label();
            this.label46_pd300 = new System.Windows.Forms.Label();
            this.label45_pd300 = new System.Windows.Forms.Label();
            this.labelRTChartRecorder = new System.Windows.Forms.Label();
            this.groupBoxDispTgtType = new System.Windows.Forms.GroupBox();
            this.radioButtonPD300AllTgts = new System.Windows.Forms.RadioButton();
            this.radioButtonPD300ValidTgts = new System.Windows.Forms.RadioButton();
            this.labelTgPumpRate = new System.Windows.Forms.Label();
            this.radioButtonTargetPlaybackSlow = new System.Windows.Forms.RadioButton();
            this.checkBoxAutoSlowWhenTgtsPresent = new System.Windows.Forms.CheckBox();
            this.radioButtonTargetPlaybackRealTime = new System.Windows.Forms.RadioButton();
            this.textBoxPacketPumpRateMS = new System.Windows.Forms.TextBox();
            this.chartTargetsRange = new RangePlotControl();
            this.checkBoxStartStopTargetRecFile = new System.Windows.Forms.CheckBox();
            this.textBoxTargetRecFilenameAppend = new System.Windows.Forms.TextBox();
            this.buttonOP5 = new System.Windows.Forms.Button();
            this.buttonOP3 = new System.Windows.Forms.Button();
            this.buttonOP1 = new System.Windows.Forms.Button();
            this.buttonOP6 = new System.Windows.Forms.Button();
            this.buttonOP4 = new System.Windows.Forms.Button();
            this.buttonOP2 = new System.Windows.Forms.Button();
            this.buttonL1 = new System.Windows.Forms.Button();
            this.buttonL2 = new System.Windows.Forms.Button();
            this.buttonL3 = new System.Windows.Forms.Button();
            this.buttonL4 = new System.Windows.Forms.Button();
            this.buttonL5 = new System.Windows.Forms.Button();
            this.buttonL6 = new System.Windows.Forms.Button();
            this.tabPagePD300setup = new System.Windows.Forms.TabPage();
            this.groupBox_PD400_Decimation = new System.Windows.Forms.GroupBox();
            this.label68 = new System.Windows.Forms.Label();
            this.numUpDnDecimation_PD400 = new System.Windows.Forms.NumericUpDown();
            this.label70 = new System.Windows.Forms.Label();
            this.liveVideoButton = new System.Windows.Forms.Button();
            this.buttonPhoto = new System.Windows.Forms.Button();
            this.groupBox_pd300trigHold = new System.Windows.Forms.GroupBox();
            this.textBoxPD300HTsec = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.numUpDnBN = new System.Windows.Forms.NumericUpDown();
            this.label64 = new System.Windows.Forms.Label();
            this.groupBoxASCIILaneEvent = new System.Windows.Forms.GroupBox();
            this.checkBoxPD300EnASCIIevent = new System.Windows.Forms.CheckBox();
            this.groupBoxASCIIPeriodicOut = new System.Windows.Forms.GroupBox();
            this.label62 = new System.Windows.Forms.Label();
            this.checkBoxPD300PeriodicLnOccu = new System.Windows.Forms.CheckBox();
            this.checkBoxPD300PeriodicLnCnts = new System.Windows.Forms.CheckBox();
            this.numericUpDownPD300TA = new System.Windows.Forms.NumericUpDown();
            this.groupBox30_pd300 = new System.Windows.Forms.GroupBox();
            this.buttonPD300bgc = new System.Windows.Forms.Button();
            this.label73_pd300 = new System.Windows.Forms.Label();
            this.groupBox_pd300TrigMap = new System.Windows.Forms.GroupBox();
            this.label63 = new System.Windows.Forms.Label();
            this.label72_pd300 = new System.Windows.Forms.Label();
            this.label70_pd300 = new System.Windows.Forms.Label();
            this.label69_pd300 = new System.Windows.Forms.Label();
            this.label68_pd300 = new System.Windows.Forms.Label();
            this.label67_pd300 = new System.Windows.Forms.Label();
            this.label66_pd300 = new System.Windows.Forms.Label();
            this.label65_pd300 = new System.Windows.Forms.Label();
            this.label64_pd300 = new System.Windows.Forms.Label();
            this.checkBoxOP6ActLow = new System.Windows.Forms.CheckBox();
            this.checkBoxOP4ActLow = new System.Windows.Forms.CheckBox();
            this.checkBoxOP2ActLow = new System.Windows.Forms.CheckBox();
            this.checkBoxOP5ActLow = new System.Windows.Forms.CheckBox();
            this.checkBoxOP3ActLow = new System.Windows.Forms.CheckBox();
            this.checkBoxOP1ActLow = new System.Windows.Forms.CheckBox();
            this.checkBoxL6ToOP6 = new System.Windows.Forms.CheckBox();
            this.checkBoxL6ToOP4 = new System.Windows.Forms.CheckBox();
            this.checkBoxL6ToOP2 = new System.Windows.Forms.CheckBox();
            this.checkBoxL6ToOP5 = new System.Windows.Forms.CheckBox();
            this.checkBoxL6ToOP3 = new System.Windows.Forms.CheckBox();
            this.checkBoxL6ToOP1 = new System.Windows.Forms.CheckBox();
            this.checkBoxL5ToOP6 = new System.Windows.Forms.CheckBox();
            this.checkBoxL5ToOP4 = new System.Windows.Forms.CheckBox();
            this.checkBoxL5ToOP2 = new System.Windows.Forms.CheckBox();
            this.checkBoxL4ToOP6 = new System.Windows.Forms.CheckBox();
            this.checkBoxL4ToOP4 = new System.Windows.Forms.CheckBox();
            this.checkBoxL4ToOP2 = new System.Windows.Forms.CheckBox();
            this.checkBoxL5ToOP5 = new System.Windows.Forms.CheckBox();
            this.checkBoxL5ToOP3 = new System.Windows.Forms.CheckBox();
            this.checkBoxL5ToOP1 = new System.Windows.Forms.CheckBox();
            this.checkBoxL3ToOP6 = new System.Windows.Forms.CheckBox();
            this.checkBoxL3ToOP4 = new System.Windows.Forms.CheckBox();
            this.checkBoxL3ToOP2 = new System.Windows.Forms.CheckBox();
            this.checkBoxL4ToOP5 = new System.Windows.Forms.CheckBox();
            this.checkBoxL4ToOP3 = new System.Windows.Forms.CheckBox();
            this.checkBoxL4ToOP1 = new System.Windows.Forms.CheckBox();
            this.checkBoxL2ToOP6 = new System.Windows.Forms.CheckBox();
            this.checkBoxL2ToOP4 = new System.Windows.Forms.CheckBox();
            this.checkBoxL2ToOP2 = new System.Windows.Forms.CheckBox();
            this.checkBoxL3ToOP5 = new System.Windows.Forms.CheckBox();
            this.checkBoxL3ToOP3 = new System.Windows.Forms.CheckBox();
            this.checkBoxL1ToOP6 = new System.Windows.Forms.CheckBox();
            this.checkBoxL1ToOP4 = new System.Windows.Forms.CheckBox();
            this.checkBoxL3ToOP1 = new System.Windows.Forms.CheckBox();
            this.checkBoxL2ToOP5 = new System.Windows.Forms.CheckBox();
            this.checkBoxL2ToOP3 = new System.Windows.Forms.CheckBox();
            this.checkBoxL1ToOP2 = new System.Windows.Forms.CheckBox();
            this.checkBoxL1ToOP5 = new System.Windows.Forms.CheckBox();
            this.checkBoxL1ToOP3 = new System.Windows.Forms.CheckBox();
            this.checkBoxL2ToOP1 = new System.Windows.Forms.CheckBox();
            this.label77_pd300 = new System.Windows.Forms.Label();
            this.label75_pd300 = new System.Windows.Forms.Label();
            this.label76_pd300 = new System.Windows.Forms.Label();
            this.checkBoxL1ToOP1 = new System.Windows.Forms.CheckBox();
            this.label51_pd300 = new System.Windows.Forms.Label();
            this.label71_pd300 = new System.Windows.Forms.Label();
            this.label63_pd300 = new System.Windows.Forms.Label();
            this.groupBox27_pd300 = new System.Windows.Forms.GroupBox();
            this.label74_pd300 = new System.Windows.Forms.Label();
            this.label62_pd300 = new System.Windows.Forms.Label();
            this.groupBox3_pd300 = new System.Windows.Forms.GroupBox();
            this.radioBGCsymm = new System.Windows.Forms.RadioButton();
            this.radioBGCassym = new System.Windows.Forms.RadioButton();
            this.label61_pd300 = new System.Windows.Forms.Label();
            this.label60_pd300 = new System.Windows.Forms.Label();
            this.label59_pd300 = new System.Windows.Forms.Label();
            this.numericUpDownPD300TCsec = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownPD300TCmin = new System.Windows.Forms.NumericUpDown();
            this.groupBox2_pd300 = new System.Windows.Forms.GroupBox();
            this.label58_pd300 = new System.Windows.Forms.Label();
            this.label57_pd300 = new System.Windows.Forms.Label();
            this.label56_pd300 = new System.Windows.Forms.Label();
            this.numericUpDownPD300ST = new System.Windows.Forms.NumericUpDown();
            this.trackBarPD300ST = new System.Windows.Forms.TrackBar();
            this.groupBox1__pd300 = new System.Windows.Forms.GroupBox();
            this.label67 = new System.Windows.Forms.Label();
            this.labelIntersectionModeDesc = new System.Windows.Forms.Label();
            this.label54_pd300 = new System.Windows.Forms.Label();
            this.radioButtonPD300ModeZeroSetback = new System.Windows.Forms.RadioButton();
            this.radioButtonPD300ModeIntersection = new System.Windows.Forms.RadioButton();
            this.radioButtonPD300ModeHighway = new System.Windows.Forms.RadioButton();
            this.buttonPD300setupDiscard = new System.Windows.Forms.Button();
            this.buttonPD300SetupSave = new System.Windows.Forms.Button();
            this.tabPageCrossfireBT = new System.Windows.Forms.TabPage();
            this.groupBoxBTpinCrossfire = new System.Windows.Forms.GroupBox();
            this.bluetoothPinUICrossfire = new BluetoothPinUI();
            this.tabPageDC300Setup = new System.Windows.Forms.TabPage();
            this.splitContainer10 = new System.Windows.Forms.SplitContainer();
            this.tabControlDC300 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBoxDC300DirectionMode = new System.Windows.Forms.GroupBox();
            this.rbDC300OBiDir = new BelsaRio.StatsAnalyzer.RadiobuttonWithValue();
            this.rbDC300OutgoingDir = new BelsaRio.StatsAnalyzer.RadiobuttonWithValue();
            this.rbDC300IncomingDir = new BelsaRio.StatsAnalyzer.RadiobuttonWithValue();
            this.groupBoxBTpinDC300 = new System.Windows.Forms.GroupBox();
            this.bluetoothPinUITracker = new BluetoothPinUI();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.label53 = new System.Windows.Forms.Label();
            this.comboBoxDC300units = new System.Windows.Forms.ComboBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.zzzzRangeBarDC300 = new Zzzz.ZzzzRangeBar();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBoxDC300TrigOut = new System.Windows.Forms.GroupBox();
            this.numericUpDownDC300HTsec = new System.Windows.Forms.NumericUpDown();
            this.label58 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.label56 = new System.Windows.Forms.Label();
            this.comboBoxDCModeTrg1 = new System.Windows.Forms.ComboBox();
            this.checkBoxDC300Trg1Low = new System.Windows.Forms.CheckBox();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.label60 = new System.Windows.Forms.Label();
            this.checkBoxDC300Trg2Low = new System.Windows.Forms.CheckBox();
            this.comboBoxDCModeTrg2 = new System.Windows.Forms.ComboBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.buttonDC300ReadVT = new System.Windows.Forms.Button();
            this.labelDC300T = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.labelDC300V = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.groupBoxDC300TrueAvgSpd = new System.Windows.Forms.GroupBox();
            this.checkBoxDC300HeartBeatZero = new System.Windows.Forms.CheckBox();
            this.label54 = new System.Windows.Forms.Label();
            this.numericUpDownDC300TA = new System.Windows.Forms.NumericUpDown();
            this.checkBoxDC300OpAvg = new System.Windows.Forms.CheckBox();
            this.groupBoxDCAsciiOut = new System.Windows.Forms.GroupBox();
            this.checkBoxDCasciiSpeedOut = new System.Windows.Forms.CheckBox();
            this.tabPageTrackerModem = new System.Windows.Forms.TabPage();
            this.trackerModemUI1 = new TrackerModemUI();
            this.buttonDC300Save = new System.Windows.Forms.Button();
            this.tabPageRadarInternals = new System.Windows.Forms.TabPage();
            this.targetInfoHistCtrl = new TargetInfoHistogramControl();
            this.tabPageDebug = new System.Windows.Forms.TabPage();
            this.groupBoxBikeTrackerRec = new System.Windows.Forms.GroupBox();
            this.buttonRecordBikeTrackerPackets = new System.Windows.Forms.Button();
            this.labelBikeTrackPacketNum = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.recordFFTGroupBox = new System.Windows.Forms.GroupBox();
            this.recordFFTButton = new System.Windows.Forms.Button();
            this.labelFFTPacketNum = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.groupBoxDebugFiles = new System.Windows.Forms.GroupBox();
            this.GetDebugFilesButton = new System.Windows.Forms.Button();
            this.checkBoxDFPeaks = new System.Windows.Forms.CheckBox();
            this.checkBoxDFPhotos = new System.Windows.Forms.CheckBox();
            this.checkBoxDFSyslog = new System.Windows.Forms.CheckBox();
            this.checkBoxDFCore = new System.Windows.Forms.CheckBox();
            this.recordSpiGroupBox = new System.Windows.Forms.GroupBox();
            this.labelRecStatus = new System.Windows.Forms.Label();
            this.labelRecStatusLabel = new System.Windows.Forms.Label();
            this.labelRecordTime = new System.Windows.Forms.Label();
            this.labelRecordTimeHdr = new System.Windows.Forms.Label();
            this.labelBytesRecordedCount = new System.Windows.Forms.Label();
            this.labelBytesRecorded = new System.Windows.Forms.Label();
            this.updateRecordStatsButton = new System.Windows.Forms.Button();
            this.buttonStopVideoRecord = new System.Windows.Forms.Button();
            this.buttonVideoRecord = new System.Windows.Forms.Button();
            this.mountDeviceCheckBox = new System.Windows.Forms.CheckBox();
            this.deviceToMountTextBox = new System.Windows.Forms.TextBox();
            this.deviceMountLabel = new System.Windows.Forms.Label();
            this.frameRateTextBox = new System.Windows.Forms.TextBox();
            this.frameRateLabel = new System.Windows.Forms.Label();
            this.resolutionTextBox = new System.Windows.Forms.TextBox();
            this.resolutionLabel = new System.Windows.Forms.Label();
            this.videoFileTextBox = new System.Windows.Forms.TextBox();
            this.videoFileLabel = new System.Windows.Forms.Label();
            this.spiFileTextBox = new System.Windows.Forms.TextBox();
            this.spiFileLabel = new System.Windows.Forms.Label();
            this.groupBoxDCPkRecord = new System.Windows.Forms.GroupBox();
            this.buttonRecordPeaks = new System.Windows.Forms.Button();
            this.labelPkPacketNum = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.tabPageSpeedLaneUI = new System.Windows.Forms.TabPage();
            this.speedLaneSetupUI1 = new SpeedLaneSetupUI();
            this.tabPageSpeedLaneWiz = new System.Windows.Forms.TabPage();
            this.speedLaneWiz = new SpeedLaneWizard();
            this.tabPageSS300UI = new System.Windows.Forms.TabPage();
            this.sS300SetupUI1 = new SS300SetupUI();
            this.tabPageSS400UI = new System.Windows.Forms.TabPage();
            this.sS400SetupUI1 = new SS400SetupUI();
            this.tabPageDR600UI = new System.Windows.Forms.TabPage();
            this.dR600SetupUI1 = new DR600SetupUI();
            this.tabPageBikeTrackSetup = new System.Windows.Forms.TabPage();
            this.bikeTrackerUI1 = new BikeTrackerUI();
            this.tabPageBikeTrackWizard = new System.Windows.Forms.TabPage();
            this.bikeTrackWizard = new BikeTrackWizard();
            this.groupBoxTwoRadarsLabels = new System.Windows.Forms.GroupBox();
            this.labelTgtPcktQ2 = new System.Windows.Forms.Label();
            this.labelTgtPcktQ1 = new System.Windows.Forms.Label();
            this.labelTotalValidTgtsRdr2 = new System.Windows.Forms.Label();
            this.labelTotalValidTgtsRdr1 = new System.Windows.Forms.Label();
            this.labelNumStrmPckts2 = new System.Windows.Forms.Label();
            this.labelNumStrmPckts = new System.Windows.Forms.Label();
            this.labelConnectedVia = new System.Windows.Forms.Label();
            this.labelRetry = new System.Windows.Forms.Label();
            this.labelConnected1ViaLegend = new System.Windows.Forms.Label();
            this.OkButton = new System.Windows.Forms.Button();
            this.buttonReadStatsCancel = new System.Windows.Forms.Button();
            this.labelTargetErrMsg2 = new System.Windows.Forms.Label();
            this.labelTargetErrMsg = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.menuStripAdvanced = new System.Windows.Forms.MenuStrip();
            this.advancedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareUpgradeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bootloaderUpgradeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.radarConfigurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveRadarConfigToLocalFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreRadarConfigFromLocalFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setRadarVariableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectionPreferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showASCIITerminalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showSpeedometerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadSpeedTestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diagnosticsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showDiagsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearDiagsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playbackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadVideoFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadTargetFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setIntersectionModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.playRADAR0OnlyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showInternalDataAsTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.runAdvancedDiagToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importReferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showDebugTabToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showSpeedLaneSQLQueryWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabConnection.SuspendLayout();
            this.groupBoxStatsInfo.SuspendLayout();
            this.groupBoxConRadarInfo.SuspendLayout();
            this.groupBoxConnect.SuspendLayout();
            this.groupBoxProjectInfo.SuspendLayout();
            this.groupBoxRadarOutput.SuspendLayout();
            this.tabHistogram.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerHisto)).BeginInit();
            this.splitContainerHisto.Panel1.SuspendLayout();
            this.splitContainerHisto.Panel2.SuspendLayout();
            this.splitContainerHisto.SuspendLayout();
            this.tabGeneralRadarConfig.SuspendLayout();
            this.tabControlRadarSetup.SuspendLayout();
            this.tabPagePNL10DispSetup.SuspendLayout();
            this.groupBoxDispSetup.SuspendLayout();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownP10SI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownP10SwPos)).BeginInit();
            this.groupBoxPNL10DispOptions.SuspendLayout();
            this.groupBoxPNL10OperatingMode.SuspendLayout();
            this.groupBoxPNL10Strobe.SuspendLayout();
            this.tabPageDetAndUnits.SuspendLayout();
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
            this.groupBox24.SuspendLayout();
            this.groupBoxLightSensor.SuspendLayout();
            this.tabPageRadarStats.SuspendLayout();
            this.groupBoxTrainFilter.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBoxBN.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBN)).BeginInit();
            this.tabPageTerm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            this.tabPagePD300.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).BeginInit();
            this.splitContainer5.Panel1.SuspendLayout();
            this.splitContainer5.Panel2.SuspendLayout();
            this.splitContainer5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).BeginInit();
            this.splitContainer6.Panel1.SuspendLayout();
            this.splitContainer6.Panel2.SuspendLayout();
            this.splitContainer6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer7)).BeginInit();
            this.splitContainer7.Panel1.SuspendLayout();
            this.splitContainer7.Panel2.SuspendLayout();
            this.splitContainer7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnTgt1SplitTS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnTgt0SplitTS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRdr1Offset)).BeginInit();
            this.tabPagePD300rt.SuspendLayout();
            this.groupBoxCircularTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer8)).BeginInit();
            this.splitContainer8.Panel1.SuspendLayout();
            this.splitContainer8.Panel2.SuspendLayout();
            this.splitContainer8.SuspendLayout();
            this.groupBoxDispTgtType.SuspendLayout();
            this.tabPagePD300setup.SuspendLayout();
            this.groupBox_PD400_Decimation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnDecimation_PD400)).BeginInit();
            this.groupBox_pd300trigHold.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnBN)).BeginInit();
            this.groupBoxASCIILaneEvent.SuspendLayout();
            this.groupBoxASCIIPeriodicOut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPD300TA)).BeginInit();
            this.groupBox30_pd300.SuspendLayout();
            this.groupBox_pd300TrigMap.SuspendLayout();
            this.groupBox27_pd300.SuspendLayout();
            this.groupBox3_pd300.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPD300TCsec)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPD300TCmin)).BeginInit();
            this.groupBox2_pd300.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPD300ST)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPD300ST)).BeginInit();
            this.groupBox1__pd300.SuspendLayout();
            this.tabPageCrossfireBT.SuspendLayout();
            this.groupBoxBTpinCrossfire.SuspendLayout();
            this.tabPageDC300Setup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer10)).BeginInit();
            this.splitContainer10.Panel1.SuspendLayout();
            this.splitContainer10.Panel2.SuspendLayout();
            this.splitContainer10.SuspendLayout();
            this.tabControlDC300.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBoxDC300DirectionMode.SuspendLayout();
            this.groupBoxBTpinDC300.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBoxDC300TrigOut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDC300HTsec)).BeginInit();
            this.groupBox14.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBoxDC300TrueAvgSpd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDC300TA)).BeginInit();
            this.groupBoxDCAsciiOut.SuspendLayout();
            this.tabPageTrackerModem.SuspendLayout();
            this.tabPageRadarInternals.SuspendLayout();
            this.tabPageDebug.SuspendLayout();
            this.groupBoxBikeTrackerRec.SuspendLayout();
            this.recordFFTGroupBox.SuspendLayout();
            this.groupBoxDebugFiles.SuspendLayout();
            this.recordSpiGroupBox.SuspendLayout();
            this.groupBoxDCPkRecord.SuspendLayout();
            this.tabPageSpeedLaneUI.SuspendLayout();
            this.tabPageSpeedLaneWiz.SuspendLayout();
            this.tabPageSS300UI.SuspendLayout();
            this.tabPageSS400UI.SuspendLayout();
            this.tabPageDR600UI.SuspendLayout();
            this.tabPageBikeTrackSetup.SuspendLayout();
            this.tabPageBikeTrackWizard.SuspendLayout();
            this.groupBoxTwoRadarsLabels.SuspendLayout();
            this.menuStripAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer2
            // 
            resources.ApplyResources(this.splitContainer2, "splitContainer2");
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.labelDeltaLen);
            this.splitContainer2.Panel1.Controls.Add(this.labelDeltaSpd);
            this.splitContainer2.Panel1.Controls.Add(this.textBoxTgtDeltaLen);
            this.splitContainer2.Panel1.Controls.Add(this.textBoxTgtDeltaSpd);
            this.splitContainer2.Panel1.Controls.Add(this.buttonTargetSeek);
            this.splitContainer2.Panel1.Controls.Add(this.labelUnits);
            this.splitContainer2.Panel1.Controls.Add(this.labelVideoLagSec);
            this.splitContainer2.Panel1.Controls.Add(this.buttonPause);
            this.splitContainer2.Panel1.Controls.Add(this.textBoxVideoLagSec);
            this.splitContainer2.Panel1.Controls.Add(this.textBoxTgtSkipToTS);
            this.splitContainer2.Panel1.Controls.Add(this.labelSkipToTS);
            this.splitContainer2.Panel1.Controls.Add(this.buttonSyncVideo);
            this.splitContainer2.Panel1.DoubleClick += new System.EventHandler(this.splitContainer2_Panel1_DoubleClick);
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer1);
            // 
            // labelDeltaLen
            // 
            resources.ApplyResources(this.labelDeltaLen, "labelDeltaLen");
            this.labelDeltaLen.Name = "labelDeltaLen";
            // 
            // labelDeltaSpd
            // 
            resources.ApplyResources(this.labelDeltaSpd, "labelDeltaSpd");
            this.labelDeltaSpd.Name = "labelDeltaSpd";
            // 
            // textBoxTgtDeltaLen
            // 
            resources.ApplyResources(this.textBoxTgtDeltaLen, "textBoxTgtDeltaLen");
            this.textBoxTgtDeltaLen.Name = "textBoxTgtDeltaLen";
            // 
            // textBoxTgtDeltaSpd
            // 
            resources.ApplyResources(this.textBoxTgtDeltaSpd, "textBoxTgtDeltaSpd");
            this.textBoxTgtDeltaSpd.Name = "textBoxTgtDeltaSpd";
            // 
            // buttonTargetSeek
            // 
            resources.ApplyResources(this.buttonTargetSeek, "buttonTargetSeek");
            this.buttonTargetSeek.Name = "buttonTargetSeek";
            this.buttonTargetSeek.UseVisualStyleBackColor = true;
            this.buttonTargetSeek.Click += new System.EventHandler(this.buttonTargetSeek_Click);
            // 
            // labelUnits
            // 
            resources.ApplyResources(this.labelUnits, "labelUnits");
            this.labelUnits.Name = "labelUnits";
            this.labelUnits.DoubleClick += new System.EventHandler(this.labelUnits_DoubleClick);
            // 
            // labelVideoLagSec
            // 
            resources.ApplyResources(this.labelVideoLagSec, "labelVideoLagSec");
            this.labelVideoLagSec.Name = "labelVideoLagSec";
            // 
            // buttonPause
            // 
            this.buttonPause.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            resources.ApplyResources(this.buttonPause, "buttonPause");
            this.buttonPause.Name = "buttonPause";
            this.buttonPause.UseVisualStyleBackColor = false;
            this.buttonPause.Click += new System.EventHandler(this.buttonPause_Click);
            // 
            // textBoxVideoLagSec
            // 
            resources.ApplyResources(this.textBoxVideoLagSec, "textBoxVideoLagSec");
            this.textBoxVideoLagSec.Name = "textBoxVideoLagSec";
            this.textBoxVideoLagSec.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxVideoLagSec_KeyPress_1);
            // 
            // textBoxTgtSkipToTS
            // 
            resources.ApplyResources(this.textBoxTgtSkipToTS, "textBoxTgtSkipToTS");
            this.textBoxTgtSkipToTS.Name = "textBoxTgtSkipToTS";
            this.textBoxTgtSkipToTS.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxTgtSkipToTS_KeyPress);
            // 
            // labelSkipToTS
            // 
            resources.ApplyResources(this.labelSkipToTS, "labelSkipToTS");
            this.labelSkipToTS.Name = "labelSkipToTS";
            // 
            // buttonSyncVideo
            // 
            resources.ApplyResources(this.buttonSyncVideo, "buttonSyncVideo");
            this.buttonSyncVideo.Name = "buttonSyncVideo";
            this.toolTip1.SetToolTip(this.buttonSyncVideo, resources.GetString("buttonSyncVideo.ToolTip"));
            this.buttonSyncVideo.UseVisualStyleBackColor = true;
            this.buttonSyncVideo.Click += new System.EventHandler(this.buttonSyncVideo_Click);
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.tabControl);
            this.splitContainer1.Panel2.Controls.Add(this.groupBoxTwoRadarsLabels);
            this.splitContainer1.Panel2.Controls.Add(this.labelConnectedVia);
            this.splitContainer1.Panel2.Controls.Add(this.labelRetry);
            this.splitContainer1.Panel2.Controls.Add(this.labelConnected1ViaLegend);
            this.splitContainer1.Panel2.Controls.Add(this.OkButton);
            this.splitContainer1.Panel2.Controls.Add(this.buttonReadStatsCancel);
            this.splitContainer1.Panel2.Controls.Add(this.labelTargetErrMsg2);
            this.splitContainer1.Panel2.Controls.Add(this.labelTargetErrMsg);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabConnection);
            this.tabControl.Controls.Add(this.tabHistogram);
            this.tabControl.Controls.Add(this.tabGeneralRadarConfig);
            this.tabControl.Controls.Add(this.tabPageTerm);
            this.tabControl.Controls.Add(this.tabPagePD300);
            this.tabControl.Controls.Add(this.tabPagePD300rt);
            this.tabControl.Controls.Add(this.tabPagePD300setup);
            this.tabControl.Controls.Add(this.tabPageCrossfireBT);
            this.tabControl.Controls.Add(this.tabPageDC300Setup);
            this.tabControl.Controls.Add(this.tabPageRadarInternals);
            this.tabControl.Controls.Add(this.tabPageDebug);
            this.tabControl.Controls.Add(this.tabPageSpeedLaneUI);
            this.tabControl.Controls.Add(this.tabPageSpeedLaneWiz);
            this.tabControl.Controls.Add(this.tabPageSS300UI);
            this.tabControl.Controls.Add(this.tabPageSS400UI);
            this.tabControl.Controls.Add(this.tabPageDR600UI);
            this.tabControl.Controls.Add(this.tabPageBikeTrackSetup);
            this.tabControl.Controls.Add(this.tabPageBikeTrackWizard);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.tabControl_ControlRemoved);
            // 
            // tabConnection
            // 
            this.tabConnection.BackColor = System.Drawing.Color.Transparent;
            this.tabConnection.Controls.Add(this.ReadDataButton);
            this.tabConnection.Controls.Add(this.syncRadarClkToComputerButton);
            this.tabConnection.Controls.Add(this.groupBoxStatsInfo);
            this.tabConnection.Controls.Add(this.EraseRadarButton);
            this.tabConnection.Controls.Add(this.groupBoxConRadarInfo);
            this.tabConnection.Controls.Add(this.groupBoxConnect);
            this.tabConnection.Controls.Add(this.groupBoxProjectInfo);
            this.tabConnection.Controls.Add(this.groupBoxRadarOutput);
            resources.ApplyResources(this.tabConnection, "tabConnection");
            this.tabConnection.Name = "tabConnection";
            this.tabConnection.UseVisualStyleBackColor = true;
            // 
            // ReadDataButton
            // 
            resources.ApplyResources(this.ReadDataButton, "ReadDataButton");
            this.ReadDataButton.Name = "ReadDataButton";
            this.ReadDataButton.UseVisualStyleBackColor = true;
            this.ReadDataButton.Click += new System.EventHandler(this.ReadDataButton_Click);
            // 
            // syncRadarClkToComputerButton
            // 
            resources.ApplyResources(this.syncRadarClkToComputerButton, "syncRadarClkToComputerButton");
            this.syncRadarClkToComputerButton.Name = "syncRadarClkToComputerButton";
            this.syncRadarClkToComputerButton.UseVisualStyleBackColor = true;
            this.syncRadarClkToComputerButton.Click += new System.EventHandler(this.syncRadarClkToComputerButton_Click);
            // 
            // groupBoxStatsInfo
            // 
            this.groupBoxStatsInfo.Controls.Add(this.labelPgRead);
            this.groupBoxStatsInfo.Controls.Add(this.label17);
            this.groupBoxStatsInfo.Controls.Add(this.labelCurrentRecTime);
            this.groupBoxStatsInfo.Controls.Add(this.LabelEndDateTime);
            this.groupBoxStatsInfo.Controls.Add(this.LabelStartdateTime);
            this.groupBoxStatsInfo.Controls.Add(this.label10);
            this.groupBoxStatsInfo.Controls.Add(this.label7);
            this.groupBoxStatsInfo.Controls.Add(this.label6);
            resources.ApplyResources(this.groupBoxStatsInfo, "groupBoxStatsInfo");
            this.groupBoxStatsInfo.Name = "groupBoxStatsInfo";
            this.groupBoxStatsInfo.TabStop = false;
            // 
            // labelPgRead
            // 
            resources.ApplyResources(this.labelPgRead, "labelPgRead");
            this.labelPgRead.Name = "labelPgRead";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // labelCurrentRecTime
            // 
            resources.ApplyResources(this.labelCurrentRecTime, "labelCurrentRecTime");
            this.labelCurrentRecTime.Name = "labelCurrentRecTime";
            // 
            // LabelEndDateTime
            // 
            resources.ApplyResources(this.LabelEndDateTime, "LabelEndDateTime");
            this.LabelEndDateTime.Name = "LabelEndDateTime";
            // 
            // LabelStartdateTime
            // 
            resources.ApplyResources(this.LabelStartdateTime, "LabelStartdateTime");
            this.LabelStartdateTime.Name = "LabelStartdateTime";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // EraseRadarButton
            // 
            resources.ApplyResources(this.EraseRadarButton, "EraseRadarButton");
            this.EraseRadarButton.Name = "EraseRadarButton";
            this.EraseRadarButton.UseVisualStyleBackColor = true;
            this.EraseRadarButton.Click += new System.EventHandler(this.EraseRadarButton_Click);
            // 
            // groupBoxConRadarInfo
            // 
            this.groupBoxConRadarInfo.Controls.Add(this.labelRadarTypeHwVer);
            this.groupBoxConRadarInfo.Controls.Add(this.label9);
            this.groupBoxConRadarInfo.Controls.Add(this.labelProgStaus);
            this.groupBoxConRadarInfo.Controls.Add(this.progstatuslabel);
            this.groupBoxConRadarInfo.Controls.Add(this.labelRadarTime);
            this.groupBoxConRadarInfo.Controls.Add(this.label15);
            this.groupBoxConRadarInfo.Controls.Add(this.labelSerialId);
            this.groupBoxConRadarInfo.Controls.Add(this.label13);
            this.groupBoxConRadarInfo.Controls.Add(this.labelStatsPkg);
            this.groupBoxConRadarInfo.Controls.Add(this.label5);
            this.groupBoxConRadarInfo.Controls.Add(this.labelRadarSerTag);
            this.groupBoxConRadarInfo.Controls.Add(this.label3);
            this.groupBoxConRadarInfo.Controls.Add(this.labelFrmVer);
            this.groupBoxConRadarInfo.Controls.Add(this.label8);
            this.groupBoxConRadarInfo.Controls.Add(this.labelConnectionStatus);
            this.groupBoxConRadarInfo.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBoxConRadarInfo, "groupBoxConRadarInfo");
            this.groupBoxConRadarInfo.Name = "groupBoxConRadarInfo";
            this.groupBoxConRadarInfo.TabStop = false;
            // 
            // labelRadarTypeHwVer
            // 
            resources.ApplyResources(this.labelRadarTypeHwVer, "labelRadarTypeHwVer");
            this.labelRadarTypeHwVer.Name = "labelRadarTypeHwVer";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // labelProgStaus
            // 
            resources.ApplyResources(this.labelProgStaus, "labelProgStaus");
            this.labelProgStaus.Name = "labelProgStaus";
            // 
            // progstatuslabel
            // 
            resources.ApplyResources(this.progstatuslabel, "progstatuslabel");
            this.progstatuslabel.Name = "progstatuslabel";
            this.progstatuslabel.Click += new System.EventHandler(this.label9_Click);
            // 
            // labelRadarTime
            // 
            resources.ApplyResources(this.labelRadarTime, "labelRadarTime");
            this.labelRadarTime.Name = "labelRadarTime";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // labelSerialId
            // 
            resources.ApplyResources(this.labelSerialId, "labelSerialId");
            this.labelSerialId.Name = "labelSerialId";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";

            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
        }

    }
}
