using BelsaRio.Models.Reports;

namespace BelsaRio.StatsAnalyzer.Components
{
    /// <summary>
    /// A project view that says which report and status data the user has picked.
    /// </summary>
    public interface IDisplayProjectDetails
    {
        ReportRequestInfo GetRequestInfo();
        ReportRequestInfo GetStatusRequestInfo();
    }
}
