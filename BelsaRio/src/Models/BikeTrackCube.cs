using System;
using System.Collections.Generic;
using System.Windows.Forms;


using BelsaRio.Core;
using BelsaRio.StatsAnalyzer;

namespace BelsaRio.Models
{
    /// <summary>
    /// Holds detections as a 7 x 24 day-of-week/hour grid plus one lane grid per calendar date, and
    /// derives volumes, speeds and time bins from the records in Bicycles.
    /// </summary>
    [Serializable]
    // The bike track cell cube
    public class BikeTrackCube
    {
        /// <summary>
        /// Used by AADT to turn the minutes in the study window into days.
        /// </summary>
        private const double MINUTES_IN_DAY = 1440d;
        private const int VOLUME_COUNTER = 1;

        private bool _isMph;

        private DailyVolumes _dailyVolumes;

        private BikeTrackCell[,] m_cells;

        private Dictionary<DateTime, BikeTrackCell[,]> m_dailyCube;

        private DateTime _filterStartDate;
        private DateTime _filterEndDate;

        private List<int> _selectedLanes;

        private int[] _speedArray;

        private Dictionary<DayOfWeek, OverLimitNumbers> _dailyMetrics;

        private List<double> m_vehClassLengths;
        private int[] m_classCounts;

        private Dictionary<DateTime, BikeTrackBinRow> m_dailyBins;
        private Dictionary<DateTime, BikeTrackBinRow> m_bins;

        #region public properties

        public BikeTrackRawData FastestBicycle { get; set; }

        public BikeTrackRawData[] Bicycles { get; set; }

        public int MaxLane { get; set; }

        public int VehicleCount { get; set; }

        public double AverageSpeed { get; set; }

        public double EightyFifthPctSpeed { get; set; }

        // five and seven day volume numbers
        public int MorningFiveDayAverage { get { return _dailyVolumes.MorningFiveAverage; } }
        public int MorningSevenDayAverage { get { return _dailyVolumes.MorningSevenAverage; } }
        public int AfternoonFiveDayAverage { get { return _dailyVolumes.AfternoonFiveAverage; } }
        public int AfternoonSevenDayAverage { get { return _dailyVolumes.AfternoonSevenAverage; } }
        public DateTime MorningFiveDayPeakHour { get { return _dailyVolumes.MorningFiveHour; } }
        public DateTime AfternoonFiveDayPeakHour { get { return _dailyVolumes.AfternoonFiveHour; } }

        // grand averages for five and seven day periods
        public double Volume5DayAverage { get { return _dailyVolumes.FiveDayAverage(); } }
        public double Volume7DayAverage { get { return _dailyVolumes.SevenDayAverage(); } }

        public DateTime StartTime
        {
            get { return _filterStartDate; }
            set { _filterStartDate = value; }
        }

        public DateTime EndTime
        {
            get
            {
                // DateTime.MaxValue means no end has been set, so the end falls back to the
                // timestamp of the last record in Bicycles. The constructor stores
                // DateTime.MinValue, which is returned as it is.
                if (!_filterEndDate.Equals(DateTime.MaxValue)) return _filterEndDate;
                
                int last = Bicycles.Length;
                if (last > 0)
                    return Bicycles[last - 1].dt;
                return _filterEndDate;
            }
            set { _filterEndDate = value; }
        }

        /// <summary>
        /// returns the histogram array of counts for all vehicles by speed
        /// </summary>
        public int[] SpeedArray
        {
            get
            {
                return _speedArray;
            }
        }

        /// <summary>
        /// Returns the Annual Average Daily Traffic for this BikeTrackCube
        /// </summary>
        public double AADT
        {
            get
            {
                // Example: 600 vehicles over a 2880-minute window gives 600 / 2 = 300 per day. A
                // zero-length window divides by zero and gives an infinite or NaN double, not an
                // exception.
                double min = (EndTime - StartTime).TotalMinutes;
                return VehicleCount / (min / MINUTES_IN_DAY);
            }
        }

        /// <summary>
        /// sets the vehicle classification scheme to be used when calculating axle lengths
        /// </summary>
        public List<double> VehiclesClasses
        {
            set
            {
                m_vehClassLengths = value;
            }
        }

