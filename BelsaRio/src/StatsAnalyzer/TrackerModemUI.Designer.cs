namespace BelsaRio.StatsAnalyzer
{
    partial class TrackerModemUI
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrackerModemUI));
            this.groupBoxMdmCallInCfg = new System.Windows.Forms.GroupBox();
            this.updnCallInPort = new System.Windows.Forms.NumericUpDown();
            this.label71 = new System.Windows.Forms.Label();
            this.btnATCmd = new System.Windows.Forms.Button();
            this.textBoxATcmd = new System.Windows.Forms.TextBox();
            this.textBoxCmdOutput = new System.Windows.Forms.TextBox();
            this.groupBoxMdmCallOutCfg = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.updnCustNo = new System.Windows.Forms.NumericUpDown();
            this.ipbyte4 = new System.Windows.Forms.NumericUpDown();
            this.ipbyte3 = new System.Windows.Forms.NumericUpDown();
            this.ipbyte2 = new System.Windows.Forms.NumericUpDown();
            this.ipbyte1 = new System.Windows.Forms.NumericUpDown();
            this.updnCallIntervalMins = new System.Windows.Forms.NumericUpDown();
            this.label70 = new System.Windows.Forms.Label();
            this.updnServerPort = new System.Windows.Forms.NumericUpDown();
            this.label69 = new System.Windows.Forms.Label();
            this.label68 = new System.Windows.Forms.Label();
            this.groupBoxMdmOpMode = new System.Windows.Forms.GroupBox();
            this.btnSetAPN = new System.Windows.Forms.Button();
            this.btnSetCellMode = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.tbAPN = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbModemMode = new System.Windows.Forms.ComboBox();
            this.cbDiagCmds = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.labelMessage = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbtModemModeDisplayOnly = new System.Windows.Forms.ComboBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.labelSignalQ = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.groupboxATcommands = new System.Windows.Forms.GroupBox();
            this.rbEditMdmCfg = new System.Windows.Forms.RadioButton();
            this.rbLockMdmCfg = new System.Windows.Forms.RadioButton();
            this.groupBoxMdmCallInCfg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updnCallInPort)).BeginInit();
            this.groupBoxMdmCallOutCfg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updnCustNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ipbyte4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ipbyte3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ipbyte2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ipbyte1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updnCallIntervalMins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updnServerPort)).BeginInit();
            this.groupBoxMdmOpMode.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupboxATcommands.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxMdmCallInCfg
            // 
            this.groupBoxMdmCallInCfg.Controls.Add(this.updnCallInPort);
            this.groupBoxMdmCallInCfg.Controls.Add(this.label71);
            resources.ApplyResources(this.groupBoxMdmCallInCfg, "groupBoxMdmCallInCfg");
            this.groupBoxMdmCallInCfg.Name = "groupBoxMdmCallInCfg";
            this.groupBoxMdmCallInCfg.TabStop = false;
            // 
            // updnCallInPort
            // 
            resources.ApplyResources(this.updnCallInPort, "updnCallInPort");
            this.updnCallInPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.updnCallInPort.Name = "updnCallInPort";
            // 
            // label71
            // 
            resources.ApplyResources(this.label71, "label71");
            this.label71.Name = "label71";
            // 
            // btnATCmd
            // 
            resources.ApplyResources(this.btnATCmd, "btnATCmd");
            this.btnATCmd.Name = "btnATCmd";
            this.btnATCmd.UseVisualStyleBackColor = true;
            this.btnATCmd.Click += new System.EventHandler(this.btnATCmd_Click);
            // 
            // textBoxATcmd
            // 
            resources.ApplyResources(this.textBoxATcmd, "textBoxATcmd");
            this.textBoxATcmd.Name = "textBoxATcmd";
            this.textBoxATcmd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxATcmd_KeyDown);
            // 
            // textBoxCmdOutput
            // 
            resources.ApplyResources(this.textBoxCmdOutput, "textBoxCmdOutput");
            this.textBoxCmdOutput.Name = "textBoxCmdOutput";
            // 
            // groupBoxMdmCallOutCfg
            // 
            this.groupBoxMdmCallOutCfg.Controls.Add(this.label6);
            this.groupBoxMdmCallOutCfg.Controls.Add(this.updnCustNo);
            this.groupBoxMdmCallOutCfg.Controls.Add(this.ipbyte4);
            this.groupBoxMdmCallOutCfg.Controls.Add(this.ipbyte3);
            this.groupBoxMdmCallOutCfg.Controls.Add(this.ipbyte2);
            this.groupBoxMdmCallOutCfg.Controls.Add(this.ipbyte1);
            this.groupBoxMdmCallOutCfg.Controls.Add(this.updnCallIntervalMins);
            this.groupBoxMdmCallOutCfg.Controls.Add(this.label70);
            this.groupBoxMdmCallOutCfg.Controls.Add(this.updnServerPort);
            this.groupBoxMdmCallOutCfg.Controls.Add(this.label69);
            this.groupBoxMdmCallOutCfg.Controls.Add(this.label68);
            resources.ApplyResources(this.groupBoxMdmCallOutCfg, "groupBoxMdmCallOutCfg");
            this.groupBoxMdmCallOutCfg.Name = "groupBoxMdmCallOutCfg";
            this.groupBoxMdmCallOutCfg.TabStop = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // updnCustNo
            // 
            resources.ApplyResources(this.updnCustNo, "updnCustNo");
            this.updnCustNo.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.updnCustNo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updnCustNo.Name = "updnCustNo";
            this.updnCustNo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ipbyte4
            // 
            resources.ApplyResources(this.ipbyte4, "ipbyte4");
            this.ipbyte4.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.ipbyte4.Name = "ipbyte4";
            this.ipbyte4.Enter += new System.EventHandler(this.ipbyte4_Enter);
            // 
            // ipbyte3
            // 
            resources.ApplyResources(this.ipbyte3, "ipbyte3");
            this.ipbyte3.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.ipbyte3.Name = "ipbyte3";
            this.ipbyte3.Enter += new System.EventHandler(this.ipbyte3_Enter);
            // 
            // ipbyte2
            // 
            resources.ApplyResources(this.ipbyte2, "ipbyte2");
            this.ipbyte2.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.ipbyte2.Name = "ipbyte2";
            this.ipbyte2.Enter += new System.EventHandler(this.ipbyte2_Enter);
            // 
            // ipbyte1
            // 
            resources.ApplyResources(this.ipbyte1, "ipbyte1");
            this.ipbyte1.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.ipbyte1.Name = "ipbyte1";
            this.ipbyte1.Enter += new System.EventHandler(this.ipbyte1_Enter);
            // 
            // updnCallIntervalMins
            // 
            resources.ApplyResources(this.updnCallIntervalMins, "updnCallIntervalMins");
            this.updnCallIntervalMins.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.updnCallIntervalMins.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updnCallIntervalMins.Name = "updnCallIntervalMins";
            this.updnCallIntervalMins.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label70
            // 
            resources.ApplyResources(this.label70, "label70");
            this.label70.Name = "label70";
            // 
            // updnServerPort
            // 
            resources.ApplyResources(this.updnServerPort, "updnServerPort");
            this.updnServerPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.updnServerPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updnServerPort.Name = "updnServerPort";
            this.updnServerPort.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label69
            // 
            resources.ApplyResources(this.label69, "label69");
            this.label69.Name = "label69";
            // 
            // label68
            // 
            resources.ApplyResources(this.label68, "label68");
            this.label68.Name = "label68";
            // 
            // groupBoxMdmOpMode
            // 
            this.groupBoxMdmOpMode.Controls.Add(this.btnSetAPN);
            this.groupBoxMdmOpMode.Controls.Add(this.btnSetCellMode);
            this.groupBoxMdmOpMode.Controls.Add(this.label2);
            this.groupBoxMdmOpMode.Controls.Add(this.tbAPN);
            this.groupBoxMdmOpMode.Controls.Add(this.label1);
            this.groupBoxMdmOpMode.Controls.Add(this.cbModemMode);
            resources.ApplyResources(this.groupBoxMdmOpMode, "groupBoxMdmOpMode");
            this.groupBoxMdmOpMode.Name = "groupBoxMdmOpMode";
            this.groupBoxMdmOpMode.TabStop = false;
            // 
            // btnSetAPN
            // 
            resources.ApplyResources(this.btnSetAPN, "btnSetAPN");
            this.btnSetAPN.Name = "btnSetAPN";
            this.btnSetAPN.UseVisualStyleBackColor = true;
            this.btnSetAPN.Click += new System.EventHandler(this.btnSetAPN_Click);
            // 
            // btnSetCellMode
            // 
            resources.ApplyResources(this.btnSetCellMode, "btnSetCellMode");
            this.btnSetCellMode.Name = "btnSetCellMode";
            this.btnSetCellMode.UseVisualStyleBackColor = true;
            this.btnSetCellMode.Click += new System.EventHandler(this.btnApplyCellMode_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tbAPN
            // 
            resources.ApplyResources(this.tbAPN, "tbAPN");
            this.tbAPN.Name = "tbAPN";
            this.tbAPN.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbAPN_KeyDown);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbModemMode
            // 
            this.cbModemMode.FormattingEnabled = true;
            resources.ApplyResources(this.cbModemMode, "cbModemMode");
            this.cbModemMode.Name = "cbModemMode";
            // 
            // cbDiagCmds
            // 
            this.cbDiagCmds.FormattingEnabled = true;
            resources.ApplyResources(this.cbDiagCmds, "cbDiagCmds");
            this.cbDiagCmds.Name = "cbDiagCmds";
            this.cbDiagCmds.SelectedIndexChanged += new System.EventHandler(this.cbDiagCmds_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.labelMessage);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.cbtModemModeDisplayOnly);
            this.tabPage1.Controls.Add(this.groupBoxMdmCallOutCfg);
            this.tabPage1.Controls.Add(this.groupBoxMdmCallInCfg);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // labelMessage
            // 
            resources.ApplyResources(this.labelMessage, "labelMessage");
            this.labelMessage.Name = "labelMessage";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cbtModemModeDisplayOnly
            // 
            this.cbtModemModeDisplayOnly.FormattingEnabled = true;
            resources.ApplyResources(this.cbtModemModeDisplayOnly, "cbtModemModeDisplayOnly");
            this.cbtModemModeDisplayOnly.Name = "cbtModemModeDisplayOnly";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.labelSignalQ);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.groupboxATcommands);
            this.tabPage2.Controls.Add(this.rbEditMdmCfg);
            this.tabPage2.Controls.Add(this.rbLockMdmCfg);
            this.tabPage2.Controls.Add(this.groupBoxMdmOpMode);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // labelSignalQ
            // 
            resources.ApplyResources(this.labelSignalQ, "labelSignalQ");
            this.labelSignalQ.Name = "labelSignalQ";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // groupboxATcommands
            // 
            this.groupboxATcommands.Controls.Add(this.textBoxCmdOutput);
            this.groupboxATcommands.Controls.Add(this.btnATCmd);
            this.groupboxATcommands.Controls.Add(this.textBoxATcmd);
            this.groupboxATcommands.Controls.Add(this.cbDiagCmds);
            this.groupboxATcommands.Controls.Add(this.label3);
            resources.ApplyResources(this.groupboxATcommands, "groupboxATcommands");
            this.groupboxATcommands.Name = "groupboxATcommands";
            this.groupboxATcommands.TabStop = false;
            // 
            // rbEditMdmCfg
            // 
            resources.ApplyResources(this.rbEditMdmCfg, "rbEditMdmCfg");
            this.rbEditMdmCfg.Name = "rbEditMdmCfg";
            this.rbEditMdmCfg.UseVisualStyleBackColor = true;
            this.rbEditMdmCfg.CheckedChanged += new System.EventHandler(this.rbEditMdmCfg_CheckedChanged);
            // 
            // rbLockMdmCfg
            // 
            resources.ApplyResources(this.rbLockMdmCfg, "rbLockMdmCfg");
            this.rbLockMdmCfg.Checked = true;
            this.rbLockMdmCfg.Name = "rbLockMdmCfg";
            this.rbLockMdmCfg.TabStop = true;
            this.rbLockMdmCfg.UseVisualStyleBackColor = true;
            // 
            // TrackerModemUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.Name = "TrackerModemUI";
            this.groupBoxMdmCallInCfg.ResumeLayout(false);
            this.groupBoxMdmCallInCfg.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updnCallInPort)).EndInit();
            this.groupBoxMdmCallOutCfg.ResumeLayout(false);
            this.groupBoxMdmCallOutCfg.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updnCustNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ipbyte4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ipbyte3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ipbyte2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ipbyte1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updnCallIntervalMins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updnServerPort)).EndInit();
            this.groupBoxMdmOpMode.ResumeLayout(false);
            this.groupBoxMdmOpMode.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupboxATcommands.ResumeLayout(false);
            this.groupboxATcommands.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxMdmCallInCfg;
        private System.Windows.Forms.NumericUpDown updnCallInPort;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Button btnATCmd;
        private System.Windows.Forms.TextBox textBoxATcmd;
        private System.Windows.Forms.TextBox textBoxCmdOutput;
        private System.Windows.Forms.GroupBox groupBoxMdmCallOutCfg;
        private System.Windows.Forms.NumericUpDown updnCallIntervalMins;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.NumericUpDown updnServerPort;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.GroupBox groupBoxMdmOpMode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbModemMode;
        private System.Windows.Forms.NumericUpDown ipbyte4;
        private System.Windows.Forms.NumericUpDown ipbyte3;
        private System.Windows.Forms.NumericUpDown ipbyte2;
        private System.Windows.Forms.NumericUpDown ipbyte1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbAPN;
        private System.Windows.Forms.Button btnSetCellMode;
        private System.Windows.Forms.ComboBox cbDiagCmds;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnSetAPN;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.RadioButton rbEditMdmCfg;
        private System.Windows.Forms.RadioButton rbLockMdmCfg;
        private System.Windows.Forms.GroupBox groupboxATcommands;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbtModemModeDisplayOnly;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown updnCustNo;
        private System.Windows.Forms.Label labelSignalQ;
        private System.Windows.Forms.Label label7;
    }
}
