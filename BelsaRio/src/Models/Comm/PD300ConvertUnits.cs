using System;
using System.Linq;

namespace BelsaRio.Models.Comm
{
    /// <summary>
    /// Unit conversions for raw values reported by PD300-family sensors.
    /// </summary>
    public class PD300ConvertUnits
    {
        /* Constants:*/
       const  int XT2CLK_HZ = 16000000;

        const int DECIMATION = 4;
        const int NCHANNELS = 2;
        const double SENSOR_GAIN = 10;                                                               // external preamp gain
        const double PREAMP_GAIN = 281;                                                              // internal preamp gain
        const double TOTAL_GAIN = (PREAMP_GAIN * SENSOR_GAIN);

        /* Speed Constants: */
        const double MPH_PER_HZ = .013894;
        const double KPH_PER_HZ = .022360225536;
        const double FPS_PER_HZ = .020377857404;
        const double MPS_PER_HZ = .00621117376;

        /* Doppler Mode Constants */
        const int NPOINTS_LOG2 = 6;
        const double NPOINTS = 1 << NPOINTS_LOG2;        // FFT size

        const double DOPPLER_NAVG = 1;                                                               // averaging done in FPGA
        const double NRAMPS = 2;                                     // number of -/+ ramps per FFT
        const double FIR_TAPS = 24;

        const double RAMP_DELAY = 12;
        const double ADC_SAMPLE = 4;
        const double ADC_CONVERT = 13;
        const double ADC_DIV = 3;
        /// <summary>
        /// Integer clock divided by a double sum, so this is floating point: 16000000 / (17 * 3) is
        /// about 313725.5 Hz.
        /// </summary>
        const double ADC_RATE = (XT2CLK_HZ / ((ADC_SAMPLE + ADC_CONVERT) * ADC_DIV));
        /// <summary>
        /// 313725.5 / (4 * 2 * 1) gives about 39215.7 Hz per channel after decimation.
        /// </summary>
        const double DAQ_RATE = (ADC_RATE / (DECIMATION * NCHANNELS * DOPPLER_NAVG));
        /// <summary>
        /// With a 64-point FFT each bin spans about 612.7 Hz.
        /// </summary>
        const double FREQ_RES = (DAQ_RATE / NPOINTS);
        const double RES_ENH = 128;            // resolution enhancement factor

        /* Radar Constants: */
        const double MPH_PER_LINE = 8.513480392156863;                                               // speed tag for 800+ scope lines
        const double MPH_PER_BIT = .06651156556372549;                                               // speed tag for < 800 scope lines
        const double BIT_PER_MPH = 15.534979127681012;

        const double PACKET_INTERVAL_SEC = .00625;
        /*Convert to Units: */
       const double INCH_PER_FEET = 12;
       const double MILS_PER_INCH = 1000;

        /// <summary>
        /// Converts internal range units of scope bits into feet.
        /// </summary>
        public float RangeToFeet(int rangebits, int res)
        {
            // rangebits times res is integer math and can overflow before the division; the result
            // reads as mils, e.g. 12000 mils is 1 foot.
            return (float)(rangebits * res / INCH_PER_FEET / MILS_PER_INCH);
        }
        /// <summary>
        /// Converts internal speed units of scope bits into MPH.
        /// </summary>
        public float SpeedToMph(int speedbits, int mph16)
        {
            // Adding half the divisor rounds to nearest; mph16 of zero yields infinity or NaN
            // rather than an exception.
            return (float)Math.Floor((speedbits * 16 + (double)mph16 / 2) / (float)mph16);
        }
        /// <summary>
        /// Converts from PD300 packet # to seconds.
        /// </summary>
        public float PacketCntToSec(uint cnt)
        {
            // One packet per 6.25 ms, so 160 packets equal 1 second.
            return (float)(cnt * PACKET_INTERVAL_SEC);
        }
        public int PacketSecsToCnt(float sec)
        {
            // The cast truncates toward zero, so partial packets are dropped.
            return (int)(sec / PACKET_INTERVAL_SEC);
        }
    }
}
