/*
 * Holds the values of a summary report page: header fields, speed statistics, per-day over-limit
 * figures and volume peaks. Most scalar values are plain stored fields, but AverageSpeed and
 * EightyFifthSpeed round on assignment. The day-named properties look up entries in the
 * DailyMetrics dictionary by DayOfWeek. The volume averages and peak times are read live from the
 * DailyVolumes object given to the constructor. As a result, a day-named property only works once
 * DailyMetrics holds an entry for that day, and the volume properties only work if the constructor
 * received a non-null DailyVolumes.
 */
using System;
using System.Collections.Generic;
using DevExpress.DataAccess.ObjectBinding;

namespace BelsaRio.Models.Reports
{

	[Serializable]
	[HighlightedClass]
	public class SummaryPage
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
        private double _averageSpeed;
        private double _85thSpeed;
        private double _85thVehicles;
        private double _maxSpeed;
        private DateTime _maxSpeedTime;
        private uint _totalVehicles;
        private int _aadt;
        private int _speedLimit;
        private double _meanSpeed;
        /// <summary>
        /// Supplied once by the constructor and never replaced. All ten average and peak properties
        /// below read through it, so it is their shared source.
        /// </summary>
        private DailyVolumes _dailyVolumes;
        private List<VehicleRec> _classes;
        private int[] _classCounts;
        /// <summary>
        /// Keyed by DayOfWeek. The 21 day-named getters index it directly, so a missing day throws
        /// KeyNotFoundException instead of returning a blank.
        /// </summary>
        private Dictionary<DayOfWeek, OverLimitNumbers> _dailyMetrics;
        private Dictionary<string, List<string>> _hourlyStats;
        private Dictionary<string, List<string>> _dailyStats;

        #endregion

