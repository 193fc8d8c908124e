using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BelsaRio.Controllers.Configuration;
using BelsaRio.Models;
using BelsaRio.Models.Configuration;
using BelsaRio.StatsAnalyzer;
using BelsaRio.StatsAnalyzer.Components;
using BelsaRio.StatsAnalyzer.Components.Projects;
using BelsaRio.StatsAnalyzer.Data;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraReports.UI;
using DevExpress.XtraTab;
using Xunit;
using static StatsAnalyzer.Tests.DatFiles;
using static StatsAnalyzer.Tests.TestSupport;

namespace StatsAnalyzer.Tests
{
    // Printing, clipboard copy and Ctrl+H export, and managing imported data on Doppler data imported as
    // the import dialog does it, from the project's tab: its "Manage imported data" tree, Run, then reportFormNew.
    [Collection("StatsDB")]
    public class ReportOutputTests : RadarWindowTestBase
    {
        private static readonly DateTime Day = new DateTime(2024, 3, 4);   // a Monday

        // Two days; in hour h, h % 3 + 1 incoming vehicles at 30 + h % 10 mph and one outgoing at 40 mph.
        private static ProjectModel Import(string name)
        {
            var records = Enumerable.Range(0, 48).SelectMany(h => Enumerable.Range(0, h % 3 + 1).Select(i => Speed(FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH, Day.AddHours(h).AddMinutes(5 + 10 * i), 30 + h % 10))
                .Concat(new[] { Speed(FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT, Day.AddHours(h).AddMinutes(40), 40) })).ToList();
            string file = Write(Enumerable.Range(0, (records.Count + 24) / 25).Select(p => Page(p + 1, records.Skip(25 * p).Take(25))).ToArray());
            return ImportFlash(Project(name), file);
        }

        // The project's tab as the Dashboard opens it, on its "Manage imported data" page (or the page given).
        internal static ProjectAnalysisTabs Tabs(ProjectModel project, string page = "tabPageManageImportedData")
        {
            var tabs = LaneReportTests.Show(project);
            C<XtraTabControl>(tabs, "xtraTabControl1").SelectedTabPage = C<XtraTabPage>(tabs, page);
            Application.DoEvents();
            return tabs;
        }

        // All record sets and "Analyze" checked, Run pressed: the report form once its reports are written.
        private static reportFormNew Run(ProjectAnalysisTabs tabs)
        {
            C<CheckBox>(tabs, "analyzeAllCheckBox").Checked = true;
            var list = C<CheckedListBox>(tabs, "reportsCheckedListBox");
            for (int i = 0; i < list.Items.Count; i++)
                list.SetItemChecked(i, i == 0);
            C<Button>(tabs, "runButton").PerformClick();
            var report = Application.OpenForms.OfType<reportFormNew>().Last();
            Assert.True(Pump(60000, () => C<Button>(report, "exportButton").Enabled && C<RichTextBox>(report, "incomingRichTextBox").Text.Contains("by hour")), "no report");
            return report;
        }

