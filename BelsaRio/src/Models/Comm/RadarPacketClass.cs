/*
 * Frames, sends and parses packets over a byte link to a radar. Outgoing messages go through
 * pcktSend, which escapes the payload and CRC between a start marker and a trailing marker in
 * txbuf and hands each finished frame to the overridable _write. Raw received bytes are pushed
 * into GotRxData, which runs them through a ProtoStateMachine. Bytes outside packets come back as
 * out-of-band data, and each CRC-checked packet is either queued for a waiting sendAndReceive call
 * whose expected ids include its first byte, or passed to OnStreamingPacket. sendAndReceive sends
 * and then polls that queue under sendandrxlock, with retries and growing timeouts; FlushPackets
 * holds the same lock while it swallows packets for a set time.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;
using System.Runtime.Remoting.Messaging;
using System.Collections;


namespace BelsaRio.Models.Comm
{
    /// <summary>
    /// Receives one packet a byte at a time: feed bytes through StateMachine until IsRxComplete
    /// turns true, then read the id and the payload with the CRC removed. A frame is 0xf3, then the
    /// payload with 0xf3, 0xfa and 0xfc escaped as 0xfa followed by 3, 10 or 12, then two CRC bytes
    /// low first, then 0xfc. The three error counters only ever grow and belong to this instance.
    /// </summary>
    public class ProtoStateMachine
    {
        /// <summary>
        /// Counts bytes seen while idle that did not start a packet; each such byte is also handed
        /// back as an out-of-band byte.
        /// </summary>
        int nForeignByte = 0;
        int nMalformedPckt = 0;
        int nBadCrc = 0;
        private enum rstate { S_BEGIN, S_MARKB, S_MSG, S_ESC };
        rstate state = rstate.S_BEGIN;
        /// <summary>
        /// Holds the unescaped payload plus the two CRC bytes; a packet that reaches 32768 bytes is
        /// dropped as malformed.
        /// </summary>
        byte[] msg = new byte[32768];
        int byteCount = 0;
        Core.crc16 crc = new Core.crc16(0);
        /// <summary>
        /// Set by the owner when this instance completes a packet; the parser itself never reads
        /// it.
        /// </summary>
        public double dtPcktRxDoneMs = 0;

        public ProtoStateMachine()
        {
        }

        /// <summary>
        /// The first payload byte is the message id, which DispatchPacket matches against the ids a
        /// sendAndReceive call is waiting for.
        /// </summary>
        public byte GetPacketId
        {
            get
            {
                return msg[0];
            }
        }
        private bool pcktAvailable = false;

        public bool IsRxComplete
        {
            get
            {
                return pcktAvailable;
            }
        }

        /// <summary>
        /// Sum of all three error kinds seen by this instance; for example, 2 foreign bytes and 1
        /// bad CRC give 3.
        /// </summary>
        public int PacketErrCnt
        {
            get
            {
                return nForeignByte + nMalformedPckt + nBadCrc;
            }
        }

        /// <summary>
        /// Copies min(len, payload length) bytes, starting at msg[srcDataOffset], into buf and
        /// returns that count. For example, len 100 with a 40-byte payload copies 40. Returns 0
        /// while no packet is complete.
        /// </summary>
        public int GetRxData(ref byte[] buf, int len, int srcDataOffset)
        {
            int rxbytes;

            if (pcktAvailable == false) return 0;     /* no packet available */
            if (len < byteCount) rxbytes = len;
            else rxbytes = byteCount;
            Array.Copy(msg, srcDataOffset, buf, 0, rxbytes);
            return rxbytes;
        }
        public int GetRxData(ref byte[] buf, int len)
        {
            return GetRxData(ref buf, len, 0);
        }

        public int GetRxBytes
        {
            get
            {
                return byteCount;
            }
        }

        /// <summary>
        /// Advances the parser by one byte and returns true only when c arrived outside a packet,
        /// in which case c is written to oob. pcktAvailable is cleared by the next byte handled in
        /// S_BEGIN, so callers must check IsRxComplete after each byte.
        /// </summary>
        public bool StateMachine(byte c, ref byte oob)
        {  /* this is the lowest level packet parser routine */
            bool oobavailable = false;

            switch (state)
            {
                case rstate.S_BEGIN:
                    // Every byte seen while idle resets the payload, the CRC and the completion
                    // flag, including the first byte after a completed packet.
                    byteCount = 0;
                    crc.init(0);
                    pcktAvailable = false;
                    if (c == 0xf3)
                    {
                        state = rstate.S_MARKB;
                    }
                    else
                    {  /* no packet, do oob */
                        oob = c;
                        oobavailable = true;
                        ++nForeignByte;
                    }
                    break;
                case rstate.S_MARKB:
                    // An escape is accepted as the first payload byte, so a payload that begins
                    // with an escaped framing byte still parses.
                    if (c == 0xfa)
                        state = rstate.S_ESC;
                    else if (c == 0xf3)
                    {/* possibly missed trailing marker, stay in this state */
                        nMalformedPckt++;
                        state = rstate.S_MARKB;
                    }
                    else if (c == 0xfc)
                    {/* likely trailing marker after copious nulls, don't stay in state MARKB; generates  runt, bad crc
						 * that exacts a heavy toll on overall comm efficiency */
                        nMalformedPckt++;
                        state = rstate.S_BEGIN;
                    }
                    else
                    {
                        state = rstate.S_MSG;
                        msg[byteCount++] = c;
                    }
                    break;
                case rstate.S_ESC:
                    // Reverses the escaping done by sendPaddedByte: 3 becomes 0xf3, 12 becomes
                    // 0xfc and 10 becomes 0xfa.
                    if (c == 3)
                    {
                        msg[byteCount++] = 0xf3;
                        state = rstate.S_MSG;
                    }
                    else if (c == 12)
                    {
                        msg[byteCount++] = 0xfc;
                        state = rstate.S_MSG;
                    }
                    else if (c == 10)
                    {
                        msg[byteCount++] = 0xfa;
                        state = rstate.S_MSG;
                    }
                    else
                    {   /* malformed packet, could be just glitched bytes */
                        nMalformedPckt++;
                        state = rstate.S_BEGIN;
                    }
                    break;
                case rstate.S_MSG:
                    // An unescaped start marker inside a payload drops the partial packet; the
                    // 0xf3 itself is consumed and does not begin a new packet.
                    if (c == 0xf3)
                    { /* possible marker for new packet, is treated as error for now */
                        nMalformedPckt++;
                        state = rstate.S_BEGIN;
                    }
                    else if (c == 0xfa)
                    { /* escape byte */
                        state = rstate.S_ESC;
                    }
                    else if (c == 0xfc)
                    { /* Trailing marker */
                        ushort crclittleendian, crccalc;
                        // At least three bytes are needed: one payload byte plus the two CRC
                        // bytes.
                        if (byteCount > 2)
                        {
                            // The CRC travels low byte first; for example, trailing bytes 0x34
                            // then 0x12 give 0x1234. It is compared with a CRC computed over the
                            // bytes before it.
                            crclittleendian = (ushort)(msg[byteCount - 2] | (msg[byteCount - 1] << 8));
                            crccalc = crc.docrc16(msg, byteCount - 2);
                            if (crclittleendian == crccalc)
                            {
                                state = rstate.S_BEGIN;
                                // Dropping the two CRC bytes makes GetRxBytes and GetRxData report
                                // only the payload.
                                byteCount = byteCount - 2;   /* subtract off crc bytes */
                                pcktAvailable = true;
                            }
                            else
                            {
                                nBadCrc++;
                                state = rstate.S_BEGIN;
                            }
                        }
                        else
                        {
                            nMalformedPckt++;
                            state = rstate.S_BEGIN;
                        }
                    }
                    else
                    {  /* regular char */
                        msg[byteCount++] = c;
                    }
                    break;
                default:
                    state = rstate.S_BEGIN;
                    break;
            }

            // Guards the fixed buffer; the next byte then passes through S_BEGIN, which clears the
            // oversized partial packet.
            if (byteCount >= msg.Length)
            {
                nMalformedPckt++;
                state = rstate.S_BEGIN;
            }

            return oobavailable;	/* outputs may or may not be set */
        }
    }
    /// <summary>
    /// Link base whose transport comes from a derived class: it overrides _write and feeds received
    /// bytes to GotRxData. It can also react to retries and to unawaited packets through
    /// OnCommRetry and OnStreamingPacket.
    /// </summary>
    public class RadarPacketClass
    {
        /* message topcodes */
        public static byte MSG_GRAPH_PLOT = 7;
        /// <summary>
        /// Message ids go in the first payload byte of a packet. The static ones, unlike the const
        /// ones, cannot be used as switch case labels and can be reassigned at run time.
        /// </summary>
        public const byte MSG_STATUS = (byte)19;
        public static byte MSG_TIME_SET = (byte)13;
        public static byte MSG_FSPAGE = (byte)16;
        public static byte MSG_FSPAGE_GET = (byte)17;
        public static byte MSG_ERASE_FLASH = 18;
        public static byte MSG_SET_VARBYNAME = (byte)23;
        public static byte MSG_GET_VARBYNAME = (byte)24;
        public static byte MSG_VAR = (byte)25;
        public const byte MSG_TGSTREAM = (byte)47;
        public const byte MSG_PKSTREAM_UP = (byte)53;
        public const byte MSG_PKSTREAM_DN = (byte)54;
        public static byte MSG_BIST = (byte)28;
        public static byte MSG_HIST_GET = (byte)29;
        public static byte MSG_HIST = (byte)30;
        public static byte MSG_DEFAULTS = (byte)31;
        public static byte MSG_GET_VARBYINDEX = (byte)32;
        public static byte MSG_PORT = (byte)33;
        public static byte MSG_PORT_GET = (byte)34;
        public static byte MSG_FSPAGES_GET = (byte)35;
        public static byte MSG_FSPAGES = (byte)36;
        public static byte MSG_BIST_STATUS = (byte)37;
        public static byte MSG_MISCIO_GET = (byte)38;
        public static byte MSG_MISCIO = (byte)39;
        public static byte MSG_SEG_SET = (byte)41;
        public static byte MSG_VIN_GET = (byte)42;
        public static byte MSG_VIN = (byte)43;
        public static byte MSG_TEMP_GET = (byte)44;
        public static byte MSG_TEMP = (byte)45;
        public static byte MSG_TEMP_CAL = (byte)46;
        public const byte MSG_LNSTREAM = (byte)56;
        public const byte MSG_PD300_BGC = (byte)57;      /* binary amplitude file clutmap */
        public static byte MSG_SPAVG_GET = (byte)49;
        public static byte MSG_SPAVG = (byte)50;
        public static byte MSG_RESET = 51;
        public static byte MSG_VCO_SET = 52;
        public static byte MSG_PD300_SETCALTABLE = 55;      /* binary cal table */
        public static byte MSG_PAGE_DATA = 58;
        public static byte MSG_PAGE_PGM = 59;
        public static byte MSG_FREQ_SET = 60;
        public static byte MSG_BOOTPAR = 66;
        public static byte MSG_EXEC = 67;
        public static byte MSG_VARS = 68;							/* get multiple vars (by byte index) vars */
        public static byte EXEC_CAL = 0x00;
        public static byte EXEC_TGSTREAMRST = 0x01;			/* reset/flush tg stream */
        public static byte EXEC_LOGSNAP = 0x02;				/* log snapshot file */
        public static byte EXEC_RECPEAK_START = 0x03;				/* start recording peak frequency history */
        public static byte EXEC_RECPEAK_STOP = 0x04;			/* stop recording peak frequency history */
        public static byte MSG_GET_VARSBYNAME = 69;		/* get multiple vars by name */
        public const byte MSG_PKSTREAM_IN = 70;
        public const byte MSG_PKSTREAM_OUT = 71;
        public const byte MSG_BT_CFG = 72;
        public const byte MSG_BT = 73;
        public const byte MSG_TGINFOSTREAM = 74;
        public const byte MSG_TGSTREAM_PAIR = 75;
        public const byte MSG_TGSTREAM_SUMM = 76;
        public const byte MSG_UPGRADE_PKGS = 77;		/* upgrade packages */
        public const byte UPGRADE_PKGS_BEGIN = 0;
        public const byte UPGRADE_PKGS_RESUME = 1;
        public const byte MSG_UPGRADE_PKGS_STATUS = 78;
        public const byte UPGRADE_PKGS_STATUS_COMPLETE = 0;
        public const byte UPGRADE_PKGS_STATUS_SIZE = 1;
        public const byte UPGRADE_PKGS_STATUS_DISCONN = 2;
        public const byte UPGRADE_PKGS_STATUS_ERR = 3;
        public const byte UPGRADE_PKGS_STATUS_PROGRESS = 4;
        public const byte MSG_FILETRANS_BLK = 79;
        public const int FILETRANS_BLK_SZ = 1300;
        public const byte MSG_FILETRANS_STS = 80;
        public const int FILETRANS_STS_BEGIN = 0;
        public const int FILETRANS_STS_COMPLETE = 1;
        public const int FILETRANS_STS_RETRANS = 2;
        public const int FILETRANS_ACK = 3;
        public const int FILETRANS_STS = 4;
        public const byte MSG_FILETRANS_REQ = 81;
        public const int FILETRANS_REQ_FN_BYTES = 64;
        public const int MSG_RESYNC_REQ = 82;
        public const int MSG_HVISOR_READY = 83;
        public const int MSG_APP_PARAMS = 84;
        public const int MSG_ASCII = 85;
        public const byte MSG_CAMERA_CTL = 86;
        public const int CAMERA_CTL_START = 0;
        public const int CAMERA_CTL_SNAPSHOT = 1;
        public const int CAMERA_CTL_STOP = 2;
        public const int CAMERA_CTL_RECORD = 3;  /* second one starts */
        public const int CAMERA_CTL_STOP_RECORD = 4;
        public const int CAMERA_CTL_GET_RECORD_STATUS = 5;
        public const int CAMERA_CTL_RECORD_STATUS = 6;
        public const int CAMERA_CTL_START_RING = 7;
        public const byte MSG_FILECHUNK = 87;
        public const byte MSG_QUERY = 91;
        public const byte QUERY_REQ = 1;
        public const byte QUERY_REQ_INDEX = 2;		/* requested index (decimal ascii, e.g. "30\0") */
        public const byte QUERY_REQ_STEP = 3;		/* steps in lane files to gen in mtarget ring, e.g. "3\0" => 90mph */
        public const byte QUERY_RESP = 4;			/* records already existing in lanefiles, converted as per desired format */
        public const byte QUERY_STATUS = 5;
        public const byte QUERY_STATUS_OK = 0;
        public const byte QUERY_STATUS_BUSY = 1;
        public const byte QUERY_STATUS_ERR = 2;
        public const byte MSG_DEBUG_FILE = 93;						/* send debug file info */
        public const int DEBUG_FILE_START = 0;
        public const int DEBUG_FILE_MCORE = 1;
        public const int DEBUG_FILE_MSYSLOG = 2;
        public const int DEBUG_FILE_MDATABASE = 4;
        public const int DEBUG_FILE_MPHOTO = 8;
        public const int DEBUG_FILE_MTARGET = 16;
        public const int DEBUG_FILE_MPEAK = 32;
        public const int DEBUG_FILE_COUNT = 1;							/* one */
        public const int DEBUG_FILE_NAME = 2;
        public const int DEBUG_FILE_NEXT = 3;
        public const byte MSG_LOGIN = (byte)95;
        /// <summary>
        /// Id 255 is also MSG_SYSTEMCTL6. Under the layout noted there, bytes 5 and 6 of such a
        /// packet hold the inner message id and subcode, which _sendAndReceive prints on a retry.
        /// </summary>
        public const byte MSG_MESSAGED_ID = (byte)(255);
        /* requests named by the higher layers, on the ids above */
        public const byte MSG_INFO = 14;                    /* reply: MSG_INFO, "KEY=VALUE\n..." and a NUL */
        /// <summary>
        /// Each alias below equals an id or subcode defined above; for example, MSG_SQL_CMD is
        /// MSG_QUERY (91) and SYSTEMCTL_GET_FILE_NAME is DEBUG_FILE_NAME (2).
        /// </summary>
        public const byte MSG_BLUETOOTH_PROGRAM = MSG_BT_CFG;
        public const byte MSG_BLUETOOTH_RESPONSE = MSG_BT;
        public const byte MSG_SQL_CMD = MSG_QUERY;
        public const byte MSG_LOGIN_CMD = MSG_LOGIN;
        public const byte MSG_SYSTEMCTL = MSG_CAMERA_CTL;
        public const byte MSG_SYSTEMCTL6 = MSG_MESSAGED_ID;   /* then a 4-byte app id, the message id and its subcode */
        public const int CAMERACTL_ON = CAMERA_CTL_START;
        public const int CAMERACTL_SNAP = CAMERA_CTL_SNAPSHOT;
        public const int CAMERACTL_OFF = CAMERA_CTL_STOP;
        public const int CAMERACTL_VIDEO_RECORD_ON = CAMERA_CTL_RECORD;
        public const int CAMERACTL_REC_START = CAMERA_CTL_RECORD;
        public const int CAMERACTL_REC_STOP = CAMERA_CTL_STOP_RECORD;
        public const int CAMERACTL_REC_STATUS = CAMERA_CTL_GET_RECORD_STATUS;
        public const int SYSTEMCTL_PREPARE_DOWNLOADS = DEBUG_FILE_START;
        public const int SYSTEMCTL_GET_FILE_NAME = DEBUG_FILE_NAME;
        public const int SYSTEMCTL_NEXT_FILE = DEBUG_FILE_NEXT;
        public const int CAMERA_SNAP_OP_TIME_MS = 3000;
        public const int CAMERA_VIDEO_OPEN_OP_TIME_MS = 5000;
        public const int CAMERA_RECORD_FILENAME_MAX_LEN = 80;
        public const int CAMERA_RECORD_RESOLUTION_MAX_LEN = 10;
        public const int CAMERA_RECORD_FRAMERATE_MAX_LEN = 4;
        public const int CAMERA_RECORD_MOUNT_PATH_MAX_LEN = 64;
        /// <summary>
        /// 181 + CAMERA_RECORD_MOUNT_PATH_MAX_LEN (64) = 245 bytes.
        /// </summary>
        public const int SPI_AND_VIDEO_RECORD_MSG_SIZE = 181 + CAMERA_RECORD_MOUNT_PATH_MAX_LEN;
        /// <summary>
        /// A 4096-byte message escaped in full is 8192 bytes plus markers and CRC, which txbuf's
        /// 10000 bytes must hold.
        /// </summary>
        public const int MSG_SIZE_LIMIT = 4096;
        public const RadarCommReqResult STATUS_OK = RadarCommReqResult.OK;
        /// <summary>
        /// App ids are this base plus an index; for example, APP_SYSTEMCTL is 0x00030000 + 12 =
        /// 0x0003000C.
        /// </summary>
        public const int MSGID_APP = (0x00030000);
        public const int APP_HVISOR = (MSGID_APP + 1);
        public const int APP_VRADAR0 = (MSGID_APP + 2);
        public const int APP_VRADAR1 = (MSGID_APP + 3);
        public const int APP_VRADAR_MASTER = (MSGID_APP + 4);
        public const int APP_VRADAR_SLAVE = (MSGID_APP + 5);
        public const int APP_COMMDS = (MSGID_APP + 6);
        public const int APP_DATALOG = (MSGID_APP + 7);
        public const int APP_IO = (MSGID_APP + 8);
        public const int APP_PACKAGE = (MSGID_APP + 9);
        public const int APP_FILE_SERV = (MSGID_APP + 10);
        public const int APP_FILE_SLAVE = (MSGID_APP + 11);
        public const int APP_SYSTEMCTL = (MSGID_APP + 12);

        /* out of band special word to switch to known port params */
        public static byte OOB_ESC_BYTE0 = (byte)0x2b;
        public static byte OOB_ESC_BYTE1 = (byte)0x2b;
        public static byte OOB_ESC_BYTE2 = (byte)0x2b;
        public static byte OOB_ESC_BYTE3 = (byte)0x7e;
        public static byte OOB_ESC_BYTE4 = (byte)0x3a;
        public static byte OOB_CMD_SET_UART_KNOWN = 0x55;
        public static byte OOB_CMD_RADAR_RESET = (byte)0x52;  /* note this in a packet means reset the app, not uController */
        public static byte MSG_BL_ACQUIRE1 = (byte)0x80;
        public static byte MSG_BL_RELEASE = (byte)0x81;
        public static byte MSG_BL_STATUS = (byte)0x82;
        public static byte MSG_BL_PAGE_READ = (byte)0x83;
        public static byte MSG_BL_PAGE_WRITE = (byte)0x84;
        public static byte MSG_BL_ACQUIRE2 = (byte)0x85;

        /* environment var message subcodes */
        public static byte ENV_CFG = 0;
        public static byte ENV_TIME = 1;
        public static byte ENV_VOLATILE = 2;
        public static byte ENV_EXTENDED = 3;

        /// <summary>
        /// Base timeouts in ms; GetGeneralMsgTimeoutMs scales GENERAL_MSG_TIMEOUT_MS up for slow
        /// baud rates.
        /// </summary>
        public static int PING_TIMEOUT_MS = 500;
        public static int GENERAL_MSG_TIMEOUT_MS = 1000;
        public static int ERASE_MSG_TIMEOUT_MS = 20000;
        /// <summary>
        /// Holds replies whose id a pending exchange waits for. DispatchPacket fills it on the
        /// receiving side and _sendAndReceive drains it; both lock the queue itself while doing so.
        /// </summary>
        private Queue queueSendRecvPktReply = new Queue(10);
        /// <summary>
        /// Milliseconds the last successful attempt waited for its reply; it stays 10000 until an
        /// exchange succeeds.
        /// </summary>
        int pingTimeMs = 10000;
        public int PingTimeMs { get { return pingTimeMs; } }

        /// <summary>
        /// Per-attempt wait used by the sendAndReceive overloads that take no timeout.
        /// </summary>
        private int _sendreceivetimeoutMS = 1000;
        protected int sendreceivetimeoutMS { get { return _sendreceivetimeoutMS; } set { _sendreceivetimeoutMS = value; } }

        /// <summary>
        /// The live parser fed by GotRxData. It is replaced after each dispatched packet, because
        /// the finished instance, together with its buffer, is handed to the reply queue or the
        /// streaming handler.
        /// </summary>
        ProtoStateMachine protoStateMc = new ProtoStateMachine();
        protected int nMaxTxBytesInOnePckt;
        public int DiagMaxTxPcktBytes { get { return nMaxTxBytesInOnePckt; } }

        /// <summary>
        /// While true, GotRxData does not dispatch completed packets. _numPacketsFlushed counts
        /// every completed packet either way, and FlushPackets compares it before and after its
        /// wait.
        /// </summary>
        private bool _flushAllPackets = false;   /* ignores normal dispatch function */
        private int _numPacketsFlushed = 0;

        /// <summary>
        /// True when the live parser holds any payload bytes. byteCount is reset only by the next
        /// byte seen while idle, so after a dropped packet this stays true until that byte arrives.
        /// </summary>
        public bool isCurrentlyRecvPacket
        {
            get
            {
                if (protoStateMc.GetRxBytes == 0) return false;
                return true;
            }
        }

        /// <summary>
        /// For example, 2400 baud gives 3000 ms, 4800 gives 2000 ms, and 9600 or more gives 1000
        /// ms.
        /// </summary>
        public static int GetGeneralMsgTimeoutMs(int baudrate)
        {
            if (baudrate <= 2400) return GENERAL_MSG_TIMEOUT_MS * 3;
            if (baudrate < 9600) return GENERAL_MSG_TIMEOUT_MS * 2;
            return GENERAL_MSG_TIMEOUT_MS;
        }

        /// <summary>
        /// Called before each attempt after the first one of an exchange; the base version does
        /// nothing.
        /// </summary>
        protected virtual void OnCommRetry()
        {
        }

        /// <summary>
        /// Receives each completed packet that no exchange is waiting for, with a running count
        /// starting at 0; GotRxData no longer feeds the parser passed in.
        /// </summary>
        protected virtual void OnStreamingPacket(ProtoStateMachine pckt, int cnt)
        {
        }

        /// <summary>
        /// Transport output. The base version discards the bytes, so nothing is sent unless a
        /// derived class overrides it.
        /// </summary>
        protected virtual void _write(byte[] buf, int cnt)
        {
        }

        public int DiagNumSendRcv
        {
            get
            {
                return numsendrecv;
            }
        }

        public int DiagNumMalformedPckt
        {
            get
            {
                return nMalformedPckt;
            }
        }

        public int DiagNumForeignByte
        {
            get
            {
                return nForeignByte;
            }
        }

        public int DiagNumBadCRC
        {
            get
            {
                return nBadCrc;
            }
        }
        public int DiagNumRetriesNoData
        {
            get
            {
                return numretriesnodata;
            }
        }

        public int DiagNumRetriesBadData
        {
            get
            {
                return numretriesbaddata;
            }
        }

        /// <summary>
        /// Write-only: assigning any value, true or false, zeroes all the diagnostic counters and
        /// nMaxTxBytesInOnePckt.
        /// </summary>
        public bool DiagsResetToZero
        {
            set
            {
                numsendrecv = 0;
                nMalformedPckt = 0;
                nForeignByte = 0;
                nBadCrc = 0;
                numretriesnodata = 0;
                numretriesbaddata = 0;
                nMaxTxBytesInOnePckt = 0;
            }
        }

        /// <summary>
        /// This class only reads TotalBytesTxfer, using it to tell a failed attempt that saw
        /// traffic from one that saw none.
        /// </summary>
        protected int numsendrecv = 0, numretriesbaddata = 0, numretriesnodata = 0;
        protected int TotalBytesTxfer = 0;
        /// <summary>
        /// Setting this ends the waits in FlushPackets and _sendAndReceive at their next 10 ms
        /// poll.
        /// </summary>
        protected bool _endnow = false;
        private int nForeignByte = 0, nMalformedPckt = 0, nBadCrc = 0;
        /// <summary>
        /// When set, its elapsed time in ms is stamped on each completed packet's dtPcktRxDoneMs.
        /// </summary>
        public Stopwatch packetRxStopwatch;

        protected object msgbuflock = new object();
        /// <summary>
        /// Held for the whole of each exchange and each flush, so only one of them runs at a time
        /// and they can share sendrcvStopWatch.
        /// </summary>
        protected object sendandrxlock = new object();

        protected Stopwatch sendrcvStopWatch = new Stopwatch();

        /// <summary>
        /// Collects one outgoing frame; outByte hands the frame to _write when it writes an unheld
        /// 0xfc.
        /// </summary>
        byte[] txbuf = new byte[10000];  /* max in one packet == 4k message * 2 fot esc worst case (KEEP WELL ABOVE 4k)*/
        int txcount = 0;

        private void outByte(byte c)
        {
            outByte(c, false);
        }
        /// <summary>
        /// In frames built by pcktSend, payload and CRC bytes equal to 0xfc are escaped. The unheld
        /// 0xfc that triggers _write is therefore the trailing marker, and the frame goes out in
        /// one call together with any bytes held before it. If txcount reaches the buffer size, the
        /// buffered bytes are discarded by restarting at 0.
        /// </summary>
        private void outByte(byte c, bool holdtx)
        {
            txbuf[txcount++] = c;
            if ((c == 252) && (holdtx==false))
            {
                _write(txbuf, txcount);
                txcount = 0;
            }
            if (txcount >= txbuf.Length) txcount = 0;
        }

        /// <summary>
        /// Queues the escape sequence, the radar id and cnt copies of a short packet (start marker,
        /// acq_cmd, the listed checksum bytes, trailing marker), all held in txbuf. Nothing is
        /// written until the next frame's trailing marker, so these bytes go out in that frame's
        /// _write call. With cnt 0, only the escape sequence and id are queued.
        /// </summary>
        protected void PrefillOOBCmdWithTrailingSpecifiedBL_ACQPkt(byte ch, byte acq_cmd, int cnt)
        {
            outByte((byte)OOB_ESC_BYTE0);
            outByte((byte)OOB_ESC_BYTE1);       /* escape into bootloader */
            outByte((byte)OOB_ESC_BYTE2);
            outByte((byte)OOB_ESC_BYTE3);
            outByte((byte)OOB_ESC_BYTE4);
            outByte(ch);                           /* radar id */

            for (int k = 0; k < cnt; ++k)
            {
                outByte((byte)0xf3);                    /* singular packet marker */
                outByte(acq_cmd);		              /* type=BL_ACQUIRE */
                outByte((byte)0x2d);                           /* hardwired checksum */
                outByte((byte)0xc1);
                outByte(0xfc, true);                   /* held, goes out with the next packet */ 
            }
        }

        /// <summary>
        /// Writes the escape sequence and radar id straight to _write, bypassing txbuf, so any
        /// bytes held there are not sent with it.
        /// </summary>
        protected void SendOOBCmd(byte ch)
        {
            byte[] oobcmd = new byte[10];
            oobcmd[0] = (byte)OOB_ESC_BYTE0;
            oobcmd[1] = (byte)OOB_ESC_BYTE1;
            oobcmd[2] = (byte)OOB_ESC_BYTE2;
            oobcmd[3] = (byte)OOB_ESC_BYTE3;
            oobcmd[4] = (byte)OOB_ESC_BYTE4;
            oobcmd[5] = ch;         /* radar id */
            _write(oobcmd, 6);
        }



        /// <summary>
        /// Ids the pending exchange waits for. While this is null, every completed packet is
        /// streamed.
        /// </summary>
        byte[] sendAndRecvPacketLookForId = null;
        ProtoStateMachine sendAndRecvPacket = null;

        /// <summary>
        /// Escapes the three framing bytes as 0xfa plus a code the parser maps back; for example,
        /// 0xf3 becomes 0xfa 0x03. Any other byte goes out unchanged.
        /// </summary>
        private void sendPaddedByte(byte c)
        {
            switch (c)
            {
                case 0xf3:
                    outByte(0xfa);
                    outByte(0x03);
                    break;
                case 0xfa:
                    outByte(0xfa);
                    outByte(0x0a);
                    break;
                case 0xfc:
                    outByte(0xfa);
                    outByte(0x0c);
                    break;
                default:
                    outByte(c);
                    break;
            }
        }



        /// <summary>
        /// Frames and queues one message: start marker, escaped payload, escaped CRC (low byte,
        /// then high), trailing marker. For example, the payload 0x13, 0xf3 goes out as f3 13 fa
        /// 03, then the two CRC bytes, then fc. Always returns 0.
        /// </summary>
        public short pcktSend(byte[] txbuf, int len)
        {
            ushort crcx;
            outByte(0xf3);
            crcx = sendBlock(txbuf, len);
            sendPaddedByte((byte)crcx);	/* trailing crc */
            sendPaddedByte((byte)(crcx >> 8));
            outByte(0xfc);
            return 0;
        }

        /// <summary>
        /// Sends each byte escaped but computes the CRC over the unescaped bytes, which matches the
        /// receiver's check over its unescaped payload.
        /// </summary>
        ushort sendBlock(byte[] txbuf, int bytes)
        {
            int i;
            ushort x;

            BelsaRio.Core.crc16 runningcrc = new BelsaRio.Core.crc16(0);
            for (i = 0; i < bytes; ++i)
            { /* escape and send */
                sendPaddedByte(txbuf[i]);
            }

            x = runningcrc.docrc16(txbuf, bytes);
            return x;
        }

        /// <summary>
        /// Must be set before the request is sent; otherwise a fast reply would be dispatched as a
        /// streaming packet.
        /// </summary>
        public void SendAndRecvSetRxIDs(byte[] rxidarr)
        {
            sendAndRecvPacketLookForId = rxidarr;
        }

        public void SendAndRecvClearRxIDs()
        {
            sendAndRecvPacket = null;
            sendAndRecvPacketLookForId = null;

        }

        /// <summary>
        /// A packet whose id is in the awaited list goes to the reply queue. Otherwise, including
        /// when no list is set, it is streamed and its parser's error total is added to
        /// nForeignByte.
        /// </summary>
        private void DispatchPacket(ProtoStateMachine statemc, byte rxid)
        {
            bool found=false;
            if (sendAndRecvPacketLookForId != null)
            {
                foreach (byte sid in sendAndRecvPacketLookForId)
                {
                    if (sid == rxid)
                    {
                        found=true;
                        lock (queueSendRecvPktReply)
                        {
                            queueSendRecvPktReply.Enqueue(statemc);
                        }
                        break;
                    }
                }
            }
            if ((found==false) )
            { /* not awaited by a send and receive, pass on as streaming packet */
                nForeignByte += statemc.PacketErrCnt;
                OnStreamingPacket(statemc, _streamPckCnt);
                _streamPckCnt++;
            }

        }


        /// <summary>
        /// Feeds len bytes from buf through the parser. Out-of-band bytes are stored in oobarray up
        /// to its length, and any beyond that are dropped. Returns how many were stored; for
        /// example, 3 stray bytes with a 2-byte oobarray return 2.
        /// </summary>
        public  int GotRxData(byte[] buf, int len, ref byte[] oobarray )
        {
            
            int oobbytes = 0;
            byte oobc = 0;

            for (int byteidx = 0; byteidx < len; ++byteidx)
            { /* process state machine recognizing packets, getting oob chars */
                if (protoStateMc.StateMachine(buf[byteidx], ref oobc))
                {
                    if (oobbytes < oobarray.Length)
                    {
                        oobarray[oobbytes++] = oobc;
                    }
                }
                if (protoStateMc.IsRxComplete)
                { /* got a packet, dispatch it and get a new one */
                    if (packetRxStopwatch != null)
                    {
                        // Converting ticks to ms as a double keeps sub-millisecond precision.
                        protoStateMc.dtPcktRxDoneMs = packetRxStopwatch.Elapsed.Ticks / (double)TimeSpan.TicksPerMillisecond;
                    }
                    if (_flushAllPackets == false)
                    {
                        DispatchPacket(protoStateMc, protoStateMc.GetPacketId);

                        // The completed parser now belongs to the queue or the streaming handler,
                        // so parsing continues in a new one.
                        protoStateMc = new ProtoStateMachine();
                    }
                    _numPacketsFlushed++;
                }
            }
            return oobbytes;
        }

        /// <summary>
        /// Wait timeoutms for packets received, but ignore them.'
        /// Good for flushing cellular network rx packets that arrive delayed after available data read.
        /// WARNING: cellular connection reads all oobd data not part of packets (presumably being _radarserver trying to
        /// communicat to this client), thus generating a packet exception.
        /// </summary>
        /// <param name="timeoutms"></param>
        /// <returns>TRUE if some packets flushed, FALSE if none recd.</returns>
        protected bool FlushPackets(int timeoutms)
        {
            // The return value comes from comparing the count of completed packets against this
            // snapshot.
            int nbytes0 = _numPacketsFlushed;

            try
            {
                // Holding sendandrxlock keeps any exchange from running while packets are being
                // swallowed.
                lock (sendandrxlock)
                {
                    _flushAllPackets = true;
                    sendrcvStopWatch.Reset();
                    sendrcvStopWatch.Start();
                    while (sendrcvStopWatch.ElapsedMilliseconds < timeoutms)
                    {
                        if (_endnow == true)
                        {
                            return (nbytes0 == _numPacketsFlushed)?false:true;
                        }

                        Thread.Sleep(10);
                    }
                }

                return (nbytes0 == _numPacketsFlushed) ? false : true;
            }

            catch
            {
                throw;
            }
            finally
            {
                // Cleared on every exit, including the early return on _endnow and any exception.
                _flushAllPackets = false;
            }
        }


        /* blocking send of a packet and wait for the reply, retried with growing timeouts */
        protected int sendAndReceive(byte[] txbuf, int txlen, ref byte[] rxbuf, int rxlen, byte rxid)
        {
            // These overloads fill in defaults: 3 attempts, and _sendreceivetimeoutMS where no
            // timeout is given.
            byte[] rxidarr = new byte[] { rxid };
            return sendAndReceive(txbuf, txlen, ref rxbuf, rxlen, _sendreceivetimeoutMS, 3, rxidarr);
        }

        protected int sendAndReceive(byte[] txbuf, int txlen, ref byte[] rxbuf, int rxlen, byte[] rxidarr)
        {
            return sendAndReceive(txbuf, txlen, ref rxbuf, rxlen, _sendreceivetimeoutMS, 3, rxidarr);
        }

        protected int sendAndReceive(byte[] txbuf, int txlen, ref byte[] rxbuf, int rxlen, int timeoutms, byte[] rxidarr)
        {
            return sendAndReceive(txbuf, txlen, ref rxbuf, rxlen, timeoutms, 3, rxidarr);
        }

        protected int sendAndReceive(byte[] txbuf, int txlen, ref byte[] rxbuf, int rxlen, int timeoutms, byte rxid)
        {
            byte[] rxidarr = new byte[] { rxid };
            return sendAndReceive(txbuf, txlen, ref rxbuf, rxlen, timeoutms, 3, rxidarr);
        }

        protected int sendAndReceive(byte[] txbuf, int txlen, ref byte[] rxbuf, int rxlen, int timeoutms, int retries, byte rxid)
        {
            byte[] rxidarr = new byte[] { rxid };
            return sendAndReceive(txbuf, txlen, ref rxbuf, rxlen, timeoutms, retries, rxidarr);
        }

        protected delegate int sendAndReceiveDelegate(byte[] txbuf, int txlen, ref byte[] rxbuf, int rxlen, int timeoutms, int retries, byte[] rxidarr);

        /// <summary>
        /// Runs _sendAndReceive through the delegate's asynchronous call and blocks in EndInvoke
        /// until it finishes, which yields both its return value and the final rxbuf.
        /// </summary>
        protected int sendAndReceive(byte[] txbuf, int txlen, ref byte[] rxbuf, int rxlen, int timeoutms, int retries, byte[] rxidarr)
        {
            sendAndReceiveDelegate del = _sendAndReceive;
            IAsyncResult ar = del.BeginInvoke(txbuf, txlen, ref rxbuf, rxlen, timeoutms, retries, rxidarr, null,null);
            return del.EndInvoke(ref rxbuf, ar);

        }


        /// <summary>
        /// Returns the number of reply bytes copied into rxbuf, or -1 when every attempt timed out
        /// or _endnow was set. Each attempt sends the packet again and polls the reply queue every
        /// 10 ms.
        /// </summary>
        private int _sendAndReceive(byte[] txbuf, int txlen, ref byte[] rxbuf, int rxlen, int timeoutms, int retries, byte[] rxidarr)
        {
            lock (sendandrxlock)
            {
                int i;
                bool nodata=false;
                int tryct = retries;
                numsendrecv++;
                lock (queueSendRecvPktReply)
                {
                    // Clearing first keeps a reply left over from an earlier exchange from being
                    // taken as this one's.
                    queueSendRecvPktReply.Clear();
                }

                for (i = 0; i < tryct; ++i)
                {
                    if (i > 0)
                    {
                        // For id 255 packets, bytes 5 and 6 are the inner message id and subcode,
                        // so both are logged.
                        if (txbuf[0] == 0xff)
                            Console.WriteLine("_sendAndReceive: retry {0} txbuf 0: {1} 5: {2} {3}", i, txbuf[0], txbuf[5], txbuf[6]);
                        else
                            Console.WriteLine("_sendAndReceive: retry {0} txbuf 0: {1}", i, txbuf[0]);
                        OnCommRetry();
                    }

                    // Only an attempt that saw traffic without a matching reply extends the next
                    // wait, by half: 1000 ms becomes 1500, then 2250.
                    if (nodata)		/* didnt get ack, retry with more time */
                        timeoutms = (int)(1.5 * timeoutms);

                    nodata = false;

                    long bytestxbefore = TotalBytesTxfer;

                    SendAndRecvSetRxIDs(rxidarr);

                    /* data comes back asynchronously */
                    pcktSend(txbuf, txlen);

                    /* wait for reply to come back or timeout */
                    sendrcvStopWatch.Reset();
                    sendrcvStopWatch.Start();
                    while (sendrcvStopWatch.ElapsedMilliseconds < timeoutms)
                    {
                        if (_endnow == true)
                        {
                            return -1;
                        }

                        lock (queueSendRecvPktReply)
                        {
                            if (queueSendRecvPktReply.Count > 0)
                            {  
                                ProtoStateMachine pckt = (ProtoStateMachine)queueSendRecvPktReply.Dequeue();
                                // Clearing the ids at once sends any later packets with the same
                                // id to the streaming handler.
                                SendAndRecvClearRxIDs();
                                pingTimeMs = (int)sendrcvStopWatch.ElapsedMilliseconds;
                                return pckt.GetRxData(ref rxbuf, rxlen);
                            }
                        }
                        Thread.Sleep(10);
                    }
                    // More than 5 bytes added to TotalBytesTxfer since just before the send marks
                    // the attempt as bad data; otherwise it counts as no data.
                    if ((TotalBytesTxfer - bytestxbefore) > 5)
                    {
                        nodata = true;
                    }
                    if (nodata)
                        numretriesbaddata++;
                    else
                        numretriesnodata++;
                }
                // All attempts have failed; clearing the ids makes late replies go to streaming
                // rather than the queue.
                SendAndRecvClearRxIDs();
                return -1;
            }
        }


        /// <summary>
        /// Running count passed to OnStreamingPacket; it starts at 0, and DiagsResetToZero leaves
        /// it unchanged.
        /// </summary>
        int _streamPckCnt = 0;



    }
}
