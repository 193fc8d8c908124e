/*
 * Models a DR600 Doppler radar's configuration as typed properties over the shared radarConfig
 * register table inherited from radar_doppler_generic. The constructor registers the register
 * entries it needs and parses the CAPEX0 capability token into CAPEX0_TAG. Capability getters then
 * combine that tag, the captag bits and the firmware number radarver to decide which features
 * exist. Most feature properties read or flip single bits or multi-bit fields in the MO, MD, IO,
 * TR and SF registers, using the masks and shifts declared at the top of the class. Many setters
 * do nothing when the register is absent or the feature is unsupported. All state lives in
 * radarConfig, so a write through one property shows up in every property sharing that register;
 * for example, rs232AlwaysOn and rs232CableDet both read the MD_TXON_FLAG bit.
 */
using System;

namespace BelsaRio.Models.Comm
{
    public class radar_dr600 : radar_doppler_generic, radar_interface
    {
        /// <summary>
        /// Supported serial rates, returned unchanged by getSupportedBaudRateList. Each row pairs a
        /// baud rate with a second number, which is 0 for every rate except 57600, which carries
        /// 113.
        /// </summary>
        protected int[,] baudrates = { { 1200, 0 }, { 2400, 0 }, { 9600, 0 }, { 19200, 0 }, { 57600, 113 }, { 115200, 0 } };

        // MO config values
        private int MO_AVGSP_FLAG = 0x0800; /// @brief enables true average speed calculation
        private int MO_OUTDIR_FLAG = 0x1000; /// @brief enables detection in outbound direction
        protected int TUNEFORK_FLAG = 0x2000; /// @brief enables tuning fork mode
        private int MO_MAXBAT_FLAG = 0x4000; /// @brief enables maximum battery optimization (vs minimum power down  time).
        protected int MO_RAINFLT_FLAG = 0x8000; /// @brief enables filter to reduce the number of false detects from rain.
        /// <summary>
        /// MO_OFFSET_MASK selects bits 5 and 6 of MO, the two-bit frequency offset field that
        /// FrequencyOffsetMode reads and writes after shifting by MO_OFFSET_SHIFT. For example, MO
        /// = 0x0045 gives (0x45 &amp; 0x60) &gt;&gt; 5 = 2.
        /// </summary>
        private int MO_OFFSET_MASK = 0x60;
        private int MO_OFFSET_SHIFT = 5;

        /// <summary>
        /// Field values returned and accepted by FrequencyOffsetMode. The two-bit field also admits
        /// 3, which has no named constant here.
        /// </summary>
        public const int MO_OFFSET_A = 0;
        public const int MO_OFFSET_B = 1;
        public const int MO_OFFSET_C = 2;
        
        // MD config values
        private int MD_UVL_FLAG = 0x0001; /// @brief low V support.
        private int MD_AVGSP_FLAG = 0x0002; /// @brief true avg speed.
        private int MD_TXON_FLAG = 0x0004;
        private int MD_NOCOUNTUP_FLAG = 0x0008; /// @brief turns off count up algorithm. just uses strobe above (defaulting to SH value if that is to low).
        private int MD_HRSTATS_FLAG = 0x0010; /// @brief high resolution stats
        private int MD_SPLIT_TRIG_FLAG = 0x20; /// @brief split  trigger  by strobe level
        private int MD_RANGE_BOOST_FLAG = 0x0040; /// @brief boost receiver gain by setting input r to 25 ohm    
        private int MD_RS_BLINK_DISABLE_FLAG = 0x0080; /// @brief disable blinking the trigger on rs232 console traffic
        private int MD_BIDIR_FLAG = 0x0100; /// @brief enables bidirectional
        /// <summary>
        /// isAuxRs232Enabled tests and toggles this value as bit 0x0200 of MD.
        /// </summary>
        private int DOPPLER_AUXSER_FLAG = 0x0200; /// fc2130 - uses same bit as MD_BIDIR_FLAG, enables auxiliary serial port
        private int MD_DOPPLER_GSSTRICT_FLAG = 0x2000; /// fc2130 - sets stricter ground speed value when no track signals are present (vs ground speed as the speed output)

        /// <summary>
        /// Three-bit field at bits 13 to 15 of SF, read and written by
        /// GroundSpeedTrackingFiltertingMode with a shift of 13.
        /// </summary>
        private ushort SF_DOPPLER_GSMODE = 0xE000; /// fc2130 speedfilter array use this 3bit position as a override of the noderf, fw_gs, and def_gs filtering modes when no track signals are present.

        private short OP_CONSOLESPI_FLAG = 0x0001;

        // IO config values.
        private short IO_PWM_ENABLE = 0x1;
        /// <summary>
        /// Per-trigger bits inside each trigger byte: bit 0 enables PWM and bit 1 selects
        /// active-high. Trigger 1 uses the low byte of IO (IO_1_SHIFT 0) and trigger 2 the high
        /// byte (IO_2_SHIFT 8).
        /// </summary>
        private short IO_ACTIVE_HIGH = 0x2;
        /// <summary>
        /// IO_BLINK_EN is 12, binary 1100, so it covers bits 2 and 3 of each trigger byte. Shifted
        /// right by IO_BLINK_SHIFT it yields a blink state from 0 to 3.
        /// </summary>
        private short IO_BLINK_EN = 12;
        private short IO_BLINK_SHIFT = 2;

        //radar 1 trigger
        private short IO_1_SHIFT = 0;

        //radar 2 trigger
        private short IO_2_SHIFT = 8;

        //
        // TR Trigger Config Values 
        //
        private short TR_MODE_MASK = 0x3F;
        /// <summary>
        /// In each trigger byte of TR, bits 0 to 5 hold the trigger mode and bits 6 and 7 the
        /// direction. Trigger 1 sits in the low byte and trigger 2 in the high byte, via TR_1_SHIFT
        /// and TR_2_SHIFT.
        /// </summary>
        private short TR_DIR_MASK = 0xC0;

