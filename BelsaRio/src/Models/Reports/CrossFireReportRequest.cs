/*
 * Extends the lane report request with a cross-fire analysis set and two chart flags. Assigning
 * the analysis set fills in an empty lane configuration from that set's data. The constructor
 * leaves the set null and every flag off, including the ambient temperature chart inherited from
 * ReportRequest.
 */
using System;
using BelsaRio.Models.Configuration;

namespace BelsaRio.Models.Reports
{
    /// <summary>
    /// Report-Request Info for CrossFire Reports ...
    /// </summary>
    [Serializable()]
    public class CrossFireReportRequest : LaneReportRequest
    {
        private LaneAnalysisSet _analysisSet;

        private bool    _doAnalysis;
        private bool    _chartCountScatter;

        public LaneAnalysisSet AnalysisSet
        {
            get
            {
                return _analysisSet;
            }
            set
            {
                // The lane list is filled from the set only when it is still empty, so a
                // configuration already loaded is kept. In that case value must not be null,
                // because LanesFromData is called on it.
                if(LaneConfiguration.Count == 0)
                {
                    LaneConfiguration = value.LanesFromData();
                }
                _analysisSet = value;
            }
        }

        public bool DoAnalysis
        {
            get
            {
                return _doAnalysis;
            }

            set
            {
                _doAnalysis = value;
            }
        }

        public bool ChartCountScatter
        {
            get
            {
                return _chartCountScatter;
            }

            set
            {
                _chartCountScatter = value;
            }
        }

        public CrossFireReportRequest(ProjectModel project)
            : base(project)
        {
            _analysisSet = null;
            DoAnalysis = false;
            ChartCountScatter = false;
            ChartVinAmbientTemp = false;
        }
    }
}
