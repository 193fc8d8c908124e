/*
 * Checks the Lanes collection directly: adding lanes by number, refusing a number already in use,
 * and mapping a range to its lane. It also checks finding the next free number and reusing a slot
 * once UpdateLane zeroes it. A maxLanes cap that is fully used makes the next free number -1.
 */
using ChartRecorder;
using Xunit;

namespace StatsAnalyzer.Tests
{
    // The lanes drawn on the live target plot (ChartRecorder Lanes).
    public class LaneDefinitionTests
    {
        private static lanedef Lane(int num, double start, double stop)
        {
            return new lanedef { num = num, startDistY = start, stopDistY = stop };
        }

        [Fact]
        public void LanesKeepOrderFindRangesAndReuseZeroedSlots()
        {
            Lanes lanes = new Lanes();
            Assert.True(lanes.AddLane(Lane(1, 20, 30)));
            Assert.True(lanes.AddLane(Lane(0, 5, 15)));
            // Lane 1 already exists, so a second lane 1 is refused.
            Assert.False(lanes.AddLane(Lane(1, 40, 50)));
            // 30 is lane 1's stop, so a range's end belongs to that lane; 17 falls in the gap
            // between 15 and 20.
            Assert.Equal(1, lanes.rangeToLaneNum(30));
            Assert.Equal(-1, lanes.rangeToLaneNum(17));
            // Numbers 0 and 1 are taken, so 2 is next.
            Assert.Equal(2, lanes.GetNextFreeLaneNum());

            // a lane zeroed by a failed read is reused by number
            Assert.True(lanes.UpdateLane(Lane(0, 0, 0)));
            Assert.Equal(0, lanes.GetNextFreeLaneNum());
            Assert.Equal(1, lanes.numDefinedLanes);
            Assert.True(lanes.AddLane(Lane(0, 6, 12)));
            // Still 30, lane 1's stop, because it is larger than the re-added lane 0's 12.
            Assert.Equal(30, lanes.lastLaneRangeEnd);
        }

        [Fact]
        public void NoFreeLaneNumberOnceMaxLanesAreUsed()
        {
            Lanes lanes = new Lanes { maxLanes = 2 };
            lanes.AddLane(Lane(0, 1, 2));
            lanes.AddLane(Lane(1, 3, 4));
            Assert.Equal(-1, lanes.GetNextFreeLaneNum());
        }
    }
}
