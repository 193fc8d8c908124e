/*
 * Turns the analysis set's percentile speeds into one scatter series of 100 points. It also
 * exposes the 85th percentile speed for the chart control's markers and label.
 */
namespace BelsaRio.StatsAnalyzer.Components.ChartControls
{
    using System;
    using dotnetCHARTING.WinForms;
    using Models = BelsaRio.Models;
    /// <summary>
    /// Percentile speed controller that extends virtual controller class
    /// </summary>
    public class SpeedLanePercentileSpeedChartController : SpeedLaneChartController
    {
        Models.SpeedLaneAnalysisSet _analysisSet;
        
        /// <summary>
        /// Implements abstract Plot function
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="stopDate"></param>
        /// <returns></returns>
        public override SeriesCollection Plot(System.DateTime startDate, System.DateTime stopDate)
        {
            SeriesCollection chartPlot = new SeriesCollection();

            Series series = new Series();
            series.Type = SeriesType.Scatter;

            chartPlot.Add(series);

            Element element;
            double[] speed;
            // Point i pairs speed[i] with percentile i+1, so the series runs from percentile 1 to
            // percentile 100.
            speed = _analysisSet.getPercentileSpeed(1, 100, startDate, stopDate);
            for (int i = 0; i < 100; i++)
            {
                element = new Element();
                element.Marker.Size = 1;
                element.Marker.Type = ElementMarkerType.SmallCircle;
                element.Name = String.Empty;
                // A shorter array still yields 100 points, with the missing entries plotted at
                // speed 0. Speeds are truncated to int, so 57.8 plots at x 57.
                if (i < speed.Length)
                    element.XValue = (int)speed[i];
                else
                    element.XValue = 0;
                element.YValue = i + 1;
                series.Elements.Add(element);
            }

            return chartPlot;
        }

        /// <summary>
        /// Obtain 85th percentile speed. Used in population of 
        /// chart label
        /// </summary>
        public double EightyFifthSpeed
        {
            // Uses the set's full data range rather than the dates passed to Plot, and calls
            // getPercentileSpeed again on every read.
            get { return  _analysisSet.getPercentileSpeed(85, _analysisSet.GetDataStartDate(), _analysisSet.GetDataEndDate()); }

        }

        public SpeedLanePercentileSpeedChartController(Models.SpeedLaneAnalysisSet analysisSet)
        {
            _analysisSet = analysisSet;
        }
    }
}
