/*
 * Holds traffic speed data in two linked forms and derives every speed, count and report figure
 * from them. The first form is a time-ordered list of speed-count rows in `_rowarraylist`, which
 * can also hold coarser time views. The second is an optional list of per-target records in
 * `_rawtgtdata`. `DoApplyFilter` clears old marks, flags raw targets, rebuilds the rows from the
 * raw list and marks rows in or out through `includeInPctleCalc`, then recomputes volumes and
 * rebuilds the time views. The percentile, maximum, per-hour and over-limit queries scan the rows
 * in time order, skip excluded rows and share one window rule: binned rows match an exclusive
 * start and an inclusive end, and per-target rows match an inclusive start and an exclusive end.
 * `ExportReportToExcel` builds the summary page before the speeder page because the summary's
 * over-limit pass fills `_speederSummary`, which the speeder page reads.
 */
using System;
using System.Windows.Forms;
using dotnetCHARTING.WinForms;
using System.Collections.Generic;
using System.Text;
using Utility = BelsaRio.Core.Utility;
using BelsaRio.Models.Reports;
using BelsaRio.StatsAnalyzer;
using Internationalization = BelsaRio.StatsAnalyzer.Internationalization;
using System.Collections;
using System.Collections.Specialized;
using Log = BelsaRio.Core.HRLog.Log;


namespace BelsaRio.Models
{
    /// <summary>
    /// Analysis set built from histogram (binned) or per-target speed records.
    /// </summary>
    [Serializable]
    public class HistogramAnalysisSet:AnalysisSet
    {
        #region class data
        // indexes of the tables held by a summary grid
        private const int VolumeTable = 0;
        /// <summary>
        /// These three indexes are the first argument of the `SummaryGrid` indexer in
        /// `GenerateWeeklyData` and `GenerateMonthlyData`, so every weekday and hour cell is
        /// written once per table.
        /// </summary>
        private const int AverageSpeedTable = 1;
        private const int EightyFifthSpeedTable = 2;

        /// <summary>
        /// Public field that also backs `Direction`. `BuildTallySheet` gets the outgoing flag from
        /// it and `BuildSpeederPageInExcel` picks its title from it; it stays `DIR_UNKNOWN` until
        /// something sets it.
        /// </summary>
        public TARGET_DIRECTION _direction;
        /// <summary>
        /// Length used for `_binarray` and for every scratch histogram built by the queries, so
        /// every bin index that a row carries must stay below it.
        /// </summary>
        private int _maxBins;
        /// <summary>
        /// Starts at -1. It is copied to the summary page's speed interval, and it picks the
        /// average-speed marker size in `dataAsScatterSeries`: 5 when above 1, else 2.
        /// </summary>
        private int _binIntervals;
        /// <summary>
        /// Number of bins in use. The loops over `counts` and `_binarray` stop here, so it must not
        /// exceed either length; it is 0 until `BinCnt` is set, and `getBinWidth` falls back to 5
        /// unless it is above 2.
        /// </summary>
        private int _binCnt;
        /// <summary>
        /// Per-bin speed values. `getBinWidth` takes the gap between the first two entries, the
        /// over-limit tests compare entries with the limit, and the average and maximum speed
        /// queries use an entry as the speed of its whole bin.
        /// </summary>
        private int[] _binarray;
        /// <summary>
        /// Four counters indexed by raw vehicle class, cleared and refilled only by
        /// `GetOverSpeedPerDayUsingTargets` and exposed as `ClassCounts`.
        /// </summary>
        private int[] _targetCounts;

        /// <summary>
        /// Rows of the active view, read in index order. Many scans stop at the first row past
        /// their end date, so they rely on ascending timestamps, which `DeleteDuplicateRecords`
        /// restores by sorting. `DoApplyFilter` replaces the whole list when per-target data
        /// exists.
        /// </summary>
        private ArrayListWithViews _rowarraylist;
        /// <summary>
        /// Per-target records. A non-empty list switches many methods to their raw path through
        /// `ApplyFilterRaw` and `IsTracker`, and a target's `IsFiltered` flag removes it from
        /// counts.
        /// </summary>
        private List<rawdata> _rawtgtdata;
        /// <summary>
        /// Status records, handed out as an array by `getStatusData`.
        /// </summary>
        private List<statusdata> _statusdatalist;

        /// <summary>
        /// Keyed by the week start dates from `GetCoveredWeeks`; `GenerateWeeklyData` replaces it
        /// on every call.
        /// </summary>
        private Dictionary<DateTime, SummaryGrid> _weeklySummaryGrid;
        /// <summary>
        /// Keyed by the month dates from `GetCoveredMonths`; `GenerateMonthlyData` replaces it on
        /// every call.
        /// </summary>
        private Dictionary<DateTime, SummaryGrid> _monthlySummaryGrid;

        /// <summary>
        /// Over-limit totals per time block, keyed by `Utility.TimeBlockNumber` with
        /// `SummaryInterval`. Each `GetOverSpeedPerDay` pass creates it anew, and
        /// `BuildSpeederPageInExcel` reads it, so it is null until a supported record type has been
        /// tallied.
        /// </summary>
        Dictionary<int, OverLimitNumbers> _speederSummary;
        /// <summary>
        /// Created by `BuildVolumeNumbers` or `PopulateVolumes`; each call starts a fresh instance,
        /// so volumes never accumulate across calls.
        /// </summary>
        private DailyVolumes _dVolumes;
        /// <summary>
        /// `DateTime.MinValue` marks "not computed"; `InternalCalculateFirstFullDay` sets it, and
        /// `PerformVehicleClassBining` and `BuildBigGrid` compare target or row dates against it.
        /// </summary>
        private DateTime _firstFullDate;
        /// <summary>
        /// 24 hour rows by summary-bin columns, allocated and filled while `BuildBigGrid` runs and
        /// dumped by `GenerateFullDaySpeedHistogram`.
        /// </summary>
        private BigGrid _daySpeedsForFirstFullDay;
        /// <summary>
        /// 24 hour rows by three class columns, filled by `PerformVehicleClassBining`; it stays
        /// null when no raw list exists.
        /// </summary>
        private BigGrid _vehicleClassification; //sc3 adds vehicle classes
        // generic reports
        private SummaryPage _summaryPage;
        /// <summary>
        /// The tally stays null unless per-target data exists and the configuration enables it.
        /// </summary>
        private TallyReportData _tallyReportData;
        /// <summary>
        /// Built from `_speederSummary` in `ExportReportToExcel`.
        /// </summary>
        private SpeederPage _speederPage;
        /// <summary>
        /// Set either by `ExportRaw` (plain per-record dump) or by `ExportReportToExcel` (paged
        /// report grid); the later call replaces the earlier grid.
        /// </summary>
        private BigGrid _bigGrid;

        #endregion

        #region ctor

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="request">the request which generated us</param>
        /// <param name="maxBins"></param>
        public HistogramAnalysisSet(ReportRequest request, int maxBins) : base(request)
        {
            // The bin array is sized to `maxBins` while `_binCnt` starts at 0, so no bin takes
            // part in any loop until `BinCnt` is set by the loader.
            _maxBins = maxBins;
            // -1 stands for "no speed interval known yet" and is written as-is to the summary page
            // if never set.
            _binIntervals=-1;
            _binCnt=0;
            _rowarraylist = new ArrayListWithViews();
            _rawtgtdata = new List<rawdata>();
            _statusdatalist = new List<statusdata>();
            _binarray = new int[_maxBins];
            // Four slots so that raw class values 0 to 3 can index it directly in
            // `GetOverSpeedPerDayUsingTargets`.
            _targetCounts = new int[4];
            _direction = TARGET_DIRECTION.DIR_UNKNOWN;
            _summaryPage = null;
            _tallyReportData = null;
            _speederPage = null;
            _bigGrid = null;
            _vehicleClassification = null; //sc3
            // `DateTime.MinValue` is the sentinel `InternalCalculateFirstFullDay` checks before
            // falling back to the best partial day.
            _firstFullDate = DateTime.MinValue;
        }
        #endregion

        #region properties

        [Obsolete]
        public override string ParsedFilename { get { return string.Empty; } }

        public override string DataLocation
        {
            // No backing file location exists for this set, so the value is empty.
            get { return string.Empty; }
        }


        /// <summary>
        /// total number of vehicles counted
        /// </summary>
        public override int NumVehicles
        {
            // Total included vehicles is the 100th-percentile count over all rows, rounded to an
            // int.
            get
            {
                int retval = 0;
                try
                {
                    // If the lookup throws, for example on an empty row list, 0 is returned; a -1
                    // result (no included row) passes through as -1.
                    retval = (int)Math.Round(getPercentileCnt(100));
                }
                catch {  /* don't care if exception happens. */ }

                return retval;
            }
        }
        
        // sc3 need to for volume summary page
        public int SummaryInterval { get; set; }

        public DailyVolumes VolumeCalculator
        {
            // Null until `BuildVolumeNumbers` or `PopulateVolumes` runs; `BuildSummaryPage` hands
            // it to the new page as-is.
            get { return _dVolumes; }
        }

        #endregion

        /// <summary>
        /// Each line is tab-separated: the first field is the key and the remaining fields, trimmed
        /// of whitespace and line breaks, are kept if non-empty. For example "08:00\t12\t\t35 "
        /// stores ["12","35"] under "08:00". `_summaryPage` must already exist, which happens in
        /// `ExportReportToExcel`.
        /// </summary>
        public void InsertHourlyStats(List<string> hourlyStatsStrings)
        {
            foreach (string line in hourlyStatsStrings)
            {
                string[] data = line.Split("\t".ToCharArray());
                List<string> dataItems = new List<string>();
                string key = data[0];
                
                for (int i = 1; i < data.Length; i++)
                {
                    string temp = data[i].Trim("\n\r\t ".ToCharArray());
                    if (temp.Length > 0)
                        dataItems.Add(temp);
                }
                // Assigning through the indexer means a later line with the same key replaces the
                // earlier list instead of failing.
                _summaryPage.HourlyStats[key] = dataItems;
            }
        }

        /// <summary>
        /// Same parsing as `InsertHourlyStats`, but the lists go into the summary page's daily
        /// table; `_summaryPage` must already exist.
        /// </summary>
        public void InsertDailyStats(List<string> hourlyStatsStrings)
        {
            foreach (string line in hourlyStatsStrings)
            {
                string[] data = line.Split("\t".ToCharArray());
                List<string> dataItems = new List<string>();
                string key = data[0];

                for (int i = 1; i < data.Length; i++)
                {
                    string temp = data[i].Trim("\n\r\t ".ToCharArray());
                    if (temp.Length > 0)
                        dataItems.Add(temp);
                }
                // A repeated key keeps only the last line's items.
                _summaryPage.DailyStats[key] = dataItems;
            }
        }

        #region get/count

        /// <summary>
        /// Returns percent of count of individual
        /// </summary>
        /// <param name="pctle"></param>
        /// <returns></returns>
        public override float getPercentileCnt(int pctle)
        {
            // The start is moved one minute earlier so the first record passes the exclusive start
            // test used for binned rows, and the end one minute later so the last record passes the
            // exclusive end test used for raw rows.
            TimeSpan deltaTime = new TimeSpan(0, 1, 0);
            // The range runs from the first to the last row of the active view, so at least one
            // row must exist or the indexing fails.
            return getPercentileCnt(pctle, ((Statsvector)(_rowarraylist[0])).gettimestamp.Subtract(deltaTime), ((Statsvector)(_rowarraylist[_rowarraylist.Count - 1])).gettimestamp.Add(deltaTime));
        }

        /// <summary>
        /// Gets percent of count of individual vehicles to percent in start to end date
        /// </summary>
        /// <param name="pctle"></param>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <returns></returns>
        public override float getPercentileCnt(int pctle, DateTime startdate, DateTime enddate)
        {
            // Sums bins 0 to `_binCnt`-1 of every included row inside the range, then takes the
            // given percent of that total. The date tests keep binned and per-target rows on their
            // own window rules, and the breaks rely on ascending timestamps.
            int veh = 0;
            int[] tmp = new int[_maxBins];
            bool found = false;
            for (int i = 0; i < _rowarraylist.Count; i++)
            {
                Statsvector vector = (Statsvector)(_rowarraylist[i]);
                // A binned row stamped exactly at the start is left out, while a row of either
                // kind before the start is skipped by the next test.
                if ((vector.gettimestamp <= startdate) && isBinnedData)
                {
                    continue;
                }
                if (vector.gettimestamp < startdate)
                {
                    continue;
                }
                // Binned rows stamped exactly at the end still count; per-target rows at the end
                // do not.
                if ((vector.gettimestamp > enddate) && isBinnedData)
                {
                    break;
                }
                if (vector.gettimestamp >= enddate && !isBinnedData)
                {
                    break;
                }
                // Rows excluded by the floater, class or minimum-count filters take no part, yet
                // they do not stop the scan.
                if (!vector.includeInPctleCalc)
                {
                    continue;
                }
                found = true;
                for (int j = 0; j < _binCnt; j++)
                {
                    tmp[j] += ((Statsvector)vector).counts[j];
                    veh += ((Statsvector)vector).counts[j];
                }
            }
            // Example: 137 vehicles at the 85th percentile gives 0.85 × 137 = 116.45, rounded to
            // 116.
            int cnt = (int)Math.Round((float) pctle*(float)veh/100f);
            if (found)
            {
                return cnt;
            }
            // -1 tells callers that no included row fell in the range, as opposed to a range
            // holding rows with zero vehicles.
            return -1;
        }

        /// <summary>
        /// Converts the current record interval from minutes to seconds and builds coarser time
        /// views from the candidate sizes, in the order `GetOptimumRebin` returns them for this
        /// record count. The loop stops at the first candidate no coarser than the records or at
        /// -1. Example: 5-minute records give 300 s; candidates 3600, 900, 300 build the 3600 and
        /// 900 views and stop at 300.
        /// </summary>
        private void PerformRebinViews()
        {
            int currtimeinterval = (int)getTimeIntervalMinutes()*60;
            int [] rebins = OptimumChartViews.GetOptimumRebin(NumberOfRecords);
            for (int i = 0; i < rebins.Length; i++)
            {
                if((rebins[i] <= currtimeinterval) || (rebins[i] == -1))
                {
                    break;
                }
                rebin(rebins[i]);
            }
            // `rebin` leaves its new view active, so the active view is set back to -1, the
            // recorded data, once all views exist.
            ActiveView = -1;
        }

        /// <summary>
        /// Find contributions to the volume sum by week day, day of the week, and time interval
        /// </summary>
        private void BuildVolumeNumbers()
        {
            // Recomputes the volume tables, the average speed and the min and max speeds from
            // whichever data is primary. Per-target data adds one vehicle per unfiltered target at
            // its own time, while row data adds each included row's total at the row timestamp.
            using (Log.InfoCall())
            {

                float value; 
                float sum = 0;
                float cnts = 0;
                //+v5.30 : call constuctor w/ peak time interval parm
                _dVolumes = new DailyVolumes(getBinWidth(), StatsAnalyzerConfig.PeakTimeInterval);
                if (ApplyFilterRaw())
                {
                    for (int raw = 0; raw < _rawtgtdata.Count; raw++)
                    {
                        // Targets flagged by the raw filters or by `ArrayListWithViewsFromRawData`
                        // are skipped.
                        if (_rawtgtdata[raw].IsFiltered)
                            continue;
                        cnts++;
                        value = _rawtgtdata[raw].speed;
                        // This method only widens `_maxSpeed` and `_minSpeed`; it never resets
                        // them.
                        if (value > _maxSpeed)
                        {
                            _maxSpeed = value;
                        }
                        if (value < _minSpeed)
                        {
                            _minSpeed = value;
                        }
                        sum += value;
                        _dVolumes.IncVolume(_rawtgtdata[raw].dt, 1);
                    }
                }
                else
                {
                    for (int row = 0; row < _rowarraylist.Count; row++)
                    {
                        Statsvector vector = (Statsvector)_rowarraylist[row];
                        if (!vector.includeInPctleCalc)
                        {
                            continue;
                        }
                        // Each history entry pairs a speed key with a vehicle count, and the row's
                        // total is added to the volume tables once after the entries.
                        foreach (cntsBySpeed cntsbyspeed in vector.counts.History)
                        {
                            cnts += cntsbyspeed.counts;
                            if (vector.isBinnedData)
                            {
                                // For binned rows the speed key is a bin index and the bin
                                // midpoint stands for every vehicle in it. With width 5, index 6
                                // spans 30 to 35 with a midpoint of 32.5, so 4 vehicles add 130 to
                                // the sum.
                                float lowerBound = cntsbyspeed.speed * getBinWidth();
                                float upperBound = ((cntsbyspeed.speed + 1) * getBinWidth());
                                value = cntsbyspeed.counts * ((lowerBound + upperBound) / 2);
                                sum += value;
                            }
                            else
                            {
                                // For per-target rows the speed key is already a speed, so count ×
                                // speed is added.
                                value = cntsbyspeed.counts * cntsbyspeed.speed;
                                sum += value;
                            }
                            // Dividing the entry's speed sum by its count recovers the single
                            // speed of that entry, such as 130 / 4 = 32.5, for the min and max
                            // checks.
                            if (value / cntsbyspeed.counts > _maxSpeed)
                            {
                                _maxSpeed = value / cntsbyspeed.counts;
                            }
                            if (value / cntsbyspeed.counts < _minSpeed)
                            {
                                _minSpeed = value / cntsbyspeed.counts;
                            }
                        }
                        _dVolumes.IncVolume(vector.gettimestamp, vector.counts.totalVeh);
                    }
                }
                // The average is the speed sum over the vehicles counted; with no vehicles, float
                // 0/0 gives NaN.
                _averageSpeed = sum / cnts;
                // Peak values are derived only after every volume has been added.
                _dVolumes.PeakAverage();
            }
        }

        /// <summary>
        /// Find contributions to the volume sum by week day, day of the week, and time interval
        /// called from main menu button query data
        /// </summary>
        public void PopulateVolumes()
        {
            // Unlike `BuildVolumeNumbers`, every row is counted here, including rows the filters
            // excluded, and speeds are not touched.
            _dVolumes = new DailyVolumes(getBinWidth(), StatsAnalyzerConfig.PeakTimeInterval);
            for(int row=0; row<_rowarraylist.Count; row++)
            {
                Statsvector vector = (Statsvector)_rowarraylist[row];
                _dVolumes.IncVolume(vector.gettimestamp, vector.counts.totalVeh);
            }
        }

        /// <summary>
        /// counts how many vehicles are over the set speed limit in the dataset
        /// </summary>
        /// <returns></returns>
        public int CountOverSpeedLimit()
        {
            // Uses the set's configured `SpeedLimit`.
            return CountOverSpeed(SpeedLimit);
        }

