using System;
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
    // The PD300 and DC310 setup tabs of the radar connection window, read from and saved to the
    // radar stand-in (stubs/RadarSim; its DC310 has a cell modem, a fuel gauge and Bluetooth: stubs/RadarSim/Modem.cs).
    [Collection("StatsDB")]
    public class PdDcSetupTests : RadarWindowTestBase
    {
        // What the stand-in holds now, asked over the window's own link (-1 while it is not connected).
        static int OnRadar(SerialPortForm form, string name)
        {
            short v = 0;
            radarCommClassThd radar = ((radarCommClassThd[])F(form, "connecteradar"))[0];
            return radar != null && radar.getVar(name, ref v) == RadarConstants.RDR_ACK ? v : -1;
        }

        static void ConnectDc310(SerialPortForm form, int port)
        {
            Connect(form, port, false);
            Assert.True(Pump(10000, () => C<ComboBox>(form, "comboBoxDC300units").Items.Count > 0), "the DC310 setup was not read");
            ClickTab(form, "tabPageDC300Setup");
        }

        // PD300 setup tab: read on connecting; a changed sensitivity is put back by Discard, then saved to the radar.
        [Fact]
        public void Pd300SetupIsReadDiscardedAndSavedToTheRadar()
        {
            WithRadar("PD300", port =>
            {
                SerialPortForm form = OpenWindow(port);
                Connect(form, port, false);
                NumericUpDown st = C<NumericUpDown>(form, "numericUpDownPD300ST");
                Assert.True(Pump(10000, () => ((TabPage)F(form, "tabPagePD300setup")).Enabled && st.Value == 99), "the PD300 setup was not read");
                ClickTab(form, "tabPagePD300setup");
                st.Value = 50;
                C<Button>(form, "buttonPD300setupDiscard").PerformClick();
                Assert.True(Pump(10000, () => st.Value == 99), "not discarded");
                st.Value = 60;
                Assert.Equal(60, C<TrackBar>(form, "trackBarPD300ST").Value);
                // the write goes on in its own thread: its progress window closes when it ends
                Written(form, "radarpd300", C<Button>(form, "buttonPD300SetupSave").PerformClick);
                Assert.True(Pump(15000, () => OnRadar(form, "ST") == 60), "ST not saved; shown: " + string.Join(" | ", shown));
            });
        }

        // DC310 setup tab: units changed and saved; voltage/temperature read; the battery icon shows the radar's charge
        // and opens its chart.
        [Fact]
        public void Dc310SetupIsSavedAndItsBatteryAndVTAreRead()
        {
            WithRadar("DC310", port =>
            {
                SerialPortForm form = OpenWindow(port);
                ConnectDc310(form, port);
                ComboBox units = C<ComboBox>(form, "comboBoxDC300units");
                Assert.Equal(0, units.SelectedIndex);
                units.SelectedIndex = 1;
                C<Button>(form, "buttonDC300Save").PerformClick();
                Assert.True(Pump(10000, () => OnRadar(form, "UN") == 1), "UN not saved; shown: " + string.Join(" | ", shown));

                C<TabControl>(form, "tabControlDC300").SelectedTab = C<TabPage>(form, "tabPage2");
                C<Button>(form, "buttonDC300ReadVT").PerformClick();
                Assert.True(Pump(5000, () => C<Label>(form, "labelDC300V").Text == "12.0V"), "no V/T");
                Assert.Equal("23C", C<Label>(form, "labelDC300T").Text);

                ClickTab(form, "tabConnection");
                Assert.True(Pump(5000, () => C<Label>(form, "batpct").Text == "60%"), "no battery level");
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(C<PictureBox>(form, "pixboxBattery"), new object[] { EventArgs.Empty });
                var chart = C<DC300BatteryChargeChart>(form, "chargeChartFrm");
                Assert.True(chart.Visible);
                Assert.Equal("60.0% (1800 of 3000 mAh)", C<dotnetCHARTING.WinForms.Chart>(chart, "chart").Title);
            });
        }

        // DC310 Bluetooth PIN: checked (none asked), set to 1234, checked again from the radar.
        [Fact]
        public void Dc310BluetoothPinIsUpdated()
        {
            WithRadar("DC310", port =>
            {
                SerialPortForm form = OpenWindow(port);
                ConnectDc310(form, port);
                BluetoothPinUI pin = C<BluetoothPinUI>(form, "bluetoothPinUITracker");
                Assert.True(C<GroupBox>(form, "groupBoxBTpinDC300").Visible);
                C<Button>(pin, "buttonCheck").PerformClick();
                Assert.True(C<RadioButton>(pin, "rbPinDisabled").Checked);
                C<RadioButton>(pin, "rbPinEnabled").Checked = true;
                C<TextBox>(pin, "textBoxNewPin").Text = "1234";
                C<Button>(pin, "buttonUpdatePin").PerformClick();
                Assert.Contains(shown, m => m.StartsWith("Notice: Bluetooth PIN changed."));
                C<TextBox>(pin, "textBoxNewPin").Text = "";
                C<Button>(pin, "buttonCheck").PerformClick();
                Assert.True(C<RadioButton>(pin, "rbPinEnabled").Checked);
                Assert.Equal("1234", C<TextBox>(pin, "textBoxNewPin").Text);
            });
        }

        // DC310 cell modem: over the stand-in's TCP link the modem tab is locked (remote); set up as for a local
        // serial link (which the stand-in does not serve), the APN is set and read back by AT commands and another cell
        // mode is applied.
        [Fact]
        public void Dc310ModemApnAndCellModeAreSet()
        {
            int port = FreePort();
            using (var radar = StartSim("DC310 " + port))
            {
                try
                {
                    OnSta(() =>
                    {
                        SerialPortForm form = OpenWindow(port);
                        ConnectDc310(form, port);
                        TrackerModemUI modem = C<TrackerModemUI>(form, "trackerModemUI1");
                        C<TabControl>(form, "tabControlDC300").SelectedTab = C<TabPage>(form, "tabPageTrackerModem");
                        Assert.True(C<Label>(modem, "labelMessage").Visible);
                        C<TabControl>(modem, "tabControl1").SelectedTab = C<TabPage>(modem, "tabPage2");
                        modem.InitGUI((radar_dc300)F(form, "dc300"), false);

                        // editing, with the modem in its diagnostics mode (as the stand-in starts), reads the APN
                        C<RadioButton>(modem, "rbEditMdmCfg").Checked = true;
                        TextBox output = C<TextBox>(modem, "textBoxCmdOutput");
                        Assert.True(Pump(10000, () => output.Text.Contains("+CGDCONT: 1,\"IP\",\"\"") && modem.Cursor == Cursors.Default), "APN not read: " + output.Text);

                        // the APN set and saved, and read back
                        TextBox apn = C<TextBox>(modem, "tbAPN");
                        apn.Text = "apn.example";
                        C<Button>(modem, "btnSetAPN").PerformClick();
                        Assert.True(Pump(10000, () => output.Text.Contains("AT&W0") && modem.Cursor == Cursors.Default), "APN not set: " + output.Text);
                        C<RadioButton>(modem, "rbLockMdmCfg").Checked = true;
                        apn.Text = "";
                        C<RadioButton>(modem, "rbEditMdmCfg").Checked = true;
                        Assert.True(Pump(10000, () => apn.Text == "apn.example"), "APN not read back: " + output.Text);

                        ComboBox mode = C<ComboBox>(modem, "cbModemMode");
                        Assert.Equal(3, mode.SelectedIndex);
                        mode.SelectedIndex = 2;
                        C<Button>(modem, "btnSetCellMode").PerformClick();
                        Assert.Equal(2, OnRadar(form, "CL") & 3);
                    }, null, 60);
                }
                finally
                {
                    radar.Kill();
                }
            }
        }
    }
}
