/*
 * Aggregates per-vehicle detection records (speed, length, lane, time) into traffic summaries: a
 * weekday-by-hour grid, a per-date hour-by-lane grid, interval and daily speed bins, and
 * per-weekday over-limit figures. The caller sets Vehicles and the time window, either through
 * StartTime/EndTime or DoApplyFilter. BuildCubeNoConfig then keeps the records that pass the lane,
 * window and class tests, sets each record's _filtered flag, and fills the grids and totals.
 * GetWeeklyNumber, GetMonthlyNumber, GetCrossLaneCell and BuildReportNumbers only read those
 * grids, while BinData and the percentile methods scan Vehicles again. StartTime and EndTime share
 * their backing fields with the filter window, so every part sees the same window.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Linq;
using TracerX;
using BelsaRio.Core;
using System.Data.SqlClient;



namespace BelsaRio.Models
{
    [Serializable]
    public class SpeedLaneCube
    {
        /// <summary>
        /// When false, lengths are divided by 0.3048 and rounded before classification, both in
        /// BuildCubeNoConfig and in BinData.
        /// </summary>
        private bool _isMph;
        /// <summary>
        /// Owned by the caller and passed in; BuildCubeNoConfig resets it, adds one volume per kept
        /// record, then computes peaks, and the volume properties below forward to it.
        /// </summary>
        private DailyVolumes _dailyVolumes;
        public speedLanePreformedQueries.speedLaneVehicleRec[] Vehicles{ get; set; }
        public speedLanePreformedQueries.speedLaneHistogramIntervals[] Intervals { get; set; }
        public speedLanePreformedQueries.speedLaneConfig[] Config { get; set; }
        public int MaxLane { get; set; }
        public int VehicleCount { get; set; }
        /// <summary>
        /// Record with the highest speed among kept records. It starts as a blank record with speed
        /// -1, so the first kept record replaces it, and on a tie the earlier record stays.
        /// </summary>
        public speedLanePreformedQueries.speedLaneVehicleRec BiggestSpeeder { get; set; }

        public double AverageSpeed { get; set; }
        public double EightyFifthPctSpeed { get; set; }

        /// <summary>
        /// These four averages and the two peak hours are read straight from DailyVolumes, so they
        /// reflect the last BuildCubeNoConfig run, which resets the volumes and calls PeakAverage
        /// after counting.
        /// </summary>
        public int MorningFiveDayAverage
        {
            get { return _dailyVolumes.MorningFiveAverage; }
        }
        public int MorningSevenDayAverage
        {
            get { return _dailyVolumes.MorningSevenAverage;  }
        }
        public int AfternoonFiveDayAverage
        {
            get { return _dailyVolumes.AfternoonFiveAverage; }
        }
        public int AfternoonSevenDayAverage
        {
            get { return _dailyVolumes.AfternoonSevenAverage; }
        }

        public DateTime MorningFiveDayPeakHour
        {
            get { return _dailyVolumes.MorningFiveHour; }
        }
        public DateTime AfternoonFiveDayPeakHour
        {
            get { return _dailyVolumes.AfternoonFiveHour; }
        }

        public double Volume5DayAverage
        {
            get { return _dailyVolumes.FiveDayAverage(); }
        }
        public double Volume7DayAverage
        {
            get { return _dailyVolumes.SevenDayAverage(); }
        }

        /// <summary>
        /// StartTime and EndTime read and write the same fields as the filter window used by
        /// DoApplyFilter, the percentile methods and the zero-or-null test in GetWeeklyNumber and
        /// GetMonthlyNumber, so setting either one moves that window.
        /// </summary>
        public DateTime StartTime
        {
            get { return _filterStartDate; }
            set { _filterStartDate = value; }
        }
        public DateTime EndTime 
        {
            get { return _filterEndDate; }
            set { _filterEndDate = value; }
        }

        private List<int> _selectedLanes;

        /// <summary>
        /// One slot per whole speed value, filled by BuildCubeNoConfig and null before the first
        /// build.
        /// </summary>
        private int[] _speedArray; 
        public int[] SpeedArray 
        {
            get { return _speedArray; }
        }

        /// <summary>
        /// Scales the kept vehicle count to a 24-hour rate over the window length. For example,
        /// 1000 vehicles over 2880 minutes is 2 days, giving 500. A zero-length window divides by
        /// zero in double arithmetic, giving infinity, or NaN when the count is also zero.
        /// </summary>
        public double AADT 
        {
            get 
            {
                double minutes;
                minutes = (EndTime - StartTime).TotalMinutes;

                return (double)VehicleCount / (minutes / (24.0f * 60.0f));
            }
        }


        /// <summary>
        /// Weekday-by-hour grid indexed by (int)DayOfWeek, with Sunday as 0, and by hour. It pools
        /// every date in the window, so all Monday 08:00 hours share one cell.
        /// </summary>
        private SpeedLaneCell[,] m_cells;
        /// <summary>
        /// Keyed by calendar date at midnight. Each value is an hour-by-lane array in which lane n
        /// sits in column n-1, and a cell stays null until a kept record lands in it.
        /// </summary>
        private System.Collections.Generic.Dictionary<DateTime, SpeedLaneCell[,]> m_dailyCube;

        private System.Collections.Generic.List<double> m_vehClassLengths;
        public System.Collections.Generic.List<double> VehiclesClasses { set { m_vehClassLengths = value; } }
        /// <summary>
        /// Kept-record count per vehicle class index, eight slots, rebuilt by BuildCubeNoConfig.
        /// </summary>
        private int[] m_classCounts;
        public int[] ClassCounts { get { return m_classCounts; } }
        /// <summary>
        /// These arrays are indexed by weekday with Sunday as 0. PcntOverLimt holds a fraction from
        /// 0 to 1, not a percentage.
        /// </summary>
        public double[] CountsOverLimit { get; set; }
        public double[] PcntOverLimt { get; set; }
        public double[] AvgSpeeder { get; set; }

        /// <summary>
        /// Null until BuildReportNumbers runs.
        /// </summary>
        private System.Collections.Generic.Dictionary<DayOfWeek, OverLimitNumbers> _dailyMetrics;
        public System.Collections.Generic.Dictionary<DayOfWeek, OverLimitNumbers> DailyMetrics
        {
            get { return _dailyMetrics; }
        }

        private double _speedLimit;
        private DateTime _filterStartDate;
        private DateTime _filterEndDate;

        /// <summary>
        /// Both dictionaries are null until BinData runs. m_bins is keyed by interval start time
        /// and m_dailyBins by date.
        /// </summary>
        private System.Collections.Generic.Dictionary<DateTime, BinRow> m_dailyBins;
        private System.Collections.Generic.Dictionary<DateTime, BinRow> m_bins;


        public Dictionary<DateTime, BinRow> DailyBins
        {
            get { return m_dailyBins; }
        }
        public Dictionary<DateTime, BinRow> Bins
        {
            get { return m_bins; }
        }

        /// <summary>
        /// speedLimit is handed to every SpeedLaneCell and BinRow the cube creates. AverageSpeed of
        /// -1 marks a cube that has not been built yet.
        /// </summary>
        public SpeedLaneCube(bool isMph, double speedLimit, List<int> selectedLanes, DailyVolumes dailyVolumes)
        {
            _isMph = isMph;
            _dailyVolumes = dailyVolumes;
            _speedLimit = speedLimit;
            m_vehClassLengths = new System.Collections.Generic.List<double>();
            m_classCounts = new int[8];
            VehicleCount = 0;
            BiggestSpeeder = new speedLanePreformedQueries.speedLaneVehicleRec();
            BiggestSpeeder._speed = -1;
            AverageSpeed = -1;
            EightyFifthPctSpeed = 0F;
            AvgSpeeder = new double[7];
            // MaxValue/MinValue make the [StartTime, EndTime] test in BuildCubeNoConfig reject
            // everything until a real window is assigned.
            StartTime = DateTime.MaxValue;
            EndTime = DateTime.MinValue;
            m_dailyBins = null;
            m_bins = null;
            _dailyMetrics = null;
            _selectedLanes = selectedLanes;
        }

        /// <summary>
        /// Rebuilds all grids, totals and record flags from Vehicles in one pass. lCheckClasses is
        /// indexed by vehicle class, and a zero entry drops that class. selectedLanes replaces the
        /// lanes given to the constructor and is also used later by BinData and the percentile
        /// methods.
        /// </summary>
        public void BuildCubeNoConfig(
            System.Collections.Generic.List<int> lCheckClasses,
            System.Collections.Generic.List<int> selectedLanes)
        {
            double length;
            int maxLaneInData = -1;
            _speedArray = new int[200];
            _selectedLanes = selectedLanes;
            // Resetting first keeps repeated builds from adding onto earlier volumes.
            _dailyVolumes.Reset();

            m_dailyCube = new Dictionary<DateTime, SpeedLaneCell[,]>();

            // Every cell is allocated up front, so BuildReportNumbers can read any weekday and
            // hour without null checks.
            m_cells = new SpeedLaneCell[7, 24];

            for (int iDay = 0; iDay < 7; iDay++)
            {
                for (int iHour = 0; iHour < 24; iHour++)
                {
                    m_cells[iDay, iHour] = new SpeedLaneCell(_speedLimit);
                }
            }

            // Sizes the per-date arrays so that lane numbers up to the highest selected lane have
            // a column. With lanes {1, 3}, MaxLane becomes at least 3 and columns 0 to 2 exist.
            foreach (int lane in selectedLanes)
            {
                if (lane > MaxLane)
                {
                    MaxLane = lane;
                }
            }

            AverageHelper ahCubeAverage = new AverageHelper();
            List<double> speeds = new System.Collections.Generic.List<double>(1000);

            m_classCounts = new int[8];

            foreach (speedLanePreformedQueries.speedLaneVehicleRec rec in Vehicles)
            {
                // Each record starts as filtered and is cleared only after it passes the lane,
                // window and class tests. After a build the flag therefore tells the percentile
                // methods which records the cube used.
                rec._filtered = true;
                if (!_selectedLanes.Contains(rec._lane)) continue;
                if (rec._dt < StartTime) continue;
                // Both ends are included: with no filter EndTime is the last record's time.
                if (rec._dt > EndTime) continue;

                length = rec._length;
                if (!_isMph)
                {
                    // For example, a length of 5.0 becomes 16.4 before it is compared with the
                    // class lengths.
                    length = Math.Round(length / 0.3048, 1);
                }
                int vehClass = BelsaRio.StatsAnalyzer.Models.speedLaneSchemaTools.GetVehicleClass(length, m_vehClassLengths);
                // The class is tested last, after lane and window, because it needs the converted
                // length.
                if (lCheckClasses[vehClass] == 0) continue;

                if (rec._lane > maxLaneInData)
                {
                    maxLaneInData = rec._lane;
                }

                rec._filtered = false;

                // The speed is truncated to pick a slot, so 37.9 is counted in slot 37.
                _speedArray[(int)rec._speed]++;

                if (rec._speed > BiggestSpeeder._speed)
                {
                    BiggestSpeeder = rec;
                }

                _dailyVolumes.IncVolume(rec._dt, 1);

                if (rec._dt < StartTime)
                {
                    StartTime = rec._dt;
                }
                if (rec._dt > EndTime)
                {
                    EndTime = rec._dt;
                }

                m_classCounts[vehClass]++;

                m_cells[(int)rec._dt.DayOfWeek, rec._dt.Hour].AddRecord(rec);

                // A date's array is created when its first kept record arrives, and each
                // hour-and-lane cell is created when its first record arrives.
                if (!m_dailyCube.ContainsKey(rec._dt.Date))
                {
                    m_dailyCube.Add(rec._dt.Date, new SpeedLaneCell[24, MaxLane]);
                }

                SpeedLaneCell[,] h = m_dailyCube[rec._dt.Date];
                if (h[rec._dt.Hour, rec._lane - 1] == null)
                {
                    h[rec._dt.Hour, rec._lane - 1] = new SpeedLaneCell(_speedLimit);
                }
                h[rec._dt.Hour, rec._lane - 1].AddRecord(rec);
                ahCubeAverage.AddEntry(rec._speed);
                speeds.Add(rec._speed);
            }

            // After the loop MaxLane becomes the highest lane actually seen in kept data, or -1
            // when nothing was kept. The lookup methods bound lane columns by this value.
            MaxLane = maxLaneInData;
            // Peaks are computed only once every volume has been added.
            _dailyVolumes.PeakAverage();

            VehicleCount = speeds.Count; 
            AverageSpeed = ahCubeAverage.Average;

            speeds.Sort();
            if (speeds.Count > 0)
            {
                // Takes the element at index floor(n * 0.85) of the ascending list. With 10 speeds
                // that is index 8, the ninth smallest; with 1 speed it is index 0.
                EightyFifthPctSpeed = speeds[(int)((double)speeds.Count * 0.85)];
            }
            else
            {
                EightyFifthPctSpeed = 0;
            }
        }

        /// <summary>
        /// Returns null when the date has no kept records, and also a null cell when that hour and
        /// lane had none. iLane is 1-based.
        /// </summary>
        public SpeedLaneCell GetSpeedLaneCell(DateTime dt, int iHour, int iLane)
        {
            if (!m_dailyCube.ContainsKey(dt.Date))
            {
                return null;
            }
            return m_dailyCube[dt.Date][iHour, iLane - 1];
        }

        /// <summary>
        /// Combines the cells of one date and hour across the checked lanes and returns the
        /// statistic chosen by vt. dt is looked up as given, without .Date, so it has to be the
        /// midnight key to find anything.
        /// </summary>
        public double? GetWeeklyNumber(DateTime dt, int iHour, System.Collections.Generic.List<int> checkedLanes, ValueType vt)
        {
            double? result = 0F;
            List<SpeedLaneCell> cells = new List<SpeedLaneCell>();
            List<double> speeds = new System.Collections.Generic.List<double>(1000);

            if (m_dailyCube.ContainsKey(dt))
            {
                SpeedLaneCell[,] h = m_dailyCube[dt];

                foreach (int lane in checkedLanes)
                {
                    // Lanes above MaxLane are skipped. The empty catch drops lookups that throw,
                    // such as lane 0, whose column would be -1, so that lane adds nothing.
                    try
                    {
                        if ((lane - 1) < MaxLane)
                        {
                            SpeedLaneCell c = h[iHour, lane - 1];
                            if (c != null)
                            {
                                cells.Add(c);
                                speeds.AddRange(c.getAllSpeeds());
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            if (cells.Count > 0)
            {
                double recs, speedSum, speederCount, speederTotal;
                recs = 0;
                speedSum = 0;
                speederCount = 0;
                speederTotal = 0;

                // Totals are summed over all gathered cells before the requested statistic is
                // derived.
                foreach (SpeedLaneCell c in cells)
                {
                    recs += c.noOfRecords;
                    speedSum += c.totalSpeed;
                    speederCount += c.noOfSpeeders;
                    speederTotal += c.totalSpeeders;
                }
                switch (vt)
                {
                    case ValueType.LaneCount:
                        result = recs;
                        break;
                    case ValueType.AverageSpeed:
                        if (recs > 0)
                        {
                            result = speedSum / recs;
                        }
                        break;
                    case ValueType.EigthyFivePercentSpeed:
                        if (recs > 0)
                        {
                            speeds.Sort();
                            // The index comes from the summed record count: with recs 20, it is
                            // index 17 of the sorted speeds.
                            result = speeds[(int)(recs * 0.85)];
                        }
                        break;
                    case ValueType.SpeederCount:
                        result = speederCount;
                        break;
                    case ValueType.AverageSpeederSpeed:
                        if (speederCount > 0)
                        {
                            result = speederTotal / speederCount;
                        }
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // With no cells, the result is 0 when the hour lies inside [filter start, filter
                // end) and null otherwise, which separates quiet hours inside the window from
                // hours outside the data. The end time is excluded here but included when
                // building.
                DateTime dtTest = dt.AddHours(iHour);
                if (dtTest >= _filterStartDate && dtTest < _filterEndDate)
                {
                    result = 0F;
                }
                else
                {
                    result = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Same aggregation as GetWeeklyNumber, but it pools the given hour across every date in
        /// dtMonth's month that falls on dow. The walk starts on the 1st and stops when the month
        /// changes.
        /// </summary>
        public double? GetMonthlyNumber(DateTime dtMonth, DayOfWeek dow, int iHour, System.Collections.Generic.List<int> checkedLanes, ValueType vt)
        {
            double? result = 0F;
            DateTime date = new DateTime(dtMonth.Year, dtMonth.Month, 1);
            List<SpeedLaneCell> cells = new List<SpeedLaneCell>();
            List<double> speeds = new System.Collections.Generic.List<double>(1000);

            while (date.Month == dtMonth.Month)
            {
                if (date.DayOfWeek == dow)
                {
                    if (m_dailyCube.ContainsKey(date))
                    {
                        SpeedLaneCell[,] h = m_dailyCube[date];

                        foreach (int lane in checkedLanes)
                        {
                            try
                            {
                                if ((lane - 1) < MaxLane)
                                {
                                    SpeedLaneCell c = h[iHour, lane - 1];
                                    if (c != null)
                                    {
                                        cells.Add(c);
                                        speeds.AddRange(c.getAllSpeeds());
                                    }
                                }
                            }
                            catch { }
                        }
                    }
                }
                date = date.AddDays(1);
            }
            if (cells.Count > 0)
            {
                double recs, speedSum, speederCount, speederTotal;
                recs = 0;
                speedSum = 0;
                speederCount = 0;
                speederTotal = 0;

                foreach (SpeedLaneCell c in cells)
                {
                    recs += c.noOfRecords;
                    speedSum += c.totalSpeed;
                    speederCount += c.noOfSpeeders;
                    speederTotal += c.totalSpeeders;
                }
                switch (vt)
                {
                    case ValueType.LaneCount:
                        result = recs;
                        break;
                    case ValueType.AverageSpeed:
                        if (recs > 0)
                        {
                            result = speedSum / recs;
                        }
                        break;
                    case ValueType.EigthyFivePercentSpeed:
                        if (recs > 0)
                        {
                            speeds.Sort();
                            result = speeds[(int)(recs * 0.85)];
                        }
                        break;
                    case ValueType.SpeederCount:
                        result = speederCount;
                        break;
                    case ValueType.AverageSpeederSpeed:
                        if (speederCount > 0)
                        {
                            result = speederTotal / speederCount;
                        }
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // With no cells, the test point is dtMonth plus (dow - 1) days plus iHour hours.
                // With dtMonth on the 1st, Wednesday (3) and hour 8, that gives the 3rd at 08:00,
                // and the same zero-or-null rule applies.
                DateTime dtTest = dtMonth.AddDays((int)dow - 1);
                dtTest = dtTest.AddHours(iHour);
                if (dtTest >= _filterStartDate && dtTest < _filterEndDate)
                {
                    result = 0F;
                }
                else
                {
                    result = null;
                }
            }
            return result;

        }

        /// <summary>
        /// Reads m_cells, so it needs BuildCubeNoConfig first. For each weekday it sums the 24
        /// hourly cells into the day's totals, over-limit share and speeder averages.
        /// </summary>
        public void BuildReportNumbers()
        {
            OverLimitNumbers New;

            System.Collections.Generic.Dictionary<DayOfWeek, OverLimitNumbers> res = new System.Collections.Generic.Dictionary<DayOfWeek, OverLimitNumbers>();
            double[] countsOverLimit = new double[7];
            double[] totalVehicles = new double[7];
            PcntOverLimt = new double[7];

            for (int i = 0; i < 7; i++)
            {
                New = new OverLimitNumbers();
                AverageHelper dayOverLimitCountAverage = new AverageHelper();
                AverageHelper dayOverLimitSpdAverage = new AverageHelper();

                for (int j = 0; j < 24; j++)
                {
                    dayOverLimitCountAverage.AddEntry(m_cells[i, j].noOfRecords);
                    totalVehicles[i] += m_cells[i, j].noOfRecords;
                    countsOverLimit[i] += m_cells[i, j].noOfSpeeders;
                    if (m_cells[i, j].noOfSpeeders > 0)
                    {
                        // An hour adds its mean speeder speed only when it had speeders.
                        // AvgSpeeder is the unweighted mean of these hourly means, so an hour with
                        // 1 speeder counts as much as one with 50.
                        dayOverLimitSpdAverage.AddEntry(m_cells[i, j].totalSpeeders / m_cells[i, j].noOfSpeeders);
                    }
                }
                if (totalVehicles[i] > 0)
                {
                    // For example, 30 speeders out of 600 vehicles gives 0.05.
                    PcntOverLimt[i] = countsOverLimit[i] / totalVehicles[i];
                }
                else
                {
                    PcntOverLimt[i] = 0;
                }
                AvgSpeeder[i] = dayOverLimitSpdAverage.Average;

                New.CountOverLimit = (int)countsOverLimit[i];
                New.TotalVech = (int)totalVehicles[i];
                // This is the sum of the hourly mean speeder speeds, not the sum of individual
                // speeds.
                New.TotalSpeedOverLimit = (float)(dayOverLimitSpdAverage.Total);

                res[(DayOfWeek)i] = New;
            }
            CountsOverLimit = countsOverLimit;
            _dailyMetrics = res;
        }

        /// <summary>
        /// Merges every lane column of hour h on the given date into a new cell, covering columns 0
        /// to MaxLane-1. Returns null when the date has no kept records.
        /// </summary>
        public SpeedLaneCell GetCrossLaneCell(DateTime dt, int h)
        {
            SpeedLaneCell result=null;
            if (!m_dailyCube.ContainsKey(dt.Date))
            {
                return result;
            }
            result = new SpeedLaneCell(_speedLimit);
             SpeedLaneCell[,] h1= m_dailyCube[dt.Date];
            for (int iLane = 0; iLane < MaxLane; iLane++)
            {
                result.AddCell(h1[h,iLane]);
            }
            return result;
        }


        public bool BinData(int iIntervalSize, int paceInterval, int minBinSpeed, int maxBinSpeed, int speedBinWidth)
        {
            List<int> lCheckedLanes = new System.Collections.Generic.List<int>();
            // Fifty entries of 1 enable lane and class indexes 0 to 49, and the same list is
            // passed for both.
            for (int i = 0; i < 50; i++)
            {
                lCheckedLanes.Add(1);
            }
            return BinData(iIntervalSize, lCheckedLanes, lCheckedLanes, paceInterval, minBinSpeed, maxBinSpeed, speedBinWidth);
        }

        /// <summary>
        /// Recreates both bin dictionaries from Vehicles, using the selected lanes and the current
        /// StartTime and EndTime. Pace is computed only after every record has been added.
        /// </summary>
        public bool BinData(int iIntervalSize, System.Collections.Generic.List<int> lCheckLanes, 
            System.Collections.Generic.List<int> lCheckClasses, 
            int paceInterval, int minBinSpeed, int maxBinSpeed, int speedBinWidth)
        {
            int minute;
            TimeSpan ts;
            double length;
            DateTime dt;
            m_dailyBins = new Dictionary<DateTime, BinRow>();
            m_bins = new Dictionary<DateTime, BinRow>();
            foreach (speedLanePreformedQueries.speedLaneVehicleRec rec in Vehicles)
            {
                if (!_selectedLanes.Contains(rec._lane)) continue;
                if (rec._dt < StartTime) continue;
                if (rec._dt > EndTime) continue;

                // The bin start is the offset from StartTime's midnight, floored to a multiple of
                // iIntervalSize. A record at 01:37 with size 15 gives 97 minutes, then 90, so it
                // goes in the 01:30 bin. A size of 0 throws DivideByZeroException.
                ts = rec._dt - StartTime.Date;
                minute = (Convert.ToInt32(Math.Truncate(ts.TotalMinutes)) / iIntervalSize) * iIntervalSize;
                dt = StartTime.Date.AddMinutes(minute);

                // The row is created before the class and lane checks, so an interval whose
                // records are all excluded still gets an empty BinRow.
                if (!m_bins.ContainsKey(dt))
                {
                    m_bins[dt] = new BinRow(dt, _speedLimit);
                }

                length = rec._length;
                if (!_isMph)
                {
                    length = Math.Round(length / 0.3048, 1);
                }
                int vehClass = BelsaRio.StatsAnalyzer.Models.speedLaneSchemaTools.GetVehicleClass(length, m_vehClassLengths);

                if (lCheckClasses[vehClass] == 0) continue;
                // lCheckLanes is indexed by the raw lane number, so lane 3 reads entry 3.
                if (lCheckLanes[rec._lane] == 0) continue;

                m_bins[dt].AddRecord(rec, vehClass, minBinSpeed, maxBinSpeed, speedBinWidth);

                // The daily row is keyed by date but labelled with the start of the first interval
                // that fed it.
                if (!m_dailyBins.ContainsKey(dt.Date))
                {
                    m_dailyBins[dt.Date] = new BinRow(dt, _speedLimit);
                }

                m_dailyBins[dt.Date].AddRecord(rec, vehClass, minBinSpeed, maxBinSpeed, speedBinWidth);
            }

            foreach (KeyValuePair<DateTime, BinRow> kp in m_bins)
            {
                kp.Value.CalculatePace(paceInterval);
            }
            foreach (KeyValuePair<DateTime, BinRow> kp in m_dailyBins)
            {
                kp.Value.CalculatePace(paceInterval);
            }

            return true;
        }
        /// <summary>
        /// Walks adjacent record pairs. It flags the earlier record if it is before startDate,
        /// otherwise the later one if it is after endDate, otherwise the later one when the gap is
        /// at most seconds. With seconds 2, records at 10:00:00 and 10:00:01 flag the second. The
        /// pair starting at index 0 gets no gap test, and flags are only set, never cleared.
        /// </summary>
        private void MarkFloatersInRaw(int seconds, DateTime startDate, DateTime endDate)
        {
            TimeSpan ts;
            for (int i = 0; i < (Vehicles.Length - 1); i++)
            {
                ts = Vehicles[i + 1]._dt - Vehicles[i]._dt;
                if (Vehicles[i]._dt < startDate)
                {
                    Vehicles[i]._filtered = true;
                }
                else if (Vehicles[i + 1]._dt > endDate)
                {
                    Vehicles[i + 1]._filtered = true;
                }
                else if (i > 0)
                {
                    if (ts.TotalSeconds <= seconds)
                    {
                        Vehicles[i + 1]._filtered = true;
                    }
                }
            }
        }
        private int markFloatingVehicles(int seconds, DateTime startDate, DateTime endDate)
        {
            return -1;
        }
        public void clearFreeFloatingVehiclesMark()
        {
        }
        public void ClearRawFilter()
        {
        }
        private bool ApplyFilterRaw()
        {
            return true;
        }
        /// <summary>
        /// Counts unflagged records inside the filter window in the selected lanes, then returns
        /// pctle percent of that count, rounded. For example, 85 percent of 7 is 5.95, which gives
        /// 6. Math.Round rounds halves to even, so 50 percent of 5 gives 2.
        /// </summary>
        public float getPercentileCnt(int pctle, DateTime startdate, DateTime enddate)
        {
            int percentCount = 0;

            foreach (speedLanePreformedQueries.speedLaneVehicleRec rec in Vehicles)
            {
                // The same [start, end] window as when building. The date parameters are not read.
                if (rec._filtered == false && rec._dt >= _filterStartDate && rec._dt <= _filterEndDate)
                {
                    if (_selectedLanes.Contains(rec._lane))
                    {
                        percentCount++;
                    }
                }
            }
            return (float)Math.Round((double)((pctle * percentCount) / 100.0f));
        }

        /// <summary>
        /// Returns the speeds at the given percentiles.  You will almost always pass in 85 for both
        /// and expect an array of one value.
        /// </summary>
        public double[] getPercentileSpeed(int startPercent, int stopPercent, DateTime startDate, DateTime stopDate)
        {
            // For each percent i, the index is round(i * n / 100) - 1. With n = 20 and i = 85 that
            // is index 16, the 17th smallest. Indexes out of range, such as -1 for 0 percent, are
            // skipped, so the result can be shorter than the range, and it is empty when no
            // records qualify.
            List<double> percentileSpeeds=new System.Collections.Generic.List<double>();
            List<float> allSpeeds = new System.Collections.Generic.List<float>();

            foreach (speedLanePreformedQueries.speedLaneVehicleRec rec in Vehicles)
            {
                if (rec._filtered == false && rec._dt >= _filterStartDate && rec._dt <= _filterEndDate)
                {
                    if (_selectedLanes.Contains(rec._lane))
                    {
                        allSpeeds.Add((float)rec._speed);
                    }
                }
            }

            if (allSpeeds.Count > 0)
            {
                allSpeeds.Sort();
                int index;
                for (int i = startPercent; i <= stopPercent; i++)
                {
                    index = (int)Math.Ceiling((float)Math.Round((double)((i * allSpeeds.Count) / 100.0f))) - 1;
                    if (index < allSpeeds.Count && index >= 0)
                    {
                        percentileSpeeds.Add((double)allSpeeds[index]);
                    }
                }
            }
            return percentileSpeeds.ToArray();
        }
        /// <summary>
        /// Uses the same record selection and index rule as the array overload, and returns 0 when
        /// no records qualify or the index falls out of range.
        /// </summary>
        public double getPercentileSpeed(int pctle, DateTime startdate, DateTime enddate)
        {
            double res;
            float percent;
            List<float> speeds = new System.Collections.Generic.List<float>();
            res = 0;
            foreach (speedLanePreformedQueries.speedLaneVehicleRec rec in Vehicles)
            {
                if (rec._filtered == false && rec._dt >= _filterStartDate && rec._dt <= _filterEndDate)
                {
                    if (_selectedLanes.Contains(rec._lane))
                    {
                        speeds.Add((float)rec._speed);
                    }
                }
            }
            if (speeds.Count > 0)
            {
                percent = (float)Math.Round((double)((pctle * speeds.Count) / 100.0f));
                speeds.Sort();
                int index = (int)Math.Ceiling(percent) - 1;
                if (index < speeds.Count && index >= 0)
                {
                    res = speeds[index];
                }
            }
            return res;
        }
        private void MarkLargeVehiclesInRaw(DateTime startDate, DateTime stopDate)
        {
        }
        private void MarkLargeVehicles(DateTime startDate, DateTime stopDate)
        {
        }
        private void CheckCounts(int minCount)
        {
        }
        private void CheckRawCounts(int minCount)
        {
            CheckCounts(minCount);
        }
        /// <summary>
        /// Sets the shared filter window. When info is null or not activated, the window runs from
        /// the first to the last element of Vehicles, which needs at least one record, and
        /// totalvehicles stays 0. Otherwise it takes the window from info, applies the chosen
        /// markings, and reports the unflagged count.
        /// </summary>
        public void DoApplyFilter(FilterDataInfo info, out int totalvehicles)
        {
            totalvehicles = 0;
            int cnt = 0;
            totalvehicles = cnt;
            clearFreeFloatingVehiclesMark();
            ClearRawFilter();
            if (info != null && info.Activated)
            {
                _filterStartDate = info.StartDate;
                _filterEndDate = info.EndDate;
                cnt = (int) Math.Round((double)getPercentileCnt(100, _filterStartDate, _filterEndDate));
                if (ApplyFilterRaw())
                {
                    if (info.FilterFreeFloat)
                    {
                        // Flags set here add to those left by the last BuildCubeNoConfig, so the
                        // counts below see both.
                        MarkFloatersInRaw(info.FreeFloatSecs, _filterStartDate, _filterEndDate);
                    }
                    if (info.FilterLargeVehicles)
                    {
                        MarkLargeVehiclesInRaw(_filterStartDate, _filterEndDate);
                    }
                    if (info.MinVehicles && info.EnStopAtMinVehicles)
                    {
                        CheckRawCounts(info.MinNumVehicles);
                    }
                }
                if (info.FilterFreeFloat)
                {
                    cnt = markFloatingVehicles(info.FreeFloatSecs, _filterStartDate, _filterEndDate);
                }
                else
                {
                    clearFreeFloatingVehiclesMark();
                }
                if (info.FilterLargeVehicles)
                {
                    MarkLargeVehicles(_filterEndDate, _filterEndDate);
                }
                if (info.MinVehicles && info.EnStopAtMinVehicles)
                {
                    CheckCounts(info.MinNumVehicles);
                }
                // At 100 percent the count is returned whole: 100 * n / 100 = n.
                cnt = (int)Math.Round((double)getPercentileCnt(100, _filterStartDate, _filterEndDate)); 
                totalvehicles = cnt;
            }
            else
            {
                _filterStartDate = Vehicles[0]._dt;
                _filterEndDate = Vehicles[Vehicles.Length - 1]._dt;
            }
        }
    }

    /// <summary>
    /// A serializable record of one detection. The full constructor copies each argument into the
    /// matching property.
    /// </summary>
    [Serializable]
    public class SpeedLaneRec
    {
        public int _uid { get; set; }

        public double _speed { get; set; }
        public double _length { get; set; }
        public int _lane { get; set; }
        public int _direction { get; set; }
        public DateTime _dt { get; set; }
        public double _timeStamp { get; set; }
        public int _range { get; set; }
        

        public SpeedLaneRec()
        {
        }

        public SpeedLaneRec(double speed, double length, int lane, int dir, DateTime dt, double timeStamp, int range, int uid)
        {
            _speed = speed;
            _length = length;
            _lane = lane;
            _direction = dir;
            _dt = dt;
            _timeStamp = timeStamp;
            _range = range;
            _uid = uid;
        }
    }
}
