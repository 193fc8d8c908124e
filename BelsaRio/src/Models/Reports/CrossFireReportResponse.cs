/*
 * Response for a cross-fire report. It holds the request it was built from and reaches lane
 * configuration, lane groups and the analysis set through that request rather than keeping copies.
 * Each member therefore reflects the request's current state, and each needs a non-null request.
 */
using System;
using System.Collections.Generic;

using BelsaRio.Models.Configuration;

namespace BelsaRio.Models.Reports
{
    [Serializable()]
    public class CrossFireReportResponse : ReportResponse
    {
        private CrossFireReportRequest _request;

        public CrossFireReportRequest Request
        {
            get
            {
                return _request;
            }
        }

        public List<LaneConfiguration> LaneConfiguration
        {
            get
            {
                return _request.LaneConfiguration;
            }
        }

        public List<LaneGroup> LaneGroup
        {
            get
            {
                return _request.LaneGroups;
            }
        }

        /// <summary>
        /// Passes the lane numbers to the request's analysis set, which must already be assigned.
        /// </summary>
        public void BuildMultiLaneList(List<int> lanes)
        {
            _request.AnalysisSet.BuildMultiLaneList(lanes);
        }

        public CrossFireReportResponse(CrossFireReportRequest request)
            : base()
        {
            _request = request;
        }
    }
}
