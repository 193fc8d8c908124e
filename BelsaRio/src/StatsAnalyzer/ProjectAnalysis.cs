/*
 * A WinForms user control built on DevExpress that shows one project's name, notes, date range and
 * record summary, along with a month calendar whose bounds and bold dates come from the project's
 * data. The host sends menu commands through Command. Import and Refresh reload _project and rerun
 * FormInit, Export builds a request from the calendar selection, and ConnectToRadar passes project
 * refreshes up through RefreshProject. GetRequestInfo and GetStatusRequestInfo turn the current
 * selection into ReportRequestInfo objects that hold the stats infos whose data windows touch it.
 * _project is replaced after each reload, and FormInit must follow so the labels and calendar
 * match it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BelsaRio.Models.Configuration;
using BelsaRio.Models.Reports;
using BelsaRio.StatsAnalyzer.Components;
using BelsaRio.StatsAnalyzer.Components.Projects;
using BelsaRio.StatsAnalyzer.Data;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.StatsAnalyzer.Properties;
using BelsaRio.StatsAnalyzer.Radar;
using DevExpress.XtraEditors;

namespace BelsaRio.StatsAnalyzer {
	/// <summary>
	/// The members that read _project rely on the three-argument constructor, because the
	/// parameterless one sets no project.
	/// </summary>
	public class ProjectAnalysis : XtraUserControl, IManagedControl, IDisplayProjectDetails {

		private TabControlDisplayManager _displayControl;

		public event Action CloseRequested;
		public event Action<ProjectModel> RefreshProject;
		private ProjectManager _projectManager;

		private ProjectModel _project;

		/// <summary>
		/// The 64-pixel resource is scaled once per instance into a new 32x32 bitmap.
		/// </summary>
		public System.Drawing.Image DisplayImage { get; } = new Bitmap(Resources.open_project_white_64, new Size(32, 32));

		private bool _closing;

		public ProjectAnalysis() {
			InitializeComponent();
		}
		/// <summary>
		/// The dependencies are stored before InitializeComponent so that the Load handler it wires
		/// can call FormInit with a project already set.
		/// </summary>
		public ProjectAnalysis(ProjectManager projectManager, ProjectModel project, TabControlDisplayManager displayControl)
		{
			_projectManager = projectManager;
			_displayControl = displayControl;
			_project = project;
			_closing = false;
			InitializeComponent();
		}

		/// <summary>
		/// The caption follows _project.Name, which the settings dialog can change at runtime.
		/// </summary>
		public string DisplayCaption {
			get {
				return _project.Name;
			}
		}
		public TabControlDisplayManager DisplayManager { get; set; }
		
		/// <summary>
		/// The explicit implementation routes the interface property to Control.Visible, so setting
		/// it through IManagedControl still raises OnVisibleChanged.
		/// </summary>
		bool IManagedControl.Visible {
			get => base.Visible;
			set => base.Visible = value;
		}

		public bool EventsRegistered { get; private set; }
		public void SetDashboardActiveState(bool isActive) {

		}
		/// <summary>
		/// This only clears the flag, and it returns early so repeated calls do nothing.
		/// </summary>
		public void RemoveEventRegistrations() {
			if (!EventsRegistered) return;

			EventsRegistered = false;
		}
		/// <summary>
		/// This only sets the flag, and it returns early if the flag is already set.
		/// </summary>
		public void RegisterEvents() {
			if (EventsRegistered) return;

			EventsRegistered = true;
		}
		public void Command(MenuCommands theCommand) {
			if (theCommand == MenuCommands.ImportData) {
				ImportController importController = new ImportController(_project, Cursor);
				importController.DriveImport();
				// The project is read back through FetchByIdFromDb so the imported counts, dates
				// and stats infos reach FormInit. The error text is discarded.
				_project = _projectManager.ProjectAPI.FetchByIdFromDb(_project.Id, out string _);

				FormInit();
			} else if (theCommand == MenuCommands.ExportData || theCommand == MenuCommands.ExportRawData) {
				ProjectAnalysisController theExportController = new ProjectAnalysisController();
				var theReportRequest = GetRequestInfo();
				// Incoming, outgoing and requested infos are merged, so one export covers
				// whichever lists GetRequestInfo filled.
				var allStats = theReportRequest.IncomingStatsInfos.ToList();
				allStats.AddRange(theReportRequest.OutgoingStatsInfos);
				allStats.AddRange(theReportRequest.RequestedStatsInfos);
				// A count of zero means no stats info window overlaps the selection, and the user
				// is warned instead of exporting.
				if(allStats != null && allStats.Count>0){
					theExportController.Export(_project, allStats, monthCalendar1.SelectionStart, monthCalendar1.SelectionEnd);
				} else {
                    MessageBox.Show("Unable to export due to no date(s) selection! Please select valid date(s).", "No Date(s) Selected",
									MessageBoxButtons.OK,
									MessageBoxIcon.Warning);
                }
			} else if (theCommand == MenuCommands.Refresh) {
				_project = _projectManager.ProjectAPI.FetchById(_project.Id, out string _);

				FormInit();
			} else if(theCommand == MenuCommands.ConnectToRadar) {
				RadarConnectionManager radarConnManager = new RadarConnectionManager(_projectManager, _displayControl);
				// A new manager is created and subscribed on each ConnectToRadar command.
				radarConnManager.RefreshProject += RadarConnectionManager_RefreshProject;
				radarConnManager.ConnectToRadar(_project);
			} else if(theCommand == MenuCommands.Close) {
				_closing = true;
			}
		}

		 /// <summary>
		 /// The manager's project list is refreshed before the refetch. The reloaded model, not
		 /// this control's _project, is passed to RefreshProject listeners.
		 /// </summary>
		 private void RadarConnectionManager_RefreshProject(ProjectModel project)
        {
            _projectManager.RefreshProjects();
            project = _projectManager.ProjectAPI.FetchById(project.Id, out string _);
            RefreshProject?.Invoke(project);
        }


		/// <summary>
		/// Keeps EventsRegistered in step with visibility, so hiding the control unregisters and
		/// showing it registers again.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e) {
			if (Visible && !EventsRegistered)
				RegisterEvents();
			else if (!Visible && EventsRegistered)
				RemoveEventRegistrations();

			base.OnVisibleChanged(e);
		}

		private void ProjectAnalysis_Load(object sender, EventArgs e) {
			if (!DesignMode)
				FormInit();
		}
		private void FormInit() {
			// Calls from another thread are marshalled to the UI thread with a blocking Invoke
			// before any control is touched.
			if (InvokeRequired) {
				Invoke(new MethodInvoker(() => FormInit()) );
				return;
			}

			projectNameLabel.Text = _project.Name;
			projectNotesLabel.Text = _project.ProjectNotes;

			// The calendar and summary labels are set only when at least one data count is
			// positive. Otherwise only the name and notes change.
			if (_project.InCount > 0 || _project.OutCount > 0 || _project.CrossFireCount > 0 ||
				_project.SpeedLaneCount > 0 || _project.StatusCount > 0 || _project.BikeTrackCount > 0) {
				// The calendar allows one month before the earliest data, and one month plus 120
				// days after the latest.
				monthCalendar1.MinDate = _project.MinimumDate.AddMonths(-1);
				monthCalendar1.MaxDate = _project.MaximumDate.AddMonths(1).AddDays(120);
				monthCalendar1.BoldedDates = _project.DatesWithData.AsEnumerable().Reverse().ToArray();
				monthCalendar1.SetDate(_project.MinimumDate);

				// The first start is widened to midnight and the first stop to 23:59:59. For
				// example, a start at 14:30 and a stop at 16:00 on the 5th give the 5th 00:00:00
				// to the 5th 23:59:59, and the day check below then moves the end to the 6th
				// 23:59:59. The check compares only the day of the month.
				var from = new DateTime(_project.MinStartDate.Year, _project.MinStartDate.Month, _project.MinStartDate.Day, 0, 0, 0);
				var to = new DateTime(_project.MinStopDate.Year, _project.MinStopDate.Month, _project.MinStopDate.Day, 23, 59, 59);
				if (to.Day == from.Day)
					to = to.AddDays(1);
				monthCalendar1.SetSelectionRange(from, to);

				projectDateRangeLabel.Text = $"{StringResources.STR_C_From} {_project.MinimumDate} {StringResources.STR_To} {_project.MaximumDate}";
				statsInfoSummaryLabel.Text = $"{_project.NumberOfRecords} {StringResources.STR_Records}. {StringResources.STR_C_Last_Import} {_project.LastImportTime}";
			}
		}

		private void closeButton_Click(object sender, EventArgs e) {
			CloseRequested?.Invoke();
		}

		/// <summary>
		/// The request type comes from the first positive count, in this order: In or Out,
		/// CrossFire, SpeedLane, BikeTrack. Status data is handled by GetStatusRequestInfo. A stats
		/// info is kept when the selection start or end falls inside its window, or the selection
		/// starts at or before it and ends after it. For example, a window from noon on the 3rd to
		/// noon on the 4th is kept for a selection from the 1st to the 5th.
		/// </summary>
		public ReportRequestInfo GetRequestInfo() {
			var daterange = new ReportRequestInfo() {
				StartDate = monthCalendar1.SelectionStart.AddSeconds(1),
				StopDate = monthCalendar1.SelectionEnd.AddSeconds(2),

			};
			// The In and Out lists are filled independently, so a project with both counts gets
			// both lists under one histogram request.
			if (_project.InCount > 0 || _project.OutCount > 0) {
				daterange.Request = new HistogramReportRequest(_project);
				if (_project.InCount > 0)
					daterange.IncomingStatsInfos = _project.IncomingStatsInfo.Where(s =>
						monthCalendar1.SelectionStart >= s.DataStartTime && monthCalendar1.SelectionStart <= s.DataEndTime ||
						monthCalendar1.SelectionEnd >= s.DataStartTime && monthCalendar1.SelectionEnd <= s.DataEndTime ||
						monthCalendar1.SelectionStart <= s.DataStartTime && monthCalendar1.SelectionEnd >  s.DataEndTime).ToList();
				if (_project.OutCount > 0)
					daterange.OutgoingStatsInfos = _project.OutgoingStatsInfo.Where(s =>
						monthCalendar1.SelectionStart >= s.DataStartTime && monthCalendar1.SelectionStart <= s.DataEndTime ||
						monthCalendar1.SelectionEnd >= s.DataStartTime && monthCalendar1.SelectionEnd <= s.DataEndTime ||
						monthCalendar1.SelectionStart <= s.DataStartTime && monthCalendar1.SelectionEnd >  s.DataEndTime).ToList();
			} else if (_project.CrossFireCount > 0) {
				daterange.Request = new CrossFireReportRequest(_project);
				daterange.RequestedStatsInfos = _project.CrossFireStatsInfo.Where(s =>
					monthCalendar1.SelectionStart >= s.DataStartTime && monthCalendar1.SelectionStart <= s.DataEndTime ||
					monthCalendar1.SelectionEnd >= s.DataStartTime && monthCalendar1.SelectionEnd <= s.DataEndTime ||
					monthCalendar1.SelectionStart <= s.DataStartTime && monthCalendar1.SelectionEnd >  s.DataEndTime).ToList();
			} else if (_project.SpeedLaneCount > 0) {
				daterange.Request = new SpeedLaneReportRequest(_project);
				daterange.RequestedStatsInfos = _project.SpeedLaneStatsInfo.Where(s =>
					monthCalendar1.SelectionStart >= s.DataStartTime && monthCalendar1.SelectionStart <= s.DataEndTime ||
					monthCalendar1.SelectionEnd >= s.DataStartTime && monthCalendar1.SelectionEnd <= s.DataEndTime ||
					monthCalendar1.SelectionStart <= s.DataStartTime && monthCalendar1.SelectionEnd >  s.DataEndTime).ToList();
			} else if (_project.BikeTrackCount > 0) {
				daterange.Request = new BikeTrackReportRequest(_project);
				daterange.RequestedStatsInfos = _project.BikeTrackStatsInfo.Where(s =>
					monthCalendar1.SelectionStart >= s.DataStartTime && monthCalendar1.SelectionStart <= s.DataEndTime ||
					monthCalendar1.SelectionEnd >= s.DataStartTime && monthCalendar1.SelectionEnd <= s.DataEndTime ||
					monthCalendar1.SelectionStart <= s.DataStartTime && monthCalendar1.SelectionEnd >  s.DataEndTime).ToList();
			}
			return daterange;
		}

		/// <summary>
		/// Unlike GetRequestInfo, this adds no seconds to the bounds. It also needs the start or
		/// end to be strictly after a window's start, so a selection starting exactly at a window's
		/// start matches only through the enclosing clause.
		/// </summary>
		public ReportRequestInfo GetStatusRequestInfo() {
			var daterange = new ReportRequestInfo() {
				StartDate = monthCalendar1.SelectionStart,
				StopDate = monthCalendar1.SelectionEnd,
			};

			if (_project.StatusCount > 0) {
				daterange.Request = new StatusDataReportRequest(_project);
				daterange.RequestedStatsInfos = _project.StatusStatsInfo.Where(s =>
					monthCalendar1.SelectionStart >  s.DataStartTime && monthCalendar1.SelectionStart <= s.DataEndTime ||
					monthCalendar1.SelectionEnd   >  s.DataStartTime && monthCalendar1.SelectionEnd   <= s.DataEndTime ||
					monthCalendar1.SelectionStart <= s.DataStartTime && monthCalendar1.SelectionEnd   >  s.DataEndTime).ToList();
			}

			return daterange;
		}

		/// <summary>
		/// Each field is written to SQLite only when it changed. The tab caption is updated only if
		/// the name update reports success. The project list is then refreshed, _project is
		/// refetched, and listeners are told.
		/// </summary>
		private void projectSettingsButton_Click(object sender, EventArgs e) {
			var editProject = new NewProjectForm(_projectManager.ProjectAPI, _project);
			editProject.Text = "Project Settings";
			editProject.newProjName.Text = _project.Name;
			editProject.projectNotesTextBox.Text = _project.ProjectNotes;
			if (editProject.ShowDialog() == DialogResult.OK) {
				if (!_project.Name.Equals(editProject.newProjName.Text)) {
					_project.Name = editProject.newProjName.Text;
					projectNameLabel.Text = _project.Name;
					if (DAL.SQLiteDAL.Instance.UpdateProjectName(_project.Id, _project.Name))
						_projectManager.ViewManager.UpdateActiveTabCaption(_project.Name);
				}
				if (!_project.ProjectNotes.Equals(editProject.projectNotesTextBox.Text)) {
					_project.ProjectNotes = editProject.projectNotesTextBox.Text;
					projectNotesLabel.Text = _project.ProjectNotes;
					DAL.SQLiteDAL.Instance.UpdateProjectNotes(_project.Id, _project.ProjectNotes);
				}
				_projectManager.RefreshProjects();
				_project = _projectManager.ProjectAPI.FetchById(_project.Id, out string _);
				FormInit();
				RefreshProject?.Invoke(_project);
			}
		}

		/// <summary>
		/// Passing false rebuilds the calendar control instead of resetting the selection in place.
		/// </summary>
		public void AllSelected(bool allOn) {
			if (allOn) {
				// Selects from the first to the last date with data; the selection is left as it
				// is when the list is empty.
				if (_project.DatesWithData.Count > 0)
					monthCalendar1.SetSelectionRange(_project.DatesWithData[0], _project.DatesWithData[_project.DatesWithData.Count - 1]);
			} else {
				SuspendLayout();
				ReinitMonthCalendar();
				ResumeLayout();
			}
		}
		/// <summary>
		/// The control is replaced with a fresh instance placed by fixed values rather than the
		/// resource values. It then gets the same bounds as FormInit, but the selection runs from
		/// MinStartDate to MinStopDate as stored, without the midnight widening.
		/// </summary>
		private void ReinitMonthCalendar() {
			// The old instance is removed first so that only one calendar stays in Controls.
			Controls.Remove(monthCalendar1);
			monthCalendar1 = new MonthCalendar();

			monthCalendar1.CalendarDimensions = new System.Drawing.Size(2, 2);
			monthCalendar1.Location = new System.Drawing.Point(56, 104);
			monthCalendar1.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
			monthCalendar1.MaxSelectionCount = 1095;
			monthCalendar1.Name = "monthCalendar1";
			monthCalendar1.TabIndex = 14;

			Controls.Add(monthCalendar1);

			monthCalendar1.MinDate = _project.MinimumDate.AddMonths(-1);
			monthCalendar1.MaxDate = _project.MaximumDate.AddMonths(1).AddDays(120);
			monthCalendar1.BoldedDates = _project.DatesWithData.AsEnumerable().Reverse().ToArray();
			monthCalendar1.SetDate(_project.MinimumDate);
			monthCalendar1.SetSelectionRange(_project.MinStartDate, _project.MinStopDate);
		}


		public void DeactivateOverlay() {
		}

		private System.ComponentModel.IContainer components = null;
		private SeparatorControl separatorControl1;
		private Label projectNameLabel;
		private Label projectDateRangeLabel;
		private Label statsInfoSummaryLabel;
		private SimpleButton projectSettingsButton;
		private Label projectNotesLabel;
		private MonthCalendar monthCalendar1;

		/// <summary>
		/// The designer container is disposed only when disposing is true, and only when it exists.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout and text come from the localized resources. MaxSelectionCount of 1095 limits a
		/// selection to that many days.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectAnalysis));
			separatorControl1 = new SeparatorControl();
			projectNameLabel = new Label();
			projectDateRangeLabel = new Label();
			statsInfoSummaryLabel = new Label();
			projectSettingsButton = new SimpleButton();
			projectNotesLabel = new Label();
			monthCalendar1 = new MonthCalendar();
			((System.ComponentModel.ISupportInitialize)separatorControl1).BeginInit();
			SuspendLayout();
			// separatorControl1
			resources.ApplyResources(separatorControl1, "separatorControl1");
			separatorControl1.Name = "separatorControl1";
			// projectNameLabel
			resources.ApplyResources(projectNameLabel, "projectNameLabel");
			projectNameLabel.Name = "projectNameLabel";
			// projectDateRangeLabel
			resources.ApplyResources(projectDateRangeLabel, "projectDateRangeLabel");
			projectDateRangeLabel.Name = "projectDateRangeLabel";
			// statsInfoSummaryLabel
			resources.ApplyResources(statsInfoSummaryLabel, "statsInfoSummaryLabel");
			statsInfoSummaryLabel.Name = "statsInfoSummaryLabel";
			// projectSettingsButton
			resources.ApplyResources(projectSettingsButton, "projectSettingsButton");
			projectSettingsButton.ImageOptions.ImageIndex = (int)resources.GetObject("projectSettingsButton.ImageOptions.ImageIndex");
			projectSettingsButton.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("projectSettingsButton.ImageOptions.SvgImage");
			projectSettingsButton.Name = "projectSettingsButton";
			projectSettingsButton.Click += new EventHandler(projectSettingsButton_Click);
			// projectNotesLabel
			resources.ApplyResources(projectNotesLabel, "projectNotesLabel");
			projectNotesLabel.Name = "projectNotesLabel";
			// monthCalendar1
			resources.ApplyResources(monthCalendar1, "monthCalendar1");
			monthCalendar1.MaxSelectionCount = 1095;
			monthCalendar1.Name = "monthCalendar1";
			// ProjectAnalysis
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(monthCalendar1);
			Controls.Add(projectNotesLabel);
			Controls.Add(projectSettingsButton);
			Controls.Add(statsInfoSummaryLabel);
			Controls.Add(projectDateRangeLabel);
			Controls.Add(projectNameLabel);
			Controls.Add(separatorControl1);
			Name = "ProjectAnalysis";
			Load += new EventHandler(ProjectAnalysis_Load);
			((System.ComponentModel.ISupportInitialize)separatorControl1).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
