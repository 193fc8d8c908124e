/*
 * Runs SQL text queries on a radar device through `_comm`, collects the paged replies and turns
 * each packed row into "name=value" text. `QuerySQL` requests one page at a time, passing each
 * reply's sequence number back until the reply clears its more-data flag. `unpackSQLResp` checks
 * the page header, inflates compressed bodies and splits the body into length-prefixed rows.
 * `unpackSQLRow` decodes each field using the schema table and hands every decoded cell to
 * `schcallbackhandler`. The id-range and date-span helpers attach a handler only for the length of
 * their query, and read its results from private fields the handler writes.
 * `itterateQueryOverIdRange` splits a large id range into chunks and reports progress as a
 * percentage.
 */
namespace BelsaRio
{
    using BelsaRio.StatsAnalyzer.Internationalization;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using zlib;

    public class speedLaneSchema
    {
        private int schver;
        /// <summary>
        /// Subid of a status packet. The three `QUERY_STATUS_*` codes below match the literal 0, 1
        /// and 2 that `unpackStatusErr` tests.
        /// </summary>
        private const int QUERY_STATUS = 5;
        private const int QUERY_STATUS_BUSY = 1;
        private const int QUERY_STATUS_ERROR = 2;
        private const int QUERY_STATUS_OK = 0;
        private const int QUERY_STORE = 6;
        /// <summary>
        /// Flag bits sent with a request. Bit 0 (more data) and bit 1 (compressed) are tested as
        /// the literals 1 and 2 in `unpackSQLResp`. Bits 2–3 form a two-bit size field:
        /// `QUERY_FLAGS_30KB` is both bits set.
        /// </summary>
        private const byte QUERY_FLAG_COMPRESS = 2;
        private const byte QUERY_FLAG_MORE = 1;
        private const byte QUERY_FLAG_SIZE_BIT0 = 4;
        private const byte QUERY_FLAG_SIZE_BIT1 = 8;
        private const byte QUERY_FLAGS_12KB = 4;
        private const byte QUERY_FLAGS_24KB = 8;
        private const byte QUERY_FLAGS_30KB = 12;
        private const byte QUERY_FLAGS_DEFAULT = 0;
        /// <summary>
        /// Raised once for each accepted page with that page's sequence number and its raw reply
        /// length in bytes.
        /// </summary>
        public event progressdelegate progressevent;

        /// <summary>
        /// Raised through `OnProgressPct`, which caps the value at 100.
        /// </summary>
        public event progressPctCompleteDelegate progressPctComplete;

        /// <summary>
        /// Raised with the query text before every page request, retries included, so one query can
        /// raise it many times.
        /// </summary>
        public event sqlstatementdelgate sqlstatementevent;

        /// <summary>
        /// Receives every decoded cell as a fresh copy, in the order the fields appear in the row.
        /// The query helpers subscribe to it only while their own query runs.
        /// </summary>
        protected event schCallbackDelegate schcallbackhandler;

        /// <summary>
        /// Raised after all cells of one row have gone through `schcallbackhandler`, so a
        /// subscriber can gather cells per row and close the row here.
        /// </summary>
        protected event schRowDecodeCompleteDelegate schRowDecodeCompleteHandler;

        /// <summary>
        /// Checked after each page in `QuerySQL`, which then stops paging and returns what it has
        /// gathered. `QuerySQL` leaves the flag set; only `itterateQueryOverIdRange` clears it.
        /// </summary>
        public bool cancelOngoingQuery { get; set; }

        /// <summary>
        /// Must be set before `QuerySQL` runs. It is used for `IsSerial`, `QueryRadarSQL` and
        /// `FlushIncomingPackets`.
        /// </summary>
        protected virtual BelsaRio.Models.Comm.IRadarCommClassThd _comm { get; set; }

        /// <summary>
        /// Maps each wire index byte to a column name and decode type. Lookups scan it in a line,
        /// so the 50 is only an initial capacity.
        /// </summary>
        private List<schcell> schema = new List<schcell>(50);
        /// <summary>
        /// Results written by `count_handler` and `startEndDt_handler`. A value of -1 means the
        /// column was not received.
        /// </summary>
        private int totalRec = -1;
        private int startid = -1;
        private int endid = -1;
        private int start_t = -1;
        private int end_t = -1;

