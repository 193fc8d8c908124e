namespace BelsaRio.DAL.Comm
{
    /// <summary>
    /// Converts raw radar counts into feet, mph and seconds. Packets arrive at a fixed 160 per
    /// second.
    /// </summary>
    public static class PD300ConvertUnitsStatic
    {
        const int XT2CLK_HZ = 16000000;
        const int DECIMATION = 4;
        const int NCHANNELS = 2;

        // Gain controls
        const double SENSOR_GAIN = 10.0; // typ. value for K-band sensors
        const double PREAMP_GAIN = 281;
        const double TOTAL_GAIN = SENSOR_GAIN * PREAMP_GAIN;

        const double MPH_PER_HZ = 0.013894;
        const double KPH_PER_HZ = 0.02236022553600;
        const double FPS_PER_HZ = 0.02037785740400;
        const double MPS_PER_HZ = 0.00621117376;


        const int NPOINTS_LOG2 = 6; // FFT size = 2^NPOINTS_LOG2
        const double NPOINTS = 1 << NPOINTS_LOG2;
        const double DOPPLER_NAVG = 1;
        const double NRAMPS = 2; // Ramp up, Ramp down

        const double FIR_TAPS = 24; // FIR Filter Transient response
        const double RAMP_DELAY = FIR_TAPS / 2;
        const double ADC_SAMPLE = 4;
        const double ADC_CONVERT = 13;
        const double ADC_DIV = 3;
        /// <summary>
        /// 16 MHz / (3 × 17) is about 313725 samples per second.
        /// </summary>
        const double ADC_RATE = XT2CLK_HZ / (ADC_DIV * (ADC_SAMPLE + ADC_CONVERT));
        /// <summary>
        /// Decimation and channel interleaving leave about 39216 samples per second per channel.
        /// </summary>
        const double DAQ_RATE = ADC_RATE / DECIMATION / NCHANNELS;

        /// <summary>
        /// With a 64-point FFT each line is about 612.7 Hz wide.
        /// </summary>
        const double FREQ_RES = DAQ_RATE / NPOINTS;

        const double RES_ENH = 128.0; // 2D FFT -> RES_ENH x oversample

        const double MPH_PER_LINE = FREQ_RES * MPH_PER_HZ;

        const double MPH_PER_BIT = MPH_PER_LINE / RES_ENH;
        const double BIT_PER_MPH = 1 / MPH_PER_BIT + 0.5;
        const double PACKET_INTERVAL_SEC = 1 / 160.0; // stat computation period
        const double INCH_PER_FEET = 12;
        const double MILS_PER_INCH = 1000;


        public static float RangeToFeet(int rangebits, int res)
        {
            // rangebits × res gives mils. Dividing by 12000 gives feet. For example, 6000 counts
            // at res 2 is 1 foot.
            return (float)(rangebits * res / INCH_PER_FEET / MILS_PER_INCH);
        }

        public static float SpeedToMph(int speedbits, int mph16)
        {
            // mph16 is counts per 16 mph. Adding half of it before dividing rounds the result to
            // the nearest mph, for example to 4 when speedbits is 4 and mph16 is 16.
            return (float)System.Math.Floor((speedbits * 16 + mph16 / 2.0) / (float)mph16);
        }

        public static float PacketCntToSec(uint cnt)
        {
            return (float)(cnt * PACKET_INTERVAL_SEC);
        }

        public static int PacketSecsToCnt(float sec)
        {
            // This truncates toward zero. For example, 0.01 s is 1.6 packets and becomes 1.
            return (int)(sec / PACKET_INTERVAL_SEC);
        }
    }
}
