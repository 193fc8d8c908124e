/*
 * Builds a speeder table: five column headers and one SpeederRow per hour with the vehicle count,
 * average speed, count over the limit and average speeder speed. ToCsv writes the headers and rows
 * as quoted, comma-separated text. ToDataSet builds a single-table DataSet of string columns and,
 * at the same time, records the widest text in each column. The header list and widths exist only
 * after ToDataSet runs and are not serialized, so after deserialization Cols is -1 and FieldWidths
 * is null until ToDataSet is called again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace BelsaRio.Models.Reports
{
    [Serializable()]
    public class SpeederPage
    {
        private String _title;
        private String _startingHourHeader;
        private String _countHeader;
        private String _allAverageSpeedHeader;
        private String _violatorCountsHeader;
        private String _violatorAverageSpeedHeader;
        private List<SpeederRow> _rowList;

        /// <summary>
        /// Filled by ToDataSet and used for Cols. Being NonSerialized, it is null again after
        /// deserialization.
        /// </summary>
        [NonSerialized()]
        private List<String> _header;
        /// <summary>
        /// One width per column, in characters: the longest of the header and every cell in that
        /// column. Set only by ToDataSet.
        /// </summary>
        [NonSerialized()]
        private List<int> _fieldWidths;

        public String Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }
        
        public String StartingHourHeader
        {
            get
            {
                return _startingHourHeader;
            }
            set
            {
                _startingHourHeader = value;
            }
        }

        public String CountHeader
        {
            get
            {
                return _countHeader;
            }
            set
            {
                _countHeader = value;
            }
        }

        public String AllAverageSpeedHeader
        {
            get
            {
                return _allAverageSpeedHeader;
            }
            set
            {
                _allAverageSpeedHeader = value;
            }
        }

        public String ViolatorCountsHeader
        {
            get
            {
                return _violatorCountsHeader;
            }
            set
            {
                _violatorCountsHeader = value;
            }
        }

        public String ViolatorAverageSpeedHeader
        {
            get
            {
                return _violatorAverageSpeedHeader;
            }
            set
            {
                _violatorAverageSpeedHeader = value;
            }
        }

        public List<SpeederRow> RowList
        {
            get
            {
                return _rowList;
            }
        }

        public List<int> FieldWidths
        {
            get
            {
                return _fieldWidths;
            }
        }

        /// <summary>
        /// -1 signals a missing list. The constructor always creates the list, so in practice this
        /// is the number of rows added.
        /// </summary>
        public int Rows
        {
            get
            {
                int rowCount = -1;

                if (_rowList != null)
                {
                    rowCount = RowList.Count;
                }
                return rowCount;
            }
        }

        /// <summary>
        /// Stays -1 until ToDataSet has built the header list; after that it is 5.
        /// </summary>
        public int Cols
        {
            get
            {
                int colCount = -1;

                if (_header != null)
                {
                    colCount = _header.Count;
                }
                return colCount;
            }
        }
        
        public void AddSpeederRow(SpeederRow newRow)
        {
            _rowList.Add(newRow);
        }

        public void AddSpeederRow(OverLimitNumbers oln, DateTime rowTime)
        {
            AddSpeederRow(new SpeederRow(oln, rowTime));
        }
        
        /// <summary>
        /// Each value is wrapped in double quotes, with commas between columns and a newline after
        /// each line. A row for 7 AM with 42 vehicles begins "07:00:00","42", followed by the three
        /// speed and count strings as the row formats them.
        /// </summary>
        public String ToCsv()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(String.Format("\"{0}\",", _startingHourHeader));
            sb.Append(String.Format("\"{0}\",", _countHeader));
            sb.Append(String.Format("\"{0}\",", _allAverageSpeedHeader));
            sb.Append(String.Format("\"{0}\"," ,_violatorCountsHeader));
            sb.Append(String.Format("\"{0}\""  ,_violatorAverageSpeedHeader));
            sb.Append(Environment.NewLine);

            for (int i = 0; i < Rows; i++)
            {
                // The 24-hour HH:mm:ss format writes the row time with seconds and without a date,
                // so rows from different days with the same hour look alike.
                sb.Append(String.Format("\"{0}\",", _rowList[i].RowTime.ToString("HH:mm:ss")));
                sb.Append(String.Format("\"{0}\",", _rowList[i].TotalVech.ToString()));                
                sb.Append(String.Format("\"{0}\",", _rowList[i].AverageSpeedStr));                         
                sb.Append(String.Format("\"{0}\",", _rowList[i].CountOverLimitStr));                       
                sb.Append(String.Format("\"{0}\"" , _rowList[i].AverageSpeederStr));                       
                sb.Append(Environment.NewLine);
            }
            return sb.ToString();
        }

        public DataSet ToDataSet()
        {
            DataSet dataSet;
            DataTable dataTable;
            DataRow newRow;
            List<String> CommaSepHeader = new List<string>();

            dataSet = new DataSet();
            // Every call creates a new DataSet and new header and width lists, so widths from an
            // earlier call are discarded.
            dataTable = dataSet.Tables.Add();
            _fieldWidths = new List<Int32>();
            _header = new List<String>();
            // set up header
            _header.Add(_startingHourHeader);
            _header.Add(_countHeader);
            _header.Add(_allAverageSpeedHeader);
            _header.Add(_violatorCountsHeader);
            _header.Add(_violatorAverageSpeedHeader);
            foreach (String hdr in _header)
            {
                // Each width starts at the header length and only grows. For example, a "Count"
                // header sets 5, and a row total of 123456 raises it to 6.
                _fieldWidths.Add(hdr.Length);
                CommaSepHeader.Add(hdr);
                // Every column is typed as string with an empty expression, so the row values
                // below are stored as formatted text.
                dataTable.Columns.Add(hdr, typeof(String), String.Empty);
            }
            // add rows
            for (int i = 0; i < Rows; i++)
            {                
                newRow = dataTable.NewRow();
                String thisRowField;
                newRow[0] = thisRowField = _rowList[i].RowTime.ToString("HH:mm:ss");  // time is set to start of the hour
                if (thisRowField.Length > _fieldWidths[0])
                {
                    _fieldWidths[0] = thisRowField.Length;
                }
                newRow[1] = thisRowField = _rowList[i].TotalVech.ToString();
                if (thisRowField.Length > _fieldWidths[1])
                {
                    _fieldWidths[1] = thisRowField.Length;
                }
                newRow[2] = thisRowField = _rowList[i].AverageSpeedStr;                        // overall average speed
                if (thisRowField.Length > _fieldWidths[2])
                {
                    _fieldWidths[2] = thisRowField.Length;
                }
                newRow[3] = thisRowField = _rowList[i].CountOverLimitStr;                       // count of speeder vehicles
                if (thisRowField.Length > _fieldWidths[3])
                {
                    _fieldWidths[3] = thisRowField.Length;
                }
                newRow[4] = thisRowField = _rowList[i].AverageSpeederStr;                       // average speeder vehicles
                if (thisRowField.Length > _fieldWidths[4])
                {
                    _fieldWidths[4] = thisRowField.Length;
                }
                dataTable.Rows.Add(newRow);
            }
            return dataSet;
        }

        public SpeederPage()
        {
            _title = String.Empty;
            _startingHourHeader = String.Empty; ;
            _countHeader = String.Empty; ;
            _allAverageSpeedHeader = String.Empty; ;
            _violatorCountsHeader = String.Empty; ;
            _violatorAverageSpeedHeader = String.Empty; ;
            // Headers start as empty strings rather than null, so ToCsv and ToDataSet can run
            // before any header is set.
            _rowList = new List<SpeederRow>();
        }
    }
}
