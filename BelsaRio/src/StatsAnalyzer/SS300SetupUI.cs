/*
 * Edits an SS300-family radar's configuration in a tabbed WinForms control. initGUI stores the
 * comm object and the shared radar_interface model, and InternalInitGui copies the model's values
 * and feature flags into the controls. ApplyGUIChangesToRadarObject copies the enabled controls
 * back into that model. SaveGUIConfigToRadar then sends every config variable through
 * SmartWriteRadarVars, or SaveGUIConfigToFile writes them to a .rcfg or temp file, while
 * LoadCfgGUIFromFile reads a file back into the model and rebuilds the controls. For radars with a
 * PNL10 display or a rotary switch, the detection slider is covered by a message and a first tab
 * is inserted; that tab's slider and rotary controls edit the same model through its radar_ss300
 * view in updateEffectiveSpeeds. The _initDone and initP10CfgToolDone flags keep change handlers
 * idle while values are loaded in code, and temperature and voltage work runs on worker threads
 * that return to the UI thread with Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using BelsaRio.DAL.Comm;
using BelsaRio.Models;
using BelsaRio.Models.Comm;
using Zzzz;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// Hosts the setup tab pages in the top panel of a split container, with the save button and
    /// the "more" button in the bottom panel. initGUI must be called before the controls are used,
    /// because InternalInitGui and most handlers dereference _radarInterface without checking it.
    /// </summary>
    public class SS300SetupUI : UserControl
    {
        /// <summary>
        /// Communication object set by initGUI. It is used directly for temperature, voltage and
        /// calibration calls and for raw ASCII LED test commands, and it supplies the radar tag,
        /// port number and token lines written into saved config files.
        /// </summary>
        private radarCommClassThd _comm;
        /// <summary>
        /// Configuration model that every tab reads from and writes to. Its string indexer holds
        /// short config values keyed by name such as "LO" or "SP", alongside named feature-support
        /// and setting properties.
        /// </summary>
        private radar_interface _radarInterface;
        /// <summary>
        /// Context menu shown under buttonGeneralSetupMore. It is created once in the constructor
        /// and filled once by InitContextMenu.
        /// </summary>
        private ContextMenu _generalSetupMoreCM;

        /// <summary>
        /// Raised from CompleteSmartWriteWithRadarResetQuestion only after the user answers Yes to
        /// the reboot prompt. Nothing is raised when no handler is attached.
        /// </summary>
        public event ResetRadarAndReconnectRequiredHandler resetRadarAndReconnectEvent;

        /// <summary>
        /// Demo-mode flag as it was when the PNL10 tab was last loaded or the last radar write
        /// finished. buttonSaveSS300Changes compares it with the current flag, and a difference
        /// makes the save request a radar restart.
        /// </summary>
        private bool initDemoModeState;
        /// <summary>
        /// While false, updateEffectiveSpeeds returns at once. This stops the change events fired
        /// by initSS300ToolForm from writing half-loaded slider values into p10ss300.
        /// </summary>
        private bool initP10CfgToolDone;
        /// <summary>
        /// radar_ss300 view of _radarInterface, set in tabPNL10Config_Enter; it refers to the same
        /// object, so writes through either field change the same values. It stays null for radars
        /// that are not radar_ss300.
        /// </summary>
        private radar_ss300 p10ss300;

        /// <summary>
        /// False while initGUI runs. The handlers that show dialogs, rebuild the GUI or mirror
        /// values return early until it becomes true, so loading control values from the model does
        /// not trigger them.
        /// </summary>
        private bool _initDone;
        /// <summary>
        /// Progress window built by showupdate on its first call. It is hidden rather than closed
        /// when a run stops, so later runs reuse it.
        /// </summary>
        private Form frm = null;
        /// <summary>
        /// Bar inside frm with a range of 0 to 100.
        /// </summary>
        private ProgressBar progress = null;

        /// <summary>
        /// Builds the designer controls and then the context menu. No radar object is touched until
        /// initGUI supplies the comm and model objects.
        /// </summary>
        public SS300SetupUI()
        {
            InitializeComponent();
            this._generalSetupMoreCM = new ContextMenu();
            this.InitContextMenu();
        }

        /// <summary>
        /// Adds the three items only while the menu is empty, so calling this again does not
        /// duplicate them. View writes a temp file and opens it, Save asks for a file name, and
        /// Load reads a file into the GUI without writing to the radar.
        /// </summary>
        private void InitContextMenu()
        {
            if(this._generalSetupMoreCM.MenuItems.Count <= 0)
            {
                MenuItem mi1 = new MenuItem("View Raw GUI config");
                mi1.Click += new EventHandler(this.viewcfg_Click);

                MenuItem mi2 = new MenuItem("Save GUI Config to File");
                mi2.Click += new EventHandler(savecfg_Click);

                MenuItem mi3 = new MenuItem("Load Config From File into GUI");
                mi3.Click += new EventHandler(loadcfg_Click);

                this._generalSetupMoreCM.MenuItems.AddRange(new MenuItem[] { mi1, mi2, mi3 });

            }
        }

        /// <summary>
        /// Entry point for each connection. It stores the comm and model objects, then removes the
        /// PNL10 tab so that InternalInitGui inserts it again only when the connected radar needs
        /// it, and finally fills every control. _initDone stays false throughout, so guarded change
        /// handlers ignore the programmatic updates.
        /// </summary>
        public void initGUI(radarCommClassThd comm, radar_interface radarInterface)
        {
            _initDone = false;
            _comm = comm;
            _radarInterface = radarInterface;
            // since we want to dynamically insert the PNL10 page instead of leaving in an remove.
            //  we need to make sure all these tabs are initialized before we initialize these new controls.
            var x = tabControlRadarSetup.Handle; //makes sure tab pages are created before adding new page

            // now we need to start off assuming there is no PNL10 page. If the SS300 has one, we'll insert it in InternalInitGUI
            if (tabControlRadarSetup.TabPages.Contains(tabPagePNL10DispSetup))
                tabControlRadarSetup.TabPages.Remove(tabPagePNL10DispSetup);
            // Mono leaves hidden the page that takes the place of a removed selected page.
            tabControlRadarSetup.SelectedTab.Show();

            // May insert the PNL10 or Detection Limits tab at index 0 through
            // HideDetectionSliderGroupBox, which also loads that tab from the model.
            InternalInitGui();

            // From here on, user edits to guarded controls run their handlers.
            _initDone = true;
        }

        /// <summary>
        /// Copies every setting from _radarInterface into the controls and enables or disables each
        /// group by the radar's feature flags. It also runs again after a file load and after a
        /// units change, so it must work whether or not the PNL10 tab is already present.
        /// </summary>
        private void InternalInitGui()
        {
            // For the SS300 with PNL10, we assume (*at least now*, 2/20/2020), that the maximum detect/acquire speed will be the same as the High Speed display limit (156 mph)
            // The max display speed corresponds to the SP value (with SI value at short RS232 pos 7). Nominally this SP max should be the same as the radar max speed acquisition too.
            // It *may* become different in the future, but it should not exceed the radar higher max speed reading value. So, it should be ok to curtail this range bar to show all
            // options in the future.
            // NOTE!: If for any reason in the future these values become different, we will need to curtail the max speed in this slider AND curtail the max SP, since SP does not
            //  depend on SI. That is, if SI were set min (0), then SP cannot exceed the max detect speed "_radarInterface.maxspd". :)
            // We get Max speed allowed for that units from HI, SH and the config tool's defaults. This never changes from the current instance of the GUI and is set in radar_interface.
            // but, note that the higher limit can change from what is specified in the detection region slider, if someone connects another radar (with a different speed limit)
            var maxspd = Math.Max(_radarInterface.maxspd, _radarInterface["SP"]);
            // The slider ceiling is the largest of the model's nominal maximum, SP and HI, so a
            // stored value above the nominal maximum can still be shown. For example, maxspd 100,
            // SP 70 and HI 120 give a ceiling of 120.
            maxspd = Math.Max(maxspd, _radarInterface["HI"]);
            // The scale is set before the selected band and the knob are placed on it.
            rangeBarRadarLimits.SetRangeLimit(_radarInterface.minspd, maxspd);
            // LO and HI become the selected band, and SP becomes the threshold knob. Later in this
            // method, RestoreDetectionSliderGroupBox may hide that knob.
            rangeBarRadarLimits.SelectRange(_radarInterface["LO"], _radarInterface["HI"]);
            rangeBarRadarLimits.ThresholdValue = _radarInterface["SP"];

            // units
            if (comboBoxUnits.Items.Count == 0)
            {
                // Unit names are loaded only once. The combo's index is then used as the numeric
                // units enum value, so the list order must match that enum.
                comboBoxUnits.Items.AddRange(_radarInterface.radarunitstringarr);
            }

            // _initDone is cleared around this assignment so that
            // comboBoxUnits_SelectedIndexChanged does not apply and rebuild again when this method
            // is itself running from that handler. The previous value is restored, because initGUI
            // and the file-load path enter with different values.
            var prevInitDone = _initDone;
            _initDone = false;
            comboBoxUnits.SelectedIndex = (int)_radarInterface.units;
            _initDone = prevInitDone;

            //slowflt
            groupBoxSlowFlt.Enabled = _radarInterface.isSlowFltSupported;
            checkBoxExtraFiltEn.Checked = _radarInterface.slowFltEn;

            // speed time 
            trackBarST.Maximum = 100; trackBarST.Minimum = 10; trackBarST.TickFrequency = 5;
            // A stored ST of 99 is shown as 100 on both the track bar and the spinner, and
            // ApplyGUIChangesToRadarObject maps 100 back to 99. The track bar range set just above
            // is 10 to 100 in ticks of 5.
            numericUpDownST.Value = trackBarST.Value = (_radarInterface["ST"] != 99) ? _radarInterface["ST"] : 100;

            // slow or fast mode
            radioButtonSF.Checked = _radarInterface.selectFast;
            radioButtonSS.Checked = !_radarInterface.selectFast;

            // detect direction
            groupBoxDetDir.Enabled = _radarInterface.isDetDirectionSupported;
            radioButtonDirOutgoing.Checked = _radarInterface.detDirOutgoing;
            radioButtonDirIncoming.Checked = !_radarInterface.detDirOutgoing;

            // tuning fork
            groupBoxTuningFork.Enabled = _radarInterface.isTuningForkModeSupported;
            // The checkbox is loaded only when the feature is supported. Otherwise it keeps its
            // previous state, and because its group is disabled, apply skips it.
            if (_radarInterface.isTuningForkModeSupported)
                checkBoxTuningForkEn.Checked = _radarInterface.tuningForkModeEn;

            // output precision
            groupBoxOutputPrecision.Enabled = _radarInterface.isExtendedUnitsSupported;
            numericUpDownPrecision.Value = _radarInterface.numOutputDecimalPts;

            // output rate
            groupBoxOutputRate.Enabled = _radarInterface.isFastOutputSupported;
            radioButtonUpdateFast.Checked = _radarInterface.updateRateFast;
            radioButtonUpdateNorm.Checked = !_radarInterface.updateRateFast;
            // The label shows the model's rate; an updateRatePerSec of 10 gives "10x/sec".
            labelUpdateRate.Text = _radarInterface.updateRatePerSec + "x/sec";

            // speed mode
            if (_radarInterface.isTrueAvgSpedModeSupported)
            {
                groupBoxSpeedMode.Enabled = true;
                // Without true-average support, the spinner is parked at its minimum and its group
                // is disabled. A child of a disabled group reports Enabled false, so apply leaves
                // TA unchanged.
                numericUpDownTA.Value = _radarInterface["TA"];
            }
            else
            {
                groupBoxSpeedMode.Enabled = false;
                numericUpDownTA.Value = numericUpDownTA.Minimum;
            }
            radioButtonOpAvg.Checked = _radarInterface.trueAvgSpeedEn;
            radioButtonOpSpeed.Checked = !_radarInterface.trueAvgSpeedEn;

            // stats features
            if (_radarInterface.isStatsEnabled)
            {
                groupBoxBN.Enabled = numericUpDownBN.Enabled = true;
                // The spinner's maximum (30 from the designer) is raised to fit a larger stored
                // BN, because setting a NumericUpDown Value above Maximum throws.
                if (numericUpDownBN.Maximum < _radarInterface["BN"])
                    numericUpDownBN.Maximum = _radarInterface["BN"];
                numericUpDownBN.Value = _radarInterface["BN"];
                // these features are DSP dependent
                checkBoxRainFilter.Enabled = _radarInterface.isRainFltSupported;
                checkBoxRainFilter.Checked = _radarInterface.rainFilterEn;
                checkBoxEnableHiResStats.Enabled = _radarInterface.isHiResStatsSupported;
                checkBoxEnableHiResStats.Checked = _radarInterface.hiResStatsEn;
            }
            else
            {
                // With stats off, the rain-filter and high-resolution boxes are not loaded. Their
                // disabled parent group makes them report Enabled false, so apply skips them too.
                groupBoxBN.Enabled = numericUpDownBN.Enabled = false;
            }

            // serial output

            // PRI port
            comboBoxPRIBaud.Items.Clear();
            // The baud list is rebuilt on every call. SelectedItem is matched against the list
            // entries by value, so the stored rate is shown only when it is one of
            // supportedBaudRates.
            int[] BaudRates = _radarInterface.supportedBaudRates;
            for (int i = 0; i < BaudRates.Length; i++)
            {
                var br = (int)BaudRates[i];
                comboBoxPRIBaud.Items.Add(br);
            }
            comboBoxPRIBaud.SelectedItem = _radarInterface.baudratePRI;

            comboBoxPRIbits.Items.Clear();
            // The same parity/stop-bit strings feed both ports. The PRI combo's index is later
            // cast to consoleFmtBitsPartiyEnum, so this list's order must match that enum.
            var parityandstopbits = _radarInterface.supportedBitsParity;
            comboBoxPRIbits.Items.AddRange(parityandstopbits);
            comboBoxPRIbits.SelectedItem = _radarInterface.bitsParityPRI;

            //aux
            comboBoxAUXBaud.Enabled = _radarInterface.hasAuxRs232;
            // The AUX lists are rebuilt and selected only when the radar has the second port.
            // Otherwise both AUX combos are disabled and left as they were.
            if (_radarInterface.hasAuxRs232)
            {
                comboBoxAUXBaud.Items.Clear();
                BaudRates = _radarInterface.supportedBaudRates;
                for (int i = 0; i < BaudRates.Length; i++)
                {
                    var br = (int)BaudRates[i];
                    comboBoxAUXBaud.Items.Add(br);
                }
                comboBoxAUXBaud.SelectedItem = _radarInterface.baudrateAUX;

                comboBoxAUXbits.Items.Clear();
                comboBoxAUXbits.Items.AddRange(parityandstopbits);
                comboBoxAUXbits.SelectedItem = _radarInterface.bitsParityAUX;

                comboBoxAUXbits.Enabled = true;
            }
            else
            {
                comboBoxAUXbits.Enabled = false;
            }

            // console enables
            checkBoxEnPRIOut.Enabled = _radarInterface.isPRIConsoleUserControlled;
            checkBoxEnPRIOut.Checked = _radarInterface.priConsoleEn;
            checkBoxEnAUXOut.Enabled = _radarInterface.hasAuxRs232;
            // Without an AUX port, the console checkbox is forced off instead of showing a stored
            // value.
            if (_radarInterface.hasAuxRs232)
            {
                checkBoxEnAUXOut.Checked = _radarInterface.auxConsoleEn;
            }
            else
            {
                checkBoxEnAUXOut.Checked = false;
            }

            // With userchange false, the stored format is only mirrored, without the 7-data-bit
            // warning and lock-out.
            SetupASCIIOutputSelections(_radarInterface, false);

            // heartbeat ascii format rules
            checkBoxFmtRptZeros.Enabled = _radarInterface.isHeartbeatZerosSupported;
            checkBoxFmtRptZeros.Checked = _radarInterface.heartbeatZeros;
            checkBoxFmtQmark.Enabled = _radarInterface.isHeartbeatLeadingQSupported;
            // The checkbox shows the inverse of the suppress flag: checked means the leading
            // question mark is kept.
            checkBoxFmtQmark.Checked = !_radarInterface.heatbeatSuppressLeadingQ;
            // When repeated zeros are off, the question-mark option is forced off and disabled,
            // which is the same rule checkBoxFmtRptZeros_CheckedChanged applies to user edits.
            if (_radarInterface.heartbeatZeros == false)
            {
                // can't show the question mark if zeros are suppressed.
                checkBoxFmtQmark.Checked = checkBoxFmtQmark.Enabled = false;
            }

            // countup/rs232 blink
            if (_radarInterface.isCountUpDisableSupported == false)
            {
                checkBoxDisableCountup.Checked = checkBoxDisableCountup.Enabled = false;
            }

            checkBoxDisableCountup.Checked = _radarInterface.countupDisable;

            if (_radarInterface.isRS232BlinkDisableSupported == false)
            {
                checkBoxDisplayRSBlinkEn.Enabled = false;
                checkBoxDisplayRSBlinkEn.Checked = true;
            }

            checkBoxDisplayRSBlinkEn.Checked = !_radarInterface.rs232BlinkDisable;

            // trigger output config options
            groupBoxTriggerOpConfig.Enabled = _radarInterface.isTriggerOutputsConfigurable;
            checkBoxSplitTrig.Enabled = _radarInterface.isSplitTrigSupported;
            checkBoxSplitTrig.Checked = _radarInterface.isSplitTrigEn;
            // The PNL10 split-strobe choice and the LED test group are shown only on PNL10 radars.
            // The thank-you radio is checked when split strobe is on, and the 3-digit radio when
            // it is off.
            if (_radarInterface.isPNL10Enabled)
            {
                groupBoxPNL10ExpConOption.Enabled = _radarInterface.isPNL10SplitStrbSupported;
                groupBoxPNL10ExpConOption.Visible = true;
                radioButtonPNL10ExpThankYou.Checked = _radarInterface.isPNL10SplitStrbEn;
                radioButtonPNL10Exp3digit.Checked = !_radarInterface.isPNL10SplitStrbEn;
                groupBoxTestLEDs.Enabled = true;
                groupBoxTestLEDs.Visible = true;
            }
            else
            {
                groupBoxPNL10ExpConOption.Enabled = false;
                groupBoxPNL10ExpConOption.Visible = false;
                groupBoxTestLEDs.Visible = false;
                groupBoxTestLEDs.Enabled = false;
            }
            checkBoxTrig1Low.Checked = _radarInterface.trigOp1ActiveLow;
            // HT and the remaining trigger settings are loaded only when the outputs are
            // configurable. trigOp1ActiveLow above is loaded in every case.
            if (_radarInterface.isTriggerOutputsConfigurable)
            {
                // high speed limit for PNL10
                numericUpDownHT.Value = _radarInterface["HT"];
                checkBoxTrig2Low.Checked = _radarInterface.trigOp2ActiveLow;
                checkBoxTrig1EnPWM.Checked = _radarInterface.trigOp1EnPWM;
                checkBoxTrig2EnPWM.Checked = _radarInterface.trigOp2EnPWM;
                checkBoxTrig1Blink.Checked = _radarInterface.trigOp1BlinkEn;
                checkBoxTrig2Blink.Checked = _radarInterface.trigOp2BlinkEn;
            }

            checkBoxPwrDnEn.Enabled = _radarInterface.islowVPwrDnSupported;
            checkBoxPwrDnEn.Checked = _radarInterface.lowVPwrDnEn;

            checkBoxDisableMWTX.Enabled = _radarInterface.isDisableMicrowaveSupported;
            checkBoxDisableMWTX.Checked = _radarInterface.disableMicrowaveTx;

            groupBoxLightSensor.Enabled = _radarInterface.isLightSensorSupported;
            // The sensor-type radios are loaded only when a light sensor exists. radioButtonIC can
            // be disabled while the pair still reflects the stored type.
            if (_radarInterface.isLightSensorSupported)
            {
                radioButtonIC.Enabled = _radarInterface.isLightSensorTypeSupported;
                radioButtonLDR.Checked = _radarInterface.lightSensorIsLDR;
                radioButtonIC.Checked = !_radarInterface.lightSensorIsLDR;
            }

            // RS232 power
            groupBoxRS232PwrConfig.Enabled = _radarInterface.isRS232PwrConfigurable;
            // The two RS232 power radios are set from two separate model flags.
            radioButtonRS232On.Checked = _radarInterface.rs232AlwaysOn;
            radioButtonRS232CableDet.Checked = _radarInterface.rs232CableDet;


            // SS300 specific items
            if (_radarInterface.radarType == radarTypeEnum.SS300 || _radarInterface.radarType == radarTypeEnum.SS300U)
            {
                // The cast result is used without a null check, so SS300 and SS300U radar types
                // must be backed by radar_ss300 objects.
                var ss300config = _radarInterface as radar_ss300;

                // A PNL10, an enabled rotary switch, or an earlier user tick of
                // checkBoxShowRotaryIF keeps the slider hidden and the extra tab present. This is
                // also why the tick survives a units change or a file load.
                if (ss300config.isPNL10Enabled || ss300config.isRotaryEnabled || checkBoxShowRotaryIF.Checked)
                {
                    HideDetectionSliderGroupBox(_radarInterface, ss300config.isRotaryEnabled);
                    // While _initDone is true (after a file load or a units change), this
                    // assignment fires checkBoxShowRotaryIF_CheckedChanged whenever the checked
                    // state actually changes.
                    checkBoxShowRotaryIF.Checked = true;

                    // With a PNL10, the rotary group is locked so the user cannot switch back to
                    // the plain detection slider.
                    if (ss300config.isPNL10Enabled)
                        groupBoxRotarySW.Enabled = false;
                    else
                        groupBoxRotarySW.Enabled = true;
                }
                else
                {
                    // The stored blink and split flags decide whether the SP knob is shown on the
                    // restored slider.
                    RestoreDetectionSliderGroupBox(_radarInterface, _radarInterface.trigOp1BlinkEn, _radarInterface.trigOp2BlinkEn, _radarInterface.isSplitTrigEn);
                    checkBoxShowRotaryIF.Checked = false;
                    groupBoxRotarySW.Enabled = true;
                }

            }
            else
            {
                // Other radar types never get the extra tab and cannot enable the rotary option.
                // With all trigger flags false, the knob is shown only when
                // StatsAnalyzerConfig.ShowSPonSetup is set.
                RestoreDetectionSliderGroupBox(_radarInterface, false, false, false);
                groupBoxRotarySW.Enabled = false;
            }

        }

        /// <summary>
        /// this group box is used to give a way to set portable range bar width for things that are side effects of the radar's configuration.
        /// Specifically speed limit in outgoing only mode or the ss300. But I write the code so if we need in the future we can reuse it. Caveat: you
        /// must re-initialize this UI when you remove this group box to restore its state.
        /// </summary>
        /// <param name="radarconfig">contains details of what the radar type is to figure out what to display</param>
        ///
        private void RestoreDetectionSliderGroupBox(radar_interface radarconfig, bool trigop1en, bool trigop2en, bool isSplitTrig)
        {
            // Reverses HideDetectionSliderGroupBox. Every child of the speed-limit group is made
            // visible again, and the label that Hide added is located by its name
            // "overridemessage" and removed.
            Label overmsg = null;
            foreach (Control ctrl in this.groupBoxRadarConfigSpeedLimits.Controls)
            {
                ctrl.Visible = true; // reshow all the controls that were in the group box
                if (ctrl.Name.CompareTo("overridemessage") == 0)
                    overmsg = (Label)ctrl;
            }
            if (overmsg != null)
                this.groupBoxRadarConfigSpeedLimits.Controls.Remove(overmsg);

            // we want to make sure if the SP displaying is turned on, that accelerator activity cannot leak it.
            // ShowSPonSetup is used to to show SP all the time.
            if (StatsAnalyzerConfig.ShowSPonSetup == true)
            {
                // The global show-SP setting takes precedence over the trigger-based choice.
                rangeBarRadarLimits.ShowThresholdKnob = true;
            }
            else if (radarconfig.isTriggerOutputsConfigurable)
            {
                // if the trigger output is blinking, we want the ability to show SP on both normal and accelerated detect.
                if ((trigop1en) ||
                    (trigop2en) ||
                    isSplitTrig)
                {
                    // Any blinking output or split trigger makes SP meaningful on the slider, so
                    // the knob is shown; with none of them it is hidden.
                    rangeBarRadarLimits.ShowThresholdKnob = true;
                }
                else
                {
                    rangeBarRadarLimits.ShowThresholdKnob = false;
                }
            }
            else
            {
                // if the radar does not do cool stuff like some SS300 configurations, then don't allow SP display.
                rangeBarRadarLimits.ShowThresholdKnob = false;
            }
            //also remove the PNL10 tabs

            if (this.tabControlRadarSetup.TabPages.Contains(this.tabPagePNL10DispSetup))
                this.tabControlRadarSetup.TabPages.Remove(this.tabPagePNL10DispSetup);
        }

        /// <summary>
        /// this group box is used to give a way to set portable range bar width for things that are side effects of the radar's configuration.
        /// Specifically speed limit in outgoing only mode or the ss300. But I write the code so if we need in the future we can reuse it. Caveat: you
        /// must re-initialize this UI when you remove this group box to restore its state.
        /// </summary>
        /// <param name="radarconfig">contains details of what the radar type is to figure out what to display</param>
        ///
        private void HideDetectionSliderGroupBox(radar_interface radarconfig, bool isRoarySwEnabled)
        {
            // Hides every child of the speed-limit group and puts a centred label there that
            // points to the extra tab. The tab is then inserted first and titled according to
            // whether a PNL10 or only the rotary switch drives the limits.
            foreach (var ctrl in this.groupBoxRadarConfigSpeedLimits.Controls)
            {
                ((Control)ctrl).Visible = false; // hides all the controls that were in the group box - replace them with something custom
            }
            Label lbl = new Label();
            Font font = new System.Drawing.Font("Arial", 10.0f);

            // The Graphics object is used only to measure the message text so the label can be
            // centred.
            Graphics g = this.CreateGraphics();
            String textstring = String.Empty;
            var ss300config = radarconfig as radar_ss300;
            // PNL10 takes precedence over the rotary flag. When neither applies, textstring stays
            // empty and the label is blank.
            if ((ss300config != null) && (ss300config.isPNL10Enabled == true))
            {
                textstring = "Please set the speed limits\nin the 'PNL10 Display Setup' tab";

                // wouldn't make sense to display "Light Sensor enabled" if it does not change display brightness
                groupBoxLightSensor.Enabled = false;
                tabPagePNL10DispSetup.Text = "PNL10 Display Setup";
            }
            else if (isRoarySwEnabled == true)
            {
                textstring = "Please set the speed limits\nin the 'Detection Limits Setup' tab";
                tabPagePNL10DispSetup.Text = "Detection Limits Setup";
            }

            SizeF size = g.MeasureString(textstring, font);
            lbl.Text = textstring;
            lbl.AutoSize = true;
            lbl.Font = base.Font; // for some reason if I don't use this,the label gets bigger when it is re-shown. Inconsistent.
            // RestoreDetectionSliderGroupBox finds and removes the label by this name.
            lbl.Name = "overridemessage";
            lbl.Location = new System.Drawing.Point(30, 40);
            // Centres the measured text in the group box. For example, a 300x120 box with a 180x30
            // measurement gives Location (60, 45).
            lbl.Location = new Point(((this.groupBoxRadarConfigSpeedLimits.Width - (int)size.Width) / 2), ((this.groupBoxRadarConfigSpeedLimits.Height - (int)size.Height) / 2));
            this.groupBoxRadarConfigSpeedLimits.Controls.Add(lbl);

            // The tab is inserted only when absent, so repeated calls leave one copy at index 0,
            // and only a fresh insertion reloads the tab's values.
            if (this.tabControlRadarSetup.TabPages.Contains(this.tabPagePNL10DispSetup) == false)
            {
                this.tabControlRadarSetup.TabPages.Insert(0, this.tabPagePNL10DispSetup); // need to make it first, so this appears first far left
                this.tabPNL10Config_Enter(); // Since we are switching the tabselected to radar config, PNL10 tab selection will be skipped by enter_event
            }
        }

        /// <summary>
        /// Selects the extra tab and binds p10ss300. Unless a PNL10 radar lacks speed-high firmware
        /// support, it then shows the PNL10-only groups, records the current demo-mode state and
        /// loads the tab through initSS300ToolForm.
        /// </summary>
        private void tabPNL10Config_Enter()
        {
            tabControlRadarSetup.SelectedTab = tabPagePNL10DispSetup;

            p10ss300 = _radarInterface as radar_ss300;
            // Radars that are not radar_ss300 stop here, and p10ss300 stays null.
            if (p10ss300 == null) return;

            // On a PNL10 radar without supportsSpeedHigh, the whole tab is disabled and a message
            // is shown. The tab's values are not loaded in that case.
            if (!p10ss300.supportsSpeedHigh && p10ss300.isPNL10Enabled)
            {
                tabControlRadarSetup.Controls["tabPagePNL10DispSetup"].Enabled = false;
                MessageBox.Show("This configuration tool supports new functionality in the PNL10 display and cannot configure the connected radar/PNL10 display.\nThis requires a simple firmware update to the SS300 radar in the PNL10. Please contact Fenbedex Radar for this new firmware.\n");
                return;
            }

            groupBoxPNL10DispOptions.Visible = p10ss300.isPNL10Enabled;
            groupBoxPNL10OperatingMode.Visible = p10ss300.isPNL10Enabled;
            groupBoxPNL10Strobe.Visible = p10ss300.isPNL10Enabled;

            // The snapshot is taken before the form is loaded, because the operating-mode radio
            // handler writes demo mode straight into p10ss300.
            initDemoModeState = p10ss300.isModeDemo;
            initSS300ToolForm(p10ss300);
        }



        /// <summary>
        /// Loads the extra tab from ss300config while initP10CfgToolDone is false, so the change
        /// events fired by these assignments cannot write back. It then enables syncing and runs
        /// updateEffectiveSpeeds once, so that p10ss300 and the slider agree with the rotary, gang
        /// and adjust/check modes.
        /// </summary>
        private void initSS300ToolForm(radar_ss300 ss300config)
        {
            initP10CfgToolDone = false;

            // This fires numericUpDownP10SI_ValueChanged, but updateEffectiveSpeeds returns at
            // once while the guard is false.
            numericUpDownP10SI.Value = ss300config["SI"];

            if (ss300config.supportsBatteryOptimized)
            {
                groupBoxPNL10DispOptions.Enabled = true;
                // A change here fires radioButtonGoBright_CheckedChanged, which writes the same
                // value back into p10ss300 through setBatteryOptimized.
                radioButtonGoBattery.Checked = ss300config.isBatteryOptimized;
                radioButtonGoBright.Checked = !ss300config.isBatteryOptimized;
            }
            else
            {
                groupBoxPNL10DispOptions.Enabled = false;
            }

            if (ss300config.supportsStrobe)
            {
                groupBoxPNL10Strobe.Enabled = true;
                checkBoxStrobeHI.Checked = ss300config.isStrobeAboveHI;
                checkBoxStrobeSP.Checked = ss300config.isStrobeAboveSP;
            }
            else
            {
                groupBoxPNL10Strobe.Enabled = false;
            }

            if (ss300config.supportsSpeedHigh)
            {
                radioButtonBlinkStrobe.Enabled = true;
                radioButtonSteadyStrobe.Enabled = true;
                if (ss300config.isStrobeSteady)
                {
                    radioButtonBlinkStrobe.Checked = false;
                    radioButtonSteadyStrobe.Checked = true;
                }
                else
                {
                    radioButtonBlinkStrobe.Checked = true;
                    radioButtonSteadyStrobe.Checked = false;
                }
            }
            else
            {
                radioButtonBlinkStrobe.Enabled = false;
                radioButtonSteadyStrobe.Enabled = false;
            }

            if (ss300config.supportsDemoMode)
            {
                groupBoxPNL10OperatingMode.Enabled = true;
                radioButtonSS300ModeDemo.Checked = ss300config.isModeDemo;
                radioButtonSS300ModeNormal.Checked = !ss300config.isModeDemo;
            }
            else
            {
                groupBoxPNL10OperatingMode.Enabled = false;
                // Without demo support, the normal radio is forced. If that changes its state, its
                // handler clears demo mode on p10ss300.
                radioButtonSS300ModeNormal.Checked = true;
            }

            // The new method doesn't allow parallel pot setting "edits" to the individual speed boxes by the user. Instead what we do is map the zero settings
            // to a min/limit/max group box. On next rotary switch position specified by the user, we display the effective speed range. So, the user can
            // always intitiated a null operation by selecting SI=0. This will display the SI=0 speeds for all switch positions
            numericUpDownP10SI.Enabled = checkBoxP10RotaryEn.Checked = ss300config.isRotaryEnabled;
            // The rotary checkbox was set just above; its handler resets the switch position, and
            // its updateEffectiveSpeeds call is still blocked by the guard. The gang radios are
            // set next so that InitDisplayLimitsSlider can read them.
            radioButtonGangSpeeds.Checked = ss300config.isSpeedsGanged;
            radioButtonNoGangSpeed.Checked = !ss300config.isSpeedsGanged;


            // for this version of the control, we are treating low speed limit as the zero based edits. Initially, simply display the low or zero speed.
            // Keep in mind this form does no runtime validation of input.

            InitDisplayLimitsSlider(ss300config, checkBoxP10RotaryEn.Checked, radioButtonGangSpeeds.Checked);

            // The tab always starts in adjust mode, with the switch position locked at 0, so the
            // slider shows the position-0 limits. The slider itself was placed from stored values
            // just above.
            radioButtonP10AdjustLimits.Checked = true;
            radioButtonP10CheckLimits.Checked = false;
            numericUpDownP10SwPos.Enabled = radioButtonP10CheckLimits.Checked = false;

            initP10CfgToolDone = true;

            // First sync with the guard open. In adjust mode, it writes the slider's values into
            // p10ss300.
            updateEffectiveSpeeds(checkBoxP10RotaryEn.Checked, radioButtonGangSpeeds.Checked, radioButtonP10CheckLimits.Checked);
        }

        /// <summary>
        /// Syncs zzzzRangeBarP10 and p10ss300. In adjust mode (checkspeeds false), it stores the
        /// slider's position-0 limits into LO, SP, SI and the upper cutoff. In check mode, it
        /// leaves them unchanged and moves the slider to the limits in effect at the position in
        /// numericUpDownP10SwPos. Ganged mode stores SP and the cutoff as offsets from LO, and
        /// unganged mode stores them as absolute speeds.
        /// </summary>
        private void updateEffectiveSpeeds(bool swenabled, bool gangedspeeds, bool checkspeeds)
        {
            if (!initP10CfgToolDone) return;

            p10ss300["SI"] = (short)numericUpDownP10SI.Value; // this may get changed by a subsequent call to this next function

            if (swenabled == true)
            {
                // With rotary on, the rotary flag is set before branching on the gang mode.
                p10ss300.setRotaryEnabled = true;
                if (gangedspeeds == true)
                {
                    zzzzRangeBarP10.LeadLinePosition = ZzzzRangeBar.LeadLinePositionEnum.ALL;

                    var SI = (short)numericUpDownP10SI.Value;
                    var lowspd = (short)zzzzRangeBarP10.RangeMinimum;
                    var spd = (short)zzzzRangeBarP10.ThresholdValue;
                    var maxspd = (short)zzzzRangeBarP10.RangeMaximum;
                    // Example: a slider at 40/55/80 gives low 15 and high 25. Storing then yields
                    // LO 40, SP 15 and cutoff 40, that is, SP and cutoff as offsets from LO.
                    var low = (short)(spd - lowspd);
                    var high = (short)(maxspd - spd);

                    if (checkspeeds == false)
                    {
                        p10ss300.setSpeedsGanged = true;

                        p10ss300["LO"] = (short)(spd - low);
                        p10ss300["SP"] = (short)(spd - p10ss300["LO"]);
                        p10ss300["SI"] = SI;
                        p10ss300.upperCutoffSpeed_SH_or_HI = (short)(high + low);
                    }
                    // recall, for gang mode ss.speed_limit = limiti_edit_kobblue.low_speed. p10ss300["LO"] is a zero reference in asensitive speed sense.
                    var x0offset = (short)(p10ss300["LO"] + SI * numericUpDownP10SwPos.Value); // this is our knob position
                    // The knob position is LO + SI × switch position. Continuing the example with
                    // SI 5 at position 2 gives x0offset 50, an effective limit of 65 and an
                    // effective maximum of 90.
                    var lowspdeff = (short)(x0offset + p10ss300["SP"]);
                    // A negative effective value is raised to 0.
                    if (lowspdeff < 0)
                        lowspdeff = 0;
                    // to be consistent let's do same for the upper limit.
                    var maxspdeff = (short)(x0offset + p10ss300.upperCutoffSpeed_SH_or_HI);
                    // The effective maximum is capped at 156 + 3 = 159.
                    if (maxspdeff > 156 + 3)
                        maxspdeff = 156 + 3;
                    if (x0offset < 0)
                        x0offset = 0;
                    // In adjust mode the position is 0, so these assignments put back the slider's
                    // own values (apart from any clamping). In check mode they show the limits at
                    // the chosen position.
                    zzzzRangeBarP10.RangeMinimum = x0offset;
                    zzzzRangeBarP10.ThresholdValue = lowspdeff;
                    zzzzRangeBarP10.RangeMaximum = maxspdeff;
                }
                else
                {
                    // Unganged: only the minimum moves with the switch position, while SP and the
                    // maximum are absolute and stay where they are.
                    zzzzRangeBarP10.LeadLinePosition = ZzzzRangeBar.LeadLinePositionEnum.LOW;

                    var SI = (short)numericUpDownP10SI.Value;
                    var lowspd = (short)zzzzRangeBarP10.RangeMinimum;
                    var spd = (short)zzzzRangeBarP10.ThresholdValue;
                    var maxspd = (short)zzzzRangeBarP10.RangeMaximum;

                    // set ss300 speeds unless the user just wants to check them.
                    if (checkspeeds == false)
                    {
                        p10ss300.setSpeedsGanged = false;
                        p10ss300["LO"] = lowspd;
                        p10ss300["SI"] = SI;
                        p10ss300["SP"] = spd;
                        p10ss300.upperCutoffSpeed_SH_or_HI = maxspd;
                    }
                    else
                    {
                        // Check mode starts from the stored LO rather than the slider minimum,
                        // which an earlier position change may already have moved, so offsets do
                        // not pile up.
                        lowspd = p10ss300["LO"];
                    }
                    // For example, LO 30 with SI 5 at position 3 moves the slider minimum to 45.
                    var x0offset = (short)(lowspd + SI * numericUpDownP10SwPos.Value);
                    zzzzRangeBarP10.RangeMinimum = x0offset;

                }
            }
            else
            {
                // Rotary off: the rotary and gang flags are cleared, and the slider's three values
                // are stored as absolute LO, SP and cutoff.
                zzzzRangeBarP10.LeadLinePosition = ZzzzRangeBar.LeadLinePositionEnum.NONE;
                p10ss300.setRotaryEnabled = false;
                p10ss300.setSpeedsGanged = false;

                var lowspd = (short)zzzzRangeBarP10.RangeMinimum;
                var spd = (short)zzzzRangeBarP10.ThresholdValue;
                var maxspd = (short)zzzzRangeBarP10.RangeMaximum;

                p10ss300["LO"] = lowspd;
                p10ss300["SP"] = spd;
                p10ss300.upperCutoffSpeed_SH_or_HI = maxspd;
            }
        }

        /// <summary>
        /// Sets the P10 slider's scale and places its three values from ss300config for the current
        /// rotary and gang modes. It reverses updateEffectiveSpeeds' storage by adding LO back onto
        /// the ganged offsets.
        /// </summary>
        private void InitDisplayLimitsSlider(radar_ss300 ss300config, bool swenabled, bool gangedspeeds)
        {
            // For the SS300 with PNL10, we assume (*at least now*, 2/20/2020), that the maximum detect/acquire speed will be the same as the High Speed display limit (156 mph)
            // The max display speed corresponds to the SP value (with SI value at short RS232 pos 7). Nominally this SP max should be the same as the radar max speed acquisition too.
            // It *may* become different in the future, but it should not exceed the radar higher max speed reading value. So, it should be ok to curtail this range bar to show all
            // options in the future.
            // NOTE!: If for any reason in the future these values become different, we will need to curtail the max speed in this slider AND curtail the max SP, since SP does not
            //  depend on SI. That is, if SI were set min (0), then SP cannot exceed the max detect speed "_radarInterface.maxspd". :)
            // We get Max speed allowed for that units from HI, SH and the config tool's defaults. This never changes from the current instance of the GUI and is set in radar_interface.
            // but, note that the higher limit can change from what is specified in the detection region slider, if someone connects another radar (with a different speed limit)
            int maxspd = Math.Max(ss300config["SP"], ss300config["HI"]);
            maxspd = Math.Max(maxspd, ss300config["SH"]);
            // The scale top is the largest of SP, HI, SH and maxspd. For example, SP 60, HI 120,
            // SH 99 and maxspd 100 give 120.
            maxspd = Math.Max(maxspd, ss300config.maxspd);
            zzzzRangeBarP10.SetRangeLimit(ss300config.minspd, maxspd);

            if (swenabled == true)
            {
                // p10ss300 and ss300config are the same object when this is called from
                // initSS300ToolForm.
                p10ss300.setRotaryEnabled = true;

                // swenabled = true
                if (gangedspeeds == true)
                {
                    zzzzRangeBarP10.LeadLinePosition = ZzzzRangeBar.LeadLinePositionEnum.ALL;
                    // user init
                    var spd = (short)(ss300config["LO"] + ss300config["SP"]);
                    zzzzRangeBarP10.ThresholdValue = spd;
                    zzzzRangeBarP10.RangeMinimum = ss300config["LO"];
                    var maxspd2 = (short)(ss300config["LO"] + ss300config.upperCutoffSpeed_SH_or_HI);
                    zzzzRangeBarP10.RangeMaximum = maxspd2;
                }
                else
                {
                    // swenabled = 1, user says gangedspeeds = 0
                    zzzzRangeBarP10.LeadLinePosition = ZzzzRangeBar.LeadLinePositionEnum.LOW;
                    // Unganged values are absolute and are copied as they are.
                    var spd = ss300config["SP"];
                    zzzzRangeBarP10.ThresholdValue = spd;
                    zzzzRangeBarP10.RangeMinimum = ss300config["LO"];
                    var maxspd2 = (short)ss300config.upperCutoffSpeed_SH_or_HI;
                    zzzzRangeBarP10.RangeMaximum = maxspd2;
                }
            }
            else
            {
                // swenabled = 0
                zzzzRangeBarP10.LeadLinePosition = ZzzzRangeBar.LeadLinePositionEnum.NONE;
                // The chained assignments also copy the values into p10ss300, which is the same
                // object here.
                zzzzRangeBarP10.RangeMinimum = p10ss300["LO"] = ss300config["LO"];
                zzzzRangeBarP10.ThresholdValue = p10ss300["SP"] = ss300config["SP"];
                zzzzRangeBarP10.RangeMaximum = p10ss300.upperCutoffSpeed_SH_or_HI = ss300config.upperCutoffSpeed_SH_or_HI;
            }
        }

        /// <summary>
        /// Mirrors the stored output format into the format radios. When userchange is true (the
        /// user changed the PRI data format), a 7-data-bit selection forces CRLF ASCII and disables
        /// every other format radio. An 8-bit selection re-enables them according to the feature
        /// flags.
        /// </summary>
        private void SetupASCIIOutputSelections(radar_interface radarconfig, bool userchange)
        {
            radioButtonFmtBinary.Enabled = radarconfig.consoleModeBinarySupported;
            radioButtonFmtBinary.Checked = radarconfig.consoleModeBinary;

            radioButtonFmtCR.Checked = radarconfig.asciiModeWithCR;
            radioButtonFmtCRLF.Checked = radarconfig.asciiModeWithCRLF;

            radioButtonFmtLeadingPlusCR.Enabled = radarconfig.consoleModeLeadingPlusWithCRSupported;
            radioButtonFmtLeadingPlusCR.Checked = radarconfig.consoleModeLeadingPlusCR;
            radioButtonFmtLeadingPlusCRLF.Enabled = radarconfig.consoleModeLeadingPlusWithCRLFSupported;
            radioButtonFmtLeadingPlusCRLF.Checked = radarconfig.consoleModeLeadingPlusCRLF;

            radioButtonFmtLeadingS_CRLF.Enabled = radarconfig.consoleModeLeading_S_WithCRLFSupported;
            radioButtonFmtLeadingS_CRLF.Checked = radarconfig.consoleModeLeading_S_WithCRLF;

            if (userchange)
            {
                // The combo index is cast directly to consoleFmtBitsPartiyEnum, so the list order
                // fixes the meaning.
                if (radarconfig.isUART7Bits((consoleFmtBitsPartiyEnum)comboBoxPRIbits.SelectedIndex))
                {
                    MessageBox.Show("The radar only supports ASCII output with CRLF line ending when serial port is set to 7 data bits format.\nPlease select the format with 8 bits if you wish to change the speed output format type", "7 Data Bits Limited Support", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    radioButtonFmtBinary.Enabled = false;
                    radioButtonFmtCR.Enabled = false;
                    radioButtonFmtLeadingPlusCR.Enabled = false;
                    radioButtonFmtLeadingPlusCRLF.Enabled = false;
                    radioButtonFmtLeadingS_CRLF.Enabled = false;
                    // The format radios share groupBox22, so checking CRLF unchecks the others,
                    // and ApplyGUIChangesToRadarObject then calls SetAsciiModewithCRLF.
                    radioButtonFmtCRLF.Checked = true;
                }
                else
                {
                    radioButtonFmtBinary.Enabled = radarconfig.consoleModeBinarySupported;
                    // CR has no feature flag and is re-enabled unconditionally.
                    radioButtonFmtCR.Enabled = true;
                    radioButtonFmtLeadingPlusCR.Enabled = radarconfig.consoleModeLeadingPlusWithCRSupported;
                    radioButtonFmtLeadingPlusCRLF.Enabled = radarconfig.consoleModeLeadingPlusWithCRLFSupported;
                    radioButtonFmtLeadingS_CRLF.Enabled = radarconfig.consoleModeLeading_S_WithCRLFSupported;
                }
            }
        }


        /// <summary>
        /// Applies the GUI to the model and writes it to the radar.
        /// </summary>
        private void saveChangesButton_Click(object sender, EventArgs e)
        {
            SaveGUIConfigToRadar();
        }

        /// <summary>
        /// Applies the controls to the model, with PNL10 edits going through p10ss300, then reads
        /// every config variable and hands the values to SmartWriteRadarVars with a callback that
        /// may offer a reboot. A restart is requested when any variable reports isRestartRequired
        /// or when demo mode differs from initDemoModeState.
        /// </summary>
        void SaveGUIConfigToRadar()
        {
            var restartRequired = false;
            try
            {

                // A false result stops the save before anything is sent to the radar.
                if (!ApplyGUIChangesToRadarObject()) return;

                // The PNL10 step runs only while that tab is present, and its result seeds
                // restartRequired. Cancelling the demo-mode warning stops the write, but the
                // applied changes stay in the model.
                if(tabControlRadarSetup.Contains(tabPagePNL10DispSetup))
                {
                    restartRequired = buttonSaveSS300Changes();
                    if (p10ss300.isModeDemo == true && MessageBox.Show("You have DEMO MODE on. In this mode, the radar will put up a preselected list of speeds on the display. It will NOT measure actual vehicle speeds", "Demo Mode is ON", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.Cancel)
                        return;
                }

                // Values are read through the indexer in getConfigVarNames order, so vars[i] and
                // vals[i] stay paired.
                var vars = _radarInterface.getConfigVarNames();
                short[] vals;
                vals = new short[vars.Length];
                for (int i=0; i < vars.Length; i++)
                {
                    vals[i] = _radarInterface[vars[i]];
                    // isRestartRequired is read after each indexer access and combined with OR, so
                    // a single true reading is enough to ask for a reboot.
                    restartRequired |= _radarInterface.isRestartRequired;
                }


                try
                {
                    _radarInterface.progressupdate -= this.showupdate;
                    // Removing the handler before adding it leaves exactly one subscription
                    // however many times the user saves.
                    _radarInterface.errorevent -= this.radarInterface_errorevent;
                    _radarInterface.errorevent += this.radarInterface_errorevent;
                    // The completion callback receives the restart flag and this prompt text, and
                    // moves itself to the UI thread when needed.
                    _radarInterface.SmartWriteRadarVars(vars, vals, CompleteSmartWriteWithRadarResetQuestion, restartRequired, "You changed a configuration value that requires a reboot to take effect. Reboot Now?");
                }
                catch (Exception err)
                {
                    // The write error is reported through Invoke on the control's thread.
                    this.Invoke(new MethodInvoker(() =>
                    {
                        MessageBox.Show(String.Format("Exception caught in writing vars to radar: err={0}", err.Message));
                    }));
                }

                // After a write attempt, the current demo state becomes the new baseline, so the
                // next save does not request another restart for the same change.
                if(p10ss300 != null)
                    initDemoModeState = p10ss300.isModeDemo;

            }
            catch (Exception ex)
            {

                // Passing true captures file and line information for the trace shown to the user.
                // Any exception from the apply or PNL10 steps ends up here.
                System.Diagnostics.StackTrace st = new StackTrace(ex, true);

                MessageBox.Show("Error is saving data to radar. Please email this to Fenbedex Radar (support@vendor.example).\n" +
                                "Message=" + ex.Message + "\nTrace=" + st);

            }
        }

        /// <summary>
        /// Final PNL10 checks before saving. It returns false without changes when the radar has no
        /// PNL10, and true only when demo mode changed since the snapshot, which makes the caller
        /// request a restart.
        /// </summary>
        private bool buttonSaveSS300Changes()
        {
            if (p10ss300 == null || !p10ss300.isPNL10Enabled)
                return false;

            // When HI is at or below SH, HI is raised to 256 if SH is below 256, and otherwise to
            // SH + 1. So SH 99 gives 256, and SH 300 gives 301.
            if (p10ss300["HI"] <= p10ss300["SH"])
            {
                MessageBox.Show("Your radar max acquisition speed is set at or below your display cutoff speed. This will prevent the strobe from being enabled.\n" +
                                "I am increasing your radar max speed to the maximum possible. If you do not wish this to happen please contact Fenbedex radar.\n" +
                                "You will see this message once when you upgrade to the new version of the config tool that can configure strobe above high speed display cutoff.");
                p10ss300["HI"] = (short)((p10ss300["SH"] < 256) ? 256 : p10ss300["SH"] + 1);
            }

            if (initDemoModeState != p10ss300.isModeDemo)
            {
                return true; // we don't want to become out of sync with the radar, so we'll restart it.
            }

            return false;
        }

        /// <summary>
        /// Completion callback passed to SmartWriteRadarVars. When a reset is needed, it moves
        /// itself onto the UI thread, asks the user, and on Yes raises resetRadarAndReconnectEvent;
        /// when needsReset is false it does nothing.
        /// </summary>
        private void CompleteSmartWriteWithRadarResetQuestion(bool needsReset, string prompt)
        {
            if (needsReset)
            {
                if (this.InvokeRequired)
                {
                    // Invoke blocks the calling thread until the second call, which sees
                    // InvokeRequired false, has shown the prompt and returned.
                    this.Invoke((CallbackDelegate)CompleteSmartWriteWithRadarResetQuestion, new object[] { needsReset, prompt });
                }
                else
                {
                    if (MessageBox.Show(prompt, "Question?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        if (this.resetRadarAndReconnectEvent != null)
                            this.resetRadarAndReconnectEvent();
                    }
                }
            }
        }

        /// <summary>
        /// Shows error text reported by the model during a radar write.
        /// </summary>
        private void radarInterface_errorevent(string errormessage)
        {
            MessageBox.Show(errormessage);
        }

        /// <summary>
        /// Copies control states back into _radarInterface. Most settings are copied only when
        /// their control is Enabled; a control inside a disabled group also reports Enabled false,
        /// so unsupported features keep their stored values. Speed limits come from the detection
        /// slider, or from the PNL10 tab through updateEffectiveSpeeds while that tab is present.
        /// </summary>
        bool ApplyGUIChangesToRadarObject()
        {
            // display values first in case user collapsed the overloaded parameters (instead of the more abstract setting)

            if (!tabControlRadarSetup.TabPages.Contains(tabPagePNL10DispSetup))
            {
                _radarInterface["LO"] = (short)rangeBarRadarLimits.RangeMinimum;
                _radarInterface["HI"] = (short)rangeBarRadarLimits.RangeMaximum;
                _radarInterface["SP"] = (short)rangeBarRadarLimits.ThresholdValue;
            }
            else
            {
                // PNL10 limits go into p10ss300, which is this same model seen as radar_ss300.
                updateEffectiveSpeeds(checkBoxP10RotaryEn.Checked, radioButtonGangSpeeds.Checked, radioButtonP10CheckLimits.Checked);
            }

            //units
            _radarInterface.unitsstr = comboBoxUnits.SelectedItem.ToString();

            // slowflt
            if (checkBoxExtraFiltEn.Enabled)
                _radarInterface.slowFltEn = checkBoxExtraFiltEn.Checked;

            // speed time 
            if (numericUpDownST.Value == 100)
            {
                // A track-bar value of 100 is stored as 99, the reverse of the mapping in
                // InternalInitGui.
                _radarInterface["ST"] = 99;
            }
            else
            {
                _radarInterface["ST"] = (short)numericUpDownST.Value;
            }

            // slow or fast mode
            _radarInterface.selectFast = radioButtonSF.Checked;

            // detect direction
            _radarInterface.detDirOutgoing = radioButtonDirOutgoing.Checked;

            // tuning_fork
            if (checkBoxTuningForkEn.Enabled)
                _radarInterface.tuningForkModeEn = checkBoxTuningForkEn.Checked;

            // console outputs

            _radarInterface.priConsoleEn = checkBoxEnPRIOut.Checked;
            if (checkBoxEnAUXOut.Enabled)
                _radarInterface.auxConsoleEn = checkBoxEnAUXOut.Checked;

            // The PRI baud rate is always taken, as an int, from the selected item.
            _radarInterface.baudratePRI = (int)comboBoxPRIBaud.SelectedItem;
            if (comboBoxAUXBaud.Enabled)
                _radarInterface.baudrateAUX = (int)comboBoxAUXBaud.SelectedItem;

            // ascii output

            if (radioButtonFmtBinary.Enabled && radioButtonFmtBinary.Checked)
                _radarInterface.SetConsoleModeBinary((string)comboBoxPRIbits.SelectedItem);

            // The format radios share one group, so at most one of these setters runs. Each setter
            // also receives the PRI data-format string.
            if (radioButtonFmtCR.Checked)
                _radarInterface.SetAsciiModewithCR((string)comboBoxPRIbits.SelectedItem);

            if (radioButtonFmtCRLF.Checked)
                _radarInterface.SetAsciiModewithCRLF((string)comboBoxPRIbits.SelectedItem);

            if (radioButtonFmtLeadingPlusCR.Enabled && radioButtonFmtLeadingPlusCR.Checked)
                _radarInterface.SetConsoleModeLeadingPlusCR((string)comboBoxPRIbits.SelectedItem);

            if (radioButtonFmtLeadingPlusCRLF.Enabled && radioButtonFmtLeadingPlusCRLF.Checked)
                _radarInterface.SetConsoleModeLeadingPlusCRLF((string)comboBoxPRIbits.SelectedItem);

            if (radioButtonFmtLeadingS_CRLF.Enabled && radioButtonFmtLeadingS_CRLF.Checked)
                _radarInterface.SetConsoleModeLeading_S_WithCRLF((string)comboBoxPRIbits.SelectedItem);

            //heartbeat ascii options
            if (checkBoxFmtRptZeros.Enabled && checkBoxFmtRptZeros.Checked)
                _radarInterface.heartbeatZeros = true;
            else
                _radarInterface.heartbeatZeros = false;

            // Checked keeps the question mark (suppress false), unchecked while enabled suppresses
            // it, and disabled (zeros not repeated) leaves it unsuppressed.
            if (checkBoxFmtQmark.Enabled && checkBoxFmtQmark.Checked)
                _radarInterface.heatbeatSuppressLeadingQ = false;
            else if (checkBoxFmtQmark.Enabled && checkBoxFmtQmark.Checked == false)
                _radarInterface.heatbeatSuppressLeadingQ = true;
            else
                _radarInterface.heatbeatSuppressLeadingQ = false;

            if (checkBoxDisableCountup.Enabled)
                _radarInterface.countupDisable = checkBoxDisableCountup.Checked;

            if (checkBoxDisplayRSBlinkEn.Enabled)
                _radarInterface.rs232BlinkDisable = !checkBoxDisplayRSBlinkEn.Checked;

            // The rate changes only when the checked radio is enabled; otherwise the stored rate
            // stays, including any value radioButtonUpdateNorm_CheckedChanged already wrote.
            if (radioButtonUpdateNorm.Enabled && radioButtonUpdateNorm.Checked)
                _radarInterface.updateRateFast = false;
            else if (radioButtonUpdateFast.Enabled && radioButtonUpdateFast.Checked)
                _radarInterface.updateRateFast = true;


            if (radioButtonOpAvg.Checked)
                _radarInterface.trueAvgSpeedEn = true;
            else
                _radarInterface.trueAvgSpeedEn = false;


            // numericUpDownTA reports disabled whenever groupBoxSpeedMode is disabled, so TA is
            // kept for radars without true-average support.
            if (numericUpDownTA.Enabled)
            {
                _radarInterface["TA"] = (short)numericUpDownTA.Value;
            }

            // BN is written only when stats are enabled, because InternalInitGui disables the
            // spinner otherwise.
            if (numericUpDownBN.Enabled)
            {
                _radarInterface["BN"] = (short)numericUpDownBN.Value;
            }

            if (checkBoxRainFilter.Enabled)
                _radarInterface.rainFilterEn = checkBoxRainFilter.Checked;

            if (checkBoxEnableHiResStats.Enabled)
            {
                _radarInterface.hiResStatsEn = checkBoxEnableHiResStats.Checked;
            }

            if (numericUpDownPrecision.Enabled)
                _radarInterface.numOutputDecimalPts = (int)numericUpDownPrecision.Value;

            // trigger outputs
            if (groupBoxTriggerOpConfig.Enabled)
            {
                // The whole trigger block depends on the group being enabled, and split trigger
                // also needs its own checkbox enabled.
                _radarInterface["HT"] = (short)numericUpDownHT.Value;
                _radarInterface.trigOp1ActiveLow = checkBoxTrig1Low.Checked;
                _radarInterface.trigOp2ActiveLow = checkBoxTrig2Low.Checked;
                _radarInterface.trigOp1EnPWM = checkBoxTrig1EnPWM.Checked;
                _radarInterface.trigOp2EnPWM = checkBoxTrig2EnPWM.Checked;
                _radarInterface.trigOp1BlinkEn = checkBoxTrig1Blink.Checked;
                _radarInterface.trigOp2BlinkEn = checkBoxTrig2Blink.Checked;
                if (checkBoxSplitTrig.Enabled)
                    _radarInterface.isSplitTrigEn = checkBoxSplitTrig.Checked;
            }

            if (groupBoxPNL10ExpConOption.Enabled)
            {
                // The thank-you radio checked means split strobe is on.
                _radarInterface.isPNL10SplitStrbEn = radioButtonPNL10ExpThankYou.Checked;
            }

            // low power
            if (checkBoxPwrDnEn.Enabled)
                _radarInterface.lowVPwrDnEn = checkBoxPwrDnEn.Checked;

            // microwave tx
            if (checkBoxDisableMWTX.Enabled)
                _radarInterface.disableMicrowaveTx = checkBoxDisableMWTX.Checked;

            // light sensor
            if (groupBoxLightSensor.Enabled)
                _radarInterface.lightSensorIsLDR = radioButtonLDR.Checked;

            // RS232 power
            if (groupBoxRS232PwrConfig.Enabled)
                _radarInterface.rs232AlwaysOn = radioButtonRS232On.Checked;

            return (true);
        }

        /// <summary>
        /// Progress callback matching the model's progressupdate signature. It creates the window
        /// on first use, then on start shows it and resets it, on update moves the bar and shows
        /// "name=value", and on any other state hides it. Every UI access goes through Invoke, so
        /// it can be called from a worker thread.
        /// </summary>
        private void showupdate(int pct, String var, string val, progressenum state)
        {
            if (frm == null)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    frm = new Form();
                    frm.Name = "Progress";
                    frm.Text = "Variable Progress";
                    frm.MinimizeBox = false;
                    frm.MaximizeBox = false; frm.Size = new Size(300, 100);

                    // Attaching to the first open form as an MDI parent throws when that form is
                    // not an MDI container or when no form is open. The exception is swallowed,
                    // leaving a standalone window.
                    try { frm.MdiParent = Application.OpenForms[0]; } catch { }

                    progress = new ProgressBar();
                    Point p = new Point();

                    p.X = 20;
                    p.Y = 20;
                    progress.Location = p;
                    progress.Size = new Size(250, 25);
                    progress.Style = ProgressBarStyle.Continuous;
                    progress.Maximum = 100;
                    progress.Minimum = 0;
                    frm.Controls.Add(progress);

                    Label lb;
                    lb = new Label();
                    lb.Location = new Point(20, 5);
                    // Later calls look the label up by this name through frm.Controls["Label"].
                    lb.Name = "Label";
                    lb.Text = "";
                    frm.Controls.Add(lb);
                    progress.Name = "Variable Read Progress";
                }));
            }

            if (state == progressenum.start)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    frm.Show();
                    progress.Show();
                    // Each start resets the bar and clears the label.
                    progress.Value = 0;
                    frm.Controls["Label"].Text = "";
                }));
            }
            else if (state == progressenum.update)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    // pct must stay within the bar's 0 to 100 range, because ProgressBar rejects
                    // values outside Minimum..Maximum. The label then shows, for example, "ST=50".
                    progress.Value = pct;
                    frm.Controls["Label"].Text = var + "=" + val;
                }));
            }
            else // stop
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    // Stop only hides the window, keeping it for the next run.
                    progress.Hide();
                    frm.Hide();
                }));
            }
        }

        /// <summary>
        /// Suggests a default name built from the radar tag and the current time, then shows a save
        /// dialog. It returns the chosen path with ".rcfg" appended if missing, or null when the
        /// user cancels.
        /// </summary>
        private string GetCfgFilenameForWriteFromUser()
        {
            DateTime dt = DateTime.Now;
            // Day name, month name, day, year, 12-hour hour, minute and AM/PM designator, joined
            // by hyphens. Names and designator follow the current culture.
            string dts = string.Format("{0:ddd-MMM-dd-yyyy-hh-mm-tt}", dt);

            string filename = "RadarConfiguration-" + _comm.radarTag + "-" + dts + ".rcfg";
            SaveFileDialog dlg = new SaveFileDialog
            {
                FileName = filename
            };
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                filename = dlg.FileName;
                dlg.Dispose();
                // The extension check is case-sensitive, so a name ending in ".RCFG" gets ".rcfg"
                // appended.
                if (!filename.EndsWith(".rcfg"))
                {
                    filename = filename + ".rcfg";
                }
            }
            else
            {
                dlg.Dispose();
                return null;
            }
            return filename;
        }

        /// <summary>
        /// Writes two header lines (save time and serial port number) followed by the comm object's
        /// token lines, then the variable/value pairs, through RadarConfigFileIf.SaveVarsToFile,
        /// and returns that call's result.
        /// </summary>
        private bool DoSaveGivenRadarCfgToFile(string[] vars, short[] vals, string filename)
        {
            DateTime dt = DateTime.Now;
            string dts = string.Format("{0:ddd-MMM-dd-yyyy-hh-mm-tt}", dt);

            // This returns false for an empty name or when writing the file fails.
            if (string.IsNullOrEmpty(filename))
                return false;

            RadarConfigFileIf rcfi = new RadarConfigFileIf();
            List<string> strs = new List<string>();
            strs.Add("Config saved at:" + string.Format("{0:ddd-MMM-dd-yyyy-hh-mm-tt}", DateTime.Now));
            strs.Add("Connected on radar serial port #:" + _comm.radarPortNum);
            // The token lines are copied as-is after the two fixed header lines.
            strs.AddRange(_comm.tokenValArray);

            return rcfi.SaveVarsToFile(filename, strs.ToArray(), vars, vals);
        }

        /// <summary>
        /// Opens the menu just below the button's bottom-left corner.
        /// </summary>
        private void buttonGeneralSetupMore_Click(object sender, EventArgs e)
        {
            this._generalSetupMoreCM.Show(this.buttonGeneralSetupMore, new Point(0, this.buttonGeneralSetupMore.Height));
        }

        private void loadcfg_Click(object sender, EventArgs e)
        {
            this.LoadCfgGUIFromFile();
        }

        private void savecfg_Click(object sender, EventArgs e)
        {
            this.SaveGUIConfigToFile(true);
        }

        /// <summary>
        /// Saves the current GUI state to a temp .txt file and opens it with the shell's associated
        /// program. A failed write or open is reported in a message box.
        /// </summary>
        private void viewcfg_Click(object sender, EventArgs e)
        {
            try
            {
                string tmpfile = SaveGUIConfigToFile(false);
                if (string.IsNullOrEmpty(tmpfile))
                {
                    MessageBox.Show("Unable to save config to tmp file.", "error saving tmp file", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    Process.Start(tmpfile);
                }

            }
            catch (Exception err)
            {
                MessageBox.Show("Unable to save config to tmp file to display it. Exception=" + err.Message, "Exception in saving tmp file", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads a .rcfg file for the connected radar type and warns, letting the user abort, for
        /// each radar variable missing from the file. It then copies the matching values into
        /// _radarInterface and rebuilds the GUI; nothing is written to the radar.
        /// </summary>
        private void LoadCfgGUIFromFile()
        {

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Radar Configuration Files (*.rcfg)|*.rcfg|All files (*.*)|*.*";

            if (ofd.ShowDialog() != DialogResult.OK) return;

            RadarConfigFileIf rcfi = new RadarConfigFileIf();
            string[] vars;
            short[] vals;

            radarTypeEnum radartype = _radarInterface.radarType;
            // The radar type name is passed to the reader. On a false result the method returns
            // without a message, and the model is unchanged.
            if (!rcfi.ReadVarsFromFile(radartype.ToString(), ofd.FileName, out vars, out vals))
            {
                return;
            }

            var radarvars = _radarInterface.getConfigVarNames();
            foreach (var radarvar in radarvars)
            {
                var found = Array.Find<String>(vars, (s) => { return s.Equals(radarvar); });
                if (found == null)
                {
                    // One prompt appears per missing variable. Answering No at any prompt aborts
                    // before any value has been changed, because copying happens in the next loop.
                    var ret = MessageBox.Show("Varible not found in file!: Missing variable=" + radarvar + "\nDo you want to load the config in the file and update just the variables that are common between the file and the radar?",
                                    "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (ret == DialogResult.No) return;
                }
            }

            // File variables that the radar does not list are ignored, and a duplicated name in
            // the file resolves to its first occurrence.
            foreach (var radarvar in radarvars)
            {
                var found = Array.Find<String>(vars, (s) => { return s.Equals(radarvar); });
                if (found != null)
                {
                    var index = Array.FindIndex<String>(vars, (s) => { return s.Equals(radarvar); });
                    if (index >= 0)
                        _radarInterface[radarvar] = vals[index];
                }
            }
            // kind of presumptuous, but let's assume they want to write the values to radar and so want to apply these changes to the PNL10 tab if it is on the radar...
            if (this.tabControlRadarSetup.TabPages.Contains(this.tabPagePNL10DispSetup))
                this.tabControlRadarSetup.TabPages.Remove(this.tabPagePNL10DispSetup);

            // The extra tab was removed just above, so InternalInitGui decides afresh whether to
            // insert it and reloads it from the new values.
            InternalInitGui();
            MessageBox.Show("This User Interface (UI) is now initialized with the configuration from the file." +
                            " It has NOT YET BEEN SAVED to the radar. You may make adjustments to it here and then save it back to the radar OR back to a file.", "GUI Update Complete", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Applies the GUI to the model, including the PNL10 HI check, and reads every config
        /// variable. It then writes them to a user-chosen .rcfg file or to a new temp file,
        /// returning the path, or null on cancel or write failure.
        /// </summary>
        private string SaveGUIConfigToFile(bool askuserfilename)
        {
            if (!ApplyGUIChangesToRadarObject()) return (null);
            // Only the HI adjustment matters here; the restart flag it returns is irrelevant to a
            // file save.
            buttonSaveSS300Changes();
            var vars = _radarInterface.getConfigVarNames();
            var vals = new short[vars.Length];
            string filename = string.Empty;
            for (int i = 0; i < vars.Length; i++)
            {
                vals[i] = _radarInterface[vars[i]];
            }
            if (askuserfilename)
            {
                filename = GetCfgFilenameForWriteFromUser();
                if (string.IsNullOrEmpty(filename)) return (null);
            }
            else
            {
                // GetTempFileName creates a unique empty file. The config is written to that name
                // with ".txt" appended, so the shell opens it as text.
                filename = Path.GetTempFileName();
                filename += ".txt";
            }

            if (DoSaveGivenRadarCfgToFile(vars, vals, filename))
            {
                if (askuserfilename)
                {
                    MessageBox.Show("Radar configuration from this GUI saved to local file:" + filename, "GUI Config Saved", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return (filename);
            }
            else
            {
                return (null);
            }
        }

        /// <summary>
        /// Reads temperature and then input voltage on a worker thread so the UI stays responsive,
        /// and posts the results to the labels through Invoke.
        /// </summary>
        private void buttonReadRadarVT_Click(object sender, EventArgs e)
        {
            Thread reader = new Thread(new ThreadStart(() =>
            {
                if (!_radarInterface.isTempVoltageReadingSupported)
                {
                    MessageBox.Show(Internationalization.StringResources.noReadVT, "Not supported", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    short tempval = 0;
                    short vin_mV = 0;
                    // The voltage is read only if the temperature read succeeded, and one success
                    // flag covers both.
                    bool success = _comm.TemperatureGet(out tempval);
                    if (success)
                        success = _comm.VinGet(out vin_mV);

                    this.Invoke(new MethodInvoker(() =>
                    {
                        if (success)
                        {
                            String tempst = tempval.ToString() + "C";
                            // A t0 of Int16.MaxValue is treated as uncalibrated and flagged in the
                            // label.
                            if (_radarInterface["t0"] == Int16.MaxValue)
                            {
                                tempst += "(cal req!)";
                            }
                            labelTemperature.Text = tempst;
                            // vin_mV is in millivolts, so 12345 is shown as "12.3V".
                            labelVcc.Text = String.Format("{0:0.0}", (double)vin_mV/1000.0) + "V";
                        }
                        else
                        {
                            MessageBox.Show("Error in reading temperature/voltage from radar. See error message in pop-up box for details.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }));
                }

            }));
            reader.Start();
        }

        /// <summary>
        /// Builds a small modal dialog asking for the reference temperature and parses the answer
        /// as a Single. A worker thread then sends the rounded value to the radar's calibration
        /// command, copies the new t0 into the model, and on success refreshes the readings by
        /// clicking the read button.
        /// </summary>
        private void buttonCalRadarTemp_Click(object sender, EventArgs e)
        {
            Graphics g = this.CreateGraphics();

            Form queryform = new Form();
            TextBox ctxtbox = new TextBox();
            Button okb = new Button();



            Label overmsg = new Label();
            overmsg.Location = new Point(10, 10);
            overmsg.Text = Internationalization.StringResources.vtCalReq;
            overmsg.AutoSize = true;
            queryform.Controls.Add(overmsg);
            // The message's measured size sets the dialog width and the vertical placement of the
            // textbox and buttons.
            var th = (int)g.MeasureString(overmsg.Text, this.Font).Height;
            var tw = (int)g.MeasureString(overmsg.Text, this.Font).Width;

            ctxtbox.Name = "TC";
            ctxtbox.Location = new Point(10, overmsg.Location.Y + th + 10);
            queryform.Controls.Add(ctxtbox);

            okb.DialogResult = DialogResult.OK;
            // At this point the form still has its default 300-pixel width and the button its
            // default 75, so OK lands at x = (300 + 75) / 3 = 125.
            okb.Location = new Point((queryform.Width + okb.Width) / 3, ctxtbox.Location.Y + ctxtbox.Height + 10);
            okb.Text = "OK";
            queryform.Controls.Add(okb);
            Button cancel = new Button();
            cancel.Location = new Point(okb.Location.X + okb.Width + 10, okb.Location.Y);
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Text = Internationalization.StringResources.cancel;
            queryform.Controls.Add(cancel);

            // The height is the text height plus the textbox and button heights plus 75 pixels for
            // margins and the title bar.
            queryform.Size = new Size(tw, th + ctxtbox.Height + okb.Height + 75);

            DialogResult dr = queryform.ShowDialog();

            if (dr == DialogResult.Cancel)
                return;

            Single usertemp = 0;
            try
            {
                // Parsing uses the current culture, and empty or non-numeric input lands in the
                // catch.
                usertemp = Single.Parse(queryform.Controls["TC"].Text);

            }
            catch
            {
                MessageBox.Show(Internationalization.StringResources.enterNumWithDec);
                return;
            }

            Thread temprdr = new Thread(new ThreadStart(() =>
            {
                // Math.Round rounds halves to even, so 22.5 becomes 22 and 23.5 becomes 24.
                var success = _comm.TemperatureCal((short)(Math.Round(usertemp)));
                if (success)
                {
                    short t0 = 0;
                    // Copying t0 into the model lets the next read drop the "(cal req!)" marker.
                    if ((int)_comm.getVar("t0", ref t0) == 0) // no error
                        _radarInterface["t0"] = t0;
                }
                this.Invoke(new MethodInvoker(() =>
                {
                    if (success)
                    {
                        MessageBox.Show(Internationalization.StringResources.tempCalDone);
                        // PerformClick starts a fresh read so the labels show the calibrated
                        // temperature.
                        this.buttonReadRadarVT.PerformClick();

                    }
                    else
                    {
                        MessageBox.Show(Internationalization.StringResources.tempCalFailed);
                    }
                }));

            }));
            temprdr.Start();

        }

        /// <summary>
        /// User toggle of the rotary interface. Checking it hides the slider and shows the
        /// Detection Limits tab; unchecking restores the slider and chooses SP knob visibility from
        /// the trigger settings. It is ignored during initGUI.
        /// </summary>
        private void checkBoxShowRotaryIF_CheckedChanged(object sender, EventArgs e)
        {
            if (!_initDone) return;

            if (checkBoxShowRotaryIF.Checked)
            {
                HideDetectionSliderGroupBox(_radarInterface, true);
                UpdateSPTextboxVisibility();
            }
            else
            {
                // The blink flags count only while the trigger group is enabled, and split trigger
                // is taken from the model rather than its checkbox.
                RestoreDetectionSliderGroupBox(_radarInterface, groupBoxTriggerOpConfig.Enabled && checkBoxTrig1Blink.Checked ? true : false, groupBoxTriggerOpConfig.Enabled && checkBoxTrig2Blink.Checked ? true : false, _radarInterface.isSplitTrigEn);
                UpdateSPTextboxVisibility();
            }
        }

        /// <summary>
        /// Shows the SP knob when any blink or split-trigger box is ticked, with an advice message
        /// only when the knob was hidden. When none are ticked, it hides the knob.
        /// </summary>
        private void UpdateSPTextboxVisibility()
        {
            // enable/disable the SP textbox in the SL editboard based on blink enables
            if (checkBoxTrig1Blink.Checked || checkBoxTrig2Blink.Checked || checkBoxSplitTrig.Checked)
            {
                if (!rangeBarRadarLimits.ShowThresholdKnob)
                {
                    rangeBarRadarLimits.ShowThresholdKnob = true;
                    MessageBox.Show(Internationalization.StringResources.showThKnob, "Speed Limit Advise", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else if (!checkBoxTrig1Blink.Checked && !checkBoxTrig2Blink.Checked & !checkBoxSplitTrig.Checked)
            {
                rangeBarRadarLimits.ShowThresholdKnob = false;
            }
        }

        /// <summary>
        /// Adjust mode makes the slider editable and locks the switch position at 0; check mode
        /// locks the slider and unlocks the position. Resetting the position fires
        /// numericUpDownP10SwPos_ValueChanged when the value changes, and that handler redraws the
        /// slider at position 0 without storing anything.
        /// </summary>
        private void radioButtonP10AdjustLimits_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonP10AdjustLimits.Checked)
            {
                zzzzRangeBarP10.Enabled = true;
                numericUpDownP10SwPos.Value = 0;
                numericUpDownP10SwPos.Enabled = false;
            }
            else
            {
                zzzzRangeBarP10.Enabled = false;
                numericUpDownP10SwPos.Enabled = true;
            }

        }

        /// <summary>
        /// The adjust/check radios share groupBox10, so radioButtonP10AdjustLimits_CheckedChanged
        /// also fires for every change of this radio and does the mode switching.
        /// </summary>
        private void radioButtonP10CheckLimits_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens a table form fed with position-0 values from p10ss300. SI is passed as the
        /// per-position increment only while rotary is on, and incrementAllThree follows the gang
        /// radio.
        /// </summary>
        private void buttonP10ShowLimitsTable_Click(object sender, EventArgs e)
        {
            SpeedLimitsTableForm sltf = new SpeedLimitsTableForm();
            sltf.Text = sltf.Name = Internationalization.StringResources.speedDispTable;
            sltf.increment = (checkBoxP10RotaryEn.Checked) ? p10ss300["SI"] : 0;
            sltf.minspeedAtzero = p10ss300["LO"];
            if (radioButtonGangSpeeds.Checked && checkBoxP10RotaryEn.Checked)
            {
                // Ganged storage holds offsets from LO, so they are turned into absolute speeds:
                // LO 40, SP 15 and cutoff 40 give 55 and 80.
                sltf.speedlimitAtzero = p10ss300["LO"] + p10ss300["SP"];
                sltf.maxspeedAtzero = p10ss300["LO"] + p10ss300.upperCutoffSpeed_SH_or_HI;
            }
            else
            {
                sltf.speedlimitAtzero = p10ss300["SP"];
                sltf.maxspeedAtzero = p10ss300.upperCutoffSpeed_SH_or_HI;
            }

            sltf.incrementAllThree = radioButtonGangSpeeds.Checked;
            sltf.Show();
        }

        /// <summary>
        /// Turning rotary off disables the gang and SI controls and forces adjust mode. In either
        /// direction the switch position is reset to 0 and locked, p10ss300 is resynced, and the
        /// control is repainted so the lead line follows.
        /// </summary>
        private void checkBoxP10RotaryEn_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxP10RotaryEn.Checked)
            {
                radioButtonGangSpeeds.Enabled = true;
                radioButtonNoGangSpeed.Enabled = true;
                numericUpDownP10SI.Enabled = true;
            }
            else
            {
                radioButtonGangSpeeds.Enabled = false;
                radioButtonNoGangSpeed.Enabled = false;
                numericUpDownP10SI.Enabled = false;
                radioButtonP10AdjustLimits.Checked = true;
            }
            numericUpDownP10SwPos.Enabled = false;

            // handle wierd issue where if the throttle value comes out on a limitedit cross over boundary (my drawing), then max error gets shown temporarily.
            numericUpDownP10SwPos.Value = 0;

            updateEffectiveSpeeds(checkBoxP10RotaryEn.Checked, radioButtonGangSpeeds.Checked, radioButtonP10CheckLimits.Checked);
            this.Invalidate(true); // since the P10 check limits is disabled, repaint the drawing cursor
        }

        /// <summary>
        /// The position is reset to 0 before the resync so the slider is recomputed from position 0
        /// in the new gang mode.
        /// </summary>
        private void radioButtonGangSpeeds_CheckedChanged(object sender, EventArgs e)
        {
            // handle wierd issue where if the throttle value comes out on a limitedit cross over boundary (my drawing), then max error gets shown temporarily.
            this.numericUpDownP10SwPos.Value = 0;

            updateEffectiveSpeeds(checkBoxP10RotaryEn.Checked, radioButtonGangSpeeds.Checked, radioButtonP10CheckLimits.Checked);


        }

        /// <summary>
        /// The same reset and resync as the ganged radio; both radios fire for each toggle because
        /// they share one container.
        /// </summary>
        private void radioButtonNoGangSpeed_CheckedChanged(object sender, EventArgs e)
        {
            // handle wierd issue where if the throttle value comes out on a limitedit cross over boundary (my drawing), then max error gets shown temporarily.
            this.numericUpDownP10SwPos.Value = 0;

            updateEffectiveSpeeds(checkBoxP10RotaryEn.Checked, radioButtonGangSpeeds.Checked, radioButtonP10CheckLimits.Checked);

        }

        /// <summary>
        /// Draws the blue lead line when rotary mode is on. One L-shaped line runs from the top
        /// centre of the SI spinner down to the range bar's lead-line height and across to its
        /// lead-line x. A second vertical line runs from the SI spinner's bottom to the
        /// switch-position spinner.
        /// </summary>
        private void groupBoxDispSetup_Paint(object sender, PaintEventArgs e)
        {
            if (zzzzRangeBarP10.LeadLinePosition != ZzzzRangeBar.LeadLinePositionEnum.NONE)
            {
                Graphics g = e.Graphics;
                Pen bluepen = new Pen(Color.Blue, 2.0f);

                var x = numericUpDownP10SI.Location.X + numericUpDownP10SI.Width / 2;
                var y = numericUpDownP10SI.Location.Y;
                Point startPoint = new Point(x, y);
                x = numericUpDownP10SI.Location.X + numericUpDownP10SI.Width / 2;
                y = zzzzRangeBarP10.Location.Y + zzzzRangeBarP10.LeadLineY;
                Point bendPoint = new Point(x, y);
                g.DrawLine(bluepen, startPoint, bendPoint);
                x = zzzzRangeBarP10.LeadLineX + zzzzRangeBarP10.Location.X;
                Point endPoint = new Point(x, y);
                g.DrawLine(bluepen, bendPoint, endPoint);

                x = numericUpDownP10SI.Location.X + numericUpDownP10SI.Width / 2;
                y = numericUpDownP10SI.Location.Y + numericUpDownP10SI.Height;
                startPoint = new Point(x, y);
                x = numericUpDownP10SI.Location.X + numericUpDownP10SI.Width / 2;
                y = numericUpDownP10SwPos.Location.Y;
                endPoint = new Point(x, y);
                g.DrawLine(bluepen, startPoint, endPoint);
            }
        }

        private void numericUpDownP10SI_ValueChanged(object sender, EventArgs e)
        {
            updateEffectiveSpeeds(checkBoxP10RotaryEn.Checked, radioButtonGangSpeeds.Checked, radioButtonP10CheckLimits.Checked);
            this.Invalidate(true); // lead line changes if si change, so we need to do this.
        }

        /// <summary>
        /// Changing the position always runs in check mode, so browsing positions never rewrites
        /// the stored limits.
        /// </summary>
        private void numericUpDownP10SwPos_ValueChanged(object sender, EventArgs e)
        {
            updateEffectiveSpeeds(checkBoxP10RotaryEn.Checked, radioButtonGangSpeeds.Checked, true);
            this.Invalidate(true); // lead line changes if si change, so we need to do this.
        }

        /// <summary>
        /// Invalidate(true) also repaints the child controls, so groupBoxDispSetup_Paint redraws
        /// the lead line.
        /// </summary>
        private void zzzzRangeBarP10_LeadLineChanged(object sender, EventArgs e)
        {
            this.Invalidate(true); // lead line changes if si change, so we need to do this.

        }

        /// <summary>
        /// Slider edits are stored immediately while in adjust mode.
        /// </summary>
        private void zzzzRangeBarP10_RangeChanged(object sender, EventArgs e)
        {
            updateEffectiveSpeeds(checkBoxP10RotaryEn.Checked, radioButtonGangSpeeds.Checked, radioButtonP10CheckLimits.Checked);
        }

        /// <summary>
        /// The track bar and the spinner mirror each other. Setting TrackBar.Value raises
        /// ValueChanged rather than Scroll, so the pair does not loop.
        /// </summary>
        private void trackBarST_Scroll(object sender, EventArgs e)
        {
            if (!_initDone) return;
            numericUpDownST.Value = trackBarST.Value;
        }

        /// <summary>
        /// The track bar's range is 10 to 100, so the spinner value must stay within it.
        /// </summary>
        private void numericUpDownST_ValueChanged(object sender, EventArgs e)
        {
            if (!_initDone) return;
            trackBarST.Value = (int)numericUpDownST.Value;
        }

        /// <summary>
        /// Attached only to the incoming radio, so it runs when choosing outgoing unchecks
        /// incoming. On a stats-enabled radar, answering No re-checks incoming.
        /// </summary>
        private void radioButtonDirIncoming_CheckedChanged(object sender, EventArgs e)
        {
            if (!_initDone) return;
            if (radioButtonDirOutgoing.Enabled && radioButtonDirOutgoing.Checked)
            {
                if (_radarInterface.isStatsEnabled)
                {
                    if (MessageBox.Show(Internationalization.StringResources.changeDetDirWithStats, "Stats is Enabled", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        radioButtonDirIncoming.Checked = true;
                }
            }

        }

        /// <summary>
        /// Applies every control to the model first, then rebuilds the GUI in the new units, so
        /// slider limits come from the model's new values.
        /// </summary>
        private void comboBoxUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_initDone) return;
            // note that the possibility exists that the old speed limit values exceed the max/min of the new units.
            // if they do, iow the user has imported a config into a radar and refreshed the UI, the config will
            // already have sent invalid data to the radar.
            // However if they do as we've done below, apply the data to the GUI, refresh the UI,
            // and adjust the min or max on the slider HI or LO accordingly on the radar object,
            // then we can rely on the slider to keep those values legal, especially if we update
            // the slider max to keep it the same as the HI detect value.
            ApplyGUIChangesToRadarObject();
            // The PNL10 HI adjustment is applied before the rebuild when the extra tab is present.
            if (this.tabControlRadarSetup.Contains(this.tabPagePNL10DispSetup))
                buttonSaveSS300Changes();
            InternalInitGui();
        }

        private void checkBoxTrig1Blink_CheckedChanged(object sender, EventArgs e)
        {
            if (!_initDone)
                return;

            UpdateSPTextboxVisibility();
        }

        private void checkBoxTrig2Blink_CheckedChanged(object sender, EventArgs e)
        {
            if (!_initDone) return;

            UpdateSPTextboxVisibility();
        }

        /// <summary>
        /// Warns on every user change of the high-resolution stats box, in either direction.
        /// </summary>
        private void checkBoxEnableHiResStats_CheckedChanged(object sender, EventArgs e)
        {
            if (!_initDone) return;

            MessageBox.Show(Internationalization.StringResources.enableHiResWarn, "Notice", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// A user change of the PRI data format re-applies the 7-data-bit rule to the output-format
        /// radios.
        /// </summary>
        private void comboBoxPRIbits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_initDone) return;

            HandlePRIDataParityStopChange();
        }

        private void HandlePRIDataParityStopChange()
        {
            SetupASCIIOutputSelections(_radarInterface, true);
        }

        /// <summary>
        /// Applies the same rule as InternalInitGui: with zeros not repeated, the question mark
        /// cannot be shown.
        /// </summary>
        private void checkBoxFmtRptZeros_CheckedChanged(object sender, EventArgs e)
        {
            if (!_initDone) return;

            if (checkBoxFmtRptZeros.Checked == false)
                checkBoxFmtQmark.Checked = checkBoxFmtQmark.Enabled = false;
            else
                checkBoxFmtQmark.Enabled = true;
        }

        /// <summary>
        /// Unlike most settings, the update rate is written into the model at once. Switching to
        /// fast on a stats-enabled radar asks for confirmation, and declining re-checks normal,
        /// which re-enters this handler and stores normal. The label then shows the model's
        /// resulting rate.
        /// </summary>
        private void radioButtonUpdateNorm_CheckedChanged(object sender, EventArgs e)
        {
            if (!_initDone) return;


            if (radioButtonUpdateNorm.Enabled && radioButtonUpdateNorm.Checked)
                _radarInterface.updateRateFast = false;
            else if (radioButtonUpdateFast.Enabled && radioButtonUpdateFast.Checked)
            {
                if (_radarInterface.isStatsEnabled)
                {
                    if (MessageBox.Show(Internationalization.StringResources.changeDetDirWithFastUpdate, "Stats is Enabled", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        _radarInterface.updateRateFast = true;
                    }
                    else
                    {
                        radioButtonUpdateNorm.Checked = true;
                    }
                }
                else
                {
                    _radarInterface.updateRateFast = true;
                }
            }
            labelUpdateRate.Text = _radarInterface.updateRatePerSec.ToString() + "x/sec";
        }
        
        private void tabPagePNL10DispSetup_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Split trigger and output-1 blink exclude each other here: ticking split clears and locks
        /// the blink box. This handler has no _initDone guard, so InternalInitGui's assignment runs
        /// it as well.
        /// </summary>
        private void checkBoxSplitTrig_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxSplitTrig.Checked)
            {
                checkBoxTrig1Blink.Checked = false;
                checkBoxTrig1Blink.Enabled = false;
            }
            else
            {
                checkBoxTrig1Blink.Enabled = true;
            }

            UpdateSPTextboxVisibility();
        }

        /// <summary>
        /// Sends two raw ASCII commands: a brightness scaled from percent to a 0..1024 scale, then
        /// a fixed display command. The default 35 gives (int)(35 × 1024 / 100) = 358.
        /// </summary>
        private void buttonPnl10TestLED_Click(object sender, EventArgs e)
        {
            if (_comm == null) return;

            var brightness = (int)(((double)numUpDnPnl10BrightTest.Value) * 1024.0 / 100);
            var asciicmd = "pwm:" + brightness + "\n";
            _comm.SendRadarASCIICmd(asciicmd);
            asciicmd = "bcd:88 1\n";
            _comm.SendRadarASCIICmd(asciicmd);
        }

        /// <summary>
        /// Sends zero brightness and a zero display command.
        /// </summary>
        private void buttonPnl10TestLEDOff_Click(object sender, EventArgs e)
        {
            if (_comm == null) return;

            _comm.SendRadarASCIICmd("pwm:0\n");
            _comm.SendRadarASCIICmd("bcd:0\n");
        }

        /// <summary>
        /// Demo mode is written into p10ss300 as the radio changes, not at save time.
        /// initDemoModeState lets the save notice the change and request a restart.
        /// </summary>
        private void radioButtonSS300ModeNormal_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonSS300ModeNormal.Checked)
                p10ss300.setDemoMode = false;
            else
                p10ss300.setDemoMode = true;
        }

        /// <summary>
        /// Bright checked means not battery-optimised, and the value is applied to p10ss300 at
        /// once.
        /// </summary>
        private void radioButtonGoBright_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonGoBright.Checked)
                p10ss300.setBatteryOptimized = false;
            else
                p10ss300.setBatteryOptimized = true;
        }

        /// <summary>
        /// Blink checked clears steady strobe, and the value is applied to p10ss300 at once.
        /// </summary>
        private void radioButtonBlinkStrobe_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonBlinkStrobe.Checked)
                p10ss300.setStrobeSteady = false;
            else
                p10ss300.setStrobeSteady = true;
        }

        /// <summary>
        /// Strobe above SP follows the checkbox immediately.
        /// </summary>
        private void checkBoxStrobeSP_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxStrobeSP.Checked)
                p10ss300.setStrobeAboveSP = true;
            else
                p10ss300.setStrobeAboveSP = false;
        }

        /// <summary>
        /// Strobe above HI follows the checkbox immediately.
        /// </summary>
        private void checkBoxStrobeHI_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxStrobeHI.Checked)
                p10ss300.setStrobeAboveHI = true;
            else
                p10ss300.setStrobeAboveHI = false;
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer component container, disposed together with the control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer components when disposing is true, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every tab page and control, applies the localized layout resources and wires the
        /// event handlers. The PNL10 page is added first here, but initGUI removes it until the
        /// connected radar needs it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SS300SetupUI));
            this.tabControlRadarSetup = new System.Windows.Forms.TabControl();
            this.tabPagePNL10DispSetup = new System.Windows.Forms.TabPage();
            this.groupBoxDispSetup = new System.Windows.Forms.GroupBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.radioButtonP10CheckLimits = new System.Windows.Forms.RadioButton();
            this.radioButtonP10AdjustLimits = new System.Windows.Forms.RadioButton();
            this.buttonP10ShowLimitsTable = new System.Windows.Forms.Button();
            this.radioButtonNoGangSpeed = new System.Windows.Forms.RadioButton();
            this.numericUpDownP10SI = new System.Windows.Forms.NumericUpDown();
            this.radioButtonGangSpeeds = new System.Windows.Forms.RadioButton();
            this.label24 = new System.Windows.Forms.Label();
            this.checkBoxP10RotaryEn = new System.Windows.Forms.CheckBox();
            this.numericUpDownP10SwPos = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.zzzzRangeBarP10 = new Zzzz.ZzzzRangeBar();
            this.groupBoxPNL10DispOptions = new System.Windows.Forms.GroupBox();
            this.radioButtonGoBattery = new System.Windows.Forms.RadioButton();
            this.radioButtonGoBright = new System.Windows.Forms.RadioButton();
            this.groupBoxPNL10OperatingMode = new System.Windows.Forms.GroupBox();
            this.radioButtonSS300ModeNormal = new System.Windows.Forms.RadioButton();
            this.radioButtonSS300ModeDemo = new System.Windows.Forms.RadioButton();
            this.groupBoxPNL10Strobe = new System.Windows.Forms.GroupBox();
            this.radioButtonSteadyStrobe = new System.Windows.Forms.RadioButton();
            this.radioButtonBlinkStrobe = new System.Windows.Forms.RadioButton();
            this.checkBoxStrobeHI = new System.Windows.Forms.CheckBox();
            this.checkBoxStrobeSP = new System.Windows.Forms.CheckBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.tabPageDetAndUnits = new System.Windows.Forms.TabPage();
            this.groupBoxSlowFlt = new System.Windows.Forms.GroupBox();
            this.checkBoxExtraFiltEn = new System.Windows.Forms.CheckBox();
            this.groupBoxRadarConfigSpeedLimits = new System.Windows.Forms.GroupBox();
            this.label51 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.rangeBarRadarLimits = new Zzzz.ZzzzRangeBar();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.radioButtonSS = new System.Windows.Forms.RadioButton();
            this.radioButtonSF = new System.Windows.Forms.RadioButton();
            this.groupBoxTuningFork = new System.Windows.Forms.GroupBox();
            this.checkBoxTuningForkEn = new System.Windows.Forms.CheckBox();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.label37 = new System.Windows.Forms.Label();
            this.comboBoxUnits = new System.Windows.Forms.ComboBox();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.numericUpDownST = new System.Windows.Forms.NumericUpDown();
            this.trackBarST = new System.Windows.Forms.TrackBar();
            this.groupBoxDetDir = new System.Windows.Forms.GroupBox();
            this.radioButtonDirOutgoing = new System.Windows.Forms.RadioButton();
            this.radioButtonDirIncoming = new System.Windows.Forms.RadioButton();
            this.tabPageDataOutput = new System.Windows.Forms.TabPage();
            this.groupBoxOutputRate = new System.Windows.Forms.GroupBox();
            this.labelUpdateRate = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.radioButtonUpdateFast = new System.Windows.Forms.RadioButton();
            this.radioButtonUpdateNorm = new System.Windows.Forms.RadioButton();
            this.groupBoxOutputPrecision = new System.Windows.Forms.GroupBox();
            this.label34 = new System.Windows.Forms.Label();
            this.numericUpDownPrecision = new System.Windows.Forms.NumericUpDown();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.comboBoxAUXBaud = new System.Windows.Forms.ComboBox();
            this.label39 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.comboBoxAUXbits = new System.Windows.Forms.ComboBox();
            this.comboBoxPRIbits = new System.Windows.Forms.ComboBox();
            this.comboBoxPRIBaud = new System.Windows.Forms.ComboBox();
            this.groupBox22 = new System.Windows.Forms.GroupBox();
            this.checkBoxDisplayRSBlinkEn = new System.Windows.Forms.CheckBox();
            this.checkBoxDisableCountup = new System.Windows.Forms.CheckBox();
            this.radioButtonFmtBinary = new System.Windows.Forms.RadioButton();
            this.checkBoxFmtQmark = new System.Windows.Forms.CheckBox();
            this.checkBoxFmtRptZeros = new System.Windows.Forms.CheckBox();
            this.radioButtonFmtLeadingS_CRLF = new System.Windows.Forms.RadioButton();
            this.radioButtonFmtLeadingPlusCRLF = new System.Windows.Forms.RadioButton();
            this.radioButtonFmtLeadingPlusCR = new System.Windows.Forms.RadioButton();
            this.radioButtonFmtCRLF = new System.Windows.Forms.RadioButton();
            this.radioButtonFmtCR = new System.Windows.Forms.RadioButton();
            this.checkBoxEnAUXOut = new System.Windows.Forms.CheckBox();
            this.checkBoxEnPRIOut = new System.Windows.Forms.CheckBox();
            this.groupBoxSpeedMode = new System.Windows.Forms.GroupBox();
            this.label50 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.radioButtonOpAvg = new System.Windows.Forms.RadioButton();
            this.numericUpDownTA = new System.Windows.Forms.NumericUpDown();
            this.radioButtonOpSpeed = new System.Windows.Forms.RadioButton();
            this.tabPageHWandIO = new System.Windows.Forms.TabPage();
            this.groupBoxTestLEDs = new System.Windows.Forms.GroupBox();
            this.buttonPnl10TestLEDOff = new System.Windows.Forms.Button();
            this.buttonPnl10TestLED = new System.Windows.Forms.Button();
            this.label66 = new System.Windows.Forms.Label();
            this.numUpDnPnl10BrightTest = new System.Windows.Forms.NumericUpDown();
            this.groupBoxRS232PwrConfig = new System.Windows.Forms.GroupBox();
            this.radioButtonRS232CableDet = new System.Windows.Forms.RadioButton();
            this.radioButtonRS232On = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonReadRadarVT = new System.Windows.Forms.Button();
            this.buttonCalRadarTemp = new System.Windows.Forms.Button();
            this.labelTemperature = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.labelVcc = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.groupBoxPNL10ExpConOption = new System.Windows.Forms.GroupBox();
            this.radioButtonPNL10ExpThankYou = new System.Windows.Forms.RadioButton();
            this.radioButtonPNL10Exp3digit = new System.Windows.Forms.RadioButton();
            this.groupBoxRotarySW = new System.Windows.Forms.GroupBox();
            this.checkBoxShowRotaryIF = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.checkBoxDisableMWTX = new System.Windows.Forms.CheckBox();
            this.groupBox29 = new System.Windows.Forms.GroupBox();
            this.checkBoxPwrDnEn = new System.Windows.Forms.CheckBox();
            this.groupBoxTriggerOpConfig = new System.Windows.Forms.GroupBox();
            this.checkBoxSplitTrig = new System.Windows.Forms.CheckBox();
            this.numericUpDownHT = new System.Windows.Forms.NumericUpDown();
            this.label30 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.groupBox25 = new System.Windows.Forms.GroupBox();
            this.checkBoxTrig2Blink = new System.Windows.Forms.CheckBox();
            this.checkBoxTrig2EnPWM = new System.Windows.Forms.CheckBox();
            this.checkBoxTrig2Low = new System.Windows.Forms.CheckBox();
            this.groupBox24 = new System.Windows.Forms.GroupBox();
            this.checkBoxTrig1Blink = new System.Windows.Forms.CheckBox();
            this.checkBoxTrig1EnPWM = new System.Windows.Forms.CheckBox();
            this.checkBoxTrig1Low = new System.Windows.Forms.CheckBox();
            this.groupBoxLightSensor = new System.Windows.Forms.GroupBox();
            this.radioButtonIC = new System.Windows.Forms.RadioButton();
            this.radioButtonLDR = new System.Windows.Forms.RadioButton();
            this.tabPageRadarStats = new System.Windows.Forms.TabPage();
            this.groupBoxTrainFilter = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label41 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.comboBoxSFMinTravel = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.comboBoxSFMinMagnitude = new System.Windows.Forms.ComboBox();
            this.groupBoxBN = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label26 = new System.Windows.Forms.Label();
            this.checkBoxEnableHiResStats = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label25 = new System.Windows.Forms.Label();
            this.checkBoxRainFilter = new System.Windows.Forms.CheckBox();
            this.label49 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.numericUpDownBN = new System.Windows.Forms.NumericUpDown();
            this.checkBoxTrainFltEn = new System.Windows.Forms.CheckBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.buttonGeneralSetupMore = new System.Windows.Forms.Button();
            this.saveChangesButton = new System.Windows.Forms.Button();
            this.tabControlRadarSetup.SuspendLayout();
            this.tabPagePNL10DispSetup.SuspendLayout();
            this.groupBoxDispSetup.SuspendLayout();
            this.groupBox10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownP10SI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownP10SwPos)).BeginInit();
            this.groupBoxPNL10DispOptions.SuspendLayout();
            this.groupBoxPNL10OperatingMode.SuspendLayout();
            this.groupBoxPNL10Strobe.SuspendLayout();
            this.tabPageDetAndUnits.SuspendLayout();
            this.groupBoxSlowFlt.SuspendLayout();
            this.groupBoxRadarConfigSpeedLimits.SuspendLayout();
            this.groupBox20.SuspendLayout();
            this.groupBoxTuningFork.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox19.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownST)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarST)).BeginInit();
            this.groupBoxDetDir.SuspendLayout();
            this.tabPageDataOutput.SuspendLayout();
            this.groupBoxOutputRate.SuspendLayout();
            this.groupBoxOutputPrecision.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPrecision)).BeginInit();
            this.groupBox21.SuspendLayout();
            this.groupBox22.SuspendLayout();
            this.groupBoxSpeedMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTA)).BeginInit();
            this.tabPageHWandIO.SuspendLayout();
            this.groupBoxTestLEDs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnPnl10BrightTest)).BeginInit();
            this.groupBoxRS232PwrConfig.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxPNL10ExpConOption.SuspendLayout();
            this.groupBoxRotarySW.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox29.SuspendLayout();
            this.groupBoxTriggerOpConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHT)).BeginInit();
            this.groupBox25.SuspendLayout();
            this.groupBox24.SuspendLayout();
            this.groupBoxLightSensor.SuspendLayout();
            this.tabPageRadarStats.SuspendLayout();
            this.groupBoxTrainFilter.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBoxBN.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlRadarSetup
            // 
            this.tabControlRadarSetup.Controls.Add(this.tabPagePNL10DispSetup);
            this.tabControlRadarSetup.Controls.Add(this.tabPageDetAndUnits);
            this.tabControlRadarSetup.Controls.Add(this.tabPageDataOutput);
            this.tabControlRadarSetup.Controls.Add(this.tabPageHWandIO);
            this.tabControlRadarSetup.Controls.Add(this.tabPageRadarStats);
            resources.ApplyResources(this.tabControlRadarSetup, "tabControlRadarSetup");
            this.tabControlRadarSetup.Name = "tabControlRadarSetup";
            this.tabControlRadarSetup.SelectedIndex = 0;
            // 
            // tabPagePNL10DispSetup
            // 
            this.tabPagePNL10DispSetup.Controls.Add(this.groupBoxDispSetup);
            this.tabPagePNL10DispSetup.Controls.Add(this.groupBoxPNL10DispOptions);
            this.tabPagePNL10DispSetup.Controls.Add(this.groupBoxPNL10OperatingMode);
            this.tabPagePNL10DispSetup.Controls.Add(this.groupBoxPNL10Strobe);
            resources.ApplyResources(this.tabPagePNL10DispSetup, "tabPagePNL10DispSetup");
            this.tabPagePNL10DispSetup.Name = "tabPagePNL10DispSetup";
            this.tabPagePNL10DispSetup.UseVisualStyleBackColor = true;
            this.tabPagePNL10DispSetup.Paint += new System.Windows.Forms.PaintEventHandler(this.tabPagePNL10DispSetup_Paint);
            // 
            // groupBoxDispSetup
            // 
            this.groupBoxDispSetup.Controls.Add(this.groupBox10);
            this.groupBoxDispSetup.Controls.Add(this.buttonP10ShowLimitsTable);
            this.groupBoxDispSetup.Controls.Add(this.radioButtonNoGangSpeed);
            this.groupBoxDispSetup.Controls.Add(this.numericUpDownP10SI);
            this.groupBoxDispSetup.Controls.Add(this.radioButtonGangSpeeds);
            this.groupBoxDispSetup.Controls.Add(this.label24);
            this.groupBoxDispSetup.Controls.Add(this.checkBoxP10RotaryEn);
            this.groupBoxDispSetup.Controls.Add(this.numericUpDownP10SwPos);
            this.groupBoxDispSetup.Controls.Add(this.label14);
            this.groupBoxDispSetup.Controls.Add(this.zzzzRangeBarP10);
            resources.ApplyResources(this.groupBoxDispSetup, "groupBoxDispSetup");
            this.groupBoxDispSetup.Name = "groupBoxDispSetup";
            this.groupBoxDispSetup.TabStop = false;
            this.groupBoxDispSetup.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBoxDispSetup_Paint);
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.radioButtonP10CheckLimits);
            this.groupBox10.Controls.Add(this.radioButtonP10AdjustLimits);
            resources.ApplyResources(this.groupBox10, "groupBox10");
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.TabStop = false;
            // 
            // radioButtonP10CheckLimits
            // 
            resources.ApplyResources(this.radioButtonP10CheckLimits, "radioButtonP10CheckLimits");
            this.radioButtonP10CheckLimits.Name = "radioButtonP10CheckLimits";
            this.radioButtonP10CheckLimits.UseVisualStyleBackColor = true;
            this.radioButtonP10CheckLimits.CheckedChanged += new System.EventHandler(this.radioButtonP10CheckLimits_CheckedChanged);
            // 
            // radioButtonP10AdjustLimits
            // 
            resources.ApplyResources(this.radioButtonP10AdjustLimits, "radioButtonP10AdjustLimits");
            this.radioButtonP10AdjustLimits.Checked = true;
            this.radioButtonP10AdjustLimits.Name = "radioButtonP10AdjustLimits";
            this.radioButtonP10AdjustLimits.TabStop = true;
            this.radioButtonP10AdjustLimits.UseVisualStyleBackColor = true;
            this.radioButtonP10AdjustLimits.CheckedChanged += new System.EventHandler(this.radioButtonP10AdjustLimits_CheckedChanged);
            // 
            // buttonP10ShowLimitsTable
            // 
            resources.ApplyResources(this.buttonP10ShowLimitsTable, "buttonP10ShowLimitsTable");
            this.buttonP10ShowLimitsTable.Name = "buttonP10ShowLimitsTable";
            this.buttonP10ShowLimitsTable.UseVisualStyleBackColor = true;
            this.buttonP10ShowLimitsTable.Click += new System.EventHandler(this.buttonP10ShowLimitsTable_Click);
            // 
            // radioButtonNoGangSpeed
            // 
            resources.ApplyResources(this.radioButtonNoGangSpeed, "radioButtonNoGangSpeed");
            this.radioButtonNoGangSpeed.Checked = true;
            this.radioButtonNoGangSpeed.Name = "radioButtonNoGangSpeed";
            this.radioButtonNoGangSpeed.TabStop = true;
            this.radioButtonNoGangSpeed.UseVisualStyleBackColor = true;
            this.radioButtonNoGangSpeed.CheckedChanged += new System.EventHandler(this.radioButtonNoGangSpeed_CheckedChanged);
            // 
            // numericUpDownP10SI
            // 
            resources.ApplyResources(this.numericUpDownP10SI, "numericUpDownP10SI");
            this.numericUpDownP10SI.Name = "numericUpDownP10SI";
            this.numericUpDownP10SI.ValueChanged += new System.EventHandler(this.numericUpDownP10SI_ValueChanged);
            // 
            // radioButtonGangSpeeds
            // 
            resources.ApplyResources(this.radioButtonGangSpeeds, "radioButtonGangSpeeds");
            this.radioButtonGangSpeeds.Name = "radioButtonGangSpeeds";
            this.radioButtonGangSpeeds.UseVisualStyleBackColor = true;
            this.radioButtonGangSpeeds.CheckedChanged += new System.EventHandler(this.radioButtonGangSpeeds_CheckedChanged);
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // checkBoxP10RotaryEn
            // 
            resources.ApplyResources(this.checkBoxP10RotaryEn, "checkBoxP10RotaryEn");
            this.checkBoxP10RotaryEn.Name = "checkBoxP10RotaryEn";
            this.checkBoxP10RotaryEn.UseVisualStyleBackColor = true;
            this.checkBoxP10RotaryEn.CheckedChanged += new System.EventHandler(this.checkBoxP10RotaryEn_CheckedChanged);
            // 
            // numericUpDownP10SwPos
            // 
            resources.ApplyResources(this.numericUpDownP10SwPos, "numericUpDownP10SwPos");
            this.numericUpDownP10SwPos.Maximum = new decimal(new int[] { 7, 0, 0, 0 });
            this.numericUpDownP10SwPos.Name = "numericUpDownP10SwPos";
            this.numericUpDownP10SwPos.ValueChanged += new System.EventHandler(this.numericUpDownP10SwPos_ValueChanged);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // zzzzRangeBarP10
            // 
            this.zzzzRangeBarP10.BackColor = System.Drawing.Color.Transparent;
            this.zzzzRangeBarP10.DivisionNum = 50;
            this.zzzzRangeBarP10.HeightOfBar = 6;
            this.zzzzRangeBarP10.HeightOfMark = 18;
            this.zzzzRangeBarP10.HeightOfTick = 4;
            this.zzzzRangeBarP10.InnerColor = System.Drawing.Color.LightGreen;
            this.zzzzRangeBarP10.LabelMaxBox = "Maximum Display Speed";
            this.zzzzRangeBarP10.LabelMinBox = "Minimum Display Speed";
            this.zzzzRangeBarP10.LabelThresholdBox = "Speed Limit";
            this.zzzzRangeBarP10.LeadLinePosition = Zzzz.ZzzzRangeBar.LeadLinePositionEnum.NONE;
            resources.ApplyResources(this.zzzzRangeBarP10, "zzzzRangeBarP10");
            this.zzzzRangeBarP10.MaximumLimit = 169;
            this.zzzzRangeBarP10.MinimumLimit = 0;
            this.zzzzRangeBarP10.Name = "zzzzRangeBarP10";
            this.zzzzRangeBarP10.Orientation = Zzzz.ZzzzRangeBar.RangeBarOrientation.horizontal;
            this.zzzzRangeBarP10.RangeMaximum = 10;
            this.zzzzRangeBarP10.RangeMinimum = 0;
            this.zzzzRangeBarP10.ScaleOrientation = Zzzz.ZzzzRangeBar.TopBottomOrientation.bottom;
            this.zzzzRangeBarP10.ShowThresholdKnob = true;
            this.zzzzRangeBarP10.ThresholdValue = 0;
            this.zzzzRangeBarP10.RangeChanged += new Zzzz.ZzzzRangeBar.RangeChangedEventHandler(this.zzzzRangeBarP10_RangeChanged);
            this.zzzzRangeBarP10.LeadLineChanged += new Zzzz.ZzzzRangeBar.LeadLinePosChangedEventHandler(this.zzzzRangeBarP10_LeadLineChanged);
            // 
            // groupBoxPNL10DispOptions
            // 
            this.groupBoxPNL10DispOptions.Controls.Add(this.radioButtonGoBattery);
            this.groupBoxPNL10DispOptions.Controls.Add(this.radioButtonGoBright);
            resources.ApplyResources(this.groupBoxPNL10DispOptions, "groupBoxPNL10DispOptions");
            this.groupBoxPNL10DispOptions.Name = "groupBoxPNL10DispOptions";
            this.groupBoxPNL10DispOptions.TabStop = false;
            // 
            // radioButtonGoBattery
            // 
            resources.ApplyResources(this.radioButtonGoBattery, "radioButtonGoBattery");
            this.radioButtonGoBattery.Name = "radioButtonGoBattery";
            this.radioButtonGoBattery.UseVisualStyleBackColor = true;
            // 
            // radioButtonGoBright
            // 
            resources.ApplyResources(this.radioButtonGoBright, "radioButtonGoBright");
            this.radioButtonGoBright.Checked = true;
            this.radioButtonGoBright.Name = "radioButtonGoBright";
            this.radioButtonGoBright.TabStop = true;
            this.radioButtonGoBright.UseVisualStyleBackColor = true;
            this.radioButtonGoBright.CheckedChanged += new System.EventHandler(this.radioButtonGoBright_CheckedChanged);
            // 
            // groupBoxPNL10OperatingMode
            // 
            this.groupBoxPNL10OperatingMode.Controls.Add(this.radioButtonSS300ModeNormal);
            this.groupBoxPNL10OperatingMode.Controls.Add(this.radioButtonSS300ModeDemo);
            resources.ApplyResources(this.groupBoxPNL10OperatingMode, "groupBoxPNL10OperatingMode");
            this.groupBoxPNL10OperatingMode.Name = "groupBoxPNL10OperatingMode";
            this.groupBoxPNL10OperatingMode.TabStop = false;
            // 
            // radioButtonSS300ModeNormal
            // 
            resources.ApplyResources(this.radioButtonSS300ModeNormal, "radioButtonSS300ModeNormal");
            this.radioButtonSS300ModeNormal.Checked = true;
            this.radioButtonSS300ModeNormal.Name = "radioButtonSS300ModeNormal";
            this.radioButtonSS300ModeNormal.TabStop = true;
            this.radioButtonSS300ModeNormal.UseVisualStyleBackColor = true;
            this.radioButtonSS300ModeNormal.CheckedChanged += new System.EventHandler(this.radioButtonSS300ModeNormal_CheckedChanged);
            // 
            // radioButtonSS300ModeDemo
            // 
            resources.ApplyResources(this.radioButtonSS300ModeDemo, "radioButtonSS300ModeDemo");
            this.radioButtonSS300ModeDemo.Name = "radioButtonSS300ModeDemo";
            this.radioButtonSS300ModeDemo.UseVisualStyleBackColor = true;
            // 
            // groupBoxPNL10Strobe
            // 
            this.groupBoxPNL10Strobe.Controls.Add(this.radioButtonSteadyStrobe);
            this.groupBoxPNL10Strobe.Controls.Add(this.radioButtonBlinkStrobe);
            this.groupBoxPNL10Strobe.Controls.Add(this.checkBoxStrobeHI);
            this.groupBoxPNL10Strobe.Controls.Add(this.checkBoxStrobeSP);
            this.groupBoxPNL10Strobe.Controls.Add(this.label29);
            this.groupBoxPNL10Strobe.Controls.Add(this.label20);
            resources.ApplyResources(this.groupBoxPNL10Strobe, "groupBoxPNL10Strobe");
            this.groupBoxPNL10Strobe.Name = "groupBoxPNL10Strobe";
            this.groupBoxPNL10Strobe.TabStop = false;
            // 
            // radioButtonSteadyStrobe
            // 
            resources.ApplyResources(this.radioButtonSteadyStrobe, "radioButtonSteadyStrobe");
            this.radioButtonSteadyStrobe.Name = "radioButtonSteadyStrobe";
            this.radioButtonSteadyStrobe.TabStop = true;
            this.radioButtonSteadyStrobe.UseVisualStyleBackColor = true;
            // 
            // radioButtonBlinkStrobe
            // 
            resources.ApplyResources(this.radioButtonBlinkStrobe, "radioButtonBlinkStrobe");
            this.radioButtonBlinkStrobe.Name = "radioButtonBlinkStrobe";
            this.radioButtonBlinkStrobe.TabStop = true;
            this.radioButtonBlinkStrobe.UseVisualStyleBackColor = true;
            this.radioButtonBlinkStrobe.CheckedChanged += new System.EventHandler(this.radioButtonBlinkStrobe_CheckedChanged);
            // 
            // checkBoxStrobeHI
            // 
            resources.ApplyResources(this.checkBoxStrobeHI, "checkBoxStrobeHI");
            this.checkBoxStrobeHI.Name = "checkBoxStrobeHI";
            this.checkBoxStrobeHI.UseVisualStyleBackColor = true;
            this.checkBoxStrobeHI.CheckedChanged += new System.EventHandler(this.checkBoxStrobeHI_CheckedChanged);
            // 
            // checkBoxStrobeSP
            // 
            resources.ApplyResources(this.checkBoxStrobeSP, "checkBoxStrobeSP");
            this.checkBoxStrobeSP.Name = "checkBoxStrobeSP";
            this.checkBoxStrobeSP.UseVisualStyleBackColor = true;
            this.checkBoxStrobeSP.CheckedChanged += new System.EventHandler(this.checkBoxStrobeSP_CheckedChanged);
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // tabPageDetAndUnits
            // 
            this.tabPageDetAndUnits.Controls.Add(this.groupBoxSlowFlt);
            this.tabPageDetAndUnits.Controls.Add(this.groupBoxRadarConfigSpeedLimits);
            this.tabPageDetAndUnits.Controls.Add(this.groupBox20);
            this.tabPageDetAndUnits.Controls.Add(this.groupBoxTuningFork);
            this.tabPageDetAndUnits.Controls.Add(this.groupBox16);
            this.tabPageDetAndUnits.Controls.Add(this.groupBox19);
            this.tabPageDetAndUnits.Controls.Add(this.groupBoxDetDir);
            resources.ApplyResources(this.tabPageDetAndUnits, "tabPageDetAndUnits");
            this.tabPageDetAndUnits.Name = "tabPageDetAndUnits";
            this.tabPageDetAndUnits.UseVisualStyleBackColor = true;
            // 
            // groupBoxSlowFlt
            // 
            this.groupBoxSlowFlt.Controls.Add(this.checkBoxExtraFiltEn);
            resources.ApplyResources(this.groupBoxSlowFlt, "groupBoxSlowFlt");
            this.groupBoxSlowFlt.Name = "groupBoxSlowFlt";
            this.groupBoxSlowFlt.TabStop = false;
            // 
            // checkBoxExtraFiltEn
            // 
            resources.ApplyResources(this.checkBoxExtraFiltEn, "checkBoxExtraFiltEn");
            this.checkBoxExtraFiltEn.Name = "checkBoxExtraFiltEn";
            this.checkBoxExtraFiltEn.UseVisualStyleBackColor = true;
            // 
            // groupBoxRadarConfigSpeedLimits
            // 
            this.groupBoxRadarConfigSpeedLimits.Controls.Add(this.label51);
            this.groupBoxRadarConfigSpeedLimits.Controls.Add(this.label48);
            this.groupBoxRadarConfigSpeedLimits.Controls.Add(this.rangeBarRadarLimits);
            resources.ApplyResources(this.groupBoxRadarConfigSpeedLimits, "groupBoxRadarConfigSpeedLimits");
            this.groupBoxRadarConfigSpeedLimits.Name = "groupBoxRadarConfigSpeedLimits";
            this.groupBoxRadarConfigSpeedLimits.TabStop = false;
            // 
            // label51
            // 
            resources.ApplyResources(this.label51, "label51");
            this.label51.Name = "label51";
            // 
            // label48
            // 
            resources.ApplyResources(this.label48, "label48");
            this.label48.Name = "label48";
            // 
            // rangeBarRadarLimits
            // 
            this.rangeBarRadarLimits.DivisionNum = 50;
            this.rangeBarRadarLimits.HeightOfBar = 6;
            this.rangeBarRadarLimits.HeightOfMark = 18;
            this.rangeBarRadarLimits.HeightOfTick = 4;
            this.rangeBarRadarLimits.InnerColor = System.Drawing.Color.LightGreen;
            this.rangeBarRadarLimits.LabelMaxBox = "Maximum Detectable Speed";
            this.rangeBarRadarLimits.LabelMinBox = "Minimum Detectable Speed";
            this.rangeBarRadarLimits.LabelThresholdBox = "Speed Limit";
            this.rangeBarRadarLimits.LeadLinePosition = Zzzz.ZzzzRangeBar.LeadLinePositionEnum.NONE;
            resources.ApplyResources(this.rangeBarRadarLimits, "rangeBarRadarLimits");
            this.rangeBarRadarLimits.MaximumLimit = 169;
            this.rangeBarRadarLimits.MinimumLimit = 0;
            this.rangeBarRadarLimits.Name = "rangeBarRadarLimits";
            this.rangeBarRadarLimits.Orientation = Zzzz.ZzzzRangeBar.RangeBarOrientation.horizontal;
            this.rangeBarRadarLimits.RangeMaximum = 10;
            this.rangeBarRadarLimits.RangeMinimum = 0;
            this.rangeBarRadarLimits.ScaleOrientation = Zzzz.ZzzzRangeBar.TopBottomOrientation.bottom;
            this.rangeBarRadarLimits.ShowThresholdKnob = true;
            this.rangeBarRadarLimits.ThresholdValue = 0;
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.radioButtonSS);
            this.groupBox20.Controls.Add(this.radioButtonSF);
            resources.ApplyResources(this.groupBox20, "groupBox20");
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.TabStop = false;
            // 
            // radioButtonSS
            // 
            resources.ApplyResources(this.radioButtonSS, "radioButtonSS");
            this.radioButtonSS.Name = "radioButtonSS";
            this.radioButtonSS.TabStop = true;
            this.radioButtonSS.UseVisualStyleBackColor = true;
            // 
            // radioButtonSF
            // 
            resources.ApplyResources(this.radioButtonSF, "radioButtonSF");
            this.radioButtonSF.Name = "radioButtonSF";
            this.radioButtonSF.TabStop = true;
            this.radioButtonSF.UseVisualStyleBackColor = true;
            // 
            // groupBoxTuningFork
            // 
            this.groupBoxTuningFork.Controls.Add(this.checkBoxTuningForkEn);
            resources.ApplyResources(this.groupBoxTuningFork, "groupBoxTuningFork");
            this.groupBoxTuningFork.Name = "groupBoxTuningFork";
            this.groupBoxTuningFork.TabStop = false;
            // 
            // checkBoxTuningForkEn
            // 
            resources.ApplyResources(this.checkBoxTuningForkEn, "checkBoxTuningForkEn");
            this.checkBoxTuningForkEn.Name = "checkBoxTuningForkEn";
            this.checkBoxTuningForkEn.UseVisualStyleBackColor = true;
            // 
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.label37);
            this.groupBox16.Controls.Add(this.comboBoxUnits);
            resources.ApplyResources(this.groupBox16, "groupBox16");
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.TabStop = false;
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // comboBoxUnits
            // 
            this.comboBoxUnits.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxUnits, "comboBoxUnits");
            this.comboBoxUnits.Name = "comboBoxUnits";
            this.comboBoxUnits.SelectedIndexChanged += new System.EventHandler(this.comboBoxUnits_SelectedIndexChanged);
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.label35);
            this.groupBox19.Controls.Add(this.label32);
            this.groupBox19.Controls.Add(this.numericUpDownST);
            this.groupBox19.Controls.Add(this.trackBarST);
            resources.ApplyResources(this.groupBox19, "groupBox19");
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.TabStop = false;
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // numericUpDownST
            // 
            this.numericUpDownST.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            resources.ApplyResources(this.numericUpDownST, "numericUpDownST");
            this.numericUpDownST.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDownST.Name = "numericUpDownST";
            this.numericUpDownST.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericUpDownST.ValueChanged += new System.EventHandler(this.numericUpDownST_ValueChanged);
            // 
            // trackBarST
            // 
            resources.ApplyResources(this.trackBarST, "trackBarST");
            this.trackBarST.Maximum = 100;
            this.trackBarST.Name = "trackBarST";
            this.trackBarST.TickFrequency = 5;
            this.trackBarST.Scroll += new System.EventHandler(this.trackBarST_Scroll);
            // 
            // groupBoxDetDir
            // 
            this.groupBoxDetDir.Controls.Add(this.radioButtonDirOutgoing);
            this.groupBoxDetDir.Controls.Add(this.radioButtonDirIncoming);
            resources.ApplyResources(this.groupBoxDetDir, "groupBoxDetDir");
            this.groupBoxDetDir.Name = "groupBoxDetDir";
            this.groupBoxDetDir.TabStop = false;
            // 
            // radioButtonDirOutgoing
            // 
            resources.ApplyResources(this.radioButtonDirOutgoing, "radioButtonDirOutgoing");
            this.radioButtonDirOutgoing.Name = "radioButtonDirOutgoing";
            this.radioButtonDirOutgoing.TabStop = true;
            this.radioButtonDirOutgoing.UseVisualStyleBackColor = true;
            // 
            // radioButtonDirIncoming
            // 
            resources.ApplyResources(this.radioButtonDirIncoming, "radioButtonDirIncoming");
            this.radioButtonDirIncoming.Name = "radioButtonDirIncoming";
            this.radioButtonDirIncoming.TabStop = true;
            this.radioButtonDirIncoming.UseVisualStyleBackColor = true;
            this.radioButtonDirIncoming.CheckedChanged += new System.EventHandler(this.radioButtonDirIncoming_CheckedChanged);
            // 
            // tabPageDataOutput
            // 
            this.tabPageDataOutput.Controls.Add(this.groupBoxOutputRate);
            this.tabPageDataOutput.Controls.Add(this.groupBoxOutputPrecision);
            this.tabPageDataOutput.Controls.Add(this.groupBox21);
            this.tabPageDataOutput.Controls.Add(this.groupBoxSpeedMode);
            resources.ApplyResources(this.tabPageDataOutput, "tabPageDataOutput");
            this.tabPageDataOutput.Name = "tabPageDataOutput";
            this.tabPageDataOutput.UseVisualStyleBackColor = true;
            // 
            // groupBoxOutputRate
            // 
            this.groupBoxOutputRate.Controls.Add(this.labelUpdateRate);
            this.groupBoxOutputRate.Controls.Add(this.label42);
            this.groupBoxOutputRate.Controls.Add(this.radioButtonUpdateFast);
            this.groupBoxOutputRate.Controls.Add(this.radioButtonUpdateNorm);
            resources.ApplyResources(this.groupBoxOutputRate, "groupBoxOutputRate");
            this.groupBoxOutputRate.Name = "groupBoxOutputRate";
            this.groupBoxOutputRate.TabStop = false;
            // 
            // labelUpdateRate
            // 
            resources.ApplyResources(this.labelUpdateRate, "labelUpdateRate");
            this.labelUpdateRate.Name = "labelUpdateRate";
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            // 
            // radioButtonUpdateFast
            // 
            resources.ApplyResources(this.radioButtonUpdateFast, "radioButtonUpdateFast");
            this.radioButtonUpdateFast.Name = "radioButtonUpdateFast";
            this.radioButtonUpdateFast.TabStop = true;
            this.radioButtonUpdateFast.UseVisualStyleBackColor = true;
            // 
            // radioButtonUpdateNorm
            // 
            resources.ApplyResources(this.radioButtonUpdateNorm, "radioButtonUpdateNorm");
            this.radioButtonUpdateNorm.Name = "radioButtonUpdateNorm";
            this.radioButtonUpdateNorm.TabStop = true;
            this.radioButtonUpdateNorm.UseVisualStyleBackColor = true;
            this.radioButtonUpdateNorm.CheckedChanged += new System.EventHandler(this.radioButtonUpdateNorm_CheckedChanged);
            // 
            // groupBoxOutputPrecision
            // 
            this.groupBoxOutputPrecision.Controls.Add(this.label34);
            this.groupBoxOutputPrecision.Controls.Add(this.numericUpDownPrecision);
            resources.ApplyResources(this.groupBoxOutputPrecision, "groupBoxOutputPrecision");
            this.groupBoxOutputPrecision.Name = "groupBoxOutputPrecision";
            this.groupBoxOutputPrecision.TabStop = false;
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // numericUpDownPrecision
            // 
            resources.ApplyResources(this.numericUpDownPrecision, "numericUpDownPrecision");
            this.numericUpDownPrecision.Maximum = new decimal(new int[] { 3, 0, 0, 0 });
            this.numericUpDownPrecision.Name = "numericUpDownPrecision";
            // 
            // groupBox21
            // 
            this.groupBox21.Controls.Add(this.comboBoxAUXBaud);
            this.groupBox21.Controls.Add(this.label39);
            this.groupBox21.Controls.Add(this.label38);
            this.groupBox21.Controls.Add(this.comboBoxAUXbits);
            this.groupBox21.Controls.Add(this.comboBoxPRIbits);
            this.groupBox21.Controls.Add(this.comboBoxPRIBaud);
            this.groupBox21.Controls.Add(this.groupBox22);
            this.groupBox21.Controls.Add(this.checkBoxEnAUXOut);
            this.groupBox21.Controls.Add(this.checkBoxEnPRIOut);
            resources.ApplyResources(this.groupBox21, "groupBox21");
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.TabStop = false;
            // 
            // comboBoxAUXBaud
            // 
            this.comboBoxAUXBaud.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxAUXBaud, "comboBoxAUXBaud");
            this.comboBoxAUXBaud.Name = "comboBoxAUXBaud";
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // comboBoxAUXbits
            // 
            this.comboBoxAUXbits.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxAUXbits, "comboBoxAUXbits");
            this.comboBoxAUXbits.Name = "comboBoxAUXbits";
            // 
            // comboBoxPRIbits
            // 
            this.comboBoxPRIbits.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPRIbits, "comboBoxPRIbits");
            this.comboBoxPRIbits.Name = "comboBoxPRIbits";
            this.comboBoxPRIbits.SelectedIndexChanged += new System.EventHandler(this.comboBoxPRIbits_SelectedIndexChanged);
            // 
            // comboBoxPRIBaud
            // 
            this.comboBoxPRIBaud.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxPRIBaud, "comboBoxPRIBaud");
            this.comboBoxPRIBaud.Name = "comboBoxPRIBaud";
            // 
            // groupBox22
            // 
            this.groupBox22.Controls.Add(this.checkBoxDisplayRSBlinkEn);
            this.groupBox22.Controls.Add(this.checkBoxDisableCountup);
            this.groupBox22.Controls.Add(this.radioButtonFmtBinary);
            this.groupBox22.Controls.Add(this.checkBoxFmtQmark);
            this.groupBox22.Controls.Add(this.checkBoxFmtRptZeros);
            this.groupBox22.Controls.Add(this.radioButtonFmtLeadingS_CRLF);
            this.groupBox22.Controls.Add(this.radioButtonFmtLeadingPlusCRLF);
            this.groupBox22.Controls.Add(this.radioButtonFmtLeadingPlusCR);
            this.groupBox22.Controls.Add(this.radioButtonFmtCRLF);
            this.groupBox22.Controls.Add(this.radioButtonFmtCR);
            resources.ApplyResources(this.groupBox22, "groupBox22");
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.TabStop = false;
            // 
            // checkBoxDisplayRSBlinkEn
            // 
            resources.ApplyResources(this.checkBoxDisplayRSBlinkEn, "checkBoxDisplayRSBlinkEn");
            this.checkBoxDisplayRSBlinkEn.Name = "checkBoxDisplayRSBlinkEn";
            this.checkBoxDisplayRSBlinkEn.UseVisualStyleBackColor = true;
            // 
            // checkBoxDisableCountup
            // 
            resources.ApplyResources(this.checkBoxDisableCountup, "checkBoxDisableCountup");
            this.checkBoxDisableCountup.Name = "checkBoxDisableCountup";
            this.checkBoxDisableCountup.UseVisualStyleBackColor = true;
            // 
            // radioButtonFmtBinary
            // 
            resources.ApplyResources(this.radioButtonFmtBinary, "radioButtonFmtBinary");
            this.radioButtonFmtBinary.Name = "radioButtonFmtBinary";
            this.radioButtonFmtBinary.TabStop = true;
            this.radioButtonFmtBinary.UseVisualStyleBackColor = true;
            // 
            // checkBoxFmtQmark
            // 
            resources.ApplyResources(this.checkBoxFmtQmark, "checkBoxFmtQmark");
            this.checkBoxFmtQmark.Name = "checkBoxFmtQmark";
            this.checkBoxFmtQmark.UseVisualStyleBackColor = true;
            // 
            // checkBoxFmtRptZeros
            // 
            resources.ApplyResources(this.checkBoxFmtRptZeros, "checkBoxFmtRptZeros");
            this.checkBoxFmtRptZeros.Name = "checkBoxFmtRptZeros";
            this.checkBoxFmtRptZeros.UseVisualStyleBackColor = true;
            this.checkBoxFmtRptZeros.CheckedChanged += new System.EventHandler(this.checkBoxFmtRptZeros_CheckedChanged);
            // 
            // radioButtonFmtLeadingS_CRLF
            // 
            resources.ApplyResources(this.radioButtonFmtLeadingS_CRLF, "radioButtonFmtLeadingS_CRLF");
            this.radioButtonFmtLeadingS_CRLF.Name = "radioButtonFmtLeadingS_CRLF";
            this.radioButtonFmtLeadingS_CRLF.TabStop = true;
            this.radioButtonFmtLeadingS_CRLF.UseVisualStyleBackColor = true;
            // 
            // radioButtonFmtLeadingPlusCRLF
            // 
            resources.ApplyResources(this.radioButtonFmtLeadingPlusCRLF, "radioButtonFmtLeadingPlusCRLF");
            this.radioButtonFmtLeadingPlusCRLF.Name = "radioButtonFmtLeadingPlusCRLF";
            this.radioButtonFmtLeadingPlusCRLF.TabStop = true;
            this.radioButtonFmtLeadingPlusCRLF.UseVisualStyleBackColor = true;
            // 
            // radioButtonFmtLeadingPlusCR
            // 
            resources.ApplyResources(this.radioButtonFmtLeadingPlusCR, "radioButtonFmtLeadingPlusCR");
            this.radioButtonFmtLeadingPlusCR.Name = "radioButtonFmtLeadingPlusCR";
            this.radioButtonFmtLeadingPlusCR.TabStop = true;
            this.radioButtonFmtLeadingPlusCR.UseVisualStyleBackColor = true;
            // 
            // radioButtonFmtCRLF
            // 
            resources.ApplyResources(this.radioButtonFmtCRLF, "radioButtonFmtCRLF");
            this.radioButtonFmtCRLF.Name = "radioButtonFmtCRLF";
            this.radioButtonFmtCRLF.TabStop = true;
            this.radioButtonFmtCRLF.UseVisualStyleBackColor = true;
            // 
            // radioButtonFmtCR
            // 
            resources.ApplyResources(this.radioButtonFmtCR, "radioButtonFmtCR");
            this.radioButtonFmtCR.Name = "radioButtonFmtCR";
            this.radioButtonFmtCR.TabStop = true;
            this.radioButtonFmtCR.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnAUXOut
            // 
            resources.ApplyResources(this.checkBoxEnAUXOut, "checkBoxEnAUXOut");
            this.checkBoxEnAUXOut.Name = "checkBoxEnAUXOut";
            this.checkBoxEnAUXOut.UseVisualStyleBackColor = true;
            // 
            // checkBoxEnPRIOut
            // 
            resources.ApplyResources(this.checkBoxEnPRIOut, "checkBoxEnPRIOut");
            this.checkBoxEnPRIOut.Name = "checkBoxEnPRIOut";
            this.checkBoxEnPRIOut.UseVisualStyleBackColor = true;
            // 
            // groupBoxSpeedMode
            // 
            this.groupBoxSpeedMode.Controls.Add(this.label50);
            this.groupBoxSpeedMode.Controls.Add(this.label44);
            this.groupBoxSpeedMode.Controls.Add(this.radioButtonOpAvg);
            this.groupBoxSpeedMode.Controls.Add(this.numericUpDownTA);
            this.groupBoxSpeedMode.Controls.Add(this.radioButtonOpSpeed);
            resources.ApplyResources(this.groupBoxSpeedMode, "groupBoxSpeedMode");
            this.groupBoxSpeedMode.Name = "groupBoxSpeedMode";
            this.groupBoxSpeedMode.TabStop = false;
            // 
            // label50
            // 
            resources.ApplyResources(this.label50, "label50");
            this.label50.Name = "label50";
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            // 
            // radioButtonOpAvg
            // 
            resources.ApplyResources(this.radioButtonOpAvg, "radioButtonOpAvg");
            this.radioButtonOpAvg.Name = "radioButtonOpAvg";
            this.radioButtonOpAvg.TabStop = true;
            this.radioButtonOpAvg.UseVisualStyleBackColor = true;
            // 
            // numericUpDownTA
            // 
            this.numericUpDownTA.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            resources.ApplyResources(this.numericUpDownTA, "numericUpDownTA");
            this.numericUpDownTA.Maximum = new decimal(new int[] { 900, 0, 0, 0 });
            this.numericUpDownTA.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDownTA.Name = "numericUpDownTA";
            this.numericUpDownTA.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // radioButtonOpSpeed
            // 
            resources.ApplyResources(this.radioButtonOpSpeed, "radioButtonOpSpeed");
            this.radioButtonOpSpeed.Name = "radioButtonOpSpeed";
            this.radioButtonOpSpeed.TabStop = true;
            this.radioButtonOpSpeed.UseVisualStyleBackColor = true;
            // 
            // tabPageHWandIO
            // 
            this.tabPageHWandIO.Controls.Add(this.groupBoxTestLEDs);
            this.tabPageHWandIO.Controls.Add(this.groupBoxRS232PwrConfig);
            this.tabPageHWandIO.Controls.Add(this.groupBox1);
            this.tabPageHWandIO.Controls.Add(this.groupBoxPNL10ExpConOption);
            this.tabPageHWandIO.Controls.Add(this.groupBoxRotarySW);
            this.tabPageHWandIO.Controls.Add(this.groupBox3);
            this.tabPageHWandIO.Controls.Add(this.groupBox29);
            this.tabPageHWandIO.Controls.Add(this.groupBoxTriggerOpConfig);
            this.tabPageHWandIO.Controls.Add(this.groupBoxLightSensor);
            resources.ApplyResources(this.tabPageHWandIO, "tabPageHWandIO");
            this.tabPageHWandIO.Name = "tabPageHWandIO";
            this.tabPageHWandIO.UseVisualStyleBackColor = true;
            // 
            // groupBoxTestLEDs
            // 
            this.groupBoxTestLEDs.Controls.Add(this.buttonPnl10TestLEDOff);
            this.groupBoxTestLEDs.Controls.Add(this.buttonPnl10TestLED);
            this.groupBoxTestLEDs.Controls.Add(this.label66);
            this.groupBoxTestLEDs.Controls.Add(this.numUpDnPnl10BrightTest);
            resources.ApplyResources(this.groupBoxTestLEDs, "groupBoxTestLEDs");
            this.groupBoxTestLEDs.Name = "groupBoxTestLEDs";
            this.groupBoxTestLEDs.TabStop = false;
            // 
            // buttonPnl10TestLEDOff
            // 
            resources.ApplyResources(this.buttonPnl10TestLEDOff, "buttonPnl10TestLEDOff");
            this.buttonPnl10TestLEDOff.Name = "buttonPnl10TestLEDOff";
            this.buttonPnl10TestLEDOff.UseVisualStyleBackColor = true;
            this.buttonPnl10TestLEDOff.Click += new System.EventHandler(this.buttonPnl10TestLEDOff_Click);
            // 
            // buttonPnl10TestLED
            // 
            resources.ApplyResources(this.buttonPnl10TestLED, "buttonPnl10TestLED");
            this.buttonPnl10TestLED.Name = "buttonPnl10TestLED";
            this.buttonPnl10TestLED.UseVisualStyleBackColor = true;
            this.buttonPnl10TestLED.Click += new System.EventHandler(this.buttonPnl10TestLED_Click);
            // 
            // label66
            // 
            resources.ApplyResources(this.label66, "label66");
            this.label66.Name = "label66";
            // 
            // numUpDnPnl10BrightTest
            // 
            this.numUpDnPnl10BrightTest.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            resources.ApplyResources(this.numUpDnPnl10BrightTest, "numUpDnPnl10BrightTest");
            this.numUpDnPnl10BrightTest.Name = "numUpDnPnl10BrightTest";
            this.numUpDnPnl10BrightTest.Value = new decimal(new int[] { 35, 0, 0, 0 });
            // 
            // groupBoxRS232PwrConfig
            // 
            this.groupBoxRS232PwrConfig.Controls.Add(this.radioButtonRS232CableDet);
            this.groupBoxRS232PwrConfig.Controls.Add(this.radioButtonRS232On);
            resources.ApplyResources(this.groupBoxRS232PwrConfig, "groupBoxRS232PwrConfig");
            this.groupBoxRS232PwrConfig.Name = "groupBoxRS232PwrConfig";
            this.groupBoxRS232PwrConfig.TabStop = false;
            // 
            // radioButtonRS232CableDet
            // 
            resources.ApplyResources(this.radioButtonRS232CableDet, "radioButtonRS232CableDet");
            this.radioButtonRS232CableDet.Name = "radioButtonRS232CableDet";
            this.radioButtonRS232CableDet.TabStop = true;
            this.radioButtonRS232CableDet.UseVisualStyleBackColor = true;
            // 
            // radioButtonRS232On
            // 
            resources.ApplyResources(this.radioButtonRS232On, "radioButtonRS232On");
            this.radioButtonRS232On.Name = "radioButtonRS232On";
            this.radioButtonRS232On.TabStop = true;
            this.radioButtonRS232On.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonReadRadarVT);
            this.groupBox1.Controls.Add(this.buttonCalRadarTemp);
            this.groupBox1.Controls.Add(this.labelTemperature);
            this.groupBox1.Controls.Add(this.label45);
            this.groupBox1.Controls.Add(this.labelVcc);
            this.groupBox1.Controls.Add(this.label43);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // buttonReadRadarVT
            // 
            resources.ApplyResources(this.buttonReadRadarVT, "buttonReadRadarVT");
            this.buttonReadRadarVT.Name = "buttonReadRadarVT";
            this.buttonReadRadarVT.UseVisualStyleBackColor = true;
            this.buttonReadRadarVT.Click += new System.EventHandler(this.buttonReadRadarVT_Click);
            // 
            // buttonCalRadarTemp
            // 
            resources.ApplyResources(this.buttonCalRadarTemp, "buttonCalRadarTemp");
            this.buttonCalRadarTemp.Name = "buttonCalRadarTemp";
            this.buttonCalRadarTemp.UseVisualStyleBackColor = true;
            this.buttonCalRadarTemp.Click += new System.EventHandler(this.buttonCalRadarTemp_Click);
            // 
            // labelTemperature
            // 
            resources.ApplyResources(this.labelTemperature, "labelTemperature");
            this.labelTemperature.Name = "labelTemperature";
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            // 
            // labelVcc
            // 
            resources.ApplyResources(this.labelVcc, "labelVcc");
            this.labelVcc.Name = "labelVcc";
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            // 
            // groupBoxPNL10ExpConOption
            // 
            this.groupBoxPNL10ExpConOption.Controls.Add(this.radioButtonPNL10ExpThankYou);
            this.groupBoxPNL10ExpConOption.Controls.Add(this.radioButtonPNL10Exp3digit);
            resources.ApplyResources(this.groupBoxPNL10ExpConOption, "groupBoxPNL10ExpConOption");
            this.groupBoxPNL10ExpConOption.Name = "groupBoxPNL10ExpConOption";
            this.groupBoxPNL10ExpConOption.TabStop = false;
            // 
            // radioButtonPNL10ExpThankYou
            // 
            resources.ApplyResources(this.radioButtonPNL10ExpThankYou, "radioButtonPNL10ExpThankYou");
            this.radioButtonPNL10ExpThankYou.Name = "radioButtonPNL10ExpThankYou";
            this.radioButtonPNL10ExpThankYou.TabStop = true;
            this.radioButtonPNL10ExpThankYou.UseVisualStyleBackColor = true;
            // 
            // radioButtonPNL10Exp3digit
            // 
            resources.ApplyResources(this.radioButtonPNL10Exp3digit, "radioButtonPNL10Exp3digit");
            this.radioButtonPNL10Exp3digit.Name = "radioButtonPNL10Exp3digit";
            this.radioButtonPNL10Exp3digit.TabStop = true;
            this.radioButtonPNL10Exp3digit.UseVisualStyleBackColor = true;
            // 
            // groupBoxRotarySW
            // 
            this.groupBoxRotarySW.Controls.Add(this.checkBoxShowRotaryIF);
            resources.ApplyResources(this.groupBoxRotarySW, "groupBoxRotarySW");
            this.groupBoxRotarySW.Name = "groupBoxRotarySW";
            this.groupBoxRotarySW.TabStop = false;
            // 
            // checkBoxShowRotaryIF
            // 
            resources.ApplyResources(this.checkBoxShowRotaryIF, "checkBoxShowRotaryIF");
            this.checkBoxShowRotaryIF.Name = "checkBoxShowRotaryIF";
            this.checkBoxShowRotaryIF.UseVisualStyleBackColor = true;
            this.checkBoxShowRotaryIF.CheckedChanged += new System.EventHandler(this.checkBoxShowRotaryIF_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.checkBoxDisableMWTX);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // checkBoxDisableMWTX
            // 
            resources.ApplyResources(this.checkBoxDisableMWTX, "checkBoxDisableMWTX");
            this.checkBoxDisableMWTX.Name = "checkBoxDisableMWTX";
            this.checkBoxDisableMWTX.UseVisualStyleBackColor = true;
            // 
            // groupBox29
            // 
            this.groupBox29.Controls.Add(this.checkBoxPwrDnEn);
            resources.ApplyResources(this.groupBox29, "groupBox29");
            this.groupBox29.Name = "groupBox29";
            this.groupBox29.TabStop = false;
            // 
            // checkBoxPwrDnEn
            // 
            resources.ApplyResources(this.checkBoxPwrDnEn, "checkBoxPwrDnEn");
            this.checkBoxPwrDnEn.Name = "checkBoxPwrDnEn";
            this.checkBoxPwrDnEn.UseVisualStyleBackColor = true;
            // 
            // groupBoxTriggerOpConfig
            // 
            this.groupBoxTriggerOpConfig.Controls.Add(this.checkBoxSplitTrig);
            this.groupBoxTriggerOpConfig.Controls.Add(this.numericUpDownHT);
            this.groupBoxTriggerOpConfig.Controls.Add(this.label30);
            this.groupBoxTriggerOpConfig.Controls.Add(this.label52);
            this.groupBoxTriggerOpConfig.Controls.Add(this.groupBox25);
            this.groupBoxTriggerOpConfig.Controls.Add(this.groupBox24);
            resources.ApplyResources(this.groupBoxTriggerOpConfig, "groupBoxTriggerOpConfig");
            this.groupBoxTriggerOpConfig.Name = "groupBoxTriggerOpConfig";
            this.groupBoxTriggerOpConfig.TabStop = false;
            // 
            // checkBoxSplitTrig
            // 
            resources.ApplyResources(this.checkBoxSplitTrig, "checkBoxSplitTrig");
            this.checkBoxSplitTrig.Name = "checkBoxSplitTrig";
            this.checkBoxSplitTrig.UseVisualStyleBackColor = true;
            this.checkBoxSplitTrig.CheckedChanged += new System.EventHandler(this.checkBoxSplitTrig_CheckedChanged);
            // 
            // numericUpDownHT
            // 
            resources.ApplyResources(this.numericUpDownHT, "numericUpDownHT");
            this.numericUpDownHT.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.numericUpDownHT.Name = "numericUpDownHT";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // label52
            // 
            resources.ApplyResources(this.label52, "label52");
            this.label52.Name = "label52";
            // 
            // groupBox25
            // 
            this.groupBox25.Controls.Add(this.checkBoxTrig2Blink);
            this.groupBox25.Controls.Add(this.checkBoxTrig2EnPWM);
            this.groupBox25.Controls.Add(this.checkBoxTrig2Low);
            resources.ApplyResources(this.groupBox25, "groupBox25");
            this.groupBox25.Name = "groupBox25";
            this.groupBox25.TabStop = false;
            // 
            // checkBoxTrig2Blink
            // 
            resources.ApplyResources(this.checkBoxTrig2Blink, "checkBoxTrig2Blink");
            this.checkBoxTrig2Blink.Name = "checkBoxTrig2Blink";
            this.checkBoxTrig2Blink.UseVisualStyleBackColor = true;
            this.checkBoxTrig2Blink.CheckedChanged += new System.EventHandler(this.checkBoxTrig2Blink_CheckedChanged);
            // 
            // checkBoxTrig2EnPWM
            // 
            resources.ApplyResources(this.checkBoxTrig2EnPWM, "checkBoxTrig2EnPWM");
            this.checkBoxTrig2EnPWM.Name = "checkBoxTrig2EnPWM";
            this.checkBoxTrig2EnPWM.UseVisualStyleBackColor = true;
            // 
            // checkBoxTrig2Low
            // 
            resources.ApplyResources(this.checkBoxTrig2Low, "checkBoxTrig2Low");
            this.checkBoxTrig2Low.Name = "checkBoxTrig2Low";
            this.checkBoxTrig2Low.UseVisualStyleBackColor = true;
            // 
            // groupBox24
            // 
            this.groupBox24.Controls.Add(this.checkBoxTrig1Blink);
            this.groupBox24.Controls.Add(this.checkBoxTrig1EnPWM);
            this.groupBox24.Controls.Add(this.checkBoxTrig1Low);
            resources.ApplyResources(this.groupBox24, "groupBox24");
            this.groupBox24.Name = "groupBox24";
            this.groupBox24.TabStop = false;
            // 
            // checkBoxTrig1Blink
            // 
            resources.ApplyResources(this.checkBoxTrig1Blink, "checkBoxTrig1Blink");
            this.checkBoxTrig1Blink.Name = "checkBoxTrig1Blink";
            this.checkBoxTrig1Blink.UseVisualStyleBackColor = true;
            this.checkBoxTrig1Blink.CheckedChanged += new System.EventHandler(this.checkBoxTrig1Blink_CheckedChanged);
            // 
            // checkBoxTrig1EnPWM
            // 
            resources.ApplyResources(this.checkBoxTrig1EnPWM, "checkBoxTrig1EnPWM");
            this.checkBoxTrig1EnPWM.Name = "checkBoxTrig1EnPWM";
            this.checkBoxTrig1EnPWM.UseVisualStyleBackColor = true;
            // 
            // checkBoxTrig1Low
            // 
            resources.ApplyResources(this.checkBoxTrig1Low, "checkBoxTrig1Low");
            this.checkBoxTrig1Low.Name = "checkBoxTrig1Low";
            this.checkBoxTrig1Low.UseVisualStyleBackColor = true;
            // 
            // groupBoxLightSensor
            // 
            this.groupBoxLightSensor.Controls.Add(this.radioButtonIC);
            this.groupBoxLightSensor.Controls.Add(this.radioButtonLDR);
            resources.ApplyResources(this.groupBoxLightSensor, "groupBoxLightSensor");
            this.groupBoxLightSensor.Name = "groupBoxLightSensor";
            this.groupBoxLightSensor.TabStop = false;
            // 
            // radioButtonIC
            // 
            resources.ApplyResources(this.radioButtonIC, "radioButtonIC");
            this.radioButtonIC.Name = "radioButtonIC";
            this.radioButtonIC.TabStop = true;
            this.radioButtonIC.UseVisualStyleBackColor = true;
            // 
            // radioButtonLDR
            // 
            resources.ApplyResources(this.radioButtonLDR, "radioButtonLDR");
            this.radioButtonLDR.Name = "radioButtonLDR";
            this.radioButtonLDR.TabStop = true;
            this.radioButtonLDR.UseVisualStyleBackColor = true;
            // 
            // tabPageRadarStats
            // 
            this.tabPageRadarStats.Controls.Add(this.groupBoxTrainFilter);
            this.tabPageRadarStats.Controls.Add(this.groupBoxBN);
            this.tabPageRadarStats.Controls.Add(this.checkBoxTrainFltEn);
            resources.ApplyResources(this.tabPageRadarStats, "tabPageRadarStats");
            this.tabPageRadarStats.Name = "tabPageRadarStats";
            this.tabPageRadarStats.UseVisualStyleBackColor = true;
            // 
            // groupBoxTrainFilter
            // 
            this.groupBoxTrainFilter.Controls.Add(this.checkBox1);
            this.groupBoxTrainFilter.Controls.Add(this.groupBox8);
            this.groupBoxTrainFilter.Controls.Add(this.label19);
            this.groupBoxTrainFilter.Controls.Add(this.label23);
            this.groupBoxTrainFilter.Controls.Add(this.comboBoxSFMinTravel);
            this.groupBoxTrainFilter.Controls.Add(this.label22);
            this.groupBoxTrainFilter.Controls.Add(this.comboBoxSFMinMagnitude);
            resources.ApplyResources(this.groupBoxTrainFilter, "groupBoxTrainFilter");
            this.groupBoxTrainFilter.Name = "groupBoxTrainFilter";
            this.groupBoxTrainFilter.TabStop = false;
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.label41);
            this.groupBox8.Controls.Add(this.label31);
            this.groupBox8.Controls.Add(this.label33);
            this.groupBox8.Controls.Add(this.label36);
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // comboBoxSFMinTravel
            // 
            this.comboBoxSFMinTravel.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxSFMinTravel, "comboBoxSFMinTravel");
            this.comboBoxSFMinTravel.Name = "comboBoxSFMinTravel";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // comboBoxSFMinMagnitude
            // 
            this.comboBoxSFMinMagnitude.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxSFMinMagnitude, "comboBoxSFMinMagnitude");
            this.comboBoxSFMinMagnitude.Name = "comboBoxSFMinMagnitude";
            // 
            // groupBoxBN
            // 
            this.groupBoxBN.Controls.Add(this.groupBox7);
            this.groupBoxBN.Controls.Add(this.groupBox5);
            this.groupBoxBN.Controls.Add(this.label49);
            this.groupBoxBN.Controls.Add(this.label47);
            this.groupBoxBN.Controls.Add(this.numericUpDownBN);
            resources.ApplyResources(this.groupBoxBN, "groupBoxBN");
            this.groupBoxBN.Name = "groupBoxBN";
            this.groupBoxBN.TabStop = false;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label26);
            this.groupBox7.Controls.Add(this.checkBoxEnableHiResStats);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // checkBoxEnableHiResStats
            // 
            resources.ApplyResources(this.checkBoxEnableHiResStats, "checkBoxEnableHiResStats");
            this.checkBoxEnableHiResStats.Name = "checkBoxEnableHiResStats";
            this.checkBoxEnableHiResStats.UseVisualStyleBackColor = true;
            this.checkBoxEnableHiResStats.CheckedChanged += new System.EventHandler(this.checkBoxEnableHiResStats_CheckedChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label25);
            this.groupBox5.Controls.Add(this.checkBoxRainFilter);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // checkBoxRainFilter
            // 
            resources.ApplyResources(this.checkBoxRainFilter, "checkBoxRainFilter");
            this.checkBoxRainFilter.Name = "checkBoxRainFilter";
            this.checkBoxRainFilter.UseVisualStyleBackColor = true;
            // 
            // label49
            // 
            resources.ApplyResources(this.label49, "label49");
            this.label49.Name = "label49";
            // 
            // label47
            // 
            resources.ApplyResources(this.label47, "label47");
            this.label47.Name = "label47";
            // 
            // numericUpDownBN
            // 
            resources.ApplyResources(this.numericUpDownBN, "numericUpDownBN");
            this.numericUpDownBN.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            this.numericUpDownBN.Name = "numericUpDownBN";
            // 
            // checkBoxTrainFltEn
            // 
            resources.ApplyResources(this.checkBoxTrainFltEn, "checkBoxTrainFltEn");
            this.checkBoxTrainFltEn.Name = "checkBoxTrainFltEn";
            this.checkBoxTrainFltEn.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tabControlRadarSetup);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.buttonGeneralSetupMore);
            this.splitContainer1.Panel2.Controls.Add(this.saveChangesButton);
            // 
            // buttonGeneralSetupMore
            // 
            resources.ApplyResources(this.buttonGeneralSetupMore, "buttonGeneralSetupMore");
            this.buttonGeneralSetupMore.Name = "buttonGeneralSetupMore";
            this.buttonGeneralSetupMore.UseVisualStyleBackColor = true;
            this.buttonGeneralSetupMore.Click += new System.EventHandler(this.buttonGeneralSetupMore_Click);
            // 
            // saveChangesButton
            // 
            resources.ApplyResources(this.saveChangesButton, "saveChangesButton");
            this.saveChangesButton.Name = "saveChangesButton";
            this.saveChangesButton.UseVisualStyleBackColor = true;
            this.saveChangesButton.Click += new System.EventHandler(this.saveChangesButton_Click);
            // 
            // SS300SetupUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "SS300SetupUI";
            this.tabControlRadarSetup.ResumeLayout(false);
            this.tabPagePNL10DispSetup.ResumeLayout(false);
            this.groupBoxDispSetup.ResumeLayout(false);
            this.groupBoxDispSetup.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownP10SI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownP10SwPos)).EndInit();
            this.groupBoxPNL10DispOptions.ResumeLayout(false);
            this.groupBoxPNL10DispOptions.PerformLayout();
            this.groupBoxPNL10OperatingMode.ResumeLayout(false);
            this.groupBoxPNL10OperatingMode.PerformLayout();
            this.groupBoxPNL10Strobe.ResumeLayout(false);
            this.groupBoxPNL10Strobe.PerformLayout();
            this.tabPageDetAndUnits.ResumeLayout(false);
            this.groupBoxSlowFlt.ResumeLayout(false);
            this.groupBoxSlowFlt.PerformLayout();
            this.groupBoxRadarConfigSpeedLimits.ResumeLayout(false);
            this.groupBoxRadarConfigSpeedLimits.PerformLayout();
            this.groupBox20.ResumeLayout(false);
            this.groupBox20.PerformLayout();
            this.groupBoxTuningFork.ResumeLayout(false);
            this.groupBoxTuningFork.PerformLayout();
            this.groupBox16.ResumeLayout(false);
            this.groupBox16.PerformLayout();
            this.groupBox19.ResumeLayout(false);
            this.groupBox19.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownST)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarST)).EndInit();
            this.groupBoxDetDir.ResumeLayout(false);
            this.groupBoxDetDir.PerformLayout();
            this.tabPageDataOutput.ResumeLayout(false);
            this.groupBoxOutputRate.ResumeLayout(false);
            this.groupBoxOutputRate.PerformLayout();
            this.groupBoxOutputPrecision.ResumeLayout(false);
            this.groupBoxOutputPrecision.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPrecision)).EndInit();
            this.groupBox21.ResumeLayout(false);
            this.groupBox21.PerformLayout();
            this.groupBox22.ResumeLayout(false);
            this.groupBox22.PerformLayout();
            this.groupBoxSpeedMode.ResumeLayout(false);
            this.groupBoxSpeedMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTA)).EndInit();
            this.tabPageHWandIO.ResumeLayout(false);
            this.groupBoxTestLEDs.ResumeLayout(false);
            this.groupBoxTestLEDs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpDnPnl10BrightTest)).EndInit();
            this.groupBoxRS232PwrConfig.ResumeLayout(false);
            this.groupBoxRS232PwrConfig.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxPNL10ExpConOption.ResumeLayout(false);
            this.groupBoxRotarySW.ResumeLayout(false);
            this.groupBoxRotarySW.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox29.ResumeLayout(false);
            this.groupBox29.PerformLayout();
            this.groupBoxTriggerOpConfig.ResumeLayout(false);
            this.groupBoxTriggerOpConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHT)).EndInit();
            this.groupBox25.ResumeLayout(false);
            this.groupBox25.PerformLayout();
            this.groupBox24.ResumeLayout(false);
            this.groupBox24.PerformLayout();
            this.groupBoxLightSensor.ResumeLayout(false);
            this.groupBoxLightSensor.PerformLayout();
            this.tabPageRadarStats.ResumeLayout(false);
            this.tabPageRadarStats.PerformLayout();
            this.groupBoxTrainFilter.ResumeLayout(false);
            this.groupBoxTrainFilter.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBoxBN.ResumeLayout(false);
            this.groupBoxBN.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBN)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Holds the setup pages. The PNL10 page is removed and inserted at index 0 at runtime, so
        /// page indexes are not fixed.
        /// </summary>
        private System.Windows.Forms.TabControl tabControlRadarSetup;
        private System.Windows.Forms.TabPage tabPageDetAndUnits;
        private System.Windows.Forms.GroupBox groupBoxSlowFlt;
        private System.Windows.Forms.CheckBox checkBoxExtraFiltEn;
        /// <summary>
        /// Its children are hidden and replaced by the "overridemessage" label whenever the extra
        /// tab takes over the speed limits.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxRadarConfigSpeedLimits;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label48;
        /// <summary>
        /// Detection slider: the selected band is LO..HI and the threshold knob is SP. Its scale
        /// comes from the model each time InternalInitGui runs.
        /// </summary>
        private Zzzz.ZzzzRangeBar rangeBarRadarLimits;
        private System.Windows.Forms.GroupBox groupBox20;
        private System.Windows.Forms.RadioButton radioButtonSS;
        private System.Windows.Forms.RadioButton radioButtonSF;
        private System.Windows.Forms.GroupBox groupBoxTuningFork;
        private System.Windows.Forms.CheckBox checkBoxTuningForkEn;
        private System.Windows.Forms.GroupBox groupBox16;
        private System.Windows.Forms.Label label37;
        /// <summary>
        /// Filled from radarunitstringarr; SelectedIndex is the units enum value.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxUnits;
        private System.Windows.Forms.GroupBox groupBox19;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label32;
        /// <summary>
        /// Mirrors trackBarST; a value of 100 is stored as ST 99.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownST;
        /// <summary>
        /// Range 10 to 100 in ticks of 5, set again by InternalInitGui.
        /// </summary>
        private System.Windows.Forms.TrackBar trackBarST;
        private System.Windows.Forms.GroupBox groupBoxDetDir;
        private System.Windows.Forms.RadioButton radioButtonDirOutgoing;
        private System.Windows.Forms.RadioButton radioButtonDirIncoming;
        private System.Windows.Forms.TabPage tabPageDataOutput;
        private System.Windows.Forms.GroupBox groupBoxOutputRate;
        private System.Windows.Forms.Label labelUpdateRate;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.RadioButton radioButtonUpdateFast;
        private System.Windows.Forms.RadioButton radioButtonUpdateNorm;
        private System.Windows.Forms.GroupBox groupBoxOutputPrecision;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.NumericUpDown numericUpDownPrecision;
        private System.Windows.Forms.GroupBox groupBox21;
        private System.Windows.Forms.ComboBox comboBoxAUXBaud;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.ComboBox comboBoxAUXbits;
        /// <summary>
        /// Its index order must follow consoleFmtBitsPartiyEnum, and its selected string is passed
        /// to every output-format setter.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxPRIbits;
        private System.Windows.Forms.ComboBox comboBoxPRIBaud;
        private System.Windows.Forms.GroupBox groupBox22;
        private System.Windows.Forms.CheckBox checkBoxDisplayRSBlinkEn;
        private System.Windows.Forms.CheckBox checkBoxDisableCountup;
        private System.Windows.Forms.RadioButton radioButtonFmtBinary;
        /// <summary>
        /// Checked means the leading question mark is not suppressed; it is disabled and cleared
        /// while repeated zeros are off.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxFmtQmark;
        private System.Windows.Forms.CheckBox checkBoxFmtRptZeros;
        private System.Windows.Forms.RadioButton radioButtonFmtLeadingS_CRLF;
        private System.Windows.Forms.RadioButton radioButtonFmtLeadingPlusCRLF;
        private System.Windows.Forms.RadioButton radioButtonFmtLeadingPlusCR;
        private System.Windows.Forms.RadioButton radioButtonFmtCRLF;
        private System.Windows.Forms.RadioButton radioButtonFmtCR;
        private System.Windows.Forms.CheckBox checkBoxEnAUXOut;
        private System.Windows.Forms.CheckBox checkBoxEnPRIOut;
        private System.Windows.Forms.GroupBox groupBoxSpeedMode;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.RadioButton radioButtonOpAvg;
        /// <summary>
        /// Designer range 10 to 900 in steps of 5, written as TA only while enabled.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownTA;
        private System.Windows.Forms.RadioButton radioButtonOpSpeed;
        private System.Windows.Forms.TabPage tabPageHWandIO;
        private System.Windows.Forms.GroupBox groupBoxTestLEDs;
        private System.Windows.Forms.Button buttonPnl10TestLEDOff;
        private System.Windows.Forms.Button buttonPnl10TestLED;
        private System.Windows.Forms.Label label66;
        /// <summary>
        /// Brightness percent for the PNL10 LED test, default 35.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numUpDnPnl10BrightTest;
        private System.Windows.Forms.GroupBox groupBoxRS232PwrConfig;
        private System.Windows.Forms.RadioButton radioButtonRS232CableDet;
        private System.Windows.Forms.RadioButton radioButtonRS232On;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonReadRadarVT;
        private System.Windows.Forms.Button buttonCalRadarTemp;
        private System.Windows.Forms.Label labelTemperature;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label labelVcc;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.GroupBox groupBoxPNL10ExpConOption;
        private System.Windows.Forms.RadioButton radioButtonPNL10ExpThankYou;
        private System.Windows.Forms.RadioButton radioButtonPNL10Exp3digit;
        private System.Windows.Forms.GroupBox groupBoxRotarySW;
        /// <summary>
        /// On SS300 radars, lets the user switch between the detection slider and the Detection
        /// Limits tab.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxShowRotaryIF;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox checkBoxDisableMWTX;
        private System.Windows.Forms.GroupBox groupBox29;
        private System.Windows.Forms.CheckBox checkBoxPwrDnEn;
        private System.Windows.Forms.GroupBox groupBoxTriggerOpConfig;
        private System.Windows.Forms.CheckBox checkBoxSplitTrig;
        /// <summary>
        /// Designer maximum 3600; written as HT only while the trigger group is enabled.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownHT;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.GroupBox groupBox25;
        private System.Windows.Forms.CheckBox checkBoxTrig2Blink;
        private System.Windows.Forms.CheckBox checkBoxTrig2EnPWM;
        private System.Windows.Forms.CheckBox checkBoxTrig2Low;
        private System.Windows.Forms.GroupBox groupBox24;
        private System.Windows.Forms.CheckBox checkBoxTrig1Blink;
        private System.Windows.Forms.CheckBox checkBoxTrig1EnPWM;
        private System.Windows.Forms.CheckBox checkBoxTrig1Low;
        private System.Windows.Forms.GroupBox groupBoxLightSensor;
        private System.Windows.Forms.RadioButton radioButtonIC;
        private System.Windows.Forms.RadioButton radioButtonLDR;
        private System.Windows.Forms.TabPage tabPageRadarStats;
        private System.Windows.Forms.GroupBox groupBoxTrainFilter;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox comboBoxSFMinTravel;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox comboBoxSFMinMagnitude;
        private System.Windows.Forms.GroupBox groupBoxBN;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.CheckBox checkBoxEnableHiResStats;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.CheckBox checkBoxRainFilter;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label47;
        /// <summary>
        /// Designer maximum 30, raised at load when the stored BN is larger.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownBN;
        private System.Windows.Forms.CheckBox checkBoxTrainFltEn;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button saveChangesButton;
        private System.Windows.Forms.Button buttonGeneralSetupMore;
        /// <summary>
        /// Shown only after HideDetectionSliderGroupBox inserts it. Its title switches between the
        /// PNL10 wording and the rotary-switch wording.
        /// </summary>
        private System.Windows.Forms.TabPage tabPagePNL10DispSetup;
        private System.Windows.Forms.GroupBox groupBoxDispSetup;
        private System.Windows.Forms.GroupBox groupBox10;
        /// <summary>
        /// Check mode: previews the limits at a switch position without storing them.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonP10CheckLimits;
        /// <summary>
        /// Adjust mode: the slider edits the stored position-0 limits.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonP10AdjustLimits;
        private System.Windows.Forms.Button buttonP10ShowLimitsTable;
        private System.Windows.Forms.RadioButton radioButtonNoGangSpeed;
        /// <summary>
        /// Per-position increment, stored as SI by updateEffectiveSpeeds.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownP10SI;
        /// <summary>
        /// Ganged mode stores SP and the cutoff as offsets from LO, so all three move with the
        /// switch.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonGangSpeeds;
        private System.Windows.Forms.Label label24;
        /// <summary>
        /// Rotary enable; it decides which storage layout updateEffectiveSpeeds uses.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxP10RotaryEn;
        /// <summary>
        /// Switch position 0 to 7 (designer maximum 7), editable only in check mode.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownP10SwPos;
        private System.Windows.Forms.Label label14;
        /// <summary>
        /// PNL10 limits slider with designer limits 0 to 169, until InitDisplayLimitsSlider calls
        /// SetRangeLimit.
        /// </summary>
        private Zzzz.ZzzzRangeBar zzzzRangeBarP10;
        private System.Windows.Forms.GroupBox groupBoxPNL10DispOptions;
        private System.Windows.Forms.RadioButton radioButtonGoBattery;
        private System.Windows.Forms.RadioButton radioButtonGoBright;
        private System.Windows.Forms.GroupBox groupBoxPNL10OperatingMode;
        private System.Windows.Forms.RadioButton radioButtonSS300ModeNormal;
        private System.Windows.Forms.RadioButton radioButtonSS300ModeDemo;
        private System.Windows.Forms.GroupBox groupBoxPNL10Strobe;
        private System.Windows.Forms.RadioButton radioButtonSteadyStrobe;
        private System.Windows.Forms.RadioButton radioButtonBlinkStrobe;
        private System.Windows.Forms.CheckBox checkBoxStrobeHI;
        private System.Windows.Forms.CheckBox checkBoxStrobeSP;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label20;

        #endregion
    }

}
