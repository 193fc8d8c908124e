// Radar stand-in, SpeedLane setup: the variables a SpeedLane radar reports besides the ones the program's model class
// (radar_speedlane) registers, which its setup screen (SpeedLaneSetupUI.InitGUI) reads: SB (speed bin width) and BN;
// and RS as such a radar holds it out of the box (115200 baud, the value the setup screen writes back for that rate);
// the two lanes its vehicles use, as a configured SpeedLane has them: L1, L2 = start | end << 8 in feet. A SpeedLane and a
// BikeTrack report their gyro's pitch and roll in degrees (volatile xx, yy; GyroAlignControl reads them): -2 and 0 on the pole.
using System.Collections.Generic;

namespace RadarSim
{
    partial class Radar
    {
        void InitLaneSetupVars()
        {
            if (Model.StartsWith("SPEEDLANE") || Model == "BIKETRACK")
                vars.AddRange(new[] { new KeyValuePair<string, short>("xx", -2), new KeyValuePair<string, short>("yy", 0) });
            if (!Model.StartsWith("SPEEDLANE"))
                return;
            vars[VarIndex((byte)'R', (byte)'S')] = new KeyValuePair<string, short>("RS", 40);
            vars.Add(new KeyValuePair<string, short>("SB", 5));
            vars[VarIndex((byte)'L', (byte)'1')] = new KeyValuePair<string, short>("L1", 10 | 22 << 8);
            vars[VarIndex((byte)'L', (byte)'2')] = new KeyValuePair<string, short>("L2", 25 | 37 << 8);
            if (VarIndex((byte)'B', (byte)'N') < 0)
                vars.Add(new KeyValuePair<string, short>("BN", 0));
        }
    }
}
