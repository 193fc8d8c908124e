/*
 * Reads radar data files made of fixed 264-byte pages, splits each page into headed records, and
 * either writes them out as a CSV file beside the input or groups them into record sets that are
 * stored through SQLiteDAL. For import, BuildRecordSets gets a flat list of raw records from
 * ScanDatFileToList and sorts it. It then cuts the list into segments at boot status records and
 * at lane variables set to zero, and turns each segment into per-type recSetInFlash groups through
 * ScanDatList and the UpdateRecord overloads. ImportRecList writes those groups to the database.
 * OpenWrite or OpenAppend, then SaveChunk, then Close share the fs and bw writer pair, and
 * SaveRawSpeedLane stores vehicle lists handed to it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Data;
using System.Runtime.InteropServices;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.Core;
using BelsaRio.DAL;
using BelsaRio.Models;
using BelsaRio.Models.Comm;

namespace BelsaRio.StatsAnalyzer.Data
{
    /// <summary>
    /// Holds two kinds of state: the fs and bw pair used by the chunk-writing methods, and
    /// ImportCount plus the StatusCallBack event used during import; the parsing methods themselves
    /// keep their state in locals and ref parameters.
    /// </summary>
    public class RadarFile : IRadarFile 
    {
        /// <summary>
        /// Set together with bw by OpenWrite or OpenAppend and cleared together by Close; while bw
        /// is null, SaveChunk writes nothing and returns false.
        /// </summary>
        private FileStream fs = null;
        private BinaryWriter bw = null;

        //constructors
        public RadarFile()
        {
        }

        public RadarFile(bool nosql)
        {
        }

        /// <summary>
        /// A small fixed-size window with one continuous progress bar; callers set Minimum and
        /// Maximum, then call Increment as work advances.
        /// </summary>
        class initprogressform : Form
        {
            private ProgressBar progressbar;
            public initprogressform(string title)
            {
                Name = StringResources.STR_Progress;
                Text = title;
                MinimizeBox = false;
                MaximizeBox = false;
                this.Size = new System.Drawing.Size(300, 100);
                try
                {
                    // Application.OpenForms[0] throws when no form is open, and setting MdiParent
                    // throws when that form is not an MDI container, so the empty catch leaves the
                    // progress form as a top-level window in either case.
                    MdiParent = Application.OpenForms[0];
                }
                catch { }

                progressbar = new ProgressBar();
                System.Drawing.Point progressLoc = new System.Drawing.Point(20, 20);
                progressbar.Location = progressLoc;
                progressbar.Size = new System.Drawing.Size(250, 25);
                progressbar.Style = ProgressBarStyle.Continuous;
                this.Controls.Add(progressbar);
                TopMost = true;

            }
            /// <summary>
            /// Write-only pass-through to the bar; set it before calling Increment so the
            /// increments are measured against the right range.
            /// </summary>
            public int Maximum
            {
                set
                {
                    progressbar.Maximum = value;
                }
            }
            public int Minimum
            {
                set
                {
                    progressbar.Minimum = value;
                }
            }
            public void Increment(int amount)
            {
                progressbar.Increment(amount);
            }

        }

        /// <summary>
        /// Creates the file or truncates an existing one, then wraps it in a BinaryWriter for
        /// SaveChunk. On failure it shows the message and returns false without touching fs or bw.
        /// The fields are simply overwritten on success, so Close should be called before another
        /// file is opened.
        /// </summary>
        public bool OpenWrite(string filename)
        {
            try
            {
                fs = new FileStream(filename, FileMode.Create);
                bw = new BinaryWriter(fs);
                return true;
            }
            catch (Exception err)
            {
                MessageBox.Show(StringResources.STR_ErrorOpeningFileToSaveData + err.Message);
                return false;
            }

        }
        //open specified existing file for appends
        public bool OpenAppend(string filename)
        {
            try
            {
                // FileMode.Append needs FileAccess.Write; it opens an existing file positioned at
                // its end or creates a new one, so later SaveChunk calls add bytes after the
                // current contents.
                fs = new FileStream(filename, FileMode.Append, FileAccess.Write);
                bw = new BinaryWriter(fs);
                return true;
            }
            catch (Exception err)
            {
                MessageBox.Show(StringResources.STR_ErrorOpeningFileToSaveData + err.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes the upper edge of each bin as a header row, so bin i is labelled (i + 1) *
        /// binwidth; for example numbins 3 and binwidth 5 give "5,10,15". Unlike
        /// writeLaneBinHeader, it writes no leading cell for the date column that each data row
        /// starts with.
        /// </summary>
        private void writeBinHeader(StreamWriter sw, int numbins, int binwidth)
        {
            for (int i = 0; i < numbins; i++) 
            {
                sw.Write("{0}", (i + 1) * binwidth);
                if (i != (numbins - 1))
                {
                    sw.Write(",");
                }
            }
            sw.Write("\n");
        }

        /// <summary>
        /// Writes "Lane#:" in the first cell so that it lines up with the date column of the data
        /// rows, then the lane numbers from 1; for example numbins 8 gives
        /// "Lane#:,1,2,3,4,5,6,7,8".
        /// </summary>
        private void writeLaneBinHeader(StreamWriter sw, int numbins)
        {
            sw.Write("Lane#:,");
            for (int i = 0; i < numbins; i++)
            {
                sw.Write("{0}", (i+1));
                if (i != (numbins - 1))
                {
                    sw.Write(",");
                }
            }
            sw.Write("\n");
        }

        //restore original array from compressed records
        private ushort[] decompress(int mapsize, byte[] inbuf, int payloadlen)
        {
            int noOfLanes;
            // Convenience overload for callers that need only the expanded values; the lane count
            // reported by the full overload is discarded.
            return decompress(mapsize, inbuf, payloadlen, out noOfLanes);
        }

        /// <summary>
        /// Expands a record whose first mapsize bytes are a bitmap and whose remaining bytes hold
        /// one packed value per set bit, in bit order. Each value is 1 or 2 bytes wide, and slots
        /// whose bit is clear stay 0. A 4-byte map gives 32 slots and a 1-byte map gives 8. For
        /// example, with mapsize 1, bitmap 0x05 (bits 0 and 2) and payloadlen 5, there are 2 values
        /// of (5 - 1) / 2 = 2 bytes each, so slots 0 and 2 are filled from bytes 1-2 and 3-4, and
        /// noOfLanes is 3.
        /// </summary>
        private ushort[] decompress(int mapsize, byte[] inbuf, int payloadlen, out int noOfLanes)
        {
            noOfLanes = 0;
            ushort[] ubuf;
            uint bitmap;
            if (mapsize == 4)
            {
                ubuf = new ushort[32];
                if (payloadlen == 0)
                    return ubuf;
                // The bitmap is read from the start of inbuf, so callers must pass the payload
                // with its map first, not the record header.
                bitmap = (uint)Utility.ReadStruct(inbuf, typeof(uint));
            }
            else if (mapsize == 1)
            {
                ubuf = new ushort[8];
                if (payloadlen == 0)
                    return ubuf;
                bitmap = (byte)Utility.ReadStruct(inbuf, typeof(byte));
            }
            else throw new Exception("Map size not supported. Contact support@vendor.example size=" + mapsize);

            if (payloadlen == 0)
                return ubuf;

            // A zero bitmap would leave no set bits, and the block size calculation below divides
            // by the set-bit count, so it is rejected before that division.
            if (bitmap == 0)
                throw new Exception("Map value of 0 not supported. Contact support@vendor.example size=" + mapsize);
            int idx = 0;

            if (payloadlen == 0)
                return ubuf;
            // Counts the set bits in idx and keeps the highest set bit, so noOfLanes covers
            // everything up to the last present slot even when lower slots are missing.
            int lastBitSet = 0;
            //work out number of bits set
            for (int i = 0; i < mapsize * 8; i++)
            {
                if ((bitmap & (Int64)(((Int64)1) << i)) > 0)
                {
                    idx++;
                    lastBitSet = i;
                }
            }
            noOfLanes = lastBitSet + 1;
            // The bytes after the map must split evenly into one block per set bit. For example, a
            // 4-byte map with 3 bits set and payloadlen 10 gives (10 - 4) / 3 = 2 bytes per value,
            // and 2 * 3 + 4 = 10 passes the check. A payloadlen of 11 would also give 2 but fail
            // the check and throw.
            int blocksize = 0;
            //figure out number of bytes for each record
            blocksize = ((payloadlen - mapsize) / idx);

            //sanity check
            if (blocksize * idx + mapsize != payloadlen)
                throw new Exception("Bad binsize in decompressing record. binsize=" + blocksize + ", mapsize=" + mapsize + ", payloadlen=" + payloadlen);

            // Scratch buffer so that each two-byte value can go through ReadStruct as a UInt16.
            byte[] tmpbuf = new byte[2];

            // idx is reused here as the position of the next packed value, counting only set bits,
            // not slot numbers.
            idx = 0;

            for (int i = 0; i < mapsize * 8; i++)
            {
                if ((bitmap & (Int64)(((Int64)1) << i)) == (Int64)(((Int64)1) << i))
                {
                    // One-byte values are widened directly, so each slot ends up between 0 and
                    // 255.
                    if (blocksize == 1)
                    {
                        ubuf[i] = inbuf[mapsize + idx];
                        idx++;
                    }
                    else if (blocksize == 2)
                    {
                        // Two-byte values start 2 * idx bytes after the map; the third set bit,
                        // for example, reads bytes mapsize + 4 and mapsize + 5.
                        int tmp = (2 * idx);
                        tmpbuf[0] = inbuf[mapsize + tmp];
                        tmpbuf[1] = inbuf[mapsize + tmp + 1];
                        ubuf[i] = (ushort)Utility.ReadStruct(tmpbuf, typeof(UInt16));
                        idx++;
                    }
                    else throw new Exception("binsize not supported. size=" + blocksize);
                }
            }
            return ubuf;
        }

        //read  .bin files from desk and save .csv to desk
        public bool OpenReadBinary(string filename, out string units)
        {
            // Converts the file into filename + ".csv" with one row per histogram or lane-count
            // record: the record time, then its bin values. It returns true when the input ends
            // after at least one row was written, or when a page with version 0xFF is reached. It
            // returns false when the files cannot be opened, when a page is short, when no row was
            // written, or when the old uncompressed and the compressed histogram families are
            // mixed. units reports km/h only when a KPH record wrote the header.
            BinaryReader br;
            StreamWriter sw;
            
            // The CRC object is reused for every page; each page's check starts from its own
            // docrc16 call.
            crc16 crc16 = new crc16(0);
            Int32 count = 0;
            Int32 hit_count = 0;
            FileStream fin;
            FileStream fout;
            // once1 marks an uncompressed histogram (MPH5 or KPH10), once2 a compressed one (MPH3
            // or KPH5), once3 and once4 that an MPH or a KPH record wrote the header, once5 that
            // any header was written, and warnOnce that the mixed-unit message was already shown.
            Boolean once1 = false, once2 = false, once3 = false, once4 = false, once5 = false, warnOnce = false;

            // Default result, so callers get mph when the read fails or only lane counts were
            // found.
            units = CodeStrings.HARD_MPH;

            try
            {
                fin = System.IO.File.OpenRead(filename);
                // FileMode.Create replaces any earlier CSV of the same name, so re-running the
                // export overwrites the previous output.
                fout = System.IO.File.Open(filename + ".csv", FileMode.Create);
                br = new BinaryReader(fin);
                sw = new StreamWriter(fout);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                return false;
            }

            // The finally block closes the reader, the writer and both streams on every return
            // from this block, including the early false returns and any exception thrown while
            // decoding.
            try
            {
                while (true)
                {
                    // Each page is 264 bytes; a zero-length read is the normal end of input, while
                    // any other length means the file ends in the middle of a page.
                    Byte[] pageBytes = br.ReadBytes(264);
                    if (pageBytes.Length == 0)
                    {
                        // An input that ends without a single written row counts as a failure even
                        // though an empty CSV file has been created.
                        if (hit_count == 0)
                        {
                            return false;
                        }
                        if (once3)
                            units = CodeStrings.HARD_MPH;
                        if (once4)
                            units = "km/h";
                        return true;
                    }
                    if (pageBytes.Length != 264)
                    {
                        MessageBox.Show(String.Format(StringResources.STR_ShortReadFormatMessage, pageBytes.Length, filename));
                        return false;
                    }

                    FS_OOB fsOOB = new FS_OOB();
                    // The CRC covers the first 262 of the 264 bytes and is computed before the
                    // page is parsed into FS_PAGE_STRUCT.
                    UInt16 crc = crc16.docrc16(pageBytes, 262);
                    FS_PAGE_STRUCT pageStruct = (FS_PAGE_STRUCT)Utility.ReadStruct(pageBytes, typeof(FS_PAGE_STRUCT));
                    // A version byte of 0xFF ends the read as a success and reports how many pages
                    // were processed; the hit_count test used at the end of input does not apply
                    // here.
                    if (pageStruct.fsoob.version == (Byte)0xFF)
                    {
                        MessageBox.Show(count + " Pages read from file.");
                        if (once3)
                            units = CodeStrings.HARD_MPH;
                        if (once4)
                            units = "km/h";
                        return true;
                    }

                    // A CRC mismatch here is only reported, and the page is still decoded and
                    // written; ScanDatFileToList instead stops reading at the first mismatch.
                    if (crc != pageStruct.fsoob.crc)
                    {
                        MessageBox.Show(String.Format(StringResources.STR_CalculatedCrcFormat, crc, pageStruct.fsoob.crc, pageStruct.fsoob.version, Marshal.SizeOf(fsOOB), Marshal.SizeOf(pageStruct)));
                    }

                    Int32 cnt = 0;
                    Int32 index = 0;

                    // Records live in the first 256 bytes of a page; ba is a scratch copy used
                    // first for each header and then for the payload that follows it.
                    Byte[] ba = new byte[256];

                    while (true)
                    {
                        // Stops when fewer bytes remain than a full header needs, so a header is
                        // never read across the end of the record area.
                        if (index > 256 - Marshal.SizeOf(typeof(FS_RECORD_HEADER)))
                        {
                            break;
                        }
                        //read it out again so that padding bytes are added 
                        System.Array.Copy(pageBytes, index, ba, 0, Marshal.SizeOf(typeof(FS_RECORD_HEADER)));
                        // index now points at the first payload byte of this record.
                        index += Marshal.SizeOf(typeof(FS_RECORD_HEADER));

                        FS_RECORD_HEADER fsRecHeader = (FS_RECORD_HEADER)Utility.ReadStruct(ba, typeof(FS_RECORD_HEADER));

                        // Any mark other than 0xAA ends the record list for this page, and the
                        // rest of its record area is skipped.
                        if (fsRecHeader.mark != 0xAA)
                        {
                            break;
                        }

                        DateTime dt = Utility.UNIXtoDateTime(fsRecHeader.timet);

                        cnt++;

                        //read it from the original array
                        System.Array.Copy(pageBytes, index, ba, 0, 256 - index);
                        // The header's len counts the header and the payload together; for
                        // example, len 20 with an 8-byte header would leave 12 payload bytes.
                        Int32 sectlen = fsRecHeader.len - Marshal.SizeOf(typeof(FS_RECORD_HEADER));

                        // Record types without a case write nothing but are still stepped over by
                        // index += sectlen below.
                        switch (fsRecHeader.type)
                        {
                            // Once a KPH header exists, MPH rows are refused and the mixed-unit
                            // warning is shown once. Otherwise each payload byte becomes one
                            // column, and the first such record sets the header width to sectlen
                            // bins at this type's bin width.
                            case FLASH_STORAGE_RECORD.RECORD_HIST_MPH5:
                                once1 = true;
                                if (once4)
                                {
                                    if (warnOnce == false)
                                    {
                                        MessageBox.Show(StringResources.STR_CanNotHandleMixedRecordTypes);
                                    }
                                    warnOnce = true;
                                }
                                else
                                {
                                    hit_count++;
                                    if (once5 == false)
                                    {
                                        writeBinHeader(sw, sectlen, RecInfo.binwidth(fsRecHeader.type));
                                        once5 = true;
                                        once3 = true;
                                    }
                                    sw.Write(dt.ToString() + ",");
                                    for (Int32 i = 0; i < sectlen; i++)
                                    {
                                        sw.Write("{0}", ba[i]);
                                        if (i != (sectlen - 1))
                                        {
                                            sw.Write(",");
                                        }
                                    }
                                    sw.Write("\n");
                                }
                                break;
                            // Mirror of the MPH5 case: once an MPH header exists, KPH rows are
                            // refused, and a KPH10 record that writes the header sets once4 so
                            // units becomes km/h.
                            case FLASH_STORAGE_RECORD.RECORD_HIST_KPH10:
                                once1 = true;
                                if (once3)
                                {
                                    if (warnOnce == false)
                                    {
                                        MessageBox.Show(StringResources.STR_MPHRecordsHaveBeenFound);
                                    }
                                    warnOnce = true;
                                }
                                else 
                                {
                                    hit_count++;
                                    if (once5 == false)
                                    {
                                        writeBinHeader(sw, sectlen, RecInfo.binwidth(fsRecHeader.type));
                                        once5 = true;
                                        once4 = true;
                                    }
                                    sw.Write(dt.ToString() + ",");
                                    for (Int32 i = 0; i < sectlen; i++)
                                    {
                                        sw.Write("{0}", ba[i]);
                                        if (i != (sectlen - 1))
                                        {
                                            sw.Write(",");
                                        }
                                    }
                                    sw.Write("\n");
                                }
                                break;
                            // Compressed with a 4-byte map, so every row has 32 columns, with zero
                            // for bins that were absent from the record.
                            case FLASH_STORAGE_RECORD.RECORD_HIST_MPH3:
                                once2 = true;
                                if (once4)
                                {
                                    if (warnOnce == false)
                                    {
                                        MessageBox.Show(StringResources.STR_CanNotHandleMixedRecordTypes);
                                    }
                                    warnOnce = true;
                                }
                                else 
                                {
                                    hit_count++;
                                    ushort[] retbufs = decompress(4, ba, sectlen);
                                    if (once5 == false)
                                    {
                                        writeBinHeader(sw, retbufs.Length, RecInfo.binwidth(fsRecHeader.type));
                                        once5 = true;
                                        once3 = true;
                                    }
                                    sw.Write(dt.ToString() + ",");
                                    for (Int32 i = 0; i < retbufs.Length; i++)
                                    {
                                        sw.Write("{0}", retbufs[i]);
                                        if (i != (retbufs.Length - 1))
                                        {
                                            sw.Write(",");
                                        }
                                    }
                                    sw.Write("\n");
                                }
                                break;
                            // Mirror of the MPH3 case for KPH: refused after an MPH header, and
                            // sets once4 if it writes the header.
                            case FLASH_STORAGE_RECORD.RECORD_HIST_KPH5:
                                once2 = true;
                                if (once3)
                                {
                                    if (warnOnce == false)
                                    {
                                        MessageBox.Show(StringResources.STR_MPHRecordsHaveBeenFound);
                                    }
                                    warnOnce = true;
                                }
                                else 
                                {
                                    hit_count++;
                                    ushort[] retbuf = decompress(4, ba, sectlen);
                                    if (once5 == false)
                                    {
                                        writeBinHeader(sw, retbuf.Length, RecInfo.binwidth(fsRecHeader.type));
                                        once5 = true;
                                        once4 = true;
                                    }
                                    sw.Write(dt.ToString() + ",");
                                    for (Int32 i = 0; i < retbuf.Length; i++)
                                    {
                                        sw.Write("{0}", retbuf[i]);
                                        if (i != (retbuf.Length - 1))
                                        {
                                            sw.Write(",");
                                        }
                                    }
                                    sw.Write("\n");
                                }
                                break;
                            // Expanded with a 1-byte map into 8 lane columns. once5 is shared by
                            // all cases, so the header is whichever kind the first written record
                            // produced. This case sets neither once3 nor once4, so it does not
                            // affect units or the mixed-unit checks.
                            case FLASH_STORAGE_RECORD.RECORD_LANE_CNT:
                                {
                                    hit_count++;
                                    ushort[] retbuf = decompress(1, ba, sectlen);
                                    if (once5 == false)
                                    {
                                        writeLaneBinHeader(sw, retbuf.Length);
                                        once5 = true;
                                    }
                                    sw.Write(dt.ToString() + ",");
                                    for (Int32 i = 0; i < retbuf.Length; i++)
                                    {
                                        sw.Write("{0}", retbuf[i]);
                                        if (i != (retbuf.Length - 1))
                                        {
                                            sw.Write(",");
                                        }
                                    }
                                    sw.Write("\n");
                                    break;
                                }
                        }
                        // Checked after every record: once both histogram families have been seen,
                        // the read stops with false, leaving a partial CSV that the finally block
                        // closes.
                        if (once2 && once1)
                        {
                            MessageBox.Show(StringResources.STR_MixedOldStyle, StringResources.STR_MixedRecordsError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        // Skips this record's payload so that the next header is read right after
                        // it.
                        index += sectlen;
                    }
                    // count counts pages and is used only in the message shown at the 0xFF version
                    // page.
                    count++;
                }
            }
            finally
            {
                br.Close();
                sw.Close();
                fin.Close();
                fout.Close();
            }
        }

        /// <summary>
        /// Adds one bin array to the set with this id and widens its date range to include recdate.
        /// The lookup uses a probe built from id alone, so it depends on how recSetInFlash defines
        /// equality. Callers check Contains first, so a miss only trips the debug assertion. The
        /// element is written back so the change reaches the list even if recSetInFlash is a value
        /// type.
        /// </summary>
        private void UpdateRecord(List<recSetInFlash> recsfound, FLASH_STORAGE_RECORD id, DateTime recdate, ushort[] bins)
        {

            int idx = recsfound.IndexOf(new recSetInFlash(id));
            if (idx < 0)
            {
                Debug.Assert(false);
                return;
            }

            recSetInFlash rsif = recsfound[idx];
            if (rsif.startdt > recdate)
                rsif.startdt = recdate;

            if (rsif.enddt < recdate)
                rsif.enddt = recdate;

            rsif.AddData(recdate, bins);

            recsfound[idx] = rsif;
        }

        /// <summary>
        /// Same lookup, range widening and write-back as the bin overload, for one target speed
        /// with its vehicle class and sequence number.
        /// </summary>
        private void UpdateRecord(List<recSetInFlash> recsfound, FLASH_STORAGE_RECORD id, DateTime recdate, float speed, TARGET_VEHCLASS vclass, int sequenceNumber)
        {

            int idx = recsfound.IndexOf(new recSetInFlash(id));
            if (idx < 0)
            {
                Debug.Assert(false);
                return;
            }

            recSetInFlash rsif = recsfound[idx];
            if (rsif.startdt > recdate)
                rsif.startdt = recdate;

            if (rsif.enddt < recdate)
                rsif.enddt = recdate;

            rsif.AddData(recdate, speed, vclass, sequenceNumber);

            recsfound[idx] = rsif;
        }

        /// <summary>
        /// Same pattern for a target speed tagged with a lane instead of a vehicle class; used for
        /// the TGZL records, whose speed keeps its sign.
        /// </summary>
        private void UpdateRecord(List<recSetInFlash> recsfound, FLASH_STORAGE_RECORD id, DateTime recdate, float speed, LaneEnum lane, int sequenceNumber)
        {

            int idx = recsfound.IndexOf(new recSetInFlash(id));
            if (idx < 0)
            {
                Debug.Assert(false);
                return;
            }

            recSetInFlash rsif = recsfound[idx];
            if (rsif.startdt > recdate)
                rsif.startdt = recdate;

            if (rsif.enddt < recdate)
                rsif.enddt = recdate;

            rsif.AddData(recdate, speed, lane, sequenceNumber);

            recsfound[idx] = rsif;
        }

        /// <summary>
        /// Same pattern for a status sample of voltage, mAh and temperature.
        /// </summary>
        private void UpdateRecord(List<recSetInFlash> recsfound, FLASH_STORAGE_RECORD id, DateTime recdate, float volts, int mAh, int degC)
        {

            int idx = recsfound.IndexOf(new recSetInFlash(id));
            if (idx < 0)
            {
                Debug.Assert(false);
                return;
            }

            recSetInFlash rsif = recsfound[idx];
            if (rsif.startdt > recdate)
                rsif.startdt = recdate;

            if (rsif.enddt < recdate)
                rsif.enddt = recdate;

            rsif.AddData(recdate, volts, mAh, degC);

            recsfound[idx] = rsif;
        }

        /// <summary>
        /// Folds raw records into one recSetInFlash per id. Histogram, lane-count, status and TGZL
        /// records keep their own type, while every centilog variant and every TGZ target lands in
        /// one of four ids: MPH or KPH, in or out. lastSerialNumber and targetIndex are ref so that
        /// numbering carries across the calls made for consecutive segments. targetIndex restarts
        /// at 0 whenever the serial number changes, and each target gets sequenceNumber = serial *
        /// 256 + targetIndex; serial 12 with targetIndex 5 gives 3077.
        /// </summary>
        private recSetInFlash[] ScanDatList(List<RawDatFileRecord> recs, ref long lastSerialNumber, ref int targetIndex)
        {
            List<recSetInFlash> recsfound = new List<recSetInFlash>();
            int sequenceNumber;

            foreach (RawDatFileRecord datrec in recs)
            {
                if (lastSerialNumber != datrec.m_serialNo)
                {
                    lastSerialNumber = datrec.m_serialNo;
                    targetIndex = 0;
                }
                // Writes each record's type and serial number to the console as it is processed.
                System.Console.WriteLine("{0} {1}", datrec.m_header.type.ToString(), datrec.m_serialNo);
                FS_RECORD_HEADER hdr = datrec.m_header;
                DateTime dt = Utility.UNIXtoDateTime(hdr.timet);
                Int32 len = datrec.m_buffer.Length;

                Byte[] msgpayload = datrec.m_buffer;

                switch (hdr.type)
                {
                    case FLASH_STORAGE_RECORD.RECORD_HIST_MPH5:
                    case FLASH_STORAGE_RECORD.RECORD_HIST_KPH10:
                        // Uncompressed histograms store one bin per payload byte, so the bin count
                        // equals the payload length.
                        ushort[] retbufs = new ushort[len];
                        for (Int32 i = 0; i < len; i++)
                        {
                            retbufs[i] = msgpayload[i];
                        }
                        if (!recsfound.Contains(new recSetInFlash(hdr.type)))
                        {
                            recsfound.Add(new recSetInFlash(dt, retbufs)
                                {
                                    recid = hdr.type,
                                    enddt = dt,
                                    startdt = dt
                                });
                        }
                        else
                        {
                            UpdateRecord(recsfound, hdr.type, dt, retbufs);
                        }
                        break;
                    case FLASH_STORAGE_RECORD.RECORD_HIST_MPH3:
                    case FLASH_STORAGE_RECORD.RECORD_HIST_KPH5:
                        ushort[] retbuf = null;

                        // A decompression error discards every set built so far in this call, and
                        // the caller gets an empty array, which ShouldAddSet rejects.
                        try
                        {
                            retbuf = decompress(4, msgpayload, len);
                        }
                        catch (Exception err)
                        {
                            MessageBox.Show("Error parsing file during decompression of record. Err=" + err.Message);
                            return new List<recSetInFlash>().ToArray(); ;
                        }

                        if (!recsfound.Contains(new recSetInFlash(hdr.type)))
                        {
                            recsfound.Add(new recSetInFlash(dt, retbuf)
                                {
                                    recid = hdr.type,
                                    enddt = dt,
                                    startdt = dt
                                });
                        }
                        else
                        {
                            UpdateRecord(recsfound, hdr.type, dt, retbuf);
                        }
                        break;
                    case FLASH_STORAGE_RECORD.RECORD_LANE_CNT:
                        ushort[] retbuf2 = null;

                        try
                        {
                            int numLanes = 0;
                            // Only the slots up to the highest set bit are kept; bitmap 0x05 keeps
                            // 3 values. numLanes is 0 only for an empty payload, which is stored
                            // as a single zero bin.
                            ushort[] dc = decompress(1, msgpayload, len, out numLanes);
                            if (numLanes > 0)
                            {
                                retbuf2 = new ushort[numLanes];
                                for (int i = 0; i < numLanes; ++i)
                                {
                                    retbuf2[i] = dc[i];
                                }
                            }
                            else
                            {
                                retbuf2 = new ushort[1];
                            }
                        }
                        catch (Exception err)
                        {
                            MessageBox.Show("Error parsing file during decompression of record. Err=" + err.Message);
                            return new List<recSetInFlash>().ToArray(); ;
                        }

                        if (!recsfound.Contains(new recSetInFlash(hdr.type)))
                        {
                            recsfound.Add(new recSetInFlash(dt, retbuf2)
                            {
                                recid = hdr.type,
                                enddt = dt,
                                startdt = dt
                            });
                        }
                        else
                        {
                            UpdateRecord(recsfound, hdr.type, dt, retbuf2);
                        }
                        break;
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH:
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_SM:
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_MED:
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_LG:
                        // The first two payload bytes are the speed in hundredths, so 4525 becomes
                        // 45.25. The class comes from the record type, and all four incoming MPH
                        // variants are stored under RECORD_TGCENTILOG_MPH.
                        UInt16 num = (ushort)Utility.ReadStruct(msgpayload, typeof(UInt16));

                        sequenceNumber = ((int)lastSerialNumber * 256) + targetIndex;

                        if (!recsfound.Contains(new recSetInFlash(FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH)))
                        {
                            recsfound.Add(new recSetInFlash(dt, (float)((double)num / 100.0), RecInfo.vehclass(hdr.type), sequenceNumber)
                            {
                                recid = FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH,
                                enddt = dt,
                                startdt = dt
                            });
                        }
                        else
                        {
                            UpdateRecord(recsfound, FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH, dt, (float)((double)num / 100.0), RecInfo.vehclass(hdr.type), sequenceNumber);
                        }

                        // Every target consumes one sequence slot, whether it created a new set or
                        // joined an existing one.
                        targetIndex++;

                        break;
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH:
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_SM:
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_MED:
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_LG:
                        // Same decoding as the MPH case, with all incoming KPH variants grouped
                        // under RECORD_TGCENTILOG_KPH.
                        UInt16 val = (ushort)Utility.ReadStruct(msgpayload, typeof(UInt16));

                        sequenceNumber = ((int)lastSerialNumber * 256) + targetIndex;

                        if (!recsfound.Contains(new recSetInFlash(FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH)))
                        {
                            recsfound.Add(new recSetInFlash(dt, (float)((double)val / 100.0), RecInfo.vehclass(hdr.type), sequenceNumber)
                            {
                                recid = FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH,
                                enddt = dt,
                                startdt = dt
                            });
                        }
                        else
                        {
                            UpdateRecord(recsfound, FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH, dt, (float)((double)val / 100.0), RecInfo.vehclass(hdr.type), sequenceNumber);
                        }

                        targetIndex++;

                        break;

                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT:
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_SM:
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_MED:
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_LG:
                        // Outgoing MPH variants are grouped under RECORD_TGCENTILOG_MPH_OUT, with
                        // the same hundredths scaling and sequence numbering.
                        UInt16 num1 = (ushort)Utility.ReadStruct(msgpayload, typeof(UInt16));

                        sequenceNumber = ((int)lastSerialNumber * 256) + targetIndex;

                        if (!recsfound.Contains(new recSetInFlash(FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT)))
                        {
                            recsfound.Add(new recSetInFlash(dt, (float)((double)num1 / 100.0), RecInfo.vehclass(hdr.type), sequenceNumber)
                            {
                                recid = FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT,
                                enddt = dt,
                                startdt = dt
                            });
                        }
                        else
                        {
                            UpdateRecord(recsfound, FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT, dt, (float)((double)num1 / 100.0), RecInfo.vehclass(hdr.type), sequenceNumber);
                        }

                        targetIndex++;

                        break;
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT:
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_SM:
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_MED:
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_LG:
                        // Outgoing KPH variants are grouped under RECORD_TGCENTILOG_KPH_OUT.
                        UInt16 val1 = (ushort)Utility.ReadStruct(msgpayload, typeof(UInt16));

                        sequenceNumber = ((int)lastSerialNumber * 256) + targetIndex;

                        if (!recsfound.Contains(new recSetInFlash(FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT)))
                        {
                            recsfound.Add(new recSetInFlash(dt, (float)((double)val1 / 100.0), RecInfo.vehclass(hdr.type), sequenceNumber)
                            {
                                recid = FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT,
                                enddt = dt,
                                startdt = dt
                            });
                        }
                        else
                        {
                            UpdateRecord(recsfound, FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT, dt, (float)((double)val1 / 100.0), RecInfo.vehclass(hdr.type), sequenceNumber);
                        }

                        targetIndex++;

                        break;
                      
                    case FLASH_STORAGE_RECORD.RECORD_STATUS:
                        //there were instances where status message length was 16 and got out of synch due to wrong padding, this code would throw an exception just in those situations
                        if (len >= Marshal.SizeOf(typeof(FS_RECORD_STATUS)))
                        {
                            FS_RECORD_STATUS stat;

                            // Payloads of 17 bytes or more are read as the V4 layout, whose nested
                            // V2 part carries the status flags and whose clockChange field adds a
                            // sequence slot. A boot flag adds two more slots, on top of the three
                            // that every status record takes below.
                            if (len >= 17)
                            {
                                FS_RECORD_STATUS_V4 fs_record_status = (FS_RECORD_STATUS_V4)Utility.ReadStruct(msgpayload, typeof(FS_RECORD_STATUS_V4));
                                stat = fs_record_status.recordStatusV3.recordStatusV2.recordStatus;

                                if ((fs_record_status.recordStatusV3.recordStatusV2.sr & PROTECTED_STATUS_FLAGS.SR_BOOT) == PROTECTED_STATUS_FLAGS.SR_BOOT)
                                {
                                    targetIndex += 2;
                                }

                                if (fs_record_status.clockChange != 0)
                                {
                                    targetIndex++;
                                }
                            }
                            else
                            {
                                stat = (FS_RECORD_STATUS)Utility.ReadStruct(msgpayload, typeof(FS_RECORD_STATUS));
                            }

                            // Every accepted status record advances targetIndex by 3, so targets
                            // after it get sequence numbers past those slots.
                            targetIndex += 3;

                            if (!recsfound.Contains(new recSetInFlash(hdr.type)))
                            {
                                // mV is divided by 1000 to store volts, so 3650 becomes 3.65; bl
                                // and tmpC are passed through as the mAh and temperature values.
                                recsfound.Add(new recSetInFlash(dt, (float)(stat.mV / 1000.0), (int)stat.bl, (int)stat.tmpC)
                                {
                                    recid = hdr.type,
                                    enddt = dt,
                                    startdt = dt
                                });
                            }
                            else
                            {
                                UpdateRecord(recsfound, hdr.type, dt, (float)(stat.mV / 1000.0), (int)stat.bl, (int)stat.tmpC);
                            }
                        }
                        break;
                    // Shutdown records carry no data here but take one sequence slot.
                    case FLASH_STORAGE_RECORD.RECORD_SHUTDOWN:
                        ++ targetIndex;
                        break;
                    case FLASH_STORAGE_RECORD.RECORD_LOCATION:
                        // A non-empty location record takes one sequence slot; the segment's
                        // coordinates themselves are tracked by BuildRecordSets.
                        if (msgpayload.Length > 0)
                        {
                            byte[] latitudeBytes = new byte[4];
                            byte[] longitudeBytes = new byte[4];
                            Array.Copy(msgpayload, 0, latitudeBytes, 0, 4);
                            int latitude = (int)Utility.ReadStruct(latitudeBytes, typeof(int));
                            Array.Copy(msgpayload, 4, longitudeBytes, 0, 4);
                            int longitude = (int)Utility.ReadStruct(longitudeBytes, typeof(int));

                            targetIndex += 1;
                        }
                        break;
                    case FLASH_STORAGE_RECORD.RECORD_TGZ_MPH:
                    case FLASH_STORAGE_RECORD.RECORD_TGZ_KPH:

                        // The payload is a run of two-byte targets. In the first byte, bit 7 is
                        // the direction, bits 6-5 the vehicle class and bits 4-0 the number of
                        // seconds subtracted from the record time; the second byte is the speed.
                        // For example, 0xA3, 0x37 gives outgoing, class 1, 3 seconds earlier,
                        // speed 55.
                        for (int i = 0; i < msgpayload.Length; i+=2 )
                        {
                            byte byte1 = msgpayload[i];
                            byte byte2 = msgpayload[i+1];

                            sequenceNumber = ((int)lastSerialNumber * 256) + targetIndex;

                            int direction = (byte1 & 0x80) >> 7;
                            int vehicleClass = (byte1 & 0x60) >> 5;
                            int mSecBackFromStatusTimeStamp = (byte1 & 0x1F);
                            int speed = (int)byte2;

                            FLASH_STORAGE_RECORD flashStorageId;

                            // Direction 0 goes to the incoming set and 1 to the outgoing set, with
                            // the unit taken from whether the record is TGZ_KPH.
                            if (direction == 0)
                            {
                                if (hdr.type == FLASH_STORAGE_RECORD.RECORD_TGZ_KPH)
                                    flashStorageId = FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH;
                                else
                                    flashStorageId = FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH;
                            }
                            else
                            {
                                if (hdr.type == FLASH_STORAGE_RECORD.RECORD_TGZ_KPH)
                                    flashStorageId = FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT;
                                else
                                    flashStorageId = FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT;
                            }

                            DateTime recordDate = dt.AddSeconds(mSecBackFromStatusTimeStamp * -1);

                            if (!recsfound.Contains(new recSetInFlash(flashStorageId)))
                                {
                                    recsfound.Add(new recSetInFlash(recordDate, (float)speed, (TARGET_VEHCLASS)vehicleClass, sequenceNumber)
                                        {
                                            recid = flashStorageId,
                                            enddt = recordDate,
                                            startdt = recordDate
                                        });
                                }
                                else
                                {
                                    UpdateRecord(recsfound, flashStorageId, recordDate, (float)speed, (TARGET_VEHCLASS)vehicleClass, sequenceNumber);
                                }

                                targetIndex++;
                        }
                        break;

                    case FLASH_STORAGE_RECORD.RECORD_TGZL_MPH:
                    case FLASH_STORAGE_RECORD.RECORD_TGZL_KPH:

                        // Two-byte targets again: in the first byte, bits 7-5 are the lane and
                        // bits 4-0 the seconds back; the second byte is a signed speed whose sign
                        // marks the direction. For example, 0x45, 0xE2 gives lane 2, 5 seconds
                        // earlier, speed -30. The sign is kept in the stored speed for
                        // ImportRecList to split out later.
                        for (int i = 0; i < msgpayload.Length; i += 2)
                        {
                            int nextValue = msgpayload[i];
                            sbyte second_byte = (sbyte)msgpayload[i + 1];

                            sequenceNumber = ((int)lastSerialNumber * 256) + targetIndex;

                            int direction = second_byte >= 0 ? 0 : 1;
                            int lane = (nextValue & 0xE0) >> 5;
                            int mSecBackFromStatusTimeStamp = (nextValue & 0x1F);
                            int speed = second_byte;

                            // TGZL targets stay under their own record type rather than being
                            // folded into a centilog id.
                            FLASH_STORAGE_RECORD flashStorageId = hdr.type;

                            DateTime recordDate = dt.AddSeconds(mSecBackFromStatusTimeStamp * -1);

                            if (!recsfound.Contains(new recSetInFlash(flashStorageId)))
                            {
                                recsfound.Add(new recSetInFlash(recordDate, (float)speed, (LaneEnum)lane, sequenceNumber)
                                    {
                                        recid = flashStorageId,
                                        enddt = recordDate,
                                        startdt = recordDate
                                    });
                            }
                            else
                            {
                                UpdateRecord(recsfound, flashStorageId, recordDate, (float)speed, (LaneEnum)lane, sequenceNumber);
                            }

                            targetIndex++;
                        }
                        break;
                }
            }
            return recsfound.ToArray();
        }
        

        /// <summary>
        /// Maps unit, direction and vehicle class to the matching per-class centilog record type; a
        /// class other than SM, MED or LG falls through to RECORD_NOT_DEFINED.
        /// </summary>
        FLASH_STORAGE_RECORD FigureOutRecordType(bool isKPH, bool bIsIncoming, int iClass)
        {
            if (isKPH && bIsIncoming)
            {
                switch (iClass)
                {
                    case (int)TARGET_VEHCLASS.SM:
                        return FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_SM;

                    case (int)TARGET_VEHCLASS.MED:
                        return FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_MED;

                    case (int)TARGET_VEHCLASS.LG:
                        return FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_LG;

                }
            }
            else if (isKPH && !bIsIncoming)
            {
                switch (iClass)
                {
                    case (int)TARGET_VEHCLASS.SM:
                        return FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_SM;

                    case (int)TARGET_VEHCLASS.MED:
                        return FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_MED;

                    case (int)TARGET_VEHCLASS.LG:
                        return FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_LG;

                }
            }
            else if (!isKPH && bIsIncoming)
            {
                switch (iClass)
                {
                    case (int)TARGET_VEHCLASS.SM:
                        return FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_SM;

                    case (int)TARGET_VEHCLASS.MED:
                        return FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_MED;

                    case (int)TARGET_VEHCLASS.LG:
                        return FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_LG;

                }
            }
            else if (!isKPH && !bIsIncoming)
            {
                switch (iClass)
                {
                    case (int)TARGET_VEHCLASS.SM:
                        return FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_SM;

                    case (int)TARGET_VEHCLASS.MED:
                        return FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_MED;

                    case (int)TARGET_VEHCLASS.LG:
                        return FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_LG;

                }
            }

            return FLASH_STORAGE_RECORD.RECORD_NOT_DEFINED;
        }

        //read all records of a .dat file into a flat list
        private List<RawDatFileRecord> ScanDatFileToList(string filename)
        {
            // Walks the file page by page like OpenReadBinary but copies each record into a
            // RawDatFileRecord instead of writing CSV. It returns what has been read so far on an
            // open error, end of input, a short page, a 0xFF version page or a CRC mismatch, so
            // callers get a possibly partial list rather than an exception.
            List<RawDatFileRecord> recsread = new List<RawDatFileRecord>();
            BinaryReader br;
            FileStream fin;
            crc16 crc16 = new crc16(0);
            Int32 count = 0;
            Int32 recordNumber = 0;

            try
            {
                fin = System.IO.File.OpenRead(filename);
                br = new BinaryReader(fin);
            }
            catch (Exception e)
            {
                MessageBox.Show(StringResources.STR_ErrorOpeningDatFile + e.Message);
                return recsread;
            }

            try
            {
                while (true)
                {
                    Byte[] pageBytes = br.ReadBytes(264);
                    if (pageBytes.Length == 0)
                    {
                        return recsread;
                    }
                    if (pageBytes.Length != 264)
                    {
                        MessageBox.Show(String.Format("Short read of {0} bytes from file:'{1}' Corrupt file?", pageBytes.Length, filename));
                        return recsread;
                    }

                    FS_OOB fsOOB = new FS_OOB();
                    UInt16 crc = crc16.docrc16(pageBytes, 262);
                    FS_PAGE_STRUCT pageStruct = (FS_PAGE_STRUCT)Utility.ReadStruct(pageBytes, typeof(FS_PAGE_STRUCT));
                    if (pageStruct.fsoob.version == (Byte)0xFF)
                    {
                        return recsread;
                    }

                    // Unlike the CSV export, a CRC mismatch ends the scan, so records from that
                    // page and all later pages are left out.
                    if (crc != pageStruct.fsoob.crc)
                    {
                        MessageBox.Show(String.Format("calculated crc={0} stored crc was={1} ver={2} sizeof FS_OOB={3} sizeof PAGE_STRUCT={4}", crc, pageStruct.fsoob.crc, pageStruct.fsoob.version, Marshal.SizeOf(fsOOB), Marshal.SizeOf(pageStruct)));
                        return recsread;
                    }

                    Int32 cnt = 0;
                    Int32 index = 0;

                    Byte[] ba = new byte[256];

                    while (true)
                    {
                        // Same bound as the CSV reader: a header is never read from fewer bytes
                        // than its size within the 256-byte record area.
                        if (index > 256 - Marshal.SizeOf(typeof(FS_RECORD_HEADER)))
                        {
                            break;
                        }
                        System.Array.Copy(pageBytes, index, ba, 0, Marshal.SizeOf(typeof(FS_RECORD_HEADER)));
                        index += Marshal.SizeOf(typeof(FS_RECORD_HEADER));

                        FS_RECORD_HEADER fsRecHeader = (FS_RECORD_HEADER)Utility.ReadStruct(ba, typeof(FS_RECORD_HEADER));

                        // A mark other than 0xAA ends this page's records.
                        if (fsRecHeader.mark != 0xAA)
                        {
                            break;
                        }

                        cnt++;

                        System.Array.Copy(pageBytes, index, ba, 0, 256 - index);
                        Int32 sectlen = fsRecHeader.len - Marshal.SizeOf(typeof(FS_RECORD_HEADER));

                        // Each record gets its own payload array of exactly sectlen bytes, so
                        // later stages can use m_buffer.Length as the payload length.
                        byte[] payload = new byte[sectlen];
                        System.Array.Copy(ba, payload, sectlen);

                        // recordNumber runs across all pages in file order, and each record
                        // carries its page's serial number, which ScanDatList later uses for
                        // sequence numbering.
                        recsread.Add(new RawDatFileRecord(recordNumber++, pageStruct.fsoob.sn, fsRecHeader, payload));

                        index += sectlen;
                    }
                    count++;
                }
            }
            finally
            {
                br.Close();
                fin.Close();
            }
        }

        /// <summary>
        /// Reports progress text and a completion fraction; BuildRecordSets raises it once per
        /// record and passes 0 as the percentage.
        /// </summary>
        public delegate void StatusUpdate(string message, double percentageComplete);
        public event StatusUpdate StatusCallBack;

        /// <summary>
        /// builds recordSets split at SR_BOOT status records and at cleared lane variables,
        /// each with its location and variable association.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public List<RecordSetWithLocation> BuildRecordSets(String filename)
        {
            // Starting at -1 makes the first record's serial number count as a change, unless it
            // is itself -1, which resets targetIndex in ScanDatList.
            long lastSerialNumber = -1;
            int targetIndex = 0;

            List<RecordSetWithLocation> recordSetsWithLocation = new List<RecordSetWithLocation>();
            // Latest value of each two-character config key seen since the last boot split; these
            // values are attached to the sets as they are closed.
            Dictionary<string, ushort> tempVariables = new Dictionary<string, ushort>();

            List<RawDatFileRecord> unsequencedRecs = ScanDatFileToList(filename);

            // Records are processed in the order defined by RawDatFileRecord's comparison rather
            // than in file order.
            unsequencedRecs.Sort();

            // Records of the segment currently being built; cleared each time the segment is
            // turned into a set.
            List<RawDatFileRecord> rawDatFileRecordList = new List<RawDatFileRecord>();
            int? lat = null;
            int? lon = null;
            int statusCounter = 0;

            foreach (RawDatFileRecord rec in unsequencedRecs)
            {
                if (this.StatusCallBack != null)
                {
                    this.StatusCallBack("Scanning record number " + statusCounter.ToString("N0"), 0);
                }

                statusCounter++;

                if (rec.m_header.type == FLASH_STORAGE_RECORD.RECORD_LOCATION)
                {
                    // A non-empty location payload is expected to hold at least 8 bytes, latitude
                    // then longitude as ints; a shorter one makes Array.Copy throw. The values
                    // apply to every set closed until a boot record clears them.
                    if (rec.m_buffer.Length > 0)
                    {
                        byte[] latitudeBytes = new byte[4];
                        byte[] longitudeBytes = new byte[4];
                        Array.Copy(rec.m_buffer, 0, latitudeBytes, 0, 4);
                        lat = (int)Utility.ReadStruct(latitudeBytes, typeof(int));
                        Array.Copy(rec.m_buffer, 4, longitudeBytes, 0, 4);
                        lon = (int)Utility.ReadStruct(longitudeBytes, typeof(int));
                    }
                }

                if (rec.m_header.type == FLASH_STORAGE_RECORD.RECORD_CFGVARS)
                {
                    // Config variables are 4-byte entries: a two-byte key read as UTF-8 text, then
                    // a value with byte i+3 as the high byte and byte i+2 as the low byte. For
                    // example, 'L','1',0x2C,0x01 gives key "L1" and value 1 * 256 + 44 = 300.
                    for (int i = 0; i < rec.m_buffer.Length; i += 4)
                    {
                        byte[] cfgBytes = new byte[2];
                        cfgBytes[0] = rec.m_buffer[i];
                        cfgBytes[1] = rec.m_buffer[i + 1];
                        string key = System.Text.Encoding.UTF8.GetString(cfgBytes);
                        short first = Convert.ToInt16(rec.m_buffer[i + 3]);
                        short second = Convert.ToInt16(rec.m_buffer[i + 2]);
                        ushort val = Convert.ToUInt16((first * 256) + second);

                        // A lane variable dropping to zero closes the current segment. Its records
                        // are scanned and, if ShouldAddSet accepts them, saved with the current
                        // location and only the non-zero variables. Location and variables are
                        // kept for the next segment.
                        if (val == 0 && isLaneVar(key))
                        {
                            recSetInFlash[] result = ScanDatList(rawDatFileRecordList, ref lastSerialNumber, ref targetIndex);

                            if (ShouldAddSet(result))
                            {
                                RecordSetWithLocation recordSetWithLocation = new RecordSetWithLocation()
                                {
                                    Lat = lat,
                                    Lon = lon,
                                    Records = result
                                };

                                foreach (KeyValuePair<string, ushort> entry in tempVariables)
                                {
                                    if (entry.Value != 0)
                                        recordSetWithLocation.Variables[entry.Key] = entry.Value;
                                }

                                recordSetsWithLocation.Add(recordSetWithLocation);
                            }

                            rawDatFileRecordList.Clear();
                        }

                        // The value is stored after any split, so a zeroed lane variable is part
                        // of the state passed on to the next segment.
                        tempVariables[key] = val;
                    }
                }

                if (rec.m_header.type == FLASH_STORAGE_RECORD.RECORD_STATUS)
                {
                    if (rec.m_buffer.Length >= Marshal.SizeOf(typeof(FS_RECORD_STATUS_V2)))
                    {
                        FS_RECORD_STATUS_V2 fsRecStatusV2 = (FS_RECORD_STATUS_V2)Utility.ReadStruct(rec.m_buffer, typeof(FS_RECORD_STATUS_V2));

                        // A boot status record closes the segment and copies all variables, zero
                        // values included. It then forgets the location and every variable, so the
                        // next segment starts with neither.
                        if ((fsRecStatusV2.sr & PROTECTED_STATUS_FLAGS.SR_BOOT) == PROTECTED_STATUS_FLAGS.SR_BOOT)
                        {
                            recSetInFlash[] result = ScanDatList(rawDatFileRecordList, ref lastSerialNumber, ref targetIndex);

                            if (ShouldAddSet(result))
                            {
                                RecordSetWithLocation recordSetWithLocation = new RecordSetWithLocation()
                                {
                                    Lat = lat,
                                    Lon = lon,
                                    Records = result
                                };

                                foreach (KeyValuePair<string, ushort> entry in tempVariables)
                                {
                                    recordSetWithLocation.Variables[entry.Key] = entry.Value;
                                }

                                recordSetsWithLocation.Add(recordSetWithLocation);
                            }

                            rawDatFileRecordList.Clear();
                            lat = null;
                            lon = null;

                            tempVariables.Clear();
                            //reset tempVariables
                        }
                    }
                }

                // Every record is added after the checks above, so the record that triggered a
                // split becomes the first record of the new segment; a boot status record
                // therefore contributes its sequence slots there.
                rawDatFileRecordList.Add(rec);
            }

            // Records left after the last split form a final set, which again is kept only if
            // ShouldAddSet accepts it.
            if (rawDatFileRecordList.Count > 0)
            {
                recSetInFlash[] result = ScanDatList(rawDatFileRecordList, ref lastSerialNumber, ref targetIndex);

                if (ShouldAddSet(result))
                {
                    RecordSetWithLocation recordSetWithLocation = new RecordSetWithLocation()
                    {
                        Lat = lat,
                        Lon = lon,
                        Records = result
                    };

                    foreach (KeyValuePair<string, ushort> entry in tempVariables)
                    {
                        recordSetWithLocation.Variables[entry.Key] = entry.Value;
                    }

                    recordSetsWithLocation.Add(recordSetWithLocation);
                }
            }

            return recordSetsWithLocation;
        }

        /// <summary>
        /// Only the keys L1 to L6 count as lane variables for splitting segments.
        /// </summary>
        private bool isLaneVar(string varName)
        {
            if (varName == "L1" || varName == "L2" || varName == "L3" || varName == "L4" || varName == "L5" || varName == "L6")
                return true;
            else
                return false;
        }

        private bool isURVar(string varName)
        {
            if (varName.Equals("UR"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Accepts a segment if it holds any set other than status or lane count, or a lane-count
        /// set with at least one non-zero bin. A segment with only status records, or only all-zero
        /// lane counts, is dropped.
        /// </summary>
        private bool ShouldAddSet(recSetInFlash[] set)
        {
            foreach (recSetInFlash rec in set)
            {
                if (rec.recid == FLASH_STORAGE_RECORD.RECORD_LANE_CNT)
                {
                    foreach (recSetInFlash.record r in rec.reclist)
                    {
                        foreach (ushort val in r.bins)
                        {
                            if (val != 0)
                            {
                                return true;
                            }
                        }
                    }
                }
                else if (rec.recid != FLASH_STORAGE_RECORD.RECORD_STATUS)
                {
                    return true;
                }
            }

            return false;
        }

        private void doRecordDateFix(recSetInFlash[] recs, string filename)
        {
            //bailout if non of the records are out of bounds
            fixRecordDateForm dateFixHelper = new fixRecordDateForm(recs, filename);
            if (!dateFixHelper.isFixRequired)
                return;
            if (MessageBox.Show(StringResources.STR_MessedUpClock, StringResources.STR_CorrectTimeStamp, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            dateFixHelper.ShowDialog();

        }

        /// <summary>
        /// Incremented by ImportRecList for each record it stores and never reset here, so it
        /// accumulates across calls on the same instance.
        /// </summary>
        public int ImportCount
        {
            get;
            set;
        }

        public bool ImportRecList(string fileName, int prjid, RecordSetWithLocation rswl, ref int importid, string radarId)
        {
            // Fills in the default incoming and outgoing location labels and the default comment,
            // then delegates to the full overload.
            string location = StringResources.STR_Incoming;
            string comment = StringResources.doubleClickToEdit;
            string locationOut = StringResources.STR_Outgoing;
            string commentOut = StringResources.doubleClickToEdit;

            return ImportRecList(fileName, prjid, rswl, location, comment, locationOut, commentOut, ref importid, radarId);
        }

        /// <summary>
        /// Writes every group in the set to the database, first as an import metadata row whose id
        /// is returned through importid, then as its data rows inside a begin/commit pair. It
        /// returns false on an empty set, a negative import id, a failed table check or a failed
        /// row, rolling back only the group being written, so groups committed earlier stay stored.
        /// importid ends up holding the id of the last group written.
        /// </summary>
        public bool ImportRecList(string fileName, int prjid, RecordSetWithLocation rswl, string location, string comment, string locationOut, string commentOut, ref int importid, string radarId)
        {
            recSetInFlash[] recs = rswl.Records;

            if (recs.Length == 0)
                return false;

            foreach (recSetInFlash recset in recs)
            {
                switch (recset.recid)
                {
                    case FLASH_STORAGE_RECORD.RECORD_HIST_MPH5:
                    case FLASH_STORAGE_RECORD.RECORD_HIST_KPH10:
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH:
                    case FLASH_STORAGE_RECORD.RECORD_HIST_MPH3:
                    case FLASH_STORAGE_RECORD.RECORD_HIST_KPH5:
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH:
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT:
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT:
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_SM:
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_SM:
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_SM:
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_SM:
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_MED:
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_MED:
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_MED:
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_MED:
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_IN_LG:
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_IN_LG:
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT_LG:
                    case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT_LG:
                    case FLASH_STORAGE_RECORD.RECORD_TGZ_MPH:
                    case FLASH_STORAGE_RECORD.RECORD_TGZ_KPH:
                    case FLASH_STORAGE_RECORD.RECORD_TGZL_MPH:
                    case FLASH_STORAGE_RECORD.RECORD_TGZL_KPH:
                    case FLASH_STORAGE_RECORD.RECORD_BIKETRACK_TGCENTILOG_KPH_OUT:
                    case FLASH_STORAGE_RECORD.RECORD_BIKETRACK_TGCENTILOG_KPH:
                        int noofbins = 0;

                        // A data group with no records throws rather than being skipped, while
                        // records without bins just leave noofbins at 0.
                        if (recset.reclist.Count > 0)
                        {
                            if (recset.reclist[0].bins != null)
                            {
                                noofbins = recset.reclist[0].bins.Length;
                            }
                        }
                        else
                        {
                            throw new Exception("Entry in flash record array but no data! Cannot proceed parsing file.");
                        }
                        
                        // Missing coordinates are set to 0 on rswl itself, so later groups in the
                        // same set see 0 as well.
                        if (!rswl.Lat.HasValue || !rswl.Lon.HasValue)
                        {
                            rswl.Lat = 0;
                            rswl.Lon = 0;
                        }

                        // Bike-track groups use the plain comment and the fixed location
                        // "BikeTrack"; the other groups choose the outgoing or incoming label and
                        // comment from RecInfo.direction.
                        if (recset.recid.Equals(FLASH_STORAGE_RECORD.RECORD_TGZL_MPH) || recset.recid.Equals(FLASH_STORAGE_RECORD.RECORD_TGZL_KPH) ||
                             recset.recid.Equals(FLASH_STORAGE_RECORD.RECORD_BIKETRACK_TGCENTILOG_KPH) || recset.recid.Equals(FLASH_STORAGE_RECORD.RECORD_BIKETRACK_TGCENTILOG_KPH_OUT))
                        {
                            importid = SQLiteDAL.Instance.SaveImportMetaDataInDB(fileName, prjid, comment, RecInfo.units(recset.recid), "BikeTrack"
                                , recset.startdt, recset.enddt, noofbins, RecInfo.binwidth(recset.recid), recset.reclist.Count, recset.recid, RecInfo.direction(recset.recid), rswl.Lat.Value, rswl.Lon.Value, radarId);
                        }
                        else
                        {
                            importid = SQLiteDAL.Instance.SaveImportMetaDataInDB(fileName, prjid, RecInfo.direction(recset.recid) == TARGET_DIRECTION.DIR_OUTGOING ? commentOut : comment, RecInfo.units(recset.recid)
                                , RecInfo.direction(recset.recid) == TARGET_DIRECTION.DIR_OUTGOING ? locationOut : location
                                , recset.startdt, recset.enddt, noofbins, RecInfo.binwidth(recset.recid), recset.reclist.Count, recset.recid, RecInfo.direction(recset.recid), rswl.Lat.Value, rswl.Lon.Value, radarId);
                        }

                        if (importid < 0)
                            return false;

                        // The raw-data table for this project and record type must exist before
                        // any rows are written.
                        if (!SQLiteDAL.Instance.CheckAndCreateRawDataTable(prjid, recset.recid))
                            return false;

                        // Records are stored in the order defined by their own comparison, not in
                        // the order they were decoded.
                        recset.reclist.Sort();

                        switch (recset.recid)
                        {
                            case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH:
                            case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH:
                            case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH_OUT:
                            case FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_KPH_OUT:
                            case FLASH_STORAGE_RECORD.RECORD_TGZ_MPH:
                            case FLASH_STORAGE_RECORD.RECORD_TGZ_KPH:
                                // One row per target with speed, class, time and sequence number;
                                // the first failure rolls back this group's rows and ends the
                                // import.
                                SQLiteDAL.Instance.BeginRawDataTGCENTILOG(prjid, recset.recid);
                                foreach (recSetInFlash.record rec in recset.reclist)
                                {
                                    if (!SQLiteDAL.Instance.SaveRawDataInDB(prjid, importid, rec.tgtspeed, (int)rec.vclass, rec.dt, recset.recid, rec.sequenceNumber))
                                    {
                                        SQLiteDAL.Instance.RollbackRawData();
                                        return false;
                                    }

                                    ImportCount++;
                                }
                                SQLiteDAL.Instance.CommitRawData();
                                break;

                            case FLASH_STORAGE_RECORD.RECORD_TGZL_MPH:
                            case FLASH_STORAGE_RECORD.RECORD_TGZL_KPH:
                            case FLASH_STORAGE_RECORD.RECORD_BIKETRACK_TGCENTILOG_KPH_OUT:
                            case FLASH_STORAGE_RECORD.RECORD_BIKETRACK_TGCENTILOG_KPH:
                                // The signed speed produced by ScanDatList's TGZL decoding is
                                // split into a direction flag and a magnitude. rec.tgtspeed is
                                // overwritten in place, so afterwards the records in rswl no
                                // longer carry the sign.
                                SQLiteDAL.Instance.BeginBikeTrackRawDataTGCENTILOG(prjid, recset.recid);
                                foreach (recSetInFlash.record rec in recset.reclist)
                                {
                                    int dir = (rec.tgtspeed >= 0) ? 0 : 1;   // magnitude 0: approaching(inbound); 1: leaving(outbound)
                                    rec.tgtspeed = (rec.tgtspeed >= 0) ? rec.tgtspeed : rec.tgtspeed * -1; // abs value
                                    if (!SQLiteDAL.Instance.SaveBikeTrackRawDataInDB(prjid, importid,
                                            rec.tgtspeed, (int)rec.vLane, dir, rec.dt, recset.recid, rec.sequenceNumber))
                                    {
                                        SQLiteDAL.Instance.RollbackRawData();
                                        return false;
                                    }

                                    ImportCount++;
                                }
                                SQLiteDAL.Instance.CommitRawData();
                                {
                                    int maxLaneCount = 8;  // at this time, the maximum # of allowed lanes.

                                    //
                                    // Take account of LaneConfiguration
                                    //
                                    //  read ProjectLaneConfiguration 
                                    //   if No Project Lane configuration in DB, 
                                    //     Variables ==> Lane Configuration
                                    //     Save LaneConfiguration in DB with project# Just One time only
                                    //   else
                                    //     We have Project Lane Configuration 
                                    //     Variables ==> Lane Configuration
                                    //     if (LaneConfiguration not same with Variables ==> LaneConfiguration)
                                    //        save Lane Configuration with this Import#

                                    List<LaneConfiguration> prjLaneCfg = SQLiteDAL.Instance.GetProjectLaneConfiguration(prjid);
                                    // With no project lane configuration yet, one is built from
                                    // the variables, or, if they give none, maxLaneCount lanes
                                    // each spanning 0.0 to 1.0, and it is saved under import id 0.
                                    // Otherwise the configuration from the variables is compared
                                    // position by position on NoNameKey, and any difference in
                                    // count or key saves the variables as this import's own
                                    // configuration.
                                    if (prjLaneCfg.Count == 0)
                                    {
                                        List<LaneConfiguration> varCfg = SQLiteDAL.Instance.VariablesToLanes(rswl.Variables);
                                        if (varCfg.Count == 0)
                                        {
                                            //*** Lane Configuration is NOT USED by user, but this importId without Lane config info may be used by others, so use something by default! ***/
                                            for (int laneNo = 1; laneNo <= maxLaneCount; laneNo++)
                                            {
                                                varCfg.Add(new LaneConfiguration() { ImportID = importid, LaneNo = laneNo, StartPos = 0.0, EndPos = 1.0 });
                                            }
                                        }

                                        SQLiteDAL.Instance.SaveLaneConfiguration(prjid, 0/*save it as a project lane configurtion*/, varCfg);
                                    }
                                    else
                                    {
                                        List<LaneConfiguration> varCfg = SQLiteDAL.Instance.VariablesToLanes(rswl.Variables);
                                        bool matches = (prjLaneCfg.Count == varCfg.Count);
                                        if (matches)
                                        {
                                            for (int i = 0; i < prjLaneCfg.Count; i++)
                                            {
                                                if (prjLaneCfg[i].NoNameKey != varCfg[i].NoNameKey)
                                                {
                                                    matches = false; break;
                                                }
                                            }
                                        }

                                        if (!matches)
                                        {
                                            SQLiteDAL.Instance.SaveLaneConfiguration(prjid, importid, rswl.Variables);
                                        }
                                    }

                                    //
                                    // Take account of the variables
                                    //
                                    var curVars = SQLiteDAL.Instance.GetRadarVariables(prjid, importid);
                                    // The first save of variables for this import makes sure a
                                    // "UR" entry exists, adding it with 0, which changes
                                    // rswl.Variables itself; later saves store the variables as
                                    // they are.
                                    if (curVars.Count == 0)
                                    {
                                        if (!rswl.Variables.ContainsKey("UR"))
                                        {
                                            rswl.Variables.Add("UR", 0);
                                        }
                                        SQLiteDAL.Instance.SaveRadarVariables(prjid, importid, rswl.Variables);
                                    }
                                    else
                                    {
                                        SQLiteDAL.Instance.SaveRadarVariables(prjid, importid, rswl.Variables);
                                    }
                                    
                                }
                                break;

                            default:
                                // Every other data type in the outer list is a histogram and is
                                // stored as bin arrays with the bin width of its record type.
                                SQLiteDAL.Instance.BeginRawDataBins(prjid, recset.recid);
                                foreach (recSetInFlash.record rec in recset.reclist)
                                {
                                    if (!SQLiteDAL.Instance.SaveRawDataInDB(prjid, importid, rec.bins, RecInfo.binwidth(recset.recid), rec.dt, recset.recid))
                                    {
                                        SQLiteDAL.Instance.RollbackRawData();
                                        return false;
                                    }
                                    ImportCount++;
                                }
                                SQLiteDAL.Instance.CommitRawData();
                                break;
                        }
                        break;
                    case FLASH_STORAGE_RECORD.RECORD_LANE_CNT:
                        // Missing coordinates become 0 only for this call; unlike the other
                        // groups, rswl is not changed.
                        int lat = 0;
                        int lon = 0;

                        if (rswl.Lat.HasValue)
                        {
                            lat = (int)rswl.Lat;
                        }

                        if (rswl.Lon.HasValue)
                        {
                            lon = (int)rswl.Lon;
                        }
                        
                        // The metadata row is written with 8 bins and a record count of 0; the
                        // real count is filled in by UpdateImportRecordCount after the rows are
                        // stored.
                        importid = SQLiteDAL.Instance.SaveImportMetaDataInDB(fileName, prjid, comment, String.Empty, "Lane Data"
                            , recset.startdt, recset.enddt, 8, RecInfo.binwidth(recset.recid), 0, recset.recid, TARGET_DIRECTION.CROSSFIRE, lat, lon, radarId);

                        if (importid < 0)
                            return false;

                        int tot = 0;
                        // max ends up as the largest bin count of any record. With no records it
                        // stays -10, and the default loop below then adds no lanes.
                        int max = -10;
                        SQLiteDAL.Instance.BeginRawLaneData();
                        foreach (recSetInFlash.record rec in recset.reclist)
                        {
                            ushort x = 0;
                            // Each bin becomes its own row tagged with its zero-based lane index;
                            // for example, bins [4,0,7] give three rows for lanes 0 to 2 and add 3
                            // to tot.
                            foreach (ushort bin in rec.bins)
                            {
                                if (!SQLiteDAL.Instance.SaveRawLaneInDB(prjid, importid, rec.dt, x++, bin))
                                {
                                    SQLiteDAL.Instance.RollbackRawData();
                                    return false;
                                }

                                tot++;
                            }
                            if (x > max)
                                max = x;
                            
                            ImportCount++;
                        }
                        SQLiteDAL.Instance.CommitRawData();
                        SQLiteDAL.Instance.UpdateImportRecordCount(prjid, importid, tot);
                        // Same lane-configuration logic as the bike-track groups, except that the
                        // default lane count is the widest record seen rather than a fixed 8.
                        List<LaneConfiguration> projLaneCfg = SQLiteDAL.Instance.GetProjectLaneConfiguration(prjid);
                        if (projLaneCfg.Count == 0)
                        {
                            List<LaneConfiguration> varCfg = SQLiteDAL.Instance.VariablesToLanes(rswl.Variables);
                            if (varCfg.Count == 0)
                            {
                                //*** Lane Configuration is NOT USED by user, but this importId without Lane config info may be used by others, so use something by default! ***/
                                for (int laneNo = 1; laneNo <= max; laneNo++)
                                {
                                    varCfg.Add(new LaneConfiguration() { ImportID = importid, LaneNo = laneNo, StartPos = 0.0, EndPos = 1.0 });
                                }
                            }

                            SQLiteDAL.Instance.SaveLaneConfiguration(prjid, 0/*save it as a project lane configurtion*/, varCfg);
                        }
                        else
                        {
                            List<LaneConfiguration> varCfg = SQLiteDAL.Instance.VariablesToLanes(rswl.Variables);
                            bool matches = (projLaneCfg.Count == varCfg.Count);
                            if (matches)
                            {
                                for (int i = 0; i < projLaneCfg.Count; i++)
                                {
                                    if (projLaneCfg[i].NoNameKey != varCfg[i].NoNameKey)
                                    {
                                        matches = false; break;
                                    }
                                }
                            }

                            if (!matches)
                            {
                                SQLiteDAL.Instance.SaveLaneConfiguration(prjid, importid, rswl.Variables);
                            }
                        }
                        break;
                    case FLASH_STORAGE_RECORD.RECORD_STATUS:

                        // Status groups are stored as voltage, capacity and temperature rows under
                        // a fixed "Diagnostic" metadata entry with no bins.
                        if (!rswl.Lat.HasValue || !rswl.Lon.HasValue)
                        {
                            rswl.Lat = 0;
                            rswl.Lon = 0;
                        }

                        importid = SQLiteDAL.Instance.SaveImportMetaDataInDB(fileName, prjid, "Voltage & Temperature Record", "none", "Diagnostic"
                            , recset.startdt, recset.enddt, 0, 0, recset.reclist.Count, recset.recid, TARGET_DIRECTION.ALL, rswl.Lat.Value, rswl.Lon.Value, radarId);

                        if (importid < 0)
                            return false;

                        if (!SQLiteDAL.Instance.CheckAndCreateRawDataTable(prjid, recset.recid))
                            return false;

                        SQLiteDAL.Instance.BeginRawDataVoltage();
                        foreach (recSetInFlash.record rec in recset.reclist)
                        {
                            if (!SQLiteDAL.Instance.SaveRawDataInDB(prjid, importid, rec.volts, rec.mAh, rec.degC, rec.dt, recset.recid))
                            {
                                SQLiteDAL.Instance.RollbackRawData();
                                return false;
                            }
                            ImportCount++;
                        }
                        SQLiteDAL.Instance.CommitRawData();
                        break;
                }
            }

            return true;
        }

        public bool SaveChunk(byte[] buf, Int32 len)
        {
            // Flushes after every chunk, so data written so far reaches the file even if Close is
            // never called.
            return SaveChunk(buf, len, true);
        }

        /// <summary>
        /// Returns false when no file is open or when the write or flush throws; the exception is
        /// swallowed, so the caller learns of the failure only through the result.
        /// </summary>
        public bool SaveChunk(byte[] buf, Int32 len, bool doflush)
        {
            bool result = false;

            if (bw != null)
            {
                try
                {
                    bw.Write(buf, 0, len);
                    if (doflush)
                    {
                        bw.Flush();
                    }
                    result = true;
                }
                catch//exception throws if write storage is full
                {
                }
            }
            return result;
        }

        /// <summary>
        /// Flushes, closes the writer and then the stream, and nulls both fields so that later
        /// SaveChunk calls return false and a second Close does nothing. Errors are swallowed and
        /// the result is true in every case.
        /// </summary>
        public bool Close()
        {
            try
            {
                if (bw != null)
                {
                    //Flush contents of file
                    bw.Flush();
                    //close textwriter and filestream
                    bw.Close();
                    fs.Close();
                    bw = null;
                    fs = null;
                }
            }
            catch
            {
            }
            return true;
        }

        //save SpeedLane data to SQLite db
        public bool SaveRawSpeedLane(string filename, int prjid, speedLanePreformedQueries schema)
        {
            // Stores a vehicle list together with lane and vehicle-class settings taken from its
            // config entries, all in one transaction. It needs at least one vehicle, since
            // vehicles[0] gives the start time, and a "UN" config entry, since configDict is
            // indexed by that key without a check.
            speedLanePreformedQueries.speedLaneVehicleRec[] vehicles = schema.getSpeedLaneVehicles();
            speedLanePreformedQueries.speedLaneHistogramIntervals []  histrecs = schema.getSpeedLaneHistogramIntervals();
            speedLanePreformedQueries.speedLaneConfig[] configvars = schema.getSpeedLaneConfigVars();
            
            //build vehicle class length list
            Dictionary<string, string> boundarieDict = new Dictionary<string, string>();
            Dictionary<string, string> configDict = new Dictionary<string, string>();

            foreach (speedLanePreformedQueries.speedLaneConfig sl in configvars)
            {
                configDict[sl._name] = sl._value;
                // Every config name is indexed at positions 0 and 1 here, so each name must have
                // at least two characters. Names of the form B followed by a digit are collected
                // as class-length boundaries.
                if (sl._name[0] == 'B' && Char.IsNumber(sl._name[1]))
                {
                    boundarieDict[sl._name] = sl._value;
                }
            }

            List<int> limits = new List<int>();

            // Takes B1 to B7 in order and stops at the first one that is missing or zero, so a gap
            // ends the list. After sorting, B1=20, B2=12, B3=0 gives [12, 20].
            for (int i = 1; i < 8; ++i)
            {
                string key = "B" + i.ToString();

                if (!boundarieDict.ContainsKey(key))
                    break;
                int amt = Convert.ToInt32(boundarieDict[key]);

                if (amt == 0)
                    break;

                limits.Add(amt);
            }

            limits.Sort();

            List<LaneConfiguration> llc = SQLiteDAL.Instance.VariablesToLanes(configDict);

            // The transaction is opened before the metadata row, so a failed metadata save can be
            // rolled back too.
            SQLiteDAL.Instance.BeginRawSpeedLaneData();

            string unit = CodeStrings.HARD_MPH;
            int unitint = 0;
            // Any "UN" value other than "0" marks the data as km/h, which is stored as unit code
            // 1.
            if (configDict["UN"] != "0")
            {
                unit = "km/h";
                unitint = 1;
            }

            //write import meta data
            int importid = SQLiteDAL.Instance.SaveImportMetaDataInDB(filename, prjid, string.Empty, unit, StringResources.STR_Location
                , vehicles[0]._dt, vehicles[vehicles.Length - 1]._dt, llc.Count, 0, vehicles.Length
                , (FLASH_STORAGE_RECORD)255, TARGET_DIRECTION.SPEEDLANE);
            if (importid < 0)
            {
                SQLiteDAL.Instance.RollbackRawData();
                return false;
            }

            foreach (speedLanePreformedQueries.speedLaneVehicleRec rec in vehicles)
            {
                if (!SQLiteDAL.Instance.SaveRawSpeedLaneInDB(prjid, importid, rec._speed, rec._length
                    , rec._lane, rec._direction, rec._dt, rec._timeStamp, rec._uid, unitint))
                {
                    SQLiteDAL.Instance.RollbackRawData();
                    return false;
                }
            }

            if (!SQLiteDAL.Instance.SaveLaneConfiguration(prjid, importid, llc))
            {
                SQLiteDAL.Instance.RollbackRawData();
                return false;
            }

            //write class length config table to db
            List<VehicleRec> recs = new List<VehicleRec>();
            int classNames = 0;
            // Class numbers follow the sorted limits, so with [12, 20] class 0 gets 12 and class 1
            // gets 20, whatever their B numbers were; class names are left empty.
            foreach (int limit in limits)
            {
                recs.Add(new VehicleRec() { ClassName = string.Empty, ClassNo = classNames++, SizeLimit = limit });
            }

            if (!SQLiteDAL.Instance.SaveVehicleConfiguration(prjid, importid, recs))
            {
                SQLiteDAL.Instance.RollbackRawData();
                return false;
            }

            SQLiteDAL.Instance.CommitRawData();

            return true;
        }

        //save SpeedLane data to SQLite db
        public static bool SaveRawSpeedLane(string filename, int prjid, List<VehicleRec> vehClassLengths, List<LaneConfiguration> llc, string unit
            ,speedLanePreformedQueries.speedLaneVehicleRec[] vehicles)
        {
            // Same transaction flow as the instance overload, but the caller supplies the class
            // lengths, lane configuration and unit directly. The unit code is 1 only when unit is
            // exactly "km/h", and vehicles must hold at least one entry for the start and end
            // times.
            SQLiteDAL.Instance.BeginRawSpeedLaneData();

            //write import meta data
            int importid = SQLiteDAL.Instance.SaveImportMetaDataInDB(filename, prjid, string.Empty, unit, StringResources.STR_Location
                , vehicles[0]._dt, vehicles[vehicles.Length - 1]._dt, llc.Count, 0, vehicles.Length
                , (FLASH_STORAGE_RECORD)255, TARGET_DIRECTION.SPEEDLANE);
            if (importid < 0)
            {
                SQLiteDAL.Instance.RollbackRawData();
                return false;
            }

            int unitint = 0;
            if (unit == "km/h")
            {
                unitint = 1;
            }

            foreach (speedLanePreformedQueries.speedLaneVehicleRec rec in vehicles)
            {
                if (!SQLiteDAL.Instance.SaveRawSpeedLaneInDB(prjid, importid, rec._speed, rec._length
                    , rec._lane, rec._direction, rec._dt, rec._timeStamp, rec._uid, unitint))
                {
                    SQLiteDAL.Instance.RollbackRawData();
                    return false;
                }
            }

            if (!SQLiteDAL.Instance.SaveLaneConfiguration(prjid, importid, llc))
            {
                SQLiteDAL.Instance.RollbackRawData();
                return false;
            }

            if (!SQLiteDAL.Instance.SaveVehicleConfiguration(prjid, importid, vehClassLengths))
            {
                SQLiteDAL.Instance.RollbackRawData();
                return false;
            }

            SQLiteDAL.Instance.CommitRawData();

            return true;
        }
    }

}