        #region Required Public Properties
        /// <summary>
        /// Read-only: returns the CountOverLimitStr string of the Monday entry. Right after
        /// construction the dictionary is empty, so this read throws KeyNotFoundException until a
        /// Monday entry exists, and a null DailyMetrics gives NullReferenceException. The same
        /// lookup pattern repeats for every day and for each of the three figures.
        /// </summary>
        [HighlightedMember]
        public string MondayCountOverLimit
        {
            get
            {
                return _dailyMetrics[DayOfWeek.Monday].CountOverLimitStr;
            }

        }
        [HighlightedMember]
        public string MondayPercentOverLimit
        {
            get
            {
                return _dailyMetrics[DayOfWeek.Monday].PercentOverLimitStr;
            }

        }
        [HighlightedMember]
        public string MondayAverageSpeeder
        {
            get
            {
                return _dailyMetrics[DayOfWeek.Monday].AverageSpeederStr;
            }

        }
        [HighlightedMember]
        public string TuesdayCountOverLimit
        {
            get
            {
                return _dailyMetrics[DayOfWeek.Tuesday].CountOverLimitStr;
            }

        }
        [HighlightedMember]
        public string TuesdayPercentOverLimit
        {
            get
            {
                return _dailyMetrics[DayOfWeek.Tuesday].PercentOverLimitStr;
            }

        }
        [HighlightedMember]
        public string TuesdayAverageSpeeder
        {
            get
            {
                return _dailyMetrics[DayOfWeek.Tuesday].AverageSpeederStr;
            }

        }
        [HighlightedMember]
        public string WednesdayCountOverLimit
        {
            get
            {
                return _dailyMetrics[DayOfWeek.Wednesday].CountOverLimitStr;
            }

        }
        [HighlightedMember]
        public string WednesdayPercentOverLimit
        {
            get
            {
                return _dailyMetrics[DayOfWeek.Wednesday].PercentOverLimitStr;
            }

        }
        [HighlightedMember]
        public string WednesdayAverageSpeeder
        {
            get
            {
                return _dailyMetrics[DayOfWeek.Wednesday].AverageSpeederStr;
            }

        }
        [HighlightedMember]
        public string ThursdayCountOverLimit
        {
            get
            {
                return _dailyMetrics[DayOfWeek.Thursday].CountOverLimitStr;
            }

        }
        [HighlightedMember]
        public string ThursdayPercentOverLimit
        {
            get
            {
                return _dailyMetrics[DayOfWeek.Thursday].PercentOverLimitStr;
            }

        }
        [HighlightedMember]
        public string ThursdayAverageSpeeder
        {
            get
            {
                return _dailyMetrics[DayOfWeek.Thursday].AverageSpeederStr;
            }

        }
        [HighlightedMember]
        public string FridayCountOverLimit
        {
            get
            {
                return _dailyMetrics[DayOfWeek.Friday].CountOverLimitStr;
            }

        }
        [HighlightedMember]
        public string FridayPercentOverLimit
        {
            get
            {
                return _dailyMetrics[DayOfWeek.Friday].PercentOverLimitStr;
            }

        }
        [HighlightedMember]
        public string FridayAverageSpeeder
        {
            get
            {
                return _dailyMetrics[DayOfWeek.Friday].AverageSpeederStr;
            }

        }
        [HighlightedMember]
        public string SaturdayCountOverLimit
        {
            get
            {
                return _dailyMetrics[DayOfWeek.Saturday].CountOverLimitStr;
            }

        }
        [HighlightedMember]
        public string SaturdayPercentOverLimit
        {
            get
            {
                return _dailyMetrics[DayOfWeek.Saturday].PercentOverLimitStr;
            }

        }
        [HighlightedMember]
        public string SaturdayAverageSpeeder
        {
            get
            {
                return _dailyMetrics[DayOfWeek.Saturday].AverageSpeederStr;
            }

        }
        [HighlightedMember]
        public string SundayCountOverLimit
        {
            get
            {
                return _dailyMetrics[DayOfWeek.Sunday].CountOverLimitStr;
            }

        }
        [HighlightedMember]
        public string SundayPercentOverLimit
        {
            get
            {
                return _dailyMetrics[DayOfWeek.Sunday].PercentOverLimitStr;
            }

        }
        [HighlightedMember]
        public string SundayAverageSpeeder
        {
            get
            {
                return _dailyMetrics[DayOfWeek.Sunday].AverageSpeederStr;
            }

        }
        /// <summary>
        /// Not set by the constructor, so it reads null until assigned, unlike the other header
        /// strings, which start empty.
        /// </summary>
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
        /// Starts at -1, like TimeInterval, as the unset marker. Neither setter checks the value it
        /// is given.
        /// </summary>
        [HighlightedMember]
        public int SpeedInterval
        {
            get
            {
                return _speedInterval;
            }
            set
            {
                _speedInterval = value;
            }
        }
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
        /// The setter rounds to two decimals using Math.Round's default round-half-to-even rule, so
        /// 42.125 is stored as 42.12 and 42.127 as 42.13. The constructor does not set this field,
        /// so it starts at 0.
        /// </summary>
        [HighlightedMember]
        public double AverageSpeed
        {
            get
            {
                return _averageSpeed;
            }
            set
            {
                _averageSpeed = Math.Round(value, 2);
            }
        }
        /// <summary>
        /// Rounded to two decimals on assignment, the same way as AverageSpeed. MeanSpeed, MaxSpeed
        /// and EightyFifthVehicles keep the full value they are given.
        /// </summary>
        [HighlightedMember]
        public double EightyFifthSpeed
        {
            get
            {
                return _85thSpeed;
            }
            set
            {
                _85thSpeed = Math.Round(value, 2);
            }
        }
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
        /// Starts at -1 so a reader can tell that it was never set. MaxSpeedTime starts at
        /// DateTime.MinValue for the same reason.
        /// </summary>
        [HighlightedMember]
        public double MaxSpeed
        {
            get
            {
                return _maxSpeed;
            }
            set
            {
                _maxSpeed = value;
            }
        }
        [HighlightedMember]
        public DateTime MaxSpeedTime
        {
            get
            {
                return _maxSpeedTime;
            }
            set
            {
                _maxSpeedTime = value;
            }
        }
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
        /// -1 from the constructor marks an unset value. As an int, it holds no fractional part.
        /// </summary>
        [HighlightedMember]
        public int Aadt
        {
            get
            {
                return _aadt;
            }
            set
            {
                _aadt = value;
            }
        }
        /// <summary>
        /// Calls DailyVolumes.FiveDayAverage on every read, so the result comes from that object at
        /// read time rather than from a stored copy. If the constructor received null, this read
        /// throws NullReferenceException.
        /// </summary>
        [HighlightedMember]
        public int FiveDayAverage
        {
            get
            {
                return _dailyVolumes.FiveDayAverage();
            }
        }
        [HighlightedMember]
        public int SevenDayAverage
        {
            get
            {
                return _dailyVolumes.SevenDayAverage();
            }
        }
        /// <summary>
        /// These peak averages read members of DailyVolumes instead of calling its methods. Like
        /// the two averages above, nothing is stored on the page itself.
        /// </summary>
        [HighlightedMember]
        public int FiveDayAverageAMPeak
        {
            get
            {
                return _dailyVolumes.MorningFiveAverage;
            }
        }
        [HighlightedMember]
        public int SevenDayAverageAMPeak
        {
            get
            {
                return _dailyVolumes.MorningSevenAverage;
            }
        }
        [HighlightedMember]
        public int FiveDayAveragePMPeak
        {
            get
            {
                return _dailyVolumes.AfternoonFiveAverage;
            }
        }
        [HighlightedMember]
        public int SevenDayAveragePMPeak
        {
            get
            {
                return _dailyVolumes.AfternoonSevenAverage;
            }
        }
        /// <summary>
        /// The peak times are DateTime values taken from DailyVolumes as they stand when read.
        /// </summary>
        [HighlightedMember]
        public DateTime MorningFiveHourPeak
        {
            get
            {
                return _dailyVolumes.MorningFiveHour;
            }
        }
        [HighlightedMember]
        public DateTime AfternoonFiveHourPeak
        {
            get
            {
                return _dailyVolumes.AfternoonFiveHour;
            }
        }
        [HighlightedMember]
        public DateTime MorningSevenHourPeak
        {
            get
            {
                return _dailyVolumes.MorningSevenHour;
            }
        }
        [HighlightedMember]
        public DateTime AfternoonSevenHourPeak
        {
            get
            {
                return _dailyVolumes.AfternoonSevenHour;
            }
        }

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
        [HighlightedMember]
        public double MeanSpeed
        {
            get
            {
                return _meanSpeed;
            }
            set
            {
                _meanSpeed = value;
            }
        }

