using System;
using System.Collections.Generic;
using System.Linq;

namespace BelsaRio.Models.Configuration
{
    /// <summary>
    /// Access to a project model
    /// </summary>
    [Serializable]
    public class ProjectModel
    {
        /// <summary>Summary information for data in the project</summary>
        private StatsInfoSummary _statsInfoSummary;

        /// <summary>Is this a favorite project?</summary>
        public bool IsFavorite { get; set; }

        /// <summary>The Is recent</summary>
        public bool IsRecent { get; set; }

        /// <summary>The Associated Radar Serial number</summary>
        public int? AssociatedRadarSerial { get; set; }

        /// <summary>The Speed Limit</summary>
        public int? SpeedLimit { get; set; }

        /// <summary>The ID</summary>
        public int Id { get; set; }

        /// <summary>The Name</summary>
        public string Name { get; set; }

        /// <summary>The Date</summary>
        public DateTime Date { get; set; }

        /// <summary>The In count</summary>
        public int InCount
        {
            // Reports 0 when the list has been set to null, so a summary whose lists were cleared
            // through the setter still gives a count.
            get
            {
                if (_statsInfoSummary.IncomingStatsInfo == null)
                {
                    return 0;
                }
                else
                    return _statsInfoSummary.IncomingStatsInfo.Count;
            }
        }

        /// <summary>The Out count</summary>
        public int OutCount
        {
            get
            {
                if (_statsInfoSummary.OutgoingStatsInfo == null)
                {
                    return 0;
                }
                else
                    return _statsInfoSummary.OutgoingStatsInfo.Count;
            }
        }

        /// <summary>The Cross Fire count</summary>
        public int CrossFireCount
        {
            get
            {
                if (_statsInfoSummary.CrossFireStatsInfo == null)
                {
                    return 0;
                }
                else
                    return _statsInfoSummary.CrossFireStatsInfo.Count;
            }
        }

        /// <summary>The Speed Lane count</summary>
        public int SpeedLaneCount
        {
            get
            {
                if (_statsInfoSummary.SpeedLaneStatsInfo == null)
                {
                    return 0;
                }
                else
                    return _statsInfoSummary.SpeedLaneStatsInfo.Count;
            }
        }

        /// <summary>The Status count</summary>
        public int StatusCount
        {
            get
            {
                if (_statsInfoSummary.StatusStatsInfo == null)
                {
                    return 0;
                }
                else
                    return _statsInfoSummary.StatusStatsInfo.Count;
            }
        }

        /// <summary>The Bike Track count</summary>
        public int BikeTrackCount
        {
            get
            {
                if (_statsInfoSummary.BikeTrackStatsInfo == null)
                {
                    return 0;
                }
                else
                    return _statsInfoSummary.BikeTrackStatsInfo.Count;
            }
        }

        /// <summary>The Project notes</summary>
        public string ProjectNotes { get; set; }

        /// <summary>
        /// Clone this object
        /// </summary>
        /// <returns>cloned object</returns>
        public ProjectModel Clone()
        {
            // The summary is cloned so the copy can regroup or reanalyse its data sets without
            // changing this project's lists; the StatsInfo objects in them are shared.
            return new ProjectModel
            {
                IsFavorite = IsFavorite,
                IsRecent = IsRecent,
                AssociatedRadarSerial = AssociatedRadarSerial,
                SpeedLimit = SpeedLimit,
                Id = Id,
                Name = Name,
                Date = Date,
                ProjectNotes = ProjectNotes,
                _statsInfoSummary = _statsInfoSummary.Clone()
            };
        }

        /// <summary>Gets the dates that this project has data for</summary>
        public List<DateTime> DatesWithData
        {
            get
            {
                // Built on first read, so this is empty until the lists are filled and stays as
                // first built after later changes.
                return _statsInfoSummary.DatesWithData;
            }
        }

        /// <summary>Holds info on incoming statistical data</summary>
        public List<StatsInfo> IncomingStatsInfo
        {
            get
            {
                return _statsInfoSummary.IncomingStatsInfo;
            }
            set
            {
                _statsInfoSummary.IncomingStatsInfo = value;
            }
        }