        /// <summary>
        /// Registers every decodable column. Order does not matter because lookups go by index, but
        /// a field whose index byte is missing here makes `unpackSQLRow` throw. Each
        /// `schema_index_enum` value needs an entry with the type the device packs.
        /// </summary>
        public speedLaneSchema()
        {
            this.schema.Add(new schcell { name = CodeStrings.HARD_Id, type = radarsqldatatype.sqlInt32, index = schema_index_enum.index_id });
            this.schema.Add(new schcell { name = CodeStrings.HARD_Time, type = radarsqldatatype.sqlDate, index = schema_index_enum.index_Time });
            this.schema.Add(new schcell { name = CodeStrings.HARD_Lane, type = radarsqldatatype.sqlInt8, index = schema_index_enum.index_Lane });
            this.schema.Add(new schcell { name = CodeStrings.HARD_Speed, type = radarsqldatatype.sqlInt16, index = schema_index_enum.index_Speed });
            this.schema.Add(new schcell { name = CodeStrings.HARD_IntervalMinutes, type = radarsqldatatype.sqlInt16, index = schema_index_enum.index_IntervalMinutes });
            this.schema.Add(new schcell { name = CodeStrings.HARD_IntervalNo, type = radarsqldatatype.sqlInt32, index = schema_index_enum.index_IntervalNo });
            this.schema.Add(new schcell { name = CodeStrings.HARD_Speed85, type = radarsqldatatype.sqlInt16, index = schema_index_enum.index_Speed85 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_Occupancy, type = radarsqldatatype.sqlInt8, index = schema_index_enum.index_Occupancy });
            this.schema.Add(new schcell { name = CodeStrings.HARD_Volume, type = radarsqldatatype.sqlInt16, index = schema_index_enum.index_Volume });
            this.schema.Add(new schcell { name = CodeStrings.HARD_GapMs, type = radarsqldatatype.sqlInt32, index = schema_index_enum.index_GapMs });
            this.schema.Add(new schcell { name = CodeStrings.HARD_HeadwayMs, type = radarsqldatatype.sqlInt32, index = schema_index_enum.index_HeadwayMs });
            this.schema.Add(new schcell { name = CodeStrings.HARD_Bin, type = radarsqldatatype.sqlInt8, index = schema_index_enum.index_Bin });
            this.schema.Add(new schcell { name = CodeStrings.HARD_Count, type = radarsqldatatype.sqlInt16, index = schema_index_enum.index_Count });
            this.schema.Add(new schcell { name = CodeStrings.HARD_R1Id, type = radarsqldatatype.sqlInt16, index = schema_index_enum.index_R1Id });
            this.schema.Add(new schcell { name = CodeStrings.HARD_R2Id, type = radarsqldatatype.sqlInt16, index = schema_index_enum.index_R2Id });
            this.schema.Add(new schcell { name = CodeStrings.HARD_Length, type = radarsqldatatype.sqlInt16, index = schema_index_enum.index_Length });
            this.schema.Add(new schcell { name = CodeStrings.HARD_StartTs, type = radarsqldatatype.sqlInt64, index = schema_index_enum.index_StartTs });
            this.schema.Add(new schcell { name = CodeStrings.HARD_Direction, type = radarsqldatatype.sqlInt8, index = schema_index_enum.index_Direction });
            this.schema.Add(new schcell { name = CodeStrings.HARD_name, type = radarsqldatatype.sqlText, index = schema_index_enum.index_name });
            this.schema.Add(new schcell { name = CodeStrings.HARD_value, type = radarsqldatatype.sqlText, index = schema_index_enum.index_value });
            this.schema.Add(new schcell { name = CodeStrings.HARD_query, type = radarsqldatatype.sqlText, index = schema_index_enum.index_query });
            this.schema.Add(new schcell { name = CodeStrings.HARD_int1, type = radarsqldatatype.sqlInt32, index = schema_index_enum.index_int1 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_int2, type = radarsqldatatype.sqlInt32, index = schema_index_enum.index_int2 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_int3, type = radarsqldatatype.sqlInt32, index = schema_index_enum.index_int3 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_int4, type = radarsqldatatype.sqlInt32, index = schema_index_enum.index_int4 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_int5, type = radarsqldatatype.sqlInt32, index = schema_index_enum.index_int5 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_int6, type = radarsqldatatype.sqlInt32, index = schema_index_enum.index_int6 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_int7, type = radarsqldatatype.sqlInt32, index = schema_index_enum.index_int7 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_int8, type = radarsqldatatype.sqlInt32, index = schema_index_enum.index_int8 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_val1, type = radarsqldatatype.sqlText, index = schema_index_enum.index_val1 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_val2, type = radarsqldatatype.sqlText, index = schema_index_enum.index_val2 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_val3, type = radarsqldatatype.sqlText, index = schema_index_enum.index_val3 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_val4, type = radarsqldatatype.sqlText, index = schema_index_enum.index_val4 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_val5, type = radarsqldatatype.sqlText, index = schema_index_enum.index_val5 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_val6, type = radarsqldatatype.sqlText, index = schema_index_enum.index_val6 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_val7, type = radarsqldatatype.sqlText, index = schema_index_enum.index_val7 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_val8, type = radarsqldatatype.sqlText, index = schema_index_enum.index_val8 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_fixed1, type = radarsqldatatype.sqlFixed32, index = schema_index_enum.index_fixed1 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_fixed2, type = radarsqldatatype.sqlFixed32, index = schema_index_enum.index_fixed2 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_fixed3, type = radarsqldatatype.sqlFixed32, index = schema_index_enum.index_fixed3 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_fixed4, type = radarsqldatatype.sqlFixed32, index = schema_index_enum.index_fixed4 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_fixed5, type = radarsqldatatype.sqlFixed32, index = schema_index_enum.index_fixed5 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_fixed6, type = radarsqldatatype.sqlFixed32, index = schema_index_enum.index_fixed6 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_fixed7, type = radarsqldatatype.sqlFixed32, index = schema_index_enum.index_fixed7 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_fixed8, type = radarsqldatatype.sqlFixed32, index = schema_index_enum.index_fixed8 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_Magmax0, type = radarsqldatatype.sqlInt16, index = schema_index_enum.index_Magmax0 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_Range, type = radarsqldatatype.sqlInt16, index = schema_index_enum.index_Range });
            this.schema.Add(new schcell { name = CodeStrings.HARD_Magmax1, type = radarsqldatatype.sqlInt16, index = schema_index_enum.index_Magmax1 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_Volume0, type = radarsqldatatype.sqlInt16, index = schema_index_enum.index_Volume0 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_Volume1, type = radarsqldatatype.sqlInt16, index = schema_index_enum.index_Volume1 });
            this.schema.Add(new schcell { name = CodeStrings.HARD_DeltaRangeInches, type = radarsqldatatype.sqlInt16, index = schema_index_enum.index_DeltaRangeInches });
        }
        /// <summary>
        /// Returns how many bytes a field of this type takes in the row. Fixed-width types ignore
        /// `data`. Text is measured by scanning for the NUL terminator from `startat` and adding
        /// one for it: bytes 'a','b',0 give offset 2, so the result is 3. ASCII decoding yields one
        /// char per byte, so `Length` equals the offset. With no NUL before the end of `data`, the
        /// result is one more than the bytes that remain.
        /// </summary>
        private int GetTypeSize(radarsqldatatype type, byte[] data, int startat)
        {
            switch (type)
            {
                case radarsqldatatype.sqlDate:
                    return 4;

                case radarsqldatatype.sqlFixed16:
                    return 2;

                case radarsqldatatype.sqlFixed32:
                    return 4;

                case radarsqldatatype.sqlFloat:
                    return 4;

                case radarsqldatatype.sqlInt8:
                    return 1;

                case radarsqldatatype.sqlInt16:
                    return 2;

                case radarsqldatatype.sqlInt32:
                    return 4;

                case radarsqldatatype.sqlInt64:
                    return 8;

                case radarsqldatatype.sqlInvalid:
                case radarsqldatatype.sqlText:
                    {
                        int offset;
                        for (offset = 0; (startat + offset) < data.Length; offset++)
                        {
                            if (data[startat + offset] == 0)
                            {
                                break;
                            }
                        }
                        return (Encoding.ASCII.GetString(data, startat, offset).Length + 1);
                    }
            }
            // `sqlMaxType`, and any value outside the enum, reaches this throw.
            throw new Exception("count not find speedlanesqlenum:" + type);
        }

