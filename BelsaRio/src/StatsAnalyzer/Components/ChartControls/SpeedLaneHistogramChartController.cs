namespace BelsaRio.StatsAnalyzer.Components.ChartControls
{
    using System;
    using dotnetCHARTING.WinForms;
    using Models = BelsaRio.Models;

    /// <summary>
    /// Controller for speed histograms that extends virtual controller class
    /// </summary>
    public class SpeedLaneHistogramChartController : SpeedLaneChartController
    {
        Models.SpeedLaneAnalysisSet _analysisSet;
        
        /// <summary>
        /// Function plots histograms using dataAsHistogramSeries() from SpeedLaneAnalysisSet
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="stopDate"></param>
        /// <returns></returns>
        public override SeriesCollection Plot(System.DateTime startDate, System.DateTime stopDate)
        {
            // The startDate and stopDate arguments are ignored; the histogram always spans the
            // analysis set's full data range.
            return _analysisSet.dataAsHistogramSeries(_analysisSet.GetDataStartDate(), _analysisSet.GetDataEndDate());
        }

        public SpeedLaneHistogramChartController(Models.SpeedLaneAnalysisSet analysisSet)
        {
            _analysisSet = analysisSet;
        }
    }
}
