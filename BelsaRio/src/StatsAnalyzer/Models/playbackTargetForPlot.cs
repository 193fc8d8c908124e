/*
 * Plain holder for one playback batch of packed target bytes, its target count, stream packet
 * counter and radar number.
 */
using System;

namespace BelsaRio.StatsAnalyzer.Models
{
    public class playbackTargetForPlot
    {
        public byte[] packedTargetArray;

        public int numtargets;

        public UInt32 streamPcktCnt;
        public radarnum rdrnum;

        public playbackTargetForPlot()
        {
        }

    }
}
