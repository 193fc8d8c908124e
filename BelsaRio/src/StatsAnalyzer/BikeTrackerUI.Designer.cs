namespace BelsaRio.StatsAnalyzer
    {
    partial class BikeTrackerUI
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
            {
            this.tabControlBikeTrack = new System.Windows.Forms.TabControl();
            this.tabPageBikeTrackRadarSetup = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxUnits = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxIncomingDirection = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.buttonInitClutter = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.buttonSaveChanges = new System.Windows.Forms.Button();
            this.tabPageTrackerModem = new System.Windows.Forms.TabPage();
            this.trackerModemUI1 = new BelsaRio.StatsAnalyzer.TrackerModemUI();
            this.tabControlBikeTrack.SuspendLayout();
            this.tabPageBikeTrackRadarSetup.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.tabPageTrackerModem.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlBikeTrack
            // 
            this.tabControlBikeTrack.Controls.Add(this.tabPageBikeTrackRadarSetup);
            this.tabControlBikeTrack.Controls.Add(this.tabPageTrackerModem);
            this.tabControlBikeTrack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlBikeTrack.Location = new System.Drawing.Point(0, 0);
            this.tabControlBikeTrack.Name = "tabControlBikeTrack";
            this.tabControlBikeTrack.SelectedIndex = 0;
            this.tabControlBikeTrack.Size = new System.Drawing.Size(709, 756);
            this.tabControlBikeTrack.TabIndex = 1;
            // 
            // tabPageBikeTrackRadarSetup
            // 
            this.tabPageBikeTrackRadarSetup.Controls.Add(this.groupBox1);
            this.tabPageBikeTrackRadarSetup.Controls.Add(this.groupBox3);
            this.tabPageBikeTrackRadarSetup.Controls.Add(this.groupBox4);
            this.tabPageBikeTrackRadarSetup.Controls.Add(this.groupBox6);
            this.tabPageBikeTrackRadarSetup.Controls.Add(this.buttonSaveChanges);
            this.tabPageBikeTrackRadarSetup.Location = new System.Drawing.Point(4, 22);
            this.tabPageBikeTrackRadarSetup.Name = "tabPageBikeTrackRadarSetup";
            this.tabPageBikeTrackRadarSetup.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBikeTrackRadarSetup.Size = new System.Drawing.Size(701, 730);
            this.tabPageBikeTrackRadarSetup.TabIndex = 1;
            this.tabPageBikeTrackRadarSetup.Text = "Radar Setup";
            this.tabPageBikeTrackRadarSetup.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.comboBoxUnits);
            this.groupBox1.Location = new System.Drawing.Point(6, 7);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(331, 64);
            this.groupBox1.TabIndex = 64;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Measurement Units";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Units:";
            // 
            // comboBoxUnits
            // 
            this.comboBoxUnits.FormattingEnabled = true;
            this.comboBoxUnits.Location = new System.Drawing.Point(58, 21);
            this.comboBoxUnits.Name = "comboBoxUnits";
            this.comboBoxUnits.Size = new System.Drawing.Size(81, 21);
            this.comboBoxUnits.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.comboBoxIncomingDirection);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Location = new System.Drawing.Point(343, 76);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(352, 93);
            this.groupBox3.TabIndex = 58;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Travel Direction";
            // 
            // label9
            // 
            this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(6, 38);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(344, 23);
            this.label9.TabIndex = 4;
            this.label9.Text = "\"Outgoing\" direction is defined as bicycles moving away from the radar.";
            // 
            // label8
            // 
            this.label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label8.Location = new System.Drawing.Point(6, 20);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(340, 23);
            this.label8.TabIndex = 3;
            this.label8.Text = "\"Incoming\" direction is defined as bicycles moving towards the radar.";
            // 
            // comboBoxIncomingDirection
            // 
            this.comboBoxIncomingDirection.FormattingEnabled = true;
            this.comboBoxIncomingDirection.Items.AddRange(new object[] {
            "No",
            "Yes"});
            this.comboBoxIncomingDirection.Location = new System.Drawing.Point(269, 64);
            this.comboBoxIncomingDirection.Name = "comboBoxIncomingDirection";
            this.comboBoxIncomingDirection.Size = new System.Drawing.Size(75, 21);
            this.comboBoxIncomingDirection.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(22, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(244, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Are \"Incoming\" bicycles traveling from left-to-right?";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.buttonInitClutter);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Location = new System.Drawing.Point(6, 77);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(331, 92);
            this.groupBox4.TabIndex = 57;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Set Background Clutter Now";
            // 
            // buttonInitClutter
            // 
            this.buttonInitClutter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonInitClutter.Location = new System.Drawing.Point(11, 19);
            this.buttonInitClutter.Name = "buttonInitClutter";
            this.buttonInitClutter.Size = new System.Drawing.Size(95, 23);
            this.buttonInitClutter.TabIndex = 4;
            this.buttonInitClutter.Text = "Initialize Clutter";
            this.buttonInitClutter.UseVisualStyleBackColor = true;
            this.buttonInitClutter.Click += new System.EventHandler(this.ButtonInitClutter_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(55, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(269, 39);
            this.label4.TabIndex = 5;
            this.label4.Text = "Click button to force instantaneous reset of background\r\nclutter level. Level will then automatically track\r\nclutter changes per above time constant.";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label20);
            this.groupBox6.Controls.Add(this.label22);
            this.groupBox6.Location = new System.Drawing.Point(343, 6);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(350, 65);
            this.groupBox6.TabIndex = 55;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Lane Setup";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label20.Location = new System.Drawing.Point(20, 17);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(219, 13);
            this.label20.TabIndex = 0;
            this.label20.Text = "Lanes must be configured during initial setup.";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label22.Location = new System.Drawing.Point(20, 30);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(324, 26);
            this.label22.TabIndex = 0;
            this.label22.Text = "Access the lane setup dialog by selecting  the \"BikeTrack Plot\" tab\r\nand right clicking on the graph.";
            // 
            // buttonSaveChanges
            // 
            this.buttonSaveChanges.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSaveChanges.Location = new System.Drawing.Point(343, 175);
            this.buttonSaveChanges.Name = "buttonSaveChanges";
            this.buttonSaveChanges.Size = new System.Drawing.Size(95, 23);
            this.buttonSaveChanges.TabIndex = 51;
            this.buttonSaveChanges.Text = "Save Changes";
            this.buttonSaveChanges.UseVisualStyleBackColor = true;
            this.buttonSaveChanges.Click += new System.EventHandler(this.ButtonSaveChanges_Click);
            // 
            // tabPageTrackerModem
            // 
            this.tabPageTrackerModem.Controls.Add(this.trackerModemUI1);
            this.tabPageTrackerModem.Location = new System.Drawing.Point(4, 22);
            this.tabPageTrackerModem.Name = "tabPageTrackerModem";
            this.tabPageTrackerModem.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTrackerModem.Size = new System.Drawing.Size(701, 730);
            this.tabPageTrackerModem.TabIndex = 2;
            this.tabPageTrackerModem.Text = "Network/Modem Setup";
            this.tabPageTrackerModem.UseVisualStyleBackColor = true;
            // 
            // trackerModemUI1
            // 
            this.trackerModemUI1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackerModemUI1.Location = new System.Drawing.Point(3, 3);
            this.trackerModemUI1.Name = "trackerModemUI1";
            this.trackerModemUI1.Size = new System.Drawing.Size(695, 724);
            this.trackerModemUI1.TabIndex = 0;
            // 
            // BikeTrackerUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlBikeTrack);
            this.Name = "BikeTrackerUI";
            this.Size = new System.Drawing.Size(709, 756);
            this.tabControlBikeTrack.ResumeLayout(false);
            this.tabPageBikeTrackRadarSetup.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.tabPageTrackerModem.ResumeLayout(false);
            this.ResumeLayout(false);

            }

        #endregion

        private System.Windows.Forms.TabControl tabControlBikeTrack;
        private System.Windows.Forms.TabPage tabPageBikeTrackRadarSetup;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button buttonInitClutter;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button buttonSaveChanges;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxUnits;
        private System.Windows.Forms.ComboBox comboBoxIncomingDirection;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TabPage tabPageTrackerModem;
        private TrackerModemUI trackerModemUI1;
        }
    }