        /// <summary>
        /// The setter replaces the whole dictionary, and every day-named getter then reads from the
        /// new one. If the new dictionary lacks a day, that day's three getters throw
        /// KeyNotFoundException.
        /// </summary>
        [HighlightedMember]
        public Dictionary<DayOfWeek, OverLimitNumbers> DailyMetrics
        {
            get
            {
                return _dailyMetrics;
            }
            set
            {
                _dailyMetrics = value;
            }
        }
        /// <summary>
        /// Starts as an empty list and is returned by reference, so callers can add VehicleRec
        /// entries directly.
        /// </summary>
        [HighlightedMember]
        public List<VehicleRec> VehicleClasses
        {
            get
            {
                return _classes;
            }
            set
            {
                _classes = value;
            }
        }
        /// <summary>
        /// Starts null rather than as an empty array, so readers must check for null before
        /// indexing it or reading Length.
        /// </summary>
        [HighlightedMember]
        public int[] ClassCounts
        {
            get
            {
                return _classCounts;
            }
            set
            {
                _classCounts = value;
            }
        }

        /// <summary>
        /// Each string key maps to a list of strings. This property and DailyStats both start empty
        /// and, unlike the scalar properties, carry no HighlightedMember attribute.
        /// </summary>
        public Dictionary<string, List<string>> HourlyStats
        {
            get
            {
                return _hourlyStats;
            }
            set
            {
                _hourlyStats = value;
            }
        }

        public Dictionary<string, List<string>> DailyStats
        {
            get
            {
                return _dailyStats;
            }
            set
            {
                _dailyStats = value;
            }
        }
        #endregion

        /// <summary>
        /// Stores the DailyVolumes argument without a null check. Every other field gets a fixed
        /// start value: -1 for the unset intervals, max speed, AADT and speed limit;
        /// DateTime.MinValue for unset dates; 0 for speeds and counts; empty collections; and null
        /// for ClassCounts.
        /// </summary>
        public SummaryPage(DailyVolumes dailyVolumes)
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
            _maxSpeed = -1;
            _maxSpeedTime = DateTime.MinValue;
            _totalVehicles = 0;
            _aadt = -1;
            _speedLimit = -1;
            _meanSpeed = 0;
            _dailyVolumes = dailyVolumes;
            // Because this dictionary starts empty, every day-named getter throws until
            // DailyMetrics is filled or replaced with the days that are read.
            _dailyMetrics = new Dictionary<DayOfWeek, OverLimitNumbers>();
            _hourlyStats = new Dictionary<string, List<string>>();
            _dailyStats = new Dictionary<string, List<string>>();
            _classes = new List<VehicleRec>();
            _classCounts = null;
        }
    }
}
