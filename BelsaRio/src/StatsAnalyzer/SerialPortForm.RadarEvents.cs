/*
 * Handles the events a radar communication thread raises while it searches for, connects to and
 * reads from a radar, and turns them into form updates and requestor notifications. Most handlers
 * are first called off the UI thread, so they re-invoke themselves through a control and do their
 * work only on the UI thread. Each search thread is started by FindRadarThd. A found radar is
 * recorded through InitOnRadarFound, and the get-info result then reshapes the tab set for the
 * radar type in slot RADAR0. Shared state includes the connecteradar slots, the search counter,
 * the clock baseline taken at connect, and the out-of-band line buffer that persists between
 * calls.
 */
#region Module Using Statements
using System;
using System.Text;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Drawing;
using BelsaRio.Models;
using System.Threading;
using System.Reflection;
using BelsaRio.Models.Comm;
using BelsaRio.DAL.Comm;
using BelsaRio.StatsAnalyzer.Internationalization;
#endregion
namespace BelsaRio.StatsAnalyzer
{
	#region Public Types
	/// <summary>
	/// Description of SerialPortForm.
	/// </summary>
	public partial class SerialPortForm : Form
	{
		public event SerialPortRequestEventHandler eventUpdate;

		public bool IsAssociated { get { return _isAssociated; } }

		/// <summary>
		/// Returns null until slot RADAR0 holds a radar, so callers can test this value instead of
		/// touching the array.
		/// </summary>
		public string ConnectedRadarID
		{
			get
			{
				if (connecteradar[(int)radarnum.RADAR0] == null)
				{
					return null;
				}
				return connecteradar[(int)radarnum.RADAR0].radarSerialId;
			}
		}