        /// <summary>
        /// Only values above 100 are clamped; nothing is done when there are no subscribers.
        /// </summary>
        public virtual void OnProgressPct(int pct)
        {
            if (this.progressPctComplete != null)
            {
                if (pct > 100)
                {
                    pct = 100;
                }
                this.progressPctComplete(pct);
            }
        }

        /// <summary>
        /// Returns the first cell whose index matches, or null when the byte names no registered
        /// column.
        /// </summary>
        private schcell LookupSchemaByIndex(schema_index_enum index)
        {
            foreach (schcell schcell in this.schema)
            {
                if (schcell.index == index)
                {
                    return schcell;
                }
            }
            return null;
        }
        /// <summary>
        /// Reads a two-byte subid/status header from the start of the payload. It returns 0 only
        /// for status 0. Busy, error and unknown codes return -1 with a message. For status 2 the
        /// error text is the NUL-terminated string that begins at payload offset 6.
        /// </summary>
        private int unpackStatusErr(byte[] payloadarr, out string errmessage)
        {
            SPEEDLANE_SQL_QUERY_STATUS speedlane_sql_query_status = (SPEEDLANE_SQL_QUERY_STATUS) BelsaRio.Core.Utility.ReadStruct(payloadarr, typeof(SPEEDLANE_SQL_QUERY_STATUS));
            if (speedlane_sql_query_status.status == 0)
            {
                errmessage = "Query complete. No error.";
                return 0;
            }
            if (speedlane_sql_query_status.status == 1)
            {
                errmessage = "Another query already in progress. Finish it first or upgrade your firmware version where a new query automatically completes previous one.";
                return -1;
            }
            if (speedlane_sql_query_status.status != 2)
            {
                errmessage = "Unknown sql response error code:" + speedlane_sql_query_status.status;
                return -1;
            }
            // A temporary text cell is used so that `value` trims the trailing NUL the same way as
            // for row fields.
            int valueLengthIncludingNullTerminator = this.GetTypeSize(radarsqldatatype.sqlText, payloadarr, 6);
            schcell cell = new schcell();
            cell.index = schema_index_enum.index_val1;
            cell.type = radarsqldatatype.sqlText;
            cell.name = "Error string";
            byte[] data = new byte[valueLengthIncludingNullTerminator];
            Array.Copy(payloadarr, 6, data, 0, valueLengthIncludingNullTerminator);
            cell.value(radarsqldatatype.sqlText, data);
            errmessage = cell.ToString();
            return -1;
        }

        /// <summary>
        /// Maps direction codes 0, 1 and 2; any other code throws instead of falling back to
        /// unknown.
        /// </summary>
        public static class SpeedLaneToStatsAnaDirection
        {
            public static BelsaRio.Models.TARGET_DIRECTION AsStatsAnalyzerDirection(int direction)
            {
                switch(direction)
                {
                    case 0:
                        return BelsaRio.Models.TARGET_DIRECTION.DIR_UNKNOWN;
                    case 1:
                        return BelsaRio.Models.TARGET_DIRECTION.DIR_LEFT;
                    case 2:
                        return BelsaRio.Models.TARGET_DIRECTION.DIR_RIGHT;
                    default:
                        string msg = "Could not handle SpeedLane direction:" + direction;
                        throw new Exception(msg);
                }
            }
            public static string AsString(int direction)
            {
                switch (direction)
                {
                    case 0:
                        return "Unknown Direction";
                    case 1:
                        return "Going Left";
                    case 2:
                        return "Going Right";
                    default:
                        string msg = "Could not handle SpeedLane direction:" + direction;
                        throw new Exception(msg);
                }
            }
        }

