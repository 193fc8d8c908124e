using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BelsaRio.Models
{
    /// <summary>
    /// This class is used to create the small grid used for quick average and
    /// total calculations in the Summary report.
    /// </summary>
    [Serializable]
    public class SummaryGrid
    {
        private DateTime _key;
        private bool _isMonthly;
        /// <summary>
        /// Indexed as [dataSet 0=counts, 1=avg speed, 2=85th pctile, day 0-6, hour 0-23].
        /// </summary>
        private double?[,,] _grid;
        /// <summary>
        /// Indexed as [dataSet, 0=weekday avg, 1=weekend avg, hour]; index 2 is never filled by
        /// CalcTotals.
        /// </summary>
        private double?[,,] _averages;
        private long?[] _totals;
        private double?[] _pctOfTotal;
        private long _totalVehicles;

        #region Public Properties / Indexers

        /// <summary>
        /// Indexer used to access or change values in the grid.
        /// </summary>
        /// <param name="dataSet">Which data grid is being accessed (Counts, Speeds or 85th Pctile) target the data set to apply the values too.</param>
        /// <param name="day">Which day a value applies to (0=Mon...6=Sun). Or 0 to target Non-Holiday Averages, 1 to target Holiday Averages or 2 to target 7-Day Average.</param>
        /// <param name="hour">Which hour a value applies to (0-23)</param>
        /// <returns>double? Representing the value of or setting of the specified data in the grid.</returns>
        public double? this[int dataSet, int day, int hour]
        {
            get { return _grid[dataSet, day, hour]; }
            set { _grid[dataSet, day, hour] = value; }
        }

        /// <summary>
        /// After calling CalcTotals(), this value represents the calculated averages.
        /// </summary>
        public double?[,,] Averages
        {
            get { return _averages; }
        }

        /// <summary>
        /// After calling CalcTotals(), this represents the totals by day, for daily Volumes Only!
        /// </summary>
        public long?[] Totals
        {
            get { return _totals; }
        }

        /// <summary>
        /// returns total vehicles across the entire dataset
        /// </summary>
        public long TotalVehicles
        {
            get { return _totalVehicles; }
        }

        /// <summary>
        /// After calling CalcTotals, this represents the percentage of data each day contains.
        /// </summary>
        public double?[] PercentOfTotal
        {
            get { return _pctOfTotal; }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Returns a set of counts for each hour and day in the created data set as a delimited string
        /// </summary>
        /// <param name="fieldDelimiter">field delimiter in the returned string data</param>
        /// <returns>a string containing a comma delimited list of counts per hour and day in the dataset</returns>
        public string GetVolumesGrid(char fieldDelimiter = '\t')
        {
            return GetGenericGrid(SummaryReportSelection.Counts, fieldDelimiter);
        }

        /// <summary>
        /// Returns a set of min, max, speed and 85th pctle values for each hour and day in the created data set as a delimited string
        /// </summary>
        /// <param name="fieldDelimiter">field delimiter in the returned string data</param>
        /// <returns>a string containing a comma delimited list of speeds per hour and day in the dataset</returns>
        public string GetSpeedGrid(char fieldDelimiter = '\t')
        {
            return GetGenericGrid(SummaryReportSelection.Speeds, fieldDelimiter);
        }

        /// <summary>
        /// Calculates the totals for the data passed to it. In the case of volume summary data, this creates
        /// the totals for each day of the week, weekday and weekend averages per hour, and the percentage
        /// of the total for each day. Average speed and 85th percentile data get weekday and weekend averages per hour.
        /// </summary>
        public void CalcTotals()
        {
            // Start and stop come only from the counts grid; speed averages reuse the same window.
            DateTime datasetStartTime,
                datasetStopTime;
            FindDataStartEndTime(out datasetStartTime, out datasetStopTime);

            // Counts must run first; it is the only step that accumulates _totalVehicles and
            // _totals.
            CalcCountTotals(datasetStartTime, datasetStopTime);
            CalcAvgSpeedTotals(datasetStartTime, datasetStopTime);
            CalcEightyFivePctTotals(datasetStartTime, datasetStopTime);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Returns a set of counts for each hour and day in the created data set as a delimited string
        /// </summary>
        /// <param name="fieldDelimiter">field delimiter in the returned string data</param>
        /// <param name="whichGrid">an int representing the grid to use, turns the types of grids into an abstract concept (whichGrid values are translated from the SummaryReportSelection enumeration)</param>
        /// <returns>a string containing a comma delimited list of values per hour and day in the requested dataset</returns>
        private string GetGenericGrid(SummaryReportSelection whichGrid, char fieldDelimiter)
        {
            double val;
            //convert the members here for convenience
            int wg = (int)whichGrid;
            StringBuilder sb = new StringBuilder();
            
            // Rows are hours and columns are days; every row ends with a trailing delimiter before
            // the newline.
            for (int hour = 0; hour < 24; hour++)
            {
                for (int day = 0; day < 7; day++)
                {
                    //convert to zero on null values
                    val = _grid[wg, day, hour].GetValueOrDefault();
                    sb.Append(string.Format("{0}{1}", val, fieldDelimiter));
                }
                sb.Append(Environment.NewLine);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the start and end of the dataset as time objects in the datasetStartTime and datasetStopTime variables
        /// </summary>
        /// <param name="datasetStartTime">the beginning of data! (as a time)</param>
        /// <param name="datasetStopTime">the end of the data! (as a time)</param>
        private void FindDataStartEndTime(out DateTime datasetStartTime, out DateTime datasetStopTime)
        {
            int totalHrs;
 
            totalHrs = 0;
            bool broke = false;
            // Counts the empty leading hours of the counts grid in Mon..Sun order. For example,
            // data that starts at Tue 03:00 gives 24+3=27, so the start is _key plus 27 h.
            for (int day = 0; day < 7 && !broke; day++)
            {
                for (int hour = 0; hour < 24; hour++)
                {
                    if (_grid[0, day, hour].HasValue)
                    {
                        broke = true;
                        break;
                    }
                    totalHrs++;
                }
            }
            broke = false;
            datasetStartTime = _key.AddHours(totalHrs);
            // Walks back from 168 (7x24) over the empty trailing hours, so the stop is one hour
            // past the last populated cell. An all-empty grid gives a start of _key+168 and a stop
            // of _key.
            totalHrs = 168;
            for (int day = 6; day >= 0 && !broke; day--)
            {
                for (int hour = 23; hour >= 0; hour--)
                {
                    if (_grid[0, day, hour].HasValue)
                    {
                        broke = true;
                        break;
                    }
                    totalHrs--;
                }
            }
            datasetStopTime = _key.AddHours(totalHrs);
        }

        private void CalcEightyFivePctTotals(DateTime datasetStartTime, DateTime datasetStopTime)
        {
            int b4holCnt;
            int dsryCnt;

            double b4holTotal;
            double dsryTotal;
            double v;

            bool recordStarted;
            bool recordStopped;

            for (int hour = 0; hour < 24; hour++)
            {
                recordStarted = false;
                recordStopped = false;
                b4holTotal = dsryTotal = 0;
                b4holCnt = dsryCnt = 0;
                for (int day = 0; day < 7; day++)
                {
                    if (recordStarted == false)
                    {
                        // A cell counts once its hour offset reaches the start, and stops counting
                        // from the stop offset on, so the window is [start, stop).
                        if (_key.AddHours(day*24 + hour) >= datasetStartTime)
                        {
                            recordStarted = true;
                        }
                    }

                    if (recordStarted && recordStopped == false)
                    {
                        if (_key.AddHours(day * 24 + hour) >= datasetStopTime)
                        {
                            recordStopped = true;
                        }
                    }

                    // A null cell becomes -1 and is then skipped, so missing hours do not pull the
                    // average down.
                    v = _grid[2, day, hour] ?? -1;
                    // Days 0-4 (Mon-Fri) feed the weekday average and days 5-6 the weekend
                    // average.
                    if (day < 5)
                    {
                        if (recordStopped == false && recordStarted && v > -1)
                        {
                            b4holTotal += v;
                            b4holCnt++;
                        }
                    }
                    else
                    {
                        if (recordStopped == false && recordStarted && v > -1)
                        {
                            dsryTotal += v;
                            dsryCnt++;
                        }
                    }
                }
                // Hours with no data average to 0 here, while the speed averages use null outside
                // the window.
                if (b4holCnt > 0)
                { _averages[2, 0, hour] = b4holTotal/b4holCnt; }
                else
                { _averages[2, 0, hour] = 0;}

                if (dsryCnt > 0)
                { _averages[2, 1, hour] = dsryTotal/dsryCnt; }
                else
                { _averages[2, 1, hour] = 0;}
            }
        }

        private void CalcAvgSpeedTotals(DateTime datasetStartTime, DateTime datasetStopTime)
        {
            int b4holCnt, dsryCnt;

            double b4holTotal, dsryTotal, v;

            bool recordStarted, recordStopped;

            for (int hour = 0; hour < 24; hour++)
            {
                recordStarted = false;
                recordStopped = false;
                b4holTotal = dsryTotal = 0;
                b4holCnt = dsryCnt = 0;
                for (int day = 0; day < 7; day++)
                {
                    if (recordStarted == false)
                    {
                        if (_key.AddHours(day * 24 + hour) >= datasetStartTime)
                        {
                            recordStarted = true;
                        }
                    }

                    if (recordStarted && recordStopped == false)
                    {
                        if (_key.AddHours(day * 24 + hour) >= datasetStopTime)
                        {
                            recordStopped = true;
                        }
                    }

                    v = _grid[1, day, hour] ?? -1;
                    if (day < 5)
                    {
                        if (recordStopped == false && recordStarted && v > -1)
                        {
                            b4holTotal += v;
                            b4holCnt++;
                        }
                    }
                    else
                    {
                        if (recordStopped == false && recordStarted && v > -1)
                        {
                            dsryTotal += v;
                            dsryCnt++;
                        }
                    }
                }
                // Zero means the hour is inside the recorded window but has no samples; null means
                // it is outside the window.
                if (b4holCnt > 0)
                { _averages[1, 0, hour] = b4holTotal/b4holCnt; }
                else if (recordStarted && !recordStopped)
                { _averages[1, 0, hour] = 0; }
                else
                { _averages[1, 0, hour] = null; }

                if (dsryCnt > 0)
                { _averages[1, 1, hour] = dsryTotal/dsryCnt; }
                else if (recordStarted && !recordStopped)
                { _averages[1, 1, hour] = 0; }
                else
                { _averages[1, 1, hour] = null; }
            }
        }

        private void CalcCountTotals(DateTime datasetStartTime, DateTime datasetStopTime)
        {
            int b4holCnt,
                dsryCnt;
            long b4holTotal,
                dsryTotal,
                v;
            bool recordStarted,
                recordStopped;

            for (int hour = 0; hour < 24; hour++)
            {
                recordStarted = false;
                recordStopped = false;
                b4holTotal = dsryTotal = 0;
                b4holCnt = dsryCnt = 0;

                //iterate here to calculate totals too
                for (int day = 0; day < 7; day++)
                {
                    if (recordStarted == false)
                    {
                        if (_key.AddHours(day * 24 + hour) >= datasetStartTime)
                        {
                            recordStarted = true;
                        }
                    }

                    if (recordStarted && recordStopped == false)
                    {
                        if (_key.AddHours(day * 24 + hour) >= datasetStopTime)
                        {
                            recordStopped = true;
                        }
                    }

                    // Counts are truncated to long; a null becomes -1 and is left out of the
                    // averages.
                    v = (long)(_grid[0, day, hour] ?? -1);
                    if (day < 5)
                    {
                        if (recordStopped == false && recordStarted && v > -1)
                        {
                            b4holTotal += v;
                            b4holCnt++;
                        }
                    }
                    else
                    {
                        if (recordStopped == false && recordStarted && v > -1)
                        {
                            dsryTotal += v;
                            dsryCnt++;
                        }
                    }

                    // Runs for every day and hour, even outside the window, so the totals cover
                    // every populated cell.
                    _totalVehicles += v > 0 ? v : 0;
                    // CalcTotals is not idempotent: each call adds onto _totals and _totalVehicles
                    // again.
                    _totals[day] += (long)_grid[0, day, hour].GetValueOrDefault();
                }

                if (b4holCnt > 0)
                {
                    _averages[0, 0, hour] = ((double)b4holTotal/b4holCnt); 
                }
                else
                { _averages[0, 0, hour] = 0; }

                if (dsryCnt > 0)
                { _averages[0, 1, hour] = ((double)dsryTotal / dsryCnt); }
                else
                { _averages[0, 1, hour] = 0; }
            }

            // With zero vehicles, PercentOfTotal stays all null. For example, 200 of 1000 gives
            // 20.
            if (_totalVehicles > 0)
            {
                for (int i = 0; i < 7; i++)
                {
                    _pctOfTotal[i] = ((double)_totals[i].Value / (double)_totalVehicles) * 100;
                }
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes the headers for Monthly and Daily data displays
        /// </summary>
        /// <param name="key">Date associated with this object</param>
        /// <param name="isMonthly">Determines whether the grid is to be a monthly or daily summary of data.</param>
        public SummaryGrid(DateTime key, bool isMonthly)
        {
            _key = key;
            _isMonthly = isMonthly;
            _grid = new double?[3, 7, 24];
            _averages = new double?[3, 3, 24];
            _totals = new long?[7];
            for (int i = 0; i < _totals.Length; i++)
            {
                // Totals start at 0 rather than null so that += works in CalcCountTotals.
                _totals[i] = 0;
            }
            _pctOfTotal = new double?[7];
            _totalVehicles = 0;
        }
        #endregion
    }
}
