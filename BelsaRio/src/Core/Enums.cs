// Enums shared by the data, radar and UI code. Where the code shows a value (casts, indexes,
// bit tests, the radar's variables) it is kept; the other numbers are one fixed choice that the
// importer, the radar stand-in and the tests share (FLASH_STORAGE_RECORD and TARGET_DIRECTION are
// stored in the database, so they must not be renumbered).
namespace BelsaRio.Models
{
    /// <summary>Record type byte of a flash record header (FS_RECORD_HEADER.type), also StatsInfo.RecType.</summary>
    public enum FLASH_STORAGE_RECORD : byte
    {
        RECORD_NOT_DEFINED = 255,   // SpeedLane imports store (FLASH_STORAGE_RECORD)255, which RawDataController loads as RECORD_NOT_DEFINED
        RECORD_HIST_MPH5 = 1,
        RECORD_HIST_KPH10 = 2,
        RECORD_HIST_TARGET = 3,
        RECORD_HIST_USER = 4,
        RECORD_HIST_DEBUG = 5,
        RECORD_STATUS = 6,
        RECORD_SHUTDOWN = 7,
        RECORD_HIST_MPH3 = 8,
        RECORD_HIST_KPH5 = 9,
        RECORD_TGCENTILOG_MPH = 10,
        RECORD_TGCENTILOG_KPH = 11,
        RECORD_TGCENTILOG_MPH_OUT = 12,
        RECORD_TGCENTILOG_KPH_OUT = 13,
        RECORD_TGCENTILOG_MPH_IN_SM = 14,
        RECORD_TGCENTILOG_MPH_IN_MED = 15,
        RECORD_TGCENTILOG_MPH_IN_LG = 16,
        RECORD_TGCENTILOG_MPH_OUT_SM = 17,
        RECORD_TGCENTILOG_MPH_OUT_MED = 18,
        RECORD_TGCENTILOG_MPH_OUT_LG = 19,
        RECORD_TGCENTILOG_KPH_IN_SM = 20,
        RECORD_TGCENTILOG_KPH_IN_MED = 21,
        RECORD_TGCENTILOG_KPH_IN_LG = 22,
        RECORD_TGCENTILOG_KPH_OUT_SM = 23,
        RECORD_TGCENTILOG_KPH_OUT_MED = 24,
        RECORD_TGCENTILOG_KPH_OUT_LG = 25,
        RECORD_LANE_CNT = 26,
        RECORD_LOCATION = 27,
        RECORD_CFGVARS = 28,
        RECORD_TGZ_MPH = 29,
        RECORD_TGZ_KPH = 30,
        RECORD_TGZL_MPH = 31,
        RECORD_TGZL_KPH = 32,
        RECORD_VEHDATA = 33,
        RECORD_BIKETRACK_TGCENTILOG_KPH = 34,
        RECORD_BIKETRACK_TGCENTILOG_KPH_OUT = 35,
    }

    /// <summary>Direction of a data set (StatsInfo.Dir) or target. Raw bike-track rows store 0 for
    /// incoming and 1 for outgoing and are cast to this enum, so those two values are fixed. Lane
    /// imports store CROSSFIRE and SpeedLane imports SPEEDLANE, while the database layer finds those
    /// sets by DIR_LANE and DIR_LANE_SPEED: each pair is one value.</summary>
    public enum TARGET_DIRECTION
    {
        DIR_INCOMING = 0,
        DIR_OUTGOING = 1,
        DIR_LEFT = 2,
        DIR_RIGHT = 3,
        DIR_NONE = 4,
        DIR_UNKNOWN = 5,
        ALL = 6,
        DIR_LANE = 7,
        CROSSFIRE = DIR_LANE,
        DIR_LANE_SPEED = 8,
        SPEEDLANE = DIR_LANE_SPEED,
        DIR_BIKETRACK = 9,
    }

