/*
 * Shows a radar unit's cellular modem settings for editing and sends AT commands to that modem
 * over the radar's ASCII command channel. InitGUI stores the radar object and the connection kind,
 * and InternalInitGUI fills the controls from the radar; ApplyGUI writes the edited values back.
 * Operations that need several steps, such as reading or setting the APN, run as a small state
 * machine: a handler sets uistate and starts modeChangeTimer, and each Tick stops the timer, sends
 * the next command through btnATCmd, advances uistate and restarts the timer, until UI_IDLE
 * refreshes the controls. Modem replies arrive as out-of-band data events, which are echoed into
 * the output box and parsed for the APN and the signal quality.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BelsaRio.Models.Comm;

namespace BelsaRio.StatsAnalyzer
{
    public partial class TrackerModemUI : UserControl
    {
        /// <summary>
        /// Holds the diagnostic commands offered in cbDiagCmds. It is cleared and refilled on every
        /// InternalInitGUI call where the modem is usable.
        /// </summary>
        List<modemDiagATcmds> modemDiagList = new List<modemDiagATcmds>();
        /// <summary>
        /// Steps of the timer-driven sequences. Reading the APN runs UI_DO_READ_APN, then
        /// UI_RESTORE_ASFOUND_MODE, then UI_IDLE. Setting the APN runs UI_DO_SET_APN,
        /// UI_DO_SAVE_MDM_PROFILE, UI_RESTORE_ASFOUND_MODE, then UI_IDLE. A manual mode change runs
        /// UI_MANUAL_CHANGED, then UI_IDLE. The tick does nothing for UI_GO_ASFOUND.
        /// </summary>
        enum ui_state{UI_IDLE=0,
                      UI_DO_READ_APN,
                      UI_DO_SET_APN,
                       UI_DO_SAVE_MDM_PROFILE,
                       UI_RESTORE_ASFOUND_MODE,
                       UI_GO_ASFOUND,
                       UI_MANUAL_CHANGED
                        };
        ui_state uistate = ui_state.UI_IDLE;
        /// <summary>
        /// Records whether the out-of-band handler is attached and modem echo is on. The first
        /// btnATCmd_Click sets it so that later clicks do not subscribe again, and InitGUI clears
        /// it.
        /// </summary>
        bool asciiOutredirected = false;
        radar_generic _radarGeneric;
        bool _isCurrentConnectionRemote = false;
        /// <summary>
        /// Holds the modem mode captured before config mode is forced on. UI_RESTORE_ASFOUND_MODE
        /// writes it back to the radar.
        /// </summary>
        object asFoundModemMode = null;
        
        /// <summary>
        /// One Windows Forms timer serves every delay, so each state sets the interval it needs
        /// before calling Start. Ticks run on the UI thread, which lets the handler touch controls
        /// directly.
        /// </summary>
        Timer modeChangeTimer = new Timer();
        public TrackerModemUI()
        {
            InitializeComponent();
            modeChangeTimer.Tick += new EventHandler(modeChangeTimer_Tick);
        }

        //Tick while waiting for dcix0 modules to change to a different mode
        void modeChangeTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first so each state runs once per Start; any state that
            // continues the sequence restarts the timer itself.
            modeChangeTimer.Stop();
            switch (uistate)
            {
                case ui_state.UI_DO_READ_APN:
                    uistate = ui_state.UI_RESTORE_ASFOUND_MODE;
                    textBoxATcmd.Text = "AT+CGDCONT?";
                    // The interval set by the caller is kept (30000 or 1 ms). The next state does
                    // not wait for the modem's reply; comm_RadarEventOOBdata parses the reply into
                    // tbAPN whenever it arrives.
                    modeChangeTimer.Start();
                    this.btnATCmd.PerformClick();
                    break;

                case ui_state.UI_DO_SET_APN:
                    uistate = ui_state.UI_DO_SAVE_MDM_PROFILE;
                    textBoxATcmd.Text = "AT+CGDCONT=1,\"IP\",\"" + tbAPN.Text + "\",\"0.0.0.0\",0,0";
                    modeChangeTimer.Interval = 1000;
                    modeChangeTimer.Start();
                    this.btnATCmd.PerformClick();
                    break;

                case ui_state.UI_DO_SAVE_MDM_PROFILE:
                    //AT&W0
                    uistate = ui_state.UI_RESTORE_ASFOUND_MODE;
                    // The AT&W command stores the modem's active configuration in profile 0, so
                    // the new APN outlasts a modem restart.
                    textBoxATcmd.Text = "AT&W0";
                    modeChangeTimer.Interval = 1000;
                    modeChangeTimer.Start();
                    btnATCmd.PerformClick();
                    break;

                case ui_state.UI_RESTORE_ASFOUND_MODE:
                    //Get out of CFG mode
                    _radarGeneric.cellModemMode = asFoundModemMode;
                    _radarGeneric.cellModeApplyNow();
                    uistate = ui_state.UI_IDLE;
                    modeChangeTimer.Interval = 3000;
                    modeChangeTimer.Start();
                    break;
                    
                case ui_state.UI_MANUAL_CHANGED:
                    // The output invites AT commands only when the radar reports config mode. The
                    // 1 ms restart makes UI_IDLE refresh the controls almost at once.
                    textBoxCmdOutput.AppendText("Mode Changed." + (_radarGeneric.cellModemCfgModeEn ? "You may now issue AT command." : string.Empty));
                    uistate = ui_state.UI_IDLE;
                    modeChangeTimer.Interval = 1;
                    modeChangeTimer.Start();
                    break;

                case ui_state.UI_IDLE:
                    // Rebuilds the mode list from the radar and reselects its current mode. It
                    // enables the AT controls only while config mode is on, and restores the
                    // cursor that the starting handler set to wait.
                    cbModemMode.Items.Clear();
                    cbModemMode.Items.AddRange(_radarGeneric.cellModemModesSupported);
                    cbModemMode.SelectedItem = _radarGeneric.cellModemMode;

                    if (_radarGeneric.cellModemCfgModeEn)
                    {
                        this.cbDiagCmds.Enabled = true;
                        this.btnATCmd.Enabled = true;
                        this.textBoxATcmd.Enabled = true;
                    }
                    else
                    {
                        this.cbDiagCmds.Enabled = false;
                        this.btnATCmd.Enabled = false;
                        this.textBoxATcmd.Enabled = false;
                    }
                    this.Cursor = Cursors.Default;
                    break;

                case ui_state.UI_GO_ASFOUND:
                    break;
            }
        }

        /// <summary>
        /// Behaves the same as the radar_generic overload; the radar_dc300 is stored in the same
        /// _radarGeneric field.
        /// </summary>
        public void InitGUI(radar_dc300 radar, bool isCurrentConnectionRemote)
        {
            _radarGeneric = radar;
            asciiOutredirected = false;
            _isCurrentConnectionRemote = isCurrentConnectionRemote;

            InternalInitGUI();
        }

        public void InitGUI(radar_generic radar, bool isCurrentConnectionRemote)
        {
            _radarGeneric = radar;
            asciiOutredirected = false;
            _isCurrentConnectionRemote = isCurrentConnectionRemote;

            InternalInitGUI();
        }

        /// <summary>
        /// Fills and enables the modem controls only when the radar supports a cell modem and the
        /// link is not remote. Otherwise it disables them and uses labelMessage to say why.
        /// </summary>
        private void InternalInitGUI()
        {
            if (_radarGeneric.isCellModemSupported && !_isCurrentConnectionRemote)
            {
                this.groupBoxMdmCallInCfg.Enabled = true;
                this.groupBoxMdmCallOutCfg.Enabled = true;
                this.groupBoxMdmOpMode.Enabled = true;
                this.btnATCmd.Enabled = true;
                this.cbModemMode.Enabled = true;

                cbModemMode.Items.Clear();
                cbModemMode.Items.AddRange(_radarGeneric.cellModemModesSupported);
                cbModemMode.SelectedItem = _radarGeneric.cellModemMode;

                cbtModemModeDisplayOnly.Items.Clear();
                cbtModemModeDisplayOnly.Items.AddRange(_radarGeneric.cellModemModesSupported);
                cbtModemModeDisplayOnly.SelectedItem = _radarGeneric.cellModemMode;
                cbtModemModeDisplayOnly.Enabled = false;

                byte a, b, c, d;
                // The four output bytes go to the octet spinners in order, with the first byte in
                // ipbyte1.
                _radarGeneric.cellModemGetServerIP(out a, out b, out c, out d);
                ipbyte1.Value = a;
                ipbyte2.Value = b;
                ipbyte3.Value = c;
                ipbyte4.Value = d;

                // Settings are read through the radar's indexer by key and shown in spinners. The
                // Designer ranges are 0–65535 for the call-in port, 1–65535 for the server port
                // and customer number, and 1–1440 for the call interval.
                updnCallInPort.Value = (ushort)_radarGeneric["PL"];
                updnServerPort.Value = (ushort)_radarGeneric["PR"];
                updnCallIntervalMins.Value = (ushort)_radarGeneric["CI"];
                updnCustNo.Value = (ushort)_radarGeneric["CN"];


                //Populate list of diag commands for modem
                modemDiagList.Clear();
                modemDiagList.Add(new modemDiagATcmds() { cmd = "AT+CREG?", name = "Network registration mode" });
                modemDiagList.Add(new modemDiagATcmds() { cmd = "AT+COPS=?", name = "Operator selection" });
                modemDiagList.Add(new modemDiagATcmds() { cmd = "AT+CSQ", name = "Signal quality" });
                modemDiagList.Add(new modemDiagATcmds() { cmd = "AT+CGPADDR=1", name = "Show SIM IP address" });
                modemDiagList.Add(new modemDiagATcmds() { cmd = "AT#PING=\"www.google.com\"", name = "Ping google.com" });

                this.cbDiagCmds.Items.Clear();
                this.cbDiagCmds.Items.AddRange(modemDiagList.ToArray());

                this.rbLockMdmCfg.Checked = true;
                this.rbEditMdmCfg.Checked = false;
                this.labelMessage.Visible = false;

                // Shows the raw CSQ token held by the comm layer. A later +CSQ reply replaces it
                // with a bars string from rssValToBars.
                this.labelSignalQ.Text = _radarGeneric.comm.getTokenVal("CSQ") ;
            }
            else
            {
                this.groupBoxMdmCallInCfg.Enabled = false;
                this.groupBoxMdmCallOutCfg.Enabled = false;
                this.groupBoxMdmOpMode.Enabled = false;
                this.btnATCmd.Enabled = false;
                this.cbModemMode.Enabled = false;
                this.labelMessage.Visible = true;
                if (_isCurrentConnectionRemote)
                    this.labelMessage.Text = "Modem config cannot be edited when connected remotely over the modem.";
                else
                    this.labelMessage.Text = "Modem not installed.";
            }
            
            //Lock out editing on FW tab regardless of connection status
            this.groupboxATcommands.Enabled = false;
            // The op-mode group stays locked even when the modem is usable. Choosing rbEditMdmCfg
            // unlocks it together with the AT command group.
            this.groupBoxMdmOpMode.Enabled = false;
        }

        public void ApplyGUI()
        {
            // Over a remote link InternalInitGUI leaves the modem controls unfilled and locked: nothing to apply.
            if (_isCurrentConnectionRemote)
                return;
            // The mode and server address are written first, then the four parameters.
            _radarGeneric.cellModemMode = cbModemMode.SelectedItem;
            _radarGeneric.cellModemSetServerIP((byte)ipbyte1.Value, (byte)ipbyte2.Value, (byte)ipbyte3.Value, (byte)ipbyte4.Value);

            // Each value is cast through ushort to short, so values above 32767 are stored with
            // the same bits as negative shorts. For example, port 40000 is stored as -25536.
            _radarGeneric["PL"] = (short)(ushort)updnCallInPort.Value;
            _radarGeneric["PR"] = (short)(ushort)updnServerPort.Value;
            _radarGeneric["CI"] = (short)(ushort)updnCallIntervalMins.Value;
            _radarGeneric["CN"] = (short)(ushort)updnCustNo.Value;
                      
        }

        /// <summary>
        /// Applies the selected mode immediately. On success it waits 30 seconds in
        /// UI_MANUAL_CHANGED before reporting and refreshing the controls.
        /// </summary>
        private void btnApplyCellMode_Click(object sender, EventArgs e)
        {
            _radarGeneric.cellModemMode = cbModemMode.SelectedItem;
            bool ret = _radarGeneric.cellModeApplyNow();


            if (ret)
            {
                MessageBox.Show("Mode change initiated. This will take up to 30 seconds and message will be printed in box below. Please wait.");
                modeChangeTimer.Interval = 30000;
                uistate = ui_state.UI_MANUAL_CHANGED;
                modeChangeTimer.Start();

                this.textBoxCmdOutput.Clear();
                this.Cursor = Cursors.WaitCursor;
            }
            else
            {
                MessageBox.Show("Mode change failed. See pop up message for details.");
            }
        }

        private void btnATCmd_Click(object sender, EventArgs e)
        {
            // On the first send, this hooks the out-of-band replies and turns on modem echo so
            // responses reach textBoxCmdOutput.
            if (!asciiOutredirected)
            {
                _radarGeneric.comm.RadarEventOOBdata += new RadarEventOOBdataHandler(comm_RadarEventOOBdata);
                _radarGeneric.modemEchoEn(true);
                asciiOutredirected = true;
            }

            // Each command goes out as one ASCII line: "mdm:" plus the text plus a newline, for
            // example mdm:AT+CSQ.
            string command = "mdm:" + this.textBoxATcmd.Text + System.Environment.NewLine;
            _radarGeneric.comm.SendRadarASCIICmd(command);

            // Reselects the whole command so that the next typed command replaces it.
            this.textBoxATcmd.Focus();
            this.textBoxATcmd.SelectionStart = 0;
            this.textBoxATcmd.SelectionLength = textBoxATcmd.Text.Length;
        }

        void comm_RadarEventOOBdata(object sender, RadarCommEventArgs e)
        {
            // The event can be raised off the UI thread. This re-invokes the same handler on the
            // control's thread and blocks until it runs.
            if (textBoxCmdOutput.InvokeRequired)
            {
                textBoxCmdOutput.Invoke(new DAL.Comm.radarthd_RadarEventDelegate(comm_RadarEventOOBdata), new object[] { sender, e });
                return;
            }

            textBoxCmdOutput.AppendText(e.oobdata);

            // An APN match takes precedence; signal quality is parsed only when the same chunk
            // holds no APN.
            string apnString = filterAPNstringInOOBData(e.oobdata);
            if (apnString != string.Empty)
            {
                tbAPN.Text = apnString;
            }
            else
            {
                string rssString = filterRSSstringInOOBData(e.oobdata);
                if(rssString != string.Empty)
                    labelSignalQ.Text = rssValToBars(rssString);
            }
        }

        /// <summary>
        /// Maps the CSQ signal index to bars. Both 0 and 99 (the value CSQ uses for an unknown
        /// signal) give 0 bars; 1–3 give 1 bar, 4–8 give 2, 9–13 give 3, 14–17 give 4, and higher
        /// values give 5. Text that does not parse gives an empty string. For example, "31" gives
        /// 5/5 bars.
        /// </summary>
        private string rssValToBars(string rss)
        {
            int rssVal;
            if (!int.TryParse(rss, out rssVal))
                return string.Empty;

            if (rssVal == 0x0 || rssVal == 0x63) //99
                return "0/5 bars";
            else if (rssVal <= 0x3)
                return "1/5 bars";
            else if (rssVal <= 0x8)
                return "2/5 bars";
            else if (rssVal <= 0xD)
                return "3/5 bars";
            else if (rssVal <= 0x11)
                return "4/5 bars";
            else
                return "5/5 bars";

        }

        private string filterRSSstringInOOBData(string oobline)
        {
            if (oobline == string.Empty || !oobline.Contains("+CSQ:"))
                return string.Empty;

            // Splitting "+CSQ: 31,0\r\n" on commas, colons and line breaks gives "+CSQ", " 31",
            // "0" and empty pieces. int.TryParse accepts the leading space, so " 31" becomes 31.
            string[] pieces = oobline.Split(new char[] { ',', ':', '\n', '\r' } );

            // Fewer than three pieces cannot hold both the tag and a value.
            if (pieces.Length < 3)
                return string.Empty;
            

            int i;
            for (i = 0; i < pieces.Length; i++)
            {
                if (pieces[i].StartsWith("+CSQ"))
                {
                    //found "+CSQ:31,0"
                    break;
                }
            }

            if (i >= pieces.Length)
                return string.Empty;

            return pieces[i + 1];
        }

        private string filterAPNstringInOOBData(string oobline)
        {
            // The colon matches the reply "+CGDCONT:" but not the echoed read or set commands,
            // which contain "CGDCONT?" and "CGDCONT=".
            if (oobline == string.Empty || !oobline.Contains("CGDCONT:"))
                return string.Empty;

            string[] pieces = oobline.Split(new char[] { ',' });

            if (pieces.Length < 4)
                return string.Empty;

            int i;
            for (i = 0; i < pieces.Length; i++)
            {
                if (pieces[i].StartsWith("\"IP"))
                {
                    break;
                }
            }

            if (i >= pieces.Length)
                return string.Empty;

            // For a reply such as +CGDCONT: 1,"IP","inet",..., the piece after "IP" is "inet" with
            // its quotes. Splitting that piece on quotes gives "", inet and "", so index 1 is the
            // bare APN.
            return pieces[i + 1].Split(new char[] { '"' })[1];
        }

        private void cbDiagCmds_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null after the item list is cleared or nothing is chosen.
            if (cbDiagCmds.SelectedItem == null)
                return;

            // Choosing a diagnostic sends it at once through the same path as the button.
            textBoxATcmd.Text = ((modemDiagATcmds)cbDiagCmds.SelectedItem).cmd;
            btnATCmd.PerformClick();
        }

        private void rbEditMdmCfg_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbEditMdmCfg.Checked)
            {
                // Declining unchecks rbEditMdmCfg, which raises CheckedChanged again and takes the
                // else branch.
                if (MessageBox.Show("Turning on modem config editing will affect the modem connection if it is currently online. Proceed?", "Proceed", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                {
                    this.rbEditMdmCfg.Checked = false;
                    this.rbLockMdmCfg.Checked = true;
                    return;
                }

                this.groupboxATcommands.Enabled = true;
                this.groupBoxMdmOpMode.Enabled = true;

                // Captures the mode before config mode is forced on, so UI_RESTORE_ASFOUND_MODE
                // can return to it. If config mode is already on, the APN read starts after 1 ms
                // instead of 30 seconds.
                asFoundModemMode = _radarGeneric.cellModemMode;
                
                if (!_radarGeneric.cellModemCfgModeEn)
                {
                    _radarGeneric.cellModemCfgModeEn = true;
                    MessageBox.Show("Modem mode change initiated. Please wait 30 seconds for this operation to complete before APN will load.");
                    modeChangeTimer.Interval = 30000;
                }                
                else
                {
                    modeChangeTimer.Interval = 1;
                }

                uistate = ui_state.UI_DO_READ_APN;
                modeChangeTimer.Start();
                this.Cursor = Cursors.WaitCursor;
                
            }
            else
            {
                this.groupboxATcommands.Enabled = false;
                this.groupBoxMdmOpMode.Enabled = false;
            }
        }

        private void btnSetAPN_Click(object sender, EventArgs e)
        {
            // Only an empty box is refused; whitespace is sent as typed.
            if (this.tbAPN.Text == string.Empty)
            {
                MessageBox.Show("Please enter a valid APN string in box above before attempting to set the APN");
                return;
            }

            // Uses the same config-mode wait as the editing path, then the timer runs the
            // set-and-save sequence.
            asFoundModemMode = _radarGeneric.cellModemMode;
            if(!_radarGeneric.cellModemCfgModeEn)
            {
                _radarGeneric.cellModemCfgModeEn = true;
                MessageBox.Show("Please wait 30 seconds for this operation to complete before APN will be saved.");
                modeChangeTimer.Interval = 30000;
            }
            else
            {
                modeChangeTimer.Interval = 1;
            }
                     
            uistate = ui_state.UI_DO_SET_APN;
            modeChangeTimer.Start();
            this.Cursor = Cursors.WaitCursor;

        }

        private void textBoxATcmd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter in the command box sends the command by calling the click handler
                // directly.
                btnATCmd_Click(this, new EventArgs());
            }
        }

        private void ipbyte1_Enter(object sender, EventArgs e)
        {
            // Selecting the whole octet on entry lets typing replace it.
            ipbyte1.Select(0, ipbyte1.Text.Length);
        }

        private void ipbyte2_Enter(object sender, EventArgs e)
        {
            ipbyte2.Select(0, ipbyte2.Text.Length);
        }

        private void ipbyte3_Enter(object sender, EventArgs e)
        {
            ipbyte3.Select(0, ipbyte3.Text.Length);
        }

        private void ipbyte4_Enter(object sender, EventArgs e)
        {
            ipbyte4.Select(0, ipbyte4.Text.Length);
        }

        private void tbAPN_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter in the APN box runs the same checks and sequence as the Set APN button.
                btnSetAPN_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// The item type for cbDiagCmds. ToString supplies the display text, and cmd holds the AT
        /// string that is sent.
        /// </summary>
        class modemDiagATcmds
        {
            public string name;
            public string cmd;
            public override string ToString()
            {
                return name;
            }
        }
    }
}
