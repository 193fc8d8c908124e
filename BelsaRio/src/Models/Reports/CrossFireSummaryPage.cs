/*
 * Carries the header values and per-lane tables of a summary report page as settable properties,
 * with no computation of its own. The constructor gives most values a known starting state: empty
 * strings, DateTime.MinValue for dates, -1 for the time interval and speed limit, zero for vehicle
 * counts, and new empty collections. Units is not assigned there, so it is null until set. The
 * scalar properties carry the DevExpress HighlightedMember attribute, while the four collection
 * properties do not.
 */
using System;
using System.Collections.Generic;
using DevExpress.DataAccess.ObjectBinding;
using DevExpress.DataAccess.Native;
using BelsaRio.StatsAnalyzer.Internationalization;
using TracerX;

namespace BelsaRio.Models.Reports
{
	[Serializable]
	[HighlightedClass]
	public class CrossFireSummaryPage
	{
        #region fields
        private string _units;
        private string _sheetName;
        private string _projectName;
        private string _projectNotes;
        private string _datasetName;
        private string _locationName;
        private DateTime _reportGenerated;
        private int _speedInterval;
        private int _timeInterval;
        private DateTime _reportFromStart;
        private DateTime _reportFromStop;
        private double _85thSpeed;
        private double _85thVehicles;
        private uint _totalVehicles;
        private int _speedLimit;
        private Dictionary<string, string> _laneLegend;
        private Dictionary<string, List<string>> _laneStats;
        private Dictionary<string, string> _totalsByDay;
        private int[] _classCounts;
        private List<string> _countsByHourTitle;
        #endregion

        #region Required Public Properties
        [HighlightedMember]
        public string Units
        {
            get
            {
                return _units;
            }
            set
            {
                _units = value;
            }
        }
        [HighlightedMember]
        public string SheetName
        {
            get
            {
                return _sheetName;
            }
            set
            {
                _sheetName = value;
            }
        }
        [HighlightedMember]
        public string ProjectName
        {
            get
            {
                return _projectName;
            }
            set
            {
                _projectName = value;
            }
        }
        [HighlightedMember]
        public string ProjectNotes
        {
            get
            {
                return _projectNotes;
            }
            set
            {
                _projectNotes = value;
            }
        }
        [HighlightedMember]
        public string DatasetName
        {
            get
            {
                return _datasetName;
            }
            set
            {
                _datasetName = value;
            }
        }
        [HighlightedMember]
        public string LocationName
        {
            get
            {
                return _locationName;
            }
            set
            {
                _locationName = value;
            }
        }
        [HighlightedMember]
        public DateTime ReportGenerated
        {
            get
            {
                return _reportGenerated;
            }
            set
            {
                _reportGenerated = value;
            }
        }

        /// <summary>
        /// Stays -1 from the constructor until assigned, so a reader can tell an unset interval
        /// from a real one. The setter accepts zero or negative values without checking them.
        /// </summary>
        [HighlightedMember]
        public int TimeInterval
        {
            get
            {
                return _timeInterval;
            }
            set
            {
                _timeInterval = value;
            }
        }
        /// <summary>
        /// Both report-range dates start as DateTime.MinValue. The setters do not check that start
        /// comes before stop, so an unset or reversed range passes through unchanged.
        /// </summary>
        [HighlightedMember]
        public DateTime ReportFromStart
        {
            get
            {
                return _reportFromStart;
            }
            set
            {
                _reportFromStart = value;
            }
        }
        [HighlightedMember]
        public DateTime ReportFromStop
        {
            get
            {
                return _reportFromStop;
            }
            set
            {
                _reportFromStop = value;
            }
        }
        /// <summary>
        /// Stored as a double exactly as given, with no rounding. It stays 0 until set.
        /// </summary>
        [HighlightedMember]
        public double EightyFifthVehicles
        {
            get
            {
                return _85thVehicles;
            }
            set
            {
                _85thVehicles = value;
            }
        }
        /// <summary>
        /// Uses uint, so a negative total cannot be stored, and assigning from an int needs an
        /// explicit cast at the call site.
        /// </summary>
        [HighlightedMember]
        public uint TotalVehicles
        {
            get
            {
                return _totalVehicles;
            }
            set
            {
                _totalVehicles = value;
            }
        }
        /// <summary>
        /// -1 from the constructor marks a speed limit that was never set.
        /// </summary>
        [HighlightedMember]
        public int SpeedLimit
        {
            get
            {
                return _speedLimit;
            }
            set
            {
                _speedLimit = value;
            }
        }
        /// <summary>
        /// The getter hands back the live dictionary, so a caller that adds entries changes this
        /// page directly. The setter replaces the dictionary and accepts null, which later readers
        /// would then have to handle.
        /// </summary>
        public Dictionary<string, string> LaneLegend
        {
            get
            {
                return _laneLegend;
            }
            set
            {
                _laneLegend = value;
            }
        }
        public List<string> CountsByHourTitle
        {
            get
            {
                return _countsByHourTitle;
            }
            set
            {
                _countsByHourTitle = value;
            }
        }
        /// <summary>
        /// Each string key maps to a list of strings. Like the other collections, it starts empty
        /// and is returned by reference, not copied.
        /// </summary>
        public Dictionary<string, List<string>> LaneStats
        {
            get
            {
                return _laneStats;
            }
            set
            {
                _laneStats = value;
            }
        }
        public Dictionary<string, string> TotalsByDay
        {
            get
            {
                return _totalsByDay;
            }
            set
            {
                _totalsByDay = value;
            }
        }
        #endregion

        /// <summary>
        /// Units is not assigned here, so it reads null until set, while the other five string
        /// fields start as empty strings.
        /// </summary>
        public CrossFireSummaryPage()
        {
            _sheetName = string.Empty;
            _projectName = string.Empty;
            _projectNotes = string.Empty;
            _datasetName = string.Empty;
            _locationName = string.Empty;
            _reportGenerated = DateTime.MinValue;
            _speedInterval = -1;
            _timeInterval = -1;
            _reportFromStart = DateTime.MinValue;
            _reportFromStop = DateTime.MinValue;
            _85thSpeed = 0;
            _85thVehicles = 0;
            _totalVehicles = 0;
            _speedLimit = -1;
            _classCounts = null;
            // Creating the collections here lets callers add entries right away without a null
            // check.
            _laneLegend = new Dictionary<string, string>();
            _laneStats = new Dictionary<string, List<string>>();
            _totalsByDay = new Dictionary<string, string>();
            _countsByHourTitle = new List<string>();
        }
    }
}
