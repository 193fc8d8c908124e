// Radar stand-in, camera and radar files: what GenericRadarClass and FileServ send for the camera, the
// SPI/video recording and the debug files, answered from the state the stand-in keeps, and the files it makes.
// - Snapshot [86, 1, size, compression]: status 0, then the photo (a JPEG it draws) as MSG_FILECHUNK frames
//   [87, chunk no, bytes...] and an empty [87, n] at the end, as radar_generic.GetNextImgChunk reads them.
// - [255, app(4), 86, op, ...]: camera on/off/ring (status 0); record start (SPI name at 7, video name at 87, 80
//   bytes each), record stop (writes <spi>0, <spi>1 and the video, one JPEG frame a second), record status
//   [86, 6, spi on, video on, bytes(8), seconds(4)].
// - [255, app(4), 93, sub, ...]: debug files: prepare (mask at 7: 1 core, 2 syslog, 8 photos, 32 peaks = the
//   recordings) -> [93, 1, count(2), bytes(4)]; file name -> [93, 2, name] (no name after the last); next -> status 0.
// - File server (FileServ): [255, app(4), 0x51, name\0] -> [0x50, 0, name(64), length(4)]; on its status 0 the
//   blocks [0x4f, block no(4), 1300 bytes] one per ack ([255, app(4), 0x50, 3, no(4)]) or retransmit request (2).
// FileContent gives the same files to the file server and to HTTP (Http.cs): recordings, video, photos, syslog,
// core, and hvisorcfg, radar0/1clutter, tags0/1, radar0/1agc(_v2), avgSpeed, accel.txt made from its state.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using BelsaRio.Models.Comm;

namespace RadarSim
{
    partial class Radar
    {
        /// <summary>Files the radar has made (recordings, video, photos), by name.</summary>
        readonly Dictionary<string, byte[]> madeFiles = new Dictionary<string, byte[]>();
        readonly List<string> syslog = new List<string>();
        string recSpi = "", recVideo = "";
        DateTime? recStart;
        int photos;
        List<string> debugFiles = new List<string>();
        int debugFile;
        byte[] sending;
        const int SpiRate = 1000;       /* int16 samples a second, per channel */

        void Log(string line)
        {
            Console.WriteLine(line);
            syslog.Add(Now.ToString("MMM d HH:mm:ss ") + line);
        }

        static string Field(byte[] rq, int at, int max)
        {
            if (rq.Length <= at)
                return "";
            int end = Array.IndexOf(rq, (byte)0, at, Math.Min(max, rq.Length - at));
            return Encoding.ASCII.GetString(rq, at, (end < 0 ? Math.Min(max, rq.Length - at) : end - at));
        }

        bool IsSystemCtl(byte[] rq)
        {
            return rq[0] == RadarPacketClass.MSG_SYSTEMCTL || rq[0] == RadarPacketClass.MSG_SYSTEMCTL6 && rq.Length > 5
                && (rq[5] == RadarPacketClass.MSG_SYSTEMCTL || rq[5] == RadarPacketClass.MSG_DEBUG_FILE
                || rq[5] == RadarPacketClass.MSG_FILETRANS_STS || rq[5] == RadarPacketClass.MSG_FILETRANS_REQ);
        }

