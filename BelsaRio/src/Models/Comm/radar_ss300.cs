/*
 * Models one radar unit family on top of radar_doppler_generic. It names the device registers the
 * unit carries and turns them into typed properties that callers read and set. Nearly every
 * property is a view over one 16-bit register held in radarConfig, mainly MO, MD, IO, op and SF.
 * Getters mask out a single bit, and setters read the register, change that bit and write it back,
 * so the other bits are kept. Firmware version (radarver) and the capability bitmask (captag)
 * decide which features count as supported. Properties backed by MD do nothing when their feature
 * or the MD register is absent.
 */
using System;
using System.Windows.Forms;
using Misc;
using BelsaRio.StatsAnalyzer.Internationalization;
namespace BelsaRio.Models.Comm
{
    /// <summary>
    /// Adds the unit's own register set, version gates and bit layouts to the generic Doppler radar
    /// behaviour, and implements radar_interface.
    /// </summary>
    public class radar_ss300 : radar_doppler_generic,
        radar_interface
    {
        /// <summary>
        /// 7 options of values:1200, 2400, 9600, 19200, 57600, 115200, 230400
        /// </summary>
        protected int[,] baudrates = new int[7, 2] {		  {1200,     0},
														  {2400,     0},
														  {9600,     0},
														  {19200,    0},
														  {57600,  113},
														  {115200,   0},
														  {230400, 113}};
        /// <summary>
        /// Bit offsets of the two trigger outputs inside the IO register. Output 1 uses the low
        /// byte (shift 0), and output 2 uses the same bit layout moved up by IO_2_SHIFT, 8 bits.
        /// For example, IO_ACTIVE_HIGH is bit 0x0002 for output 1 and bit 0x0200 for output 2.
        /// </summary>
        private short IO_1_SHIFT = 0;
        /// <summary>
        /// MO register masks, kept as int. Register values are short, so a value with bit 15 set is
        /// negative and is sign-extended when combined with an int. Masking it with 0x8000 still
        /// gives 0x8000, so the equality tests hold, and the setters cast the combined result back
        /// to short.
        /// </summary>
        private int MO_LSENS_FLAG = 0x0800;
        private int MO_SPEEDGNG_FLAG = 0x2000;
        private int MO_MAXBAT_FLAG = 0x4000;
        private int MO_STROBEDB_FLAG = 0x8000;
        /// <summary>
        /// MD register masks. Every property that uses them first checks that an MD register
        /// exists.
        /// </summary>
        private int MD_UVL_FLAG = 0x0001;
        private int MD_AVGSP_FLAG = 0x0002;
        private int MD_TXON_FLAG = 0x0004;
        private int MD_NOCOUNTUP_FLAG = 0x0008;
        private int MD_SPLIT_TRIG_FLAG = 0x0020;
        private int MD_SPLIT_STRB_FLAG = 0x0040;
        private int MD_RS_BLINK_DISABLE_FLAG = 0x0080;
        /// <summary>
        /// Bit of the op register; when it is set, isPNL10Enabled reports true.
        /// </summary>
        private short OP_CONSOLESPI_FLAG = 0x0001;
        /// <summary>
        /// Bit layout of one trigger output within its byte of IO. Each use shifts it by IO_1_SHIFT
        /// or IO_2_SHIFT.
        /// </summary>
        private short IO_PWM_ENABLE = 0x0001;
        private short IO_ACTIVE_HIGH = 0x0002;
        private short IO_BLINK_EN = 0x0004;
        private short IO_2_SHIFT = 0x08;


        /// <summary>
        /// Registers this unit's registers, each starting at 0. The two flags passed to Add are
        /// true,true for HT, IO and MO, true,false for SI, and false,false for the lowercase an and
        /// op. radarver is read here, so its value is whatever the base constructor left. SH is
        /// added only when radarver exceeds 124, that is from 125 on.
        /// </summary>
        public radar_ss300(IRadarCommClassThd radarobjthd)
            :
            base(radarobjthd)
        {
            //Register data config.

            radarConfig.Add("HT", 0x00, true, true);
            radarConfig.Add("IO", 0x00, true, true);
            radarConfig.Add("SI", 0x00, true, false);
            radarConfig.Add("MO", 0x00, true, true);
            radarConfig.Add("an", 0x00, false, false);
            radarConfig.Add("op", 0x00, false, false);
            if (radarver > 124)
            { // after 125 there will be an SH register
                radarConfig.Add("SH", 0x00, true, false);
            }
        }

        /// <summary>
        /// Returns the baudrates array itself, not a copy, so a caller that writes into the result
        /// changes this object's table.
        /// </summary>
        protected override int[,] getSupportedBaudRateList()
        {
            return baudrates;
        }
        /// <summary>
        /// Top speed for the current radarType and units. For example, SS300 in MPH gives 100 and
        /// SS300U in KPH gives 27. If units matches none of the four listed values, the case breaks
        /// and the fallback 100 is returned, for either type. Any other radarType throws, with the
        /// type formatted into the message.
        /// </summary>
        public int maxspd
        {
            get
            {
                switch (radarType)
                {
                    case radarTypeEnum.SS300:
                        if (units == radarunits.UN_MPH) return 100;
                        if (units == radarunits.UN_KPH) return 161;
                        if (units == radarunits.UN_MPS) return 45;
                        if (units == radarunits.UN_FPS) return 150;

                        break;

                    case radarTypeEnum.SS300U:
                        if (units == radarunits.UN_MPH)
                            return 17;
                        if (units == radarunits.UN_KPH)
                            return 27;
                        if (units == radarunits.UN_MPS)
                            return 8;
                        if (units == radarunits.UN_FPS)
                            return 25;

                        break;

                    default:

                        throw (new Exception(String.Format(CodeStrings.HARD_SS300Error, radarType)));
                }

                return 100;
            }
        }


        /// <summary>
        /// These version gates compare radarver itself, while later gates compare radarver % 10000.
        /// Demo mode needs 117 or more, strobe-above-HI and speed-high need 125 or more, and
        /// battery-optimized and strobe need 116 or more.
        /// </summary>
        public bool supportsDemoMode
        {
            get
            {
                if (radarver >= 117)
                    return true;
                return false;
            }
        }
        public bool supportsStrobeAboveHI
        {
            get
            {
                if (radarver >= 125)
                    return true;
                return false;

            }
        }

        public bool supportsSpeedHigh
        {
            get
            {
                if (radarver >= 125)
                    return true;
                return false;
            }
        }

        public bool supportsBatteryOptimized
        {
            get
            {
                if (radarver >= 116)
                    return true;
                return false;
            }
        }

        public bool supportsStrobe
        {
            get
            {
                if (radarver >= 116)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// True when bit 0x0001 of op is set. Other members switch on it: upperCutoffSpeed_SH_or_HI
        /// then uses SH instead of HI, and isTriggerOutputsConfigurable turns false.
        /// </summary>
        public bool isPNL10Enabled
        {
            get
            {
                if ((radarConfig["op"].Data & OP_CONSOLESPI_FLAG) == OP_CONSOLESPI_FLAG)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// The flag getters from here on test one MO bit each. A set bit means the feature is on,
        /// except in lightSensorIsLDR, which is inverted.
        /// </summary>
        public bool isBatteryOptimized
        {
            get
            {
                if ((radarConfig["MO"].Data & MO_MAXBAT_FLAG) == MO_MAXBAT_FLAG)
                    return true;
                return false;
            }
        }

        public bool isStrobeAboveHI
        {
            get
            {
                if ((radarConfig["MO"].Data & MO_STROBEHI_FLAG) == MO_STROBEHI_FLAG)
                    return true;
                return false;
            }
        }
        public bool isStrobeAboveSP
        {
            get
            {
                if ((radarConfig["MO"].Data & MO_STROBESP_FLAG) == MO_STROBESP_FLAG)
                    return true;
                return false;
            }
        }
        /// <summary>
        /// Tests MO_STROBEDB_FLAG, 0x8000, the top bit of the short register.
        /// </summary>
        public bool isStrobeSteady
        {
            get
            {
                if ((radarConfig["MO"].Data & MO_STROBEDB_FLAG) == MO_STROBEDB_FLAG)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Demo mode is stored in the SF register, and decoding it is left to _sffilters.
        /// setDemoMode passes the current SF value to the same helper to build the new one.
        /// </summary>
        public bool isModeDemo
        {
            get
            {
                short val = radarConfig["SF"].Data;
                return _sffilters.IsModeDemo(val);
            }
        }

        public bool isRotaryEnabled
        {
            get
            {
                if ((radarConfig["MO"].Data & MO_ROTSWITCH_FLAG) == MO_ROTSWITCH_FLAG)
                    return true;
                return false;
            }
        }

        public bool isSpeedsGanged
        {
            get
            {
                if ((radarConfig["MO"].Data & MO_SPEEDGNG_FLAG) == MO_SPEEDGNG_FLAG)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Returns the value associated with "upper cutoff speed" or PNL10 (SH) OR the HI value.
        /// </summary>
        public short upperCutoffSpeed_SH_or_HI
        {
            // SH or HI is chosen again on every access from the current op bit. If op changes
            // between a get and a set, they address different registers. With PNL10 enabled this
            // uses SH, which the constructor registers only when radarver is above 124.
            get
            {
                if (isPNL10Enabled)
                    return radarConfig["SH"].Data;
                else return radarConfig["HI"].Data;
            }
            set
            {
                if (isPNL10Enabled)
                    radarConfig["SH"].Data = value;
                else radarConfig["HI"].Data = value;

            }
        }
        /// <summary>
        /// These write-only setters read MO once. For true they OR the flag in, for false they AND
        /// with the flag's complement, then they write the result back, so other MO bits are kept.
        /// Example: MO = 0x2001 and setBatteryOptimized = true gives 0x6001; setting false then
        /// gives 0x2001 again.
        /// </summary>
        public bool setBatteryOptimized
        {
            set
            {
                short val = radarConfig["MO"].Data;
                if (value)
                {
                    radarConfig["MO"].Data = (short)(MO_MAXBAT_FLAG | val);
                }
                else radarConfig["MO"].Data = (short)(~((short)MO_MAXBAT_FLAG) & val);
            }
        }

        public bool setSpeedsGanged
        {
            set
            {
                short val = radarConfig["MO"].Data;
                if (value)
                {
                    radarConfig["MO"].Data = (short)(MO_SPEEDGNG_FLAG | val);
                }
                else radarConfig["MO"].Data = (short)(~((short)MO_SPEEDGNG_FLAG) & val);
            }
        }

        public bool setRotaryEnabled
        {
            set
            {
                short val = radarConfig["MO"].Data;
                if (value)
                {
                    radarConfig["MO"].Data = (short)(MO_ROTSWITCH_FLAG | val);
                }
                else radarConfig["MO"].Data = (short)(~((short)MO_ROTSWITCH_FLAG) & val);
            }
        }

        public bool setStrobeAboveSP
        {
            set
            {
                short val = radarConfig["MO"].Data;
                if (value)
                {
                    radarConfig["MO"].Data = (short)(MO_STROBESP_FLAG | val);
                }
                else radarConfig["MO"].Data = (short)(~((short)MO_STROBESP_FLAG) & val);
            }
        }

        public bool setStrobeAboveHI
        {
            set
            {
                short val = radarConfig["MO"].Data;
                if (value)
                {
                    radarConfig["MO"].Data = (short)(MO_STROBEHI_FLAG | val);
                }
                else radarConfig["MO"].Data = (short)(~((short)MO_STROBEHI_FLAG) & val);
            }
        }

        /// <summary>
        /// The short cast of 0x8000 is -32768 and its complement is 0x7FFF, so clearing removes
        /// only the top bit.
        /// </summary>
        public bool setStrobeSteady
        {
            set
            {
                short val = radarConfig["MO"].Data;
                if (value)
                {
                    radarConfig["MO"].Data = (short)(MO_STROBEDB_FLAG | val);
                }
                else radarConfig["MO"].Data = (short)(~((short)MO_STROBEDB_FLAG) & val);
            }
        }

        /// <summary>
        /// The new SF value comes from _sffilters, built from the current one, so other SF content
        /// is left to that helper.
        /// </summary>
        public bool setDemoMode
        {
            set
            {
                short val = radarConfig["SF"].Data;
                radarConfig["SF"].Data = _sffilters.SetDemoMode(value, val);
            }
        }


        /// <summary>
        /// Trigger outputs count as configurable only while PNL10 is off.
        /// </summary>
        public bool isTriggerOutputsConfigurable
        {
            get
            {
                if (isPNL10Enabled)
                    return false;
                else return true;
            }
        }

        /// <summary>
        /// Capability checks pass only when every bit of the named radarCapabilityEnum value is
        /// present in captag.
        /// </summary>
        public override bool isOtherSFfiltersSupported
        {
            get
            {
                if ((captag & ((int)radarCapabilityEnum.SF_TrigSSU_ONLY)) ==
                    ((int)radarCapabilityEnum.SF_TrigSSU_ONLY))
                    return true;
                return false;
            }
        }

        public override bool isSlowFltSupported
        {
            get
            {
                if ((captag & ((int)radarCapabilityEnum.SF_SlowFilt)) == ((int)radarCapabilityEnum.SF_SlowFilt))
                    return true;
                return false;
            }
        }


        /// <summary>
        /// radarver % 10000 keeps only the low four decimal digits. For example, radarver 20115
        /// counts as 115 and passes.
        /// </summary>
        public override bool isDetDirectionSupported
        {
            get
            {
                if ((radarver % 10000) >= 115)
                    return true;
                return false;
            }
        }

        public override bool isTuningForkModeSupported
        {
            get
            {
                return false;
            }
        }

        public override bool isExtendedUnitsSupported
        {
            get
            {
                if ((captag & ((int)radarCapabilityEnum.Custom_Convl)) ==
                                            ((int)radarCapabilityEnum.Custom_Convl))
                    return true;
                return false;
            }
        }

        public override bool isFastOutputSupported
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Fixed at 3, whatever the version or settings.
        /// </summary>
        public int updateRatePerSec
        {
            get
            {
                return 3;
            }
        }

        /// <summary>
        /// Needs both the StatsEn capability bit in captag and isStatsEn. trueAvgSpeedEn relies on
        /// this for both its get and its set.
        /// </summary>
        public override bool isTrueAvgSpedModeSupported
        {
            get
            {
                if ((captag & ((int)radarCapabilityEnum.StatsEn)) == ((int)radarCapabilityEnum.StatsEn) &&
                    isStatsEn)
                    return true;
                return false;
            }
        }

        #region IRadarunit_interface Members

        /// <summary>
        /// For the aux RS232 port. Whether the Radar also has a volatile RS232 aux port.
        /// SS300 does not have this.
        /// </summary>
        public bool hasAuxRs232
        {
            get { return false; }
        }
        /// <summary>
        /// The primary console is always reported as user controlled.
        /// </summary>
        public bool isPRIConsoleUserControlled
        {
            get { return true; }
        }
        /// <summary>
        /// Users cannot turn on or off the console for the aux port. Hence always throw exception.
        /// For the primary port use the isConsole flag from the radarpkt interface
        /// </summary>
        public bool auxConsoleEn
        {
            // Reading or writing this throws, because the unit reports no aux port (hasAuxRs232 is
            // false).
            get { throw new Exception(StringResources.STR_NoAuxPort); }
            set
            {
                throw new Exception(StringResources.STR_NoAuxPort);
            }
        }

        public override bool consoleModeBinarySupported
        {
            get {
                // Binary output is unavailable when the RS register shows a 7-bit UART. Otherwise
                // it needs version 113 or more after % 10000. Leading-plus with CRLF below uses
                // the same rule, while leading-plus with CR is always supported.
                if (isUART7Bits(
                    radarConfig["RS"].Data))
                    return false;
                if ((radarver % 10000) >= 113)
                    return true;
                return false;
            }
        }

        public override bool consoleModeLeadingPlusWithCRSupported
        {
            get { return true; }
        }

        public override bool consoleModeLeadingPlusWithCRLFSupported
        {
            get {
                if (isUART7Bits(
                    radarConfig["RS"].Data))
                    return false;
                if ((radarver % 10000) >= 113)
                    return true;
                return false;
            }
        }

        public override bool consoleModeLeading_S_WithCRLFSupported
        {
            get { return false; }
        }

        public bool isRS232PwrConfigurable
        {
            // Threshold 113+20, which is 133.
            get { if ((radarver % 10000) >= (113+20)) return true; return false; }
        }

        public override bool isHeartbeatZerosSupported
        {
            get { return true; }
        }

        public override bool isHeartbeatLeadingQSupported
        {
            get { return true; }
        }

        public bool islowVPwrDnSupported
        {
            // Threshold 110+20, which is 130.
            get { if ((radarver % 10000) >= (110+20)) return true; else return false; }
        }
        public bool isDisableMicrowaveSupported
        {
            // Threshold 87+20, which is 107.
            get { if ((radarver % 10000) >= (87+20)) return true; else return false; }
        }
        public bool isLightSensorSupported
        {
            get { return true; }
        }

        public bool isLightSensorTypeSupported
        {
            // Threshold 93+20, which is 113.
            get { if ((radarver % 10000) >= (93+20)) return true; return false; }
        }

        /// <summary>
        /// The properties backed by MD share one pattern. The getter is false unless MD exists, the
        /// feature is supported and the bit is set. The setter silently does nothing unless MD
        /// exists and the feature is supported. isExist is tested first, so &amp;&amp; stops before
        /// radarConfig["MD"] is indexed on a unit without MD.
        /// </summary>
        public override bool isSplitTrigEn
        {
            get
            {
                if ((radarConfig.isExist("MD")) && (isSplitTrigSupported) &&
                    ((radarConfig["MD"].Data & MD_SPLIT_TRIG_FLAG) == MD_SPLIT_TRIG_FLAG))
                    return true;
                else return false;
            }
            set
            {
                if ((radarConfig.isExist("MD")) && (isSplitTrigSupported))
                {
                    if (value)
                    {
                        radarConfig["MD"].Data = (short)(radarConfig["MD"].Data | MD_SPLIT_TRIG_FLAG);
                    }
                    else
                    {
                        radarConfig["MD"].Data = (short)((radarConfig["MD"].Data) & ~(MD_SPLIT_TRIG_FLAG));
                    }
                }
                    
            }
        }

        /// <summary>
        /// Same pattern, on MD_SPLIT_STRB_FLAG (0x0040), gated by isPNL10SplitStrbSupported.
        /// </summary>
        public override bool isPNL10SplitStrbEn
        {
            get
            {
                if ((radarConfig.isExist("MD")) && (isPNL10SplitStrbSupported) &&
                    ((radarConfig["MD"].Data & MD_SPLIT_STRB_FLAG) == MD_SPLIT_STRB_FLAG))
                    return true;
                else return false;
            }
            set
            {
                if ((radarConfig.isExist("MD")) && (isPNL10SplitStrbSupported))
                {
                    if (value)
                    {
                        radarConfig["MD"].Data = (short)(radarConfig["MD"].Data | MD_SPLIT_STRB_FLAG);
                    }
                    else
                    {
                        radarConfig["MD"].Data = (short)((radarConfig["MD"].Data) & ~(MD_SPLIT_STRB_FLAG));
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern, on MD_NOCOUNTUP_FLAG (0x0008), gated by isCountUpDisableSupported.
        /// </summary>
        public override bool countupDisable
        {
            get
            {
                if ((radarConfig.isExist("MD")) && (isCountUpDisableSupported) &&
                    ((radarConfig["MD"].Data & MD_NOCOUNTUP_FLAG) == MD_NOCOUNTUP_FLAG))
                    return true;
                else return false;
            }
            set
            {
                if ((radarConfig.isExist("MD")) && (isCountUpDisableSupported))
                {
                    if (value)
                    {
                        radarConfig["MD"].Data = (short)(radarConfig["MD"].Data | MD_NOCOUNTUP_FLAG);
                    }
                    else
                    {
                        radarConfig["MD"].Data = (short)((radarConfig["MD"].Data) & ~(MD_NOCOUNTUP_FLAG));
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern, on MD_RS_BLINK_DISABLE_FLAG (0x0080).
        /// </summary>
        public override bool rs232BlinkDisable
        {
            get
            {
                if ((radarConfig.isExist("MD")) && (isRS232BlinkDisableSupported) &&
                    ((radarConfig["MD"].Data & MD_RS_BLINK_DISABLE_FLAG) == MD_RS_BLINK_DISABLE_FLAG))
                    return true;
                else return false;
            }
            set
            {
                if ((radarConfig.isExist("MD")) && (isRS232BlinkDisableSupported))
                {
                    if (value)
                    {
                        radarConfig["MD"].Data = (short)(radarConfig["MD"].Data | MD_RS_BLINK_DISABLE_FLAG);
                    }
                    else
                    {
                        radarConfig["MD"].Data = (short)((radarConfig["MD"].Data) & ~(MD_RS_BLINK_DISABLE_FLAG));
                    }
                }
            }
        }

        /// <summary>
        /// Uses MD_UVL_FLAG, bit 0x0001, gated by islowVPwrDnSupported, which needs version 130 or
        /// more.
        /// </summary>
        public bool lowVPwrDnEn
        {
            get
            {
                if ((radarConfig.isExist("MD")) && (islowVPwrDnSupported) &&
                    ((radarConfig["MD"].Data & MD_UVL_FLAG) == MD_UVL_FLAG))
                    return true;
                else return false;
            }
            set
            {
                if ((radarConfig.isExist("MD")) && (islowVPwrDnSupported))
                {
                    if (value)
                    {
                        radarConfig["MD"].Data = (short)(radarConfig["MD"].Data | MD_UVL_FLAG);
                    }
                    else
                    {
                        radarConfig["MD"].Data = (short)((radarConfig["MD"].Data) & ~(MD_UVL_FLAG));
                    }
                }

            }
        }

        /// <summary>
        /// Uses MD_AVGSP_FLAG, bit 0x0002, so it can only be true while isTrueAvgSpedModeSupported
        /// holds.
        /// </summary>
        public bool trueAvgSpeedEn
        {
            get
            {
                if ((radarConfig.isExist("MD")) && (isTrueAvgSpedModeSupported) &&
                    ((radarConfig["MD"].Data & MD_AVGSP_FLAG) == MD_AVGSP_FLAG))
                    return true;
                else return false;
            }
            set
            {
                if ((radarConfig.isExist("MD")) && (isTrueAvgSpedModeSupported))
                {
                    if (value)
                    {
                        radarConfig["MD"].Data = (short)(radarConfig["MD"].Data | MD_AVGSP_FLAG);
                    }
                    else
                    {
                        radarConfig["MD"].Data = (short)((radarConfig["MD"].Data) & ~(MD_AVGSP_FLAG));
                    }
                }
            }
        }

        /// <summary>
        /// Always throws, matching isTuningForkModeSupported being false.
        /// </summary>
        public bool tuningForkModeEn
        {
            get { throw new Exception(StringResources.STR_TuningForkModeNotSupported); }
            set
            {
                throw new Exception(StringResources.STR_TuningForkModeNotSupported);
            }
        }

        public bool trigOp1ActiveLow
        {
            get
            {
                // IO stores active-high, so this reports the opposite. Example: IO = 0x0002 means
                // output 1 is active high, so this returns false. Setting true clears that bit.
                if (((radarConfig["IO"].Data >> IO_1_SHIFT) & IO_ACTIVE_HIGH) == IO_ACTIVE_HIGH)
                    return false;
                else return true;
            }
            set
            {
                short val = radarConfig["IO"].Data;
                if (value)
                {
                    radarConfig["IO"].Data = (short)(val &
                                    ~(IO_ACTIVE_HIGH << IO_1_SHIFT));
                }
                else radarConfig["IO"].Data = (short)(val |
                                (IO_ACTIVE_HIGH << IO_1_SHIFT));
            }
        }

        public bool trigOp2ActiveLow
        {
            get
            {
                // Same as output 1, but shifted by 8, so it tests IO bit 0x0200.
                if (((radarConfig["IO"].Data >> IO_2_SHIFT) & IO_ACTIVE_HIGH) == IO_ACTIVE_HIGH)
                    return false;
                else return true;
            }
            set
            {
                short val = radarConfig["IO"].Data;
                if (value)
                {
                    radarConfig["IO"].Data = (short)(val &
                                    ~(IO_ACTIVE_HIGH << IO_2_SHIFT));
                }
                else radarConfig["IO"].Data = (short)(val |
                                (IO_ACTIVE_HIGH << IO_2_SHIFT));
            }
        }

        public bool trigOp1EnPWM
        {
            get
            {
                // PWM enable is bit 0x0001 for output 1.
                if (((radarConfig["IO"].Data >> IO_1_SHIFT) & IO_PWM_ENABLE) == IO_PWM_ENABLE)
                    return true;
                else return false;
            }
            set
            {
                short val = radarConfig["IO"].Data;
                if (!value)
                {
                    radarConfig["IO"].Data = (short)(val &
                                    ~(IO_PWM_ENABLE << IO_1_SHIFT));
                }
                else radarConfig["IO"].Data = (short)(val |
                                (IO_PWM_ENABLE << IO_1_SHIFT));
            }
        }

        public bool trigOp2EnPWM
        {
            get
            {
                // For output 2 the PWM bit is 0x0100.
                if (((radarConfig["IO"].Data >> IO_2_SHIFT) & IO_PWM_ENABLE) == IO_PWM_ENABLE)
                    return true;
                else return false;
            }
            set
            {
                short val = radarConfig["IO"].Data;
                if (!value)
                {
                    radarConfig["IO"].Data = (short)(val &
                                    ~(IO_PWM_ENABLE << IO_2_SHIFT));
                }
                else radarConfig["IO"].Data = (short)(val |
                                (IO_PWM_ENABLE << IO_2_SHIFT));
            }
        }

        public bool trigOp1BlinkEn
        {
            get
            {
                // Blink enable is bit 0x0004 for output 1.
                if (((radarConfig["IO"].Data >> IO_1_SHIFT) & IO_BLINK_EN) == IO_BLINK_EN)
                    return true;
                else return false;
            }
            set
            {
                short val = radarConfig["IO"].Data;
                if (!value)
                {
                    radarConfig["IO"].Data = (short)(val &
                                    ~(IO_BLINK_EN << IO_1_SHIFT));
                }
                else radarConfig["IO"].Data = (short)(val |
                                (IO_BLINK_EN << IO_1_SHIFT));
            }
        }

        public bool trigOp2BlinkEn
        {
            get
            {
                // For output 2 the blink bit is 0x0400.
                if (((radarConfig["IO"].Data >> IO_2_SHIFT) & IO_BLINK_EN) == IO_BLINK_EN)
                    return true;
                else return false;
            }
            set
            {
                short val = radarConfig["IO"].Data;
                if (!value)
                {
                    radarConfig["IO"].Data = (short)(val &
                                    ~(IO_BLINK_EN << IO_2_SHIFT));
                }
                else radarConfig["IO"].Data = (short)(val |
                                (IO_BLINK_EN << IO_2_SHIFT));
            }
        }

        public bool disableMicrowaveTx
        {
            get
            {
                // Tests MO_RFOFF_FLAG directly. isDisableMicrowaveSupported is not consulted here,
                // so the bit is read and written on any version.
                if ((radarConfig["MO"].Data & MO_RFOFF_FLAG) == MO_RFOFF_FLAG)
                    return true;
                else return false;
            }
            set
            {
                short val = radarConfig["MO"].Data;
                if (value)
                {
                    radarConfig["MO"].Data = (short)(MO_RFOFF_FLAG | val);
                }
                else radarConfig["MO"].Data = (short)(~((short)MO_RFOFF_FLAG) & val);
            }
        }

        public bool lightSensorIsLDR
        {
            get
            {
                // Inverted: a set MO_LSENS_FLAG (0x0800) means the sensor is not an LDR, so
                // setting true clears the bit.
                if ((radarConfig["MO"].Data & MO_LSENS_FLAG) == MO_LSENS_FLAG)
                    return false;
                else return true;
            }
            set
            {
                short val = radarConfig["MO"].Data;
                if (!value)
                {
                    radarConfig["MO"].Data = (short)(MO_LSENS_FLAG | val);
                }
                else radarConfig["MO"].Data = (short)(~((short)MO_LSENS_FLAG) & val);
            }
        }

        public bool rs232AlwaysOn
        {
            get
            {
                // rs232AlwaysOn and rs232CableDet both read and write the single MD_TXON_FLAG bit
                // (0x0004) as opposites, so setting one changes the other. This one is true only
                // when power is configurable (version 133 or more), MD exists and the bit is set.
                if (isRS232PwrConfigurable)
                {
                    if ((radarConfig.isExist("MD")) &&
                         ((radarConfig["MD"].Data & MD_TXON_FLAG) == MD_TXON_FLAG))
                        return true;
                    else return false;

                }
                else return false;
            }
            set
            {
                if (isRS232PwrConfigurable)
                {
                    if (radarConfig.isExist("MD"))
                    {
                        if (value)
                        {
                            radarConfig["MD"].Data = (short)(radarConfig["MD"].Data | MD_TXON_FLAG);
                        }
                        else
                        {
                            radarConfig["MD"].Data = (short)((radarConfig["MD"].Data) & ~(MD_TXON_FLAG));
                        }
                    }
                }
            }
        }

        public bool rs232CableDet
        {
            get
            {
                // True when power is not configurable. When it is configurable but MD is absent
                // this returns false, the same as rs232AlwaysOn in that case. Setting false sets
                // MD_TXON_FLAG.
                if (isRS232PwrConfigurable)
                {
                    if ((radarConfig.isExist("MD")) &&
                            ((radarConfig["MD"].Data & MD_TXON_FLAG) != MD_TXON_FLAG))
                        return true;
                    else return false;
                }
                else return true;
            }
            set
            {
                if ((isRS232PwrConfigurable) && (radarConfig.isExist("MD")))
                {
                    if (!value)
                    {
                        radarConfig["MD"].Data = (short)(radarConfig["MD"].Data | MD_TXON_FLAG);
                    }
                    else
                    {
                        radarConfig["MD"].Data = (short)((radarConfig["MD"].Data) & ~(MD_TXON_FLAG));
                    }
                }
            }
        }

        /// <summary>
        /// Always false; setting it always throws exception. Use hasAuxRs232 to identify whether this radar has the property or not
        /// </summary>
        public bool isAuxRs232Enabled
        {
            // Always false, since no aux port is reported.
            get { return false; }
            // Any assignment throws, and the message ends with the value's text, True or False.
            set { throw new Exception(CodeStrings.HARD_isAuxRs232Enabled + value.ToString()); }
        }


        #endregion
    }
}
