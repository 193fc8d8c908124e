using System;
using System.Data.SQLite;
using System.IO;
using BelsaRio.DAL;
using BelsaRio.Models;
using BelsaRio.StatsAnalyzer;
using Xunit;

namespace StatsAnalyzer.Tests
{
    // A fresh database folder as Dashboard_Shown prepares it: DBFolder and DataDirectory set (initDBLocation),
    // the template StatsDB.db3 copied from beside the program (HandleMissingDB), the schema brought up to date.
    // SQLiteDAL keeps one connection for the process, so every test that uses the database shares this folder.
    public class StatsDbFixture : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "statsdb-" + Guid.NewGuid().ToString("N"));
        private readonly string oldFolder = StatsAnalyzerConfig.DBFolder;

        public StatsDbFixture()
        {
            Directory.CreateDirectory(Folder);
            StatsAnalyzerConfig.DBFolder = Folder;
            AppDomain.CurrentDomain.SetData("DataDirectory", Folder);
            var migrateDB = new MigrateStatsDB(AppDomain.CurrentDomain.BaseDirectory);
            migrateDB.HandleMissingDB(Folder);
            migrateDB.HanldeDatabaseUpgrades(Folder);
        }

        public static long Count(string sql, int projectId)
        {
            var cmd = new SQLiteCommand(sql, SQLiteDAL.Instance.Connection);
            cmd.Parameters.AddWithValue("@id", projectId);
            return Convert.ToInt64(cmd.ExecuteScalar());
        }

        public void Dispose()
        {
            SQLiteDAL.Instance.Dispose();
            StatsAnalyzerConfig.DBFolder = oldFolder;
            Directory.Delete(Folder, true);
        }
    }

    [CollectionDefinition("StatsDB")]
    public class StatsDbCollection : ICollectionFixture<StatsDbFixture>
    {
    }
}
