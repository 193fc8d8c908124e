using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BelsaRio;
using BelsaRio.DAL;
using BelsaRio.Models;
using BelsaRio.Controllers.Configuration;
using BelsaRio.Core;
using BelsaRio.Models.Configuration;
using BelsaRio.StatsAnalyzer;
using BelsaRio.StatsAnalyzer.Components.Projects;
using BelsaRio.StatsAnalyzer.Data;
using Xunit;
using static StatsAnalyzer.Tests.DatFiles;
using static StatsAnalyzer.Tests.TestSupport;

namespace StatsAnalyzer.Tests
{
    // Lane radars, status records and GPS positions: data imported as the import dialog does it,
    // the reports run from the project's tab as the user runs them (ProjectAnalysisTabs' Run button with report
    // items checked, then ProjectAnalysisController), and their numbers read off the forms.
    [Collection("StatsDB")]
    public class LaneReportTests : RadarWindowTestBase
    {
        private static readonly DateTime Day = new DateTime(2024, 3, 4);   // a Monday

        // The project's tab as the Dashboard opens it.
        internal static ProjectAnalysisTabs Show(ProjectModel project)
        {
            var tabs = new ProjectAnalysisTabs(new ProjectManager(null), project, null) { Dock = DockStyle.Fill };
            var host = new Form { Size = new System.Drawing.Size(1200, 800) };
            host.Controls.Add(tabs);
            host.Show();
            Application.DoEvents();
            return tabs;
        }

        // The tab shown, the dates chosen on its calendar, its report items checked by their text, Run pressed.
        internal static ProjectAnalysisTabs Run(ProjectModel project, DateTime from, DateTime to, params string[] items)
        {
            var tabs = Show(project);
            var calendar = (MonthCalendar)F(F(tabs, "projectAnalysis1"), "monthCalendar1");
            calendar.SetSelectionRange(from, to);
            var list = (CheckedListBox)F(tabs, "reportsCheckedListBox");
            for (int i = 0; i < list.Items.Count; i++)
                list.SetItemChecked(i, items.Contains((string)list.Items[i]));
            ((Button)F(tabs, "runButton")).PerformClick();
            return tabs;
        }

