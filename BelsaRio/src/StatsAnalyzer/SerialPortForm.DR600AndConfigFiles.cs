/*
 * Sets up the generic radar setup tab and moves configuration values between the form's controls,
 * the radar interface object, .rcfg files and the connected radar. initDR600 creates
 * radarInterface for the selected radar, fills it from the radar on a worker thread, and then
 * returns to the UI thread to build the setup control. ApplyGUIChangesToRadarObject copies control
 * states into radarInterface. SaveGUIConfigToFile and SaveGUIConfigToRadar both call it first and
 * then collect the config variable names and values into parallel arrays. Radar writes go through
 * SmartWriteRadarVars, which takes CompleteSmartWriteWithRadarResetQuestion as its completion
 * callback; that callback can reset the radar and reconnect. The shared state is connecteradar
 * indexed by selectedRadarNum, radarInterface, the radarInterfaceAtinit snapshot and the
 * generalRadarGUIInitDone flag.
 */
using System;
using System.Windows.Forms;
using BelsaRio.Models.Comm;
using System.IO.Ports;
using System.Collections.Generic;
using System.Threading;
using DevExpress.XtraEditors;

namespace BelsaRio.StatsAnalyzer
{    
    public partial class SerialPortForm : Form
    {
        #region DR600 General Radar Setup

