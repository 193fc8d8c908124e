using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BelsaRio.DAL.Comm;
using BelsaRio.Models;
using BelsaRio.StatsAnalyzer;
using Xunit;
using static StatsAnalyzer.Tests.TestSupport;

namespace StatsAnalyzer.Tests
{
    // The radar window's Advanced menu and its diagnostics code words, clicked as the user
    // clicks them, against the radar stand-in (stubs/RadarSim) on 127.0.0.1 at a free port.
    [Collection("StatsDB")]
    public class AdvancedMenuTests : RadarWindowTestBase
    {
        /// <summary>
        /// Finds the menu item by its designer name and calls PerformClick, so the item's Click
        /// handlers run as they would for a user's click.
        /// </summary>
        private static void Click(SerialPortForm form, string item)
        {
            C<ToolStripMenuItem>(form, item).PerformClick();
        }

        /// <summary>
        /// OnKeyPress is protected, so it is reached by reflection; each character is raised as its
        /// own KeyPress event, and a trailing '\r' acts as the Enter key that ends a line.
        /// </summary>
        private static void Type(Control box, string text)
        {
            MethodInfo keyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (char c in text)
                keyPress.Invoke(box, new object[] { new KeyPressEventArgs(c) });
        }

        [Fact]
        public void PreferencesAreKeptAndATerminalLineShowsOnTheSpeedometerInTheRadarsUnits()
        {
            WithRadar("SS300", port =>
            {
                SerialPortForm form = OpenWindow(port);
                // Before a connection the speedometer cannot open: one message is shown and the
                // item stays unchecked.
                Click(form, "showSpeedometerToolStripMenuItem");
                Assert.Equal(": Please connect to the radar first.", shown.Single());
                Assert.False(C<ToolStripMenuItem>(form, "showSpeedometerToolStripMenuItem").Checked);
                Connect(form, port);
                // The dialog lambda below picks 19200 and presses OK, and the choice must end up
                // in StatsAnalyzerConfig.UserBaud.
                Click(form, "connectionPreferencesToolStripMenuItem");
                Assert.Equal(19200, StatsAnalyzerConfig.UserBaud);

                // Reads the window's private connecteradar array; with the radar's UN variable set
                // to 1, the speedometer opens titled in KMPH.
                radarCommClassThd radar = ((radarCommClassThd[])F(form, "connecteradar"))[0];
                radar.setVar("UN", 1);
                Click(form, "showSpeedometerToolStripMenuItem");
                Form speedometer = C<Form>(form, "Spdfrm");
                Assert.Equal("Speed (KMPH)", speedometer.Text);

                // The terminal tab is shown and a typed line goes to the radar, whose console answers it.
                Click(form, "showASCIITerminalToolStripMenuItem");
                Assert.Same(C<TabPage>(form, "tabPageTerm"), C<TabControl>(form, "tabControl").SelectedTab);
                Type(C<TextBox>(form, "textBoxCmdTerm1"), "42\r");
                Label speed = All(speedometer).OfType<Label>().Single();
                Assert.True(Pump(5000, () => speed.Text == "42"), speed.Text);
                Assert.Contains("42", C<RichTextBox>(form, "rtextBoxRxTerm").Text);
                // A second click on the same item hides the terminal and removes its tab from the
                // control.
                Click(form, "showASCIITerminalToolStripMenuItem");
                Assert.DoesNotContain(C<TabPage>(form, "tabPageTerm"), C<TabControl>(form, "tabControl").TabPages.Cast<TabPage>());
            }, dlg =>
            {
                All(dlg).OfType<ComboBox>().First().SelectedItem = 19200;
                All(dlg).OfType<Button>().First(b => b.Text == "OK").PerformClick();
            });
        }

