namespace BelsaRio.StatsAnalyzer.Components
{
    partial class FilterControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterControl));
            this.applyButton = new System.Windows.Forms.Button();
            this.stopAtMinVehiclesCheckBox = new System.Windows.Forms.CheckBox();
            this.startFromGroupBox = new System.Windows.Forms.GroupBox();
            this.startFromRadioButton = new System.Windows.Forms.RadioButton();
            this.startFromBeginningRadioButton = new System.Windows.Forms.RadioButton();
            this.dateTimePickStartTime = new System.Windows.Forms.DateTimePicker();
            this.filterLargeVehiclesCheckBox = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBoxFreeFloat = new System.Windows.Forms.CheckBox();
            this.groupBoxCustomSettings = new System.Windows.Forms.GroupBox();
            this.numericUpDownFreeFloatSecs = new System.Windows.Forms.NumericUpDown();
            this.checkBoxMaxTimeSpan = new System.Windows.Forms.CheckBox();
            this.numericUpDownMinVeh = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.numericUpDownMaxTimeSpan = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxMinVeh = new System.Windows.Forms.CheckBox();
            this.checkBoxUseCustSettings = new System.Windows.Forms.CheckBox();
            this.startFromGroupBox.SuspendLayout();
            this.groupBoxCustomSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFreeFloatSecs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinVeh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxTimeSpan)).BeginInit();
            this.SuspendLayout();
            // 
            // applyButton
            // 
            resources.ApplyResources(this.applyButton, "applyButton");
            this.applyButton.Name = "applyButton";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // stopAtMinVehiclesCheckBox
            // 
            resources.ApplyResources(this.stopAtMinVehiclesCheckBox, "stopAtMinVehiclesCheckBox");
            this.stopAtMinVehiclesCheckBox.Name = "stopAtMinVehiclesCheckBox";
            this.stopAtMinVehiclesCheckBox.UseVisualStyleBackColor = true;
            // 
            // startFromGroupBox
            // 
            resources.ApplyResources(this.startFromGroupBox, "startFromGroupBox");
            this.startFromGroupBox.Controls.Add(this.startFromRadioButton);
            this.startFromGroupBox.Controls.Add(this.startFromBeginningRadioButton);
            this.startFromGroupBox.Controls.Add(this.dateTimePickStartTime);
            this.startFromGroupBox.Name = "startFromGroupBox";
            this.startFromGroupBox.TabStop = false;
            // 
            // startFromRadioButton
            // 
            resources.ApplyResources(this.startFromRadioButton, "startFromRadioButton");
            this.startFromRadioButton.Name = "startFromRadioButton";
            this.startFromRadioButton.TabStop = true;
            this.startFromRadioButton.UseVisualStyleBackColor = true;
            // 
            // startFromBeginningRadioButton
            // 
            resources.ApplyResources(this.startFromBeginningRadioButton, "startFromBeginningRadioButton");
            this.startFromBeginningRadioButton.Name = "startFromBeginningRadioButton";
            this.startFromBeginningRadioButton.TabStop = true;
            this.startFromBeginningRadioButton.UseVisualStyleBackColor = true;
            this.startFromBeginningRadioButton.CheckedChanged += new System.EventHandler(this.startFromBeginningRadioButton_CheckedChanged);
            // 
            // dateTimePickStartTime
            // 
            resources.ApplyResources(this.dateTimePickStartTime, "dateTimePickStartTime");
            this.dateTimePickStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickStartTime.Name = "dateTimePickStartTime";
            this.dateTimePickStartTime.ShowUpDown = true;
            // 
            // filterLargeVehiclesCheckBox
            // 
            resources.ApplyResources(this.filterLargeVehiclesCheckBox, "filterLargeVehiclesCheckBox");
            this.filterLargeVehiclesCheckBox.Name = "filterLargeVehiclesCheckBox";
            this.filterLargeVehiclesCheckBox.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // checkBoxFreeFloat
            // 
            resources.ApplyResources(this.checkBoxFreeFloat, "checkBoxFreeFloat");
            this.checkBoxFreeFloat.Name = "checkBoxFreeFloat";
            this.checkBoxFreeFloat.UseVisualStyleBackColor = true;
            // 
            // groupBoxCustomSettings
            // 
            resources.ApplyResources(this.groupBoxCustomSettings, "groupBoxCustomSettings");
            this.groupBoxCustomSettings.Controls.Add(this.stopAtMinVehiclesCheckBox);
            this.groupBoxCustomSettings.Controls.Add(this.startFromGroupBox);
            this.groupBoxCustomSettings.Controls.Add(this.filterLargeVehiclesCheckBox);
            this.groupBoxCustomSettings.Controls.Add(this.label5);
            this.groupBoxCustomSettings.Controls.Add(this.checkBoxFreeFloat);
            this.groupBoxCustomSettings.Controls.Add(this.numericUpDownFreeFloatSecs);
            this.groupBoxCustomSettings.Controls.Add(this.checkBoxMaxTimeSpan);
            this.groupBoxCustomSettings.Controls.Add(this.numericUpDownMinVeh);
            this.groupBoxCustomSettings.Controls.Add(this.label3);
            this.groupBoxCustomSettings.Controls.Add(this.numericUpDownMaxTimeSpan);
            this.groupBoxCustomSettings.Controls.Add(this.label1);
            this.groupBoxCustomSettings.Controls.Add(this.label2);
            this.groupBoxCustomSettings.Controls.Add(this.checkBoxMinVeh);
            this.groupBoxCustomSettings.Name = "groupBoxCustomSettings";
            this.groupBoxCustomSettings.TabStop = false;
            // 
            // numericUpDownFreeFloatSecs
            // 
            resources.ApplyResources(this.numericUpDownFreeFloatSecs, "numericUpDownFreeFloatSecs");
            this.numericUpDownFreeFloatSecs.Name = "numericUpDownFreeFloatSecs";
            this.numericUpDownFreeFloatSecs.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // checkBoxMaxTimeSpan
            // 
            resources.ApplyResources(this.checkBoxMaxTimeSpan, "checkBoxMaxTimeSpan");
            this.checkBoxMaxTimeSpan.Name = "checkBoxMaxTimeSpan";
            this.checkBoxMaxTimeSpan.UseVisualStyleBackColor = true;
            // 
            // numericUpDownMinVeh
            // 
            resources.ApplyResources(this.numericUpDownMinVeh, "numericUpDownMinVeh");
            this.numericUpDownMinVeh.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numericUpDownMinVeh.Name = "numericUpDownMinVeh";
            this.numericUpDownMinVeh.Value = new decimal(new int[] {
            125,
            0,
            0,
            0});
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // numericUpDownMaxTimeSpan
            // 
            resources.ApplyResources(this.numericUpDownMaxTimeSpan, "numericUpDownMaxTimeSpan");
            this.numericUpDownMaxTimeSpan.DecimalPlaces = 2;
            this.numericUpDownMaxTimeSpan.Increment = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numericUpDownMaxTimeSpan.Minimum = new decimal(new int[] {
            25,
            0,
            0,
            131072});
            this.numericUpDownMaxTimeSpan.Name = "numericUpDownMaxTimeSpan";
            this.numericUpDownMaxTimeSpan.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // checkBoxMinVeh
            // 
            resources.ApplyResources(this.checkBoxMinVeh, "checkBoxMinVeh");
            this.checkBoxMinVeh.Name = "checkBoxMinVeh";
            this.checkBoxMinVeh.UseVisualStyleBackColor = true;
            // 
            // checkBoxUseCustSettings
            // 
            resources.ApplyResources(this.checkBoxUseCustSettings, "checkBoxUseCustSettings");
            this.checkBoxUseCustSettings.Name = "checkBoxUseCustSettings";
            this.checkBoxUseCustSettings.UseVisualStyleBackColor = true;
            this.checkBoxUseCustSettings.CheckedChanged += new System.EventHandler(this.checkBoxUseCustSettings_CheckedChanged);
            // 
            // FilterControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.groupBoxCustomSettings);
            this.Controls.Add(this.checkBoxUseCustSettings);
            this.Name = "FilterControl";
            this.startFromGroupBox.ResumeLayout(false);
            this.startFromGroupBox.PerformLayout();
            this.groupBoxCustomSettings.ResumeLayout(false);
            this.groupBoxCustomSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFreeFloatSecs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinVeh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxTimeSpan)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.CheckBox stopAtMinVehiclesCheckBox;
        private System.Windows.Forms.GroupBox startFromGroupBox;
        private System.Windows.Forms.RadioButton startFromRadioButton;
        private System.Windows.Forms.RadioButton startFromBeginningRadioButton;
        private System.Windows.Forms.DateTimePicker dateTimePickStartTime;
        private System.Windows.Forms.CheckBox filterLargeVehiclesCheckBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkBoxFreeFloat;
        private System.Windows.Forms.GroupBox groupBoxCustomSettings;
        private System.Windows.Forms.NumericUpDown numericUpDownFreeFloatSecs;
        private System.Windows.Forms.CheckBox checkBoxMaxTimeSpan;
        private System.Windows.Forms.NumericUpDown numericUpDownMinVeh;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxTimeSpan;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBoxMinVeh;
        private System.Windows.Forms.CheckBox checkBoxUseCustSettings;
    }
}
