using System;

namespace BelsaRio.Models
{
    /// <summary>
    /// One entry of a sparse speed histogram: the count of vehicles at a speed (or bin index).
    /// </summary>
    [Serializable]
    public struct cntsBySpeed
    {
        public byte speed;
        public int counts;
    }
}
