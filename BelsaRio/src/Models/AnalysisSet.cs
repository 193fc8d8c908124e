/*
 * Holds one loaded data set for reporting, plus a container that keeps several binned views of its
 * records. AnalysisSet stores the report request, project and data set details, and speed summary
 * values, and leaves record access, percentiles, binning and charting to subclasses. From the
 * start and end dates that subclasses report, it builds and caches the weeks and months the data
 * covers, and the hour-aligned window a filter applies to. ArrayListWithViews keeps up to ten
 * record lists, each tied to a handle; indexing, enumeration and editing all act on whichever view
 * is active. Its closest-date lookups run a tolerant binary search first, then fall back to a scan
 * for the nearer neighbour.
 */
using System;
using System.Collections;
using System.Collections.Generic;

//extensions written for System

using BelsaRio.Core;


using BelsaRio;
using BelsaRio.Models.Reports;

using System.Runtime.Serialization.Formatters.Binary;

using dotnetCHARTING.WinForms;

namespace BelsaRio.Models
{
    /// <summary>
    /// Abstract base for a data set; the constructor takes the ReportRequest that later supplies
    /// the project name, and subclasses fill the protected speed fields.
    /// </summary>
    [Serializable]
    public abstract class AnalysisSet
    {

        public FilterDataInfo FilterInfo
        {
            get { return _filterDataInfo; }
            set { _filterDataInfo = value; }
        }

        /// <summary>
        /// Returns the request passed to the constructor, or on a clone the copy that Clone made.
        /// </summary>
        public ReportRequest Request
        {
            get
            {
                return gg;
            }
        }


        public int ProjectId
        {
            get { return _projectId; }
            set { _projectId = value; }
        }

        /// <summary>
        /// The name of this installation i.e. Westheimer
        /// </summary>
        public string ProjectName
        {
            // Read through the request on every call, so it follows any change to the request's
            // project.
            get { return gg.Project.Name; }
        }

        /// <summary>
        /// The name of the data set i.e. Site 1 Lane A
        /// </summary>
        public string DataSetName
        {
            get { return _dataSetName; }
            set { _dataSetName = value; }
        }

        /// <summary>
        /// The units of the data set i.e. Miles Per Hour (MPH)
        /// </summary>
        public string DataSetUnits
        {
            get { return _dataSetUnits; }
            set { _dataSetUnits = value; }
        }

        public FLASH_STORAGE_RECORD RecType
        {
            get { return _rectype; }
            set { _rectype = value; }
        }

        /// <summary>
        /// The constructor sets this to -1 until a caller or subclass assigns it.
        /// </summary>
        public int SpeedLimit
        {
            get { return _speedLimit; }
            set { _speedLimit = value; }
        }

        public double AverageSpeed
        {
            get { return _averageSpeed; }
        }

        /// <summary>
        /// MinSpeed and MaxSpeed are read-only here; they start at double.MaxValue and
        /// double.MinValue, so the first speed a subclass compares against replaces each of them.
        /// </summary>
        public double MinSpeed
        {
            get { return _minSpeed; }
        }

        public double MaxSpeed
        {
            get { return _maxSpeed; }
        }


        /// <summary>
        /// Takes the true data range, widens it to whole hours, then lets an activated filter
        /// override it. For example, a start of 08:17:42 becomes 08:00:00, an end of 14:20:05
        /// becomes 14:59:59, and an end of exactly 15:00:00 becomes 14:59:59. This reads the info
        /// argument, not the FilterInfo property.
        /// </summary>
        protected
        void getFilterStartEndDate(FilterDataInfo info, out DateTime startDate, out DateTime stopDate)
        {
            startDate = GetTrueDataStartDate();
            // Rebuilding from year, month, day and hour drops the minutes, seconds and
            // milliseconds.
            startDate = new DateTime(startDate.Year, startDate.Month, startDate.Day, startDate.Hour, 0, 0);
            stopDate = GetTrueDataEndDate();
            if (stopDate.Minute != 0 || stopDate.Second != 0 )
            {
                stopDate = new DateTime(stopDate.Year, stopDate.Month, stopDate.Day, stopDate.Hour, 59, 59);
            }
            else if (stopDate.Minute == 0 && stopDate.Second == 0)
            {
                // An end that falls on the hour is pulled back one second, so the window stops at
                // the last second of the previous hour.
                stopDate = stopDate.AddSeconds(-1);
            }

            // A null or inactive filter leaves the hour-aligned data range unchanged.
            if ((null != info) && info.Activated)
            {
                if (!info.StartFromSelectedData) startDate = info.StartDate;
                // The stop time is counted from startDate after any override, so it is the
                // filter's StartDate plus StopAfterHours when both options are set.
                if (info.StopAfter) stopDate = startDate.AddHours(info.StopAfterHours);
            }
        }

