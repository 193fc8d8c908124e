/*
 * Handles project actions for the statistics dashboard: opening, deleting and adding projects, and
 * listing recent ones. Data goes through an IProjectApi and display goes through a
 * DashboardViewManager. Opening a project builds a ProjectAnalysisTabs control and wires its
 * close, refresh and update signals back into this class. The class re-raises refresh and update
 * as its own events and handles close by closing the active tab. The sort and favorites events are
 * passed straight to the view manager's events.
 */
using System;
using System.Linq;
using BelsaRio.Models.Configuration;
using BelsaRio.Controllers.Configuration;
using DevExpress.XtraBars;
using BelsaRio.StatsAnalyzer.Properties;
using System.Drawing;
using static BelsaRio.StatsAnalyzer.Dashboard;
using System.Linq.Expressions;
using BelsaRio.GUICore;
using System.Windows.Forms;

namespace BelsaRio.StatsAnalyzer.Components.Projects
{
    public class ProjectManager
    {
        IProjectApi _projectApi;
        public readonly DashboardViewManager ViewManager;

        public event Action ProjectAdded;
        public event Action RequestRefresh;
        public event Action<ProjectModel> RequestUpdate;

        /// <summary>
        /// Subscribing attaches the handler directly to the view manager's event, and no delegate
        /// is stored here, so ViewManager must be set before any add or remove.
        /// </summary>
        internal event EventHandler<SortEventArgs> RequestingSortByNameAsc
        {
            add { ViewManager.RequestingSortByNameAsc += value; }
            remove { ViewManager.RequestingSortByNameAsc -= value; }
        }
        internal event EventHandler<SortEventArgs> RequestingSortByNameDesc
        {
            add { ViewManager.RequestingSortByNameDesc += value; }
            remove { ViewManager.RequestingSortByNameDesc -= value; }
        }
        internal event EventHandler<SortEventArgs> RequestingSortByDate
        {
            add { ViewManager.RequestingSortByDate += value; }
            remove { ViewManager.RequestingSortByDate -= value; }
        }
        internal event EventHandler<SortEventArgs> RequestingLoadFavoriteProjects
        {
            add { ViewManager.RequestingLoadFavoriteProjects += value; }
            remove { ViewManager.RequestingLoadFavoriteProjects -= value; }
        }

        private ProjectManager()
        {
            _projectApi = new ProjectApi();
        }
        /// <summary>
        /// Chains to the private constructor first, then assigns ViewManager, which is readonly and
        /// so can only be set during construction.
        /// </summary>
        public ProjectManager(DashboardViewManager viewManager)
            :this()
        {
            ViewManager = viewManager;
            _projectApi = new ProjectApi();
        }
        public IProjectApi ProjectAPI { get { return _projectApi; } }
        public TabControlDisplayManager ProjectsDisplayManager { get { return ViewManager.ProjectsDisplayManager; } }
        public ProjectSelectionControl RetrieveProjectSelectionControl()
        {
            return new ProjectSelectionControl(this);
        }

        /// <summary>
        /// The IsRecent flag is set on the model before SaveAsRecent, so reopening the same model
        /// instance does not persist it again; OnProjectOpen runs only after the control is
        /// displayed.
        /// </summary>
        public void OpenProjectForRead(ProjectModel project)
        {
            if (!project.IsRecent)
            {
                project.IsRecent = true;
                _projectApi.SaveAsRecent(project.Id);
            }
            ProjectAnalysisTabs pdf = new ProjectAnalysisTabs(this, project,ProjectsDisplayManager);
            pdf.Text = project.Name;
            pdf.CloseRequested += new Action(Datafrm_CloseRequested);
            pdf.RefreshProject += new Action<ProjectModel>(Datafrm_RefreshProject);
            pdf.UpdateProject += new Action<ProjectModel>(Datefrm_UpdateProject);
            ViewManager.DisplayControl(pdf);

            ViewManager.OnProjectOpen();
        }

        /// <summary>
        /// Passes the tab's model on unchanged to RequestUpdate subscribers and does nothing when
        /// there are none.
        /// </summary>
        void Datefrm_UpdateProject(ProjectModel obj)
        {
            if (RequestUpdate != null) RequestUpdate(obj);
        }

        /// <summary>
        /// The model from the tab is dropped; subscribers get only a parameterless refresh signal.
        /// </summary>
        void Datafrm_RefreshProject(ProjectModel obj)
        {
            if (RequestRefresh != null) RequestRefresh();
        }

        /// <summary>
        /// Closes whichever tab is active, which need not be the tab that raised the request.
        /// </summary>
        void Datafrm_CloseRequested()
        {
            ViewManager.CloseActiveTabAndContent();
        }

        /// <summary>
        /// Runs only when the user answers Yes; the project's tab is closed before the API deletes
        /// it, and the wait cursor covers both steps.
        /// </summary>
        public void DeleteProject(ProjectModel project)
        {
            if (MessageBox.Show("Confirm Delete Project?", "Delete Project?", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                using (new CWaitCursor())
                {
                    ViewManager.CloseSpecificProjectModel(project);
                    _projectApi.DeleteProject(project);
                }
            }

        }
        public void OpenProjectForEdit(ProjectModel project)
        {

        }
        /// <summary>
        /// Reloads API data only and raises no event, so open views are not notified here.
        /// </summary>
        public void RefreshProjects()
        {
            _projectApi.Reload();
        }
        /// <summary>
        /// ProjectAdded fires after AddProject returns and carries no details of the new project.
        /// </summary>
        public void AddProject(string projectName, string projectNotes)
        {
            _projectApi.AddProject(projectName, projectNotes);
            if (ProjectAdded != null) ProjectAdded();
        }
        public BarItem[] GetRecentProjectsSelection()
        {
            string message;
            // Each recent project becomes a 16x16-glyph button captioned with its name; the click
            // handler captures p, so clicking opens that specific project.
            return _projectApi.FetchRecentProjects(out message).Select(p =>
            {
                BarButtonItem item = new BarButtonItem()
                {
                    Caption = p.Name,
                    Glyph = new Bitmap(Resources.open_project_16, 16, 16),
                };
                item.ItemClick += (s, a) => OpenProjectForRead(p);
                return item;
            }).Cast<BarItem>().ToArray();
        }
    }
    /// <summary>
    /// Wraps a configuration Project so it can be passed in an event; the private constructor
    /// leaves only the project-taking one for callers.
    /// </summary>
    public class ProjectRequestEventArgs : EventArgs
    {
        public readonly BelsaRio.Models.Configuration.Project Project;
        private ProjectRequestEventArgs()
        {

        }
        public ProjectRequestEventArgs(BelsaRio.Models.Configuration.Project project)
            :this()
        {
            Project = project;
            
        }
    }
}
