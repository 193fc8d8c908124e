namespace BelsaRio.StatsAnalyzer
{
    public partial class reportFormNew : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(reportFormNew));
            splitContainer14 = new System.Windows.Forms.SplitContainer();
            clbVehicleClasses = new System.Windows.Forms.CheckedListBox();
            filterControl1 = new BelsaRio.StatsAnalyzer.Components.FilterControl();
            splitContainer2 = new System.Windows.Forms.SplitContainer();
            labelProjectNotesMonthly = new System.Windows.Forms.Label();
            label56 = new System.Windows.Forms.Label();
            labelProjectMonthly = new System.Windows.Forms.Label();
            label18 = new System.Windows.Forms.Label();
            labelLocationMonthly = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            incomingListBoxSelectMonth = new System.Windows.Forms.ListBox();
            groupBox2 = new System.Windows.Forms.GroupBox();
            incomingRadioMonthShow85spd = new System.Windows.Forms.RadioButton();
            radioButtonMonthShowSpeeds = new System.Windows.Forms.RadioButton();
            incomingRadioButtonMonthShowCounts = new System.Windows.Forms.RadioButton();
            incomingDataGridMonthlyAvgs = new System.Windows.Forms.DataGridView();
            hour = new System.Windows.Forms.DataGridViewTextBoxColumn();
            monday = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tuesday = new System.Windows.Forms.DataGridViewTextBoxColumn();
            wednesday = new System.Windows.Forms.DataGridViewTextBoxColumn();
            thursday = new System.Windows.Forms.DataGridViewTextBoxColumn();
            friday = new System.Windows.Forms.DataGridViewTextBoxColumn();
            saturday = new System.Windows.Forms.DataGridViewTextBoxColumn();
            sunday = new System.Windows.Forms.DataGridViewTextBoxColumn();
            weekdayavg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            weekendavg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            MonthlyWeekDay85pctAvg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            labelProjectNotesWeekly = new System.Windows.Forms.Label();
            label57 = new System.Windows.Forms.Label();
            labelProjectWeekly = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            labelLocationWeekly = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            groupBox1 = new System.Windows.Forms.GroupBox();
            incomingRadioWkShow85spd = new System.Windows.Forms.RadioButton();
            incomingRadioButtonShowSpeeds = new System.Windows.Forms.RadioButton();
            incomingRadioButtonShowCounts = new System.Windows.Forms.RadioButton();
            labelWeeklyTotal = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            labelWeeklyCntsWeek = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            incomingListBoxSelectWeek = new System.Windows.Forms.ListBox();
            incomingDataGridWeeklyView = new System.Windows.Forms.DataGridView();
            dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            weekdayAvgSpeed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            WeekDay85pctAvg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            splitContainer3 = new System.Windows.Forms.SplitContainer();
            labelInboundProjectNotesWeeklySpeeds = new System.Windows.Forms.Label();
            label27 = new System.Windows.Forms.Label();
            incomingCheckBoxPlot85pctspds = new System.Windows.Forms.CheckBox();
            incomingCheckBoxEnCmpWkSpds = new System.Windows.Forms.CheckBox();
            incomingListBoxCmpWkSpd = new System.Windows.Forms.ListBox();
            labelProjectChartsSpeeds = new System.Windows.Forms.Label();
            label20 = new System.Windows.Forms.Label();
            labelLocationWeeklyChartSpeeds = new System.Windows.Forms.Label();
            label16 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            incomingListBoxSpeedChartSelectWeek = new System.Windows.Forms.ListBox();
            incomingChartAvgWeeklySpeeds = new dotnetCHARTING.WinForms.Chart();
            splitContainer7 = new System.Windows.Forms.SplitContainer();
            labelInboundProjectNotesWeeklyVolumes = new System.Windows.Forms.Label();
            label61 = new System.Windows.Forms.Label();
            incomingCheckBoxEnCmpWkVol = new System.Windows.Forms.CheckBox();
            incomingListBoxCmpWkVol = new System.Windows.Forms.ListBox();
            labelProjectChartVols = new System.Windows.Forms.Label();
            label21 = new System.Windows.Forms.Label();
            labelLocationWeeklyVols = new System.Windows.Forms.Label();
            label17 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            incomingListBoxVolChartSelectWeek = new System.Windows.Forms.ListBox();
            incomingChartAvgWeeklyVols = new dotnetCHARTING.WinForms.Chart();
            splitContainer12 = new System.Windows.Forms.SplitContainer();
            labelInboundProjectNotesDailyVolumes = new System.Windows.Forms.Label();
            label63 = new System.Windows.Forms.Label();
            labelDailyChartTotalVol = new System.Windows.Forms.Label();
            label49 = new System.Windows.Forms.Label();
            labelLocationDailyVolChart = new System.Windows.Forms.Label();
            labelProjectDailyVolChart = new System.Windows.Forms.Label();
            label48 = new System.Windows.Forms.Label();
            label47 = new System.Windows.Forms.Label();
            label46 = new System.Windows.Forms.Label();
            incomingListBoxDailyVolChartSelectWeek = new System.Windows.Forms.ListBox();
            incomingChartDailyVols = new dotnetCHARTING.WinForms.Chart();
            splitContainer5 = new System.Windows.Forms.SplitContainer();
            groupBox4 = new System.Windows.Forms.GroupBox();
            radioButton3 = new System.Windows.Forms.RadioButton();
            radioButton4 = new System.Windows.Forms.RadioButton();
            label7 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            listBox2 = new System.Windows.Forms.ListBox();
            dataGridView2 = new System.Windows.Forms.DataGridView();
            dataGridViewTextBoxColumn21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn29 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            splitContainer4 = new System.Windows.Forms.SplitContainer();
            directionsXtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            incomingTabPage = new DevExpress.XtraTab.XtraTabPage();
            incomingTabControl = new DevExpress.XtraTab.XtraTabControl();
            incomingMonthlyGridTabPage = new DevExpress.XtraTab.XtraTabPage();
            incomingAnalysisReportTabPage = new DevExpress.XtraTab.XtraTabPage();
            incomingRichTextBox = new RichTextBoxPrintCtrl.RichTextBoxPrintCtrl();
            contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
            copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            incomingWeeklyGridTabPage = new DevExpress.XtraTab.XtraTabPage();
            incomingTabChartAvgDaily = new DevExpress.XtraTab.XtraTabPage();
            incomingTabChartWeeklyVols = new DevExpress.XtraTab.XtraTabPage();
            incomingTabChartDailyVols = new DevExpress.XtraTab.XtraTabPage();
            outgoingTabPage = new DevExpress.XtraTab.XtraTabPage();
            outgoingTabControl = new DevExpress.XtraTab.XtraTabControl();
            outgoingMonthlyGridTabPage = new DevExpress.XtraTab.XtraTabPage();
            splitContainer6 = new System.Windows.Forms.SplitContainer();
            labelOutboundProjectNotesMonthly = new System.Windows.Forms.Label();
            label58 = new System.Windows.Forms.Label();
            labelOutboundProjectMonthly = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            labelOutboundLocationMonthly = new System.Windows.Forms.Label();
            label23 = new System.Windows.Forms.Label();
            label24 = new System.Windows.Forms.Label();
            outgoingListBoxSelectMonth = new System.Windows.Forms.ListBox();
            groupBox5 = new System.Windows.Forms.GroupBox();
            outgoingRadioMonthShow85spd = new System.Windows.Forms.RadioButton();
            outgoingRadioButtonMonthShowSpeeds = new System.Windows.Forms.RadioButton();
            outgoingRadioButtonMonthShowCounts = new System.Windows.Forms.RadioButton();
            outgoingDataGridMonthlyAvgs = new System.Windows.Forms.DataGridView();
            dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            outgoingAnalysisReportTabPage = new DevExpress.XtraTab.XtraTabPage();
            outgoingRichTextBox = new RichTextBoxPrintCtrl.RichTextBoxPrintCtrl();
            outgoingWeeklyGridTabPage = new DevExpress.XtraTab.XtraTabPage();
            splitContainer8 = new System.Windows.Forms.SplitContainer();
            labelOutboundProjectNotesWeekly = new System.Windows.Forms.Label();
            label22 = new System.Windows.Forms.Label();
            labelOutboundProjectWeekly = new System.Windows.Forms.Label();
            label26 = new System.Windows.Forms.Label();
            labelOutboundLocationWeekly = new System.Windows.Forms.Label();
            label28 = new System.Windows.Forms.Label();
            groupBox6 = new System.Windows.Forms.GroupBox();
            outgoingRadioWkShow85spd = new System.Windows.Forms.RadioButton();
            outgoingRadioButtonShowSpeeds = new System.Windows.Forms.RadioButton();
            outgoingRadioButtonShowCounts = new System.Windows.Forms.RadioButton();
            labelOutboundWeeklyTotal = new System.Windows.Forms.Label();
            label30 = new System.Windows.Forms.Label();
            labelOutgoingWeeklyCntsWeek = new System.Windows.Forms.Label();
            label32 = new System.Windows.Forms.Label();
            label33 = new System.Windows.Forms.Label();
            outgoingListBoxSelectWeek = new System.Windows.Forms.ListBox();
            outgoingDataGridWeeklyView = new System.Windows.Forms.DataGridView();
            dataGridViewTextBoxColumn32 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn33 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn34 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn35 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn36 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn37 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn38 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn39 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn40 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn41 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn42 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            outgoingTabChartAvgDaily = new DevExpress.XtraTab.XtraTabPage();
            splitContainer9 = new System.Windows.Forms.SplitContainer();
            labelOutboundProjectNotesWeeklySpeeds = new System.Windows.Forms.Label();
            label25 = new System.Windows.Forms.Label();
            outgoingCheckBoxPlot85pctspds = new System.Windows.Forms.CheckBox();
            outgoingCheckBoxEnCmpWkSpds = new System.Windows.Forms.CheckBox();
            outgoingListBoxCmpWkSpd = new System.Windows.Forms.ListBox();
            labelOutboundProjectWeeklySpeeds = new System.Windows.Forms.Label();
            label35 = new System.Windows.Forms.Label();
            labelOutboundLocationWeeklySpeeds = new System.Windows.Forms.Label();
            label37 = new System.Windows.Forms.Label();
            label38 = new System.Windows.Forms.Label();
            outgoingListBoxSpeedChartSelectWeek = new System.Windows.Forms.ListBox();
            outgoingChartAvgWeeklySpeeds = new dotnetCHARTING.WinForms.Chart();
            outgoingTabChartDailyVols = new DevExpress.XtraTab.XtraTabPage();
            splitContainer10 = new System.Windows.Forms.SplitContainer();
            labelOutboundProjectNotesWeeklyVolumes = new System.Windows.Forms.Label();
            label55 = new System.Windows.Forms.Label();
            outgoingCheckBoxEnCmpWkVol = new System.Windows.Forms.CheckBox();
            outgoingListBoxCmpWkVol = new System.Windows.Forms.ListBox();
            labelOutboundProjectWeeklyVolumes = new System.Windows.Forms.Label();
            label40 = new System.Windows.Forms.Label();
            labelOutboundLocationWeeklyVolumes = new System.Windows.Forms.Label();
            label42 = new System.Windows.Forms.Label();
            label43 = new System.Windows.Forms.Label();
            outgoingListBoxVolChartSelectWeek = new System.Windows.Forms.ListBox();
            outgoingChartAvgWeeklyVols = new dotnetCHARTING.WinForms.Chart();
            outgoingTabChartWeeklyVols = new DevExpress.XtraTab.XtraTabPage();
            splitContainer11 = new System.Windows.Forms.SplitContainer();
            labelOutboundProjectNotesDailyVolumes = new System.Windows.Forms.Label();
            label60 = new System.Windows.Forms.Label();
            labelOutboundDailyChartTotalVol = new System.Windows.Forms.Label();
            label45 = new System.Windows.Forms.Label();
            labelOutboundLocationDailyVolumes = new System.Windows.Forms.Label();
            labelOutboundProjectDailyVolumes = new System.Windows.Forms.Label();
            label52 = new System.Windows.Forms.Label();
            label53 = new System.Windows.Forms.Label();
            label54 = new System.Windows.Forms.Label();
            outgoingListBoxDailyVolChartSelectWeek = new System.Windows.Forms.ListBox();
            outgoingChartDailyVols = new dotnetCHARTING.WinForms.Chart();
            splitContainer13 = new System.Windows.Forms.SplitContainer();
            okbtn = new System.Windows.Forms.Button();
            exportButton = new System.Windows.Forms.Button();
            groupBox3 = new System.Windows.Forms.GroupBox();
            radioButton1 = new System.Windows.Forms.RadioButton();
            radioButton2 = new System.Windows.Forms.RadioButton();
            radioButton7 = new System.Windows.Forms.RadioButton();
            radioButton8 = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(splitContainer14)).BeginInit();
            splitContainer14.Panel1.SuspendLayout();
            splitContainer14.Panel2.SuspendLayout();
            splitContainer14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainer2)).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(incomingDataGridMonthlyAvgs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(incomingDataGridWeeklyView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitContainer3)).BeginInit();
            splitContainer3.Panel1.SuspendLayout();
            splitContainer3.Panel2.SuspendLayout();
            splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(incomingChartAvgWeeklySpeeds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitContainer7)).BeginInit();
            splitContainer7.Panel1.SuspendLayout();
            splitContainer7.Panel2.SuspendLayout();
            splitContainer7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(incomingChartAvgWeeklyVols)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitContainer12)).BeginInit();
            splitContainer12.Panel1.SuspendLayout();
            splitContainer12.Panel2.SuspendLayout();
            splitContainer12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(incomingChartDailyVols)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitContainer5)).BeginInit();
            splitContainer5.Panel1.SuspendLayout();
            splitContainer5.Panel2.SuspendLayout();
            splitContainer5.SuspendLayout();
            groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dataGridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitContainer4)).BeginInit();
            splitContainer4.Panel1.SuspendLayout();
            splitContainer4.Panel2.SuspendLayout();
            splitContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(directionsXtraTabControl)).BeginInit();
            directionsXtraTabControl.SuspendLayout();
            incomingTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(incomingTabControl)).BeginInit();
            incomingTabControl.SuspendLayout();
            incomingMonthlyGridTabPage.SuspendLayout();
            incomingAnalysisReportTabPage.SuspendLayout();
            contextMenuStrip1.SuspendLayout();
            incomingWeeklyGridTabPage.SuspendLayout();
            incomingTabChartAvgDaily.SuspendLayout();
            incomingTabChartWeeklyVols.SuspendLayout();
            incomingTabChartDailyVols.SuspendLayout();
            outgoingTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(outgoingTabControl)).BeginInit();
            outgoingTabControl.SuspendLayout();
            outgoingMonthlyGridTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainer6)).BeginInit();
            splitContainer6.Panel1.SuspendLayout();
            splitContainer6.Panel2.SuspendLayout();
            splitContainer6.SuspendLayout();
            groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(outgoingDataGridMonthlyAvgs)).BeginInit();
            outgoingAnalysisReportTabPage.SuspendLayout();
            outgoingWeeklyGridTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainer8)).BeginInit();
            splitContainer8.Panel1.SuspendLayout();
            splitContainer8.Panel2.SuspendLayout();
            splitContainer8.SuspendLayout();
            groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(outgoingDataGridWeeklyView)).BeginInit();
            outgoingTabChartAvgDaily.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainer9)).BeginInit();
            splitContainer9.Panel1.SuspendLayout();
            splitContainer9.Panel2.SuspendLayout();
            splitContainer9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(outgoingChartAvgWeeklySpeeds)).BeginInit();
            outgoingTabChartDailyVols.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainer10)).BeginInit();
            splitContainer10.Panel1.SuspendLayout();
            splitContainer10.Panel2.SuspendLayout();
            splitContainer10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(outgoingChartAvgWeeklyVols)).BeginInit();
            outgoingTabChartWeeklyVols.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(splitContainer11)).BeginInit();
            splitContainer11.Panel1.SuspendLayout();
            splitContainer11.Panel2.SuspendLayout();
            splitContainer11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(outgoingChartDailyVols)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitContainer13)).BeginInit();
            splitContainer13.Panel1.SuspendLayout();
            splitContainer13.Panel2.SuspendLayout();
            splitContainer13.SuspendLayout();
            groupBox3.SuspendLayout();
            SuspendLayout();
            // 
            // splitContainer14
            // 
            resources.ApplyResources(splitContainer14, "splitContainer14");
            splitContainer14.Name = "splitContainer14";
            // 
            // splitContainer14.Panel1
            // 
            splitContainer14.Panel1.Controls.Add(clbVehicleClasses);
            resources.ApplyResources(splitContainer14.Panel1, "splitContainer14.Panel1");
            // 
            // splitContainer14.Panel2
            // 
            splitContainer14.Panel2.Controls.Add(filterControl1);
            resources.ApplyResources(splitContainer14.Panel2, "splitContainer14.Panel2");
            // 
            // clbVehicleClasses
            // 
            clbVehicleClasses.CheckOnClick = true;
            clbVehicleClasses.FormattingEnabled = true;
            resources.ApplyResources(clbVehicleClasses, "clbVehicleClasses");
            clbVehicleClasses.Name = "clbVehicleClasses";
            clbVehicleClasses.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(ClbVehicleClasses_ItemCheck);
            // 
            // filterControl1
            // 
            resources.ApplyResources(filterControl1, "filterControl1");
            filterControl1.Name = "filterControl1";
            // 
            // splitContainer2
            // 
            resources.ApplyResources(splitContainer2, "splitContainer2");
            splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            splitContainer2.Panel1.Controls.Add(labelProjectNotesMonthly);
            splitContainer2.Panel1.Controls.Add(label56);
            splitContainer2.Panel1.Controls.Add(labelProjectMonthly);
            splitContainer2.Panel1.Controls.Add(label18);
            splitContainer2.Panel1.Controls.Add(labelLocationMonthly);
            splitContainer2.Panel1.Controls.Add(label14);
            splitContainer2.Panel1.Controls.Add(label4);
            splitContainer2.Panel1.Controls.Add(incomingListBoxSelectMonth);
            splitContainer2.Panel1.Controls.Add(groupBox2);
            // 
            // splitContainer2.Panel2
            // 
            splitContainer2.Panel2.Controls.Add(incomingDataGridMonthlyAvgs);
            // 
            // labelProjectNotesMonthly
            // 
            resources.ApplyResources(labelProjectNotesMonthly, "labelProjectNotesMonthly");
            labelProjectNotesMonthly.Name = "labelProjectNotesMonthly";
            // 
            // label56
            // 
            resources.ApplyResources(label56, "label56");
            label56.Name = "label56";
            // 
            // labelProjectMonthly
            // 
            resources.ApplyResources(labelProjectMonthly, "labelProjectMonthly");
            labelProjectMonthly.Name = "labelProjectMonthly";
            // 
            // label18
            // 
            resources.ApplyResources(label18, "label18");
            label18.Name = "label18";
            // 
            // labelLocationMonthly
            // 
            resources.ApplyResources(labelLocationMonthly, "labelLocationMonthly");
            labelLocationMonthly.Name = "labelLocationMonthly";
            // 
            // label14
            // 
            resources.ApplyResources(label14, "label14");
            label14.Name = "label14";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // incomingListBoxSelectMonth
            // 
            incomingListBoxSelectMonth.FormattingEnabled = true;
            resources.ApplyResources(incomingListBoxSelectMonth, "incomingListBoxSelectMonth");
            incomingListBoxSelectMonth.Name = "incomingListBoxSelectMonth";
            incomingListBoxSelectMonth.SelectedIndexChanged += new System.EventHandler(listBoxSelectMonth_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(incomingRadioMonthShow85spd);
            groupBox2.Controls.Add(radioButtonMonthShowSpeeds);
            groupBox2.Controls.Add(incomingRadioButtonMonthShowCounts);
            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;
            // 
            // incomingRadioMonthShow85spd
            // 
            resources.ApplyResources(incomingRadioMonthShow85spd, "incomingRadioMonthShow85spd");
            incomingRadioMonthShow85spd.Name = "incomingRadioMonthShow85spd";
            incomingRadioMonthShow85spd.TabStop = true;
            incomingRadioMonthShow85spd.UseVisualStyleBackColor = true;
            incomingRadioMonthShow85spd.CheckedChanged += new System.EventHandler(radioMonthShow85spd_CheckedChanged);
            // 
            // radioButtonMonthShowSpeeds
            // 
            resources.ApplyResources(radioButtonMonthShowSpeeds, "radioButtonMonthShowSpeeds");
            radioButtonMonthShowSpeeds.Name = "radioButtonMonthShowSpeeds";
            radioButtonMonthShowSpeeds.UseVisualStyleBackColor = true;
            radioButtonMonthShowSpeeds.CheckedChanged += new System.EventHandler(radioMonthAvgShowSpeeds_CheckedChanged);
            // 
            // incomingRadioButtonMonthShowCounts
            // 
            resources.ApplyResources(incomingRadioButtonMonthShowCounts, "incomingRadioButtonMonthShowCounts");
            incomingRadioButtonMonthShowCounts.Checked = true;
            incomingRadioButtonMonthShowCounts.Name = "incomingRadioButtonMonthShowCounts";
            incomingRadioButtonMonthShowCounts.TabStop = true;
            incomingRadioButtonMonthShowCounts.UseVisualStyleBackColor = true;
            incomingRadioButtonMonthShowCounts.CheckedChanged += new System.EventHandler(radioMonthShowCounts_CheckedChanged);
            // 
            // incomingDataGridMonthlyAvgs
            // 
            incomingDataGridMonthlyAvgs.AllowUserToAddRows = false;
            incomingDataGridMonthlyAvgs.AllowUserToDeleteRows = false;
            incomingDataGridMonthlyAvgs.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            incomingDataGridMonthlyAvgs.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { hour, monday, tuesday, wednesday, thursday, friday, saturday, sunday, weekdayavg, weekendavg, MonthlyWeekDay85pctAvg });
            resources.ApplyResources(incomingDataGridMonthlyAvgs, "incomingDataGridMonthlyAvgs");
            incomingDataGridMonthlyAvgs.Name = "incomingDataGridMonthlyAvgs";
            incomingDataGridMonthlyAvgs.ReadOnly = true;
            incomingDataGridMonthlyAvgs.ShowEditingIcon = false;
            incomingDataGridMonthlyAvgs.TabStop = false;
            // 
            // hour
            // 
            hour.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(hour, "hour");
            hour.Name = "hour";
            hour.ReadOnly = true;
            hour.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // monday
            // 
            monday.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(monday, "monday");
            monday.Name = "monday";
            monday.ReadOnly = true;
            monday.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tuesday
            // 
            tuesday.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(tuesday, "tuesday");
            tuesday.Name = "tuesday";
            tuesday.ReadOnly = true;
            tuesday.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // wednesday
            // 
            wednesday.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(wednesday, "wednesday");
            wednesday.Name = "wednesday";
            wednesday.ReadOnly = true;
            wednesday.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // thursday
            // 
            thursday.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(thursday, "thursday");
            thursday.Name = "thursday";
            thursday.ReadOnly = true;
            thursday.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // friday
            // 
            friday.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(friday, "friday");
            friday.Name = "friday";
            friday.ReadOnly = true;
            friday.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // saturday
            // 
            saturday.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(saturday, "saturday");
            saturday.Name = "saturday";
            saturday.ReadOnly = true;
            saturday.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // sunday
            // 
            sunday.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(sunday, "sunday");
            sunday.Name = "sunday";
            sunday.ReadOnly = true;
            sunday.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // weekdayavg
            // 
            weekdayavg.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(weekdayavg, "weekdayavg");
            weekdayavg.Name = "weekdayavg";
            weekdayavg.ReadOnly = true;
            weekdayavg.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // weekendavg
            // 
            weekendavg.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(weekendavg, "weekendavg");
            weekendavg.Name = "weekendavg";
            weekendavg.ReadOnly = true;
            weekendavg.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // MonthlyWeekDay85pctAvg
            // 
            resources.ApplyResources(MonthlyWeekDay85pctAvg, "MonthlyWeekDay85pctAvg");
            MonthlyWeekDay85pctAvg.Name = "MonthlyWeekDay85pctAvg";
            MonthlyWeekDay85pctAvg.ReadOnly = true;
            MonthlyWeekDay85pctAvg.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // splitContainer1
            // 
            resources.ApplyResources(splitContainer1, "splitContainer1");
            splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(labelProjectNotesWeekly);
            splitContainer1.Panel1.Controls.Add(label57);
            splitContainer1.Panel1.Controls.Add(labelProjectWeekly);
            splitContainer1.Panel1.Controls.Add(label19);
            splitContainer1.Panel1.Controls.Add(labelLocationWeekly);
            splitContainer1.Panel1.Controls.Add(label15);
            splitContainer1.Panel1.Controls.Add(groupBox1);
            splitContainer1.Panel1.Controls.Add(labelWeeklyTotal);
            splitContainer1.Panel1.Controls.Add(label3);
            splitContainer1.Panel1.Controls.Add(labelWeeklyCntsWeek);
            splitContainer1.Panel1.Controls.Add(label2);
            splitContainer1.Panel1.Controls.Add(label1);
            splitContainer1.Panel1.Controls.Add(incomingListBoxSelectWeek);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(incomingDataGridWeeklyView);
            // 
            // labelProjectNotesWeekly
            // 
            resources.ApplyResources(labelProjectNotesWeekly, "labelProjectNotesWeekly");
            labelProjectNotesWeekly.Name = "labelProjectNotesWeekly";
            // 
            // label57
            // 
            resources.ApplyResources(label57, "label57");
            label57.Name = "label57";
            // 
            // labelProjectWeekly
            // 
            resources.ApplyResources(labelProjectWeekly, "labelProjectWeekly");
            labelProjectWeekly.Name = "labelProjectWeekly";
            // 
            // label19
            // 
            resources.ApplyResources(label19, "label19");
            label19.Name = "label19";
            // 
            // labelLocationWeekly
            // 
            resources.ApplyResources(labelLocationWeekly, "labelLocationWeekly");
            labelLocationWeekly.Name = "labelLocationWeekly";
            // 
            // label15
            // 
            resources.ApplyResources(label15, "label15");
            label15.Name = "label15";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(incomingRadioWkShow85spd);
            groupBox1.Controls.Add(incomingRadioButtonShowSpeeds);
            groupBox1.Controls.Add(incomingRadioButtonShowCounts);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // incomingRadioWkShow85spd
            // 
            resources.ApplyResources(incomingRadioWkShow85spd, "incomingRadioWkShow85spd");
            incomingRadioWkShow85spd.Name = "incomingRadioWkShow85spd";
            incomingRadioWkShow85spd.TabStop = true;
            incomingRadioWkShow85spd.UseVisualStyleBackColor = true;
            incomingRadioWkShow85spd.CheckedChanged += new System.EventHandler(radioWkShow85spd_CheckedChanged);
            // 
            // incomingRadioButtonShowSpeeds
            // 
            resources.ApplyResources(incomingRadioButtonShowSpeeds, "incomingRadioButtonShowSpeeds");
            incomingRadioButtonShowSpeeds.Name = "incomingRadioButtonShowSpeeds";
            incomingRadioButtonShowSpeeds.TabStop = true;
            incomingRadioButtonShowSpeeds.UseVisualStyleBackColor = true;
            incomingRadioButtonShowSpeeds.CheckedChanged += new System.EventHandler(radioButtonShowSpeeds_CheckedChanged);
            // 
            // incomingRadioButtonShowCounts
            // 
            resources.ApplyResources(incomingRadioButtonShowCounts, "incomingRadioButtonShowCounts");
            incomingRadioButtonShowCounts.Name = "incomingRadioButtonShowCounts";
            incomingRadioButtonShowCounts.TabStop = true;
            incomingRadioButtonShowCounts.UseVisualStyleBackColor = true;
            incomingRadioButtonShowCounts.CheckedChanged += new System.EventHandler(radioWkShowCounts_CheckedChanged);
            // 
            // labelWeeklyTotal
            // 
            resources.ApplyResources(labelWeeklyTotal, "labelWeeklyTotal");
            labelWeeklyTotal.Name = "labelWeeklyTotal";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // labelWeeklyCntsWeek
            // 
            resources.ApplyResources(labelWeeklyCntsWeek, "labelWeeklyCntsWeek");
            labelWeeklyCntsWeek.Name = "labelWeeklyCntsWeek";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // incomingListBoxSelectWeek
            // 
            resources.ApplyResources(incomingListBoxSelectWeek, "incomingListBoxSelectWeek");
            incomingListBoxSelectWeek.FormattingEnabled = true;
            incomingListBoxSelectWeek.Name = "incomingListBoxSelectWeek";
            incomingListBoxSelectWeek.SelectedIndexChanged += new System.EventHandler(incomingListBoxSelectWeek_SelectedIndexChanged);
            // 
            // incomingDataGridWeeklyView
            // 
            incomingDataGridWeeklyView.AllowUserToAddRows = false;
            incomingDataGridWeeklyView.AllowUserToDeleteRows = false;
            incomingDataGridWeeklyView.AllowUserToOrderColumns = true;
            incomingDataGridWeeklyView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            incomingDataGridWeeklyView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            incomingDataGridWeeklyView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dataGridViewTextBoxColumn1, dataGridViewTextBoxColumn2, dataGridViewTextBoxColumn3, dataGridViewTextBoxColumn4, dataGridViewTextBoxColumn5, dataGridViewTextBoxColumn6, dataGridViewTextBoxColumn7, dataGridViewTextBoxColumn8, weekdayAvgSpeed, dataGridViewTextBoxColumn10, WeekDay85pctAvg });
            resources.ApplyResources(incomingDataGridWeeklyView, "incomingDataGridWeeklyView");
            incomingDataGridWeeklyView.Name = "incomingDataGridWeeklyView";
            incomingDataGridWeeklyView.ReadOnly = true;
            incomingDataGridWeeklyView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(dataGridWeeklyCnts_CellContentClick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            dataGridViewTextBoxColumn3.ReadOnly = true;
            dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            dataGridViewTextBoxColumn4.ReadOnly = true;
            dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn5
            // 
            dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5");
            dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            dataGridViewTextBoxColumn5.ReadOnly = true;
            dataGridViewTextBoxColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn6
            // 
            dataGridViewTextBoxColumn6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(dataGridViewTextBoxColumn6, "dataGridViewTextBoxColumn6");
            dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            dataGridViewTextBoxColumn6.ReadOnly = true;
            dataGridViewTextBoxColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn7
            // 
            dataGridViewTextBoxColumn7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(dataGridViewTextBoxColumn7, "dataGridViewTextBoxColumn7");
            dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            dataGridViewTextBoxColumn7.ReadOnly = true;
            dataGridViewTextBoxColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn8
            // 
            dataGridViewTextBoxColumn8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(dataGridViewTextBoxColumn8, "dataGridViewTextBoxColumn8");
            dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            dataGridViewTextBoxColumn8.ReadOnly = true;
            dataGridViewTextBoxColumn8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // weekdayAvgSpeed
            // 
            weekdayAvgSpeed.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(weekdayAvgSpeed, "weekdayAvgSpeed");
            weekdayAvgSpeed.Name = "weekdayAvgSpeed";
            weekdayAvgSpeed.ReadOnly = true;
            weekdayAvgSpeed.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn10
            // 
            dataGridViewTextBoxColumn10.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(dataGridViewTextBoxColumn10, "dataGridViewTextBoxColumn10");
            dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            dataGridViewTextBoxColumn10.ReadOnly = true;
            dataGridViewTextBoxColumn10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // WeekDay85pctAvg
            // 
            WeekDay85pctAvg.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(WeekDay85pctAvg, "WeekDay85pctAvg");
            WeekDay85pctAvg.Name = "WeekDay85pctAvg";
            WeekDay85pctAvg.ReadOnly = true;
            WeekDay85pctAvg.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // splitContainer3
            // 
            resources.ApplyResources(splitContainer3, "splitContainer3");
            splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            splitContainer3.Panel1.Controls.Add(labelInboundProjectNotesWeeklySpeeds);
            splitContainer3.Panel1.Controls.Add(label27);
            splitContainer3.Panel1.Controls.Add(incomingCheckBoxPlot85pctspds);
            splitContainer3.Panel1.Controls.Add(incomingCheckBoxEnCmpWkSpds);
            splitContainer3.Panel1.Controls.Add(incomingListBoxCmpWkSpd);
            splitContainer3.Panel1.Controls.Add(labelProjectChartsSpeeds);
            splitContainer3.Panel1.Controls.Add(label20);
            splitContainer3.Panel1.Controls.Add(labelLocationWeeklyChartSpeeds);
            splitContainer3.Panel1.Controls.Add(label16);
            splitContainer3.Panel1.Controls.Add(label5);
            splitContainer3.Panel1.Controls.Add(incomingListBoxSpeedChartSelectWeek);
            // 
            // splitContainer3.Panel2
            // 
            splitContainer3.Panel2.Controls.Add(incomingChartAvgWeeklySpeeds);
            // 
            // labelInboundProjectNotesWeeklySpeeds
            // 
            resources.ApplyResources(labelInboundProjectNotesWeeklySpeeds, "labelInboundProjectNotesWeeklySpeeds");
            labelInboundProjectNotesWeeklySpeeds.Name = "labelInboundProjectNotesWeeklySpeeds";
            // 
            // label27
            // 
            resources.ApplyResources(label27, "label27");
            label27.Name = "label27";
            // 
            // incomingCheckBoxPlot85pctspds
            // 
            resources.ApplyResources(incomingCheckBoxPlot85pctspds, "incomingCheckBoxPlot85pctspds");
            incomingCheckBoxPlot85pctspds.Name = "incomingCheckBoxPlot85pctspds";
            incomingCheckBoxPlot85pctspds.UseVisualStyleBackColor = true;
            incomingCheckBoxPlot85pctspds.CheckedChanged += new System.EventHandler(checkBoxPlot85pctspds_CheckedChanged);
            // 
            // incomingCheckBoxEnCmpWkSpds
            // 
            resources.ApplyResources(incomingCheckBoxEnCmpWkSpds, "incomingCheckBoxEnCmpWkSpds");
            incomingCheckBoxEnCmpWkSpds.Name = "incomingCheckBoxEnCmpWkSpds";
            incomingCheckBoxEnCmpWkSpds.UseVisualStyleBackColor = true;
            incomingCheckBoxEnCmpWkSpds.CheckedChanged += new System.EventHandler(checkBoxEnCmpWkSpds_CheckedChanged);
            // 
            // incomingListBoxCmpWkSpd
            // 
            incomingListBoxCmpWkSpd.FormattingEnabled = true;
            resources.ApplyResources(incomingListBoxCmpWkSpd, "incomingListBoxCmpWkSpd");
            incomingListBoxCmpWkSpd.Name = "incomingListBoxCmpWkSpd";
            incomingListBoxCmpWkSpd.SelectedIndexChanged += new System.EventHandler(listBoxCmpWkSpd_SelectedIndexChanged);
            // 
            // labelProjectChartsSpeeds
            // 
            resources.ApplyResources(labelProjectChartsSpeeds, "labelProjectChartsSpeeds");
            labelProjectChartsSpeeds.Name = "labelProjectChartsSpeeds";
            // 
            // label20
            // 
            resources.ApplyResources(label20, "label20");
            label20.Name = "label20";
            // 
            // labelLocationWeeklyChartSpeeds
            // 
            resources.ApplyResources(labelLocationWeeklyChartSpeeds, "labelLocationWeeklyChartSpeeds");
            labelLocationWeeklyChartSpeeds.Name = "labelLocationWeeklyChartSpeeds";
            // 
            // label16
            // 
            resources.ApplyResources(label16, "label16");
            label16.Name = "label16";
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // incomingListBoxSpeedChartSelectWeek
            // 
            resources.ApplyResources(incomingListBoxSpeedChartSelectWeek, "incomingListBoxSpeedChartSelectWeek");
            incomingListBoxSpeedChartSelectWeek.FormattingEnabled = true;
            incomingListBoxSpeedChartSelectWeek.Name = "incomingListBoxSpeedChartSelectWeek";
            incomingListBoxSpeedChartSelectWeek.SelectedIndexChanged += new System.EventHandler(listBoxChartSelectWeek_SelectedIndexChanged);
            // 
            // incomingChartAvgWeeklySpeeds
            // 
            incomingChartAvgWeeklySpeeds.Application = "";
            incomingChartAvgWeeklySpeeds.ApplicationDNC = "";
            incomingChartAvgWeeklySpeeds.Background.Color = System.Drawing.Color.White;
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
        }
    }
}
