/*
 * Specialises the Doppler radar model for radar_dr500 devices. The constructor registers extra
 * config words according to the firmware level, taken as radarver modulo 10000, and to the V12TEMP
 * capability bit; the overrides gate features on those same levels and on captag. Options are bit
 * flags in the MO word, so every accessor checks that MO was registered before using it. Members
 * for hardware this model lacks return fixed values or throw, keeping one property surface across
 * radar classes.
 */
using System;
using BelsaRio.StatsAnalyzer.Internationalization;

//Base Radar class for the DR-500
namespace BelsaRio.Models.Comm
{
    /// <summary>
    /// Concrete radar model; exposes the properties of radar_interface, many as fixed stubs.
    /// </summary>
    public class radar_dr500 : radar_doppler_generic, radar_interface
    {
		/// <summary>
		/// Pairs of baud rate and a per-rate value; the base class obtains this table through
		/// getSupportedBaudRateList.
		/// </summary>
		protected int[,] baudrates = new int[,]
		{
			{ 1200, 0 }, { 2400, 0 }, { 9600, 0 }, { 19200, 0x194 }, { 57600, 0x19B }, { 115200, 0 }, { 230400, 0x199 }
		};

        /// <summary>
        /// MO mask for true average speed mode, used only by trueAvgSpeedEn.
        /// </summary>
        int AVGSP_FLAG = 0x800;
		protected int TUNEFORK_FLAG = 0x2000;

		/// <summary>
		/// 0x8000 is the sign bit of the short MO word, so the masked reads and writes below depend
		/// on sign extension and unchecked casts.
		/// </summary>
		protected int MO_RAINFLT_FLAG = 0x8000;
		private bool _hasAuxRS232;

		/// <summary>
		/// Levels come from radarver % 10000; for example radarver 20426 gives 426, which adds BN
		/// (level 300 or more) and RA, MO and an (level 400 or more).
		/// </summary>
		public radar_dr500(IRadarCommClassThd radarobjthd)
			: base(radarobjthd)
		{
			if((radarver % 10000)>=300)
			{
				radarConfig.Add(CONFIG_TAG.BN, 0, true, false);
            }

            if ((radarver % 10000) >= 400)
            {
                radarConfig.Add(CONFIG_TAG.RA, 0, true, true);
                radarConfig.Add(CONFIG_TAG.MO, 0, true, true);
                radarConfig.Add(CONFIG_TAG.an, 0, false, false);
				// Set together with MO, so the aux console getter only reports true on firmware
				// that also has an MO word.
				_hasAuxRS232 = true;
            }
		
            // TA and t0 are both registered only when the temperature and voltage capability bit
            // is present.
            if ((captag & CAP_V12TEMP) == CAP_V12TEMP)
            {
                radarConfig.Add(CONFIG_TAG.TA, 0, true, true);
            }

            if ((captag & CAP_V12TEMP) == CAP_V12TEMP)
            {
                radarConfig.Add(CONFIG_TAG.t0, 0, false, false);
            }
        }

		protected override int[,] getSupportedBaudRateList()
		{
			return baudrates;
		}

        public int maxspd
        {
            get
            {
                // Maximum speed per unit; any other unit value falls back to 100.
                if (units == radarunits.UN_MPH) return 105;
                if (units == radarunits.UN_KPH) return 169;
                if (units == radarunits.UN_MPS) return 47;
                if (units == radarunits.UN_FPS) return 154;
                return 100;
            }
        }
        public bool isTriggerOutputsConfigurable { get { return false; } }
        public override bool isSlowFltSupported
        {
            get 
            {
				// Slow filter needs level 411 or higher; for example radarver 20410 gives 410 and
				// reports no support.
				if ((radarver % 10000) >= 411) return true;
				return false;
			}
        }
		public override bool isDetDirectionSupported
		{
			get
			{
				if ((radarver % 10000) >= 422) return true;
				return false;
			}
		}

		public override bool isTuningForkModeSupported
		{
			get { if ((captag & (uint)capabitlityFlag.CAP_FORK) == (uint)capabitlityFlag.CAP_FORK) return true; return false; }
		}

		public override bool isExtendedUnitsSupported
		{
            get { if ((captag & (uint)capabitlityFlag.CAP_EXUNITS) == (uint)capabitlityFlag.CAP_EXUNITS) return true; return false; }
		}

		public override bool isFastOutputSupported
		{
			// Level 401 or higher, or one of four exact radarver values; for example 20325 gives
			// level 325 but still reports support through the explicit match.
			get { if (((radarver % 10000) >= 401) || (radarver == 20325) || (radarver == 20326) || (radarver == 20327) || (radarver == 21327)) return true; return false; }
		}

