/*
 * Models a radar on top of radar_generic and exposes its configuration as typed properties over
 * bit fields of register values. The constructor registers the variables in radarConfig; some are
 * added only when captag reports the matching capability. Most properties read or change the Data
 * held in radarConfig and make no comm call. The stream-mode properties, disableAllStreaming and
 * batteryRemain do call the radar through comm on every use. RNGRES and MPH16 are fetched as token
 * strings and cached, and distances become meters by a factor of 0.3048 only when the low nibble
 * of UN is 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.Models.Comm
{
    public class radar_pd300: radar_generic, IstatsBox
    {
        /// <summary>
        /// Each row pairs a baud rate with a second value, which is 0 in every row here.
        /// </summary>
        protected int[,] supportedBaudRates = { 
                    {1200, 0}, 
                    {2400, 0}, 
                    {9600, 0}, 
                    {19200,0}, 
                    {57600,0},
                    {115200,0},
                    {230400,0}
                    };

        /// <summary>
        /// Returns the field's own array, not a copy, so a caller that writes into it changes the
        /// list for this instance.
        /// </summary>
        protected override int[,] getSupportedBaudRateList()
        {
            return supportedBaudRates;
        }
        public PD300ConvertUnits ConvertUnits = new PD300ConvertUnits();

        private int CONSOLE0_FLAG = 0x0002;
        private int RFCW_FLAG = 0x0100;
        private int RFOFF_FLAG = 0x0200;

        #region STREAM_FLAGS: tags passed in SM variable 
        /// <summary>
        /// Bits of the SM register. The stream properties change one bit each with a
        /// read-modify-write, which keeps the other stream bits as they are.
        /// </summary>
        public const UInt16 STREAM_LN           = 0x0001;
        public const UInt16 STREAM_VTG          = 0x0002;
        public const UInt16 STREAM_LN_ASCII     = 0x0004;
        public const UInt16 STREAM_TG           = 0x0008;
        public const UInt16 STREAM_PK           = 0x0010;
        public const UInt16 STREAM_LN_FAST      = 0x0020;
        public const UInt16 STREAM_TG_SUMM      = 0x0040;
        public const UInt16 STREAM_TG_SUMM_ASCII      = 0x0080; 

        #endregion
        #region SF Register Bits
        /// <summary>
        /// SF packs a filter code into bits 13–15 (mask 0x7 shifted by 13) and a 13-bit argument
        /// into bits 0–12 (0x1FFF).
        /// </summary>
        const UInt16 APP_FILTER_START_BIT = 13;
        const UInt16 APP_FILTER_MASK = 0x7;
        const UInt16 APP_FILTER_ARG_MASK = 0x1FFF;

        // APP # FILTERS
        UInt16 FILTER_SIDEFIRE = 0;
        UInt16 FILTER_FRONTFILE = 0x2000;

        /// <summary>
        /// Values of the 13-bit SF argument. The opMode properties compare against them only when
        /// the filter field is FILTER_SIDEFIRE, which is 0.
        /// </summary>
        const UInt16 OPERATINGMODE_HIGHWAY = 0;
        const UInt16 OPERATINGMODE_INTERSECTION = 1;
        const UInt16 OPERATINGMODE_ZEROSETBACK = 2;
        #endregion
        #region MO Register Bits
        const UInt16 MO_SLAVE = 0x01;
        const UInt16 MO_DISP_OCC_FLAG = 0x0080;
        const UInt16 MO_DISP_CNTS_FLAG = 0x0400;
        #endregion
        #region MD Register Bits
        const UInt16 MD_LANE_EVENT_OUT= 0x0040;
        const UInt16 MD_CLUTADJSYM = 0x0080;
        #endregion 
        #region TAGS (values for BIT_REQ registers) 
        /// <summary>
        /// Bits tested against captag. They decide which optional variables the constructor
        /// registers and which features the Is... properties report.
        /// </summary>
        public const Int32 CAP_MULTIPAGE_READ = 0x0001;
        public const Int32 CAP_HANGTIME = 0x0004;
        public const Int32 CAP_MASK_SYNC = 0x0008;
        public const Int32 CAP_COUNTS_LOG = 0x0010;
        public const Int32 CAPS_ASCII_OUT = 0x0200;
        public const Int32 CAPS_FGAUGE = 0x0400;
        public const Int32 CAPS_DET_OUT = 0x0800;
        public const Int32 CAPS_CAMERA = 0x1000;
        public const Int32 CAPS_DVR = 0x2000;
        public const Int32 CAPS_CLUTADJEX = 0x4000;
        public const Int32 CAPS_ZEROSETBACK = 0x8000;
        #endregion
        #region Operating Register Flags                    
        /// <summary>
        /// Bits of the op and io registers. Several are also reused as plain masks on the io, AH,
        /// MD and MO registers further down.
        /// </summary>
        public const Int32 op_RTC_INSTALLED = 0x0001;
        public const Int32 op_GG_INSTALLED = 0x0002;
        public const Int32 op_COMPASS_INSTALLED = 0x0004;
        public const Int32 op_GPS_INSTALLED = 0x0008;
        public const Int32 op_BT_INSTALLED = 0x0010;
        public const Int32 op_USBRS232_INSTALLED = 0x0020;
        public const Int32 op_USBCHARGER_INSTALLED = 0x0040;
        public const Int32 op_SOLCHARGER_INSTALLED = 0x0080;
        public const Int32 op_SW3V3_INSTALLED = 0x0100;
        public const Int32 op_BEEPER_INSTALLED = 0x0200;
        #endregion
        /// <summary>
        /// Both constructors run the base constructor first and then the same shared registration
        /// in _radar_pd300, so captag is read only after the base has run.
        /// </summary>
        public radar_pd300(radarTypeEnum radartype): base(radartype)
        {
            _radar_pd300();
        }
        public radar_pd300(IRadarCommClassThd radarobjthd) : base(radarobjthd)
        {
            _radar_pd300();
        }

        /// <summary>
        /// Registers every variable with a starting value of 0. Only io and op are marked as not
        /// EEPROM, and SF, MO and RS are the only ones flagged isReq.
        /// </summary>
        private void _radar_pd300()
        {
            radarConfig.Add("L1", 0, isEEPROM: true, isReq: false);
            radarConfig.Add("L2", 0, isEEPROM: true, isReq: false);
            radarConfig.Add("L3", 0, isEEPROM: true, isReq: false);
            radarConfig.Add("L4", 0, isEEPROM: true, isReq: false);
            radarConfig.Add("L5", 0, isEEPROM: true, isReq: false);
            radarConfig.Add("L6", 0, isEEPROM: true, isReq: false);
            radarConfig.Add("M1", 0, isEEPROM: true, isReq: false);
            radarConfig.Add("M2", 0, isEEPROM: true, isReq: false);
            radarConfig.Add("M3", 0, isEEPROM: true, isReq: false);
            radarConfig.Add("M4", 0, isEEPROM: true, isReq: false);
            radarConfig.Add("M5", 0, isEEPROM: true, isReq: false);
            radarConfig.Add("M6", 0, isEEPROM: true, isReq: false);
            radarConfig.Add("AH", 0, isEEPROM: true, isReq: false);
            radarConfig.Add("TC", 0, isEEPROM: true, isReq: false);
            radarConfig.Add("ST", 0, isEEPROM: true, isReq: false);
            radarConfig.Add("SF", 0, isEEPROM: true, isReq: true);
            radarConfig.Add("MO", 0, isEEPROM: true, isReq: true);
            radarConfig.Add("io", 0, isEEPROM: false, isReq: false);
            radarConfig.Add("op", 0, isEEPROM: false, isReq: false);
            radarConfig.Add("RS", 0, isEEPROM: true, isReq: true);
            // Optional registers are added only when their capability bit is set. Properties that
            // index radarConfig["bc"] or radarConfig["MD"] therefore depend on the same bits.
            if ((captag & CAPS_FGAUGE) == CAPS_FGAUGE)
            {
                radarConfig.Add("bc", 0, isEEPROM: false, isReq: false);
            }
            if ((captag & CAPS_ASCII_OUT) == CAPS_ASCII_OUT)
            {
                radarConfig.Add("TA", 0, isEEPROM: true, isReq: false);
            }
            if ((captag & CAPS_DET_OUT) == CAPS_DET_OUT)
            {
                radarConfig.Add("MD", 0, isEEPROM: true, isReq: false);
            }
            // -1 is the starting value for maxLanes. That getter only ever raises it as it finds
            // lane variables.
            _maxLanes = -1;
        }

        //CAPABILITY properties
        public virtual int magForOneRSSBar
        { get { return op_USBRS232_INSTALLED; } }

        /// <summary>
        /// Here 0 means "not yet read". resEngMils queries RNGRES through comm when it is set and
        /// through this object's own getTokenVal otherwise.
        /// </summary>
        private int _rngres = 0;
        public int resEngMils
        {
            get
            {
                if (_rngres == 0)
                {
                    string s;
                    int k = 0;
                    if (comm != null)
                    {
                        s = comm.getTokenVal("RNGRES");
                    }
                    else {
                        s = this.getTokenVal("RNGRES");
                    }

                    // An empty token leaves the cache at 0, so the next get asks again. A token
                    // that fails to parse also stores 0 and is retried the same way.
                    if (!String.IsNullOrEmpty(s))
                    {
                        Int32.TryParse(s, out k);
                        _rngres = k;
                    }
                }
                return _rngres;
            }
        }

        /// <summary>
        /// Cached speed scale for SpeedToMph, fetched from the MPH16 token the same way resEngMils
        /// fetches RNGRES.
        /// </summary>
        private int _mph16 = 0;
        public int mph16
        {
            get
            {
                if (_mph16 == 0)
                {
                    int k = 0;
                    string s;
                    if (comm != null)
                        s = comm.getTokenVal("MPH16");
                    else
                        s = this.getTokenVal("MPH16");

                    if (!String.IsNullOrEmpty(s))
                    {
                        Int32.TryParse(s, out k);
                        _mph16 = k;
                    }
                    else
                    {
                        // When the token is empty, 241 is stored and returned, so later calls
                        // reuse 241 without asking again. A token that does not parse stores 0,
                        // and the next call retries.
                        return (_mph16 = 241);
                    }
                }
                return _mph16;
            }
        }
        private int _maxLanes;
        /// <summary>
        /// Indexed by the low nibble of UN, clamped to 4. For example, UN = 0x12 gives 2, which is
        /// Feet, and UN = 0x0B is clamped to 4, which is Meter.
        /// </summary>
        protected string[] unitslist = { CodeStrings.HARD_Feet, CodeStrings.HARD_Meter, CodeStrings.HARD_Feet, CodeStrings.HARD_Meter, CodeStrings.HARD_Meter };
        public string rangeunits
        {
            get
            {
                int k = 0;
                // With no UN variable the index stays 0, which gives Feet.
                if (radarConfig.isExist("UN"))
                {
                    k = (radarConfig["UN"].Data & 0x000F);
                }
                if (k >= 4) k = 4;
                return unitslist[k];
            }
        }

        /// <summary>
        /// Counts lanes from the variables that exist: L1 to L9 give 1–9, and La to Lg give 10–16.
        /// With L1 to L6 registered the result is 6, and an added "La" makes it 10.
        /// </summary>
        public virtual int maxLanes
        {
            get
            {
                int kk;
                for (kk = 1; kk < 10; kk++)
                {
                    if (radarConfig.isExist("L" + kk))
                    {
                        if (kk > _maxLanes)
                            _maxLanes = kk;
                    }
                }
                // The first loop always stops with kk at 10, so this branch always runs and the
                // lettered variables are always checked.
                if (kk == 10)
                {
                    List<char> charset = new List<char> { 'a', 'b', 'c', 'd', 'e', 'f', 'g' };
                    for (kk = 0; kk < charset.Count; kk++)
                    {
                        if (radarConfig.isExist("L" + charset[kk]))
                        {
                            if ((kk + 10) > _maxLanes)
                                _maxLanes = kk + 10;
                        }
                    }
                }
                return _maxLanes;
            }
        }
        /// <summary>
        /// 3 in the radar's units. When UN selects meters this is 3 × 0.3048 = 0.9144.
        /// </summary>
        public double minRecommendedLaneGap
        {
            get
            {
                double multiplier = 1;
                if (radarConfig.isExist("UN") && ((radarConfig["UN"].Data & 0x0F) == 1))
                {
                    multiplier = 0.3048;
                }
                return 3 * multiplier;
            }
        }
        /// <summary>
        /// 96 feet, or 96 × 0.3048 = 29.2608 meters when UN's low nibble is 1.
        /// </summary>
        public virtual double minSetbackModeRange
        {
            get
            {
                double multiplier = 1;
                if (radarConfig.isExist("UN") && ((radarConfig["UN"].Data & 0x0F) == 1))
                {
                    multiplier = 0.3048;
                }
                return (96) * multiplier;
            }
        }

        /// <summary>
        /// A lane register holds the start distance in its low byte and the stop distance in its
        /// high byte. For example, Data = 0x3C0A gives start 10 and stop 60, or 3.048 m and 18.288
        /// m in metric. A lane without a variable reads as 0.
        /// </summary>
        public virtual double GetLaneStartDist(int laneNo)
        {
            string varname = TranslateLaneNoToVariable(laneNo);
            if (!radarConfig.isExist(varname)) return 0;

            double multiplier = 1;
            if (radarConfig.isExist("UN") && ((radarConfig["UN"].Data & 0x0F) == 1))
            {
                multiplier = 0.3048;
            }
            return ((radarConfig[varname].Data & 0xFF) * multiplier);
        }
        public virtual double GetLaneStopDist(int laneNo)
        {
            string varname = TranslateLaneNoToVariable(laneNo); 
            if (!radarConfig.isExist(varname)) return 0;
            double multiplier = 1;
            if (radarConfig.isExist("UN") && ((radarConfig["UN"].Data & 0x0F) == 1))
            {
                multiplier = 0.3048;
            }
            // The shift is done on the sign-extended short, and the 0xFF mask then keeps only the
            // original high byte.
            return (((uint)(radarConfig[varname].Data >> 8) & 0xFF) * multiplier);
        }

        /// <summary>
        /// laneNo counts from zero: 0 maps to "L1", 8 to "L9", and 9, 10 and 11 map to "La", "Lb"
        /// and "Lc". Any other number becomes "L" followed by laneNo + 1, so 12 gives "L13".
        /// </summary>
        public string TranslateLaneNoToVariable(int laneNo)
        {
            string varname;
            switch (laneNo)
            {
                case 9: varname = "La"; break;
                case 10: varname = "Lb"; break;
                case 11: varname = "Lc"; break;
                default: varname = "L" + (laneNo + 1).ToString(); break;
            }
            return varname;
        }

        /// <summary>
        /// Turns the distance back into register units and keeps the stop byte. For example, 30 m
        /// in metric gives Round(30 / 0.3048) = 98 in the low byte. A lane without a variable is
        /// ignored quietly.
        /// </summary>
        public virtual void SetLaneStartDist(int laneNo, double dist)
        {
            string varname = TranslateLaneNoToVariable(laneNo);
            if (!radarConfig.isExist(varname)) return;
            double multiplier = 1;
            if (radarConfig.isExist("UN") && ((radarConfig["UN"].Data & 0x0F) == 1))
            {
                multiplier = 0.3048;
            }
            // Each byte holds 0 to 255 units, which matches the 255 that MaximumLaneDefinition
            // reports in the non-incremental format.
            uint t = (ushort)Math.Round(dist / multiplier);
            radarConfig[varname].Data = (short)((radarConfig[varname].Data & 0xFF00) | t);
        }

        /// <summary>
        /// Same as SetLaneStartDist, except the rounded value is shifted into the high byte and the
        /// start byte is kept.
        /// </summary>
        public virtual void SetLaneStopDist(int laneNo, double dist)
        {
            string varname = TranslateLaneNoToVariable(laneNo);
            if (!radarConfig.isExist(varname)) return;
            double multiplier = 1;
            if (radarConfig.isExist("UN") && ((radarConfig["UN"].Data & 0x0F) == 1))
            {
                multiplier = 0.3048;
            }
            uint t = (ushort)Math.Round(dist / multiplier);
            radarConfig[varname].Data = (short)((radarConfig[varname].Data & 0x00FF) | (t << 8));
        }

        /// <summary>
        /// Every get and set goes to the radar through comm, and comm is not checked for null here.
        /// A get returns false both when the TG bit is clear and when the read is not acknowledged.
        /// </summary>
        public virtual bool allTargetStreamEn
        {
            get
            {
                short sm = 0;
                if (comm.getVar("SM", ref sm) == RadarConstants.RDR_ACK && ((sm & STREAM_TG) == STREAM_TG))
                    return true;
                return false;
            }
            set
            {
                short sm = 0;
                // The current SM is read first so the set does not wipe the other stream bits. A
                // failed read throws before anything is written.
                if (comm.getVar("SM", ref sm) != RadarConstants.RDR_ACK)
                    throw new Exception("Error in reading variable SM from radar. Cannot affect peak stream");
                if (value == true)
                {
                    sm = (short)((UInt16)sm | STREAM_TG);
                }
                else
                {
                    sm &= ~(STREAM_TG);
                }
                // The result of setVar is not checked here.
                comm.setVar("SM", (UInt16)sm);
            }
        }

        /// <summary>
        /// Works the same way as allTargetStreamEn, but on the STREAM_VTG bit.
        /// </summary>
        public virtual bool validTargetStreamEn
        {
            get
            {
                short sm = 0;
                if (comm.getVar("SM", ref sm) == RadarConstants.RDR_ACK && ((sm & STREAM_VTG) == STREAM_VTG))
                    return true;
                return false;
            }
            set
            {
                short sm = 0;
                if (comm.getVar("SM", ref sm) != RadarConstants.RDR_ACK)
                    throw new Exception("Error in reading variable SM from radar. Cannot affect peak stream");
                if (value == true)
                {
                    sm = (short)((UInt16)sm | STREAM_VTG);
                }
                else
                {
                    sm &= ~(STREAM_VTG);
                }
                comm.setVar("SM", (UInt16)sm);
            }
        }

        /// <summary>
        /// Works like the other stream flags, except that a null comm makes the get return false
        /// and the set do nothing.
        /// </summary>
        public bool laneEventsStreamEn
        {
            get
            {
                if (comm == null) return false;
                short sm = 0;
                if (comm.getVar("SM", ref sm) == RadarConstants.RDR_ACK && ((sm & STREAM_LN) == STREAM_LN))
                    return true;
                return false;
            }
            set
            {
                if (comm == null) return;
                short sm = 0;
                if (comm.getVar("SM", ref sm) != RadarConstants.RDR_ACK)
                    throw new Exception("Error in reading variable SM from radar. Cannot affect peak stream");
                if (value == true)
                {
                    sm = (short)((UInt16)sm | STREAM_LN);
                }
                else
                {
                    sm &= ~(STREAM_LN);
                }
                comm.setVar("SM", (UInt16)sm);
            }
        }


        /// <summary>
        /// sm starts at 0, so the mask changes nothing and the radar is sent SM = 0, which clears
        /// every stream bit. Unlike the stream setters, a write that is not acknowledged throws.
        /// </summary>
        public void disableAllStreaming()
        {
            if (comm == null) return;
            short sm = 0;
            sm &= ~(STREAM_LN_FAST | STREAM_PK | STREAM_TG | STREAM_LN_ASCII | STREAM_VTG | STREAM_LN);
            RadarCommReqResult e = comm.setVar("SM", (UInt16)sm);
            if (e != RadarConstants.RDR_ACK)
            {
                throw new Exception("Unable to turn off streaming. Error=" + e);
            }
        }

        /// <summary>
        /// Reads RNGMAX the same way resEngMils reads RNGRES, but nothing is cached. An empty token
        /// gives 128 with no unit scaling, and a token that does not parse gives 0.
        /// </summary>
        public float maxRange
        {
            get
            {
                string s;
                float ret = 128;
                if (comm != null)
                    s = comm.getTokenVal("RNGMAX");
                else
                    s = this.getTokenVal("RNGMAX");

                if (!String.IsNullOrEmpty(s))
                {
                    int k = 0;
                    Int32.TryParse(s, out k);
                    double multiplier = 1;
                    if (radarConfig.isExist("UN") && ((radarConfig["UN"].Data & 0x0F) == 1))
                    {
                        multiplier = 0.3048;
                    }
                    ret = (float)(k * multiplier);
                }
                return ret;
            }
        }
        public float maxDisplayRange
        {
            get
            {
                // SPEEDLANEPRO radars use a fixed 280 units, or 85.344 m in metric. Every other
                // type uses maxRange.
                if (_radartype == radarTypeEnum.SPEEDLANEPRO)
                {
                    int k = 280;
                    double multiplier = 1;
                    if (radarConfig.isExist("UN") && ((radarConfig["UN"].Data & 0x0F) == 1))
                    {
                        multiplier = 0.3048;
                    }
                    return (float)(k * multiplier);
                }
                else
                {
                    return this.maxRange;
                }
            }
        }
        public override UInt16 mask_sm_peakstream
        { get { return (STREAM_PK); } }

        /// <summary>
        /// Tests bit 0x0002 of the op register held in radarConfig. It makes no comm call.
        /// </summary>
        public override bool hasFuelGauge
        {
            get
            {
                return ((radarConfig["op"].Data & op_GG_INSTALLED) == op_GG_INSTALLED);
            }
        }

        /// <summary>
        /// Without the fuel gauge capability it returns true with 0. Otherwise it reads "bl" from
        /// the radar and returns bl / bc × 100, capped at 100; for example, 1500 over 3000 gives
        /// 50. A failed read returns false with the last stored percentage.
        /// </summary>
        public bool batteryRemain(out Double batremain)
        {
            batremain = 0;
            if ((captag & CAPS_FGAUGE) != CAPS_FGAUGE)
                return true;
            short db = 0;
            if (comm.getVar("bl", ref db) == RadarConstants.RDR_ACK)
            {
                _batRemain = ((Double)db) / radarConfig["bc"].Data * 100;
                if (_batRemain > 100)
                {
                    _batRemain = 100;
                }
                
                // update if charging , increment if charging
                if (_previousmAh == 0)
                {
                    _previousmAh = db;
                }
                else
                {
                    if (db > _previousmAh)
                    {
                        _ischarging = true;
                    }
                    else if (db < _previousmAh)
                    {
                        _ischarging = false;
                    }
                    _previousmAh = db;
                }
                batremain = _batRemain;
                return true;
            }
            batremain = _batRemain;
            return false;

        }
        private double _batRemain = 0;
        private short _batmAh = 0;
        private short _previousmAh = 0;
        private bool _ischarging = false;
        /// <summary>
        /// Calls the one-argument overload, which updates _ischarging, and then reports that flag.
        /// </summary>
        public bool batteryRemain(out double batRemain, out bool ischarging)
        {
            var ret = this.batteryRemain(out batRemain);
            ischarging = _ischarging;
            return ret;
        }
        public bool isSymmetricBGCSupported
        {
            get
            {
                if ((captag & CAPS_CLUTADJEX) == CAPS_CLUTADJEX) 
                    return true;
                return false;

            }
        }
        public override bool isPeakStreamSupported
        {
            get
            {
                // Only the last four decimal digits of radarver count. For example, 30112 gives
                // 112, which passes, and 20105 gives 105, which does not.
                if ((radarver % 10000) >= 110)
                    return true;
                else
                    return false;
            }
        }
        public override bool isCameraSnapSupported
        {
            get
            {
                if ((captag & CAPS_CAMERA) == CAPS_CAMERA)
                    return true;
                return false;
            }
        }
        /// <summary>
        /// Returns the flag from the most recent batteryRemain call and always returns true. It
        /// does not read from the radar.
        /// </summary>
        public bool isCharging(out bool ischg)
        {
            ischg = _ischarging;
            return true;
        }
        /// <summary>
        /// Returns 0 without the fuel gauge capability. Otherwise it returns the bc value held in
        /// radarConfig.
        /// </summary>
        public int batCapacitymAh
        {
            get
            {
                if ((captag & CAPS_FGAUGE) != CAPS_FGAUGE)
                    return 0;
                return radarConfig["bc"].Data;
            }
        }

        /// <summary>
        /// The get needs both the sync capability and bit 0x01 of MO. The set changes the MO bit
        /// whatever the capability, so setting true on a radar without the capability still reads
        /// back false.
        /// </summary>
        public bool slaveMode
        {
            get
            {
                if ((captag & CAP_MASK_SYNC) == CAP_MASK_SYNC &&
                    (radarConfig["MO"].Data & MO_SLAVE) == MO_SLAVE)
                    return true;
                else return false;
            }
            set
            {
                if (value == true)
                {
                    radarConfig["MO"].Data |= (short)MO_SLAVE;
                }
                else
                {
                    radarConfig["MO"].Data &= ~MO_SLAVE;
                }
            }
        }

        /// <summary>
        /// Highway mode means the filter field equals FILTER_SIDEFIRE and the argument is exactly
        /// 0. For example, SF = 0x0000 is highway, SF = 0x0002 is zero setback, and SF = 0x2000 is
        /// none of the three.
        /// </summary>
        public bool opModeHighway
        {
            get
            {
                UInt16 sf = (UInt16)radarConfig["SF"].Data;
                // v1 keeps bits 13–15 in place, so it is compared with the filter value shifted by
                // the same 13 bits.
                UInt16 v1 = (UInt16)((sf) & (APP_FILTER_MASK << APP_FILTER_START_BIT));
                UInt16 v2 = (UInt16)(sf & APP_FILTER_ARG_MASK);
                if ((v1 == (FILTER_SIDEFIRE << (APP_FILTER_START_BIT))) &&
                    (v2 == (OPERATINGMODE_HIGHWAY)))
                    return true;
                else
                    return false;
            }
            // Clears both fields and writes the side-fire filter with the highway argument.
            // Assigning false throws, because the mode is chosen by setting another mode to true.
            set
            {
                if (value == true)
                {
                    UInt16 bb = (UInt16)(radarConfig["SF"].Data);
                    bb = (UInt16)(bb & ~(APP_FILTER_MASK << APP_FILTER_START_BIT));
                    bb |= (UInt16)(FILTER_SIDEFIRE << APP_FILTER_START_BIT);
                    bb = (UInt16)(bb & ~(APP_FILTER_ARG_MASK));
                    bb |= (UInt16)OPERATINGMODE_HIGHWAY;
                    radarConfig["SF"].Data = (short)bb;
                }
                else
                {
                    throw new Exception(BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_OperatingModeHighwayException);   
                }
            }
        }
        /// <summary>
        /// Same layout as opModeHighway, matched against the argument value 1.
        /// </summary>
        public bool opModeIntersection
        {
            get
            {
                UInt16 sf = (UInt16)radarConfig["SF"].Data;
                UInt16 v1 = (UInt16)((sf) & (APP_FILTER_MASK << APP_FILTER_START_BIT));
                UInt16 v2 = (UInt16)(sf & APP_FILTER_ARG_MASK);
                if ((v1 == (FILTER_SIDEFIRE << (APP_FILTER_START_BIT))) &&
                    (v2 == (OPERATINGMODE_INTERSECTION)))
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == true)
                {
                    UInt16 bb = (UInt16)(radarConfig["SF"].Data);
                    bb = (UInt16)(bb & ~(APP_FILTER_MASK << APP_FILTER_START_BIT));
                    bb |= (UInt16)(FILTER_SIDEFIRE << APP_FILTER_START_BIT);
                    bb = (UInt16)(bb & ~(APP_FILTER_ARG_MASK));
                    bb |= (UInt16)OPERATINGMODE_INTERSECTION;
                    radarConfig["SF"].Data = (short)bb;
                }
                else
                {
                    throw new Exception(BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_OperatingModeIntersectionException);
                }
            }
        }
        /// <summary>
        /// Same layout as opModeHighway, matched against the argument value 2. Assigning false
        /// throws.
        /// </summary>
        public bool opModeZeroSetback
        {
            get
            {
                UInt16 sf = (UInt16)radarConfig["SF"].Data;
                UInt16 v1 = (UInt16)((sf) & (APP_FILTER_MASK << APP_FILTER_START_BIT));
                UInt16 v2 = (UInt16)(sf & APP_FILTER_ARG_MASK);
                if ((v1 == (FILTER_SIDEFIRE << (APP_FILTER_START_BIT))) &&
                    (v2 == (OPERATINGMODE_ZEROSETBACK)))
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == true)
                {
                    UInt16 bb = (UInt16)(radarConfig["SF"].Data);
                    bb = (UInt16)(bb & ~(APP_FILTER_MASK << APP_FILTER_START_BIT));
                    bb |= (UInt16)(FILTER_SIDEFIRE << APP_FILTER_START_BIT);
                    bb = (UInt16)(bb & ~(APP_FILTER_ARG_MASK));
                    bb |= (UInt16)OPERATINGMODE_ZEROSETBACK;
                    radarConfig["SF"].Data = (short)bb;
                }
                else
                {
                    throw new Exception(BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_OperatingModeHighwayException);
                }
            }
        }

        public virtual bool IsZeroSetbackModeAvail
        {
            get
            {
                if ((captag & CAPS_ZEROSETBACK) == CAPS_ZEROSETBACK) return true;
                else return false;
            }
        }
        
        /// <summary>
        /// IsAvailOp1 to IsAvailOp6 test bits 0 to 5 of io. IsAvailOp6 uses op_USBRS232_INSTALLED
        /// only because its value is 0x0020.
        /// </summary>
        public bool IsAvailOp1
        {
            get
            {
                if ((radarConfig["io"].Data & 0x0001) == 1)
                    return true;
                else
                    return false;
            }
        }
        public bool IsAvailOp2
        {
            get
            {
                if ((radarConfig["io"].Data & 0x0002) == 0x0002)
                    return true;
                else
                    return false;
            }
        }
        public bool IsAvailOp3
        {
            get
            {
                if ((radarConfig["io"].Data & 0x0004) == 0x0004)
                    return true;
                else
                    return false;
            }
        }
        public bool IsAvailOp4
        {
            get
            {
                if ((radarConfig["io"].Data & 0x0008) == 0x0008)
                    return true;
                else
                    return false;
            }
        }
        public bool IsAvailOp5
        {
            get
            {
                if ((radarConfig["io"].Data & 0x0010) == 0x0010)
                    return true;
                else
                    return false;
            }
        }
        public bool IsAvailOp6
        {
            get
            {
                if ((radarConfig["io"].Data & op_USBRS232_INSTALLED) == op_USBRS232_INSTALLED)
                    return true;
                else
                    return false;
            }
        }        
        /// <summary>
        /// Capability checks like this one read only captag, not any register.
        /// </summary>
        public bool IsHTAvail
        {
            get
            {
                if ((captag & CAP_HANGTIME) == CAP_HANGTIME)
                    return true;
                else
                    return false;
            }
        }
        
        public bool IsDetEventAvail
        {
            get
            {
                if ((captag & CAPS_DET_OUT) == CAPS_DET_OUT)
                    return true;
                else
                    return false;
            }
        }
        public bool IsASCIIDataAvail
        {
            get
            {
                if ((captag & CAPS_ASCII_OUT) == CAPS_ASCII_OUT)
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// The mask op_SOLCHARGER_INSTALLED is 0x0080 here, the same value as MD_CLUTADJSYM. It
        /// needs MD, which exists only with the CAPS_DET_OUT capability.
        /// </summary>
        public bool BGCSymmetricEn
        {
            get
            {
                if ((radarConfig["MD"].Data & op_SOLCHARGER_INSTALLED) == op_SOLCHARGER_INSTALLED)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == true)
                {
                    UInt16 bb = (UInt16)(radarConfig["MD"].Data);
                    bb |= (UInt16)(op_SOLCHARGER_INSTALLED);
                    radarConfig["MD"].Data = (short)bb;
                }
                else
                {
                    UInt16 bb = (UInt16)(radarConfig["MD"].Data);
                    bb = (UInt16)(bb & ~op_SOLCHARGER_INSTALLED);
                    radarConfig["MD"].Data = (short)bb;
                }
            }
        }
        /// <summary>
        /// Uses bit 0x0040 of MD through op_USBCHARGER_INSTALLED, which has the same value as
        /// MD_LANE_EVENT_OUT.
        /// </summary>
        public bool DetOutEn
        {
            get
            {
                if ((radarConfig["MD"].Data & op_USBCHARGER_INSTALLED) == op_USBCHARGER_INSTALLED)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == true)
                {
                    UInt16 bb = (UInt16)(radarConfig["MD"].Data);
                    bb |= (UInt16)(op_USBCHARGER_INSTALLED);
                    radarConfig["MD"].Data = (short)bb;
                }
                else
                {
                    UInt16 bb = (UInt16)(radarConfig["MD"].Data);
                    bb = (UInt16)(bb & ~op_USBCHARGER_INSTALLED);
                    radarConfig["MD"].Data = (short)bb;
                }
            }
        }
        /// <summary>
        /// Uses bit 0x0400 of MO through CAPS_FGAUGE, which has the same value as
        /// MO_DISP_CNTS_FLAG.
        /// </summary>
        public bool ASCIILaneCntsEn
        {
            get
            {
                if ((radarConfig["MO"].Data & CAPS_FGAUGE) == CAPS_FGAUGE)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == true)
                {
                    UInt16 bb = (UInt16)(radarConfig["MO"].Data);
                    bb |= (UInt16)(CAPS_FGAUGE);
                    radarConfig["MO"].Data = (short)bb;
                }
                else
                {
                    UInt16 bb = (UInt16)(radarConfig["MO"].Data);
                    bb = (UInt16)(bb & ~CAPS_FGAUGE);
                    radarConfig["MO"].Data = (short)bb;
                }
            }
        }
        /// <summary>
        /// Uses bit 0x0080 of MO through op_SOLCHARGER_INSTALLED, which has the same value as
        /// MO_DISP_OCC_FLAG.
        /// </summary>
        public bool ASCIILaneOccuEn
        {
            get
            {
                if ((radarConfig["MO"].Data & op_SOLCHARGER_INSTALLED) == op_SOLCHARGER_INSTALLED)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value == true)
                {
                    UInt16 bb = (UInt16)(radarConfig["MO"].Data);
                    bb |= (UInt16)(op_SOLCHARGER_INSTALLED);
                    radarConfig["MO"].Data = (short)bb;
                }
                else
                {
                    UInt16 bb = (UInt16)(radarConfig["MO"].Data);
                    bb = (UInt16)(bb & ~op_SOLCHARGER_INSTALLED);
                    radarConfig["MO"].Data = (short)bb;
                }
            }
        }
        /// <summary>
        /// Each M register is a bitmask with one bit per lane, and lanes count from 1. For example,
        /// lane 3 tests 1 &lt;&lt; 2 = 0x0004. Lane 16 also works, because the sign-extended short
        /// still has bit 15.
        /// </summary>
        public bool GetLaneToOP1(int lanenum)
        {
            if ((radarConfig["M1"].Data & (1 << (lanenum - 1))) == (1 << (lanenum - 1)))
                return true;
            else
                return false;
        }
        public bool GetLaneToOP2(int lanenum)
        {
            if ((radarConfig["M2"].Data & (1 << (lanenum - 1))) == (1 << (lanenum - 1)))
                return true;
            else
                return false;
        }
        public bool  GetLaneToOP3(int lanenum)
        {
            if ((radarConfig["M3"].Data & (1 << (lanenum - 1))) == (1 << (lanenum - 1)))
                return true;
            else
                return false;
        }
        public bool GetLaneToOP4(int lanenum)
        {
            if ((radarConfig["M4"].Data & (1 << (lanenum - 1))) == (1 << (lanenum - 1)))
                return true;
            else
                return false;
        }
        public bool GetLaneToOP5(int lanenum)
        {
            if ((radarConfig["M5"].Data & (1 << (lanenum - 1))) == (1 << (lanenum - 1)))
                return true;
            else
                return false;
        }
        public bool GetLaneToOP6(int lanenum)
        {
            if ((radarConfig["M6"].Data & (1 << (lanenum - 1))) == (1 << (lanenum - 1)))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Lane numbers count from 1. Only the upper limit of 16 is checked, which matches the 16
        /// bits of each M register.
        /// </summary>
        public void MapLaneToOP1(int lanenum, bool isSet)
        {
            if (lanenum > 16)
            {
                throw new Exception("Lane #'s cannot be > 16. Lane # =" + lanenum + " set/clear=" + isSet.ToString());
            }
            if (isSet)
            {
                radarConfig["M1"].Data |= (Int16)(1 << (lanenum - 1));
            }
            else
            {
                // Clears only this lane's bit. For lane 16, ~0x8000 narrowed to Int16 is 0x7FFF,
                // so the other 15 lanes stay as they were.
                radarConfig["M1"].Data &= (Int16)~(1 << (lanenum - 1));
            }
        }
        public void MapLaneToOP2(int lanenum, bool isSet)
        {
            if (lanenum > 16)
            {
                throw new Exception("Lane #'s cannot be > 16. Lane # =" + lanenum + " set/clear=" + isSet.ToString());
            }
            if (isSet)
            {
                radarConfig["M2"].Data |= (Int16)(1 << (lanenum - 1));
            }
            else
            {
                radarConfig["M2"].Data &= (Int16)~(1 << (lanenum - 1));
            }
        }
        public void MapLaneToOP3(int lanenum, bool isSet)
        {
            if (lanenum > 16)
            {
                throw new Exception("Lane #'s cannot be > 16. Lane # =" + lanenum + " set/clear=" + isSet.ToString());
            }
            if (isSet)
            {
                radarConfig["M3"].Data |= (Int16)(1 << (lanenum - 1));
            }
            else
            {
                radarConfig["M3"].Data &= (Int16)~(1 << (lanenum - 1));
            }
        }
        public void MapLaneToOP4(int lanenum, bool isSet)
        {
            if (lanenum > 16)
            {
                throw new Exception("Lane #'s cannot be > 16. Lane # =" + lanenum + " set/clear=" + isSet.ToString());
            }
            if (isSet)
            {
                radarConfig["M4"].Data |= (Int16)(1 << (lanenum - 1));
            }
            else
            {
                radarConfig["M4"].Data &= (Int16)~(1 << (lanenum - 1));
            }
        }
        public void MapLaneToOP5(int lanenum, bool isSet)
        {
            if (lanenum > 16)
            {
                throw new Exception("Lane #'s cannot be > 16. Lane # =" + lanenum + " set/clear=" + isSet.ToString());
            }
            if (isSet)
            {
                radarConfig["M5"].Data |= (Int16)(1 << (lanenum - 1));
            }
            else
            {
                radarConfig["M5"].Data &= (Int16)~(1 << (lanenum - 1));
            }
        }
        public void MapLaneToOP6(int lanenum, bool isSet)
        {
            if (lanenum > 16)
            {
                throw new Exception("Lane #'s cannot be > 16. Lane # =" + lanenum + " set/clear=" + isSet.ToString());
            }
            if (isSet)
            {
                radarConfig["M6"].Data |= (Int16)(1 << (lanenum - 1));
            }
            else
            {
                radarConfig["M6"].Data &= (Int16)~(1 << (lanenum - 1));
            }
        }

        /// <summary>
        /// In AH a set bit means active high, so the getter returns true when the bit is clear. For
        /// example, AH = 0x0005 makes outputs 1 and 3 active high and output 2 active low.
        /// op6ActiveLow uses bit 0x0020.
        /// </summary>
        public bool op1ActiveLow
        {
            get
            {
                if ((radarConfig["AH"].Data & 0x0001) == 1)
                    return false;
                else
                    return true;
            }
            set
            {
                if (value == true)
                {
                    radarConfig["AH"].Data &= (Int16)~(0x0001);
                }
                else
                {
                    radarConfig["AH"].Data |= (Int16)(0x0001);
                }
            }
        }
        public bool op2ActiveLow 
        {
            get
            {
                if ((radarConfig["AH"].Data & 0x0002) == 0x0002)
                    return false;
                else
                    return true;
            }
            set
            {
                if (value == true)
                {
                    radarConfig["AH"].Data &= (Int16)~(0x0002);
                }
                else
                {
                    radarConfig["AH"].Data |= (Int16)(0x0002);
                }
            }
        }
        public bool op3ActiveLow
        {
            get
            {
                if ((radarConfig["AH"].Data & 0x0004) == 0x0004)
                    return false;
                else
                    return true;
            }
            set
            {
                if (value == true)
                {
                    radarConfig["AH"].Data &= (Int16)~(0x0004);
                }
                else
                {
                    radarConfig["AH"].Data |= (Int16)(0x0004);
                }
            }
        }
        public bool op4ActiveLow 
        {
            get
            {
                if ((radarConfig["AH"].Data & 0x0008) == 0x0008)
                    return false;
                else
                    return true;
            }
            set
            {
                if (value == true)
                {
                    radarConfig["AH"].Data &= (Int16)~(0x0008);
                }
                else
                {
                    radarConfig["AH"].Data |= (Int16)(0x0008);
                }
            }
        }
        public bool op5ActiveLow
        {
            get
            {
                if ((radarConfig["AH"].Data & 0x0010) == 0x0010)
                    return false;
                else
                    return true;
            }
            set
            {
                if (value == true)
                {
                    radarConfig["AH"].Data &= (Int16)~(0x0010);
                }
                else
                {
                    radarConfig["AH"].Data |= (Int16)(0x0010);
                }
            }
        }
        public bool op6ActiveLow 
        {
            get
            {
                if ((radarConfig["AH"].Data & op_USBRS232_INSTALLED) == op_USBRS232_INSTALLED)
                    return false;
                else
                    return true;
            }
            set
            {
                if (value == true)
                {
                    radarConfig["AH"].Data &= (Int16)~(op_USBRS232_INSTALLED);
                }
                else
                {
                    radarConfig["AH"].Data |= (Int16)( op_USBRS232_INSTALLED);
                }
            }
        }

        /// <summary>
        /// RangeToFeet computes rangebits × res / 12 / 1000. For example, 600 × 240 mils = 144000
        /// mils, which is 12 ft, or 3.6576 m when UN's low nibble is 1.
        /// </summary>
        public override float RangeToDistance(int rangebits, int res)
        {
            double multiplier = 1;
            if (radarConfig.isExist("UN") && ((radarConfig["UN"].Data & 0x0F) == 1))
            {
                multiplier = 0.3048;
            }
            return (float)(ConvertUnits.RangeToFeet(rangebits, res) * multiplier);
        }
        public override float SpeedToMph(int speedbits, int mph16)
        {
            return ConvertUnits.SpeedToMph(speedbits, mph16);
        }
        /// <summary>
        /// PacketCntToSec and PacketSecsToCnt, along with SpeedToMph above, pass straight through
        /// to the ConvertUnits instance.
        /// </summary>
        public override float PacketCntToSec(uint cnt)
        {
            return ConvertUnits.PacketCntToSec(cnt);
        }
        public override int PacketSecsToCnt(float sec)
        {
            return ConvertUnits.PacketSecsToCnt(sec);
        }

        /// <summary>
        /// It is false here, so MaximumLaneDefinition uses the 255-unit byte limit. Derived classes
        /// may override it.
        /// </summary>
        public virtual bool EnableLaneInIncrementalFormat
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// In the incremental format the limit is 511 + 127 = 638 units. Otherwise it is the 255
        /// that fits in one lane-register byte. Either value is multiplied by 0.3048 for meters, so
        /// 255 becomes 77.724.
        /// </summary>
        public float MaximumLaneDefinition
        {
            get
            {
                double multiplier = 1;

                if (this.EnableLaneInIncrementalFormat == true)
                {
                    float c = 511;
                    float lane_definition_max_incremental = 127;
                    float maximumlane = c + lane_definition_max_incremental;
                    if (radarConfig.isExist("UN") && ((radarConfig["UN"].Data & 0x0F) == 1))
                    {
                        multiplier = 0.3048;
                    }
                    return (float)(maximumlane * multiplier);
                }
                else
                {
                    if (radarConfig.isExist("UN") && ((radarConfig["UN"].Data & 0x0F) == 1))
                    {
                        multiplier = 0.3048;
                    }
                    return  (float)((255) * multiplier);
                }
            }
        }
    }
}
