/*
 * Validates fixed-size flash data pages and models a bike-track radar on top of radar_pd400.
 * validatePage treats a page whose version byte is 0xff as empty. Any other page must pass a
 * CRC-16 check before its record headers are walked to fill page_info with a record count, a
 * sequence number and a time range. radar_bike_track registers its configuration variables in a
 * shared constructor helper, then maps speed limits, lane distances, battery state and stream and
 * modem flags onto radar variables. Some of these come from the cached radarConfig table and
 * others are read or written live through comm. The four lane distance accessors share one unit
 * factor and pick their bit layout from EnableLaneInIncrementalFormat.
 */
namespace BelsaRio.Models.Comm {
    using System;
    using System.Runtime.InteropServices;
    using BelsaRio;
    using BelsaRio.StatsAnalyzer;
    using BelsaRio.Core;
    using BelsaRio.StatsAnalyzer.Internationalization;

    public class RadarUtil {
        public const int AT45DB041_PAGE_SIZE = 264;
        /// <summary>
        /// One page is 264 bytes, which equals USER_SIZE (256 record bytes) plus OOB_SIZE (8
        /// bytes).
        /// </summary>
        public const int PAGE_SIZE = 264;
        public const int OOB_SIZE = 8;
        public const int USER_SIZE = 256;
        /// <summary>
        /// Every record header must carry this mark byte; any other value ends the record walk.
        /// </summary>
        public const byte FS_RECORD_MARK = 0xaa;

        /// <summary>
        /// Validate the data buffer from Page Buffer. It includes a CRC check.
        /// The data page holds a sequence of data records, each starting with a record header.
        /// The caller should make sure the validity of param.
        /// </summary>
        public static bool validatePage(byte[] pagebuf, int len,
            ref page_info pginfo) {			
            // The CRC is seeded with 0 and covers the first PAGE_SIZE - 2 bytes, so the last two
            // bytes of the page are left out of the checksum.
            crc16 crc16st = new crc16((ushort)0);
            if (len != PAGE_SIZE) {
                return false;
            }
            ushort crcCal = crc16st.docrc16(pagebuf, PAGE_SIZE - 2);
            FS_PAGE_STRUCT fpst = (FS_PAGE_STRUCT)Utility.ReadStruct(pagebuf, typeof(FS_PAGE_STRUCT));
            // A version byte of 0xff is accepted as an unwritten page before any CRC comparison,
            // so seqNum and the timestamps in pginfo are left unchanged.
            if (fpst.fsoob.version == 0xff) {
                pginfo.isFull = false;
                pginfo.numrecords = 0;
                return true;
            }
            // On a CRC mismatch the method returns without touching pginfo, so the caller's
            // previous values remain.
            if (crcCal != fpst.fsoob.crc) {
                return false;
            }
            pginfo.seqNum = fpst.fsoob.sn;
			int numrecords = 0;
            int pIndex = 0;
            byte[] buf = new byte[USER_SIZE];
			bool firstrecord = true;
			pginfo.numrecords = 0;
			while (true) {
				// The walk stops once fewer than a header's worth of user bytes remain, and the
				// page is then reported full; a header that starts exactly at USER_SIZE minus the
				// header size is still read.
				if (pIndex > USER_SIZE - Marshal.SizeOf(typeof(FS_RECORD_HEADER))) {
					pginfo.isFull = true;
					break;
				}
				// Only the header bytes are copied into the reused scratch buffer before it is
				// parsed as FS_RECORD_HEADER.
				Array.Copy(pagebuf, pIndex, buf, 0, Marshal.SizeOf(typeof(FS_RECORD_HEADER)));
				pIndex += Marshal.SizeOf(typeof(FS_RECORD_HEADER));
				FS_RECORD_HEADER rh = (FS_RECORD_HEADER)Utility.ReadStruct(buf, typeof(FS_RECORD_HEADER));
				// A missing mark means no further records were written, so the page is valid but
				// not full.
				if (rh.mark != FS_RECORD_MARK) {
					pginfo.isFull = false;
					break;
				}
				// The first record seeds both startts and endts, and later records only widen the
				// range, so records with out-of-order timestamps still give the true minimum and
				// maximum.
				if (firstrecord) {
					firstrecord = false;
					pginfo.endts =
						pginfo.startts = Utility.UNIXtoDateTime(rh.timet);
				} else {
					DateTime ts = Utility.UNIXtoDateTime(rh.timet);
					if (ts > pginfo.endts) {
						pginfo.endts = ts;
					}
					if (ts < pginfo.startts) {
						pginfo.startts = ts;
					}
				}
				numrecords++;
				pginfo.numrecords = numrecords;
				Array.Copy(pagebuf, pIndex, buf, 0, USER_SIZE - pIndex);
				// rh.len counts the header itself. A len equal to the header size gives datalen 0,
				// so the next header follows immediately. A len smaller than the header rejects
				// the whole page. A record that runs past the user area makes the next bound check
				// report the page full.
				int datalen = rh.len - Marshal.SizeOf(typeof (FS_RECORD_HEADER));
				if (datalen < 0) {
					return false;
				}
				pIndex += datalen;
			}
            return true;
        }



    }

