namespace BelsaRio.StatsAnalyzer
{
    partial class PlotPeaks
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlotPeaks));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.chartRec = new ChartRecorder.ChartRec();
            this.checkBoxShowShadesColor = new System.Windows.Forms.CheckBox();
            this.checkBoxShowRealPeaks = new System.Windows.Forms.CheckBox();
            this.checkBoxFilterPeaks = new System.Windows.Forms.CheckBox();
            this.checkBoxShowTracking = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numUpDnDispThresh = new System.Windows.Forms.NumericUpDown();
            this.trackBarDispThresh = new System.Windows.Forms.TrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnDispThresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarDispThresh)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.chartRec);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.checkBoxShowShadesColor);
            this.splitContainer1.Panel2.Controls.Add(this.checkBoxShowRealPeaks);
            this.splitContainer1.Panel2.Controls.Add(this.checkBoxFilterPeaks);
            this.splitContainer1.Panel2.Controls.Add(this.checkBoxShowTracking);
            this.splitContainer1.Panel2.Controls.Add(this.label1);
            this.splitContainer1.Panel2.Controls.Add(this.numUpDnDispThresh);
            this.splitContainer1.Panel2.Controls.Add(this.trackBarDispThresh);
            // 
            // chartRec
            // 
            resources.ApplyResources(this.chartRec, "chartRec");
            this.chartRec.IsDirectionFlagDisabled = false;
            this.chartRec.LimitLaneWidthValue = ((ushort)(0));
            this.chartRec.magForOneRSSbar = 32;
            this.chartRec.Name = "chartRec";
            this.chartRec.originAtCenter = false;
            this.chartRec.ShouldLimitLaneWidth = false;
            this.chartRec.showFilteredPeaks = false;
            this.chartRec.showMultiPointTargets = true;
            this.chartRec.showRealPeaks = true;
            this.chartRec.TimeStampLabel = "0.0";
            this.chartRec.visibilityThreshold = 0;
            this.chartRec.xaxisTick_sec = 0.0022F;
            this.chartRec.XaxisTimeWidthSecs = 10F;
            this.chartRec.xtoolTipAsFloat = false;
            // 
            // checkBoxShowShadesColor
            // 
            resources.ApplyResources(this.checkBoxShowShadesColor, "checkBoxShowShadesColor");
            this.checkBoxShowShadesColor.Checked = true;
            this.checkBoxShowShadesColor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowShadesColor.Name = "checkBoxShowShadesColor";
            this.checkBoxShowShadesColor.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowRealPeaks
            // 
            resources.ApplyResources(this.checkBoxShowRealPeaks, "checkBoxShowRealPeaks");
            this.checkBoxShowRealPeaks.Checked = true;
            this.checkBoxShowRealPeaks.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowRealPeaks.Name = "checkBoxShowRealPeaks";
            this.checkBoxShowRealPeaks.UseVisualStyleBackColor = true;
            this.checkBoxShowRealPeaks.CheckedChanged += new System.EventHandler(this.checkBoxShowRealPeaks_CheckedChanged);
            // 
            // checkBoxFilterPeaks
            // 
            resources.ApplyResources(this.checkBoxFilterPeaks, "checkBoxFilterPeaks");
            this.checkBoxFilterPeaks.Name = "checkBoxFilterPeaks";
            this.checkBoxFilterPeaks.UseVisualStyleBackColor = true;
            this.checkBoxFilterPeaks.CheckedChanged += new System.EventHandler(this.checkBoxFilterPeaks_CheckedChanged);
            // 
            // checkBoxShowTracking
            // 
            resources.ApplyResources(this.checkBoxShowTracking, "checkBoxShowTracking");
            this.checkBoxShowTracking.Name = "checkBoxShowTracking";
            this.checkBoxShowTracking.UseVisualStyleBackColor = true;
            this.checkBoxShowTracking.CheckedChanged += new System.EventHandler(this.checkBoxShowTracking_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // numUpDnDispThresh
            // 
            resources.ApplyResources(this.numUpDnDispThresh, "numUpDnDispThresh");
            this.numUpDnDispThresh.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.numUpDnDispThresh.Name = "numUpDnDispThresh";
            this.numUpDnDispThresh.ValueChanged += new System.EventHandler(this.numUpDnDispThresh_ValueChanged);
            // 
            // trackBarDispThresh
            // 
            resources.ApplyResources(this.trackBarDispThresh, "trackBarDispThresh");
            this.trackBarDispThresh.Maximum = 3000;
            this.trackBarDispThresh.Name = "trackBarDispThresh";
            this.trackBarDispThresh.TickFrequency = 15;
            this.trackBarDispThresh.Scroll += new System.EventHandler(this.trackBarDispThresh_Scroll);
            // 
            // PlotPeaks
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "PlotPeaks";
            this.Load += new System.EventHandler(this.PlotPeaks_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnDispThresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarDispThresh)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ChartRecorder.ChartRec chartRec;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.NumericUpDown numUpDnDispThresh;
        private System.Windows.Forms.TrackBar trackBarDispThresh;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxShowTracking;
        private System.Windows.Forms.CheckBox checkBoxFilterPeaks;
        private System.Windows.Forms.CheckBox checkBoxShowRealPeaks;
        private System.Windows.Forms.CheckBox checkBoxShowShadesColor;
    }
}
