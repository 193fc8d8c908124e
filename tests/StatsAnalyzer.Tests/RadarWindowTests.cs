using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BelsaRio.DAL;
using BelsaRio.DAL.Comm;
using BelsaRio.Models;
using BelsaRio.Models.Comm;
using BelsaRio.StatsAnalyzer;
using BelsaRio.StatsAnalyzer.Data;
using BelsaRio.StatsAnalyzer.Radar;
using Xunit;
using static StatsAnalyzer.Tests.TestSupport;

namespace StatsAnalyzer.Tests
{
    // The radar connection window opened as the program opens it
    // (RadarConnectionManager.ConnectToRadar), a REMOTE row of the RemoteRadars table chosen in its port list and
    // its buttons pressed, against the radar stand-in (stubs/RadarSim) on 127.0.0.1 at a free port.
    [Collection("StatsDB")]
    public class RadarWindowTests : RadarWindowTestBase
    {
        [Fact]
        public void WindowListsPortsConnectsShowsTheRadarAndDisconnects()
        {
            WithRadar("SS300", port =>
            {
                SerialPortForm form = OpenWindow(port);
                // the tabs' strip shows below the menu
                TabControl tabs = C<TabControl>(form, "tabControl");
                Assert.True(form.PointToClient(tabs.PointToScreen(System.Drawing.Point.Empty)).Y >= C<MenuStrip>(form, "menuStripAdvanced").Bottom);
                // the port list, Connect and Erase Radar lie inside the window as it opens
                foreach (Control c in new[] { "SerialPortComboBox", "buttonThdConnect", "EraseRadarButton" }.Select(n => C<Control>(form, n)))
                    Assert.True(form.ClientRectangle.Contains(form.RectangleToClient(c.RectangleToScreen(c.ClientRectangle))), c.Name + " outside the window");
                string notConnected = C<Label>(form, "labelConnectionStatus").Text;
                string[] items = C<ComboBox>(form, "SerialPortComboBox").Items.Cast<object>().Select(i => i.ToString()).ToArray();
                Assert.Equal("Auto Detect Port", items[0]);
                Assert.True(Array.IndexOf(items, "REMOTE:Sim" + port + "(127.0.0.1)") > items.Count(i => i.StartsWith("COM")), string.Join(", ", items));

                Connect(form, port);
                Assert.Equal("000021BA81A2", C<Label>(form, "labelSerialId").Text);
                Assert.Contains(shown, m => m.Contains("TYPE=SS300"));
                Assert.Contains("127.0.0.1", C<Label>(form, "labelConnectedVia").Text);

                C<Button>(form, "buttonThdDisconnect").PerformClick();
                Assert.Null(((radarCommClassThd[])F(form, "connecteradar"))[0]);
                Assert.Equal(notConnected, C<Label>(form, "labelConnectionStatus").Text);
                Assert.True(C<Button>(form, "buttonThdConnect").Enabled);
            });
        }

        [Fact]
        public void StatsAreReadToADatFileAndOfferedForImport()
        {
            string dat = null;
            int listed = -1;
            WithRadar("SS300", port =>
            {
                SerialPortForm form = OpenWindow(port);
                Connect(form, port);
                C<Button>(form, "ReadDataButton").PerformClick();
                Assert.True(Pump(20000, () => listed >= 0), "no import offered");
                dat = form.GetSaveFilename();
            }, dlg =>
            {
                if (dlg is BulkImportDlg)
                {
                    listed = C<ListView>(dlg, "lvRecordSets").Items.Count;
                    C<Button>(dlg, "bnCancel").PerformClick();
                }
                else // the save dialog, with the name the window proposes
                    All(dlg).OfType<Button>().First(b => b.Text == "Save").PerformClick();
            });
            Assert.StartsWith(StatsAnalyzerConfig.DataDir, dat);
            Assert.Contains("RadarStats-000021BA81A2-", dat);
            Assert.Contains(shown, m => m.StartsWith("Import Stats: "));
            Assert.True(listed > 0);
            Assert.Equal(new RadarFile().BuildRecordSets(dat).Count, listed);
            Directory.Delete(StatsAnalyzerConfig.DataDir, true);
        }

        [Fact]
        public void EraseEmptiesTheRadarsStatsMemory()
        {
            string scratch = Path.GetTempFileName();
            WithRadar("SS300", port =>
            {
                SerialPortForm form = OpenWindow(port);
                Connect(form, port);
                C<Button>(form, "EraseRadarButton").PerformClick();
                Assert.Contains("Erase Done: The radar stats have been erased.", shown);
                var file = new RadarFile();
                file.OpenWrite(scratch);
                Assert.True(((radarCommClassThd[])F(form, "connecteradar"))[0].ReadStatsMemory(1, file, true, true));
                file.Close();
            });
            Assert.Empty(new RadarFile().BuildRecordSets(scratch));
            File.Delete(scratch);
        }

        [Fact]
        public void RadarClockIsSetToTheComputersTime()
        {
            WithRadar("SS300", port =>
            {
                SerialPortForm form = OpenWindow(port);
                Connect(form, port);
                Assert.Equal(System.Drawing.Color.Red, C<Label>(form, "labelRadarTime").ForeColor);
                C<Button>(form, "syncRadarClkToComputerButton").PerformClick();
                Assert.True(Pump(10000, () => C<Label>(form, "labelRadarTime").ForeColor == System.Drawing.Color.Black), "the clock is still off");
                Assert.InRange((DateTime.Now - (DateTime)F(form, "radarDTatConnect")).TotalSeconds, -5, 5);
            }, simOptions: " clock=-7200");
        }

