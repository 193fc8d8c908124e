using System;
using System.Linq;
using System.Text;
using BelsaRio.StatsAnalyzer.Internationalization;


namespace BelsaRio.Models.Configuration
{
    /// <summary>
    /// A representation of the StatsInfo object of the database
    /// </summary>
    [Serializable]
    public class StatsInfo : IComparable
    {
        /// <summary>A unique integer for the data set</summary>
        private int _dataId;

        /// <summary>Project The data set is associated with</summary>
        private int _projectId;

        /// <summary>The data files name</summary>
        private string _dataFileName;

        /// <summary>Time the data was imported to flash storage</summary>
        private DateTime _importTime;

        /// <summary>Length of the ONA file</summary>
        private int _numDataRowsInFile;

        /// <summary>Start of the oldest record in the ONA file</summary>
        private DateTime _dataStartTime;

        /// <summary>End of the newest record in the ONA file</summary>
        private DateTime _dataEndTime;

        /// <summary>Any notes about the import process</summary>
        private string _importNotes;

        /// <summary>Number of data bins</summary>
        private int _numBins;

        /// <summary>The bins interval in 10ths of kp</summary>
        private int _binIntervals;

        /// <summary>The categorization name</summary>
        private string _datasetName;

        /// <summary>Either KPH or MPH.</summary>
        private string _units;

        /// <summary>Which direction is the data for?</summary>
        private TARGET_DIRECTION _dir;

        /// <summary>The record Type</summary>
        private FLASH_STORAGE_RECORD _recType;

        /// <summary>If this project has been exported, this will be the full path to the export file for this data set</summary>
        private string _exportFile;

        /// <summary>The latitude associated with the set of data</summary>
        private double? _lat;

        /// <summary>The longitude associated with the set of data</summary>
        private double? _lon;

        /// <summary>The image ID passed in from the radar. It is useful for tying SS2/SSS and ES to pictures</summary>
        private int? _imageId;

        /// <summary>the RadarID provided from the Radar</summary>
        private string _radarId;

        /// <summary>Is the data histogram data (true) or stats data</summary>
        private bool _isHistogram;

        /// <summary>A unique integer for the data set</summary>
        public int DataId
        {
            get { return _dataId; }
            set { _dataId = value; }
        }

        /// <summary>Project The data set is associated with</summary>
        public int ProjectId
        {
            get { return _projectId; }
            set { _projectId = value; }
        }

        /// <summary>The data files name</summary>
        public string DataFileName
        {
            get { return _dataFileName; }
            set { _dataFileName = value; }
        }

        /// <summary>Time the data was imported to flash storage</summary>
        public DateTime ImportTime
        {
            get { return _importTime; }
            set { _importTime = value; }
        }

        /// <summary>Length of the ONA file</summary>
        public int NumDataRowsInFile
        {
            get { return _numDataRowsInFile; }
            set { _numDataRowsInFile = value; }
        }

        /// <summary>Start of the oldest record in the ONA file</summary>
        public DateTime DataStartTime
        {
            get { return _dataStartTime; }
            set { _dataStartTime = value; }
        }

        /// <summary>End of the newest record in the ONA file</summary>
        public DateTime DataEndTime
        {
            get { return _dataEndTime; }
            set { _dataEndTime = value; }
        }

        /// <summary>Any notes about the import process</summary>
        public string ImportNotes
        {
            get { return _importNotes; }
            set { _importNotes = value; }
        }

        /// <summary>Number of data bins</summary>
        public int NumBins
        {
            get { return _numBins; }
            set { _numBins = value; }
        }

        /// <summary>The bins interval in 10ths of kp</summary>
        public int BinIntervals
        {
            get { return _binIntervals; }
            set { _binIntervals = value; }
        }

        /// <summary>The categorization name</summary>
        public string DatasetName
        {
            get { return _datasetName; }
            set { _datasetName = value; }
        }

        /// <summary>Either KPH or MPH.</summary>
        public string Units
        {
            get { return _units; }
            set { _units = value; }
        }

        /// <summary>Which direction is the data for?</summary>
        public TARGET_DIRECTION Dir
        {
            get { return _dir; }
            set { _dir = value; }
        }

        /// <summary>The record Type</summary>
        public FLASH_STORAGE_RECORD RecType
        {
            get { return _recType; }
            set
            {
                _recType = value;
                // Keeps IsHistogram in step with the record type; it has no setter of its own, so
                // this is the only way it changes.
                SetIsHistogram();
            }
        }

        /// <summary>If this project has been exported, this will be the full path to the export file for this data set</summary>
        public string ExportFile
        {
            get { return _exportFile; }
            set { _exportFile = value; }
        }

