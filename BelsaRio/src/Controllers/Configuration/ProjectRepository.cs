/*
 * Serves project queries from a list of projects read through the SQLiteDAL singleton and cached
 * on first use. When FetchAll loads the list, it attaches six statistics lists to each project and
 * then runs AnalyzeProject on it. The lookup and filter methods search this list. Create, rename
 * and delete write to the database and then Reload, which clears and rebuilds the list. The
 * favorite and recent writes do not reload, so the IsFavorite and IsRecent values in the cache
 * stay as loaded until the next Reload. FetchByIdFromDb refreshes a single cached entry.
 */
using System.Collections.Generic;
using System.Linq;
using BelsaRio.DAL;
using BelsaRio.Models;
using BelsaRio.Models.Configuration;
using BelsaRio.Models.Repository;
using BelsaRio.StatsAnalyzer.Models.Dto;

namespace BelsaRio.Controllers.Configuration
{
    public partial class ProjectRepository : IProjectRepository
    {
        /// <summary>
        /// null means not loaded yet; each read method checks this and calls FetchAll first.
        /// </summary>
        private List<ProjectModel> _projects;

        public ProjectRepository()
        {
            _projects = null;
        }

        /// <summary>
        /// Returns a new, empty DTO whatever the projectId; no database query is made.
        /// </summary>
        public SpeedLaneReportProjectDetailsDto FetchProjectReportDetails(int projectId)
        {
            return new SpeedLaneReportProjectDetailsDto();
        }

        public IEnumerable<ProjectModel> FilterBy(string text)
        {
            if (_projects == null)
            {
                FetchAll(out _);
            }

            if (_projects != null)
            {
                // Matches without regard to case by lowering both sides, so "lane" matches a name
                // "North Lane"; an empty text matches every project, since Contains("") is true.
                return _projects.FindAll(p => p.Name.ToLower().Contains(text.ToLower()) || p.ProjectNotes.ToLower().Contains(text.ToLower()));
            }

            return new List<ProjectModel>();
        }

        public void SaveAsRecent(int projectId)
        {
            // Writes only to the database; the cached projects keep their IsRecent values until
            // Reload.
            SQLiteDAL.Instance.AddRecent(projectId);
        }

        public void SaveAsFavorite(int id)
        {
            SQLiteDAL.Instance.AddFavorite(id);
        }

        public void RemoveFromFavorites(int id)
        {
            SQLiteDAL.Instance.RemoveFavorite(id);
        }

        public void Reload()
        {
            // Clearing first is required, because FetchAll queries only when the list is null and
            // would otherwise return the old list.
            _projects = null;
            FetchAll(out _);
        }

        public IEnumerable<ProjectModel> FetchFavorites()
        {
            if (_projects == null)
            {
                FetchAll(out _);
            }

            if (_projects != null)
            {
                return _projects.FindAll(p => p.IsFavorite);
            }

            return new List<ProjectModel>();
        }

        public IEnumerable<ProjectModel> FetchRecentProjects(out string errorString)
        {
            // Assigned before the branch so the out parameter is set on every path; it stays empty
            // when the cache is already loaded.
            errorString = string.Empty;

            if (_projects == null)
            {
                FetchAll(out errorString);
            }

            if (_projects != null)
            {
                return _projects.FindAll(p => p.IsRecent);
            }

            return new List<ProjectModel>();
        }

        public List<ProjectModel> FetchAll(out string errorString)
        {
            errorString = string.Empty;

            if (_projects == null)
            {
                // For each loaded project, LoadProjectDetails runs one set of statistics queries,
                // so the first load costs six queries per project plus the list query.
                _projects = SQLiteDAL.Instance.GetAllProjects(out errorString);
                foreach (var project in _projects)
                {
                    LoadProjectDetails(project);
                }
            }

            return _projects;
        }