        /// <summary>
        /// Creates radarInterface for the selected radar and subscribes progress and error handlers
        /// on that new object. It then starts a thread that reads the radar's data through filldata
        /// and hands the GUI setup to the UI thread. The method returns as soon as the thread
        /// starts, so the cursor reset at the end runs before the data has been read. The worker
        /// sets the wait cursor again while it builds the GUI.
        /// </summary>
        void initDR600()
        {
            this.Cursor = Cursors.WaitCursor;
            radarInterface = init_radar_generic.GetNewRadarInterfaceObject(connecteradar[(int)selectedRadarNum]);
            try
            {
                // A failure while checking for debug data is only written to the console, and
                // setup continues without the debug files button.
                if (getGenericRadarConnectedObject().isDebugDataAvailable())
                {
                    GetDebugFilesButton.Visible = true;
                    System.Windows.Forms.MessageBox.Show("Debug data is available for download. Please enable DEBUG tab via Advanced menu and click on download DEBUG files and email to support@vendor.example");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("fetch sr exception {0}", ex.Message);
            }
            radarInterface.progressupdate += showupdate;
            radarInterface.errorevent += new errorhandler(dr600_errorevent);
            string errmsg = string.Empty;
            // errmsg is captured by the lambda and receives filldata's out message on the worker
            // thread.
            Thread t = new Thread(() =>
            {
                radarInterface.filldata(out errmsg);
                // Invoke runs the control work on the form's thread, which owns the controls, and
                // blocks the worker until that work finishes.
                this.Invoke(new MethodInvoker(() =>
                {
                    this.Cursor = Cursors.WaitCursor;
                    tabControl.Controls["tabPageDR600UI"].Enabled = true;
                    try
                    {
                        dR600SetupUI1.initGUI(connecteradar[(int)selectedRadarNum], radarInterface);
                        // The flag is set only after initGUI succeeds. Either catch below disables
                        // the tab again, so the user never gets a half-built setup page.
                        generalRadarGUIInitDone = true;                        
                    }
                    catch (Exception_Radar_Setup ex1)
                    {
                        MessageBox.Show("Problem initializing the setup GUI. Please contact support@vendor.example with this message:\n"+ex1.Message, "Error in GUI Init", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        tabControl.Controls["tabPageDR600UI"].Enabled = false;
                    }
                    catch (Exception ex2)
                    {
                        MessageBox.Show("Exception caught. Message:" + ex2.Message, "Error in GUI Init", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        tabControl.Controls["tabPageDR600UI"].Enabled = false;
                    }
                    this.Cursor = Cursors.Default;
                }));
            });
            t.Start();
            this.Cursor = Cursors.Default;
        }
        #region Communications

        /// <summary>
        /// Shows the radar interface's error message as raised, with no extra context.
        /// </summary>
        void dr600_errorevent(string errormessage)
        {
            MessageBox.Show(errormessage);
        }

        /// <summary>
        /// Enables the setup tab through Invoke because the callback may arrive off the UI thread.
        /// A false result changes nothing.
        /// </summary>
        private void dr600_configread(bool success)
        {
            if (success)
            {                             
               this.Invoke(new MethodInvoker(() => {
                        tabControl.Controls["tabPageDR600UI"].Enabled = true;
                }));
            }
        }

        /// <summary>
        /// Returns false without writing anything when filename is null or empty. Otherwise the
        /// header comments are the save time, the serial port number and the connected radar's
        /// token/value strings, in that order. These are written together with the parallel vars
        /// and vals arrays, where vals[i] belongs to vars[i].
        /// </summary>
        bool DoSaveGivenRadarCfgToFile(string[] vars, Int16[] vals, string filename)
        {
            if (string.IsNullOrEmpty(filename))
            {
                return false;
            }
            RadarConfigFileIf rCfgIf = new RadarConfigFileIf();

            List<string> comments = new List<string>();
            // The format gives the weekday abbreviation, month abbreviation, two-digit day,
            // four-digit year, 12-hour hour, minutes and AM/PM, joined by dashes.
            comments.Add("Config saved at:" + String.Format("{0:ddd-MMM-dd-yyyy-hh-mm-tt}", DateTime.Now));
            comments.Add("Connected on radar serial port #:" + connecteradar[(int)selectedRadarNum].radarPortNum);
            comments.AddRange(connecteradar[(int)selectedRadarNum].tokenValArray);
            return rCfgIf.SaveVarsToFile(filename, comments.ToArray(), vars, vals);
        }
        /// <summary>
        /// Asks for the filename on the UI thread first, so a cancelled dialog never starts a radar
        /// read. The slow read and the save then run on a worker thread.
        /// </summary>
        void GetAndSaveRadarCfgToFile()
        {
            string filename = GetCfgFilenameForWriteFromUser();
            if (string.IsNullOrEmpty(filename))
            {
                return;
            }

            Thread t = new Thread(() =>
            {
                string[] rdrvars;
                Int16[] rdrvals;
                // Reads every configuration variable from the selected radar into parallel name
                // and value arrays. A failed read shows an error and nothing is saved.
                if (!ReadVarsByIndexWithProgress(out rdrvars, out rdrvals,connecteradar[(int)selectedRadarNum]))
                {
                    MessageBox.Show("Error in reading configuration variables from radar!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // A false result from the save shows no message here.
                if (DoSaveGivenRadarCfgToFile(rdrvars, rdrvals, filename))
                {
                    MessageBox.Show("Radar configuration copied from radar to local file:" + filename, "Config Saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            });
            t.Start();
        }

        void CopyLocalCfgFromFileToRadar()
        {
            OpenFileDialog df = new OpenFileDialog();
            df.Filter = "Radar Configuration Files (*.rcfg)|*.rcfg|All files (*.*)|*.*";
            if (df.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Parsing failure returns silently; no radar object is created and nothing is written.
            RadarConfigFileIf rCfgIf = new RadarConfigFileIf();
            string[] vars;
            Int16[] vals;
            // The file is parsed against the type of the selected radar, connecteradar[selectedRadarNum],
            // and the write goes to that same radar.
            if (!rCfgIf.ReadVarsFromFile(connecteradar[(int)selectedRadarNum].radarType.ToString(), df.FileName, out vars, out vals))
            {
                return;
            }
            // A separate radar_generic object performs the write, so radarInterface and the setup
            // controls are not changed by copying a file to the radar.
            radar_generic r = new radar_generic(connecteradar[(int)selectedRadarNum]);
            try
            {
                // Removing each handler before adding it keeps exactly one subscription of each,
                // even if the same handler is already attached.
                r.progressupdate -= showupdate;
                r.progressupdate += showupdate;
                r.errorevent -= rdrgen_errorevent;
                r.errorevent += new errorhandler(rdrgen_errorevent);
                // Passes true as the reset flag, so the callback receives the reboot question
                // regardless of which variables the file changed. SaveGUIConfigToRadar instead
                // computes this flag.
                r.SmartWriteRadarVars(vars, vals, CompleteSmartWriteWithRadarResetQuestion, true, "We recommend that you reset the radar as some configuration settings require a reboot to take effect. Reboot now?");
            }
            catch (Exception e)
            {
                // The exception message is shown through Invoke on the form's thread.
                this.Invoke(new MethodInvoker(() =>
                {
                    MessageBox.Show("Exception caught in writing vars to radar: err=" + e.Message);
                }));
            }
        }
        /// <summary>
        /// Shows error messages raised by the radar object used for file-to-radar copies.
        /// </summary>
        private void rdrgen_errorevent(string errormessage)
        {
            MessageBox.Show(errormessage);
        }
        /// <summary>
        /// Loads a file's values into radarInterface and rebuilds the setup controls from it,
        /// without writing to the radar. The file is parsed against the selected radar's type. Its
        /// variable names are checked against the names a fresh interface object reports for that
        /// radar.
        /// </summary>
        void LoadCfgGUIFromFile()
        {
            OpenFileDialog df = new OpenFileDialog();
            df.Filter = "Radar Configuration Files (*.rcfg)|*.rcfg|All files (*.*)|*.*";
            if (df.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            RadarConfigFileIf rCfgIf = new RadarConfigFileIf();
            string[] rdrvars;
            Int16[] rdrvals;
            string[] rdrcfgvars;
            radarTypeEnum rdrType=connecteradar[(int)selectedRadarNum].radarType;
            if (!rCfgIf.ReadVarsFromFile(rdrType.ToString(), df.FileName, out rdrvars, out rdrvals))
            {
                return;
            }
            rdrcfgvars = init_radar_generic.GetNewRadarInterfaceObject(connecteradar[(int)selectedRadarNum]).getConfigVarNames();
            // Each variable the radar expects but the file lacks gets its own prompt. A No at any
            // prompt returns before radarInterface is touched. For example, if the radar expects
            // LO, HI and SP and the file holds only LO and SP, one prompt names HI.
            foreach (string radarvar in rdrcfgvars)
            {
                if (Array.Find(rdrvars, s => s.Equals(radarvar)) == null)
                {
                    if (MessageBox.Show("Varible not found in file!: Missing variable=" + radarvar + "\nDo you want to load the config in the file and update just the variables that are common between the file and the radar?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        return;
                    }
                }
            }
            // Only variables present in both the radar's list and the file are copied. In the
            // example above, LO and SP take the file's values and HI keeps its current value in
            // radarInterface. Names that are only in the file are ignored.
            foreach (string radarvar in rdrcfgvars)
            {
                if(Array.Find(rdrvars, s => s.Equals(radarvar)) != null)
                {
                    // FindIndex returns the first match, so if the file repeats a name, the first
                    // value is used.
                    int index = Array.FindIndex(rdrvars, s => s.Equals(radarvar));
                    if (index >= 0)
                    {
                         radarInterface[radarvar] = rdrvals[index];
                    }
                }
            }
         
            // The PNL10 display tab is removed before the controls are rebuilt.
            if(tabControlRadarSetup.TabPages.Contains(tabPagePNL10DispSetup) )
            {
                tabControlRadarSetup.TabPages.Remove(tabPagePNL10DispSetup);                               
            }
            // The flag is false while initGenericRadarToolForm rebuilds the controls from
            // radarInterface and true again afterwards.
            generalRadarGUIInitDone = false;
            initGenericRadarToolForm(radarInterface);
            generalRadarGUIInitDone = true;
            this.Invalidate(true);
            MessageBox.Show("This User Interface (UI) is now initialized with the configuration from the file. It has NOT YET BEEN SAVED to the radar. You may make adjustments to it here and then save it back to the radar OR back to a file.", "GUI Update Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

       
        /// <summary>
        /// Copies control states into radarInterface. Most settings are guarded by the control's
        /// Enabled state, so a disabled control leaves the existing value in radarInterface
        /// unchanged. Every path shown returns true.
        /// </summary>
        bool ApplyGUIChangesToRadarObject()
        {
           // Without the PNL10 tab, LO, HI and SP come straight from the range bar's minimum,
           // maximum and threshold. With the tab present, updateEffectiveSpeeds handles the speed
           // settings instead.
           if (!tabControlRadarSetup.TabPages.Contains(tabPagePNL10DispSetup))
           {
               radarInterface["LO"] = ((Int16)(rangeBarRadarLimits.RangeMinimum));
               radarInterface["HI"] = ((Int16)(rangeBarRadarLimits.RangeMaximum));
               radarInterface["SP"] = ((Int16)(rangeBarRadarLimits.ThresholdValue));
           }
           else
           {
               updateEffectiveSpeeds(checkBoxP10RotaryEn.Checked, radioButtonGangSpeeds.Checked, radioButtonP10CheckLimits.Checked);
           }
           // Units, the fast/slow selection, direction, primary console enable and primary baud
           // rate are always copied, whatever the Enabled state of their controls.
           radarInterface.unitsstr = comboBoxUnits.SelectedItem.ToString();
           if (checkBoxExtraFiltEn.Enabled == true)
           {
               radarInterface.slowFltEn = checkBoxExtraFiltEn.Checked;
           }
           if (numericUpDownST.Value == 100)
               radarInterface["ST"] = 99;           //Max value of 99% is accepted by radar and then displayed as 100%
           else
               radarInterface["ST"] = (Int16)numericUpDownST.Value;
           radarInterface.selectFast = radioButtonSF.Checked;
           radarInterface.detDirOutgoing = radioButtonDirOutgoing.Checked;
           if (checkBoxTuningForkEn.Enabled)
           {
               radarInterface.tuningForkModeEn = checkBoxTuningForkEn.Checked;
           }
           radarInterface.priConsoleEn = checkBoxEnPRIOut.Checked;
           if (checkBoxEnAUXOut.Enabled)
           {
               radarInterface.auxConsoleEn = checkBoxEnAUXOut.Checked;
           }
           radarInterface.baudratePRI = ((int)(comboBoxPRIBaud.SelectedItem));
           if (comboBoxAUXBaud.Enabled)
           {
               radarInterface.baudrateAUX = ((int)(comboBoxAUXBaud.SelectedItem));
           }
           // Each checked format option calls its own setter with the selected PRI bits string.
           // The CR and CRLF options are not gated by Enabled. If no format option qualifies, the
           // console mode is left as it was.
           if ((radioButtonFmtBinary.Enabled == true) && (radioButtonFmtBinary.Checked == true))
           {
               radarInterface.SetConsoleModeBinary((string)comboBoxPRIbits.SelectedItem);
           }
           if (radioButtonFmtCR.Checked == true)
           {
               radarInterface.SetAsciiModewithCR((string)comboBoxPRIbits.SelectedItem);
           }
           if (radioButtonFmtCRLF.Checked == true)
           {
               radarInterface.SetAsciiModewithCRLF((string)comboBoxPRIbits.SelectedItem);
           }
           if ((radioButtonFmtLeadingPlusCR.Enabled == true) && (radioButtonFmtLeadingPlusCR.Checked == true))
           {
               radarInterface.SetConsoleModeLeadingPlusCR((string)comboBoxPRIbits.SelectedItem);
           }
           if ((radioButtonFmtLeadingPlusCRLF.Enabled == true ) && (radioButtonFmtLeadingPlusCRLF.Checked == true))
           {
               radarInterface.SetConsoleModeLeadingPlusCRLF((string)comboBoxPRIbits.SelectedItem);
           }
           if ((radioButtonFmtLeadingS_CRLF.Enabled == true) && (radioButtonFmtLeadingS_CRLF.Checked == true))
           {
               radarInterface.SetConsoleModeLeading_S_WithCRLF((string)comboBoxPRIbits.SelectedItem);
           }
           // Heartbeat zeros is true only when its box is both enabled and checked. A disabled box
           // forces it to false rather than keeping the old value.
           if ((checkBoxFmtRptZeros.Enabled == true) && (checkBoxFmtRptZeros.Checked == true))
           {
               radarInterface.heartbeatZeros = true;
           }
           else
               radarInterface.heartbeatZeros = false;

           // When the box is enabled, the suppress flag is the inverse of the box, so checking it
           // keeps the leading Q. When the box is disabled, the flag is forced to false.
           if ((checkBoxFmtQmark.Enabled == true) && (checkBoxFmtQmark.Checked == true))
           {
               radarInterface.heatbeatSuppressLeadingQ = false;
           }
           else if ((checkBoxFmtQmark.Enabled == true) && (checkBoxFmtQmark.Checked == false))
           {
               radarInterface.heatbeatSuppressLeadingQ = true;
           }
           else
               radarInterface.heatbeatSuppressLeadingQ = false;
           if (checkBoxDisableCountup.Enabled == true)
           {
               radarInterface.countupDisable = checkBoxDisableCountup.Checked;
           }
           if (checkBoxDisplayRSBlinkEn.Enabled == true)
           {
               // The stored value is the inverse of the checkbox: a checked blink box means blink
               // is not disabled.
               radarInterface.rs232BlinkDisable = !checkBoxDisplayRSBlinkEn.Checked;
           }
           // If neither update-rate option is both enabled and checked, updateRateFast keeps its
           // previous value.
           if ((radioButtonUpdateNorm.Enabled == true) && (radioButtonUpdateNorm.Checked == true))
           {
               radarInterface.updateRateFast = false;
           }
           else if ((radioButtonUpdateFast.Enabled == true) && (radioButtonUpdateFast.Checked == true))
           {
               radarInterface.updateRateFast = true;
           }

           // True averaging follows the radio button whether or not it is enabled.
           if (radioButtonOpAvg.Checked == true)
           {
               radarInterface.trueAvgSpeedEn = true;
           }
           else radarInterface.trueAvgSpeedEn = false;
           if (numericUpDownTA.Enabled == true)
           {
               radarInterface["TA"] = ((Int16)(numericUpDownTA.Value));
           }

           if (numericUpDownBN.Enabled == true)
           {
               radarInterface["BN"] = ((Int16)(numericUpDownBN.Value));
           }
           if (checkBoxRainFilter.Enabled == true)
           {
               radarInterface.rainFilterEn = checkBoxRainFilter.Checked;
           }
           if (checkBoxEnableHiResStats.Enabled == true)
           {
               radarInterface.hiResStatsEn = checkBoxEnableHiResStats.Checked;
           }
           if (numericUpDownPrecision.Enabled == true)
           {
               radarInterface.numOutputDecimalPts = (int)numericUpDownPrecision.Value;
           }
           // The trigger group's Enabled state gates the hold time and both outputs' polarity, PWM
           // and blink settings together. The split-trigger box has its own additional Enabled
           // check.
           if (groupBoxTriggerOpConfig.Enabled)
           {

               radarInterface["HT"] = ((Int16)(numericUpDownHT.Value));
               radarInterface.trigOp1ActiveLow = checkBoxTrig1Low.Checked;
               radarInterface.trigOp2ActiveLow = checkBoxTrig2Low.Checked;
               radarInterface.trigOp1EnPWM = checkBoxTrig1EnPWM.Checked;
               radarInterface.trigOp2EnPWM = checkBoxTrig2EnPWM.Checked;
               radarInterface.trigOp1BlinkEn = checkBoxTrig1Blink.Checked;
               radarInterface.trigOp2BlinkEn = checkBoxTrig2Blink.Checked;
               if (checkBoxSplitTrig.Enabled==true)
               {
                   radarInterface.isSplitTrigEn = checkBoxSplitTrig.Checked;
               }
           }
           if (groupBoxPNL10ExpConOption.Enabled == true)
           {
               radarInterface.isPNL10SplitStrbEn = radioButtonPNL10ExpThankYou.Checked;
           }
           if (checkBoxPwrDnEn.Enabled == true)
           {
               radarInterface.lowVPwrDnEn = checkBoxPwrDnEn.Checked;
           }
           if (checkBoxDisableMWTX.Enabled == true)
           {
               radarInterface.disableMicrowaveTx = checkBoxDisableMWTX.Checked;
           }
           if (groupBoxLightSensor.Enabled == true)
           {
               radarInterface.lightSensorIsLDR = radioButtonLDR.Checked;
           }
           if (groupBoxRS232PwrConfig.Enabled == true)
           {
               radarInterface.rs232AlwaysOn = radioButtonRS232On.Checked;
           }
           return true;
        }

        /// <summary>
        /// Offers a default name built as
        /// RadarConfiguration-&lt;radarTag&gt;-&lt;timestamp&gt;.rcfg and returns null if the
        /// dialog is cancelled. The dialog is disposed on both paths.
        /// </summary>
        string GetCfgFilenameForWriteFromUser()
        {
            DateTime timeStamp = DateTime.Now; // Use current time
            string formattedtimestamp = String.Format("{0:ddd-MMM-dd-yyyy-hh-mm-tt}", timeStamp);
            string defaultsavefilename = "RadarConfiguration-" + connecteradar[(int)selectedRadarNum].radarTag + "-" + formattedtimestamp + ".rcfg";
            SaveFileDialog df = new SaveFileDialog();
            df.FileName = defaultsavefilename;
            if (df.ShowDialog() == DialogResult.OK)
            {
                defaultsavefilename = df.FileName;
                df.Dispose();
                // The check is case-sensitive. For example, "cfg.txt" becomes "cfg.txt.rcfg", and
                // "cfg.RCFG" also gets ".rcfg" appended.
                if (!defaultsavefilename.EndsWith(".rcfg"))
                {
                    defaultsavefilename = defaultsavefilename + ".rcfg";
                }
            }
            else
            {
                df.Dispose();
                return null;
            }
            return defaultsavefilename;
        }
        /// <summary>
        /// Applies the controls to radarInterface and saves the PNL10 changes. It then snapshots
        /// every config variable's value and writes the file. The method returns the file path, or
        /// null if the apply step fails, the user cancels or the save fails.
        /// </summary>
        string SaveGUIConfigToFile(bool askuserfilename)
        {
            if (!ApplyGUIChangesToRadarObject())
            {
                return null;
            }
            // Called without checking the PNL10 tab, unlike SaveGUIConfigToRadar; its return value
            // is ignored here.
            buttonSaveSS300Changes();
            string[] vars = radarInterface.getConfigVarNames();
            Int16[] vals = new Int16[vars.Length];
            string filename;
            for (int i = 0; i < vars.Length; i++)
            {
                 vals[i] = radarInterface[vars[i]];
            }
            if (askuserfilename)
            {
                filename = GetCfgFilenameForWriteFromUser();
                if (string.IsNullOrEmpty(filename))
                {
                    return null;
                }
            }
            else
            {
                // GetTempFileName creates an empty temp file. The config is written to that name
                // with ".txt" appended, which is a different path from the created file.
                filename = System.IO.Path.GetTempFileName();
                filename = filename +".txt";
            }
            if (DoSaveGivenRadarCfgToFile(vars,vals, filename))
            {
                // The confirmation appears only for a user-chosen file. The temp-file path is
                // returned silently to the caller.
                if(askuserfilename)
                    MessageBox.Show("Radar configuration from this GUI saved to local file:" + filename, "GUI Config Saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return filename;
            }
            return null;
        }      
        
       
       
        /// <summary>
        /// Completion callback for SmartWriteRadarVars, which may run off the UI thread. When
        /// needsReset is true, it re-invokes itself on the form's thread with the same arguments
        /// before asking the question. When needsReset is false, it does nothing.
        /// </summary>
        void CompleteSmartWriteWithRadarResetQuestion(bool needsReset,string prompt)
        {
            if (needsReset)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new CallbackDelegate(CompleteSmartWriteWithRadarResetQuestion), new object[] { needsReset, prompt });

                }
                else
                {
                    if( MessageBox.Show(prompt, "Question?",
                                  MessageBoxButtons.YesNo,
                                  MessageBoxIcon.Question ) == DialogResult.Yes)
                    {
                        // On Yes, the radar is reset and the form waits and reconnects, using the
                        // port's write timeout and whether the link is Bluetooth.
                        connecteradar[(int)selectedRadarNum].ResetRadar();
                        WaitAndReconnectReconnect(connecteradar[(int)selectedRadarNum].WriteTimeout,connecteradar[(int)selectedRadarNum].isBluetooth);
                    }
                }
            }
        }
          

        /// <summary>
        /// Writes the GUI configuration to the selected radar. needrestart starts as the PNL10 save
        /// result when that tab is present. It also becomes true when any changed variable reports
        /// that a restart is required. The outer catch turns any failure into a message with the
        /// stack trace.
        /// </summary>
        void SaveGUIConfigToRadar()
        {
            bool needrestart=false;
            try
            {

                if (!ApplyGUIChangesToRadarObject())
                {
                    return;
                }
                if (tabControlRadarSetup.Contains(tabPagePNL10DispSetup))
                {
                    needrestart=buttonSaveSS300Changes();
                    // Choosing Cancel at the demo-mode warning stops before anything is written to
                    // the radar. By this point radarInterface already holds the control values.
                    if (p10ss300.isModeDemo)
                    {
                        if (MessageBox.Show(@"You have DEMO MODE on. In this mode, the radar will put up a preselected list of speeds on the display. It will NOT measure actual vehicle speeds", "Demo Mode is ON", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                }
                string[] vars = radarInterface.getConfigVarNames();
                Int16[] vals = new Int16[vars.Length];
                // Values are compared with the radarInterfaceAtinit snapshot. Each changed
                // variable is copied into the snapshot here, before the write is attempted, so the
                // next save compares against the values sent by this one.
                for (int i = 0; i < vars.Length; i++)
                {
                    vals[i] = radarInterface[vars[i]];
                    if(radarInterface[vars[i]]!=radarInterfaceAtinit[vars[i]])
                    {
                        if (radarInterface.isRestartRequiredOnVar(vars[i]))
                        {
                            needrestart = true;
                        }
                        radarInterfaceAtinit[vars[i]] = radarInterface[vars[i]];
                    }
                }
                try
                {
                    // Handlers are removed and re-added so that repeated saves on the same
                    // radarInterface leave a single subscription of each.
                    radarInterface.progressupdate -= showupdate;
                    radarInterface.progressupdate += showupdate;
                    radarInterface.errorevent -= radarInterface_errorevent;
                    radarInterface.errorevent += new errorhandler(radarInterface_errorevent);
                    // needrestart decides whether the completion callback offers a reboot with
                    // this prompt.
                    radarInterface.SmartWriteRadarVars(vars, vals, CompleteSmartWriteWithRadarResetQuestion, needrestart, "You changed a configuration value that requires a reboot to take effect. Reboot Now?");
                }
                catch (Exception ex)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        MessageBox.Show("Exception caught in writing vars to radar: err=" + ex.Message);
                    }));
                }
                // Records the demo mode state once the write call has returned, provided the PNL10
                // object exists.
                if(p10ss300 !=null)
                    initDemoModeState = p10ss300.isModeDemo;                
            }
            catch(Exception e)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace(e, true); // get call stack
                MessageBox.Show("Error is saving data to radar. Please email this to Fenbedex Radar (support@vendor.example).\nMessage=" + e.Message+"\nTrace="+stackTrace);
            }
        }

        #endregion

        /// <summary>
        /// Shows error messages raised by radarInterface during GUI-to-radar writes.
        /// </summary>
        private void radarInterface_errorevent(string errormessage)
        {
            MessageBox.Show(errormessage);
        }
        #endregion
    }
}
