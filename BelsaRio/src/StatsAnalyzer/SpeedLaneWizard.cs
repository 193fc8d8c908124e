/*
 * Drives a nine-page setup wizard for a speedlane radar, with each page's show and close events
 * wired in the constructor to handlers that work on the radar model passed to Init. Init must run
 * before any navigation: it stores the radar, snapshots the three multipath flags, creates the BGC
 * timer and resets the pre-check controls. Radar changes are made on the model and then sent with
 * WriteBackChangedRadarVars, whose callback radarSaveFinished clears the wait cursor and either
 * enables Next or asks for a reboot. The clutter page polls through a pool-thread timer that
 * marshals to the UI thread, and Cancel and Finish both return the wizard to its start page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Threading;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Text;

using System.Data;
using System.ComponentModel.Design;

using System.Reflection;
using BelsaRio.Models.Comm;

using System.Collections.Concurrent;
using String = System.String;


namespace BelsaRio.StatsAnalyzer
{
/// <summary>
/// Wizard page flow for setting up a speedlane radar. It keeps a snapshot of the three multipath
/// rejection flags so that Cancel can restore them after the pre-check has forced them off.
/// </summary>
public class SpeedLaneWizard : UserControl {
		/// <summary>
		/// The radar model every page handler reads and changes. It is null until Init and again
		/// after CleanUpSpeedLaneWizard, so Init must run before any page is shown.
		/// </summary>
		private radar_speedlane _rdr;
		/// <summary>
		/// Raised only from radarSaveFinished, and only when the user answers Yes to the reboot
		/// prompt; with no subscriber the Yes answer does nothing further.
		/// </summary>
		public event ResetRadarAndReconnectRequiredHandler resetRadarAndReconnectEvent;
		public delegate void FinishButtonHandler();
		/// <summary>
		/// Raised when Next is pressed on the finish page, just before the wizard is sent back to
		/// its start page.
		/// </summary>
		public event FinishButtonHandler FinishButtonEvent;
		public delegate void MaximizeWindow();
		/// <summary>
		/// Raised from webBr_Navigated after the browser has been resized to its fixed camera-page
		/// size.
		/// </summary>
		public event MaximizeWindow MaximizeWindowEvent;
		// variables to store defaults we are changing in this wizard
		private bool? multipathRejectMultiPerLaneEnSave = null;
		/// <summary>
		/// The three snapshot fields are written together by Init and
		/// SetWizardMultilaneDefaultsFromSpeedLane, and cleared together by CleanUpSpeedLaneWizard.
		/// </summary>
		private bool? multipathRejectOutsideLaneEnSave = null;
		private bool? multipathRejectWrongWayEnSave = null;
		/// <summary>
		/// Created stopped in Init. It is subscribed and started only when the BGC page is shown,
		/// and stopped and unsubscribed when that page closes in either direction, when the run
		/// ends, or on Cancel.
		/// </summary>
		private System.Timers.Timer bgcTimer;
		/// <summary>
		/// Reset and started on each BGC page show, so the 15 s limit and the progress bar count
		/// from the moment the page appears, not from the first doBGC.
		/// </summary>
		private Stopwatch bgcStopwatch;
		/// <summary>
		/// Taken once in Init from element 1 of the radar's camera options and passed unchanged to
		/// every photo request.
		/// </summary>
		private Object cameraOption;
		/// <summary>
		/// Serves both as the timer interval and as how long the BGC plot messages stay up, so each
		/// message lasts until about the next tick.
		/// </summary>
		private const int BGC_WAIT_AFTER_CMD_MSECS = 3000;
		/// <summary>
		/// Upper limit of the clutter run in seconds. It is also the progress bar Maximum, so one
		/// bar step equals one second.
		/// </summary>
		private const int BGC_TIME_SECS = 15;
		private short tcSave;

		public RangePlotControl RangePlotCtrlBGC {
			get {
				return this.rangePlotCtrlBGC;
			}
		}

		public RangePlotControl RangePlotCtrl {
			get {
				return this.rangePlotCtrl;
			}
		}

		/// <summary>
		/// Reads the wizard's current page; ProcessCmdKey reads the same page by name.
		/// </summary>
		public Gui.Wizard.WizardPage CurrentWizardPage {
			get {
				return this.wiz.Page;
			}
		}

		/// <summary>
		/// Page handlers are attached here, once per control, while Init only prepares radar state,
		/// so Init can be called for each new radar without stacking page handlers.
		/// </summary>
		public SpeedLaneWizard() {
			this.InitializeComponent();

			// Start Page
			this.wizPgPreCheck.ShowFromNext += new System.EventHandler(this.wizPgPreCheck_ShowFromNext);
			this.wizPgPreCheck.CloseFromNext += new Gui.Wizard.PageEventHandler(this.wizPgPreCheck_CloseFromNext);

			// Video Alignment
			this.wizPgAlignVid.ShowFromNext += new System.EventHandler(this.wizPgAlignVid_ShowFromNext);
			this.wizPgAlignVid.ShowFromBack += new System.EventHandler(this.wizPgAlignVid_ShowFromBack);
			this.wizPgAlignVid.CloseFromNext += new Gui.Wizard.PageEventHandler(this.wizPgAlignVid_CloseFromNext);

			// Image Alignment
			this.wizPgAlign.ShowFromNext += new System.EventHandler(this.wizPgAlign_ShowFromNext);
			this.wizPgAlign.ShowFromBack += new System.EventHandler(this.wizPgAlign_ShowFromBack);
			this.wizPgAlign.CloseFromBack += new Gui.Wizard.PageEventHandler(this.wizPgAlign_CloseFromBack);
			this.wizPgAlign.CloseFromNext += new Gui.Wizard.PageEventHandler(this.wizPgAlign_CloseFromNext);

			// Prep BGC Page
			this.wizPgPrepBGC.CloseFromBack += new Gui.Wizard.PageEventHandler(this.wizPgPrepBGC_CloseFromBack);

			// BGC Page
			this.wizPgBGC.ShowFromNext += new System.EventHandler(this.wizPgBGC_ShowFromNext);
			// The same handler serves Back and Next, so the timer stops whichever way the
			// installer leaves the clutter page.
			this.wizPgBGC.CloseFromBack += new Gui.Wizard.PageEventHandler(this.wizPgBGC_Close);
			this.wizPgBGC.CloseFromNext += new Gui.Wizard.PageEventHandler(this.wizPgBGC_Close);

			// Lanes
			this.wizPgLanes.ShowFromNext += new System.EventHandler(this.wizPgLanes_ShowFromNext);
			this.wizPgLanes.CloseFromNext += new Gui.Wizard.PageEventHandler(this.wizPgLanes_CloseFromNext);
			this.wizPgLanes.CloseFromBack += new Gui.Wizard.PageEventHandler(this.wizPgLanes_CloseFromBack);

			// Finalize page
			this.wizPgFinalize.ShowFromNext += new System.EventHandler(this.wizPgFinalize_ShowFromNext);
			this.wizPgFinalize.CloseFromNext += new Gui.Wizard.PageEventHandler(this.wizPgFinalize_CloseFromNext);

			// Photo control
			this.photoCtrl.photoCapturedEvent += new PhotoControl.PhotoCapturedHandler(this.photoCtrl_photoCapturedEvent);
			// Both photo handlers marshal their UI updates through Invoke.
			this.photoCtrl.progressEvent += new PhotoControl.ProgressEventHandler(this.photoCtrl_progressEvent);

			// Wizard events
			this.wiz.CloseFromCancel += new CancelEventHandler(this.wiz_CloseFromCancel);

			// Finish page
			this.wizPgFinish.CloseFromNext += new Gui.Wizard.PageEventHandler(this.wizPgFinish_CloseFromNext);
			this.wizPgFinish.ShowFromNext += new System.EventHandler(this.wizPgFinish_ShowFromNext);
			// These defaults leave all three reject flags on when Finalize is passed without
			// changes.
			this.rbAllowMultipleVehPerLane.Checked = false;
			this.rbDisallowMultipleVehPerLane.Checked = true;
			this.rbBiDirLanesNo.Checked = true;
			this.rbBiDirLanesYes.Checked = false;
			this.rbRejectOutsideLanesNo.Checked = false;
			this.rbRejectOutsideLanesYes.Checked = true;
		}

		
		/// <summary>
		/// Worked example with the constructor's defaults: bidirectional No, reject outside Yes and
		/// multiple vehicles No give WrongWay true, OutsideLane true and MultiPerLane true.
		/// Choosing Yes, No and Yes instead turns all three off.
		/// </summary>
		private void wizPgFinalize_CloseFromNext(object sender, Gui.Wizard.PageEventArgs e) {
			// The radio meanings are inverted onto reject flags. No direction change means
			// wrong-way targets are rejected, and allowing multiple vehicles turns that rejection
			// off.
			if (this.rbBiDirLanesNo.Checked)
			{
				_rdr.multipathRejectWrongWayEn = true;
			}
			else
			{
				_rdr.multipathRejectWrongWayEn = false;
			}
			if (this.rbRejectOutsideLanesYes.Checked)
			{
				_rdr.multipathRejectOutsideLaneEn = true;
			}
			else
			{
				_rdr.multipathRejectOutsideLaneEn = false;
			}
			if (this.rbAllowMultipleVehPerLane.Checked)
			{
				_rdr.multipathRejectMultiPerLaneEn = false;
			}
			else
			{
				_rdr.multipathRejectMultiPerLaneEn = true;
			}

			// Record the installer's choices as the new defaults, after setting them and before
			// the write. A later Cancel then sees no difference and does not revert them.
			this.SetWizardMultilaneDefaultsFromSpeedLane(_rdr);
			// Navigation is not held back here, so the finish page appears while the write may
			// still be pending. The wait cursor set on success is cleared by radarSaveFinished or
			// by the error handler.
			if (_rdr.WriteBackChangedRadarVars(new CallbackDelegate(this.radarSaveFinished))) {
				this.Cursor = Cursors.WaitCursor;
			}
		}

		private void wizPgFinalize_ShowFromNext(object sender, System.EventArgs e) {

		}

		private void wizPgFinish_ShowFromNext(object sender, System.EventArgs e) {

			// Settings are already written at this point, so going back or cancelling is disabled.
			this.wiz.BackEnabled = false;
			this.wiz.CancelEnabled = false;
		}

		/// <summary>
		/// Cancel, disabled when the finish page is shown, is turned back on only by Init.
		/// </summary>
		private void wizPgFinish_CloseFromNext(object sender, Gui.Wizard.PageEventArgs e) {
			if (this.FinishButtonEvent != null) {
				this.FinishButtonEvent();
			}
			// Return to the start so the next run begins at the welcome page.
			this.wiz.BackTo(this.wizPgStart);
		}

		private void wiz_CloseFromCancel(object sender, System.ComponentModel.CancelEventArgs e) {
			// Keep the host from closing. Cancel instead restores the original multipath flags, if
			// they differ, and returns to the start page.
			e.Cancel = true;
			// Stopping the timer first keeps further clutter ticks from firing once the wizard
			// leaves the page.
			if (this.bgcTimer != null) {
				this.bgcTimer.Stop();
				this.bgcTimer.Elapsed -= this.bgcTimer_Elapsed;
			}
			// Example: the snapshot holds all three flags true and the pre-check has turned them
			// off, so all three are set back to true and one write-back sends them. After Finalize
			// the snapshot equals the radar, so nothing is written.
			if (DidSpeedLaneValuesChangeFromDefault())
			{
				UpdateSpeedLaneMultipathValuesBackToDefault();

				if (_rdr.WriteBackChangedRadarVars((needReset, prompt) => radarSaveFinished(needReset, prompt))) {
					this.Cursor = Cursors.WaitCursor;
				}
			}
			this.wiz.NextTo(this.wizPgStart);
		}

		/// <summary>
		/// Returns false without a radar. With a radar it returns true as soon as any one of the
		/// three flags differs from its snapshot.
		/// </summary>
		public bool DidSpeedLaneValuesChangeFromDefault()
		{
			if (_rdr != null)
			{
				// bool.Equals(object) against a boxed bool? is false when the snapshot is null, so
				// a missing snapshot counts as a change.
				if (!_rdr.multipathRejectMultiPerLaneEn.Equals(multipathRejectMultiPerLaneEnSave) || !_rdr.multipathRejectOutsideLaneEn.Equals(multipathRejectOutsideLaneEnSave) || !_rdr.multipathRejectWrongWayEn.Equals(multipathRejectWrongWayEnSave))
				{
					return true;
				}
			}
			return false;
		}
		public void UpdateSpeedLaneMultipathValuesBackToDefault()
		{
			if (_rdr != null)
			{
				// Fields without a snapshot are left alone. Only the in-memory values change here;
				// the caller must write them back.
				if (multipathRejectMultiPerLaneEnSave.HasValue)
				{
					if (!_rdr.multipathRejectMultiPerLaneEn.Equals(multipathRejectMultiPerLaneEnSave)) 
					{
						_rdr.multipathRejectMultiPerLaneEn = multipathRejectMultiPerLaneEnSave.Value;
					} 
				}
				if (multipathRejectOutsideLaneEnSave.HasValue)
				{
					if (!_rdr.multipathRejectOutsideLaneEn.Equals(multipathRejectOutsideLaneEnSave))
					{
						_rdr.multipathRejectOutsideLaneEn = multipathRejectOutsideLaneEnSave.Value;
					}
				}
				
				
				if (multipathRejectWrongWayEnSave.HasValue)
				{
					if (!_rdr.multipathRejectWrongWayEn.Equals(multipathRejectWrongWayEnSave))
					{
						_rdr.multipathRejectWrongWayEn = multipathRejectWrongWayEnSave.Value;
					}
				}
				

			}
		}

		/// <summary>
		/// Must be called before the wizard is used and before every new run. It leaves the wizard
		/// on its start page with the pre-check indicators hidden and the confirmations cleared.
		/// </summary>
		public void Init(radar_speedlane rdr) {
			_rdr = rdr;
			// Snapshot the flags before the pre-check page forces them off, so Cancel can put them
			// back.
			this.multipathRejectWrongWayEnSave = rdr.multipathRejectWrongWayEn;
			this.multipathRejectMultiPerLaneEnSave = rdr.multipathRejectMultiPerLaneEn;
			this.multipathRejectOutsideLaneEnSave = rdr.multipathRejectOutsideLaneEn;

			_rdr.errorevent += new errorhandler(this._rdr_errorevent);

			// Created stopped. It only runs on the BGC page.
			this.bgcTimer = new System.Timers.Timer(BGC_WAIT_AFTER_CMD_MSECS);
			this.bgcTimer.Stop();
			this.bgcStopwatch = new Stopwatch();

			this.cameraOption = _rdr.GetCameraOptions[1];
			// Clearing the confirmations and hiding the three check images removes results from
			// any earlier run; the pre-check page sets them again when it is shown.
			this.cbClearInFrontOfRadar.Checked = false;
			this.cbClkOk.Checked = false;
			this.cbRadarSecure.Checked = false;
			this.cbUnitsOK.Checked = false;
			this.picBoxChecjMultipath.Visible = false;
			this.picBoxCheckST.Visible = false;
			this.picBoxCheckTC.Visible = false;

			// The designer hides this checkbox, so the installer cannot clear it. While it is
			// checked, the video page always forwards to the photo page.
			this.cbSkipVideoAlign.Checked = true;
			this.webBr.Navigated += new WebBrowserNavigatedEventHandler(webBr_Navigated);
			
			// The finish page disables Cancel, so it is enabled again here for each new run.
			this.wiz.CancelEnabled = true;

			this.wiz.BackTo(this.wizPgStart);
		}

		public void CleanUpSpeedLaneWizard()
		{
			// With _rdr null, DidSpeedLaneValuesChangeFromDefault returns false and the restore
			// does nothing until Init runs again.
			this._rdr = null;
			this.multipathRejectWrongWayEnSave = null;
			this.multipathRejectMultiPerLaneEnSave = null;
			this.multipathRejectOutsideLaneEnSave = null;
			
		}

		/// <summary>
		/// Copies only the three multipath flags of the given radar into the snapshot, replacing
		/// whatever Init stored.
		/// </summary>
		public void SetWizardMultilaneDefaultsFromSpeedLane(radar_speedlane speedLane)
		{
			this.multipathRejectWrongWayEnSave = speedLane.multipathRejectWrongWayEn;
			this.multipathRejectMultiPerLaneEnSave = speedLane.multipathRejectMultiPerLaneEn;
			this.multipathRejectOutsideLaneEnSave = speedLane.multipathRejectOutsideLaneEn;
		}


		/// <summary>
		/// Marshal to the UI thread. Reset the wait cursor left by a pending write-back.
		/// </summary>
		private void _rdr_errorevent(string errormessage) {
			if (this.InvokeRequired) {
				this.Invoke(new System.Windows.Forms.MethodInvoker(() => {
					this._rdr_errorevent(errormessage);
				}));
			} else {
				MessageBox.Show(errormessage);
				this.Cursor = Cursors.Default;
			}
		}
	
		private void wizPgAlignVid_ShowFromBack(object sender, System.EventArgs e) {
			if (_rdr.comm.IsSerial || this.cbSkipVideoAlign.Checked) {
				// Going back onto a skipped video page continues on to the pre-check.
				this.wiz.Back();
			}
		}
		private void wizPgAlignVid_CloseFromNext(object sender, Gui.Wizard.PageEventArgs e) {
			if (!gyroAlignControlVideo.Validate()) {
				// Setting e.Page to this page keeps the installer here until alignment validates;
				// the gyro control keeps running meanwhile.
				e.Page = this.wizPgAlignVid;
				return;
			} else {
				this.gyroAlignControlVideo.Stop();
				// Jump past the photo alignment page. Video and photo alignment are alternatives.
				e.Page = this.wizPgPrepBGC;
			}
		}
		/// <summary>
		/// Serial links or the skip box bypass video entirely. Otherwise the camera is started, the
		/// browser loads the radar's camera page on port 8080, and the gyro readout begins.
		/// </summary>
		private void wizPgAlignVid_ShowFromNext(object sender, System.EventArgs e) {
			//check if serial, if so skip
			if (_rdr.comm.IsSerial || this.cbSkipVideoAlign.Checked) {
				this.wiz.NextTo(this.wizPgAlign);
				return;
			}

			string url = "http://" + _rdr.comm.IPaddr.ToString() + ":8080/javascript_simple.html";

			// Start the video
			if (this._rdr.comm.controlCamera(0) < 0) {
				// A negative result leaves the page shown with no video and no gyro readout, since
				// the browser and gyro steps below are skipped.
				MessageBox.Show("Unable to start camera");
				return;
			}
			this.Cursor = Cursors.WaitCursor;
			System.Windows.Forms.Application.DoEvents();
			// Give the camera a second after start. DoEvents lets the wait cursor paint during the
			// blocking sleep.
			System.Threading.Thread.Sleep(1000);
			this.Cursor = Cursors.Default;
			System.Windows.Forms.Application.DoEvents();
			// Navigate returns before the page loads, and webBr_Navigated resizes the browser
			// later. A thrown exception only shows a message, and the gyro control is still
			// started below.
			try {
				this.webBr.Navigate(url);
			} catch {
				MessageBox.Show("Exception in navigating to url (are you connected via Eth or Modem? If not, go back to previous page and check box to skip setup by video.):" + url);
			}
			this.gyroAlignControlVideo.Init(_rdr);
			this.gyroAlignControlVideo.Start();
		}
		
		/// <summary>
		/// Runs after each completed navigation. The fixed 830 by 630 size replaces the designer's
		/// 546 by 446.
		/// </summary>
		private void webBr_Navigated(object sender, WebBrowserNavigatedEventArgs e) {
			this.webBr.ScrollBarsEnabled = false;
			// Fixed size for the camera page. The host is then asked to maximize so it fits.
			this.webBr.Width = 830;
			this.webBr.Height = 630;
			if (this.MaximizeWindowEvent != null)
			{
				this.MaximizeWindowEvent();
			}
		}

		private void wizPgAlignVid_Resize(object sender, System.EventArgs e) {
			// Example: with the browser 830 wide at x = 5, the gyro control lands at x = 5 + 830 +
			// 5 = 840.
			this.webBr.Location = new System.Drawing.Point(5, gyroAlignControlVideo.Location.Y);
			// Keep the gyro control just right of the browser after any resize.
			gyroAlignControlVideo.Location = new System.Drawing.Point(webBr.Location.X + webBr.Width + 5, gyroAlignControlVideo.Location.Y);
		}

		/// <summary>
		/// GetTime fills radartime through ref and returns whether the read succeeded. On failure
		/// the label shows an error text instead of the empty string.
		/// </summary>
		private void updateTimeLabel() {
			string radartime = string.Empty;
			if (this._rdr.comm.GetTime(ref radartime)) {
				this.labelTime.Text = radartime;
			} else {
				this.labelTime.Text = "Err Reading Time!";
			}
		}

		/// <summary>
		/// Every visit re-reads the clock and units, checks two radar settings and the multipath
		/// flags, corrects any that are out of range, writes the corrections once, and requests a
		/// photo for the preview.
		/// </summary>
		private void wizPgPreCheck_ShowFromNext(object sender, System.EventArgs e) {
			//update whether checkboxes are checked
			bool isUpdateEepromNeeded = false;
			// Clear both confirmations on every visit, so the installer reconfirms clock and units
			// each pass.
			this.cbClkOk.Checked = false;
			this.cbUnitsOK.Checked = false;
			updateTimeLabel();

			// Update units combo box
			if (this.cbUnits.Items.Count == 0) {
				// Fill the list only once, so revisiting the page does not duplicate entries. The
				// selected index is the units enum value, so the string array must follow the enum
				// order.
				this.cbUnits.Items.AddRange(_rdr.radarunitstringarr);
			}
			this.cbUnits.SelectedIndex = (int)this._rdr.units;

			// Check sensitivity
			if (_rdr["ST"] == 99 || _rdr["ST"] == 100) {
				this.picBoxCheckST.Image = global::BelsaRio.StatsAnalyzer.Properties.Resources.check;
				this.picBoxCheckST.Visible = true;
			} else {
				// Any value other than 99 or 100, for example 80, is replaced with 100 and marked
				// for write-back, and the image changes to the corrected one.
				this._rdr["ST"] = 100;
				isUpdateEepromNeeded = true;
				this.picBoxCheckST.Image = global::BelsaRio.StatsAnalyzer.Properties.Resources.checkFixed;
				this.picBoxCheckST.Visible = true;
			}

			// Check time constant
			if (_rdr["TC"] > 600 && _rdr["TC"] < 1800) {
				this.picBoxCheckTC.Image = global::BelsaRio.StatsAnalyzer.Properties.Resources.check;
				this.picBoxCheckTC.Visible = true;
			} else {
				// The range test is exclusive: 600 and 1800 both fail and are reset to 900, while
				// 601 through 1799 pass unchanged.
				this._rdr["TC"] = 900;
				isUpdateEepromNeeded = true;
				this.picBoxCheckTC.Image = global::BelsaRio.StatsAnalyzer.Properties.Resources.checkFixed;
				this.picBoxCheckTC.Visible = true;
			}

			// Check multipath rejections

			this.picBoxChecjMultipath.Image = global::BelsaRio.StatsAnalyzer.Properties.Resources.check;
			this.picBoxChecjMultipath.Visible = true;

			// Multipath rejection is turned off during setup. The values saved in Init let Cancel
			// restore them, and Finalize sets them for good.
			if (this._rdr.multipathRejectMultiPerLaneEn) {
				this.picBoxChecjMultipath.Image = global::BelsaRio.StatsAnalyzer.Properties.Resources.checkFixed;
				this._rdr.multipathRejectMultiPerLaneEn = false;
				isUpdateEepromNeeded = true;
			}

			if (this._rdr.multipathRejectOutsideLaneEn) {
				this.picBoxChecjMultipath.Image = global::BelsaRio.StatsAnalyzer.Properties.Resources.checkFixed;
				this._rdr.multipathRejectOutsideLaneEn = false;
				isUpdateEepromNeeded = true;
			}

			if (this._rdr.multipathRejectWrongWayEn) {
				this.picBoxChecjMultipath.Image = global::BelsaRio.StatsAnalyzer.Properties.Resources.checkFixed;
				this._rdr.multipathRejectWrongWayEn = false;
				isUpdateEepromNeeded = true;
			}

			// Write only if something was changed. The wait cursor stays until radarSaveFinished
			// or an error event resets it.
			if (isUpdateEepromNeeded){
				if (this._rdr.WriteBackChangedRadarVars(new CallbackDelegate(this.radarSaveFinished))) {
					this.Cursor = Cursors.WaitCursor;
				}
			}

			// take a photo
			photoCtrl.click(_rdr, cameraOption);
		}

		private void radarSaveFinished(bool isRestartRequired, string prompt) {
			// Write-back callbacks may arrive off the UI thread.
			if (this.InvokeRequired) {
				this.Invoke(new System.Windows.Forms.MethodInvoker(() => {
					this.radarSaveFinished(isRestartRequired, prompt);
				}));
				return;
			}
			this.Cursor = Cursors.Default;
			// A save that needs a restart and is declined leaves Next disabled, so the wizard
			// cannot continue on stale settings.
			if (!isRestartRequired) {
				this.wiz.NextEnabled = true;
			} else {
				// Yes raises the reset event and leaves Next as it was. No disables Next until a
				// later save finishes without needing a restart.
				if (MessageBox.Show("A restart is required for the changes to take effect. Reboot and Reconnect Now?", "Reboot?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
					if (this.resetRadarAndReconnectEvent != null) {
						this.resetRadarAndReconnectEvent();
					}
				} else {
					this.wiz.NextEnabled = false;
					MessageBox.Show("Please disconnect manually, reboot radar and reconnect again to proceed.");
				}
			}
		}

		/// <summary>
		/// The label is refreshed from the radar after the set, so it shows the time the radar now
		/// reports, or the error text if the read fails.
		/// </summary>
		private void btnSetClk_Click(object sender, System.EventArgs e) {
			_rdr.comm.SetTime();
			this.labelTime.Text = "Please Wait...";
			// Let the label repaint before the blocking time read.
			System.Windows.Forms.Application.DoEvents();

			this.updateTimeLabel();
		}

		/// <summary>
		/// Nothing happens when the selection already matches the radar's units. Answering No puts
		/// the combo back on the radar's units.
		/// </summary>
		private void btnSetUnits_Click(object sender, EventArgs e) {
			if (cbUnits.SelectedIndex != (int)this._rdr.units) {
				if (MessageBox.Show("This will delete all historical data in the radar and require a reboot. Continue?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
					cbUnits.SelectedIndex = (int)this._rdr.units;
					return;
				}
				// Restore the original multipath flags first, so this write-back also carries
				// them. The prompt above says the change requires a reboot.
				this.UpdateSpeedLaneMultipathValuesBackToDefault();
				// unitsstr takes the selected item's text, so the list entries are exactly what
				// the radar model receives.
				this._rdr.unitsstr = cbUnits.SelectedItem.ToString();
				if (this._rdr.WriteBackChangedRadarVars(new CallbackDelegate(this.radarSaveFinished))) {
					this.Cursor = Cursors.WaitCursor;
				}
			}
		}

		/// <summary>
		/// Checks run in the order clock, units confirmation, then applied units, and the first
		/// failure keeps the installer on this page. The last check catches a unit that was picked
		/// in the combo but never applied with Set Units.
		/// </summary>
		private void wizPgPreCheck_CloseFromNext(object sender, Gui.Wizard.PageEventArgs e) {
			if (!this.cbClkOk.Checked) {
				MessageBox.Show("Please confirm checkbox that clock is correct.");
				e.Page = this.wizPgPreCheck;
				return;
			} else if (!this.cbUnitsOK.Checked) {
				MessageBox.Show("Please confirm checkbox that units are correct.");
				e.Page = this.wizPgPreCheck;
				return;
			} else if (!cbUnits.SelectedItem.Equals(this._rdr.unitsstr)) {
				MessageBox.Show(string.Format("The Units have been changed from {0} to {1}. ", _rdr.unitsstr, cbUnits.SelectedItem) +
								"Please click the \"Set Units\" buttons next to the \"Radar Units\" dropbox to apply these changes.");
				e.Page = this.wizPgPreCheck;
				return;
			}
		}

		/// <summary>
		/// Leaving the lanes page runs up to three prompts in order: no lanes, a small gap, then
		/// the setback mode offer. Because &amp;&amp; short-circuits, each box is shown only when
		/// its condition holds, and Yes keeps the installer on this page or sends them back.
		/// </summary>
		private void wizPgLanes_CloseFromNext(object sender, Gui.Wizard.PageEventArgs e) {
			if (rangePlotCtrl.NumDefinedLanes == 0 && 
				(
				MessageBox.Show("You do not have any lanes defined. We highly recommend that you define one lane for every lane on the road you want to monitor. Cancel and define lanes?", "Define lane?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
				)) {
				e.Page = this.wizPgLanes;
				return;
			}

			// Example with a recommended gap of 2: a gap of 1.5 prompts, while 0 and exactly 2 do
			// not, because both comparisons are strict.
			double minGap = rangePlotCtrl.MinGapBetweenLanes;
			// A zero gap means adjacent lanes touch and raises no warning. Only a positive gap
			// smaller than the radar's recommended minimum prompts the user.
			if (minGap > 0 && minGap < _rdr.minRecommendedLaneGap &&
				(
				MessageBox.Show("You have small gap between lanes. For best performance, we highly recommend that you do not create a gap in the lane setup if none exists on the road. Cancel and edit lanes?", "Edit lane gap?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
				)) {
				e.Page = this.wizPgLanes;
				return;
			}

			// Offered only for SPEEDLANE units whose last lane ends at or inside the setback range
			// and that are not already in zero-setback mode.
			if (_rdr.radarType == radarTypeEnum.SPEEDLANE && rangePlotCtrl.lastLaneRangeEnd <= _rdr.minSetbackModeRange && !_rdr.opModeZeroSetback) {
				string unittype;
				if ((units_enum)_rdr.units == units_enum.U_FT) {
					unittype = "ft";
				} else {
					// Any unit other than feet is labelled metres.
					unittype = "m";
				}
				if (MessageBox.Show(string.Format("Your last lane ends at {0}{1}. We recommend running in Minimum Setback mode for best results. Change modes and reinit BGC? (this will require a restart and reconnect).", rangePlotCtrl.lastLaneRangeEnd, unittype), "Change mode?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
					// Restore the original flags before the rebooting write, then send the
					// installer back to the pre-check to start over.
					this.UpdateSpeedLaneMultipathValuesBackToDefault();
					rangePlotCtrl.Stop();
					this._rdr.opModeZeroSetback = true;

					MessageBox.Show("The radar will reboot and will reconnect. Please step through the Installation Wizard again to finish the setup.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);

					// The write's return value is not used here, so no wait cursor is set.
					// radarSaveFinished still raises the restart prompt when the save completes.
					this._rdr.WriteBackChangedRadarVars(new CallbackDelegate(this.radarSaveFinished));
					e.Page = this.wizPgPreCheck;
					return;
				}
			}

			// The plot is stopped on every exit that goes forward; Back stops it through
			// wizPgLanes_CloseFromBack.
			rangePlotCtrl.Stop();
		}

		private void wizPgLanes_CloseFromBack(object sender, Gui.Wizard.PageEventArgs e) {
			rangePlotCtrl.Stop();
		}

		/// <summary>
		/// The plot is initialised again with the current radar on each forward visit, and the
		/// drawing hint stays up for 4000 ms.
		/// </summary>
		private void wizPgLanes_ShowFromNext(object sender, System.EventArgs e) {
			this.rangePlotCtrl.Init(_rdr, null, false);
			this.rangePlotCtrl.ShowMessage("Right Click on Plot To Draw Lanes or Edit Existing Lanes", 4000);
		}

		private void wizPgPrepBGC_CloseFromBack(object sender, Gui.Wizard.PageEventArgs e) {
			// Mirror of the forward jump. Back from here goes to the video page when video was
			// used, otherwise to the photo page by default order.
			if (!_rdr.comm.IsSerial && !this.cbSkipVideoAlign.Checked) {
				e.Page = this.wizPgAlignVid;
			}
		}

		private void wizPgBGC_ShowFromNext(object sender, System.EventArgs e) {
			this.progressBarBGC.Value = 0;
			// This replaces the designer's Maximum of 30, so the bar tracks the 15 s run.
			this.progressBarBGC.Maximum = BGC_TIME_SECS;
			this.labelBGCMessage.Text = "Starting Background Clutter Compensation...";
			this.rangePlotCtrlBGC.ShowMessage("Starting Background Clutter Compensation...", BGC_WAIT_AFTER_CMD_MSECS);

			this.rangePlotCtrlBGC.Init(_rdr, null, false);
			// The interval is BGC_WAIT_AFTER_CMD_MSECS, so the first doBGC is sent about 3 s after
			// the page shows.
			this.bgcTimer.Elapsed -= bgcTimer_Elapsed;
			this.bgcTimer.Elapsed += bgcTimer_Elapsed;
			this.bgcTimer.Start();
			this.bgcStopwatch.Reset();
			this.bgcStopwatch.Start();
			
		}

		private void wizPgBGC_Close(object sender, Gui.Wizard.PageEventArgs e) {
			this.bgcTimer.Stop();
			this.bgcTimer.Elapsed -= this.bgcTimer_Elapsed;
		}

		/// <summary>
		/// System.Timers.Timer raises this on a pool thread, so all UI work goes through Invoke.
		/// Each tick that does not finish issues one more doBGC, then waits a full interval before
		/// rechecking.
		/// </summary>
		private void bgcTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e) {
			// The age threshold is one second of data, expressed as a packet count.
			int[] tgts = rangePlotCtrlBGC.GetAllTargetsAge(this._rdr.PacketSecsToCnt(1.0f));
			// && binds tighter than ||. The run ends after 15 s, or earlier once no target is
			// older than one second of packets while packets are arriving (packetRateUsec > 0).
			// With a 3000 ms interval the ticks fall near 3, 6, 9, 12, 15 and 18 s, so a run that
			// never clears stops by about 18 s.
			if (this.bgcStopwatch.Elapsed.TotalSeconds > BGC_TIME_SECS || tgts.Length == 0 && rangePlotCtrlBGC.packetRateUsec > 0) {
				// Stopping before the Invoke prevents further ticks, since a System.Timers.Timer
				// repeats by default.
				this.bgcTimer.Stop();
				// Unsubscribing here pairs with the += in wizPgBGC_ShowFromNext, so the next visit
				// starts with a single handler.
				this.bgcTimer.Elapsed -= this.bgcTimer_Elapsed;
				this.rangePlotCtrlBGC.Stop();

				
				// Invoke waits for the UI thread, so this pool thread stays blocked until the
				// message box is closed.
				this.Invoke(new System.Windows.Forms.MethodInvoker(() => {
					// A non-empty list here means the 15 s limit ended the run with targets still
					// present.
					if (tgts.Length != 0) {
						MessageBox.Show("There are still " + tgts.Length + " background targets present. If you have your bucket truck in front of the unit, please move it away.If everything is clear then you may try clutter compensentation again by clicking the Back and Next buttons. Alternatively, you can proceed to the Next screen and try to setup lanes to see if clutter is outside of defined lanes which can happen from barriers or other strong reflectors.", "BGC Question", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					} else {
						string msg = "BGC Complete. Click Next.";
						this.rangePlotCtrlBGC.ShowMessage(msg, 10000);
						this.labelBGCMessage.Text = "BGC Complete. Click Next.";
						// Only a run that cleared fills the bar; a timed-out run leaves it at the
						// value written on its last tick.
						this.progressBarBGC.Value = this.progressBarBGC.Maximum;
					}
				}));
			} else {
				this.Invoke(new System.Windows.Forms.MethodInvoker(() => {
					this.rangePlotCtrlBGC.ShowMessage("Background Targets Left:" + tgts.Length, BGC_WAIT_AFTER_CMD_MSECS);
					// doBGC is sent from the UI thread inside Invoke. A false result shows an
					// error, but the run goes on to the next check.
					if (!_rdr.doBGC()) {
						MessageBox.Show("Error in performing a bgc!");
					}
					// This branch only runs while elapsed is at most 15 s. The truncated value
					// therefore never exceeds the Maximum of BGC_TIME_SECS set on page show.
					progressBarBGC.Value = (int)this.bgcStopwatch.Elapsed.TotalSeconds;
				}));
					
			}
		}

		/// <summary>
		/// Failing validation keeps the photo page shown with the gyro control still running.
		/// </summary>
		private void wizPgAlign_CloseFromNext(object sender, Gui.Wizard.PageEventArgs e) {
			if (!gyroAlignCtrlPhotoPg.Validate()) {
				e.Page = this.wizPgAlign;
				return;
			} else {
				this.gyroAlignCtrlPhotoPg.Stop();
			}
		}

		/// <summary>
		/// Back stops the gyro readout without validating.
		/// </summary>
		private void wizPgAlign_CloseFromBack(object sender, Gui.Wizard.PageEventArgs e) {
			this.gyroAlignCtrlPhotoPg.Stop();
		}

		/// <summary>
		/// progressBarImg.InvokeRequired decides the marshalling. The value is then set directly,
		/// and a ProgressBar rejects values outside Minimum and Maximum.
		/// </summary>
		private void photoCtrl_progressEvent(int pct) {
			if (progressBarImg.InvokeRequired) {
				this.Invoke(new System.Windows.Forms.MethodInvoker(() => {
					this.photoCtrl_progressEvent(pct);
				}));
				return;
			}
			progressBarImg.Value = pct;
		}
		private void photoCtrl_photoCapturedEvent(string filename) {
			// A null filename is a progress step; the bar wraps to 0 at its maximum. A non-null
			// filename is a finished photo and enables the target marker.
			if (filename != null) {
				this.photoCtrl.showTargetX = true;
			} else if (!this.IsDisposed) {
				this.Invoke(new System.Windows.Forms.MethodInvoker(() => {
					// Example with the default Maximum of 100: the value steps 0, 1, and so on up
					// to 100, and the next event wraps it to 0.
					int val = this.progressBarImg.Value >= this.progressBarImg.Maximum ? 0 : this.progressBarImg.Value + 1;
					progressBarImg.Value = val;
				}));
			} else {
				return;
			}

			// Another snapshot is requested after each one while the photo page is visible, so the
			// image keeps refreshing.
			if (this.wizPgAlign.Visible) {
				this.photoCtrl.click(this._rdr, this.cameraOption);
			}

			// Runs on the UI thread and clears the wait cursor set when the photo page was shown.
			this.Invoke(new System.Windows.Forms.MethodInvoker(() => {
				this.Cursor = Cursors.Default;
			}));
		}

		/// <summary>
		/// Hides the target marker until a finished photo arrives, requests a photo and restarts
		/// the gyro readout. The Back handler below does the same.
		/// </summary>
		private void wizPgAlign_ShowFromNext(object sender, System.EventArgs e) {
			this.photoCtrl.showTargetX = false;
			this.photoCtrl.click(this._rdr, this.cameraOption);
			this.Cursor = Cursors.WaitCursor;

			this.gyroAlignCtrlPhotoPg.Init(_rdr);
			this.gyroAlignCtrlPhotoPg.Start();
		}

		private void wizPgAlign_ShowFromBack(object sender, System.EventArgs e) {
			this.photoCtrl.showTargetX = false;
			this.photoCtrl.click(this._rdr, this.cameraOption);
			this.Cursor = Cursors.WaitCursor;
			this.gyroAlignCtrlPhotoPg.Init(_rdr);
			this.gyroAlignCtrlPhotoPg.Start();
		}

		private void SpeedLaneWizard_Load(object sender, EventArgs e)
		{
			Form f = this.FindForm();
			if (f != null)
			{
				// The host form must contain a button named buttonReadStatsCancel. An empty Find
				// result makes [0] throw.
				Button btElement = f.Controls.Find("buttonReadStatsCancel", true)[0] as Button;
				f.CancelButton = btElement;
			}
		}


		/// <summary>
		/// Pages are matched by their designer Name strings, so renaming either page turns off its
		/// Escape handling.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			
			// On the BGC and lane pages, Escape only cancels lane drawing and is consumed, so it
			// does not reach the form's CancelButton.
			if (keyData == Keys.Escape)
			{
				if (this.wiz.Page.Name.Equals("wizPgBGC"))
				{
					//Send ESC to Range Chart
					this.RangePlotCtrlBGC.ChartRange.SetDefineLaneStateToNone();
						return true;
				}
				else if (this.wiz.Page.Name.Equals("wizPgLanes"))
				{
					//Send ESC to Range Chart
					this.RangePlotCtrl.ChartRange.SetDefineLaneStateToNone();
					return true;
				}
			}
			// run base implementation
			return base.ProcessCmdKey(ref msg, keyData);
		}
   
    // UserControl overrides dispose to clean up the component list. 
		protected override void Dispose(bool disposing) {
			// InitializeComponent does not assign components, so the null check leaves only the
			// base call in that case.
			if (disposing){
				if (this.components != null) {
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Pages.AddRange sets the default Next and Back order: start, pre-check, video alignment,
		/// photo alignment, BGC preparation, BGC, lanes, finalize, finish. Handlers depart from
		/// that order through e.Page, NextTo and Back. The BGC bar Maximum of 30 set here is
		/// replaced on each page show.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpeedLaneWizard));
			this.wiz = new Gui.Wizard.Wizard();
			this.wizPgStart = new Gui.Wizard.WizardPage();
			this.infoPg = new Gui.Wizard.InfoPage();
			this.wizPgFinish = new Gui.Wizard.WizardPage();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.wizPgFinalize = new Gui.Wizard.WizardPage();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.rbDisallowMultipleVehPerLane = new System.Windows.Forms.RadioButton();
			this.rbAllowMultipleVehPerLane = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label7 = new System.Windows.Forms.Label();
			this.rbRejectOutsideLanesNo = new System.Windows.Forms.RadioButton();
			this.rbRejectOutsideLanesYes = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label22 = new System.Windows.Forms.Label();
			this.rbBiDirLanesNo = new System.Windows.Forms.RadioButton();
			this.rbBiDirLanesYes = new System.Windows.Forms.RadioButton();
			this.label5 = new System.Windows.Forms.Label();
			this.wizPgLanes = new Gui.Wizard.WizardPage();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.label12 = new System.Windows.Forms.Label();
			this.wizPgBGC = new Gui.Wizard.WizardPage();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.labelBGCMessage = new System.Windows.Forms.Label();
			this.progressBarBGC = new System.Windows.Forms.ProgressBar();
			this.label11 = new System.Windows.Forms.Label();
			this.wizPgPrepBGC = new Gui.Wizard.WizardPage();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.cbRadarSecure = new System.Windows.Forms.CheckBox();
			this.cbClearInFrontOfRadar = new System.Windows.Forms.CheckBox();
			this.label8 = new System.Windows.Forms.Label();
			this.wizPgAlign = new Gui.Wizard.WizardPage();
			this.label20 = new System.Windows.Forms.Label();
			this.progressBarImg = new System.Windows.Forms.ProgressBar();
			this.label1 = new System.Windows.Forms.Label();
			this.wizPgAlignVid = new Gui.Wizard.WizardPage();
			this.webBr = new System.Windows.Forms.WebBrowser();
			this.label2 = new System.Windows.Forms.Label();
			this.wizPgPreCheck = new Gui.Wizard.WizardPage();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.label21 = new System.Windows.Forms.Label();
			this.cbSkipVideoAlign = new System.Windows.Forms.CheckBox();
			this.picBoxCheckTC = new System.Windows.Forms.PictureBox();
			this.picBoxCheckST = new System.Windows.Forms.PictureBox();
			this.picBoxChecjMultipath = new System.Windows.Forms.PictureBox();
			this.label18 = new System.Windows.Forms.Label();
			this.cbUnits = new System.Windows.Forms.ComboBox();
			this.btnSetUnits = new System.Windows.Forms.Button();
			this.btnSetClk = new System.Windows.Forms.Button();
			this.label17 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.cbUnitsOK = new System.Windows.Forms.CheckBox();
			this.label15 = new System.Windows.Forms.Label();
			this.cbClkOk = new System.Windows.Forms.CheckBox();
			this.label14 = new System.Windows.Forms.Label();
			this.labelTime = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.rangePlotCtrl = new RangePlotControl();
			this.rangePlotCtrlBGC = new RangePlotControl();
			this.gyroAlignCtrlPhotoPg = new GyroAlignControl();
			this.photoCtrl = new PhotoControl();
			this.gyroAlignControlVideo = new GyroAlignControl();
			this.wiz.SuspendLayout();
			this.wizPgStart.SuspendLayout();
			this.wizPgFinish.SuspendLayout();
			this.wizPgFinalize.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.wizPgLanes.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.wizPgBGC.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.wizPgPrepBGC.SuspendLayout();
			this.wizPgAlign.SuspendLayout();
			this.wizPgAlignVid.SuspendLayout();
			this.wizPgPreCheck.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picBoxCheckTC)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picBoxCheckST)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picBoxChecjMultipath)).BeginInit();
			this.SuspendLayout();
			// 
			// wiz
			// 
			this.wiz.Controls.Add(this.wizPgFinish);
			this.wiz.Controls.Add(this.wizPgFinalize);
			this.wiz.Controls.Add(this.wizPgLanes);
			this.wiz.Controls.Add(this.wizPgBGC);
			this.wiz.Controls.Add(this.wizPgPrepBGC);
			this.wiz.Controls.Add(this.wizPgAlign);
			this.wiz.Controls.Add(this.wizPgAlignVid);
			this.wiz.Controls.Add(this.wizPgPreCheck);
			this.wiz.Controls.Add(this.wizPgStart);
			this.wiz.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wiz.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.wiz.Location = new System.Drawing.Point(0, 0);
			this.wiz.Name = "wiz";
			this.wiz.Pages.AddRange(new Gui.Wizard.WizardPage[] {
			this.wizPgStart,
			this.wizPgPreCheck,
			this.wizPgAlignVid,
			this.wizPgAlign,
			this.wizPgPrepBGC,
			this.wizPgBGC,
			this.wizPgLanes,
			this.wizPgFinalize,
			this.wizPgFinish});
			this.wiz.Size = new System.Drawing.Size(770, 531);
			this.wiz.TabIndex = 0;
			// 
			// wizPgStart
			// 
			this.wizPgStart.Controls.Add(this.infoPg);
			this.wizPgStart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizPgStart.IsFinishPage = false;
			this.wizPgStart.Location = new System.Drawing.Point(0, 0);
			this.wizPgStart.Name = "wizPgStart";
			this.wizPgStart.Size = new System.Drawing.Size(770, 483);
			this.wizPgStart.TabIndex = 1;
			// 
			// infoPg
			// 
			this.infoPg.BackColor = System.Drawing.Color.White;
			this.infoPg.Dock = System.Windows.Forms.DockStyle.Fill;
			this.infoPg.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.infoPg.Image = ((System.Drawing.Image)(resources.GetObject("infoPg.Image")));
			this.infoPg.Location = new System.Drawing.Point(0, 0);
			this.infoPg.Name = "infoPg";
			this.infoPg.PageText = resources.GetString("infoPg.PageText");
			this.infoPg.PageTitle = "Welcome to the SpeedLane Setup Wizard";
			this.infoPg.Size = new System.Drawing.Size(770, 483);
			this.infoPg.TabIndex = 0;
			// 
			// wizPgFinish
			// 
			this.wizPgFinish.Controls.Add(this.label4);
			this.wizPgFinish.Controls.Add(this.label3);
			this.wizPgFinish.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizPgFinish.IsFinishPage = true;
			this.wizPgFinish.Location = new System.Drawing.Point(0, 0);
			this.wizPgFinish.Name = "wizPgFinish";
			this.wizPgFinish.Size = new System.Drawing.Size(770, 483);
			this.wizPgFinish.TabIndex = 4;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(147, 241);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(382, 38);
			this.label4.TabIndex = 18;
			this.label4.Text = "Click on the Finish button and then SpeedLane Setup\r\ntab to review and adjust other configuration items.";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(146, 204);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(492, 25);
			this.label3.TabIndex = 17;
			this.label3.Text = "Congratulations. The SpeedLane setup is complete.";
			// 
			// wizPgFinalize
			// 
			this.wizPgFinalize.Controls.Add(this.groupBox3);
			this.wizPgFinalize.Controls.Add(this.groupBox2);
			this.wizPgFinalize.Controls.Add(this.groupBox1);
			this.wizPgFinalize.Controls.Add(this.label5);
			this.wizPgFinalize.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizPgFinalize.IsFinishPage = false;
			this.wizPgFinalize.Location = new System.Drawing.Point(0, 0);
			this.wizPgFinalize.Name = "wizPgFinalize";
			this.wizPgFinalize.Size = new System.Drawing.Size(770, 483);
			this.wizPgFinalize.TabIndex = 9;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label6);
			this.groupBox3.Controls.Add(this.rbDisallowMultipleVehPerLane);
			this.groupBox3.Controls.Add(this.rbAllowMultipleVehPerLane);
			this.groupBox3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox3.Location = new System.Drawing.Point(27, 303);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(406, 123);
			this.groupBox3.TabIndex = 21;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Allow simultaneous multiple vehicles per lane?";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label6.Location = new System.Drawing.Point(105, 41);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(179, 16);
			this.label6.TabIndex = 21;
			this.label6.Text = "Not recommended/Contact Us";
			// 
			// rbDisallowMultipleVehPerLane
			// 
			this.rbDisallowMultipleVehPerLane.AutoSize = true;
			this.rbDisallowMultipleVehPerLane.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbDisallowMultipleVehPerLane.Location = new System.Drawing.Point(47, 65);
			this.rbDisallowMultipleVehPerLane.Name = "rbDisallowMultipleVehPerLane";
			this.rbDisallowMultipleVehPerLane.Size = new System.Drawing.Size(47, 23);
			this.rbDisallowMultipleVehPerLane.TabIndex = 18;
			this.rbDisallowMultipleVehPerLane.TabStop = true;
			this.rbDisallowMultipleVehPerLane.Text = "No";
			this.rbDisallowMultipleVehPerLane.UseVisualStyleBackColor = true;
			// 
			// rbAllowMultipleVehPerLane
			// 
			this.rbAllowMultipleVehPerLane.AutoSize = true;
			this.rbAllowMultipleVehPerLane.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbAllowMultipleVehPerLane.Location = new System.Drawing.Point(47, 36);
			this.rbAllowMultipleVehPerLane.Name = "rbAllowMultipleVehPerLane";
			this.rbAllowMultipleVehPerLane.Size = new System.Drawing.Size(52, 23);
			this.rbAllowMultipleVehPerLane.TabIndex = 19;
			this.rbAllowMultipleVehPerLane.TabStop = true;
			this.rbAllowMultipleVehPerLane.Text = "Yes";
			this.rbAllowMultipleVehPerLane.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.rbRejectOutsideLanesNo);
			this.groupBox2.Controls.Add(this.rbRejectOutsideLanesYes);
			this.groupBox2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox2.Location = new System.Drawing.Point(27, 164);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(406, 123);
			this.groupBox2.TabIndex = 21;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Reject Targets Outside Defined Lanes";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label7.Location = new System.Drawing.Point(105, 70);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(179, 16);
			this.label7.TabIndex = 21;
			this.label7.Text = "Not recommended/Contact Us";
			// 
			// rbRejectOutsideLanesNo
			// 
			this.rbRejectOutsideLanesNo.AutoSize = true;
			this.rbRejectOutsideLanesNo.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbRejectOutsideLanesNo.Location = new System.Drawing.Point(47, 65);
			this.rbRejectOutsideLanesNo.Name = "rbRejectOutsideLanesNo";
			this.rbRejectOutsideLanesNo.Size = new System.Drawing.Size(47, 23);
			this.rbRejectOutsideLanesNo.TabIndex = 18;
			this.rbRejectOutsideLanesNo.TabStop = true;
			this.rbRejectOutsideLanesNo.Text = "No";
			this.rbRejectOutsideLanesNo.UseVisualStyleBackColor = true;
			// 
			// rbRejectOutsideLanesYes
			// 
			this.rbRejectOutsideLanesYes.AutoSize = true;
			this.rbRejectOutsideLanesYes.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbRejectOutsideLanesYes.Location = new System.Drawing.Point(47, 36);
			this.rbRejectOutsideLanesYes.Name = "rbRejectOutsideLanesYes";
			this.rbRejectOutsideLanesYes.Size = new System.Drawing.Size(52, 23);
			this.rbRejectOutsideLanesYes.TabIndex = 19;
			this.rbRejectOutsideLanesYes.TabStop = true;
			this.rbRejectOutsideLanesYes.Text = "Yes";
			this.rbRejectOutsideLanesYes.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label22);
			this.groupBox1.Controls.Add(this.rbBiDirLanesNo);
			this.groupBox1.Controls.Add(this.rbBiDirLanesYes);
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(27, 62);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(406, 96);
			this.groupBox1.TabIndex = 21;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Does a Lane Change Direction Based On time Of Day?";
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label22.Location = new System.Drawing.Point(105, 31);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(82, 16);
			this.label22.TabIndex = 21;
			this.label22.Text = "Not Common";
			// 
			// rbBiDirLanesNo
			// 
			this.rbBiDirLanesNo.AutoSize = true;
			this.rbBiDirLanesNo.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbBiDirLanesNo.Location = new System.Drawing.Point(47, 55);
			this.rbBiDirLanesNo.Name = "rbBiDirLanesNo";
			this.rbBiDirLanesNo.Size = new System.Drawing.Size(47, 23);
			this.rbBiDirLanesNo.TabIndex = 18;
			this.rbBiDirLanesNo.TabStop = true;
			this.rbBiDirLanesNo.Text = "No";
			this.rbBiDirLanesNo.UseVisualStyleBackColor = true;
			// 
			// rbBiDirLanesYes
			// 
			this.rbBiDirLanesYes.AutoSize = true;
			this.rbBiDirLanesYes.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbBiDirLanesYes.Location = new System.Drawing.Point(47, 26);
			this.rbBiDirLanesYes.Name = "rbBiDirLanesYes";
			this.rbBiDirLanesYes.Size = new System.Drawing.Size(52, 23);
			this.rbBiDirLanesYes.TabIndex = 19;
			this.rbBiDirLanesYes.TabStop = true;
			this.rbBiDirLanesYes.Text = "Yes";
			this.rbBiDirLanesYes.UseVisualStyleBackColor = true;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label5.Location = new System.Drawing.Point(3, 12);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(223, 25);
			this.label5.TabIndex = 17;
			this.label5.Text = "Step 6:  Finalize Setup";
			// 
			// wizPgLanes
			// 
			this.wizPgLanes.Controls.Add(this.splitContainer1);
			this.wizPgLanes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizPgLanes.IsFinishPage = false;
			this.wizPgLanes.Location = new System.Drawing.Point(0, 0);
			this.wizPgLanes.Name = "wizPgLanes";
			this.wizPgLanes.Size = new System.Drawing.Size(770, 483);
			this.wizPgLanes.TabIndex = 6;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.label12);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.rangePlotCtrl);
			this.splitContainer1.Size = new System.Drawing.Size(770, 483);
			this.splitContainer1.SplitterDistance = 42;
			this.splitContainer1.TabIndex = 18;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label12.Location = new System.Drawing.Point(3, 9);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(207, 25);
			this.label12.TabIndex = 16;
			this.label12.Text = "Step 5:  Setup Lanes";
			// 
			// wizPgBGC
			// 
			this.wizPgBGC.Controls.Add(this.splitContainer2);
			this.wizPgBGC.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizPgBGC.IsFinishPage = false;
			this.wizPgBGC.Location = new System.Drawing.Point(0, 0);
			this.wizPgBGC.Name = "wizPgBGC";
			this.wizPgBGC.Size = new System.Drawing.Size(770, 483);
			this.wizPgBGC.TabIndex = 3;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.labelBGCMessage);
			this.splitContainer2.Panel1.Controls.Add(this.progressBarBGC);
			this.splitContainer2.Panel1.Controls.Add(this.label11);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.rangePlotCtrlBGC);
			this.splitContainer2.Size = new System.Drawing.Size(770, 483);
			this.splitContainer2.SplitterDistance = 84;
			this.splitContainer2.TabIndex = 17;
			// 
			// labelBGCMessage
			// 
			this.labelBGCMessage.AutoSize = true;
			this.labelBGCMessage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelBGCMessage.Location = new System.Drawing.Point(5, 65);
			this.labelBGCMessage.Name = "labelBGCMessage";
			this.labelBGCMessage.Size = new System.Drawing.Size(258, 13);
			this.labelBGCMessage.TabIndex = 17;
			this.labelBGCMessage.Text = "Starting Background Clutter Compensation...";
			// 
			// progressBarBGC
			// 
			this.progressBarBGC.Location = new System.Drawing.Point(8, 39);
			this.progressBarBGC.Maximum = 30;
			this.progressBarBGC.Name = "progressBarBGC";
			this.progressBarBGC.Size = new System.Drawing.Size(364, 23);
			this.progressBarBGC.TabIndex = 16;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label11.Location = new System.Drawing.Point(3, 11);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(381, 25);
			this.label11.TabIndex = 15;
			this.label11.Text = "Step 4:  Autoadjust Background Clutter";
			// 
			// wizPgPrepBGC
			// 
			this.wizPgPrepBGC.Controls.Add(this.label10);
			this.wizPgPrepBGC.Controls.Add(this.label9);
			this.wizPgPrepBGC.Controls.Add(this.cbRadarSecure);
			this.wizPgPrepBGC.Controls.Add(this.cbClearInFrontOfRadar);
			this.wizPgPrepBGC.Controls.Add(this.label8);
			this.wizPgPrepBGC.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizPgPrepBGC.IsFinishPage = false;
			this.wizPgPrepBGC.Location = new System.Drawing.Point(0, 0);
			this.wizPgPrepBGC.Name = "wizPgPrepBGC";
			this.wizPgPrepBGC.Size = new System.Drawing.Size(770, 483);
			this.wizPgPrepBGC.TabIndex = 5;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label10.Location = new System.Drawing.Point(23, 224);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(427, 76);
			this.label10.TabIndex = 13;
			this.label10.Text = "The radar must have a clear view of the road.\r\nIf you have a bucket truck in front of it, please move away.\r\nIf you have blocked the closest lane, please allow traffic\r\nback on it if possible.";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label9.Location = new System.Drawing.Point(22, 72);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(397, 57);
			this.label9.TabIndex = 12;
			this.label9.Text = "Radar will now learn the background clutter.\r\nIt's very important that radar be secured and not move\r\nafter this step is complete.";
			// 
			// cbRadarSecure
			// 
			this.cbRadarSecure.AutoSize = true;
			this.cbRadarSecure.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbRadarSecure.Location = new System.Drawing.Point(45, 142);
			this.cbRadarSecure.Name = "cbRadarSecure";
			this.cbRadarSecure.Size = new System.Drawing.Size(571, 23);
			this.cbRadarSecure.TabIndex = 11;
			this.cbRadarSecure.Text = "Radar is secured to pole, tube clamps are tight and radar will not move now.";
			this.cbRadarSecure.UseVisualStyleBackColor = true;
			// 
			// cbClearInFrontOfRadar
			// 
			this.cbClearInFrontOfRadar.AutoSize = true;
			this.cbClearInFrontOfRadar.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbClearInFrontOfRadar.Location = new System.Drawing.Point(45, 317);
			this.cbClearInFrontOfRadar.Name = "cbClearInFrontOfRadar";
			this.cbClearInFrontOfRadar.Size = new System.Drawing.Size(238, 23);
			this.cbClearInFrontOfRadar.TabIndex = 11;
			this.cbClearInFrontOfRadar.Text = "Area in front of radar is clear.";
			this.cbClearInFrontOfRadar.UseVisualStyleBackColor = true;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label8.Location = new System.Drawing.Point(20, 24);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(432, 25);
			this.label8.TabIndex = 10;
			this.label8.Text = "Step 3: Prepare to Adust Background Clutter";
			// 
			// wizPgAlign
			// 
			this.wizPgAlign.Controls.Add(this.gyroAlignCtrlPhotoPg);
			this.wizPgAlign.Controls.Add(this.label20);
			this.wizPgAlign.Controls.Add(this.progressBarImg);
			this.wizPgAlign.Controls.Add(this.label1);
			this.wizPgAlign.Controls.Add(this.photoCtrl);
			this.wizPgAlign.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizPgAlign.IsFinishPage = false;
			this.wizPgAlign.Location = new System.Drawing.Point(0, 0);
			this.wizPgAlign.Name = "wizPgAlign";
			this.wizPgAlign.Size = new System.Drawing.Size(770, 483);
			this.wizPgAlign.TabIndex = 2;
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(23, 430);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(101, 13);
			this.label20.TabIndex = 9;
			this.label20.Text = "Snapshot Progress:";
			// 
			// progressBarImg
			// 
			this.progressBarImg.Location = new System.Drawing.Point(134, 420);
			this.progressBarImg.Name = "progressBarImg";
			this.progressBarImg.Size = new System.Drawing.Size(100, 23);
			this.progressBarImg.TabIndex = 3;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(638, 25);
			this.label1.TabIndex = 0;
			this.label1.Text = "Step 2: Level then Align the SpeedLane then tighten straps to pole";
			// 
			// wizPgAlignVid
			// 
			this.wizPgAlignVid.Controls.Add(this.webBr);
			this.wizPgAlignVid.Controls.Add(this.label2);
			this.wizPgAlignVid.Controls.Add(this.gyroAlignControlVideo);
			this.wizPgAlignVid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizPgAlignVid.IsFinishPage = false;
			this.wizPgAlignVid.Location = new System.Drawing.Point(0, 0);
			this.wizPgAlignVid.Name = "wizPgAlignVid";
			this.wizPgAlignVid.Size = new System.Drawing.Size(770, 483);
			this.wizPgAlignVid.TabIndex = 8;
			this.wizPgAlignVid.Resize += new System.EventHandler(this.wizPgAlignVid_Resize);
			// 
			// webBr
			// 
			this.webBr.Location = new System.Drawing.Point(3, 34);
			this.webBr.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBr.Name = "webBr";
			this.webBr.ScrollBarsEnabled = false;
			this.webBr.Size = new System.Drawing.Size(546, 446);
			this.webBr.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(15, 6);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(638, 25);
			this.label2.TabIndex = 1;
			this.label2.Text = "Step 2: Level then Align the SpeedLane then tighten straps to pole";
			// 
			// wizPgPreCheck
			// 
			this.wizPgPreCheck.Controls.Add(this.flowLayoutPanel1);
			this.wizPgPreCheck.Controls.Add(this.picBoxCheckTC);
			this.wizPgPreCheck.Controls.Add(this.picBoxCheckST);
			this.wizPgPreCheck.Controls.Add(this.picBoxChecjMultipath);
			this.wizPgPreCheck.Controls.Add(this.label18);
			this.wizPgPreCheck.Controls.Add(this.cbUnits);
			this.wizPgPreCheck.Controls.Add(this.btnSetUnits);
			this.wizPgPreCheck.Controls.Add(this.btnSetClk);
			this.wizPgPreCheck.Controls.Add(this.label17);
			this.wizPgPreCheck.Controls.Add(this.label19);
			this.wizPgPreCheck.Controls.Add(this.label16);
			this.wizPgPreCheck.Controls.Add(this.cbUnitsOK);
			this.wizPgPreCheck.Controls.Add(this.label15);
			this.wizPgPreCheck.Controls.Add(this.cbClkOk);
			this.wizPgPreCheck.Controls.Add(this.label14);
			this.wizPgPreCheck.Controls.Add(this.labelTime);
			this.wizPgPreCheck.Controls.Add(this.label13);
			this.wizPgPreCheck.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wizPgPreCheck.IsFinishPage = false;
			this.wizPgPreCheck.Location = new System.Drawing.Point(0, 0);
			this.wizPgPreCheck.Name = "wizPgPreCheck";
			this.wizPgPreCheck.Size = new System.Drawing.Size(770, 483);
			this.wizPgPreCheck.TabIndex = 7;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.label21);
			this.flowLayoutPanel1.Controls.Add(this.cbSkipVideoAlign);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 455);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(770, 28);
			this.flowLayoutPanel1.TabIndex = 12;
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(3, 0);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(193, 13);
			this.label21.TabIndex = 5;
			this.label21.Text = "                                                              ";
			// 
			// cbSkipVideoAlign
			// 
			this.cbSkipVideoAlign.AutoSize = true;
			this.cbSkipVideoAlign.Checked = true;
			this.cbSkipVideoAlign.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbSkipVideoAlign.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbSkipVideoAlign.Location = new System.Drawing.Point(202, 3);
			this.cbSkipVideoAlign.Name = "cbSkipVideoAlign";
			this.cbSkipVideoAlign.Size = new System.Drawing.Size(435, 23);
			this.cbSkipVideoAlign.TabIndex = 4;
			this.cbSkipVideoAlign.Text = "Connecting over Cellular/Align using Sanpshot, not Video";
			this.cbSkipVideoAlign.UseVisualStyleBackColor = true;
			this.cbSkipVideoAlign.Visible = false;
			// 
			// picBoxCheckTC
			// 
			this.picBoxCheckTC.Image = global::BelsaRio.StatsAnalyzer.Properties.Resources.checkFixed;
			this.picBoxCheckTC.Location = new System.Drawing.Point(404, 331);
			this.picBoxCheckTC.Name = "picBoxCheckTC";
			this.picBoxCheckTC.Size = new System.Drawing.Size(88, 30);
			this.picBoxCheckTC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picBoxCheckTC.TabIndex = 11;
			this.picBoxCheckTC.TabStop = false;
			// 
			// picBoxCheckST
			// 
			this.picBoxCheckST.Image = global::BelsaRio.StatsAnalyzer.Properties.Resources.check;
			this.picBoxCheckST.Location = new System.Drawing.Point(254, 246);
			this.picBoxCheckST.Name = "picBoxCheckST";
			this.picBoxCheckST.Size = new System.Drawing.Size(88, 30);
			this.picBoxCheckST.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picBoxCheckST.TabIndex = 11;
			this.picBoxCheckST.TabStop = false;
			// 
			// picBoxChecjMultipath
			// 
			this.picBoxChecjMultipath.Image = global::BelsaRio.StatsAnalyzer.Properties.Resources.check;
			this.picBoxChecjMultipath.Location = new System.Drawing.Point(437, 287);
			this.picBoxChecjMultipath.Name = "picBoxChecjMultipath";
			this.picBoxChecjMultipath.Size = new System.Drawing.Size(88, 30);
			this.picBoxChecjMultipath.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.picBoxChecjMultipath.TabIndex = 11;
			this.picBoxChecjMultipath.TabStop = false;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.ForeColor = System.Drawing.Color.Firebrick;
			this.label18.Location = new System.Drawing.Point(388, 146);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(198, 39);
			this.label18.TabIndex = 10;
			this.label18.Text = "All data is stored based on these units.\r\nChanging units erases all older historical\r\ndata in the radar.";
			// 
			// cbUnits
			// 
			this.cbUnits.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbUnits.FormattingEnabled = true;
			this.cbUnits.Location = new System.Drawing.Point(152, 158);
			this.cbUnits.Name = "cbUnits";
			this.cbUnits.Size = new System.Drawing.Size(121, 27);
			this.cbUnits.TabIndex = 9;
			// 
			// btnSetUnits
			// 
			this.btnSetUnits.Location = new System.Drawing.Point(279, 158);
			this.btnSetUnits.Name = "btnSetUnits";
			this.btnSetUnits.Size = new System.Drawing.Size(103, 27);
			this.btnSetUnits.TabIndex = 8;
			this.btnSetUnits.Text = "Set Units";
			this.btnSetUnits.UseVisualStyleBackColor = true;
			this.btnSetUnits.Click += new System.EventHandler(this.btnSetUnits_Click);
			// 
			// btnSetClk
			// 
			this.btnSetClk.Location = new System.Drawing.Point(158, 88);
			this.btnSetClk.Name = "btnSetClk";
			this.btnSetClk.Size = new System.Drawing.Size(150, 23);
			this.btnSetClk.TabIndex = 7;
			this.btnSetClk.Text = "Set Radar Clock from PC";
			this.btnSetClk.UseVisualStyleBackColor = true;
			this.btnSetClk.Click += new System.EventHandler(this.btnSetClk_Click);
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label17.Location = new System.Drawing.Point(49, 257);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(199, 19);
			this.label17.TabIndex = 6;
			this.label17.Text = "Check Sensitivity at 100%:";
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label19.Location = new System.Drawing.Point(49, 342);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(349, 19);
			this.label19.TabIndex = 5;
			this.label19.Text = "Check Background Clutter Time Constant Is OK:";
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label16.Location = new System.Drawing.Point(49, 298);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(382, 19);
			this.label16.TabIndex = 5;
			this.label16.Text = "Check Multipath Rejection Options Off During Setup:";
			// 
			// cbUnitsOK
			// 
			this.cbUnitsOK.AutoSize = true;
			this.cbUnitsOK.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbUnitsOK.Location = new System.Drawing.Point(24, 202);
			this.cbUnitsOK.Name = "cbUnitsOK";
			this.cbUnitsOK.Size = new System.Drawing.Size(150, 23);
			this.cbUnitsOK.TabIndex = 4;
			this.cbUnitsOK.Text = "Units Are Correct";
			this.cbUnitsOK.UseVisualStyleBackColor = true;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label15.Location = new System.Drawing.Point(49, 161);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(97, 19);
			this.label15.TabIndex = 3;
			this.label15.Text = "Radar Units:";
			// 
			// cbClkOk
			// 
			this.cbClkOk.AutoSize = true;
			this.cbClkOk.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbClkOk.Location = new System.Drawing.Point(24, 120);
			this.cbClkOk.Name = "cbClkOk";
			this.cbClkOk.Size = new System.Drawing.Size(190, 23);
			this.cbClkOk.TabIndex = 2;
			this.cbClkOk.Text = "Radar Clock is Correct:";
			this.cbClkOk.UseVisualStyleBackColor = true;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label14.Location = new System.Drawing.Point(19, 15);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(180, 25);
			this.label14.TabIndex = 1;
			this.label14.Text = "Step 1: Pre Check";
			// 
			// labelTime
			// 
			this.labelTime.AutoSize = true;
			this.labelTime.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTime.Location = new System.Drawing.Point(154, 66);
			this.labelTime.Name = "labelTime";
			this.labelTime.Size = new System.Drawing.Size(117, 19);
			this.labelTime.TabIndex = 0;
			this.labelTime.Text = "------------------";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label13.Location = new System.Drawing.Point(49, 66);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(99, 19);
			this.label13.TabIndex = 0;
			this.label13.Text = "Radar Clock:";
			// 
			// rangePlotCtrl
			// 
			this.rangePlotCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rangePlotCtrl.Location = new System.Drawing.Point(0, 0);
			this.rangePlotCtrl.Name = "rangePlotCtrl";
			this.rangePlotCtrl.OriginAtCenter = false;
			this.rangePlotCtrl.packetRateUsec = 0;
			this.rangePlotCtrl.Size = new System.Drawing.Size(770, 437);
			this.rangePlotCtrl.TabIndex = 17;
			// 
			// rangePlotCtrlBGC
			// 
			this.rangePlotCtrlBGC.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rangePlotCtrlBGC.Location = new System.Drawing.Point(0, 0);
			this.rangePlotCtrlBGC.Name = "rangePlotCtrlBGC";
			this.rangePlotCtrlBGC.OriginAtCenter = false;
			this.rangePlotCtrlBGC.packetRateUsec = 0;
			this.rangePlotCtrlBGC.Size = new System.Drawing.Size(770, 395);
			this.rangePlotCtrlBGC.TabIndex = 0;
			// 
			// gyroAlignCtrlPhotoPg
			// 
			this.gyroAlignCtrlPhotoPg.Location = new System.Drawing.Point(519, 48);
			this.gyroAlignCtrlPhotoPg.Name = "gyroAlignCtrlPhotoPg";
			this.gyroAlignCtrlPhotoPg.Size = new System.Drawing.Size(214, 374);
			this.gyroAlignCtrlPhotoPg.TabIndex = 10;
			// 
			// photoCtrl
			// 
			this.photoCtrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.photoCtrl.Location = new System.Drawing.Point(13, 48);
			this.photoCtrl.Name = "photoCtrl";
			this.photoCtrl.showTargetX = false;
			this.photoCtrl.Size = new System.Drawing.Size(500, 366);
			this.photoCtrl.TabIndex = 1;
			// 
			// gyroAlignControlVideo
			// 
			this.gyroAlignControlVideo.Location = new System.Drawing.Point(551, 34);
			this.gyroAlignControlVideo.Name = "gyroAlignControlVideo";
			this.gyroAlignControlVideo.Size = new System.Drawing.Size(216, 374);
			this.gyroAlignControlVideo.TabIndex = 2;
			// 
			// SpeedLaneWizard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.wiz);
			this.Name = "SpeedLaneWizard";
			this.Size = new System.Drawing.Size(770, 531);
			this.Load += new System.EventHandler(this.SpeedLaneWizard_Load);
			this.wiz.ResumeLayout(false);
			this.wizPgStart.ResumeLayout(false);
			this.wizPgFinish.ResumeLayout(false);
			this.wizPgFinish.PerformLayout();
			this.wizPgFinalize.ResumeLayout(false);
			this.wizPgFinalize.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.wizPgLanes.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.wizPgBGC.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel1.PerformLayout();
			this.splitContainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			this.wizPgPrepBGC.ResumeLayout(false);
			this.wizPgPrepBGC.PerformLayout();
			this.wizPgAlign.ResumeLayout(false);
			this.wizPgAlign.PerformLayout();
			this.wizPgAlignVid.ResumeLayout(false);
			this.wizPgAlignVid.PerformLayout();
			this.wizPgPreCheck.ResumeLayout(false);
			this.wizPgPreCheck.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picBoxCheckTC)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picBoxCheckST)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picBoxChecjMultipath)).EndInit();
			this.ResumeLayout(false);

		}

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Its Page property feeds CurrentWizardPage and ProcessCmdKey, while NextTo, BackTo and
		/// NextEnabled drive the flow from the handlers.
		/// </summary>
		private Gui.Wizard.Wizard wiz;
		private Gui.Wizard.WizardPage wizPgStart;
		private Gui.Wizard.InfoPage infoPg;
		private Gui.Wizard.WizardPage wizPgAlign;
		private Gui.Wizard.WizardPage wizPgBGC;
		private Gui.Wizard.WizardPage wizPgFinish;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ProgressBar progressBarImg;
		/// <summary>
		/// Used by both the pre-check and photo alignment pages. Its capture events keep the
		/// snapshot loop going and step the image progress bar.
		/// </summary>
		private PhotoControl photoCtrl;
		private Gui.Wizard.WizardPage wizPgPrepBGC;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.CheckBox cbRadarSecure;
		private System.Windows.Forms.CheckBox cbClearInFrontOfRadar;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ProgressBar progressBarBGC;
		private Gui.Wizard.WizardPage wizPgLanes;
		private System.Windows.Forms.Label label12;
		/// <summary>
		/// Lanes page plot. Its lane count, minimum gap and last lane end are read when the
		/// installer presses Next.
		/// </summary>
		private RangePlotControl rangePlotCtrl;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		/// <summary>
		/// Clutter page plot. The timer reads target ages and packetRateUsec from it on each tick.
		/// </summary>
		private RangePlotControl rangePlotCtrlBGC;
		private System.Windows.Forms.Label labelBGCMessage;
		private Gui.Wizard.WizardPage wizPgPreCheck;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.CheckBox cbUnitsOK;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.CheckBox cbClkOk;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Button btnSetClk;
		private System.Windows.Forms.Button btnSetUnits;
		private System.Windows.Forms.Label label18;
		/// <summary>
		/// Filled once from radarunitstringarr; its selected index mirrors the radar's units value.
		/// </summary>
		private System.Windows.Forms.ComboBox cbUnits;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label labelTime;
		/// <summary>
		/// Shows whether any multipath flag had to be turned off during the pre-check.
		/// </summary>
		private System.Windows.Forms.PictureBox picBoxChecjMultipath;
		private System.Windows.Forms.PictureBox picBoxCheckTC;
		private System.Windows.Forms.PictureBox picBoxCheckST;
		private System.Windows.Forms.Label label20;
		private Gui.Wizard.WizardPage wizPgAlignVid;
		private System.Windows.Forms.WebBrowser webBr;
		/// <summary>
		/// Hidden and checked by default. While it is checked, or on a serial link, navigation
		/// skips the video page in both directions.
		/// </summary>
		private System.Windows.Forms.CheckBox cbSkipVideoAlign;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.Label label21;
		/// <summary>
		/// Photo-page gyro readout, started on each show and stopped on Back or on a validated
		/// Next.
		/// </summary>
		private GyroAlignControl gyroAlignCtrlPhotoPg;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// Video-page gyro readout, started after navigation is requested and stopped on a
		/// validated Next.
		/// </summary>
		private GyroAlignControl gyroAlignControlVideo;
		private Gui.Wizard.WizardPage wizPgFinalize;
		/// <summary>
		/// The three Finalize radio pairs map to the multipath flags in
		/// wizPgFinalize_CloseFromNext; the constructor sets which button of each pair starts
		/// checked.
		/// </summary>
		private System.Windows.Forms.RadioButton rbBiDirLanesNo;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.RadioButton rbBiDirLanesYes;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton rbRejectOutsideLanesNo;
		private System.Windows.Forms.RadioButton rbRejectOutsideLanesYes;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton rbDisallowMultipleVehPerLane;
		private System.Windows.Forms.RadioButton rbAllowMultipleVehPerLane;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label6;
    
	}
}
