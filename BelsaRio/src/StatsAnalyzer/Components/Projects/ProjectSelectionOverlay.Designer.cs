namespace BelsaRio.StatsAnalyzer.Components.Projects
{
    partial class ProjectSelectionOverlay
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectSelectionOverlay));
            DevExpress.XtraBars.Docking2010.WindowsUIButtonImageOptions windowsUIButtonImageOptions1 = new DevExpress.XtraBars.Docking2010.WindowsUIButtonImageOptions();
            DevExpress.XtraBars.Docking2010.WindowsUIButtonImageOptions windowsUIButtonImageOptions2 = new DevExpress.XtraBars.Docking2010.WindowsUIButtonImageOptions();
            DevExpress.XtraBars.Docking2010.WindowsUIButtonImageOptions windowsUIButtonImageOptions3 = new DevExpress.XtraBars.Docking2010.WindowsUIButtonImageOptions();
            this.openProjectImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.deleteProjectImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.favoriteButtonImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.OverlayButtonManager = new DevExpress.XtraBars.Docking2010.WindowsUIButtonPanel();
            this.NotFavoriteImage = new System.Windows.Forms.PictureBox();
            this.FavoriteImageHover = new System.Windows.Forms.PictureBox();
            this.FavoritedImage = new System.Windows.Forms.PictureBox();
            this.imageCollection4 = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.openProjectImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteProjectImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.favoriteButtonImageCollection)).BeginInit();
            this.OverlayButtonManager.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NotFavoriteImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FavoriteImageHover)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FavoritedImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection4)).BeginInit();
            this.SuspendLayout();
            // 
            // openProjectImageCollection
            // 
            this.openProjectImageCollection.ImageSize = new System.Drawing.Size(32, 32);
            this.openProjectImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("openProjectImageCollection.ImageStream")));
            this.openProjectImageCollection.Images.SetKeyName(0, "open_off_32bit_48x48.png");
            this.openProjectImageCollection.Images.SetKeyName(1, "open_on_1C_32bit_48x48.png");
            this.openProjectImageCollection.Images.SetKeyName(2, "32bit_32x32__0003_open-on.png");
            this.openProjectImageCollection.Images.SetKeyName(3, "32bit_32x32__0004_open-off.png");
            // 
            // deleteProjectImageCollection
            // 
            this.deleteProjectImageCollection.ImageSize = new System.Drawing.Size(32, 32);
            this.deleteProjectImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("deleteProjectImageCollection.ImageStream")));
            this.deleteProjectImageCollection.Images.SetKeyName(0, "32bit_48x48__0002_delete-off_v2.png");
            this.deleteProjectImageCollection.Images.SetKeyName(1, "delete_on_32bit_48x48.png");
            this.deleteProjectImageCollection.Images.SetKeyName(2, "32bit_32x32__0002_delete-off.png");
            this.deleteProjectImageCollection.Images.SetKeyName(3, "32bit_32x32__0001_delete-on.png");
            // 
            // favoriteButtonImageCollection
            // 
            this.favoriteButtonImageCollection.ImageSize = new System.Drawing.Size(32, 32);
            this.favoriteButtonImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("favoriteButtonImageCollection.ImageStream")));
            this.favoriteButtonImageCollection.Images.SetKeyName(0, "Favorite_unselected.png");
            this.favoriteButtonImageCollection.Images.SetKeyName(1, "Favorite_Selected.png");
            // 
            // OverlayButtonManager
            // 
            this.OverlayButtonManager.AppearanceButton.Normal.Image = ((System.Drawing.Image)(resources.GetObject("OverlayButtonManager.AppearanceButton.Normal.Image")));
            this.OverlayButtonManager.AppearanceButton.Normal.Options.UseImage = true;
            this.OverlayButtonManager.BackColor = System.Drawing.SystemColors.HotTrack;
            this.OverlayButtonManager.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.OverlayButtonManager.ButtonInterval = 50;
            windowsUIButtonImageOptions1.Glyphs = this.openProjectImageCollection;
            windowsUIButtonImageOptions2.Glyphs = this.deleteProjectImageCollection;
            windowsUIButtonImageOptions3.Glyphs = this.favoriteButtonImageCollection;
            this.OverlayButtonManager.Buttons.AddRange(new DevExpress.XtraEditors.ButtonPanel.IBaseButton[] {
            new DevExpress.XtraBars.Docking2010.WindowsUIButton("Open", true, windowsUIButtonImageOptions1, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", -1, true, null, true, false, true, null, -1, false),
            new DevExpress.XtraBars.Docking2010.WindowsUIButton("Delete", true, windowsUIButtonImageOptions2, DevExpress.XtraBars.Docking2010.ButtonStyle.PushButton, "", -1, true, null, true, false, true, null, -1, false),
            new DevExpress.XtraBars.Docking2010.WindowsUIButton("Favorite", true, windowsUIButtonImageOptions3, DevExpress.XtraBars.Docking2010.ButtonStyle.CheckButton, "", -1, true, null, true, false, false, null, -1, false)});
            this.OverlayButtonManager.Controls.Add(this.NotFavoriteImage);
            this.OverlayButtonManager.Controls.Add(this.FavoriteImageHover);
            this.OverlayButtonManager.Controls.Add(this.FavoritedImage);
            this.OverlayButtonManager.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OverlayButtonManager.ForeColor = System.Drawing.SystemColors.ControlText;
            this.OverlayButtonManager.Location = new System.Drawing.Point(0, 0);
            this.OverlayButtonManager.Margin = new System.Windows.Forms.Padding(2);
            this.OverlayButtonManager.Name = "OverlayButtonManager";
            this.OverlayButtonManager.Size = new System.Drawing.Size(253, 117);
            this.OverlayButtonManager.TabIndex = 0;
            this.OverlayButtonManager.Text = "windowsUIButtonPanel1";
            this.OverlayButtonManager.UseButtonBackgroundImages = false;
            this.OverlayButtonManager.ButtonClick += new DevExpress.XtraBars.Docking2010.ButtonEventHandler(this.OverlayButtonManager_ButtonClick);
            // 
            // NotFavoriteImage
            // 
            this.NotFavoriteImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.NotFavoriteImage.BackColor = System.Drawing.Color.Transparent;
            this.NotFavoriteImage.Image = global::BelsaRio.StatsAnalyzer.Properties.Resources.favorite_unselected1;
            this.NotFavoriteImage.Location = new System.Drawing.Point(219, 3);
            this.NotFavoriteImage.Margin = new System.Windows.Forms.Padding(2);
            this.NotFavoriteImage.Name = "NotFavoriteImage";
            this.NotFavoriteImage.Size = new System.Drawing.Size(32, 32);
            this.NotFavoriteImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.NotFavoriteImage.TabIndex = 3;
            this.NotFavoriteImage.TabStop = false;
            this.NotFavoriteImage.MouseEnter += new System.EventHandler(this.NotFavoriteImage_MouseEnter);
            // 
            // FavoriteImageHover
            // 
            this.FavoriteImageHover.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FavoriteImageHover.BackColor = System.Drawing.Color.Transparent;
            this.FavoriteImageHover.Image = global::BelsaRio.StatsAnalyzer.Properties.Resources.favorite_hover;
            this.FavoriteImageHover.Location = new System.Drawing.Point(219, 2);
            this.FavoriteImageHover.Margin = new System.Windows.Forms.Padding(2);
            this.FavoriteImageHover.Name = "FavoriteImageHover";
            this.FavoriteImageHover.Size = new System.Drawing.Size(32, 32);
            this.FavoriteImageHover.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.FavoriteImageHover.TabIndex = 5;
            this.FavoriteImageHover.TabStop = false;
            this.FavoriteImageHover.Visible = false;
            this.FavoriteImageHover.Click += new System.EventHandler(this.FavoriteImageHover_Click);
            this.FavoriteImageHover.MouseLeave += new System.EventHandler(this.FavoriteImageHover_MouseLeave);
            // 
            // FavoritedImage
            // 
            this.FavoritedImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FavoritedImage.BackColor = System.Drawing.Color.Transparent;
            this.FavoritedImage.Image = global::BelsaRio.StatsAnalyzer.Properties.Resources.favorite_selected;
            this.FavoritedImage.Location = new System.Drawing.Point(219, 3);
            this.FavoritedImage.Margin = new System.Windows.Forms.Padding(2);
            this.FavoritedImage.Name = "FavoritedImage";
            this.FavoritedImage.Size = new System.Drawing.Size(32, 32);
            this.FavoritedImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.FavoritedImage.TabIndex = 4;
            this.FavoritedImage.TabStop = false;
            this.FavoritedImage.Visible = false;
            this.FavoritedImage.Click += new System.EventHandler(this.FavoritedImage_Click);
            // 
            // imageCollection4
            // 
            this.imageCollection4.ImageSize = new System.Drawing.Size(24, 24);
            this.imageCollection4.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection4.ImageStream")));
            this.imageCollection4.TransparentColor = System.Drawing.Color.Yellow;
            this.imageCollection4.InsertImage(global::BelsaRio.StatsAnalyzer.Properties.Resources.favorite_unselected, "Favorite_unselected", typeof(global::BelsaRio.StatsAnalyzer.Properties.Resources), 0, "favorite_unselected");
            this.imageCollection4.Images.SetKeyName(0, "Favorite_unselected");
            this.imageCollection4.InsertImage(global::BelsaRio.StatsAnalyzer.Properties.Resources.favorite_selected, "Favorite_Selected", typeof(global::BelsaRio.StatsAnalyzer.Properties.Resources), 1, "favorite_selected");
            this.imageCollection4.Images.SetKeyName(1, "Favorite_Selected");
            // 
            // ProjectSelectionOverlay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.HotTrack;
            this.ClientSize = new System.Drawing.Size(253, 117);
            this.Controls.Add(this.OverlayButtonManager);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ProjectSelectionOverlay";
            this.Opacity = 0D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Deactivate += new System.EventHandler(this.ProjectSelectionOverlay_Deactivate);
            this.MouseLeave += new System.EventHandler(this.ProjectSelectionOverlay_MouseLeave);
            ((System.ComponentModel.ISupportInitialize)(this.openProjectImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteProjectImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.favoriteButtonImageCollection)).EndInit();
            this.OverlayButtonManager.ResumeLayout(false);
            this.OverlayButtonManager.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NotFavoriteImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FavoriteImageHover)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FavoritedImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection4)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.Docking2010.WindowsUIButtonPanel OverlayButtonManager;
        private DevExpress.Utils.ImageCollection openProjectImageCollection;
        private DevExpress.Utils.ImageCollection deleteProjectImageCollection;
        private DevExpress.Utils.ImageCollection favoriteButtonImageCollection;
        private DevExpress.Utils.ImageCollection imageCollection4;
        private DevExpress.XtraBars.Docking2010.WindowsUIButton OpenButton;
        private DevExpress.XtraBars.Docking2010.WindowsUIButton EditButton;
        private DevExpress.XtraBars.Docking2010.WindowsUIButton FavoriteButton;
        private System.Windows.Forms.PictureBox FavoriteImageHover;
        private System.Windows.Forms.PictureBox FavoritedImage;
        private System.Windows.Forms.PictureBox NotFavoriteImage;
    }
}
