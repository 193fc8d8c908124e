/*
 * Holds the inputs for one analysis run. These are a back-reference to its request, lists of
 * incoming, outgoing and requested stats files, and a start and stop date. The constructor creates
 * all three lists empty and sets the dates to opposite extremes.
 */
using System;
using System.Collections.Generic;

using BelsaRio.Models.Configuration;

namespace BelsaRio.Models.Reports
{
    /// <summary>
    /// class to hold all informaton required for Analysis run, including personality data,
    /// selection of Stats files to run, etc.
    /// </summary>
    [Serializable()]
    public class ReportRequestInfo
    {
        /// <summary>
        /// Points back to the owning request. This class does not set it, so a caller must assign
        /// it to link the two.
        /// </summary>
        private ReportRequest _request;

        private List<StatsInfo> _incomingStatsInfo;

        private List<StatsInfo> _outgoingStatsInfo;

        private List<StatsInfo> _requestedStatsInfos;

        private DateTime _startDate;

        private DateTime _stopDate;

        #region Properties

        public ReportRequest Request
        {
            get
            {
                return _request;
            }

            set
            {
                _request = value;
            }
        }

        public List<StatsInfo> IncomingStatsInfos
        {
            get
            {
                return _incomingStatsInfo;
            }

            set
            {
                _incomingStatsInfo = value;
            }
        }

        public List<StatsInfo> OutgoingStatsInfos
        {
            get
            {
                return _outgoingStatsInfo;
            }

            set
            {
                _outgoingStatsInfo = value;
            }
        }

        public List<StatsInfo> RequestedStatsInfos
        {
            get
            {
                return _requestedStatsInfos;
            }

            set
            {
                _requestedStatsInfos = value;
            }
        }

        public DateTime StartDate
        {
            get
            {
                return _startDate;
            }

            set
            {
                _startDate = value;
            }
        }

        public DateTime StopDate
        {
            get
            {
                return _stopDate;
            }

            set
            {
                _stopDate = value;
            }
        }
        #endregion Properties

        public ReportRequestInfo()
            : base()
        {
            _requestedStatsInfos = new List<StatsInfo>();
            _incomingStatsInfo = new List<StatsInfo>();
            _outgoingStatsInfo = new List<StatsInfo>();
            // Start is set to the latest possible date and stop to the earliest. Until both are
            // assigned, StartDate comes after StopDate, and any real date is earlier than the
            // start and later than the stop.
            _startDate = DateTime.MaxValue;
            _stopDate = DateTime.MinValue;
        }

    }
}
