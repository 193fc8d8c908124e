/*
 * Builds a speed tally for an incoming channel and an optional outgoing channel. Counts are added
 * per speed bin; DoSum derives each channel's 85th-percentile count and speed; GetTallyRows lays
 * out the bins and these figures as report rows with tally marks. Both channels share one bin
 * width and one speed range. Every loop walks from _minSpeed to _maxSpeed in steps of _binWidth
 * and indexes each bin directly, so a channel with data needs an entry for every bin in that
 * range, and _binWidth must be positive for the loops to end. The outgoing dictionary stays null
 * until the first outgoing count or an AddOutgoingTally call. DoSum and GetTallyRows treat a null
 * or empty dictionary as an absent channel. Call DoSum before GetTallyRows, because the rows print
 * the 85th-percentile fields as they stand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.Models.Reports
{
    [Serializable]
    public class TallyReportData
    {
        #region fields
        private DateTime _startDate;
        private DateTime _stopDate;
        /// <summary>
        /// Keyed by the speed value passed to AddSpeedCount, not by a bin index. The keys must
        /// therefore be the bin speeds that the loops visit (_minSpeed, _minSpeed + _binWidth, and
        /// so on) for the lookups to find them.
        /// </summary>
        private Dictionary<int, int> _inSpeedBinToCount;
        private Dictionary<int, int> _outSpeedBinToCount;
        private int _inTotal;
        private int _outTotal;

        /// <summary>
        /// These four fields stay 0 until DoSum or an Add...Tally call sets them, and GetTallyRows
        /// prints whatever they hold.
        /// </summary>
        private int _in85Count;
        private int _out85Count;
        private int _in85Speed;
        private int _out85Speed;

        // Certain aspects are similar across both channels
        private int _binWidth;
        private int _minSpeed;
        private int _maxSpeed;
        private string _dataSetUnits;
        #endregion

        #region Public properties
        public DateTime StartDate
        {
            get
            {
                return _startDate;
            }
        }
        public DateTime StopDate
        {
            get
            {
                return _stopDate;
            }
        }
        public int InTotal
        {
            get
            {
                return _inTotal;
            }
        }
        public int OutTotal
        {
            get
            {
                return _outTotal;
            }
        }
        public int In85Count
        {
            get
            {
                return _in85Count;
            }
        }
        public int Out85Count
        {
            get
            {
                return _out85Count;
            }
        }
        public int In85Speed
        {
            get
            {
                return _in85Speed;
            }
        }
        public int Out85Speed
        {
            get
            {
                return _out85Speed;
            }
        }
        public string DataSetUnits
        {
            get
            {
                return _dataSetUnits;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Only the incoming dictionary is created here. The outgoing one starts null and is
        /// created on demand, which lets the report methods tell a one-channel tally from a
        /// two-channel one.
        /// </summary>
        public TallyReportData(int binWidth, DateTime startDate, DateTime stopDate, int minSpeed, int maxSpeed, string dataSetUnits)
        {
            _dataSetUnits = dataSetUnits;
            _binWidth = binWidth;
            _minSpeed = minSpeed;
            _maxSpeed = maxSpeed;
            _inTotal = 0;
            _outTotal = 0;

            _startDate = startDate;
            _stopDate = stopDate;

            _inSpeedBinToCount = new Dictionary<int, int>();
            _outSpeedBinToCount = null;
        }
        #endregion


        #region Public methods
        /// <summary>
        /// Overwrites rather than adds: the total, the 85th-percentile figures and the incoming bin
        /// dictionary are taken from the other tally. The dictionary is shared by reference, so
        /// counts later added through either object appear in both. A null argument leaves this
        /// tally unchanged.
        /// </summary>
        public void AddIncomingTally(TallyReportData incoming)
        {
            if (incoming != null)
            {
                _inTotal = incoming.InTotal;
                _in85Count = incoming.In85Count;
                _in85Speed = incoming.In85Speed;
                _inSpeedBinToCount = incoming._inSpeedBinToCount;
            }
        }
        /// <summary>
        /// Works like AddIncomingTally for the outgoing channel. It reads the other tally's
        /// outgoing fields, so that tally must have been filled with isOut set to true; otherwise
        /// its null outgoing dictionary is copied in.
        /// </summary>
        public void AddOutgoingTally(TallyReportData outgoing)
        {
            if (outgoing != null)
            {
                _outTotal = outgoing.OutTotal;
                _out85Count = outgoing.Out85Count;
                _out85Speed = outgoing.Out85Speed;
                _outSpeedBinToCount = outgoing._outSpeedBinToCount;
            }
        }

        /// <summary>
        /// Checks speed only against the inclusive range; it is not snapped to a bin. Passing 37
        /// when the bins are 35 and 40 creates a key that the bin loops never visit, yet it still
        /// adds to the total. Repeated calls for the same speed accumulate, so 3 and then 4 gives
        /// 7.
        /// </summary>
        public void AddSpeedCount(int speed, int count, bool isOut)
        {
            if (speed < _minSpeed)
            {
                throw new ArgumentException(string.Format("{0} is below minimum speed of {1}", speed, _minSpeed));
            }
            if (speed > _maxSpeed)
            {
                throw new ArgumentException(string.Format("{0} is above maximum speed of {1}", speed, _maxSpeed));
            }
            if (!isOut)
            {
                if (!_inSpeedBinToCount.ContainsKey(speed))
                {
                    _inSpeedBinToCount[speed] = count;
                }
                else
                {
                    _inSpeedBinToCount[speed] += count;
                }
                _inTotal += count;
            }
            else
            {
                if (_outSpeedBinToCount == null)
                {
                    _outSpeedBinToCount = new Dictionary<int, int>();
                }
                if (!_outSpeedBinToCount.ContainsKey(speed))
                {
                    _outSpeedBinToCount[speed] = count;
                }
                else
                {
                    _outSpeedBinToCount[speed] += count;
                }
                _outTotal += count;
            }
        }
        /// <summary>
        /// Writes the incoming counts and then the outgoing counts, one per line from the highest
        /// bin down, with no separator between the two channels.
        /// </summary>
        public string DumpBins()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(InternalDumpBins(_inSpeedBinToCount));
            sb.Append(InternalDumpBins(_outSpeedBinToCount));
            return sb.ToString();
        }

        private string InternalDumpBins(Dictionary<int, int> speedBinToCount)
        {
            StringBuilder sb = new StringBuilder();
            // Only null is skipped here. An empty dictionary reaches the indexer and throws
            // KeyNotFoundException on the first bin.
            if (speedBinToCount != null)
            {
                int speed = _maxSpeed;
                while (speed >= _minSpeed)
                {
                    sb.Append(string.Format("{0}", speedBinToCount[speed]));
                    sb.Append(Environment.NewLine);
                    speed -= _binWidth;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// The target count is the total times 0.85, rounded to the nearest integer. The bins are
        /// then summed upward from _minSpeed, and the first bin whose running sum reaches the
        /// target gives the 85th-percentile speed. Example: bins 30, 35 and 40 hold 5, 10 and 5, so
        /// the total of 20 gives a target of 17; the running sums are 5, 15 and 20, so the speed is
        /// 40. With a total of 0, the target is 0 and the lowest bin is chosen.
        /// </summary>
        public void DoSum()
        {
            if (_inSpeedBinToCount != null && _inSpeedBinToCount.Count > 0)
            {
                _in85Count = (int)Math.Round(((double)_inTotal) * (double)0.85);
                int runningTally = 0;

                for (int speed = _minSpeed; speed <= _maxSpeed; speed += _binWidth)
                {
                    runningTally += _inSpeedBinToCount[speed];
                    if (runningTally >= _in85Count)
                    {
                        // The stored speed is the bin speed itself. With width 5
                        // and bin 45, the value is 45.
                        _in85Speed = speed;
                        break;
                    }
                }
            }

            if (_outSpeedBinToCount != null && _outSpeedBinToCount.Count > 0)
            {
                // The outgoing pass ends with return instead of break, which has the same effect
                // because nothing follows it in the method.
                _out85Count =  (int) Math.Round(((double) _outTotal) * (double) 0.85);
                int runningTally = 0;
                for (int speed = _minSpeed; speed <= _maxSpeed; speed += _binWidth)
                {
                    runningTally += _outSpeedBinToCount[speed];
                    if (runningTally >= _out85Count)
                    {
                        _out85Speed = speed;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Produces one row per bin, from _maxSpeed down to _minSpeed, followed by four summary
        /// rows: totals, the 0.85 factor, the 85th-percentile counts and the 85th-percentile
        /// speeds. Each row has five columns: speed label, incoming marks, incoming count, outgoing
        /// marks and outgoing count.
        /// </summary>
        public List<TallyRowContainer> GetTallyRows()
        {
            List<TallyRowContainer> rows = new List<TallyRowContainer>();
            int speed = _maxSpeed;
            TallyRowContainer summaryRow;
            string[] rowData;
            while (speed >= _minSpeed)
            {
                rowData = new string[] {null, null, null, null, null};
                summaryRow = new TallyRowContainer(rowData, false);
                // The row is added before its array is filled. This works because
                // TallyRowContainer keeps the same array, so the writes below appear in the stored
                // row.
                rows.Add(summaryRow);

                // The top bin is labelled as an open upper bound and the bottom bin as an open
                // lower bound. If _minSpeed equals _maxSpeed, the single row gets the >= label.
                if (speed == _maxSpeed)
                {
                    rowData[0] = ">= " + speed;
                }
                else if (speed == _minSpeed)
                {
                    rowData[0] = "<= " + speed;
                }
                else
                {
                    rowData[0] = speed.ToString();
                }
                if (_inSpeedBinToCount != null && _inSpeedBinToCount.Count > 0)
                {
                    rowData[1] = BuildTallyMarks(_inSpeedBinToCount[speed]);
                    rowData[2] = _inSpeedBinToCount[speed].ToString();
                }
                if (_outSpeedBinToCount != null && _outSpeedBinToCount.Count > 0)
                {
                    rowData[3] = BuildTallyMarks(_outSpeedBinToCount[speed]);
                    rowData[4] = _outSpeedBinToCount[speed].ToString();
                }
                
                speed -= _binWidth;
            }
            // Totals
            rowData = new string[] {null, null, null, null, null};
            rowData[2] = _inTotal.ToString();
            // A zero outgoing figure is left blank, so an absent channel and a channel whose total
            // is 0 print the same. The incoming figures are always printed, even when they are 0.
            if (_outTotal > 0)
            {
                rowData[4] = _outTotal.ToString();
            }
            summaryRow = new TallyRowContainer(rowData, true);
            rows.Add(summaryRow);
            // 85th percentile
            rowData = new string[] { null, null, null, null, null};
            rowData[2] = rowData[4] = "x 0.85";
            summaryRow = new TallyRowContainer(rowData, true);
            rows.Add(summaryRow);
            rowData = new string[] { null, null, null, null, null};
            rowData[1] = rowData[3] = "85th Percentile Vehicles (counts)";
            rowData[2] = _in85Count.ToString();
            if (_out85Count > 0)
            {
                rowData[4] = _out85Count.ToString();
            }
            summaryRow = new TallyRowContainer(rowData, true);
            rows.Add(summaryRow);
            rowData = new string[] { null, null, null, null, null};
            rowData[1] = rowData[3] = StringResources.STR_85ThPercentileSpeed;
            rowData[2] = _in85Speed.ToString();
            if (_out85Speed > 0)
            {
                rowData[4] = _out85Speed.ToString();
            }
            summaryRow = new TallyRowContainer(rowData, true);
            rows.Add(summaryRow);
            return rows;
        }

        /// <summary>
        /// Draws one group of five bars for every five counts, plus single bars for the remainder,
        /// so 12 gives "||||| ||||| ||". Trim removes the trailing space left when the count is a
        /// multiple of five, so 10 gives "||||| |||||". A count of 0 or less gives an empty string.
        /// </summary>
        private string BuildTallyMarks(int n)
        {
            StringBuilder sb = new StringBuilder();
            int nGroups = n / 5;
            int nExtras = n % 5;
            for (int groupIndex = 0; groupIndex < nGroups; groupIndex++)
            {
                sb.Append("||||| ");
            }
            for (int extrasIndex = 0; extrasIndex < nExtras; extrasIndex++)
            {
                sb.Append("|");
            }
            return sb.ToString().Trim(" ".ToCharArray());
        }
        #endregion
    } 
}