        /// <summary>The latitude associated with the set of data</summary>
        public double? Lat
        {
            get { return _lat; }
            set { _lat = value; }
        }

        /// <summary>The longitude associated with the set of data</summary>
        public double? Lon
        {
            get { return _lon; }
            set { _lon = value; }
        }

        /// <summary>The image ID passed in from the radar. It is useful for tying SS2/SSS and ES to pictures</summary>
        public int? ImageId
        {
            get { return _imageId; }
            set { _imageId = value; }
        }

        /// <summary>the RadarID provided from the Radar</summary>
        public string RadarId
        {
            get { return _radarId; }
            set { _radarId = value; }
        }

        /// <summary>Is the data histogram data (true) or stats data</summary>
        public bool IsHistogram { get { return _isHistogram; } }

        /// <summary>
        /// Overridden ToString
        /// </summary>
        /// <returns>description of the data set</returns>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(string.Format("DataSet: '{0}' Project: {1} DataId: {2}", _datasetName, _projectId, _dataId));
            builder.Append(Environment.NewLine);
            // The label comes from the localised string resources while the other labels stay
            // fixed text.
            builder.Append(string.Format(StringResources.STR_NumberOfRecords + ": {0}", _numDataRowsInFile));
            builder.Append(Environment.NewLine);
            builder.Append(string.Format("RadarID: {0}", _radarId));
            builder.Append(Environment.NewLine);
            return builder.ToString();
        }

        /// <summary>
        /// Checks to see if two data objects are compatible for the chart 
        /// i.e: mph&lt;=&gt;kph or Stats&lt;=&gt;Histogram or incoming&lt;=&gt;outgoing
        /// </summary>
        /// <param name="other">Another Stats Info object to compare to</param>
        /// <param name="merging">Will these be merged together - i.e. is the copmarison for all stats</param>
        /// <returns>true - can be shown on same graph</returns>
        public bool IsCompatible(StatsInfo other, bool merging)
        {
            // Merging only checks units and record-type compatibility, so incoming and outgoing
            // data of the same kind can share a chart.
            if (merging)
            {
                // An empty Units on the other set is accepted with any units. A RECORD_NOT_DEFINED
                // type on this set skips the type check. Status records on either side are always
                // compatible.
                if (((!String.IsNullOrEmpty(other.Units) && !other.Units.Equals(this.Units)) ||
                    (!EnumUtils.AreCompatible(other.RecType, this.RecType) && this.RecType != FLASH_STORAGE_RECORD.RECORD_NOT_DEFINED)) &&
                    (this.RecType != FLASH_STORAGE_RECORD.RECORD_STATUS && other.RecType != FLASH_STORAGE_RECORD.RECORD_STATUS))
                {
                    return false;
                }
            }
            else
            {
                // Without merging, the record type must match exactly and the direction must match
                // unless this set has DIR_NONE. Empty units and status records get the same
                // allowances as above.
                if (((!String.IsNullOrEmpty(other.Units) && !other.Units.Equals(this.Units)) ||
                    ((other.RecType != this.RecType && this.RecType != FLASH_STORAGE_RECORD.RECORD_NOT_DEFINED) ||
                    (other.Dir != this.Dir && this.Dir != TARGET_DIRECTION.DIR_NONE))) &&
                    (this.RecType != FLASH_STORAGE_RECORD.RECORD_STATUS && other.RecType != FLASH_STORAGE_RECORD.RECORD_STATUS))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Sets the is histogram based on the record type
        /// </summary>
        private void SetIsHistogram()
        {
            // Only the four histogram record types listed set this; every other type, including
            // undefined, counts as stats data.
            _isHistogram = false;
            if ((_recType == FLASH_STORAGE_RECORD.RECORD_HIST_MPH5) || (_recType == FLASH_STORAGE_RECORD.RECORD_HIST_MPH3) ||
                        (_recType == FLASH_STORAGE_RECORD.RECORD_HIST_KPH10) || (_recType == FLASH_STORAGE_RECORD.RECORD_HIST_KPH5))
            {
                _isHistogram = true;
            }
        }

        #region IComparable Members

        /// <summary>
        /// Sorting of the data.
        /// </summary>
        /// <param name="obj">other object</param>
        /// <returns>integer of comaprison</returns>
        public int CompareTo(object obj)
        {
            // Sorts newest import first: the other item is compared to this one, reversing the
            // usual order. A non-StatsInfo compares as equal.
            StatsInfo other = obj as StatsInfo;
            if (other != null)
            {
                return (other.ImportTime.CompareTo(this.ImportTime));
            }
            return 0;
        }

        #endregion

        /// <summary>Default Constructor</summary>
        public StatsInfo()
        {
            Lat = null;
            Lon = null;
            ImageId = null;
        }
    }

}
