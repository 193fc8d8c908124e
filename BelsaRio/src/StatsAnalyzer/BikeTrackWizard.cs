/*
 * Drives a radar setup wizard that steps through start, pre-check, clutter preparation, background
 * clutter compensation (BGC), lane setup and finish pages, all working on one radar object stored
 * by Init. Page show and close handlers run the checks for each step and write any changed radar
 * settings back through WriteBackChangedRadarVars, which reports completion to radarSaveFinished.
 * That callback turns the wait cursor off and either enables Next or blocks progress until the
 * radar restarts. During BGC a UI-synchronised timer repeatedly asks the radar to learn clutter
 * until no targets remain or the time limit passes. Init must run before any page is shown,
 * because every handler uses the stored radar and the BGC timer it creates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Gui.Wizard;
using BelsaRio.Models.Comm;
using System.Diagnostics;
using System.Timers;

namespace BelsaRio.StatsAnalyzer
{
    public partial class BikeTrackWizard : UserControl
    {
        /// <summary>
        /// Upper limit on a BGC run in seconds; also used as the progress bar maximum, so one bar
        /// step is one second.
        /// </summary>
        private const int BGC_TIME_SECS = 15;
        /// <summary>
        /// Interval between BGC timer ticks, so each doBGC call is about 3 s after the previous
        /// one. It is also how long each BGC plot message stays up. A 15 s run therefore gets about
        /// five ticks.
        /// </summary>
        private const int BGC_WAIT_AFTER_CMD_MSECS = 3000;


        public delegate void FinishButtonHandler();
        /// <summary>
        /// Raised when the user agrees to reboot and reconnect after a save that needs a restart.
        /// </summary>
        public event
        ResetRadarAndReconnectRequiredHandler resetRadarAndReconnectEvent;
        /// <summary>
        /// Raised when the Finish page is left with Next, just before the wizard rewinds to its
        /// start page.
        /// </summary>
        public event FinishButtonHandler FinishButtonEvent;
        public delegate void MaximizeWindow();
        public event MaximizeWindow MaximizeWindowEvent;
        private radar_bike_track _rdr;
        private bool? multipathRejectMultiPerLaneEnSave = null;
        private bool? multipathRejectOutsideLaneEnSave = null;
        private bool? multipathRejectWrongWayEnSave = null;
        private System.Timers.Timer bgcTimer;
        private Stopwatch bgcStopwatch;
        private object cameraOption;
        /// <summary>
        /// Saved value of time constant before wizard makes changes to it.
        /// </summary>
        private short tcSave;

        /// <summary>
        /// Exposes both designer plot controls so the host can reach the same instances the wizard
        /// drives.
        /// </summary>
        public RangePlotControl RangePlotCtrlBGC { get => rangePlotCtrlBGC;}
        public RangePlotControl RangePlotCtrl { get => rangePlotCtrl;}
        public WizardPage CurrentWizardPage => this.wiz.Page;

        /// <summary>
        /// Subscribes page handlers only once, here. Per-use state is set up in Init.
        /// </summary>
        public BikeTrackWizard()
        {
            InitializeComponent();
            SubscribeEvents();
        }

        /// <summary>
        /// Resets the wizard for a radar and can be called again to start over. Confirmation
        /// checkboxes are cleared and the fixed/check images hidden, so nothing carries over from
        /// an earlier run.
        /// </summary>
        public void Init(radar_bike_track rdr)
        {
            _rdr = rdr;
            _rdr.errorevent += new errorhandler(_rdr_errorevent);
            // The timer is created stopped and only started when the BGC page is shown.
            // SynchronizingObject makes its Elapsed event run on this control's UI thread.
            bgcTimer = new System.Timers.Timer(BGC_WAIT_AFTER_CMD_MSECS);
            bgcTimer.SynchronizingObject = this;
            bgcTimer.Stop();
            bgcStopwatch = new Stopwatch();
            cameraOption = _rdr.GetCameraOptions[1];
            cbClearInFrontOfRadar.Checked = false;
            cbClkOk.Checked = false;
            cbRadarSecure.Checked = false;
            cbUnitsOK.Checked = false;
            checkBoxRadarAlignment.Checked = false; 
            radioButtonLeftToRight.Checked = true;
            picBoxCheckST.Visible = false;
            picBoxCheckTC.Visible = false;
            wiz.CancelEnabled = true;

            // Returns to the first page so a reused control always restarts at the welcome screen.
            wiz.BackTo(wizPgStart);
           
        }

        private void SubscribeEvents()
        {
            wiz.CloseFromCancel += wiz_CloseFromCancel;
            wizPgPreCheck.ShowFromNext += wizPgPreCheck_ShowFromNext;
            wizPgPreCheck.CloseFromNext += wizPgPreCheck_CloseFromNext;
            wizPgPrepBGC.CloseFromBack += wizPgPrepBGC_CloseFromBack;
            wizPgPrepBGC.CloseFromNext += wizPgPrepBGC_CloseFromNext;
            wizPgPrepBGC.ShowFromNext += WizPgPrepBGC_ShowFromNext;
            wizPgBGC.ShowFromNext += wizPgBGC_ShowFromNext;
            wizPgBGC.CloseFromBack += wizPgBGC_CloseFromBack;
            wizPgLanes.ShowFromNext += wizPgLanes_ShowFromNext;
            wizPgLanes.CloseFromNext += wizPgLanes_CloseFromNext;
            wizPgLanes.CloseFromBack += wizPgLanes_CloseFromBack;
            wizPgFinish.CloseFromNext += wizPgFinish_CloseFromNext;
            wizPgFinish.ShowFromNext += wizPgFinish_ShowFromNext;
        }

        /// <summary>
        /// Loads the radar's stored direction into the radio buttons. The handler is detached
        /// first, so this programmatic change does not trigger a write-back to the radar.
        /// </summary>
        private void WizPgPrepBGC_ShowFromNext(object sender, EventArgs e)
        {
            radioButtonLeftToRight.CheckedChanged -= RadioButtonDirectionChanged_CheckChanged;

            if (_rdr.IsIncomingDirectionRightToLeft)
                radioButtonRightToLeft.Checked = true;
            else
                radioButtonLeftToRight.Checked = true;

            // Only the left-to-right button is subscribed. Checking either button in the pair
            // unchecks the other, so its CheckedChanged covers both directions.
            radioButtonLeftToRight.CheckedChanged += RadioButtonDirectionChanged_CheckChanged;
        }

        /// <summary>
        /// Points e.Page back at this page to keep the user here until all three setup
        /// confirmations are ticked.
        /// </summary>
        private void wizPgPrepBGC_CloseFromNext(object sender, PageEventArgs e)
        {
            if (!checkBoxRadarAlignment.Checked || !cbRadarSecure.Checked || !cbClearInFrontOfRadar.Checked)
            {
                MessageBox.Show("Please confirm that all checkboxes have been reviewed and checked.");
                e.Page = wizPgPrepBGC;
                return;
            }
        }

        private void wizPgFinalize_CloseFromNext(object sender, PageEventArgs e)
        {
            if (_rdr.WriteBackChangedRadarVars(radarSaveFinished))
                Cursor = Cursors.WaitCursor;
        }

        private void wizPgFinalize_ShowFromNext(object sender, EventArgs e)
        {
         
        }

        /// <summary>
        /// Back and Cancel are turned off on the last page because leaving it rewinds the wizard.
        /// </summary>
        private void wizPgFinish_ShowFromNext(object sender, EventArgs e)
        {
            wiz.BackEnabled = false;
            wiz.CancelEnabled = false;
        }

        private void wizPgFinish_CloseFromNext(object sender, PageEventArgs e)
        {
            if (FinishButtonEvent != null)
                FinishButtonEvent();
            wiz.BackTo(wizPgStart);
        }

        /// <summary>
        /// Cancelling does not close anything. The close is vetoed and the wizard jumps back to its
        /// start page.
        /// </summary>
        private void wiz_CloseFromCancel(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            wiz.NextTo(wizPgStart);
        }

        /// <summary>
        /// After this, every handler that uses the radar fails until Init is called again.
        /// </summary>
        public void CleanUpSpeedLaneWizard()
        {
        
            _rdr = null;
        }

        /// <summary>
        /// Radar errors may arrive off the UI thread, so the call is re-sent through Invoke. The
        /// cursor is reset because a pending write-back may have left the wait cursor on.
        /// </summary>
        void _rdr_errorevent(string errormessage)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate { _rdr_errorevent(errormessage); });
                return;
            }

            MessageBox.Show(errormessage);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// GetTime fills the string by reference and returns false when the read fails.
        /// </summary>
        private void updateTimeLabel()
        {
            string timestr = String.Empty;
            if (_rdr.comm.GetTime(ref timestr))
                labelTime.Text = timestr;
            else
                labelTime.Text = "Err Reading Time!";
        }

        /// <summary>
        /// Runs each time the page is reached with Next. Both confirmations are cleared so the user
        /// must re-check clock and units on every visit.
        /// </summary>
        private void wizPgPreCheck_ShowFromNext(object sender, EventArgs e)
        {
            bool badSetting = false;

            cbClkOk.Checked = false;
            cbUnitsOK.Checked = false;
            updateTimeLabel();
            // The unit names are added only once. The combo index is then taken from the radar's
            // units value, so the enum order must match radarunitstringarr.
            if (cbUnits.Items.Count == 0)
                cbUnits.Items.AddRange(_rdr.radarunitstringarr);
            cbUnits.SelectedIndex = (int)_rdr.units;

            // ST passes only at exactly 99 or 100. Any other value is forced to 100 and marked
            // with the fixed image.
            if (_rdr["ST"] == 99 || _rdr["ST"] == 100)//if st value is right
            {
                picBoxCheckST.Image = global::BelsaRio.StatsAnalyzer.Properties.Resources.check;
                picBoxCheckST.Visible = true;
            }
            else
            {
                _rdr["ST"] = 100;
                badSetting = true;
                picBoxCheckST.Image = global::BelsaRio.StatsAnalyzer.Properties.Resources.checkFixed;
                picBoxCheckST.Visible = true;
            }


            // TC passes only strictly between 600 and 1800. For example, 600, 1800 or 2000 are all
            // replaced by 900.
            if (_rdr["TC"] > 600 && _rdr["TC"] < 1800)//despite science, testing shows that 900 seems to work best on Iguana
            {
                picBoxCheckTC.Image = global::BelsaRio.StatsAnalyzer.Properties.Resources.check;
                picBoxCheckTC.Visible = true;
            }
            else
            {
                _rdr["TC"] = 900;
                badSetting =true;
                picBoxCheckTC.Image = global::BelsaRio.StatsAnalyzer.Properties.Resources.checkFixed;
                picBoxCheckTC.Visible = true;
            }
            // Corrections are collected so both fixes go to the radar in a single write-back.
            if (badSetting)
            {
                if (_rdr.WriteBackChangedRadarVars(radarSaveFinished))
                    Cursor = Cursors.WaitCursor;
            }
        }

        /// <summary>
        /// Completion callback for every write-back in this control. It may run off the UI thread
        /// and re-invokes itself if so.
        /// </summary>
        private void radarSaveFinished(bool isRestartRequired, string prompt)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate { radarSaveFinished(isRestartRequired, prompt); });
                return;
            }

            Cursor = Cursors.Default;

            if (isRestartRequired)
            {
                if (MessageBox.Show("A restart is required for the changes to take effect. Reboot and Reconnect Now?", "Reboot?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (resetRadarAndReconnectEvent != null)
                        resetRadarAndReconnectEvent();
                }
                else
                {
                    // If the user declines to reboot, Next stays disabled until a later save
                    // completes without needing a restart.
                    wiz.NextEnabled = false;
                    MessageBox.Show("Please disconnect manually, reboot radar and reconnect again to proceed.");
                }

            }
           else
           
                wiz.NextEnabled = true;
           
         
        }
 
        


        /// <summary>
        /// The checks run in order: clock confirmation, then units confirmation, then whether the
        /// combo still matches the radar. The first failure keeps the user on this page.
        /// </summary>
        private void wizPgPreCheck_CloseFromNext(object sender, PageEventArgs e)
        {
            if (!cbClkOk.Checked)
            {
                MessageBox.Show("Please confirm checkbox that clock is correct.");
                e.Page = wizPgPreCheck;
                return;
            }
            if (!cbUnitsOK.Checked)
            {
                MessageBox.Show("Please confirm checkbox that units are correct.");
                e.Page = wizPgPreCheck;
                return;
            }

            // A differing selection means a unit was chosen but Set Units was not clicked, so the
            // radar still holds the old unit.
            if (!cbUnits.SelectedItem.Equals(_rdr.unitsstr))
            {
                MessageBox.Show(string.Format("The Units have been changed from {0} to {1}. ",
                    _rdr.unitsstr, cbUnits.SelectedItem)+
                    "Please click the \"Set Units\" buttons next to the \"Radar Units\" dropbox to apply these changes.");
                e.Page = wizPgPreCheck;
                return;
            }

        }

        /// <summary>
        /// A lane count of zero keeps the user here. MessageBox with only an OK button returns OK,
        /// so that branch always stays on the page.
        /// </summary>
        private void wizPgLanes_CloseFromNext(object sender, PageEventArgs e)
        {
            if (rangePlotCtrl.NumDefinedLanes == 0)
            {
                if (MessageBox.Show("You do not have any lanes defined. Please define lanes based on the histogram build up on the left side of the plot.", "No Lanes Found", MessageBoxButtons.OK, MessageBoxIcon.Error) == DialogResult.OK)
                {
                    e.Page = wizPgLanes;
                    return;
                }
            }
            else
            {
                // Moving on to the finish page stops the plot and locks Back and Cancel, so the
                // lane step cannot be re-entered.
                rangePlotCtrl.Stop();
                wiz.BackEnabled = false;
                wiz.CancelEnabled = false;
            }
         
           
        }

        private void wizPgLanes_CloseFromBack(object sender, PageEventArgs e)
        {
            rangePlotCtrl.Stop();
        }

        private void wizPgLanes_ShowFromNext(object sender, EventArgs e)
        {
            // The plot is re-initialised on every forward visit. The guidance message is shown for
            // 15000 ms.
            rangePlotCtrl.Init(_rdr, null, false);
            string message = "To begin creating lanes, create a wide lane to allow valid targets to build up\non the histogram. Then proceed to trim lane based on the histogram build\nup on the left side of the chart. Click \"Help\" button for more information.";
            rangePlotCtrl.ShowMessage(message, 15000);
           
        }

        /// <summary>
        /// For non-serial connections, Back from this page is sent explicitly to the pre-check
        /// page. Serial connections keep the wizard's default target.
        /// </summary>
        private void wizPgPrepBGC_CloseFromBack(object sender, PageEventArgs e)
        {
            if (!_rdr.comm.IsSerial)
                e.Page = wizPgPreCheck;

        }

        /// <summary>
        /// Each visit starts a fresh run: progress zeroed, plot restarted, and the stopwatch reset
        /// so the 15 s limit counts from now.
        /// </summary>
        private void wizPgBGC_ShowFromNext(object sender, EventArgs e)
        {
            progressBarBGC.Value = 0;
            progressBarBGC.Maximum = BGC_TIME_SECS;
            labelBGCMessage.Text = "Starting Background Clutter Compensation...";
            rangePlotCtrlBGC.ShowMessage("Starting Background Clutter Compensation...", BGC_WAIT_AFTER_CMD_MSECS);
            rangePlotCtrlBGC.Init(_rdr, null, false);
            // The handler is added on each show and removed when a run ends or the page is left.
            // It is removed before being added, so each tick calls the handler only once.
            bgcTimer.Elapsed -= bgcTimer_Elapsed;
            bgcTimer.Elapsed += bgcTimer_Elapsed;
            bgcTimer.Start();
            bgcStopwatch.Reset();
            bgcStopwatch.Start();
        }

        /// <summary>
        /// Leaving backwards stops the timer and detaches its handler, so a queued tick does not
        /// keep sending BGC commands.
        /// </summary>
        private void wizPgBGC_CloseFromBack(object sender, PageEventArgs e)
        {
            bgcTimer.Stop();
            bgcTimer.Elapsed -= bgcTimer_Elapsed;
            rangePlotCtrlBGC.Stop();
        }

        /// <summary>
        /// Runs on the UI thread, because the System.Timers.Timer's SynchronizingObject is this
        /// control, so the Invoke calls below run their delegates directly. A queued tick can run
        /// while an earlier one shows a message box.
        /// </summary>
        private void bgcTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Collects targets whose age is measured against the packet count for one second of
            // data.
            int[] tgts = rangePlotCtrlBGC.GetAllTargetsAge(_rdr.PacketSecsToCnt(1));
            // The run ends after 15 s, or early once no targets remain. The early end needs a
            // non-zero packet rate, so an empty list before any data has arrived does not count as
            // success.
            if (bgcStopwatch.Elapsed.TotalSeconds > BGC_TIME_SECS || (tgts.Length == 0 && rangePlotCtrlBGC.packetRateUsec > 0))
            {
                bgcTimer.Stop();
                bgcTimer.Elapsed -= bgcTimer_Elapsed;
                rangePlotCtrlBGC.Stop();

                this.Invoke((MethodInvoker)delegate ()
                {
                    // A run that hit the time limit with targets left shows the remaining count
                    // and asks the user to clear the area or retry.
                    if (tgts.Length > 0)
                        MessageBox.Show("There are still " + tgts.Length +
                            " background targets present. If you have your bucket truck in front of the unit, " +
                            "please move it away." +
                            "If everything is clear then you may try clutter compensentation again by clicking "+
                            "the Back and Next buttons. Alternatively, you can proceed to the Next screen and "+
                            "try to setup lanes to see if clutter is outside of defined lanes which can happen from "+
                            "barriers or other strong reflectors.",
                            "BGC Question", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    else
                    {
                        string message = "BGC Complete. Click Next.";
                        rangePlotCtrlBGC.ShowMessage(message, 10000);
                        labelBGCMessage.Text = "BGC Complete. Click Next.";
                        progressBarBGC.Value = progressBarBGC.Maximum;
                    }
                });

            }
            else
            {
                // While the run continues, each tick sends one more BGC command and updates the
                // progress bar.
                rangePlotCtrlBGC.ShowMessage("Background Targets Left:" + tgts.Length, BGC_WAIT_AFTER_CMD_MSECS);

                this.Invoke((MethodInvoker)delegate ()
                {
                    if ((!_rdr.doBGC()))
                        MessageBox.Show("Error in performing a bgc!");
                    {
                        // This line runs whether or not doBGC succeeded. The whole seconds elapsed
                        // (for example 6.4 s gives 6) stay within Maximum, because this branch
                        // only runs at 15 s or less.
                        progressBarBGC.Value = (int)bgcStopwatch.Elapsed.TotalSeconds;

                    }

                });
            }
        }

        /// <summary>
        /// On the BGC and lane pages, Escape cancels an in-progress lane definition and is
        /// consumed. Returning true keeps it from reaching the form's CancelButton set in Load.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                if (wiz.Page.Name.Equals("wizPgBGC"))
                {
                    rangePlotCtrlBGC.ChartRange.SetDefineLaneStateToNone();
                    return true;
                }
                else if (wiz.Page.Name.Equals("wizPgLanes"))
                {
                    rangePlotCtrl.ChartRange.SetDefineLaneStateToNone();
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void BikeTrackWizard_Load(object sender, EventArgs e)
        {
            // The control may not be on a form yet, so a null form is skipped.
            var form = FindForm();

            if (form != null)
            {
                // Indexing [0] requires the form to contain a control with this name somewhere in
                // its tree.
                var btn = form.Controls.Find("buttonReadStatsCancel", true)[0] as Button;
                form.CancelButton = btn;
            }

            
        }

        /// <summary>
        /// Pushes the PC time to the radar, then reads it back. DoEvents lets the "Please Wait..."
        /// text paint before the blocking read.
        /// </summary>
        private void BtnSetClk_Click(object sender, EventArgs e)
        {
            _rdr.comm.SetTime();

            labelTime.Text = "Please Wait...";
            Application.DoEvents();
            updateTimeLabel();
        }

        /// <summary>
        /// Writes only when the selection differs from the radar's current units. The new name is
        /// stored before the write-back sends it.
        /// </summary>
        private void BtnSetUnits_Click(object sender, EventArgs e)
        {
            if (cbUnits.SelectedIndex != (int)_rdr.units)
            {
                _rdr.unitsstr = cbUnits.SelectedItem.ToString();
                if (_rdr.WriteBackChangedRadarVars(radarSaveFinished))
                    Cursor = Cursors.WaitCursor;
            }
        }

        private void ButtonHelp_Click(object sender, EventArgs e)
        {
            string caption = "Instructions";
            MessageBox.Show("1.) Right click on plot and select \"Delete All Lanes...\"\n\n" +
                "2.) Right click on plot and select \"Edit Lane(s)...\"\n\n" +
                "3.) On \"Lane 1\", adjust the \"Lane End\" to be as high as possible to create a wide lane.\n\n" +
                "4.) Press OK to save Lane Configuration.\n\n" +
                "5.) Allow the histogram on the left side of the plot to build up for a while, depending on traffic flow." +
                " The higher density area gives us a good indicator where to define our lanes around.\n\n" +
                "6.) Once we have built up a decent histogram, delete \"Lane 1\".\n\n" +
                "7.) Create lane(s) around the histogram with high density by right clicking on the plot, selecting " +
                "\"Edit Lane(s)...\" and using the Lane tabs to adjust the Lane Start and Lane End, starting at \"Lane 1\".", caption, MessageBoxButtons.OK, MessageBoxIcon.Question);
        }
        /// <summary>
        /// Detaching during the update keeps the property change from re-entering this handler. The
        /// direction is then saved to the radar straight away.
        /// </summary>
        private void RadioButtonDirectionChanged_CheckChanged(object sender, EventArgs e)
        {
            radioButtonLeftToRight.CheckedChanged -= RadioButtonDirectionChanged_CheckChanged;

            if (radioButtonLeftToRight.Checked)
                _rdr.IsIncomingDirectionRightToLeft = false;
            else
                _rdr.IsIncomingDirectionRightToLeft = true;

            radioButtonLeftToRight.CheckedChanged += RadioButtonDirectionChanged_CheckChanged;

            if (_rdr.WriteBackChangedRadarVars(radarSaveFinished))
                Cursor = Cursors.WaitCursor;
        }

    }
}
