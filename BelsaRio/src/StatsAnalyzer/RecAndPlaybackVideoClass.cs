/*
 * Keeps a video player window in step with radar target playback and records video-based reference
 * measurements of vehicle speed, vehicle length and vehicle count. Radar packet notifications
 * arrive through RadarTgtCountStamp and feed the StateMc state machine. StateMc moves between
 * real-time free-run, frame-by-frame stepping and pause by changing the packet pump period and by
 * playing, pausing or seeking the video. A measurement starts when InitMPHmeasure or
 * InitVehiclLenmeasure arms a shared videoRefMPHmeasure by giving it a nonzero distance; the
 * player's pixelsMeasuredEvent then turns pixel coordinates into feet or mph, raises a callback,
 * replaces overlapping references and disarms. Reference lists and the video lag are written by
 * SaveConfigToFile and read back by the Handle*Cfg overrides, and ReadTargetlogFile loads
 * references from a space-separated text log.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using BelsaRio.Models;
using BelsaRio.Models.Comm;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// Relies on members it does not declare, such as theRadar, playback, numPlaybackPckts,
    /// skipPackets, doinvokeon, cfgvar and the videoif_* calls, and overrides playback and config
    /// hooks so that video control follows the radar packet stream.
    /// </summary>
    public class RecAndPlaybackVideoClass : RecAndPlaybackClass
    {
        /// <summary>
        /// Null whenever no video is open; every video control helper and CueVideoToSecs check it
        /// first, so they do nothing without a player.
        /// </summary>
        private VLCVideoViewer.MAIN_Form videofrm;
        /// <summary>
        /// Seconds added to the radar playback time to get the video position. For example, a lag
        /// of 2.4 with radar at 10.0 s cues the video to 12.4 s. A negative lag also makes
        /// updateVideoLagValue set skipPackets.
        /// </summary>
        private double videoLagsBySec;
        /// <summary>
        /// The two halves of the manual sync captured by VehicleInVideoNow and
        /// TimeSelectedRdrSyncTarget; a value of zero counts as not yet captured, and both are
        /// reset to zero once a lag has been computed.
        /// </summary>
        private double timeStampFirstVidTgtSecs = 0;
        private double timeStampSelectedRdrTgt = 0;

        private enum machineState
        {
            STATE_FREERUN = 0,
            STATE_FRAMEBYFRAME,
            STATE_PAUSED
        }

        /// <summary>
        /// Starts true, so in the initial free-run mode each new packet just keeps the video
        /// playing.
        /// </summary>
        private bool requestRealTime = true;
        /// <summary>
        /// Pump period used while stepping frame by frame; ReqTgtPumpTimerMS reads and updates it
        /// through StateMc.
        /// </summary>
        private uint requestSlowPumpMS = 0;
        private bool requestAutoSlow = false;
        /// <summary>
        /// Period last handed to the base through ChangeTgtPumpTimer; zero while paused, and filled
        /// with the real-time period by local_cfgvar while it is still unset.
        /// </summary>
        private int packetPumpPeriodMS;
        /// <summary>
        /// Packet count at the last video cue in frame-by-frame mode, used by AdvanceNextFrame to
        /// avoid seeking on every packet.
        /// </summary>
        private uint lastVideoCuePacket = 0;

        public string MediaFileName
        {
            get;
            set;
        }

        /// <summary>
        /// Data in each record holds mph in videoRefMPHList, feet in videoRefVehicleLenList and a
        /// count in videoRefVehicleCountList.
        /// </summary>
        public List<videoRefData> videoRefMPHList = new List<videoRefData> { };
        public List<videoRefData> videoRefVehicleLenList = new List<videoRefData> { };
        public List<videoRefData> videoRefVehicleCountList = new List<videoRefData> { };

        /// <summary>
        /// Not initialised, so it starts at the enum's zero value, STATE_FREERUN.
        /// </summary>
        private machineState mode;

        private const int minSlowPumpMS = 70;


        /// <summary>
        /// Subscribes to the base config-variable event so the real-time pump period can be worked
        /// out once the radar type is known.
        /// </summary>
        public RecAndPlaybackVideoClass(Form formsobj)
            : base(formsobj)
        {
            cfgvar += new VarHandler(local_cfgvar);
            lengthAssigned = null;
            
        }

        /// <summary>
        /// Runs on every config variable, but only fills packetPumpPeriodMS once theRadar exists
        /// and no positive period has been set; the period is the duration of one packet in ms
        /// times the packets pumped per tick.
        /// </summary>
        void local_cfgvar(string var,string val)
        {
            
            if ((theRadar != null) && (packetPumpPeriodMS <= 0))
            { packetPumpPeriodMS = (int)Math.Round(theRadar.PacketCntToSec(1) * 1000.0 * playback.numpacketsToPumpPerTick); }
        }

        /// <summary>
        /// Opens the player window, hooks its close and measurement events, shows it and raises
        /// videoLoadedEvent. It returns true whether or not the player launched, because a launch
        /// error is only shown in a message box.
        /// </summary>
        public override bool LoadVideoFile(string mediafilename)
        {
            MediaFileName = mediafilename;
            try
            {
                String vlcFolder = StatsAnalyzerConfig.LibVLCFolder;
                // A missing folder is passed to the player as null rather than as a path that does
                // not exist.
                if (!Directory.Exists(vlcFolder))
                {
                    vlcFolder = null;
                }
                
                videofrm = new VLCVideoViewer.MAIN_Form(mediafilename,vlcFolder);
                videofrm.windowClosingEvent += new VLCVideoViewer.MAIN_Form.WindowClosingHandler(videofrm_windowClosingEvent);
                videofrm.pixelsMeasuredEvent += new VLCVideoViewer.MAIN_Form.PixelsMeasuredHandler(videofrm_pixelsMeasuredEvent);
                videofrm.Show();
                videoFrmCtrlPause();
                // Raised only when the window was created and shown without throwing.
                if (videoLoadedEvent != null)
                {
                    videoLoadedEvent.Invoke();
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("Error launching Video Player. Is VLC Redistributable installed? Error Message: " + err.Message);
            }
            return (true);
        }


        /// <summary>
        /// Sets the requested slow pump period before loading, so frame-by-frame stepping has a
        /// rate as soon as playback starts.
        /// </summary>
        public void InitVideoIf(uint pumprateMS, string videofilename)
        {
            ReqTgtPumpTimerMS = pumprateMS;
            LoadVideoFile(videofilename);
        }

        /// <summary>
        /// Appends the video settings after the base config: the media file name without its
        /// folder, the lag, and one line per reference record.
        /// </summary>
        public override void SaveConfigToFile(ChartRecorder.Lanes lns,
                                                                        int[] Lvars,
                                                                        radarTypeEnum radarType,
                                                                        int rngres,
                                                                        int mph16,
                                                                        int slvDlyUs,
                                                                        int maxRange)
        {
            base.SaveConfigToFile(lns, Lvars, radarType, rngres, mph16, slvDlyUs, maxRange);
            SaveConfigVarToFile("VIDEO_FILENAME=" + Path.GetFileName(MediaFileName));
            SaveConfigVarToFile("VIDEO_LAG=" + videoLagsBySec);
            // Speed and length records carrying pixel coordinates are saved as V4, which has 12
            // comma fields; records without coordinates are saved as V3, which has 7.
            // HandleVideoRefMphCfg and HandleVideoRefVehicleLenCfg read both layouts back.
            foreach (videoRefData item in videoRefMPHList)
            {
                if (item.rawDataAvail)
                {
                    SaveConfigVarToFile("VIDEO_REF_MPH_V4=" + item.ToString());
                }
                else
                {
                    SaveConfigVarToFile("VIDEO_REF_MPH_V3=" + item.ToString());
                }
            }

            foreach (videoRefData item in videoRefVehicleLenList)
            {
                if (item.rawDataAvail)
                {
                    SaveConfigVarToFile("VIDEO_REF_VEHICLE_LEN_V4=" + item.ToString());
                }
                else
                {
                    SaveConfigVarToFile("VIDEO_REF_VEHICLE_LEN_V3=" + item.ToString());
                }
            }

            // Count records always use the 7-field V2 layout that the else branch of
            // HandleVideoRefVehicleCountCfg parses.
            foreach (videoRefData item in videoRefVehicleCountList)
            {
                SaveConfigVarToFile("VIDEO_REF_VEHICLE_COUNT_V2=" + item.ToString());
            }
        }

        /// <summary>
        /// Removes every record that refers to the same target, repeating Find until nothing
        /// matches, and returns true if at least one record was removed; the caller's return value
        /// tells whether a reference already existed.
        /// </summary>
        private bool DeleteReferenceData(List<videoRefData> refList,
                                                            int tgtTimestamp,
                                                            double tgtDistance, 
                                                            int tgtId,
                                                            UInt32 tgtStartTs,
                                                            UInt32 tgtEndTs,
                                                            int tgtLane)
        {
            videoRefData existingMpRef;
            bool deleted = false;
            do
            {
                existingMpRef = refList.Find(
                    delegate(videoRefData refItem)
                    {
                        // A record matches outright when it has the same target id and start
                        // timestamp; otherwise it must be in the same lane, and its start-to-end
                        // window must overlap the given one, with the end points included.
                        if ((refItem.tgtId == tgtId) && (refItem.tgtStartTs == tgtStartTs))
                        {
                            return true;
                        }
                        if (refItem.tgtLane != tgtLane)
                        {
                            return false;
                        }
                        // For example, a record in lane 2 spanning 100 to 200 is removed for a
                        // query in lane 2 spanning 150 to 300, but kept for one spanning 201 to
                        // 300.
                        if (refItem.tgtStartTs > tgtEndTs)
                        {
                            return false;
                        }
                        if (tgtStartTs > refItem.tgtEndTs)
                        {
                            return false;
                        }
                        return true;
                    });

                if (existingMpRef != null)
                {
                    Console.WriteLine("Removing existing ref. data {0} {1}:T{2}", existingMpRef.Data.ToString("F2"), existingMpRef.rdrNum, existingMpRef.tgtId);
                    refList.Remove(existingMpRef);
                    deleted = true;
                }
            } while (existingMpRef != null);

            return (deleted);
        }

        /// <summary>
        /// Clears any count reference for the target, or for an overlapping target in the same
        /// lane, without adding a new one.
        /// </summary>
        public bool DeleteCountReference(
                                                            int tgtTimestamp,
                                                            double tgtDistance, 
                                                            int tgtId,
                                                            UInt32 tgtStartTs,
                                                            UInt32 tgtEndTs,
                                                            int tgtLane)
        {
            return (DeleteReferenceData(videoRefVehicleCountList,tgtTimestamp, tgtDistance, tgtId, tgtStartTs, tgtEndTs, tgtLane));
        }

        /// <summary>
        /// Replaces any count reference for the target, or for a target overlapping it in the same
        /// lane, with a single record whose count is 1.
        /// </summary>
        public void CountVehicle(
                                                            int tgtTimestamp,
                                                            double tgtDistance,
                                                            int rdrnum,
                                                            int tgtId,
                                                            UInt32 tgtStartTs,
                                                            UInt32 tgtEndTs,
                                                            int tgtLane)
        {
            // see if there's an existing reference point for this same target; erase if so
            DeleteCountReference(tgtTimestamp, tgtDistance, tgtId, tgtStartTs, tgtEndTs,tgtLane);
            videoRefVehicleCountList.Add(new videoRefData(tgtId,tgtStartTs,tgtEndTs, rdrnum, tgtLane, tgtDistance, 1));

        }

        /// <summary>
        /// Counts records in the given lane rather than summing their Data, so a count record
        /// loaded with a value other than 1 still adds only one.
        /// </summary>
        public int refVehicleCount(int lane)
        {
            int refCount=0;
            foreach (videoRefData item in videoRefVehicleCountList)
            {
                if (item.tgtLane == lane)
                {
                    refCount++;
                }
            }

            return (refCount);
        }

        public int refVehicleCount()
        {
            return videoRefVehicleCountList.Count;
        }

        #region Speed Estimation 

        /// <summary>
        /// Scratch holder for one armed measurement plus the pixel-to-road conversion; the scale in
        /// feet per pixel grows linearly with the target's distance, as M times distance plus B.
        /// </summary>
        public class videoRefMPHmeasure
        {
            int tgtid;
            UInt32 tgtstartts;
            UInt32 tgtendts;
            int timestamp;
            int rdrnum;
            double distance;
            double speedMPH;

            // conversion constants
            const double M = 0.0010782;
            /// <summary>
            /// With B at zero, the scale depends only on distance; a distance of 100 gives 0.10782
            /// per pixel.
            /// </summary>
            const double B = 0;
            const double XRes = 800;
            const double YRes = 600;

            /// <summary>
            /// Starts at -1, matching the lane value that records loaded from the older config
            /// layouts keep.
            /// </summary>
            int lane = -1;

            public videoRefMPHmeasure()
            {

            }

            public int tgtRdrNum
            {
                get
                {
                    return rdrnum;
                }
                set
                {
                    rdrnum = value;
                }
            }

            public int tgtId
            {
                get
                {
                    return tgtid;
                }
                set
                {
                    tgtid = value;
                }
            }

            public UInt32 tgtStartTs
            {
                get
                {
                    return tgtstartts;
                }
                set
                {
                    tgtstartts = value;
                }
            }

            public UInt32 tgtEndTs
            {
                get
                {
                    return tgtendts;
                }
                set
                {
                    tgtendts = value;
                }
            }

            public int tgtLane
            {
                get
                {
                    return lane;
                }
                set
                {
                    lane = value;
                }
            }

            public double tgtSpeedMPH
            {
                get
                {
                    return speedMPH;
                }
                set
                {
                    speedMPH = value;
                }
            }


            public int tgtTimestamp
            {
                get
                {
                    return timestamp;
                }
                set
                {
                    timestamp = value;
                }
            }

            public double tgtDistance
            {
                get
                {
                    return distance;
                }
                set
                {
                    distance = value;
                }
            }


            /// <summary>
            /// Scales a pixel count by the distance-based factor. For example, distance 100 and 50
            /// pixels give 0.10782 × 50 = 5.391.
            /// </summary>
            public double calcDistOnRoad(int pixelstravelled)
            {
                return ( (M * distance + B) * pixelstravelled);
            }

            /// <summary>
            /// Inverse of calcDistOnRoad. A distance of zero makes the scale zero, and the division
            /// then yields infinity.
            /// </summary>
            public double ftToPixels(double lengthFt)
            {
                double ftPerPixel = M * distance + B;
                return (lengthFt/ftPerPixel);
            }

            /// <summary>
            /// Only the signed horizontal difference x2 − x1 reaches the result, so a move to the
            /// left gives a negative count.
            /// </summary>
            public double calcPixelsTravelled(int x1,int y1,int x2,int y2)
            {         
                double vertical_center = (double)(y2 + y1) / 2;

                if (vertical_center > YRes / 2)
                    vertical_center = YRes - vertical_center;

                return (double)(x2 - x1);
            }

            /// <summary>
            /// Divides road distance by seconds and multiplies by 0.681818182, which converts feet
            /// per second to miles per hour. For example, distance 100, 200 pixels and 0.5 s give
            /// 21.564 ft, 43.128 ft/s and about 29.4 mph. Zero seconds gives an infinite or NaN
            /// result, since the division is in double.
            /// </summary>
            public double calcMph(int pixelstravelled, double timeElapsedSec)
            {
                return ((calcDistOnRoad(pixelstravelled) / timeElapsedSec) * 0.681818182);
            }
        }

        /// <summary>
        /// videorefmph holds the pending speed measurement and videoreflen the pending length
        /// measurement; a nonzero tgtDistance in either marks it as armed for the next
        /// pixelsMeasuredEvent.
        /// </summary>
        videoRefMPHmeasure videorefmph = new videoRefMPHmeasure();
        videoRefMPHmeasure videoreflen = new videoRefMPHmeasure();
        /// <summary>
        /// Arms a speed measurement by storing the radar target's details; a tgtDistance of 0
        /// leaves it unarmed, because videofrm_pixelsMeasuredEvent tests the distance.
        /// </summary>
        public void InitMPHmeasure(
                                                int tgtTimestamp,
                                                double tgtDistance,
                                                int rdrnum,
                                                int tgtId,
                                                UInt32 tgtStartTs,
                                                UInt32 tgtEndTs,
                                                int tgtLane)
        {

            videorefmph.tgtDistance = tgtDistance;
            videorefmph.tgtTimestamp = tgtTimestamp;
            videorefmph.tgtRdrNum = rdrnum;
            videorefmph.tgtId = tgtId;
            videorefmph.tgtStartTs = tgtStartTs;
            videorefmph.tgtEndTs = tgtEndTs;
            videorefmph.tgtLane = tgtLane;
        }

        /// <summary>
        /// Same overlap rule as DeleteCountReference, applied to the speed list; the true or false
        /// result is what videofrm_speedMeasuredEvent uses to decide whether to add a count.
        /// </summary>
        public bool DeleteSpeedReference(
                                                int tgtTimestamp,
                                                double tgtDistance,
                                                int tgtId,
                                                UInt32 tgtStartTs,
                                                UInt32 tgtEndTs,
                                                int tgtLane)
        {
            return (DeleteReferenceData(videoRefMPHList, tgtTimestamp, tgtDistance, tgtId, tgtStartTs, tgtEndTs, tgtLane));
        }

        /// <summary>
        /// Arms a length measurement; the radar speed stored here is what
        /// videofrm_lengthMeasuredEvent uses to compensate for the vehicle moving between the two
        /// marks.
        /// </summary>
        public void InitVehiclLenmeasure(
                                int tgtTimestamp,
                                double tgtDistance,
                                int rdrnum,
                                int tgtId,
                                UInt32 tgtStartTs,
                                UInt32 tgtEndTs,
                                int tgtLane,
                                Double tgtSpeedMPH)
        {

            videoreflen.tgtDistance = tgtDistance;
            videoreflen.tgtTimestamp = tgtTimestamp;
            videoreflen.tgtRdrNum = rdrnum;
            videoreflen.tgtId = tgtId;
            videoreflen.tgtStartTs = tgtStartTs;
            videoreflen.tgtEndTs = tgtEndTs;
            videoreflen.tgtLane = tgtLane;
            videoreflen.tgtSpeedMPH = tgtSpeedMPH;
        }
        
        /// <summary>
        /// Same overlap rule as the other deletes, applied to the length list.
        /// </summary>
        public bool DeleteLengthReference(
                                                int tgtTimestamp,
                                                double tgtDistance,
                                                int tgtId,
                                                UInt32 tgtStartTs,
                                                UInt32 tgtEndTs,
                                                int tgtLane)
        {
            return (DeleteReferenceData(videoRefVehicleLenList, tgtTimestamp, tgtDistance, tgtId, tgtStartTs, tgtEndTs, tgtLane));
        }
                 
        /// <summary>
        /// Turns two marked points into a vehicle length, reports it, replaces overlapping length
        /// references with a record that keeps the raw coordinates, and then disarms videoreflen.
        /// </summary>
        private void videofrm_lengthMeasuredEvent(int x1, int y1, int x2, int y2, int pixelsTravel, double timeElapsedSec)
        {
            double length;
            // A positive elapsed time means the marks were taken on different frames, so the
            // distance the vehicle moved in that time is added to the first mark before measuring.
            if (timeElapsedSec > 0)
            {
                double otherIndicatedPixels;
                double prerollpixels;
                double preroll_dist;
                // Measurement was taken with two different indicaters, a starting point a
                // and end point. We have to discount the initial pixel travel, towards the end by the 
                // preroll pixels, so that the edge portion of the end is correctly measured

                //We calculate this by converting the speed mark into a distance travelled per second,
                //and multiply timeElapsedSec with this distance travelled. Then we convert that to pixels.
                double ftps = videoreflen.tgtSpeedMPH * (1.46666667);
                double timePerFrame = videofrm.TimePerFrame;
                Math.Round((timeElapsedSec / timePerFrame));
                // For example, 30 mph gives 44 ft/s, and over 0.5 s that is 22 ft; at distance 100
                // this converts to (int)204.04 = 204 pixels.
                preroll_dist = ftps * timeElapsedSec;
                prerollpixels = videoreflen.ftToPixels(preroll_dist);

                int y = y1;
                int x = x1;
                // Continuing the example, x1 = 100 moves to 304, and with x2 = 150 the call below
                // returns 304 − 150 = 154 pixels, or about 16.6 ft.
                x = x + (int)prerollpixels;

                // Arguments are passed end-first, so the result is the shifted start minus x2;
                // only the coordinates matter, which is why videorefmph's instance serves here
                // too.
                otherIndicatedPixels = videorefmph.calcPixelsTravelled(x2, y2, x, y);
                length = videoreflen.calcDistOnRoad((int)otherIndicatedPixels);
            }
            else
            {
                // Both marks on one frame: the horizontal span, made positive, is the length.
                pixelsTravel = (int)(videorefmph.calcPixelsTravelled(x1, y1, x2, y2));
                length = videoreflen.calcDistOnRoad(Math.Abs(pixelsTravel));
            }
            Console.WriteLine("(video) Vehicle length {0}", length.ToString("F2"));

            // Fires with the timestamp and radar number stored when the measurement was armed.
            if (lengthAssigned != null)
                lengthAssigned(videoreflen.tgtTimestamp, videoreflen.tgtRdrNum, length);

            // Removes any length reference for the same or an overlapping target before the new
            // one is added, so each target keeps one length.
            DeleteLengthReference(
                                                videoreflen.tgtTimestamp,
                                                videoreflen.tgtDistance,
                                                videoreflen.tgtId,
                                                videoreflen.tgtStartTs,
                                                videoreflen.tgtEndTs,
                                                videoreflen.tgtLane);

            // add in new reference point
            videoRefVehicleLenList.Add(new videoRefData(videoreflen.tgtId,
                                                                                    videoreflen.tgtStartTs,
                                                                                    videoreflen.tgtEndTs,
                                                                                    videoreflen.tgtRdrNum,
                                                                                    videoreflen.tgtLane,
                                                                                    videoreflen.tgtDistance,
                                                                                    length,
                                                                                    x1, y1, x2, y2, timeElapsedSec));
            // Resetting the distance disarms the length measurement, so the next
            // pixelsMeasuredEvent skips it unless InitVehiclLenmeasure is called again.
            videoreflen.tgtDistance = 0;
        videoreflen.tgtTimestamp = 0;
            videoreflen.tgtId = 0;                  
            
        }

        /// <summary>
        /// Converts a marked horizontal move over elapsed seconds into mph, reports it through
        /// speedAssigned, replaces overlapping speed references and adds a count reference when the
        /// target had none.
        /// </summary>
        private void videofrm_speedMeasuredEvent(int x1, int y1, int x2, int y2, int pixelsTravel, double timeElapsedSec)
        {
            double mph;
            // The first figure uses the pixel count supplied by the player and is only logged; the
            // value used afterwards is recomputed from the coordinates.
            mph = videorefmph.calcMph(pixelsTravel, timeElapsedSec);
            Console.WriteLine("crude video speed: {0}", mph);
          
            // We can get more acurate measurements -- for example if video is all angled instead
            // of straight horizontal.

            // calculate pixels traveled on road
            pixelsTravel = (int)(videorefmph.calcPixelsTravelled(x1, y1, x2, y2));

            // convert to MPH
            mph = videorefmph.calcMph(pixelsTravel, timeElapsedSec);
            // speedAssigned is called without a null check here; videofrm_pixelsMeasuredEvent only
            // calls this method when it has subscribers.
            Console.WriteLine("refined video speed: {0}", mph);

            //
            // do the callback to play
            //
            speedAssigned(videorefmph.tgtTimestamp,videorefmph.tgtRdrNum,mph);

            // delete existing data at the same Mp
            bool reused = DeleteSpeedReference(videorefmph.tgtTimestamp,
                                                                videorefmph.tgtDistance,
                                                                videorefmph.tgtId,
                                                                videorefmph.tgtStartTs,
                                                                videorefmph.tgtEndTs,
                                                                videorefmph.tgtLane);

            // add in new reference point
            videoRefMPHList.Add(new videoRefData(videorefmph.tgtId,
                                                                    videorefmph.tgtStartTs,
                                                                    videorefmph.tgtEndTs,
                                                                    videorefmph.tgtRdrNum,
                                                                    videorefmph.tgtLane,
                                                                    videorefmph.tgtDistance,
                                                                    mph,
                                                                    x1, y1, x2, y2, timeElapsedSec));

            // reused is false when no speed reference overlapped this target, so a first speed
            // mark on a vehicle also counts it once.
            if (!reused)
            {
                // if there's no existing count reference, also count the vehicle
                videoRefVehicleCountList.Add(new videoRefData(videorefmph.tgtId,
                                                                videorefmph.tgtStartTs,
                                                                videorefmph.tgtEndTs,
                                                                videorefmph.tgtRdrNum,
                                                                videorefmph.tgtLane,
                                                                videorefmph.tgtDistance,
                                                                1));
            }
            // Disarms the speed measurement in the same way as the length measurement.
            videorefmph.tgtDistance = 0;
            videorefmph.tgtTimestamp = 0;
            videorefmph.tgtId = 0;
        }
        #endregion


        /// <summary>
        /// Reads the slow pump period; setting it goes through StateMc, which applies it at once
        /// only in frame-by-frame mode.
        /// </summary>
        public uint ReqTgtPumpTimerMS
        {
            get
            {
                return (requestSlowPumpMS);
            }
            set
            {
                StateMc(stateMcEvent.EVENT_REQ_PUMPT_TIMER_CHANGE, value);
                
            }
        }

        /// <summary>
        /// Write-only; true and false become pause and unpause events for StateMc.
        /// </summary>
        public bool ReqPause
        {
            set
            {
                if (value)
                {
                    StateMc(stateMcEvent.EVENT_REQ_PAUSE, null);
                }
                else
                {
                    StateMc(stateMcEvent.EVENT_REQ_UNPAUSE, null);
                }
            }
        }

        public bool IsPaused
        {
            get
            {
                return (mode == machineState.STATE_PAUSED ? true : false);
            }
        }

        public bool IsVideoLoaded
        {
            get
            {
                return (videofrm != null ? true : false);
            }
        }

        /// <summary>
        /// Read by StateMc on each packet: with real-time off, auto-slow enters frame-by-frame only
        /// while targets are present.
        /// </summary>
        public bool AutoSlowOnTgts
        {
            set
            {
                requestAutoSlow=value;
            }
        }

        /// <summary>
        /// Read by StateMc on each packet: true keeps or returns playback to free-run with the
        /// video playing.
        /// </summary>
        public bool DoRealTime
        {
            set
            {
                requestRealTime=value;
            }
        }

        /// <summary>
        /// At the end of target data the video is cued back to the start, offset by the lag and
        /// held at zero or later, and paused before the base handles the end.
        /// </summary>
        protected override void endOfTargetData()
        {
            if (videofrm != null)
            {
                CueVideoToSecs = 0.0;
                videoFrmCtrlPause();
            }
            base.endOfTargetData();
        }

        /// <summary>
        /// Only the target count reaches StateMc; cs is not used.
        /// </summary>
        protected override void RadarTgtCountStamp(uint cs,int nTgts)
        {
            StateMc(stateMcEvent.EVENT_NEW_PACKET, nTgts);
        }

        private void videofrm_windowClosingEvent()
        {
            // user closed the video window...
            videoif_targetPlaybackClosing();
        }

        /// <summary>
        /// One pair of marks from the player can complete both a pending length and a pending speed
        /// measurement, length first; afterwards the video is re-cued to the current radar
        /// position.
        /// </summary>
        private void videofrm_pixelsMeasuredEvent(int x1, int y1, int x2, int y2, int pixelsTravel, double timeElapsedSec)
        {
            if (videoreflen.tgtDistance != 0)
            {
                videofrm_lengthMeasuredEvent(x1, y1, x2, y2, pixelsTravel, timeElapsedSec);
            }

            if ((speedAssigned != null) && (videorefmph.tgtDistance != 0))
            {
                videofrm_speedMeasuredEvent(x1, y1, x2, y2, pixelsTravel, timeElapsedSec);
            }

            //
            // move the video to a suitable place
            //
            CueVideoToSecs = theRadar.PacketCntToSec(numPlaybackPckts);
        }

        /// <summary>
        /// Offsets the given radar time by the lag and holds it at zero or later. For example, a
        /// lag of −2.5 with value 1.0 gives −1.5, which becomes 0.
        /// </summary>
        public override double CueVideoToSecs
        {
            set
            {
                if (videofrm == null)
                {
                    return;
                }
                double newSecs = videoLagsBySec + value;
                if (newSecs < 0.0)
                {
                    newSecs = 0.0;
                }
                videoFrmCtrlSeek(newSecs);
            }
        }

        public override void Play()
        {
            videoFrmCtrlPlay();
        }

        public override void Pause()
        {
            videoFrmCtrlPause();
        }

        /// <summary>
        /// Tracks whether the player was last told to play, so the per-packet calls from StateMc do
        /// not repeat Play or Pause; it is changed only inside the invoked delegates.
        /// </summary>
        bool alreadyPlayingVideo = false;
        private void videoFrmCtrlPlay()
        {
            if ((videofrm != null) && (!alreadyPlayingVideo))
            {
                // The player call is routed through doinvokeon.Invoke rather than called directly
                // from the packet path.
                doinvokeon.Invoke(new MethodInvoker(() =>
                    {
                        videofrm.Play();
                        alreadyPlayingVideo = true;
                    }));
            }
        }

        private void videoFrmCtrlPause()
        {
            if ((videofrm != null) && (alreadyPlayingVideo))
            {
                doinvokeon.Invoke(new MethodInvoker(() =>
                    {
                        videofrm.Pause();
                        alreadyPlayingVideo = false;
                    }));
            }
        }

        /// <summary>
        /// Seeks without changing the play or pause state or alreadyPlayingVideo.
        /// </summary>
        private void videoFrmCtrlSeek(double sec)
        {
            if (videofrm != null)
            {
                doinvokeon.Invoke(new MethodInvoker(() => { videofrm.CueToPosition(sec); }));
            }
        }

        /// <summary>
        /// Base playback stops first; then the flag is reset and the window closed and dropped, so
        /// IsVideoLoaded becomes false and the video helpers turn into no-ops.
        /// </summary>
        public override void StopPlayback()
        {
            base.StopPlayback();
            alreadyPlayingVideo = false;
            if (videofrm != null)
            {
                videofrm.Close();
                videofrm = null;
            }
        }

        public int PacketPumpPeriodMS
        {
            get
            {
                return packetPumpPeriodMS;
            }
        }


        public double VideoLagSecs
        {
            get
            {
                return videoLagsBySec;
            }
            set
            {
                videoLagsBySec = value;
            }
        }

        /// <summary>
        /// Second half of a manual sync: if a video time was already captured by VehicleInVideoNow,
        /// lag = video time − radar time is applied and both stamps are cleared; otherwise the
        /// radar time waits for VehicleInVideoNow.
        /// </summary>
        public double TimeSelectedRdrSyncTarget
        {
            get
            {
                return (timeStampSelectedRdrTgt);                
            }
            set
            {
                timeStampSelectedRdrTgt = value;
                Console.WriteLine("TimeSelectedRdrSyncTarget: timeStampSelectedRdrTgt {0}", timeStampSelectedRdrTgt.ToString("F3"));
                //Video played before the selected radar target.
                if (timeStampFirstVidTgtSecs > 0)
                {
                    videoLagsBySec = timeStampFirstVidTgtSecs - timeStampSelectedRdrTgt;   
                    Console.WriteLine("TimeSelectedRdrSyncTarget: videoLagsBySec: {0} timeStampFirstVidTgtSecs: {1} ",videoLagsBySec.ToString("F3"),timeStampFirstVidTgtSecs.ToString("F3"));
                    updateVideoLagValue(videoLagsBySec);
                    timeStampFirstVidTgtSecs = 0;
                    timeStampSelectedRdrTgt = 0;
                }
            }
        }

        /// <summary>
        /// Reads one count reference. The plain key has 6 fields (id, start, end, lane, radar
        /// number, count) and keeps distance −1; any other key is read as 7 fields with the
        /// distance fifth. Fewer fields than expected throw IndexOutOfRangeException, and a field
        /// that fails to parse leaves 0.
        /// </summary>
        protected override void HandleVideoRefVehicleCountCfg(string var, string val)
        {
            int tgtId;
            UInt32 tgtStartts=0;
            UInt32 tgtEndts=0;
            int tgtLane = -1;
            int rdrnum;
            double tgtDistance = -1;
            double count;

            string[] portions = val.Split(',');
            if (var.Equals("VIDEO_REF_VEHICLE_COUNT"))
            {
                int.TryParse(portions[0], out tgtId);
                UInt32.TryParse(portions[1],out tgtStartts);
                UInt32.TryParse(portions[2], out tgtEndts);
                int.TryParse(portions[3], out tgtLane);
                int.TryParse(portions[4], out rdrnum);
                double.TryParse(portions[5], NumberStyles.Float, CultureInfo.InvariantCulture, out count);
            }
            else
            {
                int.TryParse(portions[0], out tgtId);
                UInt32.TryParse(portions[1], out tgtStartts);
                UInt32.TryParse(portions[2], out tgtEndts);
                int.TryParse(portions[3], out tgtLane);
                double.TryParse(portions[4], NumberStyles.Float, CultureInfo.InvariantCulture, out tgtDistance);
                int.TryParse(portions[5], out rdrnum);
                double.TryParse(portions[6], NumberStyles.Float, CultureInfo.InvariantCulture, out count);
            }

            videoRefVehicleCountList.Add(new videoRefData(tgtId,tgtStartts,tgtEndts, rdrnum, tgtLane, tgtDistance, count));
        }


        /// <summary>
        /// Reads one speed reference in any of its layouts: the plain key has 4 fields with no end
        /// time or lane, V2 has 6, and every other key is read as the 7-field V3 layout, with V4
        /// adding coordinates and elapsed seconds.
        /// </summary>
        protected override void HandleVideoRefMphCfg(string var,string val)
        {
            int tgtId;
            UInt32 tgtStartts = 0;
            UInt32 tgtEndts = 0;
            int tgtLane = -1;
            int rdrnum;
            double tgtDistance = -1;
            double mph;

            int x1 = 0;
            int x2 = 0;
            int y1 = 0;
            int y2 = 0;
            double timeElapsedSec = 0;

            string[] portions = val.Split(',');

            if (var.Equals("VIDEO_REF_MPH"))
            {
                int.TryParse(portions[0], out tgtId);
                UInt32.TryParse(portions[1], out tgtStartts);
                int.TryParse(portions[2], out rdrnum);
                double.TryParse(portions[3], NumberStyles.Float, CultureInfo.InvariantCulture, out mph);
            }
            else if (var.Equals("VIDEO_REF_MPH_V2"))
            {
                int.TryParse(portions[0], out tgtId);
                UInt32.TryParse(portions[1], out tgtStartts);
                UInt32.TryParse(portions[2], out tgtEndts);
                int.TryParse(portions[3], out tgtLane);                
                int.TryParse(portions[4], out rdrnum);
                double.TryParse(portions[5], NumberStyles.Float, CultureInfo.InvariantCulture, out mph);
            }
            else
            {
                int.TryParse(portions[0], out tgtId);
                UInt32.TryParse(portions[1], out tgtStartts);
                UInt32.TryParse(portions[2], out tgtEndts);
                int.TryParse(portions[3], out tgtLane);
                double.TryParse(portions[4], NumberStyles.Float, CultureInfo.InvariantCulture, out tgtDistance);
                int.TryParse(portions[5], out rdrnum);
                double.TryParse(portions[6], NumberStyles.Float, CultureInfo.InvariantCulture, out mph);

                if (var.Equals("VIDEO_REF_MPH_V4"))
                {
                    int.TryParse(portions[7], out x1);
                    int.TryParse(portions[8], out y1);
                    int.TryParse(portions[9], out x2);
                    int.TryParse(portions[10], out y2);
                    double.TryParse(portions[11], NumberStyles.Float, CultureInfo.InvariantCulture, out timeElapsedSec);
                    // Elapsed time is rounded to a whole number of 0.1 s steps and multiplied by a
                    // fixed per-step constant. For example, 0.3022 rounds to 3 steps, which gives
                    // about 0.30221. Length records below keep the stored time unchanged.
                    timeElapsedSec = (int)Math.Round(timeElapsedSec / 0.1) * 0.10073787978495485;
                }
            }

            videoRefMPHList.Add(new videoRefData(tgtId,tgtStartts,tgtEndts, rdrnum, tgtLane, tgtDistance, mph,x1,y1,x2,y2,timeElapsedSec));
        }

        /// <summary>
        /// Same layouts as HandleVideoRefMphCfg, with length in place of mph; the local named mph
        /// holds the length value.
        /// </summary>
        protected override void HandleVideoRefVehicleLenCfg(string var, string val)
        {
            int tgtId;
            UInt32 tgtStartts = 0;
            UInt32 tgtEndts = 0;
            int tgtLane = -1;
            int rdrnum;
            double tgtDistance = -1;
            double mph;

            int x1=0;
            int x2=0;
            int y1=0;
            int y2=0;
            double timeElapsedSec=0;

            string[] portions = val.Split(',');

            if (var.Equals("VIDEO_REF_VEHICLE_LEN"))
            {
                int.TryParse(portions[0], out tgtId);
                UInt32.TryParse(portions[1], out tgtStartts);
                int.TryParse(portions[2], out rdrnum);
                double.TryParse(portions[3], NumberStyles.Float, CultureInfo.InvariantCulture, out mph);
            }
            else if (var.Equals("VIDEO_REF_VEHICLE_LEN_V2"))
            {
                int.TryParse(portions[0], out tgtId);
                UInt32.TryParse(portions[1], out tgtStartts);
                UInt32.TryParse(portions[2], out tgtEndts);
                int.TryParse(portions[3], out tgtLane);
                int.TryParse(portions[4], out rdrnum);
                double.TryParse(portions[5], NumberStyles.Float, CultureInfo.InvariantCulture, out mph);
            }
            else
            {
                int.TryParse(portions[0], out tgtId);
                UInt32.TryParse(portions[1], out tgtStartts);
                UInt32.TryParse(portions[2], out tgtEndts);
                int.TryParse(portions[3], out tgtLane);
                double.TryParse(portions[4], NumberStyles.Float, CultureInfo.InvariantCulture, out tgtDistance);
                int.TryParse(portions[5], out rdrnum);
                double.TryParse(portions[6], NumberStyles.Float, CultureInfo.InvariantCulture, out mph);

                if (var.Equals("VIDEO_REF_VEHICLE_LEN_V4"))
                {
                    int.TryParse(portions[7], out x1);
                    int.TryParse(portions[8], out y1);
                    int.TryParse(portions[9], out x2);
                    int.TryParse(portions[10], out y2);
                    double.TryParse(portions[11], NumberStyles.Float, CultureInfo.InvariantCulture, out timeElapsedSec);
                }
            }

            videoRefVehicleLenList.Add(new videoRefData(tgtId,tgtStartts,tgtEndts, rdrnum, tgtLane, tgtDistance, mph,x1,y1,x2,y2,timeElapsedSec));
        }

        /// <summary>
        /// Loads speed and length references from a space-separated log, one target per line, until
        /// ReadLine returns null; each line needs at least 13 columns.
        /// </summary>
        protected override void ReadTargetlogFile(LineReader rtgtRefDataLR)
        {
            string line;

            // while not EOF
            do
            {
                line = rtgtRefDataLR.ReadLine();
                if (line == null)
                {
                    // EOF
                    break;
                }

                // split values into string array
                String[] vars = line.Split(new Char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // test for blank line or comment, # in col 1
                if (vars.Length == 0 || vars[0].Equals("#"))
                {
                    // Only a first token that is exactly "#" marks a comment, so a line starting
                    // "#abc" is parsed as data.
                    continue;
                }
                int tgtId;
                int tgtIdEnd;
                int tgtLane;
                double tgtRange;
                double tgtDistance;
                double refSpeed;
                UInt32 startts;
                UInt32 age0;
                UInt32 age1;

                double.TryParse(vars[0],out tgtRange);
                int.TryParse(vars[1], out tgtLane);
                // The log's lane numbers are taken as one-based and converted to the zero-based
                // lanes used by the reference records.
                tgtLane--;
                double.TryParse(vars[2], out refSpeed);
                double.TryParse(vars[5], out tgtDistance);

                UInt32.TryParse(vars[12], out startts);

                // Column 9 holds two ids such as "T12,T15"; the first character of each is dropped
                // before parsing.
                string[] tgtIdParts = vars[9].Split(',');
                int.TryParse(tgtIdParts[0].Substring(1),out tgtId);
                int.TryParse(tgtIdParts[1].Substring(1), out tgtIdEnd);

                // Column 10 holds two ages separated by a comma; the first is added to the start
                // timestamp to give the end of the overlap window.
                string[] startEndParts = vars[10].Split(',');
                UInt32.TryParse(startEndParts[0], out age0);
                UInt32.TryParse(startEndParts[1], out age1);

                Console.WriteLine("T{0},T{1} Range: {2} lane: {3} refSpeed: {4} refLen: {5} startts: {6} age0 {7}",
                                                    tgtId, tgtIdEnd, tgtRange, tgtLane, refSpeed,
                                                    tgtDistance,
                                                    startts, age0);

                // length and mph
                videoRefVehicleLenList.Add(new videoRefData(tgtId, startts, startts + age0, 0, tgtLane, tgtRange, tgtDistance, 0, 0, 0, 0, 0));
                // Both records use radar number 0 and no pixel coordinates, so they are saved
                // later in the V3 layout; column 5 becomes the length Data and column 0 the range.
                videoRefMPHList.Add(new videoRefData(tgtId, startts, startts + age0, 0, tgtLane, tgtRange, refSpeed, 0, 0, 0, 0, 0));
            } while (line != null);
        }

        /// <summary>
        /// Parses the lag with the current culture; a value that fails to parse sets the lag to 0.
        /// The lag is then applied and the video paused.
        /// </summary>
        protected override void HandleVideoLagCfg(string var,string val)
        {
            double lagSec;
            double.TryParse(val, out lagSec);
            videoLagsBySec = lagSec;
            Console.WriteLine("Configured video lag: {0}", lagSec);
            updateVideoLagValue(lagSec);
            videoFrmCtrlPause();
        }

        /// <summary>
        /// Applies a lag: a negative lag turns its size into a packet count for skipPackets, the
        /// video is cued to the current radar time plus the lag (held at zero or later), and
        /// listeners get the new value.
        /// </summary>
        private void updateVideoLagValue(double lagSec)
        {
            if ( theRadar == null)
            {
                Console.WriteLine("Can not updateVideoLagValue() - radar type unknown");
                return;
            }

            if (lagSec < 0.0)
            {
                // For example, a lag of −1.5 sets skipPackets to the packet count for 1.5 s; a
                // positive lag leaves skipPackets as it was.
                skipPackets = (uint)theRadar.PacketSecsToCnt((float)Math.Abs(lagSec));
            }

            double cuepos =  lagSec + theRadar.PacketCntToSec(numPlaybackPckts);
            Console.WriteLine("updateVideoLagValue: lagSec: {0} cuepos: {1}", lagSec.ToString("F3"), cuepos.ToString("F3"));

            if (cuepos < 0.0)
            {
                cuepos = 0.0;
            }

            if (videofrm != null)
            {
                // Unlike the other seeks, this call goes through the player form's own Invoke.
                videofrm.Invoke(new MethodInvoker(() =>
                {
                    videofrm.CueToPosition(cuepos);
                }));
                

            }

            if (videoLeadLagChangeEvent != null)
            {
                videoLeadLagChangeEvent((float)lagSec);
            }
        }

        /// <summary>
        /// First half of a manual sync: records the current video position. If a radar target time
        /// was already selected, lag = video − radar is applied and both stamps cleared. For
        /// example, video 12.4 s and radar 10.0 s give a lag of 2.4.
        /// </summary>
        public void VehicleInVideoNow()
        {
            // quick implumentation to manually chase and cue the video
            if (videofrm != null)
            {
                timeStampFirstVidTgtSecs = videofrm.CurrentPosSecs;
                Console.WriteLine("timeStampFirstVidTgtSecs: {0}", timeStampFirstVidTgtSecs.ToString("F3"));
            }

            if (timeStampSelectedRdrTgt > 0)
            {
                videoLagsBySec = timeStampFirstVidTgtSecs - timeStampSelectedRdrTgt;
                Console.WriteLine("VehicleInVideoNow: videoLagsBySec: {0}  timeStampSelectedRdrTgt: {1} timeStampFirstVidTgtSecs: {2}", videoLagsBySec.ToString("F3"), timeStampSelectedRdrTgt.ToString("F3"), timeStampFirstVidTgtSecs.ToString("F3"));

                updateVideoLagValue(videoLagsBySec);
                timeStampSelectedRdrTgt = 0;
                timeStampFirstVidTgtSecs = 0;
            }
        }

        /// <summary>
        /// Inputs to StateMc: a packet arrived, pause or unpause was requested, or the slow pump
        /// period changed.
        /// </summary>
        private enum stateMcEvent
        {
            EVENT_NEW_PACKET = 0,
            EVENT_REQ_PAUSE,
            EVENT_REQ_UNPAUSE,
            EVENT_REQ_PUMPT_TIMER_CHANGE
        }

        /// <summary>
        /// Mode and pump period recorded on pause and restored on unpause; savePumpTimer is also
        /// updated whenever StateMc changes the rate.
        /// </summary>
        private machineState saveMode;
        private uint savePumpTimer;
  
        /// <summary>
        /// Drives the playback mode. Free-run plays the video in real time, frame-by-frame pauses
        /// the video and steps it along with slowly pumped packets, and paused stops pumping.
        /// Packet events move between the first two modes according to requestRealTime,
        /// requestAutoSlow and the packet's target count.
        /// </summary>
        private void StateMc(stateMcEvent evnt, object value)
        {
            int ntgts = 0;
            switch (evnt)
            {
                default:
                    break;

                case stateMcEvent.EVENT_NEW_PACKET:
                    switch (mode)
                    {
                        default:
                            break;

                        case machineState.STATE_PAUSED:
                            // just ignore
                            break;

                        // From frame-by-frame, real-time mode or an empty packet under auto-slow
                        // resumes video play at the real-time pump period; any other packet just
                        // steps the video.
                        case machineState.STATE_FRAMEBYFRAME:
                            ntgts = (int)value;
                            if ( requestRealTime )
                            {
                                if (theRadar == null)
                                {
                                    Console.WriteLine("Unknown radar type for STATE_FRAMEBYFRAME");
                                    break;
                                }

                                videoFrmCtrlPlay();
                                savePumpTimer = (uint)(theRadar.PacketCntToSec(1) * 1000.0 * playback.numpacketsToPumpPerTick);
                                ChangeTgtPumpTimer(savePumpTimer);
                                mode = machineState.STATE_FREERUN;
                            }
                            else if (ntgts == 0 && requestAutoSlow)
                            {
                                videoFrmCtrlPlay();
                                savePumpTimer = (uint)(theRadar.PacketCntToSec(1) * 1000.0 * playback.numpacketsToPumpPerTick);
                                ChangeTgtPumpTimer(savePumpTimer);
                                mode = machineState.STATE_FREERUN;
                            }
                            else
                            {
                                AdvanceNextFrame();
                            }
                            break;

                        // From free-run without real time, a packet with targets under auto-slow,
                        // or any packet without auto-slow, pauses the video and switches to the
                        // slow period.
                        case machineState.STATE_FREERUN:
                            ntgts = (int)value;
                            if (requestRealTime)
                            {
                                videoFrmCtrlPlay();
                            }
                            else
                            {
                                if (requestAutoSlow)
                                {
                                    if (ntgts > 0)
                                    {
                                        videoFrmCtrlPause();
                                        savePumpTimer = requestSlowPumpMS;
                                        ChangeTgtPumpTimer(savePumpTimer);
                                        mode = machineState.STATE_FRAMEBYFRAME;
                                    }
                                }
                                else
                                {
                                    videoFrmCtrlPause();
                                    savePumpTimer = requestSlowPumpMS;
                                    ChangeTgtPumpTimer(savePumpTimer);
                                    mode = machineState.STATE_FRAMEBYFRAME;
                                }
                            }
                            break;
                    }
                    break;

                case stateMcEvent.EVENT_REQ_PAUSE:
                    // Calling this again while already paused records the paused state and a zero
                    // period as the values to restore.
                    saveMode = mode;
                    mode = machineState.STATE_PAUSED;
                    videoFrmCtrlPause();
                    // The current period is saved before ChangeTgtPumpTimer(0) sets
                    // packetPumpPeriodMS to zero, so this order has to be kept.
                    savePumpTimer = (uint)packetPumpPeriodMS;
                    ChangeTgtPumpTimer(0);
                    break;

                // Does not restart the video; the next packet event starts it again if the
                // restored mode calls for play.
                case stateMcEvent.EVENT_REQ_UNPAUSE:
                    mode = saveMode;
                    ChangeTgtPumpTimer(savePumpTimer);
                    break;

                case stateMcEvent.EVENT_REQ_PUMPT_TIMER_CHANGE:
                    switch (mode)
                    {
                        default:
                            break;

                        // While paused, the new rate is stored, and with real-time off and
                        // auto-slow on it also becomes the period restored at unpause.
                        case machineState.STATE_PAUSED:
                            requestSlowPumpMS = (uint)value;
                            if (!requestRealTime && requestAutoSlow)
                            {
                                if (ntgts > 0)
                                {
                                    savePumpTimer = (uint)value;
                                }
                                else
                                {
                                    savePumpTimer = (uint)value;
                                   
                                }
                            }
                            break;

                        case machineState.STATE_FREERUN:
                            requestSlowPumpMS = (uint)value;
                            break;

                        case machineState.STATE_FRAMEBYFRAME:
                            requestSlowPumpMS = (uint)value;
                            ChangeTgtPumpTimer(requestSlowPumpMS);
                            break;
                    }
                   break;

            }
        }

        /// <summary>
        /// Keeps the video paused and re-cues it only after more than 0.066 s of radar time has
        /// passed since the last cue. For example, at 0.033 s per packet it seeks on every third
        /// packet. If the packet count falls below the last cue, the unsigned difference wraps to a
        /// large value and a seek follows.
        /// </summary>
        private void AdvanceNextFrame()
        {
            videoFrmCtrlPause();
            if (theRadar.PacketCntToSec(numPlaybackPckts - lastVideoCuePacket) > 0.066)
            {
                CueVideoToSecs = theRadar.PacketCntToSec(numPlaybackPckts);
                lastVideoCuePacket = numPlaybackPckts;
            }
        }

        /// <summary>
        /// Hands a new pump period to the base. Zero passes through and stops pumping; any other
        /// value under 67 ms is replaced by the real-time period. For example, at 0.033 s per
        /// packet and one packet per tick, 40 ms becomes 33 ms.
        /// </summary>
        private void ChangeTgtPumpTimer(uint newms)
        {
            if (theRadar == null)
            {
                Console.WriteLine("Can't ChangeTgtPumpTimer() -- unknown radar type");
                return;
            }

            // minimum pump rate
            if ((newms < 67) && (newms != 0))
            {
                newms = (uint)Math.Round(theRadar.PacketCntToSec(1) * 1000.0 * playback.numpacketsToPumpPerTick);
            }

            packetPumpPeriodMS = (int)newms;
            videoif_TargetPlaybackDoChange(packetPumpPeriodMS);

        }

        /// <summary>
        /// The events below let the owning form follow lag changes, video loading, pump changes,
        /// playback closing, and assigned speed and length values.
        /// </summary>
        public delegate void VideoLeadLagHandler(float videoleadlagsecs);
        public event VideoLeadLagHandler videoLeadLagChangeEvent;

        public delegate void VideoLoadedHandler();
        public event VideoLoadedHandler videoLoadedEvent;

        public delegate void TargetPlaybackPumpHandler(int periodMS);
        public event TargetPlaybackPumpHandler targetPlaybackDoChange;

        public delegate void TargetPlaybackClosingHandler();
        public event TargetPlaybackClosingHandler targetPlaybackClosing;

        /// <summary>
        /// Receives the armed target's timestamp, radar number and measured mph.
        /// </summary>
        public delegate void speedAssignedHandler(int timestamp, int rdrnum ,double mph);
        public event speedAssignedHandler speedAssigned;

        public event Action<int,int,double> lengthAssigned;

        /// <summary>
        /// One stored reference. Data is mph, feet or a count depending on the list, and the
        /// optional pixel coordinates and elapsed time keep the raw video measurement so it can be
        /// saved and read back.
        /// </summary>
        public class videoRefData
        {
            // tgt fields
            int tgtid;
            UInt32 tgtstartts=0;
            UInt32 tgtendts = 0;
            int rdrnum;
            int lane = -1;
            double rangeFt;
            double data;

            // fields to save original measurement
            int x1=0;
            int x2=0;
            int y1=0;
            int y2=0;
            double timeElapsedSec=0;
            


            public videoRefData(int tgtid, UInt32 tgtstartts, UInt32 tgtendts, int rdrnum, int lane, double rangeFt, double data, int x1, int y1, int x2, int y2, double timeElapsedSec)
            {
                this.tgtid = tgtid;
                this.tgtstartts = tgtstartts;
                this.tgtendts = tgtendts;
                this.rdrnum = rdrnum;
                this.lane = lane;
                this.rangeFt = rangeFt;
                this.data = data;

                this.x1 = x1;
                this.x2 = x2;
                this.y1 = y1;
                this.y2 = y2;
                this.timeElapsedSec = timeElapsedSec;

            }
            /// <summary>
            /// Record without a raw measurement: coordinates and time are zero, so rawDataAvail is
            /// false.
            /// </summary>
            public videoRefData(int tgtid, UInt32 tgtstartts, UInt32 tgtendts, int rdrnum, int lane,double rangeFt, double data)
            {
                this.tgtid = tgtid;
                this.tgtstartts = tgtstartts;
                this.tgtendts = tgtendts;
                this.rdrnum = rdrnum;
                this.lane = lane;
                this.data = data;
                this.rangeFt = rangeFt;

                this.x1 = 0;
                this.x2 = 0;
                this.y1 = 0;
                this.y2 = 0;
                this.timeElapsedSec = 0;
            }

            public int tgtId
            {
                get
                {
                    return tgtid;
                }
            }
            public UInt32 tgtStartTs
            {
                get
                {
                    return tgtstartts;
                }
            }

            public UInt32 tgtEndTs
            {
                get
                {
                    return tgtendts;
                }
                set
                {
                    tgtendts=value;
                }
            }

            public int tgtLane
            {
                get
                {
                    return lane;
                }
                set
                {
                    lane = value;
                }
            }

            public int rdrNum
            {
                get
                {
                    return rdrnum;
                }
                set
                {
                    rdrnum = value;
                }
            }

            public double range
            {
                get
                {
                    return rangeFt;
                }
                set
                {
                    rangeFt = value;
                }
            }

            public double Data
            {
                get
                {
                    return data;
                }
                set
                {
                    data = value;
                }
            }


            public int X1
            {
                get
                {
                    return x1;
                }
            }

            public int X2
            {
                get
                {
                    return x2;
                }
            }

            public int Y1
            {
                get
                {
                    return y1;
                }
            }

            public int Y2
            {
                get
                {
                    return y2;
                }
            }

            public double TimeElapsedSec
            {
                get
                {
                    return timeElapsedSec;
                }
            }

            /// <summary>
            /// True only when both x coordinates are nonzero; a mark at x = 0 is treated as having
            /// no raw data.
            /// </summary>
            public Boolean rawDataAvail
            {
                get
                {
                    return ((x1 != 0) && (x2 != 0));
                }               
            }

            /// <summary>
            /// Builds the comma-separated value that SaveConfigToFile writes and the Handle*Cfg
            /// readers parse: 12 fields with coordinates and more decimals when raw data exists,
            /// otherwise 7, always with invariant-culture numbers.
            /// </summary>
            public string ToString()
            {
                if (rawDataAvail)
                {
                    return tgtid.ToString() + "," + tgtstartts.ToString() + "," + tgtendts.ToString() + "," + lane.ToString() + "," + rangeFt.ToString("F6", CultureInfo.InvariantCulture) + "," + rdrnum.ToString() + "," + data.ToString("F3", CultureInfo.InvariantCulture) + "," + x1.ToString() + "," + y1.ToString() + "," + x2.ToString() + "," + y2.ToString() + "," + timeElapsedSec.ToString("F4", CultureInfo.InvariantCulture);
                }
                else
                {
                    return tgtid.ToString() + "," + tgtstartts.ToString() +","+ tgtendts.ToString()+","+lane.ToString()+"," + rangeFt.ToString("F2", CultureInfo.InvariantCulture) + "," + rdrnum.ToString() + "," + data.ToString("F2", CultureInfo.InvariantCulture);
                }
            }
            
        }

    }
}
