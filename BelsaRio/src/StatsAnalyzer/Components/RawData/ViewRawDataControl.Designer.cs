namespace BelsaRio.StatsAnalyzer.Components.RawData
{
  partial class ViewRawDataControl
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

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewRawDataControl));
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.buttonReinit = new System.Windows.Forms.Button();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.checkBoxFilterSpeed = new System.Windows.Forms.CheckBox();
      this.label3 = new System.Windows.Forms.Label();
      this.numericUpDownFilterSpeed = new System.Windows.Forms.NumericUpDown();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.checkBoxFilterDate = new System.Windows.Forms.CheckBox();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.dateTimePickerStopTime = new System.Windows.Forms.DateTimePicker();
      this.dateTimePickStartTime = new System.Windows.Forms.DateTimePicker();
      this.rawDataGridView = new System.Windows.Forms.DataGridView();
      this.Timestamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Speed = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Class = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Direction = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.IsOutgoing = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Lane = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.GPS = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Sequence = new System.Windows.Forms.DataGridViewTextBoxColumn();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFilterSpeed)).BeginInit();
      this.groupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.rawDataGridView)).BeginInit();
      this.SuspendLayout();
      // 
      // splitContainer1
      // 
      resources.ApplyResources(this.splitContainer1, "splitContainer1");
      this.splitContainer1.Name = "splitContainer1";
      // 
      // splitContainer1.Panel1
      // 
      this.splitContainer1.Panel1.Controls.Add(this.buttonReinit);
      this.splitContainer1.Panel1.Controls.Add(this.groupBox2);
      this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.Controls.Add(this.rawDataGridView);
      // 
      // buttonReinit
      // 
      resources.ApplyResources(this.buttonReinit, "buttonReinit");
      this.buttonReinit.Name = "buttonReinit";
      this.buttonReinit.UseVisualStyleBackColor = true;
      this.buttonReinit.Click += new System.EventHandler(this.buttonReinit_Click);
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.checkBoxFilterSpeed);
      this.groupBox2.Controls.Add(this.label3);
      this.groupBox2.Controls.Add(this.numericUpDownFilterSpeed);
      resources.ApplyResources(this.groupBox2, "groupBox2");
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.TabStop = false;
      // 
      // checkBoxFilterSpeed
      // 
      resources.ApplyResources(this.checkBoxFilterSpeed, "checkBoxFilterSpeed");
      this.checkBoxFilterSpeed.Name = "checkBoxFilterSpeed";
      this.checkBoxFilterSpeed.UseVisualStyleBackColor = true;
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // numericUpDownFilterSpeed
      // 
      resources.ApplyResources(this.numericUpDownFilterSpeed, "numericUpDownFilterSpeed");
      this.numericUpDownFilterSpeed.Name = "numericUpDownFilterSpeed";
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.checkBoxFilterDate);
      this.groupBox1.Controls.Add(this.label2);
      this.groupBox1.Controls.Add(this.label1);
      this.groupBox1.Controls.Add(this.dateTimePickerStopTime);
      this.groupBox1.Controls.Add(this.dateTimePickStartTime);
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // checkBoxFilterDate
      // 
      resources.ApplyResources(this.checkBoxFilterDate, "checkBoxFilterDate");
      this.checkBoxFilterDate.Name = "checkBoxFilterDate";
      this.checkBoxFilterDate.UseVisualStyleBackColor = true;
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // dateTimePickerStopTime
      // 
      resources.ApplyResources(this.dateTimePickerStopTime, "dateTimePickerStopTime");
      this.dateTimePickerStopTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dateTimePickerStopTime.Name = "dateTimePickerStopTime";
      this.dateTimePickerStopTime.ShowUpDown = true;
      // 
      // dateTimePickStartTime
      // 
      resources.ApplyResources(this.dateTimePickStartTime, "dateTimePickStartTime");
      this.dateTimePickStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dateTimePickStartTime.Name = "dateTimePickStartTime";
      this.dateTimePickStartTime.ShowUpDown = true;
      // 
      // rawDataGridView
      // 
      this.rawDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.rawDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Timestamp,
            this.Speed,
            this.Class,
            this.Direction,
            this.IsOutgoing,
            this.Lane,
            this.GPS,
            this.Sequence});
      resources.ApplyResources(this.rawDataGridView, "rawDataGridView");
      this.rawDataGridView.Name = "rawDataGridView";
      this.rawDataGridView.Sorted += new System.EventHandler(this.rawDataGridView_Sorted);
      // 
      // Timestamp
      // 
      resources.ApplyResources(this.Timestamp, "Timestamp");
      this.Timestamp.Name = "Timestamp";
      // 
      // Speed
      // 
      resources.ApplyResources(this.Speed, "Speed");
      this.Speed.Name = "Speed";
      // 
      // Class
      // 
      resources.ApplyResources(this.Class, "Class");
      this.Class.Name = "Class";
      // 
      // Direction
      // 
      resources.ApplyResources(this.Direction, "Direction");
      this.Direction.Name = "Direction";
      // 
      // IsOutgoing
      // 
      resources.ApplyResources(this.IsOutgoing, "IsOutgoing");
      this.IsOutgoing.Name = "IsOutgoing";
      // 
      // Lane
      // 
      resources.ApplyResources(this.Lane, "Lane");
      this.Lane.Name = "Lane";
      // 
      // GPS
      // 
      resources.ApplyResources(this.GPS, "GPS");
      this.GPS.Name = "GPS";
      // 
      // Sequence
      // 
      resources.ApplyResources(this.Sequence, "Sequence");
      this.Sequence.Name = "Sequence";
      // 
      // ViewRawDataControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.splitContainer1);
      this.Name = "ViewRawDataControl";
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
      this.splitContainer1.ResumeLayout(false);
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFilterSpeed)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.rawDataGridView)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.SplitContainer splitContainer1;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.DateTimePicker dateTimePickerStopTime;
    private System.Windows.Forms.DateTimePicker dateTimePickStartTime;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.NumericUpDown numericUpDownFilterSpeed;
    private System.Windows.Forms.Button buttonReinit;
    private System.Windows.Forms.CheckBox checkBoxFilterSpeed;
    private System.Windows.Forms.CheckBox checkBoxFilterDate;
    private System.Windows.Forms.DataGridView rawDataGridView;
    private System.Windows.Forms.DataGridViewTextBoxColumn Timestamp;
    private System.Windows.Forms.DataGridViewTextBoxColumn Speed;
    private System.Windows.Forms.DataGridViewTextBoxColumn Class;
    private System.Windows.Forms.DataGridViewTextBoxColumn Direction;
    private System.Windows.Forms.DataGridViewTextBoxColumn IsOutgoing;
    private System.Windows.Forms.DataGridViewTextBoxColumn Lane;
    private System.Windows.Forms.DataGridViewTextBoxColumn GPS;
    private System.Windows.Forms.DataGridViewTextBoxColumn Sequence;
  }
}