        [Fact]
        public void SpeedLaneReportShowsTheImportedNumbers()
        {
            // Monday and Tuesday: in hour h three vehicles, in lanes 1, 2, 1, at 30 + (5i + h) % 25 mph, the third
            // 30 ft long (the other 10 ft); and two on the next Monday at 8:10 and 8:25
            var vehicles = Enumerable.Range(0, 48).SelectMany(h => Enumerable.Range(0, 3).Select(i =>
                new speedLanePreformedQueries.speedLaneVehicleRec(30 + (5 * i + h) % 25, i == 2 ? 30 : 10, 1 + i % 2, 0, Day.AddHours(h).AddMinutes(10 + 15 * i), 0, 0, 3 * h + i)))
                .Concat(new[] { 10, 25 }.Select(m => new speedLanePreformedQueries.speedLaneVehicleRec(40, 10, 2, 0, Day.AddDays(7).AddHours(8).AddMinutes(m), 0, 0, 200 + m))).ToList();
            string file = WriteSpeedLane(vehicles, new Dictionary<string, string> { { "UN", "0" }, { "L1", (12 << 8 | 2).ToString() }, { "L2", (30 << 8 | 14).ToString() }, { "B1", "20" }, { "B2", "40" }, { "B3", "0" } });
            ProjectModel project = Project("Lane Report Road");
            Assert.True(new RadarFile().SaveRawSpeedLane(file, project.Id, BinarySerialization.ReadFromBinaryFile<speedLanePreformedQueries>(file)));
            File.Delete(file);
            project = new ProjectApi().FetchByIdFromDb(project.Id, out string error);
            project.SpeedLimit = 35;
            OnSta(() =>
            {
                Run(project, Day, Day.AddDays(8), "Analyze", "View Raw Data");
                var report = Application.OpenForms.OfType<SpeedLaneReportForm>().Single();
                var text = (RichTextBox)F(report, "exRichTextBox1");
                Assert.True(Pump(60000, () => text.Enabled && text.Text.Contains("by hour")), "no report");
                List<double> speeds = vehicles.Select(v => v._speed).ToList();
                Func<DayOfWeek, int> over = d => vehicles.Count(v => v._dt.DayOfWeek == d && v._speed > 35);
                Assert.Contains(string.Format("Total Vehicles = {0} counts", vehicles.Count), text.Text);
                Assert.Contains(string.Format("Average Speed: {0:0.0} MPH", speeds.Average()), text.Text);
                Assert.Contains(string.Format("85th Percentile Speed: {0:0.0} MPH", speeds.OrderBy(v => v).ElementAt((int)Math.Ceiling(0.85 * speeds.Count) - 1)), text.Text);
                Assert.Contains(string.Format("Count over limit\t{0, -15}\t{1, -15}\t0", over(DayOfWeek.Monday), over(DayOfWeek.Tuesday)), text.Text);
                Assert.Contains(string.Format("{0, -32}\t{1, -16:n0}", "< 20", vehicles.Count(v => v._length <= 20)), text.Text);
                Assert.Contains(string.Format("{0, -32}\t{1, -16:n0}", "< 40", vehicles.Count(v => v._length > 20)), text.Text);

                // the lanes by their names; the weekly grid of the first week: three vehicles an hour on Monday and Tuesday
                var lanes = (CheckedListBox)F(report, "clbLanesAndGroups");
                Assert.Equal(new[] { "Lane 1", "Lane 2" }, lanes.Items.Cast<object>().Select(lanes.GetItemText));
                var grid = (DataGridView)F(report, "dataGridWeeklyView");
                Func<string, string> hour = label => string.Join(",", grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString().Trim() == label).Cells.Cast<DataGridViewCell>().Skip(1).Take(7).Select(c => c.Value));
                Assert.Equal("3,3,0,0,0,0,0", hour("8 - 9"));
                // the week picked on the daily volume chart is the week of the grid too
                ((ListBox)F(report, "listBoxDailyVolChartSelectWeek")).SelectedIndex = 1;
                Assert.Equal(1, ((ListBox)F(report, "listBoxSelectWeek")).SelectedIndex);
                Assert.Equal("2,*,*,*,*,*,*", hour("8 - 9"));
                // with "Use custom settings" ticked the filter's boxes lie inside its place on the form
                var filter = (Control)F(report, "filterControl1");
                ((CheckBox)F(filter, "checkBoxUseCustSettings")).Checked = true;
                Assert.Empty(Hidden(filter.Parent));

                // the raw data tab shows every vehicle; a filter from the start stopping after 2 hours keeps the six of
                // Monday's first two hours, and with the filter turned off and applied again all show once more
                var raw = All(report).OfType<BelsaRio.StatsAnalyzer.Components.RawData.ViewRawSpeedLaneControl>().Single();
                ((TabControl)raw.Parent.Parent).SelectedTab = (TabPage)raw.Parent;
                var rows = (DataGridView)F(raw, "_dataGridView");
                Assert.True(Pump(10000, () => rows.Rows.Count == vehicles.Count), "raw data rows: " + rows.Rows.Count);
                ((RadioButton)F(filter, "startFromBeginningRadioButton")).Checked = true;
                ((CheckBox)F(filter, "checkBoxMaxTimeSpan")).Checked = true;
                ((NumericUpDown)F(filter, "numericUpDownMaxTimeSpan")).Value = 2;
                ((Button)F(filter, "applyButton")).PerformClick();
                Assert.True(Pump(10000, () => rows.Rows.Count == 6), "filtered raw data rows: " + rows.Rows.Count);
                ((CheckBox)F(filter, "checkBoxUseCustSettings")).Checked = false;
                ((Button)F(filter, "applyButton")).PerformClick();
                Assert.True(Pump(10000, () => rows.Rows.Count == vehicles.Count), "raw data rows with the filter off: " + rows.Rows.Count);
            });
        }

