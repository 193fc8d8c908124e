/*
 * Reads a radar's statistics memory into a .dat file, upgrades its firmware or bootloader, and
 * handles the form's clock sync, erase, close, diagnostics and speedometer actions. A stats read
 * goes from ReadDataButton_Click through prepareReadStats, which builds the save path with
 * getSaveFilename and disables the controls. DoReadStats then reads the memory on a worker thread
 * and marshals FinishStatsRead back to the UI thread to report the result and re-enable the
 * controls. Upgrades program the radar through a FirmwareProgrammingStatus form, then reset the
 * radar or release its bootloader, and WaitAndReconnectReconnect polls from a worker thread until
 * the link can be reopened. Most handlers act on connecteradar[selectedRadarNum], while the cancel
 * button relies on the ReadingStats flag.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.IO.Ports;
using System.Media;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using BelsaRio.DAL;
using BelsaRio.DAL.Comm;
using BelsaRio.GUICore;
using BelsaRio.Models;
using BelsaRio.Models.Comm;
using BelsaRio.Models.Configuration;
using BelsaRio.StatsAnalyzer.Data;
using BelsaRio.StatsAnalyzer.Internationalization;

#endregion

namespace BelsaRio.StatsAnalyzer
{
    #region SerialPortForm Class
    public partial class SerialPortForm : Form
    {
        #region Functions

        /// <summary>
        /// Ask the user where to save the radar data.
        /// </summary>
        /// <param name="radarnum"></param>
        /// <param name="confimWithUser"></param>
        /// <returns></returns>
        private string getSaveFilename(uint radarnum, bool confimWithUser)
        {
            // Starts as the bare generated name; only the dialog path or the final return turns it
            // into a full path.
            string filename;

            DateTime dt = DateTime.Now;
            // Gives weekday, month, day and year, then a 12-hour hour, minutes and AM/PM,
            // separated by spaces so that no colon reaches the filename.
            string ctimestr = string.Format("{0:ddd MMM dd yyyy} {0:hh mm tt}", dt);

            //Check if the data directory exists
            string ParentDataDir = StatsAnalyzerConfig.DataDir;
            // Stats go into a per-project subfolder of the configured data directory.
            string DataDir = ParentDataDir + "\\" + ProjectName;
            // A failure to create a folder is only shown in a message box; the method still goes
            // on to build and return a name in that folder.
            try
            {
                if (!Directory.Exists(ParentDataDir))
                {
                    Directory.CreateDirectory(ParentDataDir);
                    // Only the creation of the parent folder is announced, and only in interactive
                    // mode.
                    if (confimWithUser)
                        MessageBox.Show(StringResources.dir + " '" + ParentDataDir + "' " + StringResources.dirCreatPart2);
                }
               
                if (!Directory.Exists(DataDir))
                {
                    Directory.CreateDirectory(DataDir);
                }
            }
            catch (Exception ccc)
            {
                MessageBox.Show(StringResources.dirCreateErr + ParentDataDir + StringResources.STR_ErrorColon + ccc.Message);
            }

            // The generated name always uses the serial id of connecteradar[0], whichever radar
            // number is passed in.
            filename = "RadarStats-" + connecteradar[0].radarSerialId + "-" + ctimestr + ".dat";

            // Interactive mode returns the path chosen in the dialog, or null when the user
            // cancels; callers treat null as an abort.
            if (confimWithUser)
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.FileName = filename;
                dlg.InitialDirectory = DataDir;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    filename = dlg.FileName;
                    dlg.Dispose();
                    // Any other ending is kept and ".dat" is added after it, so "run1" becomes
                    // "run1.dat" and "run1.txt" becomes "run1.txt.dat".
                    if (!filename.EndsWith(".dat"))
                        filename += ".dat";
                    return filename;
                }

                dlg.Dispose();
                return null;
            }
            // Silent mode skips the dialog and returns the generated name inside the project
            // folder.
            return DataDir + "\\" + filename;
        }
        #endregion

        #region Event Handlers
        #region Form Creation/Display/Closing helpers
       
        private void SerialPortForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void SerialPortForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When the speed-lane wizard has changed values, closing is cancelled, and the values
            // are restored and the radar disconnected before Close runs again.
            if (speedLaneWiz.Enabled && speedLaneWiz.DidSpeedLaneValuesChangeFromDefault())
            {
                e.Cancel = true;
                CleanUpSpeedLaneWizardChangesAndDisconnectFromRadar(new Action(this.Close));
                return;
            }
            // The camera window is closed and the reference cleared before the radars are
            // disconnected.
            if (CameraForm != null)
            {
                CameraForm.Close();
                CameraForm = null;
            }

            // Both radar slots are disconnected, whichever one is selected.
            ThreadDisconnect(radarnum.RADAR0);
            ThreadDisconnect(radarnum.RADAR1);

            if (ClockHistoUpd != null && ClockHistoUpd.Enabled)
                ClockHistoUpd.Stop();

            // Playback is stopped and both the play and record files are closed before the object
            // is dropped, and the playback plot timer is stopped along with it.
            if (recplayback != null)
            {
                recplayback.StopPlayback();
                recplayback.ClosePlayFile();
                recplayback.CloseRecFile();
                recplayback = null;

                if (playbackTargetPlotTimer.Enabled)
                    playbackTargetPlotTimer.Enabled = false;
            }

            // Turns the speedometer off the same way the menu toggle does, so the menu check mark
            // stays in step.
            if (ShowSpeed)
            {
                ShowSpeed = false;
                showSpeedometerToolStripMenuItem.Checked = false;
                if (Spdfrm != null)
                    Spdfrm.Dispose();
            }


		}

        /// <summary>
        /// Writes the wizard's original multipath settings back to the SpeedLane, disconnects it and
        /// then runs afterCleanup on the UI thread (closing calls Close again).
        /// </summary>
        private void CleanUpSpeedLaneWizardChangesAndDisconnectFromRadar(Action afterCleanup)
        {
            // The defaults are written into the wizard's values first, so that the write-back
            // below sends them to the radar.
            speedLaneWiz.UpdateSpeedLaneMultipathValuesBackToDefault();
            // BeginInvoke queues the final steps on the form's UI thread, and the callback's two
            // arguments are ignored; the order is wizard cleanup, disconnect of radar 0, then the
            // caller's action.
            CallbackDelegate finish = (needsReset, prompt) => BeginInvoke(new MethodInvoker(() =>
            {
                speedLaneWiz.CleanUpSpeedLaneWizard();
                ThreadDisconnect(radarnum.RADAR0);
                afterCleanup();
            }));
            // Nothing to write back means no callback, so the cleanup finishes at once.
            if (!speedlane.WriteBackChangedRadarVars(finish)) finish(false, null);
        }
        #endregion

        #region Read Statistics Callbacks

        /// <summary>
        /// Runs on the UI thread once a stats read ends; it reports the result by the first route
        /// available and then restores the controls that prepareReadStats disabled.
        /// </summary>
        void FinishStatsRead(bool success, string savefilename)
        {
            if (success)
            {
                // On success the order of preference is the statsReadingComplete callback with the
                // project, then the eventUpdate event, and only when neither is set a conversion
                // of the file to ASCII and a message box.
                if (statsReadingComplete != null)
                {
                    statsReadingComplete(_project);
                } 
                else if (eventUpdate != null)
                {
                    eventUpdate(this, new SerialPortRequestEventArgs(StringResources.STR_StatsRead, SerialPortRequestEventEnum.SerialPortEventStatsReadCompleteSuccess));
                }
                else
                {
                    convertBinRadarFileToAscii(savefilename);
                    MessageBox.Show(StringResources.statsRead + savefilename);
                }
            }
            else
            {
                // On failure statsReadingComplete is not consulted; without an eventUpdate
                // handler, whatever was written is still converted and the path is shown with the
                // error text.
                if (eventUpdate != null)
                {
                    eventUpdate(this, new SerialPortRequestEventArgs(StringResources.STR_StatsReadFailed, SerialPortRequestEventEnum.SerialPortEventStatsReadCompleteError));
                }
                else
                {
                    convertBinRadarFileToAscii(savefilename);
                    MessageBox.Show(StringResources.statsReadErr + savefilename);
                }
            }
            ReadDataButton.Enabled = true;
            // The erase button stays disabled for BIKETRACK radars, and also when radar 0 is no
            // longer connected.
            if (connecteradar[0] != null && connecteradar[0].radarType != radarTypeEnum.BIKETRACK)
            {
                EraseRadarButton.Enabled = true;
            }
            syncRadarClkToComputerButton.Enabled = true;
            OkButton.Enabled = true;
            firmwareUpgradeToolStripMenuItem.Enabled = true;
            bootloaderUpgradeToolStripMenuItem.Enabled = true;
            radarConfigurationToolStripMenuItem.Enabled = true;
            // Swaps the cancel button, which was shown while reading, back to the OK button.
            buttonReadStatsCancel.Visible = false; // close button
            OkButton.Visible = true;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Do some GUI stuff to make sure we're ready to read statistics, and create save filename.
        /// </summary>
        /// <param name="silent">A flag used to keep things silent, or not</param>
        /// <param name="filename">An override for the save filename</param>
        /// <returns></returns>
        private string prepareReadStats(bool silent, string filename)
        {
            // The confirmation appears only in interactive mode, and only in the config tool when
            // no project is open; Cancel aborts before anything changes.
            if (!silent)
            {
                //Is config tool and no project, confirm that it is desired to install stats   
                if (ProjectName == "No Project" &&
                    IsCfgTool &&
                    DialogResult.Cancel == MessageBox.Show(StringResources.isCfgInstallStatsMsg,
                    StringResources.STR_ConfirmImport,
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Asterisk))
                {
                    return null;
                }
            }
            string savefilename;
            // An empty filename means a name is generated; uint.Parse throws FormatException if
            // the selected radar's tag isn't a plain unsigned number.
            if (filename == string.Empty)
            {
                savefilename = getSaveFilename(uint.Parse(connecteradar[(int)selectedRadarNum].radarTag), !silent);
            }
            else
            {
                savefilename = filename;
            }
            // A cancelled save dialog gives null here, and the method returns before any control
            // is disabled.
            if (savefilename == null)
            {
                return null;
            }
            else
            {
                // The chosen path is kept in StatsDataSaveFilename for later use by the form.
                StatsDataSaveFilename = savefilename;
            }
            // The path must contain a separator (a backslash, or a slash from the save dialog under Mono). The label
            // shows the last folder with its leading separator; for example, C:\Data\Proj\x.dat shows "\Proj".
            string dir = savefilename.Remove(savefilename.LastIndexOfAny(new[] { '\\', '/' }));
            labelProjectDir.Text = dir.Substring(dir.LastIndexOfAny(new[] { '\\', '/' }));
            // The label shows only the last folder, so the tooltip carries the full path.
            toolTip1.SetToolTip(labelProjectDir, savefilename);
            // These controls stay disabled until FinishStatsRead, or the SpeedLane cancel branch,
            // enables them again.
            ReadDataButton.Enabled = false;
            EraseRadarButton.Enabled = false;
            syncRadarClkToComputerButton.Enabled = false;
            OkButton.Enabled = false;
            firmwareUpgradeToolStripMenuItem.Enabled = false;
            bootloaderUpgradeToolStripMenuItem.Enabled = false;
            return savefilename;
        }

        private string DoReadStats(bool silent, string filename)
        {
            // The file is opened here on the UI thread; the worker thread closes it when the read
            // ends.
            RadarFile rfile = new RadarFile();
            string savefilename = prepareReadStats(silent, filename);
            if (savefilename != null)
            {
                rfile.OpenWrite(savefilename) ;
            }
            else
            {
                return null;
            }
            // Resets the tracked date range so that its start lies after its end.
            startdatets = new DateTime(9999, 12, 29);
            enddatets = new DateTime(1970, 1, 1);

            int numpgsattime = StatsAnalyzerConfig.PagesPerRead;
            Cursor = Cursors.AppStarting;
            // While this flag is set, the cancel button asks the radar to stop reading instead of
            // closing the form.
            ReadingStats = true;

            buttonReadStatsCancel.Visible = true;
            OkButton.Visible = false;
            // The read blocks this worker thread; afterwards the file is closed and the flag
            // cleared before the result goes back to the UI thread.
            Thread t = new Thread(() =>
                                      {
                                          bool success = connecteradar[(int) selectedRadarNum].ReadStatsMemory(
                                              numpgsattime, rfile, true, true);
                                          rfile.Close();
                                          ReadingStats = false;
                                          // ReadDataButton is used only to test the thread; from
                                          // this worker thread the check is true, so
                                          // FinishStatsRead runs through a blocking Invoke.
                                          if (ReadDataButton.InvokeRequired)
                                          {
                                              Invoke((MethodInvoker)(() => FinishStatsRead(success, savefilename)));
                                          }
                                          else
                                          {
                                              FinishStatsRead(success, savefilename);
                                          }
                                      });
            t.Start();
            // Returns as soon as the thread starts, before the read is done.
            return savefilename;
        }
        #endregion
        #region Button Callbacks
        private void ReadDataButton_Click(object sender, EventArgs e)
        {
            // SpeedLane radars are read through a modal query form instead of the paged memory
            // read, using the same save path and button handling.
            if (connecteradar[0].radarType == radarTypeEnum.SPEEDLANE ||
                connecteradar[0].radarType == radarTypeEnum.SPEEDLANEPRO)
            {
                string savefilename = prepareReadStats(false, string.Empty);
                if (savefilename == null)
                {
                    return ;
                }
                SpeedLaneManualSQLQueryForm manualform = new SpeedLaneManualSQLQueryForm(connecteradar[0], savefilename, false);
                if (manualform.ShowDialog() == DialogResult.OK)
                {
                    // OK counts as a successful read; any other result re-enables the same six
                    // controls that prepareReadStats disabled.
                    FinishStatsRead(true, savefilename);
                }
                else
                {
                    ReadDataButton.Enabled = true;
                    EraseRadarButton.Enabled = true;
                    syncRadarClkToComputerButton.Enabled = true;
                    OkButton.Enabled = true;
                    firmwareUpgradeToolStripMenuItem.Enabled = true;
                    bootloaderUpgradeToolStripMenuItem.Enabled = true;
                }
            }
            else
            {
                // Shows and enables the stats group box before the background read begins.
                groupBoxStatsInfo.Visible = (groupBoxStatsInfo.Enabled = true);
                DoReadStats(false, string.Empty);
            }
        }

        private void EraseRadarButton_Click(object sender, EventArgs e)
        {
            // Nothing happens unless the user confirms; the erase then runs on the UI thread, with
            // a wait cursor until it returns.
            if (MessageBox.Show(StringResources.confirmErase, StringResources.STR_EraseConfirm, MessageBoxButtons.OKCancel) == DialogResult.Cancel) return;
            Cursor = Cursors.WaitCursor;
            if (connecteradar[(int)selectedRadarNum].EraseRadarDataMemory())
            {
                MessageBox.Show(StringResources.eraseDoneMsg, StringResources.STR_EraseDone, MessageBoxButtons.OK);
            }
            else
            {
                MessageBox.Show(StringResources.eraseFailMsg, StringResources.STR_ErrorInErase, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Cursor = Cursors.Default;
        }

        private void buttonReadStatsCancel_Click(object sender, EventArgs e)
        {
            // The button has three roles: during a read it sets the radar's CancelStatsRead flag,
            // while searching for a radar it does nothing, and otherwise it closes the form.
            if (ReadingStats)
            {
                if (connecteradar[(int) selectedRadarNum] != null)
                    connecteradar[(int) selectedRadarNum].CancelStatsRead = true;
            }
            else if (SearchingRadar)
            {
                return;
            }
            else
            {
                ThreadDisconnect(radarnum.RADAR0);
                ThreadDisconnect(radarnum.RADAR1);

                // The recording files are closed here only when no radar is still connected.
                if (recplayback != null && (numConnectedRadar == 0))
                {
                    recplayback.CloseRecFile();
                    recplayback.ClosePlayFile();
                }

                this.Close();
                this.Dispose();
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // Sets _closing and stops the clock timer before both radars are disconnected and the
            // form is closed and disposed.
            _closing = true;
            if (ClockHistoUpd != null && ClockHistoUpd.Enabled)
            {
                ClockHistoUpd.Stop();
            }
            this.ThreadDisconnect(radarnum.RADAR0);
            this.ThreadDisconnect(radarnum.RADAR1);
            this.Close();
            this.Dispose();
        }

        private void syncRadarClkToComputerButton_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.AppStarting;
            // The time is set on radar 0 first, and radar 1 is set only if that worked; radar 1's
            // own result is ignored. Success then depends on reading the time back from radar 0,
            // and the returned text itself isn't used.
            Thread t = new Thread(() =>
            {
                bool success = false;
                string stime = string.Empty;

                success = connecteradar[0].SetTime();
                if (success && connecteradar[1] != null)
                {
                    connecteradar[1].SetTime();
                }
                if (success)
                {
                    success = connecteradar[0].GetTime(ref stime);
                }
                // On this worker thread InvokeRequired is true, so the message and the clock
                // display update run on the UI thread.
                if (InvokeRequired)
                {
                    Invoke((MethodInvoker)(() =>
                    {
                        if (!success)
                        {
                            MessageBox.Show(StringResources.STR_UnableToSetRadarTime);
                        }
                        // The link error's Disconnect may have dropped the radar meanwhile.
                        if (connecteradar[0] != null)
                            SetupRadarClockDisplay(true);
                        Cursor = Cursors.Default;
                    }));
                }
            });
            t.Start();
        }

        private bool CheckPlatformMatch(string filename)
        {
            return CheckPlatformMatch(connecteradar[(int) selectedRadarNum],filename);
        }
        private bool CheckPlatformMatch(radarCommClassThd radar, string filename)
        {
            // A file type of zero or less returns false without a message. A real type that
            // differs from the radar's hardware number, for example 3 against 4, shows both
            // numbers in a warning and also returns false.
            RadarBootloader test = new RadarBootloader();
            int filetype = test.GetHwType(filename);
            if (filetype <= 0)
            {
                return false;
            }
            if (filetype != radar.radarHwVerNum)
            {
                MessageBox.Show(StringResources.cannotProgramPart1 + filetype + ", " 
                    + StringResources.cannotProgramPart2 + radar.radarHwVerNum,
                    StringResources.STR_CannotProgramFile, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Only "Localnetwork" entries are refreshed; other connections, or an empty list, return
        /// true at once.
        /// </summary>
        private bool refreshLocalNetworkPeer()
        {
            //Refresh to get current IP address for peer
            if (SerialPortComboBox.Items.Count > 0 && SerialPortComboBox.SelectedItem.ToString().StartsWith("Localnetwork"))
            {//This is a network connection via Localnetwork, so refresh it's IP address.
                // The handler is attached before the rescan starts, so a search that completes
                // quickly still sets the flag.
                SpeedlaneResolve.searchComplete += SpeedlaneResolve_refreshComplete;
                // The selected entry is saved before the list is rebuilt, so it can be found again
                // afterwards by its text.
                radarConnectionInfo preconnectserial = (radarConnectionInfo)SerialPortComboBox.SelectedItem;
                localportrefreshcomplete = false;
                DetectSerialPortsAndPopulateList(SerialPortComboBox);
                // Waits in 100 ms steps while pumping messages, about 2.1 s at most, since the
                // loop also runs when timeout reaches 0.
                int timeout = 2000;
                while (timeout >= 0 && !localportrefreshcomplete)
                {
                    Thread.Sleep(100);
                    timeout -= 100;
                    Application.DoEvents();
                }
                SpeedlaneResolve.searchComplete -= SpeedlaneResolve_refreshComplete;
                // Reselects the entry whose text matches the saved one; if it is gone after the
                // refresh, the method returns false.
                for (int i = 0; i < SerialPortComboBox.Items.Count; i++)
                {
                    if (SerialPortComboBox.Items[i].ToString() == preconnectserial.ToString())
                    {
                        SerialPortComboBox.SelectedIndex = i;
                        return true;
                    }


                }
                return false;
            }
            return true;
        }
        private void SpeedlaneResolve_refreshComplete(object sender, EventArgs e)
        {
            localportrefreshcomplete = true;
        }

        /// <summary>
        /// Runs on a worker thread, since it calls Invoke for every UI change and sleeps between
        /// polls.
        /// </summary>
        private void WaitAndReconnectReconnect(int waitTimeMs, bool isBluetooth)
        {
            Console.WriteLine("WaitAndReconnectReconnect:");
            Invoke((MethodInvoker)(() =>
            {
                ThreadDisconnect(selectedRadarNum);//Do this first, under invoke, so that un-initialized threads are not called (which hangs).
            }));
            if (isBluetooth)
            {
                MessageBox.Show(StringResources.reconnectMsgBluetooth);
            }
            else
            {
                MessageBox.Show(StringResources.reconnectTryMsg);
            }
            // Bluetooth always waits 14 s; otherwise the wait is waitTimeMs in whole seconds, at
            // least 1. For example, 3500 gives 3 polls and 500 gives 1.
            int numCounts = isBluetooth ? 14000 : waitTimeMs;
            numCounts /= 1000;
            if (numCounts == 0)
                numCounts = 1;
            for (int cnt = 0; cnt < numCounts; cnt++)
            {
                // Each one-second poll stops early if the form has been disposed or radar 0 has
                // been reconnected.
                if (this.IsDisposed)
                {
                    Console.WriteLine("WaitAndReconnectReconnect: SerialPortForm dispsed.");
                    return; //If we click the OK to close, we need to exit this Thread, since it can't display anything.
                }
                if (connecteradar[0] != null)
                {
                    Console.WriteLine("WaitAndReconnectReconnect: connecteradar != null");
                    return; //We've reconnected, so move on.
                }
                Invoke((MethodInvoker)(() =>
                {
                    // Switches to the connection tab and blocks the connect button while the radar
                    // reboots.
                    if (tabControl.SelectedTab != tabConnection)
                    {
                        tabControl.SelectedTab = tabConnection;
                    }
                    buttonThdConnect.Enabled = false;
                    labelConnectionStatus.Text = StringResources.STR_Waiting;
                    labelProgStaus.Text = StringResources.STR_RadarRebooting;
                    progstatuslabel.Visible = true;
                    labelProgStaus.Visible = true;
                    // Replaces the rebooting text with a spinner frame that cycles through the
                    // array once per second.
                    labelProgStaus.Text = spinner[cnt % spinner.Length];
                }));
                Thread.Sleep(1000);
                Application.DoEvents();
            }
            // After the wait, the local-network peer is refreshed on the UI thread; if it isn't
            // found, the user is told and no connect is tried.
            Invoke((MethodInvoker)(() =>
            {
                if (!refreshLocalNetworkPeer())
                {
                    MessageBox.Show("The radar was not discovered after a reboot. Please close the Connect To Radar windows and try again after 30 seconds.");
                    return;
                }
                ThreadConnect(selectedRadarNum);
            }));
        }

        private void bootloaderUpgradeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Checks support, then the file choice, then that the hardware matches; any failure
            // ends the handler before a thread is started.
            if (!connecteradar[(int) selectedRadarNum].IsBootloaderUpgradeSupported())
            {
                MessageBox.Show(StringResources.blUpgradeNotSupported, StringResources.STR_UpgradeNotSupported);
                return;
            }
            OpenFileDialog filedlg = new OpenFileDialog();
            filedlg.Filter = StringResources.STR_RadarBootloaderUpgradeFiles;
            if (filedlg.ShowDialog() != DialogResult.OK)
            {
                MessageBox.Show(StringResources.upgradeCanceled);
                return;
            }
            if (!CheckPlatformMatch(filedlg.FileName))
            {
                return;
            }
            Cursor = Cursors.AppStarting;
            // The status form is created and shown from this worker thread, and the bootloader is
            // programmed there as well.
            Thread t = new Thread(() =>
                                      {
                                          string upgradefilename = filedlg.FileName;
                                          FirmwareProgrammingStatus statusform = new FirmwareProgrammingStatus();
                                          statusform.Name = StringResources.blProgStatus;
                                          statusform.Text = StringResources.blProgStatus;
                                          statusform.LabelProgStatus.Text = StringResources.blParsingfile;
                                          statusform.ButtonOk.Visible = true;
                                          statusform.LabelFilename.Text = upgradefilename;
                                          statusform.Show();
                                          // On failure the status form is disposed and the cursor
                                          // restored on the UI thread, and no reset or reconnect
                                          // follows.
                                          if (!statusform.ProgramBL(connecteradar[(int)selectedRadarNum],filedlg.FileName))
                                          {
                                              statusform.Dispose();
                                              Invoke((MethodInvoker)(() => Cursor = Cursors.Default));
                                              return;
                                          }
                                          statusform.Dispose();

                                          //We need to reset the radar to apply the bootloader changes.
                                          connecteradar[(int)selectedRadarNum].ResetRadar();
                                          Invoke((MethodInvoker)(() =>
                                          {
                                              Cursor = Cursors.Default;
                                              labelProgStaus.Text = StringResources.radarReset;
                                              Application.DoEvents();
                                          }));
                                          // Waits for the reset radar to come back using its write
                                          // timeout, or the fixed Bluetooth wait.
                                          this.WaitAndReconnectReconnect(connecteradar[(int)selectedRadarNum].WriteTimeout, connecteradar[(int) selectedRadarNum].isBluetooth);
                                      });
            t.Start();
        }

        /// <summary>
        /// Port 0 reads the "RS" variable and any other port reads "RA". A failed read shows a
        /// message and returns -1, which firmwareUpgradeLegacy checks.
        /// </summary>
        private short getRSRAVal(radarCommClassThd radar,int portnum)
        {
            short val = 0;
            string var;
            if (portnum == 0)
                var = "RS";
            else
                var = "RA";
            if (radar.getVar(var, ref val) != RadarCommReqResult.RESPONSE_OK)
            {
                MessageBox.Show(StringResources.cannotGetRSRA);
                return -1;
            }
            return val;
        }

        private void importReferenceDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes the import straight to the playback object, which must already exist.
            recplayback.importRefDataFile();
        }

        private void firmwareUpgradeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // SpeedLane radars use their own upgrade path; every other radar type uses the legacy
            // one.
            if (theRadar is radar_speedlane)
            {
                firmwareUpgradeSpeedlane(); 
            }
            else
            {
                firmwareUpgradeLegacy();
            }
        }
		/// <summary>
		/// Programs a firmware file into the given radar, returning true on success and otherwise
		/// false with an error text in msg. A null filepath opens a file picker, and showDialog
		/// controls both the confirmation and the status window.
		/// </summary>
		public bool firmwareUpgradeLegacy(radarCommClassThd radar, string filepath, out string msg, bool showDialog)
		{
			bool isbootloaderrelease = false;
			bool isBootloaderIntegrated = false;
			msg = "";
			// Stops the battery-status timer before the upgrade starts.
			if (timerUpdateBatteryStatus != null)
			{
				timerUpdateBatteryStatus.Stop();
			}
			// These link checks and boot settings apply only when the radar isn't already in its
			// bootloader; in that case both flags stay false.
			if (!radar.isBootloader)
			{
				int portnum = radar.radarPortNum;
				short RSRAVal = getRSRAVal(radar,portnum);
				int baud = radar_generic.RSToBaud(RSRAVal);
				isbootloaderrelease = radar.IsSetBootParSupported();
				// True when the link is not a plain serial port, that is, a network link or
				// Bluetooth.
				bool bisserial = !radar.IsSerial || radar.isBluetooth;
				isBootloaderIntegrated = true;

				if (!radar.IsUpgradeSupported())
				{
					msg = "ERROR: Upgrade not supported!";
					MessageBox.Show(StringResources.upgradeNotSupported, StringResources.STR_UpgradeNotSupported);
					return false;
				}
				// Firmware without boot-parameter support can only be programmed over port 0.
				if (portnum != 0 && !isbootloaderrelease)
				{
					msg = "ERROR: You are not connected to the radar's primary serial port.";
					MessageBox.Show(StringResources.STR_NotConnectedToPrimarySerial, StringResources.STR_CannotProgram, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}

				// Such firmware over a network or Bluetooth link needs the user's explicit Yes,
				// with an extra warning when the baud rate isn't 115200. Any other answer returns
				// false and leaves msg empty.
				if (!isbootloaderrelease & bisserial)
				{
					string msgstr = StringResources.STR_UnsupportedNetworkConnection;
					if (baud != 115200)
						msgstr += StringResources.STR_BaudWrongMessage;
					if (MessageBox.Show(msgstr, StringResources.STR_AreYouSure, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) != DialogResult.Yes)
					{
						return false;
					}
				}

				// For firmware that supports boot parameters, reached over a secondary port or a
				// non-serial link, the bootloader's startup link is set first.
				if (isbootloaderrelease && (portnum != 0 || bisserial))
				{
					if (bisserial && RSRAVal == -1)
					{
						msg = "ERROR: Unable to read RS/RA value.";
						return false;
					}
					// The low byte of the RS/RA value is used, so 0x0105 gives 5; on a plain
					// serial port it is replaced by 43.
					byte inc = (byte)(RSRAVal & 0x00FF);
					if (!bisserial)
						inc = 43;
					// For example, a read timeout of 2000 gives 6000.
					int timeout = radar.ReadTimeout * 3;

					if (!radar.SetBootloaderStartupParams(inc, portnum, timeout))
					{
						msg = "ERROR: Unable to set bootloader params.";
						MessageBox.Show(StringResources.STR_UnableToSetBootloaderParams, StringResources.STR_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
				}


			}
			// A null path lets the user pick the file; cancelling sets msg and returns false.
			if (filepath == null)
			{


				OpenFileDialog filedlg = new OpenFileDialog();
				filedlg.Filter = StringResources.STR_RadarUpgradeFirmwareFiles;
				if (filedlg.ShowDialog() != DialogResult.OK)
				{
					MessageBox.Show(StringResources.STR_UpgradeCanceled);
					msg = "ERROR: Upgrade cancelled!";
					return false;
				}
				filepath = filedlg.FileName;
			}
			this.progstatuslabel.Visible = true;
			this.labelProgStaus.Visible = true;
			// The hardware check runs after the status labels are shown, so they stay visible even
			// when it fails.
			if (!CheckPlatformMatch(radar,filepath))
			{
				msg = "ERROR: Failed to match platform version.";
				return false;
			}

			// The confirmation appears only in dialog mode; without it the upgrade goes ahead
			// directly.
			if (showDialog && MessageBox.Show(string.Format(StringResources.STR_ProgramFirmwareFile, filepath),
				StringResources.STR_ConfirmUpgrade, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
			{
				MessageBox.Show(StringResources.STR_FirmwareUpgradeCanceled);
				msg = "ERROR: Upgrade cancelled!";
				return false;
			}
			Cursor = Cursors.AppStarting;
			// Kept in a field so that statusfrm_programfinished can close it later. That handler
			// is attached only in dialog mode, so only then do the bootloader release and
			// reconnect follow.
			statusfrm = new FirmwareProgrammingStatus();
			if (showDialog)
			{
				statusfrm.Show();
				statusfrm.programfinished += new FirmwareProgrammingStatus.ProgramFinishedHandler(statusfrm_programfinished);
			}
			// Status messages are relayed to FirmwareStatusUpdate while programming and detached
			// again on success and on failure.
			statusfrm.FirmwareStatusUpdateMessage += this.MessageUpdate;
			if (statusfrm.ProgramFirmware(radar, filepath, isBootloaderIntegrated, isbootloaderrelease, showDialog))
			{

				statusfrm.FirmwareStatusUpdateMessage -= this.MessageUpdate;
				return true;
			}
			statusfrm.FirmwareStatusUpdateMessage -= this.MessageUpdate;
			msg = "ERROR: Failed to program firmware into radar.";
			return false;

		}

		/// <summary>
		/// Raised by MessageUpdate with each non-null status message from the programming form.
		/// </summary>
		public event SendMessageDelegate FirmwareStatusUpdate;



		/// <summary>
		/// Null messages are dropped. If the delegate's Target is a control on another thread, the
		/// event is posted with BeginInvoke and not waited for; otherwise it is raised on the
		/// calling thread.
		/// </summary>
		private void MessageUpdate(object sender, string message)
		{
			if (message != null)
			{
				#region GUI Stuff
				if (FirmwareStatusUpdate != null)
				{
					Control c = FirmwareStatusUpdate.Target as Control;
					if (c != null && c.InvokeRequired)
					{
						object[] parms = { this, message };
						c.BeginInvoke(FirmwareStatusUpdate, parms);
					}
					else
					{
						FirmwareStatusUpdate(this, message);
					}
				}
				#endregion
			}
		}
		/// <summary>
		/// The menu's interactive path: the selected radar, a file picker and dialogs, with the
		/// error text discarded.
		/// </summary>
		private void firmwareUpgradeLegacy()
		{
			string msg;
			firmwareUpgradeLegacy(connecteradar[(int)selectedRadarNum],null, out msg, true);
		}
		/// <summary>
		/// Called when programming ends: the result is shown and the status form closed on the UI
		/// thread, and only on success does a worker thread release the bootloader and wait for the
		/// radar.
		/// </summary>
		void statusfrm_programfinished(bool result, string message)
		{
			Invoke((MethodInvoker)(() =>
			{
				// Success keeps the busy cursor up through the release and reboot; failure
				// restores it and shows the error.
				if (result)
				{
					//show spinner
					Cursor = Cursors.AppStarting;
				}
				else
				{
					Cursor = Cursors.Default;
					MessageBox.Show(message, StringResources.STR_ErrorInProgramming, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				statusfrm.Close();
				statusfrm.Dispose();
			}));

			if (!result)
			{
				return;
			}
			Thread t = new Thread(() =>
			{
				Invoke((MethodInvoker)(() =>
				{
					labelProgStaus.Text = StringResources.releaseBL;
					Application.DoEvents();
				}));
				// If the release fails, a message is shown and the thread ends without a
				// reconnect.
				if (!connecteradar[(int)selectedRadarNum].ReleaseBootloader())
				{
					MessageBox.Show(StringResources.cannotRelBL);
					return;
				}
				Invoke((MethodInvoker)(() =>
				{
					labelProgStaus.Text = StringResources.blReleased;
					Application.DoEvents();
				}));
				this.WaitAndReconnectReconnect(connecteradar[(int)selectedRadarNum].WriteTimeout, connecteradar[(int) selectedRadarNum].isBluetooth);
			});
			t.Start();
		}

        private void label9_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads a variable from the currently selected radar.
        /// </summary>
        private RadarCommReqResult getVar(string var, ref short val)
        {
            return connecteradar[(int) selectedRadarNum].getVar(var, ref val);
        }

        private void radarConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void saveRadarConfigToLocalFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GetAndSaveRadarCfgToFile();
        }

        private void restoreRadarConfigFromLocalFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopyLocalCfgFromFileToRadar();
        }

        // Takes "NAME=VALUE", for example "SP=35", and writes it to the selected radar.
        private void setRadarVariableToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Splits on '=', so "SP=35" gives ["SP","35"]; input with no '=' or more than one is
            // ignored without a message.
            string[] nameval = Microsoft.VisualBasic.Interaction.InputBox("NAME=VALUE", setRadarVariableToolStripMenuItem.Text, string.Empty).Split('=');
            short val;
            // The value is parsed as a short and then cast to UInt16, so "-1" is sent as 65535;
            // the result code is shown as text.
            if (nameval.Length == 2 && short.TryParse(nameval[1], out val))
                MessageBox.Show(connecteradar[(int)selectedRadarNum].setVar(nameval[0].Trim(), (UInt16)val).ToString());
        }

        /// <summary>
        /// Reads the stats memory into a scratch file that is deleted afterwards; the page counter
        /// shows the speed of each page in kbps.
        /// </summary>
        private void downloadSpeedTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Returns at once when the selected slot holds no radar.
            if (connecteradar[(int)selectedRadarNum] == null) return;
            // A temporary file takes the data so that no project file is touched.
            string scratch = Path.GetTempFileName();
            RadarFile rfile = new RadarFile();
            rfile.OpenWrite(scratch);
            groupBoxStatsInfo.Visible = groupBoxStatsInfo.Enabled = true;
            new Thread(() =>
            {
                // Closes and deletes the scratch file only after the read returns.
                connecteradar[(int)selectedRadarNum].ReadStatsMemory(StatsAnalyzerConfig.PagesPerRead, rfile, true, false);
                rfile.Close();
                File.Delete(scratch);
            }).Start();
        }

        // The link's packet counters kept since the last clear.
        private void showDiagsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            radarCommClassThd r = connecteradar[(int)selectedRadarNum];
            MessageBox.Show("Send/receive: " + r.DiagNumSendRcv + "\nMalformed packets: " + r.DiagNumMalformedPckt + "\nForeign bytes: " + r.DiagNumForeignByte
                + "\nBad CRC: " + r.DiagNumBadCRC + "\nRetries (no data): " + r.DiagNumRetriesNoData + "\nRetries (bad data): " + r.DiagNumRetriesBadData
                + "\nLargest packet sent (bytes): " + r.DiagMaxTxPcktBytes, showDiagsToolStripMenuItem.Text);
        }

        private void clearDiagsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only sets the radar's reset flag; the counters themselves are cleared by the radar
            // object.
            connecteradar[(int)selectedRadarNum].DiagsResetToZero = true;
        }

        /// <summary>
        /// Reads LO, SP and HI in that order and stops at the first failure, so earlier outputs may
        /// already hold new values. For example, if SP fails, lo is updated and speed and hi are
        /// left unchanged.
        /// </summary>
        private bool readCurrentSpeedLimitsFromRadar(ref int lo, ref int speed, ref int hi)
        {
            short tmp = 0;
            if (getVar("LO", ref tmp) != RadarCommReqResult.RESPONSE_OK) return false;
            lo = tmp;
            if (getVar("SP", ref tmp) != RadarCommReqResult.RESPONSE_OK) return false;
            speed = tmp;

            if (getVar("HI", ref tmp) != RadarCommReqResult.RESPONSE_OK) return false;
            hi = tmp;
            return true;
        }

        private void connectionPreferencesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the preferences dialog modally; this handler does nothing further with an OK
            // result.
            ConnectPreferences connectpref = new ConnectPreferences();
            if (connectpref.ShowDialog() != DialogResult.OK)
            {
                connectpref.Dispose();
                return;
            }
        }

        private void showSpeedometerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Toggles the speedometer: turning it off disposes the window and clears the check
            // mark.
            if (ShowSpeed)
            {
                ShowSpeed = false;
                showSpeedometerToolStripMenuItem.Checked = false;
                if (Spdfrm != null)
                {
                    Spdfrm.Dispose();
                }
            }
            else
            {
                // Turning it on needs radar 0 connected and a successful read of the "UN" units
                // variable from the selected radar; the units are passed to the speedometer for
                // radar 0.
                short units = 0;
                if (connecteradar[0] == null)
                {
                    MessageBox.Show(StringResources.STR_PleaseConnectToTheRadarFirst);
                    return;
                }
                if (getVar("UN", ref units) != RadarCommReqResult.RESPONSE_OK)
                {
                    MessageBox.Show(StringResources.STR_UnableToReadUnitsFromRadar);
                    return;
                }
                ShowSpeed = true;
                showSpeedometerToolStripMenuItem.Checked = true;
                Spdfrm = new Speedometer(units,connecteradar[0]);
                Spdfrm.Show();
            }
        }
        #endregion
		#endregion

	}
    #endregion
}
