using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using BelsaRio.Core;
using BelsaRio.DAL;
using BelsaRio.GUICore;
using BelsaRio.Models;
using BelsaRio.Models.Configuration;
using BelsaRio.Models.Reports;
using BelsaRio.StatsAnalyzer.Components;
using BelsaRio.StatsAnalyzer.Components.Projects;
using BelsaRio.StatsAnalyzer.Data;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.StatsAnalyzer.Properties;
using BelsaRio.StatsAnalyzer.Radar;

namespace BelsaRio.StatsAnalyzer
{
    public partial class ProjectAnalysisTabs : XtraUserControl, IManagedControl
    {
        /// <summary>
        /// States of the associated-radar sequence held in actionState.
        /// AssociatedRadarExecuteNextAction reads it on every SerialPortForm event to decide the
        /// next step. Values count up from 0 for actionIdle in declaration order, so
        /// actionTestConneciton is 4.
        /// </summary>
        private enum AssociatedRadarExecuteActions
        {
            actionIdle = 0,
            actionWaitForConnection,
            actionWaitForStatsReadEnd,
            actionFinish,
            actionTestConneciton
        }

        /// <summary>
        /// Current project model. It is replaced whenever the project is fetched again, and
        /// FormInit, GetRequestInfo and ProcessRequest all read it, so they see the last fetched
        /// copy.
        /// </summary>
        private ProjectModel _project;
        private TabControlDisplayManager _displayManager;
        private ProjectManager _projectManager;
        /// <summary>
        /// Set only by the Close command; once it is true, Command returns at once for every later
        /// command.
        /// </summary>
        private bool _closing;

        public event Action CloseRequested;

        /// <summary>
        /// Builds only the designer layout with its placeholder child views; no project, project
        /// manager or display manager is assigned.
        /// </summary>
        public ProjectAnalysisTabs()
        {
            _closing = false;
            InitializeComponent();
        }

        /// <summary>
        /// Stores the manager, project and display manager and builds the designer layout. Outside
        /// design mode it then swaps the designer's parameterless child views for ones built from
        /// this project.
        /// </summary>
        public ProjectAnalysisTabs(ProjectManager projectManager, ProjectModel project, TabControlDisplayManager displayManager)
        {
            _closing = false;
            _projectManager = projectManager;
            _displayManager = displayManager;
            _project = project;
            InitializeComponent();
            if (!DesignMode)
            {
                InitControls();
            }
        }

        /// <summary>
        /// Creates a fresh ProjectAnalysis and ProjectAnalysisTree for _project, hooks their
        /// RefreshProject and docks them to fill. Each tab is cleared first so the new view is its
        /// only control. Command and runButton_Click read Controls[0] of the selected tab, so the
        /// view must stay the first control on these two tabs.
        /// </summary>
        private void InitControls()
        {
            projectAnalysis1 = new ProjectAnalysis(_projectManager, _project, _displayManager);
            projectAnalysis1.RefreshProject += ProjectAnalysis1_RefreshProject;
            projectAnalysis1.Dock = DockStyle.Fill;
            tabPageDateSelectionView.Controls.Clear();
            tabPageDateSelectionView.Controls.Add(projectAnalysis1);
            projectAnalysisTree1 = new ProjectAnalysisTree(_projectManager, _project, _displayManager);
            projectAnalysisTree1.RefreshProject += ProjectAnalysisTree1_RefreshProject;
            projectAnalysisTree1.Dock = DockStyle.Fill;
            tabPageManageImportedData.Controls.Clear();
            tabPageManageImportedData.Controls.Add(projectAnalysisTree1);
        }

        /// <summary>
        /// The date-selection view already hands back the model to show, so the views are rebuilt
        /// from it directly without a fetch.
        /// </summary>
        private void ProjectAnalysis1_RefreshProject(ProjectModel updateProj)
        {
            PerformProjectRefresh(updateProj);
        }

        /// <summary>
        /// For a change in the imported-data tree, the manager's project list is refreshed first
        /// and the project is then fetched again by id. The rebuild uses the fetched model, not the
        /// one passed in, and the fetch's message output is not read.
        /// </summary>
        private void ProjectAnalysisTree1_RefreshProject(ProjectModel updateProj)
        {
            _projectManager.RefreshProjects();
            string message;
            updateProj = _projectManager.ProjectAPI.FetchById(updateProj.Id, out message);
            PerformProjectRefresh(updateProj);
        }

        /// <summary>
        /// Rebuilds both child views from updateProj. The old instances are unsubscribed first so
        /// that a later RefreshProject from a removed view does not rebuild this control again; the
        /// null checks cover the case where no view exists yet. It ends by raising this control's
        /// RefreshProject with the new model for the host.
        /// </summary>
        private void PerformProjectRefresh(ProjectModel updateProj)
        {
            _project = updateProj;
            if (projectAnalysis1 != null)
            {
                projectAnalysis1.RefreshProject -= ProjectAnalysis1_RefreshProject;
            }
            projectAnalysis1 = new ProjectAnalysis(_projectManager, _project, _displayManager);
            projectAnalysis1.RefreshProject += ProjectAnalysis1_RefreshProject;
            projectAnalysis1.Dock = DockStyle.Fill;
            tabPageDateSelectionView.Controls.Clear();
            tabPageDateSelectionView.Controls.Add(projectAnalysis1);
            if (projectAnalysisTree1 != null)
            {
                projectAnalysisTree1.RefreshProject -= ProjectAnalysisTree1_RefreshProject;
            }
            projectAnalysisTree1 = new ProjectAnalysisTree(_projectManager, _project, _displayManager);
            projectAnalysisTree1.RefreshProject += ProjectAnalysisTree1_RefreshProject;
            projectAnalysisTree1.Dock = DockStyle.Fill;
            tabPageManageImportedData.Controls.Clear();
            tabPageManageImportedData.Controls.Add(projectAnalysisTree1);
            RefreshProject?.Invoke(_project);
        }

        /// <summary>
        /// The 64-pixel resource icon is scaled into a new 32x32 bitmap once, when the control is
        /// constructed, and every read returns that same image.
        /// </summary>
        public Image DisplayImage { get; } = new Bitmap(Resources.open_project_white_64, new Size(32, 32));

        /// <summary>
        /// Caption for the host tab: the project's name, or an empty string while no project is
        /// set.
        /// </summary>
        public string DisplayCaption
        {
            get
            {
                var caption = string.Empty;
                if (_project != null)
                {
                    caption = _project.Name;
                }

                return caption;
            }
        }

        /// <summary>
        /// Raised after the child views are rebuilt, after a radar-connection refresh and after an
        /// associated-radar stats import; the argument is the project model to show.
        /// </summary>
        public event Action<ProjectModel> RefreshProject;

        /// <summary>
        /// Raised when CheckSpeedLimitChange stores a new speed limit for the project.
        /// </summary>
        public event Action<ProjectModel> UpdateProject;

        public TabControlDisplayManager DisplayManager { get; set; }

        public bool EventsRegistered { get; private set; }