        [Fact]
        public void SpeedLaneExportKeepsTheSecondDayOfAnOvernightCount()
        {
            // two vehicles in lane 1 in each hour from Monday 22:00 to Tuesday 2:00, under a day in all
            var vehicles = Enumerable.Range(22, 4).SelectMany(h => new[] { 10, 40 }.Select(m =>
                new speedLanePreformedQueries.speedLaneVehicleRec(30, 10, 1, 0, Day.AddHours(h).AddMinutes(m), 0, 0, h * 60 + m))).ToList();
            string file = WriteSpeedLane(vehicles, new Dictionary<string, string> { { "UN", "0" }, { "L1", (12 << 8 | 2).ToString() }, { "B1", "20" }, { "B2", "40" }, { "B3", "0" } });
            ProjectModel project = Project("Overnight Lane Road");
            Assert.True(new RadarFile().SaveRawSpeedLane(file, project.Id, BinarySerialization.ReadFromBinaryFile<speedLanePreformedQueries>(file)));
            File.Delete(file);
            project = new ProjectApi().FetchByIdFromDb(project.Id, out string error);
            OnSta(() =>
            {
                Run(project, Day, Day.AddDays(2), "Analyze");
                var report = Application.OpenForms.OfType<SpeedLaneReportForm>().Single();
                Assert.True(Pump(60000, () => ((RichTextBox)F(report, "exRichTextBox1")).Enabled), "no report");
                ((Button)F(report, "exportButton")).PerformClick();
                // the lane's histogram sheet in the export viewer: Tuesday's 1:00 hour holds its two vehicles
                var page = All(Application.OpenForms.OfType<BelsaRio.StatsAnalyzer.Components.TabbedReportViewerLite>().Single()).OfType<TabPage>().Single(p => p.Text == "Lane 1");
                var rows = ((System.Data.DataSet)((BelsaRio.StatsAnalyzer.Models.Reports.XtraReportContainer)page.Tag).TheXtraReport.DataSource).Tables[0].Rows
                    .Cast<System.Data.DataRow>().Select(r => r.ItemArray.Select(c => c.ToString()).ToArray()).ToList();
                int total = Array.IndexOf(rows.First(r => r.Contains("Total Counts")), "Total Counts");
                Assert.Equal("2", rows.Single(r => r[0] == Day.AddDays(1).ToShortDateString() && r[1] == "01:00:00")[total]);
            });
        }

        [Fact]
        public void BikeTrackReportShowsTheIncomingBicycles()
        {
            // one lane-target record an hour on Monday: two bicycles coming at 10 + h % 12 and 14 + h % 5 mph in
            // lanes 1 and 2 (the radar counts lanes from 0), one leaving at 20 mph (a negative speed) in lane 1
            var incoming = Enumerable.Range(0, 24).SelectMany(h => new[] { 10 + h % 12, 14 + h % 5 }).ToList();
            var records = Enumerable.Range(0, 24).Select(h => Record(FLASH_STORAGE_RECORD.RECORD_TGZL_MPH, Day.AddHours(h).AddMinutes(30),
                0, (byte)(10 + h % 12), 1 << 5, (byte)(14 + h % 5), 0, unchecked((byte)(sbyte)-20))).ToList();
            ProjectModel project = ImportFlash(Project("Bike Report Path"), Write(Page(1, records.Take(12)), Page(2, records.Skip(12))));
            OnSta(() =>
            {
                Run(project, Day, Day.AddDays(1), "Analyze");
                var report = Application.OpenForms.OfType<BikeTrackReportForm>().Single();
                var text = (RichTextBox)F(report, "exRichTextBoxInc");
                Assert.True(Pump(60000, () => text.Enabled && text.Text.Contains("by hour")), "no report");
                Assert.Contains(string.Format("Total Bicycles = {0} counts", incoming.Count), text.Text);
                Assert.Contains(string.Format("Average Speed: {0:0.0} MPH", incoming.Average()), text.Text);
                Assert.Contains(string.Format("85th Percentile Speed: {0:0.0} MPH", incoming.OrderBy(v => v).ElementAt((int)Math.Ceiling(0.85 * incoming.Count) - 1)), text.Text);
                Assert.Contains(string.Format("Max Speed = {0} MPH", incoming.Max()), text.Text);
                Assert.Contains(string.Format("{0}\t\t1\t\t1\t\t0\t\t", Day.AddHours(8)), text.Text);
                // with "Use custom settings" ticked the filter's boxes lie inside its place on the form
                var filter = (Control)F(report, "filterControl1");
                ((CheckBox)F(filter, "checkBoxUseCustSettings")).Checked = true;
                Assert.Empty(Hidden(filter.Parent));
            });
        }

