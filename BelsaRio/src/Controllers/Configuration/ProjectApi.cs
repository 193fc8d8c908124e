/*
 * Exposes project operations by forwarding each call to a ProjectRepository that every ProjectApi
 * creates for itself, adding no logic of its own except in DeleteProject and AddProject, which
 * call Reload after the repository's write. Project data, favorites and recent markers come back
 * from the repository's in-memory list. Any error text passes through the out parameters
 * unchanged.
 */
using System.Collections.Generic;
using BelsaRio.Models.Configuration;
using BelsaRio.Models.Repository;
using BelsaRio.StatsAnalyzer.Models.Dto;

namespace BelsaRio.Controllers.Configuration
{
    public class ProjectApi : IProjectApi
    {
        /// <summary>
        /// Created once in the constructor and never replaced, so all calls on one ProjectApi share
        /// one repository and its cached project list, while two ProjectApi objects each hold and
        /// load their own list.
        /// </summary>
        private IProjectRepository _projectRepository;

        public ProjectApi()
        {
            _projectRepository = new ProjectRepository();

        }

        public void ChangeProjectName(string name, int projId)
        {
            _projectRepository.ChangeProjectName(name, projId);
        }

        public SpeedLaneReportProjectDetailsDto FetchProjectReportDetails(int projectId)
        {
            return _projectRepository.FetchProjectReportDetails(projectId);
        }

        public IEnumerable<ProjectModel> FilterBy(string text)
        {
            return _projectRepository.FilterBy(text);
        }
        
        public void SaveAsRecent(int projectId)
        {
            _projectRepository.SaveAsRecent(projectId);
        }
        
        public void SaveAsFavorite(int id)
        {
            _projectRepository.SaveAsFavorite(id);
        }

        public void RemoveFromFavorites(int id)
        {
            _projectRepository.RemoveFromFavorites(id);
        }

        public IEnumerable<ProjectModel> FetchFavorites()
        {
            return _projectRepository.FetchFavorites();
        }

        /// <summary>
        /// errorString is set by the repository only when it has to query the database; if the list
        /// is already cached it comes back empty.
        /// </summary>
        public IEnumerable<ProjectModel> FetchRecentProjects(out string errorString)
        {
            return _projectRepository.FetchRecentProjects(out errorString);
        }
        
        public List<ProjectModel> FetchAll(out string errorString)
        {
            return _projectRepository.FetchAll(out errorString);
        }

        public ProjectModel FetchByName(string projectName, out string errorString)
        {
            return _projectRepository.FetchByName(projectName, out errorString);
        }

        public ProjectModel FetchById(int projectId, out string errorString)
        {
            return _projectRepository.FetchById(projectId, out errorString);
        }

        /// <summary>
        /// Unlike FetchById, this reads the database even when the project is cached and replaces
        /// the cached copy with the fresh one.
        /// </summary>
        public ProjectModel FetchByIdFromDb(int projectId, out string errorString)
        {
            return _projectRepository.FetchByIdFromDb(projectId, out errorString);
        }

        public void Reload()
        {
            _projectRepository.Reload();
        }

        public void DeleteProject(ProjectModel project)
        {
            _projectRepository.DeleteProject(project);
            _projectRepository.Reload();
        }

        /// <summary>
        /// The reload drops and rebuilds the cached list, so the new project shows up in FetchAll,
        /// FilterBy and FetchRecentProjects.
        /// </summary>
        public void AddProject(string projectName, string projectNotes)
        {
            _projectRepository.AddProject(projectName, projectNotes);
            _projectRepository.Reload();
        }
    }
}
