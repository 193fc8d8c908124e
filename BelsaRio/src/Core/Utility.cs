using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace BelsaRio.Core
{
    /// <summary>
    /// Shared helpers: structs to and from radar bytes (as laid out by Marshal), UNIX seconds,
    /// time blocks of the summaries and small text and file helpers.
    /// </summary>
    public static class Utility
    {
        private static readonly DateTime unixEpoch = new DateTime(1970, 1, 1);

        /// <summary>Reads a struct of the given type from the start of the buffer.</summary>
        public static object ReadStruct(byte[] buffer, Type t)
        {
            GCHandle handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            try
            {
                return Marshal.PtrToStructure(handle.AddrOfPinnedObject(), t);
            }
            finally
            {
                handle.Free();
            }
        }

        /// <summary>The bytes of a struct or number, as Marshal lays it out.</summary>
        public static byte[] RawSerialize(object value)
        {
            byte[] bytes = new byte[Marshal.SizeOf(value)];
            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                Marshal.StructureToPtr(value, handle.AddrOfPinnedObject(), false);
            }
            finally
            {
                handle.Free();
            }
            return bytes;
        }

        /// <summary>Seconds since 1970-01-01 as kept by the radar's clock (no time zone shift).</summary>
        public static DateTime UNIXtoDateTime(long seconds)
        {
            return unixEpoch.AddSeconds(seconds);
        }

        public static int DateTimeToUNIX(DateTime dt)
        {
            return (int)(dt - unixEpoch).TotalSeconds;
        }

        /// <summary>Number of the block of intervalMinutes that holds dt, counted from DateTime.MinValue.</summary>
        public static int TimeBlockNumber(DateTime dt, int intervalMinutes)
        {
            return (int)(dt.Ticks / TimeSpan.TicksPerMinute / intervalMinutes);
        }

        /// <summary>Start time of a block numbered by TimeBlockNumber.</summary>
        public static DateTime BlockNumberToTime(int block, int intervalMinutes)
        {
            return new DateTime((long)block * intervalMinutes * TimeSpan.TicksPerMinute);
        }

        /// <summary>A label text with each '&amp;' doubled so that it is shown, not read as a mnemonic.</summary>
        public static string DoubleAmpersand(string text)
        {
            return text == null ? null : text.Replace("&", "&&");
        }

        /// <summary>0 gives "A", 25 "Z", 26 "AA", 27 "AB", ...</summary>
        public static string ConvertDecString(int value)
        {
            string s = "";
            for (value++; value > 0; value = (value - 1) / 26)
                s = (char)('A' + (value - 1) % 26) + s;
            return s;
        }

        /// <summary>For example "2 days 3 hours 5 minutes"; parts that are 0 are left out.</summary>
        public static string TimeSpanToPrettyString(TimeSpan ts)
        {
            string s = "";
            if (ts.Days > 0)
                s += ts.Days + (ts.Days == 1 ? " day " : " days ");
            if (ts.Hours > 0)
                s += ts.Hours + (ts.Hours == 1 ? " hour " : " hours ");
            if (ts.Minutes > 0 || s.Length == 0)
                s += ts.Minutes + (ts.Minutes == 1 ? " minute" : " minutes");
            return s.Trim();
        }

        public static byte[] FileToBytes(string filename)
        {
            return File.ReadAllBytes(filename);
        }

        /// <summary>Writes the table as CSV: a header line of column names, then one line per row.</summary>
        public static bool WriteToCSV(DataTable dt, string filename, out string errorMessage)
        {
            errorMessage = "";
            try
            {
                using (StreamWriter sw = new StreamWriter(filename))
                {
                    sw.WriteLine(string.Join(",", dt.Columns.Cast<DataColumn>().Select(c => CsvField(c.ColumnName))));
                    foreach (DataRow row in dt.Rows)
                        sw.WriteLine(string.Join(",", row.ItemArray.Select(v => CsvField(Convert.ToString(v)))));
                }
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                return false;
            }
        }

        private static string CsvField(string s)
        {
            return s.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? s : "\"" + s.Replace("\"", "\"\"") + "\"";
        }
    }
}
