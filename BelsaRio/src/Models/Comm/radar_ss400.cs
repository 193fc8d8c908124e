/*
 * Adds one radar model family's configuration on top of radar_doppler_generic. The constructor
 * registers the HT, IO, MO, an, op, SH and RS words in radarConfig and parses the CAPEX0 token
 * into a bit mask. The properties then read and write single bits or bit fields of the radarConfig
 * words MO, MD, IO, TR, SF and op. Capability checks gate many of these accessors, and they take
 * one of three forms: radarver thresholds, bits of captag, or bits of CAPEX0_TAG. No setter here
 * talks to the device; each does a read-modify-write of the value held in radarConfig.
 */
using System;
using System.Resources;
using BelsaRio.StatsAnalyzer.Internationalization;
using System.Globalization;

namespace BelsaRio.Models.Comm
{
    /// <summary>
    /// The flag fields below are instance fields rather than constants, so each object holds its
    /// own copy. The properties further down combine them with radarConfig words.
    /// </summary>
    public class radar_ss400 : radar_doppler_generic, radar_interface
    {
        /// <summary>
        /// Capability bits parsed from the CAPEX0 token in the constructor. The value stays 0 when
        /// the token is empty or holds only zeros and x characters, and then every CAPEX0_TAG bit
        /// test below fails.
        /// </summary>
        ulong CAPEX0_TAG;

        /// <summary>
        /// Masks tested against CAPEX0_TAG. TRGBLINK_MODES gates the per-trigger blink speed mode,
        /// and DISPHIST gates the display histogram option.
        /// </summary>
        ulong CAPEX0_TRGBLINK_MODES      = 0x40; //new on Gen3.8.4
        ulong CAPEX0_DISPHIST            = 0x80; //new on Gen3.8.0

        /// <summary>
        /// Table returned by getSupportedBaudRateList. Each row holds a baud rate in its first
        /// column and a second value, which is 0 on every row but the 57600 one. The override
        /// returns this array itself, so a caller that changes an element changes this object's
        /// list.
        /// </summary>
        protected int[,] baudrates = { { 1200, 0 }, { 2400, 0 }, { 9600, 0 }, { 19200, 0 }, { 57600, 113 }, { 115200, 0 } };

        /// <summary>
        /// Bits within the MO word of radarConfig. The word is a short, so an MO value with bit 15
        /// (MO_STROBEDB_FLAG, 0x08000) set reads as negative.
        /// </summary>
        int MO_DOPPLER_DISPHIST_FLAG  = 0x00020;  //new on Gen3.8.0
        int MO_LSENS_FLAG             = 0x00800;
        int MO_OUTDIR_FLAG            = 0x01000;
        int MO_SPEEDGNG_FLAG          = 0x02000;
        int MO_MAXBAT_FLAG            = 0x04000;
        int MO_STROBEDB_FLAG          = 0x08000; //new on Gen3.2.8

        /// <summary>
        /// Bits within the MD word of radarConfig. Every MD setter below checks
        /// radarConfig.isExist("MD") first and skips the write when the word is absent.
        /// </summary>
        int MD_UVL_FLAG               = 0x00001; //under voltage lockout
        int MD_AVGSP_FLAG             = 0x00002; //new on Gen3.2.3
        int MD_TXON_FLAG              = 0x00004; //new on Gen3.2.6, RS232 power always on
        int MD_NOCOUNTUP_FLAG         = 0x00008; //new on Gen3.3.1
        int MD_HRSTATS_FLAG           = 0x00010; //new on Gen3.2.7
        int MD_SPLIT_TRIG_FLAG        = 0x00020; //new on Gen3.6.1, split trigger outputs output spd, cnt
        int MD_SPLIT_STRB_FLAG        = 0x00040; //new on Gen3.8.1, split strobe speed, count
        int MD_RS_BLINK_DISABLE_FLAG  = 0x00080; //new on Gen3.8.2, disable blink trigger when rs232 message is requested.
        int MD_BIDIR_FLAG             = 0x00100; //new on Gen3.8.4, enable BIDIR trigger mode
        int MD_DOPPLER_GSSTRICT_FLAG  = 0x02000; //new on Gen4.0.19, change the muzzle velocity correction to a strict correction filter

        /// <summary>
        /// Three-bit field at bits 13 to 15 of the SF word. GroundSpeedTrackingFiltertingMode reads
        /// and writes it with a shift of 13.
        /// </summary>
        ushort SF_DOPPLER_GSMODE      = 0xE000;  //new on Gen4.0.38, Muzzle velocity correction filtering mode (Fastest|Fast|Real time w/Ground Speed correction|Fast w/Ground Speed Correction)

        /// <summary>
        /// Bit of the op word tested by isPNL10Enabled. When it is set, the SH word replaces HI as
        /// the upper cutoff and the trigger outputs stop being configurable.
        /// </summary>
        short OP_CONSOLESPI_FLAG      = 0x01;

        /// <summary>
        /// Per-trigger bits within one byte of the IO word. Trigger 1 uses the low byte (IO_1_SHIFT
        /// 0) and trigger 2 the high byte (IO_2_SHIFT 8), and each mask is shifted by that amount
        /// before use.
        /// </summary>
        short IO_PWM_ENABLE = 0x01; //use PWM instead of pullup
        short IO_ACTIVE_HIGH = 0x02; //Default is low

        /// <summary>
        /// IO_BLINK_EN covers bits 2 and 3 of a trigger byte. trigOpXBlinkState reads both bits as
        /// a value from 0 to 3, while trigOpXBlinkEn counts as enabled only when both are set.
        /// IO_BLINK_SP_MASK covers bits 4 and 5, which trigOpXBlinkMode reads.
        /// </summary>
        short IO_BLINK_EN = 0x0C; //new on Gen3.4.0, lock output after detect, 2 bits for triggers so we can still have blinking mode enabled and lock enabled, this is an enable
        short IO_BLINK_SP_MASK = 0x30; //3 bits need to enable and shift et to decide which direction to lock

        short IO_X_SHIFT = 8;

