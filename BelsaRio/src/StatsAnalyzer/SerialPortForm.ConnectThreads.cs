/*
 * Connects and disconnects radar communication objects for a form that can drive up to two radars,
 * and lets the user step through tracked targets for display. ThreadConnect first runs PreConnect
 * to reset shared state. It then calls either TrySelectedPort for one chosen entry, or
 * AutoDetectRadar, which builds one search object per local port. Each object is added to
 * radarObjArrayList, gets the form's event handlers attached and is passed to FindRadarThd.
 * InitOnRadarFound later places a found object into a connecteradar slot under _locker,
 * StopOtherSearchThreads detaches and ends every searcher held in neither slot, and
 * ThreadDisconnect undoes a connection and resets the controls.
 */
using System;
using System.IO.Ports;
using System.Management;
using System.IO.Compression;
using System.IO.Pipes;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using BelsaRio.DAL.Comm;
using BelsaRio.Models;
using BelsaRio.Models.Comm;
using Khendys.Controls;
namespace BelsaRio.StatsAnalyzer
{
	public partial class SerialPortForm : Form
	{
        /// <summary>
        /// For each radar index 0 and 1, either finds a target by countstamp or steps from the
        /// index in tgshown, shows the result, and finally cues video playback to the last target
        /// found. Both arrays are indexed by radar number and need at least two entries; stepSize
        /// is also written back to, since a step that would pass the list's end is set to zero.
        /// </summary>
        void ManuallyStepTarget(int[] stepSize, PD300TargetStepMode[] nextTgType)
        {
            // stepSize is offset from current tgshown[] value, or the countstamp to find when a specific target is requested

            Label[] labelsTargetErrMsg = new Label[] { labelTargetErrMsg, labelTargetErrMsg2 };
            // The single-target charts are cleared before any radar is processed, so a radar that
            // is skipped or finds nothing leaves them empty.
            chartOneTargetRange.ClearAll();
            chartOneTargetMag.ClearAll();
            chartOneTargetSpeed.ClearAll();
            textBoxRefSpeedMPH.Text = string.Empty;
            textBoxRefLengthFt.Text = string.Empty;

            // Declared outside the loop, so a target found for radar 0 is still held when radar 1
            // is skipped, and the final video cue then uses radar 0's target.
            TARGETHISTORY clonedtarget = null;
            Targets completetarget;

            // Working copy of the shown indexes, where -1 means none; it reaches tgshown only
            // after a target is found, so a failed search leaves the shown position unchanged.
            int[] tgshowntem = new int[] { -1, -1 };
            for (int rdrid = 0; rdrid < 2; rdrid++)
            {
                // This -1 can reach tgshown only through the wholesale copy after a later
                // countstamp success; the step modes first reload tgshowntem from tgshown.
                if (nextTgType[rdrid] == PD300TargetStepMode.DoNotShow) { tgshowntem[rdrid] = -1; continue; }
                if (!checkBoxShowRDR0Tgt.Checked && rdrid == 0) continue;
                if (!checkBoxShowRDR1tgt.Checked && rdrid == 1) continue;

                // Playback reads the targets loaded from the file, otherwise the list being filled
                // from the live radar.
                if (playbackmode) completetarget = chartTargetsRange.CompleteTargetsInFile[rdrid];
                else completetarget = chartTargetsRange.LiveCompleteTargets[rdrid];

                // This is a return rather than a continue, so a missing list for radar 0 also
                // skips radar 1 and the video cue.
                if (completetarget == null) return; // Seems that we have no targets
                // Serializes with any other code that locks this same Targets instance while the
                // index is searched and targets are fetched.
                lock (completetarget)
                {
                    // In this mode stepSize holds the countstamp to look for instead of an offset.
                    if (nextTgType[rdrid] == PD300TargetStepMode.SpecificTargetByCountStamp)
                    {
                        // Find this target by value of the Countstamp
                        int targetcountstamp = stepSize[rdrid];
                        // This is a linear scan from the first target. If no entry matches,
                        // tgshowntem stays -1 and clonedtarget is set to null.
                        for (int targetindex = 0; targetindex < completetarget.numtgts; targetindex++)
                        {
                            // A null result ends the whole method with a message, leaving the
                            // charts cleared and no video cue.
                            clonedtarget = completetarget.GetClonedTargetByIndex(targetindex);
                            if (clonedtarget == null)
                            {
                                MessageBox.Show("Oops. Searched through all the targets list but did not find one with countstamp " + targetcountstamp);
                                return;
                            }
                            // A target is matched by the timestamp of its first history entry,
                            // that is, when it first appeared.
                            if (clonedtarget.history[0].timestamp == targetcountstamp)
                            {
                                tgshowntem[rdrid] = targetindex; break;
                            }
                        }
                        // Without this reset clonedtarget would still hold the last target
                        // scanned, and that target would be shown as if it matched.
                        if (tgshowntem[rdrid] == -1) clonedtarget = null;
                    }
                    else
                    {
                        // Both entries are copied, so the other radar's shown index is carried
                        // through unchanged when the array is copied back.
                        tgshown.CopyTo(tgshowntem, 0);

                        // Stepping back from index 0 or forward from the last index only warns.
                        // With the step zeroed the loop below runs once and fetches the current
                        // target again; the while test then ends it because the step is zero.
                        if ((tgshown[rdrid] == 0 && stepSize[rdrid] <= -1) ||
                            (tgshown[rdrid] == completetarget.numtgts - 1 && stepSize[rdrid] >= 1))
                        {
                            MessageBox.Show(Internationalization.StringResources.STR_AtLimit01);
                            stepSize[rdrid] = 0;
                        }

                        // Plain steps run once; NextLoggedTarget repeats the step until it lands
                        // on a confirmed target or an end of the list.
                        do
                        {
                            bool reachedlimit = false;
                            // Example: shown index 3 with step +1 gives 4; with step -2 it gives
                            // 1.
                            tgshowntem[rdrid] = tgshowntem[rdrid] + stepSize[rdrid];
                            // Undoes a step that went below zero. Example: index 1 with step -5
                            // gives -4, which is put back to 1.
                            if (tgshowntem[rdrid] < 0)
                            {
                                MessageBox.Show(Internationalization.StringResources.STR_AtLimit03);
                                tgshowntem[rdrid] = tgshowntem[rdrid] - stepSize[rdrid];
                            }
                            // Undoes a step past the end. Example: with 10 targets, index 8 and
                            // step +5 gives 13, which is put back to 8.
                            if (tgshowntem[rdrid] >= completetarget.numtgts)
                            {
                                MessageBox.Show(Internationalization.StringResources.STR_AtLimit03);
                                tgshowntem[rdrid] = tgshowntem[rdrid] - stepSize[rdrid];
                            }
                            // Marks index 0 or the last index, so the confirmed-target search
                            // knows it cannot go further.
                            if (tgshowntem[rdrid] == 0 || tgshowntem[rdrid] == completetarget.numtgts - 1)
                            {
                                reachedlimit = true;
                            }
                            clonedtarget = completetarget.GetClonedTargetByIndex(tgshowntem[rdrid]);
                            // A null here means the list has no target at that index yet; the
                            // method returns, so the label and video cue are not updated.
                            if (clonedtarget == null)
                            {
                                MessageBox.Show(Internationalization.StringResources.STR_NoTargetsYet);
                                return;
                            }
                            // Every mode except NextLoggedTarget stops after one step.
                            // NextLoggedTarget stops at a confirmed target, or at index 0 even if
                            // that target is not confirmed.
                            if (nextTgType[rdrid] != PD300TargetStepMode.NextLoggedTarget || clonedtarget.confirmed == true ||
                                tgshowntem[rdrid] == 0) break;
                            else
                            {
                                // Reaching the last index without finding a confirmed target
                                // restores the target that was shown before the search, so the
                                // display does not jump to an unconfirmed one.
                                if (reachedlimit)
                                {
                                    MessageBox.Show(Internationalization.StringResources.STR_AtLimit02);
                                    clonedtarget = completetarget.GetClonedTargetByIndex(tgshown[rdrid]);
                                    tgshowntem[rdrid] = tgshown[rdrid];
                                    break;
                                }
                            }
                        }
                        while (clonedtarget != null && stepSize[rdrid] != 0);
                    }
                }

                // Null means nothing was found; the label shows the offset, or the countstamp
                // asked for in countstamp mode.
                if (clonedtarget == null)
                {
                    labelsTargetErrMsg[rdrid].Text = Internationalization.StringResources.STR_NoMoreTargetsOffset + " " + stepSize[rdrid].ToString();
                }
                else
                {
                    // Found a target to display
                    labelsTargetErrMsg[rdrid].Text = "Tgt ID:" + clonedtarget.id + " (#" + (tgshown[rdrid] + 1).ToString() + "of" + completetarget.numtgts + ")";
                    // Commits the working indexes, including the other radar's entry, as the new
                    // shown position.
                    tgshowntem.CopyTo(tgshown, 0);

                    // Debug code to offset the second radar's timestamps
                    int count = clonedtarget.age;
                    // Only radar 1's target is shifted, and only when the offset control is
                    // nonzero. Example: a history timestamp of 1000 with an offset of -20 becomes
                    // 980.
                    if (numericUpDownRdr1Offset.Value != 0 && rdrid == 1)
                    {
                        // Modify rdrB timestamp values
                        for (int TargetHistoryIndex = 0; TargetHistoryIndex < count; TargetHistoryIndex++)
                        {
                            int newvalue = (int)clonedtarget.history[TargetHistoryIndex].timestamp + (int)numericUpDownRdr1Offset.Value;
                            // Writes the shifted value into each of the first age history entries
                            // of the target returned above.
                            clonedtarget.SetParamValue(TargetHistoryIndex, newvalue, targetParamEnum.timestamp);
                        }
                    }
                    // Only targets that were found are drawn, since the charts were cleared at the
                    // start.
                    ShowManuallySelectedTarget(clonedtarget, rdrid);
                }
            }
            // Set play back time to that of the last target we displayed
            if (clonedtarget != null)
            {
                // The cue point is the target's first appearance plus half its age, both converted
                // from packet counts. Example: an age of 40 counts adds PacketCntToSec(20)
                // seconds.
                recplayback.CueVideoToSecs = theRadar.PacketCntToSec(clonedtarget.history[0].timestamp) +   // Targets time of first appearance
                    theRadar.PacketCntToSec((uint)clonedtarget.age / 2); // Plus approx center of target
            }
        }

