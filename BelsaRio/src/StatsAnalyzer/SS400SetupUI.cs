/*
 * Shows an SS400 radar's configuration in a tabbed user control, lets the user edit it, and writes
 * it back to the radar or to a file. initGUI must run first: it keeps the connection and the live
 * radar_interface object, snapshots a copy, and has InternalInitGui load every control from the
 * object. Saving has ApplyGUIChangesToRadarObject copy the controls back into that same object,
 * then writes only the variables that differ from the snapshot. A PNL10/rotary-switch tab is added
 * or removed to match the configuration, and its handlers edit p10ss400 through
 * updateEffectiveSpeeds. The _initDone and initP10CfgToolDone flags make handlers ignore changes
 * the code makes itself.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using BelsaRio.Models.Comm;
using BelsaRio.DAL.Comm;
using BelsaRio.Models;
using BelsaRio.StatsAnalyzer.Internationalization;
using System.Threading;

namespace BelsaRio.StatsAnalyzer
{
    public partial class SS400SetupUI : UserControl
    {
        /// <summary>
        /// Connection used for the temperature and voltage reads, the LED test commands, and the
        /// radar tag, port number and token lines written into saved files.
        /// </summary>
        private radarCommClassThd _comm;
        /// <summary>
        /// Live configuration object that the controls are loaded from and written back into; saves
        /// and file loads change it in place.
        /// </summary>
        private radar_interface _radarInterface;
        /// <summary>
        /// Copy of the configuration taken in initGUI and again after each write to the radar;
        /// SaveGUIConfigToRadar compares against it to find which variables changed.
        /// </summary>
        private radar_interface _radarInterfaceAtInit;
        /// <summary>
        /// Menu shown under the "more" button, holding the view, save-to-file and load-from-file
        /// entries.
        /// </summary>
        private ContextMenu _generalSetupMoreCM;
        /// <summary>
        /// Demo-mode flag captured when the PNL10 tab is set up and after each save;
        /// buttonSaveSS400Changes requests a restart only when the current flag differs from it.
        /// </summary>
        private bool initDemoModeState;
        /// <summary>
        /// False while initSS400ToolForm fills the PNL10 controls, so the
        /// ValueChanged/CheckedChanged handlers that call updateEffectiveSpeeds do not overwrite
        /// p10ss400 with half-set slider values.
        /// </summary>
        private bool initP10CfgToolDone = false;
        /// <summary>
        /// Set by tabPNL10Config_Enter to the same object as _radarInterface; stays null until the
        /// PNL10/rotary tab has been shown. The strobe and brightness handlers use it without a
        /// null check.
        /// </summary>
        private radar_ss400 p10ss400 = null;
        /// <summary>
        /// True only between the end of initGUI and the next initGUI; handlers that return early
        /// when it is false ignore the events fired while the controls are being filled.
        /// </summary>
        private bool _initDone = false;
        /// <summary>
        /// Progress window and its bar, created on first use by showupdate and then hidden and
        /// shown again instead of being rebuilt.
        /// </summary>
        private Form frm;
        private ProgressBar progress;

        /// <summary>
        /// Raised when the user agrees to reboot the radar after a write that needs a restart.
        /// </summary>
        public event ResetRadarAndReconnectRequiredHandler resetRadarAndReconnectEvent;

        /// <summary>
        /// Builds the menu once, then gives the tab control an image list whose "Error" key
        /// EvaluateBlinkModeOptions uses to mark the hardware tab.
        /// </summary>
        public SS400SetupUI()
        {
            InitializeComponent();
            _generalSetupMoreCM = new ContextMenu();
            InitContextMenu();
            ImageList images = new ImageList();
            images.Images.Add("Error", System.Drawing.SystemIcons.Error);
            this.tabControlRadarSetup.ImageList = images;

        }

        /// <summary>
        /// Adds the three items only when the menu is empty, so a second call does not duplicate
        /// them.
        /// </summary>
        private void InitContextMenu()
        {
            if (_generalSetupMoreCM.MenuItems.Count <= 0)
            {
                MenuItem viewiftw = new MenuItem("View Raw GUI config");
                viewiftw.Click += new EventHandler(this.viewcfg_Click);
                MenuItem save = new MenuItem("Save GUI Config to File");
                save.Click += new EventHandler(this.savecfg_Click);
                MenuItem load = new MenuItem("Load Config From File into GUI");
                load.Click += new EventHandler(this.loadcfg_Click);
                _generalSetupMoreCM.MenuItems.AddRange(new MenuItem[] { viewiftw, save, load });
            }
        }

        /// <summary>
        /// Accepts only radar_ss400 configurations; any other type throws ArgumentException.
        /// _initDone is cleared for the whole load and set again only after InternalInitGui
        /// returns.
        /// </summary>
        public void initGUI(radarCommClassThd comm, radar_interface radarInterface)
        {
            if (radarInterface is radar_ss400)
            {
                _initDone = false;
                _comm = comm;
                _radarInterface = radarInterface;
                // Copy made through the radar_ss400 copy constructor, so later edits to
                // _radarInterface do not change the baseline used to detect changed variables.
                _radarInterfaceAtInit = new radar_ss400(_radarInterface as radar_ss400);

                // Reading Handle forces the native tab control to be created before its pages are
                // removed below.
                var h = this.tabControlRadarSetup.Handle;

                //Remove the PNL10 Setup tab before initializing GUI. 
                if (this.tabControlRadarSetup.TabPages.Contains(this.tabPagePNL10DispSetup))
                {
                    // The PNL10 page starts removed on every load; InternalInitGui puts it back at
                    // index 0 through HideDetectionSliderGroupBox when PNL10 or the rotary switch
                    // is active.
                    this.tabControlRadarSetup.TabPages.Remove(this.tabPagePNL10DispSetup);
                }
                // Mono leaves hidden the page that takes the place of a removed selected page.
                this.tabControlRadarSetup.SelectedTab.Show();

                InternalInitGui();
                _initDone = true;
                return;
            }
            throw new ArgumentException("radarInterface must be a radar_ss400 to operate with this control.");
        }

        /// <summary>
        /// Loads every control from _radarInterface. Besides initGUI, it is called again after a
        /// units change and after a file load, so it must tolerate controls that already hold
        /// values and lists.
        /// </summary>
        private void InternalInitGui()
        {

            // Upper limit of the slider is the largest of maxspd, SP and HI, so stored values
            // above maxspd still fit; for example maxspd 100, SP 120, HI 110 gives a limit of 120.
            int rmax = Math.Max(_radarInterface.maxspd, _radarInterface["SP"]);
            rmax = Math.Max(rmax, _radarInterface["HI"]);
            this.rangeBarRadarLimits.SetRangeLimit(_radarInterface.minspd, rmax);
            this.rangeBarRadarLimits.SelectRange(_radarInterface["LO"], _radarInterface["HI"]);
            this.rangeBarRadarLimits.ThresholdValue = _radarInterface["SP"];

            //Speed Units
            if (this.comboBoxUnits.Items.Count == 0)
            {
                this.comboBoxUnits.Items.AddRange(_radarInterface.radarunitstringarr);
            }
            // _initDone is dropped while the unit index is set, because
            // comboBoxUnits_SelectedIndexChanged calls InternalInitGui and would otherwise
            // recurse; the previous value is then restored, not forced to true.
            var prevInitDone = _initDone;
            _initDone = false;
            this.comboBoxUnits.SelectedIndex = (int)_radarInterface.units;
            _initDone = prevInitDone;

            //Internal Trip switch
            this.groupBox1.Enabled = _radarInterface.isTempVoltageReadingSupported;
            this.buttonReadRadarVT.Enabled = _radarInterface.isTempVoltageReadingSupported;

            //Slow filter
            this.groupBoxSlowFlt.Enabled = _radarInterface.isSlowFltSupported;
            this.checkBoxExtraFiltEn.Checked = _radarInterface.slowFltEn;

            //Extended distance
            trackBarST.Maximum = 100;
            // Track bar range 10..100 matches the numeric box minimum of 10, so both controls can
            // hold the same value.
            trackBarST.Minimum = 10;
            trackBarST.TickFrequency = 5;
            // A stored ST of 99 is shown as 100 on both controls; ApplyGUIChangesToRadarObject
            // maps 100 back to 99, and any other value passes through unchanged.
            numericUpDownST.Value = trackBarST.Value = _radarInterface["ST"] == 99 ? 100 : _radarInterface["ST"];

            //Response speed
            radioButtonSF.Checked = _radarInterface.selectFast;
            radioButtonSS.Checked = !_radarInterface.selectFast;

            //Detection direction
            this.groupBoxDetDir.Enabled = _radarInterface.isDetDirectionSupported;
            this.radioButtonDirOutgoing.Checked = _radarInterface.detDirOutgoing;
            // Incoming is set to the opposite of outgoing, then bidirectional is set last. Because
            // the three radios share a group box, checking bidirectional unchecks the other two,
            // so it wins when true.
            this.radioButtonDirIncoming.Checked = !this.radioButtonDirOutgoing.Checked;
            this.radioButtonDirBiDirectional.Checked = _radarInterface.biDirectional;

            //Tuning fork
            this.groupBoxTuningFork.Enabled = _radarInterface.isTuningForkModeSupported;
            // The tuning-fork box is only loaded when the feature is supported; otherwise the
            // checkbox keeps whatever state it had.
            if (_radarInterface.isTuningForkModeSupported)
            {
                this.checkBoxTuningForkEn.Checked = _radarInterface.tuningForkModeEn;
            }

            //Output Rates
            this.groupBoxOutputPrecision.Enabled = _radarInterface.isExtendedUnitsSupported;
            this.numericUpDownPrecision.Value = _radarInterface.numOutputDecimalPts;
            // When fast output is unsupported, the group is disabled. ApplyGUIChangesToRadarObject
            // then finds both update-rate radios not enabled and leaves updateRateFast unchanged.
            this.groupBoxOutputRate.Enabled = _radarInterface.isFastOutputSupported;
            this.radioButtonUpdateFast.Checked = _radarInterface.updateRateFast;
            this.radioButtonUpdateNorm.Checked = !radioButtonUpdateFast.Checked;
            // Shows the rate the object reports, e.g. "10x/sec" for a value of 10;
            // radioButtonUpdateNorm_CheckedChanged refreshes it on change.
            this.labelUpdateRate.Text = _radarInterface.updateRatePerSec.ToString() + "x/sec";


            //Speed operation mode
            if (_radarInterface.isTrueAvgSpedModeSupported)
            {
                // TA is only read from the radar when true-average mode is supported; otherwise
                // the box is reset to its minimum of 10. The disabled group makes numericUpDownTA
                // report not enabled, so the value is not written back.
                this.groupBoxSpeedMode.Enabled = true;
                this.numericUpDownTA.Value = _radarInterface["TA"];
            }
            else
            {
                this.groupBoxSpeedMode.Enabled = false;
                this.numericUpDownTA.Value = this.numericUpDownTA.Minimum;
            }
            this.radioButtonOpAvg.Checked = _radarInterface.trueAvgSpeedEn;
            this.radioButtonOpSpeed.Checked = !_radarInterface.trueAvgSpeedEn;

            // The group and the numeric box are enabled together, so ApplyGUIChangesToRadarObject
            // writes BN only when stats are enabled.
            this.groupBoxBN.Enabled = this.numericUpDownBN.Enabled = _radarInterface.isStatsEnabled;
            if (_radarInterface.isStatsEnabled)
            {
                // Raises the designer maximum of 30 when the radar holds a larger BN, because
                // setting a NumericUpDown Value above Maximum throws.
                if (this.numericUpDownBN.Maximum < _radarInterface["BN"])
                {
                    this.numericUpDownBN.Maximum = _radarInterface["BN"];
                }
                this.numericUpDownBN.Value = _radarInterface["BN"];
                this.checkBoxRainFilter.Enabled = _radarInterface.isRainFltSupported;
                this.checkBoxRainFilter.Checked = _radarInterface.rainFilterEn;
                this.checkBoxEnableHiResStats.Enabled = _radarInterface.isHiResStatsSupported;
                this.checkBoxEnableHiResStats.Checked = _radarInterface.hiResStatsEn;
            }

            //Busnet
            this.comboBoxPRIBaud.Items.Clear();
            // Baud lists are rebuilt on every load from the radar's supported rates as boxed ints;
            // ApplyGUIChangesToRadarObject unboxes SelectedItem with an int cast, so the items
            // must stay ints.
            foreach (int baud in _radarInterface.supportedBaudRates)
            {
                this.comboBoxPRIBaud.Items.Add(baud);
            }
            // SelectedItem matches by equality, so the radar's current baud rate is selected only
            // if it appears in the supported list.
            this.comboBoxPRIBaud.SelectedItem = _radarInterface.baudratePRI;
            this.comboBoxPRIbits.Items.Clear();
            string[] radarBitsItems = _radarInterface.supportedBitsParity;
            this.comboBoxPRIbits.Items.AddRange(radarBitsItems);
            this.comboBoxPRIbits.SelectedItem = _radarInterface.bitsParityPRI;

            //AUXRS232
            this.comboBoxAUXBaud.Enabled = _radarInterface.hasAuxRs232;
            // Without an AUX port, the AUX baud and bits boxes are disabled and their lists are
            // not rebuilt; ApplyGUIChangesToRadarObject skips the AUX baud rate when its box is
            // disabled.
            if (_radarInterface.hasAuxRs232)
            {
                this.comboBoxAUXBaud.Items.Clear();
                foreach (int baud in _radarInterface.supportedBaudRates)
                {
                    this.comboBoxAUXBaud.Items.Add(baud);
                }
                this.comboBoxAUXBaud.SelectedItem = _radarInterface.baudrateAUX;
                this.comboBoxAUXbits.Items.Clear();
                this.comboBoxAUXbits.Items.AddRange(radarBitsItems);
                this.comboBoxAUXbits.SelectedItem = _radarInterface.bitsParityAUX;
                this.comboBoxAUXbits.Enabled = true;
            }
            else
            {
                this.comboBoxAUXbits.Enabled = false;
            }

            // consoleoutput checkbox
            this.checkBoxEnPRIOut.Enabled = _radarInterface.isPRIConsoleUserControlled;
            // PRI console output is always loaded, but the checkbox can only be changed when the
            // radar reports it as user-controlled.
            this.checkBoxEnPRIOut.Checked = _radarInterface.priConsoleEn;
            this.checkBoxEnAUXOut.Enabled = _radarInterface.hasAuxRs232;
            if (_radarInterface.hasAuxRs232)
            {
                this.checkBoxEnAUXOut.Checked = _radarInterface.auxConsoleEn;
            }
            else
            {
                this.checkBoxEnAUXOut.Checked = false;

            }

            // Passing false sets the format radios from the object without the 7-data-bit check or
            // its message box, which only run when the user changes the PRI bits.
            SetupASCIIOutputSelections(_radarInterface, false);

            //Format
            this.checkBoxFmtRptZeros.Enabled = _radarInterface.isHeartbeatZerosSupported;
            // The Q-mark checkbox shows the inverse of the suppress flag, so a radar that
            // suppresses the leading Q appears unchecked.
            this.checkBoxFmtRptZeros.Checked = _radarInterface.heartbeatZeros;
            this.checkBoxFmtQmark.Enabled = _radarInterface.isHeartbeatLeadingQSupported;
            this.checkBoxFmtQmark.Checked = !_radarInterface.heatbeatSuppressLeadingQ;
            if (_radarInterface.heartbeatZeros == false)
            {
                // With heartbeat zeros off, the Q-mark option is unchecked and disabled.
                // ApplyGUIChangesToRadarObject then takes its disabled branch and writes
                // heatbeatSuppressLeadingQ = false.
                checkBoxFmtQmark.Checked = this.checkBoxFmtQmark.Enabled = false;
            }
            // An unsupported count-up option is disabled here; its checked state is then set from
            // countupDisable on the next line in either case.
            if (this._radarInterface.isCountUpDisableSupported == false)
            {
                this.checkBoxDisableCountup.Checked = this.checkBoxDisableCountup.Enabled = false;
            }
            this.checkBoxDisableCountup.Checked = _radarInterface.countupDisable;

            // An unsupported blink option is disabled; its checked state is then overwritten from
            // rs232BlinkDisable, and it is never written back while disabled.
            if (!this._radarInterface.isRS232BlinkDisableSupported)
            {
                this.checkBoxDisplayRSBlinkEn.Enabled = false;
                this.checkBoxDisplayRSBlinkEn.Checked = true;
            }
            this.checkBoxDisplayRSBlinkEn.Checked = !_radarInterface.rs232BlinkDisable;

            // Histogram support is read from the SS400-specific type; isDisplayHistogramEn is read
            // through .Value, so it must hold a value whenever support is reported.
            if((_radarInterface as radar_ss400).isDisplayHistogramSupported)
            {
                this.groupBoxOutputASCIISpeedBinCounts.Enabled = true;
                this.checkBoxDisplayHistogram.Checked = (_radarInterface as radar_ss400).isDisplayHistogramEn.Value;
            }
            else
            {
                this.groupBoxOutputASCIISpeedBinCounts.Enabled = false;
                this.checkBoxDisplayHistogram.Checked = false;
            }
            //Trigger Output configuration
            if (_radarInterface.isPNL10Enabled)
            {
                // The PNL10 split-strobe option can be seen but is locked when the radar does not
                // support it; the test-LED group appears only with a PNL10.
                this.groupBoxPNL10ExpConOption.Enabled = _radarInterface.isPNL10SplitStrbSupported;
                this.groupBoxPNL10ExpConOption.Visible = true;
                this.radioButtonPNL10ExpThankYou.Checked = _radarInterface.isPNL10SplitStrbEn;
                this.radioButtonPNL10Exp3digit.Checked = !_radarInterface.isPNL10SplitStrbEn;
                this.groupBoxTestLEDs.Enabled = true;
                this.groupBoxTestLEDs.Visible = true;
                this.groupBoxTriggerOpConfig.Enabled = _radarInterface.isTriggerOutputsConfigurable;
            }
            else
            {
                this.groupBoxPNL10ExpConOption.Enabled = false;
                this.groupBoxPNL10ExpConOption.Visible = false;
                this.groupBoxTestLEDs.Visible = false;
                this.groupBoxTestLEDs.Enabled = false;
            }
            // Trigger 1 polarity is loaded on every path, but it is written back only while the
            // trigger group is enabled.
            this.checkBoxTrig1High.Checked = !_radarInterface.trigOp1ActiveLow;
            // When trigger outputs are not configurable, the trigger controls other than trigger 1
            // polarity keep their previous values.
            if (_radarInterface.isTriggerOutputsConfigurable)
            {
                numericUpDownHT.Value = _radarInterface["HT"];
                this.checkBoxTrig2High.Checked = !_radarInterface.trigOp2ActiveLow;
                this.checkBoxTrig1EnPWM.Checked = _radarInterface.trigOp1EnPWM;
                this.checkBoxTrig2EnPWM.Checked = _radarInterface.trigOp2EnPWM;

                //Trig1:
                if (_radarInterface.trigOp1BlinkState == 0)
                {
                    // Blink state 0 means no blink: the phase box is reset to index 0 and locked.
                    // A non-zero state n selects phase index n-1, so state 2 shows index 1;
                    // ApplyGUIChangesToRadarObject reverses this mapping.
                    this.trig1BlinkModeComboBox.Enabled = false;
                    this.trig1EnableBlinkPhaseCheckBox.Checked = false;
                    this.trig1BlinkPhaseComboBox.SelectedIndex = 0;
                    this.trig1BlinkPhaseComboBox.Enabled = false;
                }
                else
                {
                    this.trig1BlinkModeComboBox.Enabled = true;
                    this.trig1BlinkPhaseComboBox.SelectedIndex = _radarInterface.trigOp1BlinkState - 1;
                    this.trig1EnableBlinkPhaseCheckBox.Checked = true;
                    this.trig1BlinkPhaseComboBox.Enabled = true;
                }
                // Event and direction indices are used directly as the radar's mode and direction
                // codes, so the resource item order must match the radar's numbering.
                this.trig1EventComboBox.SelectedIndex = _radarInterface.trigOp1Mode;

                this.trig1DirectionComboBox.SelectedIndex = _radarInterface.trigOp1Dir;

                //Trig2:
                if (_radarInterface.trigOp2BlinkState == 0)
                {
                    this.trig2BlinkModeComboBox.Enabled = false;
                    this.trig2EnableBlinkPhaseCheckBox.Checked = false;
                    this.trig2BlinkPhaseComboBox.SelectedIndex = 0;
                    this.trig2BlinkPhaseComboBox.Enabled = false;
                }
                else
                {
                    this.trig2BlinkModeComboBox.Enabled = true;
                    this.trig2BlinkPhaseComboBox.SelectedIndex = _radarInterface.trigOp2BlinkState - 1;
                    this.trig2EnableBlinkPhaseCheckBox.Checked = true;
                    this.trig2BlinkPhaseComboBox.Enabled = true;
                }

                this.trig2EventComboBox.SelectedIndex = _radarInterface.trigOp2Mode;

                this.trig2DirectionComboBox.SelectedIndex = _radarInterface.trigOp2Dir;

                // Blink-mode boxes are enabled only where the matching blink state is non-zero,
                // and only on radars reporting blink-mode support; otherwise both stay disabled
                // and are not written back.
                if ((_radarInterface as radar_ss400).isTriggerBlinkModeSupported)
                {
                    if (_radarInterface.trigOp1BlinkState != 0)
                    {
                        this.trig1BlinkModeComboBox.Enabled = true;
                    }
                    else
                    {
                        this.trig1BlinkModeComboBox.Enabled = false;
                    }

                    if (_radarInterface.trigOp2BlinkState != 0)
                    {
                        this.trig2BlinkModeComboBox.Enabled = true;
                    }
                    else
                    {
                        this.trig2BlinkModeComboBox.Enabled = false;
                    }
                    this.trig1BlinkModeComboBox.SelectedIndex = (_radarInterface as radar_ss400).trigOp1BlinkMode;
                    this.trig2BlinkModeComboBox.SelectedIndex = (_radarInterface as radar_ss400).trigOp2BlinkMode;
                }
                else
                {
                    this.trig1BlinkModeComboBox.Enabled = false;
                    this.trig2BlinkModeComboBox.Enabled = false;
                }

            }

            //Power Down
            this.checkBoxPwrDnEn.Enabled = _radarInterface.islowVPwrDnSupported;
            // Power-down, microwave-disable and light-sensor values are always shown; the Enabled
            // state decides whether ApplyGUIChangesToRadarObject writes them back.
            this.checkBoxPwrDnEn.Checked = _radarInterface.lowVPwrDnEn;

            //Disable Microwave EM
            this.checkBoxDisableMWTX.Enabled = _radarInterface.isDisableMicrowaveSupported;
            this.checkBoxDisableMWTX.Checked = _radarInterface.disableMicrowaveTx;

            //Light Sensor Configuration
            this.groupBoxLightSensor.Enabled = _radarInterface.isLightSensorSupported;
            // With a light sensor, IC versus LDR is chosen from lightSensorIsLDR. The IC option is
            // locked when the sensor type cannot be selected, leaving the LDR choice fixed.
            if (_radarInterface.isLightSensorSupported)
            {
                this.radioButtonIC.Enabled = _radarInterface.isLightSensorTypeSupported;
                this.radioButtonLDR.Checked = _radarInterface.lightSensorIsLDR;
                radioButtonIC.Checked = !_radarInterface.lightSensorIsLDR;
            }
            //RS232 power config
            groupBoxRS232PwrConfig.Enabled = _radarInterface.isRS232PwrConfigurable;
            // Both RS232 power radios are set from separate flags; since they share a group box,
            // the second assignment wins when both are true.
            radioButtonRS232On.Checked = _radarInterface.rs232AlwaysOn;
            radioButtonRS232CableDet.Checked = _radarInterface.rs232CableDet;

            /**********************
             *RotarySW Config/DetectionSlider Group Box  
             ***********************/

            //normal case
            if ((_radarInterface.radarType == radarTypeEnum.SS400) ||
                (_radarInterface.radarType == radarTypeEnum.SS400U))
            {
                // The override tab is shown when PNL10 or the rotary switch is enabled, or when
                // the user has already ticked the show-rotary box, which keeps the tab after a
                // reload caused by a units change.
                radar_ss400 ss400config = _radarInterface as radar_ss400;
                if (ss400config.isPNL10Enabled || ss400config.isRotaryEnabled ||
                    this.checkBoxShowRotaryIF.Checked)
                {
                    // With PNL10, the rotary group is locked because the display tab must stay
                    // shown; with the rotary switch alone, the user can still untick the box to go
                    // back to the slider.
                    HideDetectionSliderGroupBox(_radarInterface, ss400config.isRotaryEnabled);
                    this.checkBoxShowRotaryIF.Checked = true;
                    if (ss400config.isPNL10Enabled)
                    {
                        this.groupBoxRotarySW.Enabled = false;
                    }
                    else
                    {
                        this.groupBoxRotarySW.Enabled = true;
                    }
                }
                else
                {
                    // With neither PNL10 nor rotary enabled, the normal detection slider is shown
                    // and the PNL10 page is removed.
                    RestoreDetectionSliderGroupBox(_radarInterface,
                                                   _radarInterface.trigOp1BlinkEn,
                                                   _radarInterface.trigOp2BlinkEn,
                                                   _radarInterface.isSplitTrigEn);
                    this.checkBoxShowRotaryIF.Checked = false;
                    this.groupBoxRotarySW.Enabled = true;
                }
            }
            //other cases (such as SS347):
            else
            {
                // Radar types other than SS400 and SS400U always use the plain slider and cannot
                // turn on the rotary tab.
                RestoreDetectionSliderGroupBox(_radarInterface, false, false, false);
                this.groupBoxRotarySW.Enabled = false;
            }

            

            /**********************

             *Group Ground Speed Tracking/Correction  
             ***********************/

            if (!_radarInterface.isGroundSpeedSupported)
            {
                // Unsupported ground speed locks both groups; ApplyGUIChangesToRadarObject then
                // skips writing the ground-speed settings.
                this.groundSpeedTrackingModegroupBox.Enabled = false;
                this.groundSpeedCorrectionOptionsgroupBox.Enabled = false;

            }
            else
            {
                this.groundSpeedStrictCorrectionCheckBox.Checked = _radarInterface.GroundSpeedStrictCorrectionFilter;
                // Setting the index fires groundSpeedTrackingModeComboBox_SelectedIndexChanged,
                // which enables the correction group only for index 1 and clears the strict
                // checkbox otherwise.
                this.groundSpeedTrackingModeComboBox.SelectedIndex = _radarInterface.GroundSpeedTrackingFiltertingMode;
            }

        }

        /// <summary>
        /// Undoes HideDetectionSliderGroupBox: shows every child of the limits group again, removes
        /// the added "overridemessage" label, decides whether the speed-limit knob is shown, and
        /// removes the PNL10 page.
        /// </summary>
        private void RestoreDetectionSliderGroupBox(radar_interface radarconfig, bool trigop1en, bool trigop2en, bool isSplitTrig)
        {
            Label overriddenMsg = null;
            // The label is only noted inside the loop and removed after it, because removing a
            // control from the collection being enumerated would break the foreach.
            foreach (Control c in this.groupBoxRadarConfigSpeedLimits.Controls)
            {
                c.Visible = true;
                if (c.Name.CompareTo("overridemessage") == 0)
                {
                    overriddenMsg = (Label)c;
                }
            }
            if (overriddenMsg != null)
            {
                this.groupBoxRadarConfigSpeedLimits.Controls.Remove(overriddenMsg);
            }
            // The knob shows when the configuration flag ShowSPonSetup is set or the radar has
            // configurable trigger outputs; otherwise it is hidden.
            if (StatsAnalyzerConfig.ShowSPonSetup == true)
            {
                rangeBarRadarLimits.ShowThresholdKnob = true;
            }
            else if (radarconfig.isTriggerOutputsConfigurable == true)
            {
                this.rangeBarRadarLimits.ShowThresholdKnob = true;
            }
            else
            {
                this.rangeBarRadarLimits.ShowThresholdKnob = false;
            }
            //Remove the PNL10 Setup tab before initializing GUI. 
            if (this.tabControlRadarSetup.TabPages.Contains(this.tabPagePNL10DispSetup))
            {
                this.tabControlRadarSetup.TabPages.Remove(this.tabPagePNL10DispSetup);
            }
        }
        /// <summary>
        /// Replaces the detection slider with a centred message pointing to the PNL10/rotary tab,
        /// and inserts that tab first and selects it if it is not already present.
        /// </summary>
        private void HideDetectionSliderGroupBox(radar_interface radarconfig, bool isRoarySwEnabled)
        {
            // The slider's controls are only hidden, not removed, so
            // RestoreDetectionSliderGroupBox can show them again.
            foreach (Object obj in groupBoxRadarConfigSpeedLimits.Controls)
            {
                ((Control)obj).Visible = false;
            }

            Label overriddenMsg = new Label();
            System.Drawing.Font drawFont = new System.Drawing.Font("Arial", 10);
            System.Drawing.Graphics formGraphics = this.CreateGraphics();
            string overriddenMessage = string.Empty;
            radar_ss400 ss400config = radarconfig as radar_ss400;
            // PNL10 takes precedence over the rotary switch for the message and the tab title.
            // With neither, the message is empty and the tab title keeps its previous text.
            if (ss400config != null && ss400config.isPNL10Enabled)
            {
                overriddenMessage = "Please set the speed limits\nin the 'PNL10 Display Setup' tab";
                //disable lightsensor to prevent misoperation on PNL10 operation
                this.groupBoxLightSensor.Enabled = false;
                // While a PNL10 is attached, the light-sensor group is locked, so
                // ApplyGUIChangesToRadarObject does not write lightSensorIsLDR.
                tabPagePNL10DispSetup.Text = "PNL10 Display Setup";
            }
            else if (isRoarySwEnabled)
            {
                overriddenMessage = "Please set the speed limits\nin the 'Detection Limits Setup' tab";
                tabPagePNL10DispSetup.Text = "Detection Limits Setup";
            }

            System.Drawing.SizeF overriddenTextSize = formGraphics.MeasureString(overriddenMessage, drawFont);
            overriddenMsg.Text = overriddenMessage;
            overriddenMsg.AutoSize = true;
            overriddenMsg.Font = this.Font;
            overriddenMsg.Name = "overridemessage";
            overriddenMsg.Location = new System.Drawing.Point(30, 40);
            // Centres the message from its measured size: a 400-pixel-wide group and
            // 200-pixel-wide text give x = (400 - 200) / 2 = 100.
            overriddenMsg.Location = new System.Drawing.Point((groupBoxRadarConfigSpeedLimits.Width - (int)overriddenTextSize.Width) / 2,
                                                            (groupBoxRadarConfigSpeedLimits.Height - (int)overriddenTextSize.Height) / 2);
            // The label is named "overridemessage" so RestoreDetectionSliderGroupBox can find and
            // remove it by name.
            this.groupBoxRadarConfigSpeedLimits.Controls.Add(overriddenMsg);

            // The page is added and set up only when it is absent, so repeated calls do not reset
            // the PNL10 controls or the demo baseline.
            if (!this.tabControlRadarSetup.TabPages.Contains(this.tabPagePNL10DispSetup))
            {
                this.tabControlRadarSetup.TabPages.Insert(0, this.tabPagePNL10DispSetup);
                tabPNL10Config_Enter();
            }
        }
        /// <summary>
        /// Selects the PNL10 page, binds p10ss400, and fills the PNL10 controls unless the radar's
        /// firmware lacks the speed-high support the page needs.
        /// </summary>
        private void tabPNL10Config_Enter()
        {
            this.tabControlRadarSetup.SelectedTab = this.tabPagePNL10DispSetup;
            // Mono leaves hidden a page inserted at the selected index.
            this.tabControlRadarSetup.SelectedTab.Show();
            // The cast gives the same object as _radarInterface, so every edit made through
            // p10ss400 is also part of the configuration that gets saved.
            p10ss400 = _radarInterface as radar_ss400;
            if (p10ss400 == null)
            {
                return;
            }
            // A PNL10 radar without speed-high support gets a disabled page and a message, and
            // initSS400ToolForm is skipped, so p10ss400 is set but the PNL10 controls keep their
            // earlier values.
            if ((p10ss400.supportsSpeedHigh == false) && p10ss400.isPNL10Enabled)
            {
                this.tabControlRadarSetup.Controls["tabPagePNL10DispSetup"].Enabled = false;
                MessageBox.Show("This configuration tool supports new functionality in the PNL10 display and cannot configure the connected radar/PNL10 display.\nThis requires a simple firmware update to the SS400 radar in the PNL10. Please contact Fenbedex Radar for this new firmware.\n");
                return;
            }
            // The display-options and strobe groups appear only with a PNL10; for rotary-only
            // setups just the limits controls are shown.
            groupBoxPNL10DispOptions.Visible = p10ss400.isPNL10Enabled;
            groupBoxPNL10Strobe.Visible = p10ss400.isPNL10Enabled;
            // Demo state is captured before any edits so the next save can tell whether demo mode
            // changed.
            this.initDemoModeState = p10ss400.isModeDemo;
            this.initSS400ToolForm(p10ss400);
        }

        /// <summary>
        /// Fills the PNL10 tab from ss400config with updateEffectiveSpeeds suppressed, then runs it
        /// once to store the slider's values into p10ss400.
        /// </summary>
        private void initSS400ToolForm(radar_ss400 ss400config)
        {
            initP10CfgToolDone = false;
            // SI is set while initP10CfgToolDone is false, so its ValueChanged handler does not
            // recompute speeds from a partly set slider.
            this.numericUpDownP10SI.Value = ss400config["SI"];

            if (ss400config.supportsBatteryOptimized)
            {
                this.groupBoxPNL10DispOptions.Enabled = true;
                this.radioButtonGoBattery.Checked = ss400config.isBatteryOptimized;
                this.radioButtonGoBright.Checked = !radioButtonGoBattery.Checked;
            }
            else
            {
                this.groupBoxPNL10DispOptions.Enabled = false;
            }

            // Strobe and display options are enabled only for features the radar reports;
            // unsupported groups are disabled with their old check states.
            if (ss400config.supportsStrobe)
            {
                this.groupBoxPNL10Strobe.Enabled = true;
                this.checkBoxStrobeHI.Checked = ss400config.isStrobeAboveHI;
                this.checkBoxStrobeSP.Checked = ss400config.isStrobeAboveSP;
            }
            else
            {
                this.groupBoxPNL10Strobe.Enabled = false;
            }

            if (ss400config.supportsSpeedHigh)
            {
                this.radioButtonBlinkStrobe.Enabled = true;
                this.radioButtonSteadyStrobe.Enabled = true;
                if (ss400config.isStrobeSteady == true)
                {
                    this.radioButtonBlinkStrobe.Checked = false;
                    this.radioButtonSteadyStrobe.Checked = true;
                }
                else
                {
                    this.radioButtonBlinkStrobe.Checked = true;
                    this.radioButtonSteadyStrobe.Checked = false;
                }
            }
            else
            {
                this.radioButtonBlinkStrobe.Enabled = false;
                this.radioButtonSteadyStrobe.Enabled = false;
            }

            // One assignment both ticks the rotary checkbox and enables the step box from
            // isRotaryEnabled.
            this.numericUpDownP10SI.Enabled = this.checkBoxP10RotaryEn.Checked = ss400config.isRotaryEnabled;
            this.radioButtonGangSpeeds.Checked = ss400config.isSpeedsGanged;
            this.radioButtonNoGangSpeed.Checked = !ss400config.isSpeedsGanged;
            // The slider is set from stored values before switching to adjust mode, so its
            // positions match p10ss400 at switch position 0.
            this.InitDisplayLimitsSlider(ss400config, checkBoxP10RotaryEn.Checked, radioButtonGangSpeeds.Checked);
            radioButtonP10AdjustLimits.Checked = true;
            radioButtonP10CheckLimits.Checked = false;
            // Leaves the dialog in adjust mode with switch position 0 and the position box locked,
            // which makes the final updateEffectiveSpeeds call store values rather than preview
            // them.
            this.numericUpDownP10SwPos.Enabled = radioButtonP10CheckLimits.Checked = false;


            initP10CfgToolDone = true;
            // The first recompute after setup; with checkspeeds false it copies the slider back
            // into p10ss400 using the current rotary and ganged choices.
            updateEffectiveSpeeds(checkBoxP10RotaryEn.Checked, radioButtonGangSpeeds.Checked, radioButtonP10CheckLimits.Checked);
        }

        /// <summary>
        /// Keeps p10ss400 and zzzzRangeBarP10 in step. In adjust mode (checkspeeds false) it stores
        /// the slider into p10ss400; in check mode it moves the slider to show the limits at the
        /// chosen switch position. Three layouts: ganged rotary, non-ganged rotary, and no rotary.
        /// </summary>
        private void updateEffectiveSpeeds(bool swenabled, bool gangedspeeds, bool checkspeeds)
        {
            // Does nothing until initSS400ToolForm has finished, so handlers firing during setup
            // cannot store partial values.
            if (!initP10CfgToolDone)
            {
                return;
            }
            // The step is stored on every call, even in check mode.
            p10ss400["SI"] = (short)numericUpDownP10SI.Value;
            if (swenabled == true)
            {
                p10ss400.setRotaryEnabled = true;
                if (gangedspeeds == true)
                {
                    // Ganged: LO is stored as an absolute speed, while SP and the upper cutoff are
                    // stored as offsets from LO, so all three move together by SI per switch
                    // position.
                    this.zzzzRangeBarP10.LeadLinePosition = Zzzz.ZzzzRangeBar.LeadLinePositionEnum.Float;
                    short loboundforzero;
                    short step;
                    short lostored;
                    short spdline;
                    short hispeed;
                    short lostoredFinal;
                    short hispeedFinal;
                    step = (short)numericUpDownP10SI.Value; ;
                    lostored = (short)zzzzRangeBarP10.RangeMinimum;
                    spdline = (short)zzzzRangeBarP10.ThresholdValue;
                    hispeed = (short)zzzzRangeBarP10.RangeMaximum;
                    // With the slider at LO 20, limit 30, max 50: loboundforzero = 10 and
                    // hispforzero = 20.
                    loboundforzero = (short)(spdline - lostored);
                    short hispforzero = (short)(hispeed - spdline);
                    if (checkspeeds == false)
                    {
                        // Continuing that example, LO = 30 - 10 = 20, SP = 30 - 20 = 10 (offset),
                        // and upper cutoff = 20 + 10 = 30 (offset).
                        p10ss400.setSpeedsGanged = true;
                        p10ss400["LO"] = (short)(spdline - loboundforzero);
                        p10ss400["SP"] = (short)(spdline - p10ss400["LO"]);
                        p10ss400["SI"] = step;
                        p10ss400.upperCutoffSpeed_SH_or_HI = (short)(hispforzero + loboundforzero);
                    }
                    // Final positions add SI times the switch position to the stored LO: with LO
                    // 20, SI 5 and position 2, LO is 30, the limit line is 30 + 10 = 40, and the
                    // max is 30 + 30 = 60.
                    lostoredFinal = (short)(p10ss400["LO"] + numericUpDownP10SI.Value * numericUpDownP10SwPos.Value);
                    short spdlineFinal = (short)(lostoredFinal + p10ss400["SP"]);
                    if (spdlineFinal < 0)     // No neg speeds
                    {
                        spdlineFinal = 0;
                    }
                    hispeedFinal = (short)(lostoredFinal + p10ss400.upperCutoffSpeed_SH_or_HI);
                    // The displayed maximum is capped at 159, and the two minimum-side values are
                    // floored at 0 on the lines around it.
                    if (hispeedFinal > 159) // max speed is 159
                    {
                        hispeedFinal = 159;
                    }

                    if (lostoredFinal < 0)         // No neg speeds
                    {
                        lostoredFinal = 0;
                    }
                    // In adjust mode the position is 0, so the slider is set back to the values
                    // just stored; in check mode it shows the shifted limits.
                    zzzzRangeBarP10.RangeMinimum = lostoredFinal;
                    zzzzRangeBarP10.ThresholdValue = spdlineFinal;
                    zzzzRangeBarP10.RangeMaximum = hispeedFinal;
                }
                else    // speeds not ganged
                {
                    // Non-ganged: all three values are stored as absolute speeds, and only the
                    // minimum moves with the switch; the limit and max stay fixed.
                    this.zzzzRangeBarP10.LeadLinePosition = Zzzz.ZzzzRangeBar.LeadLinePositionEnum.Fixed;
                    short step;
                    short lostored;
                    short spdline;
                    short hispeed;
                    short lostoredFinal;

                    step = (short)numericUpDownP10SI.Value; ;
                    lostored = (short)zzzzRangeBarP10.RangeMinimum;
                    spdline = (short)zzzzRangeBarP10.ThresholdValue;
                    hispeed = (short)zzzzRangeBarP10.RangeMaximum;

                    if (checkspeeds == false)
                    {
                        p10ss400.setSpeedsGanged = false;
                        // Adjust mode stores the slider directly; check mode reads LO back from
                        // p10ss400 so the preview shifts the stored minimum, not the already
                        // shifted slider value.
                        p10ss400["LO"] = lostored;
                        p10ss400["SI"] = step;
                        p10ss400["SP"] = spdline;
                        p10ss400.upperCutoffSpeed_SH_or_HI = hispeed;
                    }
                    else
                    {
                        lostored = p10ss400["LO"];
                    }
                    // For example LO 20, SI 5 and position 3 give a displayed minimum of 35.
                    lostoredFinal = (short)(lostored + numericUpDownP10SI.Value * numericUpDownP10SwPos.Value);
                    zzzzRangeBarP10.RangeMinimum = (int)lostoredFinal;
                }
            }
            else  // SW not enabled:
            {
                // No rotary: both rotary flags are cleared and the slider's three values are
                // stored as absolute speeds, with no lead line drawn.
                this.zzzzRangeBarP10.LeadLinePosition = Zzzz.ZzzzRangeBar.LeadLinePositionEnum.None;
                p10ss400.setRotaryEnabled = false;
                p10ss400.setSpeedsGanged = false;
                short lostored;
                short spdlinedisp;
                short hispeed;
                lostored = (short)zzzzRangeBarP10.RangeMinimum;
                spdlinedisp = (short)zzzzRangeBarP10.ThresholdValue;
                hispeed = (short)zzzzRangeBarP10.RangeMaximum;
                p10ss400["LO"] = lostored;
                p10ss400["SP"] = spdlinedisp;
                p10ss400.upperCutoffSpeed_SH_or_HI = hispeed;
            }
        }

        /// <summary>
        /// Sets zzzzRangeBarP10 from stored values at switch position 0, undoing the offset form
        /// that updateEffectiveSpeeds uses for ganged speeds.
        /// </summary>
        private void InitDisplayLimitsSlider(radar_ss400 ss400config, bool swenabled, bool gangedspeeds)
        {

            // Slider limit is the largest of SP, HI, SH and maxspd, so no stored value falls
            // outside the bar.
            int rmax = Math.Max(ss400config["SP"], ss400config["HI"]);
            rmax = Math.Max(rmax, ss400config["SH"]);
            rmax = Math.Max(rmax, ss400config.maxspd);
            zzzzRangeBarP10.SetRangeLimit(ss400config.minspd, rmax);
            // reference point, or "0" of displayed speeds
            if (swenabled == true)
            {
                p10ss400.setRotaryEnabled = true;

                if (gangedspeeds == true) 
                {
                    this.zzzzRangeBarP10.LeadLinePosition = Zzzz.ZzzzRangeBar.LeadLinePositionEnum.Float;
                    // Ganged values are offsets from LO, so the slider gets LO + SP and LO +
                    // cutoff: LO 20, SP 10 and cutoff 30 give 20, 30 and 50.
                    short reflinemin = (short)(ss400config["LO"] + ss400config["SP"]);

                    zzzzRangeBarP10.ThresholdValue = reflinemin;
                    zzzzRangeBarP10.RangeMinimum = ss400config["LO"];
                    short reflinemax = (short)(ss400config["LO"] + ss400config.upperCutoffSpeed_SH_or_HI);
                    zzzzRangeBarP10.RangeMaximum = reflinemax;
                }
                else   // ganged/multispeed feature not enabled
                {
                    this.zzzzRangeBarP10.LeadLinePosition = Zzzz.ZzzzRangeBar.LeadLinePositionEnum.Fixed;
                    // Non-ganged values are already absolute and go onto the slider unchanged.
                    short reflinedisp = ss400config["SP"];

                    zzzzRangeBarP10.ThresholdValue = reflinedisp;
                    zzzzRangeBarP10.RangeMinimum = ss400config["LO"];
                    short hispeed = ss400config.upperCutoffSpeed_SH_or_HI;
                    zzzzRangeBarP10.RangeMaximum = hispeed;
                }
            }
            else           // rotary switch is disabled
            {
                this.zzzzRangeBarP10.LeadLinePosition = Zzzz.ZzzzRangeBar.LeadLinePositionEnum.None;
                short reflinedisp, lo;

                lo = ss400config["LO"];
                // As called from initSS400ToolForm, ss400config is p10ss400, so these writes store
                // back the values it already holds.
                p10ss400["LO"] = (short)lo;
                reflinedisp = ss400config["SP"];
                p10ss400["SP"] = (short)reflinedisp;
                short hispeed = ss400config.upperCutoffSpeed_SH_or_HI;
                p10ss400.upperCutoffSpeed_SH_or_HI = hispeed;
                zzzzRangeBarP10.RangeMinimum = lo;
                zzzzRangeBarP10.ThresholdValue = reflinedisp;
                zzzzRangeBarP10.RangeMaximum = hispeed;
            }

        }

        /// <summary>
        /// Sets the output-format radios from the object. With userchange true it also limits the
        /// choices to ASCII with CRLF when the PRI port is set to 7 data bits.
        /// </summary>
        private void SetupASCIIOutputSelections(radar_interface radarconfig, bool userchange)
        {

            //Binary
            this.radioButtonFmtBinary.Enabled = radarconfig.consoleModeBinarySupported;
            // Radios sharing a group box uncheck each other, so when several format flags are
            // true, the last one set here stays checked.
            this.radioButtonFmtBinary.Checked = radarconfig.consoleModeBinary;

            //ASCII with CR
            this.radioButtonFmtCR.Checked = radarconfig.asciiModeWithCR;

            //ASCII with CRLF
            this.radioButtonFmtCRLF.Checked = radarconfig.asciiModeWithCRLF;

            //Leading P with CR
            this.radioButtonFmtLeadingPlusCR.Enabled = radarconfig.consoleModeLeadingPlusWithCRSupported;
            this.radioButtonFmtLeadingPlusCR.Checked = radarconfig.consoleModeLeadingPlusCR;
            
            //Leading + with CRLF
            this.radioButtonFmtLeadingPlusCRLF.Enabled = radarconfig.consoleModeLeadingPlusWithCRLFSupported;
            this.radioButtonFmtLeadingPlusCRLF.Checked = radarconfig.consoleModeLeadingPlusCRLF;
            //Leading S with CRLF
            this.radioButtonFmtLeadingS_CRLF.Enabled = radarconfig.consoleModeLeading_S_WithCRLFSupported;
            this.radioButtonFmtLeadingS_CRLF.Checked = radarconfig.consoleModeLeading_S_WithCRLF;

            if (userchange == true)
            {
                // The PRI bits index is cast straight to consoleFmtBitsPartiyEnum, so the order of
                // supportedBitsParity must match the enum's order.
                if (radarconfig.isUART7Bits((consoleFmtBitsPartiyEnum)this.comboBoxPRIbits.SelectedIndex))
                {
                    MessageBox.Show("The radar only supports ASCII output with CRLF line ending when serial port is set to 7 data bits format.\nPlease select the format with 8 bits if you wish to change the speed output format type",
                                    "7 Data Bits Limited Support",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Information);

                    //Binary
                    this.radioButtonFmtBinary.Enabled = false;

                    //ASCII with CR
                    this.radioButtonFmtCR.Enabled = false;


                    //Leading P with CR
                    this.radioButtonFmtLeadingPlusCR.Enabled = false;

                    //Leading + with CRLF
                    this.radioButtonFmtLeadingPlusCRLF.Enabled = false;
                    //Leading S with CRLF
                    this.radioButtonFmtLeadingS_CRLF.Enabled = false;
                    // Every format except CRLF is disabled and CRLF is forced on;
                    // ApplyGUIChangesToRadarObject then calls SetAsciiModewithCRLF with the 7-bit
                    // setting.
                    this.radioButtonFmtCRLF.Checked = true;
                }
                else
                {
                    this.radioButtonFmtBinary.Enabled = radarconfig.consoleModeBinarySupported;
                    // CR is re-enabled without a support flag; the other formats follow the
                    // radar's support flags.
                    this.radioButtonFmtCR.Enabled = true;
                    this.radioButtonFmtLeadingPlusCR.Enabled = radarconfig.consoleModeLeadingPlusWithCRSupported;
                    this.radioButtonFmtLeadingPlusCRLF.Enabled = radarconfig.consoleModeLeadingPlusWithCRLFSupported;
                    this.radioButtonFmtLeadingS_CRLF.Enabled = radarconfig.consoleModeLeading_S_WithCRLFSupported;
                }

            }
        }

        private void saveChangesButton_Click(object sender, EventArgs e)
        {
            SaveGUIConfigToRadar();

        }
        /*
         * This fcn does comparison of original radar cfg and modified and only downloads the
         * fields that have changed.
         * */
        private void SaveGUIConfigToRadar()
        {
            // needsReset collects restart needs from three sources: the PNL10 demo change, the
            // object's isRestartRequired flag, and, through SmartWriteRadarVars, the reboot
            // question.
            bool needsReset = false;
            try
            {
                // GUI values are copied into _radarInterface first; every later step reads from
                // the object, not the controls.
                if (ApplyGUIChangesToRadarObject() == false)
                {
                    return;
                }
                // The PNL10 adjustments and the demo prompt apply only while the PNL10 page is in
                // the tab control.
                if ((this.tabControlRadarSetup as TabControl).Contains(this.tabPagePNL10DispSetup))
                {
                    needsReset |= this.buttonSaveSS400Changes();

                    // Cancelling the demo warning stops before any radar write, but the GUI values
                    // have already been copied into _radarInterface.
                    if ((p10ss400.isModeDemo == true) &&
                        (MessageBox.Show("You have DEMO MODE on. In this mode, the radar will put up a preselected list of speeds on the display. It will NOT measure actual vehicle speeds",
                                                       "Demo Mode is ON", MessageBoxButtons.OKCancel,
                                                       MessageBoxIcon.Information) == DialogResult.Cancel))
                    {
                        return;
                    }
                }
                String[] variableNames = _radarInterface.getConfigVarNames();
                short[] originalVals = new short[variableNames.Length];
                // Keyed by variable name, so each changed variable is sent once with its current
                // value.
                Dictionary<string, short> changedVars = new Dictionary<string, short>();
                for (int i = 0; i < variableNames.Length; i++)
                {
                    originalVals[i] = _radarInterface[variableNames[i]];
                    needsReset |= _radarInterface.isRestartRequired;

                    // Only variables whose value differs from the snapshot are collected, so an
                    // unchanged configuration produces no radar writes.
                    if (_radarInterface[variableNames[i]] != _radarInterfaceAtInit[variableNames[i]])
                    {
                        changedVars[variableNames[i]] = originalVals[i];
                    }
                }
                try
                {
                    // The progress handler is removed, so these writes show no progress window.
                    // The error handler is removed and then re-added so repeated saves keep
                    // exactly one subscription.
                    _radarInterface.progressupdate -= showupdate;
                    _radarInterface.errorevent -= radarInterface_errorevent;
                    _radarInterface.errorevent += radarInterface_errorevent;
                    if (changedVars.Count > 0)  // if nothing changed, no need for radar write
                    {
                        // The dictionary is flattened into parallel name/value arrays in the same
                        // order, as SmartWriteRadarVars expects.
                        variableNames = new string[changedVars.Count];
                        originalVals = new short[changedVars.Count];
                        int indx = 0;
                        foreach (KeyValuePair<string, short> kvp in changedVars)
                        {
                            variableNames[indx] = kvp.Key;
                            originalVals[indx] = kvp.Value;
                            indx++;

                        }
                        // The reboot question is passed to the callback, which may run on another
                        // thread; CompleteSmartWriteWithRadarResetQuestion marshals itself onto
                        // the UI thread.
                        _radarInterface.SmartWriteRadarVars(variableNames, originalVals,
                                                            CompleteSmartWriteWithRadarResetQuestion,
                                                            needsReset,
                                                            "You changed a configuration value that requires a reboot to take effect. Reboot Now?");
                        // The snapshot is refreshed only after the write call returns, so a failed
                        // write leaves the old baseline and the same variables count as changed
                        // next time.
                        _radarInterfaceAtInit = new radar_ss400(_radarInterface as radar_ss400);
                    }
                }
                catch (Exception ex)
                {
                    // The message is shown through Invoke so it appears on the control's UI
                    // thread.
                    this.Invoke(new MethodInvoker(() => { MessageBox.Show("Exception caught in writing vars to radar: err=" + ex.Message); }));
                }
                
                if (this.p10ss400 != null)
                {
                    // Resetting the demo baseline keeps the next save from requesting a restart
                    // for a demo change that was already written.
                    initDemoModeState = p10ss400.isModeDemo;
                }
            }
            catch (Exception except1)
            {
                // Outer failures show the exception message and a stack trace with file and line
                // information.
                StackTrace trace = new StackTrace(except1, true);
                MessageBox.Show("Error is saving data to radar. Please email this to Fenbedex Radar (contact@vendor.example).\n"+
                   "Message=" + except1.Message + "\nTrace=" + trace.ToString());
            }

        }
        
        /// <summary>
        /// Applies PNL10-only fixes to p10ss400 before a save. Returns true only when demo mode
        /// changed since the baseline; it returns false when there is no PNL10.
        /// </summary>
        private bool buttonSaveSS400Changes()
        {
            if ((p10ss400 == null) || (p10ss400.isPNL10Enabled == false))
            {
                return false;
            }
            // The radar's maximum speed is raised when it is at or below the display cutoff: SH
            // 100 gives HI 256, SH 300 gives HI 301.
            if (p10ss400["HI"] <= p10ss400["SH"])
            {
                MessageBox.Show("Your radar max acquisition speed is set at or below your display cutoff speed. This will prevent the strobe from being enabled.\n" +
                                "I am increasing your radar max speed to the maximum possible. If you do not wish this to happen please contact Fenbedex radar.\n"+
                                "You will see this message once when you upgrade to the new version of the config tool that can configure strobe above high speed display cutoff.");
                p10ss400["HI"] = p10ss400["SH"] < 256 ? (short)256 : (short)(p10ss400["SH"] + 1);
            }
            
            if (initDemoModeState != p10ss400.isModeDemo)
            {
                return true;    //DEMO mode change forces a radar restart
            }
            return false;
        }
        /// <summary>
        /// Asks the reboot question on the UI thread and raises resetRadarAndReconnectEvent only on
        /// Yes and only when a handler is attached.
        /// </summary>
        private void CompleteSmartWriteWithRadarResetQuestion(bool needsReset, string prompt)
        {
            if (needsReset == true)
            {
                if (this.InvokeRequired)
                {
                    // When called from another thread it re-invokes itself on the UI thread with
                    // the same arguments and returns.
                    this.Invoke(new CallbackDelegate(CompleteSmartWriteWithRadarResetQuestion), new object[] {needsReset, prompt});
                    return;
                }
                if (MessageBox.Show(prompt, "Question?",
                     MessageBoxButtons.YesNo,
                     MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (resetRadarAndReconnectEvent != null)
                    {
                        resetRadarAndReconnectEvent.Invoke();
                    }
                }
            }
        }


        /// <summary>
        /// Shows each error the radar object reports during a write.
        /// </summary>
        private void radarInterface_errorevent(string errormessage)
        {
            MessageBox.Show(errormessage);
        }
        
        /// <summary>
        /// Copies the controls into _radarInterface. A control inside a disabled group reports
        /// Enabled as false, so the Enabled checks below skip settings whose groups were disabled
        /// in InternalInitGui. It returns true at its end, and callers treat false as a reason to
        /// abort.
        /// </summary>
        private bool ApplyGUIChangesToRadarObject()
        {

            /**********************
             *Detection Slider Control 
             ***********************/

            if (!this.tabControlRadarSetup.TabPages.Contains(this.tabPagePNL10DispSetup))
            {
                // Without the PNL10 page, the detection slider gives LO, HI and SP directly; with
                // it, updateEffectiveSpeeds stores the PNL10 slider into the same object instead.
                _radarInterface["LO"] = (short)this.rangeBarRadarLimits.RangeMinimum;
                _radarInterface["HI"] = (short)this.rangeBarRadarLimits.RangeMaximum;
                _radarInterface["SP"] = (short)this.rangeBarRadarLimits.ThresholdValue;
            }
            else
            {
                // Passing the current check-mode state means a save made while previewing a switch
                // position does not overwrite the stored limits.
                updateEffectiveSpeeds(checkBoxP10RotaryEn.Checked, radioButtonGangSpeeds.Checked, radioButtonP10CheckLimits.Checked);
            }

            /**********************
             *Speed Unit
            ***********************/
            _radarInterface.unitsstr = comboBoxUnits.SelectedItem.ToString();

            /*********************
             * Slow Filter
            **********************/
            if (this.checkBoxExtraFiltEn.Enabled)
            {
                // The unit conversion comes before the other settings, and the slow filter is
                // written only when its group was enabled from isSlowFltSupported.
                _radarInterface.slowFltEn = this.checkBoxExtraFiltEn.Checked;
            }

            /********************
            * Extended Distance
            ********************/
            if (this.numericUpDownST.Value == 100)
            {
                // 100 on the GUI is stored as 99, mirroring InternalInitGui.
                _radarInterface["ST"] = 99;
            }
            else
            {
                _radarInterface["ST"] = (short)this.numericUpDownST.Value;
            }

            /*********************
            * response speed
            *********************/
            _radarInterface.selectFast = radioButtonSF.Checked;

            /*******************
             * Detection Direction
             * ********************/
            _radarInterface.detDirOutgoing = radioButtonDirOutgoing.Checked;
            // Outgoing and bidirectional are written separately; incoming is implied when neither
            // is checked.
            _radarInterface.biDirectional = radioButtonDirBiDirectional.Checked;

            /*****************
             *Tuning Fork Mode
            ******************/
            if (this.checkBoxTuningForkEn.Enabled)
            {
                _radarInterface.tuningForkModeEn = this.checkBoxTuningForkEn.Checked;
            }

            /***********************
             * AUXRS232
            ************************/

            _radarInterface.priConsoleEn = this.checkBoxEnPRIOut.Checked;
            // PRI console output is always written; AUX output only when the AUX port exists,
            // since its checkbox is disabled otherwise.
            if (this.checkBoxEnAUXOut.Enabled)
            {
                _radarInterface.auxConsoleEn = this.checkBoxEnAUXOut.Checked;
            }
            // Requires a selected PRI baud item of type int; the AUX rate is skipped when its box
            // is disabled.
            _radarInterface.baudratePRI = (int)this.comboBoxPRIBaud.SelectedItem;
            if (this.comboBoxAUXBaud.Enabled)
            {
                _radarInterface.baudrateAUX = (int)this.comboBoxAUXBaud.SelectedItem;
            }

            //Binary
            if (this.radioButtonFmtBinary.Enabled && this.radioButtonFmtBinary.Checked)
            {
                // Each format setter receives the PRI bits/parity text. Binary and the
                // leading-character formats need both Enabled and Checked, while CR and CRLF need
                // only Checked.
                _radarInterface.SetConsoleModeBinary((string)this.comboBoxPRIbits.SelectedItem);
            }
            //ASCII with CR
            if (this.radioButtonFmtCR.Checked)
            {
                _radarInterface.SetAsciiModewithCR((string)this.comboBoxPRIbits.SelectedItem);
            }
            //ASCII with CRLF
            if (this.radioButtonFmtCRLF.Checked)
            {
                _radarInterface.SetAsciiModewithCRLF((string)this.comboBoxPRIbits.SelectedItem);
            }
            //Leading P with CR
            if (this.radioButtonFmtLeadingPlusCR.Enabled && this.radioButtonFmtLeadingPlusCR.Checked)
            {
                _radarInterface.SetConsoleModeLeadingPlusCR((string)this.comboBoxPRIbits.SelectedItem);
            }

            //Leading + with CRLF
            if (this.radioButtonFmtLeadingPlusCRLF.Enabled && this.radioButtonFmtLeadingPlusCRLF.Checked)
            {
                _radarInterface.SetConsoleModeLeadingPlusCRLF((string)this.comboBoxPRIbits.SelectedItem);
            }
            //Leading + without Q with CRLF
            if (this.radioButtonFmtLeadingS_CRLF.Enabled && this.radioButtonFmtLeadingS_CRLF.Checked)
            {
                _radarInterface.SetConsoleModeLeading_S_WithCRLF((string)this.comboBoxPRIbits.SelectedItem);
            }

            // Heartbeat zeros are written as false whenever the option is disabled, even if the
            // box is ticked.
            if (this.checkBoxFmtRptZeros.Enabled && this.checkBoxFmtRptZeros.Checked)
            {
                _radarInterface.heartbeatZeros = true;
            }
            else
            {
                _radarInterface.heartbeatZeros = false;
            }
            // Three cases: enabled and ticked writes suppress = false; enabled and unticked writes
            // true; disabled writes false.
            if (this.checkBoxFmtQmark.Enabled && this.checkBoxFmtQmark.Checked)
            {
                _radarInterface.heatbeatSuppressLeadingQ = false;
            }
            else if (this.checkBoxFmtQmark.Enabled && !this.checkBoxFmtQmark.Checked)
            {
                _radarInterface.heatbeatSuppressLeadingQ = true;
            }
            else
            {
                _radarInterface.heatbeatSuppressLeadingQ = false;
            }
            if (this.checkBoxDisableCountup.Enabled)
            {
                _radarInterface.countupDisable = this.checkBoxDisableCountup.Checked;
            }
            if (this.checkBoxDisplayRSBlinkEn.Enabled)
            {
                // The checkbox means blinking enabled, so its inverse is stored as
                // rs232BlinkDisable.
                _radarInterface.rs232BlinkDisable = !this.checkBoxDisplayRSBlinkEn.Checked;
            }

            /*********************

             *Output rates
            **********************/
            if (radioButtonUpdateNorm.Enabled && radioButtonUpdateNorm.Checked)
            {
                // When neither update-rate radio is enabled, updateRateFast keeps its current
                // value.
                _radarInterface.updateRateFast = false;
            }
            else if (radioButtonUpdateFast.Enabled && radioButtonUpdateFast.Checked)
            {
                _radarInterface.updateRateFast = true;
            }


            /*********************
             *speed op mode
            **********************/
            if (this.radioButtonOpAvg.Checked)
            {
                _radarInterface.trueAvgSpeedEn = true;
            }
            else
            {
                _radarInterface.trueAvgSpeedEn = false;
            }
            // TA is written only when true-average mode is supported, because the disabled group
            // makes the box report not enabled.
            if (this.numericUpDownTA.Enabled)
            {
                _radarInterface["TA"] = (short)this.numericUpDownTA.Value;
            }

            if (this.numericUpDownBN.Enabled)
            {
                _radarInterface["BN"] = (short)this.numericUpDownBN.Value;
            }
            if (this.checkBoxRainFilter.Enabled)
            {
                _radarInterface.rainFilterEn = this.checkBoxRainFilter.Checked;
            }
            if (this.checkBoxEnableHiResStats.Enabled)
            {
                _radarInterface.hiResStatsEn = this.checkBoxEnableHiResStats.Checked;
            }

            if (this.numericUpDownPrecision.Enabled)
            {
                _radarInterface.numOutputDecimalPts = (int)this.numericUpDownPrecision.Value;
            }


            /*********************
             * Trigger Output ACTIVE High/Low, Heart Beat
            **********************/
            if (this.groupBoxTriggerOpConfig.Enabled)
            {
                // Trigger settings, including HT and trigger 1 polarity, are written only while
                // the trigger group is enabled.
                _radarInterface["HT"] = (short)this.numericUpDownHT.Value;
                _radarInterface.trigOp1ActiveLow = !checkBoxTrig1High.Checked;
                _radarInterface.trigOp2ActiveLow = !this.checkBoxTrig2High.Checked;
                _radarInterface.trigOp1EnPWM = checkBoxTrig1EnPWM.Checked;
                _radarInterface.trigOp2EnPWM = checkBoxTrig2EnPWM.Checked;

                if (this.trig1EnableBlinkPhaseCheckBox.Checked == false)
                {
                    // Reverses InternalInitGui's mapping: unticked gives blink state 0, and phase
                    // index i gives state i + 1.
                    _radarInterface.trigOp1BlinkState = 0;
                }
                else
                {
                    _radarInterface.trigOp1BlinkState = this.trig1BlinkPhaseComboBox.SelectedIndex + 1;
                }
                _radarInterface.trigOp1Mode = this.trig1EventComboBox.SelectedIndex;

                _radarInterface.trigOp1Dir = this.trig1DirectionComboBox.SelectedIndex;

                if (this.trig2EnableBlinkPhaseCheckBox.Checked == false)
                {
                    _radarInterface.trigOp2BlinkState = 0;
                }
                else
                {
                    _radarInterface.trigOp2BlinkState = this.trig2BlinkPhaseComboBox.SelectedIndex + 1;
                }
                _radarInterface.trigOp2Mode = this.trig2EventComboBox.SelectedIndex;

                _radarInterface.trigOp2Dir = this.trig2DirectionComboBox.SelectedIndex;
                // Blink modes are stored from the combo indices only on radars reporting
                // blink-mode support.
                if ((_radarInterface as radar_ss400).isTriggerBlinkModeSupported)
                {
                    (_radarInterface as radar_ss400).trigOp1BlinkMode = this.trig1BlinkModeComboBox.SelectedIndex;
                    (_radarInterface as radar_ss400).trigOp2BlinkMode = this.trig2BlinkModeComboBox.SelectedIndex;
                }

            }
            if (this.groupBoxPNL10ExpConOption.Enabled)
            {
                // The split-strobe option is written only while its PNL10 group is enabled.
                _radarInterface.isPNL10SplitStrbEn = this.radioButtonPNL10ExpThankYou.Checked;
            }

            /**********************
             *Power Down
             ***********************/
            if (this.checkBoxPwrDnEn.Enabled)
            {
                _radarInterface.lowVPwrDnEn = this.checkBoxPwrDnEn.Checked;
            }

            /**********************
             *Disable Microwave EM
             ***********************/
            if (this.checkBoxDisableMWTX.Enabled)
            {
                _radarInterface.disableMicrowaveTx = this.checkBoxDisableMWTX.Checked;
            }

            /*********************

             *Group Light Sensor Configuration
             ***********************/
            if (this.groupBoxLightSensor.Enabled)
            {
                // The LDR radio decides the light sensor type; the group is disabled when the
                // sensor is unsupported or a PNL10 is attached.
                _radarInterface.lightSensorIsLDR = this.radioButtonLDR.Checked;
            }
            if (this.groupBoxRS232PwrConfig.Enabled)
            {
                // Only the always-on radio is written; cable detection is implied by it being
                // unchecked.
                _radarInterface.rs232AlwaysOn = radioButtonRS232On.Checked;
            }

            /**********************

             *Group Ground Speed Tracking/Correction  
             ***********************/

            if (_radarInterface.isGroundSpeedSupported)
            {
                // The tracking mode is stored as the combo index, so the resource items must
                // follow the radar's mode numbering.
                _radarInterface.GroundSpeedStrictCorrectionFilter = this.groundSpeedStrictCorrectionCheckBox.Checked;
                _radarInterface.GroundSpeedTrackingFiltertingMode = this.groundSpeedTrackingModeComboBox.SelectedIndex;
            }

            /**********************

             ASCII Output Speed Data Histogram
            ***********************/
           
            if ((_radarInterface as radar_ss400).isDisplayHistogramSupported)
            {
                (_radarInterface as radar_ss400).isDisplayHistogramEn = this.checkBoxDisplayHistogram.Checked;
            }
            return true;
        }

        /// <summary>
        /// Progress callback: creates a small progress window on first use, then shows, updates or
        /// hides it depending on state, always through Invoke.
        /// </summary>
        private void showupdate(int pct, string var, string val, progressenum state)
        {
            if (this.frm == null)
            {
                // The window is built through Invoke so it is owned by the UI thread even when the
                // callback comes from a worker thread.
                this.Invoke(new MethodInvoker(() =>
                {

                    this.frm = new Form();
                    this.frm.Name = "Progress";
                    this.frm.Text = "Variable Progress";
                    frm.MinimizeBox = false;
                    frm.MaximizeBox = false;
                    frm.Size = new System.Drawing.Size(300, 100);
                    // Tries to place the window in the first open form as an MDI child; the empty
                    // catch keeps it as a standalone window when that assignment throws.
                    try
                    {
                        frm.MdiParent = Application.OpenForms[0];
                    }
                    catch { }
                    this.progress = new ProgressBar();
                    System.Drawing.Point p = new System.Drawing.Point(20, 20);
                    progress.Location = p;
                    progress.Size = new System.Drawing.Size(250, 25);
                    progress.Style = ProgressBarStyle.Continuous;
                    progress.Maximum = 100;
                    progress.Minimum = 0;
                    frm.Controls.Add(progress);
                    // Updates find this label by its "Label" name in frm.Controls.
                    Label lbl = new Label();
                    lbl.Location = new System.Drawing.Point(20, 5);
                    lbl.Name = "Label";
                    lbl.Text = "";
                    frm.Controls.Add(lbl);
                    progress.Name = "Variable Read Progress";
                }));
            }
            // Start resets the bar to 0 and clears the label; any state other than start or update
            // hides the window.
            if (state == progressenum.start)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    frm.Show();
                    progress.Show();
                    progress.Value = 0;
                    frm.Controls["Label"].Text = "";
                }));
            }
            else if (state == progressenum.update)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    progress.Value = pct;
                    // The label shows the variable being written, e.g. "LO=20".
                    frm.Controls["Label"].Text = var + "=" + val;
                }));
            }
            else
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    progress.Hide();
                    frm.Hide();
                }));
            }
        }

        /// <summary>
        /// Suggests a default name built from the radar tag and the current time, shows a save
        /// dialog, and returns the chosen name with ".rcfg" added if it is missing, or null on
        /// cancel.
        /// </summary>
        private string GetCfgFilenameForWriteFromUser()
        {
            DateTime time = DateTime.Now;
            // Time is formatted as day name, month, day, year, 12-hour hour, minutes and AM/PM,
            // with hyphens, so the name has no characters that file names reject.
            string formattedtime = String.Format("{0:ddd-MMM-dd-yyyy-hh-mm-tt}", time);
            String Filename = "RadarConfiguration-" + _comm.radarTag + '-' + formattedtime + ".rcfg";

            //open file dialog and store cfg in a .cfg file
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.FileName = Filename;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                Filename = sfd.FileName;
                sfd.Dispose();
                // The extension check is case-sensitive, so a name ending in ".RCFG" gets ".rcfg"
                // added.
                if (!Filename.EndsWith(".rcfg"))
                {
                    Filename += ".rcfg";
                }
            }
            else
            {
                sfd.Dispose();
                return null;
            }
            return Filename;
        }

        /// <summary>
        /// Writes two metadata lines and the connection's token lines, then the variables. Returns
        /// false for a null or empty file name or when writing fails.
        /// </summary>
        private bool DoSaveGivenRadarCfgToFile(string[] vars, short[] vals, string filename)
        {
            /***********************
             * Actual saving operation is done here
             * *********************/
            if (string.IsNullOrEmpty(filename))
            {
                return false;
            }
            RadarConfigFileIf rcfg = new RadarConfigFileIf();
            List<String> metadata = new List<string>();
            // The save time and port number become the first two metadata lines, followed by the
            // connection's token lines.
            metadata.Add("Config saved at:" + String.Format("{0:ddd-MMM-dd-yyyy-hh-mm-tt}", DateTime.Now));
            metadata.Add("Connected on radar serial port #:" + _comm.radarPortNum);
            metadata.AddRange(_comm.tokenValArray);
            return rcfg.SaveVarsToFile(filename, metadata.ToArray(), vars, vals);
        }

        private void buttonGeneralSetupMore_Click(object sender, EventArgs e)
        {
            // Opens the menu just below the button's bottom-left corner.
            _generalSetupMoreCM.Show(this.buttonGeneralSetupMore, new System.Drawing.Point(0, this.buttonGeneralSetupMore.Height));
        }

        private void loadcfg_Click(object sender, EventArgs e)
        {
            LoadCfgGUIFromFile();     
        }

        private void savecfg_Click(object sender, EventArgs e)
        {
            SaveGUIConfigToFile(true);
        }

        /// <summary>
        /// Writes the GUI configuration to a temporary ".txt" file and opens it with the program
        /// registered for that extension.
        /// </summary>
        private void viewcfg_Click(object sender, EventArgs e)
        {
            try
            {
                // The GUI values are copied into _radarInterface and the PNL10 fixes are applied
                // before the file is written.
                string filename = SaveGUIConfigToFile(false);
                if (String.IsNullOrEmpty(filename))
                {
                    MessageBox.Show("Unable to save config to tmp file.", "error saving tmp file", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return;
                }
                System.Diagnostics.Process.Start(filename);

            }
            catch (Exception except1)
            {
                MessageBox.Show("Unable to save config to tmp file to display it. Exception=" + except1.Message, "Exception in saving tmp file", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

        }

        /// <summary>
        /// Reads a configuration file into _radarInterface and reloads the controls; nothing is
        /// sent to the radar. Because loaded values differ from the snapshot, the next radar save
        /// writes them.
        /// </summary>
        private void LoadCfgGUIFromFile()
        {
            OpenFileDialog openFileDia = new OpenFileDialog();
            openFileDia.Filter = "Radar Configuration Files (*.rcfg)|*.rcfg|All files (*.*)|*.*";
            if (openFileDia.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string[] vars;
            short[] vals;
            RadarConfigFileIf rcfg = new RadarConfigFileIf();
            // The radar type's name is passed to the reader, which returns false for a file it
            // will not read, and the load stops there.
            if (rcfg.ReadVarsFromFile(_radarInterface.radarType.ToString(), openFileDia.FileName, out vars, out vals) == false)
            {
                return;
            }
            string[] radarvars = _radarInterface.getConfigVarNames();
            foreach (string radarvar in radarvars)
            {
                // Array.Find returns null when the name is missing; each missing radar variable
                // prompts once, and No aborts before any value is changed.
                if (Array.Find(vars, (string s) => { return s.Equals(radarvar); }) == null)
                {
                    if (MessageBox.Show("Varible not found in file!: Missing variable=" + radarvar + "\nDo you want to load the config in the file and update just the variables that are common between the file and the radar?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        return;
                    }
                }
            }
            //At this point assume we can just cont the load
            foreach (string radarvar in radarvars)
            {
                if (Array.Find(vars, (string s) => { return s.Equals(radarvar); }) != null)
                {
                    // With duplicate names in the file, FindIndex takes the first, so the earliest
                    // value wins.
                    int indx = Array.FindIndex(vars, (string s) => { return s.Equals(radarvar); });
                    if (indx >= 0)
                    {
                        // Variables present only in the file are ignored; radar variables absent
                        // from the file keep their current values.
                        _radarInterface[radarvar] = vals[indx];
                    }
                }
            }

            //If we find the PNL tab, Remove it even the pnl is enabled.
            if (this.tabControlRadarSetup.TabPages.Contains(this.tabPagePNL10DispSetup))
            {
                // The PNL10 page is removed so InternalInitGui can add it back and set it up again
                // from the loaded values.
                this.tabControlRadarSetup.TabPages.Remove(this.tabPagePNL10DispSetup);
            }
            this.InternalInitGui();
            MessageBox.Show("This User Interface (UI) is now initialized with the configuration from the file. " +
                            "It has NOT YET BEEN SAVED to the radar. You may make adjustments to it here and then " +
                            "save it back to the radar OR back to a file.",
                            "GUI Update Complete",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Copies the GUI into _radarInterface, applies the PNL10 fixes, and writes every
        /// configuration variable, not only changed ones. Returns the file name or null on cancel
        /// or failure.
        /// </summary>
        private string SaveGUIConfigToFile(bool askuserfilename)
        {
            if (ApplyGUIChangesToRadarObject() == false)
            {
                return null;
            }
            // The restart flag it returns is ignored here, but its HI adjustment is kept in the
            // object.
            this.buttonSaveSS400Changes();

            String[] variableNames = _radarInterface.getConfigVarNames();
            short[] vals = new short[variableNames.Length];
            string savedfilename = string.Empty;
            for (int i = 0; i < variableNames.Length; i++)
            {
                vals[i] = _radarInterface[variableNames[i]];
            }

            if (askuserfilename)
            {
                savedfilename = GetCfgFilenameForWriteFromUser();
                if (string.IsNullOrEmpty(savedfilename))
                {
                    return null;
                }
            }
            else
            {
                // GetTempFileName creates an empty temp file and returns its name; ".txt" is
                // appended so a second file with a viewer-friendly extension is written.
                savedfilename = System.IO.Path.GetTempFileName();
                savedfilename += ".txt";
            }
            // The success message appears only for user-chosen files; the temp-file path for
            // viewing is silent.
            if (DoSaveGivenRadarCfgToFile(variableNames, vals, savedfilename))
            {
                if (askuserfilename)
                {
                    MessageBox.Show("Radar configuration from this GUI saved to local file:" + savedfilename,
                                   "GUI Config Saved",
                                   MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return savedfilename;
            }

            return null;

        }

        /// <summary>
        /// Reads temperature and input voltage on a worker thread so the serial calls do not block
        /// the UI, then updates the labels through Invoke.
        /// </summary>
        private void buttonReadRadarVT_Click(object sender, EventArgs e)
        {
            System.Threading.Thread thd = new System.Threading.Thread(new ThreadStart(() =>
            {
                if (!_radarInterface.isTempVoltageReadingSupported)
                {

                    MessageBox.Show(StringResources.noReadVT,
                                    "Not supported", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                short tempval = (short)0;
                short vin_mV = (short)0;
                // Voltage is read only after the temperature succeeds; one failure shows a single
                // error message.
                bool sucess = _comm.TemperatureGet(out tempval);
                if (sucess)
                {
                    sucess = _comm.VinGet(out vin_mV);
                }
                this.Invoke(new MethodInvoker(() =>
                {
                    if (sucess)
                    {
                        string tstr = tempval.ToString() + "C";
                        // A stored t0 of 32767 adds "(cal req!)" after the temperature.
                        if (this._radarInterface["t0"] == 32767)
                        {
                            tstr += "(cal req!)";
                        }
                        labelTemperature.Text = tstr;
                        // Millivolts are shown with one decimal: 12345 mV becomes "12.3V".
                        labelVcc.Text = String.Format("{0:0.0}", vin_mV/1000.0) + "V";
                    }
                    else
                    {
                        MessageBox.Show("Error in reading temperature/voltage from radar. See error message in pop-up box for details.",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }));
            }));
            thd.Start();
        }

        /// <summary>
        /// Ignored during loading. Ticking shows the rotary tab in place of the slider; unticking
        /// restores the slider and removes the tab.
        /// </summary>
        private void checkBoxShowRotaryIF_CheckedChanged(object sender, EventArgs e)
        {
            if (!_initDone)
            {
                return;
            }
            if (checkBoxShowRotaryIF.Checked == true)
            {
                HideDetectionSliderGroupBox(_radarInterface, true);
                UpdateSPTextboxVisibility();
            }
            else
            {
                RestoreDetectionSliderGroupBox(_radarInterface,
                                               groupBoxTriggerOpConfig.Enabled && (trig1BlinkPhaseComboBox.SelectedIndex > 0),
                                               groupBoxTriggerOpConfig.Enabled && (trig1BlinkPhaseComboBox.SelectedIndex > 0),
                                               _radarInterface.isSplitTrigEn);
                UpdateSPTextboxVisibility();
            }
        }
        /// <summary>
        ///  Shows the speed limit knob (rangeBarRadarLimits.ShowThresholdKnob) when either trigger
        ///  output uses a blink phase other than the first one.
        /// </summary>
        private void UpdateSPTextboxVisibility()
        {
            // The message appears only when the knob was hidden, so ticking again while it is
            // already shown stays silent.
            if ((trig1BlinkPhaseComboBox.SelectedIndex > 0) || (trig2BlinkPhaseComboBox.SelectedIndex > 0))
            {
                if (!rangeBarRadarLimits.ShowThresholdKnob)
                {
                    rangeBarRadarLimits.ShowThresholdKnob = true;
                    MessageBox.Show(StringResources.showThKnob,
                        "Speed Limit Advise", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                
            }
            else
            {
                if ((trig1BlinkPhaseComboBox.SelectedIndex == 0) && (trig2BlinkPhaseComboBox.SelectedIndex > 0))
                {
                    rangeBarRadarLimits.ShowThresholdKnob = false;
                }
            }
        }

        /// <summary>
        /// Adjust mode enables the slider and returns the switch position to 0; check mode locks
        /// the slider and enables the position box to preview positions.
        /// </summary>
        private void radioButtonP10AdjustLimits_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonP10AdjustLimits.Checked == true)
            {
                zzzzRangeBarP10.Enabled = true;
                // Resetting to 0 fires numericUpDownP10SwPos_ValueChanged when the value changes,
                // which redraws the slider at position 0.
                numericUpDownP10SwPos.Value = 0;
                numericUpDownP10SwPos.Enabled = false;
            }
            else
            {
                zzzzRangeBarP10.Enabled = false;
                numericUpDownP10SwPos.Enabled = true;
            }
        }

        private void radioButtonP10CheckLimits_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens a table of display limits per switch position, built from the stored values in
        /// p10ss400.
        /// </summary>
        private void buttonP10ShowLimitsTable_Click(object sender, EventArgs e)
        {
            SpeedLimitsTableForm frmSLT = new SpeedLimitsTableForm();
            frmSLT.Text = frmSLT.Name = StringResources.speedDispTable;
            // Increment is 0 without the rotary switch, so every row shows the same limits.
            frmSLT.increment = checkBoxP10RotaryEn.Checked ? p10ss400["SI"] : 0;

            frmSLT.minspeedAtzero = p10ss400["LO"];
            // Ganged values are offsets from LO, so they are turned into absolute speeds: LO 20,
            // SP 10 and cutoff 30 give 30 and 50.
            if (radioButtonGangSpeeds.Checked && this.checkBoxP10RotaryEn.Checked)
            {
                frmSLT.speedlimitAtzero = p10ss400["LO"] + p10ss400["SP"];
                frmSLT.maxspeedAtzero = p10ss400["LO"] + p10ss400.upperCutoffSpeed_SH_or_HI;
            }
            else
            {
                frmSLT.speedlimitAtzero = p10ss400["SP"];
                frmSLT.maxspeedAtzero = p10ss400.upperCutoffSpeed_SH_or_HI;
            }
            // Tells the table whether all three limits move with each step, or only the minimum.
            frmSLT.incrementAllThree = radioButtonGangSpeeds.Checked;
            frmSLT.Show();
        }

        /// <summary>
        /// Turning the rotary switch off locks the gang choices and the step box and forces adjust
        /// mode. In both cases the position resets to 0 before the recompute.
        /// </summary>
        private void checkBoxP10RotaryEn_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxP10RotaryEn.Checked == true)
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
            numericUpDownP10SwPos.Value = 0;
            updateEffectiveSpeeds(checkBoxP10RotaryEn.Checked, radioButtonGangSpeeds.Checked, radioButtonP10CheckLimits.Checked);
            // Invalidate(true) repaints the child controls too, so groupBoxDispSetup_Paint redraws
            // or clears the lead lines.
            this.Invalidate(true);
        }

        private void radioButtonGangSpeeds_CheckedChanged(object sender, EventArgs e)
        {
            // Position is reset before the mode switch so the stored values are recomputed from
            // switch position 0.
            this.numericUpDownP10SwPos.Value = 0;
            updateEffectiveSpeeds(checkBoxP10RotaryEn.Checked, radioButtonGangSpeeds.Checked, radioButtonP10CheckLimits.Checked);
        }

        private void radioButtonNoGangSpeed_CheckedChanged(object sender, EventArgs e)
        {
            this.numericUpDownP10SwPos.Value = 0;   // Reset ext speed line to zero pos of SW before changing modes
            updateEffectiveSpeeds(checkBoxP10RotaryEn.Checked, radioButtonGangSpeeds.Checked, radioButtonP10CheckLimits.Checked);
        }

        /// <summary>
        /// Draws blue connecting lines from the step box to the range bar's lead line and down to
        /// the position box, only while a lead line is active (rotary enabled).
        /// </summary>
        private void groupBoxDispSetup_Paint(object sender, PaintEventArgs e)
        {
            if (zzzzRangeBarP10.LeadLinePosition != Zzzz.ZzzzRangeBar.LeadLinePositionEnum.None)
            {
                var graph = e.Graphics;
                var p = new System.Drawing.Pen(System.Drawing.Color.Blue, 2);
                int x1, y1, x2, y2, x3, y3;
                // Coordinates are relative to groupBoxDispSetup, since the step box, range bar and
                // position box are all its children.
                x1 = numericUpDownP10SI.Location.X + numericUpDownP10SI.Width / 2;
                y1 = numericUpDownP10SI.Location.Y;
                x2 = x1;
                var groupbox1ToRangeBar = this.zzzzRangeBarP10.Location;
                // The vertical line runs from the top of the step box down to the lead line's
                // height on the range bar.
                y2 = groupbox1ToRangeBar.Y + zzzzRangeBarP10.LeadLineY;
                var p1 = new System.Drawing.Point(x1, y1);
                var p2 = new System.Drawing.Point(x2, y2);

                graph.DrawLine(p, p1, p2);

                // The horizontal segment continues at that height to the lead line's x position on
                // the bar.
                x3 = zzzzRangeBarP10.LeadLineX + zzzzRangeBarP10.Location.X;
                y3 = y2;
                var p3 = new System.Drawing.Point(x3, y3);
                graph.DrawLine(p, p2, p3);

                // A second vertical line joins the bottom of the step box to the top of the
                // position box.
                x1 = numericUpDownP10SI.Location.X + numericUpDownP10SI.Width / 2;
                y1 = numericUpDownP10SI.Location.Y + numericUpDownP10SI.Height;
                p1 = new System.Drawing.Point(x1, y1);
                x3 = x1;
                y3 = numericUpDownP10SwPos.Location.Y;
                p3 = new System.Drawing.Point(x3, y3);
                graph.DrawLine(p, p1, p3);
            }
        }

        /// <summary>
        /// A new step recomputes the speeds with the current mode, then repaints the lead lines.
        /// </summary>
        private void numericUpDownP10SI_ValueChanged(object sender, EventArgs e)
        {
            updateEffectiveSpeeds(checkBoxP10RotaryEn.Checked, radioButtonGangSpeeds.Checked, radioButtonP10CheckLimits.Checked);
            this.Invalidate(true);
        }

        private void numericUpDownP10SwPos_ValueChanged(object sender, EventArgs e)
        {
            // Position changes always run in check mode, so previewing a switch position never
            // overwrites the stored LO, SP or cutoff.
            updateEffectiveSpeeds(this.checkBoxP10RotaryEn.Checked, this.radioButtonGangSpeeds.Checked, true);
            this.Invalidate(true);
        }

        private void zzzzRangeBarP10_LeadLineChanged(object sender, EventArgs e)
        {
            this.Invalidate(true);
        }

        /// <summary>
        /// Dragging the slider stores its values in adjust mode; in check mode the slider is
        /// disabled.
        /// </summary>
        private void zzzzRangeBarP10_RangeChanged(object sender, EventArgs e)
        {
            updateEffectiveSpeeds(checkBoxP10RotaryEn.Checked, radioButtonGangSpeeds.Checked, radioButtonP10CheckLimits.Checked);
        }

        private void trackBarST_Scroll(object sender, EventArgs e)
        {
            if (!_initDone)
            {
                return;
            }
            // Scroll fires only for user moves, and NumericUpDown raises ValueChanged only on a
            // real change, so the two handlers do not loop.
            this.numericUpDownST.Value = trackBarST.Value;
        }

        private void numericUpDownST_ValueChanged(object sender, EventArgs e)
        {
            if (!_initDone)
            {
                return;
            }
            trackBarST.Value = (int)this.numericUpDownST.Value;
        }

        private void radioButtonDirIncoming_CheckedChanged(object sender, EventArgs e)
        {
            if (!_initDone)
            {
                return;
            }
            // Fires for both incoming and outgoing changes. When outgoing becomes checked with
            // stats enabled and the user answers No, incoming is checked again.
            if (this.radioButtonDirOutgoing.Enabled && this.radioButtonDirOutgoing.Checked &&
                _radarInterface.isStatsEnabled &&
                MessageBox.Show(StringResources.changeDetDirWithStats,
                                "Stats is Enabled", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) { radioButtonDirIncoming.Checked = true; return; }

        }

        private void comboBoxUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_initDone)
            {
                return;
            }
            // The current GUI values are saved into the object before the reload, so edits made
            // before the unit change are not lost.
            ApplyGUIChangesToRadarObject();
            if (this.tabControlRadarSetup.Contains(this.tabPagePNL10DispSetup))
            {
                buttonSaveSS400Changes();
            }
            // Reloads every control from the object, so they reflect the values it reports after
            // the units string was set.
            InternalInitGui();
        }

        private void checkBoxEnableHiResStats_CheckedChanged(object sender, EventArgs e)
        {
            if (!_initDone)
            {
                return;
            }
            // Shows the high-resolution stats notice on each user change, ticking or unticking.
            MessageBox.Show(StringResources.enableHiResWarn, "Notice", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void comboBoxPRIbits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_initDone)
            {
                return;
            }
            // A PRI bits change rechecks the output formats, including the 7-data-bit limit.
            HandlePRIDataParityStopChange();
        }

        private void checkBoxFmtRptZeros_CheckedChanged(object sender, EventArgs e)
        {
            if (!_initDone)
            {
                return;
            }
            // Unticking heartbeat zeros also unticks and locks the Q-mark option, matching the
            // rule InternalInitGui applies.
            if (!checkBoxFmtRptZeros.Checked)
            {
                checkBoxFmtQmark.Checked = checkBoxFmtQmark.Enabled = false;
            }
            else
            {
                checkBoxFmtQmark.Enabled = true;
            }
        }
        private void radioButtonUpdateNorm_CheckedChanged(object sender, EventArgs e)
        {
            if (!_initDone)
            {
                return;
            }

            // Handles both radios, since unchecking norm when fast is picked also fires this. The
            // update rate is written to the object immediately, not only on save.
            if (radioButtonUpdateNorm.Enabled && radioButtonUpdateNorm.Checked)
            {
                _radarInterface.updateRateFast = false;
            }
            else if (radioButtonUpdateFast.Enabled && radioButtonUpdateFast.Checked)
            {
                if (_radarInterface.isStatsEnabled)
                {
                    if (MessageBox.Show(StringResources.changeDetDirWithFastUpdate,
                                        "Stats is Enabled",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        _radarInterface.updateRateFast = true;
                    }
                    else
                    {
                        // Declining fast updates with stats enabled rechecks norm, which fires
                        // this handler again and stores the normal rate.
                        radioButtonUpdateNorm.Checked = true;
                    }
                }
                else
                {
                    _radarInterface.updateRateFast = true;
                }
            }
            // The label is refreshed after each change, e.g. "5x/sec" for a value of 5.
            this.labelUpdateRate.Text = _radarInterface.updateRatePerSec.ToString() + "x/sec";
        }

        private void HandlePRIDataParityStopChange()
        {
            SetupASCIIOutputSelections(_radarInterface, true);
        }

        private void buttonPnl10TestLED_Click(object sender, EventArgs e)
        {
            if (_comm == null)
            {
                return;
            }
            // The brightness percentage is scaled to a 0-1024 range: 35 gives 35 * 1024 / 100 =
            // 358.4, truncated to 358.
            int sendingvalue = (int)(((double)this.numUpDnPnl10BrightTest.Value * 1024.0) / 100.0);
            String command = "pwm:" + sendingvalue + "\n";
            // The PWM command is sent before the digit command; both are newline-terminated ASCII
            // lines.
            _comm.SendRadarASCIICmd(command);
            command = "bcd:88 1\n";
            _comm.SendRadarASCIICmd(command);
        }

        private void buttonPnl10TestLEDOff_Click(object sender, EventArgs e)
        {
            if (_comm == null)
            {
                return;
            }
            // Sets the PWM to 0, then sends the digit-off command.
            _comm.SendRadarASCIICmd("pwm:0" + "\n");
            _comm.SendRadarASCIICmd("bcd:0" + "\n");
        }

        /// <summary>
        /// The strobe and display handlers write straight into p10ss400, so they expect the PNL10
        /// tab to have been set up.
        /// </summary>
        private void checkBoxStrobeSP_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxStrobeSP.Checked)
            {
                p10ss400.setStrobeAboveSP = true;
            }
            else
            {
                p10ss400.setStrobeAboveSP = false;
            }
        }

        private void checkBoxStrobeHI_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxStrobeHI.Checked)
            {
                p10ss400.setStrobeAboveHI = true;
            }
            else
            {
                p10ss400.setStrobeAboveHI = false;
            }
        }
        /// <summary>
        /// Blink checked means not steady; unchecking it stores steady.
        /// </summary>
        private void radioButtonBlinkStrobe_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonBlinkStrobe.Checked)
            {
                p10ss400.setStrobeSteady = false;
            }
            else
            {
                p10ss400.setStrobeSteady = true;
            }
        }

        /// <summary>
        /// Bright checked stores battery optimization off; any other state stores it on.
        /// </summary>
        private void radioButtonGoBright_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonGoBright.Checked == true)
            {
                p10ss400.setBatteryOptimized = false;
            }
            else
            {
                p10ss400.setBatteryOptimized = true;
            }
        }

        private void groundSpeedTrackingModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only tracking mode index 1 enables the correction options; other modes also clear
            // the strict checkbox, so false is written on save.
            if (this.groundSpeedTrackingModeComboBox.SelectedIndex == 1)
            {
                this.groundSpeedCorrectionOptionsgroupBox.Enabled = true;
            }
            else
            {
                this.groundSpeedCorrectionOptionsgroupBox.Enabled = false;
                this.groundSpeedStrictCorrectionCheckBox.Checked = false;
            }
        }

        private void trig1EnableBlinkPhaseCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.trig1EnableBlinkPhaseCheckBox.Checked)
            {
                this.trig1BlinkModeComboBox.Enabled = false;
                this.trig1BlinkPhaseComboBox.Enabled = false;
            }
            else
            {
                this.trig1BlinkPhaseComboBox.Enabled = true;
                // Ticking enables the phase box, and the mode box only on radars reporting
                // blink-mode support; unticking locks both.
                if ((_radarInterface as radar_ss400).isTriggerBlinkModeSupported)
                {
                    this.trig1BlinkModeComboBox.Enabled = true;
                }
            }
        }

        private void trig2EnableBlinkPhaseCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.trig2EnableBlinkPhaseCheckBox.Checked)
            {
                this.trig2BlinkModeComboBox.Enabled = false;
                this.trig2BlinkPhaseComboBox.Enabled = false;
            }
            else
            {
                this.trig2BlinkPhaseComboBox.Enabled = true;
                if ((_radarInterface as radar_ss400).isTriggerBlinkModeSupported)
                {
                    this.trig2BlinkModeComboBox.Enabled = true;
                }
            }
        }

        private void trig1BlinkModeComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
        }

        private void trig2BlinkModeComboBox_SelectedValueChanged(object sender, EventArgs e)
        {
        }
        private void trig1BlinkPhaseComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        private void trig2BlinkPhaseComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Marks blinkSpeedCB with an error unless the blink option is "Disabled" and the trigger
        /// event is "Any Displayed Target" or "None". Then it sets or clears the hardware tab's
        /// error icon.
        /// </summary>
        private void EvaluateBlinkModeOptions(string blinkModeOpt, ComboBox blinkSpeedCB, ComboBox triggerEventCB)
        {
            // Returns without changes when the option text is null or empty, or when either combo
            // is null.
            if ((string.IsNullOrEmpty(blinkModeOpt)) || (triggerEventCB == null) || (blinkSpeedCB == null))
            {
                return;
            }
            // The trigger event is compared as text, so the resource strings must match these
            // literals exactly.
            string triggerEvent = triggerEventCB.SelectedItem as string;

            ///POTENTIAL HW_IF BUG: When trigger is in DISABLED BLINK MODE, the radar does not respond to 
            ///  ASCII commands tying the trigger mode to speed or to range.
            if (blinkModeOpt.Equals("Disabled") &&
                (string.Equals(triggerEvent, "Any Displayed Target") || string.Equals(triggerEvent, "None")))
            {
                // An empty string clears any error previously set on this combo.
                errorProvider1.SetError(blinkSpeedCB, string.Empty);
            }
            else
            {
                errorProvider1.SetError(blinkSpeedCB, "Blink Speed option not compatible with Trigger Event");
            }
            // The tab icon stays while either phase combo still carries an error, and is cleared
            // otherwise.
            if (AreThereAnyMoreErrors())
            {
                this.tabPageHWandIO.ImageKey = "Error";
                return;
            }
            this.tabPageHWandIO.ImageKey = null;
        }
        /// <summary>
        /// Checks only the two blink-phase combos; errors set on any other control do not count.
        /// </summary>
        private bool AreThereAnyMoreErrors()
        {
            if (!string.IsNullOrEmpty(errorProvider1.GetError(trig1BlinkPhaseComboBox)))
            {
                return true;
            }
            if (!string.IsNullOrEmpty(errorProvider1.GetError(trig2BlinkPhaseComboBox)))
            {
                return true;
            }
            return false;
        }
    }
}
