/*
 * Models one radar unit on the host side. It keeps the unit's named configuration variables, loads
 * them from the device, and writes changed ones back through a shared comm object. It also decodes
 * settings from those variables: units, serial baud and framing, heartbeat bits, streaming
 * switches, Bluetooth pin and camera snapshots. RadarConfig holds DataValue entries keyed by name.
 * filldata loads device values into them and clears their updated flags, setters mark entries
 * updated on change, and WriteBackChangedRadarVars collects the updated entries for
 * SmartWriteRadarVars to save on a background thread, reporting through events. Streaming readers
 * pull packets from comm queues set up in the constructor, and many virtual members report a
 * feature as absent, return zero or throw until a derived radar class overrides them.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TracerX;
using BelsaRio.Core;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.Models.Comm
{
	/// <summary>
	/// Base for concrete radar models: derived classes override the virtual conversion, feature and
	/// mask members and register their variables in radarConfig, while the read, write and decoding
	/// logic here is shared by all of them.
	/// </summary>
	public class radar_generic : IConvertUnits,IBTPinCtrl,IModemCtrl
    {
        #region Data Members.
        /// <summary>
        /// Ordered list of DataValue entries with one entry per name; lookups by name are linear
        /// scans, and list order is the order names were added, except that re-adding a name moves
        /// it to the end.
        /// </summary>
        public class RadarConfig
        {
            /// <summary>
            /// Holds DataValue objects only; every member casts its elements back to DataValue.
            /// </summary>
            private System.Collections.ArrayList _variableList;

            public RadarConfig()
            {
                _variableList = new System.Collections.ArrayList();
            }

            /// <summary>
            /// Deep copy: each DataValue is cloned, so changing values or flags on the copy leaves
            /// the source config untouched.
            /// </summary>
            public RadarConfig(RadarConfig copyOf)
            {                
                _variableList = new System.Collections.ArrayList();
                foreach(DataValue dv in copyOf._variableList)
                {
                    _variableList.Add(new DataValue(dv));
                }
            }

            /// <summary>
            /// Upsert by name. DataValue.Equals compares names only, so Contains and Remove find
            /// any existing entry with this name whatever its value; that entry is dropped and a
            /// fresh one with IsUpdated false is appended at the end.
            /// </summary>
            public void Add(string name, short val, bool iswritable, bool rstreq, int bitMaskForReset)
            {
                DataValue dv = new DataValue(name, val, iswritable, rstreq,bitMaskForReset);                
                if (_variableList.Contains(dv)) //remove existing variable to avoid duplicates. 
                {
                    _variableList.Remove(dv);
                }
                _variableList.Add(dv);
            }


            /// <summary>
            /// Overload with a zero reset mask, so changes to this value never raise the reset-bit
            /// flag; a restart can then come only from RestartRequired together with IsUpdated.
            /// </summary>
            public void Add(string name, short val, bool iswritable, bool rstreq)
            {
                Add(name, val, iswritable, rstreq, 0);
            }

            /// <summary>
            /// String entries use the same replace-by-name rule; their StrData setter only marks
            /// IsUpdated and has no reset-bit check, so the mask passed here has no effect on
            /// restart detection.
            /// </summary>
            public void Add(string name, string strval, bool iswritable, bool rstreq, int bitMaskForReset)
            {
                DataValue dv = new DataValue(name, strval, iswritable, rstreq, bitMaskForReset);
                if (_variableList.Contains(dv)) //remove existing variable to avoid duplicates. 
                {
                    _variableList.Remove(dv);
                }
                _variableList.Add(dv);
            }

            public void Add(string name, string strval, bool iswritable, bool rstreq)
            {
                Add(name, strval, iswritable, rstreq, 0);
            }

            /// <summary>
            /// isEEPROM: kept in the radar's EEPROM, so written back (iswritable); isReq: a change
            /// requires a restart.
            /// </summary>
            public void Add(string name, int val, bool isEEPROM, bool isReq)
            {
                // The int is cast to short, so values above 32767 wrap, e.g. 40000 becomes -25536;
                // isEEPROM becomes the writable flag and isReq the restart flag, with no reset
                // mask.
                Add(name, (short)val, isEEPROM, isReq, 0);
            }

            /// <summary>
            /// True when some entry both has its restart flag and has changed, or has had a masked
            /// bit change. Reading HasBitChangedThatNeedsReset clears that flag and the loop
            /// returns at the first hit, so a second read can give a different answer: a flag
            /// already reported is gone, while flags on later entries wait until reached.
            /// </summary>
            public bool IsRestartRequired 
            { 
                get
                { 
                    foreach(DataValue dv in _variableList)
                    {
                        if (dv.IsUpdated && dv.RestartRequired)
                        {
                            //this variable would cause a restart if changed and it has been changed
                            return true;
                        }
                        if (dv.HasBitChangedThatNeedsReset)
                        {
                            return true;    
                        }    
                    }
                    return false;
                } 
            }


            public int Length
            {
                get{ return _variableList.Count; }
            }

            /// <summary>
            /// Names come out in list order; getConfigVarNames passes this array on to filldata and
            /// WriteBackChangedRadarVars.
            /// </summary>
            public string[] getnames
            {
                get
                {
                    ArrayList strarr = new ArrayList();
                    foreach (DataValue dv in _variableList)
                    {
                        strarr.Add(dv.Name);
                    }
                    return (strarr.ToArray(typeof(string)) as string[]);
                }
            }

            /// <summary>
            /// No range check of its own, so an index outside the list raises the ArrayList's
            /// ArgumentOutOfRangeException.
            /// </summary>
            public DataValue this[int rownum]
            {
                get 
                {
                    return _variableList[rownum] as DataValue;                  
                }             
            }

            /// <summary>
            /// Case-sensitive exact match; returns the index of the first matching entry, or -1
            /// when the loop runs past the end.
            /// </summary>
            private int FindRow(string name)
            {
                int i;
                for (i=0;i<_variableList.Count;i++)
                {                    
                    if ((_variableList[i] as DataValue).Name==name)
                        break;
                }
                if (i>=_variableList.Count)
                {
                    return -1;
                }
                return i;
            }

            /// <summary>
            /// For an unknown name this prints a message and returns null. Callers that dereference
            /// the result at once, such as isvarwritable or baudratePRI, then throw
            /// NullReferenceException, and isExist is the guard used elsewhere. On a hit FindRow
            /// runs twice.
            /// </summary>
            public DataValue this[string name]
            {
                get 
                {
                    if (FindRow(name)<0)
                    {
                        Console.WriteLine(CodeStrings.HARD_RowNotFoundFormat, name);
                        return null;
                    }
                    return this[FindRow(name)];
                }                
            }

            /// <summary>
            /// True only when FindRow finds the name; the empty if-branch falls through to false.
            /// </summary>
            public bool isExist(string name)
            {
                if (FindRow(name)<0)
                {
                }      
                else
	            {
                    return true;
	            }             
                return false;
            }
        }

        /// <summary>
        /// One radar variable, either a short (Data) or a string (StrData) as chosen by the
        /// constructor. It tracks whether it changed since load and whether a change touched its
        /// reset mask, and its identity for equality and hashing is the name alone.
        /// </summary>
        public class DataValue
        {
            private string name;
            /// <summary>
            /// Set by the setters on any real value change and cleared by filldata after loading;
            /// the write paths here do not clear it.
            /// </summary>
            private bool isUpdated;
            private short data;
            private string strData;            
            private bool iswritable;
            private bool restartReqonChange;
            private bool isStringVar;
            /// <summary>
            /// Bits of Data whose change calls for a restart; 0 turns the check off.
            /// </summary>
            private int bitMaskForReset;
            /// <summary>
            /// Becomes true at the first real change of Data; until then changed bits are not
            /// tested against the mask.
            /// </summary>
            private bool hasInitialized;
            private bool hasBitChangedThatNeedsReset;
            
            /// <summary>
            /// Field-by-field clone used by RadarConfig's copy constructor.
            /// </summary>
            public DataValue(DataValue copyOf)
            {
                this.name = copyOf.name;
                this.isUpdated = copyOf.isUpdated;
                this.data = copyOf.data;
                this.strData = copyOf.strData;
                this.iswritable = copyOf.iswritable;
                this.restartReqonChange = copyOf.restartReqonChange;
                this.isStringVar = copyOf.isStringVar;                
                this.bitMaskForReset = copyOf.bitMaskForReset;
                this.hasInitialized = copyOf.hasInitialized;
            }

            /// <summary>
            /// Numeric entry; strData is left null, so getStrVar on such a name returns null.
            /// </summary>
            public DataValue(string name, short data, bool iswritable, bool rstreq, int bitMaskForReset)            
            {
                isStringVar = false;
                this.name = name;
                this.data = data;
                this.iswritable = iswritable;
                this.restartReqonChange = rstreq;
                this.bitMaskForReset = bitMaskForReset;
            }

            /// <summary>
            /// String entry; data stays 0 and IsStrVar is true, which routes it to setStrVar on
            /// write-back.
            /// </summary>
            public DataValue(string name, string strdata, bool iswritable, bool rstreq, int bitMaskForReset)            
            {
                isStringVar = true;
                this.name = name;
                this.strData = strdata;
                this.iswritable = iswritable;
                this.restartReqonChange = rstreq;
                this.bitMaskForReset = bitMaskForReset;
            }
                        
            public string Name
            {
                get { return name; }
                set { name = value; }
            }

            public short Data
            {
                get { return data; }
                set 
                { 
                   // Assigning the current value changes no flag. On a real change IsUpdated is
                   // set; the first change only marks the entry initialized, and later changes
                   // test the differing bits against the mask. Example: with mask 0x0004, going
                   // from 0x0010 to 0x0014 gives diff 0x0004, which hits the mask and raises the
                   // reset flag; going to 0x0030 instead gives diff 0x0020 and no flag.
                   if (this.data!=value)
                    { 
                        isUpdated = true;
                        if (this.hasInitialized && this.bitMaskForReset>0)
                        {                                
                            // XOR leaves a 1 in every bit position where old and new values
                            // differ.
                            int diff = this.data ^ value;
                            bool willReset = false;
                            if ((this.bitMaskForReset & diff)>0)
                            {                                    
                                willReset = true;
                            }

                            if (willReset)
                            {                                
                                this.hasBitChangedThatNeedsReset = true;
                            }
                        }
                        else if(!this.hasInitialized)
                        {
                            this.hasInitialized = true;
                        }
                    }
                    // The value is stored whether or not it changed; the flags above are the only
                    // difference between the two cases.
                    data = value;
                }
            }

            public string StrData
            {
                get { return strData; }
                set 
                { 
                    // Strings compare by value; a change marks IsUpdated but has no mask logic.
                    if (strData!=value)
                    {                        
                        isUpdated = true;
                    }
                    strData = value;
                }
            }
                        

            public bool IsWritable
            {
                get { return iswritable; }
            }

            public bool RestartRequired
            {
                get { return restartReqonChange; }
            }

            public bool IsStrVar
            {
                get { return isStringVar; }
            }

            /// <summary>
            /// Read-once flag: the getter returns true once per raise and clears it while
            /// reporting, so only the first reader, normally RadarConfig.IsRestartRequired, sees
            /// each masked change.
            /// </summary>
            public bool HasBitChangedThatNeedsReset
            {
                get 
                {
                    if (hasBitChangedThatNeedsReset)
                    {
                        hasBitChangedThatNeedsReset = false;
                        return true;
                    }
                    else
	                {
                        return false;
	                }                     
                }
                set { hasBitChangedThatNeedsReset = value; }
            }

            public bool IsUpdated
            {
                get { return isUpdated; }
                set { isUpdated = value; }
            }

            /// <summary>
            /// Two entries with the same name are equal whatever their values, which is what lets
            /// RadarConfig.Add replace duplicates; a null name throws here and in GetHashCode.
            /// </summary>
            public override bool Equals(object obj)
            {
                bool ret = false;
                DataValue dv = obj as DataValue;
                if (dv != null)
                {
                    ret = name.Equals(dv.name);
                }
                return ret;
            }

            public override int GetHashCode()
            {
                return this.name.GetHashCode();
            }

            /// <summary>
            /// Both branches use the same layout and differ only in whether the string or the
            /// numeric value is printed.
            /// </summary>
            public override string ToString()
            {
                string ret;
                if (isStringVar)
                {
                    ret = String.Format("{0}:{1} Writable={2} Restart={3}", this.name, this.strData, this.iswritable, this.restartReqonChange);
                }
                else
                {
                    ret = String.Format("{0}:{1} Writable={2} Restart={3}", this.name, this.data, this.iswritable, this.restartReqonChange);
                }
                return ret;
            }

        }
        
        /// <summary>
        /// Written only by filldata; it reads not_started, the enum default, until the first load.
        /// </summary>
        private dataReadStatusEnum _dataReadStatus;
        public  enum dataReadStatusEnum
        {
            not_started,
            started,
            complete,
            error
        }

        /// <summary>
        /// Packs a mode number into a bit field of a ushort variable: the mask gives the field's
        /// width and the shift its position, and the list maps field values to display text.
        /// </summary>
        public class bitEncodedModesClass
        {
            private List<mode> modesList;
            private ushort modeBitsMask;
            private ushort modeMaskShift;

            public bitEncodedModesClass(ushort modeEncodingMask, ushort modeEncodingBitShift)
            {
                modeBitsMask = modeEncodingMask;
                modeMaskShift = modeEncodingBitShift;
                modesList = new List<mode>();
            }

            /// <summary>
            /// No duplicate check; when two entries share a number, variableToMode returns the
            /// first one.
            /// </summary>
            public void addMode(ushort num, string name)
            {
                mode m = new mode() { modeEnum = num, text = name};
                modesList.Add(m);
            }

            /// <summary>
            /// Replaces the mode field and keeps all other bits. Example: with mask 0x3 and shift
            /// 4, a current value of 0x00F5 is cleared to 0x00C5 and mode 2 gives 0x00E5. The
            /// object must be a mode, because any other type becomes null and throws.
            /// </summary>
            public ushort setModeVarBits(ushort currentVarVal, object mode)
            {
                mode m = mode as mode;
                // Clearing the field first keeps the old mode bits from mixing with the new ones
                // in the OR below.
                currentVarVal &= (ushort)~(this.modeBitsMask << this.modeMaskShift);
                currentVarVal |= (ushort)(m.modeEnum << this.modeMaskShift);
                return currentVarVal;
            }

            public mode variableToMode(ushort varval)
            {
                // Isolates and right-aligns the field; with mask 0x3 and shift 4, 0x00E5 gives
                // (0x00E5 & 0x30) >> 4 = 2.
                ushort varmodevalue = (ushort)((varval & (ushort)(this.modeBitsMask << this.modeMaskShift)) >> this.modeMaskShift);

                //Search the list for the matching mode
                while (true)
                {
                    // The loop runs at most twice: if no mode matches, a placeholder with the
                    // number and an unknown-text suffix is appended below, and the next pass
                    // returns it, so the list grows by one for each new unseen value.
                    foreach (mode m in modesList)
                    {
                        if (m.modeEnum == varmodevalue)
                        {
                            return m;
                        }
                    }

                    //mode was not in the list. Add it.
                    modesList.Add
                        (
                            new mode()
                            {
                                modeEnum = varmodevalue,                                                                
                                text = varmodevalue.ToString() + "(" + StringResources.STR_Unknown + ")"
                            }
                        );
                }            
            }

            /// <summary>
            /// Returns an array copy that also holds any placeholders added by variableToMode.
            /// </summary>
            public mode[] getModes { get { return this.modesList.ToArray(); } }

            public class mode
            {
                public ushort modeEnum;                
                public string text;
                public override string ToString()
                {
                    return text;
                }
                /// <summary>
                /// Matches on mode number only; a null or non-mode argument makes the cast give
                /// null, the dereference throws, and the catch turns that into false.
                /// </summary>
                public override bool Equals(object obj)
                {
                    try
                    {
                        return ((obj as mode).modeEnum == this.modeEnum) ? true : false;
                    }
                    catch
                    {
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Immutable pair of codes passed to comm.CameraSnap by CameraSnapshot, with ToString
        /// giving the text a list control shows.
        /// </summary>
        public class cameraOptions
        {
            private int _compressionCode;
            private int _imgsizeCode;
            private string _desc;

            public cameraOptions(int compr, int imgsize, string desc)
            {
                _compressionCode = compr;
                _imgsizeCode = imgsize;
                _desc = desc;
            }

            public override string ToString()
            {
                return _desc;
            }

            public int compression
            {
                get { return _compressionCode; }
            }

            public int imgsize
            {
                get { return _imgsizeCode; }
            }
        }

        /// <summary>
        /// The variable store that the indexers, the decoders and the read/write paths all share;
        /// only constructors assign it.
        /// </summary>
        protected RadarConfig radarConfig;
        /// <summary>
        /// The low 7 bits of RS/RA hold a two-digit decimal: the tens digit picks the baud rate and
        /// the ones digit picks the format. Higher bits such as DISPON_BIT and DISPSQM_BIT are
        /// separate flags that the baud and format setters keep.
        /// </summary>
        public static ushort RS_BAUDRATE_BITMASK = (ushort)127;
        /// <summary>
        /// Declaration order matches format digits 0 to 8, as used by RSToFmt and FmtToIntOffset.
        /// </summary>
        protected enum consoleFmtASCIIEnum
        {
            sevenE1_crlf,
            sevenOdd1_crlf,
            sevenNone1_crlf,
            eightNone1_crlf,
            eightNone1_dir_cr,
            eightNone1_cr,
            eightNone1_dir_crlf,
            eightNone1_binary,            
            eightNone1_Scrlf,
        }
        /// <summary>
        /// Firmware version; supportedBaudRates compares only its last four decimal digits, e.g.
        /// 21234 gives 1234.
        /// </summary>
        protected int radarver;
        /// <summary>
        /// Capability tag parsed as hex from the CAP token; it stays 0 when the token is empty
        /// after trimming.
        /// </summary>
        protected UInt64 captag;                
        protected bool isStatsEn;
        /// <summary>
        /// Board revision parsed as a decimal number from the BRD token.
        /// </summary>
        protected UInt32 brdrev;

        //Radar Types.
        protected radarTypeEnum _radartype;
        /// <summary>
        /// The comm object is shared: copies made with the copy constructor talk through the same
        /// instance.
        /// </summary>
        public IRadarCommClassThd comm;
        
        //Streaming variables.
        protected int pkStreamingQid;
        protected int imgStreamingQid;    
        protected int tgtInfoStreamQid;
        /// <summary>
        /// Queue id read by GetNextStreamPacketForTargetAndSummary.
        /// </summary>
        protected int tgtStreamAndSummaryQId;
        /// <summary>
        /// Highest comm.PingTimeMs seen during variable reads; ReadVarsWithProgress raises it but
        /// never lowers it.
        /// </summary>
        public int PingTimeMs;

        //Data required for target stats streaming.        
        const int TARGETINFO_MAG_SCALE_FACTOR = 4;
		/// <summary>
		/// GetTargetInfo multiplies the raw magnitude and track distance by these scale factors.
		/// </summary>
		const int TARGETINFO_TRACKDIST_SCALE_FACTOR = 2;
		/// <summary>
		/// Bit 0 of the validation flags marks a logged target, which GetTargetInfo reports as
		/// wasLogged.
		/// </summary>
		const int TARGETINFO_LOG_MASK = 0x0001;
		const int TARGETINFO_FMAG_MASK = 0x0002;
		const int TARGETINFO_FDIS_MASK = 0x0004;
		const int TARGETINFO_FCNST_MASK = 0x0008;
		const int TARGETINFO_FACC_MASK = 0x0010;
		const int TARGETINFO_FOLD_MASK = 0x0020;
		const int TARGETINFO_FTRNS_MASK = 0x0040;
		const int TARGETINFO_FCHPT_MASK = 0x0080;
		const int TARGETINFO_BRST_MASK = 0x0100;
        
        #endregion Data members

        #region Constructor
        /// <summary>
        /// Instantiate the radar
        /// This is virtual class, make sure to create one of the derived classes        
        /// </summary>
        /// <param name="radarobjthd">A synchronized instance of the radar comm class.</param>
        public radar_generic(IRadarCommClassThd radarobjthd)
        {            
            // Takes version and type from the comm object, parses the CAP and BRD tokens, creates
            // the empty config for derived classes to fill, and registers three streaming queues
            // whose ids the packet readers depend on.
            comm = radarobjthd;
            radarver = (int)radarobjthd.firmwarVer;
            this._radartype = (radarTypeEnum)radarobjthd.radarType;
            string tag, brdreq;
            brdreq = radarobjthd.getTokenVal("BRD");            
            tag = radarobjthd.getTokenVal("CAP");
            // TrimStart removes any leading run of '0', 'x' or 'X' characters, so "0x1F" and "1F"
            // both parse as hex 31; an all-zero tag such as "000" trims to empty and leaves captag
            // at 0.
            tag = tag.TrimStart(new char[] { '0', 'X', 'x' });            
            if (!String.IsNullOrEmpty(tag))
            {
                captag = UInt64.Parse(tag, System.Globalization.NumberStyles.AllowHexSpecifier);
            }
            if (!String.IsNullOrEmpty(brdreq))
            {
                // Parsed as plain decimal, so a non-numeric BRD token throws FormatException out
                // of the constructor.
                brdrev = UInt32.Parse(brdreq);
            }
            radarConfig = new RadarConfig();
            //initialize commonly used streaming packets.
            pkStreamingQid = comm.SetupStreamingPacketQ(new byte[] { 70, 71, 53, 54, RadarPacketClass.MSG_GRAPH_PLOT});
            imgStreamingQid = comm.SetupStreamingPacketQ(new byte[] { 87});
            tgtInfoStreamQid = comm.SetupStreamingPacketQ(new byte[] { 74});

            // The order of these entries is the order GetCameraOptions returns them in.
            cameraOptionsList.Add(new cameraOptions(TARGETINFO_FCHPT_MASK,17, StringResources.STR_Preview));
            cameraOptionsList.Add(new cameraOptions(54,17, StringResources.STR_Normal));
            cameraOptionsList.Add(new cameraOptions(54,0, StringResources.STR_Fine));
           
        }

        /// <summary>
        /// Copy constructor. 
        /// </summary>
        /// <param name="copyOf"></param>
        public radar_generic(radar_generic copyOf)
        {            
            // The copy shares comm and the queue ids with the source, so both read the same
            // streaming queues. The config is deep-copied, and the camera list is a new list
            // holding the same option objects.
            comm = copyOf.comm;
            radarver = copyOf.radarver;
            this._radartype = copyOf.radarType;
            captag = copyOf.captag;
            brdrev = copyOf.brdrev;
            pkStreamingQid = copyOf.pkStreamingQid;
            imgStreamingQid = copyOf.imgStreamingQid;
            tgtInfoStreamQid = copyOf.tgtInfoStreamQid;
            tgtStreamAndSummaryQId = copyOf.tgtStreamAndSummaryQId;
            radarConfig = new RadarConfig(copyOf.radarConfig);
            cameraOptionsList = new List<cameraOptions>();
            cameraOptionsList.AddRange(copyOf.cameraOptionsList);
        }

        /// <summary>
        /// For derived classes built without a device: comm stays null, so GetTag and getTokenVal
        /// answer from RadarTags, and no streaming queues are set up.
        /// </summary>
        protected radar_generic(radarTypeEnum radartype)
        {
            _radartype = radartype;            
            radarConfig = new RadarConfig();
        }

        #endregion Constructor

        #region Virtual functions
        /// <summary>
        /// Base conversions return 0 for any input until a derived class overrides them.
        /// </summary>
        public virtual float RangeToDistance(int rangebits, int res)
        {
            return 0f;
        }

        public virtual float SpeedToMph(int speedbits, int mph16)
        {
            return 0;
        }

        public virtual float PacketCntToSec(UInt32 cnt)
        {
            return 0;
        }

        public virtual int PacketSecsToCnt(float sec)
        {
            return 0;
        }

        /// <summary>
        /// Base value 0 until overridden.
        /// </summary>
        public virtual int magForOneRSSBar
        {
            get{return 0;}
        }   
        #endregion virtual functions

        #region Events
        /// <summary>
        /// progressupdate is raised by the read and save routines with start, update and stop;
        /// errorevent by SmartWriteRadarVars; configread by filldata after a successful load.
        /// </summary>
        public event BelsaRio.progressupdatehandler progressupdate;
        public event BelsaRio.errorhandler errorevent;
        public event BelsaRio.configreadhandler configread;
        #endregion
        

        #region Utility

        /// <summary>
        /// Returns the live store, not a copy, so changes made through it change this radar's
        /// values and updated flags.
        /// </summary>
        public RadarConfig GetAllConfig()
        {
            return radarConfig;
        }

        /// <summary>
        /// Unit names picked by the low nibble of the UN variable in unitsstr; the mph and km/h
        /// entries are lowercased, so setting unitsstr must use the lowercase form.
        /// </summary>
        protected string[] he = { CodeStrings.HARD_MPH.ToLower(), CodeStrings.HARD_KMPH.ToLower(), CodeStrings.HARD_FeetPerSec, CodeStrings.HARD_MeterPerSec };
        /// <summary>
        /// Distance unit names in the same index order as he, pairing each speed unit with feet or
        /// meters.
        /// </summary>
        protected string[] hf = { CodeStrings.HARD_Feet, CodeStrings.HARD_Meter, CodeStrings.HARD_Feet, CodeStrings.HARD_Meter };

        /// <summary>
        /// Local token store used for lookups when comm is null.
        /// </summary>
        protected Dictionary<string, string> RadarTags = new Dictionary<string, string>();
                
        /// <summary>
        /// Upsert: replaces the value of an existing tag or adds a new one.
        /// </summary>
        public void SetTag(string tag, string tagval)
        {
            if (RadarTags.ContainsKey(tag))
            {
                RadarTags[tag] = tagval;
            }
            else
            {
                RadarTags.Add(tag, tagval);
            }
        }

        protected string getTokenVal(string tag)
        {
            string ret;
            if (comm != null)
            {
                ret = comm.getTokenVal(tag);
            }
            else
            {
                ret = GetTag(tag);
            }
            return ret;
        }

        /// <summary>
        /// comm wins whenever it is set, so values stored with SetTag are read only on objects
        /// without comm; an unknown tag gives null.
        /// </summary>
        public string GetTag(string tag)
        {
            if (comm != null)
            {
                return comm.getTokenVal(tag);
            }
            string val;
            if (RadarTags.TryGetValue(tag, out val))
            {
                return val;
            }
            return null;
        }

        /// <summary>
        /// For some boards, there needs to a few seconds leeway between when we send a reset and when we 
        /// resume communication. This function returns the number of ms the calling function needs to wait
        /// after a reset before it tries to talk again.
        /// </summary>
        public virtual int WaitAfterReset_ms
        {
            // Default wait of 4000 ms after a reset; boards that need another delay override it.
            get { return 4000; }
        }

        public dataReadStatusEnum dataReadStatus
        {
            get
            {
                return this._dataReadStatus;
            }            
        }


        public radarTypeEnum radarType
        {
            get
            {
                return _radartype;
            }
        }

        /// <summary>
        /// Both flag bits sit above the 7-bit baud/format field, so UpdateRSValueWithFmt and the
        /// baud setters keep them.
        /// </summary>
        protected ushort DISPON_BIT = 0x0080;//bit 7 determines if 0 is transmitted for range when no target found. 
        protected ushort DISPSQM_BIT = 0x0100;//bit 8 determines if prefux is always issued. 

        //bitsparityStrArr has the different possible radar rs bits
        protected string[] bitsparityStrArr = new string[]{ "7Data,EvenParity,1Stop", "7Data,OddParity,1Stop",
															"7Data,NoParity,1Stop", "8Data,NoParity,1Stop"};

		/// <summary>
		/// Filled by the constructor and copied by the copy constructor; GetCameraOptions exposes
		/// it as objects.
		/// </summary>
		protected List<cameraOptions> cameraOptionsList = new List<cameraOptions>();

        public virtual string[] radarunitstringarr { get { return he; } }
		
		// method that acts as shortcut for checking whether or not stats streaming is enabled.
		public bool isStatsEnabled{ get{return isStatsEn;} }
        #endregion Utility
        
		#region indexing functions for config
        public string[] getConfigVarNames()
		{
            return radarConfig.getnames;
		}

        /// <summary>
        /// The getter throws Exception_Radar_Setup for unknown names. The setter adds an unknown
        /// name as a writable entry with no restart flag and no mask, so assignment does not fail;
        /// for a known name it goes through the Data setter and marks the entry updated when the
        /// value changes.
        /// </summary>
        public Int16 this[string name]
		{
			get
			{
                if (radarConfig.isExist(name))
				{
                    return radarConfig[name].Data;
				}
                throw new Exception_Radar_Setup("Var does not exist. Cannot read it's value. Var=" + name);
			}
			set
            {                
				if (radarConfig.isExist(name))
				{
                    radarConfig[name].Data = value;
				}
                else
                {
                    radarConfig.Add(name, value,true,false,0);    
                }
			}
        }

        /// <summary>
        /// String counterpart of the indexer setter: it updates StrData on an existing entry or
        /// adds a new writable string entry.
        /// </summary>
        public void updateOrAddVar(string name, string val)
        {
            if (radarConfig.isExist(name))
            {
                radarConfig[name].StrData = val;
            }
            else
            {
                radarConfig.Add(name, val, true, false, 0);
            }
        }

        /// <summary>
        /// Throws for unknown names; for a numeric entry it returns that entry's null StrData.
        /// </summary>
        public string getStrVar(string name)
        {
            if (radarConfig.isExist(name))
            {
                return radarConfig[name].StrData;
            }
            throw new Exception_Radar_Setup("Var does not exist. Cannot read it's value. Var=" + name);
        }

        /// <summary>
        /// These three lookups do no existence check, so an unknown name throws
        /// NullReferenceException after RadarConfig prints its message.
        /// </summary>
        public bool isvarwritable(string name)
		{
            return radarConfig[name].IsWritable;
		}

		public bool isRestartRequiredOnVar(string name)
		{
            return radarConfig[name].RestartRequired;
		}

        /// <summary>
        /// Passes through to RadarConfig.IsRestartRequired, so each read clears the reset-bit flags
        /// it reports.
        /// </summary>
        public bool isRestartRequired
        {
            get
            {
                return this.radarConfig.IsRestartRequired;
            }
        }

        public bool isVarUpdated(string name)
		{
            return radarConfig[name].IsUpdated;
		}

		#endregion Indexing FUncitons 

		#region Streaming Functions
		/// <summary>
		/// Feature switches are false in the base class; derived radars override the ones they
		/// support.
		/// </summary>
		virtual public bool isPeakStreamSupported{get{return false;}}
		virtual public bool isFFTStreamSupported{get{return false;}}
		virtual public bool isCameraSnapSupported {get{return false;}}
		virtual public bool isVideoStreamSupported {get{return false;}}
		/// <summary>
		/// If 60 seconds circular video/image capture is spported by radar.
		/// </summary>
		virtual public bool is60SecCircularRecSupported {get{return false;}}
		/// <summary>
		/// The base getter is false and the setter ignores the value.
		/// </summary>
		virtual public bool CircCapture60SecEn {get{return false;}set{}}
		/// <summary>
		/// Mask getters throw until overridden, which is why the stream switches check the matching
		/// isXxxSupported flag before reaching them.
		/// </summary>
		virtual public UInt16 mask_sm_peakstream{get{throw new System.Exception("mask_sm_peakstream not provided by derived class");}}
		virtual public UInt16 mask_sm_fftstream{get{throw new System.Exception("mask_sm_fftstream not provided by derived class");}}
		

		/// <summary>
		/// Will set the comm Q which collects the Q number.      
		/// </summary>
		/// <returns>Returns the streaming Q number</returns>
		public int SetQidForStreamingTargets()
		{
            // Registers a queue for the listed packet codes and hands its id back to the caller.
            return comm.SetupStreamingPacketQ(new byte[] { 47, 56, 75, 76 });
		}

		/// <summary>
		/// Get target information (71 packet), target summary (86 packet), radar calibration (47 packet) and noise info (57 packet) all in one go. 
		/// </summary>		
		/// <param name="pkPacket">First byte tells you which packet was encapsulated. Use the 
		/// Derived2ptoStr method to figure the encapsulated type</param>
		/// <returns></returns>
		public bool GetNextStreamPacketForTargetAndSummary(out Byte[] pkPacket)
		{		
            // Returns false when the queue read times out. Otherwise it returns true with a copy
            // of the whole packet, and it throws when fewer bytes than reported could be read.
            ProtoStateMachine pksm = comm.GetNextStreamingPacket(this.tgtStreamAndSummaryQId);
			pkPacket = null;
			if (pksm == null) //streaming q timed out. in this case, probably streaming is halted on radar
			{
				return false;
			}
			// The copy starts at offset 0, so the first byte described in the summary above stays
			// in the array.
			int peakpktbytescnt = pksm.GetRxBytes;
			Byte[] pkpkt = new byte[peakpktbytescnt];
            if (pksm.GetRxData(ref pkpkt, peakpktbytescnt, 0) != peakpktbytescnt)
			{
				throw new System.Exception("Incorrect read in streaming peak packet from radar."); 
			}
			else
			{
				pkPacket = pkpkt;
				return true;
			}
		}

		/// <summary>
		/// True if sample streaming has been enabled. 
		/// </summary>
		public bool peakStreamEn
		{
			// False when the feature is absent or the SM read fails; otherwise every bit of the
			// mask must be set. With mask 0x0004, SM 0x0015 gives true and 0x0011 gives false.
			get
			{
				if (!isPeakStreamSupported) //don't even bother if radar does not have feature
				{
					return false;
				}
				short var = 0;
                if (comm.getVar("SM", ref var, RadarPacketClass.ENV_VOLATILE) == RadarCommReqResult.OK)
				{
					if((var & mask_sm_peakstream)==mask_sm_peakstream) 
					{
						return true;
					}
				}
				return false;
			}
			// Read-modify-write of the volatile SM variable, keeping its other bits: with mask
			// 0x0004, enabling turns 0x0011 into 0x0015 and disabling turns it back. It throws if
			// the feature is absent or SM cannot be read.
			set
			{
				if (!isPeakStreamSupported) 
				{
					throw new System.Exception("Trying to enable peak streaming mode in radar that does not support it.");
				}
				short var = 0;
                if (comm.getVar("SM", ref var, RadarPacketClass.ENV_VOLATILE) != RadarCommReqResult.OK)
                {
					throw new System.Exception("Error in reading variable SM from radar. Cannot affect peak stream");
				}
                if (value)
                {
                    var |= (short)(this.mask_sm_peakstream);
                }
                else
                {
                    var &= (short)~this.mask_sm_peakstream;
                }
                comm.setVar("SM", (ushort)var, RadarPacketClass.ENV_VOLATILE);
			}
		}

		/// <summary>
		/// Same pattern as peakStreamEn, using the FFT feature flag and mask_sm_fftstream.
		/// </summary>
		public bool fftStreamEn
		{
			get
			{
				if (!isFFTStreamSupported) //don't even bother if radar does not have feature
				{
					return false;
				}
				short var = 0;
                if (comm.getVar("SM", ref var, RadarPacketClass.ENV_VOLATILE) == RadarCommReqResult.OK)
				{
                    if ((var & mask_sm_fftstream) == mask_sm_fftstream)
					{
						return true;
					}
				}
				return false;
			}
			set
			{
				if (!isFFTStreamSupported) 
				{
					throw new System.Exception("Trying to enable FFT streaming mode in radar that does not support it.");
				}
				short var = 0;
                if (comm.getVar("SM", ref var, RadarPacketClass.ENV_VOLATILE) != RadarCommReqResult.OK)
                {
					throw new System.Exception("Error in reading variable SM from radar. Cannot affect FFT stream");
				}
                if (value)
                {
                    var |= (short)(this.mask_sm_fftstream);
                }
                else
                {
                    var &= (short)~this.mask_sm_fftstream;
                }
                comm.setVar("SM", (ushort)var, RadarPacketClass.ENV_VOLATILE);
			}
		}

		/// <summary>
		/// Returned as plain objects for list controls; CameraSnapshot expects one of them back.
		/// </summary>
		public object[] GetCameraOptions
		{
			get
			{
				object [] tmp = cameraOptionsList.ToArray();
				return tmp;
			}		
		}

        /// <summary>
        /// True if camera snapshot acts as radar capture mode. The radar will have to be paused before every call  to captureStream will
        /// have to be paused from the main GUI window when the camera snapshot is pressed by the user and resumed after. 
        /// </summary>
        virtual public bool cameraPausesMeasurement
        {
            get{ return true;}
        }

		/// <summary>
		/// Asks the Bluetooth module for its settings and scans the reply. The pin counts as
		/// enabled unless the SSP line shown below is present, and the AUTH line supplies the pin.
		/// A null reply gives false with pin 0.
		/// </summary>
		public bool isBTpinEn(out UInt16 pin)
		{
            pin = 0;

            String tmp = comm.ProgramBluetooth("SET\n");
            if (tmp != null)
            {
                // If this exact setting appears anywhere in the reply, pin authentication is
                // treated as off.
                bool isen = tmp.Contains("SET BT SSP 3 0");

                foreach (string str in tmp.Split('\n'))
                {
                    if (str.StartsWith("SET BT AUTH *", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Splitting "SET BT AUTH * 1234" at '*' leaves " 1234"; TryParse accepts
                        // the surrounding space and yields 1234, and a parse failure leaves pin at
                        // 0.
                        UInt16.TryParse(str.Split('*')[1], out pin);
                        break;
                    }
                }

                return !isen;
            }

            return false;
		}

		/// <summary>
		/// Returns false at once unless isBTCtrlSupported is true. Otherwise it sends either the
		/// disable command or the enable, pin and reset sequence, and returns true only when the
		/// module's reply is an empty string.
		/// </summary>
		public bool BTpinCtrlNow(bool enable, UInt16 pin)
		{
			if (!isBTCtrlSupported)
			{
				return false;
			}
			if (!enable) 
			{
                string ret = comm.ProgramBluetooth("SET BT SSP 3 0\n");
                // Any text in the reply, or a null reply, counts as failure.
                if ((ret != null) && (String.Equals(String.Empty, ret, StringComparison.InvariantCultureIgnoreCase)))
				{
					return true;
				}
			}
			else
			{
                // The pin is zero-padded to four digits, e.g. 42 becomes "0042", and the trailing
                // RESET makes the module apply it.
                string cmd = "SET BT SSP\n" +
                    "SET BT AUTH * " + pin.ToString("D4") + "\n" +
                "RESET\n";

                string ret = comm.ProgramBluetooth(cmd);
                if ((ret != null) && (String.Equals(String.Empty, ret, StringComparison.InvariantCultureIgnoreCase)))
                {
                    return true;
                }
			}	
			return false;
		}

		/// <summary>
		/// Tied to hasFuelGauge, which is false in the base class, so BTpinCtrlNow does nothing
		/// unless a derived class overrides it.
		/// </summary>
		public bool isBTCtrlSupported
		{
			get
			{
                return this.hasFuelGauge;
			}
		}
        virtual public bool hasFuelGauge { get { return false; } }
		#endregion Streaming functions

        /// <summary>
        /// Casts its argument to cameraOptions, so anything other than an item from
        /// GetCameraOptions throws InvalidCastException.
        /// </summary>
        public bool CameraSnapshot(object obj)
        {
            cameraOptions co = (cameraOptions)obj;
            return comm.CameraSnap(co.imgsize, co.compression);
        }        

        /// <summary>
        /// Same shape as GetNextStreamPacketForTargetAndSummary, reading from the peak queue set up
        /// in the constructor.
        /// </summary>
        public bool GetNextPeakPacket(out Byte[] pkPacket)
        {
            ProtoStateMachine pksm = comm.GetNextStreamingPacket(this.pkStreamingQid);
            pkPacket = null;
            if (pksm == null) //streaming q timed out. in this case, probably streaming is halted on radar
            {
                return false;
            }
            int peakpktbytescnt = pksm.GetRxBytes;
            Byte[] pkpkt = new byte[peakpktbytescnt];
            if (pksm.GetRxData(ref pkpkt, peakpktbytescnt, 0) != peakpktbytescnt)
            {
                throw new System.Exception("Incorrect read in streaming peak packet from radar.");
            }
            else
            {
                pkPacket = pkpkt;
                return true;
            }
        }

        /// <summary>
        /// Discards packets waiting in the image queue.
        /// </summary>
        public void FlushImgQ()
        {            
            comm.flushQ(this.imgStreamingQid);
        }
        /// <summary>
        /// Called repeatedly by the camera downloader to get the next image chunk streaming packet from the comm packet processor
        /// </summary>
        /// <param name="imgPkt">Returns a byte array containing the image chunk.No prefix</param>
        /// <param name="chunkNo">For chunked data, returns the chunk no</param>
        /// <param name="isEOF">Returns true if last chunk was returned</param>
        /// <returns>Retruns true if able to get the image packet. </returns>
        public bool GetNextImgChunk(out Byte[] imgPkt, out int chunkNo, out bool isEOF)
        {
            // Data bytes are copied from offset 2 and the chunk number is read from offset 1. A
            // packet too short to hold data is reported as end of image.
            ProtoStateMachine pksm = comm.GetNextStreamingPacket(this.imgStreamingQid);
            imgPkt = null;
            isEOF = false;
            chunkNo = 0;
            if (pksm == null) //streaming q timed out. in this case, probably streaming is halted on radar
            {
                return false;
            }

            // Example: a packet of 130 bytes gives 128 image bytes.
            int imgPktbytescnt = pksm.GetRxBytes - 2;//last byte is checksum, 1 byte is chunk no
            // With 2 or fewer data bytes, i.e. a packet of 4 bytes or fewer, the method returns
            // true with isEOF set, imgPkt null and chunkNo 0.
            if (imgPktbytescnt <= 2)
            {
                isEOF = true;
                return true;
            }
            Byte[] imgpkt = new byte[imgPktbytescnt];

            // Copies exactly imgPktbytescnt bytes starting at offset 2 and throws on a short read.
            if (pksm.GetRxData(ref imgpkt, imgPktbytescnt, 2) != imgPktbytescnt)
            {
                throw new System.Exception("Incorrect read in img streaming packet from radar.");
            }
            else
            {
                imgPkt = imgpkt;                                
                Byte[] cnk = new Byte[1];
                // The chunk number is a single byte, so it runs from 0 to 255.
                pksm.GetRxData(ref cnk, 1, 1);
                chunkNo = cnk[0];
                return true;
            }
        }

        virtual public bool isTgInfoStreamSupported
        {
            get { return false; }
        }

        /// <summary>
        /// Returns true/false, if TARGETINFO streaming was able to successfully grab the next packet 
        /// spd and confidence are moved accordingly.
        /// </summary>
        /// <param name="confidence"></param>
        /// <param name="trackFt"></param>
        /// <param name="mag"></param>
        /// <param name="trackConsistency"></param>
        /// <param name="validationFlags"></param>
        /// <returns></returns>
        private bool GetTargetInfoInternals(out int confidence, out int speedMph, out int trackFt, out int mag, out int trackConsistency, out UInt16 validationFlags)
        {
            TARGETINFO tis = new TARGETINFO();
            confidence = 0;
            speedMph = 0;
            trackFt = 0;
            mag = 0;
            trackConsistency = 0;
            validationFlags = 0;

            ProtoStateMachine pksm = comm.GetNextStreamingPacket(tgtInfoStreamQid);
            if (pksm == null) //streaming q timed out. in this case, probably streaming is halted on radar
            {
                return false;
            }
            else
            {
                int bytescnt = TARGETINFO_BRST_MASK;
                byte[] instream = new byte[bytescnt];
                // Reads exactly the marshalled size of TARGETINFO, starting at offset 1, and maps
                // the bytes onto the struct with ReadStruct; the fields are handed back raw and
                // unscaled.
                int bytesrequired = System.Runtime.InteropServices.Marshal.SizeOf(tis);
                if (pksm.GetRxData(ref instream, bytesrequired, 1) != bytesrequired)
                {
                    throw new System.Exception("Incorrest read in streaming packet from radar.");
                }
                else
                {
                    tis = (TARGETINFO)BelsaRio.Core.Utility.ReadStruct(instream, typeof(TARGETINFO));

                    confidence = tis.cnf;
                    speedMph = tis.spMph;
                    trackFt = tis.trkFt;
                    mag = tis.mag;
                    trackConsistency = tis.trkCnst;
                    validationFlags = tis.fvFlgs;
                    return true;
                }
            }
        }

        /// <summary>
        /// Wraps GetTargetInfoInternals and scales magnitude and track distance. Example: raw
        /// magnitude 25 gives 100 and raw track 30 gives 60 ft. On timeout it returns false with
        /// mag and trackFt at 0.
        /// </summary>
        public bool GetTargetInfo(out int confidence, out int speedMph, out int trackFt, out int mag, out int trackConsistency, out UInt16 validationFlags, out bool wasLogged)
        {
            int trackFt2, mag2;
            mag = trackFt = 0;
            wasLogged = false;

            if (GetTargetInfoInternals(out confidence, out speedMph, out trackFt2, out mag2, out trackConsistency, out validationFlags) == true)
            {
                mag = (int)(mag2 * TARGETINFO_MAG_SCALE_FACTOR);
                trackFt = (int)(trackFt2 * TARGETINFO_TRACKDIST_SCALE_FACTOR);

                // wasLogged is true when bit 0 of validationFlags is set.
                wasLogged = (validationFlags & TARGETINFO_LOG_MASK) == TARGETINFO_LOG_MASK ? true : false;
                return true;
            }
            return false;
        }

        virtual public UInt16 mask_sm_tginfostream { get { throw new System.Exception("mask_sm_tginfostream not provided by derived class"); } }

        /// <summary>
        /// Unlike the other stream switches this one has no support check. The base mask getter
        /// throws, so the setter throws and the getter throws once SM is read successfully, unless
        /// a derived class supplies the mask.
        /// </summary>
        public bool targetInfoStreamEn
        {
            get
            {                
                short var = 0;
                if (comm.getVar("SM", ref var, RadarPacketClass.ENV_VOLATILE) == RadarCommReqResult.OK)
                {
                    if ((var & mask_sm_tginfostream) == mask_sm_tginfostream)
                    {
                        return true;
                    }
                }    
                return false;
            }
            set
            {
                short var = 0;
                if (comm.getVar("SM", ref var, RadarPacketClass.ENV_VOLATILE) != RadarCommReqResult.OK)
                {
                    throw new System.Exception("Error in reading variable SM from radar. Cannot affect targetinfostream");
                }
                if (value)
                {
                    var |= (short)(this.mask_sm_tginfostream);
                }
                else
                {
                    var &= (short)~this.mask_sm_tginfostream;
                }
                comm.setVar("SM", (ushort)var, RadarPacketClass.ENV_VOLATILE);
            }
        }

        #region Unit conversion for Supported radars

        //units accessors_ simple string
        public string unitsstr
        {
            // The low nibble of UN indexes he. For example UN 0x0012 gives 2 and he[2]; a nibble
            // past the end, such as 9, is clamped to the last entry; a missing UN gives entry 0.
            get
            {
                int p;
                if (radarConfig.isExist("UN"))
                {
                    p = (radarConfig["UN"].Data & 15);
                }
                else
                {
                    p = 0;
                }
                if (p >= this.he.Length)
                {
                    p = this.he.Length - 1;
                }
                return this.he[p];
            }
            // Does nothing when UN is absent or the text matches no entry exactly
            // (case-sensitive). A match keeps the high byte of UN and replaces the whole low byte
            // with the index: 0x0312 set to index 1 becomes 0x0301. The write goes through the
            // indexer, so UN is marked updated.
            set
            {
                if (!radarConfig.isExist("UN"))
                {
                }
                else
                {
                    foreach (string str in he)
                    {
                        if (str.Equals(value))
                        {
                            ushort tmpval = (UInt16)(radarConfig["UN"].Data);
                            this["UN"] = (Int16)((tmpval & 0xFF00) | Array.IndexOf(he, str));
                            break;
                        }
                    }
                }
            }
        }

        //units accessor_drop down		
        public radarunits units
        {
            // Unlike unitsstr this does not clamp: a low nibble from 4 to 15 throws
            // Exception_Radar_Setup.
            get
            {
                int p;
                if (radarConfig.isExist("UN"))
                {
                    p = (radarConfig["UN"].Data & 15);
                }
                else
                {
                    p = 0;
                }

                if (p >= 4)
                {
                    throw new Exception_Radar_Setup(String.Format(CodeStrings.HARD_RadarUnitsExceptionFormat, p));
                }				
                return (radarunits)p;				
            }
        }

        /// <summary>
        /// Exact ordinal match against bitsparityStrArr, whose index is cast to the enum; unknown
        /// text throws Exception_Radar_Setup.
        /// </summary>
        protected consoleFmtBitsPartiyEnum StrToBitsParEnum(string value)
        {
            foreach (string s in this.bitsparityStrArr)
            {
                if (s.CompareTo(value) == 0)
                {
                    return (consoleFmtBitsPartiyEnum)Array.IndexOf(this.bitsparityStrArr, s);
                }
            }
            throw new Exception_Radar_Setup(StringResources.STR_BitsParityComboNotFound + value);
        }

        /// <summary>
        /// Each row is {baud rate, minimum firmware}; every row in the base list has minimum 0, so
        /// all four rates are offered.
        /// </summary>
        protected virtual int[,] getSupportedBaudRateList()
        {
            int[,] ret = {{1200,0}, {2400,0},{9600,0}, {115200,0}};
            return ret;
        }

        /// <summary>
        /// retrieves the list of radar supported baud rates from the firmware. (used to automatically propogate new baud rate options 
        /// without the sw needing to know about it)
        /// </summary>
        /// <returns></returns>
        public int[] supportedBaudRates
        {
            get
            {
                int[,] tmp = this.getSupportedBaudRateList();
                List<int> ret = new List<int>();
                // Length / Rank gives the row count for a two-column table, e.g. 8 / 2 = 4. A row
                // is kept when its minimum is no greater than the last four digits of radarver.
                for (int i = 0; i < (tmp.Length / tmp.Rank); i++)
                {
                    if (tmp[i, 1] <= (radarver % 10000))
                    {                        
                        ret.Add(tmp[i, 0]);
                    }
                }
                return ret.ToArray();
            }
        }

        /// <summary>
        /// Gets and sets the primary console baud rate to conform to radar's expected baudrate IN BITS
        /// </summary>
        public int baudratePRI
        {
            // RS must exist, since the lookup is unchecked.
            get { return RSToBaud(radarConfig["RS"].Data); }
            set
            {
                // The setter replaces the baud tens digit, keeps the format digit and keeps the
                // bits above the field. Example: RS 33 (9600, format 3) set to 115200 becomes 0 |
                // 40 + 3 = 43. An unsupported rate throws from BaudToRS before anything is
                // written.
                Int16 tmp;
                UInt16 val = (UInt16)(radarConfig["RS"].Data);
                //reset the baud bits by masking them and then setting the new baud bits
                tmp = (Int16)((UInt16)(radarConfig["RS"].Data) & ~RS_BAUDRATE_BITMASK | this.BaudToRS(value));
                //now try to maintain the same stop/parity/data controlling bits for the new baud rate, by retaining the old values
                tmp += (Int16)(((UInt16)(val & RS_BAUDRATE_BITMASK) % 10));
                radarConfig["RS"].Data = tmp;
            }
        }

        /// <summary>
        /// Gets and sets the Aux console baud rate to conform to radar's expected baudrate IN BITS
        /// </summary>
        public int baudrateAUX
        {
            get { if(!radarConfig.isExist("RA")){throw new System.Exception("Radar does not support the RA variable (AUX serial port)!");} 
				return RSToBaud(radarConfig["RA"].Data); }
            set
            {
                if(!radarConfig.isExist("RA")){throw new System.Exception("Radar does not support the RA variable (AUX serial port)!");}
				// Same steps as baudratePRI on RA, but Data is assigned twice, first with the baud
				// digit alone and then with the kept format digit added: RA 52 set to 9600 becomes
				// 30 and then 32. Both assignments go through the change tracking in Data.
				UInt16 val = (UInt16)(radarConfig["RA"].Data);
                //reset the baud bits by masking them and then setting the new baud bits
                radarConfig["RA"].Data = (Int16)((UInt16)(radarConfig["RA"].Data) & ~RS_BAUDRATE_BITMASK | this.BaudToRS(value));
                //now try to maintain the same stop/parity/data controlling bits for the new baud rate, by retaining the old values
                radarConfig["RA"].Data += (Int16)(((UInt16)(val & RS_BAUDRATE_BITMASK) % 10));
            }
        }

        /// <summary>
        /// Gets or sets the bits/parity expected by the radar for the FMT bit 5, 7 data bits and 1 bit stop bit for now
        /// </summary>        
        public string bitsParityAUX
        {
            // The getter uses the bits/parity enum value as an index into bitsparityStrArr, the
            // same mapping StrToBitsParEnum uses in reverse.
            get 
            { 
				if(!radarConfig.isExist("RA")){throw new System.Exception("Radar does not support the RA variable (AUX serial port)!");}
                return this.bitsparityStrArr[(int)RSToBitsParity(radarConfig["RA"].Data)]; }
            set
            {
                if(!radarConfig.isExist("RA")){throw new System.Exception("Radar does not support the RA variable (AUX serial port)!");}
                // A 7-bit choice writes its own digit from 0 to 2; an 8-bit choice writes digit 3.
                // Example: RA 42 set to "8Data,NoParity,1Stop" becomes 43.
                consoleFmtBitsPartiyEnum tmpfmt = StrToBitsParEnum(value);
                //when parity/bits is 7, ASCII can be ignored (only if radar supports it!).
                radarConfig["RA"].Data = UpdateRSValueWithFmt(radarConfig["RA"].Data, (isUART7Bits(tmpfmt) ? consoleFmtASCIIEnum.sevenNone1_crlf : consoleFmtASCIIEnum.eightNone1_crlf), tmpfmt);
            }
        }

        /// <summary>
        /// converts the bit encoding used by the radar to baud. Note,functions assumes you've already clipped off 
        /// other unrelated bits. Only keeps the bits associted with the baudrate
        /// </summary>
        /// <param name="RS_RA_val"></param>
        /// <returns></returns>
        static public int RSToBaud(int RS_RA_val)
        {            
            // Only the tens digit of the low 7 bits counts: RS 171 gives 171 & 127 = 43 and tens
            // digit 4, which is 115200. Digits 0 and 4 both give 115200, and digits 8 and 9 keep
            // the 115200 default.
            int baudtemp = 115200;
            switch ((RS_RA_val & RS_BAUDRATE_BITMASK) / 10)
            {
                case 0: baudtemp = 115200; break;
                case 1: baudtemp = 1200; break;
                case 2: baudtemp = 2400; break;
                case 3: baudtemp = 9600; break;
                case 4: baudtemp = 115200; break;
                case 5: baudtemp = 19200; break;
                case 6: baudtemp = 230400; break;
                case 7: baudtemp = 57600; break;
                case 8: break; //calibration only!
                case 9: break; //calibration only!
            }
            return baudtemp;
        }

        /// <summary>
        /// converts an integer baud rate to RS value
        /// </summary>
        /// <param name="baudrate"></param>
        /// <returns></returns>
        protected int BaudToRS(int baudrate)
        {
            // Returns the tens part alone; the caller adds the format digit. 115200 maps to 40,
            // never to 0, and any rate not listed throws.
            switch (baudrate)
            {
                case 1200: return 1 * 10;
                case 2400: return 2 * 10;
                case 9600: return 3 * 10;
                case 19200: return 5 * 10;
                case 57600: return 7 * 10;
                case 115200: return 4 * 10;
                case 230400: return 6 * 10;
                default: 
                    throw new Exception_Radar_Setup("Unsupported baud rate:" + baudrate);
            }
        }
        #region RS bit settings
        public string[] supportedBitsParity
        {
            get {return this.bitsparityStrArr;}
        }        

        /// <summary>
        /// Converts the 10s of RS to the corresponding ASCII format on that RS uses. Used for getting parts of the RS. 
        /// </summary>
        /// <param name="RS_RA_val"></param>
        /// <returns></returns>
        protected consoleFmtASCIIEnum RSToFmt(int RS_RA_val)
        {
            // Digits 0 to 8 map one-to-one onto the enum; digit 9 throws Exception_Radar_Setup,
            // which aborts any getter or setter that decodes such an RS value.
            switch ((RS_RA_val & RS_BAUDRATE_BITMASK) % 10)
            {
                case (0): return consoleFmtASCIIEnum.sevenE1_crlf;
                case (1): return consoleFmtASCIIEnum.sevenOdd1_crlf;
                case (2): return consoleFmtASCIIEnum.sevenNone1_crlf;
                case (3): return consoleFmtASCIIEnum.eightNone1_crlf;
                case (4): return consoleFmtASCIIEnum.eightNone1_dir_cr;
                case (5): return consoleFmtASCIIEnum.eightNone1_cr;
                case (6): return consoleFmtASCIIEnum.eightNone1_dir_crlf;
                case (7): return consoleFmtASCIIEnum.eightNone1_binary;
                case (8): return consoleFmtASCIIEnum.eightNone1_Scrlf;
                case (9):
                default:
                    throw new Exception_Radar_Setup("This radar has RS set to a value that I do not understand. Contact the manufacturer (support@vendor.example) for an update");
            }
        }

        /// <summary>
        /// Digits 0 to 2 are the three 7-bit framings; every other digit, including 9 through the
        /// initial value, counts as 8N1, so this method does not throw where RSToFmt does.
        /// </summary>
        protected consoleFmtBitsPartiyEnum RSToBitsParity(int RS_RA_val)
        {
            consoleFmtBitsPartiyEnum ret = consoleFmtBitsPartiyEnum.eightN1;
            switch ((RS_RA_val & RS_BAUDRATE_BITMASK) % 10)
            {
                case (0): ret = consoleFmtBitsPartiyEnum.sevenE1; break;
                case (1): ret = consoleFmtBitsPartiyEnum.sevenO1; break;
                case (2): ret = consoleFmtBitsPartiyEnum.sevenN1; break;
                case (3): ret = consoleFmtBitsPartiyEnum.eightN1; break;
                case (4): ret = consoleFmtBitsPartiyEnum.eightN1; break;
                case (5):
                    ret = consoleFmtBitsPartiyEnum.eightN1;
                    break;

                case (6): ret = consoleFmtBitsPartiyEnum.eightN1; break;
                case (7):
                    ret = consoleFmtBitsPartiyEnum.eightN1;
                    break;
                case (8): ret = consoleFmtBitsPartiyEnum.eightN1; break;
                case (9):
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Inverse of RSToFmt for digits 0 to 8; the trailing return 0 is reached only by a value
        /// outside the listed cases.
        /// </summary>
        protected int FmtToIntOffset(consoleFmtASCIIEnum fmt)
        {
            switch (fmt)
            {
                case (consoleFmtASCIIEnum.sevenE1_crlf): return 0;
                case (consoleFmtASCIIEnum.sevenOdd1_crlf): return 1;
                case (consoleFmtASCIIEnum.sevenNone1_crlf): return 2;
                case (consoleFmtASCIIEnum.eightNone1_crlf): return 3;
                case (consoleFmtASCIIEnum.eightNone1_dir_cr): return 4;
                case (consoleFmtASCIIEnum.eightNone1_cr): return 5;
                case (consoleFmtASCIIEnum.eightNone1_dir_crlf): return 6;
                case (consoleFmtASCIIEnum.eightNone1_binary): return 7;
                case (consoleFmtASCIIEnum.eightNone1_Scrlf): return 8;
            }
            return 0;
        }

        /// <summary>
        /// These support flags are plain auto-properties that start false; derived classes set or
        /// override them, and they gate the matching console-mode getters.
        /// </summary>
        public virtual bool consoleModeBinarySupported { get; set; }
        /// <summary>
        /// the leading plus with CR format. 
        /// </summary>
        public virtual bool consoleModeLeadingPlusWithCRSupported { get; set; }
        /// <summary>
        /// the leading plus with CRLF format. 
        /// </summary>
        public virtual bool consoleModeLeadingPlusWithCRLFSupported { get; set; }
        /// <summary>        
        /// Some boards only have one prefix which is called lowercase s
        /// </summary>
        public virtual bool consoleModeLeading_S_WithCRLFSupported { get; set; }
        /// <summary>
        /// These two flags gate heartbeatZeros and heatbeatSuppressLeadingQ in both directions.
        /// </summary>
        public virtual bool isHeartbeatZerosSupported { get; set; } //disponbit        
        public virtual bool isHeartbeatLeadingQSupported { get; set; } //dispsqm
        public virtual bool isSlowFltSupported { get; set; }
        public virtual bool isDetDirectionSupported { get; set; }
        public virtual bool isTuningForkModeSupported { get; set; }
        public virtual bool isExtendedUnitsSupported { get; set; }
        public virtual bool isFastOutputSupported { get; set; }
        public virtual bool isTrueAvgSpedModeSupported { get; set; }
        #endregion
        #region Readonly Properties
        /// <summary>
        /// Get's the bits/parity expected by the radar for the FMT bit 5, 7 data bits and 1 stop bit for now
        /// </summary>        
        public string bitsParityPRI 
        { 
            // RS must exist, since the lookup is unchecked.
            get {return this.bitsparityStrArr[(int)RSToBitsParity(radarConfig["RS"].Data)];} 
        }
        #endregion
        #region Console format settings
        /// <summary>
        /// Replaces the format digit of an RS/RA value while keeping the baud rate and all other bits.
        /// </summary>
        protected short UpdateRSValueWithFmt(short rsval, consoleFmtASCIIEnum asciifmt, consoleFmtBitsPartiyEnum bitsPar)
        {
            // Keeps all bits above the 7-bit field and the baud tens digit, then replaces the ones
            // digit. For 7-bit framing the digit is the bits/parity value and asciifmt is ignored;
            // otherwise it is the format's offset. Example: 171 (0x80 flag plus 43) with 8N1 and
            // eightNone1_cr keeps 128 and 40 and adds 5, giving 173.
            ushort otherbits = (ushort)(rsval & ~RS_BAUDRATE_BITMASK);
            rsval = (short)(rsval & RS_BAUDRATE_BITMASK);
            rsval = (short)(rsval / 10 * 10);
            if (isUART7Bits(bitsPar))
            {
                rsval += (short)bitsPar;
            }
            else
            {
                rsval += (short)FmtToIntOffset(asciifmt);
            }
            return (short)(otherbits | (ushort)rsval);
        }

        /// <summary>
        /// True for format digits 0 to 2, the 7-bit framings.
        /// </summary>
        public bool isUART7Bits(short RS_RA_Val)
        {
            if (RSToBitsParity(RS_RA_Val) != consoleFmtBitsPartiyEnum.eightN1)
            {
                return true;
            }
            return false;
        }

        public bool isUART7Bits(consoleFmtBitsPartiyEnum fmt)
        {
            if (fmt != consoleFmtBitsPartiyEnum.eightN1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// False whenever binary mode is unsupported, even if the format digit is 7.
        /// </summary>
        public bool consoleModeBinary
        {
            get
            {
                if (consoleModeBinarySupported && RSToFmt(radarConfig["RS"].Data) == consoleFmtASCIIEnum.eightNone1_binary)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Does nothing unless binary mode is supported. A 7-bit bitsParSetting writes its own
        /// digit instead of the binary digit.
        /// </summary>
        public void SetConsoleModeBinary(string bitsParSetting)
        {
            if (consoleModeBinarySupported)
            {
                radarConfig["RS"].Data = UpdateRSValueWithFmt(radarConfig["RS"].Data, consoleFmtASCIIEnum.eightNone1_binary, StrToBitsParEnum(bitsParSetting));
            }
        }

        /// <summary>
        /// Not gated by a support flag; true only for format digit 5.
        /// </summary>
        public bool asciiModeWithCR
        {
            get
            {
                if (RSToFmt(radarConfig["RS"].Data) == consoleFmtASCIIEnum.eightNone1_cr)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Ungated. With a 7-bit bitsParSetting the digit written is 0 to 2, so asciiModeWithCRLF
        /// rather than this mode reports true afterwards.
        /// </summary>
        public void SetAsciiModewithCR(string bitsParSetting)
        {
            radarConfig["RS"].Data = UpdateRSValueWithFmt(radarConfig["RS"].Data, consoleFmtASCIIEnum.eightNone1_cr, StrToBitsParEnum(bitsParSetting));
        }

        /// <summary>
        /// Digits 0 to 3 all count as CRLF framing, whatever the data bits and parity.
        /// </summary>
        public bool asciiModeWithCRLF
        {
            get
            {
                consoleFmtASCIIEnum fmt = RSToFmt(radarConfig["RS"].Data);
                if (fmt == consoleFmtASCIIEnum.eightNone1_crlf || fmt == consoleFmtASCIIEnum.sevenNone1_crlf
                    || fmt == consoleFmtASCIIEnum.sevenOdd1_crlf || fmt == consoleFmtASCIIEnum.sevenE1_crlf)
                {
                    return true;
                }
                return false;
            }
        }

        public void SetAsciiModewithCRLF(string bitsParSetting)
        {
            radarConfig["RS"].Data = UpdateRSValueWithFmt(radarConfig["RS"].Data, consoleFmtASCIIEnum.eightNone1_crlf, StrToBitsParEnum(bitsParSetting));
        }

        public bool consoleModeLeadingPlusCR
        {
            get
            {
                if (consoleModeLeadingPlusWithCRSupported && RSToFmt(radarConfig["RS"].Data) == consoleFmtASCIIEnum.eightNone1_dir_cr)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// The leading-plus and leading-s setters below are not gated by their support flags, while
        /// their getters return false when the matching flag is off, even right after a set.
        /// </summary>
        public void SetConsoleModeLeadingPlusCR(string bitsParSetting)
        {
            radarConfig["RS"].Data = UpdateRSValueWithFmt(radarConfig["RS"].Data, consoleFmtASCIIEnum.eightNone1_dir_cr, StrToBitsParEnum(bitsParSetting));
        }

        public bool consoleModeLeadingPlusCRLF
        {
            get
            {
                if (consoleModeLeadingPlusWithCRLFSupported && RSToFmt(radarConfig["RS"].Data) == consoleFmtASCIIEnum.eightNone1_dir_crlf)
                {
                    return true;
                }
                return false;
            }
        }

        public void SetConsoleModeLeadingPlusCRLF(string bitsParSetting)
        {
            radarConfig["RS"].Data = UpdateRSValueWithFmt(radarConfig["RS"].Data, consoleFmtASCIIEnum.eightNone1_dir_crlf, StrToBitsParEnum(bitsParSetting));
        }

        public bool consoleModeLeading_S_WithCRLF
        {
            get
            {
                if (consoleModeLeading_S_WithCRLFSupported && RSToFmt(radarConfig["RS"].Data) == consoleFmtASCIIEnum.eightNone1_Scrlf)
                {
                    return true;
                }
                return false;
            }
        }

        public void SetConsoleModeLeading_S_WithCRLF(string bitsParSetting)
        {
            radarConfig["RS"].Data = UpdateRSValueWithFmt(radarConfig["RS"].Data, consoleFmtASCIIEnum.eightNone1_Scrlf, StrToBitsParEnum(bitsParSetting));
        }

        /// <summary>
        /// False when unsupported; otherwise it reflects the DISPON bit of RS. The setter does
        /// nothing when unsupported. Example: RS 43 with the bit set becomes 43 | 0x80 = 171.
        /// </summary>
        public bool heartbeatZeros
        {
            get
            {
                if (isHeartbeatZerosSupported && (radarConfig["RS"].Data & DISPON_BIT) == DISPON_BIT)
                {
                    return true;
                }
                return false;
            }
            set
            {
                if (isHeartbeatZerosSupported)
                {
                    if (value)
                    {
                        radarConfig["RS"].Data = (short)((ushort)radarConfig["RS"].Data | DISPON_BIT);
                    }
                    else
                    {
                        radarConfig["RS"].Data = (short)((ushort)radarConfig["RS"].Data & ~DISPON_BIT);
                    }
                }
            }
        }

        /// <summary>
        /// Reports true when the feature is unsupported. When it is supported, the result is false
        /// only if heartbeat zeros are on and the DISPSQM bit is clear; every other combination
        /// reads true.
        /// </summary>
        public bool heatbeatSuppressLeadingQ
        {
            get
            {
                if (isHeartbeatLeadingQSupported)
                {
                    if ((radarConfig["RS"].Data & DISPSQM_BIT) == DISPSQM_BIT)
                    {
                        return true;
                    }
                    if (heartbeatZeros && (radarConfig["RS"].Data & DISPSQM_BIT) != DISPSQM_BIT)
                    {
                        return false;
                    }
                    return true;
                }
                return true;
            }
            // The bit is set only when value is true and heartbeat zeros are on; every other case
            // clears it, including value true with zeros off, which the getter still reports as
            // true.
            set
            {
                if (isHeartbeatLeadingQSupported)
                {
                    if (value && heartbeatZeros)
                    {
                        radarConfig["RS"].Data = (short)((ushort)radarConfig["RS"].Data | DISPSQM_BIT);
                    }
                    else
                    {
                        radarConfig["RS"].Data = (short)((ushort)radarConfig["RS"].Data & ~DISPSQM_BIT);
                    }
                }
            }
        }
        #endregion
        #region Variable read/write
        
        /// <summary>
        /// Starts ReadVarsWithProgress in read-by-index mode with a one-element array holding null.
        /// The string outputs are always null in this base version; derived overrides may fill
        /// them.
        /// </summary>
        protected virtual bool ReadVarsByIndexWithProgress(out string[] vars, out short[] vals, out string[] strvarsread, out string[] strvalsread, IRadarCommClassThd comm)
        {
            string[] myvars = new string[1];
            myvars[0] = null;
            short[] myvals = new short[1];
            myvals[0] = 0;
            strvarsread = null;
            strvalsread = null;

            try
            {

                using (HRLog.Log.InfoCall())
                {

                    bool ret = ReadVarsWithProgress(ref myvars, ref myvals, comm);

                    vars = myvars;
                    vals = myvals;                    
                    return ret;
                }
            }
            catch (Exception ex)
            {
                HRLog.Log.Error(ex.Message);
                strvarsread = strvalsread = null;
                vars = null;
                vals = null;                
                // Logs the message, nulls every output and rethrows, so filldata's catch handles
                // the failure.
                throw ex;
            }
        }

        /// <summary>
        /// Raises the progressupdate event to update the ui about status.
        /// </summary>
        /// <param name="pct"></param>
        /// <param name="var"></param>
        /// <param name="val"></param>
        /// <param name="state"></param>
        protected virtual void OnProgress(int pct,  string var, string val, progressenum state)
        {
            // Raises progressupdate when anything is subscribed; derived classes can override how
            // progress is reported.
            if (this.progressupdate != null)
            {
                this.progressupdate(pct, var, val, state);
            }
        }

        /// <summary>
        /// Wrapper for readvars that shows the progress bar. If a variable could not be read, it will be aborted in this function. return false if 
        /// this function fails, true if it succeeds.
        /// </summary>
        /// <param name="varstoread">If you set vals = null and varstoread to an array with 1 element with value null, this function will read the 
        /// entire var list in the right order by index
        /// </param>
        /// <returns></returns>
        protected bool ReadVarsWithProgress(ref string[] varstoread, ref short[] vals, IRadarCommClassThd comm)
        {
            // Two modes: named reads one value per name, and by-index reads entries until the
            // radar reports a non-OK result. Progress events go out on start, after each value and
            // on stop. The return is false if any named read failed, or if no indexed entry was
            // read.
            string readvals = string.Empty;
            bool ret = true;
            int i = 0;
            int varcount = varstoread.Length;
            try
            {
                using (HRLog.Log.InfoCall())
                {
                    if (this.progressupdate != null)
                    {
                        this.progressupdate(0, null, "0", progressenum.start);
                    }

                    // A non-null first name selects named mode; the single-null array from
                    // ReadVarsByIndexWithProgress selects index mode.
                    if (varstoread[0] != null)
                    {
                        HRLog.Log.Info(String.Format("Variables to Read(0): {0}", varcount));
                        foreach (string var in varstoread)
                        {
                            short varval = 0;
                            RadarCommReqResult rcrr = comm.getVar(var, ref varval);
                            HRLog.Log.Info(String.Format("var(0)={0}, varval={1}", var, varval));
                            //if the radar timed out, give up. This saves time when user's port is not open and
                            //radar fails to respond. else an extra 255 packets would be read for nothing.
                            if (rcrr != RadarCommReqResult.OK)
                            {
                                ret = false;
                                if (rcrr == RadarCommReqResult.TIMEOUT)
                                {
                                    break;
                                }
                            }
                            // vals must be at least as long as varstoread, because this writes by
                            // position.
                            vals[i++] = varval;
                            if (this.progressupdate != null)
                            {
                                // Percent uses i after its increment: with 8 names, the second
                                // value reports 25.
                                HRLog.Log.Info(String.Format("Pct value(0): {0}. {1}={2}", ((i * 100) / varcount), var, varval));
                                this.progressupdate(((i * 100) / varcount), var, varval.ToString(), progressenum.update);
                                
                            }

                            readvals += var + "=" + varval.ToString() + "\n";
                            //This tool is probbaly used at low baudrates and hence
                            //chances are we might timeout. We'll keep track of the
                            //max ping time and then do a reset later.
                            //Set the ping 
                            if (PingTimeMs < comm.PingTimeMs)
                            {
                                PingTimeMs = comm.PingTimeMs;
                            }
                        }
                    }
                    else
                        // Variables not available, so read list by idex
                    {
                        // The total is unknown in index mode, so twice the registered name count
                        // is used as an estimate: with 20 names it is 40, and the tenth entry
                        // shows 25%.
                        varcount = this.getConfigVarNames().Length*2;
                        HRLog.Log.Info(String.Format("Variables to Read(1): {0}",varcount));
                        RadarCommReqResult rcrr = RadarCommReqResult.OK;
                        List<string> vartmplist = new List<string>();
                        List<short> valstmplist = new List<short>();
                        string varstmp = string.Empty;
                        short valstmp = 0;
                        do
                        {
                            // Indexes start at 0 and rise by one per call until the radar answers
                            // with anything other than OK.
                            rcrr = comm.GetVarByIndex(i, out varstmp, out valstmp);
                            HRLog.Log.Info(String.Format("var(1)={0}, val={1}", varstmp, valstmp));
                            i++;
                            if (rcrr == RadarCommReqResult.OK)
                            {
                                vartmplist.Add(varstmp);
                                valstmplist.Add(valstmp);
                                //This tool is probbaly used at low baudrates and hence
                                //chances are we might timeout. We'll keep track of the
                                //max ping time and then do a reset later.
                                //Set the ping 
                                if (PingTimeMs < comm.PingTimeMs)
                                {
                                    PingTimeMs = comm.PingTimeMs;
                                }

                                if (this.progressupdate != null)
                                {
                                    // Percent is clamped to 100 because the estimate can run
                                    // short, and set to 100 when no names are registered.
                                    int temp = varcount > 0 ? (i * 100) / varcount : 100;
                                    if (temp>100)
                                    {
                                        temp = 100;
                                    }
                                    HRLog.Log.Info(String.Format("Pct value (1): {0}", temp));
                                    
                                    progressupdate(temp, varstmp, valstmp.ToString(), progressenum.update);
                                }      

                            }
                            else
                            {
                                // The loop continues only while results are OK, so every normal
                                // exit passes here and replaces the ref arrays with what was
                                // collected; none collected makes the call fail.
                                if(vartmplist.Count==0)
                                {
                                    ret=false;
                                }
                                varstoread = vartmplist.ToArray();
                                vals = valstmplist.ToArray();
                                if (rcrr == RadarCommReqResult.TIMEOUT)
                                {                                    
                                    break;
                                }
                            }
                        } while (rcrr == RadarCommReqResult.OK);
                    }

                    // A stop event is sent on success and, in the catch below, on an exception
                    // too, so a progress display always gets a stop.
                    if (this.progressupdate != null)
                    {
                        this.progressupdate(100, null, "0", progressenum.stop);
                    }
                    return ret;
                }
            }
            catch (Exception ex)
            {
                if (this.progressupdate != null)
                {
                    this.progressupdate(100, null, "0", progressenum.stop);
                }
                HRLog.Log.Error(String.Format("Error occured in radarvarlist() method. ERR MESSAGE: {0}. NUM OF VAR: {1}", ex.Message, varcount));
                throw ex;
            }
        }

        /// <summary>
        /// Queries the radar via comm class to fill the vars and vals in the variable list. 
        /// </summary>
        /// <param name="errmsg">out value to contain error message if something goes wrong</param>
        /// <returns>If filldata was successful else false</returns>
        public bool filldata(out string errmsg)
        {
            // Loads every value from the radar and checks that each registered name was reported.
            // It then stores the values with cleared updated flags, sets dataReadStatus and raises
            // configread. Errors are shown in a message box and reported as false, never thrown.
            string[] varstoread = this.getConfigVarNames();
            string[] vars;
            short[] valsint;  
            string[] varsstr;
            string[] valsstr;
            string varstoreadval = string.Empty;
            errmsg = string.Empty;

            // started is visible to other readers while the load runs; the status ends as complete
            // or error.
            this._dataReadStatus = dataReadStatusEnum.started;

            try
            {
                using (HRLog.Log.InfoCall())
                {

                    if (!this.ReadVarsByIndexWithProgress(out vars, out valsint, out varsstr, out valsstr, comm))
                    {
                        errmsg = "Error in reading vars from radar.";
                        this._dataReadStatus = dataReadStatusEnum.error;
                        return false;
                    }
                    
                    // Every name registered before the read must appear in the numeric or string
                    // results; the first missing one aborts the load before any value is stored.
                    foreach (string s in varstoread)
                    {
                        varstoreadval = s; //in case control should jump to .catch below
                        // varstoreadval records the name being checked, so an exception in this
                        // loop names that variable in the error text.
                        if ((Array.Find(vars, x => x.Equals(s)) == null)
                            && (varsstr == null || Array.Find(varsstr, x => x.Equals(s)) == null)
                            )
                        {
                            errmsg = @"Varible not found in radar. Cannot completely initialize the GUI! (please email support@vendor.example with a screen shot):variable missing=" + s;
                            this._dataReadStatus = dataReadStatusEnum.error;
                            return false;
                        }

                    }
                    // The loop below stores each value through the indexer, which adds names the
                    // radar reported but that were not registered. It then clears IsUpdated, so
                    // freshly loaded values do not count as changes for WriteBackChangedRadarVars.
                    varstoreadval = string.Empty;

                    //28th Dec 2010. First, if everything is fine, fill up the variable list.
                    for (int i = 0; i < vars.Length; i++)
                    {
                        //loop looks at elements in vars and valsint, places them in the indexing varible list                        
                        //Note: At this point isUpdated is true, since the radarConfig[var] below shows that the value of the radar variable has changed!
                        //so we'll clear it down.
                        this[vars[i]] = valsint[i];
                        //this is a bit confusing, but this[var] filpflops isupdated to 1 everytime you assign to it, and this is the assignment. 
                        //So, this [var] = 4 could make isUpdated both true/false depending on what the last value said, so we'll
                        //make sure to flop it back because everything we've read is current as of now, since we just told you the current value!
                        this.radarConfig[vars[i]].IsUpdated = false;
                    }
                    
                    //The RadarVarVal (combobox indexing list in GUI), is now current. Now fill up the other keys/values                    
                    if (valsstr != null)
                    {
                        // String values get the same treatment through updateOrAddVar; the guard
                        // tests valsstr while the loop runs over varsstr, so the two arrays are
                        // expected to match.
                        for (int i = 0; i < varsstr.Length; i++)
                        {                            
                            //Note: At this point isUpdated is true, since the radarConfig[var] below shows that the value of the radar variable has changed!
                            //so we'll clear it down.
                            this.updateOrAddVar(varsstr[i], valsstr[i]);
                            this.radarConfig[varsstr[i]].IsUpdated = false;
                        }
                    }                        

                    // Set before the event, so configread handlers see the complete status and
                    // always receive true from this path.
                    this._dataReadStatus = dataReadStatusEnum.complete;

                    if (this.configread != null)
                    {
                        this.configread(this._dataReadStatus == dataReadStatusEnum.complete ? true : false);
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Adds a default message and the name being checked when the exception came from
                // the name check, then logs it, shows it in a WinForms message box on the calling
                // thread, sends a stop event and marks the status error.
                if (errmsg == String.Empty)
                {
                    errmsg = "Error in reading vars from radar";    
                }
                if (varstoreadval != String.Empty)
                {
                    errmsg += " (Var=" + varstoreadval + ")";
                }                
                HRLog.Log.Error(errmsg + ". ERROR_MSG: " + ex.Message);
                MessageBox.Show(errmsg + ". ERROR_MSG: " + ex.Message);
                if (this.progressupdate != null)
                {
                    this.progressupdate(100, null, "0", progressenum.stop);
                }
                this._dataReadStatus = dataReadStatusEnum.error;
                return false;
            }
        }
                   
        /// <summary>
        /// Saves the variables to the radar. Similar to ReadVars() with progress, but for write(saving) 
        /// </summary>
        /// <param name="varstosave">Input: Set of var names to write</param>
        /// <param name="vals">Input: Corresponds to var names. The values to write</param>
        /// <param name="errvars">Output: variables with issues, if any</param>
        /// <returns></returns>
        protected bool SaveVarsWithProgress(string[] varstosave, ushort[] vals, string[] stringvars, string[] stringvals, out string errvars)
        {
            // Writes numeric names first and then string names, with progress counted over both. A
            // name the radar does not know is recorded in errvars and skipped; any other comm
            // failure ends the save at once with false.
            short varval = 0;
            string readvals = string.Empty;
            bool ret = true;
            int i = 0;
            int j = 0;
            // Progress denominator: numeric count plus string count, e.g. 3 + 1 = 4, so each write
            // adds 25%.
            int varcount = varstosave.Length + (stringvars != null ? stringvars.Length : 0);
            errvars = string.Empty;

            if (this.progressupdate != null)
            {
                this.progressupdate(0, null, "0", progressenum.start);
            }

            //first handle the regular numeric var values
            foreach (string var in varstosave)
            {
                ushort varvald = vals[i++];
                j++;
                string radarresp = " " + StringResources.STR_Written;
                RadarCommReqResult retradcomms = comm.setVar(var, (ushort)varvald);
                if (retradcomms != RadarCommReqResult.OK)
                {
                    ret = false;
                    // NOT_FOUND means the radar answered but has no such variable; its name is
                    // appended to errvars, separated by spaces, and the loop goes on.
                    if (retradcomms == RadarCommReqResult.NOT_FOUND) //var not found in q, but comm itself working fine.
                    {
                       
                        errvars = errvars + var.ToString() + " ";
                        radarresp =  StringResources.STR_ErrorColon + " " + StringResources.STR_VarNotFound;
                    }
                    else
                    {
                        // On any other failure a stop event with the comm error text is sent and
                        // the method returns false before any string variable is written.
                        if (this.progressupdate != null)
                        {
                            this.progressupdate(0, null, StringResources.STR_CommError, progressenum.stop);
                        }
                        return ret;
                    }
                }
                if (this.progressupdate != null)
                {
                    // The progress text is the written value followed by either the written marker
                    // or the not-found error.
                    this.progressupdate((j * 100) / varcount, var, varvald.ToString() + radarresp, progressenum.update);
                }
                readvals += var + "=" + varval.ToString() + "\n";
            }

            //next handle the different typed var values
            if (stringvars != null)
            {
                i = 0;
                foreach (string var in stringvars)
                {                                  
                    string varvald = stringvals[i++];
                    j++;
                    string radarresp = " " + StringResources.STR_Written;
                    
                    // String variables go through setStrVar; vals and stringvals are read by
                    // position and must match their name arrays in length.
                    RadarCommReqResult retradcomms = comm.setStrVar(var, varvald);
                    if (retradcomms != RadarCommReqResult.OK)
                    {
                        ret = false;
                        if (retradcomms == RadarCommReqResult.NOT_FOUND) //var not found in q, but comm itself working fine.
                        {
                            errvars = errvars + var.ToString() + " ";
                            radarresp = StringResources.STR_ErrorColon + " " + StringResources.STR_VarNotFound;
                        }
                        else
                        {
                            // In this string path a comm failure other than NOT_FOUND returns at
                            // once without raising a stop event.
                            return ret;
                        }
                    }
                    if (this.progressupdate != null)
                    {
                        this.progressupdate((j * 100) / varcount, var, varvald.ToString() + radarresp, progressenum.update);
                    }
                    readvals += var + "=" + varvald + "\n";
                }
            }
            if (this.progressupdate != null)
            {
                this.progressupdate(100, null, "0", progressenum.stop);
            }
            return ret;
        }

        public void SmartWriteRadarVars(string[] vars, short[] vals, CallbackDelegate callfnonsuccess, bool needsreset, string promptmsg)
        {
            // Numeric-only overload; passes null string arrays.
            SmartWriteRadarVars(vars, vals, null, null, callfnonsuccess, needsreset, promptmsg);
        } 

        /// <summary>
        /// Prepares the vars to save to radar, calls the write var function, and calls the success method when done.
        /// if an error occurs, this function calls the errorevent with the appropriate values. It does not show a msgbox
        /// or uet the main form
        /// </summary>
        public void SmartWriteRadarVars(string[] vars, short[] vals, string[] strvars, string[] strvals, CallbackDelegate callfnonsuccess, bool needsreset, string promptmsg)
        {
            // The save runs on a new thread and this method returns at once. Success calls
            // callfnonsuccess, and failure is reported through errorevent after a stop progress
            // event. Both are called on the worker thread, so WinForms handlers must marshal to
            // the UI thread.
            Thread appThread = new Thread(new System.Threading.ThreadStart(() =>
                    {
                        List<string> varsToSave = new List<string>();
                        List<UInt16> varValsToSave = new List<UInt16>();                        
                        string errvars = String.Empty;
                        try
                        {
                            foreach (string var in vars)
                            {
                                // Only names made of uppercase letters and digits are saved, and K
                                // followed only by digits, or KY, is skipped. For example "UN" and
                                // "KZ" are written, while "K12", "KY" and "un" are dropped. String
                                // variables are not filtered.
                                if ((System.Text.RegularExpressions.Regex.IsMatch(var, "^[A-Z0-9]+$"))
                                    && !(System.Text.RegularExpressions.Regex.IsMatch(var, "^K[0-9]+$")) && var.CompareTo("KY") != 0)
                                {
                                    varsToSave.Add(var);                                      
                                    // The value is looked up by the first index holding this name,
                                    // so a duplicated name uses its first value.
                                    varValsToSave.Add
                                        (
                                            (UInt16)vals[Array.FindIndex(vars, s => s.Equals(var))]
                                        );
                                }
                            }
                            // An empty save is an error: the exception carries a stack trace and
                            // ends up in errorevent.
                            if (varsToSave.Count == 0 && (strvars == null || strvars.Length == 0))
                            {
                                throw new Exception(StringResources.STR_NotSavingAnyVars + new StackTrace(true));
                            }
                            else if (!SaveVarsWithProgress(varsToSave.ToArray(), varValsToSave.ToArray(), strvars, strvals, out errvars))
                            {
                                throw new Exception(StringResources.STR_ErrorSavingAllVariables + errvars);
                            }

                            if (callfnonsuccess != null)
                            {
                                // needsreset and promptmsg are passed through unchanged to the
                                // success callback.
                                callfnonsuccess(needsreset, promptmsg);
                            }
                        }
                        catch (Exception ex)
                        {
                            StackTrace stc = new StackTrace(ex, true);
                            if (progressupdate != null)
                            {
                                progressupdate(100, null, "0", progressenum.stop);
                            }
                            if (errorevent != null)
                            {
                                errorevent("Error in SmartWriteRadarVars(). Please email this to Vendor Support (support@vendor.example)\nError=" + ex.Message + "\n\nstack trace=" + stc);
                            }
                        }                                                
                    })
            );
            appThread.Start();
        }     

        /// <summary>
        /// Looks through config vars and checks which once have been updated. Writes them back.
        /// </summary>
        public bool WriteBackChangedRadarVars(CallbackDelegate callbackhandler)
        {
            // Collects every entry marked updated, numeric and string separately, and starts an
            // asynchronous save of them. It returns true when a save was started, not when it
            // succeeded; the outcome arrives through the callback or errorevent. IsUpdated flags
            // are not cleared here.
            List<string> shortvars = new List<string>();
            List<Int16> shortvals = new List<Int16>();
            List<string> strvars = new List<string>();
            List<string> strvals = new List<string>();
            bool needsreset = false;

            //There are many varaibles that are marked as IsWritable==false because the GUI writes them.
            //We skip over all of those here.
            RadarConfig rdrvars = GetAllConfig();
            foreach (string var in getConfigVarNames())
            {
                // Goes through the name indexer, so each name is looked up by a linear scan.
                if (rdrvars[var].IsUpdated == true)
                {
                    if (!rdrvars[var].IsStrVar) //indicates it is numeric short var
                    {
                        shortvars.Add(var);                    
                        shortvals.Add(rdrvars[var].Data);
                    }
                    else //string variables of some other type, maybe proc file name?
                    {
                        strvars.Add(var);
                        strvals.Add(rdrvars[var].StrData);
                    }
                }
            }

            // Reading isRestartRequired clears the reset-bit flags it sees, even when nothing is
            // written afterwards.
            if (isRestartRequired)
            {
                needsreset = true;
            }

            // Returns false without starting a thread when no variable is marked updated.
            if (shortvars.Count != 0 || strvars.Count != 0)
            {
                this.SmartWriteRadarVars(shortvars.ToArray(), shortvals.ToArray(), strvars.ToArray(), strvals.ToArray(), callbackhandler, needsreset, null);
                return true;
            }
            return false;
        }
        #endregion
        #endregion Unit conversion

        #region Debug required
        /// <summary>
        /// Returns true if radar has debug data available. 
        /// </summary>
        /// <returns></returns>
        virtual public bool isDebugDataAvailable()
        {
            // The base class reports no debug data.
            return false;
        }
        #endregion debug
        #region Cell Modem support

        /// <summary>
        /// The cell modem members throw NotImplementedException in the base class, so callers must
        /// use a derived radar that overrides them, or catch the exception.
        /// </summary>
        virtual public bool isCellModemSupported
        {
            get { throw new NotImplementedException("isCellModemSupported not provided by derived class."); }
        }
        virtual public object[] cellModemModesSupported
        {
            get { throw new NotImplementedException("cellModemModesSupported not provided by derived class."); }
        }

        /// <summary>
        /// Both accessors throw until a derived class overrides them; values exchanged are plain
        /// objects, as with cellModemModesSupported.
        /// </summary>
        virtual public object cellModemMode
        {
            get { throw new NotImplementedException("cellModemMode get not provided by derived class."); }
            set { throw new NotImplementedException("cellModemMode set not provided by derived class."); }
        }

        virtual public bool cellModemCfgModeEn
        {
            get { throw new NotImplementedException("cellModemCfgModeEn get not provided by derived class."); }
            set { throw new NotImplementedException("cellModemCfgModeEn set not provided by derived class."); }
        }
		
        virtual public void cellModemGetServerIP(out byte byte1, out byte byte2, out byte byte3, out byte byte4)
        {
            throw new NotImplementedException("cellModemGetServerIP not provided by derived class.");
        }

        virtual public bool cellModeApplyNow()
        {
            throw new NotImplementedException("cellModeApplyNow not provided by derived class.");
        }

        virtual public bool modemEchoEn(bool enable)
        {
            throw new NotImplementedException("modemEchoEn not provided by derived class.");
        }

        virtual public void cellModemSetServerIP(byte byte1, byte byte2, byte byte3, byte byte4)
        {
            throw new NotImplementedException("cellModemSetServerIP not provided by derived class.");
        }

        #endregion

    }
}
