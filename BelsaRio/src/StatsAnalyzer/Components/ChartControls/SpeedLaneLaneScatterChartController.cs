namespace BelsaRio.StatsAnalyzer.Components.ChartControls
{
    using System;
    using dotnetCHARTING.WinForms;

    /// <summary>
    /// Controller to support lane by lane scatter plots. 
    /// </summary>
    public class SpeedLaneLaneScatterChartController : SpeedLaneChartController
    {
        public override SeriesCollection Plot(DateTime startDate, DateTime stopDate)
        {
            // Always returns an empty collection, so a chart using this controller shows no
            // series.
            SeriesCollection chartPlot = new SeriesCollection();

            return chartPlot;

        }
    }
}