        /// <summary>
        /// Walks `bytes` bytes of one row starting at `startat`. Each field is a one-byte schema
        /// index followed by its value, whose size comes from `GetTypeSize`. For example, row bytes
        /// 03 02 04 2C 01 decode as index 3 (Lane, `sqlInt8`) with value 2, then index 4 (Speed,
        /// `sqlInt16`) with value 300 on a little-endian host. That ends at idx 5 with two
        /// "name=value " pairs.
        /// </summary>
        private string unpackSQLRow(byte[] packedrow, int startat, int bytes)
        {
            int idx = 0;
            schema_index_enum indexRead = schema_index_enum.index_DONOTUSE;
            string ret = string.Empty;
            while (idx < bytes)
            {
                // Reading the index byte moves idx onto the value, so the size scan and the copy
                // below start at the value bytes.
                indexRead = (schema_index_enum)packedrow[startat + idx++];
                var schcell = this.LookupSchemaByIndex(indexRead);
                if (schcell == null)
                {
                    throw new Exception("could not find index:" + indexRead + " in our sql schema");
                }
                int sizeofdata = GetTypeSize(schcell.type, packedrow, startat + idx);
                // Rejects a field that would run past the row's declared length or past the array.
                // This also catches text with no terminator.
                if (idx + sizeofdata > bytes || startat + idx + sizeofdata > packedrow.Length)
                {
                    throw new Exception("field " + indexRead + " exceeds row length:" + bytes);
                }
                byte[] cellbytes = new byte[sizeofdata];
                Array.Copy(packedrow, startat + idx, cellbytes, 0, sizeofdata);
                // The copy takes name, type and index but not a value. Each callback gets its own
                // cell, and the shared schema entry is never written.
                schcell cell = new schcell(schcell);
                cell.value(schcell.type, cellbytes);
                var valueString = cell.ToString();
                ret += schcell.name + "=" + valueString + " ";
                idx += sizeofdata;
                if (this.schcallbackhandler != null)
                {
                    this.schcallbackhandler(cell);
                }
            }            
            return ret;
        }

        /// <summary>
        /// Decompresses `payload` from `startat` onward and keeps the first `startat` header bytes
        /// unchanged in front of the result. A 4-byte header and 100 inflated bytes give a 104-byte
        /// array. A `ZOutputStream` built without a compression level inflates whatever is written
        /// to it into `mstream`, which is then read back from position 0.
        /// </summary>
        private byte[] InflatePayload(byte[] payload, int startat)
        {           
            MemoryStream mstream = new MemoryStream();
            ZOutputStream zstream = new ZOutputStream(mstream);
            zstream.Write(payload, startat, payload.Length - startat);
            mstream.Position = 0L;
            int streamduplicatepos = 0;
            int totalbytes = 0;
            byte[] buffer = new byte[0xffff];
            while (true)
            {
                // Each read leaves the buffer's last byte unused, and a request for zero bytes
                // returns 0 and ends the loop. At most 65,534 inflated bytes are kept.
                int count = mstream.Read(buffer, streamduplicatepos, (buffer.Length - streamduplicatepos) - 1);
                if (count == 0)
                {
                    break;
                }
                streamduplicatepos += count;
                totalbytes += count;
            }
            zstream.Close();
            mstream.Close();
            byte[] payloadToReturn = new byte[totalbytes + startat];
            Array.Copy(payload, 0, payloadToReturn, 0, startat);
            Array.Copy(buffer, 0, payloadToReturn, startat, totalbytes);

            return payloadToReturn;
        }

        /// <summary>
        /// DUP means the reply's sequence number is lower than expected; SKIP means it is higher.
        /// `REMOTE_ERR` covers a null payload and any status packet.
        /// </summary>
        public enum sqlPlayloadUnpackErrEnum
        {
            UNPACK_OK,
            UNPACK_REMOTE_ERR,
            UNPACK_SEQ_NUM_SKIP,
            UNPACK_SEQ_NUM_DUP
        }

        /// <summary>
        /// Validates one reply page and decodes its rows into text lines. `requestSeqNo` becomes
        /// the reply's sequence number plus one only when the page passes the sequence check;
        /// otherwise it stays `expectedSeqNum`. With 3 expected, seqno 2 gives DUP, 4 gives SKIP,
        /// and 3 is accepted with next request 4.
        /// </summary>
        public sqlPlayloadUnpackErrEnum unpackSQLResp(byte[] payload, out bool requestMore, int expectedSeqNum, out int requestSeqNo, out string response)
        {
            response = string.Empty;
            int idx = 0;
            requestMore = false;
            requestSeqNo = expectedSeqNum;
            if (payload == null)
            {                
                return sqlPlayloadUnpackErrEnum.UNPACK_REMOTE_ERR; ;
            }

            SPEEDLANE_SQL_QUERY_RESP speedlane_sql_query_status = (SPEEDLANE_SQL_QUERY_RESP) BelsaRio.Core.Utility.ReadStruct(payload, typeof(SPEEDLANE_SQL_QUERY_RESP));
            // The header struct is 4 bytes with `Pack=1`, so rows, or the compressed body, start
            // at offset 4.
            idx += Marshal.SizeOf(speedlane_sql_query_status);

            // Read before the sequence check, so DUP and SKIP results still report this packet's
            // more-data bit.
            requestMore = (speedlane_sql_query_status.flags & 1) == 1;

            // An expected number of 0 (the first request) accepts any sequence number.
            if (expectedSeqNum > 0)
            {
                if (expectedSeqNum > speedlane_sql_query_status.seqno)
                {
                    response = string.Empty;
                    return sqlPlayloadUnpackErrEnum.UNPACK_SEQ_NUM_DUP;
                }
                else if (expectedSeqNum < speedlane_sql_query_status.seqno)
                {
                    response = string.Empty;
                    return sqlPlayloadUnpackErrEnum.UNPACK_SEQ_NUM_SKIP;
                }
            }
            requestSeqNo = speedlane_sql_query_status.seqno + 1;
            string erroMessageIfAny;
            // Both header structs read the same first two bytes. For a status packet, seqno holds
            // the status code, and the sequence check above has already run on it.
            if (speedlane_sql_query_status.subid == QUERY_STATUS)
            {
                if (this.unpackStatusErr(payload, out erroMessageIfAny) == -1)
                {
                    response = erroMessageIfAny;
                }

                // A status packet always ends paging. `response` stays empty when the status is 0.
                requestMore = false;
                return sqlPlayloadUnpackErrEnum.UNPACK_REMOTE_ERR;
            }
            else if (speedlane_sql_query_status.subid != 4)
            {
                throw new Exception("subid is not QUERY_RESP");
            }
            // user data response
            if ((speedlane_sql_query_status.flags & 2) == 2)
            {
                // The inflated array keeps the header, so idx still points at the first row.
                payload = this.InflatePayload(payload, idx);
            }
            while (idx < payload.Length)
            {
                if (payload.Length - idx < 2)
                {
                    throw new Exception("truncated row length at offset:" + idx);
                }
                // Each row begins with a signed 16-bit length that counts its own two bytes.
                // Lengths above 32767 read as negative and fail the check below. For example,
                // length 7 at offset 4 gives a 5-byte body at 6–10, and the next row starts at 11.
                int packedlen = BitConverter.ToInt16(payload, idx);
                if (packedlen < 2 || packedlen > payload.Length - idx)
                {
                    throw new Exception("invalid row length:" + packedlen + " at offset:" + idx);
                }
                // A length of exactly 2 is an empty row and adds only a newline to the response.
                int expectedLen = packedlen - 2;
                
                response += unpackSQLRow(payload, idx + 2, expectedLen) + Environment.NewLine;
                idx += packedlen;
                if (this.schRowDecodeCompleteHandler != null)
                {
                    this.schRowDecodeCompleteHandler();
                }
            } 

            return sqlPlayloadUnpackErrEnum.UNPACK_OK;
        }

