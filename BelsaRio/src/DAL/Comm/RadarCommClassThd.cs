using System;
using System.Text;
using System.IO.Ports;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Management;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.Timers;


using BelsaRio.Core;
using BelsaRio.Models;
using BelsaRio.Models.Comm;
using BelsaRio.StatsAnalyzer.Internationalization;


using zlib;

namespace BelsaRio.DAL.Comm
{
    // ------------------------------------------------------
    public class radarCommClassThd : GenericRadarClass, IRadarCommClassThd
    {
        #region privte vars and class
        /// <summary>
        /// File server
        /// </summary>
        private FileServ fileServer;
        private SpeedlaneUpgrade speedlaneUpgrade;

        // Used to request files and receive responses
        protected int fileServStreamQid = -1;
        // Receive data from Radar.
        private byte[] rxdata = new byte[102400];

        private SerialPort serialport;
        private TcpClient connection;
        private NetworkStream stream;
        public int BytesToRead;

        private int _BaudRate = 115200;
        private int _DataBits = 1;
        private StopBits _StopBits = StopBits.One;
        private Parity _Parity;
        private int _WriteTimeout = 1000;
        private int _ReadTimeout = 1000;
        private string _PortName = String.Empty;
        // ID based on index (COM1, COM2, COM4, etc)
        private int _Id = -1;

        private string _IPaddr = "localhost";
        private int _portnum = 5000;
        private int _videoport = 8080;

        private Handshake _Handshake;
        private const int BLUE_TOOTH_TIMEOUT_MS = 5000;
        private bool _DtrEnable = false;
        private bool _usingSerial = true;

        private System.Timers.Timer timerRxDataSendUpdate = new System.Timers.Timer(200.0);
        private System.Timers.Timer timerOOBSendUpdate = new System.Timers.Timer(500.0);

        private List<RadarPortSettings> portSettingsArray = new List<RadarPortSettings>();

        private object _userObj;
        private bool _isBootloader;
        private int _radarPortNum;
        private bool _isResetRadarUartTo115k;
        private System.Collections.Queue queueOOBpacket = new System.Collections.Queue(100);

        private List<streamQclass> strmPktQlist = new List<streamQclass>();

        private TimeSinceLastCall lastcall;
        private int[] callIntervalMS = new int[100];

        /// <summary>
        /// Exception
        /// </summary>
        protected Exception _ex;

        /// <summary>
        /// Buffer object used to synchronise access to serial buffer.
        /// </summary>
        public object thisTCPrxlock = new object();

        /// <summary>
        /// Class that implements queue for incoming streaming packets
        /// </summary>
        protected class streamQclass
        {
            private byte[] _rxids;
            private System.Collections.Queue _pktQ;
            private int _totalPktQ;

            public streamQclass(byte[] rxids)
            {
                _pktQ = new System.Collections.Queue(100);
                _rxids = rxids;
            }

            public void enQ(object val)
            {
                _pktQ.Enqueue(val);
                _totalPktQ++;
            }

            public object dQ()
            {
                return _pktQ.Dequeue();
            }

            public int numInQ
            {
                get
                {
                    return _pktQ.Count;
                }
            }
            /// <summary>
            /// Check whether this queue accepts the given packet id
            /// </summary>
            /// <param name="rxid"></param>
            /// <returns></returns>
            public bool containsRxid(byte rxid)
            {
                foreach (byte b in _rxids)
                {
                    if (b == rxid) return true;
                }
                return false;
            }

            public int totalPktQ
            {
                get
                {
                    return _totalPktQ;
                }
            }
            /// <summary>
            /// Empty the queue
            /// </summary>
            public void flushQ()
            {
                _pktQ.Clear();
            }
        }


        //------------------------------------------
        //##                                            ##
        //##            DELEGATES AND EVENTS            ##
        //##                                            ##
        //##------------------------------------------##

        #region Events
        public event RadarEventOOBdataHandler RadarEventOOBdata;
        public event RadarEventDataRxHandler RadarEventDataRx;
        public event RadarEventRadarFoundHandler RadarEventRadarFound;
        public event RadarEventCommErrHandler RadarEventCommErr;
        public event RadarEventCommRetryHandler RadarEventCommRetry;
        public event RadarEventNotFoundHandler RadarEventRadarNotFound;
        public event RadarEventDataPageRxHandler RadarEventDataPageRx;
        public event RadarEventExHandler RadarEventEx;
        public event RadarEventGetInfoDoneHandler RadarEventGetInfoDone;
        public event RadarEventConnectProgressHandler RadarEventConnectProgress;
        public event RadarEventStatsPageReadHandler RadarEventStatsPageRead;
        #endregion
        //------------------------------------------
        #endregion

        #region streaming packet queues
        /// <summary>
        /// Create (or find) a queue for the given streaming packet ids
        /// </summary>
        /// <returns>Queue id (1 based)</returns>
        public int SetupStreamingPacketQ(byte[] rxids)
        {
            streamQclass q;
            // If any one of the ids is already covered, the existing queue's 1-based id is
            // returned. The other ids in the request are not added to it.
            foreach (byte rxid in rxids)
            {
                streamQclass existing = FindStreamingQ(rxid);
                if (existing != null)
                {
                    return strmPktQlist.IndexOf(existing) + 1;
                }
            }
            q = new streamQclass(rxids);
            strmPktQlist.Add(q);
            // A new queue's id equals the list count after adding it. For example, the third queue
            // gets id 3.
            return strmPktQlist.Count;
        }

        public bool RemoveStreamingPacketQ(int id)
        {
            // Ids are 1-based, so id N removes index N-1. Later queues shift down by one in the
            // list.
            if (id > strmPktQlist.Count)
                return false;

            lock (strmPktQlist)
            {
                strmPktQlist.RemoveAt(id - 1);
            }
            return true;
        }

        protected streamQclass FindStreamingQ(byte packetId)
        {
            lock (strmPktQlist)
            {
                for (int i = 0; i < strmPktQlist.Count; i++)
                {
                    streamQclass q = strmPktQlist[i];
                    if (q.containsRxid(packetId))
                        return q;
                }
                return null;
            }
        }

        protected override void OnStreamingPacket(ProtoStateMachine pckt, int cnt)
        {
            streamQclass q;
            bool isServerPacket = false;
            // File-server packets get first claim on every streaming packet. A queue set up later
            // for the same ids never sees them while the file server queue exists.
            if (fileServStreamQid >= 0)
            {
                lock (strmPktQlist)
                {
                    // The queue id is 1-based, so id 1 is list index 0.
                    q = strmPktQlist[fileServStreamQid - 1];
                    if (q.containsRxid(pckt.GetPacketId))
                    {
                        q.enQ(pckt);
                        isServerPacket = true;
                    }
                }
                if (isServerPacket)
                {
                    // The server handler runs on the receive thread, right after the packet is
                    // queued.
                    radarthd_RadarEventServerPacket();
                    return;
                }
            }
            q = FindStreamingQ(pckt.GetPacketId);
            if (q != null)
            {
                q.enQ(pckt);
            }
        }
        #endregion

