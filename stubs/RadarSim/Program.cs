// Radar stand-in: stands in for a traffic radar on the program's TCP link. It listens on
// 127.0.0.1 at the port given on its command line and answers the program's own framed packets
// (RadarPacketClass framing and ids, compiled from the program's sources) from the state it keeps:
// ping, info, variables (the names the model's radar_*.cs class registers), set variable, set time,
// erase, stats pages, reset; SpeedLane login and SQL (SpeedLane.cs), bootloader and firmware pages
// (Boot.cs) and discovery over UDP (Discovery.cs).
// Usage: mono RadarSim.exe <MODEL> <port> [udp=<port>] [db=<sqlite file>] [clock=<seconds off>] [http=<port>]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using BelsaRio.Models.Comm;

namespace RadarSim
{
    /// <summary>One end of the radar link: the program's own framing (RadarPacketClass) over a byte sink.</summary>
    partial class Link : RadarPacketClass
    {
        readonly Action<byte[], int> output;
        readonly Action<Link, byte[]> onPacket;
        byte[] oob = new byte[8192];
        List<byte> oobCmd = new List<byte>();
        public Action<byte> OnOOBCommand;
        public Action<byte> OnText;

        public Link(Action<byte[], int> output, Action<Link, byte[]> onPacket)
        {
            this.output = output;
            this.onPacket = onPacket;
        }

        protected override void _write(byte[] buf, int cnt)
        {
            output(buf, cnt);
        }

        /// <summary>With no request pending every received frame lands here.</summary>
        protected override void OnStreamingPacket(ProtoStateMachine pckt, int cnt)
        {
            byte[] b = new byte[pckt.GetRxBytes];
            pckt.GetRxData(ref b, b.Length);
            if (onPacket != null)
                onPacket(this, b);
        }

        /// <summary>Bytes in; frames go to onPacket, bytes outside frames are scanned for the OOB escape (2B 2B 2B 7E 3A cmd).
        /// Fed a byte at a time, so an OOB reset takes effect before the frames that follow it in the same write.</summary>
        public void Feed(byte[] buf, int n)
        {
            byte[] one = new byte[1];
            for (int i = 0; i < n; i++)
            {
                one[0] = buf[i];
                if (GotRxData(one, 1, ref oob) == 0)
                    continue;
                oobCmd.Add(oob[0]);
                if (OnText != null)
                    OnText(oob[0]);
                ModemByte(oob[0]);
                byte[] esc = { OOB_ESC_BYTE0, OOB_ESC_BYTE1, OOB_ESC_BYTE2, OOB_ESC_BYTE3, OOB_ESC_BYTE4 };
                if (oobCmd.Count > esc.Length && oobCmd.Skip(oobCmd.Count - 6).Take(5).SequenceEqual(esc))
                {
                    if (OnOOBCommand != null)
                        OnOOBCommand(oob[0]);
                    oobCmd.Clear();
                }
                if (oobCmd.Count > 64)
                    oobCmd.RemoveRange(0, 58);
            }
        }

