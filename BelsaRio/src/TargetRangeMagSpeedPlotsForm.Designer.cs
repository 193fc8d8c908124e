namespace BelsaRio
{
    partial class TargetRangeMagSpeedPlotsForm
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.chartRecRange = new ChartRecorder.ChartRec();
            this.chartRecMag = new ChartRecorder.ChartRec();
            this.chartRecSpeed = new ChartRecorder.ChartRec();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.chartRecRange);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(921, 630);
            this.splitContainer1.SplitterDistance = 440;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.chartRecMag);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.chartRecSpeed);
            this.splitContainer2.Size = new System.Drawing.Size(477, 630);
            this.splitContainer2.SplitterDistance = 297;
            this.splitContainer2.TabIndex = 0;
            // 
            // chartRecRange
            // 
            this.chartRecRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartRecRange.Location = new System.Drawing.Point(0, 0);
            this.chartRecRange.magForOneRSSbar = 32;
            this.chartRecRange.Name = "chartRecRange";
            this.chartRecRange.originAtCenter = false;
            this.chartRecRange.showMultiPointTargets = true;
            this.chartRecRange.Size = new System.Drawing.Size(440, 630);
            this.chartRecRange.TabIndex = 0;
            this.chartRecRange.Text = "chartRec1";
            this.chartRecRange.TimeStampLabel = "0.0";
            this.chartRecRange.visibilityThreshold = 0;
            this.chartRecRange.xaxisTick_sec = 0.00625F;
            this.chartRecRange.XaxisTimeWidthSecs = 2.1875F;
            this.chartRecRange.xtoolTipAsFloat = false;
            // 
            // chartRecMag
            // 
            this.chartRecMag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartRecMag.Location = new System.Drawing.Point(0, 0);
            this.chartRecMag.magForOneRSSbar = 32;
            this.chartRecMag.Name = "chartRecMag";
            this.chartRecMag.originAtCenter = false;
            this.chartRecMag.showMultiPointTargets = true;
            this.chartRecMag.Size = new System.Drawing.Size(477, 297);
            this.chartRecMag.TabIndex = 0;
            this.chartRecMag.Text = "chartRec1";
            this.chartRecMag.TimeStampLabel = "0.0";
            this.chartRecMag.visibilityThreshold = 0;
            this.chartRecMag.xaxisTick_sec = 0.00625F;
            this.chartRecMag.XaxisTimeWidthSecs = 2.1875F;
            this.chartRecMag.xtoolTipAsFloat = false;
            // 
            // chartRecSpeed
            // 
            this.chartRecSpeed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartRecSpeed.Location = new System.Drawing.Point(0, 0);
            this.chartRecSpeed.magForOneRSSbar = 32;
            this.chartRecSpeed.Name = "chartRecSpeed";
            this.chartRecSpeed.originAtCenter = false;
            this.chartRecSpeed.showMultiPointTargets = true;
            this.chartRecSpeed.Size = new System.Drawing.Size(477, 329);
            this.chartRecSpeed.TabIndex = 0;
            this.chartRecSpeed.Text = "chartRec1";
            this.chartRecSpeed.TimeStampLabel = "0.0";
            this.chartRecSpeed.visibilityThreshold = 0;
            this.chartRecSpeed.xaxisTick_sec = 0.00625F;
            this.chartRecSpeed.XaxisTimeWidthSecs = 2.1875F;
            this.chartRecSpeed.xtoolTipAsFloat = false;
            // 
            // TargetRangeMagSpeedPlotsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(921, 630);
            this.Controls.Add(this.splitContainer1);
            this.Name = "TargetRangeMagSpeedPlotsForm";
            this.Text = "TargetRangeMagSpeedPlotsForm";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private ChartRecorder.ChartRec chartRecRange;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private ChartRecorder.ChartRec chartRecMag;
        private ChartRecorder.ChartRec chartRecSpeed;
    }
}
