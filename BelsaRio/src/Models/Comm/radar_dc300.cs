/*
 * Models one radar unit type on top of radar_generic, turning capability bits into config
 * registers and UI-level settings. The constructor reads captag and the CAPEX0 token, registers
 * the matching keys in radarConfig, and builds bit-encoded mode tables for the two trigger outputs
 * and the cell modem. Most properties then read or rewrite bit fields of cached registers (MD, IO,
 * CL, I0/I1, SF, op, bc) without touching the device. Only a few members call comm directly: the
 * SM stream register, battery and status reads, and cellModeApplyNow, which pushes the cached CL
 * value.
 */
using System;
using System.Windows.Forms;
using BelsaRio.StatsAnalyzer;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.Models.Comm
{
	public class radar_dc300 : radar_generic, IstatsBox, IBTPinCtrl, IModemCtrl
	{

		#region INTERNAL VARIABLES
		// Operational Modes (op)
		protected const uint op_RTC_FLAG = 0x01;
		/// <summary>
		/// Bits of the op register; of these, only op_GG_FLAG is tested in this class, by
		/// hasFuelGauge.
		/// </summary>
		protected const uint op_GG_FLAG = 0x02;
		protected const uint op_COMPASS_FLAG = 0x04;
		protected const uint op_GPS_FLAG = 0x08;
		protected const uint op_BT_FLAG = 0x10;
		protected const uint op_USB_SERIAL = 0x20;
		protected const uint op_USB_CHARGE = 0x40;
		protected const uint op_SOLAR_CHARGE = 0x80;

		#region CAPABILITY FLAGS
		/// <summary>
		/// Capability bits tested against captag; each feature check masks one bit and compares it
		/// with that same bit.
		/// </summary>
		public const int CAP_MULTIPAGE = 0x001;
		public const int CAP_EXUNITS = 0x002;
		public const int CAP_V12TEMP = 0x004;
		public const int CAP_BIST = 0x008;
		public const int CAP_HRHIST = 0x010; // Histograms includes 16-bit fields
		public const int CAP_FORK = 0x020;   // Fork Speeds
		public const int CAP_BL_UP = 0x040;   // Bklight bit is in SI
		public const int CAP_SLOWFLT = 0x080;   // Slow Filter - 'SF'
		public const int CAP_EVENTLOG = 0x100;   // Event Log
		public const int CAP_NOCOUNTUP = 0x200;   // Serial # w/o count up
		public const int CAP_SETBOOTPAR = 0x400;   // VD AND VN set reboot parms
		public const int CAP_RAINFLT = 0x800;

		public const int CAP_HIRES_STATS = 0x01000;
		public const int CAP_SPLIT_TRIG = 0x02000;
		public const int CAP_BIDIR_FILTER = 0x04000;
		public const int CAP_PROG_TRIG = 0x08000;   // Programmable trigger-out (TG command)

		public const int CAP_TGINFOSTREAM = 0x20000;   // Target Info over USB stream (not just export)
		public const int CAP_PKSTREAM = 0x40000;   // Peak speed stream over USB
		public const int CAP_DISP_TRIG = 0x80000;   // Trigger on Displayed targets (not just logged)

		public const int CAP_AUX_PRT = 0x100000;   // Aux update port (ie serial output)
		public const int CAP_DISP_EVENT = 0x1000000; // Event driven input on display event (not logging)

		public const int CAP_CELLMDM = 0x20000000;   // Integrated Cell Modem
		#endregion CAPABILITY FLAGS

		/// <summary>
		/// Second capability word, parsed from the CAPEX0 token in the constructor; it stays 0 when
		/// the token trims to empty.
		/// </summary>
		ulong CAPEX0_TAG;
		public const int CAPEX0_TFDIR = 0x10; // Super-resolution enabled. Allows single direction traking filter settings


		//TI Misc control settings
		int MD_AVGSP_FLAG = 0x02;   // true average speed bit
		int MD_ASCII_SPEED_OUTPUT = 0x200;   // Output raw Speed lines via the USB output

		//Stream mask mode modifiers
		ushort SM_TGINFOSTREAM = 0x10;   // Stream modifier (ORed into SM variable) for target info mode
		ushort SM_PKSTREAM = 0x20; // Stream modifier (ORed into SM variable) for peak speed stream over USB
		ushort SM_MODEM_ECHO = 0x80;    // ORed in when modem may be stream to udp server

		//BIT[01:00] - Controls IL0 (1b0: Input, 1b1: Output)
		//BIT[03:02] - Controls IL1 (1b0: Input, 1b1: Output)
		//BIT[04] - Controls Output0 Output... (1b0: Inactive Low, 1b1: Inactive High) 

		short IO_ACTIVE_HIGH = 0x02;
		short IO_1_SHIFT = 0x00;
		/// <summary>
		/// Shifting IO_ACTIVE_HIGH gives mask 0x002 for trigger 1 and 0x200 for trigger 2; a set
		/// bit means the output idles high.
		/// </summary>
		short IO_2_SHIFT = 0x08;         // bit 8 sets trigger-out0 high vs low

		//IO -> Program trigger mode select
		const ushort IO_TRIG_MODE_MASK = 0x07; // [2:0]
		/// <summary>
		/// The same 3-bit mask at shifts 3 and 11 gives each trigger its own mode field inside one
		/// IO value; field values 0–6 match the TRIG_MODE_* numbers.
		/// </summary>
		const ushort IO_TRIG1_MODE_SHIFT = 3;
		const ushort IO_TRIG2_MODE_SHIFT = 11;

		//IO -> Trigger modes
		uint TRIG_MODE_INACTIVE = 0;
		uint TRIG_MODE_LOGGED_IN = 1; // true for stop-and-go (if centering logging to target)
		uint TRIG_MODE_LOGGED_OUT = 2;
		uint TRIG_MODE_LOGGED_BI = 3;
		uint TRIG_MODE_DISP_IN = 4; // incoming target displayed
		uint TRIG_MODE_DISP_OUT = 5;
		uint TRIG_MODE_DISP_BI = 6;


		//CL -> Cellular Modem mode modifiers
		ushort CELLMDM_MODE_OFF = 0x00;    // Turn Off modem
		ushort CELLMDM_MODE_LISTEN = 0x01;    // Listen for inbound server calls
		ushort CELLMDM_MODE_PUSH = 0x02;    // Connect to target server (client)
		ushort CELLMDM_MODE_CFG = 0x03;    // Listen... and Enable screen modemdiagscontrol

		/// <summary>
		/// The CL modem mode sits in bits 1:0, which hold the four CELLMDM_MODE_* values.
		/// </summary>
		const ushort CELL_MDM_MODE_MASK = 0x03; // [1:0]
		const ushort CELL_MDM_MODE_SHIFT = 0;

		radar_generic.bitEncodedModesClass trigger1Modes;
		radar_generic.bitEncodedModesClass trigger2Modes;


		//CL -> Cell Modem (sniff mask) mode selection
		radar_generic.bitEncodedModesClass cellMdmModes;

		//SF -> Tracking filter settings
		const ushort SELECT_STRONG = 0;
		const ushort SELECT_FAST = 1;

		/// <summary>
		/// SF layout: bits 0–10 argument, 11–12 direction (SF_*_FLAG), 13–15 filter select.
		/// Example: 0x2805 decodes to argument 5, direction 1 (outgoing) and filter 1.
		/// </summary>
		const ushort SF_ARG_MASK = 0x07FF;
		const ushort SF_DIR_MASK = 0x1800;
		const ushort SF_FLT_MASK = 0xE000;

		const ushort SF_ARG_SHIFT = 0;
		const ushort SF_DIR_SHIFT = 11;
		const ushort SF_FLT_SHIFT = 13;

		const ushort SF_IN_FLAG = 0x00; // Filter only incoming (default nul) 
		const ushort SF_OUT_FLAG = 0x01; // Filter only outgoing 
		const ushort SF_BID_FLAG = 0x02; // Bidirectional filter 

		#endregion INTERNAL VARIABLES

            /// <summary>
            /// Lower-cased unit strings returned as-is by radarunitstringarr.
            /// </summary>
            string[] _radarunitsstr = { CodeStrings.HARD_MPH.ToLower(), CodeStrings.HARD_KMPH.ToLower() };


		/// <summary>
		/// Keys are registered only when captag reports the feature, so later members that index
		/// IO, CL, I0/I1 or TA rely on the matching capability having been present here.
		/// </summary>
		public radar_dc300(IRadarCommClassThd radarobjthd) : base(radarobjthd)
		{                   
			radarConfig.Add("op", 0, false, false);
			radarConfig.Add("bc", 0, false, false); // battery capacityt, mAh

			radarConfig.Add("UN", 0, true, false); // Units
			radarConfig.Add("MO", 0, true, false); // Mode: both or disp only
			radarConfig.Add("MD", 0, true, false); // Flags


			// Programmable trigger units get cutoff registers and two mode tables: modes 0–3 for
			// logged targets, plus 4–6 for displayed targets when CAP_DISP_TRIG is also set.
			if ((captag & (ushort)(CAP_PROG_TRIG)) == (ushort)(CAP_PROG_TRIG))
			{
				radarConfig.Add("LO", 0, true, false); // Output Low Trip
				radarConfig.Add("HI", 0, true, false); // Output High Trip
				radarConfig.Add("HT", 0, true, false); // Output High Time

				radarConfig.Add("IO", 0, true, false); // Trigger mode

				// trigger mode
				trigger1Modes = new radar_generic.bitEncodedModesClass(IO_TRIG_MODE_MASK, IO_TRIG1_MODE_SHIFT); // trigger1
				trigger2Modes = new radar_generic.bitEncodedModesClass(IO_TRIG_MODE_MASK, IO_TRIG2_MODE_SHIFT); // trigger2

				trigger1Modes.addMode(0, StringResources.STR_Inactive);
				trigger1Modes.addMode(1, StringResources.STR_IncomingVehicleLogged);
				trigger1Modes.addMode(2, StringResources.STR_OutgoingVehicleLogged);
				trigger1Modes.addMode(3, StringResources.STR_AnyVehicleLogged);

				trigger2Modes.addMode(0, StringResources.STR_Inactive);
				trigger2Modes.addMode(1, StringResources.STR_IncomingVehicleLogged);
				trigger2Modes.addMode(2, StringResources.STR_OutgoingVehicleLogged);
				trigger2Modes.addMode(3, StringResources.STR_AnyVehicleLogged);

				if ((captag & CAP_DISP_TRIG) == CAP_DISP_TRIG)
				{

					trigger1Modes.addMode(4, StringResources.STR_IncomingVehicleDetected);
					trigger1Modes.addMode(5, StringResources.STR_OutgoingVehicleDetected);
					trigger1Modes.addMode(6, StringResources.STR_AnyVehicleDetected);

					trigger2Modes.addMode(4, StringResources.STR_IncomingVehicleDetected);
					trigger2Modes.addMode(5, StringResources.STR_OutgoingVehicleDetected);
					trigger2Modes.addMode(6, StringResources.STR_AnyVehicleDetected);
				}
			}

			if ((captag & (ushort)CAP_HRHIST) == (ushort)CAP_HRHIST)
			{
				radarConfig.Add("TA", 0, true, false); // True average speed (needed for hival and vmax stats)
			}

			// Integrated Cell Modem
			if ((captag & CAP_CELLMDM) == CAP_CELLMDM)
			{              
				radarConfig.Add("I0", 0, true, false); // modem host ip address pt 1
				radarConfig.Add("I1", 0, true, false); // modem host ip address pt 2

				radarConfig.Add("CI", 0, true, false); // Cell Modem IMEI number
				radarConfig.Add("CL", 0, true, false); // Cell modem control
                radarConfig.Add("PL", 0, true, true);
                radarConfig.Add("PR", 0, true, false); // Cell modem power
                radarConfig.Add("CN", 0, true, false); // Cell modem Connection Status
				
				// Cell modem Modes     
				cellMdmModes = new radar_generic.bitEncodedModesClass(CELL_MDM_MODE_MASK, CELL_MDM_MODE_SHIFT);
				cellMdmModes.addMode(CELLMDM_MODE_OFF, CodeStrings.HARD_Off);
				cellMdmModes.addMode(CELLMDM_MODE_LISTEN, CodeStrings.HARD_Listen);
				cellMdmModes.addMode(CELLMDM_MODE_PUSH, CodeStrings.HARD_CallServer);
				cellMdmModes.addMode(CELLMDM_MODE_CFG, CodeStrings.HARD_ModemDiags);
			}


			// TrimStart removes any mix of leading '0', 'x' and 'X' characters, so "0x10" becomes
			// "10" and parses to 0x10. A token such as "0x000" trims to empty and leaves the tag
			// at 0. A non-hex remainder makes ulong.Parse throw FormatException.
			string capex0str = radarobjthd.getTokenVal("CAPEX0");
			capex0str = capex0str.TrimStart(new char[] { '0', 'X', 'x' });

			if (!string.IsNullOrEmpty(capex0str))
			{
				CAPEX0_TAG = ulong.Parse(capex0str, System.Globalization.NumberStyles.AllowHexSpecifier);
			}


		}

		public override ushort mask_sm_tginfostream
		{
			get { return SM_TGINFOSTREAM; }
		}

		public override ushort mask_sm_peakstream
		{
			get { return SM_PKSTREAM; }
		}

		/// <summary>
		/// Read-modify-write of the volatile SM register that sets or clears only the echo bit
		/// 0x80. Other stream bits are kept. If the read fails, nothing is written and the result
		/// is false.
		/// </summary>
		public override bool modemEchoEn(bool enable)
		{
			short SM_reg = 0;
			if (comm.getVar("SM", ref SM_reg, RadarPacketClass.ENV_VOLATILE) != RadarPacketClass.STATUS_OK) return false;

			if (enable)
				SM_reg = (short)(SM_reg | SM_MODEM_ECHO);
			else
				SM_reg = (short)(SM_reg & ~SM_MODEM_ECHO);

			if (comm.setVar("SM", (ushort)SM_reg, RadarPacketClass.ENV_VOLATILE) == RadarPacketClass.STATUS_OK)
				return true;

			return false;
		}

		/// <summary>
		/// Queries the device on every call; a failed read reports false, the same as echo off.
		/// </summary>
		public bool isModemEchoEn
		{
			get
			{
				short SM_reg = 0;
				if (comm.getVar("SM", ref SM_reg, RadarPacketClass.ENV_VOLATILE) == RadarPacketClass.STATUS_OK
					&& (SM_reg & SM_MODEM_ECHO) == SM_MODEM_ECHO)
					return true;
				return false;
			}
		}

		public override bool isCellModemSupported
		{
			get
			{
				if ((captag & CAP_CELLMDM) == CAP_CELLMDM)
					return true;
				return false;
			}
		}

		public override object[] cellModemModesSupported
		{
			get
			{
				object[] availmodes = cellMdmModes.getModes;
				return availmodes;
			}
		}

		/// <summary>
		/// Works only on the cached CL value through the 2-bit mode table. The device sees the
		/// change only after cellModeApplyNow sends CL.
		/// </summary>
		public override object cellModemMode
		{
			get
			{
				return cellMdmModes.variableToMode((ushort)radarConfig["CL"].Data);
			}
			set
			{
				radarConfig["CL"].Data =
					(short)cellMdmModes.setModeVarBits((ushort)radarConfig["CL"].Data, value);
			}
		}

		/// <summary>
		/// The getter compares the current cached mode with CELLMDM_MODE_CFG. The setter accepts
		/// only true and throws on false. It does nothing if config mode is already set. Otherwise
		/// it takes the config entry from the mode table, stores it and sends CL to the device
		/// right away, unlike the plain cellModemMode setter.
		/// </summary>
		public override bool cellModemCfgModeEn
		{
			get
			{
				if (((radar_generic.bitEncodedModesClass.mode)cellModemMode).modeEnum == CELLMDM_MODE_CFG)
					return true;
				return false;
			}
			set
			{
				if (!value)
					throw new Exception("Trying to unset cellModemConfig mode which has no meaning. You must set it to a specifc mode.");

				if (cellModemCfgModeEn)
					return;

				foreach (radar_generic.bitEncodedModesClass.mode m in cellMdmModes.getModes)
				{
					if ((m).modeEnum == CELLMDM_MODE_CFG)
					{
						cellModemMode = m;
						cellModeApplyNow();
						break;
					}
				}
			}
		}

		/// <summary>
		/// Sends the cached CL register to the device and reports whether the write returned
		/// STATUS_OK.
		/// </summary>
		public override bool cellModeApplyNow()
		{
			if (comm.setVar("CL", (ushort)radarConfig["CL"].Data)
				== RadarPacketClass.STATUS_OK)
				return true;
			return false;
		}

		/// <summary>
		/// The four address bytes are packed big-endian into I0 and I1. Example: with bytes 0xAB
		/// and 0xCD, the setter stores I0 as (short)0xABCD = -21555. The ushort cast here restores
		/// 0xABCD, which splits back into 0xAB and 0xCD.
		/// </summary>
		public override void cellModemGetServerIP(out byte byte1, out byte byte2, out byte byte3, out byte byte4)
		{
			ushort i0val = (ushort)radarConfig["I0"].Data;
			ushort i1val = (ushort)radarConfig["I1"].Data;
			byte1 = (byte)((i0val & 0xFF00) >> 8);
			byte2 = (byte)(i0val & 0x00FF);
			byte3 = (byte)((i1val & 0xFF00) >> 8);
			byte4 = (byte)(i1val & 0x00FF);
		}

		public override void cellModemSetServerIP(byte byte1, byte byte2, byte byte3, byte byte4)
		{
			radarConfig["I0"].Data = (short)((byte1 << 8) | byte2);
			radarConfig["I1"].Data = (short)((byte3 << 8) | byte4);
		}

		public override bool isPeakStreamSupported
		{
			get
			{
				if ((captag & CAP_PKSTREAM) == CAP_PKSTREAM)
					return true;
				return false;
			}
		}

		public override bool isTgInfoStreamSupported
		{
			get
			{
				if ((captag & CAP_TGINFOSTREAM) == CAP_TGINFOSTREAM)
					return true;
				return false;
			}
		}

		/// <summary>
		/// Flag 0x200 in the cached MD register. It reads false, and the setter does nothing,
		/// unless MD exists and CAP_DISP_EVENT is set. Other MD bits are preserved.
		/// </summary>
		public bool asciiSpeedOutEn
		{
			get
			{
				if (radarConfig.isExist("MD") && isASCIISpeedEventModeSupported)
					if ((radarConfig["MD"].Data & MD_ASCII_SPEED_OUTPUT) == MD_ASCII_SPEED_OUTPUT)
						return true;
				return false;
			}
			set
			{
				if (radarConfig.isExist("MD") && isASCIISpeedEventModeSupported)
				{
					if (value)
						radarConfig["MD"].Data = (short)(radarConfig["MD"].Data | MD_ASCII_SPEED_OUTPUT);
					else
						radarConfig["MD"].Data = (short)(radarConfig["MD"].Data & ~MD_ASCII_SPEED_OUTPUT);
				}
			}
		}

		/// <summary>
		/// Same gating pattern as asciiSpeedOutEn, but for MD flag 0x02 and the CAP_HRHIST
		/// capability.
		/// </summary>
		public bool trueAvgSpeedEn
		{
			get
			{
				if (radarConfig.isExist("MD") && isTrueAvgSpedModeSupported)
					if ((radarConfig["MD"].Data & MD_AVGSP_FLAG) == MD_AVGSP_FLAG)
						return true;
				return false;
			}
			set
			{
				if (radarConfig.isExist("MD") && isTrueAvgSpedModeSupported)
				{
					if (value)
						radarConfig["MD"].Data = (short)(radarConfig["MD"].Data | MD_AVGSP_FLAG);
					else
						radarConfig["MD"].Data = (short)(radarConfig["MD"].Data & ~MD_AVGSP_FLAG);
				}
			}
		}

		public override bool isTrueAvgSpedModeSupported
		{
			get {
				return ((captag & CAP_HRHIST) == (ushort)CAP_HRHIST);
			}
		}

		public bool isASCIISpeedEventModeSupported
		{
			get { return ((captag & CAP_DISP_EVENT) == CAP_DISP_EVENT); }
		}

		public override string[] radarunitstringarr
		{
			get
			{
				return _radarunitsstr;
			}
		}

		public int minspd
		{
			get
			{
				return 0;
			}
		}
		/// <summary>
		/// Upper speed bound per unit: 100 mph, 161 km/h, 45 m/s, 150 ft/s. Any other unit falls
		/// back to 100.
		/// </summary>
		public int maxspd
		{
			get
			{
				if (units == radarunits.UN_MPH)
					return 100;
				else if (units == radarunits.UN_KPH)
					return 161; // 100 mph equiv
				else if (units == radarunits.UN_MPS)
					return 45;
				else if (units == radarunits.UN_FPS)
					return 150;
				else
					return 100;
			}
		}

		/// <summary>
		/// Needs the trigger capability and also no fuel gauge in op. hasCutoffLimits checks the
		/// capability alone.
		/// </summary>
		public bool hasProgTriggerOut
		{
			get { return (((captag & CAP_PROG_TRIG) == (ushort)CAP_PROG_TRIG) && !hasFuelGauge); }
		}

		public object[] triggerModesSupported
		{
			get
			{
				object[] availmodes = trigger1Modes.getModes;
				return availmodes;
			}
		}


		/// <summary>
		/// Both trigger modes and both active-level bits share the cached IO register. The current
		/// IO value is passed to setModeVarBits, so the other trigger's field is handed back
		/// together with the new bits.
		/// </summary>
		public object trigger1Mode
		{
			get
			{
				return trigger1Modes.variableToMode((ushort)(radarConfig["IO"].Data));
			}
			set
			{
				radarConfig["IO"].Data =
				   (short)trigger1Modes.setModeVarBits((ushort)radarConfig["IO"].Data, value);
			}
		}

		public object trigger2Mode
		{
			get
			{
				return trigger2Modes.variableToMode((ushort)(radarConfig["IO"].Data));
			}
			set
			{
				radarConfig["IO"].Data =
					(short)trigger2Modes.setModeVarBits((ushort)radarConfig["IO"].Data, value);
			}
		}

		/// <summary>
		/// A set bit 0x002 means active high, so IO = 0x0002 reads false. Setting true clears that
		/// bit, and setting false sets it. All other IO bits are kept.
		/// </summary>
		public bool trigOp1ActiveLow
		{
			get
			{
				if (((radarConfig["IO"].Data >> IO_1_SHIFT) & IO_ACTIVE_HIGH) == IO_ACTIVE_HIGH)
					return false;
				else
					return true;
			}
			set
			{
				int streghtfilt = radarConfig["IO"].Data;
				if (value)
					radarConfig["IO"].Data = (short)(streghtfilt & ~(IO_ACTIVE_HIGH << IO_1_SHIFT));
				else
					radarConfig["IO"].Data = (short)(streghtfilt | (IO_ACTIVE_HIGH << IO_1_SHIFT));
			}
		}

		/// <summary>
		/// Same as trigOp1ActiveLow, but for mask 0x200 (IO_ACTIVE_HIGH shifted by 8).
		/// </summary>
		public bool trigOp2ActiveLow
		{
			get
			{
				if (((radarConfig["IO"].Data >> IO_2_SHIFT) & IO_ACTIVE_HIGH) == IO_ACTIVE_HIGH)
					return false;
				else
					return true;
			}
			set
			{
				int streghtfilt = radarConfig["IO"].Data;
				if (value)
					radarConfig["IO"].Data = (short)(streghtfilt & ~(IO_ACTIVE_HIGH << IO_2_SHIFT));
				else
					radarConfig["IO"].Data = (short)(streghtfilt | (IO_ACTIVE_HIGH << IO_2_SHIFT));
			}
		}

		public bool hasCutoffLimits
		{
			get { return (captag & CAP_PROG_TRIG) == (ushort)CAP_PROG_TRIG; }
		}

		/// <summary>
		/// Reads the cached op register, not the device.
		/// </summary>
		public override bool hasFuelGauge
		{
			get { return ((radarConfig["op"].Data & op_GG_FLAG) == op_GG_FLAG); }
		}

		/// <summary>
		/// Last computed charge percentage, returned again when a later read fails.
		/// </summary>
		double _batRemain;

		/// <summary>
		/// Percentage = bl / bc * 100, so bl = 1500 with bc = 3000 gives 50. Results above 100 are
		/// clamped. If bc is 0, the division gives infinity, which is clamped to 100, or NaN when
		/// bl is also 0. On a failed read, the cached value is returned along with false.
		/// </summary>
		public bool batteryRemain(out double batRemain)
		{
			short batlevel = 0;

			if (comm.getVar("bl", ref batlevel, RadarPacketClass.ENV_VOLATILE) == RadarPacketClass.STATUS_OK)
			{
				_batRemain = (double)batlevel / (double)radarConfig["bc"].Data * 100;

				if (_batRemain > 100.0) _batRemain = 100.0; // Just in case...

				batRemain = _batRemain;
				return true;
			}
			batRemain = _batRemain;
			return false;
		}




		bool _ischarging;

		/// <summary>
		/// Reads bl and sr in one request; returnvals follows the order of vars. The percentage is
		/// computed as in the one-argument overload. The charging state is bit 0x01 of sr. On
		/// failure, both outputs fall back to the cached values.
		/// </summary>
		public bool batteryRemain(out double batRemain, out bool ischarging)
		{
			short[] returnvals;
			string[] vars = { "bl", "sr" };

			if (comm.getVars(vars, out returnvals, RadarPacketClass.ENV_VOLATILE) == RadarPacketClass.STATUS_OK)
			{
				_batRemain = (double)returnvals[0] / (double)radarConfig["bc"].Data * 100;

				if (_batRemain > 100.0) _batRemain = 100.0; // Just in case...

				batRemain = _batRemain;

				_ischarging = ((returnvals[1] & sr_IS_CHARGING) == sr_IS_CHARGING);

				ischarging = _ischarging;
				return true;
			}
			batRemain = _batRemain;
			ischarging = _ischarging;
			return false;
		}

		protected const uint sr_IS_CHARGING = 0x01;
		/// <summary>
		/// Refreshes _ischarging from sr bit 0x01. Unlike the battery overload, a failed read
		/// reports false here instead of the cached state.
		/// </summary>
		public bool isCharging(out bool ischarging)
		{
			short srreg = 0;
			ischarging = false;

			if (comm.getVar("sr", ref srreg, RadarPacketClass.ENV_VOLATILE) == RadarPacketClass.STATUS_OK)
			{
				_ischarging = ((srreg & sr_IS_CHARGING) == sr_IS_CHARGING);

				ischarging = _ischarging;
				return true;
			}
			return false;
		}

		public int batCapacitymAh
		{
			get
			{
				return radarConfig["bc"].Data;
			}
		}

		public override bool isHeartbeatZerosSupported
		{
			get { return true; }
		}

		public override bool isHeartbeatLeadingQSupported
		{
			get { return true; }
		}
		#region HI RES CAPABILITIES
		//SF -> Tracking filter settings
		public short TrackingFilterDirectionMode
		{
			// Extracts bits 11–12 of SF, for example 0x2805 gives 1.
			get
			{
				return (short)((radarConfig["SF"].Data & SF_DIR_MASK) >> SF_DIR_SHIFT);
			}
			// Ignored unless CAPEX0 reports direction support. The value is not masked, so only
			// 0–3 stay inside the direction field. Example: SF 0x2805 set to 2 becomes 0x2005 |
			// 0x1000 = 0x3005.
			set
			{
				if (isSelectTrackingFilterDirectionSupport)
				{
					short newSF = (short)((radarConfig["SF"].Data & ~SF_DIR_MASK) | value << SF_DIR_SHIFT);
					radarConfig["SF"].Data = newSF;
				}
			}
		}

		/// <summary>
		/// True only when CAPEX0_TAG has bit 0x10 set, so a missing or zero CAPEX0 token disables
		/// direction selection.
		/// </summary>
		public bool isSelectTrackingFilterDirectionSupport
		{
			get
			{
				if ((CAPEX0_TAG & CAPEX0_TFDIR) == CAPEX0_TFDIR) return true;

				return false;
			}
		}
		#endregion HI RES CAPABILITIES
	}
}
