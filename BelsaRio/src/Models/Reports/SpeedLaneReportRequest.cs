/*
 * Request for the speed-based lane report. It holds the analysis set, the vehicle class records
 * and flags for the percentile, volume, histogram and scatter outputs. The speed limit is not
 * stored here: it is read from and written to the analysis set. That set must therefore be
 * assigned before SpeedLimit is set, and replacing the set drops the earlier limit.
 */
using System;
using System.Collections.Generic;

using BelsaRio.Models.Configuration;

namespace BelsaRio.Models.Reports
{
    /// <summary>
    /// Report-Request Info for Speed Lane Reports ... consolidated from configuration files
    /// </summary>
    [Serializable()]
    public class SpeedLaneReportRequest : LaneReportRequest
    {
        private SpeedLaneAnalysisSet _analysisSet;
        /// <summary>
        /// Starts null; the constructor does not create this list.
        /// </summary>
        private List<VehicleRec> _vehicleClasses;

        private Boolean _doAnalysis;

        private Boolean _chartPercentileSpeed;
        private Boolean _vehicleVolumes;
        private Boolean _chartLaneHistogram;
        private Boolean _chartLaneScatter;

        /// <summary>
        /// Data/Result set for the Speed-based Lane Analysis
        /// </summary>
        public SpeedLaneAnalysisSet AnalysisSet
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

        /// <summary>
        /// The AccuSpeed vehicle classification records.
        /// </summary>
        public List<VehicleRec> VehicleClasses
        {
            get
            {
                return _vehicleClasses;
            }
            set
            {
                _vehicleClasses = value;
            }
        }

        /// <summary>
        /// the Speed Limit for the analysis; this value is passed on to the AnalysisSet
        /// </summary>
        public Int32 SpeedLimit
        {
            get
            {
                // -1 means no analysis set is present. It is not a real limit.
                Int32 speedLimit = -1;
                if (AnalysisSet != null)
                {
                    speedLimit = AnalysisSet.SpeedLimit;
                }
                return speedLimit;
            }
            set
            {
                if (AnalysisSet != null)
                {
                    AnalysisSet.SpeedLimit = value;
                }
                else
                {
                    // Setting a limit with no analysis set throws instead of storing the value,
                    // because there is nowhere to keep it.
                    throw new ArgumentException("AnalysisSet not set in Request.");
                }
            }
        }

        public Boolean DoAnalysis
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

        public Boolean ChartPercentileSpeed
        {
            get
            {
                return _chartPercentileSpeed;
            }

            set
            {
                _chartPercentileSpeed = value;
            }
        }

        public Boolean VehicleVolumes
        {
            get
            {
                return _vehicleVolumes;
            }

            set
            {
                _vehicleVolumes = value;
            }
        }

        public Boolean ChartLaneHistogram
        {
            get
            {
                return _chartLaneHistogram;
            }

            set
            {
                _chartLaneHistogram = value;
            }
        }

        public Boolean ChartLaneScatter
        {
            get
            {
                return _chartLaneScatter;
            }

            set
            {
                _chartLaneScatter = value;
            }
        }

        public SpeedLaneReportRequest(ProjectModel project)
            : base(project)
        {
            DoAnalysis = false;
            ChartPercentileSpeed = false;
            VehicleVolumes = false;
            ChartLaneHistogram = false;
            ChartLaneScatter = false;
        }
    }
}