    public class radar_bike_track : radar_pd400, IstatsBox, IModemCtrl {
        /// <summary>
        /// These are bit masks tested against the radar's "op" variable, as hasFuelGauge does; new
        /// hides the same-named constants of radar_pd400.
        /// </summary>
        protected new const uint op_RTC_FLAG = 1;
        protected new const uint op_GG_FLAG = 2;
        protected new const uint op_COMPASS_FLAG = 4;
        protected new const uint op_GPS_FLAG = 8;
        protected new const uint op_BT_FLAG = 16;
        protected new const uint op_USB_SERIAL = 32;
        protected new const uint op_USB_CHARGE = 64;
        protected new const uint op_SOLAR_CHARGE = 128;
		/// <summary>
		/// This bit of the volatile "sr" variable is read by batteryRemain and isCharging.
		/// </summary>
		protected new const uint sr_IS_CHARGING = 1;
        public const ushort LANEINC_FLAG = 1024;
		/// <summary>
		/// This capability bit in captag is required before the incremental lane format is used.
		/// </summary>
		public const int CAP_LNINCFMT = 0x20000;
        public const int CAP_CELLMDM = 0x20000000;

        /// <summary>
        /// The cell modem mode occupies the low two bits of "CL" (mask 0x3, shift 0), giving the
        /// values 0 to 3.
        /// </summary>
        ushort CELLMDM_MODE_OFF = 0;
        ushort CELLMDM_MODE_LISTEN = 1;
        ushort CELLMDM_MODE_PUSH = 2;
        ushort CELLMDM_MODE_CFG = 3;
        /// <summary>
        /// This bit of the volatile "SM" variable is toggled by modemEchoEn.
        /// </summary>
        ushort SM_MODEM_ECHO = 128;

        const ushort CELL_MDM_MODE_MASK = 0x3;
        const ushort CELL_MDM_MODE_SHIFT = 0;

		/// <summary>
		/// IsIncomingDirectionRightToLeft returns true when this bit of "UR" is set.
		/// </summary>
		public const ushort IS_DIR_LEFT_TO_RIGHT = 0x1;

		/// <summary>
		/// These hold the last successful readings, which the battery methods return when a radar
		/// read fails.
		/// </summary>
		double _batRemain = 0.0;
        bool _ischarging = false;

        public radar_bike_track(radarTypeEnum radartype)
            : base(radartype) {
            _radar_bike_tracker();
        }

        public radar_bike_track(IRadarCommClassThd radarobjthd)
            : base(radarobjthd) {
            _radar_bike_tracker();
        }