        /// <summary>
        /// returns an array containing the number of vehicles in a vehicle class from 0-7
        /// </summary>
        public int[] ClassCounts
        {
            get
            {
                return m_classCounts;
            }
        }

        public double[] CountsOverLimit { get; set; }

        public double[] PcntOverLimt { get; set; }

        public double[] AvgSpeeder { get; set; }

        public Dictionary<DayOfWeek, OverLimitNumbers> DailyMetrics
        {
            get
            {
                return _dailyMetrics;
            }
        }

        public Dictionary<DateTime, BikeTrackBinRow> DailyBins
        {
            get
            {
                return m_dailyBins;
            }
        }

        public Dictionary<DateTime, BikeTrackBinRow> Bins
        {
            get
            {
                return m_bins;
            }
        }

        #endregion

        #region constructor

        /// <summary>
        /// contructor
        /// </summary>
        /// <param name="isMph">distance and speed measured in English or metric</param>
        /// <param name="selectedLanes">lanes to include</param>
        /// <param name="dailyVolumes">daily volume counters</param>
        public BikeTrackCube(bool isMph, List<int> selectedLanes, DailyVolumes dailyVolumes)
        {
            _isMph = isMph;
            _dailyVolumes = dailyVolumes;

            m_vehClassLengths = new List<double>();
            m_classCounts = new int[8];
            VehicleCount = 0;

            // -1 marks that no average has been calculated yet.
            AverageSpeed = -1;

            FastestBicycle = new BikeTrackRawData();
            // -1 lets the first record with a speed of zero or more replace this placeholder.
            FastestBicycle.speed = -1;
            EightyFifthPctSpeed = 0;
            AvgSpeeder = new double[7];
            // Starting the window at MaxValue..MinValue means StartTime and EndTime have to be set
            // before a build, or every record falls outside the window.
            StartTime = DateTime.MaxValue;
            EndTime = DateTime.MinValue;

            m_dailyBins = null;
            m_bins = null;

            _dailyMetrics = null;

            _selectedLanes = selectedLanes;
        }

        #endregion

        #region public methods

