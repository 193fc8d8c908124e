namespace BelsaRio.Models.Comm {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Runtime.InteropServices;
    using BelsaRio.StatsAnalyzer.Internationalization;

    public class radar_speedlane : radar_pd300 {
        /// <summary>
        /// include raw debug data only
        /// </summary>
        protected const uint sr_DEBUGDAT = 0x4000;  /*!< \hideinitializer */
        /* SM stream bits: all targets, valid targets, target summary */
        protected const short sr_ALLDAT = (short)STREAM_TG;
        protected const short sr_VALIDDAT = (short)STREAM_VTG;
        protected const short sr_SUMMARYDAT = (short)STREAM_TG_SUMM;

        /// <summary>
        /// Maximum number of traffic data packets per second
        /// </summary>
        public const int TG_MAXNO = 12;

        /// <summary>
        /// The second column is always 0 here. The list is returned as is by
        /// getSupportedBaudRateList.
        /// </summary>
        protected int[,] baudrates = new int[,] {
            {9600, 0},
            {19200, 0},
            {57600, 0},
            {115200, 0},
            {230400, 0}
        };

        #region "strings"

        protected string[] _radarunitsstr = { CodeStrings.HARD_MPH.ToLower(), CodeStrings.HARD_KMPH.ToLower() };

        protected string[] _radarrangeunits = { CodeStrings.HARD_Feet, CodeStrings.HARD_Meter };

        #endregion

        #region private variables

        public SpeedlaneConvertUnits ConvertUnits = new SpeedlaneConvertUnits();

        #region supported features

        private bool didInitPacketIntervalSec = false;
        /// <summary>
        /// Until the cycle token is read, SpeedLane's 2.2 ms per packet is assumed.
        /// </summary>
        private double _packetIntervalSec = 0.0022;
        #endregion

        #region Filter bits
        /// <summary>
        /// The filter type sits in bits 13 to 15 (0x07 &lt;&lt; 13 = 0xE000). Its argument fills
        /// the low 13 bits (0x1FFF).
        /// </summary>
        private const ushort APP_FILTER_START_BIT = 13;
        private const ushort APP_FILTER_MASK = 0x07;
        private const ushort APP_FILTER_ARG_MASK = 0x1FFF;

        private ushort FILTER_FRONTFILE = 0x2000;
        private ushort FILTER_SIDEFIRE;

        private const ushort OPERATINGMODE_MAXRANGE = 0;
        private const ushort OPERATINGMODE_ZEROSETBACK = 2;
        #endregion Filter bits

        #region SpeedLane FD capability tag masks

        /// <summary>
        /// Device supports DVR function 
        /// </summary>
        public const int CAPS_DVR = 0x2000;

        /// <summary>
        /// Device supports zero setback mode 
        /// </summary>
        public const int CAPS_ZEROSETBACK = 0x8000;

        /// <summary>
        /// Device supports new user login process
        /// </summary>
        public const int CAPS_LOGIN = 0x20000;
        /// <summary>
        /// Device requires new user login to get full access
        /// </summary>
        public const int CAPS_LOGIN_REQ = 0x40000;

        /// <summary>
        /// Device supports averaging of incomplete targets
        /// </summary>
        public const int CAPS_AVG_MV = 0x80000;

        /// <summary>
        /// Device supports built-in cell modem
        /// </summary>
        public const int CAPS_CELLMODEM = 0x100000;

        /// <summary>
        /// Device supports configurable static DNS server and report server
        /// </summary>
        public const int CAPS_SERVER = 0x200000;

        /// <summary>
        /// Device supports licensing
        /// </summary>
        public const int CAPS_SERVER_LIC = 0x400000;

        /// <summary>
        /// Support customizable report trigger interval
        /// </summary>
        public const int CAPS_CALL_IVL = 0x800000;

        /// <summary>
        /// Device supports RTMS binary data format output
        /// </summary>
        public const int CAPS_RTMS = 0x02000000;
        /// <summary>
        /// Device supports variables F1..F8 and U1..U7 for Data Scaling
        /// </summary>
        public const int CAPS_DATASCALE = 0x04000000;

        /// <summary>
        /// Support customer defined identifiers in log and trace files
        /// </summary>
        public const int CAPS_CUST_ID = 0x08000000;

        /// <summary>
        /// Device supports 60 second circular capture feature
        /// </summary>
        public const int CAPS_CIRC_60 = 0x10000000;

        /// <summary>
        /// Device supports using HTTP to transfer detailed and summary events
        /// </summary>
        public const int CAPS_FIREWALL = 0x20000000;

        /// <summary>
        /// Device supports 12 lanes
        /// </summary>
        public const long CAPS_12_LANES = 0x40000000;

        // Mask values for the computer and console enable/disable variables

        /// <summary>
        /// If clear, RS232 communications is disabled.
        /// </summary>
        public const short RTMS_ENABLE = 0x0001;

        /// <summary>
        /// If clear and bit 1 is set, class packets with channel class <= 1 are sent
        /// </summary>
        public const short RTMS_CLASS_2 = 0x0000;

        /// <summary>
        /// If set and bit 2 is clear, class packets with channel_class <= 3 are sent
        /// </summary>
        public const short RTMS_CLASS_4 = 0x0002;

        /// <summary>
        /// If clear and bit 3 is set, class packets with channel_class <= 5 are sent. If
        /// instead bit 2 is set, all sensor channels are ignored and only targets 13-18 are
        /// sent. If both bits 2 and 3 are set, its the same as if both bits were clear.
        /// </summary>
        public const short RTMS_CLASS_6 = 0x0004;

        /// <summary>
        /// This selects the two class bits, 0x0002 and 0x0004, that choose 2, 4 or 6 classes.
        /// </summary>
        public const short RTMS_CLASS_MASK = 0x0006;

        /// <summary>
        /// RTMS contains the variable gap
        /// </summary>
        public const short RTMS_SEND_GAP = 0x08;

        /// <summary>
        /// RTMS contains the variable headway
        /// </summary>
        public const short RTMS_SEND_HDWY = 0x0010;

        /// <summary>
        /// RTMS contains the 85% speed
        /// </summary>
        public const short RTMS_SEND_SPD85 = 0x0020;

        /// <summary>
        /// Send debugging data
        /// </summary>
        public const short RTMS_DEBUG = 0x0040;

        /// <summary>
        /// RTMS packet contains the current time stamp in systime.
        /// </summary>
        public const short RTMS_SEND_TIMESTAMP = 0x80;

        #endregion

        #region SpeedLane MD flags

        /// <summary>
        /// 60 second circular capture flag
        /// </summary>
        private int MD_CIRC_CAP_60 = 0x0010;

        /// <summary>
        /// Primary serial port in RS485 mode
        /// </summary>
        private int MD_EN_485_FLAG = 0x0080;

        /// <summary>
        /// Multipath reject: wrong direction target
        /// </summary>
        private int MD_MULTIPATH_REJECT_WRONGDIR_FLAG = 0x0100;

        /// <summary>
        /// Multipath reject: multiple targets per lane
        /// </summary>
        private int MD_MULTIPATH_REJECT_MULTIPERLANE_FLAG = 0x0200;

        /// <summary>
        /// Multipath reject: speed outside lane
        /// </summary>
        private int MD_MULTIPATH_REJECT_OUTSIDELANE_FLAG = 0x0400;

        /// <summary>
        /// DVR enable
        /// </summary>
        private int MD_DVR_ENABLE_FLAG = 0x0800;

        /// <summary>
        /// Modem PPP debug
        /// </summary>
        private int MD_PPP_DEBUG_FLAG = 0x1000;

        /// <summary>
        /// Cell modem auto off after reset
        /// </summary>
        private int MD_MDM_AUTO_OFF = 0x2000;

        /// <summary>
        /// Cell modem enable in standby
        /// </summary>
        private int MD_MDM_ENABLE = 0x4000;
        #endregion

        #region SpeedLanePro ME flags

        /// <summary>
        /// RS485 MODE BIT SET for Full-duplex
        /// </summary>
        private int ME_EN_RS485_FD_FLAG = 0x0001;
        
        /// <summary>
        /// RS485 Terminal Resistor
        /// </summary>
        private int ME_EN_RS485_TERM = 0x0002;

        /// <summary>
        /// Enable slew rate limit of variables RL (out), RH (out), RT (out), SG (out), SH (out), SM (out), SP (out), SJ (out), TM (out) when in RS-232 and RS-422 mode only.
        /// </summary>
        private int ME_EN_SLEW_LIMIT = 0x0004;

        /// <summary>
        /// RS232 flow control
        /// </summary>
        private int ME_EN_RS232_FC = 0x0008;

        #endregion

        #endregion

        #region Constructors

        public radar_speedlane(IRadarCommClassThd radarobjthd) : base(radarobjthd) {
            _radar_speedlane();
        }

        public radar_speedlane(radarTypeEnum radartype)
            : base(radartype) {
            _radar_speedlane();
        }

        /// <summary>
        /// Which variables exist is decided from captag and the radar type at construction time.
        /// Getters that index radarConfig without isExist, such as those for "ME" and "SF", depend
        /// on those keys having been added.
        /// </summary>
        private void _radar_speedlane() {
            // Setup system memory variables
            radarConfig.Add("MD", 0, true, false, MD_EN_485_FLAG); // pri port enabled, MD = 0 = RS232
            radarConfig.Add("UN", 0, true, true);
            radarConfig.Add("L7", 0, true, false);
            radarConfig.Add("L8", 0, true, false);
            // Lanes 9 through 12 exist only on the Pro model.
            if (isMaxLane12Supported) { 
                radarConfig.Add("L9", 0, true, false);
                radarConfig.Add("La", 0, true, false);
                radarConfig.Add("Lb", 0, true, false);
                radarConfig.Add("Lc", 0, true, false);
            }
            radarConfig.Add("LD", 0, true, false);
            radarConfig.Add("DM", 1, true, false);
            radarConfig.Add("ipaddr", string.Empty, true, true);
            radarConfig.Add("ipgw", string.Empty, true, true);
            radarConfig.Add("ipmask", string.Empty, true, true);
            radarConfig.Add("hostname", string.Empty, true, true);
            radarConfig.Add("B1", 0, true, false);
            radarConfig.Add("B2", 0, true, false);
            radarConfig.Add("B3", 0, true, false);
            radarConfig.Add("B4", 0, true, false);
            radarConfig.Add("B5", 0, true, false);
            radarConfig.Add("B6", 0, true, false);
            radarConfig.Add("B7", 0, true, false);
            if ((this.captag & CAPS_AVG_MV ) == CAPS_AVG_MV) {
                radarConfig.Add("MV", 0, true, false);
                radarConfig.Add("OM", 0, true, false);
            }
            if (isStaticDNSSupported) {
                radarConfig.Add("ipdns", string.Empty, true, true);
            }
            if (isHRServerSupported) {
                radarConfig.Add("hrserver", string.Empty, true, false);
                radarConfig.Add("SP", 0, true, false);
                radarConfig.Add("K1", 0, true, false);
            }
            if (isModemSupported) {
                radarConfig.Add("APN", "0", true, true);
                radarConfig.Add("pppUser", "0", true, true);
                radarConfig.Add("pppPass", "0", true, true);
            }
            if (isCallIntervalSupported) {
                radarConfig.Add("CI", 5, true, false); //default call interval is 5 mins
            }
            if (isRtmsSupported) {
                radarConfig.Add("RI", 1, true, false);
                radarConfig.Add("RC", 0, true, false);
            }
            // Every scale factor starts at 100.
            if (isDataScaleSupported) {
                radarConfig.Add("F1", 100, true, false);
                radarConfig.Add("F2", 100, true, false);
                radarConfig.Add("F3", 100, true, false);
                radarConfig.Add("F4", 100, true, false);
                radarConfig.Add("F5", 100, true, false);
                radarConfig.Add("F6", 100, true, false);
                radarConfig.Add("F7", 100, true, false);
                radarConfig.Add("F8", 100, true, false);
                radarConfig.Add("U1", 100, true, false);
                radarConfig.Add("U2", 100, true, false);
                radarConfig.Add("U3", 100, true, false);
                radarConfig.Add("U4", 100, true, false);
                radarConfig.Add("U5", 100, true, false);
                radarConfig.Add("U6", 100, true, false);
                radarConfig.Add("U7", 100, true, false);
                radarConfig.Add("U8", 100, true, false);
            }
            if (isCustomerIdSupported) { 
                radarConfig.Add("CN", 1, true, false);// default ID number = 1
            }
            if(radarType == radarTypeEnum.SPEEDLANEPRO) {
                radarConfig.Add("ME", 0, true, true);
            }

            // The entries are kept in order from Preview to SuperFine. Each one pairs two numeric
            // camera settings with a display label.
            cameraOptionsList = new List<cameraOptions>();
            cameraOptionsList.Add(new cameraOptions(128, 17, StringResources.STR_Preview));
            cameraOptionsList.Add(new cameraOptions(54,  0, StringResources.STR_Normal));
            cameraOptionsList.Add(new cameraOptions(1,   1, StringResources.STR_Fine));
            cameraOptionsList.Add(new cameraOptions(1,   2, StringResources.STR_SuperFine));
        }
        
        #endregion
        /// <summary>
        /// Unknown radar types throw, so every new type must be added here.
        /// </summary>
        public override int magForOneRSSBar {
            get {
                if (_radartype == radarTypeEnum.SPEEDLANE)
                    return 32;
                else if (_radartype == radarTypeEnum.SPEEDLANEPRO)
                    return 86;
                else
                    throw new Exception("Unknown Radar Type. Set correct radar type separation here!!");
            }
        }
        /// <summary>
        /// Unknown radar types throw, so every new type must be added here.
        /// </summary>
        public double radarSeparationFeet {
            get {
                if (_radartype == radarTypeEnum.SPEEDLANE)
                    return 1.85;
                else if (_radartype == radarTypeEnum.SPEEDLANEPRO)
                    return 1.771;
                throw new Exception(CodeStrings.HARD_UnknownRadarTypeException);
            }
        }

        protected override int[,] getSupportedBaudRateList() {
            return baudrates;
        }

        /// <summary>
        /// Each read re-parses the cycle token, given in microseconds, so "2200" becomes 0.0022 s
        /// per packet. A token that is present but not numeric leaves the previous value in place.
        /// A missing or empty token falls back to the per-model default.
        /// </summary>
        private double packetIntervalSec {
            get {
                didInitPacketIntervalSec = true;
                string val = getTokenVal(StatsAnalyzer.Internationalization.CodeStrings.HARD_CYCLE); 
                if (!string.IsNullOrEmpty(val)) {
                    int val2 = 0;
                    if (Int32.TryParse(val, out val2))
                        _packetIntervalSec = val2 / 1000000.0;
                }
                else if(radarType == radarTypeEnum.SPEEDLANEPRO)// if cycle token not set
                    _packetIntervalSec = 0.0020;
                else
                    _packetIntervalSec = 0.0022;
                return _packetIntervalSec;
            }
        }

        public override int WaitAfterReset_ms {
            get {
                // This is 45 seconds.
                return 45000;
            }
        }

        public override string[] radarunitstringarr {
            get {
                return _radarunitsstr;
            }
        }

        /// <summary>
        /// Gets true if IP address is dynamically assigned from DHCP
        /// </summary>
        public bool isUsingDHCP {
            get {
                if (radarConfig.isExist("ipaddr") && radarConfig["ipaddr"].StrData == "0.0.0.0")
                    return true;
                return false;
            }
        }

        public override float RangeToDistance(int rangebits, int res) {
            double convert2meter = 1.0;
            // Only the low nibble of UN is tested, and 1 selects meters. Any other value, or a
            // missing UN, leaves the result in feet.
            if (radarConfig.isExist("UN") && (radarConfig["UN"].Data & 0x000F) == 1)
                convert2meter = 0.3048; // this is conversion from feet to meters
            return (float)(ConvertUnits.RangeToFeet(rangebits, res) * convert2meter);
        }

        public override float SpeedToMph(int speedbits, int mph16) {
            return this.ConvertUnits.SpeedToMph(speedbits, mph16);
        }

        /// <summary>
        /// One packet cycle lasts packetIntervalSec. For example, 1000 packets at 0.0022 s each is
        /// 2.2 s.
        /// </summary>
        public override float PacketCntToSec(uint cnt) {
            return (float)(cnt * packetIntervalSec);
        }

        /// <summary>
        /// The result is truncated toward zero. With 0.0022 s per packet, 1 s gives 454.5, which
        /// becomes 454 packets.
        /// </summary>
        public override int PacketSecsToCnt(float sec) {
            return (int)(sec / packetIntervalSec);
        }

        public bool doBGC() {
            // With no connection, this returns false without trying.
            return (comm != null ? comm.PD300SetBGC() : false);
        }

        public override bool cameraPausesMeasurement {
            get {
                return false;
            }
        }

        #region Monitor Capabilities

        /// <summary>
        /// Gets a value indicating whether the radar can do zero setback mode. This
        /// only works on the older SpeedLane.
        /// </summary>
        public override bool IsZeroSetbackModeAvail {
            get {
                if ((captag & CAPS_ZEROSETBACK) == CAPS_ZEROSETBACK
                    && (radarType == radarTypeEnum.SPEEDLANE))
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Software RS232/RS485 serial port cfg enable flag
        /// </summary>
        public bool isSW_RS232RS485CfgSupported {
            get {
                if (radarType == radarTypeEnum.SPEEDLANEPRO)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Minimum Valid-Vehicle Average Mode: Gets a value indicating whether support for averaging incomplete detections.
        /// </summary>
        public bool isMinVehAvgSpeedSupported {
            get {
                if ((this.captag & CAPS_AVG_MV) == CAPS_AVG_MV)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether modem is supported.
        /// </summary>
        public bool isModemSupported {
            get {
                if ((this.captag & CAPS_CELLMODEM) == CAPS_CELLMODEM)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Gets a value if Call interface is supported: a measure in conjunction with the Modem
        /// </summary>
        public bool isCallIntervalSupported {
            get {
                if ((this.captag & CAPS_CALL_IVL) == CAPS_CALL_IVL)
                    return true;
                return false;
            }
        }


        /// <summary>
        /// Gets a value indicating whether the modem cell modem in standby is supported
        /// </summary>
        public bool isModemEnableSupported {
            get {
                if ((this.captag & CAPS_CALL_IVL) == CAPS_CALL_IVL) // Enable when modem exist only
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the cell modem will power off after reset in standby is supported
        /// </summary>
        public bool isModemAutoOffSupported {
            get {
                if ((this.captag & CAPS_CALL_IVL) == CAPS_CALL_IVL)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the configurable static DNS server is supported
        /// </summary>
        public bool isStaticDNSSupported {
            get {
                if ((this.captag & CAPS_SERVER) == CAPS_SERVER)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the configurable report server is supported
        /// </summary>
        public bool isHRServerSupported {
            get {
                if ((this.captag & CAPS_SERVER) == CAPS_SERVER)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether DVR is supported
        /// </summary>
        public bool isDVRSupported {
            get {
                if ((this.captag & CAPS_DVR) == CAPS_DVR) {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Capability to support binary RTMS protocal
        /// </summary>
        public bool isRtmsSupported {
            get {
                if ((this.captag & CAPS_RTMS) == CAPS_RTMS)
                    return true;
                return false;
            }
        }

        public bool isDataScaleSupported {
            get {
                if ((this.captag & CAPS_DATASCALE) == CAPS_DATASCALE)
                    return true; // Variables F1..F8 and U1..U7
                return false;
            }
        }

        public bool isCustomerIdSupported {
            get {
                if ((this.captag & CAPS_CUST_ID) == CAPS_CUST_ID)
                    return true;
                return false;
            }
        }

        public override bool is60SecCircularRecSupported {
            get {
                if ((this.captag & CAPS_CIRC_60) == CAPS_CIRC_60)
                    return true; // Capability to support 60 second circular capture feature.
                return false;
            }
        }

        public override bool isPeakStreamSupported {
            get {
                return false;
            }
        }
        /// <summary>
        /// Video is unavailable over a serial link. Calling this when comm is null throws.
        /// </summary>
        public override bool isVideoStreamSupported {
            get {
                if (comm.IsSerial)
                    return false;
                return true;
            }
        }
        public bool isVideoDownloadSupported {
            get {
                if (comm.IsSerial)
                    return false;
                return true;
            }
        }
        /// <summary>
        /// Capability to support user-friendly settings for multipath rejection interface
        /// </summary>
        public bool isMultipathRejectionSupported {
            get {
                return true;
            }
        }
        /// <summary>
        /// Capability to support 12 lanes
        /// </summary>
        public bool isMaxLane12Supported {
            get {
                bool value = false;
                if (_radartype == radarTypeEnum.SPEEDLANEPRO)
                    value = true;
                return value;
            }
        }

        #endregion

        #region Configuration

        public bool opModeMaxRange {
            get {
                short val = radarConfig["SF"].Data;
                // The top 3 bits hold the filter type and the low 13 bits hold its argument. Both
                // must match for this mode to be reported.
                if ((val & 0xE000) == (FILTER_SIDEFIRE << APP_FILTER_START_BIT) 
                    && (val & 0x1FFF) == OPERATINGMODE_MAXRANGE) {
                    return true;
                }
                return false;
            }
            // Only true is accepted, and false throws. The filter field (top 3 bits, 0xE000) and
            // its 13-bit argument are both rewritten, and the other bits of SF are kept.
            set {
                if (value) {
                    UInt16 newval;
                    newval = (UInt16)radarConfig["SF"].Data;
                    newval = (UInt16)(newval & ~(APP_FILTER_MASK << APP_FILTER_START_BIT));
                    newval |= FILTER_SIDEFIRE;
                    newval = (UInt16)(newval & ~APP_FILTER_ARG_MASK);
                    newval |= OPERATINGMODE_MAXRANGE;
                    radarConfig["SF"].Data = (short)newval;
                } else {
                    throw new Exception(StatsAnalyzer.Internationalization.CodeStrings.HARD_OperatingModeMaxRangeException);
                }
            }
        }

        public bool opModeZeroSetback {
            get {
                short val = radarConfig["SF"].Data;
                if ((val & 0xE000) == (FILTER_SIDEFIRE << APP_FILTER_START_BIT) 
                    && (val & 0x1FFF) == OPERATINGMODE_ZEROSETBACK) {
                    return true;
                }
                return false;
            }
            // Only true is accepted, and false throws. The filter field and its 13-bit argument
            // are both rewritten, and the other bits of SF are kept.
            set {
                if (value) {
                    UInt16 newval;
                    newval = (UInt16)radarConfig["SF"].Data;
                    newval = (UInt16)(newval & ~(APP_FILTER_MASK << APP_FILTER_START_BIT));
                    newval |= FILTER_SIDEFIRE;
                    newval = (UInt16)(newval & ~APP_FILTER_ARG_MASK);
                    newval |= OPERATINGMODE_ZEROSETBACK;
                    radarConfig["SF"].Data = (short)newval;
                } else {
                    throw new Exception(StatsAnalyzer.Internationalization.CodeStrings.HARD_OperatingModeHighwayException);
                }
            }
        }

        /// <summary>
        /// Gets or sets as true if RS232, else false meaning RS485.
        /// </summary>
        public bool priSerialRS232En {
            get {
                // Models without software port selection always report RS232, whatever MD holds.
                if (isSW_RS232RS485CfgSupported && (radarConfig["MD"].Data & MD_EN_485_FLAG) == MD_EN_485_FLAG)
                    return false;
                else
                    return true;
            }
            set {
                if (isSW_RS232RS485CfgSupported) {
                    if (value) {
                        radarConfig["MD"].Data = (short)(radarConfig["MD"].Data & ~(MD_EN_485_FLAG));
                    } else {
                        radarConfig["MD"].Data = (short)(radarConfig["MD"].Data | MD_EN_485_FLAG);
                    }
                }
            }
        }
        public bool priSerialRS485HalfDuplexEn {
            get {
                if (isSW_RS232RS485CfgSupported && (radarConfig["ME"].Data & ME_EN_RS485_FD_FLAG) != ME_EN_RS485_FD_FLAG
                    && !priSerialRS232En)
                    return true;
                else
                    return false;
            }
            // Passing false changes nothing. A mode is only switched away by setting another one
            // to true.
            set {
                if (isSW_RS232RS485CfgSupported) {
                    if (value) {
                        // Half duplex implies RS485, so the RS232 selection is cleared before the
                        // full-duplex bit is cleared.
                        priSerialRS232En = false;
                        radarConfig["ME"].Data = (short)(radarConfig["ME"].Data & ~(ME_EN_RS485_FD_FLAG));
                    }
                }
            }
        }
        /// <summary>
        /// RS422 is simply RS485 configured in full-duplex mode.
        /// </summary>
        public bool priSerialRS422FullDuplexEn {
            get {
                if (isSW_RS232RS485CfgSupported) {
                    if ((radarConfig["ME"].Data & ME_EN_RS485_FD_FLAG) == ME_EN_RS485_FD_FLAG)
                        if(!priSerialRS232En)
                            return true;
                    else
                        return false;
                }
                return false;
            }
            set {
                if (isSW_RS232RS485CfgSupported) {
                    if (value) {
                        // Full duplex implies RS485, so the RS232 selection is cleared before the
                        // full-duplex bit is set.
                        priSerialRS232En = false;
                        radarConfig["ME"].Data = (short)(radarConfig["ME"].Data | ME_EN_RS485_FD_FLAG);
                    }
                }
            }
        }
        /// <summary>
        /// RS485 termination resistor
        /// </summary>
        public bool priSerialRS485TermEnable {
            get {
                if (isSW_RS232RS485CfgSupported) {
                    if ((radarConfig["ME"].Data & ME_EN_RS485_TERM) == ME_EN_RS485_TERM)
                        if (!priSerialRS232En)
                            return true;
                        else
                            return false;
                }
                return false;
            }
            set {
                if (isSW_RS232RS485CfgSupported) {
                    if (value) {
                        radarConfig["ME"].Data = (short)(radarConfig["ME"].Data | ME_EN_RS485_TERM);
                    } else {
                        radarConfig["ME"].Data = (short)(radarConfig["ME"].Data & ~(ME_EN_RS485_TERM));
                    }
                }
            }
        }   
        /// <summary>
        /// RS232 flow control
        /// </summary>
        public bool priSerialRS232FlowControlEnable {
            get {
                if (isSW_RS232RS485CfgSupported) {
                    if ((radarConfig["ME"].Data & ME_EN_RS232_FC) == ME_EN_RS232_FC)
                        if (priSerialRS232En)
                            return true;
                        else
                            return false;
                }
                return false;
            }
            set {
                if (isSW_RS232RS485CfgSupported) {
                    if (value) {
                        radarConfig["ME"].Data = (short)(radarConfig["ME"].Data | ME_EN_RS232_FC);
                    } else {
                        radarConfig["ME"].Data = (short)(radarConfig["ME"].Data & ~(ME_EN_RS232_FC));
                    }
                }
            }
        } 
        /// <summary>
        /// 60 second video capture is enabled.
        /// </summary>
        public override bool CircCapture60SecEn {
            get {
                if (radarConfig.isExist("MD")
                    && is60SecCircularRecSupported        //show 060 flag only if captag capability set to CAPS_CIRC_60 
                    && (radarConfig["MD"].Data & MD_CIRC_CAP_60) == MD_CIRC_CAP_60)
                    return true;
                else
                    return false;
            }
            set {
                if (radarConfig.isExist("MD")) {
                    if (is60SecCircularRecSupported) {
                        if (value) {
                            radarConfig["MD"].Data = (short)(radarConfig["MD"].Data | MD_CIRC_CAP_60);
                        } else {
                            radarConfig["MD"].Data = (short)(radarConfig["MD"].Data & ~(MD_CIRC_CAP_60));
                        }
                    }
                    // Unlike the other MD flag setters, which only change the local copy, this one
                    // writes MD to the device immediately when a connection exists. It does so even
                    // when the flag itself could not change.
                    if (comm != null)
                        comm.setVar("MD", (UInt16)radarConfig["MD"].Data, RadarPacketClass.ENV_CFG);
                }
            }
        }
        /// <summary>
        /// multipath reject configuration: Reject speed outside lane. If this flag is set, radar outputs Vlx_Outside value,
        /// otherwise radar outptus Vlx_Measured value. Note: this multipath reject may not apply to Ethernet or 2 lane radar
        /// </summary>
        public bool multipathRejectOutsideLaneEn {
            get {
                if (radarConfig.isExist("MD") && isMultipathRejectionSupported &&
                   (radarConfig["MD"].Data & MD_MULTIPATH_REJECT_OUTSIDELANE_FLAG) == MD_MULTIPATH_REJECT_OUTSIDELANE_FLAG)
                    return true;
                else
                    return false;
            }
            set {
                if (radarConfig.isExist("MD") && isMultipathRejectionSupported) {
                    if (value) {
                        radarConfig["MD"].Data = (short)(radarConfig["MD"].Data | MD_MULTIPATH_REJECT_OUTSIDELANE_FLAG);
                    } else {
                        radarConfig["MD"].Data = (short)(radarConfig["MD"].Data & ~(MD_MULTIPATH_REJECT_OUTSIDELANE_FLAG));
                    }
                }
            }
        }
        /// <summary>
        /// multipath reject configuration: Reject wrong direction target if this flag is set.
        /// </summary>
        public bool multipathRejectWrongWayEn {
            get {
                if (radarConfig.isExist("MD") && isMultipathRejectionSupported &&
                    (radarConfig["MD"].Data & MD_MULTIPATH_REJECT_WRONGDIR_FLAG) == MD_MULTIPATH_REJECT_WRONGDIR_FLAG)
                    return true;
                else
                    return false;
            }
            set {
                if (radarConfig.isExist("MD") && isMultipathRejectionSupported) {
                    if (value) {
                        radarConfig["MD"].Data = (short)(radarConfig["MD"].Data | MD_MULTIPATH_REJECT_WRONGDIR_FLAG);
                    } else {
                        radarConfig["MD"].Data = (short)(radarConfig["MD"].Data & ~(MD_MULTIPATH_REJECT_WRONGDIR_FLAG));
                    }
                }
            }
        }
        /// <summary>
        /// multipath reject configuration: Reject multiple target if this flag is set. Note: only apply to 1 lane radar
        /// </summary>
        public bool multipathRejectMultiPerLaneEn {
            get {
                if (radarConfig.isExist("MD") && isMultipathRejectionSupported &&
                   (radarConfig["MD"].Data & MD_MULTIPATH_REJECT_MULTIPERLANE_FLAG) == MD_MULTIPATH_REJECT_MULTIPERLANE_FLAG)
                    return true;
                else
                    return false;
            }
            set {
                if (radarConfig.isExist("MD") && isMultipathRejectionSupported) {
                    if (value) {
                        radarConfig["MD"].Data = (short)(radarConfig["MD"].Data | MD_MULTIPATH_REJECT_MULTIPERLANE_FLAG);
                    } else {
                        radarConfig["MD"].Data = (short)(radarConfig["MD"].Data & ~(MD_MULTIPATH_REJECT_MULTIPERLANE_FLAG));
                    }
                }
            }
        }
        /// <summary>
        /// DVR is enabled.
        /// </summary>
        public bool dvrEn {
            get {
                if (radarConfig.isExist("MD") && isDVRSupported &&
                    (radarConfig["MD"].Data & MD_DVR_ENABLE_FLAG) == MD_DVR_ENABLE_FLAG)
                    return true;
                else
                    return false;
            }
            set {
                if (radarConfig.isExist("MD") && isDVRSupported) {
                    if (value) {
                        radarConfig["MD"].Data = (short)(radarConfig["MD"].Data | MD_DVR_ENABLE_FLAG);
                    } else {
                        radarConfig["MD"].Data = (short)(radarConfig["MD"].Data & ~(MD_DVR_ENABLE_FLAG));
                    }
                }
            }
        }

        /// <summary>
        /// Modem PPP debug is enabled.
        /// </summary>
        public bool pppDebugEn {
            get {
                if (radarConfig.isExist("MD") && isModemSupported &&
                    (radarConfig["MD"].Data & MD_PPP_DEBUG_FLAG) == MD_PPP_DEBUG_FLAG)
                    return true;
                else
                    return false;
            }
            set {
                if (radarConfig.isExist("MD") && isModemSupported) {
                    if (value) {
                        radarConfig["MD"].Data = (short)(radarConfig["MD"].Data | MD_PPP_DEBUG_FLAG);
                    } else {
                        radarConfig["MD"].Data = (short)(radarConfig["MD"].Data & ~(MD_PPP_DEBUG_FLAG));
                    }
                }
            }
        }

        /// <summary>
        /// Modem enable in standby is enabled
        /// </summary>
        public bool mdmEnable {
            get {
                if (radarConfig.isExist("MD") && isModemEnableSupported &&
                    (radarConfig["MD"].Data & MD_MDM_ENABLE) == MD_MDM_ENABLE)
                    return true;
                else
                    return false;
            }
            set {
                if (radarConfig.isExist("MD") && isModemEnableSupported) {
                    if (value) {
                        radarConfig["MD"].Data = (short)(radarConfig["MD"].Data | MD_MDM_ENABLE);
                    } else {
                        radarConfig["MD"].Data = (short)(radarConfig["MD"].Data & ~(MD_MDM_ENABLE));
                    }
                }
            }
        }
        /// <summary>
        /// cell modem auto off after reset is enabled.
        /// </summary>
        public bool mdmAutoOff {
            get {
                if (radarConfig.isExist("MD") && isModemAutoOffSupported &&
                    (radarConfig["MD"].Data & MD_MDM_AUTO_OFF) == MD_MDM_AUTO_OFF)
                    return true;
                else
                    return false;
            }
            set {
                if (radarConfig.isExist("MD") && isModemAutoOffSupported) {
                    if (value) {
                        radarConfig["MD"].Data = (short)(radarConfig["MD"].Data | MD_MDM_AUTO_OFF);
                    } else {
                        radarConfig["MD"].Data = (short)(radarConfig["MD"].Data & ~(MD_MDM_AUTO_OFF));
                    }
                }
            }
        }
        /// <summary>
        /// RTMS is enabled.
        /// </summary>
        public bool rtmsEn {
            get {
                if (radarConfig.isExist("RC") && isRtmsSupported &&
                    (radarConfig["RC"].Data & RTMS_ENABLE) == RTMS_ENABLE)
                    return true;
                else
                    return false;
            }
            set {
                if (radarConfig.isExist("RC") && isRtmsSupported) {
                    if (value) {
                        radarConfig["RC"].Data |= RTMS_ENABLE;
                    } else {
                        radarConfig["RC"].Data &= ~RTMS_ENABLE;
                    }
                }
            }
        }
        /// <summary>
        /// RTMS contains the variable gap
        /// </summary>
        public bool rtmsGapEn {
            get {
                if (radarConfig.isExist("RC") && isRtmsSupported &&
                    (radarConfig["RC"].Data & RTMS_SEND_GAP) == RTMS_SEND_GAP)
                    return true;
                else
                    return false;
            }
            set {
                if (radarConfig.isExist("RC") && isRtmsSupported) {
                    if (value) {
                        radarConfig["RC"].Data |= RTMS_SEND_GAP;
                    } else {
                        radarConfig["RC"].Data &= ~RTMS_SEND_GAP;
                    }
                }
            }
        }
        /// <summary>
        /// RTMS contains the variable headway
        /// </summary>
        public bool rtmsHeadwayEn {
            get {
                if (radarConfig.isExist("RC") && isRtmsSupported &&
                    (radarConfig["RC"].Data & RTMS_SEND_HDWY) == RTMS_SEND_HDWY)
                    return true;
                else
                    return false;
            }
            set {
                if (radarConfig.isExist("RC") && isRtmsSupported) {
                    if (value) {
                        radarConfig["RC"].Data |= RTMS_SEND_HDWY;
                    } else {
                        radarConfig["RC"].Data &= ~RTMS_SEND_HDWY;
                    }
                }
            }
        }
        /// <summary>
        /// RTMS contains the 85% speed
        /// </summary>
        public bool rtmsSpeed85En {
            get {
                if (radarConfig.isExist("RC") && isRtmsSupported &&
                    (radarConfig["RC"].Data & RTMS_SEND_SPD85) == RTMS_SEND_SPD85)
                    return true;
                else
                    return false;
            }
            set {
                if (radarConfig.isExist("RC") && isRtmsSupported) {
                    if (value) {
                        radarConfig["RC"].Data |= RTMS_SEND_SPD85;
                    } else {
                        radarConfig["RC"].Data &= ~RTMS_SEND_SPD85;
                    }
                }
            }
        }
        /// <summary>
        /// RTMS contain debug data
        /// </summary>
        public bool rtmsDebugEn {
            get {
                if (radarConfig.isExist("RC") && isRtmsSupported &&
                    (radarConfig["RC"].Data & RTMS_DEBUG) == RTMS_DEBUG)
                    return true;
                else
                    return false;
            }
            set {
                if (radarConfig.isExist("RC") && isRtmsSupported) {
                    if (value) {
                        radarConfig["RC"].Data |= RTMS_DEBUG;
                    } else {
                        radarConfig["RC"].Data &= ~RTMS_DEBUG;
                    }
                }
            }
        }
        /// <summary>
        /// RTMS contains a time stamp
        /// </summary>
        public bool rtmsTimestampEn {
            get {
                if (radarConfig.isExist("RC") && isRtmsSupported &&
                    (radarConfig["RC"].Data & RTMS_SEND_TIMESTAMP) ==
                    RTMS_SEND_TIMESTAMP)
                    return true;
                else
                    return false;
            }
            set {
                if (radarConfig.isExist("RC") && isRtmsSupported) {
                    if (value) {
                        radarConfig["RC"].Data |= RTMS_SEND_TIMESTAMP;
                    } else {
                        radarConfig["RC"].Data &= ~RTMS_SEND_TIMESTAMP;
                    }
                }
            }
        }
        /// <summary>
        /// RTMS channel class
        /// </summary>
        public int rtmsNumClasses {
            get {
                int val = 0;
                if (radarConfig.isExist("RC") && isRtmsSupported) {
                    // Both class bits set (0x0006) matches no case and reports 0 classes.
                    switch (radarConfig["RC"].Data & RTMS_CLASS_MASK) {
                        case RTMS_CLASS_2:
                            val = 2;
                            break;
                        case RTMS_CLASS_4:
                            val = 4;
                            break;
                        case RTMS_CLASS_6:
                            val = 6;
                            break;
                        default:
                            val = 0;
                            break;
                    }
                }
                return val;
            }
            set {
                if (radarConfig.isExist("RC") && isRtmsSupported) {
                    // The class bits are cleared first, so the new selection replaces the old one
                    // instead of being merged into it.
                    short remval = (short)(radarConfig["RC"].Data & ~RTMS_CLASS_MASK);

                    // Values other than 2, 4 or 6 leave RC unchanged.
                    switch (value) {
                        case 2:
                            radarConfig["RC"].Data = (short)(remval | RTMS_CLASS_2);
                            break;
                        case 4:
                            radarConfig["RC"].Data = (short)(remval | RTMS_CLASS_4);
                            break;
                        case 6:
                            radarConfig["RC"].Data = (short)(remval | RTMS_CLASS_6);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Summary target streaming to serial port.
        /// </summary>
        public bool summaryTargetStreamEn {
            get {
                if (comm == null) {
                    return false;
                }

                short val = 0;
                // A failed read of SM reports the stream as off.
                if (comm.getVar("SM", ref val, RadarPacketClass.ENV_VOLATILE) == 0) {
                    if ((val & sr_SUMMARYDAT) == sr_SUMMARYDAT)
                        return true;
                }
                return false;
            }
            set {
                if (comm == null) {
                    return;
                }

                short val = 0;
                // If the read fails, the method throws rather than writing. A write built from the
                // default 0 would clear the other bits of SM.
                if (comm.getVar("SM", ref val, RadarPacketClass.ENV_VOLATILE) != 0) {
                    throw new Exception("Error in reading variable SM from radar. Cannot affect peak stream");
                }
                if (value) {
                    val |= sr_SUMMARYDAT;
                } else {
                    //Turn off summary stream
                    val &= ~sr_SUMMARYDAT;
                }
                comm.setVar("SM", (UInt16)val, RadarPacketClass.ENV_VOLATILE);
            }
        }
        public override bool allTargetStreamEn {
            get {
                if (comm == null) {
                    return false;
                }

                short val = 0;
                if (comm.getVar("SM", ref val, RadarPacketClass.ENV_VOLATILE) == 0) {
                    if ((val & sr_ALLDAT) == sr_ALLDAT)
                        return true;
                }
                return false;
            }
            set {
                if (comm == null) {
                    return;
                }

                short val = 0;
                // If the read fails, the method throws rather than writing. A write built from the
                // default 0 would clear every other stream bit held in SM.
                if (comm.getVar("SM", ref val, RadarPacketClass.ENV_VOLATILE) != 0) {
                    throw new Exception("Error in reading variable SM from radar. Cannot affect peak stream");
                }
                if (value) {
                    val |= sr_ALLDAT;
                    // The summary bit is set and cleared together with the all-target bit, so
                    // turning the all-target stream off also stops a summary stream that was
                    // enabled on its own.
                    val |= sr_SUMMARYDAT; // when enabling "all target stream", also enable "Summary stream"
                } else {
                    //Turn off all target stream and summary stream
                    val &= ~sr_ALLDAT;
                    val &= ~sr_SUMMARYDAT;
                }
                comm.setVar("SM", (UInt16)val, RadarPacketClass.ENV_VOLATILE);
            }
        }
        public override bool validTargetStreamEn {
            get {
                if (comm == null) {
                    return false;
                }
                short val = 0;
                if (comm.getVar("SM", ref val, RadarPacketClass.ENV_VOLATILE) == 0) {
                    if ((val & sr_VALIDDAT) == sr_VALIDDAT)
                        return true;
                }
                return false;
            }
            set {
                if (comm == null) {
                    return;
                }
                short val = 0;
                // If the read fails, the method throws rather than writing. A write built from the
                // default 0 would clear the other bits of SM.
                if (comm.getVar("SM", ref val, RadarPacketClass.ENV_VOLATILE) != 0) {
                    throw new Exception("Error in reading variable SM from radar. Cannot affect peak stream");
                }
                if (value) {
                    val |= sr_VALIDDAT;
                } else {
                    //Turn off valid target stream
                    val &= ~sr_VALIDDAT;
                }
                comm.setVar("SM", (UInt16)val, RadarPacketClass.ENV_VOLATILE);
            }
        }

        public override bool isDebugDataAvailable() {
            short val = 0;
            // This reads lowercase "sr", a different variable from the "SM" used by the stream
            // setters.
            if (comm.getVar("sr", ref val, RadarPacketClass.ENV_VOLATILE) == 0) {
                if ((val & sr_DEBUGDAT) == sr_DEBUGDAT)
                    return true;
            }
            return false;
        }

        #endregion

        #region Configuration/User Management

        public bool isUsersAllowed {
            get {
                return (this.captag & CAPS_LOGIN) == CAPS_LOGIN;
            }
        }

        public bool isLoginRequired {
            get {
                return (this.captag & CAPS_LOGIN_REQ) == CAPS_LOGIN_REQ;
            }
        }

        public bool SpeedLaneUsers(out speedLanePreformedQueries.speedLaneUser[] users) {
            speedLanePreformedQueries speedQ = new speedLanePreformedQueries(comm);
            users = null;
            // If reading fails, the method returns false and users stays null.
            try {
                speedQ.ReadUsers();
            } catch {
                return false;
            }
            users = speedQ.getSpeedLaneUsers();
            return true;
        }

        #endregion

        #region speedlane specific functions

        /// <summary>
        /// Gets the sdcard size in megabytes.
        /// </summary>
        /// <returns>disk size</returns>
        public int GetSDcardSizeMB() {
            int retval = 0;

            // A missing, empty or non-numeric SDSZ token yields 0 MB.
            string strval = getTokenVal("SDSZ");
            if (!string.IsNullOrEmpty(strval) && Int32.TryParse(strval, out retval))
                return retval;
            return 0;
        }

        public int GetRecordingHrs() {
            if (isDVRSupported == false) {
                return 0;
            }

            int sdCardSize_MB = GetSDcardSizeMB();
            // These thresholds must stay in descending order, because the first match wins.
            if (sdCardSize_MB > 30000) {
                return 18;
            }
            if (sdCardSize_MB > 15000) {
                return 9;
            }
            // Below the two size tiers, hours scale with card size. For example, 8000 MB * 1024 /
            // 1677721.6 ≈ 4.88, which truncates to 4 hours. A missing or unparsable size gives 0.
            return (int)(((float)sdCardSize_MB) * 1024.0f / 1677721.6f);
        }

        /// <summary>
        /// Gets class distance starting in chosen unit (Feet or Meter)
        /// </summary>
        /// <param name="classBinNo">class bin index</param>
        /// <returns>class starting distance</returns> 
        public double GetClassStartLen(int classBinNo) {
            // Bin 0 always starts at 0 and has no B0 variable.
            if (classBinNo == 0)
                return 0;

            string classvar = "B" + classBinNo.ToString();
            if (!radarConfig.isExist(classvar))
                return 0;

            double convert2meter = 1.0;
            // Only the low nibble of UN selects units, and a value of 1 means meters. Stored
            // lengths are feet, so they are scaled by 0.3048 for display.
            if (radarConfig.isExist("UN") && (radarConfig["UN"].Data & 0x000F) == 1)
                convert2meter = 0.3048; // this is conversion from feet to meters

            return (double)radarConfig[classvar].Data * convert2meter;
        }

        /// <summary>
        /// Gets class distance stopping in chosen unit (Feet or Meter)
        /// </summary>
        /// <param name="classBinNo">class bin index</param>
        /// <returns>class stopping distance</returns> 
        public double GetClassStopLen(int classBinNo) {
            // Bin N's stop is B(N+1). This matches GetClassStartLen, where bin N+1's start is the
            // same B(N+1), so adjacent bins share one boundary.
            string classvar = "B" + (classBinNo + 1).ToString();
            if (!radarConfig.isExist(classvar))
                return 0;

            double convert2meter = 1.0;
            if (radarConfig.isExist("UN") && (radarConfig["UN"].Data & 0x000F) == 1)
                convert2meter = 0.3048; // this is conversion from feet to meters

            // The stored short is cast to uint before scaling, so a value with the top bit set is
            // read as a large positive number rather than a negative one.
            double retlen = (uint)radarConfig[classvar].Data * convert2meter;
            return retlen;
        }

        /// <summary>
        /// set class stop distance to chosen unit (Feet or Meter)
        /// </summary>
        /// <param name="classBinNo">class bin index</param>
        /// <param name="dist">distance entered by user</param>
        public void SetClassStopLen(int classBinNo, double dist) {
            // Stop length of bin N is held in B(N+1), so bin 0 writes B1. Bins whose variable was
            // never added are ignored.
            string classvar = "B" + (classBinNo + 1).ToString(); // starting bin index = 1
            if (!radarConfig.isExist(classvar))
                return;

            double convert2meter = 1.0;
            if (radarConfig.isExist("UN") && (radarConfig["UN"].Data & 0x000F) == 1)
                convert2meter = 0.3048; // this is conversion from feet to meters

            // The user value is converted back to feet and rounded before storing. For example,
            // 6.1 m / 0.3048 ≈ 20.01, which stores 20.
            UInt16 distvar = (UInt16)Math.Round(dist/convert2meter);
            radarConfig[classvar].Data = (short)distvar;
        }

        #region new query method
        // queries radar for all configuration variables
        protected override bool ReadVarsByIndexWithProgress(out string[] vars, out short[] vals,
            out string[] strvarsread, out string[] strvalsread, IRadarCommClassThd comm) {

            // Query for current configuration.
            speedLanePreformedQueries qtable = new speedLanePreformedQueries(comm);
            List<string> _vars = new List<string>();
            List<short> _vals = new List<short>();
            // The out arrays are assigned empty before any early return, so callers never receive
            // null.
            vars = _vars.ToArray();
            vals = _vals.ToArray();

            List<string> _strvars = new List<string>();
            List<string> _strvals = new List<string>();
            strvarsread = _strvars.ToArray();
            strvalsread = _strvals.ToArray();

            OnProgress(0, string.Empty, "0", progressenum.start);

            try {
                qtable.ReadCurrentConfig();
            } catch {
                return false;
            }
            speedLanePreformedQueries.speedLaneConfig[] lcfgvars = qtable.getSpeedLaneConfigVars();
            // An empty reply is treated as a failed read.
            if (lcfgvars.Length == 0) {
                return false;
            }

            int varcnt = 0;
            foreach (speedLanePreformedQueries.speedLaneConfig radarvar in lcfgvars) {
                // Two-letter names carry integers. Longer names, such as ipaddr, are kept as
                // strings. A value that does not parse becomes 0, and values above 16 bits are
                // truncated by the cast to short.
                if (radarvar._name.Length == 2) { // only 2-letters var is integer
                    _vars.Add(radarvar._name);
                    short val2;
                    int val;
                    Int32.TryParse(radarvar._value, out val);
                    val2 = (short)val;
                    _vals.Add(val2);
                    Thread.Sleep(10);
                } else {
                    _strvars.Add(radarvar._name);
                    _strvals.Add(radarvar._value);
                    Thread.Sleep(10);
                }
                // Integer math is used, so 3 of 40 variables reports 7%.
                OnProgress((int)(varcnt * 100 / lcfgvars.Length), radarvar._name, radarvar._value, progressenum.update);
                varcnt++;
            }
            // end of this ext query
            OnProgress(100, string.Empty, "0", progressenum.update);
            // The pause keeps the 100% update visible before the stop event.
            Thread.Sleep(400);
            OnProgress(100, string.Empty, "0", progressenum.stop);

            vars = _vars.ToArray();
            vals = _vals.ToArray();
            strvarsread = _strvars.ToArray();
            strvalsread = _strvals.ToArray();

            return true;
        }

        #endregion

        /// <summary>
        /// returns true if the variabe RO exists.
        /// </summary>
        public bool IsVarROPresent() {
            return radarConfig.isExist("RO");
        }

        #endregion

        /// <summary>
        /// Pack = 1 keeps the fields back to back with no padding, so the struct is 26 bytes
        /// (2+2+4+4+2+2+2+2+1+1+2+2) and can be overlaid on the received bytes. Reordering or
        /// retyping a field shifts every later offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SPEEDLANE_SUMMARY_PACKET {
            public UInt16 id0;          // ID for Lane 1
            public UInt16 id1;          // ID for Lane 2
            public UInt32 startCycle0;  // Lane 1 packet cycle count of the tracking initiation
            public UInt32 startCycle1;  // i.e., when the first detection was declared
            public UInt16 age0;         // The age of the target in packet cycles for Lane 1
            public UInt16 age1;         // The age of the target in packet cycles for Lane 2
            public UInt16 maxMag0;      // The peak magnitude tracked for Lane 1 
            public UInt16 maxMag1;      // The peak magnitude tracked for Lane 2 
            public Byte laneNo;         // Lane number
            public Byte direction;      // The direction the target is traveling
            /// <summary>
            /// The value is scaled by 100, so 1850 means 18.50 feet.
            /// </summary>
            public UInt16 lengthX100;   // The length or length of the target (feet * 100)
            /// <summary>
            /// The value is scaled by 100, so 6525 means 65.25 mph.
            /// </summary>
            public UInt16 speedX100;    // The speed of the target in MPH * 100
        };
    }
}
