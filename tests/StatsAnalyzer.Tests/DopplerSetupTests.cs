using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BelsaRio.DAL.Comm;
using BelsaRio.Models.Comm;
using BelsaRio.StatsAnalyzer;
using Xunit;
using static StatsAnalyzer.Tests.TestSupport;

namespace StatsAnalyzer.Tests
{
    // The SS400 and DR600 setup tabs and the Advanced menu's radar config items, in the
    // radar connection window against the radar stand-in (stubs/RadarSim).
    [Collection("StatsDB")]
    public class DopplerSetupTests : RadarWindowTestBase
    {
        // The SS400 setup tab, as read from the radar, with ST changed and saved; the radar's voltage and temperature read.
        [Fact]
        public void Ss400SetupIsReadAndAChangedValueIsSavedToTheRadar()
        {
            WithRadar("SS400", port =>
            {
                SerialPortForm form = OpenWindow(port);
                Connect(form, port);
                ClickTab(form, "tabPageSS400UI");
                SS400SetupUI setup = C<SS400SetupUI>(form, "sS400SetupUI1");
                TabControl pages = C<TabControl>(setup, "tabControlRadarSetup");
                Assert.True(pages.SelectedTab.Visible);
                // in the narrowed window each inner tab shows all its controls, or scrolls to them
                Assert.Empty(HiddenOnItsPages(C<TabPage>(form, "tabPageSS400UI")));
                pages.SelectedTab = C<TabPage>(setup, "tabPageHWandIO");
                C<Button>(setup, "buttonReadRadarVT").PerformClick();
                Assert.True(Pump(10000, () => C<Label>(setup, "labelVcc").Text == "12.0V"), "no voltage read");
                Assert.StartsWith("23C", C<Label>(setup, "labelTemperature").Text);
                NumericUpDown st = C<NumericUpDown>(setup, "numericUpDownST");
                Assert.Equal(100, st.Value);
                st.Value = 50;
                C<Button>(setup, "saveChangesButton").PerformClick();
                // on the SS400 ST takes effect without a reboot; the write's progress window closes when it is done
                Assert.True(Pump(10000, () => RadarVar(form, "ST") == 50 && F(form, "frm") == null), "ST not saved");
            });
        }

        // The DR600 setup tab, as read from the radar, with ST changed and saved.
        [Fact]
        public void Dr600SetupIsReadAndAChangedValueIsSavedToTheRadar()
        {
            WithRadar("DR600", port =>
            {
                SerialPortForm form = OpenWindow(port);
                Connect(form, port);
                ClickTab(form, "tabPageDR600UI");
                DR600SetupUI setup = C<DR600SetupUI>(form, "dR600SetupUI1");
                Assert.True(C<TabControl>(setup, "tabControlRadarSetup").SelectedTab.Visible);
                // in the narrowed window each inner tab shows all its controls, or scrolls to them
                Assert.Empty(HiddenOnItsPages(C<TabPage>(form, "tabPageDR600UI")));
                NumericUpDown st = C<NumericUpDown>(setup, "numericUpDownST");
                Assert.Equal(100, st.Value);
                st.Value = 50;
                C<Button>(setup, "saveChangesButton").PerformClick();
                Assert.True(Pump(15000, () => shown.Count(m => m.StartsWith("Radar System Info")) == 2 && (bool)F(form, "generalRadarGUIInitDone")), "not reconnected");
                Assert.Contains(shown, m => m.Contains("Reboot Now?"));
                Assert.Equal(50, RadarVar(form, "ST"));
            });
        }

        // Advanced menu: the radar's config saved to a .rcfg file, then, with ST changed on the radar, restored from that file.
        [Fact]
        public void RadarConfigIsSavedToAFileAndRestoredFromIt()
        {
            string file = Path.Combine(Path.GetTempPath(), "dopplersetup-" + Guid.NewGuid().ToString("N") + ".rcfg");
            WithRadar("SS400", port =>
            {
                // the read's progress window opens as a child of the program's first form, the Dashboard (an MDI container)
                new Form { IsMdiContainer = true }.Show();
                SerialPortForm form = OpenWindow(port);
                Connect(form, port);
                C<ToolStripMenuItem>(form, "saveRadarConfigToLocalFileToolStripMenuItem").PerformClick();
                Assert.True(Pump(10000, () => shown.Any(m => m.StartsWith("Config Saved: "))), "no config saved");
                Assert.Contains("ST=99", File.ReadAllLines(file));
                Assert.Equal(RadarCommReqResult.OK, ((radarCommClassThd[])F(form, "connecteradar"))[0].setVar("ST", 50));
                C<ToolStripMenuItem>(form, "restoreRadarConfigFromLocalFileToolStripMenuItem").PerformClick();
                // a reboot is offered after a restore: answered Yes, the window resets the radar and reconnects
                Assert.True(Pump(15000, () => shown.Count(m => m.StartsWith("Radar System Info")) == 2 && (bool)F(form, "generalRadarGUIInitDone")), "not reconnected");
                Assert.Equal(99, RadarVar(form, "ST"));
            }, dlg =>
            {
                // the save dialog, then the open dialog: the file's name typed, then Save / Open
                var dialog = dlg.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg);
                C<Control>(dialog, "fileNameComboBox").Text = file;
                C<Button>(dialog, "openSaveButton").PerformClick();
            });
            File.Delete(file);
        }

        // The SS300 setup tab's Load Config From File, with a file in other units: the tab shows the file's values.
        [Fact]
        public void Ss300ConfigFileInOtherUnitsIsLoadedIntoTheSetupTab()
        {
            string file = Path.Combine(Path.GetTempPath(), "ss300units-" + Guid.NewGuid().ToString("N") + ".rcfg");
            File.WriteAllLines(file, new[] { "UN=1", "ST=50" });
            WithRadar("SS300", port =>
            {
                SerialPortForm form = OpenWindow(port);
                Connect(form, port);
                ClickTab(form, "tabPageSS300UI");
                SS300SetupUI setup = C<SS300SetupUI>(form, "sS300SetupUI1");
                ComboBox units = C<ComboBox>(setup, "comboBoxUnits");
                Assert.Equal(0, units.SelectedIndex);
                C<ContextMenu>(setup, "_generalSetupMoreCM").MenuItems[2].PerformClick();
                Assert.Contains(shown, m => m.StartsWith("GUI Update Complete"));
                Assert.Equal(1, units.SelectedIndex);
                Assert.Equal(50, C<NumericUpDown>(setup, "numericUpDownST").Value);
            }, dlg =>
            {
                var dialog = dlg.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg);
                C<Control>(dialog, "fileNameComboBox").Text = file;
                C<Button>(dialog, "openSaveButton").PerformClick();
            });
            File.Delete(file);
        }

        // Advanced menu: set a variable, typed as NAME=VALUE.
        [Fact]
        public void ARadarVariableIsSetFromTheAdvancedMenu()
        {
            WithRadar("SS400", port =>
            {
                SerialPortForm form = OpenWindow(port);
                Connect(form, port);
                C<ToolStripMenuItem>(form, "setRadarVariableToolStripMenuItem").PerformClick();
                Assert.Equal(60, RadarVar(form, "ST"));
            }, dlg =>
            {
                All(dlg).OfType<TextBox>().First().Text = "ST=60";
                All(dlg).OfType<Button>().First(b => b.Text.Replace("&", "") == "OK").PerformClick();
            });
        }
    }
}
