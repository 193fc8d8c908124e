using System;
using System.Collections.Generic;

using BelsaRio.Core;
using BelsaRio.Models.Reports;

using HRLog = BelsaRio.Core.HRLog;

namespace BelsaRio.Models
{
    using StatsAnalyzerStr = StatsAnalyzer.Internationalization.StringResources;
    using StatsAnalyzerCodeStr = StatsAnalyzer.Internationalization.CodeStrings;    
    [Serializable]
    public class LaneAnalysisSet: AnalysisSet
    {
        #region Membervariables

        /// <summary>
        /// Summary page for excel file
        /// </summary>
        CrossFireSummaryPage _summaryPage;

        /// <summary>
        /// AE GUI Request that was used to generate this report
        /// </summary>
        CrossFireReportRequest _request;

        /// <summary>
        /// List of raw records
        /// </summary>
        List<LaneRec> _rawRecords;

        /// <summary>
        /// Multi-Dimensional array that holds monthly totals.
        /// We need to hold these total in a seperate array since
        /// we may not have entire months worth of data in the actual 
        /// data array.
        /// [ Month (0-11), Day (Mon-Sun), Hour (0-23) ]
        /// </summary>
        int[,,] _monthlyTotals;

        /// <summary>
        /// A dictionary containing the totals for each day and an array for each hour
        /// The array holds one total for each hour of the day
        /// </summary>
        Dictionary<DateTime, int[]> _dailyTotals;

        /// <summary>
        /// Dictionary containing totals by hour for the entire dataset
        /// </summary>
        Dictionary<DateTime, MultiLane> _hourlyTotals;
        
        /// <summary>
        /// Array of time bins where we accumalate counts
        /// </summary>
        MultiLane[] _bins;

        /// <summary>
        /// The actual start date of this dataset where data was recorded
        /// </summary>
        DateTime _origStartDate;

        /// <summary>
        /// The actual end date set of this dataset where data was recorded
        /// </summary>
        DateTime _origEndDate;

        /// <summary>
        /// The starting date of data range that should be used for all calculations
        /// </summary>
        DateTime _startDate;

        /// <summary>
        /// The ending date of data range that should be used for all calculations
        /// </summary>
        DateTime _endDate;

        /// <summary>
        /// A list of multilane entities.  Each multilane entity is of a timestamp
        /// and can have only 0 or 1 LaneRecords for a single lane.  so if it has 2
        /// lane records for a timestamp then the totalvehicle count = 2.
        /// </summary>
        Dictionary<DateTime, MultiLane> _multiLaneData;

        /// <summary>
        /// Maximum number of lanes in this dataset
        /// </summary>
        int _maxNumberOfLanes;           

        /// <summary>
        /// The string length representing the counts per lane this is needed for
        /// the excel document font size calculations
        /// </summary>
        List<int> _lanesFieldWidths; 

        /// <summary>
        /// Weekly Summary Grid
        /// </summary>
        SummaryGrid _weeklySummaryGrid;

        /// <summary>
        /// Monthly Summary Grid
        /// </summary>
        SummaryGrid _monthlySummaryGrid;
        #endregion
        
        #region Accessors


        public CrossFireReportRequest CrossFireReportRequest
        {
            get { return _request; }
        }
        
        public List<LaneRec> RawRecords
        {
            get { return _rawRecords; }
        }

        public override DateTime FirstFullDate
        {
            get { throw new NotSupportedException(); }
        }

        public override int NumberOfRecords
        {
            get
            {
                int myRetVal = 0;

                if (_rawRecords != null)
                    myRetVal = _rawRecords.Count;

                return myRetVal;
            }
        }
        public CrossFireSummaryPage SummaryPage
        {
            get { return _summaryPage; }
        }


        /// <summary>
        /// Weekly Summary Grid
        /// This is not a pretty implementation but it works and it uses a generic
        /// summary table class that the AE used for viewing a seperate window
        /// of summary data
        /// </summary>
        public SummaryGrid WeeklySummaryGrid { [System.Diagnostics.DebuggerStepThrough] get { return _weeklySummaryGrid; } }

        /// <summary>
        /// Monthly Summary Grid (follows implementation of the weekly summary grid)
        /// </summary>
        public SummaryGrid MonthlySummaryGrid { [System.Diagnostics.DebuggerStepThrough] get { return _monthlySummaryGrid; } }

        /// <summary>
        /// A list of the lengths of the lane string fields (Count 2, Count 3 etc)
        /// </summary>
        public List<int> LanesFieldWidths { [System.Diagnostics.DebuggerStepThrough] get { return _lanesFieldWidths; } }

        /// <summary>
        /// The maximum number of lanes this analysis set ever had
        /// </summary>
        public int MaxNumberOfLanes { [System.Diagnostics.DebuggerStepThrough] get { return _maxNumberOfLanes; } }

        /// <summary>
        /// A dictionary of each unique timestamp in the data and a
        /// multilane entity
        /// </summary>
        public Dictionary<DateTime, MultiLane> MultiLaneData { [System.Diagnostics.DebuggerStepThrough] get { return _multiLaneData; } }

        
        /// <summary>
        /// Dictionary containing totals by hour for the entire dataset
        /// </summary>
        public Dictionary<DateTime, MultiLane> HourlyTotals { [System.Diagnostics.DebuggerStepThrough] get { return _hourlyTotals; } }
        #endregion

        #region implemented abstract members of AnalysisSet
        public override bool isBinnedData
        {
            get { throw new NotSupportedException(); }
        }

        public override int ActiveView
        {
            get { throw new NotSupportedException(); }
            set { throw new NotSupportedException(); }
        }

        public override string DataLocation
        {
            get { throw new NotSupportedException(); }
        }

        public override string ParsedFilename
        {
            get { throw new NotSupportedException(); }
        }

        public override int[] ViewsAvailable
        {
            get { throw new NotSupportedException(); }
        }

        public override int NumVehicles
        {
            get { throw new NotSupportedException(); }
        }
        #endregion

        public LaneAnalysisSet(CrossFireReportRequest request)
            : base(request)
        {
            _request = request;
        }

