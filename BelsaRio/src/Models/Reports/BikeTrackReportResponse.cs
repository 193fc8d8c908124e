/*
 * Builds two SummaryPage objects, one from the inbound daily volumes and one from the outbound,
 * and stamps both with the same request's project name, project notes and dataset name. The
 * request is stored and exposed unchanged.
 */
using System;
using BelsaRio.StatsAnalyzer.Internationalization;

using BelsaRio.Models.Configuration;

namespace BelsaRio.Models.Reports
{
  /// <summary>
  /// Represents a class containing everything necessary to display a summary report.
  /// </summary>
  [Serializable]
  public class BikeTrackReportResponse
  {
    private BikeTrackReportRequest _request;
    private SummaryPage _summaryPageInc;
    private SummaryPage _summaryPageOut;
    
    public BikeTrackReportRequest Request
    {
      get { return _request; }
    }

    public SummaryPage SummaryPageInbound
    {
      get { return _summaryPageInc; }
    }

    public SummaryPage SummaryPageOutbound
    {
      get { return _summaryPageOut; }
    }

    /// <summary>
    /// ctor
    /// </summary>
    public BikeTrackReportResponse(BikeTrackReportRequest request, DailyVolumes dailyVolumesInbound, DailyVolumes dailyVolumesOutbound)
    {
      _request = request;
      _summaryPageInc = new SummaryPage(dailyVolumesInbound);
      
      _summaryPageInc.ProjectName = _request.ProjectName;
      // Notes are read through request.Project, while the name comes from the request itself.
      _summaryPageInc.ProjectNotes = _request.Project.ProjectNotes;
      _summaryPageInc.DatasetName = _request.DataSetName;
      // Each page reads DateTime.Now on its own, so the inbound and outbound timestamps can differ
      // by the time spent building the second page.
      _summaryPageInc.ReportGenerated = DateTime.Now;

      _summaryPageOut = new SummaryPage(dailyVolumesOutbound);

      _summaryPageOut.ProjectName = _request.ProjectName;
      _summaryPageOut.ProjectNotes = _request.Project.ProjectNotes;
      _summaryPageOut.DatasetName = _request.DataSetName;
      _summaryPageOut.ReportGenerated = DateTime.Now;

    }
    
  }
}
