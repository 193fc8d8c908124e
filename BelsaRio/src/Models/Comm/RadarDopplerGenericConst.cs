/*
 * Capability bit flags, one bit each; the bits from CAP_MULTIPAGE through CAP_BIDIR_FILTER carry
 * the same names and values as in RadarDC300Const.
 */
namespace BelsaRio.Models.Comm
{
    public class RadarDopplerGenericConst
    {
        /* capabilities */
        public const int CAP_MULTIPAGE = 0x00000001;
        public const int CAP_EXUNITS = 0x00000002;
        public const int CAP_V12TEMP = 0x00000004;
        public const int CAP_BIST = 0x00000008;
        public const int CAP_HRHIST = 0x00000010;
        public const int CAP_FORK = 0x00000020;
        public const int CAP_BL_UP = 0x00000040;
        public const int CAP_SLOWFLT = 0x00000080;
        public const int CAP_EVENTLOG = 0x00000100;

        public const int CAP_NOCOUNTUP = 0x00000200;
        public const int CAP_SETBOOTPAR = 0x00000400;
        public const int CAP_RAINFLT = 0x00000800;
        public const int CAP_HIRES_STATS = 0x00001000;
        public const int CAP_SPLIT_TRIG = 0x00002000;
        public const int CAP_BIDIR_FILTER = 0x00004000;
        /// <summary>
        /// This set skips 0x00008000, which RadarDC300Const names CAP_PROG_TRIG.
        /// </summary>
        public const int CAP_SPLIT_STRB = 0x00010000;
        public const int CAP_TGINFOSTREAM = 0x00020000;
        public const int CAP_RS_BLINK_DIS = 0x00400000;  /* disable light blink on tx */

    }
}
