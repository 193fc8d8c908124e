/*
 * A window for a CrossFire request. It builds the response's multi-lane list, builds the summary
 * page if the request asks for analysis, then adds a counts chart tab and a raw data tab as the
 * request asks. Both tabs share the same counts, taken from the analysis set's multi-lane data and
 * sorted by start time. The Export button captures the chart as a bitmap if it was built, passes
 * it with the request to the lane report export, and shows the result in a tabbed report viewer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using dotnetCHARTING.WinForms;
using BelsaRio.Models;
using BelsaRio.Models.Reports;
using BelsaRio.StatsAnalyzer.Components;
using BelsaRio.StatsAnalyzer.Components.RawData;
using BelsaRio.StatsAnalyzer.Controllers;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// CrossFire report window: the lane counts chart and the raw lane counts the request asks
    /// for, and an Export button that opens the report pages in the tabbed report viewer.
    /// </summary>
    public class CrossFireReportForm : Form
    {
        private readonly CrossFireReportResponse _response;
        private readonly TabControl _tabControl = new TabControl { Dock = DockStyle.Fill };
        private Chart _countsChart;

        public CrossFireReportForm(CrossFireReportRequest request)
        {
            _response = new CrossFireReportResponse(request);
            Size = new Size(1200, 800);
            // Lane numbers in the configuration start at 1 but are used from 0 here; e.g. lane 1
            // becomes index 0. The same rule is applied to GetLaneCount below.
            List<int> lanes = request.LaneConfiguration.Select(lc => lc.LaneNo - 1).ToList();
            _response.BuildMultiLaneList(lanes);
            if (request.DoAnalysis)
                request.AnalysisSet.BuildSummaryPage(StringResources.STR_Summary);
            // Sorted by start time, so the line points and the raw rows run in time order.
            List<MultiLane> counts = request.AnalysisSet.MultiLaneData.Values.OrderBy(ml => ml.StartTime).ToList();

            if (request.ChartCountScatter)
            {
                _countsChart = new Chart { Dock = DockStyle.Fill, Title = StringResources.vehCounts + " [" + request.ProjectName + ": " + request.DataSetName + "]" };
                _countsChart.XAxis.Scale = dotnetCHARTING.WinForms.Scale.Time;
                _countsChart.DefaultSeries.Type = SeriesType.Line;
                _countsChart.YAxis.Label.Text = StringResources.vehCounts;
                // One line series per configured lane, with one point per multi-lane interval.
                foreach (LaneConfiguration lc in request.LaneConfiguration)
                {
                    var series = new Series { Name = lc.LaneName };
                    foreach (MultiLane ml in counts)
                        series.Elements.Add(new Element { Name = string.Empty, XDateTime = ml.StartTime, YValue = ml.GetLaneCount(lc.LaneNo - 1) });
                    _countsChart.SeriesCollection.Add(series);
                }
                AddPage(StringResources.STR_Vehicle_Volumes_Chart, _countsChart);
            }
            if (request.ViewRawData)
                AddPage(StringResources.STR_RawData, new ViewRawLaneControl(counts, lanes) { Dock = DockStyle.Fill });

            var exportButton = new Button { Text = "Export", Dock = DockStyle.Top };
            exportButton.Click += exportButton_Click;
            Controls.Add(_tabControl);
            Controls.Add(exportButton);
        }

        private void AddPage(string name, Control control)
        {
            var page = new TabPage(name) { Name = name };
            page.Controls.Add(control);
            _tabControl.TabPages.Add(page);
        }

        private void exportButton_Click(object sender, EventArgs e)
        {
            var images = new Dictionary<string, Image>();
            // _countsChart stays null when the chart was not requested, so in that case no image
            // is passed on.
            if (_countsChart != null)
                images[StringResources.STR_Vehicle_Volumes_Chart] = _countsChart.GetChartBitmap();
            // Lane names are joined with single spaces; e.g. lanes North and South give "North
            // South".
            string lanes = string.Join(" ", _response.LaneConfiguration.Select(lc => lc.LaneName));
            var reports = new LaneReportDataExport(_response.Request, images).PerformForegroundProcessing(lanes);
            new TabbedReportViewerLite(_response.Request.ProjectName, reports).Show();
        }
    }
}
