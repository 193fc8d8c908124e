using System;

namespace BelsaRio.Models.Comm
{
    /// <summary>
    /// Capability bits and RTMS option flags for speed-lane units.
    /// </summary>
    public class RadarSpeedLaneConst
    {
        public const int CAPS_DVR = 0x00002000;   /* supports DVR operations */
        public const int CAPS_ZEROSETBACK = 0x00008000;
        public const int CAPS_LOGIN = 0x00020000;   /* supports login function */
        public const int CAPS_LOGIN_REQ = 0x00040000;   /* login is required when set */
        public const int CAPS_AVG_MV = 0x00080000;   /* avg speed moving window */
        public const int CAPS_CELLMODEM = 0x00100000;   /* celular modem installed */
        public const int CAPS_SERVER = 0x00200000;   /* server capabilities enabled (brand X only) */
        public const int CAPS_SERVER_LIC = 0x00400000;   /* server license activated (brand X only) */
        public const int CAPS_CALL_IVL = 0x00800000;   /* allows user to configure server call home time interval */
        /// <summary>
        /// This value has one fewer digit than its neighbours; it equals 0x02000000.
        /// </summary>
        public const int CAPS_RTMS = 0x2000000;
        public const int CAPS_DATASCALE = 0x04000000;/* PDLITE traffic management output data scaling */
        public const int CAPS_CUST_ID = 0x08000000;   /* customer settable id */
        public const int CAPS_CIRC_60 = 0x10000000;   /* >60mhz suppression */

        /// <summary>
        /// Bit 0 turns RTMS on; when it is clear, the other options have no effect.
        /// </summary>
        public const Int16 RTMS_ENABLE = 1;   /* enable rtms, clear to disable */
        /// <summary>
        /// Class 2 is the zero value, so it can only be detected as the absence of the class 4 and
        /// class 6 bits within RTMS_CLASS_MASK.
        /// </summary>
        public const Int16 RTMS_CLASS_2 = 0x0000;   /* class 2 vehicles */
        public const Int16 RTMS_CLASS_4 = 0x0002;   /* class 4 vehicles */
        public const Int16 RTMS_CLASS_6 = 0x0004;   /* class 6 vehicles */
        public const Int16 RTMS_CLASS_MASK = (RTMS_CLASS_2 | RTMS_CLASS_4 | RTMS_CLASS_6);
        public const Int16 RTMS_SEND_GAP = 0x0008;   /* send reagions when car found */
        public const Int16 RTMS_SEND_HDWY = 0x0010;  /* send headway on cars after first */
        public const Int16 RTMS_SEND_SPD85 = 0x0020;  /* send 85th percentile every interval */
        public const Int16 RTMS_DEBUG = 0x0040;  /* debug (brand X only) */
        public const Int16 RTMS_SEND_TIMESTAMP = 0x0080;  /* send cellular link timestamp (brand X only) */

    }
}