        public int updateRatePerSec
        {
            get
            {
                // 8 updates per second in fast mode, otherwise 3; false is also returned when fast
                // output is unsupported or MO is absent.
                if (updateRateFast)
                {
                    return 8;
                }

                return 3;
            }
        }

        public override bool isTrueAvgSpedModeSupported
        {
            // Needs the HRHIST capability bit and statistics mode together.
            get { if (((captag & (uint)capabitlityFlag.CAP_HRHIST) == (uint)capabitlityFlag.CAP_HRHIST) && this.isStatsEn) return true; return false; }
        }
		public bool hasAuxRs232 { get { return _hasAuxRS232; } }
        public bool isPRIConsoleUserControlled
        {
            get { if (radarConfig.isExist(CONFIG_TAG.MO)) return true; return false; }
        }

        /// <summary>
        /// The getter also requires rain filter support (capability plus statistics mode), while
        /// the setter writes whenever MO exists, so a stored bit can read back as false.
        /// </summary>
        public override bool rainFilterEn
        {
            get {
                bool val = radarConfig.isExist(CONFIG_TAG.MO) && this.isRainFltSupported && ((radarConfig["MO"].Data & MO_RAINFLT_FLAG) == MO_RAINFLT_FLAG);
				return val;
			}
            set
            {
                if (radarConfig.isExist(CONFIG_TAG.MO))
                {
                    if (value == true)
                        radarConfig["MO"].Data = (short)(radarConfig["MO"].Data | MO_RAINFLT_FLAG);
					else
						radarConfig["MO"].Data &= (short)~MO_RAINFLT_FLAG;
                }
            }
        }
        
        public bool auxConsoleEn
        {
            // Aux console flag is MO bit 0x04; reads also require the aux RS232 port set up in the
            // constructor.
            get { if (radarConfig.isExist(CONFIG_TAG.MO) && (_hasAuxRS232) && ((radarConfig["MO"].Data & MO_CONSOLE1_FLAG) == MO_CONSOLE1_FLAG)) return true; return false; }
            set
            {
                if (radarConfig.isExist(CONFIG_TAG.MO))
                {
                    if (value == true)
                        radarConfig["MO"].Data = (short)(radarConfig["MO"].Data | MO_CONSOLE1_FLAG);
                    else
                        radarConfig["MO"].Data = (short)(radarConfig["MO"].Data & ~MO_CONSOLE1_FLAG);
                }
            }
        }

        public override bool consoleModeBinarySupported
        {
			//7bit +bin = no support
            get
            {
				// Each console-mode check first rejects 7-bit UART settings read from the RS word,
				// then compares the firmware level.
				if (isUART7Bits(radarConfig["RS"].Data))
					return false;

                if ((radarver % 10000) >= 411) return true;
                return false;
            }
        }

		//0x06
		public override bool consoleModeLeadingPlusWithCRSupported
		{
			//7bit +bin = no support
            get
            {
				if (isUART7Bits(radarConfig["RS"].Data))
					return false;
				if ((radarver % 10000) >= 318) return true;
				return false;
			}
		}

		//0x07
		public override bool consoleModeLeadingPlusWithCRLFSupported
		{
			//7bit +bin = no support
            get
            {
				if (isUART7Bits(radarConfig["RS"].Data))
					return false;
				if ((radarver % 10000) >= 318) return true;
				return false;
			}
		}

		//0x0E
		public override bool consoleModeLeading_S_WithCRLFSupported
		{
			//7bit +bin = no support
            get
            {
				if (isUART7Bits(radarConfig["RS"].Data))
					return false;
				// Needs firmware level 426 or higher; radarver 20426 is also listed explicitly.
				if ((radarver % 10000) >= 426 || (radarver == 20426)) return true;
				return false;
			}
		}

        public override bool isHeartbeatZerosSupported
        {
            get { if ((radarver % 10000) >= 322) return true; return false; }
        }
        public override bool isHeartbeatLeadingQSupported
        {
            get { if ((radarver % 10000) >= 322) return true; return false; }
        }

        public bool trueAvgSpeedEn
        {
            // Only readable and writable when MO exists and true average speed is supported;
            // otherwise reads false and ignores writes.
            get { if (radarConfig.isExist(CONFIG_TAG.MO) && this.isTrueAvgSpedModeSupported == true && ((radarConfig["MO"].Data & AVGSP_FLAG) == AVGSP_FLAG)) return true; return false; }
            set
            {
                if (radarConfig.isExist(CONFIG_TAG.MO) && this.isTrueAvgSpedModeSupported == true)
                {
                    if (value == true)
                        radarConfig["MO"].Data = (short)(radarConfig["MO"].Data | AVGSP_FLAG);
                    else
                        radarConfig["MO"].Data = (short)(radarConfig["MO"].Data & ~AVGSP_FLAG);
                }
            }
        }

