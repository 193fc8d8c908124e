using System;
using BelsaRio.Core;
using BelsaRio.Models;

namespace BelsaRio.StatsAnalyzer.Data
{
    /// <summary>
    /// One record read from a radar data file: the serial number of its flash page, its header and
    /// its payload. Sorts by page serial number, then by its place in the file.
    /// </summary>
    public class RawDatFileRecord : IComparable<RawDatFileRecord>
    {
        public int m_recordNumber;
        public long m_serialNo;
        public FS_RECORD_HEADER m_header;
        public byte[] m_buffer;

        public RawDatFileRecord(int recordNumber, long serialNo, FS_RECORD_HEADER header, byte[] buffer)
        {
            m_recordNumber = recordNumber;
            m_serialNo = serialNo;
            m_header = header;
            m_buffer = buffer;
        }

        public int CompareTo(RawDatFileRecord other)
        {
            int result = m_serialNo.CompareTo(other.m_serialNo);
            return result != 0 ? result : m_recordNumber.CompareTo(other.m_recordNumber);
        }
    }
}
