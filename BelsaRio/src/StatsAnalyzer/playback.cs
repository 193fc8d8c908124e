/*
 * Holds a shared, settable count of packets to pump each tick.
 */
namespace BelsaRio.StatsAnalyzer
{
    public class playback
    {
        public playback()
        {
        }

        public static int numpacketsToPumpPerTick = 20;

    }
}
