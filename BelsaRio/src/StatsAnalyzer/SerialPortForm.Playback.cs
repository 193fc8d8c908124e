/*
 * Drives the PD300-specific controls of the serial port form: drawing the display setup lead
 * lines, the speed-limit editor, temperature and voltage reads and calibration, and playback of
 * recorded target files with optional video reference. loadTargetfile attaches handlers to
 * recplayback. It then starts a 100 ms UI timer and reads the file's config records, each of which
 * arrives through recplayback_cfgvar. Recorded target packets come in through
 * recplayback_QplotTgts, which queues them in playbackPlotTargetsQ under a lock. The timer drains
 * that queue into chartTargetsRange. When a target retires, the chart calls
 * SerialPortForm_TargetRetireNotify, which attaches reference speed, length and count data from
 * the video reference lists. Radar reads and calibration run on new threads and post their results
 * back to the UI thread with Invoke.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Timers;
using BelsaRio.Models;
using RichTextBoxPrintCtrl;
using System.Reflection;
using System.Linq;
using BelsaRio.Models.Comm;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.StatsAnalyzer.Models;
using BelsaRio.Controllers;
using BelsaRio.DAL.Comm;
using System.Collections.Generic;
using Zzzz;

namespace BelsaRio.StatsAnalyzer
{
    public partial class SerialPortForm
    {
        #region zzzzRangeBar methods unique for PD300

        /// <summary>
        /// Draws the lead lines as three connected blue segments in the group box's client
        /// coordinates, using the child controls' Location values. The first runs from the SI
        /// spinner to the range bar's lead-line height, the second runs across to the bar's
        /// lead-line X, and the third runs down to the switch position spinner. Nothing is drawn
        /// while the bar's LeadLinePosition is None.
        /// </summary>
        private void groupBoxDispSetup_Paint(object sender, PaintEventArgs e)
        {
            if (zzzzRangeBarP10.LeadLinePosition != Zzzz.ZzzzRangeBar.LeadLinePositionEnum.None)
            {
                Graphics dispSetupGraphic = e.Graphics;
                Pen blackPen = new Pen(Color.Blue, 2);

                // First segment, vertical from the top centre of the SI spinner. For example, SI
                // at (100,50) with width 40 gives x=120; a bar at Y=200 with LeadLineY=15 ends the
                // line at y=215.
                int startx = numericUpDownP10SI.Location.X + numericUpDownP10SI.Width / 2;
                int starty = numericUpDownP10SI.Location.Y;
                Point p1 = new Point(startx, starty);
                int endx = startx;
                int endy = zzzzRangeBarP10.Location.Y + zzzzRangeBarP10.LeadLineY;
                Point p2 = new Point(endx, endy);

                dispSetupGraphic.DrawLine(blackPen, p1, p2);

                // Second segment starts where the first ended. It is horizontal, so it keeps endy
                // and only moves X to the bar's lead-line X plus the bar's own X position.
                startx = endx;
                starty = endy;
                Point p3 = new Point(startx, starty);
                endx = zzzzRangeBarP10.LeadLineX + zzzzRangeBarP10.Location.X;
                Point p4 = new Point(endx, endy);
                dispSetupGraphic.DrawLine(blackPen, p3, p4);

                // Third segment reuses the SI spinner's centre X and runs from its bottom edge to
                // the top of the switch position spinner.
                startx = numericUpDownP10SI.Location.X + numericUpDownP10SI.Width / 2;
                starty = numericUpDownP10SI.Location.Y + numericUpDownP10SI.Height;
                Point p5 = new Point(startx, starty);
                endx = startx;
                endy = numericUpDownP10SwPos.Location.Y;
                Point p6 = new Point(endx, endy);
                dispSetupGraphic.DrawLine(blackPen, p5, p6);
            }
        }

        private void radioButtonP10CheckLimits_CheckedChanged(object sender, EventArgs e)
        {
        }

        // The lead lines are drawn by groupBoxDispSetup_Paint.
        private void tabPagePNL10DispSetup_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Adjust mode lets the bar edit the limits at switch position 0; check mode freezes the bar
        /// and lets the position be stepped.
        /// </summary>
        private void radioButtonP10AdjustLimits_CheckedChanged(object sender, EventArgs e)
        {
            // The bar is editable only in adjust mode, and the position spinner only in check
            // mode. Forcing position 0 in adjust mode means bar edits always apply to the
            // switch-position-0 limits.
            zzzzRangeBarP10.Enabled = radioButtonP10AdjustLimits.Checked;
            numericUpDownP10SwPos.Enabled = !radioButtonP10AdjustLimits.Checked;
            if (radioButtonP10AdjustLimits.Checked) numericUpDownP10SwPos.Value = 0;
        }

        /// <summary>
        /// The table starts from the speeds at switch position 0; in gang mode SP and SH are stored
        /// as offsets from LO.
        /// </summary>
        private void buttonP10ShowLimitsTable_Click(object sender, EventArgs e)
        {
            // LO is added as a base only when gang mode and the rotary switch are both on. With
            // LO=20, SP=10, SH=25 in gang mode the table gets limit 30 and maximum 45. Otherwise
            // it gets 10 and 25 as they stand.
            int lo = (radioButtonGangSpeeds.Checked && checkBoxP10RotaryEn.Checked) ? p10ss300["LO"] : 0;
            SpeedLimitsTableForm sltf = new SpeedLimitsTableForm();
            sltf.Text = sltf.Name = StringResources.speedDispTable;
            // Without the rotary switch the table receives an increment of 0.
            sltf.increment = (checkBoxP10RotaryEn.Checked) ? p10ss300["SI"] : 0;
            sltf.minspeedAtzero = p10ss300["LO"];
            sltf.speedlimitAtzero = lo + p10ss300["SP"];
            sltf.maxspeedAtzero = lo + p10ss300.upperCutoffSpeed_SH_or_HI;
            sltf.incrementAllThree = radioButtonGangSpeeds.Checked;
            // Show is non-modal, so each click opens another table window.
            sltf.Show();
        }

        // A new gang mode is shown from switch position 0.
        private void radioButtonGangSpeeds_CheckedChanged(object sender, EventArgs e)
        {
            // If the position is already 0, setting it raises no ValueChanged, so the explicit
            // recompute below covers that case.
            numericUpDownP10SwPos.Value = 0;
            updateEffectiveSpeeds(checkBoxP10RotaryEn.Checked, radioButtonGangSpeeds.Checked, radioButtonP10CheckLimits.Checked);
        }

        private void radioButtonNoGangSpeed_CheckedChanged(object sender, EventArgs e)
        {
            // Both gang radio buttons share one path, so a change reported by either of them
            // resets the position and recomputes.
            radioButtonGangSpeeds_CheckedChanged(sender, e);
        }

        /// <summary>
        /// Without the rotary switch the gang and increment settings mean nothing and only adjust
        /// mode is left.
        /// </summary>
        private void checkBoxP10RotaryEn_CheckedChanged(object sender, EventArgs e)
        {
            // One chained assignment sets the Enabled state of the two gang radio buttons and the
            // SI spinner together.
            radioButtonGangSpeeds.Enabled = radioButtonNoGangSpeed.Enabled = numericUpDownP10SI.Enabled = checkBoxP10RotaryEn.Checked;
            if (!checkBoxP10RotaryEn.Checked) radioButtonP10AdjustLimits.Checked = true;
            // The position spinner is left disabled here whether or not the rotary switch is on.
            numericUpDownP10SwPos.Enabled = false;
            // Reuses the gang handler to reset the position to 0 and recompute the effective
            // speeds for the new rotary state.
            radioButtonGangSpeeds_CheckedChanged(sender, e);
            // Invalidate(true) also repaints child controls, so the group box paints its lead
            // lines again.
            this.Invalidate(true);
        }

        // The lead lines move with SI, so the setup is redrawn.
        private void numericUpDownP10SI_ValueChanged(object sender, EventArgs e)
        {
            // SI changes the per-position increment, so the effective speeds are recomputed before
            // the repaint.
            updateEffectiveSpeeds(checkBoxP10RotaryEn.Checked, radioButtonGangSpeeds.Checked, radioButtonP10CheckLimits.Checked);
            this.Invalidate(true);
        }

        // Stepping the switch position previews its range without changing the stored limits.
        private void numericUpDownP10SwPos_ValueChanged(object sender, EventArgs e)
        {
            // Passes true for the check flag whatever the radio buttons show, so the effective
            // speeds are computed for the selected position.
            updateEffectiveSpeeds(checkBoxP10RotaryEn.Checked, radioButtonGangSpeeds.Checked, true);
            this.Invalidate(true);
        }

        /// <summary>
        /// Moving the bar's range changes the base limits, so the effective speeds are recomputed.
        /// </summary>
        private void zzzzRangeBarP10_RangeChanged(object sender, EventArgs e)
        {
            updateEffectiveSpeeds(checkBoxP10RotaryEn.Checked, radioButtonGangSpeeds.Checked, radioButtonP10CheckLimits.Checked);
        }

        private void zzzzRangeBarP10_LeadLineChanged(object sender, EventArgs e)
        {
            // Only the lead-line drawing depends on this, so a repaint is enough.
            this.Invalidate(true);
        }

        private void radioButtonGoBright_CheckedChanged(object sender, EventArgs e)
        {
            // The mapping is inverted: choosing the bright option clears battery optimisation.
            // These handlers only change fields on p10ss300.
            p10ss300.setBatteryOptimized = !radioButtonGoBright.Checked;
        }

        private void radioButtonSS300ModeNormal_CheckedChanged(object sender, EventArgs e)
        {
            // Inverted: normal mode checked means demo mode off.
            p10ss300.setDemoMode = !radioButtonSS300ModeNormal.Checked;
        }

        private void radioButtonBlinkStrobe_CheckedChanged(object sender, EventArgs e)
        {
            // Inverted: blink checked means the strobe is not steady.
            p10ss300.setStrobeSteady = !radioButtonBlinkStrobe.Checked;
        }

        private void checkBoxStrobeHI_CheckedChanged(object sender, EventArgs e)
        {
            p10ss300.setStrobeAboveHI = checkBoxStrobeHI.Checked;
        }

        private void checkBoxStrobeSP_CheckedChanged(object sender, EventArgs e)
        {
            p10ss300.setStrobeAboveSP = checkBoxStrobeSP.Checked;
        }

        #endregion

        /// <summary>
        /// RotaryIF request from the remote command component, PD300 specific
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxShowRotaryIF_CheckedChanged(object sender, EventArgs e)
        {
            // Events raised while the radar GUI is still being built are ignored.
            if (generalRadarGUIInitDone == false)
            {
                return;
            }
            if (checkBoxShowRotaryIF.Checked == true)
            {
                // When checked, the detection slider group is hidden and the SP text box
                // visibility is updated to match.
                HideDetectionSliderGroupBox(radarInterface, true);
                UpdateSPTextboxVisibility();
                return;
            }
            else
            { //if it is unchecked, rebuild sp0,sp1, sp2 GUI...
                // When unchecked, the slider group is rebuilt. Both blink flags are true only when
                // the trigger config group is enabled and Trig1 blink is checked. The
                // split-trigger flag is taken from radarInterface.
                RestoreDetectionSliderGroupBox(radarInterface, (groupBoxTriggerOpConfig.Enabled && checkBoxTrig1Blink.Checked) ? true : false, (groupBoxTriggerOpConfig.Enabled && checkBoxTrig1Blink.Checked) ? true : false, radarInterface.isSplitTrigEn);
                UpdateSPTextboxVisibility();
                return;
            } // unchecked if
        }

        /// <summary>
        /// The button to read PD300 temperature/voltage initiates a real time 
        /// read of temperature and voltage using serial commands if available
        /// </summary>
        /// <param name="sender">No used</param>
        /// <param name="e">Not used</param>
        private void buttonReadRadarVT_Click(object sender, EventArgs e)
        {
            // Reads run on a new thread so the serial exchange does not hold up the UI. The
            // not-supported message box is shown from that worker thread, and the thread is not
            // marked as a background thread.
            Thread radartempread = new Thread(() =>
            {
                if (radarInterface.isTempVoltageReadingSupported == false)
                {
                    MessageBox.Show(StringResources.noReadVT, StringResources.STR_NotSupported, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                short tempval = 0, vin_mV = 0;
                // The voltage is read only after a successful temperature read, so success stands
                // for both reads.
                bool success = connecteradar[(int)selectedRadarNum].TemperatureGet(out tempval);
                if (success)
                    success = connecteradar[(int) selectedRadarNum].VinGet(out vin_mV);

                // Invoke runs the label updates on the UI thread and blocks the worker until they
                // are done.
                Invoke(new MethodInvoker(delegate ()
                {
                    if (success)
                    {
                        string localstr = String.Empty;
                        localstr = tempval.ToString() + "C";
                        // A stored t0 of 32767, the largest short, adds the calibration-required
                        // marker to the reading.
                        if (radarInterface["t0"] == 32767)
                        {
                            localstr += "(cal req!)";
                        }
                        labelTemperature.Text = localstr;
                        // Converts millivolts to volts with one decimal. For example, 5060 mV is
                        // shown as "5.1V".
                        labelVcc.Text = String.Format("{0:0.0}",vin_mV/1000.0) + "V";
                    }
                    else
                        MessageBox.Show(StringResources.STR_ErrorReadingTempVoltage, StringResources.STR_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            });
            radartempread.Start();


        }

        /// <summary>
        /// The button that initiates a radar PD300 temperature cal process using
        /// using commands issued to plugged in radar, starts by presenting
        /// a dialog box asking the user for the known temperature around radar
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void buttonCalRadarTemp_Click(object sender, EventArgs e)
        {
            // The dialog is built in code. The form's Graphics object is used only to measure the
            // prompt text in the form's font.
            System.Drawing.Graphics dialogGraph = this.CreateGraphics();
            Form calDialog = new Form();

            TextBox keyinvoltageinfo = new TextBox();
            Button buttonOK = new Button();

            Label calReqTexti = new Label();
            calReqTexti.Location = new Point(10, 10);
            calReqTexti.Text = StringResources.vtCalReq;
            calReqTexti.AutoSize = true;
            calDialog.Controls.Add(calReqTexti);

            int textherit = (int)dialogGraph.MeasureString(calReqTexti.Text, this.Font).Height;
            int textwilth = (int)dialogGraph.MeasureString(calReqTexti.Text, this.Font).Width;

            // Naming the text box "TC" lets the entry be fetched later with Controls["TC"].
            keyinvoltageinfo.Name = "TC";
            keyinvoltageinfo.Location = new Point(10, calReqTexti.Location.Y + textherit + 10);
            calDialog.Controls.Add(keyinvoltageinfo);

            buttonOK.DialogResult = DialogResult.OK;
            // Places the OK button with the dialog's size before it is resized. With the default
            // Form width of 300 and Button width of 75, x = 125.
            buttonOK.Location = new Point((calDialog.Width + buttonOK.Width) / 3,
                  keyinvoltageinfo.Location.Y + keyinvoltageinfo.Height + 10);

            buttonOK.Text = "OK";
            calDialog.Controls.Add(buttonOK);

            Button buttonCancel = new Button();
            buttonCancel.Location = new Point(buttonOK.Location.X + buttonOK.Width + 10, buttonOK.Location.Y);
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Text = StringResources.cancel;
            calDialog.Controls.Add(buttonCancel);

            // The dialog is as wide as the measured prompt. Its height adds the text, text box and
            // button heights plus 75 for margins and the caption.
            calDialog.Size = new Size(textwilth, textherit + keyinvoltageinfo.Height + buttonOK.Height + 75);

            // Closing the dialog with the window's close box also returns Cancel, so only OK
            // continues.
            if (calDialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            float usertemp = 0;
            try
            {
                // Parsing follows the current culture. Empty or non-numeric text lands in the
                // catch, shows a message and ends the calibration.
                usertemp = float.Parse(calDialog.Controls["TC"].Text);
            }
            catch
            {
                MessageBox.Show(StringResources.enterNumWithDec);
                return;
            }

            Thread thr = new Thread(() =>
            {
                // The entered temperature is rounded to a whole degree with Math.Round's default
                // to-even rule, so 22.5 becomes 22 and 23.5 becomes 24.
                bool success = connecteradar[(int)selectedRadarNum].TemperatureCal((Int16)Math.Round((double)usertemp));
                if (success) 
                {
                    short localvar = 0;
                    // After a successful calibration t0 is read back from the radar; the local
                    // copy is updated only when getVar returns 0. The next V/T read therefore no
                    // longer shows the calibration marker unless t0 is still 32767.
                    if (connecteradar[(int)selectedRadarNum].getVar("t0", ref localvar) == 0)
                        radarInterface["t0"] = localvar;
                }

                Invoke(new MethodInvoker(delegate ()
                {
                    if (success)
                    {
                        MessageBox.Show(StringResources.tempCalDone);
                        // Clicking the read button starts a fresh temperature and voltage read, so
                        // the labels show calibrated values.
                        buttonReadRadarVT.PerformClick();
                    }
                    else
                        MessageBox.Show(StringResources.tempCalFailed);

                }));
            });
            thr.Start();
        }

        /// <summary>
        /// Search through the RefMPH List to find a valid entry that contains
        /// this target's Id.
        /// </summary>
        /// <param name="theTarget"></param>
        /// <param name="rdrNum"></param>
        /// <returns></returns>
        private RecAndPlaybackVideoClass.videoRefData FindRefMph(TARGETHISTORY theTarget, int rdrNum)
        {
            // Targets not marked valid get their lane from the range at maximum magnitude. Valid
            // targets use the lane already assigned to them.
            int laneno = -1;

            double midxrange = theTarget.MaxMagTargetDist(GetPD300RNGRES(), theRadar);
            if (theTarget.validtgt == false)
            {
                laneno = chartTargetsRange.rangeToLaneNum(midxrange);
            }
            else
            {
                laneno = theTarget.laneno;
            }
            // An entry with the same target id and start timestamp matches at once. Any other
            // entry must be in the same lane and have a time window overlapping the target's.
            // Target 100–150 matches a reference at 140–200 but not one at 151–200. Find returns
            // the first match in list order, or null.
            RecAndPlaybackVideoClass.videoRefData returnval =
                recplayback.videoRefMPHList.Find((refMph) =>
                {
                    if (!(refMph.tgtId == theTarget.id && refMph.tgtStartTs == theTarget.startts))
                    {
                        if (refMph.tgtLane != laneno)
                            return false;
                        if (refMph.tgtStartTs > theTarget.endts)
                            return false;
                        if (theTarget.startts > refMph.tgtEndTs)
                            return false;
                    }
                    return true;
                });
            return returnval;
        }

        /// <summary>
        /// Installed as the chart's retire callback through InitPlayback. It fills the target's
        /// reference speed, reference length and counted flag from the three video reference lists.
        /// </summary>
        private void SerialPortForm_TargetRetireNotify(TARGETHISTORY theTarget, int rdrNum)
        {
            // Same lane choice as FindRefMph, repeated here because the length and count searches
            // below need the lane too.
            int laneno = -1;
            double midxrange = theTarget.MaxMagTargetDist(GetPD300RNGRES(), theRadar);
            if (theTarget.validtgt == false)
            {
                laneno = chartTargetsRange.rangeToLaneNum(midxrange);
            }
            else
            {
                laneno = theTarget.laneno;
            }

            //Find referance MPH
            RecAndPlaybackVideoClass.videoRefData refMph = FindRefMph(theTarget, rdrNum);
            if (refMph != null)
            {
                theTarget.referenceSpeedMPH = refMph.Data;                
            }

            //Find referance vehicle lenght
            RecAndPlaybackVideoClass.videoRefData refLen =
                recplayback.videoRefVehicleLenList.Find((r) =>
                {
                    if (!(r.tgtId == theTarget.id && r.tgtStartTs == theTarget.startts))
                    {
                        if (r.tgtLane != laneno)
                            return false;
                        if (r.tgtStartTs > theTarget.endts)
                            return false;
                        if (theTarget.startts > r.tgtEndTs)
                            return false;
                    }
                    return true;
                });
            if (refLen != null)
            {
                // The stored length is taken as its absolute value.
                theTarget.referenceVehicleLenFt = Math.Abs(refLen.Data); 
            }

            //find referance vehicle count
            RecAndPlaybackVideoClass.videoRefData refCount =
                recplayback.videoRefVehicleCountList.Find((r) =>
                {
                    // Count entries have no id shortcut. They need the same lane, a range within 2
                    // of the target's maximum-magnitude range, and an overlapping time window.
                    // With midxrange 30.5, a range of 32 matches and 33 does not.
                    if (r.tgtLane != laneno)
                        return false;
                    if (Math.Abs(r.range - midxrange) > 2)
                        return false;
                    if (r.tgtStartTs > theTarget.endts)
                        return false;
                    if (theTarget.startts > r.tgtEndTs)
                        return false;
                    return true;
                });
            if (refCount != null)
            {
                // The flag is only ever set here, never cleared.
                theTarget.referenceCounted = true;                
            }
        }

        private void recplayback_seekToTgtEvent(RecAndPlaybackClass.SkipToTgtDirection seekdir)
        {
            // Only a skip back, which replays the file from its start, clears the counters and the
            // chart. A skip forward leaves the state unchanged.
            if (seekdir == RecAndPlaybackClass.SkipToTgtDirection.SKIP_BACK)
            {
                // The event may come from another thread, so the label resets go through Invoke in
                // that case. The counters and chart calls that follow run on the calling thread.
                if (InvokeRequired)
                {
                    this.Invoke((MethodInvoker)(() =>
                    {
                        labelTotalValidTgtsRdr1.Text = "0";
                        labelTotalValidTgtsRdr2.Text = "0";
                    }));
                }
                else
                {
                    labelTotalValidTgtsRdr1.Text = "0";
                    labelTotalValidTgtsRdr2.Text = "0";
                }
                totalValidTgts[0] = 0;
                totalValidTgts[1] = 0;
                // The retire callback is registered again before the chart is cleared, so targets
                // replayed from the start are matched to reference data again.
                this.chartTargetsRange.InitPlayback(SerialPortForm_TargetRetireNotify);
                this.chartTargetsRange.ClearAll();
                // Sets the X axis to the 10 seconds of packets before 0. If one packet took 0.05
                // s, the axis would run from -200 to 0.
                this.chartTargetsRange.SetXaxisLimits(0 - (int)(10.0 / PD300ConvertUnitsStatic.PacketCntToSec(1)), 0);
            }
        }

        /// <summary>
        /// Main controller for target file processing on playback... loads file get config from file, and
        /// sets timer to being plotting...
        /// </summary>
        private void loadTargetfile()
        {
            

            // If the file fails to load, the method returns before any button, handler or timer is
            // touched.
            if (false == recplayback.loadTargetFile())
                return;

            this.buttonPause.Enabled = true;
            this.buttonTargetSeek.Enabled = true;
            this.tabControl.SelectedTab = this.tabControl.TabPages["tabPagePD300rt"];

            // Each handler is removed before it is added, so loading several files never
            // subscribes the same handler twice. Removing a handler that was never attached has no
            // effect.
            recplayback.ProcessTargets -= new RecAndPlaybackClass.ProcessTargetsHandler(recplayback_QplotTgts);
            recplayback.ProcessTargets += new RecAndPlaybackClass.ProcessTargetsHandler(recplayback_QplotTgts);
            recplayback.ProcessSummaryTargets -= new RecAndPlaybackClass.ProcessSummaryTargetsHandler(chartTargetsRange.ProcessTargetSummary);
            recplayback.ProcessSummaryTargets += new RecAndPlaybackClass.ProcessSummaryTargetsHandler(chartTargetsRange.ProcessTargetSummary);
            recplayback.cfgvar -= new RecAndPlaybackClass.VarHandler(recplayback_cfgvar);
            recplayback.cfgvar += new RecAndPlaybackClass.VarHandler(recplayback_cfgvar); //read when loading config from the plabackdata file
            recplayback.videoLeadLagChangeEvent -= new RecAndPlaybackVideoClass.VideoLeadLagHandler(recplayback_videoLeadLagChangeEvent);
            recplayback.videoLeadLagChangeEvent += new RecAndPlaybackVideoClass.VideoLeadLagHandler(recplayback_videoLeadLagChangeEvent);
            // The pump rate is applied only if the box holds a non-negative integer. Otherwise
            // recplayback keeps its current rate.
            uint pumpRateMS;
            if (uint.TryParse(textBoxPacketPumpRateMS.Text, out pumpRateMS))
                recplayback.ReqTgtPumpTimerMS = pumpRateMS;

            this.chartTargetsRange.InitPlayback(SerialPortForm_TargetRetireNotify);
            this.chartTargetsRange.ClearAll();

            // playbackmode is set before the config records are read, because
            // recplayback_initRadarType passes it to chartTargetsRange.Init.
            this.playbackmode = true;
            this.playbackTargetPlotTimer.Stop();
            // Tick is detached before it is attached again, for the same single-subscription
            // reason as above. The 100 ms interval sets how often the target queue is drained.
            this.playbackTargetPlotTimer.Tick -= playbackTargetPlotTimer_Tick;
            this.playbackTargetPlotTimer.Interval = 100;//ms
            this.playbackTargetPlotTimer.Tick += playbackTargetPlotTimer_Tick;
            this.playbackTargetPlotTimer.Start();

            // The config records are read only after the cfgvar handler is attached, since each
            // record is delivered through that event. If the radar type is missing, the form
            // closes.
            if (false == recplayback.ReadConfigRecsFromRTGFile())
            {
                MessageBox.Show("Radar type not found in target file!");
                this.Close();
                return;
            }

            // buttonPause toggles on recplayback.IsPaused, so this click starts playback only when
            // playback is currently paused.
            this.buttonPause.PerformClick();//autostart playback...
            return;
        }

        void playbackTargetPlotTimer_Tick(object sender, EventArgs e)
        {
            // A Windows Forms timer raises Tick on the UI thread, so the chart and labels are
            // updated there.
            recplayback_ProcessTargets();
        }

        private void buttonLoadTargetFile_Click(object sender, EventArgs e)
        {
            // The record checkbox is relabelled before loading, so it reads as a resave of the
            // loaded targets.
            checkBoxStartStopTargetRecFile.Text = "Resave targets with current config";
            loadTargetfile();
        }       


        /// <summary>
        /// Select the type specific values
        /// </summary>
        /// <param name="type"></param>
        private void recplayback_initRadarType(string type)
        {
            //there is type.contains but no type.Equals, so when we enter a case we need to make sure the newer type is checked first.
            if (type.Contains("SPEEDLANEPRO"))
            {
                radarpd300 = new radar_speedlane(radarTypeEnum.SPEEDLANEPRO);
            }
            else if (type.Contains("SPEEDLANE"))
            {
                radarpd300 = new radar_speedlane(radarTypeEnum.SPEEDLANE);
            }
            else if (type.Contains("BIKETRACK"))
            {
                radarpd300 = new radar_bike_track(radarTypeEnum.BIKETRACK);
            }
            else
            {//PD300...            
                // Any type string that matches none of the names above, including an empty one,
                // gets a PD300 radar.
                radarpd300 = new radar_pd300(radarTypeEnum.PD300);
            }
            // The same new radar object is shared by the form, recplayback and the chart, so later
            // config records update all three.
            theRadar = radarpd300;
            recplayback.TheRadar = radarpd300;
            chartTargetsRange.Init(radarpd300, recplayback, playbackmode);

            try
            {
                // Only speedlane radars carry a separation, which is shown with three decimals.
                if ((theRadar != null) && (theRadar is radar_speedlane))
                {
                    textBoxRdr0Rdr1SepFt.Text = (theRadar as radar_speedlane).radarSeparationFeet.ToString("0.000");
                }
            }
            catch
            {
                MessageBox.Show("Enable to determine what radar separation to use. Make sure to enter the correct value in box on this page.");
            }
        }


        /// <summary>
        /// Calls the radar interface to process the configuration in the
        /// target file and apply them to the local radar copy...
        /// </summary>
        /// <param name="var"></param>
        /// <param name="val"></param>
        private void recplayback_cfgvar(string var, string val)
        {
            // newval receives the parsed value for the lane variables and LD further down.
            short newval = 0;
            
            if (var.Equals("TYPE"))
            {
                Console.WriteLine("Target file for radar type {0}", val);
                // TYPE replaces theRadar with a new object, so every key handled after it applies
                // to that object.
                recplayback_initRadarType(val);
                theRadar.SetTag("TYPE",val);
                return;
            }

            if (var.Equals("RNGMAX"))
            {
                int newvali = 0;
                int.TryParse(val, out newvali);
                Console.WriteLine("RNGMAX={0}", newvali);
                theRadar.SetTag("RNGMAX", val);
                // The Y axis of the single-target chart is set from maxDisplayRange on the radar
                // cast to radar_pd300.
                this.chartOneTargetRange.SetYaxisLimits(0, (float)(theRadar as radar_pd300).maxDisplayRange);
                return;
            }
            if (var.Equals("RNGRES"))
            {
                int newvali = 0;
                int.TryParse(val, out newvali);
                Console.WriteLine("RNGRES={0}", newvali);
                theRadar.SetTag("RNGRES", val);
                // The tag keeps the raw string, while the chart gets the parsed integer, which is
                // 0 if parsing fails.
                this.chartTargetsRange.PD300RngRes = newvali;
                return;
            }
            if (var.Equals("MPH16"))
            {
                int newvali = 0;
                int.TryParse(val, out newvali);
                Console.WriteLine("MPH16={0}", newvali);
                theRadar.SetTag("MPH16", val);
                this.chartTargetsRange.PD300MPH16 = newvali;
                return;
            }           
            if (var.Equals("CYCLE"))
            {                
                // CYCLE has no return, so it continues through the checks below.
                theRadar.SetTag("CYCLE", val);                
            }
            if (var.Equals("SD"))
            {
                int newvali = 0;
                int.TryParse(val, out newvali);
                Console.WriteLine("SD={0}", newvali);                
                // SD arrives in milliseconds and is shown negated in seconds. For example, 250 is
                // shown as "-0.25".
                this.textBoxRdr0Rdr1DelayMS.Text = ((float)newvali / 1000.0f * -1.0f).ToString();
                // The cast to short wraps values outside its range. For example, 40000 becomes
                // -25536.
                theRadar["SD"] = (short)newvali;
                return;
            }
            if (var.Equals("UN"))
            {
                int newvali = 0;
                int.TryParse(val, out newvali);
                Console.WriteLine("UN={0}", newvali);
                theRadar["UN"] = (short)newvali;
                return;
            }
            if (var.Equals("UR"))
            {
                int newvali = 0;
                int.TryParse(val, out newvali);
                Console.WriteLine("UR={0}", newvali);
                theRadar["UR"] = (short)newvali;
                // Sets the chart's incoming direction from the radar cast to radar_bike_track.
                chartTargetsRange.SetIsIncomingLeftToRightForLiveTargets(
                    (theRadar as radar_bike_track).IsIncomingDirectionRightToLeft);
                return;
            }
            radar_pd300 pd300 = theRadar as radar_pd300;

            // Distances are scaled by 1.0 for meters or FPS units and by 0.1 otherwise, and the
            // factor is passed to the lane setup.
            double distanceadjust = (pd300.units == radarunits.UN_METERS || pd300.units == radarunits.UN_FPS)
                ? 1.0 : 0.1; //hack around for BTPro using meters and FPS and the metric system, while PD300 all uses English.


            // The lane index is the name's position in LaneVariables.
            int varindex = 0;
            foreach (String lanevar in LaneRadarVariables.LaneVariables)
            {
                if (lanevar.Equals(var))
                {
                    short.TryParse(val, out newval);                    
                    // The low byte and high byte of the value are passed as separate lane
                    // parameters. For example, 7690 (0x1E0A) gives 10 and 30.
                    chartTargetsRange.InitLanes( (byte)varindex, (byte)(newval & 0x00FF), (byte)((newval & 0xFF00) >> 8), distanceadjust,
                        double.MaxValue); //no target filter for the PD300...
                    theRadar[lanevar] = newval;
                    // Lane config is sent on to recplayback after every lane variable, so it
                    // always holds the lanes set so far.
                    recplayback.notifyLaneConfig(chartTargetsRange.GetLanes());
                    return;
                }
                varindex++;
            }
            if (var.Equals("LD"))
            {
                short.TryParse(val, out newval);
                bool originatCenter = false;
                // Bit i of LD sets lane i to direction RIGHT. LD=5 sets lanes 0 and 2, and
                // OriginAtCenter turns true if any bit is set. Lanes whose bits are clear are left
                // as they were.
                for (varindex = 0; varindex < LaneRadarVariables.LaneVariables.Count; varindex++)
                {
                    if ((newval & (1 << varindex)) == (1 << varindex))
                    { //test if the buit was set, if so, set the lane positive
                        chartTargetsRange.SetLaneLocation(varindex, ChartRecorder.lanedef.laneDirection.RIGHT);
                        originatCenter = true;
                    }
                }
                this.chartTargetsRange.OriginAtCenter = originatCenter;
                theRadar["LD"] = newval;
                return;
            }                        
        }


        #region VIDEO STUFF...
        //---------------------



        /// <summary>
        /// When targets are playing back from a file, processing the packed array
        /// and enqueuing the targets which are dequeued at the targetPlot preproc
        /// timer.
        /// </summary>
        /// <param name="packedTargetArray"></param>
        /// <param name="numtargets"></param>
        /// <param name="streamPcktCnt"></param>
        /// <param name="rdrnum"></param>
        private void recplayback_QplotTgts(byte[] packedTargetArray, int numtargets, uint streamPcktCnt, radarnum rdrnum)
        {
            // Packets arriving before the queue exists are dropped.
            if (playbackPlotTargetsQ == null)
                return;

            playbackTargetForPlot qput = new playbackTargetForPlot();

            qput.packedTargetArray = packedTargetArray;
            qput.numtargets = numtargets;
            qput.streamPcktCnt = streamPcktCnt;
            qput.rdrnum = rdrnum;

            // The queue is shared with the timer-driven drain in recplayback_ProcessTargets, so
            // both sides take the same lock.
            lock (playbackPlotTargetsQ)
            {
                playbackPlotTargetsQ.Enqueue(qput);
            }
        }

        /// <summary>
        /// Drains the whole queue in one tick. The lock is held only for each count and dequeue, so
        /// new packets can be queued while a target is plotted. Packets queued after the last empty
        /// check wait for the next tick.
        /// </summary>
        private void recplayback_ProcessTargets()
        {
            playbackTargetForPlot qget;
            int qcnt = 0;

            lock (playbackPlotTargetsQ)//efficient to get the count of items in the Q
            {
                qcnt = playbackPlotTargetsQ.Count;
                if (qcnt > 0)
                {
                    qget = playbackPlotTargetsQ.Dequeue();
                }
                else
                {
                    return;
                }
            }
            do
            {

                //putting the logic in here so that the buttons will work even when there are
                //not targets present...
                if (qget.rdrnum == radarnum.PD300RDR0)
                {
                    // The packet count, time and target totals are refreshed only on every 40th
                    // packet from radar 0.
                    if ((qget.streamPcktCnt % 40) == 0)//cpu usage was high so limit number of times we do this...
                    {
                        labelNumStrmPckts.Text = qget.streamPcktCnt.ToString();

                        // Packets are converted to seconds and the video lag is added. For
                        // example, 754.3 s is shown as "12:34.3sec".
                        double timstaSec = theRadar.PacketCntToSec(qget.streamPcktCnt) + recplayback.VideoLagSecs;
                        int timemin = (int)timstaSec / 60;
                        double timesec = timstaSec - (timemin * 60);

                        labelNumStrmPckts2.Text = timemin.ToString() + ":" + timesec.ToString("F1") + "sec";
                        labelTotalValidTgtsRdr1.Text = chartTargetsRange.getTargetCount(0).ToString();
                        labelTotalValidTgtsRdr2.Text = chartTargetsRange.getTargetCount(1).ToString();

                    }
                    // Every 30 seconds' worth of radar 0 packets, the video is cued to the
                    // matching time.
                    if (qget.streamPcktCnt % theRadar.PacketSecsToCnt(30) == 0)
                        recplayback.CueVideoToSecs = theRadar.PacketCntToSec(qget.streamPcktCnt);
                }
                chartTargetsRange.ProcessPlaybackTarget(qget);
                // The next item is fetched after plotting. When the count is 0, qget keeps the old
                // item, but the loop ends without using it.
                lock (playbackPlotTargetsQ)//efficient to get the count of items in the Q
                {
                    qcnt = playbackPlotTargetsQ.Count;
                    if (qcnt > 0)
                    {
                        qget = playbackPlotTargetsQ.Dequeue();
                    }
                }
            }
            while (qcnt > 0);
        }

        /// <summary>
        /// Passes zero steps for both radars with default step modes, so the view is stepped again
        /// by zero using the new offset.
        /// </summary>
        private void numericUpDownRdr1Offset_ValueChanged(object sender, EventArgs e)
        {
            PD300TargetStepMode[] stepmode = new PD300TargetStepMode[2];
            int[] steps = new int[2];
            ManuallyStepTarget(steps, stepmode);
        }

        /// <summary>
        /// In these step buttons, index 0 is radar 0 and index 1 is radar 1, with -1 stepping left
        /// and +1 stepping right, all in the default step mode.
        /// </summary>
        private void buttonRdr0TgtLeft_Click(object sender, EventArgs e)
        {
            PD300TargetStepMode[] stepmode = new PD300TargetStepMode[2];
            int[] steps = new int[2];
            steps[0] = -1;
            ManuallyStepTarget(steps, stepmode);
        }

        private void buttonRdr1TgtLeft_Click(object sender, EventArgs e)
        {
            PD300TargetStepMode[] stepmode = new PD300TargetStepMode[2];
            int[] steps = new int[2];
            steps[1] = -1;
            ManuallyStepTarget(steps, stepmode);
        }

        private void buttonRdr0TgtRight_Click(object sender, EventArgs e)
        {
            PD300TargetStepMode[] stepmode = new PD300TargetStepMode[2];
            int[] steps = new int[2];
            steps[0] = 1;
            ManuallyStepTarget(steps, stepmode);
        }

        private void buttonRdr1TgtRight_Click(object sender, EventArgs e)
        {
            PD300TargetStepMode[] stepmode = new PD300TargetStepMode[2];
            int[] steps = new int[2];
            steps[1] = 1;
            ManuallyStepTarget(steps, stepmode);
        }

        private void buttonTargetLive_Click(object sender, EventArgs e)
        {
            // Only clears playbackmode. The end buttons then read the live target lists instead of
            // the file lists.
            playbackmode = false;
        }

        private void buttonRdr0LoggedTgtRight_Click(object sender, EventArgs e)
        {
            // The logged-target buttons step by one in NextLoggedTarget mode.
            PD300TargetStepMode[] stepmode = { PD300TargetStepMode.NextLoggedTarget, PD300TargetStepMode.NextLoggedTarget };
            int[] steps = new int[2];
            steps[0] = 1;
            ManuallyStepTarget(steps, stepmode);
        }

        private void buttonRdr1LoggedTgtRight_Click(object sender, EventArgs e)
        {
            PD300TargetStepMode[] stepmode = { PD300TargetStepMode.NextLoggedTarget, PD300TargetStepMode.NextLoggedTarget };
            int[] steps = new int[2];
            steps[1] = 1;
            ManuallyStepTarget(steps, stepmode);
        }

        private void buttonRdr0LoggedTgtLeft_Click(object sender, EventArgs e)
        {
            PD300TargetStepMode[] stepmode = { PD300TargetStepMode.NextLoggedTarget, PD300TargetStepMode.NextLoggedTarget };
            int[] steps = new int[2];
            steps[0] = -1;
            ManuallyStepTarget(steps, stepmode);
        }

        private void buttonRdr1LoggedTgtLeft_Click(object sender, EventArgs e)
        {
            PD300TargetStepMode[] stepmode = { PD300TargetStepMode.NextLoggedTarget, PD300TargetStepMode.NextLoggedTarget };
            int[] steps = new int[2];
            steps[1] = -1;
            ManuallyStepTarget(steps, stepmode);
        }

        private void buttonRdr0LoggedTargetStart_Click(object sender, EventArgs e)
        {
            PD300TargetStepMode[] stepmode = { PD300TargetStepMode.NextLoggedTarget, PD300TargetStepMode.NextLoggedTarget };
            int[] steps = new int[2];
            // The radar's shown-target index is set to 0 and then a zero step is made in
            // logged-target mode.
            tgshown[0] = 0;
            ManuallyStepTarget(steps, stepmode);
        }

        private void buttonRdr1LoggedTargetStart_Click(object sender, EventArgs e)
        {
            PD300TargetStepMode[] stepmode = { PD300TargetStepMode.NextLoggedTarget, PD300TargetStepMode.NextLoggedTarget };
            int[] steps = new int[2];
            tgshown[1] = 0;
            ManuallyStepTarget(steps, stepmode);
        }

        private void buttonRdr0LoggedTargetsEnd_Click(object sender, EventArgs e)
        {
            Targets tgtlst;
            if (playbackmode)
            {
                // The target list comes from the file in playback mode and from the live list
                // otherwise.
                tgtlst = chartTargetsRange.CompleteTargetsInFile[0];
            }
            else
            {
                tgtlst = chartTargetsRange.LiveCompleteTargets[0];
            }
            PD300TargetStepMode[] stepmode = { PD300TargetStepMode.NextLoggedTarget, PD300TargetStepMode.NextLoggedTarget };
            int[] steps = new int[2];
            // The index is set to the last target. With an empty list this gives -1.
            tgshown[0] = tgtlst.numtgts - 1;
            ManuallyStepTarget(steps, stepmode);
        }

        private void buttonRdr1LoggedTargetsEnd_Click(object sender, EventArgs e)
        {
            Targets tgtlst;
            if (playbackmode)
            {
                tgtlst = chartTargetsRange.CompleteTargetsInFile[1];
            }
            else
            {
                tgtlst = chartTargetsRange.LiveCompleteTargets[1];
            }
            PD300TargetStepMode[] stepmode = { PD300TargetStepMode.NextLoggedTarget, PD300TargetStepMode.NextLoggedTarget };
            int[] steps = new int[2];
            tgshown[1] = tgtlst.numtgts - 1;
            ManuallyStepTarget(steps, stepmode);
        }
        #endregion VIDEO STUFF...

        // A double click shows the playback controls of this panel, which the form hides at start.
        private void splitContainer2_Panel1_DoubleClick(object sender, EventArgs e)
        {
            // Makes every child of the panel visible, including any that were hidden for another
            // reason.
            foreach (Control c in splitContainer2.Panel1.Controls) c.Visible = true;
        }

        private void labelUnits_DoubleClick(object sender, EventArgs e)
        {
            splitContainer2_Panel1_DoubleClick(sender, e);
        }

        private void SerialPortForm_DoubleClick(object sender, EventArgs e)
        {
            splitContainer2_Panel1_DoubleClick(sender, e);
        }

        private void buttonSyncVideo_Click(object sender, EventArgs e)
        {
            // Shows a placeholder until recplayback raises the lead/lag change event, which writes
            // the new value into this box.
            textBoxVideoLagSec.Text = "Wait..";
            recplayback.VehicleInVideoNow();
        }

        void loadVideoFile()
        {
            OpenFileDialog viewofileDlg = new OpenFileDialog();

            viewofileDlg.Filter = StringResources.STR_ViewoFilesSelection;

            if (viewofileDlg.ShowDialog() != DialogResult.OK)
                return;

            // uint.Parse throws if the pump-rate box does not hold a non-negative integer.
            recplayback.InitVideoIf(uint.Parse(textBoxPacketPumpRateMS.Text), viewofileDlg.FileName);
        }

        void recplayback_videoLoadedEvent()
        {
            // When called from another thread, the handler runs itself again on the UI thread
            // through Invoke and returns.
            if (this.InvokeRequired)
            {
                this.Invoke((RecAndPlaybackVideoClass.VideoLoadedHandler)recplayback_videoLoadedEvent);
                return;
            }
            buttonSyncVideo.Enabled = true;
        }

        void recplayback_videoLeadLagChangeEvent(float videoleadlagsecs)
        {
            if (this.InvokeRequired)
            {
                // Same UI-thread re-entry as above, passing the lead/lag value along.
                this.Invoke((RecAndPlaybackVideoClass.VideoLeadLagHandler)recplayback_videoLeadLagChangeEvent, videoleadlagsecs);
                return;
            }
            textBoxVideoLagSec.Text = ((videoleadlagsecs)).ToString();
        }

        private void buttonLoadVideo_Click(object sender, EventArgs e)
        {
            loadVideoFile();
        }

        private void textBoxVideoLagSec_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter. Any other key only marks the box yellow as unapplied.
            if (e.KeyChar.CompareTo(Convert.ToChar(13)) == 0)
            {
                // Double.Parse throws on text that is not a number.
                recplayback.VideoLagSecs = Double.Parse(textBoxVideoLagSec.Text);
                e.Handled = true;
                textBoxVideoLagSec.BackColor = System.Drawing.Color.White;
            }
            else
            {
                textBoxVideoLagSec.BackColor = System.Drawing.Color.Yellow;
            }
        }

        private void textBoxPacketPumpRateMS_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.CompareTo(Convert.ToChar(13)) == 0)
            {
                // Input that is not a non-negative number is not applied and the box stays yellow.
                uint pumpRateMS;
                if (!uint.TryParse(textBoxPacketPumpRateMS.Text, out pumpRateMS))
                {
                    e.Handled = true;
                    return;
                }
                // A valid rate takes effect at once, and the box goes back to white.
                recplayback.ReqTgtPumpTimerMS = pumpRateMS;
                e.Handled = true;
                textBoxPacketPumpRateMS.BackColor = System.Drawing.Color.White;

            }
            else
            {
                textBoxPacketPumpRateMS.BackColor = System.Drawing.Color.Yellow;
            }
        }

        private void checkBoxAutoSlowWhenTgtsPresent_CheckedChanged(object sender, EventArgs e)
        {
            recplayback.AutoSlowOnTgts = checkBoxAutoSlowWhenTgtsPresent.Checked;
        }

        private void buttonPause_Click(object sender, EventArgs e)
        {
            // Clicks before recplayback exists do nothing.
            if (recplayback == null)
                return;
            if (recplayback.IsPaused)
            {
                // The caption shows the action a click will now take: "| |" while playing and "|>"
                // while paused.
                this.buttonPause.Text = "| |";
                recplayback.ReqPause = false;
            }
            else
            {
                this.buttonPause.Text = "|>";
                recplayback.ReqPause = true;
            }
        }

        private void radioButtonTargetPlaybackRealTime_CheckedChanged(object sender, EventArgs e)
        {
            recplayback.DoRealTime = radioButtonTargetPlaybackRealTime.Checked;
        }

        private void textBoxTgtSkipToTS_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.CompareTo(Convert.ToChar(13)) == 0)
            {
                int skipToTgtTS = 0;
                try
                {
                    skipToTgtTS = int.Parse(textBoxTgtSkipToTS.Text);
                }
                catch
                {
                    textBoxTgtSkipToTS.BackColor = System.Drawing.Color.Red;
                    textBoxTgtSkipToTS.Text = "Inval";
                    return;
                }
                // The box turns red during the skip and white after it. Invoke called from the UI
                // thread runs the skip synchronously.
                textBoxTgtSkipToTS.BackColor = System.Drawing.Color.Red;
                Invoke((MethodInvoker)(() =>
                {
                    recplayback.SkipTgtsToTS(skipToTgtTS);
                }));
                textBoxTgtSkipToTS.BackColor = System.Drawing.Color.White;
                e.Handled = true;
                // After the skip, playback that is running is paused by the pause button, and
                // playback that is already paused stays paused.
                if (recplayback.IsPaused)
                {
                    return;
                }
                else
                {
                    this.buttonPause.PerformClick();
                }
            }
            else
            {
                textBoxTgtSkipToTS.BackColor = System.Drawing.Color.Yellow;
            }
        }

        private void textBoxVideoLagSec_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.CompareTo(Convert.ToChar(13)) == 0)
            {
                try
                {
                    // If parsing fails, the box is cleared and the video lag keeps its previous
                    // value, but the box still turns white.
                    recplayback.VideoLagSecs = Single.Parse(textBoxVideoLagSec.Text);
                }
                catch
                {
                    textBoxVideoLagSec.Text = "";
                }
                e.Handled = true;
                textBoxVideoLagSec.BackColor = System.Drawing.Color.White;

            }
            else
            {
                textBoxVideoLagSec.BackColor = System.Drawing.Color.Yellow;
            }
        }

        private void buttonDelayEstComps_Click(object sender, EventArgs e)
        {
            GenManualDelayEstComps();
        }
    }
}