        // mode values 
        private short TR_MODE_SHIFT = 0;
        private short TR_DIR_SHIFT = 6;

        //radar 1 trigger (config in IO here)
        private short TR_1_SHIFT = 0;

        //radar 2 trigger
        private short TR_2_SHIFT = 8;
        
        //statistics that are sent out the CONSOLE RS232 porvided a valid command is issued and read-back is enabled.
        private ushort SM_TGINFOSTREAM = 0x0010; //connected subscription/stream to 'OUTTGINFO()' which reports target object information. 

        /// <summary>
        /// Passed to the base class through mask_sm_peakstream, as SM_FFTSTREAM is through
        /// mask_sm_fftstream.
        /// </summary>
        private ushort SM_PKSTREAM = 0x0020;

        private ushort SM_MODEM_ECHO = 0x0080; //can be set to enable command echo when an internal modem is present. for use in OTA upgrades.
        
        private ushort SM_FFTSTREAM = 0x0100; //fc2130 emits raw vfft

        private ushort SF_GROUND_SPEED_FILTER = 0xE000; // fc2130

        /// <summary>
        /// Registers the HT, IO, MO, an, RS and RA entries with radarConfig, then reads the CAPEX0
        /// token from the connection object. CY and the masked MO entry are added only when the
        /// token leaves a non-empty hex string. Both capability checks test CAPEX0_TAG, so the tag
        /// must be parsed before they run.
        /// </summary>
        public radar_dr600(IRadarCommClassThd radarobjthd) : base(radarobjthd)
        {
            radarConfig.Add("HT", 0, true, false); //EnableMicrowave/disableMicrowave, or call it rotary switch
            radarConfig.Add("IO", 0, true, false);
            radarConfig.Add("MO", 0, true, false);
            radarConfig.Add("an", 0, false, false);
            radarConfig.Add("RS", 0, true, true);
            radarConfig.Add("RA", 0, true, true);

            string tag = radarobjthd.getTokenVal("CAPEX0");

            // TrimStart strips any run of leading '0', 'X' and 'x' characters, not only a 0x
            // prefix. So "0x1C" becomes "1C" and parses as 28. "0x0" or "000" become empty, so
            // parsing is skipped and CAPEX0_TAG stays 0.
            tag = tag.TrimStart('0', 'X', 'x');
            
            if (!String.IsNullOrEmpty(tag))
            {
                // AllowHexSpecifier accepts bare hex digits but not a 0x prefix, which is why the
                // prefix is trimmed above. Non-hex characters make ulong.Parse throw
                // FormatException out of the constructor. A tag of "6" sets both bit 2
                // (CAPEX0_CYCFG) and bit 4 (CAPEX0_FREQOFF), the bits tested by the two capability
                // getters.
                CAPEX0_TAG = ulong.Parse(tag, System.Globalization.NumberStyles.AllowHexSpecifier);
                if (this.isFastOutputSupported)
                    radarConfig.Add("CY", 0, true, true);
                // Registers MO again, this time passing MO_OFFSET_MASK as the bitmask argument;
                // that mask is the field FrequencyOffsetMode works on.
                if (this.isFrequencyOffsetSupported)
                    radarConfig.Add("MO", 0, true, false, /*bitmask*/MO_OFFSET_MASK);
            }

        }

        /// <summary>
        /// Copy constructor. Base state is copied in the base class; CAPEX0_TAG is copied here.
        /// </summary>
        public radar_dr600(radar_dr600 copyOf) : base(copyOf)
        {
            CAPEX0_TAG = copyOf.CAPEX0_TAG;
        }

        protected override int[,] getSupportedBaudRateList() { return baudrates; }

        /// <summary>
        /// On a DR600 returns 206 for UN_MPH, 331 for UN_KPH, 93 for UN_MPS and 303 for UN_FPS. Any
        /// other units value falls through to 206. Any other radarType throws, with a localized
        /// message formatted with the type.
        /// </summary>
        public int maxspd
        {
            get
            {
                if (radarType == radarTypeEnum.DR600)
                {
                    if (radarunits.UN_MPH == units)
                        return 206;
                    else if (units == radarunits.UN_KPH)
                        return 331;
                    else if (units == radarunits.UN_MPS)
                        return 93;
                    else if (units == radarunits.UN_FPS)
                        return 303;
                }
                else
                {
                    throw new Exception(String.Format(BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_SS400Error, radarType));
                }
                return 206;
            }

        }

        /// <summary>
        /// radarver % 10000 keeps the low four digits of the firmware number, so 20113 and 113 both
        /// pass the 113 threshold while 112 does not. When isUART7Bits reports the RS value as
        /// 7-bit, binary mode is ruled out before the version is checked.
        /// </summary>
        public override bool consoleModeBinarySupported
        {
            get
            {
                if (isUART7Bits(radarConfig["RS"].Data))
                    return false;

                if ((radarver % 10000) >= 113)
                    return true;
                else
                    return false;
            }
        }

        public override bool consoleModeLeadingPlusWithCRSupported { get { return true; } }
        /// <summary>
        /// Same rule as consoleModeBinarySupported: false on a 7-bit RS setting, otherwise true
        /// from low firmware digits 113 on.
        /// </summary>
        public override bool consoleModeLeadingPlusWithCRLFSupported
        {
            get
            {
                if (isUART7Bits(radarConfig["RS"].Data))
                    return false;

                if ((radarver % 10000) >= 113)
                    return true;
                else
                    return false;
            }
        }
        
