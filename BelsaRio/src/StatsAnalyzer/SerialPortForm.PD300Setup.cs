/*
 * Loads the radar's settings into the setup tab of SerialPortForm, saves them back, and drives the
 * speed range bar used for the P10 options. InitPD300ConfigTab checks the connection, radar type
 * and firmware, then initPD300 builds the matching radar object, stores it in radarpd300, theRadar
 * and Istatsbox, and starts filldata on a worker thread. When that object raises configread with
 * success, pd300_configread switches to the UI thread, enables the tab and calls
 * initPD300SetupPage to copy the radar values into the controls. SavePD300ConfigToRadar does the
 * reverse: it copies control values onto radarpd300, then passes every config variable to
 * SmartWriteRadarVars, asking about a reset when the mode changed or a restart is required.
 * InitDisplayLimitsSlider and updateEffectiveSpeeds keep zzzzRangeBarP10 in step with the LO, SP
 * and SI values and the upper cutoff on p10ss300, storing SP and the upper cutoff relative to LO
 * when speeds are ganged.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Diagnostics;
using System.Drawing;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;

using BelsaRio.Core;
using BelsaRio.Models.Comm;
using DevExpress.XtraEditors;
using BelsaRio.GUICore;
using dotnetCHARTING;
using TracerX;

using zlib;
using Zzzz;



namespace BelsaRio.StatsAnalyzer  {
    public partial class SerialPortForm : Form {
        #region UI Init and Save Config
        /// <summary>
        /// Copies the state of pd300 into the setup tab controls, and is called on the UI thread
        /// after filldata has read the config. Controls for features the radar lacks are disabled
        /// or hidden. SavePD300ConfigToRadar checks the Enabled state of these controls to decide
        /// which values to write back, so this method controls what a later save can change.
        /// </summary>
        private void initPD300SetupPage(radar_pd300 pd300) {
            if (pd300.IsZeroSetbackModeAvail) {
                radioButtonPD300ModeZeroSetback.Enabled = true;
            }
            else {
                radioButtonPD300ModeZeroSetback.Enabled = false;
            }
            if (pd300.hasFuelGauge) {
                groupBox_pd300TrigMap.Visible = false;
                groupBox_pd300trigHold.Visible = false;
            }
            else {
                groupBox_pd300TrigMap.Visible = true;
                groupBox_pd300trigHold.Visible = true;
            }

            // A radar_pd400 shows the DM control and hides intersection mode. Every other type
            // shows intersection mode and loads its checked state.
            if (pd300 is radar_pd400) {
                groupBox_PD400_Decimation.Visible = groupBox_PD400_Decimation.Enabled = true;
                labelIntersectionModeDesc.Visible = false;
                radioButtonPD300ModeIntersection.Visible = false;
                // DM is read here only for radar_pd400, and SavePD300ConfigToRadar writes it back
                // only for that type.
                numUpDnDecimation_PD400.Value = pd300["DM"];
            }
            else {
                groupBox_PD400_Decimation.Visible = groupBox_PD400_Decimation.Enabled = false;
                radioButtonPD300ModeIntersection.Visible = true;
                labelIntersectionModeDesc.Visible = true;
                radioButtonPD300ModeIntersection.Checked = pd300.opModeIntersection;
            }
            radioButtonPD300ModeHighway.Checked = pd300.opModeHighway;
            radioButtonPD300ModeZeroSetback.Checked = pd300.opModeZeroSetback;
            // This runs after the PD400 branch, so for SPEEDLANE the intersection controls end up
            // hidden whatever that branch set.
            if (pd300.radarType == radarTypeEnum.SPEEDLANE) {
                radioButtonPD300ModeIntersection.Visible = false;
                labelIntersectionModeDesc.Visible = false;
                groupBoxASCIILaneEvent.Visible = false;
                groupBoxASCIIPeriodicOut.Visible = false;
            }


            if (pd300.isCameraSnapSupported) {
                buttonPhoto.Visible = true;
            }
            else {
                buttonPhoto.Visible = false;
            }
            if (pd300.isVideoStreamSupported) {
                liveVideoButton.Visible = true;
            }
            else {
                liveVideoButton.Visible = false;
            }

            if (pd300.isSymmetricBGCSupported) {
                radioBGCsymm.Enabled = true;
                radioBGCassym.Enabled = true;
                radioBGCsymm.Checked = pd300.BGCSymmetricEn;
                radioBGCassym.Checked = !pd300.BGCSymmetricEn;
            }
            else {
                // Without symmetric support the asymmetric option is forced on.
                // SavePD300ConfigToRadar then leaves BGCSymmetricEn untouched because it checks
                // isSymmetricBGCSupported, not these buttons.
                radioBGCsymm.Enabled = false;
                radioBGCassym.Enabled = false;
                radioBGCassym.Checked = true;
                radioBGCsymm.Checked = false;
            }

            short st = pd300["ST"];//get sensitivity
            // The ranges of both controls are widened to include the radar value before it is
            // assigned. TrackBar and NumericUpDown throw ArgumentOutOfRangeException when Value is
            // set outside Minimum..Maximum.
            if (st > trackBarPD300ST.Maximum) {
                trackBarPD300ST.Maximum = st;
            }
            if (st < trackBarPD300ST.Minimum) {
                trackBarPD300ST.Minimum = st;
            }
            trackBarPD300ST.Value = st;
            if (st > numericUpDownPD300ST.Maximum) {
                numericUpDownPD300ST.Maximum = st;
            }
            if (st < numericUpDownPD300ST.Minimum) {
                numericUpDownPD300ST.Minimum = st;
            }
            numericUpDownPD300ST.Value = st;

            short tc = pd300["TC"];//get time constant
            // TC is held as whole seconds and shown as minutes plus seconds. For example, 125
            // gives 2 min and 5 s, and SavePD300ConfigToRadar recombines them.
            numericUpDownPD300TCmin.Value = tc / 60;
            numericUpDownPD300TCsec.Value = tc % 60;


            //OP Map setup
            CheckBox[] op1Cbs = { checkBoxL1ToOP1, checkBoxL2ToOP1, checkBoxL3ToOP1, checkBoxL4ToOP1, checkBoxL5ToOP1, checkBoxL6ToOP1 };
            // Each array holds the checkboxes for lanes 1 to 6 of one output, so index lane - 1
            // maps the 1-based lane number that the radar methods take.
            CheckBox[] op2Cbs = { checkBoxL1ToOP2, checkBoxL2ToOP2, checkBoxL3ToOP2, checkBoxL4ToOP2, checkBoxL5ToOP2, checkBoxL6ToOP2 };
            CheckBox[] op3Cbs = { checkBoxL1ToOP3, checkBoxL2ToOP3, checkBoxL3ToOP3, checkBoxL4ToOP3, checkBoxL5ToOP3, checkBoxL6ToOP3 };
            CheckBox[] op4Cbs = { checkBoxL1ToOP4, checkBoxL2ToOP4, checkBoxL3ToOP4, checkBoxL4ToOP4, checkBoxL5ToOP4, checkBoxL6ToOP4 };
            CheckBox[] op5Cbs = { checkBoxL1ToOP5, checkBoxL2ToOP5, checkBoxL3ToOP5, checkBoxL4ToOP5, checkBoxL5ToOP5, checkBoxL6ToOP5 };
            CheckBox[] op6Cbs = { checkBoxL1ToOP6, checkBoxL2ToOP6, checkBoxL3ToOP6, checkBoxL4ToOP6, checkBoxL5ToOP6, checkBoxL6ToOP6 };
            // A disabled checkbox keeps whatever it showed before. The save loops skip disabled
            // boxes, so mappings for an unavailable output are never written.
            for (int lane = 1; lane <= op1Cbs.Length; lane++)//fill trigger map
            {
                if (pd300.IsAvailOp1) {
                    op1Cbs[lane - 1].Enabled = true;
                    op1Cbs[lane - 1].Checked = pd300.GetLaneToOP1(lane);
                }
                else {
                    op1Cbs[lane - 1].Enabled = false;
                }
            }
            for (int lane = 1; lane <= op2Cbs.Length; lane++) {
                if (pd300.IsAvailOp2) {
                    op2Cbs[lane - 1].Enabled = true;
                    op2Cbs[lane - 1].Checked = pd300.GetLaneToOP2(lane);
                }
                else {
                    op2Cbs[lane - 1].Enabled = false;
                }
            }
            for (int lane = 1; lane <= op3Cbs.Length; lane++) {
                if (pd300.IsAvailOp3) {
                    op3Cbs[lane - 1].Enabled = true;
                    op3Cbs[lane - 1].Checked = pd300.GetLaneToOP3(lane);
                }
                else {
                    op3Cbs[lane - 1].Enabled = false;
                }
            }
            for (int lane = 1; lane <= op4Cbs.Length; lane++) {
                if (pd300.IsAvailOp4) {
                    op4Cbs[lane - 1].Enabled = true;
                    op4Cbs[lane - 1].Checked = pd300.GetLaneToOP4(lane);
                }
                else {
                    op4Cbs[lane - 1].Enabled = false;
                }
            }
            for (int lane = 1; lane <= op5Cbs.Length; lane++) {
                if (pd300.IsAvailOp5) {
                    op5Cbs[lane - 1].Enabled = true;
                    op5Cbs[lane - 1].Checked = pd300.GetLaneToOP5(lane);
                }
                else {
                    op5Cbs[lane - 1].Enabled = false;
                }
            }
            for (int lane = 1; lane <= op6Cbs.Length; lane++) {
                if (pd300.IsAvailOp6) {
                    op6Cbs[lane - 1].Enabled = true;
                    op6Cbs[lane - 1].Checked = pd300.GetLaneToOP6(lane);
                }
                else {
                    op6Cbs[lane - 1].Enabled = false;
                }
            }

            // The active-low option follows the same pattern: each checkbox is enabled and loaded
            // only when its output exists.
            if (pd300.IsAvailOp1) {//fill op active low option
                checkBoxOP1ActLow.Enabled = true;
                checkBoxOP1ActLow.Checked = pd300.op1ActiveLow;
            }
            else {
                checkBoxOP1ActLow.Enabled = false;
            }
            if (pd300.IsAvailOp2) {
                checkBoxOP2ActLow.Enabled = true;
                checkBoxOP2ActLow.Checked = pd300.op2ActiveLow;
            }
            else {
                checkBoxOP2ActLow.Enabled = false;
            }
            if (pd300.IsAvailOp3) {
                checkBoxOP3ActLow.Enabled = true;
                checkBoxOP3ActLow.Checked = pd300.op3ActiveLow;
            }
            else {
                checkBoxOP3ActLow.Enabled = false;
            }
            if (pd300.IsAvailOp4) {
                checkBoxOP4ActLow.Enabled = true;
                checkBoxOP4ActLow.Checked = pd300.op4ActiveLow;
            }
            else {
                checkBoxOP4ActLow.Enabled = false;
            }
            if (pd300.IsAvailOp5) {
                checkBoxOP5ActLow.Enabled = true;
                checkBoxOP5ActLow.Checked = pd300.op5ActiveLow;
            }
            else {
                checkBoxOP5ActLow.Enabled = false;
            }
            if (pd300.IsAvailOp6) {
                checkBoxOP6ActLow.Enabled = true;
                checkBoxOP6ActLow.Checked = pd300.op6ActiveLow;
            }
            else {
                checkBoxOP6ActLow.Enabled = false;
            }
            if (pd300.IsHTAvail) {//fill hold time (sec)
                textBoxPD300HTsec.Enabled = true;
                // The UInt16 cast reads the stored short as 0 to 65535 thousandths. So 1500 shows
                // as 1.500, and a stored -1 shows as 65.535.
                textBoxPD300HTsec.Text = String.Format("{0:0.000}", ((UInt16)pd300["HT"] / 1000.0));
            }
            else {
                textBoxPD300HTsec.Enabled = false;
            }
            if (pd300.IsDetEventAvail) {//fill event enable
                checkBoxPD300EnASCIIevent.Enabled = true;
                checkBoxPD300EnASCIIevent.Checked = pd300.DetOutEn;
            }
            else {
                checkBoxPD300EnASCIIevent.Enabled = false;
            }
            // The two periodic checkboxes and the TA value are gated together by IsASCIIDataAvail.
            // On save they are written by the same flag, not by the controls' Enabled state.
            if (pd300.IsASCIIDataAvail)//fill periodic and TA
            {
                checkBoxPD300PeriodicLnCnts.Enabled = true;
                checkBoxPD300PeriodicLnCnts.Checked = pd300.ASCIILaneCntsEn;
                checkBoxPD300PeriodicLnOccu.Enabled = true;
                checkBoxPD300PeriodicLnOccu.Checked = pd300.ASCIILaneOccuEn;
                numericUpDownPD300TA.Value = pd300["TA"];

            }
            else {
                checkBoxPD300PeriodicLnCnts.Enabled = false;
                checkBoxPD300PeriodicLnOccu.Enabled = false;
                numericUpDownPD300TA.Enabled = false;
            }
            // The Bluetooth tab is added or removed so it is present only for radars that report
            // BT control support. The Contains guards stop repeated calls from adding the page
            // twice or removing a page that is not there.
            if (pd300.isBTCtrlSupported) {
                if (!tabControl.TabPages.Contains(tabPageCrossfireBT)) {
                    tabControl.TabPages.Add(tabPageCrossfireBT);
                }
                bluetoothPinUICrossfire.InitGUI(pd300, pd300.comm.isBluetooth);
            }
            else                        {
                if (tabControl.TabPages.Contains(tabPageCrossfireBT)) {
                    tabControl.TabPages.Remove(tabPageCrossfireBT);
                }
                bluetoothPinUICrossfire.Visible = false;
            }
            try {
                // Reading BN can fail. Any exception, or a value outside the control's range,
                // disables numUpDnBN, so SavePD300ConfigToRadar will not write BN.
                short BN = pd300["BN"];
                if (BN >= numUpDnBN.Minimum && BN <= numUpDnBN.Maximum) {
                    numUpDnBN.Value = BN;
                }
                else {
                    numUpDnBN.Enabled = false;
                }
            }
            catch {
                numUpDnBN.Enabled = false;
            }  // older firmware may not support


        }

        /// <summary>
        /// Copies the setup tab back onto radarpd300 and writes every config variable through
        /// SmartWriteRadarVars. The two early returns, for a time constant that is too large and
        /// for an unparseable hold time, skip the write. Values already assigned to radarpd300
        /// before the hold time check stay on the object.
        /// </summary>
        private void SavePD300ConfigToRadar() {
            bool modechanged = false;
            // Minutes and seconds are combined into seconds and must fit a short. For example, 546
            // min 8 s is 32768 and is rejected, while 546 min 7 s is 32767 and is accepted.
            int tc = (int)(numericUpDownPD300TCmin.Value * 60 + numericUpDownPD300TCsec.Value);
            if (tc > 32767) {
                MessageBox.Show("Value of time constant is set too high. It cannot be more than " + ((short)32767) + " seconds total");
                return;
            }



            //set what's on the UI to radar object
            if (radioButtonPD300ModeHighway.Checked) {
                // modechanged becomes true only when a checked mode's flag was false on the
                // object, so saving an unchanged mode does not prompt for a reset.
                if (!radarpd300.opModeHighway) {
                    modechanged = true;
                }
                radarpd300.opModeHighway = true;
            }
            if (radioButtonPD300ModeIntersection.Checked) {

                if (!radarpd300.opModeIntersection) {
                    modechanged = true;
                }

                radarpd300.opModeIntersection = true;
            }
            if (radioButtonPD300ModeZeroSetback.Checked) {

                if (!radarpd300.opModeZeroSetback) {
                    modechanged = true;
                }

                radarpd300.opModeZeroSetback = true;
            }
            // The trackbar, not the numeric box, supplies ST. initPD300SetupPage loads both with
            // the same value.
            radarpd300["ST"] = (short)trackBarPD300ST.Value;
            radarpd300["TC"] = (short)tc;
            // BN is written only when initPD300SetupPage left the control enabled, which means the
            // read succeeded and was in range.
            if (numUpDnBN.Enabled) {
                radarpd300["BN"] = (short)numUpDnBN.Value;
            } // older firmware may not support

            // For a radar_pd400, streaming is turned off and pd300inited[0] is cleared before the
            // new DM value is put on the object.
            if (radarpd300 is radar_pd400) {
                ControlPD300streaming(false);
                pd300inited[0] = false;
                radarpd300["DM"] = (short)numUpDnDecimation_PD400.Value;
            }

            CheckBox[] op1Cbs = { checkBoxL1ToOP1, checkBoxL2ToOP1, checkBoxL3ToOP1, checkBoxL4ToOP1, checkBoxL5ToOP1, checkBoxL6ToOP1 };
            CheckBox[] op2Cbs = { checkBoxL1ToOP2, checkBoxL2ToOP2, checkBoxL3ToOP2, checkBoxL4ToOP2, checkBoxL5ToOP2, checkBoxL6ToOP2 };
            CheckBox[] op3Cbs = { checkBoxL1ToOP3, checkBoxL2ToOP3, checkBoxL3ToOP3, checkBoxL4ToOP3, checkBoxL5ToOP3, checkBoxL6ToOP3 };
            CheckBox[] op4Cbs = { checkBoxL1ToOP4, checkBoxL2ToOP4, checkBoxL3ToOP4, checkBoxL4ToOP4, checkBoxL5ToOP4, checkBoxL6ToOP4 };
            CheckBox[] op5Cbs = { checkBoxL1ToOP5, checkBoxL2ToOP5, checkBoxL3ToOP5, checkBoxL4ToOP5, checkBoxL5ToOP5, checkBoxL6ToOP5 };
            CheckBox[] op6Cbs = { checkBoxL1ToOP6, checkBoxL2ToOP6, checkBoxL3ToOP6, checkBoxL4ToOP6, checkBoxL5ToOP6, checkBoxL6ToOP6 };
            for (int lane = 1; lane <= op1Cbs.Length; lane++)//save what's on ui to pd300 object
            {
                // Only enabled boxes are written. Because of initPD300SetupPage, that means boxes
                // whose output is available on this radar.
                if (op1Cbs[lane - 1].Enabled) {
                    radarpd300.MapLaneToOP1(lane, op1Cbs[lane - 1].Checked);
                }
            }
            for (int lane = 1; lane <= op2Cbs.Length; lane++) {
                if (op2Cbs[lane - 1].Enabled) {
                    radarpd300.MapLaneToOP2(lane, op2Cbs[lane - 1].Checked);
                }
            }
            for (int lane = 1; lane <= op3Cbs.Length; lane++) {
                if (op3Cbs[lane - 1].Enabled) {
                    radarpd300.MapLaneToOP3(lane, op3Cbs[lane - 1].Checked);
                }
            }
            for (int lane = 1; lane <= op4Cbs.Length; lane++) {
                if (op4Cbs[lane - 1].Enabled) {
                    radarpd300.MapLaneToOP4(lane, op4Cbs[lane - 1].Checked);
                }
            }
            for (int lane = 1; lane <= op5Cbs.Length; lane++) {
                if (op5Cbs[lane - 1].Enabled) {
                    radarpd300.MapLaneToOP5(lane, op5Cbs[lane - 1].Checked);
                }
            }
            for (int lane = 1; lane <= op6Cbs.Length; lane++) {
                if (op6Cbs[lane - 1].Enabled) {
                    radarpd300.MapLaneToOP6(lane, op6Cbs[lane - 1].Checked);
                }
            }
            if (checkBoxOP1ActLow.Enabled) {
                radarpd300.op1ActiveLow = checkBoxOP1ActLow.Checked;
            }
            if (checkBoxOP2ActLow.Enabled) {
                radarpd300.op2ActiveLow = checkBoxOP2ActLow.Checked;
            }
            if (checkBoxOP3ActLow.Enabled) {
                radarpd300.op3ActiveLow = checkBoxOP3ActLow.Checked;
            }
            if (checkBoxOP4ActLow.Enabled) {
                radarpd300.op4ActiveLow = checkBoxOP4ActLow.Checked;
            }
            if (checkBoxOP5ActLow.Enabled) {
                radarpd300.op5ActiveLow = checkBoxOP5ActLow.Checked;
            }
            if (checkBoxOP6ActLow.Enabled) {
                radarpd300.op6ActiveLow = checkBoxOP6ActLow.Checked;
            }
            if (textBoxPD300HTsec.Enabled) {
                float holdtime = 0;
                // The text is parsed with the current culture, and an unparseable value aborts the
                // whole save. Otherwise seconds become thousandths, for example 2.5 becomes 2500.
                if (!float.TryParse(textBoxPD300HTsec.Text, out holdtime)) {
                    MessageBox.Show("You must enter a valid decimal value for the trigger output hold time. Please check your value and try again.", "Incorrect Hold Time Value", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return; // don't save config if holdtime is invalid
                }
                if (holdtime > 65.535) {
                    holdtime = 65.535f;
                }
                radarpd300["HT"] = (short)Math.Round(holdtime * 1000d);
            }
            // Event and periodic settings follow the radar's capability flags, the same flags
            // initPD300SetupPage used to enable these controls.
            if (radarpd300.IsDetEventAvail) {
                radarpd300.DetOutEn = checkBoxPD300EnASCIIevent.Checked;
            }
            if (radarpd300.IsASCIIDataAvail) {
                radarpd300.ASCIILaneCntsEn = checkBoxPD300PeriodicLnCnts.Checked;
                radarpd300.ASCIILaneOccuEn = checkBoxPD300PeriodicLnOccu.Checked;
                radarpd300["TA"] = (short)numericUpDownPD300TA.Value;
            }
            if (radarpd300.isSymmetricBGCSupported) {
                radarpd300.BGCSymmetricEn = radioBGCsymm.Checked;
            }

            List<string> ConfigVarNamesToWrite = new List<string>();
            List<Int16> ConfigVarValuesToWrite = new List<Int16>();
            List<string> ConfigVarStringNamesToWrite = new List<string>();
            List<string> ConfigVarStringValuesToWrite = new List<string>();
            bool rebootrequired = false;
            // The GetAllConfig snapshot supplies the value for every name from getConfigVarNames.
            // Numeric and string variables go into two pairs of parallel lists whose indexes must
            // stay aligned when passed to SmartWriteRadarVars.
            radar_generic.RadarConfig radarpd300currentConfig = radarpd300.GetAllConfig(); // copy current config to easily check for changes
            foreach (string varname in radarpd300.getConfigVarNames()) {
                if (!radarpd300currentConfig[varname].IsStrVar) {
                    ConfigVarNamesToWrite.Add(varname);
                    ConfigVarValuesToWrite.Add(radarpd300currentConfig[varname].Data);
                }
                else {
                    ConfigVarStringNamesToWrite.Add(varname);
                    ConfigVarStringValuesToWrite.Add(radarpd300currentConfig[varname].StrData);
                }
            }

            if (radarpd300.isRestartRequired) {
                rebootrequired = true;
            }

            string extrainfo = String.Empty;
            // A required restart takes precedence over a mode change when choosing the message.
            // Either one sets the reset flag passed to SmartWriteRadarVars along with
            // CompleteSmartWriteWithRadarResetQuestion and this text.
            if (!rebootrequired && modechanged) {
                extrainfo = "You have changed the operating mode of the radar.\nYou must reset the radar and and reconnect to the radar to properly initialize this program.\nYou MUST also re-initialize the background clutter in the radar when you reconnect.\n\nDisconnect & Reconnect Now?";
            }
            else if (rebootrequired) {
                extrainfo = "You changed a configuration value that requires a reboot to take effect. Reboot now and reconnect?";
            }
            try {
                // Removing the handlers before adding them stops repeated saves from stacking
                // duplicate subscriptions. Delegates built from the same instance method on the
                // same target compare equal, so -= removes an earlier one.
                radarpd300.progressupdate -= new progressupdatehandler(showupdate);
                radarpd300.errorevent -= new errorhandler(radarpd300_errorevent);
                radarpd300.progressupdate += new progressupdatehandler(showupdate);
                radarpd300.errorevent += new errorhandler(radarpd300_errorevent);
                radarpd300.SmartWriteRadarVars(ConfigVarNamesToWrite.ToArray(), ConfigVarValuesToWrite.ToArray(),
                    ConfigVarStringNamesToWrite.ToArray(), ConfigVarStringValuesToWrite.ToArray(),
                    CompleteSmartWriteWithRadarResetQuestion, rebootrequired || modechanged, extrainfo);
            }
            catch (Exception ex) {
                // Any exception from the write call is reported through Invoke, which runs the
                // message box on the form's thread.
                this.Invoke(new MethodInvoker(() => {
                    System.Windows.Forms.MessageBox.Show("Exception caught in writing vars to radar: err=" + ex.Message);
                }));
            }
            return;
        }

        /// <summary>
        /// Shows each error text raised by radarpd300's errorevent. The handler is attached in
        /// SavePD300ConfigToRadar just before the write.
        /// </summary>
        private void radarpd300_errorevent(string errormessage) {
            System.Windows.Forms.MessageBox.Show(errormessage);
        }
        #endregion //UI Init and Save Config

        #region PD300 Speed Slider
        /// <summary>
        /// Entry point for the setup tab. It returns at once if the tab page is already visible.
        /// Otherwise it disables the page and checks the selected connection, type and firmware
        /// before initPD300 reads the config. The page stays disabled until pd300_configread
        /// reports success.
        /// </summary>
        private void InitPD300ConfigTab() {
            using (BelsaRio.Core.HRLog.Log.InfoCall())
            {
                if (tabControl.Controls["tabPagePD300setup"].Visible)
                {
                    return;
                }
                tabControl.Controls["tabPagePD300setup"].Enabled = false;
                if (connecteradar[(int)selectedRadarNum] == null)
                {
                    MessageBox.Show("You need to be connected to the radar before you can use this tool.");
                    return;
                }
                // Only PD300, PD310, PD420 and BIKETRACK connections pass this check.
                if (connecteradar[(int)selectedRadarNum].radarType != radarTypeEnum.PD300 && connecteradar[(int)selectedRadarNum].radarType != radarTypeEnum.PD310
                     && connecteradar[(int)selectedRadarNum].radarType != radarTypeEnum.PD420
                     && connecteradar[(int)selectedRadarNum].radarType != radarTypeEnum.BIKETRACK)
                {
                    MessageBox.Show("The connected radar does not support this feature. You need to be connected to a PD300 or PD310 FMCW radar.");
                    return;
                }

                // Only the last four decimal digits of firmwarVer are compared. For example, 20114
                // gives 114 and is rejected, while 10115 gives 115 and passes.
                if (((int)connecteradar[(int)selectedRadarNum].firmwarVer % 10000) < 115) {
                    System.Windows.Forms.MessageBox.Show("This radar's firmware is depricated and no longer supported by this new GUI. You must send this radar back to the factory to be recalibrated and upgraded.", "Cannot Continue", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                this.Cursor = Cursors.WaitCursor;
                if (connecteradar[(int)selectedRadarNum].radarType == radarTypeEnum.SPEEDLANE && !connecteradar[(int)selectedRadarNum].IsSerial) {
                    liveVideoButton.Visible = true;
                }
                initPD300();
            }
        }

        /// <summary>
        /// Builds the radar wrapper matching the connected type and starts reading its config. The
        /// controls are filled later from the configread event, not by this method.
        /// </summary>
        private void initPD300() {
            using (BelsaRio.Core.HRLog.Log.InfoCall())
            {
                this.Cursor = Cursors.WaitCursor;
                groupBoxRadarOutput.Visible = false;

                // For SPEEDLANE, a failure while asking about debug data is only written to the
                // console, so the rest of the setup continues.
                if (connecteradar[(int)selectedRadarNum].radarType == radarTypeEnum.SPEEDLANE) {
                    radarpd300 = new radar_speedlane(connecteradar[(int)selectedRadarNum]);
                    try {
                        if (getGenericRadarConnectedObject().isDebugDataAvailable()) {
                            GetDebugFilesButton.Visible = true;
                            System.Windows.Forms.MessageBox.Show("Debug data is available for download. Please enable DEBUG tab via Advanced menu and click on download DEBUG files and email to contact@vendor.example");
                        }
                    }
                    catch (Exception ex01) {
                        Console.WriteLine("fetch sr exception {0}", ex01.Message);
                    }
                }
                else if (connecteradar[(int)selectedRadarNum].radarType == radarTypeEnum.PD420) {
                    radarpd300 = new radar_pd400(connecteradar[(int)selectedRadarNum]);
                }
                else if (connecteradar[(int)selectedRadarNum].radarType == radarTypeEnum.BIKETRACK) {
                    radarpd300 = new radar_bike_track(connecteradar[(int)selectedRadarNum]);
                }
                else {
                    radarpd300 = new radar_pd300(connecteradar[(int)selectedRadarNum]);
                }
                // theRadar and Istatsbox are pointed at the same object, so code using those
                // fields works on the radar that this tab configures.
                theRadar = radarpd300;
                Istatsbox = radarpd300;
                if (radarpd300 == null) {
                    this.Cursor = Cursors.Default;
                    return;
                }
                string errmsg = String.Empty;
                radarpd300.progressupdate += new progressupdatehandler(showupdate);
                radarpd300.configread += new configreadhandler(pd300_configread);
                // filldata runs on a separate thread, and the cursor is reset right after Start,
                // before the read finishes. errmsg is shown only when filldata returns false with
                // a non-empty message.
                Thread t = new Thread(new ThreadStart(() => {
                    if (!radarpd300.filldata(out errmsg)) {
                        if (!string.IsNullOrEmpty(errmsg)) {
                            MessageBox.Show(errmsg);
                        }
                    }
                }));
                t.Start();
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// filldata runs on a worker thread, so this configread handler does all control work
        /// through Invoke. When success is false, nothing happens and the setup tab stays disabled.
        /// </summary>
        private void pd300_configread(bool success) {
            if (success) {
                this.Invoke(new MethodInvoker(() => {
                    tabControl.Controls["tabPagePD300setup"].Enabled = true;
                    initPD300SetupPage(radarpd300);
                    if (radarpd300.radarType == radarTypeEnum.SPEEDLANE) {
                        speedLaneSetupUI1.InitGUI((radar_speedlane)radarpd300);
                    }
                    // The battery display interval is four times PingTimeMs with a floor of 1000.
                    // For example, 200 gives 1000 and 400 gives 1600.
                    initBatteryDisplay(radarpd300, radarpd300.PingTimeMs * 4 < 1000 ? 1000 : (radarpd300.PingTimeMs * 4));
                }));
            }
        }
        #endregion PD300 Speed Slider

        #region P10CT Background Color for Speed Ranges
        /// <summary>
        /// updates the SI/LO and SP/SH based on the user changing the SB or SI value or after the p10 object's fill data call. All calls are latching (set back to P10SS300 object)
        /// p10ss300["SI"] must be set by the options before the calculations are updated for the slider
        /// </summary>
        /// <param name="swenabled"></param>
        /// <param name="gangedspeeds"></param>
        private void updateEffectiveSpeeds(bool swenabled, bool gangedspeeds, bool checkspeeds) {
            // Does nothing until initP10CfgToolDone is set. With checkspeeds false the slider
            // positions are written into p10ss300. With it true the stored values are kept and are
            // only used to reposition the slider.
            if (initP10CfgToolDone) {
                p10ss300["SI"] = (short)numericUpDownP10SI.Value;
                short swpos, tmp, curlo, effectivelow, spThresh, spThreshOrig, shThresh, shThreshOrig, effectivehigh;
                if (swenabled) {
                    p10ss300.setRotaryEnabled = true;
                    if (gangedspeeds) {
                        // In ganged mode LO holds the slider minimum, and SP and the upper cutoff
                        // are offsets from it. For example, minimum 20, threshold 35 and maximum
                        // 60 give shThresh 15 and effectivehigh 25. Then LO = 35 - 15 = 20, SP =
                        // 35 - 20 = 15, and the upper cutoff = 25 + 15 = 40.
                        zzzzRangeBarP10.LeadLinePosition = ZzzzRangeBar.LeadLinePositionEnum.Ganged;
                        swpos = (short)numericUpDownP10SI.Value;
                        //set the speeds (latched back to p10 object) based on the LH slider values, check is only preformed first receipt of the table record from the radar so the latched values don't get overwritten
                        effectivelow = (short)(zzzzRangeBarP10.RangeMinimum);
                        spThresh = (short)zzzzRangeBarP10.ThresholdValue;
                        short effectivehighRaw = (short)zzzzRangeBarP10.RangeMaximum;

                        shThresh = (short)(spThresh - effectivelow);
                        effectivehigh = (short)(effectivehighRaw - spThresh);

                        if (!checkspeeds) {
                            p10ss300.setSpeedsGanged = true;
                            p10ss300["LO"] = (short)(spThresh - shThresh); 
                            p10ss300["SP"] = (short)(spThresh - p10ss300["LO"]);
                            p10ss300["SI"] = swpos;
                            p10ss300.upperCutoffSpeed_SH_or_HI = (short)(effectivehigh + shThresh);
                        }
                        //move the LH slider based on the rotary switch value
                        tmp = (short)(p10ss300["LO"] + swpos * numericUpDownP10SwPos.Value);
                        short spposlh = (short)(tmp + p10ss300["SP"]);

                        // The threshold is floored at 0 and the maximum capped at 159. tmp is
                        // floored only after both were computed from its unclamped value.
                        if (spposlh < 0) {
                            spposlh = (short)0;
                        }

                        short shposlh = (short)(tmp + p10ss300.upperCutoffSpeed_SH_or_HI);

                        if (shposlh > 159) {
                            shposlh = (short)159;
                        }

                        if (tmp < 0) {
                            tmp = (short)0;
                        }

                        zzzzRangeBarP10.RangeMinimum = tmp;
                        zzzzRangeBarP10.ThresholdValue = spposlh;
                        zzzzRangeBarP10.RangeMaximum = shposlh;
                    }
                    else {
                        // When not ganged, LO, SP and the upper cutoff are absolute positions, and
                        // only the minimum moves with the rotary value. For example, LO 20, swpos
                        // 2 and step 5 set the minimum to 30, while the threshold and maximum stay
                        // where they are.
                        zzzzRangeBarP10.LeadLinePosition = ZzzzRangeBar.LeadLinePositionEnum.NotGanged;
                        swpos = (short)numericUpDownP10SI.Value;
                        //set latches and UI values to p10 object
                        curlo = (short)zzzzRangeBarP10.RangeMinimum;
                        spThreshOrig = (short)zzzzRangeBarP10.ThresholdValue;
                        shThreshOrig = (short)zzzzRangeBarP10.RangeMaximum;

                        if (!checkspeeds) {
                            p10ss300.setSpeedsGanged = false;
                            p10ss300["LO"] = curlo;
                            p10ss300["SI"] = swpos;
                            p10ss300["SP"] = spThreshOrig;
                            p10ss300.upperCutoffSpeed_SH_or_HI = shThreshOrig;
                        }
                        else {
                            // When only checking, the shift starts from the stored LO rather than
                            // from the current slider minimum.
                            curlo = p10ss300["LO"];
                        }

                        //move the LH slider position based on rotary switch value
                        tmp = (short)(curlo + swpos * numericUpDownP10SwPos.Value);
                        zzzzRangeBarP10.RangeMinimum = tmp;
                    }
                }
                else {
                    //set latches
                    zzzzRangeBarP10.LeadLinePosition = ZzzzRangeBar.LeadLinePositionEnum.Disabled;
                    // With the rotary switch off, both flags are cleared and the three slider
                    // positions are stored as absolute values with no shift applied.
                    p10ss300.setRotaryEnabled = false;
                    p10ss300.setSpeedsGanged = false;
                    short curmin = (short)zzzzRangeBarP10.RangeMinimum;
                    short curthresh = (short)zzzzRangeBarP10.ThresholdValue;
                    short currh = (short)zzzzRangeBarP10.RangeMaximum;

                    p10ss300["LO"] = curmin;
                    p10ss300["SP"] = curthresh;
                    p10ss300.upperCutoffSpeed_SH_or_HI = currh;
                }
            }
        }
        /// <summary>
        /// set the maximum display range based on the maximum configuration previously saved to the radar. These can be fet from default if the radar has not been calibrated.
        /// set the effective speeds based on the settings on the radar (will be latched back and validated later)
        /// </summary>
        /// <param name="ss300config"></param>
        /// <param name="swenabled"></param>
        /// <param name="gangedspeeds"></param>
        private void InitDisplayLimitsSlider(radar_ss300 ss300config, bool swenabled, bool gangedspeeds) {
            //set the maximum range of the slider to the highest speed being represented
            int rmax = Math.Max(ss300config["SP"], ss300config["HI"]);
            // The bar's upper limit is the largest of SP, HI, SH and maxspd, so none of these
            // stored speeds falls outside it. minspd is the lower limit.
            rmax = Math.Max(rmax, (int)ss300config["SH"]);
            rmax = Math.Max(rmax, ss300config.maxspd);
            zzzzRangeBarP10.SetRangeLimit(ss300config.minspd, rmax);

            //now set the effective speeds.
            if (swenabled) {
                p10ss300.setRotaryEnabled = true;
                if (gangedspeeds) {
                    // Ganged config stores SP and the upper cutoff relative to LO, so they are
                    // added back. For example, LO 20, SP 15 and upper cutoff 40 place the
                    // threshold at 35 and the maximum at 60.
                    this.zzzzRangeBarP10.LeadLinePosition = ZzzzRangeBar.LeadLinePositionEnum.Ganged;
                    //set the ganged display for proper visual translation. 
                    //We should be sure that these are valid values in the radar and the p10 speeds when the unit is sliding all four display bars around.
                    short range_min = (short)(((short)ss300config["LO"]) + (short)((short)ss300config["SP"]));
                    zzzzRangeBarP10.ThresholdValue = range_min;
                    zzzzRangeBarP10.RangeMinimum = ss300config["LO"];
                    short range_max = (short)((short)ss300config["LO"] + (short)ss300config.upperCutoffSpeed_SH_or_HI);
                    zzzzRangeBarP10.RangeMaximum = range_max;
                }
                else {
                    // When not ganged, the config values are placed on the bar as absolute
                    // positions, and p10ss300 is not written in this branch.
                    this.zzzzRangeBarP10.LeadLinePosition = ZzzzRangeBar.LeadLinePositionEnum.NotGanged;
                    short spthresh = (short)ss300config["SP"];
                    zzzzRangeBarP10.ThresholdValue = spthresh;
                    zzzzRangeBarP10.RangeMinimum = ss300config["LO"];
                    short rangemax = (short)ss300config.upperCutoffSpeed_SH_or_HI;
                    zzzzRangeBarP10.RangeMaximum = rangemax;
                }
            }
            else {
                this.zzzzRangeBarP10.LeadLinePosition = ZzzzRangeBar.LeadLinePositionEnum.Disabled;
                //first set the "latched" values based on the radar settings, we can latch back to these later
                zzzzRangeBarP10.RangeMinimum = (p10ss300["LO"] = (short)ss300config["LO"]);
                zzzzRangeBarP10.ThresholdValue = (p10ss300["SP"] = (short)ss300config["SP"]);
                zzzzRangeBarP10.RangeMaximum = (p10ss300.upperCutoffSpeed_SH_or_HI = (short)ss300config.upperCutoffSpeed_SH_or_HI);
            }
        }
        #endregion P10CT Background Color for Speed Ranges
    }
}
