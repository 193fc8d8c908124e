using System;
using dotnetCHARTING.WinForms;
using BelsaRio.Models;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.StatsAnalyzer.Components.ChartControls
{
    /// <summary>
    /// Vehicle speeds against time: the analysis set's scatter series (vehicles detected and the
    /// average speed of each bin) over the set's whole data range.
    /// </summary>
    public class SpeedScatterChartControl : UCChartControl
    {
        private readonly bool _doGenMinMaxMarkers;

        public SpeedScatterChartControl(AnalysisSet analysisSet, bool doGenMinMaxMarkers, bool do3D)
        {
            _analysisSet = analysisSet;
            _doGenMinMaxMarkers = doGenMinMaxMarkers;
            chart1.Use3D = do3D;
            chart1.Type = ChartType.Combo;
            chart1.XAxis.Scale = dotnetCHARTING.WinForms.Scale.Time;
            chart1.DefaultElement.Marker.Size = 2;
            chart1.DefaultElement.Marker.Type = ElementMarkerType.Cube;
            chart1.YAxis.Label.Text = StringResources.vehSpeed + " (" + analysisSet.DataSetUnits + ")";
            chart1.Title = StringResources.vehSpeed + " (" + analysisSet.DataSetUnits + ") vs. Time [" + analysisSet.ProjectName + ": " + analysisSet.DataSetName + "]";
        }

        /// <summary>
        /// Picks the bin width for the number of records in the data range, as the speed scatter
        /// chart form does, and plots the series built for that view.
        /// </summary>
        public void RefreshChart()
        {
            DateTime start = _analysisSet.GetDataStartDate();
            DateTime end = _analysisSet.GetDataEndDate();
            int view = OptimumChartViews.GetOptimumRebin(_analysisSet.GetNumRecordsBetweenDates(start, end))[0];
            if (!_analysisSet.SwitchDataView(view))
                _analysisSet.rebin(view);
            chart1.SeriesCollection.Clear();
            chart1.SeriesCollection.Add(_analysisSet.dataAsScatterSeries(_doGenMinMaxMarkers, start, end));
            chart1.RefreshChart();
        }

        public override void Refresh(string lanesIncluded, string vehicleClasses)
        {
            chart1.ChartArea.Label = new Label(_analysisSet.GetDataStartDate() + " " + StringResources.STR_To + " " + _analysisSet.GetDataEndDate() + "\n" + lanesIncluded + "\n" + vehicleClasses);
            RefreshChart();
        }
    }
}
