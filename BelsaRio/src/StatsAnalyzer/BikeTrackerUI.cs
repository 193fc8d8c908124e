/*
 * A user control that edits a bike-tracking radar's measurement units and incoming travel
 * direction, shows the network/modem tab only for radars with a cell modem, and writes the radar's
 * configuration back to the device. initGUI must run before any button is used, because every
 * handler reads _bikeTrackRdr. Pressing Save Changes leads to ApplyGUI, which copies the two combo
 * selections into the radar object and then calls SaveChanges. SaveChanges hands every
 * configuration variable to SmartWriteRadarVars, with CompleteSmartWriteWithRadarResetQuestion as
 * the completion callback. That callback either offers a reboot or raises rangePlotUpdateHandler.
 * BikeTrackShowUpdate drives a progress window held in the shared frm and progress fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using System.Linq;
using BelsaRio.Models;
using BelsaRio.Models.Comm;

#pragma warning disable 414

namespace BelsaRio.StatsAnalyzer
    {
    /// <summary>
    /// This user control provides the setup controls for bike tracking radars.
    /// </summary>
    public partial class BikeTrackerUI : UserControl
        {
        #region Portal made Delegates
        /// <summary>
        /// The flag means incoming bicycles travel left to right, which is the inverse of the
        /// radar's IsIncomingDirectionRightToLeft property.
        /// </summary>
        public delegate void RangePlotUpdateHandler(bool isIncomingLeftToRight);
        #endregion

        #region Bike track event
        /// <summary>
        /// Raised by CompleteSmartWriteWithRadarResetQuestion only when the write finished without
        /// needing a reset.
        /// </summary>
        public event RangePlotUpdateHandler rangePlotUpdateHandler;
        /// <summary>
        /// Raised only after the user answers Yes to the reboot prompt; it carries no arguments.
        /// </summary>
        public event ResetRadarAndReconnectRequiredHandler resetRadarAndReconnectEvent;
        #endregion

        #region class level variables
        #region Bike track
        private radar_bike_track _bikeTrackRdr;
        #endregion
        #region Stop light sub classes and styles

        /// <summary>
        /// False only while initGUI is loading the combo selections, and set back to true at its
        /// end.
        /// </summary>
        private bool _initDone;

        private Dictionary<int, string> offsetDictionary;

        /// <summary>
        /// The progress window is built on first use by BikeTrackShowUpdate; a null frm means no
        /// window exists, and the field is nulled again whenever the window closes.
        /// </summary>
        private Form frm;
        private ProgressBar progress;
        
        #endregion
        #endregion
        #region Event Handlers
        /// <summary>
        /// The started state of BikeTrackShowUpdate disables this control, so closing the progress
        /// window is what turns it back on.
        /// </summary>
        private void ProgressBarForm_Closed(object sender, EventArgs eventArgs)
            {
            if (!this.Enabled)
                this.Enabled = true;
            }
        #endregion

        /// <summary>
        /// Constructor that initializes the user control.
        /// </summary>
        public BikeTrackerUI()
            {
            InitializeComponent();
            }

        /// <summary>
        /// Set up the display based on the provided radar. it does the following
        /// 1. Fills the units list and selects the radar's current units
        /// 2. Selects the incoming travel direction
        /// 3. Shows the network/modem tab only if the radar supports a cell modem
        /// </summary>
        /// <param name="bikeTrackRdr">The current base bike track radar defined by the caller</param>
        public void initGUI(radar_bike_track bikeTrackRdr)
            {
            _bikeTrackRdr = bikeTrackRdr;   
            _initDone = false;

            comboBoxUnits.Items.Clear();
            comboBoxUnits.Items.AddRange(_bikeTrackRdr.radarunitstringarr);
            // The numeric value of the units enum is used as the list index, so the order of
            // radarunitstringarr must match the enum's order.
            comboBoxUnits.SelectedIndex = (int)_bikeTrackRdr.units;

            // Index 0 is "No" and 1 is "Yes" to "incoming traveling left-to-right?", so a
            // right-to-left radar selects "No".
            comboBoxIncomingDirection.SelectedIndex = (_bikeTrackRdr.IsIncomingDirectionRightToLeft ? 0 : 1);

            #region config new tab for bike tracker with integrated modem support

            if (_bikeTrackRdr.isCellModemSupported)
            {
                // The Contains checks let initGUI run repeatedly without adding the page twice or
                // removing a page that is already gone.
                if (!tabControlBikeTrack.TabPages.Contains(tabPageTrackerModem))
                    tabControlBikeTrack.TabPages.Add(tabPageTrackerModem);

                // The second argument is true whenever the radar's link is not serial.
                trackerModemUI1.InitGUI(_bikeTrackRdr, !_bikeTrackRdr.comm.IsSerial);
                
            }
            else
            {
                if (tabControlBikeTrack.TabPages.Contains(tabPageTrackerModem))
                    tabControlBikeTrack.TabPages.Remove(tabPageTrackerModem);
            }

            #endregion

            _initDone = true;
            }

        /// <summary>
        /// Write Background Field Clutter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonInitClutter_Click(object sender, EventArgs e)
            {
            // A false return from PD300SetBGC reports the failure and skips the success message.
            if (_bikeTrackRdr.comm.PD300SetBGC() == false)
                {
                MessageBox.Show("Failed to set BGC");
                return;
                }
            MessageBox.Show("Background field clutter set to current view visible to radar.\nThis will now auto-compensate with the time constant set above.");
            }

        /// <summary>
        /// Apply changes without clearing any targets
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonSaveChanges_Click(object sender, EventArgs e)
            {
            ApplyGUI();
            }


        /// <summary>
        /// Update radar configuration, but do not clear trackers
        /// </summary>
        private void ApplyGUI()
            {
            //update units
            _bikeTrackRdr.unitsstr = comboBoxUnits.SelectedItem.ToString();
            // Index 0 ("No") stores right-to-left as true; for example, choosing "Yes" (index 1)
            // stores false.
            _bikeTrackRdr.IsIncomingDirectionRightToLeft = comboBoxIncomingDirection.SelectedIndex.Equals(0) ? true : false;
            
            SaveChanges();
            }



        private void SaveChanges()
            {
            //Save changes that will take effect 
            List<String> namelist = new List<string>(), strNameList = new List<string>();
            List<Int16> valuelist = new List<Int16>();
            List<string> strvaluelist = new List<string>();
            bool restartRequired = false;

            radar_bike_track.RadarConfig config;
            // Takes one snapshot of the configuration, which is then indexed by each name that
            // getConfigVarNames returns.
            config = _bikeTrackRdr.GetAllConfig();
            foreach (string configVariableName in _bikeTrackRdr.getConfigVarNames())
                {
                // Numeric and string variables go to separate pairs of lists, each filled in step,
                // so a name and its value share the same position.
                if (!config[configVariableName].IsStrVar)
                    {
                    namelist.Add(configVariableName);
                    valuelist.Add(config[configVariableName].Data);
                    }
                else
                    {
                    strNameList.Add(configVariableName);
                    strvaluelist.Add(config[configVariableName].StrData);
                    }
                }

            if (_bikeTrackRdr.isRestartRequired)
                {
                restartRequired = true;
                }

            string promptMessage = string.Empty;
            // The prompt stays empty when no restart is required.
            if (restartRequired)
                {
                promptMessage = "You changed a configuration value that requires a reboot to take effect. Reboot now and reconnect?";
                }

            try
                {
                // Sends both parallel list pairs along with the restart flag and prompt, and
                // registers the callback that finishes the save.
                _bikeTrackRdr.SmartWriteRadarVars(namelist.ToArray(), valuelist.ToArray(), strNameList.ToArray(), strvaluelist.ToArray(), CompleteSmartWriteWithRadarResetQuestion, restartRequired, promptMessage);
                }
            catch (Exception exInvokeError)
                {
                // The message box is shown through Invoke so that it runs on the control's UI
                // thread.
                this.Invoke(new MethodInvoker(delegate
                 {
                     MessageBox.Show("Exception caught in writing vars to radar: err=" + exInvokeError.Message);
                 }));
                }

            }

        /// <summary>
        /// Progress sink with three phases: started opens and resets the window, update moves the
        /// bar to pct (valid range 0 to 100, since Maximum is 100), and any other state closes it.
        /// </summary>
        private void BikeTrackShowUpdate(int pct, string var, string val, progressenum state)
            {
            if (frm == null)
                {
                // The window and its "Label" control are created once on the UI thread and reused
                // until frm is nulled.
                this.Invoke(new MethodInvoker(delegate
                {
                    frm = new Form();
                    frm.Name = "Progress";
                    frm.Text = "Variable Progress";
                    frm.MinimizeBox = false;
                    frm.MaximizeBox = false;
                    frm.Size = new Size(300, 100);
                    
                    progress = new ProgressBar();
                    progress.Location = new Point(20, 20);
                    progress.Size = new Size(250, 25);
                    progress.Style = ProgressBarStyle.Continuous;
                    progress.Maximum = 100;
                    progress.Minimum = 0;
                    frm.Controls.Add(progress);

                    Label progresslabel = new Label();
                    progresslabel.Location = new Point(20, 5);
                    progresslabel.Name = "Label";
                    progresslabel.Text = string.Empty;
                    frm.Controls.Add(progresslabel);

                    frm.FormClosed += new FormClosedEventHandler(ProgressBarForm_Closed);

                    progress.Name = "Variable Read Progress";
                }));
                }

            // Disables this control while the window is open; ProgressBarForm_Closed enables it
            // again.
            if (state == progressenum.started)
                {
                this.Invoke(new MethodInvoker(delegate
                    {
                        this.Enabled = false;
                        frm.Show(this);
                        frm.StartPosition = FormStartPosition.CenterParent;
                        progress.Show();
                        progress.Value = 0;
                        frm.Controls["Label"].Text = string.Empty;
                        frm.TopMost = true;
                    }));
                return;
                }

            if (state == progressenum.update)
                {
                this.Invoke(new MethodInvoker(delegate
                {
                    try
                        {
                        progress.Value = pct;
                        // For example, pct 40, var "units" and val "1" show a bar at 40 and the
                        // text "units=1".
                        frm.Controls["Label"].Text = var + "=" + val;
                        }
                    catch (Exception ex)
                        {
                        // On failure, such as a pct outside 0 to 100, the window is closed and frm
                        // cleared before the exception is rethrown to the caller of Invoke.
                        if (frm != null && !frm.IsDisposed)
                            {
                            frm.Invoke(new MethodInvoker(delegate { frm.Close(); }));
                            }
                        frm = null;
                        throw ex;
                        }
                }));
                return;
                }

            // Closing the window fires FormClosed, which re-enables the control; clearing frm
            // makes the next call build a fresh window.
            try
                {
                this.Invoke(new MethodInvoker(delegate
                {
                    progress.Hide();
                    if (frm != null)
                        frm.Close();
                    frm = null;
                }));
                }
            catch (InvalidOperationException)
                {
                // If Invoke itself fails, the window is closed through its own Invoke and the
                // field is reset anyway.
                if (frm != null && !frm.IsDisposed)
                    {
                    frm.Invoke(new MethodInvoker(delegate { frm.Close(); }));
                    }
                frm = null;
                return;
                }
            return;
            }

        private void radarInterface_errorevent(string errormessage)
            {
            MessageBox.Show(errormessage);
            }
        

        
        /// <summary>
        /// Completion callback for SmartWriteRadarVars. When a reset is needed and the call arrives
        /// off the UI thread, it re-invokes itself on the UI thread with the same arguments so the
        /// Yes/No box runs there. Answering No raises no event.
        /// </summary>
        private void CompleteSmartWriteWithRadarResetQuestion(bool needsReset, string prompt)
            {
            if (needsReset)
                {
                if (this.InvokeRequired)
                    {
                    this.Invoke(new CallbackDelegate(CompleteSmartWriteWithRadarResetQuestion), new object[] { needsReset, prompt });
                    return;
                    }

                if (MessageBox.Show(prompt, "Question?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                    if (resetRadarAndReconnectEvent != null)
                        resetRadarAndReconnectEvent();
                    return;
                    }
                }
            else
                {
                // Passes the negated right-to-left flag, matching the left-to-right meaning of the
                // delegate's parameter.
                if (rangePlotUpdateHandler != null)
                    rangePlotUpdateHandler(!_bikeTrackRdr.IsIncomingDirectionRightToLeft);
                }
            return;
            }

        }
    }
