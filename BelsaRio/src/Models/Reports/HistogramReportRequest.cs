/*
 * Request for a histogram report. It carries separate inbound and outbound analysis sets and flags
 * choosing the scatter, volume-by-speed and percentile outputs. Both sets start null and every
 * flag starts false. TotalNumTargetRecords counts raw target records across whichever sets are
 * present.
 */
using System;

using BelsaRio.Models.Configuration;

namespace BelsaRio.Models.Reports
{
    /// <summary>
    /// Report-Request Info for Histogram Reports ... consolidated from configuration files
    /// </summary>
    [Serializable()]
    public class HistogramReportRequest : ReportRequest
    {
        private HistogramAnalysisSet _inboundAnalysisSet;
        private HistogramAnalysisSet _outboundAnalysisSet;

        private Boolean _speedScatterChart;
        private Boolean _countScatterChart;
        private Boolean _volumeBySpeedHistogram;
        private Boolean _percentileSpeed;

        public HistogramAnalysisSet InboundAnalysisSet
        {
            get
            {
                return _inboundAnalysisSet;
            }

            set
            {
                _inboundAnalysisSet = value;
            }
        }

        public HistogramAnalysisSet OutboundAnalysisSet
        {
            get
            {
                return _outboundAnalysisSet;
            }

            set
            {
                _outboundAnalysisSet = value;
            }
        }

        public Boolean SpeedScatterChart
        {
            get
            {
                return _speedScatterChart;
            }

            set
            {
                _speedScatterChart = value;
            }
        }

        public Boolean CountScatterChart
        {
            get
            {
                return _countScatterChart;
            }

            set
            {
                _countScatterChart = value;
            }
        }

        public Boolean VolumeBySpeedHistogram
        {
            get
            {
                return _volumeBySpeedHistogram;
            }
            
            set
            {
                _volumeBySpeedHistogram = value;
            }
        }

        public Boolean PercentileSpeed
        {
            get
            {
                return _percentileSpeed;
            }

            set
            {
                _percentileSpeed = value;
            }
        }

        /// <summary>
        /// Adds the RawTgtData counts of both directions and skips a set that is null. For example,
        /// 120 inbound records and no outbound set give 120, and with both sets null the result is
        /// 0.
        /// </summary>
        public Int32 TotalNumTargetRecords
        {
            get
            {
                Int32 totalCount = 0;
                if (InboundAnalysisSet != null)
                    totalCount += InboundAnalysisSet.RawTgtData.Count;
                if (OutboundAnalysisSet != null)
                    totalCount += OutboundAnalysisSet.RawTgtData.Count;
                return totalCount;
            }
        }

        public HistogramReportRequest(ProjectModel project)
            : base(project)
        {
            _inboundAnalysisSet = null;
            _outboundAnalysisSet = null;
            _speedScatterChart = false;
            _countScatterChart = false;
            _volumeBySpeedHistogram = false;
            _percentileSpeed = false;
        }
    }
}
