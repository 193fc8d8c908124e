/*
 * Builds and wires up the radar connection form and exposes the requests other code uses to drive
 * up to two radar connections, held in the connecteradar slots. Every constructor funnels into
 * SerialPortFormInit, which creates the designer controls, copies localized strings, hooks network
 * discovery and the setup panels' reset events, and hides many optional controls. The port list is
 * assembled from three sources: serial ports found through WMI, remote radars from the SQLite
 * store, and peers reported by HRDiscover. ReadVarsWithProgress reads radar variables by name or
 * by index behind a temporary progress window, marshalling its UI updates onto the form's thread
 * with Invoke.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Management;
using System.Text;
using System.Timers;
using System.Threading;
using System.Windows.Forms;
using ChartRecorder;
using DevExpress.XtraEditors;
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using BelsaRio.Core;
using BelsaRio.DAL;
using BelsaRio.DAL.Comm;
using BelsaRio.GUICore;
using BelsaRio.Models;
using BelsaRio.Models.Comm;
using BelsaRio.Models.Configuration;
using BelsaRio.Models.Reports;
using BelsaRio.StatsAnalyzer.Data;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.StatsAnalyzer.Models;

namespace BelsaRio.StatsAnalyzer
    {
    public partial class SerialPortForm : Form
        {
        System.Windows.Forms.Timer timerUpdateBatteryStatus = new System.Windows.Forms.Timer();
        /// <summary>
        /// Six battery images ordered by the percentage in each resource name, lowest first. The
        /// charging set below keeps the same order, so a given index means the same level in both
        /// arrays.
        /// </summary>
        Image[] batImgArrNoCharge = new Image [] { Properties.Resources.battery_5, Properties.Resources.battery_20, Properties.Resources.battery_40, Properties.Resources.battery_60, Properties.Resources.battery_80, Properties.Resources.battery_100 };
        Image[] batImgArrCharge = new Image[] { Properties.Resources.battery_5chg, Properties.Resources.battery_20chg, Properties.Resources.battery_40chg, Properties.Resources.battery_60chg, Properties.Resources.battery_80chg, Properties.Resources.battery_100chg };
        bool batChargingFlashImageState=true;

        ContextMenu generalSetupMoreCM = new ContextMenu();

        byte speedBinWidths = 1;
        bool updateIncomingHisto = true;

        int TARGET_RADAR1 = 1;
        int TARGET_SUMMARY = 4;
        /// <summary>
        /// Sized two, like connecteradar, which is indexed by the integer value of a radarnum.
        /// </summary>
        bool[] pd300inited=new bool[2];
        TargetInternals tgtInternals = new TargetInternals();
        int[] tgshown = new int[2];

        #region misc.declarations

        int[] laneVehicleCounts = new int[10];                             

        double[] laneLegendlocation = new double[12];                   
                                                                        

        targetsToPlotTogetherClass targetsToPlot = new targetsToPlotTogetherClass();      

        StringBuilder tgtTextSB = new StringBuilder(100);
        

        protected Stopwatch profilerStopWatch = new Stopwatch();

        int[] totalAddTimeHist = new int[1000];
        int[] totalValidTgts = new int[2];

        public List<TargetSummaryData> TargetSummaryList = new List<TargetSummaryData>();

        ArrayList radarObjArrayList = new ArrayList(20);

        ArrayList connectThds = new ArrayList(20);
        /// <summary>
        /// One slot per radar, indexed by (int)radarnum, so RADAR0 is slot 0. A null slot has no
        /// connection; the Request methods below check for null before using a slot.
        /// </summary>
        radarCommClassThd[] connecteradar = new radarCommClassThd[2];
        string[] spinner = new string[] { "|", "/", "---", "\\", "|", "/", "---", "\\", "|" };
        DateTime startconnectts = DateTime.Now;


        /// <summary>
        /// No radar is marked as master until a connection sets this.
        /// </summary>
        radarnum masterRadarNum = radarnum.RADARNONE;

        System.Windows.Forms.Timer timerCommRetryLabelClear = new System.Windows.Forms.Timer();

        System.Windows.Forms.Timer timerStreamingPacketCheck = new System.Windows.Forms.Timer();
        System.Windows.Forms.Timer timerUpdateRadarClockDisplay = new System.Windows.Forms.Timer();
        System.Windows.Forms.Timer timerErrMessageLabelClear = new System.Windows.Forms.Timer();
        string[] errmsg = new string[] { string.Empty, string.Empty };
        Stopwatch packetrateStopwatch = new Stopwatch();
        Stopwatch packetRxStopwatch = new Stopwatch();

        bool getInfoDone = true;
        bool asciiTermOutputDT = true;

        StringBuilder oobLabelText = new StringBuilder();

        /// <summary>
        /// The start is set far in the future and the end far in the past, so any real timestamp is
        /// earlier than the start and later than the end.
        /// </summary>
        DateTime startdatets = new DateTime(9999, 12, 29);
        DateTime enddatets = new DateTime(1970, 1, 1);
        List<RadarPortSettings> PortSettingsArr = new List<RadarPortSettings>();
        string ProjectName = "No Project";
        RadarPacketClass rpacket = new RadarPacketClass();
        DataTable remoteradars = new DataTable();

        #endregion

        #region Constructors/Destructors

        /// <summary>
        /// Passes no project, runs as the normal tool rather than the configuration tool, and uses
        /// no OEM variant.
        /// </summary>
        public SerialPortForm()
            {
                
                _isAssociated = false;
                SerialPortFormInit(null, false, oemenum.none);
            }

        public SerialPortForm(ProjectModel project)
            {
            _isAssociated = false;
            SerialPortFormInit(project, false, oemenum.none);
            }

        public SerialPortForm(ProjectModel project, bool iscfgtool, oemenum oem)
            {
            _isAssociated = false;
            SerialPortFormInit(project, iscfgtool, oem);
            }

        /// <summary>
        /// This is the only constructor that lets the caller set _isAssociated. The field is
        /// assigned before SerialPortFormInit runs.
        /// </summary>
        public SerialPortForm(ProjectModel project, bool iscfgtool, oemenum oem, bool isAssociated)
            {
            _isAssociated = isAssociated;
            SerialPortFormInit(project, iscfgtool, oem);
            }

        public void ShowConnectionTab()
            {
            tabControl.SelectedTab = tabConnection;
            }

 
        private void SerialPortFormInit(ProjectModel project, bool iscfgtool, oemenum oem)
            {
            // Creates the designer controls. It must run before every later line in this method,
            // because those lines set properties and subscribe events on those controls.
            InitializeComponent();

            _closing = false;
            _project = project;
            // Copies the localized communication and parse error messages into the resource object
            // handed to the radar communication layer.
            _radarResources = new RadarResources();
            _radarResources.commEx = StringResources.commEx;
            _radarResources.commRxTimeout = StringResources.commRxTimeout;
            _radarResources.pgParseErr = StringResources.pgParseErr;
            _radarResources.pgRdTimeout = StringResources.pgRdTimeout;
            _radarResources.increaseTimeoutMsg = StringResources.increaseTimeoutMsg;


            // The discovery handlers are subscribed here, before any search begins. The search
            // itself is started later by DetectSerialPortsAndPopulateList.
            SpeedlaneResolve = new HRDiscover();

            SpeedlaneResolve.peerDiscovered += SpeedlaneResolve_peerDiscovered;
            SpeedlaneResolve.searchComplete += SpeedlaneResolve_searchComplete;

            AutoScaleMode = AutoScaleMode.Dpi;

            IsCfgTool = iscfgtool;

            buttonSyncVideo.Enabled = false; // Disables the Sync Video push button

            totalKBLabel.Text = "0 KB";

            labelTotalKB2.Text = string.Empty;

                #region plot initializtion

            initTargetPlot();
            #endregion



            if (iscfgtool)
                {
                // The icon file is loaded by relative path, so it is resolved against the
                // process's current working directory.
                Icon toolicon = new Icon("HRLogo.ico");
                this.Icon = toolicon;
                }

            // Keeps the designer size, then narrows the form to the two group boxes plus 40
            // pixels. For example, widths of 400 and 350 give a form 790 wide; the height stays as
            // designed.
            SerialPortFormDesignSize = this.Size;
            this.Size = new Size(groupBoxConnect.Width + groupBoxConRadarInfo.Width + 40, this.Size.Height);
            textBoxPacketPumpRateMS.Visible = false;
            labelTgPumpRate.Visible = false;
            radioButtonTargetPlaybackSlow.Visible = false;
            checkBoxAutoSlowWhenTgtsPresent.Visible = false;
            radioButtonTargetPlaybackRealTime.Visible = false;
            groupBoxTwoRadarsLabels.Visible = false;
            textBoxTgtSkipToTS.Visible = false;
            labelSkipToTS.Visible = false;
            comboBoxClickTarget.Visible = false;
            labelTargetClickListbox.Visible = false;
            buttonTargetSeek.Visible = false;
            textBoxTgtDeltaSpd.Visible = false;
            labelDeltaSpd.Visible = false;
            textBoxTgtDeltaLen.Visible = false;
            labelDeltaLen.Visible = false;
            textBoxVideoLagSec.Visible = false;
            buttonSyncVideo.Visible = false;
            labelVideoLagSec.Visible = false;
            groupBoxDispTgtType.Visible = false;
            labelTgtPcktQ1.Visible = false;
            labelTgtPcktQ2.Visible = false;
            labelNumStrmPckts.Visible = false;
            labelNumStrmPckts2.Visible = false;
            buttonPause.Visible = false;

            labelRTChartRecorder.Visible = true;
            labelASCII_Radar2_pd300.Visible = false;
            labelASCII_Radar2_pd300.Visible = false;
            textBoxCmdTerm2.Visible = false;

            checkBoxStartStopTargetRecFile.Visible = false;
            textBoxTargetRecFilenameAppend.Visible = false;

            playbackToolStripMenuItem.Visible = false;
            importReferencesToolStripMenuItem.Visible = false;
            showInternalDataAsTextToolStripMenuItem.Visible = false;

            buttonCircCapture.Visible = false;
            groupBoxCircularTime.Visible = false;
            downloadSpeedTestToolStripMenuItem.Enabled = downloadSpeedTestToolStripMenuItem.Visible = true;
            showSpeedLaneSQLQueryWindowToolStripMenuItem.Visible = false;


            // Builds the search list of port settings before the playback helper is created. The
            // helper receives this form as its owner.
            PopulateRadarPortSettingsSearchList();
            recplayback = new RecAndPlaybackVideoClass(this);

            recplayback.videoLoadedEvent += recplayback_videoLoadedEvent;
            recplayback.SeekToTgtEvent += recplayback_seekToTgtEvent;

            // Each target log event is also passed to the playback helper so it can judge whether
            // the target is interesting.
            TgtLogEvent += recplayback.CheckTargetInteresting;

            speedLaneSetupUI1.photoCaptureEvent += frm_photoCapturedEvent;
            speedLaneSetupUI1.videoButtonClick += liveVideoButton_Click;
            speedLaneSetupUI1.resetRadarAndReconnectEvent += speedLaneSetupUI1_resetRadarAndReconnectEvent;
            // The Speed Lane setup panel and the wizard share one reset handler.
            speedLaneWiz.resetRadarAndReconnectEvent += speedLaneSetupUI1_resetRadarAndReconnectEvent;

            speedLaneWiz.FinishButtonEvent += speedLaneWiz_FinishButtonEvent;
            speedLaneWiz.MaximizeWindowEvent += speedLaneWiz_MaximizeWindowEvent;

            speedLaneSetupUI1.speedLaneSaveVariables += speedLaneWiz_SpeedLaneSaveVariables;

            sS300SetupUI1.resetRadarAndReconnectEvent += ss300SetupUI1_resetRadarAndReconnectEvent;
            sS400SetupUI1.resetRadarAndReconnectEvent += ss400SetupUI1_resetRadarAndReconnectEvent;

            dR600SetupUI1.resetRadarAndReconnectEvent += dr600SetupUI1_resetRadarAndReconnectEvent;

            // The bike tracker reuses the DR600 reset handler, so it resets with ResetRadar and
            // waits for the connection's WriteTimeout.
            bikeTrackerUI1.resetRadarAndReconnectEvent += dr600SetupUI1_resetRadarAndReconnectEvent;

            bikeTrackerUI1.rangePlotUpdateHandler += BikeTrackerUI1_rangePlotUpdateHandler;


            chartOneTargetMag.chartClicked += new ChartRecorder.ChartRec.ChartClick(chartOneTargetMag_chartClicked);

            // Gives the three DC300 direction buttons the distinct values 0, 1 and 2, so the
            // selected button can be read back as a number.
            rbDC300IncomingDir.Value = 0;
            rbDC300OutgoingDir.Value = 1;
            rbDC300OBiDir.Value = 2;


            // Registers the system error icon under the key "Error" so DC300 tab pages can display
            // it by that key.
            ImageList imageList = new ImageList();
            imageList.Images.Add("Error", SystemIcons.Error);
            tabControlDC300.ImageList = imageList;


            }

        /// <summary>
        /// Passes the direction chosen in the bike tracker panel to the live range chart.
        /// </summary>
        private void BikeTrackerUI1_rangePlotUpdateHandler(bool isIncomingLeftToRight)
        {
            chartTargetsRange.SetIsIncomingLeftToRightForLiveTargets(isIncomingLeftToRight);
        }

        /// <summary>
        /// Called from the setup panel's speedLaneSaveVariables event. It pushes the current
        /// speedlane values back into the wizard's multilane defaults.
        /// </summary>
        private void speedLaneWiz_SpeedLaneSaveVariables()
        {
            //save variables newly updated in the Wizard, non-trivial conversions done to save into UI
            speedLaneWiz.SetWizardMultilaneDefaultsFromSpeedLane(speedlane);
        }

        private void speedLaneWiz_MaximizeWindowEvent()
        {
            WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// Loads the setup panel from speedlane first and only then switches to its tab, so the tab
        /// opens already filled in.
        /// </summary>
        private void speedLaneWiz_FinishButtonEvent()
        {
            speedLaneSetupUI1.InitGUI(speedlane);
            tabControl.SelectedTab = tabPageSpeedLaneUI;
        }

        /// <summary>
        /// Resets the selected radar with a binary command. On success it waits
        /// speedlane.WaitAfterReset_ms and reconnects; on failure it asks the user to power cycle
        /// the radar. The selected slot must hold a connection.
        /// </summary>
        private void speedLaneSetupUI1_resetRadarAndReconnectEvent()
        {
            if (connecteradar[(int)selectedRadarNum].ResetRadarViaBinaryCmd())
                {
                WaitAndReconnectReconnect(speedlane.WaitAfterReset_ms, connecteradar[(int)selectedRadarNum].isBluetooth);
                }
            else
                {
                MessageBox.Show("Unable to reset the radar. Please manually power cycle the radar and reconnect.");
                }

            }

        /// <summary>
        /// Unlike the Speed Lane handler, this one does not check the result of ResetRadar. It
        /// always reconnects, using the connection's WriteTimeout as the wait.
        /// </summary>
        private void ss300SetupUI1_resetRadarAndReconnectEvent()
            {
            connecteradar[(int)selectedRadarNum].ResetRadar();
            WaitAndReconnectReconnect(connecteradar[(int)selectedRadarNum].WriteTimeout, connecteradar[(int)selectedRadarNum].isBluetooth);

            }

        private void ss400SetupUI1_resetRadarAndReconnectEvent()
        {
            connecteradar[(int)selectedRadarNum].ResetRadar();
            WaitAndReconnectReconnect(connecteradar[(int)selectedRadarNum].WriteTimeout, connecteradar[(int)selectedRadarNum].isBluetooth);

        }

        private void dr600SetupUI1_resetRadarAndReconnectEvent()
            {
            connecteradar[(int)selectedRadarNum].ResetRadar();
            WaitAndReconnectReconnect(connecteradar[(int)selectedRadarNum].WriteTimeout, connecteradar[(int)selectedRadarNum].isBluetooth);

            }

        /// <summary>
        /// Rebuilds the port list, selects the requested entry and starts a connection on RADAR0.
        /// Any exception thrown by these steps is shown in a message box and gives false; true only
        /// means none of these calls threw.
        /// </summary>
        public bool RequestConnectionToRadar(object towhere)
            {
            try
                {
                DetectSerialPortsAndPopulateList(SerialPortComboBox);
                SerialPortComboBox.SelectedItem = towhere;
                ThreadConnect(radarnum.RADAR0);

                }
            catch (System.Exception ex)
                {
                MessageBox.Show(ex.Message);
                return false;
                }

            return true;
            }

        /// <summary>
        /// Connects straight from the given connection info without rebuilding the list. No
        /// exception is caught here.
        /// </summary>
        public void RequestConnectionToRadar(radarConnectionInfo towhere)
            {
            ThreadConnect(radarnum.RADAR0, towhere);
            }

        /// <summary>
        /// Returns true in every case; it reports nothing about whether the disconnect worked.
        /// </summary>
        public bool RequestDisconnect()
            {
            ThreadDisconnect(radarnum.RADAR0);
            return true;
            }

        /// <summary>
        /// Syncs slot 0 and then slot 1, skipping null slots. The first failure returns false at
        /// once, so slot 1 is left untouched when slot 0 fails. With no connections at all the
        /// result is true.
        /// </summary>
        public bool RequestSyncRadarTime()
            {
            if (connecteradar[0] != null)
                if (!connecteradar[0].SetTime())
                    return false;

            if (connecteradar[1] != null)
                if (!connecteradar[1].SetTime())
                    return false;
            return true;
            }

        /// <summary>
        /// Follows the same order and early-return rules as RequestSyncRadarTime, but erases radar
        /// memory instead.
        /// </summary>
        public bool RequestEraseRadarData()
            {
            if (connecteradar[0] != null)
                if (!connecteradar[0].EraseRadarDataMemory())
                    return false;

            if (connecteradar[1] != null)
                if (!connecteradar[1].EraseRadarDataMemory())
                    return false;
            return true;
            }

        /// <summary>
        /// An empty filename is passed; the overload below passes the caller's name to the same
        /// DoReadStats call.
        /// </summary>
        public string RequestReadStatsStart()
            {
            return DoReadStats(true, string.Empty);
            }

        public string RequestReadStatsStart(string filename)
            {
            return DoReadStats(true, filename);
            }

        /// <summary>
        /// Returns slot 0 only, which may be null when no radar is connected.
        /// </summary>
        public radarCommClassThd getRadarCommHandle()
            {
            return connecteradar[0];
            }


        bool ReadVarsByIndexWithProgress(out string[] vars, out short[] vals, radarCommClassThd comm)
            {
            // One-element arrays whose first entry is null make ReadVarsWithProgress take its
            // read-by-index branch. That branch replaces both arrays with whatever it collects
            // from the selectedRadarNum slot.
            string[] varsret=new string[1];
            short[] valsret=new short[1];
            bool bret = ReadVarsWithProgress(ref varsret, ref valsret, connecteradar[(int)selectedRadarNum]);
            vars = varsret;
            vals = valsret;
            return bret;

            }


        /// <summary>
        /// If varstoread[0] is null, variables are read by index until the radar stops answering
        /// OK; otherwise each named variable is read in turn. In named mode, vals must have at
        /// least as many entries as varstoread. May be called off the UI thread, since all control
        /// access goes through Invoke.
        /// </summary>
        bool ReadVarsWithProgress(ref string[] varstoread, ref short[] vals, radarCommClassThd comm)
            {

            Form progresfrm = new Form();
            
            progresfrm.Name = "Progress";
            progresfrm.Text = StringResources.varRdProgress;
            progresfrm.MinimizeBox = false;
            progresfrm.MaximizeBox = false;
            progresfrm.Size = new Size(300, 100);
            this.Invoke(new MethodInvoker(() =>
            {
                // Uses the first open application form as the MDI parent, which requires that form
                // to be an MDI container.
                progresfrm.MdiParent = Application.OpenForms[0];
            }));

            ProgressBar progresBar = new ProgressBar();
            Point loc = new Point(20, 20);
            progresBar.Location = loc;
            progresBar.Size = new Size(250, 25);
            progresBar.Style = ProgressBarStyle.Continuous;
            // The number of variables is unknown in index mode, so the bar assumes 20. Increment
            // stops at Maximum, so longer reads simply leave the bar full.
            progresBar.Maximum = varstoread[0] == null ? 20 : varstoread.Length;
            progresBar.Minimum = 0;
            progresfrm.Controls.Add(progresBar);
            Label label = new Label();
            label.Location = new Point(20, 5);
            label.Name = "Label";
            label.Text = string.Empty;
            progresfrm.Controls.Add(label);

            this.Invoke(new MethodInvoker(() =>
            {
                progresfrm.Show();
                progresBar.Show();
                progresBar.Name = StringResources.varRdProgress;
            }));
            
            short varval = 0;
            string txt = string.Empty; 
            bool bOK=true;
            int valindex = 0;
            

            if (varstoread[0] != null)
                {
                 // With {"a","b","c"}: if "b" times out, only vals[0] is stored before the loop
                 // breaks. Any other error sets the result to false but still stores varval and
                 // moves on to "c".
                 foreach (string getvar in varstoread)
                    {
                    RadarCommReqResult res = comm.getVar(getvar, ref varval);

                    if (res != RadarCommReqResult.OK)
                        {
                        bOK = false;
                        if (res == RadarCommReqResult.TIMEOUT)
                            break;
                        }
                    vals[valindex++] = varval;
                    // Invoke waits for the UI thread, so the label shows this iteration's getvar
                    // and varval before the loop continues.
                    this.Invoke(new MethodInvoker(() =>
                           {
                           progresBar.Increment(1);
                           progresfrm.Controls["Label"].Text = getvar + "=" + varval;
                           }));
                    txt += getvar + "=" + varval.ToString() + "\n";
                    }
                }
            else
                {
                RadarCommReqResult res = RadarCommReqResult.OK;
                List<string> vals2 = new List<string>();
                List<short> valsval2 = new List<short>();
                string retvar = string.Empty;
                short varval2 = 0;
                do
                    {
                    // Indexes start at 0 and rise by one per call, whatever the result.
                    res = comm.GetVarByIndex(valindex, out retvar, out varval2);
                    valindex++;
                    if (res == RadarCommReqResult.OK)
                        {
                        vals2.Add(retvar);
                        valsval2.Add(varval2);
                        this.Invoke(new MethodInvoker(() =>
                             {
                             progresBar.Increment(1);
                             progresfrm.Controls["Label"].Text = retvar + "=" + varval2;
                             }));
                        }
                    else
                        {
                        // If indexes 0 to 4 answer OK and index 5 does not, both arrays become
                        // five entries long and the result stays true. False is returned only when
                        // not a single variable was read.
                        if (vals2.Count==0)
                            bOK = false;
                        
                        varstoread = vals2.ToArray();
                        vals = valsval2.ToArray();
                        if (res == RadarCommReqResult.TIMEOUT)
                            break;
                        }
                    } while (res == RadarCommReqResult.OK);
                }

            // The progress window is hidden and disposed on the UI thread, the same thread that
            // showed it.
            this.Invoke(new MethodInvoker(() =>
            {
                progresBar.Hide();
                progresfrm.Hide();

                progresBar.Dispose();
                progresfrm.Dispose();
            }));
            return bOK;
            }

        /// <summary>
        /// When eventUpdate has a subscriber, the message and event kind are fired to it
        /// asynchronously and no dialog appears. Otherwise a modal message box is shown on the UI
        /// thread, but only if a title is given. With no subscriber and a null title, nothing
        /// happens.
        /// </summary>
        void UpdateRequestor(string msg, SerialPortRequestEventEnum conEvent, string title, MessageBoxButtons button, MessageBoxIcon icon)
            {
            if (eventUpdate != null)
                {
                SerialPortRequestEventArgs args = new SerialPortRequestEventArgs(msg, conEvent);
                AsyncHelper.FireAndForget(eventUpdate, this, args);
                }
            else if (title != null)
                {
                if (InvokeRequired)
                    {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        MessageBox.Show(this, msg, title, button, icon);
                    }));
                    }
                else
                    {
                    MessageBox.Show(this, msg, title, button, icon);
                    }
                }
            }

        void SaveSettings()
            {
            // Requires a selected item; a null selection would fail on the PortName access.
            StatsAnalyzerConfig.PortName = ((radarConnectionInfo)SerialPortComboBox.SelectedItem).PortName;
            }

        bool convertBinRadarFileToAscii(string flname)
            {
            RadarFile f = new RadarFile();
            string retTxt = string.Empty;
            // Only the success flag is returned; the text produced by OpenReadBinary is not used
            // here.
            return f.OpenReadBinary(flname, out retTxt);
            }

        serialComInfo[] GetSerialPortNames()
            {
            List<serialComInfo> p = new List<serialComInfo>();

            ManagementPath path = new ManagementPath();
            path.Server = ".";
            path.NamespacePath = @"root\CIMV2";
            path.RelativePath = "Win32_PnPentity";
            ManagementClass mngcls = null;
            ManagementObjectCollection obcoll = null;
            // Allows the WMI class read up to two seconds.
            ObjectGetOptions opts = new ObjectGetOptions(null, new TimeSpan(0, 0, 0, 2), true);
            ManagementScope scope = new ManagementScope(path);

            using (mngcls = new ManagementClass(scope, path, opts))
                {
                obcoll = mngcls.GetInstances();
                // Scans every Plug and Play device and keeps those whose Caption holds "(COM".
                // Each device sits inside its own try, so one failing device is skipped without
                // ending the scan.
                foreach (ManagementObject o in obcoll)
                    {
                    try
                        {
                        foreach (PropertyData oprop in o.Properties)
                            {
                            if (oprop.Type != CimType.DateTime)
                                {
                                if (oprop.Name == "Caption")
                                    {
                                    if (oprop.Value != null)
                                        {
                                        if (oprop.Value.ToString().Contains("(COM"))
                                            {
                                            // For the caption "USB Serial Device (COM7)" the split
                                            // gives "USB Serial Device " and "7". That yields the
                                            // name COM7 and the descriptive name "COM7:USB Serial
                                            // Device ", keeping the trailing space.
                                            string[] splcomm = oprop.Value.ToString().Split(new string[] { "(COM", ")" }, StringSplitOptions.RemoveEmptyEntries);
                                            if (splcomm.Length>=2)
                                                {
                                                string commbase = "COM" + splcomm[1];
                                                p.Add(new serialComInfo() { _name = commbase, _descriptivename = commbase + ":" + splcomm[0] });
                                                }
                                            
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    catch { }
                    }
                }

            return p.ToArray();
            }

        Queue<playbackTargetForPlot> playbackPlotTargetsQ = new Queue<playbackTargetForPlot>();
        System.Windows.Forms.Timer playbackTargetPlotTimer = new System.Windows.Forms.Timer();
        string DebugFileDir = string.Empty;

        /// <summary>
        /// Populate the ComboBox listing all available Radar Ports
        /// </summary>
        public void DetectSerialPortsAndPopulateList(ComboBox serialComboBox)
            {
            bool noports = false;

            serialComboBox.Items.Clear();
            // Index 0 always holds the Auto Detect entry, so the saved port, if found, is selected
            // at a later index.
            serialComboBox.Items.Add(new radarConnectionInfo(new serialComInfo() { _name = "Auto Detect Port", _descriptivename = "Auto Detect Port" }, 1000));
            foreach (serialComInfo sopt in GetSerialPortNames())
                {
                int indx = serialComboBox.Items.Add(new radarConnectionInfo(sopt, 1000));
                if (StatsAnalyzerConfig.PortName == sopt._name)
                    serialComboBox.SelectedIndex = indx;
                }

            // If the saved port was not found, or matched nothing past the Auto Detect entry, the
            // selection falls back to index 0.
            if (serialComboBox.SelectedIndex <= 0) //either not found or Auto Detect
                serialComboBox.SelectedIndex = 0;

            // The configuration tool skips remote radars. The normal tool adds each stored row as
            // "REMOTE:<LocationName>(<IPaddr>)", including the video port only when that column
            // exists.
            if (!IsCfgTool)
                {
                try
                    {
                    remoteradars = SQLiteDAL.Instance.RemoteRadars;
                    if (remoteradars.Rows.Count == 0 && noports)
                        {
                        MessageBox.Show(this, StringResources.noCommPorts, StringResources.STR_NoComPortsInstalled, MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                        Close();
                        }

                    foreach (DataRow dr in remoteradars.Rows)
                        {
                        if (remoteradars.Columns.Contains("VideoPort"))
                            serialComboBox.Items.Add(new radarConnectionInfo("REMOTE:" + dr["LocationName"].ToString() + "(" + dr["IPaddr"].ToString() + ")", int.Parse(dr["Id"].ToString()), dr["IPaddr"].ToString(), int.Parse(dr["Port"].ToString()), int.Parse(dr["Timeout"].ToString()), int.Parse(dr["VideoPort"].ToString())));
                        else
                            serialComboBox.Items.Add(new radarConnectionInfo("REMOTE:" + dr["LocationName"].ToString() + "(" + dr["IPaddr"].ToString() + ")", int.Parse(dr["Id"].ToString()), dr["IPaddr"].ToString(), int.Parse(dr["Port"].ToString()), int.Parse(dr["Timeout"].ToString())));
                        }
                    }
                catch
                    {
                    }
                }



            // Any running search is stopped before a new one starts, so repeated list rebuilds do
            // not stack searches. Peers arrive afterwards through SpeedlaneResolve_peerDiscovered.
            SpeedlaneResolve.StopSearch();
            SpeedlaneResolve.FindalAllLocalNetworkRadars();
            }

        private void SpeedlaneResolve_peerDiscovered(PeerData peer)
        {
            // Discovery callbacks may arrive on another thread, so the handler re-runs itself on
            // the UI thread before touching the ComboBox.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
               {
                   SpeedlaneResolve_peerDiscovered(peer);
               }));
                return;
            }

            if (peer != null)
            {
                Console.WriteLine("browseCallback: {0}", peer.Name);

                radarConnectionInfo connInfo = new radarConnectionInfo(LOCAL_NW_TAG + peer.Name, 0, peer.Address.ToString(), (int)peer.Port, 750);
                int i;
                // Entries are matched by their ToString text. A peer seen again replaces its
                // earlier entry in place instead of being added twice.
                for (i = 0; i < SerialPortComboBox.Items.Count; i++)
                {
                    if (SerialPortComboBox.Items[i].ToString() == connInfo.ToString())
                    {
                        break;
                    }
                }
                if (i < SerialPortComboBox.Items.Count)   //found an entry previously added - overwrite
                {
                    SerialPortComboBox.Items[i] = connInfo;
                }
                else
                {
                    SerialPortComboBox.Items.Add(connInfo);
                }
            }


        }

        private void SpeedlaneResolve_searchComplete(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Show toool tip as baloon with the Project Dir
        /// </summary>
        void ShowProjDirToolTip()
            {
            string projdir = StatsAnalyzerConfig.DataDir + "\\" + ProjectName;
            Point loc = new Point(labelProjectDir.Location.X + 25, labelProjectDir.Location.Y + 5);
            toolTip1.IsBalloon = true;
            toolTip1.SetToolTip(labelProjectDir, projdir);
            toolTip1.Show(projdir, groupBoxProjectInfo, loc, 2000);
            }

        #endregion

        #region Eventhandlers
        private void SerialPortForm_Load(object sender, EventArgs e)
            {
            labelConnectionStatus.Text = StringResources.notConnected;
            labelFrmVer.Text = string.Empty;
            labelRadarSerTag.Text = string.Empty;
            labelStatsPkg.Text = string.Empty;
            labelRadarTime.Text = string.Empty;
            labelSerialId.Text = string.Empty;
            labelRadarTypeHwVer.Text = string.Empty;
            checkBoxStartStopTargetRecFile.Text = "Start Recording";
            groupBoxConRadarInfo.Enabled = false;
            groupBoxProjectInfo.Enabled = false;
            groupBoxStatsInfo.Visible = groupBoxStatsInfo.Enabled = false;
            groupBoxRadarOutput.Visible = false;
            recordSpiGroupBox.Visible = false;
            // The wait cursor covers the whole handler, including port detection, which runs a WMI
            // query and a database read.
            Cursor.Current = this.Cursor = Cursors.WaitCursor;


            // Set up here but not started; the 200 ms interval takes effect once something starts
            // the timer.
            timerCommRetryLabelClear.Interval = 200;
            timerCommRetryLabelClear.Tick += new EventHandler(timerCommRetryLabelClear_Tick);
            labelRetry.Text = string.Empty;

            labelProjectName.Text = ProjectName;
            labelProjectDir.Text = ProjectName;

            OkButton.Enabled = true;

            radarConfigurationToolStripMenuItem.Enabled = false;
            // The later lines in this handler disable the read and sync buttons again, so both end
            // up disabled when the form loads.
            ReadDataButton.Enabled = syncRadarClkToComputerButton.Enabled = true;

            // Only the tabs not removed here are visible at load; each removed tab can only come
            // back if it is added to tabControl again.
            tabControl.TabPages.Remove(tabGeneralRadarConfig);
            tabControl.TabPages.Remove(tabHistogram);
            tabControl.TabPages.Remove(tabPageRadarInternals);
            tabControl.TabPages.Remove(tabPagePD300);
            tabControl.TabPages.Remove(tabPageTerm);
            tabControl.TabPages.Remove(tabPagePD300setup);
            tabControl.TabPages.Remove(tabPagePD300rt);
            tabControl.TabPages.Remove(tabPageDC300Setup); 
            tabControl.TabPages.Remove(tabPageDebug);
            tabControl.TabPages.Remove(tabPageSpeedLaneWiz);
            tabControl.TabPages.Remove(tabPageSpeedLaneUI);
            tabControl.TabPages.Remove(tabPageSS300UI);
            tabControl.TabPages.Remove(tabPageSS400UI);
            tabControl.TabPages.Remove(tabPageDR600UI);
            tabControl.TabPages.Remove(tabPageCrossfireBT);
            tabControl.TabPages.Remove(tabPageBikeTrackSetup);
            tabControl.TabPages.Remove(tabPageBikeTrackWizard);

            EraseRadarButton.Enabled = false;
            syncRadarClkToComputerButton.Enabled = false;
            ReadDataButton.Enabled = false;
            buttonReadStatsCancel.Visible = false;

            DetectSerialPortsAndPopulateList(SerialPortComboBox);

            if (!IsCfgTool)
                ShowProjDirToolTip();

            Cursor.Current = this.Cursor = Cursors.Default;
            }

        public string GetSaveFilename()
            {
            return StatsDataSaveFilename;
            }

        /// <summary>
        /// Updates both project labels and re-shows the tooltip so it points at the new project
        /// folder.
        /// </summary>
        public void SetProjectName(string name)
            {
            ProjectName = name;
            labelProjectName.Text = ProjectName;
            labelProjectDir.Text = ProjectName;
            ShowProjDirToolTip();
            }

        /// <summary>
        /// Takes control and text pairs, for example SetText(labelA, "x", labelB, "y"). A pair
        /// whose control needs invoking is posted back to itself with BeginInvoke and applied later
        /// on the UI thread; other pairs are set at once. The argument count must be even.
        /// </summary>
        private void SetText(params object[] parameters)
            {
            for (int n = 0; n < parameters.Length; n += 2)
                {
                if (((Control)parameters[n]).InvokeRequired)
                    {
                    SetTextCallback d = new SetTextCallback(SetText);
                    // The pair is wrapped in an extra object array so BeginInvoke passes it as the
                    // single params argument instead of as two separate arguments.
                    this.BeginInvoke(d, new object[] { new object[] { parameters[n], parameters[n + 1] } });
                    }
                else
                    {
                    ((Control)parameters[n]).Text = (string)parameters[n + 1];
                    }
                }
            }


        #endregion

    }
}