        /// <summary>
		/// Generate monthly summary data
		/// </summary>
        public void GenerateMonthlyData(DateTime month)
        {
            SummaryGrid mySummaryGrid = new SummaryGrid(month, true);           
            for (int wkday = 1; wkday <= 7; ++wkday)
            {
                for (int hr = 0; hr < 24; ++hr)
                {
                    int tmpCount = _monthlyTotals[month.Month - 1, wkday - 1, hr];
                    // -1 marks an hour with no data and becomes an empty grid cell rather than a
                    // zero.
                    if (tmpCount == -1)
                        mySummaryGrid[0, wkday - 1, hr] = null;
                    else
                        mySummaryGrid[0, (wkday - 1), hr] = tmpCount;
                }
            }
            mySummaryGrid.CalcTotals();            
            _monthlySummaryGrid = mySummaryGrid;
        }


        /// <summary>
		/// Generate weekly summary data
		/// </summary>
        public void GenerateWeeklyData(DateTime startdate)
        {

            SummaryGrid mySummaryGrid = new SummaryGrid(startdate, false);
            for (int wkday = 1; wkday <= 7; ++wkday)
            {
                for (int hr = 0; hr < 24; ++hr)
                {
                    // Days with no entry in _dailyTotals stay at -1 and show as empty cells.
                    int myCount = -1;
                    DateTime mydatetime = startdate.Date.AddDays(wkday - 1);
                    if (_dailyTotals.ContainsKey(mydatetime))
                    {
                        myCount = _dailyTotals[mydatetime][hr];
                    }
                    if (myCount == -1)
                        mySummaryGrid[0, (wkday - 1), hr] = null;
                    else
                        mySummaryGrid[0, (wkday - 1), hr] = myCount;
                }
            }
            mySummaryGrid.CalcTotals();            
            _weeklySummaryGrid = mySummaryGrid;

        }

        /// <summary>
        /// Duplicate timestamps are not removed for lane data, so this always returns 0.
        /// </summary>
        public override int DeleteDuplicateRecords()
        {
            // Always 0, because no records are removed.
            int myRetVal = 0;
            return myRetVal;
        }

        /// <summary>
        /// Returns an array of counts by timeperiod
        /// </summary>
        /// <param name="timePeriodMinutes"></param>
        /// <param name="startDate"></param>
        /// <param name="stopDate"></param>
        /// <returns></returns>
        public override int[] CountsByTime(int timePeriodMinutes, DateTime startDate, DateTime stopDate)
        {
            int iMaxIndex = -1;
            int timePeriodSecs = timePeriodMinutes * 60;
            long myFirstTimeInEpoch = startDate.ToEpoch();
            Dictionary<int, int> ht = new Dictionary<int, int>();
            foreach (LaneRec curr in _rawRecords)
            {
                int iIndex = 0; 
                // With a positive period, the index counts periods since startDate. With 15
                // minutes, a record 3700 s in has index 3700 / 900 = 4.
                if (timePeriodSecs > 0)
                    iIndex = (int)(((long)(curr.StartTime.ToEpoch()) - myFirstTimeInEpoch) / timePeriodSecs);
                else
                {
                    // not possible to have a 0 or less timeperiod
                    iIndex = (int)((long)(curr.StartTime.ToEpoch()) - myFirstTimeInEpoch);
                }
                if (iIndex < 0)
                    continue;
                if (iIndex > iMaxIndex)
                    iMaxIndex = iIndex;
                // A slot is created even for records that are filtered or after stopDate, so the
                // returned array spans every record from startDate on and those slots stay 0.
                if (!ht.ContainsKey(iIndex))
                    ht[iIndex] = 0;	// init with 0

                if (false == curr.IsFiltered && !(curr.StartTime < startDate) && !(curr.StartTime > stopDate))
                {
                    ht[iIndex] += (curr.Count);
                }
            }

            // With no raw records, iMaxIndex stays -1 and an empty array is returned.
            int[] myRetVal = new int[iMaxIndex + 1];

            foreach (KeyValuePair<int, int> pair in ht)
            {
                myRetVal[pair.Key] = pair.Value;
            }

            return myRetVal;
        }


        /// <summary>
        /// Call this after the AnalysisSet is loaded
        /// </summary>
        /// <param name="rawRecords"></param>
        public void SetRawRecords(List<LaneRec> rawRecords)
        {
            _rawRecords = rawRecords;

            // At least one raw record is required here, because the first and last entries are
            // read without checking.
            this._origStartDate = _rawRecords[0].StartTime.Date;
            // The end date is midnight after the last record's day, so the whole last day falls
            // inside the range. A last record on the 3rd gives an end of the 4th at 00:00.
            this._origEndDate = _rawRecords[_rawRecords.Count - 1].StartTime.Date.AddDays(1);
            this._startDate = _origStartDate;
            this._endDate = _origEndDate;

            List<int> lanesToInclude = new List<int>();

            // This will include all lanes
            for (int i = 0; i < 20; ++i)
                lanesToInclude.Add(i);

            // Filtering runs before the multilane list is built, so that _startDate, _endDate and
            // the IsFiltered/IncludeInPctleCalc flags are already set when the bins are filled.
            int totalVehicles;
            DoApplyFilter(this.FilterInfo, out totalVehicles);

            // Build the multilane list
            BuildMultiLaneList(lanesToInclude);
        }

        /// <summary>
        /// Returns a list of LaneConfiguration objects based on the laneno 
        /// counts in the raw records.  This is useful for importing a
        /// rtda and configuring the lanes since the lanes arent in the file.
        /// </summary>
        /// <returns></returns>
        public List<LaneConfiguration> LanesFromData()
        {
            List<LaneConfiguration> myRetVal = new List<LaneConfiguration>();
            List<int> mLaneList = new List<int>();            

            foreach (LaneRec curRecord in _rawRecords)
            {
                if (mLaneList.Contains(curRecord.LaneNo) == false)
                {
                    mLaneList.Add(curRecord.LaneNo);
                    LaneConfiguration tlc = new LaneConfiguration();
                    tlc.LaneNo = curRecord.LaneNo;
                    myRetVal.Add(tlc);
                }
            }


            return myRetVal;
        }

        /// <summary>
        /// Return the start time of the dataset.
        /// </summary>
        public DateTime StartTime()
        {
            // MaxValue and MinValue in the two methods below stand for an empty dataset.
            if (_rawRecords.Count > 0)
                return _rawRecords[0].StartTime;
            else
                return DateTime.MaxValue;
        }
        /// <summary>
        /// Return the stop time of the dataset.
        /// </summary>
        public DateTime StopTime()
        {
            if (_rawRecords.Count > 0)
                return _rawRecords[_rawRecords.Count - 1].StartTime;
            else
                return DateTime.MinValue;

        }