        /// <summary>
        /// Both constructors run this after the base constructor. It sets the unit strings and
        /// registers default entries for DM, UR, CI, CL, PL and PR in radarConfig, with PL the only
        /// one whose last flag is true.
        /// </summary>
        void _radar_bike_tracker() {
            he = new string[] { CodeStrings.HARD_MPH.ToLower(), CodeStrings.HARD_KMPH.ToLower() };
            radarConfig.Add("DM", (short)1, true, false);
			// This is required due to a mishap in the assignment of bit orientation.
			// The replace bit orientation has two bits (UN and UD) so it just makes sense that the
			// clockwise/counter clockwise check box would be 1 bit, but the code was developed too quick
			// and didnt turn out that way.
			radarConfig.Add("UR", (short)0, true, false);

            radarConfig.Add("CI", (short)0, true, false);
            radarConfig.Add("CL", (short)0, true, false);
            radarConfig.Add("PL", (short)0, true, true);
            radarConfig.Add("PR", (short)0, true, false);

            // cellMdmModes must be built here before cellModemMode or cellModemCfgModeEn are used,
            // since both go through it.
            cellMdmModes = new bitEncodedModesClass(CELL_MDM_MODE_MASK, CELL_MDM_MODE_SHIFT);
            cellMdmModes.addMode(CELLMDM_MODE_OFF, CodeStrings.HARD_Off);
            cellMdmModes.addMode(CELLMDM_MODE_LISTEN, CodeStrings.HARD_Listen);
            cellMdmModes.addMode(CELLMDM_MODE_PUSH, CodeStrings.HARD_CallServer);
            cellMdmModes.addMode(CELLMDM_MODE_CFG, CodeStrings.HARD_ModemDiags);
        }
        private bitEncodedModesClass cellMdmModes;

        public override string[] radarunitstringarr {
            get { return  he;}
        }

		/// <summary>
		/// This throws for any radar type other than BIKETRACK. It returns 22 for MPH, 35 for KPH,
		/// and 22 for any other unit.
		/// </summary>
		public int MaxSpeed {
            get {
                if (radarType != radarTypeEnum.BIKETRACK)
                    throw new Exception(string.Format(CodeStrings.HARD_SS400Error, radarType));

                if (units == radarunits.UN_MPH) {
                    return 22;
                }
                else if (units == radarunits.UN_KPH) {
                    return 35;
                }
                return 22;
            }
        }

        public int LowSpeed {
            get { return (int)0; }
        }

        /// <summary>
        /// The setter is a read-modify-write that changes only bit 0 of "UR" and keeps its other
        /// bits. Both accessors throw if "UR" is missing, although the constructor registers it.
        /// </summary>
        public bool IsIncomingDirectionRightToLeft
        {
            get
            {
                if (radarConfig.isExist("UR"))
                {
                    if ((radarConfig["UR"].Data & IS_DIR_LEFT_TO_RIGHT).Equals(IS_DIR_LEFT_TO_RIGHT))
                        return true;
                    else
                        return false;
                }
                else
                {
                    throw new Exception_Radar_Setup("UR variable doesn't exist for the Bike Track radar. Variable should exist within radar. Contact BelsaRio for help.");
                }
            }
            set
            {
                if (radarConfig.isExist("UR"))
                {
                    if (value)
                    {
                        radarConfig["UR"].Data = (short)(radarConfig["UR"].Data | IS_DIR_LEFT_TO_RIGHT);
                    }
                    else
                    {
                        radarConfig["UR"].Data = (short)(radarConfig["UR"].Data & ~IS_DIR_LEFT_TO_RIGHT);
                    }
                }
                else
                {
                    throw new Exception_Radar_Setup("UR variable doesn't exist for the Bike Track radar. Variable should exist within radar. Contact BelsaRio for help.");
                }
            }
        }

        /// <summary>
        /// This uses the same table as MaxSpeed but has no radar type check.
        /// </summary>
        public int GetMaxSpeedFor(radarunits rdrUnit) {
            if (rdrUnit == radarunits.UN_MPH) {
                return 22;
            }
            else if (rdrUnit == radarunits.UN_KPH) {
                return 35;
            }
            return 22;
        }
     