        /// <summary>Holds info on outgoing statistical data</summary>
        public List<StatsInfo> OutgoingStatsInfo
        {
            get
            {
                return _statsInfoSummary.OutgoingStatsInfo;
            }
            set
            {
                _statsInfoSummary.OutgoingStatsInfo = value;
            }
        }

        /// <summary>Holds a list of all of the stats infos</summary>
        public List<StatsInfo> MergedStatsInfo
        {
            get
            {
                // Null until AnalyzeProject has run with non-null incoming and outgoing lists.
                return _statsInfoSummary.MergedStatsInfo;
            }
        }

        /// <summary>Holds info on cross fire statistical data</summary>
        public List<StatsInfo> CrossFireStatsInfo
        {
            get
            {
                return _statsInfoSummary.CrossFireStatsInfo;
            }
            set
            {
                _statsInfoSummary.CrossFireStatsInfo = value;
            }
        }

        /// <summary>Inf on the speed lanes data</summary>
        public List<StatsInfo> SpeedLaneStatsInfo
        {
            get
            {
                return _statsInfoSummary.SpeedLaneStatsInfo;
            }
            set
            {
                _statsInfoSummary.SpeedLaneStatsInfo = value;
            }
        }

        /// <summary>Holds info on the status data</summary>
        public List<StatsInfo> StatusStatsInfo
        {
            get
            {
                return _statsInfoSummary.StatusStatsInfo;
            }
            set
            {
                _statsInfoSummary.StatusStatsInfo = value;
            }
        }

        /// <summary>Holds info on the bike track data</summary>
        public List<StatsInfo> BikeTrackStatsInfo
        {
            get
            {
                return _statsInfoSummary.BikeTrackStatsInfo;
            }
            set
            {
                _statsInfoSummary.BikeTrackStatsInfo = value;
            }
        }

        /// <summary>Maximum date of all of the data</summary>
        public DateTime MaximumDate
        {
            // Only meaningful after AnalyzeProject; before that it holds DateTime.MinValue.
            get { return _statsInfoSummary.MaximumDate; }
        }

        /// <summary>Minimum date of all of the data</summary>
        public DateTime MinimumDate
        {
            // Only meaningful after AnalyzeProject; before that it holds DateTime.MaxValue.
            get { return _statsInfoSummary.MinimumDate; }
        }

        /// <summary>Minimum Date</summary>
        public DateTime MinStartDate
        {
            get { return _statsInfoSummary.MinStartDate; }
        }

        /// <summary>Minimum stopping date</summary>
        public DateTime MinStopDate
        {
            get { return _statsInfoSummary.MinStopDate; }
        }

        /// <summary>Last import time</summary>
        public DateTime LastImportTime
        {
            get { return _statsInfoSummary.LastImportTime; }
        }

        /// <summary>Number of different records</summary>
        public int NumberOfRecords
        {
            // Summed during FindDateRanges, which clears the total first.
            get { return _statsInfoSummary.NumberOfRecords; }
        }

        /// <summary>
        /// Find the statistics for this project
        /// </summary>
        public void AnalyzeProject()
        {
            // Merge runs first so MergedStatsInfo is current; the date ranges are worked out from
            // the separate lists, not from the merged one.
            _statsInfoSummary.MergeStatsInfos();
            _statsInfoSummary.FindDateRanges();
        }

        /// <summary>
        /// Move a given object from incoming to outgoing or vice versa
        /// </summary>
        /// <param name="changedInfo">statistical info to change</param>
        public void ChangeStatsInfo(StatsInfo changedInfo)
        {
            // The merged list is not rebuilt here; call AnalyzeProject again to bring it and the
            // date ranges up to date.
            _statsInfoSummary.ChangeStatsInfo(changedInfo);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ProjectModel()
        {
            // Created here so every property that reaches through the summary can assume it is not
            // null.
            _statsInfoSummary = new StatsInfoSummary();
            ProjectNotes = string.Empty;
        }
    }
}
