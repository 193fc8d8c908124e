/*
 * Records radar target packets to a binary .rtg file and plays such files back through a
 * multimedia timer, with seeking and pause-on-event cueing. Each record starts with one header
 * byte: the high nibble is an rtg_recordtypenum and the low nibble is a target count. Target
 * records carry count × sizeof(REMOTETARGET) bytes, summary records carry 28 bytes, and config
 * records carry an ASCII "var=val" line. Playback needs a set order of calls: loadTargetFile opens
 * the streams, then ReadConfigRecsFromRTGFile() dispatches the config lines and creates the timer,
 * then StartPlayback begins ticking. Each tick calls PumpNextPlaybackTarget, which raises
 * ProcessTargets and feeds any peaks or RTG debug windows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using BelsaRio.Models.Comm;
using BelsaRio.StatsAnalyzer.Data;
using ChartRecorder;
using Multimedia;        // for the multi-media timer
using System.Runtime.InteropServices;
using BelsaRio.StatsAnalyzer.Models;

namespace BelsaRio.StatsAnalyzer
{
    public class RecAndPlaybackClass
    {
        /// <summary>
        /// Needed for PacketCntToSec, which converts packet counts to seconds. It sets the timer
        /// period, the seek log and the video cue, and ReadConfigRecsFromRTGFile creates no timer
        /// while it is null.
        /// </summary>
        protected radar_pd300 theRadar = null;
        public radar_pd300 TheRadar
        {
            set { this.theRadar = value; }
        }

        //            ***   Targets Playback Timer Variables   ***
        private bool insideTargetPump = false;  // If non-zero, we have not finished servicing the target playback timer
        private radarnum nextpacket = radarnum.RADAR0;  // next playback packet is for this radar
        private bool shownmsgpcktsnotaltonce = false;

        /* output filtering control */
        // if set, we pump only packets for radar0. else we alternate radar0 and radar1
        private bool pumpRdr0only = false;
        /// <summary>
        /// When true, PumpNextPlaybackTarget reads RADAR1 target payloads and throws them away, so
        /// only RADAR0 packets reach ProcessTargets and the plots.
        /// </summary>
        public bool playbackOnlyRadar0Packets { set { pumpRdr0only = value; } }

        /* multimedia timer (trace file) */
        private Multimedia.Timer remoteTgtsPlaybacktimer = null;  // Windows multimedia timer used for remote target  file playback

        /* data file stuff */
        private FileStream rtgtPlaybackFS = null;       // the RadarTarget playback file
        private BufferedStream rtgtBufferPlaybackBS = null;
        private LineReader rtgtPlaybackLR = null;       // the RadarTarget playback line reader
        private REMOTETARGET rtgPlaybackfile;           // per target structure. Variable for palybacking targets
        /// <summary>
        /// Count of RADAR0 packets pumped since the last rewind. It serves as the playback clock:
        /// seeks compare against it, and it is passed as streamPcktCnt to every consumer, RADAR1
        /// records included.
        /// </summary>
        protected uint numPlaybackPckts = 0;            // for keeping track of target playback count
        protected uint numPlaybackPckts2 = 0;               // Radar 2
        /// <summary>
        /// SkipTgtsToTS never seeks below this packet count, and ReadConfigRecsFromRTGFile seeks
        /// forward to it once a playback file's config has been read.
        /// </summary>
        protected uint skipPackets = 0;     // used whne playification is started up
        private string basepathname;

        /// <summary>
        /// Config handlers are run through this form's Invoke, so they execute on its UI thread.
        /// Its FormClosing event also closes the debug windows.
        /// </summary>
        protected Form doinvokeon = null; // the form we are suppose to Invoke on. this is the main window for the app.

        /* Debug windowing for peaks and RTG */
        private PlotPeaks peaks0 = null;
        private PlotPeaks peaks1 = null;
        private RTGDebugForm RTGDebug0 = null;
        private RTGDebugForm RTGDebug1 = null;

        /// <summary>
        /// Pairs a config tag with its handler. A null tag marks a subscriber that
        /// ReadConfigRecFromRTGFile calls for every config line it reaches, whatever the variable
        /// is.
        /// </summary>
        private class cfgtodel
        {

            /// tag in the src file to look for. It has this format
            /// #tag=val
            /// exp: #VIDEO_FILENAME=tracking08-A.wmv
            private string _tag;

            /// delegate for the var handler.
            private VarHandler _del;
            public cfgtodel(string tag, VarHandler del)
            {
                this._tag = tag;
                this._del = del;
            }
            public String tag { get { return _tag; } }
            public VarHandler del { get { return _del; } }
        }


        // access TargetSaveToFile
        private TargetSaveToFile tgtsSaveToFile = new TargetSaveToFile();

        // speed and length percentage for cueing the playback to interesting events
        double PauseSpeedPctThld = 0;
        double PauseLengthPctThld = 0;
        bool TgtPlaybackPauseSearch = false;
        /// <summary>
        /// Set by CheckTargetInteresting. The next PumpNextPlaybackTarget call consumes it, clears
        /// all four stop parameters and returns false, so the search must be re-armed with
        /// SetTgtPlaybackStopParameters.
        /// </summary>
        bool TgtPlabackStopEvent = false;

        Lanes lanes = null; // access to the lane configuration

        /// <summary>
        /// packedTargetArray holds numtargets × sizeof(REMOTETARGET) bytes, or is null when
        /// numtargets is 0. streamPcktCnt is always the RADAR0 packet count, even for RADAR1
        /// records.
        /// </summary>
        public delegate void ProcessTargetsHandler(byte[] packedTargetArray, int numtargets, uint streamPcktCnt, radarnum rdrnum);

        /// <summary>
        /// Delegate to be invoked each reg data packet is read from the byte file
        /// </summary>
        public event ProcessTargetsHandler ProcessTargets;
        /// <summary>
        /// Receives the 28-byte body of a TARGET_SUMMARY record as read from the file.
        /// </summary>
        public delegate void ProcessSummaryTargetsHandler(Byte[] packedTargetArray);
        public event ProcessSummaryTargetsHandler ProcessSummaryTargets;

        public enum SkipToTgtDirection { SKIP_BACK=0, SKIP_FORWARD}
        public delegate void SeekToTgtHandler(SkipToTgtDirection seekdir); 
        /// <summary>
        /// Raised with SKIP_BACK on every rewind and with SKIP_FORWARD before a forward seek, so
        /// listeners can reposition linked media.
        /// </summary>
        public event SeekToTgtHandler SeekToTgtEvent;

        public delegate void VarHandler(string var, string val);
        /// <summary>
        /// Invoked when a record with a '=' appears in the ByteFile. This is generally used to
        /// specify configuration variables at run time when we are loading the saved PD300 targets.
        /// Add delegates will be called with a null string as the tag so that the app always gets notified of configuration records when red.
        /// Tag type delegates will only be called for the specific ones they listed themselves for by invoking with a specific tag.
        /// </summary>
        public event VarHandler cfgvar
        {
            // Each subscriber is appended to the shared tag list with a null tag. Tagged handlers
            // registered in the constructor therefore come earlier in the list than these.
            add
            {
                lock (tags)
                {
                    tags.Add(new cfgtodel(null, value));
                }
            }
            // Removes only the first list entry whose delegate equals the given one, and leaves
            // the list unchanged if none matches.
            remove
            {
                for (int i = 0; i < tags.Count; i++)
                {
                    cfgtodel c = tags[i];
                    if (c.del != null && c.del == value)
                    {
                        tags.Remove(c);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// List order is significant: ReadConfigRecFromRTGFile scans it front to back and stops at
        /// the first tagged match.
        /// </summary>
        private List<cfgtodel> tags = new List<cfgtodel>();

        /// <summary>
        /// The tags are matched by prefix against each config line, so "VIDEO_REF_MPH=55" reaches
        /// HandleVideoRefMphCfg. Both PEAKS tags share one handler, as do both DEBUG tags, and the
        /// handler tells them apart by the variable name.
        /// </summary>
        public RecAndPlaybackClass(Form formsobj)
        {
            tags.Add(new cfgtodel("VIDEO_LAG", new VarHandler(HandleVideoLagCfg)));

            tags.Add(new cfgtodel("VIDEO_FILENAME", new VarHandler(HandleVideoFilenameCfg)));

            tags.Add(new cfgtodel("VIDEO_REF_MPH", new VarHandler(HandleVideoRefMphCfg)));

            tags.Add(new cfgtodel("VIDEO_REF_VEHICLE_LEN", new VarHandler(HandleVideoRefVehicleLenCfg)));

            tags.Add(new cfgtodel("VIDEO_REF_VEHICLE_COUNT", new VarHandler(HandleVideoRefVehicleCountCfg)));

            tags.Add(new cfgtodel("PEAKS0_FILENAME", new VarHandler(HandlePeaksFilenameCfg)));

            tags.Add(new cfgtodel("PEAKS1_FILENAME", new VarHandler(HandlePeaksFilenameCfg)));

            tags.Add(new cfgtodel("DEBUG0_FILENAME", new VarHandler(HandleDebugFilenameCfg)));
            tags.Add(new cfgtodel("DEBUG1_FILENAME", new VarHandler(HandleDebugFilenameCfg)));


            this.doinvokeon = formsobj;

            this.doinvokeon.FormClosing += formsobj_FormClosing;
        }

        /// <summary>
        /// The peaks and RTG debug windows are separate forms owned by this object, so they are
        /// closed when the main window closes.
        /// </summary>
        void formsobj_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (peaks0 != null)
            {
                peaks0.Close();
                peaks0.Dispose();
            }
            if (peaks1 != null)
            {
                peaks1.Close();
                peaks1.Dispose();
            }
            if (RTGDebug0 != null)
            {
                RTGDebug0.Close();
                RTGDebug0.Dispose();
            }
            if (RTGDebug1 != null)
            {
                RTGDebug1.Close();
                RTGDebug1.Dispose();
            }
        }



        /// <summary>
        /// Stops the tick source first and spins until the timer reports it has stopped, then waits
        /// out any tick already inside the pump loop.
        /// </summary>
        public virtual void StopPlayback()
        {
            Console.WriteLine("StopPlayback");
            if (remoteTgtsPlaybacktimer != null && remoteTgtsPlaybacktimer.IsRunning())
            {
                remoteTgtsPlaybacktimer.Stop();
                // Wait until all queued remote target events are processed before continuing...
                while (remoteTgtsPlaybacktimer.IsRunning()) ;
            }
            // insideTargetPump stays true while a tick pumps packets. Application.DoEvents keeps
            // window messages flowing on this thread until that tick clears the flag.
            while (insideTargetPump)
            {
                // wait for any rtg changes in flight to end..
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Does nothing until ReadConfigRecsFromRTGFile() has created the timer, or if the timer is
        /// already running.
        /// </summary>
        public void StartPlayback()
        {
            if (remoteTgtsPlaybacktimer != null && !remoteTgtsPlaybacktimer.IsRunning())
                remoteTgtsPlaybacktimer.Start();
        }

        /// <summary>
        /// Stops the timer and shows a message only if playback was running. If the timer was idle
        /// it stays as it is and no message appears.
        /// </summary>
        protected void videoif_targetPlaybackClosing()
        {
            if (this.remoteTgtsPlaybacktimer != null && remoteTgtsPlaybacktimer.IsRunning())
            {
                remoteTgtsPlaybacktimer.Stop();

                // Wait until all queued remote target events are processed before continuing...
                while (remoteTgtsPlaybacktimer.IsRunning()) ;

                MessageBox.Show("Playback stopped because you closed the synchronized video window. You can now load up another file to playback.");
            }
        }

        protected virtual void ReadTargetlogFile(LineReader rtgtRefDataLR)
        {
            // this is actually defined in the main windows app....
        }

        /// <summary>
        /// Reads only the config records at the head of a chosen reference .rtg file, then closes
        /// it. The BufferedStream passed along is not the playback stream, so it serves only as a
        /// lock object: no timer is created and no skip is made. Handlers that build paths use
        /// basepathname from the last loadTargetFile.
        /// </summary>
        public Boolean importRefDataFile()
        {
            FileStream rtgtRefDataFS;
            LineReader rtgtRefDataLR;

            OpenFileDialog RefDataFilesdialog = new OpenFileDialog();
            RefDataFilesdialog.Filter = "Speedlane Remote Saved Target Files (*.rtg)|*.rtg|All files (*.*)|*.*";
            RefDataFilesdialog.InitialDirectory = Path.GetTempPath();

            if (RefDataFilesdialog.ShowDialog() != DialogResult.OK)
                return false;

            // Open target ground truth file
            try
            {
                // If opening fails, the dialog reports the error and false is returned, and no
                // config handler runs.
                rtgtRefDataFS = File.OpenRead(RefDataFilesdialog.FileName);
                rtgtRefDataLR = new LineReader(rtgtRefDataFS);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not open file. Error:\n" + ex.Message);
                return false;
            }

            // Read the config records at the start of the file
            ReadConfigRecsFromRTGFile(new BufferedStream(rtgtRefDataFS), rtgtRefDataLR);

            // Close the config file
            rtgtRefDataLR.Close();
            rtgtRefDataFS.Close();

            return true;
        }

        static string LastFilePath = Path.GetTempPath();
        /// <summary>
        /// Stops any running playback, closes the previous streams and opens the chosen file behind
        /// a BufferedStream. It reads no records. The caller must then call
        /// ReadConfigRecsFromRTGFile() to dispatch the config lines and build the timer. Returns
        /// false on a cancelled dialog or an open failure.
        /// </summary>
        public Boolean loadTargetFile()
        {
            OpenFileDialog RemoteTargetFilesdialog = new OpenFileDialog();
            RemoteTargetFilesdialog.Filter = "PD300 Remote Saved Target Files (*.rtg)|*.rtg|All files (*.*)|*.*";
            RemoteTargetFilesdialog.InitialDirectory = LastFilePath;

            if (RemoteTargetFilesdialog.ShowDialog() != DialogResult.OK)
                return false;

            // Close the PlaybackTargets file, if it's open...
            try
            {
                // The timer is stopped and confirmed stopped before the streams below are closed,
                // so a tick cannot read from a closed stream.
                if (remoteTgtsPlaybacktimer != null)
                {
                    if (remoteTgtsPlaybacktimer.IsRunning())
                    {
                        // stop and wait for any pending callbacks...
                        remoteTgtsPlaybacktimer.Stop();
                        while (remoteTgtsPlaybacktimer.IsRunning()) ;
                    }
                    // Clearing the reader makes the first PumpNextPlaybackTarget build a fresh
                    // one, reset the video cue to 0 and call Play.
                    rtgtPlaybackLR = null;
                }
                else if (rtgtPlaybackLR != null)
                {
                    rtgtPlaybackLR.Close();
                    rtgtPlaybackLR = null;
                }
                if (rtgtPlaybackFS != null)
                {
                    rtgtPlaybackFS.Close();
                    rtgtPlaybackFS.Dispose();
                }
                if (rtgtBufferPlaybackBS != null)
                {
                    rtgtBufferPlaybackBS.Close();
                    rtgtBufferPlaybackBS.Dispose();
                }

                // Static, so the next dialog from any instance opens in the directory of the last
                // loaded file.
                LastFilePath = Path.GetDirectoryName(RemoteTargetFilesdialog.FileName);

                rtgtPlaybackFS = File.OpenRead(RemoteTargetFilesdialog.FileName);

                rtgtBufferPlaybackBS = new BufferedStream(rtgtPlaybackFS);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not open file. Error:\n" + ex.Message);
                return false;
            }

            FileInfo fi = new FileInfo(RemoteTargetFilesdialog.FileName);
            // Video, peaks and debug file names in config records are resolved against this
            // directory, so it must be set before the config records are read.
            basepathname = fi.DirectoryName;

            // Both packet clocks restart at zero for the new file.
            numPlaybackPckts = 0;
            numPlaybackPckts2 = 0;

            return true;
        }

        // filename saved sofar...
        public string saveFilename
        {
            get
            {
                return tgtsSaveToFile.filenameWithPath;
            }
        }
        /// <summary>
        /// Closes the current recording and replaces the writer, so saveFilename is null until a
        /// new save file is created.
        /// </summary>
        public void CloseRecFile()
        {
            tgtsSaveToFile.CloseFile();
            tgtsSaveToFile = new TargetSaveToFile();
        }
        /// <summary>
        /// Releases the playback reader and streams. A following loadTargetFile opens new ones.
        /// </summary>
        public void ClosePlayFile()
        {
            if (this.rtgtPlaybackLR != null)
            {
                this.rtgtPlaybackLR.Close();
                this.rtgtPlaybackLR = null;
            }
            if (this.rtgtPlaybackFS != null)
            {
                this.rtgtPlaybackFS.Close();
                this.rtgtPlaybackFS = null;
            }
            if (this.rtgtBufferPlaybackBS != null)
            {
                this.rtgtBufferPlaybackBS.Close();
                this.rtgtBufferPlaybackBS.Dispose();
            }
        }

        /// <summary>
        /// Opens a new recording in the temp directory with name as a suffix. Any recording already
        /// open in this writer is closed first.
        /// </summary>
        public void CreateTargetsPlaybackSaveFile(string name)
        {
            this.tgtsSaveToFile.CreateTargetsPlaybackSaveFile(name);
        }

        /// <summary>
        /// rdrnum 1 tags the record as RADAR1, and any other value stores it as RADAR0. Does
        /// nothing when no recording file is open.
        /// </summary>
        public void SaveRemoteTargetToFile(int numtgts, Byte[] buf, int len, int rdrnum)
        {
            this.tgtsSaveToFile.SaveRemoteTargetToFile(numtgts, buf, len, rdrnum);
        }
        public void SaveRemoteTargetSummaryToFile(Byte[] buf)
        {
            this.tgtsSaveToFile.SaveRemoteTargetSummaryToFile(buf);
        }
        public void SaveConfigVarToFile(string cfg)
        {
            Console.WriteLine("SaveConfigVarToFile: {0}", cfg);
            this.tgtsSaveToFile.SaveConfigVarToFile(cfg);
        }

        // saveConfigToFile
        // save the lane configuration into tragte file
        // this is saved as LD=8
        // Bit 1 corresponds to the lane enabled bit. how many lanes is
        // implied by the parameters specified in the lvars.
        // only 'outbound' type lanes are saved. Others are ignoered.
        // SD=5000... slave dely in usec
        virtual public void SaveConfigToFile(Lanes lns, int[] LVars, radarTypeEnum radarType, int rngres, int mph16, int slvDlyUs, int maxRange)
        {
            // Bit n is set for each lane whose number is n and whose direction is RIGHT. With
            // lanes 0 and 2 pointing RIGHT, laneconfig is 1 | 4 = 5 and the line "LD=5" is
            // written.
            uint laneconfig = 0;
            SaveConfigVarToFile(string.Format("TYPE={0}", radarType.ToString())); ;
            SaveConfigVarToFile(string.Format("RNGRES={0}", rngres));
            SaveConfigVarToFile(string.Format("MPH16={0}", mph16));
            SaveConfigVarToFile(string.Format("RNGMAX={0}", maxRange));

            for (int k = 0; k < lns.Count; k++)
            {
                lanedef ld;
                if (lns.GetLane(k, out ld))
                    if (ld.lndir == lanedef.laneDirection.RIGHT)
                        laneconfig |= (uint)(1 << (ld.num));
            }
            for (int k = 0; k < LVars.Length; k++)
            {
                // Each LVars index needs a name at the same index in
                // LaneRadarVariables.LaneVariables. A line such as "NAME=value" is written for
                // each entry.
                SaveConfigVarToFile(LaneRadarVariables.LaneVariables[k] + "=" + LVars[k]);
            }
            SaveConfigVarToFile(string.Format("LD={0}", laneconfig));
            SaveConfigVarToFile(string.Format("SD={0}", slvDlyUs));
        }
        /// <summary>
        /// Copies every target and summary record of the open playback file into a new recording,
        /// after a fresh config block built from the arguments. Old config records are dropped.
        /// Afterwards it rewinds and seeks back to the packet that was current on entry. The
        /// playback file must be open.
        /// </summary>
        public void ReSaveTargets(string newfile, Lanes lns, int[] Lvars, radarTypeEnum radarType, int rngres, int mph16, int slvDlyUs, int maxRange)
        {
            // Size of one packed REMOTETARGET record. A target payload is this size times the
            // header's target count.
            int packetsizebytesRdr = Marshal.SizeOf(rtgPlaybackfile);
            int packetsizebytesSum = 28;
            // Captured before the rewind below resets the counter, so the playback position can be
            // restored at the end.
            uint numsavedpkts = numPlaybackPckts;
            Console.WriteLine("ReSaveTargets: {0}", newfile);
            // Opening the new file closes whatever recording the shared writer had open.
            tgtsSaveToFile.CreateTargetsPlaybackSaveFile(newfile);
            if (remoteTgtsPlaybacktimer != null && remoteTgtsPlaybacktimer.IsRunning())
            {
                remoteTgtsPlaybacktimer.Stop();
                // Wait until all queued remote target events are processed before continuing...
                while (remoteTgtsPlaybacktimer.IsRunning()) ;
            }
            // The config lines must come first in the new file, because ReadConfigRecsFromRTGFile
            // reads config only until the first target or summary header.
            SaveConfigToFile(lns, Lvars, radarType, rngres, mph16, slvDlyUs, maxRange);

            // rewind to the start of the file
            this.rtgtPlaybackFS.Position = 0;
            // Both positions are reset, and a new LineReader is built so that no data buffered
            // from the old position is reused.
            this.rtgtBufferPlaybackBS.Position = 0;
            this.rtgtPlaybackLR = new LineReader(this.rtgtBufferPlaybackBS);
            while (true)
            {
                byte[] b = null;
                try
                {
                    b = rtgtPlaybackLR.ReadBytes(1);
                }
                catch
                {
                    MessageBox.Show("Exception while reading target file");
                    return;
                }
                if (b.Length == 0)
                    break;
                // Header 0x13 decodes to 3 targets with type 1, which is TARGET_RADAR1. Header
                // 0x00 is an empty RADAR0 packet. Types above 4 fall through the switch and are
                // treated as RADAR0.
                int numtgts = (int)(b[0] & 0x0F);
                radarnum rnum = radarnum.RADAR0;
                switch ((rtg_recordtypenum)((b[0] & 0xF0) >> 4))
                {
                    case rtg_recordtypenum.TARGET_RADAR0:
                        rnum = radarnum.RADAR0;
                        break;
                    case rtg_recordtypenum.TARGET_RADAR1:
                        rnum = radarnum.RADAR1;
                        break;
                    // The rest of the old config line is read and discarded, because the config
                    // written above replaces it.
                    case rtg_recordtypenum.CONFIG_RADAR0:
                        rtgtPlaybackLR.ReadLine();          // for now..
                        continue;
                    case rtg_recordtypenum.CONFIG_RADAR1:
                        rtgtPlaybackLR.ReadLine();          // for now..
                        continue;
                    // The 28-byte body is copied as it is. The header byte is written again by the
                    // save call.
                    case rtg_recordtypenum.TARGET_SUMMARY:
                        b = rtgtPlaybackLR.ReadBytes(packetsizebytesSum);
                        SaveRemoteTargetSummaryToFile(b);
                        continue;
                }
                // With 0 targets, b still holds the one header byte, but the length passed below
                // is 0, so only a new header is written.
                if (numtgts > 0)
                {
                    b = rtgtPlaybackLR.ReadBytes((int)packetsizebytesRdr * numtgts);
                    if (b.Length != packetsizebytesRdr * numtgts)
                    {
                        Console.WriteLine("Unexpected end of file.");
                        break;
                    }
                }
                // Invoke the delegate
                SaveRemoteTargetToFile(numtgts, b, (int)packetsizebytesRdr * numtgts, (int)rnum);
            }
            // restore the clock
            RewindPlayback();
            // The rewind restarts both counters and raises SKIP_BACK, and the seek then pumps
            // forward to the saved RADAR0 packet count on a worker thread.
            SkipTgtsToTS((int)numsavedpkts);
        }

        /// <summary>
        /// Puts the playback back at the file start, with the packet counts at 0.
        /// </summary>
        private void RewindPlayback()
        {
            // Holds the same lock as PumpNextPlaybackTarget, so the counters and stream positions
            // cannot change under a pump that is running.
            lock (rtgtPlaybackFS)
            {
                numPlaybackPckts = numPlaybackPckts2 = 0;
                rtgtPlaybackFS.Position = 0;
                rtgtBufferPlaybackBS.Position = 0;
                rtgtPlaybackLR = new LineReader(rtgtBufferPlaybackBS);
            }
            if (SeekToTgtEvent != null)
                SeekToTgtEvent.Invoke(SkipToTgtDirection.SKIP_BACK);
        }

        /// <summary>
        /// Turns the interesting-event search off. SetTgtPlaybackStopParameters must be called
        /// again to search for the next event.
        /// </summary>
        private void ClearTgtPlaybackStopParameters()
        {
            PauseSpeedPctThld = 0;
            PauseLengthPctThld = 0;
            TgtPlaybackPauseSearch = false;
            TgtPlabackStopEvent = false;
        }

        /// <summary>
        /// Thresholds are percentages. A value of 0 turns that test off, and setting both to 0
        /// makes the search stop only on targets without reference data.
        /// </summary>
        public void SetTgtPlaybackStopParameters(double SpeedPct, double LengthPct)
        {
            PauseSpeedPctThld = SpeedPct;
            PauseLengthPctThld = LengthPct;
            TgtPlaybackPauseSearch = true;
        }

        /// <summary>
        /// Compares a tracked target against its reference speed and length and flags a playback
        /// stop when the shortfall exceeds a threshold. tgt2 is used only for the log line. Returns
        /// at once unless a search is armed.
        /// </summary>
        public void CheckTargetInteresting(TARGETHISTORY tgt1, TARGETHISTORY tgt2)
        {
            double deltaSpeed, deltaLength;
            double tgt1RefLen = Math.Abs(tgt1.referenceVehicleLenFt);

            if (!TgtPlaybackPauseSearch)
                return;

            deltaSpeed = deltaLength = 0;
            if (tgt1.referenceSpeedMPH > 0)
            {
                // A shortfall in percent: reference 60 mph and measured 45 mph gives (60 - 45) /
                // 60 × 100 = 25. A measurement above the reference gives a negative value, which
                // never passes a positive threshold.
                deltaSpeed = (tgt1.referenceSpeedMPH - tgt1.speed) / tgt1.referenceSpeedMPH;
                deltaSpeed = deltaSpeed * 100;
            }
            if (tgt1RefLen > 0)
            {
                deltaLength = (tgt1RefLen - tgt1.length) / tgt1RefLen;
                deltaLength = deltaLength * 100;
            }
            // With a speed threshold of 20, the 25% shortfall above sets the stop flag.
            if (PauseSpeedPctThld > 0 && deltaSpeed > PauseSpeedPctThld)
            {
                Console.WriteLine("T{0}T{1} deltaSpd {2}", tgt1.id, tgt2.id, deltaSpeed);
                TgtPlabackStopEvent = true;
            }
            if (PauseLengthPctThld > 0 && deltaLength > PauseLengthPctThld)
            {
                Console.WriteLine("T{0}T{1} deltaLen {2}", tgt1.id, tgt2.id, deltaLength);
                TgtPlabackStopEvent = true;
            }
            // With no thresholds set, the first target lacking both a reference speed and a
            // reference length stops playback.
            if (PauseSpeedPctThld == 0 && PauseLengthPctThld == 0 && tgt1.referenceSpeedMPH == 0 && tgt1RefLen == 0)
            {
                Console.WriteLine("T{0}T{1} : no reference data", tgt1.id, tgt2.id);
                TgtPlabackStopEvent = true;
            }
        }

        /// <summary>
        /// Seeks on a new thread to the RADAR0 packet count tscnt. The timer and theRadar must
        /// already exist. Earlier targets rewind and replay from the start, and later ones pump
        /// forward from the current position. Targets are pumped with plotting turned off, so only
        /// the final position is displayed.
        /// </summary>
        public void SkipTgtsToTS(int tscnt)
        {
            bool restartTimer = false;
            bool seekBack = false;
            Thread thr = new Thread(() =>   // thread for seeking targets file
            {
                Console.WriteLine("SkipTgtsToTS: packet {0} {1} sec", tscnt, theRadar.PacketCntToSec((uint)tscnt));
                // Zero always counts as a backward seek, so seeking to 0 rewinds even when the
                // current count is already 0.
                if (tscnt < numPlaybackPckts || tscnt == 0)
                    seekBack = true;
                // The clamp comes after the direction test. A backward seek to 10 with skipPackets
                // 50 rewinds and then pumps up to 50.
                if (tscnt < skipPackets)
                    tscnt = (int)skipPackets;

                // The timer is stopped so that ticks and the seek do not both advance the reader.
                // Its earlier state decides whether it restarts at the end.
                if (remoteTgtsPlaybacktimer.IsRunning())
                {
                    remoteTgtsPlaybacktimer.Stop();
                    restartTimer = true;
                }

                while (insideTargetPump)      // wait ofr contents of tgt callback pump tick to execute...
                    Application.DoEvents();

                if (seekBack)
                {
                    Console.WriteLine("SkipTgtsToTS: Seek backwards from {0} to {1}", numPlaybackPckts, tscnt);
                    RewindPlayback();
                }
                else
                {
                    if (SeekToTgtEvent != null)
                        SeekToTgtEvent.Invoke(SkipToTgtDirection.SKIP_FORWARD);
                }
                    

                // Each pump call ends after exactly one RADAR0 packet. Seeking back from 5000 to
                // 3000 rewinds, sleeps at 1000 and at 2000, and breaks at 3000. An end of file or
                // a stop event ends the loop early, short of the target.
                while (PumpNextPlaybackTarget(true))
                {
                    if (numPlaybackPckts >= tscnt)
                        break;
                    if (numPlaybackPckts % 1000 == 0)
                    {
                        Thread.Sleep(50);       // give some cpu cycles so that UI doesn't hang
                    }
                }
                // The video is cued to the time of the packet actually reached, which can be short
                // of tscnt if the file ended first.
                CueVideoToSecs = theRadar.PacketCntToSec(numPlaybackPckts);

                // If the timer was idle before the seek, the derived player is paused, so a seek
                // made while paused stays paused.
                if (restartTimer)
                    remoteTgtsPlaybacktimer.Start();
                else
                    Pause();
            });
            thr.Start();
        }

        /// <summary>
        /// Set the play back rate back to the default...
        /// </summary>
        protected void videoif_TargetPlaybackDoChange(int periodms)
        {
            if (remoteTgtsPlaybacktimer == null)    // ver 9.0 no multimedia timer
                return;
            // A positive period changes the tick interval and starts the timer if needed. Zero or
            // a negative period stops it.
            if (periodms > 0)
            {
                remoteTgtsPlaybacktimer.Period = periodms;
                if (!remoteTgtsPlaybacktimer.IsRunning())
                    remoteTgtsPlaybacktimer.Start();
            }
            else
                remoteTgtsPlaybacktimer.Stop();
        }

        // this function is used to notify the application that in synchronous mode we are out of data and the file
        // isn't going to move forward.. 
        virtual protected void endOfTargetData()
        {
            Console.WriteLine("End of target data");
        }


        /// <summary>
        /// Runs on the multimedia timer's callback. The insideTargetPump flag lets StopPlayback and
        /// SkipTgtsToTS wait until this tick has finished.
        /// </summary>
        protected void remoteTgtsPlaybacktimer_Tick(object sender)
        {
            Boolean readmore = true;

            insideTargetPump = true;
            // Each pump call advances one RADAR0 packet, so a tick plays the same number of
            // packets that the period in ReadConfigRecsFromRTGFile was computed for.
            for (int i = 0; (i < playback.numpacketsToPumpPerTick); i++)
            {
                readmore = PumpNextPlaybackTarget(false);
                if (!readmore)
                    break;
            }
            insideTargetPump = false;
            if (!readmore)
                endOfTargetData();
        }

        /// <summary>
        /// Reads the playback file's config header and builds the playback timer. Call it after
        /// loadTargetFile and before StartPlayback.
        /// </summary>
        public Boolean ReadConfigRecsFromRTGFile()
        {
            return ReadConfigRecsFromRTGFile(rtgtBufferPlaybackBS, rtgtPlaybackLR);
        }

        /// <summary>
        /// Consumes config records until the first target or summary header, which is only peeked
        /// at, so the pump still reads it. Returns false if a peek fails, the file ends first, an
        /// unknown header appears, or theRadar is null. Returns true once a data header has been
        /// reached and the radar is known.
        /// </summary>
        Boolean ReadConfigRecsFromRTGFile(BufferedStream theFS, LineReader theLR)
        {
            Boolean noTargetRecordFound = false;
            lock (theFS)
            {
                bool loop = true;
                // A reader built here is not stored, so the playback field stays null. The first
                // pump then builds its own reader and calls Play.
                if (theLR == null)
                    theLR = new LineReader(theFS);
                while (loop && theLR != null)
                {
                    int ch = 0;
                    try
                    {
                        // Only peeks, so that a target header stays unread for the pump.
                        ch = theLR.PeekChar();
                    }
                    catch
                    {
                        return false;
                    }

                    if (ch == -1)   // nothing to read..
                        return false;

                    // Each config header is consumed before its record is read or skipped, so
                    // this loop moves past it.
                    switch ((rtg_recordtypenum)((ch & 0xF0) >> 4))
                    {
                        // The config section ends at the first data header.
                        case rtg_recordtypenum.TARGET_RADAR0:
                        case rtg_recordtypenum.TARGET_RADAR1:
                        case rtg_recordtypenum.TARGET_SUMMARY:
                            // found the record... quit
                            loop = false;
                            break;
                        case rtg_recordtypenum.CONFIG_RADAR0:
                            theLR.ReadBytes(1);     // skip the header char
                            ReadConfigRecFromRTGFile(theLR);
                            break;
                        case rtg_recordtypenum.CONFIG_RADAR1:
                            theLR.ReadBytes(1);     // skip the header char
                            theLR.ReadLine();       // for now..
                            break;
                        // Header types above 4 stop the scan with a message showing the byte's
                        // value.
                        default:
                            MessageBox.Show("Found unknown char:" + ch);
                            return false;
                    }

                }
                // Reached either after a data header was found, or after the reader was null. A
                // tick pumps numpacketsToPumpPerTick packets, so the period is that count times
                // one packet's time. For example, 0.01 s per packet and 5 packets per tick give 50
                // ms.
                if (theRadar != null && !noTargetRecordFound)
                {
                    // data packets have been found..
                    int ms = (int)Math.Round(theRadar.PacketCntToSec(1) * playback.numpacketsToPumpPerTick * 1000.0);
                    // A reference file read by importRefDataFile keeps the playback's own timer.
                    if (theFS == rtgtBufferPlaybackBS)
                        remoteTgtsPlaybacktimer = new Multimedia.Timer(remoteTgtsPlaybacktimer_Tick,
                                                            null,
                                                            ms, 1000, Multimedia.TimerMode.Periodic);
                    // In spite of its name, true here means the config was read and data records
                    // follow.
                    noTargetRecordFound = true;
                }
            }
            // Only the playback stream triggers the initial forward skip. A reference file read by
            // importRefDataFile does not.
            if (skipPackets > 0 && theFS == rtgtBufferPlaybackBS)
            {
                Console.WriteLine("Skipping {0} packets", skipPackets);
                SkipTgtsToTS((int)skipPackets);
            }
            // Also reached when theRadar is null, even if data records follow.
            if (!noTargetRecordFound)
            {
                Console.WriteLine("ReadConfigRecsFromRTGFile: ERROR: file does not contain radar type");
                return false;
            }


            return true;

        }


        /// <summary>
        /// Read the next packet from a remote target play back file, perform a gettargets operation
        /// and pass it on to be visualized...
        /// </summary>
        protected Boolean PumpNextPlaybackTarget(bool isSeeking)
        {
            // Reads records until one RADAR0 target packet has been delivered, passing on any
            // RADAR1, summary and config records met along the way. Returns false at the end of
            // the file, on a read error, or when a stop event is pending. In the first two cases
            // the timer is stopped.
            if (this.rtgtPlaybackFS == null)
                return false;

            // Serializes with RewindPlayback so that a rewind cannot move the streams in the
            // middle of a record.
            lock (rtgtPlaybackFS)
            {
                if (TgtPlabackStopEvent == true)
                {
                    ClearTgtPlaybackStopParameters();
                    return false;
                }
                // First pump after a load or a reader reset: playback starts from the beginning of
                // the video.
                if (rtgtPlaybackLR == null)
                {
                    this.rtgtPlaybackLR = new LineReader(this.rtgtBufferPlaybackBS);
                    CueVideoToSecs = 0;
                    Play();
                }

                int packetsizebytesRdr = Marshal.SizeOf(rtgPlaybackfile);
                int packetsizebytesSum = 28;
                bool foundNextTime = false;
                // Only a RADAR0 target record ends the loop. A file with no RADAR0 records reads
                // to the end and returns false.
                while (!foundNextTime)
                {

                    byte[] b = null;
                    try
                    {
                        // read the first byte that tells us how many targets follow
                        b = rtgtPlaybackLR.ReadBytes(1);
                    }
                    catch
                    {
                        if (remoteTgtsPlaybacktimer != null)
                            remoteTgtsPlaybacktimer.Stop();
                        return false;
                    }
                    // An empty read means the end of the file. The timer is stopped here, but the
                    // tick still calls endOfTargetData.
                    if (b.Length == 0)
                    {
                        if (remoteTgtsPlaybacktimer != null)
                            remoteTgtsPlaybacktimer.Stop();
                        return false;
                    }
                    // Low nibble is the target count (0–15), high nibble is the record type. For
                    // example, 0x40 is a summary and 0x25 a config record.
                    int numtgts = (int)(b[0] & 0x0F);
                    radarnum rnum = radarnum.RADAR0;
                    switch ((rtg_recordtypenum)((b[0] & 0xF0) >> 4))
                    {
                        case rtg_recordtypenum.TARGET_RADAR1:
                            // Consumes and drops the payload, so the reader stays aligned on the
                            // next header.
                            if (pumpRdr0only)
                                b = rtgtPlaybackLR.ReadBytes(packetsizebytesRdr * numtgts);
                            else
                            {
                                rnum = radarnum.RADAR1;
                                // RADAR1 records share the RADAR0 code with rnum set, but they
                                // increment only the second counter and do not end the loop.
                                goto case rtg_recordtypenum.TARGET_RADAR0;
                            }
                            break;
                        case rtg_recordtypenum.CONFIG_RADAR0:
                        case rtg_recordtypenum.CONFIG_RADAR1:
                            // Config lines met during playback are read past and not dispatched.
                            rtgtPlaybackLR.ReadLine();          // for now..
                            break;
                        case rtg_recordtypenum.TARGET_SUMMARY:
                            b = rtgtPlaybackLR.ReadBytes(packetsizebytesSum);
                            // Invoke the delegate
                            if (ProcessSummaryTargets != null)
                                ProcessSummaryTargets(b);

                            break;
                        case rtg_recordtypenum.TARGET_RADAR0:
                        default:
                            {
                                // Only RADAR0 packets advance the playback clock and finish this
                                // call.
                                if (rnum == radarnum.RADAR0)
                                {
                                    numPlaybackPckts++;
                                    foundNextTime = true;
                                }
                                else
                                {
                                    numPlaybackPckts2++;
                                }
                                // Receives the RADAR0 count even for a RADAR1 record.
                                this.RadarTgtCountStamp(numPlaybackPckts, numtgts);
                                bool doPlotThis = true;
                                // During a seek, windows get the packets queued but are told not
                                // to draw them.
                                if (isSeeking)
                                    doPlotThis = false;
                                else
                                    doPlotThis = true;
                                // An empty packet is still delivered, with a null array, so
                                // consumers see every time step.
                                if (numtgts == 0)
                                {
                                    // Invoke the delegate
                                    if (ProcessTargets != null)
                                        ProcessTargets(null, 0, numPlaybackPckts, rnum);

                                    // ver 2.0
                                    if (peaks0 != null && rnum == radarnum.RADAR0)
                                        peaks0.QTargetsForPlot(new PlotPeaks.targetData() { packedTargetArray = null, numtargets = 0, 
                                                streamPcktCnt = numPlaybackPckts, doPlotThis = doPlotThis });
                                    else if (peaks1 != null && rnum == radarnum.RADAR1)
                                        peaks1.QTargetsForPlot(new PlotPeaks.targetData() { packedTargetArray = null, numtargets = 0, 
                                                streamPcktCnt = numPlaybackPckts, doPlotThis = doPlotThis });
                                }
                                else
                                {
                                    // The payload length is the count times the struct size. A
                                    // truncated final record is not checked here.
                                    b = rtgtPlaybackLR.ReadBytes(packetsizebytesRdr * numtgts);
                                    // Invoke the delegate
                                    if (ProcessTargets != null)
                                        ProcessTargets(b, numtgts, numPlaybackPckts, rnum);

                                    // ver 2.0
                                    if (peaks0 != null && rnum == radarnum.RADAR0)
                                        peaks0.QTargetsForPlot(new PlotPeaks.targetData() { packedTargetArray = b, numtargets = numtgts, 
                                                streamPcktCnt = numPlaybackPckts, doPlotThis = doPlotThis });
                                    else if (peaks1 != null && rnum == radarnum.RADAR1)
                                        peaks1.QTargetsForPlot(new PlotPeaks.targetData() { packedTargetArray = b, numtargets = numtgts, 
                                            streamPcktCnt = numPlaybackPckts, doPlotThis = doPlotThis });
                                }
                                // ver 11.0 support RTG debugging
                                if (RTGDebug0 != null && rnum.Equals(radarnum.RADAR0))
                                    RTGDebug0.QTargetsForDebug(numPlaybackPckts);
                                else if (RTGDebug1 != null && rnum.Equals(radarnum.RADAR1))
                                    RTGDebug1.QTargetsForDebug(numPlaybackPckts);
                            }
                            break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Empty hooks for the VIDEO_* config tags, which a derived player can override. Each
        /// receives the split variable name and value.
        /// </summary>
        virtual protected void HandleVideoRefVehicleCountCfg(string var, string val)
        {
        }

        virtual protected void HandleVideoRefVehicleLenCfg(string var, string val)
        {
        }

        virtual protected void HandleVideoRefMphCfg(string var, string val)
        {
        }

        virtual protected void HandleVideoLagCfg(string var, string val)
        {
        }
        // This function is inovked when a targets file is opened that has rules for opening videos
        // the var=val combination is
        // VIDEO_FILENAME=filename.ext
        // video file could be defined before the video window starts up. So the file
        // name is cached away. Give the chance to HandleVideoIF to use cached data if any.
        private void HandleVideoFilenameCfg(string var, string val)
        {
            // Runs on the UI thread through Invoke. The timer is paused while the video loads, and
            // restarted only if it had been running.
            bool restartTimer = false;

            if (val.Length == 0)    // no file name?
                return;

            // Stop the timer if it's running...
            if (remoteTgtsPlaybacktimer != null && remoteTgtsPlaybacktimer.IsRunning())
            {
                remoteTgtsPlaybacktimer.Stop();
                restartTimer = true;
            }

            // we use only the file name, we expect the ext to be taken care of by the file desription display loadup
            string lpath = basepathname + "\\" + val;

            // The value is taken as relative to the loaded .rtg file's directory. For "run1.wmv"
            // with basepathname "C:\data", the path is "C:\data\run1.wmv".
            if (!File.Exists(lpath))
            {
                MessageBox.Show("Video file:" + val + " is not found!");
                if (restartTimer)
                {
                    remoteTgtsPlaybacktimer.Start();
                }
                return;
            }
            LoadVideoFile(lpath);

            if (restartTimer)
            {
                remoteTgtsPlaybacktimer.Start();
            }

        }

        /// <summary>
        /// Must be called before a config record with a PEAKS file name is read, because the peaks
        /// windows are laid out from these lanes.
        /// </summary>
        public void notifyLaneConfig(Lanes lns)
        {
            lanes = lns;
        }

        private bool showPeaksConfirmed = false;
        private bool showPeaks = false;
        /// <summary>
        /// Asks only once per instance. The answer given for the first peaks file also applies to
        /// the second.
        /// </summary>
        private bool showPeaksQuestion()
        {
            if (showPeaksConfirmed == false)
            {
                DialogResult dr = MessageBox.Show("Show peaks and up/dn ramp tracking " +
                                "in separate Window(s)?", "Show Peak Window?",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                showPeaksConfirmed = true;
                if (dr == DialogResult.Yes)
                    showPeaks = true;
                else
                    showPeaks = false;
            }
            return showPeaks;
        }
        // Ver 2.0
        private void HandlePeaksFilenameCfg(string var, string val)
        {
            if (val.Length == 0)    // no file name?
                return;
            // The file name is resolved against the loaded target file's directory, as for the
            // video.
            string fn = basepathname + "\\" + val;

            if (!File.Exists(fn))
            {
                MessageBox.Show("Peaks file:" + val + " is not found!");
                return;
            }
            if (showPeaksQuestion() == true)
            {
                // Any variable other than PEAKS0_FILENAME opens the radar 1 window.
                if (var.Equals("PEAKS0_FILENAME"))
                {
                    peaks0 = new PlotPeaks(fn, 0, theRadar);
                    // Every lane that GetLane returns is given its Y start and stop distances and
                    // its step, indexed by its position in the list.
                    for (int x = 0; x < lanes.Count; x++)
                    {
                        lanedef ld;
                        if (lanes.GetLane(x, out ld))
                        {
                            peaks0.InitLanes(x, ld.startDistY, ld.stopDistY, ld.increment);
                        }
                    }
                    peaks0.Show();
                }
                else
                {
                    peaks1 = new PlotPeaks(fn, 1, theRadar);
                    for (int x = 0; x < lanes.Count; x++)
                    {
                        lanedef ld;
                        if (lanes.GetLane(x, out ld))
                        {
                            peaks1.InitLanes(x, ld.startDistY, ld.stopDistY, ld.increment);
                        }
                    }
                    peaks1.Show();
                }
            }
        }

        // For configuration ver 5.0.3
        private bool showDebugConfirmed = false;
        private bool showDebug = false;
        /// <summary>
        /// Asked once per instance, like the peaks prompt, and shared by both debug windows.
        /// </summary>
        private bool showDebugQuestion()
        {
            if (showDebugConfirmed == false)
            {
                DialogResult dr = MessageBox.Show("Show RTG debug in " +
                                "separate Window(s)?", "Show RTG Debug Window?",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                showDebugConfirmed = true;
                if (dr == DialogResult.Yes)
                    showDebug = true;
                else
                    showDebug = false;
            }
            return showDebug;
        }
        // ver 5.0.4
        private void HandleDebugFilenameCfg(string var, string val)
        {
            if (val.Length == 0)    // no file name?
                return;

            // we use only the file name, we expect the ext to be taken care of by the file desription display loadup
            string fn = basepathname + "\\" + val;

            if (!File.Exists(fn))
            {
                MessageBox.Show("Debug file:" + val + " is not found!");
                return;
            }
            if (showDebugQuestion() == true)
            {
                // Any variable other than DEBUG0_FILENAME opens the radar 1 debug window.
                if (var.Equals("DEBUG0_FILENAME"))
                {
                    RTGDebug0 = new RTGDebugForm(fn, 0);
                    RTGDebug0.Show();
                }
                else
                {
                    RTGDebug1 = new RTGDebugForm(fn, 1);
                    RTGDebug1.Show();
                }
            }
        }

        /// <summary>
        /// Reads the rest of one config line and hands "var" and "val" to the handlers through the
        /// form's Invoke. Empty lines, lines starting with '#' and lines without '=' are ignored.
        /// </summary>
        private void ReadConfigRecFromRTGFile(LineReader lr)
        {

            string cfg = lr.ReadLine();
            if (cfg.Length == 0 || cfg.StartsWith("#") == true)
                return;

            // Splits at every '=', and only the first two parts are passed on. "A=b=c" gives var
            // "A" and val "b".
            string[] vals = cfg.Split(new char[] { '=' });
            if (vals.Length < 2)
            {
                return;
            }
            // Scanned in list order. Null-tag entries are called and the scan goes on, while the
            // first tagged entry whose tag prefixes the line is called and ends the scan.
            foreach (cfgtodel c in tags)
            {
                if (c.tag == null)
                {
                    if (c.del != null)
                        doinvokeon.Invoke(c.del, new object[] { vals[0], vals[1] });
                }
                else if (cfg.StartsWith(c.tag) && c.del != null)
                {
                    // Invoke waits until the handler has finished on the UI thread, so handlers
                    // run one at a time and in order.
                    doinvokeon.Invoke(c.del, new object[] { vals[0], vals[1] });
                    return;
                }
            }
        }

        /// <summary>
        /// Called for each target record pumped, with the RADAR0 count and that record's target
        /// count.
        /// </summary>
        virtual protected void RadarTgtCountStamp(uint cs, int nTgts)
        {
            // defined in a derived class...
        }

        // overridden by the video aware derived class
        public virtual double CueVideoToSecs
        {
            // Set to 0 on the first pump and to the reached time after a seek. Ignored here.
            set
            {
            }
        }

        /// <summary>
        /// Called on the first pump after a load. Pause is called when a seek ends with the timer
        /// idle.
        /// </summary>
        public virtual void Play()
        {
        }

        public virtual void Pause()
        {
        }

        /// <summary>
        /// Called with the full path of an existing video file. This base version loads nothing and
        /// returns false.
        /// </summary>
        public virtual bool LoadVideoFile(string mediafilename)
        {
            return false;
        }

        /// <summary>
        /// Writes records in the header-plus-payload format that the playback reader decodes.
        /// Creating a file opens it, saving does nothing until a file is open, and a failed write
        /// throws.
        /// </summary>
        public class TargetSaveToFile
        {
            private string _filenameWithPath;
            public string filenameWithPath
            {
                get
                {
                    return this._filenameWithPath;
                }
            }
            RadarFile targetfilewriter;
            bool isfileopen = false;
            /// <summary>
            /// Counts both target and summary records. Every 1000th one passes the mark flag to
            /// RadarFile.
            /// </summary>
            int numchunkswritten;       // number of packets written

            public TargetSaveToFile()
            {
                targetfilewriter = new RadarFile();
            }

            /// <summary>
            /// Creates the save file at once, using the same naming as
            /// CreateTargetsPlaybackSaveFile.
            /// </summary>
            public TargetSaveToFile(string filename)
            {
                targetfilewriter = new RadarFile();
                CreateTargetsPlaybackSaveFile(filename);
            }
            /// <summary>
            /// Closes any writer already open before replacing it, so only one recording is open
            /// per instance.
            /// </summary>
            public void CreateTargetsPlaybackSaveFile(string filename)
            {
                if (targetfilewriter != null)
                {
                    targetfilewriter.Close();
                }
                targetfilewriter = new RadarFile();
                DateTime dt = DateTime.Now;
                // Abbreviated weekday, then day, abbreviated month and four-digit year, then
                // 12-hour hour, minute and AM/PM. The name has no seconds, so two files with the
                // same suffix created in the same minute get the same path.
                string s = string.Format("{0:ddd-ddMMMyyyy}", dt);  // add day-dateMon 
                s += string.Format("{0:-hhmmtt}", dt);      // add hrminAMPM
                _filenameWithPath = System.IO.Path.GetTempPath() + "\\PD300SavedTargets-" + s + "-" + filename + ".rtg";
                targetfilewriter.OpenWrite(_filenameWithPath);
                isfileopen = true;
            }
            public void CreateTargetsPlaybackSaveFile()
            {
                CreateTargetsPlaybackSaveFile("");
            }

            /// <summary>
            /// Writes no isfileopen check, unlike the record writers, and throws if either chunk
            /// fails.
            /// </summary>
            public void SaveConfigVarToFile(string cfg)
            {
                byte[] b1 = new ASCIIEncoding().GetBytes(cfg + "\r\n");
                byte[] b2 = new byte[1];
                // A space is 0x20, whose high nibble 2 is CONFIG_RADAR0. The reader treats the
                // line that follows as a config record.
                b2[0] = (byte)' ';
                if (!targetfilewriter.SaveChunk(b2, 1))
                {
                    throw (new Exception("Err in saving radar config to file"));
                }
                if (!targetfilewriter.SaveChunk(b1, b1.Length, true))
                {
                    throw (new Exception("Err in saving radar config to file"));
                }
            }
            /// <summary>
            /// Writes the header byte, then len payload bytes. A failed write throws with the radar
            /// number in the message.
            /// </summary>
            public void SaveRemoteTargetToFile(int numtgts, Byte[] buf, int len, int rdrnum)
            {
                bool takemark = false;
                if (this.targetfilewriter == null || isfileopen == false)
                    return;
                numchunkswritten++;
                // The counter is incremented before the test, so the 1000th, 2000th and later
                // records carry the mark.
                if (numchunkswritten % 1000 == 0)
                    takemark = true;            // take the mark for the look back

                // The reader keeps only the low nibble as the count. Three targets on radar 1 give
                // 0x03 | 0x10 = 0x13.
                byte b = (byte)numtgts;
                if (rdrnum == 1)
                    b = (byte)(b | (byte)0x10);
                if (!targetfilewriter.SaveChunk(
                    new byte[] { b }, 1, takemark))
                {
                    throw (new Exception("Err in saving data packet to file. Radar num="+rdrnum));
                }
                // With len 0, only the header is written, which stands for an empty packet.
                if (len > 0 && !targetfilewriter.SaveChunk(buf, len, takemark))
                {
                    throw (new Exception("Err in saving data packet to file. Radar num="+rdrnum));

                }
            }

            /// <summary>
            /// buf must hold at least the 28 bytes that are written and that the reader expects.
            /// </summary>
            public void SaveRemoteTargetSummaryToFile(Byte[] buf)
            {
                byte header = 0;
                bool takemark = false;
                int packetsizebytesSum = 28;

                if (this.targetfilewriter == null || isfileopen == false)
                    return;

                numchunkswritten++;
                if (numchunkswritten % 1000 == 0)
                    takemark = true;            // take the mark for the look back
                // 64 is 0x40, whose high nibble 4 is TARGET_SUMMARY.
                header = 64;
                if (!targetfilewriter.SaveChunk(new byte[] { header }, 1, takemark))
                {
                    throw (new Exception("Err in saving data packet to file."));
                }
                if (!targetfilewriter.SaveChunk(buf, packetsizebytesSum, takemark))
                {
                    throw (new Exception("Err in saving data packet to file."));

                }
            }
            /// <summary>
            /// Later save calls do nothing after this, because isfileopen is false.
            /// </summary>
            public void CloseFile()
            {
                if (targetfilewriter != null)
                {
                    targetfilewriter.Close();
                }
                isfileopen = false;
            }
        }
        /// <summary>
        /// Values 0–4 are decoded from the high nibble of each record header.
        /// </summary>
        private enum rtg_recordtypenum { TARGET_RADAR0 = 0, TARGET_RADAR1, CONFIG_RADAR0, CONFIG_RADAR1, TARGET_SUMMARY};
    }
}
