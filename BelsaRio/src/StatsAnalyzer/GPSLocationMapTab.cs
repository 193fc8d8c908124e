using BelsaRio.Models.Configuration;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// The project's GPS map for the project tabs. It stays hidden when the project has no valid
    /// positions, so no tab is added for it.
    /// </summary>
    public class GPSLocationMapTab : GPSLocationMap
    {
        public GPSLocationMapTab(ProjectModel project)
        {
            InitMap(project);
        }
    }
}