		private void radarthd_RadarEventGetInfoDone(object sender, RadarCommEventArgs e)
		{
            // Raised on the comm thread: the handler re-invokes itself with the same arguments on
            // the UI thread and returns, so the body below runs once, on the UI thread.
            if (totalKBLabel.InvokeRequired)
			{
                totalKBLabel.Invoke(new radarthd_RadarEventDelegate(this.radarthd_RadarEventGetInfoDone), new object[] { sender, e });
				return;
			}
			
            SerialPortForm.ConInfo ci = (ConInfo)e.userobj;
            // Registers the radar with the info string before the clock display and the type
            // switch below read connecteradar[RADAR0]; from here on that slot is assumed non-null.
            InitOnRadarFound(ci, e.getinfostr);
			
			// Passes false for rereadfromradar.
			SetupRadarClockDisplay(false);
			
			if (e.getinfostr != null)
            {
                UpdateRequestor(StringResources.rdrSysInfo + ":\n" + e.getinfostr, SerialPortRequestEventEnum.SerialPortEventGetInfoDone, StringResources.rdrSysInfo, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
			
			// The flag is set inside _locker so that any other thread taking the same lock sees
			// the completed get-info.
			lock (_locker)
			{
				getInfoDone = true;
			}
            
			// Lane and OP buttons are hidden first; only the SPEEDLANE, PD300, PD310 and PD420
			// branches show them again.
			this.SetLaneButtonVisibility(false);
			
			groupBoxRadarOutput.Visible = true;
			// Nothing follows the switch, so a case that returns and a case that breaks end the
			// method the same way.
			switch (connecteradar[(int)radarnum.RADAR0].radarType)
			{
				#region SpeedLane/SpeedLane Pro Initialization
				case radarTypeEnum.SPEEDLANE:
				case radarTypeEnum.SPEEDLANEPRO:
					if (connecteradar[(int)radarnum.RADAR0].radarType == radarTypeEnum.SPEEDLANE)
					{
						this.SetLaneButtonVisibility(true);
					}
					
					// Marks slot RADAR0 as the master radar for this configuration.
					masterRadarNum = radarnum.RADAR0;
					if (tabControl.TabPages.Contains(tabGeneralRadarConfig))
					{
						tabControl.TabPages.Remove(tabGeneralRadarConfig);
					}
					
					if (!tabControl.TabPages.Contains(tabPagePD300rt))
					{
						tabControl.TabPages.Add(tabPagePD300rt);
					}

					if (tabControl.TabPages.Contains(tabPagePD300setup))
					{
						tabControl.TabPages.Remove(tabPagePD300setup);
					}

					if (!tabControl.TabPages.Contains(tabPageSpeedLaneUI))
					{

						tabControl.TabPages.Add(tabPageSpeedLaneUI);
					}
					if (!tabControl.TabPages.Contains(tabPageSpeedLaneWiz))
					{

						tabControl.TabPages.Add(tabPageSpeedLaneWiz);
					}

					tabControl.Controls["tabPagePD300rt"].Text = "SpeedLane Plot";
					labelRTChartRecorder.Text = "SpeedLane Real Time Range Chart Recorder";

					this.Size = SerialPortFormDesignSize;
					this.Location = new Point(5, 5);

					// If login is refused, the config and plot tabs stay visible but disabled, and
					// config and plot setup are skipped entirely.
					if (doLoginIfRequired() == false)
					{
						tabControl.Controls["tabPageSpeedLaneUI"].Enabled = false;
					    tabControl.Controls["tabPagePD300rt"].Enabled = false;
						return;
					}
					else
					{
						tabControl.Controls["tabPageSpeedLaneUI"].Enabled = true;
					    tabControl.Controls["tabPagePD300rt"].Enabled = true;
					}

					InitSpeedLaneConfigTab();


					// Aliases the plot radar to the speedlane object so that reinitTargetPlot and
					// the other code that reads radarpd300 work on this radar.
					radarpd300 = speedlane;
					reinitTargetPlot(speedlane);				
					this.showSpeedLaneSQLQueryWindowToolStripMenuItem.Visible = true;
                    this.bootloaderUpgradeToolStripMenuItem.Visible = false;

					return;
				#endregion SpeedLane/SpeedLane Pro Initialization
				#region PD300 Initialization
				case radarTypeEnum.PD300:
				case radarTypeEnum.PD310:
				case radarTypeEnum.PD420:
					this.SetLaneButtonVisibility(true);
					
					if (tabControl.TabPages.Contains(tabGeneralRadarConfig))
					{
						tabControl.TabPages.Remove(tabGeneralRadarConfig);
					}
					
					if (!tabControl.TabPages.Contains(tabPagePD300rt))
					{
						tabControl.TabPages.Add(tabPagePD300rt);
					}
					
					if (!tabControl.TabPages.Contains(tabPagePD300setup))
					{
						tabControl.TabPages.Add(tabPagePD300setup);
					}
					
					if (connecteradar[(int)radarnum.RADAR0].radarType == radarTypeEnum.PD420)
					{
						tabControl.Controls["tabPagePD300Setup"].Text = "PD420 Setup";
						tabControl.Controls["tabPagePD300rt"].Text = "PD420 Plot";
					}
					else
					{
						tabControl.Controls["tabPagePD300Setup"].Text = "PD300 Setup";
						tabControl.Controls["tabPagePD300rt"].Text = "PD300 Plot";
					}
					
					this.Size = SerialPortFormDesignSize;
    				this.Location = new Point(5, 5);
					
					this.showInternalDataAsTextToolStripMenuItem.Visible = true;

					// An exception from config or plot setup is logged with its message only and
					// then swallowed, so the form carries on with whatever setup completed.
					try
					{

					using (BelsaRio.Core.HRLog.Log.InfoCall())
					{
					InitPD300ConfigTab();
					reinitTargetPlot(radarpd300);						
					}
					}
					catch (Exception exp)
					{
						BelsaRio.Core.HRLog.Log.Error(exp.Message);
					}
            
					break;
				#endregion PD300 Initialization
				#region DC310 Initialization
				case radarTypeEnum.DC310:
					initDC300();
					break;
				#endregion DC310 Initialization
			
				#region SS300/SS300U Initialization
				case radarTypeEnum.SS300:
				case radarTypeEnum.SS300U:
					// The SS300 tab replaces the SS400 tab, and the SS400 branch does the reverse,
					// so at most one of the two is left in the tab control.
					if (tabControl.TabPages.Contains(tabPagePD300setup))
					{
						tabControl.TabPages.Remove(tabPagePD300setup);
					}
				
					if (tabControl.TabPages.Contains(tabPagePD300rt))
					{
						tabControl.TabPages.Remove(tabPagePD300rt);
					}
					
					if (tabControl.TabPages.Contains(tabGeneralRadarConfig))
					{
						tabControl.TabPages.Remove(tabGeneralRadarConfig);
					}
				
					if (tabControl.TabPages.Contains(tabPageSS400UI))
					{
						tabControl.TabPages.Remove(tabPageSS400UI);
					}
					
					if (!tabControl.TabPages.Contains(tabPageSS300UI))
					{
						tabControl.TabPages.Add(tabPageSS300UI);
					}

					if (connecteradar[(int)radarnum.RADAR0].radarType == radarTypeEnum.SS300U)
					{
						tabPageSS300UI.Text = "SS300U";
					}
					else
					{
						tabPageSS300UI.Text = "SS300";
					}

					InitSS300ConfigTab();
					
					return;
				#endregion SS300/SS300U Initialization
				#region SS400/SS400U Initialization
				case radarTypeEnum.SS400:
				case radarTypeEnum.SS400U:
					if (tabControl.TabPages.Contains(tabPagePD300setup))
					{
						tabControl.TabPages.Remove(tabPagePD300setup);
					}
				
					if (tabControl.TabPages.Contains(tabPagePD300rt))
					{
						tabControl.TabPages.Remove(tabPagePD300rt);
					}
					
					if (tabControl.TabPages.Contains(tabGeneralRadarConfig))
					{
						tabControl.TabPages.Remove(tabGeneralRadarConfig);
					}
				
					if (tabControl.TabPages.Contains(tabPageSS300UI))
					{
						tabControl.TabPages.Remove(tabPageSS300UI);
					}
					
					if (!tabControl.TabPages.Contains(tabPageSS400UI))
					{
						tabControl.TabPages.Add(tabPageSS400UI);
					}

					if (connecteradar[(int)radarnum.RADAR0].radarType == radarTypeEnum.SS400U)
					{
						tabPageSS400UI.Text = "SS400U";
					}
					else
					{
						tabPageSS400UI.Text = "SS400";
					}
				
					InitSS400ConfigTab();
					
					return;
				#endregion SS400/SS400U Initialization
				#region DR600 Initialization
				case radarTypeEnum.DR600:
					if (tabControl.TabPages.Contains(tabPagePD300setup))
					{
						tabControl.TabPages.Remove(tabPagePD300setup);
					}
				
					if (tabControl.TabPages.Contains(tabPagePD300rt))
					{
						tabControl.TabPages.Remove(tabPagePD300rt);
					}
					
					if (tabControl.TabPages.Contains(tabGeneralRadarConfig))
					{
						tabControl.TabPages.Remove(tabGeneralRadarConfig);
					}
				
					if (tabControl.TabPages.Contains(tabPageSS300UI))
					{
						tabControl.TabPages.Remove(tabPageSS300UI);
					}
					
					if (!tabControl.TabPages.Contains(tabPageDR600UI))
					{
						tabControl.TabPages.Add(tabPageDR600UI);
					}

					if (connecteradar[(int)radarnum.RADAR0].radarType == radarTypeEnum.SS400U)
					{
						tabPageSS400UI.Text = "DR600";
					}
					else
					{
						tabPageSS400UI.Text = "DR600";
					}
				
					InitDR600ConfigTab();
					
					// The debug-files group is hidden for this radar type only; no other branch
					// here changes its visibility.
					groupBoxDebugFiles.Visible = false;
					
					//Exit out, do not fall thru into "General Radar" tab
					return;
				#endregion DR600 Initialization
				#region BikeTrack Initialization
				case radarTypeEnum.BIKETRACK:
					if (tabControl.TabPages.Contains(tabGeneralRadarConfig))
					{
						tabControl.TabPages.Remove(tabGeneralRadarConfig);
					}
					
					if (!tabControl.TabPages.Contains(tabPagePD300rt))
					{
						tabControl.TabPages.Add(tabPagePD300rt);
					}

					if (tabControl.TabPages.Contains(tabPagePD300setup))
					{
						tabControl.TabPages.Remove(tabPagePD300setup);
					}

					if (!this.tabControl.TabPages.Contains(tabPageBikeTrackSetup))
					{

						this.tabControl.TabPages.Add(tabPageBikeTrackSetup);
					}
					if (!this.tabControl.TabPages.Contains(tabPageBikeTrackWizard))
					{
						this.tabControl.TabPages.Add(tabPageBikeTrackWizard);
					}

					this.tabControl.Controls["tabPagePD300rt"].Text = "BikeTrack Plot";
			
					this.Size = SerialPortFormDesignSize;
    				this.Location = new Point(5, 5);

				    this.showInternalDataAsTextToolStripMenuItem.Visible = true;

					try
					{

					using (BelsaRio.Core.HRLog.Log.InfoCall())
					{
					InitBikeTrack();

					// As in the SpeedLane branch, bikeTrackRdr becomes the plot radar, so the
					// shared target plot code draws this radar's data.
					radarpd300 = bikeTrackRdr;
					reinitTargetPlot(radarpd300);
					}
					}
					catch(Exception exp)
					{
						BelsaRio.Core.HRLog.Log.Error(exp.Message);
					}
							
					break;
				#endregion BikeTrack Initialization
				// Any radar type not listed above gets only the general configuration tab, with
				// the setup and plot tabs removed.
				default:
					if (tabControl.TabPages.Contains(tabPagePD300setup))
					{
						tabControl.TabPages.Remove(tabPagePD300setup);
					}
				
					if (tabControl.TabPages.Contains(tabPagePD300rt))
					{
						tabControl.TabPages.Remove(tabPagePD300rt);
					}
					
					if (!tabControl.TabPages.Contains(tabGeneralRadarConfig))
					{
						tabControl.TabPages.Add(tabGeneralRadarConfig);
					}
					break;
			} //end switch
		}

		/// <summary>
		/// Sets all twelve lane and OP buttons (L1 to L6 and OP1 to OP6) to the same visibility.
		/// </summary>
		private void SetLaneButtonVisibility(bool buttonVisibliity)
		{
			buttonL1.Visible = buttonVisibliity;
			buttonL2.Visible = buttonVisibliity;
			buttonL3.Visible = buttonVisibliity;
			buttonL4.Visible = buttonVisibliity;
			buttonL5.Visible = buttonVisibliity;
			buttonL6.Visible = buttonVisibliity;

			buttonOP1.Visible = buttonVisibliity;
			buttonOP2.Visible = buttonVisibliity;
			buttonOP3.Visible = buttonVisibliity;
			buttonOP4.Visible = buttonVisibliity;
			buttonOP5.Visible = buttonVisibliity;
			buttonOP6.Visible = buttonVisibliity;
		}

		/// <summary>
		/// Unlike the other handlers, this one has no InvokeRequired check, so UpdateRequestor runs
		/// on whatever thread raised the event.
		/// </summary>
		private void radarthd_RadarEventCommErr(object sender, RadarCommEventArgs e)
		{
            UpdateRequestor(StringResources.rdrCommErr + ":" + e.CommErrStr, SerialPortRequestEventEnum.SerialPortEventConnectionError, StringResources.rdrCommErr, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		
		private void radarthd_RadarEventConnectProgress(object sender, RadarCommEventArgs e)
		{
            if (labelConnectionStatus.InvokeRequired)
			{
                labelConnectionStatus.Invoke(new radarthd_RadarEventDelegate(this.radarthd_RadarEventConnectProgress), new object[] { sender, e });
				return;
			}
			// While more than one port is still being searched, the status label shows a generic
			// message plus a spinner frame. The index cycles 0 to 7; for example, a count of 9
			// picks frame 1. The requestor still gets the per-port progress text either way.
			if (numserialtosearch > 1)
			{
				labelConnectionStatus.Text = StringResources.tryingLocalPorts + " " + spinner[(spinnercnt++ % 8)];
                UpdateRequestor(e.connectprogress, SerialPortRequestEventEnum.SerialPortEventConProgress, null, MessageBoxButtons.OK, MessageBoxIcon.None);
			}
			else
			{
				labelConnectionStatus.Text = e.connectprogress;
                UpdateRequestor(e.connectprogress, SerialPortRequestEventEnum.SerialPortEventConProgress, null, MessageBoxButtons.OK, MessageBoxIcon.None);
			}
		}
		
		private void radarthd_RadarEventConnectionEx(object sender, RadarCommEventArgs e)
		{
            if (buttonThdDisconnect.InvokeRequired)
			{
                buttonThdDisconnect.Invoke(new radarthd_RadarEventDelegate(this.radarthd_RadarEventConnectionEx), new object[] { sender, e });
				return;
			}
			// The view switches to the connection tab before the simulated disconnect click, so
			// the user sees the state the disconnect leaves behind.
			if (this.tabControl.SelectedTab != this.tabConnection)
			{
				this.tabControl.SelectedTab = this.tabConnection;
			}
			buttonThdDisconnect.PerformClick();
            UpdateRequestor(StringResources.rdrConnectionErr + e.ex.Message, SerialPortRequestEventEnum.SerialPortEventConnectionError, StringResources.commEx, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		
		private void radarthd_RadarEventDataRx(object sender, RadarCommEventArgs e)
		{
			if (totalKBLabel.InvokeRequired)
			{
                // Invoke failures, for example while the form is closing, are written to the
                // console and dropped instead of being thrown back into the comm thread.
                try
                {
                    totalKBLabel.Invoke(new radarthd_RadarEventDelegate(this.radarthd_RadarEventDataRx), new object[] { sender, e });
                }
                catch
                {
                    Console.WriteLine("radarthd_RadarEventDataRx: invoke exception");
                }
				return;
			}
            else
            {
                try
                {
                    // The byte count goes to the first label for slot RADAR0 and to the second
                    // label for any other slot; for example, 12.345 is shown as "12.3KB".
                    if (((ConInfo)e.userobj).rdrNum == radarnum.RADAR0)
                        totalKBLabel.Text = e.totalRxKB.ToString("0.0") + "KB";
                    else
                        labelTotalKB2.Text = e.totalRxKB.ToString("0.0") + "KB";
                }
                catch
                {
                    Console.WriteLine("radarthd_RadarEventDataRx: exception");
                }
            }
		}
		
		private void radarthd_RadarEventRadarNotFound(object sender, RadarCommEventArgs e)
		{
            if (totalKBLabel.InvokeRequired)
			{
                totalKBLabel.Invoke(new radarthd_RadarEventDelegate(this.radarthd_RadarEventRadarNotFound), new object[] { sender, e });
				return;
			}
			SerialPortForm.ConInfo ci = (SerialPortForm.ConInfo)e.userobj;
			// Each port search that fails raises this event once. The counter is decremented under
			// numsearchlock because several search threads report here.
			lock (numsearchlock)
			{
				numserialtosearch--;
			}
			// Only the last failed search (the counter reaching zero) restores the cursor, and the
			// connect buttons are reset only when that search was for slot RADAR0.
			if (numserialtosearch == 0)
			{
				this.Cursor = Cursors.Default;
				if (ci.rdrNum == radarnum.RADAR0)
				{
					buttonThdConnect.Enabled = true;
					buttonThdDisconnect.Enabled = false;
					buttonThdDisconnect.Text = StringResources.disconnect;
					labelConnectionStatus.Text = StringResources.noRdrFound;
                    UpdateRequestor(StringResources.noRdrFound, SerialPortRequestEventEnum.SerialPortEventRadarNotFound, StringResources.noRdrFound, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			
		}
		
		private void SetupRadarClockDisplay(bool rereadfromradar)
		{
			// If the radar cannot supply its date and time, the clock label and timer are left
			// untouched.
			if (connecteradar[(int)radarnum.RADAR0].RadarDateTime(out radarDTatConnect, rereadfromradar) == false)
			{
				return;
			}
			
			radarDTcomputedNow = radarDTatConnect;
			
			computerDTatConnect = DateTime.Now;
						
			TimeSpan span;
			// The radar clock is compared with the computer clock at connect time. For example,
			// radar 10:00:00 against computer 10:00:45 gives 45 seconds, which is over the
			// 30-second limit, so the time is shown in red.
			span = TimeSpan.FromTicks (Math.Abs (radarDTatConnect.Ticks - computerDTatConnect.Ticks));
			if (span.TotalSeconds > 30)
			{
				this.labelRadarTime.ForeColor = System.Drawing.Color.Red;
			}
			else
			{
				this.labelRadarTime.ForeColor = System.Drawing.Color.Black;
			}
			
			this.labelRadarTime.Text = connecteradar[(int)radarnum.RADAR0].radarTimeStr;
			
			// The one-second timer projects the radar clock forward from this baseline; see
			// timerUpdateRadarClockDisplay_Tick.
			timerUpdateRadarClockDisplay.Interval = 1000;
			timerUpdateRadarClockDisplay.Tick += new EventHandler(this.timerUpdateRadarClockDisplay_Tick);
			timerUpdateRadarClockDisplay.Start();
		}

        private void radarthd_RadarEventRadarFound(object sender, RadarCommEventArgs e)
        {
            if (buttonThdDisconnect.InvokeRequired)
            {
                buttonThdDisconnect.Invoke(new radarthd_RadarEventDelegate(this.radarthd_RadarEventRadarFound), new object[] { sender, e });
                return;
            }

            SerialPortForm.ConInfo ci = (SerialPortForm.ConInfo)e.userobj;

            // InitOnRadarFound returns the slot the radar was placed in; any result other than
            // RADAR0 or RADAR1 means the find is ignored.
            radarnum rnum = InitOnRadarFound(ci, null);
            if ((rnum != radarnum.RADAR0) && (rnum != radarnum.RADAR1))
            {
                return;
            }

            // During an automatic search, once slot RADAR0 is filled the remaining search threads
            // are stopped.
            if (ci.isAutoSearch && connecteradar[(int)radarnum.RADAR0] != null)
            {
                StopOtherSearchThreads();
            }
            
            this.Cursor = Cursor.Current = Cursors.Default;
            
            if (connecteradar[(int)rnum].isBootloader)
            {
                UpdateRequestor(StringResources.bootloaderFound + ":" + e.portname, SerialPortRequestEventEnum.SerialPortEventBootloaderFound, StringResources.bootloaderFound, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                UpdateRequestor(StringResources.radarFound + ":" + e.portname, SerialPortRequestEventEnum.SerialPortEventRadarFound, StringResources.radarFound, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				this.ReadDataButton.Enabled = true;
				radarConfigurationToolStripMenuItem.Enabled = true;
            }
                        
            buttonThdDisconnect.Enabled = true;
            buttonThdConnect.Enabled = false;
            buttonThdDisconnect.Text = StringResources.disconnect;

            // For example, a radar on COM3 at 115200 baud, 8 bits and no parity shows
            // "COM3@115200,8,None".
            labelConnectionStatus.Text = connecteradar[(int)rnum].PortName + "@" + connecteradar[(int)rnum].BaudRate + "," + connecteradar[(int)rnum].DataBits + "," + connecteradar[(int)rnum].Parity;
            
            labelFrmVer.Text = connecteradar[(int)rnum].firmwarVer.ToString();
            
            labelRadarSerTag.Text = connecteradar[(int)rnum].radarTag;
            syncRadarClkToComputerButton.Enabled = true;
            
            // This block decides the final ReadDataButton state, overriding the bootloader branch
            // above: reading and erasing need the stats package. For BIKETRACK, erasing is allowed
            // only when the radar does not report erase as disabled.
            if (connecteradar[(int)rnum].isStatsPkg)
            {
                labelStatsPkg.Text = StringResources.enabled;
                if (connecteradar[(int)rnum].radarType.Equals(radarTypeEnum.BIKETRACK))
                {
                    this.EraseRadarButton.Enabled = !connecteradar[(int)rnum].isEraseDisabled;
                }
                else
                {
                    this.EraseRadarButton.Enabled = true;
                }
                this.ReadDataButton.Enabled = true;
            }
            else
            {
                labelStatsPkg.Text = StringResources.notEnabled;
                this.EraseRadarButton.Enabled = false;
                this.ReadDataButton.Enabled = false;
            }
            
            labelSerialId.Text = connecteradar[(int)rnum].radarSerialId;
            
            // Shows the radar type followed by "B" and the hardware version number, for example
            // type PD300 with version 2 gives "PD300B2".
            labelRadarTypeHwVer.Text = connecteradar[(int)rnum].radarType + "B" + connecteradar[(int)rnum].radarHwVerNum.ToString();

            UpdateSerialPortComboBox(connecteradar[(int)rnum].PortName);

            // radar connected, so we can update all tabs here
            this.OkButton.Enabled = true;
            this.firmwareUpgradeToolStripMenuItem.Enabled = true;
            this.bootloaderUpgradeToolStripMenuItem.Enabled = true;
            this.groupBoxConRadarInfo.Enabled = true;
            this.groupBoxProjectInfo.Enabled = true;
            this.groupBoxStatsInfo.Enabled = true;

            if (connecteradar[(int)rnum].IsSerial)
            {
                if (connecteradar[(int)rnum].isBluetooth)
                {
                    this.labelConnectedVia.Text = connecteradar[(int)rnum].PortName.ToString();
                }
                else
                {
                    this.labelConnectedVia.Text = connecteradar[(int)rnum].PortName.ToString();
                }
            }
            else
            {
                this.labelConnectedVia.Text = StringResources.tcpipTo + ":" + connecteradar[(int)rnum].IPaddr;
            }

            // Retry notifications are subscribed only after the radar is fully set up in its slot.
            connecteradar[(int)rnum].RadarEventCommRetry += new RadarEventCommRetryHandler(this.connecteradar_RadarEventCommRetry);
        }

        private void timerUpdateRadarClockDisplay_Tick(object sender, System.EventArgs e)
		{
			// The radar's time at connect plus the time elapsed on the computer since then. For
			// example, a radar that read 09:59:50 when the computer read 10:00:00 shows 09:59:55
			// at computer time 10:00:05, so the original offset is kept.
			radarDTcomputedNow = radarDTatConnect.AddTicks((DateTime.Now).Ticks - computerDTatConnect.Ticks);
			this.labelRadarTime.Text = radarDTcomputedNow.ToString();
		}
		
		private void connecteradar_RadarEventCommRetry(object sender, RadarCommEventArgs e)
		{
			if (labelRetry.InvokeRequired)
			{
				labelSpeedDisp.Invoke(new radarthd_RadarEventDelegate(this.connecteradar_RadarEventCommRetry), new object[] {sender, e} );
				return;
			}
			
			labelRetry.Text = StringResources.comRetry;
			UpdateRequestor(StringResources.comRetry, SerialPortRequestEventEnum.SerialPortEventComRetry, null, MessageBoxButtons.OK, MessageBoxIcon.None);
			// The retry label is cleared by the next tick of timerCommRetryLabelClear, which stops
			// itself, so each retry shows the label for one timer interval.
			timerCommRetryLabelClear.Start();
		}
		
		private void timerCommRetryLabelClear_Tick(object sender, System.EventArgs e)
		{
			this.timerCommRetryLabelClear.Stop();
			this.labelRetry.Text = String.Empty;
		}
		
		private void radarthd_RadarEventOOBdata(object sender, RadarCommEventArgs e)
		{
			if (labelSpeedDisp.InvokeRequired)
			{
				try
				{
					labelSpeedDisp.Invoke(new radarthd_RadarEventDelegate(this.radarthd_RadarEventOOBdata), new object[] {sender, e} );
				}
				catch (System.InvalidOperationException exp)
				{
					BelsaRio.Core.HRLog.Log.Error(exp.Message + ".");
				}
				return;
			}

			    SerialPortForm.ConInfo radarComInfo = (SerialPortForm.ConInfo)e.userobj;
			
				// Events for an empty slot, or from a port other than the one the slot is now
				// connected on, are dropped so that stale search threads cannot write to the
				// terminal.
				if (connecteradar[(int)radarComInfo.rdrNum] == null)
                {
                    return;
                }
                if (connecteradar[(int)radarComInfo.rdrNum].PortName != radarComInfo.portName)
                {
                    return;
                }
                // Locking the terminal control keeps messages from both radar slots from
                // interleaving.
                lock (this.rtextBoxRxTerm)
                {
			        // Drains the radar's out-of-band queue; an empty or null string means the
			        // queue is exhausted and ends the handler.
			        while (true)
			        {
				        string oobMessage = connecteradar[(int)radarComInfo.rdrNum].GetNextOOBStringFromQueue();
					    if (String.IsNullOrEmpty(oobMessage) == true)
					    {
						    return;
					    }
    
					    Color recvColor;
					    if (radarComInfo.rdrNum == radarnum.RADAR0)
					    {
						    recvColor = Color.Blue;
					    }
					    else
					    {
						    recvColor = Color.BlueViolet;
					    }
					
					    // CRLF and LFCR pairs are folded into a single LF so each pair produces
					    // one line break, not two. For example, "12.5\r\n" becomes "12.5\n".
					    oobMessage = oobMessage.Replace("\r\n", "\n");
					    oobMessage = oobMessage.Replace("\n\r", "\n");
					
					    char[] onchar = oobMessage.ToCharArray();
					    StringBuilder sb = new StringBuilder();
					
					    foreach (char achar in onchar)
					    {
						    // A NUL character ends processing of the rest of this message; text
						    // already collected in sb is still written after the loop.
						    if (achar == (char)0)
						    {
							    break;
						    }
						    // asciiTermOutputDT makes a gray timestamp and slot tag appear once
						    // before the first character of each new line. It is set again after
						    // every line break.
						    if (asciiTermOutputDT == true)
						    {
							    rtextBoxRxTerm.AppendText(String.Format("{0:hh:mm:ss.fff}", DateTime.Now) + ":[" + radarComInfo.rdrNum + "]", Color.Gray);
							    asciiTermOutputDT = false;
						    }
						    if (achar == '\n' || achar == '\r')
						    {
							    // At a line end, the line goes to the terminal and the accumulated
							    // text goes to the speed labels and the requestor. For "12.5\n",
							    // both labels show "12.5" and oobLabelText is then emptied.
							    rtextBoxRxTerm.AppendText(sb.ToString(), recvColor);
							    rtextBoxRxTerm.AppendText(Environment.NewLine);
							    sb.Remove(0, sb.Length);
							    labelSpeedMeterOnHistTab.Text = labelSpeedDisp.Text = oobLabelText.ToString();
							
							    UpdateRequestor(oobLabelText.ToString(), SerialPortRequestEventEnum.SerialPortEventOOBData, null, MessageBoxButtons.OK, MessageBoxIcon.None);
							    oobLabelText.Remove(0, oobLabelText.Length);
							
							    asciiTermOutputDT = true;
						    }
						    else
						    {
						        sb.Append(achar);
							    oobLabelText.Append(achar);
						    }
					    }
    
					    // A trailing fragment with no line end is shown in the terminal now, but
					    // its characters stay in oobLabelText. The labels are updated only when a
					    // later message supplies the line end.
					    if (sb.ToString().Length > 0)
					    {
						    rtextBoxRxTerm.AppendText(sb.ToString(), recvColor);
					    }
					    if (this.checkBoxDoNotScrollASCIITerm.Checked == false)
					    {
						    rtextBoxRxTerm.ScrollToCaret();
					    }
				    } //end while (true)
                } //end lock
			
		}
		
		private void radarthd_RadarEventStatsPageRead(object sender, RadarCommEventArgs e)
		{
			

			if (LabelStartdateTime.InvokeRequired)
			{
				LabelStartdateTime.Invoke(new radarthd_RadarEventDelegate(this.radarthd_RadarEventStatsPageRead), new object[] {sender, e} );
				return;
			}
			
			SerialPortForm.ConInfo ci = (ConInfo)e.userobj;
			
			if (connecteradar[(int)ci.rdrNum] == null)
			{
				return;
			}
			
			// startdatets and enddatets are a running minimum and maximum across all pages read,
			// so the labels show the widest record range seen so far. Their values before the
			// first page decide whether that page widens them.
			if (e.statsStartDT < startdatets)
			{
				startdatets = e.statsStartDT;
			}
			if (e.statsEndDT > enddatets)
			{
				enddatets = e.statsEndDT;
			}

			labelCurrentRecTime.Text = e.statsStartDT.ToString();

			LabelStartdateTime.Text = startdatets.ToString();
			LabelEndDateTime.Text = enddatets.ToString();
			// For example, page 3 of 512 flash pages at 40 kbps gives "3 <of> 512 @40kbps", where
			// <of> is the localized word.
			labelPgRead.Text = e.pgnum.ToString() + " " + StringResources.of + " " + connecteradar[(int)ci.rdrNum].numFlashPages.ToString() + " @" + e.kbps + "kbps";
			
			UpdateRequestor(labelPgRead.Text, SerialPortRequestEventEnum.SerialPortEventPgRead, null, MessageBoxButtons.OK, MessageBoxIcon.None);
		}

		/// <summary>
		/// Runs the thread's Connect on a new thread and records the thread in connectThds.
		/// startconnectts is stamped just before the thread starts.
		/// </summary>
		private void FindRadarThd(radarCommClassThd radarthd)
		{
			System.Threading.Thread connectthd;
			connectthd = new Thread(radarthd.Connect);
			connectThds.Add(connectthd);
			startconnectts = DateTime.Now;
			connectthd.Start();
		}
		#endregion Public Types

		#region Private Types
		//Event for cleanup needed before every disconnect
		private event CleanupBeforeDisconnect cleanupBeforeDisconnectEvent;
		
		//A generic way short hand helper to determine radar poll functions
		private radar_generic getGenericRadarConnectedObject()
		{
			// The first non-null radar object wins, in this order: radarInterface, dc300,
			// radarpd300, speedlane. The as-cast returns null when that object is not a
			// radar_generic. If all four are null, an exception is thrown.
			if (radarInterface != null)
			{
				return radarInterface as radar_generic;
			}
			else if (dc300 != null)
			{
				return dc300 as radar_generic;
			}
			else if (radarpd300 != null)
			{
				return radarpd300 as radar_generic;
			}
			else if (speedlane  != null)
			{
				return speedlane as radar_generic;
			}

			throw new Exception("Unable to find non null connected radar generic object. Please email this screen shot to support@vendor.example");
		}

		private void PopulateRadarPortSettingsSearchList()
		{
			// Rebuilds the list of port settings from scratch: the user's configured settings come
			// first when UserConnectionFirst is set, followed by eight fixed combinations. These
			// run from 115200 down to 1200 baud, with 8 data bits before 7 at each rate and always
			// no parity, which gives eight or nine entries.
			PortSettingsArr.Clear();
			RadarPortSettings radarportsettings = new RadarPortSettings();
			if (StatsAnalyzerConfig.UserConnectionFirst == true)
			{
				radarportsettings.baud = StatsAnalyzerConfig.UserBaud;
				radarportsettings.databits = StatsAnalyzerConfig.UserBits;
				radarportsettings.parity = StatsAnalyzerConfig.UserParity.ToString();
				PortSettingsArr.Add(radarportsettings);
			}
			radarportsettings.baud = 115200;
			radarportsettings.databits = 8;
			radarportsettings.parity = "None";
			PortSettingsArr.Add(radarportsettings);
			
			radarportsettings.baud = 115200;
			radarportsettings.databits = 7;
			radarportsettings.parity = "None";
			PortSettingsArr.Add(radarportsettings);
			
			radarportsettings.baud = 19200;
			radarportsettings.databits = 8;
			radarportsettings.parity = "None";
			PortSettingsArr.Add(radarportsettings);
			
			radarportsettings.baud = 19200;
			radarportsettings.databits = 7;
			radarportsettings.parity = "None";
			PortSettingsArr.Add(radarportsettings);
			
			radarportsettings.baud = 9600;
			radarportsettings.databits = 8;
			radarportsettings.parity = "None";
			PortSettingsArr.Add(radarportsettings);
			
			radarportsettings.baud = 9600;
			radarportsettings.databits = 7;
			radarportsettings.parity = "None";
			PortSettingsArr.Add(radarportsettings);
			
			radarportsettings.baud = 1200;
			radarportsettings.databits = 8;
			radarportsettings.parity = "None";
			PortSettingsArr.Add(radarportsettings);
			
			radarportsettings.baud = 1200;
			radarportsettings.databits = 7;
			radarportsettings.parity = "None";
			PortSettingsArr.Add(radarportsettings);
		}
		#endregion Private Types
	}
}
