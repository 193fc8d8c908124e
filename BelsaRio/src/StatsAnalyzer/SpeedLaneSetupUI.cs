/*
 * Collects the radar settings entered on this control's tabs into the radar_speedlane model held
 * in _speedlane, then writes to the radar only the variables that changed. The constructor builds
 * the controls, removes the hardware I/O tab and hides the DVR schedule group. ApplyGUI copies
 * each control into the model in one of three ways: short values under two-letter names through
 * the indexer, flags through properties, and strings through updateOrAddVar. Feature checks on the
 * model decide which optional groups are copied. It then collects every config variable marked as
 * updated and passes them to SmartWriteRadarVars together with
 * CompleteSmartWriteWithRadarResetQuestion. That callback moves to the UI thread if needed, asks
 * the user whether to reset, and may raise resetRadarAndReconnectEvent.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using BelsaRio.Models.Comm;
using System.Xml.Serialization;
using ChartRecorder;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// A user interface to configure the user settings in the radar.
    /// </summary>
	public partial class SpeedLaneSetupUI : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Radar model.  Subclass of speedlane.  Contains info for different models.
        /// </summary>
		private radar_speedlane _speedlane;

		private RadarCameraForm CameraForm;
        #region local variables
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Holds every settings page. The constructor removes tabPageHWIO from it, so the hardware
		/// I/O controls exist and are still read by ApplyGUI, but the user never sees that tab.
		/// </summary>
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageDetAndUnits;
		private System.Windows.Forms.TabPage tabPageSerialAndBlue;
		private System.Windows.Forms.TabPage tabPageEthernet;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxUnits;
		private System.Windows.Forms.GroupBox groupBox2_pd300;
		private System.Windows.Forms.Label label58_pd300;
		private System.Windows.Forms.Label label57_pd300;
		private System.Windows.Forms.Label label56_pd300;
		private System.Windows.Forms.NumericUpDown numUpDnSpeedLaneST;
		/// <summary>
		/// ApplyGUI writes ST from this track bar's Value, not from numUpDnSpeedLaneST.
		/// </summary>
		private System.Windows.Forms.TrackBar trackBarSpeedLane300ST;
		private System.Windows.Forms.GroupBox groupBox3_pd300;
		private System.Windows.Forms.Label label61_pd300;
		private System.Windows.Forms.Label label60_pd300;
		private System.Windows.Forms.Label label59_pd300;
		/// <summary>
		/// ApplyGUI combines this box with numUpDnSpeedLaneCTCmin into one total in seconds for TC.
		/// The total must not exceed Int16.MaxValue.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numUpDnSpeedLaneCTCsec;
		private System.Windows.Forms.NumericUpDown numUpDnSpeedLaneCTCmin;
		private System.Windows.Forms.GroupBox groupBox30_pd300;
		private System.Windows.Forms.Button buttonBgc;
		private System.Windows.Forms.Label label73_pd300;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TabPage tabPageAdvanced;
		private System.Windows.Forms.GroupBox groupBox2;
		/// <summary>
		/// ApplyGUI copies these three check boxes, one for one, to the multipath reject flags on
		/// the model.
		/// </summary>
		private System.Windows.Forms.CheckBox cbRejectSecondarySameLane;
		private System.Windows.Forms.CheckBox cbRejectOppositeDir;
		private System.Windows.Forms.CheckBox cbRejectOutsideLane;
		private System.Windows.Forms.TabPage tabPageHWIO;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label38;
		/// <summary>
		/// ApplyGUI unboxes SelectedItem straight to int, so the items in this list must be boxed
		/// int values, not strings.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxPRIBaud;
		private System.Windows.Forms.GroupBox groupBox27;
		private System.Windows.Forms.TextBox textBoxHostName;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.RadioButton radioIPviaDHCP;
		private System.Windows.Forms.RadioButton radioStaticIP;
		private System.Windows.Forms.TabPage tabPageCamera;
		private System.Windows.Forms.GroupBox groupBoxDVRSchedule;
		private System.Windows.Forms.CheckBox checkBox38;
		private System.Windows.Forms.CheckBox checkBox37;
		private System.Windows.Forms.CheckBox checkBox36;
		private System.Windows.Forms.CheckBox checkBox35;
		private System.Windows.Forms.CheckBox checkBox3;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.CheckBox cbDVRen;
		private System.Windows.Forms.Label labelRecordingTimeHrs;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.ComboBox comboBoxDVRresFps;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.NumericUpDown numericUpDown21;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.NumericUpDown numericUpDown20;
		private System.Windows.Forms.NumericUpDown numericUpDown18;
		private System.Windows.Forms.NumericUpDown numericUpDown16;
		private System.Windows.Forms.NumericUpDown numericUpDown14;
		private System.Windows.Forms.NumericUpDown numericUpDown19;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.NumericUpDown numericUpDown17;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.NumericUpDown numericUpDown15;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.NumericUpDown numericUpDown13;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.CheckBox checkBox40;
		private System.Windows.Forms.CheckBox checkBox39;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Label label44;
		/// <summary>
		/// ApplyGUI writes this value to BN and numUpDnDecimation to DM. Both are cast to Int16,
		/// which drops any fractional part.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDownBN;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonPhoto;
		private System.Windows.Forms.Button buttonVideo;
		private System.Windows.Forms.TextBox textBoxGW;
		private System.Windows.Forms.TextBox textBoxNetMask;
		private System.Windows.Forms.TextBox textBoxIP;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.TabPage tabPageUsers;
		private System.Windows.Forms.CheckBox checkBoxDoUserLogin;
		private System.Windows.Forms.GroupBox groupBoxUsers;
		private System.Windows.Forms.FlowLayoutPanel flowPanelUsers;
		private System.Windows.Forms.Label labelAvahiname;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.NumericUpDown numUpDnDecimation;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TabPage tabPageClass;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.GroupBox groupBoxMinVehAvgSpeed;
		private System.Windows.Forms.Label label67;
		private System.Windows.Forms.Label label66;
		private System.Windows.Forms.Label label65;
		/// <summary>
		/// ApplyGUI writes OM and MV only when the model reports isMinVehAvgSpeedSupported.
		/// Otherwise the model keeps whatever values it already had.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numUpDnOM;
		private System.Windows.Forms.NumericUpDown numUpDnMV;
		private System.Windows.Forms.Label label70;
		private System.Windows.Forms.Label label69;
		private System.Windows.Forms.Label label68;
		private System.Windows.Forms.Label label71;
		/// <summary>
		/// ApplyGUI calls applyVals on this control just before it scans for updated variables.
		/// </summary>
		private VehicleClassUserCtrl vehicleClassUserCtrl1;
		private System.Windows.Forms.TextBox textBoxDNS;
		private System.Windows.Forms.Label labelDNS;
		private System.Windows.Forms.GroupBox groupBoxEthernet;
		private System.Windows.Forms.GroupBox groupBoxServer;
		/// <summary>
		/// ApplyGUI parses this text as UInt16 and stores it in SP. Text that does not parse stops
		/// ApplyGUI before anything is sent.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxServerPort;
		private System.Windows.Forms.Label labelServerPort;
		private System.Windows.Forms.TextBox textBoxServerName;
		private System.Windows.Forms.Label labelServer;
		private System.Windows.Forms.GroupBox groupBoxGPRS;
		private System.Windows.Forms.CheckBox checkBoxPppDebug;
		private System.Windows.Forms.TextBox textBoxPPPPass;
		private System.Windows.Forms.Label labelPppPasswd;
		private System.Windows.Forms.TextBox textBoxPPPUser;
		private System.Windows.Forms.Label labelPppUser;
		private System.Windows.Forms.TextBox textBoxAPN;
		private System.Windows.Forms.Label labelAPN;
		private System.Windows.Forms.CheckBox checkBoxMdmEnable;
		private System.Windows.Forms.CheckBox checkBoxMdmPwr;
		private System.Windows.Forms.Label labelCallIvlMinutes;
		private System.Windows.Forms.Label labelCallIterval;
		private System.Windows.Forms.NumericUpDown numericUpDownCallIvl;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Button buttonDownloadVideo;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TabPage tabPageRtms;
		private System.Windows.Forms.GroupBox groupBoxRtmsMsgComp;
		private System.Windows.Forms.GroupBox groupBoxRtmsClasses;
		private System.Windows.Forms.RadioButton radioButtonRtmsClass6;
		private System.Windows.Forms.RadioButton radioButtonRtmsClass4;
		private System.Windows.Forms.RadioButton radioButtonRtmsClass2;
		private System.Windows.Forms.CheckBox checkBoxRtmsEnable;
		private System.Windows.Forms.Label labelRtmsID;
		private System.Windows.Forms.CheckBox checkBoxRtmsSpeed85;
		private System.Windows.Forms.CheckBox checkBoxRtmsHeadway;
		private System.Windows.Forms.CheckBox checkBoxRtmsGap;
		private System.Windows.Forms.TextBox textBoxRtmsHlp;
		/// <summary>
		/// Written to RI only when the model reports isRtmsSupported. The same check guards
		/// numericUpDownRtmsMsgPeriod, which is written to TA.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDownRtmsID;
		private System.Windows.Forms.Label labelRtmsGapWarn;
		private System.Windows.Forms.Label labelRtmsClassWarn;
		private System.Windows.Forms.Label labelRtmsHwdyWarn;
		private System.Windows.Forms.Label labelRtmsWarnS85;
		private System.Windows.Forms.CheckBox checkBoxRtmsDebug;
		private System.Windows.Forms.TabPage tabPageDataScaling;
		private System.Windows.Forms.Label labelLnScale5;
		private System.Windows.Forms.Label labelLnScale4;
		private System.Windows.Forms.Label labelLnScale3;
		private System.Windows.Forms.Label labelLnScale2;
		private System.Windows.Forms.Label labelLnScale1;
		/// <summary>
		/// The occupancy scale factors are stored in U1 to U8 as hundredths. The speed scale
		/// factors below are stored the same way in F1 to F8.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDownOccupancyScale8;
		private System.Windows.Forms.NumericUpDown numericUpDownOccupancyScale7;
		private System.Windows.Forms.NumericUpDown numericUpDownOccupancyScale6;
		private System.Windows.Forms.NumericUpDown numericUpDownOccupancyScale5;
		private System.Windows.Forms.NumericUpDown numericUpDownOccupancyScale4;
		private System.Windows.Forms.NumericUpDown numericUpDownOccupancyScale3;
		private System.Windows.Forms.NumericUpDown numericUpDownOccupancyScale2;
		private System.Windows.Forms.NumericUpDown numericUpDownOccupancyScale1;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.NumericUpDown numericUpDownSpeedScale8;
		private System.Windows.Forms.NumericUpDown numericUpDownSpeedScale7;
		private System.Windows.Forms.NumericUpDown numericUpDownSpeedScale6;
		private System.Windows.Forms.NumericUpDown numericUpDownSpeedScale5;
		private System.Windows.Forms.NumericUpDown numericUpDownSpeedScale4;
		private System.Windows.Forms.NumericUpDown numericUpDownSpeedScale3;
		private System.Windows.Forms.NumericUpDown numericUpDownSpeedScale2;
		private System.Windows.Forms.NumericUpDown numericUpDownSpeedScale1;
		private System.Windows.Forms.Label labelLnScale8;
		private System.Windows.Forms.Label labelLnScale7;
		private System.Windows.Forms.Label labelLnScale6;
		private System.Windows.Forms.Button buttonDataScaleReset;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label labelCustomerId;
		/// <summary>
		/// Written to CN through UInt16 and then Int16, so values above 32767 reach the radar as
		/// negative shorts that keep the same bits.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDownCustomerId;
		private System.Windows.Forms.Button buttonReqServerAct;
		private System.Windows.Forms.NumericUpDown numericUpDownRtmsMsgPeriod;
		private System.Windows.Forms.Label labelRtmsMessagePeriod;
		private System.Windows.Forms.Label labelRtmsRtcX3;
		private System.Windows.Forms.CheckBox checkBoxRtmsRealTimeClock;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Button btnReadVTpitchRoll;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Label labelDegC;
		private System.Windows.Forms.Label label55;
		private System.Windows.Forms.Label labelVin;
		private System.Windows.Forms.Label label57;
		private System.Windows.Forms.Label labelRoll;
		private System.Windows.Forms.Label labelPitch;
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.Label label46;
		/// <summary>
		/// ApplyGUI writes this value to SB as a short, after it sets the unit string.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numUpDnSpeedBinWidth;
		private System.Windows.Forms.Label labelSpeedUnits;
		private System.Windows.Forms.TabPage tabPageDiags;
		private System.Windows.Forms.Button btnNetworkDiags;
		private System.Windows.Forms.RichTextBox rtBoxASCIIout;
		private System.Windows.Forms.Button buttonPing;
		private System.Windows.Forms.TextBox textBoxPing;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.RadioButton radioSpeedLaneMinSetback;
		private System.Windows.Forms.RadioButton radioSpeedLaneMaxRange;
		private System.Windows.Forms.ComboBox comboBoxBaud;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.GroupBox groupBoxSerialInterface;
		/// <summary>
		/// ApplyGUI enables termination only when RS485 or RS422 is selected. With RS232 selected
		/// the flag is cleared, even if this box is checked.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxRS485TermEn;
		private System.Windows.Forms.RadioButton radioRS485;
		private System.Windows.Forms.RadioButton radioRS422;
		private System.Windows.Forms.RadioButton radioRS232;
		/// <summary>
		/// RTS/CTS flow control takes effect only with RS232. With any other interface ApplyGUI
		/// clears the flag, whatever this box shows.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxRTSCTSEn;
		/// <summary>
		/// The watchdog timeout is sent in RO only while cbServerConnectionWatchdog is checked.
		/// When the box is unchecked, RO is written as 0.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDownTimeoutRO;
		private Label label4;
		private CheckBox cbServerConnectionWatchdog;
		#endregion

        #region User control stuff
        /// <summary>
        /// Builds the designer controls first, because the later steps change tabs and groups that
        /// InitializeComponent creates.
        /// </summary>
        public SpeedLaneSetupUI()
		{
			InitializeComponent();

            // Remove from form
            if (tabControl1.TabPages.Contains(tabPageHWIO))
            {
                // The tab is taken out of the tab control but not disposed, so its controls stay
                // valid for ApplyGUI to read.
                tabControl1.TabPages.Remove(tabPageHWIO);
            }
			
			// DVR params can be re-included after full model validation.
            textBoxHostName.MaxLength = 19;
            // The DVR schedule group is hidden, but its controls still exist. ApplyGUI still reads
            // cbDVRen whenever that box is enabled.
            groupBoxDVRSchedule.Visible = false;
		}
        #endregion

        #region Events
		/// <summary>
		/// An event to invoke to Set the Remote Display to capture a radar photo.
		/// </summary>
        public event PhotoCapturedHandler photoCaptureEvent;

		/// <summary>
        /// An event to invoke when the settings have been changed and the radar and connection needs to be reset.
		/// </summary>
		public event ResetRadarAndReconnectRequiredHandler resetRadarAndReconnectEvent;

        /// <summary>
        /// An event to invoke when a Save Video button is clicked.
        /// </summary>
        public event VideoButtonHandler videoButtonClick;

        /// <summary>
        /// An event to invoke to save speed lane variables
        /// </summary>
        public event SpeedLaneVariableUpdate speedLaneSaveVariables;

        /// <summary>
        /// An event to invoke to close the Photo Capture form
        /// </summary>
        public event CloseTakePhoto closeTakePhotoForm;
        #endregion

        #region GUI config methods
        /// <summary>
        /// Copies all of the GUI values into the speedlane class.     
        /// </summary>
        public void ApplyGUI()
        {
            // Only the property for the checked mode is set to true. If neither radio button is
            // checked, no operating-mode property is assigned here.
            if (radioSpeedLaneMaxRange.Checked)
            {
                _speedlane.opModeMaxRange = true;
            }
            else if (radioSpeedLaneMinSetback.Checked)
            {
                _speedlane.opModeZeroSetback = true;
            }

            // SelectedItem.ToString() throws NullReferenceException if no unit is selected.
            _speedlane.unitsstr = comboBoxUnits.SelectedItem.ToString();
            // An explicit decimal-to-short cast drops the fraction and throws OverflowException if
            // the value is outside the Int16 range.
            _speedlane["SB"] = (short)numUpDnSpeedBinWidth.Value;

            // Example: 5 minutes and 30 seconds gives 5*60+30 = 330. At 546 minutes and 8 seconds
            // the total is 32768, which passes Int16.MaxValue, so the next check rejects it.
            int tc = (int)(numUpDnSpeedLaneCTCmin.Value * 60 + numUpDnSpeedLaneCTCsec.Value);
            if (tc > Int16.MaxValue)
            {
                MessageBox.Show("Value of time constant is set too high. It cannot be more than " + Int16.MaxValue + " seconds total");
                // Returning here sends nothing to the radar. The operating mode, unit string and
                // SB are already assigned to _speedlane in memory, though.
                return;
            }
            else
            {
                _speedlane["TC"] = (Int16)tc;
            }
            // Assigned only after the time constant passes its check, so a rejected TC also leaves
            // ST unchanged.
            _speedlane["ST"] = (Int16)trackBarSpeedLane300ST.Value;

            _speedlane.multipathRejectOutsideLaneEn = cbRejectOutsideLane.Checked;
            _speedlane.multipathRejectWrongWayEn = cbRejectOppositeDir.Checked;
            _speedlane.multipathRejectMultiPerLaneEn = cbRejectSecondarySameLane.Checked;

            _speedlane["BN"] = (Int16)numericUpDownBN.Value;
            _speedlane["DM"] = (Int16)numUpDnDecimation.Value;

            // Not all radars support these variables
            if (_speedlane.isMinVehAvgSpeedSupported)
            {
                _speedlane["MV"] = (Int16)numUpDnMV.Value;
                _speedlane["OM"] = (Int16)numUpDnOM.Value;
            }

            // RO is written only if the model has that variable. Unchecking the watchdog sends 0
            // rather than skipping the variable, so the radar receives an explicit value.
            if (_speedlane.IsVarROPresent())
            {
                Int16 to = 0;
                if (cbServerConnectionWatchdog.Checked)
                {
                    // Decimal.ToInt16 drops any fraction and throws OverflowException for values
                    // outside the Int16 range.
                    to = Decimal.ToInt16(numericUpDownTimeoutRO.Value);
                }
                _speedlane["RO"] = to;
            }


            if (_speedlane.isRtmsSupported)
            {
                _speedlane["RI"] = (Int16)numericUpDownRtmsID.Value;
                _speedlane["TA"] = (Int16)numericUpDownRtmsMsgPeriod.Value;
                _speedlane.rtmsEn = checkBoxRtmsEnable.Checked;
                _speedlane.rtmsGapEn = checkBoxRtmsGap.Checked;
                _speedlane.rtmsHeadwayEn = checkBoxRtmsHeadway.Checked;
                _speedlane.rtmsSpeed85En = checkBoxRtmsSpeed85.Checked;
                _speedlane.rtmsDebugEn = checkBoxRtmsDebug.Checked;
                _speedlane.rtmsTimestampEn = checkBoxRtmsRealTimeClock.Checked;
                // The RTMS class count is 2 or 4 when those buttons are checked. In every other
                // case it falls back to 6, including when no class button is checked.
                if (radioButtonRtmsClass2.Checked)
                {
                    _speedlane.rtmsNumClasses = 2;
                }
                else if (radioButtonRtmsClass4.Checked)
                {
                    _speedlane.rtmsNumClasses = 4;
                }
                else
                {
                    _speedlane.rtmsNumClasses = 6;
                }

            }


            if (_speedlane.isDataScaleSupported)
            {
                // Scale factors are sent as whole hundredths. A factor of 1.25 becomes 125, and
                // 1.257 becomes 125 because the cast drops 0.7.
                _speedlane["F1"] = (Int16)(numericUpDownSpeedScale1.Value * 100);
                _speedlane["F2"] = (Int16)(numericUpDownSpeedScale2.Value * 100);
                _speedlane["F3"] = (Int16)(numericUpDownSpeedScale3.Value * 100);
                _speedlane["F4"] = (Int16)(numericUpDownSpeedScale4.Value * 100);
                _speedlane["F5"] = (Int16)(numericUpDownSpeedScale5.Value * 100);
                _speedlane["F6"] = (Int16)(numericUpDownSpeedScale6.Value * 100);
                _speedlane["F7"] = (Int16)(numericUpDownSpeedScale7.Value * 100);
                _speedlane["F8"] = (Int16)(numericUpDownSpeedScale8.Value * 100);

                _speedlane["U1"] = (Int16)(numericUpDownOccupancyScale1.Value * 100);
                _speedlane["U2"] = (Int16)(numericUpDownOccupancyScale2.Value * 100);
                _speedlane["U3"] = (Int16)(numericUpDownOccupancyScale3.Value * 100);
                _speedlane["U4"] = (Int16)(numericUpDownOccupancyScale4.Value * 100);
                _speedlane["U5"] = (Int16)(numericUpDownOccupancyScale5.Value * 100);
                _speedlane["U6"] = (Int16)(numericUpDownOccupancyScale6.Value * 100);
                _speedlane["U7"] = (Int16)(numericUpDownOccupancyScale7.Value * 100);
                _speedlane["U8"] = (Int16)(numericUpDownOccupancyScale8.Value * 100);
            }

            if (_speedlane.isCustomerIdSupported)
            {
                // Example: 40000 passes the UInt16 cast, and the unchecked cast to Int16 turns it
                // into 40000-65536 = -25536.
                _speedlane["CN"] = (Int16)(UInt16)numericUpDownCustomerId.Value;
            }

            // The IP address, netmask and gateway strings are copied on every call, without a
            // feature check and without checking their format.
            _speedlane.updateOrAddVar("ipaddr", textBoxIP.Text);
            _speedlane.updateOrAddVar("ipmask", textBoxNetMask.Text);
            _speedlane.updateOrAddVar("ipgw", textBoxGW.Text);

            if (_speedlane.isStaticDNSSupported)
            {
                _speedlane.updateOrAddVar("ipdns", textBoxDNS.Text);
            }

            _speedlane.updateOrAddVar("hostname", textBoxHostName.Text);

            // The APN, PPP user name and PPP password are copied only when the model reports
            // isModemSupported. The PPP debug flag is copied under the same check.
            if (_speedlane.isModemSupported)
            {
                _speedlane.updateOrAddVar("APN", textBoxAPN.Text);
                _speedlane.updateOrAddVar("pppUser", textBoxPPPUser.Text);
                _speedlane.updateOrAddVar("pppPass", textBoxPPPPass.Text);
                _speedlane.pppDebugEn = checkBoxPppDebug.Checked;
            }

            // The call interval and the two modem power flags are guarded by
            // isCallIntervalSupported. This check is separate from isModemSupported.
            if (_speedlane.isCallIntervalSupported)
            {
                _speedlane["CI"] = (Int16)numericUpDownCallIvl.Value;
                _speedlane.mdmEnable = checkBoxMdmEnable.Checked;
                _speedlane.mdmAutoOff = checkBoxMdmPwr.Checked;
            }

            if (_speedlane.isHRServerSupported)
            {
                // The server name is stored before the port is checked. A bad port therefore
                // leaves the new name in the model but sends nothing.
                _speedlane.updateOrAddVar("hrserver", textBoxServerName.Text);
                UInt16 portNum = 0;
                // If parsing fails, whether from empty text, letters, or a number above 65535,
                // the user is told and nothing is written.
                if (!UInt16.TryParse(textBoxServerPort.Text,out portNum))
                {
                    MessageBox.Show("Server port must be a number from 0 to " + UInt16.MaxValue + ".");
                    return;
                }
                // The parsed port is stored as a short with the same bits. Port 8080 stays 8080,
                // while 50000 becomes 50000-65536 = -15536.
                _speedlane["SP"] = (Int16)portNum;
            }

            // dvrEn is touched only while cbDVRen is enabled. A disabled box leaves the model's
            // value as it was.
            if (cbDVRen.Enabled)
            {
                _speedlane.dvrEn = cbDVRen.Checked;
            }

            // Runs before the scan of updated variables below, so any variables it marks as
            // updated go out in the same write.
            vehicleClassUserCtrl1.applyVals();

            #region serial port config
            // Unboxing SelectedItem throws NullReferenceException when nothing is selected and
            // InvalidCastException when the item is not an int.
            _speedlane.baudratePRI = (int)comboBoxPRIBaud.SelectedItem;
            if (_speedlane.isSW_RS232RS485CfgSupported)
            {
                // Each radio button can only set its own flag to true. None of the three interface
                // flags is set to false here.
                if (radioRS232.Checked) { _speedlane.priSerialRS232En = true; }
                if (radioRS422.Checked) { _speedlane.priSerialRS422FullDuplexEn = true; }
                if (radioRS485.Checked) { _speedlane.priSerialRS485HalfDuplexEn = true; }
                if ((radioRS485.Checked || radioRS422.Checked) && checkBoxRS485TermEn.Checked)
                {
                    _speedlane.priSerialRS485TermEnable = true;
                }
                else
                {
                    _speedlane.priSerialRS485TermEnable = false;
                }

                if (radioRS232.Checked && checkBoxRTSCTSEn.Checked)
                {
                    _speedlane.priSerialRS232FlowControlEnable = true;
                }
                else
                {
                    _speedlane.priSerialRS232FlowControlEnable = false;
                }
            }

            // These four lists are filled in pairs: intNames[i] goes with intVals[i], and
            // stringNames[i] goes with stringVals[i].
            List<string> intNames = new List<string>();
            List<Int16> intVals = new List<Int16>();
            List<string> stringNames = new List<string>();
            List<string> stringVals = new List<string>();
            bool needsReset = false;
            // The returned config is looked up by variable name, both for the names from
            // getConfigVarNames and for SF below.
            radar_generic.RadarConfig allcfgs = _speedlane.GetAllConfig();
            foreach (string name in _speedlane.getConfigVarNames())
            {
                // Only variables marked IsUpdated are sent. IsStrVar decides whether the value
                // comes from Data or from StrData.
                if (allcfgs[name].IsUpdated)
                {
                    if (!allcfgs[name].IsStrVar)
                    {
                        intNames.Add(name);
                        intVals.Add(allcfgs[name].Data);
                    }
                    else
                    {
                        stringNames.Add(name);
                        stringVals.Add(allcfgs[name].StrData);

                    }
                }
            }
            #endregion



            // The reset decision comes only from the model's isRestartRequired flag. The SF check
            // below chooses the prompt text but does not set needsReset.
            if (_speedlane.isRestartRequired)
            {
                needsReset = true;
            }

            // re-initializing the BGC is VITAL for proper components to be used.
            string prompt = string.Empty;
            // The prompt text is chosen here, but the callback shows it only when needsReset is
            // true. A changed operating mode (SF) requires a reset, so its prompt is shown.
            if (allcfgs["SF"].IsUpdated)
            {
                prompt = "You have changed the operating mode of the radar.\nYou must reset the radar and and reconnect to the radar to properly initialize this program.\nYou MUST also re-initialize the background clutter in the radar when you reconnect.\n\nDisconnect & Reconnect Now?";
            }
            else if(needsReset)
            {
                prompt = "You changed a configuration value that requires a reboot to take effect. Reboot now and reconnect?";
            }

            // When nothing is marked updated, the user is told and ApplyGUI returns before the
            // write, so the reset callback never runs.
            if (intNames.Count == 0 && stringNames.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show("There are no changes to save.");
                return;
            }

            try
            {
                // The write receives the separate int and string arrays, the callback, needsReset
                // and prompt. The callback takes the same two values, needsReset and prompt, as
                // its parameters.
                _speedlane.SmartWriteRadarVars(intNames.ToArray(), intVals.ToArray(), stringNames.ToArray(), stringVals.ToArray(), CompleteSmartWriteWithRadarResetQuestion, needsReset, prompt);
            }
            catch (Exception ex)
            {
                // The error message is shown through Invoke, so it runs on the control's UI
                // thread. Invoke also works when ApplyGUI is already on that thread.
                this.Invoke(new MethodInvoker(() =>
                {
                    MessageBox.Show("Exception caught in writing vars to radar: err=" + ex.Message);
                }));
            }
            

        }

        /// <summary>
        /// Called after a successful smart write to the radar.
        /// Asks the user if the radar needs to be reset in order to apply the configs.
        /// </summary>
        private void CompleteSmartWriteWithRadarResetQuestion(bool needsReset, string prompt)
        {
            // When no reset is needed the callback does nothing, even if a prompt string was
            // passed.
            if (needsReset)
            {
                // When called off the UI thread, the method calls itself again through Invoke with
                // the same arguments and then returns. This way the dialog is shown only on the UI
                // thread.
                if (this.InvokeRequired)
                {
                    this.Invoke((CallbackDelegate)CompleteSmartWriteWithRadarResetQuestion, new object[] { needsReset, prompt});
                    return;
                }

                // Answering No leaves the radar and connection as they are. The values already
                // written stay on the radar, but settings that need a reboot do not take effect
                // yet.
                if (MessageBox.Show(prompt, "Question?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Invoke the reset and reconnect event
                    if (resetRadarAndReconnectEvent != null)
                    {
                        // Raised only if there is at least one subscriber. Otherwise a Yes answer
                        // has no further effect here.
                        resetRadarAndReconnectEvent();
                    }
                }
            }
        }
        #endregion 
    }
}