        #region event raisers
        private void OnConnectProgress(string info)
        {
            RadarEventConnectProgressHandler handler = RadarEventConnectProgress;
            try
            {
                if (handler != null)
                {
                    RadarCommEventArgs args = new RadarCommEventArgs(info);
                    args.userobj = _userObj;
                    // Handlers run asynchronously and any raise failure is swallowed, so a faulty
                    // subscriber cannot stop the comm thread.
                    AsyncHelper.FireAndForget(handler, new object[] { this, args });
                }
            }
            catch { }
        }

        private void OnGetInfoDone(string info)
        {
            RadarEventGetInfoDoneHandler handler = RadarEventGetInfoDone;
            try
            {
                if (handler != null)
                {
                    RadarCommEventArgs args = new RadarCommEventArgs(info, _userObj);
                    args.userobj = _userObj;
                    AsyncHelper.FireAndForget(handler, new object[] { this, args });
                }
            }
            catch { }
        }

        protected override void OnEx(Exception ex)
        {
            RadarEventExHandler handler = RadarEventEx;
            try
            {
                if (handler != null)
                {
                    RadarCommEventArgs args = new RadarCommEventArgs(ex);
                    args.userobj = _userObj;
                    AsyncHelper.FireAndForget(handler, new object[] { this, args });
                }
            }
            catch { }
        }

        private void OnConnect()
        {
            RadarEventRadarFoundHandler handler = RadarEventRadarFound;
            try
            {
                if (handler != null)
                {
                    RadarCommEventArgs args = null;
                    if (IsSerial)
                    {
                        // The description is "COMn(Bluetooth)" for Bluetooth, "COMn@baud" for a
                        // wired port, and the port name alone for TCP.
                        if (isBluetooth)
                            args = new RadarCommEventArgs(_PortName + "(Bluetooth)", _userObj);
                        else
                            args = new RadarCommEventArgs(_PortName + "@" + _BaudRate, _userObj);
                    }
                    else
                    {
                        args = new RadarCommEventArgs(_PortName, _userObj);
                    }
                    args.userobj = _userObj;
                    // RadarFound is raised synchronously, so handlers finish before the connect
                    // sequence goes on to GetInfoDone.
                    handler(this, args);
                }
            }
            catch { }
        }

        private void OnNoConnect()
        {
            RadarEventNotFoundHandler handler = RadarEventRadarNotFound;
            try
            {
                if (handler != null)
                {
                    RadarCommEventArgs args = new RadarCommEventArgs(_PortName);
                    args.userobj = _userObj;
                    AsyncHelper.FireAndForget(handler, new object[] { this, args });
                }
            }
            catch { }
        }

        protected override void OnCommErr(string errstr)
        {
            RadarEventCommErrHandler handler = RadarEventCommErr;
            try
            {
                if (handler != null)
                {
                    RadarCommEventArgs args = new RadarCommEventArgs(errstr);
                    args.userobj = _userObj;
                    AsyncHelper.FireAndForget(handler, new object[] { this, args });
                }
            }
            catch { }
        }

        protected override void OnCommRetry()
        {
            RadarEventCommRetryHandler handler = RadarEventCommRetry;
            try
            {
                if (handler != null)
                {
                    RadarCommEventArgs args = new RadarCommEventArgs();
                    args.userobj = _userObj;
                    AsyncHelper.FireAndForget(handler, new object[] { this, args });
                }
            }
            catch { }
        }

        protected override void OnStatsPgRead(DateTime startts, DateTime endts, int pgnum, int kbps)
        {
            RadarEventStatsPageReadHandler handler = RadarEventStatsPageRead;
            try
            {
                if (handler != null)
                {
                    RadarCommEventArgs args = new RadarCommEventArgs(startts, endts, pgnum, kbps);
                    args.userobj = _userObj;
                    AsyncHelper.FireAndForget(handler, new object[] { this, args });
                }
            }
            catch { }
        }

        private void OnOOBdata(string oobstr)
        {
            RadarEventOOBdataHandler handler = RadarEventOOBdata;
            try
            {
                if (handler != null)
                {
                    RadarCommEventArgs args = new RadarCommEventArgs(oobstr);
                    args.userobj = _userObj;
                    AsyncHelper.FireAndForget(handler, new object[] { this, args });
                    // OOB text is only queued when a handler is attached, so
                    // GetNextOOBStringFromQueue stays empty with no subscribers.
                    lock (queueOOBpacket)
                        queueOOBpacket.Enqueue(oobstr);
                }
            }
            catch { }
        }

        private void OnRxData(float totalKB)
        {
            RadarEventDataRxHandler handler = RadarEventDataRx;
            try
            {
                if (handler != null)
                {
                    RadarCommEventArgs args = new RadarCommEventArgs(totalKB);
                    args.userobj = _userObj;
                    AsyncHelper.FireAndForget(handler, new object[] { this, args });
                }
            }
            catch { }
        }
        #endregion


        //------------------------------------------
        // constructor
        /// <summary>
        /// Constructor for Radar Communicator
        /// </summary>
        public radarCommClassThd(IResources resources) : base(resources)
        {
            serialport = new SerialPort();

            timerRxDataSendUpdate.Elapsed += new System.Timers.ElapsedEventHandler(timerRxDataSendUpdate_Elapsed);
            timerRxDataSendUpdate.AutoReset = true;
            timerRxDataSendUpdate.Start();

            timerOOBSendUpdate.Elapsed += new System.Timers.ElapsedEventHandler(timerOOBSendUpdate_Elapsed);
            timerOOBSendUpdate.AutoReset = false;
        }

        private int lastTotalRxBytes = 0;
        void timerRxDataSendUpdate_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Raised at most every 200 ms, and only when the count has grown. For example, 3072
            // bytes is reported as 3.0 KB.
            if (TotalBytesTxfer > lastTotalRxBytes)
            {
                lastTotalRxBytes = TotalBytesTxfer;
                OnRxData(((float)TotalBytesTxfer) / 1024f);
            }
        }

        public List<RadarPortSettings> portSettingsToSearch
        {
            set
            {
                portSettingsArray = new List<RadarPortSettings>(value);
            }
        }

