using System;

namespace BelsaRio.Models
{
    /// <summary>
    /// One bicycle from a bike track radar's raw data table; sorts by its timestamp.
    /// </summary>
    [Serializable]
    public class BikeTrackRawData : IComparable<BikeTrackRawData>
    {
        public int m_importID;
        public DateTime dt;
        public float speed;
        public LaneEnum laneNo;
        public TARGET_DIRECTION dir;
        public int sequencenumber;
        public double lat;
        public double lon;
        public bool IsIncomingLeftToRight;
        public bool IsFiltered;

        public int CompareTo(BikeTrackRawData other)
        {
            return dt.CompareTo(other.dt);
        }
    }
}
