/*
 * Runs the program's radar communication class against a simulator process over loopback TCP.
 * RadarSim starts the simulator for one model and waits until it listens. Connect opens a
 * radarCommClassThd to it with one-second timeouts, and each test disconnects in finally before
 * Dispose kills the simulator. For the fault test, a Relay sits in between: it passes requests on
 * unchanged and passes, corrupts or discards replies according to Replies, which the test switches
 * between requests.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BelsaRio.DAL.Comm;
using BelsaRio.Models;
using BelsaRio.Models.Comm;
using BelsaRio.StatsAnalyzer.Data;
using Xunit;
using static StatsAnalyzer.Tests.TestSupport;

namespace StatsAnalyzer.Tests
{
    // The program's radarCommClassThd over TCP against the radar stand-in (stubs/RadarSim,
    // built with this project; its path is written beside the tests), started on 127.0.0.1 at a free port.
    public class RadarTcpTests
    {
        private sealed class RadarSim : IDisposable
        {
            public readonly int Port = FreePort();
            private readonly Process process;

            public RadarSim(string model)
            {
                // RadarSim.path, in the test output folder, holds the simulator's path on one
                // line.
                string exe = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RadarSim.path")).Trim();
                // The simulator runs under mono with the model name and port as arguments; stdout
                // is redirected so the readiness line can be watched.
                process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + model + " " + Port) { UseShellExecute = false, RedirectStandardOutput = true });
                var listening = new ManualResetEventSlim();
                process.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.Contains("listening")) listening.Set(); };
                process.BeginOutputReadLine();
                // Waits up to 30 seconds for a stdout line containing "listening", so Connect
                // never runs before the port is open.
                Assert.True(listening.Wait(30000), "RadarSim did not start");
            }

            public void Dispose()
            {
                // After the kill, waits up to five seconds for the process to exit, so the next
                // test can start its own simulator.
                process.Kill();
                process.WaitForExit(5000);
            }
        }

        // Passes the stand-in's replies on, spoils their CRC, or drops them.
        private sealed class Relay : IDisposable
        {
            public enum Mode { Pass, BadCrc, Drop }
            /// <summary>
            /// Volatile because the test thread sets it while the reply pump thread reads it on
            /// every read.
            /// </summary>
            public volatile Mode Replies = Mode.Pass;
            public readonly int Port = FreePort();
            private readonly TcpListener listener;
            private TcpClient program, radar;

            public Relay(int radarPort)
            {
                listener = new TcpListener(IPAddress.Loopback, Port);
                listener.Start();
                // Only one connection is accepted, the program's. The relay dials the simulator
                // only after that, so both links exist before either pump starts.
                new Thread(() =>
                {
                    program = listener.AcceptTcpClient();
                    radar = new TcpClient("127.0.0.1", radarPort);
                    // Requests flow from program to radar untouched on their own thread, while
                    // replies are pumped on this one.
                    new Thread(() => Pump(program.GetStream(), radar.GetStream(), false)) { IsBackground = true }.Start();
                    Pump(radar.GetStream(), program.GetStream(), true);
                }) { IsBackground = true }.Start();
            }

            private void Pump(Stream from, Stream to, bool replies)
            {
                // buf[0] may hold one byte carried over from the previous read, which is why each
                // read starts at offset held.
                var buf = new byte[70000];
                int held = 0, n;
                try
                {
                    while ((n = from.Read(buf, held, buf.Length - held)) > 0)
                    {
                        // n now counts the carried byte too, so buf[0 .. n) is the data to handle.
                        n += held;
                        if (replies && Replies == Mode.Drop)
                        {
                            // Drop discards everything, including a carried byte, so the program
                            // gets no reply and times out.
                            held = 0;
                            continue;
                        }
                        // Flipping bit 0 of 0xFB or 0xFD would give 0xFA or 0xFC and change the
                        // frame's markers. For these three values bit 4 is flipped instead; any
                        // other byte gets bit 0 flipped.
                        if (replies && Replies == Mode.BadCrc)
                        {
                            // the CRC's high byte just before each end marker (an escaped one is left alone)
                            for (int i = 1; i < n; i++)
                                if (buf[i] == 0xFC && (i < 2 || buf[i - 2] != 0xFA))
                                    buf[i - 1] ^= (byte)(new[] { 0xF2, 0xFB, 0xFD }.Contains(buf[i - 1]) ? 0x10 : 0x01);
                        }
                        // a trailing byte waits for the next read, so a marker split across reads is still seen
                        held = replies && buf[n - 1] != 0xFC ? 1 : 0;
                        // Suppose a reply arrives split as [..., crc high] and [0xFC]. The crc
                        // byte is held back and moved to buf[0] below, and the next read lands at
                        // buf[1], so the scan sees the pair together. A chunk ending in 0xFC holds
                        // nothing back.
                        to.Write(buf, 0, n - held);
                        // When held is 1, this moves the kept last byte to the front. When held is
                        // 0, the copy has no effect because the next read overwrites buf[0].
                        buf[0] = buf[n - 1];
                    }
                }
                catch (IOException)
                {
                }
            }

            public void Dispose()
            {
                listener.Stop();
                // Null checks are needed because Dispose can run before the accept thread has
                // connected either side.
                program?.Close();
                radar?.Close();
            }
        }

        private static radarCommClassThd Connect(int port)
        {
            // The connection goes to IPaddr and portnum with serial connect turned off. The 1000
            // ms ReadTimeout is also the bound the silence test checks its elapsed time against.
            var comm = new radarCommClassThd(new RadarResources()) { PortName = "REMOTE", IPaddr = "127.0.0.1", portnum = port, ReadTimeout = 1000, WriteTimeout = 1000, DoSerialConnect = false };
            comm.Connect();
            Assert.True(comm.IsOpen);
            return comm;
        }

        private static void Disconnect(radarCommClassThd comm)
        {
            comm.endnow = true;
            comm.Disconnect();
        }

        [Theory]
        [InlineData("SS300", radarTypeEnum.SS300)]
        [InlineData("PD420", radarTypeEnum.PD420)]
        public void ConnectReadsInfoAndVariablesAndWritesAVariable(string model, radarTypeEnum type)
        {
            using (var sim = new RadarSim(model))
            {
                var comm = Connect(sim.Port);
                try
                {
                    Assert.Equal(type, comm.radarType);
                    // The serial id read at connect has 12 characters, the same length as the
                    // serial string the import tests pass.
                    Assert.Equal(12, comm.radarSerialId.Length);
                    // the connection window makes the PD family's class itself, the others through the factory
                    var radar = type == radarTypeEnum.PD420 ? new radar_pd400(comm) : (radar_generic)init_radar_generic.GetNewRadarInterfaceObject(comm);
                    Assert.True(radar.filldata(out string error), error);
                    string[] names = radar.getConfigVarNames();
                    Assert.Contains("ST", names);

                    short value = 0;
                    // ST is written, then read back through getVar to show the write reached the
                    // simulator; an unknown name then gives NOT_FOUND rather than a timeout.
                    Assert.Equal(RadarCommReqResult.OK, comm.setVar("ST", 5));
                    Assert.Equal(RadarCommReqResult.OK, comm.getVar("ST", ref value));
                    Assert.Equal(5, value);
                    Assert.Equal(RadarCommReqResult.NOT_FOUND, comm.getVar("Z9", ref value));
                }
                finally
                {
                    Disconnect(comm);
                }
            }
        }

        [Fact]
        public void StatsPagesReadToADatFileThatRadarFileReadsThenClockAndErase()
        {
            using (var sim = new RadarSim("SS300"))
            {
                var comm = Connect(sim.Port);
                string dat = Path.Combine(Path.GetTempPath(), "radar-" + Guid.NewGuid().ToString("N") + ".dat");
                try
                {
                    var rfile = new RadarFile();
                    Assert.True(rfile.OpenWrite(dat));
                    // Reads the simulator's stats memory PagesPerRead pages at a time into the
                    // open file; Close finishes the file before it is parsed.
                    Assert.True(comm.ReadStatsMemory(StatsAnalyzerConfig.PagesPerRead, rfile, true, true));
                    rfile.Close();
                    // The file holds only whole 264-byte pages, the size DatFiles.Page builds.
                    Assert.Equal(0, new FileInfo(dat).Length % 264);

                    var sets = new RadarFile().BuildRecordSets(dat);
                    var recs = sets.SelectMany(s => s.Records).ToList();
                    Assert.Contains(recs, r => r.recid == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH && r.reclist.Count > 0);
                    // The records read span more than one day.
                    Assert.True(recs.Max(r => r.enddt) - recs.Min(r => r.startdt) > TimeSpan.FromDays(1));

                    Assert.True(comm.SetTime());
                    Assert.True(comm.RadarDateTime(out DateTime clock, true));
                    // SetTime sets the radar's clock, and the clock read back must be within a
                    // minute of the local time.
                    Assert.InRange(clock, DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));

                    Assert.True(comm.EraseRadarDataMemory());
                    var empty = new RadarFile();
                    empty.OpenWrite(dat);
                    comm.ReadStatsMemory(StatsAnalyzerConfig.PagesPerRead, empty, true, true);
                    empty.Close();
                    // After the erase, a second read yields no record sets.
                    Assert.Empty(new RadarFile().BuildRecordSets(dat));
                }
                finally
                {
                    Disconnect(comm);
                    File.Delete(dat);
                }
            }
        }

        [Fact]
        public void BadCrcAndSilenceEachFailTheRequestAndTheLinkRecovers()
        {
            using (var sim = new RadarSim("SS300"))
            using (var relay = new Relay(sim.Port))
            {
                var comm = Connect(relay.Port);
                try
                {
                    short value = 0;
                    relay.Replies = Relay.Mode.BadCrc;
                    // Each bad-CRC reply counts as bad data, and after three retries the request
                    // gives up as TIMEOUT. None of them counts as no data.
                    Assert.Equal(RadarCommReqResult.TIMEOUT, comm.getVar("ST", ref value));
                    Assert.Equal(3, comm.DiagNumRetriesBadData);
                    Assert.Equal(0, comm.DiagNumRetriesNoData);

                    relay.Replies = Relay.Mode.Drop;
                    var watch = Stopwatch.StartNew();
                    Assert.Equal(RadarCommReqResult.TIMEOUT, comm.getVar("ST", ref value));
                    // With no reply, the request waits at least the 1000 ms ReadTimeout. The
                    // bad-data count stays at 3, carried over from the first request, and no-data
                    // retries now appear.
                    Assert.True(watch.ElapsedMilliseconds >= comm.ReadTimeout);
                    Assert.Equal(3, comm.DiagNumRetriesBadData);
                    Assert.True(comm.DiagNumRetriesNoData > 0);

                    relay.Replies = Relay.Mode.Pass;
                    // Once replies pass again, the same connection answers OK without
                    // reconnecting.
                    Assert.Equal(RadarCommReqResult.OK, comm.getVar("ST", ref value));
                }
                finally
                {
                    Disconnect(comm);
                }
            }
        }
    }
}
