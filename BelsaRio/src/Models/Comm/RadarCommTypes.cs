// Enums, structs and delegates of the radar communication code, written from their callers.
using System;
using System.Runtime.InteropServices;

namespace BelsaRio
{
    /// <summary>Index of a connected radar in the form's arrays (two radars at most).</summary>
    public enum radarnum
    {
        RADAR0 = 0,
        PD300RDR0 = RADAR0,
        RADAR1 = 1,
        RADARNONE = 2
    }

    public enum SerialPortRequestEventEnum
    {
        SerialPortEventConProgress,
        SerialPortEventConnectionError,
        SerialPortEventComRetry,
        SerialPortEventRadarFound,
        SerialPortEventRadarNotFound,
        SerialPortEventBootloaderFound,
        SerialPortEventGetInfoDone,
        SerialPortEventOOBData,
        SerialPortEventPgRead,
        SerialPortEventStatsReadCompleteSuccess,
        SerialPortEventStatsReadCompleteError
    }

    public delegate void progressupdatehandler(int pct, string var, string val, BelsaRio.Models.Comm.progressenum state);
    public delegate void errorhandler(string errormessage);
    public delegate void configreadhandler(bool isread);
}

namespace BelsaRio.DAL.Comm
{
    public delegate void radarthd_RadarEventDelegate(object sender, BelsaRio.Models.Comm.RadarCommEventArgs e);
}

namespace Misc
{
    /// <summary>Capability bits of the SS300 family (the radar's CAP value).</summary>
    public enum radarCapabilityEnum
    {
        Custom_Convl = 0x02,
        StatsEn = 0x10,
        SF_SlowFilt = 0x80,
        SF_TrigSSU_ONLY = 0x4000
    }
}

namespace BelsaRio.Models.Comm
{
    /// <summary>Result of a radar request; OK, ACK and RESPONSE_OK are the one success value.</summary>
    public enum RadarCommReqResult
    {
        OK = 0,
        ACK = OK,
        RESPONSE_OK = OK,
        NOT_FOUND,
        TIMEOUT,
        PROTOCOL_ERR,
        IOERR,
        CONNECTION_ERROR,
        COULD_NOT_PARSE,
        INVALID_LOGIN
    }

    public enum progressenum
    {
        create,
        start,
        started,
        update,
        stop
    }

    public enum targetParamEnum
    {
        range,
        speed,
        mag,
        miss,
        timestamp
    }

    /// <summary>Same order as radar_generic.bitsparityStrArr.</summary>
    public enum consoleFmtBitsPartiyEnum
    {
        sevenE1,
        sevenO1,
        sevenN1,
        eightN1
    }

    /// <summary>Capability bits of the Doppler radars, from radar_doppler_generic's CAP_* constants.</summary>
    public enum capabitlityFlag : uint
    {
        CAP_EXUNITS = radar_doppler_generic.CAP_EXUNITS,
        CAP_HRHIST = radar_doppler_generic.CAP_HRHIST,
        CAP_FORK = radar_doppler_generic.CAP_FORK,
        CAP_NOCOUNTUP = radar_doppler_generic.CAP_NOCOUNTUP,
        CAP_SPLIT_TRIG = radar_doppler_generic.CAP_SPLIT_TRIG,
        CAP_SPLIT_STRB = radar_doppler_generic.CAP_SPLIT_STRB,
        CAP_TGINFOSTREAM = radar_doppler_generic.CAP_TGINFOSTREAM,
        CAP_RS_BLINK_DIS = radar_doppler_generic.CAP_RS_BLINK_DIS,
        CAP_GNDSPEED = radar_doppler_generic.CAP_GNDSPEED
    }

    /// <summary>Ids of the streamed target packets (the ids RangePlotControl asks to be forwarded).</summary>
    public enum PackedPacketId : byte
    {
        PDCOMM_PID_GET_TGTS_REMOTE = RadarPacketClass.MSG_TGSTREAM,
        PDCOMM_PID_LANE_EVENTS = RadarPacketClass.MSG_LNSTREAM,
        PDCOMM_PID_PAIREDTGTS_DOUBLE = RadarPacketClass.MSG_TGSTREAM_PAIR,
        PDCOMM_PID_PAIREDTGTS_SUMMARY = RadarPacketClass.MSG_TGSTREAM_SUMM
    }

    public static class RadarConstants
    {
        public const RadarCommReqResult RDR_ACK = RadarCommReqResult.ACK;
    }

    /// <summary>Names of the radar's configuration variables.</summary>
    public static class CONFIG_TAG
    {
        public const string LO = "LO", SP = "SP", HI = "HI", SF = "SF", RS = "RS", ST = "ST", UN = "UN";
        public const string BN = "BN", RA = "RA", MO = "MO", MD = "MD", TA = "TA", an = "an", t0 = "t0";
    }

    /// <summary>One serial setting tried when searching for a radar.</summary>
    public struct RadarPortSettings
    {
        public int baud;
        public int databits;
        public string parity;
    }

    /// <summary>One target of a streamed target packet, as the radar sends it (little-endian, packed).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct REMOTETARGET
    {
        public int id;
        public int age;
        public int range;
        public short speed;
        public short mag;
        public int miss;
    }

    /// <summary>One point of a target's history.</summary>
    public struct LOCALTARGET
    {
        public ushort range;
        public short speed;
        public short mag;
        public byte miss;
        public uint timestamp;
    }

    /// <summary>A target handed to the users of RangePlotControl.</summary>
    public struct USERTARGET
    {
        public int id;
        public float rangeFt;
        public float speedMph;
        public int magBits;
        public bool isNew;
        public bool isValid;
    }

    /// <summary>Target-info packet (MSG_TGINFOSTREAM) after its id byte.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TARGETINFO
    {
        public byte cnf;
        public short spMph;
        public short trkFt;
        public short mag;
        public byte trkCnst;
        public ushort fvFlgs;
    }

    public delegate void RadarEventOOBdataHandler(object sender, RadarCommEventArgs e);
    public delegate void RadarEventDataRxHandler(object sender, RadarCommEventArgs e);
    public delegate void RadarEventRadarFoundHandler(object sender, RadarCommEventArgs e);
    public delegate void RadarEventCommErrHandler(object sender, RadarCommEventArgs e);
    public delegate void RadarEventCommRetryHandler(object sender, RadarCommEventArgs e);
    public delegate void RadarEventNotFoundHandler(object sender, RadarCommEventArgs e);
    public delegate void RadarEventDataPageRxHandler(object sender, RadarCommEventArgs e);
    public delegate void RadarEventExHandler(object sender, RadarCommEventArgs e);
    public delegate void RadarEventGetInfoDoneHandler(object sender, RadarCommEventArgs e);
    public delegate void RadarEventConnectProgressHandler(object sender, RadarCommEventArgs e);
    public delegate void RadarEventStatsPageReadHandler(object sender, RadarCommEventArgs e);
    public delegate void CallbackDelegate(bool needsReset, string prompt);
    public delegate void MyMethodInvoker();
}