        [Fact]
        public void ReportPrintsFromTheViewerThroughThePrintDialog()
        {
            ProjectModel project = Import("Print Road");
            var printed = new PreviewPrintController();
            XtraReport summary = null;
            OnSta(() =>
            {
                C<Button>(Run(Tabs(project)), "exportButton").PerformClick();
                var viewer = All(Application.OpenForms.OfType<TabbedReportViewerLite>().Single()).OfType<DocumentViewer>().First();
                summary = (XtraReport)viewer.DocumentSource;
                All(viewer).OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(i => i.Text == "Quick Print").PerformClick();
            }, dialog =>
            {
                // No printer here: Mono prints only to a queue in its printer list, so one is named there, and the
                // pages go to a preview controller instead of a device; then the dialog's OK.
                var document = ((PrintDialog)F(dialog, "owner")).Document;
                Assembly drawing = typeof(PrinterSettings).Assembly;
                ((Hashtable)drawing.GetType("System.Drawing.Printing.PrintingServicesUnix").GetField("installed_printers", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))["test"] =
                    Activator.CreateInstance(drawing.GetType("System.Drawing.Printing.SysPrn+Printer"), BindingFlags.Public | BindingFlags.Instance, null, new object[] { "", "", "Ready", "" }, null);
                document.PrinterSettings.PrinterName = "test";
                document.PrintController = printed;
                All(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
            PreviewPageInfo[] pages = printed.GetPreviewPageInfo();
            Assert.Equal(summary.Pages.Count, pages.Length);
            var lines = summary.Pages[0].Bricks.Select(b => b.Text).ToList();
            Assert.Equal("96", lines[lines.IndexOf("Total Vehicles") + 1]);   // 1 + 2 + 3 vehicles every three hours for two days
            for (int p = 0; p < pages.Length; p++)
                foreach (var brick in summary.Pages[p].Bricks.Where(b => !string.IsNullOrWhiteSpace(b.Text) && b.Bounds.Right < pages[p].Image.Width && b.Bounds.Bottom < pages[p].Image.Height))
                    // (the bounds in hundredths of an inch, one pixel each on the page)
                    Assert.True(Ink((Bitmap)pages[p].Image, brick.Bounds) > 0, brick.Text);
        }

        [Fact]
        public void WeeklyGridAndCustomerExportGoToTheClipboard()
        {
            ProjectModel project = Import("Copy Road");
            string rtf = null, copied = null, exported = null;
            OnSta(() =>
            {
                reportFormNew report = Run(Tabs(project));
                // the context menu of the report text (the menu key), then its "Copy"
                var text = C<RichTextBox>(report, "incomingRichTextBox");
                typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(text, new object[] { Message.Create(text.Handle, 0x007B, text.Handle, (IntPtr)(-1)) });
                C<ToolStripMenuItem>(report, "copyToolStripMenuItem").PerformClick();
                rtf = Clipboard.GetText(TextDataFormat.Rtf);
                C<XtraTabControl>(report, "incomingTabControl").SelectedTabPage = C<XtraTabPage>(report, "incomingWeeklyGridTabPage");
                Application.DoEvents();
                MethodInfo keyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
                keyDown.Invoke(report, new object[] { new KeyEventArgs(Keys.Control | Keys.C) });
                copied = Clipboard.GetText();
                keyDown.Invoke(report, new object[] { new KeyEventArgs(Keys.Control | Keys.H) });   // the default macro, CityOfFenbedex
                exported = Clipboard.GetText();
            });
            Assert.StartsWith("{\\rtf", rtf);
            Assert.Contains("Total Vehicles = 96 counts", rtf);
            // the week's grid of average speeds: hour h of Monday at 30 + h % 10 mph, of Tuesday at 30 + (24 + h) % 10
            Assert.Contains("\t 3 - 4 \t33\t37\t*\t", copied);
            string[] rows = exported.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            Assert.Equal(string.Join("\t", Day, Day, Day.AddDays(2).AddSeconds(-1), Day), rows[0]);   // first week, data start and end, first full day
            for (int h = 0; h < 24; h++)
            {
                Assert.Equal(string.Format("{0}\t{0}\t0\t0\t0\t0\t0\t", h % 3 + 1), rows[1 + h]);   // incoming counts of the week's days
                Assert.Equal("1\t1\t0\t0\t0\t0\t0\t", rows[25 + h]);                            // outgoing
            }
            Assert.Matches("^31\t31\t34\t38\t38\t34.35[0-9]*\t30\t39$", rows[145]);   // incoming 10/15/50/85/90th, average, min, max
            Assert.Equal("40\t40\t40\t40\t40\t40\t40\t40", rows[146]);
        }

        [Fact]
        public void RecordSetDeletedOrTrimmedOnTheManagePageLeavesTheAnalysis()
        {
            ProjectModel project = Import("Manage Road");
            string incoming = null, outgoing = null;
            OnSta(() =>
            {
                ProjectAnalysisTabs tabs = Tabs(project);
                Func<TreeView> tree = () => All(C<XtraTabPage>(tabs, "tabPageManageImportedData")).OfType<TreeView>().Single();
                Func<string, Button> button = text => All(C<XtraTabPage>(tabs, "tabPageManageImportedData")).OfType<Button>().Single(b => b.Text == text);
                Assert.EndsWith("(96)", tree().Nodes["Incoming"].Nodes.Cast<TreeNode>().Single().Text);
                tree().SelectedNode = tree().Nodes["Outgoing"].Nodes.Cast<TreeNode>().Single();
                button("Delete").PerformClick();   // answered Yes
                Assert.Null(tree().Nodes["Outgoing"]);
                tree().SelectedNode = tree().Nodes["Incoming"].Nodes[0];
                button("Trim").PerformClick();     // to the second day
                Assert.Equal(string.Format("Incoming  {0} - {1}  (48)", Day.AddDays(1).AddMinutes(5), Day.AddDays(1).AddHours(23).AddMinutes(25)), tree().Nodes["Incoming"].Nodes[0].Text);
                reportFormNew report = Run(tabs);
                incoming = C<RichTextBox>(report, "incomingRichTextBox").Text;
                outgoing = C<RichTextBox>(report, "outgoingRichTextBox").Text;
            }, dialog =>
            {
                All(dialog).OfType<DateTimePicker>().First().Value = Day.AddDays(1);
                All(dialog).OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
            Assert.Equal(new[] { "Delete imported data: Delete Outgoing?" }, shown);
            Assert.Contains("Total Vehicles = 48 counts", incoming);
            Assert.Equal(string.Empty, outgoing);
        }
    }
}
