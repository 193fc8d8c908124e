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
    // Issue 17: a project's "Associated radar" tab, its radar the stand-in (a REMOTE row of the RemoteRadars table),
    // Test Connection and Connect Now pressed as the user does.
    [Collection("StatsDB")]
    public class AssociatedRadarTests : RadarWindowTestBase
    {
        [Fact]
        public void TestConnectionThenConnectNowReadsTheStatsIntoTheProjectFolderAndRefreshesTheProject()
        {
            ProjectModel project = Project("Associated Road");
            int refreshed = 0;
            WithRadar("SS300", port =>
            {
                Assert.True(SQLiteDAL.Instance.InsertRemoteRadars("Sim" + port, "127.0.0.1", port, 1000, 8080));
                // the Dashboard listens to the tab's refresh
                ProjectAnalysisTabs tabs = ReportOutputTests.Tabs(project, "tabPageAssociatedRadar");
                tabs.RefreshProject += p => refreshed++;
                C<CheckBox>(tabs, "checkBoxAssociateRadar").Checked = true;
                var radars = C<ComboBox>(tabs, "comboBoxAssociatedRadar");
                radars.SelectedItem = radars.Items.Cast<object>().First(i => i.ToString() == "REMOTE:Sim" + port + "(127.0.0.1)");

                // Test Connection, its message answered at once: the radar is disconnected while its setup is still read
                C<Button>(tabs, "buttonTestCon").PerformClick();
                Assert.True(Pump(15000, () => shown.Contains("Connection Ok: Connection To Radar OK")), "no test connection");

                C<Button>(tabs, "buttonConnectNow").PerformClick();
                Assert.True(Pump(30000, () => refreshed > 0), "the project was not refreshed");
                Assert.True(Pump(5000, () => C<Button>(tabs, "buttonConnectNow").Enabled));
                Assert.True(tabs.FindForm().Visible);
            }, seconds: 60);
            string dat = Directory.GetFiles(Path.Combine(StatsAnalyzerConfig.DataDir, "Associated Road"), "RadarStats-000021BA81A2-*.dat").Single();
            Assert.True(File.Exists(dat + ".csv"));
            Directory.Delete(StatsAnalyzerConfig.DataDir, true);
        }
    }
}