        // A Doppler radar's file with its position and two status records (12.5 V at 21 C, 12.1 V at 30 C)
        private static ProjectModel DopplerWithStatus(string name)
        {
            Func<double, short, byte[]> status = (volts, degC) => Utility.RawSerialize(new FS_RECORD_STATUS { mV = (ushort)(volts * 1000), bl = 500, tmpC = degC });
            byte[] location = Location(Day, 301234567, -957654321);
            string file = Write(
                Page(1, new[] { location, Record(FLASH_STORAGE_RECORD.RECORD_STATUS, Day.AddHours(1), status(12.5, 21)), Speed(FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH, Day.AddHours(1).AddMinutes(5), 30) }),
                Page(2, new[] { Record(FLASH_STORAGE_RECORD.RECORD_STATUS, Day.AddHours(13), status(12.1, 30)), Speed(FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH, Day.AddHours(13).AddMinutes(5), 40) }));
            return ImportFlash(Project(name), file);
        }

        [Fact]
        public void StatusChartShowsTheVoltageAndTemperatureRecords()
        {
            ProjectModel project = DopplerWithStatus("Status Chart Lane");
            OnSta(() =>
            {
                Run(project, Day, Day.AddDays(1), "Analyze", "Vin and Ambient Temperature");
                var report = Application.OpenForms.OfType<reportFormNew>().Single();
                var chart = (dotnetCHARTING.WinForms.Chart)F(All(report).OfType<BelsaRio.StatsAnalyzer.Components.ChartControls.ChartStatusRecordsControl>().Single(), "chart1");
                var series = chart.SeriesCollection.Cast<dotnetCHARTING.WinForms.Series>().ToList();
                Assert.Equal(new[] { 12.5, 12.1 }, series[0].Elements.Select(e => Math.Round(e.YValue, 2)));
                Assert.Equal(new[] { 21.0, 30.0 }, series[1].Elements.Select(e => e.YValue));
                Assert.Equal(new[] { Day.AddHours(1), Day.AddHours(13) }, series[0].Elements.Select(e => e.XDateTime));
            });
        }

        [Fact]
        public void GpsMapShowsTheRadarPosition()
        {
            ProjectModel project = DopplerWithStatus("Map Lane");
            OnSta(() =>
            {
                ProjectAnalysisTabs tabs = Run(project, Day, Day.AddDays(1), "Analyze", "View GPS Map Location");
                var mapTab = All(tabs).OfType<GPSLocationMapTab>().Single();
                var report = Application.OpenForms.OfType<reportFormNew>().Single();
                foreach (GPSLocationMap map in new GPSLocationMap[] { mapTab, All(report).OfType<GPSLocationMap>().Single() })
                {
                    var marker = map.GMapControl.Overlays[0].Markers.Single();
                    Assert.Equal(30.1234567, marker.Position.Lat, 7);
                    Assert.Equal(-95.7654321, marker.Position.Lng, 7);
                }
            });
        }
    }
}
