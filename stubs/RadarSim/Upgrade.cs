// Radar stand-in, SpeedLane package upgrade: the radar's side of what SpeedlaneUpgrade and FileServ send and read.
// - [255, app(4), 77, 0] (begin): the radar asks the program's file server for "manifest.txt" ([81, name\0]), the
//   package's list of its files, "<name> <bytes>" a line (this stand-in's convention; the package is the program's).
// - Each file comes as the program's [255, app(4), 80, 0, name(64), length(4)] (answered [80, 4, 0(4)]) and blocks
//   [255, app(4), 79, no(4), 1300 bytes], each acked [80, 3, no(4)].
// - After the manifest the radar tells the size to download, [78, 1, bytes(4), names\0]; on [255, app(4), 77, 1]
//   (resume) it fetches each listed file, then tells [78, 4, 0(4), "upgrade_begininstall\0"], keeps the files and
//   prints "upgrade installed: <name> <bytes> bytes, crc16 <hex>" for each, and tells [78, 2, 0(4), "\0"]: it restarts,
//   so the program reconnects.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using BelsaRio.Core;
using BelsaRio.Models.Comm;

namespace RadarSim
{
    partial class Radar
    {
        /// <summary>Files installed by the last package upgrade, by name.</summary>
        readonly Dictionary<string, byte[]> installed = new Dictionary<string, byte[]>();
        List<string> upgradeFiles;
        int upgradeNext = -1;
        string rxName;
        int rxLength;
        MemoryStream rxData;

        bool IsUpgrade(byte[] rq)
        {
            return rq[0] == RadarPacketClass.MSG_MESSAGED_ID && rq.Length > 6 && (rq[5] == RadarPacketClass.MSG_UPGRADE_PKGS
                || rq[5] == RadarPacketClass.MSG_FILETRANS_BLK && rxData != null
                || rq[5] == RadarPacketClass.MSG_FILETRANS_STS && rq[6] == RadarPacketClass.FILETRANS_STS_BEGIN && rxName != null);
        }

        static byte[] UpgradeStatus(byte type, int cookie, string text)
        {
            return Cat(RadarPacketClass.MSG_UPGRADE_PKGS_STATUS, type, cookie, text, (byte)0);
        }

        byte[] Upgrade(Link link, byte[] rq)
        {
            byte msg = rq[5];
            if (msg == RadarPacketClass.MSG_UPGRADE_PKGS)
            {
                if (rxName != null)
                    return null;                        /* a repeated begin or resume while a file comes */
                if (rq[6] == RadarPacketClass.UPGRADE_PKGS_BEGIN && upgradeFiles == null)
                    rxName = "manifest.txt";
                else if (rq[6] == RadarPacketClass.UPGRADE_PKGS_RESUME && upgradeFiles != null && upgradeNext == 0)
                    rxName = upgradeFiles[0];
                else
                    return null;
                Log("upgrade: asking for " + rxName);
                return Cat(RadarPacketClass.MSG_FILETRANS_REQ, rxName, (byte)0);
            }
            if (msg == RadarPacketClass.MSG_FILETRANS_STS)
            {
                rxLength = BitConverter.ToInt32(rq, 71);
                rxData = new MemoryStream();
                return Cat(RadarPacketClass.MSG_FILETRANS_STS, (byte)RadarPacketClass.FILETRANS_STS, 0);
            }
            int no = BitConverter.ToInt32(rq, 6);
            if (no * RadarPacketClass.FILETRANS_BLK_SZ != rxData.Length)
                return null;
            rxData.Write(rq, 10, Math.Min(RadarPacketClass.FILETRANS_BLK_SZ, rxLength - (int)rxData.Length));
            link.Send(Cat(RadarPacketClass.MSG_FILETRANS_STS, (byte)RadarPacketClass.FILETRANS_ACK, no));
            if (rxData.Length < rxLength)
                return null;
            byte[] file = rxData.ToArray();
            rxData = null;
            if (upgradeFiles == null)
            {
                string[][] lines = Encoding.ASCII.GetString(file).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Split(' ')).ToArray();
                upgradeFiles = lines.Select(l => l[0]).ToList();
                upgradeNext = 0;
                rxName = null;
                return UpgradeStatus(RadarPacketClass.UPGRADE_PKGS_STATUS_SIZE, lines.Sum(l => int.Parse(l[1])), string.Join(" ", upgradeFiles));
            }
            installed[rxName] = file;
            if (++upgradeNext < upgradeFiles.Count)
            {
                rxName = upgradeFiles[upgradeNext];
                return Cat(RadarPacketClass.MSG_FILETRANS_REQ, rxName, (byte)0);
            }
            link.Send(UpgradeStatus(RadarPacketClass.UPGRADE_PKGS_STATUS_PROGRESS, 0, "upgrade_begininstall"));
            foreach (string name in upgradeFiles)
                Log(string.Format("upgrade installed: {0} {1} bytes, crc16 {2:X4}", name, installed[name].Length, new crc16(0).docrc16(installed[name], installed[name].Length)));
            upgradeFiles = null;
            upgradeNext = -1;
            rxName = null;
            return UpgradeStatus(RadarPacketClass.UPGRADE_PKGS_STATUS_DISCONN, 0, "");
        }
    }
}