        public override bool rainFilterEn
        {
            get
            {
                // True only when MO exists, the base class reports rain filtering supported, and
                // bit 0x8000 is set. MO.Data is a short, so this flag is its sign bit: a Data of
                // -32768 widens to int 0xFFFF8000, and masking with 0x8000 still gives 0x8000.
                if (radarConfig.isExist("MO") && isRainFltSupported && (radarConfig["MO"].Data & MO_RAINFLT_FLAG) == MO_RAINFLT_FLAG)
                    return true;
                else
                    return false;
            }
            // Unlike the getter, the setter does not consult isRainFltSupported. Casting 0x8000 to
            // short at run time wraps to -32768, so the OR sets the sign bit of Data and the AND
            // with its complement clears it.
            set
            {
                if (radarConfig.isExist("MO"))
                {
                    if (value == true)
                        radarConfig["MO"].Data |= (short)MO_RAINFLT_FLAG;
                    else
                        radarConfig["MO"].Data &= (short)~((short)MO_RAINFLT_FLAG);
                }
            }
        }

        public override bool consoleModeLeading_S_WithCRLFSupported
        {
            get
            {
                if (isUART7Bits(radarConfig["RS"].Data))
                    return false;

                // Needs low firmware digits of at least 426, after the same 7-bit RS check; 20426
                // reduces to 426 and passes both tests.
                if ((radarver % 10000) >= 426 || radarver == 20426)
                    return true;
                else
                    return false;
            }
        }


