// Radar stand-in, Doppler setup screens: variables a Doppler radar holds beyond the ones its model class
// registers, which the program reads once filldata has listed the radar's variables: TR (trigger outputs; the
// radar_ss400 and radar_dr600 accessors read it), op (the DR600 screen's frequency offset reads it), SI (the SS400
// screen's PNL10 display tab reads it), t0 (temperature calibration; read with the temperature where the radar reads
// voltage and temperature), and CY starting at 380 (the speed output interval the DR600 screen calls the stats
// default; it accepts 50..1000).
using System.Collections.Generic;
using BelsaRio.Models.Comm;

namespace RadarSim
{
    partial class Radar
    {
        void AddDopplerVars(radar_generic m)
        {
            foreach (string name in new[] { "TR", "op" })
                if ((m is radar_ss400 || m is radar_dr600) && VarIndex((byte)name[0], (byte)name[1]) < 0)
                    vars.Add(new KeyValuePair<string, short>(name, 0));
            if (m is radar_ss400 && VarIndex((byte)'S', (byte)'I') < 0)
                vars.Add(new KeyValuePair<string, short>("SI", 0));
            if (m is radar_doppler_generic && ((radar_doppler_generic)m).isTempVoltageReadingSupported && VarIndex((byte)'t', (byte)'0') < 0)
                vars.Add(new KeyValuePair<string, short>("t0", 0));
            int cy = VarIndex((byte)'C', (byte)'Y');
            if (m is radar_dr600 && cy >= 0)
                vars[cy] = new KeyValuePair<string, short>("CY", 380);
        }
    }
}
