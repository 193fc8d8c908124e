/*
 * Declares the helper types nested in the partial SerialPortForm, plus a few namespace-level types
 * that sit beside it. These include delegate signatures, enums for key codes, stepping modes,
 * search options and search outcomes, and small holders for radar connection details and
 * per-target summaries. targetsToPlotTogetherClass builds shared plot bounds: call ClearData, then
 * AddTarget once per target history, then read the bounds that cover every added target. Outside
 * the form, a RichTextBox extension appends coloured text, and SerialPortRequestEventArgs carries
 * a message with its event kind.
 */
namespace BelsaRio.StatsAnalyzer
{
    using Core;
    using DevExpress.Spreadsheet;
    using DevExpress.XtraEditors;
    using Microsoft.Win32.SafeHandles;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO.Ports;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;
    using System.Security.Permissions;
    using System.Windows.Forms;

    public partial class SerialPortForm : Form
    {
        public delegate void PhotoCapturedHandler(string filename, string id, DateTime dtinRadar);
        public delegate void SendMessageDelegate(object sender, string message);
        private delegate void CleanupBeforeDisconnect();
        /// <summary>
        /// The values match the ASCII control characters that Ctrl+A, Ctrl+C and Ctrl+V produce, so
        /// a key character can be compared against these members.
        /// </summary>
        private enum KeyCode
        {
            SelectAll = 1,
            Copy = 3,
            Paste = 22
        }

        /// <summary>
        /// These flags are static, so every SerialPortForm instance in the process shares them
        /// rather than keeping its own.
        /// </summary>
        private static bool generalRadarGUIInitDone = false;
        private static bool generalRadarGUIInitStarted = false;
        private static readonly object _locker = new object();
        private static object numsearchlock = new object();
        /// <summary>
        /// Sorts results by ascending pcterr. For pcterr values of 2.5 and 1.0 it returns 1, so the
        /// 2.5 entry goes after the 1.0 one. A NaN makes both tests false and counts as equal.
        /// </summary>
        public class mysort : IComparer<results>
        {
            public int Compare(results x, results y)
            {
                if (x.pcterr > y.pcterr)
                {
                    return 1;
                }
                if (x.pcterr < y.pcterr)
                {
                    return -1;
                }
                return 0;
            }
        }

        /// <summary>
        /// This is a value type, so a results taken from a list or array is a copy, and changing it
        /// leaves the stored element unchanged.
        /// </summary>
        public struct results
        {
            public int startoffset;
            public int pctofage;
            public double pcterr;
        }

        /// <summary>
        /// Only the first member is given a value, so the rest number on from it: NextLoggedTarget
        /// is 1, SpecificTargetByCountStamp is 2 and DoNotShow is 3.
        /// </summary>
        private enum PD300TargetStepMode 
        { 
            NextTargt = 0, 
            NextLoggedTarget, 
            SpecificTargetByCountStamp, 
            DoNotShow 
        } ;

        private class targetsToPlotTogetherClass
        {
            /// <summary>
            /// The minimum starts at Int32.MaxValue and the maxima start at 0, so the first
            /// AddTarget always lowers the minimum to its first timestamp. A maximum stays at 0
            /// unless some value is above zero.
            /// </summary>
            private int xaxismincnts = Int32.MaxValue;
            private int xaxismaxcnts = 0;
            private int yaxismaxcnts = 0;


            public int xaxismin
            { get {return xaxismincnts;} }

            public int xaxismax
            { get {return xaxismaxcnts;} }

            public int yaxismax
            { get { return yaxismaxcnts; } }



            /// <summary>
            /// Puts the sentinels back so the bounds from an earlier group of targets don't widen
            /// the next plot. Call it before adding a new group.
            /// </summary>
            public void ClearData()
            {

                xaxismincnts = Int32.MaxValue;
                xaxismaxcnts = 0;
                yaxismaxcnts = 0;
          

            }

