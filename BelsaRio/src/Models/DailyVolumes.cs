using System; 
using System.Collections.Generic;
using System.Linq;
using TracerX;
using dotnetCHARTING.WinForms;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.Models {
    /// <summary>
    /// Totals vehicle counts per day and per time bin, and finds AM and PM peak intervals both for
    /// weekdays only and for all seven days. Peak results stay at DateTime.MinValue and -1 until
    /// PeakAverage finds a peak.
    /// </summary>
    [Serializable()]
    public class DailyVolumes {
        #region Member variables

        /// <summary>
        /// Must be 60, 30 or 15, because IndexFromTime and TimeFromIndex throw on anything else.
        /// The first IncVolume or PeakAverage call raises the exception.
        /// </summary>
        private int _peakTimeInterval;              // Length in minutes of peak time bins: 60, 30, or 15

        /// <summary>
        /// Each array has 1440 / m_binSize + 1 slots. When m_binSize is zero or less it has one
        /// slot holding the whole day's total.
        /// </summary>
        private Dictionary<DateTime, int[]> m_dailyBins;        // Key is day, arrays are bins containing vehicle counts.
        /// <summary>
        /// Each index is the end of a rolling one-hour window in _peakTimeInterval steps. IncVolume
        /// adds a count to every index whose window covers it, so each value is a one-hour sum.
        /// </summary>
        private Dictionary<int, Dictionary<DateTime, int>> _allHour;        // Key is time index, int is list of days and counts for that hour.

        private DateTime _morningFiveHour;
        private DateTime _morningSevenHour;
        private DateTime _afternoonFiveHour;
        private DateTime _afternoonSevenHour;
        private int _morningFiveAverage;
        private int _morningSevenAverage;
        private int _afternoonFiveAverage;
        private int _afternoonSevenAverage;
        private int m_binSize;
        #endregion Member variables

        #region properties
        public DateTime MorningFiveHour { get { return _morningFiveHour; } }
        public DateTime MorningSevenHour { get { return _morningSevenHour; } }
        public DateTime AfternoonFiveHour { get { return _afternoonFiveHour; } }
        public DateTime AfternoonSevenHour { get { return _afternoonSevenHour; } }
        public int MorningFiveAverage { get { return _morningFiveAverage; } }
        public int MorningSevenAverage { get { return _morningSevenAverage; } }
        public int AfternoonFiveAverage { get { return _afternoonFiveAverage; } }
        public int AfternoonSevenAverage { get { return _afternoonSevenAverage; } }

        
        #endregion properties

        #region Construction
        /// <summary>
        /// binSize is in minutes. A value of zero or less keeps only daily totals.
        /// </summary>
        public DailyVolumes(int binSize, int peakTimeInterval) {
            _peakTimeInterval = peakTimeInterval;
            m_binSize = binSize;

            _morningFiveHour = DateTime.MinValue;
            _morningSevenHour = DateTime.MinValue;
            _afternoonFiveHour = DateTime.MinValue;
            _afternoonSevenHour = DateTime.MinValue;
            _morningFiveAverage = -1;
            _morningSevenAverage = -1;
            _afternoonFiveAverage = -1;
            _afternoonSevenAverage = -1;

            Reset();
        }

        /// <summary>
        /// Replaces both dictionaries rather than clearing them, which drops all counts. Peak
        /// results from an earlier PeakAverage call are left as they were.
        /// </summary>
        public void Reset() {
            // With 15-minute intervals this gives 4 sets and 4*23+1 = 93 indexes, 0 through 92.
            // Index 92 is 23:00, the last index IndexFromTime can return.
            int sets = 60 / _peakTimeInterval;

            m_dailyBins = new Dictionary<DateTime, int[]>();        // Clearing the dictionaries ensures that old bins waiting to be
                                                                    // recalculated are not used.

            _allHour = new Dictionary<int, Dictionary<DateTime, int>>();
            for (int i = 0; i < sets*23 + 1; i++) {
                _allHour[i] = new Dictionary<DateTime, int>();
            }
        }

        /// <summary>
        /// Designed to convert a given time and increment to dictionary indexes, or (more often) the indexes needed
        /// to get an extreme average of x measured from a given time. Left for flexibility to perform other calcs.
        /// </summary>
        private List<int> IndexFromTime(DateTime theTime, int increment) {
            // Returns the indexes of every rolling hour that contains theTime. At 15 minutes,
            // 08:20 gives end index 8*4+1 = 33 and start index 30, so the result is 30 through 33.
            // Near midnight the start is clamped to 0, and from 23:00 on the end is clamped to
            // index 23*numSets.
            if ((increment != 60) && (increment != 30) && (increment != 15))
                throw new ArgumentException(String.Format(CodeStrings.HARD_DailyVolumesIndexFromTimeEx, increment));

            List<int> result;
            int hour;
            int i;
            int min;
            int indexStart;
            int indexEnd;
            int numSets = 60 / increment;

            hour = theTime.Hour * numSets;
            min = (theTime.Minute / increment);
            indexEnd = hour + min;

            // Steps back numSets-1 slots, so the windows that end at indexStart through indexEnd
            // all cover theTime.
            indexStart = indexEnd - numSets + 1;
            if (indexStart < 0)
                indexStart = 0;

            if (indexEnd >= 23 * numSets)
                indexEnd = 23 * numSets;

            result = new List<int>();
            for (i = indexStart; i <= indexEnd; i++)
                result.Add(i);

            return result;
        }

        /// <summary>
        /// Turns an index back into a time of day, for example 33 at 15 minutes gives 08:15. Only
        /// the time part has meaning; the date is fixed.
        /// </summary>
        private DateTime TimeFromIndex(int index, int increment) {
            if ((increment != 60) && (increment != 30) && (increment != 15))
                throw new ArgumentException(string.Format(CodeStrings.HARD_DailyVolumesTimeFromIndexEx, increment));

            int hour;
            int min;
            int numSets = 60 / increment;

            hour = (index / numSets);
            min = (index % numSets) * increment;

            return new DateTime(2016, 11, 15, hour, min, 0);
        }

        /// <summary>
        /// Calls the index conversions on sample times and throws away the results, so it changes
        /// no state.
        /// </summary>
        private void DoTests() {
            // Verify  the IndexFromTime method.

            DateTime dateTime = new DateTime(2016, 11, 16, 0, 10, 0);
            IndexFromTime(dateTime, 15);

            dateTime = new DateTime(2016, 11, 16, 0, 15, 0);
            IndexFromTime(dateTime, 15);

            dateTime = new DateTime(2016, 11, 16, 0, 25, 0);
            IndexFromTime(dateTime, 15);

            dateTime = new DateTime(2016, 11, 16, 0, 30, 0);
            IndexFromTime(dateTime, 15);

            dateTime = new DateTime(2016, 11, 16, 0, 35, 0);
            IndexFromTime(dateTime, 15);

            dateTime = new DateTime(2016, 11, 16, 0, 45, 0);
            IndexFromTime(dateTime, 15);

            dateTime = new DateTime(2016, 11, 16, 0, 55, 0);
            IndexFromTime(dateTime, 15);

            dateTime = new DateTime(2016, 11, 16, 1, 0, 0);
            IndexFromTime(dateTime, 15);

            dateTime = new DateTime(2016, 11, 16, 1, 20, 0);
            IndexFromTime(dateTime, 15);

            dateTime = new DateTime(2016, 11, 16, 23, 0, 0);
            IndexFromTime(dateTime, 15);

            dateTime = new DateTime(2016, 11, 16, 23, 16, 0);
            IndexFromTime(dateTime, 15);

            dateTime = new DateTime(2016, 11, 16, 23, 31, 0);
            IndexFromTime(dateTime, 15);

            dateTime = new DateTime(2016, 11, 16, 23, 46, 0);
            List<int> dlist;
            dlist = IndexFromTime(dateTime, 15);

            foreach (int k in dlist) {
                TimeFromIndex(k, 15);
            }
        }

        /// <summary>
        /// Adds incAmount to the daily bin for dt and to every rolling-hour index that covers dt.
        /// </summary>
        public void IncVolume(DateTime dt, int incAmount) {
            // This method increments the total vehicle count for a given volume.
            Dictionary<DateTime, int> values;

            // This if statement is necessary because the end of binning
            // intervals can end on the "9" minute, whereas all others
            // end on the "0" minute. See the IndexFromTime method.
            // The result was an out-of-bounds array index in the peak time 
            // calcs of the HistDataGroup constructor.
            if ((dt.Minute == 0) && (dt.Second == 0))
                dt = dt.AddMinutes(-1.0);

            // Increments the daily bins.
            if(m_binSize > 0) {
                // TotalMinutes is rounded, not truncated, so a time with seconds past the half
                // minute falls in the next minute. The extra array slot keeps a bin number of 1440
                // / m_binSize in range.
                int binNumber = Convert.ToInt32(dt.TimeOfDay.TotalMinutes) / m_binSize;
                if(!m_dailyBins.ContainsKey(dt.Date)) {
                    int arraySize = (1440 / m_binSize) + 1;
                    m_dailyBins.Add(dt.Date, new int[arraySize]);
                }
                m_dailyBins[dt.Date][binNumber] += incAmount;
            } else {                         // Just total up the days.
                if(!m_dailyBins.ContainsKey(dt.Date)) {
                    m_dailyBins.Add(dt.Date, new int[1]);
                }
                m_dailyBins[dt.Date][0] += incAmount;
            }

            // Increments the hourly bins.
            foreach (int k in IndexFromTime(dt, _peakTimeInterval)) {
                // Every index IndexFromTime returns already exists after Reset, so this branch
                // only runs if Reset made fewer entries than IndexFromTime can produce.
                if (_allHour.ContainsKey(k))
                    values = _allHour[k];
                else {
                    // This line creates the first bin for a given index. They were all initialized in Reset.
                    values = new Dictionary<DateTime, int>();
                    _allHour[k] = values;
                }

                // If the bin for a given hour doesn't exist (is not in the dictionary
                // keys), then we need to add it.
                if (!values.ContainsKey(dt.Date))           // If we already have a MM/DD/YYYY bin...
                    values.Add(dt.Date, 0);                 // ... if not, then add a new one.

                // Then increment it.

                values[dt.Date] += incAmount;
            }
        }

        /// <summary>
        /// Returns 0 for a day with no data. Returns the sum of all of that day's bins otherwise.
        /// </summary>
        protected int GetTotalForDate(DateTime dt) {
            int num = 0;
            if (m_dailyBins.ContainsKey(dt.Date)) {
                foreach (int i in m_dailyBins[dt.Date])
                    num += i;
            }

            return num;
        }

        /// <summary>
        /// Averages daily totals over every stored date that falls on dow, using integer division.
        /// Returns -1 when no date matches.
        /// </summary>
        private int AverageForDay(DayOfWeek dow) {
            int total = 0;
            int count = 0;

            foreach (KeyValuePair<DateTime, int[]> mDailyBin in m_dailyBins) {
                DateTime key = mDailyBin.Key;
                key = key.Date;
                if (key.DayOfWeek == dow) {
                    total += GetTotalForDate(mDailyBin.Key.Date);
                    count++;
                }
            }

            if (count == 0)
                return -1;

            return Convert.ToInt32(total / count);
        }

        /// <summary>
        /// Integer average of the values whose dates fall on theDay, or -1 when none do. A real
        /// average of 0 also means "no data" to callers that test for &gt; 0.
        /// </summary>
        private int AverageMultipleDays(Dictionary<DateTime, int> data, DayOfWeek theDay) {
            int result;
            int  sums = 0;      // Sum of daily totals for each Monday, Tuesday, etc.
            int count = 0;      // Number of Mondays, Tuesdays, etc.

            foreach (KeyValuePair<DateTime, int> kvp in data) {
                if (kvp.Key.DayOfWeek == theDay) {
                    sums += kvp.Value;
                    count++;
                }
            }

            if (count == 0)
                return -1;

            result = Convert.ToInt32(sums   / count);

            return result;
        }

        /// <summary>
        /// Finds the first index of the largest value in [startIndex, endIndex), where endIndex
        /// &lt; 0 means the array end. Returns -1 for an empty range.
        /// </summary>
        private int maxIndex(int[] data, int startIndex = 0, int endIndex = -1) {
            int result = -1;
            int maxVal = -1;

            if (endIndex < 0)
                endIndex = data.Length;

            for (int k = startIndex; k < endIndex; k++) {
                if (data[k] > maxVal) {
                    maxVal = data[k];
                    result = k;
                }
            }

            return result;
        }

        /// <summary>
        /// Calculates the peak average: The time interval with the most vehicles,
        /// in the morning and in the afternoon, both for Monday through Friday
        /// and for all seven days of the week.
        /// </summary>
        public void PeakAverage() {
            // Computes two values per time index. hourlyValues is the mean of the Monday–Friday
            // averages. afternoonValues, despite its name, is the mean over all seven days. Days
            // whose average is 0 or -1 are left out of both the sum and the count.
            if (_allHour != null && _allHour.Keys.Count > 0) {
                int[] hourlyValues = new int[_allHour.Keys.Count];
                int[] afternoonValues = new int[_allHour.Keys.Count];

                int morningMaxIndex;        // Index in the array of the peaks in the AM...
                int afternoonMaxIndex;      // ... and the PM.
                int sevenMorningMaxIndex;
                int sevenAfternoonMaxIndex;

                int count = 0;              // Index of the current time interval.
                int total;                  // Accumulator for hourly calcs. Reset for each iteration.
                int totals;                 // Accumulator of the total for all seven days.
                int dailyAvg;               // Single day, such as accumulated Fridays.
                int morningIntervalTotal;   // Used to average calculations.
                int numMorningAverages;     // Of days, such as Mondays, Wednesdays to average into one time set.
                int numAfternoonAverages;   // Same as numMorningAverages, for all seven days.

				// count is the array slot for each entry, taken in dictionary enumeration order.
				// This matches the time index only while keys were inserted 0..n in order and
				// never removed, as Reset does it.
				foreach (KeyValuePair<int, Dictionary<DateTime, int>> kvp in _allHour) {
                    morningIntervalTotal = 0;
                    totals = 0;
                    numMorningAverages = 0;
                    numAfternoonAverages = 0;

                    Dictionary<DateTime, int> val = kvp.Value;
                    if (val != null) {
                        total = 0;

                        dailyAvg = AverageMultipleDays(val, DayOfWeek.Monday);
                        if (dailyAvg > 0) {
                            total += dailyAvg;
                            numMorningAverages++;
                            numAfternoonAverages++;
                        }

                        dailyAvg = AverageMultipleDays(val, DayOfWeek.Tuesday);
                        if (dailyAvg > 0) {
                            total += dailyAvg;
                            numMorningAverages++;
                            numAfternoonAverages++;
                        }

                        dailyAvg = AverageMultipleDays(val, DayOfWeek.Wednesday);
                        if (dailyAvg > 0) {
                            total += dailyAvg;
                            numMorningAverages++;
                            numAfternoonAverages++;
                        }

                        dailyAvg = AverageMultipleDays(val, DayOfWeek.Thursday);
                        if (dailyAvg > 0) {
                            total += dailyAvg;
                            numMorningAverages++;
                            numAfternoonAverages++;
                        }

                        dailyAvg = AverageMultipleDays(val, DayOfWeek.Friday);
                        if (dailyAvg > 0) {
                            total += dailyAvg;
                            numMorningAverages++;
                            numAfternoonAverages++;
                        }

                        // Taken before Saturday and Sunday are added, so it holds only the weekday
                        // sum.
                        morningIntervalTotal += total;

                        dailyAvg = AverageMultipleDays(val, DayOfWeek.Saturday);
                        if (dailyAvg > 0) {
                            total += dailyAvg;
                            numAfternoonAverages++;
                        }

                        dailyAvg = AverageMultipleDays(val, DayOfWeek.Sunday);
                        if (dailyAvg > 0) {
                            total += dailyAvg;
                            numAfternoonAverages++;
                        }

                        totals += total;
                    }

                    if (numMorningAverages > 0)
                        hourlyValues[count] = morningIntervalTotal / numMorningAverages;
                    else
                        hourlyValues[count] = 0;

                    if (numAfternoonAverages > 0)
                        afternoonValues[count] = totals / numAfternoonAverages;
                    else
                        afternoonValues[count] = 0;

                    count++;
                }

                // The split point is the index of the hour ending at 12:00, which is 12*numSets.
                // At 15 minutes that is 48. Morning searches [0, 48); afternoon searches from 48
                // to the end.
                List<int> mindex = IndexFromTime(new DateTime(2016, 11, 12, 12, 0, 0), _peakTimeInterval);
                sevenAfternoonMaxIndex = mindex[mindex.Count-1];
                morningMaxIndex = maxIndex(hourlyValues, 0, sevenAfternoonMaxIndex);
                afternoonMaxIndex = maxIndex(hourlyValues, sevenAfternoonMaxIndex);

                sevenMorningMaxIndex = maxIndex(afternoonValues, 0, sevenAfternoonMaxIndex);
                sevenAfternoonMaxIndex = maxIndex(afternoonValues, sevenAfternoonMaxIndex);

                // Index 0 is treated like "not found", so a peak in the first interval after
                // midnight is never reported.
                if (morningMaxIndex > 0) {
                    _morningFiveHour = TimeFromIndex(morningMaxIndex, _peakTimeInterval);
                    _morningFiveAverage = hourlyValues[morningMaxIndex];
                }

                if (afternoonMaxIndex > 0) {
                    _afternoonFiveHour = TimeFromIndex(afternoonMaxIndex, _peakTimeInterval);
                    _afternoonFiveAverage = hourlyValues[afternoonMaxIndex];
                }

                if (sevenMorningMaxIndex > 0) {
                    _morningSevenHour = TimeFromIndex(sevenMorningMaxIndex, _peakTimeInterval);
                    _morningSevenAverage = afternoonValues[sevenMorningMaxIndex];
                }

                if (sevenAfternoonMaxIndex > 0) {
                    _afternoonSevenHour = TimeFromIndex(sevenAfternoonMaxIndex, _peakTimeInterval);
                    _afternoonSevenAverage = afternoonValues[sevenAfternoonMaxIndex];
                }
            }
        }

        /// <summary>
        /// Mean of the Monday–Friday per-day averages, with weekdays that have no data left out.
        /// Returns -1 if none have data.
        /// </summary>
        public int FiveDayAverage() {
            List<int> dowa = new List<int>();

            dowa.Add(AverageForDay(DayOfWeek.Monday));
            dowa.Add(AverageForDay(DayOfWeek.Tuesday));
            dowa.Add(AverageForDay(DayOfWeek.Wednesday));
            dowa.Add(AverageForDay(DayOfWeek.Thursday));
            dowa.Add(AverageForDay(DayOfWeek.Friday));

            int total = 0;
            int count = 0;

            foreach (int i in dowa) {
                if (i > -1) {
                    total += i;
                    count++;
                }
            }

            if (count == 0)
                return -1;

            return total / count;
        }

        /// <summary>
        /// Same as FiveDayAverage, over all seven weekdays.
        /// </summary>
        public int SevenDayAverage() {
            List<int> dowa = new List<int>();

            dowa.Add(AverageForDay(DayOfWeek.Monday));
            dowa.Add(AverageForDay(DayOfWeek.Tuesday));
            dowa.Add(AverageForDay(DayOfWeek.Wednesday));
            dowa.Add(AverageForDay(DayOfWeek.Thursday));
            dowa.Add(AverageForDay(DayOfWeek.Friday));
            dowa.Add(AverageForDay(DayOfWeek.Saturday));
            dowa.Add(AverageForDay(DayOfWeek.Sunday));

            int total = 0;
            int count = 0;

            foreach (int i in dowa) {
                if (i > -1) {
                    total += i;
                    count++;
                }
            }

            if (count == 0)
                return -1;

            return total / count;
        }
        #endregion Construction
    }
}
