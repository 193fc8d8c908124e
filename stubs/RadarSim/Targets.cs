// Streamed targets (RangePlotControl): the stream mask variable SM and the streams its bits start, as
// the program's model classes ask for them and its parsers read them. A vehicle passes every 2 s at 30 mph, in turn at
// 16 ft (lane 1) and at 31 ft (lane 2), seen for 0.6 s (age counts from 1), its magnitude rising to 2000 and falling; a
// frame each radar packet period (the model class's PacketCntToSec: 6.25 ms on the PD family, 2.2 ms on the SpeedLane).
// - target stream (SM bit radar_pd300.STREAM_TG; on the BikeTrack the bit its model class asks for,
//   RADAR_SM_FLAGS.SM_ALLTARGETSTREAM): [47, n x REMOTETARGET (id, age, range, speed, mag, miss: 20 bytes,
//   range in RNGRES mils, speed in MPH16 units)].
// - the SpeedLane (and Pro) is two radars radarSeparationFeet apart, so on STREAM_TG its frames are pairs: [75, n0 u16,
//   n1 u16, a byte, n0 targets of radar 0, n1 of radar 1]; radar 1 sees each vehicle first and radar 0 the whole packets
//   it takes to cross the separation later. On STREAM_TG_SUMM, once both have lost it, a summary [76, 28 bytes] laid out
//   as RangePlotControl.ProcessTargetSummary hands it to TargetSummaryData: ids u16 at 0 and 2, first packets u32 at 4
//   and 8, ages at 12 and 14, peak magnitudes at 16 and 18, lane (from 1) at 20, direction at 21, length and speed in
//   hundredths at 22 and 24.
// - the radars whose model class compensates clutter (doBGC: the SpeedLane, the BikeTrack) also see a standing reflector
//   (background clutter, at 45 ft) until the program has the clutter compensated (message 57).
// - where the model reports CAP_TGINFOSTREAM (the DC310), on its mask_sm_tginfostream bit: as each vehicle is lost,
//   [74, TARGETINFO (confidence, mph, track in 2 ft, magnitude in 4s, track consistency, flags: bit 0 logged)].
// Radar.Handle calls StreamRequest first.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using BelsaRio.Models.Comm;

namespace RadarSim
{
    partial class Radar
    {
        const int Mph = 30;
        const double FeetPerSec = Mph * 5280 / 3600.0;
        short streamMask;
        Thread streamer;
        double packetSec;
        int perVehicle, seen, pairLag = -1;
        bool clutter;
        ushort tgInfoMask, tgMask = radar_pd300.STREAM_TG;
        short speedBits;

        /// <summary>What the streams take from the program's model class: its packet period, its units, its radars.</summary>
        void InitStreams(radar_generic m)
        {
            packetSec = m.PacketCntToSec(1) > 0 ? m.PacketCntToSec(1) : 0.00625;
            perVehicle = (int)Math.Round(2 / packetSec);
            seen = (int)Math.Round(0.6 / packetSec);
            if (m is radar_pd300)
                speedBits = (short)Math.Round(Mph * ((radar_pd300)m).mph16 / 16.0);
            if (m is radar_speedlane)
            {
                pairLag = (int)Math.Round(((radar_speedlane)m).radarSeparationFeet / FeetPerSec / packetSec);
                Console.WriteLine("paired targets: radar 0 sees each vehicle {0} packets after radar 1", pairLag);
            }
            // SD and UN, which the program reads into every packet recording's header (GetRTGInfoTagsForRadar), where the
            // model class registers none: the SpeedLane's two radars sample together, and UN 0 is the model's first units.
            if (m is radar_speedlane || m is radar_pd400)
                foreach (string name in new[] { "SD", "UN" })
                    if (VarIndex((byte)name[0], (byte)name[1]) < 0)
                        vars.Add(new KeyValuePair<string, short>(name, 0));
            clutter = m is radar_speedlane || m is radar_bike_track;
            if (m is radar_bike_track)
                tgMask = (ushort)RADAR_SM_FLAGS.SM_ALLTARGETSTREAM;
            if (m.isTgInfoStreamSupported)
                tgInfoMask = m.mask_sm_tginfostream;
        }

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
                if (Streaming && streamer == null)
                    (streamer = new Thread(() => Stream(link)) { IsBackground = true }).Start();
            }
            else
                return false;
            return true;
        }

        bool Streaming { get { return (streamMask & (tgMask | tgInfoMask)) != 0; } }

        /// <summary>Radar's view of vehicle at t packets after it came into view: a REMOTETARGET, or nothing.</summary>
        byte[] Seen(int vehicle, int t)
        {
            if (t < 0 || t >= seen)
                return new byte[0];
            return Cat(vehicle + 1, t + 1, (vehicle % 2 == 0 ? 16 : 31) * 120, speedBits, (short)(1200 + 800 * Math.Sin(Math.PI * (t + 1) / (seen + 1))), 0);
        }

        void Stream(Link link)
        {
            Stopwatch clock = Stopwatch.StartNew();
            try
            {
                for (int n = 0; Streaming; n++)
                {
                    while (clock.Elapsed.TotalSeconds < n * packetSec)
                        Thread.Sleep(1);
                    int vehicle = n / perVehicle, t = n % perVehicle;
                    bool tg = (streamMask & tgMask) != 0;
                    byte[] bg = clutter ? Cat(1000, n + 1, 45 * 120, (short)0, (short)1500, 0) : new byte[0];
                    if (tg && pairLag < 0)
                        link.Send(Cat(RadarPacketClass.MSG_TGSTREAM, Seen(vehicle, t), bg));
                    else if (tg)
                    {
                        byte[] r0 = Cat(Seen(vehicle, t - pairLag), bg), r1 = Cat(Seen(vehicle, t), bg);
                        link.Send(Cat(RadarPacketClass.MSG_TGSTREAM_PAIR, (short)(r0.Length / 20), (short)(r1.Length / 20), (byte)0, r0, r1));
                        if (t == seen + pairLag && (streamMask & radar_pd300.STREAM_TG_SUMM) != 0)
                            link.Send(Cat(RadarPacketClass.MSG_TGSTREAM_SUMM, (short)(vehicle + 1), (short)(vehicle + 1), n - seen, n - seen - pairLag,
                                (short)seen, (short)seen, (short)2000, (short)2000, (byte)(vehicle % 2 + 1), (byte)1, (short)1500, (short)(Mph * 100), (short)0));
                    }
                    if ((streamMask & tgInfoMask) != 0 && t == seen)
                        link.Send(Cat(RadarPacketClass.MSG_TGINFOSTREAM, (byte)90, (short)Mph, (short)Math.Round(FeetPerSec * 0.6 / 2), (short)(2000 / 4), (byte)95, (short)1));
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