        /// <summary>
        /// builds the cube using the data in the BikeTrackRawData from the ReadData() method, no speed configuration is used to assign vehicles
        /// to bins and the time period and no vehicle classification scheme is used in the process
        /// 
        /// This method uses the *Date Time* the vehicle was detected at the start of the project to assign them to bins, not the time stamp
        /// in the raw data
        /// 
        /// </summary>
        /// <param name="selectedLanes">lanes to include in the cube</param>
        public void BuildCubeNoConfig(List<int> selectedLanes)
        {
            
            // Maximum lane actually seen in the accepted records. It replaces MaxLane only after
            // the loop, because the per-day arrays below are sized from MaxLane.
            int iMaxLane = -1;  // used to find the maximum Lane contained in the data
            
            // Indexed by the truncated speed, so speeds have to be at least 0 and below 200.
            _speedArray = new int[200];
            _selectedLanes = selectedLanes;

            // Clears the daily volume counters so that repeated builds do not add up.
            _dailyVolumes.Reset();

            FastestBicycle = new BikeTrackRawData();
            FastestBicycle.speed = -1;

            // daily cube
            m_dailyCube = new Dictionary<DateTime, BikeTrackCell[,]>();

            // create the master cell array
            m_cells = new BikeTrackCell[7, 24];
            for (int d = 0; d < 7; d++)
            {
                for (int h = 0; h < 24; h++)
                {
                    m_cells[d, h] = new BikeTrackCell();
                }
            }

            // determine the maximum lane that has data
            foreach (int lane in selectedLanes)
            {
                // MaxLane has to cover every selected lane before any per-day array of width
                // MaxLane is created. Lane n is stored in column n - 1.
                if (lane > MaxLane)
                    MaxLane = lane;
            }

            AverageHelper avgSpd = new AverageHelper();
            List<double> lSpeeds = new List<double>(1000); // used for calculating .85 pctl speed

            // loop through each piece of raw data
            foreach (BikeTrackRawData bike in Bicycles)
            {
                // Each record starts out marked as filtered and is cleared only once it passes the
                // lane and time checks, so rejected records stay filtered.
                bike.IsFiltered = true;
                if (!_selectedLanes.Contains((int)bike.laneNo))
                {
                    continue;
                }

                // Both ends are accepted: with no filter EndTime is the last record's time.
                if (bike.dt < StartTime) continue;
                if (bike.dt > EndTime) continue;

                // check for the maximum lane and gather equipment information while
                // looping through the raw data
                if ((int)bike.laneNo > iMaxLane)
                    iMaxLane = (int)bike.laneNo;

                bike.IsFiltered = false;

                // Throws if the truncated speed lies outside 0..199.
                _speedArray[(int)bike.speed]++;

                if (bike.speed > FastestBicycle.speed)
                {
                    FastestBicycle = bike;
                }

                // increment the volume number to use in later graphing of the speed versus volume charts
                _dailyVolumes.IncVolume(bike.dt, VOLUME_COUNTER);

                // check this vehicle falls into the proper filter range
                if (bike.dt < this.StartTime)
                {
                    this.StartTime = bike.dt;
                }

                if (bike.dt > this.EndTime)
                {
                    this.EndTime = bike.dt;
                }

                {
                    // add this speed data to the corresponding bucket based
                    // on the time stamp
                    m_cells[(int)bike.dt.DayOfWeek, bike.dt.Hour].AddRecord(bike);

                    // if there is no array element in the daily cube, add a new one
                    if (!m_dailyCube.ContainsKey(bike.dt.Date))
                    {
                        // Each new date gets an hours x lanes grid. Its cells stay null until a
                        // record lands in them.
                        m_dailyCube.Add(bike.dt.Date, new BikeTrackCell[24, MaxLane]);
                    }

                    // now add to the daily cube cell
                    BikeTrackCell[,] currentDay = m_dailyCube[bike.dt.Date];

                    // if there is no cell present, create it
                    if (currentDay[bike.dt.Hour, (int)bike.laneNo - 1] == null)
                    {
                        currentDay[bike.dt.Hour, (int)bike.laneNo - 1] = new BikeTrackCell();
                    }

                    currentDay[bike.dt.Hour, (int)bike.laneNo - 1].AddRecord(bike);


                    // handle the overall speed and .85 percentile speed calculations
                    avgSpd.AddEntry(bike.speed);
                    lSpeeds.Add(bike.speed);

                }
            }

            // save maximum lane
            MaxLane = iMaxLane;

            //save peak hour information
            _dailyVolumes.PeakAverage();

            VehicleCount = lSpeeds.Count;

            AverageSpeed = avgSpd.Average;

            lSpeeds.Sort();
            if (lSpeeds.Count > 0)
            {
                // The 85th percentile uses the floor index of count * 0.85. Example: 20 sorted
                // speeds give index 17, the 18th smallest.
                EightyFifthPctSpeed = lSpeeds[(int)(lSpeeds.Count * .85)];
            }
            else
            {
                EightyFifthPctSpeed = 0;
            }
        }

        /// <summary>
        /// Returns null when the date has no data. iHour must be 0-23 and iLane is 1-based. A cell
        /// inside an existing day can also be null.
        /// </summary>
        public BikeTrackCell GetBikeTrackCell(DateTime dt, int iHour, int iLane)
        {
            if (!m_dailyCube.ContainsKey(dt.Date))
                return null;

            return m_dailyCube[dt.Date][iHour, iLane - 1];
        }

