/*
 * Drives firmware and bootloader upgrades of a radar over a radarCommClassThd link. Each upgrade
 * path first has the native hexImageCreate parse a hex file into a grid of 512-byte pages indexed
 * by page number, treating a negative return as a parse failure. pageIsDirty then marks a page as
 * carrying data when any of its bytes differs from 0xff, and only those pages are sent. Progress
 * text goes out through the statusupdate event, which may have no subscribers.
 */
using BelsaRio.Core;
using BelsaRio.DAL.Comm;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace BelsaRio.StatsAnalyzer
{
    class RadarBootloader
    {
        public delegate void StatusUpdateHandler(string msg);
        /// <summary>
        /// Stays null until a handler is attached, which is why every raise below checks it first.
        /// </summary>
        public event StatusUpdateHandler statusupdate = null;

        /// <summary>
        /// Sizes every page grid handed to hexImageCreate: 1024 pages of 512 bytes, 524288 bytes in
        /// all.
        /// </summary>
        const int MAXFLASHPAGES = 1024;// FW now uses 1024, but users may leave old bootloader in place
        // in new circuits, we use 512, so this is a defensive change to allow firmware to work for both old and new circuits

        [DllImport("bootloaderhexfiledll.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true, ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern unsafe int hexImageCreate(
          byte[,] pimg,
          int* hwtype,
          [MarshalAs(UnmanagedType.LPStr)] StringBuilder fname);

        /// <summary>
        /// Parses the file only to read the hardware type written into hwtype and then discards the
        /// page image; a parse failure shows a message box and returns -1.
        /// </summary>
        public unsafe int GetHwType(string filename)
        {
            StringBuilder sfname = new StringBuilder(filename);
            int hwtype = -1;
            if (hexImageCreate(new byte[MAXFLASHPAGES, 512], &hwtype, sfname) < 0)
            {

                MessageBox.Show("Unable to parse firmware file!");
                return -1;
            }
            return hwtype;
        }

        const int CHUNK_SIZE = 16;
        /// <summary>
        /// Sends each dirty page as 32 chunks of 16 bytes, then commits it with the page number and
        /// a CRC-16 of all 512 bytes. It returns false at the first chunk or commit the radar
        /// rejects.
        /// </summary>
        public unsafe bool ProgramBL(string filename, radarCommClassThd rdr)
        {
            int SWHWID = 1; //for hexfile only
            byte[,] pimg = new byte[MAXFLASHPAGES,512];
            int hwtype = SWHWID;
            StringBuilder sfname = new StringBuilder(filename);
            if (hexImageCreate(pimg, &hwtype, sfname) < 0)
            {

                MessageBox.Show("Unable to parse bootlaoder firmware file!");
                return false;
            }

            // Scans from page 1023 down to page 1, so bootloader pages 127 to 120 are programmed
            // highest first.
            for (int ip = 1024 - 1; ip > 0; ip-- )
            {
                if (pageIsDirty(ip, pimg))
                {
                    // Example: with dirty pages 125 and 10, page 125 is sent and committed before
                    // page 10 is reached and stops the run.
                    if (ip < 120 || ip > 127)
                    {
                        MessageBox.Show("Unknown bootloader image file or format. Cannot continue. (Pg=" + ip + "is outside bootloader memory)");
                        return false;
                    }
                    crc16 c = new crc16(0);
                    byte[] imgBuf= new byte[512];
                    for (int i = 0; i < 512; i++ )
                    {
                        imgBuf[i]=pimg[ip, i];
                    }
                    // The checksum covers the whole page but travels only with the commit, after
                    // all 32 chunks.
                    ushort cs = c.docrc16(imgBuf, 512);
                    for (int i = 0; i < 32; i++ )//512 bytes, processed in 16 byte chunks
                    {
                        byte[] sendbuf = new byte[CHUNK_SIZE];
                        for (int j = 0; j < CHUNK_SIZE; j++) //32 total chunks are sent
                        {
                            sendbuf[j] = imgBuf[i*CHUNK_SIZE + j];
                        }
                        if (statusupdate != null)
                        {
                            statusupdate("Programming page #:" + ip + " Chunk #:" + i);
                        }
                        // Lets the form process pending messages, such as painting status text,
                        // during this blocking loop.
                        Application.DoEvents();
                        // The chunk carries only its offset within the page, for example chunk 5
                        // at offset 80. The page number arrives with the commit, so every chunk of
                        // a page must be sent before that commit.
                        if (!rdr.DnldBLChunk(sendbuf, CHUNK_SIZE, (ushort)(i * CHUNK_SIZE)))
                        {
                            return false;
                        }
                    }
                    if (!rdr.CommitBLChunk((ushort)ip, cs))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Parses the file, drains stale packets from the radar, erases the highest data page when
        /// it lies below 512, then programs every dirty page in ascending order. errmsg is set only
        /// for a parse failure; a transfer failure returns false with errmsg empty.
        /// </summary>
        public unsafe bool ProgramHexFile(string filename, radarCommClassThd rdr, out string errmsg)
        {
            int lastpagewithdata;
            byte[,] pimg = new byte[MAXFLASHPAGES,512];
            byte[] xfdbuff = new byte[MAXFLASHPAGES];
            byte[] xfdbuff2 = new byte[MAXFLASHPAGES];
            int SWHWID = 1; //for hexfile only
            int hwtype = SWHWID;
            errmsg = string.Empty;
            StringBuilder sfname = new StringBuilder(filename);
            if (hexImageCreate(pimg, &hwtype, sfname) < 0)
            {
                errmsg = "Unable to parse firmware file!";
                return false;
            }
            if (statusupdate != null)
            {
                statusupdate("[Firmware file parsed OK]");
            }
            if (statusupdate != null)
            {
                statusupdate("[Flushing incoming queue...]");
            }
            bool more = false;
            int failcount = 10;
            // Calls FlushIncomingPackets up to 11 times, stopping as soon as it returns false.
            do
            {
                more = rdr.FlushIncomingPackets();
                if (!more)
                    break;
            }
            while (failcount-- > 0);
            if (statusupdate != null)
            {
                statusupdate("[Flushing incoming queue...]. Done!");
            }

            // only the vector page
            int i;
            // Leaves i at -1 when no page holds data.
            for (i = 1024 - 1; i >= 0; i--)// find the last page in the hex file with data
            {
                if (pageIsDirty(i, pimg))
                    break;
            }
            lastpagewithdata = i;

            // Example: if the highest data page is 300, page 300 is first written as all 0xff here
            // and then rewritten with its data in the loop below.
            if (lastpagewithdata < 512)
            {
                if (statusupdate != null)
                {
                    statusupdate("[Erasing Vector Page]");
                }

                // erase it
                for (int j = 0; j < xfdbuff2.Length; j++)
                    xfdbuff2[j] = 0xff;

                if (!rdr.BL_programPage(xfdbuff2, 512, lastpagewithdata))
                {
                    return false;
                }

                if (statusupdate != null)
                {
                    statusupdate("[Erasing Vector Page]. Done!");
                }
            }

            // program the dirty pages
            for (int f = 0; f < MAXFLASHPAGES; f++ )
            {
                // Each dirty page is copied into the first 512 bytes of xfdbuff, which is reused
                // for every page.
                if (pageIsDirty(f, pimg))
                {
                    for (int j = 0; j < 512; j++)
                    {
                        xfdbuff[j] = pimg[f, j];
                    }

                    if (!rdr.BL_programPage(xfdbuff, 512, f))
                    {
                        return false;
                    }
                    if (statusupdate != null)
                    {
                        statusupdate("Programmed pg " + f);
                    }
                }
            }

            // success
            if (statusupdate != null)
            {
                statusupdate("[Firmware upgraded OK]");
            }
            return true;
        }


        /// <summary>
        /// Returns at the first byte that is not 0xff, so a page of all 0xff counts as empty.
        /// </summary>
        private bool pageIsDirty(int page, byte[,] pimg)
        {
            for (int i = 0; i < 512; i++ )
            {
                if (pimg[page, i] != 0xff)
                {
                    return true;
                }
            }
            return false;
        }

    }
}
