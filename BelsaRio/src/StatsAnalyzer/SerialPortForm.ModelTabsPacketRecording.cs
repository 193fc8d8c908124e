/*
 * Drives the radar-specific setup tabs of the form and records streamed radar packets into
 * temporary files. For the SpeedLane, SS300 and SS400 pages, a fresh radar object is built and
 * `filldata` runs on a worker thread. Results come back to the UI thread through `Invoke`, which
 * enables the page and initialises its setup control. The PNL10 display tab copies an
 * `radar_ss300` configuration into its controls and checks limits when saving. Recording opens a
 * `RadarFile` in the temp folder, turns on a stream, and starts a 500 ms WinForms timer that
 * drains queued packets into the file. Stopping, or the disconnect cleanup event, disables the
 * streams, stops the timer, drains what is left, closes the file and shows it in Explorer.
 * `peakFile`, `pkfilename`, `pkStrmTimer`, `packetsRx` and `_theLabel` are shared by both
 * recording paths.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Authentication.ExtendedProtection;
using System.Threading;
using System.Windows.Forms;
using BelsaRio.GUICore;
using BelsaRio.Models.Comm;
using BelsaRio.StatsAnalyzer.Data;
using Khendys.Controls;
using zlib;
namespace BelsaRio.StatsAnalyzer
{
    public partial class SerialPortForm : Form
    {
        /// <summary>
        /// Copies an SS300 configuration into the PNL10 controls. `initP10CfgToolDone` stays false
        /// while the controls are written below and turns true only after every one of them is set.
        /// </summary>
        private void initSS300ToolForm(radar_ss300 ss300config)
        {
            initP10CfgToolDone = false;
            // `NumericUpDown.Value` throws `ArgumentOutOfRangeException` when the SI value lies
            // outside the control's Minimum and Maximum.
            numericUpDownP10SI.Value = ss300config["SI"];
            // Each capability flag enables or disables its group. When a feature is unsupported,
            // its radio buttons keep whatever state they already had, except for demo mode further
            // down.
            if (ss300config.supportsBatteryOptimized)
            {
                groupBoxPNL10DispOptions.Enabled = true;
                radioButtonGoBattery.Checked = ss300config.isBatteryOptimized;
                radioButtonGoBright.Checked = !ss300config.isBatteryOptimized;
            }
            else
            {
                groupBoxPNL10DispOptions.Enabled = false;
            }

            if (ss300config.supportsStrobe)
            {
                groupBoxPNL10Strobe.Enabled = true;
                checkBoxStrobeHI.Checked = ss300config.isStrobeAboveHI;
                checkBoxStrobeSP.Checked = ss300config.isStrobeAboveSP;
            }
            else
            {
                groupBoxPNL10Strobe.Enabled = false;
            }

            // The blink and steady choices depend on `supportsSpeedHigh`, not on `supportsStrobe`.
            // One of the two radios is checked and the other cleared from `isStrobeSteady`.
            if (ss300config.supportsSpeedHigh)
            {
                radioButtonBlinkStrobe.Enabled = true;
                radioButtonSteadyStrobe.Enabled = true;
                if (ss300config.isStrobeSteady)
                {
                    radioButtonBlinkStrobe.Checked = false;
                    radioButtonSteadyStrobe.Checked = true;
                }
                else
                {
                    radioButtonBlinkStrobe.Checked = true;
                    radioButtonSteadyStrobe.Checked = false;
                }
            }
            else
            {
                radioButtonBlinkStrobe.Enabled = false;
                radioButtonSteadyStrobe.Enabled = false;
            }

            if (ss300config.supportsDemoMode)
            {
                groupBoxPNL10OperatingMode.Enabled = true;
                radioButtonSS300ModeDemo.Checked = ss300config.isModeDemo;
                radioButtonSS300ModeNormal.Checked = !ss300config.isModeDemo;
            }
            else
            {
                // Without demo support, Normal is forced on, so the form cannot show demo mode for
                // such a radar.
                groupBoxPNL10OperatingMode.Enabled = false;
                radioButtonSS300ModeNormal.Checked = true;
            }
            // Chained assignment: `isRotaryEnabled` sets the checkbox, and the same value enables
            // the SI box. SI can therefore be edited only while rotary is enabled.
            numericUpDownP10SI.Enabled = checkBoxP10RotaryEn.Checked = ss300config.isRotaryEnabled;
            radioButtonGangSpeeds.Checked = ss300config.isSpeedsGanged;
            radioButtonNoGangSpeed.Checked = !ss300config.isSpeedsGanged;
            // The slider is initialised from the checkbox and radio states written just above, so
            // those assignments must come first.
            InitDisplayLimitsSlider(ss300config, checkBoxP10RotaryEn.Checked, radioButtonGangSpeeds.Checked);
            // The form always opens in adjust-limits mode. Check-limits is cleared, and the
            // switch-position box is disabled through the chained assignment on the next line.
            radioButtonP10AdjustLimits.Checked = true;
            radioButtonP10CheckLimits.Checked = false;
            numericUpDownP10SwPos.Enabled = radioButtonP10CheckLimits.Checked = false;
            initP10CfgToolDone = true;
            // Runs after the done flag is set, with the final control states, so the effective
            // speeds reflect the configuration that was just loaded.
            updateEffectiveSpeeds(checkBoxP10RotaryEn.Checked, radioButtonGangSpeeds.Checked, radioButtonP10CheckLimits.Checked);
        }

        /// <summary>
        /// Returns false when no SS300 object is loaded or the PNL10 is not enabled. Otherwise it
        /// may raise HI first, then returns true only when demo mode differs from the state
        /// captured on tab entry.
        /// </summary>
        private bool buttonSaveSS300Changes()
        {
            if (p10ss300 == null)
                return false;
            if (!p10ss300.isPNL10Enabled)
                return false;

            // HI must be above SH. HI becomes 256 when SH is below 256, otherwise SH+1. For
            // example, SH=120 gives HI=256 and SH=300 gives HI=301. The result is cast to short
            // before being stored through the indexer.
            if (p10ss300["HI"] <= p10ss300["SH"])
            {
                MessageBox.Show(
                        "Your radar max acquisition speed is set at or below your display cutoff speed. This will prevent the strobe from being enabled.\nI am increasing your radar max speed to the maximum possible. If you do not wish this to happen please contact Fenbedex radar.\nYou will see this message once when you upgrade to the new version of the config tool that can configure strobe above high speed display cutoff.");
                p10ss300["HI"] = (short)(p10ss300["SH"] < 256 ? 256 : p10ss300["SH"] + 1);
            }

            // `initDemoModeState` is captured in `tabPNL10Config_Enter` before the form is filled,
            // so this compares against the radar's state when the tab was opened.
            if (initDemoModeState != p10ss300.isModeDemo)
                return true;
            return false;
        }

        /// <summary>
        /// Only SS300 and SS300U radars continue past this check. The display sub-page is selected
        /// and the current interface is cast to `radar_ss300` for use by the rest of the tab.
        /// </summary>
        private void tabPNL10Config_Enter()
        {
            if ((connecteradar[(int)selectedRadarNum].radarType != radarTypeEnum.SS300)
                && (connecteradar[(int)selectedRadarNum].radarType != radarTypeEnum.SS300U)) return;

            tabControlRadarSetup.SelectedTab = tabPagePNL10DispSetup;
            p10ss300 = radarInterface as radar_ss300;

            // A radar with the PNL10 enabled but no `supportsSpeedHigh` gets a disabled page and a
            // message. It returns before `initDemoModeState` is captured and before the form is
            // filled.
            if ((!p10ss300.supportsSpeedHigh) && p10ss300.isPNL10Enabled)
            {
                tabControlRadarSetup.Controls["tabPagePNL10DispSetup"].Enabled = false;
                MessageBox.Show(
                    "This configuration tool supports new functionality in the PNL10 display and cannot configure the connected radar/PNL10 display.\nThis requires a simple firmware update to the SS300 radar in the PNL10. Please contact Fenbedex Radar for this new firmware.\n");
                return;
            }

            // The display, mode and strobe groups are shown only when the PNL10 is enabled; the
            // remaining controls stay visible in either case.
            groupBoxPNL10DispOptions.Visible = p10ss300.isPNL10Enabled;
            groupBoxPNL10OperatingMode.Visible = p10ss300.isPNL10Enabled;
            groupBoxPNL10Strobe.Visible = p10ss300.isPNL10Enabled;
            // Baseline for `buttonSaveSS300Changes`. It must be read before `initSS300ToolForm` so
            // it reflects the radar's state on entry.
            initDemoModeState = p10ss300.isModeDemo;
            initSS300ToolForm(p10ss300);
        }
        /// <summary>
        /// Returns when the SpeedLane page's Visible property is already true. Otherwise the page
        /// is disabled until `speedlane_configread` reports a successful read.
        /// </summary>
        private void InitSpeedLaneConfigTab()
        {
            if (tabControl.Controls["tabPageSpeedLaneUI"].Visible)
                return;

            tabControl.Controls["tabPageSpeedLaneUI"].Enabled = false;
            // Three outcomes: a SpeedLane or SpeedLanePro radar starts loading; any other
            // connected type gets a message; no radar in the selected slot gets a different
            // message.
            if (connecteradar[(int)selectedRadarNum] != null)
            {
                if ((connecteradar[(int)selectedRadarNum].radarType == radarTypeEnum.SPEEDLANE) ||
                    (connecteradar[(int)selectedRadarNum].radarType == radarTypeEnum.SPEEDLANEPRO))
                {
                    Cursor = Cursors.WaitCursor;
                    // The live video button is shown only for connections that are not serial.
                    if (!connecteradar[(int)selectedRadarNum].IsSerial)
                        liveVideoButton.Visible = true;
                    initSpeedLane();
                    return;
                }
                MessageBox.Show(
                                "The connected radar does not support this feature. You need to be connected to a SpeedLane radar.");
                return;
            }
            MessageBox.Show("You need to be connected to the radar before you can use this tool.");
        }

        /// <summary>
        /// Builds a `radar_speedlane` over the selected connection and makes it the current radar
        /// and statistics source. It wires progress, config-read and error events, then reads the
        /// configuration on a worker thread. The wait cursor is reset as soon as the thread starts,
        /// not when loading finishes.
        /// </summary>
        private void initSpeedLane()
        {
            Cursor = Cursors.WaitCursor;
            groupBoxRadarOutput.Visible = false;
            speedlane = new radar_speedlane(connecteradar[(int) selectedRadarNum]);

            // A failure while asking about debug data is written to the console only and does not
            // stop the SpeedLane set-up.
            try
            {
                if (getGenericRadarConnectedObject().isDebugDataAvailable())
                {
                    GetDebugFilesButton.Visible = true;
                    MessageBox.Show(
                                    "Debug data is available for download. Please enable DEBUG tab via Advanced menu and click on download DEBUG files and email to contact@fenbedex-radar.com");
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("fetch sr exception {0}", Ex.Message);
            }

            theRadar = speedlane;
            Istatsbox = speedlane;

            if (speedlane == null)
            {
                Cursor = Cursors.Default;
                return;
            }
            string errmsg = string.Empty;
            // Handlers are attached before the thread starts, so events raised by `filldata` reach
            // the form from its first step.
            speedlane.progressupdate += showupdate;
            speedlane.configread += speedlane_configread;
            speedlane.errorevent += speedlane_errorevent;
            // `errmsg` is captured by the delegate so `filldata` can write its out parameter from
            // the worker thread.
            Thread t = new Thread(delegate()
                                        {
                                            speedlane.filldata(out errmsg);
                                        });
            t.Start();
            Cursor = Cursors.Default;
        }

        private void speedlane_errorevent(string errormessage)
        {
            MessageBox.Show(errormessage);
        }

        /// <summary>
        /// On success, the page is enabled and the setup UI, wizard and battery display are
        /// initialised, all inside `Invoke` so the controls are touched on the UI thread. On
        /// failure nothing changes and the page stays disabled.
        /// </summary>
        private void speedlane_configread(bool success)
        {
            if (success)
            {
                Invoke(new MethodInvoker(() =>
                                              {
                                                  tabControl.Controls["tabPageSpeedLaneUI"].Enabled = true;
                                                  speedLaneSetupUI1.InitGUI(speedlane);
                                                  speedLaneWiz.Init(speedlane);
                                                  // The battery display interval is four ping times
                                                  // but at least 5000 ms. A 2000 ms ping gives 8000,
                                                  // and a 500 ms ping gives 2000, which is raised to
                                                  // 5000.
                                                  initBatteryDisplay(speedlane, speedlane.PingTimeMs*4 < 5000 ? 5000 : speedlane.PingTimeMs*4);
                                              }));
            }
        }

        /// <summary>
        /// Same entry pattern as the SpeedLane tab, applied to SS300 and SS300U radars and the
        /// SS300 page, which stays disabled until the worker thread enables it.
        /// </summary>
        private void InitSS300ConfigTab()
        {
            if (tabControl.Controls["tabPageSS300UI"].Visible)
                return;

            tabControl.Controls["tabPageSS300UI"].Enabled = false;
            if (connecteradar[(int)selectedRadarNum] != null)
            {
                if ((connecteradar[(int)selectedRadarNum].radarType == radarTypeEnum.SS300) ||
                    (connecteradar[(int)selectedRadarNum].radarType == radarTypeEnum.SS300U))
                {
                    if (!connecteradar[(int)selectedRadarNum].IsSerial)
                        liveVideoButton.Visible = true;
                    initSS300();
                    return;
                }
                MessageBox.Show(
                                "The connected radar does not support this feature. You need to be connected to a SpeedLane radar.");
                return;
            }
            MessageBox.Show("You need to be connected to the radar before you can use this tool.");
        }

        /// <summary>
        /// Gets a radar interface object from `init_radar_generic` for the selected connection.
        /// `filldata` runs on a worker thread; when it returns, the page is enabled and
        /// `sS300SetupUI1` is initialised on the UI thread.
        /// </summary>
        private void initSS300()
        {
            Cursor = Cursors.WaitCursor;
            radarInterface = init_radar_generic.GetNewRadarInterfaceObject(connecteradar[(int) selectedRadarNum]);

            try
            {
                if (getGenericRadarConnectedObject().isDebugDataAvailable())
                {
                    GetDebugFilesButton.Visible = true;
                    MessageBox.Show(
                                    "Debug data is available for download. Please enable DEBUG tab via Advanced menu and click on download DEBUG files and email to contact@fenbedex-radar.com");
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("fetch sr exception {0}", Ex.Message);
            }

            // Progress and error handlers are attached before the thread starts so they see every
            // event from `filldata`.
            radarInterface.progressupdate += showupdate;
            radarInterface.errorevent += ss300_errorevent;
            string errmsg = string.Empty;
            Thread t = new Thread(delegate()
                                        {
                                            radarInterface.filldata(out errmsg);

                                            // Skips the UI step once the form is disposed, since
                                            // `Invoke` on a disposed form throws.
                                            if (!IsDisposed)
                                                Invoke(new MethodInvoker(() =>
                                                                              {
                                                                                  // A disconnect while filldata ran has removed the page.
                                                                                  if (connecteradar[(int)selectedRadarNum] == null) return;
                                                                                  Cursor = Cursors.WaitCursor;
                                                                                  // The page is enabled before `initGUI`. Either catch
                                                                                  // block disables it again, so a failed set-up leaves
                                                                                  // the page unusable.
                                                                                  tabControl.Controls["tabPageSS300UI"]
                                                                                            .Enabled = true;
                                                                                  try
                                                                                  {
                                                                                      sS300SetupUI1.
                                                                                          initGUI(
                                                                                              connecteradar[
                                                                                                  (int)
                                                                                                  selectedRadarNum],
                                                                                              radarInterface);
                                                                                      // Set only when `initGUI` returns without throwing.
                                                                                      generalRadarGUIInitDone = true;
                                                                                  }
                                                                                  catch (Exception_Radar_Setup exc)
                                                                                  {
                                                                                      MessageBox.Show(
                                                                                                       "Problem initializing the setup GUI. Please contact@fenbedex-radar.com with this message:\n" +
                                                                                                       exc.Message,
                                                                                                       "Error in GUI Init",
                                                                                                       MessageBoxButtons
                                                                                                           .OK,
                                                                                                       MessageBoxIcon
                                                                                                           .Error);
                                                                                      tabControl.Controls[
                                                                                                          "tabPageSS300UI"]
                                                                                                .Enabled = false;
                                                                                  }
                                                                                  catch (Exception Ex)
                                                                                  {
                                                                                      MessageBox.Show(
                                                                                                       "Exception caught. Message:" +
                                                                                                       Ex.Message,
                                                                                                       "Error in GUI Init",
                                                                                                       MessageBoxButtons
                                                                                                           .OK,
                                                                                                       MessageBoxIcon
                                                                                                           .Error);
                                                                                      tabControl.Controls[
                                                                                                          "tabPageSS300UI"]
                                                                                                .Enabled = false;
                                                                                  }
                                                                                  // Restores the cursor after success or after either
                                                                                  // caught error.
                                                                                  Cursor = Cursors.Default;
                                                                              }));
                                        });
            t.Start();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Shows the error text reported by the SS300 interface unchanged.
        /// </summary>
        private void ss300_errorevent(string errormessage)
        {
            MessageBox.Show(errormessage);
        }

        /// <summary>
        /// On a successful read, enables the SS300 page through `Invoke` on the UI thread; a failed
        /// read leaves the page as it is.
        /// </summary>
        private void ss300_configread(bool success)
        {
            if (success)
            {
                Invoke(new MethodInvoker(() =>
                                              {
                                                  tabControl.Controls["tabPageSS300UI"].Enabled = true;
                                              }));
            }
        }

        /// <summary>
        /// Same entry pattern as the SS300 tab, for SS400 and SS400U radars and the SS400 page.
        /// </summary>
        private void InitSS400ConfigTab()
        {
            if (tabControl.Controls["tabPageSS400UI"].Visible)
                return;

            tabControl.Controls["tabPageSS400UI"].Enabled = false;
            if (connecteradar[(int)selectedRadarNum] != null)
            {
                if ((connecteradar[(int)selectedRadarNum].radarType == radarTypeEnum.SS400) ||
                    (connecteradar[(int)selectedRadarNum].radarType == radarTypeEnum.SS400U))
                {
                    if (!connecteradar[(int)selectedRadarNum].IsSerial)
                        liveVideoButton.Visible = true;
                    initSS400();
                    return;
                }
                MessageBox.Show(
                                "The connected radar does not support this feature. You need to be connected to a SpeedLane radar.");
                return;
            }
            MessageBox.Show("You need to be connected to the radar before you can use this tool.");
        }

        /// <summary>
        /// Same loading sequence as `initSS300`, but it initialises `sS400SetupUI1` and enables the
        /// SS400 page. Its UI step checks only that the form is not disposed.
        /// </summary>
        private void initSS400()
        {
            Cursor = Cursors.WaitCursor;
            radarInterface = init_radar_generic.GetNewRadarInterfaceObject(connecteradar[(int)selectedRadarNum]);

            try
            {
                if (getGenericRadarConnectedObject().isDebugDataAvailable())
                {
                    GetDebugFilesButton.Visible = true;
                    MessageBox.Show(
                                    "Debug data is available for download. Please enable DEBUG tab via Advanced menu and click on download DEBUG files and email to contact@fenbedex-radar.com");
                }
            }
            catch (Exception Ex)
            {
                Console.WriteLine("fetch sr exception {0}", Ex.Message);
            }

            radarInterface.progressupdate += showupdate;
            radarInterface.errorevent += ss400_errorevent;
            string errmsg = string.Empty;
            Thread t = new Thread(delegate()
                                        {
                                            radarInterface.filldata(out errmsg);

                                            // Runs on the worker thread after `filldata`. `Invoke`
                                            // moves the control updates onto the UI thread.
                                            if (!IsDisposed)
                                            Invoke(new MethodInvoker(() =>
                                                                          {
                                                                              Cursor = Cursors.WaitCursor;
                                                                              tabControl.Controls["tabPageSS400UI"]
                                                                                        .Enabled = true;
                                                                              try
                                                                              {
                                                                                  sS400SetupUI1.
                                                                                      initGUI(
                                                                                          connecteradar[
                                                                                              (int)
                                                                                              selectedRadarNum],
                                                                                          radarInterface);
                                                                                  // Set only when the SS400 setup UI initialised
                                                                                  // without an exception.
                                                                                  generalRadarGUIInitDone = true;
                                                                              }
                                                                              catch (Exception_Radar_Setup exc)
                                                                              {
                                                                                  MessageBox.Show(
                                                                                                   "Problem initializing the setup GUI. Please contact@fenbedex-radar.com with this message:\n" +
                                                                                                   exc.Message,
                                                                                                   "Error in GUI Init",
                                                                                                   MessageBoxButtons
                                                                                                       .OK,
                                                                                                   MessageBoxIcon
                                                                                                       .Error);
                                                                                  tabControl.Controls[
                                                                                                      "tabPageSS400UI"]
                                                                                            .Enabled = false;
                                                                              }
                                                                              catch (Exception Ex)
                                                                              {
                                                                                  MessageBox.Show(
                                                                                                   "Exception caught. Message:" +
                                                                                                   Ex.Message,
                                                                                                   "Error in GUI Init",
                                                                                                   MessageBoxButtons
                                                                                                       .OK,
                                                                                                   MessageBoxIcon
                                                                                                       .Error);
                                                                                  tabControl.Controls[
                                                                                                      "tabPageSS400UI"]
                                                                                            .Enabled = false;
                                                                              }
                                                                              Cursor = Cursors.Default;
                                                                          }));
                                        });
            t.Start();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Shows the error text reported by the SS400 interface unchanged.
        /// </summary>
        private void ss400_errorevent(string errormessage)
        {
            MessageBox.Show(errormessage);
        }

        /// <summary>
        /// On a successful read, enables the SS400 page on the UI thread; otherwise nothing is
        /// changed.
        /// </summary>
        private void ss400_configread(bool success)
        {
            if (success)
            {
                Invoke(new MethodInvoker(() =>
                                              {
                                                  tabControl.Controls["tabPageSS400UI"].Enabled = true;
                                              }));
            }
        }
        /// <summary>
        /// Needs a connected radar in the selected slot. Returns when the histogram control is
        /// already started, so entering the tab again does not initialise it twice. A radar that
        /// fails `Init` gets a message and a disabled page.
        /// </summary>
        private void tabRadarInternals_Enter()
        {
            if (connecteradar[(int)selectedRadarNum] == null) return;

            if (targetInfoHistCtrl.Start) return;

            if (!targetInfoHistCtrl.Init(getGenericRadarConnectedObject()))
            {
                MessageBox.Show("This radar does not support this diagnostic information. Please contact Fenbedex Radar for more information or upgrade firmware.");
                tabControl.Controls["tabPageRadarInternals"].Enabled = false;
                return;
            }
            // The cleanup handler is attached before `Start` is set, so a later disconnect stops
            // the histogram control.
            cleanupBeforeDisconnectEvent += TargetInfo_cleanupBeforeDisconnectEvent;
            targetInfoHistCtrl.Start = true;
        }

        /// <summary>
        /// Any exception from stopping the control is swallowed so the rest of the disconnect
        /// cleanup still runs.
        /// </summary>
        private void TargetInfo_cleanupBeforeDisconnectEvent()
        {
            try
            {
                targetInfoHistCtrl.Start = false;
            }
            catch
            {} 
        }

        /// <summary>
        /// Leaving the tab does nothing; the histogram keeps running until disconnect cleanup
        /// clears `Start`.
        /// </summary>
        private void tabRadarInternals_Leave()
        {
            return;
        }

        /// <summary>
        /// Recording is driven through the radar in slot 0 and returns when that slot is empty. The
        /// comm-error handler, however, is removed from the selected slot and is not added back
        /// here.
        /// </summary>
        private void recordSpiButtonPress(bool record)
        {
            if (connecteradar[0]==null) return;
            // disable all data streams to SI tool
            if(radarpd300 != null)
            radarpd300.disableAllStreaming();

            connecteradar[(int) selectedRadarNum].RadarEventCommErr -= radarthd_RadarEventCommErr;

            if (record)
            {
                // Passes the file, resolution and frame-rate text as typed. The mount device is
                // sent only when its checkbox is checked, otherwise an empty string.
                connecteradar[0].RecordVideoAndSPI(spiFileTextBox.Text, videoFileTextBox.Text, resolutionTextBox.Text,
                                                   frameRateTextBox.Text,
                                                   mountDeviceCheckBox.Checked ? deviceToMountTextBox.Text : String.Empty);
            }
            else
            {
                // stop and save
                connecteradar[0].StopRecordVideoAndSPI();
            }
        }

        /// <summary>
        /// Record FFT packet switch
        /// </summary>
        private void recordFFTButtonPress()
        {
            // The support check runs before the toggle, so stopping also needs FFT streaming
            // support.
            radar_generic streamable = getGenericRadarConnectedObject();
            if (!streamable.isFFTStreamSupported)
            {
                MessageBox.Show("This radar does not support streaming FFTs.");
                return;
            }
            // record doppler streaming switch
            if (!isPkRecording)
            {
                // The flag is set before the stream is enabled. `_theLabel` now points at the FFT
                // counter, which `deQandSaveAllPackets` updates.
                isPkRecording = true;
                _theLabel = labelFFTPacketNum;
                recordFFTButton.Text = "Stop";
                // This group is disabled while FFT recording runs, because both recording paths
                // share `isPkRecording`, `peakFile` and the timer.
                groupBoxDCPkRecord.Enabled = false;
                streamable.fftStreamEn = true;
                startRecording("FFT-");
            }
            else
            {
                recordFFTButton.Text = "Record FFT";
                groupBoxDCPkRecord.Enabled = true;
                // Cleanup drains and closes the file. The handler is then removed so a later
                // disconnect does not run it a second time.
                recPk_cleanup_before_disconnect();
                cleanupBeforeDisconnectEvent -= recPk_cleanup_before_disconnect;
                isPkRecording = false;
            }
        }

        /// <summary>
        /// Record Peak packet switch
        /// </summary>
        private void recordPeaksButtonPress()
        {
            // Same toggle as FFT recording, for the peak stream and its own button, label and
            // group.
            radar_generic streamable = getGenericRadarConnectedObject();

            if (!streamable.isPeakStreamSupported)
            {
                MessageBox.Show("This radar does not support streaming peaks.");
                return;
            }
            // record doppler streaming switch
            if (!isPkRecording)
            {
                buttonRecordPeaks.Text = "Stop";
                _theLabel = labelPkPacketNum;
                recordFFTGroupBox.Enabled = false;
                streamable.peakStreamEn = true;
                startRecording("Peaks-");
                // Unlike the FFT path, the flag is set only after `startRecording` has opened the
                // file and timer.
                isPkRecording = true;
            }
            else
            {
                buttonRecordPeaks.Text = "Record Peaks";
                recordFFTGroupBox.Enabled = true;
                recPk_cleanup_before_disconnect();
                cleanupBeforeDisconnectEvent -= recPk_cleanup_before_disconnect;
                isPkRecording = false;
            }
        }

        /// <summary>
        /// Starting recording packets 
        /// </summary>
        private void startRecording(string type)
        {
            // Disables every PD300 stream first, then opens a new `.bin` file in the temp folder
            // and resets the packet counter.
            radar_generic streamable = getGenericRadarConnectedObject();
            // disable all data streams forever.
            if (radarpd300 != null)
                radarpd300.disableAllStreaming();

            peakFile = new RadarFile();
            
            DateTime myDateTime = DateTime.Now;
            // The format gives the abbreviated day name, day, month abbreviation, four-digit year,
            // 12-hour hour, minutes and AM/PM. Two recordings of the same type and serial started
            // in the same minute therefore get the same path.
            string sqlFormattedStartDate = myDateTime.ToString("ddd-ddMMMyyyy-hhmmtt");
            pkfilename = Path.GetTempPath() + streamable.radarType + type + labelSerialId.Text + "-" + sqlFormattedStartDate +
                         ".bin";
            peakFile.OpenWrite(pkfilename);
            packetsRx = 0;

            // A timer is created only when none exists. The disconnect cleanup is registered with
            // it, so there is one registration per timer. A timer left over from the other
            // recording path would stop both from happening here.
            if (pkStrmTimer == null)
            {
                pkStrmTimer = new System.Windows.Forms.Timer();
                // WinForms timer ticks run on the UI thread, every 500 ms here, so the label
                // updates in the drain loop happen on that thread.
                pkStrmTimer.Interval = 500;
                pkStrmTimer.Tick += pkStrmTimer_Tick;
                pkStrmTimer.Start();
                cleanupBeforeDisconnectEvent += recPk_cleanup_before_disconnect;
            }
        }

        /// <summary>
        /// Returns when slot 0 is empty. Otherwise it turns off whichever of peak and FFT streaming
        /// the radar supports, stops and disposes the timer, drains the remaining packets and
        /// closes the file.
        /// </summary>
        private void recPk_cleanup_before_disconnect()
        {
            if (connecteradar[0] == null) return;
            // disable all streaming
            radar_generic streamable = getGenericRadarConnectedObject();
            if (streamable.isPeakStreamSupported)
                streamable.peakStreamEn = false;
            if (streamable.isFFTStreamSupported)
                streamable.fftStreamEn = false;

            // read all the packets and save
            if (pkStrmTimer != null)
            {
                pkStrmTimer.Stop();
                pkStrmTimer.Tick -= pkStrmTimer_Tick;
                pkStrmTimer.Dispose();
                // Clearing the field lets the next `startRecording` create a fresh timer and
                // register the cleanup again.
                pkStrmTimer = null;
            }
            // The drain runs after streams are off and the timer is gone, so the file receives the
            // last queued packets and nothing arrives after it closes.
            deQandSaveAllPackets();
            // close file
            peakFile.Close();
            peakFile = null;

            if (!string.IsNullOrEmpty(pkfilename))
            {
                // Doubled backslashes are collapsed to single ones before the path goes to
                // Explorer.
                pkfilename = pkfilename.Replace(@"\\", @"\");
                // With `/e, /select`, Explorer opens the containing folder with the recorded file
                // highlighted.
                var args = string.Format("/e, /select, \"{0}\"", pkfilename);
                ProcessStartInfo info = new ProcessStartInfo();
                info.FileName = "explorer";
                info.Arguments = args;
                Process.Start(info);
            }
        }

        /// <summary>
        /// Pulls packets until `GetNextPeakPacket` reports no more, writing each one at its full
        /// length and counting it. Both FFT and peak recordings are drained through this same call.
        /// </summary>
        private void deQandSaveAllPackets()
        {
            while (true)
            {
                try
                {
                    byte[] packet;
                    var moreToReadFlag = getGenericRadarConnectedObject().GetNextPeakPacket(out packet);
                    
                    if (!moreToReadFlag) break;
                    peakFile.SaveChunk(packet, packet.Length);
                    packetsRx++;
                    _theLabel.Text = packetsRx.ToString();
                }
                catch (Exception er)
                {
                    MessageBox.Show("Caught exception in trying to read DC peak streaming packet. Error=" + er.Message);
                    break;
                }
            }
        }

        // This timer will run to process all doppler packets
        private void pkStrmTimer_Tick(object sender, EventArgs e)
        {
            // Each 500 ms tick empties the whole queue, so the file grows in batches.
            deQandSaveAllPackets();
        }

        /// <summary>
        /// Accepts bike-track, SpeedLane and PD400 radars and toggles target recording. The PD300
        /// real-time tab is removed while recording and reinserted at index 1 when recording stops.
        /// </summary>
        private void recordTesting()
        {
            radar_generic streamable = getGenericRadarConnectedObject();
            if (!(streamable is radar_bike_track) && !(streamable is radar_speedlane) && !(streamable is radar_pd400))
            {
                MessageBox.Show("This radar is not a bike tracker or speedlane");
                return;
            }
            if (!isBikeTrackRecording)
            {
                buttonRecordBikeTrackerPackets.Text = "Stop";
                _theLabel = labelBikeTrackPacketNum;
                tabControl.TabPages.Remove(tabPagePD300rt);
                isBikeTrackRecording = true;
                startRecordingBikeTracker();
            }
            else
            {
                buttonRecordBikeTrackerPackets.Text = "Record Packets";
                tabControl.TabPages.Insert(1, tabPagePD300rt);
                // Stop path: cleanup runs, then its disconnect registration is removed and the
                // flag is cleared.
                recPk_cleanup_before_disconnect_bike_track();
                cleanupBeforeDisconnectEvent -= recPk_cleanup_before_disconnect_bike_track;
                isBikeTrackRecording = false;
            }
        }

        /// <summary>
        /// Needs a `radar_pd300`. When the cast yields null, the text, tab and flag changes made in
        /// `recordTesting` are undone and recording does not start.
        /// </summary>
        private void startRecordingBikeTracker()
        {
            radar_pd300 streamable = getGenericRadarConnectedObject() as radar_pd300;
            if (streamable == null)
            {
                buttonRecordBikeTrackerPackets.Text = "Record Packets";
                tabControl.TabPages.Insert(1, tabPagePD300rt);
                isBikeTrackRecording = false;
                MessageBox.Show("This radar does not support recording targets.");
                return;
            }
            // The unmanaged size of `rtg` sets the per-target byte count used by all three packet
            // processors below.
            sizeoftgt = Marshal.SizeOf(rtg);
            chartTargetsRange.Stop();
            // disable all data streams forever.
            streamable.disableAllStreaming();            
            // The queue id is kept in `tgtStreamAndSummaryQId` and read by
            // `deQandSaveAllPackets_BikeTrack` to pull pair, target and summary packets.
            tgtStreamAndSummaryQId = streamable.SetQidForStreamingTargets();
            // Lane events are turned off and all-target streaming on, so only target data reaches
            // the queue.
            streamable.laneEventsStreamEn = false;
            streamable.allTargetStreamEn = true;                
            peakFile = new RadarFile();

            DateTime myDateTime = DateTime.Now;
            string sqlFormattedStartDate = myDateTime.ToString("ddd-ddMMMyyyy-hhmmtt");
            pkfilename = Path.GetTempPath() + streamable.radarType + "Targets-" + labelSerialId.Text + "-" + sqlFormattedStartDate + ".rtg";

            // The text header is written and the file closed by `using` before `OpenAppend`. The
            // binary chunks therefore follow the header in the same `.rtg` file.
            using (StreamWriter outputFile = File.CreateText(pkfilename))
            {
                string readText = GetRTGInfoTagsForRadar(streamable);
                outputFile.Write(readText);
            }

            peakFile.OpenAppend(pkfilename);
            packetsRx = 0;

            // Same shared timer as the peak path, but its ticks call `pkStrmTimer_BikeTrack_Tick`
            // and the bike-track cleanup is registered.
            if (pkStrmTimer == null)
            {
                pkStrmTimer = new System.Windows.Forms.Timer();
                pkStrmTimer.Interval = 500;
                pkStrmTimer.Tick += pkStrmTimer_BikeTrack_Tick;
                pkStrmTimer.Start();
                cleanupBeforeDisconnectEvent += recPk_cleanup_before_disconnect_bike_track;
            }
        }

        /// <summary>
        /// Reads packets from the target queue until it returns null and routes each one by id. An
        /// unknown id returns at once: that packet is dropped uncounted, and the rest stay queued
        /// for the next call.
        /// </summary>
        private void deQandSaveAllPackets_BikeTrack()
        {
            while (true)
            {
                try
                {
                    ProtoStateMachine packet = getGenericRadarConnectedObject().comm.GetNextStreamingPacket(tgtStreamAndSummaryQId);
                    if (packet == null) break;

                    switch (packet.GetPacketId)
                    {
                    case 0x4B:
                        ProcessPairStreamPacket(packet);
                        break;
                    case 0x2F:
                        ProcessTargetStreamPacket(packet);
                        break;
                    case 0x4C:
                        Console.WriteLine("Received a summary packet");
                        ProcessSummaryStreamPacket(packet);
                        break;
                    default:
                        return;
                    }
                    packetsRx++;
                    _theLabel.Text = packetsRx.ToString();
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Caught exception in trying to read DC peak streaming packet. Error=" + exc.Message);
                    buttonRecordBikeTrackerPackets.Text = "Record Packets";
                    tabControl.TabPages.Insert(1, tabPagePD300rt);
                    recPk_cleanup_before_disconnect_bike_track();
                    isBikeTrackRecording = false;
                    break;
                }
            }
        }

        /// <summary>
        /// The packet holds a 6-byte header followed by radar 0's targets and then radar 1's. Each
        /// radar's block is written as a marker byte followed by its raw target bytes.
        /// </summary>
        private void ProcessPairStreamPacket(ProtoStateMachine packet)
        {
            string errMsg = string.Empty;

            byte[] msgbytesTemp = new byte[256];
            byte readsize = 6;
            ushort[] numtgts = new ushort[2];
            byte[] which_radar = new byte[1];
            radarnum radar;

            // Counted before any check, so dropped packets are included.
            receivePacketCountStamp++;
            if (packet.GetRxData(ref msgbytesTemp, readsize) != readsize)
            {
                Console.WriteLine("Short read in reading packet header from connection object!!");
                return;
            }

            // Target counts are UInt16 values at offsets 1 and 3, in the machine's byte order. Any
            // count above 8 drops the whole packet before anything is written.
            numtgts[0] = BitConverter.ToUInt16(msgbytesTemp, 1);
            if (numtgts[0] > 8)
            {
                Console.WriteLine("numtgts (0): {0}", numtgts[0]);
                return;
            }
            numtgts[1] = BitConverter.ToUInt16(msgbytesTemp, 3);
            if (numtgts[1] > 8)
            {
                Console.WriteLine("numtgts (1): {0}", numtgts[1]);
                return;
            }

            // The 256-byte buffers hold eight targets when `sizeoftgt` is 32 bytes or less.
            byte[] pkt_tgt_r1 = new byte[256];
            byte[] pkt_tgt_r2 = new byte[256];

            radar = radarnum.RADAR0;
            // read first pair data
            int tobereadsize = sizeoftgt*numtgts[0];
            // Radar 0's targets start right after the header, since `radar` is 0 here. A short
            // read returns before anything is written for this packet.
            if (packet.GetRxData(ref pkt_tgt_r1, tobereadsize, readsize + (int) radar*numtgts[0]*sizeoftgt) != tobereadsize)
            {
                return;
            }

            // The count goes in the low nibble and the radar marker in the high nibble. A marker
            // constant k with 3 targets gives k*16+3; counts of 8 or less fit in the nibble.
            which_radar[0] = (byte) (numtgts[0] | (TARGET_RADAR0 << 4));
            peakFile.SaveChunk(which_radar, which_radar.Length);
            peakFile.SaveChunk(pkt_tgt_r1, tobereadsize);

            radar = radarnum.RADAR1;
            // read second pair data
            int readsize2 = sizeoftgt * numtgts[1];
            // Radar 1's block starts after radar 0's. With `sizeoftgt`=16, n0=3 and n1=2, it reads
            // 32 bytes at offset 6+48=54. A short read here leaves radar 0's block already
            // written.
            if (packet.GetRxData(ref pkt_tgt_r2, readsize2, readsize + (int) radar*numtgts[0]*sizeoftgt) != readsize2)
            {
                errMsg += "Short read in reading packet from connection object!!";
                return;
            }
            which_radar[0] = (byte)(numtgts[1] | (TARGET_RADAR1 << 4));
            peakFile.SaveChunk(which_radar, which_radar.Length);
            peakFile.SaveChunk(pkt_tgt_r2, readsize2);
        }

       
        /// <summary>
        /// A 1-byte header is followed by whole targets and an optional trailing byte. The count is
        /// derived from the packet length and written under the radar 0 marker.
        /// </summary>
        private void ProcessTargetStreamPacket(ProtoStateMachine packet)
        {
            Int32 numtargets = 0;
            Int32 packetCount = -1;

            byte[] which_radar = new byte[1];

            receivePacketCountStamp++;
            // With `sizeoftgt`=16 and 50 received bytes: 49/16 gives 3 targets, remainder 1. That
            // one extra byte is read from offset 49 as the packet count.
            numtargets = (packet.GetRxBytes - 1) / sizeoftgt;
            int extraBytes = (packet.GetRxBytes - (numtargets * sizeoftgt) - 1);
            // Any remainder other than 1 leaves `packetCount` at -1. The count is only logged,
            // never written to the file.
            if (extraBytes == 1)
            {
                byte[] tmpBytes = new byte[1];
                packet.GetRxData(ref tmpBytes, 1, packet.GetRxBytes - 1);
                packetCount = tmpBytes[0];
            }

            Int32 tobereadsize = sizeoftgt * numtargets;
            byte[] msgbytes = new byte[tobereadsize];
            Console.WriteLine("# of Targets: " + numtargets + ", BytesToRead: " + tobereadsize + ", Extra Bytes: " + extraBytes + ", PacketCnt: " + packetCount + ", msgbytes Length: " + msgbytes.Length);
            // Targets are read from offset 1, after the header byte. A short read drops the packet
            // without writing anything.
            if (packet.GetRxData(ref msgbytes, tobereadsize, 1) != tobereadsize)
                return;
            which_radar[0] = (byte)(numtargets | (TARGET_RADAR0 << 4));
            peakFile.SaveChunk(which_radar, which_radar.Length);
            peakFile.SaveChunk(msgbytes, msgbytes.Length);
        }

        /// <summary>
        /// Reads a fixed 28-byte summary from offset 1. Two UInt16 fields at offsets 16 and 18 are
        /// logged, and the 28 bytes are saved under a summary marker whose low nibble is 0.
        /// </summary>
        private void ProcessSummaryStreamPacket(ProtoStateMachine packet)
        {
            byte[] which_radar = new byte[1];
            byte[] msgbytes = new byte[256];

            // A short read logs a message and drops the summary without writing to the file.
            if (packet.GetRxData(ref msgbytes, 28, 1) != 28)
            {
                Console.WriteLine("Short read in reading packet header from connection object!!");
                return;
            }
            UInt16 mag0 = BitConverter.ToUInt16(msgbytes, 16);
            UInt16 mag1 = BitConverter.ToUInt16(msgbytes, 18);
            Console.WriteLine("Size of Summary Message: " + msgbytes.Length + ", MagMax0: " + mag0 + ", MagMax1: " + mag1);    
            // Only the high nibble carries the marker; the low nibble stays 0 because a summary
            // has no target count.
            which_radar[0] = (byte)(TARGET_SUMMARY << 4);
            peakFile.SaveChunk(which_radar, which_radar.Length);
            peakFile.SaveChunk(msgbytes, 28);
        }		
    }
}