        /// <summary>
        /// Bit positions that match the masks above: PWM at bit 0, active high at bit 1, blink at
        /// bits 2 to 3, blink speed at bits 4 to 5.
        /// </summary>
        short IO_PWM_SHIFT = 0;
        short IO_AH_SHIFT = 1;
        short IO_BLINK_SHIFT = 2;
        short IO_BLINK_SP_SHIFT = 4; //speed above or below speed hi, stop data filter speed

        //IO_BLINK_TYPE
        short IO_BLINK_TYPE_OFF = 0;
        short IO_BLINK_TYPE_EVEN = 0x01;
        short IO_BLINK_TYPE_ODD = 0x02; //should flash off when PWM on when blinking together

        //IO_BLINK_SP
        short IO_BLINK_SP_ANY = 0; //flash for any speed, only valid when speed hi compare enabled
        short IO_BLINK_SP_ABOVE = 0x01;
        short IO_BLINK_SP_BELOW = 0x02;

        short IO_1_SHIFT = 0;
        short IO_2_SHIFT = 8;

        /// <summary>
        /// Layout of each trigger byte of the TR word: bits 0 to 5 hold the mode and bits 6 to 7
        /// the direction. Trigger 2 uses the high byte through TR_2_SHIFT.
        /// </summary>
        short TR_MODE_MASK = 0x3F; //ignore direction for now...
        short TR_DIR_MASK = 0xC0;

        short TR_MODE_SHIFT = 0;
        short TR_DIR_SHIFT = 6;

        short TR_1_SHIFT = 0;
        short TR_2_SHIFT = 8;

        //STREAMS
        ushort SM_TGINFOSTREAM = 0x0010; //stats only
        /// <summary>
        /// SM_PKSTREAM and SM_FFTSTREAM are handed out through the mask_sm_peakstream and
        /// mask_sm_fftstream overrides.
        /// </summary>
        ushort SM_PKSTREAM = 0x0020;
        ushort SM_MODEM_ECHO = 0x80;
        ushort SM_FFTSTREAM = 0x100;

        ushort SF_GROUND_SPEED_FILTER = 0xE000;

        /// <summary>
        /// Registers this model's extra configuration words with an initial value of 0, then loads
        /// CAPEX0_TAG from the token that radarobjthd reports.
        /// </summary>
        public radar_ss400(IRadarCommClassThd radarobjthd)
            : base(radarobjthd)
        {
            radarConfig.Add("HT", (short)0, true, false);
            radarConfig.Add("IO", (short)0, true, false);
            radarConfig.Add("MO", (short)0, true, false);
            radarConfig.Add("an", (short)0, false, false);
            radarConfig.Add("op", (short)0, false, false); //fadk is optional, may not get read in radar
            radarConfig.Add("SH", (short)0, true, false); //speed high runtime config, reset to 0x0000
            radarConfig.Add("RS", (short)0, true, false); //RS232 ver>116

            string s = radarobjthd.getTokenVal("CAPEX0");

            // TrimStart strips every leading '0', 'x' or 'X' character, not only a 0x prefix. So
            // "0x00C0" becomes "C0" and parses to 0xC0, while "0x0000" becomes empty and leaves
            // CAPEX0_TAG at 0.
            s = s.TrimStart(new char[] { '0', 'X', 'x' });

            if (!string.IsNullOrEmpty(s))
            {
                // AllowHexSpecifier does not accept a 0x prefix, which is why the trim above is
                // needed. Any non-hex character makes UInt64.Parse throw FormatException out of
                // the constructor.
                CAPEX0_TAG = UInt64.Parse(s, System.Globalization.NumberStyles.AllowHexSpecifier);
            }
        }

        /// <summary>
        /// The base(copyOf) call runs first, then this class's own CAPEX0_TAG is copied from
        /// copyOf. The flag fields need no copy because their initializers give every instance the
        /// same values.
        /// </summary>
        public radar_ss400(radar_ss400 copyOf)
            : base(copyOf)
        {
            CAPEX0_TAG = copyOf.CAPEX0_TAG;
        }

        protected override int[,] getSupportedBaudRateList()
        {
            return baudrates;
        }

        /// <summary>
        /// Upper speed limit chosen by radarType and units. For SS400, UN_MPH gives 100, UN_KPH
        /// 161, UN_MPS 45 and UN_FPS 150. For SS400U the same units give 17, 27, 8 and 25. Any
        /// other radar type throws with a localized message naming the type.
        /// </summary>
        public int maxspd
        {
            get
            {
                if (radarType == radarTypeEnum.SS400)
                {
                    if (units == radarunits.UN_MPH)
                    {
                        return 100;
                    }
                    else if (units == radarunits.UN_KPH)
                    {
                        return 161;
                    }
                    else if (units == radarunits.UN_MPS)
                    {
                        return 45;
                    }
                    else if (units == radarunits.UN_FPS)
                    {
                        return 150;
                    }
                }
                else if (radarType == radarTypeEnum.SS400U)
                {
                    if (units == radarunits.UN_MPH)
                    {
                        return 17;
                    }
                    else if (units == radarunits.UN_KPH)
                    {
                        return 27;
                    }
                    else if (units == radarunits.UN_MPS)
                    {
                        return 8;
                    }
                    else if (units == radarunits.UN_FPS)
                    {
                        return 25;
                    }
                }
                else
                {
                    throw new Exception(string.Format(BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_SS400Error, radarType));
                }

                // Reached only for SS400 or SS400U when units matches none of the four values
                // above.
                return 100;
            }
        }

        /// <summary>
        /// Version gates, each true once radarver reaches its threshold: 117 here, then 125, 124,
        /// 116 and 116 below. Unlike the console and RS232 checks further down, these compare the
        /// whole radarver, not radarver % 10000.
        /// </summary>
        public bool supportsDemoMode
        {
            get
            {
                if (radarver >= 117)
                {
                    return true;
                }
                return false;
            }
        }

        public bool supportsStrobeAboveHI
        {
            get
            {
                if (radarver >= 125)
                {
                    return true;
                }
                return false;
            }
        }

        public bool supportsSpeedHigh
        {
            get
            {
                if (radarver >= 124)
                {
                    return true;
                }
                return false;
            }
        }

        public bool supportsBatteryOptimized
        {
            get
            {
                if (radarver >= 116)
                {
                    return true;
                }
                return false;
            }
        }

