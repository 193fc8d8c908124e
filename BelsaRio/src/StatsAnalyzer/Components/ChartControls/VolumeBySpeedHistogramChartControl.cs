/*
 * Shows the speed histogram series that the analysis set builds over its full data range, and
 * labels the speed axis with the set's units. The chart-area label repeats the start and end dates
 * that the series was built from.
 */
using dotnetCHARTING.WinForms;
using BelsaRio.Models;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.StatsAnalyzer.Components.ChartControls
{
    /// <summary>
    /// Vehicle counts in each speed bin, from the analysis set's histogram series.
    /// </summary>
    public class VolumeBySpeedHistogramChartControl : UCChartControl
    {
        public VolumeBySpeedHistogramChartControl(AnalysisSet analysisSet)
        {
            _analysisSet = analysisSet;
            chart1.XAxis.Label.Text = StringResources.vehSpeed + " (" + analysisSet.DataSetUnits + ")";
            chart1.YAxis.Label.Text = StringResources.vehCounts;
            chart1.Title = StringResources.STR_VehicleCountsVsSpeed + " [" + analysisSet.ProjectName + ": " + analysisSet.DataSetName + "]";
            chart1.SeriesCollection.Add(analysisSet.dataAsHistogramSeries(analysisSet.GetDataStartDate(), analysisSet.GetDataEndDate()));
            // The dates are formatted with DateTime's default string form for the current culture.
            chart1.ChartArea.Label = new Label(analysisSet.GetDataStartDate() + " " + StringResources.STR_To + " " + analysisSet.GetDataEndDate());
            chart1.RefreshChart();
        }
    }
}
