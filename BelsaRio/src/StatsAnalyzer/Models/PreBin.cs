/*
 * Holds one bin granularity in minutes with a bin limit and an overall sparse count array, plus
 * per lane or group count arrays created empty on first request and reused afterward.
 */
using System.Collections.Generic;
using BelsaRio.Core;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.StatsAnalyzer.Models
{
    public class PreBin
    {
        public int BinSize { get; set; }

        public int MaxBinCount { get; set; }

        public SparseArrayNonNegativeInt Bins {get; set;}

        /// <summary>
        /// Keys compare case-sensitively, so names that differ only in case get separate arrays.
        /// </summary>
        Dictionary<string, SparseArrayNonNegativeInt> m_laneTotals;

        public PreBin()
        {
            m_laneTotals = new Dictionary<string, SparseArrayNonNegativeInt>();
        }

        public override string ToString()
        {
            // Sizes of 60 or more show as whole hours by integer division, so 90 shows as 1.
            if (this.BinSize == 1)
                return string.Format(BelsaRio.StatsAnalyzer.Internationalization.StringResources.STR_MinFormat, this.BinSize);
            else if (this.BinSize < 60)
                return string.Format(BelsaRio.StatsAnalyzer.Internationalization.StringResources.STR_MinutesFormat, this.BinSize);
            else // string representation in hours for bin sizes of 60 minutes or more
                return string.Format(BelsaRio.StatsAnalyzer.Internationalization.StringResources.STR_HrsFormat, this.BinSize / 60);
        }

        /// <summary>
        /// Every call with a name returns the same stored array, so counts a caller adds to it
        /// persist.
        /// </summary>
        public SparseArrayNonNegativeInt LaneBins(string landOrGroupName)
        {
            if (!m_laneTotals.ContainsKey(landOrGroupName))
            {
                m_laneTotals.Add(landOrGroupName, new SparseArrayNonNegativeInt());
            }
            return m_laneTotals[landOrGroupName];
        }
    }
}
