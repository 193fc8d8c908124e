using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using BelsaRio.DAL.Comm;
using BelsaRio.Models;
using BelsaRio.Models.Comm;
using BelsaRio.StatsAnalyzer;
using ChartRecorder;
using Xunit;
using static StatsAnalyzer.Tests.TestSupport;

namespace StatsAnalyzer.Tests
{
    // The radar connection window (SerialPortForm): lanes edited on the live target plot
    // reach the radar stand-in's variables; targets recorded from the live plot play back with their video
    // (VLCVideoViewer MAIN_Form), peak-plot and RTG debug windows; the Debug tab's Record Packets.
    [Collection("StatsDB")]
    public class PlaybackTests : RadarWindowTestBase
    {
        [Fact]
        public void LanesEditedOnTheLivePlotAreWrittenToTheRadar()
        {
            WithRadar("PD300", port =>
            {
                SerialPortForm form = OpenLivePlot(port);
                ChartRec chart = ((RangePlotControl)F(form, "chartTargetsRange")).ChartRange;
                Assert.True(Pump(5000, () => chart.GetLanes().Count == 6), "the plot shows no lanes");
                ((ToolStripMenuItem)F(chart, "mnuLaneEditLanes")).PerformClick();

                radarCommClassThd link = ((radarCommClassThd[])F(form, "connecteradar"))[0];
                short l1 = 0, l2 = 0;
                Assert.True(Pump(5000, () => link.getVar("L1", ref l1) == RadarCommReqResult.ACK && l1 == 0x160A), "L1 = " + l1.ToString("X4"));
                Assert.True(Pump(5000, () => link.getVar("L2", ref l2) == RadarCommReqResult.ACK && l2 == 0x2519), "L2 = " + l2.ToString("X4"));

                // A value that is no number typed into the plot's X-axis seconds box, then Enter: the box shows
                // the plot's width in seconds again, and a second Enter leaves the X range as it was.
                TextBox seconds = C<TextBox>(chart, "textBoxXAxisUserVal");
                string before = seconds.Text;
                seconds.Text = "abc";
                DashboardTests.Raise(seconds, "OnKeyPress", new KeyPressEventArgs('\r'));
                Assert.Equal(float.Parse(before), float.Parse(seconds.Text), 1);
                int left = chart.xleftextent;
                DashboardTests.Raise(seconds, "OnKeyPress", new KeyPressEventArgs('\r'));
                Assert.Equal(left, chart.xleftextent);
            }, dlg =>
            {
                // Edit Lane(s): lane 1 from 10 to 22 ft, lane 2 from 25 to 37 ft, then Save.
                NumericUpDown[] range = All(dlg).OfType<NumericUpDown>().ToArray();
                range[1].Value = 22; range[0].Value = 10; range[3].Value = 37; range[2].Value = 25;
                All(dlg).OfType<Button>().First(b => b.Text == "Save").PerformClick();
            });
        }

        // The Advanced menu's code word for the recording controls (pdrecord), then the file dialog answered with a file.
        static Action<Form> RecordingDialogs(Func<string> file) => dlg =>
        {
            if (!dlg.GetType().FullName.Contains("DialogForm"))
            {
                EnterCodeWord(dlg, "pdrecord");
                return;
            }
            All(dlg).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && !c.Text.Contains("(*.")).Text = file();
            All(dlg).OfType<Button>().First(b => b.Text == "Open").PerformClick();
        };