        bool IManagedControl.Visible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        /// <summary>
        /// Entry point for menu commands from the host. Any pending speed-limit edit is stored
        /// first. Every command except Close then goes to the first control of the selected tab
        /// when that control is an IManagedControl, so every tab must hold at least one control.
        /// After that, some commands get extra handling here: ConnectToRadar, ImportData, Refresh
        /// and Close.
        /// </summary>
        public void Command(MenuCommands theCommand)
        {
            if (_closing)
            {
                return;
            }
            CheckSpeedLimitChange();
            // Controls[0] is the control added first to the page. On the first two tabs that is
            // the analysis view, on the radar tab it is the group box, and on the lane, vehicle
            // and GPS tabs it is their single child.
            var managedControl = ((XtraTabPage)xtraTabControl1.SelectedTabPage).Controls[0] as IManagedControl;
            if (managedControl != null && theCommand != MenuCommands.Close)
            {
                managedControl.Command(theCommand);
            }

            // ConnectToRadar is handled here only when the selected tab's first control is not a
            // managed control; otherwise that control has already received the command above.
            if (theCommand == MenuCommands.ConnectToRadar)
            {
                if (managedControl == null)
                {
                    // A new RadarConnectionManager is created for each such command. Its
                    // RefreshProject goes to RadarConnectionManager_RefreshProject, so a
                    // connection that changes the project reloads this control.
                    var radarConnectionManager = new RadarConnectionManager(_projectManager, _displayManager);
                    radarConnectionManager.RefreshProject += RadarConnectionManager_RefreshProject;
                    radarConnectionManager.ConnectToRadar(_project);
                }
            }
            else
            {
                if (theCommand == MenuCommands.ImportData || theCommand == MenuCommands.Refresh)
                {
                    string message;
                    // The project is fetched again before the rebuild so that imported data
                    // appears. FormInit then re-adds list items and only the extra tabs not yet
                    // present, because its tab helpers check tab names first.
                    _project = _projectManager.ProjectAPI.FetchById(_project.Id, out message);
                    InitControls();
                    FormInit();
                    Invalidate();
                }
                else
                {
                    if (theCommand == MenuCommands.Close)
                    {
                        // Set before forwarding, so any Command that reaches this control while
                        // the child views shut down returns at once.
                        _closing = true;
                        for (var i = 0; i < xtraTabControl1.TabPages.Count; i++)
                        {
                            managedControl = ((XtraTabPage)xtraTabControl1.TabPages[i]).Controls[0] as IManagedControl;
                            if (managedControl != null)
                            {
                                managedControl.Command(theCommand);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reloads _project through FetchByIdFromDb and rebuilds the report list and tabs with
        /// FormInit, but keeps the existing child views. The event passes on the project the
        /// manager reported, not the re-fetched one.
        /// </summary>
        private void RadarConnectionManager_RefreshProject(ProjectModel project)
        {
            string message;
            _project = _projectManager.ProjectAPI.FetchByIdFromDb(_project.Id, out message);
            FormInit();
            RefreshProject?.Invoke(project);
        }

        public void SetDashboardActiveState(bool isActive)
        {
        }

        public void DeactivateOverlay()
        {
        }

        /// <summary>
        /// Detaches the tree view's refresh handler, then clears EventsRegistered if it was set.
        /// The date-selection view's handler stays attached.
        /// </summary>
        public void RemoveEventRegistrations()
        {
            if (projectAnalysisTree1 != null)
            {
                projectAnalysisTree1.RefreshProject -= ProjectAnalysisTree1_RefreshProject;
            }
            if (!EventsRegistered)
            {
                return;
            }

            EventsRegistered = false;
        }

        /// <summary>
        /// The spin box value is written to the project and the database before the request is
        /// built, so the analysis uses the current speed limit. The request comes from the selected
        /// tab's first control when it implements IDisplayProjectDetails; on any other tab nothing
        /// runs. The wait cursor object is disposed when the using block ends, also when
        /// ProcessRequest returns early after a warning.
        /// </summary>
        private void runButton_Click(object sender, EventArgs e)
        {
            using (var waitCursor = new CWaitCursor())
            {
                _project.SpeedLimit = (int)speedLimitNumericUpDown.Value;
                SQLiteDAL.Instance.SetProjectSpeedLimit(_project.Id, _project.SpeedLimit.Value);
                var displayControl = ((XtraTabPage)xtraTabControl1.SelectedTabPage).Controls[0] as IDisplayProjectDetails;;
                if (displayControl != null)
                {
                    ProcessRequest(displayControl.GetRequestInfo(), displayControl);
                    // A full garbage collection is forced after each run, on the UI thread.
                    GC.Collect();
                }
            }
        }

        /// <summary>
        /// Takes the last entry of each non-empty stats list, sorts those candidates using
        /// StatsInfo's own ordering, and builds the request from the first one. When all four
        /// lists are empty, the request info is returned without a Request.
        /// </summary>
        private ReportRequestInfo GetRequestInfo()
        {
            var latestStatsInfos = new List<StatsInfo>();
            if (_project.IncomingStatsInfo.Count > 0)
            {
                latestStatsInfos.Add(_project.IncomingStatsInfo[_project.IncomingStatsInfo.Count - 1]);
            }
            if (_project.OutgoingStatsInfo.Count > 0)
            {
                latestStatsInfos.Add(_project.OutgoingStatsInfo[_project.OutgoingStatsInfo.Count - 1]);
            }
            if (_project.CrossFireStatsInfo.Count > 0)
            {
                latestStatsInfos.Add(_project.CrossFireStatsInfo[_project.CrossFireStatsInfo.Count - 1]);
            }
            if (_project.SpeedLaneStatsInfo.Count > 0)
            {
                latestStatsInfos.Add(_project.SpeedLaneStatsInfo[_project.SpeedLaneStatsInfo.Count - 1]);
            }
            latestStatsInfos.Sort();

            var requestInfo = new ReportRequestInfo();
            if (latestStatsInfos.Count == 0)
            {
                return requestInfo;
            }
            var statsInfo = latestStatsInfos[0];
            // Direction is tested before record type, so an incoming or outgoing entry becomes a
            // histogram request whatever its RecType, and only that one entry goes into the
            // direction list. No branch here builds a bike-track request. If none of the four
            // tests matches, Request stays null while the dates are still set, and ProcessRequest
            // then does nothing.
            if (statsInfo.Dir == TARGET_DIRECTION.DIR_INCOMING || statsInfo.Dir == TARGET_DIRECTION.DIR_OUTGOING)
            {
                requestInfo.Request = new HistogramReportRequest(_project);
                if (statsInfo.Dir == TARGET_DIRECTION.DIR_INCOMING)
                {
                    requestInfo.IncomingStatsInfos.Add(statsInfo);
                }
                else
                {
                    requestInfo.OutgoingStatsInfos.Add(statsInfo);
                }
            }
            else if (statsInfo.RecType == FLASH_STORAGE_RECORD.RECORD_STATUS)
            {
                requestInfo.Request = new StatusDataReportRequest(_project);
            }
            else if (statsInfo.RecType == FLASH_STORAGE_RECORD.RECORD_LANE_CNT)
            {
                requestInfo.Request = new CrossFireReportRequest(_project);
            }
            else if (statsInfo.Dir == TARGET_DIRECTION.SPEEDLANE)
            {
                requestInfo.Request = new SpeedLaneReportRequest(_project);
            }
            // The dates cover only the chosen entry's data span. For example, when the newest
            // incoming block wins, only that block's start and end are requested, not the whole
            // project.
            requestInfo.StartDate = statsInfo.DataStartTime;
            requestInfo.StopDate = statsInfo.DataEndTime;
            return requestInfo;
        }

        /// <summary>
        /// Dispatches on the exact runtime type of requestInfo.Request; GetType equality means a
        /// subclass matches no branch, and a null Request does nothing. Each branch loads data,
        /// turns the checked report items into flags, and shows a warning instead of analysing when
        /// no checked item maps to a flag. displayControl may be null, as after a radar import; the
        /// VIN and ambient temperature item is then skipped in the branches that need it.
        /// </summary>
        private void ProcessRequest(ReportRequestInfo requestInfo, IDisplayProjectDetails displayControl)
        {
            var doAnalysis = false;
            var projectAnalysisController = new ProjectAnalysisController();

            // Stays null until a load, or the first checked item, creates it. The outgoing load
            // below receives the current value as its first argument.
            HistogramReportRequest request = null;

            if (requestInfo.Request != null)
            {
                if (requestInfo.Request.GetType() == typeof(HistogramReportRequest))
                {
                    if (reportsCheckedListBox.CheckedItems.Count > 0)
                    {
                        // Merging needs both direction lists non-empty, the merge radio button
                        // both visible and checked, and both include boxes checked. Example: with
                        // both boxes checked but "no merge" selected, the else branch below loads
                        // incoming and then outgoing as separate directions.
                        if (requestInfo.IncomingStatsInfos != null && requestInfo.IncomingStatsInfos.Count > 0 &&
                            requestInfo.OutgoingStatsInfos != null && requestInfo.OutgoingStatsInfos.Count > 0 &&
                            mergeDirectionsRadioButton.Visible &&
                            mergeDirectionsRadioButton.Checked &&
                            includeIncomingCheckBox.Checked &&
                            includeOutgoingCheckBox.Checked)
                        {
                            var mergedDirections = new List<StatsInfo>();
                            if (requestInfo.IncomingStatsInfos.Count > 0 && requestInfo.OutgoingStatsInfos.Count > 0)
                            {
                                mergedDirections.AddRange(requestInfo.IncomingStatsInfos);
                                mergedDirections.AddRange(requestInfo.OutgoingStatsInfos);
                                // Incoming entries come first in the merged list. The last
                                // argument passes whether the merge group box is visible, which
                                // holds whenever its radio button reports itself visible.
                                request = projectAnalysisController.LoadHistogramData(request, requestInfo.Request.Project, mergedDirections, requestInfo.StartDate, requestInfo.StopDate, (requestInfo.IncomingStatsInfos.Count > 0), mergeSelectionGroupBox.Visible);
                            }
                            else
                            {
                                request = new HistogramReportRequest(_project);
                            }
                        }
                        else
                        {
                            // Each direction is loaded only when its box is checked and its list
                            // has entries. Example: with incoming unchecked and outgoing checked
                            // with entries, only the second call runs, and it starts from a null
                            // request.
                            if (includeIncomingCheckBox.Checked && requestInfo.IncomingStatsInfos.Count > 0)
                            {
                                if (requestInfo.IncomingStatsInfos.Count > 0)
                                {
                                    request = projectAnalysisController.LoadHistogramData(request, requestInfo.Request.Project, requestInfo.IncomingStatsInfos, requestInfo.StartDate, requestInfo.StopDate, true, false);
                                }
                                else
                                {
                                    request = new HistogramReportRequest(_project);
                                }
                            }

                            if (includeOutgoingCheckBox.Checked && requestInfo.OutgoingStatsInfos.Count > 0)
                            {
                                if (requestInfo.OutgoingStatsInfos.Count > 0)
                                {
                                    request = projectAnalysisController.LoadHistogramData(request, requestInfo.Request.Project, requestInfo.OutgoingStatsInfos, requestInfo.StartDate, requestInfo.StopDate, false, false);
                                }
                                else
                                {
                                    request = new HistogramReportRequest(_project);
                                }
                            }
                        }
                    }

                    // The first iteration creates the request if it is still null, so after this
                    // loop request is non-null whenever any item is checked. doAnalysis becomes
                    // true only for items equal to one of the known report strings.
                    foreach (string item in reportsCheckedListBox.CheckedItems)
                    {
                        if (request == null)
                        {
                            request = new HistogramReportRequest(_project);
                        }
                        if (item.Equals(StringResources.STR_Analyze) && request != null)
                        {
                            request.DoAnalysis = true;
                            doAnalysis = true;
                        }
                        if (item.Equals(StringResources.STR_AverageSpeedChart) && request != null)
                        {
                            request.SpeedScatterChart = true;
                            doAnalysis = true;
                        }
                        if (item.Equals(StringResources.STR_Vehicle_Volumes_Chart) && request != null)
                        {
                            request.CountScatterChart = true;
                            doAnalysis = true;
                        }
                        if (item.Equals(StringResources.STR_VolumeBySpeedHistogram) && request != null)
                        {
                            request.VolumeBySpeedHistogram = true;
                            doAnalysis = true;
                        }
                        if (item.Equals(StringResources.STR_PercentileSpeedChart) && request != null)
                        {
                            request.PercentileSpeed = true;
                            doAnalysis = true;
                        }
                        // The VIN and ambient temperature chart uses the display control's own
                        // status request info and its dates, not the dates in requestInfo. It is
                        // skipped when displayControl is null.
                        if (item.Equals(StringResources.STR_VinAndAmbientTemperature) && displayControl != null)
                        {
                            doAnalysis = true;
                            if (request != null)
                            {
                                request.ChartVinAmbientTemp = true;
                            }
                            var statusRequestInfo = displayControl.GetStatusRequestInfo();
                            if (request == null)
                            {
                                request = new HistogramReportRequest(_project);
                            }
                            request.StatusDataReportRequest = projectAnalysisController.LoadStatusRequest(_project, statusRequestInfo.RequestedStatsInfos, statusRequestInfo.StartDate, statusRequestInfo.StopDate);
                        }
                        if (item.Equals(StringResources.STR_ViewGPSMapLocation))
                        {
                            doAnalysis = true;
                            if (request != null)
                            {
                                request.ViewGPSLocationMap = true;
                            }
                        }
                        if (item.Equals(StringResources.STR_ViewRawData) && request != null)
                        {
                            request.ViewRawData = true;
                            doAnalysis = true;
                        }
                    }
                    // request can be null here only when nothing is checked; with checked items
                    // this test catches the case where none of them matched a report string.
                    if (request == null || !doAnalysis)
                    {
                        MessageBox.Show("One of the above report types must be selected", "Select a report", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // RequestInfo is attached last, so the controller receives the same dates and
                    // stats selection that were used for loading.
                    request.RequestInfo = requestInfo;
                    projectAnalysisController.AnalyzeData(request);
                }
                else if (requestInfo.Request.GetType() == typeof(CrossFireReportRequest))
                {
                    CrossFireReportRequest crossFireReportRequest = null;
                    if (reportsCheckedListBox.CheckedItems.Count > 0)
                    {
                        // The lane load uses the DataId of the first crossfire stats entry. It
                        // runs only if some item is checked, so an empty check list leads to the
                        // date warning below rather than the report warning.
                        crossFireReportRequest = projectAnalysisController.LoadLaneRequest(_project, requestInfo.RequestedStatsInfos, requestInfo.StartDate, requestInfo.StopDate, _project.CrossFireStatsInfo[0].DataId);
                    }
                    if (crossFireReportRequest == null)
                    {
                        MessageBox.Show("Unable to load Report Data.  Check selected dates.", "Check Dates", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    foreach (string item in reportsCheckedListBox.CheckedItems)
                    {
                        if (item.Equals(StringResources.STR_Analyze))
                        {
                            crossFireReportRequest.DoAnalysis = true;
                            doAnalysis = true;
                        }
                        if (item.Equals(StringResources.STR_Vehicle_Volumes_Chart))
                        {
                            doAnalysis = true;
                            crossFireReportRequest.ChartCountScatter = true;
                        }
                        else if (item.Equals(StringResources.STR_VinAndAmbientTemperature) && displayControl != null)
                        {
                            doAnalysis = true;
                            crossFireReportRequest.ChartVinAmbientTemp = true;
                            var statusRequestInfo = displayControl.GetStatusRequestInfo();
                            crossFireReportRequest.StatusDataReportRequest = projectAnalysisController.LoadStatusRequest(_project, statusRequestInfo.RequestedStatsInfos, statusRequestInfo.StartDate, statusRequestInfo.StopDate);
                        }
                        else if (item.Equals(StringResources.STR_ViewRawData))
                        {
                            crossFireReportRequest.ViewRawData = true;
                            doAnalysis = true;
                        }
                    }
                    if (crossFireReportRequest == null || !doAnalysis)
                    {
                        MessageBox.Show("One of the above report types must be selected", "Select a report", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    crossFireReportRequest.RequestInfo = requestInfo;
                    projectAnalysisController.AnalyzeLaneData(crossFireReportRequest, _project);
                }
                else if (requestInfo.Request.GetType() == typeof(SpeedLaneReportRequest))
                {
                    // Speed-lane requests map Analyze, percentile, volumes, volume by speed,
                    // average speed and raw data. The VIN and GPS items that FormInit may also
                    // list are not mapped here, so checking only those ends in the report warning.
                    SpeedLaneReportRequest speedLaneReportRequest = null;
                    if (reportsCheckedListBox.CheckedItems.Count > 0)
                    {
                        var start = DateTime.Now;
                        speedLaneReportRequest = projectAnalysisController.LoadSpeedLaneData(_project, requestInfo.RequestedStatsInfos, requestInfo.StartDate, requestInfo.StopDate, _project.SpeedLaneStatsInfo[0].DataId);
                        var  totalMilliSec = DateTime.Now - start;
                    }
                    if (speedLaneReportRequest == null)
                    {
                        MessageBox.Show("Unable to load Report Data.  Check selected dates.", "Check Dates", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    foreach (string item in reportsCheckedListBox.CheckedItems)
                    {
                        if (item.Equals(StringResources.STR_Analyze))
                        {
                            speedLaneReportRequest.DoAnalysis = true;
                            doAnalysis = true;
                        }

                        if (item.Equals(StringResources.STR_PercentileSpeedChart))
                        {
                            speedLaneReportRequest.ChartPercentileSpeed = true;
                            doAnalysis = true;
                        }

                        if (item.Equals(StringResources.STR_Vehicle_Volumes_Chart))
                        {
                            speedLaneReportRequest.VehicleVolumes = true;
                            doAnalysis = true;
                        }

                        if (item.Equals(StringResources.STR_VolumeBySpeedHistogram))
                        {
                            speedLaneReportRequest.ChartLaneHistogram = true;
                            doAnalysis = true;
                        }

                        if (item.Equals(StringResources.STR_AverageSpeedChart))
                        {
                            speedLaneReportRequest.ChartLaneScatter = true;
                            doAnalysis = true;
                        }
                        if (item.Equals(StringResources.STR_ViewRawData))
                        {
                            speedLaneReportRequest.ViewRawData = true;
                            doAnalysis = true;
                        }
                    }

                    if (speedLaneReportRequest == null || !doAnalysis)
                    {
                        MessageBox.Show("One of the above report types must be selected", "Select a report", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    speedLaneReportRequest.RequestInfo = requestInfo;
                    projectAnalysisController.AnalyzeSpeedLaneData(speedLaneReportRequest, _project);
                }
                else if (requestInfo.Request.GetType() == typeof(BikeTrackReportRequest))
                {
                    // Direction table: merge radio visible and checked with both boxes checked
                    // gives Merge; both boxes checked without merge gives Seperate; only outgoing
                    // gives Outbound; only incoming gives Inbound; neither gives None. One of
                    // these branches always replaces the initial value.
                    BikeTrackDir bikeTrackDir = BikeTrackDir.Seperate;

                    BikeTrackReportRequest bikeTrackReportRequest = null;

                    if ((mergeDirectionsRadioButton.Visible && mergeDirectionsRadioButton.Checked) &&
                        (includeIncomingCheckBox.Checked && includeOutgoingCheckBox.Checked))
                    {
                        bikeTrackDir = BikeTrackDir.Merge;
                    }
                    else if (includeOutgoingCheckBox.Checked && includeIncomingCheckBox.Checked)
                    {
                        bikeTrackDir = BikeTrackDir.Seperate;
                    }
                    else if (includeOutgoingCheckBox.Checked && !includeIncomingCheckBox.Checked)
                    {
                        bikeTrackDir = BikeTrackDir.Outbound;
                    }
                    else if (!includeOutgoingCheckBox.Checked && includeIncomingCheckBox.Checked)
                    {
                        bikeTrackDir = BikeTrackDir.Inbound;
                    }
                    else
                    {
                        bikeTrackDir = BikeTrackDir.None;
                    }

                    if (reportsCheckedListBox.CheckedItems.Count > 0)
                    {
                        // Uses the DataId of the first bike-track stats entry together with the
                        // direction chosen above; nothing loads when no item is checked.
                        bikeTrackReportRequest = projectAnalysisController.LoadBikeTrackData(_project, requestInfo.RequestedStatsInfos,
                            requestInfo.StartDate, requestInfo.StopDate, _project.BikeTrackStatsInfo[0].DataId, bikeTrackDir);
                    }
                    if (bikeTrackReportRequest == null)
                    {
                        MessageBox.Show("Unable to load Report Data.  Check selected dates.", "Check Dates", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    foreach (string item in reportsCheckedListBox.CheckedItems)
                    {
                        if (item.Equals(StringResources.STR_Analyze))
                        {
                            bikeTrackReportRequest.DoAnalysis = true;
                            doAnalysis = true;
                        }

                        if (item.Equals(StringResources.STR_PercentileSpeedChart))
                        {
                            bikeTrackReportRequest.ChartPercentileSpeed = true;
                            doAnalysis = true;
                        }

                        if (item.Equals(StringResources.STR_Vehicle_Volumes_Chart))
                        {
                            bikeTrackReportRequest.VehicleVolumes = true;
                            doAnalysis = true;
                        }

                        if (item.Equals(StringResources.STR_VolumeBySpeedHistogram))
                        {
                            bikeTrackReportRequest.ChartLaneHistogram = true;
                            doAnalysis = true;
                        }

                        if (item.Equals(StringResources.STR_AverageSpeedChart))
                        {
                            bikeTrackReportRequest.ChartLaneScatter = true;
                            doAnalysis = true;
                        }

                        if (item.Equals(StringResources.STR_ViewRawData))
                        {
                            bikeTrackReportRequest.ViewRawData = true;
                            doAnalysis = true;
                        }

                        if (item.Equals(StringResources.STR_VinAndAmbientTemperature) && displayControl != null)
                        {
                            bikeTrackReportRequest.ChartVinAmbientTemp = true;
                            var statusRequestInfo = displayControl.GetStatusRequestInfo();
                            bikeTrackReportRequest.StatusDataReportRequest = projectAnalysisController.LoadStatusRequest(_project, statusRequestInfo.RequestedStatsInfos, statusRequestInfo.StartDate, statusRequestInfo.StopDate);
                            doAnalysis = true;
                        }
                        if (item.Equals(StringResources.STR_ViewGPSMapLocation))
                        {
                            bikeTrackReportRequest.ViewGPSLocationMap = true;
                            doAnalysis = true;
                        }
                    }

                    if (bikeTrackReportRequest == null || !doAnalysis)
                    {
                        MessageBox.Show("One of the above report types must be selected", "Select a report", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    bikeTrackReportRequest.RequestInfo = requestInfo;
                    projectAnalysisController.AnalyzeBikeTrackData(bikeTrackReportRequest, _project);
                }
                else if (requestInfo.Request.GetType() == typeof(StatusDataReportRequest))
                {
                    // Status requests ignore the checked list and its warning; the status data for
                    // the request's dates is loaded and charted at once.
                    var request1 = projectAnalysisController.LoadStatusRequest(_project, requestInfo.RequestedStatsInfos, requestInfo.StartDate, requestInfo.StopDate);
                    ChartHelper.ChartVoltageTemperature(request1);
                }
            }
        }

        /// <summary>
        /// Load runs FormInit once the designer layout exists. The ImportData and Refresh commands
        /// and a radar-connection refresh run it again.
        /// </summary>
        private void ProjectAnalysisTabs_Load(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                FormInit();
            }
        }

        /// <summary>
        /// Resets the direction and merge controls, selects "no merge" and restores the speed
        /// limit. When any data count is positive, it then rebuilds the report list from the stats
        /// lists present and appends the lane, vehicle and GPS tabs those data kinds need. An item
        /// is added only if absent, so a report offered by several data kinds appears once, at the
        /// place it was first added. Example: with incoming and crossfire data the list is Analyze,
        /// average speed, volumes, volume by speed, percentile and raw data, and crossfire adds
        /// none of its three items again.
        /// </summary>
        private void FormInit()
        {
            DefaultConfiguration();

            // This enables the merge group because DefaultConfiguration has just checked both
            // boxes; the group stays hidden until a later step makes it visible.
            SetupMergeSettings();
            noMergeRadioButton.Checked = true;
            if (_project.SpeedLimit != null)
            {
                // NumericUpDown.Value must lie between the control's Minimum and Maximum, which
                // come from resources; a stored limit outside that range makes this assignment
                // throw. With no stored limit the box shows 25, and CheckSpeedLimitChange writes
                // that 25 to the project on the next command.
                speedLimitNumericUpDown.Value = (decimal)_project.SpeedLimit.Value;
            }
            else
            {
                speedLimitNumericUpDown.Value = 25;
            }
            // The counts decide whether to rebuild, but items are added from the stats lists. When
            // every count is zero the list is not cleared and keeps its previous items.
            if (_project.InCount > 0 || _project.OutCount > 0 || _project.CrossFireCount > 0 || _project.SpeedLaneCount > 0 || _project.StatusCount > 0 || _project.BikeTrackCount > 0)
            {
                reportsCheckedListBox.Items.Clear();

                // The direction boxes and merge group are shown only when both incoming and
                // outgoing data exist, or, further down, when bike-track data exists.
                if (_project.IncomingStatsInfo.Count > 0 && _project.OutgoingStatsInfo.Count > 0)
                {
                    includeIncomingCheckBox.Visible = includeOutgoingCheckBox.Visible = mergeSelectionGroupBox.Visible = true;
                    includeIncomingCheckBox.Checked = true;
                }

                // Histogram reports are offered when either direction has data, even if only one
                // direction does.
                if ((_project.IncomingStatsInfo != null && _project.IncomingStatsInfo.Count > 0) ||
                    (_project.OutgoingStatsInfo != null && _project.OutgoingStatsInfo.Count > 0))
                {
                    if (!reportsCheckedListBox.Items.Contains(StringResources.STR_Analyze))
                    {
                        reportsCheckedListBox.Items.Add(StringResources.STR_Analyze);
                    }
                    if (!reportsCheckedListBox.Items.Contains(StringResources.STR_AverageSpeedChart))
                    {
                        reportsCheckedListBox.Items.Add(StringResources.STR_AverageSpeedChart);
                    }
                    if (!reportsCheckedListBox.Items.Contains(StringResources.STR_Vehicle_Volumes_Chart))
                    {
                        reportsCheckedListBox.Items.Add(StringResources.STR_Vehicle_Volumes_Chart);
                    }
                    if (!reportsCheckedListBox.Items.Contains(StringResources.STR_VolumeBySpeedHistogram))
                    {
                        reportsCheckedListBox.Items.Add(StringResources.STR_VolumeBySpeedHistogram);
                    }
                    if (!reportsCheckedListBox.Items.Contains(StringResources.STR_PercentileSpeedChart))
                    {
                        reportsCheckedListBox.Items.Add(StringResources.STR_PercentileSpeedChart);
                    }
                    if (!reportsCheckedListBox.Items.Contains(StringResources.STR_ViewRawData))
                    {
                        reportsCheckedListBox.Items.Add(StringResources.STR_ViewRawData);
                    }
                }

                // Crossfire data offers analysis, volumes and raw data, plus the lane
                // configuration tab.
                if (_project.CrossFireStatsInfo != null && _project.CrossFireStatsInfo.Count > 0)
                {
                    if (!reportsCheckedListBox.Items.Contains(StringResources.STR_Analyze))
                    {
                        reportsCheckedListBox.Items.Add(StringResources.STR_Analyze);
                    }
                    if (!reportsCheckedListBox.Items.Contains(StringResources.STR_Vehicle_Volumes_Chart))
                    {
                        reportsCheckedListBox.Items.Add(StringResources.STR_Vehicle_Volumes_Chart);
                    }
                    if (!reportsCheckedListBox.Items.Contains(StringResources.STR_ViewRawData))
                    {
                        reportsCheckedListBox.Items.Add(StringResources.STR_ViewRawData);
                    }

                    AddCrossfireTabs();
                }

                // Speed-lane data offers six reports and asks for both the lane and the vehicle
                // configuration tabs.
                if (_project.SpeedLaneStatsInfo != null && _project.SpeedLaneStatsInfo.Count > 0)
                {
                    if (!reportsCheckedListBox.Items.Contains(StringResources.STR_Analyze))
                    {
                        reportsCheckedListBox.Items.Add(StringResources.STR_Analyze);
                    }
                    if (!reportsCheckedListBox.Items.Contains(StringResources.STR_PercentileSpeedChart))
                    {
                        reportsCheckedListBox.Items.Add(StringResources.STR_PercentileSpeedChart);
                    }
                    if (!reportsCheckedListBox.Items.Contains(StringResources.STR_Vehicle_Volumes_Chart))
                    {
                        reportsCheckedListBox.Items.Add(StringResources.STR_Vehicle_Volumes_Chart);
                    }
                    if (!reportsCheckedListBox.Items.Contains(StringResources.STR_VolumeBySpeedHistogram))
                    {
                        reportsCheckedListBox.Items.Add(StringResources.STR_VolumeBySpeedHistogram);
                    }
                    if (!reportsCheckedListBox.Items.Contains(StringResources.STR_AverageSpeedChart))
                    {
                        reportsCheckedListBox.Items.Add(StringResources.STR_AverageSpeedChart);
                    }
                    if (!reportsCheckedListBox.Items.Contains(StringResources.STR_ViewRawData))
                    {
                        reportsCheckedListBox.Items.Add(StringResources.STR_ViewRawData);
                    }
                    AddSpeedlaneTabs();
                }

                // Bike-track data shows the direction boxes and merge group and checks incoming,
                // even when only one direction exists.
                if (_project.BikeTrackStatsInfo != null && _project.BikeTrackStatsInfo.Count > 0)
                {
                    includeIncomingCheckBox.Visible = includeOutgoingCheckBox.Visible = mergeSelectionGroupBox.Visible = true;
                    includeIncomingCheckBox.Checked = true;
                    if (!reportsCheckedListBox.Items.Contains(StringResources.STR_Analyze))
                    {
                        reportsCheckedListBox.Items.Add(StringResources.STR_Analyze);
                    }

                    if (!reportsCheckedListBox.Items.Contains(StringResources.STR_PercentileSpeedChart))
                    {
                        reportsCheckedListBox.Items.Add(StringResources.STR_PercentileSpeedChart);
                    }
                    if (!reportsCheckedListBox.Items.Contains(StringResources.STR_Vehicle_Volumes_Chart))
                    {
                        reportsCheckedListBox.Items.Add(StringResources.STR_Vehicle_Volumes_Chart);
                    }
                    if (!reportsCheckedListBox.Items.Contains(StringResources.STR_VolumeBySpeedHistogram))
                    {
                        reportsCheckedListBox.Items.Add(StringResources.STR_VolumeBySpeedHistogram);
                    }
                    if (!reportsCheckedListBox.Items.Contains(StringResources.STR_AverageSpeedChart))
                    {
                        reportsCheckedListBox.Items.Add(StringResources.STR_AverageSpeedChart);
                    }
                    if (!reportsCheckedListBox.Items.Contains(StringResources.STR_ViewRawData))
                    {
                        reportsCheckedListBox.Items.Add(StringResources.STR_ViewRawData);
                    }

                    AddBikeTrackTabs();
                }

                // The status item needs both a positive StatusCount and a non-empty status list.
                if (_project.StatusCount > 0 && _project.StatusStatsInfo != null && _project.StatusStatsInfo.Count > 0)
                {
                    if (!reportsCheckedListBox.Items.Contains(StringResources.STR_VinAndAmbientTemperature))
                    {
                        reportsCheckedListBox.Items.Add(StringResources.STR_VinAndAmbientTemperature);
                    }
                }


                // Checks whichever item was added first: Analyze when any histogram, crossfire,
                // speed-lane or bike-track data exists, otherwise the VIN and ambient temperature
                // item. This call needs at least one item in the list.
                reportsCheckedListBox.SetItemCheckState(0, CheckState.Checked);

                // The GPS tab is tried for speed-lane, crossfire, status, incoming or outgoing
                // data; bike-track data alone does not reach it.
                if ((_project.SpeedLaneStatsInfo != null && _project.SpeedLaneStatsInfo.Count > 0) ||
                    (_project.CrossFireStatsInfo != null && _project.CrossFireStatsInfo.Count > 0) ||
                    (_project.StatusCount > 0 && _project.StatusStatsInfo != null && _project.StatusStatsInfo.Count > 0) ||
                    (_project.IncomingStatsInfo != null && _project.IncomingStatsInfo.Count > 0 ||
                     _project.OutgoingStatsInfo != null && _project.OutgoingStatsInfo.Count > 0))
                {
                    AddGPSLocationMapTabs();
                    // The GPS report item is offered only if a tab named "GPS Location Map" now
                    // exists. AddGPSLocationMapTabs adds that tab only when the new map control
                    // reports itself visible.
                    if (!reportsCheckedListBox.Items.Contains(StringResources.STR_ViewGPSMapLocation))
                    {
                        foreach (XtraTabPage xtraTabPage in xtraTabControl1.TabPages)
                        {
                            if (xtraTabPage.Name.Equals("GPS Location Map"))
                            {
                                reportsCheckedListBox.Items.Add(StringResources.STR_ViewGPSMapLocation);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// All three lane helpers guard on the same tab name, so at most one lane configuration tab
        /// exists. Inserting at Count appends the new tab at the end. The tab's Name is both its
        /// caption and the key for these checks.
        /// </summary>
        private void AddBikeTrackTabs()
        {
            foreach (XtraTabPage xtraTabPage in xtraTabControl1.TabPages)
            {
                if (xtraTabPage.Name.Equals(StringResources.STR_LaneConfiguration))
                {
                    return;
                }
            }
            var laneMapUserControl = new LaneMapUserControl(_project);
            var xtraTabPage1 = new XtraTabPage();
            xtraTabPage1.Name = StringResources.STR_LaneConfiguration;
            xtraTabPage1.Text = xtraTabPage1.Name;
            xtraTabPage1.Controls.Add(laneMapUserControl);
            xtraTabControl1.TabPages.Insert(xtraTabControl1.TabPages.Count, xtraTabPage1);
        }

        /// <summary>
        /// When no GPS tab exists, a map control is built on each call. It becomes a filling tab
        /// only if Visible is true right after construction.
        /// </summary>
        private void AddGPSLocationMapTabs()
        {
            foreach (XtraTabPage xtraTabPage in xtraTabControl1.TabPages)
            {
                if (xtraTabPage.Name.Equals("GPS Location Map"))
                {
                    return;
                }
            }
            var gpsLocationMapTab = new GPSLocationMapTab(_project);
            if (gpsLocationMapTab.Visible)
            {
                var xtraTabPage = new XtraTabPage();
                xtraTabPage.Name = "GPS Location Map";
                xtraTabPage.Text = xtraTabPage.Name;
                xtraTabPage.Controls.Add(gpsLocationMapTab);
                gpsLocationMapTab.Dock = DockStyle.Fill;
                xtraTabControl1.TabPages.Insert(xtraTabControl1.TabPages.Count, xtraTabPage);
            }
        }

        /// <summary>
        /// Same guard and same lane configuration tab as for bike-track data.
        /// </summary>
        private void AddCrossfireTabs()
        {
            foreach (XtraTabPage xtraTabPage in xtraTabControl1.TabPages)
            {
                if (xtraTabPage.Name.Equals(StringResources.STR_LaneConfiguration))
                {
                    return;
                }
            }
            var laneMapUserControl = new LaneMapUserControl(_project);
            var xtraTabPage1 = new XtraTabPage();
            xtraTabPage1.Name = StringResources.STR_LaneConfiguration;
            xtraTabPage1.Text = xtraTabPage1.Name;
            xtraTabPage1.Controls.Add(laneMapUserControl);
            xtraTabControl1.TabPages.Insert(xtraTabControl1.TabPages.Count, xtraTabPage1);
        }

        /// <summary>
        /// Adds the lane tab and then a vehicle configuration tab. When a lane tab already exists,
        /// for instance one added by AddCrossfireTabs in the same FormInit, it returns before
        /// adding the vehicle tab.
        /// </summary>
        private void AddSpeedlaneTabs()
        {
            foreach (XtraTabPage xtraTabPage in xtraTabControl1.TabPages)
            {
                if (xtraTabPage.Name.Equals(StringResources.STR_LaneConfiguration))
                {
                    return;
                }
            }
            var laneMapUserControl = new LaneMapUserControl(_project);
            var xtraTabPage1 = new XtraTabPage();
            xtraTabPage1.Name = StringResources.STR_LaneConfiguration;
            xtraTabPage1.Text = xtraTabPage1.Name;
            xtraTabPage1.Controls.Add(laneMapUserControl);
            xtraTabControl1.TabPages.Insert(xtraTabControl1.TabPages.Count, xtraTabPage1);
            var vehicleClassUserControl = new ConfigureVehicleClassUserControl(_project);
            var xtraTabPage2 = new XtraTabPage();
            xtraTabPage2.Name = StringResources.STR_VehicleConfiguration;
            xtraTabPage2.Text = xtraTabPage2.Name;
            xtraTabPage2.Controls.Add(vehicleClassUserControl);
            xtraTabControl1.TabPages.Insert(xtraTabControl1.TabPages.Count, xtraTabPage2);
        }

        /// <summary>
        /// Start state before FormInit decides which direction options apply. Both include boxes
        /// are hidden but checked, so a single-direction project still analyses the direction it
        /// has. The merge group is hidden, disabled and unselected.
        /// </summary>
        private void DefaultConfiguration()
        {
            includeIncomingCheckBox.Visible = false;
            includeOutgoingCheckBox.Visible = false;
            includeIncomingCheckBox.Checked = true;
            includeOutgoingCheckBox.Checked = true;
            mergeSelectionGroupBox.Enabled = false;
            mergeSelectionGroupBox.Visible = false;
            mergeDirectionsRadioButton.Checked = false;
        }

        /// <summary>
        /// Asks every open form whose exact type is SerialPortForm to disconnect; subclasses are
        /// skipped because of the GetType equality. An exception from one form is swallowed so the
        /// rest are still asked. buttonTestCon_Click and buttonConnectNow_Click call this before
        /// their own connection request.
        /// </summary>
        private void CheckAndDisconnectAlreadyConnectedRadars()
        {
            using (HRLog.Log.InfoCall())
            {
                foreach (Form form in Application.OpenForms)
                {
                    try
                    {
                        if (form.GetType() == typeof(SerialPortForm))
                        {
                            var sPF = (SerialPortForm)form;
                            sPF.RequestDisconnect();
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        #region Associated Radar_Junk_Move

        /// <summary>
        /// When the selected entry's text starts with "COM", the user must confirm: Cancel aborts
        /// the save, Yes switches the selection to the first entry, and No keeps the COM entry. The
        /// selected item must then be a radarConnectionInfo; with nothing selected this throws.
        /// After a successful write the save button is disabled, and after a database failure it
        /// stays enabled.
        /// </summary>
        private void SaveAssociatedRadarDetails()
        {
            if (comboBoxAssociatedRadar.SelectedItem.ToString().StartsWith("COM"))
            {
                var result = MessageBox.Show(StringResources.commCanChange,
                    "Confirm fixed local port", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Cancel)
                {
                    return;
                }
                if (result == DialogResult.Yes)
                {
                    comboBoxAssociatedRadar.SelectedIndex = 0;
                }
            }

            var ri = (SerialPortForm.radarConnectionInfo)comboBoxAssociatedRadar.SelectedItem;

            // The stored row holds the port name, the SID text as typed, the remote id, the option
            // bits from GetAssociatedRadarOptionsBitField and associatedRadarEntryid, which is
            // zero until InitAssociatedRadarInfo has read a row.
            if (!SQLiteDAL.Instance.InsertOrUpdateAssociatedRadar(_project.Id, ri.PortName, textBoxSID.Text, ri.Id,
                GetAssociatedRadarOptionsBitField(), associatedRadarEntryid))
            {
                MessageBox.Show("Error in db connection/write.");
                return;
            }
            buttonSaveAssociated.Enabled = false;
        }

        /// <summary>
        /// Go to db and read previous connection options if present
        /// </summary>
        private void InitAssociatedRadarInfo()
        {
            // Each row overwrites the same fields, so with several rows the last one wins; with no
            // rows the fields and boxes keep their previous values. The SID text is set before the
            // options because checking the SID box runs checkBoxCheckSID_CheckedChanged, which
            // rejects a SID that is not 12 characters.
            foreach (DataRow dr in SQLiteDAL.Instance.AssociatedRadars(_project.Id).Rows)
            {
                associatedRadarEntryid = Convert.ToInt32(dr["Id"]); // used if we need to update. if zero, then we will do an insert
                textBoxSID.Text = (string)dr["SId"];
                remoteRadarId = (int)dr["RemoteId"];
                portName = (string)dr["PortName"];

                // Setting the boxes raises their CheckedChanged handlers, which enable the save
                // button even though the user edited nothing.
                HandleAssociatedRadarOptions((int)dr["Options"]);
                // A stored remote id above zero selects only the item with that id, and the port
                // name is not consulted. With id zero, the item whose PortName equals the stored
                // port is selected. If nothing matches, the selection is left as it was.
                foreach (SerialPortForm.radarConnectionInfo ri in comboBoxAssociatedRadar.Items)
                {
                    if (remoteRadarId > 0)
                    {
                        if (ri.Id != remoteRadarId)
                        {
                            continue;
                        }
                        comboBoxAssociatedRadar.SelectedItem = ri;
                        break;
                    }
                    if (ri.PortName == portName)
                    {
                        comboBoxAssociatedRadar.SelectedItem = ri;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Row id of the saved association; zero until a row has been read.
        /// </summary>
        private int associatedRadarEntryid;
        /// <summary>
        /// Path returned by RequestReadStatsStart; the bulk import and the .dat check after a
        /// successful read both use it.
        /// </summary>
        private string statsSaveFilename;

        /// <summary>
        /// Packs the five option boxes into bits 0 to 4. Example: with associate, check SID and
        /// sync clock checked, the result is 1 | 2 | 16 = 19.
        /// </summary>
        private int GetAssociatedRadarOptionsBitField()
        {
            var optionMask = 0;

            if (checkBoxAssociateRadar.Checked)
            {
                optionMask |= associatedRadarMask_associateRadar;
            }

            if (checkBoxCheckSID.Checked)
            {
                optionMask |= associatedRadarMask_checkSid;
            }

            if (checkBoxEraseStats.Checked)
            {
                optionMask |= associatedRadarMask_eraseStats;
            }

            if (checkBoxRunAnalysis.Checked)
            {
                optionMask |= associatedRadarMask_runAnalysis;
            }

            if (checkBoxSyncClock.Checked)
            {
                optionMask |= associatedRadarMask_syncClock;
            }
            return optionMask;
        }

        /// <summary>
        /// Reverses GetAssociatedRadarOptionsBitField by setting each box from its own bit.
        /// Example: 19 checks associate, check SID and sync clock, and clears run analysis (19
        /// &amp; 4 = 0) and erase (19 &amp; 8 = 0). Bits above the five masks are ignored.
        /// </summary>
        private void HandleAssociatedRadarOptions(int optionmask)
        {
            if ((optionmask & associatedRadarMask_associateRadar) == associatedRadarMask_associateRadar)
            {
                checkBoxAssociateRadar.Checked = true;
            }
            else
            {
                checkBoxAssociateRadar.Checked = false;
            }

            if ((optionmask & associatedRadarMask_checkSid) == associatedRadarMask_checkSid)
            {
                checkBoxCheckSID.Checked = true;
            }
            else
            {
                checkBoxCheckSID.Checked = false;
            }

            if ((optionmask & associatedRadarMask_runAnalysis) == associatedRadarMask_runAnalysis)
            {
                checkBoxRunAnalysis.Checked = true;
            }
            else
            {
                checkBoxRunAnalysis.Checked = false;
            }

            if ((optionmask & associatedRadarMask_eraseStats) == associatedRadarMask_eraseStats)
            {
                checkBoxEraseStats.Checked = true;
            }
            else
            {
                checkBoxEraseStats.Checked = false;
            }

            if ((optionmask & associatedRadarMask_syncClock) == associatedRadarMask_syncClock)
            {
                checkBoxSyncClock.Checked = true;
            }
            else
            {
                checkBoxSyncClock.Checked = false;
            }
        }

        /// <summary>
        /// Hidden SerialPortForm created on the first visit to the radar tab and not replaced
        /// afterwards. buttonTestCon_Click and AssociatedRadar_ReadStatsInit do nothing while it is
        /// null.
        /// </summary>
        private SerialPortForm spf = null;

        /// <summary>
        /// Carry info that would otherwise require database interaction/ WMI calls
        /// </summary>
        private string portName = string.Empty;

        /// <summary>
        /// Remote radar id from the saved row; when it is above zero it takes precedence over
        /// portName in choosing the combo entry.
        /// </summary>
        private int remoteRadarId;
        /// <summary>
        /// SID the radar reported on the last GetInfoDone, null until then. CheckSIDMatch compares
        /// against it and buttonGetSID_Click copies it.
        /// </summary>
        private string conRadarSid = null;
        /// <summary>
        /// Starts idle. Each sequence sets a waiting state just before its connection request and
        /// returns to idle when it ends.
        /// </summary>
        private AssociatedRadarExecuteActions actionState = AssociatedRadarExecuteActions.actionIdle;

        /// <summary>
        /// Bit positions 0 to 4 as stored in the Options column; changing them changes the meaning
        /// of rows already saved.
        /// </summary>
        const int associatedRadarMask_associateRadar = 1;
        const int associatedRadarMask_checkSid = (1 << 1);
        const int associatedRadarMask_runAnalysis = (1 << 2);
        const int associatedRadarMask_eraseStats = (1 << 3);
        const int associatedRadarMask_syncClock = (1 << 4);

        /// <summary>
        /// This event handler gets used by a SerialPortConnect or SerialPortFetch.
        /// These require back-and-forth synchronization with the caller.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConnectionUpdateEvents(object sender, SerialPortRequestEventArgs e)
        {
            // When the event arrives off the UI thread, Invoke reruns this handler synchronously
            // on textBoxConMsg's thread and the original call then returns, so everything below
            // runs on the UI thread.
            if (textBoxConMsg.InvokeRequired)
            {
                textBoxConMsg.Invoke(new SerialPortRequestEventHandler(ConnectionUpdateEvents), new object[] { sender, e });
                return;
            }

            // Each event picks a colour for the next text inserted at the caret. Events with
            // appendmessage false, OOB data and page-read progress, update a label or nothing
            // instead.
            var appendmessage = false;
            switch (e.conEvent)
            {
                case SerialPortRequestEventEnum.SerialPortEventRadarFound:
                    textBoxConMsg.SelectionColor = Color.Green;
                    appendmessage = true;
                    // The found, not-found, bootloader and error cases clear the wait cursor that
                    // buttonTestCon_Click sets.
                    UseWaitCursor = false;
                    break;

                case SerialPortRequestEventEnum.SerialPortEventOOBData:
                    labelOOB.Text = e.message;
                    appendmessage = false;
                    break;

                case SerialPortRequestEventEnum.SerialPortEventBootloaderFound:
                case SerialPortRequestEventEnum.SerialPortEventRadarNotFound:
                case SerialPortRequestEventEnum.SerialPortEventConnectionError:
                    textBoxConMsg.SelectionColor = Color.Red;
                    appendmessage = true;
                    UseWaitCursor = false;
                    break;

                case SerialPortRequestEventEnum.SerialPortEventGetInfoDone:
                    textBoxConMsg.SelectionColor = Color.Olive;
                    // The reported SID is stored and the Get SID button enabled, so the user can
                    // copy the SID into the SID box.
                    conRadarSid = spf.ConnectedRadarID;
                    buttonGetSID.Enabled = true;
                    appendmessage = true;
                    break;

                case SerialPortRequestEventEnum.SerialPortEventComRetry:
                    textBoxConMsg.SelectionColor = Color.Orange;
                    appendmessage = true;
                    break;

                case SerialPortRequestEventEnum.SerialPortEventConProgress:
                    // comProgress scrolls horizontally and will get WAY WIDE! The Text window itself is wide enough to avoid wrap so it may not be viewable.
                    // also reasonably fast so adding WAY too many lines
                    textBoxConMsg.SelectionColor = Color.Gray;
                    appendmessage = true;
                    break;

                case SerialPortRequestEventEnum.SerialPortEventStatsReadCompleteSuccess:
                    textBoxConMsg.SelectionColor = Color.Green;
                    appendmessage = true;
                    break;

                case SerialPortRequestEventEnum.SerialPortEventStatsReadCompleteError:
                    textBoxConMsg.SelectionColor = Color.Red;
                    appendmessage = true;
                    break;
                case SerialPortRequestEventEnum.SerialPortEventPgRead:
                    appendmessage = false;
                    break;

                default:
                    textBoxConMsg.SelectionColor = Color.SlateGray;
                    appendmessage = true;
                    break;
            }
            if (appendmessage)
            {
                // Assigning SelectedText inserts the message at the caret in the colour chosen
                // above. Newlines are converted to the platform sequence, and a line break follows
                // each message.
                textBoxConMsg.SelectedText = e.message.Replace("\n", Environment.NewLine) + Environment.NewLine;
                textBoxConMsg.ScrollToCaret();
            }

            // Every event, including those not appended, reaches the state machine, which may
            // disconnect, start the stats read or finish.
            AssociatedRadarExecuteNextAction(e.conEvent, e.message);
        }

        /// <summary>
        /// An event while idle makes the form disconnect. In test mode, GetInfoDone reports
        /// success, disconnects, returns to idle and logs the SID check; RadarNotFound reports
        /// failure and does the same reset. In connect mode, GetInfoDone runs the SID check and
        /// then either aborts or starts the stats read. While reading, success imports and
        /// finishes, an error aborts, and page-read events update the progress labels. Events
        /// matching none of these leave the state unchanged.
        /// </summary>
        private void AssociatedRadarExecuteNextAction(SerialPortRequestEventEnum whichevent, string message)
        {
            switch (actionState)
            {
                case AssociatedRadarExecuteActions.actionIdle:
                    spf.RequestDisconnect();
                    break;

                case AssociatedRadarExecuteActions.actionTestConneciton:
                    if (whichevent == SerialPortRequestEventEnum.SerialPortEventGetInfoDone)
                    {
                        MessageBox.Show("Connection To Radar OK", "Connection Ok", MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                        spf.RequestDisconnect();
                        actionState = AssociatedRadarExecuteActions.actionIdle;
                        // The state is already idle; in test mode the SID check only writes its
                        // result to the message box and may show the mismatch dialog.
                        CheckSIDMatch();
                    }
                    if (whichevent == SerialPortRequestEventEnum.SerialPortEventRadarNotFound)
                    {
                        MessageBox.Show("Could not connect to radar", StringResources.notConnected, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        spf.RequestDisconnect();
                        actionState = AssociatedRadarExecuteActions.actionIdle;
                    }
                    break;

                case AssociatedRadarExecuteActions.actionWaitForConnection:
                    if (whichevent == SerialPortRequestEventEnum.SerialPortEventGetInfoDone)
                    {
                        if (!CheckSIDMatch())
                        {
                            actionState = AssociatedRadarExecuteActions.actionIdle;
                            buttonConnectNow.Enabled = true;
                            spf.RequestDisconnect();
                        }
                        else
                        {
                            actionState = AssociatedRadarExecuteActions.actionWaitForStatsReadEnd;
                            // The state is switched before the read is requested, so the read
                            // events that follow are handled by the actionWaitForStatsReadEnd
                            // branch.
                            statsSaveFilename = spf.RequestReadStatsStart();
                            textBoxConMsg.SelectionColor = Color.SlateGray;
                            textBoxConMsg.SelectedText = "Also saving stats in file:\n" + statsSaveFilename + "\n";
                            textBoxConMsg.ScrollToCaret();
                        }
                    }
                    break;

                case AssociatedRadarExecuteActions.actionWaitForStatsReadEnd:
                    if (whichevent == SerialPortRequestEventEnum.SerialPortEventStatsReadCompleteSuccess)
                    {
                        buttonConnectNow.Enabled = true;
                        textBoxConMsg.SelectionColor = Color.SlateGray;
                        textBoxConMsg.SelectedText = "Starting stats import into database.\n";
                        textBoxConMsg.ScrollToCaret();
                        var statusScreen = new StatusScreen(true);
                        // The import and the .dat check run before the optional erase and clock
                        // sync.
                        BulkImportDlgHelper.ShowBulkImportDlgAndImport(statusScreen, statusScreen.SetStatus, _project, statsSaveFilename);

                        if (ConvertDatToCSV(statsSaveFilename))
                        {
                            textBoxConMsg.SelectionColor = Color.Green;
                            textBoxConMsg.SelectedText = ".dat file converted to .csv in project dir.\n";
                            textBoxConMsg.ScrollToCaret();
                        }

                        // Erase the flash if desired
                        if (checkBoxEraseStats.Checked)
                        {
                            textBoxConMsg.SelectionColor = Color.SlateGray;
                            textBoxConMsg.SelectionFont = new Font(textBoxConMsg.SelectionFont, FontStyle.Underline);
                            textBoxConMsg.SelectedText = "Starting radar data erase.\nThis may take up to 20 seconds!\n";
                            textBoxConMsg.ScrollToCaret();
                            UseWaitCursor = true;
                            Cursor = Cursors.WaitCursor;
                            for (var i = 0; i < 10; i++) // just to change the color animation of 'erasing' before the 10 second freeze
                            {
                                Application.DoEvents();
                            }
                            // The wait cursor is set before the erase call and reset after it,
                            // whether the erase succeeds or fails.
                            if (spf.RequestEraseRadarData())
                            {
                                textBoxConMsg.SelectionColor = Color.Green;
                                textBoxConMsg.SelectedText = "Radar data memory erased.\n";
                                textBoxConMsg.ScrollToCaret();
                            }
                            else
                            {
                                textBoxConMsg.SelectionColor = Color.Red;
                                textBoxConMsg.SelectedText = "Error erasing eradar data memory.\n";
                                textBoxConMsg.ScrollToCaret();
                            }
                            UseWaitCursor = false;
                            Cursor = Cursors.Default;
                        }

                        // Sync the radar clock if desired
                        if (checkBoxSyncClock.Checked)
                        {
                            // The clock sync runs after the optional erase; its result is written
                            // in green on success and red on failure.
                            if (spf.RequestSyncRadarTime())
                            {
                                textBoxConMsg.SelectionColor = Color.Green;
                                textBoxConMsg.SelectedText = "Radar clock synced to computer.\n";
                                textBoxConMsg.ScrollToCaret();
                            }
                            else
                            {
                                textBoxConMsg.SelectionColor = Color.Red;
                                textBoxConMsg.SelectedText = "Error in syncing radar clock synced to computer.\n";
                                textBoxConMsg.ScrollToCaret();
                            }
                        }

                        // The sequence disconnects and returns to idle before refreshing, and
                        // DoEvents lets pending UI messages run first. RefreshProject is then
                        // raised with the model from before the import; the project is fetched
                        // again, and PerformProjectRefresh rebuilds both views and raises
                        // RefreshProject a second time with the new model.
                        spf.RequestDisconnect();
                        actionState = AssociatedRadarExecuteActions.actionIdle;
                        Application.DoEvents();

                        RefreshProject.Invoke(_project);
                        _project = _projectManager.ProjectAPI.FetchById(_project.Id, out var mess);
                        PerformProjectRefresh(_project);
                        projectAnalysis1.Command(MenuCommands.Refresh);
                        projectAnalysisTree1.Command(MenuCommands.Refresh);

                        // The automatic analysis passes no display control, so GetRequestInfo
                        // picks the data, and the VIN and ambient temperature item is skipped
                        // where it needs a display control.
                        if (checkBoxRunAnalysis.Checked)
                        {
                            ProcessRequest(GetRequestInfo(), null);
                        }
                    }
                    if (whichevent == SerialPortRequestEventEnum.SerialPortEventStatsReadCompleteError)
                    {
                        buttonConnectNow.Enabled = true;
                        actionState = AssociatedRadarExecuteActions.actionIdle;
                        spf.RequestDisconnect();
                        MessageBox.Show("Error in reading stats data from radar", "Error in reading stats",
                            MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    // Page-read events only update the two progress labels that
                    // tabPageAssociatedRadar_Enter hid; the state does not change.
                    if (whichevent == SerialPortRequestEventEnum.SerialPortEventPgRead)
                    {
                        labelStatsReadLegend.Visible = true;
                        labelStatsPageInfo.Visible = true;
                        labelStatsPageInfo.Text = message;
                    }
                    break;
            }
        }

        /// <summary>
        /// since the getInfo was successfull, we probably have a good .dat file to convert.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private bool ConvertDatToCSV(string filename)
        {
            var data_uom = UNIT_OF_MEASURE.mph.ToString();
            var rf = new RadarFile();
            // Returns true only when the name ends in ".dat" and RadarFile.OpenReadBinary
            // succeeds; the check is case-sensitive, so ".DAT" fails. The unit of measure it
            // reports replaces the mph default but is not used.
            if (filename.EndsWith(".dat") && rf.OpenReadBinary(filename, out data_uom))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Check if SID match flag set, and that the SID entered is also the actually detected validated SID.
        /// </summary>
        /// <returns></returns>
        private bool CheckSIDMatch()
        {
            if (!checkBoxCheckSID.Checked)
            {
                textBoxConMsg.SelectionColor = Color.SlateGray;
                textBoxConMsg.SelectedText = "ID Check not required.\n";
                textBoxConMsg.ScrollToCaret();
                return true;
            }

            // CompareTo returns zero only for equal text. While conRadarSid is null, any non-null
            // SID text compares greater, so the check fails until a radar has reported its id.
            if (textBoxSID.Text.CompareTo(conRadarSid) == 0)
            {
                textBoxConMsg.SelectionColor = Color.Green;
                textBoxConMsg.SelectedText = "ID Check passed.\n";
                textBoxConMsg.ScrollToCaret();
                return true;
            }

            textBoxConMsg.SelectionColor = Color.Red;
            textBoxConMsg.SelectedText = "ID Check Required and Failed!\n";
            textBoxConMsg.ScrollToCaret();
            MessageBox.Show(
                "The remote radar ID:" + conRadarSid + " does not match the associated radar ID (" + textBoxSID.Text + ")" +
                "\nTo use this radar in this project either click on 'Link This Radar' button and then try again or uncheck " +
                "'Radar Must Match' checkbox.", "ID Mismatch", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }

        /// <summary>
        /// Reloading the saved association raises the box handlers again, so the save button is
        /// disabled after the reload to undo the enabling they cause.
        /// </summary>
        private void buttonCancelAssociatedRadarChanges_Click(object sender, EventArgs e)
        {
            InitAssociatedRadarInfo();
            buttonSaveAssociated.Enabled = false;
        }

        private void buttonSaveAssociated_Click(object sender, EventArgs e)
        {
            SaveAssociatedRadarDetails();
        }

        private void checkBoxRunAnalysis_CheckedChanged(object sender, EventArgs e)
        {
            buttonSaveAssociated.Enabled = true;
        }

        private void checkBoxSyncClock_CheckedChanged(object sender, EventArgs e)
        {
            buttonSaveAssociated.Enabled = true;
        }

        /// <summary>
        /// The state is set before the request, so the first event is handled as a test and not as
        /// idle. The wait cursor is cleared by the found, not-found or error events in
        /// ConnectionUpdateEvents.
        /// </summary>
        private void buttonTestCon_Click(object sender, EventArgs e)
        {
            using (HRLog.Log.InfoCall())
            {
                if (spf == null)
                {
                    return;
                }

                UseWaitCursor = true;
                actionState = AssociatedRadarExecuteActions.actionTestConneciton;
                CheckAndDisconnectAlreadyConnectedRadars();
                spf.RequestConnectionToRadar(comboBoxAssociatedRadar.SelectedItem);
            }
        }

        /// <summary>
        /// The SID box is filled before the match box is checked, so that box's handler validates
        /// the new value against its 12-character rule.
        /// </summary>
        private void buttonGetSID_Click(object sender, EventArgs e)
        {
            if (conRadarSid != null)
            {
                textBoxSID.Text = conRadarSid;
                checkBoxCheckSID.Checked = true;
                buttonSaveAssociated.Enabled = true;
            }
            else
            {
                MessageBox.Show(StringResources.typeOrGetSID);
            }
        }

        /// <summary>
        /// Runs on each change in either direction. A SID that is not exactly 12 characters, an
        /// empty box included, shows the hint and unchecks the box; otherwise the save button is
        /// enabled.
        /// </summary>
        private void checkBoxCheckSID_CheckedChanged(object sender, EventArgs e)
        {
            if (textBoxSID.Text == string.Empty || textBoxSID.Text.Length != 12)
            {
                MessageBox.Show(StringResources.typeOrGetSID);
                checkBoxCheckSID.Checked = false;
                return;
            }
            buttonSaveAssociated.Enabled = true;
        }

        /// <summary>
        /// The associate box sits on the tab outside groupBoxAssociatedRadar, so it stays usable
        /// while it disables the group and the connect button.
        /// </summary>
        private void checkBoxAssociateRadar_CheckedChanged(object sender, EventArgs e)
        {
            buttonConnectNow.Enabled = groupBoxAssociatedRadar.Enabled = checkBoxAssociateRadar.Checked;
            buttonSaveAssociated.Enabled = true;
        }

        private void comboBoxAssociatedRadar_SelectedIndexChanged(object sender, EventArgs e)
        {
            buttonSaveAssociated.Enabled = true;
        }

        private void checkBoxEraseStats_CheckedChanged(object sender, EventArgs e)
        {
            buttonSaveAssociated.Enabled = true;
        }

        private void checkBoxSyncClock_CheckedChanged_1(object sender, EventArgs e)
        {
            buttonSaveAssociated.Enabled = true;
        }

        private void checkBoxRunAnalysis_CheckedChanged_1(object sender, EventArgs e)
        {
            buttonSaveAssociated.Enabled = true;
        }

        /// <summary>
        /// Runs from both the page's Enter event and SelectedPageChanged, and returns unless the
        /// radar tab is the selected page. The SerialPortForm is created once: Show followed by
        /// Hide creates its window while keeping it hidden, then it fills the port combo and starts
        /// sending events here. The saved association is reloaded on every visit, replacing unsaved
        /// edits.
        /// </summary>
        private void tabPageAssociatedRadar_Enter(object sender, EventArgs e)
        {
            using (HRLog.Log.InfoCall())
            {
                if (xtraTabControl1.SelectedTabPage != tabPageAssociatedRadar)
                {
                    return;
                }
                buttonConnectNow.Visible = true;
                buttonConnectNow.Enabled = checkBoxAssociateRadar.Checked;
                labelStatsReadLegend.Visible = false;
                labelStatsPageInfo.Visible = false;
                if (spf == null)
                {
                    spf = new SerialPortForm(_project, false, oemenum.none, true);
                    spf.SetProjectName(_project.Name);
                    spf.Show();
                    spf.Hide();
                    spf.DetectSerialPortsAndPopulateList(comboBoxAssociatedRadar);
                    spf.eventUpdate += ConnectionUpdateEvents;
                }

                InitAssociatedRadarInfo();
            }
        }

        /// <summary>
        /// actionState is set first so the connection events reach the actionWaitForConnection
        /// branch. The state machine re-enables the connect button on a SID mismatch, a finished
        /// read or a read error.
        /// </summary>
        private void AssociatedRadar_ReadStatsInit()
        {
            if (spf == null)
            {
                return;
            }
            actionState = AssociatedRadarExecuteActions.actionWaitForConnection;
            buttonConnectNow.Enabled = false;
            spf.RequestConnectionToRadar(comboBoxAssociatedRadar.SelectedItem);
        }

        /// <summary>
        /// Other open serial forms are asked to disconnect before this one connects.
        /// </summary>
        private void buttonConnectNow_Click(object sender, EventArgs e)
        {
            CheckAndDisconnectAlreadyConnectedRadars();
            AssociatedRadar_ReadStatsInit();
        }

        #endregion Associated Radar_Junk_Move

        private void viewRawDataButton_Click(object sender, EventArgs e)
        {
        }

        private void includeIncomingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SetupMergeSettings();
        }

        private void includeOutgoingCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            SetupMergeSettings();
        }

        /// <summary>
        /// The merge choice is enabled only when both directions are included; whether it is
        /// visible is decided separately in FormInit.
        /// </summary>
        private void SetupMergeSettings()
        {
            mergeSelectionGroupBox.Enabled = (includeIncomingCheckBox.Checked && includeOutgoingCheckBox.Checked);
        }

        private void xtraTabControl1_TabIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The run button works only on the two analysis tabs, whose first controls build requests.
        /// A tab change also runs the radar-tab entry logic, which returns at once for other tabs.
        /// </summary>
        private void xtraTabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            if (e.Page == tabPageDateSelectionView || e.Page == tabPageManageImportedData)
            {
                runButton.Enabled = true;
            }
            else
            {
                runButton.Enabled = false;
            }
            tabPageAssociatedRadar_Enter(sender, e);
        }

        /// <summary>
        /// Passes the select-all state on to both analysis views.
        /// </summary>
        private void analyzeAllCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            projectAnalysis1.AllSelected(analyzeAllCheckBox.Checked);
            projectAnalysisTree1.AllSelected(analyzeAllCheckBox.Checked);
        }

        /// <summary>
        /// Stores the spin box value when it differs from the project's limit, then raises
        /// UpdateProject. SpeedLimit is nullable, so a null limit counts as different: with no
        /// limit and the box at 25, this writes 25 and returns true.
        /// </summary>
        private bool CheckSpeedLimitChange()
        {
            int speedLimitValue;
            var updated = false;

            speedLimitValue = (int)speedLimitNumericUpDown.Value;
            if (speedLimitValue != _project.SpeedLimit)
            {
                _project.SpeedLimit = speedLimitValue;
                SQLiteDAL.Instance.SetProjectSpeedLimit(_project.Id, _project.SpeedLimit.Value);
                updated = true;
                UpdateProject?.Invoke(_project);
            }
            return updated;
        }

        /// <summary>
        /// After a stored change this raises UpdateProject again; CheckSpeedLimitChange has already
        /// raised it once for the same change.
        /// </summary>
        private void SpeedLimitNumericUpDown_Leave(object sender, EventArgs e)
        {
            if (CheckSpeedLimitChange())
            {
                UpdateProject?.Invoke(_project);
            }
        }
    }
}
