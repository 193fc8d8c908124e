/*
 * Shows the count series that the analysis set builds over its full data start and end dates, on a
 * combo chart with a time X axis. All setup happens in the constructor and ends with one refresh.
 */
using dotnetCHARTING.WinForms;
using BelsaRio.Models;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.StatsAnalyzer.Components.ChartControls
{
    /// <summary>
    /// Vehicle counts of each bin against time, from the analysis set's count series.
    /// </summary>
    public class CountScatterControl : UCChartControl
    {
        public CountScatterControl(AnalysisSet analysisSet)
        {
            _analysisSet = analysisSet;
            chart1.Type = ChartType.Combo;
            chart1.XAxis.Scale = dotnetCHARTING.WinForms.Scale.Time;
            chart1.YAxis.Label.Text = StringResources.vehCounts;
            chart1.Title = StringResources.vehCounts + " [" + analysisSet.ProjectName + ": " + analysisSet.DataSetName + "]";
            chart1.SeriesCollection.Add(analysisSet.dataAsCountScatterSeries(analysisSet.GetDataStartDate(), analysisSet.GetDataEndDate()));
            chart1.RefreshChart();
        }
    }
}
