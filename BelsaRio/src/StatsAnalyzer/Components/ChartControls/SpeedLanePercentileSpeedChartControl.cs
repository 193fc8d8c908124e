/*
 * Shows a cumulative speed chart, with percentiles 1 to 100 on the y axis against the speed
 * reached at each percentile on the x axis. RenderChart clears the old series and markers and
 * plots the SpeedLanePercentileSpeedChartController series. It then draws a marker at 85 on the y
 * axis and one at the 85th percentile speed on the x axis, so the two lines cross at that point. A
 * chart-area label adds project details, the 85th percentile speed, the vehicle count, the date
 * range and the caller's lane and class texts.
 */
namespace BelsaRio.StatsAnalyzer.Components.ChartControls
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using Models = BelsaRio.Models;
    using StatsAnalyzer = BelsaRio.StatsAnalyzer;


    /// <summary>
    /// Speed percentile chart 0 - 100 percentile by speed.
    /// </summary>
    public class SpeedLanePercentileSpeedChartControl : UCChartControl
    {
        private List<int> _lanesToView;

        public override Bitmap GetChartBitmap()
        {
            return this.chart1.GetChartBitmap();
        }

        public SpeedLanePercentileSpeedChartControl(Models.SpeedLaneAnalysisSet analysisSet, List<int> lanesToView, string lanesIncluded, string vehicleClasses)
        {
            _lanesToView = lanesToView;

            _analysisSet = analysisSet;

            // RenderChart casts _controller back to this type to read EightyFifthSpeed, so it must
            // hold a SpeedLanePercentileSpeedChartController.
            this._controller = new SpeedLanePercentileSpeedChartController(analysisSet);


            RenderChart(lanesIncluded, vehicleClasses);
        }

        public override void Refresh(string lanesIncluded, string vehicleClasses)
        {
            RenderChart(lanesIncluded, vehicleClasses);
        }

        /// <summary>
        /// Plot data as a percentile speed chart.
        /// </summary>
        void RenderChart(string lanesIncluded, string vehicleClasses)
        {
            this.chart1.SeriesCollection.Clear();

            // Markers are cleared as well as series because each render adds two new ones; without
            // this, a Refresh would stack duplicate 85th percentile lines.
            this.chart1.XAxis.Markers.Clear();

            this.chart1.YAxis.Markers.Clear();


            this.chart1.SeriesCollection.Add(this._controller.Plot(_analysisSet.GetDataStartDate(), _analysisSet.GetDataEndDate()));

            this.chart1.YAxis.Label.Text = StatsAnalyzer.Internationalization.StringResources.percentileCounts;

            this.chart1.XAxis.Label.Text = StatsAnalyzer.Internationalization.StringResources.speed + " (" + (_analysisSet.Request.IsMPH ? StatsAnalyzer.Internationalization.CodeStrings.HARD_MPH : StatsAnalyzer.Internationalization.CodeStrings.HARD_KPH) + ")";

            // DataSetName appears only when DataLocation is set; otherwise the brackets hold just
            // the project name and a colon.
            this.chart1.Title = StatsAnalyzer.Internationalization.StringResources.pctleCntsVsSpeed + " [" + _analysisSet.ProjectName + ": " + (_analysisSet.DataLocation != null ? _analysisSet.DataSetName : string.Empty) + "]";

            this.chart1.Application = "YOUR_DOTNETCHARTING_LICENSE_KEY";


            //set chart label
            int cnt = (int)(_analysisSet.getPercentileCnt(100));
            SpeedLanePercentileSpeedChartController temp = this._controller as SpeedLanePercentileSpeedChartController;

            //Adding markers on y axis
            dotnetCHARTING.WinForms.AxisMarker marker = new dotnetCHARTING.WinForms.AxisMarker(String.Empty, Color.OrangeRed, 85);

            // IncludeInAxisScale keeps the axis range wide enough to show the marker value even
            // when no data point reaches it.
            marker.IncludeInAxisScale = true;
            marker.Label = new dotnetCHARTING.WinForms.Label(StatsAnalyzer.Internationalization.StringResources.STR_85pct);
            marker.Tick = new dotnetCHARTING.WinForms.AxisTick(StatsAnalyzer.Internationalization.StringResources.STR_85pct);
            marker.LegendEntry.Visible = false;

            this.chart1.YAxis.Markers.Add(marker);

            //Adding markers on x axis
            string speed = String.Format("{0:0.0}", temp.EightyFifthSpeed);
            // Each read of EightyFifthSpeed queries the analysis set again. The marker sits at the
            // unrounded value while its label shows one decimal, so 57.84 is drawn at 57.84 and
            // reads 57.8.
            marker = new dotnetCHARTING.WinForms.AxisMarker(String.Empty, Color.OrangeRed, temp.EightyFifthSpeed);
            marker.IncludeInAxisScale = true;
            marker.Label = new dotnetCHARTING.WinForms.Label(speed + "(" + _analysisSet.DataSetUnits + ")");
            marker.Tick = new dotnetCHARTING.WinForms.AxisTick(marker.Label);
            marker.LegendEntry.Visible = false;

            this.chart1.XAxis.Markers.Add(marker);

            // cnt is the count returned for the 100th percentile, truncated to int, and it is
            // shown as the number of vehicles in the data.
            this.chart1.ChartArea.Label = new dotnetCHARTING.WinForms.Label(_analysisSet.Request.Project.Name + "\n" + _analysisSet.Request.Project.ProjectNotes + "\n" + StatsAnalyzer.Internationalization.StringResources.eightyfifthPctlSpeed + String.Format("{0:0.0}", temp.EightyFifthSpeed) + " " + _analysisSet.DataSetUnits + "\n" + StatsAnalyzer.Internationalization.StringResources.vehInData + cnt + "\n" + _analysisSet.GetDataStartDate() + " " + StatsAnalyzer.Internationalization.StringResources.STR_To + " " + _analysisSet.GetDataEndDate() + "\n" + lanesIncluded + "\n" + vehicleClasses);


            //set series
            this.chart1.SeriesCollection[0].LegendEntry.Visible = false;

            this.chart1.RefreshChart();

            this.chart1.Show();
        }
    }
}
