/*
 * Builds a Doppler .dat file from two days of generated incoming and outgoing speed records and
 * imports it into a project. It then drives the report forms on an STA thread the way a user
 * would: the report is opened, its text checked against counts worked out from the same generated
 * data, exported through the viewer and re-run under a start-date filter. The last test exports
 * the raw records to CSV. Each import points StatsAnalyzerConfig.DataDir at a new temp folder, and
 * every later file check reads its exports from that folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BelsaRio.Controllers.Configuration;
using BelsaRio.Models;
using BelsaRio.Models.Configuration;
using BelsaRio.Models.Reports;
using BelsaRio.StatsAnalyzer;
using BelsaRio.StatsAnalyzer.Components;
using BelsaRio.StatsAnalyzer.Data;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Preview;
using Xunit;
using static StatsAnalyzer.Tests.DatFiles;

namespace StatsAnalyzer.Tests
{
    // A Doppler radar's .dat imported, the report opened as the Run button opens it
    // (ProjectAnalysisController.LoadHistogramData then AnalyzeData, which shows reportFormNew), its numbers read,
    // exported through its Export button's viewer, filtered on the form, and the raw records written to CSV.
    [Collection("StatsDB")]
    public class ReportTests
    {
        private static readonly DateTime Day = new DateTime(2024, 3, 4);

        // Two days; in hour h, h % 4 + 2 incoming vehicles at 25 + (7i + h) % 20 mph and one outgoing at 30 + h % 10.
        private static readonly List<Tuple<DateTime, int>> Incoming = Enumerable.Range(0, 48)
            .SelectMany(h => Enumerable.Range(0, h % 24 % 4 + 2).Select(i => Tuple.Create(Day.AddHours(h).AddMinutes(5 + 10 * i), 25 + (7 * i + h % 24) % 20))).ToList();
        /// <summary>
        /// One outgoing vehicle per hour, at seven past, which gives 48 records alongside the 168
        /// incoming ones (84 on each day, since the hours cycle through 2, 3, 4 and 5 vehicles six
        /// times a day).
        /// </summary>
        private static readonly List<Tuple<DateTime, int>> Outgoing = Enumerable.Range(0, 48).Select(h => Tuple.Create(Day.AddHours(h).AddMinutes(7), 30 + h % 10)).ToList();

        private static ProjectModel ImportDoppler(string name)
        {
            // Incoming and outgoing records differ only in their record type, so the direction is
            // carried by the flash record kind rather than by a separate field.
            var records = Incoming.Select(v => Speed(FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH, v.Item1, v.Item2))
                .Concat(Outgoing.Select(v => Speed(FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT, v.Item1, v.Item2))).ToList();
            // Splits the records into pages of 25 with ceiling division: 216 records give (216 +
            // 24) / 25 = 9 pages, and the last page holds the remaining 16.
            string file = Write(Enumerable.Range(0, (records.Count + 24) / 25).Select(p => Page(p + 1, records.Skip(25 * p).Take(25))).ToArray());
            ProjectModel project = ImportFlash(Project(name), file);
            // The limit of 35 is the threshold behind the report's "Count over limit" row checked
            // in the first test.
            project.SpeedLimit = 35;
            // A fresh folder per import means an export left over from another test or run can
            // never satisfy the file checks.
            StatsAnalyzerConfig.DataDir = Path.Combine(Path.GetTempPath(), "sa-reports-" + Guid.NewGuid().ToString("N"));
            return project;
        }

        /// <summary>Runs the steps on an STA thread with a message loop; message boxes are answered No.</summary>
        private static void OnSta(Action steps)
        {
            // Filled on the STA thread and rethrown on the test thread, so a failing step fails
            // the test instead of ending the process.
            Exception error = null;
            var thread = new Thread(() =>
            {
                // A Forms timer only ticks while this thread pumps messages, which WaitFor does,
                // so open message boxes get closed during those waits.
                var timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    // ToList copies the open forms first, because closing a form changes
                    // Application.OpenForms while it is being enumerated.
                    foreach (Form box in Application.OpenForms.OfType<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                        box.Close();
                };
                timer.Start();
                try { steps(); }
                catch (Exception ex) { error = ex; }
                timer.Stop();
                // Closes every form the steps left open, even after a failure, so the next test's
                // Single() lookups find only its own report.
                foreach (Form form in Application.OpenForms.OfType<Form>().ToList())
                    form.Close();
            });
            thread.SetApartmentState(ApartmentState.STA);
            // A background thread that hangs past the Join timeout cannot keep the test process
            // alive.
            thread.IsBackground = true;
            thread.Start();
            Assert.True(thread.Join(30000 * TestSupport.Slack), "the report did not finish in time");
            if (error != null)
                throw new Exception("on the report", error);
        }

        /// <summary>Pumps messages until the condition holds (the report is written on a pool thread).</summary>
        private static void WaitFor(Func<bool> done)
        {
            Assert.True(TestSupport.Pump(15000, done), "timed out");
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            // Searches all nested children; Single throws if the name is missing or used twice.
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>The report form as the Run button opens it for the two days, with the analysis written.</summary>
        private static reportFormNew OpenReport(ProjectModel project)
        {
            var controller = new ProjectAnalysisController();
            // The first call passes no request and builds one from the incoming data; the second
            // adds the outgoing data to it. Every record lies at least five minutes past its hour
            // and the last one is at 47:45, so the one-second shift of the window drops none of
            // them.
            HistogramReportRequest request = controller.LoadHistogramData(null, project, project.IncomingStatsInfo, Day.AddSeconds(1), Day.AddDays(2).AddSeconds(1), true, false);
            request = controller.LoadHistogramData(request, project, project.OutgoingStatsInfo, Day.AddSeconds(1), Day.AddDays(2).AddSeconds(1), false, false);
            request.DoAnalysis = true;
            request.RequestInfo = new ReportRequestInfo { StartDate = Day, StopDate = Day.AddDays(2) };
            controller.AnalyzeData(request);
            // AnalyzeData shows the form itself, so the test finds it among the open forms rather
            // than holding a reference.
            var report = Application.OpenForms.OfType<reportFormNew>().Single();
            // The outgoing text gains its "by day" section only once the analysis is written.
            // Together with the enabled Export button, that marks the report as ready to read.
            WaitFor(() => Find<Button>(report, "exportButton").Enabled && Find<RichTextBox>(report, "outgoingRichTextBox").Text.Contains("by day"));
            return report;
        }

        [Fact]
        public void DopplerReportShowsTheImportedNumbersAndExportsToXlsxPdfAndCsv()
        {
            ProjectModel project = ImportDoppler("Report Main St");
            OnSta(() =>
            {
                reportFormNew report = OpenReport(project);
                string text = Find<RichTextBox>(report, "incomingRichTextBox").Text;
                List<int> speeds = Incoming.Select(v => v.Item2).ToList();
                Assert.Contains(string.Format("Total Vehicles = {0} counts", speeds.Count), text);
                Assert.Contains(string.Format("Average Speed: {0:0.0} MPH", speeds.Average()), text);
                Assert.Contains("85th Percentile Speed = 41.0 MPH", text);   // 85 % of each day's 84 vehicles are at or below 41
                // Both days carry identical speeds, so each day's column shows half of the two-day
                // count over the limit, left-aligned in 15 characters.
                Assert.Contains(string.Format("Count over limit\t{0, -15}\t{0, -15}", speeds.Count(s => s > 35) / 2), text);
                Assert.Contains(string.Format("Total Vehicles = {0} counts", Outgoing.Count), Find<RichTextBox>(report, "outgoingRichTextBox").Text);

                Find<Button>(report, "exportButton").PerformClick();
                var viewer = Application.OpenForms.OfType<TabbedReportViewerLite>().Single();
                // The summary viewer sits on the first tab page of the viewer's tab control, and
                // the three exports run from it.
                DocumentViewer summary = ((TabControl)viewer.Controls[0]).TabPages[0].Controls.OfType<DocumentViewer>().Single();
                summary.ExecCommand(PrintingSystemCommand.ExportXlsx);
                summary.ExecCommand(PrintingSystemCommand.ExportPdf);
                summary.ExecCommand(PrintingSystemCommand.ExportCsv);

                string folder = Path.Combine(StatsAnalyzerConfig.DataDir, project.Name);
                using (var xlsx = File.OpenRead(Path.Combine(folder, project.Name + ".xlsx")))
                    Assert.Equal("Summary Incoming", new NPOI.XSSF.UserModel.XSSFWorkbook(xlsx).GetSheetAt(0).SheetName);
                // Only the first eight characters are read, which is enough to check for the PDF
                // header.
                Assert.StartsWith("%PDF", File.ReadAllText(Path.Combine(folder, project.Name + ".pdf")).Substring(0, 8));
                // the hourly grid of the first week: hours 0-3 hold 2, 3, 4 and 5 vehicles on both days
                string[] grid = File.ReadAllLines(Path.Combine(folder, "Weekly Counts Incoming.csv"));
                Assert.StartsWith("0 - 1,2,2,", grid.Single(l => l.StartsWith("0 - 1,")));
                Assert.StartsWith("3 - 4,5,5,", grid.Single(l => l.StartsWith("3 - 4,")));
                // Contains on the line array needs an exact whole line, here "Total Vehicles,168".
                Assert.Contains(string.Format("Total Vehicles,{0}", speeds.Count), File.ReadAllLines(Path.Combine(folder, "Summary Incoming.csv")));
            });
        }

        [Fact]
        public void FilterStartingOnTheSecondDayLeavesOnlyThatDayInTheReport()
        {
            ProjectModel project = ImportDoppler("Report Filter St");
            OnSta(() =>
            {
                reportFormNew report = OpenReport(project);
                var incoming = Find<RichTextBox>(report, "incomingRichTextBox");
                // Turning on custom settings lets the start-date radio button and picker drive the
                // filter.
                Find<CheckBox>(report, "checkBoxUseCustSettings").Checked = true;
                // the custom settings' boxes all lie inside the filter's place on the form
                var filter = Find<FilterControl>(report, "filterControl1");
                Assert.Empty(TestSupport.Hidden(filter.Parent));
                Find<RadioButton>(report, "startFromRadioButton").Checked = true;
                Find<DateTimePicker>(report, "dateTimePickStartTime").Value = Day.AddDays(1);
                // Clearing the box keeps the wait below from matching text left over from the
                // first run of the report.
                incoming.Clear();
                filter.ApplyButton.PerformClick();
                WaitFor(() => Find<Button>(report, "exportButton").Enabled && incoming.Text.Contains("by hour"));
                // Every second-day record lies after midnight, so only that day's 84 vehicles
                // should remain.
                Assert.Contains(string.Format("Total Vehicles = {0} counts", Incoming.Count(v => v.Item1 >= Day.AddDays(1))), incoming.Text);
            });
        }

        [Fact]
        public void RawRecordsOfBothDirectionsExportToCsv()
        {
            ProjectModel project = ImportDoppler("Raw Export St");
            // Both directions go to one export for the two-day range.
            OnSta(() => new ProjectAnalysisController().Export(project, project.IncomingStatsInfo.Concat(project.OutgoingStatsInfo).ToList(), Day, Day.AddDays(2)));
            // The file name runs through the last included day, one day before the stop value that
            // was passed.
            string file = Path.Combine(StatsAnalyzerConfig.DataDir, project.Name, project.Name + "_Raw_Report_From_2024-03-04_To_2024-03-05.csv");
            // Skips the header row and each row's first column, leaving the speed-bin counts as
            // integers.
            List<int[]> rows = File.ReadAllLines(file).Skip(1).Select(l => l.Split(',').Skip(1).Select(int.Parse).ToArray()).ToList();
            Assert.Equal(Incoming.Count + Outgoing.Count, rows.Count);
            // each row is one vehicle, counted in the bin of its speed (bin n is n to n + 1 mph)
            Assert.All(rows, r => Assert.Equal(1, r.Sum()));
            // A vehicle at speed s has its 1 at index s - 1, so a 25 mph record marks index 24.
            // Both sides are sorted because the rows need not follow the order the records were
            // generated in.
            Assert.Equal(Incoming.Concat(Outgoing).Select(v => v.Item2 - 1).OrderBy(s => s), rows.Select(r => Array.IndexOf(r, 1)).OrderBy(s => s));
        }
    }
}
