/*
 * Replays a recorded peaks file in step with the radar's target packets. Other code queues batches
 * of packed targets with QTargetsForPlot. A 100 ms System.Timers.Timer, raised on a thread-pool
 * thread, empties the queue and hands each batch to ProcessTargets. For every target id,
 * ProcessTargets draws three chart series and ends the series of ids missing from the batch. It
 * then reads the next peak records from the file and draws each peak as a one-point series,
 * coloured by peak type, ramp and magnitude. Window position and size are saved on closing and
 * restored on load for windows titled "Radar 0" or "Radar 1".
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Timers;

using System.Windows.Forms;

using BelsaRio.Core;
using BelsaRio.Models;

using ChartRecorder;
using BelsaRio.Models.Comm;

namespace BelsaRio.StatsAnalyzer
{
    public partial class PlotPeaks : Form
    {
        /// <summary>
        /// One queued batch. It holds numtargets packed REMOTETARGET structs, the packet count used
        /// as the chart's x value, and whether peaks read for this batch are drawn.
        /// </summary>
        public class targetData
        {
            public byte[] packedTargetArray;
            public int numtargets;
            public uint streamPcktCnt;
            public bool doPlotThis;
        }

        /// <summary>
        /// Chart state for one target id. plotid follows the reported range, ramp0plotid follows
        /// range plus speed, and ramp1plotid follows range minus speed. updated marks whether the
        /// id appeared in the batch being processed.
        /// </summary>
        public class PLOTTERTARGET
        {
            public Object plotid; // target plot object
            public Object ramp0plotid; // target plot object
            public Object ramp1plotid; // target plot object
            public bool updated;
            public REMOTETARGET rtg;

        }
        List<PLOTTERTARGET> targetList;
        /// <summary>
        /// Linear search by id. Returns null when no series exists for tid yet.
        /// </summary>
        PLOTTERTARGET getPltTargetByTid(int tid)
        {
            foreach (PLOTTERTARGET plt in targetList)
            {
                if (plt.rtg.id == tid) { return plt; }
            }
            return null;
        }

        /// <summary>
        /// Record type bytes in the peaks file. They are also passed to chartRec.AddTarget to tag
        /// each peak series.
        /// </summary>
        const int REAL_PEAKS = 1;
        const int FILTERED_PEAKS = 2;

        FileStream peaksFS = null;
        BufferedStream bufferStream;
        /// <summary>
        /// Marshalled size of REMOTETARGET, used as the step between structs in a packed target
        /// array.
        /// </summary>
        int sizeoftgt;

        BelsaRio.Models.Comm.radar_pd300 _theRadar;
        Queue<targetData> targetDataQueue = new Queue<targetData>();
        System.Timers.Timer dequeuTimer = new System.Timers.Timer();

        /// <summary>
        /// Scratch palette of three shades, refilled for each peak by SetChartRecPenColorForPlotid.
        /// </summary>
        Color[] color = new Color[3];

        public PlotPeaks(String filename, int radarNo, BelsaRio.Models.Comm.radar_pd300 theRadar)
        {
            InitializeComponent();

            REMOTETARGET rgttemp = new REMOTETARGET();
           
            _theRadar = theRadar;
            sizeoftgt = Marshal.SizeOf(rgttemp);
            chartRec.ClearAll();
            chartRec.SetYaxisLimits(0, theRadar.maxDisplayRange);
            // The x axis spans five seconds' worth of packets ending at 0. For example, if one
            // packet takes 0.01 s, the axis runs from -500 to 0.
            chartRec.SetXaxisLimits(0 - (int)(5.0f / theRadar.PacketCntToSec(1)), 0);
            chartRec.DrawMarker = true;
            // Sets the same threshold on the spinner, the track bar and the chart. The value 50
            // set below replaces it through numUpDnDispThresh_ValueChanged.
            chartRec.visibilityThreshold = trackBarDispThresh.Value = (int)(numUpDnDispThresh.Value = 10);
            chartRec.targetRefreshRateMs = 150;
            chartRec.autoDeleteOldSeries = true;
            
            targetList = new List<PLOTTERTARGET>();
            // The peaks file is opened read-only here. An error opening it leaves the constructor
            // with an exception.
            peaksFS = new FileStream(filename, FileMode.Open, FileAccess.Read);
            bufferStream = new BufferedStream(peaksFS, 4096000);


            this.FormClosing += new FormClosingEventHandler(PlotPeaks_FormClosing);
            this.Text = "Radar " + radarNo.ToString();

 
            // Setting Checked fires checkBoxShowTracking_CheckedChanged, which turns on
            // multi-point targets in the chart.
            this.checkBoxShowTracking.Checked = true;
            this.numUpDnDispThresh.Value = 50;
            dequeuTimer.Interval = 100;
            dequeuTimer.Elapsed += new ElapsedEventHandler(DequeuTimer_Elapsed);
            // The timer starts draining the queue as soon as the window is built.
            dequeuTimer.Enabled = true;
            dequeuTimer.Start();
        }
        /// <summary>
        /// To load the configuration
        /// </summary>
        private void LoadFormConfiguration()
        {
            String configStr = null;
            // Only the titles set for radar numbers 0 and 1 have a saved setting. Any other radar
            // number keeps the designer's location and size.
            if (this.Text.Equals("Radar 0"))
            {
                configStr = StatsAnalyzerConfig.PlotPeakForm_Radar0;
            }
            else if (this.Text.Equals("Radar 1"))
            {
                configStr = StatsAnalyzerConfig.PlotPeakForm_Radar1;
            }

            if (!String.IsNullOrEmpty(configStr))
            {
                this.Location = PeakPlot_RTGDebug_RegistryKeyHelper.GetLocationFromRegistryString(configStr, this.Location);
                this.Size = PeakPlot_RTGDebug_RegistryKeyHelper.GetSizeFromRegistryString(configStr, this.Size);
            }
        }


        public void QTargetsForPlot(targetData tgtdata)
        {
            // Producers and the timer thread both use the queue, so every access holds its lock.
            lock (targetDataQueue)
            {
                targetDataQueue.Enqueue(tgtdata);
            }
        }
        public void InitLanes(int laneno, double start, double end, double increment)
        {
            this.chartRec.InitLanes(laneno, start, end, increment, double.MaxValue);
        }
        void DequeuTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            targetData tgtdata;

            // The whole queue is drained while the lock is held, so QTargetsForPlot waits until
            // all pending batches are drawn.
            lock (targetDataQueue)
            {
                while (targetDataQueue.Count > 0)
                {
                    tgtdata = targetDataQueue.Dequeue();
                    ProcessTargets(tgtdata.packedTargetArray, tgtdata.numtargets, tgtdata.streamPcktCnt, tgtdata.doPlotThis);
                }
            }
        }

        void PlotPeaks_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer is stopped before the streams are closed.
            dequeuTimer.Stop();
            dequeuTimer.Dispose();
            if (this.peaksFS != null)
            {
                this.peaksFS.Close();
                this.peaksFS = null;
                this.bufferStream.Close();
            }


            if (this.Text.Equals("Radar 0"))
            {
                StatsAnalyzerConfig.PlotPeakForm_Radar0 = PeakPlot_RTGDebug_RegistryKeyHelper.GenRegistryKeyStringForLocationSize(this.Location, this.Size);
            }
            else if (this.Text.Equals("Radar 1"))
            {
                StatsAnalyzerConfig.PlotPeakForm_Radar1 = PeakPlot_RTGDebug_RegistryKeyHelper.GenRegistryKeyStringForLocationSize(this.Location, this.Size);
            }
        }



        /// <summary>
        /// Reads records in sequence from the current file position. Each record is a type byte and
        /// a length byte that counts the two header bytes, followed by 4-byte peaks. Reading stops
        /// at end of file, on a length below 2, or once both a real and a filtered record were seen
        /// in this call. Each packet therefore uses up the next pair of records, and they are
        /// skipped rather than drawn when doPlotThis is false.
        /// </summary>
        private void readPeaks(int Cycle, bool doPlotThis)
        {
            byte[] fileData;
            int recordlen;
            int recHdrType;

            byte peakTypePresent = 0;

            if (peaksFS == null) return;



            // 256 bytes are enough because the record length is a single byte, at most 255.
            fileData = new byte[256];

            while (true)
            {
                if (bufferStream.Read(fileData, 0, 2) < 2)
                    break;


                recHdrType = fileData[0];
                recordlen = fileData[1];
                if (recordlen < 2)
                    break;
                bufferStream.Read(fileData, 2, recordlen - 2);



                // Records of other types are read past and ignored.
                if (!(recHdrType == REAL_PEAKS || recHdrType == FILTERED_PEAKS))
                    continue;



                if (recHdrType == REAL_PEAKS)
                    peakTypePresent |= 1;
                else
                    peakTypePresent |= 2;

                // For example, a record length of 18 leaves 16 body bytes, which is 4 peaks.
                int peakCnt = (recordlen - 2) / 4;

                if (doPlotThis)
                {
                    PlotPointsAndAddDataToTarget(fileData, Cycle, peakCnt, recHdrType);
                }


                if ((bufferStream.Length == bufferStream.Position) || (peakTypePresent == 3))
                {
                    break;
                }
            }
        }
        private void PlotPointsAndAddDataToTarget(byte[] fileData, int Cycle, int peakCnt, int recHdrType)
        {

            short rng; short mag; bool ramp = false;
            Object plotid = null;

            // Odd packet counts are treated as the second ramp and get the second colour set.
            if (((Cycle) & 0x1) == 1)
            {
                ramp = true;
            }
            else
            {
                ramp = false;
            }

            // Peak i has a 16-bit range at byte 2+4i and a 16-bit magnitude at byte 4+4i. Each
            // peak becomes its own one-point series, added at x = Cycle and ended at once.
            for (int i = 0; i < peakCnt; i++)
            {
                rng = BitConverter.ToInt16(fileData, (2 + (i * 4)));
                mag = BitConverter.ToInt16(fileData, (2 + (i * 4) + 2));

                plotid = chartRec.AddTarget(0, true, recHdrType);
                SetChartRecPenColorForPlotid(plotid, mag, recHdrType, ramp);
                // Only the low 12 bits of the magnitude go to the chart, while
                // SetChartRecPenColorForPlotid above received the full short.
                chartRec.AddDataToTarget(plotid, Cycle, _theRadar.RangeToDistance(rng, _theRadar.resEngMils), mag & 4095, mag & 4095, 0, false);
                chartRec.EndTarget(plotid);
            }
        }

        /// <summary>
        /// Picks one of four three-shade palettes from peak type and ramp. With shading on, a
        /// magnitude below 20 gets the lightest shade, 20 to 57 the middle shade, and 58 or more
        /// the darkest. For example, 40 gives color[1]. With shading off, every peak gets the
        /// lightest shade.
        /// </summary>
        void SetChartRecPenColorForPlotid(object plotid, int mag, int recHdrType, bool ramp)
        {
            if (recHdrType == FILTERED_PEAKS && ramp)
            {
                color[0] = Color.Plum;
                color[1] = Color.Violet;
                color[2] = Color.DarkViolet;
            }
            else if (recHdrType == FILTERED_PEAKS && !ramp)
            {
                color[0] = Color.DodgerBlue;
                color[1] = Color.Blue;
                color[2] = Color.DarkBlue;
            }
            else if (recHdrType == REAL_PEAKS && ramp)
            {
                color[0] = Color.YellowGreen;
                color[1] = Color.Green;
                color[2] = Color.DarkGreen;
            }
            else if (recHdrType == REAL_PEAKS && !ramp)
            {
                color[0] = Color.LightSalmon;
                color[1] = Color.Salmon;
                color[2] = Color.DarkSalmon;
            }

            if (checkBoxShowShadesColor.Checked)
            {
                if (mag < 20)
                    chartRec.SetPenColor(plotid, color[0]);
                else if (mag < 58)
                    chartRec.SetPenColor(plotid, color[1]);
                else
                    chartRec.SetPenColor(plotid, color[2]);
            }
            else
            {
                chartRec.SetPenColor(plotid, color[0]);
            }


        }


        /// <summary>
        /// Reused on each call and cleared at the start of ProcessTargets.
        /// </summary>
        List<PLOTTERTARGET> removeList = new List<PLOTTERTARGET>();
        private void ProcessTargets(byte[] packedTargetArray, int numtargets, uint streamPcktCnt, bool doPlotThis)
        {

            byte[] targetArray = new byte[sizeoftgt];
            REMOTETARGET rtg;
            PLOTTERTARGET plt;
            bool ghost;
            rtg = new REMOTETARGET();
            removeList.Clear();

            // Every id starts the batch as not updated. Ids still unmarked after the loop are
            // ended below.
            foreach (PLOTTERTARGET pt in targetList)
            {
                pt.updated = false;
            }

            for (int tgt = 0; tgt < numtargets; tgt++)
            {
                Buffer.BlockCopy(packedTargetArray, (tgt * sizeoftgt), targetArray, 0, sizeoftgt);


                rtg = (REMOTETARGET)Utility.ReadStruct(targetArray, typeof(REMOTETARGET));


                // The top bit of mag marks a ghost target, which is drawn in red instead of pale
                // violet red.
                if ((rtg.mag & 0x8000) == 0x8000)
                    ghost = true;
                else
                    ghost = false;


                plt = getPltTargetByTid(rtg.id);
                // An id seen for the first time gets three new series. The two ramp series keep
                // fixed colours, and the main series is recoloured for each packet.
                if (plt == null)
                {
                    plt = new PLOTTERTARGET();

                    plt.plotid = chartRec.AddTarget(0, true);

                    plt.ramp0plotid = chartRec.AddTarget(0, true);
                    chartRec.SetPenColor(plt.ramp0plotid, Color.DarkCyan);
                    plt.ramp1plotid = chartRec.AddTarget(0, true);
                    chartRec.SetPenColor(plt.ramp1plotid, Color.Magenta);
                    targetList.Add(plt);
                   
                }

                plt.rtg = rtg;
                plt.updated = true;

                if (!ghost)
                {
                    chartRec.SetPenColor(plt.plotid, Color.PaleVioletRed);
                }
                else
                {
                    chartRec.SetPenColor(plt.plotid, Color.Red);
                }
                


                int resEngMils = _theRadar.resEngMils;

                // The main series gets only the low 9 bits of mag, while the ramp series get the
                // low 12 bits.
                chartRec.AddDataToTarget(plt.plotid, (int)streamPcktCnt, _theRadar.RangeToDistance(rtg.range, resEngMils), rtg.mag & 0x1ff, 0);
                chartRec.AddDataToTarget(plt.ramp0plotid, (int)streamPcktCnt, _theRadar.RangeToDistance(rtg.range + rtg.speed, resEngMils), rtg.mag & 0xfff, 0);
                chartRec.AddDataToTarget(plt.ramp1plotid, (int)streamPcktCnt, _theRadar.RangeToDistance(rtg.range - rtg.speed,resEngMils), rtg.mag & 0xfff, 0);


            }
            foreach (PLOTTERTARGET pt in targetList)
            {
                if (pt.updated == false)
                    removeList.Add(pt);
            }
            // Ids absent from this batch lose their three series and their list entry. The same id
            // showing up later starts new series.
            foreach (PLOTTERTARGET pt in removeList)
            {
                targetList.Remove(pt);
                chartRec.EndTarget(pt.plotid);
                chartRec.EndTarget(pt.ramp0plotid);
                chartRec.EndTarget(pt.ramp1plotid);
            }

            // Peaks are read only after the targets, so they use the same packet count as their x
            // position.
            readPeaks((int)streamPcktCnt, doPlotThis);


            chartRec.ScrollChart();


        }

        private void trackBarDispThresh_Scroll(object sender, EventArgs e)
        {
            chartRec.visibilityThreshold = trackBarDispThresh.Value;
            // Scroll is raised only by user movement, so the ValueChanged handler writing the
            // track bar back does not start a loop.
            numUpDnDispThresh.Value = trackBarDispThresh.Value;
        }

        private void numUpDnDispThresh_ValueChanged(object sender, EventArgs e)
        {
            chartRec.visibilityThreshold = trackBarDispThresh.Value = (int)this.numUpDnDispThresh.Value;
        }

        private void checkBoxShowTracking_CheckedChanged(object sender, EventArgs e)
        {
            chartRec.showMultiPointTargets = checkBoxShowTracking.Checked;
        }

        private void checkBoxFilterPeaks_CheckedChanged(object sender, EventArgs e)
        {
            chartRec.showFilteredPeaks = checkBoxFilterPeaks.Checked;

        }

        private void checkBoxShowRealPeaks_CheckedChanged(object sender, EventArgs e)
        {
            chartRec.showRealPeaks = checkBoxShowRealPeaks.Checked;
        }

        private void PlotPeaks_Load(object sender, EventArgs e)
        {
            LoadFormConfiguration();
        }
    }
}
