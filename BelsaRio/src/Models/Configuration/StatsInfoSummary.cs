using System;
using System.Collections.Generic;
using System.Linq;

namespace BelsaRio.Models.Configuration
{
    /// <summary>
    /// Summary of all of the Stats Info of a project
    /// </summary>
    [Serializable]
    public class StatsInfoSummary
    {
        /// <summary>Holds info on incoming statistical data</summary>
        private List<StatsInfo> _incomingStatsInfo;

        /// <summary>Holds info on outgoing statistical data</summary>
        private List<StatsInfo> _outgoingStatsInfo;

        /// <summary>Holds a list of all of the stats infos</summary>
        private List<StatsInfo> _mergedStatsInfo;

        /// <summary>Holds info on cross fire statistical data</summary>
        private List<StatsInfo> _crossFireStatsInfo;

        /// <summary>Inf on the speed lanes data</summary>
        private List<StatsInfo> _speedLaneStatsInfo;

        /// <summary>Holds info on the status data</summary>
        private List<StatsInfo> _statusStatsInfo;

        /// <summary>Holds info on the bike track data</summary>
        private List<StatsInfo> _bikeTrackStatsInfo;

        /// <summary>Minimum date of all of the data</summary>
        private DateTime _minDate;

        /// <summary>Maximum date of all of the data</summary>
        private DateTime _maxDate;

        /// <summary>The last date that the project was import on</summary>
        private DateTime _lastImportTime;

        /// <summary>Minimum Date</summary>
        private DateTime _minStartDate;

        /// <summary>Minimum stopping date</summary>
        private DateTime _minStopDate;

        /// <summary>The dates that the project has data for</summary>
        private List<DateTime> _datesWithData;

        /// <summary>True if dates have been checked</summary>
        private bool _datesChecked;

        /// <summary>Number of different records</summary>
        private int _numRecords;

        /// <summary>Dates that have data assigned</summary>
        public List<DateTime> DatesWithData
        {
            get
            {
                // Set before calculating, so the dates are worked out once and later list changes
                // are not picked up unless the flag is copied false by Clone.
                if (!_datesChecked)
                {
                    _datesChecked = true;
                    CalcDates();
                }
                return _datesWithData;
            }
        } 
        /// <summary>Holds info on incoming statistical data</summary>
        public List<StatsInfo> IncomingStatsInfo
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

        /// <summary>Holds info on outgoing statistical data</summary>
        public List<StatsInfo> OutgoingStatsInfo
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

        /// <summary>Holds a list of all of the stats infos</summary>
        public List<StatsInfo> MergedStatsInfo
        {
            get
            {
                return _mergedStatsInfo;
            }
        }

        /// <summary>Holds info on cross fire statistical data</summary>
        public List<StatsInfo> CrossFireStatsInfo
        {
            get
            {
                return _crossFireStatsInfo;
            }
            set
            {
                _crossFireStatsInfo = value;
            }
        }

        /// <summary>Inf on the speed lanes data</summary>
        public List<StatsInfo> SpeedLaneStatsInfo
        {
            get
            {
                return _speedLaneStatsInfo;
            }
            set
            {
                _speedLaneStatsInfo = value;
            }
        }

        /// <summary>Holds info on the status data</summary>
        public List<StatsInfo> StatusStatsInfo
        {
            get
            {
                return _statusStatsInfo;
            }
            set
            {
                _statusStatsInfo = value;
            }
        }

        /// <summary>Maximum date of all of the data</summary>
        public DateTime MaximumDate
        {
            get { return _maxDate; }
        }

        /// <summary>Minimum Date</summary>
        public DateTime MinStartDate
        {
            get { return _minStartDate; }
        }

        /// <summary>Minimum stopping date</summary>
        public DateTime MinStopDate
        {
            get { return _minStopDate; }
        }

        /// <summary>Minimum date of all of the data</summary>
        public DateTime MinimumDate
        {
            get { return _minDate; }
        }

        /// <summary>Last import time</summary>
        public DateTime LastImportTime
        {
            get { return _lastImportTime; }
        }

        /// <summary>Number of different records</summary>
        public int NumberOfRecords
        {
            get { return _numRecords; }
        }

        /// <summary>Holds info on the bike track data</summary>
        public List<StatsInfo> BikeTrackStatsInfo
        {
            get
            {
                return _bikeTrackStatsInfo;
            }
            set
            {
                _bikeTrackStatsInfo = value;
            }
        }