        public abstract DateTime FirstFullDate { get; }
 
        public abstract int NumberOfRecords { get; }

        public abstract bool isBinnedData { get; }
        public abstract int ActiveView { get; set; }
        public abstract int[] ViewsAvailable { get; }
        public abstract bool SwitchDataView(int seconds);
       
        public abstract int NumVehicles { get; }


        public abstract string DataLocation { get; }

        [Obsolete()]
        public abstract string ParsedFilename { get; }        

        public abstract DateTime GetDataStartDate();

        public abstract DateTime GetDataEndDate();

        public abstract DateTime GetTrueDataStartDate();
        public abstract DateTime GetTrueDataEndDate();


        public abstract DateTime GetClosestRecordDateByDate(DateTime dt, int proxmitySec);

        /// <summary>
        /// Returns the Monday date of every week from the data start to the data end. The result is
        /// cached in _coveredWeeks, and reset forces it to be rebuilt. For example, with a start on
        /// Wednesday the 10th at 09:00 and an end on Tuesday the 23rd, the result is the 8th, 15th
        /// and 22nd.
        /// </summary>
        public List<DateTime> GetCoveredWeeks(bool reset = false)
        {
            List<DateTime> weeks = new List<DateTime>();

            // With no records, the method returns a new empty list and the cache is left as it
            // was.
            if (NumberOfRecords > 0)
            {
                if (this._coveredWeeks == null || reset)
                {   //only need to calc if c coveredWeeks is null.
                    weeks = new List<DateTime>();
                    DateTime stop = GetDataEndDate();

                    // The time of day from the start date is kept in d, so the final week is
                    // included only while that time still falls on or before stop.
                    for (DateTime d = GetDataStartDate(); d <= stop; d = d.AddDays(7))
                    {
                        //unchanged week start
                        if(d.DayOfWeek == DayOfWeek.Monday)
                        {
                            weeks.Add(d.Date);
                            continue;
                        }

                        // Walking d back to a Monday also moves the loop variable, so every later
                        // 7-day step lands on a Monday and takes the branch above.
                        d = d.Subtract(new TimeSpan(24, 0, 0));
                        while (d.DayOfWeek != DayOfWeek.Monday)
                            d = d.Subtract(new TimeSpan(24, 0, 0));

                        weeks.Add(d.Date);
                    }

                    //a project / dataset may run only a few days of time and span no weeks
                    //in that case the coveredweeks collection 
                    //will be empty and we want some indication to the user
                    //in that case lets just return the start date
                    if (weeks.Count == 0)
                        weeks.Add(GetDataStartDate());

                    // Callers receive the cached list itself, so changing it changes what later
                    // calls return until reset is passed.
                    _coveredWeeks = weeks;
                }
                else
                {
                    weeks = _coveredWeeks;
                }
            }
            return weeks;
        }

        /// <summary>
        /// Returns the month name and date of the data start, followed by the first of every later
        /// month up to the data end. The result is cached in _coveredMonths. For example, a start
        /// on 17 March and an end on 2 May give March with 17 March, April with 1 April, and May
        /// with 1 May. Names come from the "MMMM" format in the current culture.
        /// </summary>
        public List<ItemObject> GetCoveredMonths(bool reset = false)
        {
            List<ItemObject> months = new List<ItemObject>();

            if (NumberOfRecords > 0)
            {
                if (this._coveredMonths == null || reset)
                {   //only need to calc if c coveredMonths is null.
                    DateTime startd = GetDataStartDate();
                    DateTime stopd = GetDataEndDate();

                    months = new List<ItemObject>();
                    //add the starting month regardless if it is the 1st or not
                    months.Add(new ItemObject(startd.ToString("MMMM"), startd.Date));

                    //let check the rest of month and add if not already added.
                    DateTime t = new DateTime(startd.Year, startd.Month, 1);
                    // Stepping starts from the first of the start month, so every entry after the
                    // first falls on the 1st.
                    DateTime d = t.AddMonths(1);

                    // A month is added only when its 1st is on or before the end date, so a month
                    // the data reaches after its 1st is still listed.
                    while (d > startd && d <= stopd)
                    {
                        months.Add(new ItemObject(d.ToString("MMMM"), d.Date));
                        d = d.AddMonths(1);
                    }

                    // As with the weeks, the cached list is the one handed to callers.
                    _coveredMonths = months;
                }
                else
                {
                    months = _coveredMonths;
                }
            }
            return months;
        }