        // The SS300 setup tab, as read from the radar, with ST changed and saved.
        [Fact]
        public void Ss300SetupIsReadAndAChangedValueIsSavedToTheRadar()
        {
            WithRadar("SS300", port =>
            {
                SerialPortForm form = OpenWindow(port);
                Connect(form, port);
                ClickTab(form, "tabPageSS300UI");
                SS300SetupUI setup = C<SS300SetupUI>(form, "sS300SetupUI1");
                Assert.True(C<TabControl>(setup, "tabControlRadarSetup").SelectedTab.Visible);
                NumericUpDown st = C<NumericUpDown>(setup, "numericUpDownST");
                Assert.Equal(100, st.Value);
                st.Value = 50;
                C<Button>(setup, "saveChangesButton").PerformClick();
                // ST asks for a reboot: answered Yes, the window resets the radar, reconnects and reads the setup again
                Assert.True(Pump(15000, () => shown.Count(m => m.StartsWith("Radar System Info")) == 2 && (bool)F(form, "generalRadarGUIInitDone")), "not reconnected");
                Assert.Contains(shown, m => m.Contains("Reboot Now?"));
                Assert.Equal(50, C<NumericUpDown>(setup, "numericUpDownST").Value);
            });
        }

        // Other doppler models (DR500): the general config tab, read when entered, with ST changed and saved.
        [Fact]
        public void GeneralConfigTabIsReadAndAChangedValueIsSavedToTheRadar()
        {
            WithRadar("DR500", port =>
            {
                // the tab's progress window opens as a child of the program's first form, the Dashboard (an MDI container)
                Assert.True(Application.OpenForms.Count == 0, "forms left open by an earlier test: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name)));
                new Form { IsMdiContainer = true }.Show();
                SerialPortForm form = OpenWindow(port);
                Connect(form, port, false);
                ClickTab(form, "tabGeneralRadarConfig");
                Assert.True(Pump(10000, () => (bool)F(form, "generalRadarGUIInitDone")), "the general config tab was not read");
                Assert.True(C<TabControl>(form, "tabControlRadarSetup").SelectedTab.Visible);
                // in the narrowed window each inner tab shows all its controls
                Assert.Empty(HiddenOnItsPages(C<TabPage>(form, "tabGeneralRadarConfig")));
                NumericUpDown st = C<NumericUpDown>(form, "numericUpDownST");
                Assert.Equal(100, st.Value);
                st.Value = 50;
                C<Button>(form, "buttonCfgSave").PerformClick();
                // ST asks for a reboot: answered Yes, the window resets the radar and reconnects
                Assert.True(Pump(15000, () => shown.Count(m => m.StartsWith("Radar System Info")) == 2), "not reconnected");
                Assert.Contains(shown, m => m.Contains("Reboot Now?"));
                short value = 0;
                Assert.Equal(RadarCommReqResult.OK, ((radarCommClassThd[])F(form, "connecteradar"))[0].getVar("ST", ref value));
                Assert.Equal(50, value);
            });
        }

        // Nothing listening (connection refused), and a host that accepts but never answers (time-out): the window
        // says no radar was found and offers Connect again.
        [Fact]
        public void NoRadarFoundWhenRefusedOrSilent()
        {
            var silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            foreach (int port in new[] { FreePort(), ((IPEndPoint)silent.LocalEndpoint).Port })
            {
                shown.Clear();
                OnSta(() =>
                {
                    SerialPortForm form = OpenWindow(port);
                    var ports = C<ComboBox>(form, "SerialPortComboBox");
                    ports.SelectedItem = ports.Items.Cast<object>().First(i => i.ToString() == "REMOTE:Sim" + port + "(127.0.0.1)");
                    C<Button>(form, "buttonThdConnect").PerformClick();
                    Assert.True(Pump(15000, () => C<Button>(form, "buttonThdConnect").Enabled), "still connecting");
                    Assert.Null(((radarCommClassThd[])F(form, "connecteradar"))[0]);
                    string status = C<Label>(form, "labelConnectionStatus").Text + ": ";
                    Assert.Contains(shown.ToArray(), m => m.StartsWith(status));
                });
            }
            silent.Stop();
        }

        // The radar gone (the stand-in stopped) and its link error shown, Sync Radar Clk To Computer says the
        // time was not set, and the window stays.
        [Fact]
        public void SyncAfterTheRadarWentAwaySaysTheTimeWasNotSet()
        {
            int port = FreePort();
            using (Process radar = StartSim("SS300 " + port))
            {
                OnSta(() =>
                {
                    SerialPortForm form = OpenWindow(port);
                    Connect(form, port);
                    radar.Kill();
                    Assert.True(Pump(15000, () => shown.Any(m => m.Contains("Remote has shutdown the connection"))), "no link error");
                    C<Button>(form, "syncRadarClkToComputerButton").PerformClick();
                    Assert.True(Pump(15000, () => shown.Contains(": Unable to set the radar time.")), "no message");
                    Assert.True(form.Visible);
                });
            }
        }
    }
}
