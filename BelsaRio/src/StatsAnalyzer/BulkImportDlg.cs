/*
 * Lets the user sort the record sets of one data file into stat projects and then saves each
 * sorted set to the database. The file is read either as a serialized speed-lane schema or,
 * failing that, as radar record sets that each become one list-view row. The tree holds projects
 * at level 1 and dropped records at level 2, where each record node's Tag is the list-view item
 * whose own Tag is the RecordListNode. Callers construct the dialog, call BuildRecordSets, then
 * show it, because Load reads the state that call fills. Dragging moves the same list item between
 * list and tree, the import button walks the tree, and selecting rows or nodes redraws the map
 * markers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using BelsaRio.Core;
using BelsaRio.StatsAnalyzer.Data;
using BelsaRio.GUICore;
using BelsaRio.DAL;
using BelsaRio.Models;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.Models.Configuration;
using BelsaRio.Controllers.Configuration;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// UI for bulk import of files
    /// </summary>
    public partial class BulkImportDlg : Form
    {
        #region Member Variables
        /// <summary>
        /// Radar record sets read from the file; set to null when the file parses as a speed-lane
        /// schema, in which case only m_schema is used.
        /// </summary>
        private List<RecordSetWithLocation> m_recordSets;
        /// <summary>
        /// Bounds of the last selected tree node, written by AfterSelect.
        /// </summary>
        private Rectangle m_rect;
        private List<RecordListNode> m_nodes;      //all the nodes in the tree  to import 
        private string m_fileName;          //file being imported
        private string m_radarsid;          //the serial number of the radar
        private bool m_bInternetAccess;     //whether the map can be loaded or not
        private bool m_bSpeedLane;          //is this a speedlane file
        /// <summary>
        /// Speed-lane data deserialized from the file; non-null only when m_bSpeedLane is true, and
        /// saved whole for every record node at import.
        /// </summary>
        private speedLanePreformedQueries m_schema;
        /// <summary>
        /// Project passed by the caller; when set and "show all" is unchecked, the tree offers only
        /// this project.
        /// </summary>
        private ProjectModel _project;

        #endregion Member Variables

        #region Events

        /// <summary>
        /// Names of the projects that received records, filled during import once per record node,
        /// so a project holding two records appears twice.
        /// </summary>
        public List<string> ProjectNameList { get { return _projectNameList; } }
        List<string> _projectNameList = new List<string>();

        #endregion Events

     
        /// <summary>
        /// BuildRecordSets hooks RadarFile's own progress callback to rf_StatusCallBack, which
        /// forwards each message and percentage here.
        /// </summary>
        public delegate void StatusUpdate(string message, double percentageComplete);
        public event StatusUpdate StatusCallBack;
        /// <summary>
        /// Level-0 node that every project hangs under; created in Load and emptied by
        /// PopulateTree.
        /// </summary>
        private TreeNode _rootNode;

        #region Constructor
        /// <summary>
        /// Constructor for the import manager
        /// </summary>
        /// <param name="fileName">the fileName being imported</param>
        /// <param name="radarSID">the unique serial number of this radar.  This can be overridden on import</param>
        public BulkImportDlg(string fileName, string radarSID, ProjectModel project = null)
        {
            // Only stores the inputs; no file reading happens here, so BuildRecordSets must be
            // called before the form is shown.
            InitializeComponent();
           
            m_fileName = fileName;
            m_radarsid = radarSID;
            //none of this matters unless we are here and use maps
            if (StatsAnalyzerConfig.ProxyEnabled)
            {
                // The proxy is set on the static GMapProvider, so it applies to every map control
                // in the process, not just this dialog.
                GMap.NET.MapProviders.GMapProvider.WebProxy = StatsAnalyzerConfig.GetHttpProxy();
            }

            m_bSpeedLane = false;
            m_schema = null;
            _project = project;
        }
        #endregion Constructor

        #region Internal Methods

        /// <summary>
        /// Decides the file type by trying the speed-lane format first: a successful deserialize
        /// switches to speed-lane mode, while any exception is logged and the file is parsed as
        /// radar record sets instead, followed by the clock check. Must run before the dialog
        /// loads, since Load chooses its path from m_bSpeedLane and reads m_recordSets.
        /// </summary>
        public void BuildRecordSets()
        {
            
            try
            {
                //Always build the record set because we might force import a radar file on on a speedlane view.
                m_schema = BinarySerialization.ReadFromBinaryFile<speedLanePreformedQueries>(m_fileName);
                m_recordSets = null;
                m_bSpeedLane = true;
               
            }
            catch (Exception ex)
            {
                RadarFile file = new RadarFile();
                HRLog.Log.Error(ex);

                // Subscribing before the parse lets its progress reach this dialog's
                // StatusCallBack subscribers.
                file.StatusCallBack += new RadarFile.StatusUpdate(rf_StatusCallBack);
                m_recordSets = file.BuildRecordSets(m_fileName);

                CheckClockReset();
            }
        }


        /// <summary>
        /// Stops at the first record set whose records need a date fix; only that set is shown in
        /// the fix form, and the correction chosen there is replayed on every other set with
        /// ApplyNewSet so all sets shift the same way. Nothing changes if the user answers No.
        /// </summary>
        private void CheckClockReset()
        {
            bool bNeedClockFix = false;
            RecordSetWithLocation rsl = null;

            //check if any have bogus time
            foreach (RecordSetWithLocation set in m_recordSets)
            {
                if (fixRecordDateForm.NeedDateFix(set.Records))
                {
                    rsl = set;
                    bNeedClockFix = true;
                    break;
                }
            }

            //prompt to fix the date so we don't show a record as being at 1992 and starting and ending on the same day
            if (bNeedClockFix)
            {
                if (MessageBox.Show("Looks like the radar clock was messed up. You you like to correct the record date/time stamps to correct values?", "Correct Time Stamp?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    //show recordsets for the first recordset
                    fixRecordDateForm form = new fixRecordDateForm(rsl.Records, m_fileName);

                    // Modal, so the correction is complete before it is applied to the other sets.
                    form.ShowDialog();

                    //apply the correction to all other record sets
                    foreach (RecordSetWithLocation set in m_recordSets)
                    {
                        // The reference check skips the set already corrected in the form so it is
                        // not corrected twice.
                        if (set != rsl)
                            form.ApplyNewSet(set.Records);
                    }
                }
            }//end need clock fix
        }


        private speedLanePreformedQueries OldToNew(speedLanePreformedQueries old)
        {
            speedLanePreformedQueries retVal = new speedLanePreformedQueries(null);
            return retVal;
        }

        /// <summary>
        /// Forwards only when a subscriber exists, since raising an event with no handlers would
        /// throw.
        /// </summary>
        private void rf_StatusCallBack(string message, double percentageComplete)
        {
            if (StatusCallBack != null)
                StatusCallBack(message, percentageComplete);
        }

        #endregion

        #region private methods

        /// <summary>
        /// Import is allowed once something has left the list: in speed-lane mode only when the
        /// list is empty (its single row is in a project), otherwise when fewer rows remain than
        /// nodes were built. Example: 3 built nodes with 1 dragged to a project leaves 2 rows, and
        /// 2 != 3 enables the button.
        /// </summary>
        private void HandleGreyItems()
        {
            //  gray out the import button if there are no items left to import
            if (m_bSpeedLane)
            {
                bnImport.Enabled = lvRecordSets.Items.Count == 0;
            }
            else
            {
                bnImport.Enabled = !(lvRecordSets.Items.Count == m_nodes.Count);
            }
        }

        /// <summary>
        /// Order matters: the root node must exist before PopulateTree adds projects under it, and
        /// the list rows come from the state BuildRecordSets left behind.
        /// </summary>
        private void BulkImportDlg_Load(object sender, EventArgs e)
        {
            _rootNode = tvProjects.Nodes.Add("My Radar Stat Projects");
            _rootNode.ImageIndex = 0;

            // have the tree loaded from the db
            PopulateTree();

            //if we aren't a speedlane, then we are a radar file; pop the list for lanes
            if (!m_bSpeedLane)
            {
                BuildNodes();
                LoadListView();
            }
            else
            {
                LoadSpeedLaneIntoListView();
            }

            int timeout = GMapProvider.TimeoutMs;
            //max out the timeout ? Hangs on GetImageFrom
            GMapProvider.TimeoutMs = 20000;

            //by default we start on the bing maps hybrid
            gMap.MapProvider = GMap.NET.MapProviders.BingHybridMapProvider.Instance;
            // ServerOnly makes tiles come from the map server rather than from a local cache.
            GMaps.Instance.Mode = AccessMode.ServerOnly;
            gMap.Position = new GMap.NET.PointLatLng(30.2093654, -95.7508035);

            // add our  markers overlay
            GMapOverlay top = new GMapOverlay("markers");
            // Being added first, this overlay is Overlays[0], which PopulateMap clears and
            // refills; its name "markers" is what GetRectOfAllMarkers and ZoomAndCenterMarkers
            // look up.
            gMap.Overlays.Add(top);

            gMap.DragButton = MouseButtons.Left;

            //positions the zoom bar at the correct starting place
            tbZoom.Value = Convert.ToInt32(gMap.Zoom);

            // Applies the trackbar value back onto the map; the trackbar's 2..18 range matches the
            // map's MinZoom and MaxZoom.
            HandleZoom();

            //use a background worker to see if we have internet access
            //if not and don't have local cache, don't show the map either!
            BackgroundWorker check = new BackgroundWorker();
            // DoWork runs on a worker thread, so it only sets the flag; a failed DNS lookup leaves
            // it false, and all control changes wait for RunWorkerCompleted.
            check.DoWork += (object o, DoWorkEventArgs e1) =>
            {
                try
                {
                    m_bInternetAccess = false;
                    IPHostEntry hostEntry = Dns.GetHostEntry("www.google.com");
                    m_bInternetAccess = true;
                }
                catch
                {
                    //internet not available
                }
            };

            // Runs back on the UI thread because the worker was started from it, so touching
            // panel2 here is allowed. With access one tile image is requested for the current
            // view; without it the whole map panel is hidden.
            check.RunWorkerCompleted += (object o, RunWorkerCompletedEventArgs e1) =>
            {
                if (m_bInternetAccess)
                {
                    //we have some internet.  pull from it
                    gMap.Manager.Mode = GMap.NET.AccessMode.ServerOnly;
                    GPoint pos = new GPoint(this.gMap.Location.X, this.gMap.Location.Y);
                    Exception ex;
                    Image map = GMaps.Instance.GetImageFrom(this.gMap.MapProvider, pos, (int)this.gMap.Zoom, out ex);
                }
                else
                {
                    //no access
                    panel2.Visible = false;
                }
            };

            check.RunWorkerAsync();

            // Sets the import button for the initial list, where nothing is in a project yet, so
            // with at least one row it starts disabled.
            HandleGreyItems();
        }


        /// <summary>
        /// Rebuilds the project level from scratch, which also discards any record nodes already
        /// dropped under projects, so callers must reload the list afterwards. Each project node's
        /// Tag holds its ProjectModel, which import reads the Id from.
        /// </summary>
        private void PopulateTree()
        {
            _rootNode.Nodes.Clear();

            // The full database list is used when no project was passed in or when the user asked
            // to see all of them; it is then filtered by file type.
            if (_project == null || showAllProjectsCheckBox.Checked)
            {
                List<ProjectModel> projectModels = new List<ProjectModel>();

                string serializedObject;

                IProjectApi projectApi = new ProjectApi();
                projectModels = projectApi.FetchAll(out serializedObject);

                foreach (ProjectModel pm in projectModels)
                {
                    if (IsProjectCompatible(pm))
                    {
                        TreeNode node = _rootNode.Nodes.Add(pm.Name);
                        node.ImageIndex = 2;
                        node.Tag = pm;
                    }
                }
            }
            else
            {
                TreeNode node = _rootNode.Nodes.Add(_project.Name);
                node.ImageIndex = 2;
                node.Tag = _project;
            }
            tvProjects.ExpandAll();
        }

        private RecordListNode BuildRLN(DateTime start, TimeSpan ts, GPS loc)
        {
            return new RecordListNode(loc) { StartTime = start, RecordSpan = ts };
        }
        /// <summary>
        /// A project may not mix file types: a radar file cannot go into a project that already has
        /// speed-lane data, and a speed-lane file cannot go into one with Out, In or CrossFire
        /// data. A project with all counts at zero accepts either.
        /// </summary>
        private bool IsProjectCompatible(ProjectModel p)
        {
            bool bReturn = true;

            //not compatible if the project has a non-speedlane and we are a speedlane
            if (!m_bSpeedLane)
            {
                if (p.SpeedLaneCount > 0)
                    bReturn = false;
            }
            else//reverse the cast above.  Not compatible if the project has a speedlane, but we aren't
            {
                if (p.OutCount > 0 || p.InCount > 0 || p.CrossFireCount > 0)
                    bReturn = false;
            }

            return bReturn;
        }

        /// <summary>
        /// Builds the record list nodes
        /// </summary>
        private void BuildNodes()
        {
            // Turns each radar record set into one RecordListNode spanning from the earliest
            // record start to the latest record end in that set. Example: records 08:00–09:00 and
            // 08:30–10:15 give StartTime 08:00 and RecordSpan 2h15. Also hides the map when no set
            // carries a non-zero coordinate, and warns when there are no sets at all.
            bool bNoLocationsFound = true;
            m_nodes = new List<RecordListNode>();

            foreach (RecordSetWithLocation set in m_recordSets)
            {
                // Seeded with the extreme values so the first record replaces both.
                DateTime start = DateTime.MaxValue;
                DateTime end = DateTime.MinValue;

                //find the earliest start
                foreach (recSetInFlash rs in set.Records)
                {
                    if (rs.startdt < start)
                        start = rs.startdt;
                    if (rs.enddt > end)
                        end = rs.enddt;
                }

                // A missing coordinate counts as zero, so only a set with a non-zero Lat or Lon
                // keeps the map visible.
                if ((set.Lat ?? 0) != 0 || (set.Lon ?? 0) != 0)
                    bNoLocationsFound = false;
                // Stored coordinates are integers scaled by 10,000,000, so a stored 302093654
                // becomes 30.2093654; a null converts to 0.
                RecordListNode node = new RecordListNode(new GPS() { Lat = Convert.ToDouble(set.Lat) / 10000000, Lon = Convert.ToDouble(set.Lon) / 10000000 });
                node.StartTime = start;
                node.RecordSpan = end - start;
                node.RecordSet = set;

                m_nodes.Add(node);
            }

            int i = 0;
            foreach (RecordListNode node in m_nodes)
            {
                node.LocationTag = Utility.ConvertDecString(i++);   //generate the 'A' 'B' 'C' identifiers
            }

            //no locations found.  Gray out the UI for the map
            if (bNoLocationsFound)
            {
                // The map panel, its label and its splitter are hidden together, and the list
                // panel fills the freed space.
                panel2.Visible = false;
                label2.Visible = false;
                splitter2.Visible = false;
                panel4.Dock = DockStyle.Fill;
            }

            if (m_nodes != null && m_nodes.Count == 0)
            {
                MessageBox.Show("No data found to import. If this is a Crossfire, SpeedLane (side-fire) radar, make sure you have lanes defined.", "No Data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Creates the list view 
        /// </summary>
        private void LoadListView()
        {
            // Sub-items follow the column order chIcon, Pin, dtStart, dtLength, sLocation; the
            // item's own text is left empty so the first column shows only the icon.
            foreach (RecordListNode node in m_nodes)
            {
                ListViewItem item = new ListViewItem();
                item.SubItems.Add(node.LocationTag);
                item.SubItems.Add(node.StartTime.ToString());
                item.SubItems.Add(Utility.TimeSpanToPrettyString(node.RecordSpan));
                item.SubItems.Add(node.Location.ToString());


                item.ImageIndex = 1;
                // The node is kept in Tag; drag, drop, map and import code all read it back
                // through this item.
                item.Tag = node;

                lvRecordSets.Items.Add(item);
            }
        }

        /// <summary>
        /// Creates a simple record list node to hold the entire speedlane file (only the time frame)
        /// </summary>
        private void LoadSpeedLaneIntoListView()
        {
            // Treats the whole speed-lane file as one row spanning the first to the last vehicle
            // record, which relies on the records being in time order.
            speedLanePreformedQueries.speedLaneVehicleRec[] recs = m_schema.getSpeedLaneVehicles();

            //grab the first and last vehicle speed records
            if (recs != null && recs.Length > 0)
            {
                DateTime start = recs[0]._dt;
                DateTime end = recs[recs.Length - 1]._dt;
                RecordListNode rln = new RecordListNode();
                rln.LocationTag = "";
                rln.StartTime = start;
                rln.RecordSpan = end - start;

                ListViewItem item = new ListViewItem();
                item.SubItems.Add(rln.LocationTag);
                item.SubItems.Add(rln.StartTime.ToString());
                item.SubItems.Add(Utility.TimeSpanToPrettyString(rln.RecordSpan));
                item.SubItems.Add("No GPS");

                item.ImageIndex = 1;
                item.Tag = rln;

                lvRecordSets.Items.Add(item);
            }
            else
            {
                // An empty file ends the dialog instead of offering a row; the message names the
                // file that was skipped.
                MessageBox.Show(m_fileName + " contains no valid targets.", "Aborting Import");
                Close();
            }
        }

        /// <summary>
        /// Collects the node and all its descendants in pre-order (parent before children) into l;
        /// the import and map code filter the result by Level.
        /// </summary>
        public void EnumNodesNodesRecursive(ref List<TreeNode> l, TreeNode oParentNode)
        {
            l.Add(oParentNode);
            foreach (TreeNode oNode in oParentNode.Nodes)
            {
                EnumNodesNodesRecursive(ref l, oNode);
            }
        }

        /// <summary>
        /// Displays all markers for this node's children
        /// </summary>
        /// <param name="node"></param>
        private void UpdateMapForANode(TreeNode node)
        {
            // Shows markers for every located record under the clicked node: a record node shows
            // itself, a project shows its records, and the root shows all records in all projects.
            List<TreeNode> l = new List<TreeNode>();

            EnumNodesNodesRecursive(ref l, node);

            List<MyMarker> markers = new List<MyMarker>();

            foreach (TreeNode n in l)
            {
                //if leaf
                if (n.Level == 2 && n.Tag != null)
                {
                    //if record has a lat / lon
                    RecordListNode rln = (RecordListNode)((ListViewItem)n.Tag).Tag;
                    if (!rln.Location.IsEmpty)
                    {
                        //add a marker
                        MyMarker m = new MyMarker(new PointLatLng(rln.Location.Lat, rln.Location.Lon), GMarkerGoogleType.purple_small, rln.LocationTag);

                        markers.Add(m);
                    }
                }
            }

            // An empty marker list still clears the overlay, so clicking a project with no located
            // records removes the old markers.
            PopulateMap(markers);
        }
        #endregion private methods

        #region Map Functions
        private void HandleZoom()
        {
            gMap.Zoom = tbZoom.Value;
        }

        /// <summary>
        /// Picks the project icon from its direct children only: index 3 when some record node's
        /// RecordListNode has a non-null Location, otherwise 2. It is called after every add or
        /// removal so the icon tracks the project's contents.
        /// </summary>
        private void UpdateImageForProject(TreeNode node)
        {
            //if we have GPS in this project, show it
            int i = 2;
            foreach (TreeNode item in node.Nodes)
            {
                if (item.Level == 2 && item.Tag != null)
                {
                    RecordListNode rln = (RecordListNode)((ListViewItem)item.Tag).Tag;
                    if (rln.Location != null)
                    {
                        i = 3;
                        break;
                    }
                }
            }

            node.ImageIndex = i;
        }


        /// <summary>
        /// Finds the deepest zoom, from MinZoom upward, at which the rectangle's pixel span still
        /// fits the form's size plus 10 pixels, stopping at the first level that overflows.
        /// Example: with a span of 600 px at zoom 9 and 1200 px at zoom 10 on a 1000 px wide form,
        /// the loop breaks at 10 and returns 9. A zero-size rectangle, such as a single marker,
        /// returns MaxZoom.
        /// </summary>
        public int GetMaxZoomToFitRect(RectLatLng rect)
        {
            int zoom = gMap.MinZoom;

            //fectch top left and bottom right points in pixels
            // make sure it'll be visible

            int max = gMap.MaxZoom;

            // don't include target zoom level
            int start = zoom;

            if (rect.HeightLat == 0 && rect.WidthLng == 0)
            {
                return max;
            }

            for (int i = start; i <= max; i++)
            {
                GPoint p1 = gMap.MapProvider.Projection.FromLatLngToPixel(rect.LocationTopLeft, i);
                GPoint p2 = gMap.MapProvider.Projection.FromLatLngToPixel(rect.LocationRightBottom, i);

                // A zero-height rectangle (markers on one latitude) is judged by width alone and a
                // zero-width one by height alone; otherwise both must fit.
                if (rect.HeightLat == 0)
                {
                    if (((p2.X - p1.X)) > this.Width + 10)
                    {
                        break;
                    }
                    zoom = i;
                }
                else if (rect.WidthLng == 0)
                {
                    if (((p2.Y - p1.Y)) > this.Height + 10)
                    {
                        break;
                    }
                    zoom = i;
                }
                else
                {
                    if (((p2.X - p1.X)) > this.Width + 10 || ((p2.Y - p1.Y)) > this.Height + 10)
                    {
                        break;
                    }
                    zoom = i;
                }
            }

            // If even MinZoom overflows, zoom keeps its MinZoom start value.
            return zoom;
        }

        /// <summary>
        /// Replaces all markers in the first overlay, then zooms out only when the computed fit is
        /// below the current zoom, so a closer view is kept when the markers already fit. The map
        /// is then centered: the rectangle's Lat is its top edge and Lng its left edge, so half the
        /// height is subtracted and half the width added.
        /// </summary>
        private void PopulateMap(List<MyMarker> markers)
        {
            GMapOverlay m = gMap.Overlays[0];
            m.Clear();

            foreach (MyMarker marker in markers)
            {
                m.Markers.Add(marker);
            }

            // When the call yields no rectangle, position and zoom stay as they are.
            RectLatLng? rect = gMap.GetRectOfAllMarkers("markers");
            if (rect != null)
            {
                RectLatLng newRect = (RectLatLng)rect;
                int zoom = GetMaxZoomToFitRect(newRect);

                if (zoom < gMap.Zoom)
                {
                    gMap.ZoomAndCenterMarkers("markers");
                    // Keeps the trackbar in step with the zoom the map chose.
                    tbZoom.Value = Convert.ToInt32(gMap.Zoom);
                }

                //get the center of the map needed to show all markers
                PointLatLng p = new PointLatLng(newRect.Lat - newRect.HeightLat / 2, newRect.Lng + newRect.WidthLng / 2);

                //move the map
                gMap.Position = p;
            }
        }

        #endregion Map Functions

        #region Drag drop Logic

        /// <summary>
        /// Turns editing off after each rename, so labels can only be edited through F2, the rename
        /// menu or project creation, all of which first check or set the "Editable" tag.
        /// </summary>
        private void tvProjects_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            tvProjects.LabelEdit = false;
        }


        private void tvProjects_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Keeps the node's icon unchanged while it is selected.
            e.Node.SelectedImageIndex = e.Node.ImageIndex;
            m_rect = e.Node.Bounds;
        }
        /// <summary>
        /// Handles two kinds of drop onto a project: list rows become new record nodes, and record
        /// nodes move between projects. The target is raised to its project level, so dropping on a
        /// record lands in that record's project, while drops on the root or on empty space are
        /// ignored.
        /// </summary>
        private void tvProjects_DragDrop(object sender, DragEventArgs e)
        {
            // Drag coordinates are in screen space and must be converted before hit-testing.
            Point pt = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));

            TreeNode destinationNode = ((TreeView)sender).GetNodeAt(pt);

            if (destinationNode == null)
                return;

            //if during a drop they are a leaf, just use their parent
            while (destinationNode.Level > 1)
                destinationNode = destinationNode.Parent;

            if (destinationNode.Level != 1)
                return;

            if (e.Data.GetDataPresent(typeof(ListView.SelectedListViewItemCollection).ToString(), false))
            {
                // Each dropped list item becomes a level-2 node whose Tag is that same item, and
                // the item is then taken out of the list; lvRecordSets_DragDrop later re-adds this
                // same instance.
                ListView.SelectedListViewItemCollection nodes = (ListView.SelectedListViewItemCollection)e.Data.GetData(typeof(ListView.SelectedListViewItemCollection));

                foreach (ListViewItem item in nodes)
                {
                    TreeNode node;
                    //create a new node in this project
                    string name = string.Empty;

                    // Speed-lane rows are named with a fixed prefix because their LocationTag is
                    // empty.
                    if (m_bSpeedLane)
                    {
                        RecordListNode rln = (RecordListNode)item.Tag;
                        name = string.Format("{0}-{1} {2}", "SpeedLane", rln.StartTime, rln.RecordSpan);
                    }

                    else
                    {
                        RecordListNode rln = (RecordListNode)item.Tag;
                        name = string.Format("{0}-{1} {2}", rln.LocationTag, rln.StartTime, rln.RecordSpan);
                    }

                    // The insert position is the project's own sibling index plus one, capped at
                    // its child count: a project at index 0 with three records gets the new node
                    // at position 1.
                    node = new TreeNode(name);

                    node.ImageIndex = 1;
                    node.Tag = item;

                    //drop it
                    destinationNode.Nodes.Insert(Math.Min(destinationNode.Index + 1, destinationNode.Nodes.Count), node);
                    destinationNode.Expand();

                    UpdateImageForProject(destinationNode);

                    //remove it from the old list
                    item.Remove();

                    //make this the selected node
                    tvProjects.SelectedNode = node;
                }
            }//end move to project

            //dragging from one project to another
            if (e.Data.GetDataPresent(typeof(TreeNode).ToString(), false))
            {
                TreeNode node = (TreeNode)e.Data.GetData(typeof(TreeNode));

                // The parent is captured before Remove clears it, so the source project's icon can
                // still be refreshed.
                TreeNode sourceNode = node.Parent;

                //drop in dest
                node.Remove();
                UpdateImageForProject(sourceNode);

                destinationNode.Nodes.Add(node);

                UpdateImageForProject(destinationNode);

                //make this the selected node
                tvProjects.SelectedNode = node;
            }

            // The button state is rechecked after any drop, since the number of rows still in the
            // list may have changed.
            HandleGreyItems();
        }

        private void tvProjects_DragEnter(object sender, DragEventArgs e)
        {
            // Every drag entering the tree is offered as a move; the drop handler decides what it
            // accepts.
            e.Effect = DragDropEffects.Move;
        }

        private void tvProjects_DragOver(object sender, DragEventArgs e)
        {
            // Only tree-node drags set Move again here; list-row drags keep the effect set on
            // entry.
            if (e.Data.GetDataPresent(typeof(TreeNode).ToString(), false))
            {
                TreeNode node = (TreeNode)e.Data.GetData(typeof(TreeNode).ToString());
                System.Diagnostics.Trace.WriteLine("DragOver - " + node.Text);
                e.Effect = DragDropEffects.Move;
            }
        }

        /// <summary>
        /// F2 starts a rename only for a project created in this dialog, marked by the "Editable"
        /// tag; database projects carry a ProjectModel and keep their names.
        /// </summary>
        private void tvProjects_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                if (tvProjects.SelectedNode.Level == 1)
                {
                    if (tvProjects.SelectedNode.Tag != null)
                    {
                        if (Convert.ToString(tvProjects.SelectedNode.Tag) == "Editable")
                        {
                            tvProjects.LabelEdit = true;
                            tvProjects.SelectedNode.BeginEdit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts a drag of the selected record node while the left button is held; projects and
        /// the root cannot be dragged. DoDragDrop does not return until the drop ends.
        /// </summary>
        private void tvProjects_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                System.Diagnostics.Trace.WriteLine("Mouse Move");
                //if a child, try to drag me
                if (tvProjects.SelectedNode.Level == 2)
                {
                    if (tvProjects.SelectedNode.Tag != null)
                    {
                        System.Diagnostics.Trace.WriteLine("DoDragOver - " + tvProjects.SelectedNode.Text);
                        tvProjects.DoDragDrop(tvProjects.SelectedNode, DragDropEffects.Move);
                    }
                }
            }
        }

        /// <summary>
        /// Redraws markers on mouse down rather than on selection, so clicking the already selected
        /// node still refreshes the map.
        /// </summary>
        private void tvProjects_MouseDown(object sender, MouseEventArgs e)
        {
            TreeNode node = tvProjects.GetNodeAt(e.X, e.Y);

            if (node != null)
            {
                UpdateMapForANode(node);
            }
        }

        /// <summary>
        /// Returns a record to the list by re-adding the ListViewItem held in the node's Tag, then
        /// removes the node and refreshes the old project's icon.
        /// </summary>
        private void lvRecordSets_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(TreeNode).ToString(), false))
            {
                TreeNode node = (TreeNode)e.Data.GetData(typeof(TreeNode).ToString());

                //copy the source and destination node
                ListViewItem item = (ListViewItem)node.Tag;
                lvRecordSets.Items.Add(item);
                TreeNode parent = node.Parent;
                //remove the item from the node

                node.Remove();
                UpdateImageForProject(parent);
            }

            HandleGreyItems();
        }

        /// <summary>
        /// Only tree-node drags are accepted, so a list row dragged within the list gets no effect
        /// and cannot be dropped there.
        /// </summary>
        private void lvRecordSets_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(TreeNode).ToString(), false))
            {
                e.Effect = DragDropEffects.Move;
            }
        }
        /// <summary>
        /// Rebuilds markers from all currently selected rows, so the map shows the whole selection
        /// rather than only the row that changed.
        /// </summary>
        private void lvRecordSets_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            //refresh the map with markers
            List<MyMarker> markers = new List<MyMarker>();

            foreach (ListViewItem item in lvRecordSets.SelectedItems)
            {
                if (item.Tag != null)
                {
                    //if record has a lat / lon
                    RecordListNode rln = (RecordListNode)item.Tag;
                    if (!rln.Location.IsEmpty)
                    {
                        //add a marker
                        MyMarker m = new MyMarker(new PointLatLng(rln.Location.Lat, rln.Location.Lon), GMarkerGoogleType.purple_small, rln.LocationTag);

                        markers.Add(m);
                    }
                }
            }

            PopulateMap(markers);
        }

        private void lvRecordSets_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// The selection collection itself is the drag data; tvProjects_DragDrop reads it back by
        /// its type name.
        /// </summary>
        private void lvRecordSets_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                if (lvRecordSets.SelectedItems != null && lvRecordSets.SelectedItems.Count > 0)
                {
                    lvRecordSets.DoDragDrop(lvRecordSets.SelectedItems, DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// Cancels the drag when the left button is no longer held and the cursor is outside the
        /// tree, so a release anywhere else does nothing. Both rectangles are in form client
        /// coordinates, since the tree is a direct child of the form.
        /// </summary>
        private void lvRecordSets_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            Rectangle rectPrj = new Rectangle(tvProjects.Location, new Size(tvProjects.Width, tvProjects.Height));

            if (MouseButtons != MouseButtons.Left && !rectPrj.Contains(PointToClient(MousePosition)))
            {
                e.Action = DragAction.Cancel;
            }
        }
        #endregion Drag drop Logic

        #region UI Controls
        /// <summary>
        /// The trackbar's Maximum matches the map's MaxZoom, so the check keeps the zoom in range;
        /// HandleZoom runs either way.
        /// </summary>
        private void bnZoomIn_Click(object sender, EventArgs e)
        {
            if (tbZoom.Value < tbZoom.Maximum)
            {
                tbZoom.Value++;
            }

            HandleZoom();
        }

        private void tbZoom_Scroll(object sender, EventArgs e)
        {
            HandleZoom();
        }

        private void bnZoomOut_Click(object sender, EventArgs e)
        {
            if (tbZoom.Value > tbZoom.Minimum)
            {
                tbZoom.Value--;
            }

            HandleZoom();
        }

        /// <summary>
        /// Cycles through three providers and sets the label to the one now in use: Map goes to
        /// satellite, Sat to hybrid, Hyb to the road map. Any other label leaves the map unchanged.
        /// </summary>
        private void bnMapType_Click(object sender, EventArgs e)
        {
            switch (bnMapType.Text)
            {
                case "Map":
                    bnMapType.Text = "Sat";
                    gMap.MapProvider = GMap.NET.MapProviders.BingSatelliteMapProvider.Instance;
                    break;
                case "Sat":
                    bnMapType.Text = "Hyb";
                    gMap.MapProvider = GMap.NET.MapProviders.BingHybridMapProvider.Instance;
                    break;
                case "Hyb":
                    bnMapType.Text = "Map";
                    gMap.MapProvider = GMap.NET.MapProviders.BingMapProvider.Instance;
                    break;
            }
        }

        /// <summary>
        /// Adds a project that exists only in the tree until import; the "Editable" tag marks it
        /// for creation at import, where its label becomes its name.
        /// </summary>
        private void tsmiCreateProject_Click(object sender, EventArgs e)
        {
            TreeNode parent = tvProjects.Nodes[0];

            //node is set to editable
            TreeNode node = new TreeNode("New Project");
            node.ImageIndex = 2;
            node.Tag = "Editable";
            parent.Nodes.Add(node);
            parent.Expand();

            tvProjects.LabelEdit = true;
            node.BeginEdit();
        }

        /// <summary>
        /// Saves every record node into its project. bnImport carries DialogResult OK, so setting
        /// None is what keeps the dialog open when the user declines.
        /// </summary>
        private void bnImport_Click(object sender, EventArgs e)
        {
            if (this.lvRecordSets.Items.Count > 0)
            {
                if (MessageBox.Show("There are unallocated data sets.  Do you wish to continue with the import?", "Continue?", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                {
                    DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }
            }
            //do the import
            Cursor = System.Windows.Forms.Cursors.WaitCursor;
            RadarFile file = new RadarFile();

            //enumerate each project, save to the db
            List<TreeNode> l = new List<TreeNode>();

            EnumNodesNodesRecursive(ref l, tvProjects.Nodes[0]);

            foreach (TreeNode node in l)
            {
                // this is not a record node
                if (node.Level != 2)
                    continue;

                int iProject = -1;

                //import all of my children
                TreeNode parent = node.Parent;
                _projectNameList.Add(parent.Text.Trim());

                //if editable, need to create this new project
                if (Convert.ToString(parent.Tag) == "Editable")
                {
                    //if it already exists in the db, don't add it again (they want to add to existing)
                    iProject = SQLiteDAL.Instance.GetProjectId(parent.Text.Trim());

                    // A name that already exists in the database reuses that project, so two new
                    // projects with the same label end up in one.
                    if (iProject == -1)
                    {
                        iProject = SQLiteDAL.Instance.CreateProject(parent.Text.Trim(), string.Empty);

                        // Only a positive id is added to the recent list.
                        if (iProject > 0)
                            SQLiteDAL.Instance.AddRecent(iProject);
                    }
                }
                else
                {
                    // Projects loaded from the database carry their ProjectModel in Tag.
                    iProject = Convert.ToInt32(((ProjectModel)parent.Tag).Id);
                }

                RecordListNode rln = (RecordListNode)((ListViewItem)node.Tag).Tag;
                int importID = -1;

                if (m_bSpeedLane)
                {
                    // The whole schema is saved for each record node; in speed-lane mode the list
                    // only ever has one row, so there is at most one such node.
                    file.SaveRawSpeedLane(m_fileName, iProject, m_schema);
                }
                else
                {

                    // importID starts at -1 for each record and is passed by reference to the
                    // import.
                    file.ImportRecList(m_fileName, iProject, rln.RecordSet, ref importID, m_radarsid);
                }


            }

            Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// generate test data
        /// </summary>
        /// <param name="iProject"></param>
        /// <param name="iImport"></param>
        private void MakeImportRandom(int iProject, int iImport)
        {
            // Fills a project with random lane counts: a random start day in 2012 (month 1–12, day
            // 1–28, as Next excludes its upper bound) lasting 30 to 89 days, all written between
            // BeginRawLaneData and CommitRawData.
            m_r = new Random();

            DateTime dt = new DateTime(2012, m_r.Next(1, 13), m_r.Next(1, 29));
            List<LaneRec> data = GenLaneData(dt, 30 + m_r.Next(60));

            SQLiteDAL.Instance.BeginRawLaneData();
            foreach (LaneRec l in data)
            {
                SQLiteDAL.Instance.SaveRawLaneInDB(iProject, iImport, l.StartTime, l.LaneNo, l.Count);
            }
            SQLiteDAL.Instance.CommitRawData();
        }

        /// <summary>
        /// Shared by MakeImportRandom, GenTraffic and GenLaneData; GenLaneData creates it when it
        /// is still null.
        /// </summary>
        System.Random m_r;
        /// <summary>
        /// Generates a random number based on provided seed variane
        /// </summary>
        /// <returns>the random number</returns>
        private int GenTraffic(int seed)
        {
            // Returns a value in [0.75*seed, 1.25*seed): for seed 100 this is 75 plus 0..49, so 75
            // to 124. For a seed of 1, seed/2 is 0, Next(0) returns 0 and the result truncates to
            // 0.
            return (int)(seed * .75 + m_r.Next(seed / 2));
        }


        /// <summary>
        /// Produces one record per five-minute slot per lane: for each day and hour the seed entry
        /// at dayOfWeek*24+hour sets the level, so the table needs 168 entries starting with
        /// Sunday. Lanes 0, 1, 3 and 4 get generated counts and lane 2 gets their sum divided by 8;
        /// counts 80, 90, 100 and 110 give lane 2 a count of 47. Each day yields 24*12*5 = 1440
        /// records.
        /// </summary>
        private List<LaneRec> GenLaneData(DateTime startDate, int numOfDays)
        {

            // GenTraffic reads m_r, so it must exist before the loops run.
            if (m_r == null)
                m_r = new System.Random();

            List<LaneRec> retVal = new List<LaneRec>();

            //get the string data for the .75 slow seed
            String[] seed = StringResources.FakeTrafficSeedData.Split(new char[] { ',', '\n' });

            //based upon the length of time, generate traffic
            for (int i = 0; i < numOfDays; i++)
            {
                DateTime date = startDate.AddDays(i);
                int iDayOfWeek = (int)date.DayOfWeek;

                for (int j = 0; j < 24; j++)
                {
                    //set the row's traffic iTraffic
                    int iTraffic = Convert.ToInt32(seed[iDayOfWeek * 24 + j]);

                    //over-create since grouping stats long 5 min not all data is available for (only slow or fast lane)
                    for (int k = 0; k < 12; k++)
                    {
                        int iLane2Total = 0;
                        //now for each line
                        for (int iLane = 0; iLane < 5; iLane++)
                        {
                            //the lane has between (fake) iTraffic-iTraffic*0.75
                            int count = GenTraffic(iTraffic);

                            //combo lane is the sum of the two lanes
                            if (iLane != 2)
                            {
                                retVal.Add(new LaneRec() { StartTime = new DateTime(date.Year, date.Month, date.Day, j, k * 5, 0), LaneNo = iLane, Count = count });

                                iLane2Total += count;
                            }
                        }

                        retVal.Add(new LaneRec() { StartTime = new DateTime(date.Year, date.Month, date.Day, j, k * 5, 0), LaneNo = 2, Count = iLane2Total / 8 });
                    }


                }
            }

            return retVal;
        }


        /// <summary>
        /// Items[1] is the rename entry, since InitializeComponent adds create first and rename
        /// second; it is shown only for a project created in this dialog.
        /// </summary>
        private void cmTreeMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            cmTreeMenu.Items[1].Visible = false;

            //only show the edit menu option if this item is a root level node and it is the Create Project option (used clicked)
            if (tvProjects.SelectedNode.Level == 1)
            {
                if (tvProjects.SelectedNode.Tag != null)
                {
                    if (Convert.ToString(tvProjects.SelectedNode.Tag) == "Editable")
                    {
                        cmTreeMenu.Items[1].Visible = true;
                    }
                }
            }
        }

        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tvProjects.SelectedNode.Level == 1)
            {
                if (tvProjects.SelectedNode.Tag != null)
                {
                    if (Convert.ToString(tvProjects.SelectedNode.Tag) == "Editable")
                    {
                        tvProjects.LabelEdit = true;
                        tvProjects.SelectedNode.BeginEdit();
                    }
                }
            }
        }
        /// <summary>
        /// bnCancel carries DialogResult Cancel and is the form's CancelButton, so Esc also runs
        /// this; setting None keeps the dialog open when the user declines.
        /// </summary>
        private void bnCancel_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("This will cancel the import.  Continue?", "Are you sure?", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
            {
                DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            Close();
        }
        #endregion UI Controls

        #region Lots of Methods

        /// <summary>
        /// PopulateTree drops any record nodes already assigned, so the list is cleared and rebuilt
        /// from the file data to put every record back into it before the button state is
        /// rechecked.
        /// </summary>
        private void showAllProjectsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            PopulateTree();
            lvRecordSets.Items.Clear();

            //if we aren't a speedlane, then we are a radar file; pop the list for lanes
            if (!m_bSpeedLane)
            {
                BuildNodes();
                LoadListView();
            }
            else
            {
                LoadSpeedLaneIntoListView();
            }
            HandleGreyItems();
        }
        #endregion Lots of Methods
    }
}
