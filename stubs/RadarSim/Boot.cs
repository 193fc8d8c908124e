// Radar stand-in, bootloader and firmware pages: stands in for the radar's bootloader and its firmware-page exchanges
// as GenericRadarClass and radarCommClassThd drive them. An OOB reset (2B 2B 2B 7E 3A 52) opens a two-second
// bootloader window: the first acquire ([0x80] or [0x85]) in it gets [0x82, i16 version] and the bootloader stays
// until released ([0x81] -> [0x82, 0]); meanwhile pages written with [0x84, pg (1 or 2 bytes), 512 bytes] get
// [0x82, 0] and ping still echoes. In the application, firmware pages come as 16-byte chunks [58, n, off_lo, off_hi,
// data] into a 512-byte buffer and are committed with [59, pg_lo, pg_hi, crc_lo, crc_hi] (status 0 when the crc16
// of the buffer matches, else -1); boot parameters [66, delay/100, RS, port] are kept. The bootloader version is the
// hardware rev * 100 + 15, as the program reads the hardware type from its hundreds. What was written is kept and, at
// the release and at a reset, printed as "flash image: <n> pages (<numbers>), crc16 <hex>" (crc16 of the pages in order).
using System;
using System.Collections.Generic;
using BelsaRio.Core;
using BelsaRio.Models.Comm;

namespace RadarSim
{
    partial class Radar
    {
        bool inBootloader;
        DateTime bootWindowEnd = DateTime.MinValue;
        readonly byte[] pageBuf = new byte[512];
        /// <summary>Firmware pages written (page number -> 512 bytes), by the bootloader or by the application's commits.</summary>
        readonly Dictionary<int, byte[]> firmware = new Dictionary<int, byte[]>();
        byte[] bootParams = new byte[3];
        short BootloaderVersion { get { return (short)(int.Parse(modelInfo[0]) * 100 + 15); } }

        void PrintImage()
        {
            if (firmware.Count == 0)
                return;
            List<int> pages = new List<int>(firmware.Keys);
            pages.Sort();
            List<byte> all = new List<byte>();
            foreach (int pg in pages)
                all.AddRange(firmware[pg]);
            Console.WriteLine("flash image: {0} pages ({1}), crc16 {2:X4}", pages.Count, string.Join(",", pages), new crc16(0).docrc16(all.ToArray(), all.Count));
        }

        void EnterBootloader()
        {
            bootWindowEnd = DateTime.Now.AddSeconds(2);
            Console.WriteLine("reset: bootloader window open");
            PrintImage();
        }

        byte[] Bootloader(byte[] rq)
        {
            byte id = rq[0];
            if (id == 20)
                return Cat((byte)21, rq.Length > 1 ? rq.Slice(1) : new byte[0]);
            if (id == RadarPacketClass.MSG_BL_PAGE_WRITE && rq.Length >= 514)
            {
                int hdr = rq.Length >= 515 ? 3 : 2;
                int pg = rq[1] | (hdr == 3 ? rq[2] << 8 : 0);
                firmware[pg] = rq.Slice(hdr, 512);
                return Cat(RadarPacketClass.MSG_BL_STATUS, (short)0);
            }
            if (id == RadarPacketClass.MSG_BL_RELEASE)
            {
                inBootloader = false;
                Console.WriteLine("bootloader released");
                PrintImage();
                return Cat(RadarPacketClass.MSG_BL_STATUS, (short)0);
            }
            return null;            /* repeated acquires and anything else: no answer */
        }

        byte[] Firmware(byte[] rq)
        {
            byte id = rq[0];
            if (id == RadarPacketClass.MSG_BL_ACQUIRE1 || id == RadarPacketClass.MSG_BL_ACQUIRE2)
            {
                if (DateTime.Now > bootWindowEnd)
                    return null;    /* no bootloader outside the window after a reset */
                inBootloader = true;
                Console.WriteLine("bootloader acquired");
                return Cat(RadarPacketClass.MSG_BL_STATUS, BootloaderVersion);
            }
            if (id == RadarPacketClass.MSG_BOOTPAR && rq.Length >= 4)
            {
                bootParams = rq.Slice(1, 3);
                return Status(0);
            }
            if (id == RadarPacketClass.MSG_PAGE_DATA && rq.Length >= 4)
            {
                int off = rq[2] | rq[3] << 8;
                if (off + rq[1] > pageBuf.Length || rq.Length < 4 + rq[1])
                    return Status(-1);
                Array.Copy(rq, 4, pageBuf, off, rq[1]);
                return Status(0);
            }
            if (id == RadarPacketClass.MSG_PAGE_PGM && rq.Length >= 5)
            {
                if (new crc16(0).docrc16(pageBuf, pageBuf.Length) != (ushort)(rq[3] | rq[4] << 8))
                    return Status(-1);
                firmware[rq[1] | rq[2] << 8] = (byte[])pageBuf.Clone();
                return Status(0);
            }
            return null;
        }
    }

    static class ByteArrayExt
    {
        public static byte[] Slice(this byte[] a, int from, int len = -1)
        {
            if (len < 0) len = a.Length - from;
            byte[] r = new byte[len];
            Array.Copy(a, from, r, 0, len);
            return r;
        }
    }
}
