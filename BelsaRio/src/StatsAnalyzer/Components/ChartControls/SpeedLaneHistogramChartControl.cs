/*
 * Builds a WinForms speed histogram. The constructor stores the analysis set and a
 * SpeedLaneHistogramChartController. RenderChart then sets the axis texts and title, and swaps in
 * the series the controller plots over the set's full data range. It also adds a label with that
 * range and the caller's lane and vehicle-class texts. Refresh repeats the same render with new
 * label texts.
 */
namespace BelsaRio.StatsAnalyzer.Components.ChartControls
{
    using System.Collections.Generic;
    using System.Drawing;
    using Models = BelsaRio.Models;
    using StatsAnalyzer = BelsaRio.StatsAnalyzer;

    /// <summary>
    /// Speed histogram chart of speed bins (x axis) and vehicle counts (y-axis).
    /// </summary>
    public class SpeedLaneHistogramChartControl : UCChartControl
    {
        private List<int> _lanesToView;

        public override Bitmap GetChartBitmap()
        {
            return this.chart1.GetChartBitmap();
        }

        /// <summary>
        /// The fields must be set before RenderChart runs, because it reads _analysisSet and
        /// _controller to build the titles and series.
        /// </summary>
        public SpeedLaneHistogramChartControl(Models.SpeedLaneAnalysisSet analysisSet, List<int> lanesToView, string lanesIncluded, string vehicleClasses)
        {
            _lanesToView = lanesToView;
            this._analysisSet = analysisSet;
            this._controller = new SpeedLaneHistogramChartController(analysisSet);

            RenderChart(lanesIncluded, vehicleClasses);
        }

        public override void Refresh(string lanesIncluded, string vehicleClasses)
        {
            RenderChart(lanesIncluded, vehicleClasses);
        }

        /// <summary>
        /// Plot data as a histogram. X axis is vehicle speed.
        /// Y axis is vehicle count in bins of speeds.
        /// </summary>
        void RenderChart(string lanesIncluded, string vehicleClasses)
        {

            chart1.TempDirectory = StatsAnalyzer.Internationalization.CodeStrings.HARD_Temp;
            chart1.ShadingEffect = true;

            // The unit suffix follows Request.IsMPH, so the axis names the unit system the request
            // asked for.
            this.chart1.XAxis.Label.Text = StatsAnalyzer.Internationalization.StringResources.vehSpeed + " (" + (_analysisSet.Request.IsMPH ? StatsAnalyzer.Internationalization.CodeStrings.HARD_MPH : StatsAnalyzer.Internationalization.CodeStrings.HARD_KPH) + ")";
            this.chart1.YAxis.Label.Text = StatsAnalyzer.Internationalization.StringResources.vehCounts;
            this.chart1.Title = StatsAnalyzer.Internationalization.StringResources.vehCntsVspeed;
            this.chart1.Title = StatsAnalyzer.Internationalization.StringResources.STR_VehicleCountsVsSpeed + " [" + _analysisSet.ProjectName + ": " + _analysisSet.DataSetName + "]";
            this.chart1.ChartArea.XAxis.Label.Text = StatsAnalyzer.Internationalization.StringResources.STR_SpeedBins;
            this.chart1.ChartArea.YAxis.Label.Text = StatsAnalyzer.Internationalization.StringResources.STR_Counts;
            // Clearing first means each Refresh replaces the plotted series rather than adding a
            // second copy beside the first.
            this.chart1.SeriesCollection.Clear();
            // The plot range is the set's own start and end dates, not a narrower window.
            this.chart1.SeriesCollection.Add(this._controller.Plot(_analysisSet.GetDataStartDate(), _analysisSet.GetDataEndDate()));
            this.chart1.Application = "YOUR_DOTNETCHARTING_LICENSE_KEY";
            // The label has three lines: the date range, then lanesIncluded, then vehicleClasses,
            // shown as the caller passed them.
            this.chart1.ChartArea.Label = new dotnetCHARTING.WinForms.Label(_analysisSet.GetDataStartDate() + " " + StatsAnalyzer.Internationalization.StringResources.STR_To + " " + _analysisSet.GetDataEndDate() + "\n" + lanesIncluded + "\n" + vehicleClasses);
            this.chart1.RefreshChart();
            this.chart1.Show();

            return;
        }
    }
}