        /// <summary>
        /// Counts the rows whose `Time` lies within [start, end] and finds their lowest and highest
        /// id. The `int1`–`int3` aliases make the device return those values under the `sqlInt32`
        /// schema columns of those names, which `count_handler` captures. The fields are reset
        /// first so results from an earlier call cannot be returned. The method returns false when
        /// nothing comes back or any value is still negative.
        /// </summary>
        public bool getIdRangeForDateTime(DateTime start, DateTime end, out int _numrec, out int _startid, out int _endid, string tablename)
        {
            _numrec = -1;
            _startid = -1;
            _endid = -1;
            totalRec = -1;
            startid = -1;
            endid = -1;
            
            int UNIXstart = BelsaRio.Core.Utility.DateTimeToUNIX(start);
            int UNIXend = BelsaRio.Core.Utility.DateTimeToUNIX(end);

            string query = "select count(id) as int1, Min(id) as int2, Max(id) as int3 from " + tablename + " where Time>=" + UNIXstart + " and Time <=" + UNIXend;
            this.schcallbackhandler += this.count_handler;
            string resp;
            // `QuerySQL` returns 0 when a page decodes to no rows, so "<= 0" treats an empty
            // result as failure.
            if (this.QuerySQL(query, out resp) <= 0)
            {
                this.schcallbackhandler -= this.count_handler;
                return false;
            }

            // Detached on both return paths so that later queries do not overwrite the counters.
            this.schcallbackhandler -= this.count_handler;          
            if (totalRec < 0 || startid < 0 || endid < 0)
            {
                return false;
            }

            _numrec = totalRec;
            _startid = startid;
            _endid = endid;

            return true;
        }

