/*
 * Handles clicks on radar targets and builds two-radar delay-estimation plots on the analyzer
 * form. A click on the range chart resolves the clicked target and its paired target on the other
 * radar. It then runs whichever action the click combo box names: manual stepping, target info, or
 * a video sync, speed, length or count reference. The delay-estimation path takes the two targets
 * indexed by tgshown and lays each history onto a shared timestamp axis. DelayEstCompsForm
 * estimates and plots from those arrays, and GenManualDelayEstComps can grid-search the start
 * offset and length used for the centered estimate. ShowManuallySelectedTarget seeds the split
 * timestamps that GenSingleManualDelayEstComps later reads, so targets are normally shown before
 * estimating.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO.Ports;
using System.Drawing;
using ChartRecorder;

using BelsaRio.Models.Comm;
using DevExpress.XtraEditors;
using System.Data.SQLite;
using System.Linq;
using DelayEstimationComps;
using RichTextBoxPrintCtrl;


namespace BelsaRio.StatsAnalyzer {
    public partial class SerialPortForm : Form {

        /// <summary>
        /// Resolves the clicked target before it looks at the combo box, so the lookup, the console
        /// trace and the "No target selected" box all happen even when no option is chosen. Each
        /// option then uses the same derived values: the shorter of the two max-magnitude
        /// distances, the lane, and the paired target when one exists.
        /// </summary>
        void chartTargetsRange_targetClick(int tgtCountStamp, int rdrnum)
        {
            string selectedOption = (string)comboBoxClickTarget.SelectedItem;

            Targets tgrdr = null;
            Targets tgotherrdr = null;
            TARGETHISTORY targetsel;
            TARGETHISTORY targetotherrdr;
            // XOR with 1 swaps radar 0 and radar 1, for example 1 ^ 1 = 0 and 0 ^ 1 = 1.
            int otherrdrnum = rdrnum ^ 1;

            // Live mode reads the targets completed while running; playback mode reads those
            // loaded from the recorded file. Both collections are indexed by radar number.
            if (!playbackmode)
            {
                if (rdrnum == 0)
                {
                    tgrdr = chartTargetsRange.LiveCompleteTargets[0];
                    tgotherrdr = chartTargetsRange.LiveCompleteTargets[1];
                }
                else
                 if (rdrnum == 1)
                {
                    tgrdr = chartTargetsRange.LiveCompleteTargets[1];
                    tgotherrdr = chartTargetsRange.LiveCompleteTargets[0];
                }

            }
            else
            {
                if (rdrnum == 0)
                {
                    tgrdr = chartTargetsRange.CompleteTargetsInFile[0];
                    tgotherrdr = chartTargetsRange.CompleteTargetsInFile[1];
                }
                else
                if (rdrnum == 1)
                {
                    tgrdr = chartTargetsRange.CompleteTargetsInFile[1];
                    tgotherrdr = chartTargetsRange.CompleteTargetsInFile[0];
                }
            }

            // A radar number other than 0 or 1 leaves tgrdr null, so the click is only logged.
            if (tgrdr == null)
            {
                Console.WriteLine("Invalid radar {0}", rdrnum);
                return;
            }

            targetsel = tgrdr.GetTargetByTimeStamp(tgtCountStamp);
            if (targetsel == null)
            {
                MessageBox.Show(string.Format("No target selected ({0})", tgtCountStamp));

                return;
            }

            // The printed time adds the video lag when a playback is attached, so it matches the
            // video's clock rather than the raw packet count.
            Console.WriteLine("targetClick: tgtCountStamp {0}, {1}sec selects: {2}:T{3} ", tgtCountStamp, (theRadar.PacketCntToSec((UInt32)tgtCountStamp) + (recplayback != null ? recplayback.VideoLagSecs : 0)).ToString("F3"), rdrnum, targetsel.id);

            targetotherrdr = null;
            // A pair is searched for only when the clicked target has a positive targetPairId. The
            // other radar's target is matched by its targetPairId equal to the clicked target's
            // uid, and the first match in iteration order wins.
            if (targetsel.targetPairId > 0 && tgotherrdr != null)
            {
                targetotherrdr = tgotherrdr.GetNextTarget(null);
                while (targetotherrdr != null)
                {
                    if (targetotherrdr.targetPairId == targetsel.uid)
                    {
                        Console.WriteLine("    target pair: {0}:T{1}", otherrdrnum, targetotherrdr.id);
                        break;
                    }
                    targetotherrdr = tgotherrdr.GetNextTarget(targetotherrdr);
                }
            }

            double targetminrange;
            // With no paired target, maxDistTg1 copies maxDistTg0, so targetminrange falls back to
            // the clicked target's own distance. For example, distances 42.5 and 38.0 give 38.0.
            double maxDistTg0 = targetsel.MaxMagTargetDist(GetPD300RNGRES(), theRadar);
            double maxDistTg1;
            if (targetotherrdr != null)
            {
                maxDistTg1 = targetotherrdr.MaxMagTargetDist(GetPD300RNGRES(), theRadar);
            }
            else
            {
                maxDistTg1 = maxDistTg0;
            }

            if (maxDistTg0 > maxDistTg1)
            {
                targetminrange = maxDistTg1;
            }
            else
            {
                targetminrange = maxDistTg0;
            }

            int laneno;
            // A valid target carries its own lane; otherwise the lane is looked up from the
            // minimum range.
            if (targetsel.validtgt)
            {
                laneno = targetsel.laneno;
            }
            else
            {                
                laneno = chartTargetsRange.rangeToLaneNum(targetminrange);
            }

            if (selectedOption == null)
            {
                // nothing is selected, do nothing on targetClick()
                return;
            }
            else
            {
                Console.WriteLine(selectedOption);
            }

            if (selectedOption.Equals("DelayEstComps"))
            {
                // init manual delay estcomps
                PD300TargetStepMode[] modes = new PD300TargetStepMode[2];
                // Both arrays are indexed by radar number, so each slot lines up with its radar
                // whichever radar was clicked.
                int[] countstamps = new int[2];

                modes[rdrnum] = PD300TargetStepMode.SpecificTargetByCountStamp;
                countstamps[rdrnum] = tgtCountStamp;

                if (targetotherrdr != null)
                {
                    modes[otherrdrnum] = PD300TargetStepMode.SpecificTargetByCountStamp;
                    // The paired target is stepped to by its own start count stamp, not the
                    // clicked stamp, because the two radars see the vehicle at different times.
                    countstamps[otherrdrnum] = (int)targetotherrdr.startts;

                    Console.WriteLine("Manual delayEstComps for T{0},T{1}", targetsel.id, targetotherrdr.id);
                }
                else
                {
                    // For radar 0 or 1, 1 - rdrnum equals otherrdrnum; with no pair, that radar is
                    // told not to show a target.
                    modes[1 - rdrnum] = PD300TargetStepMode.DoNotShow; // do not show this target
                }

                ManuallyStepTarget(countstamps, modes);

                // Switches to the PD300 tab so the stepped targets are visible.
                tabControl.SelectedTab = tabPagePD300;
            }
            else
            if (selectedOption.Equals("TargetInfo"))
            {
                ShowTargetInfo(targetsel, rdrnum);
            }
            else
            if (selectedOption.Equals("VideoSync"))
            {
                if (recplayback != null && recplayback.IsVideoLoaded)
                {
                    textBoxVideoLagSec.Text = "Wait..";
                    // Hands the clicked time to the playback object; the text box shows "Wait.."
                    // until a lag value is written there.
                    recplayback.TimeSelectedRdrSyncTarget = theRadar.PacketCntToSec((UInt32)tgtCountStamp);
                }
            }
            else
            if (selectedOption.Equals("VideoSpeed"))
            {
                if (recplayback != null && recplayback.IsVideoLoaded)
                {
                    recplayback.InitMPHmeasure(tgtCountStamp, targetminrange, rdrnum, targetsel.id, targetsel.startts, targetsel.endts, laneno);
                    
                    // The handler removes itself when it fires, so each measurement's result is
                    // delivered once.
                    recplayback.speedAssigned += videoif_speedAssigned;  // subscribe to the measurement event so we get the result when it's done
                }
                else
                {
                    // speed cannot be measured
                    MessageBox.Show("Load a video file first if you want to meausre the mph of a vehicle on the video."); 
                }
            }                        
            else
            if (selectedOption.Equals("DelVideoSpeed"))
            {
                // Deleting needs only a playback object, not a loaded video, unlike the measure
                // options.
                if (recplayback != null)
                {
                    recplayback.DeleteSpeedReference(tgtCountStamp, targetminrange, targetsel.id, targetsel.startts, targetsel.endts, laneno);
                }
                else
                {
                    // speed cannot be deleted because ref data is only present in a playback file.
                    MessageBox.Show("Reference data is only present in a playback file.");
                }
            }
            else
            if (selectedOption.Equals("VideoLength"))
            {
                if (recplayback != null && recplayback.IsVideoLoaded)
                {
                    // Prefers the radar speed, but a reference speed more than 5 mph away
                    // overrides it. For example, speed 30 with reference 37 uses 37, while
                    // reference 33 keeps 30; speed 0 uses the reference.
                    double mph = 0.0;
                    if (targetsel.speed > 0)
                    {
                        mph = targetsel.speed;
                    }
                    else
                    {
                        mph = targetsel.referenceSpeedMPH;
                    }

                    if (targetsel.speed > 0 && targetsel.referenceSpeedMPH > 0 && Math.Abs(targetsel.referenceSpeedMPH - targetsel.speed) > 5)
                    {
                        mph = targetsel.referenceSpeedMPH;
                    }

                    // The absolute value makes a negative speed usable. If both speeds are zero,
                    // no length measurement starts and no message is shown.
                    mph = Math.Abs(mph); // in case direction seems to be toward the radar.
                    if (mph != 0)
                    {
                        recplayback.InitVehiclLenmeasure(tgtCountStamp, targetminrange, rdrnum, targetsel.id, targetsel.startts, targetsel.endts, laneno, mph);
                        recplayback.lengthAssigned += videoif_lengthAssigned; // subscribe to the measurement event so we get the result when it's done
                    }

                }
                else
                {
                    // length cannot be measured because ref data is only present in a playback file.
                    MessageBox.Show("Load a video file first if you want to meausre the length of a vehicle on the video.");
                }
            }            
            else
            if (selectedOption.Equals("DelVideoLength"))
            {
                if (recplayback != null)
                {
                    recplayback.DeleteLengthReference(tgtCountStamp, targetminrange, targetsel.id, targetsel.startts, targetsel.endts, laneno);
                }
                else
                {
                    // length cannot be deleted because ref data is only present in a playback file.
                    MessageBox.Show("Reference data is only present in a playback file.");
                }
            }
            else
            if (selectedOption.Equals("VehicleCount"))
            {
                if (recplayback != null && recplayback.IsVideoLoaded)
                {
                    recplayback.CountVehicle(tgtCountStamp, targetminrange, rdrnum, targetsel.id, targetsel.startts, targetsel.endts, laneno);
                }
            }
            else
            if (selectedOption.Equals("DelVehicleCount"))
            {
                if (recplayback != null)
                {
                    recplayback.DeleteCountReference(tgtCountStamp, targetminrange, targetsel.id, targetsel.startts, targetsel.endts, laneno);
                }
            }
        }

        /// <summary>
        /// Result callback for a video speed measurement. It stores the speed as the reference for
        /// the target at this timestamp and radar, shows it, then detaches itself.
        /// </summary>
        void videoif_speedAssigned(int timestamp, int rdrnum, double mph)
        {
            attachedRefMPH(timestamp, rdrnum, mph);

            MessageBox.Show("Speed=" + mph + "mph");
            Console.WriteLine("Speed from video: {0}", mph.ToString("F2"));

            recplayback.speedAssigned -= videoif_speedAssigned; // unsubscribe from event since we're done.
        }

        /// <summary>
        /// Result callback for a video length measurement. It stores the length as the reference,
        /// shows it in feet with two decimals, then detaches itself.
        /// </summary>
        void videoif_lengthAssigned(int timestamp, int rdrnum, double lengthOnRoad)
        {
            attachedRefLength(timestamp, rdrnum, lengthOnRoad);

            MessageBox.Show("Length=" + lengthOnRoad.ToString("F2") + "feet");

            recplayback.lengthAssigned -= videoif_lengthAssigned; // unsubscribe from event since we're done.
        }


        /// <summary>
        /// Opens a new TargetInternals window on each call, with one row per history entry up to
        /// age. Each row shows the raw fields plus two derived columns.
        /// </summary>
        void UpdateTargetInternals(TARGETHISTORY showtarget, int nRdrs)
        {
            TargetInternals targinternal = new TargetInternals();
            string[] headings = { "TS", "Range", "Speed", "Mag", "Miss", "UpPk", "DnPk" };
            targinternal.SetHeader(headings);
            targinternal.Name = targinternal.Text = "RADAR:" + nRdrs + "TargetID=" + showtarget.id;
            targinternal.CreateRows(showtarget.age);
            targinternal.SetAge(showtarget.age);
            targinternal.Show();
            for (int i = 0; i < showtarget.age; ++i)
            {
                targinternal.AddCell(i, "TS", showtarget.history[i].timestamp.ToString());
                targinternal.AddCell(i, "Range", showtarget.history[i].range.ToString());
                targinternal.AddCell(i, "Mag", showtarget.history[i].mag.ToString());
                targinternal.AddCell(i, "Speed", showtarget.history[i].speed.ToString());
                targinternal.AddCell(i, "Miss", showtarget.history[i].miss.ToString());
                // UpPk is range plus speed and DnPk is range minus speed; for example range 40 and
                // speed 5 give 45 and 35.
                double val = showtarget.history[i].range + showtarget.history[i].speed;
                targinternal.AddCell(i, "UpPk", val.ToString());
                val = showtarget.history[i].range - showtarget.history[i].speed;
                targinternal.AddCell(i, "DnPk", val.ToString());
            }
        }

        /// <summary>
        /// Difference of the midpoints of two targets' first and last history timestamps, in packet
        /// counts. For example, tgt1 spanning 100..140 (midpoint 120) and tgt2 spanning 110..150
        /// (midpoint 130) give -10; the sign shows which target came first.
        /// </summary>
        double CalcAvgTimestampOfFlightFromStartStop(TARGETHISTORY tgt1, TARGETHISTORY tgt2)
        {
            double tgt1avgtimestamp = (tgt1.history[tgt1.age - 1].timestamp + tgt1.history[0].timestamp) / 2.0;
            double tgt2avgtimestamp = (tgt2.history[tgt2.age - 1].timestamp + tgt2.history[0].timestamp) / 2.0;

            return tgt1avgtimestamp - tgt2avgtimestamp;
        }

        /// <summary>
        /// Places one parameter of both targets on a common timeline from the earlier first
        /// timestamp to the later last timestamp. Each sample goes to the index of its timestamp
        /// minus start, and unrecorded timestamps stay 0. The outputs are twice len long with the
        /// second half left at zero, and the method returns len, not the array length.
        /// </summary>
        int PrepareDelayEstComps(TARGETHISTORY tgtrdr0, TARGETHISTORY tgtrdr1, ref double[] outx, ref double[] outy, targetParamEnum param, bool removeDC)
        {
            int x;
            int other;
            int start;
            int end;

            // Both histories are read as ascending in timestamp, with history[0] the first sample
            // and history[age - 1] the last.
            if (tgtrdr0.history[0].timestamp < tgtrdr1.history[0].timestamp)
            {
                start = (int)tgtrdr0.history[0].timestamp;
            }
            else
            {
                start = (int)tgtrdr1.history[0].timestamp;
            }

            x = tgtrdr0.age;
            other = tgtrdr1.age;
            double[] targetrange0 = new double[tgtrdr0.history.Count];
            double[] targetrange1 = new double[tgtrdr1.history.Count];

            if (tgtrdr0.history[x - 1].timestamp > tgtrdr1.history[other - 1].timestamp)
            {
                end = (int)tgtrdr0.history[x - 1].timestamp;
            }
            else
            {
                end = (int)tgtrdr1.history[other - 1].timestamp;
            }

            // For example, tgt0 over 100..104 and tgt1 over 102..107 give start 100, end 107 and
            // len 8, so each output has 16 slots. tgt0 fills indexes 0..4 and tgt1 fills 2..7.
            int len = end - start + 1;

            double[] outarr1 = new double[len * 2];
            double[] outarr2 = new double[len * 2];

            // The miss-point options change the passed histories in place, so repeated calls on
            // the same objects reapply them.
            DoMissPtsZeroAndInterpolationAsRequested(tgtrdr0);
            DoMissPtsZeroAndInterpolationAsRequested(tgtrdr1);

            if (removeDC)
            {
                targetrange0 = tgtrdr0.RemoveDCBias(param, 0, tgtrdr0.age);
                targetrange1 = tgtrdr1.RemoveDCBias(param, 0, tgtrdr1.age);
            }
            else
            {
                for (int i = 0; i < tgtrdr0.age; ++i)
                {
                    targetrange0[i] = tgtrdr0.GetParamValue(i, param);
                }

                for (int i = 0; i < tgtrdr1.age; ++i)
                {
                    targetrange1[i] = tgtrdr1.GetParamValue(i, param);
                }
            }

            // Walks the timeline with i and the history with j, copying only when the next history
            // timestamp equals start + i. It stops once all age samples are placed.
            for (int i = 0, j = 0; i < len; ++i)
            {
                if (tgtrdr0.history[j].timestamp == (start + i))
                {
                    outarr1[i] = targetrange0[j];
                    ++j;

                    if (j >= tgtrdr0.age)
                    {
                        break;
                    }
                }
            }

            for (int i = 0, j = 0; i < len; ++i)
            {
                if (tgtrdr1.history[j].timestamp == (start + i))
                {
                    outarr2[i] = targetrange1[j];
                    ++j;

                    if (j >= tgtrdr1.age)
                    {
                        break;
                    }
                }
            }

            outx = outarr1;
            outy = outarr2;

            return len;
        }

        /// <summary>
        /// Builds the same shared timeline as PrepareDelayEstComps, but the arrays are exactly len
        /// long. It also reports, for each target, the output index of the sample that sits
        /// offsetpct percent into that target.
        /// </summary>
        int PrepareDelayEstCenter(TARGETHISTORY tgtrdr0, TARGETHISTORY tgtrdr1, ref double[] outx, ref double[] outy, targetParamEnum param,
                                  bool removeDC, out int offsetintox, out int offsetintoy, int offsetpct)
        {
            int x;
            int other;
            int start;
            int end;

            // Negative or zero means tgt0 started no later than tgt1, so tgt0's first timestamp is
            // the shared start.
            int tsdiff = (int)(tgtrdr0.history[0].timestamp - tgtrdr1.history[0].timestamp); // get lag of one target wrt other

            offsetintox = offsetintoy = 0;
            // if lag is negative, start alignment where target with earlier start time has a certain percentage of its data present in the history
            if (tsdiff <= 0)
            {
                start = (int)tgtrdr0.history[0].timestamp;
                offsetintox = (int)((double)tgtrdr0.age * offsetpct / 100);
                // Subtracting the negative tsdiff moves tgt1's offset by its later start. For
                // example, tgt0 at 100 with age 40, tgt1 at 110 with age 30 and offsetpct 10 give
                // tsdiff -10, offsetintox 4 and offsetintoy 3 + 10 = 13.
                offsetintoy = (int)((double)tgtrdr1.age * offsetpct / 100) - tsdiff;
            }
            else // lag is positive
            {
                // Here tgt1 started first, so the offsets mirror the other branch and the lag is
                // added to tgt0's offset.
                start = (int)tgtrdr1.history[0].timestamp;
                offsetintoy = (int)((double)tgtrdr1.age * offsetpct / 100);
                offsetintox = (int)((double)tgtrdr0.age * offsetpct / 100) + tsdiff;
            }

            x = tgtrdr0.age;
            other = tgtrdr1.age;
            double[] targetrange0 = new double[tgtrdr0.history.Count];
            double[] targetrange1 = new double[tgtrdr1.history.Count];

            if (tgtrdr0.history[x - 1].timestamp > tgtrdr1.history[other - 1].timestamp)
            {
                end = (int)tgtrdr0.history[x - 1].timestamp;
            }
            else
            {
                end = (int)tgtrdr1.history[other - 1].timestamp;
            }

            int len = end - start + 1;

            // Unlike PrepareDelayEstComps these outputs carry no zero padding, so outx.Length
            // equals len.
            double[] outarr1 = new double[len];
            double[] outarr2 = new double[len];

            DoMissPtsZeroAndInterpolationAsRequested(tgtrdr0);
            DoMissPtsZeroAndInterpolationAsRequested(tgtrdr1);

            // Each target's values are computed just before that target's copy loop. The copy
            // loops align by timestamp exactly as in PrepareDelayEstComps.
            if (removeDC)
            {
                targetrange0 = tgtrdr0.RemoveDCBias(param, 0, tgtrdr0.age);
            }
            else
            {
                for (int i = 0; i < tgtrdr0.age; ++i)
                {
                    targetrange0[i] = tgtrdr0.GetParamValue(i, param);
                }
            }
            for (int i = 0, j = 0; i < len; ++i)
            {
                if (tgtrdr0.history[j].timestamp == (start + i))
                {
                    outarr1[i] = targetrange0[j];
                    ++j;

                    if (j >= tgtrdr0.age)
                    {
                        break;
                    }
                }
            }

            if (removeDC)
            {
                targetrange1 = tgtrdr1.RemoveDCBias(param, 0, tgtrdr1.age);
            }
            else
            {
                for (int i = 0; i < tgtrdr1.age; ++i)
                {
                    targetrange1[i] = tgtrdr1.GetParamValue(i, param);
                }
            }
            for (int i = 0, j = 0; i < len; ++i)
            {
                if (tgtrdr1.history[j].timestamp == (start + i))
                {
                    outarr2[i] = targetrange1[j];
                    ++j;

                    if (j >= tgtrdr1.age)
                    {
                        break;
                    }
                }
            }

            outx = outarr1;
            outy = outarr2;

            return len;
        }

        // new idea: start at the middle of the target using DC removal to find DelayEstComps
        void PrepareDelayEstCenterOnly(TARGETHISTORY tgtrdr0, TARGETHISTORY tgtrdr1, ref double[] outx, ref double[] outy, targetParamEnum param)
        {
            int x;
            int other;
            int start;
            int end;

            // Quarter and three-quarter points of each target's age, truncated; age 40 gives 10
            // and 30, age 30 gives 7 and 22. Only history entries whose timestamps lie between
            // those points, inclusive, are copied, and the rest of each padded output stays 0.
            int len1_4th = (int)(tgtrdr0.age / 4.0);
            int len3_4th = (int)(tgtrdr0.age * 3 / 4.0);
            int len1_4th_other = (int)(tgtrdr1.age / 4.0);
            int len3_4th_other = (int)(tgtrdr1.age * 3 / 4.0);

            if (tgtrdr0.history[0].timestamp < tgtrdr1.history[0].timestamp)
            {
                start = (int)tgtrdr0.history[0].timestamp;
            }
            else
            {
                start = (int)tgtrdr1.history[0].timestamp;
            }

            x = tgtrdr0.age;
            other = tgtrdr1.age;
            double[] targetrange0 = new double[tgtrdr0.history.Count];
            double[] targetrange1 = new double[tgtrdr1.history.Count];

            if (tgtrdr0.history[x - 1].timestamp > tgtrdr1.history[other - 1].timestamp)
            {
                end = (int)tgtrdr0.history[x - 1].timestamp;
            }
            else
            {
                end = (int)tgtrdr1.history[other - 1].timestamp;
            }

            int len = end - start + 1;

            double[] outarr1 = new double[len * 2];
            double[] outarr2 = new double[len * 2];

            DoMissPtsZeroAndInterpolationAsRequested(tgtrdr0);
            DoMissPtsZeroAndInterpolationAsRequested(tgtrdr1);
            // DC removal is given the quarter and three-quarter indexes, so the bias comes from
            // the middle of the target rather than from all of it.
            targetrange0 = tgtrdr0.RemoveDCBias(param, len1_4th, len3_4th);

            for (int i = 0, j = 0; i < len; ++i)
            {
                if (tgtrdr0.history[j].timestamp == (start + i))
                {
                    // copy dc removed data into proper location to align in graph.
                    if (tgtrdr0.history[j].timestamp >= tgtrdr0.history[len1_4th].timestamp && tgtrdr0.history[j].timestamp <= tgtrdr0.history[len3_4th].timestamp)
                    {
                        // Only the middle section is written, but j still advances for every
                        // matched timestamp so the alignment with start stays correct.
                        outarr1[i] = targetrange0[j];
                    }

                    ++j;

                    if (j >= tgtrdr0.age)
                    {
                        break;
                    }
                }
            }

            targetrange1 = tgtrdr1.RemoveDCBias(param, len1_4th_other, len3_4th_other);

            for (int i = 0, j = 0; i < len; ++i)
            {
                if (tgtrdr1.history[j].timestamp == (start + i))
                {
                    // copy dc removed data into proper location to align in graph.
                    if (tgtrdr1.history[j].timestamp >= tgtrdr1.history[len1_4th_other].timestamp && tgtrdr1.history[j].timestamp <= tgtrdr1.history[len3_4th_other].timestamp)
                    {
                        outarr2[i] = targetrange1[j];
                    }

                    ++j;

                    if (j >= tgtrdr1.age)
                    {
                        break;
                    }
                }
            }

            outx = outarr1;
            outy = outarr2;
        }

        /// <summary>
        /// Either runs one estimate from offset 0 over 100% of the age with graphs, or
        /// grid-searches and then reruns the first entry after sorting with graphs. Errors from the
        /// estimator, including unparsable text boxes, end up in a message box.
        /// </summary>
        void GenManualDelayEstComps()
        {
            // Single mode uses the full target from offset 0. Both paths catch errors from the
            // estimator.
            if (!checkBoxSearchOptimalParams.Checked)
            {
                try
                {
                    GenSingleManualDelayEstComps(0, 100, true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Could not generate delay est comps. Do you have the dll on this machine? Err=" + ex.Message);
                }
            }
            else try
            {
                List<results> myres = new List<results>();
                // 14 start offsets (0..65) times 14 lengths (35..100) in steps of 5 give 196
                // estimates, each run without graphs.
                for (int startpos = 0; startpos <= 65; startpos += 5)
                {
                    for (int dolen = 35; dolen <= 100; dolen += 5)
                    {
                        results tresults = new results();
                        double refSpeed = 0;

                        tresults.startoffset = startpos;
                        tresults.pctofage = dolen;
                        double est = GenSingleManualDelayEstComps(startpos, dolen, false);
                        // An empty or unparsable reference speed reads as 0, and then pcterr is
                        // left at its default for every entry.
                        double.TryParse(textBoxRefSpeedMPH.Text, out refSpeed);
                        if (refSpeed != 0)
                        {
                            // Percent error of the estimate against the reference; for example
                            // reference 30 and estimate 27 give 10.
                            tresults.pcterr = Math.Abs((refSpeed - est) * 100 / refSpeed);
                        }
                        myres.Add(tresults);
                    }
                }

                mysort myresusult = new mysort();
                myres.Sort(myresusult);

                // The entry sorted first by mysort is rerun with graphs shown, and its parameters
                // are reported.
                GenSingleManualDelayEstComps(myres[0].startoffset, myres[0].pctofage, true);
                MessageBox.Show("startoffset=" + myres[0].startoffset + " pctofage=" + myres[0].pctofage + " pcterr=" + myres[0].pcterr);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not generate delay est comps. Do you have the dll on this machine? Err=" + ex.Message);
            }
        }

        /// <summary>
        /// Estimates from the two targets that tgshown points at, one per radar, and returns the
        /// value from the centered estimate. With gengraph it also plots range, speed, magnitude
        /// and split-half comparisons and shows the form; without it the form is disposed.
        /// </summary>
        double GenSingleManualDelayEstComps(int startoffsetpctofage, int pctofage, bool gengraph)
        {
            Targets targets1;
            Targets targets2;

            DelayEstCompsForm delayestComps = new DelayEstCompsForm();

            if (playbackmode)
            {
                targets1 = chartTargetsRange.CompleteTargetsInFile[0];
                targets2 = chartTargetsRange.CompleteTargetsInFile[1];
            }
            else
            {
                targets1 = chartTargetsRange.LiveCompleteTargets[0];
                targets2 = chartTargetsRange.LiveCompleteTargets[1];
            }

            // Works on clones taken by index, so the in-place miss-point processing in the Prepare
            // methods acts on these copies.
            TARGETHISTORY showtarget = targets1.GetClonedTargetByIndex(tgshown[0]);
            if (showtarget == null)
            {
                MessageBox.Show("Target index not found:Tgt index=" + tgshown[0]);
                return 0;
            }

            TARGETHISTORY showtarget2 = targets2.GetClonedTargetByIndex(tgshown[1]);
            if (showtarget2 == null)
            {
                MessageBox.Show("Target index not found:Tgt index=" + tgshown[1]);
                return 0;
            }

            double[] outx = new double[1];
            double[] outy = new double[1];
            double coeff = 0;
            // The longer of the two ages is passed as the plotting length.
            int maxlen = showtarget.age > showtarget2.age ? showtarget.age : showtarget2.age;
            // float.Parse throws on text that is not a number, and the caller's catch turns that
            // into a message box.
            float nozzle_sep_feet = float.Parse(textBoxRdr0Rdr1SepFt.Text);
            float delayms = float.Parse(textBoxRdr0Rdr1DelayMS.Text);

            // useful graphing code
            if (gengraph)
            {
                // The midpoint lag in packets is scaled by PacketCntToSec(1000), the same factor
                // the plot calls receive, and the result is converted to mph over the unit
                // separation. A negative lag gives a negative speed.
                double mphTimeOfFlight = TimeLagToSpeed.MsToMph((float)(CalcAvgTimestampOfFlightFromStartStop(showtarget, showtarget2) * theRadar.PacketCntToSec(1000)), float.Parse(textBoxRdr0Rdr1SepFt.Text));// delta time given delta dist.
                MessageBox.Show("MPH (from TOF)=" + string.Format("{0:0.0}", mphTimeOfFlight));

                // plot it
                PrepareDelayEstComps(showtarget, showtarget2, ref outx, ref outy, targetParamEnum.range, true);
                delayestComps.DoDelayEstAndPlot(outx, outy, outx.Length, maxlen, 0, Color.Red, "Range",
                                        delayms, nozzle_sep_feet,
                                        out coeff, gengraph, theRadar.PacketCntToSec(1000));

                PrepareDelayEstComps(showtarget, showtarget2, ref outx, ref outy, targetParamEnum.speed, true);
                delayestComps.DoDelayEstAndPlot(outx, outy, outx.Length, maxlen, 0, Color.Green, "Speed",
                        delayms, nozzle_sep_feet,
                        out coeff, gengraph, theRadar.PacketCntToSec(1000));
                PrepareDelayEstComps(showtarget, showtarget2, ref outx, ref outy, targetParamEnum.mag, false);
                delayestComps.DoDelayEstAndPlot(outx, outy, outx.Length, maxlen, 0, Color.Blue, "Mag (!0DC)",
                        delayms, nozzle_sep_feet,
                        out coeff, gengraph, theRadar.PacketCntToSec(1000));

                TARGETHISTORY[] targhistory = new TARGETHISTORY[2] { new TARGETHISTORY(), new TARGETHISTORY() };
                TARGETHISTORY[] targhistory2 = new TARGETHISTORY[2] { new TARGETHISTORY(), new TARGETHISTORY() };
                // The split spinners hold absolute timestamps; subtracting startts gives the
                // history index where each target is cut into a first and second piece.
                int ts_split = (int)(this.numUpDnTgt0SplitTS.Value - showtarget.startts);
                targhistory[0] = showtarget.clone(0, ts_split);
                targhistory2[0] = showtarget.clone(ts_split, showtarget.age - ts_split);

                ts_split = (int)(this.numUpDnTgt1SplitTS.Value - showtarget2.startts);
                targhistory[1] = showtarget2.clone(0, ts_split);
                targhistory2[1] = showtarget2.clone(ts_split, showtarget2.age - ts_split);
                TargetRangeMagSpeedPlotsForm targfrm = new TargetRangeMagSpeedPlotsForm();
                targfrm.PlotTarget(targhistory[0], targhistory[1], theRadar, GetPD300RNGRES(), GetPD300MPH16());
                targfrm.Show();
                TargetRangeMagSpeedPlotsForm targfrm2 = new TargetRangeMagSpeedPlotsForm();
                targfrm2.PlotTarget(targhistory2[0], targhistory2[1], theRadar, GetPD300RNGRES(), GetPD300MPH16());
                targfrm2.Show();
                // From here maxlen is the larger age of the split pieces, and it stays that way
                // for the centered estimate below when gengraph is true.
                maxlen = targhistory[0].age > targhistory[1].age ? targhistory[0].age : targhistory[1].age;
                PrepareDelayEstComps(targhistory[0], targhistory[1], ref outx, ref outy, targetParamEnum.mag, false);
                delayestComps.DoDelayEstAndPlot(outx, outy, outx.Length, maxlen, 0, Color.BlueViolet, "Mag (1st half)",
                        delayms, nozzle_sep_feet,
                        out coeff, gengraph, theRadar.PacketCntToSec(1000));
                maxlen = targhistory2[0].age > targhistory2[1].age ? targhistory2[0].age : targhistory2[1].age;
                PrepareDelayEstComps(targhistory2[0], targhistory2[1], ref outx, ref outy, targetParamEnum.mag, false);
                delayestComps.DoDelayEstAndPlot(outx, outy, outx.Length, maxlen, 0, Color.HotPink, "Mag (2nd half)",
                        delayms, nozzle_sep_feet,
                        out coeff, gengraph, theRadar.PacketCntToSec(1000));
            }

            int offsetintox;
            int offsetintoy;
            // The centered estimate uses magnitude with DC removed. startoffsetpctofage sets where
            // alignment starts within each target, and pctofage is passed through to the
            // estimator.
            PrepareDelayEstCenter(showtarget, showtarget2, ref outx, ref outy, targetParamEnum.mag, true, out offsetintox, out offsetintoy, startoffsetpctofage);
            double ret = 0.0;
            delayestComps.DoCenterDelayEstAndPlot(outx, outy, outx.Length, maxlen, 0, Color.Crimson, "Mag (0DC/Cent 2/3)",
                delayms, nozzle_sep_feet,
                out coeff, offsetintox, offsetintoy, showtarget.age, showtarget2.age,
                out ret, pctofage,
                gengraph, theRadar.PacketCntToSec(1000));

            // plot door to door TOF based on distance
            if (gengraph)
            {
                // Gold lines mark the expected delay in packets for the reference speed on both
                // sides of zero; the int cast drops the fraction.
                delayestComps.PlotVertLine((int)DelayToMPH.MphToDelay(showtarget.referenceSpeedMPH, (double)nozzle_sep_feet, (double)theRadar.PacketCntToSec(1)), Color.Gold, maxlen);
                delayestComps.PlotVertLine((int)DelayToMPH.MphToDelay(showtarget.referenceSpeedMPH, (double)nozzle_sep_feet, (double)theRadar.PacketCntToSec(1))*-1 , Color.Gold, maxlen);


                PrepareDelayEstComps(showtarget, showtarget2, ref outx, ref outy, targetParamEnum.mag, true);
                delayestComps.DoDelayEstAndPlot(outx, outy, outx.Length, showtarget.age > showtarget2.age ? showtarget.age : showtarget2.age, 0, Color.DarkBlue, "Mag (0DC)",
                        float.Parse(textBoxRdr0Rdr1DelayMS.Text), float.Parse(textBoxRdr0Rdr1SepFt.Text),
                        out coeff, gengraph, theRadar.PacketCntToSec(1000));
            }

            // The form is shown only when graphs were drawn; otherwise it is disposed, since the
            // search path creates one per run.
            if (gengraph)
            {
                delayestComps.Show();
            }
            else
            {
                delayestComps.Dispose();
            }

            return ret;
        }

        /// <summary>
        /// Applies the miss-point options for range, magnitude and speed to this history in place.
        /// For each parameter, zeroing runs before interpolation when both boxes are checked.
        /// </summary>
        void DoMissPtsZeroAndInterpolationAsRequested(TARGETHISTORY tgt)
        { 
          if (checkBoxRangeZeroMissPts.Checked)
          {
              tgt.ZeroMissPointsInTargetHistory(targetParamEnum.range);
          }
          if (checkBoxRangeInterpolateMiss.Checked)
          {
              tgt.FillMissingWithInterpolatedValues(targetParamEnum.range);
          }
          if (checkBoxMagZeroMissPts.Checked)
          {
              tgt.ZeroMissPointsInTargetHistory(targetParamEnum.mag);
          }
          if (checkBoxMagInterpolateMiss.Checked)
          {
              tgt.FillMissingWithInterpolatedValues(targetParamEnum.mag);
          }
          if (checkBoxSpdZeroMissPts.Checked)
          {
              tgt.ZeroMissPointsInTargetHistory(targetParamEnum.speed);
          }
          if (checkBoxSpdInterpolateMiss.Checked)
          {
              tgt.FillMissingWithInterpolatedValues(targetParamEnum.speed);
          }
        }


        /// <summary>
        /// Redraws the targets selected by index for radar 0 and then radar 1; a negative index
        /// means none selected. Radar 0 must come first because showing it clears the plot list
        /// before radar 1 is added.
        /// </summary>
        void RefreshManuallyShownTargets()
        {
            for (int rdrnum = 0; rdrnum < 2; ++rdrnum)
            {
                if (tgshown[rdrnum] >= 0)
                {
                    Targets targets;
                    if (playbackmode)
                    {
                        targets = chartTargetsRange.CompleteTargetsInFile[rdrnum];
                    }
                    else
                    {
                        targets = chartTargetsRange.LiveCompleteTargets[rdrnum];
                    }
                    if (targets == null)
                    {
                        MessageBox.Show("No targets completed yet!");
                        // A missing collection stops the loop, so a null radar 0 collection also
                        // skips radar 1.
                        break;
                    }

                    // Holds the collection's lock while cloning and plotting so it is not changed
                    // during the read.
                    lock (targets)
                    {
                        TARGETHISTORY showtarget = targets.GetClonedTargetByIndex(tgshown[rdrnum]);
                        ShowManuallySelectedTarget(showtarget, rdrnum);
                    }
                }
            }
        }


        /// <summary>
        /// Clicks alternate between the two split spinners: the first sets radar 0's split and the
        /// next sets radar 1's, then the cycle repeats.
        /// </summary>
        void chartOneTargetMag_chartClicked(int timestamp)
        {
            if (!targetSplitClick)
            {
                targetSplitClick = true;
                this.numUpDnTgt0SplitTS.Value = timestamp;
                this.chartOneTargetMag.ShowMessage("rdr0 (red) split set", 2500);
            }
            else
            {
                targetSplitClick = false;
                this.numUpDnTgt1SplitTS.Value = timestamp;
                this.chartOneTargetMag.ShowMessage("radar1 (green) split also set", 2500);
            }
        }

        /// <summary>
        /// Plots one radar's target into the shared range, magnitude and speed charts. A radar 0
        /// call clears the previous plot data and a radar 1 call adds to it, so axis limits cover
        /// both targets once both are shown. It also sets that radar's default split timestamp and
        /// fills the reference text boxes.
        /// </summary>
        void ShowManuallySelectedTarget(TARGETHISTORY showtarget, int nRdrs)
        {                                    
            // Fresh per-call collections give each radar its own colours, pink and red for radar 0
            // and light and dark green for radar 1. Only the entry at nRdrs is used.
            Targets[] targets = new Targets[] { new Targets(Color.Pink, Color.Red,0), new Targets(Color.LightGreen, Color.DarkGreen,1)};
            int xaxismin = Int32.MaxValue;
            int xaxismax = 0; // RightMostEndTime...for the targets shown

            // split pt is where mag chart has x-axis cursor
            if ( nRdrs == 0 )
            { 
                    // Default split is the target's midpoint, for example start 1000 and end 1050
                    // give 1025.
                    this.numUpDnTgt0SplitTS.Value = showtarget.startts + (showtarget.endts - showtarget.startts) / 2;
            }
            else
            {
                    this.numUpDnTgt1SplitTS.Value = showtarget.startts + (showtarget.endts - showtarget.startts) / 2;

            }
            DoMissPtsZeroAndInterpolationAsRequested(showtarget);

            if (nRdrs == 0)
            {
                targetsToPlot.ClearData();
            }
            targetsToPlot.AddTarget(showtarget, nRdrs);
            xaxismin = targetsToPlot.xaxismin;
            xaxismax = targetsToPlot.xaxismax;
            int tgaxismax = targetsToPlot.yaxismax;
            double rangeWidthSecs = (double)chartOneTargetRange.XaxisTimeWidthSecs;

            chartOneTargetRange.xaxisTick_sec = theRadar.PacketCntToSec(1);
            chartOneTargetRange.magForOneRSSbar = theRadar.magForOneRSSBar;
            chartOneTargetRange.SetXaxisLimits(xaxismin, xaxismax);
            chartOneTargetRange.SetChartTitle("Range");
            chartOneTargetRange.SetYLabel("Range (ft)");
            chartOneTargetRange.DrawMarker = true;

            chartOneTargetRange.TimeStampLabel = theRadar.PacketCntToSec((UInt32)xaxismin).ToString() + "(" + theRadar.PacketCntToSec((UInt32)showtarget.age).ToString() + ")";

            chartOneTargetMag.SetXaxisLimits(xaxismin, xaxismax);
            chartOneTargetMag.SetYaxisLimits(0, tgaxismax);
            chartOneTargetMag.SetChartTitle("Magnitude");
            chartOneTargetMag.SetYLabel("Mag (cnts)");
            chartOneTargetMag.DrawMarker = true;

            chartOneTargetSpeed.SetXaxisLimits(xaxismin, xaxismax);
            chartOneTargetSpeed.SetYaxisLimits(-25, 25);
            chartOneTargetSpeed.SetChartTitle("Speed");
            chartOneTargetSpeed.SetYLabel("Speed (mph)");
            chartOneTargetSpeed.DrawMarker = true;

            // Direction is reset to 0 on the target before it is drawn.
            showtarget.direction = 0; // setup for default behavior when doing manual target
            targets[nRdrs].AddTarget(showtarget, chartOneTargetRange, chartOneTargetMag, chartOneTargetSpeed, GetPD300RNGRES(), GetPD300MPH16(), theRadar);

            // Mark a target as a confirmed target.
            if (showtarget.confirmed)
            {
                targets[nRdrs].MarkTargetConfirmed(showtarget, chartOneTargetRange, chartOneTargetMag, chartOneTargetSpeed, GetPD300RNGRES(), theRadar, theRadar is radar_speedlane);
            }

            chartOneTargetRange.RefreshChart();
            chartOneTargetMag.RefreshChart();
            chartOneTargetSpeed.RefreshChart();

            if (checkBoxShowTgtInternals.Checked)
            {
                UpdateTargetInternals(showtarget, nRdrs);
            }

            // Reference boxes are only overwritten when the target has a nonzero reference, so an
            // earlier value stays otherwise.
            if (Math.Abs(showtarget.referenceSpeedMPH - 0) > Double.Epsilon)
            {
                textBoxRefSpeedMPH.Text = string.Format("{0:0.0}", showtarget.referenceSpeedMPH);
            }

            if (Math.Abs(showtarget.referenceVehicleLenFt - 0) > Double.Epsilon)
            {
                textBoxRefLengthFt.Text = string.Format("{0:0.0}", showtarget.referenceVehicleLenFt);
            }

        }

    }
}

namespace DelayEstimationComps
{
    /// <summary>Speed from the time a vehicle takes to pass between two units a known distance apart.</summary>
    public static class TimeLagToSpeed
    {
        /// <summary>
        /// Converts a lag in milliseconds over a distance in feet to miles per hour. For example,
        /// 10 ft in 250 ms is 40 ft/s, which times 3600 and divided by 5280 is about 27.27 mph.
        /// </summary>
        public static double MsToMph(float lagMs, float distanceFeet)
        {
            // A zero lag divides by zero and gives an infinite or NaN double rather than an
            // exception.
            return distanceFeet / (lagMs / 1000.0) * 3600.0 / 5280.0;
        }
    }

    /// <summary>The delay, in packets of secPerPacket seconds, of a vehicle at mph between two units.</summary>
    public static class DelayToMPH
    {
        /// <summary>
        /// Inverse of MsToMph measured in packets: feet per second from mph, then seconds of
        /// travel, then packets. For example, 30 mph is 44 ft/s, so 10 ft takes about 0.227 s,
        /// which at 0.001 s per packet is about 227 packets.
        /// </summary>
        public static double MphToDelay(double mph, double distanceFeet, double secPerPacket)
        {
            // A speed of zero gives an infinite delay, since this is double arithmetic.
            return distanceFeet / (mph * 5280.0 / 3600.0) / secPerPacket;
        }
    }
}
