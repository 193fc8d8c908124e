/*
 * Capability bit flags, one bit per constant, tested by AND-ing a capability word with them. For
 * example, a word of 0x00000009 has CAP_MULTIPAGE and CAP_BIST set. Most values match
 * RadarDopplerGenericConst.
 */
namespace BelsaRio.Models.Comm
{
    public class RadarDC300Const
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
        public const int CAP_PROG_TRIG = 0x00008000;
        /// <summary>
        /// Bit 0x00010000 has no name in this set; RadarDopplerGenericConst uses it for
        /// CAP_SPLIT_STRB.
        /// </summary>
        public const int CAP_TGINFOSTREAM = 0x00020000;
        public const int CAP_PKSTREAM = 0x00040000;
        public const int CAP_DISP_TRIG = 0x00080000;
        public const int CAP_AUX_PRT = 0x00100000;
        public const int CAP_DISP_EVENT = 0x01000000;
        public const int CAP_CELLMDM = 0x20000000;
    }
}