        public ProjectModel FetchByName(string projectName, out string errorString)
        {
            errorString = string.Empty;

            if (_projects == null)
            {
                FetchAll(out errorString);
            }

            // The name comparison is exact and case-sensitive, unlike FilterBy.
            var project = _projects.Find(p => p.Name.Equals(projectName));

            // Statistics are queried again on every call, even for a cached project.
            LoadProjectDetails(project);
            return project;
        }

        public ProjectModel FetchById(int projectId, out string errorString)
        {
            errorString = string.Empty;

            if (_projects == null)
            {
                FetchAll(out errorString);
            }

            // Returns the cached object as is, without reloading its statistics.
            return _projects.Find(p => p.Id == projectId);
        }

        public ProjectModel FetchByIdFromDb(int projectId, out string errorString)
        {
            errorString = string.Empty;

            if (_projects != null)
            {
                var projectCached = _projects.Find(p => p.Id == projectId);
                if (projectCached != null)
                {
                    // The old copy is removed first, so the list never holds two entries with this
                    // id; the fresh copy is then appended at the end, which changes its position
                    // in the list.
                    _projects.Remove(projectCached);
                }
            }

            var project = SQLiteDAL.Instance.GetProjectById(projectId, out errorString);
            LoadProjectDetails(project);
            // When the cache was never loaded, the fresh project is returned but not cached; a
            // null result is not added to the list.
            if (_projects != null && project != null)
            {
                _projects.Add(project);
            }

            return project;
        }

        private void LoadProjectDetails(ProjectModel project)
        {
            if (project != null)
            {
                project.IncomingStatsInfo = StatsInfoIncoming(project.Id);
                project.OutgoingStatsInfo = StatsInfoOutgoing(project.Id);
                project.CrossFireStatsInfo = StatsInfoLane(project.Id);
                project.SpeedLaneStatsInfo = StatsInfoSpeedLane(project.Id);
                // Status statistics use the general record-type query with RECORD_STATUS.
                project.StatusStatsInfo = StatsInfoRecType(project.Id, FLASH_STORAGE_RECORD.RECORD_STATUS);
                project.BikeTrackStatsInfo = StatsInfoBikeTrack(project.Id);

                // Runs only after all six statistics lists are set, since it works on the project
                // as filled in above.
                project.AnalyzeProject();
            }
        }

        public void DeleteProject(ProjectModel project)
        {
            SQLiteDAL.Instance.DeleteProject(project.Id);
            Reload();
        }

        public void ChangeProjectName(string name, int projId)
        {
            SQLiteDAL.Instance.UpdateProjectName(projId, name);
            Reload();
        }

        public void AddProject(string projectName, string projectNotes)
        {
            var id = SQLiteDAL.Instance.CreateProject(projectName, projectNotes);
            // Only an id greater than zero counts as created, and only then is the project marked
            // as recent.
            if (id > 0)
            {
                SQLiteDAL.Instance.AddRecent(id);
            }

            Reload();
        }

        private List<StatsInfo> StatsInfoIncoming(int projectId)
        {
            // Error text from the DAL is discarded, so a statistics failure is not reported to
            // callers; the same holds for each helper below.
            return SQLiteDAL.Instance.StatsInfoIncoming(projectId, out _);
        }

        private List<StatsInfo> StatsInfoOutgoing(int projectId)
        {
            return SQLiteDAL.Instance.StatsInfoOutgoing(projectId, out _);
        }

        private List<StatsInfo> StatsInfoLane(int projectId)
        {
            return SQLiteDAL.Instance.StatsInfoLane(projectId, out _);
        }

        private List<StatsInfo> StatsInfoSpeedLane(int projectId)
        {
            return SQLiteDAL.Instance.StatsSpeedLane(projectId, out _);
        }

        private List<StatsInfo> StatsInfoBikeTrack(int projectId)
        {
            return SQLiteDAL.Instance.StatsInfoBikeTrack(projectId, out _);
        }

        private List<StatsInfo> StatsInfoRecType(int projectId, FLASH_STORAGE_RECORD recType)
        {
            return SQLiteDAL.Instance.StatsInfoRecType(projectId, recType, out _);
        }
    }
}