        public void Send(params byte[] payload)
        {
            lock (this)
                pcktSend(payload, payload.Length);
        }
    }

    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: RadarSim.exe <MODEL> <port> [udp=<port>] [db=<sqlite file>] [clock=<seconds off>] [http=<port>]");
                Console.Error.WriteLine("models: " + string.Join(" ", Radar.Models.Keys));
                return 1;
            }
            Dictionary<string, string> opt = args.Skip(2).Select(a => a.Split(new[] { '=' }, 2)).ToDictionary(a => a[0], a => a.Length > 1 ? a[1] : "");
            int port = int.Parse(args[1]);
            // cap=<hex> replaces the model's capability bits (CAP), e.g. a SpeedLane with its zero-setback mode (0x8000).
            if (opt.ContainsKey("cap"))
                Radar.Models[args[0].ToUpperInvariant()][2] = opt["cap"];
            Radar radar = new Radar(args[0].ToUpperInvariant(), opt.ContainsKey("db") ? opt["db"] : null);
            if (opt.ContainsKey("clock"))
                radar.clockOffset = TimeSpan.FromSeconds(int.Parse(opt["clock"]));
            if (opt.ContainsKey("udp"))
                new Thread(() => Discovery.Serve(radar, int.Parse(opt["udp"]), port)) { IsBackground = true }.Start();
            if (opt.ContainsKey("http"))
                new Thread(() => Http.Serve(radar, int.Parse(opt["http"]))) { IsBackground = true }.Start();

            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("RadarSim {0} (ID {1}) listening on 127.0.0.1:{2}", radar.Model, radar.Id, port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(radar, client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(Radar radar, TcpClient client)
        {
            Console.WriteLine("connection from {0}", client.Client.RemoteEndPoint);
            using (client)
            {
                NetworkStream s = client.GetStream();
                Link link = new Link((b, n) => s.Write(b, 0, n), radar.Handle);
                link.OnOOBCommand = radar.OOBCommand;
                link.OnText = b => radar.Terminal(link, b, t => s.Write(t, 0, t.Length));
                link.OnModemLine = radar.ModemLine;
                byte[] buf = new byte[65536];
                int n;
                try
                {
                    while ((n = s.Read(buf, 0, buf.Length)) > 0)
                        link.Feed(buf, n);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("connection ended: " + ex.Message);
                }
            }
            Console.WriteLine("connection closed");
        }
    }

    /// <summary>The radar's state and its answers to each request.</summary>
    partial class Radar
    {
        /// <summary>Model -> hardware rev, REV, CAP (hex), extra info lines. CAP bits as GenericRadarClass.ParseSysInfo
        /// and the radar_*.cs classes read them (0x1 multi-page read, 0x40/0x100 bootloader upgrade, 0x400 boot params,
        /// 0x4 V12TEMP, 0x10 stats on the PD family, 0x200/0x800 ASCII and detector outputs, 0x40000 SpeedLane login, 0x20000000 DC310 cell modem, 0x20000 its target-info stream, 0x1000 camera on the PD300).</summary>
        public static readonly Dictionary<string, string[]> Models = new Dictionary<string, string[]>
        {
            { "DR500", new[] { "2", "430", "445", "" } },
            { "DR1500", new[] { "2", "430", "445", "" } },
            { "DR2500", new[] { "2", "430", "445", "" } },
            { "DR600", new[] { "1", "1.0.133", "441", "CAPEX0=6\n" } },
            { "SS300", new[] { "1", "1.0.130", "441", "" } },
            { "SS300U", new[] { "1", "1.0.130", "441", "" } },
            { "SS400", new[] { "1", "1.0.130", "445", "" } },
            { "SS400U", new[] { "1", "1.0.130", "445", "" } },
            { "DC310", new[] { "1", "1.0.130", "20020445", "" } },
            { "PD300", new[] { "1", "1.0.120", "1A11", "RNGRES=100\nMPH16=241\n" } },
            { "PD310", new[] { "1", "1.0.120", "A11", "RNGRES=100\nMPH16=241\n" } },
            { "PD420", new[] { "1", "1.0.120", "A11", "RNGRES=100\nMPH16=241\n" } },
            { "BIKETRACK", new[] { "1", "1.0.120", "1", "RNGRES=100\nMPH16=241\n" } },
            { "SPEEDLANE", new[] { "1", "1.0.120", "40011", "RNGRES=100\nMPH16=241\n" } },
            { "SPEEDLANEPRO", new[] { "1", "1.0.120", "40011", "RNGRES=100\nMPH16=241\n" } },
        };

        /// <summary>Values a radar holds out of the box where the model class registers 0 and the program's setup
        /// screens accept only a range (ST 10..99, shown as 10..100).</summary>
        static readonly Dictionary<string, short> StartValues = new Dictionary<string, short> { { "ST", 99 } };

        public const int FlashPages = 2048;
        public readonly string Model, Id;
        readonly string[] modelInfo;
        readonly object sync = new object();
        /// <summary>Numeric variables in the radar's index order, and string variables (SpeedLane).</summary>
        readonly List<KeyValuePair<string, short>> vars = new List<KeyValuePair<string, short>>();
        public readonly Dictionary<string, string> StrVars = new Dictionary<string, string>();
        public TimeSpan clockOffset = TimeSpan.Zero;

        public Radar(string model, string dbFile)
        {
            if (!Models.ContainsKey(model))
                throw new ArgumentException("unknown model " + model + "; one of: " + string.Join(" ", Models.Keys));
            Model = model;
            modelInfo = Models[model];
            Id = "0000" + ((uint)model.Aggregate(17, (h, ch) => h * 31 + ch)).ToString("X8");
            // The variable table: the names (and defaults) the program's model class registers for this radar.
            radar_generic m = ModelView.Build(InfoString());
            foreach (string name in m.getConfigVarNames())
            {
                string s = m.getStrVar(name);
                if (s != null)
                    StrVars[name] = s;
                else
                    vars.Add(new KeyValuePair<string, short>(name, StartValues.ContainsKey(name) ? StartValues[name] : m[name]));
            }
            // With the stats package the setup screens read BN, which radar_ss300 does not register (radar_dr500 does).
            if (m.isStatsEnabled && VarIndex((byte)'B', (byte)'N') < 0)
                vars.Add(new KeyValuePair<string, short>("BN", 0));
            AddDopplerVars(m);
            InitStreams(m);
            Console.WriteLine("variables: " + string.Join(" ", vars.Select(v => v.Key).Concat(StrVars.Keys)));
            InitFlash();
            InitLaneSetupVars();
            InitSpeedLane(dbFile);
            InitModem();
        }

        public DateTime Now { get { return DateTime.Now + clockOffset; } }
        public string Rev { get { return modelInfo[1]; } }

        public string InfoString()
        {
            return "TYPE=" + Model + "B" + modelInfo[0] + "\nREV=" + modelInfo[1] + "\nID=" + Id +
                "\nTIME=" + Now.ToString("ddd MMM d HH:mm:ss yyyy", new CultureInfo("en-US")) +
                "\nFLASH=AT45DB041 " + FlashPages + "x264\nCAP=" + modelInfo[2] + "\nOPT=1\n" + modelInfo[3];
        }

        int VarIndex(byte c0, byte c1)
        {
            return vars.FindIndex(v => v.Key.Length == 2 && v.Key[0] == c0 && v.Key[1] == c1);
        }

        static byte[] Status(int v)
        {
            return new byte[] { RadarPacketClass.MSG_STATUS, (byte)v, (byte)(v >> 8) };
        }

        static byte[] Cat(params object[] parts)
        {
            List<byte> l = new List<byte>();
            foreach (object p in parts)
            {
                if (p is byte[]) l.AddRange((byte[])p);
                else if (p is string) l.AddRange(Encoding.ASCII.GetBytes((string)p));
                else if (p is short) l.AddRange(BitConverter.GetBytes((short)p));
                else if (p is int) l.AddRange(BitConverter.GetBytes((int)p));
                else l.Add(Convert.ToByte(p));
            }
            return l.ToArray();
        }

        /// <summary>One request from the program; every answer goes back as one frame.</summary>
        public void Handle(Link link, byte[] rq)
        {
            if (StreamRequest(link, rq)) return;
            byte id = rq[0];
            byte[] reply = null;
            lock (sync)
            {
                if (inBootloader)
                    reply = Bootloader(rq);
                else if (id == 20)                                              /* ping: echo */
                    reply = Cat((byte)21, rq.Skip(1).ToArray());
                else if (id == RadarPacketClass.MSG_INFO)
                    reply = Cat(id, InfoString(), (byte)0);
                else if (id == RadarPacketClass.MSG_GET_VARBYNAME && rq.Length >= 4)
                {
                    int i = VarIndex(rq[2], rq[3]);
                    reply = i < 0 ? Status(-1) : Cat(RadarPacketClass.MSG_VAR, rq[1], rq[2], rq[3], vars[i].Value);
                }
                else if (id == RadarPacketClass.MSG_GET_VARBYINDEX && rq.Length >= 3)
                {
                    int i = rq[2];
                    reply = i >= vars.Count ? Status(-1) : Cat(RadarPacketClass.MSG_VAR, rq[1], vars[i].Key, vars[i].Value);
                }
                else if (id == RadarPacketClass.MSG_GET_VARSBYNAME)
                {
                    List<byte> vals = new List<byte> { RadarPacketClass.MSG_VARS };
                    for (int k = 2; k + 1 < rq.Length && vals != null; k += 2)
                    {
                        int i = VarIndex(rq[k], rq[k + 1]);
                        if (i < 0) vals = null;
                        else vals.AddRange(BitConverter.GetBytes(vars[i].Value));
                    }
                    reply = vals == null ? Status(-1) : vals.ToArray();
                }
                else if (id == RadarPacketClass.MSG_SET_VARBYNAME)
                    reply = SetVar(rq);
                else if (id == RadarPacketClass.MSG_PORT_GET)
                    reply = Cat(RadarPacketClass.MSG_PORT, (byte)1);
                else if (id == RadarPacketClass.MSG_TIME_SET && rq.Length >= 8)
                {
                    DateTime set = new DateTime(rq[7] + 1900, rq[6] + 1, rq[5], rq[4], rq[3], rq[2]);
                    clockOffset = set - DateTime.Now;
                    Console.WriteLine("time set to " + set);
                    reply = Status(0);
                }
                else if (id == RadarPacketClass.MSG_ERASE_FLASH)
                    reply = Cat(RadarPacketClass.MSG_STATUS, Erase());
                else if (id == RadarPacketClass.MSG_FSPAGE_GET && rq.Length >= 3)
                    reply = Cat(RadarPacketClass.MSG_FSPAGE, Page(rq[1] | rq[2] << 8));
                else if (id == RadarPacketClass.MSG_FSPAGES_GET && rq.Length >= 4)
                    reply = Pages(rq[1] | rq[2] << 8, rq[3]);
                else if (id == RadarPacketClass.MSG_RESET)
                    reply = Status(0);
                else if (id == RadarPacketClass.MSG_PD300_BGC)                  /* background clutter compensation */
                {
                    Log("background clutter compensated");
                    clutter = false;
                    reply = Status(0);
                }
                else if (id == 29)                                              /* running histogram */
                    reply = RTHistogram(rq);
                else if (id == RadarPacketClass.MSG_TEMP_GET)
                    reply = Cat(RadarPacketClass.MSG_TEMP, (short)23, (short)(23 * 16));
                else if (id == RadarPacketClass.MSG_VIN_GET)
                    reply = Cat(RadarPacketClass.MSG_VIN, (short)12000);
                else if (id == RadarPacketClass.MSG_BLUETOOTH_PROGRAM)
                    reply = Bluetooth(rq);
                else if (id == RadarPacketClass.MSG_LOGIN_CMD || id == RadarPacketClass.MSG_SQL_CMD)
                    reply = SpeedLaneRequest(rq);
                else if (id == RadarPacketClass.MSG_BOOTPAR || id == RadarPacketClass.MSG_PAGE_DATA || id == RadarPacketClass.MSG_PAGE_PGM
                    || id == RadarPacketClass.MSG_BL_ACQUIRE1 || id == RadarPacketClass.MSG_BL_ACQUIRE2)
                    reply = Firmware(rq);
                else if (IsUpgrade(rq))
                    reply = Upgrade(link, rq);
                else if (IsSystemCtl(rq))
                    reply = SystemCtl(link, rq);
                else
                    Console.WriteLine("no answer to message id {0} ({1} bytes)", id, rq.Length);
            }
            if (reply != null)
                link.Send(reply);
        }

        /// <summary>[23, env, c0, c1, lo, hi] (+6 id bytes, low byte first, when protected) or [23, 3, name\0, value\0].</summary>
        byte[] SetVar(byte[] rq)
        {
            int nul = Array.IndexOf(rq, (byte)0, 2);
            if (rq[1] == RadarPacketClass.ENV_EXTENDED && nul > 2 && rq.Length > nul + 1 && rq[rq.Length - 1] == 0)
            {
                string name = Encoding.ASCII.GetString(rq, 2, nul - 2);
                if (!StrVars.ContainsKey(name))
                    return Status(-1);
                StrVars[name] = Encoding.ASCII.GetString(rq, nul + 1, rq.Length - nul - 2);
                SaveConfigVar(name, StrVars[name]);
                return Status(0);
            }
            if (rq.Length < 6)
                return Status(-1);
            if (rq.Length >= 12)
            {
                for (int i = 0; i < 6; i++)
                    if (rq[6 + i] != Convert.ToByte(Id.Substring((5 - i) * 2, 2), 16))
                        return Status(-1);
            }
            int k = VarIndex(rq[2], rq[3]);
            if (k < 0)
                return Status(-1);
            vars[k] = new KeyValuePair<string, short>(vars[k].Key, BitConverter.ToInt16(rq, 4));
            SaveConfigVar(vars[k].Key, vars[k].Value.ToString());
            Console.WriteLine("{0} = {1}", vars[k].Key, vars[k].Value);
            return Status(0);
        }

        /// <summary>The OOB escape's command: 0x52 resets the radar's application, which opens the bootloader window.</summary>
        public void OOBCommand(byte cmd)
        {
            if (cmd == RadarPacketClass.OOB_CMD_RADAR_RESET)
                lock (sync)
                    EnterBootloader();
        }
    }

    /// <summary>
    /// The program's own view of this radar, used to learn the variables its model class registers: a
    /// GenericRadarClass that parses the info string (ParseSysInfo) and whose requests are answered by this radar
    /// in-process (the loop-back Link), so radar_*.cs constructors see the same info as over TCP.
    /// </summary>
    class ModelView : GenericRadarClass, IRadarCommClassThd
    {
        Link peer;
        byte[] oob = new byte[1024];

        ModelView() : base(new BelsaRio.Models.RadarResources()) { }

        public static radar_generic Build(string info)
        {
            ModelView v = new ModelView();
            // Asked before the table exists (UN, by ParseSysInfo): "not found".
            v.peer = new Link((b, n) => v.GotRxData(b, n, ref v.oob), (l, rq) => l.Send(MSG_STATUS, 0xff, 0xff));
            v.ParseSysInfo(info);
            switch (v.radarType)
            {
                case radarTypeEnum.SPEEDLANE:
                case radarTypeEnum.SPEEDLANEPRO:
                    return new radar_speedlane(v);
                case radarTypeEnum.PD420:
                    return new radar_pd400(v);
                case radarTypeEnum.BIKETRACK:
                    return new radar_bike_track(v);
                case radarTypeEnum.PD300:
                case radarTypeEnum.PD310:
                    return new radar_pd300(v);
                case radarTypeEnum.DC310:
                    return new radar_dc300(v);
                default:
                    return (radar_generic)init_radar_generic.GetNewRadarInterfaceObject(v);
            }
        }

        protected override void _write(byte[] buf, int cnt)
        {
            peer.Feed(buf, cnt);
        }

        public event RadarEventOOBdataHandler RadarEventOOBdata { add { } remove { } }
        public bool IsSerial { get { return false; } }
        public bool isBluetooth { get { return false; } set { } }
        public string IPaddr { get { return "127.0.0.1"; } set { } }
        int nq;
        public int SetupStreamingPacketQ(byte[] rxids) { return nq++; }
        public bool RemoveStreamingPacketQ(int id) { return true; }
        public ProtoStateMachine GetNextStreamingPacket(int qId) { return null; }
        public bool flushQ(int qId) { return true; }
    }
}