        /// <summary>
        /// dt is used as a dictionary key without taking .Date, so it must be the midnight value of
        /// the day to find data. Returns 0 when there is no data but the hour lies in the filter
        /// window, and null when it lies outside.
        /// </summary>
        public double? GetWeeklyNumber(DateTime dt, int iHour, List<int> checkedLanes, ValueType vt)
        {
            double? dRetVal = 0;

            List<BikeTrackCell> cellList = new List<BikeTrackCell>();
            List<double> lSpeeds = new List<double>(1000); // used for calculating .85 pctl speed

            if (m_dailyCube.ContainsKey(dt))
            {
                BikeTrackCell[,] thisDay = m_dailyCube[dt];

                foreach (int lane in checkedLanes)
                {
                    try
                    {
                        // Lanes outside the day grid are skipped. Any exception for a lane is
                        // swallowed so that the other lanes are still counted.
                        if ((lane - 1) < MaxLane)
                        {
                            BikeTrackCell hour = thisDay[iHour, lane - 1];
                            if (hour != null)
                            {
                                cellList.Add(hour);
                                lSpeeds.AddRange(hour.getAllSpeeds());
                            }
                        }
                    }
                    catch { }
                }
            }

            if (cellList.Count > 0)
            {
                // calculate
                double dTotalVehiles = 0;
                double dAvgSpd = 0;
                foreach (BikeTrackCell cell in cellList)
                {
                    dTotalVehiles += cell.noOfRecords;
                    dAvgSpd += cell.totalSpeed;
                }

                switch (vt)
                {
                    case ValueType.LaneCount:
                        dRetVal = dTotalVehiles;
                        break;
                    case ValueType.AverageSpeed:
                        if (dTotalVehiles > 0)
                            dRetVal = dAvgSpd / dTotalVehiles;
                        break;
                    case ValueType.EigthyFivePercentSpeed:
                        if (dTotalVehiles > 0)
                        {
                            lSpeeds.Sort();
                            // Uses the same floor(total * 0.85) index rule as the cube build. It
                            // relies on each cell's speed list holding noOfRecords entries.
                            dRetVal = lSpeeds[(int)(dTotalVehiles * .85)];
                        }
                        break;
                }
            }
            else
            {
                // Reached only when no lane had a cell. Uses the hour start to decide between a
                // true zero and "no data".
                DateTime dt2 = dt.AddHours(iHour);
                if (dt2 >= _filterStartDate && dt2 < _filterEndDate)
                    dRetVal = 0;
                else
                    dRetVal = null;
            }

            return dRetVal;
        }

        /// <summary>
        /// calculates a running total number for a monthyly chart based on a given month,
        /// day of week and hour
        /// </summary>
        /// <param name="dtMonth">Month to base the calculation</param>
        /// <param name="dow">day of week to calculate it from</param>
        /// <param name="iHour">hour of day to calculate for</param>
        /// <param name="checkedLanes">lanes to use in the calculation</param>
        /// <param name="vt">the kind of value to calculate</param>
        /// <returns>the count from month dtMonth, DayOfWeek dow, hour iHour and in the lane selected</returns>
        public double? GetMonthlyNumber(DateTime dtMonth, DayOfWeek dow, int iHour, List<int> checkedLanes, ValueType vt)
        {
            double? dRetVal = 0;

            // Starts at midnight on the 1st, so the keys match the dates stored in the daily cube.
            DateTime dtCursor = new DateTime(dtMonth.Year, dtMonth.Month, 1);

            List<BikeTrackCell> cellList = new List<BikeTrackCell>();
            List<double> lSpeeds = new List<double>(1000); // used for calculating .85 pctl speed

            while (dtCursor.Month == dtMonth.Month)
            {
                if (dtCursor.DayOfWeek == dow)
                {
                    if (m_dailyCube.ContainsKey(dtCursor))
                    {
                        BikeTrackCell[,] thisDay = m_dailyCube[dtCursor];

                        foreach (int lane in checkedLanes)
                        {
                            try
                            {
                                if ((lane - 1) < MaxLane)
                                {
                                    BikeTrackCell hour = thisDay[iHour, lane - 1];
                                    if (hour != null)
                                    {
                                        cellList.Add(hour);
                                        lSpeeds.AddRange(hour.getAllSpeeds());
                                    }
                                }
                            }
                            catch { } // silently die here if there is no data
                        }
                    }
                }

                dtCursor = dtCursor.AddDays(1);
            }

            if (cellList.Count > 0)
            {
                // calculate
                double dTotalVehiles = 0;
                double dAvgSpd = 0;
                foreach (BikeTrackCell cell in cellList)
                {
                    dTotalVehiles += cell.noOfRecords;
                    dAvgSpd += cell.totalSpeed;
                }

                switch (vt)
                {
                    case ValueType.LaneCount:
                        dRetVal = dTotalVehiles;
                        break;
                    case ValueType.AverageSpeed:
                        if (dTotalVehiles > 0)
                            dRetVal = dAvgSpd / dTotalVehiles;
                        break;
                    case ValueType.EigthyFivePercentSpeed:
                        if (dTotalVehiles > 0)
                        {
                            lSpeeds.Sort();
                            dRetVal = lSpeeds[(int)(dTotalVehiles * .85)];
                        }
                        break;
                }
            }
            else
            {
                // Builds a representative timestamp for the window check by offsetting from
                // dtMonth by the day-of-week number minus one, then adding the hour.
                DateTime dt2 = dtMonth.AddDays((int)dow - 1);
                dt2 = dt2.AddHours(iHour);
                if (dt2 >= _filterStartDate && dt2 < _filterEndDate)
                    dRetVal = 0;
                else
                    dRetVal = null;
            }

            return dRetVal;
        }