            /// <summary>
            /// Uses age as the count of filled history entries: history[0] is the first sample and
            /// history[age - 1] is the last. An age of 0 indexes -1 and throws. Example: adding
            /// spans 100..250 and 80..200 gives xaxismin 80 and xaxismax 250.
            /// </summary>
            public void AddTarget(TARGETHISTORY tgt, int rdrNum)
            {
               
                int lastindx = tgt.age;

                if ((int)tgt.history[lastindx - 1].timestamp > xaxismaxcnts)
                {
                    xaxismaxcnts = (int)tgt.history[lastindx - 1].timestamp;
                }
                if ((int)tgt.history[0].timestamp < xaxismincnts)
                {
                    xaxismincnts = (int)tgt.history[0].timestamp;
                }
                // The y bound tracks the largest maxmag across all added targets.
                if (tgt.maxmag > yaxismaxcnts)
                {
                    yaxismaxcnts = tgt.maxmag;
                }



            }

        }

        /// <summary>
        /// One object holds either a pair of linked ids (the full constructor) or a single id. With
        /// the single-id constructor, every *1 field keeps its default of 0.
        /// </summary>
        public class TargetSummaryData
        {
            private ushort _id0;
            private ushort _id1;
            private ushort _age0;
            private ushort _age1;
            private ushort _magMax0;
            private ushort _magMax1;
            private uint _startCycle0;
            private uint _startCycle1;
            private float _length;
            private float _speed;
            private bool _used;
            private byte _laneNo;
            private byte _direction;

            public TargetSummaryData(ushort id0, ushort id1,
                                     ushort lengthX100, ushort speedX100,
                                     ushort age0, ushort age1,
                                     ushort magMax0, ushort magMax1,
                                     uint startCycle0, uint startCycle1,
                                     byte laneNo, byte direction)
            {
                _id0 = id0;
                _id1 = id1;
                // Length and speed come in scaled by 100: a lengthX100 of 1234 is stored as 12.34.
                _length = (float)(lengthX100 / 100.0);
                _speed = (float)(speedX100 / 100.0);
                _age0 = age0;
                _age1 = age1;
                _magMax0 = magMax0;
                _magMax1 = magMax1;
                _startCycle0 = startCycle0;
                _startCycle1 = startCycle1;
                _laneNo = laneNo;
                _direction = direction;
            }

            /// <summary>
            /// Unlike the full constructor, speedX100 is signed here, so -550 is stored as a speed
            /// of -5.5.
            /// </summary>
            public TargetSummaryData(ushort id0, ushort lengthX100, short speedX100,
                                  ushort age0, ushort magMax0, uint startCycle0, byte laneNo, byte direction)
            {
                _id0 = id0;
                _length = (float)(lengthX100 / 100.0);
                _speed = (float)(speedX100 / 100.0);
                _age0 = age0;
                _magMax0 = magMax0;
                _startCycle0 = startCycle0;
                _laneNo = laneNo;
                _direction = direction;
            }

            public byte direction
            {
                get { return _direction; }
                set { _direction = value; }
            }

            public byte laneNo
            { get {return _laneNo;} }

            /// <summary>
            /// The cast keeps only the low byte of the stored ushort, so a stored id of 300 reads
            /// back as 44.
            /// </summary>
            public byte id0
            { get { return (byte)_id0; } }

            public byte id1
            { get { return (byte)_id1; } }

            public ushort age0
            { get { return (ushort)_age0; } }

            public ushort age1
            { get { return (ushort)_age1; } }

            public ushort magMax0
            { get { return (ushort)_magMax0; } }

            public ushort magMax1
            { get { return (ushort)_magMax1; } }

            public uint startCycle0
            { get { return (uint)_startCycle0; } }

            public uint startCycle1
            { get { return (uint)_startCycle1; } }

            public float length
            { get { return _length; } }
            
            public float speed
            { get { return _speed; } }

            /// <summary>
            /// Starts false. It is settable from outside, as direction is.
            /// </summary>
            public bool used
            { 
                get {return _used;}
                set {_used=value;}
            }

        }

        private class ConInfo
        {
            public bool isAutoSearch;
            public int id;
            public radarnum rdrNum;
            public string portName;
        }

        /// <summary>
        /// Three constructors. The two network ones set Islocal to false, and the serial one sets
        /// it to true with an empty IPAddr and Port 0. A default-constructed value has null strings
        /// and Islocal false.
        /// </summary>
        public struct radarConnectionInfo
        {
            public string PortName;
            public string DescriptiveName;
            public string IPAddr;
            public int Port;
            public int TimeoutMS;
            public int VideoPort;
            public int Id;
            private bool _islocal;

