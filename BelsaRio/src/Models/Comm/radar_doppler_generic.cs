/*
 * Models a Doppler radar's settings as bit fields inside config words. The constructor registers
 * the LO, SP, HI, SF, RS, ST and UN entries. Properties read and write single bits or small fields
 * of those words, and of the MO and MD words if a derived class registers them. Capability
 * properties test captag bits, and some also require statistics mode or an overridable support
 * flag such as isFastOutputSupported; a setter does nothing when its word is absent or its feature
 * is unsupported. Virtual config properties return fixed defaults and throw on set until a derived
 * radar overrides them. The nested TargetFilters packs the filter mode into bits 13 to 15 of SF.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.Models.Comm
{
	/// <summary>
	/// Shared base for Doppler radar models; derived classes such as radar_dr500 add
	/// firmware-specific config entries and override the virtual support flags and config
	/// properties declared here.
	/// </summary>
	public class radar_doppler_generic : radar_generic
	{
		/// <summary>
		/// The minimum speed is a fixed 0 for every Doppler radar built on this class, whatever
		/// units are selected.
		/// </summary>
		public int minspd
		{
			get { return 0; }
		}

		/// <summary>
		/// Registers the config words that every Doppler radar has, each starting at 0, so later
		/// indexers such as radarConfig["SF"] and radarConfig["UN"] can be used without an isExist
		/// check.
		/// </summary>
		protected radar_doppler_generic(IRadarCommClassThd radarobjthd)
			: base(radarobjthd)
		{
            radarConfig.Add(CONFIG_TAG.LO, 0, true, false);
            radarConfig.Add(CONFIG_TAG.SP, 0, true, false);
            radarConfig.Add(CONFIG_TAG.HI, 0, true, false);
            radarConfig.Add(CONFIG_TAG.SF, 0, true, false);
            // RS is the only entry here whose fourth argument is true, matching the write-back
            // note; the others pass false.
            radarConfig.Add(CONFIG_TAG.RS, 0, true, true); //require write back
            radarConfig.Add(CONFIG_TAG.ST, 0, true, false);
            radarConfig.Add(CONFIG_TAG.UN, 0, true, false);
            // Statistics mode is copied from the comm thread object once, at construction, so
            // capability checks that depend on it see the package mode chosen at startup.
            isStatsEn = radarobjthd.isStatsPkg;     //start in statistics package mode
        }

		/// <summary>
		/// Copy constructor; all state copying is left to the base class, since this class adds
		/// only the filter helper and constant flag fields.
		/// </summary>
		protected radar_doppler_generic(radar_doppler_generic copyOf)
			: base(copyOf)
		{ }

#region Raw Commands - Highspeed Range
		/// <summary>
		/// No additional SF filter modes beyond the fixed TargetFilters list are offered at this
		/// level; derived classes may override.
		/// </summary>
		public virtual bool isOtherSFfiltersSupported
		{
			get { return false; }
		}
#endregion

#region Raw Commands - Speed Filters
		/// <summary>
		/// Helper that encodes and decodes the filter-mode field of the SF word; it keeps no
		/// per-radar state apart from its bit position and mask.
		/// </summary>
		protected TargetFilters _sffilters = new TargetFilters();
		/// <summary>
		/// Returns a fresh copy of the selectable modes on each read, suitable for binding to a
		/// combo box.
		/// </summary>
		public TargetFilters.SFmode[] SFfilters
		{
			get { return _sffilters.FilterList; }
		}
		/// <summary>
		/// Maps the current SF word to one of the listed modes; reading throws if bits 13 to 15
		/// hold a value that is not in the list.
		/// </summary>
		public TargetFilters.SFmode SFfilter
		{
			get
			{
				short data = radarConfig["SF"].Data;
				return _sffilters.SFtoFilter(data);
			}
			set
			{
				// Only bits 13 to 15 of SF are replaced, so other SF bits such as the selectFast
				// bit 0 keep their values.
				radarConfig["SF"].Data = _sffilters.FilterToSFval(value, radarConfig["SF"].Data);
	        }
		}
#endregion

// =============================================================================

#region Cap Items
		public override bool isTgInfoStreamSupported
		{
			get
			{
				// Each capability check below tests one bit of captag against a mask and is true
				// only when that bit is set.
				if ((captag & (uint)capabitlityFlag.CAP_TGINFOSTREAM) == (uint)capabitlityFlag.CAP_TGINFOSTREAM) return true;
				return false;
			}
		}
        public bool isSplitTrigSupported
        {
            get
            {
                if ((captag & (uint)capabitlityFlag.CAP_SPLIT_TRIG) == (uint)capabitlityFlag.CAP_SPLIT_TRIG) return true;
                return false;
            }
        }
        public bool isPNL10SplitStrbSupported
        {
            get
            {
                if ((captag & (uint)capabitlityFlag.CAP_SPLIT_STRB) == (uint)capabitlityFlag.CAP_SPLIT_STRB) return true;
                return false;
            }
        }
        public bool isTrainFilterSupported
        {
            get
            {
                // Tested against the raw mask 0x100 rather than a named flag.
                if ((captag & 0x100) == 0x100) return true;
                return false;
            }
        }
        public bool isCountUpDisableSupported
        {
            get
            {
                if ((captag & (uint)capabitlityFlag.CAP_NOCOUNTUP) == (uint)capabitlityFlag.CAP_NOCOUNTUP) return true;
                return false;
            }
        }
        public bool isRS232BlinkDisableSupported
        {
            get
            {
                if ((captag & (uint)capabitlityFlag.CAP_RS_BLINK_DIS) == (uint)capabitlityFlag.CAP_RS_BLINK_DIS) return true;
                return false;
            }
        }
        /// <summary>
        /// Always false at this level; a derived class must override both this and biDirectional to
        /// offer the feature.
        /// </summary>
        public virtual bool isBiDirectionalSupported
        {
            get { return false; }
        }
		public virtual bool isGroundSpeedSupported
		{
			get
			{
				// Same bit test as the others, but written as a direct boolean and virtual so a
				// subclass can narrow it further.
				return (captag & (uint)capabitlityFlag.CAP_GNDSPEED) == (uint)capabitlityFlag.CAP_GNDSPEED;
			}
		}
#endregion
#region Config Items

        /// <summary>
        /// Each virtual option from here on reads as off or zero and throws Exception_Radar_Setup
        /// when assigned, so a UI must check the matching support flag before writing, unless the
        /// concrete radar overrides the property.
        /// </summary>
        public virtual bool isSplitTrigEn
        {
            get { return false; }
            set { throw new Exception_Radar_Setup("Cannot enable split trigger as it was not handled by derived radar class. support@vendor.example with this screen shot."); }
        }

        public virtual bool isPNL10SplitStrbEn
        {
            get { return false; }
            set { throw new Exception_Radar_Setup("Cannot enable split strobe as it was not handled by derived radar class. support@vendor.example with this screen shot."); }
        }

        public virtual bool countupDisable
        {
            get { return false; }
            set { throw new Exception_Radar_Setup("Cannot disable countup as it was not handled by derived radar class. support@vendor.example with this screen shot."); }
        }

        public virtual bool rs232BlinkDisable
        {
            get { return false; }
            set { throw new Exception_Radar_Setup("Cannot disable RS232 blink as it was not handled by derived radar class. support@vendor.example with this screen shot."); }
        }

        public virtual bool biDirectional
        {
            get { return false; }
            set { throw new Exception_Radar_Setup("Cannot disable RS232 blink as it was not handled by derived radar class. support@vendor.example with this screen shot."); }
        }

        public virtual bool isRangeBoostEnabled
        {
            get { return false; }
            set { throw new Exception_Radar_Setup("Cannot disable range boost as it was not handled by derived radar class. support@vendor.example with this screen shot."); }
        }
        
        /// <summary>
        /// Returns -1 rather than 0 when not overridden, so callers can tell that no mode is
        /// available.
        /// </summary>
        public virtual int GroundSpeedTrackingFiltertingMode
        {
            get { return -1; }
            set { throw new Exception_Radar_Setup("Cannot set Ground Speed Tracking Filtering Mode as it was not handled by derived radar class. support@vendor.example with this screen shot."); }
        }
        
        public virtual bool GroundSpeedStrictCorrectionFilter
        {
            get { return false; }
            set { throw new Exception_Radar_Setup("Cannot set Ground Speed Strict Correction Filter as it is not handled by derived radar class. support@vendor.example with this screen shot."); }
        }

        public virtual int trigOp1BlinkState
        {
            get { return 0; }
            set { throw new Exception_Radar_Setup("Cannot set blink trigger as it was not handled by derived radar class. support@vendor.example with this screen shot."); }
        }

        public virtual int trigOp2BlinkState
        {
            get { return 0; }
            set { throw new Exception_Radar_Setup("Cannot set blink trigger as it was not handled by derived radar class. support@vendor.example with this screen shot."); }
        }

        public virtual int trigOp1Mode
        {
            get { return 0; }
            set { throw new Exception_Radar_Setup("Cannot set trigger mode as it was not handled by derived radar class. support@vendor.example with this screen shot."); }
        }
        public virtual int trigOp1Dir
        {
            get { return 0; }
            set { throw new Exception_Radar_Setup("Cannot set trigger direction as it was not handled by derived radar class. support@vendor.example with this screen shot."); }
        }

        public virtual int trigOp2Mode
        {
            get { return 0; }
            set { throw new Exception_Radar_Setup("Cannot set trigger mode as it was not handled by derived radar class. support@vendor.example with this screen shot."); }
        }
        public virtual int trigOp2Dir
        {
            get { return 0; }
            set { throw new Exception_Radar_Setup("Cannot set trigger direction as it was not handled by derived radar class. support@vendor.example with this screen shot."); }
        }

        /// <summary>
        /// Bit masks within the MO config word. MO is not registered here, so every accessor that
        /// uses these masks first checks radarConfig.isExist(CONFIG_TAG.MO).
        /// </summary>
        protected int MO_SI3_FLAG = 0x01;
        protected int MO_CONSOLE0_FLAG = 0x02;
        protected int MO_CONSOLE1_FLAG = 0x04;
        protected int MO_STROBESP_FLAG = 0x08;
        protected int MO_STROBEHI_FLAG = 0x10;
        protected int MO_FASTUPDATE_FLAG = 0x20;
        protected int MO_SIOFLUSH_FLAG = 0x40;
        protected int MO_ROTSWITCH_FLAG = 0x80;
        protected int MO_RFCW_FLAG = 0x100;
        protected int MO_RFOFF_FLAG = 0x200;
        protected int MO_SLOWFLT_FLAG = 0x400;
        protected int MO_DIR_FLAG = 0x1000;

        /// <summary>
        /// Capability bits reported by the radar in captag; the public constants let other classes
        /// test them directly.
        /// </summary>
        public const int CAP_MULTIPAGE = 0x01;
        public const int CAP_EXUNITS = 0x02;
        public const int CAP_V12TEMP = 0x04;
        public const int CAP_BIST = 0x08;
        public const int CAP_HRHIST = 0x10;
        public const int CAP_FORK = 0x20;
        public const int CAP_BL_UP = 0x40;
        public const int CAP_SLOWFLT = 0x80;
        public const int CAP_EVENTLOG = 0x100;

        public const int CAP_NOCOUNTUP = 0x200;
        public const int CAP_SETBOOTPAR = 0x400;
        public const int CAP_RAINFLT = 0x800;
        public const int CAP_HIRES_STATS = 0x1000;
        public const int CAP_SPLIT_TRIG = 0x2000;
        public const int CAP_BIDIR_FILTER = 0x4000;
        public const int CAP_SPLIT_STRB = 0x10000;
        public const int CAP_TGINFOSTREAM = 0x20000;
        public const int CAP_PKSTREAM = 0x40000;
        public const int CAP_RS_BLINK_DIS = 0x400000;
        public const int CAP_FFTSTREAM = 0x40000000;
        /// <summary>
        /// Declared uint because 0x80000000 does not fit in a signed int.
        /// </summary>
        public const uint CAP_GNDSPEED = 0x80000000;

        /// <summary>
        /// Rain filtering counts as supported only when the capability bit is set and the radar is
        /// in statistics mode; either one missing gives false.
        /// </summary>
        public bool isRainFltSupported
        {
            get { if ((captag & CAP_RAINFLT) == CAP_RAINFLT) { if (this.isStatsEnabled) return true; return false; } return false; }
        }

        public virtual bool rainFilterEn
        {
            get { return false; }
            set { throw new Exception_Radar_Setup("Cannot set rain filter as it was not handled by derived radar class. support@vendor.example with this screen shot."); }
        }

		/// <summary>
		/// Bit mask within the MD config word, which this class never registers itself.
		/// </summary>
		int MD_HRSTATS_FLAG = 0x0010;
        public bool isHiResStatsSupported
        {
            get { if ((captag & CAP_HIRES_STATS) == CAP_HIRES_STATS) { if (this.isStatsEnabled) return true; return false; } return false; }
        }

        /// <summary>
        /// Reads as true only when MD exists, high-resolution stats are supported and the flag bit
        /// is set; every other case reads false.
        /// </summary>
        public bool hiResStatsEn
        {
            get
            {
                if (radarConfig.isExist(CONFIG_TAG.MD) == true && this.isHiResStatsSupported == true && ((radarConfig["MD"].Data & MD_HRSTATS_FLAG) == MD_HRSTATS_FLAG))
                {
                    return true;
                }
                return false;
            }
            set
            {
                // When MD is absent or the feature unsupported, the assignment is silently dropped
                // rather than throwing.
                if (radarConfig.isExist(CONFIG_TAG.MD) == true && this.isHiResStatsSupported == true)
                {
                    if (value == true)
                        radarConfig["MD"].Data = (short)(radarConfig["MD"].Data | MD_HRSTATS_FLAG);
                    else
                        radarConfig["MD"].Data = (short)(radarConfig["MD"].Data & ~MD_HRSTATS_FLAG);
                }
            }
        }
		public bool isTempVoltageReadingSupported
		{
			get { if ((captag & CAP_V12TEMP) == CAP_V12TEMP) return true; return false; }
		}

        /// <summary>
        /// Primary console enable, stored as MO bit 0x02. Writes are ignored without MO, while
        /// reads then return true.
        /// </summary>
        public bool priConsoleEn
        {
            get
            {
                if (radarConfig.isExist(CONFIG_TAG.MO))
                {
                    if ((radarConfig["MO"].Data & MO_CONSOLE0_FLAG) == MO_CONSOLE0_FLAG)
                        return true;
                    return false;
                }
                return true;//if not present in config, console is always on
            }
            set
            {
                if (radarConfig.isExist(CONFIG_TAG.MO))
                {
                    if (value == true)
                        radarConfig["MO"].Data = (short)(radarConfig["MO"].Data | MO_CONSOLE0_FLAG);
                    else
                        radarConfig["MO"].Data = (short)(radarConfig["MO"].Data & ~MO_CONSOLE0_FLAG);
                }
            }
        }
        /// <summary>
        /// Fast update needs both support from the derived radar and an MO word; reads give false
        /// and writes are ignored otherwise.
        /// </summary>
        public bool updateRateFast
        {
            get { if (isFastOutputSupported && radarConfig.isExist(CONFIG_TAG.MO) && ((radarConfig["MO"].Data & MO_FASTUPDATE_FLAG) == MO_FASTUPDATE_FLAG)) return true; return false; }
            set
            {
                if (isFastOutputSupported)
                {
                    if (value == true)
                    {
                        if (radarConfig.isExist(CONFIG_TAG.MO))
                            radarConfig["MO"].Data = (short)(radarConfig["MO"].Data | MO_FASTUPDATE_FLAG);
                    }
                    else
                    {
                        if (radarConfig.isExist(CONFIG_TAG.MO))
                            radarConfig["MO"].Data = (short)(radarConfig["MO"].Data & ~MO_FASTUPDATE_FLAG);
                    }
                }
            }
        }
        /// <summary>
        /// Number of output decimal places in bits 8 and 9 of UN; for example UN = 0x0205 gives
        /// (0x0205 &amp; 0x300) &gt;&gt; 8 = 2. Reads give 0 without extended unit support.
        /// </summary>
        public int numOutputDecimalPts
        {
            get
            {
                if (isExtendedUnitsSupported == true)
                    return (radarConfig["UN"].Data & 0x300) >> 8;
                return 0;
            }
            set
            {
                if (isExtendedUnitsSupported == true)
                {
                    // Values above 3 are clamped to 3, the largest value the two-bit field can
                    // hold.
                    if (value > 3)
                        value = 3;
                    short val = radarConfig["UN"].Data;
                    // Clears bits 8 and 9 before OR-ing in the new count, so setting 1 over an old
                    // 3 yields 1 instead of 3.
                    val &= ~(short)0x0300;
                    val |= (short)(value << 8);
                    radarConfig["UN"].Data = val;
                }
            }
        }

        /// <summary>
        /// Train mode is stored as filter code 5 in bits 13 to 15 of SF; the get and set go through
        /// TargetFilters.
        /// </summary>
        public bool modeTrain
        {
            get
            {
                short data = radarConfig["SF"].Data;
                return _sffilters.IsModeTrain(data);
            }
            set
            {
                short data = radarConfig["SF"].Data;
                radarConfig["SF"].Data = _sffilters.SetTrainMode(value, data);
            }
        }

        /// <summary>
        /// Slow filter flag, MO bit 0x400; only effective when the derived radar reports slow
        /// filter support and MO exists.
        /// </summary>
        public bool slowFltEn
        {
            get
            {
                if (isSlowFltSupported && radarConfig.isExist(CONFIG_TAG.MO) && ((radarConfig["MO"].Data & MO_SLOWFLT_FLAG) == MO_SLOWFLT_FLAG))
                    return true;
                return false;
            }
            set
            {
                if (isSlowFltSupported && radarConfig.isExist(CONFIG_TAG.MO))
                {
                    if (value == true)
                        radarConfig["MO"].Data = (short)(radarConfig["MO"].Data | MO_SLOWFLT_FLAG);
                    else
                        radarConfig["MO"].Data = (short)(radarConfig["MO"].Data & ~MO_SLOWFLT_FLAG);
                }
            }
        }

        /// <summary>
        /// Bit 0 of SF, read and written without an isExist check because the constructor always
        /// registers SF.
        /// </summary>
        public bool selectFast
        {
            get { if ((radarConfig["SF"].Data & (short)0x0001) == 0x0001) return true; return false; }
            set
            {
                if (value == true)
                {
                    // Only bit 0 changes; the filter-mode field in the upper bits is left as it
                    // was.
                    radarConfig["SF"].Data |= (short)0x0001;
                }
                else
                {
                    radarConfig["SF"].Data &= (short)~0x0001;
                }
            }
        }
		/// <summary>
		/// Outgoing detection direction, MO bit 0x1000; requires the derived radar's direction
		/// support and an MO word, otherwise reads false and ignores writes.
		/// </summary>
		public bool detDirOutgoing
		{
			get 
			{
				if(isDetDirectionSupported && radarConfig.isExist(CONFIG_TAG.MO) && ((radarConfig["MO"].Data & MO_DIR_FLAG) == MO_DIR_FLAG))
					return true;
				return false;
			}
			set
			{
				if (isDetDirectionSupported && radarConfig.isExist(CONFIG_TAG.MO))
				{
					if (value == true)
						radarConfig["MO"].Data = (short)(radarConfig["MO"].Data | MO_DIR_FLAG);
					else
						radarConfig["MO"].Data = (short)(radarConfig["MO"].Data & ~MO_DIR_FLAG);
				}
			}
		}
        #endregion
        #region TargetFilters

        /// <summary>
        /// Encodes the application filter mode as a three-bit field starting at bit 13 of the SF
        /// word.
        /// </summary>
        public class TargetFilters
        {
            /// <summary>
            /// The field spans bits 13, 14 and 15 because the mask 7 is shifted left by 13.
            /// </summary>
            protected short APP_FILTER_START_BIT = 13;
            protected short APP_FILTER_MASK = 7;     //0x07<<13 -> SF1(bit14)/SF0(bit13)

            /// <summary>
            /// Internal structure for defining an SF type
            /// </summary>
            public struct SFmode
            {
                /// <summary>
                /// Pairs a filter code with the text shown for it; ToString returns that text so a
                /// combo box displays it.
                /// </summary>
                public SFmode(SFFiltersEnum flt, string name)
                {
                    this.flt = flt;
                    this.name = name;
                }
                public override string ToString()
                {
                    return name;
                }
                public SFFiltersEnum type
                {
                    get { return flt; }
                }
                private readonly SFFiltersEnum flt;
                private readonly string name;
            }
            
            /// <summary>
            /// Internal structure for the special filter bit assignments
            /// </summary>
            public enum SFFiltersEnum
            {
                TRAILER     = 0,
                RESERVED1   = 1,
                RESERVED2   = 2,
                RESERVED3   = 3,
                DEMO        = 4,
                TRAIN       = 5,
                BIDIR       = 6,
                RESERVED5   = 7,
            };

            /// <summary>
            /// The only selectable modes are TRAILER, TRAIN and DEMO, in this display order; the
            /// list is read-only and shared by all instances.
            /// </summary>
            private static readonly System.Collections.Generic.IList<SFmode> filters = new ReadOnlyCollection<SFmode>(new[] {
				new SFmode(SFFiltersEnum.TRAILER,   CodeStrings.HARD_FreeFlowingTraffic),
				new SFmode(SFFiltersEnum.TRAIN,     CodeStrings.HARD_IndividualTargets),
				new SFmode(SFFiltersEnum.DEMO,      CodeStrings.HARD_Demo) });

            /// <summary>
            /// Filter list provider for combo box
            /// </summary>
            public SFmode[] FilterList
            {
                // Copies into a new array so callers cannot change the shared static list through
                // the returned value.
                get
                {
                    SFmode[] tmp = new SFmode[filters.Count];
                    filters.CopyTo(tmp, 0);
                    return tmp;
                }
            }

            /// <summary>
            /// Get the combobox selection of the speed filter or default trailer mode
            /// </summary>
            /// <param name="sfval">SF specialized field of SF config</param>
            public SFmode SFtoFilter(short sfval)
            {
                // Decodes (sfval >> 13) & 7; for example sfval 0xA001 gives 5, which selects
                // TRAIN. The shift on a negative short is arithmetic, but the mask removes the
                // extended sign bits.
                try
                {
                    SFFiltersEnum look = (SFFiltersEnum)((sfval >> APP_FILTER_START_BIT) & APP_FILTER_MASK);
                    foreach (SFmode fil in filters)
                        if (fil.type == look)
                            return fil;
                    // Codes 1, 2, 3, 6 and 7 have no entry in the list and end here.
                    throw new Exception(CodeStrings.HARD_SFtoFilterException + " " + sfval);
                }
                catch
                {
                    // Any exception inside the try, including the one just thrown, is replaced by
                    // a new one with the same message and the raw SF value.
                    throw new Exception(CodeStrings.HARD_SFtoFilterException + " " + sfval);
                }
            }
            /// <summary>
            /// Convert from an SF filter type into a number to be added to the basic SF number
            /// </summary>
            public short FilterToSFval(SFmode flt, short currentSFval)
            {
				// Clears bits 13 to 15 and inserts the new code; for example current 0x0001 with
				// DEMO (4) gives 0x0001 | 0x8000, stored as the negative short 0x8001.
				return (short)((currentSFval & ~(APP_FILTER_MASK << APP_FILTER_START_BIT)) | ((int)flt.type << APP_FILTER_START_BIT));
			}

            /// <summary>
            /// Determine if the special filter is currently enabled
            /// </summary>
            /// <param name="sfval">The whole config field</param>
            /// <returns>True if the filter is enabled. False otherwise.</returns>
            public bool IsModeDemo(short sfval)
            {
                // True only when the whole three-bit field equals 4, the DEMO code.
                return ((sfval >> APP_FILTER_START_BIT) & APP_FILTER_MASK) == 4;
            }

            /// <summary>
            /// Set/clear demo mode, sets bits regardless of current val
            /// </summary>
            public short SetDemoMode(bool enabledemo, short val)
            {
                // ORs or clears the pattern 4 << 13, touching bit 15 only; bits 13 and 14 keep
                // whatever they held.
                if (enabledemo)
					return (short)(val | (4 << APP_FILTER_START_BIT));
                else
                    return (short)(val & ~((short)(4 << APP_FILTER_START_BIT)));
            }

            /// <summary>
            /// Determine if the single target is currently enabled
            /// </summary>
            /// <param name="sfval">The whole config field</param>
            /// <returns>True if mode is train. False otherwise.</returns>
            public bool IsModeTrain(short sfval)
            {
                return ((sfval >> APP_FILTER_START_BIT) & APP_FILTER_MASK) == 5;
            }

            /// <summary>
            /// Set train mode, sets bits regardless of current val
            /// </summary>
            public short SetTrainMode(bool enabletrain, short val)
            {
                // 5 << 13 covers bits 13 and 15, so enabling sets both and disabling clears both,
                // leaving bit 14 unchanged.
                if (enabletrain)
					return (short)(val | (5 << APP_FILTER_START_BIT));
                else
					return (short)(val & ~((short)(5 << APP_FILTER_START_BIT)));
            }

        }
		#endregion
	}
}
