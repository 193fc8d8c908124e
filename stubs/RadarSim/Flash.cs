// Radar stand-in, stats memory: stands in for the radar's data flash (264-byte pages of 256 bytes of records and
// an 8-byte OOB trailer with a CRC over bytes 0..261), built with the program's own flash structs (FS_PAGE_STRUCT,
// FS_OOB, FS_RECORD_HEADER) and crc16, so the pages parse with RadarUtil.validatePage and RadarFile. After the
// records comes an erased page (all 0xFF), where the program's read stops.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using BelsaRio.Core;
using BelsaRio.Models;
using BelsaRio.Models.Comm;

namespace RadarSim
{
    partial class Radar
    {
        /// <summary>Records held (type, time, payload), oldest first.</summary>
        readonly List<Tuple<FLASH_STORAGE_RECORD, DateTime, byte[]>> records = new List<Tuple<FLASH_STORAGE_RECORD, DateTime, byte[]>>();
        List<byte[]> pages;
        ushort firstSn = 1;

        /// <summary>Three days of traffic, one 5 mph histogram (RECORD_HIST_MPH5, a byte per bin) and the vehicles'
        /// speeds (RECORD_TGCENTILOG_MPH, hundredths of mph) per 15 minutes; random but the same on every start.</summary>
        void InitFlash()
        {
            Random rnd = new Random(7);
            DateTime t0 = DateTime.Now.Date.AddDays(-3);
            for (DateTime t = t0; t < t0.AddDays(3); t = t.AddMinutes(15))
            {
                byte[] bins = new byte[20];
                int n = 2 + rnd.Next(8 + (t.Hour > 6 && t.Hour < 20 ? 20 : 0));
                for (int v = 0; v < n; v++)
                {
                    int speed = 2500 + (int)(rnd.NextDouble() * rnd.NextDouble() * 3000) + rnd.Next(600);
                    bins[speed / 500]++;
                    if (v < 4)
                        records.Add(Tuple.Create(FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH, t.AddSeconds(rnd.Next(900)), BitConverter.GetBytes((ushort)speed)));
                }
                records.Add(Tuple.Create(FLASH_STORAGE_RECORD.RECORD_HIST_MPH5, t.AddMinutes(15), bins));
            }
            pages = null;
        }

        /// <summary>Erase empties the flash; the reply's int32 is the count of pages erased (> 0 is success).</summary>
        int Erase()
        {
            records.Clear();
            firstSn += (ushort)(pages == null ? 0 : pages.Count);
            pages = null;
            Console.WriteLine("flash erased");
            return FlashPages;
        }

        static byte[] PageBytes(byte[] data, byte version, ushort sn)
        {
            FS_PAGE_STRUCT pg = new FS_PAGE_STRUCT();
            pg.data = data;
            pg.fsoob.version = version;
            pg.fsoob.sn = sn;
            byte[] b = Utility.RawSerialize(pg);
            pg.fsoob.crc = new crc16(0).docrc16(b, RadarUtil.PAGE_SIZE - 2);
            return Utility.RawSerialize(pg);
        }

        /// <summary>The records packed into pages (a record never crosses a page; the rest of a page stays 0xFF).</summary>
        void BuildPages()
        {
            pages = new List<byte[]>();
            int hdrSize = Marshal.SizeOf(typeof(FS_RECORD_HEADER));
            byte[] data = null;
            int used = 0;
            foreach (var r in records)
            {
                int len = hdrSize + r.Item3.Length;
                if (data == null || used + len > RadarUtil.USER_SIZE)
                {
                    if (data != null)
                        pages.Add(PageBytes(data, 1, (ushort)(firstSn + pages.Count)));
                    data = Enumerable.Repeat((byte)0xFF, RadarUtil.USER_SIZE).ToArray();
                    used = 0;
                }
                FS_RECORD_HEADER h = new FS_RECORD_HEADER();
                h.mark = RadarUtil.FS_RECORD_MARK;
                h.type = r.Item1;
                h.len = (byte)len;
                h.timet = (uint)Utility.DateTimeToUNIX(r.Item2);
                Utility.RawSerialize(h).CopyTo(data, used);
                r.Item3.CopyTo(data, used + hdrSize);
                used += len;
            }
            if (data != null)
                pages.Add(PageBytes(data, 1, (ushort)(firstSn + pages.Count)));
        }

        byte[] Page(int pg)
        {
            if (pages == null)
                BuildPages();
            return pg < pages.Count ? pages[pg] : Enumerable.Repeat((byte)0xFF, RadarUtil.PAGE_SIZE).ToArray();
        }

        /// <summary>[36, n pages]; at most 30 pages a reply, so the escaped frame stays inside the program's buffers
        /// (the app then asks again from the next page).</summary>
        byte[] Pages(int pg, int n)
        {
            List<byte> r = new List<byte> { RadarPacketClass.MSG_FSPAGES };
            for (int i = 0; i < Math.Min(n, 30) && pg + i < FlashPages; i++)
                r.AddRange(Page(pg + i));
            return r.ToArray();
        }
    }
}
