/*
 * Keeps a sorted list of bicycle raw records and builds two report cubes from it, a weekly and a
 * monthly one, then answers the AnalysisSet queries from those records and cubes. SetRawRecords
 * must run before BuildCube. BuildCube gives both cubes the same records, lanes and daily volumes,
 * applies the current filter, builds their data and then their report numbers. RebuildCube repeats
 * only the last two steps for a new lane selection. Percentile queries read the weekly cube and
 * fall back to the monthly one. Lane filtering sets IsFiltered on the record objects themselves,
 * and both the cube arrays and the chart methods read that flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;
using System.Data;

using BelsaRio.Core;

using dotnetCHARTING.WinForms;

using BelsaRio.Models.Reports;
using BelsaRio.StatsAnalyzer;
using System.Windows.Forms;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.Models
{
    [Serializable]
    public class BikeTrackAnalysisSet : AnalysisSet
    {
        /// <summary>
        /// Lane limit given to the constructor and copied into each cube as MaxLane.
        /// </summary>
        private int _maxLane;
        private List<BikeTrackRawData> _rawRecords;
        private BikeTrackCube _weeklyCube;
        private BikeTrackCube _monthlyCube;
        /// <summary>
        /// Bin width in minutes. It is -1 from the constructor until SwitchDataView or
        /// setTimeIntervalMinutes sets it. The chart binning treats any value of zero or less as
        /// one-second bins.
        /// </summary>
        private long _timeIntervalMinutes;
        private int _maxNumberOfLanes;
        private List<double> _vehicleClasses = null;

        #region Overrides

        public List<double> VehicleClasses
        {
            get { return _vehicleClasses; }
        }

        public List<BikeTrackRawData> BikeTrackRawData
        {
            get { return _rawRecords; }
        }

        /// <summary>
        /// Returns 0 until SetRawRecords has supplied a list.
        /// </summary>
        public override int NumberOfRecords
        {
            get
            {
                int recordcount = 0;
                if (_rawRecords != null)
                {
                    recordcount = _rawRecords.Count;
                }
                return recordcount;
            }
        }

        public BikeTrackCube WeeklyCube
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _weeklyCube; }
        }

        public BikeTrackCube MonthlyCube
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return _monthlyCube; }
        }

        public override int ActiveView
        {
            get
            {
                return -1;
            }
            set { throw new NotImplementedException(); }
        }

        public override string DataLocation
        {
            get { return string.Empty; }
        }

        public override string ParsedFilename
        {
            get { return string.Empty; }
        }

        public override int DeleteDuplicateRecords()
        {
            return 0;
        }

        /// <summary>
        /// Keeps the caller's list itself and sorts it in place with BikeTrackRawData's own
        /// comparison. GetTrueDataStartDate and GetTrueDataEndDate read the first and last elements
        /// as the earliest and latest records, so they depend on this sort. A null list throws
        /// here.
        /// </summary>
        public void SetRawRecords(List<BikeTrackRawData> records)
        {
            _rawRecords = records;
            _rawRecords.Sort();
        }

        /// <summary>
        /// Only rebuilds existing cubes, so BuildCube must have run first or this throws on a null
        /// cube. Like BuildCube, it also rebuilds both cubes' report numbers.
        /// </summary>
        public void RebuildCube(List<int> selectedLanes)
        {
            // The cubes are initialized to show all the lanes that were in the file
            // if they select or deselect lanes, we will need to rebuild the cube to show
            // what was selected for that report.
            _weeklyCube.BuildCubeNoConfig(selectedLanes);
            _monthlyCube.BuildCubeNoConfig(selectedLanes);

            // need to build report numbers in order to have things show up in Excel reports
            _weeklyCube.BuildReportNumbers();
            _monthlyCube.BuildReportNumbers();
        }

        /// <summary>
        /// This will build our two cubes for report generation using the raw records.
        /// </summary>
        public void BuildCube(List<int> selectedLanes, DailyVolumes dailyVolumes)
        {
            // Both cubes share the lane selection and daily volumes. Their time range comes from
            // the filter dates, not from the first and last raw records.
            _weeklyCube = new BikeTrackCube(Request.IsMPH, selectedLanes, dailyVolumes);
            // ToArray copies the list, but the elements are the same record objects, so a later
            // SetLaneFilter also changes what the cubes see.
            _weeklyCube.Bicycles = _rawRecords.ToArray();
            _weeklyCube.MaxLane = _maxLane;
            _weeklyCube.StartTime = GetDataStartDate();
            _weeklyCube.EndTime = GetDataEndDate();

            _monthlyCube = new BikeTrackCube(Request.IsMPH, selectedLanes, dailyVolumes);
            _monthlyCube.Bicycles = _rawRecords.ToArray();
            _monthlyCube.MaxLane = _maxLane;
            _monthlyCube.StartTime = GetDataStartDate();
            _monthlyCube.EndTime = GetDataEndDate();

            int vehiclecountsCheck;
            // The filter is applied only after both cubes exist, because DoApplyFilter calls into
            // each of them. It also runs before BuildCubeNoConfig, so the cube data reflects the
            // filter.
            DoApplyFilter(this.FilterInfo, out vehiclecountsCheck);

            _weeklyCube.BuildCubeNoConfig(selectedLanes);
            _monthlyCube.BuildCubeNoConfig(selectedLanes);

            // need to build report numbers in order to have things show up in Excel reports
            _weeklyCube.BuildReportNumbers();
            _monthlyCube.BuildReportNumbers();
        }

        /// <summary>
        /// Row 0 holds the column headers and each record fills the row after it. For example, 3
        /// records allocate 4 rows.
        /// </summary>
        public BigGrid BuildRawExport()
        {
            BigGrid grid = new BigGrid(this);
            grid.Allocate(_rawRecords.Count + 1, 5);
            int rowndx = 0;
            int colndx = 0;
            grid[rowndx, colndx++] = CodeStrings.HARD_Timestamp;
            // The speed header names the unit chosen by Request.IsMPH, for example "Speed (MPH)".
            grid[rowndx, colndx++] = CodeStrings.HARD_Speed + " ("+((Request.IsMPH) ? CodeStrings.HARD_MPH : CodeStrings.HARD_KMPH)+")";
            grid[rowndx, colndx++] = CodeStrings.HARD_Lane;
            grid[rowndx, colndx++] = CodeStrings.HARD_Direction;

            for (int i = 0; i < _rawRecords.Count; i++)
            {
                rowndx++;
				colndx = 0;
                grid[rowndx, colndx++] = _rawRecords[i].dt;
                grid[rowndx, colndx++] = _rawRecords[i].speed;
                grid[rowndx, colndx++] = _rawRecords[i].laneNo;
                grid[rowndx, colndx++] = _rawRecords[i].dir;
            }
            return grid;
        }

        /// <summary>
        /// Converts seconds to whole minutes by integer division, so 90 gives 1 and 30 gives 0. A
        /// result of 0 switches the chart binning to one-second bins.
        /// </summary>
        public override bool SwitchDataView(int seconds)
        {
            setTimeIntervalMinutes(seconds / 60);
            return true;
        }

        /// <summary>
        /// Returns DateTime.MinValue when there are no records.
        /// </summary>
        public override DateTime GetTrueDataStartDate()
        {
            DateTime mindate = DateTime.MinValue;
            if (_rawRecords != null && _rawRecords.Count > 0)
            {
                mindate = _rawRecords[0].dt;
            }
            return mindate;
        }

        /// <summary>
        /// Returns DateTime.MaxValue when there are no records.
        /// </summary>
        public override DateTime GetTrueDataEndDate()
        {
            DateTime maxdate = DateTime.MaxValue;
            if (_rawRecords != null && _rawRecords.Count > 0)
            {
                maxdate = _rawRecords[_rawRecords.Count-1].dt;
            }
            return maxdate;
        }

        /// <summary>
        /// Reads the filter's start date, not the earliest raw record.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public override DateTime GetDataStartDate()
        {
            var startTemp = DateTime.MinValue;
            var endTemp = DateTime.MinValue;
            this.getFilterStartEndDate(this.FilterInfo, out startTemp, out endTemp);
            return startTemp;
        }

        [System.Diagnostics.DebuggerStepThrough]
        public override DateTime GetDataEndDate()
        {
            var startTemp = DateTime.MinValue;
            var endTemp = DateTime.MinValue;
            this.getFilterStartEndDate(this.FilterInfo, out startTemp, out endTemp);
            return endTemp;
        }

        /// <summary>
        /// Steps by exactly one interval, in the direction of proxmitySec's sign; its size is
        /// ignored. With a 15-minute interval, 1 and 300 both give dt + 15 min, -5 gives dt - 15
        /// min, and 0 returns dt unchanged.
        /// </summary>
        public override DateTime GetClosestRecordDateByDate(DateTime dt, int proxmitySec)
        {
            TimeSpan span;
            if (proxmitySec > 0)
                span = new TimeSpan(0, 0, (int)_timeIntervalMinutes * 60);
            else if (proxmitySec < 0)
                span = new TimeSpan(0, 0, (int)_timeIntervalMinutes * -60);
            else
                span = new TimeSpan(0, 0, 0);
            return dt + span;
        }

        public override float getPercentileCnt(int pctle)
        {
            return getPercentileCnt(pctle, DateTime.MinValue, DateTime.MaxValue);
        }

        /// <summary>
        /// An empty list clears every record's filter flag. Otherwise a record stays included only
        /// if its lane, cast to int, is in the list. For example, with lanes {1,3}, records in lane
        /// 2 become filtered.
        /// </summary>
        public override void SetLaneFilter(List<int> lanesToInclude)
        {
            if (lanesToInclude.Count > 0)
            {
                foreach (BikeTrackRawData bikeRaw in _rawRecords)
                {
                    if (lanesToInclude.Contains((int)bikeRaw.laneNo))
                    {
                        bikeRaw.IsFiltered = false;
                    }
                    else
                    {
                        bikeRaw.IsFiltered = true;
                    }
                }
            }
            else
            {
                // if no are selected, we want to include everything
                foreach (BikeTrackRawData bikeRaw in _rawRecords)
                {
                    bikeRaw.IsFiltered = false;
                }
            }
        }

        /// <summary>
        /// Prefers the weekly cube, then the monthly one, and throws ArgumentException if BuildCube
        /// has not created either.
        /// </summary>
        public override float getPercentileCnt(int pctle, DateTime startdate, DateTime enddate)
        {
            float percentile;
            if (_weeklyCube != null)
            {
                percentile = _weeklyCube.getPercentileCnt(pctle, startdate, enddate);
            }
            else if (_monthlyCube != null)
            {
                percentile = _monthlyCube.getPercentileCnt(pctle, startdate, enddate);
            }
            else
            {
                throw new ArgumentException("We want to be using the cubes here, so throw");
            }
            return percentile;
        }

        /// <summary>
        /// Returns the cube's speeds for the percentile range, with the same weekly-then-monthly
        /// choice and the same exception when no cube exists.
        /// </summary>
        public double[] getPercentileSpeed(int startPercentile, int stopPercentile, DateTime startDate, DateTime stopDate)
        {
            double[] percentile = null;
            if (_weeklyCube != null)
            {
                percentile = _weeklyCube.getPercentileSpeed(startPercentile, stopPercentile, startDate, stopDate);
            }
            else if (_monthlyCube != null)
            {
                percentile = _monthlyCube.getPercentileSpeed(startPercentile, stopPercentile, startDate, stopDate);
            }
            else
            {
                throw new ArgumentException("We want to be using cubes here, so throw");
            }
            return percentile;
        }

        public override double getPercentileSpeed(int pctle, DateTime startdate, DateTime enddate)
        {
            double pctSpeed;
            if (_weeklyCube != null)
            {
                pctSpeed = _weeklyCube.getPercentileSpeed(pctle, startdate, enddate);
            }
            else if (_monthlyCube != null)
            {
                pctSpeed = _monthlyCube.getPercentileSpeed(pctle, startdate, enddate);
            }
            else
            {
                throw new ArgumentException("We want to be using the cubes here, so throw");
            }
            
            return pctSpeed;
        }

        public override long getTimeIntervalMinutes()
        {
            return _timeIntervalMinutes;
        }

        public override void setTimeIntervalMinutes(long value)
        {
            _timeIntervalMinutes = value;
        }

        /// <summary>
        /// returns the total number of vehicles raw records for targets between start and end date
        /// </summary>
        public override int GetNumRecordsBetweenDates(DateTime startd, DateTime endd)
        {
            // Both bounds are exclusive, so a record stamped exactly at startd or endd is not
            // counted. The IsFiltered flag is not consulted here.
            List<BikeTrackRawData> targetRecords = _rawRecords.Where(t => t.dt > startd && t.dt < endd).ToList();
            return targetRecords.Count;
        }

        public override void ClearRawFilter()
        {
        }

        /// <summary>
        /// Splits time into bins measured from startDate and returns one count per bin. A period of
        /// zero or less gives one-second bins. Every record creates its bin key, so the array
        /// reaches the latest record's bin even when that bin is zero. Only unfiltered records
        /// inside [startDate, stopDate], with both ends included, add to a count. With no records,
        /// maxindex stays -1 and the result is an empty array.
        /// </summary>
        public override int[] CountsByTime(int timePeriodMinutes, DateTime startDate, DateTime stopDate)
        {
            int maxindex = -1;
            int timePeriodSeconds = timePeriodMinutes * 60;
            long firstEpoch = startDate.ToEpoch();
            Dictionary<int, int> counts = new Dictionary<int, int>();
            foreach (var bike in _rawRecords)
            {
                int index;
                if (timePeriodSeconds > 0)
                {
                    // For example, with a 15-minute period, startDate 08:00 and a record at 08:20,
                    // the index is 1200 / 900 = 1.
                    index = (int)(((bike.dt.ToEpoch()) - firstEpoch) /
                        timePeriodSeconds);
                }
                else
                {
                    index = (int)(bike.dt.ToEpoch() - firstEpoch);
                }
                if (index > maxindex)
                    maxindex = index;
                if (!counts.ContainsKey(index))
                    counts[index] = 0;

                if (!bike.IsFiltered)
                {
                    if (bike.dt >= startDate && bike.dt <= stopDate)
                    {
                        counts[index]++;
                    }
                }
            }
            // The array length is the highest bin index plus one. Bins that never got a key stay
            // 0.
            int[] countArray = new int[maxindex + 1];
            foreach (var bincount in counts)
            {
                // A record before startDate gives a negative index; such bins never hold counts
                // and are skipped.
                if (bincount.Key >= 0)
                    countArray[bincount.Key] = bincount.Value;
            }
            return countArray;
        }

        /// <summary>
        /// Groups unfiltered records within [startd, endd] into bins of _timeIntervalMinutes. It
        /// emits one marker per distinct speed per bin and, when the interval is positive, one
        /// average-speed point per bin. While the interval is zero or less, records fall into
        /// one-second bins and no average line is produced.
        /// </summary>
        public override SeriesCollection dataAsScatterSeries(bool doGenMinMaxMarkers, DateTime startd, DateTime endd)
        {
            long tsl = _timeIntervalMinutes * 60;
            long firstEpoch = startd.ToEpoch();
            Dictionary<int, SpeedLaneBin> bins = new Dictionary<int, SpeedLaneBin>();
            foreach (var bike in _rawRecords)
            {
                if (bike.IsFiltered || bike.dt < startd || bike.dt > endd)
                    continue;
                int index;
                if (tsl > 0)
                {
                    // For example, with a 5-minute interval and startd 10:00, a record at 10:12
                    // has offset 720 s, so index 720 / 300 = 2.
                    index = (int)(((bike.dt.ToEpoch()) - firstEpoch) /
                        tsl);
                }
                else
                {
                    index = (int)(bike.dt.ToEpoch() - firstEpoch);
                }
                SpeedLaneBin bin;
                if (!bins.ContainsKey(index))
                {
                    // The bin's time is the start of its slot. In the example above, index 2 × 300
                    // s gives 10:10.
                    TimeSpan span = new TimeSpan(0, 0, (int)(index * (tsl > 0 ? tsl : 1)));
                    bin = new SpeedLaneBin(startd + span);
                    bins[index] = bin;
                }
                else
                {
                    bin = bins[index];
                }
                bin.AddTarget(bike.speed);
            }
            SeriesCollection sc = new SeriesCollection();
            Series small = new Series();
            Series avgLine = new Series();
            avgLine.Name = "Avg Speed";
            avgLine.DefaultElement.Color = System.Drawing.Color.Blue;
            small.Name = StringResources.STR_Vehicles;
            small.Type = SeriesType.Marker;
            small.DefaultElement.Color = System.Drawing.Color.BurlyWood;
            sc.Add(small);
            // The marker series is always present. The average line is added only when bins have a
            // real width.
            if (tsl > 0)
            {
                sc.Add(avgLine);
            }
            foreach (var bin in bins)
            {
                Element bigEls;
                foreach(var speedcount in bin.Value.GetSpeedCounts())
                {
                    Element el = new Element();
                    // Marker size grows with the log of how many records share that speed in the
                    // bin. A count of 1 gives 0, raised to 2; a count of 10 gives 4; a count of
                    // 100 gives 8.
                    el.Marker.Size = (int)(4 * Math.Log10(speedcount.Value));
                    if (el.Marker.Size < 2)
                        el.Marker.Size = 2;
                    el.YValue = speedcount.Key;
                    el.Marker.Type = ElementMarkerType.Circle;
                    el.Name = string.Empty;
                    el.XDateTime = bin.Value.BinTime;
                    small.Elements.Add(el);
                }
                if (tsl > 0)
                {
                    bigEls = new Element();
                    bigEls.YValue = bin.Value.AverageSpeed;
                    bigEls.XDateTime = bin.Value.BinTime;
                    bigEls.Name = string.Empty;
                    
                    bigEls.Marker.Size = 5;    // 5 is the SMALLEST you want to make this for tooltips to work
                    bigEls.Marker.Type = ElementMarkerType.Circle;
                    bigEls.XAxisTick = null;

                    // The key is added first and then given the bin's total record count through
                    // the ListDictionary indexer.
                    bigEls.CustomAttributes.Add(CodeStrings.HARD_VehicleCounts);
                    ((System.Collections.Specialized.ListDictionary)(bigEls.CustomAttributes))[CodeStrings.HARD_VehicleCounts] = bin.Value.TotalTargets.ToString();
                    avgLine.Elements.Add(bigEls);
                }
            }
            return sc;
        }

        /// <summary>
        /// Reads the weekly cube's speed array, so BuildCube must have run or this throws on a null
        /// cube. It emits one element per integer speed from 1 up to one below the fastest
        /// bicycle's truncated speed. For example, a fastest speed of 23.7 gives elements 1 through
        /// 22.
        /// </summary>
        public override SeriesCollection dataAsHistogramSeries(DateTime startDate, DateTime stopDate)
        {
            SeriesCollection sc = new SeriesCollection();
            Series s = new Series();
            s.Name = StringResources.STR_Counts;
            int sum = 0;
            int maxspeed = (int)_weeklyCube.FastestBicycle.speed;
            for (int i = 1; i < maxspeed; ++i)
            {
                Element el = new Element();
                el.Name = i.ToString();
                el.YValue = _weeklyCube.SpeedArray[i];
                sum += _weeklyCube.SpeedArray[i];
                el.ShowValue = true;
                s.Elements.Add(el);
            }
            sc.Add(s);
            return sc;
        }

        public override void clearFreeFloatingVehiclesMark()
        {
        }

        public override DateTime FirstFullDate => throw new NotImplementedException();
        public override bool isBinnedData => throw new NotImplementedException();
        public override int[] ViewsAvailable => throw new NotImplementedException();
        public override int NumVehicles => throw new NotImplementedException();
        public override void clearFreeFloatingAndReinitAllViews() => throw new NotImplementedException();
        public override void markFreeFloatingAndReinitAllViews(int secs) => throw new NotImplementedException();
        public override int markFloatingVehicles(int secs, DateTime startdt, DateTime enddt) => throw new NotImplementedException();
        public override void rebin(int seconds) => throw new NotImplementedException();
        public override SeriesCollection dataAsCountScatterSeries(DateTime startd, DateTime endd) => throw new NotImplementedException();
        public override double getPercentileSpeed(int pctle, int starthr, int wkday, DateTime startdate, DateTime enddate) => throw new NotImplementedException();
        public override statusdata[] getStatusData() => throw new NotImplementedException();

        #endregion

        #region Helper Methods

        private void MarkLargeVehiclesInRaw(DateTime ds, DateTime de)
        {
            for (int i = 0; i < _rawRecords.Count; i++)
            {
            }
        }

        private void MarkLargeVehicles(DateTime ds, DateTime de)
        {
        }

        private void CheckCounts(int minCount)
        {
            for (int i = 0; i < _rawRecords.Count; i++)
            {
            }
        }

        private void CheckRawCounts(int minCount)
        {
            CheckCounts(minCount);
        }

        /// <summary>
        /// Passes the filter to both cubes, weekly first. The count handed back is the one the
        /// monthly cube reports, because its call overwrites the weekly value. Both cubes must
        /// already exist.
        /// </summary>
        public void DoApplyFilter(FilterDataInfo info, out int totalvehicles)
        {
            totalvehicles = 0;

            _weeklyCube.DoApplyFilter(info, out totalvehicles);
            _monthlyCube.DoApplyFilter(info, out totalvehicles);
        }

        #endregion

        /// <summary>
        /// The interval starts at -1, which the binning code reads as "no interval" until
        /// SwitchDataView sets one.
        /// </summary>
        public BikeTrackAnalysisSet (ReportRequest request, int maxLane) : base (request)
        {
            _maxLane = maxLane;
            _timeIntervalMinutes = -1;
        }
    }
}
