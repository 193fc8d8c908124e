/*
 * Declares the operations of the project store: every member of IProjectApi with the same
 * signature, plus renaming a project and fetching the report details of one project as a
 * SpeedLaneReportProjectDetailsDto. Favorites and recents are marked by project id, and several
 * fetches pass back an error text through an out parameter.
 */
using System.Collections.Generic;
using BelsaRio.Models.Configuration;
using BelsaRio.StatsAnalyzer.Models.Dto;

namespace BelsaRio.Models.Repository
{
    /// <summary>
    /// The project store behind ProjectApi; ProjectRepository implements it over SQLiteDAL.
    /// </summary>
    public interface IProjectRepository
    {
        /// <summary>
        /// Takes the new name first and the id of the project to rename second.
        /// </summary>
        void ChangeProjectName(string name, int projId);
        SpeedLaneReportProjectDetailsDto FetchProjectReportDetails(int projectId);
        IEnumerable<ProjectModel> FilterBy(string text);
        void SaveAsRecent(int projectId);
        void SaveAsFavorite(int id);
        void RemoveFromFavorites(int id);
        IEnumerable<ProjectModel> FetchFavorites();
        IEnumerable<ProjectModel> FetchRecentProjects(out string errorString);
        List<ProjectModel> FetchAll(out string errorString);
        ProjectModel FetchByName(string projectName, out string errorString);
        ProjectModel FetchById(int projectId, out string errorString);
        ProjectModel FetchByIdFromDb(int projectId, out string errorString);
        void Reload();
        void DeleteProject(ProjectModel project);
        void AddProject(string projectName, string projectNotes);
    }
}