        public abstract float getPercentileCnt(int pctle);
        public abstract float getPercentileCnt(int pctle, DateTime startdate, DateTime enddate);

        public abstract double getPercentileSpeed(int pctle, DateTime startdate, DateTime enddate);
        public abstract double getPercentileSpeed(int pctle, int starthr, int wkday, DateTime startdate, DateTime enddate);

        public abstract long getTimeIntervalMinutes();
        public abstract void setTimeIntervalMinutes(long value);


        public abstract int GetNumRecordsBetweenDates(DateTime startd, DateTime endd);

        /// <summary>
        /// Clears any floating vehicle marks on any RAW view
        /// Reinits the vehicle speed, if rebinning is going to occur it occurs on raw view
        /// after floating vehicle marks are flushed.
        /// </summary>
        public abstract void clearFreeFloatingAndReinitAllViews();
        public abstract void ClearRawFilter();

        /// <summary>
        /// If there is a RAW view already  - take it, and mark raw records as free floating
        /// if they have a speed under the seconds threshold. Then reinit all the views
        /// to strip afterdata of inconsisent float vehicles.
        /// </summary>
        /// <param name="secs"></param>
        public abstract void markFreeFloatingAndReinitAllViews(int secs);

        public abstract void clearFreeFloatingVehiclesMark();

        public abstract int markFloatingVehicles(int secs, DateTime startdt, DateTime enddt );
        public abstract void rebin(int seconds);
        public abstract dotnetCHARTING.WinForms.SeriesCollection dataAsScatterSeries(bool doGenMinMaxMarkers, DateTime startd, DateTime endd);
        public abstract dotnetCHARTING.WinForms.SeriesCollection dataAsHistogramSeries(DateTime startd, DateTime endd);
        public abstract dotnetCHARTING.WinForms.SeriesCollection dataAsCountScatterSeries(DateTime startd, DateTime endd);
        public abstract void SetLaneFilter(List<int> lanes);
        public abstract int DeleteDuplicateRecords();

        //for all the lanes in this project 
        public abstract int[] CountsByTime(int timePeriodMinutes, DateTime startDate, DateTime stopDate);

        public abstract statusdata[] getStatusData();

        /// <summary>
        /// Empty strings, a -1 limit and the extreme min/max values mark the fields as not yet
        /// filled; the null caches make the first GetCoveredWeeks and GetCoveredMonths calls
        /// compute.
        /// </summary>
        public AnalysisSet(ReportRequest request)
        {
            gg = request;
            this._dataSetName = string.Empty;
            this._dataSetUnits = string.Empty;
            this._speedLimit = -1;
            this._averageSpeed = 0;
            this._minSpeed = double.MaxValue;
            this._maxSpeed = double.MinValue;

            this._coveredWeeks = null;
            this._coveredMonths = null;
        }

        /// <summary>
        /// MemberwiseClone shares every reference field, including the filter info and the cached
        /// week and month lists; only the request is replaced with its own Clone. The method is
        /// virtual so subclasses can copy their own data.
        /// </summary>
        public virtual AnalysisSet Clone()
        {
            AnalysisSet cloned = (AnalysisSet)this.MemberwiseClone();
            cloned.gg = this.gg.Clone();
            return cloned;
        }

        protected ReportRequest gg;

        protected int _projectId;

        protected string _dataSetName;
        protected string _dataSetUnits;
        FLASH_STORAGE_RECORD _rectype;

        protected int _speedLimit;
        protected double _averageSpeed;
        protected double _minSpeed;
        protected double _maxSpeed;

        FilterDataInfo _filterDataInfo;

        /// <summary>
        /// Caches for GetCoveredWeeks and GetCoveredMonths; null means not yet computed.
        /// </summary>
        List<DateTime> _coveredWeeks;
        List<ItemObject> _coveredMonths;

    }

    /// <summary>
    /// Slot i of _rowarraylist holds the records of the view whose handle is at index i of
    /// _rebinsavailable, so the two must always be changed together. The array length limits it to
    /// ten views.
    /// </summary>
    [Serializable]
    public class ArrayListWithViews //need key/value pairs for our views
    {
        /// <summary>
        /// Index into both lists, not a handle; 0 selects the first view, which the constructors
        /// create with handle -1.
        /// </summary>
        private int _activeview;
        private ArrayList[] _rowarraylist = new ArrayList[10];
        private ArrayList _rebinsavailable = new ArrayList();

        public ArrayListWithViews()
        {
            _rowarraylist[_rebinsavailable.Count] = new ArrayList();
            _rebinsavailable.Add(-1);
        }