        /// <summary>
        /// Gets/sets Tuning fork mode enablement.
        /// </summary>
		public bool tuningForkModeEn
		{
			get
			{
				// Tuning fork mode, MO bit 0x2000, gated on the FORK capability bit.
				if (isTuningForkModeSupported && radarConfig.isExist(CONFIG_TAG.MO) && ((radarConfig["MO"].Data & TUNEFORK_FLAG) == TUNEFORK_FLAG))
					return true;
				return false;
			}
			set
			{
				if (isTuningForkModeSupported && radarConfig.isExist(CONFIG_TAG.MO))
				{
					if (value == true)
						radarConfig["MO"].Data = (short)(radarConfig["MO"].Data | TUNEFORK_FLAG);
					else
						radarConfig["MO"].Data = (short)(radarConfig["MO"].Data & ~TUNEFORK_FLAG);
				}
			}
		}

        /// <summary>
        /// Trigger output 1 is reported as active-low; writing it always throws because the outputs
        /// are fixed.
        /// </summary>
        public bool trigOp1ActiveLow
        {
			get { return true; }
			set
			{
				throw new Exception(CodeStrings.HARD_trigOutputsNotConfigurable);
			}
        }

        public bool trigOp2ActiveLow
        {
			// This model has no second trigger output, so even reading throws; callers must avoid
			// touching trigOp2 members here.
			get
			{
				throw new Exception(CodeStrings.HARD_trigOutput2NotPresent);
			}
			set
			{
				throw new Exception(CodeStrings.HARD_trigOutputsNotConfigurable);
			}
        }

        public bool trigOp1EnPWM
        {
            get
            {
				return false;
			}
			set
			{
				throw new Exception(CodeStrings.HARD_trigOutputsNotConfigurable);
			}
        }
        public bool trigOp2EnPWM
        {
            get
			{
				throw new Exception(CodeStrings.HARD_trigOp2EnPWMGet);
			}
			set
			{
				throw new Exception(CodeStrings.HARD_trigOp2EnPWMSet);
			}
        }

        //the DR500 and others below don't have low pwr down detection capability. they were added as dummy methods so that both hr500d and hr500c can share similar code
        public bool islowVPwrDnSupported { get { return false; } }
        
        public bool lowVPwrDnEn
        {
            get { return true; }
			set { throw new Exception(CodeStrings.HARD_lowVPwrDnEn); }
        }

        public bool isDisableMicrowaveSupported { get { return false; } }
        public bool disableMicrowaveTx
        {
            get { return false; }
			set { throw new Exception(CodeStrings.HARD_disableMicrowaveTx); }
        }

        public bool isLightSensorSupported { get { return false; } }
        public bool isLightSensorTypeSupported { get { return false; } }
        public bool lightSensorIsLDR
        {
			// The light sensor properties throw on both get and set, unlike the stubs above that
			// return a default.
			get { throw new Exception(CodeStrings.HARD_lightSensorIsLDRGet); }
			set { throw new Exception(CodeStrings.HARD_lightSensorIsLDRSet); }
        }

        public bool trigOp1BlinkEn
        {
			get { throw new Exception(CodeStrings.HARD_trigOp1BlinkEnGet); }
			set { throw new Exception(CodeStrings.HARD_trigOp1BlinkEnSet); }
        }

        public bool trigOp2BlinkEn
        {
			get { throw new Exception(CodeStrings.HARD_trigOp2BlinkEnGet); }
			set { throw new Exception(CodeStrings.HARD_trigOp2BlinkEnSet); }
        }
        

        /// <summary>
        /// Fixed answers for features the model does not offer; the setters that do exist throw and
        /// append the attempted value to the message.
        /// </summary>
        public bool isPNL10Enabled { get { return false; } }

        public bool isRS232PwrConfigurable { get { return false; } }
        public bool rs232AlwaysOn
        {
			get { return true; }
			set { throw new Exception(CodeStrings.HARD_rs232AlwaysOnException + value.ToString()); }
        }
        public bool rs232CableDet
        {
			get { return false; }
			set { throw new Exception(CodeStrings.HARD_rs232CableDetException + value.ToString()); }
        }

        public bool isAuxRs232Enabled
        {
			get { return false; }
			set { throw new Exception(CodeStrings.HARD_isAuxRs232Enabled + value.ToString()); }
        }
	}
}
