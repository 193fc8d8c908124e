using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using BelsaRio.Models;
using BelsaRio.StatsAnalyzer;
using Xunit;
using static StatsAnalyzer.Tests.TestSupport;

namespace StatsAnalyzer.Tests
{
    // The camera photo, the Debug tab's debug-file download and the radar's SPI/video recording
    // with the download of its files, through the radar window against the radar stand-in (stubs/RadarSim). The
    // program fetches the recordings from port 80 of the radar's address (127.0.0.1 here), where the stand-in's web
    // server (http=80) gives the files it holds; the tests read the same files there to compare.
    [Collection("StatsDB")]
    public class CameraTests : RadarWindowTestBase
    {
        private int logins;
        private string folder;
        private string word;

        private static byte[] FromRadar(string name)
        {
            return new WebClient().DownloadData("http://127.0.0.1/" + name);
        }

        // The dialogs as the user answers them: the radar's login, the diagnostics code word, the download folder.
        private void Answer(Form dlg)
        {
            if (LogIn(dlg))
                logins++;
            else if (All(dlg).Any(c => c.Name == "Diag"))
                EnterCodeWord(dlg, word);
            else
            {
                ((FolderBrowserDialog)dlg.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dlg)).SelectedPath = folder;
                All(dlg).OfType<Button>().First(b => b.Text == "OK").PerformClick();
            }
        }

        // The n-th login is done and the SpeedLane setup read after it.
        private bool LoggedIn(SerialPortForm form, int n)
        {
            return logins == n && C<TabPage>(form, "tabPageSpeedLaneUI").Enabled;
        }

        // Connects to the SpeedLane stand-in, logs in and opens the Debug tab with a code word.
        private SerialPortForm DebugTab(int port, string codeWord)
        {
            SerialPortForm form = OpenWindow(port);
            Connect(form, port, false);
            Assert.True(Pump(10000, () => LoggedIn(form, 1)), "no login");
            word = codeWord;
            C<ToolStripMenuItem>(form, "runAdvancedDiagToolStripMenuItem").PerformClick();
            Assert.Same(C<TabPage>(form, "tabPageDebug"), C<TabControl>(form, "tabControl").SelectedTab);
            return form;
        }

        [Fact]
        public void PhotoIsTakenSavedAndShown()
        {
            WithRadar("PD300", port =>
            {
                SerialPortForm form = OpenWindow(port);
                Connect(form, port, false);
                Assert.True(Pump(10000, () => C<TabControl>(form, "tabControl").TabPages.Contains(C<TabPage>(form, "tabPagePD300setup"))), "no PD300 setup tab");
                ClickTab(form, "tabPagePD300setup");
                Assert.True(Pump(10000, () => C<Button>(form, "buttonPhoto").CanSelect), "the setup tab was not read");
                C<Button>(form, "buttonPhoto").PerformClick();
                PhotoViewer viewer = null;
                Assert.True(Pump(5000, () => (viewer = Application.OpenForms.OfType<PhotoViewer>().SingleOrDefault()) != null), "no photo window");
                Assert.True(Pump(15000, () => C<Label>(viewer, "labelMsg").Text == "Transfer Complete."), C<Label>(viewer, "labelMsg").Text);
                string saved = Directory.GetFiles(StatsAnalyzerConfig.DataDir, "RadarPhoto-*.jpg").Single();
                Assert.Equal(FromRadar("photo1.jpg"), File.ReadAllBytes(saved));
                Assert.Equal(new System.Drawing.Size(320, 240), C<PhotoControl>(viewer, "photoCtrl").Image.Size);
            }, simOptions: " http=80");
            Directory.Delete(StatsAnalyzerConfig.DataDir, true);
        }

        [Fact]
        public void DebugFilesAreDownloadedToTheChosenFolder()
        {
            folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "debugfiles-" + Guid.NewGuid().ToString("N"))).FullName;
            WithRadar("SPEEDLANE", port =>
            {
                SerialPortForm form = DebugTab(port, "pkrecord");
                C<CheckBox>(form, "checkBoxDFCore").Checked = true;
                C<CheckBox>(form, "checkBoxDFSyslog").Checked = true;
                C<Button>(form, "GetDebugFilesButton").PerformClick();
                Assert.True(Pump(15000, () => shown.Any(m => m.EndsWith("Debug transfers complete"))), string.Join(" | ", shown));
                // the core (more than one block) as the radar holds it, the syslog as it was when asked for
                Assert.Equal(FromRadar("core"), File.ReadAllBytes(Path.Combine(folder, "core")));
                Assert.Contains("debug files: core syslog", File.ReadAllText(Path.Combine(folder, "syslog")));
            }, Answer, " http=80");
            Directory.Delete(folder, true);
        }

        // Two reconnects (10 s and 8 s waits) take longer than WithRadar's usual 25 s.
        [Fact]
        public void RecordingIsStartedStoppedAndItsFilesDownloaded()
        {
            folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "recording-" + Guid.NewGuid().ToString("N"))).FullName;
            WithRadar("SPEEDLANE", port =>
            {
                SerialPortForm form = DebugTab(port, "slrecord");
                C<TextBox>(form, "spiFileTextBox").Text = "/media/rec";
                C<TextBox>(form, "videoFileTextBox").Text = "/media/rec.mjpg";
                C<Button>(form, "buttonVideoRecord").PerformClick();
                // the window drops the link and connects again after 10 s
                Assert.True(Pump(30000, () => LoggedIn(form, 2)), "not reconnected");
                C<Button>(form, "buttonStopVideoRecord").PerformClick();
                Assert.True(Pump(30000, () => LoggedIn(form, 3) && C<Label>(form, "labelRecStatus").Text == "Ready"), "not reconnected after the download");
                Assert.DoesNotContain(shown, m => m.Contains("Unable to fetch"));
                string[] files = { "rec0", "rec1", "hvisorcfg", "radar0clutter", "radar1clutter", "tags0", "tags1", "radar0agc", "radar1agc", "accel.txt", "rec.mjpg" };
                Assert.Equal(files.OrderBy(f => f), Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f));
                foreach (string file in files)
                    Assert.Equal(FromRadar(file), File.ReadAllBytes(Path.Combine(folder, file)));
            }, Answer, " http=80", 90);
            Directory.Delete(folder, true);
        }
    }
}
