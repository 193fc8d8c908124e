/*
 * Binds one radar_dr600 to a four-tab WinForms panel and writes edits back to the radar. initGUI
 * keeps the passed radar object, takes a separate copy as the save baseline, and fills every
 * control through InternalInitGui while _initDone is false, so guarded handlers ignore those
 * programmatic changes. A save copies the controls into the radar object through
 * ApplyGUIChangesToRadarObject and sends only the variables that differ from the baseline through
 * SmartWriteRadarVars. It then rebuilds the baseline and may ask for a reboot, which raises
 * resetRadarAndReconnectEvent. A units change copies the controls into the radar object and
 * refills them without saving. The output-interval controls stay in step and drive the rate,
 * warning and power labels, with the power figure interpolated from a fixed table.
 */
using DevExpress.XtraEditors;
using BelsaRio.DAL.Comm;
using BelsaRio.Models;
using BelsaRio.Models.Comm;
using BelsaRio.StatsAnalyzer.Internationalization;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// Setup panel for a radar_dr600. initGUI must run before the panel is used. InternalInitGui
    /// runs again whenever the units change.
    /// </summary>
    public class DR600SetupUI : UserControl
    {
        /// <summary>
        /// Only builds the controls. No radar is attached here, so nothing reads _radarInterface
        /// until initGUI runs.
        /// </summary>
        public DR600SetupUI()
        {
            // Wires every event handler. Those guarded by _initDone stay inert because the flag
            // starts false.
            InitializeComponent();
        }

        /// <summary>
        /// Raised only after the user answers Yes to the reboot prompt.
        /// </summary>
        public event ResetRadarAndReconnectRequiredHandler resetRadarAndReconnectEvent;

        #region Private Members
        /// <summary>
        /// Serial link supplied by initGUI. It provides the tag and port number for saved file
        /// names and headers, the token lines written to config files, and the temperature and
        /// voltage reads.
        /// </summary>
        private radarCommClassThd _comm = null;
        /// <summary>
        /// The object passed to initGUI. Controls are filled from it, ApplyGUIChangesToRadarObject
        /// writes edits into it, and SaveGUIConfigToRadar reads the variables to send from it.
        /// </summary>
        private radar_interface _radarInterface = null;
        /// <summary>
        /// Baseline for change detection. SaveGUIConfigToRadar sends only variables whose value
        /// differs from this object, and rebuilds it after each write.
        /// </summary>
        private radar_interface _radarInterfaceAtInit = null;
        /// <summary>
        /// Refreshed from dr600.isModeDemo at the end of each save, but only when dr600 is not
        /// null.
        /// </summary>
        private bool initDemoModeState = false;
        private bool initP10CfgToolDone = false;
        /// <summary>
        /// Tested for null after each save. When it is set, its demo-mode flag is copied into
        /// initDemoModeState.
        /// </summary>
        private radar_dr600 dr600 = null;
        /// <summary>
        /// False while initGUI fills the controls, so handlers that check it ignore those
        /// programmatic changes.
        /// </summary>
        private bool _initDone = false;
        /// <summary>
        /// Null until a radar with frequency-offset support is loaded. Only then do InternalInitGui
        /// and ApplyGUIChangesToRadarObject use it.
        /// </summary>
        private Dictionary<int, string> offsetDictionary;
        /// <summary>
        /// Progress window that showupdate builds on its first call and then reuses. The finish
        /// state only hides it.
        /// </summary>
        private Form frm;
        /// <summary>
        /// Bar inside frm with range 0..100, so the percentage given to showupdate must stay in
        /// that range.
        /// </summary>
        private ProgressBar progress;
        #endregion

        /// <summary>
        /// Accepts only a radar_dr600 and throws ArgumentException for anything else.
        /// </summary>
        public void initGUI(radarCommClassThd comm, radar_interface radarInterface)
        {
            // Every later cast to radar_dr600 in this class relies on this check having passed.
            if (radarInterface is radar_dr600)
            {
                // Cleared first so that the guarded handlers fired by the assignments in
                // InternalInitGui return at once instead of treating those assignments as user
                // edits.
                _initDone = false;
                _comm = comm;
                _radarInterface = radarInterface;
                // A new radar_dr600 built from the live object rather than a second reference.
                // Edits written into _radarInterface later therefore do not move the baseline as
                // well.
                _radarInterfaceAtInit = new radar_dr600((radar_dr600)_radarInterface);

                // Preload Handle
                var h = tabControlRadarSetup.Handle;

                // Fills every control from _radarInterface while the guard is still off.
                InternalInitGui();
                // From here on the guarded handlers react: the units, direction, AUX and interval
                // handlers start writing, prompting or recalculating.
                _initDone = true;
            }
            else
            {
                // Reached for any other radar type and for null. No field has been changed yet
                // when this is thrown, so the panel stays bound to its previous radar.
                throw new System.ArgumentException("radarInterface must be a radar_ss400 to operate with this control.");
            }
        }

        /// <summary>
        /// Reads only _radarInterface and its support flags, never the baseline. Order matters in
        /// several places: ranges before values, the direction radios before bidirectional, the
        /// stats warning before the range warning, and the offset dictionary before the offset
        /// radios.
        /// </summary>
        private void InternalInitGui()
        {
            // Set limits on slider bar for colors.

            int max;
            // The bar's upper limit is the largest of maxspd, SP and HI, so a stored limit above
            // maxspd still fits. Example: maxspd 100 and HI 120 give a bar up to 120.
            max = Math.Max(_radarInterface.maxspd, _radarInterface["SP"]);
            max = Math.Max(max, _radarInterface["HI"]);
            // minspd is the floor of the bar. LO is then selected on top of it in the next step.
            rangeBarRadarLimits.SetRangeLimit(_radarInterface.minspd, max);

            // Hold off updating the background color until the trackbar is fully updated, causing two color changes.
            rangeBarRadarLimits.SelectRange(_radarInterface["LO"], _radarInterface["HI"]);
            // SP becomes the threshold knob, and it is read back from ThresholdValue on save.
            rangeBarRadarLimits.ThresholdValue = _radarInterface["SP"];

            // Units
            if (comboBoxUnits.Items.Count == 0)
            {
                // Filled only once; reruns after a units change keep the existing list.
                comboBoxUnits.Items.AddRange(_radarInterface.radarunitstringarr);
            }
            // Relies on radarunitstringarr's order matching units. When called from the units
            // handler, the index equals the current selection as long as units agrees with the
            // unitsstr just written, so no further SelectedIndexChanged fires.
            comboBoxUnits.SelectedIndex = (int)_radarInterface.units;

            // Voltage and Temperature Status Display
            groupBox1.Enabled = _radarInterface.isTempVoltageReadingSupported;
            // The button and its group follow one flag. The click handler tests the same flag
            // again on its worker thread.
            buttonReadRadarVT.Enabled = _radarInterface.isTempVoltageReadingSupported;

            // Filter check box
            groupBoxSlowFlt.Enabled = _radarInterface.isSlowFltSupported;
            // Set even when the filter group is disabled, so the box shows the radar's value. A
            // disabled box is skipped when saving, so slowFltEn is then kept.
            checkBoxExtraFiltEn.Checked = _radarInterface.slowFltEn;

            // Range boost has no support flag here, and it is written back on every save.
            checkboxRangeBoost.Checked = _radarInterface.isRangeBoostEnabled;

            // The range is set before Value, because TrackBar throws on an out-of-range Value.
            trackBarST.Maximum = 100;
            // The minimum of 10 and step of 5 match the numeric box's designer settings, so both
            // controls accept the same values.
            trackBarST.Minimum = 10;
            trackBarST.TickFrequency = 5;
            // The radar stores the top of the range as 99, and the controls show it as 100. Other
            // values pass through unchanged.
            numericUpDownST.Value = trackBarST.Value = (_radarInterface["ST"] == 99 ? 100 : _radarInterface["ST"]);

            // Speed mode
            radioButtonSF.Checked = _radarInterface.selectFast;
            // Both radios sit in groupBox20, so exactly one ends up checked.
            radioButtonSS.Checked = !_radarInterface.selectFast;

            // Disabling the group disables all three radios. This also keeps
            // radioButtonDirIncoming_CheckedChanged from prompting, since that handler tests
            // radioButtonDirOutgoing.Enabled.
            groupBoxDetDir.Enabled = _radarInterface.isDetDirectionSupported;
            radioButtonDirOutgoing.Checked = _radarInterface.detDirOutgoing;
            radioButtonDirIncoming.Checked = !_radarInterface.detDirOutgoing;
            // The three direction radios share groupBoxDetDir, and checking one unchecks the
            // others. So biDirectional must be applied last: when it is true, it overrides
            // whichever of incoming or outgoing was just checked.
            radioButtonDirBiDirectional.Checked = _radarInterface.biDirectional;

            // When the mode is unsupported, the box keeps its earlier state. Because the group is
            // disabled, saving then leaves tuningForkModeEn alone.
            groupBoxTuningFork.Enabled = _radarInterface.isTuningForkModeSupported;
            if (_radarInterface.isTuningForkModeSupported)
                checkBoxTuningForkEn.Checked = _radarInterface.tuningForkModeEn;

            // Updates
            groupBoxOutputPrecision.Enabled = _radarInterface.isExtendedUnitsSupported;
            // numOutputDecimalPts must lie in 0..3, the designer range, or the NumericUpDown
            // setter throws. The value is shown even when the group is disabled.
            numericUpDownPrecision.Value = _radarInterface.numOutputDecimalPts;

            if (_radarInterface.isFastOutputSupported)
            {
                // The assignment runs right to left, trackbar first and then the numeric box. CY
                // must lie in 50..1000, the range both controls accept; outside it the setter
                // throws ArgumentOutOfRangeException.
                numericUpDownSpeedOutputInterval.Value = trackBarSpeedOutputInterval.Value = _radarInterface["CY"];
                // The 380 shortcut button appears only on stats-enabled radars, where 380 is the
                // one interval that clears the stats warning.
                btnSetIsStatsDefaultOutputRate.Visible = _radarInterface.isStatsEnabled;
                groupBoxSpeedOutputInterval.Enabled = true;
            }
            else
            {
                // Without fast output, CY is neither loaded into the interval controls nor written
                // back on save.
                btnSetIsStatsDefaultOutputRate.Visible = false;
                groupBoxSpeedOutputInterval.Enabled = false;
            }

            if (_radarInterface.isTrueAvgSpedModeSupported)
            {
                groupBoxSpeedMode.Enabled = true;
                // TA must lie in 10..900, the designer range, or the setter throws.
                numericUpDownTA.Value = _radarInterface["TA"];
            }
            else
            {
                groupBoxSpeedMode.Enabled = false;
                // Parking TA at Minimum keeps the control valid. Inside a disabled group, its
                // Enabled reads false, so ApplyGUIChangesToRadarObject leaves TA alone.
                numericUpDownTA.Value = numericUpDownTA.Minimum;
            }

            // Set regardless of support. A group's Enabled state does not change a radio's Checked
            // value.
            radioButtonOpAvg.Checked = _radarInterface.trueAvgSpeedEn;
            radioButtonOpSpeed.Checked = !_radarInterface.trueAvgSpeedEn;

            if (_radarInterface.isStatsEnabled)
            {
                // Chained assignment: the numeric box and its group both follow the stats flag.
                numericUpDownBN.Enabled = groupBoxBN.Enabled = true;
                // Raising Maximum first keeps the Value assignment below from throwing when the
                // radar holds more than the designer's 30.
                if (numericUpDownBN.Maximum < _radarInterface["BN"])
                    numericUpDownBN.Maximum = _radarInterface["BN"];
                numericUpDownBN.Value = _radarInterface["BN"];
                // The rain filter and hi-res boxes are enabled by their own feature flags. Their
                // inner group boxes sit inside groupBoxBN, so the boxes are only usable when stats
                // are on as well.
                checkBoxRainFilter.Enabled = _radarInterface.isRainFltSupported;
                checkBoxRainFilter.Checked = _radarInterface.rainFilterEn;
                checkBoxEnableHiResStats.Enabled = _radarInterface.isHiResStatsSupported;
                // When InternalInitGui reruns after a units change, _initDone is true. This value
                // matches what ApplyGUIChangesToRadarObject just copied from the box, so Checked
                // does not change and no warning is raised.
                checkBoxEnableHiResStats.Checked = _radarInterface.hiResStatsEn;
            }
            else
            {
                // The rain filter and hi-res boxes inside groupBoxBN become disabled with it, so
                // saving skips BN, rainFilterEn and hiResStatsEn.
                numericUpDownBN.Enabled = groupBoxBN.Enabled = false;
            }

            // Cleared before filling because InternalInitGui reruns on a units change. Without the
            // clear, the entries would double.
            comboBoxPRIBaud.Items.Clear();
            // Items are boxed ints. SelectedItem matches by value, and
            // ApplyGUIChangesToRadarObject unboxes the selection back to an int.
            var arr = _radarInterface.supportedBaudRates;
            for (int i = 0; i < arr.Length; i++)
            {
                int baudrate = arr[i];
                comboBoxPRIBaud.Items.Add(baudrate);
            }
            comboBoxPRIBaud.SelectedItem = _radarInterface.baudratePRI;

            // The bits/parity entries are the strings from supportedBitsParity. Their index is
            // later cast to consoleFmtBitsPartiyEnum, and their text is passed to the console
            // format setters.
            comboBoxPRIbits.Items.Clear();
            var bitparamarr = _radarInterface.supportedBitsParity;
            comboBoxPRIbits.Items.AddRange(bitparamarr);
            comboBoxPRIbits.SelectedItem = _radarInterface.bitsParityPRI;

            // Radars without the AUX port skip this block. The AUX combos then stay empty, and the
            // null checks in ApplyGUIChangesToRadarObject skip them.
            if (_radarInterface.hasAuxRs232)
            {
                comboBoxAUXBaud.Items.Clear();
                arr = _radarInterface.supportedBaudRates;
                for (int i = 0; i < arr.Length; i++)
                {
                    int baudrate = arr[i];
                    comboBoxAUXBaud.Items.Add(baudrate);
                }
                comboBoxAUXBaud.SelectedItem = _radarInterface.baudrateAUX;

                comboBoxAUXbits.Items.Clear();
                comboBoxAUXbits.Items.AddRange(bitparamarr);
                comboBoxAUXbits.SelectedItem = _radarInterface.bitsParityAUX;

                // Chained from right to left, so all three AUX controls share the enabled state of
                // the port itself.
                comboBoxAUXbits.Enabled = comboBoxAUXBaud.Enabled = checkBoxEnAUXOut.Enabled = _radarInterface.isAuxRs232Enabled;

                if (_radarInterface.isAuxRs232Enabled)
                {
                    // On the first fill rbAuxRS232On_CheckedChanged returns early, because
                    // _initDone is false. The enabled states it would have set were already
                    // assigned above.
                    rbAuxRS232On.Checked = true;
                    checkBoxEnAUXOut.Checked = _radarInterface.auxConsoleEn;
                }
                else
                {
                    rbAuxRS232Off.Checked = true;
                    // With the port off, AUX console output is shown as off. Because the box is
                    // disabled, it is not written on save.
                    checkBoxEnAUXOut.Checked = false;
                }
            }

            checkBoxEnPRIOut.Enabled = _radarInterface.isPRIConsoleUserControlled;
            // Checked follows priConsoleEn even when the user may not change it, and
            // ApplyGUIChangesToRadarObject writes it back without testing Enabled.
            checkBoxEnPRIOut.Checked = _radarInterface.priConsoleEn;

            SetupASCIIOutputSelections(_radarInterface, false);

            checkBoxFmtRptZeros.Enabled = _radarInterface.isHeartbeatZerosSupported;
            checkBoxFmtRptZeros.Checked = _radarInterface.heartbeatZeros;

            checkBoxFmtQmark.Enabled = _radarInterface.isHeartbeatLeadingQSupported;
            // Set before the repeated-zeros rule below, which may then clear and disable the box.
            checkBoxFmtQmark.Checked = !_radarInterface.heatbeatSuppressLeadingQ;
            if (_radarInterface.heartbeatZeros == false)
            {
                // With repeated zeros off, the Qmark box is forced unchecked and disabled, and
                // ApplyGUIChangesToRadarObject then writes the suppress flag as false.
                checkBoxFmtQmark.Enabled = checkBoxFmtQmark.Checked = false;
            }

            if (_radarInterface.isCountUpDisableSupported == false)
            {
                checkBoxDisableCountup.Checked = checkBoxDisableCountup.Enabled = false;
            }
            // Checked always ends up as countupDisable. The disabled state from the branch above
            // is what keeps a save from writing it back.
            checkBoxDisableCountup.Checked = _radarInterface.countupDisable;

            if (_radarInterface.isRS232BlinkDisableSupported == false)
            {
                checkBoxDisplayRSBlinkEn.Enabled = false;
                checkBoxDisplayRSBlinkEn.Checked = true;
            }
            // As with count-up, Checked ends as the inverse of rs232BlinkDisable, and only Enabled
            // depends on the support flag.
            checkBoxDisplayRSBlinkEn.Checked = !_radarInterface.rs232BlinkDisable;

            // Checked means active high, the inverse of trigOp1ActiveLow.
            checkBoxTrig1High.Checked = !_radarInterface.trigOp1ActiveLow;
            // checkBoxTrig1High sits in groupBox24 inside this group. It is shown from the radar
            // on every radar, but written back only when the group is enabled.
            groupBoxTriggerOpConfig.Enabled = _radarInterface.isTriggerOutputsConfigurable;

            if (_radarInterface.isTriggerOutputsConfigurable)
            {
                // HT must lie in 0..3600, the designer range, or the setter throws.
                numericUpDownHT.Value = _radarInterface["HT"];
                checkBoxTrig2High.Checked = !_radarInterface.trigOp2ActiveLow;
                // The blink and direction combos have three designer items each, so these indexes
                // must be -1..2. Any other value makes SelectedIndex throw
                // ArgumentOutOfRangeException.
                trig1BlinkOptionsComboBox.SelectedIndex = _radarInterface.trigOp1BlinkState;

                // A mode the list doesn't cover leaves no selection, which
                // ApplyGUIChangesToRadarObject reads as "keep the radar's mode".
                if (_radarInterface.trigOp1Mode < trig1EventComboBox.Items.Count)
                    trig1EventComboBox.SelectedIndex = _radarInterface.trigOp1Mode;
                else trig1EventComboBox.SelectedIndex = -1;

                trig1DirectionComboBox.SelectedIndex = _radarInterface.trigOp1Dir;

                trig2BlinkOptionsComboBox.SelectedIndex = _radarInterface.trigOp2BlinkState;

                if (_radarInterface.trigOp2Mode < trig2EventComboBox.Items.Count)
                    trig2EventComboBox.SelectedIndex = _radarInterface.trigOp2Mode;
                else trig2EventComboBox.SelectedIndex = -1;

                trig2DirectionComboBox.SelectedIndex = _radarInterface.trigOp2Dir;
            }

            // Must be enabled for stats enabled radar.
            if (_radarInterface.isStatsEnabled && _radarInterface.islowVPwrDnSupported)
            {
                // Stats must have low voltage power down enabled, DISABLE control.
                checkBoxPwrDnEn.Enabled = false;
            }
            else if (!_radarInterface.isStatsEnabled)
            {
                // Stats DISABLED, must honor lvdpper support flag.
                checkBoxPwrDnEn.Enabled = _radarInterface.islowVPwrDnSupported;
            }
            // Enabled has three cases. With stats on and power-down supported, the box is
            // disabled. With stats off, it follows the support flag. With stats on and no support,
            // Enabled stays as it was.
            checkBoxPwrDnEn.Checked = _radarInterface.lowVPwrDnEn;

            // Disabling the group also disables both radios, and saving then skips rs232AlwaysOn.
            groupBoxRS232PwrConfig.Enabled = _radarInterface.isRS232PwrConfigurable;
            radioButtonRS232On.Checked = _radarInterface.rs232AlwaysOn;
            // Both radios sit in groupBoxRS232PwrConfig; ApplyGUIChangesToRadarObject writes only
            // rs232AlwaysOn.
            radioButtonRS232CableDet.Checked = _radarInterface.rs232CableDet;

            // Also decides whether the threshold knob for SP is drawn.
            RestoreDetectionSliderGroupBox(_radarInterface, false, false, false);

            //  disable ground speed compensation if the radar doesn't support it
            groundSpeedStrictCorrectionCheckBox.Checked = _radarInterface.GroundSpeedStrictCorrectionFilter;
            // A new index here runs groundSpeedTrackingModeComboBox_SelectedIndexChanged at once,
            // since that handler has no _initDone guard. For any mode other than 1, it clears the
            // strict-correction box set just above, so that flag only shows with mode 1.
            groundSpeedTrackingModeComboBox.SelectedIndex = _radarInterface.GroundSpeedTrackingFiltertingMode;
            // Only disables the two groups. Saving tests isGroundSpeedSupported directly, not
            // their Enabled state.
            if (_radarInterface.isGroundSpeedSupported == false)
            {
                groundSpeedTrackingModegroupBox.Enabled = false;
                groundSpeedCorrectionOptionsgroupBox.Enabled = false;
            }

            // The stats check assigns the warning label and the range check appends to it, so this
            // order must hold. Swapped, the stats check would wipe the range warning. The same
            // order is used in both interval handlers.
            CheckIfSpeedOutputRateValueIsStatsCompatible();
            // Shows 1000 divided by the interval, with one decimal.
            UpdateRatePerSecondLabel();
            CheckIfSpeedOutputIntervalIsBelow115();
            // Changes the power label only when fast output is supported.
            UpdatePowerWattConsumption();

            // Offset Mode:
            if (((radar_dr600)_radarInterface).isFrequencyOffsetSupported)
            {
                // The dictionary must exist before the texts and lookups below. It is rebuilt on
                // every run, since "op" chooses between two tables.
                SetDictionaryBasedOnOP();
                // The radio texts come from the dictionary, not the designer, so they always match
                // the table chosen by op.
                groupBoxFrequencyMode.Visible=true;
                radioButtonOptionA.Text = GetValueFromOffSetDictionaryWithKey(0);
                radioButtonOptionB.Text = GetValueFromOffSetDictionaryWithKey(1);
                radioButtonOptionC.Text = GetValueFromOffSetDictionaryWithKey(2);
                try
                {
                    // The cast is valid because initGUI accepts only radar_dr600.
                    int offSetMode = ((radar_dr600)_radarInterface).FrequencyOffsetMode;
                    string val = GetValueFromOffSetDictionaryWithKey(offSetMode);
                    // Null means the radar's mode is not 0, 1 or 2. The throw lands in the catch
                    // below, which reports it and checks no option.
                    if (!string.IsNullOrEmpty(val))
                    {
                        foreach (Control control in groupBoxFrequencyMode.Controls)
                        {
                            // All three offset radios carry Tag "OffSetMode" from the designer.
                            // Matching by text works because their texts were set from the same
                            // dictionary above.
                            if (control is RadioButton rb && rb.Tag.Equals("OffSetMode") && rb.Text.Equals(val))
                            {
                                ((RadioButton)rb).Checked = true;
                                // At most one radio is checked, because the loop stops at the
                                // first match.
                                break;
                            }
                        }
                    }
                    else { throw new Exception("Offset mode select in radar doesn't exist in program. Please upgrade to newest version of Stats Analzyer"); }
                }
                catch (Exception ex)
                {
                    // The error is shown instead of propagated, so initGUI still completes and
                    // sets _initDone. In that case no offset radio is newly checked.
                    MessageBox.Show("Exception caught in selecting index for Offset Mode: " + ex.Message);
                }
            }
            else
            {
                // Hiding the group leaves offsetDictionary unbuilt, which is fine because
                // ApplyGUIChangesToRadarObject tests the same support flag before using it.
                groupBoxFrequencyMode.Visible = false;
            }
        }

        /// <summary>
        /// Chooses between two three-entry tables keyed 0, 1 and 2. The keys are
        /// FrequencyOffsetMode values, and the texts become the radio labels.
        /// </summary>
        private void SetDictionaryBasedOnOP()
        {
            // The indexer's values are stored into short[] when saving, so they come back as
            // shorts, and Equals(object) only matches a boxed short. A plain int 0 here would
            // never be equal, and the second table would always be chosen.
            if (_radarInterface["op"].Equals((short)0))
            {
                offsetDictionary = new Dictionary<int, string>
                {
                    { 0, "A - 24.125 GHz (Center Frequency)" },
                    { 1, "B - 24.150 GHz" },
                    { 2, "C - 24.100 GHz" }
                };
            }
            else
            {
                offsetDictionary = new Dictionary<int, string>
                {
                    { 0, "A - 24.200 GHz (Center Frequency)" },
                    { 1, "B - 24.225 GHz" },
                    { 2, "C - 24.175 GHz" }
                };
            }
        }

        /// <summary>
        /// Returns null for any key outside the table. InternalInitGui treats null as an unknown
        /// mode. SetDictionaryBasedOnOP must run first, since offsetDictionary starts out null.
        /// </summary>
        private string GetValueFromOffSetDictionaryWithKey(int offsetMode)
        {
            if (offsetDictionary.TryGetValue(offsetMode, out string val))
            {
                return val;
            }
            else
            {
                // Key (offsetMode) doesn't have a value
                return null;
            }
        }

        /// <summary>
        /// Shows every child of the speed limit box, removes the control named "overridemessage" if
        /// one is present, and sets the threshold knob.
        /// </summary>
        private void RestoreDetectionSliderGroupBox(radar_interface radarconfig, bool trigop1en, bool trigop2en, bool isSplitTrig)
        {
            // One time operation.  Iterate through the controls in the speed limit group box and find, show and enable anything which was hidden
            // from a previous flavor radar.

            Label overMsgLabel = null;
            // The override label is found during the loop but removed afterwards, since removing
            // from Controls while enumerating it throws.
            foreach (System.Windows.Forms.Control ct in groupBoxRadarConfigSpeedLimits.Controls)
            {
                // Visibility is forced on for every child, including the range bar and its labels.
                ct.Visible = true;
                // Exact name match. If more than one control had that name, only the last one
                // found would be removed.
                if (ct.Name.CompareTo("overridemessage") == 0)
                    overMsgLabel = (Label)ct;
            }

            if (overMsgLabel != null)
            {
                // Remove red override message.
                groupBoxRadarConfigSpeedLimits.Controls.Remove(overMsgLabel);
            }

            // The threshold knob shows when the config flag asks for it or when the radar has
            // configurable trigger outputs.
            if (StatsAnalyzerConfig.ShowSPonSetup)
            {
                // The static config flag takes precedence over the radar's capability, and either
                // one shows the knob.
                rangeBarRadarLimits.ShowThresholdKnob = true;
            }
            else if (radarconfig.isTriggerOutputsConfigurable)
            {
                rangeBarRadarLimits.ShowThresholdKnob = true;
            }
            else
            {
                rangeBarRadarLimits.ShowThresholdKnob = false;
            }
        }

        /// <summary>
        /// Checks and enables the format radios from radarconfig's stored mode and support flags.
        /// With userchange true, the enabled set then follows the PRI bits combo instead.
        /// </summary>
        private void SetupASCIIOutputSelections(radar_interface radarconfig, bool userchange)
        {
            // All format radios share groupBox22, so each Checked = true unchecks the rest. If
            // several mode flags were true, the last one assigned here would stay checked.
            radioButtonFmtBinary.Enabled = radarconfig.consoleModeBinarySupported;
            radioButtonFmtBinary.Checked = radarconfig.consoleModeBinary;

            // CR and CRLF get no Enabled assignment on this path, so they keep whatever state the
            // user-change path last gave them.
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
                // The cast relies on the combo's items, taken from supportedBitsParity, being in
                // consoleFmtBitsPartiyEnum order. In 7-bit mode only CRLF stays selectable, and it
                // is forced on.
                if (radarconfig.isUART7Bits((consoleFmtBitsPartiyEnum)comboBoxPRIbits.SelectedIndex))
                {
                    MessageBox.Show("The radar only supports ASCII output with CRLF line ending when serial port is set to 7 data bits format.\n" +
                                    "Please select the format with 8 bits if you wish to change the speed output format type", "7 Data Bits Limited Support", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // CRLF is the only format radio left enabled. Checking it unchecks whichever
                    // format had been chosen.
                    radioButtonFmtBinary.Enabled = radioButtonFmtCR.Enabled = false;
                    radioButtonFmtLeadingPlusCR.Enabled = radioButtonFmtLeadingPlusCRLF.Enabled = radioButtonFmtLeadingS_CRLF.Enabled = false;
                    radioButtonFmtCRLF.Checked = true;
                }
                else
                {
                    // Enabled states return to the radar's support flags, with CR always enabled.
                    // The checked format is left as it is.
                    radioButtonFmtBinary.Enabled = radarconfig.consoleModeBinarySupported;
                    radioButtonFmtCR.Enabled = true;
                    radioButtonFmtLeadingPlusCR.Enabled = radarconfig.consoleModeLeadingPlusWithCRSupported;
                    radioButtonFmtLeadingPlusCRLF.Enabled = radarconfig.consoleModeLeadingPlusWithCRLFSupported;
                    radioButtonFmtLeadingS_CRLF.Enabled = radarconfig.consoleModeLeading_S_WithCRLFSupported;
                }
            }
        }

        private void saveChangesButton_Click(object sender, EventArgs e)
        {
            // Click entry point. All of the work, including error reporting, happens in
            // SaveGUIConfigToRadar.
            SaveGUIConfigToRadar();
        }


        /// <summary>
        /// Saves in three steps: copy the controls into _radarInterface, compare every config
        /// variable with _radarInterfaceAtInit, and send only the differences. Example: if only HI
        /// moved from 70 to 75, varResults holds just HI, so SmartWriteRadarVars receives one name
        /// and one value.
        /// </summary>
        private void SaveGUIConfigToRadar()
        {
            // Set if isRestartRequired reads true after any variable has been read, and passed to
            // SmartWriteRadarVars with the reboot prompt.
            bool needrestart = false;
            try
            {
                // Fill in _radarInterface from GUI.
                if (!ApplyGUIChangesToRadarObject())
                {
                    // A false result would end the save before anything is compared or sent.
                    return;
                }

                // Extract results
                var changedVars = _radarInterface.getConfigVarNames();
                // The full list of configuration variable names, with vals filled in the same
                // order.
                short[] vals = new short[changedVars.Length];
                Dictionary<string, short> varResults = new Dictionary<string, short>();

                for (int i = 0; i < changedVars.Length; i++)
                {
                    vals[i] = _radarInterface[changedVars[i]];
                    // needrestart latches: once isRestartRequired reads true for any variable, it
                    // stays true for the whole write.
                    if (_radarInterface.isRestartRequired)
                        needrestart = true;

                    // Construct a smaller collection of vars to send only new or different values.
                    if (_radarInterface[changedVars[i]] != _radarInterfaceAtInit[changedVars[i]])
                    {
                        // Keyed by name, so a repeated name in the list would leave one entry
                        // holding the last value.
                        varResults[changedVars[i]] = vals[i];
                    }
                }
                try
                {
                    // Don't allow the progressupdateeven to bubble up from non-UI stuff.
                    _radarInterface.progressupdate -= new progressupdatehandler(showupdate);
                    // Removing before adding keeps exactly one subscription across repeated saves.
                    // Removing a handler that is not subscribed does nothing.
                    _radarInterface.errorevent -= new errorhandler(radarInterface_errorevent);
                    _radarInterface.errorevent += new errorhandler(radarInterface_errorevent);

                    // With no differences, nothing is sent and the baseline is kept.
                    if (varResults.Count > 0)
                    {
                        // The arrays are rebuilt from the dictionary so that names and values stay
                        // paired by index. The send order is the dictionary's enumeration order.
                        changedVars = new string[varResults.Count];
                        vals = new short[varResults.Count];
                        int i = 0;
                        foreach (var item in varResults)
                        {
                            changedVars[i] = item.Key;
                            vals[i] = item.Value;
                            i++;
                        }

                        // The callback receives the restart flag and the prompt back. Because it
                        // may run on another thread, it moves itself to the UI thread before
                        // asking.
                        _radarInterface.SmartWriteRadarVars(changedVars, vals, new CallbackDelegate(CompleteSmartWriteWithRadarResetQuestion), needrestart, "You changed a configuration value that requires a reboot to take effect. Reboot Now?");

                        // Rebuilt after the write call, so the next save compares against what was
                        // just sent.
                        _radarInterfaceAtInit = new radar_dr600((radar_dr600)_radarInterface);
                    }
                }
                catch (Exception ex)
                {
                    // Reports the failure. The throw skips the baseline rebuild, so the next save
                    // compares against the old baseline and sends the same changes again.
                    this.Invoke(new MethodInvoker(() =>
                    {
                        MessageBox.Show("Exception caught in writing vars to radar: err=" + ex.Message);
                    }));
                }

                if (dr600 != null)
                {
                    // Runs after every save that got past the apply step, whether or not anything
                    // was sent.
                    initDemoModeState = dr600.isModeDemo;
                }
            }
            catch (Exception ex)
            {
                // Passing true asks for file and line information where debug symbols allow it.
                // This catch reports any failure from applying, comparing or sending.
                var ff = new StackTrace(ex, true);
                MessageBox.Show("Error is saving data to radar. Please email this to Contoso Devices (support@contoso.example).\nMessage=" + ex.Message + "\nTrace=" + ff);
            }
        }

        /// <summary>
        /// May be called off the UI thread, so it re-invokes itself on the UI thread before
        /// prompting. With needsReset false nothing happens. The reset event is raised only on Yes,
        /// and only if it has a subscriber.
        /// </summary>
        private void CompleteSmartWriteWithRadarResetQuestion(bool needsReset, string prompt)
        {
            // When needsReset is false, the callback ends without a prompt.
            if (needsReset == true)
            {
                if (InvokeRequired == true)
                {
                    // Invoke blocks until the UI thread has run the re-entered call, where
                    // InvokeRequired is false.
                    this.Invoke(new CallbackDelegate(CompleteSmartWriteWithRadarResetQuestion), new object[] { needsReset, prompt });
                    return;
                }

                if (System.Windows.Forms.MessageBox.Show(prompt,
                                                        "Question?",
                                                        System.Windows.Forms.MessageBoxButtons.YesNo,
                                                        System.Windows.Forms.MessageBoxIcon.Question
                                                        ) == DialogResult.Yes)
                {
                    if (resetRadarAndReconnectEvent != null)
                    {
                        resetRadarAndReconnectEvent();
                    }
                }
            }
        }

        /// <summary>
        /// Subscribed during each save. It shows the radar layer's error text unchanged.
        /// </summary>
        private void radarInterface_errorevent(string errormessage)
        {
            MessageBox.Show(errormessage);
        }

        /// <summary>
        /// Copies control state into _radarInterface only, not to the radar. A child's Enabled
        /// reads false whenever its group box is disabled, so the Enabled checks below also honour
        /// the group-level support flags set in InternalInitGui. Skipped fields keep the radar's
        /// value.
        /// </summary>
        private bool ApplyGUIChangesToRadarObject()
        {
            // The range bar values are narrowed to short, the type that the radar indexer holds.
            _radarInterface["LO"] = (short)rangeBarRadarLimits.RangeMinimum;
            _radarInterface["HI"] = (short)rangeBarRadarLimits.RangeMaximum;
            _radarInterface["SP"] = (short)rangeBarRadarLimits.ThresholdValue;
            // Stored as the unit's display string. The units combo was filled from
            // radarunitstringarr, so the text comes from the radar object's own list.
            _radarInterface.unitsstr = comboBoxUnits.SelectedItem.ToString();

            // The box is disabled when the slow filter is unsupported, which leaves slowFltEn
            // untouched.
            if (checkBoxExtraFiltEn.Enabled)
                _radarInterface.slowFltEn = checkBoxExtraFiltEn.Checked;

            // This reverses the mapping used at initialisation: 100 on screen is written as 99, so
            // the radar never receives 100 from this control.
            if (numericUpDownST.Value == 100) _radarInterface["ST"] = 99; else _radarInterface["ST"] = (short)numericUpDownST.Value;
            _radarInterface.isRangeBoostEnabled = checkboxRangeBoost.Checked;
            _radarInterface.selectFast = radioButtonSF.Checked;
            // Incoming has no property of its own. At load it is shown as the inverse of
            // detDirOutgoing.
            _radarInterface.detDirOutgoing = radioButtonDirOutgoing.Checked;
            _radarInterface.biDirectional = radioButtonDirBiDirectional.Checked;

            if (checkBoxTuningForkEn.Enabled)
                _radarInterface.tuningForkModeEn = checkBoxTuningForkEn.Checked;

            // Written without an Enabled test, so the loaded value goes back even when the user
            // could not change it.
            _radarInterface.priConsoleEn = checkBoxEnPRIOut.Checked;

            // Disabled while the AUX port is off, which keeps auxConsoleEn as the radar had it.
            if (checkBoxEnAUXOut.Enabled)
                _radarInterface.auxConsoleEn = checkBoxEnAUXOut.Checked;

            // SelectedItem is a boxed int added in InternalInitGui, so the cast needs an item to
            // be selected.
            _radarInterface.baudratePRI = (int)comboBoxPRIBaud.SelectedItem;
            // SelectedItem is null when the AUX combo was never filled, as on radars without the
            // AUX port.
            if (comboBoxAUXBaud.Enabled && comboBoxAUXBaud.SelectedItem != null)
                _radarInterface.baudrateAUX = (int)comboBoxAUXBaud.SelectedItem;

            // This cast requires _radarInterface to be a radar_generic.
            if (comboBoxAUXbits.Enabled && comboBoxAUXbits.SelectedItem != null)
                ((radar_generic)_radarInterface).bitsParityAUX = (string)comboBoxAUXbits.SelectedItem;

            // Only one radio in groupBox22 can be checked, so at most one format setter runs, and
            // each receives the PRI bits/parity string. CR and CRLF skip the Enabled test:
            // SetupASCIIOutputSelections never disables CRLF, and it disables CR only in 7-bit
            // mode, where CRLF is forced on.
            if (radioButtonFmtBinary.Enabled && radioButtonFmtBinary.Checked)
                _radarInterface.SetConsoleModeBinary((string)comboBoxPRIbits.SelectedItem);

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

            // Heartbeat stuff...
            if (checkBoxFmtRptZeros.Enabled && checkBoxFmtRptZeros.Checked)
                _radarInterface.heartbeatZeros = true;
            else _radarInterface.heartbeatZeros = false;

            // The box shows the opposite of heatbeatSuppressLeadingQ. Enabled and checked writes
            // false; enabled and unchecked writes true; disabled writes false.
            if (checkBoxFmtQmark.Enabled && checkBoxFmtQmark.Checked)
                _radarInterface.heatbeatSuppressLeadingQ = false;
            else if (checkBoxFmtQmark.Enabled && !checkBoxFmtQmark.Checked)
                _radarInterface.heatbeatSuppressLeadingQ = true;
            else
                _radarInterface.heatbeatSuppressLeadingQ = false;

            // Disabled when count-up disable is unsupported, so the radar's value is kept.
            if (checkBoxDisableCountup.Enabled)
                _radarInterface.countupDisable = checkBoxDisableCountup.Checked;

            if (checkBoxDisplayRSBlinkEn.Enabled)
            {
                // Inverse mapping: a checked box means blinking on, which is written as
                // rs232BlinkDisable false.
                _radarInterface.rs232BlinkDisable = !checkBoxDisplayRSBlinkEn.Checked;
            }

            // Gated by the support flag. The interval group is enabled exactly when that flag is
            // true, so this matches the Enabled tests used elsewhere.
            if (_radarInterface.isFastOutputSupported)
                _radarInterface["CY"] = (short)numericUpDownSpeedOutputInterval.Value;

            // Written even when groupBoxSpeedMode is disabled. The radios then still hold the
            // values loaded from the radar.
            if (radioButtonOpAvg.Checked)
                _radarInterface.trueAvgSpeedEn = true;
            else
                _radarInterface.trueAvgSpeedEn = false;

            // Disabled with its group when true-average mode is unsupported, so the parked minimum
            // is never written.
            if (numericUpDownTA.Enabled)
                _radarInterface["TA"] = (short)numericUpDownTA.Value;

            if (numericUpDownBN.Enabled)
            {
                // Narrowed to short. BN can exceed 30 only if the maximum was raised at load.
                _radarInterface["BN"] = (short)numericUpDownBN.Value;
            }

            if (checkBoxRainFilter.Enabled)
                _radarInterface.rainFilterEn = checkBoxRainFilter.Checked;

            if (checkBoxEnableHiResStats.Enabled)
                _radarInterface.hiResStatsEn = checkBoxEnableHiResStats.Checked;

            // Runs only when extended units are supported, since the group follows that flag.
            if (numericUpDownPrecision.Enabled)
                _radarInterface.numOutputDecimalPts = (int)numericUpDownPrecision.Value;

            // A group-level test, so either every trigger field below is written or none of them
            // is.
            if (groupBoxTriggerOpConfig.Enabled)
            {
                _radarInterface["HT"] = (short)numericUpDownHT.Value;
                // The "high" checkboxes are the inverse of the active-low flags.
                _radarInterface.trigOp1ActiveLow = !checkBoxTrig1High.Checked;
                _radarInterface.trigOp2ActiveLow = !checkBoxTrig2High.Checked;
                _radarInterface.trigOp1BlinkState = trig1BlinkOptionsComboBox.SelectedIndex;

                // An index of -1 means the radar reported a mode beyond the list. Skipping the
                // write keeps that mode instead of replacing it.
                if (trig1EventComboBox.SelectedIndex != -1)
                    _radarInterface.trigOp1Mode = trig1EventComboBox.SelectedIndex;

                // Direction and blink indexes are written as they are, so the combos' item order
                // must match the radar's numbering.
                _radarInterface.trigOp1Dir = trig1DirectionComboBox.SelectedIndex;

                _radarInterface.trigOp2BlinkState = trig2BlinkOptionsComboBox.SelectedIndex;
                if (trig2EventComboBox.SelectedIndex != -1)
                    _radarInterface.trigOp2Mode = trig2EventComboBox.SelectedIndex;

                _radarInterface.trigOp2Dir = trig2DirectionComboBox.SelectedIndex;
            }

            // When stats require low-voltage power-down the box is disabled, so the radar's value
            // is kept.
            if (checkBoxPwrDnEn.Enabled)
                _radarInterface.lowVPwrDnEn = checkBoxPwrDnEn.Checked;

            // Only rs232AlwaysOn is written. The cable-detect radio is its complement within the
            // same group.
            if (groupBoxRS232PwrConfig.Enabled)
            {
                _radarInterface.rs232AlwaysOn = radioButtonRS232On.Checked;
            }
            //   apply Ground speed compensation only if the radar supports it
            if(_radarInterface.isGroundSpeedSupported == true)
            {
                // This box may have been cleared by the tracking-mode handler whenever a mode
                // other than 1 was picked.
                _radarInterface.GroundSpeedStrictCorrectionFilter = groundSpeedStrictCorrectionCheckBox.Checked ;
                // The mode is the combo's index, matching the way InternalInitGui selects it.
                _radarInterface.GroundSpeedTrackingFiltertingMode = groundSpeedTrackingModeComboBox.SelectedIndex;
            }

            // Offset Mode:
            if (((radar_dr600)_radarInterface).isFrequencyOffsetSupported)
            {
                // Access the radio buttons in the side by side layout with a Group Box
                foreach (Control control in groupBoxFrequencyMode.Controls)
                {
                    // Tag is compared with Equals, so only the three radios tagged in the designer
                    // take part.
                    if (control is RadioButton rb && rb.Tag.Equals("OffSetMode") && rb.Checked)
                    {
                        string val = rb.Text;
                        // Reverse lookup by display text, valid only because the radio texts came
                        // from this same dictionary. With no match, FirstOrDefault gives a default
                        // pair whose Key is 0, which is option A.
                        var pair = offsetDictionary.FirstOrDefault(entry => entry.Value.Equals(val));
                        int key = pair.Key;
                        ((radar_dr600)_radarInterface).FrequencyOffsetMode = key;
                    }
                }
            }

            // Reached on every path shown.
            return true;
        }

        /// <summary>
        /// Builds the window lazily on the first call, then shows, updates or hides it according to
        /// state. Each UI step goes through Invoke, so the method can be called from a worker
        /// thread.
        /// </summary>
        private void showupdate(int pct, string var, string val, progressenum state)
        {
            // The null test runs on the calling thread, and the window is created inside Invoke on
            // the UI thread.
            if (frm == null)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    frm = new Form();
                    frm.Name = "Progress";
                    frm.Text = "Variable Progress";
                    frm.MinimizeBox = false;
                    frm.MaximizeBox = false;
                    // Find MDI Parent and use it.  If not fallback.
                    frm.Size = new System.Drawing.Size(300, 100);
                    try
                    {
                        // OpenForms[0] is the first open form. If it cannot serve as an MDI
                        // parent, or no form is open, the exception is swallowed and the window
                        // stays top-level.
                        frm.MdiParent = Application.OpenForms[0];
                    }
                    catch { }
                    progress = new ProgressBar();
                    System.Drawing.Point p = new System.Drawing.Point(20, 20);
                    progress.Location = p;
                    progress.Size = new System.Drawing.Size(250, 25);
                    progress.Style = ProgressBarStyle.Continuous;
                    progress.Maximum = 100;
                    progress.Minimum = 0;
                    frm.Controls.Add(progress);
                    // Later calls find this label by the name "Label" in frm.Controls.
                    Label l = new Label();
                    l.Location = new System.Drawing.Point(20, 5);
                    l.Name = "Label";
                    l.Text = string.Empty;
                    frm.Controls.Add(l);
                    progress.Name = "Variable Read Progress";
                }));
            }

            // start resets the bar and clears the label when the window is shown.
            if (state == progressenum.start)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    frm.Show();
                    progress.Show();
                    progress.Value = 0;
                    frm.Controls["Label"].Text = string.Empty;
                }));
            }
            else if (state == progressenum.update)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    // A pct outside 0..100 makes the ProgressBar setter throw.
                    progress.Value = pct;
                    // Shows the variable being processed as "name=value".
                    frm.Controls["Label"].Text = var + "=" + val;
                }));
            }
            else
            {
                // Any state other than start or update hides the window without disposing it.
                this.Invoke(new MethodInvoker(() =>
                {
                    progress.Hide();
                    frm.Hide();
                }));
            }
        }

        /// <summary>
        /// Proposes a time-stamped name, lets the user pick one, and returns null on cancel. The
        /// dialog is disposed on both paths.
        /// </summary>
        private string GetCfgFilenameForWriteFromUser()
        {
            DateTime t = DateTime.Now;
            // 12-hour clock with an AM/PM marker and minute resolution, so two saves in the same
            // minute propose the same name.
            string tstr = string.Format("{0:ddd-MMM-dd-yyyy-hh-mm-tt}", t);

            // Auto-Generate DateTime Based File.
            string cfgfilename = "RadarConfiguration-" + _comm.radarTag + "-" + tstr + ".rcfg";

            SaveFileDialog sf = new SaveFileDialog();

            sf.FileName = cfgfilename;

            if (sf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                cfgfilename = sf.FileName;
                sf.Dispose();
            }
            else
            {
                sf.Dispose();
                return null;
            }

            // The check is case-sensitive, so a name ending in ".RCFG" gets ".rcfg" appended as
            // well.
            if (!cfgfilename.EndsWith(".rcfg"))
            {
                cfgfilename += ".rcfg";
            }

            return cfgfilename;
        }

        /// <summary>
        /// Writes a header with the save time and port number, then the comm layer's token lines,
        /// then the variables. With a null or empty name, such as after a cancelled dialog, it
        /// returns false without writing.
        /// </summary>
        private bool DoSaveGivenRadarCfgToFile(string[] vars, short[] vals, string filename)
        {
            if (string.IsNullOrEmpty(filename))
            {
                return false;
            }

            RadarConfigFileIf rcif = new RadarConfigFileIf();

            List<string> l = new List<string>();
            l.Add("Config saved at:" + string.Format("{0:ddd-MMM-dd-yyyy-hh-mm-tt}", DateTime.Now));
            l.Add("Connected on radar serial port #:" + _comm.radarPortNum);
            l.AddRange(_comm.tokenValArray);
            // The result of SaveVarsToFile is returned unchanged.
            return rcif.SaveVarsToFile(filename, l.ToArray(), vars, vals);
        }

        /// <summary>
        /// Each click starts its own thread for the read.
        /// </summary>
        private void buttonReadRadarVT_Click(object sender, EventArgs e)
        {
            // Runs on a worker thread so the serial reads don't block the UI, and results return
            // through Invoke. The voltage is read only if the temperature read succeeded.
            Thread getter = new Thread(() =>
            {
                // This check runs on the worker thread, so this message box is shown from that
                // thread rather than through Invoke.
                if (!_radarInterface.isTempVoltageReadingSupported)
                {
                    MessageBox.Show(StringResources.noReadVT, "Not supported", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                short tempval = 0;
                short vin_mV = 0;
                bool success = _comm.TemperatureGet(out tempval);
                if (success == true)
                {
                    // A failed temperature read skips the voltage read and goes straight to the
                    // error branch.
                    success = _comm.VinGet(out vin_mV);
                }

                // The labels are updated on the UI thread, and Invoke blocks the worker until that
                // is done.
                this.Invoke(new MethodInvoker(() =>
                {
                    if (success == true)
                    {
                        // The temperature is shown as a whole number followed by "C".
                        string tempStr = tempval.ToString() + "C";
                        labelTemperature.Text = tempStr;
                        // vin_mV is in millivolts: 12345 becomes "12.3V".
                        labelVcc.Text = string.Format("{0:0.0}", (vin_mV / 1000.0)) + "V";
                    }
                    else
                    {
                        MessageBox.Show("Error in reading temperature/voltage from radar. See error message in pop-up box for details.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }));
            });

            getter.Start();
        }

        private void trackBarST_Scroll(object sender, EventArgs e)
        {
            if (_initDone == false)
            {
                return;
            }

            // Setting TrackBar.Value raises no Scroll, and NumericUpDown raises ValueChanged only
            // on a real change, so the pair settles after one round trip.
            numericUpDownST.Value = trackBarST.Value;
        }

        /// <summary>
        /// The trackbar accepts any int in 10..100, so a typed value that is not a multiple of 5 is
        /// copied unchanged.
        /// </summary>
        private void numericUpDownST_ValueChanged(object sender, EventArgs e)
        {
            if (_initDone == false)
            {
                return;
            }

            trackBarST.Value = (int)numericUpDownST.Value;
        }

        /// <summary>
        /// Only the incoming radio is wired to this handler. CheckedChanged also fires when
        /// incoming loses its check, which is how a switch to outgoing is noticed. Moving from
        /// bidirectional to outgoing raises no event here, so there is no prompt. Answering No
        /// re-checks incoming; the resulting event finds outgoing unchecked and does not prompt
        /// again.
        /// </summary>
        private void radioButtonDirIncoming_CheckedChanged(object sender, EventArgs e)
        {
            if (_initDone == false)
            {
                return;
            }

            // Check state when user selects outgoing only, we don't want a dialog per-change here...
            if (radioButtonDirOutgoing.Enabled && radioButtonDirOutgoing.Checked)
            {
                // Only stats-enabled radars prompt. On others, the switch to outgoing is accepted
                // silently.
                if (_radarInterface.isStatsEnabled == true)
                {
                    if (MessageBox.Show(StringResources.changeDetDirWithStats, "Stats is Enabled", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        // Re-checking incoming unchecks outgoing, so the next save does not write
                        // detDirOutgoing as true.
                        radioButtonDirIncoming.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Pushes the edited values into _radarInterface first, so the rebuild keeps them, then
        /// redraws the limits for the new unit. Nothing goes to the radar, and the baseline is
        /// unchanged.
        /// </summary>
        private void comboBoxUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            // During initGUI this handler fires from the SelectedIndex assignment and must not
            // run. Otherwise it would copy half-filled controls into the radar object.
            if (_initDone == false)
            {
                return;
            }

            // Changing the constructed speed limit units internally.
            ApplyGUIChangesToRadarObject();

            // Update the GUI since the limits, color stops have changed since we changed the unit scale (kph, mph, kts).
            InternalInitGui();
        }

        private void checkBoxEnableHiResStats_CheckedChanged(object sender, EventArgs e)
        {
            if (_initDone == false)
            {
                return;
            }

            // Shown on every user toggle, whether the box is being checked or unchecked.
            MessageBox.Show(StringResources.enableHiResWarn, "Notice", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        private void comboBoxPRIbits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_initDone == false)
            {
                return;
            }

            // Runs only for user changes. The initial fill sets SelectedItem while _initDone is
            // false, so the 7-bit warning does not appear on load.
            HandlePRIDataParityStopChange();
        }

        /// <summary>
        /// Unlike the load path, checking the box re-enables the Qmark box but does not re-check
        /// it.
        /// </summary>
        private void checkBoxFmtRptZeros_CheckedChanged(object sender, EventArgs e)
        {
            if (_initDone == false)
            {
                return;
            }

            // Same rule as at initialisation: without repeated zeros, the Qmark box is unchecked
            // and disabled.
            if (checkBoxFmtRptZeros.Checked == false)
                checkBoxFmtQmark.Enabled = checkBoxFmtQmark.Checked = false;
            else checkBoxFmtQmark.Enabled = true;
        }

        private void HandlePRIDataParityStopChange()
        {
            // Passing true adds the 7-bit check against the newly selected bits/parity entry,
            // which may force CRLF.
            SetupASCIIOutputSelections(_radarInterface, true);
        }

        /// <summary>
        /// Only tracking mode index 1 enables the correction options. Any other mode disables them
        /// and clears strict correction.
        /// </summary>
        private void groundSpeedTrackingModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            //  if the second tracking mode is selected, then enable the options
            if (groundSpeedTrackingModeComboBox.SelectedIndex == 1)
            {
                groundSpeedCorrectionOptionsgroupBox.Enabled = true;
            }
            else
            {
                groundSpeedCorrectionOptionsgroupBox.Enabled = false;
                // Clearing the box here is what makes ApplyGUIChangesToRadarObject write
                // GroundSpeedStrictCorrectionFilter as false for those modes.
                groundSpeedStrictCorrectionCheckBox.Checked = false;
            }
        }

        private void DR600SetupUI_Load(object sender, EventArgs e)
        {
            // Delays are in milliseconds: a tip stays up for 5 s, and there is 0.5 s before the
            // first tip and between tips.
            toolTip1.AutoPopDelay = 5000;
            toolTip1.InitialDelay = 500;
            toolTip1.ReshowDelay = 500;
            // ShowAlways lets tips appear even when the parent form is not active.
            toolTip1.ShowAlways = true;

            toolTip1.SetToolTip(this.checkboxRangeBoost, "NOTE: This will double the range of the radar and could detect unexpected traffic.");
            // This tip is also shown by hand from groupBox29 when the box is disabled.
            toolTip1.SetToolTip(checkBoxPwrDnEn, "Must be enabled for stats enabled radar.");
        }

        /// <summary>
        /// Fires both when On is checked and when it loses its check to Off, so one handler covers
        /// both states.
        /// </summary>
        private void rbAuxRS232On_CheckedChanged(object sender, EventArgs e)
        {
            if (_initDone == false) return;
            // Written to _radarInterface at once, not on save. AUX on also adds 25 mW to the power
            // estimate.
            _radarInterface.isAuxRs232Enabled = rbAuxRS232On.Checked;

            // The three AUX controls follow the port state, the same rule InternalInitGui applies
            // at load.
            checkBoxEnAUXOut.Enabled = rbAuxRS232On.Checked;
            comboBoxAUXBaud.Enabled = rbAuxRS232On.Checked;
            comboBoxAUXbits.Enabled = rbAuxRS232On.Checked;
            // Recomputes the power figure, which adds 25 mW while On is checked.
            UpdatePowerWattConsumption();
        }

        /// <summary>
        /// A drag changes the numeric box, whose ValueChanged handler repeats the same four
        /// updates. Both runs give the same result.
        /// </summary>
        private void trackBarSpeedOutputInterval_Scroll(object sender, EventArgs e)
        {
            if (_initDone == false) return;
            // Setting the numeric value raises its ValueChanged as well, which repeats these
            // updates.
            numericUpDownSpeedOutputInterval.Value = trackBarSpeedOutputInterval.Value;

            CheckIfSpeedOutputRateValueIsStatsCompatible();
            UpdateRatePerSecondLabel();
            CheckIfSpeedOutputIntervalIsBelow115();
            UpdatePowerWattConsumption();
        }

        /// <summary>
        /// Reads the numeric box, so it reflects the interval just set by either control.
        /// </summary>
        private void CheckIfSpeedOutputRateValueIsStatsCompatible()
        {
            // Any interval other than 380 on a stats-enabled radar gets this warning. The
            // assignment also clears whatever the range check appended last time.
            if (numericUpDownSpeedOutputInterval.Value != 380 && (_radarInterface.isStatsEnabled == true))
            {
                // Ends with a newline so that an appended range warning starts on its own line.
                lblSpeedOutputWarningMessages.Text = "Stats Disabled: Incompatible Update Rate\n";
            }
            else
            {
                lblSpeedOutputWarningMessages.Text = string.Empty;
            }
        }

        /// <summary>
        /// Examples: 80 gives the 50% text, 100 gives the 30% text, and 380 gives none.
        /// </summary>
        private void CheckIfSpeedOutputIntervalIsBelow115()
        {
            int outputInterval = (int)numericUpDownSpeedOutputInterval.Value;
            // Below 85 the 50% text is shown, from 85 to 114 the 30% text, and from 115 up
            // nothing.
            if (outputInterval < 115)
            {
                if (outputInterval < 85)
                {
                    // "&&" renders as a single "&", because a Label otherwise treats "&" as a
                    // mnemonic prefix.
                    lblSpeedOutputWarningMessages.Text += "Reduced Range: Range is reduced by about 50%. Recommend enabling range boost on the \"Detection && Units\" tab.";
                }
                else
                {
                    lblSpeedOutputWarningMessages.Text += "Reduced Range: Range is reduced by about 30%.";
                }
            }
            else
            {
                // Appending an empty string leaves the text from the stats check unchanged.
                lblSpeedOutputWarningMessages.Text += string.Empty;
            }
        }

        /// <summary>
        /// Runs for spin, typed and programmatic changes, including the 380 button.
        /// </summary>
        private void numericUpDownSpeedOutputInterval_ValueChanged(object sender, EventArgs e)
        {
            if (_initDone == false) return;
            // The trackbar is set first because CalculatePowerWattConsumption reads it.
            trackBarSpeedOutputInterval.Value = (int)numericUpDownSpeedOutputInterval.Value;

            CheckIfSpeedOutputRateValueIsStatsCompatible();
            UpdateRatePerSecondLabel();
            CheckIfSpeedOutputIntervalIsBelow115();
            UpdatePowerWattConsumption();
        }

        /// <summary>
        /// The button is shown only for fast-output radars with stats enabled.
        /// </summary>
        private void btnSetIsStatsDefaultOutputRate_Click(object sender, EventArgs e)
        {
            // Raises ValueChanged, which syncs the trackbar and clears the stats warning.
            numericUpDownSpeedOutputInterval.Value = 380;
        }

        private void UpdateRatePerSecondLabel()
        {
            // The interval is treated as milliseconds: 380 gives 1000/380 = 2.63, shown as "2.6".
            // The control's minimum of 50 keeps the divisor non-zero.
            double val = 1000.00 / (double)numericUpDownSpeedOutputInterval.Value;
            // Formatted with the current culture, so the decimal separator may be a comma.
            lblUpdatesPerSecond.Text = val.ToString("0.0");
        }

        private void UpdatePowerWattConsumption()
        {
            // Show power consumption result
            if (_radarInterface.isFastOutputSupported)
            {
                // Truncated to whole milliwatts for display.
                float powerWattConsumption = CalculatePowerWattConsumption();
                // The cast truncates: 262.5 shows as "262 mW". This runs only with fast output;
                // otherwise the label keeps its designer text.
                lblPowerConsumptionResult.Text = ((int)powerWattConsumption).ToString() + " mW";
            }
        }

        /// <summary>
        /// Reads the trackbar, not the numeric box, so callers must sync the trackbar first. Table
        /// points are exact, with linear steps between them. Example: 100 lies between (50, 300)
        /// and (250, 150), giving 300 - 150 * 50/200 = 262.5. With AUX on that becomes 287.5.
        /// </summary>
        private float CalculatePowerWattConsumption()
        {
            float result = 0.0f;
            // The trackbar's designer limits of 50..1000 match the first and last table points.
            int outputIntervalValue = trackBarSpeedOutputInterval.Value;
            // Both lists pair by index, so they must stay the same length and ascending by
            // interval.
            List<int> outputRateList = new List<int> { 50, 250, 500, 750, 1000 };
            List<int> resultWattList = new List<int> { 300, 150, 90, 70, 60 };

            // An exact table point skips interpolation. For example, 500 gives 90.
            if (outputRateList.IndexOf(outputIntervalValue) != -1)
            {
                int rateIndex = outputRateList.IndexOf(outputIntervalValue);
                result = resultWattList[rateIndex];
            }
            else
            {
                // The loop starts at 1 and stops at the first point above the value, so x1 < value
                // < x2. Values outside 50..1000 cannot arrive, because the trackbar spans exactly
                // that and both ends are table points. Widening the trackbar needs new end points,
                // or i runs past the list.
                int i = 1;
                // Example: 600 stops at i = 3 (750), giving x1 500, x2 750, y1 90 and y2 70, so
                // the result is 90 - 20 * 100/250 = 82.
                for (; i < outputRateList.Count; i++)
                {
                    if (outputIntervalValue < outputRateList[i])
                    {
                        break;
                    }
                }

                int x1 = outputRateList[i - 1];
                int x2 = outputRateList[i];
                int y1 = resultWattList[i - 1];
                int y2 = resultWattList[i];
                result = CalculateLinearInterpolation(outputIntervalValue, x1, x2, y1, y2);
            }

            if (rbAuxRS232On.Checked)
            {
                // AUX adds a flat 25, applied after the table value or the interpolation.
                result += 25.0f;
            }

            return result;
        }

        /// <summary>
        /// A straight line through (x1, y1) and (x2, y2). x2 must differ from x1, which the
        /// ascending table guarantees.
        /// </summary>
        private float CalculateLinearInterpolation(int value, int x1, int x2, int y1, int y2)
        {
            // The float casts keep the fraction. Integer division would give 0 for every value
            // strictly inside a segment.
            return y1 + (y2 - y1) * ((float)(value - x1) / (float)(x2 - x1));
        }

        /// <summary>
        /// A disabled child gets no mouse events or tooltip of its own, and checkBoxPwrDnEn is
        /// disabled when stats require power-down. So the group box finds the child under the
        /// cursor and shows its tooltip by hand, at the child's right edge and half its height
        /// down.
        /// </summary>
        private void GroupBox29_MouseMove(object sender, MouseEventArgs e)
        {
            // e.Location is in the group box's client coordinates, which GetChildAtPoint expects.
            // GetChildAtPoint also returns disabled children, so it can find the disabled
            // checkbox.
            Control mouseOverControl = ((System.Windows.Forms.Control)sender).GetChildAtPoint(e.Location);
            if (mouseOverControl != null)
            {
                string text = toolTip1.GetToolTip(mouseOverControl);
                // Set again here so the manual tip shows even when the form is inactive.
                toolTip1.ShowAlways = true;
                /* Displays the tooltip directly in the middle of width/height of the tooltip, rather than directly on top of the cursor. */
                toolTip1.Show(text, mouseOverControl, mouseOverControl.Width, mouseOverControl.Height / 2);
            }
        }

        /// <summary>
        /// Fires when the pointer leaves the group box, which ends the manual tip shown on mouse
        /// move.
        /// </summary>
        private void GroupBox29_MouseLeave(object sender, EventArgs e)
        {
            // groupBox29 holds only checkBoxPwrDnEn, so hiding that control's tooltip covers the
            // tip shown on mouse move.
            toolTip1.Hide(this.checkBoxPwrDnEn);
        }

        /// <summary>
        /// Disposes the designer container, which owns toolTip1. Child controls are disposed by the
        /// base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Container for non-control components. toolTip1 is created with it, so the two are
        /// disposed together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer code. It sets limits that other methods depend on: the interval controls
        /// 50..1000, TA 10..900, HT 0..3600, BN up to 30, precision up to 3, and the "OffSetMode"
        /// tags on the three offset radios. Texts and layout come from the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DR600SetupUI));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabControlRadarSetup = new System.Windows.Forms.TabControl();
            this.tabPageDetAndUnits = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkboxRangeBoost = new System.Windows.Forms.CheckBox();
            this.groundSpeedCorrectionOptionsgroupBox = new System.Windows.Forms.GroupBox();
            this.rearFacingRadioButton = new System.Windows.Forms.RadioButton();
            this.forwardFacingRadioButton = new System.Windows.Forms.RadioButton();
            this.groundSpeedStrictCorrectionCheckBox = new System.Windows.Forms.CheckBox();
            this.groundSpeedTrackingModegroupBox = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groundSpeedTrackingModeComboBox = new System.Windows.Forms.ComboBox();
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
            this.radioButtonDirBiDirectional = new System.Windows.Forms.RadioButton();
            this.radioButtonDirOutgoing = new System.Windows.Forms.RadioButton();
            this.radioButtonDirIncoming = new System.Windows.Forms.RadioButton();
            this.tabPageDataOutput = new System.Windows.Forms.TabPage();
            this.groupBoxSpeedOutputInterval = new System.Windows.Forms.GroupBox();
            this.lblUpdatesPerSecond = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblSpeedOutputWarningMessages = new System.Windows.Forms.Label();
            this.lblPowerConsumptionResult = new System.Windows.Forms.Label();
            this.lblPowerConsumption = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.btnSetIsStatsDefaultOutputRate = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.numericUpDownSpeedOutputInterval = new System.Windows.Forms.NumericUpDown();
            this.trackBarSpeedOutputInterval = new System.Windows.Forms.TrackBar();
            this.groupBoxOutputPrecision = new System.Windows.Forms.GroupBox();
            this.label34 = new System.Windows.Forms.Label();
            this.numericUpDownPrecision = new System.Windows.Forms.NumericUpDown();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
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
            this.groupBoxFrequencyMode = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.rbAuxRS232Off = new System.Windows.Forms.RadioButton();
            this.rbAuxRS232On = new System.Windows.Forms.RadioButton();
            this.groupBoxRS232PwrConfig = new System.Windows.Forms.GroupBox();
            this.radioButtonRS232CableDet = new System.Windows.Forms.RadioButton();
            this.radioButtonRS232On = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonReadRadarVT = new System.Windows.Forms.Button();
            this.labelTemperature = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.labelVcc = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.groupBox29 = new System.Windows.Forms.GroupBox();
            this.checkBoxPwrDnEn = new System.Windows.Forms.CheckBox();
            this.groupBoxTriggerOpConfig = new System.Windows.Forms.GroupBox();
            this.numericUpDownHT = new System.Windows.Forms.NumericUpDown();
            this.label30 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.groupBox25 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.trig2DirectionComboBox = new System.Windows.Forms.ComboBox();
            this.checkBoxTrig2High = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.trig2BlinkOptionsComboBox = new System.Windows.Forms.ComboBox();
            this.trig2EventComboBox = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox24 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.trig1DirectionComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.trig1EventComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.trig1BlinkOptionsComboBox = new System.Windows.Forms.ComboBox();
            this.checkBoxTrig1High = new System.Windows.Forms.CheckBox();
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
            this.saveChangesButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.radioButtonOptionA = new System.Windows.Forms.RadioButton();
            this.radioButtonOptionB = new System.Windows.Forms.RadioButton();
            this.radioButtonOptionC = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControlRadarSetup.SuspendLayout();
            this.tabPageDetAndUnits.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groundSpeedCorrectionOptionsgroupBox.SuspendLayout();
            this.groundSpeedTrackingModegroupBox.SuspendLayout();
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
            this.groupBoxSpeedOutputInterval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpeedOutputInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpeedOutputInterval)).BeginInit();
            this.groupBoxOutputPrecision.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPrecision)).BeginInit();
            this.groupBox21.SuspendLayout();
            this.groupBox22.SuspendLayout();
            this.groupBoxSpeedMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTA)).BeginInit();
            this.tabPageHWandIO.SuspendLayout();
            this.groupBoxFrequencyMode.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBoxRS232PwrConfig.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox29.SuspendLayout();
            this.groupBoxTriggerOpConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHT)).BeginInit();
            this.groupBox25.SuspendLayout();
            this.groupBox24.SuspendLayout();
            this.tabPageRadarStats.SuspendLayout();
            this.groupBoxTrainFilter.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBoxBN.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBN)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.tabControlRadarSetup);
            this.splitContainer1.Panel2.Controls.Add(this.saveChangesButton);
            // 
            // tabControlRadarSetup
            // 
            this.tabControlRadarSetup.Controls.Add(this.tabPageDetAndUnits);
            this.tabControlRadarSetup.Controls.Add(this.tabPageDataOutput);
            this.tabControlRadarSetup.Controls.Add(this.tabPageHWandIO);
            this.tabControlRadarSetup.Controls.Add(this.tabPageRadarStats);
            resources.ApplyResources(this.tabControlRadarSetup, "tabControlRadarSetup");
            this.tabControlRadarSetup.Name = "tabControlRadarSetup";
            this.tabControlRadarSetup.SelectedIndex = 0;
            // 
            // tabPageDetAndUnits
            // 
            this.tabPageDetAndUnits.Controls.Add(this.groupBox2);
            this.tabPageDetAndUnits.Controls.Add(this.groundSpeedCorrectionOptionsgroupBox);
            this.tabPageDetAndUnits.Controls.Add(this.groundSpeedTrackingModegroupBox);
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
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkboxRangeBoost);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // checkboxRangeBoost
            // 
            resources.ApplyResources(this.checkboxRangeBoost, "checkboxRangeBoost");
            this.checkboxRangeBoost.Name = "checkboxRangeBoost";
            this.checkboxRangeBoost.UseVisualStyleBackColor = true;
            // 
            // groundSpeedCorrectionOptionsgroupBox
            // 
            this.groundSpeedCorrectionOptionsgroupBox.Controls.Add(this.rearFacingRadioButton);
            this.groundSpeedCorrectionOptionsgroupBox.Controls.Add(this.forwardFacingRadioButton);
            this.groundSpeedCorrectionOptionsgroupBox.Controls.Add(this.groundSpeedStrictCorrectionCheckBox);
            resources.ApplyResources(this.groundSpeedCorrectionOptionsgroupBox, "groundSpeedCorrectionOptionsgroupBox");
            this.groundSpeedCorrectionOptionsgroupBox.Name = "groundSpeedCorrectionOptionsgroupBox";
            this.groundSpeedCorrectionOptionsgroupBox.TabStop = false;
            // 
            // rearFacingRadioButton
            // 
            resources.ApplyResources(this.rearFacingRadioButton, "rearFacingRadioButton");
            this.rearFacingRadioButton.Checked = true;
            this.rearFacingRadioButton.Name = "rearFacingRadioButton";
            this.rearFacingRadioButton.TabStop = true;
            this.toolTip1.SetToolTip(this.rearFacingRadioButton, resources.GetString("rearFacingRadioButton.ToolTip"));
            this.rearFacingRadioButton.UseVisualStyleBackColor = true;
            // 
            // forwardFacingRadioButton
            // 
            resources.ApplyResources(this.forwardFacingRadioButton, "forwardFacingRadioButton");
            this.forwardFacingRadioButton.Name = "forwardFacingRadioButton";
            this.toolTip1.SetToolTip(this.forwardFacingRadioButton, resources.GetString("forwardFacingRadioButton.ToolTip"));
            this.forwardFacingRadioButton.UseVisualStyleBackColor = true;
            // 
            // groundSpeedStrictCorrectionCheckBox
            // 
            resources.ApplyResources(this.groundSpeedStrictCorrectionCheckBox, "groundSpeedStrictCorrectionCheckBox");
            this.groundSpeedStrictCorrectionCheckBox.Name = "groundSpeedStrictCorrectionCheckBox";
            this.groundSpeedStrictCorrectionCheckBox.UseVisualStyleBackColor = true;
            // 
            // groundSpeedTrackingModegroupBox
            // 
            this.groundSpeedTrackingModegroupBox.Controls.Add(this.label7);
            this.groundSpeedTrackingModegroupBox.Controls.Add(this.groundSpeedTrackingModeComboBox);
            resources.ApplyResources(this.groundSpeedTrackingModegroupBox, "groundSpeedTrackingModegroupBox");
            this.groundSpeedTrackingModegroupBox.Name = "groundSpeedTrackingModegroupBox";
            this.groundSpeedTrackingModegroupBox.TabStop = false;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // groundSpeedTrackingModeComboBox
            // 
            this.groundSpeedTrackingModeComboBox.FormattingEnabled = true;
            this.groundSpeedTrackingModeComboBox.Items.AddRange(new object[] {
            resources.GetString("groundSpeedTrackingModeComboBox.Items"),
            resources.GetString("groundSpeedTrackingModeComboBox.Items1"),
            resources.GetString("groundSpeedTrackingModeComboBox.Items2")});
            resources.ApplyResources(this.groundSpeedTrackingModeComboBox, "groundSpeedTrackingModeComboBox");
            this.groundSpeedTrackingModeComboBox.Name = "groundSpeedTrackingModeComboBox";
            this.groundSpeedTrackingModeComboBox.SelectedIndexChanged += new System.EventHandler(this.groundSpeedTrackingModeComboBox_SelectedIndexChanged);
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
            this.rangeBarRadarLimits.DisableNumericUpAndDown = false;
            this.rangeBarRadarLimits.DivisionNum = 50;
            this.rangeBarRadarLimits.HeightOfBar = 6;
            this.rangeBarRadarLimits.HeightOfMark = 18;
            this.rangeBarRadarLimits.HeightOfTick = 4;
            this.rangeBarRadarLimits.InnerColor = System.Drawing.Color.LightGreen;
            this.rangeBarRadarLimits.LabelMaxBox = "Maximum Detectable Speed";
            this.rangeBarRadarLimits.LabelMinBox = "Minimum Detectable Speed";
            this.rangeBarRadarLimits.LabelThresholdBox = "Speed Limit";
            this.rangeBarRadarLimits.LeadLinePosition = default(Zzzz.ZzzzRangeBar.LeadLinePositionEnum);
            resources.ApplyResources(this.rangeBarRadarLimits, "rangeBarRadarLimits");
            this.rangeBarRadarLimits.MaximumLimit = 169;
            this.rangeBarRadarLimits.MinimumLimit = 0;
            this.rangeBarRadarLimits.Name = "rangeBarRadarLimits";
            this.rangeBarRadarLimits.Orientation = default(Zzzz.ZzzzRangeBar.RangeBarOrientation);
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
            this.groupBoxDetDir.Controls.Add(this.radioButtonDirBiDirectional);
            this.groupBoxDetDir.Controls.Add(this.radioButtonDirOutgoing);
            this.groupBoxDetDir.Controls.Add(this.radioButtonDirIncoming);
            resources.ApplyResources(this.groupBoxDetDir, "groupBoxDetDir");
            this.groupBoxDetDir.Name = "groupBoxDetDir";
            this.groupBoxDetDir.TabStop = false;
            // 
            // radioButtonDirBiDirectional
            // 
            resources.ApplyResources(this.radioButtonDirBiDirectional, "radioButtonDirBiDirectional");
            this.radioButtonDirBiDirectional.Name = "radioButtonDirBiDirectional";
            this.radioButtonDirBiDirectional.TabStop = true;
            this.radioButtonDirBiDirectional.UseVisualStyleBackColor = true;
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
            this.tabPageDataOutput.Controls.Add(this.groupBoxSpeedOutputInterval);
            this.tabPageDataOutput.Controls.Add(this.groupBoxOutputPrecision);
            this.tabPageDataOutput.Controls.Add(this.groupBox21);
            this.tabPageDataOutput.Controls.Add(this.groupBoxSpeedMode);
            resources.ApplyResources(this.tabPageDataOutput, "tabPageDataOutput");
            this.tabPageDataOutput.Name = "tabPageDataOutput";
            this.tabPageDataOutput.UseVisualStyleBackColor = true;
            // 
            // groupBoxSpeedOutputInterval
            // 
            this.groupBoxSpeedOutputInterval.Controls.Add(this.lblUpdatesPerSecond);
            this.groupBoxSpeedOutputInterval.Controls.Add(this.label13);
            this.groupBoxSpeedOutputInterval.Controls.Add(this.lblSpeedOutputWarningMessages);
            this.groupBoxSpeedOutputInterval.Controls.Add(this.lblPowerConsumptionResult);
            this.groupBoxSpeedOutputInterval.Controls.Add(this.lblPowerConsumption);
            this.groupBoxSpeedOutputInterval.Controls.Add(this.label9);
            this.groupBoxSpeedOutputInterval.Controls.Add(this.btnSetIsStatsDefaultOutputRate);
            this.groupBoxSpeedOutputInterval.Controls.Add(this.label10);
            this.groupBoxSpeedOutputInterval.Controls.Add(this.numericUpDownSpeedOutputInterval);
            this.groupBoxSpeedOutputInterval.Controls.Add(this.trackBarSpeedOutputInterval);
            resources.ApplyResources(this.groupBoxSpeedOutputInterval, "groupBoxSpeedOutputInterval");
            this.groupBoxSpeedOutputInterval.Name = "groupBoxSpeedOutputInterval";
            this.groupBoxSpeedOutputInterval.TabStop = false;
            // 
            // lblUpdatesPerSecond
            // 
            resources.ApplyResources(this.lblUpdatesPerSecond, "lblUpdatesPerSecond");
            this.lblUpdatesPerSecond.BackColor = System.Drawing.SystemColors.Control;
            this.lblUpdatesPerSecond.Name = "lblUpdatesPerSecond";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.BackColor = System.Drawing.SystemColors.Control;
            this.label13.Name = "label13";
            // 
            // lblSpeedOutputWarningMessages
            // 
            this.lblSpeedOutputWarningMessages.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.lblSpeedOutputWarningMessages, "lblSpeedOutputWarningMessages");
            this.lblSpeedOutputWarningMessages.Name = "lblSpeedOutputWarningMessages";
            // 
            // lblPowerConsumptionResult
            // 
            resources.ApplyResources(this.lblPowerConsumptionResult, "lblPowerConsumptionResult");
            this.lblPowerConsumptionResult.Name = "lblPowerConsumptionResult";
            // 
            // lblPowerConsumption
            // 
            resources.ApplyResources(this.lblPowerConsumption, "lblPowerConsumption");
            this.lblPowerConsumption.Name = "lblPowerConsumption";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // btnSetIsStatsDefaultOutputRate
            // 
            resources.ApplyResources(this.btnSetIsStatsDefaultOutputRate, "btnSetIsStatsDefaultOutputRate");
            this.btnSetIsStatsDefaultOutputRate.Name = "btnSetIsStatsDefaultOutputRate";
            this.toolTip1.SetToolTip(this.btnSetIsStatsDefaultOutputRate, resources.GetString("btnSetIsStatsDefaultOutputRate.ToolTip"));
            this.btnSetIsStatsDefaultOutputRate.UseVisualStyleBackColor = true;
            this.btnSetIsStatsDefaultOutputRate.Click += new System.EventHandler(this.btnSetIsStatsDefaultOutputRate_Click);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // numericUpDownSpeedOutputInterval
            // 
            this.numericUpDownSpeedOutputInterval.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            resources.ApplyResources(this.numericUpDownSpeedOutputInterval, "numericUpDownSpeedOutputInterval");
            this.numericUpDownSpeedOutputInterval.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericUpDownSpeedOutputInterval.Minimum = new decimal(new int[] { 50, 0, 0, 0 });
            this.numericUpDownSpeedOutputInterval.Name = "numericUpDownSpeedOutputInterval";
            this.numericUpDownSpeedOutputInterval.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericUpDownSpeedOutputInterval.ValueChanged += new System.EventHandler(this.numericUpDownSpeedOutputInterval_ValueChanged);
            // 
            // trackBarSpeedOutputInterval
            // 
            resources.ApplyResources(this.trackBarSpeedOutputInterval, "trackBarSpeedOutputInterval");
            this.trackBarSpeedOutputInterval.LargeChange = 1;
            this.trackBarSpeedOutputInterval.Maximum = 1000;
            this.trackBarSpeedOutputInterval.Minimum = 50;
            this.trackBarSpeedOutputInterval.Name = "trackBarSpeedOutputInterval";
            this.trackBarSpeedOutputInterval.TickFrequency = 10;
            this.trackBarSpeedOutputInterval.Value = 50;
            this.trackBarSpeedOutputInterval.Scroll += new System.EventHandler(this.trackBarSpeedOutputInterval_Scroll);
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
            this.groupBox21.Controls.Add(this.label11);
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
            // label11
            // 
            this.label11.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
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
            this.tabPageHWandIO.Controls.Add(this.groupBoxFrequencyMode);
            this.tabPageHWandIO.Controls.Add(this.groupBox4);
            this.tabPageHWandIO.Controls.Add(this.groupBoxRS232PwrConfig);
            this.tabPageHWandIO.Controls.Add(this.groupBox1);
            this.tabPageHWandIO.Controls.Add(this.groupBox29);
            this.tabPageHWandIO.Controls.Add(this.groupBoxTriggerOpConfig);
            resources.ApplyResources(this.tabPageHWandIO, "tabPageHWandIO");
            this.tabPageHWandIO.Name = "tabPageHWandIO";
            this.tabPageHWandIO.UseVisualStyleBackColor = true;
            // 
            // groupBoxFrequencyMode
            // 
            this.groupBoxFrequencyMode.Controls.Add(this.radioButtonOptionC);
            this.groupBoxFrequencyMode.Controls.Add(this.radioButtonOptionB);
            this.groupBoxFrequencyMode.Controls.Add(this.radioButtonOptionA);
            resources.ApplyResources(this.groupBoxFrequencyMode, "groupBoxFrequencyMode");
            this.groupBoxFrequencyMode.Name = "groupBoxFrequencyMode";
            this.groupBoxFrequencyMode.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label8);
            this.groupBox4.Controls.Add(this.rbAuxRS232Off);
            this.groupBox4.Controls.Add(this.rbAuxRS232On);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // rbAuxRS232Off
            // 
            resources.ApplyResources(this.rbAuxRS232Off, "rbAuxRS232Off");
            this.rbAuxRS232Off.Name = "rbAuxRS232Off";
            this.rbAuxRS232Off.TabStop = true;
            this.rbAuxRS232Off.UseVisualStyleBackColor = true;
            // 
            // rbAuxRS232On
            // 
            resources.ApplyResources(this.rbAuxRS232On, "rbAuxRS232On");
            this.rbAuxRS232On.Name = "rbAuxRS232On";
            this.rbAuxRS232On.TabStop = true;
            this.rbAuxRS232On.UseVisualStyleBackColor = true;
            this.rbAuxRS232On.CheckedChanged += new System.EventHandler(this.rbAuxRS232On_CheckedChanged);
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
            // groupBox29
            // 
            this.groupBox29.Controls.Add(this.checkBoxPwrDnEn);
            resources.ApplyResources(this.groupBox29, "groupBox29");
            this.groupBox29.Name = "groupBox29";
            this.groupBox29.TabStop = false;
            this.groupBox29.MouseMove += new System.Windows.Forms.MouseEventHandler(this.GroupBox29_MouseMove);
            this.groupBox29.MouseLeave += new System.EventHandler(this.GroupBox29_MouseLeave);
            // 
            // checkBoxPwrDnEn
            // 
            resources.ApplyResources(this.checkBoxPwrDnEn, "checkBoxPwrDnEn");
            this.checkBoxPwrDnEn.Name = "checkBoxPwrDnEn";
            this.checkBoxPwrDnEn.UseVisualStyleBackColor = true;
            // 
            // groupBoxTriggerOpConfig
            // 
            this.groupBoxTriggerOpConfig.Controls.Add(this.numericUpDownHT);
            this.groupBoxTriggerOpConfig.Controls.Add(this.label30);
            this.groupBoxTriggerOpConfig.Controls.Add(this.label52);
            this.groupBoxTriggerOpConfig.Controls.Add(this.groupBox25);
            this.groupBoxTriggerOpConfig.Controls.Add(this.groupBox24);
            resources.ApplyResources(this.groupBoxTriggerOpConfig, "groupBoxTriggerOpConfig");
            this.groupBoxTriggerOpConfig.Name = "groupBoxTriggerOpConfig";
            this.groupBoxTriggerOpConfig.TabStop = false;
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
            this.groupBox25.Controls.Add(this.label4);
            this.groupBox25.Controls.Add(this.trig2DirectionComboBox);
            this.groupBox25.Controls.Add(this.checkBoxTrig2High);
            this.groupBox25.Controls.Add(this.label5);
            this.groupBox25.Controls.Add(this.trig2BlinkOptionsComboBox);
            this.groupBox25.Controls.Add(this.trig2EventComboBox);
            this.groupBox25.Controls.Add(this.label6);
            resources.ApplyResources(this.groupBox25, "groupBox25");
            this.groupBox25.Name = "groupBox25";
            this.groupBox25.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // trig2DirectionComboBox
            // 
            this.trig2DirectionComboBox.DropDownWidth = 120;
            this.trig2DirectionComboBox.FormattingEnabled = true;
            this.trig2DirectionComboBox.Items.AddRange(new object[] {
            resources.GetString("trig2DirectionComboBox.Items"),
            resources.GetString("trig2DirectionComboBox.Items1"),
            resources.GetString("trig2DirectionComboBox.Items2")});
            resources.ApplyResources(this.trig2DirectionComboBox, "trig2DirectionComboBox");
            this.trig2DirectionComboBox.Name = "trig2DirectionComboBox";
            // 
            // checkBoxTrig2High
            // 
            resources.ApplyResources(this.checkBoxTrig2High, "checkBoxTrig2High");
            this.checkBoxTrig2High.Name = "checkBoxTrig2High";
            this.checkBoxTrig2High.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // trig2BlinkOptionsComboBox
            // 
            this.trig2BlinkOptionsComboBox.DropDownWidth = 120;
            this.trig2BlinkOptionsComboBox.FormattingEnabled = true;
            this.trig2BlinkOptionsComboBox.Items.AddRange(new object[] {
            resources.GetString("trig2BlinkOptionsComboBox.Items"),
            resources.GetString("trig2BlinkOptionsComboBox.Items1"),
            resources.GetString("trig2BlinkOptionsComboBox.Items2")});
            resources.ApplyResources(this.trig2BlinkOptionsComboBox, "trig2BlinkOptionsComboBox");
            this.trig2BlinkOptionsComboBox.Name = "trig2BlinkOptionsComboBox";
            // 
            // trig2EventComboBox
            // 
            this.trig2EventComboBox.DropDownWidth = 300;
            this.trig2EventComboBox.FormattingEnabled = true;
            this.trig2EventComboBox.Items.AddRange(new object[] {
            resources.GetString("trig2EventComboBox.Items"),
            resources.GetString("trig2EventComboBox.Items1"),
            resources.GetString("trig2EventComboBox.Items2"),
            resources.GetString("trig2EventComboBox.Items3")});
            resources.ApplyResources(this.trig2EventComboBox, "trig2EventComboBox");
            this.trig2EventComboBox.Name = "trig2EventComboBox";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // groupBox24
            // 
            this.groupBox24.Controls.Add(this.label3);
            this.groupBox24.Controls.Add(this.trig1DirectionComboBox);
            this.groupBox24.Controls.Add(this.label2);
            this.groupBox24.Controls.Add(this.trig1EventComboBox);
            this.groupBox24.Controls.Add(this.label1);
            this.groupBox24.Controls.Add(this.trig1BlinkOptionsComboBox);
            this.groupBox24.Controls.Add(this.checkBoxTrig1High);
            resources.ApplyResources(this.groupBox24, "groupBox24");
            this.groupBox24.Name = "groupBox24";
            this.groupBox24.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // trig1DirectionComboBox
            // 
            this.trig1DirectionComboBox.DropDownWidth = 120;
            this.trig1DirectionComboBox.FormattingEnabled = true;
            this.trig1DirectionComboBox.Items.AddRange(new object[] {
            resources.GetString("trig1DirectionComboBox.Items"),
            resources.GetString("trig1DirectionComboBox.Items1"),
            resources.GetString("trig1DirectionComboBox.Items2")});
            resources.ApplyResources(this.trig1DirectionComboBox, "trig1DirectionComboBox");
            this.trig1DirectionComboBox.Name = "trig1DirectionComboBox";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // trig1EventComboBox
            // 
            this.trig1EventComboBox.DropDownWidth = 300;
            this.trig1EventComboBox.FormattingEnabled = true;
            this.trig1EventComboBox.Items.AddRange(new object[] {
            resources.GetString("trig1EventComboBox.Items"),
            resources.GetString("trig1EventComboBox.Items1"),
            resources.GetString("trig1EventComboBox.Items2"),
            resources.GetString("trig1EventComboBox.Items3")});
            resources.ApplyResources(this.trig1EventComboBox, "trig1EventComboBox");
            this.trig1EventComboBox.Name = "trig1EventComboBox";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // trig1BlinkOptionsComboBox
            // 
            this.trig1BlinkOptionsComboBox.DropDownWidth = 120;
            this.trig1BlinkOptionsComboBox.FormattingEnabled = true;
            this.trig1BlinkOptionsComboBox.Items.AddRange(new object[] {
            resources.GetString("trig1BlinkOptionsComboBox.Items"),
            resources.GetString("trig1BlinkOptionsComboBox.Items1"),
            resources.GetString("trig1BlinkOptionsComboBox.Items2")});
            resources.ApplyResources(this.trig1BlinkOptionsComboBox, "trig1BlinkOptionsComboBox");
            this.trig1BlinkOptionsComboBox.Name = "trig1BlinkOptionsComboBox";
            // 
            // checkBoxTrig1High
            // 
            resources.ApplyResources(this.checkBoxTrig1High, "checkBoxTrig1High");
            this.checkBoxTrig1High.Name = "checkBoxTrig1High";
            this.checkBoxTrig1High.UseVisualStyleBackColor = true;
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
            // saveChangesButton
            // 
            resources.ApplyResources(this.saveChangesButton, "saveChangesButton");
            this.saveChangesButton.Name = "saveChangesButton";
            this.saveChangesButton.UseVisualStyleBackColor = true;
            this.saveChangesButton.Click += new System.EventHandler(this.saveChangesButton_Click);
            // 
            // radioButtonOptionA
            // 
            resources.ApplyResources(this.radioButtonOptionA, "radioButtonOptionA");
            this.radioButtonOptionA.Name = "radioButtonOptionA";
            this.radioButtonOptionA.TabStop = true;
            this.radioButtonOptionA.Tag = "OffSetMode";
            this.radioButtonOptionA.UseVisualStyleBackColor = true;
            // 
            // radioButtonOptionB
            // 
            resources.ApplyResources(this.radioButtonOptionB, "radioButtonOptionB");
            this.radioButtonOptionB.Name = "radioButtonOptionB";
            this.radioButtonOptionB.TabStop = true;
            this.radioButtonOptionB.Tag = "OffSetMode";
            this.radioButtonOptionB.UseVisualStyleBackColor = true;
            // 
            // radioButtonOptionC
            // 
            resources.ApplyResources(this.radioButtonOptionC, "radioButtonOptionC");
            this.radioButtonOptionC.Name = "radioButtonOptionC";
            this.radioButtonOptionC.TabStop = true;
            this.radioButtonOptionC.Tag = "OffSetMode";
            this.radioButtonOptionC.UseVisualStyleBackColor = true;
            // 
            // DR600SetupUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "DR600SetupUI";
            this.Load += new System.EventHandler(this.DR600SetupUI_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tabControlRadarSetup.ResumeLayout(false);
            this.tabPageDetAndUnits.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groundSpeedCorrectionOptionsgroupBox.ResumeLayout(false);
            this.groundSpeedCorrectionOptionsgroupBox.PerformLayout();
            this.groundSpeedTrackingModegroupBox.ResumeLayout(false);
            this.groundSpeedTrackingModegroupBox.PerformLayout();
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
            this.groupBoxSpeedOutputInterval.ResumeLayout(false);
            this.groupBoxSpeedOutputInterval.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSpeedOutputInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpeedOutputInterval)).EndInit();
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
            this.groupBoxFrequencyMode.ResumeLayout(false);
            this.groupBoxFrequencyMode.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBoxRS232PwrConfig.ResumeLayout(false);
            this.groupBoxRS232PwrConfig.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox29.ResumeLayout(false);
            this.groupBox29.PerformLayout();
            this.groupBoxTriggerOpConfig.ResumeLayout(false);
            this.groupBoxTriggerOpConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHT)).EndInit();
            this.groupBox25.ResumeLayout(false);
            this.groupBox25.PerformLayout();
            this.groupBox24.ResumeLayout(false);
            this.groupBox24.PerformLayout();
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
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button saveChangesButton;
        /// <summary>
        /// Shared by the designer tooltips, the Load handler and the groupBox29 mouse handlers.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TabControl tabControlRadarSetup;
        private System.Windows.Forms.TabPage tabPageDetAndUnits;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkboxRangeBoost;
        private System.Windows.Forms.GroupBox groundSpeedCorrectionOptionsgroupBox;
        private System.Windows.Forms.RadioButton rearFacingRadioButton;
        private System.Windows.Forms.RadioButton forwardFacingRadioButton;
        private System.Windows.Forms.CheckBox groundSpeedStrictCorrectionCheckBox;
        private System.Windows.Forms.GroupBox groundSpeedTrackingModegroupBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox groundSpeedTrackingModeComboBox;
        private System.Windows.Forms.GroupBox groupBoxSlowFlt;
        private System.Windows.Forms.CheckBox checkBoxExtraFiltEn;
        private System.Windows.Forms.GroupBox groupBoxRadarConfigSpeedLimits;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label48;
        /// <summary>
        /// Holds LO and HI as its selected range and SP as its threshold knob.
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
        /// Its index order must match the radar's units numbering, since InternalInitGui selects it
        /// by units.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxUnits;
        private System.Windows.Forms.GroupBox groupBox19;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.NumericUpDown numericUpDownST;
        /// <summary>
        /// Kept in step with numericUpDownST by the two ST handlers.
        /// </summary>
        private System.Windows.Forms.TrackBar trackBarST;
        private System.Windows.Forms.GroupBox groupBoxDetDir;
        private System.Windows.Forms.RadioButton radioButtonDirBiDirectional;
        private System.Windows.Forms.RadioButton radioButtonDirOutgoing;
        private System.Windows.Forms.RadioButton radioButtonDirIncoming;
        private System.Windows.Forms.TabPage tabPageDataOutput;
        private System.Windows.Forms.GroupBox groupBoxSpeedOutputInterval;
        private System.Windows.Forms.GroupBox groupBoxOutputPrecision;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.NumericUpDown numericUpDownPrecision;
        private System.Windows.Forms.GroupBox groupBox21;
        private System.Windows.Forms.ComboBox comboBoxAUXBaud;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.ComboBox comboBoxAUXbits;
        /// <summary>
        /// Its index is cast to consoleFmtBitsPartiyEnum when the user changes the selection.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxPRIbits;
        private System.Windows.Forms.ComboBox comboBoxPRIBaud;
        private System.Windows.Forms.GroupBox groupBox22;
        private System.Windows.Forms.CheckBox checkBoxDisplayRSBlinkEn;
        private System.Windows.Forms.CheckBox checkBoxDisableCountup;
        private System.Windows.Forms.RadioButton radioButtonFmtBinary;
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
        private System.Windows.Forms.NumericUpDown numericUpDownTA;
        private System.Windows.Forms.RadioButton radioButtonOpSpeed;
        private System.Windows.Forms.TabPage tabPageHWandIO;
        private System.Windows.Forms.GroupBox groupBoxRS232PwrConfig;
        private System.Windows.Forms.RadioButton radioButtonRS232CableDet;
        private System.Windows.Forms.RadioButton radioButtonRS232On;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonReadRadarVT;
        private System.Windows.Forms.Label labelTemperature;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label labelVcc;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.GroupBox groupBox29;
        /// <summary>
        /// Disabled on stats radars that support power-down. Its tooltip then comes from the
        /// groupBox29 mouse handlers.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxPwrDnEn;
        private System.Windows.Forms.GroupBox groupBoxTriggerOpConfig;
        private System.Windows.Forms.NumericUpDown numericUpDownHT;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.GroupBox groupBox25;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox trig2DirectionComboBox;
        private System.Windows.Forms.CheckBox checkBoxTrig2High;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox trig2BlinkOptionsComboBox;
        private System.Windows.Forms.ComboBox trig2EventComboBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox24;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox trig1DirectionComboBox;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Four designer items. A radar mode at or above that count leaves it unselected.
        /// </summary>
        private System.Windows.Forms.ComboBox trig1EventComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox trig1BlinkOptionsComboBox;
        private System.Windows.Forms.CheckBox checkBoxTrig1High;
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
        /// Designer maximum of 30, raised at load when the radar holds more.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownBN;
        private System.Windows.Forms.CheckBox checkBoxTrainFltEn;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton rbAuxRS232Off;
        /// <summary>
        /// Its CheckedChanged handler writes isAuxRs232Enabled immediately.
        /// </summary>
        private System.Windows.Forms.RadioButton rbAuxRS232On;
        private System.Windows.Forms.Button btnSetIsStatsDefaultOutputRate;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// Source for CY on save and for the rate and warning labels.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownSpeedOutputInterval;
        /// <summary>
        /// Source for the power estimate, so it must be synced before that estimate is calculated.
        /// </summary>
        private System.Windows.Forms.TrackBar trackBarSpeedOutputInterval;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label lblPowerConsumptionResult;
        private System.Windows.Forms.Label lblPowerConsumption;
        /// <summary>
        /// Red text built in two parts: the stats warning first, then the range warning appended.
        /// </summary>
        private System.Windows.Forms.Label lblSpeedOutputWarningMessages;
        private System.Windows.Forms.Label lblUpdatesPerSecond;
        private System.Windows.Forms.Label label13;
        /// <summary>
        /// Shown only for radars with frequency-offset support.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxFrequencyMode;
        /// <summary>
        /// The three offset radios are labelled and matched through offsetDictionary.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonOptionC;
        private System.Windows.Forms.RadioButton radioButtonOptionB;
        private System.Windows.Forms.RadioButton radioButtonOptionA;
    }
}
