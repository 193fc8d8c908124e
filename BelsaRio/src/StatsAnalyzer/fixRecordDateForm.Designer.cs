namespace BelsaRio.StatsAnalyzer
{
    partial class fixRecordDateForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fixRecordDateForm));
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.dateTimePickerManualSelection = new System.Windows.Forms.DateTimePicker();
            this.radioButtonUseFileDT = new System.Windows.Forms.RadioButton();
            this.radioButtonManuallySelect = new System.Windows.Forms.RadioButton();
            this.labelSuggestedDateTime = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonPrevue = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // dateTimePickerManualSelection
            // 
            resources.ApplyResources(this.dateTimePickerManualSelection, "dateTimePickerManualSelection");
            this.dateTimePickerManualSelection.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerManualSelection.Name = "dateTimePickerManualSelection";
            // 
            // radioButtonUseFileDT
            // 
            resources.ApplyResources(this.radioButtonUseFileDT, "radioButtonUseFileDT");
            this.radioButtonUseFileDT.Name = "radioButtonUseFileDT";
            this.radioButtonUseFileDT.TabStop = true;
            this.radioButtonUseFileDT.UseVisualStyleBackColor = true;
            // 
            // radioButtonManuallySelect
            // 
            resources.ApplyResources(this.radioButtonManuallySelect, "radioButtonManuallySelect");
            this.radioButtonManuallySelect.Name = "radioButtonManuallySelect";
            this.radioButtonManuallySelect.TabStop = true;
            this.radioButtonManuallySelect.UseVisualStyleBackColor = true;
            // 
            // labelSuggestedDateTime
            // 
            resources.ApplyResources(this.labelSuggestedDateTime, "labelSuggestedDateTime");
            this.labelSuggestedDateTime.Name = "labelSuggestedDateTime";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // buttonPrevue
            // 
            resources.ApplyResources(this.buttonPrevue, "buttonPrevue");
            this.buttonPrevue.Name = "buttonPrevue";
            this.buttonPrevue.UseVisualStyleBackColor = true;
            // 
            // fixRecordDateForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonPrevue);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.labelSuggestedDateTime);
            this.Controls.Add(this.radioButtonManuallySelect);
            this.Controls.Add(this.radioButtonUseFileDT);
            this.Controls.Add(this.dateTimePickerManualSelection);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Name = "fixRecordDateForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.DateTimePicker dateTimePickerManualSelection;
        private System.Windows.Forms.RadioButton radioButtonUseFileDT;
        private System.Windows.Forms.RadioButton radioButtonManuallySelect;
        private System.Windows.Forms.Label labelSuggestedDateTime;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonPrevue;
    }
}
