// Interfaces of the radar communication classes, written from their callers; the implementers are
// radarCommClassThd (IRadarCommClassThd) and the radar_* model classes.
using System;

namespace BelsaRio.Models.Comm
{
    /// <summary>The connection to one radar, as the radar model classes and the forms use it.</summary>
    public interface IRadarCommClassThd
    {
        event RadarEventOOBdataHandler RadarEventOOBdata;
        /// <summary>
        /// radarType and firmwarVer are read-only, so a caller learns which radar and firmware it
        /// talks to but cannot change them here; isBluetooth and IPaddr can be set.
        /// </summary>
        radarTypeEnum radarType { get; }
        GenericRadarVersion firmwarVer { get; }
        bool isStatsPkg { get; }
        bool IsSerial { get; }
        bool isBluetooth { get; set; }
        string IPaddr { get; set; }
        int PingTimeMs { get; }
        string getTokenVal(string token);
        /// <summary>
        /// The value passes by ref, so the caller supplies a variable that receives the reading;
        /// success or failure comes back as the RadarCommReqResult.
        /// </summary>
        RadarCommReqResult getVar(string var, ref Int16 val);
        RadarCommReqResult getVar(string var, ref Int16 val, byte environment);
        /// <summary>
        /// Reads several names in one call; the values come back in a new array through the out
        /// parameter.
        /// </summary>
        RadarCommReqResult getVars(string[] vars, out Int16[] vals, byte environment);
        /// <summary>
        /// Walks the variables by position, returning each one's name and value through out
        /// parameters, so a caller can list them without knowing the names.
        /// </summary>
        RadarCommReqResult GetVarByIndex(int index, out string var, out Int16 val);
        /// <summary>
        /// Writes take an unsigned UInt16 while reads give a signed Int16, so code that reads a
        /// value, changes it and writes it back casts between the two.
        /// </summary>
        RadarCommReqResult setVar(string var, UInt16 val);
        RadarCommReqResult setVar(string var, UInt16 val, byte environment);
        RadarCommReqResult setVar(string var, UInt16 val, byte environment, bool isProtected);
        RadarCommReqResult setStrVar(string var, String val);
        /// <summary>
        /// Returns a queue id that RemoveStreamingPacketQ, GetNextStreamingPacket and flushQ take,
        /// so a queue is set up first, read through its id, and removed when no longer needed.
        /// </summary>
        int SetupStreamingPacketQ(byte[] rxids);
        bool RemoveStreamingPacketQ(int id);
        ProtoStateMachine GetNextStreamingPacket(int qId);
        bool flushQ(int qId);
        bool FlushIncomingPackets();
        string ProgramBluetooth(string btcommands);
        bool PD300SetBGC();
        /// <summary>
        /// Reports success as a bool and passes the reply bytes back through response; seqNo goes
        /// along with the query.
        /// </summary>
        bool QueryRadarSQL(string queryString, byte queryFlags, out byte[] response, int seqNo);
        bool CameraSnap(int imgsizecode, int compressioncode);
        int controlCamera(int operation);
        /// <summary>
        /// The time string comes back by ref; SetTime takes no argument.
        /// </summary>
        bool GetTime(ref string time);
        bool SetTime();
        bool TemperatureGet(out Int16 tempval);
        /// <summary>
        /// The parameter name marks the value as millivolts; like TemperatureGet, it reports
        /// success as a bool and the reading through out.
        /// </summary>
        bool VinGet(out Int16 vin_mV);
        void SendRadarASCIICmd(String cmd);
    }

