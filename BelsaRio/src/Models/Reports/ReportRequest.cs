/*
 * Base request shared by every report type. It holds the project, the request info and a set of
 * option flags such as units, merging, raw-data view, the GPS map and the VIN ambient temperature
 * chart. The project is fixed by the constructor and can only be replaced through Clone. Clone
 * produces a copy whose project is cloned too, while every other reference field still points at
 * the same objects as the source.
 */
using System;

using BelsaRio.Models.Configuration;
using BelsaRio.StatsAnalyzer;

namespace BelsaRio.Models.Reports
{
    /// <summary>
    /// Report-Request Info for Reports ... consolidated from configuration files
    /// </summary>
    [Serializable()]
    public class ReportRequest
    {
        /// <summary>
        /// Has no setter. It is set only in the constructor and in Clone.
        /// </summary>
        private ProjectModel _project;

        private ReportRequestInfo _requestInfo;

        private Boolean _doAnalysis;

        private Boolean _viewRawData;

        private Boolean _isMPH;

        private Boolean _isMerging;

        private String _dataSetName;

        private StatusDataReportRequest _statusDataReportRequest;

        // produce GPS coordinate map .. used by GPS and Speed Lane Reports
        private Boolean _viewGPSLocationMap;
        private GPSLocationMap _gpsLocationMap;

        // chart the temperature from the VIN records
        private Boolean _chartVinAmbientTemp;

        public Boolean IsMPH
        {
            get
            {
                return _isMPH;
            }

            set
            {
                _isMPH = value;
            }
        }

        public Boolean IsMerging
        {
            get
            {
                return _isMerging;
            }

            set
            {
                _isMerging = value;
            }
        }

        public ProjectModel Project
        {
            get
            {
                return _project;
            }
        }

        public ReportRequestInfo RequestInfo
        {
            get
            {
                return _requestInfo;
            }

            set
            {
                _requestInfo = value;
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

        /// <summary>
        /// Reads the name from the project, so it throws if the request was built with a null
        /// project.
        /// </summary>
        public String ProjectName
        {
            get
            {
                return _project.Name;
            }
        }

        public Boolean ViewRawData
        {
            get
            {
                return _viewRawData;
            }

            set
            {
                _viewRawData = value;
            }
        }

        public Boolean ViewGPSLocationMap
        {
            get
            {
                return _viewGPSLocationMap;
            }

            set
            {
                _viewGPSLocationMap = value;
            }
        }

        public GPSLocationMap GPSLocationMap
        {
            get
            {
                return _gpsLocationMap;
            }
            set
            {
                _gpsLocationMap = value;
            }
        }

        public Boolean ChartVinAmbientTemp
        {
            get
            {
                return _chartVinAmbientTemp;
            }

            set
            {
                _chartVinAmbientTemp = value;
            }
        }

        public String DataSetName
        {
            get
            {
                return _dataSetName;
            }

            set
            {
                _dataSetName = value;
            }
        }

        public StatusDataReportRequest StatusDataReportRequest
        {
            get
            {
                return _statusDataReportRequest;
            }
            set
            {
                _statusDataReportRequest = value;
            }
        }

        /// <summary>
        /// Leaves RequestInfo, GPSLocationMap and StatusDataReportRequest null, every flag false,
        /// and DataSetName an empty string rather than null.
        /// </summary>
        public ReportRequest(ProjectModel project)
        {
            _project = project;
            _requestInfo = null;
            _doAnalysis = false;
            IsMerging = false;
            DataSetName = String.Empty;
            _viewRawData = false;
            ChartVinAmbientTemp = false;
        }

        /// <summary>
        /// MemberwiseClone copies every field as-is, including those of subclasses. The project is
        /// then replaced with its own clone so changes to it do not reach the original.
        /// RequestInfo, the GPS map, lists in subclasses and other references stay shared between
        /// the two requests. _project must not be null.
        /// </summary>
        public ReportRequest Clone()
        {
            ReportRequest newRid = (ReportRequest)this.MemberwiseClone();
            newRid._project = this._project.Clone();
            return newRid;
        }
    }
}
