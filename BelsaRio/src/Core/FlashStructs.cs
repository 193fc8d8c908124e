// Layouts of the radar's flash pages and records as the code parses them with Utility.ReadStruct and
// Marshal.SizeOf: a page is 264 bytes, 256 bytes of records then an 8-byte OOB trailer whose last
// two bytes (page bytes 262-263) hold the CRC of bytes 0-261; an erased page reads 0xFF.
using System;
using System.Runtime.InteropServices;

namespace BelsaRio.Models
{
    /// <summary>Trailer of a flash page (8 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FS_OOB
    {
        public byte version;        // 0xFF: erased page, the end of the data
        public byte reserved;
        public int sn;              // page sequence (serial) number
        public ushort crc;          // crc16 of page bytes 0-261
    }

    /// <summary>One whole page (264 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FS_PAGE_STRUCT
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] data;
        public FS_OOB fsoob;
    }

    /// <summary>Header of each record in a page (8 bytes with the padding byte before timet);
    /// len counts the header and the payload that follows it.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct FS_RECORD_HEADER
    {
        public byte mark;           // 0xAA; anything else ends the page
        public FLASH_STORAGE_RECORD type;
        public byte len;
        public uint timet;          // UNIX seconds of the radar's clock
    }

    /// <summary>Status record payload (6 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FS_RECORD_STATUS
    {
        public ushort mV;           // battery voltage, millivolts
        public ushort bl;           // battery charge, mAh
        public short tmpC;          // temperature, degrees C
    }

    /// <summary>Status with the protected status register (8 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FS_RECORD_STATUS_V2
    {
        public FS_RECORD_STATUS recordStatus;
        public PROTECTED_STATUS_FLAGS sr;
    }

    /// <summary>16 bytes; the 8 bytes after the V2 part are read by nothing here.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FS_RECORD_STATUS_V3
    {
        public FS_RECORD_STATUS_V2 recordStatusV2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] reserved;
    }

    /// <summary>17 bytes: payloads of 17 bytes or more are read with this layout.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FS_RECORD_STATUS_V4
    {
        public FS_RECORD_STATUS_V3 recordStatusV3;
        public byte clockChange;    // non-zero: the radar's clock was set
    }

    /// <summary>What RadarUtil.validatePage finds in a page.</summary>
    public struct page_info
    {
        public bool isFull;
        public int numrecords;
        public int seqNum;
        public DateTime startts;
        public DateTime endts;
    }
}
