namespace BelsaRio.StatsAnalyzer
{
    partial class ConfigureVehicleClassUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureVehicleClassUserControl));
            this.bnOK = new System.Windows.Forms.Button();
            this.bnCancel = new System.Windows.Forms.Button();
            this.tb_veh1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.n_vehEnd1 = new System.Windows.Forms.NumericUpDown();
            this.lblHeader = new System.Windows.Forms.Label();
            this.n_vehEnd2 = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.tb_veh2 = new System.Windows.Forms.TextBox();
            this.n_vehEnd3 = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.tb_veh3 = new System.Windows.Forms.TextBox();
            this.n_vehEnd4 = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.tb_veh4 = new System.Windows.Forms.TextBox();
            this.n_vehEnd5 = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.tb_veh5 = new System.Windows.Forms.TextBox();
            this.n_vehEnd6 = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.tb_veh6 = new System.Windows.Forms.TextBox();
            this.n_vehEnd7 = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.tb_veh7 = new System.Windows.Forms.TextBox();
            this.n_vehEnd8 = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.tb_veh8 = new System.Windows.Forms.TextBox();
            this.tbVehStart1 = new System.Windows.Forms.TextBox();
            this.tbVehStart2 = new System.Windows.Forms.TextBox();
            this.tbVehStart3 = new System.Windows.Forms.TextBox();
            this.tbVehStart4 = new System.Windows.Forms.TextBox();
            this.tbVehStart5 = new System.Windows.Forms.TextBox();
            this.tbVehStart6 = new System.Windows.Forms.TextBox();
            this.tbVehStart7 = new System.Windows.Forms.TextBox();
            this.tbVehStart8 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.n_vehEnd1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.n_vehEnd2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.n_vehEnd3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.n_vehEnd4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.n_vehEnd5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.n_vehEnd6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.n_vehEnd7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.n_vehEnd8)).BeginInit();
            this.SuspendLayout();
            // 
            // bnOK
            // 
            resources.ApplyResources(this.bnOK, "bnOK");
            this.bnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bnOK.Name = "bnOK";
            this.bnOK.UseVisualStyleBackColor = true;
            this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // bnCancel
            // 
            resources.ApplyResources(this.bnCancel, "bnCancel");
            this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.UseVisualStyleBackColor = true;
            this.bnCancel.Click += new System.EventHandler(this.bnCancel_Click);
            // 
            // tb_veh1
            // 
            resources.ApplyResources(this.tb_veh1, "tb_veh1");
            this.tb_veh1.Name = "tb_veh1";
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
            // n_vehEnd1
            // 
            resources.ApplyResources(this.n_vehEnd1, "n_vehEnd1");
            this.n_vehEnd1.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.n_vehEnd1.Name = "n_vehEnd1";
            this.n_vehEnd1.ValueChanged += new System.EventHandler(this.n_vehNum_ValueChanged);
            // 
            // lblHeader
            // 
            resources.ApplyResources(this.lblHeader, "lblHeader");
            this.lblHeader.Name = "lblHeader";
            // 
            // n_vehEnd2
            // 
            resources.ApplyResources(this.n_vehEnd2, "n_vehEnd2");
            this.n_vehEnd2.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.n_vehEnd2.Name = "n_vehEnd2";
            this.n_vehEnd2.ValueChanged += new System.EventHandler(this.n_vehNum_ValueChanged);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // tb_veh2
            // 
            resources.ApplyResources(this.tb_veh2, "tb_veh2");
            this.tb_veh2.Name = "tb_veh2";
            // 
            // n_vehEnd3
            // 
            resources.ApplyResources(this.n_vehEnd3, "n_vehEnd3");
            this.n_vehEnd3.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.n_vehEnd3.Name = "n_vehEnd3";
            this.n_vehEnd3.ValueChanged += new System.EventHandler(this.n_vehNum_ValueChanged);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // tb_veh3
            // 
            resources.ApplyResources(this.tb_veh3, "tb_veh3");
            this.tb_veh3.Name = "tb_veh3";
            // 
            // n_vehEnd4
            // 
            resources.ApplyResources(this.n_vehEnd4, "n_vehEnd4");
            this.n_vehEnd4.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.n_vehEnd4.Name = "n_vehEnd4";
            this.n_vehEnd4.ValueChanged += new System.EventHandler(this.n_vehNum_ValueChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // tb_veh4
            // 
            resources.ApplyResources(this.tb_veh4, "tb_veh4");
            this.tb_veh4.Name = "tb_veh4";
            // 
            // n_vehEnd5
            // 
            resources.ApplyResources(this.n_vehEnd5, "n_vehEnd5");
            this.n_vehEnd5.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.n_vehEnd5.Name = "n_vehEnd5";
            this.n_vehEnd5.ValueChanged += new System.EventHandler(this.n_vehNum_ValueChanged);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // tb_veh5
            // 
            resources.ApplyResources(this.tb_veh5, "tb_veh5");
            this.tb_veh5.Name = "tb_veh5";
            // 
            // n_vehEnd6
            // 
            resources.ApplyResources(this.n_vehEnd6, "n_vehEnd6");
            this.n_vehEnd6.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.n_vehEnd6.Name = "n_vehEnd6";
            this.n_vehEnd6.ValueChanged += new System.EventHandler(this.n_vehNum_ValueChanged);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // tb_veh6
            // 
            resources.ApplyResources(this.tb_veh6, "tb_veh6");
            this.tb_veh6.Name = "tb_veh6";
            // 
            // n_vehEnd7
            // 
            resources.ApplyResources(this.n_vehEnd7, "n_vehEnd7");
            this.n_vehEnd7.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.n_vehEnd7.Name = "n_vehEnd7";
            this.n_vehEnd7.ValueChanged += new System.EventHandler(this.n_vehNum_ValueChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // tb_veh7
            // 
            resources.ApplyResources(this.tb_veh7, "tb_veh7");
            this.tb_veh7.Name = "tb_veh7";
            // 
            // n_vehEnd8
            // 
            resources.ApplyResources(this.n_vehEnd8, "n_vehEnd8");
            this.n_vehEnd8.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.n_vehEnd8.Name = "n_vehEnd8";
            this.n_vehEnd8.ValueChanged += new System.EventHandler(this.n_vehNum_ValueChanged);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // tb_veh8
            // 
            resources.ApplyResources(this.tb_veh8, "tb_veh8");
            this.tb_veh8.Name = "tb_veh8";
            // 
            // tbVehStart1
            // 
            resources.ApplyResources(this.tbVehStart1, "tbVehStart1");
            this.tbVehStart1.Name = "tbVehStart1";
            this.tbVehStart1.ReadOnly = true;
            // 
            // tbVehStart2
            // 
            resources.ApplyResources(this.tbVehStart2, "tbVehStart2");
            this.tbVehStart2.Name = "tbVehStart2";
            this.tbVehStart2.ReadOnly = true;
            // 
            // tbVehStart3
            // 
            resources.ApplyResources(this.tbVehStart3, "tbVehStart3");
            this.tbVehStart3.Name = "tbVehStart3";
            this.tbVehStart3.ReadOnly = true;
            // 
            // tbVehStart4
            // 
            resources.ApplyResources(this.tbVehStart4, "tbVehStart4");
            this.tbVehStart4.Name = "tbVehStart4";
            this.tbVehStart4.ReadOnly = true;
            // 
            // tbVehStart5
            // 
            resources.ApplyResources(this.tbVehStart5, "tbVehStart5");
            this.tbVehStart5.Name = "tbVehStart5";
            this.tbVehStart5.ReadOnly = true;
            // 
            // tbVehStart6
            // 
            resources.ApplyResources(this.tbVehStart6, "tbVehStart6");
            this.tbVehStart6.Name = "tbVehStart6";
            this.tbVehStart6.ReadOnly = true;
            // 
            // tbVehStart7
            // 
            resources.ApplyResources(this.tbVehStart7, "tbVehStart7");
            this.tbVehStart7.Name = "tbVehStart7";
            this.tbVehStart7.ReadOnly = true;
            // 
            // tbVehStart8
            // 
            resources.ApplyResources(this.tbVehStart8, "tbVehStart8");
            this.tbVehStart8.Name = "tbVehStart8";
            this.tbVehStart8.ReadOnly = true;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // ConfigureVehicleClassUserControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.tbVehStart8);
            this.Controls.Add(this.tbVehStart7);
            this.Controls.Add(this.tbVehStart6);
            this.Controls.Add(this.tbVehStart5);
            this.Controls.Add(this.tbVehStart4);
            this.Controls.Add(this.tbVehStart3);
            this.Controls.Add(this.tbVehStart2);
            this.Controls.Add(this.tbVehStart1);
            this.Controls.Add(this.bnOK);
            this.Controls.Add(this.bnCancel);
            this.Controls.Add(this.n_vehEnd8);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.tb_veh8);
            this.Controls.Add(this.n_vehEnd7);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.tb_veh7);
            this.Controls.Add(this.n_vehEnd6);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.tb_veh6);
            this.Controls.Add(this.n_vehEnd5);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.tb_veh5);
            this.Controls.Add(this.n_vehEnd4);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tb_veh4);
            this.Controls.Add(this.n_vehEnd3);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tb_veh3);
            this.Controls.Add(this.n_vehEnd2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tb_veh2);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.n_vehEnd1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tb_veh1);
            this.Name = "ConfigureVehicleClassUserControl";
            this.Load += new System.EventHandler(this.ConfigureVehicleClassDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.n_vehEnd1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.n_vehEnd2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.n_vehEnd3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.n_vehEnd4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.n_vehEnd5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.n_vehEnd6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.n_vehEnd7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.n_vehEnd8)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button bnOK;
        private System.Windows.Forms.Button bnCancel;
        private System.Windows.Forms.TextBox tb_veh1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown n_vehEnd1;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.NumericUpDown n_vehEnd2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tb_veh2;
        private System.Windows.Forms.NumericUpDown n_vehEnd3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tb_veh3;
        private System.Windows.Forms.NumericUpDown n_vehEnd4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tb_veh4;
        private System.Windows.Forms.NumericUpDown n_vehEnd5;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tb_veh5;
        private System.Windows.Forms.NumericUpDown n_vehEnd6;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tb_veh6;
        private System.Windows.Forms.NumericUpDown n_vehEnd7;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tb_veh7;
        private System.Windows.Forms.NumericUpDown n_vehEnd8;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox tb_veh8;
        private System.Windows.Forms.TextBox tbVehStart1;
        private System.Windows.Forms.TextBox tbVehStart2;
        private System.Windows.Forms.TextBox tbVehStart3;
        private System.Windows.Forms.TextBox tbVehStart4;
        private System.Windows.Forms.TextBox tbVehStart5;
        private System.Windows.Forms.TextBox tbVehStart6;
        private System.Windows.Forms.TextBox tbVehStart7;
        private System.Windows.Forms.TextBox tbVehStart8;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
    }
}
