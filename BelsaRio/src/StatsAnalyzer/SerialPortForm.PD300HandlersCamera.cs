/*
 * Event handlers of the main form for the PD300 radar pages, target recording and playback, a
 * typed-code diagnostics menu, firmware upgrade, the live camera view, and on-device recording
 * with file download. Most handlers pass work to routines elsewhere in this partial class and
 * share form fields such as connecteradar, theRadar, recplayback, chartTargetsRange and
 * playbackmode. A firmware upgrade runs in stages. firmwareUpgradeSpeedlane unpacks and checks the
 * package and builds a progress window. The radar object then reports through
 * updateDownloadProgress and updateInstallStatusText, which both marshal onto the UI thread, and
 * ends with speedlaneUpgradeComplete, which deletes the unpacked files and reconnects on a new
 * thread.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel.Design;
using System.Diagnostics;

using System.Net;
using System.Net.Sockets;
using System.Linq;
using System.IO;
using System.Data.SqlClient;

using System.Xml.Serialization;

using BelsaRio.Core;
using BelsaRio.GUICore;
using BelsaRio.Models.Comm;

using BelsaRio.StatsAnalyzer.Models;

using BelsaRio.StatsAnalyzer.Internationalization;
using Point = System.Drawing.Point;

namespace BelsaRio.StatsAnalyzer
{
    public partial class SerialPortForm : System.Windows.Forms.Form
    {	
        /// <summary>
        /// Runs when the refresh button is pressed and only rebuilds the targets that are shown by
        /// hand; it changes no radar setting.
        /// </summary>
        private void buttonRefreshManualCharts_Click(object sender, EventArgs e)
        {
            // create new radar targets (for manual shown targets)
            RefreshManuallyShownTargets();
        }
		#region PD300 routines	
        /// <summary>
        /// Runs each time the PD300 real-time page gains focus, so the config init has to tolerate
        /// being called again.
        /// </summary>
        private void tabPagePD300rt_Enter(object sender, EventArgs e)
        {			
			// Runs before the playback cue is set, so the page is configured even when there is no
			// recording or no radar.
			InitPD300Config(); // make sure it's initialized once we see it
			
			// Without both objects there is nothing to cue. Otherwise the video position follows
			// the chart: the last packet count the chart streamed is converted to seconds by the
			// radar, so the video lines up with the shown targets.
			if (recplayback != null && theRadar != null) {
				// now init to current packetCount value (which should be the last one we saw)
				recplayback.CueVideoToSecs = theRadar.PacketCntToSec(chartTargetsRange.LastStreamPacketCount);
			} 
        }
        private void tabPagePD300setup_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Changing the valid-targets radio restarts streaming (true), so the radar sends data in
        /// the newly chosen target mode.
        /// </summary>
        private void radioButtonPD300ValidTgts_CheckedChanged(object sender, EventArgs e)
        {
            ControlPD300streaming(true);
        }
        private void buttonPD300SetupSave_Click(object sender, EventArgs e)
        {
            // Writes the setup page values to the radar; nothing is sent until this button is
            // pressed.
            SavePD300ConfigToRadar();
        }

        /// <summary>
        /// Discards edits by reading the config back into the page.
        /// </summary>
        private void buttonPD300setupDiscard_Click(object sender, EventArgs e)
        {
            // force reload (Tag capture at runtime in textbox changes)
            tabControl.Controls["tabPagePD300setup"].Visible = false;
            // The page is hidden while it is refilled and shown again afterwards, so it is rebuilt
            // off screen instead of showing each field as it changes.
            InitPD300ConfigTab();
            tabControl.Controls["tabPagePD300setup"].Visible = true;
        }

        /// <summary>
        /// This handler and numericUpDownPD300ST_ValueChanged keep the slider and the numeric box
        /// in step. Scroll is raised only by user input, so setting the slider from the box does
        /// not call back into this handler, and the loop stops there.
        /// </summary>
        private void trackBarPD300ST_Scroll(object sender, EventArgs e)
        {
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its Minimum and
            // Maximum, so both controls need the same range.
            numericUpDownPD300ST.Value = trackBarPD300ST.Value;
        }

        private void numericUpDownPD300ST_ValueChanged(object sender, EventArgs e)
        {
            // Setting the same value again raises no further change event, so the two handlers do
            // not loop. TrackBar also throws if the value falls outside its range.
            trackBarPD300ST.Value = (int)numericUpDownPD300ST.Value;
        }

        /// <summary>
        /// Asks the selected radar to capture the current scene as background clutter; the boolean
        /// result only chooses which message is shown.
        /// </summary>
        private void buttonPD300bgc_Click(object sender, EventArgs e)
        {
            // selectedRadarNum is cast to int to index the connected-radar array, so it must match
            // a connected slot.
            if (connecteradar[(int)selectedRadarNum].PD300SetBGC() == false)
            {
                MessageBox.Show("Failed to set BGC");
            }
            else
            {
                MessageBox.Show("Background field clutter set to current view visible to radar.\nThis will now auto-compensate with the time constant set above.");
            }
        }

        private void textBoxRdr0Rdr1DelayMS_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is the carriage return sent by the Enter key.
            if (e.KeyChar.CompareTo(Convert.ToChar(13)) == 0)
            {
                // Handled = true stops the control from taking the Enter character any further.
                e.Handled = true;
                // White marks a committed entry after Enter, and yellow marks text typed but not
                // yet committed.
                textBoxTgtSkipToTS.BackColor = Color.White;
            } 
            else 
            {
                textBoxTgtSkipToTS.BackColor = Color.Yellow;
            }
        }

        // Called when chkStartStop is changed
        private void checkBoxStartStopTargetRecFile_CheckedChanged(object sender, EventArgs e)
        {
            // Stays 0 when the delay box cannot be parsed, so a blank or invalid entry records
            // with no delay between the two radars.
            float radar0Radar1DeltaUSeconds = 0;

            // Checked starts a recording (or a re-save in playback mode). Unchecked closes the
            // open file and shows it in Explorer.
            if (checkBoxStartStopTargetRecFile.Checked)
            {
                // Get PD300 target delay, if any
                if (Single.TryParse(textBoxRdr0Rdr1DelayMS.Text, out radar0Radar1DeltaUSeconds))
                {
                    // convert from ms to us
                    radar0Radar1DeltaUSeconds *= 1000;
                    // Only the size of the delay is kept. For example, "-2.5" ms parses to -2.5,
                    // becomes -2500 us, and is then stored as 2500; it is later cast to int.
                    radar0Radar1DeltaUSeconds = Math.Abs(radar0Radar1DeltaUSeconds);
                }
                // create a new file to start saving targets
                radar_pd300 pd300_radar = theRadar as radar_pd300;
                // but we need a bit more info in the file, so we get the Lane config from the radar
                List<int> fieldLengths = new List<int>();
                
                // The lane set is taken from the chart, so the recorded config matches what is on
                // screen.
                ChartRecorder.Lanes currLanes = chartTargetsRange.GetLanes();
                // Adds one field length for each lane that GetLane reports, in lane order, and
                // skips the others. With three lanes where only lanes 0 and 2 are active, the
                // array holds two values and the lane config says which lanes they belong to.
                for (int i = 0; i < currLanes.Count; i++)
                {
                    // check to see if this was an active lane
                    ChartRecorder.lanedef currlane;
                    // The lane index i picks both the chart lane and the radar variable name in
                    // LaneRadarVariables.LaneVariables, so the two tables must use the same order.
                    if (currLanes.GetLane(i, out currlane))
                    {
                        // The radar indexer is read through the 'as' cast, so this loop relies on
                        // theRadar being a radar_pd300.
                        fieldLengths.Add( 
                            (int)pd300_radar[LaneRadarVariables.LaneVariables[i]]);
                    }
                }

                // In playback mode the loaded recording is written again with the current lane and
                // radar settings instead of opening a new live file.
                if (playbackmode)
                {
                    Console.WriteLine("resave the file with current config in playbackmode");
                    // The chart is cleared before the re-save, so the targets are drawn again from
                    // the rewritten data.
                    chartTargetsRange.ClearAll();
                    // The file name suffix comes from the user's text box, and the radar type here
                    // comes from theRadar.
                    recplayback.ReSaveTargets(textBoxTargetRecFilenameAppend.Text,
                        chartTargetsRange.GetLanes(),
                        fieldLengths.ToArray(),
                        theRadar.radarType,
                        GetPD300RNGRES(),
                        GetPD300MPH16(),
                        (int)radar0Radar1DeltaUSeconds,
                        (int)(theRadar as radar_pd300).maxRange);
                    // Unchecking the box raises this handler again through its else branch, which
                    // closes the file, shows it in Explorer and sets the text back to "Start
                    // Recording".
                    checkBoxStartStopTargetRecFile.Checked = false;
                    return;
                }
                // The file must be created first, because SaveConfigToFile writes the lane and
                // radar settings into the file that is now open.
                recplayback.CreateTargetsPlaybackSaveFile(textBoxTargetRecFilenameAppend.Text);

                // the file also holds the Lane configuration
                recplayback.SaveConfigToFile(chartTargetsRange.GetLanes(),
                        fieldLengths.ToArray(),
                        connecteradar[0].radarType,
                        GetPD300RNGRES(),
                        GetPD300MPH16(),
                        (int)radar0Radar1DeltaUSeconds,
                        (int)(theRadar as radar_pd300).maxRange);
                // The text now shows what the next click does.
                this.checkBoxStartStopTargetRecFile.Text = "Stop Recording";
            }
            else
            {   
                // if we have an open file, select it in the explorer
                if (recplayback != null)
                {
                    // The name is read before CloseRecFile runs, so the path is still known after
                    // the file is closed.
                    String fname = recplayback.saveFilename;
                    recplayback.CloseRecFile();
                    if (String.IsNullOrEmpty(fname) == false)
                    {
                        // With verbatim strings, every doubled backslash in the stored path
                        // becomes a single one, giving a normal Windows path for Explorer.
                        fname = fname.Replace(@"\\", @"\"); // basically convert to a single "\"
                        // "/e, /select," asks Explorer to open the folder with the recorded file
                        // highlighted. The path is quoted so spaces do not split it.
                        String args = string.Format("/e, /select, \"{0}\"", fname);
                        ProcessStartInfo info = new ProcessStartInfo();
                        info.FileName = "explorer";
                        info.Arguments = args;
                        Process.Start(info);
                    }
                }
                this.checkBoxStartStopTargetRecFile.Text = "Start Recording";
            }
        }
		#endregion

        // Load a new file into Video Playback
		private void loadVideoFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
            // Opens a new video file for playback alongside the targets.
            loadVideoFile();  
		}

        // Load a new target playback file into Radar Playback
        private void loadTargetFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // make sure the tab is present
            if( this.tabControl.TabPages.Contains(tabPagePD300rt) == false) {
                // The real-time page can be removed from the tab control, so it is added back
                // before a target file is loaded into it.
                tabControl.TabPages.Add(tabPagePD300rt);
            }

            // Call again to get a new target file selected
            loadTargetfile();
        }

        private void playRADAR0OnlyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Copies the menu check state into the playback object, which limits playback to
            // packets from radar 0 when set.
            recplayback.playbackOnlyRadar0Packets = playRADAR0OnlyToolStripMenuItem.Checked;
        }

        private void buttonClrASCIIterm_Click(object sender, EventArgs e)
        {
            // Empties the ASCII receive terminal; the connection is not affected.
            rtextBoxRxTerm.Clear();
        }

		#region Tab 4
        // Since this tab can "disappear" display it on it's own window
        private void showInternalDataAsTextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Checked opens a separate text window for the target internals. Unchecked closes it
            // and resets the header flag, so the next window writes its header again.
            if (showInternalDataAsTextToolStripMenuItem.Checked)
            {
                // Only one window is created; checking again while it exists does nothing.
                if (pd300text == null)
                {
                    pd300text = new PD300_TargetInternalsText();
                    pd300text.Show();
                    // On disconnect the handler clears the menu check mark.
                    cleanupBeforeDisconnectEvent += new CleanupBeforeDisconnect(TargetInternals_cleanupBeforeDisconnect);
                }
            }
            else
            {
                // Close, Dispose and null together let the next check build a fresh window.
                pd300text.Close();
                pd300text.Dispose();
                pd300text = null;
                // Reset so the next internals window starts with its header line again.
                didOutputNotepadHeader = false;
                // Removing a new delegate instance works because delegates with the same target
                // and method compare equal.
                cleanupBeforeDisconnectEvent -= new CleanupBeforeDisconnect(TargetInternals_cleanupBeforeDisconnect);
            }
        }
        /// <summary>
        /// Called through cleanupBeforeDisconnectEvent while the internals window is open.
        /// </summary>
        private void TargetInternals_cleanupBeforeDisconnect()
        {
            // remove the checkmark
            showInternalDataAsTextToolStripMenuItem.Checked = false;
        }
		#endregion

        private void buttonGeneralSetupMore_Click(object sender, EventArgs e)
        {
            // The point is in the button's own coordinates, so (0, Height) places the menu just
            // under the button's bottom-left corner.
            this.generalSetupMoreCM.Show(this.buttonGeneralSetupMore, new Point(0, this.buttonGeneralSetupMore.Height));            
        }

        private void checkBoxEnableHiResStats_CheckedChanged(object sender, EventArgs e)
        {
            // The flag is false while the GUI fills the controls from the radar, so setting the
            // box from code during setup shows no warning.
            if(generalRadarGUIInitDone == false) {
                return;
            } 
            // The setting is not changed here; the message only warns the user.
            MessageBox.Show(StringResources.enableHiResWarn,"Notice",MessageBoxButtons.OK,MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Shows a small modal box where a typed code reveals hidden pages or controls. The codes
        /// are matched exactly, including case, and an unknown code shows a not-found message.
        /// </summary>
        private void runAdvancedDiagToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // create a custom dialog
            Form getDiagName = new Form
            {
                Width = 225,
                Height = 95,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.CenterParent
            };
            // The Name "Diag" is the key used later to find this box in the panel's controls.
            TextBox textBox = new TextBox(); textBox.Name = "Diag";

            Button acceptButton = new Button();
            acceptButton.Text = "Run Diag";
            acceptButton.Name = "run";
            // Setting DialogResult on the buttons closes the modal dialog with that result when
            // either one is clicked.
            acceptButton.DialogResult = DialogResult.OK;

            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;

            // The flow panel lays out the box and the two buttons side by side, so no positions
            // are set.
            FlowLayoutPanel flp = new FlowLayoutPanel();
            getDiagName.Controls.Add(flp);
            flp.Controls.Add(textBox);
            flp.Controls.Add(acceptButton);
            flp.Controls.Add(cancelButton);

            // Only an OK result goes on to read the code; Cancel or closing the window does
            // nothing.
            if (getDiagName.ShowDialog(this.ParentForm) == System.Windows.Forms.DialogResult.OK)
            {
                // The text is read after the dialog has closed; the controls still hold their
                // values because the form is not disposed here.
                if (flp.Controls["Diag"].Text == "hrhist")
                {
                    // make sure that hr histo is "always visible"
                    if (this.tabControl.TabPages.Contains(tabHistogram) == false)
                    {
                        // Adds the page only if it is missing, so running the code twice does not
                        // add a second copy.
                        tabControl.TabPages.Add(tabHistogram);
                    }
                    // go ahead and make it's tab active
                    this.tabControl.SelectedTab = this.tabHistogram;
                }
                else if (flp.Controls["Diag"].Text == "playback")
                {
                    // make sure that Video and Stats playback is "always visible"
                    if (this.tabControl.TabPages.Contains(tabPagePD300rt) == false)
                    {
                        // "playback" shows both the real-time and PD300 pages plus the playback
                        // menu, but does not change the selected tab.
                        tabControl.TabPages.Add(tabPagePD300rt);
                    }

                    // make the PD300 tab also visible
                    if (this.tabControl.TabPages.Contains(tabPagePD300) == false)
                    {
                        tabControl.TabPages.Add(tabPagePD300);
                    }

                    // make the menu diag visible
                    playbackToolStripMenuItem.Visible = true;
                    }
                else if (flp.Controls["Diag"].Text == "targetinternals")
                {
                    // make sure that Target Internals is "always visible"
                    if (this.tabControl.TabPages.Contains(tabPageRadarInternals) == false)
                    {
                        tabControl.TabPages.Add(tabPageRadarInternals);
                    }
                    // go ahead and make it's tab active
                    this.tabControl.SelectedTab = this.tabPageRadarInternals;
                }
                else if (flp.Controls["Diag"].Text == "pdrecord")
                {
                    // "pdrecord" shows the target recording controls and picks the all-targets
                    // radio, so the whole target stream is selected for recording.
                    checkBoxStartStopTargetRecFile.Visible = true;
                    textBoxTargetRecFilenameAppend.Visible = true;
                    radioButtonPD300AllTgts.Checked = true;
                }
                else if (flp.Controls["Diag"].Text == "pkrecord")
                {
                    // make sure that Debug is "always visible"
                    if (this.tabControl.TabPages.Contains(tabPageDebug) == false)
                    {
                        // "pkrecord" and "slrecord" both show the Debug page; "slrecord" also
                        // shows the recording group.
                        tabControl.TabPages.Add(tabPageDebug);
                    }
                    // go ahead and make it's tab active
                    this.tabControl.SelectedTab = this.tabPageDebug;
                }
                else if (flp.Controls["Diag"].Text == "datascale")
                {
                    // The call returns false when the connected firmware lacks data scaling, and
                    // then no tab is selected.
                    if (this.speedLaneSetupUI1.showDataScaleTab() == true)
                    {
                        tabControl.SelectedTab = this.tabPageSpeedLaneUI;
                    }
                    else
                    {
                        MessageBox.Show("Data scaling not supported by this firmware");
                    }

                }
                else if (flp.Controls["Diag"].Text == "slrecord")
                {
                    // make sure that Debug is "always visible"
                    if (this.tabControl.TabPages.Contains(tabPageDebug) == false)
                    {
                        tabControl.TabPages.Add(tabPageDebug);
                    }
                    // go ahead and make it's tab active
                    this.tabControl.SelectedTab = this.tabPageDebug;

                    // making recording visible
                    this.recordSpiGroupBox.Visible = true;
                }
                else 
                {
                    // Reached for any text that matches none of the codes, including an empty box.
                    MessageBox.Show(StringResources.STR_NoSuchDiagFound);
                }
            }
        }

        private void checkBoxTrainFltEn_CheckedChanged(object sender, EventArgs e)
        {
            // The whole train filter group follows the checkbox, so its controls are usable only
            // while the filter is on.
            this.groupBoxTrainFilter.Enabled = this.checkBoxTrainFltEn.Checked;
        }

        private void checkBoxSplitTrig_CheckedChanged(object sender, EventArgs e)
        {
            // Split trigger and trigger-1 blink exclude each other: turning split on clears blink
            // and locks it, and turning split off only unlocks it, leaving it unchecked.
            if (this.checkBoxSplitTrig.Checked == true)
            {
                this.checkBoxTrig1Blink.Checked = false;
                this.checkBoxTrig1Blink.Enabled = false;
            }
            else
            {
                this.checkBoxTrig1Blink.Enabled = true;
            }

            // Runs in both cases, because the split setting decides which setpoint boxes are
            // shown.
            UpdateSPTextboxVisibility();
        }
        #region Section B tab setup
        private void buttonDC300Save_Click(object sender, EventArgs e)
        {
            // Sends the section B GUI values to the radar.
            saveDC300GUIConfigToRadar();
        }

        private void buttonDC300ReadVT_Click(object sender, EventArgs e)
        {
            // Reads values from the radar into the section B page.
            readDC300VT();
        }
        #endregion

        #region Section H tab setup
        private void tabPageRadarInternals_Enter(object sender, EventArgs e)
        {
            // Enter and Leave are paired, so the internals page can start its work on entry and
            // stop it when the user moves away.
            tabRadarInternals_Enter();
        }

        private void tabPageRadarInternals_Leave(object sender, EventArgs e)
        {
            tabRadarInternals_Leave();
        }

        #endregion

        private void buttonRecordPeaks_Click(object sender, EventArgs e)
        {
            // The record buttons only hand off to their own routines; the routine decides whether
            // a press starts or stops.
            recordPeaksButtonPress();
        }

        private void buttonRecordFFT_Click(object sender, EventArgs e)
        {
            recordFFTButtonPress();
        }

        private void ButtonRecordBikeTrackerPackets_Click(object sender, EventArgs e)
        {
            recordTesting();
        }

        private void buttonPhoto_Click(object sender, EventArgs e)
        {
            // The viewer gets the connected radar object to take photos from. Its capture event is
            // forwarded through frm_photoCapturedEvent.
            PhotoViewer capture = new PhotoViewer(getGenericRadarConnectedObject());
            capture.photoCapturedEvent += new PhotoViewer.PhotoCapturedHandler(frm_photoCapturedEvent);
            capture.Show();
        }

        /// <summary>
        /// Passes a captured photo on to subscribers of photoCapturedEvent, with radar 0's serial
        /// id and the current radar time.
        /// </summary>
        private void frm_photoCapturedEvent(string filename)
        {
            // The null check skips the call when nobody has subscribed.
            if (photoCapturedEvent != null)
            {
                photoCapturedEvent(filename, connecteradar[0].radarSerialId, radarDTcomputedNow);
            }
        }
		
        // When the user selects the targetSeek/stop button!
        private void buttonTargetSeek_Click(object sender, EventArgs e)
        {
            // exit if we are not in playback mode
            if (playbackmode == false )
            {
                // Seeking works on a loaded recording, so in live mode the button does nothing.
                return;
            }
            // Get same from the GUI and write it the the PD300 recplayback object
            double collapseDeltaSpd = 0, collapseDeltaRng = 0;
            // TryParse sets the output to 0 on failure, so an empty or invalid box means a delta
            // of 0.
            Double.TryParse(textBoxTgtDeltaSpd.Text, out collapseDeltaSpd);
            Double.TryParse(textBoxTgtDeltaLen.Text, out collapseDeltaRng);

            // change the recplayback object parameters to stop on this type of tgt
            recplayback.SetTgtPlaybackStopParameters(collapseDeltaSpd,collapseDeltaRng);

            // send a skipto timestamp command w/ high packet count, which will automatically skip to a target change TS
            recplayback.SkipTgtsToTS(Int32.MaxValue);            
        }

        /// <summary>
        /// Shows install progress messages in a status window. All of the work is inside the
        /// InvokeRequired branch, so a call made on the UI thread changes nothing. Invoke is
        /// synchronous, so the calling thread waits until the UI has applied the text.
        /// </summary>
        private void updateInstallStatusText(String text)
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate()
                {
                    // A message containing "upgrade_complete" closes the window. Clearing the
                    // field means a later message starts a new window instead of writing to a
                    // closed one.
                    if (text.Contains("upgrade_complete"))
                    {
                        if (installStatusTextBox != null)
                        {
                            installStatusTextBox.Close();
                            // force the dialog to fully closed so it does not come up again
                            installStatusTextBox = null;
                        }
                    }
                    else
                    {
                        // A new window is made when none exists or when a message contains
                        // "upgrade_begininstall"; in the second case any old window is closed
                        // first, so the install phase starts with an empty log.
                        if ((installStatusTextBox == null) || text.Contains("upgrade_begininstall"))
                        {
                            if (installStatusTextBox != null)
                            {
                                installStatusTextBox.Close();
                            }
                            installStatusTextBox = new TextStatusBox();
                            installStatusTextBox.Text = "Install status";
                            installStatusTextBox.Show();
                            // TopMost, BringToFront and Activate keep the status window above the
                            // main form during the install.
                            installStatusTextBox.TopMost = true;
                            installStatusTextBox.BringToFront();
                            installStatusTextBox.Activate();
                            // The first message replaces the box content; later messages are
                            // appended below it.
                            installStatusTextBox.textBox1.Text = text + Environment.NewLine;
                        }
                        else
                        {
                            // make it visable
                            installStatusTextBox.BringToFront();
                            // Append the text
                            installStatusTextBox.textBox1.Text = installStatusTextBox.textBox1.Text + text + Environment.NewLine;
                        }
                    }
                }));
            }
        }

        /// <summary>
        /// Updates the download progress bar. A call from another thread is sent again to the UI
        /// thread through Invoke and returns; the rest runs only on the UI thread.
        /// </summary>
        private void updateDownloadProgress(int percent)
        {
            if (InvokeRequired)
            {
                this.Invoke(new BelsaRio.DAL.Comm.SpeedlaneUpgrade.updateDownloadProgressDelegate(updateDownloadProgress), new object[] { percent});
                return;
            }
            // Both the window and the bar are cleared once the download finishes or showing fails,
            // so any later progress calls end here.
            if ((downloadProgressFrm == null) || (downloadProgress == null))
            {
                return;
            }
            // If showing the window throws, both references are dropped, and this and later calls
            // stop updating progress.
            try
            {
                if (!downloadProgressFrm.Visible)
                {
                    downloadProgressFrm.TopMost = true;
                    downloadProgressFrm.StartPosition = FormStartPosition.CenterParent;
                    // The form is shown once, owned by this form and centred on it; afterwards the
                    // Visible check skips this block.
                    downloadProgressFrm.Show(this);
                    downloadProgressFrm.WindowState = FormWindowState.Normal;
                }
            }
            catch
            {
                downloadProgressFrm = null;
                downloadProgress = null;
                return;
            }
            if (!downloadProgress.Visible)
            {
                downloadProgress.Show();
                // bring to foreground
                downloadProgressFrm.WindowState = FormWindowState.Normal;
            }
            // ProgressBar.Value must lie within the bar's Minimum and Maximum, set to 0 and 100
            // when the bar was built.
            downloadProgress.Value = percent;

            // close window when we reach 100%
            if (percent >= 100)
            {
                downloadProgressFrm.Close();
                downloadProgress = null;
                downloadProgressFrm = null;
            }
        }

        /// <summary>
        /// Callback run when the upgrade finishes. It clears the wait cursor, deletes the unpacked
        /// firmware folder, and starts a reconnect on a background thread.
        /// </summary>
        private void speedlaneUpgradeComplete()
        {
            // Delete temp data
            if (speedlaneFirmwareDirectory != null)
            {
                // remove upgrade wait cursor
                if (Application.UseWaitCursor == true)
                {
                    Application.UseWaitCursor = false;
                }

                // remove temporary files if not outside our data was supplied
                if (!speedlaneFirmwareDirectory.Equals(Path.GetTempPath().TrimEnd(Path.DirectorySeparatorChar)))
                {
                    try
                    {
                        Directory.Delete(speedlaneFirmwareDirectory, true);
                    }
                    catch
                    {
                        // A failed delete only shows a message; the reconnect below still runs.
                        MessageBox.Show("Unable to delete temporary files: " + speedlaneFirmwareDirectory);
                    }
                }
                // Cleared so a second call does not try to delete the folder again.
                speedlaneFirmwareDirectory = null;
            }

            // try and reconnect - wait a few seconds
            Thread t = new Thread(new ThreadStart(delegate()
            {
                WaitAndReconnectReconnect(speedlane.WaitAfterReset_ms,connecteradar[0].isBluetooth);
            }));
            t.Start();

        }

        /// <summary>
        /// Order of steps: check that a radar is connected, pick and unpack the package into the
        /// temp directory, check platform.txt against the hardware version, build the progress
        /// window, stop streaming and battery polling, then hand the folder and callbacks to the
        /// radar object, which runs the upgrade.
        /// </summary>
        private void firmwareUpgradeSpeedlane()
        {
            if (connecteradar[0] == null)
            {
                MessageBox.Show("Must be connected to speedlane to perform upgrade.");
                return;
            }
            // ask for the firmware file
            this.speedlaneFirmwareDirectory = null;
            OpenFileDialog OpenDialog = new OpenFileDialog();

            OpenDialog.Filter = "Speedlane firmware (*.frm)|*.frm|All files (*.*)|*.*";
            // Process input if the user clicked OK.
            if (OpenDialog.ShowDialog() == DialogResult.OK)
            {
                String fName = OpenDialog.FileName;
                Console.WriteLine("name: {0}", fName);

                // unpack file to temp directory
                ZipStorer zip = ZipStorer.Open(fName, FileAccess.Read);
                List<ZipStorer.ZipFileEntry> dir = zip.ReadCentralDir();
                // A trailing separator is added so the prefix test matches whole folder names.
                // Without it, a folder named like the temp path plus "2" would also start with the
                // temp path.
                String tempRoot = Path.GetFullPath(Path.GetTempPath());
                if (!tempRoot.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    tempRoot += Path.DirectorySeparatorChar;
                }
                foreach (ZipStorer.ZipFileEntry entry in dir)
                {
                    // Each entry name is joined to the temp path. An entry whose full path (for
                    // example one using "..") falls outside the temp root stops the whole unpack.
                    String outFile = Path.Combine(Path.GetTempPath(), entry.FilenameInZip);
                    if (!Path.GetFullPath(outFile).StartsWith(tempRoot, StringComparison.OrdinalIgnoreCase))
                    {
                        MessageBox.Show("Unable to extract " + entry.FilenameInZip);
                        zip.Close();
                        return;
                    }
                    Console.WriteLine("Outfile: " + outFile);
                    // Set on every entry, so the folder used later is the directory of the last
                    // entry extracted.
                    this.speedlaneFirmwareDirectory = Path.GetDirectoryName(outFile);
                    if (!zip.ExtractFile(entry, outFile))
                    {
                        MessageBox.Show("Unable to extract " + entry.FilenameInZip);
                        return;
                    }
                }
                zip.Close();

            }
            else
            {
                return;
            }
            // set wait cursor - hold to first unlock
            using (var p = new CWaitCursor())
            {
                // read platform file - ensure hardwar platform match
                String platform = String.Empty;
                try
                {
                    // platform.txt must be in the unpacked folder. A missing or unreadable file
                    // ends the upgrade with a message.
                    platform = File.ReadAllText(Path.Combine(this.speedlaneFirmwareDirectory, "platform.txt"));
                }
                catch
                {
                    MessageBox.Show("The provided directory is not a Speedlane repository");
                    return;
                }
                Console.WriteLine("repository platform: {0}", platform);
                int repoVersion = -1;
                // The version is the text after the first 'B'. For example "B3" with a trailing
                // newline splits to "" and "3\n", and parsing allows the whitespace, giving 3.
                // With no 'B' it stays -1; with unparsable text, TryParse gives 0.
                String[] words = platform.Split(new[] { 'B' });
                if (words.Length > 1)
                {
                    Int32.TryParse(words[1], out repoVersion);
                }
                Console.WriteLine("repo hwVer {0}", repoVersion);

                // The package version must equal the connected hardware version number, or the
                // upgrade stops before anything is sent to the radar.
                if (connecteradar[0].radarHwVerNum != repoVersion)
                {
                    MessageBox.Show("Repository does not match hardware platform, can not proceed.");
                    return;
                }


                // build the download progress window
                downloadProgressFrm = new Form();
                downloadProgressFrm.Name = "Progress";
                downloadProgressFrm.Text = "Download Progress";
                downloadProgressFrm.MinimizeBox = false;
                downloadProgressFrm.MaximizeBox = false;
                downloadProgressFrm.Size = new Size(300, 100);
                downloadProgressFrm.TopMost = true;

                downloadProgress = new ProgressBar();
                Point location = new Point(20, 20);
                downloadProgress.Location = location;
                downloadProgress.Size = new Size(250, 25);
                downloadProgress.Style = ProgressBarStyle.Continuous;
                downloadProgress.Maximum = 100;
                downloadProgress.Minimum = 0;

                downloadProgressFrm.Controls.Add(downloadProgress);
                downloadProgress.Name = "Download Progress";

                // stop streaming - if its running
                ControlPD300streaming(false);
                // update radar started stat
                pd300inited[0] = false;
                // pause battery updates
                pauseBatteryUpdate();

            }


            // Change cursor icon
            Application.UseWaitCursor = true;
            
            // The radar object gets the unpacked folder, the completion, progress and status
            // callbacks, and this form.
            connecteradar[0].upgradeSpeedlaneFirmware(this.speedlaneFirmwareDirectory,
                                                        speedlaneUpgradeComplete,
                                                        updateDownloadProgress,
                                                        updateInstallStatusText,
                                                        this);
        }

        /// <summary>
        /// Used both as the camera form's FormClosing handler and from the disconnect cleanup. It
        /// tells radar 0 to stop the camera and clears the busy flag.
        /// </summary>
        private void CameraForm_FormClosing(object sender, EventArgs e)
        {

            Console.WriteLine("RadarCameraForm closing");

            if (connecteradar[0] != null)
            {
                connecteradar[0].controlCamera(RadarPacketClass.CAMERACTL_OFF);
                // give the radar a bit to finish the stop
                System.Threading.Thread.Sleep(500);
            }
            else
            {
                MessageBox.Show("Already disconnected from radar - unable to stop camera.");
            }
            // Cleared in every case, so a new camera request can start.
            CameraRequestInProgress = false;

        }

        /// <summary>
        /// Opens the live camera page from the radar over Ethernet. A new window is made only when
        /// none is open; otherwise the existing window loads the page again.
        /// </summary>
        private void liveVideoButton_Click(object sender, EventArgs e)
        {
            if( connecteradar[0] == null )
            {
                return;
            }
            // The flag matters because DoEvents below can run another click while the first
            // request is still waiting. That second click sees the flag and is turned away.
            if (CameraRequestInProgress)
            {
                MessageBox.Show("Camera request already in progress");
                return;
            }
            if ((connecteradar[0] == null) || connecteradar[0].IsSerial)
            {
                MessageBox.Show("You must be connected to the radar via ethernet for a live webcam view");
                return;
            }
            CameraRequestInProgress = true;
            // The page address is built from radar 0's IP address and video port.
            string url = "http://" + connecteradar[0].IPaddr + ":" + connecteradar[0].VideoPort + "/javascript_simple.html";
            
            // A disposed form cannot be shown again, so it is replaced like a missing one.
            if (CameraForm == null || CameraForm.IsDisposed)
            {
                // start the capture
                if (connecteradar[0].controlCamera(RadarPacketClass.CAMERACTL_ON) < 0)
                {
                    MessageBox.Show("Unable to start camera");
                    CameraRequestInProgress = false;
                    return;
                }
                // set cursor to wait
                this.Cursor = Cursors.WaitCursor;
                // DoEvents lets the wait cursor appear before the thread sleeps.
                System.Windows.Forms.Application.DoEvents();
                // wait a few seconds before hitting the camera for its images
                System.Threading.Thread.Sleep(3000);
                // set cursor back to default
                this.Cursor = Cursors.Default;
                System.Windows.Forms.Application.DoEvents();


                // On the camera form close, the video is stopped
                CameraForm = new RadarCameraForm(new Uri(url), new FormClosingEventHandler(CameraForm_FormClosing));
                // stop the camera before disconnecting
                cleanupBeforeDisconnectEvent += new CleanupBeforeDisconnect(SerialPortForm_cleanupCameraBeforeDisconnectEvent);
                CameraForm.Show();
            }
            else
            {
                // load new URI
                CameraForm.Navigate(new Uri(url));
            }
            CameraRequestInProgress = false;

        }
        /// <summary>
        /// Disconnect cleanup: stops the camera through the closing handler, then closes and
        /// releases the window. Any exception is ignored so the disconnect can go on.
        /// </summary>
        private void SerialPortForm_cleanupCameraBeforeDisconnectEvent()
        {
            try
            {
                CameraForm_FormClosing(this, new EventArgs());
                if (CameraForm != null)
                {
                    CameraForm.Close();
                    CameraForm.Dispose();
                    CameraForm = null;
                }
            }
            catch
            {

            }

        }

        /// <summary>
        /// Display the snapshot in a seperate window
        /// </summary>
        /// <param name="error"></param>        
        private void displaySyslogSnapshot(int error)
        {
            // Any non-zero code means the snapshot was not fetched. The message is shown on the
            // calling thread, before any Invoke.
            if (error != 0)
            {
                MessageBox.Show("Unable to retrieve syslog snapshot");
                return;
            }
            // open the text file in notepad 
            // use a method invoker to run on the GUI thread 
            this.Invoke(new MethodInvoker(() =>
            {
                String filename = System.IO.Path.GetTempPath() + "logsnap.txt";
                System.Diagnostics.Process.Start("notepad.exe", filename);
            }));
        }

        // Starts a recording on the radar and reconnects afterwards
        private void buttonVideoRecord_Click(object sender, EventArgs e)
        {

            if (connecteradar[0] == null)
            {
                return;
            }
            // The link type is read before recording starts, so the reconnect uses the same
            // transport that was in use when the button was pressed.
            bool restoreIsBluetooth = connecteradar[0].isBluetooth;

            //Recording now starts at the end of a packet so should be synced with the host clock to with 1 second or less
            recordSpiButtonPress(true);
            this.labelRecStatus.Text = "Recording";
            this.labelBytesRecordedCount.Text = "0";
            // Only one of start and stop is enabled at a time, so the two cannot be pressed out of
            // order.
            this.buttonStopVideoRecord.Enabled = true;
            this.buttonVideoRecord.Enabled = false;

            // Waits 10 seconds and reconnects on a background thread, so the UI stays responsive.
            Thread t = new Thread(new ThreadStart(delegate()
            {
                WaitAndReconnectReconnect(10000, restoreIsBluetooth);
            }));
            t.Start();
        }

        /// <summary>
        /// Stops recording, then, when an IP address is known, asks for a folder and downloads the
        /// recording and its side files from the radar over HTTP. It then reconnects on a
        /// background thread and shows "Ready".
        /// </summary>
        private void buttonStopVideoRecord_Click(object sender, EventArgs e)
        {

            if (connecteradar[0] == null)
            {
                return;
            }

            bool restoreIsBluetooth = connecteradar[0].isBluetooth;

            this.labelRecStatus.Text = "Stopped";
            recordSpiButtonPress(false);
            this.buttonStopVideoRecord.Enabled = false;
            this.buttonVideoRecord.Enabled = true;
            // Downloads need an IP address; with an empty address the folder prompt and downloads
            // are skipped and only the reconnect runs.
            if (connecteradar[0].IPaddr.Length != 0)
            {
                this.labelRecStatus.Text = "Choose folder";
                // ask for a directory to save to
                FolderBrowserDialog Browser = new FolderBrowserDialog();
                Browser.Description = "Select the directory to place downloaded files";
                Browser.ShowNewFolderButton = true;
                if (Browser.ShowDialog() == DialogResult.OK)
                {
                    String downloadPathName = Browser.SelectedPath;
                    Console.WriteLine("Folder name: " + downloadPathName);

                    // a failed recording download aborts all further downloads
                    bool fetchAborted = false;

                    // With an empty recording name the whole block is skipped, fetchAborted stays
                    // false, and only the video file may be fetched.
                    if (this.spiFileTextBox.Text.Length > 0)
                    {
                        WebClient downloader = new WebClient();
                        // The file name is the recording name plus a radar index. For example
                        // "rec.spi" gives "rec.spi0" and "rec.spi1", each saved under the same
                        // name in the chosen folder.
                        String recFile0 = Path.GetFileName(this.spiFileTextBox.Text) + "0";
                        this.labelRecStatus.Text = "Retrieving " + recFile0;
                        String fetchUri = "http://" + connecteradar[0].IPaddr + "/" + recFile0;
                        Console.WriteLine("fetch: {0}", fetchUri);
                        try
                        {
                            // DownloadFile is synchronous, so each file blocks the UI thread until
                            // it finishes or fails.
                            downloader.DownloadFile(fetchUri, Path.Combine(downloadPathName, recFile0));
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Unable to fetch " + fetchUri + " " + ex.Message);
                            fetchAborted = true;
                        }
                        if (!fetchAborted)
                        {
                            String recFile1 = Path.GetFileName(this.spiFileTextBox.Text) + "1";
                            this.labelRecStatus.Text = "Retrieving " + recFile1;
                            fetchUri = "http://" + connecteradar[0].IPaddr + "/" + recFile1;
                            Console.WriteLine("fetch: {0}", fetchUri);
                            try
                            {
                                downloader.DownloadFile(fetchUri, Path.Combine(downloadPathName, recFile1));
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("Unable to fetch " + fetchUri + " " + ex.Message);
                                fetchAborted = true;
                            }
                        }

                        // Side files are fetched only when both recording parts arrived.
                        if (!fetchAborted)
                        {
                            fetchUri = "http://" + connecteradar[0].IPaddr + "/hvisorcfg";
                            this.labelRecStatus.Text = "Retrieving hvisorcfg";
                            Console.WriteLine("fetch: {0}", fetchUri);
                            try
                            {
                                downloader.DownloadFile(fetchUri, Path.Combine(downloadPathName, "hvisorcfg"));
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("Unable to fetch " + fetchUri + " " + ex.Message);
                            }

                            // clutter maps
                            fetchUri = "http://" + connecteradar[0].IPaddr + "/radar0clutter";
                            this.labelRecStatus.Text = "Retrieving radar0clutter";
                            Console.WriteLine("fetch: {0}", fetchUri);
                            try
                            {
                                downloader.DownloadFile(fetchUri, Path.Combine(downloadPathName, "radar0clutter"));
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("Unable to fetch " + fetchUri + " " + ex.Message);
                            }
                            fetchUri = "http://" + connecteradar[0].IPaddr + "/radar1clutter";
                            this.labelRecStatus.Text = "Retrieving radar1clutter";
                            Console.WriteLine("fetch: {0}", fetchUri);
                            try
                            {
                                downloader.DownloadFile(fetchUri, Path.Combine(downloadPathName, "radar1clutter"));
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("Unable to fetch " + fetchUri + " " + ex.Message);
                            }
                            // tagarrays
                            fetchUri = "http://" + connecteradar[0].IPaddr + "/tags0";
                            this.labelRecStatus.Text = "Retrieving tags0";
                            Console.WriteLine("fetch: {0}", fetchUri);
                            try
                            {
                                downloader.DownloadFile(fetchUri, Path.Combine(downloadPathName, "tags0"));
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("Unable to fetch " + fetchUri + " " + ex.Message);
                            }
                            fetchUri = "http://" + connecteradar[0].IPaddr + "/tags1";
                            this.labelRecStatus.Text = "Retrieving tags1";
                            Console.WriteLine("fetch: {0}", fetchUri);
                            try
                            {
                                downloader.DownloadFile(fetchUri, Path.Combine(downloadPathName, "tags1"));
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("Unable to fetch " + fetchUri + " " + ex.Message);
                            }

                            // check radar version   
                            GenericRadarVersion target = new GenericRadarVersion(2, 0, 0);
                            // The firmware version picks which AGC files exist: above 2.0.0 the
                            // _v2 pair plus avgSpeed, otherwise the original radar0agc and
                            // radar1agc.
                            if (connecteradar[0].firmwarVer > target)
                            {
                                fetchUri = "http://" + connecteradar[0].IPaddr + "/radar0agc_v2";
                                this.labelRecStatus.Text = "Retrieving radar0agc_v2";
                                Console.WriteLine("fetch: {0}", fetchUri);
                                try
                                {
                                    downloader.DownloadFile(fetchUri, Path.Combine(downloadPathName, "radar0agc_v2"));
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show("Unable to fetch " + fetchUri + " " + ex.Message);
                                }
                                fetchUri = "http://" + connecteradar[0].IPaddr + "/radar1agc_v2";
                                this.labelRecStatus.Text = "Retrieving radar1agc_v2";
                                Console.WriteLine("fetch: {0}", fetchUri);
                                try
                                {
                                    downloader.DownloadFile(fetchUri, Path.Combine(downloadPathName, "radar1agc_v2"));
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show("Unable to fetch " + fetchUri + " " + ex.Message);
                                }

                                // average speed
                                fetchUri = "http://" + connecteradar[0].IPaddr + "/avgSpeed";
                                this.labelRecStatus.Text = "Retrieving avgSpeed";
                                Console.WriteLine("fetch: {0}", fetchUri);
                                try
                                {
                                    downloader.DownloadFile(fetchUri, Path.Combine(downloadPathName, "avgSpeed"));
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show("Unable to fetch " + fetchUri + " " + ex.Message);
                                }
                            }
                            else
                            {
                                // V1 AGC values
                                fetchUri = "http://" + connecteradar[0].IPaddr + "/radar0agc";
                                this.labelRecStatus.Text = "Retrieving radar0agc";
                                Console.WriteLine("fetch: {0}", fetchUri);
                                try
                                {
                                    downloader.DownloadFile(fetchUri, Path.Combine(downloadPathName, "radar0agc"));
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show("Unable to fetch " + fetchUri + " " + ex.Message);
                                }
                                fetchUri = "http://" + connecteradar[0].IPaddr + "/radar1agc";
                                this.labelRecStatus.Text = "Retrieving radar1agc";
                                Console.WriteLine("fetch: {0}", fetchUri);
                                try
                                {
                                    downloader.DownloadFile(fetchUri, Path.Combine(downloadPathName, "radar1agc"));
                                }
                                catch (Exception ex)
                                {
                                    MessageBox.Show("Unable to fetch " + fetchUri + " " + ex.Message);
                                }
                            }

                            // accel
                            fetchUri = "http://" + connecteradar[0].IPaddr + "/accel.txt";
                            this.labelRecStatus.Text = "Retrieving accel.txt";
                            Console.WriteLine("fetch: {0}", fetchUri);
                            try
                            {
                                downloader.DownloadFile(fetchUri, Path.Combine(downloadPathName, "accel.txt"));
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show("Unable to fetch " + fetchUri + " " + ex.Message);
                            }
                        }
                    }
                    // The video file is skipped when a recording part failed; if there is no
                    // recording name, it is fetched on its own.
                    if (!fetchAborted && this.videoFileTextBox.Text.Length > 0)
                    {
                        WebClient downloader = new WebClient();
                        // Only the file name part of the video box is used, so a full local path
                        // still maps to a file at the radar's web root.
                        String file = Path.GetFileName(this.videoFileTextBox.Text);
                        String fetchUri = "http://" + connecteradar[0].IPaddr + "/" + file;
                        this.labelRecStatus.Text = "Retrieving " + file;
                        Console.WriteLine("fetch: {0}", fetchUri);
                        try
                        {
                            downloader.DownloadFile(fetchUri, Path.Combine(downloadPathName, file));
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Unable to fetch " + fetchUri + " " + ex.Message);
                        }
                    }
                }
            }

            // The label shows this while the reconnect runs; the thread below sets it to "Ready"
            // when done.
            this.labelRecStatus.Text = "Wait reconnect";

            // try and reconnect - wait a few seconds
            Thread t1 = new Thread(new ThreadStart(delegate()
            {
                // The IP check and downloads run before this, so the 8 second wait starts only
                // after every download has finished.
                WaitAndReconnectReconnect(8000,restoreIsBluetooth);
                // The label belongs to the UI thread, so the background thread updates it through
                // Invoke.
                this.labelRecStatus.Invoke(new MethodInvoker(() =>
                {
                    labelRecStatus.Text = "Ready";
                }));

            }));
            t1.Start();
        }
    }
}