        /// <summary>
        /// Needs m_cells from BuildCubeNoConfig. Writes the per-day-of-week arrays and replaces
        /// DailyMetrics with one entry for each of the 7 days, indexed 0 = Sunday as in DayOfWeek.
        /// </summary>
        public void BuildReportNumbers()
        {
            double[] CountOverLimit = new double[7];
            double[] TotalVech = new double[7];
            OverLimitNumbers ol = null;

            Dictionary<DayOfWeek, OverLimitNumbers> dailyMetrics = new Dictionary<DayOfWeek, OverLimitNumbers>();

            PcntOverLimt = new double[7];

            for (int dow = 0; dow < 7; dow++)
            {
                ol = new OverLimitNumbers();

                AverageHelper avgCountOverLimit = new AverageHelper();

                AverageHelper avgSpeedOverLimit = new AverageHelper();

                for (int h = 0; h < 24; h++)
                {
                    avgCountOverLimit.AddEntry(m_cells[dow, h].noOfRecords);

                    // Daily total is the sum of the 24 hourly cells for that day of the week.
                    TotalVech[dow] += m_cells[dow, h].noOfRecords;
                }

                if (TotalVech[dow] > 0)
                {
                    // The zero-total branch keeps a day with no records at 0 instead of dividing
                    // by zero.
                    PcntOverLimt[dow] = CountOverLimit[dow] / TotalVech[dow];
                }
                else
                {
                    PcntOverLimt[dow] = 0;
                }

                AvgSpeeder[dow] = avgSpeedOverLimit.Average;

                ol.CountOverLimit = (int)(CountOverLimit[dow]);
                ol.TotalVech = (int)(TotalVech[dow]);
                ol.TotalSpeedOverLimit = (float)(avgSpeedOverLimit.Total);

                dailyMetrics[(DayOfWeek)dow] = ol;
            }

            CountsOverLimit = CountOverLimit;

            _dailyMetrics = dailyMetrics;

        }

        /// <summary>
        /// Returns null when the date has no data. Otherwise it sums all lanes for hour h (0-23)
        /// into a new cell and leaves the stored cells untouched.
        /// </summary>
        public BikeTrackCell GetCrossLaneCell(DateTime dt, int h)
        {
            BikeTrackCell cell = null;
            if (!m_dailyCube.ContainsKey(dt.Date))
                return cell;

            cell = new BikeTrackCell();

            BikeTrackCell[,] today = m_dailyCube[dt.Date];

            // loop though all the lanes for this hour index
            for (int i = 0; i < MaxLane; i++)
            {
                // add this cell to the combined cell
                cell.AddCell(today[h, i]);
            }

            return cell;
        }

