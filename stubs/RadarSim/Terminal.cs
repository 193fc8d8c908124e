// Radar stand-in, ASCII console and running histogram (the radar window's Advanced menu): text the program
// sends outside frames (its ASCII terminal, SendRadarASCIICmd) is answered as a serial console does: each line comes
// back, ended by CR LF, as text outside frames, which the program shows in its terminal and speed displays; lines
// for the modem ("mdm:", Modem.cs) are the modem's to answer, and the OOB escape (2B 2B 2B 7E 3A cmd) is no part of
// a line. The running speed histogram request [29, bin width | 0x80 for outgoing] (GenericRadarClass.GetRTHistogram)
// is answered [30, units << 7 | width, a count byte per bin from 0 to 100 mph] from the vehicle speeds in the stats
// memory; the vehicles all come in, so the outgoing counts are 0.
using System;
using System.Linq;
using System.Text;
using BelsaRio.Core;
using BelsaRio.Models;
using BelsaRio.Models.Comm;

namespace RadarSim
{
    partial class Radar
    {
        readonly StringBuilder consoleLine = new StringBuilder();

        /// <summary>One byte received outside a frame; write sends text back outside frames.</summary>
        public void Terminal(Link link, byte b, Action<byte[]> write)
        {
            if (b == '\r' || b == '\n')
            {
                string line = consoleLine.ToString();
                consoleLine.Clear();
                if (line.Length > 0 && !line.StartsWith("mdm:"))
                    lock (link)
                        write(Encoding.ASCII.GetBytes(line + "\r\n"));
                return;
            }
            consoleLine.Append((char)b);
            if (consoleLine.Length >= 6 && consoleLine.ToString(consoleLine.Length - 6, 5) == "+++~:")
                consoleLine.Length -= 6;
        }

        byte[] RTHistogram(byte[] rq)
        {
            int width = Math.Max(1, rq[1] & 0xf);
            bool outgoing = (rq[1] & 0x80) != 0;
            byte[] counts = new byte[100 / width + 1];
            if (!outgoing)
                foreach (var r in records.Where(r => r.Item1 == FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH))
                {
                    int bin = Math.Min(counts.Length - 1, BitConverter.ToUInt16(r.Item3, 0) / 100 / width);
                    counts[bin] = (byte)Math.Min(255, counts[bin] + 1);
                }
            return Cat((byte)30, (byte)width, counts);
        }
    }
}
