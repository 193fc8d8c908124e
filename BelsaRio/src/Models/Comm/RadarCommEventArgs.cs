/*
 * Carries the data of one radar communication event to its handlers. Each constructor fills one
 * group of fields for one kind of event: a text message, a received total in KB, an exception, or
 * page-read statistics with start and end times. The read-only properties expose those fields.
 * Fields a constructor does not set keep their defaults of empty strings, null, zero, -1 or the
 * construction time. Only userobj can be changed after construction.
 */
using System;

namespace BelsaRio.Models.Comm
{
    public class RadarCommEventArgs : EventArgs
    {
        private string _oobdata = string.Empty;
        private float _totalRxKB = 0;
        private string _portname = string.Empty;
        private object _userObj = null;
        private int _id = (int)(-1);
        private string _getinfostr = string.Empty;
        private Exception _ex = null;
        private string _connectprogress = string.Empty;
        private string _errstr = string.Empty;
        /// <summary>
        /// Both timestamps default to the moment of construction, so statsStartDT and statsEndDT
        /// are equal unless the statistics constructor supplied them.
        /// </summary>
        private DateTime _startts = DateTime.Now;
        private DateTime _endts = DateTime.Now;
        private int _pgnum = 0;
        private int _lastReadKbps = 0;

        /// <summary>
        /// The one string is copied into all five text fields, so oobdata, portname, getinfostr,
        /// connectprogress and CommErrStr all return it, whichever one a handler reads.
        /// </summary>
        public RadarCommEventArgs(string datastr)
        {
            _oobdata = datastr;
            _portname = datastr;
            _getinfostr = datastr;
            _connectprogress = datastr;
            _errstr = datastr;
        }

        /// <summary>
        /// Unlike the single-string constructor, this one leaves connectprogress and CommErrStr
        /// empty.
        /// </summary>
        public RadarCommEventArgs(string datastr, object userobj)
        {
            _oobdata = datastr;
            _portname = datastr;
            _userObj = userobj;
            _getinfostr = datastr;
        }

        public RadarCommEventArgs()
        {
            
        }

        public RadarCommEventArgs(float rxKB)
        {
            _totalRxKB = (float)rxKB;
        }

        public RadarCommEventArgs(Exception ex)
        {
            _ex = ex;
        }

        public RadarCommEventArgs(DateTime startts, DateTime endts, int pgnum, int kbps)
        {
            _startts = startts;
            _endts = endts;
            _pgnum = pgnum;
            _lastReadKbps = kbps;
        }

        public Exception ex
        {
            get { return _ex; }
        }

        public string connectprogress
        {
            get { return _connectprogress; }
        }

        public string oobdata
        {
            get { return _oobdata; }
        }

        public float totalRxKB
        {
            get { return _totalRxKB; }
        }

        public string portname
        {
            get { return _portname; }
        }

        public object userobj
        {
            get { return _userObj; }
            set { _userObj = value; }
        }

        public string getinfostr
        {
            get { return _getinfostr; }
        }

        public DateTime statsStartDT
        {
            get { return _startts; }
        }

        public DateTime statsEndDT
        {
            get { return _endts; }
        }

        public int pgnum
        {
            get { return _pgnum; }
        }

        public string CommErrStr
        {
            get { return _errstr; }
        }

        public int kbps
        {
            get { return _lastReadKbps; }
        }
    }
}
