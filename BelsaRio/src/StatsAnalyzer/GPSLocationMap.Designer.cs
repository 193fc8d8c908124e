namespace BelsaRio.StatsAnalyzer
{
    partial class GPSLocationMap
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GPSLocationMap));
            this.gMap = new GMap.NET.WindowsForms.GMapControl();
            this.tbZoom = new System.Windows.Forms.TrackBar();
            this.bnZoomOut = new System.Windows.Forms.Button();
            this.bnMapType = new System.Windows.Forms.Button();
            this.bnZoomIn = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.tbZoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gMap
            // 
            this.gMap.Bearing = 0F;
            this.gMap.CanDragMap = true;
            resources.ApplyResources(this.gMap, "gMap");
            this.gMap.EmptyTileColor = System.Drawing.Color.Navy;
            this.gMap.GrayScaleMode = false;
            this.gMap.HelperLineOption = GMap.NET.WindowsForms.HelperLineOptions.DontShow;
            this.gMap.LevelsKeepInMemmory = 5;
            this.gMap.MarkersEnabled = true;
            this.gMap.MaxZoom = 18;
            this.gMap.MinZoom = 2;
            this.gMap.MouseWheelZoomType = GMap.NET.MouseWheelZoomType.MousePositionAndCenter;
            this.gMap.Name = "gMap";
            this.gMap.NegativeMode = false;
            this.gMap.PolygonsEnabled = true;
            this.gMap.RetryLoadTile = 0;
            this.gMap.RoutesEnabled = true;
            this.gMap.ScaleMode = GMap.NET.WindowsForms.ScaleModes.Integer;
            this.gMap.SelectedAreaFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(65)))), ((int)(((byte)(105)))), ((int)(((byte)(225)))));
            this.gMap.ShowTileGridLines = false;
            this.gMap.Zoom = 10D;
            // 
            // tbZoom
            // 
            resources.ApplyResources(this.tbZoom, "tbZoom");
            this.tbZoom.Maximum = 18;
            this.tbZoom.Minimum = 2;
            this.tbZoom.Name = "tbZoom";
            this.tbZoom.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            this.tbZoom.Value = 2;
            this.tbZoom.Scroll += new System.EventHandler(this.tbZoom_Scroll);
            // 
            // bnZoomOut
            // 
            resources.ApplyResources(this.bnZoomOut, "bnZoomOut");
            this.bnZoomOut.Name = "bnZoomOut";
            this.bnZoomOut.UseVisualStyleBackColor = true;
            this.bnZoomOut.Click += new System.EventHandler(this.bnZoomOut_Click);
            // 
            // bnMapType
            // 
            resources.ApplyResources(this.bnMapType, "bnMapType");
            this.bnMapType.Name = "bnMapType";
            this.bnMapType.UseVisualStyleBackColor = true;
            this.bnMapType.Click += new System.EventHandler(this.bnMapType_Click);
            // 
            // bnZoomIn
            // 
            resources.ApplyResources(this.bnZoomIn, "bnZoomIn");
            this.bnZoomIn.Name = "bnZoomIn";
            this.bnZoomIn.UseVisualStyleBackColor = true;
            this.bnZoomIn.Click += new System.EventHandler(this.bnZoomIn_Click);
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.gMap);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tbZoom);
            this.splitContainer1.Panel2.Controls.Add(this.bnZoomOut);
            this.splitContainer1.Panel2.Controls.Add(this.bnMapType);
            this.splitContainer1.Panel2.Controls.Add(this.bnZoomIn);
            // 
            // GPSLocationMap
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "GPSLocationMap";
            ((System.ComponentModel.ISupportInitialize)(this.tbZoom)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private GMap.NET.WindowsForms.GMapControl gMap;
        private System.Windows.Forms.TrackBar tbZoom;
        private System.Windows.Forms.Button bnZoomOut;
        private System.Windows.Forms.Button bnMapType;
        private System.Windows.Forms.Button bnZoomIn;
        private System.Windows.Forms.SplitContainer splitContainer1;
    }
}
