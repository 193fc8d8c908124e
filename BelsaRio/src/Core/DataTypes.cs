// Data records the importer, the database layer and the analysis sets pass around.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.Models
{
    /// <summary>
    /// All records of one record type found in a radar file. Two sets are equal when their record
    /// type is equal, so a list of sets can be searched with new recSetInFlash(id).
    /// </summary>
    public class recSetInFlash
    {
        /// <summary>One record: a histogram (bins), a target (speed, class or lane) or a status.</summary>
        public class record : IComparable<record>
        {
            /// <summary>
            /// Only the fields of the AddData overload that built the record are set and the rest
            /// keep their defaults, so a status record has null bins and zero speed, and a
            /// histogram record has zero volts.
            /// </summary>
            public DateTime dt;
            public ushort[] bins;
            public float tgtspeed;
            public TARGET_VEHCLASS vclass;
            public LaneEnum vLane;
            /// <summary>
            /// Set only by the two target overloads; histogram and status records keep 0, so two of
            /// them with the same time compare as equal.
            /// </summary>
            public int sequenceNumber;
            public float volts;
            public int mAh;
            public int degC;

            /// <summary>By time, then by sequence number.</summary>
            public int CompareTo(record other)
            {
                // Example: two records at the same time with sequence numbers 7 and 3 give a
                // positive result, so sorting puts the one numbered 3 first.
                int result = dt.CompareTo(other.dt);
                return result != 0 ? result : sequenceNumber.CompareTo(other.sequenceNumber);
            }
        }

        /// <summary>
        /// Equals and GetHashCode use only this field; the constructors that take data never set
        /// it, so those sets keep the enum's default value until recid is assigned.
        /// </summary>
        public FLASH_STORAGE_RECORD recid;
        /// <summary>
        /// startdt and enddt are set only by UpdateStartEndDT, not by AddData, so call it after the
        /// last record is added.
        /// </summary>
        public DateTime startdt;
        public DateTime enddt;
        public List<record> reclist = new List<record>();

        public recSetInFlash(FLASH_STORAGE_RECORD id)
        {
            recid = id;
        }

        public recSetInFlash(DateTime dt, ushort[] bins)
        {
            AddData(dt, bins);
        }

        public recSetInFlash(DateTime dt, float speed, TARGET_VEHCLASS vclass, int sequenceNumber)
        {
            AddData(dt, speed, vclass, sequenceNumber);
        }

        public recSetInFlash(DateTime dt, float speed, LaneEnum lane, int sequenceNumber)
        {
            AddData(dt, speed, lane, sequenceNumber);
        }

        public recSetInFlash(DateTime dt, float volts, int mAh, int degC)
        {
            AddData(dt, volts, mAh, degC);
        }

        public void AddData(DateTime dt, ushort[] bins)
        {
            // The bins array is stored as the same reference, so later changes the caller makes to
            // it show in the record.
            reclist.Add(new record { dt = dt, bins = bins });
        }

        public void AddData(DateTime dt, float speed, TARGET_VEHCLASS vclass, int sequenceNumber)
        {
            reclist.Add(new record { dt = dt, tgtspeed = speed, vclass = vclass, sequenceNumber = sequenceNumber });
        }

        public void AddData(DateTime dt, float speed, LaneEnum lane, int sequenceNumber)
        {
            reclist.Add(new record { dt = dt, tgtspeed = speed, vLane = lane, sequenceNumber = sequenceNumber });
        }

        public void AddData(DateTime dt, float volts, int mAh, int degC)
        {
            reclist.Add(new record { dt = dt, volts = volts, mAh = mAh, degC = degC });
        }

        /// <summary>Sets startdt and enddt to the earliest and latest record time.</summary>
        public void UpdateStartEndDT()
        {
            // On an empty list the dates keep their earlier or default values; Min and Max would
            // throw on an empty sequence.
            if (reclist.Count == 0)
                return;
            startdt = reclist.Min(r => r.dt);
            enddt = reclist.Max(r => r.dt);
        }

        /// <summary>
        /// Records are ignored: two sets of the same type with different records are equal, so
        /// List.Contains or IndexOf finds a set by its type alone.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is recSetInFlash other && other.recid == recid;
        }

        public override int GetHashCode()
        {
            return recid.GetHashCode();
        }
    }

    /// <summary>What each record type means: bin width, units, direction, vehicle class and the
    /// database table (its name is followed by the project id) that keeps its rows.</summary>
    public static class RecInfo
    {
        /// <summary>
        /// The speed width of one bin for the four histogram types; every other type, targets and
        /// status included, gives 1.
        /// </summary>
        public static int binwidth(FLASH_STORAGE_RECORD rectype)
        {
            switch (rectype)
            {
                case FLASH_STORAGE_RECORD.RECORD_HIST_MPH5:
                case FLASH_STORAGE_RECORD.RECORD_HIST_KPH5:
                    return 5;
                case FLASH_STORAGE_RECORD.RECORD_HIST_KPH10:
                    return 10;
                case FLASH_STORAGE_RECORD.RECORD_HIST_MPH3:
                    return 3;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Goes by the enum member's name: RECORD_HIST_KPH10 contains KPH and gives km/h, while
        /// RECORD_HIST_MPH5 gives CodeStrings.HARD_MPH, so renaming a member can change its unit.
        /// </summary>
        public static string units(FLASH_STORAGE_RECORD rectype)
        {
            if (rectype == FLASH_STORAGE_RECORD.RECORD_STATUS)
                return "none";
            return rectype.ToString().Contains("KPH") ? "km/h" : CodeStrings.HARD_MPH;
        }

        /// <summary>
        /// The explicit cases are matched before the name test, so
        /// RECORD_BIKETRACK_TGCENTILOG_KPH_OUT gives DIR_BIKETRACK even though its name contains
        /// _OUT; every other type whose name lacks _OUT counts as incoming.
        /// </summary>
        public static TARGET_DIRECTION direction(FLASH_STORAGE_RECORD rectype)
        {
            switch (rectype)
            {
                case FLASH_STORAGE_RECORD.RECORD_TGZL_MPH:
                case FLASH_STORAGE_RECORD.RECORD_TGZL_KPH:
                case FLASH_STORAGE_RECORD.RECORD_BIKETRACK_TGCENTILOG_KPH:
                case FLASH_STORAGE_RECORD.RECORD_BIKETRACK_TGCENTILOG_KPH_OUT:
                    return TARGET_DIRECTION.DIR_BIKETRACK;
                case FLASH_STORAGE_RECORD.RECORD_LANE_CNT:
                    return TARGET_DIRECTION.CROSSFIRE;
                case FLASH_STORAGE_RECORD.RECORD_STATUS:
                    return TARGET_DIRECTION.ALL;
                default:
                    return rectype.ToString().Contains("_OUT") ? TARGET_DIRECTION.DIR_OUTGOING : TARGET_DIRECTION.DIR_INCOMING;
            }
        }

        /// <summary>
        /// Tests the ending of the member's name; a type ending in none of the three suffixes, such
        /// as RECORD_HIST_MPH5, gives VEH_UNKNOWN.
        /// </summary>
        public static TARGET_VEHCLASS vehclass(FLASH_STORAGE_RECORD rectype)
        {
            string name = rectype.ToString();
            if (name.EndsWith("_SM"))
                return TARGET_VEHCLASS.SM;
            if (name.EndsWith("_MED"))
                return TARGET_VEHCLASS.MED;
            if (name.EndsWith("_LG"))
                return TARGET_VEHCLASS.LG;
            return TARGET_VEHCLASS.VEH_UNKNOWN;
        }

        /// <summary>
        /// Groups the bike track, status and lane count types as direction does and adds the four
        /// histogram types; every other type falls to RawDataEachForProjectID.
        /// </summary>
        public static string dBRawDataTableName(FLASH_STORAGE_RECORD rectype)
        {
            switch (rectype)
            {
                case FLASH_STORAGE_RECORD.RECORD_HIST_MPH5:
                case FLASH_STORAGE_RECORD.RECORD_HIST_KPH10:
                case FLASH_STORAGE_RECORD.RECORD_HIST_MPH3:
                case FLASH_STORAGE_RECORD.RECORD_HIST_KPH5:
                    return "RawDataForProjectID";
                case FLASH_STORAGE_RECORD.RECORD_TGZL_MPH:
                case FLASH_STORAGE_RECORD.RECORD_TGZL_KPH:
                case FLASH_STORAGE_RECORD.RECORD_BIKETRACK_TGCENTILOG_KPH:
                case FLASH_STORAGE_RECORD.RECORD_BIKETRACK_TGCENTILOG_KPH_OUT:
                    return "BikeTrackRawDataEachForProjectID";
                case FLASH_STORAGE_RECORD.RECORD_STATUS:
                    return "RawDataStatusForProjectID";
                case FLASH_STORAGE_RECORD.RECORD_LANE_CNT:
                    return "RawDataLaneForProjectID";
                default:
                    return "RawDataEachForProjectID";
            }
        }
    }

    /// <summary>One target of a speed data set, as read from the database.</summary>
    [Serializable]
    public class rawdata : IComparable<rawdata>
    {
        public DateTime dt;
        public float speed;
        public TARGET_VEHCLASS vclass;
        public TARGET_DIRECTION dir;
        public int m_importID;
        public int sequencenumber;
        public double lat;
        public double lon;
        public bool IsFiltered;

        /// <summary>
        /// Compares by time only, as CompareTo does; sequencenumber is not used, and List.Sort is
        /// not stable, so targets with equal times may come out in any order.
        /// </summary>
        public static Comparison<rawdata> DateComparison = delegate (rawdata p1, rawdata p2)
        {
            return p1.dt.CompareTo(p2.dt);
        };

        public int CompareTo(rawdata other)
        {
            return dt.CompareTo(other.dt);
        }
    }

    /// <summary>Lane counts of one interval.</summary>
    public class LaneRec
    {
        public DateTime StartTime { get; set; }
        public int LaneNo { get; set; }
        public int Count { get; set; }
        public bool IsFiltered { get; set; }
        /// <summary>
        /// Starts true, while IsFiltered starts false, so a new row is included unless a caller
        /// clears it.
        /// </summary>
        public bool IncludeInPctleCalc { get; set; } = true;
    }

    /// <summary>A named group of lanes (a row of the LaneGroups table); Lanes is the lane numbers
    /// separated by commas.</summary>
    public class LaneGroup
    {
        /// <summary>
        /// Fixed by the constructor; only the other three properties can change afterwards.
        /// </summary>
        public bool IsSpeedLane { get; }
        public int GroupNumber { get; set; }
        public string GroupName { get; set; }
        public string Lanes { get; set; }

        public LaneGroup(bool isSpeedLane)
        {
            IsSpeedLane = isSpeedLane;
        }

        public LaneGroup(bool isSpeedLane, DataRow dr) : this(isSpeedLane)
        {
            // Reads the columns LaneGroupNo, LaneGroupName and Lanes; Convert.ToInt32 throws on a
            // DBNull number, while a DBNull name or lane list becomes an empty string.
            GroupNumber = Convert.ToInt32(dr["LaneGroupNo"]);
            GroupName = Convert.ToString(dr["LaneGroupName"]);
            Lanes = Convert.ToString(dr["Lanes"]);
        }

        public List<int> LanesNums
        {
            get
            {
                // Parsed afresh on each read: " 1, 3,4" gives [1, 3, 4], null or empty gives an
                // empty list, and any part that is not a number, such as the empty part after a
                // trailing comma, makes int.Parse throw.
                return string.IsNullOrEmpty(Lanes) ? new List<int>() : Lanes.Split(',').Select(l => int.Parse(l.Trim())).ToList();
            }
        }

        public override string ToString()
        {
            // List controls show an item's ToString, so the group appears by its name.
            return GroupName;
        }
    }

    /// <summary>A list entry shown by its key text (a month name) that carries a value (its date).</summary>
    public class ItemObject
    {
        public string Key { get; }
        /// <summary>
        /// Typed as object, so a reader casts it back to the type it was given as.
        /// </summary>
        public object ValueOfKey { get; }

        public ItemObject(string key, object valueOfKey)
        {
            Key = key;
            ValueOfKey = valueOfKey;
        }

        public override string ToString()
        {
            return Key;
        }
    }
}
