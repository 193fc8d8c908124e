/*
 * Builds and drives the radar-specific setup tabs on this form for bike-track, DC300-style and
 * DR600 radars, and shows a polled battery indicator on the connection tab. Each init path checks
 * the current connection, wraps it in a radar object and stores that object in Istatsbox, which
 * the battery code reads. It then subscribes progress and configread events and runs filldata on a
 * worker thread. Controls are filled only when configread reports success, and that handler
 * switches to the UI thread with Invoke. The battery indicator runs from a timer: each tick reads
 * the radar on its own thread and posts the new image back through Invoke. DC300 settings go back
 * to the radar in a fixed order: applyDC300GUIchanges copies the controls into dc300, then
 * WriteBackChangedRadarVars writes only what changed and calls back to ask whether the radar
 * should be reset.
 */
using BelsaRio.Models.Comm;
using BelsaRio.GUICore;
using BelsaRio.StatsAnalyzer.Components;
using System;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Diagnostics;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using System.Drawing.Imaging;
using System.Linq;
using ChartRecorder;

namespace BelsaRio.StatsAnalyzer
{
    public partial class SerialPortForm : Form
    {

        /// <summary>
        /// Disables the bike-track tab before any check. Only BikeTrack_ConfigRead(true) enables it
        /// again, so the tab stays disabled on either early return below. A non-serial connection
        /// also makes the live video button visible.
        /// </summary>
        void InitBikeTrackConfigTab()
        {
            if (tabControl.Controls["tabPageBikeTrackSetup"].Visible)
                return;  // no need to read data again from radar

            tabControl.Controls["tabPageBikeTrackSetup"].Enabled = false;

            // selectedRadarNum, cast to int, indexes connecteradar, and a null slot means nothing
            // is connected there.
            if (connecteradar[(int)selectedRadarNum] == null)
            {
                MessageBox.Show("You need to be connected to the radar before you can use this tool.");
                return;
            }

            if (connecteradar[(int)selectedRadarNum].radarType != radarTypeEnum.BIKETRACK)
            {
                MessageBox.Show("The connected radar does not support this feature. You need to be connected to a SpeedLane radar.");
                return;
            }

            if (!connecteradar[(int)selectedRadarNum].IsSerial)
                liveVideoButton.Visible = true;

            InitBikeTrack();
        }

        /// <summary>
        /// Creates a new radar_bike_track around the current connection and makes it both theRadar
        /// and Istatsbox, so the battery code polls this radar from now on. The hourglass is
        /// cleared as soon as the reader thread starts, not when reading ends; completion arrives
        /// later through configread.
        /// </summary>
        void InitBikeTrack()
        {
            this.Cursor = Cursors.WaitCursor;

            bikeTrackRdr = new radar_bike_track(connecteradar[(int)selectedRadarNum]);
            try
            {
                // The debug-data query sits in its own try, so a failure there is only logged to
                // the console and setup carries on.
                if (getGenericRadarConnectedObject().isDebugDataAvailable())
                {
                    GetDebugFilesButton.Visible = true;
                    MessageBox.Show($"Debug data is available for download. Please enable DEBUG tab via Advanced menu and click on download DEBUG files and email to support@devicemaker.example");
                }
            }
            catch(Exception e)
            {
                Console.WriteLine("fetch sr exception {0}", e.Message);
            }

            string errmsg=string.Empty;
            theRadar = bikeTrackRdr;
            Istatsbox = bikeTrackRdr;

            if (bikeTrackRdr == null)
            {
                this.Cursor = Cursors.Default;   // release hour glass
                return;
            }

            // Handlers are attached before the thread starts, so no progress or configread event
            // raised by filldata can be missed.
            bikeTrackRdr.progressupdate += showupdate;
            bikeTrackRdr.configread += BikeTrack_ConfigRead;
            bikeTrackRdr.errorevent += BikeTrack_ErrorEvent;

            // filldata runs off the UI thread, and errmsg is captured by the closure. A message
            // box appears only when filldata returns false with a non-empty message.
            Thread radreadThd = new Thread(delegate ()
            {
                if (!bikeTrackRdr.filldata(out errmsg))
                    if (!string.IsNullOrEmpty(errmsg))
                        MessageBox.Show(errmsg);
            });
            radreadThd.Start();
            this.Cursor = Cursors.Default;   // release hour glass
        }

