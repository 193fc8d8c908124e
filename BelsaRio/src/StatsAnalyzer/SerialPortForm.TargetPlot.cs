/*
 * Drives the target-plot side of the radar streaming form. It formats radar configuration tags as
 * text and drains queued packets to a file, then closes the file and opens Explorer at it. It runs
 * a progress dialog on the UI thread and paints lane and output indicators from bitmasks.
 * Per-radar error text is queued and then flushed to labels and the terminal. Completed targets
 * from two radars are paired through TargetSummaryList, and the chart axes, lanes and a per-target
 * detail window are set up from the current radar.
 */
using DevExpress.XtraReports.UI;
using BelsaRio.Core;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;


namespace BelsaRio.StatsAnalyzer 
{
public partial class SerialPortForm : Form
{

//======= BIKE TRACK ==========

    private string GetRTGInfoTagsForRadar( BelsaRio.Models.Comm.radar_pd300 bikeTrack)
    {
             // Builds one " NAME=value" line per tag, each ending in CRLF, in a fixed order: TYPE,
             // RNGMAX, RNGRES, MPH16, CYCLE, L1 to L6, the extra lanes for radar_speedlane, then
             // SD, UN, and UR for radar_bike_track.
             System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            string newline = "\r\n";

            stringBuilder.Append( " TYPE=" + bikeTrack.GetTag("TYPE") + newline);
            stringBuilder.Append( " RNGMAX=" + bikeTrack.maxRange + newline);
            stringBuilder.Append( " RNGRES=" + bikeTrack.resEngMils +newline);
            stringBuilder.Append( " MPH16=" + bikeTrack.mph16 + newline);
            // Only CYCLE gets a fallback: a null or empty tag is written as 10000. Every other
            // value is written as returned, even when empty.
            string s = bikeTrack.GetTag("CYCLE");
            if (string.IsNullOrEmpty(s))
                s = "10000";
            stringBuilder.Append(" CYCLE=" + s + newline);
            stringBuilder.Append( " L1=" + bikeTrack["L1"] + newline);
            stringBuilder.Append( " L2=" + bikeTrack["L2"] + newline);
            stringBuilder.Append( " L3=" + bikeTrack["L3"] + newline);
            stringBuilder.Append( " L4=" + bikeTrack["L4"] + newline);
            stringBuilder.Append( " L5=" + bikeTrack["L5"] + newline);
            stringBuilder.Append( " L6=" + bikeTrack["L6"] +newline);
            // An `is` test, so any subtype of radar_speedlane also gets the seven extra entries,
            // in the order L7, L8, L9, La, Lb, Lc, LD.
            if (bikeTrack is BelsaRio.Models.Comm.radar_speedlane)
            {
                stringBuilder.Append(" L7=" + bikeTrack["L7"] + newline);
                stringBuilder.Append(" L8=" + bikeTrack["L8"] + newline);
                stringBuilder.Append(" L9=" + bikeTrack["L9"] + newline);
                stringBuilder.Append(" La=" + bikeTrack["La"] + newline);
                stringBuilder.Append(" Lb=" + bikeTrack["Lb"] + newline);
                stringBuilder.Append(" Lc=" + bikeTrack["Lc"] + newline);
                stringBuilder.Append(" LD=" + bikeTrack["LD"] + newline);   

            }
            stringBuilder.Append(" SD=" + bikeTrack["SD"] + newline);
            stringBuilder.Append(" UN=" + bikeTrack["UN"] + newline);
            // UR is appended last and only for radar_bike_track instances (or subtypes), after SD
            // and UN.
            if (bikeTrack is BelsaRio.Models.Comm.radar_bike_track)
                stringBuilder.Append(" UR=" + bikeTrack["UR"] + newline);

            return stringBuilder.ToString();

    }



    private void pkStrmTimer_BikeTrack_Tick(object sender, EventArgs e)
    {
        // Each tick drains whatever packets are queued and saves them. The same drain runs once
        // more during cleanup, so no packets are left behind at disconnect.
        deQandSaveAllPackets_BikeTrack();
    }

