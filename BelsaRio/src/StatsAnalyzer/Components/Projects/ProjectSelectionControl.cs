/*
 * Shows the projects held by the project manager as tiles and rebuilds that tile set whenever the
 * search text changes, a project is added or deleted, the menu issues a refresh, or the manager
 * raises a sort request. Hovering over a tile opens an overlay form placed over it. The overlay's
 * favorite, open and delete actions come back to handlers here, which call the manager and then
 * rebuild the tiles. The four sort subscriptions exist only while the control is visible, and
 * EventsRegistered records whether they are attached. _favoriteOn and currentSortType keep the
 * favorites toggle and the last sort between requests.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using BelsaRio.Models.Configuration;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.StatsAnalyzer.Properties;
#endregion

namespace BelsaRio.StatsAnalyzer.Components.Projects
{
    /// <summary>
    /// Control that displays the projects as tiles.
    /// </summary>
    public partial class ProjectSelectionControl : XtraUserControl, IManagedControl
    {
        /// <summary>
        /// Set only by the public constructor, which also subscribes to its ProjectAdded event.
        /// </summary>
        private readonly ProjectManager _projectManager;

        /// <summary>
        /// The overlay showing over the hovered tile, or null when there is none. HideOverlay
        /// detaches its events and clears it, and the next mouse move over a tile creates a new
        /// one.
        /// </summary>
        private ProjectSelectionOverlay _overLay;
        /// <summary>
        /// While true, a Refresh command reloads only the favorites and ignores the search text.
        /// SortProjectSelection flips it on each Favorites request and clears it for every other
        /// sort.
        /// </summary>
        private bool _favoriteOn;
        /// <summary>
        /// While false, hovering over a tile creates and shows no overlay.
        /// </summary>
        private bool _dashboardActive;
        /// <summary>
        /// A request for the same non-favorites sort as this value is ignored.
        /// </summary>
        private SortType currentSortType = SortType.ByNameAscending;

        #region Properties and Attributes ...

        /// <summary>
        /// Manager that allows the hosting of other controls.
        /// </summary>
        public TabControlDisplayManager DisplayManager { get; set; }

		/// <summary>
		/// Indicates whether events have been registered or not.
		/// </summary>
		public bool EventsRegistered { get; private set; }

        /// <summary>
        /// Display caption of control
        /// </summary>
        public string DisplayCaption { get; } = StringResources.STR_Projects;
        
        /// <summary>
        /// Display image of control
        /// </summary>
        public Image DisplayImage { get; } = Resources.view_project;

		#endregion

		/// <summary>
		/// Goes through the control's own Visible, so setting it through the interface also runs
		/// OnVisibleChanged and its event registration.
		/// </summary>
		bool IManagedControl.Visible
		{
			get { return Visible; }
			set { Visible = value; }
		}

		#region Constructor ...
		private ProjectSelectionControl()
		{
			Initialize();
		}

		/// <summary>
		/// Constructor that initializes the view with the appropriate data model.
		/// </summary>
		/// <param name="projectManager"></param>
		public ProjectSelectionControl(ProjectManager projectManager)
		{
            // The manager must be assigned before Initialize runs, because Initialize builds the
            // first tiles from it.
            _projectManager = projectManager;
            _projectManager.ProjectAdded += _projectManager_ProjectAdded;
            this.Initialize();
		}

	    private void _projectManager_ProjectAdded()
	    {
            // Reuses the filter handler so that a new project appears while the current search
            // text still applies.
            FilterControl_TextChanged(this, new EventArgs());
	    }

	    private void Initialize()
		{
		    // Must run first, because the lines after it use FilterControl and TileManager, which
		    // are created here.
		    InitializeComponent();

            FilterControl.TextChanged += FilterControl_TextChanged;

            InitializeProjectsSelection();

		    TileManager.MouseMove += TileManager_OnMouseMove;
		    FilterControl.Focus();

		    // Starting state: the favorites view is off and hover overlays are enabled.
		    _favoriteOn = false;
		    _dashboardActive = true;
		}

		#endregion
        

#region Events Handler
        /// <summary>
        /// Sets whether the dashboard is active.
        /// </summary>
        /// <param name="isActive"></param>
        public void SetDashboardActiveState(bool isActive)
        {
            _dashboardActive = isActive;
        }

        /// <summary>
        /// Hides the project overlay.
        /// </summary>
        public void DeactivateOverlay()
        {
            HideOverlay();
        }

        /// <summary>
		/// End all event subscriptions
		/// </summary>
		public void RemoveEventRegistrations()
		{
			// The flag makes repeated calls harmless and keeps EventsRegistered in step with the
			// real subscriptions.
			if (!EventsRegistered)
				return;

            // All four manager requests go to one handler, and SortEventArgs says which sort was
            // asked for.
            _projectManager.RequestingLoadFavoriteProjects -= Dashboard_RequestingSort;
            _projectManager.RequestingSortByDate -= Dashboard_RequestingSort;
            _projectManager.RequestingSortByNameAsc -= Dashboard_RequestingSort;
            _projectManager.RequestingSortByNameDesc -= Dashboard_RequestingSort;

            EventsRegistered = false;
		}

        /// <summary>
		/// Start all event subscriptions
		/// </summary>
		public void RegisterEvents()
		{
			// Adding the handlers twice would run every request twice. A Favorites request would
			// then toggle the view on and straight back off.
			if (EventsRegistered)
				return;

            _projectManager.RequestingLoadFavoriteProjects += Dashboard_RequestingSort;
            _projectManager.RequestingSortByDate += Dashboard_RequestingSort;
            _projectManager.RequestingSortByNameAsc += Dashboard_RequestingSort;
            _projectManager.RequestingSortByNameDesc += Dashboard_RequestingSort;

            EventsRegistered = true;
		}

        /// <summary>
        /// Handles user commands from the menu that are sent to this screen.
        /// </summary>
        /// <param name="theCommand"></param>
        public void Command(MenuCommands theCommand)
        {
            // Refresh is the only command handled; every other command is ignored.
            if (theCommand == MenuCommands.Refresh)
            {
                // Reloads before fetching, so a change that was just saved, such as a new
                // favorite, shows in the tiles.
                _projectManager.ProjectAPI.Reload();

                IEnumerable<ProjectModel> results;

                // The favorites view takes priority. Otherwise a non-empty search text filters the
                // projects, and an empty one shows them all.
                if (_favoriteOn)
                    results = _projectManager.ProjectAPI.FetchFavorites();
                else
                {
                    if (!string.IsNullOrEmpty(FilterControl.Text))
                        results = _projectManager.ProjectAPI.FilterBy(FilterControl.Text);
                    else
                    {
                        var projects = _projectManager.ProjectAPI.FetchAll(out _);
                        results = projects;
                    }
                }
                UpdateProjectSelection(results);
            }
        }

        // Custom Events for interacting with projects

        /// <summary>
		/// Event issued when the user has requested to open a project from the project view.
		/// </summary>
		public event EventHandler<ProjectRequestEventArgs> RequestingViewProject;

        /// <summary>
		/// Event issued when the user has requested to edit a project from the project view.
		/// </summary>
        public event EventHandler<ProjectRequestEventArgs> RequestingEditProject;

        #endregion

        /// <summary>
		/// View handler for when the control's visibility changes.  Registers or removes
		/// the event subscriptions with our controller.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnVisibleChanged(EventArgs e)
		{
			// Ties the subscriptions to visibility, so a hidden control does not rebuild its tiles
			// on sort requests.
			if (Visible && !EventsRegistered)
				RegisterEvents();

			else if (!Visible && EventsRegistered)
				RemoveEventRegistrations();

			base.OnVisibleChanged(e);
		}
        
        private void FilterControl_TextChanged(object sender, EventArgs e)
        {
            IEnumerable<ProjectModel> results;
            // Empty text shows every project. Neither _favoriteOn nor the current sort is applied
            // here.
            if (!string.IsNullOrEmpty(FilterControl.Text))
            {
                results = _projectManager.ProjectAPI.FilterBy(FilterControl.Text);
            }
            else
            {
                var projects = _projectManager.ProjectAPI.FetchAll(out _);
                results = projects;
            }
            UpdateProjectSelection(results);
        }

        private void UpdateProjectSelection(IEnumerable<ProjectModel> filterResults)
        {
            // Clearing first keeps a single group. Without it, each update would add another group
            // holding duplicate tiles.
            TileManager.Groups.Clear();
            CreateTileSelection(filterResults);
        }

        private void TileManager_OnMouseMove(object sender, MouseEventArgs args)
        {
            // The hit test uses TileManager client coordinates, which are the coordinates of this
            // mouse event.
            var hInfo = TileManager.CalcHitInfo(new Point(args.X, args.Y));
            // Moving off every tile hides an overlay that is showing.
            if (!hInfo.InItem && _overLay != null && _overLay.Visible)
            {
                HideOverlay();
                return;
            }

            if (hInfo.ItemInfo == null)
                return;

            var project = (ProjectModel)hInfo.ItemInfo.Item.Tag;
            // Moving onto a different tile drops the old overlay so a new one is created for the
            // tile under the cursor. Tiles are matched by project id.
            if (_overLay != null && !Equals(_overLay.Project.Id, project.Id))
            {
                HideOverlay();
            }
            if (_dashboardActive)
            {
                if (_overLay == null)
                    _overLay = CreateOverlay(hInfo, project);

                // Example: a tile at (10, 20) with this control at screen point (100, 100) puts
                // the overlay at (115, 158).
                var screenLoc = PointToScreen(hInfo.ItemInfo.Bounds.Location);

                // Manual positioning is required for the Location set below to take effect.
                _overLay.StartPosition = FormStartPosition.Manual;
                _overLay.Size = hInfo.ItemInfo.Bounds.Size;
                _overLay.Location = new Point(screenLoc.X + 5, screenLoc.Y + 38);

                // Each overlay is shown only once. Later moves over the same tile only reposition
                // and resize it.
                if (!_overLay.Visible)
                    _overLay.Show(this, project.IsFavorite);
            }
        }

        private void HideOverlay()
        {
            if (_overLay != null)
            {
                // The handlers are removed before the reference is dropped, so a hidden form can
                // no longer call back into this control.
                _overLay.ProjectFavorited -= ProjectFavorite_CheckButtonToggled;
                _overLay.OpenProjectClick -= OpenProject_OnButtonClick;
                _overLay.DeleteProjectClick -= DeleteProject_OnButtonClick;
                _overLay.Hide();
                _overLay = null;
            }
        }

        private ProjectSelectionOverlay CreateOverlay(TileControlHitInfo hInfo, ProjectModel project)
        {
            var overlayScreen = new ProjectSelectionOverlay(this, project);
            overlayScreen.ProjectFavorited += ProjectFavorite_CheckButtonToggled;
            overlayScreen.OpenProjectClick += OpenProject_OnButtonClick;
            overlayScreen.DeleteProjectClick += DeleteProject_OnButtonClick;
            return overlayScreen;
        }

        #region Behavior

        private void DeleteProject_OnButtonClick(ProjectModel project)
        {
            // The overlay is hidden before the delete so it does not stay over a removed tile. The
            // filter handler then rebuilds the tiles without that project.
            HideOverlay();
            _projectManager.DeleteProject(project);
            FilterControl_TextChanged(this, new EventArgs());
        }

        private void OpenProject_OnButtonClick(ProjectModel project)
        {
            HideOverlay();
           _projectManager.OpenProjectForRead(project);
        }

        private void ProjectFavorite_CheckButtonToggled(ProjectModel project, bool value)
        {
            // Updates the model flag and stores the change through the API. The Refresh that
            // follows reloads and rebuilds the tiles, which keeps them in step with the current
            // view.
            project.IsFavorite = value;
            if (value)
                _projectManager.ProjectAPI.SaveAsFavorite(project.Id);
            else
                _projectManager.ProjectAPI.RemoveFromFavorites(project.Id);

            Command(MenuCommands.Refresh);
        }

        #endregion

        #region Tile Selection

        private void InitializeProjectsSelection()
        {
            //******************************************************
            // For UI editing, we return out here so the user doesn't
            // have DB errors when creating project tiles.
            if (DesignMode)
            {
                return;
            }
            //******************************************************

            var projects = _projectManager.ProjectAPI.FetchAll(out _);
            CreateTileSelection(projects);
        }

	    private void CreateTileSelection(IEnumerable<ProjectModel> projects)
	    {
            TileGroup group = new TileGroup();
		    // Each project becomes one tile in a single new group, in the order the projects come.
		    // Empty input gives an empty group.
		    foreach (ITileItem tile in projects.Select(CreateTile))
                group.Items.Add(tile);

			TileManager.Groups.Add(group);
		    
		}

		private ITileItem CreateTile(ProjectModel project)
		{
            var tile = new ProjectSelectionTileItem(project);
            return tile;


        }

        #endregion

        private void SortProjectSelection(SortType sortType)
        {
            // Favorites always goes ahead, because it works as a toggle. Any other sort is skipped
            // if it is already current or the control is hidden. For example, a first
            // ByNameAscending request does nothing, because that is the starting sort.
            if(sortType != SortType.Favorites && (currentSortType == sortType || !Visible))
                return;

            IEnumerable<ProjectModel> projects = new List<ProjectModel>();
            TileManager.Groups.Clear();

            switch (sortType)
            {
                case SortType.ByDateAscending:
                    projects = _projectManager.ProjectAPI.FetchAll(out _).OrderBy(item => item.Date).ToList();
                    break;
                // Descending order is ascending order reversed, so projects with equal dates come
                // out in the reverse of their fetched order.
                case SortType.ByDateDescending:
                    projects = _projectManager.ProjectAPI.FetchAll(out _).OrderBy(item => item.Date).ToList();
                    projects = projects.Reverse().ToList();
                    break;
                case SortType.ByNameAscending:
                    projects = _projectManager.ProjectAPI.FetchAll(out _).OrderBy(item => item.Name).ToList();
                    break;
                case SortType.ByNameDescending:
                    projects = _projectManager.ProjectAPI.FetchAll(out _).OrderBy(item => item.Name).ToList();
                    projects = projects.Reverse().ToList();
                    break;
                // The first Favorites request shows only favorites. The next one shows all
                // projects, in fetched order.
                case SortType.Favorites:
                    if (!_favoriteOn )
                    {
                        projects = _projectManager.ProjectAPI.FetchFavorites().ToList();
                        _favoriteOn = true;
                    }   
                    else
                    {
                        projects = _projectManager.ProjectAPI.FetchAll(out _).ToList();
                        _favoriteOn = false;
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(sortType), sortType, null);
            }
            // Choosing any other sort leaves the favorites view.
            if (sortType != SortType.Favorites)
                _favoriteOn = false;
            // After a Favorites request this value becomes Favorites, so the next name or date
            // request always re-sorts, even to the order that was already shown.
            currentSortType = sortType;
            CreateTileSelection(projects);
        }

        private void Dashboard_RequestingSort(object sender, SortEventArgs e)
        {
            
            SortProjectSelection(e.SortType);
        }

        private void ProjectSelectionControl_Load(object sender, EventArgs e)
        {
            // Focusing on load sends typing straight to the search box.
            FilterControl.Focus();
        }
    }
}