        /// <summary>
        /// Calculates the paces and bins all the speed data and stores it in the DailyBins and Bins
        /// using the default lane equiptment of lanes 1-50
        /// </summary>
        /// <param name="iIntervalSize">time period of each bin</param>
        /// <param name="paceInterval">time period of each pace</param>
        /// <param name="minBinSpeed">minimum speed to display in speed bins</param>
        /// <param name="maxBinSpeed">maximum speed to display in speed bins</param>
        /// <param name="speedBinWidth">width of a speed bin</param>
        /// <returns>true on success</returns>
        public bool BinData(int iIntervalSize, int paceInterval, int minBinSpeed, int maxBinSpeed, int speedBinWidth)
        {
            List<int> lCheckLanes = new List<int>();
            for (int i = 0; i < 50; i++)
            {
                // Each entry is a flag indexed by lane number, not a lane number. Fifty 1s include
                // lane numbers 0 to 49.
                lCheckLanes.Add(1);  // add all selected lanes
            }

            return BinData(iIntervalSize, lCheckLanes, paceInterval, minBinSpeed, maxBinSpeed, speedBinWidth);
        }



        /// <summary>
        /// Calculates the paces and bins all the speed data and stores it in the DailyBins and Bins
        /// </summary>
        /// <param name="iIntervalSize">time period of each bin</param>
        /// <param name="lCheckLanes">flags for the lanes to include, indexed by lane number</param>
        /// <param name="paceInterval">time period of each pace</param>
        /// <param name="minBinSpeed">minimum speed to display in speed bins</param>
        /// <param name="maxBinSpeed">maximum speed to display in speed bins</param>
        /// <param name="speedBinWidth">width of a speed bin</param>
        /// <returns>true on success</returns>
        public bool BinData(int iIntervalSize, List<int> lCheckLanes, int paceInterval, int minBinSpeed, int maxBinSpeed, int speedBinWidth)
        {
            m_dailyBins = new Dictionary<DateTime, BikeTrackBinRow>();
            m_bins = new Dictionary<DateTime, BikeTrackBinRow>();

            // loop though each of the raw data vehicles
            foreach (BikeTrackRawData bike in Bicycles)
            {
                // Uses the same lane and time window rules as the cube build.
                if (!_selectedLanes.Contains((int)bike.laneNo))
                    continue;

                // check this vehicle falls into the proper filter range
                if (bike.dt < this.StartTime)
                    continue;
                if (bike.dt > this.EndTime)
                    continue;

                {
                    // get the time stamp of this vehicle record
                    DateTime dt;
                    dt = bike.dt;

                    // calculate the current bin number, the number of cells since the start date
                    TimeSpan diff = dt - StartTime.Date;

                    // Example: iIntervalSize 15 and a record at 01:07 on the start date give 67 /
                    // 15 = 4, so the bin starts at 01:00.
                    int iCurrentBin = Convert.ToInt32(Math.Truncate(diff.TotalMinutes)) / iIntervalSize;

                    // calculate the date time of this bin of data
                    DateTime dtBin = StartTime.Date.AddMinutes(iCurrentBin * iIntervalSize);

                    // if there is no entry for this date time, add a new one
                    if (!m_bins.ContainsKey(dtBin))
                    {
                        // The bin row is created before the lane-flag check, so times that have
                        // only excluded lanes still show up as empty rows.
                        m_bins[dtBin] = new BikeTrackBinRow(dtBin);
                    }

                    // Lane numbers must be valid indices into lCheckLanes. A zero flag excludes
                    // the lane.
                    if (lCheckLanes[(int)bike.laneNo] == 0)
                        continue;
                            
                    // add the record to the BinRow
                    // parameters: the raw data line,  index into the cell of the speed bin limit,  number of vehicle in that speed range 
                    m_bins[dtBin].AddRecord(bike, minBinSpeed, maxBinSpeed, speedBinWidth);

                    if (!m_dailyBins.ContainsKey(dtBin.Date))
                    {
                        // Daily rows are keyed by date but are built with the time of the first
                        // bin seen that day.
                        m_dailyBins[dtBin.Date] = new BikeTrackBinRow(dtBin);
                    }

                    m_dailyBins[dtBin.Date].AddRecord(bike, minBinSpeed, maxBinSpeed, speedBinWidth);
                }
            }

            // calculate the paces in the speed bin rows
            foreach (KeyValuePair<DateTime, BikeTrackBinRow> kvp in m_bins)
            {
                // Paces are calculated only after every record is in its row, because they depend
                // on the full speed distribution.
                kvp.Value.CalculatePace(paceInterval);
            }

            foreach (KeyValuePair<DateTime, BikeTrackBinRow> kvp in m_dailyBins)
            {
                kvp.Value.CalculatePace(paceInterval);
            }

            return true;
        }