        /// <summary>
        /// n is only the initial capacity of the first view's list.
        /// </summary>
        public
        ArrayListWithViews(int n)
        {
            _rowarraylist[_rebinsavailable.Count] = new ArrayList(n);
            _rebinsavailable.Add(-1);
        }


        /// <summary>
        /// ArrayList.Contains compares with Equals, so a boxed int handle matches a stored handle
        /// of the same value.
        /// </summary>
        public bool IsViewAvail(object handle)
        {
            return _rebinsavailable.Contains( handle);
        }

        public int activeView
        {
            // Returns the handle of the active view, not its slot index.
            get { return (int)_rebinsavailable[_activeview]; }
        }


        public int[] viewsAvailable
        {
            get
            {
                // ToArray(typeof(int)) needs every handle to be an int; any other handle type
                // makes it throw.
                return (int[])_rebinsavailable.ToArray(typeof(int));
            }
        }


        /// <summary>
        /// Needs a non-empty active view sorted by timestamp. Dates outside the view are clamped to
        /// its first or last record. Otherwise it returns a record within searchSecs before dt, or
        /// else the nearer of the two records around dt. For example, with neighbours at 10:00:00
        /// and 10:00:30 and dt at 10:00:20, the gaps are 20 s and 10 s, so the later record wins;
        /// equal gaps return the earlier one.
        /// </summary>
        public DateTime GetClosestRecordDateByDate(DateTime dt, int searchSecs)
        {
            DateTime start = ((Statsvector)_rowarraylist[_activeview][0]).gettimestamp;
            int cnt = _rowarraylist[_activeview].Count;
            DateTime end = ((Statsvector)_rowarraylist[_activeview][cnt - 1]).gettimestamp;

            if (dt < start)
            {
                return start;
            }
            else if (dt > end)
            {
                return end;
            }

            // ArrayList.BinarySearch passes each stored record as x and dt as y, which is the
            // order searchhelper casts them in.
            int pos = _rowarraylist[_activeview].BinarySearch(dt, new ArrayListWithViews.searchhelper(searchSecs));

            if (pos >= 0)
            {
                return ((Statsvector)_rowarraylist[_activeview][pos]).gettimestamp;
            }

            //coundnt find so lets 
            for (int i = 0; i < cnt - 1; i++)
            {
                DateTime l = ((Statsvector)_rowarraylist[_activeview][i]).gettimestamp;
                DateTime r = ((Statsvector)_rowarraylist[_activeview][i + 1]).gettimestamp;

                if (l < dt && dt <= r)
                {
                    if ((dt - l).TotalSeconds > (r - dt).TotalSeconds)
                        return r;
                    else
                        return l;
                }

            }

            // Reached only when neither the search nor the scan finds a match; it shows a message
            // box and returns the first timestamp.
            System.Windows.Forms.MessageBox.Show(StatsAnalyzer.Internationalization.StringResources.STR_GetClosestDateByDate + dt);
            return ((Statsvector)_rowarraylist[_activeview][0]).gettimestamp;

        }

        /// <summary>
        /// Same search as GetClosestRecordDateByDate, but returns a position. A date past the last
        /// record gives cnt, one past the final index, while a date before the first gives 0, and
        /// so does the fallback.
        /// </summary>
        public int GetClosestRecordIndexByDate(DateTime dt, int searchSecs)
        {
            DateTime start = ((Statsvector)_rowarraylist[_activeview][0]).gettimestamp;
            int cnt = _rowarraylist[_activeview].Count;
            DateTime end = ((Statsvector)_rowarraylist[_activeview][cnt - 1]).gettimestamp;

            if (dt < start)
            {
                return 0;
            }
            else if (dt > end)
            {
                return cnt;
            }

            int pos = _rowarraylist[_activeview].BinarySearch(dt, new ArrayListWithViews.searchhelper(searchSecs));

            if (pos >= 0)
            {
                return pos;
            }

            //coundnt find so lets 
            for (int i = 0; i < cnt - 1; i++)
            {
                DateTime l = ((Statsvector)_rowarraylist[_activeview][i]).gettimestamp;
                DateTime r = ((Statsvector)_rowarraylist[_activeview][i + 1]).gettimestamp;

                if (l < dt && dt <= r)
                {
                    if ((dt - l).TotalSeconds > (r - dt).TotalSeconds)
                        return i + 1;
                    else
                        return i;
                }
            }
            System.Windows.Forms.MessageBox.Show(StatsAnalyzer.Internationalization.StringResources.STR_GetClosestIndexByDate + dt);
            return 0;
        }