        /// <summary>
        /// These five version gates (demo mode, strobe above HI, speed high, battery optimized and
        /// strobe) compare the whole radarver, without the % 10000 used elsewhere in this class.
        /// So, for example, any radarver of 117 or more enables demo mode.
        /// </summary>
        public bool supportsDemoMode
        {
            get
            {
                if (radarver >= 117) return true;
                else return false;
            }
        }
        public bool supportsStrobeAboveHI
        {
            get
            {
                if (radarver >= 125) return true;
                else return false;
            }
        }
        public bool supportsSpeedHigh
        {
            get
            {
                if (radarver >= 124) return true;
                else return false;
            }
        }
        public bool supportsBatteryOptimized
        {
            get
            {
                if (radarver >= 116) return true;
                else return false;
            }
        }
        public bool supportsStrobe
        {
            get
            {
                if (radarver >= 116) return true;
                else return false;
            }
        }
        public bool isPNL10Enabled
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Gates rs232AlwaysOn and rs232CableDet. Below low digits 133 those properties return
        /// fixed values and their setters do nothing.
        /// </summary>
        public bool isRS232PwrConfigurable
        {
            get
            {
                if ((radarver % 10000) >= 133)
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// Reads MO without an isExist check, as do the other unguarded MO accessors below. They
        /// rely on the MO entry the constructor registers.
        /// </summary>
        public bool isBatteryOptimized
        {
            get
            {
                if ((radarConfig["MO"].Data & MO_MAXBAT_FLAG) == MO_MAXBAT_FLAG) return true; else return false;
            }
        }
        /// <summary>
        /// Write-only read-modify-write of MO that sets or clears only MO_MAXBAT_FLAG (0x4000) and
        /// keeps every other bit; setRotaryEnabled, setStrobeAboveSP and setStrobeAboveHI follow
        /// the same pattern with their own flags.
        /// </summary>
        public bool setBatteryOptimized
        {
            set
            {
                short data = radarConfig["MO"].Data;
                if (value)
                {
                    radarConfig["MO"].Data = (short)(MO_MAXBAT_FLAG | data);
                }
                else
                {
                    radarConfig["MO"].Data = (short)(~((short)MO_MAXBAT_FLAG) & data);
                }
            }
        }

        public bool isStrobeAboveHI
        {
            get
            {
                if ((radarConfig["MO"].Data & MO_STROBEHI_FLAG) == MO_STROBEHI_FLAG) return true; else return false;
            }
        }
        public bool isStrobeAboveSP
        {
            get
            {
                if ((radarConfig["MO"].Data & MO_STROBESP_FLAG) == MO_STROBESP_FLAG) return true; else return false;
            }
        }
        /// <summary>
        /// Demo mode lives in the SF register and is decoded by _sffilters rather than by a mask in
        /// this class. setDemoMode writes it back through the same helper.
        /// </summary>
        public bool isModeDemo
        {
            get
            {
                short sffilters = radarConfig["SF"].Data;
                return _sffilters.IsModeDemo(sffilters);
            }
        }
        /// <summary>
        /// Reads false whatever setRotaryEnabled has written to MO_ROTSWITCH_FLAG.
        /// </summary>
        public bool isRotaryEnabled
        {
            get
            {
                return false;
            }
        }
        public bool setRotaryEnabled
        {
            set
            {
                short data = radarConfig["MO"].Data;
                if (value)
                {
                    radarConfig["MO"].Data = (short)(MO_ROTSWITCH_FLAG | data);
                }
                else
                {
                    radarConfig["MO"].Data = (short)(~((short)MO_ROTSWITCH_FLAG) & data);
                }
            }
        }

        public bool setStrobeAboveSP
        {
            set
            {
                short data = radarConfig["MO"].Data;
                if (value)
                {
                    radarConfig["MO"].Data = (short)(MO_STROBESP_FLAG | data);
                }
                else
                {
                    radarConfig["MO"].Data = (short)(~((short)MO_STROBESP_FLAG) & data);
                }
            }
        }
        public bool setStrobeAboveHI
        {
            set
            {
                short data = radarConfig["MO"].Data;
                if (value)
                {
                    radarConfig["MO"].Data = (short)(MO_STROBEHI_FLAG | data);
                }
                else
                {
                    radarConfig["MO"].Data = (short)(~((short)MO_STROBEHI_FLAG) & data);
                }
            }
        }

        public bool setDemoMode
        {
            set
            {
                short demo = radarConfig["SF"].Data;
                radarConfig["SF"].Data = _sffilters.SetDemoMode(value, demo);
            }
        }
        /// <summary>
        /// isPNL10Enabled returns false in this class, so reads and writes go to HI, and
        /// isTriggerOutputsConfigurable returns true.
        /// </summary>
        public short upperCutoffSpeed_SH_or_HI
        {
            get
            {
                if (isPNL10Enabled)
                    return radarConfig["SH"].Data;
                else
                    return radarConfig["HI"].Data;
            }
            set
            {
                if (isPNL10Enabled)
                    radarConfig["SH"].Data = value;
                else
                    radarConfig["HI"].Data = value;
            }
        }
        public bool isTriggerOutputsConfigurable
        {
            get
            {
                if (isPNL10Enabled)
                    return false;

                return true;
            }
        }
        /// <summary>
        /// Capability bits in captag decide these features: 0x0100 other SF filters, 0x00040000
        /// peak stream, 0x40000000 FFT stream, 0x0080 slow filters, 32 tuning fork, 2 extended
        /// units, and 0x0010 (together with isStatsEn) true average speed.
        /// </summary>
        public override bool isOtherSFfiltersSupported
        {
            get
            {
                if ((captag & 0x0100) == 0x0100) return true; else return false;
            }
        }
        public override bool isPeakStreamSupported
        {
            get
            {
                bool ret = false;
                if ((captag & 0x00040000) == 0x00040000)
                    ret = true;

                return ret;
            }
        }

        public override bool isFFTStreamSupported
        {
            get
            {
                bool ret = false;

                if ((captag & 0x40000000) == 0x40000000)
                    ret = true;
                
                return ret;
            }
        }

        /// <summary>
        /// Tells the base class which SM bit subscribes to the peak stream (0x0020) and, below,
        /// which bit subscribes to the FFT stream (0x0100).
        /// </summary>
        public override ushort mask_sm_peakstream { get { return SM_PKSTREAM; } }

        public override ushort mask_sm_fftstream { get { return SM_FFTSTREAM; } }


        public override bool isSlowFltSupported
        {
            get
            {
                if ((captag & 0x0080) == 0x0080) return true; else return false; //0x80 is the other slow filters flag
            }
        }

        public override bool isDetDirectionSupported
        {
            get { return true; }
        }
        public override bool isTuningForkModeSupported
        {
            get
            {
                if ((captag & 32) == 32)
                    return true;
                else
                    return false;
            }
        }
        public override bool isExtendedUnitsSupported
        {
            get
            {
                if ((captag & 2) == 2)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Both CAPEX0 gates first require GetTag("CAPEX0") to be non-empty, then test one bit of
        /// the parsed CAPEX0_TAG. With tag 6, CAPEX0_TAG &amp; 2 == 2, so fast output is supported.
        /// </summary>
        public override bool isFastOutputSupported
        {
            get
            {
                if (!String.IsNullOrEmpty(GetTag("CAPEX0")))
                {
                    if ((CAPEX0_TAG & CAPEX0_CYCFG) == CAPEX0_CYCFG)
                        return true;
                    else
                        return false;
                }
                else
                    return false;

            }
        }

        /// <summary>
        /// Returns -1 when frequency offset is unsupported or MO is missing; otherwise returns the
        /// two-bit field. For example, MO = 0x0025 gives (0x25 &amp; 0x60) &gt;&gt; 5 = 1,
        /// MO_OFFSET_B.
        /// </summary>
        public int FrequencyOffsetMode
        {
            get 
            {
                if (isFrequencyOffsetSupported && radarConfig.isExist("MO"))
                    return (((ushort)radarConfig["MO"].Data & (ushort)MO_OFFSET_MASK) >> MO_OFFSET_SHIFT); //offset bits
                else
                    return -1;
            }
            // A value of -1, the getter's unsupported result, is ignored, so writing back what was
            // read leaves MO untouched. The field is cleared before the shifted value is OR-ed in.
            // The value is not masked, so callers are expected to pass 0 to 3; for example, 2
            // becomes 0x40.
            set
            {
                if (isFrequencyOffsetSupported && radarConfig.isExist("MO") && !value.Equals(-1))
                {
                    radarConfig["MO"].Data = (short)(((ushort)radarConfig["MO"].Data & ~(ushort)MO_OFFSET_MASK) | (value << MO_OFFSET_SHIFT)); //offset bits
                }
            }
        }

        public bool isFrequencyOffsetSupported  // CAPEX0_FREQOFF 
        {
            get
            {
                if (!String.IsNullOrEmpty(GetTag("CAPEX0")))
                {
                    if ((CAPEX0_TAG & CAPEX0_FREQOFF) == CAPEX0_FREQOFF)
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
        }

        public int updateRatePerSec { get { return 3; } }

        /// <summary>
        /// Requires both captag bit 0x0010 and the base class's isStatsEn. When this is false,
        /// trueAvgSpeedEn reads false and its setter leaves MO_AVGSP_FLAG alone.
        /// </summary>
        public override bool isTrueAvgSpedModeSupported
        {
            get
            {
                if (((captag & 0x0010) == 0x0010) && isStatsEn)
                    return true;
                else
                    return false;
            }
        }


        public bool hasAuxRs232
        {
            get
            {
                return true;
            }
        }

        public bool isPRIConsoleUserControlled
        {
            get { return true; }
        }

        /// <summary>
        /// hasAuxRs232 returns true, so the getter reduces to MO existing with MO_CONSOLE1_FLAG
        /// set. The setter only checks that MO exists.
        /// </summary>
        public bool auxConsoleEn
        {
            get
            {
                if (radarConfig.isExist("MO") && hasAuxRs232 && (radarConfig["MO"].Data & MO_CONSOLE1_FLAG) == MO_CONSOLE1_FLAG)
                    return true;
                else
                    return false;
            }
            set
            {
                if (radarConfig.isExist("MO"))
                {
                    if (value == true)
                        radarConfig["MO"].Data |= (short)MO_CONSOLE1_FLAG;
                    else
                        radarConfig["MO"].Data &= (short)~(MO_CONSOLE1_FLAG);
                }
            }
        }

        /// <summary>
        /// The auxiliary serial enable is bit 0x0200 of MD, not of MO, and both getter and setter
        /// need MD present.
        /// </summary>
        public bool isAuxRs232Enabled
        {
            get
            {
                if (radarConfig.isExist("MD") && hasAuxRs232 && (radarConfig["MD"].Data & DOPPLER_AUXSER_FLAG) == DOPPLER_AUXSER_FLAG)
                    return true;
                else
                    return false;
            }
            set
            {
                if (radarConfig.isExist("MD") && hasAuxRs232)
                {
                    if (value == true)
                        radarConfig["MD"].Data |= (short)(DOPPLER_AUXSER_FLAG);
                    else
                        radarConfig["MD"].Data &= (short)~(DOPPLER_AUXSER_FLAG);
                }
            }
        }
        public override bool isHeartbeatZerosSupported
        {
            get
            {
                return true;
            }
        }
        public override bool isHeartbeatLeadingQSupported
        {
            get
            {
                return true;
            }
        }

        public bool islowVPwrDnSupported
        {
            get
            {
                if ((radarver % 10000) >= 130)
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// Low-voltage power down is MD bit 0x0001 and is honoured only from low firmware digits
        /// 130. Below that the getter reads false and the setter does nothing.
        /// </summary>
        public bool lowVPwrDnEn
        {
            get
            {
                if (radarConfig.isExist("MD") && islowVPwrDnSupported && (radarConfig["MD"].Data & MD_UVL_FLAG) == MD_UVL_FLAG)
                    return true;
                else
                    return false;
            }
            set
            {
                if (radarConfig.isExist("MD") && islowVPwrDnSupported)
                {
                    if (value == true)
                        radarConfig["MD"].Data |= (short)MD_UVL_FLAG;
                    else
                        radarConfig["MD"].Data &= (short)~((short)MD_UVL_FLAG);
                }
            }
        }
        /// <summary>
        /// Reports the firmware gate for turning the microwave off, from low digits 107 on.
        /// </summary>
        public bool isDisableMicrowaveSupported
        {
            get
            {
                if ((radarver % 10000) >= 107)
                    return true;
                else
                    return false;
            }
        }
        public bool isLightSensorSupported
        {
            get
            {
                return false;
            }
        }
        public bool isLightSensorTypeSupported
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Same guarded pattern as lowVPwrDnEn: the base class's isSplitTrigSupported must be true
        /// and MD must exist before bit 0x20 is read or changed.
        /// </summary>
        public override bool isSplitTrigEn
        {
            get
            {
                if (radarConfig.isExist("MD") && isSplitTrigSupported && (radarConfig["MD"].Data & MD_SPLIT_TRIG_FLAG) == MD_SPLIT_TRIG_FLAG)
                    return true;
                else
                    return false;
            }
            set
            {
                if (radarConfig.isExist("MD") && isSplitTrigSupported)
                {
                    if (value == true)
                        radarConfig["MD"].Data |= (short)MD_SPLIT_TRIG_FLAG;
                    else
                        radarConfig["MD"].Data &= (short)~((short)MD_SPLIT_TRIG_FLAG);
                }
            }
        }
        /// <summary>
        /// Count-up disable is MD bit 0x0008, guarded by the base class's
        /// isCountUpDisableSupported.
        /// </summary>
        public override bool countupDisable
        {
            get
            {
                if (radarConfig.isExist("MD") && isCountUpDisableSupported && (radarConfig["MD"].Data & MD_NOCOUNTUP_FLAG) == MD_NOCOUNTUP_FLAG)
                    return true;
                else
                    return false;
            }
            set
            {
                if (radarConfig.isExist("MD") && isCountUpDisableSupported)
                {
                    if (value == true)
                        radarConfig["MD"].Data |= (short)MD_NOCOUNTUP_FLAG;
                    else
                        radarConfig["MD"].Data &= (short)~((short)MD_NOCOUNTUP_FLAG);
                }
            }
        }
        /// <summary>
        /// RS-232 blink disable is MD bit 0x0080, guarded by the base class's
        /// isRS232BlinkDisableSupported.
        /// </summary>
        public override bool rs232BlinkDisable
        {
            get
            {
                if (radarConfig.isExist("MD") && isRS232BlinkDisableSupported && (radarConfig["MD"].Data & MD_RS_BLINK_DISABLE_FLAG) == MD_RS_BLINK_DISABLE_FLAG)
                    return true;
                else
                    return false;
            }
            set
            {
                if (radarConfig.isExist("MD") && isRS232BlinkDisableSupported)
                {
                    if (value)
                        radarConfig["MD"].Data |= (short)MD_RS_BLINK_DISABLE_FLAG;
                    else
                        radarConfig["MD"].Data &= (short)~((short)MD_RS_BLINK_DISABLE_FLAG);
                }
            }
        }
        public override bool isBiDirectionalSupported
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// isBiDirectionalSupported returns true, so this reduces to MD existing and bit 0x0100.
        /// </summary>
        public override bool biDirectional
        {
            get
            {
                if (radarConfig.isExist("MD") && isBiDirectionalSupported && (radarConfig["MD"].Data & MD_BIDIR_FLAG) == MD_BIDIR_FLAG)
                    return true;
                else
                    return false;
            }
            set
            {
                if (radarConfig.isExist("MD") && isBiDirectionalSupported)
                {
                    if (value)
                        radarConfig["MD"].Data |= (short)MD_BIDIR_FLAG;
                    else
                        radarConfig["MD"].Data &= (short)~((short)MD_BIDIR_FLAG);
                }
            }
        }

        public bool trueAvgSpeedEn
        {
            get
            {
                if (radarConfig.isExist("MO") && isTrueAvgSpedModeSupported && (radarConfig["MO"].Data & MO_AVGSP_FLAG) == MO_AVGSP_FLAG)
                    return true;
                else
                    return false;
            }
            set
            {
                if (radarConfig.isExist("MO") && isTrueAvgSpedModeSupported)
                {
                    if (value)
                        radarConfig["MO"].Data |= (short)MO_AVGSP_FLAG;
                    else
                        radarConfig["MO"].Data &= (short)~((short)MO_AVGSP_FLAG);
                }
            }
        }
        /// <summary>
        /// Tuning fork mode is MO bit 0x2000 and needs captag bit 32.
        /// </summary>
        public bool tuningForkModeEn
        {
            get
            {
                if (isTuningForkModeSupported && radarConfig.isExist("MO") && (radarConfig["MO"].Data & TUNEFORK_FLAG) == TUNEFORK_FLAG)
                    return true;
                else
                    return false;
            }
            set
            {
                if (isTuningForkModeSupported && radarConfig.isExist("MO"))
                {
                    if (value)
                        radarConfig["MO"].Data |= (short)TUNEFORK_FLAG;
                    else
                        radarConfig["MO"].Data &= (short)~((short)TUNEFORK_FLAG);
                }
            }
        }

        /// <summary>
        /// The stored bit is IO_ACTIVE_HIGH, so active-low is its inverse: bit 1 of IO clear reads
        /// true. Setting true clears the bit and setting false sets it; for example, IO = 0x0002
        /// reads false.
        /// </summary>
        public bool trigOp1ActiveLow
        {
            get
            {
                if (((radarConfig["IO"].Data >> IO_1_SHIFT) & IO_ACTIVE_HIGH) == IO_ACTIVE_HIGH) return false;
                else return true;
            }
            set
            {
                short data = radarConfig["IO"].Data;
                if (value)
                {
                    radarConfig["IO"].Data = (short)(data & ~((short)IO_ACTIVE_HIGH << IO_1_SHIFT));
                }
                else
                {
                    radarConfig["IO"].Data = (short)(data | ((short)IO_ACTIVE_HIGH << IO_1_SHIFT));
                }
            }
        }
        /// <summary>
        /// Trigger 2 version of trigOp1ActiveLow on bit 9 of IO, so IO = 0x0200 reads false.
        /// </summary>
        public bool trigOp2ActiveLow
        {
            get
            {
                if (((radarConfig["IO"].Data >> IO_2_SHIFT) & IO_ACTIVE_HIGH) == IO_ACTIVE_HIGH) return false;
                else return true;
            }
            set
            {
                short data = radarConfig["IO"].Data;
                if (value)
                {
                    radarConfig["IO"].Data = (short)(data & ~((short)IO_ACTIVE_HIGH << IO_2_SHIFT));
                }
                else
                {
                    radarConfig["IO"].Data = (short)(data | ((short)IO_ACTIVE_HIGH << IO_2_SHIFT));
                }
            }
        }

        /// <summary>
        /// PWM enable for trigger 1 is bit 0 of IO; trigOp2EnPWM uses bit 8.
        /// </summary>
        public bool trigOp1EnPWM
        {
            get
            {
                if (((radarConfig["IO"].Data >> IO_1_SHIFT) & IO_PWM_ENABLE) == IO_PWM_ENABLE) return true;
                else return false;
            }
            set
            {
                short data = radarConfig["IO"].Data;
                if (value == false)
                {
                    radarConfig["IO"].Data = (short)(data & ~((short)IO_PWM_ENABLE << IO_1_SHIFT));
                }
                else
                {
                    radarConfig["IO"].Data = (short)(data | ((short)IO_PWM_ENABLE << IO_1_SHIFT));
                }
            }
        }
        public bool trigOp2EnPWM
        {
            get
            {
                if (((radarConfig["IO"].Data >> IO_2_SHIFT) & IO_PWM_ENABLE) == IO_PWM_ENABLE) return true;
                else return false;
            }
            set
            {
                short data = radarConfig["IO"].Data;
                if (value == false)
                {
                    radarConfig["IO"].Data = (short)(data & ~((short)IO_PWM_ENABLE << IO_2_SHIFT));
                }
                else
                {
                    radarConfig["IO"].Data = (short)(data | ((short)IO_PWM_ENABLE << IO_2_SHIFT));
                }
            }
        }
        /// <summary>
        /// Two-bit blink state from bits 2 and 3 of the trigger byte; for example, IO = 0x0008
        /// gives (0x08 &amp; 12) &gt;&gt; 2 = 2. The setter clears those bits and ORs in value
        /// &lt;&lt; 2 without masking, so callers are expected to pass 0 to 3.
        /// </summary>
        public override int trigOp1BlinkState
        {
            get
            {
                return (((radarConfig["IO"].Data >> IO_1_SHIFT) & IO_BLINK_EN) >> IO_BLINK_SHIFT);
            }
            set
            {
                short blink = (short)(value << IO_BLINK_SHIFT);
                blink <<= IO_1_SHIFT;
                radarConfig["IO"].Data = (short)((radarConfig["IO"].Data & ~((short)IO_BLINK_EN << IO_1_SHIFT)) | blink);
            }
        }
        /// <summary>
        /// Same on the high byte: IO = 0x0C00 shifts to 0x0C, masks to 12 and yields 3. If IO is
        /// negative, the right shift sign-extends, but &amp; 12 drops the extra upper bits.
        /// </summary>
        public override int trigOp2BlinkState
        {
            get
            {
                return ((radarConfig["IO"].Data >> IO_2_SHIFT) & IO_BLINK_EN) >> IO_BLINK_SHIFT;
            }
            set
            {
                short blink = (short)(value << IO_BLINK_SHIFT);
                blink <<= IO_2_SHIFT;
                radarConfig["IO"].Data = (short)((radarConfig["IO"].Data & ~((short)IO_BLINK_EN << IO_2_SHIFT)) | blink);
            }
        }


        /// <summary>
        /// Counts as enabled only when both blink bits are set, that is blink state 3; states 1 and
        /// 2 read as false. Setting true writes state 3 and setting false writes 0.
        /// </summary>
        public bool trigOp1BlinkEn
        {
            get
            {
                if (((radarConfig["IO"].Data >> IO_1_SHIFT) & IO_BLINK_EN) == IO_BLINK_EN) return true;
                else return false;
            }
            set
            {
                short data = radarConfig["IO"].Data;
                if (value == false)
                {
                    radarConfig["IO"].Data = (short)(data & ~((short)IO_BLINK_EN << IO_1_SHIFT));
                }
                else
                {
                    radarConfig["IO"].Data = (short)(data | ((short)IO_BLINK_EN << IO_1_SHIFT));
                }
            }
        }
        /// <summary>
        /// Trigger 2 version of trigOp1BlinkEn: bits 10 and 11 of IO must both be set.
        /// </summary>
        public bool trigOp2BlinkEn
        {
            get
            {
                if (((radarConfig["IO"].Data >> IO_2_SHIFT) & IO_BLINK_EN) == IO_BLINK_EN) return true;
                else return false;
            }
            set
            {
                short data = radarConfig["IO"].Data;
                if (value == false)
                {
                    radarConfig["IO"].Data = (short)((ushort)data & (short)~((short)(IO_BLINK_EN << IO_2_SHIFT)));
                }
                else
                {
                    radarConfig["IO"].Data = (short)(data | ((short)IO_BLINK_EN << IO_2_SHIFT));
                }
            }
        }

        /// <summary>
        /// Mode is the low six bits of TR's trigger-1 byte. The setter clears them and ORs in value
        /// without masking, so values above 63 would reach the direction bits.
        /// </summary>
        public override int trigOp1Mode
        {
            get
            {
                return ((radarConfig["TR"].Data >> TR_1_SHIFT) & TR_MODE_MASK) >> TR_MODE_SHIFT;
            }

            set
            {
                short mode = (short)(value << TR_MODE_SHIFT);
                mode <<= TR_1_SHIFT;
                radarConfig["TR"].Data = (short)((radarConfig["TR"].Data & ~(TR_MODE_MASK << TR_1_SHIFT)) | mode);
            }
        }
        /// <summary>
        /// Direction is bits 6 and 7 of the trigger-1 byte; for example, TR = 0x0085 gives mode 5
        /// and direction (0x85 &amp; 0xC0) &gt;&gt; 6 = 2.
        /// </summary>
        public override int trigOp1Dir
        {
            get
            {
                return (((radarConfig["TR"].Data >> TR_1_SHIFT) & TR_DIR_MASK) >> TR_DIR_SHIFT);
            }

            set
            {
                short dir = (short)(value << TR_DIR_SHIFT);
                dir <<= TR_1_SHIFT;
                radarConfig["TR"].Data = (short)((radarConfig["TR"].Data & ~(TR_DIR_MASK << TR_1_SHIFT)) | dir);
            }
        }
        /// <summary>
        /// Trigger 2 uses TR's high byte. TR = 0x8105 is negative as a short and shifts right to
        /// 0xFF81 with sign extension, but &amp; 0x3F leaves mode 1, and trigOp2Dir's &amp; 0xC0
        /// leaves 0x80, direction 2.
        /// </summary>
        public override int trigOp2Mode
        {
            get
            {
                return ((radarConfig["TR"].Data >> TR_2_SHIFT) & TR_MODE_MASK) >> TR_MODE_SHIFT;
            }

            set
            {
                short mode = (short)(value << TR_MODE_SHIFT);
                mode <<= TR_2_SHIFT;
                radarConfig["TR"].Data = (short)((radarConfig["TR"].Data & ~(TR_MODE_MASK << TR_2_SHIFT)) | mode);
            }
        }
        public override int trigOp2Dir
        {
            get
            {
                return (((radarConfig["TR"].Data >> TR_2_SHIFT) & TR_DIR_MASK) >> TR_DIR_SHIFT);
            }

            set
            {
                // Direction 2 becomes 0x80, then 0x8000 after the shift, which wraps to -32768 in
                // the short and so sets bit 15 of TR.
                short dir = (short)(value << TR_DIR_SHIFT);
                dir <<= TR_2_SHIFT;
                radarConfig["TR"].Data = (short)((radarConfig["TR"].Data & ~(TR_DIR_MASK << TR_2_SHIFT)) | dir);
            }
        }
        
        /// <summary>
        /// Microwave off is MO_RFOFF_FLAG from the base class, read and written without an isExist
        /// or version check.
        /// </summary>
        public bool disableMicrowaveTx
        {
            get
            {
                if ((radarConfig["MO"].Data & MO_RFOFF_FLAG) == MO_RFOFF_FLAG) return true;
                else return false;
            }
            set
            {
                short data = radarConfig["MO"].Data;
                if (value)
                {
                    radarConfig["MO"].Data = (short)(MO_RFOFF_FLAG | data);
                }
                else
                {
                    radarConfig["MO"].Data = (short)(~((short)MO_RFOFF_FLAG) & data);
                }
            }
        }

        /// <summary>
        /// rs232AlwaysOn and rs232CableDet are two views of the same MD_TXON_FLAG bit: set means
        /// always on, clear means cable detect. Below low firmware digits 133 the bit is not
        /// consulted; always-on reads false, cable detect reads true, and both setters do nothing.
        /// </summary>
        public bool rs232AlwaysOn
        {
            get
            {
                if (isRS232PwrConfigurable)
                {
                    if (radarConfig.isExist("MD") && (radarConfig["MD"].Data & MD_TXON_FLAG) == MD_TXON_FLAG) return true;
                    else return false;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (isRS232PwrConfigurable && radarConfig.isExist("MD"))
                {
                    if (value)
                        radarConfig["MD"].Data |= (short)MD_TXON_FLAG;
                    else
                        radarConfig["MD"].Data &= (short)~((short)MD_TXON_FLAG);
                }
            }
        }
        /// <summary>
        /// When the feature is configurable but MD is missing, this returns false, so both views
        /// read false together. In every other case exactly one of the two is true.
        /// </summary>
        public bool rs232CableDet
        {
            get
            {
                if (isRS232PwrConfigurable)
                {
                    if (radarConfig.isExist("MD") && (radarConfig["MD"].Data & MD_TXON_FLAG) != MD_TXON_FLAG) return true; else return false;
                }
                else
                {
                    return true;
                }
            }
            set
            {
                if (isRS232PwrConfigurable && radarConfig.isExist("MD"))
                {
                    // Inverted write: asking for cable detect clears MD_TXON_FLAG, and turning it
                    // off sets the bit.
                    if (value == false)
                        radarConfig["MD"].Data |= (short)MD_TXON_FLAG;
                    else
                        radarConfig["MD"].Data &= (short)~((short)MD_TXON_FLAG);
                }
            }
        }

        public override bool GroundSpeedStrictCorrectionFilter  //fc2130
        {
            get
            {
                bool value = false;

                // Strict ground speed correction is MD bit 0x2000, with no capability check.
                if (radarConfig.isExist("MD") && (radarConfig["MD"].Data & MD_DOPPLER_GSSTRICT_FLAG) == MD_DOPPLER_GSSTRICT_FLAG)
                    value = true;

                return value;
            }
            set
            {
                if (radarConfig.isExist("MD"))
                {
                    if (value == true)
                        radarConfig["MD"].Data |= (short)(MD_DOPPLER_GSSTRICT_FLAG);
                    else
                        radarConfig["MD"].Data &= (short)~(MD_DOPPLER_GSSTRICT_FLAG);
                }
            }
        }


        public override int GroundSpeedTrackingFiltertingMode  //fc2130
        {
            get
            {
                int value = -1;

                if (radarConfig.isExist("SF"))
                {
                    // The mask keeps bits 13 to 15 after Data widens with sign extension; for
                    // example, SF = 0x8000 (-32768) gives 0x8000 >> 13 = 4. A raw 4 is reported as
                    // 2, so raw 2 and raw 4 both read as 2. -1 means SF is absent.
                    value = ( (radarConfig["SF"].Data & SF_DOPPLER_GSMODE) >> 13);
                    if (value == 4)
                        value = 2;
                }

                return value;
            }
            set
            {
                if (radarConfig.isExist("SF"))
                {
                    // Mode 2 is stored as raw 4, matching the getter's mapping.
                    if (value == 2)
                        value = 4;

                    // The field is cleared with ~0xE000 and the shifted value is added; since they
                    // share no bits, the sum acts as an OR. For example, with value 2 stored as 4
                    // and SF = 0x0123, (short)0x8000 is -32768, plus 0x0123 gives -32477, which is
                    // 0x8123. The value is not masked, so it is expected in 0 to 7.
                    radarConfig["SF"].Data = (short)(((short)(value << 13) +  /* dealing with a signed value*/ (short)(radarConfig["SF"].Data & (~SF_DOPPLER_GSMODE))));
                }
            }
        }


        public override bool isRangeBoostEnabled
        {
            get
            {
                bool value = false;

                // Range boost is MD bit 0x0040, with no capability check.
                if (radarConfig.isExist("MD") && (radarConfig["MD"].Data & MD_RANGE_BOOST_FLAG) == MD_RANGE_BOOST_FLAG)
                    value = true;

                return value;
            }
            set
            {
                if (radarConfig.isExist("MD"))
                {
                    if (value == true)
                        radarConfig["MD"].Data |= (short)MD_RANGE_BOOST_FLAG;
                    else
                        radarConfig["MD"].Data &= (short)~((short)MD_RANGE_BOOST_FLAG);
                }
            }
        }

        /// <summary>
        /// Both accessors throw with a localized message. isLightSensorSupported and
        /// isLightSensorTypeSupported both report false in this class.
        /// </summary>
        public bool lightSensorIsLDR
        {
            get { throw new Exception(BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_lightSensorIsLDRGet); }
            set { throw new Exception(BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_lightSensorIsLDRSet); }
        }

        #region CAPEX0_TAG fields

        /// <summary>
        /// Parsed CAPEX0 capability bits. It stays 0 when the constructor finds no non-empty hex
        /// value, and the copy constructor copies it. Only the 2 and 4 bits are tested in this
        /// class.
        /// </summary>
        private ulong CAPEX0_TAG;

        /// <summary>
        /// Capability Tag - Indicates Fast Speed Output Is supported
        /// Expects Bit Masked Value
        /// </summary>
        private const int CAPEX0_CYCFG = 2;

        /// <summary>
        /// Capability Tag - Indicates Frequency Offset Supports (Commands)
        /// Expects Bit Masked Value
        /// </summary>
        private const int CAPEX0_FREQOFF = 4;

        #endregion
    }
}
