using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BelsaRio;
using BelsaRio.Controllers.Configuration;
using BelsaRio.DAL;
using BelsaRio.DAL.Comm;
using BelsaRio.Models;
using BelsaRio.Models.Configuration;
using BelsaRio.Models.Comm;
using BelsaRio.StatsAnalyzer;
using Xunit;
using static StatsAnalyzer.Tests.TestSupport;

namespace StatsAnalyzer.Tests
{
    // The SpeedLane/Pro and BikeTrack setup tabs and installation wizards of the radar
    // connection window, read from and written to the radar stand-in (stubs/RadarSim).
    [Collection("StatsDB")]
    public class LaneRadarSetupTests : RadarWindowTestBase
    {
        static DateTime Shown(Label time)
        {
            return DateTime.ParseExact(time.Text, "ddd MMM d HH:mm:ss yyyy", CultureInfo.InvariantCulture);
        }

        // Clicks the wizard's own Next (Finish) button, as the user does; the page shows all its controls, Next with them, in the wizard's tab page.
        static void ClickNext(Control wizard)
        {
            var hidden = Hidden(wizard.Parent);
            Assert.True(hidden.Count == 0, wizard.Name + ", " + C<Gui.Wizard.Wizard>(wizard, "wiz").Page.Name + ": " + string.Join("; ", hidden));
            C<Button>(C<Gui.Wizard.Wizard>(wizard, "wiz"), "btnNext").PerformClick();
        }

        // Opens the wizard's tab once the wizard has read the radar and passes its start page; on the pre-check page
        // sets the radar's clock (read back within 5 s of the computer's) and confirms clock and units.
        static void PassPreCheck(SerialPortForm form, Control wizard, string tab, string radar)
        {
            Assert.True(Pump(10000, () => F(wizard, "_rdr") != null), "the wizard was not read");
            ClickTab(form, tab);
            Gui.Wizard.Wizard wiz = C<Gui.Wizard.Wizard>(wizard, "wiz");
            Assert.True(wiz.Page.Visible);
            Written(form, radar, () => ClickNext(wizard));
            Assert.Equal("wizPgPreCheck", wiz.Page.Name);
            C<Button>(wizard, "btnSetClk").PerformClick();
            Assert.InRange((DateTime.Now - Shown(C<Label>(wizard, "labelTime"))).TotalSeconds, -5, 5);
            C<CheckBox>(wizard, "cbClkOk").Checked = true;
            C<CheckBox>(wizard, "cbUnitsOK").Checked = true;
            ClickNext(wizard);
        }

        // On the clutter page, background clutter compensation is asked of the radar and runs to its end with no error shown.
        void PassBGC(Control wizard)
        {
            Assert.Equal("wizPgBGC", C<Gui.Wizard.Wizard>(wizard, "wiz").Page.Name);
            Assert.True(Pump(20000, () => C<Label>(wizard, "labelBGCMessage").Text == "BGC Complete. Click Next."), "no BGC; shown: " + string.Join(" | ", shown));
            lock (simSaid)
                Assert.Contains(simSaid, l => l.Contains("background clutter compensated"));
            Assert.DoesNotContain(shown, m => m.IndexOf("error", StringComparison.OrdinalIgnoreCase) >= 0);
            ClickNext(wizard);
        }

