/*
 * Builds a scatter chart of speed against percentile over the analysis set's full data range, then
 * marks the 85th percentile on both axes and writes a summary into the chart area. The start and
 * end dates are read once and passed to every percentile query, so all points, the marker and the
 * label share one range. Everything is set up in the constructor and drawn by a single refresh at
 * the end.
 */
using System;
using System.Drawing;
using dotnetCHARTING.WinForms;
using BelsaRio.Models;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.StatsAnalyzer.Components.ChartControls
{
    /// <summary>
    /// Speed at each percentile from 1 to 100 over the analysis set's data range, with the 85th
    /// percentile marked on both axes.
    /// </summary>
    public class ChartPercentileSpeedControl : UCChartControl
    {
        public ChartPercentileSpeedControl(AnalysisSet analysisSet)
        {
            _analysisSet = analysisSet;
            DateTime start = analysisSet.GetDataStartDate();
            DateTime end = analysisSet.GetDataEndDate();
            var series = new Series { Type = SeriesType.Scatter };
            // Plots 100 points, one per whole percentile, with speed on the X axis and the
            // percentile on the Y axis, so the points read as a cumulative distribution.
            for (int pctle = 1; pctle <= 100; pctle++)
            {
                var element = new Element { Name = string.Empty, XValue = analysisSet.getPercentileSpeed(pctle, start, end), YValue = pctle };
                element.Marker.Size = 3;
                series.Elements.Add(element);
            }
            series.LegendEntry.Visible = false;
            chart1.SeriesCollection.Add(series);

            // This repeats the query of the loop's 85th point and places the X-axis marker; the
            // same value appears in the chart-area label at one decimal, e.g. 42.37 shows as 42.4.
            double eightyFifth = analysisSet.getPercentileSpeed(85, start, end);
            chart1.YAxis.Markers.Add(new AxisMarker(string.Empty, Color.OrangeRed, 85) { IncludeInAxisScale = true, Label = new Label(StringResources.STR_85pct) });
            chart1.XAxis.Markers.Add(new AxisMarker(string.Empty, Color.OrangeRed, eightyFifth) { IncludeInAxisScale = true, Label = new Label(String.Format("{0:0.0}", eightyFifth) + "(" + analysisSet.DataSetUnits + ")") });
            chart1.YAxis.Label.Text = StringResources.percentileCounts;
            chart1.XAxis.Label.Text = StringResources.speed + " (" + analysisSet.DataSetUnits + ")";
            chart1.Title = StringResources.pctleCntsVsSpeed + " [" + analysisSet.ProjectName + ": " + analysisSet.DataSetName + "]";
            // The vehicle count is the cumulative count at the 100th percentile, cut to an int.
            chart1.ChartArea.Label = new Label(StringResources.eightyfifthPctlSpeed + String.Format("{0:0.0}", eightyFifth) + " " + analysisSet.DataSetUnits + "\n" + StringResources.vehInData + (int)analysisSet.getPercentileCnt(100) + "\n" + start + " " + StringResources.STR_To + " " + end);
            chart1.RefreshChart();
        }
    }
}
