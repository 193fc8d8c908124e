/*
 * Loads radar traffic records for a date range from SQL tables into in-memory lists that callers
 * read back as arrays, and serializes those lists to a versioned stream. Each Read method
 * registers a cell handler and a row-complete handler on the base schema events, runs its queries,
 * then unregisters both. The cell handler copies each decoded column into a scratch record. The
 * row handler commits that record to a list, or merges it into a dictionary keyed by interval
 * number or window end time, then starts a fresh scratch record. The handlers share these scratch
 * fields with the Read methods, so only one Read should run at a time on an instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using System.Resources;
using BelsaRio.StatsAnalyzer.Internationalization;

using BelsaRio;
using BelsaRio.Core;
using BelsaRio.Models.Comm;

namespace BelsaRio
{
    /// <summary>
    /// Query front end over the base schema class; each loaded result set lives in its own list
    /// field until the next matching Read call replaces it.
    /// </summary>
    [Serializable()]
    public class speedLanePreformedQueries : speedLaneSchema, ISerializable
    {
        /// <summary>
        /// Initial list capacities only; the lists grow past these sizes as rows arrive.
        /// </summary>
        private const int STARTING_VEHICLE_REC_SIZE = 10000;
        private const int STARTING_CONIFG_REC_SIZE = 100;
        private const int STARTING_SUMMARY_REC_SIZE = 1000;

        private const int SERIALIZATION_VERSION = 2; // this defines the version of serialized class contents.
        /// <summary>
        /// Version written by GetObjectData. A deserialized object keeps the version found in its
        /// stream, so re-saving a version 1 object writes 1 together with the newer avg summary
        /// field.
        /// </summary>
        private int serVer = SERIALIZATION_VERSION;
        private List<speedLaneAvgSummaryRec> avgSummaries = new List<speedLaneAvgSummaryRec>(STARTING_SUMMARY_REC_SIZE);
        private speedLaneAvgSummaryRec avgSummary = new speedLaneAvgSummaryRec();

        /// <summary>
        /// One row of the users table: name from username and flags from priv, filled by ReadUsers.
        /// </summary>
        [Serializable()]
        public class speedLaneUser { public string name; public int flags; }
        private List<speedLaneUser> users = new List<speedLaneUser>(10);
        private speedLaneUser userval = new speedLaneUser();



        [Serializable()]
        public class speedLaneVehicleRec
        {
            
            /// <summary>
            /// Backing field marked NonSerialized, so _filtered is always false after
            /// deserialization, whatever it held when saved.
            /// </summary>
            [NonSerialized] bool _fff;
            public bool _filtered
            { 
                get { return _fff;  }
                set { _fff = value; }
            }

            public int _uid { get; set; }
            public double _speed { get; set; }
            public double _length { get; set; }
            public int _lane { get; set; }          // Lane #
            public int _direction { get; set; }
            public DateTime _dt { get; set; }
            public double _timeStamp { get; set; }
            public int _range { get; set; }

            public speedLaneVehicleRec() { }

            public speedLaneVehicleRec(double speed, double length, int lane, int dir, DateTime dt, double timeStamp, int range, int uid)
            {
                _speed = speed;
                _length = length;
                _lane = lane;
                _direction = dir;
                _dt = dt;
                _timeStamp = timeStamp;
                _range = range;
                _uid = uid;
                _filtered = false;
            }
        } // speedLaneVehicleRec
        /// <summary>
        /// Filled by ReadVehiclesDateRange; a new list replaces the old one on every call, even
        /// when the id range lookup fails.
        /// </summary>
        private List<speedLaneVehicleRec> vehicles = new List<speedLaneVehicleRec>(STARTING_VEHICLE_REC_SIZE);

        /// <summary>
        /// Scratch record the vehicle cell handler writes into. The row handler adds it and
        /// allocates a new one, so stored records are never overwritten.
        /// </summary>
        private speedLaneVehicleRec vehicle = new speedLaneVehicleRec();


        /// <summary>
        /// One name/value pair from the config table, kept as strings; the indexer below converts
        /// values on demand.
        /// </summary>
        [Serializable()]
        public class speedLaneConfig
        {
            public DateTime _dt;
            public string _name;
            public string _value;
        }
        private List<speedLaneConfig> configs = new List<speedLaneConfig>(50);
        private speedLaneConfig cfgval = new speedLaneConfig();


        /// <summary>
        /// Per-interval statistics with one slot per lane, at index lane-1, for lanes 1 to 16.
        /// Lanes with no row in an interval stay zero.
        /// </summary>
        [Serializable()]
        public class speedLaneHistogramIntervals
        {
            public int _intervalNo { get; set; }
            public DateTime _loggedDT { get; set; }
            public int[] _counts = new int[16];
            public float[] _avgspeed = new float[16];
            public float[] _speed85 = new float[16];
            public float[] _occupancy = new float[16];
            public float[] _gapSec = new float[16];
        }
        private List<speedLaneHistogramIntervals> intervals = new List<speedLaneHistogramIntervals>(1000);
        private speedLaneHistogramIntervals histo = new speedLaneHistogramIntervals();

        /// <summary>
        /// Live instance bound to a radar comm object; lists start empty until a Read call fills
        /// them.
        /// </summary>
        public speedLanePreformedQueries(IRadarCommClassThd comm) : base()
        {
            _comm = comm;
        }

        /// <summary>
        /// Deserialization constructor. Field initializers run first, so any list not read below
        /// stays an empty list.
        /// </summary>
        public speedLanePreformedQueries(SerializationInfo info, StreamingContext ctxt) : base()
        {
            // Retrieve the values from the serialization info.

            serVer = info.GetInt32(CodeStrings.HARD_Version);
            // Version 1 streams have no avg summaries, so avgSummaries keeps its empty initial
            // list. Any version other than 1 or 2 throws.
            switch (serVer)
            {
                case 1:
                    break;
                case 2:
                    avgSummaries = (List<speedLaneAvgSummaryRec>)info.GetValue("avgSummaries", typeof(List<speedLaneAvgSummaryRec>));
                    break;
                default:
                    throw new Exception("Cannot read from this file. Version # is:" + serVer + " which is not handled");
            }
            // These four lists are stored in every supported version and are read the same way.
            vehicles = (List<speedLaneVehicleRec>)info.GetValue(CodeStrings.HARD_Vehicles, typeof(List<speedLaneVehicleRec>));
            intervals = (List<speedLaneHistogramIntervals>)info.GetValue(CodeStrings.HARD_Intervals, typeof(List<speedLaneHistogramIntervals>));
            lengths = (List<speedLaneVehicleLength>)info.GetValue(CodeStrings.HARD_Lengths, typeof(List<speedLaneVehicleLength>));
            configs = (List<speedLaneConfig>)info.GetValue(CodeStrings.HARD_Configs, typeof(List<speedLaneConfig>));

        }

        /// <summary>
        /// Implementing this method is part of implementing the ISerializable interface. This
        /// method will be invoked whenever the runtime needs to serialize this object.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="ctxt"></param>
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // Specify all the values to save.

            info.AddValue(CodeStrings.HARD_Version, serVer);
            // Saves the version first, so the deserialization constructor can choose which fields
            // to read.
            info.AddValue(CodeStrings.HARD_Vehicles, vehicles);
            info.AddValue(CodeStrings.HARD_Intervals, intervals);
            info.AddValue(CodeStrings.HARD_Lengths, lengths);
            info.AddValue(CodeStrings.HARD_Configs, configs);
            // Always written, even when serVer is 1.
            info.AddValue(CodeStrings.HARD_AvgSummaries, avgSummaries);
        }


        /// <summary>
        /// Averages for one summary window, stamped with the window's end time. Depending on the
        /// query mode, it fills either the per-direction array or the per-lane array.
        /// </summary>
        [Serializable()]
        public class speedLaneAvgSummaryRec
        {
            [Serializable()]
            public struct directionSummary 
            {
                public int counts;
                public float avgSpeed;
            }


            [Serializable()]
            public struct laneSummary
            {
                public int counts;
                public float avgspeed;
            }

            public DateTime _dt { get; set; }
            public bool includesAllVehicles { get; set; }

          


            public directionSummary[] _direction;
            public laneSummary[] _lanes;

            public speedLaneAvgSummaryRec() { }
            /// <summary>
            /// Creates the array with three slots on first use and indexes it directly by
            /// direction, so direction must be 0, 1 or 2. A later call for the same direction
            /// overwrites the earlier values.
            /// </summary>
            public void updateByDirection(int direction, float avgSpeed, int counts)
            {
                if (_direction == null)
                {
                    _direction = new directionSummary[3];
                }
                _direction[direction].avgSpeed = avgSpeed;
                _direction[direction].counts = counts;
            }

            /// <summary>
            /// Lane numbers 1 to 8 map to slots 0 to 7; for example, lane 3 writes _lanes[2]. A
            /// larger lane number throws IndexOutOfRangeException.
            /// </summary>
            public void updateByLane(int laneno, float avgSpeed, int counts)
            {
                if(_lanes == null)
                {
                    _lanes = new laneSummary[8];
                }
                // The array is allocated before this check, so a row with lane 0 or less still
                // leaves an all-zero eight-slot array.
                if (laneno <=0) return;
                
                _lanes[laneno-1].counts = counts;
                _lanes[laneno-1].avgspeed = avgSpeed;
                 
            }
        }

        /// <summary>
        /// Scratch values for one decoded summary row; dt is set from the current window, not from
        /// a column.
        /// </summary>
        private struct avgEntry 
        { 
          public int  dir;
          public int  counts; 
          public float avgSpeed;
          public DateTime dt;
          public int lane; 
        }

        /// <summary>
        /// Builds average speed and count summaries between start and end in windows of summaryMins
        /// minutes. Results are grouped by direction when byDir is true, otherwise by lane 1 to 8.
        /// Each window is queried once per filter expression. The row handler merges rows that
        /// share a window end time into one summary record, so direction or lane results land in
        /// the same record. summaryMins is expected to be positive.
        /// </summary>
        public void ReadVehSummaryDateRage(DateTime start, DateTime end, bool byDir, bool incAllVehicles, Int32 summaryMins)
        {
            int secsPerMin = 60;
            // This starting value is overwritten by summaryMins * 60 before it is used.
            int iTimeStepSecs = secsPerMin * 60;

            // Earlier summaries are discarded here. The dictionary collects records keyed by
            // window end time during the queries.
            avgSummaries = new List<speedLaneAvgSummaryRec>(STARTING_SUMMARY_REC_SIZE);
            avgdict = new Dictionary<DateTime, speedLaneAvgSummaryRec>();
            avgIncludesalldirs = incAllVehicles;

            // Only column 0 of each row is read below: it is the SQL condition ANDed onto every
            // window query for that pass.
            string[,] dirExpressions_incAllVeh = {
                { CodeStrings.HARD_DirectionEqual1,  CodeStrings.HARD_AllVehiclesRightToLeft},           
                { CodeStrings.HARD_DirectionEqual2,  CodeStrings.HARD_AllVehiclesLeftToRight},
               
            };

            string[,] dirExpressions_LanesGT0 = {
                { CodeStrings.HARD_DirectionEqual1AndLaneGT0,  CodeStrings.HARD_AllVehiclesInLanesRightToLeft},
                { CodeStrings.HARD_DirectionEqual2AndLaneGT0,  CodeStrings.HARD_AllVehiclesInLanesLeftToRight},
                
            }; 

            string[,] laneExpresionBylane = {
                { CodeStrings.HARD_LaneEquals1,  CodeStrings.HARD_Lane1},
                { CodeStrings.HARD_LaneEquals2,  CodeStrings.HARD_Lane2},
                { CodeStrings.HARD_LaneEquals3,  CodeStrings.HARD_Lane3},
                { CodeStrings.HARD_LaneEquals4,  CodeStrings.HARD_Lane4},
                { CodeStrings.HARD_LaneEquals5,  CodeStrings.HARD_Lane5},
                { CodeStrings.HARD_LaneEquals6,  CodeStrings.HARD_Lane6},
                { CodeStrings.HARD_LaneEquals7,  CodeStrings.HARD_Lane7},
                { CodeStrings.HARD_LaneEquals8,  CodeStrings.HARD_Lane8},
            };

            string[,] expressions;

            // The cell handler is shared between modes; only the row handler differs, choosing
            // updateByDirection or updateByLane.
            if (byDir)
            {
                schRowDecodeCompleteHandler += new schRowDecodeCompleteDelegate(speedLaneSummaryDir_schRowDecodeCompleteHandler);
                schcallbackhandler += new schCallbackDelegate(speedLaneSummary_schcallbackhandler);
                if (incAllVehicles)
                    expressions = dirExpressions_incAllVeh;
                else
                    expressions = dirExpressions_LanesGT0;

            }
            else
            {
                schRowDecodeCompleteHandler += new schRowDecodeCompleteDelegate(speedLaneSummaryLane_schRowDecodeCompleteHandler);
                schcallbackhandler += new schCallbackDelegate(speedLaneSummary_schcallbackhandler);
                expressions = laneExpresionBylane;
            }

            // Progress restarts from 0 for each expression, because it is computed from elapsed
            // time within the range on every pass.
            OnProgressPct(0);

            for(int rowNo = 0; rowNo < expressions.GetLength(0);rowNo++)
            {
                string express  = expressions[rowNo, 0];

                int startUnixTime = Utility.DateTimeToUNIX(start);
                int iTimeStartU = startUnixTime;

                // The +1 lets a window ending exactly at end pass the loop test.
                int maxEndUnixTime = Utility.DateTimeToUNIX(end) + 1;

                iTimeStepSecs = summaryMins * 60;

                int iTimeStopU = iTimeStartU + iTimeStepSecs;

                String cmd = "select Direction, Lane, count(id) as int1, avg(Speed) as fixed1 from targets where Time >=" + iTimeStartU + " AND Time < " + iTimeStopU + " and " + express;
                // Runs at least once. For a one-hour range with summaryMins 15, maxEnd is
                // start+3601. Windows [0,900), [900,1800), [1800,2700) and [2700,3600) run, then
                // stop 4500 exceeds 3601 and the loop ends. A trailing partial window shorter than
                // summaryMins is not queried.
                do
                {
                    // Must be set before QuerySQL, because the row handler stamps every row of
                    // this window with this end time.
                    readAvgCurrentIntervalEndDT = Utility.UNIXtoDateTime(iTimeStopU);

                    string err;
                    
                    // A negative result from QuerySQL is treated as failure. The throw leaves the
                    // handlers registered above still attached.
                    if(QuerySQL(cmd, out err) < 0)
                    {
                        throw new Exception("SQL query failed:" + cmd);
                    }

                    // Cancelling ends the time loop of the current expression and clears the flag;
                    // the outer loop then moves on to the next expression.
                    if (cancelOngoingQuery)
                    {
                        cancelOngoingQuery = false;
                        break;
                    }
                    iTimeStartU += iTimeStepSecs;
                    iTimeStopU += iTimeStepSecs;
                    cmd = "select Direction, Lane, count(id) as int1, avg(Speed) as fixed1 from targets where Time >=" + iTimeStartU + " AND Time < " + iTimeStopU + " and " + express;


                    // Percentage of the range covered so far; for example, after the first
                    // 15-minute window of a one-hour range it is 900/3601*100, which rounds to 25.
                    double pctDone = (((double)(iTimeStartU - startUnixTime)) / ((double)(maxEndUnixTime - startUnixTime))) * (double)100.0;
                    OnProgressPct((int)Math.Round(pctDone));
                } while (iTimeStartU <= maxEndUnixTime && iTimeStopU <= maxEndUnixTime);
            }

            // Appended after all passes, so each window contributes a single record.
            avgSummaries.AddRange(avgdict.Values);
            
             // Removal with a new delegate instance works because delegates compare equal when
             // target and method match.
             if(byDir)
            {
                schRowDecodeCompleteHandler -= new schRowDecodeCompleteDelegate(speedLaneSummaryDir_schRowDecodeCompleteHandler);
                schcallbackhandler -= new schCallbackDelegate(speedLaneSummary_schcallbackhandler);
            }
            else
            {
                schRowDecodeCompleteHandler -= new schRowDecodeCompleteDelegate(speedLaneSummaryLane_schRowDecodeCompleteHandler);
                schcallbackhandler -= new schCallbackDelegate(speedLaneSummary_schcallbackhandler);
            }          


            
        }
        /// <summary>
        /// Window end time to summary record; reset at the start of each ReadVehSummaryDateRage
        /// call.
        /// </summary>
        Dictionary<DateTime, speedLaneAvgSummaryRec> avgdict = new Dictionary<DateTime, speedLaneAvgSummaryRec>();
        private bool avgIncludesalldirs;
        /// <summary>
        /// End time of the window being queried; the row handlers read it.
        /// </summary>
        private DateTime readAvgCurrentIntervalEndDT;
        private avgEntry avge;
        private vehLenEntry lene;
        private histoentry histoe;

        /// <summary>
        /// Query columns are aliased int1 and fixed1, so count(id) arrives as index_int1 and
        /// avg(Speed) as index_fixed1.
        /// </summary>
        private void speedLaneSummary_schcallbackhandler(schcell col)
        {
            switch (col.index)
            {
                case schema_index_enum.index_Direction:
                    avge.dir = col.valueAsIn32;
                    break;
                case schema_index_enum.index_Lane:
                    avge.lane = col.valueAsIn32;
                    break;

                case schema_index_enum.index_int1:
                    avge.counts = col.valueAsIn32;
                    break;

                case schema_index_enum.index_fixed1:
                    avge.avgSpeed = col.valueAsFloat;
                    break;

            }
        }

        /// <summary>
        /// Either adds this row's direction average to the record for the current window or creates
        /// that record first. New records take the includesAllVehicles flag passed to the Read
        /// call.
        /// </summary>
        private void speedLaneSummaryDir_schRowDecodeCompleteHandler()
        {
            avge.dt = readAvgCurrentIntervalEndDT;
            
            speedLaneAvgSummaryRec avgSummary;
          
            if (avgdict.TryGetValue(avge.dt,out avgSummary))
            {
                avgSummary.updateByDirection(avge.dir, avge.avgSpeed, avge.counts);
            }
            else
            {
                avgSummary = new speedLaneAvgSummaryRec();
                avgSummary.updateByDirection(avge.dir, avge.avgSpeed, avge.counts);
                avgSummary._dt = avge.dt;
                avgSummary.includesAllVehicles = avgIncludesalldirs;
                avgdict.Add(avge.dt,avgSummary);
            }

            // Reset so a column absent from the next row reads as zero rather than as this row's
            // value.
            avge = new avgEntry();
        }

        /// <summary>
        /// Same merge as the direction handler, but indexed by lane; rows with lane 0 or less are
        /// dropped inside updateByLane.
        /// </summary>
        private void speedLaneSummaryLane_schRowDecodeCompleteHandler()
        {
            avge.dt = readAvgCurrentIntervalEndDT;

            speedLaneAvgSummaryRec avgSummary;

            if (avgdict.TryGetValue(avge.dt, out avgSummary))
            {
                avgSummary.updateByLane(avge.lane, avge.avgSpeed, avge.counts);
            }
            else
            {
                avgSummary = new speedLaneAvgSummaryRec();
                avgSummary.updateByLane(avge.lane, avge.avgSpeed, avge.counts);
                avgSummary._dt = avge.dt;
                avgSummary.includesAllVehicles = avgIncludesalldirs;
                avgdict.Add(avge.dt, avgSummary);
            }

            avge = new avgEntry();
        }

        /// <summary>
        /// Loads individual vehicle records whose ids fall in the id range matching start to end.
        /// The extra condition restricts the query to rows with Lane greater than 0.
        /// </summary>
        public void ReadVehiclesDateRange(DateTime start, DateTime end)
        {
            vehicles = new List<speedLaneVehicleRec>(STARTING_VEHICLE_REC_SIZE);

            OnProgressPct(0);

            int minId, id, maxid;
            // Returns before any handler is registered, leaving vehicles as the new empty list.
            if (!getIdRangeForDateTime(start, end, out minId, out id, out maxid, "targets")) return;

            schRowDecodeCompleteHandler += new schRowDecodeCompleteDelegate(speedLaneVehicles_schRowDecodeCompleteHandler);
            schcallbackhandler += new schCallbackDelegate(speedLaneVehicles_schcallbackhandler);

            String cmdBase = "select id,Time,Speed,Lane,Direction,Length from targets";
            String cmdExtra = "AND Lane>0";
            
            itterateQueryOverIdRange(cmdBase, cmdExtra, id, maxid);

            schRowDecodeCompleteHandler -= new schRowDecodeCompleteDelegate(speedLaneVehicles_schRowDecodeCompleteHandler);
            schcallbackhandler -= new schCallbackDelegate(speedLaneVehicles_schcallbackhandler);

            
        }

        /// <summary>
        /// Loads per-interval lane statistics, merging all lane rows with the same IntervalNo into
        /// one record.
        /// </summary>
        public void ReadIntervalHistogramDateRange(DateTime start, DateTime end)
        {
            // Only the dictionary is reset; the merged records are appended to intervals below,
            // added to whatever the list already holds.
            histodictionary = new Dictionary<int, speedLaneHistogramIntervals>(1000);
            OnProgressPct(0);

            int minId, id, maxid;
            if (!getIdRangeForDateTime(start, end, out minId, out id, out maxid, "intervals")) return;

            schRowDecodeCompleteHandler += new schRowDecodeCompleteDelegate(speedLanePreformedQueries_intervalRowHandler);
            schcallbackhandler += new schCallbackDelegate(speedLanePreformedQueries_intervalCellHandler);

            String cmdBase = "select IntervalNo,Time,Lane,Speed,Speed85,Occupancy,Volume,GapMs from intervals";
            String cmdExtra = string.Empty;

            itterateQueryOverIdRange(cmdBase, cmdExtra, id, maxid);

            intervals.AddRange(histodictionary.Values);
                                       
            schRowDecodeCompleteHandler -= new schRowDecodeCompleteDelegate(speedLanePreformedQueries_intervalRowHandler);
            schcallbackhandler -= new schCallbackDelegate(speedLanePreformedQueries_intervalCellHandler);

            
        }

        /// <summary>
        /// Smooths the average and 85th percentile speeds of sparse intervals. For each lane,
        /// intervals are walked in list order. An interval with fewer than minVehCounts vehicles
        /// gets a count-weighted blend of its own value and the last value written. With
        /// minVehCounts of zero, no interval with a non-negative count changes.
        /// </summary>
        public void HoldAvgSpeedInIntervalsForMinVehCounts(int minVehCounts)
        {
            float prevAvg = 0, prev85 = 0;

            if (intervals.Count == 0) return;

            // The lane count comes from the first interval's array length, which is 16.
            for (int lane = 0 ; lane < intervals[0]._avgspeed.Length; lane++)
            {
                for (int intervalNo = 0; intervalNo < intervals.Count ; intervalNo++)
                {
                    int vehsSTH = intervals[intervalNo]._counts[lane];
                    float currentAvg = intervals[intervalNo]._avgspeed[lane];
                    float current85 = intervals[intervalNo]._speed85[lane];

                    // Example: minVehCounts 10, 3 vehicles averaging 50, and a previous value of
                    // 60 give (3*50 + 7*60)/10 = 57. The blended value is stored and carried
                    // forward.
                    if (vehsSTH < minVehCounts)
                    {
                        int vehsNeeded = minVehCounts - vehsSTH;

                        prevAvg = (((float)(vehsSTH * currentAvg)) + (float)(vehsNeeded * prevAvg)) / (float)minVehCounts;
                        prev85  = (((float)(vehsSTH * current85)) + (float)(vehsNeeded * prev85)) / (float)minVehCounts;

                        intervals[intervalNo]._avgspeed[lane] = prevAvg;
                        intervals[intervalNo]._speed85[lane] = prev85;

                    }
                    else 
                    {
                        // An interval with enough vehicles keeps its values and becomes the new
                        // reference for later sparse intervals.
                        prevAvg = intervals[intervalNo]._avgspeed[lane];
                        prev85 = intervals[intervalNo]._speed85[lane];
                    }
                    
                }
            }
            
        }

        /// <summary>
        /// Counts for one interval in a grid of lane 1 to 16 by length bin 0 to 7; the lane number
        /// is stored at row lane-1.
        /// </summary>
        [Serializable()]
        public class speedLaneVehicleLength
        {
            public const int NUM_LANES = 16;
            public const int NUM_LEN_BINS = 8;
            public int _intervalNo { get; set; }
            public DateTime _loggedDT { get; set; }
            
            public int[,] _cntsBylaneNo = new int[NUM_LANES,NUM_LEN_BINS];
            
        }
        private List<speedLaneVehicleLength> lengths = new List<speedLaneVehicleLength>(1000);
        private speedLaneVehicleLength length = new speedLaneVehicleLength();

        /// <summary>
        /// Scratch values for one classHistogram row.
        /// </summary>
        private struct vehLenEntry 
        { 
            public int lane; 
            public int intervalNo; 
            public DateTime dt;
            public int bin;
            public int counts;
        }

        /// <summary>
        /// Scratch values for one intervals row; gapms is converted to seconds when the row is
        /// committed.
        /// </summary>
        private struct histoentry
        { 
            public int lane; public int intervalNo; 
            public DateTime dt;
            public int counts; public float avgspeed;   
            public float speed85; 
            public float occupancy;
            public int gapms; 
        }

        /// <summary>
        /// IntervalNo to merged record, used only while ReadIntervalHistogramDateRange runs.
        /// </summary>
        private Dictionary<int, speedLaneHistogramIntervals> histodictionary = new Dictionary<int, speedLaneHistogramIntervals>();

        private Dictionary<int, speedLaneVehicleLength> lenbindictionary = new Dictionary<int, speedLaneVehicleLength>();


        /// <summary>
        /// Loads length-bin counts, one record per IntervalNo, in the same shape as
        /// ReadIntervalHistogramDateRange.
        /// </summary>
        public void ReadSpeedLaneLengthHistograms(DateTime start, DateTime end)
        {
            lenbindictionary = new Dictionary<int, speedLaneVehicleLength>(1000);
            OnProgressPct(0);

            int minId, id, maxid;
            if (!getIdRangeForDateTime(start, end, out minId, out id, out maxid, "classHistogram")) return;

            schRowDecodeCompleteHandler += new schRowDecodeCompleteDelegate(speedLanePreformedQueries_classHistoRowHandler);
            schcallbackhandler += new schCallbackDelegate(speedLanePreformedQueries_classHistoCellHandler);

            String cmdBase = "select IntervalNo,Time,Lane,Bin, Count from classHistogram";
            String cmdExtra = string.Empty;

            itterateQueryOverIdRange(cmdBase, cmdExtra, id, maxid);

            // Appended, not replaced, so lengths keeps records from earlier calls.
            lengths.AddRange(lenbindictionary.Values);
                                                              
            schRowDecodeCompleteHandler -= new schRowDecodeCompleteDelegate(speedLanePreformedQueries_classHistoRowHandler);
            schcallbackhandler -= new schCallbackDelegate(speedLanePreformedQueries_classHistoCellHandler);

        }


        public void ReadConfigDateRange(DateTime start, DateTime end)
        {
            // Both bounds are inclusive in the config query, unlike the half-open windows of the
            // summary query.
            Int32 earlieisrDT = Utility.DateTimeToUNIX(start);
            Int32 latestdDT = Utility.DateTimeToUNIX(end);


            configs = new List<speedLaneConfig>(STARTING_CONIFG_REC_SIZE);
            cfgval = new speedLaneConfig();

            schRowDecodeCompleteHandler += new schRowDecodeCompleteDelegate(speedLanePreformedQueries_configRowHandler);
            schcallbackhandler += new schCallbackDelegate(speedLanePreformedQueries_configCellHandler);
            OnProgressPct(0);
  
            string err;

            // exclude names startng with _
            string cmd = "select Time,name,value from config WHERE Time >=" + earlieisrDT + " AND Time <=" + latestdDT + " AND name NOT LIKE '\\_%' ESCAPE '\\' group by name order by Time, id DESC LIMIT 500";

            QuerySQL(cmd, out err);
            

            OnProgressPct(100);

            schRowDecodeCompleteHandler -= new schRowDecodeCompleteDelegate(speedLanePreformedQueries_configRowHandler);
            schcallbackhandler -= new schCallbackDelegate(speedLanePreformedQueries_configCellHandler);
        }
        /// <summary>
        /// Same as ReadConfigDateRange without the time bounds; the LIMIT caps the rows returned at
        /// 500.
        /// </summary>
        public void ReadCurrentConfig()
        {
           

            configs = new List<speedLaneConfig>(STARTING_CONIFG_REC_SIZE);
            cfgval = new speedLaneConfig();

            schRowDecodeCompleteHandler += new schRowDecodeCompleteDelegate(speedLanePreformedQueries_configRowHandler);
            schcallbackhandler += new schCallbackDelegate(speedLanePreformedQueries_configCellHandler);
            OnProgressPct(0);

            string err;

            // exclude names startng with _
            string cmd = "select Time,name,value from config WHERE  name NOT LIKE '\\_%' ESCAPE '\\' group by name order by id DESC LIMIT 500";

            QuerySQL(cmd, out err);


            OnProgressPct(100);

            schRowDecodeCompleteHandler -= new schRowDecodeCompleteDelegate(speedLanePreformedQueries_configRowHandler);
            schcallbackhandler -= new schCallbackDelegate(speedLanePreformedQueries_configCellHandler);
        }

       

        /// <summary>
        /// Commits the filled vehicle record and replaces the scratch object, so the stored one is
        /// not changed by the next row.
        /// </summary>
        private void speedLaneVehicles_schRowDecodeCompleteHandler()
        {
           
            vehicles.Add(vehicle);
            vehicle = new speedLaneVehicleRec();
        }

        /// <summary>
        /// Columns with no case here are ignored and leave the record's default value.
        /// </summary>
        private void speedLaneVehicles_schcallbackhandler(schcell col)
        {
         
            switch (col.index)
            {
                case schema_index_enum.index_Speed:
                    vehicle._speed = col.valueAsFloat;
                    break;
                case schema_index_enum.index_Direction:
                    vehicle._direction = col.valueAsIn32;
                    break;
                case schema_index_enum.index_Lane:
                    vehicle._lane = col.valueAsIn32;
                    break;
                case schema_index_enum.index_Length:
                    vehicle._length = col.valueAsFloat;
                    break;
                case schema_index_enum.index_StartTs:
                    // An integer column stored into the double _timeStamp.
                    vehicle._timeStamp = col.valueAsIn32;
                    break;
                case schema_index_enum.index_Time:
                    vehicle._dt = col.valueAsDateTime;
                    break;
                case schema_index_enum.index_Range:
                    vehicle._range = col.valueAsIn32;
                    break;
                case schema_index_enum.index_id:
                    vehicle._uid = col.valueAsIn32;
                    break;
            }
          
        }


        /// <summary>
        /// Name and value are stored as text via ToString.
        /// </summary>
        private void speedLanePreformedQueries_configCellHandler(schcell col)
        {
            switch (col.index)
            {
                case schema_index_enum.index_name:
                    cfgval._name = col.ToString();
                    break;
                case schema_index_enum.index_value:
                    cfgval._value = col.ToString();
                    break;
                case schema_index_enum.index_Time:
                    cfgval._dt = col.valueAsDateTime;
                    break;
            }
        }
        /// <summary>
        /// Same commit-and-replace pattern as the vehicle row handler.
        /// </summary>
        private void speedLanePreformedQueries_configRowHandler()
        {
            configs.Add(cfgval);
            cfgval = new speedLaneConfig();
        }


        /// <summary>
        /// Fills lene from one classHistogram row; columns not listed are ignored.
        /// </summary>
        private void speedLanePreformedQueries_classHistoCellHandler(schcell col)
        {
            switch (col.index)
            {
                case schema_index_enum.index_IntervalNo:
                    lene.intervalNo = col.valueAsIn32;
                    break;

                case schema_index_enum.index_Time:
                    lene.dt = col.valueAsDateTime;
                    break;

                case schema_index_enum.index_Lane:
                    lene.lane = col.valueAsIn32;
                    break;
                case schema_index_enum.index_Bin:
                    lene.bin = col.valueAsIn32;
                    break;
                case schema_index_enum.index_Count:
                    lene.counts = col.valueAsIn32;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Merges one lane/bin count into the record for its IntervalNo. The first row seen for an
        /// interval supplies its _loggedDT.
        /// </summary>
        private void speedLanePreformedQueries_classHistoRowHandler()
        {
            speedLaneVehicleLength lenRec;
            if (lenbindictionary.TryGetValue(lene.intervalNo,out lenRec))
            {
                // Lane 1 to 16 maps to row 0 to 15 and bin maps to its column directly; for
                // example, lane 2, bin 5 writes [1,5]. Values outside these ranges throw
                // IndexOutOfRangeException.
                lenRec._cntsBylaneNo[lene.lane-1, lene.bin] = lene.counts;
            }
            else
            {
                speedLaneVehicleLength newLenRec = new speedLaneVehicleLength();
                newLenRec._intervalNo = lene.intervalNo;
                newLenRec._loggedDT = lene.dt;
                newLenRec._cntsBylaneNo[lene.lane - 1, lene.bin] = lene.counts;
                lenbindictionary.Add(lene.intervalNo, newLenRec);
            }
            
            
           lene = new vehLenEntry();
            
        }

        /// <summary>
        /// Fills histoe from one intervals row; Volume becomes the vehicle count.
        /// </summary>
        private void speedLanePreformedQueries_intervalCellHandler(schcell col)
        {
            switch (col.index)
            {
                case schema_index_enum.index_IntervalNo:
                    histoe.intervalNo = col.valueAsIn32;
                    break;

                case schema_index_enum.index_Time:
                    histoe.dt = col.valueAsDateTime;
                    break;

                case schema_index_enum.index_Lane:
                    histoe.lane = col.valueAsIn32;
                    break;

                case schema_index_enum.index_Speed:
                    histoe.avgspeed = col.valueAsFloat;
                    break;

                case schema_index_enum.index_Speed85:
                    histoe.speed85 = col.valueAsFloat;
                    break;

                case schema_index_enum.index_Occupancy:
                    histoe.occupancy = col.valueAsFloat;
                    break;

                case schema_index_enum.index_Volume:
                    histoe.counts = col.valueAsIn32;
                    break;

                case schema_index_enum.index_GapMs:
                    histoe.gapms = col.valueAsIn32;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes one lane's statistics into the record for its IntervalNo, creating the record on
        /// the first row. A repeated lane in the same interval overwrites the earlier values.
        /// </summary>
        private void speedLanePreformedQueries_intervalRowHandler()
        {
            speedLaneHistogramIntervals intervalRec;
            if(histodictionary.TryGetValue(histoe.intervalNo,out intervalRec))
            {
                intervalRec._avgspeed[histoe.lane-1] = histoe.avgspeed;
                intervalRec._counts[histoe.lane-1] = histoe.counts;
                intervalRec._speed85[histoe.lane-1] = histoe.speed85;
                // Milliseconds to seconds; for example, a GapMs of 1500 stores 1.5.
                intervalRec._gapSec[histoe.lane-1] =  (float)((double)histoe.gapms / (double) 1000.0);
                intervalRec._occupancy[histoe.lane-1] = histoe.occupancy;
            }
            else
            {
                speedLaneHistogramIntervals newIntervalrec = new speedLaneHistogramIntervals();
                newIntervalrec._intervalNo = histoe.intervalNo;
                newIntervalrec._loggedDT = histoe.dt;
                newIntervalrec._avgspeed[histoe.lane-1] = histoe.avgspeed;
                newIntervalrec._counts[histoe.lane-1] = histoe.counts;
                newIntervalrec._speed85[histoe.lane-1] = histoe.speed85;
                newIntervalrec._occupancy[histoe.lane-1] = histoe.occupancy;
                newIntervalrec._gapSec[histoe.lane-1] =  (float)((double)histoe.gapms / (double) 1000.0);
                histodictionary.Add(histoe.intervalNo, newIntervalrec);


            }
            // Reset so fields absent from the next row default to zero.
            histoe = new histoentry();
            
        }

        /// <summary>
        /// Replaces users with every row of the users table.
        /// </summary>
        public void ReadUsers()
        {
            users = new List<speedLaneUser>(10);
            userval = new speedLaneUser();

            schRowDecodeCompleteHandler += new schRowDecodeCompleteDelegate(speedLanePreformedQueries_userRowHandler);
            schcallbackhandler += new schCallbackDelegate(speedLanePreformedQueries_userCellHandler);
            OnProgressPct(0);

            string err;

            // Aliases route username to the val1 cell index and priv to the int1 cell index that
            // the user cell handler switches on.
            string cmd = "select username as val1,priv as int1 from users";

            QuerySQL(cmd, out err);


            OnProgressPct(100);

            schRowDecodeCompleteHandler -= new schRowDecodeCompleteDelegate(speedLanePreformedQueries_userRowHandler);
            schcallbackhandler -= new schCallbackDelegate(speedLanePreformedQueries_userCellHandler);
        }

        private void speedLanePreformedQueries_userCellHandler(schcell col)
        {
            switch (col.index)
            {
               
                
                case schema_index_enum.index_val1:
                    userval.name = col.ToString();
                    break;
                case schema_index_enum.index_int1:
                    userval.flags = col.valueAsIn32;
                    break;


            }
        }

        /// <summary>
        /// Commits the user and allocates a new scratch object so later rows don't overwrite it.
        /// </summary>
        private void speedLanePreformedQueries_userRowHandler()
        {
            users.Add(userval);
            userval = new speedLaneUser();
        }

        /// <summary>
        /// Each getter returns a new array, but its elements are the same record objects held in
        /// the list, so changing an element changes the stored data.
        /// </summary>
        public speedLaneUser[] getSpeedLaneUsers()
        {
            return users.ToArray();
        }
        public speedLaneVehicleRec[] getSpeedLaneVehicles()
        {
            return vehicles.ToArray();
        }

        public speedLaneHistogramIntervals[] getSpeedLaneHistogramIntervals()
        {
            return intervals.ToArray();
        }

        public speedLaneVehicleLength[] getSpeedLaneClassHistogram()
        {
            return lengths.ToArray();
        }


        public speedLaneConfig[] getSpeedLaneConfigVars()
        {
            return configs.ToArray();
        }


        public speedLaneAvgSummaryRec[] getSpeedLaneAverages()
        {
            return avgSummaries.ToArray() ;
        }

        /// <summary>
        /// Looks up a config value by exact, case-sensitive name in the last loaded config list.
        /// The first match wins, and a missing name throws.
        /// </summary>
        public UInt16 this[String varname]
        {
            get
            {
                if (configs == null)
                {
                    throw new Exception("Did not find variable name:" + varname);

                }
                foreach (speedLaneConfig cfg in configs)
                {
                    if (cfg._name.Equals(varname))
                    {
                        // The value must parse as 0 to 65535; for example, "70000" throws
                        // OverflowException and non-numeric text throws FormatException.
                        return Convert.ToUInt16(cfg._value);

                    }
                }
                throw new Exception("Did not find variable name:" + varname);
            }
        }
    }
}