        /// <summary>
        /// counts how many vehicles are over the input speed in the dataset
        /// </summary>
        public int CountOverSpeed(double speedLimit)
        {
            // Histogram record kinds count over-limit vehicles from the bins, target-log kinds
            // from the raw targets, and any other record kind yields 0.
            switch (RecType)
            {
                case FLASH_STORAGE_RECORD.RECORD_HIST_DEBUG:
                case FLASH_STORAGE_RECORD.RECORD_HIST_MPH5:
                case FLASH_STORAGE_RECORD.RECORD_HIST_KPH10:
                case FLASH_STORAGE_RECORD.RECORD_HIST_MPH3:                               
                case FLASH_STORAGE_RECORD.RECORD_HIST_KPH5:
                    return CountOverSpeedUsingBins(speedLimit);
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH:                //v3.84
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH:                //v3.84
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT:            //v3.91 outgoing only tracker data
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT:            //v3.91 outgoing only tracker data
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_SM:          //v5.30: Bi-Diretional Lane 1 Only
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_SM:          //v5.30: Bi-Diretional Lane 1 Only
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_SM:         //v5.30: Bi-Diretional Lane 0 Only
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_SM:         //v5.30: Bi-Diretional Lane 0 Only
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_MED:         //v5.30: Bi-Diretional Lane 1 Only
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_MED:         //v5.30: Bi-Diretional Lane 1 Only
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_MED:        //v5.30: Bi-Diretional Lane 0 Only
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_MED:        //v5.30: Bi-Diretional Lane 0 Only
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_LG:          //v5.30: Bi-Diretional Lane 1 Only
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_LG:          //v5.30: Bi-Diretional Lane 1 Only
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_LG:         //v5.30: Bi-Diretional Lane 0 Only
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_LG:         //v5.30: Bi-Diretional Lane 0 Only
                    return CountOverSpeedUsingTargets(speedLimit);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// counts unfiltered targets faster than the speed
        /// </summary>
        /// <param name="speed"></param>
        /// <returns></returns>
        private int CountOverSpeedUsingTargets(double speed)
        {
            // Only unfiltered targets whose speed is strictly above the given speed are counted,
            // so a target exactly at the limit is not.
            int count = 0;
            foreach (rawdata tgt in _rawtgtdata)
            {
                if (!tgt.IsFiltered && tgt.speed > speed)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Merges all included rows into one histogram, using the values enumerated from each row's
        /// `counts` as bin indexes. It estimates the over-limit share of the bin holding the limit,
        /// then adds the bins that lie above it.
        /// </summary>
        private int CountOverSpeedUsingBins(double speed)
        {
            int[] tmp = new int[_maxBins];
            for (int i = 0; i < _rowarraylist.Count; i++)
            {
                Statsvector vector = (Statsvector)_rowarraylist[i];
                if (!vector.includeInPctleCalc)
                {
                    continue;
                }
                foreach (int j in vector.counts)
                {
                    tmp[j] += ((Statsvector)vector).counts[j];
                }
            }
            // `k` is the bin width and `l` the bin holding the speed. The partial count uses
            // integer math: speed 33, width 5 gives `l` 6, and with 12 vehicles in bin 6 the
            // result is (12/5)×3 = 2×3 = 6.
            int k = getBinWidth();
            int l = (int)speed / k;
            int count = (tmp[l] / k) * ((int)speed % k);
            // A fractional or non-multiple speed moves the loop start past the already-estimated
            // bin. For example 33 % 5 = 3 > 0, so whole bins start at 7.
            if (speed % (double)k > 0)
            {
                l++;
            }
            // Each remaining bin whose edge value is at least the speed adds its whole count.
            for (int m = l; m < _binCnt; m++)
            {
                if (_binarray[m] >= speed)
                {
                    count += tmp[m];
                }
            }
            return count;
        }

        /// <summary>
        /// Same record-kind split as `CountOverSpeed`, always against `SpeedLimit`. Any unlisted
        /// kind returns null, and `_speederSummary` is then left as it was.
        /// </summary>
        public Dictionary<DayOfWeek, OverLimitNumbers> GetOverSpeedPerDay()
        {
            switch (RecType)
            {
                case FLASH_STORAGE_RECORD.RECORD_HIST_DEBUG:
                case FLASH_STORAGE_RECORD.RECORD_HIST_MPH5:
                case FLASH_STORAGE_RECORD.RECORD_HIST_KPH10:
                case FLASH_STORAGE_RECORD.RECORD_HIST_MPH3:
                case FLASH_STORAGE_RECORD.RECORD_HIST_KPH5:
                    return GetOverSpeedPerDayUsingBins(SpeedLimit);
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH:                //v3.84
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH:                //v3.84
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT:            //v3.91 outgoing only tracker data
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT:            //v3.91 outgoing only tracker data
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_SM:          //v5.30: Bi-Diretional Lane 1 Only
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_SM:          //v5.30: Bi-Diretional Lane 1 Only
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_SM:         //v5.30: Bi-Diretional Lane 0 Only
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_SM:         //v5.30: Bi-Diretional Lane 0 Only
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_MED:         //v5.30: Bi-Diretional Lane 1 Only
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_MED:         //v5.30: Bi-Diretional Lane 1 Only
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_MED:        //v5.30: Bi-Diretional Lane 0 Only
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_MED:        //v5.30: Bi-Diretional Lane 0 Only
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_LG:          //v5.30: Bi-Diretional Lane 1 Only
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_LG:          //v5.30: Bi-Diretional Lane 1 Only
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_LG:         //v5.30: Bi-Diretional Lane 0 Only
                case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_LG:         //v5.30: Bi-Diretional Lane 0 Only
                    return GetOverSpeedPerDayUsingTargets(SpeedLimit);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds per-weekday and per-time-block totals of vehicles, speed sums and over-limit
        /// figures from unfiltered targets. It recounts the vehicle classes along the way and
        /// replaces `_speederSummary`.
        /// </summary>
        private Dictionary<DayOfWeek, OverLimitNumbers> GetOverSpeedPerDayUsingTargets(int speed)
        {
            using (Log.InfoCall())
            {
                _speederSummary = new Dictionary<int, OverLimitNumbers>();
                Dictionary<DayOfWeek, OverLimitNumbers> overSpeedCntPerDay = new Dictionary<DayOfWeek, OverLimitNumbers>();
                // All seven weekdays are seeded so the result holds an entry for every day, even
                // ones without targets.
                overSpeedCntPerDay[DayOfWeek.Sunday] = new OverLimitNumbers();
                overSpeedCntPerDay[DayOfWeek.Monday] = new OverLimitNumbers();
                overSpeedCntPerDay[DayOfWeek.Tuesday] = new OverLimitNumbers();
                overSpeedCntPerDay[DayOfWeek.Wednesday] = new OverLimitNumbers();
                overSpeedCntPerDay[DayOfWeek.Thursday] = new OverLimitNumbers();
                overSpeedCntPerDay[DayOfWeek.Friday] = new OverLimitNumbers();
                overSpeedCntPerDay[DayOfWeek.Saturday] = new OverLimitNumbers();

                // Class counters are cleared here because this pass is their only source.
                for (int i = 0; i < _targetCounts.Length; i++)
                    _targetCounts[i] = 0;

                foreach (rawdata raw in _rawtgtdata)
                {
                    if (raw.IsFiltered)
                        continue;
                    if (!overSpeedCntPerDay.ContainsKey(raw.dt.DayOfWeek))
                    {
                        overSpeedCntPerDay.Add(raw.dt.DayOfWeek, new OverLimitNumbers());
                    }
                    OverLimitNumbers olnumbers = overSpeedCntPerDay[raw.dt.DayOfWeek];
                    // The block number is computed from the time of day on a fixed date, so the
                    // same clock time on different days lands in the same block.
                    int blockNumber = Utility.TimeBlockNumber(new DateTime(2000, 1, 1, raw.dt.Hour, raw.dt.Minute, 0), SummaryInterval);
                    if (!_speederSummary.ContainsKey(blockNumber))
                        _speederSummary.Add(blockNumber, new OverLimitNumbers());
                    OverLimitNumbers olhalfnumbers = _speederSummary[blockNumber];
                    olnumbers.TotalVech++;
                    olnumbers.TotalSpeed += raw.speed;

                    olhalfnumbers.TotalVech++;
                    olhalfnumbers.TotalSpeed += raw.speed;

                    // Over-limit means strictly faster than the limit, matching
                    // `CountOverSpeedUsingTargets`.
                    if (raw.speed > speed)
                    {
                        olnumbers.CountOverLimit++;
                        olnumbers.TotalSpeedOverLimit += raw.speed;

                        olhalfnumbers.CountOverLimit++;
                        olhalfnumbers.TotalSpeedOverLimit += raw.speed;
                    }

                    // Writing the entries back keeps the dictionaries correct even if
                    // `OverLimitNumbers` is a value type.
                    overSpeedCntPerDay[raw.dt.DayOfWeek] = olnumbers;
                    _speederSummary[blockNumber] = olhalfnumbers;

                    // The class value indexes the four-slot array directly, so raw classes must
                    // stay within 0 to 3.
                    _targetCounts[(int)raw.vclass]++;
                }
                return overSpeedCntPerDay;
            }
        }

        /// <summary>
        /// Computes speeding stats from histogram bins organized by day of week.
        /// </summary>
        /// <param name="speed"></param>
        /// <returns></returns>
        private Dictionary<DayOfWeek, OverLimitNumbers> GetOverSpeedPerDayUsingBins(double speed)
        {
            // Bin-based counterpart of the target tally. Every vehicle in a bin is credited with
            // the bin midpoint speed, and the row's whole timestamp, date included, feeds the
            // block number.
            using (Log.InfoCall())
            {
                _speederSummary = new Dictionary<int, OverLimitNumbers>();
                Dictionary<DayOfWeek, OverLimitNumbers> overSpeedCntPerDay = new Dictionary<DayOfWeek, OverLimitNumbers>();
                overSpeedCntPerDay[DayOfWeek.Sunday] = new OverLimitNumbers();
                overSpeedCntPerDay[DayOfWeek.Monday] = new OverLimitNumbers();
                overSpeedCntPerDay[DayOfWeek.Tuesday] = new OverLimitNumbers();
                overSpeedCntPerDay[DayOfWeek.Wednesday] = new OverLimitNumbers();
                overSpeedCntPerDay[DayOfWeek.Thursday] = new OverLimitNumbers();
                overSpeedCntPerDay[DayOfWeek.Friday] = new OverLimitNumbers();
                overSpeedCntPerDay[DayOfWeek.Saturday] = new OverLimitNumbers();

                for (int i = 0; i < _rowarraylist.Count; i++)
                {
                    Statsvector vector = (Statsvector)_rowarraylist[i];
                    if (!vector.includeInPctleCalc)
                    {
                        continue;
                    }
                    if (!overSpeedCntPerDay.ContainsKey(vector.gettimestamp.DayOfWeek))
                    {
                        overSpeedCntPerDay.Add(vector.gettimestamp.DayOfWeek, new OverLimitNumbers());
                    }
                    // Here the full date and time are passed to the block calculation, while the
                    // target version passes only the time of day.
                    int blockNumber = Utility.TimeBlockNumber(new DateTime(vector.gettimestamp.Year, vector.gettimestamp.Month, vector.gettimestamp.Day, vector.gettimestamp.Hour, vector.gettimestamp.Minute, 0), SummaryInterval);
                    if (!_speederSummary.ContainsKey(blockNumber))
                        _speederSummary.Add(blockNumber, new OverLimitNumbers());
                    OverLimitNumbers olnumbers = overSpeedCntPerDay[vector.gettimestamp.DayOfWeek];
                    OverLimitNumbers olhalfnumbers = _speederSummary[blockNumber];
                    // History speed keys are bin indexes here, turned into bounds by the bin
                    // width.
                    foreach (cntsBySpeed cntsbyspeed in vector.counts.History)
                    {
                        float lowerBound = cntsbyspeed.speed * getBinWidth();
                        float upperBound = ((cntsbyspeed.speed + 1) * getBinWidth());
                        int numvech = cntsbyspeed.counts;
                        olnumbers.TotalVech += numvech;
                        olnumbers.TotalSpeed += numvech * ((lowerBound + upperBound) / 2);

                        olhalfnumbers.TotalVech += numvech;
                        olhalfnumbers.TotalSpeed += numvech * ((lowerBound + upperBound) / 2);

                        // A bin counts as over the limit only when its lower bound reaches the
                        // speed. With width 5, the 35–40 bin counts for a limit of 35 but not for
                        // 36, so a bin straddling the limit is treated as all under it.
                        if (lowerBound >= speed)
                        {
                            olnumbers.CountOverLimit += numvech;
                            olnumbers.TotalSpeedOverLimit += numvech * ((lowerBound + upperBound) / 2);

                            olhalfnumbers.CountOverLimit += numvech;
                            olhalfnumbers.TotalSpeedOverLimit += numvech * ((lowerBound + upperBound) / 2);
                        }
                    }
                    // The weekday entry is written back after its bins are added.
                    overSpeedCntPerDay[vector.gettimestamp.DayOfWeek] = olnumbers;
                }
                return overSpeedCntPerDay;
            }
        }

        public double getPercentileSpeed(int pctle)
        {
            TimeSpan deltaTime = new TimeSpan(0, 1, 0);
            // Starts one minute before the first row so a binned first row passes the
            // exclusive-start test, and ends at the last row's timestamp.
            return getPercentileSpeed(pctle, ((Statsvector)(_rowarraylist[0])).gettimestamp.Subtract(deltaTime), ((Statsvector)(_rowarraylist[_rowarraylist.Count - 1])).gettimestamp);
        }

        /// <summary>
        /// Return percentile speed between start and end date
        /// </summary>
        /// <param name="pctle"></param>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <returns></returns>
        public override double getPercentileSpeed(int pctle, DateTime startdate, DateTime enddate)
        {
            // Merges the included rows in range into one histogram and walks it until the
            // percentile count is reached. Per-target data returns a bin's upper speed; binned
            // data interpolates inside the bin where the count is crossed.
            using (Log.InfoCall())
            {
                int veh = 0;
                double sumspeed = 0;
                int currsum = 0;
                int[] hist = new int[_maxBins];
                for (int i = 0; i < _rowarraylist.Count; i++)
                {
                    Statsvector vector = (Statsvector)_rowarraylist[i];
                    if ((vector.gettimestamp <= startdate) && isBinnedData)
                    {
                        continue;
                    }
                    if (vector.gettimestamp < startdate)
                    {
                        continue;
                    }
                    // Both row kinds stop only once past the end date, so a row exactly at the end
                    // counts either way.
                    if (vector.gettimestamp > enddate)
                    {
                        break;
                    }
                    if (!vector.includeInPctleCalc)
                    {
                        continue;
                    }
                    // The values enumerated from `counts` serve as bin indexes, while the vehicle
                    // total comes from `totalVeh`.
                    foreach (int histogramlocation in vector.counts)
                    {
                        hist[histogramlocation] += vector.counts[histogramlocation];
                    }
                    veh += ((Statsvector)vector).counts.totalVeh;
                }
                // Target position in the cumulative count, e.g. 90% of 100 vehicles is 90.
                int cnt = (int)Math.Round((float) pctle*(float)veh/100f);
                // For per-target rows the first bin whose running total reaches the target is
                // returned as (index + 1) × bin width; with width 1 and the target reached at
                // index 44, the result is 45.
                if (!isBinnedData)
                {
                    int thisone = 0;
                    for (int i = 0; i < _binCnt; i++)
                    {
                        thisone += hist[i];
                        if (thisone >= cnt)
                        {
                            return ((i+1) *  getBinWidth());
                        }
                    }
                }
                else
                {
                    // `sumspeed` holds the upper edge of the last fully passed bin. Example: edges
                    // [5,10,15,20] with counts [10,30,40,20] and target 90 pass three bins (80
                    // vehicles, edge 15). The fourth bin then adds (20−15)×10/20 = 2.5, giving
                    // 17.5.
                    for (int i = 0; i < _binCnt; i++)
                    {
                        // When a bin boundary lands exactly on the target, that edge is returned
                        // without rounding.
                        if (currsum >= cnt)
                        {
                            return sumspeed;
                        }
                        if ((currsum + hist[i]) > cnt)
                        {
                            int tmpcnt = cnt - currsum;
                            if (i != 0)
                            {
                                sumspeed += ((_binarray[i] - _binarray[i - 1]) * (float)tmpcnt / hist[i]);
                            }
                            else
                            {
                                // Bin 0 has no previous edge, so its full edge value is used as
                                // the width.
                                sumspeed += (_binarray[i] * (float)tmpcnt / hist[i]);
                            }
                            return Math.Round(sumspeed,1);
                        }
                        else
                        {
                            currsum += hist[i];
                            sumspeed = _binarray[i];
                        }
                    }
                }
                // Reached only when no bin meets the target, such as when `_binCnt` is 0; the
                // method logs and throws.
                Log.Error(Internationalization.StringResources.STR_LogicalException);
                throw new Exception(Internationalization.StringResources.STR_LogicalException);
            }
        }


        public float getMaxSpeed()
        {
            TimeSpan deltaTime = new TimeSpan(0, 1, 0);
            // Same one-minute lead as the percentile queries; the end is the last row's timestamp.
            return getMaxSpeed(((Statsvector)(_rowarraylist[0])).gettimestamp.Subtract(deltaTime), ((Statsvector)(_rowarraylist[_rowarraylist.Count - 1])).gettimestamp);
        }

        public float getMaxSpeed(DateTime startdate, DateTime enddate)
        {
            // Highest `_binarray` value among non-empty bins of included rows in range, or 0 when
            // nothing qualifies. The date tests match `getPercentileSpeed`.
            float maxspeed = 0f;                   // used to be 0
            for (int i = 0; i < _rowarraylist.Count; i++)
            {
                Statsvector vector = (Statsvector)_rowarraylist[i];
                if ((vector.gettimestamp <= startdate) && isBinnedData)
                {
                    continue;
                }
                if (vector.gettimestamp < startdate)
                {
                    continue;
                }
                if (vector.gettimestamp > enddate)
                {
                    break;
                }
                if (!vector.includeInPctleCalc)
                {
                    continue;
                }
                for (int j = 0; j < _binCnt; j++)
                {
                    if (vector.counts[j] > 0 && _binarray[j] > maxspeed)
                    {
                        maxspeed = _binarray[j];
                    }
                }
            }
            return maxspeed;
        }

        /// <summary>
        /// Returns datetime of recorded maximum speed
        /// </summary>
        /// <returns></returns>
        public DateTime getMaxSpeedTime()
        {
            // Scans every included row without a date range, keeping the timestamp of the first
            // row that reaches the highest non-empty bin value. Strict comparison means later ties
            // do not move it.
            float maxspeed = 0f;                        // used to be 0
            // With no non-empty bin the current time is returned.
            DateTime dt = DateTime.Now;
            for (int i = 0; i < _rowarraylist.Count; i++)
            {
                Statsvector vector = (Statsvector)_rowarraylist[i];
                if (!vector.includeInPctleCalc)
                {
                    continue;
                }
                for (int j = 0; j < _binCnt; j++)
                {
                    if (vector.counts[j] > 0 && _binarray[j] > maxspeed)
                    {
                        maxspeed = _binarray[j];
                        dt = vector.gettimestamp;
                    }
                }
            }
            return dt;
        }

        /// <summary>
        /// Returns over limit speeds and counts for start to end date
        /// </summary>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <returns></returns>
        public float[] getSpeederStats(DateTime startdate, DateTime enddate)
        {
            // Returns three figures: [0] the sum of speed × count for over-limit vehicles, [1] the
            // number of those vehicles, and [2] the total number of vehicles in range. The caller
            // can divide [0] by [1] for the mean over-limit speed.
            float[] retval = new float[3];
            for (int i = 0; i < _rowarraylist.Count; i++)
            {
                Statsvector vector = (Statsvector)_rowarraylist[i];
                if ((vector.gettimestamp <= startdate) && isBinnedData)
                {
                    continue;
                }
                if (vector.gettimestamp < startdate)
                {
                    continue;
                }
                if (vector.gettimestamp > enddate)
                {
                    break;
                }
                if (!vector.includeInPctleCalc)
                {
                    continue;
                }
                foreach (cntsBySpeed cntsbyspeed in vector.counts.History)
                {
                    retval[2] += cntsbyspeed.counts;
                    if (vector.isBinnedData)
                    {
                        // For binned rows the speed key indexes `_binarray`, and a bin is over the
                        // limit when its edge value exceeds `SpeedLimit`. Edges 30 and 35 give a
                        // midpoint of 32.5, so 4 vehicles add 130 to [0] and 4 to [1].
                        if (_binarray[(int)cntsbyspeed.speed] > SpeedLimit)
                        {
                            // The first bin has no previous edge, so 0 is its lower speed.
                            float startSpeed = cntsbyspeed.speed > 0 ? _binarray[cntsbyspeed.speed - 1] : 0;
                            float stopSpeed = _binarray[(int)cntsbyspeed.speed];
                            retval[0] += ((float)(startSpeed + stopSpeed) / 2) * cntsbyspeed.counts;
                            retval[1] += cntsbyspeed.counts;
                        }
                    }
                    else
                    {
                        // Per-target keys are actual speeds compared directly with the limit.
                        if (cntsbyspeed.speed > SpeedLimit)
                        {
                            retval[0] += (cntsbyspeed.speed) * cntsbyspeed.counts;
                            retval[1] += cntsbyspeed.counts;
                        }
                    }
                }
            }
            return retval;
        }

        public DateTime getNextRecordDate(DateTime curdate)
        {
            // Returns the timestamp of the first included row strictly after `curdate`; returning
            // `curdate` itself signals that no later row exists.
            for (int i = 0; i < _rowarraylist.Count; i++)
            {
                Statsvector vector = (Statsvector)_rowarraylist[i];
                if (!vector.includeInPctleCalc)
                {
                    continue;
                }
                if (vector.gettimestamp <= curdate)
                {
                    continue;
                }
                return vector.gettimestamp;                 // first one after cur date is what it returns
            }
            return curdate;
        }

        public override long getTimeIntervalMinutes()
        {
            // Measured from the first row.
            return getTimeIntervalMinutes(0);
        }

        /// <summary>
        /// gets time interval in minutes between two records
        /// </summary>
        /// <param name="startrow"></param>
        /// <returns></returns>
        public long getTimeIntervalMinutes(int startrow)
        {
            // Walks consecutive row triples from `startrow` and stops at the first two equal gaps,
            // so a single irregular gap near the start is skipped. With fewer than three rows from
            // `startrow` it returns 0; if no two gaps match, it returns the last gap computed.
            long value = 0;
            long value1 = 0;
            for (int i = startrow; i < _rowarraylist.Count - 2; i++)
            {
                Statsvector cur = ((Statsvector)_rowarraylist[i]),
                    next = ((Statsvector)_rowarraylist[i + 1]),
                    next1 = ((Statsvector)_rowarraylist[i + 2]);
                // 600,000,000 ticks of 100 ns make one minute; integer division truncates, so a
                // 90-second gap counts as 1.
                value = (next.gettimestamp.Ticks - cur.gettimestamp.Ticks) / 600000000;
                value1 = (next1.gettimestamp.Ticks - next.gettimestamp.Ticks) / 600000000;
                if (value == value1)
                {
                    break;
                }
            }
            return value;
        }

        public long getTimeIntervalMinutes(DateTime dt)
        {
            // Finds the record closest to the date, using 300 as the proximity argument, and
            // measures the interval from there.
            int index = _rowarraylist.GetClosestRecordIndexByDate(dt, 300);
            return getTimeIntervalMinutes(index);
        }

        public int getTimeBinWidthSeconds()
        {
            // The same interval, converted from minutes to seconds.
            return (int)getTimeIntervalMinutes() * 60;
        }
        #endregion

        #region filter support

        /// <summary>
        /// marks records that occur faster than rate secs with true in the bool arrary
        /// </summary>
        /// <param name="secs"></param>
        public override void markFreeFloatingAndReinitAllViews(int secs)
        {
            // The views to rebuild and the active view are saved first, because deleting views and
            // switching to -1 change both.
            int autocur = ActiveView;
            int[] autoviews = ViewsAvailable;
            SwitchDataView(-1);              // go back to real recorded data.
            for (int i = 0; i < autoviews.Length; i++)
            {
                if (autoviews[i] == -1)
                {
                    continue;
                }
                // Every derived view is deleted so that `rebin`, which returns early for a view
                // that still exists, really rebuilds it from the newly marked data.
                if (!_rowarraylist.DeleteView(autoviews[i]))
                {
                    // A view that cannot be deleted is reported and left as it is; the loop goes
                    // on.
                    MessageBox.Show(Internationalization.StringResources.STR_UnableToDeleteViewWithHandle + autoviews[i]);
                }
            }

            // Marking happens on the recorded rows, the only view active at this point, over the
            // current display range.
            markFloatingVehicles(secs, GetDataStartDate(), GetDataEndDate());

            for (int i = 0; i < autoviews.Length; i++)
            {
                if (autoviews[i] != -1)
                {
                    rebin(autoviews[i]);
                }
            }

            // Puts back whichever view was active before the rebuild.
            SwitchDataView(autocur);
        }

        public override void clearFreeFloatingAndReinitAllViews()
        {
            // Same delete-and-rebuild order as `markFreeFloatingAndReinitAllViews`, but the marks
            // are cleared instead of set, so every row is included again.
            int autocur = ActiveView;
            int[] autoviews = ViewsAvailable;
            SwitchDataView(-1);          // go back to real recorded data.
            for (int i = 0; i < autoviews.Length; i++)
            {
                if (autoviews[i] == -1)
                {
                    continue;
                }
                if (!_rowarraylist.DeleteView(autoviews[i]))
                {
                    MessageBox.Show(Internationalization.StringResources.STR_UnableToDeleteViewWithHandle + autoviews[i]);
                }
            }
            clearFreeFloatingVehiclesMark();
            for (int i = 0; i < autoviews.Length; i++)
            {
                if (autoviews[i] != -1)
                {
                    rebin(autoviews[i]);
                }
            }
            SwitchDataView(autocur);
        }

        /// <summary>
        /// marks records that occur faster than rate secs with true in the bool arrary.  this
        /// only occurs between start and end dates passed in, and marks free floating at the beginning only.
        /// </summary>
        /// <param name="secs"></param>
        /// <param name="startdt"></param>
        /// <param name="enddt"></param>
        public override int markFloatingVehicles(int secs, DateTime startdt, DateTime enddt)
        {
            // Returns the number of vehicles in rows left included. Per-target data is only
            // counted here, because its floaters are flagged on the raw list by
            // `MarkFloatersInRaw`.
            int cnt = 0;

            if (ApplyFilterRaw())
            {
                for (int i=0; i < _rowarraylist.Count; i++)
                {
                    Statsvector vector = (Statsvector)_rowarraylist[i];
                    // This count takes every row, whatever its include flag.
                    for (int j = 0; j < vector.counts.Length; j++)
                        cnt += vector.counts[j];
                }
            }
            else
            {
                // Each pass compares a row with the next one and decides the fate of the next row.
                // The gap is measured from the previous row even when that row was itself
                // excluded.
                for (int i = 0; i < _rowarraylist.Count - 1; i++)
                {
                    Statsvector cur = ((Statsvector)_rowarraylist[i]),
                        next = ((Statsvector)_rowarraylist[(i + 1)]);

                    TimeSpan ans = next.gettimestamp - cur.gettimestamp;

                    // we can't get distance between start and start because we don't have data previous..., so
                    // instead we just put the start date in place.
                    if (cur.gettimestamp < startdt)
                    {
                        cur.includeInPctleCalc = false;
                    }
                    else if (next.gettimestamp > enddt)
                    {
                        next.includeInPctleCalc = false;
                    }
                    else
                    {
                        // The first row in range has no predecessor, so it is kept and counted.
                        if (i == 0)
                        {
                            cur.includeInPctleCalc = true;
                            for (int j = 0; j < cur.counts.Length; j++)
                            {
                                if (cur.counts[j] > 0)
                                    cnt += cur.counts[j];
                            }
                        }
                        // A row arriving within `secs` of the previous one is excluded. With
                        // `secs` 2, rows at 10:00:00, 10:00:01 and 10:00:05 keep the first and
                        // third rows.
                        if (ans.TotalSeconds <= secs)
                        {
                            next.includeInPctleCalc = false;
                        }
                        else
                        {
                            next.includeInPctleCalc = true;
                            for (int k = 0; k < next.counts.Length; k++)
                            {
                                if (next.counts[k] > 0)
                                    cnt += next.counts[k];
                            }
                        }
                    }
                }
            }
            return cnt;
        }
        #endregion

        #region arrayListWithViewsFromRawData: Top 3 for accorded cost
        private void AddStatsVectorRow(ArrayListWithViews view, rawdata raw, int count)
        {
            // Drops the fractional seconds so targets are grouped by the second they were seen in.
            DateTime dt = new DateTime(raw.dt.Year, raw.dt.Month, raw.dt.Day, raw.dt.Hour, raw.dt.Minute, raw.dt.Second);
            // A new row starts when the list is empty or the last row's timestamp differs from
            // this target's second; otherwise the target is merged into the last row, subject to
            // the millisecond comparison.
            if (view.Count == 0 || ((Statsvector)view[view.Count - 1]).gettimestamp != dt ||
                (((Statsvector)view[view.Count - 1]).gettimestamp == dt &&
                ((Statsvector)view[view.Count - 1]).gettimestamp.Millisecond != raw.dt.Millisecond))
            {
                view.Add(new Statsvector());
            }
            Statsvector sv = (Statsvector)view[view.Count - 1];
            sv.isBinnedData = false;
            sv.setDT(dt);

            // speeds are in whole numbers. flooring is applied for the histogram bin example: 1-10 is in bin 1, 1.1 - 10.9 are all in bin 2 
            // so to be sure it's in the right bin we floor the calc..
            int alpha = (int)Math.Floor((double)raw.speed);
            // Floored speed minus one is the bin index, so 37.8 goes into index 36. This matches
            // the (i + 1) speed used in `getPercentileSpeed` and `rebinbyspeed`.
            sv.counts[alpha - 1] += count;
            // When several targets share a row, the row keeps the class and direction of the last
            // one merged.
            sv.Class = raw.vclass;
            sv.m_dir = raw.dir;
            sv.includeInPctleCalc = true;
        }

        /// <summary>
        /// Rebuilds the row list from the raw targets. Already-filtered targets are left out
        /// entirely, and targets of unchecked classes still create rows with a zero count.
        /// </summary>
        public ArrayListWithViews ArrayListWithViewsFromRawData(List<rawdata> rawData, List<int> checkedVehicleClasses)
        {
            ArrayListWithViews view = new ArrayListWithViews();
            foreach (rawdata raw in rawData)
            {
                if (raw.IsFiltered)
                    continue;
                bool cnt = false;
                // Vehicle classes are 1-based, and class 0 is taken as the middle class. The checked
                // list is indexed by class minus one, and the value 1 means the class is included.
                int index = (int)raw.vclass > 0 ? (int)raw.vclass - 1 : 1;
                // A null or empty class list means every class is included.
                if (checkedVehicleClasses == null)
                    cnt = true;
                else if (checkedVehicleClasses.Count == 0)
                    cnt = true;
                else if (checkedVehicleClasses[index] == 1)
                    cnt = true;
                if (cnt)
                {
                    AddStatsVectorRow(view, raw, 1);
                }
                else
                {
                    // A zero count keeps the target's second on the time axis, and flagging the
                    // target also drops it from every raw-based count afterwards.
                    AddStatsVectorRow(view, raw, 0);
                    raw.IsFiltered = true;
                }
            }
            return view;
        }

        #endregion

        #region views

        /// <summary>
        /// The views available in the arrayListWithViews
        /// </summary>
        public override int[] ViewsAvailable
        {
            get
            {
                // View handles the list holds; -1 stands for the recorded data.
                return _rowarraylist.viewsAvailable;
            }
        }

        /// <summary>
        /// Returns the current view of the arrayListWithViews
        /// </summary>
        public override int ActiveView
        {
            get
            {
                return _rowarraylist.activeView;
            }
            set
            {
                // Switching to a view that was never built is not reported here; the result of
                // `SwitchView` is ignored.
                _rowarraylist.SwitchView(value);
            }
        }

        #endregion

        #region more properties and fieldsx

        /// <summary>
        /// Returns the rebinned status
        /// </summary>
        public override bool isBinnedData
        {
            get
            {
                // Decided by the first row of the active view only, so the list must be non-empty
                // and all its rows must be of one kind.
                return ((Statsvector)_rowarraylist[0]).isBinnedData;
            }
        }

        public int[]ClassCounts
        {
            // The same array, not a copy; `GetOverSpeedPerDayUsingTargets` refills it in place.
            get { return _targetCounts; }
        }


	    /// <summary>
	    /// Property for the page one report
	    /// </summary>
        public SummaryPage SummaryPage
		{
			// Null until `ExportReportToExcel` runs with at least one record.
			get { return _summaryPage; }
		}

	    /// <summary>
	    /// Property for the page TWO report
	    /// </summary>
        public SpeederPage SpeederPage
		{
			// Null until `ExportReportToExcel` runs.
			get { return _speederPage; }
		}

	    /// <summary>
	    /// Property for the 'tally' report
	    /// </summary>
        public TallyReportData TallyReport
		{
			// Null unless per-target data exists and the tally is enabled in the configuration.
			get { return _tallyReportData; }
		}

	    /// <summary>
	    /// Property for the 'BigGrid' report.
	    /// </summary>
        public BigGrid BigGrid
		{
			// Set by `ExportRaw` or `ExportReportToExcel`.
			get { return _bigGrid; }
		}

        /// <summary>
        /// When true, the speeder page carries the merged-direction title instead of a single
        /// direction.
        /// </summary>
        public bool BiDirectional { get; set; }

        /// <summary>
        /// Histogram Analysis Set's direction, as determined from its raw data
        /// </summary>
        public TARGET_DIRECTION Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }

        /// <summary>
        /// The first day with counts in every hour, else the day with the most hours counted
        /// </summary>
        public override DateTime FirstFullDate
        {
            // `DateTime.MinValue` until `CalculateFirstFullDay` has run.
            get { return _firstFullDate; }
        }

        /// <summary>
        /// Number of records in _rowarraylist
        /// </summary>
        public override int NumberOfRecords
        {
            // 0 when no row list is attached, so callers can test for data before touching rows.
            get {
                int retval = 0;
                if (_rowarraylist != null)
			        retval = _rowarraylist.Count;
		        return retval;            
            }
        }

	    /// <summary>
	    /// gets / sets the weekly summary 'grid'
	    /// </summary>
        public Dictionary<DateTime, SummaryGrid> WeeklySummaryGrid
        {
            // Null until `GenerateWeeklyData` runs.
            get { return _weeklySummaryGrid; }
        }

	    /// <summary>
	    /// gets monthly summary 'grid'
	    /// </summary>
        public Dictionary<DateTime, SummaryGrid> MonthlySummaryGrid
        {
            // Null until `GenerateMonthlyData` runs.
            get { return _monthlySummaryGrid; }
        }

        // get/set the bin intervals
        public int BinIntervals
        {
            get
            {
                return _binIntervals;
            }
            set
            {
                // Only stored; the speed bins themselves are defined by `BinArray` and `BinCnt`.
                _binIntervals = value;
            }
        }

        /// <summary>
        /// Get / set the bincount
        /// </summary>
        public int BinCnt
        {
            get
            {
                return _binCnt;
            }
            set
            {
                // Loops over `counts` and `_binarray` run up to this value, so it must fit both
                // arrays.
                _binCnt = value;
            }
        }

        /// <summary>
        /// gets / sets the binarray
        /// </summary>
        public int[] BinArray
        {
            get
            {
                return _binarray;
            }
            set
            {
                // Replaces the edge array; `getBinWidth` and every speed calculation read it from
                // the next call on.
                _binarray = value;
            }
        }

	    /// <summary>
	    /// gets / sets the row array list
	    /// </summary>
        public ArrayListWithViews RowArrayList
        {
            get
            {
                return _rowarraylist;
            }
            set
            {
                // Replacing the list discards any time views the old list held.
                _rowarraylist = value;
            }
        }
        /// <summary>
        /// gets / sets the raw target data
        /// </summary>
        public List<rawdata> RawTgtData
        {
            get { return _rawtgtdata; }
            set { _rawtgtdata = value; }
        }
        /// <summary>
        /// gets if this is a tracker
        /// </summary>
        public bool IsTracker
        {
            // Same test as `ApplyFilterRaw`: a non-empty raw list marks the set as per-target
            // data.
            get { return (_rawtgtdata != null && _rawtgtdata.Count > 0); }
        }
        /// <summary>
        /// gets / sets the raw target status data
        /// </summary>
        public List<statusdata> StatusDataList
        {
            get { return _statusdatalist; }
            set { _statusdatalist = value; }
        }
        #endregion

        #region datetimes dates dates datetimes

        /* 
        Gets the very 1st date record in the row array list.
        */
        public override DateTime GetTrueDataStartDate()
        {
            // An empty row list is logged but not stopped. For per-target data the first raw
            // target's time is used, so the raw list must be in time order.
            if (_rowarraylist.Count == 0)
            {
                Log.Error(Internationalization.CodeStrings.HARD_RowArrayListEmpty);
            }
            DateTime retval;
            if(IsTracker )
            {
                retval = _rawtgtdata[0].dt;
            }
            else {
                retval = ((Statsvector)(_rowarraylist[0])).gettimestamp;
            }
            return retval;
        }

        /*
        Gets the very last date in the row array list.
        */
        public override DateTime GetTrueDataEndDate()
        {
            DateTime retval;
            // With raw data present, the last raw target's time is the end; otherwise the last
            // row's timestamp is.
            if(ApplyFilterRaw())
            {
                retval = _rawtgtdata[_rawtgtdata.Count - 1].dt;
            }
            else {
                if (_rowarraylist.Count == 0)
                {
                    Log.Error(Internationalization.CodeStrings.HARD_RowArrayListEmpty);
                }
                retval = ((Statsvector)(_rowarraylist[_rowarraylist.Count - 1])).gettimestamp;
            }
            return retval;
        }

        /// <summary>
        /// This is the display value rather than actual data start
        /// </summary>
        /// <returns></returns>
        public override DateTime GetDataStartDate()
        {
            // if filter is on, then apply it
            DateTime retval=DateTime.MinValue;
            // The display start comes from the active filter through `getFilterStartEndDate`; the
            // initial value is overwritten because an out argument must be assigned.
            DateTime dontcare;
            getFilterStartEndDate(FilterInfo, out retval, out dontcare);
            return retval;
        }

        /// <summary>
        /// same thing, when filter on, get constrained info.
        /// </summary>
        /// <returns></returns>
        public override DateTime GetDataEndDate()
        {
            // The display end, taken from the same filter call.
            DateTime retval=DateTime.MaxValue;
            DateTime dontcare;
            getFilterStartEndDate(FilterInfo, out dontcare, out retval);
            return retval;
        }

        /// <summary>
        /// If the date we pass in is not found then find the closest vector.
        /// If no vector is found between the dates then we are at the end of the dataset
        /// and the same date is returned.
        /// </summary>
        /// <param name="dt">Date requested</param>
        /// <param name="proxmitySec">the 'slop' factor, aka time diff between the 2 dates we'll accept</param>
        /// <returns>the valid closest date found, as inputted date</returns>
        public override DateTime GetClosestRecordDateByDate(DateTime dt, int proxmitySec)
        {
            // Delegates to the row list's nearest-record search.
            return _rowarraylist.GetClosestRecordDateByDate(dt, proxmitySec);
        }

        #endregion

        #region SC3 generators for new excel / when report dataset exists

        /// <summary>
        /// Generates the vehicle classification histogram, found on the top of page 3
        /// </summary>
        /// <param name="fieldDelimiter"></param>
        /// <returns></returns>
        public string GenerateVehicleClassificationHistogram(char fieldDelimiter = '\t')
        {
            // Returns an empty string until `PerformVehicleClassBining` has built the grid.
            return GridDump(_vehicleClassification, fieldDelimiter);
        }

        /// <summary>
        /// Generates the full day speed histogram, found on page 2 , just below the hours histogram
        /// </summary>
        /// <param name="fieldDelimiter"></param>
        /// <returns></returns>
        public string GenerateFullDaySpeedHistogram(char fieldDelimiter = '\t')
        {
            // Returns an empty string until `BuildBigGrid` has filled the first-full-day grid.
            return GridDump(_daySpeedsForFirstFullDay, fieldDelimiter);
        }

        /// <summary>
        /// used to dump any 'big grid', including the full day speed histogram, and/or the large grid which is 2 pages worth of info.
        /// </summary>
        /// <param name="gridToDump"></param>
        /// <param name="fieldDelimiter"></param>
        /// <returns></returns>
        private string GridDump(BigGrid gridToDump, char fieldDelimiter = '\t')
        {
            // Writes one line per grid row, with a delimiter after every cell, so each line ends
            // in a delimiter. Null cells print as 0, so a 2×2 grid [[1,null],[3,4]] with tabs
            // becomes "1\t0\t" and "3\t4\t". A null grid gives an empty string.
            StringBuilder sb = new StringBuilder();
            if (gridToDump != null)
            {
                for (int row = 0; row < gridToDump.Rows; row++)
                {
                    for (int col = 0; col < gridToDump.Cols; col++)
                    {
                        sb.Append(string.Format("{0}{1}", gridToDump[row, col] != null ? gridToDump[row, col] : 0, fieldDelimiter));
                    }
                    sb.Append(Environment.NewLine);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Runs the hourly counts over a fixed test week.
        /// </summary>
        public void WeekDayUnit()
        {
            // Queries weekdays 2 to 7 and hours 14 to 23 from a fixed start date, discarding every
            // count it gets.
            int cnt, wkday;
            DateTime startdates = new DateTime(2017, 10, 9, 0, 0, 0);
            // Days from the start to the same weekday the following week: DayOfWeek numbers Sunday
            // as 0, so a Monday start gives 8 − 1 = 7.
            int thisday = (8 - (int)startdates.DayOfWeek);

            // now we re-calc all other days based upon this start date
            DumpTheRowArrayList();

            for (wkday = 2; wkday <= 7; wkday++)
            {
                for (cnt = 14; cnt < 24; cnt++)
                {
                    DateTime lastDate;
                    int x = getCntsByHr(cnt, wkday, startdates, startdates.AddDays(thisday), out lastDate);

                }
            }
        }
        public void DumpTheRowArrayList()
        { 

            // Builds one "timestamp=total vehicles" line per row of the active view into a local
            // string.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < RowArrayList.Count; i++)
            {
                Statsvector vector = (Statsvector)RowArrayList[i];
                sb.Append(string.Format("{0}={1}", vector.gettimestamp.ToString(), vector.counts.totalVeh));
                sb.Append(Environment.NewLine);
            }
            string x = sb.ToString();        
        }

        /// <summary>
        /// Generate the weekly summary grid
        /// </summary>
        /// <param name="reset"></param>
        public void GenerateWeeklyData(bool reset=false)
        {
            // For each covered week, fills a 7×24 grid of volume, average speed and 85th
            // percentile speed, then lets the grid total itself.
            DateTime dataEnd = GetDataEndDate();
            _weeklySummaryGrid = new Dictionary<DateTime, SummaryGrid>();
            SummaryGrid weeklyGrid;
            DateTime dontcare;
            foreach (DateTime dt in GetCoveredWeeks(reset))
            {
                weeklyGrid = new SummaryGrid(dt, false);
                _weeklySummaryGrid[dt] = weeklyGrid;
                // The week spans from its start date to the following same weekday; a Monday start
                // gives 8 − 1 = 7 days.
                int thisday = (8 - (int)dt.DayOfWeek);
                for (int wkday = 1; wkday <= 7; wkday++)
                {
                    for (int cnt = 0; cnt < 24; cnt++)
                    {
                        // `getCntsByHr` places weekday `wkday` at start + (`wkday` − 1) days, so
                        // weekday 1 is the week start itself.
                        int sum = getCntsByHr(cnt, wkday, dt, dt.AddDays(thisday), out dontcare);
                        float temp = getAvgSpeedByHr(cnt, wkday, dt, dt.AddDays(thisday));
                        double temp1 = getPercentileSpeed(85, cnt, wkday, dt, dt.AddDays(thisday));
                        // -1 means the hour lies outside the data range and leaves the cell null;
                        // 0 inside the range is a real gap and is stored as zero.
                        if (sum == -1)
                        {
                            weeklyGrid[VolumeTable, wkday - 1, cnt] = null;
                        }
                        else
                        {
                            weeklyGrid[VolumeTable, wkday - 1, cnt] = (double)sum;
                        }
                        // Average speed is stored only when positive; an in-range hour without
                        // vehicles gets 0.
                        if (temp == -1)
                        {
                            weeklyGrid[AverageSpeedTable, wkday - 1, cnt] = null;
                        }
                        else if (temp > 0)
                        {
                            weeklyGrid[AverageSpeedTable, wkday - 1, cnt] = (double)temp;
                        }
                        else
                        {
                            weeklyGrid[AverageSpeedTable, wkday - 1, cnt] = 0d;
                        }
                        if (temp1 == -1)
                        {
                            weeklyGrid[EightyFifthSpeedTable, wkday - 1, cnt] = null;
                        }
                        else if (temp1 > 0)
                        {
                            weeklyGrid[EightyFifthSpeedTable, wkday - 1, cnt] = temp1;
                        }
                        else
                        {
                            weeklyGrid[EightyFifthSpeedTable, wkday - 1, cnt] = 0d;
                        }
                    }
                }
                // Totals are computed once all 168 cells of a week are set.
                weeklyGrid.CalcTotals();
            }
        }

        public void GenerateMonthlyData(bool reset=false)
        {
            // For each covered month, decides which weekday-and-hour cells the data actually
            // reaches, then fills those with counts, average speed and 85th percentile speed.
            DateTime dataEnd = GetDataEndDate();
            List<ItemObject> months = GetCoveredMonths(reset);
            _monthlySummaryGrid = new Dictionary<DateTime, SummaryGrid>();
            SummaryGrid monthlyGrid;
            DateTime dontcare;
            int firstDayOfData, firstHourOfFirstDay;
            int lastDayOfData, lastHourOfLastDay;
            DateTime wholeStartDate, wholeEndDate;
            DateTime curDataDate;
            List<int> daysToCheck = null;
            wholeStartDate = GetDataStartDate();
            wholeEndDate = GetDataEndDate();
            TimeSpan ts = wholeEndDate.Subtract(wholeStartDate);
            // Inclusive day count: a Monday 08:00 start and a Wednesday 17:00 end give 2 whole
            // days plus one, so 3.
            int dtTotals = ts.Days + 1;
            daysToCheck = GetListOfDaysToCheck(wholeStartDate, wholeEndDate, dtTotals);
            // More than a week of data sets the first and last weekday to -1 and 8. No weekday
            // from 1 to 7 matches these, so coverage then depends only on `daysToCheck`.
            if (dtTotals > 7)
            {
                firstDayOfData = -1;
                lastDayOfData = 8;
                firstHourOfFirstDay = 0;
                lastHourOfLastDay = 25;
            }
            else
            {
                firstDayOfData = (int)wholeStartDate.DayOfWeek;
                // Sunday becomes 7 so the weekdays run 1 to 7, Monday to Sunday, like the loop
                // below.
                firstDayOfData = (firstDayOfData == 0) ? 7 : firstDayOfData;
                firstHourOfFirstDay = wholeStartDate.Hour;
                lastDayOfData = (int)(wholeEndDate.DayOfWeek);
                lastDayOfData = (lastDayOfData == 0) ? 7 : lastDayOfData;
                lastHourOfLastDay = wholeEndDate.Hour;
            }
            foreach (ItemObject item in months)
            {
                bool grabList = false;
                DateTime dt = (DateTime)(item.ValueOfKey);
                monthlyGrid = new SummaryGrid(dt, true);
                _monthlySummaryGrid[dt] = monthlyGrid;
                DateTime dtStart = new DateTime(dt.Year, dt.Month, 1);
                DateTime dtEnd = new DateTime(dt.Year, dt.Month, DateTime.DaysInMonth(dt.Year, dt.Month));
                // The end becomes the first day of the next month, so the last day's hour windows
                // still fit before it.
                dtEnd = dtEnd.AddDays(1);
                for (int wkday = 1; wkday <= 7; wkday++)
                {
                    for (int cnt = 0; cnt < 24; cnt++)
                    {
                        DateTime stTime = new DateTime(dtStart.Year, dtStart.Month, dtStart.Day, cnt, 0, 0);
                        stTime = stTime.AddDays(wkday);
                        int sum = -1;
                        float temp = -1.0f;
                        double temp1 = -1.0;
                        grabList = false;
                        // In the first month, the first data weekday is covered only from the
                        // start hour on.
                        if ((wkday == firstDayOfData) && (months.IndexOf(item) == 0))
                        {
                            if (cnt >= firstHourOfFirstDay)
                            {
                                grabList = true;
                            }
                        }
                        else if ((wkday == lastDayOfData) && (months.IndexOf(item) == months.Count - 1))
                        {
                            // In the last month, the last data weekday is covered only up to the
                            // end hour.
                            if (cnt <= lastHourOfLastDay)
                            {
                                grabList = true;
                            }
                        }
                        else if (daysToCheck.Contains(wkday))
                        {
                            // Across several months, the first and last months may hold only part
                            // of a week, so their weekdays are rechecked against just their own
                            // share of the data.
                            if (months.Count > 1)
                            {
                                int currIdx = months.IndexOf(item);
                                if (currIdx == 0)
                                {
                                    // Last second of the start month; if at least 7 days of data
                                    // fall before it, every weekday is covered in that month.
                                    DateTime tmpEndHr = new DateTime(wholeStartDate.Year, wholeStartDate.Month, DateTime.DaysInMonth(wholeStartDate.Year, wholeStartDate.Month), 23, 59, 59);
                                    TimeSpan tmpSpan = tmpEndHr.Subtract(wholeStartDate);
                                    if (tmpSpan.Days >= 7)
                                    {
                                        grabList = true;
                                    }
                                    else
                                    {
                                        List<int> dtCheck = GetListOfDaysToCheck(wholeStartDate, tmpEndHr, tmpSpan.Days);
                                        if (dtCheck.Contains(wkday))
                                        {
                                            grabList = true;
                                        }
                                    }
                                }
                                else if (currIdx == months.Count - 1)
                                {
                                    // Midnight on the first of the end month, so the check counts
                                    // only the days of data inside that month.
                                    DateTime tmpStartHr = new DateTime(wholeEndDate.Year, wholeEndDate.Month, 1, 0, 0, 0);
                                    TimeSpan tmpSpan = wholeEndDate.Subtract(tmpStartHr);
                                    if (tmpSpan.Days >= 7)
                                    {
                                        grabList = true;
                                    }
                                    else
                                    {
                                        List<int> dtCheck = GetListOfDaysToCheck(tmpStartHr, wholeEndDate, tmpSpan.Days);
                                        if (dtCheck.Contains(wkday))
                                        {
                                            grabList = true;
                                        }
                                    }
                                }
                                else
                                {
                                    grabList = true;
                                }
                            }
                            else
                            {
                                grabList = true;
                            }
                        }
                        if (grabList)
                        {
                            // Cells are queried only when covered; the count query returns the sum
                            // over all matching weeks in the month.
                            sum = getAvgCntsByHr(cnt, wkday, dtStart, dtEnd, out curDataDate);
                            temp = getAvgSpeedByHr(cnt, wkday, dtStart, dtEnd);
                            temp1 = getPercentileSpeed(85, cnt, wkday, dtStart, dtEnd);
                        }
                        // An uncovered cell stays unset, while a covered cell without data becomes
                        // 0 instead of being left blank.
                        if (sum == -1)
                        {
                            if (grabList)
                            {
                                monthlyGrid[VolumeTable, wkday - 1, cnt] = 0.00;
                            }
                        }
                        else
                        {
                            monthlyGrid[VolumeTable, wkday - 1, cnt] = (double)sum;
                        }
                        if (temp == -1)
                        {
                            if (grabList)
                            {
                                monthlyGrid[AverageSpeedTable, wkday - 1, cnt] = 0.00;
                            }
                        }
                        else if (temp > 0)
                        {
                            monthlyGrid[AverageSpeedTable, wkday - 1, cnt] = (double)temp;
                        }
                        else
                        {
                            monthlyGrid[AverageSpeedTable, wkday - 1, cnt] = 0d;
                        }
                        if (temp1 == -1)
                        {
                            if (grabList)
                            {
                                monthlyGrid[EightyFifthSpeedTable, wkday - 1, cnt] = 0d;
                            }
                        }
                        else if (temp1 > 0)
                        {
                            monthlyGrid[EightyFifthSpeedTable, wkday - 1, cnt] = temp1;
                        }
                        else
                        {
                            monthlyGrid[EightyFifthSpeedTable, wkday - 1, cnt] = 0d;
                        }

                    }
                }
                // Totals are computed after all 168 cells of the month are set.
                monthlyGrid.CalcTotals();
            }
        }

        private List<int> GetListOfDaysToCheck(DateTime sdtm, DateTime edtm, int days)
        {
            // Lists the weekdays, numbered 1 to 7 from Monday to Sunday, that a span shorter than
            // a week touches; 7 or more days return all seven.
            List<int> dttmCheck = null;
            if (days < 7)
            {
                // `DayOfWeek.Sunday` + 7 evaluates to 7, mapping Sunday from 0 to 7.
                int daystart = (int)(((int)sdtm.DayOfWeek == 0) ? DayOfWeek.Sunday + 7 : sdtm.DayOfWeek);
                int dayend = (int)(((int)edtm.DayOfWeek == 0) ? DayOfWeek.Sunday + 7 : edtm.DayOfWeek);
                dttmCheck = new List<int>();
                // A span that wraps past Sunday is split in two: Friday (5) to Tuesday (2) gives
                // [1,2,5,6,7].
                if (daystart > dayend)
                {
                    for (int i = 1; i <= dayend; i++)
                    {
                        dttmCheck.Add(i);
                    }
                    for (int i = daystart; i <= 7; i++)
                    {
                        dttmCheck.Add(i);
                    }
                }
                else if (daystart < dayend)
                {
                    for (int i = daystart; i <= dayend; i++)
                    {
                        dttmCheck.Add(i);
                    }
                }
                else if (daystart == dayend)
                {
                    // A span that starts and ends on the same weekday yields just that day.
                    dttmCheck.Add(daystart);
                }
            }
            else
            {
                dttmCheck = new List<int>() { 1, 2, 3, 4, 5, 6, 7 };
            }
            return dttmCheck;
        }

        /// <summary>
        /// Returns counts for that hourly time interval on the first (chronologically) of that weekday.
        /// </summary>
        /// <param name="starthr">The current 'display' hour, aka block</param>
        /// <param name="wkday">The day of the week</param>
        /// <param name="startdate">The appearing start date</param>
        /// <param name="enddate">The appearing ending date</param>
        /// <param name="lastUsedDate">The date the method finally uses</param>
        /// <returns>a sum of counts that match the specified day, from the specified start date</returns>
        public int getAvgCntsByHr(int starthr, int wkday, DateTime startdate, DateTime enddate, out DateTime lastUsedDate)
        {
            // Sums, across every week in the range, the included vehicles of one hour on one
            // weekday. It steps from the first matching day a week at a time while the hour window
            // still ends by `enddate`.
            int sum = 0;
            bool foundone = false;
            DateTime ChronoDate = new DateTime(startdate.Year, startdate.Month, startdate.Day, starthr, 0, 0);
            while (true)
            {
                // `wkday` 7 means Sunday, and 1 to 6 match `DayOfWeek` numbers. This loop ends
                // only on a match, so `wkday` must be 0 to 7.
                if (wkday == (int)DayOfWeek.Sunday + 7)
                {
                    if ((int)ChronoDate.DayOfWeek == (int)DayOfWeek.Sunday)
                        break;
                    ChronoDate = ChronoDate.AddDays(1);
                }
                else
                {
                    if ((int)ChronoDate.DayOfWeek == wkday)
                        break;
                    ChronoDate = ChronoDate.AddDays(1);
                }
            }
            while(true)
            {
                lastUsedDate = ChronoDate;
                DateTime itemEndDate = ChronoDate.AddHours(1);
                // Windows are added only while their end stays within `enddate`, so a partial last
                // week is left out.
                if (itemEndDate > enddate)
                    break;
                for (int i = 0; i < _rowarraylist.Count; i++)
                {
                    Statsvector vector = (Statsvector)(_rowarraylist[i]);
                    if (vector.includeInPctleCalc)
                    {
                        bool doesMatch;
                        if (vector.isBinnedData)
                        {
                            // Binned rows match (start, end] and per-target rows match [start,
                            // end), the same split the range queries use.
                            doesMatch = (vector.gettimestamp > ChronoDate && vector.gettimestamp <= itemEndDate);
                        }
                        else
                        {
                            doesMatch = (vector.gettimestamp >= ChronoDate && vector.gettimestamp < itemEndDate);
                        }
                        if(doesMatch)
                        {
                            foundone = true;
                            for (int j = 0; j < _binCnt; j++)
                            {
                                sum += ((Statsvector)vector).counts[j];
                            }
                        }
                        // The whole list is rescanned for every week but stops once past
                        // `enddate`.
                        if (vector.gettimestamp > enddate)
                        {
                            break;
                        }
                    }
                }
                ChronoDate = ChronoDate.AddDays(7);
            }
            // With no matching row, `ChronoDate` is the first window that no longer fit. The
            // result is 0 if that date lies inside the display range and -1 otherwise.
            if ( ! foundone )
            {
                if (ChronoDate >= GetDataStartDate() && ChronoDate < GetDataEndDate())
                {
                    return 0;
                }
                return -1;
            }
            return sum;
        }

        /// <summary>
        /// Returns average speed for the weekday, during the appearing hour between start and end date
        /// </summary>
        /// <param name="starthr"></param>
        /// <param name="wkday"></param>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <returns></returns>
        public float getAvgSpeedByHr(int starthr, int wkday, DateTime startdate, DateTime enddate)
        {
            // Walks the same weekly windows as `getAvgCntsByHr` and returns speed sum / vehicle
            // count over every matching row.
            int cnt = 0;
            int sumspeed = 0;
            bool foundone = false;
            DateTime tmpdt = new DateTime(startdate.Year, startdate.Month, startdate.Day, starthr, 0, 0);
            while (true)
            {
                if (wkday == (int)DayOfWeek.Sunday + 7)
                {
                    if ((int)tmpdt.DayOfWeek == (int)DayOfWeek.Sunday)
                        break;
                    tmpdt = tmpdt.AddDays(1);
                }
                else
                {
                    if ((int)tmpdt.DayOfWeek == wkday)
                        break;
                    tmpdt = tmpdt.AddDays(1);
                }
            }
            while (true)
            {
                DateTime tmpint = tmpdt.AddHours(1);
                if (tmpint > enddate)
                    break;
                for (int i = 0; i < _rowarraylist.Count; i++)
                {
                    Statsvector vector = (Statsvector)(_rowarraylist[i]);
                    if (vector.includeInPctleCalc)
                    {
                        bool doesMatch;
                        if (vector.isBinnedData)
                        {
                            doesMatch = (vector.gettimestamp > tmpdt && vector.gettimestamp <= tmpint);
                        }
                        else
                        {
                            doesMatch = (vector.gettimestamp >= tmpdt && vector.gettimestamp < tmpint);
                        }
                        if (doesMatch)
                        {
                            foundone = true;
                            for (int j = 0; j < _binCnt; j++)
                            {
                                cnt += ((Statsvector)vector).counts[j];
                                // With 1-unit bins the edge value is the speed; otherwise half a
                                // width is taken off the edge. Width 5 and edge 35 give 32.5, so 3
                                // vehicles add 97.5, truncated to 97 because the sum is an int.
                                if (getBinWidth() == 1)
                                {
                                    sumspeed += ((Statsvector)vector).counts[j] * _binarray[j];
                                }
                                else
                                {
                                    sumspeed += (int)(((Statsvector)vector).counts[j] * ((float)_binarray[j] - getBinWidth() / 2.0));
                                }
                            }
                        }
                        if (vector.gettimestamp > enddate)
                        {
                            break;
                        }
                    }
                }
                tmpdt = tmpdt.AddDays(7);
            }
            // Steps back to the last window that was tried, or to the week before the first window
            // if none fit, for the in-range test.
            tmpdt = tmpdt.AddDays(-7);
            if ( ! foundone )
            {
                if (tmpdt >= GetDataStartDate() && tmpdt < GetDataEndDate())
                {
                    return 0;
                }
                return -1;
            }
            // Float division, so an average such as 97 / 3 gives 32.33.
            return (float)sumspeed / (float)cnt;
        }

        /// <summary>
        /// First full day finds first day thru the dataset where every hour has counts. / actuall this grabs the 1st 24 hour block w/ data.  close enough!
        /// Easy and inaccurate or long and accurate?
        /// </summary>
        public void CalculateFirstFullDay()
        {
            // Fills `FirstFullDate`; `PerformVehicleClassBining` and `BuildBigGrid` depend on it
            // being set first.
            InternalCalculateFirstFullDay();
        }
        /// <summary>
        /// this does the work for either public
        /// </summary>
        private void InternalCalculateFirstFullDay()
        {

            #region old way
            // Steps day by day through the display range and counts the hours holding any
            // vehicles. It stops at the first day with all 24 hours; otherwise it keeps the day
            // with the most hours, with the earliest winning ties. Each hour rescans the whole row
            // list.
            int cnt, hours, hits;
            DateTime dataEnd, dt;
            Statsvector vector;
            Dictionary<DateTime, int> goodIshDays = new Dictionary<DateTime, int>();
            int total = _rowarraylist.Count;
            for (dataEnd = GetDataEndDate(), dt = GetDataStartDate(); dt <= dataEnd; dt = dt.AddDays(1))
            {
                cnt = 0;
                for (int hr = 0; hr < 24; hr++)
                {
                    int sum = 0;
                    // Each hour is taken from the day's own date, while the day loop keeps the
                    // display start's time of day.
                    DateTime b = new DateTime(dt.Year, dt.Month, dt.Day, hr, 0, 0);
                    DateTime e = b.AddHours(1);
                    for (int i = 0; i < total; i++)
                    {
                        vector = (Statsvector)(_rowarraylist[i]);
                        // The (start, end] window is used for every row here, and include flags
                        // are ignored.
                        if (vector.gettimestamp > b && vector.gettimestamp <= e)
                        {
                            for (int j = 0; j < _binCnt; j++)
                            {
                                sum += vector.counts[j];
                            }
                        }
                    }
                    if (sum > 0)
                    {
                        cnt++;
                    }
                }
                if (!goodIshDays.ContainsKey(dt))
                {
                    goodIshDays.Add(dt, cnt);
                }
                if (cnt == 24)
                {
                    _firstFullDate = dt;
                    break;
                }
            }
            // If no day has data at all, `FirstFullDate` keeps its `MinValue`.
            if (_firstFullDate == DateTime.MinValue)
            {
                int largest = 0;

                foreach (KeyValuePair<DateTime, int> item in goodIshDays)
                {
                    if (item.Value > largest)
                    {
                        _firstFullDate = item.Key;
                        largest = item.Value;
                    }
                }
            }
            #endregion 
        }

        /// <summary>
        /// Returns count of total vehicles for particular hour on 'wkday'
        /// </summary>
        /// <param name="starthr"></param>
        /// <param name="wkday"></param>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <returns></returns>
        public int getCntsByHr(int starthr, int wkday, DateTime startdate, DateTime enddate, out DateTime lastDateUsed)
        {
            // Unlike the other weekday queries, this takes a single hour window. The day is placed
            // at `startdate` + (`wkday` − 1) days: a Monday start with `wkday` 3 gives Wednesday.
            int cnt = 0;
            int sum = 0;
            DateTime tmpdt = new DateTime(startdate.Year, startdate.Month, startdate.Day, starthr, 0, 0);
            tmpdt = tmpdt.AddDays(wkday - 1);
            DateTime tmpint = tmpdt.AddHours(1);
            lastDateUsed = tmpdt;
            for (int i = 0; i < _rowarraylist.Count; i++)
            {
                Statsvector vector = (Statsvector)(_rowarraylist[i]);
                if (vector.includeInPctleCalc)
                {
                    bool doesMatch;
                    if (vector.isBinnedData)
                    {
                        doesMatch = (vector.gettimestamp > tmpdt && vector.gettimestamp <= tmpint);
                    }
                    else
                    {
                        doesMatch = (vector.gettimestamp >= tmpdt && vector.gettimestamp < tmpint);
                    }
                    if (doesMatch)
                    {
                        cnt++;
                        for (int j = 0; j < _binCnt; j++)
                        {
                            sum += ((Statsvector)vector).counts[j];
                        }
                    }

                    if (vector.gettimestamp > enddate)
                    {
                        break;
                    }
                    // `lastDateUsed` ends as the timestamp of the last included row at or before
                    // `enddate`, or the window start when no row is reached.
                    lastDateUsed = vector.gettimestamp;
                }
            }
            if (cnt > 0)
            {
                return sum;
            }
            // No matching row gives 0 inside the display range and -1 outside it.
            if (tmpdt >= GetDataStartDate() && tmpdt < GetDataEndDate())
            {
                return 0;
            }
            return -1;
        }

        /// <summary>
        /// Returns percentile speed for percentile, starthr,  wkday, start date, and end date
        /// </summary>
        /// <param name="pctle"></param>
        /// <param name="starthr"></param>
        /// <param name="wkday"></param>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <returns></returns>
        public override double getPercentileSpeed(int pctle, int starthr, int wkday, DateTime startdate, DateTime enddate)
        {
            // One-hour windows starting on the hour.
            return getPercentileSpeedByMinutes(pctle, starthr, 0, 60, wkday, startdate, enddate);
        }

        public double getPercentileSpeedByMinutes(int pctle, int starthr, int startMin, int intervalMins, int wkday, DateTime startdate, DateTime enddate)
        {
            // Collects the given weekday window across every week in the range into one histogram,
            // then interpolates the percentile speed the same way as the binned path of
            // `getPercentileSpeed`.
            int veh = 0;
            double sumspeed = 0;
            int currsum = 0;
            int[] hist = new int[_maxBins];
            DateTime tmpdt = new DateTime(startdate.Year, startdate.Month, startdate.Day, starthr, startMin, 0);
            while (true)
            {
                if (wkday == (int)DayOfWeek.Sunday + 7)
                {
                    if ((int)tmpdt.DayOfWeek == (int)DayOfWeek.Sunday)
                        break;
                    tmpdt = tmpdt.AddDays(1);
                }
                else
                {
                    if ((int)tmpdt.DayOfWeek == wkday)
                        break;
                    tmpdt = tmpdt.AddDays(1);
                }
            }
            
            while (true)
            {
                // Window length in minutes, so `BuildBigGrid` can ask for 15-minute windows, for
                // example.
                DateTime tmpint = tmpdt.AddMinutes(intervalMins);
                if (tmpint > enddate)
                    break;
                for (int i = 0; i < _rowarraylist.Count; i++)
                {
                    Statsvector vector = (Statsvector)(_rowarraylist[i]);
                    if (vector.includeInPctleCalc)
                    {
                        bool doesMatch;
                        if (vector.isBinnedData)
                        {
                            doesMatch = (vector.gettimestamp > tmpdt && vector.gettimestamp <= tmpint);
                        }
                        else
                        {
                            doesMatch = (vector.gettimestamp >= tmpdt && vector.gettimestamp < tmpint);
                        }
                        if (doesMatch)
                        {
                            for (int j = 0; j < _binCnt; j++)
                            {
                                hist[j] += ((Statsvector)vector).counts[j];
                                veh += ((Statsvector)vector).counts[j];
                            }
                        }

                        if (vector.gettimestamp > enddate)
                        {
                            break;
                        }
                    }
                }
                tmpdt = tmpdt.AddDays(7);
            }
            // Steps back to the last window tried, for the in-range check below.
            tmpdt = tmpdt.AddDays(-7);
            // No vehicles gives 0 inside the display range and -1 outside it.
            if (veh == 0)
            {
                if (tmpdt >= GetDataStartDate() && tmpdt < GetDataEndDate())
                {
                    return 0;
                }
                return -1;
            }
            // Example: 90% of 200 vehicles gives a target of 180.
            int cnt = (int)Math.Round(pctle * (float)veh / 100f);
            for (int i = 0; i < _binCnt; i++)
            {
                // A bin boundary landing exactly on the target returns that edge unrounded.
                if (currsum >= cnt)
                {
                    return sumspeed;
                }
                if ((currsum + hist[i]) > cnt)
                {
                    int tmpcnt = cnt - currsum;
                    if (i != 0)
                    {
                        sumspeed += ((_binarray[i] - _binarray[i - 1]) * (float)tmpcnt / hist[i]);
                    }
                    else
                    {
                        sumspeed += (_binarray[i] * (float)tmpcnt / hist[i]);
                    }
                    return Math.Round(sumspeed, 1);
                }
                else
                {
                    currsum += hist[i];
                    sumspeed = _binarray[i];
                }
            }
            // The histogram ran out before reaching the target; the user is told, and 0 is
            // returned.
            MessageBox.Show(Internationalization.StringResources.STR_LogicalException);
            return 0;
        }


        /// <summary>
        /// Builds the count histogram series between the dates
        /// </summary>
        /// <returns></returns>
        public override SeriesCollection dataAsHistogramSeries(DateTime startd, DateTime endd)
        {
            // Charts a count histogram over the row indexes nearest to the two dates. Bins run
            // from 0 up to the highest non-empty one, labeled by edge value, so empty bins below
            // the maximum still show as zero bars.
            int[] hist = new int[_maxBins];
            int sum = 0;
            SeriesCollection SC = new SeriesCollection();
            int MaxIdx = 0;
            Series S = new Series();
            S.Name = Internationalization.StringResources.STR_Counts;
            int rw = _rowarraylist.GetClosestRecordIndexByDate(startd, 0);
            // A start with no record found falls back to the first row.
            if(rw < 0)
            {
                rw = 0;
            }
            int ew = _rowarraylist.GetClosestRecordIndexByDate(endd, 0);
            if (ew < 0)
            {
                // An end with no record found falls back to the last row; the clamp below corrects
                // `Count` to `Count` − 1.
                ew = _rowarraylist.Count;
            }
            if (ew >= _rowarraylist.Count)
            {
                ew = _rowarraylist.Count - 1;
            }
            for (int i = rw; i <= ew; i++)
            {
                Statsvector vector = (Statsvector)(_rowarraylist[i]);
                if (vector.includeInPctleCalc)
                {
                    for (int j = 0; j < _binCnt; j++)
                    {
                        hist[j] += ((Statsvector)vector).counts[j];
                        sum += ((Statsvector)vector).counts[j];

                        if ((hist[j] > 0) && (j > MaxIdx))
                        {
                            MaxIdx = j;
                        }
                    }
                }
            }
            // With every bin empty `MaxIdx` stays 0, so one zero bar for bin 0 is still drawn.
            for (int i = 0; i <= MaxIdx; i++)
            {
                Element i1 = new Element();
                i1.Name = _binarray[i].ToString();
                i1.YValue = hist[i];
                i1.ShowValue = true;
                S.Elements.Add(i1);
            }
            SC.Add(S);
            return SC;
        }

        /// <summary>
        /// Returns the vehicle counts per record over time. The tooltip of each point
        /// shows the vehicle count and the average speed.
        /// </summary>
        /// <returns></returns>
        public override SeriesCollection dataAsCountScatterSeries(DateTime startd, DateTime endd)
        {
            // One point per included row in range: Y is the vehicle count, X the timestamp, and
            // the tooltip shows count and average speed.
            SeriesCollection SC = new SeriesCollection();
            Series S = new Series();
            S.Name = Internationalization.StringResources.vehCounts;    // the legend point on the top of the screen

            getBinWidth();
            int rw = _rowarraylist.GetClosestRecordIndexByDate(startd, 0);
            if (rw < 0)
            {
                rw = 0;
            }
            int ew = _rowarraylist.GetClosestRecordIndexByDate(endd, 0);
            if (ew < 0)
            {
                ew = _rowarraylist.Count;
            }
            if (ew >= _rowarraylist.Count)
            {
                ew = _rowarraylist.Count - 1;
            }
            for (int i = rw; i <= ew; i++)
            {
                Statsvector vector = (Statsvector)_rowarraylist[i];
                if (vector.includeInPctleCalc)
                {
                    double sum = 0;
                    double num = 0;                    
                    double minspeed = 500;
                    double maxspeed = 0;
                    for (int j = 0; j < _binCnt; j++)
                    {
                        if ((_binarray[j] > maxspeed) && (vector.counts[j] > 0))
                        {
                            maxspeed = _binarray[j];
                        }
                        if ((_binarray[j] < minspeed) && (vector.counts[j] > 0))
                        {
                            minspeed = _binarray[j];
                        }
                        sum += ((Statsvector)vector).counts[j] * _binarray[j];
                        num += ((Statsvector)vector).counts[j];
                    }
                    Element E = new Element();
                    E.YValue = num;
                    E.XDateTime = vector.gettimestamp;
                    string sp;
                    // The average is count-weighted over bin edge values, with one decimal; a row
                    // without vehicles shows "0".
                    if (num != 0)
                    {
                        sp = (sum / num).ToString("N1");
                    }
                    else
                    {
                        sp = "0";
                    }
                    // this bit of code adds info onto the pop up tooltip

                    E.CustomAttributes.Add(Internationalization.CodeStrings.HARD_VehicleCounts);
                    ((ListDictionary)E.CustomAttributes)[Internationalization.CodeStrings.HARD_VehicleCounts] = num.ToString();
                    // Each tooltip key is added first and then given its value through the
                    // `ListDictionary` indexer.
                    E.CustomAttributes.Add(Internationalization.CodeStrings.HARD_AvgSpeed1);
                    ((ListDictionary)E.CustomAttributes)[Internationalization.CodeStrings.HARD_AvgSpeed1] = sp;
                    S.Elements.Add(E);
                }
            }
            SC.Add(S);
            return SC;
        }

        /// <summary>
        ///  the bin width is the width of the overview histogram
        /// </summary>
        /// <returns></returns>
        public int getBinWidth()
        {
            // Width is the gap between the first two edges when more than two bins are used, e.g.
            // [5,10,15] gives 5; otherwise it defaults to 5.
            if (_binCnt > 2)
                return _binarray[1] - _binarray[0];
            return 5;
        }

        public override int GetNumRecordsBetweenDates(DateTime startd, DateTime endd)
        {
            // Counts index positions between the records nearest to each date, with one record
            // interval in seconds as the proximity. Indexes 10 and 34 give 24.
            int recnum = _rowarraylist.GetClosestRecordIndexByDate(startd, (int)getTimeIntervalMinutes() * 60);
            if (recnum < 0)
            {
                recnum = 0;
            }
            int endrec = _rowarraylist.GetClosestRecordIndexByDate(endd, (int)getTimeIntervalMinutes() * 60);
            if (endrec < 0)
            {
                // An end with no nearby record counts up to the end of the list.
                endrec = _rowarraylist.Count;
            }
            return endrec - recnum;
        }
       
        /// <summary>
        /// Builds a time view of `seconds` from the recorded rows and leaves it active; an existing
        /// view of that size is kept and not rebuilt.
        /// </summary>
        public override void rebin(int seconds)
        {
            using (Log.InfoCall())
            {
                // if we already have the view created...leave
                for (int i = 0; i < ViewsAvailable.Length; i++)
                {
                    if (ViewsAvailable[i] == seconds)
                    {
                        return;
                    }
                }
                // Always built from the recorded data, never from another derived view.
                SwitchDataView(-1);
                int tmpcnt = 0;
                ArrayList rebinned = new ArrayList();
                Statsvector vect = (Statsvector)(_rowarraylist[0]);
                rebinned.Add(new Statsvector());
                Statsvector vect2 = (Statsvector)rebinned[0];
                vect2.isBinnedData = true;
                vect2.includeInPctleCalc = true;
                DateTime oldctime = vect.gettimestamp;
                DateTime vec1time = vect.gettimestamp;
                // Each new row is stamped with the end of its interval and marked binned, so it
                // follows the (start, end] rule. With 5-minute rows from 10:00 and 900 seconds,
                // the first row collects 10:00 to 10:15.
                DateTime newctime = oldctime.AddSeconds(seconds);
                DateTime countTstamp = ((Statsvector)(_rowarraylist[_rowarraylist.Count - 1])).gettimestamp;
                vect2.setDT(newctime);
                if (_rowarraylist.Count >= 2)
                {
                    for (int i = 0; (newctime <= countTstamp) || (i < _rowarraylist.Count); )
                    {
                        // All rows up to and including the bucket end go in, but only included
                        // rows add counts.
                        while (vec1time <= newctime)
                        {
                            if (vect.includeInPctleCalc)
                            {
                                foreach (int cnt in vect.counts)
                                {
                                    // The values enumerated from `counts` act as bin indexes, so
                                    // the merged row keeps each bin separate.
                                    vect2.counts[cnt] += vect.counts[cnt];
                                }
                                tmpcnt += vect.counts.totalVeh;
                            }                        
                            i++;
                            if (i >= _rowarraylist.Count)
                            {
                                break;
                            }
                            vect = (Statsvector)(_rowarraylist[i]);
                            vec1time = vect.gettimestamp;
                        }
                        vect2 = new Statsvector();
                        rebinned.Add(vect2);
                        vect2.isBinnedData = true;
                        vect2.includeInPctleCalc = true;
                        // The next bucket end advances by `seconds` when that passes the row after
                        // the current one, or when no such row exists. Otherwise it jumps to that
                        // row's timestamp, so long data gaps do not produce runs of empty buckets.
                        if ((i + 1) < _rowarraylist.Count && newctime.AddSeconds(seconds) > ((Statsvector)_rowarraylist[(i + 1)]).gettimestamp)
                        {
                            newctime = newctime.AddSeconds(seconds);
                        }
                        else if ((i + 1) >= _rowarraylist.Count)
                        {
                            newctime = newctime.AddSeconds(seconds);
                        }
                        else
                        {
                            newctime = ((Statsvector)_rowarraylist[(i + 1)]).gettimestamp;
                        }
                        vect2.setDT(newctime);
                    }//for loop
                }
                else
                {
                    // A single recorded row is copied bin by bin into the one binned row.
                    if (vect.includeInPctleCalc)
                    {
                        for (int j = 0; j < _binCnt; j++)
                        {
                            vect2.counts[j] = vect.counts[j];
                            tmpcnt += vect.counts[j];
                        }
                    }
                }
                _rowarraylist.AddView(seconds, rebinned);
                // A failed switch is reported but the view is still stored.
                if (!_rowarraylist.SwitchView(seconds))
                {
                    MessageBox.Show(string.Format("Error. Unable to switch to rebinned view of {0} seconds", seconds));  // v4.01: typed in error...
                }
            }
        }

        /// <summary>
        /// Regroups per-speed counts into the summary bins given as upper edges, with the last bin
        /// taking everything above. Histogram index i holds speed i + 1. With edges [20,25,…],
        /// speeds 1 to 19 land in bin 0 and speeds 20 to 24 in bin 1. Binned data passes through
        /// unchanged.
        /// </summary>
        private int[] rebinbyspeed(int[] bins, int[] histogram)
        {
            if (isBinnedData)
                return histogram;            
            int[] tmp = new int[bins.Length];
            int cur = 0;
            for (int i = 0; i < histogram.Length; i++)
            {
                if ((i >= (bins[cur] - 1)) && (cur != (tmp.Length - 1)))
                {
                    cur++;
                }
                tmp[cur] += histogram[i];
            }
            return tmp;
        }

        /// <summary>
        /// Produces a marker series with one circle per non-empty bin of each included row, and an
        /// average-speed spline with optional min/max error bars. The spline is added only when the
        /// first row is binned.
        /// </summary>
        public override SeriesCollection dataAsScatterSeries(bool doGenMinMaxMarkers, DateTime startd, DateTime endd)
        {
            SeriesCollection SC = new SeriesCollection();
            Series S = new Series();
            Series S1 = new Series();
            S.Name = "Avg Speed";
            S.DefaultElement.Color = System.Drawing.Color.Blue;
            S1.Name = Internationalization.StringResources.STR_Vehicles;
            S1.Type = dotnetCHARTING.WinForms.SeriesType.Marker;  
            S1.DefaultElement.Color = System.Drawing.Color.BurlyWood;
           
            Statsvector v1 = (Statsvector)_rowarraylist[0];
            S.Type = SeriesType.Spline;
            getBinWidth();
            
            // Proximity is the record interval in minutes times 30, which is half the interval in
            // seconds: 15-minute records give 450.
            int rw = _rowarraylist.GetClosestRecordIndexByDate(startd, (int)getTimeIntervalMinutes()*30);
            if (rw < 0)
            {
                rw = 0;
            }
            int ew = _rowarraylist.GetClosestRecordIndexByDate(endd, (int)getTimeIntervalMinutes() * 30);
            if (ew < 0)
            {
                ew = _rowarraylist.Count;
            }
            if (ew >= _rowarraylist.Count)
            {
                ew = _rowarraylist.Count - 1;
            }
            for (int i = rw; i <= ew; i++)
            {
                Statsvector vector = (Statsvector)_rowarraylist[i];
                if (vector.includeInPctleCalc)
                {
                    double sum = 0;
                    double num = 0;
                    double minspeed = 500;
                    double maxspeed = 0;
                    for (int j = 0; j < _binCnt; j++)
                    {
                        if ((_binarray[j] > maxspeed) && (vector.counts[j] > 0))
                        {
                            maxspeed = _binarray[j];
                        }
                        if ((_binarray[j] < minspeed) && (vector.counts[j] > 0))
                        {
                            minspeed = _binarray[j];
                        }
                        sum += ((Statsvector)vector).counts[j] * _binarray[j];
                        num += ((Statsvector)vector).counts[j];
                        if (vector.counts[j] > 0)
                        {
                            Element E1 = new Element();
                            // Marker size grows with the log of the count, with a floor of 2: 1000
                            // vehicles give 12, 10 give 4, 3 give 1, raised to 2.
                            int markerS = (int)(4 * Math.Log10((float)(vector.counts[j])));
                            if (markerS < 2)
                            {
                                markerS = 2;
                            }
                            E1.YValue = _binarray[j];
                            E1.Marker.Size = markerS;
                            E1.Marker.Type = ElementMarkerType.Circle;
                            E1.Name = string.Empty;
                            E1.XDateTime = vector.gettimestamp;
                            S1.Elements.Add(E1);
                        }
                    }
                    Element E = new Element();
                    if (num != 0)
                    {
                        E.YValue = sum / num;
                    }
                    else
                    {
                        E.YValue = 0;
                    }
                    E.XDateTime = vector.gettimestamp;
                    E.Name = string.Empty;
                    // Wider speed intervals get larger average markers.
                    E.Marker.Size = (_binIntervals > 1) ? 5 : 2;
                    E.Marker.Type = ElementMarkerType.Circle;
                    E.XAxisTick = null;

                    // Error bars run from the lowest to the highest non-empty bin value, and only
                    // for rows that have vehicles.
                    if(doGenMinMaxMarkers)
                    {
                        if (num != 0)
                        {
                            E.ErrorHighValue = maxspeed;
                            E.ErrorLowValue = minspeed;
                        }                       
                    }

                    E.CustomAttributes.Add(Internationalization.CodeStrings.HARD_VehicleCounts);
                    ((ListDictionary)E.CustomAttributes)[Internationalization.CodeStrings.HARD_VehicleCounts] = num.ToString();
                    S.Elements.Add(E);
                }
            }
            SC.Add(S1);
            if (v1.isBinnedData)
            {
                SC.Add(S);
            }
            return SC;
        }

        /// <summary>
        /// Finds pacing speed and percentage
        /// </summary>
        /// <param name="bins"></param>
        /// <param name="histogram"></param>
        /// <param name="paceInterval"></param>
        /// <param name="pacestart"></param>
        /// <param name="pacepct"></param>
        /// <returns></returns>
        public bool findPace(int[] bins, int []histogram, int paceInterval, out int pacestart, out double pacepct)
        {
            // Finds the speed window of width `paceInterval` that holds the most vehicles. For
            // each start bin it sums the following bins whose edge stays within start + interval,
            // and the first largest window wins ties. Edges [5,10,15,20,25] with counts
            // [2,4,10,6,3] and interval 10 give start 10 and 20 of 25 vehicles, 80%.
            pacepct = 0;
            pacestart = 0;
            int[] tmp = new int[bins.Length];
            int total = 0;
            for (int i = 0; i < bins.Length; i++)
            {
                // The inner loop runs to the histogram length and reads `bins` at the same index,
                // so `bins` must be at least as long as `histogram`.
                for (int j = i; j < histogram.Length; j++)
                {
                    if (bins[j] > (bins[i] + paceInterval))
                    {
                        break;
                    }
                    tmp[i] += histogram[j];
                }
            }
            for (int i = 0; i < histogram.Length; i++)
            {
                total += histogram[i];
            }
            // An empty histogram returns false and leaves both outputs at 0.
            if (total==0)
            {
                return false;
            }
            int cur = 0;
            int loc = 0;
            for (int i = 0; i < tmp.Length; i++)
            {
                if (tmp[i] > cur)
                {
                    cur = tmp[i];
                    loc = i;
                }
            }
            pacestart = bins[loc];
            pacepct = ((double)(tmp[loc]) / (double)total) * 100.0;
            return true;
        }

        /// <summary>
        /// Get count histogram for xx minute interval
        /// </summary>
        /// <param name="starthr"></param>
        /// <param name="startingMin"></param>
        /// <param name="intervalMin"></param>
        /// <param name="startdate"></param>
        /// <param name="enddate"></param>
        /// <returns></returns>
        public int[] getCntHistogramByMinutes(int starthr, int startingMin, int intervalMin, DateTime startdate, DateTime enddate)
        {
            // Sums included rows in one (start, start + interval] window on `startdate`'s date,
            // into a fixed 200-slot array. `enddate` only stops the scan. Null means no row fell
            // in the window, which `BuildBigGrid` shows as a placeholder.
            int cnt = 0;
            int[] tmpcounts = new int[200];
            DateTime tmpdt = new DateTime(startdate.Year, startdate.Month, startdate.Day, starthr, startingMin, 0);
            DateTime tmpint = tmpdt.AddMinutes(intervalMin);
            for (int i = 0; i < _rowarraylist.Count; i++)
            {
                Statsvector vector = (Statsvector)(_rowarraylist[i]);
                if (vector.includeInPctleCalc)
                {
                    if (vector.gettimestamp > tmpdt && vector.gettimestamp <= tmpint)
                    {
                        cnt++;
                        for (int j = 0; j < _binCnt; j++)
                        {
                            tmpcounts[j] += ((Statsvector)vector).counts[j];
                        }
                    }
                    if (vector.gettimestamp > enddate)
                    {
                        break;
                    }
                }
            }
            if (cnt > 0)
            {
                return tmpcounts;
            }
            return null;
        }

        // special look here for class counts!
        public int[] getVehicleClassCntHistogramByTime(int starthr, int startingMin, int intervalMin, DateTime startdate, DateTime enddate)
        {
            // Totals included rows in one [start, start + interval) window by vehicle class into
            // three slots: classes 1 to 3 use slot class − 1, and class 0 or below goes to slot 1.
            // Null means no row matched.
            int cnt = 0;
            int[] tmpcounts = new int[3];
            DateTime tmpdt = new DateTime(startdate.Year, startdate.Month, startdate.Day, starthr, startingMin, 0);
            DateTime tmpint = tmpdt.AddMinutes(intervalMin);
            for (int i = 0; i < _rowarraylist.Count; i++)
            {
                Statsvector vector = (Statsvector)(_rowarraylist[i]);
                if (vector.includeInPctleCalc)
                {
                    if (vector.gettimestamp >= tmpdt && vector.gettimestamp < tmpint)
                    {
                        cnt++;
                        if (((int)vector.Class - 1) >= 0)
                        {
                            tmpcounts[(int)vector.Class - 1] += vector.counts.totalVeh;
                        }
                        else
                        {
                            tmpcounts[1] += vector.counts.totalVeh;
                        }
                    }
                    if (vector.gettimestamp > enddate)
                    {
                        break;
                    }
                }
            }
            if (cnt == 0)
            {
                tmpcounts = null;
            }
            return tmpcounts;
        }

        /// <summary>
        /// Sorts the rows ascending, then removes rows that follow a row with the same timestamp
        /// and direction but a different import id, so overlapping imports do not double-count. The
        /// raw targets get the same treatment, but only removed rows are counted in the result.
        /// </summary>
        public override int DeleteDuplicateRecords()
        {
            using (Log.InfoCall())
            {

                int retval = 0;
                _rowarraylist.Sort(Statsvector.sortasending());
                for (int i = 0; i < _rowarraylist.Count; i++)
                {
                    Statsvector cur = (Statsvector)_rowarraylist[i];
                    int j = i + 1;
                    while (j < _rowarraylist.Count)
                    {
                        Statsvector next = (Statsvector)_rowarraylist[j];
                        if ((cur.gettimestamp == next.gettimestamp) && 
                            (cur.m_importID != next.m_importID) && 
                            (cur.m_dir == next.m_dir))
                        {
                            _rowarraylist.RemoveAt(j);
                            retval++;
                            // After `RemoveAt` the next candidate slides into index j, so j is not
                            // advanced.
                            continue;
                        }
                        // The scan of followers stops at the first one that is not such a
                        // duplicate, including a same-timestamp row from the same import.
                        break;
                    }
                }
                _rawtgtdata.Sort(rawdata.DateComparison);
                for (int i = 0; i < _rawtgtdata.Count; i++)
                {
                    rawdata cur = _rawtgtdata[i];
                    int j = i + 1;
                    while (j < _rawtgtdata.Count)
                    {
                        rawdata next = _rawtgtdata[j];
                        if ((cur.dt.CompareTo(next.dt) == 0) && 
                            (cur.m_importID != next.m_importID) &&
                            (cur.dir == next.dir))
                        {
                            _rawtgtdata.RemoveAt(j);
                            continue; 
                        }
                        break;
                    }
                }
                return retval;
            }
        }

        /// <summary>
        /// 10-18-2017 (Demo Day) Builds the BigGrid for the project file.
        /// </summary>
        public void ExportRaw()
        {
            // Replaces `BigGrid` with the plain per-record dump.
            _bigGrid = BuildRawExport();
        }

        private BigGrid BuildRawExport()
        {
            // The header is a blank cell, then one "from, to" label per bin built from edge minus
            // width and edge; width 5 and edge 35 gives 30 and 35. Each record fills one row after
            // the header.
            BigGrid workSheet = new BigGrid(this);
            Statsvector vector;
            string retval;
            int binWidth = getBinWidth();
            workSheet.AddHeaderItem(string.Empty);
            for (int i = 0; i < _binCnt; i++)
            {
                retval = string.Format(Internationalization.StringResources.STR_SpeedToFormat, _binarray[i] - binWidth, _binarray[i]);
                workSheet.AddHeaderItem(retval);
            }
            workSheet.Allocate(_rowarraylist.Count + 1, _binCnt + 1);
            for (int i = 0; i < workSheet.Header.Count; i++)
            {
                workSheet[0, i] = workSheet.Header[i];
            }           
            for (int i = 0; i < _rowarraylist.Count; i++)
            {
                vector = (Statsvector)_rowarraylist[i];
                // Excluded rows leave their cells null, which `GridDump` prints as zeros.
                if (vector.includeInPctleCalc)
                {
                    workSheet[i + 1, 0] = vector.gettimestamp;
                    for (int j = 0; j < _binCnt; j++)
                    {
                        workSheet[i + 1, j + 1] = vector.counts[j];
                    }
                }
            }
            return workSheet;
        }
        
        /// <summary>
        ///  Called in the main form to start the import into excel process
        /// </summary>
        public void ExportReportToExcel()
        {
            // Report parts are built in this order because `BuildSummaryPage` calls
            // `GetOverSpeedPerDay`, which fills `_speederSummary` for `BuildSpeederPageInExcel`.
            // With no records nothing is built.
            if (NumberOfRecords > 0)
            {
                _summaryPage = BuildSummaryPage(Internationalization.StringResources.STR_Summary);
                if (_rawtgtdata != null && _rawtgtdata.Count > 0)
                {

                    _tallyReportData = BuildTallySheet(this.Direction == TARGET_DIRECTION.DIR_OUTGOING,
                                                GetDataStartDate(),
                                                GetDataEndDate());
                }
                _speederPage = BuildSpeederPageInExcel(false);
                _bigGrid = BuildBigGrid("sheet name", GetDataStartDate(), GetDataEndDate());
            }
        }

        /// <summary>
        /// Builds the tally sheet for printing.
        /// </summary>
        /// <param name="outdir">Outgoing direction.</param>
        /// <param name="startdt"></param>
        /// <param name="enddt"></param>
        /// <returns></returns>
        private TallyReportData BuildTallySheet(bool outdir, DateTime startdt, DateTime enddt)
        {
            // Builds the per-speed tally for one direction, covering the configured minimum speed
            // up to 50 bins above it. Counts below and above the range are folded into its end
            // bins by `rebinForForm1882`. If the tally is disabled in the configuration, null is
            // returned.
            int binWidth;
            TallyReportData minorReportData = null;
            using (Log.InfoCall())
            {
                if (!StatsAnalyzerConfig.IncludeTallyInExcelExport)
                {
                    Log.Info(Internationalization.CodeStrings.HARD_TallyNotConfigured);
                    return minorReportData;
                }
                binWidth = getBinWidth();
                int minSpeedBIN = StatsAnalyzerConfig.TallyMinSpeedBin;
                // With width 5 and a minimum of 20, the top speed is 270, the start index 20/5 − 1
                // = 3 and the end index 270/5 − 1 = 53.
                int maxSpeedBin = minSpeedBIN + 50 * binWidth;
                int startBinIndex = minSpeedBIN / binWidth - 1;
                int endBinIndex = maxSpeedBin / binWidth - 1;
                minorReportData = new TallyReportData(binWidth, startdt, enddt, minSpeedBIN, maxSpeedBin,
                                                      _dataSetUnits);
                Statsvector v = rebinForForm1882(startdt, enddt, startBinIndex, endBinIndex);
                // Rows are added from the highest bin down, each labelled with its upper speed
                // (index + 1) × width.
                for (int i = endBinIndex; i >= startBinIndex; i--)
                {
                    minorReportData.AddSpeedCount((i + 1) * binWidth, v.counts[i], outdir);
                }
                minorReportData.DoSum();
            }
            return minorReportData;

        }

        /// <summary>
        /// Builds the summary page. 
        /// </summary>
        /// <param name="sheetName"></param>
        /// <returns></returns>
        private SummaryPage BuildSummaryPage(string sheetName)
        {
            // Gathers the whole-dataset figures for the first report page. Total vehicles are
            // taken from the per-day over-limit tally, so they follow the same filters and record
            // kinds as that tally.
            SummaryPage page = new SummaryPage(this.VolumeCalculator);    // provide access to the Dly volumes, and peak and peak time intervals

            using (Log.InfoCall())
            {
                // Its count is discarded.
                CountOverSpeedLimit();// initialize over speed limit
                // average speed
                double meanSpeed = AverageSpeed;
                Dictionary<DayOfWeek, OverLimitNumbers> OverSpeed = GetOverSpeedPerDay();
                int totaltargettmp = 0;
                foreach (KeyValuePair<DayOfWeek, OverLimitNumbers> item in OverSpeed)
                {
                    totaltargettmp += item.Value.TotalVech;
                }
                // aadt
                double totalMinutes = (this.GetDataEndDate() - this.GetDataStartDate()).TotalMinutes;
                // Vehicles per day is total vehicles divided by elapsed days (minutes / 1440):
                // 3000 vehicles over 4320 minutes gives 1000.
                double aadt = totaltargettmp / (totalMinutes / 1440);

                // A failure setting the sheet name is logged and the page is still built.
                try
                {
                    page.SheetName = sheetName;
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }

                page.ProjectName = ProjectName;
                page.ProjectNotes = Request.Project.ProjectNotes;
                page.DatasetName = DataSetName;
                page.ReportGenerated = DateTime.Now;

                page.SpeedInterval = _binIntervals;
                page.Units = DataSetUnits;
                page.TimeInterval = 0;

                page.ReportFromStart = this.GetDataStartDate();
                page.ReportFromStop = this.GetDataEndDate();
                page.AverageSpeed = AverageSpeed;
                page.EightyFifthSpeed = this.getPercentileSpeed(85);
                page.EightyFifthVehicles = this.getPercentileCnt(85);
                page.MaxSpeed = this.getMaxSpeed();
                page.MaxSpeedTime = this.getMaxSpeedTime();
                page.TotalVehicles = (uint)totaltargettmp;
                page.Aadt = (int)aadt;
                page.SpeedLimit = SpeedLimit;
                page.MeanSpeed = meanSpeed;

                // per day of week speeder metrics
                page.DailyMetrics = GetOverSpeedPerDay();

                int summedVehClasses = 0;
                foreach (int i in this.ClassCounts)
                    summedVehClasses += i;
                // Class rows appear only when the target tally has counted at least one classified
                // vehicle.
                if (summedVehClasses > 0)
                {
                    page.VehicleClasses.Add(new VehicleRec() { ClassName = BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_VEH_SM });
                    page.VehicleClasses.Add(new VehicleRec() { ClassName = BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_VEH_MED });
                    page.VehicleClasses.Add(new VehicleRec() { ClassName = BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_VEH_LG });
                    page.ClassCounts = this.ClassCounts;
                }
            }
            return page;
        }

        /// <summary>
        /// Builds the speeder page. 
        /// </summary>
        /// <param name="bSecondSet"> True means create Day half, false is Night half.</param>
        /// <returns></returns>
        private SpeederPage BuildSpeederPageInExcel(bool bSecondSet)
        {
            // Builds one row per time block across the days the tally covers; blocks without data
            // become null rows. An empty tally gives an empty page.
            SpeederPage page = new SpeederPage();
            if (_speederSummary.Count > 0)
            {
                using (Log.InfoCall())
                {

                    int pageNumber = 0;
                    if (bSecondSet)
                    {
                        pageNumber = 7;
                    }
                    int start = int.MaxValue;
                    int stop = int.MinValue;
                    // Finds the lowest and highest block keys present.
                    foreach (KeyValuePair<int, OverLimitNumbers> hmm in _speederSummary)
                    {
                        if (hmm.Key < start)
                            start = hmm.Key;
                        if (hmm.Key > stop)
                            stop = hmm.Key;
                    }
                    // Each end is turned back into a time, cut to midnight of its day, and
                    // converted to a block number again.
                    DateTime dt = Utility.BlockNumberToTime(start, SummaryInterval);
                    start = Utility.TimeBlockNumber(dt.Date, SummaryInterval);
                    dt = Utility.BlockNumberToTime(stop, SummaryInterval);
                    stop = Utility.TimeBlockNumber(dt.Date, SummaryInterval);
                    // When both ends fall on the same day, the stop moves to the next day's
                    // midnight, so one full day of blocks is listed.
                    if (start == stop)
                    {
                        dt = Utility.BlockNumberToTime(stop, SummaryInterval);
                        dt = dt.Date;
                        stop = Utility.TimeBlockNumber(dt.AddDays(1), SummaryInterval);
                    }
                    List<OverLimitNumbers> vault = new List<OverLimitNumbers>();
                    for (int i = start; i < stop; i++)
                    {
                        if (_speederSummary.ContainsKey(i))
                        {
                            vault.Add(_speederSummary[i]);
                        }
                        else
                        {
                            vault.Add(null);
                        }
                    }
                    string htitle = string.Empty;
                    // The title is merged for bidirectional data, else incoming or outgoing; an
                    // unknown direction leaves it empty.
                    if (BiDirectional)
                    {
                        htitle = Internationalization.StringResources.STR_MergedBidirectional;
                    }
                    else
                    {
                        if (this.Direction == TARGET_DIRECTION.DIR_INCOMING)
                        {
                            htitle = Internationalization.StringResources.STR_IncomingDirection;
                        }
                        else if (this.Direction == TARGET_DIRECTION.DIR_OUTGOING)
                        {
                            htitle = Internationalization.StringResources.STR_OutgoingDirection;
                        }
                    }
                    page.Title = htitle;
                    page.StartingHourHeader = Internationalization.StringResources.STR_StartingHour;
                    page.CountHeader = Internationalization.StringResources.STR_Count;
                    page.AllAverageSpeedHeader = Internationalization.StringResources.STR_AverageTrafficSpeed;
                    page.ViolatorCountsHeader = Internationalization.StringResources.STR_ViolatorCounts;
                    page.ViolatorAverageSpeedHeader = Internationalization.StringResources.STR_AverageViolatorSpeed;
                    char cell1 = Convert.ToChar(pageNumber + 65);
                    char cell2 = Convert.ToChar(pageNumber + 69);
                    int row = 3;
                    int block = start;
                    foreach (OverLimitNumbers overlimit in vault)
                    {
                        // Each row is labelled with its block's start time, counting up from the
                        // first block.
                        DateTime tmp = Utility.BlockNumberToTime(block++, SummaryInterval);
                        page.AddSpeederRow(overlimit, tmp);
                        row++;
                    }
                }
            }
            return page;
        }

        /// <summary>
        /// SC3 vehicle classification histogram.  14OCT2017
        /// </summary>
        public void PerformVehicleClassBining()
        {
            // Counts the targets seen on the first full day by hour and by class. Classes 1 to 3
            // fill columns 0 to 2, and other classes are left out. `CalculateFirstFullDay` must
            // run first, or no target date matches.
            if (_rawtgtdata != null)
            {
                _vehicleClassification = new BigGrid(this);
                // one row per hour of the first full day, columns are small, medium and large vehicles
                _vehicleClassification.Allocate(24, 3);
                _vehicleClassification.Initialize(0);
                foreach (rawdata item in _rawtgtdata)
                {
                    if (item.dt.Date.Equals(_firstFullDate.Date))
                    {
                        int cnt;                        
                        int col = (int)item.vclass - 0;
                        if (col > 0 && col < 4)
                        {
                            col = col - 1;
                            cnt = (int)_vehicleClassification[item.dt.Hour, col];
                            cnt = cnt + 1;
                            _vehicleClassification[item.dt.Hour, col] = cnt;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This is the data we dump to excel: per interval speed bins, totals, 85th percentile, pace,
        /// speeders and vehicle classes, followed by a 24 hour summary on every page.
        /// </summary>
        /// <param name="sheetName"></param>
        /// <returns></returns>
        private BigGrid BuildBigGrid(string sheetName, DateTime startdt, DateTime enddt)
        {
            BigGrid workSheet;
            // When rebinning is on and the data is per-target, speeds are regrouped into the
            // configured summary bins; otherwise the native bins are used.
            bool doRebin = StatsAnalyzerConfig.ExcelReportRebinEn;
            int paceInterval = StatsAnalyzerConfig.ExcelPacelSpeedInterval;
            int[] speedBins;
            int[] daySpeedBins;
            int[] vehicleClassBins;
            int hmm;
            int pageNumber = 0;

            // `sm` is the number of minutes each report row covers.
            int sm = StatsAnalyzerConfig.ExcelSummaryInterval;      // each row represents this xxx minutes of data
            int smsec = sm * 60;

            // The start is cut to midnight so rows line up with clock hours from 00:00.
            startdt = new DateTime(startdt.Year, startdt.Month, startdt.Day);
            workSheet = new BigGrid(this);

            workSheet.Name = sheetName;
            int summaryInterval = 0;
            // Binned data cannot be split finer than its record interval. A 5-minute request on
            // 15-minute records becomes 15 minutes and flags the low resolution.
            if (isBinnedData)
            {
                summaryInterval = (int)getTimeIntervalMinutes() * 60;
            }
            if (smsec < summaryInterval)
            {
                sm = summaryInterval / 60;
                workSheet.LowRequestedResolution = true;
            }
            int cbin = StatsAnalyzerConfig.ExcelSummarySpeedBins;
            int minBin = StatsAnalyzerConfig.ExcelSummaryMinBin;
            int maxBin = StatsAnalyzerConfig.ExcelSummaryMaxBin;
            // Number of summary bins: edges from the minimum to the maximum in steps of the bin
            // size, e.g. (70 − 20)/5 + 1 = 11.
            int[] binsSummary = new int[(maxBin - minBin) / cbin + 1];
            _daySpeedsForFirstFullDay = new BigGrid(this);
            _daySpeedsForFirstFullDay.Allocate(24, binsSummary.Length);
            int orig = binsSummary.Length;
            int cur = minBin + cbin;
            if (!isBinnedData & doRebin)
            {
                // The first edge is the minimum, the middle edges step up from it, and the last is
                // forced to the maximum.
                binsSummary[0] = minBin;
                binsSummary[binsSummary.Length - 1] = maxBin;
                for (int i = 1; i < binsSummary.Length - 1; i++)
                {
                    binsSummary[i] = cur;
                    cur += cbin;
                }
            }
            else
            {
                binsSummary = _binarray;
                orig = _binCnt;
            }
            // Counts hours, despite the variable name. Three days with 15-minute rows give 4 rows
            // per hour and 3 pages, so 3×4×24 + 9 = 297 grid rows.
            int days = (int)(enddt.Subtract(startdt).TotalHours);
            int rows = 60 / sm;
            int pages = (int)Math.Ceiling((double)days / 24);
            int tmpcnt = pages * rows * 24 + pages * 3;
            // Each printed row is taken as 20 units high.
            workSheet.PageHeight = (rows * 24 + 9) * 20;    // each row is 20, rows per hour * 24 + header, summary and spacer rows
            if (!isBinnedData)
            {
                // Columns are date, time, the bins, then total, 85th percentile, pace, pace
                // percent, speeders and speeder percent at `orig` + 2 to `orig` + 7. Per-target
                // data adds three class columns.
                workSheet.Allocate(tmpcnt, orig + 11);
            }
            else
            {
                workSheet.Allocate(tmpcnt, orig + 8);
            }
            // Page labels start at 1.
            hmm = 1;
            int block = 0;
            // Each pass writes one day as a page: a header row, one row per time block, a 24-hour
            // summary row, then a blank row carrying the page label.
            do
            {
                daySpeedBins = new int[orig];
                vehicleClassBins = new int[3];
                int hr;
                int dayVehicles = 0;
                int rowVehicles = 0;
                int minBlock = 0;
                int dayLimitBinCount = 0;
                int limitBinCount = 0;
                int row = 0;
                int col = 0;
                int localHist = 0;
                int localFaster = 0;
                int totalOverSpeed = 0;

                #region colHeaders
                //col header
                workSheet[pageNumber, row++] = Internationalization.StringResources.STR_Date;
                workSheet[pageNumber, row++] = "Starting Hr:min";
                workSheet[pageNumber, row++] = "<" + binsSummary[0];
                for (int i = 1; i < orig - 1; i++)
                {
                    workSheet[pageNumber, row++] = binsSummary[i - 1] + " " + Internationalization.StringResources.STR_ToLessThan + binsSummary[i];
                }
                workSheet[pageNumber, row++] = binsSummary[orig - 2] + " " + Internationalization.StringResources.STR_ToGreaterThan + binsSummary[orig - 1];
                //end of summary
                workSheet[pageNumber, row++] = Internationalization.StringResources.STR_TotalCounts;
                workSheet[pageNumber, row++] = Internationalization.StringResources.STR_85thPctSpeed;
                workSheet[pageNumber, row++] = paceInterval + DataSetUnits + " " + Internationalization.StringResources.STR_Pace;
                workSheet[pageNumber, row++] = Internationalization.StringResources.STR_PctInPace;
                // speeder
                workSheet[pageNumber, row++] = Internationalization.StringResources.STR_NumOfSpeeders;
                workSheet[pageNumber, row++] = Internationalization.StringResources.STR_PctSpeeders;

                //vehicle class (not shown in the  Summary)
                if (!isBinnedData)
                {
                    workSheet[pageNumber, row++] = BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_VEH_SM + "  ";
                    workSheet[pageNumber, row++] = BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_VEH_MED + "  ";
                    workSheet[pageNumber, row++] = BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_VEH_LG + "  ";
                }

                #endregion

                pageNumber++;
                // `block` counts rows from the overall start, so `block` / `rows` is the number of
                // whole hours already covered.
                DateTime firstDT = startdt.AddHours(block / rows);
                hr = 0;
               
                // A page ends after 24 hours or once past the end date.
                while (hr < 24 && startdt.AddHours(block / rows) <= enddt)
                {
                    localHist = 0;
                    localFaster = 0;
                    totalOverSpeed = 0;
                    limitBinCount = 0;
                    
                    col = 0;
                    workSheet[pageNumber, col++] = startdt.AddMinutes(block * sm).ToShortDateString();
                    workSheet[pageNumber, col++] = string.Format("{0:D2}:{1:D2}", hr, minBlock * sm);
                    rowVehicles = 0;
                    // Each row's counts cover the window (start of block, start + `sm` minutes].
                    speedBins = getCntHistogramByMinutes(hr, minBlock * sm, sm, startdt.AddMinutes(block * sm), startdt.AddMinutes(block * sm + sm));
                    if (speedBins != null)
                    {
                        int pacespeed;
                        double rowPacepct;
                        // Pace is taken on the native bins, before any regrouping.
                        if (findPace(_binarray, speedBins, paceInterval, out pacespeed, out rowPacepct))
                        {
                            workSheet[pageNumber, orig+4] = pacespeed + " " + Internationalization.StringResources.STR_To + " " + (pacespeed + paceInterval).ToString();
                            workSheet[pageNumber, orig+5] = string.Format("{0:0.0}", rowPacepct);
                        }
                        // Index `SpeedLimit` − 1 holds vehicles at exactly the limit speed. The
                        // summary bin ending above the limit includes them, so they are taken off
                        // the speeder count below. With limit 25, the 25-to-30 bin includes speed
                        // 25.
                        if (SpeedLimit > 0 && !isBinnedData && doRebin)
                        {
                            limitBinCount = speedBins[SpeedLimit-1];
                            dayLimitBinCount += limitBinCount;
                        }
                    }
                    else
                    {
                        workSheet[pageNumber, orig + 4] = Internationalization.CodeStrings.HARD_Splat;
                        workSheet[pageNumber, orig + 5] = Internationalization.CodeStrings.HARD_Splat;
                        workSheet[pageNumber, orig + 6] = Internationalization.CodeStrings.HARD_Splat;
                        workSheet[pageNumber, orig + 7] = Internationalization.CodeStrings.HARD_Splat;
                    }
                    if (!isBinnedData && speedBins != null && doRebin)
                    {
                        // Regroups into the summary bins after the native-bin uses above.
                        speedBins = rebinbyspeed(binsSummary, speedBins);
                    }
                    if (!isBinnedData)
                    {
                        #region populateFullDayHistogram
                        // only the rows of the first full day fill the full day histogram
                        var d = firstDT.Day;
                        // Only the day number is compared. Every block of an hour writes the same
                        // row, so the hour's last block is what remains.
                        if (d.Equals(_firstFullDate.Day) && speedBins != null)
                        {
                            for (int l = 0; l < speedBins.Length; l++)
                            {
                                _daySpeedsForFirstFullDay[hr, l] = speedBins[l];
                            }
                        }
                        #endregion
                    }
                    for (int i = 0; i < orig; i++)
                    {
                        if (speedBins != null)
                        {
                            workSheet[pageNumber, i + 2] = speedBins[i];
                            daySpeedBins[i] += speedBins[i];
                            rowVehicles += speedBins[i];
                            localHist += speedBins[i];
                            // A bin counts as faster when its upper edge exceeds the limit.
                            if (binsSummary[i] > SpeedLimit)
                            {
                                localFaster += speedBins[i];
                                if (i > 0)
                                {
                                    totalOverSpeed += speedBins[i] * ((binsSummary[i - 1] + binsSummary[i]) / 2);
                                }
                                else
                                {
                                    totalOverSpeed += speedBins[i] * (binsSummary[i] / 2);
                                }
                            }
                        }
                        else
                        {
                            workSheet[pageNumber, i + 2] = Internationalization.CodeStrings.HARD_Splat;
                            workSheet[pageNumber, i + 3] = Internationalization.CodeStrings.HARD_Splat;
                        }
                    }
                    // The block's own weekday and window are passed, so only this one window is
                    // measured.
                    double rec85th = getPercentileSpeedByMinutes(85, hr, minBlock * sm, sm, (int)(startdt.AddMinutes(block * sm)).DayOfWeek, startdt.AddMinutes(block * sm), startdt.AddMinutes(block * sm + sm));
                    //85threshold
                    if (speedBins == null)
                    {
                        workSheet[pageNumber, orig+2] = Internationalization.CodeStrings.HARD_Splat;
                        workSheet[pageNumber, orig+3] = Internationalization.CodeStrings.HARD_Splat;
                        workSheet[pageNumber, orig+6] = Internationalization.CodeStrings.HARD_Splat;
                        workSheet[pageNumber, orig+7] = Internationalization.CodeStrings.HARD_Splat;
                    }
                    else
                    {
                        if (rec85th < 0)
                        {
                            workSheet[pageNumber, orig + 2] = rowVehicles;
                            workSheet[pageNumber, orig + 3] = 0;
                        }
                        else
                        {
                            workSheet[pageNumber, orig + 2] = rowVehicles;
                            workSheet[pageNumber, orig + 3] = string.Format("{0:0.#}", rec85th);
                        }
                        // Speeders are the faster count minus vehicles exactly at the limit: 10
                        // faster and 2 at the limit among 40 vehicles give 8 and 20.0.
                        if (localFaster - limitBinCount > 0)
                        {
                            workSheet[pageNumber, orig + 6] = localFaster - limitBinCount;
                            workSheet[pageNumber, orig + 7] = ((localFaster - limitBinCount) * 100f / rowVehicles).ToString("0.0");
                        }
                        else
                        {
                            workSheet[pageNumber, orig + 6] = Internationalization.CodeStrings.HARD_Splat;
                            workSheet[pageNumber, orig + 7] = Internationalization.CodeStrings.HARD_Splat;
                        }
                    }
                    if (!isBinnedData)
                    {
                        // Class totals use the [start, end) window of the class histogram.
                        speedBins = getVehicleClassCntHistogramByTime(hr, minBlock * sm, sm, startdt.AddMinutes(block * sm), startdt.AddMinutes(block * sm + sm));
                        if (speedBins != null)
                        {
                            int index = orig + 8;
                            for (int i = 0; i < speedBins.Length; i++)
                            {
                                workSheet[pageNumber, index] = speedBins[i].ToString();
                                vehicleClassBins[i] += speedBins[i];
                                index++;
                            }
                        }
                        else
                        {
                            int index = orig + 8;
                            for (int i = 0; i < 3; i++)
                            {
                                workSheet[pageNumber, index] = Internationalization.CodeStrings.HARD_Splat;
                                index++;
                            }
                        }
                    }                   
                    dayVehicles += rowVehicles;
                    // After `rows` blocks the hour advances and the minute block resets.
                    minBlock++;
                    if (minBlock >= rows)
                    {
                        hr++;
                        minBlock = 0;
                    }
                    block++;
                    pageNumber++;
                }//end of while
                // do summary of day... (so 24 hours are tallied here)
                workSheet[pageNumber, 0] = "24 Hr Summary";
                workSheet[pageNumber, 1] = " ";
                localHist = 0;
                localFaster = 0;
                totalOverSpeed = 0;
                for (int i = 0; i < orig; i++)
                {
                    if (daySpeedBins != null)
                    {
                        workSheet[pageNumber, i + 2] = daySpeedBins[i];
                        localHist += daySpeedBins[i];
                        if (binsSummary[i] > SpeedLimit)
                        {
                            localFaster += daySpeedBins[i];
                            if (i > 0)
                            {
                                totalOverSpeed += daySpeedBins[i] * ((binsSummary[i - 1] + binsSummary[i]) / 2);
                            }
                            else
                            {
                                totalOverSpeed += daySpeedBins[i] * (binsSummary[i] / 2);
                            }
                        }
                    }
                    else
                    {
                        workSheet[pageNumber, i + 2] = Internationalization.CodeStrings.HARD_Splat;
                    }
                }
                // The percentile covers the 24 hours ending at the current position.
                double x = getPercentileSpeed(85, startdt.AddHours(block / rows - 24), startdt.AddHours(block / rows));
                int pacestart;
                double pacepct;
                // Pace for the day comes from one 1440-minute histogram ending at the current
                // position.
                int[] l01 = getCntHistogramByMinutes(0, 0, 1440, block >= 24 ? startdt.AddHours(block / rows - 24) : startdt.AddHours(0), startdt.AddHours(block / rows));
                if (l01 != null)
                {
                    if (findPace(_binarray, l01, paceInterval, out pacestart, out pacepct))
                    {
                        workSheet[pageNumber, orig + 4] = pacestart + " " + Internationalization.StringResources.STR_To + " " + (pacestart + paceInterval).ToString();
                        workSheet[pageNumber, orig + 5] = string.Format("{0:0.0}", pacepct);
                    }
                }
                else
                {
                    workSheet[pageNumber, orig + 4] = Internationalization.CodeStrings.HARD_Splat;
                    workSheet[pageNumber, orig + 5] = Internationalization.CodeStrings.HARD_Splat;
                }
                if (daySpeedBins == null)
                {
                    workSheet[pageNumber, orig+2] = Internationalization.CodeStrings.HARD_Splat;
                    workSheet[pageNumber, orig+3] = Internationalization.CodeStrings.HARD_Splat;
                    workSheet[pageNumber, orig+4] = Internationalization.CodeStrings.HARD_Splat;
                }
                else if (x < 0)
                {
                    workSheet[pageNumber, orig+2] = dayVehicles;
                    workSheet[pageNumber, orig+3] = 0;
                    if (localFaster > 0)
                    {
                        workSheet[pageNumber, orig+6] = localFaster;
                        workSheet[pageNumber, orig+7] = (localFaster * 100f / dayVehicles).ToString("0.0");
                    }
                }
                else
                {
                    workSheet[pageNumber, orig+2] = dayVehicles;
                    workSheet[pageNumber, orig+3] = string.Format("{0:0.#}", x);
                    if (localFaster - dayLimitBinCount > 0)
                    {
                        workSheet[pageNumber, orig+6] = localFaster - dayLimitBinCount;
                        workSheet[pageNumber, orig + 7] = ((localFaster - dayLimitBinCount) * 100f / dayVehicles).ToString("0.0");
                    }
                }
                if (!isBinnedData)
                {
                    workSheet[pageNumber, orig + 8] = vehicleClassBins[0];
                    workSheet[pageNumber, orig + 9] = vehicleClassBins[1];
                    workSheet[pageNumber, orig + 10] = vehicleClassBins[2];
                }
                pageNumber++;
                // empty row
                pageNumber++;

                // fix blank rows
                for (int j = 0; j < workSheet.Cols; j++)
                {
                    workSheet[pageNumber - 1, j] = string.Empty;
                }

                workSheet[pageNumber - 1, workSheet.Cols - 1] = string.Format(Internationalization.StringResources.STR_PageFormat, hmm);
                hmm++;
            } while (startdt.AddHours(block / rows) <= enddt && pageNumber < workSheet.Rows);
            // Unused trailing rows are blanked so they export as empty cells.
            for (int i = pageNumber; i < workSheet.Rows; i++)
            {
                for (int j = 0; j < workSheet.Cols; j++)
                {
                    workSheet[i, j] = string.Empty;
                }
            }
            // Any null in the last column becomes an empty string.
            for (int i = 0; i < workSheet.Rows; i++)
            {
                if (workSheet[i, workSheet.Cols - 1] == null)
                {
                    workSheet[i, workSheet.Cols - 1] = string.Empty;
                }
            }
            return workSheet;
        }

        #endregion
        /// <summary>
        /// Swaps to a sorting of the array which is included in the view label provided.
        /// Note!  Data must be rebinned to a specific bin view before being able to switch to that view.
        /// </summary>
        /// <param name="seconds"></param>
        /// <returns></returns>
        public override bool SwitchDataView(int seconds)
        {
            // -1 selects the recorded data; any other value must be a view already built by
            // `rebin`.
            return _rowarraylist.SwitchView(seconds);
        }

        /// <summary>
        /// used to be in form1882... 
        /// </summary>
        /// <param name="startdt"></param>
        /// <param name="enddt"></param>
        /// <param name="startbin"></param>
        /// <param name="endbin"></param>
        /// <returns></returns>
        protected Statsvector rebinForForm1882(DateTime startdt, DateTime enddt, int startbin, int endbin)
        {
            using(Log.InfoCall())
            {
                // Always works on the recorded rows and puts back the caller's view before
                // returning.
                int autoview=ActiveView;
                SwitchDataView(-1);
                Statsvector tmp = new Statsvector();
                tmp.isBinnedData = true;
                int sum1 = 0, sum2 = 0;
                int x = 0;
                // `x` becomes the first row at or after the start.
                for (; x < _rowarraylist.Count; x++)
                {
                    if (((Statsvector)_rowarraylist[x]).gettimestamp >= startdt)
                    {
                        break;
                    }
                }
                int y = x;
                // `y` becomes the row exactly at the end, or the row before the first one past it,
                // or the last row.
                for (; y < _rowarraylist.Count; y++)
                {
                    Statsvector vector = (Statsvector)_rowarraylist[y];
                    if (vector.gettimestamp == enddt)
                    {
                        break;
                    }
                    if (vector.gettimestamp > enddt)
                    {
                        y--;
                        break;
                    }
                }
                if (y == _rowarraylist.Count)
                {
                    y--;
                }
                tmp.settimestamp = ((Statsvector)_rowarraylist[x]).gettimestamp.ToString();
                tmp.includeInPctleCalc = true;
                // Only included rows add to the combined histogram.
                for (int i = x; i <= y; i++)
                {
                    for (int j = 0; j < _binCnt; j++)
                    {
                        if (((Statsvector)(_rowarraylist[i])).includeInPctleCalc)
                        {
                            tmp.counts[j] += ((Statsvector)(_rowarraylist[i])).counts[j];
                        }
                    }
                }
                // Everything at or below `startbin` is folded into `startbin`, and everything at
                // or above `endbin` into `endbin`. Start bin 3 with counts 1, 2, 0 and 5 in bins 0
                // to 3 leaves 8 in bin 3.
                for (int i = 0; i < _binCnt; i++)
                {
                    if (i <= startbin)
                    {
                        sum1 += tmp.counts[i];
                        tmp.counts[i] = 0;
                    }
                    if (i >= endbin)
                    {
                        sum2 += tmp.counts[i];
                        tmp.counts[i] = 0;
                    }
                }
                // A folded total above 65535 throws instead of returning.
                if (sum1 > UInt16.MaxValue)
                {
                    throw new Exception(Internationalization.CodeStrings.HARD_LowCountGTUshortMax);
                }
                if (sum2 > UInt16.MaxValue)
                {
                    throw new Exception(Internationalization.CodeStrings.HARD_HighCountGTUshortMax);
                }
                tmp.counts[startbin] = sum1;
                tmp.counts[endbin] = sum2;
                SwitchDataView(autoview);
                return tmp;
            }
        }
        public override void clearFreeFloatingVehiclesMark()
        {
            // Every record, the first included, is marked for inclusion.
            for (int i = 0; i < _rowarraylist.Count; i++)
            {
                ((Statsvector)_rowarraylist[i]).includeInPctleCalc = true; //v5.17 optimized
            }
        }

        public override void ClearRawFilter()
        {
            // Unflags every target, including those flagged by `ArrayListWithViewsFromRawData` for
            // unchecked classes.
            for (int i = 0; i < _rawtgtdata.Count; i++)
            {
                _rawtgtdata[i].IsFiltered = false;
            }
        }

        public override statusdata[] getStatusData()
        {
            // Returns a new array, so callers cannot add to or remove from the list through it.
            return _statusdatalist.ToArray();
        }

        // Histogram data has no lanes, and its interval comes from the records' timestamps.
        public override void SetLaneFilter(List<int> lanes) => throw new NotSupportedException();
        public override void setTimeIntervalMinutes(long value) => throw new NotSupportedException();
        /// <summary>
        /// Any call to these members throws `NotSupportedException`.
        /// </summary>
        public override int[] CountsByTime(int timePeriodMinutes, DateTime startDate, DateTime stopDate) => throw new NotSupportedException();

        /// <summary>
        /// True when raw targets exist. Filtering, volumes, over-limit counts and end dates switch
        /// to their per-target paths on this test.
        /// </summary>
        public bool ApplyFilterRaw()
        {
            bool retval = false;
            if (_rawtgtdata != null && _rawtgtdata.Count > 0)
            {
                retval = true;
            }
            return retval;
        }

        /// <summary>
        /// Pairwise pass over time-ordered targets. Targets before the start or past the end are
        /// flagged, and a target within `seconds` of its predecessor is flagged. The first pair is
        /// never tested, so the second target stays. With 2 seconds, targets at :00, :01, :02 and
        /// :10 flag only :02.
        /// </summary>
        public void MarkFloatersInRaw(int seconds, DateTime startDate, DateTime endDate)
        {
            TimeSpan ts;
            for (int i = 0; i < _rawtgtdata.Count - 1; i++)
            {
                ts = _rawtgtdata[i + 1].dt - _rawtgtdata[i].dt;
                if (_rawtgtdata[i].dt < startDate)
                {
                    _rawtgtdata[i].IsFiltered = true;
                }
                else if (_rawtgtdata[i + 1].dt > endDate)
                {
                    _rawtgtdata[i + 1].IsFiltered = true;
                }
                else
                {
                    if (i > 0)
                    {
                        if (ts.TotalSeconds <= seconds)
                        {
                            _rawtgtdata[i + 1].IsFiltered = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Flags targets outside the date range and every target of class 3 or above.
        /// </summary>
        public void MarkLargeVehiclesInRaw(DateTime startDate, DateTime endDate)
        {
            for (int i = 0; i < _rawtgtdata.Count; i++)
            {
                if (_rawtgtdata[i].dt < startDate)
                {
                    _rawtgtdata[i].IsFiltered = true;
                }
                else if (_rawtgtdata[i].dt > endDate)
                {
                    _rawtgtdata[i].IsFiltered = true;
                }
                else if ((int)_rawtgtdata[i].vclass >= 3)
                {
                    //dont do LARGE or 'NA'
                    _rawtgtdata[i].IsFiltered = true;
                }
            }
        }

        /// <summary>
        /// Lets unfiltered targets through until `minCount` of them have been seen, then flags
        /// every later target. Targets already flagged do not count toward the limit.
        /// </summary>
        public void CheckRawCounts(int minCount)
        {
            int veh = 0;

            for (int i = 0; i < _rawtgtdata.Count; i++)
            {
                if (veh < minCount)
                {
                    if (!_rawtgtdata[i].IsFiltered)
                        veh++;
                }
                else
                {
                    _rawtgtdata[i].IsFiltered = true;
                }
            }
        }  

        /// <summary>
        /// Row-level counterpart of `MarkLargeVehiclesInRaw`, excluding rows outside the range and
        /// rows of class 3 or above.
        /// </summary>
        public void MarkLargeVehicles(DateTime startDt, DateTime endDt)
        {
            for(int i=0; i<_rowarraylist.Count; i++)
            {
                Statsvector v = (Statsvector)_rowarraylist[i];
                if(v.gettimestamp < startDt)
                {
                    v.includeInPctleCalc = false;
                }
                else if(v.gettimestamp > endDt)
                {
                    v.includeInPctleCalc = false;
                }
                else if ((int)v.Class >= 3)
                {
                    //dont do LARGE or 'NA'
                    v.includeInPctleCalc = false;
                }
            }
        }

        /// <summary>
        /// Keeps rows until their running total reaches `minCount`, then excludes every later row.
        /// The row that crosses the limit stays: rows of 40 with a limit of 100 keep three rows
        /// (40, 80, 120).
        /// </summary>
        public void CheckCounts(int minCount)
        {
            int veh = 0;
            for (int i = 0; i < _rowarraylist.Count; i++)
            {
                Statsvector vector = (Statsvector)_rowarraylist[i];
                if (veh < minCount)
                {
                    for (int j = 0; j < vector.counts.Length; j++)
                    {
                        veh += ((Statsvector)vector).counts[j];
                    }
                }
                else
                {
                    vector.includeInPctleCalc = false;
                }
            }
        }

        /// <summary>
        /// Rebuilds the filtered state from scratch: marks are cleared, the raw filters run, the
        /// rows are rebuilt from the raw targets, and the row filters run. After that the total is
        /// counted, the volumes recomputed and the time views rebuilt. Without an active filter,
        /// raw data is still turned into rows and totalled.
        /// </summary>
        public void DoApplyFilter(FilterDataInfo info, List<int> checkedVehicleClasses, out int totalvehicles)
        {
            // now go thru, ready for apply!
            FilterInfo = info;
            // amakes sure all are set back to true
            totalvehicles = 0;
            // Both the row marks and the raw flags are reset first, so an earlier filter never
            // carries over.
            clearFreeFloatingVehiclesMark();
            ClearRawFilter();
            if (info != null && info.Activated)
            {
                DateTime dataStart, dataEnd;
                getFilterStartEndDate(info, out dataStart, out dataEnd);
                if (ApplyFilterRaw())
                {
                    if (info.FilterFreeFloat)
                    {
                        MarkFloatersInRaw(info.FreeFloatSecs, dataStart, dataEnd);
                    }
                    if (info.FilterLargeVehicles)
                    {
                        MarkLargeVehiclesInRaw(dataStart, dataEnd);
                    }
                    if (info.MinVehicles)
                    {
                        if (info.EnStopAtMinVehicles)
                        {
                            CheckRawCounts(info.MinNumVehicles);
                        }
                    }
                    // The rows are rebuilt from the raw targets that survived, so every later row
                    // test runs on fresh rows.
                    _rowarraylist = ArrayListWithViewsFromRawData(_rawtgtdata, checkedVehicleClasses);
                }
                int v;
                if (info.FilterFreeFloat)
                {

                    v = markFloatingVehicles(info.FreeFloatSecs, dataStart, dataEnd);
                }
                else
                {
                    clearFreeFloatingVehiclesMark();
                }
                if (info.FilterLargeVehicles)
                {
                    MarkLargeVehicles(dataStart, dataEnd);
                }
                if (info.MinVehicles)
                {
                    if (info.EnStopAtMinVehicles)
                    {
                        CheckCounts(info.MinNumVehicles);
                    }
                }
                // The total is the 100th-percentile count over the filter range; -1 means no
                // included row was found.
                v = (int)Math.Round(getPercentileCnt(100, dataStart, dataEnd));
                totalvehicles = v;
            }
            else if(ApplyFilterRaw())
            {
                // With no active filter, per-target data still needs its rows built and every row
                // included.
                _rowarraylist = ArrayListWithViewsFromRawData(_rawtgtdata, checkedVehicleClasses);
                clearFreeFloatingVehiclesMark();
                totalvehicles = (int)Math.Round(getPercentileCnt(100, this.GetDataStartDate(), this.GetDataEndDate()));
            }
            // Volumes and time views are rebuilt last, after all marks are set, because both read
            // the included rows.
            BuildVolumeNumbers();
            PerformRebinViews();
        }

        public override AnalysisSet Clone()
        {
            // `MemberwiseClone` copies field references, so the copy shares the raw list, status
            // list, arrays and report objects; only the row list is cloned separately.
            HistogramAnalysisSet cpy = (HistogramAnalysisSet)this.MemberwiseClone();
            cpy._rowarraylist = this._rowarraylist.Clone();
            return cpy;
        }
    }
}
