/*
 * Fills the general radar setup tab from a radar_interface object and drives the live speed
 * histograms. InitGeneralRadarconfigTab builds radarInterface and radarInterfaceAtinit, reads the
 * radar's configuration variables on a worker thread, copies them into both, then returns to the
 * UI thread to run initGenericRadarToolForm, which sets the controls from capability flags and
 * values. Most change handlers check generalRadarGUIInitDone, so control updates made while
 * filling do not prompt or write back. On the histogram tab, HistogramReinitDisp prepares the
 * active charts and starts a 3-second timer whose ticks alternate between the incoming and
 * outgoing chart.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using BelsaRio.Models;
using BelsaRio.Models.Comm;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// This is the section of code related to the jump to the 'Setup GUI' and initializing
    /// the various GUI elements
    /// </summary>
    public partial class SerialPortForm : Form
    {
        /// <summary>
        /// Copies every setting from radarconfig into the setup controls, reading named variables
        /// through its indexer and capability flags to decide which groups are enabled. It runs on
        /// first load and again after a unit change; in both cases generalRadarGUIInitDone is
        /// false, so the handlers fired by these assignments skip their prompts and write-backs.
        /// </summary>
        private void initGenericRadarToolForm(radar_interface radarconfig)
        {
            // The bar's upper limit is the largest of maxspd, SP and HI, so both the selected HI
            // and the threshold fit. Example: maxspd 99, SP 120, HI 110 gives max 120.
            int max = Math.Max(radarconfig.maxspd, (int)radarconfig["SP"]);
            max = Math.Max(max, (int)radarconfig["HI"]);

            // The limits are set first so that the LO..HI selection and the SP threshold below are
            // placed inside the new range.
            rangeBarRadarLimits.SetRangeLimit(radarconfig.minspd, max);
            rangeBarRadarLimits.SelectRange((int)radarconfig["LO"], (int)radarconfig["HI"]);
            rangeBarRadarLimits.ThresholdValue = (int)radarconfig["SP"];

            // Unit names are added only on the first call; later calls keep the items and change
            // only the selection, whose index is the numeric value of the units setting.
            if (comboBoxUnits.Items.Count == 0)
            {
                comboBoxUnits.Items.AddRange(radarconfig.radarunitstringarr);
            }
            comboBoxUnits.SelectedIndex = (int)radarconfig.units;

            groupBoxSlowFlt.Enabled = radarconfig.isSlowFltSupported;
            checkBoxExtraFiltEn.Checked = radarconfig.slowFltEn;
            // The slider covers 10 to 100 with a tick every 5; the ST value below must fall in
            // that range, since TrackBar.Value rejects values outside Minimum..Maximum.
            trackBarST.Maximum = 100;
            trackBarST.Minimum = 10;
            trackBarST.TickFrequency = 5;

            // An ST of 99 is shown as 100 so it reaches the slider's maximum; any other value
            // passes through unchanged, e.g. 50 stays 50.
            int maxvalue = (radarconfig["ST"] == 99) ? 100 : radarconfig["ST"];

            trackBarST.Value = maxvalue;
            numericUpDownST.Value = maxvalue;
            // Each radio pair is set from one flag and its complement, so exactly one button of
            // the pair ends up checked.
            radioButtonSF.Checked = radarconfig.selectFast;
            radioButtonSS.Checked = !radarconfig.selectFast;

            groupBoxDetDir.Enabled = radarconfig.isDetDirectionSupported;
            radioButtonDirOutgoing.Checked = radarconfig.detDirOutgoing;
            radioButtonDirIncoming.Checked = !radarconfig.detDirOutgoing;

            groupBoxTuningFork.Enabled = radarconfig.isTuningForkModeSupported;
            // When tuning fork mode is unsupported the check box keeps whatever state it had
            // before this call.
            if (radarconfig.isTuningForkModeSupported)
            {
                checkBoxTuningForkEn.Checked = radarconfig.tuningForkModeEn;
            }

            groupBoxOutputPrecision.Enabled = radarconfig.isExtendedUnitsSupported;
            numericUpDownPrecision.Value = radarconfig.numOutputDecimalPts;

            groupBoxOutputRate.Enabled = radarconfig.isFastOutputSupported;
            radioButtonUpdateFast.Checked = radarconfig.updateRateFast;
            radioButtonUpdateNorm.Checked = !radarconfig.updateRateFast;
            labelUpdateRate.Text = radarconfig.updateRatePerSec + "x/sec";

            // TA is loaded only when true average speed is supported; otherwise the box is reset
            // to its own minimum so it holds a legal value.
            if (radarconfig.isTrueAvgSpedModeSupported)
            {
                groupBoxSpeedMode.Enabled = true;
                numericUpDownTA.Value = radarconfig["TA"];
            }
            else
            {
                groupBoxSpeedMode.Enabled = false;
                numericUpDownTA.Value = numericUpDownTA.Minimum;
            }
            radioButtonOpAvg.Checked = radarconfig.trueAvgSpeedEn;
            radioButtonOpSpeed.Checked = !radarconfig.trueAvgSpeedEn;

            // Stats settings are read from the radarInterface field; both calls in this file pass
            // that same object as radarconfig.
            if (radarInterface.isStatsEnabled)
            {
                groupBoxBN.Enabled = numericUpDownBN.Enabled = true; 
                // The maximum is raised to fit the value read, because NumericUpDown.Value rejects
                // values above Maximum; it is never lowered here.
                if (numericUpDownBN.Maximum < radarInterface["BN"])
                    numericUpDownBN.Maximum = radarInterface["BN"];
                numericUpDownBN.Value = radarInterface["BN"];
                checkBoxRainFilter.Enabled = radarconfig.isRainFltSupported;
                checkBoxRainFilter.Checked = radarconfig.rainFilterEn;
                checkBoxEnableHiResStats.Enabled = radarconfig.isHiResStatsSupported;
                checkBoxEnableHiResStats.Checked = radarconfig.hiResStatsEn;
            }
            else
            {
                groupBoxBN.Enabled = numericUpDownBN.Enabled = false;
            }

            // Both lists are cleared before refilling so repeated initialisation does not
            // duplicate entries; the current rate is then selected by value.
            comboBoxPRIBaud.Items.Clear();
            foreach (int baud in radarconfig.supportedBaudRates)
            {
                comboBoxPRIBaud.Items.Add(baud);
            }
            comboBoxPRIBaud.SelectedItem = radarconfig.baudratePRI;

            comboBoxPRIbits.Items.Clear();
            // The same bits/parity strings are reused for the AUX port below.
            string[] stringarr = radarconfig.supportedBitsParity;
            comboBoxPRIbits.Items.AddRange(stringarr);
            comboBoxPRIbits.SelectedItem = radarconfig.bitsParityPRI;

            comboBoxAUXBaud.Enabled = radarconfig.hasAuxRs232;
            // Without an AUX port its lists are not refilled, only disabled, so they keep any
            // items from an earlier fill.
            if (radarconfig.hasAuxRs232)
            {
                comboBoxAUXBaud.Items.Clear();
                foreach (int baud in radarconfig.supportedBaudRates)
                {
                    comboBoxAUXBaud.Items.Add(baud);
                }
                comboBoxAUXBaud.SelectedItem = radarconfig.baudrateAUX;

                comboBoxAUXbits.Items.Clear();
                comboBoxAUXbits.Items.AddRange(stringarr);
                comboBoxAUXbits.SelectedItem = radarconfig.bitsParityAUX;
                comboBoxAUXbits.Enabled = true;
            }
            else
            {
                comboBoxAUXbits.Enabled = false;
            }

            checkBoxEnPRIOut.Enabled = radarconfig.isPRIConsoleUserControlled;
            checkBoxEnPRIOut.Checked = radarconfig.priConsoleEn;
            checkBoxEnAUXOut.Enabled = radarconfig.hasAuxRs232;
            // With no AUX port the output box is forced unchecked, whatever auxConsoleEn holds.
            checkBoxEnAUXOut.Checked = radarconfig.hasAuxRs232 ? radarconfig.auxConsoleEn : false;

            // userchange is false, so this only mirrors the radar's format flags and skips the
            // 7-bit check and its message.
            SetupASCIIOutputSelections(radarconfig, false);

            checkBoxFmtRptZeros.Enabled = radarconfig.isHeartbeatZerosSupported;
            checkBoxFmtRptZeros.Checked = radarconfig.heartbeatZeros;
            checkBoxFmtQmark.Enabled = radarconfig.isHeartbeatLeadingQSupported;
            // The check box shows the inverse of the suppress flag: ticked means the leading
            // question mark is sent.
            checkBoxFmtQmark.Checked = !(radarconfig.heatbeatSuppressLeadingQ);
            // Without heartbeat zeros the question mark option is cleared and disabled, the same
            // rule checkBoxFmtRptZeros_CheckedChanged applies when the user changes it.
            if (!radarconfig.heartbeatZeros) 
            {
                checkBoxFmtQmark.Checked = checkBoxFmtQmark.Enabled = false;
            }

            // When count-up disable is unsupported the box is disabled; its check state is taken
            // from countupDisable on the next line either way.
            if (!radarconfig.isCountUpDisableSupported)
            {
                checkBoxDisableCountup.Checked = checkBoxDisableCountup.Enabled = false;
            }
            checkBoxDisableCountup.Checked = radarconfig.countupDisable;

            // When blink disable is unsupported the box is disabled; its check state is then set
            // from rs232BlinkDisable below in both cases.
            if (!radarconfig.isRS232BlinkDisableSupported)
            {
                checkBoxDisplayRSBlinkEn.Enabled = false;
                checkBoxDisplayRSBlinkEn.Checked = true;
            }
            checkBoxDisplayRSBlinkEn.Checked = !radarconfig.rs232BlinkDisable;


            groupBoxTriggerOpConfig.Enabled = radarconfig.isTriggerOutputsConfigurable;

            checkBoxSplitTrig.Enabled = radarconfig.isSplitTrigSupported;
            checkBoxSplitTrig.Checked = radarconfig.isSplitTrigEn;

            // The PNL10 option and LED test groups are shown only when a PNL10 is enabled, and
            // hidden as well as disabled otherwise.
            if(radarconfig.isPNL10Enabled)
            {
                groupBoxPNL10ExpConOption.Enabled = radarconfig.isPNL10SplitStrbSupported;
                groupBoxPNL10ExpConOption.Visible = true;
                radioButtonPNL10ExpThankYou.Checked = radarconfig.isPNL10SplitStrbEn;
                radioButtonPNL10Exp3digit.Checked = !radarconfig.isPNL10SplitStrbEn;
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

            // Trigger 1 polarity is always loaded; the remaining trigger fields are loaded only
            // when the trigger outputs are configurable, and otherwise keep their previous values.
            checkBoxTrig1Low.Checked = radarconfig.trigOp1ActiveLow;

            if (radarconfig.isTriggerOutputsConfigurable)
            {
                numericUpDownHT.Value = radarconfig["HT"];
                checkBoxTrig2Low.Checked = radarconfig.trigOp2ActiveLow;
                checkBoxTrig1EnPWM.Checked = radarconfig.trigOp1EnPWM;
                checkBoxTrig2EnPWM.Checked = radarconfig.trigOp2EnPWM;
                checkBoxTrig1Blink.Checked = radarconfig.trigOp1BlinkEn;
                checkBoxTrig2Blink.Checked = radarconfig.trigOp2BlinkEn;

            }

            checkBoxPwrDnEn.Enabled = radarconfig.islowVPwrDnSupported;
            checkBoxPwrDnEn.Checked = radarconfig.lowVPwrDnEn;

            checkBoxDisableMWTX.Enabled = radarconfig.isDisableMicrowaveSupported;
            checkBoxDisableMWTX.Checked = radarconfig.disableMicrowaveTx;

            // The sensor type buttons are set only when a light sensor is supported; the IC choice
            // is further limited by isLightSensorTypeSupported.
            if (radarconfig.isLightSensorSupported)
            {
                groupBoxLightSensor.Enabled = true;
                radioButtonIC.Enabled = radarconfig.isLightSensorTypeSupported;
                radioButtonLDR.Checked = radarconfig.lightSensorIsLDR;
                radioButtonIC.Checked = !radarconfig.lightSensorIsLDR;
            }
            else
            {
                groupBoxLightSensor.Enabled = false;
            }

            groupBoxRS232PwrConfig.Enabled = radarconfig.isRS232PwrConfigurable;
            radioButtonRS232On.Checked = radarconfig.rs232AlwaysOn;
            radioButtonRS232CableDet.Checked = radarconfig.rs232CableDet;

            // Only the SS300 and SS300U types get the rotary/PNL10 handling; the object is cast
            // with as, so it must really be a radar_ss300 for those types.
            if (radarconfig.radarType == radarTypeEnum.SS300 || radarconfig.radarType == radarTypeEnum.SS300U)
            {
                radar_ss300 radarss300 = radarconfig as radar_ss300;
                // checkBoxShowRotaryIF is read before it is set, so once ticked it keeps the
                // slider group hidden on later refills even without PNL10 or rotary.
                if (radarss300.isPNL10Enabled || radarss300.isRotaryEnabled || checkBoxShowRotaryIF.Checked)
                {
                    HideDetectionSliderGroupBox(radarconfig, radarss300.isRotaryEnabled);
                    checkBoxShowRotaryIF.Checked = true;
                    if (radarss300.isPNL10Enabled) groupBoxRotarySW.Enabled = false;
                    else groupBoxRotarySW.Enabled = true;
                }
                else
                {
                    // The threshold knob is then shown according to the radar's blink and
                    // split-trigger flags.
                    RestoreDetectionSliderGroupBox(radarconfig, radarconfig.trigOp1BlinkEn,
                        radarconfig.trigOp2BlinkEn, radarconfig.isSplitTrigEn);
                    checkBoxShowRotaryIF.Checked = false;
                    groupBoxRotarySW.Enabled = true;
                }
            }
            else
            {
                // Other radar types pass false for all trigger flags, so the knob appears only
                // when ShowSPonSetup is set.
                RestoreDetectionSliderGroupBox(radarconfig, false, false, false);
                groupBoxRotarySW.Enabled = false;
            }
        }

        /// <summary>
        /// Hides every child of the speed-limits group while keeping the group itself, adds a
        /// centered message label named overridemessage, and makes sure the PNL10 tab is present.
        /// RestoreDetectionSliderGroupBox finds that label by name and removes it.
        /// </summary>
        private void HideDetectionSliderGroupBox(radar_interface radarconfig, bool isRoarySwEnabled)
        {
            foreach (Control c in groupBoxRadarConfigSpeedLimits.Controls)
            {
                c.Visible = false;
            }

            /*below simulates making the group box invisible while keeping the boundary
             * which is required so others can be serialized
             */
            Label l1 = new Label();
            // The text is measured in Arial 10 while the label is drawn with the form's Font; the
            // measured size is what drives the centering.
            Font f = new System.Drawing.Font("Arial", 10);
            System.Drawing.Graphics g = this.CreateGraphics();
            // If neither PNL10 nor the rotary switch is enabled the message stays empty, so an
            // empty label is added.
            string strn = String.Empty;
            radar_ss300 ss300objh = (radarconfig as radar_ss300);
            if (ss300objh != null && ss300objh.isPNL10Enabled)
            {
                strn = "Please set the speed limits\nin the 'PNL10 Display Setup' tab";
                // With a PNL10 enabled the light sensor group is also disabled.
                groupBoxLightSensor.Enabled = false;
            }
            else if(isRoarySwEnabled)
            {
                strn = "Please set the speed limits\nin the 'Detection Limits Setup' tab";
                // In rotary mode the PNL10 tab is retitled to match the message text.
                tabPagePNL10DispSetup.Text = "Detection Limits Setup";
            }
            System.Drawing.SizeF s = g.MeasureString(strn, f);
            l1.Text = strn;
            l1.AutoSize = true;
            l1.Font = this.Font;
            l1.Name = "overridemessage";
            //need to center
            l1.Location = new System.Drawing.Point(30, 40);
            // This replaces the fixed location above with a centered one. Example: a
            // 300-pixel-wide group and 200-pixel-wide text give x = (300 - 200) / 2 = 50.
            l1.Location = new System.Drawing.Point((groupBoxRadarConfigSpeedLimits.Width - (int)s.Width) / 2, (groupBoxRadarConfigSpeedLimits.Height - ((int)s.Height)) / 2);
            groupBoxRadarConfigSpeedLimits.Controls.Add(l1);

            // The tab is inserted at the front only if absent, then its setup routine is called
            // directly to fill it.
            if (tabControlRadarSetup.TabPages.Contains(tabPagePNL10DispSetup) == false)
            {
                tabControlRadarSetup.TabPages.Insert(0, tabPagePNL10DispSetup);
                tabPNL10Config_Enter();
            }
        }

        /// <summary>
        /// Undoes HideDetectionSliderGroupBox: makes all children of the speed-limits group
        /// visible, removes the override label, decides whether the SP threshold knob is shown, and
        /// removes the PNL10 tab.
        /// </summary>
        private void RestoreDetectionSliderGroupBox(radar_interface radarconfig, bool trigop1en, bool trigop2en, bool isSplitTrig)
        {
            Label l1 = null;
            foreach (Control c in groupBoxRadarConfigSpeedLimits.Controls)
            {
                c.Visible = true;
                // The label is only remembered inside the loop and removed afterwards, so the
                // control collection is not changed while it is being enumerated.
                if(c.Name.CompareTo("overridemessage")==0)                    
                {
                    l1 = (Label)c;
                }
            }
            //the message is kept around and must be removed for a new 'reinit'
            if(l1 != null)
                groupBoxRadarConfigSpeedLimits.Controls.Remove(l1);

            // The knob is always shown when ShowSPonSetup is set; otherwise only when trigger
            // outputs are configurable and at least one of the blink or split-trigger flags is on.
            if(StatsAnalyzerConfig.ShowSPonSetup)
            {
                rangeBarRadarLimits.ShowThresholdKnob = true;
            }
            else if (radarconfig.isTriggerOutputsConfigurable)
            {
                if ((trigop1en) | (trigop2en) | (isSplitTrig))
                {
                    rangeBarRadarLimits.ShowThresholdKnob = true;
                }
                else
                {
                    rangeBarRadarLimits.ShowThresholdKnob = false;
                }
            }
            else
            {
                rangeBarRadarLimits.ShowThresholdKnob = false;
            }

            if(tabControlRadarSetup.TabPages.Contains(tabPagePNL10DispSetup))
            {
                tabControlRadarSetup.TabPages.Remove(tabPagePNL10DispSetup);
            }
        }

        /// <summary>
        /// Mirrors the radar's output format flags into the format radio buttons. With userchange
        /// true it also checks the PRI bits/parity selection: in 7-bit mode only ASCII with CRLF is
        /// allowed, so the other formats are disabled and CRLF is selected.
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
                // The combo's SelectedIndex is cast to consoleFmtBitsPartiyEnum, so the order of
                // supportedBitsParity must match that enum's order.
                if (radarconfig.isUART7Bits((consoleFmtBitsPartiyEnum)comboBoxPRIbits.SelectedIndex))
                {
                    System.Windows.Forms.MessageBox.Show("The radar only supports ASCII output with CRLF line ending when serial port is set to 7 data bits format.\nPlease select the format with 8 bits if you wish to change the speed output format type"
                        , "7 Data Bits Limited Support"
                        , MessageBoxButtons.OK, MessageBoxIcon.Information);

                    radioButtonFmtBinary.Enabled = false;
                    radioButtonFmtCR.Enabled = false;
                    radioButtonFmtLeadingPlusCR.Enabled = false;
                    radioButtonFmtLeadingPlusCRLF.Enabled = false;
                    radioButtonFmtLeadingS_CRLF.Enabled = false;
                    // CRLF is forced on; its button is left enabled, so it stays the one choosable
                    // format.
                    radioButtonFmtCRLF.Checked = true;
                }
                else
                {
                    // Leaving 7-bit mode re-enables each format according to its support flag;
                    // plain CR is always re-enabled.
                    radioButtonFmtBinary.Enabled = radarconfig.consoleModeBinarySupported;
                    radioButtonFmtCR.Enabled = true;
                    radioButtonFmtLeadingPlusCR.Enabled = radarconfig.consoleModeLeadingPlusWithCRSupported;
                    radioButtonFmtLeadingPlusCRLF.Enabled = radarconfig.consoleModeLeadingPlusWithCRLFSupported;
                    radioButtonFmtLeadingS_CRLF.Enabled = radarconfig.consoleModeLeading_S_WithCRLFSupported;
                }
            }
        }

        private void HandlePRIDataParityStopChange()
        {
            // Runs the 7-bit check against the live radarInterface whenever the PRI bits/parity
            // selection changes after initialisation.
            SetupASCIIOutputSelections(radarInterface, true);
        }

        /// <summary>
        /// The threshold knob (SP) is shown while a trigger blinks or split trigger is on, by the
        /// same rule as RestoreDetectionSliderGroupBox.
        /// </summary>
        private void UpdateSPTextboxVisibility()
        {
            // Reads the check boxes rather than radarInterface, so the knob follows edits that
            // have not been applied yet.
            rangeBarRadarLimits.ShowThresholdKnob = StatsAnalyzerConfig.ShowSPonSetup || checkBoxTrig1Blink.Checked || checkBoxTrig2Blink.Checked || checkBoxSplitTrig.Checked;
        }

        private void tabGeneralRadarConfig_Enter(object sender, EventArgs e)
        {
            // Returns at once if the tab was already filled or a fill is in progress, so
            // re-entering the tab does not reread the radar.
            InitGeneralRadarconfigTab();
        }

        private void buttonCfgSave_Click(object sender, EventArgs e)
        {
            SaveGUIConfigToRadar();
        }

        // LO, HI and SP are taken from the bar when the configuration is applied.
        private void rangeBarRadarLimits_RangeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The settings are applied to radarInterface in the old units and the tab is filled again,
        /// so the limits show converted to the new units.
        /// </summary>
        private void comboBoxUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores the index change made while the tab is being filled.
            if (!generalRadarGUIInitDone) return;
            // Current GUI values are applied to radarInterface in the old units first, so edits on
            // the page are kept when it is refilled.
            ApplyGUIChangesToRadarObject();
            if (tabControlRadarSetup.Contains(tabPagePNL10DispSetup)) buttonSaveSS300Changes();
            // The flag is cleared during the refill so the handlers fired by the new control
            // values skip their prompts.
            generalRadarGUIInitDone = false;
            initGenericRadarToolForm(radarInterface);
            generalRadarGUIInitDone = true;
        }

        private void numericUpDownST_ValueChanged(object sender, EventArgs e)
        {
            // Mirrors the box into the slider only after initialisation; the slider accepts 10 to
            // 100.
            if (generalRadarGUIInitDone) trackBarST.Value = (int)numericUpDownST.Value;
        }

        private void trackBarST_Scroll(object sender, EventArgs e)
        {
            // Setting the box raises its ValueChanged, which writes the same value back to the
            // slider; as the value is unchanged the exchange stops there.
            numericUpDownST.Value = trackBarST.Value;
        }

        // Choosing outgoing while stats are on asks first; No goes back to incoming.
        private void radioButtonDirIncoming_CheckedChanged(object sender, EventArgs e)
        {
            // Conditions are evaluated left to right, so the question is asked only after
            // initialisation, with outgoing enabled and selected and stats on. Answering No checks
            // incoming, which re-fires this handler with outgoing now unchecked, so it does not
            // ask again.
            if (generalRadarGUIInitDone && radioButtonDirOutgoing.Enabled && radioButtonDirOutgoing.Checked && radarInterface.isStatsEnabled
                && MessageBox.Show(Internationalization.StringResources.changeDetDirWithStats, "Stats is Enabled", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                radioButtonDirIncoming.Checked = true;
        }

        // The fast rate while stats are on asks first; No goes back to the normal rate.
        private void radioButtonUpdateNorm_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike most handlers here, this one writes the choice straight into radarInterface
            // and refreshes the rate label from it.
            if (!generalRadarGUIInitDone) return;
            if (radioButtonUpdateFast.Checked && radarInterface.isStatsEnabled
                && MessageBox.Show(Internationalization.StringResources.changeDetDirWithFastUpdate, "Stats is Enabled", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                // Checking the normal rate re-fires this handler, which then stores the normal
                // rate and updates the label before this call returns.
                radioButtonUpdateNorm.Checked = true;
                return;
            }
            radarInterface.updateRateFast = radioButtonUpdateFast.Checked;
            labelUpdateRate.Text = radarInterface.updateRatePerSec + "x/sec";
        }

        private void comboBoxPRIbits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (generalRadarGUIInitDone) HandlePRIDataParityStopChange();
        }

        // The leading question mark only goes with repeated zeros.
        private void checkBoxFmtRptZeros_CheckedChanged(object sender, EventArgs e)
        {
            // Runs during initialisation too, so the question mark box always follows the
            // repeated-zeros box.
            checkBoxFmtQmark.Enabled = checkBoxFmtRptZeros.Checked;
            if (!checkBoxFmtRptZeros.Checked) checkBoxFmtQmark.Checked = false;
        }

        private void checkBoxTrig1Blink_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSPTextboxVisibility();
        }

        private void checkBoxTrig2Blink_CheckedChanged(object sender, EventArgs e)
        {
            UpdateSPTextboxVisibility();
        }

        public event PhotoCapturedHandler photoCapturedEvent;     // declare event to notify forms and call on capture of photo
       



        /// <summary>
        /// Entry point for the setup tab. It prevents overlapping runs with
        /// generalRadarGUIInitStarted, disables the tab, requires a connection, adds the debug menu
        /// once, creates the interface objects, and starts a worker thread that reads and checks
        /// the variables before the form is filled on the UI thread. The method returns while the
        /// read is still running.
        /// </summary>
        private void InitGeneralRadarconfigTab()
        {
            string[] varsread;
            short[] valsread;

            // Probably already called, and you are calling again.
            // Return immediately
            if (tabControl.Controls["tabGeneralRadarConfig"].Visible)
            {
                // We are already showing this tab, why are we being called?
                return;
            }
            // Once a fill has finished or begun, later Enter events return here.
            if (generalRadarGUIInitDone || generalRadarGUIInitStarted)
            {
                return;
            }

            generalRadarGUIInitStarted = true;
            if (tabControlRadarSetup.TabPages.Contains(tabPagePNL10DispSetup))
            {
                tabControlRadarSetup.TabPages.Remove(tabPagePNL10DispSetup);
            }
            // Mono leaves hidden the page that takes the place of a removed selected page.
            tabControlRadarSetup.SelectedTab.Show();
            // The tab stays disabled until the worker's UI callback enables it after a successful
            // read.
            tabControl.Controls["tabGeneralRadarConfig"].Enabled = false;
            if (connecteradar[(int)selectedRadarNum] == null)
            {
                MessageBox.Show("You need to be connected to the radar before you can use this tool.");
                return;
            }

            // Setup the meu for debug info
            if (generalSetupMoreCM.MenuItems.Count <= 0)
            {
                MenuItem viewrawcfg = new MenuItem("View Raw GUI config");
                viewrawcfg.Click += viewcfg_Click;
                MenuItem savecfg = new MenuItem("Save GUI Config to File");
                savecfg.Click += savecfg_Click;
                MenuItem loadcfg = new MenuItem("Load Config From File into GUI");
                loadcfg.Click += loadcfg_Click;

                generalSetupMoreCM.MenuItems.AddRange(new MenuItem[] { viewrawcfg, savecfg, loadcfg});
            }

            // The user is connected, so we can ask the radar connection
            // if it needs to be opened as a special type.
            // We'll have the interface do that for us
            this.Cursor = Cursors.WaitCursor;
            // The factory returns the interface object matching the connected radar; null stops
            // the setup.
            radarInterface = init_radar_generic.GetNewRadarInterfaceObject(connecteradar[(int)selectedRadarNum]);

            if (radarInterface == null)
            {
                this.Cursor = Cursors.Default;
                return;
            }
            // PD300, PD310, PD420 and SPEEDLANE radars are turned away from this page.
            if(radarInterface.radarType == radarTypeEnum.PD300 || radarInterface.radarType == radarTypeEnum.PD310 ||
                radarInterface.radarType == radarTypeEnum.PD420 || radarInterface.radarType == radarTypeEnum.SPEEDLANE)
            {
                MessageBox.Show("Please use the PD300 Setup tab page to setup the PD300. This page is for Doppler Radars only.");
                this.Cursor = Cursors.Default;
                return;
            }
            /*Read in the initial radar config variables all at once to save roundtrip time.
             */
            radarInterfaceAtinit = init_radar_generic.GetNewRadarInterfaceObject(connecteradar[(int)selectedRadarNum]);
            if (radarInterface == null) return;
            // These are the variable names this radar type expects; each must appear among the
            // names read back.
            string[] radarvarlist = radarInterface.getConfigVarNames();

            this.Cursor = Cursors.AppStarting;
            Thread jobThread = new Thread(delegate()
            {
                // The read runs off the UI thread. Invoke blocks the worker until the message is
                // dismissed, and the return inside the delegate only leaves that delegate, so the
                // outer return is what ends the thread.
                if (!ReadVarsByIndexWithProgress(out varsread, out valsread, connecteradar[(int)selectedRadarNum]))
                {
                    this.Invoke(new MethodInvoker(delegate
                    {
                        MessageBox.Show("Error in reading configuration variables from radar! Please contact Fenbedex Radar at support@sample-devices.example with a screen shot of this error."
                            , "Error"
                            , MessageBoxButtons.OK, MessageBoxIcon.Error);

                        this.tabControl.Controls["tabGeneralRadarConfig"].Enabled = false;
                        this.Cursor = Cursors.Default;
                        return;
                    }));
                    return;
                }

                /* Check if we got all the varibles from the list
                 */
                foreach (string radarvar in radarvarlist)
                {
                    // Array.Find yields null when no read name matches. The first missing variable
                    // aborts the whole fill, and the message names only that one.
                    if (Array.Find(varsread, s => s.Equals(radarvar)) == null)
                    {
                        this.Invoke(new MethodInvoker(delegate
                        {
                            MessageBox.Show("Varible not found in radar. Cannot completely initialize the GUI! (please email support@sample-devices.example with a screen shot):variable missing=" + radarvar
                                , "Error"
                                , MessageBoxButtons.OK, MessageBoxIcon.Error);

                            this.tabControl.Controls["tabGeneralRadarConfig"].Enabled = false;
                            this.Cursor = Cursors.Default;
                            return;
                        }));
                        return;
                    }
                }


                // Every value read, including names outside the expected list, is stored by name
                // into both objects through the chained assignment.
                for (int i = 0; i < varsread.Length; i++)
                {
                    radarInterfaceAtinit[varsread[i]] = radarInterface[varsread[i]] = valsread[i];
                }

                // On this worker thread InvokeRequired is true once the form's handle exists, so
                // the fill runs on the UI thread as the controls require.
                if (this.InvokeRequired)
                {
                    /*Now call the generic init for all radars after controls are created. */
                    this.Invoke(new MethodInvoker(delegate
                    {
                        this.Cursor = Cursors.WaitCursor;
                        tabControl.Controls["tabGeneralRadarConfig"].Enabled = true;
                        try
                        {
                            // generalRadarGUIInitDone is set only when the fill finishes without
                            // an exception; on failure the tab is disabled again.
                            initGenericRadarToolForm(radarInterface);
                            generalRadarGUIInitDone = true;
                        }
                        catch (Exception_Radar_Setup e)
                        {
                            MessageBox.Show("Problem initializing the setup GUI. Please contact support@sample-devices.example with this message:\n" + e.Message
                                            , "Error in GUI Init"
                                            , MessageBoxButtons.OK, MessageBoxIcon.Error);

                            this.tabControl.Controls["tabGeneralRadarConfig"].Enabled = false;
                        }
                        catch (Exception e)
                        {
                            MessageBox.Show("Exception caught. Message:" + e.Message
                                            , "Error in GUI Init"
                                            , MessageBoxButtons.OK, MessageBoxIcon.Error);

                            this.tabControl.Controls["tabGeneralRadarConfig"].Enabled = false;
                        }
                        this.Cursor = Cursors.Default;
                        return;
                    }));
                }
                return;
            });
            // The UI thread pauses 100 ms after starting the worker and then returns while the
            // read continues in the background.
            jobThread.Start();
            Thread.Sleep(100);
            return;
        }

        private void loadcfg_Click(object sender, EventArgs e)
        {
            LoadCfgGUIFromFile();
        }

        private void savecfg_Click(object sender, EventArgs e)
        {
            SaveGUIConfigToFile(true);
        }

        private void viewcfg_Click(object sender, EventArgs e)
        {
            try
            {
                // Save to file
                string savecfgfile = SaveGUIConfigToFile(false);
                if (string.IsNullOrEmpty(savecfgfile))
                {
                    MessageBox.Show("Unable to save config to tmp file."
                                    , "error saving tmp file"
                                    , MessageBoxButtons.OK, MessageBoxIcon.Error);

                    return;
                }
                // Launch process to view config
                System.Diagnostics.Process.Start(savecfgfile);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to save config to tmp file to display it. Exception=" + ex.Message
                                , "Exception in saving tmp file"
                                , MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        #region dynamic histogram
        /// <summary>
        /// Reacts only to ClockHistoUpd. The timer is stopped while charts update so a slow update
        /// cannot overlap the next tick, and ticks alternate between charts: with the 3000 ms
        /// interval each chart redraws every 6 seconds.
        /// </summary>
        public void Timer_tick(Object sender, EventArgs eArgs)
        {
            if (sender == ClockHistoUpd)
            {
                // A failed earlier reinitialisation is retried on each tick until it succeeds.
                if (reinitrequired)
                {
                    if (HistogramReinitDisp()) reinitrequired = false;
                }
                ClockHistoUpd.Stop();
                if (serialRTHistogramIn.Visible && updateIncomingHisto)
                {
                    serialRTHistogramIn.updateHistogramChart(speedBinWidths);
                }

                // The outgoing chart redraws only on the ticks where the incoming one does not; if
                // it is hidden those ticks draw nothing.
                if (serialRTHistogramOut.Visible && !updateIncomingHisto)
                {
                    serialRTHistogramOut.updateHistogramChart(speedBinWidths);
                }
                updateIncomingHisto = !updateIncomingHisto;
                ClockHistoUpd.Start();
            }
        }

        /// <summary>
        /// Reads the bin width from the list, initialises each active chart, draws both once, and
        /// creates the update timer on the first success. Returns false and sets reinitrequired if
        /// a chart fails, with the status label showing whether the cause was a communication
        /// error.
        /// </summary>
        public bool HistogramReinitDisp()
        {
            //check if we have the width speed from the list box
            if (listBoxHistoSpdBin.SelectedItem == null)
            {
                // With nothing selected the fifth item is chosen, so the list needs at least five
                // entries.
                listBoxHistoSpdBin.SelectedIndex = 4;
            }
            // The item text is parsed as a byte, e.g. "5" gives a width of 5; text that is not an
            // integer from 0 to 255 makes Convert.ToByte throw.
            speedBinWidths = Convert.ToByte(listBoxHistoSpdBin.SelectedItem.ToString());
            int newspeedbinwidth = 0;
            Boolean iscommerr;
            if (serialRTHistogramIn.Active)
            {
                if (!serialRTHistogramIn.initHistogramChart(out iscommerr, speedBinWidths, out newspeedbinwidth))
                {
                    reinitrequired = true;
                    if (iscommerr)
                        labelCommStatus.Text = "Comm err to radar";
                    else
                        labelCommStatus.Text = string.Empty;

                    return false;
                }
            }
            //updates the list box with the new index that will display
            listBoxHistoSpdBin.SelectedItem = newspeedbinwidth;

            // If the outgoing chart fails, the already initialised incoming chart is left as it is
            // and the whole reinit is retried later.
            if (serialRTHistogramOut.Active)
            {
                if (!serialRTHistogramOut.initHistogramChart(out iscommerr, speedBinWidths, out newspeedbinwidth))
                {
                    if (iscommerr)
                        labelCommStatus.Text = "Comm err to radar";
                    else
                        labelCommStatus.Text = string.Empty;

                    reinitrequired = true;
                    return false;
                }
            }
            // Both charts are drawn once now instead of waiting for the first timer tick.
            if (serialRTHistogramIn.Active)
                serialRTHistogramIn.updateHistogramChart(speedBinWidths);
            if (serialRTHistogramOut.Active)
                serialRTHistogramOut.updateHistogramChart(speedBinWidths);

            // The timer is created only once per visit to the tab; tabHistogram_Leave disposes it
            // and clears the field so the next visit creates a new one.
            if (ClockHistoUpd == null)
            {
                ClockHistoUpd = new System.Windows.Forms.Timer();
                ClockHistoUpd.Interval = 3000;
                ClockHistoUpd.Tick += new EventHandler(Timer_tick);
                ClockHistoUpd.Start();
            }

            return true;
        }

        /// <summary>
        /// Detaches the form's comm-error handler while the histograms use the connection, and
        /// tabHistogram_Leave reattaches it. The outgoing chart is used only for bidirectional
        /// radars; otherwise its panel is collapsed and the chart marked inactive.
        /// </summary>
        private void tabHistogram_Enter(object sender, EventArgs e)
        {
            if (connecteradar[(int)selectedRadarNum] == null)
            {
                return;
            }
            connecteradar[(int)selectedRadarNum].RadarEventCommErr -= new RadarEventCommErrHandler(radarthd_RadarEventCommErr);
            if (!connecteradar[(int)selectedRadarNum].isBiDirSpeed)
            {
                splitContainerHisto.Panel2.Enabled = false;
                splitContainerHisto.Panel2Collapsed = true;
                serialRTHistogramOut.Active = false;
            }
            else
            {
                serialRTHistogramOut.IsIncomingDir = false;
                serialRTHistogramOut.setRadarConnection = connecteradar[(int)selectedRadarNum];
                serialRTHistogramOut.Active = true;
            }

            serialRTHistogramIn.IsIncomingDir = true;
            serialRTHistogramIn.Active = true;
            serialRTHistogramIn.setRadarConnection = connecteradar[(int)selectedRadarNum];

            labelCommStatus.Text = string.Empty;
            HistogramReinitDisp();
        }

        /// <summary>
        /// While the incoming chart is still visible nothing changes. Otherwise the timer is
        /// stopped, unhooked and disposed, and the comm-error handler is reattached to the
        /// connection.
        /// </summary>
        private void tabHistogram_Leave(object sender, EventArgs e)
        {
            if (serialRTHistogramIn.Visible)
            {
                //leave the histogram alone
            }
            else
            {
                if (ClockHistoUpd != null)
                {
                    ClockHistoUpd.Stop();
                    ClockHistoUpd.Tick -= Timer_tick;
                    ClockHistoUpd.Dispose();
                    ClockHistoUpd = null;
                }
                if (connecteradar[(int)selectedRadarNum] != null)
                    connecteradar[(int)selectedRadarNum].RadarEventCommErr += new RadarEventCommErrHandler(radarthd_RadarEventCommErr);
            }
        }

        /// <summary>
        /// Zeros only the local counts of each active chart, stopping at the first failure, so a
        /// failed incoming reset leaves the outgoing counts untouched.
        /// </summary>
        private void buttonResetHisto_Click(object sender, EventArgs e)
        {
            speedBinWidths = Convert.ToByte(listBoxHistoSpdBin.SelectedItem.ToString());
            if (serialRTHistogramIn.Active)
                if (!serialRTHistogramIn.ZeroCounts(speedBinWidths))
                {
                    labelCommStatus.Text = "Comm err to radar!";
                    return;
                }
            if (serialRTHistogramOut.Active)
                if (!serialRTHistogramOut.ZeroCounts(speedBinWidths))
                {
                    labelCommStatus.Text = "Comm err to radar!";
                    return;
                }

            MessageBox.Show("LOCALLY zero'd out all counts so you may get a relative count from this point. This does NOT affect the radar counts. If you reconnect to the radar, you will see original radar counts again.", "Zero Counts", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        /// <summary>
        /// A new bin width is applied only once the histograms are running, which is when the timer
        /// exists. The timer is stopped during reinitialisation so no tick runs halfway through,
        /// and restarting it begins a fresh 3-second interval.
        /// </summary>
        private void listBoxHistoSpdBin_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ClockHistoUpd != null)
            {
                ClockHistoUpd.Stop();
                HistogramReinitDisp();
                ClockHistoUpd.Start();
            }
        }
        #endregion
    }
}