        public int GetLowSpeedFor(radarunits rdrUnit) {
            return 0;
        }
        public override bool hasFuelGauge {
            get {
                return (radarConfig["op"].Data & op_GG_FLAG) == op_GG_FLAG;
            }
        }
        /// <summary>
        /// The percentage is bl / bc * 100, capped at 100. For example, bl 1500 and bc 2000 give
        /// 75. With bc 0, a positive bl gives infinity, which is capped to 100, while bl 0 gives
        /// NaN, which passes the cap unchanged.
        /// </summary>
        public bool batteryRemain(out double batRemain) {
            short vl = 0;
            if (comm.getVar("bl", ref vl, RadarPacketClass.ENV_VOLATILE) == 0) {
                _batRemain = vl / (double)radarConfig["bc"].Data*100;
                if (_batRemain > 100.0) {
                    _batRemain = 100.0;
                }
                batRemain = _batRemain;
                return true;
            }
            batRemain = _batRemain;
            return false;
        }

        /// <summary>
        /// Both "bl" and "sr" are read in a single getVars call, and values follows the order of
        /// symbols. If the call fails, the cached figures are returned with false.
        /// </summary>
        public bool batteryRemain(out double batRemain, out bool ischarging) {
            short[] values;
            string[] symbols = new string[] { "bl", "sr" };
            if (comm.getVars(symbols, out values, RadarPacketClass.ENV_VOLATILE) == 0) {
                _batRemain = values[0] / (double)radarConfig["bc"].Data * 100;
                if (_batRemain > 100.0) {
                    _batRemain = 100.0;
                }
                batRemain = _batRemain;
                _ischarging = (values[1] & sr_IS_CHARGING) == sr_IS_CHARGING;
                ischarging = _ischarging;
                return true;
            }
            batRemain = _batRemain;
            ischarging = _ischarging;
            return false;
        }

        /// <summary>
        /// Unlike batteryRemain, a failed read sets ischarging to false rather than to the cached
        /// value.
        /// </summary>
        public bool isCharging(out bool ischarging) {
            short vl = 0;
            ischarging = false;
            if (comm.getVar("sr", ref vl, RadarPacketClass.ENV_VOLATILE) == 0) {
                _ischarging = (vl & sr_IS_CHARGING) == sr_IS_CHARGING;
                ischarging = _ischarging;
                return true;
            }
            return false;
        }

        public int batCapacitymAh {
            get { return radarConfig["bc"].Data; }
        }

        /// <summary>
        /// This returns false when there is no comm object.
        /// </summary>
        public bool doBGC() {
            if (comm != null)
                return comm.PD300SetBGC();
            return false;
        }

