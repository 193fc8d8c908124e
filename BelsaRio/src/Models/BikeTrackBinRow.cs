/*
 * Accumulates the records of one time bin into several tallies. Speed-range bins take counts by
 * configurable width, a histogram takes them per integer speed, and lane counts take them per
 * lane. A BikeTrackCell supplies the total count and the 85th percentile speed. After the records
 * are added, CalculatePace looks in the histogram for the speed window holding the most records
 * and stores its bounds and share.
 */
using System;
using System.Collections.Generic;

using dotnetCHARTING.WinForms;

namespace BelsaRio.Models
{
	[Serializable]
	public class BikeTrackBinRow
	{
		public int[] Bins { get; set; }
		public DateTime Start { get; set; }

        int m_totalCount;
        BikeTrackCell m_calc;

        List<double> m_speeds;
        private double _speedLimit;

        int[] m_histogram;
        int[] m_classCounts;
        int[] m_laneCount;

        /// <summary>
        /// Delegates to the cell, which sorts its stored speeds in place each time this is read.
        /// </summary>
        public string EigthyFiveSpeedStr
        {
            get
            {
                return (m_calc.EightFiveSpeedStr);
            }

        }

        /// <summary>
        /// Reports the cell's record count, which AddRecord increments together with m_totalCount.
        /// </summary>
        public int TotalCount
        {
            get
            {
                return m_calc.noOfRecords;
            }
        }

        public int PaceStart { get; set; }
        public int PaceEnd { get; set; }
        public double PacePercent { get; set; }
        public int[] ClassCounts { get { return m_classCounts; } }
        public int[] LaneCounts { get { return m_laneCount; } }

        public BikeTrackBinRow(DateTime dtBinStartTime)
        {
            Start = dtBinStartTime;
            Bins = new int[200];
            m_speeds = new List<double>();
            m_calc= new BikeTrackCell();
            m_totalCount = 0;
            m_histogram = new int[200];
            m_classCounts = new int[20];
            m_laneCount = new int[22];
        }

        #region Publics
        /// <summary>
        /// Records faster than 200 are dropped. Convert.ToInt32 rounds to the nearest integer, with
        /// halves going to the even value. Index 0 collects speeds below minBinSpeed, and higher
        /// speeds fall into width-sized bins capped at the last bin. For example, with min 5, max
        /// 40 and width 5, maxNumBins is 8 - 1 + 1 = 8; speed 17 goes to (17 - 5) / 5 + 1 = 3,
        /// speed 3 to 0, and speed 60 to 12, capped to 8.
        /// </summary>
        public void AddRecord(BikeTrackRawData rec, int minBinSpeed, int maxBinSpeed, int speedBinWidth)
        {
            if (rec.speed > 200)
                return;

            int index;
            if (Convert.ToInt32(rec.speed) < minBinSpeed)
                index = 0;
            else
                index = (Convert.ToInt32(rec.speed) - minBinSpeed) /speedBinWidth + 1;       

            int maxNumBins = maxBinSpeed/speedBinWidth - minBinSpeed/speedBinWidth + 1;
            if (index > maxNumBins)
                index = maxNumBins;

            Bins[index]++;
            m_calc.AddRecord(rec);
           
            m_totalCount++;

            int speedIndex = Convert.ToInt32(rec.speed);
            // Only rounded speeds 0 to 199 reach the histogram, so a record that rounds to 200 is
            // left out of the pace calculation.
            if (speedIndex >= 0 && speedIndex < m_histogram.Length)
                m_histogram[speedIndex]++;
            // The lane number indexes a 22-entry array, so lanes must be 0 to 21 or this throws.
            m_laneCount[(int)rec.laneNo]++;
        }
        
        /// <summary>
        /// When the histogram is empty, FindPace returns false and the previous pace values stay as
        /// they were.
        /// </summary>
        public void CalculatePace(int paceInterval)
        {
            int pacestart;
            double pacepct;
            if (FindPace(paceInterval, out pacestart, out pacepct))
            {
                PaceStart = pacestart;
                PaceEnd = pacestart + paceInterval;
                PacePercent = pacepct;
            }
        }
        #endregion //(Publics)
        #region Helpers
        /// <summary>
        /// For each start speed x, sums the histogram counts from x to x + paceInterval inclusive,
        /// so the window covers paceInterval + 1 integer speeds. The first window with the largest
        /// sum wins, because the comparison is strict. The percent is that sum over all histogram
        /// records. For example, with an interval of 10 and 30 of 40 records at speeds 12 to 22,
        /// the result is start 12 and 75%.
        /// </summary>
        private bool FindPace(int paceInterval, out int pacestart, out double pacepct)
        {
            int[] speed = new int[200];
            for (int i = 0; i < 200; i++)
                speed[i] = i;

            pacepct = 0;
            pacestart = 0;
            int[] sumsOfConsecutiveBins = new int[speed.Length];
            int sum = 0;
            for (int x = 0; x < speed.Length; x++)    // step through all speeds
            {
                for (int i = x; i < m_histogram.Length; i++)    //starting at x start counting all of the speeds values within the pace range
                {
                    if (i >= m_histogram.Length)
                        break;
                    if (speed[i] > (speed[x] + paceInterval))
                        break;
                    sumsOfConsecutiveBins[x] += m_histogram[i];
                }
            }
            for (int x = 0; x < m_histogram.Length; x++)
            {
                sum += m_histogram[x];
            }
            if (sum == 0)
                return false;
            int max = 0;
            int maxIndex = 0;
            for (int x = 0; x < sumsOfConsecutiveBins.Length; x++)
            {
                if (sumsOfConsecutiveBins[x] > max)
                {
                    max = sumsOfConsecutiveBins[x];
                    maxIndex = x;
                }
            }
            pacestart = speed[maxIndex];
            pacepct = (((double)sumsOfConsecutiveBins[maxIndex]) / sum) * 100;
            return true;
        }
        #endregion //(Helper Methods)
    }
}
