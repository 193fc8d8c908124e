/*
 * Drives a radar unit over a request/reply packet protocol that the base class supplies through
 * sendAndReceive. Almost every command fills a byte buffer whose first byte is a message id and
 * then its fields. It sends the frame, checks the id of the reply, and decodes little fields from
 * fixed offsets in the reply. A system-info text reply is parsed into cached state: version,
 * serial id, model, hardware revision, flash size and capability flags. Later calls read that
 * state, such as port queries, multi-page stats reads and protected variable writes, so the info
 * must be fetched and parsed first. Most commands that change or query settings hold
 * protocolAccessLock so that one request/reply exchange cannot interleave with another.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;
using System.Globalization;
using BelsaRio.Core;
using BelsaRio.StatsAnalyzer.Internationalization;


namespace BelsaRio.Models.Comm
{
	/// <summary>
	/// Derives from RadarPacketClass. Every transfer goes through the inherited sendAndReceive
	/// overloads, and callers here treat a negative count as a receive timeout and a positive count
	/// as the number of reply bytes, with the reply's message id in byte zero.
	/// </summary>
	public class GenericRadarClass : RadarPacketClass
	{
		//----------data----------------------
		protected GenericRadarVersion _radarFrmVer;
		/// <summary>
		/// Numeric tag taken from the last three hex digits of the ID token by RadarSidToTag.
		/// </summary>
		private uint _serialnum;
		private radarTypeEnum _radartypeenum;
		/// <summary>
		/// Hardware revision taken from the text after the last 'B' in the TYPE token. It is 1 when
		/// there is no 'B'.
		/// </summary>
		protected int _radarHwVerNum;
		/// <summary>
		/// Set from CAP bit 0x1 by ParseSysInfo. It chooses between single-page and multi-page
		/// reads in ReadStatsMemory.
		/// </summary>
		private bool _isMultipgread;
		protected bool _isBLUpgrade;
		protected bool _isSetBootPar;
		private bool _isStatsPkgEnabled;
		/// <summary>
		/// Set only for one model branch of ParseSysInfo, from CAP bit 0x40000.
		/// </summary>
		private bool _isEraseDisabled;
		private bool _isBiDirSpeed;
		/// <summary>
		/// When false, GetRadarPortNumber answers 0 without talking to the unit.
		/// </summary>
		protected bool _hasMultiPorts;
		/// <summary>
		/// Filled from the RNGRES token, and only for the branch of ParseSysInfo that reads that
		/// token.
		/// </summary>
		protected int _rngres;
		/// <summary>
		/// Number of stats flash pages that ReadStatsMemory walks. It keeps 2048 unless the FLASH
		/// token parses to a count above zero.
		/// </summary>
		protected UInt16 _dfNumPages = 2048;
		/// <summary>
		/// Polled before every stats page request. When set, ReadStatsMemory clears it and returns
		/// true, which ends the read early.
		/// </summary>
		protected bool _cancelStatsRead = false;
		/// <summary>
		/// Default kept unless an MPH16 token is present. A present but unparsable token stores 0,
		/// because TryParse writes 0 on failure.
		/// </summary>
		protected int _mph16 = 241;
		/// <summary>
		/// When set, ReadStatsMemory sizes its page timeout at a fixed 2400 instead of BaudRate.
		/// </summary>
		protected bool _isBluetooth = false;
		/// <summary>
		/// Set from CAP bit 0x40000, and only for the two lane model values in ParseSysInfo.
		/// Callers can use it to decide whether Login must run first.
		/// </summary>
		public bool _isLoginRequired;
		
		
		/// <summary>
		/// Replaced by the ID token in ParseSysInfo. Protected setVar reads twelve hex characters
		/// from it, so its length matters.
		/// </summary>
		private string _serialIdStr = "000000000000";
		private string _radarSerialTag = String.Empty;
		private string _radarTimeStr = String.Empty;
		private string _unitsStr = String.Empty;
		/// <summary>
		/// The full system-info text that was parsed last. getTokenVal and tokenValArray read from
		/// it.
		/// </summary>
		protected string _sysinfostr = String.Empty;

		/// <summary>
		/// One Monitor for all locked protocol calls. Monitor is reentrant, so a locked method may
		/// call getVar or setVar on the same thread, as GetPNL10MiscIO does.
		/// </summary>
		protected Object protocolAccessLock = new Object();
		private IResources _resources;

		/// <summary>
		/// With Pack = 1 the struct is exactly eight bytes, and RawSerialize turns it into the
		/// SetTime frame: message id, one pad byte, then seconds, minutes, hours, day, zero-based
		/// month and years since 1900.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct RADAR_CMD_SETTIME 
		{
			public byte cmd;
			byte notused;
			public byte sec;
			public byte min;
			public byte hour;
			public byte dayofmonth;
			public byte month;  //0=Jan
			public byte year; //+1900 to give real year, careful this last 2  digits;
		}

		//---------properties ---------------
		public GenericRadarClass(IResources resources)
		{
			// The resources supply the localized texts for timeouts, page errors and the
			// comm-exception prefix passed to OnCommErr.
			_resources = resources;
		}

		public UInt16 numFlashPages
		{
			get
			{
				return _dfNumPages;
			}
		}
		public int pd300resengMils
		{
			get
			{
				return _rngres;
			}
		}
		public int pd300mph16
		{
			get
			{
				return _mph16;
			}
		}
		public string getTokenVal(string token)
		{
			// ParseSysInfoToken returns a sentinel string for a missing token. Here the sentinel
			// is turned into an empty string, so callers test with IsNullOrEmpty.
			String ret = ParseSysInfoToken(_sysinfostr, token);
			if (ret.Equals(CodeStrings.HARD_TokenNotFound))
			{
				return String.Empty;
			}

			return ret;
		}

		public string[] tokenValArray
		{
			get 
			{
				// Splits only on "\n" and keeps empty entries, so a "\r" stays on each line and
				// blank lines show up as empty strings. This differs from the token parser, which
				// drops both.
				string [] tokens = {"\n"};
				return _sysinfostr.Split(tokens, StringSplitOptions.None);	
			}
		}
		

		public GenericRadarVersion firmwarVer
		{
			get
			{
				return _radarFrmVer;
			}
		}
		public string radarSerialId
		{
			get
			{
				return (_serialIdStr);
			}
		}
		public uint serialNum
		{
			get
			{
				return (_serialnum);
			}
		}
		public string radarTimeStr
		{
			get
			{
				return 	_radarTimeStr;
			}

		}
		public radarTypeEnum radarType
		{
			get
			{
				return _radartypeenum;
			}
		}
		public int radarHwVerNum
		{
			get
			{
				return _radarHwVerNum;
			}
		}
		public bool isMultipgRead
		{
			get
			{
				return _isMultipgread;
			}
		}
		public bool isStatsPkg
		{
			get
			{
				return _isStatsPkgEnabled;
			}
		}
		public bool isEraseDisabled
		{
			get
			{
				return _isEraseDisabled;
			}
		}
		public bool isBiDirSpeed
		{
			get
			{
				return _isBiDirSpeed;
			}
		}

		public string radarUnits
		{
			get
			{
				return _unitsStr;
			}
		}
		public string radarTag
		{
			get
			{
				return _radarSerialTag;
			}
		}
		/// <summary>
		/// Always zero in this class. The setter ignores its value, and subclasses that own a
		/// serial link supply the real rate that ReadStatsMemory uses to scale its timeout.
		/// </summary>
		public virtual int BaudRate
		{
			set
			{
			}
			get
			{
				return 0;
			}

		}

	
		//======events
		protected virtual void OnCommErr(string err)
		{
		}

		/// <summary>
		/// The hooks do nothing here. Subclasses override them to show comm errors, exceptions and
		/// stats-read progress.
		/// </summary>
		protected virtual void OnEx(Exception ex)
		{
		}
		/// <summary>
		/// Called once for each page that ReadStatsMemory saves, with page number plus one and the
		/// measured transfer rate.
		/// </summary>
		protected virtual void OnStatsPgRead(DateTime stts, DateTime endts, int pgnum, int kbps)
		{
		}


		//----------methods-------------
		public string DoGetInfo()
		{

			int ret;
			byte [] txbuf = new byte[1024];
			byte [] rxbuf = new byte [1024];

			// An INFO request is the id alone. The reply is id then a text payload, and the text
			// is the sysinfo that ParseSysInfo consumes.
			txbuf[0]= (byte)MSG_INFO;
			// The timeout is three times the usual one because the info text is the longest
			// routine reply.
			ret = sendAndReceive(txbuf, 1, ref rxbuf, rxbuf.Length, this.sendreceivetimeoutMS * 3, (byte)MSG_INFO);
			if (ret > 0 && rxbuf[0] == MSG_INFO)
			{
				try
				{	
					
					// Copies the payload after the id byte. ReadString then stops at the first
					// zero byte, so anything after a terminator is dropped.
					byte[] pl = new byte[ret-1];
					for(int i=0;i<ret-1;i++)
					{
						pl[i] = rxbuf[i+1];
					}
					return (string)this.ReadString(pl);

				}
				catch(Exception iex)
				{
					OnCommErr(_resources.commEx+":"+iex.Message);
					return null;
				}

			}
			// A zero count also lands in the bad-id branch, and it reports whatever is left in
			// rxbuf[0].
			if (ret < 0)
			{
				
				OnCommErr(_resources.commRxTimeout); 
			}
			else
			{
				OnCommErr(CodeStrings.HARD_BadRxMsgId + " " + rxbuf[0].ToString());
			}
			return null;
		}
	
		
		public void SendRadarASCIICmd(String cmd)
		{
			
			ASCIIEncoding asen = new ASCIIEncoding();
			// Writes raw ASCII straight to the link with no message id, no lock and no wait for a
			// reply.
			this._write(asen.GetBytes(cmd), cmd.Length);
		}
		public bool FlushIncomingPackets()
		{
			lock (protocolAccessLock)
			{
				// Runs under the lock so that a flush cannot swallow the reply of a request in
				// flight on another thread.
				return FlushPackets(this.sendreceivetimeoutMS);
				
			}

		}
		public string ProgramBluetooth(string btcommands)
		{
			int ret;
			byte[] txbuf = new byte[1024];
			byte[] rxbuf = new byte[4096];

			txbuf[0] = (byte)MSG_BLUETOOTH_PROGRAM;
			// The command text is copied as ASCII after the id byte. Text longer than 1023
			// characters does not fit txbuf, and BlockCopy throws.
			Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(btcommands), 0, txbuf, 1, btcommands.Length);
			// Accepts either a STATUS or a Bluetooth-response id with three seconds of extra
			// timeout. Only the Bluetooth-response reply returns text, and a STATUS reply is
			// reported as a bad id.
			ret = sendAndReceive(txbuf, btcommands.Length+1, ref rxbuf, rxbuf.Length, (sendreceivetimeoutMS+3000), new byte[] { (byte)MSG_STATUS, (byte)MSG_BLUETOOTH_RESPONSE });
			if (ret > 0 && rxbuf[0] == MSG_BLUETOOTH_RESPONSE)
			{
				try
				{
					byte[] pl = new byte[ret - 1];
					for (int i = 0; i < ret - 1; i++)
					{
						pl[i] = rxbuf[i + 1];
					}
					return (string)this.ReadString(pl);

				}
				catch (Exception iex)
				{
					OnCommErr(_resources.commEx + ":" + iex.Message);
					return null;
				}

			}
			if (ret < 0)
			{
				OnCommErr(_resources.commRxTimeout);
			}
			else
			{
				OnCommErr(CodeStrings.HARD_BadRxMsgId + " " + rxbuf[0].ToString());
			}
			return null;
		}

		public bool SetBootloaderStartupParams(byte RSval_lowbyte, int portnum, int delayMS)
		{
			lock (protocolAccessLock)
			{
				byte[] txbuf = new byte[10];
				byte[] rxbuf = new byte[10];
				int central;
				int rsk;

				// The delay is sent in units of 100 ms and rounded, then capped so it fits one
				// byte. For example 1234 ms sends 12, and 30000 ms would be 300 and is capped to
				// 250.
				central = (int)Math.Round((double)delayMS / 100.0);
				if (central >250)
				{
					central = 250;
				}
				txbuf[0] = MSG_BOOTPAR;
				txbuf[1] = (byte)central;
				// Only the baud-rate bits of the given low byte are kept. The port number travels
				// as the next byte.
				txbuf[2] = (byte)(RSval_lowbyte &radar_generic.RS_BAUDRATE_BITMASK);
				txbuf[3] = (byte)portnum;
								

				rsk  = sendAndReceive(txbuf, 4, ref rxbuf, rxbuf.Length, (byte)MSG_STATUS);
				if (rsk > 0)
				{
					if (rxbuf[0] == MSG_STATUS)
					{
						// The status word is read in machine byte order from bytes 1 and 2. Any
						// non-zero status means failure for this command.
						Int16 vv = (Int16)ReadInt16(new byte[2] { rxbuf[1], rxbuf[2] });
						if (vv != 0)
						{
							return false;
						}
						return true;
					}
					else
					{
						OnCommErr(CodeStrings.HARD_BadRxMsgId + " " + rxbuf[0].ToString());
					}

				}
				else 
				{
					OnCommErr(_resources.commRxTimeout); 
				}
				
				return false;
			}
		}


		public bool VinGet(out Int16 vin_mV)
		{
			vin_mV = 0;
			lock (protocolAccessLock)
			{
				byte[] txbuf = new byte[1];
				byte[] rxbuf = new byte[10];
				
				txbuf[0] = (byte)MSG_VIN_GET;

				int ret;

				// The request is the id alone. The reply carries the input voltage in millivolts
				// as a signed 16-bit value at bytes 1–2.
				ret = sendAndReceive(txbuf, 1, ref rxbuf, rxbuf.Length, MSG_VIN);
				if (ret > 0)
				{
					if (rxbuf[0] == MSG_VIN)
					{
						byte[] vvb = new byte[2];
						vvb[0] = rxbuf[1];
						vvb[1] = rxbuf[2];


						vin_mV = (Int16)ReadInt16(vvb);

						return true;
					}
					else
					{
						OnCommErr(CodeStrings.HARD_BadRxMsgId + " " + rxbuf[0].ToString());
					}

				}
				else
				{
					OnCommErr(_resources.commRxTimeout);
				}

				return false;

			}
		}

		public bool TemperatureCal(Int16 tempvalC)
		{
			lock (protocolAccessLock)
			{
				byte[] txbuf = new byte[10];
				byte[] rxbuf = new byte[10];

				txbuf[0] = (byte)MSG_TEMP_CAL;

				// The two serialized bytes of the temperature go at offsets 1 and 2, which makes
				// the three-byte frame.
				Utility.RawSerialize(tempvalC).CopyTo(txbuf, 1);


				int ret;
				ret = sendAndReceive(txbuf, 3, ref rxbuf, rxbuf.Length, (byte)MSG_STATUS);
				if (ret > 0)
				{
					if (rxbuf[0] == MSG_STATUS)
					{
						Int16 vv = (Int16)ReadInt16(new byte[2] { rxbuf[1], rxbuf[2] });
						// Here only a negative status is a failure. Zero and positive values count
						// as success.
						if (vv < 0)
						{
							return false;
						}
						return true;
					}
					else
					{
						OnCommErr(CodeStrings.HARD_BadRxMsgId + " " + rxbuf[0].ToString());
					}

				}
				else
				{
					OnCommErr(_resources.commRxTimeout);
				}

				return false;

			}
		}

		public bool PNL10_SegmentSet(int seg)
		{
			lock (protocolAccessLock)
			{
				// BitConverter gives the int in machine byte order, which is little-endian on the
				// usual hosts. That makes the frame the id plus four bytes.
				byte[] segarr = System.BitConverter.GetBytes(seg);
				byte[] txbuf = new byte[5];
				byte[] rxbuf = new byte[10];

				txbuf[0] = (byte)MSG_SEG_SET;

				Buffer.BlockCopy(segarr, 0, txbuf, 1, segarr.Length);

				int ret;
				// Either a SEG_SET or a STATUS reply ends the wait. Only STATUS carries a 32-bit
				// result at bytes 1–4, and a non-negative result means success.
				ret = sendAndReceive(txbuf, 5, ref rxbuf, rxbuf.Length, 500, 3, new byte[] { MSG_SEG_SET, MSG_STATUS });
				if (ret > 0)
				{
					if (rxbuf[0] == MSG_STATUS)
					{
						int vv = (int)ReadInt32(new byte[4] { rxbuf[1], rxbuf[2], rxbuf[3], rxbuf[4] });
						if (vv < 0)
						{
							return false;
						}
						return true;
					}
					else
					{
						OnCommErr(CodeStrings.HARD_BadRxMsgId + " " + rxbuf[0].ToString());
						return false; ;
					}

				}
				else
				{
					OnCommErr(_resources.commRxTimeout);
					return false;
				}

			}
		}

		public bool TemperatureGet(out Int16 tempval)
		{
			tempval = 0;
			UInt16 rawTemperature;
			// Delegates to GetTemperatureBits and drops the raw ADC-style word.
			return GetTemperatureBits(out tempval, out rawTemperature);
		}

		public bool GetTemperatureBits(out Int16 tempval, out UInt16 rawVal)
		{
			tempval = 0;
			rawVal = 0;
			lock (protocolAccessLock)
			{
				byte[] txbuf = new byte[1];
				byte[] rxbuf = new byte[10];

				txbuf[0] = (byte)MSG_TEMP_GET;

				
				int ret;
				// The reply layout is a signed temperature at bytes 1–2 and an unsigned raw
				// reading at bytes 3–4. A STATUS reply is accepted as an answer but reported as a
				// bad id.
				ret = sendAndReceive(txbuf, 1, ref rxbuf, rxbuf.Length, new byte[] { MSG_TEMP, MSG_STATUS });
				if (ret > 0)
				{
					if (rxbuf[0] == MSG_TEMP)
					{
						byte[] tb = new byte[2];
						tb[0] = rxbuf[1];
						tb[1] = rxbuf[2];

						tempval = (Int16)ReadInt16(tb);

						tb[0] = rxbuf[3];
						tb[1] = rxbuf[4];
						rawVal = BitConverter.ToUInt16(tb, 0);
						return true;
					}
					else
					{
						OnCommErr(CodeStrings.HARD_BadRxMsgId + " " + rxbuf[0].ToString());
						return false; ;
					}

				}
				else
				{
					OnCommErr(_resources.commRxTimeout);
					return false;
				}

			}
		}

		public bool GetPNL10MiscIO(out byte rsw, out Int16 curDuty, out Int16 minDuty, out Int16 maxDuty, out Int16 light)
		{
			bool restoreMO = false;

			rsw = 0;
			curDuty = minDuty = maxDuty = light = 0;

			lock (protocolAccessLock)
			{
				Int16 prevMO = 0;

				// Reads variable MO first. A result code above zero ends the call with false
				// before anything is sent.
				if (getVar("MO", ref prevMO) >0)
				{
					return false;
				}
				// Bit 0x80 of MO must be set for the misc-IO reply. The old value is remembered so
				// it can be written back afterwards.
				if ((prevMO & 0x80) == 0)
				{
					restoreMO = true;
					if (setVar("MO", (UInt16)(prevMO | 0x80)) > 0)
					{
						return false;
					}
				}

				byte[] txbuf = new byte[1];
				byte[] rxbuf = new byte[10];

				txbuf[0] = (byte)MSG_MISCIO_GET;

				int ret;

				// The reply layout is a switch byte at 1, then light at 2–3, current duty at 4–5,
				// minimum duty at 6–7 and maximum duty at 8–9, each a signed 16-bit value.
				ret = sendAndReceive(txbuf, 1, ref rxbuf, rxbuf.Length, 500, 3, new byte[] { MSG_MISCIO, 0 });

				if (ret > 0)
				{
					if (rxbuf[0] == MSG_MISCIO)
					{
						rsw = rxbuf[1];
						byte[] tb = new byte[2];

						tb[0] = rxbuf[2];
						tb[1] = rxbuf[3];

						light = (Int16)ReadInt16(tb);

						tb[0] = rxbuf[4];
						tb[1] = rxbuf[5];

						curDuty = (Int16)ReadInt16(tb);

						tb[0] = rxbuf[6];
						tb[1] = rxbuf[7];

						minDuty = (Int16)ReadInt16(tb);
						tb[0] = rxbuf[8];
						tb[1] = rxbuf[9];

						maxDuty = (Int16)ReadInt16(tb);
						// A full reply needs at least ten bytes. MO is written back only on this
						// path, so the earlier false returns leave bit 0x80 set.
						if (ret >9)

						{
							if (restoreMO && setVar("MO", (UInt16)prevMO) > 0)
							{
								return false;
							}
							else
							{
								return true;
								
							}
						
						}
						else
						{
							return false;
						}
					}
					else
					{
						return false;

					}

				}
				else
				{
					return false;
				}


			}
		}

		public bool EraseRadarDataMemory()
		{

			lock (protocolAccessLock)
			{
				byte[] txbuf = new byte[1];
				byte[] rxbuf = new byte[10];

				txbuf[0] = (byte)MSG_ERASE_FLASH;

				int ret;
				// Uses the dedicated erase timeout, because a flash erase can take far longer than
				// a normal exchange.
				ret = sendAndReceive(txbuf, 1, ref rxbuf, rxbuf.Length, ERASE_MSG_TIMEOUT_MS, (byte)MSG_STATUS);
				if (ret > 0)
				{
					if (rxbuf[0] == MSG_STATUS)
					{
						byte[] vv = new byte[4];
						for (int i = 0; i < 4; i++)
						{
							vv[i] = rxbuf[i + 1];
						}

						// The erase status is a 32-bit value at bytes 1–4. Unlike most commands
						// here, zero counts as failure and only a positive value is success.
						Int32 eraseRsp = (Int32)ReadInt32(vv);
						if (eraseRsp <= 0)
						{
							return false;
						}
						return true;
					}
					else
					{
						OnCommErr(CodeStrings.HARD_BadRxMsgId + " " + rxbuf[0].ToString());
					}

				}
				else
				{
					OnCommErr(_resources.commRxTimeout);
				}

				return false;


			}


		}
		
		public bool GetTime(ref string time)
		{
			string sysinfostr;
			// Fetches fresh sysinfo and parses all of it, so a time query also refreshes version,
			// serial, model and capability state, and for some models re-reads the units variable.
			sysinfostr = DoGetInfo();
			if (sysinfostr == null)
			{
				return false;
			}
			
			ParseSysInfo(sysinfostr);
			time = this.radarTimeStr;
			return true;

		}
		public bool RadarDateTime(out DateTime dt, bool refresh)
		{
			String str = String.Empty;
			dt = new DateTime();

			// When refresh is false, the last parsed time string is used without talking to the
			// unit.
			if (refresh)
			{
				if (!GetTime(ref str))
				{
					return false;
				}
			}

			System.Globalization.CultureInfo provider =
				new System.Globalization.CultureInfo("en-US");
			try
			{
				// Expects text such as day name, month name, day, 24-hour time and four-digit
				// year. AllowInnerWhite accepts doubled spaces, such as a padded single-digit day.
				// Any mismatch returns false with dt left at its default.
				dt = DateTime.ParseExact(this.radarTimeStr,
					"ddd MMM d HH:mm:ss yyyy",
					provider,
					DateTimeStyles.AllowInnerWhite);

			}
			catch
			{
				return false;
			}

			return true;

		}

		public bool SetTime()
		{
			lock (protocolAccessLock)
			{
				byte[] rxbuf = new byte[10];
				DateTime now = DateTime.Now;


				RADAR_CMD_SETTIME stim = new RADAR_CMD_SETTIME();
				stim.cmd = MSG_TIME_SET;
				stim.sec = (byte)DateTime.Now.Second;
				stim.min = (byte)DateTime.Now.Minute;
				stim.hour = (byte)DateTime.Now.Hour;
				stim.dayofmonth = (byte)DateTime.Now.Day;
				// The unit counts months from zero and years from 1900, so both are offset before
				// they are packed into bytes.
				stim.month = (byte)(DateTime.Now.Month - 1); //January =0;
				stim.year = (byte)(DateTime.Now.Year - 1900);

				// RawSerialize turns the packed struct into the exact eight-byte frame.
				// txbuf.Length is therefore the frame length.
				byte[] txbuf = Utility.RawSerialize(stim);



				int ret;
				ret = sendAndReceive(txbuf, txbuf.Length, ref rxbuf, rxbuf.Length, (byte)MSG_STATUS);
				if (ret > 0)
				{
					// Any STATUS reply counts as success. Its status value is not examined.
					if (rxbuf[0] == MSG_STATUS)
					{
						return true;
					}
					else
					{
						OnCommErr(CodeStrings.HARD_BadRxMsgId + " " + rxbuf[0].ToString());
						return false;
					}

				}
				else
				{
					OnCommErr(_resources.commRxTimeout);
					return false;

				}


			}

		}

		

		public UInt16  doRemoteExec(byte [] remotecmds)
		{
			lock (protocolAccessLock)
			{
				byte[] txbuf = new byte[1024];
				byte[] rxbuf = new byte[1024];
				int ret;
				int cnt = 1;
				
				txbuf[0] = (byte)MSG_EXEC;

				// The command bytes follow the id directly. More than 1023 bytes overrun txbuf and
				// throw.
				foreach (byte b in remotecmds)
				{
					txbuf[cnt++] = b;
				}
				

				ret = sendAndReceive(txbuf, cnt, ref rxbuf,rxbuf.Length, (byte)MSG_STATUS);
				if (ret > 0 && rxbuf[0] == MSG_STATUS)
				{
					// The signed status is reinterpreted as unsigned, so -1 also comes back as
					// 0xFFFF and cannot be told apart from the failure value below.
					return (UInt16)(Int16)ReadInt16(new byte[2] { rxbuf[1], rxbuf[2] });
					
				}
				if (ret < 0)
				{
					OnCommErr(_resources.commRxTimeout); 
				}
				else
				{
					OnCommErr(CodeStrings.HARD_BadRxMsgId + " " + rxbuf[0].ToString());
				}

				return UInt16.MaxValue;

			}

		}

		public bool ResetRadarViaBinaryCmd()
		{

			byte[] txbuf = new byte[100];
			byte[] rxbuf = new byte[100];
			int ret;

			// No lock is held for this request.
			txbuf[0] = MSG_RESET;

			ret = sendAndReceive(txbuf, 1, ref rxbuf, rxbuf.Length, (byte)MSG_STATUS);
			if (ret > 0 && rxbuf[0] == MSG_STATUS)
			{
				return true;
			}
			if (ret < 0)
			{
				OnCommErr(_resources.commRxTimeout);
				return false;
			}
			OnCommErr(CodeStrings.HARD_BadRxMsgId + " " + rxbuf[0].ToString());
			return false;

		}

		public RadarCommReqResult setStrVar(string var, String val)
		{
			// Values longer than 31 characters throw before anything is sent. The name is not
			// length-checked.
			if (val.Length > 31)
			{
				throw new System.Exception(CodeStrings.HARD_StringVarTooLongEx + var);
			}
			lock (protocolAccessLock)
			{
				byte[] txbuf = new byte[1024];
				byte[] rxbuf = new byte[1024];
				int cnt = 0;
				int ret;

				// The frame is id, extended environment, the zero-terminated name, then the
				// zero-terminated value. For example name "AB" and value "xyz" give 1+1+3+4 = 9
				// bytes.
				txbuf[cnt++] = (byte)MSG_SET_VARBYNAME;
				txbuf[cnt++] = ENV_EXTENDED;

				Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(var), 0, txbuf, cnt, var.Length);
				cnt += var.Length;
				txbuf[cnt++] = 0;
				Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(val), 0, txbuf, cnt, val.Length);
				cnt += val.Length;
				txbuf[cnt++] = 0;


				ret = sendAndReceive(txbuf, cnt, ref rxbuf, rxbuf.Length, (byte)MSG_STATUS);
				if (ret > 0 && rxbuf[0] == MSG_STATUS)
				{
					// A negative status means the unit did not accept the name, which is reported
					// as NOT_FOUND.
					if ((Int16)ReadInt16(new byte[2] { rxbuf[1], rxbuf[2] }) < 0)
					{
						return RadarCommReqResult.NOT_FOUND;
					}
					return RadarCommReqResult.OK;
				}
				if (ret < 0)
				{
					OnCommErr(_resources.commRxTimeout);
					return RadarCommReqResult.TIMEOUT;
				}

				OnCommErr(CodeStrings.HARD_BadRxMsgId + " " + rxbuf[0].ToString());
				return RadarCommReqResult.PROTOCOL_ERR;

			}
		}

		public RadarCommReqResult setVar(string var, UInt16 val)
		{
			// Defaults to the configuration environment, without the serial suffix.
			return setVar(var, val, ENV_CFG);
			
		}
		public RadarCommReqResult setVar(string var, UInt16 val, byte environment)
		{
			return setVar(var, val, environment, false);
		}
		public RadarCommReqResult setVar(string var, UInt16 val, byte environment, bool isProtected)
		{

			lock (protocolAccessLock)
			{
				byte[] txbuf = new byte[1024];
				byte[] rxbuf = new byte[1024];
				int ret;

				// A protected write appends the six serial-id bytes at offsets 6–11. The loop
				// fills them in reverse, so serial "0123456789AB" puts 0x01 at txbuf[11] and 0xAB
				// at txbuf[6]. idx is reused as the parse output.
				if (isProtected)
				{
					// parse radar serial number and add it to the end of the command
					int idx;
					for (int i = 5; i >= 0; --i)
					{
						idx = (5 - i) * 2;
						if (!int.TryParse(this.radarSerialId.Substring(idx, 2), NumberStyles.HexNumber, null, out idx))
						{
							return RadarCommReqResult.COULD_NOT_PARSE;
						}
						txbuf[6 + i] = Convert.ToByte(idx);
					}
				}
				txbuf[0] = (byte)MSG_SET_VARBYNAME;
				txbuf[1] = environment;
				// Only the first two characters of the name are sent. A shorter name throws
				// IndexOutOfRangeException.
				txbuf[2] = (byte)var[0];
				txbuf[3] = (byte)var[1];

				// The value occupies bytes 4–5, so the plain frame is 6 bytes and the protected
				// one is 12.
				Utility.RawSerialize(val).CopyTo(txbuf, 4);

				ret = sendAndReceive(txbuf, isProtected ? 12 : 6, ref rxbuf, rxbuf.Length, (byte)MSG_STATUS);
				if (ret > 0 && rxbuf[0] == MSG_STATUS)
				{
					if ((Int16)ReadInt16(new byte[2] { rxbuf[1], rxbuf[2] }) < 0)
					{
						return RadarCommReqResult.NOT_FOUND;
					}
					return RadarCommReqResult.OK;
				}
				if (ret < 0)
				{
					OnCommErr(_resources.commRxTimeout);
					return RadarCommReqResult.TIMEOUT;
				}

				OnCommErr(CodeStrings.HARD_BadRxMsgId + " " + rxbuf[0].ToString());
				return RadarCommReqResult.PROTOCOL_ERR;

			}

		}
		public RadarCommReqResult Do_Check_ParamBIST(Int16 param)
		{
			lock (protocolAccessLock)
			{
				byte[] txbuf = new byte[1024];
				byte[] rxbuf = new byte[1024];
				int ret;

				txbuf[0] = MSG_BIST;
				// The parameter goes low byte first no matter what the host byte order is.
				txbuf[1] = (byte)param;   //this is the lower byte
				txbuf[2] = (byte)(param >> 8);  //upper byte
				// Waits up to 8 s for a BIST status. Success needs both the right id and a reply
				// of exactly 5 bytes. A missing reply returns TIMEOUT without raising OnCommErr.
				ret = sendAndReceive(txbuf, 3, ref rxbuf, rxbuf.Length, 8000, MSG_BIST_STATUS);
				if (ret > 0)
				{
					if (rxbuf[0] == MSG_BIST_STATUS && ret == 5)
						return RadarCommReqResult.OK;
					return RadarCommReqResult.PROTOCOL_ERR;

				}


				return RadarCommReqResult.TIMEOUT;

			}

		}

		public RadarCommReqResult GetVarByIndex(int index, out string var, out Int16 val)
		{
			var = String.Empty;
			val = 0;
			try
			{
				lock (protocolAccessLock)
				{
					byte[] txbuf = new byte[1024];
					byte[] rxbuf = new byte[1024];

					txbuf[0] = (byte)MSG_GET_VARBYINDEX;
					txbuf[1] = ENV_CFG;
					// The index is truncated to one byte, so 256 asks for index 0.
					txbuf[2] = (byte)index;
					int ret;
					ret = sendAndReceive(txbuf, 3, ref rxbuf, rxbuf.Length, new byte[] { MSG_VAR, (byte)MSG_STATUS });
					if (ret > 0)
					{
						if (rxbuf[0] == MSG_VAR)
						{
							byte[] vv = new byte[2];

							// The reply carries the two-character name at bytes 2–3 and its signed
							// value at bytes 4–5. Byte 1 is not read.
							vv[0] = rxbuf[2];
							vv[1] = rxbuf[3];

							var = System.Text.Encoding.ASCII.GetString(vv);

							byte[] vvv = new byte[2];

							vvv[0] = rxbuf[4];
							vvv[1] = rxbuf[5];

							val = (Int16)ReadInt16(vvv);
							return RadarCommReqResult.OK;
						}
						else if (rxbuf[0] == MSG_STATUS)
						{
							// A negative STATUS means there is no variable at that index. A
							// non-negative STATUS falls through to PROTOCOL_ERR.
							if ((Int16)ReadInt16(new byte[2] { rxbuf[1], rxbuf[2] }) < 0)
							{
								return RadarCommReqResult.NOT_FOUND;
							}
						}


						return RadarCommReqResult.PROTOCOL_ERR;
					}
					OnCommErr(_resources.commRxTimeout);
					return RadarCommReqResult.TIMEOUT;


				}
			}
			catch (Exception ex)
			{
				OnEx(ex);
				return RadarCommReqResult.IOERR;
			}
		}

		public RadarCommReqResult getVar(string var, ref Int16 val)
		{
			return getVar(var, ref val, ENV_CFG);
		}

		public RadarCommReqResult getVar(string var, ref Int16 val, byte environment)
		{
			try
			{
				lock (protocolAccessLock)
				{
					byte[] txbuf = new byte[1024];
					byte[] rxbuf = new byte[1024];

					txbuf[0] = (byte)MSG_GET_VARBYNAME;
					txbuf[1] = environment;
					txbuf[2] = (byte)var[0];
					txbuf[3] = (byte)var[1];
					int ret;
					ret = sendAndReceive(txbuf, 4, ref rxbuf, rxbuf.Length, new byte[] { MSG_VAR, (byte)MSG_STATUS });
					if (ret > 0)
					{
						if (rxbuf[0] == MSG_VAR)
						{
							// The unit echoes the name it answered for. A mismatch is treated as
							// not found, so a stale reply for another variable is never taken as
							// this value.
							if (rxbuf[2] != var[0] || rxbuf[3] != var[1])
							{
								Console.WriteLine("getVar: {0}{1} != {2}{3}", var[0], var[1], rxbuf[2], rxbuf[3]);
								return RadarCommReqResult.NOT_FOUND;
							}
							else
							{
								byte[] vvv = new byte[2];

								vvv[0] = rxbuf[4];
								vvv[1] = rxbuf[5];

								val = (Int16)ReadInt16(vvv);
								return RadarCommReqResult.OK;
							}
						}
						else if (rxbuf[0] == MSG_STATUS)
						{
							if ((Int16)ReadInt16(new byte[2] { rxbuf[1], rxbuf[2] }) < 0)
							{
								Console.WriteLine("getVar: {0}{1} resultCode: {2}", var[0], var[1], new byte[2] { rxbuf[1], rxbuf[2] });
								return RadarCommReqResult.NOT_FOUND;
							}
						}

						// Reached for a non-negative STATUS reply or for an unexpected id.
						Console.WriteLine("getVar: ret != MSG_STATUS reading var {0} ({1})", var, rxbuf[0]);
						return RadarCommReqResult.PROTOCOL_ERR;
					}
					Console.WriteLine("getVar: {0} TIMEOUT", var);
					OnCommErr(_resources.commRxTimeout);
					return RadarCommReqResult.TIMEOUT;


				}
			}
			catch (Exception ex)
			{
				OnEx(ex);
				return RadarCommReqResult.IOERR;
			}
		}

		public RadarCommReqResult getVars(string[] vars, out Int16[] vals, byte environment)
		{
			vals = new Int16[vars.Length];
			try
			{
				lock (protocolAccessLock)
				{
					byte[] txbuf = new byte[1024];
					byte[] rxbuf = new byte[1024];

					txbuf[0] = (byte)MSG_GET_VARSBYNAME;
					txbuf[1] = environment;

					// The request is id, environment, then two name characters per variable. For
					// example three names give an 8-byte frame.
					int i = 2;
					foreach (string var in vars)
					{
						txbuf[i++] = (byte)var[0];
						txbuf[i++] = (byte)var[1];
					}

					int ret = sendAndReceive(txbuf, i, ref rxbuf, rxbuf.Length, new byte[] { (byte)MSG_VARS, (byte)MSG_STATUS });
					if (ret > 0)
					{
						if (rxbuf[0] == MSG_VARS)
						{
							// The reply is the id followed by one 16-bit value per name, in
							// request order. Three names need a 7-byte reply, and any other count
							// returns NOT_FOUND.
							int numVals = (ret - 1) / 2;
							if (numVals != vars.Length)
							{
								Console.WriteLine("getVars: wanted {0}, got {1} vars", vars.Length, numVals);
								return RadarCommReqResult.NOT_FOUND;
							}

							byte[] vvv = new byte[2];
							for (int n = 0; n < numVals; n++)
							{
								vvv[0] = rxbuf[n * 2 + 1];
								vvv[1] = rxbuf[n * 2 + 2];
								vals[n] = (Int16)ReadInt16(vvv);
							}

							return RadarCommReqResult.OK;
						}
						else if (rxbuf[0] == MSG_STATUS)
						{
							if ((Int16)ReadInt16(new byte[2] { rxbuf[1], rxbuf[2] }) < 0)
							{
								Console.WriteLine("getVars: resultCode: {0}", new byte[2] { rxbuf[1], rxbuf[2] });
								return RadarCommReqResult.NOT_FOUND;
							}
						}

						Console.WriteLine("getVar: ret != MSG_STATUS reading vars {0} ({1})", vars, rxbuf[0]);
						return RadarCommReqResult.PROTOCOL_ERR;
					}
					else
					{
						Console.WriteLine("getVar: {0} TIMEOUT", vars);
						OnCommErr(_resources.commRxTimeout);
						return RadarCommReqResult.TIMEOUT;
					}
				}
			}
			catch (Exception ex)
			{
				OnEx(ex);
				return RadarCommReqResult.IOERR;
			}
		}


		public bool PD300SetBGC()
		{

			lock (protocolAccessLock)
			{
				byte[] txbuf = new byte[1024];
				byte[] rxbuf = new byte[1024];
				int ret;

				// Message id 57 is written as a literal. Two bytes go out, and the second stays
				// zero from the fresh buffer.
				txbuf[0] = 57;
				ret = sendAndReceive(txbuf, 2, ref rxbuf, rxbuf.Length, (byte)MSG_STATUS);
				if (ret > 0 && rxbuf[0] == MSG_STATUS)
				{
					if ((Int16)ReadInt16(new byte[2] { rxbuf[1], rxbuf[2] }) < 0)
					{
						return (false);
					}
					return (true);
				}
				if (ret < 0)
				{
					OnCommErr(_resources.commRxTimeout);
				}
				else
				{
					OnCommErr(CodeStrings.HARD_BadRxMsgId + " " + rxbuf[0].ToString());
				}
				return (false);

			}

		}
		public bool	BL_programPage(byte[] page, int numbytes, int pgnum)
		{
			byte[] txbuf = new byte[1024];
			byte[] rxbuf = new byte[1024];
			int cnt =0;


			txbuf[cnt++] = (byte)MSG_BL_PAGE_WRITE;
			
			// The page number's high byte is sent only for pages 256 and above, so the header is 2
			// or 3 bytes. Page 300 sends 0x2C then 0x01, while page 10 sends only 0x0A.
			txbuf[cnt++] = (byte)(pgnum);
			if(pgnum >=256)
			{
				txbuf[cnt++] = (byte)(pgnum>>8);
			}

			for (int i = 0; i < numbytes; i++)
			{
				txbuf[i + cnt] = page[i];
			}
			int ret;
			// Always sends 512 data bytes after the header. Any bytes beyond numbytes are the
			// zeros of the new buffer. Two extra seconds are allowed for the flash write.
			ret = sendAndReceive(txbuf, 512+cnt, ref rxbuf, rxbuf.Length, sendreceivetimeoutMS+2000, MSG_BL_STATUS);
			if(ret > 0)
				{
				if(rxbuf[0] == MSG_BL_STATUS)
					{
					byte[] b2 = new byte[1024];
					for(int i = 0;i<ret-1;i++)
						{
						b2[i] = rxbuf[i+1];
						}
					// Copies the reply after the id into a large scratch buffer, so ReadInt16
					// always has two bytes to read. Status 0 is the only success.
					Int16 rpl = (Int16)ReadInt16(b2);
					if(rpl ==0)
						{
						return true; 
						}
					else
						{
						OnCommErr(CodeStrings.HARD_FailedToProgramPage+pgnum+CodeStrings.HARD_StatusEquals+rpl);
						return false;
						}
					}
				else
					{
					
					OnCommErr(CodeStrings.HARD_BadRxMsgId + rxbuf[0]); return false;
					
					}
				}
			else 
				{ 
				OnCommErr(_resources.commRxTimeout); 
				}
			
			return false;
		}
		
		public bool DnldBLChunk(byte[] chunk, byte numbytes, UInt16 offset)
		{
			byte[]	txbuf = new byte[1024];
			byte[] rxbuf = new byte[1024];

			txbuf[0] = (byte)MSG_PAGE_DATA;
			// The chunk header is a byte count, then the offset low byte first, so chunks can be
			// at most 255 bytes.
			txbuf[1] = (byte)numbytes;
			txbuf[2] = (byte)offset;
			txbuf[3] = (byte)(offset>>8);
			
			for(int i = 0;i<numbytes;i++)
			{
				txbuf[i+4] = chunk[i];
			}
			int ret;
			// The frame holds the 4-byte header plus the chunk. Status 0 is success, and any other
			// value is reported with the offset.
			ret = sendAndReceive(txbuf, numbytes+4, ref rxbuf, rxbuf.Length, sendreceivetimeoutMS, (byte)MSG_STATUS);
			if(ret > 0)
				{
				if(rxbuf[0] == MSG_STATUS)
					{
					byte[] b2 = new byte[1024];
					for(int i = 0;i<ret-1;i++)
						{
						b2[i] = rxbuf[i+1];
						}
					Int16 rpl = (Int16)ReadInt16(b2);
					if(rpl ==0)
						{
						return true; 
						}
					else
						{
						OnCommErr("Failed to down load chunk @ offset="+offset+CodeStrings.HARD_StatusEquals+rpl);
						return false;
						}
					}
				else
					{
					OnCommErr(CodeStrings.HARD_BadRxMsgId+rxbuf[0]); 
					return false;
					
					}
				}
			else 
				{ 
				OnCommErr(_resources.commRxTimeout); 
				}
			
			return false;
		}
		public bool PdFreqSet(int f)
		{
			lock (protocolAccessLock)
			{
				byte[] txbuf = new byte[1024];
				byte[] rxbuf = new byte[1024];

				// The frequency goes out as four machine-order bytes after the id, which makes the
				// 5-byte frame.
				byte[] vb = System.BitConverter.GetBytes(f);
				txbuf[0] = (byte)MSG_FREQ_SET;
				Array.Copy(vb, 0, txbuf, 1, vb.Length);

				int retbytes;
				retbytes = sendAndReceive(txbuf, 5, ref rxbuf, rxbuf.Length, (byte)MSG_STATUS);
				if (retbytes > 0)
				{
					if (rxbuf[0] == MSG_STATUS)
					{
						Int16 rpl = (Int16)ReadInt16(new byte[] { rxbuf[1], rxbuf[2] });
						// Only a negative status fails. A STATUS reply with zero or positive
						// status falls through to the true return.
						if (rpl < 0)
						{
							OnCommErr(CodeStrings.HARD_StatusEquals + rpl);
							return false;
						}

					}
					else
					{
						OnCommErr(CodeStrings.HARD_BadRxMsgId + rxbuf[0]);
						return false;

					}

				}
				else
				{
					OnCommErr(_resources.commRxTimeout);
					return false;

				}


				return true;
			}

		}
		public bool PdVco(UInt16 v)
		{
			lock (protocolAccessLock)
			{
				byte[] txbuf = new byte[1024];
				byte[] rxbuf = new byte[1024];

				byte[] vb = System.BitConverter.GetBytes(v);
				txbuf[0] = (byte)MSG_VCO_SET;
				Array.Copy(vb, 0, txbuf, 1, vb.Length);

				int retbytes;
				// This uses the same overload and arguments, 500 and 3, as the segment and misc-IO
				// commands. The value is two machine-order bytes.
				retbytes = sendAndReceive(txbuf, 3, ref rxbuf, rxbuf.Length, 500, 3, (byte)MSG_STATUS);
				if (retbytes > 0)
				{
					if (rxbuf[0] == MSG_STATUS)
					{
						Int16 rpl = (Int16)ReadInt16(new byte[] { rxbuf[1], rxbuf[2] });
						if (rpl < 0)
						{
							OnCommErr(CodeStrings.HARD_StatusEquals + rpl);
							return false;
						}
					}
					else
					{
						OnCommErr(CodeStrings.HARD_BadRxMsgId + rxbuf[0]);
						return false;

					}

				}
				else
				{
					OnCommErr(_resources.commRxTimeout);
					return false;

				}

				return true;
			}

		}



		public bool PageUpload(byte[] page, out UInt16 pcrc)

		{
			lock (protocolAccessLock)
			{
				byte[] txbuf = new byte[1024];
				byte[] rxbuf = new byte[1024];
				crc16 foo = new crc16();

				// The CRC covers the whole page buffer and is computed before sending. On any
				// failure pcrc is reset to 0.
				pcrc = foo.docrc16(page, page.Length);

				int chunksize = 16;

				txbuf[0] = (byte)MSG_PAGE_DATA;
				txbuf[1] = (byte)chunksize;

				// A 512-byte page goes out as 32 chunks of 16 bytes at offsets 0, 16, …, 496, each
				// offset sent low byte first. A page shorter than 512 bytes throws when the loop
				// reads past its end.
				for (int chunk = 0; chunk < 512 / chunksize; chunk++)
				{
					txbuf[2] = (byte)(chunk * chunksize);
					txbuf[3] = (byte)((chunk * chunksize) >> 8);

					for (int c = 0; c < chunksize; c++)
					{
						txbuf[c + 4] = page[chunk * chunksize + c];
					}
					int retbytes;
					retbytes = sendAndReceive(txbuf, chunksize + 4, ref rxbuf, rxbuf.Length, (byte)MSG_STATUS);
					if (retbytes > 0)
					{
						if (rxbuf[0] == MSG_STATUS)
						{
							Int16 rpl = (Int16)ReadInt16(new byte[] { rxbuf[1], rxbuf[2] });
							// Any non-zero status on one chunk stops the upload, so later chunks
							// are never sent after a failure.
							if (rpl != 0)
							{
								OnCommErr(String.Format("Chunk {0} failed, status={1}", chunk, rpl));
								pcrc = 0;
								return false;
							}

						}
						else
						{
							OnCommErr(CodeStrings.HARD_BadRxMsgId + rxbuf[0]);
							pcrc = 0;
							return false;

						}

					}
					else
					{
						OnCommErr(_resources.commRxTimeout);
						pcrc = 0;
						return false;

					}
				}

				return true;

			}
		}

		public bool CommitBLChunk(UInt16 pgnum, UInt16 crc)
		{
			byte[] txbuf = new byte[1024];
			byte[] rxbuf = new byte[1024];

			// The frame is id, page number low/high, then the 16-bit CRC low/high, in the same
			// form PageUpload reports. Two extra seconds are allowed for the flash write.
			txbuf[0] = (byte)MSG_PAGE_PGM;
			txbuf[1] = (byte)(pgnum);
			txbuf[2] = (byte)(pgnum >> 8);
			txbuf[3] = (byte)(crc);
			txbuf[4] = (byte)(crc >> 8);

			int ret;

			ret = sendAndReceive(txbuf, 5, ref rxbuf, rxbuf.Length, sendreceivetimeoutMS + 2000, (byte)MSG_STATUS);
			if (ret > 0)
			{
				if (rxbuf[0] == MSG_STATUS)
				{
					byte[] b2 = new byte[1024];
					for (int i = 0; i < ret - 1; i++)
					{
						b2[i] = rxbuf[i + 1];
					}
					Int16 rpl = (Int16)ReadInt16(b2);
					if (rpl == 0)
					{
						return true;
					}
					else
					{
						OnCommErr("Failed to program pg=" + pgnum + CodeStrings.HARD_StatusEquals + rpl);
						return false;
					}
				}
				else
				{
					OnCommErr(CodeStrings.HARD_BadRxMsgId + rxbuf[0]);
					return false;

				}
			}
			else
			{
				OnCommErr(_resources.commRxTimeout);
			}

			return false;
		}
		private bool isMultiPageReadSupported()
		{
			// Version 20408, after the int conversion, is treated as multi-page capable even when
			// the CAP bit is clear.
			if ((int)this._radarFrmVer == 20408)
			{
				return true;
			}
			return this._isMultipgread;
		}

		public int GetRadarPortNumber()
		{
			// Units without multiple ports always report port 0, and nothing is sent.
			if (_hasMultiPorts == false)
				return (0);

			lock (protocolAccessLock)
			{
				byte[] txbuf = new byte[10];
				byte[] rxbuf = new byte[10];
				int retbytes;

				txbuf[0] = MSG_PORT_GET;
				txbuf[1] = ENV_CFG;
				// Tries twice, but only when a reply arrives with the wrong id. A timeout returns
				// 0 at once, so a 0 result may mean port 0 or no answer.
				for (int i = 0; i < 2; i++)
				{
					retbytes = sendAndReceive(txbuf, 2, ref rxbuf, rxbuf.Length, MSG_PORT);
					if (retbytes > 0)
					{
						if (rxbuf[0] != MSG_PORT)
							continue;
						return (rxbuf[1]);
					}
					return (0);
				}
			}
			return (0);
		}


		public bool GetRTHistogram(ref byte[] histogram, byte requestSpdBinWidth, ref int units, ref int numbins, out int spdbinwidth, bool isIncoming)
		{
			spdbinwidth = 0;

			// Bit 0x80 of the request byte selects outgoing traffic, and the low bits carry the
			// requested speed-bin width.
			byte incomingBmask = (byte)(isIncoming ? 0 : 0x80);

			byte[] txbuf = new byte[1024];
			byte[] rxbuf = new byte[1024];

			// Request id 29 and reply id 30 are literals used only by this command.
			txbuf[0] = 29;
			txbuf[1] = (byte)(requestSpdBinWidth | incomingBmask);

			int ret;
			ret = sendAndReceive(txbuf, 2, ref rxbuf, rxbuf.Length, (byte)30);
			if (ret > 0 && rxbuf[0] == 30)
			{

				// The reply's byte 1 packs the units in bit 7 and the bin width in the low nibble,
				// and the bins follow from byte 2. For example 0x85 gives units 1 and width 5. The
				// caller's histogram array must hold ret - 2 bytes.
				units = (rxbuf[1] & 0x80) >> 7;  //0=mph; 1= kph
				spdbinwidth = (rxbuf[1] & 0xf);
				numbins = ret - 2;
				for (int i = 0; i < numbins; i++)
				{
					histogram[i] = rxbuf[i + 2];
				}
				
				return true;

			}
			if (ret < 0)
			{

				OnCommErr(_resources.commRxTimeout);
			}
			else if (rxbuf[0] != 30)
			{
				OnCommErr(CodeStrings.HARD_BadRxMsgResponse + ret + "rxbuf0,1,2=" + rxbuf[0].ToString() + " " + rxbuf[1].ToString() + " " + rxbuf[2].ToString());
			}
			return false;




		}

		public bool QueryRadarSQL(string queryString, byte queryFlags, out byte []response, int seqNo)
		{
			// Sequence number 0 starts a new query. Any other number asks for that step of the
			// running one.
			if(seqNo == 0)
				return (QueryRadarSQLNew(queryString, queryFlags, out response));

			return (QueryRadarSQLStep(out response, seqNo));
		}

		public bool QueryRadarSQLNew(string queryString, byte queryFlags, out byte[] response)
		{

			int ret;
			int cnt = 0;
			byte[] txbuf = new byte[1024];
			byte[] rxbuf = new byte[1024 * 32];
			


			response = null;
			txbuf[cnt++] = (byte)MSG_SQL_CMD;
			// Subcommand 1 starts a query. The flags byte and the zero-terminated ASCII query
			// follow, and the unit is given 30 s to answer.
			txbuf[cnt++] = 1;
			txbuf[cnt++] = queryFlags;
			Buffer.BlockCopy(System.Text.Encoding.ASCII.GetBytes(queryString), 0, txbuf, cnt, queryString.Length);
			cnt += queryString.Length;
			txbuf[cnt++] = (byte)0;

			ret = sendAndReceive(txbuf, cnt, ref rxbuf, rxbuf.Length, 30000, (byte)MSG_SQL_CMD);
			if (ret > 0 && rxbuf[0] == MSG_SQL_CMD)
			{
				// Strips the one-byte id, because the size of a byte is 1, and returns the rest as
				// the response. Replies can be up to 32 KB.
				byte[] d2 = new byte[(ret - Marshal.SizeOf(rxbuf[0]))];
				Array.Copy(rxbuf, Marshal.SizeOf(rxbuf[0]), d2, 0, d2.Length);

				response = d2;
				return true;

			}
			if (ret < 0)
			{
				OnCommErr(_resources.commRxTimeout);
			}
			else if (rxbuf[0] != (byte)MSG_SQL_CMD)
			{
				OnCommErr(CodeStrings.HARD_BadRxMsgResponse + ret + "rxbuf0,1,2=" + rxbuf[0].ToString() + " " + rxbuf[1].ToString() + " " + rxbuf[2].ToString());

			}
			return false;

		}

		public bool QueryRadarSQLStep(out byte []response, int seqNo)
		{

			int ret;
			int cnt = 0;
			byte[] txbuf = new byte[1024];
			byte[] rxbuf = new byte[1024 * 32];
		


			response = null;
			txbuf[cnt++] = (byte)MSG_SQL_CMD;
			// Subcommand 3 fetches a step. The sequence number is truncated to one byte, so 257 is
			// sent as 1.
			txbuf[cnt++] = 3;
			txbuf[cnt++] = (byte)seqNo;

			ret = sendAndReceive(txbuf, cnt, ref rxbuf, rxbuf.Length, (byte)MSG_SQL_CMD);
			if (ret > 0 && rxbuf[0] == MSG_SQL_CMD)
			{
				byte[] d2 = new byte[(ret - Marshal.SizeOf(rxbuf[0]))];
				Array.Copy(rxbuf, Marshal.SizeOf(rxbuf[0]), d2, 0, d2.Length);

				response = d2;
				return true;

			}
			if (ret < 0)
			{
				OnCommErr(_resources.commRxTimeout);
			}
			else if (rxbuf[0] != (byte)MSG_SQL_CMD)
			{
				OnCommErr(CodeStrings.HARD_BadRxMsgResponse + ret + "rxbuf0,1,2=" + rxbuf[0].ToString() + " " + rxbuf[1].ToString() + " " + rxbuf[2].ToString());

			}
			return false;




		}

		private byte [] obfuscateData(string data, string key)
		{
			int keyLength = key.Length;
			int idx = 0;
			int sIndex = 0;
			byte [] origData = System.Text.Encoding.ASCII.GetBytes(data);
			byte[] pw = System.Text.Encoding.ASCII.GetBytes(key);

			// Each ASCII byte of the data is XORed with the key byte at the same position, and the
			// key repeats from its start. Applying the same key again gives back the input bytes.
			while (idx < data.Length)
			{
				origData[idx++] ^= pw[sIndex++];
				if (sIndex >= keyLength)
					sIndex = 0;
			}
			return (origData);
		}

		public RadarCommReqResult Login(string username, string password)
		{

			int ret;
			int cnt = 0;
			byte[] txbuf = new byte[1024];
			byte[] rxbuf = new byte[1024];
			// Name and password are each zero-terminated. ASCII encoding yields one byte per
			// character, which keeps length equal to the encoded size.
			String data = username + "\0" + password + "\0";
			int length = username.Length + password.Length + 2;


			txbuf[cnt++] = (byte)MSG_LOGIN_CMD;
			txbuf[cnt++] = 1;
			Array.Copy(obfuscateData(data, CodeStrings.HARD_FenbedexRadarSpeedlane), 0, txbuf, cnt, length);
			cnt += length;

			ret = sendAndReceive(txbuf, cnt, ref rxbuf, rxbuf.Length, (byte)MSG_STATUS);
			if (ret > 0 && rxbuf[0] == MSG_STATUS)
			{
				// A status byte of 0 means the login was accepted. Any other value means
				// INVALID_LOGIN.
				if (rxbuf[1] == 0)
				{
					return(RadarCommReqResult.OK);
				}

				return(RadarCommReqResult.INVALID_LOGIN);

			}
			if (ret < 0)
			{
				OnCommErr(_resources.commRxTimeout);
				return (RadarCommReqResult.TIMEOUT);
			}
			else if (rxbuf[0] != (byte)MSG_STATUS)
			{
				OnCommErr(CodeStrings.HARD_BadRxMsgResponse + ret + "rxbuf0,1=" + rxbuf[0].ToString() + " " + rxbuf[1].ToString());
				return (RadarCommReqResult.PROTOCOL_ERR);

			}
			return (RadarCommReqResult.PROTOCOL_ERR);

		}

		public bool CameraSnap(int imgsizecode, int compressioncode)
		{

			int retbytes;

			byte[] txbuf = new byte[1024];
			byte[] rxbuf = new byte[1024];

			txbuf[0] = (byte)MSG_SYSTEMCTL;
			txbuf[1] = (byte)CAMERACTL_SNAP;
			txbuf[2] = (byte)imgsizecode;
			txbuf[3] = (byte)compressioncode;
			
			// Adds the snapshot time to the normal timeout so that the capture can finish before
			// the reply comes.
			int timeout = sendreceivetimeoutMS + CAMERA_SNAP_OP_TIME_MS;

			
			retbytes = sendAndReceive(txbuf, 4, ref rxbuf, rxbuf.Length, timeout, (byte)MSG_STATUS);
			if (retbytes > 0 && rxbuf[0] == (byte)MSG_STATUS)
			{
				if (rxbuf[1] == 0)
					return true;
				return false;
			}
			if (retbytes < 0)
			{
				OnCommErr(_resources.commRxTimeout);

			}
			else if (rxbuf[0] != (byte)MSG_STATUS)
			{
				OnCommErr(CodeStrings.HARD_BadRxMsgResponse + retbytes + "rxbuf0,1,2=" + rxbuf[0].ToString() + " " + rxbuf[1].ToString() + " " + rxbuf[2].ToString());
			}
			return false;
		}

		public int controlCamera(int operation)
		{
			byte[] txbuf = new byte[300];
			byte[] rxbuf = new byte[300];

			// Only the four listed camera operations are sent. Anything else returns -1 with no
			// traffic.
			if(operation != CAMERACTL_OFF && operation != CAMERACTL_ON
				&& operation != CAMERACTL_SNAP && operation != CAMERACTL_VIDEO_RECORD_ON)
			{
				System.Console.WriteLine(CodeStrings.HARD_InvalidCameraOperationFormat, operation);
				return -1;
			}
			   
	
			// The wrapper frame is SYSTEMCTL6, then the 4-byte application code in machine order,
			// then the inner SYSTEMCTL id and the operation byte, 7 bytes in all.
			txbuf[0] = (byte)MSG_SYSTEMCTL6;
			Array.Copy(BitConverter.GetBytes(APP_SYSTEMCTL), 0, txbuf, 1, sizeof(uint));
			txbuf[5] = (byte)MSG_SYSTEMCTL;
			txbuf[6] = (byte)operation;  // operation
			int retbytes;
			int txlen = 7;
			int timeout = sendreceivetimeoutMS + CAMERA_VIDEO_OPEN_OP_TIME_MS;
		          
			retbytes =  sendAndReceive(txbuf, txlen, ref rxbuf, rxbuf.Length, timeout, (byte)MSG_STATUS);
			if (retbytes < 0)
			{
				OnCommErr(_resources.commRxTimeout);
			}

			// A non-zero byte 1 or byte 2 in the reply changes the result to -2. Otherwise the
			// byte count from sendAndReceive, which may be negative, is returned.
			if (rxbuf[1] != 0 || rxbuf[2] != 0)
			{
				retbytes = -2;
			}

			return retbytes;

		}

		public bool NextDebugFile()
		{

			int retbytes;

			byte[] txbuf = new byte[1024];
			byte[] rxbuf = new byte[1024];

			txbuf[0] = (byte)MSG_SYSTEMCTL6;
			Array.Copy(BitConverter.GetBytes(APP_SYSTEMCTL), 0, txbuf, 1, sizeof(uint));
			// Inner id 93 is written as a literal. The same wrapper layout as controlCamera
			// follows, with a file subcommand in byte 6.
			txbuf[5] = 93;
			txbuf[6] = (byte)SYSTEMCTL_NEXT_FILE;

			retbytes = sendAndReceive(txbuf, 7, ref rxbuf, rxbuf.Length, (byte)MSG_STATUS);
			if (retbytes > 0 && rxbuf[0] == MSG_STATUS)
			{
				return true;
			}
			if (retbytes < 0)
			{
				OnCommErr(_resources.commRxTimeout);
			}
			else if (rxbuf[1] != MSG_STATUS)
			{
				OnCommErr(CodeStrings.HARD_BadRxMsgResponse + retbytes + "rxbuf0,1,2=" + rxbuf[0].ToString() + " " + rxbuf[1].ToString() + " " + rxbuf[2].ToString());
			}
			return false;


		}

		public string GetDebugFileName()
		{
			int retbytes;


			byte[] txbuf = new byte[1024];
			byte[] rxbuf = new byte[1024];

			txbuf[0] = (byte)MSG_SYSTEMCTL6;
			Array.Copy(BitConverter.GetBytes(APP_SYSTEMCTL), 0, txbuf, 1, sizeof(uint));
			txbuf[5] = 93;
			txbuf[6] = (byte)SYSTEMCTL_GET_FILE_NAME;

			retbytes = sendAndReceive(txbuf, 7, ref rxbuf, rxbuf.Length, (byte)93);
			// The reply echoes the subcommand in byte 1, and the file name fills the rest of the
			// reply from byte 2.
			if (retbytes > 0 && rxbuf[1] == SYSTEMCTL_GET_FILE_NAME)
			{
				string fileName = System.Text.Encoding.ASCII.GetString(rxbuf, 2, retbytes-2);
				Console.WriteLine(CodeStrings.HARD_DebugFileFormat, fileName);

				// With the firmware single-file implementation, the filename was not guaranteed to
				// be correct if queried for immediately.  Since we're only querying this as a sanity
				// check after attempting to create the file(s) within the message class, we'll just 
				// sleep here before returning the filename.
				Thread.Sleep(150);

				return fileName;
			}
			if (retbytes < 0)
			{
				OnCommErr(_resources.commRxTimeout);
			}
			else if (rxbuf[1] != SYSTEMCTL_GET_FILE_NAME)
			{
				OnCommErr(CodeStrings.HARD_BadRxMsgResponse + retbytes + "rxbuf0,1,2=" + rxbuf[0].ToString() + " " + rxbuf[1].ToString() + " " + rxbuf[2].ToString());
			}
			return null;
		}

		public bool PrepareDownloadDebugFiles(ushort mask, out Int16 count, out uint bytes)
		{
			int retbytes;
			count = 0;
			bytes = 0;

			byte [] txbuf = new byte[1024];
			byte [] rxbuf = new byte[1024];
			txbuf[0] = (byte)MSG_SYSTEMCTL6;
			Array.Copy(BitConverter.GetBytes(APP_SYSTEMCTL), 0, txbuf, 1, sizeof(uint));
			txbuf[5] = 93;
			txbuf[6] = (byte)SYSTEMCTL_PREPARE_DOWNLOADS;
			// The two-byte file mask follows the subcommand in machine order, which makes a 9-byte
			// frame. Four extra seconds are allowed.
			Array.Copy(BitConverter.GetBytes(mask), 0, txbuf, 7, sizeof(ushort));

			retbytes = sendAndReceive(txbuf, 9, ref rxbuf, rxbuf.Length, sendreceivetimeoutMS + 4000, (byte)93);
			// Byte 1 equal to 1 marks success. The file count is a 16-bit value at byte 2 and the
			// total size a 32-bit value at byte 4.
			if (retbytes > 0 && rxbuf[1] == 1)
			{
				count = System.BitConverter.ToInt16(rxbuf, 2);
				bytes = System.BitConverter.ToUInt32(rxbuf, 4);
				
				Console.WriteLine(CodeStrings.HARD_DebugFilesAvailFormat, count, bytes);
				return true;
			}
			if (retbytes < 0)
			{
				OnCommErr(_resources.commRxTimeout);
			}
			else if (rxbuf[1] != 1)
			{
				OnCommErr(CodeStrings.HARD_BadRxMsgResponse + retbytes + "rxbuf0,1,2=" + rxbuf[0].ToString() + " " + rxbuf[1].ToString() + " " + rxbuf[2].ToString());
			}
			return false;
		}

		public bool StopRecordVideoAndSPI()
		{
			int retbytes;

			
			byte[] txbuf = new byte[RadarPacketClass.MSG_SIZE_LIMIT];
			byte[] rxbuf = new byte[RadarPacketClass.MSG_SIZE_LIMIT];

			txbuf[0] = (byte)MSG_SYSTEMCTL6;
			Array.Copy(BitConverter.GetBytes(APP_SYSTEMCTL), 0, txbuf, 1, sizeof(uint));
			txbuf[5] = (byte)MSG_SYSTEMCTL;
			txbuf[6] = (byte)CAMERACTL_REC_STOP;
			// End offset 7

			retbytes = sendAndReceive(txbuf, 7, ref rxbuf, rxbuf.Length, (byte)MSG_STATUS);
			// A STATUS reply with byte 1 equal to 0 means recording stopped.
			if (retbytes > 0 && rxbuf[0] == (byte)MSG_STATUS)
			{
				if (rxbuf[1] == 0)
				{ 
					return true;
				}
				return false;
			}
			if (retbytes < 0)
			{
				OnCommErr(_resources.commRxTimeout);
			}
			else if (rxbuf[0] != (byte)MSG_HIST)
			{
				OnCommErr(CodeStrings.HARD_BadRxMsgResponse + retbytes + "rxbuf0,1,2=" + rxbuf[0].ToString() + " " + rxbuf[1].ToString() + " " + rxbuf[2].ToString());
			}
			return false;
		}


		public bool RecordVideoAndSPI(string spifile, string videofile, string resolution, string framerate, string mountDevice)
		{
			int retbytes;

			byte[] txbuf = new byte[RadarPacketClass.MSG_SIZE_LIMIT];
			byte[] rxbuf = new byte[RadarPacketClass.MSG_SIZE_LIMIT];

			// zero all the character buffers before setting anything
			Array.Clear(txbuf, 0, RadarPacketClass.MSG_SIZE_LIMIT);

			txbuf[0] = (byte)MSG_SYSTEMCTL6;
			Array.Copy(BitConverter.GetBytes(APP_SYSTEMCTL), 0, txbuf, 1, sizeof(uint));
			txbuf[5] = (byte)MSG_SYSTEMCTL;
			txbuf[6] = (byte)CAMERACTL_REC_START;
			// End offset 7

			// Begin SPI filename @ 7
			int spiFileNameLen = spifile.Length < CAMERA_RECORD_FILENAME_MAX_LEN ? spifile.Length : CAMERA_RECORD_FILENAME_MAX_LEN; 
			Array.Copy(Encoding.ASCII.GetBytes(spifile), 0, txbuf, 7, spiFileNameLen);
			// End 86

			// Begin video filename @ 87
			int videoFileNameLen = videofile.Length < CAMERA_RECORD_FILENAME_MAX_LEN ? videofile.Length : CAMERA_RECORD_FILENAME_MAX_LEN;
			Array.Copy(Encoding.ASCII.GetBytes(videofile), 0, txbuf, 87, videoFileNameLen);
			// End 166

			// Begin resolution number @ 167
			int resolutionLen = resolution.Length < CAMERA_RECORD_RESOLUTION_MAX_LEN ? resolution.Length : CAMERA_RECORD_RESOLUTION_MAX_LEN;
			Array.Copy(Encoding.ASCII.GetBytes(resolution), 0, txbuf, 167, resolutionLen);
			// End 177

			// begin frame rate @ 177
			int frameRateLen = framerate.Length < CAMERA_RECORD_FRAMERATE_MAX_LEN ? framerate.Length : CAMERA_RECORD_FRAMERATE_MAX_LEN;
			Array.Copy(Encoding.ASCII.GetBytes(framerate), 0, txbuf, 177, frameRateLen);
			// End 181

			// Begin mount device @ 181
			int mountDeviceLen = mountDevice.Length < CAMERA_RECORD_MOUNT_PATH_MAX_LEN ? mountDevice.Length : CAMERA_RECORD_MOUNT_PATH_MAX_LEN;
			Array.Copy(Encoding.ASCII.GetBytes(mountDevice), 0, txbuf, 181, mountDeviceLen);


			// The frame length is the fixed record-message size, whatever the length of the
			// strings.
			retbytes = sendAndReceive(txbuf, RadarPacketClass.SPI_AND_VIDEO_RECORD_MSG_SIZE, ref rxbuf, rxbuf.Length, (byte)MSG_STATUS);
			if (retbytes > 0 && rxbuf[0] == (byte)MSG_STATUS)
			{
				if (rxbuf[1] == 0)
				{
					return true;
				}
				return false;
			}
			if (retbytes < 0)
			{
				OnCommErr(_resources.commRxTimeout);
			}
			return false;
		}

		public bool GetVideoRecordStatus(out bool recordVideo, out bool recordSpi, out ulong bytes, out uint recordedSeconds)
		{
			int retbytes;

			byte[] txbuf = new byte[RadarPacketClass.MSG_SIZE_LIMIT];
			byte[] rxbuf = new byte[RadarPacketClass.MSG_SIZE_LIMIT];

			recordVideo = false;
			recordSpi = false;
			bytes = 0;
			recordedSeconds = 0;
			
			// zero all the character buffers before setting anything
			Array.Clear(txbuf, 0, RadarPacketClass.MSG_SIZE_LIMIT);

			txbuf[0] = (byte)MSG_SYSTEMCTL6;
			Array.Copy(BitConverter.GetBytes(APP_SYSTEMCTL), 0, txbuf, 1, sizeof(uint));
			txbuf[5] = (byte)MSG_SYSTEMCTL;
			txbuf[6] = (byte)CAMERACTL_REC_STATUS;
			// End offset 7

			retbytes = sendAndReceive(txbuf, 7, ref rxbuf, rxbuf.Length, (byte)MSG_SYSTEMCTL);
			// A SYSTEMCTL reply whose byte 1 is 6 carries the status: SPI flag at 2, video flag at
			// 3, a 64-bit byte count at 4 and a 32-bit seconds count at 12.
			if (retbytes > 0 && rxbuf[0] == (byte)MSG_SYSTEMCTL)
			{
				if (rxbuf[1] == 6)
				{
					if (rxbuf[2] == 1)
						recordSpi = true;

					if (rxbuf[3] == 1)
						recordVideo = true;

					bytes = System.BitConverter.ToUInt64(rxbuf, 4);
					recordedSeconds = System.BitConverter.ToUInt32(rxbuf, 12);
					return true;
				}
			}
			if (retbytes < 0)
			{
				OnCommErr(_resources.commRxTimeout);
			}
			return false;
		}


		public bool ReadStatsMemory(int numpgsattime, IRadarFile rfile, bool stopatemptypage, bool validateFileAsItComes)
		{

			int numrxpackets;
			byte[] txbuf = new byte[1024];
			byte[] rxbuf = new byte[1024 * 10];
			int txlen;
			TimeSinceLastCall timesincelastcall = new TimeSinceLastCall();
			int lastSeqNum = -1;

			this._cancelStatsRead = false;

			page_info m_pginfo;
			m_pginfo = new page_info();

			// Multi-page units get a 4-byte request that ends in a page count. Others get 3 bytes,
			// page number low and high.
			if(this.isMultiPageReadSupported())
			{
				txbuf[0] = (byte)(MSG_FSPAGES_GET);
				txlen = 4;
			}
			else
			{
				txbuf[0] = (byte)(MSG_FSPAGE_GET);
				txlen = 3;


			}

			// Estimates the reply size in bits, 10 per byte, and turns it into extra milliseconds
			// at the link rate. For example 26400 bits at 9600 baud adds 2750 ms.
			int expectedRespBytes = Marshal.SizeOf(typeof(FS_PAGE_STRUCT)) * numpgsattime * 10;
			int ll =0;
			if(this._isBluetooth)
				ll = (int) (expectedRespBytes*1000.0/2400.0);
			else
				ll = (int) (expectedRespBytes*1000.0/this.BaudRate);

			for (UInt16 pgnum = 0; pgnum < this.numFlashPages; )
			{
				txbuf[1] = (byte)((int)pgnum & 0xff);
				txbuf[2] = (byte)((int)pgnum >>8);
				// The count byte is clipped to the pages that remain. With 2048 pages, pgnum 2040
				// and 16 requested, 8 are asked for.
				txbuf[3] = (byte)(this.numFlashPages-pgnum > numpgsattime ? (byte)numpgsattime : (byte)(this.numFlashPages-pgnum)); //limit to the number we actually have left.
				
				
				// Up to three attempts: retries-- is tested after each try. A reply of any length,
				// zero included, ends the retry.
				int retries = 2;
				// slower speed we expect more data - scale up timeout
				do
				{
					if(_cancelStatsRead)
					{
						_cancelStatsRead = false;
						return(true);
					}

					try
					{
						long time = timesincelastcall.millSecsSinceLastCall;
						numrxpackets = sendAndReceive(txbuf, txlen, ref rxbuf, rxbuf.Length, this.sendreceivetimeoutMS + ll,
							new byte[] { MSG_FSPAGE, MSG_FSPAGES });
					}
					catch (Exception ex)
					{
						OnEx(ex);
						return false;
					}	
					if(numrxpackets >=0)
						break;
				} 
				while(retries-- >0);
				
				if (numrxpackets > 0 && (rxbuf[0] == MSG_FSPAGE || rxbuf[0] == MSG_FSPAGES))
				{
					// Every page is 264 bytes, so the payload after the id must be a whole
					// multiple of 264. Anything else stops the read.
					if (((numrxpackets - 1) % 264) != 0)
					{
						OnCommErr(CodeStrings.HARD_BadPageSize + (numrxpackets - 1));
						return false;
					}
					// compute kbps
					long elapsed = timesincelastcall.millSecsSinceLastCall;
					// The rate counts 10 bits per byte. For example 2640 payload bytes in 1000 ms
					// give 26400 bit/s, about 25.8 kbps.
					double kbps = ((numrxpackets-1)*1000.0*10.0)/elapsed/1024.0; // x10 since 10 bits per byte 8 data, 2 stop
					
					int nppackets = (numrxpackets - 1) / 264;
					

					byte[] pgb = new byte[numrxpackets - 1];

					for (int pp = 0; pp < nppackets; pp++)
					{
						for (int i = 0; i < 264; i++)
						{
							pgb[i] = rxbuf[pp * 264 + i + 1];
						}
						if (validateFileAsItComes)
						{
							if (RadarUtil.validatePage(pgb, 264, ref m_pginfo))
							{
								// With stop-at-empty-page on, only the first page of each reply is
								// checked for a repeated sequence number. A repeat is counted but
								// not saved, and continue moves on to the next page of the reply.
								if (pp == 0 & stopatemptypage && m_pginfo.numrecords != 0)
								{
									// only store first packet of each sequence
									if (lastSeqNum == m_pginfo.seqNum)
									{
										pgnum++;
										continue;
									}
									lastSeqNum = m_pginfo.seqNum;
								}

								OnStatsPgRead(m_pginfo.startts, m_pginfo.endts, pgnum + 1, (int)kbps);
								
								
								// The first valid page with zero records ends the read
								// successfully. The empty page is not saved.
								if (m_pginfo.numrecords == 0 & stopatemptypage)
								{
									return (true);
								}
							}
							else
							{
								OnCommErr(_resources.pgParseErr + ":" + pgnum);
								return false;
							}
						}
						else
						{
							// Without validation, progress is reported with the current time for
							// both timestamps, and every page is saved.
							OnStatsPgRead(DateTime.Now, DateTime.Now, pgnum + 1, (int)kbps);
						}
						rfile.SaveChunk(pgb, 264);
						pgnum++;
					}
					// pgnum has already advanced by the pages handled, so the outer loop asks for
					// the next batch.
					continue;

				}

				if (numrxpackets < 0)
				{
					OnCommErr(_resources.pgRdTimeout + ":" + pgnum+"\n"+ _resources.increaseTimeoutMsg);
				}
				else
				{
					OnCommErr(CodeStrings.HARD_BadRxOnPage + pgnum + CodeStrings.HARD_RetEquals + numrxpackets + "rxbuf0,1,2=" + rxbuf[0].ToString() + " " + rxbuf[1].ToString() + " " + rxbuf[2].ToString());
				}
				return false;


			}

			return true;


		}


		

		//-----utilities------
		private object ReadString(byte[] buffer)
		{

			// The buffer is pinned while the ANSI string is read from its start up to the first
			// zero byte.
			GCHandle gch = GCHandle.Alloc(buffer, GCHandleType.Pinned);
			String str = Marshal.PtrToStringAnsi(gch.AddrOfPinnedObject());
			gch.Free();
			return str;
		}
		private static object ReadInt32(byte[] buffer)
		{

			// Marshal reads in host byte order, and callers cast the boxed result back to int.
			GCHandle gch = GCHandle.Alloc(buffer, GCHandleType.Pinned);
			object num = Marshal.ReadInt32(gch.AddrOfPinnedObject());
			gch.Free();
			return num;
		}
		private static object ReadInt16(byte[] buffer)
		{

			GCHandle gch = GCHandle.Alloc(buffer, GCHandleType.Pinned);
			// Reads the first two bytes in host byte order. Callers hand it a two-byte copy or a
			// larger scratch buffer.
			object num = Marshal.ReadInt16(gch.AddrOfPinnedObject());
			gch.Free();
			return num;
		}

		public static UInt32 RadarSidToTag(string sid)
		{
			// Only the last three characters count, parsed as hex. "…1A3" gives 0x1A3 = 419. An ID
			// shorter than three characters or not hex throws.
			return (UInt32.Parse(sid.Substring(sid.Length - 3), NumberStyles.HexNumber));

		}
		
		private radarTypeEnum radartypetoModel(string typestr)
		{
			// When the TYPE token is missing, the default model value is returned.
			if (typestr.CompareTo(CodeStrings.HARD_TokenNotFound) == 0)
			{
				//legacy, missing info;
				return radarTypeEnum.DR500;
			}

			// Text after the last 'B' is treated as the hardware revision. Only the part before it
			// is matched against the model names, and an unmatched name gives UNKNOWN.
			int idx = typestr.LastIndexOf('B');
			string[] parsedArgs = idx < 0 ? new string[] { typestr } : new string[] { typestr.Substring(0, idx), typestr.Substring(idx + 1) };

			if (parsedArgs[0].CompareTo("DR500") == 0)
			{
				return radarTypeEnum.DR500;
			}
			if (parsedArgs[0].CompareTo("DR600") == 0)
			{
				return radarTypeEnum.DR600;
			}
			if (parsedArgs[0].CompareTo("DR1500") == 0)
			{
				return radarTypeEnum.DR1500;
			}
			if (parsedArgs[0].CompareTo("DR2500") == 0)
			{
				return radarTypeEnum.DR2500;
			}
			if (parsedArgs[0].CompareTo("SS300") == 0)
			{
				return radarTypeEnum.SS300;
			}
			if (parsedArgs[0].CompareTo("SS300U") == 0)
			{
				return radarTypeEnum.SS300U;
			}
			if (parsedArgs[0].CompareTo("PD300") == 0)
			{
				return radarTypeEnum.PD300;
			}
			if (parsedArgs[0].CompareTo("PD310") == 0)
			{
				return radarTypeEnum.PD310;
			}
			if (parsedArgs[0].CompareTo("DC310") == 0)
			{
				return radarTypeEnum.DC310;
			}
			if (parsedArgs[0].CompareTo("SPEEDLANEPRO") == 0)
			{
				return radarTypeEnum.SPEEDLANEPRO;
			}
			if (parsedArgs[0].CompareTo("SPEEDLANE") == 0)
			{
				return radarTypeEnum.SPEEDLANE;
			}
			if (parsedArgs[0].CompareTo("PD420") == 0)
			{
				return radarTypeEnum.PD420;
			}
			if (parsedArgs[0].CompareTo("SS400") == 0)
			{
				return radarTypeEnum.SS400;
			}
			if (parsedArgs[0].CompareTo("SS400U") == 0)
			{
				return radarTypeEnum.SS400U;
			}
			if (parsedArgs[0].CompareTo("BIKETRACK") == 0)
			{
				return radarTypeEnum.BIKETRACK;
			}

			return radarTypeEnum.UNKNOWN;

		}

		private int radartypetoHwRev(String typestr)
		{
			int returnVal = -1;
			// Splits at the last 'B' exactly as radartypetoModel does. Text with no 'B' gives
			// revision 1, and a non-numeric suffix gives 0 because TryParse writes 0 on failure.
			int idx = typestr.LastIndexOf('B');
			String[] parsedArgs = idx < 0 ? new string[] { typestr } : new string[] { typestr.Substring(0, idx), typestr.Substring(idx + 1) };

			if (parsedArgs.Length > 1)
			{
				Int32.TryParse(parsedArgs[1], out returnVal);
				return returnVal;
			}

			return 1;

		}
		

		private bool parseCAPbitmask(string capstr, Int64 bitmask)
		{
			
			// A null, missing or non-hex CAP value means the capability is absent.
			if(capstr ==null)
			{
				return (false);
			}
			if(capstr.CompareTo(CodeStrings.HARD_TokenNotFound)==0)
			{
				return (false);
			}

			Int64 vv=0;
			try
			{
				// CAP is parsed as 32-bit hex, so values wider than 32 bits throw and count as
				// absent.
				vv = Convert.ToInt32(capstr, 16);
			}
			catch
			{
				return (false);
			}
			// Every bit in the mask must be set. For example CAP "441" sets bits 0x1, 0x40 and
			// 0x400, so all three checks in setupBasicRadarInfoDopplerRadars succeed.
			if ((vv & bitmask) == bitmask)
			{
				return true;
			}
			return (false);


		}

		/// <summary>
		///  returns token value or CodeStrings.HARD_TokenNotFound if not available
		/// </summary>
		private string ParseSysInfoToken(string sysinfostr, string token)
		{

			// Lines are split on CR and LF with empty lines dropped. A line matches only if it
			// splits into exactly two non-empty parts at '=', so "A=" and "A=B=C" are ignored. The
			// first matching line wins.
			string[] lines = sysinfostr.Split(new char[] { '\n', '\r' }, System.StringSplitOptions.RemoveEmptyEntries);
			string[] returnVal;

			foreach (string line in lines)
			{
				returnVal = line.Split(new char[] { '=' }, System.StringSplitOptions.RemoveEmptyEntries);
				if (returnVal.Length == 2)
				{
					if (returnVal[0] == token)
					{
						return returnVal[1];
					}
				}
			}
			return (CodeStrings.HARD_TokenNotFound);

		}


		private void setupBasicRadarInfoDopplerRadars(string sysinfostr)
		{
			this._isMultipgread = this.parseCAPbitmask(this.ParseSysInfoToken(sysinfostr, "CAP"), 0x1);
			this._isBLUpgrade = this.parseCAPbitmask(this.ParseSysInfoToken(sysinfostr, "CAP"), 0x40);
			this._isSetBootPar = this.parseCAPbitmask(this.ParseSysInfoToken(sysinfostr, "CAP"), 0x400);
			// The stats package is enabled only when OPT is exactly "1".
			if (this.ParseSysInfoToken(sysinfostr, "OPT").CompareTo("1") == 0)
			{
				this._isStatsPkgEnabled = true;
			}
			else
			{
				this._isStatsPkgEnabled = false;
			}

			Int16 ru = 0;
			// A units read that does not return 0 leaves the units text unchanged from earlier.
			if (this.getVar("UN", ref ru) == 0)
			{
				//assume some byte garbage if value not in range (mph, km/h, fps, m/s);
				ru &= 0xff;
				// Only the low byte is kept. Values 0 to 3 map to the four speed units, and
				// anything else becomes "unknown".
				if (ru == 0)
				{
					this._unitsStr = CodeStrings.HARD_MPH; ;
				}
				else if (ru == 1)
				{
					this._unitsStr = "km/h";
				}
				else if (ru == 2)
				{
					this._unitsStr = "fps";
				}
				else if (ru == 3)
				{
					this._unitsStr = "m/s";
				}
				else
				{
					this._unitsStr = "unknown";
				}
			}

		}

		private UInt16 parseFlashPageSizeStr(string tagstr)
		{
			string[] flashlines;
			// Expects the second space-separated word to look like "<pages>x<size>". For example a
			// word "4096x264" yields 4096, and any other shape returns 0.
			flashlines = tagstr.Split(new char[] { ' ' });
			if (flashlines.Length >= 2)
			{
				string[] flashnums;
				flashnums = flashlines[1].Split(new char[] { 'x' });
				if (flashnums.Length == 2)
				{
					UInt16 val;
					if (UInt16.TryParse(flashnums[0], out val))
					{
						return val;
					}
				}
				
			}
			return 0;

		}

		protected void ParseSysInfo(string sysinfostr)
		{
			// The raw text is stored first, so getTokenVal, which reads the stored copy, sees this
			// same sysinfo during the rest of the parse.
			this._sysinfostr = sysinfostr;
			// A REV of three dotted numbers gives a three-part version. Anything else uses its
			// first piece as one number, and a non-numeric piece makes Convert.ToInt32 throw to
			// the caller.
			string[] vv = this.ParseSysInfoToken(sysinfostr, "REV").Split(new char[] { '.' });
			if (vv.Length == 3)
			{
				int v0, v1, v2;
				v0 = Convert.ToInt32(vv[0]);
				v1 = Convert.ToInt32(vv[1]);
				v2 = Convert.ToInt32(vv[2]);

				this._radarFrmVer = new GenericRadarVersion(v0, v1, v2);

			}
			else
			{
				int v0;
				v0 = Convert.ToInt32(vv[0]);
				this._radarFrmVer = new GenericRadarVersion(v0);

			}
			this._serialIdStr = this.ParseSysInfoToken(sysinfostr, "ID");

			// The serial tag is derived from the same ID token as the serial string, using its
			// last three hex digits.
			this._serialnum = RadarSidToTag(this.ParseSysInfoToken(sysinfostr, "ID"));
			this._radarSerialTag = this._serialnum.ToString();
			this._radarTimeStr = this.ParseSysInfoToken(sysinfostr, "TIME");

			this._radartypeenum = this.radartypetoModel(this.ParseSysInfoToken(sysinfostr, "TYPE"));

			this._radarHwVerNum = this.radartypetoHwRev(this.ParseSysInfoToken(sysinfostr, "TYPE"));

			// The page count changes only when FLASH parses to a value above zero. Otherwise the
			// previous count stays.
			string flash = getTokenVal("FLASH");
			if (!String.IsNullOrEmpty(flash))
			{
				UInt16 val = parseFlashPageSizeStr(flash);
				if (val > 0)
				{
					_dfNumPages = val;
				}
			}


			// Model-specific capability setup. Types not listed keep whatever flags an earlier
			// parse left.
			switch (this.radarType)
			{
				default:
					break;
				case radarTypeEnum.DR500:
				case radarTypeEnum.DR600:
				case radarTypeEnum.DR1500:
				case radarTypeEnum.DR2500:
					
					this.setupBasicRadarInfoDopplerRadars(sysinfostr);
					this._hasMultiPorts = true;
					break;
				case radarTypeEnum.SS300:
				case radarTypeEnum.SS300U:
				case radarTypeEnum.SS400:
				case radarTypeEnum.SS400U:
					this.setupBasicRadarInfoDopplerRadars(sysinfostr);
					this._hasMultiPorts = false;
					break;
				case radarTypeEnum.DC310:
					this.setupBasicRadarInfoDopplerRadars(sysinfostr);
					// For this type, multiple ports depend on CAP bit 0x100000 rather than on the
					// model, and speeds are reported in both directions.
					this._hasMultiPorts = this.parseCAPbitmask(this.ParseSysInfoToken(sysinfostr, "CAP"), 0x100000);
					this._isBiDirSpeed = true;
					break;
				case radarTypeEnum.PD300:
				case radarTypeEnum.PD310:
				case radarTypeEnum.SPEEDLANE:
				case radarTypeEnum.PD420:
				case radarTypeEnum.SPEEDLANEPRO:
				case radarTypeEnum.BIKETRACK:
					// In this branch the capability bits differ from the first group: boot-loader
					// upgrade is 0x100 and the stats package is 0x10, except for one model that
					// always has stats, has multiple ports and reads an erase flag.
					if (radarType == radarTypeEnum.PD420)
		            {
						this._hasMultiPorts = true;

					}
					else
					{
						this._hasMultiPorts = false;
					}

					if (radarType == radarTypeEnum.BIKETRACK)
		            {
						this._hasMultiPorts = true;
						this._isStatsPkgEnabled = true;
						this._isEraseDisabled = this.parseCAPbitmask(this.ParseSysInfoToken(sysinfostr, "CAP"), 0x40000);

					}
					else
					{
						this._isStatsPkgEnabled = this.parseCAPbitmask(this.ParseSysInfoToken(sysinfostr, "CAP"), 0x10);
					}
					this._isBLUpgrade = this.parseCAPbitmask(this.ParseSysInfoToken(sysinfostr, "CAP"), 0x100);
					this._isMultipgread = this.parseCAPbitmask(this.ParseSysInfoToken(sysinfostr, "CAP"), 0x1);
					//RNGRES=##
					int rngres = 0;
					string rngres_tokenstr = getTokenVal("RNGRES");
					if (!String.IsNullOrEmpty(rngres_tokenstr))
					{
						// A token that fails to parse still overwrites the field, with 0.
						Int32.TryParse(rngres_tokenstr, out rngres);
						this._rngres = rngres;
					}

					int mph16 = 0;
					string mph16_tokenstr = getTokenVal("MPH16");
					if (!String.IsNullOrEmpty(mph16_tokenstr))
					{
						Int32.TryParse(mph16_tokenstr, out mph16);
						this._mph16 = mph16;
					}

					if (radarType == radarTypeEnum.SPEEDLANE || radarType == radarTypeEnum.SPEEDLANEPRO)
					{
						// The login requirement shares CAP bit 0x40000 with the erase flag read in
						// the other branch, and it is evaluated only for the two lane model
						// values.
						this._isLoginRequired = this.parseCAPbitmask(this.ParseSysInfoToken(sysinfostr, "CAP"), 0x40000);
					}

					break;
			}
	        
	
		}





	}
}
