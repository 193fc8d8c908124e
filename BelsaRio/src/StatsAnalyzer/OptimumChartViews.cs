using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


/*
Qty of Elements	Seconds per Rebin
10000	14400 (4hr)
5000	7200 (2hr)
2500	3600 (1hr)
1250	1800 (30min)
250		900 (15min)
50		300 (5min)
10		60 (1min)
*/


namespace BelsaRio.StatsAnalyzer
{
    public static class OptimumChartViews
    {
        /// <summary>
        /// Returns Optimum Rebins.
        /// Records must always be in descending order.
        /// </summary>
        /// <param name="elements">number of Elements that exists in set.</param>
        /// <returns>Returns a array of integers.</returns>
        public static int[] GetOptimumRebin(int elements)
        {
            List<int> optRebins = new List<int>();
            // Stops at the first threshold the count exceeds, then takes that rebin and every
            // finer one. For example, 3000 elements gives {3600, 1800, 900, 300, 60, -1}.
            for (int x = 0; x < recordsVrebinSecs.GetLength(0); x++)
            {
                if (elements > recordsVrebinSecs[x, 0])
                {
                    for (int y = x; y < recordsVrebinSecs.GetLength(0); y++)
                    {
                        optRebins.Add(recordsVrebinSecs[y, 1]);
                    }
                    return (optRebins.ToArray());
                }
            }
            // Reached only when elements is 1 or less, and the result is then {-1}.
            optRebins.Add(recordsVrebinSecs[recordsVrebinSecs.GetLength(0) - 1, 1]);

            return (optRebins.ToArray());
        }

        /// <summary>
        /// Based on the window width and the seconds it spans, returns the rebins that fit
        /// and are among the available views.
        /// </summary>
        /// <param name="windowWidth">width of the window.</param>
        /// <param name="windowWidthSec">seconds spanned by the window.</param>
        /// <param name="numrecords">number of records.</param>
        /// <param name="viewsavailable">rebin views that are available.</param>
        /// <returns>Returns a array of integers.</returns>
        public static int[] GetOptimumRebin(int windowWidth, int windowWidthSec, int numrecords, int[] viewsavailable)
        {
            List<int> optRebins = new List<int>();
            for (int x = 0; x < (recordsVrebinSecs.GetLength(0)); x++)
            {
                // windowWidth/8 is integer division. For example, width 800 gives 100, so a 86400
                // s span skips 900 (96 intervals) and starts at 300 (288).
                if (((double)windowWidthSec / (double)recordsVrebinSecs[x, 1]) > (windowWidth/8))
                {                    
                    for (int y = x; y < recordsVrebinSecs.GetLength(0); y++)
                    {
                        bool found = false;
                        // Keeps only rebins that also appear in viewsavailable, and the order
                        // stays coarsest first.
                        foreach (var view in viewsavailable)
                        {
                            if (view == recordsVrebinSecs[y, 1])
                            {
                                found = true;
                                break;
                            }
                        }
                        if (found)
                        {
                            optRebins.Add(recordsVrebinSecs[y, 1]);
                        }
                    }
                    // If no available view matched, the scan moves on to finer rows. If none ever
                    // match, the result falls back to {-1}.
                    if (optRebins.Count > 0)
                    {
                        return (optRebins.ToArray());
                    }
                }
            }
            optRebins.Add(recordsVrebinSecs[recordsVrebinSecs.GetLength(0) - 1, 1]);

            return (optRebins.ToArray());
        }


        /// <summary>
        /// Rows run from coarsest to finest: a minimum record count and its rebin in seconds. The
        /// final row's -1 is what both methods return when nothing else qualifies.
        /// </summary>
        private static int[,] recordsVrebinSecs = new int[,] { { 10000, 14400 }, { 5000, 7200 }, { 2500, 3600 }, { 1250, 1800 }, { 250, 900 }, { 50, 300 }, { 10, 60 }, { 1, -1} };
    }
}