        [Fact]
        public void DownloadSpeedTestReadsEveryPageAndTheDiagnosticsCountTheExchanges()
        {
            WithRadar("SS300", port =>
            {
                SerialPortForm form = OpenWindow(port);
                Connect(form, port);
                Click(form, "downloadSpeedTestToolStripMenuItem");
                Label pages = C<Label>(form, "labelPgRead");
                // The pages are counted as they come, in any order; the last 8 come in the last reply.
                Assert.True(Pump(20000, () => System.Text.RegularExpressions.Regex.IsMatch(pages.Text, @"^20(4[1-8]) ")), pages.Text);
                Assert.Matches(@" 2048 @\d+kbps$", pages.Text);

                // Each call clears shown, opens the diagnostics message and parses its
                // Send/receive count, so each check reads a fresh message.
                Func<int> exchanges = () =>
                {
                    shown.Clear();
                    Click(form, "showDiagsToolStripMenuItem");
                    return int.Parse(System.Text.RegularExpressions.Regex.Match(shown.Single(), @"Send/receive: (\d+)").Groups[1].Value);
                };
                // One exchange reads PagesPerRead pages, so 2048 pages take at least 2048 /
                // PagesPerRead exchanges; at 8 pages a read that is 256.
                Assert.True(exchanges() >= 2048 / StatsAnalyzerConfig.PagesPerRead);
                Click(form, "clearDiagsToolStripMenuItem");
                // After clearing the count is checked against a small margin rather than zero.
                Assert.True(exchanges() < 5);
            });
        }

        [Fact]
        public void CodeWordsOpenTheirDiagnostics()
        {
            // Captured by both lambdas: run sets it before the click, and the dialog lambda types
            // whatever word it holds when the prompt opens.
            string word = null;
            WithRadar("SS300", port =>
            {
                SerialPortForm form = OpenWindow(port);
                Connect(form, port);
                TabControl tabs = C<TabControl>(form, "tabControl");
                // the user has been working in the window's tabs: a tab the code word selects is entered
                tabs.Focus();
                Action<string> run = w => { word = w; shown.Clear(); Click(form, "runAdvancedDiagToolStripMenuItem"); };

                // the live histogram, read from the radar's counts
                run("hrhist");
                Assert.Same(C<TabPage>(form, "tabHistogram"), tabs.SelectedTab);
                object chart = F(C<SerialRTHistogram>(form, "serialRTHistogramIn"), "chart");
                Func<double> counted = () => ((IEnumerable)chart.GetType().GetProperty("SeriesCollection").GetValue(chart)).Cast<object>()
                    .SelectMany(s => ((IEnumerable)s.GetType().GetProperty("Elements").GetValue(s)).Cast<object>())
                    .Sum(e => (double)e.GetType().GetProperty("YValue").GetValue(e));
                Assert.True(Pump(5000, () => counted() > 0), C<Label>(form, "labelCommStatus").Text);
                // zeroed here: the counts since
                C<Button>(form, "buttonResetHisto").PerformClick();
                Assert.StartsWith("Zero Counts: ", shown.Single());
                Assert.Equal(0, counted());

                run("targetinternals");
                Assert.Same(C<TabPage>(form, "tabPageRadarInternals"), tabs.SelectedTab);
                Assert.Contains(shown, m => m.Contains("does not support this diagnostic"));

                run("playback");
                Assert.True(C<ToolStripMenuItem>(form, "playbackToolStripMenuItem").Available);
                Assert.Contains(C<TabPage>(form, "tabPagePD300rt"), tabs.TabPages.Cast<TabPage>());

                run("pdrecord");
                tabs.SelectedTab = C<TabPage>(form, "tabPagePD300rt");
                Assert.True(C<CheckBox>(form, "checkBoxStartStopTargetRecFile").Visible);

                run("slrecord");
                Assert.Same(C<TabPage>(form, "tabPageDebug"), tabs.SelectedTab);
                Assert.True(C<Control>(form, "recordSpiGroupBox").Visible);

                // The same word in capitals must yield exactly one message.
                run("HRHIST");
                Assert.Single(shown);
            }, dlg => EnterCodeWord(dlg, word));
        }
        [Fact]
        public void InternalDataAsTextListsTheStreamedTargets()
        {
            WithRadar("PD300", port =>
            {
                SerialPortForm form = OpenLivePlot(port);
                Click(form, "showInternalDataAsTextToolStripMenuItem");
                Form text = C<Form>(form, "pd300text");
                TextBox box = All(text).OfType<TextBox>().Single();
                // the stand-in's vehicles pass at 16 and 31 ft
                Assert.True(Pump(10000, () => box.Text.Contains(",\t16.0,\t")), box.Text);
                Assert.Contains("TgtID,\tRng(ft),\tMPH,\tTgt Magnitude", box.Text);
                // Clicking the item again closes the text window, and the form is disposed.
                Click(form, "showInternalDataAsTextToolStripMenuItem");
                Assert.True(text.IsDisposed);
            });
        }