        /// <summary>
        /// Move a given object from incoming to outgoing or vice versa
        /// </summary>
        /// <param name="changeInfo">ojbect to change</param>
        public void ChangeStatsInfo(StatsInfo changeInfo)
        {
            StatsInfo info;

            // Matched by DataId, not by reference, so an edited copy replaces the stored object in
            // the other list. A DataId in neither list is ignored.
            info = _incomingStatsInfo.Find(i => i.DataId == changeInfo.DataId);
            if (info != null)
            {
                _incomingStatsInfo.Remove(info);
                _outgoingStatsInfo.Add(changeInfo);
            }
            else
            {
                info = _outgoingStatsInfo.Find(i => i.DataId == changeInfo.DataId);
                if (info != null)
                {
                    _outgoingStatsInfo.Remove(info);
                    _incomingStatsInfo.Add(changeInfo);
                }
            }
        }

        /// <summary>
        /// Clone StatsInfoSummary
        /// </summary>
        /// <returns>StatsInfoSummary</returns>
        public StatsInfoSummary Clone()
        {
            // New lists are made so adding or removing in the clone leaves this summary unchanged;
            // the StatsInfo objects themselves are shared.
            return new StatsInfoSummary
            {
                _incomingStatsInfo = new List<StatsInfo>(_incomingStatsInfo),
                _outgoingStatsInfo = new List<StatsInfo>(_outgoingStatsInfo),
                _mergedStatsInfo = _mergedStatsInfo == null ? null : new List<StatsInfo>(_mergedStatsInfo),
                _crossFireStatsInfo = new List<StatsInfo>(_crossFireStatsInfo),
                _speedLaneStatsInfo = new List<StatsInfo>(_speedLaneStatsInfo),
                _statusStatsInfo = new List<StatsInfo>(_statusStatsInfo),
                _bikeTrackStatsInfo = new List<StatsInfo>(_bikeTrackStatsInfo),
                _minDate = _minDate,
                _maxDate = _maxDate,
                _lastImportTime = _lastImportTime,
                _minStartDate = _minStartDate,
                _minStopDate = _minStopDate,
                _datesWithData = new List<DateTime>(_datesWithData),
                _datesChecked = _datesChecked,
                _numRecords = _numRecords
            };
        }



        /// <summary>Calculate the Dates that the project has data in</summary>
        private void CalcDates()
        {
            CalcDates(_incomingStatsInfo);
            CalcDates(_outgoingStatsInfo);
            CalcDates(_crossFireStatsInfo);
            CalcDates(_speedLaneStatsInfo);
            CalcDates(_bikeTrackStatsInfo);
            CalcDates(_statusStatsInfo);
        }