        [Fact]
        public void RecordedTargetsPlayBackWithTheirVideoPeakAndDebugWindows()
        {
            string tag = Guid.NewGuid().ToString("N"), temp = Path.GetTempPath();
            string video = Path.Combine(temp, tag + ".mp4"), peaks = Path.Combine(temp, tag + ".pk"), debug = Path.Combine(temp, tag + ".dbg");
            Process.Start(new ProcessStartInfo("ffmpeg", "-v error -y -f lavfi -i testsrc=size=320x240:rate=10 -t 3 " + video) { UseShellExecute = false }).WaitForExit();
            // Per radar packet a real and a filtered peak record; a debug record (type 26) each 10 packets,
            // two for cycle 10 (the radar logged twice in that cycle).
            using (var w = new BinaryWriter(File.Create(peaks)))
                for (int n = 1; n <= 320; n++)
                    foreach (byte type in new byte[] { 1, 2 })
                        w.Write(new byte[] { type, 6, 0x80, 0x07, 40, 0 });
            using (var w = new BinaryWriter(File.Create(debug)))
                foreach (ulong n in new ulong[] { 10 }.Concat(Enumerable.Range(1, 30).Select(i => (ulong)i * 10)))
                {
                    byte[] text = System.Text.Encoding.ASCII.GetBytes("one target\n");
                    w.Write((byte)26); w.Write((ushort)(11 + text.Length)); w.Write(n); w.Write(text);
                }
            string rtg = null, fileToOpen = null;
            BelsaRio.Models.StatsAnalyzerConfig.LibVLCFolder = temp;   // the video viewer's library folder setting
            WithRadar("PD300", port =>
            {
                SerialPortForm form = OpenLivePlot(port);
                // The recording controls (code word pdrecord), the slow pump rate, then the video the recording names.
                C<ToolStripMenuItem>(form, "runAdvancedDiagToolStripMenuItem").PerformClick();
                C<TextBox>(form, "textBoxPacketPumpRateMS").Text = "100";
                fileToOpen = video;
                C<ToolStripMenuItem>(form, "loadVideoFileToolStripMenuItem").PerformClick();
                var plot = C<RangePlotControl>(form, "chartTargetsRange");
                var rec = C<RecAndPlaybackVideoClass>(form, "recplayback");
                // No control names the peak and debug files: they go into the recording as config lines here.
                rtg = RecordLive(form, Pump, out int packets, () =>
                {
                    rec.SaveConfigVarToFile("PEAKS0_FILENAME=" + Path.GetFileName(peaks));
                    rec.SaveConfigVarToFile("DEBUG0_FILENAME=" + Path.GetFileName(debug));
                });

                // Disconnect (on the connection tab), then Advanced > playback > Load target file.
                ClickTab(form, "tabConnection");
                C<Button>(form, "buttonThdDisconnect").PerformClick();
                fileToOpen = rtg;
                C<ToolStripMenuItem>(form, "loadTargetFileToolStripMenuItem").PerformClick();
                Assert.True(Pump(60000, () => plot.LastStreamPacketCount == packets), "played " + plot.LastStreamPacketCount + " of " + packets);
                Assert.True(plot.CompleteTargetsInFile[0].numtgts > 0);
                Assert.True(((PlotPeaks)F(rec, "peaks0")).Visible);
                var text = (TextBox)F(F(rec, "RTGDebug0"), "textboxRTGDebug");
                Assert.True(Pump(2000, () => text.Text.Contains("Cycle: 10")), text.Text);
                // The window moves on past the second record of cycle 10 to the later ones.
                Assert.True(Pump(2000, () => text.Text.Contains("Cycle: 20")), text.Text);

                // The video is cued back to its start at the end of the data; a frame step and two clicks measure it.
                var viewer = (VLCVideoViewer.MAIN_Form)F(rec, "videofrm");
                var player = (Vlc.DotNet.Forms.VlcControl)F(viewer, "Player");
                Assert.True(Pump(2000, () => player.Time == 0 && !player.IsPlaying));
                double mph = 0;
                rec.speedAssigned += (ts, rdr, speed) => mph = speed;
                rec.InitMPHmeasure(40, 16, 0, 1, 1, 48, 0);
                MethodInfo mouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
                mouseDown.Invoke(player, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 50, 100, 0) });
                ((Button)F(viewer, "btnNextFrame")).PerformClick();
                Assert.Equal(100, player.Time);
                mouseDown.Invoke(player, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 150, 100, 0) });
                Assert.True(mph > 0);
                RecAndPlaybackVideoClass.videoRefData measured = rec.videoRefMPHList.Single();
                Assert.Equal(new[] { 50, 150 }, new[] { measured.X1, measured.X2 });
            }, RecordingDialogs(() => fileToOpen), "", 120);
            foreach (string f in new[] { video, peaks, debug, rtg })
                File.Delete(f);
        }

        // A peak capture shorter than the recording, its last record of another type: the playback still runs to its end.
        [Fact]
        public void PlaybackRunsOnPastTheEndOfItsPeakCapture()
        {
            string peaks = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pk"), rtg = null;
            using (var w = new BinaryWriter(File.Create(peaks)))
            {
                for (int n = 1; n <= 20; n++)
                    foreach (byte type in new byte[] { 1, 2 })
                        w.Write(new byte[] { type, 6, 0x80, 0x07, 40, 0 });
                w.Write(new byte[] { 5, 4, 0, 0 });
            }
            WithRadar("PD300", port =>
            {
                SerialPortForm form = OpenLivePlot(port);
                C<ToolStripMenuItem>(form, "runAdvancedDiagToolStripMenuItem").PerformClick();
                C<TextBox>(form, "textBoxPacketPumpRateMS").Text = "100";
                var plot = C<RangePlotControl>(form, "chartTargetsRange");
                var rec = C<RecAndPlaybackVideoClass>(form, "recplayback");
                rtg = RecordLive(form, Pump, out int packets, () => rec.SaveConfigVarToFile("PEAKS0_FILENAME=" + Path.GetFileName(peaks)));
                ClickTab(form, "tabConnection");
                C<Button>(form, "buttonThdDisconnect").PerformClick();
                C<ToolStripMenuItem>(form, "loadTargetFileToolStripMenuItem").PerformClick();
                Assert.True(Pump(60000, () => plot.LastStreamPacketCount == packets), "played " + plot.LastStreamPacketCount + " of " + packets);
                // The peak window's plot moves on by one with each packet it has drawn.
                var peakPlot = (ChartRec)F(F(rec, "peaks0"), "chartRec");
                Assert.True(Pump(5000, () => peakPlot.xrightextent == packets), "the peak window drew " + peakPlot.xrightextent + " of " + packets);
            }, RecordingDialogs(() => rtg), "", 120);
            File.Delete(peaks);
            File.Delete(rtg);
        }

        // A recording whose last target jumps from 20 ft to 300 ft, past the top of the plot. With the plot's X range
        // narrowed to a tenth of a second, the segment of the jump is drawn from the target up to the plot's top edge.
        [Fact]
        public void ATargetLeavingThePlotIsDrawnUpToItsEdge()
        {
            string rtg = null;
            WithRadar("PD300", port =>
            {
                SerialPortForm form = OpenLivePlot(port);
                C<ToolStripMenuItem>(form, "runAdvancedDiagToolStripMenuItem").PerformClick();
                C<TextBox>(form, "textBoxPacketPumpRateMS").Text = "100";
                var plot = C<RangePlotControl>(form, "chartTargetsRange");
                rtg = RecordLive(form, Pump, out int packets);
                // 40 packets more, each with target 77 (id, age, range in 1/120 ft as RNGRES 100 gives, speed, mag with its valid bit, miss).
                using (var w = new BinaryWriter(File.Open(rtg, FileMode.Append)))
                    for (int age = 1; age <= 40; age++)
                    {
                        w.Write((byte)1); w.Write(77); w.Write(age); w.Write(age <= 32 ? 2400 : 36000);
                        w.Write((short)640); w.Write(unchecked((short)0x8040)); w.Write(0);
                    }
                ClickTab(form, "tabConnection");
                C<Button>(form, "buttonThdDisconnect").PerformClick();
                C<ToolStripMenuItem>(form, "loadTargetFileToolStripMenuItem").PerformClick();
                Assert.True(Pump(60000, () => plot.LastStreamPacketCount == packets + 40), "played " + plot.LastStreamPacketCount + " of " + (packets + 40));

                ChartRec chart = plot.ChartRange;
                TextBox seconds = C<TextBox>(chart, "textBoxXAxisUserVal");
                seconds.Text = "0.1";
                DashboardTests.Raise(seconds, "OnKeyPress", new KeyPressEventArgs('\r'));
                PictureBox paper = C<PictureBox>(chart, "Paper");
                var shown = new System.Drawing.Bitmap(paper.Width, paper.Height);
                paper.DrawToBitmap(shown, new System.Drawing.Rectangle(System.Drawing.Point.Empty, paper.Size));
                // Where a packet and a range fall on the plot.
                int right = chart.xrightextent, left = chart.xleftextent;
                float yMax = C<float>(chart, "yMax"), yMin = C<float>(chart, "yMin");
                Func<double, int> x = ago => (int)(paper.Width - ago * paper.Width / (right - left));
                int at20 = (int)((yMax - 20) * paper.Height / (yMax - yMin));
                // The target's own colours: those on its line at 20 ft (between 12 and 11 packets ago) and nowhere else in that column.
                Func<int, IEnumerable<int>, HashSet<int>> colours = (col, rows) => new HashSet<int>(rows.Select(r => shown.GetPixel(col, r).ToArgb()));
                HashSet<int> line = colours(x(11.5), Enumerable.Range(at20 - 2, 5));
                line.ExceptWith(colours(x(11.5), Enumerable.Range(0, paper.Height).Where(r => Math.Abs(r - at20) > 3)));
                Assert.NotEmpty(line);
                // Between the last packet at 20 ft (8 packets ago) and the first at 300 ft, above the target: its line.
                Assert.True(colours(x(7.5), Enumerable.Range(2, at20 - 6)).Overlaps(line), "no line up to the top edge");
            }, RecordingDialogs(() => rtg), "", 120);
            File.Delete(rtg);
        }

        // Playback with the program as the user starts it: Program.Main's own loop ticks the timers of the
        // live plot and its recording. The test clicks on the program's thread as the user would, and only waits and reads.
        [Fact]
        public void TheProgramAsStartedPlotsAndRecordsTheLiveTargets()
        {
            WithProgramMain("PD300", PlotAndRecordFromTheDashboard);
        }

        // Program.Main started as the README does, with the stand-in for the model; the steps run in its domain.
        private void WithProgramMain(string model, CrossAppDomainDelegate steps)
        {
            string oldDbFolder = StatsAnalyzerConfig.DBFolder;
            WithRadar(model, port => DashboardTests.RunProgramMain(true, steps, port), run: body => body());
            StatsAnalyzerConfig.DBFolder = oldDbFolder;
        }

        // In the program's domain once its Dashboard shows, the diagnostics' code word answered: the radar window that
        // the Dashboard's Connect To Radar opens, opened (and connected to the stand-in's row) as open does.
        private static SerialPortForm FromTheDashboard(string codeWord, Func<int, Action, SerialPortForm> open)
        {
            int port = (int)AppDomain.CurrentDomain.GetData("port");
            Dashboard dashboard = Application.OpenForms.OfType<Dashboard>().Single();
            dashboard.Invoke(new Action(() => AnswerDialogs(dlg => EnterCodeWord(dlg, codeWord), new List<string>())));
            return open(port, () => dashboard.Invoke(new Action(() => DashboardTests.ClickRibbon(dashboard, "connectToRadarBarButtonItem"))));
        }

        // Connect To Radar, the stand-in's row, the live plot, then the recording controls (code word pdrecord) record.
        private static void PlotAndRecordFromTheDashboard()
        {
            SerialPortForm form = FromTheDashboard("pdrecord", (port, click) => OpenLivePlot(port, click, Wait));
            form.Invoke(new Action(C<ToolStripMenuItem>(form, "runAdvancedDiagToolStripMenuItem").PerformClick));
            File.Delete(RecordLive(form, Wait, out _));
            form.Invoke(new Action(form.Close));
        }

        // Start Recording on the live plot's tab (then the steps given), Stop once the plot has streamed 100 packets more
        // and completed a target; the recording, which holds targets, and its packets.
        private static string RecordLive(SerialPortForm form, Func<int, Func<bool>, bool> wait, out int packets, Action recording = null)
        {
            var plot = C<RangePlotControl>(form, "chartTargetsRange");
            var record = C<CheckBox>(form, "checkBoxStartStopTargetRecFile");
            string rtg = null;
            form.Invoke(new Action(() => { record.Checked = true; rtg = C<RecAndPlaybackVideoClass>(form, "recplayback").saveFilename; recording?.Invoke(); }));
            uint from = plot.LastStreamPacketCount;
            Assert.True(wait(20000, () => plot.LastStreamPacketCount > from + 100 && plot.LiveCompleteTargets[0].numtgts > 0), "streamed " + plot.LastStreamPacketCount);
            // Stop: the file is closed, then shown in Explorer (the stand-in beside the program).
            form.Invoke(new Action(() => record.Checked = false));
            packets = RecordedPackets(rtg);
            return rtg;
        }

        // After the config lines (a space first), a record per packet: a byte with the number of targets, the targets.
        private static int RecordedPackets(string rtg)
        {
            byte[] bytes = File.ReadAllBytes(rtg);
            int targets = 0, packets = 0;
            for (int i = 0; i < bytes.Length; )
                if (bytes[i] == ' ')
                    i = Array.IndexOf(bytes, (byte)'\n', i) + 1;
                else
                {
                    packets++;
                    targets += bytes[i] & 15;
                    i += 1 + (bytes[i] & 15) * Marshal.SizeOf(typeof(REMOTETARGET));
                }
            Assert.True(packets > 100 && targets > 0, packets + " packets, " + targets + " targets");
            return packets;
        }

        // Record Packets on the Debug tab (code word pkrecord) of a BikeTrack, Program.Main's loop ticking the
        // recording's timer: the tab counts the packets, and the file holds the BikeTrack's header and its targets.
        [Fact]
        public void TheProgramAsStartedRecordsABikeTracksPackets()
        {
            WithProgramMain("BIKETRACK", RecordPacketsFromTheDashboard);
        }

        private static void RecordPacketsFromTheDashboard()
        {
            SerialPortForm form = FromTheDashboard("pkrecord", (port, click) =>
            {
                SerialPortForm window = OpenWindow(port, click);
                Connect(window, port, false, Wait);
                return window;
            });
            Assert.True(Wait(10000, () => (bool)F(C<BikeTrackerUI>(form, "bikeTrackerUI1"), "_initDone")), "the setup tab was not read");
            form.Invoke(new Action(C<ToolStripMenuItem>(form, "runAdvancedDiagToolStripMenuItem").PerformClick));
            Button record = C<Button>(form, "buttonRecordBikeTrackerPackets");
            Label count = C<Label>(form, "labelBikeTrackPacketNum");
            form.Invoke(new Action(record.PerformClick));
            Assert.True(Wait(20000, () => int.TryParse(count.Text, out int n) && n > 100), "counted " + count.Text);
            form.Invoke(new Action(record.PerformClick));
            Assert.Equal("Record Packets", record.Text);
            string rtg = (string)F(form, "pkfilename");
            string header = File.ReadAllText(rtg).Substring(0, 200);
            Assert.Contains(" TYPE=BIKETRACK", header);
            Assert.Contains(" SD=0\r\n", header);
            Assert.Contains(" UR=", header);
            Assert.True(RecordedPackets(rtg) >= int.Parse(count.Text));
            form.Invoke(new Action(form.Close));
        }
    }
}
