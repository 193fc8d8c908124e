using BelsaRio.Models;

namespace BelsaRio.StatsAnalyzer.Components.ChartControls
{
    /// <summary>
    /// Bike speeds against time for one direction of a bike track data set.
    /// </summary>
    public class BikeTrackScatterChartControl : SpeedScatterChartControl
    {
        public BikeTrackScatterChartControl(BikeTrackAnalysisSet analysisSet, bool doGenMinMaxMarkers, bool do3D, string lanesIncluded)
            : base(analysisSet, doGenMinMaxMarkers, do3D)
        {
            Refresh(lanesIncluded, string.Empty);
        }
    }
}