        public object userObj
        {
            get { return _userObj; }
            set { _userObj = value; }
        }

        /// <summary>
        /// Max number of retries for (TCP/IP) or (serial comm == 3)
        /// </summary>
        public int NumRetries
        {
            get
            {
                // Serial gets 3 retries and TCP gets 2.
                if (IsSerial)
                    return 3;
                else
                    return 2;
            }
        }
       
        //###########################################        ##
        //##                                        ##
        //##            GET / SET PROPERTIES        ##
        //##                                        ##
        //##------------------------------------    ##
        //###########################################        ##
        #region properties
        /// <summary>
        /// Get if we are using the serial ports
        /// </summary>
        public bool IsSerial
        {
            get { return this._usingSerial; }
        }

        public bool isResetRadarUARTto115k { get { return _isResetRadarUartTo115k; } }

        /// <summary>
        /// Set if we connect using the serial ports
        /// </summary>
        public bool DoSerialConnect
        {
            set { _usingSerial = value; }
        }

        /// <summary>
        /// Cancel reading of stats pages
        /// </summary>
        public bool CancelStatsRead
        {
            // Any assignment cancels the read, including false.
            set { _cancelStatsRead = true; }
        }

        public bool endnow
        {
            set { _endnow = value; }
        }

        /// <summary>
        /// Get/Set baud rate
        /// </summary>
        public override int BaudRate
        {
            get { return this._BaudRate; }
            set
            {
                this._BaudRate = value;
                if (this.serialport != null)
                {
                    this.serialport.BaudRate = value;
                }
            }
        }

        /// <summary>
        /// Get/Set number of data bits
        /// </summary>
        public int DataBits
        {
            get { return this._DataBits; }
            set
            {
                this._DataBits = value;
                if (this.serialport != null)
                {
                    this.serialport.DataBits = value;
                }
            }
        }

        /// <summary>
        /// Get/Set parity
        /// </summary>
        public Parity Parity
        {
            get { return this._Parity; }
            set
            {
                this._Parity = value;
                if (this.serialport != null)
                {
                    this.serialport.Parity = value;
                }
            }
        }

        /// <summary>
        /// Get/Set number of stop bits
        /// </summary>
        public StopBits StopBits
        {
            get { return this._StopBits; }
            set
            {
                this._StopBits = value;
                if (this.serialport != null)
                {
                    this.serialport.StopBits = value;
                }
            }
        }

        /// <summary>
        /// Get/Set handshake protocol for serial commport
        /// </summary>
        public Handshake Handshake
        {
            get { return this._Handshake; }
            set
            {
                this._Handshake = value;
                if (this.serialport != null)
                {
                    this.serialport.Handshake = value;
                }
            }
        }

        /// <summary>
        /// Get/Set DataTerminalReady signal for serial commport
        /// </summary>
        public bool DtrEnable
        {
            get { return this._DtrEnable; }
            set
            {
                this._DtrEnable = value;
                if (this.serialport != null)
                {
                    this.serialport.DtrEnable = value;
                }
            }
        }


        /// <summary>
        /// Indicates whether the specified serial port is open
        /// true if the port is open; otherwise, false.
        /// Default is false. 
        /// </summary>
        public bool IsOpen
        {
            get
            {
                if (this._usingSerial == true)
                {
                    return this.serialport.IsOpen;
                }
                else
                {
                    if (this.connection != null)
                        return this.connection.Connected;
                    else
                        return false;
                }
            }
        }