            public radarConnectionInfo(string _portname, int _id, string _ipaddr, int _port, int _timeoutms, int _videoPort)
            {
                this.PortName = _portname;
                // DescriptiveName starts as a copy of the port name, so ToString still gives
                // readable text for network entries.
                this.DescriptiveName = _portname;
                this.IPAddr = _ipaddr;
                this.Port = _port;
                this.TimeoutMS = _timeoutms;
                this.VideoPort = _videoPort;
                this.Id = _id;
                _islocal = false;
            }

            /// <summary>
            /// Same as the six-argument constructor, except VideoPort defaults to 8080.
            /// </summary>
            public radarConnectionInfo(string _portname, int _id, string _ipaddr, int _port, int _timeoutms)
            {
                this.PortName = _portname;
                this.DescriptiveName = _portname;
                this.IPAddr = _ipaddr;
                this.Port = _port;
                this.TimeoutMS = _timeoutms;
                this.VideoPort = 8080;
                this.Id = _id;
                _islocal = false;
            }

            /// <summary>
            /// Reads the fields of _cominfo directly, so a null argument throws
            /// NullReferenceException. Id is fixed at 0 for serial entries.
            /// </summary>
            public radarConnectionInfo(serialComInfo _cominfo, int _timeoutms)
            {
                this.PortName = _cominfo._name;
                this.DescriptiveName = _cominfo._descriptivename;
                this.TimeoutMS = _timeoutms;
                this.IPAddr = String.Empty;
                this.Port = 0;
                this.VideoPort = 8080;
                this.Id = 0;
                _islocal = true;
            }


            /// <summary>
            /// List and combo controls show an item's ToString, so they display the descriptive
            /// name rather than the raw port name.
            /// </summary>
            public override string ToString()
            {
                return DescriptiveName;
            }

            public bool Islocal
            { get { return _islocal; } }
        }

        public class serialComInfo
        {
            public string _name;
            public string _descriptivename;

            /// <summary>
            /// Returns the descriptive name, so a list of these objects shows the friendly text
            /// rather than the port name.
            /// </summary>
            public override string ToString()
            {
                return this._descriptivename;
            }
        }

        private enum RadarFoundResultEnum
        {
            NotFound,
            ProgrammedRadarFound,
            BootloaderFound,
            UnableToOpenPort,
            Cancel,
            WriteTimeout
        }

        private enum SearchOptionsEnum
        {
            AllPortsAllBauds,
            FixedPortAllBauds,
            FixedPortBaud
        }

        private delegate void SetTextCallback(params object[] parameters);
        private delegate void TgtLogHandler(TARGETHISTORY tgt1, TARGETHISTORY tgt2);

    }

        public static class RichTextBoxExtensions
    {
        /// <summary>
        /// Failures are caught and ignored, so a call that throws leaves the box as it was and
        /// gives no sign of it.
        /// </summary>
        public static void AppendText(this RichTextBox box, string text, Color color)
        {
            try
            {
                // Moving the caret to the end with an empty selection makes SelectionColor apply
                // only to the text appended next, not to text already there.
                box.SelectionStart = box.TextLength;
                box.SelectionLength = 0;

                box.SelectionColor = color;
                // With a single argument this binds to RichTextBox's own AppendText, not to this
                // extension, so it does not recurse.
                box.AppendText(text);
                // Restoring ForeColor keeps the colour from carrying over to later plain appends
                // or typing.
                box.SelectionColor = box.ForeColor;
            }
            catch (Exception)
            { }
        }
    }

    public class SerialPortRequestEventArgs : EventArgs
    {
        public string message;
        public SerialPortRequestEventEnum conEvent;

        /// <summary>
        /// The arguments are stored as given, with no null check on the message.
        /// </summary>
        public SerialPortRequestEventArgs(string _msg, SerialPortRequestEventEnum _conEvent)
        {
            this.message = _msg;
            this.conEvent = _conEvent;
        }
    }

    /// <summary>Raised by SerialPortForm.eventUpdate with the form's connection and read progress.</summary>
    public delegate void SerialPortRequestEventHandler(object sender, SerialPortRequestEventArgs e);

    /// <summary>Raised by the setup controls when a saved setting needs the radar reset and reconnected.</summary>
    public delegate void ResetRadarAndReconnectRequiredHandler();
}
