using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BelsaRio.DAL;
using BelsaRio.Models;
using BelsaRio.Models.Configuration;
using BelsaRio.StatsAnalyzer;
using Xunit;
using static StatsAnalyzer.Tests.DatFiles;
using static StatsAnalyzer.Tests.TestSupport;

namespace StatsAnalyzer.Tests
{
    // A project's "Associated radar" tab, its radar the stand-in (a REMOTE row of the RemoteRadars table),
    // Test Connection and Connect Now pressed as the user does. With Run Analysis ticked, on a project with
    // no data, the stats read are imported into the project (the import dialog answered as the user does) and the
    // report opened is on them.
    [Collection("StatsDB")]
    public class AssociatedRadarTests : RadarWindowTestBase
    {
        [Fact]
        public void ConnectNowImportsTheStatsReadIntoTheProjectAndRunsTheAnalysisOnThem()
        {
            StatsAnalyzerConfig.License = true;   // accepted, as DashboardTests.UseAcceptedLicence, in this test's data folder
            ProjectModel project = Project("Associated Road");
            Dashboard dashboard = null;
            string report = null;
            WithRadar("SS300", port =>
            {
                Assert.True(SQLiteDAL.Instance.InsertRemoteRadars("Sim" + port, "127.0.0.1", port, 1000, 8080));
                DashboardTests.OpenProjectPage(dashboard, "Associated Road", "Associated Radar");
                ProjectAnalysisTabs tabs = All(dashboard).OfType<ProjectAnalysisTabs>().Single();
                C<CheckBox>(tabs, "checkBoxAssociateRadar").Checked = true;
                var radars = C<ComboBox>(tabs, "comboBoxAssociatedRadar");
                radars.SelectedItem = radars.Items.Cast<object>().First(i => i.ToString() == "REMOTE:Sim" + port + "(127.0.0.1)");

                // Test Connection, its message answered at once: the radar is disconnected while its setup is still read
                C<Button>(tabs, "buttonTestCon").PerformClick();
                Assert.True(Pump(15000, () => shown.Contains("Connection Ok: Connection To Radar OK")), "no test connection");

                C<CheckBox>(tabs, "checkBoxRunAnalysis").Checked = true;
                C<Button>(tabs, "buttonConnectNow").PerformClick();
                Assert.True(Pump(30000, () => Application.OpenForms.OfType<reportFormNew>().Any()), "no report");
                RichTextBox text = C<RichTextBox>(Application.OpenForms.OfType<reportFormNew>().Single(), "incomingRichTextBox");
                Assert.True(Pump(60000, () => text.Text.Contains("by hour")), "the report was not written");
                report = text.Text;
                Assert.True(Pump(5000, () => C<Button>(tabs, "buttonConnectNow").Enabled));
            }, run: steps => DashboardTests.RunDashboard(d =>
            {
                dashboard = d;
                System.Windows.Forms.Timer answer = AnswerDialogs(dlg =>
                {
                    // the record sets read dropped on the project, then Import
                    if (!(dlg is BulkImportDlg))
                        return;
                    ListView list = C<ListView>(dlg, "lvRecordSets");
                    TreeView tree = C<TreeView>(dlg, "tvProjects");
                    while (list.Items.Count > 0)
                        DashboardTests.Drop(list, list.Items[0], tree, tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Associated Road"));
                    DashboardTests.Raise(C<Control>(dlg, "bnImport"), "OnClick", EventArgs.Empty);
                }, shown);
                try { steps(); }
                finally { answer.Stop(); }
            }));
            string dat = Directory.GetFiles(Path.Combine(StatsAnalyzerConfig.DataDir, "Associated Road"), "RadarStats-000021BA81A2-*.dat").Single();
            Assert.True(File.Exists(dat + ".csv"));
            Assert.Contains(shown, m => m.StartsWith("Import completed successfully"));
            // the stand-in's three days before today: its speeds and its histograms
            var read = SQLiteDAL.Instance.StatsInfoIncoming(project.Id, out _);
            Assert.Equal(2, read.Count);
            Assert.All(read, r => Assert.True(r.DataStartTime >= DateTime.Today.AddDays(-3) && r.DataEndTime <= DateTime.Today, r.DataStartTime + " - " + r.DataEndTime));
            Assert.Contains("Traffic Report From " + DateTime.Today.AddDays(-3).ToString("MM/dd/yyyy hh:mm:ss tt") + "    through    " + DateTime.Today.AddSeconds(-1).ToString("MM/dd/yyyy hh:mm:ss tt"), report);
            Directory.Delete(StatsAnalyzerConfig.DataDir, true);
        }
    }
}