    void recPk_cleanup_before_disconnect_bike_track()
    {
        // Nothing is torn down when slot 0 has no radar. In that case the timer keeps running and
        // the peak file stays open.
        if (connecteradar[0] == null)
            return;

        (getGenericRadarConnectedObject() as BelsaRio.Models.Comm.radar_pd300).allTargetStreamEn = false;
        // The timer is stopped and unsubscribed before the final drain, so no further tick can run
        // the drain after the file below is closed and nulled.
        if (pkStrmTimer != null)
        {
            pkStrmTimer.Stop();
            pkStrmTimer.Tick -= new System.EventHandler(pkStrmTimer_BikeTrack_Tick);
            pkStrmTimer.Dispose();
            pkStrmTimer = null;
        }
        // The final drain has to come before peakFile is closed, so packets queued after the last
        // tick are still written to it.
        deQandSaveAllPackets_BikeTrack();
        peakFile?.Close();
        peakFile = null;

        if (!string.IsNullOrEmpty(pkfilename))
        {
            // Collapses each doubled backslash into one, e.g. C:\\logs\\pk.csv becomes
            // C:\logs\pk.csv. Explorer's /select then opens the folder with that file highlighted.
            pkfilename = pkfilename.Replace(@"\\", @"\");
            string argument = string.Format(@"/e, /select, ""{0}""", pkfilename);
            ProcessStartInfo info = new ProcessStartInfo();
            info.FileName = "explorer";
            info.Arguments = argument;
            Process.Start(info);
        }
        
    }


    private void ProgressBarForm_Closed(Object sender, EventArgs eventArgs)
    {
        // The create branch of showupdate disables this form. Closing the progress window
        // re-enables it here.
        if (!this.Enabled)
            this.Enabled = true;
    }

    void showupdate(int pct, string var, string val, BelsaRio.Models.Comm.progressenum state)
    {
        // The progress form and bar are created lazily on the UI thread via Invoke and kept in the
        // shared frm and progress fields. Later calls reuse them until a close path sets frm back
        // to null.
        if (frm == null)
        {
            try
            {
                this.Invoke(new MethodInvoker(delegate ()
                {
                    frm = new Form();
                    frm.Name = "Progress";
                    frm.Text = "Variable Progress";
                    frm.MinimizeBox = false; frm.MaximizeBox = false;
                    frm.Size = new Size(300, 100);
                    progress = new ProgressBar();
                    Point location = new Point(20, 20);
                    progress.Location = location;
                    progress.Size = new Size(250, 25);
                    progress.Style = ProgressBarStyle.Continuous;
                    progress.Maximum = 100;
                    progress.Minimum = 0;
                    frm.Controls.Add(progress);
                    Label label = new Label();
                    label.Location = new Point(20, 5);
                    label.Name = "Label";
                    label.Text = string.Empty;
                    frm.Controls.Add(label);
                    progress.Name = "Variable Read Progress";
                    frm.FormClosed += new FormClosedEventHandler(ProgressBarForm_Closed);
                }));
            }
            catch (System.InvalidOperationException e)
            {
                // A failed Invoke here is only logged. frm stays null and execution goes on to the
                // state branch below.
                HRLog.Log.Error(e.Message + ".");
            }


        }
        if (state == BelsaRio.Models.Comm.progressenum.create)
        {
            try
            {
                this.Invoke(new MethodInvoker(delegate ()
                {
                    // Disables the main form for as long as the dialog is up. It is turned back on
                    // by ProgressBarForm_Closed or by the catch below.
                    this.Enabled = false;
                    frm.Show(this);
                    frm.StartPosition = FormStartPosition.CenterParent;
                    progress.Show();
                    progress.Value = 0;
                    frm.Controls["Label"].Text = string.Empty;
                    frm.TopMost = true;
                }));
            }
            catch (Exception e)
            {
                // On any failure while showing, the PD300 tab is hidden, the dialog is closed and
                // cleared, the form is re-enabled, and the exception is rethrown to the caller.
                tabControl.Controls["tabPagePD300rt"].Visible = false;
                HRLog.Log.Error(e.Message + ".");
                frm?.Close();
                frm = null;
                this.Enabled = true;
                throw e;
            }


        }
        else if (state == BelsaRio.Models.Comm.progressenum.update)
        {
            this.Invoke(new MethodInvoker(delegate()
            {
                try
                {
                    using (HRLog.Log.InfoCall())
                    {
                        // The bar's range was set to 0–100 when it was built, so a pct outside
                        // that range makes ProgressBar throw ArgumentOutOfRangeException. That
                        // lands in the catch below, which closes the dialog and rethrows out of
                        // Invoke.
                        progress.Value = pct;
                        if (frm != null)
                        frm.Controls["Label"].Text = @var + "=" + val;
                        HRLog.Log.Info(string.Format("pct(showupdate)={0}", pct));
                    }
                }
                catch (Exception e)
                {
                    // The tab is hidden only if the tab control actually contains it. After that,
                    // the error is logged together with the variable, its value and the pct.
                    if (tabControl.Controls.ContainsKey("tabPagePD300rt"))
                        tabControl.Controls["tabPagePD300rt"].Visible = false;
                    HRLog.Log.Error(string.Format("{0}. {1} = {2}. pct = {3}", e.Message, @var, val, pct));
                    if (frm != null && !frm.IsDisposed)
                        frm.Invoke(new MethodInvoker(delegate ()
                        {
                            frm.Close();
                        }));
                    frm = null;

                    throw e;
                }
            }));

        }
        else
        {
            try
            {
                this.Invoke(new MethodInvoker(delegate ()
                {
                    // Every state other than create and update counts as finished: the bar is
                    // hidden and frm is cleared, so the next call builds a fresh dialog.
                    progress.Hide();
                    frm?.Close();
                    frm = null;

                }));


            }
            catch (System.InvalidOperationException e)
            {
                HRLog.Log.Error(e.Message + ".");
                if (frm != null && !frm.IsDisposed)
                    frm.Invoke(new MethodInvoker(delegate ()
                    {
                        frm.Close();
                    }));
                frm = null;
            }

        }
    }

    // update the LED on the screen
    void ChartTargetsRange_ReceivedLaneStreamPacket(byte presence, byte iostate)
    {
        // Bit i of presence lights lane button i+1, and bit i of iostate lights output button i+1.
        // Only the low six bits are read. Example: presence 0x05 turns L1 and L3 green and the
        // other four gray.
        Button[] laneLeds = { buttonL1, buttonL2, buttonL3, buttonL4, buttonL5, buttonL6 };
        Button[] iopins = { buttonOP1, buttonOP2, buttonOP3, buttonOP4, buttonOP5, buttonOP6 };
        for (int i = 0; i < laneLeds.Length; i++)
        {
            if ((presence & (1 << i)) == (1 << i))
            {
                laneLeds[i].BackColor = Color.Green;
            }
            else
            {
                laneLeds[i].BackColor = Color.Gray;
            }
        }

        for (int i = 0; i < iopins.Length; i++)
        {
            if ((iostate & (1 << i)) == (1 << i))
            {
                iopins[i].BackColor = Color.Green;
            }
            else
            {
                iopins[i].BackColor = Color.Gray;
            }
        }
    }

    void TimerErrMessageLabelClear_Tick(object sender, EventArgs e)
    {
        // Clears both radars' error labels, then stops itself, so each error started by
        // ChartTargetsRange_ErrorMessageDetected is cleared by one tick.
        labelTargetErrMsg.Text = string.Empty;
        labelTargetErrMsg2.Text = string.Empty;
        timerErrMessageLabelClear.Stop();
    }

    void ChartTargetsRange_ErrorMessageDetected(int radarNum, string errorMsg)
    {
        // Text is appended to the pending message for that radar slot. UpdateStreamingLabels
        // writes it out and then empties it.
        errmsg[(int)radarNum] += errorMsg;
        UpdateStreamingLabels(true);
        timerErrMessageLabelClear.Start();
    }

    void UpdateStreamingLabels(bool updatenow)
    {
        // For each radar slot with pending text, the text goes to that slot's label and to the
        // terminal. The terminal gets a gray timestamp, then the message in red tagged with the
        // radar name, then a blank line. The pending text is then cleared so it is written only
        // once.
        if (errmsg[(int)radarnum.RADAR0].Length > 0)
        {
            labelTargetErrMsg.Text = errmsg[(int)radarnum.RADAR0];
            rtextBoxRxTerm.SelectionColor = Color.Gray;
            rtextBoxRxTerm.SelectedText = DateTime.Now.ToLongTimeString() + ":";
            rtextBoxRxTerm.SelectionColor = Color.Red;
            rtextBoxRxTerm.SelectedText = "[" + radarnum.RADAR0 + "]" + errmsg[(int)radarnum.RADAR0] + "\n";
            rtextBoxRxTerm.SelectedText = "\n";
            rtextBoxRxTerm.ScrollToCaret();
            errmsg[(int)radarnum.RADAR0] = "";
        }

        if (errmsg[(int)radarnum.RADAR1].Length > 0)
        {
            labelTargetErrMsg2.Text = errmsg[(int)radarnum.RADAR1];
            rtextBoxRxTerm.SelectionColor = Color.Gray;
            rtextBoxRxTerm.SelectedText = DateTime.Now.ToLongTimeString() + ":";
            rtextBoxRxTerm.SelectionColor = Color.Red;
            rtextBoxRxTerm.SelectedText = "[" + radarnum.RADAR1 + "]" + errmsg[(int)radarnum.RADAR1] + "\n";
            rtextBoxRxTerm.SelectedText = "\n";
            rtextBoxRxTerm.ScrollToCaret();
            errmsg[(int)radarnum.RADAR1] = "";
        }
    }

    void ControlPD300streaming(bool enable)
    {
        // Disabling stops the chart and returns; any other value starts it.
        if (enable == false)
         {
            chartTargetsRange.Stop();

             return;
         }

        chartTargetsRange.Start();
    }

    int GetPD300RNGRES()
    {
        // The value comes from the first available source: the live radar's resEngMils, a cached
        // nonzero pd300rngres, the selected connected radar, and finally a default of 250 or 375
        // chosen by the intersection-mode menu item. The default is cached, so toggling that menu
        // item later does not change the result.
        if (theRadar != null)
        {
            return (theRadar as BelsaRio.Models.Comm.radar_pd300).resEngMils;
        }
        if (pd300rngres != 0)
        {
            return pd300rngres;
        }
        if (connecteradar[(int)selectedRadarNum] != null)
        {
            return (connecteradar[(int)selectedRadarNum]).pd300resengMils;
        }
        if (setIntersectionModeToolStripMenuItem.Checked)
        {
            pd300rngres = 250;
        }
        else
        {
            pd300rngres = 375;
        }
        return pd300rngres;
    }

    int GetPD300MPH16()
    {
        // Uses the same order as GetPD300RNGRES: live radar, cached nonzero pd300mph16, selected
        // connected radar, then a cached default of 241.
        if (theRadar != null)
        {
            return (theRadar as BelsaRio.Models.Comm.radar_pd300).mph16;
        }
        if (pd300mph16 != 0)
        {
            return pd300mph16;
        }
        if (connecteradar[(int) selectedRadarNum] != null )
        {
            return (connecteradar[(int)selectedRadarNum]).pd300mph16;
        }
        pd300mph16 = 241;
        return pd300mph16;
    }


    void InitPD300Config()
    {

        // Runs its body at most once. It needs a radar in slot 0, a non-null radarpd300 and
        // pd300inited[0] still false, and it sets that flag at the end so the chart event handlers
        // are not subscribed twice.
        if (connecteradar[(int)radarnum.RADAR0] == null)
            return;



        if (radarpd300  == null )
            return;

        if (pd300inited[(int)radarnum.RADAR0] != false)
            return;

            chartTargetsRange.ReceivedLaneStreamPacket += new Action<byte, byte>(ChartTargetsRange_ReceivedLaneStreamPacket);
            chartTargetsRange.ErrorMessageDetected += new Action<int, string>(ChartTargetsRange_ErrorMessageDetected);
            // Each received target is written as a tab-separated row: id, range and speed to one
            // decimal, then magBits.
            chartTargetsRange.TgtReceivedEvent += t => SendTargetInternalsToNotepad(string.Format("{0},\t{1:0.0},\t{2:0.0},\t{3}", t.id, t.rangeFt, t.speedMph, t.magBits));


        float maxrng = radarpd300.maxDisplayRange;

         
        // Init is given the playback recorder and the radar whose maxDisplayRange was read just
        // above. The single-target range chart then gets that range as its Y limit.
        chartTargetsRange.Init(radarpd300, recplayback, false);


        labelPD300RangeYaxis.Text = "Range [" + radarpd300.rangeunits + "]";
        chartOneTargetRange.SetYaxisLimits(0.0F, (float)maxrng);

        // The origin is centered when two radars are connected or the radar is a bike track. A
        // speedlane radar also forces it to centered further down.
        if (this.numConnectedRadar == 2 || radarpd300 is BelsaRio.Models.Comm.radar_bike_track)
        {
            chartTargetsRange.OriginAtCenter = true;
        }
        else
        {
            chartTargetsRange.OriginAtCenter = false;
        }
        showInternalDataAsTextToolStripMenuItem.Visible = true;

        if (radarpd300 is BelsaRio.Models.Comm.radar_speedlane)
        {
            // SD is shown as seconds with its sign flipped, e.g. SD=250 gives "-0.25". The write
            // goes through Invoke when called off the UI thread, and any exception is swallowed.
            short SD = 0;
            SD = radarpd300["SD"];
                try
                {
                        if (textBoxRdr0Rdr1DelayMS.InvokeRequired)
                        {
                            textBoxRdr0Rdr1DelayMS.Invoke(new MethodInvoker(delegate()
                            {
                                textBoxRdr0Rdr1DelayMS.Text = ((float)SD / 1000) *-1 + "";
                            }));
                        }
                        else
                        {
                            textBoxRdr0Rdr1DelayMS.Text = ((float)SD / 1000) * -1 + "";
                            
                        }
                }
                catch
                {

                }
            chartTargetsRange.OriginAtCenter = true;
        }

        pd300inited[(int) radarnum.RADAR0] = true;

    }



    /// <summary>
    /// Raised by applyMatch with both targets of each new pair, after their shared values are set
    /// and before reference values are copied across.
    /// </summary>
    private event TgtLogHandler TgtLogEvent;




    private bool attachedRefMPH(int timestamp, int rdrnum, double mph)
    {
        // Looks in the playback file's targets in playback mode and in the live list otherwise.
        // rdrnum 0 maps to index 0 and any other value to index 1. Returns false when no target
        // has that timestamp.
        Targets dest;
        if (playbackmode == true )
        {
        dest = chartTargetsRange.CompleteTargetsInFile[rdrnum == 0 ? 0 : 1];
        }
        else
        {
        dest = chartTargetsRange.LiveCompleteTargets[rdrnum == 0 ? 0 : 1];
        }
        TARGETHISTORY target = dest.GetTargetByTimeStamp(timestamp);
        if (target == null)
        {
            return false;
        }
        target.referenceSpeedMPH = mph;
        return true;
    }

    private bool attachedRefLength(int timestamp, int rdrnum, double length)
    {
        // Works like attachedRefMPH but stores a reference vehicle length. result stays false
        // unless a target is found.
        bool result = false;
        Targets dest;
        if (playbackmode == true)
        {
            dest = chartTargetsRange.CompleteTargetsInFile[rdrnum == 0 ? 0 : 1];
        }
        else
        {
            dest = chartTargetsRange.LiveCompleteTargets[rdrnum == 0 ? 0 : 1];
        }
        TARGETHISTORY target = dest.GetTargetByTimeStamp(timestamp);

        if (target != null)
        {
            target.referenceVehicleLenFt = length;
            result = true;
        }
        return result;
    }


    private TargetSummaryData FindTargetSummary(TARGETHISTORY tgt1, TARGETHISTORY tgt2)
    {
            // Returns the first unused summary whose two ids match and whose stored ages are at
            // least the targets' current ages, or null. A summary recorded before a target aged
            // further therefore no longer matches it.
            return TargetSummaryList.Find(
                delegate(TargetSummaryData summaryTarget)
                {
                    if ((summaryTarget.used == false) &&
                        (summaryTarget.id0 == tgt1.id) && (summaryTarget.age0 >= tgt1.age) &&
                        (summaryTarget.id1 == tgt2.id) && (summaryTarget.age1 >= tgt2.age))
                        return true;

                    return false;
                }
            );
    }

    private void applyMatch(TARGETHISTORY tgt1, TARGETHISTORY tgt2, Targets rdr1Completed, Targets rdr2Completed,  TargetSummaryData matchData)
    {
        // Each side stores the other's uid as its pair. The shared speed, length and direction are
        // then copied to both, and laneNo is turned from 1-based to 0-based (ShowTargetInfo adds
        // the 1 back).
        rdr1Completed.SetTargetPair(tgt1, tgt2.uid);
        rdr2Completed.SetTargetPair(tgt2, tgt1.uid);

        tgt1.speed = tgt2.speed = matchData.speed;
        tgt1.length = tgt2.length = matchData.length;
        tgt1.laneno = tgt2.laneno = matchData.laneNo -1;
        tgt1.direction = tgt2.direction = matchData.direction;

            // The validtgt check makes sure a target is counted and marked confirmed only on its
            // first match, even if it is matched again later.
            if (tgt1.validtgt == false)
            {
                tgt1.validtgt = true;
                countTarget(rdr1Completed.rdrNum);
                if (!rdr1Completed.MarkTargetConfirmed(tgt1, chartTargetsRange.ChartRange, null, null, this.GetPD300RNGRES(), theRadar, theRadar is BelsaRio.Models.Comm.radar_speedlane))
                {
                    Console.WriteLine("Unable to mark {0} confirmed", tgt1.id);
                }
            }

            if (tgt2.validtgt == false)
            {
                tgt2.validtgt = true;
                countTarget(rdr2Completed.rdrNum);
                if (!rdr2Completed.MarkTargetConfirmed(tgt2, chartTargetsRange.ChartRange, null, null, this.GetPD300RNGRES(), theRadar, theRadar is BelsaRio.Models.Comm.radar_speedlane))
                {
                    Console.WriteLine("Unable to mark {0} confirmed", tgt2.id);
                }
            
            }

        RecAndPlaybackVideoClass.videoRefData refmphdata;
        // The reference speed is recomputed only when reference data exists with nonzero X1 and
        // X2. It uses the smaller of the two targets' max-magnitude distances, and the new speed
        // replaces the stored one only when they differ by more than 0.1.
        refmphdata = this.FindRefMph(tgt1, (int)radarnum.RADAR0);
        if ((refmphdata != null) && (refmphdata.X2 != 0) && (refmphdata.X1 != 0))
        {
            RecAndPlaybackVideoClass.videoRefMPHmeasure r = new RecAndPlaybackVideoClass.videoRefMPHmeasure();
            double mt1 = tgt1.MaxMagTargetDist(this.GetPD300RNGRES(), theRadar);
            double mt2 = tgt2.MaxMagTargetDist(this.GetPD300RNGRES(), theRadar);
            double tgtdist;
            if (mt1 < mt2)
                tgtdist = mt1;
            else
                tgtdist = mt2;
            refmphdata.range = tgtdist;
            r.tgtDistance = tgtdist;
            var pixelfeet = r.calcPixelsTravelled(refmphdata.X1, refmphdata.Y1, refmphdata.X2, refmphdata.Y2);
            var newmph = r.calcMph((int) pixelfeet, (double)refmphdata.TimeElapsedSec);
            // tgtDistance is set back to 0 once the new speed has been computed.
            r.tgtDistance = 0;
            if (Math.Abs(refmphdata.Data - newmph) > 0.1)
            {
               Console.WriteLine("{0}:T{1} speed {2}, recalc {3}", refmphdata.rdrNum, refmphdata.tgtId, refmphdata.Data, newmph);
                refmphdata.Data = newmph;
                tgt1.referenceSpeedMPH = newmph;
                tgt2.referenceSpeedMPH = newmph;
            }
        }

        var u = "mph";
        var l = "ft";

        // Speed is rounded to a whole number. FPS and MPH radars show mph with feet rounded, and
        // MPS and KPH radars show kph with metres to one decimal. Example: 34.6 and 17.4 on an MPH
        // radar gives "35mph, 17ft". Any other unit keeps mph/ft with an empty length.
        var speed = (int)Math.Round(matchData.speed);
        string feetlen = String.Empty;
        switch (theRadar.units)
        {
            case BelsaRio.Models.Comm.radarunits.UN_FPS: u="mph"; l = "ft"; feetlen = Math.Round(matchData.length).ToString();break;
            case BelsaRio.Models.Comm.radarunits.UN_MPH : u = "mph"; l = "ft"; feetlen = Math.Round(matchData.length).ToString(); break;
            case BelsaRio.Models.Comm.radarunits.UN_MPS: u = "kph"; l = "m"; feetlen = matchData.length.ToString("0.0"); break;
            case BelsaRio.Models.Comm.radarunits.UN_KPH: u = "kph"; l = "m"; feetlen = matchData.length.ToString("0.0"); break;
        }


            var speedstr = speed + u + ", " + feetlen + l;
            // Use the PlotId so readout and colors match
            chartTargetsRange.SetPlotLabelString(tgt1.plotid, speedstr);

        // The summary is removed so it cannot pair another pair of targets.
        TargetSummaryList.Remove(matchData);

            if (TgtLogEvent != null)
                TgtLogEvent(tgt1, tgt2);

        // Runs after TgtLogEvent, so log handlers see tgt1's earlier reference values. A nonzero
        // value on tgt2 overwrites tgt1's.
        if (tgt2.referenceSpeedMPH != 0)
            tgt1.referenceSpeedMPH = tgt2.referenceSpeedMPH;
        if (tgt2.referenceVehicleLenFt != 0)
            tgt1.referenceVehicleLenFt = tgt2.referenceVehicleLenFt;

        if (tgt1.referenceSpeedMPH != 0)
            Console.WriteLine("T{0}:T{1} reference speed: {2}", tgt1.id, tgt2.id, tgt1.referenceSpeedMPH);
        if (tgt1.referenceVehicleLenFt != 0)
            Console.WriteLine("T{0}:T{1} reference length: {2}", tgt1.id, tgt2.id, tgt1.referenceVehicleLenFt);

    }


    /// <summary>
    /// Walks radar 0's completed targets and deletes any whose start is more than 15 seconds' worth
    /// of packets before streamPcktCnt. No ageing happens when the count is 0. For each unpaired
    /// target it scans radar 1's list the same way, and the first summary match is applied, ending
    /// the inner scan.
    /// </summary>
    private void UpdateDelayEstSpeeds(uint streamPcktCnt)
    {
        TARGETHISTORY rdr1target,  rdr2target, discardTarget;
        Targets rdr1Completed, rdr2Completed;

        TargetSummaryData matched = null;

        if (playbackmode == true)
        {
            rdr1Completed = chartTargetsRange.CompleteTargetsInFile[0];
            rdr2Completed = chartTargetsRange.CompleteTargetsInFile[1];
        }
        else
        {
            rdr1Completed = chartTargetsRange.LiveCompleteTargets[0];
            rdr2Completed = chartTargetsRange.LiveCompleteTargets[1];

        }


        // Pairing needs both radars' lists. If either is missing, nothing is aged out or matched.
        if ((rdr1Completed == null) || (rdr2Completed == null))
        {
            return;
        }

        rdr2target = null;
        rdr1target = rdr1Completed.GetNextTarget(null);


        while (rdr1target != null)
        {
            while ((rdr1target != null) && (streamPcktCnt != 0) && (streamPcktCnt - rdr1target.startts > theRadar.PacketSecsToCnt(15f)))
            {
                // The next target is fetched before the current one is deleted, so the walk
                // continues from a node that is still in the list.
                discardTarget = rdr1target;
                rdr1target = rdr1Completed.GetNextTarget(rdr1target);
                rdr1Completed.DelTarget(discardTarget);
            }

            if (rdr1target == null)
                break;
            // Targets that already have a pair are left as they are.
            if (rdr1target.targetPairId > 0)
            {
            }
            else
            {
                rdr2target = rdr2Completed.GetNextTarget(null);
                while (rdr2target != null)
                {
                    while (rdr2target != null  && streamPcktCnt != 0 && streamPcktCnt - rdr2target.startts > theRadar.PacketSecsToCnt(15f))
                    {
                        discardTarget = rdr2target;
                        rdr2target = rdr2Completed.GetNextTarget(rdr2target);
                        rdr2Completed.DelTarget(discardTarget);
                    }

                    if (rdr2target == null)
                        break;
                    if (rdr2target.targetPairId > 0)
                    {
                        // Second rdr2target is paired but first isn't; not our match.
                        // Loop around to another rdr2target.
                        rdr2target = rdr2Completed.GetNextTarget(rdr2target);
                        continue;
                    }
                    
                    matched = this.FindTargetSummary(rdr1target, rdr2target);
                    if (matched != null)
                    {
                        applyMatch(rdr1target, rdr2target, rdr1Completed, rdr2Completed,  matched);
                        break;
                    }
                    rdr2target = rdr2Completed.GetNextTarget(rdr2target);
                }
            }
            rdr1target = rdr1Completed.GetNextTarget(rdr1target);
        }
    }

    /// <summary>
    /// Disables pause and seek and subscribes the click handler; calling this again would subscribe
    /// it twice. X axes run from a negative window up to 0, counted in packets: 10 s on the main
    /// chart and 5 s on the single-target charts. Example: at 0.05 s per packet, the main axis is
    /// -200..0.
    /// </summary>
    public void initTargetPlot()
    {

        buttonPause.Enabled = false;
        buttonTargetSeek.Enabled = false;

        chartTargetsRange.TargetClick += new Action<int, int>(chartTargetsRange_targetClick);

        chartTargetsRange.SetXaxisLimits(0 - (int)(10.0 / BelsaRio.DAL.Comm.PD300ConvertUnitsStatic.PacketCntToSec(1)), 0);
        chartOneTargetRange.SetXaxisLimits(0 - (int)(5.0 / BelsaRio.DAL.Comm.PD300ConvertUnitsStatic.PacketCntToSec(1)), 0);

        chartOneTargetMag.SetXaxisLimits(0 - (int)(5.0 / BelsaRio.DAL.Comm.PD300ConvertUnitsStatic.PacketCntToSec(1)), 0);
        chartOneTargetSpeed.SetXaxisLimits(0 - (int)(5.0 / BelsaRio.DAL.Comm.PD300ConvertUnitsStatic.PacketCntToSec(1)), 0);
    }
    void reinitTargetPlot()
    {
        // Clears every chart and restores the same axis windows as initTargetPlot, without
        // touching the event subscriptions.
        chartTargetsRange.ClearAll();
        chartTargetsRange.SetXaxisLimits(0 - (int)(10.0 / BelsaRio.DAL.Comm.PD300ConvertUnitsStatic.PacketCntToSec(1)), 0);

        chartOneTargetRange.ClearAll();
        chartOneTargetMag.ClearAll();
        chartOneTargetSpeed.ClearAll();

        chartOneTargetRange.SetXaxisLimits(0 - (int)(5.0 / BelsaRio.DAL.Comm.PD300ConvertUnitsStatic.PacketCntToSec(1)), 0);
        chartOneTargetMag.SetXaxisLimits(0 - (int)(5.0 / BelsaRio.DAL.Comm.PD300ConvertUnitsStatic.PacketCntToSec(1)), 0);
        chartOneTargetSpeed.SetXaxisLimits(0 - (int)(5.0 / BelsaRio.DAL.Comm.PD300ConvertUnitsStatic.PacketCntToSec(1)), 0);
    }
    void reinitTargetPlot(BelsaRio.Models.Comm.radar_pd300 radar)
    {
        // Logs and does nothing for a null radar. Otherwise it clears only the three single-target
        // charts and sizes their 5 s windows with this radar's own packet timing.
        if (radar == null)
        {
            Console.WriteLine("reinitTargetPlot: radar = null");
            return;
        }
        chartOneTargetRange.ClearAll();
        chartOneTargetMag.ClearAll();
        chartOneTargetSpeed.ClearAll();

        chartOneTargetRange.SetXaxisLimits(0 - (int)(5.0 / radar.PacketCntToSec(1)), 0);
        chartOneTargetMag.SetXaxisLimits(0 - (int)(5.0 / radar.PacketCntToSec(1)), 0);
        chartOneTargetSpeed.SetXaxisLimits(0 - (int)(5.0 / radar.PacketCntToSec(1)), 0);
    }

    private void UpdateLaneLegendLocations()
    {
        // Each lane's legend sits at the midpoint of its start and stop distances, e.g. 10 and 22
        // give 16. Lanes that GetLane rejects keep their previous position.
        ChartRecorder.Lanes lanes = chartTargetsRange.GetLanes();
        for (int i = 0; i < lanes.Count; i++)
        {
            ChartRecorder.lanedef ld;
            if (lanes.GetLane(i, out ld))
            {
                laneLegendlocation[i] = (ld.startDistY + ld.stopDistY) / 2;
            }
        }
    }

    /// <summary>
    /// Must be called after any chartTargetsRange.ClearAll()
    /// </summary>
    void drawLanesOnPlot(BelsaRio.Models.Comm.radar_pd300 rdr)
    {
        // Sets up maxLanes lanes on the chart, with the two step values chosen by units: 1.0 and
        // 14 for MPH or FPS, 0.1 and 4 otherwise.
        short i = 0;
        int lanes = rdr.maxLanes;


        double nc = (((rdr.units == BelsaRio.Models.Comm.radarunits.UN_MPH || rdr.units == BelsaRio.Models.Comm.radarunits.UN_FPS) ? 1.0 : 0.1));
        double l2 = ((rdr.units == BelsaRio.Models.Comm.radarunits.UN_MPH || rdr.units == BelsaRio.Models.Comm.radarunits.UN_FPS) ? 14 : 4);
        for (i = 0; i < lanes; i++)
        {
            chartTargetsRange.InitLanes(i, rdr.GetLaneStartDist(i), rdr.GetLaneStopDist(i), nc, l2);

        }

        // For speedlane radars, LD is read from radarpd300. Bit i set makes chart lane i RIGHT,
        // and clear makes it LEFT; e.g. 0b101 makes lanes 0 and 2 RIGHT.
        if (rdr is BelsaRio.Models.Comm.radar_speedlane)
        {
            short LD = 0;
            LD = radarpd300["LD"];
            ChartRecorder.Lanes myLanes = chartTargetsRange.GetLanes();
            
            for (i = 0; i < myLanes.maxLanes; i++)
            {
                if ((LD & (1 << i)) == (1 << i))
                {
                    chartTargetsRange.SetLaneLocation(i, ChartRecorder.lanedef.laneDirection.RIGHT);
                }
                else
                {
                    chartTargetsRange.SetLaneLocation(i, ChartRecorder.lanedef.laneDirection.LEFT);
                }
                
            }
            // Warns on the chart when no lanes are defined but the radar rejects targets outside
            // lanes.
            if (myLanes.numDefinedLanes == 0 &&
                (rdr as BelsaRio.Models.Comm.radar_speedlane).multipathRejectOutsideLaneEn)
            {
                chartTargetsRange.ShowMessage("No Lanes are setup/radar set to reject out of lane target. No target will show.",10000);
            }
        }

        
    }


    private void ShowTargetInfo(TARGETHISTORY showtarget, int rdrnum)
    {
        // Opens a window titled like "Target 0:T12" and fills it with 15 field/value rows about
        // the target.
        var ts = new TargetInternals();
        TARGETHISTORY partnerTarget = null;
        int cnt = 0;
        String[] tableHeader = { "Field", "Value"};
        ts.SetHeader(tableHeader);
        
        ts.Name = ts.Text = "Target " + rdrnum + ":T" + showtarget.id;
        ts.Show();
        if (showtarget.targetPairId > 0)
        {
            Targets otherRdrTgts;
            // XOR with 1 picks the other radar, 0 to 1 and 1 to 0. Its list is searched for the
            // target whose pair id equals this target's uid; partnerTarget stays null if none is
            // found.
            int otherRdrNum = rdrnum ^1;
            if (playbackmode == true)
            {
                otherRdrTgts = chartTargetsRange.CompleteTargetsInFile[otherRdrNum];
            }
            else
            {
                otherRdrTgts = chartTargetsRange.LiveCompleteTargets[otherRdrNum];
            }

            if (otherRdrTgts != null)
            {
                partnerTarget = otherRdrTgts.GetNextTarget(null);
                while (partnerTarget != null)
                {
                    if (partnerTarget.targetPairId == showtarget.uid)
                    {
                        break;
                    }

                    partnerTarget = otherRdrTgts.GetNextTarget(partnerTarget);

                }
                
            }

        }

        ts.CreateRows(15);
        ts.AddCellPair(cnt++, "Age", showtarget.age.ToString());
        ts.AddCellPair(cnt++, "Maxmag", showtarget.maxmag.ToString());
        // A negative lane shows as "Not Assigned". Otherwise the 0-based lane is shown 1-based.
        ts.AddCellPair(cnt++, "Lane", showtarget.laneno < 0 ? "Not Assigned": (showtarget.laneno +1).ToString());
        ts.AddCellPair(cnt++, "Range", showtarget.MaxMagTargetDist(this.GetPD300RNGRES(), theRadar).ToString());
        ts.AddCellPair(cnt++, "Valid", showtarget.validtgt.ToString());
        ts.AddCellPair(cnt++, "missPtPct", showtarget.missPtPct.ToString());
        ts.AddCellPair(cnt++, "StartTs", showtarget.startts.ToString());
        ts.AddCellPair(cnt++, "EndTs", showtarget.endts.ToString());
        ts.AddCellPair(cnt++, "TargetPairId", partnerTarget == null ? "none" : partnerTarget.id.ToString());
        ts.AddCellPair(cnt++, "refCounted", showtarget.referenceCounted.ToString());
        ts.AddCellPair(cnt++, "refSpeed", showtarget.referenceSpeedMPH.ToString());
        ts.AddCellPair(cnt++, "Speed", showtarget.speed.ToString());
        ts.AddCellPair(cnt++, "refLength", showtarget.referenceVehicleLenFt.ToString());
        ts.AddCellPair(cnt++, "Length", showtarget.length.ToString());
        ts.AddCellPair(cnt++, "Direction", showtarget.direction.ToString());
    }

    }
}