        /// <summary>
        /// Calculate the Dates that the project has data in for a given list
        /// </summary>
        /// <param name="statsInfos">list of stats info to calc dates</param>
        private void CalcDates(List<StatsInfo> statsInfos)
        {
            if (statsInfos != null)
            {
                foreach (StatsInfo statsInfo in statsInfos)
                {
                    // Steps one day at a time from the start time and compares only the date part,
                    // so a set from the 3rd at 14:00 to the 5th at 09:00 adds the 3rd, 4th and
                    // 5th, each keeping the start's time of day.
                    for (DateTime time = statsInfo.DataStartTime; time.Date <= statsInfo.DataEndTime.Date; time = time.AddDays(1))   /*Add one day until we reach the end*/
                    {
                        // Contains compares the full DateTime, so the same day reached from
                        // different start times is added again.
                        if (!_datesWithData.Contains(time))
                        {
                            _datesWithData.Add(time);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Merge incoming and outgoing stat info into one list
        /// </summary>
        public void MergeStatsInfos()
        {
            // The merged list is rebuilt only when both lists exist; otherwise any earlier merged
            // list is kept.
            if ((_incomingStatsInfo != null) && (_outgoingStatsInfo != null))
            {
                _mergedStatsInfo = new List<StatsInfo>();
                _mergedStatsInfo.AddRange(_incomingStatsInfo);
                _mergedStatsInfo.AddRange(_outgoingStatsInfo);
            }
        }

        /// <summary>
        /// Find the min and max dates for data
        /// </summary>
        public void FindDateRanges()
        {
            // Start values that any real date replaces: the minimum starts at MaxValue and the
            // maximums at MinValue. With no data they are left as they are.
            _minDate = DateTime.MaxValue;
            _maxDate = DateTime.MinValue;
            _lastImportTime = DateTime.MinValue;
            _numRecords = 0;

            DateTime tmpDateTime;

            List<List<StatsInfo>> _statsInfos = new List<List<StatsInfo>>();

            if (_incomingStatsInfo != null && _incomingStatsInfo.Count > 0)
            {
                _statsInfos.Add(_incomingStatsInfo);
            }
            if (_outgoingStatsInfo != null && _outgoingStatsInfo.Count > 0)
            {
                _statsInfos.Add(_outgoingStatsInfo);
            }
            if (_crossFireStatsInfo != null && _crossFireStatsInfo.Count>0)
            {
                _statsInfos.Add(_crossFireStatsInfo);
            }
            if (_speedLaneStatsInfo != null && _speedLaneStatsInfo.Count > 0)
            {
                _statsInfos.Add(_speedLaneStatsInfo);
            }
            if (_statusStatsInfo != null && _statusStatsInfo.Count > 0)
            {
                _statsInfos.Add(_statusStatsInfo);
            }
            if (_bikeTrackStatsInfo != null && _bikeTrackStatsInfo.Count > 0)
            {
                _statsInfos.Add(_bikeTrackStatsInfo);
            }

            foreach (List<StatsInfo> infos in _statsInfos)
            {
                if (infos != null)
                {
                    foreach (StatsInfo info in infos)
                    {
                        // The start and stop dates are not reset here, so they are carried over
                        // from earlier runs; the stop date keeps the latest end time seen.
                        if (info.DataStartTime < _minStartDate)
                        {
                            _minStartDate = info.DataStartTime;
                        }
                        if (info.DataEndTime > _minStopDate)
                        {
                            _minStopDate = info.DataEndTime;
                        }
                        // Adds to the total, which is cleared at the start of this method.
                        _numRecords += info.NumDataRowsInFile;
                    }
                    tmpDateTime = FindMinimumDate(infos);
                    if (tmpDateTime < _minDate)
                    {
                        _minDate = tmpDateTime;
                    }
                    tmpDateTime = FindMaximumDate(infos);
                    if (tmpDateTime > _maxDate)
                    {
                        _maxDate = tmpDateTime;
                    }
                    tmpDateTime = FindMaximumImportDate(infos);
                    if (tmpDateTime > _lastImportTime)
                    {
                        _lastImportTime = tmpDateTime;
                    }
                }
            }
        }

        /// <summary>
        /// Loop through the infos and find the maximum import date
        /// </summary>
        /// <param name="infos">infos</param>
        /// <returns>max date</returns>
        private DateTime FindMaximumImportDate(List<StatsInfo> infos)
        {
            DateTime maxTime = DateTime.MinValue;

            if (infos != null)
            {
                foreach (StatsInfo info in infos)
                {
                    if (info.ImportTime > maxTime)
                    {
                        maxTime = info.ImportTime;
                    }
                }
            }
            return maxTime;
        }


        /// <summary>
        /// Loop through the infos and find the maximum date
        /// </summary>
        /// <param name="infos">infos</param>
        /// <returns>max date</returns>
        private DateTime FindMaximumDate(List<StatsInfo> infos)
        {
            DateTime maxTime = DateTime.MinValue;

            if (infos != null)
            {
                foreach (StatsInfo info in infos)
                {
                    if (info.DataEndTime > maxTime)
                    {
                        maxTime = info.DataEndTime;
                    }
                }
            }
            return maxTime;
        }

        /// <summary>
        /// Loop through the infos and find the minimum date
        /// </summary>
        /// <param name="infos">infos</param>
        /// <returns>min date</returns>
        private DateTime FindMinimumDate(List<StatsInfo> infos)
        {
            DateTime minTime = DateTime.MaxValue;

            if (infos != null)
            {
                foreach (StatsInfo info in infos)
                {
                    if (info.DataStartTime < minTime)
                    {
                        minTime = info.DataStartTime;
                    }
                }
            }
            return minTime;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public StatsInfoSummary()
        {
            _incomingStatsInfo = new List<StatsInfo>();
            _outgoingStatsInfo = new List<StatsInfo>();
            _crossFireStatsInfo = new List<StatsInfo>();
            _speedLaneStatsInfo = new List<StatsInfo>();
            _statusStatsInfo = new List<StatsInfo>();
            _bikeTrackStatsInfo = new List<StatsInfo>();
            _minDate = DateTime.MaxValue;
            _maxDate = DateTime.MinValue;
            _minStartDate = DateTime.MaxValue;
            _lastImportTime = DateTime.MinValue;

            _numRecords = 0;

            _datesWithData = new List<DateTime>();
            _datesChecked = false;
        }
    }


}
