using System;
using System.IO;
using System.Linq;
using BelsaRio.Controllers.Configuration;
using BelsaRio.Models;
using BelsaRio.Models.Configuration;
using BelsaRio.StatsAnalyzer;
using Xunit;

namespace StatsAnalyzer.Tests
{
    // Jobs 1, 8, 10, 11, 12: the database made from the template at first start, then a project
    // created, found, renamed and deleted through the program's ProjectApi.
    public class ProjectTests
    {
        [Fact]
        public void ProjectIsCreatedFoundRenamedAndDeletedInAFreshDatabase()
        {
            string dbFolder = Path.Combine(Path.GetTempPath(), "sa-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dbFolder);
            var migrate = new MigrateStatsDB(Path.GetDirectoryName(typeof(MigrateStatsDB).Assembly.Location));
            migrate.HandleMissingDB(dbFolder);
            migrate.HanldeDatabaseUpgrades(dbFolder);
            StatsAnalyzerConfig.DBFolder = dbFolder;

            var api = new ProjectApi();
            api.AddProject("Main Street", "north end");
            ProjectModel project = api.FetchByName("Main Street", out _);
            Assert.NotNull(project);
            Assert.Equal("north end", project.ProjectNotes);

            api.ChangeProjectName("Elm Street", project.Id);
            Assert.NotNull(api.FetchByName("Elm Street", out _));
            Assert.Single(api.FilterBy("Elm"));

            api.DeleteProject(api.FetchByName("Elm Street", out _));
            Assert.Empty(api.FetchAll(out _));
        }
    }
}
