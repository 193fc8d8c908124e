// Streamed targets for the live target plot (RangePlotControl, issue 9): the stream mask variable SM and, while its
// target bit (radar_pd300.STREAM_TG) is set, one MSG_TGSTREAM frame each radar packet period (6.25 ms, as
// PD300ConvertUnits counts): [47, n x REMOTETARGET (id, age, range, speed, mag, miss: 20 bytes, range in RNGRES mils)].
// A vehicle passes every 2 s, in turn at 16 ft and at 31 ft, seen for 0.6 s (age counts from 1). Radar.Handle calls StreamRequest first.
using System;
using System.Diagnostics;
using System.Threading;
using BelsaRio.Models.Comm;

namespace RadarSim
{
    partial class Radar
    {
        short streamMask;
        Thread streamer;

        /// <summary>Answers a get or set of SM and starts or ends the stream; false for any other request.</summary>
        bool StreamRequest(Link link, byte[] rq)
        {
            if (rq.Length < 4 || rq[2] != 'S' || rq[3] != 'M' || inBootloader)
                return false;
            if (rq[0] == RadarPacketClass.MSG_GET_VARBYNAME)
                link.Send(Cat(RadarPacketClass.MSG_VAR, rq[1], rq[2], rq[3], streamMask));
            else if (rq[0] == RadarPacketClass.MSG_SET_VARBYNAME && rq.Length >= 6)
            {
                streamMask = BitConverter.ToInt16(rq, 4);
                link.Send(Status(0));
                Console.WriteLine("SM = {0}", streamMask);
                if ((streamMask & radar_pd300.STREAM_TG) != 0 && streamer == null)
                    (streamer = new Thread(() => Stream(link)) { IsBackground = true }).Start();
            }
            else
                return false;
            return true;
        }

        void Stream(Link link)
        {
            Stopwatch clock = Stopwatch.StartNew();
            try
            {
                for (int n = 0; (streamMask & radar_pd300.STREAM_TG) != 0; n++)
                {
                    while (clock.Elapsed.TotalMilliseconds < n * 6.25)
                        Thread.Sleep(1);
                    int vehicle = n / 320, age = n % 320;
                    if (age >= 96)
                        link.Send(RadarPacketClass.MSG_TGSTREAM);
                    else
                        link.Send(Cat(RadarPacketClass.MSG_TGSTREAM, vehicle + 1, age + 1, (vehicle % 2 == 0 ? 16 : 31) * 120, (short)452, (short)2000, 0));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("target stream ended: " + ex.Message);
            }
            streamer = null;
        }
    }
}
