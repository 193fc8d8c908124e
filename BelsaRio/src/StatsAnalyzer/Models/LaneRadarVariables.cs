using System.Collections.Generic;
using BelsaRio.Core;

namespace BelsaRio.StatsAnalyzer.Models
{
    public class Constants
    {
        /// <summary>
        /// Exact conversion factor: one foot is 0.3048 metres.
        /// </summary>
        public const double feetToMeters = 0.3048;
    }

    public static class LaneRadarVariables
    {
        #region Public members
        /// <summary>
        /// Returns a list of Lane variables Radar that can be L1--L9, La--Lg.
        /// </summary>
        public static List<string> LaneVariables
        {
            get { return _laneVariables; }
        }
        #endregion
        #region Private members
        /// <summary>
        /// Sixteen lane names: digits 1 to 9 followed by letters a to g.
        /// </summary>
        private static List<string> _laneVariables = new List<string> {"L1", "L2", "L3", "L4", "L5", "L6", "L7", "L8", "L9", "La", "Lb", "Lc", "Ld", "Le", "Lf", "Lg"};
        #endregion
    }
}