        #endregion

        #region private methods

        /// <summary>
        /// Walks consecutive pairs of records in array order. When a gap of at most the given
        /// number of seconds separates a record from the one before it, the later record is marked
        /// as filtered. Records outside the window are also marked.
        /// </summary>
        private void MarkFloatersInRaw(int seconds , DateTime startDate , DateTime endDate)
        {
            for (int i = 0; i < Bicycles.Length - 1; i++)
            {
                TimeSpan ts = Bicycles[i + 1].dt - Bicycles[i].dt;

                if (Bicycles[i].dt < startDate)
                {
                    Bicycles[i].IsFiltered = true;
                }
                else if (Bicycles[i + 1].dt > endDate)
                {
                    Bicycles[i + 1].IsFiltered = true;
                }
                else if (i > 0)
                {
                    if (ts.TotalSeconds <= seconds)
                    {
                        Bicycles[i + 1].IsFiltered = true;
                    }
                }
            }
        }

        // BikeTrackRaw doesn't have, and doesn't need this function
        private int markFloatingVehicles( int seconds, DateTime startDate, DateTime endDate)
        {
            return -1;
        }

        public void clearFreeFloatingVehiclesMark()
        {
        }

        // BikeTrackCube doesn't have raw, it is raw
        public void ClearRawFilter()
        {
        }

        /// <summary>
        /// Applies the FilterDataInfo to the raw array clearing the raw filter then finding 
        /// all vehicles to not filter. Bikes don't use histogram, or have directional data 
        /// and just work like a single straight lane, so none of the filter types apply to bikes
        /// </summary>
        /// <returns>success flag</returns>
        private bool ApplyFilterRaw()
        {
            return true;
        }


        /// <summary>
        /// Gets the percentile volume of the selected lanes.
        /// 
        /// This is done via the Raw data and the Lane Index.
        /// </summary>
        /// <returns></returns>
        public float getPercentileCnt(int pctle, DateTime startdate, DateTime enddate)
        {
            int num = 0;
            foreach (BikeTrackRawData bike in Bicycles)
            {
                // The same [start, end] window as the cube build; it uses the filter fields, not
                // the parameters.
                if (!bike.IsFiltered && bike.dt >= this._filterStartDate && bike.dt <= this._filterEndDate && this._selectedLanes.Contains((int)bike.laneNo))
                {
                    num++;
                }
            }
            // Example: pctle 85 and 200 counted records give round(170) = 170.
            return (float)Math.Round((double)((pctle * num) / 100f));
        }

