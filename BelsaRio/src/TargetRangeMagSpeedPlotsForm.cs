/*
 * Shows two radar target histories side by side on three chart recorders, for range, magnitude and
 * speed over time. The constructor builds the charts through InitializeComponent and then creates
 * one Targets plotter per slot, pink and red for the first target and light green and green for
 * the second. PlotTarget sets each chart's axes and labels from the radar and both histories,
 * hands each history to its plotter, marks confirmed targets and redraws the three charts last.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BelsaRio.Models.Comm;
using BelsaRio;

namespace BelsaRio
{
    public partial class TargetRangeMagSpeedPlotsForm : Form
    {
        public TargetRangeMagSpeedPlotsForm()
        {
            InitializeComponent();

            targetToPlot0 = new StatsAnalyzer.Targets(Color.Pink, Color.Red, 0);
            targetToPlot1 = new StatsAnalyzer.Targets(Color.LightGreen, Color.Green, 1);
        }

          
        /// <summary>
        /// Plotter for the first target passed to PlotTarget; it is created once and reused on
        /// every call, so each slot keeps its colors.
        /// </summary>
        private StatsAnalyzer.Targets targetToPlot0;
        private StatsAnalyzer.Targets targetToPlot1;

 
        /// <summary>
        /// Plot the Target provided and apply the current plot settings.
        /// /// </summary>
        public void PlotTarget(StatsAnalyzer.TARGETHISTORY tgt0, StatsAnalyzer.TARGETHISTORY tgt1, radar_generic theRadar, int rngRes, int mph16)
        {
            int plotStart = Int32.MaxValue;
            int plotEnd = 0;

            // Each history needs at least one entry (age of 1 or more), since the newest sample is
            // read at index age - 1; plotEnd becomes the later of the two newest timestamps, in
            // packet counts.
            plotEnd = (int)(tgt0.history[tgt0.age - 1].timestamp > tgt1.history[tgt1.age - 1].timestamp ?
                            tgt0.history[tgt0.age - 1].timestamp :
                            tgt1.history[tgt1.age - 1].timestamp);


 
            // plotStart is the earlier of the two oldest timestamps, so the magnitude and speed
            // charts cover both histories in full.
            plotStart = (int)(tgt0.history[0].timestamp < tgt1.history[0].timestamp ?
                                tgt0.history[0].timestamp :
                                tgt1.history[0].timestamp);


            /*
             * 
             * 
             * Calculate the plot times in the chart recorders
             * 
             * 
             */ 
             
               
            float timeWidth = chartRecRange.XaxisTimeWidthSecs;
            // Keeps a near-zero width from collapsing the range chart's x limits onto a single
            // point.
            if (timeWidth < 0.001)
            {
                timeWidth = (float)1.5; // default to 1.5 seconds of history if the caller asked for zero history!
            }

            chartRecRange.xaxisTick_sec = theRadar.PacketCntToSec(1);
            chartRecRange.magForOneRSSbar = theRadar.magForOneRSSBar;

            // Unlike the other two charts, the range chart shows only the last timeWidth seconds,
            // converted to packet counts, ending at plotEnd.
            chartRecRange.SetXaxisLimits(plotEnd - theRadar.PacketSecsToCnt(timeWidth), plotEnd);
            chartRecRange.SetYaxisLimits((float)(0), (theRadar as radar_pd300).maxDisplayRange);

            chartRecRange.SetChartTitle("Range");
            chartRecRange.SetYLabel("Range (ft)");
            chartRecRange.DrawMarker = true;

            // The label is the first timestamp in seconds, followed by the target's age in seconds
            // in parentheses.
            chartRecRange.TimeStampLabel = theRadar.PacketCntToSec(tgt0.history[0].timestamp).ToString()+"("+
                                            theRadar.PacketCntToSec((uint)tgt0.age).ToString()+")";

            chartRecMag.SetXaxisLimits(plotStart, plotEnd);
            chartRecMag.SetYaxisLimits((float)(0), (float)(1000));

            chartRecMag.SetChartTitle("Magnitude");
            chartRecMag.SetYLabel("Mag (cnts)");
            chartRecMag.DrawMarker = true;

            chartRecSpeed.SetXaxisLimits(plotStart, plotEnd);
            chartRecSpeed.SetYaxisLimits((float)(-25), (float)(25));

            chartRecSpeed.SetChartTitle("Speed");
            chartRecSpeed.SetYLabel("Speed (mph)");
            chartRecSpeed.DrawMarker = true;

            // Both targets are drawn as approaching; this overwrites the direction stored in the
            // caller's history objects.
            tgt0.direction = (int)StatsAnalyzer.Direction.TOWARD;
            tgt1.direction = (int)StatsAnalyzer.Direction.TOWARD;


            // NOTE: plot first target
            targetToPlot0.AddTarget(tgt0, chartRecRange, chartRecMag, chartRecSpeed, rngRes, mph16, theRadar);
  
            if (tgt0.confirmed)
            {
                // The last argument tells the plotter whether the radar is a radar_speedlane.
                targetToPlot0.MarkTargetConfirmed(tgt0, chartRecRange, chartRecMag, chartRecSpeed, rngRes, theRadar, theRadar is radar_speedlane);
            }
            
            // NOTE: plot second target
            targetToPlot1.AddTarget(tgt1, chartRecRange, chartRecMag, chartRecSpeed, rngRes, mph16, theRadar);
           
            if (tgt1.confirmed)
            {
                targetToPlot1.MarkTargetConfirmed(tgt1, chartRecRange, chartRecMag, chartRecSpeed, rngRes, theRadar, theRadar is radar_speedlane);
            }

            // NOTE: refresh charts
            chartRecRange.RefreshChart();
            chartRecMag.RefreshChart();
            chartRecSpeed.RefreshChart();
        }

    }
}