    /// <summary>The settings screens' view of a Doppler radar (SS300, SS400, DR500, DR600).</summary>
    public interface radar_interface
    {
        event BelsaRio.progressupdatehandler progressupdate;
        event BelsaRio.errorhandler errorevent;
        /// <summary>
        /// Reads or writes a radar variable by its name as an Int16.
        /// </summary>
        Int16 this[string name] { get; set; }
        bool updateRateFast { get; set; }
        bool trueAvgSpeedEn { get; set; }
        bool heartbeatZeros { get; set; }
        bool heatbeatSuppressLeadingQ { get; set; }
        bool isStatsEnabled { get; }
        bool hasAuxRs232 { get; }
        bool selectFast { get; set; }
        radarTypeEnum radarType { get; }
        bool isTriggerOutputsConfigurable { get; }
        bool detDirOutgoing { get; set; }
        bool isSplitTrigEn { get; set; }
        bool trigOp2ActiveLow { get; set; }
        bool trigOp1ActiveLow { get; set; }
        bool lightSensorIsLDR { get; set; }
        bool isPNL10SplitStrbEn { get; set; }
        bool tuningForkModeEn { get; set; }
        int[] supportedBaudRates { get; }
        bool slowFltEn { get; set; }
        bool rs232BlinkDisable { get; set; }
        bool rs232AlwaysOn { get; set; }
        bool rainFilterEn { get; set; }
        bool priConsoleEn { get; set; }
        int numOutputDecimalPts { get; set; }
        int maxspd { get; }
        bool lowVPwrDnEn { get; set; }
        /// <summary>
        /// Most settable options have a read-only is...Supported flag beside them, such as
        /// slowFltEn and isSlowFltSupported, so a screen can tell whether a setting applies to this
        /// radar.
        /// </summary>
        bool isTuningForkModeSupported { get; }
        bool isTempVoltageReadingSupported { get; }
        bool hiResStatsEn { get; set; }
        bool countupDisable { get; set; }
        bool consoleModeLeading_S_WithCRLFSupported { get; }
        bool consoleModeLeadingPlusWithCRSupported { get; }
        bool consoleModeLeadingPlusWithCRLFSupported { get; }
        bool consoleModeBinarySupported { get; }
        int baudratePRI { get; set; }
        int baudrateAUX { get; set; }
        bool auxConsoleEn { get; set; }
        int trigOp2BlinkState { get; set; }
        bool trigOp2BlinkEn { get; set; }
        int trigOp1BlinkState { get; set; }
        bool trigOp1BlinkEn { get; set; }
        bool trigOp2EnPWM { get; set; }
        bool trigOp1EnPWM { get; set; }
        bool isFastOutputSupported { get; }
        bool disableMicrowaveTx { get; set; }
        int updateRatePerSec { get; }
        radarunits units { get; }
        int trigOp2Mode { get; set; }
        int trigOp1Mode { get; set; }
        string[] radarunitstringarr { get; }
        int minspd { get; }
        bool islowVPwrDnSupported { get; }
        bool isTrueAvgSpedModeSupported { get; }
        bool isLightSensorSupported { get; }
        string unitsstr { get; set; }
        int trigOp2Dir { get; set; }
        int trigOp1Dir { get; set; }
        string[] supportedBitsParity { get; }
        bool rs232CableDet { get; set; }
        bool isSlowFltSupported { get; }
        bool isRainFltSupported { get; }
        bool isRS232PwrConfigurable { get; }
        bool isRS232BlinkDisableSupported { get; }
        bool isPRIConsoleUserControlled { get; }
        bool isHiResStatsSupported { get; }
        bool isHeartbeatZerosSupported { get; }
        bool isHeartbeatLeadingQSupported { get; }
        bool isGroundSpeedSupported { get; }
        bool isExtendedUnitsSupported { get; }
        bool isDetDirectionSupported { get; }
        bool isCountUpDisableSupported { get; }
        /// <summary>
        /// These console and ASCII mode flags are read-only; each one changes only through its Set
        /// method, which also takes the bits-and-parity setting as a string.
        /// </summary>
        bool consoleModeLeading_S_WithCRLF { get; }
        bool consoleModeLeadingPlusCRLF { get; }
        bool consoleModeLeadingPlusCR { get; }
        bool consoleModeBinary { get; }
        /// <summary>
        /// bitsParityPRI is read-only, while bitsParityAUX can be set.
        /// </summary>
        string bitsParityPRI { get; }
        string bitsParityAUX { get; set; }
        bool biDirectional { get; set; }
        bool asciiModeWithCRLF { get; }
        bool asciiModeWithCR { get; }
        int GroundSpeedTrackingFiltertingMode { get; set; }
        bool GroundSpeedStrictCorrectionFilter { get; set; }
        /// <summary>
        /// isRestartRequired answers for the radar as a whole, isRestartRequiredOnVar for a single
        /// variable name.
        /// </summary>
        bool isRestartRequired { get; }
        bool isPNL10SplitStrbSupported { get; }
        bool isPNL10Enabled { get; }
        bool isLightSensorTypeSupported { get; }
        bool isDisableMicrowaveSupported { get; }
        bool isAuxRs232Enabled { get; set; }
        bool isSplitTrigSupported { get; }
        bool isRangeBoostEnabled { get; set; }
        string[] getConfigVarNames();
        /// <summary>
        /// Reports success as a bool and passes a message back through errmsg.
        /// </summary>
        bool filldata(out string errmsg);
        bool isRestartRequiredOnVar(string name);
        bool isUART7Bits(consoleFmtBitsPartiyEnum fmt);
        /// <summary>
        /// Writes the names in vars with the values in vals at the same positions; callfnonsuccess,
        /// needsreset and promptmsg go with the request, and the second overload adds string
        /// variables with their values.
        /// </summary>
        void SmartWriteRadarVars(string[] vars, short[] vals, CallbackDelegate callfnonsuccess, bool needsreset, string promptmsg);
        void SmartWriteRadarVars(string[] vars, short[] vals, string[] strvars, string[] strvals, CallbackDelegate callfnonsuccess, bool needsreset, string promptmsg);
        void SetConsoleModeLeading_S_WithCRLF(string bitsParSetting);
        void SetConsoleModeLeadingPlusCRLF(string bitsParSetting);
        void SetConsoleModeLeadingPlusCR(string bitsParSetting);
        void SetConsoleModeBinary(string bitsParSetting);
        void SetAsciiModewithCRLF(string bitsParSetting);
        void SetAsciiModewithCR(string bitsParSetting);
    }

    /// <summary>Unit conversions of streamed target data.</summary>
    public interface IConvertUnits
    {
        /// <summary>
        /// Turns raw bit values into floats; PacketSecsToCnt goes the other way, from seconds to an
        /// int count.
        /// </summary>
        float RangeToDistance(int rangebits, int res);
        float SpeedToMph(int speedbits, int mph16);
        int PacketSecsToCnt(float sec);
    }

    /// <summary>Bluetooth PIN of a radar with a Bluetooth module.</summary>
    public interface IBTPinCtrl
    {
        /// <summary>
        /// Reports through the bool whether the PIN is enabled and passes the PIN back through out;
        /// BTpinCtrlNow sets both.
        /// </summary>
        bool isBTpinEn(out UInt16 pin);
        bool BTpinCtrlNow(bool enable, UInt16 pin);
    }

    /// <summary>Marks a radar that carries a cellular modem.</summary>
    public interface IModemCtrl
    {
    }

    /// <summary>Battery of a stats box.</summary>
    public interface IstatsBox
    {
        /// <summary>
        /// batteryRemain passes the remaining charge back through out as a double, and its second
        /// overload also tells whether the battery is charging.
        /// </summary>
        bool hasFuelGauge { get; }
        int batCapacitymAh { get; }
        bool batteryRemain(out double batRemain);
        bool batteryRemain(out double batRemain, out bool ischarging);
    }
}