        /// <summary>
        /// gets the percentile speeds of the specified lanes
        /// </summary>
        /// <param name="startPercent">starting percentile, usually 10</param>
        /// <param name="stopPercent">ending percentile, usually 90</param>
        /// <param name="startDate">starting date/time to search, if min - search from beginning</param>
        /// <param name="stopDate">ending date/time to search, if max - search to end</param>
        /// <returns>the percentile speeds</returns>
        public double[] getPercentileSpeed(int startPercent, int stopPercent, DateTime startDate, DateTime stopDate)
        {
            List<double> alist = new List<double>();
            List<float> speedList = new List<float>();
            foreach (BikeTrackRawData bike in Bicycles)
            {
                if (!bike.IsFiltered && bike.dt >= this._filterStartDate && bike.dt <= this._filterEndDate && this._selectedLanes.Contains((int)bike.laneNo))
                {
                    speedList.Add(bike.speed);
                }
            }
            if (speedList.Count > 0)
            {
                speedList.Sort();

                for ( int percent = startPercent; percent <= stopPercent ; percent++ )
                {
                    // Example: 20 speeds at 85% give round(17) = 17, so index 16. Percentages that
                    // round to zero give index -1 and are skipped, so the result can have fewer
                    // entries than requested.
                    int iCalcPos = (int)(Math.Ceiling( (float)Math.Round((double)((percent * speedList.Count) / 100f))) - 1);

                    if ((iCalcPos < speedList.Count) && (iCalcPos >= 0) )
                        alist.Add(speedList[iCalcPos]);
                }
            }

            return alist.ToArray();
        }
        /// <summary>
        /// This gets the index of the percentile seepd from the total volume using the start/stop date.
        /// </summary> 
        public double getPercentileSpeed(int pctle, DateTime startdate, DateTime enddate)
        {
            double num = 0.0;
            List<float> speedList = new List<float>();
            num = 0.0;
            foreach (BikeTrackRawData bike in Bicycles)
            {
                if (!bike.IsFiltered && bike.dt >= this._filterStartDate && bike.dt <= this._filterEndDate && this._selectedLanes.Contains((int)bike.laneNo))
                {
                    speedList.Add(bike.speed);
                }
            }
            if (speedList.Count > 0)
            {
                // Same index rule as the range overload. Returns 0.0 when no record qualifies.
                float pctlevolume = (float)Math.Round((double)((pctle * speedList.Count) / 100f));
                speedList.Sort();
                int pCIndex = (int)Math.Ceiling((double)pctlevolume) - 1;
                if ((pCIndex < speedList.Count) && (pCIndex >= 0) )
                    num = speedList[(int)pCIndex];
            }
            return num;

        }


        // BikeTrackCube doesn't have Histogram or Raw Marking of large vehicles
        private void MarkLargeVehiclesInRaw(DateTime startDate, DateTime stopDate)
        {
        }

        // BikeTrackCube doesn't have histogram directly
        private void MarkLargeVehicles(DateTime startDate, DateTime stopDate)
        {
        }

        // BikeTrackCube doesn't have histogram directly
        private void CheckCounts(int minCount)
        {
        }

        // BikeTrackCube doesn't have Raw CheckCount
        private void CheckRawCounts(int minCount)
        {
             CheckCounts(minCount);
             
        }

        #endregion

        public void DoApplyFilter(FilterDataInfo info, out int totalvehicles)
        {
            totalvehicles = 0;
            totalvehicles = 0;
            this.clearFreeFloatingVehiclesMark();

            this.ClearRawFilter();


            // When activated, the filter window is replaced by the one in info before any
            // counting.
            if ((info != null) && info.Activated)
            {
                this._filterStartDate = info.StartDate;
                this._filterEndDate = info.EndDate;
                int num = (int)Math.Round((double)this.getPercentileCnt(100, this._filterStartDate, this._filterEndDate));

                // update raw count
                if (this.ApplyFilterRaw())
                {
                    if (info.FilterFreeFloat)
                    {
                        this.MarkFloatersInRaw(info.FreeFloatSecs, this._filterStartDate, this._filterEndDate);
                    }

                    if (info.FilterLargeVehicles)
                    {
                        this.MarkLargeVehiclesInRaw(this._filterStartDate, this._filterEndDate);
                    }

                    if (info.MinVehicles && info.EnStopAtMinVehicles)
                    {
                        this.CheckRawCounts(info.MinNumVehicles);
                    }
                }

                {
                    if (info.FilterFreeFloat)
                    {
                        // This assignment to num is overwritten by the final count below.
                        num = this.markFloatingVehicles(info.FreeFloatSecs, this._filterStartDate, this._filterEndDate);
                    }
                    else
                    {
                        this.clearFreeFloatingVehiclesMark();
                    }

                    if (info.FilterLargeVehicles)
                    {
                        this.MarkLargeVehicles(this._filterEndDate , this._filterEndDate);
                    }

                    if (info.MinVehicles && info.EnStopAtMinVehicles)
                    {
                        this.CheckCounts(info.MinNumVehicles);
                    }
                }

                // find the number of total vehicles
                num = (int)Math.Round((double)this.getPercentileCnt(100, this._filterStartDate, this._filterEndDate));
                totalvehicles = num;
            }
            else
            {
                // start at the top an go
                _filterStartDate = Bicycles[0].dt;
                _filterEndDate = Bicycles[Bicycles.Length - 1].dt;

            }
        }
    }
}