        /// <summary>
        /// Get/Set if we are using serial via bluetooth
        /// </summary>
        public bool isBluetooth
        {
            get { return this._isBluetooth; }
            set { this._isBluetooth = value; }

        }
        /// <summary>
        /// Get if we are connected to the radar's bootloader
        /// </summary>
        public bool isBootloader
        {
            get { return this._isBootloader; }
        }
        /// <summary>
        /// Get/Set the WriteTimeout property
        /// </summary>
        public int WriteTimeout
        {
            get { return this._WriteTimeout; }
            set
            {
                this._WriteTimeout = value;
                if (this.serialport != null)
                {
                    this.serialport.WriteTimeout = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the size of the SerialPort input buffer 
        /// </summary>
        /// <returns> The size of the input buffer, 0 if there is no serial port</returns>
        public int ReadBufferSize
        {
            get
            {
                if (this.serialport != null)
                {
                    return (int)this.serialport.ReadBufferSize;
                }
                return 0;
            }
            set
            {
                if (this.serialport != null)
                {
                    this.serialport.ReadBufferSize = value;
                }
            }
        }

        /// <summary>
        /// Get/Set the ReadTimeout property
        /// </summary>
        public int ReadTimeout
        {
            get { return this._ReadTimeout; }
            set
            {
                // Values below 250 ms are raised to 250. The same value also becomes the
                // send/receive wait.
                if (value < 250) value = 250;
                this.sendreceivetimeoutMS = this._ReadTimeout = value;
                if (this.serialport != null)
                {
                    this.serialport.ReadTimeout = value;
                }
            }
        }

        /// <summary>
        /// Get/Set the name of the COM port used
        /// </summary>
        public string PortName
        {
            get { return _PortName; }
            set
            {
                _PortName = value;
            }
        }

        public string IPaddr
        {
            get { return _IPaddr; }
            set { _IPaddr = value; }
        }
        public int portnum
        {
            get { return _portnum; }
            set { _portnum = value; }
        }
        public int VideoPort
        {
            get { return _videoport; }
            set { _videoport = value; }
        }

        /// <summary>
        /// Get the radar's comm port number (1 = UART1, 2 = UART2)
        /// </summary>
        public int radarPortNum
        {
            get
            {
                return _radarPortNum;
            }
        }
        #endregion

        #region queue access
        public bool flushQ(int qId)
        {
            lock (strmPktQlist)
            {
                // Ids beyond the list count are rejected. Every queue accessor here does this
                // check under the same lock as the packet router.
                if (strmPktQlist.Count < qId)
                    return false;
                strmPktQlist[qId - 1].flushQ();
                return true;
            }
        }

        public int numpacktQueued(int qId)
        {
            lock (strmPktQlist)
            {
                if (strmPktQlist.Count < qId)
                    return 0;
                // This is a running total of every packet ever queued. Flushing or dequeuing does
                // not lower it, unlike numPacktInQ.
                return strmPktQlist[qId - 1].totalPktQ;
            }
        }

        public int numPacktInQ(int qId)
        {
            lock (strmPktQlist)
            {
                if (strmPktQlist.Count < qId)
                    return 0;
                return strmPktQlist[qId - 1].numInQ;
            }
        }

        public ProtoStateMachine GetNextStreamingPacket(int qId)
        {
            lock (strmPktQlist)
            {
                if (strmPktQlist.Count < qId)
                    return null;
                // An empty queue returns null, so callers can drain with a loop until null.
                if (strmPktQlist[qId - 1].numInQ == 0)
                    return null;
                return (ProtoStateMachine)strmPktQlist[qId - 1].dQ();
            }
        }

        public string GetNextOOBStringFromQueue()
        {
            lock (queueOOBpacket)
            {
                if (queueOOBpacket.Count > 0)
                    return (string)queueOOBpacket.Dequeue();
                return null;
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Determine if the connected radar supports firmware upgrade
        /// </summary>
        public bool IsUpgradeSupported()
        {
            // Upgrade is supported if the bootloader answered, the hardware version is above 1, or
            // the firmware version is 3 or more.
            if (_isBootloader) return true;

            if (radarHwVerNum > 1) return true;

            else if ((int)firmwarVer >= 3) return true;

            return false;
        }

        /// <summary>
        /// Determine if the connected radar supports bootloader upgrade
        /// </summary>
        public bool IsBootloaderUpgradeSupported()
        {
            return _isBLUpgrade;
        }

        /// <summary>
        /// Determine if the connected radar supports setting boot parameters
        /// </summary>
        public bool IsSetBootParSupported()
        {
            return _isSetBootPar;
        }

        /// <summary>
        /// Change serial port from the default to bootloader which uses UART2
        /// </summary>
        private void ChangeLocalBaudRateToBootloader()
        {
            // Close serial port if it's open
            Close();

            // Wait for radar to reset UART
            Thread.Sleep(50);

            // Switch local port to 115200 8N1
            serialport.BaudRate = 115200;
            serialport.DataBits = 8;
            serialport.StopBits = (StopBits)Enum.Parse(typeof(StopBits), "1");
            serialport.Parity = (Parity)Enum.Parse(typeof(Parity), CodeStrings.HARD_None);

            // Reopen UART
            Open();
        }

        public void ResetRadar()
        {
            // ask radar to reset
            SendOOBCmd(RadarPacketClass.OOB_CMD_RADAR_RESET);
        }
        /// <summary>
        /// Actively seek bootloader response
        /// </summary>
        /// <param name="resetRadarFirst">True means reset radar first using OOB cmd</param>
        /// <returns>True if radar found</returns>
        public bool AcquireBootloader(bool resetRadarFirst, ref string ver, int hwtype, bool bootparamsupported)
        {
            byte[] data = new byte[1024];	// Create message buffer
            byte[] ret = new byte[1024];	// Create response buffer
            int ret_len;
            Int16 cmerror;
            int retries;
            int waitresptimeout;
            byte oobpktformat = 0;

            // Message doesn't require escape
            if (hwtype == 1)
                oobpktformat = data[0] = RadarPacketClass.MSG_BL_ACQUIRE1;
            else
                oobpktformat = data[0] = RadarPacketClass.MSG_BL_ACQUIRE2;

            // Need to change comm port settings to 115k here?
            if (IsSerial)
            {
                // The bootloader only talks at 115200 8N1. The radar is asked to switch first,
                // then the local port follows.
                if ((BaudRate != 115200) || (DataBits != 8) || (Parity != 0))
                {
                    // ask radar to go to 115K
                    if (resetRadarFirst)
                    {
                        SendOOBCmd(RadarPacketClass.OOB_CMD_SET_UART_KNOWN);
                    }
                    // Wait for radar to reset UART
                    System.Threading.Thread.Sleep(10);

                    // Change serial port settings for bootloader
                    ChangeLocalBaudRateToBootloader();

                    // Wait for radar to reset UART
                    System.Threading.Thread.Sleep(50);
                }
            }

            // Ask Radar to go back  (async message)
            if (resetRadarFirst == true)
            {
                // A plain reset only works where the radar can be caught in its bootloader window.
                // On a wired serial port, many quick probes catch it. With boot-parameter support,
                // a fixed delay lets it reach the bootloader.
                if (((IsSerial == true) && !isBluetooth) || (bootparamsupported == true))
                {
                    SendOOBCmd(RadarPacketClass.OOB_CMD_RADAR_RESET);
                    if (bootparamsupported == true)
                    {
                        // Waits 380 ms after the reset before probing. The radar then gets 3
                        // probes, each using the full write timeout.
                        System.Threading.Thread.Sleep(380);
                        retries = 3;
                        waitresptimeout = _WriteTimeout;
                    }
                    else
                    {
                        // Without boot-parameter support, polling runs 40 times at 50 ms, about 2
                        // seconds, to hit the bootloader window after reset.
                        retries = 40;
                        waitresptimeout = 50;
                    }
                }
                else
                {
                    // On TCP or Bluetooth a separate probe would arrive too late. The acquire
                    // packet is instead sent right behind the reset command, with one attempt.
                    PrefillOOBCmdWithTrailingSpecifiedBL_ACQPkt(RadarPacketClass.OOB_CMD_RADAR_RESET, oobpktformat, 1000);
                    retries = 1;
                    waitresptimeout = _WriteTimeout;
                }
            }
            else
            {
                // Without a reset, TCP and Bluetooth get one probe with the full timeout. A wired
                // serial port gets two short 60 ms probes.
                if ((_usingSerial == false) || (isBluetooth == true))
                {
                    retries = 1;
                    waitresptimeout = _WriteTimeout;
                }
                else
                {
                    retries = 2;
                    waitresptimeout = 60;
                }
            }

            ret_len = this.sendAndReceive(data, 1, ref ret, ret.Length,
                                            waitresptimeout, retries, RadarPacketClass.MSG_BL_STATUS);

            // Was Cmd Successful?
            if (ret_len > 0 && (ret[0] == RadarPacketClass.MSG_BL_STATUS))
            {
                // Get Error status from response packet
                byte[] mytempbuf = new byte[1024];
                for (int i = 0; i < (ret_len - 1); i++)
                {
                    mytempbuf[i] = ret[1 + i];
                }
                cmerror = (Int16)Utility.ReadStruct(mytempbuf, typeof(Int16));

                // The version is returned as decimal text. FindBootLoader parses it back to a
                // number.
                ver = cmerror.ToString();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Release bootloader s.t. app firmware can run
        /// </summary>
        /// <returns>True if radar responded</returns>
        public bool ReleaseBootloader()
        {
            byte[] data = new byte[1024];	// Create message buffer
            byte[] ret = new byte[1024];	// Create response buffer
            int ret_len, waitresptimeout = 200;

            //  Create message 
            data[0] = RadarPacketClass.MSG_BL_RELEASE;  // Message doesn't require escape

            // Ask radar
            if (_usingSerial == false || isBluetooth == true)
                waitresptimeout = _WriteTimeout;

            ret_len = this.sendAndReceive(data, 1, ref ret, ret.Length,
                                            waitresptimeout, RadarPacketClass.MSG_BL_STATUS);

            // Was Cmd Successful?
            if (ret_len > 0 && ret[0] == RadarPacketClass.MSG_BL_STATUS)
            {
                // Get Error status from response packet
                byte[] mytempbuf = new byte[1024];
                // Strips the status id byte before decoding the 16-bit error code. The result does
                // not affect the return value; only the reply id does.
                for (int i = 0; i < (ret_len - 1); i++)
                {
                    mytempbuf[i] = ret[1 + i];
                }
                Int16 cmerror = (Int16)Utility.ReadStruct(mytempbuf, typeof(Int16));


                return true;
            }
            return false;
        }

        public bool pingRadar(int retries)
        {
            Random r = new Random();
            byte[] data = new byte[1024];	// Create message buffer
            byte[] ret = new byte[1024];	// Create response buffer
            int i, inlen = 4;

            // The ping id is 20 and the reply id is 21. The radar echoes the random payload, so a
            // matching echo shows that a real radar is on the link rather than noise.
            data[0] = 20;    // ping message, requires escape

            // Fill up message with random bytes
            for (i = 1; i <= inlen; i++)
                data[i] = (byte)r.Next(0, 255);

            // Give radar a break
            if (!isBluetooth && !IsSerial)
                Thread.Sleep(250);

            // THIS SHOULD WORK IN BOOTLOADER
            //  Transmit message, and check for the ping response
            if (this.sendAndReceive(data, inlen + 1, ref ret, ret.Length, WriteTimeout,
                                        retries, (byte)21) == (inlen + 1) && (ret[0] == 21))
            {
                // Return found response, radar's response the data right back
                for (i = 1; i < inlen; i++)
                {
                    if (data[i] != ret[i])
                        return false;
                }

                return true;
            }

            return false;
        }

        public bool FindBootLoader()
        {
            string ver = string.Empty;
            // Probes with the type-1 acquire message first and falls back to type 2. Neither probe
            // resets the radar, so it only answers if it is already sitting in its bootloader.
            if (AcquireBootloader(false, ref ver, 1, false))
            {
                int ver_num;
                Int32.TryParse(ver, out ver_num);
                // The hardware version is the hundreds part of the bootloader status value. For
                // example, 215 gives hardware version 2. A failed TryParse leaves 0, which gives
                // hardware 0.
                _radarHwVerNum = ver_num / 100;
                _radarFrmVer = new GenericRadarVersion(ver_num);
                return true;
            }
            else if (AcquireBootloader(false, ref ver, 2, false))
            {
                int ver_num;
                Int32.TryParse(ver, out ver_num);
                _radarHwVerNum = ver_num / 100;
                _radarFrmVer = new GenericRadarVersion(ver_num);
                return true;
            }
            return false;
        }

        private bool IsComBluetooth(string name)
        {
            ManagementPath path = new ManagementPath();

            path.Server = ".";
            path.NamespacePath = @"root\CIMV2";
            path.RelativePath = @"Win32_PnPentity";

            ManagementClass CIMV2 = null;
            using (CIMV2 = new ManagementClass(new ManagementScope(path), path,
                                                 new ObjectGetOptions(null, new TimeSpan(0, 0, 0, 2), true)))
            {

                foreach (ManagementObject current in CIMV2.GetInstances())
                {
                    // Devices whose properties cannot be read are skipped and do not stop the
                    // search.
                    try
                    {
                        foreach (PropertyData prop in current.Properties)
                        {
                            if (prop.Type != CimType.DateTime)
                            {
                                if (prop.Name == CodeStrings.HARD_Caption)
                                {
                                    if (prop.Value != null)
                                    {
                                        if (prop.Value.ToString().Contains(CodeStrings.HARD_Bluetooth) || prop.Value.ToString().Contains(CodeStrings.HARD_BTPort))
                                        {
                                            // The match uses the "(COMn)" part of the caption, so
                                            // COM1 does not match COM10.
                                            if (prop.Value.ToString().Contains("(" + name + ")"))
                                            {
                                                return true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch { }
                }
            }

            return false;
        }
        private bool _connect(bool quickpass)
        {
            // Return true if the serial port connection is opened successfully
            bool bootloader_is_uart2 = false;
            if (Open() == false)
                return false;

            // Need to change comm port settings to 115k here?
            if (DataBits != 8 && _usingSerial == true && !_isBluetooth)
            {
                if (quickpass == false)
                {
                    // ask radar to go to 115K
                    SendOOBCmd(RadarPacketClass.OOB_CMD_SET_UART_KNOWN);

                    // Recorded so the 115k reset is reported through isResetRadarUARTto115k, but
                    // only if a radar then answers the ping.
                    bootloader_is_uart2 = true;

                    // Wait for radar to reset UART
                    System.Threading.Thread.Sleep(10);

                    // Change serial port settings for bootloader
                    ChangeLocalBaudRateToBootloader();

                    // Wait for radar to reset UART
                    System.Threading.Thread.Sleep(50);
                }
                else
                {
                    Close();
                    return false;
                }
            }

            int retries;
            // On the quick pass a wired port gets a single ping. Bluetooth keeps the full retry
            // count because its link is slower to answer.
            if (quickpass == true && _isBluetooth == false)
            {
                retries = 1;
            }
            else
            {
                retries = NumRetries;
            }

            // Make sure we are actually connected to a radar
            bool found_radar = pingRadar(retries);

            // Did we find radar?
            if (found_radar)
            {
                // was uart reset to 115k?
                if (bootloader_is_uart2 == true) _isResetRadarUartTo115k = true;

                // Get Radar's Version
                string info = DoGetInfo();

                // A null from DoGetInfo is treated as an older radar. It is still reported as
                // connected, just without sys info.
                if (info != null)
                {
                    ParseSysInfo(info);
                    // RadarFound is raised before GetInfoDone, so handlers see the connection
                    // before the parsed info.
                    OnConnect();
                    OnGetInfoDone(info);
                }
                else
                {
                    // older radar - can't parse sys info
                    OnConnect();
                }

                // Get radar's comm port number (1 = UART1, 2 = UART2)
                _radarPortNum = GetRadarPortNumber();
            }
            else
            {
                // Couldn't find a radar, so look for the bootloader or close the connection
                if (quickpass == false && FindBootLoader())
                {
                    _isBootloader = true;
                    OnConnect();
                }
                else
                {
                    // Every failed attempt closes the port, so the next settings entry starts from
                    // a closed port.
                    Close();
                    return false;
                }
            }

            return true;
        }
        //------------------------------------------
        #endregion



        //------------------------------------------
        /// <summary>
        /// Connect to radar (uses COM port properties to open port)
        /// </summary>
        public void Connect()
        {
            try
            {
                if (_usingSerial)
                {
                    // Iterate over all possible baud rate/databits/parity values
                    bool quickpass = true;
                    // The port is checked against WMI Bluetooth port captions such as "...
                    // (COMn)". This decides the timeouts and the settings filter.
                    _isBluetooth = IsComBluetooth(PortName);

                    // There are two passes over the same settings list. The first pass is quick:
                    // one ping and no UART switch. The second is thorough: it switches the UART
                    // and falls back to the bootloader. Cheap matches are found before slower ones
                    // are tried.
                    for (int qp_cnt = 0; qp_cnt < 2; qp_cnt++)
                    {
                        foreach (RadarPortSettings set in portSettingsArray)
                        {
                            if (_endnow)
                                return;

                            // only look for 8N1 on bluetooth devices
                            if ((_isBluetooth && set.databits != 8) == false)
                            {
                                BaudRate = set.baud;
                                DataBits = set.databits;
                                StopBits = (StopBits)Enum.Parse(typeof(StopBits), "1");
                                Parity = (Parity)Enum.Parse(typeof(Parity), set.parity);
                                Handshake = Handshake.None;
                                // Sets the input buffer to 4096 bytes before each attempt.
                                ReadBufferSize = 4096;
                                // The progress text has the form "@port@baud,databits,parity?".
                                // For example: "@COM3@115200,8,None?".
                                OnConnectProgress("@" + PortName + "@" + set.baud + "," + set.databits + "," + set.parity + "?");

                                if (_connect(quickpass))
                                {
                                    return;
                                }
                            }
                        }
                        // After the first pass, _connect may send the radar the switch-to-115k
                        // command and look for the bootloader.
                        quickpass = false;
                    }
                    // If we get this far, couldn't find a radar
                    if (_endnow == false)
                    {
                        // When the search ends because endnow was set, no not-found event is
                        // raised.
                        OnNoConnect();
                    }
                }
                else
                {
                    // notify user app.
                    OnConnectProgress("@" + PortName + "?");

                    if (_connect(false))
                    {
                        return;
                    }

                    // If we get this far, couldn't find a radar
                    if (_endnow == false)
                    {
                        OnNoConnect();
                    }
                }
            }
            catch (Exception err)
            {
                this.OnEx(err);
                // An exception during connect is reported, and the search is then reported as
                // failed.
                this.OnNoConnect();
            }
        }
        //------------------------------------------


        //------------------------------------------
        /// <summary>
        /// Disconnect from comm port
        /// </summary>
        public void Disconnect()
        {
            this.Close();
        }
        //------------------------------------------



        //---------------------------------------------------------
        #region private methods - open/close comm port

        /// <summary>
        /// Open active comm port
        /// </summary>
        /// <returns></returns>
        private bool Open()
        {
            this._ex = null;

            // Make sure PortName is set
            if (this._PortName == null)
            {
                // A null port name throws. An empty name is passed on to the port as is.
                throw new ArgumentNullException("PortName to open cannot be null");
            }
            if (_usingSerial)
            {
                if (_isBluetooth)
                {
                    // Bluetooth gets 5 s timeouts. Wired timeouts shrink as the baud rate rises,
                    // from 1000 ms below 9600 down to 750 ms.
                    this.WriteTimeout = BLUE_TOOTH_TIMEOUT_MS;
                    this.ReadTimeout = BLUE_TOOTH_TIMEOUT_MS;
                }
                else if (this._BaudRate < 9600)
                {
                    this.WriteTimeout = 1000;
                    this.ReadTimeout = 1000;
                }
                else if (this._BaudRate <= 19600)
                {
                    this.WriteTimeout = 850;
                    this.ReadTimeout = 850;
                }
                else // shorter timeouts speed up the search
                {
                    this.WriteTimeout = 750;
                    this.ReadTimeout = 750;
                }

                // Update serial port settings
                this.serialport.PortName = this._PortName;

                // DtrEnable is kept false
                this.serialport.DtrEnable = false;

                // RTS should be false, until we are ready to trigger the streaming RTS detect pin.
                this.serialport.RtsEnable = false;

                // It's the UARTs responsibility to detect RTS, not the radar
                this.serialport.Handshake = Handshake.None;
                this.serialport.WriteTimeout = this._WriteTimeout;
                this.serialport.ReadTimeout = _ReadTimeout;

                //ReceivedBytesThreshold
                // The ReceivedBytesThreshold property that indicates
                // how many bytes are in the internal input buffer before a DataReceived event occurs. 
                // The default is 1.
                this.serialport.ReceivedBytesThreshold = 1;

                // Open the port
                int retryAttempts = 0;
                // Only the three listed IOException messages are retried, up to 3 retries 250 ms
                // apart. Any other IOException is rethrown at once.
                while (true)
                {
                    retryAttempts++;
                    try
                    {
                        this.serialport.Open();
                        if (this.serialport.IsOpen)
                            break;
                        else
                            return false;
                    }
                    catch (System.IO.IOException ioe)
                    {
                        // Some Bluetooth serial ports fail to open on the first attempt with
                        // one of the errors below; reopening the port up to 3 times works around it.
                        if (ioe.Message.Contains("I/O operation has been aborted because of either a thread exit or an application request")
                                 || ioe.Message.Contains("The semaphore timeout period has expired")
                                 || ioe.Message.Contains("Element not found"))
                        {
                            if (retryAttempts <= 3)
                            {
                                Thread.Sleep(250);
                                continue;
                            }
                            else
                            {
                                throw new IOException(ioe.Message, ioe.InnerException);
                            }
                        }
                        else
                        {
                            throw new IOException(ioe.Message, ioe.InnerException);
                        }
                    }
                }

                // Discard inbufffs, just in case
                this.serialport.DiscardInBuffer();

                // Register for received data
                this.serialport.DataReceived += new SerialDataReceivedEventHandler(port_DataReceived);
                return true;

            }
            else
            {
                // The TCP connect attempt is limited by the write timeout. The first async read
                // starts right after, so replies are caught from the first request.
                this.connection = new TcpClientWithTimeout(_IPaddr, _portnum, this._WriteTimeout).Connect();

                this.stream = connection.GetStream();
                this.stream.WriteTimeout = this._WriteTimeout;
                this.stream.ReadTimeout = this._ReadTimeout;
                this.stream.BeginRead(rxdata, 0, rxdata.Length, ReceiveTCPData, this.stream);
                return true;

            }
        }

        /// <summary>
        /// Close comm port
        /// </summary>
        /// <returns></returns>
        public void Close()
        {

            try
            {
                if (this._usingSerial)
                {
                    if (this.serialport != null)
                    {
                        // Unregister DataReceived event
                        this.serialport.DataReceived -= new SerialDataReceivedEventHandler(port_DataReceived);

                        // Make sure reads and write don't waste time
                        this.serialport.ReadTimeout = 10;
                        this.serialport.WriteTimeout = 10;

                        // Discard any stale data
                        this.serialport.DiscardOutBuffer();

                        this.serialport.DiscardInBuffer();

                        // give system time to dump inbuff to ioport
                        Thread.Sleep(20);

                        // Close port if it's open
                        if (this.serialport.IsOpen)
                        {
                            this.serialport.Close();
                        }

                        // give system time to dump inbuff to ioport
                        Thread.Sleep(20);
                    }
                }
                else
                {
                    // first the stream, then the connection
                    if (this.stream != null)
                    {
                        this.stream.Close();
                        this.stream.Dispose();
                        this.connection.Close();
                    }
                    if (this.connection != null)
                    {
                        this.connection.Close();
                    }
                }
            }
            catch (Exception err)
            {
                this.OnEx(err);
            }
        }

        private void ReceiveTCPData(IAsyncResult iar)
        {
            // if closing parent, get out of here.
            if (this._endnow)
                return;

            // Serialises callbacks on the shared rxdata buffer. The next read is only started
            // after this block has handled the data.
            lock (this.thisTCPrxlock)
            {
                // Comm err and rx cnt
                int rx_cnt = 0;

                // Retrieve the NetworkStream that was passed to this
                // callback. This will contain the buffer and number of bytes read.
                NetworkStream s = (NetworkStream)iar.AsyncState;

                // make sure NS isn't NULL.
                if (s == null)
                {
                    OnCommErr("TCP/IP problem. Async state is null. Please disconnect and try again.");
                    return;
                }

                try
                {
                    // End the read, which returns the number of bytes
                    // read and writes data into the buffer
                    if (s.CanRead == true)
                    {
                        rx_cnt = s.EndRead(iar);
                    }
                    else
                    {
                        return;
                    }

                    // Did we receive anything?
                    if (rx_cnt == 0)
                    {
                        this.OnCommErr("Remote has shutdown the connection. Click on Disconnect button first and then try again.");
                        return;
                    }

                    // Handle the incoming message
                    HandleRxData(rxdata, rx_cnt);
                    TotalBytesTxfer += rx_cnt;
                }
                catch (Exception err)
                {
                    this.OnEx(err);
                    return;
                }

                try
                {
                    // Each completed read starts the next one into the same buffer. This is safe
                    // because the data has already been parsed above.
                    s.BeginRead(rxdata, 0, rxdata.Length, ReceiveTCPData, this.stream);
                }
                catch (Exception err)
                {
                    this.OnEx(err);
                    return;
                }
            }
        }

        protected override void _write(byte[] buf, int num)
        {
            // Just get out now, if we are closing this form..
            if (_endnow)
                return;

            // Tracks the largest single write seen.
            if (num > nMaxTxBytesInOnePckt)
                nMaxTxBytesInOnePckt = num;

            try
            {
                if (_usingSerial)
                {
                    if (this.serialport != null)
                    {
                        this.serialport.Write(buf, 0, num);
                        this.serialport.BaseStream.Flush();
                    }
                }
                else
                {
                    if (this.stream != null)
                    {
                        this.stream.Write(buf, 0, num);
                    }
                }
            }
            catch (Exception err)
            {
                this.OnEx(err);
            }
        }
        #endregion



        private byte[] oobline = new byte[1024];
        private byte[] oobd = new byte[40960];
        private byte[] buffer = new byte[8192];

        private int ooblinecnt = 0;

        private string oobstring = null;

        private void handleoobdata(int cnt, byte[] buf)
        {
            oobstring = Encoding.ASCII.GetString(buf, 0, cnt);
            OnOOBdata(oobstring);
        }

        /// <summary>
        /// Fires once, 500 ms after being started. Any partial OOB line gathered so far is raised
        /// and the line counter is reset.
        /// </summary>
        void timerOOBSendUpdate_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (oobline)
            {
                if (ooblinecnt > 0)
                {
                    // The zero byte ends the line. The whole 1024-byte buffer is still decoded, so
                    // the string includes the bytes after it.
                    oobline[ooblinecnt++] = 0;
                    oobstring = Encoding.ASCII.GetString(oobline);
                    OnOOBdata(oobstring);
                }
                ooblinecnt = 0;
            }
        }

        private void HandleRxData(byte[] buffer, int bytes)
        {
            int rxcnt = 0;
            // Parsing is done under msgbuflock so serial and TCP receive callbacks cannot
            // interleave inside the shared message buffer.
            lock (msgbuflock)
                rxcnt = GotRxData(buffer, bytes, ref oobd);

            // A positive return is the count of out-of-band text bytes pulled into oobd.
            if (rxcnt > 0)
            {
                handleoobdata(rxcnt, oobd);
            }
        }


        /// <summary>
        /// Called when data is received on comm port.
        /// Runs in seperate thread
        /// </summary>
        /// 
        private void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // Locks the port object so only one DataReceived callback at a time uses the
                // shared receive buffer.
                lock (this.serialport)
                {
                    int rxcnt = this.serialport.BytesToRead;
                    // At most one byte less than the 8192-byte buffer is read per event. Anything
                    // left over stays in the driver for the next event.
                    int bytes = this.serialport.Read(buffer, 0, rxcnt >= buffer.Length ? buffer.Length - 1 : rxcnt);
                    
                    HandleRxData(buffer, bytes);
                    TotalBytesTxfer += rxcnt;
                }
            }
            catch (Exception err)
            {
                this.OnEx(err);
            }

        }


        /// <summary>
        /// Discards IO buffer
        /// </summary>
        public void DiscardInBuffer()
        {
            if (this._usingSerial)
            {
                this.serialport.DiscardInBuffer();
            }
            else
            {
                this.BytesToRead = 0;
                // On TCP, at most one buffer of already-available bytes is read and thrown away.
                // Data still on its way is not waited for.
                if (this.stream.DataAvailable)
                {
                    this.stream.Read(this.rxdata, 0, this.rxdata.Length);
                }
            }
            this.BytesToRead = 0;
        }

        /// <summary>
        /// Discard the out buffer of the comm port
        /// </summary>
        public void DiscardOutBuffer()
        {
            // An exception stored by Open is rethrown here. Open clears it to null at the start.
            if (_ex != null)
                throw _ex;
            if (this._usingSerial)
            {
                this.serialport.DiscardOutBuffer();
            }
        }


        



        
        private void setupFileServStreamQ()
        {
            // file server packet ids
            fileServStreamQid = this.SetupStreamingPacketQ(new byte[] { 77, 78, 79, 80, 81 });

            
        }

        // upgrade is complete; get rid of file server
        // note that we have to test the file transfer before actually sending the final set
        // to the right place because a file transfer and the upgrade used the same server. Keep in
        // mind that there may be a "race" in that the server thread could call this delegate
        // while the user had a new file request in progress
        private void upgradeCompleteDelegate()
        {
            // This delegate may run on the server thread. It locks the server while clearing it,
            // so it does not clash with a packet being handled in radarthd_RadarEventServerPacket.
            lock (this.fileServer)
            {
                fileServer = null;
                speedlaneUpgrade = null;
            }
        }

        // a single file transfer is complete
        private void upgradeSingleFileTransferCompleteDelegate(int error)
        {
            // assume we are doing an upgrade if we get this far
            if (speedlaneUpgrade == null) return;
            lock (this.speedlaneUpgrade)
            {
                Console.WriteLine("UPGRADE: transferred single file. Error: {0}", error);
                if (error != 0)
                {
                    speedlaneUpgrade.AbortUpgrade();
                }
            }
        }

        // called by someone to initiate the upgrade; create the server if necessary
        // and then have the upgrade process control file requests
        /// <summary>
        /// Initiate Speedlane software upgrade
        /// </summary>
        /// <param name="upgradeDirectory"></param>
        /// <param name="reconnect"></param>
        /// <param name="updateProgress"></param>
        /// <param name="updateInstallText"></param>
        /// <param name="windowParent"></param>
        /// <returns></returns>
        public bool upgradeSpeedlaneFirmware(string upgradeDirectory, MyMethodInvoker reconnect,
            SpeedlaneUpgrade.updateDownloadProgressDelegate updateProgress,
            SpeedlaneUpgrade.updateInstallStatusTextDelegate updateInstallText,
            Form windowParent = null)
        {
            // create the speedlane upgrade instance
            speedlaneUpgrade = new SpeedlaneUpgrade(this, reconnect, updateProgress,
                new SpeedlaneUpgrade.UpgradeCompleteDelegate(upgradeCompleteDelegate),
                updateInstallText, windowParent);

            // create the file server if necessary
            fileServer = new FileServ(upgradeDirectory, this, speedlaneUpgrade.incrementTotalBlocks, speedlaneUpgrade.fileTransferRun);

            // set up and register for file-server packets
            if (fileServStreamQid < 0)
            {
                setupFileServStreamQ();
            }

            // Register to call back when file transfer is complete
            fileServer.AddCompletionHandler(new FileServ.TransferCompletedDelegate(upgradeSingleFileTransferCompleteDelegate));

            // start the upgrade process
            speedlaneUpgrade.SetUpgradeState(SpeedlaneUpgrade.SoftwareUpgradeState.SUG_STATE_START);

            return true;
        }

        // called when a stand alone file transfer is complete. Get rid of file server
        // note that we have to test the file transfer before actually sending the final set
        // to the right place because a file transfer and the upgrade used the same server. Keep in
        // mind that there may be a "race" in that the server thread could call this delegate
        // while the caller had a new file request in progress
        private void fileTransferCompleteDelegate(int error)
        {
            // Clears the server under its own lock so a packet still being handled keeps a
            // consistent instance.
            lock (this.fileServer)
            {
            fileServer = null;
        }
        }

        /*          
        blockAckDelegate to display status of number of blocks transferred. So if the transfer
        cannot be completed the user will see the number of blocks transferred 

          completed is triggered when the file download is complete. The implementation of the
        delegate should display information such as:
           . success or failure of the file transfer
           . any other results (bytes, time, etc)
           . remember the file name for the next retrieval (for user convenience) instead of the default value
        */
        /// <summary>
        /// Initiate file transfer from Radar
        /// </summary>
        /// <param name="requestFile"></param>
        /// <param name="localDirectory"></param>
        /// <param name="blockAckDelegate"></param>
        /// <param name="completed"></param>
        /// <returns></returns>
        public bool requestFileFromSpeedlane(string requestFile, string localDirectory, FileServ.BlockAckDelegate blockAckDelegate,
            FileServ.TransferCompletedDelegate completed)
        {
            // The upgrade and single-file retrieval share one file server. A retrieval is refused
            // while an upgrade is running.
            if (speedlaneUpgrade != null)
            {
                MessageBox.Show("Can't retrieve file at this time - software upgrade in progress");
                return false;
            }

            // create the file server if necessary
            fileServer = new FileServ(localDirectory, this, blockAckDelegate, null);

            // if there is a completion handler for the caller, record it
            if (completed != null)
            {
                fileServer.AddCompletionHandler(completed);
            }

            // always add our own file transfer complete delegate to get rid of the file server
            fileServer.AddCompletionHandler(new FileServ.TransferCompletedDelegate(fileTransferCompleteDelegate));

            // set up and register for file-server packets
            if (fileServStreamQid < 0)
            {
                setupFileServStreamQ();
            }

            // request the file
            fileServer.RequestFile(requestFile);

            return true;
        }

        private void radarthd_RadarEventServerPacket()
        {
            // Get the packet from the server queue
            ProtoStateMachine pkt;

            // if there is no server technically we could never get called on non-server packets
            if (fileServer == null)
            {
                while ((pkt = this.GetNextStreamingPacket(fileServStreamQid)) != null);
                return;
            }

            pkt = GetNextStreamingPacket(fileServStreamQid);
            if (pkt == null)
            {
                return;
            }

            // Pass in the message and let the state machine do its stuff
            lock (this.fileServer)
            {
                bool ret;
                // Id 78 goes to the upgrade state machine while an upgrade is running. All other
                // server ids go to the file server.
                if (pkt.GetPacketId == 78 &&  speedlaneUpgrade != null)
                {
                    ret = speedlaneUpgrade.msgHandler(pkt);
                }
                else
                {
                    ret = fileServer.msgHandler(pkt);
                }

                // A false return from either handler ends the session. Both the upgrade and the
                // server are dropped, so later server packets are drained.
                if (ret == false)
                {
                    // remove the server as soon as it becomes inactive
                    speedlaneUpgrade = null;
                    this.fileServer = null;
                }
            }
        }
    }
}
