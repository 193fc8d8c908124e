// Small types of the program's own screens and settings.
using System;
using System.Collections.Generic;
using System.IO;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>Asks for the project list to be sorted (or for the favourites).</summary>
    public class SortEventArgs : EventArgs
    {
        public SortType SortType { get; }

        public SortEventArgs(SortType sortType)
        {
            SortType = sortType;
        }
    }

    /// <summary>
    /// The program's data folder: CommonApplicationData (all users) or ApplicationData (this user),
    /// then company and product. The folder is made when missing.
    /// </summary>
    public class CommonApplicationData
    {
        public string ApplicationFolderPath { get; }

        public CommonApplicationData(string companyFolder, string productFolder, bool allUsers)
        {
            Environment.SpecialFolder root = allUsers ? Environment.SpecialFolder.CommonApplicationData : Environment.SpecialFolder.ApplicationData;
            ApplicationFolderPath = Path.Combine(Environment.GetFolderPath(root), companyFolder, productFolder);
            Directory.CreateDirectory(ApplicationFolderPath);
        }
    }

    /// <summary>Database settings, kept as name=value lines in DbSettings.txt in the user's own
    /// application data folder.</summary>
    public class DbSettings
    {
        public static readonly DbSettings Default = new DbSettings();

        private readonly string fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BelsaRio", "DbSettings.txt");
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        private DbSettings()
        {
            if (File.Exists(fileName))
                foreach (string line in File.ReadAllLines(fileName))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0)
                        values[line.Substring(0, eq)] = line.Substring(eq + 1);
                }
        }

        public void UpdateSetting(string name, string value)
        {
            values[name] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in values)
                lines.Add(kv.Key + "=" + kv.Value);
            File.WriteAllLines(fileName, lines);
        }
    }
}
