namespace BelsaRio.StatsAnalyzer
{
    partial class BikeTrackWizard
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BikeTrackWizard));
            this.wiz = new Gui.Wizard.Wizard();
            this.wizPgPrepBGC = new Gui.Wizard.WizardPage();
            this.radioButtonLeftToRight = new System.Windows.Forms.RadioButton();
            this.radioButtonRightToLeft = new System.Windows.Forms.RadioButton();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label20 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxRadarAlignment = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.cbRadarSecure = new System.Windows.Forms.CheckBox();
            this.cbClearInFrontOfRadar = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.wizPgPreCheck = new Gui.Wizard.WizardPage();
            this.picBoxCheckTC = new System.Windows.Forms.PictureBox();
            this.picBoxCheckST = new System.Windows.Forms.PictureBox();
            this.cbUnits = new System.Windows.Forms.ComboBox();
            this.btnSetUnits = new System.Windows.Forms.Button();
            this.btnSetClk = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.cbUnitsOK = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.cbClkOk = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.labelTime = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.wizPgStart = new Gui.Wizard.WizardPage();
            this.infoPg = new Gui.Wizard.InfoPage();
            this.wizPgFinish = new Gui.Wizard.WizardPage();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.wizPgLanes = new Gui.Wizard.WizardPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.rangePlotCtrl = new BelsaRio.StatsAnalyzer.RangePlotControl();
            this.wizPgBGC = new Gui.Wizard.WizardPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.labelBGCMessage = new System.Windows.Forms.Label();
            this.progressBarBGC = new System.Windows.Forms.ProgressBar();
            this.label11 = new System.Windows.Forms.Label();
            this.rangePlotCtrlBGC = new BelsaRio.StatsAnalyzer.RangePlotControl();
            this.rbBiDirLanesYes = new System.Windows.Forms.RadioButton();
            this.rbBiDirLanesNo = new System.Windows.Forms.RadioButton();
            this.label22 = new System.Windows.Forms.Label();
            this.rbRejectOutsideLanesYes = new System.Windows.Forms.RadioButton();
            this.rbRejectOutsideLanesNo = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.rbAllowMultipleVehPerLane = new System.Windows.Forms.RadioButton();
            this.rbDisallowMultipleVehPerLane = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.wiz.SuspendLayout();
            this.wizPgPrepBGC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.wizPgPreCheck.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxCheckTC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxCheckST)).BeginInit();
            this.wizPgStart.SuspendLayout();
            this.wizPgFinish.SuspendLayout();
            this.wizPgLanes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.wizPgBGC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // wiz
            // 
            this.wiz.Controls.Add(this.wizPgLanes);
            this.wiz.Controls.Add(this.wizPgBGC);
            this.wiz.Controls.Add(this.wizPgPrepBGC);
            this.wiz.Controls.Add(this.wizPgPreCheck);
            this.wiz.Controls.Add(this.wizPgStart);
            this.wiz.Controls.Add(this.wizPgFinish);
            this.wiz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wiz.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wiz.Location = new System.Drawing.Point(0, 0);
            this.wiz.Name = "wiz";
            this.wiz.Pages.AddRange(new Gui.Wizard.WizardPage[] {
            this.wizPgStart,
            this.wizPgPreCheck,
            this.wizPgPrepBGC,
            this.wizPgBGC,
            this.wizPgLanes,
            this.wizPgFinish});
            this.wiz.Size = new System.Drawing.Size(767, 626);
            this.wiz.TabIndex = 1;
            // 
            // wizPgPrepBGC
            // 
            this.wizPgPrepBGC.Controls.Add(this.radioButtonLeftToRight);
            this.wizPgPrepBGC.Controls.Add(this.radioButtonRightToLeft);
            this.wizPgPrepBGC.Controls.Add(this.pictureBox3);
            this.wizPgPrepBGC.Controls.Add(this.pictureBox2);
            this.wizPgPrepBGC.Controls.Add(this.label20);
            this.wizPgPrepBGC.Controls.Add(this.pictureBox1);
            this.wizPgPrepBGC.Controls.Add(this.label1);
            this.wizPgPrepBGC.Controls.Add(this.checkBoxRadarAlignment);
            this.wizPgPrepBGC.Controls.Add(this.label10);
            this.wizPgPrepBGC.Controls.Add(this.label9);
            this.wizPgPrepBGC.Controls.Add(this.cbRadarSecure);
            this.wizPgPrepBGC.Controls.Add(this.cbClearInFrontOfRadar);
            this.wizPgPrepBGC.Controls.Add(this.label8);
            this.wizPgPrepBGC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizPgPrepBGC.IsFinishPage = false;
            this.wizPgPrepBGC.Location = new System.Drawing.Point(0, 0);
            this.wizPgPrepBGC.Name = "wizPgPrepBGC";
            this.wizPgPrepBGC.Size = new System.Drawing.Size(767, 578);
            this.wizPgPrepBGC.TabIndex = 5;
            // 
            // radioButtonLeftToRight
            // 
            this.radioButtonLeftToRight.AutoSize = true;
            this.radioButtonLeftToRight.Location = new System.Drawing.Point(45, 445);
            this.radioButtonLeftToRight.Name = "radioButtonLeftToRight";
            this.radioButtonLeftToRight.Size = new System.Drawing.Size(89, 17);
            this.radioButtonLeftToRight.TabIndex = 22;
            this.radioButtonLeftToRight.TabStop = true;
            this.radioButtonLeftToRight.Text = "Left-To-Right";
            this.radioButtonLeftToRight.UseVisualStyleBackColor = true;
            // 
            // radioButtonRightToLeft
            // 
            this.radioButtonRightToLeft.AutoSize = true;
            this.radioButtonRightToLeft.Location = new System.Drawing.Point(429, 445);
            this.radioButtonRightToLeft.Name = "radioButtonRightToLeft";
            this.radioButtonRightToLeft.Size = new System.Drawing.Size(89, 17);
            this.radioButtonRightToLeft.TabIndex = 21;
            this.radioButtonRightToLeft.TabStop = true;
            this.radioButtonRightToLeft.Text = "Right-To-Left";
            this.radioButtonRightToLeft.UseVisualStyleBackColor = true;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::BelsaRio.StatsAnalyzer.Properties.Resources.RadarAngleImage_LeftToRight;
            this.pictureBox3.Location = new System.Drawing.Point(45, 468);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(183, 107);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 20;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::BelsaRio.StatsAnalyzer.Properties.Resources.RadarAngleImage_RightToLeft;
            this.pictureBox2.Location = new System.Drawing.Point(413, 468);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(183, 107);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 19;
            this.pictureBox2.TabStop = false;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(17, 408);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(362, 19);
            this.label20.TabIndex = 17;
            this.label20.Text = "Are incoming bicycles traveling from left-to-right?";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::BelsaRio.StatsAnalyzer.Properties.Resources.RadarAngleImage_AnglePosition;
            this.pictureBox1.Location = new System.Drawing.Point(429, 210);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(320, 100);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 16;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(22, 188);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(487, 19);
            this.label1.TabIndex = 15;
            this.label1.Text = "The radar must be aligned 45 degrees to the direction of the traffic.";
            // 
            // checkBoxRadarAlignment
            // 
            this.checkBoxRadarAlignment.AutoSize = true;
            this.checkBoxRadarAlignment.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxRadarAlignment.Location = new System.Drawing.Point(43, 228);
            this.checkBoxRadarAlignment.Name = "checkBoxRadarAlignment";
            this.checkBoxRadarAlignment.Size = new System.Drawing.Size(211, 23);
            this.checkBoxRadarAlignment.TabIndex = 14;
            this.checkBoxRadarAlignment.Text = "Radar is aligned correctly.";
            this.checkBoxRadarAlignment.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(21, 284);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(402, 57);
            this.label10.TabIndex = 13;
            this.label10.Text = "The radar must have a clear view of the road. \r\nIf you have blocked the closest l" +
    "ane, please allow traffic\r\nback on it if possible.";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(22, 72);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(397, 57);
            this.label9.TabIndex = 12;
            this.label9.Text = "Radar will now learn the background clutter.\r\nIt\'s very important that radar be s" +
    "ecured and not move\r\nafter this step is complete.";
            // 
            // cbRadarSecure
            // 
            this.cbRadarSecure.AutoSize = true;
            this.cbRadarSecure.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbRadarSecure.Location = new System.Drawing.Point(45, 142);
            this.cbRadarSecure.Name = "cbRadarSecure";
            this.cbRadarSecure.Size = new System.Drawing.Size(571, 23);
            this.cbRadarSecure.TabIndex = 11;
            this.cbRadarSecure.Text = "Radar is secured to pole, tube clamps are tight and radar will not move now.";
            this.cbRadarSecure.UseVisualStyleBackColor = true;
            // 
            // cbClearInFrontOfRadar
            // 
            this.cbClearInFrontOfRadar.AutoSize = true;
            this.cbClearInFrontOfRadar.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbClearInFrontOfRadar.Location = new System.Drawing.Point(43, 357);
            this.cbClearInFrontOfRadar.Name = "cbClearInFrontOfRadar";
            this.cbClearInFrontOfRadar.Size = new System.Drawing.Size(238, 23);
            this.cbClearInFrontOfRadar.TabIndex = 11;
            this.cbClearInFrontOfRadar.Text = "Area in front of radar is clear.";
            this.cbClearInFrontOfRadar.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(20, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(432, 25);
            this.label8.TabIndex = 10;
            this.label8.Text = "Step 2: Prepare to Adust Background Clutter";
            // 
            // wizPgPreCheck
            // 
            this.wizPgPreCheck.Controls.Add(this.picBoxCheckTC);
            this.wizPgPreCheck.Controls.Add(this.picBoxCheckST);
            this.wizPgPreCheck.Controls.Add(this.cbUnits);
            this.wizPgPreCheck.Controls.Add(this.btnSetUnits);
            this.wizPgPreCheck.Controls.Add(this.btnSetClk);
            this.wizPgPreCheck.Controls.Add(this.label17);
            this.wizPgPreCheck.Controls.Add(this.label19);
            this.wizPgPreCheck.Controls.Add(this.cbUnitsOK);
            this.wizPgPreCheck.Controls.Add(this.label15);
            this.wizPgPreCheck.Controls.Add(this.cbClkOk);
            this.wizPgPreCheck.Controls.Add(this.label14);
            this.wizPgPreCheck.Controls.Add(this.labelTime);
            this.wizPgPreCheck.Controls.Add(this.label13);
            this.wizPgPreCheck.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizPgPreCheck.IsFinishPage = false;
            this.wizPgPreCheck.Location = new System.Drawing.Point(0, 0);
            this.wizPgPreCheck.Name = "wizPgPreCheck";
            this.wizPgPreCheck.Size = new System.Drawing.Size(767, 578);
            this.wizPgPreCheck.TabIndex = 7;
            // 
            // picBoxCheckTC
            // 
            this.picBoxCheckTC.Image = global::BelsaRio.StatsAnalyzer.Properties.Resources.checkFixed;
            this.picBoxCheckTC.Location = new System.Drawing.Point(404, 285);
            this.picBoxCheckTC.Name = "picBoxCheckTC";
            this.picBoxCheckTC.Size = new System.Drawing.Size(88, 30);
            this.picBoxCheckTC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBoxCheckTC.TabIndex = 11;
            this.picBoxCheckTC.TabStop = false;
            // 
            // picBoxCheckST
            // 
            this.picBoxCheckST.Image = global::BelsaRio.StatsAnalyzer.Properties.Resources.check;
            this.picBoxCheckST.Location = new System.Drawing.Point(254, 246);
            this.picBoxCheckST.Name = "picBoxCheckST";
            this.picBoxCheckST.Size = new System.Drawing.Size(88, 30);
            this.picBoxCheckST.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBoxCheckST.TabIndex = 11;
            this.picBoxCheckST.TabStop = false;
            // 
            // cbUnits
            // 
            this.cbUnits.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbUnits.FormattingEnabled = true;
            this.cbUnits.Location = new System.Drawing.Point(152, 158);
            this.cbUnits.Name = "cbUnits";
            this.cbUnits.Size = new System.Drawing.Size(121, 27);
            this.cbUnits.TabIndex = 9;
            // 
            // btnSetUnits
            // 
            this.btnSetUnits.Location = new System.Drawing.Point(279, 158);
            this.btnSetUnits.Name = "btnSetUnits";
            this.btnSetUnits.Size = new System.Drawing.Size(103, 27);
            this.btnSetUnits.TabIndex = 8;
            this.btnSetUnits.Text = "Set Units";
            this.btnSetUnits.UseVisualStyleBackColor = true;
            this.btnSetUnits.Click += new System.EventHandler(this.BtnSetUnits_Click);
            // 
            // btnSetClk
            // 
            this.btnSetClk.Location = new System.Drawing.Point(158, 88);
            this.btnSetClk.Name = "btnSetClk";
            this.btnSetClk.Size = new System.Drawing.Size(150, 23);
            this.btnSetClk.TabIndex = 7;
            this.btnSetClk.Text = "Set Radar Clock from PC";
            this.btnSetClk.UseVisualStyleBackColor = true;
            this.btnSetClk.Click += new System.EventHandler(this.BtnSetClk_Click);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(49, 257);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(199, 19);
            this.label17.TabIndex = 6;
            this.label17.Text = "Check Sensitivity at 100%:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(49, 296);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(349, 19);
            this.label19.TabIndex = 5;
            this.label19.Text = "Check Background Clutter Time Constant Is OK:";
            // 
            // cbUnitsOK
            // 
            this.cbUnitsOK.AutoSize = true;
            this.cbUnitsOK.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbUnitsOK.Location = new System.Drawing.Point(24, 202);
            this.cbUnitsOK.Name = "cbUnitsOK";
            this.cbUnitsOK.Size = new System.Drawing.Size(150, 23);
            this.cbUnitsOK.TabIndex = 4;
            this.cbUnitsOK.Text = "Units Are Correct";
            this.cbUnitsOK.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(49, 161);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(97, 19);
            this.label15.TabIndex = 3;
            this.label15.Text = "Radar Units:";
            // 
            // cbClkOk
            // 
            this.cbClkOk.AutoSize = true;
            this.cbClkOk.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbClkOk.Location = new System.Drawing.Point(24, 120);
            this.cbClkOk.Name = "cbClkOk";
            this.cbClkOk.Size = new System.Drawing.Size(190, 23);
            this.cbClkOk.TabIndex = 2;
            this.cbClkOk.Text = "Radar Clock is Correct:";
            this.cbClkOk.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(19, 15);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(180, 25);
            this.label14.TabIndex = 1;
            this.label14.Text = "Step 1: Pre Check";
            // 
            // labelTime
            // 
            this.labelTime.AutoSize = true;
            this.labelTime.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTime.Location = new System.Drawing.Point(154, 66);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new System.Drawing.Size(117, 19);
            this.labelTime.TabIndex = 0;
            this.labelTime.Text = "------------------";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(49, 66);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(99, 19);
            this.label13.TabIndex = 0;
            this.label13.Text = "Radar Clock:";
            // 
            // wizPgStart
            // 
            this.wizPgStart.Controls.Add(this.infoPg);
            this.wizPgStart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizPgStart.IsFinishPage = false;
            this.wizPgStart.Location = new System.Drawing.Point(0, 0);
            this.wizPgStart.Name = "wizPgStart";
            this.wizPgStart.Size = new System.Drawing.Size(767, 578);
            this.wizPgStart.TabIndex = 1;
            // 
            // infoPg
            // 
            this.infoPg.BackColor = System.Drawing.Color.White;
            this.infoPg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoPg.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.infoPg.Image = ((System.Drawing.Image)(resources.GetObject("infoPg.Image")));
            this.infoPg.Location = new System.Drawing.Point(0, 0);
            this.infoPg.Name = "infoPg";
            this.infoPg.PageText = resources.GetString("infoPg.PageText");
            this.infoPg.PageTitle = "Welcome to the BikeTrack Setup Wizard";
            this.infoPg.Size = new System.Drawing.Size(767, 578);
            this.infoPg.TabIndex = 0;
            // 
            // wizPgFinish
            // 
            this.wizPgFinish.Controls.Add(this.label4);
            this.wizPgFinish.Controls.Add(this.label3);
            this.wizPgFinish.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizPgFinish.IsFinishPage = true;
            this.wizPgFinish.Location = new System.Drawing.Point(0, 0);
            this.wizPgFinish.Name = "wizPgFinish";
            this.wizPgFinish.Size = new System.Drawing.Size(767, 578);
            this.wizPgFinish.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(147, 241);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(374, 38);
            this.label4.TabIndex = 18;
            this.label4.Text = "Click on the Finish button and then BikeTrack Setup\r\ntab to review and adjust othe" +
    "r configuration items.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(146, 204);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(480, 25);
            this.label3.TabIndex = 17;
            this.label3.Text = "Congratulations. The BikeTrack setup is complete.";
            // 
            // wizPgLanes
            // 
            this.wizPgLanes.Controls.Add(this.splitContainer1);
            this.wizPgLanes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizPgLanes.IsFinishPage = false;
            this.wizPgLanes.Location = new System.Drawing.Point(0, 0);
            this.wizPgLanes.Name = "wizPgLanes";
            this.wizPgLanes.Size = new System.Drawing.Size(767, 578);
            this.wizPgLanes.TabIndex = 6;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.buttonHelp);
            this.splitContainer1.Panel1.Controls.Add(this.label12);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.rangePlotCtrl);
            this.splitContainer1.Size = new System.Drawing.Size(767, 578);
            this.splitContainer1.SplitterDistance = 49;
            this.splitContainer1.TabIndex = 18;
            // 
            // buttonHelp
            // 
            this.buttonHelp.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonHelp.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonHelp.Location = new System.Drawing.Point(216, 11);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(55, 23);
            this.buttonHelp.TabIndex = 70;
            this.buttonHelp.Text = "Help";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.Click += new System.EventHandler(this.ButtonHelp_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(3, 9);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(207, 25);
            this.label12.TabIndex = 16;
            this.label12.Text = "Step 4:  Setup Lanes";
            // 
            // rangePlotCtrl
            // 
            this.rangePlotCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rangePlotCtrl.Location = new System.Drawing.Point(0, 0);
            this.rangePlotCtrl.Name = "rangePlotCtrl";
            this.rangePlotCtrl.OriginAtCenter = false;
            this.rangePlotCtrl.packetRateUsec = 0;
            this.rangePlotCtrl.Size = new System.Drawing.Size(767, 525);
            this.rangePlotCtrl.TabIndex = 17;
            // 
            // wizPgBGC
            // 
            this.wizPgBGC.Controls.Add(this.splitContainer2);
            this.wizPgBGC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizPgBGC.IsFinishPage = false;
            this.wizPgBGC.Location = new System.Drawing.Point(0, 0);
            this.wizPgBGC.Name = "wizPgBGC";
            this.wizPgBGC.Size = new System.Drawing.Size(767, 578);
            this.wizPgBGC.TabIndex = 3;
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
            this.splitContainer2.Panel1.Controls.Add(this.labelBGCMessage);
            this.splitContainer2.Panel1.Controls.Add(this.progressBarBGC);
            this.splitContainer2.Panel1.Controls.Add(this.label11);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.rangePlotCtrlBGC);
            this.splitContainer2.Size = new System.Drawing.Size(767, 578);
            this.splitContainer2.SplitterDistance = 100;
            this.splitContainer2.TabIndex = 17;
            // 
            // labelBGCMessage
            // 
            this.labelBGCMessage.AutoSize = true;
            this.labelBGCMessage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBGCMessage.Location = new System.Drawing.Point(5, 65);
            this.labelBGCMessage.Name = "labelBGCMessage";
            this.labelBGCMessage.Size = new System.Drawing.Size(258, 13);
            this.labelBGCMessage.TabIndex = 17;
            this.labelBGCMessage.Text = "Starting Background Clutter Compensation...";
            // 
            // progressBarBGC
            // 
            this.progressBarBGC.Location = new System.Drawing.Point(8, 39);
            this.progressBarBGC.Maximum = 30;
            this.progressBarBGC.Name = "progressBarBGC";
            this.progressBarBGC.Size = new System.Drawing.Size(364, 23);
            this.progressBarBGC.TabIndex = 16;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(3, 11);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(381, 25);
            this.label11.TabIndex = 15;
            this.label11.Text = "Step 3:  Autoadjust Background Clutter";
            // 
            // rangePlotCtrlBGC
            // 
            this.rangePlotCtrlBGC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rangePlotCtrlBGC.Location = new System.Drawing.Point(0, 0);
            this.rangePlotCtrlBGC.Name = "rangePlotCtrlBGC";
            this.rangePlotCtrlBGC.OriginAtCenter = false;
            this.rangePlotCtrlBGC.packetRateUsec = 0;
            this.rangePlotCtrlBGC.Size = new System.Drawing.Size(767, 474);
            this.rangePlotCtrlBGC.TabIndex = 0;
            // 
            // rbBiDirLanesYes
            // 
            this.rbBiDirLanesYes.AutoSize = true;
            this.rbBiDirLanesYes.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbBiDirLanesYes.Location = new System.Drawing.Point(47, 26);
            this.rbBiDirLanesYes.Name = "rbBiDirLanesYes";
            this.rbBiDirLanesYes.Size = new System.Drawing.Size(52, 23);
            this.rbBiDirLanesYes.TabIndex = 19;
            this.rbBiDirLanesYes.TabStop = true;
            this.rbBiDirLanesYes.Text = "Yes";
            this.rbBiDirLanesYes.UseVisualStyleBackColor = true;
            // 
            // rbBiDirLanesNo
            // 
            this.rbBiDirLanesNo.AutoSize = true;
            this.rbBiDirLanesNo.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbBiDirLanesNo.Location = new System.Drawing.Point(47, 55);
            this.rbBiDirLanesNo.Name = "rbBiDirLanesNo";
            this.rbBiDirLanesNo.Size = new System.Drawing.Size(47, 23);
            this.rbBiDirLanesNo.TabIndex = 18;
            this.rbBiDirLanesNo.TabStop = true;
            this.rbBiDirLanesNo.Text = "No";
            this.rbBiDirLanesNo.UseVisualStyleBackColor = true;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(105, 31);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(82, 16);
            this.label22.TabIndex = 21;
            // 
            // rbRejectOutsideLanesYes
            // 
            this.rbRejectOutsideLanesYes.AutoSize = true;
            this.rbRejectOutsideLanesYes.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbRejectOutsideLanesYes.Location = new System.Drawing.Point(47, 36);
            this.rbRejectOutsideLanesYes.Name = "rbRejectOutsideLanesYes";
            this.rbRejectOutsideLanesYes.Size = new System.Drawing.Size(52, 23);
            this.rbRejectOutsideLanesYes.TabIndex = 19;
            this.rbRejectOutsideLanesYes.TabStop = true;
            this.rbRejectOutsideLanesYes.Text = "Yes";
            this.rbRejectOutsideLanesYes.UseVisualStyleBackColor = true;
            // 
            // rbRejectOutsideLanesNo
            // 
            this.rbRejectOutsideLanesNo.AutoSize = true;
            this.rbRejectOutsideLanesNo.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbRejectOutsideLanesNo.Location = new System.Drawing.Point(47, 65);
            this.rbRejectOutsideLanesNo.Name = "rbRejectOutsideLanesNo";
            this.rbRejectOutsideLanesNo.Size = new System.Drawing.Size(47, 23);
            this.rbRejectOutsideLanesNo.TabIndex = 18;
            this.rbRejectOutsideLanesNo.TabStop = true;
            this.rbRejectOutsideLanesNo.Text = "No";
            this.rbRejectOutsideLanesNo.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(105, 70);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(179, 16);
            this.label7.TabIndex = 21;
            // 
            // rbAllowMultipleVehPerLane
            // 
            this.rbAllowMultipleVehPerLane.AutoSize = true;
            this.rbAllowMultipleVehPerLane.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbAllowMultipleVehPerLane.Location = new System.Drawing.Point(47, 36);
            this.rbAllowMultipleVehPerLane.Name = "rbAllowMultipleVehPerLane";
            this.rbAllowMultipleVehPerLane.Size = new System.Drawing.Size(52, 23);
            this.rbAllowMultipleVehPerLane.TabIndex = 19;
            this.rbAllowMultipleVehPerLane.TabStop = true;
            this.rbAllowMultipleVehPerLane.Text = "Yes";
            this.rbAllowMultipleVehPerLane.UseVisualStyleBackColor = true;
            // 
            // rbDisallowMultipleVehPerLane
            // 
            this.rbDisallowMultipleVehPerLane.AutoSize = true;
            this.rbDisallowMultipleVehPerLane.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbDisallowMultipleVehPerLane.Location = new System.Drawing.Point(47, 65);
            this.rbDisallowMultipleVehPerLane.Name = "rbDisallowMultipleVehPerLane";
            this.rbDisallowMultipleVehPerLane.Size = new System.Drawing.Size(47, 23);
            this.rbDisallowMultipleVehPerLane.TabIndex = 18;
            this.rbDisallowMultipleVehPerLane.TabStop = true;
            this.rbDisallowMultipleVehPerLane.Text = "No";
            this.rbDisallowMultipleVehPerLane.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(105, 41);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(179, 16);
            this.label6.TabIndex = 21;
            // 
            // BikeTrackWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wiz);
            this.Name = "BikeTrackWizard";
            this.Size = new System.Drawing.Size(767, 626);
            this.Load += new System.EventHandler(this.BikeTrackWizard_Load);
            this.wiz.ResumeLayout(false);
            this.wizPgPrepBGC.ResumeLayout(false);
            this.wizPgPrepBGC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.wizPgPreCheck.ResumeLayout(false);
            this.wizPgPreCheck.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxCheckTC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxCheckST)).EndInit();
            this.wizPgStart.ResumeLayout(false);
            this.wizPgFinish.ResumeLayout(false);
            this.wizPgFinish.PerformLayout();
            this.wizPgLanes.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.wizPgBGC.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Gui.Wizard.Wizard wiz;
        private RangePlotControl rangePlotCtrl;
        private RangePlotControl rangePlotCtrlBGC;
        private System.Windows.Forms.PictureBox picBoxCheckTC;
        private System.Windows.Forms.PictureBox picBoxCheckST;
        private System.Windows.Forms.ComboBox cbUnits;
        private System.Windows.Forms.Button btnSetUnits;
        private System.Windows.Forms.Button btnSetClk;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.CheckBox cbUnitsOK;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckBox cbClkOk;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label labelTime;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox cbRadarSecure;
        private System.Windows.Forms.CheckBox cbClearInFrontOfRadar;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ProgressBar progressBarBGC;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxRadarAlignment;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Gui.Wizard.WizardPage wizPgLanes;
        private Gui.Wizard.WizardPage wizPgBGC;
        private Gui.Wizard.WizardPage wizPgPrepBGC;
        private Gui.Wizard.WizardPage wizPgFinish;
        private Gui.Wizard.WizardPage wizPgStart;
        private Gui.Wizard.WizardPage wizPgPreCheck;
        private Gui.Wizard.InfoPage infoPg;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rbBiDirLanesYes;
        private System.Windows.Forms.RadioButton rbBiDirLanesNo;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.RadioButton rbRejectOutsideLanesYes;
        private System.Windows.Forms.RadioButton rbRejectOutsideLanesNo;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.RadioButton rbAllowMultipleVehPerLane;
        private System.Windows.Forms.RadioButton rbDisallowMultipleVehPerLane;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Label labelBGCMessage;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.RadioButton radioButtonLeftToRight;
        private System.Windows.Forms.RadioButton radioButtonRightToLeft;
    }
}