        [Fact]
        public void SqlQueryWindowShowsTheRowsOfTheRadarsData()
        {
            WithRadar("SPEEDLANE", port =>
            {
                SerialPortForm form = OpenWindow(port);
                Connect(form, port, false);
                // SpeedLane setup is read in the background, so the query item is only used once
                // the speedlane field exists and its tab is enabled.
                Assert.True(Pump(20000, () => F(form, "speedlane") != null && C<TabPage>(form, "tabPageSpeedLaneUI").Enabled), "no SpeedLane setup");
                Click(form, "showSpeedLaneSQLQueryWindowToolStripMenuItem");
                SpeedLaneManualSQLQueryForm query = Application.OpenForms.OfType<SpeedLaneManualSQLQueryForm>().Single();
                C<TextBox>(query, "textBoxSQL").Text = "select id, Lane, Speed from targets where id <= 3";
                C<Button>(query, "buttonRun").PerformClick();
                Label status = C<Label>(query, "labelStatus");
                Assert.True(Pump(10000, () => status.Text == "3 rows"), status.Text);
                DataGridView grid = C<DataGridView>(query, "grid");
                // The headers come from the query's columns, with id shown as Id, and the first
                // cells are the three ids the where clause allows.
                Assert.Equal(new[] { "Id", "Lane", "Speed" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
                Assert.Equal(new[] { "1", "2", "3" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()));

                // the data-scale code word: this radar's capabilities have no data scaling
                Click(form, "runAdvancedDiagToolStripMenuItem");
                Assert.Equal(": Data scaling not supported by this firmware", shown.Last());
            }, dlg =>
            {
                // The same lambda handles every dialog the test opens: when LogIn does not deal
                // with a dialog, the datascale code word is typed into it.
                if (!LogIn(dlg))
                    EnterCodeWord(dlg, "datascale");
            });
        }

        // The radar-internals tab (code word targetinternals) on the DC310, which reports the target-info stream: the
        // stand-in's vehicle (30 mph, tracked 0.6 s, peak magnitude 2000, logged), sent as track 13 (2 ft units) and
        // magnitude 500 (4s), in the tab's list.
        [Fact]
        public void TargetInternalsListTheRadarsTargetInfo()
        {
            WithRadar("DC310", port =>
            {
                SerialPortForm form = OpenWindow(port);
                Connect(form, port, false);
                // The target-info diagnostic needs the window's dc300 object, so the test waits
                // for the DC310 to be read first.
                Assert.True(Pump(10000, () => F(form, "dc300") != null), "the DC310 was not read");
                C<TabControl>(form, "tabControl").Focus();
                Click(form, "runAdvancedDiagToolStripMenuItem");
                DataGridView grid = C<DataGridView>(C<TargetInfoHistogramControl>(form, "targetInfoHistCtrl"), "grid");
                Assert.True(Pump(10000, () => grid.Rows.Count > 0), "no target info; shown: " + string.Join(" | ", shown));
                // Skip(1) leaves out the first column, and the remaining cells are compared in
                // order with the expected row.
                Assert.Equal(new object[] { 30, 90, 26, 2000, 95, "0x0001", true }, grid.Rows[0].Cells.Cast<DataGridViewCell>().Skip(1).Select(c => c.Value));
            }, dlg => EnterCodeWord(dlg, "targetinternals"));
        }

        // The delay-estimation comparison (PD300 page, code word playback) on the first vehicle of the SpeedLane's paired
        // stream, both radars' views of it shown by the page's first-target button: its chart, and the speed from the time
        // of flight over the separation typed, the stand-in's lag in 2.2 ms packets.
        [Fact]
        public void DelayEstimationFindsTheLagBetweenTheTwoRadarsViewsOfAVehicle()
        {
            WithRadar("SPEEDLANE", port =>
            {
                SerialPortForm form = OpenWindow(port);
                Connect(form, port, false);
                Assert.True(Pump(20000, () => F(form, "speedlane") != null && C<TabPage>(form, "tabPageSpeedLaneUI").Enabled), "no SpeedLane setup");
                ClickTab(form, "tabPagePD300rt");
                var plot = (RangePlotControl)F(form, "chartTargetsRange");
                // The comparison needs one vehicle seen by both radars, so both live target lists
                // must be non-empty first.
                Assert.True(Pump(20000, () => plot.LiveCompleteTargets[0].numtgts > 0 && plot.LiveCompleteTargets[1].numtgts > 0), "no vehicle seen by both radars");

                Click(form, "runAdvancedDiagToolStripMenuItem");
                ClickTab(form, "tabPagePD300");
                // the search for the best start and length, with no separation typed: the window says it could not
                CheckBox search = C<CheckBox>(form, "checkBoxSearchOptimalParams");
                search.Checked = true;
                C<TextBox>(form, "textBoxRdr0Rdr1SepFt").Text = "";
                C<Button>(form, "buttonDelayEstComps").PerformClick();
                // Searching for the best parameters with no separation typed fails, and the
                // message carries an Err= code.
                Assert.StartsWith(": Could not generate delay est comps.", shown.Last());
                Assert.Contains("Err=", shown.Last());
                search.Checked = false;
                C<TextBox>(form, "textBoxRdr0Rdr1SepFt").Text = "2";
                C<TextBox>(form, "textBoxRdr0Rdr1DelayMS").Text = "0";
                C<Button>(form, "buttonRdr0LoggedTargetStart").PerformClick();
                C<Button>(form, "buttonDelayEstComps").PerformClick();
                string said;
                lock (simSaid)
                    said = string.Join("\n", simSaid);
                int lag = int.Parse(System.Text.RegularExpressions.Regex.Match(said, @"radar 0 sees each vehicle (\d+) packets").Groups[1].Value);
                // Speed is the 2 ft separation over the lag in 2.2 ms packets, converted from ft/s
                // to mph; a lag of 10 gives 2 / 0.022 = 90.9 ft/s, times 3600 / 5280 = 62.0.
                Assert.Contains(": MPH (from TOF)=" + (2 / (lag * 0.0022) * 3600 / 5280).ToString("0.0"), shown);
                Form comps = Application.OpenForms.OfType<DelayEstimationComps.DelayEstCompsForm>().Single();
                object chart = All(comps).Single(c => c.GetType().Name == "Chart");
                string[] lines = ((IEnumerable)chart.GetType().GetProperty("SeriesCollection").GetValue(chart)).Cast<object>()
                    .Select(x => (string)x.GetType().GetProperty("Name").GetValue(x)).ToArray();
                // The magnitude series is named with the lag negated, as radar 0 sees the vehicle
                // that many packets later.
                Assert.Contains(lines, l => l.StartsWith("Mag (!0DC): lag " + -lag + ","));
                Assert.Equal(2, Application.OpenForms.OfType<BelsaRio.TargetRangeMagSpeedPlotsForm>().Count());
                // the plots' zoom and menu buttons lie on their chart's paper, where the user clicks them
                Form plots = Application.OpenForms.OfType<BelsaRio.TargetRangeMagSpeedPlotsForm>().First();
                // Each visible control whose parent is named Paper must lie entirely inside that
                // parent's client rectangle.
                Assert.All(All(plots).Where(c => c.Parent?.Name == "Paper" && c.Visible), b => Assert.True(new Rectangle(Point.Empty, b.Parent.Size).Contains(b.Bounds), b.Name + " at " + b.Bounds + " of " + b.Parent.Size));
            }, dlg =>
            {
                if (!LogIn(dlg))
                    EnterCodeWord(dlg, "playback");
            }, "", 60);
        }
    }
}