        public bool supportsStrobe
        {
            get
            {
                if (radarver >= 116)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// True when bit OP_CONSOLESPI_FLAG of the op word is set. It decides between the SH and HI
        /// words in upperCutoffSpeed_SH_or_HI and makes isTriggerOutputsConfigurable false.
        /// </summary>
        public bool isPNL10Enabled
        {
            get
            {
                if ((radarConfig["op"].Data & OP_CONSOLESPI_FLAG) == OP_CONSOLESPI_FLAG)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Each MO reader masks the word with one flag and compares the result with the flag, so
        /// only that bit decides the answer. These are the read-back counterparts of the set-only
        /// set* properties further down.
        /// </summary>
        public bool isBatteryOptimized
        {
            get
            {
                if ((radarConfig["MO"].Data & MO_MAXBAT_FLAG) == MO_MAXBAT_FLAG)
                {
                    return true;
                }
                return false;
            }
        }

        public bool isStrobeAboveHI
        {
            get
            {
                if ((radarConfig["MO"].Data & MO_STROBEHI_FLAG) == MO_STROBEHI_FLAG)
                {
                    return true;
                }
                return false;
            }
        }

        public bool isStrobeAboveSP
        {
            get
            {
                if ((radarConfig["MO"].Data & MO_STROBESP_FLAG) == MO_STROBESP_FLAG)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The short MO word is sign-extended to int before the mask, yet a set bit 15 still gives
        /// 0x8000 &amp; 0x8000 == 0x8000. So a negative MO reads as steady.
        /// </summary>
        public bool isStrobeSteady
        {
            get
            {
                if ((radarConfig["MO"].Data & MO_STROBEDB_FLAG) == MO_STROBEDB_FLAG)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Demo mode lives in the SF word and is decoded by _sffilters, not by a mask in this
        /// class. setDemoMode writes it back through the same helper.
        /// </summary>
        public bool isModeDemo
        {
            get
            {
                short sf = radarConfig["SF"].Data;
                return _sffilters.IsModeDemo(sf);
            }
        }

        public bool isRotaryEnabled
        {
            get
            {
                if ((radarConfig["MO"].Data & MO_ROTSWITCH_FLAG) == MO_ROTSWITCH_FLAG)
                {
                    return true;
                }
                return false;
            }
        }

        public bool isSpeedsGanged
        {
            get
            {
                if ((radarConfig["MO"].Data & MO_SPEEDGNG_FLAG) == MO_SPEEDGNG_FLAG)
                {
                    return true;
                }
                return false;
            }
        }

        //same as HI for non PNL10
        public short upperCutoffSpeed_SH_or_HI
        {
            // Getter and setter make the same PNL10 choice. A value written while the op console
            // flag is set lands in SH, so it no longer shows through this property once that flag
            // is cleared.
            get
            {
                if (isPNL10Enabled) //so we can see the max in the GUI
                {
                    return radarConfig["SH"].Data;
                }
                else
                {
                    return radarConfig["HI"].Data;
                }
            }
            set
            {
                if (isPNL10Enabled)
                {
                    radarConfig["SH"].Data = value;
                }
                else
                {
                    radarConfig["HI"].Data = value;
                }
            }
        }

        /// <summary>
        /// Set-only properties that flip one MO bit and leave the rest unchanged. OR sets the flag,
        /// AND with its complement clears it, and the int result is cast back to short. Example: MO
        /// 0x0010 with true here gives 0x4010. setStrobeSteady on 0x0010 gives 0x8010, which is
        /// stored as the negative short -32752.
        /// </summary>
        public bool setBatteryOptimized
        {
            set
            {
                short mo = radarConfig["MO"].Data;
                if (value)
                {
                    mo = (short)(MO_MAXBAT_FLAG | mo);
                }
                else
                {
                    mo = (short)(~MO_MAXBAT_FLAG & mo);
                }
                radarConfig["MO"].Data = mo;
            }
        }

        public bool setSpeedsGanged
        {
            set
            {
                short mo = radarConfig["MO"].Data;
                if (value)
                {
                    mo = (short)(MO_SPEEDGNG_FLAG | mo);
                }
                else
                {
                    mo = (short)(~MO_SPEEDGNG_FLAG & mo);
                }
                radarConfig["MO"].Data = mo;
            }
        }

        public bool setRotaryEnabled
        {
            set
            {
                short mo = radarConfig["MO"].Data;
                if (value)
                {
                    mo = (short)(MO_ROTSWITCH_FLAG | mo);
                }
                else
                {
                    mo = (short)(~MO_ROTSWITCH_FLAG & mo);
                }
                radarConfig["MO"].Data = mo;
            }
        }

        public bool setStrobeAboveSP
        {
            set
            {
                short mo = radarConfig["MO"].Data;
                if (value)
                {
                    mo = (short)(MO_STROBESP_FLAG | mo);
                }
                else
                {
                    mo = (short)(~MO_STROBESP_FLAG & mo);
                }
                radarConfig["MO"].Data = mo;
            }
        }

        public bool setStrobeAboveHI
        {
            set
            {
                short mo = radarConfig["MO"].Data;
                if (value)
                {
                    mo = (short)(MO_STROBEHI_FLAG | mo);
                }
                else
                {
                    mo = (short)(~MO_STROBEHI_FLAG & mo);
                }
                radarConfig["MO"].Data = mo;
            }
        }

        public bool setStrobeSteady
        {
            set
            {
                short mo = radarConfig["MO"].Data;
                if (value)
                {
                    mo = (short)(MO_STROBEDB_FLAG | mo);
                }
                else
                {
                    mo = (short)(~MO_STROBEDB_FLAG & mo);
                }
                radarConfig["MO"].Data = mo;
            }
        }

        /// <summary>
        /// _sffilters.SetDemoMode receives the current SF value and returns the new one, which
        /// replaces the whole SF word.
        /// </summary>
        public bool setDemoMode
        {
            set
            {
                short sf = radarConfig["SF"].Data;
                radarConfig["SF"].Data = _sffilters.SetDemoMode(value, sf);
            }
        }

        #region triggers

        /// <summary>
        /// Trigger outputs are reported as fixed while the PNL10 console flag in op is set, and as
        /// configurable otherwise.
        /// </summary>
        public bool isTriggerOutputsConfigurable
        {
            get
            {
                if (isPNL10Enabled)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Each captag check is true only when its bit is set: 0x100 here, then 0x40000 for the
        /// peak stream, 0x40000000 for the FFT stream, 0x80 for the slow filter and 0x2 for
        /// extended units.
        /// </summary>
        public override bool isOtherSFfiltersSupported
        {
            get
            {
                if ((captag & 0x100UL) == 0x100UL)
                {
                    return true;
                }
                return false;
            }
        }

        public override bool isPeakStreamSupported
        {
            get
            {
                bool ret = false;
                if ((captag & 0x40000UL) == 0x40000UL)
                {
                    ret = true;
                }
                return ret;
            }
        }

        public override bool isFFTStreamSupported
        {
            get
            {
                bool ret = false;
                if ((captag & 0x40000000UL) == 0x40000000UL)
                {
                    ret = true;
                }
                return ret;
            }
        }

        #region STREAM

        /// <summary>
        /// Overrides that return this model's stream bits, SM_PKSTREAM (0x20) and SM_FFTSTREAM
        /// (0x100).
        /// </summary>
        public override ushort mask_sm_peakstream
        {
            get
            {
                return SM_PKSTREAM;
            }
        }

        public override ushort mask_sm_fftstream
        {
            get
            {
                return SM_FFTSTREAM;
            }
        }
        #endregion

        public override bool isSlowFltSupported
        {
            get
            {
                if ((captag & 0x80UL) == 0x80UL)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Fixed answers that do not depend on radarver or captag. Direction detection is
        /// supported; tuning fork mode and fast output are not.
        /// </summary>
        public override bool isDetDirectionSupported
        {
            get
            {
                return true;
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
                if ((captag & 0x2UL) == 0x2UL)
                {
                    return true;
                }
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
        /// Constant rate of 3, independent of version or configuration.
        /// </summary>
        public int updateRatePerSec
        {
            get
            {
                return 3;
            }
        }

        /// <summary>
        /// Requires both captag bit 0x10 and isStatsEn. While statistics are off, trueAvgSpeedEn
        /// therefore reads false and ignores writes, even when the capability bit is set.
        /// </summary>
        public override bool isTrueAvgSpedModeSupported
        {
            get
            {
                if ((captag & 0x10UL) == 0x10UL && isStatsEn)
                {
                    return true;
                }
                return false;
            }
        }

        public bool hasAuxRs232
        {
            get
            {
                return false;
            }
        }

        public bool isPRIConsoleUserControlled
        {
            get
            {
                return true; //pri console asays user on
            }
        }

        /// <summary>
        /// This model has no auxiliary console port, so both accessors throw with the STR_NoAuxPort
        /// message, consistent with hasAuxRs232 returning false.
        /// </summary>
        public bool auxConsoleEn
        {
            get
            {
                throw new Exception(StringResources.STR_NoAuxPort);
            }
            set
            {
                throw new Exception(StringResources.STR_NoAuxPort);
            }
        }

        /// <summary>
        /// Ruled out whenever isUART7Bits reports the RS word as 7-bit. Otherwise it needs radarver
        /// % 10000 of at least 113. The modulo keeps only the last four decimal digits, so 10125
        /// passes as 125 while 20105 fails as 105.
        /// </summary>
        public override bool consoleModeBinarySupported
        {
            get
            {
                if (isUART7Bits(radarConfig["RS"].Data))
                {
                    return false;
                }
                if (radarver % 10000 >= 113)
                {
                    return true;
                }
                return false;
            }
        }

        public override bool consoleModeLeadingPlusWithCRSupported
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Same 7-bit UART and 113 version rule as consoleModeBinarySupported.
        /// </summary>
        public override bool consoleModeLeadingPlusWithCRLFSupported
        {
            get
            {
                if (isUART7Bits(radarConfig["RS"].Data))
                {
                    return false;
                }
                if (radarver % 10000 >= 113)
                {
                    return true;
                }
                return false;
            }
        }

        public override bool consoleModeLeading_S_WithCRLFSupported
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gates rs232AlwaysOn and rs232CableDet. It compares only the last four decimal digits of
        /// radarver against 133.
        /// </summary>
        public bool isRS232PwrConfigurable
        {
            get
            {
                if (radarver % 10000 >= 133)
                {
                    return true;
                }
                return false;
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

        /// <summary>
        /// One-line gates on radarver % 10000: 130 for low-voltage power down (checked by
        /// lowVPwrDnEn), 107 for disabling the microwave, and 113 for the light sensor type. The
        /// light sensor itself is always reported as supported.
        /// </summary>
        public bool islowVPwrDnSupported { get { if (radarver % 10000 >= 130) { return true; } return false; } }
        public bool isDisableMicrowaveSupported { get { if (radarver % 10000 >= 107) { return true; } return false; } }
        public bool isLightSensorSupported { get { return true; } }
        public bool isLightSensorTypeSupported { get { if (radarver % 10000 >= 113) { return true; } return false; } }

        /// <summary>
        /// The getter is true only when MD exists, the feature is supported and the bit is set; the
        /// setter does nothing unless MD exists and the feature is supported. MD is cast to ushort
        /// before the OR or AND, so the mask acts on the 16-bit pattern, then the result is cast
        /// back to short. Example: MD 0x0001 with value true gives 0x0021.
        /// </summary>
        public override bool isSplitTrigEn
        {
            get
            {
                if (radarConfig.isExist("MD") && isSplitTrigSupported && (radarConfig["MD"].Data & MD_SPLIT_TRIG_FLAG) == MD_SPLIT_TRIG_FLAG)
                {
                    return true;
                }
                return false;
            }
            set
            {
                if (radarConfig.isExist("MD") && isSplitTrigSupported)
                {
                    if (value)
                    {
                        radarConfig["MD"].Data = (short)((ushort)radarConfig["MD"].Data | MD_SPLIT_TRIG_FLAG);
                    }
                    else
                    {
                        radarConfig["MD"].Data = (short)((ushort)radarConfig["MD"].Data & ~MD_SPLIT_TRIG_FLAG);
                    }
                }
            }
        }

        public override bool isPNL10SplitStrbEn
        {
            get
            {
                if (radarConfig.isExist("MD") && isPNL10SplitStrbSupported && (radarConfig["MD"].Data & MD_SPLIT_STRB_FLAG) == MD_SPLIT_STRB_FLAG)
                {
                    return true;
                }
                return false;
            }
            set
            {
                if (radarConfig.isExist("MD") && isPNL10SplitStrbSupported)
                {
                    if (value)
                    {
                        radarConfig["MD"].Data = (short)((ushort)radarConfig["MD"].Data | MD_SPLIT_STRB_FLAG);
                    }
                    else
                    {
                        radarConfig["MD"].Data = (short)((ushort)radarConfig["MD"].Data & ~MD_SPLIT_STRB_FLAG);
                    }
                }
            }
        }

        public override bool countupDisable
        {
            get
            {
                if (radarConfig.isExist("MD") && isCountUpDisableSupported && (radarConfig["MD"].Data & MD_NOCOUNTUP_FLAG) == MD_NOCOUNTUP_FLAG)
                {
                    return true;
                }
                return false;
            }
            set
            {
                if (radarConfig.isExist("MD") && isCountUpDisableSupported)
                {
                    if (value)
                    {
                        radarConfig["MD"].Data = (short)((ushort)radarConfig["MD"].Data | MD_NOCOUNTUP_FLAG);
                    }
                    else
                    {
                        radarConfig["MD"].Data = (short)((ushort)radarConfig["MD"].Data & ~MD_NOCOUNTUP_FLAG);
                    }
                }
            }
        }

        public override bool rs232BlinkDisable
        {
            get
            {
                if (radarConfig.isExist("MD") && isRS232BlinkDisableSupported && (radarConfig["MD"].Data & MD_RS_BLINK_DISABLE_FLAG) == MD_RS_BLINK_DISABLE_FLAG)
                {
                    return true;
                }
                return false;
            }
            set
            {
                if (radarConfig.isExist("MD") && isRS232BlinkDisableSupported)
                {
                    if (value)
                    {
                        radarConfig["MD"].Data = (short)((ushort)radarConfig["MD"].Data | MD_RS_BLINK_DISABLE_FLAG);
                    }
                    else
                    {
                        radarConfig["MD"].Data = (short)((ushort)radarConfig["MD"].Data & ~MD_RS_BLINK_DISABLE_FLAG);
                    }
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
        /// isBiDirectionalSupported is fixed to true above, so in this class only the presence of
        /// MD decides whether the bit is read or written.
        /// </summary>
        public override bool biDirectional
        {
            get
            {
                if (!radarConfig.isExist("MD") || !isBiDirectionalSupported)
                {
                    return false;
                }
                if ((radarConfig["MD"].Data & MD_BIDIR_FLAG) == MD_BIDIR_FLAG)
                {
                    return true;
                }
                return false;
            }
            set
            {
                if (radarConfig.isExist("MD") && isBiDirectionalSupported)
                {
                    if (value)
                    {
                        radarConfig["MD"].Data = (short)((ushort)radarConfig["MD"].Data | MD_BIDIR_FLAG);
                    }
                    else
                    {
                        radarConfig["MD"].Data = (short)((ushort)radarConfig["MD"].Data & ~MD_BIDIR_FLAG);
                    }
                }
            }
        }

        /// <summary>
        /// Uses MD_UVL_FLAG, bit 0 of MD, gated by islowVPwrDnSupported (radarver % 10000 of at
        /// least 130).
        /// </summary>
        public bool lowVPwrDnEn
        {
            get
            {
                if (radarConfig.isExist("MD") && islowVPwrDnSupported && (radarConfig["MD"].Data & MD_UVL_FLAG) == MD_UVL_FLAG)
                {
                    return true;
                }
                return false;
            }
            set
            {
                if (radarConfig.isExist("MD") && islowVPwrDnSupported)
                {
                    if (value)
                    {
                        radarConfig["MD"].Data = (short)((ushort)radarConfig["MD"].Data | MD_UVL_FLAG);
                    }
                    else
                    {
                        radarConfig["MD"].Data = (short)((ushort)radarConfig["MD"].Data & ~MD_UVL_FLAG);
                    }
                }
            }
        }

        /// <summary>
        /// Gated by isTrueAvgSpedModeSupported, which includes isStatsEn. Turning statistics off
        /// hides this flag without clearing it in MD.
        /// </summary>
        public bool trueAvgSpeedEn
        {
            get
            {
                if (radarConfig.isExist("MD") && isTrueAvgSpedModeSupported && (radarConfig["MD"].Data & MD_AVGSP_FLAG) == MD_AVGSP_FLAG)
                {
                    return true;
                }
                return false;
            }
            set
            {
                if (radarConfig.isExist("MD") && isTrueAvgSpedModeSupported)
                {
                    if (value)
                    {
                        radarConfig["MD"].Data = (short)((ushort)radarConfig["MD"].Data | MD_AVGSP_FLAG);
                    }
                    else
                    {
                        radarConfig["MD"].Data = (short)((ushort)radarConfig["MD"].Data & ~MD_AVGSP_FLAG);
                    }
                }
            }
        }

        /// <summary>
        /// Both get and set throw, matching isTuningForkModeSupported returning false.
        /// </summary>
        public bool tuningForkModeEn
        {
            get
            {
                throw new Exception(StringResources.STR_TuningForkModeNotSupported);
            }
            set
            {
                throw new Exception(StringResources.STR_TuningForkModeNotSupported);
            }
        }

        /// <summary>
        /// Inverted view of IO_ACTIVE_HIGH (bit 1) in trigger 1's byte: a clear bit means active
        /// low, and setting true clears the bit. Example: IO 0x0D02 reads false for trigger 1,
        /// whose byte 0x02 has bit 1 set. It reads true for trigger 2, whose byte 0x0D has bit 1
        /// clear.
        /// </summary>
        public bool trigOp1ActiveLow
        {
            get
            {
                if (((radarConfig["IO"].Data >> IO_1_SHIFT) & IO_ACTIVE_HIGH) == IO_ACTIVE_HIGH)
                {
                    return false;
                }
                return true;
            }
            set
            {
                short val = radarConfig["IO"].Data; 

                if (value)
                {
                    radarConfig["IO"].Data = (short)(val & ~(IO_ACTIVE_HIGH << IO_1_SHIFT));
                }
                else
                {
                    radarConfig["IO"].Data = (short)((ushort)val | ((ushort)IO_ACTIVE_HIGH << IO_1_SHIFT));
                }
            }
        }

        /// <summary>
        /// Same as trigOp1ActiveLow on the high byte. The right shift by 8 sign-extends a negative
        /// IO, but the mask keeps only bit 1 of the shifted value, so the result is unaffected.
        /// </summary>
        public bool trigOp2ActiveLow
        {
            get
            {
                if (((radarConfig["IO"].Data >> IO_2_SHIFT) & IO_ACTIVE_HIGH) == IO_ACTIVE_HIGH)
                {
                    return false;
                }
                return true;
            }
            set
            {
                short val = radarConfig["IO"].Data; 

                if (value)
                {
                    radarConfig["IO"].Data = (short)(val & ~(IO_ACTIVE_HIGH << IO_2_SHIFT));
                }
                else
                {
                    radarConfig["IO"].Data = (short)((ushort)val | ((ushort)IO_ACTIVE_HIGH << IO_2_SHIFT));
                }
            }
        }

        /// <summary>
        /// Direct view of IO_PWM_ENABLE (bit 0) in trigger 1's byte. IO 0x0D02 gives false here and
        /// true for trigger 2.
        /// </summary>
        public bool trigOp1EnPWM
        {
            get
            {
                if (((radarConfig["IO"].Data >> IO_1_SHIFT) & IO_PWM_ENABLE) == IO_PWM_ENABLE)
                {
                    return true;
                }
                return false;
            }
            set
            {
                short val = radarConfig["IO"].Data; 

                if (!value)
                {
                    radarConfig["IO"].Data = (short)(val & ~(IO_PWM_ENABLE << IO_1_SHIFT));
                }
                else
                {
                    radarConfig["IO"].Data = (short)((ushort)val | ((ushort)IO_PWM_ENABLE << IO_1_SHIFT));
                }
            }
        }

        public bool trigOp2EnPWM
        {
            get
            {
                if (((radarConfig["IO"].Data >> IO_2_SHIFT) & IO_PWM_ENABLE) == IO_PWM_ENABLE)
                {
                    return true;
                }
                return false;
            }
            set
            {
                short val = radarConfig["IO"].Data; 

                if (!value)
                {
                    radarConfig["IO"].Data = (short)(val & ~(IO_PWM_ENABLE << IO_2_SHIFT));
                }
                else
                {
                    radarConfig["IO"].Data = (short)((ushort)val | ((ushort)IO_PWM_ENABLE << IO_2_SHIFT));
                }
            }
        }

        /// <summary>
        /// Returns both blink bits (2 and 3 of the trigger byte) as a number from 0 to 3. With IO
        /// 0x0D02, trigger 1 reads 0 and trigger 2 reads (0x0D &amp; 0x0C) &gt;&gt; 2 = 3. The
        /// setter clears the two bits and ORs in the shifted value, leaving the trigger's other
        /// bits as they were.
        /// </summary>
        public override int trigOp1BlinkState
        {
            get
            {
                return (radarConfig["IO"].Data >> IO_1_SHIFT & IO_BLINK_EN) >> IO_BLINK_SHIFT;
            }
            set
            {
                short bits = (short) (value << IO_BLINK_SHIFT);
                bits <<= IO_1_SHIFT;
                radarConfig["IO"].Data = (short)((radarConfig["IO"].Data & ~(IO_BLINK_EN << IO_1_SHIFT)) | bits);
            }
        }


        /// <summary>
        /// Same layout as trigOp1BlinkState on the high byte. The bits are built in a short, so
        /// value 3 becomes 0x000C and then 0x0C00 before the merge.
        /// </summary>
        public override int trigOp2BlinkState
        {
            get
            {
                return (radarConfig["IO"].Data >> IO_2_SHIFT & IO_BLINK_EN) >> IO_BLINK_SHIFT;
            }
            set
            {
                short bits = (short) (value << IO_BLINK_SHIFT);
                bits <<= IO_2_SHIFT;
                radarConfig["IO"].Data = (short)((radarConfig["IO"].Data & ~(IO_BLINK_EN << IO_2_SHIFT)) | bits);
            }
        }

        /// <summary>
        /// Blink speed field, bits 4 and 5 of the trigger byte. It reads as 0 to 3 when CAPEX0
        /// reports trigger blink modes and as -1 otherwise, and the setter is ignored without that
        /// capability. Example: trigger byte 0x1C gives (0x1C &amp; 0x30) &gt;&gt; 4 = 1.
        /// </summary>
        public int trigOp1BlinkMode
        {
            get
            {
                if (!isTriggerBlinkModeSupported)
                {
                    return -1;
                }
                else
                {
                    return (radarConfig["IO"].Data >> IO_1_SHIFT & IO_BLINK_SP_MASK) >> IO_BLINK_SP_SHIFT;
                }
            }
            set
            {
                if (isTriggerBlinkModeSupported)
                {
                    short bits = (short)(value << IO_BLINK_SP_SHIFT);
                    bits <<= IO_1_SHIFT;
                    radarConfig["IO"].Data = (short)((radarConfig["IO"].Data & ~(IO_BLINK_SP_MASK << IO_1_SHIFT)) | bits);
                }
            }
        }

        /// <summary>
        /// Same as trigOp1BlinkMode, on trigger 2's byte.
        /// </summary>
        public int trigOp2BlinkMode
        {
            get
            {
                if (!isTriggerBlinkModeSupported)
                {
                    return -1;
                }
                else
                {
                    return (radarConfig["IO"].Data >> IO_2_SHIFT & IO_BLINK_SP_MASK) >> IO_BLINK_SP_SHIFT;
                }
            }
            set
            {
                if (isTriggerBlinkModeSupported)
                {
                    short bits = (short)(value << IO_BLINK_SP_SHIFT);
                    bits <<= IO_2_SHIFT;
                    radarConfig["IO"].Data = (short)((radarConfig["IO"].Data & ~(IO_BLINK_SP_MASK << IO_2_SHIFT)) | bits);
                }
            }
        }

        /// <summary>
        /// True only when both blink bits are set, which is value 3 in trigOp1BlinkState; a state
        /// of 1 or 2 reads false here. Enabling sets both bits and disabling clears both.
        /// </summary>
        public  bool trigOp1BlinkEn
        {
            get
            {
                if (((radarConfig["IO"].Data >> IO_1_SHIFT) & IO_BLINK_EN) == IO_BLINK_EN)
                {
                    return true;
                }
                return false;
            }
            set
            {
                short val = radarConfig["IO"].Data; 

                if (!value)
                {
                    radarConfig["IO"].Data = (short)(val & ~(IO_BLINK_EN << IO_1_SHIFT));
                }
                else
                {
                    radarConfig["IO"].Data = (short)((ushort)val | ((ushort)IO_BLINK_EN << IO_1_SHIFT));
                }
            }
        }

        /// <summary>
        /// Same as trigOp1BlinkEn, on the high byte of IO.
        /// </summary>
        public bool trigOp2BlinkEn
        {
            get
            {
                if (((radarConfig["IO"].Data >> IO_2_SHIFT) & IO_BLINK_EN) == IO_BLINK_EN)
                {
                    return true;
                }
                return false;
            }
            set
            {
                short val = radarConfig["IO"].Data; 

                if (!value)
                {
                    radarConfig["IO"].Data = (short)(val & ~(IO_BLINK_EN << IO_2_SHIFT));
                }
                else
                {
                    radarConfig["IO"].Data = (short)((ushort)val | ((ushort)IO_BLINK_EN << IO_2_SHIFT));
                }
            }
        }

        /// <summary>
        /// Example: TR 0x8243 gives trigger 1 mode 3 and direction 1 from byte 0x43, and trigger 2
        /// mode 2 and direction 2 from byte 0x82. Each setter clears only its own field before
        /// ORing in the shifted value.
        /// </summary>
        public override int trigOp1Mode
        {
            get
            {
                return (radarConfig["TR"].Data >> TR_1_SHIFT & TR_MODE_MASK) >> TR_MODE_SHIFT;
            }
            set
            {
                short bits = (short)(value << TR_MODE_SHIFT);
                bits <<= TR_1_SHIFT;
                radarConfig["TR"].Data = (short)((radarConfig["TR"].Data & ~(TR_MODE_MASK << TR_1_SHIFT)) | bits);
            }
        }

        /// <summary>
        /// Direction field of trigger 1, computed as (TR &amp; 0xC0) &gt;&gt; 6, so a low byte of
        /// 0x43 yields 1.
        /// </summary>
        public override int trigOp1Dir
        {
            get
            {
                return (radarConfig["TR"].Data >> TR_1_SHIFT & TR_DIR_MASK) >> TR_DIR_SHIFT;
            }
            set
            {
                short bits = (short)(value << TR_DIR_SHIFT);
                bits <<= TR_1_SHIFT;
                radarConfig["TR"].Data = (short)((radarConfig["TR"].Data & ~(TR_DIR_MASK << TR_1_SHIFT)) | bits);
            }
        }

        /// <summary>
        /// Trigger 2 reads the high byte. A negative TR is sign-extended by the shift, but
        /// TR_MODE_MASK drops the extra bits.
        /// </summary>
        public override int trigOp2Mode
        {
            get
            {
                return (radarConfig["TR"].Data >> TR_2_SHIFT & TR_MODE_MASK) >> TR_MODE_SHIFT;
            }
            set
            {
                short bits = (short)(value << TR_MODE_SHIFT);
                bits <<= TR_2_SHIFT;
                radarConfig["TR"].Data = (short)((radarConfig["TR"].Data & ~(TR_MODE_MASK << TR_2_SHIFT)) | bits);
            }
        }

        public override int trigOp2Dir
        {
            get
            {
                return (radarConfig["TR"].Data >> TR_2_SHIFT & TR_DIR_MASK) >> TR_DIR_SHIFT;
            }
            set
            {
                short bits = (short)(value << TR_DIR_SHIFT);
                bits <<= TR_2_SHIFT;
                radarConfig["TR"].Data = (short)((radarConfig["TR"].Data & ~(TR_DIR_MASK << TR_2_SHIFT)) | bits);
            }
        }
        #endregion

        #region Mode Options Mask

        /// <summary>
        /// Direct view of MO_RFOFF_FLAG in the MO word. The accessor itself does not check
        /// isDisableMicrowaveSupported.
        /// </summary>
        public bool disableMicrowaveTx
        {
            get
            {
                if ((radarConfig["MO"].Data & MO_RFOFF_FLAG) == MO_RFOFF_FLAG)
                {
                    return true;
                }
                return false;
            }
            set
            {
                short val = radarConfig["MO"].Data;
                if (value)
                {
                    radarConfig["MO"].Data = (short)(MO_RFOFF_FLAG | val);
                }
                else
                {
                    radarConfig["MO"].Data = (short)(~MO_RFOFF_FLAG & val);
                }
            }
        }


        /// <summary>
        /// Inverted view of MO_LSENS_FLAG: a clear bit means LDR. Setting true clears the flag and
        /// setting false sets it.
        /// </summary>
        public bool lightSensorIsLDR
        {
            get
            {
                if ((radarConfig["MO"].Data & MO_LSENS_FLAG) == MO_LSENS_FLAG)
                {
                    return false;
                }
                return true;
            }
            set
            {
                short val = radarConfig["MO"].Data;
                if (!value)
                {
                    radarConfig["MO"].Data = (short)(MO_LSENS_FLAG | val);
                }
                else
                {
                    radarConfig["MO"].Data = (short)(~MO_LSENS_FLAG & val);
                }
            }
        }

        /// <summary>
        /// Reads MD_TXON_FLAG only when isRS232PwrConfigurable is true, and reads false otherwise.
        /// rs232CableDet is the inverse view of the same bit, so setting one of them to true makes
        /// the other read false.
        /// </summary>
        public bool rs232AlwaysOn
        {
            get
            {
                if (isRS232PwrConfigurable)
                {
                    if (radarConfig.isExist("MD") && (radarConfig["MD"].Data & MD_TXON_FLAG) == MD_TXON_FLAG)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
            set
            {
                if (isRS232PwrConfigurable && radarConfig.isExist("MD"))
                {
                    if (value)
                    {
                        radarConfig["MD"].Data = (short)((ushort)radarConfig["MD"].Data | MD_TXON_FLAG);
                    }
                    else
                    {
                        radarConfig["MD"].Data = (short)((ushort)radarConfig["MD"].Data & ~MD_TXON_FLAG);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when RS232 power is not configurable. When it is configurable, the result
        /// is true only if MD exists and MD_TXON_FLAG is clear, so with MD missing both this and
        /// rs232AlwaysOn read false.
        /// </summary>
        public bool rs232CableDet
        {
            get
            {
                if (isRS232PwrConfigurable)
                {
                    if (radarConfig.isExist("MD") && (radarConfig["MD"].Data & MD_TXON_FLAG) != MD_TXON_FLAG)
                    {
                        return true;
                    }
                    return false;
                }
                return true;
            }
            set
            {
                if (isRS232PwrConfigurable && radarConfig.isExist("MD"))
                {
                    if (value)
                    {
                        radarConfig["MD"].Data = (short)((ushort)radarConfig["MD"].Data & ~MD_TXON_FLAG);
                    }
                    else
                    {
                        radarConfig["MD"].Data = (short)((ushort)radarConfig["MD"].Data | MD_TXON_FLAG);
                    }
                }
            }
        }
        /// <summary>
        /// Requires only that MD exists; there is no version or capability gate.
        /// </summary>
        public override bool GroundSpeedStrictCorrectionFilter
        {
            get
            {
                bool en = false;
                if (radarConfig.isExist("MD") && (radarConfig["MD"].Data & MD_DOPPLER_GSSTRICT_FLAG) == MD_DOPPLER_GSSTRICT_FLAG)
                {
                    en = true;
                }
                return en;
            }
            set
            {
                if (radarConfig.isExist("MD"))
                {
                    if (value)
                    {
                        radarConfig["MD"].Data = (short)((ushort)radarConfig["MD"].Data | MD_DOPPLER_GSSTRICT_FLAG);
                    }
                    else
                    {
                        radarConfig["MD"].Data = (short)((ushort)radarConfig["MD"].Data & ~MD_DOPPLER_GSSTRICT_FLAG);
                    }
                }
            }
        }

        /// <summary>
        /// Reads bits 13 to 15 of SF as 0 to 7, or returns -1 when SF is missing. Raw 4 is reported
        /// as 2, and raw 2 also reads as 2; the setter maps 2 to raw 4, so it never writes raw 2.
        /// Example: SF stored as -32768 (0x8000) is sign-extended, &amp; 0xE000 keeps 0x8000, and
        /// &gt;&gt; 13 gives 4, which is reported as 2.
        /// </summary>
        public override int GroundSpeedTrackingFiltertingMode
        {
            get
            {
                int speed = -1;
                if (radarConfig.isExist("SF"))
                {
                    speed = (short)((radarConfig["SF"].Data & SF_DOPPLER_GSMODE) >> 13);
                    if (speed == 4) //regular muzzle velocity filtering which is actually level 3 just old bitmask.
                    {
                        speed = 2;
                    }
                }
                return speed;
            }
            set
            {
                if (radarConfig.isExist("SF"))
                {
                    short sf = radarConfig["SF"].Data;

                    if (value == 2) //regular muzzle velocity filtering which is actually level 3 just old bitmask.
                    {
                        value = 4;
                    }

                    // ANDing with the complement of the mask keeps the other SF bits. Value 4
                    // shifted by 13 gives 0x8000, which the cast turns into a negative short with
                    // the same bit pattern.
                    radarConfig["SF"].Data = (short)((value << 13) + (short)(radarConfig["SF"].Data & ~SF_DOPPLER_GSMODE));
                }
            }
        }
        #endregion
        #region other

        /// <summary>
        /// The getter always returns false for this model. Any write throws with the localized
        /// message followed by the value that was passed.
        /// </summary>
        public bool isAuxRs232Enabled
        {
            get
            {
                return false;
            }
            set
            {
                throw new Exception(BelsaRio.StatsAnalyzer.Internationalization.CodeStrings.HARD_isAuxRs232Enabled + value.ToString());
            }
        }
        #endregion other

        /// <summary>
        /// Requires a non-empty CAPEX0 tag from GetTag and bit 0x40 of CAPEX0_TAG, the value parsed
        /// in the constructor.
        /// </summary>
        public bool isTriggerBlinkModeSupported
        {
            get
            {
                if (!String.IsNullOrEmpty(GetTag("CAPEX0")))
                {
                    if ((CAPEX0_TAG & CAPEX0_TRGBLINK_MODES) == CAPEX0_TRGBLINK_MODES)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
        }

        /// <summary>
        /// Three-state: null when the histogram option is unsupported or statistics are off,
        /// otherwise the value of the MO_DOPPLER_DISPHIST_FLAG bit. A null write is ignored.
        /// Because isDisplayHistogramSupported already requires isStatsEn, writes are also ignored
        /// while statistics are off.
        /// </summary>
        public bool? isDisplayHistogramEn
        {
            get
            {
                if (!isDisplayHistogramSupported || !isStatsEn)
                {
                    return null;
                }
                if ((radarConfig["MO"].Data & MO_DOPPLER_DISPHIST_FLAG) == MO_DOPPLER_DISPHIST_FLAG)
                {
                    return true;
                }
                return false;
            }
            set
            {
                if (isDisplayHistogramSupported && value != null)
                {
                    if (value.Value)
                        radarConfig["MO"].Data = (short)((ushort)radarConfig["MO"].Data | MO_DOPPLER_DISPHIST_FLAG);
                    else
                        radarConfig["MO"].Data = (short)((ushort)radarConfig["MO"].Data & ~MO_DOPPLER_DISPHIST_FLAG);
                }
            }
        }

        /// <summary>
        /// Requires a non-empty CAPEX0 tag, isStatsEn, and bit 0x80 of CAPEX0_TAG.
        /// </summary>
        public bool isDisplayHistogramSupported
        {
            get
            {
                if (!String.IsNullOrEmpty(GetTag("CAPEX0")) && isStatsEn)
                {
                    if ((CAPEX0_TAG & CAPEX0_DISPHIST) == CAPEX0_DISPHIST)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
            }
        }
    }
}
