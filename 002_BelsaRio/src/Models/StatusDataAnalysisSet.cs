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
    public DateTime dt;
    public float volts;
    public int mAh;
    public float degC;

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
      return 0;
    }

    public override statusdata[] getStatusData() {
      return _statusdatalist.ToArray();
    }

    /// <summary>
    /// Assumes the list is already sorted by time; an empty or null list yields the current time.
    /// </summary>
    public override DateTime GetDataStartDate() {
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
  }
}