        byte[] SystemCtl(Link link, byte[] rq)
        {
            if (rq[0] == RadarPacketClass.MSG_SYSTEMCTL)
            {
                if (rq.Length < 2 || rq[1] != RadarPacketClass.CAMERACTL_SNAP)
                    return Status(-1);
                byte[] jpeg = Photo(Now);
                madeFiles["photo" + (++photos) + ".jpg"] = jpeg;
                Log("snapshot photo" + photos + ".jpg, " + jpeg.Length + " bytes");
                link.Send(Status(0));
                int n = (jpeg.Length + 999) / 1000, size = (jpeg.Length + n - 1) / n;
                for (int i = 0; i < n; i++)
                    link.Send(Cat(RadarPacketClass.MSG_FILECHUNK, (byte)i, jpeg.Skip(i * size).Take(size).ToArray()));
                link.Send(RadarPacketClass.MSG_FILECHUNK, (byte)n);
                return null;
            }
            byte msg = rq[5], sub = rq.Length > 6 ? rq[6] : (byte)0;
            if (msg == RadarPacketClass.MSG_SYSTEMCTL)
            {
                if (sub == RadarPacketClass.CAMERACTL_REC_START)
                {
                    recSpi = Path.GetFileName(Field(rq, 7, RadarPacketClass.CAMERA_RECORD_FILENAME_MAX_LEN));
                    recVideo = Path.GetFileName(Field(rq, 87, RadarPacketClass.CAMERA_RECORD_FILENAME_MAX_LEN));
                    recStart = Now;
                    Log("recording started: spi '" + recSpi + "', video '" + recVideo + "'");
                }
                else if (sub == RadarPacketClass.CAMERACTL_REC_STOP && recStart != null)
                {
                    int secs = RecordedSeconds();
                    if (recSpi.Length > 0)
                        for (int ch = 0; ch < 2; ch++)
                            madeFiles[recSpi + ch] = SpiRecording(ch, recStart.Value, secs);
                    if (recVideo.Length > 0)
                        madeFiles[recVideo] = Enumerable.Range(0, secs).SelectMany(s => Photo(recStart.Value.AddSeconds(s))).ToArray();
                    recStart = null;
                    Log("recording stopped after " + secs + " s");
                }
                else if (sub == RadarPacketClass.CAMERACTL_REC_STATUS)
                {
                    bool on = recStart != null;
                    int secs = on ? RecordedSeconds() : 0;
                    return Cat(RadarPacketClass.MSG_SYSTEMCTL, (byte)RadarPacketClass.CAMERA_CTL_RECORD_STATUS, (byte)(on && recSpi.Length > 0 ? 1 : 0),
                        (byte)(on && recVideo.Length > 0 ? 1 : 0), BitConverter.GetBytes((ulong)(secs * (recSpi.Length > 0 ? 4 * SpiRate : 0))), secs);
                }
                else if (sub == RadarPacketClass.CAMERACTL_ON || sub == RadarPacketClass.CAMERA_CTL_START_RING || sub == RadarPacketClass.CAMERACTL_OFF)
                    Log("camera " + (sub == RadarPacketClass.CAMERACTL_OFF ? "off" : "on"));
                return Status(0);
            }
            if (msg == RadarPacketClass.MSG_DEBUG_FILE)
            {
                if (sub == RadarPacketClass.SYSTEMCTL_PREPARE_DOWNLOADS && rq.Length >= 9)
                {
                    int mask = BitConverter.ToUInt16(rq, 7);
                    debugFiles = madeFiles.Keys.Where(f => (mask & RadarPacketClass.DEBUG_FILE_MPHOTO) != 0 && f.StartsWith("photo")
                        || (mask & RadarPacketClass.DEBUG_FILE_MPEAK) != 0 && recSpi.Length > 0 && f.StartsWith(recSpi) && f.Length == recSpi.Length + 1).ToList();
                    if ((mask & RadarPacketClass.DEBUG_FILE_MSYSLOG) != 0)
                        debugFiles.Insert(0, "syslog");
                    if ((mask & RadarPacketClass.DEBUG_FILE_MCORE) != 0)
                        debugFiles.Insert(0, "core");
                    debugFile = 0;
                    Log("debug files: " + string.Join(" ", debugFiles));
                    return Cat(RadarPacketClass.MSG_DEBUG_FILE, (byte)RadarPacketClass.DEBUG_FILE_COUNT, (short)debugFiles.Count, debugFiles.Sum(f => FileContent(f).Length));
                }
                if (sub == RadarPacketClass.SYSTEMCTL_GET_FILE_NAME)
                    return Cat(RadarPacketClass.MSG_DEBUG_FILE, (byte)RadarPacketClass.DEBUG_FILE_NAME, debugFile < debugFiles.Count ? debugFiles[debugFile] : "");
                if (sub == RadarPacketClass.SYSTEMCTL_NEXT_FILE)
                {
                    debugFile++;
                    return Status(0);
                }
                return Status(-1);
            }
            if (msg == RadarPacketClass.MSG_FILETRANS_REQ)
            {
                string name = Field(rq, 6, RadarPacketClass.FILETRANS_REQ_FN_BYTES);
                sending = FileContent(name);
                Log("file request " + name + (sending == null ? ": no such file" : ", " + sending.Length + " bytes"));
                if (sending == null)
                    return null;
                byte[] fn = new byte[RadarPacketClass.FILETRANS_REQ_FN_BYTES];
                Encoding.ASCII.GetBytes(name, 0, Math.Min(name.Length, fn.Length - 1), fn, 0);
                return Cat(RadarPacketClass.MSG_FILETRANS_STS, (byte)RadarPacketClass.FILETRANS_STS_BEGIN, fn, sending.Length);
            }
            // MSG_FILETRANS_STS from the receiver: its status after the begin (block 0 follows), an ack, a retransmit request
            int no = rq.Length >= 11 ? BitConverter.ToInt32(rq, 7) : 0;
            if (sending == null || sub == RadarPacketClass.FILETRANS_STS && no != 0)
                return null;
            if (sub == RadarPacketClass.FILETRANS_ACK)
                no++;
            else if (sub == RadarPacketClass.FILETRANS_STS)
                no = 0;
            else if (sub != RadarPacketClass.FILETRANS_STS_RETRANS)
                return null;
            if (no * RadarPacketClass.FILETRANS_BLK_SZ >= sending.Length)
            {
                Log("file sent");
                sending = null;
                return null;
            }
            byte[] block = new byte[RadarPacketClass.FILETRANS_BLK_SZ];
            Array.Copy(sending, no * block.Length, block, 0, Math.Min(block.Length, sending.Length - no * block.Length));
            return Cat(RadarPacketClass.MSG_FILETRANS_BLK, no, block);
        }

