/*
 * Builds radar flash-page files in code, imports them into a fresh project, then runs the analysis
 * set's steps in the order the test calls them. Those steps are: load the histogram data for a
 * window around the recordings, apply the project's stored filter with a class list, work out the
 * first full day, build weekly and monthly data, then export. The first test checks the count,
 * mean and 85th percentile of the speeds and renders a summary PDF. The second checks that
 * unclassified vehicles survive a class list with large unchecked. Both share the "StatsDB" xUnit
 * collection, so they never run alongside the other database tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BelsaRio.DAL;
using BelsaRio.Controllers.Configuration;
using BelsaRio.Models;
using BelsaRio.StatsAnalyzer;
using BelsaRio.StatsAnalyzer.Components;
using BelsaRio.StatsAnalyzer.Controllers;
using BelsaRio.StatsAnalyzer.Data;
using BelsaRio.StatsAnalyzer.Models.Reports;
using Xunit;
using static StatsAnalyzer.Tests.DatFiles;

namespace StatsAnalyzer.Tests
{
    // The Doppler analysis of imported vehicles (ProjectAnalysisController.LoadHistogramData, then
    // the steps AnalyzeData runs before it opens the report form) and the summary report exported to PDF.
    [Collection("StatsDB")]
    public class AnalysisTests
    {
        [Fact]
        public void AnalysisCountsAveragesAndPercentilesTheImportedVehiclesAndExportsTheSummary()
        {
            var day = new DateTime(2024, 4, 2, 7, 0, 0);
            // 20 vehicles at 21 .. 40 mph, three minutes apart
            var speeds = Enumerable.Range(21, 20).ToList();
            // Each plain speed record comes three minutes after the last, so the 20 span 57
            // minutes and sit well inside the one-day window on either side used below.
            var records = speeds.Select((mph, i) => Speed(FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH, day.AddMinutes(3 * i), mph)).ToList();
            // Ten records per page keeps each page's records inside its 256-byte data area, and
            // the serials 1 and 2 put the pages in this order.
            string file = Write(Page(1, records.Take(10)), Page(2, records.Skip(10)));
            var api = new ProjectApi();
            api.AddProject("Analysis", string.Empty);
            var project = api.FetchByName("Analysis", out string error);
            int importId = -1;
            // No boot record is written, so the file yields one record set and importing [0] takes
            // every vehicle.
            Assert.True(new RadarFile().ImportRecList(file, project.Id, new RadarFile().BuildRecordSets(file)[0], ref importId, "0000000001A3"));
            // Reread so that IncomingStatsInfo includes the stats row the import added.
            project = api.FetchByIdFromDb(project.Id, out error);

            var request = new ProjectAnalysisController().LoadHistogramData(null, project, project.IncomingStatsInfo, day.AddDays(-1), day.AddDays(1), true, false);
            var set = request.InboundAnalysisSet;
            set.DoApplyFilter(SQLiteDAL.Instance.GetFilterDataInfo(project.Id), new List<int>(), out int removed);
            set.CalculateFirstFullDay();
            set.GenerateWeeklyData(false);
            set.GenerateMonthlyData(false);
            set.ExportReportToExcel();

            // The mean of 21 .. 40 is (21 + 40) / 2 = 30.5. The expected 85th percentile, 37, is
            // the 17th of the 20 sorted speeds (0.85 × 20 = 17).
            Assert.Equal(20, set.NumVehicles);
            Assert.Equal(speeds.Average(), set.AverageSpeed, 3);
            Assert.Equal(37, set.getPercentileSpeed(85));

            string pdf = Path.Combine(Path.GetTempPath(), "summary-" + Guid.NewGuid().ToString("N") + ".pdf");
            var reports = new Dictionary<string, XtraReportContainer> { { "Summary", new SummaryReport(set, set.SummaryPage, false).Create() } };
            ReportingTools.ExportToPdf(pdf, reports);
            // A PDF begins with the "%PDF" header, so its first eight characters are enough to
            // show the export wrote one.
            Assert.StartsWith("%PDF", File.ReadAllText(pdf).Substring(0, 8));
            File.Delete(pdf);
            File.Delete(file);
        }

        [Fact]
        public void UncheckingTheLargeClassKeepsVehiclesTheRadarDidNotClassify()
        {
            var day = new DateTime(2024, 4, 9, 7, 0, 0);
            // Five plain speed records at 30 .. 34 mph, a minute apart. A plain record is imported
            // with class 0, as ImportTests shows, so none of them is large.
            string file = Write(Page(1, Enumerable.Range(0, 5).Select(i => Speed(FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH, day.AddMinutes(i), 30 + i))));
            var api = new ProjectApi();
            api.AddProject("Classes", string.Empty);
            var project = api.FetchByName("Classes", out string error);
            int importId = -1;
            Assert.True(new RadarFile().ImportRecList(file, project.Id, new RadarFile().BuildRecordSets(file)[0], ref importId, "0000000001A3"));
            project = api.FetchByIdFromDb(project.Id, out error);
            var set = new ProjectAnalysisController().LoadHistogramData(null, project, project.IncomingStatsInfo, day.AddDays(-1), day.AddDays(1), true, false).InboundAnalysisSet;
            // the report's class list (small, medium, large) as reportFormNew passes it with large unchecked
            set.DoApplyFilter(SQLiteDAL.Instance.GetFilterDataInfo(project.Id), new List<int> { 1, 1, 0 }, out int removed);
            // All five remain: being class 0, none falls under the unchecked large class.
            Assert.Equal(5, set.NumVehicles);
            File.Delete(file);
        }
    }
}