        /// <summary>
        /// Drives a small progress window that every step reaches through Invoke. The first call
        /// builds the window and stores it in the shared fields frm and progress; later calls reuse
        /// it until the end state sets frm to null, after which the next call builds a new one.
        /// "start" disables this form and shows the window, "update" moves the bar, and any other
        /// state closes the window.
        /// </summary>
        void BikeTrackShowUpdate(int pct, string var, string val, progressenum state)
        {
            if (frm == null)
            {
                // The window is built inside Invoke so that its controls belong to the UI thread,
                // whatever thread raised the event.
                this.Invoke(new MethodInvoker(() =>
                {
                    frm = new System.Windows.Forms.Form();
                    frm.Name = "Progress";
                    frm.Text = "Variable Progress";
                    frm.MinimizeBox = false;
                    frm.MaximizeBox = false;
                    frm.Size = new System.Drawing.Size(300, 100);
                    progress = new ProgressBar();
                    Point location = new Point(20, 20);
                    progress.Location = location;
                    progress.Size = new System.Drawing.Size(250, 25);
                    progress.Style = ProgressBarStyle.Continuous;
                    progress.Maximum = 100;
                    progress.Minimum = 0;
                    frm.Controls.Add(progress);

                    Label lbl = new Label();
                    lbl.Location = new Point(20, 5);
                    // Later steps find this label by the name "Label" through frm.Controls.
                    lbl.Name = "Label";
                    lbl.Text = string.Empty;
                    frm.Controls.Add(lbl);
                    frm.FormClosed += new FormClosedEventHandler(ProgressBarForm_Closed);

                    progress.Name = "Variable Read Progress";
                }));
            }

            if (state == progressenum.start)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    this.Enabled = false;
                    frm.Show(this);//sets the form coords; Form's appear from the upper left corner, not from centered so have to do the calcs manually.
                    frm.StartPosition = FormStartPosition.CenterParent;
                    progress.Show();
                    progress.Value = 0;
                    frm.Controls["Label"].Text = string.Empty;
                    frm.TopMost = true;
                }));
            }
            else if (state == progressenum.update)
            {
                // pct goes straight into progress.Value, which is limited to 0..100. A value such
                // as 105 throws ArgumentOutOfRangeException; the catch then closes the window,
                // clears frm and rethrows.
                this.Invoke(new MethodInvoker(() =>
                {
                    try
                    {
                        progress.Value = pct;
                        frm.Controls["Label"].Text = var + "=" + val;
                    }
                    catch (Exception e)
                    {
                        // The close goes through frm's own Invoke, and frm is set to null so that
                        // the next call builds a fresh window.
                        if (frm != null)
                            if (!frm.IsDisposed)
                                frm.Invoke(new MethodInvoker(() =>
                                {
                                    frm.Close();
                                }));
                        frm = null;
                        throw e;
                    }

                            }));
            }
            else
            {

                // Any state other than start or update ends the progress display.
                try
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        progress.Hide();
                        frm?.Close();
                        frm = null;
                     }));
                }
                catch (InvalidOperationException) 
                {
                    if (frm != null)
                        if (!frm.IsDisposed)
                            frm.Invoke(new MethodInvoker(() =>
                            {
                                   
                                frm.Close();
                            }));
                    frm = null;
                }

            }
        }

        /// <summary>
        /// Shows the message directly, without Invoke, on whatever thread raised errorevent.
        /// </summary>
        void BikeTrack_ErrorEvent(string errormessage)
        {
            MessageBox.Show(errormessage);
        }

        /// <summary>
        /// Runs only for a successful read, and then on the UI thread: it enables the tab, hands
        /// the reader to the tracker UI and the wizard, and starts the battery display. When the
        /// read fails nothing changes and the tab stays disabled.
        /// </summary>
        void BikeTrack_ConfigRead(bool success)
        {
            if (success)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    tabControl.Controls["tabPageBikeTrackSetup"].Enabled = true;
                    bikeTrackerUI1.initGUI(bikeTrackRdr);
                    bikeTrackWizard.Init(bikeTrackRdr);
                    // The battery poll interval is four ping times with a floor of 1000 ms.
                    // PingTimeMs 150 gives 600, which is raised to 1000; PingTimeMs 400 gives
                    // 1600.
                    initBatteryDisplay(bikeTrackRdr, bikeTrackRdr.PingTimeMs * 4 < 1000 ? 1000 : bikeTrackRdr.PingTimeMs * 4);
                }));
            }
        }

        /// <summary>
        /// initBatteryDisplay attaches this handler. Leaving the connection tab passes
        /// showbattery=false, which removes the icon and label, and stops the timer; coming back
        /// redraws the icon and restarts the timer.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab != tabConnection)
            {
                updateBatteryStatus(false, Istatsbox);
                timerUpdateBatteryStatus.Stop();
            }
            else
            {
                updateBatteryStatus(true, Istatsbox);
                if (timerUpdateBatteryStatus != null)
                    timerUpdateBatteryStatus.Start();
            }
        }

        /// <summary>
        /// Does something only for radars that report a fuel gauge. It clears stopBatteryUpdate so
        /// that a failed read on an earlier radar does not block polling, sets the interval, starts
        /// the timer and draws the indicator once straight away.
        /// </summary>
        void initBatteryDisplay(IstatsBox radar, int poll_ms)
        {
            if (radar.hasFuelGauge)
            {
                stopBatteryUpdate = false;
                timerUpdateBatteryStatus.Tick += timerUpdateBatteryStatus_Tick;
                timerUpdateBatteryStatus.Interval = poll_ms;
                timerUpdateBatteryStatus.Start();
                tabControl.SelectedIndexChanged += tabControl_SelectedIndexChanged;
                updateBatteryStatus(true, Istatsbox);
            }
        }

        /// <summary>
        /// Only stops the timer; a later tab change back to the connection tab, or another
        /// initBatteryDisplay, starts it again.
        /// </summary>
        void pauseBatteryUpdate()
        {
            if (timerUpdateBatteryStatus != null)
                timerUpdateBatteryStatus.Stop();
        }

        void timerUpdateBatteryStatus_Tick(object sender, EventArgs e)
        {
            updateBatteryStatus(true, Istatsbox);
        }

        /// <summary>
        /// Nothing happens while the form is closing, when radar is null or while ReadingStats is
        /// set. The first call that asks to show builds the icon and the percentage label. After
        /// that the icon is either placed and refreshed, or, when the radar has no gauge, another
        /// tab is selected or showbattery is false, both controls are taken off the tab.
        /// </summary>
        void updateBatteryStatus(bool showbattery, IstatsBox radar)
        {
            if (_closing)
                return;

            if (radar == null || ReadingStats)
                return;

            // Whether the icon exists is decided by looking up the name "battery". Once the else
            // branch has removed it, the next showing call builds new controls.
            if ((tabConnection.Controls["battery"] == null) & (showbattery))
            {
                groupBoxRadarOutput.Visible = false;
                pixboxBattery = new PictureBox();
                pixboxBattery.Image = global::BelsaRio.StatsAnalyzer.Properties.Resources.battery_100;
                pixboxBattery.Size = new Size(70, 30);
                pixboxBattery.Location = new Point(groupBoxConRadarInfo.Location.X - pixboxBattery.Size.Width, groupBoxConRadarInfo.Location.Y + 10);
                pixboxBattery.SizeMode = PictureBoxSizeMode.StretchImage;
                pixboxBattery.Name = "battery";
                pixboxBattery.Click += pixboxBattery_Click;
                pixboxBattery.MouseEnter += pixboxBattery_MouseEnter;
                pixboxBattery.MouseLeave += pixboxBattery_MouseLeave;
                batpct = new Label();
                batpct.Name = "Battery Percentage";
                batpct.Text = "??%";
                batpct.BackColor = Color.Transparent;
                batpct.Location = new Point(pixboxBattery.Location.X + pixboxBattery.Width+1, pixboxBattery.Location.Y+(pixboxBattery.Height/2));
                batpct.Width = 35;
                tabConnection.Controls.Add(pixboxBattery);
                tabConnection.Controls.Add(batpct);
                // Child index 0 moves both controls to the front of the z-order, so they draw
                // above the group boxes they overlap.
                tabConnection.Controls.SetChildIndex(pixboxBattery, 0);
                tabConnection.Controls.SetChildIndex(batpct, 0);
            }
            if ((radar.hasFuelGauge) && (tabControl.SelectedTab == tabConnection) &(showbattery))
            {
                if (groupBoxStatsInfo.Visible)
                {
                    // The 70-pixel icon and the 35-pixel label together end at the right edge of
                    // the group box, 10 pixels below it. For a box at X 400 with width 300, the
                    // icon sits at X 595 and the label at X 666.
                    pixboxBattery.Location = new Point((groupBoxStatsInfo.Location.X + groupBoxStatsInfo.Width) - pixboxBattery.Width-batpct.Width, groupBoxStatsInfo.Location.Y + groupBoxStatsInfo.Height + 10);
                    batpct.Location = new Point(pixboxBattery.Location.X + pixboxBattery.Width + 1, pixboxBattery.Location.Y + (pixboxBattery.Height / 2));
                 }
                else
                {
                    pixboxBattery.Location = new Point((groupBoxConRadarInfo.Location.X + groupBoxConRadarInfo.Width) - pixboxBattery.Width - batpct.Width, groupBoxConRadarInfo.Location.Y + groupBoxConRadarInfo.Height + 10);
                    batpct.Location = new Point(pixboxBattery.Location.X + pixboxBattery.Width + 1, pixboxBattery.Location.Y + (pixboxBattery.Height / 2));
                }
                pixboxBattery.Visible = true;
                batpct.Visible = true;
                double batteryRemain;
                bool ischarging = false;
                // Once a read has failed, the icon stays visible but is not refreshed again until
                // initBatteryDisplay clears the flag.
                if (stopBatteryUpdate)
                    return;

                // The radar query runs on its own thread so that a slow reply does not block the
                // UI. Only the display changes go back through Invoke.
                Thread batupdateThd = new Thread(delegate ()
                {
                    // Every exception is swallowed here, so a failed read or a disposed control
                    // skips this update only and the next tick tries again.
                    try
                    {
                        // A false return still lets this update draw the values that came out of
                        // the call; it only stops further polls.
                        if(!radar.batteryRemain(out batteryRemain, out ischarging))
                            stopBatteryUpdate = true;

                        this.Invoke(new MethodInvoker(() =>
                        {
                            // While charging, the flag flips on every update, so the charge image
                            // and the plain image take turns and the icon flashes. The percentage
                            // text is updated only on the plain-image turns.
                            if (!ischarging || !batChargingFlashImageState)
                            {
                                // The rounded percentage divided by 19 picks the image: 0–18 gives
                                // 0, 57 gives 3, and 95–100 gives 5, which the check below clamps
                                // to the last index.
                                int perc = (int)Math.Round(batteryRemain);
                                int idx = perc / 19;//scale mah range between 0 & (numimgs-1)
                                if (idx >= batImgArrNoCharge.Length)//idxx can go to 5 even though image array length is 5.
                                    idx = batImgArrNoCharge.Length - 1;
                                pixboxBattery.Image = batImgArrNoCharge[idx];
                                batpct.Text = perc.ToString() + "%";

                            }
                            else
                            {
                                // This branch truncates rather than rounds. 37.6 gives 37 and
                                // index 1, while the non-charging branch rounds it to 38 and index
                                // 2.
                                int idx = (int)batteryRemain / 19;
                                if (idx >= batImgArrCharge.Length)//idxx can go to 5 even though image array length is 5.
                                    idx = batImgArrCharge.Length - 1;
                                pixboxBattery.Image = batImgArrCharge[idx];
                            }

                            batChargingFlashImageState = !batChargingFlashImageState;

                            // An open charge chart receives every new reading.
                            if (chargeChartFrm != null && !chargeChartFrm.IsDisposed)
                            {
                                chargeChartFrm.updatePercentage(batteryRemain);
                            }

                        }));
                    }
                    catch (ObjectDisposedException)//looks like if you change tabs while updating your objecct might be null, since we are doing things in a different thread
                    {

                    }
                    catch(Exception er)
                    {

                    }
                });
                batupdateThd.Start();
            }
            else
            {
                // The controls are removed from the tab but not disposed, and the fields still
                // refer to them.
                if (pixboxBattery != null)
                    tabConnection.Controls.Remove(pixboxBattery);

                if (batpct != null)
                    tabConnection.Controls.Remove(batpct);
                 
            }
                            
        }

        private void pixboxBattery_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The hand cursor over the icon marks it as clickable; the MouseLeave handler restores the
        /// default cursor.
        /// </summary>
        private void pixboxBattery_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Opens a single chart window, seeded with a battery reading taken right here on the UI
        /// thread and the capacity in mAh. Clicking again while it is open only brings it to the
        /// front.
        /// </summary>
        private void pixboxBattery_Click(object sender, EventArgs e)
        {
            if (chargeChartFrm == null)
            {
                double percentage;
                Istatsbox.batteryRemain(out percentage);
                chargeChartFrm = new DC300BatteryChargeChart(percentage, Istatsbox.batCapacitymAh);
                chargeChartFrm.Text = "Battery Charge/Dischage Realtime Chart";
                chargeChartFrm.FormClosed += chargeChartFrm_FormClosed;
                chargeChartFrm.Show();
            }
            else
                chargeChartFrm.BringToFront();
        }

        /// <summary>
        /// Clearing the field lets the next click build a new window and stops updateBatteryStatus
        /// from pushing readings to it.
        /// </summary>
        void chargeChartFrm_FormClosed(Object sender, FormClosedEventArgs e)
        {
            chargeChartFrm.Dispose();
            chargeChartFrm = null;
        }

        /// <summary>
        /// Both reads run on a worker thread, and the voltage is read only when the temperature
        /// read succeeded. The voltage arrives in millivolts and is shown in volts with one
        /// decimal, so 12345 shows as "12.3V".
        /// </summary>
        void readDC300VT()
        {
            Thread sensorupdateThd = new Thread(delegate ()
            {
                short tempval = 0;
                short vin_mV = 0;
                bool success = connecteradar[(int)selectedRadarNum].TemperatureGet(out tempval);
                if (success)
                    success = connecteradar[(int)selectedRadarNum].VinGet(out vin_mV);

                this.Invoke(new MethodInvoker(() =>
                {
                    if (success)
                    {
                        String tempstr = tempval.ToString() + "C";
                        labelDC300T.Text = tempstr;
                        labelDC300V.Text = string.Format("{0:0.0}", vin_mV / 1000.0) + "V";
                    }
                    else
                        MessageBox.Show("Error in reading temperature/voltage from radar. See error message in pop-up box for details.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }));
            });

            sensorupdateThd.Start();
        }

        /// <summary>
        /// A false return from WriteBackChangedRadarVars means no variable differed, so nothing was
        /// written. An exception shows its message together with a stack trace that carries file
        /// and line information.
        /// </summary>
        void saveDC300GUIConfigToRadar()
        {
            try
            {
                applyDC300GUIchanges();
                if (!dc300.WriteBackChangedRadarVars(CompleteSmartWriteDC300WithRadarResetQuestion))
                    MessageBox.Show("No change was required to be saved to radar.");
            }
            catch (Exception err)
            {
                StackTrace st = new StackTrace(err, true);
                MessageBox.Show("Error is saving data to radar. Please email this to Device Maker (support@devicemaker.example).\nMessage=" + err.Message + "\nTrace=" + st.ToString());
            }
        }

        void dc300_errorevent(string errormessage)
        {
            MessageBox.Show(errormessage);
        }

        /// <summary>
        /// WriteBackChangedRadarVars calls this back after writing. When called off the UI thread,
        /// it calls itself again through Invoke and returns, so the dialog always runs on the UI
        /// thread. A confirmed reset is followed by a reconnect that uses the connection's write
        /// timeout and Bluetooth flag.
        /// </summary>
        void CompleteSmartWriteDC300WithRadarResetQuestion(bool needsReset, String prompt)
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate
                {
                    CompleteSmartWriteDC300WithRadarResetQuestion(needsReset, prompt);
                }));
                return;
            }
            
            if (needsReset)
            {
                DialogResult dlg = MessageBox.Show("You have changed a setting that requires a reset. Reset and reconnect?", "Question?", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dlg == DialogResult.Yes)
                {
                    connecteradar[(int)selectedRadarNum].ResetRadar();
                    WaitAndReconnectReconnect(connecteradar[(int)selectedRadarNum].WriteTimeout, connecteradar[(int)selectedRadarNum].isBluetooth);
                }
            }
        }

        /// <summary>
        /// Copies the controls into dc300, one block per capability flag, so settings the radar
        /// does not support are left as they are. It must run before WriteBackChangedRadarVars,
        /// which sends only the values that changed.
        /// </summary>
        private void applyDC300GUIchanges()
        {

            if (dc300.hasCutoffLimits)
            {
                dc300["LO"] = (short)zzzzRangeBarDC300.RangeMinimum;
                dc300["HI"] = (short)zzzzRangeBarDC300.RangeMaximum;
            }
            dc300.unitsstr = comboBoxDC300units.SelectedItem.ToString();
            
            if (dc300.hasProgTriggerOut)
            {
                // The control holds seconds and HT holds milliseconds, so 2.5 becomes 2500.
                dc300["HT"] = (short)(numericUpDownDC300HTsec.Value * 1000);
                dc300.trigger1Mode = comboBoxDCModeTrg1.SelectedItem;
                dc300.trigger2Mode = comboBoxDCModeTrg2.SelectedItem;
                dc300.trigOp1ActiveLow = checkBoxDC300Trg1Low.Checked;
                dc300.trigOp2ActiveLow = checkBoxDC300Trg2Low.Checked;
            }

            if (dc300.isSelectTrackingFilterDirectionSupport)
            {
                // The checked button's Value is parsed as a short. A value that does not parse
                // leaves the mode unchanged, and when no button is checked an error box is shown
                // instead.
                RadiobuttonWithValue checkedRb = GetSelectedTrackingModeRadioButton();
                if (checkedRb != null)
                {
                    short value;
                    if (short.TryParse(checkedRb.Value.ToString(), out value))
                        dc300.TrackingFilterDirectionMode = value;
                }
                else
                {
                    MessageBox.Show("Couldn't find a tracking filter direction button checked in \"User Setup\".", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            if (dc300.isTrueAvgSpedModeSupported)
            {
                dc300.trueAvgSpeedEn = checkBoxDC300OpAvg.Checked;
                dc300.heartbeatZeros = checkBoxDC300HeartBeatZero.Checked;
                // Turning heartbeat zeros on also turns heatbeatSuppressLeadingQ on; turning it
                // off leaves that flag as it was.
                if (dc300.heartbeatZeros)
                    dc300.heatbeatSuppressLeadingQ = true;
                // TA is written only while its control is enabled.
                if (numericUpDownDC300TA.Enabled == true)
                    dc300["TA"] = (Int16)(numericUpDownDC300TA.Value);
            }

            if (dc300.isASCIISpeedEventModeSupported)
            {
                dc300.asciiSpeedOutEn = checkBoxDCasciiSpeedOut.Checked;
            }

            if (dc300.isCellModemSupported)
            {
                trackerModemUI1.ApplyGUI();
            }
        }

        /// <summary>
        /// Fills the DC300 tab from the radar's values; applyDC300GUIchanges does the reverse.
        /// Groups for unsupported features are disabled, hidden or removed. Later blocks read the
        /// dc300 field rather than radarconfig, and the two are the same object when this is called
        /// from dc300_configread.
        /// </summary>
        private void setupDC300SetupTab(radar_dc300 radarconfig)
        {
            zzzzRangeBarDC300.ShowThresholdKnob = false;

            if (radarconfig.hasCutoffLimits)
            {
                // The upper limit of the range bar is the larger of HI and maxspd, so a stored HI
                // above maxspd still fits. With HI 120 and maxspd 100 the limit becomes 120.
                int maxlim = radarconfig["HI"] > radarconfig.maxspd ? radarconfig["HI"] : radarconfig.maxspd;
                zzzzRangeBarDC300.SetRangeLimit(radarconfig.minspd, maxlim);
                zzzzRangeBarDC300.SelectRange(radarconfig["LO"], radarconfig["HI"]);
            }
            else
                zzzzRangeBarDC300.Enabled = false;

            // The unit strings are added only once, and the units enum value is used as an index
            // into them, so the enum order and the array order must match.
            if (comboBoxDC300units.Items.Count == 0)
                comboBoxDC300units.Items.AddRange(radarconfig.radarunitstringarr);
            comboBoxDC300units.SelectedIndex = (int)radarconfig.units;

            if (radarconfig.hasProgTriggerOut)
            {
                groupBoxDC300TrigOut.Enabled = true;
                // Maximum is raised before Value is set because NumericUpDown throws when Value
                // exceeds Maximum. For example, HT 45000 needs a maximum of at least 45.0.
                if(numericUpDownDC300HTsec.Maximum < (decimal)(radarconfig["HT"] / 1000.0))
                {
                    numericUpDownDC300HTsec.Maximum = (decimal)(radarconfig["HT"] / 1000.0);
                }
                numericUpDownDC300HTsec.Value = (decimal)(radarconfig["HT"] / 1000.0);

                comboBoxDCModeTrg1.Items.Clear();
                comboBoxDCModeTrg1.Items.AddRange(radarconfig.triggerModesSupported);

                comboBoxDCModeTrg2.Items.Clear();
                comboBoxDCModeTrg2.Items.AddRange(radarconfig.triggerModesSupported);

                // A current trigger mode that is missing from the supported list is added, so that
                // SelectedItem can still show it.
                if (!comboBoxDCModeTrg1.Items.Contains(radarconfig.trigger1Mode))
                    comboBoxDCModeTrg1.Items.Add(radarconfig.trigger1Mode);
                comboBoxDCModeTrg1.SelectedItem = radarconfig.trigger1Mode;

                if (!comboBoxDCModeTrg2.Items.Contains(radarconfig.trigger2Mode))
                    comboBoxDCModeTrg2.Items.Add(radarconfig.trigger2Mode);
                comboBoxDCModeTrg2.SelectedItem = radarconfig.trigger2Mode;

                checkBoxDC300Trg1Low.Checked = radarconfig.trigOp1ActiveLow;
                checkBoxDC300Trg2Low.Checked = radarconfig.trigOp2ActiveLow;
            }
            else
                groupBoxDC300TrigOut.Enabled = false;

            if (radarconfig.isTrueAvgSpedModeSupported)
            {
                groupBoxDC300TrueAvgSpd.Enabled = true;
                numericUpDownDC300TA.Value = radarconfig["TA"];
                checkBoxDC300OpAvg.Checked = radarconfig.trueAvgSpeedEn;
                // The heartbeat-zero option can be changed only while true averaging is checked.
                if (checkBoxDC300OpAvg.Checked)
                    checkBoxDC300HeartBeatZero.Enabled = true;
                else
                    checkBoxDC300HeartBeatZero.Enabled = false;
                checkBoxDC300HeartBeatZero.Checked = radarconfig.heartbeatZeros;
            }
            else
                groupBoxDC300TrueAvgSpd.Enabled = false;


            if (dc300.isASCIISpeedEventModeSupported)
            {
                groupBoxDCAsciiOut.Enabled = true;
                checkBoxDCasciiSpeedOut.Checked = dc300.asciiSpeedOutEn;
            }
            else
                groupBoxDCAsciiOut.Enabled = false;

            if (dc300.isCellModemSupported)
            {
                // The modem tab is added or removed to match the radar's capability; InitGUI is
                // told whether the link is not serial.
                if (!tabControlDC300.TabPages.Contains(tabPageTrackerModem))
                    tabControlDC300.TabPages.Add(tabPageTrackerModem);
                trackerModemUI1.InitGUI(dc300, !dc300.comm.IsSerial);
            }
            else
            {
               if (tabControlDC300.TabPages.Contains(tabPageTrackerModem))
                    tabControlDC300.TabPages.Remove(tabPageTrackerModem);
            }

            if(dc300.isBTCtrlSupported)
            {
                bluetoothPinUITracker.InitGUI(dc300, dc300.comm.isBluetooth);
                groupBoxBTpinDC300.Visible = true;
            }
            else
            {
                groupBoxBTpinDC300.Visible = false;
            }

            // Checks the radio button whose Value matches the radar's direction mode, then checks
            // the trigger modes against that mode.
            if (dc300.isSelectTrackingFilterDirectionSupport)
            {
                groupBoxDC300DirectionMode.Visible = true;
                int value = dc300.TrackingFilterDirectionMode;
                RadiobuttonWithValue rbwv = GetTrackingModeRadiobuttonWithValue(value);
                if (rbwv != null)
                {
                    rbwv.Checked = true;
                    SetWarningIfDC300TriggerIsNotCompatibleWithDirMode(value);
                }
                else
                {
                    MessageBox.Show("Error occured while attempting to check one of the Direction Tracking Mode Radio Buttons for the DC310", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                groupBoxDC300DirectionMode.Visible = false;
            }
        }

        /// <summary>
        /// Scans only the direct children of the direction group box and returns the first button
        /// whose Value equals the given mode, or null if there is none.
        /// </summary>
        private RadiobuttonWithValue GetTrackingModeRadiobuttonWithValue(int value)
        {
            foreach (Control c in groupBoxDC300DirectionMode.Controls)
            {
                if (c is RadiobuttonWithValue)
                {
                    RadiobuttonWithValue rbwv = (RadiobuttonWithValue)c;
                    if (rbwv != null)
                    {
                        if (rbwv.Value.Equals(value))
                        {
                            return rbwv;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first checked button; it returns null when the feature is unsupported or
        /// when no button is checked.
        /// </summary>
        private RadiobuttonWithValue GetSelectedTrackingModeRadioButton()
        {
            if (!dc300.isSelectTrackingFilterDirectionSupport)
                return null;
            foreach (Control c in groupBoxDC300DirectionMode.Controls)
            {
                if (c is RadiobuttonWithValue)
                {
                    RadiobuttonWithValue rbwv = (RadiobuttonWithValue)c;
                    if (rbwv != null)
                    {
                        if (rbwv.Checked)
                        {
                            return rbwv;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Mode 0 conflicts with a trigger mode whose text contains "Outgoing", and mode 1 with one
        /// containing "Incoming". A conflict puts a warning on the bidirectional radio button and
        /// the "Error" image on both tab pages. Because of the &amp;&amp; short-circuit, other
        /// modes never call the helper, so the else branch clears the marks on both combo boxes
        /// itself.
        /// </summary>
        private void SetWarningIfDC300TriggerIsNotCompatibleWithDirMode(int dirMode)
        {
            string strToDis = string.Empty;
            if (dirMode.Equals(0) && IsThereConflictBetweenTriggerOutputAndSFDirMode("Outgoing"))
            {
                strToDis = "Warning: Trigger Output in \"Advance Setup\" set to \"Outgoing\".";
                errorProvider1.SetError(rbDC300OBiDir, strToDis);
                tabPage1.ImageKey = "Error";
                tabPage2.ImageKey = "Error";
            }
            else if (dirMode.Equals(1) && IsThereConflictBetweenTriggerOutputAndSFDirMode("Incoming"))
            {
                strToDis = "Warning: Trigger Output in \"Advance Setup\" set to \"Incoming\".";
                errorProvider1.SetError(rbDC300OBiDir, strToDis);
                tabPage1.ImageKey = "Error";
                tabPage2.ImageKey = "Error";
            }
            else
            {
                tabPage1.ImageKey = null;
                tabPage2.ImageKey = null;
                errorProvider1.SetError(rbDC300OBiDir, strToDis);
                errorProvider1.SetError(comboBoxDCModeTrg1, string.Empty);
                errorProvider1.SetError(comboBoxDCModeTrg2, string.Empty);
            }
        }

        /// <summary>
        /// Checks both combo boxes without stopping at the first match, so each one gets or loses
        /// its own warning marker. The match is a substring test on the selected item's text, and a
        /// null selection counts as no conflict.
        /// </summary>
        private bool IsThereConflictBetweenTriggerOutputAndSFDirMode(string strToLookFor)
        {
            bool conflicFound = false;
            string tmp = "Warning: Trigger Output conflicts with \"Detection Direction\" option";
            string tmp2 = comboBoxDCModeTrg1.SelectedItem?.ToString();
            if (tmp2 != null && tmp2.Contains(strToLookFor))
            {
                errorProvider1.SetError(comboBoxDCModeTrg1, tmp);
                conflicFound = true;
            }
            else
            {
                errorProvider1.SetError(comboBoxDCModeTrg1, string.Empty);
            }

            tmp2 = comboBoxDCModeTrg2.SelectedItem?.ToString();
            if (tmp2 != null && tmp2.Contains(strToLookFor))
            {
                errorProvider1.SetError(comboBoxDCModeTrg2, tmp);
                conflicFound = true;
            }
            else
            {
                errorProvider1.SetError(comboBoxDCModeTrg2, string.Empty);
            }

            return conflicFound;
        }

        /// <summary>
        /// Puts the DC300 tab in place of the general configuration tab and builds radar_dc300 as
        /// the new Istatsbox. It then reads the radar on a worker thread, and the controls are
        /// filled only when dc300_configread reports success. The text in errmsg is not shown on
        /// this path.
        /// </summary>
        void initDC300()
        {
            this.Cursor = Cursors.WaitCursor;   // hourglass

            tabPage1.ImageKey = null;
            tabPage2.ImageKey = null;
            groupBoxRadarOutput.Visible = false;

            if (tabControl.TabPages.Contains(tabGeneralRadarConfig))//this is the tab that show the trigger setups
            { tabControl.TabPages.Remove(tabGeneralRadarConfig); }

            if (!tabControl.TabPages.Contains(tabPageDC300Setup))
            {
                tabControl.TabPages.Add(tabPageDC300Setup);
            }

            tabControl.Controls["tabPageDC300Setup"].Enabled = true;
            dc300 = new radar_dc300(connecteradar[(int)selectedRadarNum]);
            Istatsbox = dc300;
            if (dc300 == null)
            {
                this.Cursor = Cursors.Default;   // release hour glass
                return;
            }

            string errmsg = string.Empty;
            dc300.progressupdate += showupdate;
            dc300.configread += dc300_configread;
            Thread radreadThd = new Thread(delegate ()
            {
                dc300.filldata(out errmsg);
            });
            radreadThd.Start();
            this.Cursor = Cursors.Default;   // release hour glass
        }

        /// <summary>
        /// On success, switches to the UI thread, fills the DC300 tab and starts the battery
        /// display with the same interval rule: four ping times, at least 1000 ms.
        /// </summary>
        void dc300_configread(bool success)
        {
            if (success)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    setupDC300SetupTab(dc300);
                    initBatteryDisplay(dc300, dc300.PingTimeMs * 4 < 1000 ? 1000 : dc300.PingTimeMs * 4);
                }));
            }

        }

        /// <summary>
        /// Uses the same guard order as InitBikeTrackConfigTab, but for the DR600 tab and radar
        /// type. The tab stays disabled if the connection is missing or of the wrong type.
        /// </summary>
        void InitDR600ConfigTab()
        {
            if (tabControl.Controls["tabPageDR600UI"].Visible)
                return;  // no need to read data again from radar

            tabControl.Controls["tabPageDR600UI"].Enabled = false;

            if (connecteradar[(int)selectedRadarNum] == null)
            {
                MessageBox.Show("You need to be connected to the radar before you can use this tool.");
                return;
            }

            if (connecteradar[(int)selectedRadarNum].radarType != radarTypeEnum.DR600)
            {
                MessageBox.Show("The connected radar does not support this feature. You need to be connected to a SpeedLane radar.");
                return;
            }

            if (!connecteradar[(int)selectedRadarNum].IsSerial)
                liveVideoButton.Visible = true;

            initDR600();
        }
    }
}
