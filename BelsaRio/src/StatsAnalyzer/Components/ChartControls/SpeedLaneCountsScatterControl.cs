using System;
using System.Collections.Generic;
using System.Linq;
using dotnetCHARTING.WinForms;
using BelsaRio.Models;
using BelsaRio.Models.Reports;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.StatsAnalyzer.Components.ChartControls
{
    /// <summary>
    /// Hourly vehicle counts against time, one line for each lane or lane group the report shows.
    /// The counts come from the weekly cube of a speed lane or bike track analysis set.
    /// </summary>
    public class SpeedLaneCountsScatterControl : UCChartControl
    {
        private readonly Dictionary<string, string> _nameMap;
        private readonly List<string> _hideShowList;

        public SpeedLaneCountsScatterControl(AnalysisSet analysisSet, List<bool> showList, Dictionary<string, string> nameMap, List<string> hideShowList, bool do3D)
        {
            _analysisSet = analysisSet;
            _nameMap = nameMap;
            _hideShowList = hideShowList;
            chart1.Use3D = do3D;
            chart1.Type = ChartType.Combo;
            chart1.DefaultSeries.Type = SeriesType.Line;
            chart1.XAxis.Scale = dotnetCHARTING.WinForms.Scale.Time;
            chart1.YAxis.Label.Text = "Vehicles/Hour";
            chart1.Title = StringResources.vehCounts + " [" + analysisSet.ProjectName + ": " + analysisSet.DataSetName + "]";
            RefreshChart(showList);
        }

        /// <summary>
        /// Plots the entries of showList that are true. The key at the same place in the
        /// hide/show list is a lane's NoStr or "G" and a lane group's number.
        /// </summary>
        public void RefreshChart(List<bool> showList)
        {
            var request = (LaneReportRequest)_analysisSet.Request;
            DateTime start = _analysisSet.GetDataStartDate();
            DateTime end = _analysisSet.GetDataEndDate();
            chart1.SeriesCollection.Clear();
            for (int i = 0; i < showList.Count; i++)
            {
                if (!showList[i])
                    continue;
                string key = _hideShowList[i];
                LaneGroup group = request.LaneGroups.FirstOrDefault(g => "G" + g.GroupNumber == key);
                List<int> lanes = group != null
                    ? group.Lanes.Replace(" ", string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList()
                    : request.LaneConfiguration.Where(lc => lc.NoStr == key).Select(lc => lc.LaneNo).ToList();
                var series = new Series { Name = _nameMap[key] };
                for (DateTime day = start.Date; day <= end; day = day.AddDays(1))
                {
                    for (int hour = 0; hour < 24; hour++)
                    {
                        double? count = HourlyCount(day, hour, lanes);
                        if (count != null)
                            series.Elements.Add(new Element { Name = string.Empty, XDateTime = day.AddHours(hour), YValue = count.Value });
                    }
                }
                chart1.SeriesCollection.Add(series);
            }
            chart1.RefreshChart();
        }

        private double? HourlyCount(DateTime day, int hour, List<int> lanes)
        {
            var speedLaneSet = _analysisSet as SpeedLaneAnalysisSet;
            return speedLaneSet != null
                ? speedLaneSet.WeeklyCube.GetWeeklyNumber(day, hour, lanes, BelsaRio.Models.ValueType.LaneCount)
                : ((BikeTrackAnalysisSet)_analysisSet).WeeklyCube.GetWeeklyNumber(day, hour, lanes, BelsaRio.Models.ValueType.LaneCount);
        }
    }
}