        /// <summary>
        /// This takes the requested lanes and combines (adds) lanes together and inserts
        /// group counts if the government requests it. ie: double lane 32 and 34 into a single
        /// bin (group) and return it, but, give me the individual lanes too.
        /// </summary>
        /// <param name="laneCounts"></param>
        /// <returns></returns>
        public List<float> LanesToGroups(List<float> laneCounts)
        {
            List<float> retVal = new List<float>();
            List<int> processedLanes = new List<int>();
            foreach (LaneGroup curGroup in _request.LaneGroups)
            {
                string[] lanes = curGroup.Lanes.Split(',');
                float count = 0;
                foreach (string lane in lanes)
                {
                    if (!string.IsNullOrEmpty(lane.Trim()))
                    {
                        // Lane numbers in the group string start at 1, while laneCounts is indexed
                        // from 0. A bad number makes Convert.ToInt32 throw.
                        int currLaneInt = Convert.ToInt32(lane) - 1;
                        count += laneCounts[currLaneInt];
                        processedLanes.Add(currLaneInt);
                    }
                }
                retVal.Add(count);
            }

            // Lanes that are not in any group follow the group totals, in lane order.
            for (int lane = 0; lane < _maxNumberOfLanes; ++lane)
            {
                if (!processedLanes.Contains(lane))
                {
                    retVal.Add(laneCounts[lane]);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns a list of percentiles by lane.  A sum of each lane is calculated for the timespan requested, then 
        /// the percentile is taken of that number and returned
        /// </summary>        
        public List<float> GetLanePercentileCnt(int pctle, DateTime startdate, DateTime enddate)
        {
            MultiLane tmpML = new MultiLane(startdate); // used only for tmpML.LaneCount

            foreach (LaneRec tmpLC in _rawRecords)
            {
                // The start is exclusive and the end inclusive. The break below assumes the
                // records are in time order.
                if (tmpLC.StartTime > startdate && tmpLC.StartTime <= enddate)
                {
                    tmpML.AddLaneCount(tmpLC.LaneNo, tmpLC.Count);
                }

                if (tmpLC.StartTime > enddate)
                    break;
            }
            List<float> retVal = new List<float>();
            for (int lane = 0; lane < _maxNumberOfLanes; ++lane)
            {
                retVal.Add((tmpML.GetLaneCount(lane) * pctle) / 100);
            }            
            return retVal;
        }

        public float GetPercentileCnt(int pctle)
        {
            if (this._rawRecords.Count < 1)
                return 0;
            LaneRec min = _rawRecords[0];
            LaneRec max = _rawRecords[_rawRecords.Count - 1];
            // The start is moved back one minute because the lower bound in getPercentileCnt is
            // exclusive. Without this, the first record would be left out.
            return this.getPercentileCnt(pctle, min.StartTime.AddMinutes(-1.0), max.StartTime);
        }

        /// <summary>
        /// Returns the total count for the hour starting at starthr on the day that lies
        /// wkday - 1 days after startdate, or -1 if no records were found.
        /// </summary>
        public int GetCntsByHr(int starthr, int wkday, DateTime startdate, DateTime enddate)
        {
            int numRecords = 0;
            int retVal = 0;
            DateTime beginHour = new DateTime(startdate.Year, startdate.Month, startdate.Day, starthr, 0, 0);
            // The hour window starts wkday - 1 days after startdate. A record exactly at the start
            // of the hour belongs to the previous hour.
            beginHour = beginHour.AddDays(wkday - 1);
            DateTime endHour = beginHour.AddHours(1);
            foreach (LaneRec tmpLC in this._rawRecords)
            {
                if (tmpLC.StartTime > beginHour && tmpLC.StartTime <= endHour)
                {
                    numRecords++;
                    retVal += tmpLC.Count;
                }
                if (tmpLC.StartTime > enddate)
                    break;
            }

            if (numRecords > 0)
                return retVal;
            else
                return -1;

        }

        /// <summary>
        /// Returns the total count for a single hour of the day summed over every matching
        /// weekday (7 = Sunday) between startdate and enddate, or -1 if no records were found.
        /// </summary>
        public int GetAvgCntsByHr(int starthr, int wkday, DateTime startdate, DateTime enddate)
        {
            int retVal = 0;
            bool recFound = false;
            // Start on the day that matches the weekday number, then go in 7 day incriments
            // until are reach our stop date/time

            DateTime beginHour = new DateTime(startdate.Year, startdate.Month, startdate.Day, starthr, 0, 0);
            // Move forward to the first day matching wkday. Because DayOfWeek numbers Sunday as 0,
            // the value 7 is used for Sunday. Any wkday outside 1 to 7 never matches and loops
            // forever.
            while (true)
            {
                if (wkday == 7)
                {
                    if (beginHour.DayOfWeek == DayOfWeek.Sunday)
                        break;
                    else
                        beginHour = beginHour.AddDays(1);
                }
                else
                {
                    if (beginHour.DayOfWeek == (DayOfWeek)wkday)
                        break;
                    else
                        beginHour = beginHour.AddDays(1);
                }
            }

            while (true)
            {
                DateTime endHour = beginHour.AddHours(1);
                // The loop stops at the first week whose hour ends after enddate, so a partial
                // last hour is not counted.
                if (endHour > enddate)
                    break;
                foreach (LaneRec tmpLC in this._rawRecords)
                {
                    if (tmpLC.StartTime > beginHour && tmpLC.StartTime <= endHour)
                    {
                        recFound = true;
                        retVal += tmpLC.Count;
                    }
                    if (tmpLC.StartTime > enddate)
                        break;
                }
                // The raw list is rescanned once per week, so the cost grows with weeks times
                // records.
                beginHour = beginHour.AddDays(7);
            }

            if (recFound)
                return retVal;
            else
                return -1;
        }
        
        /// <summary>
        /// Return the first record that has a date greater than the current one
        /// sent in.
        /// </summary>
        /// <param name="curdate"></param>
        /// <returns></returns>
        public DateTime GetNextRecordDate(DateTime curdate)
        {
            foreach (LaneRec tLane in _rawRecords)
            {
                // A record exactly at curdate is returned. If none is found, curdate itself is
                // returned.
                if (tLane.StartTime >= curdate)
                    return tLane.StartTime;
            }
            return curdate;
        }

        public int GetDailyTotal(DateTime date)
        {
            // -1 means the day has no entry at all. 0 means the day exists but every hour summed
            // to 0.
            int myRetVal = -1;
            if (_dailyTotals.ContainsKey(date.Date))
            {
                myRetVal = 0;
                foreach (int record in _dailyTotals[date.Date])
                {
                    myRetVal += record;
                }
            }
            return myRetVal;
        }

        /// <summary>
        /// Builds a 2D array of MultiLanes for the week containing startDate.
        /// The first index is the day of the week and the second the hour of the day:
        ///  Row 0 = 12am-12:59am
        ///  Row 1 =  1am-1:59am
        ///  etc
        /// </summary>
        /// <param name="startDate">Use DateTime.DayOfWeek for start day</param>
        public MultiLane[,] CalculateWeeklyData(DateTime startDate)
        {
            using (HRLog.Log.InfoCall())
            {
                MultiLane[,] muArrayVals = new MultiLane[7, 24]; // 7 days by 24 hours

                // If the startdate doesn't start on a Monday
                // then move back to the Monday on or before it
                // so the week always covers Monday through Sunday
                while (startDate.DayOfWeek != DayOfWeek.Monday)
                    startDate = startDate.AddDays(-1);

                DateTime stopDate = startDate.AddDays(7);
                
                foreach (LaneRec lr in _rawRecords)
                {                    
                    // Only records inside the seven days starting from the Monday found above are
                    // counted. The stop date is exclusive.
                    if (lr.StartTime >= startDate && lr.StartTime < stopDate)
                    {
                        // The index here is the raw DayOfWeek value, so Sunday is row 0 and Monday
                        // is row 1. This differs from the Monday-first layout used for the monthly
                        // totals.
                        int dayOfWeek = (int)lr.StartTime.DayOfWeek;
                        int hour = lr.StartTime.Hour;
                        if (muArrayVals[dayOfWeek, hour] == null)
                            muArrayVals[dayOfWeek, hour] = new MultiLane(new DateTime(lr.StartTime.Year, lr.StartTime.Month, lr.StartTime.Day, hour, 0, 0));
                        muArrayVals[dayOfWeek, hour].AddLaneCount(lr.LaneNo, lr.Count);
                    }
                }
                return muArrayVals;
            }
        }
        
        /// <summary>
        /// Same as the build bins above, but take a list of lanes we want to include. If
        /// a lane isn't on the list then the count for that lane gets set to 0. NOTE:  This
        /// is intended for use in the Excel spreadsheet generation.  We dont want to allocate the
        /// memory for _bins the old function allocated the same object so it was the same if we
        /// built the bins with this function or with the one above.  The result we want is
        /// that this function only calcualtes the bins that are in between startDate and endDate.
        /// With most datasets or usually at least, its for efficiency for reports.
        /// </summary>
        /// <param name="lanesToInclude"></param>
        public void BuildMultiLaneList(List<LaneConfiguration> lanesToInclude)
        {
            List<int> lLanesToInclude = new List<int>();
            foreach (LaneConfiguration ci in lanesToInclude)
                lLanesToInclude.Add(ci.LaneNo);
            BuildMultiLaneList(lLanesToInclude);
        }

        /// <summary>
        /// Same as the build bins above, but take a list of lanes we want to include. If
        /// a lane isn't on the list then the count for that lane gets set to 0. NOTE:  This
        /// is intended for use in the Excel spreadsheet generation.  We dont want to allocate the
        /// memory for _bins the old function allocated the same object so it was the same if we
        /// built the bins with this function or with the one above.  The result we want is
        /// that this function only calcualtes the bins that are in between startDate and endDate.
        /// With most datasets or usually at least, its for efficiency for reports.
        /// </summary>
        /// <param name="lLanesToInclude"></param>
        public void BuildMultiLaneList(List<int> lLanesToInclude)
        {
            // Any exception is logged and swallowed, so the totals and bins can be left partly
            // built.
            try
            {
                // The lanes aren't numbered sequentially. (ie 1,2,4) so if we only have 3 lanes
                // we will still will have a bin size of 4 when we use laneno as an index if we did
                // maxlaneno + 1 as the index, so we are using comLanes to count the distinct number
                // of lanes just to be safe, we probably could've just used the laneconfiguration count
                Dictionary<int, int> comLanes = new Dictionary<int, int>();
                using (HRLog.Log.InfoCall())
                {
                    // All aggregates are reallocated on every call, so a rebuild after a filter
                    // change starts from zero.
                    _monthlyTotals = new int[12, 7, 24];
                    _dailyTotals = new Dictionary<DateTime, int[]>();
                    _hourlyTotals = new Dictionary<DateTime, MultiLane>();
                    // The number of summary intervals in the working range. For a two day range
                    // with a 15 minute interval this is 2880 / 15 = 192. One extra bin is added so
                    // a record stamped exactly at _endDate still has a slot.
                    int totalIntervals = (Convert.ToInt32((_endDate - _startDate).TotalMinutes) / StatsAnalyzerConfig.ExcelSummaryInterval);
                    _bins = new MultiLane[totalIntervals + 1];
                    _multiLaneData = new Dictionary<DateTime, MultiLane>();
                    _maxNumberOfLanes = -1;
                    DateTime curdate = DateTime.MinValue;
                    foreach (LaneRec curLaneRec in _rawRecords)
                    {

                        // Track the raw amount of lanes using the laneconfiguration
                        // we cant use the lane number because they arent indexed sequentailly
                        if (!comLanes.ContainsKey(curLaneRec.LaneNo))
                        {
                            comLanes[curLaneRec.LaneNo] = 1;
                        }
                        

                        // this tracks the max number of lanes this dataset ever has
                        // the raw lane configurations arent reliable since they could
                        // change them or the user could've had no configurations but
                        // we had lane counts. rpt headings, lanefilter col counts all use this
                        if (_maxNumberOfLanes < comLanes.Count)
                        {
                            // having to many is bad though cas it inserts empty lanes
                            // when we gens bins (so we have bins of all 0 values for lane logs excel)
                            // but we can bypass that if we want to if this turns into a problem, by using
                            // the same merge or list function that is used to merge/overlay the  lanes that
                            // may not be sequential
                            _maxNumberOfLanes = comLanes.Count;
                        }

                        // Only create stats for records that are in our desired range
                        if (!(curLaneRec.StartTime <= _startDate) && !(curLaneRec.StartTime > _endDate) &&
                            !curLaneRec.IsFiltered && curLaneRec.IncludeInPctleCalc)
                        {
                            // Each record is stamped at the end of its interval, so one minute is
                            // taken off before dividing. With a 15 minute interval, a record at
                            // 00:15 lands in bin (15-1)/15 = 0 and one at 00:16 in bin 15/15 = 1.
                            // Records at or before _startDate are excluded above, so the index is
                            // never negative.
                            int index = Convert.ToInt32((curLaneRec.StartTime - _startDate).TotalMinutes - 1) / StatsAnalyzerConfig.ExcelSummaryInterval;
                            if (_bins[index] == null)
                            {
                                _bins[index] = new MultiLane();
                                _bins[index].StartTime = _startDate.AddMinutes(index * StatsAnalyzerConfig.ExcelSummaryInterval);
                            }
                            if (lLanesToInclude.Contains(curLaneRec.LaneNo))
                            {
                                _bins[index].AddLaneCount(curLaneRec.LaneNo, curLaneRec.Count);
                            }
                            else
                            {
                                // A record for a lane that is not requested is marked as filtered
                                // and skipped, so it also drops out of later percentile and count
                                // queries that check IsFiltered.
                                curLaneRec.IsFiltered = true;
                                continue;
                            }

                            // only create a new timestamp if we have a new one not just another
                            // lane
                            if (curdate != curLaneRec.StartTime.AddSeconds(-1))
                            {
                                curdate = curLaneRec.StartTime.AddSeconds(-1);
                                _multiLaneData[curdate] = new MultiLane(curLaneRec.StartTime.AddSeconds(-1));
                            }

                            if (lLanesToInclude.Contains(curLaneRec.LaneNo))
                            {
                                int tmpLnCnt = _multiLaneData[curdate].AddLaneCount(curLaneRec.LaneNo, curLaneRec.Count);
                                if (_maxNumberOfLanes < tmpLnCnt)
                                {
                                    _maxNumberOfLanes = tmpLnCnt;
                                }
                            }

                            // DayOfWeek puts Sunday at 0. Shifting by one and wrapping gives
                            // Monday = 0 through Sunday = 6, matching the [Month, Day (Mon-Sun),
                            // Hour] layout of _monthlyTotals.
                            int iDayIndex = (int)curdate.DayOfWeek - 1;
                            // DayOfWeek casts Sunday to the 0 index
                            // we dont want that.  Lets check for a negative and
                            // set Sunday to the last index
                            if (iDayIndex < 0)
                                iDayIndex = 6;
                            int iHrIndex = curdate.Hour;
                            int iMonth = curdate.Month;
                            if (!_dailyTotals.ContainsKey(curdate.Date))
                            {
                                _dailyTotals[curdate.Date] = new int[24];
                            }
                            if (lLanesToInclude.Contains(curLaneRec.LaneNo))
                            {
                                _dailyTotals[curdate.Date][iHrIndex] += curLaneRec.Count;
                            }
                            if (lLanesToInclude.Contains(curLaneRec.LaneNo))
                            {
                                _monthlyTotals[iMonth - 1, iDayIndex, iHrIndex] += curLaneRec.Count; // MonthArrays are zero indexed too
                            }

                            DateTime hourlyIndex = new DateTime(curdate.Year, curdate.Month, curdate.Day, curdate.Hour, 0, 0);
                            if (!_hourlyTotals.ContainsKey(hourlyIndex))
                            {
                                _hourlyTotals[hourlyIndex] = new MultiLane();
                            }
                            if (lLanesToInclude.Contains(curLaneRec.LaneNo))
                            {
                                _hourlyTotals[hourlyIndex].AddLaneCount(curLaneRec.LaneNo,curLaneRec.Count);
                            }
                            else
                            {
                                // A zero count is added for lanes that are not included, so the
                                // lane still exists in the hourly MultiLane.
                                _hourlyTotals[hourlyIndex].AddLaneCount(curLaneRec.LaneNo, 0);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                string errStr = string.Format("LaneAnalysisSet.BuildMultiLaneList: Exception'{0}' trace={1}", exc.Message, exc.StackTrace);
                HRLog.Log.Error(errStr);
            }
        }

        /// <summary>
        /// Build a BigGrid of the raw data so we can export raw crossfire data
        /// </summary>
        /// <returns></returns>
        public BigGrid BuildRawExport()
        {
            BigGrid myRetVal = new BigGrid(this);
            List<MultiLane> myRows = new List<MultiLane>();

            MultiLane curRow;
            DateTime lastOne = DateTime.MinValue;
            curRow = new MultiLane();
            foreach (LaneRec m in _rawRecords)
            {
                // A new row is started only when the timestamp changes, so rows depend on
                // same-time records being next to each other.
                if (lastOne != m.StartTime)
                {
                    curRow = new MultiLane(m.StartTime);
                    myRows.Add(curRow);
                    lastOne = m.StartTime;
                }

                curRow.AddLaneCount(m.LaneNo, m.Count);
            }
            // One extra column is allocated for the timestamp. Rows are one per distinct start
            // time, plus a header row.
            myRetVal.Allocate(myRows.Count + 1, Math.Max(_maxNumberOfLanes, _request.LaneConfiguration.Count) + 1);

            int currRow = 0;
            int currCol = 0;
            myRetVal[currRow, currCol++] = StatsAnalyzerCodeStr.HARD_Timestamp;
            foreach (LaneConfiguration dd in _request.LaneConfiguration)
            {
                if (!string.IsNullOrEmpty(dd.NameStr))
                {
                    myRetVal[currRow, currCol++] = dd.NameStr;
                }
                else
                {
                    myRetVal[currRow, currCol++] = dd.NoStr;
                }
            }
            currRow++;
            foreach (MultiLane ml in myRows)
            {
                myRetVal[currRow, 0] = ml.StartTime;
                currCol = 1;
                List<float> retVal = ml.FillListToSize(_maxNumberOfLanes);
                foreach (float cnt in retVal)
                {
                    myRetVal[currRow, currCol++] = cnt;
                }
                currRow++;
            }
            return myRetVal;
        }

        /// <summary>
        /// Builds the raw lane sheet grid with one block of rows for each 24 hour day
        /// followed by a 24 hour summary row and a page number row.
        /// </summary>
        /// <returns></returns>
        public BigGrid BuildRawLaneSheetGrid()
        {
            BigGrid myRetVal;
             int mIntervalMinutes = (int)StatsAnalyzerConfig.ExcelSummaryInterval;
             // This is the number of rows per hour, not per day. A 15 minute interval gives 4.
             int mRowsInWorksheetForOneDay = (60 / mIntervalMinutes); // Rows for 1 hour of data 

            myRetVal = new BigGrid(this);
            TimeSpan mTimeSpn = _endDate - _startDate;
            int mNumberOfDays = (int)Math.Ceiling(mTimeSpn.TotalHours / 24f); // total amount of worksheets we have
            
            // Each day reserves 26 times the rows per hour, plus 3 rows. With 15 minutes that is 4
            // * 26 + 3 = 107 rows per day, and the day count is rounded up.
            int mRows = ((mNumberOfDays * mRowsInWorksheetForOneDay * 26) + (mNumberOfDays * 3));
            int mCols = _request.LaneConfiguration.Count + _request.LaneGroups.Count + 2;

            myRetVal.Allocate(mRows,mCols);
            myRetVal.PageHeight = (mRowsInWorksheetForOneDay * 26 + 7) * 20; // 24 hour summary at 26 rows plus date label and header rows
            DateTime mCurrentDayStart = this._startDate;

            int mBinCounter = 0;
            int mCurRow = 0;            
            int mCurCol = 0;
            int mNumberOfSheets = 0 ;
            while (mCurrentDayStart < _endDate.Date)
            {   
                mCurCol = 0;
                myRetVal[mCurRow, mCurCol++] = StatsAnalyzerStr.STR_Date;
                myRetVal[mCurRow, mCurCol++] = "Total Counts";
                foreach (LaneConfiguration ci in _request.LaneConfiguration)
                {
                    myRetVal[mCurRow, mCurCol++] = ci.NameStr;
                }
                foreach (LaneGroup ci in _request.LaneGroups)
                {
                    myRetVal[mCurRow, mCurCol++] = ci.GroupName;
                }
                mCurRow++;

                // Write all existing records for each lane record
                int mDayTotalRows = (24 * 60) / StatsAnalyzerConfig.ExcelSummaryInterval;
                DateTime tmpDate = mCurrentDayStart;
                // Column sums are indexed by grid column starting at 2, so the lane columns plus
                // group columns must fit in 50 entries.
                int[] _colSums = new int[50];
                for (int cnt = 0; cnt < mDayTotalRows; ++cnt)
                {
                    mCurCol = 0;
                    myRetVal[mCurRow, mCurCol++] = mCurrentDayStart.Date.ToShortDateString();
                    myRetVal[mCurRow, mCurCol++] = tmpDate.TimeOfDay.ToString();
                    // An interval with no bin is written as a placeholder in every lane and group
                    // column instead of 0.
                    if (_bins[mBinCounter] == null)
                    {
                        mCurCol = 2;
                        foreach (LaneConfiguration ci in _request.LaneConfiguration)
                        {
                            myRetVal[mCurRow, mCurCol++] = StatsAnalyzerCodeStr.HARD_Splat;
                        }
                        foreach (LaneGroup ci in _request.LaneGroups)
                        {
                            myRetVal[mCurRow, mCurCol++] = StatsAnalyzerCodeStr.HARD_Splat;
                        }
                    }
                    else
                    {
                        mCurCol = 2;
                        int count = 0;
                        foreach (LaneConfiguration ci in _request.LaneConfiguration)
                        {
                            // LaneConfiguration lane numbers start at 1, while bins are indexed
                            // from 0.
                            count = _bins[mBinCounter].GetLaneCount(ci.LaneNo-1);
                            myRetVal[mCurRow, mCurCol] = count.ToString();
                            _colSums[mCurCol++] += count;
                        }
                        foreach (LaneGroup ci in _request.LaneGroups)
                        {
                            count = 0;
                            foreach (int lanenum in ci.LanesNums)
                            {
                                count += _bins[mBinCounter].GetLaneCount(lanenum);
                            }
                            myRetVal[mCurRow, mCurCol] = count.ToString();
                            _colSums[mCurCol++] += count;
                        }
                    }
                    // mBinCounter runs on across days, so the bins must follow one another in the
                    // same interval order used to fill them.
                    mBinCounter++;
                    tmpDate = tmpDate.AddMinutes(StatsAnalyzerConfig.ExcelSummaryInterval);
                    mCurRow++;
                }
                mCurCol = 0;
                myRetVal[mCurRow, mCurCol++] = string.Empty;
                myRetVal[mCurRow, mCurCol++] = "24 Hr Summary";
                mCurCol = 2;
                for (int cnt = 0; cnt < (_request.LaneConfiguration.Count + _request.LaneGroups.Count); ++cnt)
                {
                    myRetVal[mCurRow, mCurCol] = _colSums[mCurCol].ToString();
                    mCurCol++;
                }
                mCurRow++;
                mCurrentDayStart = mCurrentDayStart.AddDays(1);
                // Finish the summary sheet for each worksheet and hte page number                
                for (int mCol = 0; mCol < myRetVal.Cols; ++mCol)
                {
                    myRetVal[mCurRow, mCol] = string.Empty;
                }
                // The page number goes in the last column of the row that closes each day.
                myRetVal[mCurRow, myRetVal.Cols - 1] = string.Format(StatsAnalyzerStr.STR_PageFormat, mNumberOfSheets + 1);
                mCurRow++;
                mNumberOfSheets++;
            }          

            
            return myRetVal;
        }

        private bool MonthHasData(int iMonthNo)
        {
            for (int iDayNo = 0; iDayNo < 7; ++iDayNo)
            {
                for (int iHrNo = 0; iHrNo < 24; ++iHrNo)
                {
                    if (_monthlyTotals[iMonthNo, iDayNo, iHrNo] > 0)
                        return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Called from LaneStatAnalyzer.  
        /// The full results has the date duplicated as the index, but I
        /// need one col for sorting and one for a "first col filler"
        /// </summary>
        /// <param name="laneStatsStrings"></param>
        public void InsertLaneStats(List<string> laneStatsStrings)
        {            
            foreach (string line in laneStatsStrings)
            {
                // Lines are tab separated. The first field is the timestamp key, and an existing
                // key is overwritten.
                string[] parts = line.Split("\t".ToCharArray());
                if (parts[0].Length != 0)
                {

                    // First element in the array is the datetime. 
                    // It is added back in later in
                    // SummaryPage.Lanestats record for sorting purposes
                    List<string> tokens = new List<string>();
                    string dtString = parts[0];
                    for (int i = 1; i < parts.Length; i++)
                        tokens.Add(parts[i]);
                    
                    // _summaryPage must already exist, which means BuildSummaryPage has to run
                    // first.
                    _summaryPage.LaneStats[dtString] = tokens;



                }
            }
            
            
        }

        /// <summary>
        /// called from LaneStatAnalyzer.
        /// Inserts a line like Aug-18-08 230629    
        /// </summary>
        /// <param name="dayLine"></param>
        public void InsertLaneStatsByDay(string dayLine)
        {
            string[] parts = dayLine.Split("\t".ToCharArray());
            string totals = string.Empty;
            for (int i = 1; i < parts.Length; i++)
            {
                if (parts[i].Length > 0)
                {
                    // Only the first non-empty field after the date is kept, with trailing
                    // newlines removed.
                    totals = parts[i].Trim("\n".ToCharArray());
                    break;
                }
            }
            // _summaryPage must already exist. An entry for a date that is already present is
            // overwritten.
            _summaryPage.TotalsByDay[parts[0]] = totals;
        }

        /// <summary>
        /// Populates the "SummaryPage" grid.  This grid has the header info of the generated file.
        /// It has the projectname, uint, copyright, counts by lane count, count by lane group,
        /// multilane object headers for the rpt summary page.
        /// </summary>        
        public void BuildSummaryPage(string sheetName)
        {
            // The summary page is replaced on every call, so lane stats inserted earlier are lost.
            _summaryPage = new CrossFireSummaryPage();
            using (HRLog.Log.InfoCall())
            {
                _summaryPage.SheetName = sheetName;
                _summaryPage.ProjectName = this.ProjectName;
                _summaryPage.ProjectNotes = _request.Project.ProjectNotes;
                _summaryPage.DatasetName = DataSetName;
                _summaryPage.ReportGenerated = DateTime.Now;
                _summaryPage.Units = DataSetUnits;
                _summaryPage.ReportFromStart = GetDataStartDate();
                _summaryPage.ReportFromStop = GetDataEndDate();
                _summaryPage.EightyFifthVehicles = this.getPercentileCnt(85);
                _summaryPage.TotalVehicles = (uint)this.getPercentileCnt(100);

                if (_request.LaneConfiguration.Count > 0)
                {
                    List<int> processedLanes = new List<int>();
                    foreach (LaneGroup laneGroup in _request.LaneGroups)
                    {
                        string laneGroupKey = string.Format("G{0}", laneGroup.GroupNumber);
                        string laneGroupValue = string.Format("{0}\t(Lanes {1})", laneGroup.GroupName, laneGroup.Lanes);
                        _summaryPage.LaneLegend[laneGroupKey] = laneGroupValue;
                        string[] lanes = laneGroup.Lanes.Split(',');
                        foreach (string lane in lanes)
                        {
                            if (!string.IsNullOrEmpty(lane.Trim()))
                            {                                            
                                // Group lane numbers are kept as written, starting at 1, so they
                                // can be compared with LaneConfiguration.LaneNo below.
                                processedLanes.Add(Convert.ToInt32(lane.Trim()));
                            }
                        }
                    }
                    foreach (LaneConfiguration laneConfig in _request.LaneConfiguration)
                    {
                        if (!processedLanes.Contains(laneConfig.LaneNo))
                        {
                            string laneNoKey = string.Format("L{0}", laneConfig.LaneNo);
                            string laneNoValue = string.Format("{0}", laneConfig.NameStr);
                            _summaryPage.LaneLegend[laneNoKey] = laneNoValue;
                        }
                    }
                    
                }
                //Dump out the columns 
                _summaryPage.CountsByHourTitle.Add("Date/Time");
                // Column titles are added only when the range is longer than one hour.
                if (_endDate > _startDate.AddHours(1))
                {
                    List<int> processedLanes = new List<int>();
                    foreach (LaneGroup curGroup in _request.LaneGroups)
                    {
                        foreach (int lane in curGroup.LanesNums)
                        {
                            processedLanes.Add(lane);
                        }                        
                        _summaryPage.CountsByHourTitle.Add(String.Format("G{0}",curGroup.GroupNumber));
                    }

                    for (int i = 0; i < this.MaxNumberOfLanes; ++i)
                    {
                        // LanesNums is compared with the zero-based i, and titles are shown as i +
                        // 1.
                        if (!processedLanes.Contains(i))
                        {
                            _summaryPage.CountsByHourTitle.Add(String.Format("L{0}", i + 1));
                        }
                    }                    
                    _summaryPage.CountsByHourTitle.Add(StatsAnalyzerStr.STR_Total);
                }
            }
        }

        #region Unimplemented AnalysisSet functionalty
        public override bool SwitchDataView(int seconds)
        {
            throw new NotSupportedException();
        }

        public override DateTime GetTrueDataStartDate()
        {
            return _startDate;
        }

        public override DateTime GetTrueDataEndDate()
        {
            return _endDate;
        }

        public override DateTime GetDataStartDate()
        {
            DateTime ds;
            DateTime de;
            getFilterStartEndDate(this.FilterInfo, out ds, out de);
            return ds;
        }

        public override DateTime GetDataEndDate()
        {
            DateTime ds;
            DateTime de;
            // The value from the second out parameter is returned, which is the end of the filter
            // range.
            getFilterStartEndDate(this.FilterInfo, out de, out ds);
            return ds;
        }

        public override DateTime GetClosestRecordDateByDate(DateTime dt, int proxmitySec)
        {
            throw new NotSupportedException();
        }

        public override float getPercentileCnt(int pctle)
        {
            return getPercentileCnt(pctle, this.GetDataStartDate(), this.GetDataEndDate());
        }

        public override float getPercentileCnt(int pctle, DateTime startdate, DateTime enddate)
        {
            int temp = 0;   // count of vehicles according to percentile
            bool dateRange = false;
            foreach (LaneRec curLaneRec in _rawRecords)
            {
                if (curLaneRec.IncludeInPctleCalc)
                {
                    if (curLaneRec.StartTime > startdate && curLaneRec.StartTime <= enddate)
                    {
                        dateRange = true;
                        temp += curLaneRec.Count;
                    }

                    // The early exit depends on the raw records being sorted by start time.
                    if (curLaneRec.StartTime > enddate)
                        break;
                }
            }
            // Rounded to the nearest whole vehicle. For example, 85% of 1003 is 852.55, which
            // becomes 853. If no record falls in the range, -1 is returned instead.
            int test = (int)Math.Round((float)pctle * (float)temp / 100.0f);

            if (dateRange)
                return (float)test;
            else
                return -1;
        }

        public override long getTimeIntervalMinutes()
        {
            throw new NotSupportedException();
        }

        public override void setTimeIntervalMinutes(long value)
        {
            throw new NotSupportedException();
        }

        public override int GetNumRecordsBetweenDates(DateTime startd, DateTime endd)
        {
            throw new NotSupportedException();
        }

		/// <summary>
		/// Here, clearing also resets IsFiltered on every record.
		/// </summary>
		public override void clearFreeFloatingAndReinitAllViews()
		{
            clearFreeFloatingVehiclesMark();
		}

        public override void ClearRawFilter()
        {
            foreach (LaneRec curLane in _rawRecords)
            {
                curLane.IsFiltered = false;
            }
        }

        public override void markFreeFloatingAndReinitAllViews(int secs)
        {
            throw new NotSupportedException();
        }

        public override void rebin(int seconds)
        {
            throw new NotSupportedException();
        }

        public override dotnetCHARTING.WinForms.SeriesCollection dataAsScatterSeries(bool doGenMinMaxMarkers, DateTime startd, DateTime endd)
        {
            throw new NotSupportedException();
        }

        public override dotnetCHARTING.WinForms.SeriesCollection dataAsHistogramSeries(DateTime startd, DateTime endd)
        {
            throw new NotSupportedException();
        }

        public override dotnetCHARTING.WinForms.SeriesCollection dataAsCountScatterSeries(DateTime startd, DateTime endd)
        {
            throw new NotSupportedException();
        }

        public override double getPercentileSpeed(int pctle, DateTime startdate, DateTime enddate)
        {
            throw new NotSupportedException();
        }

        public override double getPercentileSpeed(int pctle, int starthr, int wkday, DateTime startdate, DateTime enddate)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Every record goes back to being counted and unfiltered.
        /// </summary>
        public override void clearFreeFloatingVehiclesMark()
        {
            foreach (LaneRec curLane in _rawRecords)
            {
                curLane.IncludeInPctleCalc = true;
                curLane.IsFiltered = false;
            }
        }

        public override int markFloatingVehicles(int secs, DateTime startdt, DateTime enddt)
        {
            MarkFloatersInRaw(secs, startdt, enddt);
            return (int)Math.Round(this.getPercentileCnt(100, startdt, enddt));
        }

        public override statusdata[] getStatusData()
        {
            throw new NotSupportedException();
        }

        public override void SetLaneFilter(List<int> lanes)
        {
            throw new NotSupportedException();
        }
        #endregion Unimplemented AnalysisSet functionalty

        public bool ApplyFilterRaw()
        {            
            return true;
        }

        private void MarkFloatersInRaw(int seconds, DateTime startDate, DateTime endDate)
        {
            {
                TimeSpan diff;
                // Each pair of neighbouring records is compared. Out-of-range records are marked
                // filtered, and a record that follows the previous one within the given number of
                // seconds is marked too, except for the first pair.
                for (int i = 0; i < _rawRecords.Count-1; ++i)
                {
                    diff = _rawRecords[i + 1].StartTime - _rawRecords[i].StartTime;
                    if (_rawRecords[i].StartTime < startDate)
                    {
                        _rawRecords[i].IsFiltered = true;
                    }
                    else if (_rawRecords[i + 1].StartTime > endDate)
                    {
                        _rawRecords[i + 1].IsFiltered = true;
                    }
                    else if (i > 0 && diff.TotalSeconds <= seconds)
                    {
                        _rawRecords[i + 1].IsFiltered = true;
                    }
                }
            }          
        }

        /// <summary>
        /// Records are counted in list order until the running total reaches minCount. Every record
        /// after that point is excluded from percentile counts. With minCount 100 and counts 60,
        /// 50, 30, the third record is excluded.
        /// </summary>
        private void CheckCounts(int minCount)
        {
            int counter = 0;
            for (int i = 0; i < _rawRecords.Count; ++i)
            {
                if (counter < minCount)
                {
                    counter += _rawRecords[i].Count;
                } 
                else
                {
                    _rawRecords[i].IncludeInPctleCalc = false;
                }
            }
        }

        private void CheckRawCounts(int minCount)
        {
            CheckCounts(minCount);
        }

        private void MarkLargeVehiclesInRaw(DateTime ds, DateTime de)
        {
            
        }

        private void MarkLargeVehicles(DateTime ds, DateTime de)
        {
            
        }

        /// <summary>
        /// This function should be called from the LaneAnalysisSet
        /// This will mark and/or clear records based on the FilterInfo
        /// object of the requested filters from the GUI
        /// </summary>
        /// <param name="info"></param>
        /// <param name="totalvehicles"></param>
        public void DoApplyFilter(FilterDataInfo info, out int totalvehicles)
        {    
            // The range is reset to the original dates and all marks are cleared first, so
            // applying filters repeatedly does not pile up.
            this._startDate = _origStartDate;
            this._endDate = _origEndDate;
            totalvehicles = 0;
            this.clearFreeFloatingVehiclesMark();
            this.ClearRawFilter();
            if (info != null && info.Activated == true)
            {
                // When the filter is active, its dates replace the working range used by every
                // later calculation.
                getFilterStartEndDate(info, out _startDate, out _endDate);

                int newtotal = (int)Math.Round(this.getPercentileCnt(100, _startDate, _endDate));
                if (this.ApplyFilterRaw())
                {
                    

                    if (info.FilterFreeFloat)
                    {
                        MarkFloatersInRaw(info.FreeFloatSecs, _startDate, _endDate);
                    }

                    if (info.FilterLargeVehicles)
                    {
                        MarkLargeVehiclesInRaw(_startDate, _endDate);
                    }

                    if (info.MinVehicles && info.EnStopAtMinVehicles)
                    {
                        CheckRawCounts(info.MinNumVehicles);
                    }
                }


                if (info.FilterFreeFloat)
                {
                    newtotal = this.markFloatingVehicles(info.FreeFloatSecs, _startDate, _endDate);
                }
                else
                {
                    this.clearFreeFloatingVehiclesMark();
                }

                if (info.FilterLargeVehicles)
                {
                    MarkLargeVehicles(_startDate, _endDate);
                }



                if (info.MinVehicles && info.EnStopAtMinVehicles)
                {
                    CheckCounts(info.MinNumVehicles);
                }


                // The total is taken again after all marking, because earlier values of newtotal
                // are computed before the filters change the flags.
                newtotal = (int)Math.Round(this.getPercentileCnt(100, _startDate, _endDate));
                totalvehicles = newtotal;
            }
        }
    }
}
