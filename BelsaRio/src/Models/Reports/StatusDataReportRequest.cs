/*
 * Request for a status-data report. It adds an analysis set, which starts null, to the common
 * ReportRequest fields. ReportRequest also has a StatusDataReportRequest property, so an instance
 * of this class can travel inside another request.
 */
using System;

using BelsaRio.Models.Configuration;

namespace BelsaRio.Models.Reports
{
    /// <summary>
    /// Request data model ...
    /// </summary>
    [Serializable()]
    public class StatusDataReportRequest : ReportRequest
    {
        private StatusDataAnalysisSet _analysisSet;

        public StatusDataAnalysisSet AnalysisSet
        {
            get
            {
                return _analysisSet;
            }
            set
            {
                _analysisSet = value;
            }
        }

        public StatusDataReportRequest(ProjectModel project)
            : base(project)
        {
            _analysisSet = null;
        }
    }
}
