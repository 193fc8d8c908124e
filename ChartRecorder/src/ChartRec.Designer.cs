namespace ChartRecorder {
    partial class ChartRec {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartRec));
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelY = new System.Windows.Forms.Label();
            this.labelTimeStamp = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.zoomExtentButton = new System.Windows.Forms.Button();
            this.zoomInButton = new System.Windows.Forms.Button();
            this.zoomOutButton = new System.Windows.Forms.Button();
            this.hamburgerMenuButton = new System.Windows.Forms.Button();
            this.scrollDownButton = new System.Windows.Forms.Button();
            this.scrollUpButton = new System.Windows.Forms.Button();
            this.textBoxXAxisUserVal = new System.Windows.Forms.TextBox();
            this.Paper = new System.Windows.Forms.PictureBox();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            ((System.ComponentModel.ISupportInitialize)(this.Paper)).BeginInit();
            this.Paper.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Location = new System.Drawing.Point(33, 37);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(147, 14);
            this.labelTitle.TabIndex = 3;
            this.labelTitle.Text = "Radar Targets";
            // 
            // labelY
            // 
            this.labelY.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelY.BackColor = System.Drawing.SystemColors.Control;
            this.labelY.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelY.Location = new System.Drawing.Point(700, 37);
            this.labelY.Name = "labelY";
            this.labelY.Size = new System.Drawing.Size(47, 14);
            this.labelY.TabIndex = 4;
            this.labelY.Text = "Y values";
            this.labelY.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTimeStamp
            // 
            this.labelTimeStamp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTimeStamp.BackColor = System.Drawing.Color.WhiteSmoke;
            this.labelTimeStamp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTimeStamp.Location = new System.Drawing.Point(596, 37);
            this.labelTimeStamp.Name = "labelTimeStamp";
            this.labelTimeStamp.Size = new System.Drawing.Size(90, 14);
            this.labelTimeStamp.TabIndex = 5;
            this.labelTimeStamp.Text = "0.0";
            this.labelTimeStamp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // zoomExtentButton
            // 
            this.zoomExtentButton.BackColor = System.Drawing.Color.Transparent;
            this.zoomExtentButton.FlatAppearance.BorderSize = 0;
            this.zoomExtentButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.zoomExtentButton.Image = ((System.Drawing.Image)(resources.GetObject("zoomExtentButton.Image")));
            this.zoomExtentButton.Location = new System.Drawing.Point(0, 0);
            this.zoomExtentButton.Name = "zoomExtentButton";
            this.zoomExtentButton.Size = new System.Drawing.Size(27, 27);
            this.zoomExtentButton.TabIndex = 0;
            this.toolTip1.SetToolTip(this.zoomExtentButton, "View Extent");
            this.zoomExtentButton.UseVisualStyleBackColor = false;
            this.zoomExtentButton.Click += new System.EventHandler(this.zoomExtentButton_Click);
            // 
            // zoomInButton
            // 
            this.zoomInButton.BackColor = System.Drawing.Color.Transparent;
            this.zoomInButton.FlatAppearance.BorderSize = 0;
            this.zoomInButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.zoomInButton.Image = global::ChartRecorder.Properties.Resources.ZoomIn;
            this.zoomInButton.Location = new System.Drawing.Point(0, 0);
            this.zoomInButton.Name = "zoomInButton";
            this.zoomInButton.Size = new System.Drawing.Size(27, 27);
            this.zoomInButton.TabIndex = 0;
            this.toolTip1.SetToolTip(this.zoomInButton, "Zoom In");
            this.zoomInButton.UseVisualStyleBackColor = false;
            this.zoomInButton.Click += new System.EventHandler(this.zoomInButton_Click);
            // 
            // zoomOutButton
            // 
            this.zoomOutButton.BackColor = System.Drawing.Color.Transparent;
            this.zoomOutButton.FlatAppearance.BorderSize = 0;
            this.zoomOutButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.zoomOutButton.Image = global::ChartRecorder.Properties.Resources.ZoomOut;
            this.zoomOutButton.Location = new System.Drawing.Point(0, 0);
            this.zoomOutButton.Name = "zoomOutButton";
            this.zoomOutButton.Size = new System.Drawing.Size(27, 27);
            this.zoomOutButton.TabIndex = 0;
            this.toolTip1.SetToolTip(this.zoomOutButton, "Zoom Out");
            this.zoomOutButton.UseVisualStyleBackColor = false;
            this.zoomOutButton.Click += new System.EventHandler(this.zoomOutButton_Click);
            // 
            // hamburgerMenuButton
            // 
            this.hamburgerMenuButton.BackColor = System.Drawing.Color.Transparent;
            this.hamburgerMenuButton.FlatAppearance.BorderSize = 0;
            this.hamburgerMenuButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.hamburgerMenuButton.Image = global::ChartRecorder.Properties.Resources.Menu;
            this.hamburgerMenuButton.Location = new System.Drawing.Point(0, 0);
            this.hamburgerMenuButton.Name = "hamburgerMenuButton";
            this.hamburgerMenuButton.Size = new System.Drawing.Size(27, 27);
            this.hamburgerMenuButton.TabIndex = 0;
            this.toolTip1.SetToolTip(this.hamburgerMenuButton, "Menu");
            this.hamburgerMenuButton.UseVisualStyleBackColor = false;
            this.hamburgerMenuButton.Click += new System.EventHandler(this.hamburgerMenuButton_Click);
            // 
            // scrollDownButton
            // 
            this.scrollDownButton.BackColor = System.Drawing.Color.Transparent;
            this.scrollDownButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("scrollDownButton.BackgroundImage")));
            this.scrollDownButton.FlatAppearance.BorderSize = 0;
            this.scrollDownButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.scrollDownButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.scrollDownButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.scrollDownButton.Location = new System.Drawing.Point(0, 0);
            this.scrollDownButton.Name = "scrollDownButton";
            this.scrollDownButton.Size = new System.Drawing.Size(75, 23);
            this.scrollDownButton.TabIndex = 0;
            this.toolTip1.SetToolTip(this.scrollDownButton, "Scroll Down");
            this.scrollDownButton.UseVisualStyleBackColor = false;
            // 
            // scrollUpButton
            // 
            this.scrollUpButton.BackColor = System.Drawing.Color.Transparent;
            this.scrollUpButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("scrollUpButton.BackgroundImage")));
            this.scrollUpButton.FlatAppearance.BorderSize = 0;
            this.scrollUpButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.scrollUpButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.scrollUpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.scrollUpButton.Location = new System.Drawing.Point(0, 0);
            this.scrollUpButton.Name = "scrollUpButton";
            this.scrollUpButton.Size = new System.Drawing.Size(75, 23);
            this.scrollUpButton.TabIndex = 0;
            this.toolTip1.SetToolTip(this.scrollUpButton, "Scroll Up");
            this.scrollUpButton.UseVisualStyleBackColor = false;
            // 
            // textBoxXAxisUserVal
            // 
            this.textBoxXAxisUserVal.Location = new System.Drawing.Point(33, 17);
            this.textBoxXAxisUserVal.Name = "textBoxXAxisUserVal";
            this.textBoxXAxisUserVal.Size = new System.Drawing.Size(50, 20);
            this.textBoxXAxisUserVal.TabIndex = 1;
            this.textBoxXAxisUserVal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.xAxisUserVal_KeyPress);
            // 
            // Paper
            // 
            this.Paper.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Paper.BackColor = System.Drawing.Color.White;
            this.Paper.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Paper.Controls.Add(this.zoomExtentButton);
            this.Paper.Controls.Add(this.zoomInButton);
            this.Paper.Controls.Add(this.zoomOutButton);
            this.Paper.Controls.Add(this.hamburgerMenuButton);
            this.Paper.Controls.Add(this.scrollDownButton);
            this.Paper.Controls.Add(this.scrollUpButton);
            this.Paper.Location = new System.Drawing.Point(4, 55);
            this.Paper.Name = "Paper";
            this.Paper.Size = new System.Drawing.Size(727, 219);
            this.Paper.TabIndex = 1;
            this.Paper.TabStop = false;
            this.Paper.Paint += new System.Windows.Forms.PaintEventHandler(this.Paper_Paint);
            this.Paper.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Paper_MouseDown);
            this.Paper.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Paper_MouseUp);
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Location = new System.Drawing.Point(0, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 80);
            this.vScrollBar1.TabIndex = 0;
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
            // 
            // ChartRec
            // 
            this.Controls.Add(this.labelTimeStamp);
            this.Controls.Add(this.labelY);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.Paper);
            this.Controls.Add(this.textBoxXAxisUserVal);
            this.Name = "Form1";
            this.Size = new System.Drawing.Size(784, 280);
            this.Text = "Chart Recorder";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.Paper)).EndInit();
            this.Paper.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelY;
        private System.Windows.Forms.Label labelTimeStamp;
        private System.Windows.Forms.TextBox textBoxXAxisUserVal;
        private bool showHistogram;
        private bool _showRSS;
        private bool _showLaneStats;
        private int _drawThreshold;
        private bool _showFilteredPeaks;
        private System.Windows.Forms.PictureBox Paper;
        private bool _scrollDownPressed;
        private bool _scrollUpPressed;
        private bool _mouseDown;
        private int _lastMouseY;
        private bool _shouldChangeDirBasedOnSignSpeed;
        private bool _shouldUseLastOrFirstPointForHistogram;
        private bool _shouldLimitLaneWidth;
        private ushort _laneWidthLimit;
        private bool _isDirectionFlagDisabled;        
        private long plotkey;
        private float yMin;
        private int xaxis0;
        private int axisorigin_px;      // can shift to be centered on 0 for bid direction
        private bool _originatcenter;
        float xDivSize, yDivSize;
        float xIndexBig;
        float xIndexSmall;
        private bool _showXptAsFloatOnToolTip;
        float gridBot;
        float gridTop;
        System.Drawing.Color penColor;
        float PaperMargin;
        int PenBckgndWidth;
        private bool _drawMarker;
        private bool _drawXscale;
        int tickTime;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.ToolTip toolTip1;

        LaneSetupFrm lanesetup;

        string errorstrline1, errorstrline2, userMessageStr;
        int userMessageDurationMS;
        AnimateStringDisplay animateStrDisp;
        float yaxisMinSave;
        int mouseRightClickAtXloc;
        System.Drawing.PointF ptf;
        System.Diagnostics.Stopwatch userMsgStopwatch = new System.Diagnostics.Stopwatch();
        private System.Windows.Forms.Button zoomExtentButton;
        private System.Windows.Forms.Button zoomInButton;
        private System.Windows.Forms.Button zoomOutButton;
        private System.Windows.Forms.Button hamburgerMenuButton;
        private System.Windows.Forms.Button scrollUpButton;
        private System.Windows.Forms.Button scrollDownButton;
        private System.Windows.Forms.VScrollBar vScrollBar1;
    }
}
