using System;
using System.Linq;
using System.Windows.Forms;
using BelsaRio.Models;
using BelsaRio.Models.Configuration;
using BelsaRio.StatsAnalyzer;
using BelsaRio.StatsAnalyzer.Components.RawData;
using dotnetCHARTING.WinForms;
using Xunit;
using static StatsAnalyzer.Tests.DatFiles;
using static StatsAnalyzer.Tests.TestSupport;

namespace StatsAnalyzer.Tests
{
    // CrossFire lane counts: the lane-count records imported as the import dialog does it, the report
    // run from the project's tab, its chart and raw lane grid read off CrossFireReportForm.
    [Collection("StatsDB")]
    public class CrossFireReportTests : RadarWindowTestBase
    {
        [Fact]
        public void CrossFireReportShowsTheImportedLaneCounts()
        {
            // Monday 8:15 to 9:00, a record each 15 minutes: lanes 0 and 1 (bitmap 0b11), one byte a count
            DateTime day = new DateTime(2024, 3, 4);
            int[][] counts = { new[] { 5, 7 }, new[] { 3, 4 }, new[] { 6, 2 }, new[] { 1, 9 } };
            DateTime[] times = Enumerable.Range(1, 4).Select(i => day.AddHours(8).AddMinutes(15 * i)).ToArray();
            string file = Write(Page(1, counts.Select((c, i) => Record(FLASH_STORAGE_RECORD.RECORD_LANE_CNT, times[i], 3, (byte)c[0], (byte)c[1]))));
            ProjectModel project = ImportFlash(Project("CrossFire Road"), file);
            OnSta(() =>
            {
                LaneReportTests.Run(project, day, day.AddDays(1), "Analyze", "Vehicle Volumes Chart", "View Raw Data");
                var report = Application.OpenForms.OfType<CrossFireReportForm>().Single();
                // the chart: a series a lane, a count a record, stamped a second before the record
                var series = ((Chart)F(report, "_countsChart")).SeriesCollection.Cast<Series>().ToList();
                Assert.Equal(new[] { "1", "2" }, series.Select(s => s.Name));
                for (int lane = 0; lane < 2; lane++)
                    Assert.Equal(counts.Select(c => (double)c[lane]), series[lane].Elements.Select(e => e.YValue));
                Assert.Equal(times.Select(t => t.AddSeconds(-1)), series[0].Elements.Select(e => e.XDateTime));
                // the raw data: a row a record, the lanes as L1 and L2
                var grid = (DataGridView)F(All(report).OfType<ViewRawLaneControl>().Single(), "_dataGridView");
                Assert.Equal(new[] { "L1", "L2" }, grid.Columns.Cast<DataGridViewColumn>().Skip(1).Select(c => c.HeaderText));
                Assert.Equal(counts.Select(c => c[0] + "," + c[1]), grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + "," + r.Cells[2].Value));
            });
        }
    }
}