        public bool IsLaneInIncrementalFormatSupported {
            get {
                return (captag & CAP_LNINCFMT) == CAP_LNINCFMT;
            }
        }
        /// <summary>
        /// All three conditions must hold: the captag capability, an existing "MD" variable, and
        /// the radar_pd400.LANEINC_FLAG bit set in it.
        /// </summary>
        public override bool EnableLaneInIncrementalFormat {
            get {
                if (IsLaneInIncrementalFormatSupported == false)
                    return false;

                if (radarConfig.isExist("MD") == false)
                    return false;

                if ((radarConfig["MD"].Data & radar_pd400.LANEINC_FLAG) == radar_pd400.LANEINC_FLAG)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// In incremental format, bits 0 to 8 hold the start and bits 9 to 15 hold the width, for
        /// example 15460 = (30 &lt;&lt; 9) | 100 gives start 100. The other format keeps the start
        /// in the low byte. A UN low nibble of 1 multiplies by 0.3048, so a start of 100 becomes
        /// 30.48.
        /// </summary>
        public override double GetLaneStartDist(int laneNo) {
            string strvariable = TranslateLaneNoToVariable(laneNo);
            double factor = 1.0;
            if (radarConfig.isExist(strvariable) == false)
                return 0;
            if (radarConfig.isExist("UN") &&
                        (radarConfig["UN"].Data & 0xf) == 0x1)
                    factor = 0.3048;
            if (this.EnableLaneInIncrementalFormat)    // it's in ft not m
                return (ushort)(radarConfig[strvariable].Data & 0x1ff) * factor;
            else
                return (ushort)(radarConfig[strvariable].Data & 0xff) * factor;
        }

        /// <summary>
        /// In incremental format the stop is start plus width, so 15460 gives 100 + 30 = 130. In
        /// the other format it is the high byte, so 0x1432 gives stop 0x14 = 20.
        /// </summary>
        public override double GetLaneStopDist(int laneNo) {
            string strvariable = TranslateLaneNoToVariable(laneNo);
            double factor = 1.0;
            if (radarConfig.isExist(strvariable) == false)
                return 0;
            if (radarConfig.isExist("UN") &&
                        (radarConfig["UN"].Data & 0xf) == 0x1)
                    factor = 0.3048;
            if (this.EnableLaneInIncrementalFormat)    // it's in ft not m
                return (ushort)((radarConfig[strvariable].Data & 0x1ff) +
                    ((radarConfig[strvariable].Data >> 9) & 0x7f)) * factor;
            else
                return (ushort)((radarConfig[strvariable].Data >> 8) & 0xff) * factor;
        }

        /// <summary>
        /// The distance is divided by the same factor and rounded, so 30.48 with the 0.3048 factor
        /// stores 100. The value is ORed into the low field as-is, and the upper bits are
        /// preserved.
        /// </summary>
        public override void SetLaneStartDist(int laneNo, double dist) {
            string strvariable = TranslateLaneNoToVariable(laneNo);
            if (radarConfig.isExist(strvariable) == false)
                return;
            double factor = 1.0;
            if (radarConfig.isExist("UN") &&
                        (radarConfig["UN"].Data & 0xf) == 0x1)
                    factor = 0.3048;
            ushort meters = (ushort)Math.Round(dist / factor);
            if (this.EnableLaneInIncrementalFormat) {
                radarConfig[strvariable].Data =
                        (short)((radarConfig[strvariable].Data & 0xfe00) | meters);
            } else {
                radarConfig[strvariable].Data =
                        (short)((radarConfig[strvariable].Data & 0xff00) | meters);
                
            }
        }

        /// <summary>
        /// In incremental format the stored value is the width, stop minus the current start, so
        /// the start must be set first. With start 100, a stop of 130 stores 30 in bits 9 and up.
        /// In the other format the start byte is kept and the stop goes into the high byte.
        /// </summary>
        public override void SetLaneStopDist(int laneNo, double dist) {
            string strvariable = TranslateLaneNoToVariable(laneNo);
            if (radarConfig.isExist(strvariable) == false)
                return;
            double factor = 1.0;
            if (radarConfig.isExist("UN") &&
                        (radarConfig["UN"].Data & 0xf) == 0x1)
                    factor = 0.3048;
            ushort meters = (ushort)Math.Round(dist / factor);
            if (this.EnableLaneInIncrementalFormat) {
                uint w = meters - (uint)(radarConfig[strvariable].Data & 0x1ff);
                radarConfig[strvariable].Data =
                        (short)((radarConfig[strvariable].Data & 0x1ff) | (w << 9));
            } else {
                radarConfig[strvariable].Data =
                        (short)((radarConfig[strvariable].Data & 0xff) | (meters << 8));
            }
        }

        /// <summary>
        /// The getter returns false when comm is missing or the "SM" read fails. The setter returns
        /// silently without comm, throws if "SM" cannot be read, and sets or clears the all-target
        /// and delta-only bits together before writing "SM" back.
        /// </summary>
        public override bool allTargetStreamEn {
            get {
                if (comm == null)
                    return false;
                short vl = 0;
                if (comm.getVar("SM", ref vl, RadarPacketClass.ENV_VOLATILE) == 0) {
                    if ((vl & (ushort)RADAR_SM_FLAGS.SM_ALLTARGETSTREAM) ==
                            (ushort)RADAR_SM_FLAGS.SM_ALLTARGETSTREAM) {
                        return true;
                    }
                }
                return false;
            }
            set {
                if (comm == null) {
                    return;
                }
                short vl = 0;
                if (comm.getVar("SM", ref vl, RadarPacketClass.ENV_VOLATILE) != 0) {
                    throw new Exception("Error in reading variable SM from radar. Cannot affect peak stream");
                }
                if (value) {
                    vl =(short)(((ushort)vl) |
                        (ushort)(RADAR_SM_FLAGS.SM_ALLTARGETSTREAM |
                        RADAR_SM_FLAGS.SM_ALLTARGETSTREAM_DELTAONLY));
                } else {
                    vl &= (short)(~(ushort)(RADAR_SM_FLAGS.SM_ALLTARGETSTREAM |
                        RADAR_SM_FLAGS.SM_ALLTARGETSTREAM_DELTAONLY));
                }
                comm.setVar("SM", (ushort)vl, RadarPacketClass.ENV_VOLATILE);
            }
        }


        // Modem Control
        public override void cellModemGetServerIP(out byte byte1, out byte byte2, out byte byte3, out byte byte4) {
            ushort v1 = 0xff;
            ushort v2 = 0xff;
            byte1 = (byte)((v1 & 0xff00) >> 8);
            byte2 = (byte)(v1 & 0x00ff);
            byte3 = (byte)((v2 & 0xff00) >> 8);
            byte4 = (byte)(v2 & 0x00ff);
        }
        /// <summary>
        /// The cached "CL" value is sent to the radar without the volatile environment argument,
        /// and success means a status of 0.
        /// </summary>
        public override bool cellModeApplyNow() {
            return (comm.setVar("CL", (ushort)radarConfig["CL"].Data) == 0);
        }

        /// <summary>
        /// This is a read-modify-write of only the echo bit in "SM", and it returns false if either
        /// the read or the write fails.
        /// </summary>
        public override bool modemEchoEn(bool enable) {
            short vl = 0;
            if (comm.getVar("SM", ref vl, RadarPacketClass.ENV_VOLATILE) != 0) {
                return false;
            }
            if (enable) {
                vl = (short)(((ushort)vl) | (ushort)SM_MODEM_ECHO);
            } else {
                vl = (short)(vl & ~(ushort)SM_MODEM_ECHO);
            }
            if (comm.setVar("SM", (ushort)vl, RadarPacketClass.ENV_VOLATILE) == 0) {
                return true;
            }
            return false;
        }

        public override bool isCellModemSupported {
            get { return false; }
        }

        public override object[] cellModemModesSupported {
            get {
                object[] _travelMode = cellMdmModes.getModes;
                return _travelMode;
            }
        }

        /// <summary>
        /// The getter decodes the mode bits of the cached "CL". The setter replaces only those
        /// bits, and the change stays in radarConfig until cellModeApplyNow sends it.
        /// </summary>
        public override object cellModemMode {
            get {
                return cellMdmModes.variableToMode((ushort)radarConfig["CL"].Data);
            }
            set {
                radarConfig["CL"].Data = (short)cellMdmModes.setModeVarBits(
                    (ushort)radarConfig["CL"].Data,
                    value);
            }
        }

        /// <summary>
        /// Setting true does nothing if the mode is already CFG. Otherwise it finds the CFG entry,
        /// selects it, and pushes "CL" to the radar at once. Setting false always throws.
        /// </summary>
        public override bool cellModemCfgModeEn {
            get {
                if (((bitEncodedModesClass.mode)cellModemMode).modeEnum == CELLMDM_MODE_CFG)
                    return true;
                return false;
            }
            set {
                if (value == false) {
                    throw new Exception("Trying to unset cellModemConfig mode which has no meaning. You must set it to a specifc mode.");
                }
                if (cellModemCfgModeEn) {
                    return;
                }
                object[] _travelModes = cellMdmModes.getModes;
                foreach (object tr in _travelModes) {
                    if (((bitEncodedModesClass.mode)tr).modeEnum == CELLMDM_MODE_CFG) {
                        cellModemMode = tr;
                        this.cellModeApplyNow();
                        break;
                    }
                }
            }
        }

        public override void cellModemSetServerIP(byte byte1, byte byte2, byte byte3, byte byte4) {
            radarConfig["I0"].Data = (short)((byte1 << 8) | byte2);
            radarConfig["I1"].Data = (short)((byte3 << 8) | byte4);
        }
    }
}
