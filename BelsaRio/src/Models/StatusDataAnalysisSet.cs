/*
 * Holds timestamped battery and temperature readings and serves them through the AnalysisSet
 * contract. StatusDataAnalysisSet keeps one list, created empty on construction and replaceable
 * through StatusDataList. Record counts, date-range queries and array export all read that list.
 * Start and end dates come from its first and last elements, so the list must be in ascending time
 * order, which sorting with DateComparison or the default comparer gives. Vehicle, lane, speed and
 * binning members of the base contract throw NotSupportedException, so status sets cannot go down
 * those paths.
 */
using System;
using dotnetCHARTING.WinForms;
using BelsaRio.StatsAnalyzer.Internationalization;
using System.Collections.Generic;
using System.Windows.Forms;
using BelsaRio.Models.Reports;
namespace BelsaRio.Models {
  /// <summary>
  /// One battery and temperature reading; it sorts by its timestamp.
  /// </summary>
  [Serializable]
  public class statusdata : IComparable<statusdata> {
    /// <summary>
    /// The timestamp is the only field used for ordering; volts, mAh and degC play no part in
    /// comparisons.
    /// </summary>
    public DateTime dt;
    public float volts;
    public int mAh;
    public float degC;

    /// <summary>
    /// Gives the same ascending-by-time order as CompareTo, in a form that can be passed directly
    /// to List.Sort.
    /// </summary>
    public static Comparison<statusdata> DateComparison = delegate(statusdata p1, statusdata p2) {
      return p1.dt.CompareTo(p2.dt);
    };

    public statusdata() {
    }

    #region IComparable<statusdata> Members

    public int CompareTo(statusdata other) {
      return dt.CompareTo(other.dt);
    }

    #endregion
  }

  /// <summary>
  /// Analysis set of status readings only, so there is nothing to de-duplicate.
  /// </summary>
  [Serializable]
  public class StatusDataAnalysisSet : AnalysisSet {
    private List<statusdata> _statusdatalist;

    /// <summary>
    /// Returns 0 rather than throwing when the list has been replaced with null through the
    /// StatusDataList setter.
    /// </summary>
    public override int NumberOfRecords {
      get {
        int cnt = 0;
        if (_statusdatalist != null) {
          cnt = _statusdatalist.Count;
        }
        return cnt;
      }
    }

    public List<statusdata> StatusDataList {
      get {
        return _statusdatalist;
      }
      set {
        // Stores the caller's list reference as is, without copying or sorting it, so later
        // changes the caller makes to it show up here.
        _statusdatalist = value;
      }
    }

    #region ctor

    public StatusDataAnalysisSet(ReportRequest request)
      : base(request) {
      _statusdatalist = new List<statusdata>();
    }
    #endregion

    public override int DeleteDuplicateRecords() {
      // Reports zero records removed and leaves the list unchanged.
      return 0;
    }

    public override statusdata[] getStatusData() {
      // ToArray builds a new array, but statusdata is a class, so the array holds the same reading
      // objects as the list.
      return _statusdatalist.ToArray();
    }

    /// <summary>
    /// Assumes the list is already sorted by time; an empty or null list yields the current time.
    /// </summary>
    public override DateTime GetDataStartDate() {
      // Falls back to the local current time, so an empty set reports a zero-length range at the
      // moment of the call.
      System.DateTime dt = DateTime.Now;
      if (_statusdatalist != null && _statusdatalist.Count > 0) {
        dt = _statusdatalist[0].dt;
      }
      return dt;
    }

    /// <summary>
    /// The last element is taken as the end, so the list must be in ascending time order.
    /// </summary>
    public override DateTime GetDataEndDate() {
      System.DateTime dt = DateTime.Now;
      if (_statusdatalist != null && _statusdatalist.Count > 0) {
        dt = _statusdatalist[_statusdatalist.Count - 1].dt;
      }
      return dt;
    }

    public override DateTime GetTrueDataStartDate() => GetDataStartDate();
    public override DateTime GetTrueDataEndDate() => GetDataEndDate();
    /// <summary>
    /// Both bounds are exclusive. For readings at 10:00, 10:05 and 10:10 with startd 10:00 and endd
    /// 10:10, only 10:05 counts, giving 1. Unlike the start and end dates, this count scans the
    /// whole list and does not depend on its order.
    /// </summary>
    public override int GetNumRecordsBetweenDates(DateTime startd, DateTime endd) => _statusdatalist.FindAll(s => s.dt > startd && s.dt < endd).Count;
    public override string DataLocation => string.Empty;
    public override string ParsedFilename => string.Empty;
    public override void ClearRawFilter() { }
    public override void clearFreeFloatingVehiclesMark() { }

    // Status readings hold no vehicles, lanes or speeds.
    public override int ActiveView { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
    public override DateTime FirstFullDate => throw new NotSupportedException();
    public override bool isBinnedData => throw new NotSupportedException();
    public override int[] ViewsAvailable => throw new NotSupportedException();
    public override int NumVehicles => throw new NotSupportedException();
    public override bool SwitchDataView(int seconds) => throw new NotSupportedException();
    public override DateTime GetClosestRecordDateByDate(DateTime dt, int proxmitySec) => throw new NotSupportedException();
    public override float getPercentileCnt(int pctle) => throw new NotSupportedException();
    public override float getPercentileCnt(int pctle, DateTime startdate, DateTime enddate) => throw new NotSupportedException();
    public override double getPercentileSpeed(int pctle, DateTime startdate, DateTime enddate) => throw new NotSupportedException();
    public override double getPercentileSpeed(int pctle, int starthr, int wkday, DateTime startdate, DateTime enddate) => throw new NotSupportedException();
    public override long getTimeIntervalMinutes() => throw new NotSupportedException();
    public override void setTimeIntervalMinutes(long value) => throw new NotSupportedException();
    public override void clearFreeFloatingAndReinitAllViews() => throw new NotSupportedException();
    public override void markFreeFloatingAndReinitAllViews(int secs) => throw new NotSupportedException();
    public override int markFloatingVehicles(int secs, DateTime startdt, DateTime enddt) => throw new NotSupportedException();
    public override void rebin(int seconds) => throw new NotSupportedException();
    public override SeriesCollection dataAsScatterSeries(bool doGenMinMaxMarkers, DateTime startd, DateTime endd) => throw new NotSupportedException();
    public override SeriesCollection dataAsHistogramSeries(DateTime startd, DateTime endd) => throw new NotSupportedException();
    public override SeriesCollection dataAsCountScatterSeries(DateTime startd, DateTime endd) => throw new NotSupportedException();
    public override void SetLaneFilter(List<int> lanes) => throw new NotSupportedException();
    public override int[] CountsByTime(int timePeriodMinutes, DateTime startDate, DateTime stopDate) => throw new NotSupportedException();
  }
}
