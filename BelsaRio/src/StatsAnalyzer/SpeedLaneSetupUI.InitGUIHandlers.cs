/*
 * Fills a radar speed-lane setup control from one device object (`_speedlane`) and keeps its
 * controls consistent while the user edits them. `InitGUI` moves the out-of-band text subscription
 * to the given device. It then enables, hides or removes controls and tabs according to the
 * device's capability flags, and copies the device's numeric variables (read by two-letter key)
 * and string variables into them. The remaining handlers keep paired controls in step, such as the
 * track bar and its numeric box or DHCP versus static addressing. They also raise this control's
 * own events for photo, video and save, and send ASCII diagnostic commands through
 * `_speedlane.comm`. `Dispose` detaches the device subscription that `InitGUI` made.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using BelsaRio.DAL;
using BelsaRio.Models;
using BelsaRio.Models.Comm;

namespace BelsaRio.StatsAnalyzer
{
    public partial class SpeedLaneSetupUI : UserControl
    {
        /// <summary>
        /// Can be called again with another device. The old device's `RadarEventOOBdata`
        /// subscription is removed before the new one is added, so `rtBoxASCIIout` only ever
        /// receives text from the current device.
        /// </summary>
        public void InitGUI(radar_speedlane speedlane)
        {
            if (_speedlane != null)
            {
                _speedlane.comm.RadarEventOOBdata -= comm_RadarEventOOBdata;
            }
            _speedlane = speedlane;
            _speedlane.comm.RadarEventOOBdata += comm_RadarEventOOBdata;
            // Detaching the login handler keeps the `Checked` assignment further down from running
            // it, which would show its warning box during loading. It is re-added only inside the
            // `isUsersAllowed` branch, so repeated calls leave it attached once.
            checkBoxDoUserLogin.CheckedChanged -= new System.EventHandler(this.checkBoxDoUserLogin_CheckedChanged);
            comboBoxUnits.SelectedValueChanged -= new System.EventHandler(this.comboBoxUnits_SelectedIndexChanged);

            // The two operating-mode radios are enabled only when the device reports zero-setback
            // mode as available. Otherwise the user cannot switch modes here.
            if (!_speedlane.IsZeroSetbackModeAvail)
            {
                this.radioSpeedLaneMaxRange.Enabled = false;
                this.radioSpeedLaneMinSetback.Enabled = false;
            }
            else
            {
                this.radioSpeedLaneMaxRange.Enabled = true;
                this.radioSpeedLaneMinSetback.Enabled = true;
            }

            BelsaRio.Models.Comm.radarTypeEnum radarType = _speedlane.radarType;
            // For `SPEEDLANEPRO` the minimum-setback radio and `label48` are hidden, on top of the
            // enable rule above.
            if (radarType.Equals(BelsaRio.Models.Comm.radarTypeEnum.SPEEDLANEPRO))
            {
                this.radioSpeedLaneMinSetback.Visible = false;
                label48.Visible = false;
            }
            // Watchdog variable `RO`: 0 means off, and any other value is a timeout. A non-zero
            // value is clamped into the control's range before assignment, because
            // `NumericUpDown.Value` throws outside `Minimum`..`Maximum`. For example, -5 (or 1)
            // becomes `Minimum` = 1.
            if (_speedlane.IsVarROPresent())
            {
                this.cbServerConnectionWatchdog.Enabled = true;
                short val = _speedlane["RO"];
                if (val.Equals(0))
                {
                    this.cbServerConnectionWatchdog.Checked = false;
                    this.numericUpDownTimeoutRO.Enabled = false;
                    this.numericUpDownTimeoutRO.Minimum = 0;
                    this.numericUpDownTimeoutRO.Value = 0;
                }
                else
                {
                    // `Minimum` is raised to 1 before `Value` is set. A control left at 0 by an
                    // earlier call is pulled up to 1 automatically, and 1 is then the lower clamp
                    // bound.
                    this.numericUpDownTimeoutRO.Minimum = 1;
                    this.cbServerConnectionWatchdog.Checked = true;
                    this.numericUpDownTimeoutRO.Enabled = true;
                    if (val <= this.numericUpDownTimeoutRO.Minimum)
                    {
                        val = Decimal.ToInt16(this.numericUpDownTimeoutRO.Minimum);
                    }
                    else if (val > this.numericUpDownTimeoutRO.Maximum)
                    {
                        val = Decimal.ToInt16(this.numericUpDownTimeoutRO.Maximum);
                    }
                    this.numericUpDownTimeoutRO.Value = val;
                }
            }
            else
            {
                // When the device has no `RO` variable, the timeout is zeroed and both the box and
                // its checkbox are disabled, so no watchdog value can be edited.
                this.numericUpDownTimeoutRO.Minimum = 0;
                this.numericUpDownTimeoutRO.Value = 0;
                this.numericUpDownTimeoutRO.Enabled = false;
                this.cbServerConnectionWatchdog.Enabled = false;
            }

            this.radioSpeedLaneMaxRange.Checked = _speedlane.opModeMaxRange;
            this.radioSpeedLaneMinSetback.Checked = _speedlane.opModeZeroSetback;
            this.cbRejectOutsideLane.Checked = _speedlane.multipathRejectOutsideLaneEn;
            this.cbRejectOppositeDir.Checked = _speedlane.multipathRejectWrongWayEn;
            this.cbRejectSecondarySameLane.Checked = _speedlane.multipathRejectMultiPerLaneEn;
            //speed data page
            this.numUpDnSpeedBinWidth.Value = _speedlane["SB"];
            this.labelSpeedUnits.Text = _speedlane.unitsstr;
            this.numericUpDownBN.Value = _speedlane["BN"];
            this.numUpDnDecimation.Value = _speedlane["DM"];
            if (_speedlane.isMinVehAvgSpeedSupported == true)
            {
                this.groupBoxMinVehAvgSpeed.Enabled = true;
                // `MV` is widened through `int` to `decimal`. `OM` is read right after it and only
                // while the minimum-average-speed group is supported.
                this.numUpDnMV.Value = (decimal)(int)_speedlane["MV"];
                this.numUpDnOM.Value = _speedlane["OM"];

            }
            else
            {
                this.groupBoxMinVehAvgSpeed.Enabled = false;
            }

#region //network stuff
            // The hostname goes both to the read-only label and to the editable text box through
            // one chained assignment.
            this.labelAvahiname.Text = this.textBoxHostName.Text = _speedlane.getStrVar("hostname");
            this.textBoxIP.Text = _speedlane.getStrVar("ipaddr");
            this.textBoxGW.Text = _speedlane.getStrVar("ipgw");
            this.textBoxNetMask.Text = _speedlane.getStrVar("ipmask");
            // The DNS box is filled only when static DNS is supported. Otherwise it keeps whatever
            // text it already had.
            if (_speedlane.isStaticDNSSupported)
            {
                this.textBoxDNS.Text = _speedlane.getStrVar("ipdns");
            }

            // Modem fields and the server name/port boxes are enabled here. The
            // `isHRServerSupported` check further down can disable the server boxes again, so that
            // later check decides their final state when the server is unsupported.
            if (_speedlane.isModemSupported)
            {
                this.textBoxAPN.Enabled = this.textBoxPPPUser.Enabled = this.textBoxPPPPass.Enabled = this.checkBoxPppDebug.Enabled = true;
                this.textBoxServerName.Enabled = this.textBoxServerPort.Enabled = true;
                this.textBoxAPN.Text = _speedlane.getStrVar("APN");
                this.textBoxPPPUser.Text = _speedlane.getStrVar("pppUser");
                this.textBoxPPPPass.Text = _speedlane.getStrVar("pppPass");
                if (_speedlane.pppDebugEn)
                {
                    checkBoxPppDebug.Checked = true;
                }
                else
                {
                    checkBoxPppDebug.Checked = false;
                }
            }
            else
            {
                this.textBoxAPN.Enabled = this.textBoxPPPUser.Enabled = this.textBoxPPPPass.Enabled = this.checkBoxPppDebug.Enabled = false;
            }

            // Call-interval and modem power controls are shown only when call intervals are
            // supported. Their checkboxes can be toggled only when a modem is also supported, but
            // they always mirror `mdmEnable` and `mdmAutoOff`.
            if (_speedlane.isCallIntervalSupported)
            {
                this.checkBoxMdmPwr.Visible = this.checkBoxMdmEnable.Visible = this.numericUpDownCallIvl.Visible = this.labelCallIterval.Visible = this.labelCallIvlMinutes.Visible = true;
                if (_speedlane.isModemSupported)
                {
                    this.checkBoxMdmEnable.Enabled = this.checkBoxMdmPwr.Enabled = true;
                }
                else
                {
                    this.checkBoxMdmEnable.Enabled = this.checkBoxMdmPwr.Enabled = false;
                }
                // `CI` is assigned directly, so a value outside `numericUpDownCallIvl`'s range
                // throws.
                this.numericUpDownCallIvl.Value = _speedlane["CI"];
                if (_speedlane.mdmEnable)
                {
                    checkBoxMdmEnable.Checked = true;
                }
                else
                {
                    checkBoxMdmEnable.Checked = false;
                }
                if (_speedlane.mdmAutoOff)
                {
                    checkBoxMdmPwr.Checked = true;
                }
                else
                {
                    checkBoxMdmPwr.Checked = false;
                }
            }
            else
            {
                this.checkBoxMdmPwr.Visible = this.checkBoxMdmEnable.Visible = this.numericUpDownCallIvl.Visible = this.labelCallIterval.Visible = this.labelCallIvlMinutes.Visible = false;
            }


            if (_speedlane.isHRServerSupported)
            {
                this.textBoxServerName.Text = _speedlane.getStrVar("hrserver");
                // The port is cast to `UInt16` in the default unchecked context, so a negative
                // stored short shows as its unsigned form. For example, -1 displays as 65535.
                this.textBoxServerPort.Text = ((UInt16)_speedlane["SP"]).ToString();
            }
            else
            {
                this.textBoxServerName.Enabled = this.textBoxServerPort.Enabled = false;
            }
            // With DHCP the address boxes are disabled but keep the values just loaded. Static
            // mode enables them, and DNS only if static DNS is supported.
            if (_speedlane.isUsingDHCP)
            {
                this.radioIPviaDHCP.Checked = true;
                this.radioStaticIP.Checked = false;
                this.textBoxIP.Enabled = this.textBoxNetMask.Enabled = this.textBoxGW.Enabled = false; this.textBoxDNS.Enabled = false;
            }
            else
            {
                this.radioIPviaDHCP.Checked = false;
                this.radioStaticIP.Checked = true;
                this.textBoxIP.Enabled = this.textBoxNetMask.Enabled = this.textBoxGW.Enabled = true;
                if (_speedlane.isStaticDNSSupported)
                {
                    this.textBoxDNS.Enabled = true;
                }
            }

#endregion
#region
            // Photo and video buttons are shown only when the device reports camera snapshot or
            // video stream support.
            if (_speedlane.isCameraSnapSupported)
            {
                this.buttonPhoto.Visible = true;
            }
            else
            {
                this.buttonPhoto.Visible = false;
            }

            if (_speedlane.isVideoStreamSupported)
            {
                this.buttonVideo.Visible = true;
            }
            else
            {
                this.buttonVideo.Visible = false;
            }
#endregion
#region // Acquisition & Response
            // `TC` is a count of seconds split into minutes and seconds by integer division. For
            // example, 125 gives 2 min and 5 s.
            Int16 tc300 = _speedlane["TC"];
            this.numUpDnSpeedLaneCTCmin.Value = (decimal)(tc300 / 60);
            this.numUpDnSpeedLaneCTCsec.Value = tc300 % 60;

            // The device's `ST` value is never clamped. Instead the ranges of both controls are
            // widened to include it. For example, if `ST` = 120 and the track bar maximum is 100,
            // the maximum becomes 120. The track bar is widened before the numeric box is set
            // because `numUpDnSpeedLaneST_ValueChanged` copies the value into the track bar.
            Int16 st300 = _speedlane["ST"];

            if (st300 > this.trackBarSpeedLane300ST.Maximum)
            {
                this.trackBarSpeedLane300ST.Maximum = st300;
            }
            if (st300 < this.trackBarSpeedLane300ST.Minimum)
            {
                this.trackBarSpeedLane300ST.Minimum = st300;
            }
            this.trackBarSpeedLane300ST.Value = st300;

            if (st300 > this.numUpDnSpeedLaneST.Maximum)
            {
                this.numUpDnSpeedLaneST.Maximum = st300;
            }
            if (st300 < this.numUpDnSpeedLaneST.Minimum)
            {
                this.numUpDnSpeedLaneST.Minimum = st300;
            }
            this.numUpDnSpeedLaneST.Value = st300;

            // The unit names are added only on the first call. The selected index is the numeric
            // value of `_speedlane.units`, so entries in `radarunitstringarr` are matched to that
            // enum by position.
            if (this.comboBoxUnits.Items.Count == 0)
            {
                this.comboBoxUnits.Items.AddRange(_speedlane.radarunitstringarr);
            }
            this.comboBoxUnits.SelectedIndex = (int)_speedlane.units;

#endregion

            // Holds the DVR recording hours first and is reused further down to hold the RTMS
            // class count.
            int RecordingHrs;
            #region //COMMON GUI ELEMENTS
            // `cbDVRen` mirrors `dvrEn` whether or not DVR is supported. When DVR is unsupported
            // the checkbox is only disabled, and the recording time shows "0".
            if (_speedlane.isDVRSupported)
            {
                cbDVRen.Enabled = true;
                cbDVRen.Checked = _speedlane.dvrEn;
                RecordingHrs = _speedlane.GetRecordingHrs();
                labelRecordingTimeHrs.Text = RecordingHrs.ToString();
                this.comboBoxDVRresFps.SelectedIndex = 0;
                this.buttonDownloadVideo.Enabled = true;
            }
            else
            {
                cbDVRen.Enabled = false;
                cbDVRen.Checked = _speedlane.dvrEn;
                this.buttonDownloadVideo.Enabled = false;
                labelRecordingTimeHrs.Text = "0";
            }
            // The user panel is enabled only when login is required. It is rebuilt only when the
            // user query succeeds: it is cleared first so repeated calls do not duplicate entries.
            // If the query fails, the previous contents stay.
            if (_speedlane.isUsersAllowed)
            {
                this.checkBoxDoUserLogin.Checked = _speedlane.isLoginRequired;
                if (_speedlane.isLoginRequired)
                {
                    this.flowPanelUsers.Enabled = true;
                }
                else
                {
                    this.flowPanelUsers.Enabled = false;
                }

                speedLanePreformedQueries.speedLaneUser[] user;
                if (_speedlane.SpeedLaneUsers(out user))
                {
                    this.flowPanelUsers.Controls.Clear();
                    foreach (speedLanePreformedQueries.speedLaneUser u in user)
                    {
                        System.Windows.Forms.Label lbl = new System.Windows.Forms.Label();
                        lbl.Text = u.name;
                        this.flowPanelUsers.Controls.Add(lbl);
                        // Each delete button carries its user record in `Tag`.
                        // `buttonDelUser_Click` reads that record back to build the command text.
                        System.Windows.Forms.Button bt = new System.Windows.Forms.Button();
                        bt.Name = u.name;
                        bt.Tag = u;
                        bt.Click += buttonDelUser_Click;
                        bt.Text = "Delete User:" + u.name;
                        this.flowPanelUsers.Controls.Add(bt);
                        this.flowPanelUsers.SetFlowBreak(bt, true);
                    }
                    System.Windows.Forms.Button bt2 = new System.Windows.Forms.Button();
                    bt2.Name = "AddNewUser";
                    bt2.Click += buttonAddUser_Click;
                    bt2.Text = "+ Add New User";
                    this.flowPanelUsers.Controls.Add(bt2);
                    this.flowPanelUsers.SetFlowBreak(bt2, true);
                }
                this.checkBoxDoUserLogin.CheckedChanged += new System.EventHandler(this.checkBoxDoUserLogin_CheckedChanged);
            }
            this.vehicleClassUserCtrl1.initializeVals(_speedlane);
            // Attached only after `SelectedIndex` was set above, so the initial selection does not
            // run `comboBoxUnits_SelectedIndexChanged` and write back to `unitsstr`.
            this.comboBoxUnits.SelectedIndexChanged += new System.EventHandler(this.comboBoxUnits_SelectedIndexChanged);

            // RTMS settings: the message-composition group and the ID and period boxes are usable
            // only while RTMS is enabled. When RTMS is unsupported, the whole tab is removed,
            // after a `Contains` check so a repeated call does not try to remove it twice.
            if (_speedlane.isRtmsSupported)
            {
                numericUpDownRtmsID.Value = _speedlane["RI"];
                numericUpDownRtmsMsgPeriod.Value = _speedlane["TA"];
                checkBoxRtmsEnable.Checked = _speedlane.rtmsEn;
                checkBoxRtmsGap.Checked = _speedlane.rtmsGapEn;
                checkBoxRtmsHeadway.Checked = _speedlane.rtmsHeadwayEn;
                checkBoxRtmsSpeed85.Checked = _speedlane.rtmsSpeed85En;
                checkBoxRtmsDebug.Checked = _speedlane.rtmsDebugEn;
                checkBoxRtmsRealTimeClock.Checked = _speedlane.rtmsTimestampEn;
                labelRtmsGapWarn.Visible = checkBoxRtmsGap.Checked;
                RecordingHrs = _speedlane.rtmsNumClasses;
                // Only class counts 2, 4 and 6 select a radio. Any other count leaves the three
                // radios as they were.
                switch (RecordingHrs)
                {
                    case 2:
                        this.radioButtonRtmsClass2.Checked = true;
                        break;
                    case 4:
                        this.radioButtonRtmsClass4.Checked = true;
                        break;
                    case 6:
                        this.radioButtonRtmsClass6.Checked = true;
                        break;
                    default:
                        break;
                }
                if (this.checkBoxRtmsEnable.Checked)
                {
                    this.groupBoxRtmsMsgComp.Enabled = true;
                    this.numericUpDownRtmsID.Enabled = true;
                    this.numericUpDownRtmsMsgPeriod.Enabled = true;
                }
                else
                {
                    this.groupBoxRtmsMsgComp.Enabled = false;
                    this.numericUpDownRtmsID.Enabled = false;
                    this.numericUpDownRtmsMsgPeriod.Enabled = false;
                }
            }
            else
            {
                this.groupBoxRtmsMsgComp.Enabled = false;
                if(tabControl1.TabPages.Contains(tabPageRtms))
                {
                    tabControl1.TabPages.Remove(tabPageRtms);
                }
            }

            // Scale factors are stored as hundredths, so 150 shows as 1.50 and 100 shows as 1.00.
            // When all sixteen factors equal 100 (every scale is 1.00), the tab is removed.
            // `showDataScaleTab` can bring it back.
            if (_speedlane.isDataScaleSupported)
            {
                this.numericUpDownSpeedScale1.Value = _speedlane["F1"] / 100.0m;
                this.numericUpDownSpeedScale2.Value = _speedlane["F2"] / 100.0m;
                this.numericUpDownSpeedScale3.Value = _speedlane["F3"] / 100.0m;
                this.numericUpDownSpeedScale4.Value = _speedlane["F4"] / 100.0m;
                this.numericUpDownSpeedScale5.Value = _speedlane["F5"] / 100.0m;
                this.numericUpDownSpeedScale6.Value = _speedlane["F6"] / 100.0m;
                this.numericUpDownSpeedScale7.Value = _speedlane["F7"] / 100.0m;
                this.numericUpDownSpeedScale8.Value = _speedlane["F8"] / 100.0m;
                this.numericUpDownOccupancyScale1.Value = _speedlane["U1"] / 100.0m;
                this.numericUpDownOccupancyScale2.Value = _speedlane["U2"] / 100.0m;
                this.numericUpDownOccupancyScale3.Value = _speedlane["U3"] / 100.0m;
                this.numericUpDownOccupancyScale4.Value = _speedlane["U4"] / 100.0m;
                this.numericUpDownOccupancyScale5.Value = _speedlane["U5"] / 100.0m;
                this.numericUpDownOccupancyScale6.Value = _speedlane["U6"] / 100.0m;
                this.numericUpDownOccupancyScale7.Value = _speedlane["U7"] / 100.0m;
                this.numericUpDownOccupancyScale8.Value = _speedlane["U8"] / 100.0m;
                if (_speedlane["F1"] == 100 && _speedlane["F2"] == 100 && _speedlane["F3"] == 100 && _speedlane["F4"] == 100 &&
                   _speedlane["F5"] == 100 && _speedlane["F6"] == 100 && _speedlane["F7"] == 100 && _speedlane["F8"] == 100 &&
                   _speedlane["U1"] == 100 && _speedlane["U2"] == 100 && _speedlane["U3"] == 100 && _speedlane["U4"] == 100 &&
                   _speedlane["U5"] == 100 && _speedlane["U6"] == 100 && _speedlane["U7"] == 100 && _speedlane["U8"] == 100)
                {
                    tabControl1.TabPages.Remove(tabPageDataScaling);
                }
            }
            else
            {
                tabControl1.TabPages.Remove(tabPageDataScaling);
            }

            if (_speedlane.isCustomerIdSupported)
            {
                this.labelCustomerId.Visible = true;
                this.numericUpDownCustomerId.Visible = true;
                // `CN` is cast to `ushort` before assignment, so a negative stored short becomes a
                // large positive ID.
                this.numericUpDownCustomerId.Value = (ushort)_speedlane["CN"];
            }
            else
            {
                this.labelCustomerId.Visible = false;
                this.numericUpDownCustomerId.Visible = false;
            }

            // The baud list is rebuilt on every call from the device's supported rates, so it
            // never holds rates from a previously loaded device. The current primary rate is then
            // selected from it.
            this.comboBoxPRIBaud.Items.Clear();
            foreach (int br in _speedlane.supportedBaudRates)
            {
                this.comboBoxPRIBaud.Items.Add(br);
            }
            this.comboBoxPRIBaud.SelectedItem = _speedlane.baudratePRI;

            // Without software-selectable serial mode, the group is disabled and RS-232 is forced
            // on. The RTS/CTS checkbox is left unchanged in that case.
            if (_speedlane.isSW_RS232RS485CfgSupported)
            {
                this.groupBoxSerialInterface.Enabled = true;
                this.radioRS232.Checked = _speedlane.priSerialRS232En;
                this.radioRS422.Checked = _speedlane.priSerialRS422FullDuplexEn;
                this.radioRS485.Checked = _speedlane.priSerialRS485HalfDuplexEn;
                this.checkBoxRS485TermEn.Checked = _speedlane.priSerialRS485TermEnable;
                this.checkBoxRTSCTSEn.Checked = _speedlane.priSerialRS232FlowControlEnable;
            }
            else
            {
                this.groupBoxSerialInterface.Enabled = false;
                this.radioRS232.Checked = true;
                this.radioRS422.Checked = false;
                this.radioRS485.Checked = false;
                this.checkBoxRS485TermEn.Checked = false;
            }
            #endregion
        }

        /// <summary>
        /// Can be raised off the UI thread. `Invoke` re-runs this same method on the control's
        /// thread, and the calling thread waits until the text has been appended. Scrolling to the
        /// caret keeps the newest output visible.
        /// </summary>
        private void comm_RadarEventOOBdata(object sender, RadarCommEventArgs e)
        {
            //check if back calling on main thread
            if (this.rtBoxASCIIout.InvokeRequired)
            {
                this.rtBoxASCIIout.Invoke(new BelsaRio.DAL.Comm.radarthd_RadarEventDelegate(comm_RadarEventOOBdata), new object[] { sender, e });
                return;
            }
            rtBoxASCIIout.AppendText(e.oobdata);
            rtBoxASCIIout.ScrollToCaret();
        }

        /// <summary>
        /// Re-adds the scaling tab (at the end of the tab list) if `InitGUI` removed it, and
        /// selects it. Returns false, changing nothing, when the device does not support data
        /// scaling.
        /// </summary>
        public bool showDataScaleTab()
        {
            if (_speedlane.isDataScaleSupported)
            {
                if (!tabControl1.TabPages.Contains(tabPageDataScaling))
                {
                    tabControl1.TabPages.Add(tabPageDataScaling);
                }
                tabControl1.SelectedTab = tabPageDataScaling;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes the chosen unit name into the device object, not only the label. It then
        /// reinitialises the vehicle class control so it can refresh for the new units.
        /// </summary>
        private void comboBoxUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            _speedlane.unitsstr = comboBoxUnits.SelectedItem.ToString();
            labelSpeedUnits.Text = comboBoxUnits.SelectedItem.ToString();
            this.vehicleClassUserCtrl1.initializeVals(_speedlane);
        }
        /// <summary>
        /// Only tells the user the ASCII command to type. Nothing is sent to the radar.
        /// </summary>
        private void buttonAddUser_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Users can only be added via ASCII command. Issue following command:" + Environment.NewLine +
                "adduser:<name> <password> 255");
        }
        /// <summary>
        /// The user comes from the button's `Tag` set in `InitGUI`. As with adding, only the
        /// command text is shown and nothing is sent.
        /// </summary>
        private void buttonDelUser_Click(object sender, EventArgs e)
        {
            speedLanePreformedQueries.speedLaneUser user = (speedLanePreformedQueries.speedLaneUser)((sender as System.Windows.Forms.Button).Tag);
            MessageBox.Show("Users can only be deleted via ASCII command. Issue following command:" + Environment.NewLine +
                "deluser:" + user.name);
        }

        private void checkBox38_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void radioStaticIP_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioStaticIP.Checked)
            {
                this.textBoxIP.Enabled = this.textBoxNetMask.Enabled = this.textBoxGW.Enabled = true;
                if(_speedlane.isStaticDNSSupported)
                {this.textBoxDNS.Enabled = true;}
            }
            else
            {
                this.textBoxIP.Enabled = this.textBoxNetMask.Enabled = this.textBoxGW.Enabled = false; this.textBoxDNS.Enabled = false;
                this.textBoxIP.Text = this.textBoxGW.Text = this.textBoxNetMask.Text = this.textBoxDNS.Text = "0.0.0.0";
            }
        }

        /// <summary>
        /// Asks the device to capture the current scene as background clutter and reports failure
        /// in a message box.
        /// </summary>
        private void buttonBgc_Click(object sender, EventArgs e)
        {
            if (_speedlane.doBGC() != true)
            {
                MessageBox.Show("Failed to set BGC");
                return;
            }
            MessageBox.Show("Background field clutter set to current view visible to radar.\nThis will now auto-compensate with the time constant set above.");
        }
        /// <summary>
        /// `closeTakePhotoForm` accumulates one close callback per photo viewer opened by
        /// `buttonPhoto_Click`. One call reaches all of them, and the null check covers the case
        /// where none was opened.
        /// </summary>
        public void CloseTakePhotoForms()
        {
            if (closeTakePhotoForm != null)
            {
                closeTakePhotoForm();
            }
        }

        /// <summary>
        /// Photos are refused while DVR recording is on. Each click creates a new viewer and adds
        /// its close callback and capture event to this control's delegates.
        /// </summary>
        private void buttonPhoto_Click(object sender, EventArgs e)
        {
            if (_speedlane.dvrEn == true)
            {
                MessageBox.Show("Video is currently being recorded and a photograph cannot be taken. Please stop the recording first via Camera tab.");
            }
            else
            {
                radar_generic rv = (radar_generic)_speedlane;
                PhotoViewer frm = new PhotoViewer(rv);
                closeTakePhotoForm += new CloseTakePhoto(frm.OnCloseTakePhotoForms);
                frm.photoCapturedEvent +=new PhotoViewer.PhotoCapturedHandler(frm_photoCapturedEvent);

                frm.Show();
            }
        }
        /// <summary>
        /// Re-raises a viewer's captured file name through this control's own `photoCaptureEvent`,
        /// if anyone subscribes.
        /// </summary>
        private void frm_photoCapturedEvent(string filename)
        {
            if (photoCaptureEvent != null)
            {
                photoCaptureEvent(filename);
            }
        }

        /// <summary>
        /// Video start is refused while recording. Otherwise the click is passed unchanged to
        /// `videoButtonClick` subscribers, and this method does nothing else.
        /// </summary>
        private void buttonVideo_Click(object sender, EventArgs e)
        {
            if (_speedlane.dvrEn == true)
            {
                MessageBox.Show("Video is currently being recorded and a video cannot be started. Please stop the recording first via Camera tab.");
            }
            else
            {
                if (videoButtonClick != null)
                {
                    videoButtonClick(sender, e);
                }
            }
        }

        /// <summary>
        /// `ApplyGUI` runs before `speedLaneSaveVariables` is raised, so subscribers act after the
        /// control's values have been applied.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            this.ApplyGUI();
            if (speedLaneSaveVariables != null)
            {
                speedLaneSaveVariables();
            }
        }

        /// <summary>
        /// `Scroll` is raised only by user movement of the track bar. Setting the track bar's
        /// `Value` from the numeric handler below does not raise it, so the two handlers do not
        /// bounce values back and forth.
        /// </summary>
        private void trackBarSpeedLane300ST_Scroll(object sender, EventArgs e)
        {
            this.numUpDnSpeedLaneST.Value = this.trackBarSpeedLane300ST.Value;
        }

        private void numUpDnSpeedLaneST_ValueChanged(object sender, EventArgs e)
        {
            // The decimal is cast to `Int32`, so any fractional part is dropped before it reaches
            // the track bar.
            this.trackBarSpeedLane300ST.Value = (Int32)this.numUpDnSpeedLaneST.Value;
        }

        /// <summary>
        /// Disabling login here only disables the user panel and warns the user. Nothing is sent to
        /// the device.
        /// </summary>
        private void checkBoxDoUserLogin_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxDoUserLogin.Checked)
            {
                this.flowPanelUsers.Enabled = true;
            }
            else
            {
                this.flowPanelUsers.Enabled = false;
                MessageBox.Show("If users are setup, you must manually delete all uses to disable login.");
            }
        }

        /// <summary>
        /// Needs an Ethernet connection, as checked by `isVideoDownloadSupported`. The page address
        /// is built from the comm link's IP. One camera form is reused: it is re-created only when
        /// it was never opened or has been disposed, and is otherwise navigated to the same page.
        /// </summary>
        private void buttonDownloadVideo_Click(object sender, EventArgs e)
        {
            string hyper;
            if (!_speedlane.isVideoDownloadSupported)
            {
                MessageBox.Show("You must be connected over Ethernet to download video.");
                return;
            }

            hyper = "http://" + _speedlane.comm.IPaddr.ToString() + "/dvr.html";
            if (CameraForm == null || CameraForm.IsDisposed)
            {
                CameraForm = new RadarCameraForm(new Uri(hyper), CameraForm_FormClosing);
                CameraForm.Text = "Video File Download";
                CameraForm.enableScrollbar(true);
                CameraForm.Show();
            }
            else
            {
                CameraForm.Navigate(new Uri(hyper));
            }
        }
        private void CameraForm_FormClosing(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The three RTMS message controls follow the enable checkbox, matching the rule `InitGUI`
        /// applies when loading.
        /// </summary>
        private void checkBoxRtmsEnable_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxRtmsMsgComp.Enabled = checkBoxRtmsEnable.Checked;
            numericUpDownRtmsID.Enabled = checkBoxRtmsEnable.Checked;
            numericUpDownRtmsMsgPeriod.Enabled = checkBoxRtmsEnable.Checked;
        }

        /// <summary>
        /// The gap warning is visible exactly while gap reporting is checked.
        /// </summary>
        private void checkBoxRtmsGap_CheckedChanged(object sender, EventArgs e)
        {
            labelRtmsGapWarn.Visible = checkBoxRtmsGap.Checked;
        }

        /// <summary>
        /// Sets every scale to 1.0, which corresponds to a stored value of 100, the all-default
        /// state that makes `InitGUI` hide the tab.
        /// </summary>
        private void buttonDataScaleReset_Click(object sender, EventArgs e)
        {
            this.numericUpDownSpeedScale1.Value = 1.0M;
            this.numericUpDownSpeedScale2.Value = 1.0M;
            this.numericUpDownSpeedScale3.Value = 1.0M;
            this.numericUpDownSpeedScale4.Value = 1.0M;
            this.numericUpDownSpeedScale5.Value = 1.0M;
            this.numericUpDownSpeedScale6.Value = 1.0M;
            this.numericUpDownSpeedScale7.Value = 1.0M;
            this.numericUpDownSpeedScale8.Value = 1.0M;
            this.numericUpDownOccupancyScale1.Value = 1.0M;
            this.numericUpDownOccupancyScale2.Value = 1.0M;
            this.numericUpDownOccupancyScale3.Value = 1.0M;
            this.numericUpDownOccupancyScale4.Value = 1.0M;
            this.numericUpDownOccupancyScale5.Value = 1.0M;
            this.numericUpDownOccupancyScale6.Value = 1.0M;
            this.numericUpDownOccupancyScale7.Value = 1.0M;
            this.numericUpDownOccupancyScale8.Value = 1.0M;
        }

        /// <summary>
        /// Opens the page through the shell's default handler. A failure is only written to the
        /// console, with nothing shown to the user.
        /// </summary>
        private void buttonReqServerAct_Click(object sender, EventArgs e)
        {
            string targetURL = "http://accounts.example/newaccount";

            System.Diagnostics.Process process = new System.Diagnostics.Process();
            // Configure the process using the StartInfo properties.
            try
            {
                process.StartInfo.UseShellExecute = true;
                process.StartInfo.FileName = targetURL;
                process.Start();
            }
            catch( Exception exe)
            {
                System.Console.WriteLine(exe.Message);
            }
        }

        /// <summary>
        /// The radar reads run on a new thread so the UI stays responsive. Temperature, input
        /// voltage, `xx` and `yy` are read in that order, and the sequence stops at the first
        /// failure. The results are then shown through `Invoke` on the UI thread.
        /// </summary>
        private void btnVTpitchRoll_Click(object sender, EventArgs e)
        {
            ThreadStart start = delegate()
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                Application.DoEvents();

                Int16 tempval = 0;
                Int16 vin_mV = 0;
                bool success = false;
                Int16 xx = 0;
                Int16 yy = 0;
                success = _speedlane.comm.TemperatureGet(out tempval);
                if (success)
                {
                    success = _speedlane.comm.VinGet(out vin_mV);
                    if (success)
                    {
                        if (_speedlane.comm.getVar("xx", ref xx, RadarPacketClass.ENV_VOLATILE) != RadarCommReqResult.RESPONSE_OK)
                        { 
                            success = false; 
                        }
                        else if(_speedlane.comm.getVar("yy", ref yy, RadarPacketClass.ENV_VOLATILE) != RadarCommReqResult.RESPONSE_OK)
                        {
                            success = false;
                        }
                    }
                }

                // Invoke Again
                this.Invoke(new MethodInvoker(
                    delegate
                    {
                        if (success)
                        {
                            string degF = tempval.ToString() + "C";
                            this.labelDegC.Text = degF;
                            // The input voltage arrives in millivolts. For example, 12480 becomes
                            // 12.48 and is shown as "12.5V".
                            this.labelVin.Text = string.Format("{0:0.0}", (vin_mV / 1000.0)) + "V";
                            this.labelPitch.Text = xx.ToString() + " deg";
                            this.labelRoll.Text = yy.ToString() + " deg";
                        }
                        else
                        {
                            MessageBox.Show("Error in reading temperature/voltage from radar. See error message in pop-up box for details.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                ));
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            };
            // Run thread in background
            Thread thread = new Thread(start); thread.Start();
        }

        /// <summary>
        /// Sends five diagnostic commands in order. The method neither waits for nor reads any
        /// replies.
        /// </summary>
        private void btnNetworkDiags_Click(object sender, EventArgs e)
        {
            _speedlane.comm.SendRadarASCIICmd("SYSTEMD eth0\n");
            _speedlane.comm.SendRadarASCIICmd("SYSTEMD route\n");
            _speedlane.comm.SendRadarASCIICmd("SYSTEMD arp\n");
            _speedlane.comm.SendRadarASCIICmd("SYSTEMD mdmstat\n");
            _speedlane.comm.SendRadarASCIICmd("SYSTEMD ppp0\n");            
        }

        /// <summary>
        /// The trimmed target must consist only of letters, digits, '.', ':' and '-'. So
        /// "host-1.local" is sent, while "a b" or a whitespace-only entry (empty after trimming) is
        /// rejected before anything is appended to the command.
        /// </summary>
        private void buttonPing_Click(object sender, EventArgs e)
        {
            if (textBoxPing.Text != string.Empty)
            {
                string pingTarget = textBoxPing.Text.Trim();
                if (!Regex.IsMatch(pingTarget, @"^[A-Za-z0-9.:\-]+$"))
                {
                    MessageBox.Show("Invalid host name or address.");
                    return;
                }
                _speedlane.comm.SendRadarASCIICmd("SYSTEMD ping " + pingTarget + "\n");
            }
        }

        /// <summary>
        /// Checking sets a default 4 after raising `Minimum` to 1. Unchecking lowers `Minimum` to 0
        /// before setting `Value` to 0, because 0 would be out of range while `Minimum` is still 1.
        /// </summary>
        private void CbServerConnectionWatchdog_CheckedChanged(object sender, EventArgs e)
        {
            if (cbServerConnectionWatchdog.Checked)
            {
                this.numericUpDownTimeoutRO.Enabled = true;
                this.numericUpDownTimeoutRO.Minimum = 1;
                this.numericUpDownTimeoutRO.Value = 4;
            }
            else
            {
                this.numericUpDownTimeoutRO.Enabled = false;
                this.numericUpDownTimeoutRO.Minimum = 0;
                this.numericUpDownTimeoutRO.Value = 0;
            }
        }

        /// <summary>
        /// Removing the device subscription keeps the device's event from holding on to, and
        /// calling into, a disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _speedlane != null)
            {
                _speedlane.comm.RadarEventOOBdata -= comm_RadarEventOOBdata;
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
