using BelsaRio.Models.Reports;

namespace BelsaRio.StatsAnalyzer.Components.ChartControls
{
    /// <summary>
    /// Vehicle speeds against time for the lanes and vehicle classes chosen on the speed lane report.
    /// </summary>
    public class SpeedLaneScatterChartControl : SpeedScatterChartControl
    {
        public SpeedLaneScatterChartControl(SpeedLaneReportRequest request, bool doGenMinMaxMarkers, bool do3D, string lanesIncluded, string vehicleClasses)
            : base(request.AnalysisSet, doGenMinMaxMarkers, do3D)
        {
            Refresh(lanesIncluded, vehicleClasses);
        }
    }
}
