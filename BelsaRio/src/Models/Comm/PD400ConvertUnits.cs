using System;
using System.Windows.Forms;

namespace BelsaRio.Models.Comm
{
    /// <summary>
    /// Turns raw sensor counts into feet, mph and seconds. Only the packet interval is used by the
    /// methods, and the other constants are not read in this file.
    /// </summary>
    public class PD400ConvertUnits
    {
        //physical constants
        const int XT2CLK_HZ = (16000000);	//clock rate of XT2 clock (osc frequency)
        const int DECIMATION = (4);		//decimation factor following cin 
        const int NCHANNELS = (2);

        //receiver constants
        const double SENSOR_GAIN = (10);
        const double PREAMP_GAIN = (281);		//V/V
        const double TOTAL_GAIN = (SENSOR_GAIN * PREAMP_GAIN);

        //conversion to engineering units
        const double MPH_PER_HZ = (.013894);	//1000 * 1/(SENSOR_GAIN*PREAMP_GAIN) * (KPH_PER_MPS)/(M_PER_FT)
        const double KPH_PER_HZ = (.022360225536);
        const double FPS_PER_HZ = (.020377857404);
        const double MPS_PER_HZ = (.00621117376);

        //doppler processing
        const int NPOINTS_LOG2 = (6);
        const double NPOINTS = (64);
        const double DOPPLER_NAVG = (1);

        //distance processing
        const double NRAMPS = (2);
        const double FIR_TAPS = (24);
        const double RAMP_DELAY = (12);
        const double ADC_SAMPLE = (4);
        const double ADC_CONVERT = (13);
        const double ADC_DIV = (3);
        /// <summary>
        /// 16 MHz / 3 / 17 gives about 313725 Hz. Divided by 4 and by 2 that is about 39216 Hz, and
        /// over 64 points that is about 612.7 Hz per line.
        /// </summary>
        const double ADC_RATE = (XT2CLK_HZ / ADC_DIV / (ADC_SAMPLE + ADC_CONVERT));
        const double DAQ_RATE = (ADC_RATE / DECIMATION / NRAMPS);
        const double FREQ_RES = (DAQ_RATE / NPOINTS);
        const double RES_ENH = (128);	//increases sample rate of distance measurement
        const double MPH_PER_LINE = ((FPS_PER_HZ) * FREQ_RES * 3600 / 5280);
        const double MPH_PER_BIT = ((MPH_PER_LINE) / (RES_ENH));
        const double BIT_PER_MPH = (1 / (MPH_PER_BIT));

        //packet processing
        const double PACKET_INTERVAL_SEC = (0.00625);

        const double INCH_PER_FEET = (12);
        const double MILS_PER_INCH = (1000);
        /// <summary>
        /// rangebits times the resolution gives mils. For example, 600 * 500 = 300000 mils, which
        /// is 25 ft.
        /// </summary>
        public float RangeToFeet(int rangebits, int res)	//distance calculation
        {
            return (float)((((rangebits) * (res))) / INCH_PER_FEET / MILS_PER_INCH);
        }
        /// <summary>
        /// Adding half of mph16 before the divide rounds to the nearest value. For example, with
        /// 241: (15 * 16 + 120.5) / 241 is about 1.496, which gives 1. mph16 must not be 0.
        /// </summary>
        public float SpeedToMph(int speedbits, int mph16)
        {
            return (float)Math.Floor(((speedbits * 16) + (mph16 / 2.0)) / mph16);
        }
        /// <summary>
        /// Each packet is 6.25 ms, so 160 packets make one second.
        /// </summary>
        public float PacketCntToSec(UInt32 cnt)
        {
            return (float)(cnt * (PACKET_INTERVAL_SEC));
        }
        public int PacketSecsToCnt(float sec)
        {
            // The cast truncates toward zero, so 0.01 s gives 1 packet.
            return (int)(sec / (PACKET_INTERVAL_SEC));
        }
    }
}
