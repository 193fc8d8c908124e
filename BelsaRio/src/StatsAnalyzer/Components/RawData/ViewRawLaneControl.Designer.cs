namespace BelsaRio.StatsAnalyzer.Components.RawData
{
  partial class ViewRawLaneControl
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
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewRawLaneControl));
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      this._dataGridView = new System.Windows.Forms.DataGridView();
      this.panel1 = new System.Windows.Forms.Panel();
      this.bnSaveToCSV = new System.Windows.Forms.Button();
      this.sfdSaveToCSV = new System.Windows.Forms.SaveFileDialog();
      ((System.ComponentModel.ISupportInitialize)(this._dataGridView)).BeginInit();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // _dataGridView
      // 
      this._dataGridView.AllowUserToAddRows = false;
      this._dataGridView.AllowUserToDeleteRows = false;
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this._dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
      this._dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this._dataGridView.DefaultCellStyle = dataGridViewCellStyle2;
      resources.ApplyResources(this._dataGridView, "dgLaneData");
      this._dataGridView.Name = "dgLaneData";
      this._dataGridView.ReadOnly = true;
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this._dataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
      this._dataGridView.ShowEditingIcon = false;
      this._dataGridView.TabStop = false;
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.bnSaveToCSV);
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Name = "panel1";
      // 
      // bnSaveToCSV
      // 
      this.bnSaveToCSV.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.bnSaveToCSV.Image = global::BelsaRio.StatsAnalyzer.Properties.Resources.Save;
      resources.ApplyResources(this.bnSaveToCSV, "bnSaveToCSV");
      this.bnSaveToCSV.Name = "bnSaveToCSV";
      this.bnSaveToCSV.UseVisualStyleBackColor = true;
      this.bnSaveToCSV.Click += new System.EventHandler(this.bnSaveToCSV_Click);
      // 
      // sfdSaveToCSV
      // 
      this.sfdSaveToCSV.FileName = "RawLane";
      resources.ApplyResources(this.sfdSaveToCSV, "sfdSaveToCSV");
      this.sfdSaveToCSV.RestoreDirectory = true;
      // 
      // ViewRawLaneControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this._dataGridView);
      this.Controls.Add(this.panel1);
      this.MinimumSize = new System.Drawing.Size(504, 342);
      this.Name = "ViewRawLaneControl";
      this.Load += new System.EventHandler(this.ViewRawLaneControl_Load);
      ((System.ComponentModel.ISupportInitialize)(this._dataGridView)).EndInit();
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button bnSaveToCSV;
    private System.Windows.Forms.SaveFileDialog sfdSaveToCSV;
  }
}
