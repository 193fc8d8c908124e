/*
 * Walks one project through ProjectApi from creation to deletion, checking the stored row, search,
 * favourites and renaming, with StatsDbFixture counts confirming the database rows. A second test
 * checks that the recent list keeps only the newest projects. Runs in the "StatsDB" collection
 * with the other database tests.
 */
using System.Linq;
using BelsaRio.Controllers.Configuration;
using BelsaRio.DAL;
using Xunit;

namespace StatsAnalyzer.Tests
{
    // Projects through ProjectApi as NewProjectForm and the dashboard use it.
    [Collection("StatsDB")]
    public class ProjectTests
    {
        [Fact]
        public void CreateFindFavouriteRenameAndDeleteAProject()
        {
            var api = new ProjectApi();
            api.AddProject("Elm Street", "School zone north");
            var project = api.FetchByName("Elm Street", out string error);
            Assert.Equal("School zone north", project.ProjectNotes);
            // A new project gets a speed limit of 35 and is marked recent, though neither was
            // passed to AddProject.
            Assert.Equal(35, project.SpeedLimit);
            Assert.True(project.IsRecent);
            Assert.Equal(1, StatsDbFixture.Count("select count(*) from Projects where ProjectId=@id and Name='Elm Street'", project.Id));

            // search matches the notes too, whatever the case
            Assert.Contains(api.FilterBy("SCHOOL ZONE"), p => p.Id == project.Id);
            Assert.DoesNotContain(api.FilterBy("harbour"), p => p.Id == project.Id);

            api.SaveAsFavorite(project.Id);
            // The favourite is read back through Reload before FetchFavorites.
            api.Reload();
            Assert.Contains(api.FetchFavorites(), p => p.Id == project.Id);

            api.ChangeProjectName("Elm Street South", project.Id);
            Assert.Null(api.FetchByName("Elm Street", out error));
            Assert.Equal(project.Id, api.FetchByName("Elm Street South", out error).Id);

            // Deleting also removes the FavoriteProjects row that SaveAsFavorite added above.
            api.DeleteProject(api.FetchById(project.Id, out error));
            Assert.Null(api.FetchByName("Elm Street South", out error));
            Assert.Equal(0, StatsDbFixture.Count("select count(*) from Projects where ProjectId=@id", project.Id));
            Assert.Equal(0, StatsDbFixture.Count("select count(*) from FavoriteProjects where ParentId=@id", project.Id));
        }

        [Fact]
        public void RecentListKeepsTheNewestProjects()
        {
            var api = new ProjectApi();
            for (int i = 0; i < 13; i++)
                api.AddProject("Recent " + i, string.Empty);
            var recent = api.FetchRecentProjects(out string error).Select(p => p.Name).ToList();
            // Of the 13 added, 11 come back, Recent 2 .. 12, so Recent 0 and 1 are dropped. The
            // check compares whole names, so "Recent 1" does not match Recent 10 .. 12.
            Assert.Equal(11, recent.Count);
            Assert.Contains("Recent 12", recent);
            Assert.DoesNotContain("Recent 1", recent);
        }
    }
}
