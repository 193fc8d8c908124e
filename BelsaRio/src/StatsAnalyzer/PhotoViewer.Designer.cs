namespace BelsaRio.StatsAnalyzer
{
    partial class PhotoViewer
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoViewer));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.photoCtrl = new PhotoControl();
            this.comboBoxImgOptions = new System.Windows.Forms.ComboBox();
            this.labelMsg = new System.Windows.Forms.Label();
            this.buttonShowFile = new System.Windows.Forms.Button();
            this.labelKB = new System.Windows.Forms.Label();
            this.buttonTakePhoto = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.progressbar = new System.Windows.Forms.ProgressBar();
            this.cbEnableExtendedCrosshair = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.photoCtrl);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.cbEnableExtendedCrosshair);
            this.splitContainer1.Panel2.Controls.Add(this.comboBoxImgOptions);
            this.splitContainer1.Panel2.Controls.Add(this.labelMsg);
            this.splitContainer1.Panel2.Controls.Add(this.buttonShowFile);
            this.splitContainer1.Panel2.Controls.Add(this.labelKB);
            this.splitContainer1.Panel2.Controls.Add(this.buttonTakePhoto);
            this.splitContainer1.Panel2.Controls.Add(this.buttonClose);
            this.splitContainer1.Panel2.Controls.Add(this.progressbar);
            // 
            // photoCtrl
            // 
            resources.ApplyResources(this.photoCtrl, "photoCtrl");
            this.photoCtrl.Name = "photoCtrl";
            this.photoCtrl.showTargetX = false;
            // 
            // comboBoxImgOptions
            // 
            this.comboBoxImgOptions.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxImgOptions, "comboBoxImgOptions");
            this.comboBoxImgOptions.Name = "comboBoxImgOptions";
            // 
            // labelMsg
            // 
            resources.ApplyResources(this.labelMsg, "labelMsg");
            this.labelMsg.Name = "labelMsg";
            // 
            // buttonShowFile
            // 
            resources.ApplyResources(this.buttonShowFile, "buttonShowFile");
            this.buttonShowFile.Name = "buttonShowFile";
            this.buttonShowFile.UseVisualStyleBackColor = true;
            // 
            // labelKB
            // 
            resources.ApplyResources(this.labelKB, "labelKB");
            this.labelKB.Name = "labelKB";
            // 
            // buttonTakePhoto
            // 
            resources.ApplyResources(this.buttonTakePhoto, "buttonTakePhoto");
            this.buttonTakePhoto.Name = "buttonTakePhoto";
            this.buttonTakePhoto.UseVisualStyleBackColor = true;
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // progressbar
            // 
            resources.ApplyResources(this.progressbar, "progressbar");
            this.progressbar.Name = "progressbar";
            // 
            // cbEnableExtendedCrosshair
            // 
            resources.ApplyResources(this.cbEnableExtendedCrosshair, "cbEnableExtendedCrosshair");
            this.cbEnableExtendedCrosshair.Name = "cbEnableExtendedCrosshair";
            this.cbEnableExtendedCrosshair.UseVisualStyleBackColor = true;
            this.cbEnableExtendedCrosshair.CheckedChanged += new System.EventHandler(this.cbEnableExtendedCrosshair_CheckedChanged);
            // 
            // PhotoViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "PhotoViewer";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button buttonShowFile;
        private System.Windows.Forms.Label labelKB;
        private System.Windows.Forms.Button buttonTakePhoto;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.ProgressBar progressbar;
        private System.Windows.Forms.Label labelMsg;
        private System.Windows.Forms.ComboBox comboBoxImgOptions;
        private PhotoControl photoCtrl;
        private System.Windows.Forms.CheckBox cbEnableExtendedCrosshair;
    }
}