        /// <summary>
        /// Orders records against a date, treating a record as equal when its timestamp is before
        /// the date by less than withinsecs. With withinsecs 5, a record at 10:00:00 matches
        /// 10:00:03 but not 10:00:05. Records after the date get no tolerance, and zero or negative
        /// values match only exact timestamps.
        /// </summary>
        class searchhelper : System.Collections.IComparer
        {
            int withinsecs;
            public searchhelper(int fudge)
            {
                withinsecs = fudge;
            }
            int System.Collections.IComparer.Compare(object x, object y)
            {
                DateTime d = (DateTime)y;
                Statsvector svx = (Statsvector)x;

                if (svx.gettimestamp < d)
                {
                    if (svx.gettimestamp.AddSeconds(withinsecs) > d)
                        return 0;
                }

                if (((Statsvector)x).gettimestamp < d)
                {
                    return -1;
                }
                else if (((Statsvector)x).gettimestamp > d)
                {
                    return 1;
                }
                return 0;
            }
        }

        /// <summary>
        /// An unknown handle returns false and leaves the active view unchanged.
        /// </summary>
        public bool SwitchView(object handle)
        {
            if (_rebinsavailable.Contains(handle))
            {
                _activeview = _rebinsavailable.IndexOf(handle);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Removes the handle and shifts the later slots down one place so slots stay aligned with
        /// handles, then clears the freed last slot. If the deleted view was active, the same index
        /// now points at the view that followed it.
        /// </summary>
        public bool DeleteView(object handle)
        {
            using (HRLog.Log.InfoCall())
            {
                if (_rebinsavailable.Contains(handle))
                {
                    int actual = _rebinsavailable.IndexOf(handle);
                    _rebinsavailable.Remove(handle);
                    // Array.Copy handles the overlapping source and destination within one array
                    // correctly.
                    Array.Copy(_rowarraylist, actual + 1, _rowarraylist, actual, _rowarraylist.Length - actual - 1);
                    _rowarraylist[_rowarraylist.Length - 1] = null;
                    if (_activeview > actual) _activeview--;
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// Views can be re-binned so we track them with handles
        /// This method takes a newly created ArrayList with Statsvector objects
        /// Assigns it to the "next empty handle"
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="newarrlist"></param>
        /// <returns></returns>
        public int AddView(object handle, ArrayList newarrlist)
        {
            using (HRLog.Log.InfoCall())
            {
                HRLog.Log.Info(string.Format(StatsAnalyzer.Internationalization.CodeStrings.HARD_ViewHasEntriesFormat, newarrlist.Count));

                _rowarraylist[_rebinsavailable.Count] = newarrlist;
                _rebinsavailable.Add(handle);

                return _rebinsavailable.Count;
            }
        }

        /// <summary>
        /// Add and the members below all act only on the active view; Add returns the index that
        /// ArrayList.Add assigns.
        /// </summary>
        public int Add(object obj)
        {
            return _rowarraylist[_activeview].Add(obj);
        }

        public void Sort(IComparer cmp)
        {
            _rowarraylist[_activeview].Sort(cmp);
        }

        public void RemoveAt(int indx)
        {
            _rowarraylist[_activeview].RemoveAt(indx);
        }

        public IEnumerator GetEnumerator()
        {
            return _rowarraylist[_activeview].GetEnumerator();
        }

        public void RemoveRange(int indx, int cnt)
        {
            _rowarraylist[_activeview].RemoveRange(indx, cnt);
        }
        /// <summary>
        /// Trim the settings in the current view
        /// </summary>
        public void TrimToSize()
        {
            _rowarraylist[_activeview].TrimToSize();
        }

        /// <summary>
        /// The index is a position in the active view, so the same index can refer to a different
        /// record after SwitchView.
        /// </summary>
        public object this[int indx]
        {
            get
            {
                return _rowarraylist[_activeview][indx];
            }
            set
            {
                _rowarraylist[_activeview][indx] = value;
            }
        }

        public int Count
        {
            get { return _rowarraylist[_activeview].Count; }
        }

        /// <summary>
        /// The clone gets its own slot array and handle list but shares the record lists, so
        /// editing a view's records through either object changes both; adding or deleting views
        /// does not.
        /// </summary>
        public ArrayListWithViews Clone()
        {

            ArrayListWithViews cloned = (ArrayListWithViews)this.MemberwiseClone();
            cloned._rowarraylist = (ArrayList[])this._rowarraylist.Clone();
            cloned._rebinsavailable = (ArrayList)this._rebinsavailable.Clone();

            return cloned;
        }

    }

}
