using System.Collections.Generic;

namespace BelsaRio.StatsAnalyzer.Models
{
    /// <summary>
    /// Counts kept only for the indexes that have one (index to count).
    /// </summary>
    public class SparseArrayNonNegativeInt : Dictionary<int, int>
    {
    }
}