        // The SpeedLane setup tab, read from the radar after the login, with ST and TC changed and saved; after a
        // reconnect the tab shows the saved values. What its Advanced tab reads is seen whole. Then the operating mode.
        [Fact]
        public void SpeedLaneSetupIsReadAndAChangedValueIsSavedToTheRadar()
        {
            WithRadar("SPEEDLANE", port =>
            {
                SerialPortForm form = OpenWindow(port);
                Connect(form, port, false);
                SpeedLaneSetupUI setup = C<SpeedLaneSetupUI>(form, "speedLaneSetupUI1");
                Assert.True(Pump(10000, () => F(setup, "_speedlane") != null), "the setup tab was not read");
                ClickTab(form, "tabPageSpeedLaneUI");
                Assert.True(C<TabControl>(setup, "tabControl1").SelectedTab.Visible);
                NumericUpDown st = C<NumericUpDown>(setup, "numUpDnSpeedLaneST");
                Assert.Equal(99, st.Value);
                st.Value = 60;
                C<NumericUpDown>(setup, "numUpDnSpeedLaneCTCmin").Value = 2;
                C<NumericUpDown>(setup, "numUpDnSpeedLaneCTCsec").Value = 30;
                Written(form, "speedlane", () => C<Button>(setup, "buttonSave").PerformClick());
                Assert.Equal(60, RadarVar(form, "ST"));
                // on the Advanced tab, Read shows the radar's temperature, voltage, pitch and roll, each wholly
                C<TabControl>(setup, "tabControl1").SelectedTab = C<TabPage>(setup, "tabPageAdvanced");
                C<Button>(setup, "btnReadVTpitchRoll").PerformClick();
                Assert.True(Pump(5000, () => C<Label>(setup, "labelRoll").Text != ""), "nothing was read");
                Assert.Empty(Hidden(C<TabPage>(setup, "tabPageAdvanced")));

                object first = F(setup, "_speedlane");
                ClickTab(form, "tabConnection");
                C<Button>(form, "buttonThdDisconnect").PerformClick();
                Connect(form, port, false);
                Assert.True(Pump(10000, () => F(setup, "_speedlane") != first), "the setup tab was not read again");
                Assert.Equal(new decimal[] { 60, 2, 30 }, new[] { "numUpDnSpeedLaneST", "numUpDnSpeedLaneCTCmin", "numUpDnSpeedLaneCTCsec" }.Select(n => C<NumericUpDown>(setup, n).Value));

                // the radar has its zero-setback mode (CAP bit 0x8000): the other operating mode saved asks the
                // operating-mode question, which also tells to re-initialize the background clutter
                ClickTab(form, "tabPageSpeedLaneUI");
                C<TabControl>(setup, "tabControl1").SelectedTab = C<TabPage>(setup, "tabPageDetAndUnits");
                C<RadioButton>(setup, "radioSpeedLaneMinSetback").PerformClick();
                Written(form, "speedlane", () => C<Button>(setup, "buttonSave").PerformClick());
                Assert.True(Pump(5000, () => shown.Any(m => m.Contains("You have changed the operating mode"))), string.Join(" | ", shown));
            }, dlg => { if (!LogIn(dlg)) dlg.Close(); }, " cap=48011");
        }

        // A SpeedLane read whose query window is closed unrun: Read Data and OK work again.
        [Fact]
        public void SpeedLaneReadClosedUnrunLeavesReadAndOkUsable()
        {
            bool asked = false;
            WithRadar("SPEEDLANE", port =>
            {
                SerialPortForm form = OpenWindow(port);
                Connect(form, port, false);
                Assert.True(Pump(10000, () => F(C<SpeedLaneSetupUI>(form, "speedLaneSetupUI1"), "_speedlane") != null), "the setup tab was not read");
                C<Button>(form, "ReadDataButton").PerformClick();
                Assert.True(asked, "no query window");
                Assert.True(C<Button>(form, "ReadDataButton").Enabled && C<Button>(form, "OkButton").Enabled);
            }, dlg =>
            {
                if (LogIn(dlg))
                    return;
                if (dlg is SpeedLaneManualSQLQueryForm)
                {
                    asked = true;
                    dlg.Close();
                }
                else // the save dialog, with the name the window proposes
                    All(dlg).OfType<Button>().First(b => b.Text == "Save").PerformClick();
            });
        }