        int RecordedSeconds()
        {
            return Math.Max(1, (int)Math.Round((Now - recStart.Value).TotalSeconds));
        }

        /// <summary>What the camera sees at that time: a road with its lanes, the radar's name and the time.</summary>
        byte[] Photo(DateTime at)
        {
            using (Bitmap bmp = new Bitmap(320, 240))
            using (Graphics g = Graphics.FromImage(bmp))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(Color.SkyBlue);
                g.FillPolygon(Brushes.DimGray, new[] { new Point(140, 90), new Point(180, 90), new Point(320, 240), new Point(0, 240) });
                g.FillPolygon(Brushes.White, new[] { new Point(159, 90), new Point(161, 90), new Point(164, 240), new Point(156, 240) });
                g.FillRectangle(Brushes.Firebrick, 120 + at.Second % 10 * 4, 150 + at.Second % 10 * 6, 40, 24);
                using (Font font = new Font(FontFamily.GenericSansSerif, 9))
                    g.DrawString(Model + " " + Id + "  " + at.ToString("yyyy-MM-dd HH:mm:ss"), font, Brushes.Black, 4, 4);
                bmp.Save(ms, ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }

        /// <summary>A channel's SPI samples: a header line, then int16 samples of a doppler tone (50 Hz, 75 Hz on
        /// channel 1) at SpiRate a second.</summary>
        byte[] SpiRecording(int channel, DateTime start, int seconds)
        {
            MemoryStream ms = new MemoryStream();
            byte[] head = Encoding.ASCII.GetBytes(string.Format("{0} {1} channel {2} start {3:yyyy-MM-dd HH:mm:ss} rate {4} seconds {5}\n",
                Model, Id, channel, start, SpiRate, seconds));
            ms.Write(head, 0, head.Length);
            for (int i = 0; i < seconds * SpiRate; i++)
                ms.Write(BitConverter.GetBytes((short)(2000 * Math.Sin(2 * Math.PI * (50 + 25 * channel) * i / SpiRate))), 0, 2);
            return ms.ToArray();
        }

        /// <summary>A clutter map: 128 range bins, strong near the radar and at a fixed reflector, per channel.</summary>
        short[] Clutter(int channel)
        {
            return Enumerable.Range(0, 128).Select(bin => (short)(3000 / (bin + 1) + (bin == 40 + 7 * channel ? 900 : 0) + (Id.Sum(c => c) + bin * 13) % 50)).ToArray();
        }

        /// <summary>A file the radar holds, or null.</summary>
        public byte[] FileContent(string name)
        {
            lock (sync)
            {
                byte[] made;
                if (madeFiles.TryGetValue(name, out made))
                    return made;
                int ch = name.Contains("1") ? 1 : 0;
                switch (name)
                {
                    case "syslog":
                        return Encoding.ASCII.GetBytes(string.Join("\n", syslog) + "\n");
                    case "core":
                        return vars.SelectMany(v => Encoding.ASCII.GetBytes(v.Key.PadRight(2)).Take(2).Concat(BitConverter.GetBytes(v.Value)))
                            .Concat(Enumerable.Range(0, 8).SelectMany(Page)).ToArray();
                    case "hvisorcfg":
                        return Encoding.ASCII.GetBytes(string.Concat(vars.Select(v => v.Key + "=" + v.Value + "\n").Concat(StrVars.Select(v => v.Key + "=" + v.Value + "\n"))));
                    case "radar0clutter":
                    case "radar1clutter":
                        return Clutter(ch).SelectMany(BitConverter.GetBytes).ToArray();
                    case "tags0":
                    case "tags1":
                        return Clutter(ch).Select(c => (byte)(c > 500 ? 1 : 0)).ToArray();
                    case "radar0agc":
                    case "radar1agc":
                    case "radar0agc_v2":
                    case "radar1agc_v2":
                        return Encoding.ASCII.GetBytes(string.Concat(Clutter(ch).Select((c, bin) => bin + " " + Math.Max(0, 40 - c / 100) + "\n")));
                    case "avgSpeed":
                        return Encoding.ASCII.GetBytes(AverageSpeeds());
                    case "accel.txt":
                        return Encoding.ASCII.GetBytes("x=0.00 y=0.00 z=1.00\n");
                }
                return null;
            }
        }

        /// <summary>The average speed a lane (SpeedLane: of its targets table), "lane speed" lines.</summary>
        string AverageSpeeds()
        {
            if (db == null)
                return "";
            StringBuilder sb = new StringBuilder();
            using (var cmd = new System.Data.SQLite.SQLiteCommand("select Lane, avg(Speed) from targets group by Lane", db))
            using (var r = cmd.ExecuteReader())
                while (r.Read())
                    sb.AppendFormat("{0} {1:0.0}\n", r.GetInt32(0), r.GetDouble(1));
            return sb.ToString();
        }
    }
}
