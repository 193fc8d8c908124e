/*
 * Plots live or recorded radar targets as range against time on a ChartRec chart and links chart
 * lane edits to the radar's lane settings. Init sets the chart up for the radar model, draws the
 * radar's lanes and builds fresh target collections. Start opens a streaming packet queue and a 50
 * ms timer. Each tick drains up to 100 packets and sends each one by packet id to the plain
 * target, paired target, lane event or summary handler. Target bytes become REMOTETARGET structs
 * in ProcessTargets, which updates the live cache, moves finished targets into a completed
 * collection and raises events. Summary records are queued and later matched to completed targets
 * to set their speed, length and lane labels, and playback feeds recorded packets through the same
 * path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using BelsaRio.Models.Comm;
using BelsaRio.Core;
using BelsaRio.StatsAnalyzer.Models;
using ChartRecorder;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// Index 0 of each two-element Targets array is the main radar and index 1 is the second radar
    /// of paired packets. Live packet handling runs on the UI thread through a Windows Forms timer;
    /// lane saving uses its own worker thread.
    /// </summary>
    public class RangePlotControl : UserControl
    {
        /// <summary>
        /// Radar used for commands, unit conversion, lane values and the streaming queue. It is
        /// null until Init runs.
        /// </summary>
        private radar_pd300 _rdr;
        /// <summary>
        /// Created anew by every Init call. Start and Stop need it to exist, so Init must run
        /// before Start.
        /// </summary>
        private System.Windows.Forms.Timer timerStreamingPacketCheck;
        /// <summary>
        /// Id returned by SetupStreamingPacketQ in Start. It is passed back on every
        /// GetNextStreamingPacket call and to RemoveStreamingPacketQ in Stop.
        /// </summary>
        private int streamingQid;
        /// <summary>
        /// Counts plain and paired target packets since Init. The count serves as the packet
        /// timestamp given to ProcessTargets and as the divisor for the packet rate label.
        /// </summary>
        private UInt32 receivePacketCountStamp = 0;

        /// <summary>
        /// Started on the first timer tick and never reset afterwards, so the rate it gives is an
        /// average since that tick.
        /// </summary>
        Stopwatch packetrateStopwatch;

        /// <summary>
        /// Used only to get the marshalled size of the packed REMOTETARGET struct.
        /// </summary>
        REMOTETARGET rtg = new REMOTETARGET();
        /// <summary>
        /// Byte size of one packed target in a packet payload; target counts are payload lengths
        /// divided by this.
        /// </summary>
        int sizeoftgt;
        /// <summary>
        /// Summary records waiting for a matching completed target. The list is locked both when a
        /// record is added and while records are matched or removed.
        /// </summary>
        public List<SerialPortForm.TargetSummaryData> TargetSummaryList = new List<SerialPortForm.TargetSummaryData>();
        /// <summary>
        /// Set when a summary record arrives, so the next ProcessTargets call runs matching right
        /// away.
        /// </summary>
        bool updateSpeedNextcycle = false;
        /// <summary>
        /// Set when a target retires; matching then waits until the end count stamp reaches
        /// updateSpeedCycle.
        /// </summary>
        bool updateSpeedNeeded = false;
        uint updateSpeedCycle = 0;
        /// <summary>
        /// Size of every per-radar target array: one slot for the main radar and one for the second
        /// radar.
        /// </summary>
        const int targetsOnScreenContstant = 2;
        /// <summary>
        /// Targets currently tracked on screen, one collection per radar. Init replaces the array.
        /// </summary>
        Targets[] livetargetcache = new Targets[targetsOnScreenContstant];
        /// <summary>
        /// Targets retired from the live cache. They are kept for summary matching until they fall
        /// off the chart's time width.
        /// </summary>
        Targets[] liveCompleteTgts = new Targets[targetsOnScreenContstant];
        /// <summary>
        /// Playback counterparts of the live collections, filled by ProcessPlaybackTarget.
        /// InitPlayback replaces both entries.
        /// </summary>
        Targets[] targetsInfile = new Targets[targetsOnScreenContstant] { new Targets(Color.LightPink, Color.Red, 0), new Targets(Color.LightGreen, Color.DarkGreen, 1) };
        Targets[] completeTargetsInfile = new Targets[targetsOnScreenContstant] { new Targets(Color.LightPink, Color.Red, 0), new Targets(Color.LightGreen, Color.DarkGreen, 1) };
        Targets[] pairedTgts = new Targets[targetsOnScreenContstant];
        /// <summary>
        /// Holds the vertical midpoint of each lane, written by UpdateLaneLegendLocations.
        /// </summary>
        private double[] laneLegendlocation = new double[LaneRadarVariables.LaneVariables.Count];
        /// <summary>
        /// Last end count stamp seen by ProcessTargets, that is, the packet count times the DM
        /// value.
        /// </summary>
        private UInt32 lastStreamPcktCnt = 0;
        private Int32 _pd300rngres = 0;

        private Int32 _pd300mph16;
        public int PD300RngRes { set { _pd300rngres = value; } }
        public int PD300MPH16 { set { _pd300mph16 = value; } }
        /// <summary>
        /// Picks which completed collections matching uses and whether match labels also show the
        /// reference values.
        /// </summary>
        private bool _isPlayback = false;

        /// <summary>
        /// Static, so a single lock is shared by every instance of this control while it drains its
        /// streaming queue.
        /// </summary>
        private static readonly object _locker = new object();
        /// <summary>
        /// The second target is null when a summary matched a single radar's target.
        /// </summary>
        public delegate void TgtLogHandler(TARGETHISTORY tgt1, TARGETHISTORY tgt2);
        public delegate void TgtReceivedHandler(USERTARGET tgtData);
        public delegate void TgtEndHandler(USERTARGET tgtData);
        /// <summary>
        /// When set, every received target packet and summary record is also written to the
        /// recording file.
        /// </summary>
        private RecAndPlaybackVideoClass _recPlayBack = null;
        /// <summary>
        /// Counts calls to UpdateStreamingLabels; the label is refreshed on every 50th call.
        /// </summary>
        int labelUpdatePeriod;
        /// <summary>
        /// Packet count at the last label refresh; an unchanged count means no packets arrived and
        /// the label shows "?".
        /// </summary>
        UInt32 lastPktCnt;

        private System.ComponentModel.IContainer components = null;
        private ChartRecorder.ChartRec chartRange;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label labelPktRateMs;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button buttonClearHisto;
        private System.Windows.Forms.CheckBox cbShowRss;
        private System.Windows.Forms.CheckBox checkBoxShowLaneStats;
        private System.Windows.Forms.CheckBox checkBoxShowHistogram;

        /// <summary>
        /// Occurs when receive error message.
        /// </summary>
        public event Action<int, string> ErrorMessageDetected;

        /// <summary>
        /// Raised once per lane event packet with its event byte and lane number.
        /// </summary>
        public event Action <byte, byte> ReceivedLaneStreamPacket;
        /// <summary>
        /// Occurs when a target on the chart is clicked.
        /// </summary>
        public event Action<int, int> TargetClick;
        /// <summary>
        /// Raised each time a summary record is matched to a completed target.
        /// </summary>
        public event TgtLogHandler TgtLogEvent;
        /// <summary>
        /// Raised through the main radar's live cache for each target update.
        /// </summary>
        public event TgtReceivedHandler TgtReceivedEvent;
        /// <summary>
        /// Raised when a target leaves the live cache, with its last range, speed and magnitude.
        /// </summary>
        public event TgtEndHandler TgtEndEvent;

        /// <summary>
        /// Microseconds per packet, averaged since the first tick. It is set to 0 when no packets
        /// arrived since the last refresh.
        /// </summary>
        public int packetRateUsec {set;get; }
        public int StreamingQId { get { return streamingQid; } }
        /// <summary>
        /// Already multiplied by the DM value for radar types that use it.
        /// </summary>
        public UInt32 LastStreamPacketCount { get { return lastStreamPcktCnt; } }

        public Targets[] LiveCompleteTargets
        { get { return liveCompleteTgts; } }

        public Targets[] LiveTargetCache
        { get { return livetargetcache;} }

        public Targets[] CompleteTargetsInFile
        { get { return completeTargetsInfile; } }

        public bool ShowRSSAsBars
        {
            set { chartRange.rssShownAsBars = value; }
        }

        public ChartRec ChartRange
        {
            get { return chartRange; }
        }

        /// <summary>
        /// Set if the 0,0 axis (or origin) is at the center of the graphing area.  By default is false. For
        /// bidirectional mode, set the origin to the center. This will override any settings from the 
        /// Origin00AtCenter command.
        /// </summary>
        public bool OriginAtCenter
        {
            get { return chartRange.originAtCenter; }
            set { chartRange.originAtCenter = value; }
        }

        /// <summary>
        /// Construct the RangePlot User Control
        /// </summary>
        public RangePlotControl()
        {
            // No radar, timer or queue exists yet; Init must run before Start or any packet
            // handling.
            InitializeComponent();
            _isPlayback = false;
            _recPlayBack = null;
        }

        public void SetPlotLabelString(object id, string label)
        {
            chartRange.SetPlotLabelString(id, label);
        }

        public Lanes GetLanes()
        {
            return chartRange.GetLanes();
        }

        public void ClearAll()
        {
            chartRange.ClearAll();
        }

        public void SetYaxisLimits(float minY, float maxY)
        {
            chartRange.SetYaxisLimits(minY, maxY);
        }

        public void SetXaxisLimits(int minCounts, int maxCounts)
        {
            chartRange.SetXaxisLimits(minCounts, maxCounts);
        }

        public void InitLanes(int laneno, double start, double stop, double increment, double maxSuggestedWidth)
        {
            chartRange.InitLanes(laneno, start, stop, increment, maxSuggestedWidth);
        }

        public void SetLaneLocation(int laneno, lanedef.laneDirection direction)
        {
            chartRange.SetLaneLocation(laneno, direction);
        }

        /// <summary>
        /// May be called again for a new radar. Any previous timer is stopped and disposed first.
        /// In playback the timer is created but never started, and recorded targets arrive through
        /// ProcessPlaybackTarget instead.
        /// </summary>
        public void Init(radar_pd300 rdr, RecAndPlaybackVideoClass recplayback, bool isPlayback = false)
        {
            if (timerStreamingPacketCheck != null)
            {
                // Stop unhooks Tick, removes the streaming queue and turns radar streaming off
                // before the old timer is disposed.
                if (timerStreamingPacketCheck.Enabled)
                    Stop();
                timerStreamingPacketCheck.Dispose();
            }

            _rdr = rdr;
            _isPlayback = isPlayback;
            _recPlayBack = recplayback;

            // SPEEDLANE, SPEEDLANEPRO and BIKETRACK put the origin at the centre. The bidirection
            // menu item is disabled only for BIKETRACK.
            if (_rdr.radarType == radarTypeEnum.SPEEDLANE || _rdr.radarType == radarTypeEnum.SPEEDLANEPRO || _rdr.radarType == radarTypeEnum.BIKETRACK)
            {
                chartRange.originAtCenter = true; //Speedlane is bidirection so we want 0 at center
                if (_rdr.radarType.Equals(radarTypeEnum.BIKETRACK))
                {
                    chartRange.DisableBidirectionMenuItem();
                }
                else
                {
                    chartRange.EnableBidirectionMenuItem();  
                }
            }
            else
            {
                chartRange.originAtCenter = false;
                chartRange.EnableBidirectionMenuItem();
            }

            ///Since PD420 Z2 V2.01 we have limited lane width to 127 increment or 12.7 decimal feet
            if (rdr.radarType == radarTypeEnum.PD420)
            {
                // A PD420 without the incremental lane format leaves both limit settings as they
                // were; every other model clears them.
                if (rdr.EnableLaneInIncrementalFormat)
                {
                    chartRange.ShouldLimitLaneWidth = true;
                    chartRange.LimitLaneWidthValue = 127;
                }
            }
            else
            {
                chartRange.ShouldLimitLaneWidth = false;
                chartRange.LimitLaneWidthValue = 0;
            }

            ///Should we hide the direction flag on the chart for this radar model?
            if (rdr.radarType.Equals(radarTypeEnum.PD420) || rdr.radarType.Equals(radarTypeEnum.PD310) || rdr.radarType.Equals(radarTypeEnum.PD300) || rdr.radarType.Equals(radarTypeEnum.BIKETRACK))
            {
                chartRange.IsDirectionFlagDisabled = true;
            }
            else
            {
                chartRange.IsDirectionFlagDisabled = false;
            }

            //Increase the view of the control upon startup to hyte 110% of max range parm.
            float MaxRange = Math.Min(rdr.maxDisplayRange, rdr.MaximumLaneDefinition);
            // Because the smaller of the two ranges is used, a display range of 100 and a lane
            // maximum of 80 give an axis limit of 88.
            MaxRange = MaxRange * 1.10F;

            timerStreamingPacketCheck = new System.Windows.Forms.Timer();
            // Stopped and reset so ProcessStreamingPacket starts it on the first tick.
            packetrateStopwatch = new Stopwatch();
            packetrateStopwatch.Stop();
            packetrateStopwatch.Reset();
            receivePacketCountStamp = 0;

            // Marshal.SizeOf gives the unmanaged size of the struct, which matches the packed
            // bytes in each packet.
            sizeoftgt = Marshal.SizeOf(rtg);

            // The lane limit is set before the lanes are drawn, so drawLanesOnPlot works within
            // it.
            chartRange.GetLanes().maxLanes = rdr.maxLanes;
            chartRange.SetYaxisLimits(0, MaxRange);
            chartRange.SetYLabel("Range");

            // One x axis tick equals one streaming packet, expressed in seconds.
            chartRange.xaxisTick_sec = _rdr.PacketCntToSec(1);
            chartRange.magForOneRSSbar = _rdr.magForOneRSSBar;
            // The x axis covers the last 10 seconds of packets. At 0.00625 s per packet that is
            // 1600 packets, giving limits of -1600 to 0.
            chartRange.SetXaxisLimits(0 - (int)(10.0 / _rdr.PacketCntToSec(1)), 0);
            chartRange.ShowSnowField = true;

            // Live plots draw RSS as bars; playback does not.
            if (!isPlayback)
            {
                chartRange.rssShownAsBars = true;
            }
            else
            {
                chartRange.rssShownAsBars = false;
            }

            // The chart and histogram are cleared before the lanes are redrawn, so nothing from an
            // earlier radar stays on screen.
            chartRange.ClearAll();
            chartRange.TimeStampLabel = "";
            chartRange.ClearHistogram();

            labelPktRateMs.Text = "0 ms";

            ///Get the lanes from the device and draw them to the plot.
            drawLanesOnPlot(_rdr);

            // New arrays drop the previous targets and every subscription made on the old
            // collections.
            livetargetcache = new Targets[targetsOnScreenContstant];
            liveCompleteTgts = new Targets[targetsOnScreenContstant];

            //Configure the two target classes for the two target possibilities

            livetargetcache[0] = new Targets(Color.LightPink, Color.Red, 0);
            livetargetcache[1] = new Targets(Color.LightGreen, Color.DarkGreen, 1);
            liveCompleteTgts[0] = new Targets(Color.LightPink, Color.Red, 0);
            liveCompleteTgts[1] = new Targets(Color.LightGreen, Color.DarkGreen, 1);

            // Each call to Init subscribes these handlers once.
            chartRange.lanesChanged -= new ChartRecorder.ChartRec.LanesChanged(chartTargetsRange_lanesChanged);
            chartRange.targetClick -= new ChartRec.TargetClick(ChartRange_targetClick);
            chartRange.lanesChanged += new ChartRecorder.ChartRec.LanesChanged(chartTargetsRange_lanesChanged);
            chartRange.targetClick += new ChartRec.TargetClick(ChartRange_targetClick);

            ///Subscribe to target events
            livetargetcache[0].TargetEvent += new Targets.TargetHandler(RangePlotControl_TargetEvent);

            // For BIKETRACK, direction comes from the sign of the speed. A UR value of 0 sets
            // incoming left to right on both index-0 collections; any other value clears it.
            if (_rdr.radarType == radarTypeEnum.BIKETRACK)
            {
                bool isRight = _rdr["UR"].Equals(0);
                if (isRight)
                {
                    livetargetcache[0].isIncomingLeftToRight = true;
                    liveCompleteTgts[0].isIncomingLeftToRight = true;
                }
                else
                {
                    livetargetcache[0].isIncomingLeftToRight = false;
                    liveCompleteTgts[0].isIncomingLeftToRight = false;
                }

                livetargetcache[0].dirBasedOnSignedSpeed = true;
                liveCompleteTgts[0].dirBasedOnSignedSpeed = true;
                chartRange.DirectionBasedOnSignSpeed = true;
                chartRange.ShouldUseLastOrFirstPointForHistogram = true;
                // The playback collection for radar 0 gets the same signed-speed rule, so
                // recordings are read the same way.
                if (targetsInfile.Length >= 1 && targetsInfile[0] != null)
                {
                    targetsInfile[0].dirBasedOnSignedSpeed = true;   
                }
            }
            else
            {
                // Other models use direction rules that do not depend on the speed sign, and the
                // histogram point choice is turned off.
                livetargetcache[0].isIncomingLeftToRight = true;
                livetargetcache[0].dirBasedOnSignedSpeed = false;
                liveCompleteTgts[0].dirBasedOnSignedSpeed = false;
                chartRange.DirectionBasedOnSignSpeed = false;
                chartRange.ShouldUseLastOrFirstPointForHistogram = false;
                if (targetsInfile.Length >= 1 && targetsInfile[0] != null)
                {
                    targetsInfile[0].dirBasedOnSignedSpeed = false;
                }
            }

            // Only live mode opens the streaming queue and starts the timer.
            if (!isPlayback)
            {
                Start();
            }
        }

        /// <summary>
        /// Replaces both playback collections and hooks the given retire handler on each. Called
        /// after Init, it drops the dirBasedOnSignedSpeed value that Init set on targetsInfile[0].
        /// </summary>
        public void InitPlayback(Targets.TargetRetireHandler targetRetireHandler)
        {
            targetsInfile[0] = new Targets(Color.LightPink, Color.Red, 0);
            targetsInfile[1] = new Targets(Color.LightGreen, Color.DarkGreen, 1);

            //Subscribe to the playback's target retire method
            targetsInfile[0].TargetRetireNotify += new Targets.TargetRetireHandler(targetRetireHandler);
            targetsInfile[1].TargetRetireNotify += new Targets.TargetRetireHandler(targetRetireHandler);
        }

        /// <summary>
        /// Passes a chart click on a target to TargetClick with the target id and radar number.
        /// </summary>
        private void ChartRange_targetClick(int tgid, int rdrnum)
        {
            TargetClick?.Invoke(tgid, rdrnum);
        }

        public int rangeToLaneNum(double range)
        {
            return chartRange.rangeToLaneNum(range);
        }

        public void Start()
        {
            // A Windows Forms timer started off the UI thread never ticks, so a start from a worker
            // (the end of a debug-file download) runs on the control's thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(Start));
                return;
            }

            // A second Start is a no-op, so Tick is never hooked twice and no second queue is
            // opened.
            if (timerStreamingPacketCheck.Enabled)
                return;

            // Every 50 ms the queue is drained; with the 100-packet cap that allows up to 2000
            // packets a second.
            timerStreamingPacketCheck.Interval = 50;

            System.Collections.Generic.List<Byte> pktsToForward = new List<byte>();
            pktsToForward.AddRange(new Byte[4] { 0x2f, 0x38, 0x4b, 0x4c });
            // Only these four packet ids are forwarded to this control's queue;
            // ProcessStreamingPacket switches over the same set.
            streamingQid = _rdr.comm.SetupStreamingPacketQ(pktsToForward.ToArray());

            // Stop removes this handler with -=, which keeps Start and Stop paired.
            timerStreamingPacketCheck.Tick += new EventHandler(timerStreamingPacketCheck_Tick);
            timerStreamingPacketCheck.Start();

            // Radar streaming is turned on only after the queue exists to receive the packets.
            this.controlPD300streaming(true);
        }

        /// <summary>
        /// Radar streaming is turned off first, then the timer is stopped and the queue removed.
        /// Exceptions are swallowed, so Stop can be called during teardown. The timer step is
        /// skipped when Init never ran.
        /// </summary>
        public void Stop()
        {
            this.controlPD300streaming(false);

            try
            {
                if (this.timerStreamingPacketCheck != null)
                {
                    this.timerStreamingPacketCheck.Stop();
                    this.timerStreamingPacketCheck.Tick -= new EventHandler(this.timerStreamingPacketCheck_Tick);
                    // The queue is removed only when a radar is set; its id is taken from the last
                    // Start.
                    this._rdr?.comm.RemoveStreamingPacketQ(this.streamingQid);
                }
            }
            catch (Exception) { }
           }

        public void ShowMessage(string message, int durationMS)
        {
            chartRange.ShowMessage(message, durationMS);
        }

        public double lastLaneRangeEnd
        {
            get
            {
                return chartRange.GetLanes().lastLaneRangeEnd;
            }
        }

        public int NumDefinedLanes { get { return chartRange.GetLanes().numDefinedLanes; } }
        public double MinGapBetweenLanes { get { return chartRange.GetLanes().MinLaneGap(); } }

        #region Events

        /// <summary>
        /// Converts raw range and speed to feet and mph with the radar's resolution setting. Only
        /// the main radar's live cache is subscribed to this handler.
        /// </summary>
        void RangePlotControl_TargetEvent(REMOTETARGET theTarget, bool isnew, bool isvalid, int uid)
        {
            if (TgtReceivedEvent != null)
            {
                USERTARGET tgtData = new USERTARGET();
                tgtData.rangeFt = _rdr.ConvertUnits.RangeToFeet(theTarget.range, _rdr.resEngMils);
                tgtData.speedMph = _rdr.ConvertUnits.SpeedToMph(theTarget.speed, _rdr.resEngMils);
                tgtData.magBits = theTarget.mag;
                tgtData.isNew = isnew;
                tgtData.isValid = isvalid;
                tgtData.id = uid;

                TgtReceivedEvent(tgtData);
            }
        }

        /// <summary>
        /// Update the lane Y legend locations so that we don't put the lane labels over top of each other.
        /// </summary>
        private void UpdateLaneLegendLocations()
        {
            Lanes lanes = chartRange.GetLanes();

            // Each legend sits at the midpoint of its lane, so a lane from 10 to 22 puts its label
            // at 16.
            for (int i = 0; i < lanes.Count; i++)
            {
                lanedef theLane;
                if (lanes.GetLane(i, out theLane))
                {
                    laneLegendlocation[i] = ((theLane.startDistY + theLane.stopDistY) / 2);
                }
            }
        }

        /// <summary>
        /// When doSave is false, the chart lanes are redrawn from the radar's current values. When
        /// it is true, every lane up to maxLanes is written to the radar, along with the SPEEDLANE
        /// direction mask.
        /// </summary>
        private void chartTargetsRange_lanesChanged(ChartRecorder.Lanes lanes, bool doSave)
        {
            int i;

            if (!doSave)
            {
                drawLanesOnPlot(_rdr);
                return;
            }

            // Lane i is written through the i-th lane variable name, so this list must be ordered
            // by lane number.
            string[] varlist = LaneRadarVariables.LaneVariables.ToArray();

            if (_rdr.comm == null)
                return;

            //recalc the legend positions
            UpdateLaneLegendLocations();

            // The busy cursor stays until the worker thread resets it inside Invoke.
            this.Cursor = Cursors.AppStarting;

            // The setVar round trips run off the UI thread; only the final cursor and message
            // updates go back to it.
            Thread savelanethread = new Thread(() =>
            {

                UInt16 bitvect = 0;
                bool err = false;
                for (i = 0; i < lanes.maxLanes; i++)
                {
                    RadarCommReqResult result = RadarCommReqResult.CONNECTION_ERROR;

                    lanedef myLane = new lanedef();
                    // A lane slot with no definition is written as 0 to 0, which clears that lane
                    // on the radar.
                    if (!lanes.GetLane(i, out myLane))
                    {
                        myLane.startDistY = 0;
                        myLane.stopDistY = 0;
                    }

                    // The start and stop values are stored in the radar object first; setVar then
                    // sends the value read back under the lane's variable name.
                    _rdr.SetLaneStartDist(i, myLane.startDistY);
                    _rdr.SetLaneStopDist(i, myLane.stopDistY);

                    result = _rdr.comm.setVar(varlist[i], (UInt16)_rdr[varlist[i]]);
                    // Any reply other than ACK shows a message and suppresses the success message.
                    // NOT_FOUND lets the loop go on; any other failure ends it.
                    if (result != RadarCommReqResult.ACK)
                    {
                        MessageBox.Show(String.Format("Unable to set var {0} reason={1}", varlist[i], result));
                        err = true;
                        if (result != RadarCommReqResult.NOT_FOUND)
                            break; //Probably a fatal err? but if not found, let it continue setting the lanes!
                    }

                    // Bit i marks lane i as RIGHT (leaving the sensor). For example, lanes 0 and 2 give 5. The
                    // mask is sent only for SPEEDLANE types.
                    if (myLane.lndir == ChartRecorder.lanedef.laneDirection.RIGHT)
                        bitvect |= (UInt16)(1 << i);
                }

                // The direction mask exists only on SPEEDLANE and SPEEDLANEPRO, so BIKETRACK and
                // other models skip it.
                if (_rdr.comm.radarType == radarTypeEnum.SPEEDLANE || _rdr.comm.radarType == radarTypeEnum.SPEEDLANEPRO)
                {
                    RadarCommReqResult result = _rdr.comm.setVar("LD", bitvect);
                    if (result != RadarCommReqResult.ACK)
                    {
                        MessageBox.Show(String.Format("Unable to set var LD to a value of {0} reason={1}", bitvect, result));
                        err = true;
                    }
                }

                // Cursor and chart messages must change on the control's thread, so they are
                // marshalled back with Invoke.
                this.Invoke(new MethodInvoker(delegate()
                {
                    this.Cursor = Cursors.Default;
                    if (!err) chartRange.ShowMessage("All lanes saved successfully", 1000);

                    // Warns that no target will be shown when no lanes are defined and the radar
                    // rejects targets outside lanes.
                    if (lanes.numDefinedLanes == 0 && _rdr is radar_speedlane && ((radar_speedlane)_rdr).multipathRejectOutsideLaneEn)
                    {
                        chartRange.ShowMessage("No Lanes are setup/radar set to reject out of lane target. No target will show.", 10000);
                    }
                }));

            });

            savelanethread.Start();

        }
        #endregion

        /// <summary>
        /// Reads ages from the main radar's live cache only.
        /// </summary>
        public int[] GetAllTargetsAge(int minAge)
        {
            return livetargetcache[0].GetAllTargetsAge(minAge);
        }

        /// <summary>
        /// Every stream is disabled first, so enable=false leaves streaming off. enable=true then
        /// turns on only lane events and all-target streaming. Errors from the radar are swallowed.
        /// </summary>
        private void controlPD300streaming(bool enable)
        {
            try
            {
                if (_rdr == null)
                    return;

                //disable all streaming packets
                _rdr.disableAllStreaming();
                if (!enable)
                    return;

                _rdr.laneEventsStreamEn = enable;
                _rdr.allTargetStreamEn = enable;
            }
            catch (Exception) { }
        }
 
        /// <summary>
        /// This subroutine will draw the lanes to the chartrecorder control when the program initially loads and after any changes on the unit
        /// </summary>
        private void drawLanesOnPlot(radar_pd300 rdr)
        {
            Int16 i = 0;

            // Every lane slot up to maxLanes is drawn, so undefined lanes are redrawn too.
            Int16 numlanes = (Int16)rdr.maxLanes;
            float maxR = Math.Min(rdr.MaximumLaneDefinition, rdr.maxDisplayRange);

            // FPS and default units edit lanes in steps of 1 with a maximum width of 14; other
            // units use steps of 0.1 and a maximum width of 4.
            double increment = ((rdr.units == radarunits.UN_FPS) || (rdr.units == radarunits.UN_DEFAULT) ? 1 : 0.1);
            double maxwidth = ((rdr.units == radarunits.UN_FPS) || (rdr.units == radarunits.UN_DEFAULT) ? 14 : 4);

            for (i = 0; i < numlanes; i++)
            {
                // maxR caps lane positions at the same range used for the y axis in Init.
                chartRange.InitLanes(i, rdr.GetLaneStartDist(i), rdr.GetLaneStopDist(i), increment, maxwidth, maxR);
            }

            //Set Lane direction for speedlane and speedlane pro
            if (rdr is radar_speedlane)
            {
                Int16 direction_mask = 0;
                Lanes lanes = chartRange.GetLanes();

                // The "LD" mask is read back with the same bit-per-lane rule used when saving, so
                // mask 5 sets lanes 0 and 2 to RIGHT.
                direction_mask = rdr["LD"];

                //this is necessary to draw the direction
                for (i = 0; i < lanes.maxLanes; i++)
                {
                    // Lane i is RIGHT when bit i is set; for lane 2 the test is mask & 4.
                    if ((direction_mask & (1 << i)) == (1 << i))
                        chartRange.SetLaneLocation(i, lanedef.laneDirection.RIGHT);
                    else
                        chartRange.SetLaneLocation(i, lanedef.laneDirection.LEFT);
                }

                // Same warning as after a save: with no lanes and out-of-lane rejection on,
                // nothing will be plotted.
                if (lanes.numDefinedLanes == 0 && ((radar_speedlane)rdr).multipathRejectOutsideLaneEn)
                {
                    chartRange.ShowMessage("No Lanes are setup/radar set to reject out of lane target. No target will show.", 10000);
                }
            }
        }

        /// <summary>
        /// Called once per tick and again after each packet, so 50 calls can pass faster than 2.5
        /// s. The rate is shown only after more than 25 packets unless updatenow is set.
        /// </summary>
        private void UpdateStreamingLabels(bool updatenow)
        {
            labelUpdatePeriod++;
            if (((labelUpdatePeriod % 50 == 0) && (receivePacketCountStamp > 25)) || updatenow)
            {
                if (receivePacketCountStamp != lastPktCnt)
                {
                    // Elapsed time spread over all packets since the first tick: 2000 ms over 400
                    // packets gives 5000 µs, shown as "5.00".
                    packetRateUsec = (int)Math.Round((double)packetrateStopwatch.ElapsedMilliseconds * 1000.0 / receivePacketCountStamp);
                    labelPktRateMs.Text = String.Format("{0:0.00}", (float)(packetRateUsec / 1000.0));
                }
                else
                {
                    // No new packets since the last refresh, so the rate is unknown.
                    labelPktRateMs.Text = "?";
                    packetRateUsec = 0;
                }
                lastPktCnt = receivePacketCountStamp;
            }
        }

        /// <summary>
        /// Runs on the UI thread, so chart and event updates below need no marshalling.
        /// </summary>
        private void timerStreamingPacketCheck_Tick(object sender, EventArgs e)
        {
            ProcessStreamingPacket();
        }

        /// <summary>
        /// This procedures gets administrative data from the radar and checks the streaming packet
        /// to see if there are any new packets.  If a new packet is found, it will process it.
        /// </summary>
        private void ProcessStreamingPacket()
        {
            // Caps how many packets one tick handles so the UI stays responsive; the rest wait for
            // later ticks.
            int limit = 100;

            // Started only once; later ticks leave it running.
            if (!packetrateStopwatch.IsRunning)
            {
                packetrateStopwatch.Reset();
                packetrateStopwatch.Start();
            }

            UpdateStreamingLabels(false);

            try
            {
                lock (_locker)
                {
                    // A null packet means the queue is empty and nothing is done this tick.
                    ProtoStateMachine packet = _rdr.comm.GetNextStreamingPacket(streamingQid);
                    if (packet == null)
                    {
                        return;
                    }

                    do
                    {
                        switch (packet.GetPacketId)
                        {
                            case (byte)PackedPacketId.PDCOMM_PID_PAIREDTGTS_DOUBLE:
                                TargetStreamPairedPacket(packet);
                                break;
                            case (byte)PackedPacketId.PDCOMM_PID_GET_TGTS_REMOTE:
                                TargetStreamPacket(packet);
                                break;
                            case (byte)PackedPacketId.PDCOMM_PID_LANE_EVENTS:
                                LaneStreamPacket(packet);
                                break;
                            case (byte)PackedPacketId.PDCOMM_PID_PAIREDTGTS_SUMMARY:
                                TargetStreamPairedSummary(packet);
                                break;
                            // An unexpected packet id ends this tick's loop; later packets wait
                            // for the next tick.
                            default:
                                return;
                        }
                        packet = _rdr.comm.GetNextStreamingPacket(streamingQid);
                        UpdateStreamingLabels(false);
                        // The loop stops when the queue is empty or 100 packets have been handled.
                        limit--;

                    } while (packet != null && limit > 0);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including the target count mismatch thrown by the paired handler,
                // is logged and rethrown as Exception_Radar_Setup from the timer tick.
                BelsaRio.Core.HRLog.Log.Error(ex);
                throw new Exception_Radar_Setup("Caught exception in processing streaming packet");
            }
        }

        /// <summary>
        /// Decodes one 26-byte summary record in machine byte order: repeats, magnitude sums, ids
        /// and ages for both radars, then lane, direction, length and speed. The record is queued
        /// for matching, and matching is flagged to run on the next ProcessTargets call.
        /// </summary>
        public void ProcessTargetSummary(byte[] msg)
        {
            byte laneNo, direction;
            ushort repeats0, repeats1,id0,id1,age0,age1,length,speed;
            UInt32 magSum0, magSum1;

            repeats0 = BitConverter.ToUInt16(msg, 0);
            repeats1 = BitConverter.ToUInt16(msg, 2);
            magSum0 = BitConverter.ToUInt32(msg, 4);
            magSum1 = BitConverter.ToUInt32(msg, 8);
            id0 = BitConverter.ToUInt16(msg, 12);
            id1 = BitConverter.ToUInt16(msg, 14);
            age0 = BitConverter.ToUInt16(msg, 16);
            age1 = BitConverter.ToUInt16(msg, 18);
            laneNo = msg[20];
            direction = msg[21];
            length = BitConverter.ToUInt16(msg, 22);
            speed = BitConverter.ToUInt16(msg, 24);
            Console.WriteLine("Hello World");

            // Locked because UpdateDelayEstSpeeds walks and edits this list under the same lock.
            lock (TargetSummaryList)
            {
                TargetSummaryList.Add(new SerialPortForm.TargetSummaryData(repeats0, repeats1, (UInt16)length, (UInt16)speed, id0, id1, age0, age1, magSum0, magSum1, laneNo, direction));
            }
            updateSpeedNextcycle = true;
        }

        /// <summary>
        /// Reads 28 bytes starting at offset 1. A short read raises ErrorMessageDetected and
        /// returns -1, so nothing is recorded or queued.
        /// </summary>
        private int TargetStreamPairedSummary(ProtoStateMachine packet)
        {
            byte[] pkt = new byte[256];

            if (packet.GetRxData(ref pkt, 28, 1) != 28)
            {
                if (ErrorMessageDetected != null) ErrorMessageDetected(0, "Short read in reading packet header from connection object!!");
                Console.WriteLine("Short read in reading packet header from connection object!!");
                return -1;
            }

            if (_recPlayBack != null)
            {
                // The raw record is saved before decoding, so playback can feed the same bytes to
                // ProcessTargetSummary.
                _recPlayBack.SaveRemoteTargetSummaryToFile(pkt);
            }

            ProcessTargetSummary(pkt);

            return 0;
        }

        /// <summary>
        /// Copies everything after offset 1; the first byte is the lane event and the second is the
        /// lane number.
        /// </summary>
        private void LaneStreamPacket(ProtoStateMachine packet)
        {
            byte laneEvent = 0;
            byte laneNum = 0;
            Byte[] pkt = new byte[256];
    
            packet.GetRxData(ref pkt, packet.GetRxBytes-1, 1);
            laneEvent = pkt[0];
            laneNum = pkt[1];

            ReceivedLaneStreamPacket?.Invoke(laneEvent, laneNum);
        }

         /// <summary>
         /// Payload byte count minus one, divided by the target size, gives the target count. If
         /// sizeoftgt were 8 and GetRxBytes 26, there would be 3 targets and 1 leftover byte, which
         /// is read as the RSS value returned in rxsml.
         /// </summary>
         private int TargetStreamPacket(ProtoStateMachine packet)
        {
            string msg;
            int numTargets = 0;
            int rxsml = -1;
            byte[] pkt = new byte[256];

            msg = String.Empty;
            receivePacketCountStamp++;
            //how many targets?
            numTargets = (packet.GetRxBytes - 1) / sizeoftgt;

        	//there are more bytes than the previous packet struct format,
	        //which must mean they are speedlane RSS
            var remainderBytes = packet.GetRxBytes - numTargets * sizeoftgt - 1;
            if (remainderBytes == 1)
            {
                Byte[] tmppkt = new byte[1];
                packet.GetRxData(ref tmppkt,1, packet.GetRxBytes-1);
                rxsml = (int)(tmppkt[0]);
            }

            int bytesForTgts = sizeoftgt * numTargets;
            // A short read is reported but processing goes on with the bytes already in pkt.
            if (packet.GetRxData(ref pkt, bytesForTgts, 1) != bytesForTgts)
            {
                if (ErrorMessageDetected!=null) ErrorMessageDetected(0, "Short read in reading packet from connection object!!");
            }

            if (_recPlayBack != null)
            {
                // Recorded as radar 0, the only radar in a plain target packet.
                _recPlayBack.SaveRemoteTargetToFile(numTargets, pkt, bytesForTgts, 0);
            }

            bool isMain;
            isMain = true;

            // Scrolls the chart once for this packet and updates the main radar's collections.
            int processcnt = ProcessTargets(pkt, numTargets, LiveTargetCache[0], ref msg, receivePacketCountStamp, liveCompleteTgts[0], isMain);
            if (msg.Length > 0 && ErrorMessageDetected!=null)
                ErrorMessageDetected(0, msg);
            if (processcnt != numTargets)
            {
                // Shows a modal box, which holds the tick until it is dismissed.
                MessageBox.Show("Did not add the # of targets we should have.");
            }

            return rxsml;
        }

        /// <summary>
        /// The 6-byte header holds radar 0's count at offset 1, radar 1's count at offset 3 and an
        /// RSS byte at offset 5. Radar 0's targets follow at offset 6 and radar 1's right after
        /// them. A header that is short or a count above 12 drops the packet and returns 0; the
        /// packet count has already been increased.
        /// </summary>
        private int TargetStreamPairedPacket(ProtoStateMachine packet)
        {
            string msg;
            ushort[] numTargets = new ushort[] { 0, 0 };
            radarnum rdrnum;
            int rxsml = -1;
            byte[] tmppkt = new byte[256];

            msg = String.Empty;
            receivePacketCountStamp++;

            if (packet.GetRxData(ref tmppkt, 6) != 6)
            {
                Console.WriteLine("Short read in reading packet header from connection object!!");
                return 0;
            }

            numTargets[0] = BitConverter.ToUInt16(tmppkt, 1);

            if (numTargets[0] > 12)
            {
                Console.WriteLine("numtgts (0): {0}", numTargets[0]);
                return 0;
            }

            numTargets[1] = BitConverter.ToUInt16(tmppkt, 3);
            if (numTargets[1] > 12)
            {
                Console.WriteLine("numtgts (1): {0}", numTargets[1]);
                return 0;
            }

            rxsml = tmppkt[5];

            Byte[] tgtBytes0 = new byte[256];
            Byte[] tgtBytes1 = new byte[256];

            /****All targets on radar 0****/
            rdrnum = radarnum.RADAR0;
            int bytesforTgt0 = sizeoftgt * numTargets[0];
            // For radar 0 the offset is 6. For radar 1 it is 6 plus radar 0's bytes, so 3 targets
            // of 20 bytes place radar 1 at 66.
            if (packet.GetRxData(ref tgtBytes0, bytesforTgt0, 6 + (int)rdrnum * numTargets[0] * sizeoftgt) != bytesforTgt0)
            {
                return 0;
            }

            // Radar 0 scrolls the chart; radar 1 below passes false, so each paired packet scrolls
            // the chart once.
            if (ProcessTargets(tgtBytes0, numTargets[(int)rdrnum], LiveTargetCache[(int)rdrnum], ref msg, receivePacketCountStamp, liveCompleteTgts[(int)rdrnum], true) != numTargets[(int)rdrnum])
            {
                // Thrown here and rethrown by ProcessStreamingPacket.
                throw new Exception("Did not add the # of targets we should have.");
            }

            rdrnum = radarnum.RADAR1;
            int bytesforTgt1 = sizeoftgt * numTargets[1];
            if (packet.GetRxData(ref tgtBytes1, bytesforTgt1, 6 + (int)rdrnum * numTargets[0] * sizeoftgt) != bytesforTgt1)
            {
                msg += "Short read in reading packet from connection object!!";
                return 0;
            }

            int processcnt = ProcessTargets(tgtBytes1, numTargets[(int)rdrnum], LiveTargetCache[(int)rdrnum], ref msg, receivePacketCountStamp, liveCompleteTgts[(int)rdrnum], false);

            // Errors from both radars gathered in msg are reported under radar 1's number.
            if (msg.Length > 0 && ErrorMessageDetected!=null)
            {
                ErrorMessageDetected((int)rdrnum, msg);
            }

            if (processcnt != numTargets[(int)rdrnum])
            {
                throw new Exception("Did not add the # of targets we should have.");
            }

            if (_recPlayBack != null)
            {
                int targetDemuxValue = (int)_rdr["DM"];
                // Both radars' targets are saved once per DM step, so a DM of 2 writes four
                // records.
                for (int i = 0; i < targetDemuxValue; i++)
                {
                    _recPlayBack.SaveRemoteTargetToFile(numTargets[0], tgtBytes0, bytesforTgt0, 0);
                    _recPlayBack.SaveRemoteTargetToFile(numTargets[1], tgtBytes1, bytesforTgt1, 1);
                }
            }

            return rxsml;
        }

        /// <summary>
        /// Replays recorded targets into the playback collections for the given radar. Only radar 0
        /// scrolls the chart, and error text and the return count are discarded.
        /// </summary>
        public void ProcessPlaybackTarget(playbackTargetForPlot tgtsForPlot)
        {
            string dummyMsg = String.Empty;
            int rtn;
            int rdrNum;

            bool isMain;

            rdrNum = (tgtsForPlot.rdrnum == radarnum.RADAR0) ? (0) : (1);
            isMain = (rdrNum == 0);

            rtn = ProcessTargets(tgtsForPlot.packedTargetArray, tgtsForPlot.numtargets, targetsInfile[(int)tgtsForPlot.rdrnum], ref dummyMsg, tgtsForPlot.streamPcktCnt, completeTargetsInfile[(int)tgtsForPlot.rdrnum], isMain);
        }

        private int TargetStreamPacket(ProtoStateMachine packet, radarnum rdrnum)
        {
            string msg;
            int numTargets = 0;
            int rxsml = -1;
            byte[] pkt = new byte[256];

            msg = String.Empty;
            if (rdrnum == radarnum.RADAR0) receivePacketCountStamp++;

            numTargets = (packet.GetRxBytes - 1) / sizeoftgt;

            var remainderBytes = packet.GetRxBytes - numTargets * sizeoftgt - 1;
            if (remainderBytes == 1)
            {
                Byte[] tmppkt = new byte[1];
                packet.GetRxData(ref tmppkt, 1, packet.GetRxBytes - 1);
                rxsml = (int)(tmppkt[0]);
            }

            int bytesForTgts = sizeoftgt * numTargets;
            if (packet.GetRxData(ref pkt, bytesForTgts, 1) != bytesForTgts)
            {
                if (ErrorMessageDetected != null) ErrorMessageDetected(0, "Short read in reading packet from connection object!!");
            }

            if (_recPlayBack != null)
            {
                _recPlayBack.SaveRemoteTargetToFile(numTargets, pkt, bytesForTgts, (int)rdrnum);
            }

            bool isMain = false;
            if (rdrnum == radarnum.RADAR0)
                isMain = true;

            int processcnt = ProcessTargets(pkt, numTargets, LiveTargetCache[(int)rdrnum], ref msg, receivePacketCountStamp, liveCompleteTgts[(int)rdrnum], isMain);
            if (msg.Length > 0 && ErrorMessageDetected != null)
                ErrorMessageDetected((int)rdrnum, msg);
            if (processcnt != numTargets)
            {
                MessageBox.Show("Did not add the # of targets we should have.");
            }

            return rxsml;
        }

        /// <summary>
        /// This function takes a target packet from the streaming queue and runs it through our target manager to update the targets
        /// </summary>
        /// <param name="packedTargetArray">Packed target array bytearray. packedTargetArray is a packed version of the REMOTETARGET struct</param>
        /// <param name="numtargets">The number of targets in the packedTargetArray</param>
        /// <param name="cache">This is a reference to the target cache that is storing the targets on screen</param>
        /// <param name="errmsg">Any error messages are appended to this string for the calling function</param>
        /// <param name="streamPcktCnt">uInt32 of the streaming packet counter from the radar</param>
        /// <param name="completeTgts">Target collection that receives the targets once they are complete</param>
        /// <param name="doScrollChart">Scroll the chart after the targets are processed</param>
        /// <returns>The number of targets added or updated</returns>
        public int ProcessTargets(byte[] packedTargetArray, int numtargets, Targets cache, ref string errmsg, UInt32 streamPcktCnt, Targets completeTgts, bool doScrollChart)
        {
            REMOTETARGET rtg;
            byte[] data;

            data = new byte[sizeoftgt];

            //calculate packet count of when packet will end
            UInt32 endCountStamp = streamPcktCnt;
            // SPEEDLANE and PD400 radars multiply the packet count by DM. A count of 500 with a DM
            // of 4 gives an end stamp of 2000; other radars keep 500.
            int targetDemuxValue = 1;
            if (_rdr is radar_speedlane || _rdr is radar_pd400)
                targetDemuxValue = (int)_rdr["DM"];

            endCountStamp *= (UInt32)targetDemuxValue;

            lastStreamPcktCnt = endCountStamp;

            //Sets all target as unupdated as a flag to delete the old targets
            cache.MarkAllTargetsAsStale();

            // Sum of the counts returned by UpdateElseAddTarget, which callers compare with
            // numtargets.
            int targetAddedCount = 0;

            for (int j = 0; j < numtargets; j++)
            {
                // Target j lies at bytes j*sizeoftgt up to (j+1)*sizeoftgt of the packed array.
                Buffer.BlockCopy(packedTargetArray, j * sizeoftgt, data, 0, sizeoftgt);
                rtg = (REMOTETARGET)(Utility.ReadStruct(data, typeof(REMOTETARGET)));

                // Targets found in this packet are updated or added; the walk below treats every
                // target still not updated as finished.
                targetAddedCount += cache.UpdateElseAddTarget(rtg, endCountStamp, ref errmsg, chartRange, false, _rdr.resEngMils, _rdr, targetDemuxValue);
            }

            //roll the histogram forward
            if (doScrollChart)
                chartRange.ScrollChart(targetDemuxValue);

            TARGETHISTORY thispacketstarggetcache, nextpacketstargetcache;
            // The next target is fetched before the current one is handled, so deleting it does
            // not break the walk.
            thispacketstarggetcache = cache.GetNextTarget(null);
            while (thispacketstarggetcache != null)
            {
                nextpacketstargetcache = cache.GetNextTarget(thispacketstarggetcache);
                if (!thispacketstarggetcache.updated) /*Targets not updated this cycle are done and get removed*/
                {
                    // Valid targets are confirmed on the chart before they move to the completed
                    // collection.
                    if (thispacketstarggetcache.validtgt)
                    {
                        if (!cache.MarkTargetConfirmed(thispacketstarggetcache, chartRange, null, null, _rdr.resEngMils, _rdr, _rdr is radar_speedlane))
                            Console.WriteLine("unable to MarkRargetConfirmed (chartTargetsRange)");
                    }

                    // Every retired target, valid or not, is copied to the completed collection,
                    // where summary matching can find it by id and age.
                    completeTgts.AddTarget(thispacketstarggetcache, null, null, null, _rdr.resEngMils, _rdr.mph16, _rdr);

                    if (TgtEndEvent != null)
                    {
                        USERTARGET tgtData = new USERTARGET();
                        // The final history entry supplies range, speed and magnitude; speed is
                        // converted with mph16 here.
                        tgtData.rangeFt = _rdr.ConvertUnits.RangeToFeet(thispacketstarggetcache.history[thispacketstarggetcache.history.Count - 1].range, _rdr.resEngMils);
                        tgtData.speedMph = _rdr.ConvertUnits.SpeedToMph(thispacketstarggetcache.history[thispacketstarggetcache.history.Count - 1].speed, _rdr.mph16);
                        tgtData.magBits = thispacketstarggetcache.history[thispacketstarggetcache.history.Count - 1].mag;
                        tgtData.isNew = false;
                        tgtData.isValid = thispacketstarggetcache.validtgt;
                        tgtData.id = thispacketstarggetcache.uid;

                        TgtEndEvent(tgtData);
                    }

                    // A failed delete is reported through errmsg and does not stop the walk.
                    if (!cache.DelTarget(thispacketstarggetcache))
                    {
                        errmsg += "Unable to delete target #" + thispacketstarggetcache.id;
                    }

                    //every second
                    if (completeTgts.rdrNum == 0 && (endCountStamp % _rdr.PacketSecsToCnt(1f)) == 0)
                    {
                        completeTgts.UpdateLaneStatsOnChart(30, chartRange, false, _rdr, _rdr.unitsstr);
                    }

                    //create delay between complete target and the speed computation (if using a speed album or optimeter)
                    if (updateSpeedNeeded == false)
                    {
                        // Only the first retirement sets the deadline; later ones before it fires
                        // do not move it. With end stamp 2000 and 80 packets per half second,
                        // matching runs at 2080 or later.
                        updateSpeedNeeded = true;
                        // update the speed .5 seconds later
                        updateSpeedCycle = endCountStamp + (UInt32)_rdr.PacketSecsToCnt(.5f);
                    }
                }
                thispacketstarggetcache = nextpacketstargetcache;
            }

            // A summary arrived since the last call, so matching runs now without waiting for the
            // deadline.
            if (updateSpeedNextcycle)
            {
                //COME HERE AFTER THE FIRST TARGET SUMMARY IS PROCESSED
                UpdateDelayEstSpeeds(endCountStamp, targetDemuxValue);
                updateSpeedNextcycle = false;
            }

            // Once the deadline passes, matching runs and both flags are cleared, so a new
            // retirement can start a new deadline.
            if (updateSpeedNeeded == true && (endCountStamp >= updateSpeedCycle))
            {
                UpdateDelayEstSpeeds(endCountStamp, targetDemuxValue);
                updateSpeedNeeded = false;
                updateSpeedNextcycle = false;
            }

            // Every 10 seconds of packets, lane stats are refreshed on the main radar's completed
            // collection whether or not a target retired.
            if (completeTgts.rdrNum == 0 && (endCountStamp % _rdr.PacketSecsToCnt(10f) == 0))
                completeTgts.UpdateLaneStatsOnChart(30, chartRange, _rdr is radar_speedlane, _rdr, _rdr.unitsstr);

            return targetAddedCount;
        }

        /// <summary>
        /// Each queued summary is matched to completed targets by id and age within cycleInterval*2
        /// packets. Bike track uses only radar 0's target; other radars need both targets found and
        /// overlapping in time. Matched entries are removed, and completed targets older than the
        /// chart width are pruned.
        /// </summary>
        private void UpdateDelayEstSpeeds(UInt32 streamPcktCnt, int cycleInterval)
        {
            List<SerialPortForm.TargetSummaryData> matches = new List<SerialPortForm.TargetSummaryData>();

            Targets TheLiveCompleteTgts0, TheLiveCompleteTgts1;

            //We need to compare targets on either radar with each other to get the direction that targets are traveling. Since this program only displays 
            //two targets this works. However if a user wants us to display targets like lane 1 and lane 2 than this function will need to be updated and not
            //just look for lane 1
            if (_isPlayback)
            {
                TheLiveCompleteTgts0 = completeTargetsInfile[0];
                TheLiveCompleteTgts1 = completeTargetsInfile[1];
            }
            else
            {
                TheLiveCompleteTgts0 = liveCompleteTgts[0];
                TheLiveCompleteTgts1 = liveCompleteTgts[1];
            }

            // Matching needs both completed collections; without them the queue is left untouched.
            if (TheLiveCompleteTgts0 == null || TheLiveCompleteTgts1 == null) //cant calc reference speed or length if targets are gone
                return;

            lock (TargetSummaryList)
            {
                try
                {
                    foreach (SerialPortForm.TargetSummaryData match in TargetSummaryList)
                    {
                        if (_rdr is radar_bike_track)
                        {
                            TARGETHISTORY tgt0;
                            // The age tolerance is cycleInterval times 2, so a DM of 4 allows a
                            // difference of 8.
                            tgt0 = TheLiveCompleteTgts0.GetTargetByIdAndAge(match.id0, match.age0, cycleInterval*targetsOnScreenContstant);
                            if (tgt0 != null)
                            {
                                applyMatch(tgt0, TheLiveCompleteTgts0, match);
                                matches.Add(match);
                            }
                        }
                        else
                        {
                            TARGETHISTORY tgt0, tgt1;
                            tgt0 = TheLiveCompleteTgts0.GetTargetByIdAndAge(match.id0, match.age0, cycleInterval * targetsOnScreenContstant);
                            if (tgt0 != null)
                            {
                                tgt1 = TheLiveCompleteTgts1.GetTargetByIdAndAge(match.id1, match.age1, cycleInterval * targetsOnScreenContstant);
                                if (tgt1 != null)
                                {
                                    //Handle the sitz sensors lane switching targets becuase of the slighlty different angle.
                                    if ((tgt0.startts >= tgt1.startts && tgt0.startts <= tgt1.endts) || (tgt1.startts >= tgt0.startts && tgt1.startts <= tgt0.endts))
                                    {
                                        applyMatch(tgt0, tgt1, TheLiveCompleteTgts0, TheLiveCompleteTgts1, match);
                                        matches.Add(match);
                                    }
                                    else
                                        Console.WriteLine("Failed Overlap TEST!!");
                                }
                            }
                        }
                    }
                }
                catch
                {
                    // Matching stops on any exception, but the finally block still removes matches
                    // made so far and prunes old targets.
                    return;
                }
                finally
                {
                    // Matched summaries are removed; unmatched ones stay for a later call.
                    foreach (SerialPortForm.TargetSummaryData match in matches)
                    {
                        TargetSummaryList.Remove(match);
                    }

                    if (TargetSummaryList.Count > 0)
                    {
                        Console.WriteLine("Target Summary List still have {0} unmatched entries.", TargetSummaryList.Count);
                    }

                    // Completed targets whose stamp is older than the chart's time width,
                    // converted to packets, are deleted.
                    TheLiveCompleteTgts0.DelOldTargets((int)streamPcktCnt - _rdr.PacketSecsToCnt(chartRange.XaxisTimeWidthSecs));
                    TheLiveCompleteTgts1.DelOldTargets((int)streamPcktCnt - _rdr.PacketSecsToCnt(chartRange.XaxisTimeWidthSecs));
                }
            }
        }

        private int[] totalAddTimeHist = new int[1000];
        /// <summary>
        /// Valid target totals per radar, increased by countTarget when a match first validates a
        /// target.
        /// </summary>
        private int[] totalValidTgts = new int[targetsOnScreenContstant] { 0, 0 };

        /// <summary>
        /// Returns a count of how many valid targets there are for a radar number.  RadarNumber 0 for Master Radar and 1 for Slave Radar
        /// </summary>
        /// <param name="rdrNum">Radar Number 0 for Master Radar and 1 for Slave Radar</param>
        /// <returns>The number of valid targets counted for the radar</returns>
        public int getTargetCount(int rdrNum) { return totalValidTgts[rdrNum]; }
        /// <summary>
        /// Count a target for a radar number.  RadarNumber 0 for Master Radar and 1 for Slave Radar.  Use this to count the number of valid targets.
        /// </summary>
        /// <param name="rdrNum">RadarNumber 0 for Master Radar and 1 for Slave Radar</param>
        public void countTarget(int rdrNum) { totalValidTgts[rdrNum] += 1; }

        /// <summary>
        /// Taken under the summary list lock so the direction does not change in the middle of a
        /// matching pass. The method returns early only when both main collections are null.
        /// </summary>
        public void SetIsIncomingLeftToRightForLiveTargets(bool isIncomingLeftToRight)
        {
            lock (TargetSummaryList)
            {
                if (!(livetargetcache[0] != null || liveCompleteTgts[0] != null)) return;

                if (isIncomingLeftToRight)
                {
                    livetargetcache[0].isIncomingLeftToRight = true;
                    liveCompleteTgts[0].isIncomingLeftToRight = true;
                }
                else
                {
                    livetargetcache[0].isIncomingLeftToRight = false;
                    liveCompleteTgts[0].isIncomingLeftToRight = false;
                }
            }
        }

        /// <summary>
        /// Stamps a single radar's completed target with the summary's values, validates and counts
        /// it once, then labels it with the rounded absolute speed.
        /// </summary>
        void applyMatch(TARGETHISTORY tgt1, Targets rdr1Completed, SerialPortForm.TargetSummaryData matchData)
        {
            // The value is scaled by 100 and read as a signed 16-bit number, so a scaled value of
            // 65,000 becomes -536 and a speed of -5.36, while values up to 32,767 are kept.
            // Dividing by 100 keeps two decimals.
            var speed = (float)(((short)(ushort)(matchData.speed * 100.0)) / 100.0);
            tgt1.speed = speed;
            tgt1.length = matchData.length;
            // Summary lane numbers start at 1, so summary lane 1 becomes lane index 0.
            tgt1.laneno = matchData.laneNo - 1;
            tgt1.direction = matchData.direction;
            tgt1.maxmag = matchData.magMax0;

            speed = (speed < 0) ? (speed * -1) : (speed);
            // Only a target not yet valid is counted and confirmed, so a repeated match does not
            // count it twice.
            if (!tgt1.validtgt)
            {
                tgt1.validtgt = true;
                countTarget(rdr1Completed.rdrNum);

                if (!rdr1Completed.MarkTargetConfirmed(tgt1, chartRange, null, null, _rdr.resEngMils, _rdr, false))
                    Console.WriteLine("Unable to mark {0} confirmed", tgt1.id);
            }

            String rdrViews = "mph";
            int speedDisplay = (int)Math.Round(speed);
            // Only the unit text depends on the radar units: FPS and MPH show "mph", MPS and KPH
            // show "kph". The number itself is not converted here.
            switch (_rdr.units)
            {
                case radarunits.UN_FPS:
                    rdrViews = "mph";
                    break;
                case radarunits.UN_MPH:
                    rdrViews = "mph";
                    break;
                case radarunits.UN_MPS:
                    rdrViews = "kph";
                    break;
                case radarunits.UN_KPH:
                    rdrViews = "kph";
                    break;
            }
            
            chartRange.SetPlotLabelString(tgt1.plotid, speedDisplay + rdrViews);
            if (TgtLogEvent != null)
            {
                TgtLogEvent(tgt1, null);
            }

            // Playback replaces the label with "speed, reference speed" for comparison.
            if (_isPlayback)
            {
                int referenceMPH = (int)Math.Round(tgt1.referenceSpeedMPH);
                chartRange.SetPlotLabelString(tgt1.plotid, $"{speedDisplay}, {referenceMPH}");
            }

            if (tgt1.referenceSpeedMPH != 0)
                Console.WriteLine("T{0}: reference speed: {1}", tgt1.id, tgt1.referenceSpeedMPH);
            if (tgt1.referenceVehicleLenFt != 0)
                Console.WriteLine("T{0}:  reference length: {1}", tgt1.id, tgt1.referenceVehicleLenFt);
        }

        /// <summary>
        /// Pairs the two radars' completed targets by each other's uid and gives both the summary's
        /// speed, length, lane and direction. Each is validated and counted once, and only tgt1's
        /// plot carries the label.
        /// </summary>
        void applyMatch(TARGETHISTORY tgt1, TARGETHISTORY tgt2, Targets rdr1Completed, Targets rdr2Completed, SerialPortForm.TargetSummaryData matchData)
        {
            rdr1Completed.SetTargetPair(tgt1, tgt2.uid);
            rdr2Completed.SetTargetPair(tgt2, tgt1.uid);

            tgt1.speed = tgt2.speed = matchData.speed;
            tgt1.length = tgt2.length = matchData.length;
            tgt1.laneno = tgt2.laneno = matchData.laneNo-1;
            tgt1.direction = tgt2.direction = matchData.direction;

            if (!tgt1.validtgt)
            {
                tgt1.validtgt = true;
                countTarget(rdr1Completed.rdrNum);
                if (!rdr1Completed.MarkTargetConfirmed(tgt1, chartRange, null, null, _rdr.resEngMils, _rdr, _rdr is radar_speedlane))
                    Console.WriteLine("Unable to mark {0} confirmed", tgt1.id);
            }

            if (!tgt2.validtgt)
            {
                tgt2.validtgt = true;
                countTarget(rdr2Completed.rdrNum);
                if (!rdr2Completed.MarkTargetConfirmed(tgt2, chartRange, null, null, _rdr.resEngMils, _rdr, _rdr is radar_speedlane))
                    Console.WriteLine("Unable to mark {0} confirmed", tgt2.id);
            }

            String rdrViews = "mph";
            String lengthView = "ft";
            int speedDisplay = (int) Math.Round(matchData.speed);
            String lengthDisplay = String.Empty;
            // Feet lengths are rounded to whole numbers; metre lengths keep one decimal, so 4.56
            // shows as "4.6m".
            switch(_rdr.units)
            {
                case radarunits.UN_FPS:
                    rdrViews = "mph";
                    lengthView = "ft";
                    lengthDisplay = Math.Round(matchData.length).ToString();
                    break;
                case radarunits.UN_MPH:
                    rdrViews = "mph";
                    lengthView = "ft";
                    lengthDisplay = Math.Round(matchData.length).ToString();
                    break;
                case radarunits.UN_MPS:
                    rdrViews = "kph";
                    lengthView = "m";
                    lengthDisplay = matchData.length.ToString("0.0");
                    break;
                case radarunits.UN_KPH:
                    rdrViews = "kph";
                    lengthView = "m";
                    lengthDisplay = matchData.length.ToString("0.0");
                    break;
            }


            chartRange.SetPlotLabelString(tgt1.plotid, speedDisplay + rdrViews + ", " + lengthDisplay + lengthView);
            if (TgtLogEvent != null)
            {
                TgtLogEvent(tgt1, tgt2);
            }

            // Non-zero reference values from the second radar's target win over tgt1's own values.
            if (tgt2.referenceSpeedMPH != 0) tgt1.referenceSpeedMPH = tgt2.referenceSpeedMPH;
            if (tgt2.referenceVehicleLenFt != 0) tgt1.referenceVehicleLenFt = tgt2.referenceVehicleLenFt;

            if (_isPlayback)
            {
                int referenceMPH = (int)Math.Round(tgt1.referenceSpeedMPH);
                int referenceLen = (int)Math.Round(tgt1.referenceVehicleLenFt);
                chartRange.SetPlotLabelString(tgt1.plotid, $"{speedDisplay}, {referenceMPH}, {lengthDisplay}, {referenceLen}");
            }

            if (tgt1.referenceSpeedMPH != 0)
                Console.WriteLine("T{0}:T{1} reference speed: {2}", tgt1.id, tgt2.id, tgt1.referenceSpeedMPH);
            if (tgt1.referenceVehicleLenFt != 0)
                Console.WriteLine("T{0}:T{1} reference length: {2}", tgt1.id, tgt2.id, tgt1.referenceVehicleLenFt);
        }

        private void cbShowRss_CheckedChanged(object sender, EventArgs e)
        {
            // Turns the RSS bars on the chart on or off.
            chartRange.showRSSbars = cbShowRss.Checked;
        }

        private void buttonClearHisto_Click(object sender, EventArgs e)
        {
            // Clears the histogram only; plotted targets stay.
            chartRange.ClearHistogram();
        }

        private void checkBoxShowHistogram_CheckedChanged(object sender, EventArgs e)
        {
            // The histogram checkbox controls the snow field; it starts checked, which matches
            // ShowSnowField being set true in Init.
            chartRange.ShowSnowField = checkBoxShowHistogram.Checked;
        }

        private void checkBoxShowLaneStats_CheckStateChanged(object sender, EventArgs e)
        {
            // Turns the lane statistics overlay on the chart on or off.
            chartRange.showLaneStats = checkBoxShowLaneStats.Checked;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here; the streaming timer and queue are
            // released through Stop and Init.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a split container with the chart in the left panel and the checkboxes, button and
        /// packet rate labels in the right panel. Sizes and positions come from the resource file.
        /// Several chart values set here, such as xaxisTick_sec and magForOneRSSbar, are replaced
        /// by Init.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RangePlotControl));
            this.chartRange = new ChartRecorder.ChartRec();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.checkBoxShowLaneStats = new System.Windows.Forms.CheckBox();
            this.checkBoxShowHistogram = new System.Windows.Forms.CheckBox();
            this.buttonClearHisto = new System.Windows.Forms.Button();
            this.cbShowRss = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.labelPktRateMs = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chartRange
            // 
            resources.ApplyResources(this.chartRange, "chartRange");
            this.chartRange.magForOneRSSbar = 32;
            ((System.Windows.Forms.Control)this.chartRange).Name = "chartRange";
            this.chartRange.originAtCenter = false;
            this.chartRange.showMultiPointTargets = true;
            this.chartRange.TimeStampLabel = "0.0";
            this.chartRange.visibilityThreshold = 0;
            this.chartRange.xaxisTick_sec = 0.00625F;
            this.chartRange.XaxisTimeWidthSecs = 2.1875F;
            this.chartRange.xtoolTipAsFloat = false;
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.chartRange);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.checkBoxShowLaneStats);
            this.splitContainer1.Panel2.Controls.Add(this.checkBoxShowHistogram);
            this.splitContainer1.Panel2.Controls.Add(this.buttonClearHisto);
            this.splitContainer1.Panel2.Controls.Add(this.cbShowRss);
            this.splitContainer1.Panel2.Controls.Add(this.flowLayoutPanel1);
            // 
            // checkBoxShowLaneStats
            // 
            resources.ApplyResources(this.checkBoxShowLaneStats, "checkBoxShowLaneStats");
            this.checkBoxShowLaneStats.Name = "checkBoxShowLaneStats";
            this.checkBoxShowLaneStats.UseVisualStyleBackColor = true;
            this.checkBoxShowLaneStats.CheckStateChanged += new System.EventHandler(this.checkBoxShowLaneStats_CheckStateChanged);
            // 
            // checkBoxShowHistogram
            // 
            resources.ApplyResources(this.checkBoxShowHistogram, "checkBoxShowHistogram");
            this.checkBoxShowHistogram.Checked = true;
            this.checkBoxShowHistogram.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowHistogram.Name = "checkBoxShowHistogram";
            this.checkBoxShowHistogram.UseVisualStyleBackColor = true;
            this.checkBoxShowHistogram.CheckedChanged += new System.EventHandler(this.checkBoxShowHistogram_CheckedChanged);
            // 
            // buttonClearHisto
            // 
            resources.ApplyResources(this.buttonClearHisto, "buttonClearHisto");
            this.buttonClearHisto.Name = "buttonClearHisto";
            this.buttonClearHisto.UseVisualStyleBackColor = true;
            this.buttonClearHisto.Click += new System.EventHandler(this.buttonClearHisto_Click);
            // 
            // cbShowRss
            // 
            resources.ApplyResources(this.cbShowRss, "cbShowRss");
            this.cbShowRss.Name = "cbShowRss";
            this.cbShowRss.UseVisualStyleBackColor = true;
            this.cbShowRss.CheckedChanged += new System.EventHandler(this.cbShowRss_CheckedChanged);
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Controls.Add(this.labelPktRateMs);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // labelPktRateMs
            // 
            resources.ApplyResources(this.labelPktRateMs, "labelPktRateMs");
            this.labelPktRateMs.Name = "labelPktRateMs";
            // 
            // RangePlotControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "RangePlotControl";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