        // A SpeedLane read from the Dashboard as its user does it: Connect To Radar, Read Data saved over an earlier
        // file of the proposed name with the dates the read window offers (no temporary file left), the import's record
        // set dropped on a project; the project holds the vehicles of those dates and its Lane Configuration tab groups
        // the radar's two lanes.
        [Fact]
        public void SpeedLaneIsReadWithTheOfferedDatesImportedAndItsLanesGrouped()
        {
            DashboardTests.UseAcceptedLicence();
            StatsAnalyzerConfig.DataDir = Path.Combine(Path.GetTempPath(), "speedlaneread-" + Guid.NewGuid().ToString("N"));
            new ProjectApi().AddProject("SpeedLane read", "");
            Dashboard dashboard = null;
            DateTime[] offered = null;
            string savedAs = null, failed = null;
            WithRadar("SPEEDLANE", port =>
            {
                SerialPortForm form = OpenWindow(port, () => DashboardTests.ClickRibbon(dashboard, "connectToRadarBarButtonItem"));
                Connect(form, port, false);
                Assert.True(Pump(20000, () => C<TabPage>(form, "tabPageSpeedLaneUI").Enabled), "no SpeedLane setup");
                C<Button>(form, "ReadDataButton").PerformClick();
                Assert.True(failed == null, failed);
                Assert.Contains(shown, m => m.StartsWith("Import completed successfully"));
                Assert.False(File.Exists(savedAs + ".tmp"), "the read's temporary file was left");
                C<Button>(form, "OkButton").PerformClick();

                StatsInfo info = SQLiteDAL.Instance.StatsSpeedLane(SQLiteDAL.Instance.GetAllProjects(out _).Single(p => p.Name == "SpeedLane read").Id, out _).Single();
                Assert.Equal(offered, new[] { info.DataStartTime, info.DataEndTime });
                Assert.Equal(new[] { 1, 2 }, SQLiteDAL.Instance.GetSpeedLaneDataForImport(info.DataId).Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToInt32(r["Lane"])).Distinct().OrderBy(l => l));
                var lanes = (LaneMapUserControl)DashboardTests.OpenProjectPage(dashboard, "SpeedLane read", "Lane Configuration");
                Assert.Equal(new[] { "1", "2" }, C<DataGridView>(lanes, "dgvGroups").Columns.OfType<DataGridViewCheckBoxColumn>().Select(c => c.HeaderText));
            }, run: steps => DashboardTests.RunDashboard(d =>
            {
                dashboard = d;
                System.Windows.Forms.Timer answer = AnswerDialogs(dlg =>
                {
                    if (LogIn(dlg))
                        return;
                    if (dlg is SpeedLaneManualSQLQueryForm)
                    {
                        DateTimePicker[] dates = { C<DateTimePicker>(dlg, "pickerStart"), C<DateTimePicker>(dlg, "pickerEnd") };
                        Assert.True(Pump(10000, () => dates[0].Value < DateTime.Today), "no dates offered");
                        offered = dates.Select(p => p.Value).ToArray();
                        // a read that fails shows it in the window's status; the window is then closed
                        Label status = C<Label>(dlg, "labelStatus");
                        status.TextChanged += (s, e) => { if (status.Text.StartsWith("Read failed")) { failed = status.Text; dlg.Close(); } };
                        C<Button>(dlg, "buttonRun").PerformClick();
                    }
                    else if (dlg is BulkImportDlg)
                    {
                        TreeView tree = C<TreeView>(dlg, "tvProjects");
                        ListView list = C<ListView>(dlg, "lvRecordSets");
                        DashboardTests.Drop(list, list.Items[0], tree, tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "SpeedLane read"));
                        DashboardTests.Raise(C<Control>(dlg, "bnImport"), "OnClick", EventArgs.Empty);
                    }
                    else // the save dialog, with the name the window proposes, which a file already has; replacing it is confirmed
                    {
                        var dialog = (FileDialog)F(dlg, "owner");
                        savedAs = Path.Combine((string)F(F(dialog, "mwfFileView"), "currentRealFolder"), dialog.FileName);
                        File.WriteAllText(savedAs, "an earlier read");
                        All(dlg).OfType<Button>().First(b => b.Text == "Save").PerformClick();
                    }
                }, shown);
                try { steps(); }
                finally { answer.Stop(); }
            }));
            Directory.Delete(StatsAnalyzerConfig.DataDir, true);
        }

        // The SpeedLane Pro installation wizard walked to its end with its own buttons: the clock set, clock
        // and units confirmed, the video page skipped, the photo page with its aim point and the radar's pitch and roll,
        // the clutter page passed, a lane drawn. Its checks set TC; Finalize writes the multipath rejections.
        [Fact]
        public void SpeedLaneWizardIsWalkedToTheEndAndItsValuesReachTheRadar()
        {
            WithRadar("SPEEDLANEPRO", port =>
            {
                SerialPortForm form = OpenWindow(port);
                Connect(form, port, false);
                SpeedLaneWizard wizard = C<SpeedLaneWizard>(form, "speedLaneWiz");
                // the photo is redrawn on the window's thread only (Mono's invalid areas are not shared between threads)
                PhotoControl photo = C<PhotoControl>(wizard, "photoCtrl");
                bool offThread = false;
                photo.Invalidated += (s, e) => offThread |= photo.InvokeRequired;
                PassPreCheck(form, wizard, "tabPageSpeedLaneWiz", "speedlane");
                Assert.Equal("wizPgAlign", wizard.CurrentWizardPage.Name);
                Assert.True(Pump(10000, () => photo.showTargetX), "no photo");
                Control gyro = C<Control>(wizard, "gyroAlignCtrlPhotoPg");
                Assert.True(Pump(10000, () => C<Label>(gyro, "labelPitch").Text.EndsWith(" deg") && C<Label>(gyro, "labelRoll").Text.EndsWith(" deg")), "no pitch and roll");
                Assert.False(offThread, "the photo was redrawn from its capture thread");
                ClickNext(wizard);
                ClickNext(wizard);
                PassBGC(wizard);
                C<RangePlotControl>(wizard, "rangePlotCtrl").InitLanes(0, 20, 32, 1, 14);
                ClickNext(wizard);
                Assert.Equal("wizPgFinalize", wizard.CurrentWizardPage.Name);
                Written(form, "speedlane", () => ClickNext(wizard));
                Assert.Equal("wizPgFinish", wizard.CurrentWizardPage.Name);
                Assert.Equal(0x700, RadarVar(form, "MD") & 0x700);
                Assert.Equal(900, RadarVar(form, "TC"));
                ClickNext(wizard);
                Assert.Same(C<TabPage>(form, "tabPageSpeedLaneUI"), C<TabControl>(form, "tabControl").SelectedTab);
            }, dlg => { if (!LogIn(dlg)) dlg.Close(); }, " clock=-7200");
        }

        // The BikeTrack setup tab, read from the radar, with the incoming direction changed and saved.
        [Fact]
        public void BikeTrackSetupIsReadAndAChangedValueIsSavedToTheRadar()
        {
            WithRadar("BIKETRACK", port =>
            {
                SerialPortForm form = OpenWindow(port);
                Connect(form, port, false);
                BikeTrackerUI setup = C<BikeTrackerUI>(form, "bikeTrackerUI1");
                Assert.True(Pump(10000, () => (bool)F(setup, "_initDone")), "the setup tab was not read");
                ClickTab(form, "tabPageBikeTrackSetup");
                Assert.True(C<TabControl>(setup, "tabControlBikeTrack").SelectedTab.Visible);
                Assert.Empty(Hidden(setup.Parent));
                ComboBox incomingLeftToRight = C<ComboBox>(setup, "comboBoxIncomingDirection");
                Assert.Equal("Yes", incomingLeftToRight.SelectedItem);
                incomingLeftToRight.SelectedItem = "No";
                Written(form, "bikeTrackRdr", () => C<Button>(setup, "buttonSaveChanges").PerformClick());
                Assert.Equal(1, RadarVar(form, "UR") & 1);
            });
        }

        // The BikeTrack installation wizard walked to its end with its own buttons: the clock set, clock and
        // units confirmed, the incoming direction turned and the preparations confirmed, clutter compensated by the
        // radar, a lane drawn. Its checks set TC.
        [Fact]
        public void BikeTrackWizardIsWalkedToTheEndAndItsValuesReachTheRadar()
        {
            WithRadar("BIKETRACK", port =>
            {
                SerialPortForm form = OpenWindow(port);
                Connect(form, port, false);
                BikeTrackWizard wizard = C<BikeTrackWizard>(form, "bikeTrackWizard");
                PassPreCheck(form, wizard, "tabPageBikeTrackWizard", "bikeTrackRdr");
                Assert.Equal("wizPgPrepBGC", wizard.CurrentWizardPage.Name);
                Written(form, "bikeTrackRdr", () => C<RadioButton>(wizard, "radioButtonRightToLeft").Checked = true);
                foreach (string box in new[] { "checkBoxRadarAlignment", "cbRadarSecure", "cbClearInFrontOfRadar" })
                    C<CheckBox>(wizard, box).Checked = true;
                ClickNext(wizard);
                PassBGC(wizard);
                C<RangePlotControl>(wizard, "rangePlotCtrl").InitLanes(0, 5, 15, 1, 14);
                ClickNext(wizard);
                Assert.Equal("wizPgFinish", wizard.CurrentWizardPage.Name);
                ClickNext(wizard);
                Assert.Equal("wizPgStart", wizard.CurrentWizardPage.Name);
                Assert.Equal(900, RadarVar(form, "TC"));
                Assert.Equal(1, RadarVar(form, "UR") & 1);
            }, simOptions: " clock=-7200");
        }
    }
}
