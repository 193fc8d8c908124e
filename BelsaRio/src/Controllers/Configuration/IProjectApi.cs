/*
 * Declares what the screens may ask of the project list: a text search, the recent and favorite
 * lists, a lookup of one project by name or by id, a reload, and adding or deleting a project.
 * Several fetches also pass back an error text through an out parameter alongside the result.
 */
using System.Collections.Generic;
using BelsaRio.Models.Configuration;

namespace BelsaRio.Controllers.Configuration
{
    /// <summary>
    /// What the screens ask of the project store; ProjectApi implements it.
    /// </summary>
    public interface IProjectApi
    {
        IEnumerable<ProjectModel> FilterBy(string text);
        void SaveAsRecent(int projectId);
        void SaveAsFavorite(int id);
        void RemoveFromFavorites(int id);
        IEnumerable<ProjectModel> FetchFavorites();
        IEnumerable<ProjectModel> FetchRecentProjects(out string errorString);
        /// <summary>
        /// FetchAll alone returns a List, which can be counted and indexed; the other list fetches
        /// return IEnumerable.
        /// </summary>
        List<ProjectModel> FetchAll(out string errorString);
        ProjectModel FetchByName(string projectName, out string errorString);
        ProjectModel FetchById(int projectId, out string errorString);
        ProjectModel FetchByIdFromDb(int projectId, out string errorString);
        void Reload();
        void DeleteProject(ProjectModel project);
        void AddProject(string projectName, string projectNotes);
    }
}
