/*
 * Part of the serial-port form that runs the radar debug and maintenance tools: video-record
 * status, a chained download of debug files, circular peak capture, a panel LED test, tab-entry
 * handling for the SpeedLane wizard and PD300 pages, trigger/direction compatibility checks and a
 * live ASCII terminal. Nearly every action goes to a connection in connecteradar, indexed by
 * radarnum. Most actions use RADAR0, and the second terminal box uses RADAR1. A download starts in
 * GetDebugFilesButton_Click, which requests the first file. Each block acknowledged calls
 * debugTransferBlockAck, and each finished file calls nextDebugTransfer, which asks
 * _nextDebugTransfer for the next name until none is left. The transfer counters, DebugFileDir,
 * the stored ack delegate and pd300inited are form state shared along that chain, so a second
 * download started mid-chain would reset the same counters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using BelsaRio;
using BelsaRio.Core;
using BelsaRio.Models.Comm;
using BelsaRio.DAL.Comm;

using BelsaRio.StatsAnalyzer.Components.ChartControls;
using DevExpress.XtraEditors.Mask;

namespace BelsaRio.StatsAnalyzer
{
    public partial class SerialPortForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Formats a second count as hours:minutes:seconds without zero padding, so hours can pass
        /// 24 and a field can be one digit. Example: 3725 gives hours 3725/3600 = 1, minutes
        /// (3725/60)%60 = 62%60 = 2, seconds 3725%60 = 5, so the result is "1:2:5".
        /// </summary>
        private string secondsToTime(uint seconds)
        {
            uint remainder;
            uint hours = seconds / 3600;

            remainder = seconds / 60;
            remainder = remainder % 60;

            uint minutes = remainder;
            remainder = seconds % 60;
            uint secs = remainder;

            string recordTime = string.Format("{0}:{1}:{2}", hours, minutes, secs);
            return recordTime;
        }

        /// <summary>
        /// Refreshes the recorded-size and record-time labels, but only for a speedlane radar with
        /// a RADAR0 connection. Otherwise the labels keep their old text.
        /// </summary>
        private void updateRecordStatsButton_Click(object sender, EventArgs e)
        {
            if (theRadar is radar_speedlane && connecteradar[(uint)radarnum.RADAR0] != null)
            {
                bool recstatus, circarecstatus;
                ulong bytescommited;
                uint recordtime;

                connecteradar[(uint)radarnum.RADAR0].GetVideoRecordStatus(out recstatus, out circarecstatus, out bytescommited, out recordtime);

                // Bytes are divided by 1048576 to give binary megabytes with two decimals, so
                // 3145728 bytes shows as "3.00".
                double megs = bytescommited / 1048576.0;
                labelBytesRecordedCount.Text = megs.ToString("0.00");
                labelRecordTime.Text = secondsToTime(recordtime);


            }
        }

        /// <summary>
        /// On entering the Debug tab, reads the record status so the start and stop buttons match
        /// the radar. Either a normal or a circular recording counts as active.
        /// </summary>
        private void tabPageDebug_Enter(object sender, EventArgs e)
        {
            if (theRadar is radar_speedlane && connecteradar[(uint)radarnum.RADAR0] != null)
            {
                bool recstatus, circarecstatus;
                ulong bytescommited;
                uint recordtime;

                connecteradar[(uint)radarnum.RADAR0].GetVideoRecordStatus(out recstatus, out circarecstatus, out bytescommited, out recordtime);


                labelBytesRecordedCount.Text = bytescommited.ToString();
                labelRecordTime.Text = secondsToTime(recordtime);

                // The non-short-circuit | reads both flags. Since both are plain bools, the result
                // is the same as ||.
                if (recstatus | circarecstatus)
                {
                    buttonStopVideoRecord.Enabled = true;
                    buttonVideoRecord.Enabled = false;
                }
                else
                {
                    buttonStopVideoRecord.Enabled = false;
                    buttonVideoRecord.Enabled = true;
                    labelRecStatus.Text = "Ready";
                }
            }
        }


        #region Download Debug Files

        /// <summary>
        /// Per-block acknowledgement callback for a debug file transfer. It can arrive off the UI
        /// thread, so it re-invokes itself through Invoke and then runs once on the UI thread.
        /// </summary>
        private void debugTransferBlockAck()
        {

            if (this.InvokeRequired)
            {
                this.Invoke(new System.Windows.Forms.MethodInvoker(() => { debugTransferBlockAck(); }));
            }
            else
            {

                debugTransferBlock++;
                // Integer percentage of blocks received against the total estimated when the
                // download began. Example: with 10 total blocks, the 3rd ack gives 300/10 = 30.
                uint pct = (debugTransferBlock * 100) / debugTransferTotalBlocks;
                if (pct != pctLast)
                {
                    pctLast = pct;
                }
                updateDownloadProgress((int)pct);
            }
        }

        /// <summary>
        /// Moves to the next debug file once the previous one finishes. It runs through
        /// AsyncHelper.FireAndForget, so the message box is marshalled to the UI thread when
        /// needed.
        /// </summary>
        private void _nextDebugTransfer()
        {
            System.Console.WriteLine("nextDebugTransfer:");
            if (connecteradar[(uint)radarnum.RADAR0].NextDebugFile())
            {

                string filename = connecteradar[(uint)radarnum.RADAR0].GetDebugFileName();
                // An empty or null name marks the end of the list. Otherwise the same ack delegate
                // and nextDebugTransfer are passed again, which continues the chain one file at a
                // time.
                if (filename != null && filename.Length > 0)
                {
                    connecteradar[(uint)radarnum.RADAR0].requestFileFromSpeedlane(filename, DebugFileDir, debugTransferBlockAckDelegate, nextDebugTransfer);
                }
                else
                {
                    updateDownloadProgress(100);

                    if (this.InvokeRequired)
                    {
                        this.Invoke(new System.Windows.Forms.MethodInvoker(() => { System.Windows.Forms.MessageBox.Show(this, "Debug transfers complete"); }));
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(this, "Debug transfers complete");
                    }

                    // Resumes PD300 streaming, which GetDebugFilesButton_Click suspended before
                    // the first file, but only when the PD300 page was initialised.
                    if (pd300inited[(uint)radarnum.RADAR0])
                    {
                        ControlPD300streaming(true);
                    }

                }
            }
        }

        /// <summary>
        /// Completion callback for each file request. A nonzero error ends the chain after a
        /// message, so later files are not requested and streaming is not resumed here.
        /// </summary>
        private void nextDebugTransfer(int error)
        {
            if (error != 0)
            {
                MessageBox.Show("Unable to retrieve debug file");
                return;
            }

            // Runs the next step off this callback's thread, so requesting the next file does not
            // happen inside the completion call of the previous one.
            AsyncHelper.FireAndForget(new System.Windows.Forms.MethodInvoker(() => { _nextDebugTransfer(); }));

        }

        /// <summary>
        /// Starts a debug download from RADAR0. The user confirms the size and picks a folder, then
        /// the first file is requested and the rest follow through nextDebugTransfer.
        /// </summary>
        private void GetDebugFilesButton_Click(object sender, EventArgs e)
        {
            if (connecteradar[(uint)radarnum.RADAR0] == null)
            {
                return;
            }
            short blocks;
            // Builds the option mask from the checkboxes: core 0x0001, syslog 0x0002, photos
            // 0x0008, peaks 0x0020. Example: syslog plus peaks gives 0x0022.
            ushort dbgFileOpts = (ushort)(checkBoxDFCore.Checked ? 0x0001 : 0);

            dbgFileOpts |= (ushort)(checkBoxDFSyslog.Checked ? 0x0002 : 0);
            dbgFileOpts |= (ushort)(checkBoxDFPhotos.Checked ? 0x0008 : 0);
            dbgFileOpts |= (ushort)(checkBoxDFPeaks.Checked ? 0x0020 : 0);

            uint size;
            // Stops when the radar refuses the request or reports zero bytes. Since size is
            // unsigned, <= 0 only matches 0.
            if (!connecteradar[(uint)radarnum.RADAR0].PrepareDownloadDebugFiles(dbgFileOpts, out blocks, out size) || size <= 0)
            {
                return;
            }
            // The block total is the size divided by 1300, floored at 1 so the percentage in
            // debugTransferBlockAck never divides by zero. Example: 6500 bytes gives 5 blocks, and
            // 1000 bytes gives 1.
            debugTransferTotalBlocks = Math.Max(1u, size / 1300);
            debugTransferBlock = 0;

            DialogResult dr = MessageBox.Show(string.Format("{0}MB of debug data available for download.",
            (size / 1048576.0).ToString("0.00")), "Proceed?", MessageBoxButtons.YesNo);

            if (dr == System.Windows.Forms.DialogResult.Yes)
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                fbd.Description = "Select the directory to place downloaded files";
                fbd.ShowNewFolderButton = true;
                if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    DebugFileDir = fbd.SelectedPath;
                }
                else
                {
                    // Cancelling the folder dialog returns before streaming is suspended, so
                    // nothing has to be undone.
                    return;
                }

                // Streaming is stopped before the transfer starts and is resumed by
                // _nextDebugTransfer after the last file.
                ControlPD300streaming(false);

                //show a progress bar
                downloadProgressFrm = new System.Windows.Forms.Form();
                downloadProgressFrm.Name = "Progress";
                downloadProgressFrm.Text = "Download Progress";
                downloadProgressFrm.MinimizeBox = false;
                downloadProgressFrm.MaximizeBox = false;
                downloadProgressFrm.Size = new System.Drawing.Size(300, 100);
                downloadProgressFrm.TopMost = true;
                // A 0 to 100 bar, matching the percentages that debugTransferBlockAck passes to
                // updateDownloadProgress.
                downloadProgress = new System.Windows.Forms.ProgressBar();
                System.Drawing.Point pnt = new System.Drawing.Point();
                pnt.X = 20;
                pnt.Y = 20;

                downloadProgress.Location = pnt;
                downloadProgress.Size = new System.Drawing.Size(250, 25);

                downloadProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
                downloadProgress.Maximum = 100;
                downloadProgress.Minimum = 0;
                downloadProgressFrm.Controls.Add(downloadProgress);
                downloadProgress.Name = "Download Progress";


                string filename = connecteradar[(uint)radarnum.RADAR0].GetDebugFileName();
                if (filename != null && filename.Length > 0)
                {
                    // Kept in a field so _nextDebugTransfer can pass the same delegate for every
                    // later file.
                    debugTransferBlockAckDelegate = new BelsaRio.DAL.Comm.FileServ.BlockAckDelegate(debugTransferBlockAck);
                    connecteradar[(uint)radarnum.RADAR0].requestFileFromSpeedlane(filename, DebugFileDir, debugTransferBlockAckDelegate, nextDebugTransfer);
                }
            }
        }


        /// <summary>
        /// Toggles circular peak capture on RADAR0, with circCaptureInProgress holding the current
        /// state between clicks.
        /// </summary>
        private void buttonCircCapture_Click(object sender, EventArgs e)
        {
            if (connecteradar[(uint)radarnum.RADAR0] == null)
            {
                return;
            }

            if (!circCaptureInProgress)
            {
                byte[] cmd = new byte[] { RadarPacketClass.EXEC_RECPEAK_START };

                //lock out setting circular time while capture in progress
                this.groupBoxCircularTime.Enabled = false;
                //save the radio button setting
                theRadar.CircCapture60SecEn = radioButton60SecCircCap.Checked;

                // Camera command 7 is sent before the start exec, and command 2 before the stop
                // exec, in the other branch.
                connecteradar[(uint)radarnum.RADAR0].controlCamera(7);
                connecteradar[(uint)radarnum.RADAR0].doRemoteExec(cmd);
                this.buttonCircCapture.Text = "Stop Cap";
                // Blocks the UI thread for one second before the Get Debug Files button is shown
                // and the state flag is set.
                Thread.Sleep(1000);
                this.GetDebugFilesButton.Visible = true;
                circCaptureInProgress = true;
            }
            else
            {
                byte[] cmd = new byte[] { RadarPacketClass.EXEC_RECPEAK_STOP };
                connecteradar[(uint)radarnum.RADAR0].controlCamera(2);
                connecteradar[(uint)radarnum.RADAR0].doRemoteExec(cmd);
                this.buttonCircCapture.Text = "Begin Cap";
                circCaptureInProgress = false;

                //Automatically set checks so user can click Get Debug Files without making selection
                this.checkBoxDFPhotos.Checked = true;
                this.checkBoxDFPeaks.Checked = true;

                MessageBox.Show("Please click over to the 'Debug' tab and download the capture video and data via the 'Download Debug Files' button.");

                this.groupBoxCircularTime.Enabled = true;
            }

        }
        /// <summary>
        /// The menu item's Checked state records whether the Debug tab is shown. Each click flips
        /// it, and adds or removes the tab page.
        /// </summary>
        private void showDebugTabToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!showDebugTabToolStripMenuItem.Checked)
            {
                showDebugTabToolStripMenuItem.Checked = true;
                if (!tabControl.TabPages.Contains(this.tabPageDebug))
                {
                    this.tabControl.TabPages.Add(this.tabPageDebug);
                }
                this.buttonCircCapture.Visible = true;
                // The 60-second option group is shown only for radars that report support. It is
                // loaded from the stored setting that buttonCircCapture_Click saves.
                if (theRadar != null && theRadar.is60SecCircularRecSupported == true)
                {
                    this.radioButton60SecCircCap.Checked = theRadar.CircCapture60SecEn;
                    this.groupBoxCircularTime.Visible = true;
                }

                this.GetDebugFilesButton.Visible = true;
                this.tabControl.SelectedTab = this.tabPageDebug;
            }
            else
            {
                buttonCircCapture.Visible = false;

                showDebugTabToolStripMenuItem.Checked = false;
                if (tabControl.TabPages.Contains(this.tabPageDebug))
                {
                    this.tabControl.TabPages.Remove(this.tabPageDebug);
                }
            }
        }
        #endregion Download Debug Files

        private void showSpeedLaneSQLQueryWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SpeedLaneManualSQLQueryForm saf = new SpeedLaneManualSQLQueryForm(connecteradar[(uint)radarnum.RADAR0], null, true);
            saf.Show();
        }

        /// <summary>
        /// Scales the brightness percentage to a 0 to 1024 PWM value, truncating toward zero.
        /// Example: 50 gives 512, and 33 gives 337.92, which becomes 337, so "pwm:337\n" is sent.
        /// </summary>
        private void buttonPnl10TestLED_Click(object sender, EventArgs e)
        {
            if (connecteradar[(uint)radarnum.RADAR0] == null)
            {
                return;
            }


            int pwmval = (int)((double)numUpDnPnl10BrightTest.Value * 1024.0 / 100.0);



            string cmd = "pwm:" + pwmval + '\n';
            connecteradar[(uint)radarnum.RADAR0].SendRadarASCIICmd(cmd);

            //power on AT pin 2 (pwm1) via 74HC4051 (pin ix3

            cmd = "bcd:88 1\n";
            connecteradar[(uint)radarnum.RADAR0].SendRadarASCIICmd(cmd);

        }

        /// <summary>
        /// Turns the test LED off by sending a zero PWM value and then clearing the bcd output.
        /// This is the reverse of the order used by the test button.
        /// </summary>
        private void buttonPnl10TestLEDOff_Click(object sender, EventArgs e)
        {
            if (connecteradar[(uint)radarnum.RADAR0] == null)
            {
                return;
            }
            string cmd = "pwm:0" + '\n';
            connecteradar[(uint)radarnum.RADAR0].SendRadarASCIICmd(cmd);

            cmd = "bcd:0" + '\n';
            connecteradar[(uint)radarnum.RADAR0].SendRadarASCIICmd(cmd);
        }

        #region SpeedLaneWizard
        private void slWiz_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Entering the wizard tab tears down PD300 charting if it was set up. It stops the
        /// packet-check timer, removes the chart's streaming queue and clears pd300inited, so the
        /// PD300 page must set them up again later.
        /// </summary>
        private void tabPageSpeedLaneWiz_Enter(object sender, EventArgs e)
        {
            if (pd300inited[(uint)radarnum.RADAR0] == true)
            {
                timerStreamingPacketCheck.Stop();
                theRadar.comm.RemoveStreamingPacketQ(chartTargetsRange.StreamingQId);
                pd300inited[(uint)radarnum.RADAR0] = false;
            }
            ControlPD300streaming(false); //suspend all non-range streaming packets
        }


        /// <summary>
        /// If theRadar is not a radar_speedlane, the as-cast yields null and reading
        /// radarSeparationFeet throws. The catch turns that into the prompt to enter the value by
        /// hand.
        /// </summary>
        private void tabPagePD300_Enter(object sender, EventArgs e)
        {
            try
            {
                if (theRadar != null)
                {
                    this.textBoxRdr0Rdr1SepFt.Text = ((theRadar as radar_speedlane)).radarSeparationFeet.ToString("0.000");
                }
            }
            catch
            {
                MessageBox.Show("Enable to determine what radar separation to use. Make sure to enter the correct value in box on this page.");
            }
        }
        #endregion

        /// <summary>
        /// Escape on the PD300 real-time tab cancels lane definition and is consumed there. All
        /// other keys, and Escape on other tabs, go to the base handler. The tab is matched by its
        /// Name string, so renaming the page breaks this.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                TabPage currtabpage = this.tabControl.SelectedTab;
                if ((currtabpage != null)
                    && (currtabpage.Name.Equals("tabPagePD300rt")))
                {
                    //if Speedlane is in .RANGE_DEFINE_START or .RANGE_DEFINE_WAIT_LANE, Cancel
                    this.chartTargetsRange.ChartRange.SetDefineLaneStateToNone();
                    return true;    // indicate that you handled this keystroke
                }
            }

            // Call the base class
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Removing the SpeedLane wizard page from the tab control is what triggers the wizard's
        /// cleanup.
        /// </summary>
        private void tabControl_ControlRemoved(object sender, ControlEventArgs e)
        {
            if (e.Control.Equals(tabPageSpeedLaneWiz))
            {
                this.speedLaneWiz.CleanUpSpeedLaneWizard();
            }
            else if (e.Control.Equals(tabPageBikeTrackWizard))
            {
            }
        }

        #region Trigger Compatibility
        /// <summary>
        /// I know, tough to explain...  DC300 Radar has two RF Modes- 300MHz/1200MHz.  1200MHz mode is for wider coverage and shorter trigger distance
        /// Therefore, the 200MHz transmit tries to run into the receive buffer from the 1200MHZ back End, this causes garbage trigger cycles.  
        /// There is a program in AT to detect the TX Frequency and compensate by ignoring the peak for a shortened time period
        /// All of this to say there is only one combination that has no garbage noise trigger cycles
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbDC300ODirection_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for both the radio button being cleared and the one being set.
            // Only the newly checked one passes its Value on to the compatibility check.
            RadiobuttonWithValue rb = (RadiobuttonWithValue)sender;
            if (rb != null && rb.Checked == true)
            {
                SetWarningIfDC300TriggerIsNotCompatibleWithDirMode((int)rb.Value);
            }
        }

        /// <summary>
        /// Similar to rbDC300ODirection_CheckedChanged, except will check Directions when new trigger mode selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxDCModeTrg1_SelectedValueChanged(object sender, EventArgs e)
        {
            RadiobuttonWithValue rbDirection = GetSelectedTrackingModeRadioButton();
            short dirValue;
            // The direction value is parsed through its string form, and nothing is checked when
            // it is not a valid short.
            if (rbDirection != null && short.TryParse(rbDirection.Value.ToString(), out dirValue))
            {
                SetWarningIfDC300TriggerIsNotCompatibleWithDirMode(dirValue);
            }
        }
        #endregion Trigger Compatibility

        #region Circular Memory Activation
        /// <summary>
        /// Send ASCII command based on text box click.  This is a workaround because WM_KEYPRESS does not fire on text box paste.  So we look at what will happen after
        /// the paste has completed.  This allows us to call normal ASCII interactive mode to be invoked without having to change logic.  THis function will
        /// check what changed in the text box then just step through each char and send it to the radar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBoxCmdTerm1_TextChanged(object sender, EventArgs e)
        {
            // send text box to radar ASCII interface
            if (isPasteTextBoxCmdTerm1)
            {
                // _previousLengthTxtBox1 was recorded in the KeyPress handler before the paste
                // changed the text. Everything from that index to the end is treated as new and
                // sent one character at a time. Example: previous length 4, after pasting "abc" at
                // the end the length is 7, so Substring(4, 3) sends 'a', 'b' and 'c'.
                int chk = textBoxCmdTerm1.Text.Length;
                if (chk >= _previousLengthTxtBox1)
                {
                    int newchars = Math.Abs(chk - _previousLengthTxtBox1);
                    if (newchars >= 1)
                    {
                        string lastChars = textBoxCmdTerm1.Text.Substring(_previousLengthTxtBox1, newchars);
                        for (int strCnt = 0; strCnt < lastChars.Length; strCnt++)
                        {
                            char ch = lastChars[strCnt];
                            HandleASCIICmdKeyPress(radarnum.RADAR0, ch, textBoxCmdTerm1.Text);
                        }
                    }

                }
                // The baseline is updated even when the text shrank, so the next change is
                // measured from the current length. The paste flag stays set until the next
                // KeyPress.
                _previousLengthTxtBox1 = textBoxCmdTerm1.Text.Length;
            }
        }

        /// <summary>
        /// Same paste handling as TextBoxCmdTerm1_TextChanged, but for the second box, with its own
        /// baseline and flag, and sent to RADAR1.
        /// </summary>
        private void TextBoxCmdTerm2_TextChanged(object sender, EventArgs e)
        {
            // send text box to radar ASCII interface
            if (isPasteTextBoxCmdTerm2)
            {
                int chk = textBoxCmdTerm2.Text.Length;
                if (chk >= _previousLengthTxtBox2)
                {
                    int newchars = Math.Abs(chk - _previousLengthTxtBox2);
                    if (newchars >= 1)
                    {
                        string lastChars = textBoxCmdTerm2.Text.Substring(_previousLengthTxtBox2, newchars);
                        for (int strCnt = 0; strCnt < lastChars.Length; strCnt++)
                        {
                            char ch = lastChars[strCnt];
                            HandleASCIICmdKeyPress(radarnum.RADAR1, ch, textBoxCmdTerm2.Text);
                        }
                    }

                }
                _previousLengthTxtBox2 = textBoxCmdTerm2.Text.Length;
            }
        }
        #endregion Circular Memory Activation

        #region ASCII Terminal
        private void showASCIITerminalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The check mark is flipped first, and the new state decides whether the terminal tab
            // is removed or added and selected.
            showASCIITerminalToolStripMenuItem.Checked = !showASCIITerminalToolStripMenuItem.Checked;
            if (!showASCIITerminalToolStripMenuItem.Checked)
            {
                tabControl.TabPages.Remove(tabPageTerm);
                return;
            }
            if (!tabControl.TabPages.Contains(tabPageTerm)) tabControl.TabPages.Add(tabPageTerm);
            tabControl.SelectedTab = tabPageTerm;
        }

        /// <summary>
        /// Focuses the first command box so keystrokes go straight to RADAR0 without a click.
        /// </summary>
        private void tabPageTerm_Enter(object sender, EventArgs e)
        {
            textBoxCmdTerm1.Focus();
        }

        // The second command box, for RADAR1, is shown beside the first while two radars are connected.
        private void textBoxCmdTerm_VisibleChanged(object sender, EventArgs e)
        {
            // The chained assignment gives the second box and its label the same visibility.
            textBoxCmdTerm2.Visible = labelASCII_Radar2_pd300.Visible = textBoxCmdTerm1.Visible && connecteradar[(int)radarnum.RADAR1] != null;
        }

        // A typed key goes to the radar at once; a paste (Ctrl+V) is sent by TextBoxCmdTerm1_TextChanged.
        private void textBoxCmdTerm1_KeyPress(object sender, KeyPressEventArgs e)
        {
            isPasteTextBoxCmdTerm1 = e.KeyChar == (char)KeyCode.Paste;
            // The length is recorded before the key changes the text, so the TextChanged handler
            // knows where pasted characters begin.
            _previousLengthTxtBox1 = textBoxCmdTerm1.Text.Length;
            // The key is not marked handled, so the character also stays in the box as a local
            // echo.
            if (!isPasteTextBoxCmdTerm1) HandleASCIICmdKeyPress(radarnum.RADAR0, e.KeyChar, textBoxCmdTerm1.Text);
        }

        private void textBoxCmdTerm2_KeyPress(object sender, KeyPressEventArgs e)
        {
            isPasteTextBoxCmdTerm2 = e.KeyChar == (char)KeyCode.Paste;
            _previousLengthTxtBox2 = textBoxCmdTerm2.Text.Length;
            if (!isPasteTextBoxCmdTerm2) HandleASCIICmdKeyPress(radarnum.RADAR1, e.KeyChar, textBoxCmdTerm2.Text);
        }

        /// <summary>
        /// Sends one character to the radar's ASCII console as it is typed; Enter goes as the line
        /// feed that ends the radar's commands.
        /// </summary>
        private void HandleASCIICmdKeyPress(radarnum rdrnum, char keyChar, string cmdText)
        {
            // Nothing is sent when that radar has no connection.
            if (connecteradar[(int)rdrnum] == null) return;
            connecteradar[(int)rdrnum].SendRadarASCIICmd(keyChar == '\r' ? "\n" : keyChar.ToString());
        }
        #endregion ASCII Terminal

        /// <summary>
        /// Disposes the form's designer components container on an explicit dispose, then always
        /// calls the base Form dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
