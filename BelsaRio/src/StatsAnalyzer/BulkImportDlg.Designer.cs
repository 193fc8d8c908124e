namespace BelsaRio.StatsAnalyzer
{
    partial class BulkImportDlg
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BulkImportDlg));
            this.gMap = new GMap.NET.WindowsForms.GMapControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tbZoom = new System.Windows.Forms.TrackBar();
            this.bnZoomOut = new System.Windows.Forms.Button();
            this.bnMapType = new System.Windows.Forms.Button();
            this.bnZoomIn = new System.Windows.Forms.Button();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.panel1 = new System.Windows.Forms.Panel();
            this.showAllProjectsCheckBox = new System.Windows.Forms.CheckBox();
            this.bnImport = new System.Windows.Forms.Button();
            this.bnCancel = new System.Windows.Forms.Button();
            this.sLocation = new System.Windows.Forms.ColumnHeader();
            this.dtLength = new System.Windows.Forms.ColumnHeader();
            this.lvRecordSets = new System.Windows.Forms.ListView();
            this.chIcon = new System.Windows.Forms.ColumnHeader();
            this.Pin = new System.Windows.Forms.ColumnHeader();
            this.dtStart = new System.Windows.Forms.ColumnHeader();
            this.ilTree = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.cmTreeMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiCreateProject = new System.Windows.Forms.ToolStripMenuItem();
            this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.tvProjects = new System.Windows.Forms.TreeView();
            this.label2 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbZoom)).BeginInit();
            this.panel1.SuspendLayout();
            this.cmTreeMenu.SuspendLayout();
            this.panel4.SuspendLayout();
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
            // panel2
            // 
            this.panel2.Controls.Add(this.gMap);
            this.panel2.Controls.Add(this.panel3);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tbZoom);
            this.panel3.Controls.Add(this.bnZoomOut);
            this.panel3.Controls.Add(this.bnMapType);
            this.panel3.Controls.Add(this.bnZoomIn);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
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
            // splitter2
            // 
            resources.ApplyResources(this.splitter2, "splitter2");
            this.splitter2.Name = "splitter2";
            this.splitter2.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.showAllProjectsCheckBox);
            this.panel1.Controls.Add(this.bnImport);
            this.panel1.Controls.Add(this.bnCancel);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // showAllProjectsCheckBox
            // 
            resources.ApplyResources(this.showAllProjectsCheckBox, "showAllProjectsCheckBox");
            this.showAllProjectsCheckBox.Name = "showAllProjectsCheckBox";
            this.showAllProjectsCheckBox.UseVisualStyleBackColor = true;
            this.showAllProjectsCheckBox.CheckedChanged += new System.EventHandler(this.showAllProjectsCheckBox_CheckedChanged);
            // 
            // bnImport
            // 
            resources.ApplyResources(this.bnImport, "bnImport");
            this.bnImport.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bnImport.Name = "bnImport";
            this.bnImport.UseVisualStyleBackColor = true;
            this.bnImport.Click += new System.EventHandler(this.bnImport_Click);
            // 
            // bnCancel
            // 
            resources.ApplyResources(this.bnCancel, "bnCancel");
            this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.UseVisualStyleBackColor = true;
            this.bnCancel.Click += new System.EventHandler(this.bnCancel_Click);
            // 
            // sLocation
            // 
            resources.ApplyResources(this.sLocation, "sLocation");
            // 
            // dtLength
            // 
            resources.ApplyResources(this.dtLength, "dtLength");
            // 
            // lvRecordSets
            // 
            this.lvRecordSets.AllowDrop = true;
            this.lvRecordSets.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chIcon,
            this.Pin,
            this.dtStart,
            this.dtLength,
            this.sLocation});
            resources.ApplyResources(this.lvRecordSets, "lvRecordSets");
            this.lvRecordSets.FullRowSelect = true;
            this.lvRecordSets.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvRecordSets.HideSelection = false;
            this.lvRecordSets.Name = "lvRecordSets";
            this.lvRecordSets.SmallImageList = this.ilTree;
            this.lvRecordSets.UseCompatibleStateImageBehavior = false;
            this.lvRecordSets.View = System.Windows.Forms.View.Details;
            this.lvRecordSets.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvRecordSets_ItemSelectionChanged);
            this.lvRecordSets.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvRecordSets_DragDrop);
            this.lvRecordSets.DragEnter += new System.Windows.Forms.DragEventHandler(this.lvRecordSets_DragEnter);
            this.lvRecordSets.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.lvRecordSets_QueryContinueDrag);
            this.lvRecordSets.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvRecordSets_MouseDown);
            this.lvRecordSets.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lvRecordSets_MouseMove);
            // 
            // chIcon
            // 
            resources.ApplyResources(this.chIcon, "chIcon");
            // 
            // Pin
            // 
            resources.ApplyResources(this.Pin, "Pin");
            // 
            // dtStart
            // 
            resources.ApplyResources(this.dtStart, "dtStart");
            // 
            // ilTree
            // 
            this.ilTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilTree.ImageStream")));
            this.ilTree.TransparentColor = System.Drawing.Color.Transparent;
            this.ilTree.Images.SetKeyName(0, "Radar.png");
            this.ilTree.Images.SetKeyName(1, "Car.png");
            this.ilTree.Images.SetKeyName(2, "ProjectTracking.png");
            this.ilTree.Images.SetKeyName(3, "Globe.png");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cmTreeMenu
            // 
            this.cmTreeMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCreateProject,
            this.renameToolStripMenuItem});
            this.cmTreeMenu.Name = "cmTreeMenu";
            resources.ApplyResources(this.cmTreeMenu, "cmTreeMenu");
            this.cmTreeMenu.Opening += new System.ComponentModel.CancelEventHandler(this.cmTreeMenu_Opening);
            // 
            // tsmiCreateProject
            // 
            this.tsmiCreateProject.Name = "tsmiCreateProject";
            resources.ApplyResources(this.tsmiCreateProject, "tsmiCreateProject");
            this.tsmiCreateProject.Click += new System.EventHandler(this.tsmiCreateProject_Click);
            // 
            // renameToolStripMenuItem
            // 
            this.renameToolStripMenuItem.Name = "renameToolStripMenuItem";
            resources.ApplyResources(this.renameToolStripMenuItem, "renameToolStripMenuItem");
            this.renameToolStripMenuItem.Click += new System.EventHandler(this.renameToolStripMenuItem_Click);
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // tvProjects
            // 
            this.tvProjects.AllowDrop = true;
            this.tvProjects.ContextMenuStrip = this.cmTreeMenu;
            resources.ApplyResources(this.tvProjects, "tvProjects");
            this.tvProjects.ImageList = this.ilTree;
            this.tvProjects.Name = "tvProjects";
            this.tvProjects.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvProjects_AfterLabelEdit);
            this.tvProjects.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvProjects_AfterSelect);
            this.tvProjects.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvProjects_DragDrop);
            this.tvProjects.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvProjects_DragEnter);
            this.tvProjects.DragOver += new System.Windows.Forms.DragEventHandler(this.tvProjects_DragOver);
            this.tvProjects.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvProjects_KeyDown);
            this.tvProjects.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvProjects_MouseDown);
            this.tvProjects.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tvProjects_MouseMove);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.lvRecordSets);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Controls.Add(this.label3);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // BulkImportDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bnCancel;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.tvProjects);
            this.Controls.Add(this.label2);
            this.Name = "BulkImportDlg";
            this.Load += new System.EventHandler(this.BulkImportDlg_Load);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbZoom)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.cmTreeMenu.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GMap.NET.WindowsForms.GMapControl gMap;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TrackBar tbZoom;
        private System.Windows.Forms.Button bnZoomOut;
        private System.Windows.Forms.Button bnMapType;
        private System.Windows.Forms.Button bnZoomIn;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ColumnHeader sLocation;
        private System.Windows.Forms.ColumnHeader dtLength;
        private System.Windows.Forms.ListView lvRecordSets;
        private System.Windows.Forms.ColumnHeader chIcon;
        private System.Windows.Forms.ColumnHeader Pin;
        private System.Windows.Forms.ColumnHeader dtStart;
        private System.Windows.Forms.ImageList ilTree;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ContextMenuStrip cmTreeMenu;
        private System.Windows.Forms.ToolStripMenuItem tsmiCreateProject;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.TreeView tvProjects;
        private System.Windows.Forms.Button bnCancel;
        private System.Windows.Forms.Button bnImport;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox showAllProjectsCheckBox;
    }
}
