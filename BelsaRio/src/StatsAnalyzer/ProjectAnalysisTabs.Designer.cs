namespace BelsaRio.StatsAnalyzer
{
    partial class ProjectAnalysisTabs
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectAnalysisTabs));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageDateSelectionView = new DevExpress.XtraTab.XtraTabPage();
            this.projectAnalysis1 = new ProjectAnalysis();
            this.tabPageManageImportedData = new DevExpress.XtraTab.XtraTabPage();
            this.projectAnalysisTree1 = new ProjectAnalysisTree();
            this.tabPageAssociatedRadar = new DevExpress.XtraTab.XtraTabPage();
            this.groupBoxAssociatedRadar = new System.Windows.Forms.GroupBox();
            this.textBoxTimerImportHrs = new System.Windows.Forms.TextBox();
            this.buttonCancelAssociatedRadarChanges = new DevExpress.XtraEditors.SimpleButton();
            this.checkBoxTimerImport = new System.Windows.Forms.CheckBox();
            this.buttonSaveAssociated = new DevExpress.XtraEditors.SimpleButton();
            this.buttonConnectNow = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.labelOOB = new System.Windows.Forms.Label();
            this.labelStatsPageInfo = new System.Windows.Forms.Label();
            this.labelStatsReadLegend = new System.Windows.Forms.Label();
            this.textBoxSID = new System.Windows.Forms.TextBox();
            this.comboBoxAssociatedRadar = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxConMsg = new System.Windows.Forms.RichTextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBoxRunAnalysis = new System.Windows.Forms.CheckBox();
            this.checkBoxSyncClock = new System.Windows.Forms.CheckBox();
            this.checkBoxEraseStats = new System.Windows.Forms.CheckBox();
            this.checkBoxCheckSID = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonGetSID = new DevExpress.XtraEditors.SimpleButton();
            this.buttonTestCon = new DevExpress.XtraEditors.SimpleButton();
            this.checkBoxAssociateRadar = new System.Windows.Forms.CheckBox();
            this.analyzeAllCheckBox = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.speedLimitNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.mergeSelectionGroupBox = new System.Windows.Forms.GroupBox();
            this.mergeDirectionsRadioButton = new System.Windows.Forms.RadioButton();
            this.noMergeRadioButton = new System.Windows.Forms.RadioButton();
            this.reportsCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.runButton = new DevExpress.XtraEditors.SimpleButton();
            this.includeIncomingCheckBox = new System.Windows.Forms.CheckBox();
            this.includeOutgoingCheckBox = new System.Windows.Forms.CheckBox();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.tabPageDateSelectionView.SuspendLayout();
            this.tabPageManageImportedData.SuspendLayout();
            this.tabPageAssociatedRadar.SuspendLayout();
            this.groupBoxAssociatedRadar.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.speedLimitNumericUpDown)).BeginInit();
            this.mergeSelectionGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.xtraTabControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.analyzeAllCheckBox);
            this.splitContainer1.Panel2.Controls.Add(this.label4);
            this.splitContainer1.Panel2.Controls.Add(this.speedLimitNumericUpDown);
            this.splitContainer1.Panel2.Controls.Add(this.mergeSelectionGroupBox);
            this.splitContainer1.Panel2.Controls.Add(this.reportsCheckedListBox);
            this.splitContainer1.Panel2.Controls.Add(this.runButton);
            this.splitContainer1.Panel2.Controls.Add(this.includeIncomingCheckBox);
            this.splitContainer1.Panel2.Controls.Add(this.includeOutgoingCheckBox);
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.tabPageDateSelectionView;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageDateSelectionView,
            this.tabPageManageImportedData,
            this.tabPageAssociatedRadar});
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            // 
            // tabPageDateSelectionView
            // 
            this.tabPageDateSelectionView.Controls.Add(this.projectAnalysis1);
            resources.ApplyResources(this.tabPageDateSelectionView, "tabPageDateSelectionView");
            this.tabPageDateSelectionView.Name = "tabPageDateSelectionView";
            // 
            // projectAnalysis1
            // 
            this.projectAnalysis1.DisplayManager = null;
            resources.ApplyResources(this.projectAnalysis1, "projectAnalysis1");
            this.projectAnalysis1.Name = "projectAnalysis1";
            // 
            // tabPageManageImportedData
            // 
            this.tabPageManageImportedData.Controls.Add(this.projectAnalysisTree1);
            this.tabPageManageImportedData.Name = "tabPageManageImportedData";
            resources.ApplyResources(this.tabPageManageImportedData, "tabPageManageImportedData");
            // 
            // projectAnalysisTree1
            // 
            this.projectAnalysisTree1.DisplayManager = null;
            resources.ApplyResources(this.projectAnalysisTree1, "projectAnalysisTree1");
            this.projectAnalysisTree1.Name = "projectAnalysisTree1";
            // 
            // tabPageAssociatedRadar
            // 
            this.tabPageAssociatedRadar.Controls.Add(this.groupBoxAssociatedRadar);
            this.tabPageAssociatedRadar.Controls.Add(this.checkBoxAssociateRadar);
            this.tabPageAssociatedRadar.Name = "tabPageAssociatedRadar";
            resources.ApplyResources(this.tabPageAssociatedRadar, "tabPageAssociatedRadar");
            this.tabPageAssociatedRadar.Enter += new System.EventHandler(this.tabPageAssociatedRadar_Enter);
            // 
            // groupBoxAssociatedRadar
            // 
            this.groupBoxAssociatedRadar.Controls.Add(this.textBoxTimerImportHrs);
            this.groupBoxAssociatedRadar.Controls.Add(this.buttonCancelAssociatedRadarChanges);
            this.groupBoxAssociatedRadar.Controls.Add(this.checkBoxTimerImport);
            this.groupBoxAssociatedRadar.Controls.Add(this.buttonSaveAssociated);
            this.groupBoxAssociatedRadar.Controls.Add(this.buttonConnectNow);
            this.groupBoxAssociatedRadar.Controls.Add(this.label3);
            this.groupBoxAssociatedRadar.Controls.Add(this.labelOOB);
            this.groupBoxAssociatedRadar.Controls.Add(this.labelStatsPageInfo);
            this.groupBoxAssociatedRadar.Controls.Add(this.labelStatsReadLegend);
            this.groupBoxAssociatedRadar.Controls.Add(this.textBoxSID);
            this.groupBoxAssociatedRadar.Controls.Add(this.comboBoxAssociatedRadar);
            this.groupBoxAssociatedRadar.Controls.Add(this.label2);
            this.groupBoxAssociatedRadar.Controls.Add(this.textBoxConMsg);
            this.groupBoxAssociatedRadar.Controls.Add(this.groupBox2);
            this.groupBoxAssociatedRadar.Controls.Add(this.checkBoxCheckSID);
            this.groupBoxAssociatedRadar.Controls.Add(this.label1);
            this.groupBoxAssociatedRadar.Controls.Add(this.buttonGetSID);
            this.groupBoxAssociatedRadar.Controls.Add(this.buttonTestCon);
            resources.ApplyResources(this.groupBoxAssociatedRadar, "groupBoxAssociatedRadar");
            this.groupBoxAssociatedRadar.Name = "groupBoxAssociatedRadar";
            this.groupBoxAssociatedRadar.TabStop = false;
            // 
            // textBoxTimerImportHrs
            // 
            resources.ApplyResources(this.textBoxTimerImportHrs, "textBoxTimerImportHrs");
            this.textBoxTimerImportHrs.Name = "textBoxTimerImportHrs";
            // 
            // buttonCancelAssociatedRadarChanges
            // 
            resources.ApplyResources(this.buttonCancelAssociatedRadarChanges, "buttonCancelAssociatedRadarChanges");
            this.buttonCancelAssociatedRadarChanges.Name = "buttonCancelAssociatedRadarChanges";
            this.buttonCancelAssociatedRadarChanges.Click += new System.EventHandler(this.buttonCancelAssociatedRadarChanges_Click);
            // 
            // checkBoxTimerImport
            // 
            resources.ApplyResources(this.checkBoxTimerImport, "checkBoxTimerImport");
            this.checkBoxTimerImport.Name = "checkBoxTimerImport";
            this.checkBoxTimerImport.UseVisualStyleBackColor = true;
            // 
            // buttonSaveAssociated
            // 
            resources.ApplyResources(this.buttonSaveAssociated, "buttonSaveAssociated");
            this.buttonSaveAssociated.Name = "buttonSaveAssociated";
            this.buttonSaveAssociated.Click += new System.EventHandler(this.buttonSaveAssociated_Click);
            // 
            // buttonConnectNow
            // 
            resources.ApplyResources(this.buttonConnectNow, "buttonConnectNow");
            this.buttonConnectNow.Name = "buttonConnectNow";
            this.buttonConnectNow.Click += new System.EventHandler(this.buttonConnectNow_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // labelOOB
            // 
            resources.ApplyResources(this.labelOOB, "labelOOB");
            this.labelOOB.Name = "labelOOB";
            // 
            // labelStatsPageInfo
            // 
            resources.ApplyResources(this.labelStatsPageInfo, "labelStatsPageInfo");
            this.labelStatsPageInfo.Name = "labelStatsPageInfo";
            // 
            // labelStatsReadLegend
            // 
            resources.ApplyResources(this.labelStatsReadLegend, "labelStatsReadLegend");
            this.labelStatsReadLegend.Name = "labelStatsReadLegend";
            // 
            // textBoxSID
            // 
            resources.ApplyResources(this.textBoxSID, "textBoxSID");
            this.textBoxSID.Name = "textBoxSID";
            // 
            // comboBoxAssociatedRadar
            // 
            this.comboBoxAssociatedRadar.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxAssociatedRadar, "comboBoxAssociatedRadar");
            this.comboBoxAssociatedRadar.Name = "comboBoxAssociatedRadar";
            this.comboBoxAssociatedRadar.SelectedIndexChanged += new System.EventHandler(this.comboBoxAssociatedRadar_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // textBoxConMsg
            // 
            resources.ApplyResources(this.textBoxConMsg, "textBoxConMsg");
            this.textBoxConMsg.Name = "textBoxConMsg";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkBoxRunAnalysis);
            this.groupBox2.Controls.Add(this.checkBoxSyncClock);
            this.groupBox2.Controls.Add(this.checkBoxEraseStats);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // checkBoxRunAnalysis
            // 
            resources.ApplyResources(this.checkBoxRunAnalysis, "checkBoxRunAnalysis");
            this.checkBoxRunAnalysis.Name = "checkBoxRunAnalysis";
            this.checkBoxRunAnalysis.UseVisualStyleBackColor = true;
            this.checkBoxRunAnalysis.CheckedChanged += new System.EventHandler(this.checkBoxRunAnalysis_CheckedChanged);
            // 
            // checkBoxSyncClock
            // 
            resources.ApplyResources(this.checkBoxSyncClock, "checkBoxSyncClock");
            this.checkBoxSyncClock.Name = "checkBoxSyncClock";
            this.checkBoxSyncClock.UseVisualStyleBackColor = true;
            this.checkBoxSyncClock.CheckedChanged += new System.EventHandler(this.checkBoxSyncClock_CheckedChanged);
            // 
            // checkBoxEraseStats
            // 
            resources.ApplyResources(this.checkBoxEraseStats, "checkBoxEraseStats");
            this.checkBoxEraseStats.Name = "checkBoxEraseStats";
            this.checkBoxEraseStats.UseVisualStyleBackColor = true;
            this.checkBoxEraseStats.CheckedChanged += new System.EventHandler(this.checkBoxEraseStats_CheckedChanged);
            // 
            // checkBoxCheckSID
            // 
            resources.ApplyResources(this.checkBoxCheckSID, "checkBoxCheckSID");
            this.checkBoxCheckSID.Name = "checkBoxCheckSID";
            this.checkBoxCheckSID.UseVisualStyleBackColor = true;
            this.checkBoxCheckSID.CheckedChanged += new System.EventHandler(this.checkBoxCheckSID_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonGetSID
            // 
            resources.ApplyResources(this.buttonGetSID, "buttonGetSID");
            this.buttonGetSID.Name = "buttonGetSID";
            this.buttonGetSID.Click += new System.EventHandler(this.buttonGetSID_Click);
            // 
            // buttonTestCon
            // 
            resources.ApplyResources(this.buttonTestCon, "buttonTestCon");
            this.buttonTestCon.Name = "buttonTestCon";
            this.buttonTestCon.Click += new System.EventHandler(this.buttonTestCon_Click);
            // 
            // checkBoxAssociateRadar
            // 
            resources.ApplyResources(this.checkBoxAssociateRadar, "checkBoxAssociateRadar");
            this.checkBoxAssociateRadar.Name = "checkBoxAssociateRadar";
            this.checkBoxAssociateRadar.UseVisualStyleBackColor = true;
            this.checkBoxAssociateRadar.CheckedChanged += new System.EventHandler(this.checkBoxAssociateRadar_CheckedChanged);
            // 
            // analyzeAllCheckBox
            // 
            resources.ApplyResources(this.analyzeAllCheckBox, "analyzeAllCheckBox");
            this.analyzeAllCheckBox.Name = "analyzeAllCheckBox";
            this.analyzeAllCheckBox.UseVisualStyleBackColor = true;
            this.analyzeAllCheckBox.CheckedChanged += new System.EventHandler(this.analyzeAllCheckBox_CheckedChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // speedLimitNumericUpDown
            // 
            resources.ApplyResources(this.speedLimitNumericUpDown, "speedLimitNumericUpDown");
            this.speedLimitNumericUpDown.Name = "speedLimitNumericUpDown";
            // 
            // mergeSelectionGroupBox
            // 
            this.mergeSelectionGroupBox.Controls.Add(this.mergeDirectionsRadioButton);
            this.mergeSelectionGroupBox.Controls.Add(this.noMergeRadioButton);
            resources.ApplyResources(this.mergeSelectionGroupBox, "mergeSelectionGroupBox");
            this.mergeSelectionGroupBox.Name = "mergeSelectionGroupBox";
            this.mergeSelectionGroupBox.TabStop = false;
            // 
            // mergeDirectionsRadioButton
            // 
            resources.ApplyResources(this.mergeDirectionsRadioButton, "mergeDirectionsRadioButton");
            this.mergeDirectionsRadioButton.Name = "mergeDirectionsRadioButton";
            this.mergeDirectionsRadioButton.TabStop = true;
            this.mergeDirectionsRadioButton.UseVisualStyleBackColor = true;
            // 
            // noMergeRadioButton
            // 
            resources.ApplyResources(this.noMergeRadioButton, "noMergeRadioButton");
            this.noMergeRadioButton.Name = "noMergeRadioButton";
            this.noMergeRadioButton.TabStop = true;
            this.noMergeRadioButton.UseVisualStyleBackColor = true;
            // 
            // reportsCheckedListBox
            // 
            this.reportsCheckedListBox.CheckOnClick = true;
            this.reportsCheckedListBox.FormattingEnabled = true;
            resources.ApplyResources(this.reportsCheckedListBox, "reportsCheckedListBox");
            this.reportsCheckedListBox.Name = "reportsCheckedListBox";
            // 
            // runButton
            // 
            resources.ApplyResources(this.runButton, "runButton");
            this.runButton.Name = "runButton";
            this.runButton.Click += new System.EventHandler(this.runButton_Click);
            // 
            // includeIncomingCheckBox
            // 
            resources.ApplyResources(this.includeIncomingCheckBox, "includeIncomingCheckBox");
            this.includeIncomingCheckBox.Checked = true;
            this.includeIncomingCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.includeIncomingCheckBox.Name = "includeIncomingCheckBox";
            this.includeIncomingCheckBox.UseVisualStyleBackColor = true;
            this.includeIncomingCheckBox.CheckedChanged += new System.EventHandler(this.includeIncomingCheckBox_CheckedChanged);
            // 
            // includeOutgoingCheckBox
            // 
            resources.ApplyResources(this.includeOutgoingCheckBox, "includeOutgoingCheckBox");
            this.includeOutgoingCheckBox.Checked = true;
            this.includeOutgoingCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.includeOutgoingCheckBox.Name = "includeOutgoingCheckBox";
            this.includeOutgoingCheckBox.UseVisualStyleBackColor = true;
            this.includeOutgoingCheckBox.CheckedChanged += new System.EventHandler(this.includeOutgoingCheckBox_CheckedChanged);
            // 
            // ProjectAnalysisTabs
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "ProjectAnalysisTabs";
            this.Load += new System.EventHandler(this.ProjectAnalysisTabs_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.tabPageDateSelectionView.ResumeLayout(false);
            this.tabPageManageImportedData.ResumeLayout(false);
            this.tabPageAssociatedRadar.ResumeLayout(false);
            this.tabPageAssociatedRadar.PerformLayout();
            this.groupBoxAssociatedRadar.ResumeLayout(false);
            this.groupBoxAssociatedRadar.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.speedLimitNumericUpDown)).EndInit();
            this.mergeSelectionGroupBox.ResumeLayout(false);
            this.mergeSelectionGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageDateSelectionView;
        private DevExpress.XtraTab.XtraTabPage tabPageManageImportedData;
        private ProjectAnalysis projectAnalysis1;
        private ProjectAnalysisTree projectAnalysisTree1;
        private DevExpress.XtraEditors.SimpleButton runButton;
        private System.Windows.Forms.CheckBox includeOutgoingCheckBox;
        private System.Windows.Forms.CheckBox includeIncomingCheckBox;
        private System.Windows.Forms.CheckedListBox reportsCheckedListBox;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraTab.XtraTabPage tabPageAssociatedRadar;
        private System.Windows.Forms.GroupBox groupBoxAssociatedRadar;
        private DevExpress.XtraEditors.SimpleButton buttonCancelAssociatedRadarChanges;
        private DevExpress.XtraEditors.SimpleButton buttonSaveAssociated;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelOOB;
        private System.Windows.Forms.Label labelStatsPageInfo;
        private System.Windows.Forms.Label labelStatsReadLegend;
        private System.Windows.Forms.TextBox textBoxSID;
        private System.Windows.Forms.ComboBox comboBoxAssociatedRadar;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RichTextBox textBoxConMsg;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkBoxRunAnalysis;
        private System.Windows.Forms.CheckBox checkBoxSyncClock;
        private System.Windows.Forms.CheckBox checkBoxEraseStats;
        private System.Windows.Forms.CheckBox checkBoxCheckSID;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.SimpleButton buttonGetSID;
        private DevExpress.XtraEditors.SimpleButton buttonTestCon;
        private System.Windows.Forms.CheckBox checkBoxAssociateRadar;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private DevExpress.XtraEditors.SimpleButton buttonConnectNow;
        private System.Windows.Forms.TextBox textBoxTimerImportHrs;
        private System.Windows.Forms.CheckBox checkBoxTimerImport;
        private System.Windows.Forms.GroupBox mergeSelectionGroupBox;
        private System.Windows.Forms.RadioButton mergeDirectionsRadioButton;
        private System.Windows.Forms.RadioButton noMergeRadioButton;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown speedLimitNumericUpDown;
        private System.Windows.Forms.CheckBox analyzeAllCheckBox;
    }
}
