/*
 * Two sets of bit flags: capability bits (CAP_, CAPPD_ and CAPS_ names) and installed-option bits
 * (op_ names). The option bits reuse bit positions the capability bits also use; for example,
 * 0x0004 is both CAP_HANGTIME and op_COMPASS_INSTALLED. Each set is therefore only meaningful
 * against its own flag word.
 */
namespace BelsaRio.Models.Comm
{
    public class RadarPD300Const
    {
        /* capabilities */
        public const int CAP_MULTIPAGE_READ = 0x00000001;
        public const int CAP_HANGTIME = 0x00000004;
        public const int CAP_MASK_SYNC = 0x00000008;
        public const int CAP_COUNTS_LOG = 0x00000010;
        public const int CAPPD_BL_UP = 0x00000100;
        public const int CAPS_ASCII_OUT = 0x00000200;
        public const int CAPS_FGAUGE = 0x00000400;
        public const int CAPS_DET_OUT = 0x00000800;
        public const int CAPS_CAMERA = 0x00001000;
        public const int CAPS_DVR = 0x00002000;
        public const int CAPS_CLUTADJEX = 0x00004000;
        public const int CAPS_ZEROSETBACK = 0x00008000;
        public const int CAPPD_DIS_ERASE = 0x00040000;

        /* installed options */
        public const int op_RTC_INSTALLED = 0x0001;
        public const int op_GG_INSTALLED = 0x0002;
        public const int op_COMPASS_INSTALLED = 0x0004;
        public const int op_GPS_INSTALLED = 0x0008;
        public const int op_BT_INSTALLED = 0x0010;
        public const int op_USBRS232_INSTALLED = 0x0020;
        public const int op_USBCHARGER_INSTALLED = 0x0040;
        public const int op_SOLCHARGER_INSTALLED = 0x0080;
        public const int op_SW3V3_INSTALLED = 0x0100;
        public const int op_BEEPER_INSTALLED = 0x0200;
    }
}