        /// <summary>
        /// Adds one line of target data to tgtTextSB and posts the buffer to pd300text in batches.
        /// While pd300text is null the line is dropped, not kept.
        /// </summary>
        void SendTargetInternalsToNotepad(string update)
        {
            if (pd300text != null)
            {
                // The header lines go in front of the first data line; didOutputNotepadHeader
                // keeps them from being written again.
                if (!didOutputNotepadHeader)
                {
                    tgtTextSB.AppendLine("Note: Speed is only valid if target is moving directly towards or away from radar and has a maximum limit (typically 14mph).");
                    tgtTextSB.AppendLine();
                    tgtTextSB.AppendLine("TgtID,\tRng(ft),\tMPH,\tTgt Magnitude");
                    didOutputNotepadHeader = true;
                }
                tgtTextSB.AppendLine(update);
                // Updating the text is slow, so post it in batches
                if (tgtTextSB.Length > 1024)
                {
                    pd300text.PostMessage(tgtTextSB);
                    // Empties the builder after posting, so the next batch starts with no repeated
                    // lines.
                    tgtTextSB.Remove(0, tgtTextSB.Length);
                }
            }
        }

        /// <summary>
        /// rdrNum must be 0 or 1. Both labels are refreshed even though only one count changes.
        /// </summary>
        public void countTarget(int rdrNum)
        {
            totalValidTgts[rdrNum]++;

            labelTotalValidTgtsRdr1.Text = totalValidTgts[0].ToString();
            labelTotalValidTgtsRdr2.Text = totalValidTgts[1].ToString();
        }
        /// <summary>
        /// Decodes a fixed-layout summary packet of at least 26 bytes, read in machine byte order
        /// by BitConverter. A shorter array throws before anything is added to the list.
        /// </summary>
        void ProcessTargetSummary(byte[] msg)
        {
            // The offsets follow the field sizes: 2-byte fields at 0, 2, 12, 14, 16, 18, 22 and
            // 24; 4-byte fields at 4 and 8; single bytes at 20 and 21.
            UInt16 laneid = BitConverter.ToUInt16(msg, 0);                              // U16 LaneId;   // which lane does this summary belong to

            UInt16 speedlimitmphx10 = BitConverter.ToUInt16(msg, 2);                // U16 SpeedLimitMphx10;
            UInt32 s_cntstamp = BitConverter.ToUInt32(msg, 4);      // U32
            UInt32 startcntstamp = BitConverter.ToUInt32(msg, 8);              // U32
            UInt16 MaximumAgeAtDetection = BitConverter.ToUInt16(msg, 12);  // U16
            UInt16 MaximumAgeAtDetection2 = BitConverter.ToUInt16(msg, 14);  // U16
            UInt16 cntstampdelta = BitConverter.ToUInt16(msg, 16);              // U16
            UInt16 cntstampdelta2 = BitConverter.ToUInt16(msg, 18);             // U16
            byte ospeed = msg[20];                                     // U8
            byte ssnr = msg[21];                                       // U8

            UInt16 stgtagefinal = BitConverter.ToUInt16(msg, 22);    // U16  s_tgt_age_final_new;  // U16
            UInt16 etgtagefinal = BitConverter.ToUInt16(msg, 24);    // U16  e_tgt_age_final_new;

            // The constructor takes the two final-age fields third and fourth, ahead of the
            // detection ages and countstamps, so the argument order differs from the order in
            // which the fields are read.
            TargetSummaryList.Add(new TargetSummaryData(laneid, speedlimitmphx10, stgtagefinal, etgtagefinal, MaximumAgeAtDetection, MaximumAgeAtDetection2, cntstampdelta, cntstampdelta2, s_cntstamp, startcntstamp, ospeed, ssnr));
            // Sets a flag for the speed display to refresh on a later cycle instead of updating it
            // here.
            updateSpeedNextcycle = true;
        }

