/*
 * Keeps the dashboard's backstage tabs in step with one TabControlDisplayManager per shown
 * control, matched by caption. The projects list is expected at slot 0 of the manager list, and
 * project tabs follow it. Menu actions find the selected backstage tab, look up its manager by
 * caption and send it a MenuCommands value. When no project tab is selected, the projects list
 * handles the action instead. Events from ProjectManager and a RadarConnectionManager lead back
 * here to refresh the projects list, the active manager or every open project tab.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTab;
using BelsaRio.Core;
using BelsaRio.GUICore;
using BelsaRio.Models.Configuration;
using BelsaRio.StatsAnalyzer.Components.Projects;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.StatsAnalyzer.Radar;
using TracerX;

namespace BelsaRio.StatsAnalyzer.Components {
    public class DashboardViewManager {
        private readonly BackstageViewControl _viewControl;
        private readonly Dashboard _parent;
        /// <summary>
        /// Ordered by Index: slot 0 is the projects selection display, and later slots are project
        /// tabs in the order they were opened.
        /// </summary>
        private readonly List<TabControlDisplayManager> _controlDisplayManagers = new List<TabControlDisplayManager>();
        public readonly ProjectManager ProjectManager;
        private SerialPortForm serialPortFrm;

        /// <summary>
        /// Subtracts one for the projects list in slot 0, so three managers mean two open projects.
        /// </summary>
        public int NumProjectsOpen => _controlDisplayManagers.Count - 1;
        /// <summary>
        /// These accessors add and remove handlers directly on the parent Dashboard's events, so
        /// subscribers are attached to the form and not to this object.
        /// </summary>
        internal event EventHandler<SortEventArgs> RequestingSortByNameAsc {
            add { _parent.RequestingSortByNameAsc += value; }
            remove { _parent.RequestingSortByNameAsc -= value; }
        }
        internal event EventHandler<SortEventArgs> RequestingSortByNameDesc {
            add { _parent.RequestingSortByNameDesc += value; }
            remove { _parent.RequestingSortByNameDesc -= value; }
        }
        internal event EventHandler<SortEventArgs> RequestingSortByDate {
            add { _parent.RequestingSortByDate += value; }
            remove { _parent.RequestingSortByDate -= value; }
        }
        internal event EventHandler<SortEventArgs> RequestingLoadFavoriteProjects {
            add { _parent.RequestingLoadFavoriteProjects += value; }
            remove { _parent.RequestingLoadFavoriteProjects -= value; }
        }

        #region Returns Display Managers

        /// <summary>
        /// Depends on the projects selection being displayed first, through LoadProjectsSelection,
        /// before anything else is added.
        /// </summary>
        public TabControlDisplayManager ProjectsDisplayManager => _controlDisplayManagers[0];

        private TabControlDisplayManager _activeDisplayManager;
        public TabControlDisplayManager ActiveDisplayManager {
            get => _activeDisplayManager;
            // Before the new manager is stored, the outgoing one drops its event registrations, so
            // only the active manager keeps its handlers wired.
            private set {
                _activeDisplayManager?.RemoveAllEventRegistrations();
                _activeDisplayManager = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Only reachable through the public constructor, which chains here so that ProjectManager
        /// exists and its events are wired before the view control and parent are set.
        /// </summary>
        private DashboardViewManager() {
            ProjectManager = new ProjectManager(this);
            ProjectManager.RequestRefresh += ProjectManager_RequestRefresh;
            ProjectManager.RequestUpdate += ProjectManager_RequestUpdate;
            ProjectManager.ProjectAdded += ProjectManager_ProjectAdded;
        }

        private void ProjectManager_ProjectAdded() {
            // The null-conditional call covers a host form that is not a Dashboard, where the cast
            // in the public constructor leaves _parent null.
            _parent?.ProjectAdded();
        }

        /// <summary>
        /// The project argument is not used, and the lookup uses the literal caption "Projects"
        /// instead of the localized string used elsewhere.
        /// </summary>
        private void ProjectManager_RequestUpdate(ProjectModel project) {
            TabControlDisplayManager mgr = _controlDisplayManagers.Find(c => c.Control.DisplayCaption.Equals("Projects"));
            mgr?.SendCommand(MenuCommands.Refresh);
        }

        /// <summary>
        /// Reloads the project data first, then redraws the projects list in slot 0 and then the
        /// active manager, which may be the same manager.
        /// </summary>
        private void ProjectManager_RequestRefresh() {
            ProjectManager.RefreshProjects();
            _controlDisplayManagers[0].SendCommand(MenuCommands.Refresh);
            _activeDisplayManager.SendCommand(MenuCommands.Refresh);
        }

        public DashboardViewManager(BackstageViewControl viewControl) : this() {
            _viewControl = viewControl;
            // FindForm returns the containing form, and the as-cast yields null unless that form
            // is a Dashboard.
            _parent = _viewControl.FindForm() as Dashboard;
        }

        #endregion

        /// <summary>
        /// Reuses a manager whose control has the same DisplayCaption; otherwise it creates one
        /// whose Index is the current count, so it gets the next free slot.
        /// </summary>
        public void DisplayControl(BackstageViewTabItem tab, IManagedControl control, XtraTabControl tabControl) {
            TabControlDisplayManager existing = _controlDisplayManagers.Find(c => c.Control.DisplayCaption.Equals(control.DisplayCaption));
            if (existing == null) {
                existing = new TabControlDisplayManager(tab, control, tabControl, _controlDisplayManagers.Count);
                _controlDisplayManagers.Add(existing);
            }
            ActiveDisplayManager = existing;
            ActiveDisplayManager.ShowControl();
        }

        /// <summary>
        /// For controls that have no backstage tab yet, this builds one: a 32x32 glyph scaled from
        /// the control's image and a new XtraTabControl docked to fill the tab's client area.
        /// </summary>
        public void DisplayControl(IManagedControl control) {
            TabControlDisplayManager existing = _controlDisplayManagers.Find(c => c.Control.DisplayCaption.Equals(control.DisplayCaption));
            if (existing != null) {
                ActiveDisplayManager = existing;
            }
            else {
                BackstageViewTabItem controlTab = UIUtility.CreateInitializeUiElement<BackstageViewTabItem>(ctrl => {
                    ctrl.Caption = control.DisplayCaption;
                    ctrl.Glyph = new Bitmap(control.DisplayImage, new Size(32, 32));
                });
                ActiveDisplayManager = new TabControlDisplayManager(controlTab, control, new XtraTabControl(), _controlDisplayManagers.Count);
                
                controlTab.ContentControl = new BackstageViewClientControl {
                    Dock = System.Windows.Forms.DockStyle.Fill,
                    Controls = {
                        ActiveDisplayManager.TabControl
                    }
                };

                // The new tab is added to the view before its manager is recorded, which keeps the
                // visible tabs and the manager list in matching order.
                _viewControl.Items.Add(controlTab);
                _controlDisplayManagers.Add(ActiveDisplayManager);

                // Once a project tab is open, export is offered and favorites are not; the close
                // methods reverse this.
                _parent.EnableExportButton();
                _parent.DisableFavoritesButton();
            }
            
            ActiveDisplayManager.ShowControl();
        }

        public void SetDashboardActiveState(bool isActive) {
            // Both this and DeactivateOveraly always address the projects list control in slot 0,
            // whatever tab is active.
            _controlDisplayManagers[0].Control.SetDashboardActiveState(isActive);
        }

        public void DeactivateOveraly() {
            _controlDisplayManagers[0].Control.DeactivateOverlay();
        }

        internal void LoadProjectsSelection(BackstageViewTabItem projectsBackstageTab, XtraTabControl projectsTab) {
            DisplayControl(projectsBackstageTab, ProjectManager.RetrieveProjectSelectionControl(), projectsTab);
        }

        /// <summary>
        /// Does nothing when the Projects tab or no tab is selected, and a caption with no matching
        /// manager is skipped by the null-conditional call.
        /// </summary>
        public void UpdateSpeedLimit() {
            BackstageViewTabItem selectedTabItem = GetSelectedTabItem();
            if (selectedTabItem == null) return;

            TabControlDisplayManager controlDisplayManager = GetTabControlDisplayManager(selectedTabItem.Caption); 

            controlDisplayManager?.SendCommand(MenuCommands.CheckSpeedLimit);
        }

        /// <summary>
        /// Unlike UpdateSpeedLimit, there is no null check on the looked-up manager before the
        /// command is sent.
        /// </summary>
        public void ExportRawData() {
            BackstageViewTabItem selectedTabItem = GetSelectedTabItem();
            if (selectedTabItem == null) return;

            TabControlDisplayManager controlDisplayManager = GetTabControlDisplayManager(selectedTabItem.Caption);

            controlDisplayManager.SendCommand(MenuCommands.ExportRawData);
        }


        /// <summary>
        /// With no project tab selected, this runs the bulk import dialog and reports progress
        /// through m_statusScreen. It then reloads project data and refreshes every open project
        /// tab. With a project tab selected, the import is left to that tab's manager.
        /// </summary>
        public void ImportData() {
            BackstageViewTabItem selectedTabItem = GetSelectedTabItem();

            if (selectedTabItem == null) {
                m_statusScreen = new StatusScreen(true);
                BulkImportDlgHelper.ShowBulkImportDlgAndImport(m_statusScreen, MigrateDB_StatusCallBack, null, null);
                ProjectManager.ProjectAPI.Reload();
                foreach (BackstageViewTabItem tabItem in GetOpenProjectTabs()) {
                    TabControlDisplayManager manager = GetTabControlDisplayManager(tabItem.Caption);
                    manager?.SendCommand(MenuCommands.Refresh);
                }
            }
            else {
                TabControlDisplayManager controlDisplayManager = GetTabControlDisplayManager(selectedTabItem.Caption);
                controlDisplayManager.SendCommand(MenuCommands.ImportData);
            }
            // Runs in both branches so the projects list shows the result of either import path.
            ProjectManager.RefreshProjects();
            _controlDisplayManagers[0].SendCommand(MenuCommands.Refresh);
        }

        /// <summary>
        /// Collects every backstage tab except the projects list, comparing captions without regard
        /// to case.
        /// </summary>
        private List<BackstageViewTabItem> GetOpenProjectTabs() {
            List<BackstageViewTabItem> list = new List<BackstageViewTabItem>();
            foreach (BackstageViewTabItem tabs in _viewControl.Items.OfType<BackstageViewTabItem>()) {
                string backstageViewTabItemCaption = tabs?.Caption;
                if (!(backstageViewTabItemCaption).ToLower().Equals(StringResources.STR_Projects.ToLower())) {
                    list.Add(tabs);
                }
            }

            return list;
        }

        public void ImportDataFromRadar() {
            // The using block scopes a logged info call, so the call ends when ConnectToRadar
            // returns or throws.
            using (CallEnder callEnder = HRLog.Log.InfoCall()) {
                BackstageViewTabItem selectedTabItem = GetSelectedTabItem();
                serialPortFrm = null;
                ProjectModel selectedProj = null;
                if (selectedTabItem != null) {
                    // The selected tab's caption is taken as the project name, and the out value
                    // from the lookup is discarded.
                    selectedProj = ProjectManager.ProjectAPI.FetchByName(selectedTabItem.Caption, out _);
                }
                RadarConnectionManager connectionManager = new RadarConnectionManager(ProjectManager, _controlDisplayManagers[0]);
                // After a radar import, this handler refreshes all open project tabs and not only
                // the one passed in.
                connectionManager.RefreshProject += ConnectionManager_RefreshProject;

                connectionManager.ConnectToRadar(selectedProj);
            }
        }

        private void ConnectionManager_RefreshProject(ProjectModel obj) {
            foreach (BackstageViewTabItem tabItem in GetOpenProjectTabs()) {
                TabControlDisplayManager manager = GetTabControlDisplayManager(tabItem.Caption);
                manager?.SendCommand(MenuCommands.Refresh);
            }
        }

        /// <summary>
        /// Shared between ImportData, which creates it, and the status callback, which updates it
        /// during the bulk import.
        /// </summary>
        StatusScreen m_statusScreen;
        private void MigrateDB_StatusCallBack(string message, double percentage) {
            m_statusScreen.SetStatus(message, percentage);
        }

        public void NewProject() {
            NewProjectForm newProjectFrm = new NewProjectForm(ProjectManager.ProjectAPI);
            // The project is only created if the dialog closes with OK, using the name and notes
            // the user typed.
            if (newProjectFrm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                ProjectManager.AddProject(newProjectFrm.newProjName.Text, newProjectFrm.projectNotesTextBox.Text);
            }
        }

        public void ConnectToRadar() {
            BackstageViewTabItem selectedTabItem = GetSelectedTabItem();
            // With no project tab selected, the connection is started with a null project and is
            // tied to the projects list display.
            if (selectedTabItem == null) {
                RadarConnectionManager connectionManager =
                    new RadarConnectionManager(ProjectManager, _controlDisplayManagers[0]);
                connectionManager.ConnectToRadar(null);
                return;
            }

            TabControlDisplayManager controlDisplayManager = GetTabControlDisplayManager(selectedTabItem.Caption);
            controlDisplayManager.SendCommand(MenuCommands.ConnectToRadar);
        }

        public bool CloseSpecificProjectModel(ProjectModel model) {
            // Looks the tab up by the model's name rather than by selection, so a project can be
            // closed even when it is not the active tab.
            BackstageViewTabItem selectedTabItem = _viewControl?.Items.OfType<BackstageViewTabItem>().FirstOrDefault(ti => ti.Caption.Equals(model.Name));
            if (selectedTabItem != null) {
                int returnTarget = 0;
                TabControlDisplayManager controlDisplayManager = GetTabControlDisplayManager(selectedTabItem.Caption);
                // A true result means the tab refused to close; the tab and its manager are then
                // kept and false is returned.
                bool blockCloseTab = controlDisplayManager.CloseCurrentTab();
                if (!blockCloseTab) {
                    _controlDisplayManagers.Remove(controlDisplayManager);
                    _viewControl.Items.Remove(selectedTabItem);
                    selectedTabItem.Dispose();
                    // Focus always goes back to the projects list in slot 0 after a close here.
                    ActiveDisplayManager = _controlDisplayManagers[returnTarget];
                    ActiveDisplayManager.ShowControl();
                    // Export is disabled and favorites enabled when only the projects list is
                    // left, or when the closed manager held slot 1.
                    if (_controlDisplayManagers.Count == 1 || controlDisplayManager.Index == 1) {
                        _parent.DisableExportButton();
                        _parent.EnableFavoritesButton();
                    }

                    // Renumbers slots after the removal so every Index again matches the manager's
                    // position; the close methods use Index for later choices.
                    for (int idx = 0; idx < _controlDisplayManagers.Count; idx++){
                        _controlDisplayManagers[idx].Index = idx;
                    }

                    return true;
                }
            }
            return false;
        }

        public bool CloseActiveTabAndContent() {
            bool returnValue = false;

            BackstageViewTabItem selectedTabItem = GetSelectedTabItem();
            if (selectedTabItem != null) {
                TabControlDisplayManager controlDisplayManager = GetTabControlDisplayManager(selectedTabItem.Caption);
                bool blockCloseTab = controlDisplayManager.CloseCurrentTab();
                if (!blockCloseTab) {
                    _controlDisplayManagers.Remove(controlDisplayManager);
                    _viewControl.Items.Remove(selectedTabItem);
                    selectedTabItem.Dispose();
                    // Index is the closed manager's old slot, so Index - 1 is the tab before it.
                    // For example, closing slot 2 of [Projects, A, B] leaves [Projects, A] and
                    // activates A at slot 1.
                    ActiveDisplayManager = _controlDisplayManagers[controlDisplayManager.Index - 1];
                    ActiveDisplayManager.ShowControl();
                    if (_controlDisplayManagers.Count == 1 || controlDisplayManager.Index == 1) {
                        _parent.DisableExportButton();
                        _parent.EnableFavoritesButton();
                    }

                    for (int idx = 0; idx < _controlDisplayManagers.Count; idx++) {
                        _controlDisplayManagers[idx].Index = idx;
                    }
                }
            }

            return returnValue;
        }

        public bool UpdateActiveTabCaption(string caption) {
            bool returnValue = false;

            BackstageViewTabItem selectedTabItem = GetSelectedTabItem();
            if (selectedTabItem != null) {
                // The caption is changed first, so the lookup below finds a manager only if its
                // control already reports the new caption.
                selectedTabItem.Caption = caption;
                TabControlDisplayManager controlDisplayManager = GetTabControlDisplayManager(selectedTabItem.Caption);
                if (controlDisplayManager != null) {
                    // Only the first page of the manager's tab control is renamed.
                    controlDisplayManager.TabControl.TabPages[0].Text = caption;
                    returnValue = true;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Retrieves the TabControlDisplayManager currently managing a specific control.
        /// </summary>
        /// <param name="caption">The caption associated with the requested Control.</param>
        private TabControlDisplayManager GetTabControlDisplayManager(string caption) {
            // Find returns the first manager with an exact, case-sensitive caption match, or null
            // if there is none.
            return _controlDisplayManagers.Find(c => c.Control.DisplayCaption.Equals(caption));
        }

        private BackstageViewTabItem GetSelectedTabItem() {
            BackstageViewTabItem selectedTabItem = _viewControl.Items.OfType<BackstageViewTabItem>().FirstOrDefault(ti => ti.Selected);
            // A selected Projects tab is reported the same as no selection, which sends the menu
            // actions down their projects-list paths.
            if (selectedTabItem == null || selectedTabItem.Caption.ToLower().Equals(StringResources.STR_Projects.ToLower())) {
                selectedTabItem = null;
            }

            return selectedTabItem;
        }

        public void OnProjectOpen()
        {
            _parent.OnProjectOpen();
        }
    }
}