    /// <summary>Vehicle class; classes are 1-based (the code indexes by class - 1 and counts four slots).</summary>
    public enum TARGET_VEHCLASS
    {
        VEH_UNKNOWN = 0,
        SM = 1,
        MED = 2,
        LG = 3,
        VEH_SM = SM,
        VEH_MED = MED,
    }

    /// <summary>Lane of a lane target; LaneEnum.NoLane is lane 0 and lanes count from 1.</summary>
    public enum LaneEnum
    {
        NoLane = 0,
    }

    /// <summary>First index of SummaryGrid's three-row arrays.</summary>
    public enum SummaryReportSelection
    {
        Counts = 0,
        Speeds = 1,
        EightyFifthSpeeds = 2,
    }

    public enum BikeTrackDir
    {
        None,
        Inbound,
        Outbound,
        Merge,
        Seperate,
    }

    /// <summary>The value a speed-lane report shows (callers import it as "using ValueType = BelsaRio.Models.ValueType").</summary>
    public enum ValueType
    {
        LaneCount,
        AverageSpeed,
        EigthyFivePercentSpeed,
        SpeederCount,
        AverageSpeederSpeed,
    }

    /// <summary>Bits of the protected status register kept in a status record (FS_RECORD_STATUS_V2.sr).</summary>
    [System.Flags]
    public enum PROTECTED_STATUS_FLAGS : ushort
    {
        SR_BOOT = 0x0001,
    }
}

namespace BelsaRio.Models.Comm
{
    public enum radarTypeEnum
    {
        UNKNOWN,
        DR500,
        DR600,
        DR1500,
        DR2500,
        SS300,
        SS300U,
        SS400,
        SS400U,
        PD300,
        PD310,
        DC310,
        PD420,
        SPEEDLANE,
        SPEEDLANEPRO,
        BIKETRACK,
    }

    /// <summary>Units: the low 4 bits of the radar's UN variable (0..3, in the order of radar_generic's
    /// unit strings mph, km/h, ft/s, m/s). UN_DEFAULT is the English default (mph); UN_METERS is no
    /// value the radar sends.</summary>
    public enum radarunits
    {
        UN_MPH = 0,
        UN_KPH = 1,
        UN_FPS = 2,
        UN_MPS = 3,
        UN_DEFAULT = UN_MPH,
        UN_METERS = 4,
    }

    /// <summary>Distance unit read from radarunits by a cast: 0 (mph) is feet.</summary>
    public enum units_enum
    {
        U_FT = 0,
    }

    /// <summary>Unit system read from radarunits by a cast: 0 (mph) is English (feet); 1 is metric.</summary>
    public enum EN_units
    {
        EN_UNITS_ENGLISH = 0,
    }

    /// <summary>Bits of the radar's volatile SM variable.</summary>
    [System.Flags]
    public enum RADAR_SM_FLAGS : ushort
    {
        SM_ALLTARGETSTREAM = 0x0001,
        SM_ALLTARGETSTREAM_DELTAONLY = 0x0002,
    }
}

namespace BelsaRio.StatsAnalyzer
{
    public enum MenuCommands
    {
        ImportData,
        ExportData,
        ExportRawData,
        ConnectToRadar,
        CheckSpeedLimit,
        Refresh,
        Close,
    }

    public enum SortType
    {
        ByNameAscending,
        ByNameDescending,
        ByDateAscending,
        ByDateDescending,
        Favorites,
    }

    public enum ProjectType
    {
        PT1s,
        RMS,
        CrossFire,
        BikeTrack,
    }

    /// <summary>OEM variant chosen on the command line ("oem=rms").</summary>
    public enum oemenum
    {
        none,
        rms,
    }

    public enum UNIT_OF_MEASURE
    {
        mph,
    }

    /// <summary>Direction of a target on the range plots; Targets.cs scrolls direction 1 one way.</summary>
    public enum Direction
    {
        TOWARD = 1,
    }
}