        /// <summary>
        /// Selects the combo box entry whose port name equals connectedportname and saves the
        /// settings. Names without COM are ignored. Entries that are not radarConnectionInfo are
        /// skipped by the type check, and any exception is swallowed, leaving the selection
        /// unchanged.
        /// </summary>
        void UpdateSerialPortComboBox(string connectedportname)
        {
            if (connectedportname.Contains("COM"))
            {
                try
                {
                    foreach (object theitem in SerialPortComboBox.Items)
                    {
                        if (theitem.GetType() == typeof(radarConnectionInfo))
                        {
                            if (((radarConnectionInfo)theitem).PortName == connectedportname)
                            {
                                SerialPortComboBox.SelectedItem = theitem; // Set the control
                                SaveSettings(); // Record this fact in the settings
                            }
                        }
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Starts a search on one chosen connection. The index returned by radarObjArrayList.Add
        /// becomes ConInfo.id, which InitOnRadarFound and StopOtherSearchThreads use to find and
        /// compare this object.
        /// </summary>
        void TrySelectedPort(radarnum rdrnum, radarConnectionInfo connectinfo)
        {
            int index;
            // Exactly one search runs in this mode.
            numserialtosearch = 1;

            index = radarObjArrayList.Add(new radarCommClassThd(_radarResources));
            ConInfo coninfo = new ConInfo();
            coninfo.id = index;
            coninfo.isAutoSearch = false;
            coninfo.rdrNum = rdrnum;
            radarCommClassThd radarthd = (radarCommClassThd)radarObjArrayList[index];
            // The chained assignment keeps the port name in ConInfo and in the comm object the
            // same.
            coninfo.portName = radarthd.PortName = connectinfo.PortName;
            radarthd.packetRxStopwatch = packetRxStopwatch;
            radarthd.IPaddr = connectinfo.IPAddr;
            // Read and write share one timeout from the connection entry; ThreadDisconnect later
            // also uses ReadTimeout as its join limit.
            radarthd.ReadTimeout = connectinfo.TimeoutMS;
            radarthd.WriteTimeout = connectinfo.TimeoutMS;
            radarthd.portnum = connectinfo.Port;
            radarthd.VideoPort = connectinfo.VideoPort;
            radarthd.DoSerialConnect = connectinfo.Islocal;
            // userObj carries the ConInfo back to the handlers, which is how they tell the search
            // objects apart.
            radarthd.userObj = coninfo;
            radarthd.portSettingsToSearch = PortSettingsArr;
            // This handler set includes RadarEventEx, which AutoDetectRadar does not attach;
            // UnregisterAllLinkedEventHandlers detaches it either way.
            radarthd.RadarEventOOBdata += new RadarEventOOBdataHandler(radarthd_RadarEventOOBdata);
            radarthd.RadarEventRadarFound += new RadarEventRadarFoundHandler(radarthd_RadarEventRadarFound);
            radarthd.RadarEventRadarNotFound += new RadarEventNotFoundHandler(radarthd_RadarEventRadarNotFound);
            radarthd.RadarEventDataRx += new RadarEventDataRxHandler(radarthd_RadarEventDataRx);
            radarthd.RadarEventEx += new RadarEventExHandler(radarthd_RadarEventConnectionEx);
            radarthd.RadarEventGetInfoDone += new RadarEventGetInfoDoneHandler(radarthd_RadarEventGetInfoDone);
            radarthd.RadarEventConnectProgress += new RadarEventConnectProgressHandler(radarthd_RadarEventConnectProgress);
            radarthd.RadarEventCommErr += new RadarEventCommErrHandler(radarthd_RadarEventCommErr);
            radarthd.RadarEventStatsPageRead += new RadarEventStatsPageReadHandler(radarthd_RadarEventStatsPageRead);

            // Handlers must be attached before this call so that events raised by the search reach
            // the form.
            FindRadarThd(radarthd);
        }

        /// <summary>
        /// Rebuilds the port list and starts one search object per listed entry, so several ports
        /// are tried at once.
        /// </summary>
        void AutoDetectRadar(radarnum rdrnum)
        {
            DetectSerialPortsAndPopulateList(SerialPortComboBox);

            SerialPortComboBox.SelectedIndex = 0;
            SerialPortComboBox.SelectedIndex = 0; // Double intention

            // Entry 0 is never searched, and entries whose port name begins with REMOTE are
            // skipped. Each entry is cast directly, so an item of another type would throw
            // InvalidCastException.
            for (int item = 1; item < SerialPortComboBox.Items.Count; item++)
            {
                string foundPort = ((radarConnectionInfo)SerialPortComboBox.Items[item]).PortName;
                if (foundPort.StartsWith("REMOTE"))
                    continue;

                // numserialtosearch is only incremented here, so the message at the end appears
                // only when it was zero on entry and no local port was found.
                numserialtosearch++;
                int index = radarObjArrayList.Add(new radarCommClassThd(_radarResources));
                ConInfo coninfo = new ConInfo();
                coninfo.id = index;

                coninfo.isAutoSearch = true;
                coninfo.rdrNum = rdrnum;
                radarCommClassThd radarthd = (radarCommClassThd)radarObjArrayList[index];

                coninfo.portName = radarthd.PortName = foundPort;
                radarConnectionInfo connectinfo = (radarConnectionInfo)SerialPortComboBox.Items[item];
                radarthd.packetRxStopwatch = packetRxStopwatch;
                radarthd.IPaddr = connectinfo.IPAddr;
                radarthd.ReadTimeout = connectinfo.TimeoutMS;
                radarthd.WriteTimeout = connectinfo.TimeoutMS;
                radarthd.portnum = connectinfo.Port;
                radarthd.VideoPort = connectinfo.VideoPort;
                radarthd.DoSerialConnect = connectinfo.Islocal;
                radarthd.userObj = coninfo;
                radarthd.portSettingsToSearch = PortSettingsArr;
                radarthd.RadarEventOOBdata += new RadarEventOOBdataHandler(radarthd_RadarEventOOBdata);
                radarthd.RadarEventRadarFound += new RadarEventRadarFoundHandler(radarthd_RadarEventRadarFound);
                radarthd.RadarEventRadarNotFound += new RadarEventNotFoundHandler(radarthd_RadarEventRadarNotFound);
                radarthd.RadarEventDataRx += new RadarEventDataRxHandler(radarthd_RadarEventDataRx);
                radarthd.RadarEventGetInfoDone += new RadarEventGetInfoDoneHandler(radarthd_RadarEventGetInfoDone);
                radarthd.RadarEventCommErr += new RadarEventCommErrHandler(radarthd_RadarEventCommErr);
                radarthd.RadarEventConnectProgress += new RadarEventConnectProgressHandler(radarthd_RadarEventConnectProgress);
                radarthd.RadarEventStatsPageRead += new RadarEventStatsPageReadHandler(radarthd_RadarEventStatsPageRead);

                FindRadarThd(radarthd);
            }

            // ThreadConnect runs PreConnect first, so by this point the buttons already show the
            // connecting state.
            if (numserialtosearch == 0)
            {
                MessageBox.Show("There are no serial ports on this computer to search. " +
                        "Please install a serial port on this computer to use 'Auto Detect Radar'.");
            }
        }

        /// <summary>
        /// Resets shared connection state before a search starts. It clears radarObjArrayList, so
        /// ids from earlier searches no longer point to their objects.
        /// </summary>
        void PreConnect(radarnum rdrnum)
        {
            // The packet stopwatch is restarted only when no radar is connected, so a second radar
            // keeps the same time base as the first.
            if (numConnectedRadar == 0)
            {
                packetRxStopwatch.Reset();
                packetRxStopwatch.Start();
            }

            // Only radar 0 drives the buttons; Disconnect becomes Cancel so the user can stop a
            // search in progress.
            if (rdrnum == radarnum.RADAR0)
            {
                buttonThdConnect.Enabled = false;
                buttonThdDisconnect.Enabled = true;
                buttonThdDisconnect.Text = "Cancel";
                generalRadarGUIInitDone = generalRadarGUIInitStarted = false;
            }


            this.Cursor = Cursors.AppStarting;

            // Restart the radar comm class if it is closed
            if (connecteradar[(int)rdrnum] != null)
            {
                connecteradar[(int)rdrnum].endnow = false;
            }
            connectThds.Clear();
            radarObjArrayList.Clear();
            reinitTargetPlot();
            receivePacketCountStamp = 0;
            masterRadarNum = radarnum.RADARNONE;
            chartOneTargetMag.ClearAll();
            chartOneTargetRange.ClearAll();
            chartOneTargetSpeed.ClearAll();
        }
        /// <summary>
        /// Refreshes PortSettingsArr before searching, which both connect paths hand to their
        /// search objects. The combo text decides between a search of every listed port and a
        /// single selected entry.
        /// </summary>
        void ThreadConnect(radarnum rdrnum)
        {
            PreConnect(rdrnum);
            PopulateRadarPortSettingsSearchList();

            // Now look for radar on the port that was selected.
            if (SerialPortComboBox.Text.Equals("Auto Detect Port"))
            {
                labelConnectionStatus.Text = "Trying all local ports";
                AutoDetectRadar(rdrnum);
            }
            else
            {
                labelConnectionStatus.Text = "Trying your specified port";
                // With no selection the method returns after PreConnect has already run.
                if (SerialPortComboBox.SelectedItem == null)
                {
                    MessageBox.Show("Please select valid item!");
                    return;
                }
                radarConnectionInfo aon = (radarConnectionInfo)SerialPortComboBox.SelectedItem;
                TrySelectedPort(rdrnum, aon);
            }
        }

        /// <summary>
        /// Connects straight to a given entry. PopulateRadarPortSettingsSearchList is not called
        /// here, so whatever PortSettingsArr already holds is used.
        /// </summary>
        void ThreadConnect(radarnum rdrnum, radarConnectionInfo whereto)
        {
            PreConnect(rdrnum);
            TrySelectedPort(rdrnum, whereto);
        }

        /// <summary>
        /// Both buttons act only on radar 0.
        /// </summary>
        private void buttonThdConnect_Click(object sender, EventArgs e)
        {
            ThreadConnect(radarnum.RADAR0);
        }

        private void buttonThdDisconnect_Click(object sender, EventArgs e)
        {
            ThreadDisconnect(radarnum.RADAR0);
        }

        /// <summary>
        /// Tears down one radar. With a connected slot it detaches handlers, stops streaming, ends
        /// and joins the threads in connectThds and removes the radar tabs. Without one it only
        /// asks every search object to end. Shared state and, for radar 0, the controls are reset
        /// in both cases.
        /// </summary>
        void ThreadDisconnect(radarnum rdrnum)
        {
            this.Cursor = Cursors.WaitCursor;
            if(SpeedlaneResolve != null) SpeedlaneResolve.StopSearch();
            if (connecteradar[(int)rdrnum] != null)
            {
                UnregisterAllLinkedEventHandlers(connecteradar[(int)rdrnum]);

                // Runs the subscribers before the comm object is told to end, while the connection
                // is still open.
                if (cleanupBeforeDisconnectEvent != null) cleanupBeforeDisconnectEvent();

                // Streaming is turned off only for a radar marked inited, so the command is sent
                // only where streaming was set up.
                if (pd300inited[(int)rdrnum]) ControlPD300streaming(false); // Be tidy and turn off streamed packets

                speedLaneSetupUI1?.CloseTakePhotoForms();

                connecteradar[(int)rdrnum].endnow = true;
                connecteradar[(int)rdrnum].Disconnect();       // Just waits for thread to acknowledge endnow == true.
                // The reset check runs once for each entry in connectThds, so with an empty list
                // no reset is sent.
                foreach (System.Threading.Thread t in connectThds)
                {
                    if (connecteradar[(int)rdrnum].isResetRadarUARTto115k)
                    {
                        MessageBox.Show("Due to 7 bit UART setting, I had to change radar baud/bits to 115K/8.\n" +
                                        "Radar must now be reset to restore default baud rate.\n" +
                                        "Doing that now before disconnecting.", "Resetting Radar", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        connecteradar[(int)rdrnum].ResetRadar();
                    }
                }

                // The handlers and end request are applied a second time after the possible
                // ResetRadar call.
                UnregisterAllLinkedEventHandlers(connecteradar[(int)rdrnum]);

                connecteradar[(int)rdrnum].endnow = true;
                connecteradar[(int)rdrnum].Disconnect();       // Just waits for thread to acknowledge endnow == true.
                // Each thread gets up to ReadTimeout milliseconds to exit and is aborted if it is
                // still alive after that.
                foreach (Thread t in connectThds)
                {
                    t.Join(connecteradar[(int)rdrnum].ReadTimeout);
                    if (t.IsAlive)
                    {
                        t.Abort();
                    }
                }
                connecteradar[(int)rdrnum] = null;
                masterRadarNum = radarnum.RADARNONE;
                if (timerUpdateBatteryStatus != null)
                {
                    timerUpdateBatteryStatus.Stop();
                    timerUpdateBatteryStatus.Dispose();
                }
                updateBatteryStatus(false, Istatsbox);
                timerUpdateRadarClockDisplay.Stop();

                // Delete any tabs that are residual from connected radar
                List<TabPage> delete = new List<TabPage>();
                foreach (TabPage tp in tabControl.TabPages)
                {
                    if (tp != tabConnection)
                    {
                        delete.Add(tp);
                    }
                }
                foreach (TabPage tp in delete)
                {
                    tabControl.TabPages.Remove(tp);
                }
            }
            else
            {
                // No radar is connected, so only search objects can be running: each is asked to
                // end and each thread gets up to one second, with no abort.
                foreach (radarCommClassThd t in radarObjArrayList)
                {
                    t.endnow = true;
                }
                foreach (Thread t in connectThds)
                {
                    t.Join(1000);
                }
            }

            // The controls belong to radar 0, so disconnecting radar 1 leaves them as they are.
            if (rdrnum == radarnum.RADAR0)
            {
                buttonThdConnect.Enabled = true;
                buttonThdDisconnect.Enabled = false;
                buttonThdDisconnect.Text = Internationalization.StringResources.disconnect;
                labelConnectedVia.Text = Internationalization.StringResources.disconnected;
                ReadDataButton.Enabled = false;
                SerialPortComboBox.Enabled = true;
                EraseRadarButton.Enabled = false;
                syncRadarClkToComputerButton.Enabled = false;
                OkButton.Enabled = true;
                firmwareUpgradeToolStripMenuItem.Enabled = false;
                bootloaderUpgradeToolStripMenuItem.Enabled = false;
                bootloaderUpgradeToolStripMenuItem.Visible = true;
                radarConfigurationToolStripMenuItem.Enabled = false;

                labelSpeedDisp.Text = "---";
                labelConnectionStatus.Text = Internationalization.StringResources.notConnected;
                labelFrmVer.Text = string.Empty;
                labelRadarSerTag.Text = string.Empty;
                labelStatsPkg.Text = string.Empty;
                labelRadarTime.Text = string.Empty;
                labelSerialId.Text = string.Empty;
                labelRadarTypeHwVer.Text = string.Empty;
                labelUnits.Visible = false;
                showASCIITerminalToolStripMenuItem.Checked = false;
                showDebugTabToolStripMenuItem.Checked = false;
                groupBoxDebugFiles.Visible = true;
                groupBoxConRadarInfo.Enabled = false;
                groupBoxProjectInfo.Enabled = false;
                groupBoxStatsInfo.Visible =  groupBoxStatsInfo.Enabled = false;
                groupBoxRadarOutput.Visible = false;
            }
            // The slot and inited flag are per radar, but Istatsbox and getInfoDone are shared and
            // cleared whichever radar disconnects.
            connecteradar[(int)rdrnum] = null;
            pd300inited[(int)rdrnum] = false;
            Istatsbox = null;
            getInfoDone = false;
            // Counted after the slot is cleared. In playback mode the count comes from the file's
            // targets, so files stay open while any loaded radar has targets.
            if (numConnectedRadar == 0)
            {
                if (recplayback != null)
                {
                    recplayback.ClosePlayFile();
                    recplayback.CloseRecFile();
                }
            }
            generalRadarGUIInitDone = generalRadarGUIInitStarted = false;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Detaches each form handler from a comm object. A new delegate for the same method on the
        /// same form compares equal to the one attached, so each -= targets that handler.
        /// RadarEventCommRetry is also removed, although neither connect path here attaches it.
        /// </summary>
        void UnregisterAllLinkedEventHandlers(radarCommClassThd radarclass)
        {
            radarclass.RadarEventOOBdata -= new RadarEventOOBdataHandler(radarthd_RadarEventOOBdata);
            radarclass.RadarEventRadarFound -= new RadarEventRadarFoundHandler(radarthd_RadarEventRadarFound);
            radarclass.RadarEventRadarNotFound -= new RadarEventNotFoundHandler(radarthd_RadarEventRadarNotFound);
            radarclass.RadarEventDataRx -= new RadarEventDataRxHandler(radarthd_RadarEventDataRx);
            radarclass.RadarEventEx -= new RadarEventExHandler(radarthd_RadarEventConnectionEx);
            radarclass.RadarEventGetInfoDone -= new RadarEventGetInfoDoneHandler(radarthd_RadarEventGetInfoDone);
            radarclass.RadarEventConnectProgress -= new RadarEventConnectProgressHandler(radarthd_RadarEventConnectProgress);
            radarclass.RadarEventCommErr -= new RadarEventCommErrHandler(radarthd_RadarEventCommErr);
            radarclass.RadarEventStatsPageRead -= new RadarEventStatsPageReadHandler(radarthd_RadarEventStatsPageRead);
            radarclass.RadarEventCommRetry -= new RadarEventCommRetryHandler(connecteradar_RadarEventCommRetry);
        }

        /// <summary>
        /// Ends every search object held in neither slot, compared by ConInfo.id. Winners keep
        /// their handlers; the others are detached first so late events from them are not handled.
        /// </summary>
        void StopOtherSearchThreads()
        {
            ConInfo coninfo;
            foreach (radarCommClassThd searcher in radarObjArrayList)
            {
                coninfo = (ConInfo)searcher.userObj;
                if (connecteradar[0] == null || coninfo.id != ((ConInfo)connecteradar[0].userObj).id)
                {
                    if (connecteradar[1] == null || coninfo.id != ((ConInfo)connecteradar[1].userObj).id)
                    {
                        UnregisterAllLinkedEventHandlers(searcher);
                        searcher.endnow = true;
                    }
                }
            }
        }

        /// <summary>
        /// In playback mode counts the radars whose file target list exists and holds at least one
        /// target. Example: radar 0 with 5 targets and radar 1 null gives 1. Otherwise it counts
        /// the non-null connecteradar slots.
        /// </summary>
        public int numConnectedRadar
        {
            get
            {
                if (playbackmode)
                {
                    Targets rdr0 = chartTargetsRange.CompleteTargetsInFile[0];
                    Targets rdr1 = chartTargetsRange.CompleteTargetsInFile[1];
                    if (rdr0 == null && rdr1 == null) return 0;

                    int retval = 0;
                    if (rdr0 != null && rdr0.numtgts > 0) retval++;
                    if (rdr1 != null && rdr1.numtgts > 0) retval++;
                    return retval;
                }

                if (connecteradar[0] == null && connecteradar[1] == null)
                    return 0;
                if (connecteradar[0] != null && connecteradar[1] == null)
                    return 1;
                if (connecteradar[0] == null && connecteradar[1] != null)
                    return 1;
                return 2;
            }
        }

        /// <summary>
        /// With zero or one radar the input is returned unchanged; with two, RADAR0 and RADAR1 swap
        /// and any other value gives RADAR0.
        /// </summary>
        radarnum OtherRadar(radarnum thisradar)
        {
            if (numConnectedRadar <= 1) return thisradar;
            if (thisradar == radarnum.RADAR0)
                return radarnum.RADAR1;
            return radarnum.RADAR0;
        }
        /// <summary>
        /// Called from a comm thread; it re-invokes itself on the UI thread with Invoke, which
        /// blocks the caller until the UI thread has run it.
        /// </summary>
        void radarthd_RadarEventStreamingPack(object sender, RadarCommEventArgs e)
        {
            if (labelTargetErrMsg.InvokeRequired)
            {
                this.Invoke(new radarthd_RadarEventDelegate(radarthd_RadarEventStreamingPack), sender, e);
                return;
            }
        }

        /// <summary>
        /// Runs under _locker so that several search threads reporting at once get slots one at a
        /// time. Returns the slot used, or RADARNONE for a radar beyond two. A null infostr returns
        /// before the units label is touched in the duplicate-port branches.
        /// </summary>
        radarnum InitOnRadarFound(ConInfo cinfo, string infostr)
        {
            lock (_locker)
            {
                radarnum retval = cinfo.rdrNum;

                // Auto search fills slot 0 first, then slot 1 for a different port; a find on a
                // port already in a slot reuses that slot.
                if (cinfo.isAutoSearch)
                {
                    int index = cinfo.id;
                    // A radar can be controlled 2 ways. If were on "Manual Select" modes (thread requsest == radarnum.RADAR0 or .RADAR1) we know which index to use.
                    if (connecteradar[0] == null)
                    {
                        // 1st radar in thread auto-detect mode.
                        connecteradar[0] = (radarCommClassThd)radarObjArrayList[index];
                        retval = cinfo.rdrNum = cinfo.rdrNum = radarnum.RADAR0;
                        connecteradar[0].userObj = cinfo;
                    }
                    else if (connecteradar[1] == null)
                    {
                        // 2nd radar can only be in Thread Auto-detect mode
                        if (connecteradar[0].PortName != cinfo.portName) // Make sure we didn't do 2 searches at once on same port
                        {
                            connecteradar[1] = (radarCommClassThd)radarObjArrayList[index];
                            retval = cinfo.rdrNum = cinfo.rdrNum = radarnum.RADAR1;
                            connecteradar[1].userObj = cinfo;
                        }
                        else     // Some other search thread will fill in other radar 
                        {
                            retval = radarnum.RADAR0;
                            if (infostr == null) return retval;
                        }
                    }
                    else
                    {
                        // Must be in thread auto-detect search mode. Was one of the 2 open connections made on this same port?
                        if (connecteradar[0].PortName == cinfo.portName)
                        {
                            retval = radarnum.RADAR0;
                            if (infostr == null) return retval;
                        }
                        else if (connecteradar[1].PortName == cinfo.portName)
                        {
                            retval = radarnum.RADAR1;
                            if (infostr == null) return retval;
                        }
                        else
                        {
                            MessageBox.Show("Found a 3rd radar! Ignoring it.");
                            return radarnum.RADARNONE;
                        }
                    }
                }
                else
                {
                    //  User wants us to only connec to a specific one.
                    if (connecteradar[(int)retval] == null)
                    {
                        // Manual mode keeps the slot chosen by the caller and fills it only when
                        // empty, using the id from TrySelectedPort.
                        connecteradar[(int)retval] = (radarCommClassThd)radarObjArrayList[cinfo.id];
                    }
                }



                // The units come from whichever slot was chosen above, so that slot is non-null by
                // this point.
                labelUnits.Text = connecteradar[(int)retval].radarUnits;
                labelUnits.Visible = true;
                return retval;
            }
        }

        /// <summary>
        /// Checks only radar 0, so connecteradar[0] must be non-null. Repeats the dialog while the
        /// radar answers INVALID_LOGIN. Cancel returns false; any other login result, or no login
        /// needed, returns true.
        /// </summary>
        bool doLoginIfRequired()
        {
            if (connecteradar[0]._isLoginRequired == true)
            {
                loginForm loginForm = new loginForm();
                while (true)
                {
                    if (loginForm.ShowDialog() == DialogResult.Cancel)
                    {
                        return false;
                    }
                    if (connecteradar[0].Login(loginForm.username, loginForm.password) == RadarCommReqResult.INVALID_LOGIN)
                    {
                        MessageBox.Show("Login failed. Please check username and password and try again.");
                        continue;
                    }
                    break;
                }
            }
            return true;
        }
	}
}
