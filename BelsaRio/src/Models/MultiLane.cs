using System;
using System.Collections.Generic;

namespace BelsaRio.Models
{
    /// <summary>
    /// The counts of every lane at one time; lanes are indexed by their raw (zero-based) lane number.
    /// </summary>
    [Serializable]
    public class MultiLane
    {
        private List<int> _laneCounts = new List<int>();

        public DateTime StartTime { get; set; }

        public MultiLane()
        {
        }

        public MultiLane(DateTime startTime)
        {
            StartTime = startTime;
        }

        /// <summary>
        /// Adds count to the lane and returns the number of lanes held.
        /// </summary>
        public int AddLaneCount(int laneNo, int count)
        {
            while (_laneCounts.Count <= laneNo)
                _laneCounts.Add(0);
            _laneCounts[laneNo] += count;
            return _laneCounts.Count;
        }

        public int GetLaneCount(int laneNo)
        {
            return (laneNo >= 0 && laneNo < _laneCounts.Count) ? _laneCounts[laneNo] : 0;
        }

        /// <summary>
        /// The lane counts, padded with zeros to at least size entries.
        /// </summary>
        public List<float> FillListToSize(int size)
        {
            List<float> list = _laneCounts.ConvertAll(c => (float)c);
            while (list.Count < size)
                list.Add(0);
            return list;
        }
    }
}
