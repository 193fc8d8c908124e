/*
 * Request for reports broken down by lane. It adds a list of lane configurations and a list of
 * lane groups to ReportRequest. The constructor creates both lists empty, so they are never null
 * unless a caller assigns null.
 */
using System;
using System.Collections.Generic;

using BelsaRio.Models.Configuration;

namespace BelsaRio.Models.Reports
{
    /// <summary>
    /// Report-Request Info for Lane Reports ... consolidated from configuration files
    /// </summary>
    [Serializable()]
    public class LaneReportRequest : ReportRequest
    {
        private List<LaneConfiguration> _laneConfiguration;

        private List<LaneGroup> _laneGroups;

        public List<LaneConfiguration> LaneConfiguration
        {
            get
            {
                return _laneConfiguration;
            }

            set
            {
                _laneConfiguration = value;
            }
        }

        public List<LaneGroup> LaneGroups
        {
            get
            {
                return _laneGroups;
            }

            set
            {
                _laneGroups = value;
            }
        }

        public LaneReportRequest(ProjectModel project)
            : base(project)
        {
            // These lists start empty rather than null. The CrossFireReportRequest analysis-set
            // setter reads LaneConfiguration.Count to decide whether to fill it.
            LaneGroups = new List<LaneGroup>();
            LaneConfiguration = new List<LaneConfiguration>();
        }
    }
}
