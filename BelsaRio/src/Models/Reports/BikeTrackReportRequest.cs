/*
 * Extends LaneReportRequest with separate inbound and outbound analysis sets and flags that pick
 * the analyses and charts to produce. The constructor clears all five boolean flags to false.
 * DirectionsToAnalyze is not set there, so it keeps the enum's default value.
 */
using System;
using BelsaRio.Models.Configuration;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.Models.Reports
{
  /// <summary>
  /// Summary of Vehicle Data by day (spot counts and totals by lane)
  /// </summary>
  [Serializable]
  public class BikeTrackReportRequest:LaneReportRequest
  {
    private BikeTrackAnalysisSet _outboundAnalysisSet;
    private BikeTrackAnalysisSet _inboundAnalysisSet;
    
    public BikeTrackAnalysisSet OutboundAnalysisSet
    {
      get { return _outboundAnalysisSet; }
      set { _outboundAnalysisSet = value; }
    }

    public BikeTrackAnalysisSet InboundAnalysisSet
    {
      get { return _inboundAnalysisSet; }
      set { _inboundAnalysisSet = value; }
    }

    public int TotalRecords
    {
      get
      {
        // Each direction counts only if its set is assigned. For example, 120 inbound records and
        // no outbound set gives 120, and neither set gives 0.
        int cnt = 0;
        if (InboundAnalysisSet != null) { cnt += InboundAnalysisSet.NumberOfRecords; }
        if (OutboundAnalysisSet != null) { cnt += OutboundAnalysisSet.NumberOfRecords; }
        return cnt;
      }
    }

    public BikeTrackDir DirectionsToAnalyze { get; set; }
    public bool DoAnalysis { get; set; }
    public bool ChartPercentileSpeed { get; set; }
    public bool VehicleVolumes { get; set; }
    public bool ChartLaneHistogram { get; set; }
    public bool ChartLaneScatter { get; set; }

    public BikeTrackReportRequest(ProjectModel project):base(project)
    {
      this.DoAnalysis = false;
      this.ChartPercentileSpeed = false;
      this.VehicleVolumes = false;
      this.ChartLaneHistogram = false;
      this.ChartLaneScatter = false;
      
    }
  }
}