        /// <summary>
        /// Matches cells by name against the aliases used in the query; other columns are ignored.
        /// </summary>
        private void count_handler(schcell col)
        {
            switch (col.name)
            {
                case "int1":
                    totalRec = col.valueAsIn32;
                    break;
                case "int2":
                    startid = col.valueAsIn32;
                    break;
                case "int3":
                    endid = col.valueAsIn32;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Reads the earliest and latest `Time` among the rows holding the lowest and the highest
        /// id. On failure the outputs stay at `DateTime.MinValue` and `DateTime.MaxValue`.
        /// </summary>
        public bool getTableDataStartEndDateTime(out DateTime start, out DateTime end, string tablename)
        {
            start = DateTime.MinValue;
            end = DateTime.MaxValue;
            start_t = -1;
            end_t = -1;

            string querystr = @"select min(time) as int1, max(time) as int2  from " + tablename +
                                  " where id=(select min(id) from " + tablename + ") OR " +
                                  " id=(select max(id) from " + tablename + ")";

            this.schcallbackhandler += this.startEndDt_handler;
            string resp;
            if (this.QuerySQL(querystr, out resp) <= 0)
            {
                this.schcallbackhandler -= this.startEndDt_handler;
                return false;
            }
            this.schcallbackhandler -= this.startEndDt_handler;

            // A missing alias leaves its field at -1, which counts as failure.
            if (start_t < 0 || end_t < 0 )
            {
                return false;
            }
            start = BelsaRio.Core.Utility.UNIXtoDateTime((long)start_t);
            end = BelsaRio.Core.Utility.UNIXtoDateTime((long)end_t);

            return true;
        }

        private void startEndDt_handler(schcell col)
        {
            switch (col.name)
            {
                case "int1":
                    start_t = col.valueAsIn32;
                    break;
                case "int2":
                    end_t = col.valueAsIn32;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Each value is the index byte that identifies a field on the wire, so numbers, not
        /// declaration order, matter, and each must be unique. `index_DONOTUSE` (0) has no schema
        /// entry, so a field byte 0 makes `unpackSQLRow` throw.
        /// </summary>
        public enum schema_index_enum
        {
            index_DeltaRangeInches = 0x33,
            index_DONOTUSE = 0,
            index_fixed1 = 0x26,
            index_fixed2 = 0x27,
            index_fixed3 = 40,
            index_fixed4 = 0x29,
            index_fixed5 = 0x2a,
            index_fixed6 = 0x2b,
            index_fixed7 = 0x2c,
            index_fixed8 = 0x2d,
            index_Magmax0 = 0x2e,
            index_Magmax1 = 0x30,
            index_Range = 0x2f,
            index_Volume0 = 0x31,
            index_Volume1 = 50,
            index_Bin = 12,
            index_Count = 13,
            index_Direction = 0x12,
            index_GapMs = 10,
            index_HeadwayMs = 11,
            index_id = 1,
            index_int1 = 0x16,
            index_int2 = 0x17,
            index_int3 = 0x18,
            index_int4 = 0x19,
            index_int5 = 0x1a,
            index_int6 = 0x1b,
            index_int7 = 0x1c,
            index_int8 = 0x1d,
            index_IntervalMinutes = 5,
            index_IntervalNo = 6,
            index_Lane = 3,
            index_Length = 0x10,
            index_name = 0x13,
            index_Occupancy = 8,
            index_query = 0x15,
            index_R1Id = 14,
            index_R2Id = 15,
            index_Speed = 4,
            index_Speed85 = 7,
            index_StartTs = 0x11,
            index_Time = 2,
            index_value = 20,
            index_Volume = 9,
            index_val1 = 30,
            index_val2 = 0x1f,
            index_val3 = 0x20,
            index_val4 = 0x21,
            index_val5 = 0x22,
            index_val6 = 0x23,
            index_val7 = 0x24,
            index_val8 = 0x25
        }

        /// <summary>
        /// Returns 1 after the last page or a cancel, returns 0 when a page decodes to no rows, and
        /// throws on a remote error or a skipped sequence number. The first request carries
        /// sequence number 0. After that, `curseqno` is the next number returned by
        /// `unpackSQLResp`.
        /// </summary>
        public int QuerySQL(string query, out string resp)
        {
            StringBuilder builder = new StringBuilder(0x3e8);
            int curseqno = 0;
            bool requestMore = false;
            int recBytes = 0;
            resp = string.Empty;
            do
            {
                string sql;
                if (this.sqlstatementevent != null)
                {
                    this.sqlstatementevent(query);
                }

                // Serial links ask for the 12KB size code and other links ask for 30KB, so the
                // flags sent are 6 on serial and 14 otherwise. Compression is always requested.
                byte commMode = this._comm.IsSerial ? (byte)QUERY_FLAGS_12KB : (byte)QUERY_FLAGS_30KB;
                byte[] rsp;
                // When this returns false the iteration does nothing and `requestMore` keeps its
                // last value. A failure on the first request therefore ends the loop and returns 1
                // with an empty `resp`, while a later failure repeats the request with the same
                // sequence number.
                if (this._comm.QueryRadarSQL(query, (byte)(QUERY_FLAG_COMPRESS | commMode), out rsp, curseqno))
                {                    
                    sqlPlayloadUnpackErrEnum respCode = this.unpackSQLResp(rsp, out requestMore, curseqno, out curseqno, out sql);
                    if (respCode == sqlPlayloadUnpackErrEnum.UNPACK_OK)
                    {
                        recBytes += rsp.Length;
                        if (sql != null)
                        {
                            sql = sql.Replace('\0', ' ');
                        }
                        // A page that decodes to nothing, or to a single empty-row newline,
                        // returns 0 at once. Rows appended from earlier pages are not returned in
                        // `resp`.
                        if (sql != null && 
                            ((sql.Length == 2 && sql.Contains("\r\n")) || sql == string.Empty ))
                        {
                            resp = "nothing returned (no result)";
                            return 0;
                        }
                        builder.Append(sql);
                        if ((rsp != null) && (this.progressevent != null))
                        {
                            // `curseqno` already holds the next number, so subtracting one reports
                            // this page's number.
                            this.progressevent(curseqno - 1, rsp.Length);
                        }
                    }
                    else if (respCode == sqlPlayloadUnpackErrEnum.UNPACK_REMOTE_ERR)
                    {

                        // Status packets always come back as `REMOTE_ERR`, so even status 0 throws
                        // here, with an empty message after the prefix.
                        throw new Exception(CodeStrings.HARD_SQLQueryError + sql);
                    }
                    else if (respCode == sqlPlayloadUnpackErrEnum.UNPACK_SEQ_NUM_DUP)
                    {
                        // Forces a retry of the same sequence number after clearing queued
                        // packets. In a do-while, `continue` jumps to the loop test, so the cancel
                        // check below is skipped.
                        requestMore = true;
                        Console.WriteLine(CodeStrings.HARD_SpeedlaneDupPacketFormat, curseqno);
                        this._comm.FlushIncomingPackets();
                        continue;
                    }
                    else if (respCode == sqlPlayloadUnpackErrEnum.UNPACK_SEQ_NUM_SKIP)
                    {
                        Console.WriteLine(CodeStrings.HARD_SpeedlaneSkipPacketFormat, curseqno);
                        throw new Exception(CodeStrings.HARD_SpeedlaneSkipPacket + curseqno);
                    }
                }
                if (this.cancelOngoingQuery)
                {
                    break;
                }
            } while (requestMore);
            resp = builder.ToString();
            return 1;
        }

        /// <summary>
        /// Runs `selectwhat` over consecutive id chunks of at most 2500 rows, up to and including
        /// `endid`. The rows are not returned; subscribers see them through the cell and row
        /// events. `additionalwhere` is appended after the id clause. Tracing startid 1 and endid
        /// 6000: the chunks are 1–2500, 2501–5000 and 5001–6000. Progress goes 42, 83, then 125,
        /// which is clamped to 100. The loop then ends because 7501 &gt; 6000.
        /// </summary>
        protected void itterateQueryOverIdRange(string selectwhat, string additionalwhere, int startid, int endid)
        {
            string sql; ;
            // When the span fits in one chunk, the limit is the span plus one. For 10–20 that
            // gives a single query with id<21.
            int limitSize = (endid - startid) > 2500 ? 2500 : endid - startid + 1; //speedlane limit

            int currStart = startid;
            int currEnd = startid + limitSize;
            this.OnProgressPct(0);
            do
            {
                string query = selectwhat + " where id>=" + currStart +
                                                   " AND id<" + (currEnd) + " " + additionalwhere;

                if (QuerySQL(query, out sql) < 0)
                {
                    throw new Exception("SQL query failed reading from startid:" + currStart + "through endid:" + currEnd);
                }
                if (this.cancelOngoingQuery)
                {
                    // Clears the flag that `QuerySQL` left set, so the next query is not cancelled
                    // at once.
                    this.cancelOngoingQuery = false;
                    break;
                }
                currStart += limitSize;
                currEnd += limitSize;
                // Clamping the end keeps the last chunk from asking for ids past `endid`.
                if (currEnd > (endid + 1))
                {
                    currEnd = (endid + 1);
                }

                // Measured from `currStart` after the advance, so the last chunk can exceed 100
                // and relies on `OnProgressPct` to clamp it.
                double pct = (double)(currStart - startid) / (double)(endid - startid) * 100;
                this.OnProgressPct((int)Math.Round(pct));

            } while (currStart <= endid && currEnd <= (endid + 1));
        }

        protected delegate void schCallbackDelegate(schcell col);

        protected delegate void schRowDecodeCompleteDelegate();

        /// <summary>
        /// `sqlMaxType` has no size in `GetTypeSize` and no decoder in `schcell.value`.
        /// </summary>
        public enum radarsqldatatype
        {
            sqlInt8,
            sqlInt16,
            sqlInt32,
            sqlInt64,
            sqlFixed16,
            sqlFixed32,
            sqlFloat,
            sqlDate,
            sqlText,
            sqlInvalid,
            sqlMaxType
        }

        /// <summary>
        /// Four bytes with no padding. Its size sets where row data begins.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack=1)]
        private struct SPEEDLANE_SQL_QUERY_RESP
        {
            public byte subid;
            public byte seqno;
            public byte flags;
            public byte schemarev;
        }

        /// <summary>
        /// Overlays the same first two bytes as the response header.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct SPEEDLANE_SQL_QUERY_STATUS
        {
            public byte subid;
            public byte status;
        }
        /// <summary>
        /// Holds one column's schema data plus its decoded value, boxed as int for Int8/16/32 and
        /// Date, long for Int64, float for Fixed16/32 and Float, and string for Text and Invalid.
        /// The accessors unbox with matching casts, so a cell whose value was never set throws on
        /// read.
        /// </summary>
        public class schcell
        {
            private object _value;
            public string name;
            public speedLaneSchema.radarsqldatatype type;
            public speedLaneSchema.schema_index_enum index;

            public schcell()
            {
            }

            public schcell(schcell cell)
            {
                this.name = cell.name;
                this.type = cell.type;
                this.index = cell.index;
            }

            /// <summary>
            /// Float kinds are rounded with `Math.Round`'s default to-even rule, so 2.5 gives 2.
            /// Int64 is cast, which in an unchecked context keeps only the low 32 bits. Text
            /// throws.
            /// </summary>
            public int valueAsIn32
            {
                get
                {
                    switch (this.type)
                    {
                        case speedLaneSchema.radarsqldatatype.sqlDate:
                            return (int)(int)this._value;

                        case speedLaneSchema.radarsqldatatype.sqlFixed16:
                        case speedLaneSchema.radarsqldatatype.sqlFixed32:
                        case speedLaneSchema.radarsqldatatype.sqlFloat:
                            return (int)Math.Round((double)((float)this._value));

                        case speedLaneSchema.radarsqldatatype.sqlInt8:
                        case speedLaneSchema.radarsqldatatype.sqlInt16:
                        case speedLaneSchema.radarsqldatatype.sqlInt32:
                            return (int)this._value;

                        case speedLaneSchema.radarsqldatatype.sqlInt64:
                            return (int)((long)this._value);
                    }
                    throw new Exception("Converting to int32 from " + this.type + "is not supported");
                }
            }

            /// <summary>
            /// Widens the int-boxed kinds and rounds the float kinds; text throws.
            /// </summary>
            public long valueAsInt64
            {
                get
                {
                    switch (this.type)
                    {
                        case speedLaneSchema.radarsqldatatype.sqlDate:
                            return (long)((int)this._value);

                        case speedLaneSchema.radarsqldatatype.sqlFixed16:
                        case speedLaneSchema.radarsqldatatype.sqlFixed32:
                        case speedLaneSchema.radarsqldatatype.sqlFloat:
                            return (long)Math.Round((double)((float)this._value));

                        case speedLaneSchema.radarsqldatatype.sqlInt8:
                        case speedLaneSchema.radarsqldatatype.sqlInt16:
                        case speedLaneSchema.radarsqldatatype.sqlInt32:
                            return (long)((int)this._value);

                        case speedLaneSchema.radarsqldatatype.sqlInt64:
                            return (long)this._value;
                    }
                    throw new Exception("Converting to int32 from " + this.type + "is not supported");
                }
            }

            /// <summary>
            /// Int64 values above 2^24 lose precision when converted to float.
            /// </summary>
            public float valueAsFloat
            {
                get
                {
                    switch (this.type)
                    {
                        case speedLaneSchema.radarsqldatatype.sqlDate:
                            return (float)((int)this._value);

                        case speedLaneSchema.radarsqldatatype.sqlFixed16:
                        case speedLaneSchema.radarsqldatatype.sqlFixed32:
                        case speedLaneSchema.radarsqldatatype.sqlFloat:
                            return (float)this._value;

                        case speedLaneSchema.radarsqldatatype.sqlInt8:
                        case speedLaneSchema.radarsqldatatype.sqlInt16:
                        case speedLaneSchema.radarsqldatatype.sqlInt32:
                            return (float)((int)this._value);

                        case speedLaneSchema.radarsqldatatype.sqlInt64:
                            return (float)((long)this._value);
                    }
                    throw new Exception("Converting to int32 from " + this.type + "is not supported");
                }
            }

            /// <summary>
            /// Integer kinds are read through `valueAsInt64` and treated as UNIX time; float and
            /// text kinds throw.
            /// </summary>
            public DateTime valueAsDateTime
            {
                get
                {
                    switch (this.type)
                    {
                        case speedLaneSchema.radarsqldatatype.sqlInt32:
                        case speedLaneSchema.radarsqldatatype.sqlInt64:
                        case speedLaneSchema.radarsqldatatype.sqlDate:
                            return BelsaRio.Core.Utility.UNIXtoDateTime(this.valueAsInt64);
                    }
                    throw new Exception("Converting to string from " + this.type + " is not supported");
                }
            }

            /// <summary>
            /// Decodes `data` by the `type` passed in, not by `this.type`; callers pass the same
            /// type. `BitConverter` uses host byte order. Int8 is sign-extended, so 0xFF gives -1.
            /// Fixed16 divides by 100, so the Int16 1000 gives 10.0. Fixed32 divides by 1000, so
            /// 12345 gives 12.345.
            /// </summary>
            public void value(speedLaneSchema.radarsqldatatype type, byte[] data)
            {
                switch (type)
                {
                    case speedLaneSchema.radarsqldatatype.sqlInt8:
                        {
                            sbyte num = (sbyte)data[0];
                            this._value = (int)num;
                            return;
                        }
                    case speedLaneSchema.radarsqldatatype.sqlInt16:
                        {
                            short num2 = BitConverter.ToInt16(data, 0);

                            this._value = (int)num2;
                            return;
                        }
                    case speedLaneSchema.radarsqldatatype.sqlInt32:
                        {
                            int num3 = BitConverter.ToInt32(data, 0);
                            this._value = num3;
                            return;
                        }
                    case speedLaneSchema.radarsqldatatype.sqlInt64:
                        {
                            long num4 = BitConverter.ToInt64(data, 0);
                            this._value = num4;
                            return;
                        }
                    case speedLaneSchema.radarsqldatatype.sqlFixed16:
                        {
                            float num5 = (float)(((float)BitConverter.ToInt16(data, 0)) / 100.0);
                            this._value = num5;
                            return;
                        }
                    case speedLaneSchema.radarsqldatatype.sqlFixed32:
                        {
                            float num6 = (float)(((float)BitConverter.ToInt32(data, 0)) / 1000.0);
                            this._value = num6;
                            return;
                        }
                    case speedLaneSchema.radarsqldatatype.sqlFloat:
                        {
                            float num7 = BitConverter.ToSingle(data, 0);
                            this._value = num7;
                            return;
                        }
                    case speedLaneSchema.radarsqldatatype.sqlDate:
                        {
                            int num = BitConverter.ToInt32(data, 0);
                            this._value = num;
                            return;
                        }
                    case speedLaneSchema.radarsqldatatype.sqlText:
                    case speedLaneSchema.radarsqldatatype.sqlInvalid:
                        {
                            string text = Encoding.ASCII.GetString(data);
                            // `new char[1]` holds a single '\0', so this strips the trailing
                            // terminator or terminators.
                            text = text.TrimEnd(new char[1]);
                            this._value = text;
                            return;
                        }
                }
                throw new Exception("count not find speedlanesqlenum:" + type);
            }

            /// <summary>
            /// Declared without `override`, so this runs only through a `schcell`-typed reference;
            /// holding the cell as object reaches `Object.ToString`. Dates are converted from UNIX
            /// time and formatted with `DateTime.ToString`. `sqlInvalid` throws here even though
            /// `value` accepts it.
            /// </summary>
            public string ToString()
            {
                switch (this.type)
                {
                    case speedLaneSchema.radarsqldatatype.sqlInt8:
                    case speedLaneSchema.radarsqldatatype.sqlInt16:
                    case speedLaneSchema.radarsqldatatype.sqlInt32:
                        return ((int)this._value).ToString();

                    case speedLaneSchema.radarsqldatatype.sqlInt64:
                        return ((long)this._value).ToString();

                    case speedLaneSchema.radarsqldatatype.sqlDate:
                        return BelsaRio.Core.Utility.UNIXtoDateTime((long)((int)this._value)).ToString();

                    case speedLaneSchema.radarsqldatatype.sqlFixed16:
                    case speedLaneSchema.radarsqldatatype.sqlFixed32:
                    case speedLaneSchema.radarsqldatatype.sqlFloat:
                        return ((float)this._value).ToString();

                    case speedLaneSchema.radarsqldatatype.sqlText:
                        return ((string)this._value);
                }
                throw new Exception("Converting to string from " + this.type + " is not supported");
            }
        }

        /// <summary>
        /// `packetno` is the sequence number of the page just accepted, and `bytes` is its raw
        /// reply length before any inflation.
        /// </summary>
        public delegate void progressdelegate(int packetno, int bytes);
        public delegate void progressPctCompleteDelegate(int pct);
        public delegate void sqlstatementdelgate(string sqlstatement);
    }
}
