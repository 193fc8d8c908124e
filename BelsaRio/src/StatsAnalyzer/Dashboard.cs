/*
 * Main ribbon window for two modes, the stats application and the configuration tool. The
 * constructors set the UI culture and then build the ribbon. Load migrates settings, checks the
 * license, creates a default data folder and opens the window message filter. Shown points the
 * AppDomain DataDirectory at the database folder, migrates or upgrades the database, builds the
 * DashboardViewManager in Init and imports any files passed at launch. After that, most ribbon
 * handlers either forward to the view manager or raise events (sort requests, CultureChanged,
 * CloseRequested) for subscribers to act on. WndProc accepts file paths sent by other processes
 * and imports them the same way as the launch files.
 */
using BelsaRio.Core;
using BelsaRio.GUICore;
using BelsaRio.Models;
using BelsaRio.StatsAnalyzer.Components;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.StatsAnalyzer.Models;
using BelsaRio.StatsAnalyzer.UpdateAPI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTabbedMdi;
using DevExpress.LookAndFeel;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// The form is an MDI container whose only ribbon page carries seven groups. All state that
    /// later handlers depend on is built in Dashboard_Shown rather than in the constructor, so it
    /// is not ready until the form has been shown once.
    /// </summary>
    public class Dashboard : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// The values are bit flags, except Close, which is 0.
        /// </summary>
        public enum RibbonGroup
        {
            Close = 0x0,
            Projects = 0x1,
            Data = 0x2,
            Settings = 0x4,
            Help = 0x08,
            /// <summary>
            /// 16 is the next bit after 0x08, so each nonzero member has exactly one bit and
            /// members can be combined. For example, Data | Settings = 0x2 | 0x4 = 6. Close is 0,
            /// so a mask test such as (value &amp; Close) is always 0 and cannot detect it.
            /// </summary>
            FilterAndSort = 16
        }

        /// <summary>
        /// Raised only from ConfigurationRibbonButton_ItemClick, and only when the stored language
        /// differs after the settings dialog closes.
        /// </summary>
        public event System.Action CultureChanged;

        /// <summary>
        /// Raised from FormClosing and also directly by ExitButton_ItemClick.
        /// </summary>
        public event System.Action CloseRequested;

        /// <summary>
        /// In configuration-tool mode the feature-request subject changes, and the flag is passed
        /// to the about box and the update check. Dashboard_Shown also skips every database step in
        /// this mode.
        /// </summary>
        private bool _isConfigTool = false;
        /// <summary>
        /// Only passed on to the about box and the update check; this class reads it nowhere else.
        /// </summary>
        private oemenum _oem;
        /// <summary>
        /// Null until Init runs near the end of Dashboard_Shown. Handlers that use it without a
        /// null check assume the form has already been shown.
        /// </summary>
        private DashboardViewManager _viewManager;
        /// <summary>
        /// Passed to initDBLocation as firsttimeever, so the shipped database is copied only on the
        /// run where the license was first accepted.
        /// </summary>
        private bool FirstTimeStartup = false;
        /// <summary>
        /// True when the program was started to move the database. Dashboard_Shown clears it after
        /// the settings dialog has run once, and from then on the settings dialog no longer changes
        /// DBFolder.
        /// </summary>
        private bool _tryingToMoveDB = false;
        /// <summary>
        /// The migration status screen, which MigrateDB_StatusCallBack writes to. The import loop
        /// in Dashboard_Shown and WndProc declare locals with the same name, and those locals hide
        /// this field.
        /// </summary>
        StatusScreen m_statusScreen;
        /// <summary>
        /// Stays null when the shorter constructor is used. Dashboard_Shown checks for both null
        /// and empty before importing.
        /// </summary>
        private List<string> _listOfFilesToImport;

        #region InitFunctions
        /// <summary>
        /// The UI culture has to be set before InitializeComponent. Otherwise the localized
        /// resources applied there load in the previous culture.
        /// </summary>
        public Dashboard(bool isConfigTool, oemenum oem, bool tryingToMoveDB)
        {
            // Used only to turn the stored language choice into a culture name for the UI culture
            // below.
            var languageSelection = new LanguageSelection();
            // Takes the icon associated with the running assembly's file on disk.
            Icon icon = Icon.ExtractAssociatedIcon(System.Reflection.Assembly.GetExecutingAssembly().Location);
            this.Icon = icon;
            _isConfigTool = isConfigTool;
            _oem = oem;
            _tryingToMoveDB = tryingToMoveDB;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(languageSelection.GetCultureString(StatsAnalyzerConfig.LanguageSelection));

            InitializeComponent();
        }
        
        /// <summary>
        /// Same as the other constructor, and also keeps the files to import once the form is
        /// shown.
        /// </summary>
        public Dashboard(bool isConfigTool, oemenum oem, bool tryingToMoveDB, List<string> listOfFilesToImport)
        {
            var languageSelection = new LanguageSelection();
            Icon icon = Icon.ExtractAssociatedIcon(System.Reflection.Assembly.GetExecutingAssembly().Location);
            this.Icon = icon;
            _isConfigTool = isConfigTool;
            _oem = oem;
            _listOfFilesToImport = listOfFilesToImport;
            _tryingToMoveDB = tryingToMoveDB;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(languageSelection.GetCultureString(StatsAnalyzerConfig.LanguageSelection));

            InitializeComponent();
        }

        /// <summary>
        /// Called from Dashboard_Shown after the database location and any migration are settled.
        /// The backstage width is set before the view manager is handed the backstage control.
        /// Close starts disabled because no project is open yet.
        /// </summary>
        private void Init()
        {
            dashboardBackStage.LeftPaneMaxWidth = 300;
            _viewManager = new DashboardViewManager(dashboardBackStage);
            // Reads the project manager from _viewManager, so it has to follow the line above.
            LoadRecentProjects();
            _viewManager.LoadProjectsSelection(ProjectsBackstageTab, ProjectsTab);
            CloseBarButtonItem.Enabled = false;
        }

        /// <summary>
        /// Only appends items and never clears the menu. ReloadRecentProjects removes the old links
        /// first, so entries are not duplicated.
        /// </summary>
        private void LoadRecentProjects()
        {
            BarItem[] recentProjectsItems = _viewManager.ProjectManager.GetRecentProjectsSelection();
            recentProjectsPopupMenu.AddItems(recentProjectsItems);
        }

        /// <summary>
        /// The links are first copied into a separate list, because removing links while
        /// enumerating ItemLinks would change the collection mid-loop. Each link is disposed after
        /// it is removed, and then the menu is filled again.
        /// </summary>
        private void ReloadRecentProjects()
        {
            List<BarItemLink> links = new List<BarItemLink>();
            foreach (BarItemLink link in recentProjectsPopupMenu.ItemLinks)
            {
                links.Add(link);
            }
            foreach (BarItemLink link in links)
            {
                recentProjectsPopupMenu.RemoveLink(link);
                link.Dispose();
            }
            links = null;
            LoadRecentProjects();
        }

        /// <summary>
        /// Any failure while reloading the recent-projects menu is ignored, so adding a project
        /// never raises an error here.
        /// </summary>
        public void ProjectAdded()
        {
            try
            {
                ReloadRecentProjects();
            }
            catch { }
        }
        #endregion
        #region events
        /// <summary>
        /// The dashboard only raises the sort events with a SortEventArgs naming the order; the
        /// sorting itself is left to subscribers. RequestingSortByDate carries ByDateAscending from
        /// SortByDateRibbonButtonItem and ByDateDescending from barButtonItem6.
        /// </summary>
        public event EventHandler<SortEventArgs> RequestingSortByNameAsc;

        public event EventHandler<SortEventArgs> RequestingSortByNameDesc;

        public event EventHandler<SortEventArgs> RequestingSortByDate;

        /// <summary>
        /// Carries SortType.Favorites, so the favorites filter travels through the same argument
        /// type as the sort orders.
        /// </summary>
        public event EventHandler<SortEventArgs> RequestingLoadFavoriteProjects;

        /// <summary>
        /// Reloads the projects view every time the Projects backstage tab is pressed, not only the
        /// first time.
        /// </summary>
        private void ProjectsBackstageTab_ItemPressed(object sender, DevExpress.XtraBars.Ribbon.BackstageViewItemEventArgs e)
        {
            _viewManager.LoadProjectsSelection(ProjectsBackstageTab, ProjectsTab);
        }

        /// <summary>
        /// With no subscriber, the ?. call does nothing, so the sort buttons have no effect until
        /// another class attaches a handler.
        /// </summary>
        private void SortByDateRibbonButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            RequestingSortByDate?.Invoke(this, new SortEventArgs(SortType.ByDateAscending));
        }

        private void SortByNameDescendingRibbonButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            RequestingSortByNameDesc?.Invoke(this, new SortEventArgs(SortType.ByNameDescending));
        }

        private void SortByNameAscendingRibbonButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            RequestingSortByNameAsc?.Invoke(this, new SortEventArgs(SortType.ByNameAscending));
        }

        private void FavoritesRibbonButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            RequestingLoadFavoriteProjects?.Invoke(this, new SortEventArgs(SortType.Favorites));   
        }

        private void CloseBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            _viewManager.CloseActiveTabAndContent();
            // The Close button is enabled again only through OnProjectOpen.
            if (_viewManager.NumProjectsOpen == 0)
            {
                CloseBarButtonItem.Enabled = false;
            }
        }

        /// <summary>
        /// The using block disposes the CWaitCursor whether the export returns or throws.
        /// </summary>
        private void ExportDataRibbonButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (new CWaitCursor())
            {
                _viewManager.ExportRawData();
            }
        }

        private void connectToRadarBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            _viewManager.ConnectToRadar();
        }

        private void ImportDataRibbonButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            _viewManager.ImportData();
        }

        private void NewProjectRibbonButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            _viewManager.NewProject();
        }

        /// <summary>
        /// The language is captured before the dialog opens. The later comparison sits outside the
        /// OK branch, so a change is detected however the dialog was closed.
        /// </summary>
        private void ConfigurationRibbonButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            var oldLanguagePref = StatsAnalyzerConfig.LanguageSelection;

            var settingsDlg = new SettingsDlg(_tryingToMoveDB);
            if (settingsDlg.ShowDialog() == DialogResult.OK)
            {
                // The folder from the dialog is applied only when the program was started to move
                // the database. In that case, DataDirectory is set again at once.
                if (_tryingToMoveDB)
                {
                    StatsAnalyzerConfig.DBFolder = settingsDlg.newfolder;
                    initDBLocation(false);
                }
            }

            var newLanguagePref = StatsAnalyzerConfig.LanguageSelection;
            // The dashboard does not rebuild itself. Subscribers to CultureChanged get the event
            // asynchronously through BeginInvoke, and by then this dialog has already returned.
            if (!(oldLanguagePref.Equals(newLanguagePref)))
            {
                CultureChanged?.BeginInvoke(null, null);   
            }
        }

        /// <summary>
        /// UpdateSpeedLimit is called on _viewManager before the about box opens, so this needs
        /// Init to have run.
        /// </summary>
        private void AboutRibbonButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (HRLog.Log.InfoCall())
            {
                _viewManager.UpdateSpeedLimit();
                var about = new AboutBox1(_isConfigTool, _oem);
                about.ShowDialog();
            }
        }

        /// <summary>
        /// barButtonItem7 and barButtonItem3 both open the same feature-request mail from the Help
        /// group.
        /// </summary>
        private void barButtonItem7_ItemClick(object sender, ItemClickEventArgs e)
        {
            FeatureRequest();
        }
        /// <summary>
        /// Builds a mailto URI from a fixed address, a subject chosen by mode and a fixed terms
        /// text. Process.Start hands the URI to the shell, which opens the default mail handler.
        /// </summary>
        private void FeatureRequest()
        {
            using (HRLog.Log.InfoCall())
            {
                string emailAddress = "stats@vendor.example";
                string subject;
                // Only the subject depends on the mode; the address and body are the same in both
                // modes.
                if (_isConfigTool)
                {
                    subject = "Feature Request for Radar Configuration Tool";
                }
                else
                {
                    subject = "Feature Request for Stats Application";
                }
                string message = "Type your suggestion above and then click 'send' on this email to send your feature request after you have read and agreed to the following terms. TERMS: By sending this email you agree to release and hold harmless BelsaRio from any claims by you of your ownership on any material, idea or intellectual property contained in this email. You also understand that Fenbedex Radar may or may not choose to implement these ideas or suggestions in this product or may defer implementation to a later version of this product or another product. This email does NOT establish a contract or agreement between you and BelsaRio. You MAY NOT modify any terms listed here by putting your own terms in this email. In any event that you are able to assert a claim on BelsaRio, you agree that full and adequate compensation to your claims would be for you to receive a no-cost to you copy of BelsaRio's Stats Analyzer program. BY SENDING THIS EMAIL YOU AGREE TO BE BOUND BY THESE TERMS. IF YOU DISAGREE WITH ANY OF THESE TERMS, PLEASE DO NOT SEND THIS EMAIL.";
                // The body text is inserted into the mailto URI without escaping, so spaces and
                // other special characters reach the mail client as they are.
                System.Diagnostics.Process.Start(string.Format("mailto:{0}?subject={1}&body={2}", emailAddress, subject, message));
            }
        }

        /// <summary>
        /// Same action as barButtonItem7_ItemClick.
        /// </summary>
        private void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            FeatureRequest();
        }

        /// <summary>
        /// Runs once, when the form first appears after Load. The steps run in this order: update
        /// check, database location, optional move prompt, migration check, missing-database and
        /// upgrade handling, Init, launch-time imports, then a project refresh. An early return
        /// skips everything after it.
        /// </summary>
        private void Dashboard_Shown(object sender, EventArgs e)
        {
            if (StatsAnalyzerConfig.CheckForUpdates)
            {
                // The instance is not used after this line. Creating it alone starts the update
                // check.
                var chkupdate = new CheckForUpdates(_isConfigTool, _oem, true);
            }
            // Database setup, the migration prompt and the upgrade steps run only for the stats
            // application, never for the configuration tool. Init and the queued file imports run
            // in both modes.
            if (!_isConfigTool)
            {
                // FirstTimeStartup becomes true in Dashboard_Load only when the user accepts the
                // license. Load is raised before Shown, so the flag is already set when this line
                // runs.
                initDBLocation(FirstTimeStartup);
                if (_tryingToMoveDB)
                {
                    MessageBox.Show(StringResources.dbSetLocPromptMsg);
                    // Opens the settings dialog as though the user had clicked the button.
                    // _tryingToMoveDB is cleared only afterwards, so the dialog still sees it set
                    // and the chosen folder is applied to DBFolder.
                    ConfigurationRibbonButton_ItemClick(this, new ItemClickEventArgs(null, null));
                    _tryingToMoveDB = false;
                }

                // MigrateStatsDB is given the executable's folder, while the checks below are
                // given DBFolder.
                System.IO.FileInfo fi = new System.IO.FileInfo(Application.ExecutablePath);
                var migrateDB = new MigrateStatsDB(fi.DirectoryName);
                // The migration check runs after initDBLocation, because it depends on DBFolder
                // being set. With Cancel, Application.Exit ends the message loop and the method
                // returns before Init.
                if (migrateDB.ShouldMigrate(StatsAnalyzerConfig.DBFolder))
                {
                    var ret = MessageBox.Show("We need to do a one time migration of the stored data to a new database format. Please do not stop this process before it finishes." + Environment.NewLine + "Click OK to proceed or Cancel to exit if you do not wish to migrate at this time.", "Please confirm.", MessageBoxButtons.OKCancel);
                    if (ret == DialogResult.Cancel)
                    {
                        Application.Exit();
                        return;
                    }
                    bool bMigrationSuccessful = true;
                    m_statusScreen = new StatusScreen();
                    // Set in RunWorkerCompleted. BackgroundWorker raises that event on the UI
                    // thread because RunWorkerAsync was called from the UI thread.
                    bool bDone = false;

                    BackgroundWorker bw = new BackgroundWorker();
                    // Migrate runs on a worker thread, so MigrateDB_StatusCallBack fires off the
                    // UI thread. Any change to StatusScreen.SetStatus must keep it safe to call
                    // from a background thread.
                    bw.DoWork += (o, e1) =>
                    {
                        // The handler is attached inside DoWork, so status messages only start
                        // once the worker is running. m_statusScreen must be assigned before
                        // RunWorkerAsync, because the callback reads that field.
                        migrateDB.StatusCallBack += MigrateDB_StatusCallBack;
                        bMigrationSuccessful = migrateDB.Migrate();
                    };
                    bw.RunWorkerCompleted += (o, e1) =>
                    {
                        bDone = true;
                        m_statusScreen.Close();
                    };

                    // The wait loop below never runs in practice: ShowDialog blocks until
                    // RunWorkerCompleted closes the status screen, and bDone is already true at
                    // that point.
                    bw.RunWorkerAsync();
                    // ShowDialog runs a modal message loop. That loop lets RunWorkerCompleted be
                    // delivered on this thread and close the screen.
                    m_statusScreen.ShowDialog();
                    m_statusScreen.BringToFront();
                    while (!bDone)
                    {
                        Application.DoEvents();
                    }
                    // bMigrationSuccessful is set on the worker thread, and it is read only after
                    // the worker has completed. It starts as true, so when Migrate returns false
                    // the form closes and skips the rest of startup.
                    if (!bMigrationSuccessful)
                    {
                        MessageBox.Show("Database Migration failed.  Please contact Fenbedex Radar for support.");
                        Close();
                        return;
                    }
                }
                // These calls run on every start of the stats application, whether or not a
                // migration took place. They take the folder that initDBLocation or the settings
                // dialog settled on.
                migrateDB.HandleMissingDB(StatsAnalyzerConfig.DBFolder);
                // Runs after HandleMissingDB, on the same DBFolder value.
                migrateDB.HanldeDatabaseUpgrades(StatsAnalyzerConfig.DBFolder);
            }
            // Init builds _viewManager. Until it runs, the Activated and Deactivate handlers skip
            // their work because of their null checks.
            Init();
            // The files passed at launch are imported one at a time, each with its own status
            // screen. A null list or an empty list imports nothing.
            if ((_listOfFilesToImport != null) && (_listOfFilesToImport.Count > 0))
            {
                foreach (string f in _listOfFilesToImport)
                {
                    // This local hides the m_statusScreen field, so the migration callback and
                    // these imports never share a screen.
                    StatusScreen m_statusScreen = new StatusScreen(true);
                    // The lambda forwards each progress report, a message and a percentage, to
                    // this file's own screen. The third argument is passed as null.
                    BulkImportDlgHelper.ShowBulkImportDlgAndImport(m_statusScreen,
                            (message, percentage) => { m_statusScreen.SetStatus(message, percentage); },
                            null,
                            f);
                }
            }
            // Called with null arguments; the handler never reads them. The null-conditional chain
            // keeps it safe to call while _viewManager or its members are still null.
            RefreshProjectsButton_ItemClick(null,null);
        }

        /// <summary>
        /// On OK, the chosen folder becomes DBFolder and initDBLocation(false) points DataDirectory
        /// at it. The false argument means no first-run copy is attempted.
        /// </summary>
        private void databaseLocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (HRLog.Log.InfoCall())
            {
                // Unless the program was started in move mode, the user is offered a restart with
                // the "movedb" argument, and Application.Exit is called. The folder dialog below
                // still opens in either case, because Exit does not return early.
                if (!_tryingToMoveDB)
                {
                    if (MessageBox.Show(StringResources.okToRestartNowMsg, "Restart?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        System.Diagnostics.Process.Start(Application.ExecutablePath, "movedb");
                        Application.Exit();
                    }
                }
                var selectDbForm = new selectDbPath();

                if (selectDbForm.ShowDialog() == DialogResult.OK)
                {
                    StatsAnalyzerConfig.DBFolder = selectDbForm.newfolder;
                    initDBLocation(false);
                }
            }
        }
        /// <summary>
        /// Reads the field rather than a local, so it reaches the screen Dashboard_Shown created
        /// for the migration.
        /// </summary>
        private void MigrateDB_StatusCallBack(string message, double percentage)
        {
            m_statusScreen.SetStatus(message, percentage);
        }


        /// <summary>
        /// Sets the "DataDirectory" value in the AppDomain to DBFolder. Code elsewhere can resolve
        /// "|DataDirectory|" against it. On the first run, the database shipped next to the
        /// executable is copied into the common application-data folder.
        /// </summary>
        public static void initDBLocation(bool firsttimeever)
        {
            using (HRLog.Log.InfoCall())
            {
                // Set only by a failed first-run copy, so only a first run can lead to the folder
                // prompt below.
                bool problem = false;
                System.IO.FileInfo fi = new System.IO.FileInfo(Application.ExecutablePath);
                string exepath = fi.DirectoryName;
                // The source is StatsDB.db3 in the executable's folder, and the copy keeps the
                // same file name in the target folder.
                var origDB = System.IO.Path.Combine(exepath, "StatsDB.db3");
                String newdb = string.Empty;
                if (firsttimeever)
                {
                    try
                    {
                        // Its ApplicationFolderPath becomes DBFolder before the copy is tried, so
                        // the catch below has to replace it on failure.
                        var appdata = new CommonApplicationData("BelsaRio", "Fenbedex Radar Stats Analyzer", true);
                        StatsAnalyzerConfig.DBFolder = appdata.ApplicationFolderPath;
                        newdb = System.IO.Path.Combine(StatsAnalyzerConfig.DBFolder, "StatsDB.db3");
                        // An existing copy is never overwritten, so a second first-run pass leaves
                        // data already present untouched. If the copy fails, DBFolder falls back
                        // to the executable's folder and the user is asked to pick a folder.
                        if (!System.IO.File.Exists(newdb))
                        {
                            System.IO.File.Copy(origDB, newdb, false);
                        }
                    }
                    catch (Exception ex)
                    {
                        HRLog.Log.Error(ex);
                        // If the failure happens before newdb is assigned, the quoted path in this
                        // message is empty.
                        MessageBox.Show(StringResources.dbinitFailMsgStart+":'" + newdb + "'\n" + StringResources.dbinitFailMsgEnd);
                        // Falls back to the executable folder first, so DBFolder still has a value
                        // if the picker below is cancelled.
                        StatsAnalyzerConfig.DBFolder = exepath;
                        problem = true;
                    }
                }
                if (problem)
                {
                    // The prompt is shown before the picker; only OK replaces DBFolder.
                    MessageBox.Show(StringResources.dbinitPromptMsg);
                    var selectDbForm = new selectDbPath();
                    if (selectDbForm.ShowDialog() == DialogResult.OK)
                    {
                        StatsAnalyzerConfig.DBFolder = selectDbForm.newfolder;
                    }
                }
                // Reached when no folder was ever stored, or when the user cancelled the folder
                // picker. The executable's folder is then used, so DataDirectory always gets a
                // value.
                if (StatsAnalyzerConfig.DBFolder == String.Empty)
                {
                    StatsAnalyzerConfig.DBFolder = exepath;
                }
                // Any code that already resolved DataDirectory keeps its old path. This has to run
                // before the database is opened.
                AppDomain.CurrentDomain.SetData("DataDirectory", StatsAnalyzerConfig.DBFolder);
            }
        }

        /// <summary>
        /// Handles WM_DOWNLOAD_DATA, which another process sends with a COPYDATASTRUCT. Mode 2
        /// means lpData holds an ANSI file path to bulk-import. Any other mode is reported as an
        /// error, and the message is not passed to the base class.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == NativeMethods.WM_DOWNLOAD_DATA)
            {
                // LParam points to a COPYDATASTRUCT in the sender's data. PtrToStructure copies
                // its fields into a managed struct.
                NativeMethods.COPYDATASTRUCT cds = (NativeMethods.COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(NativeMethods.COPYDATASTRUCT));
                // dwData carries the mode chosen by the sender; only 2 is handled.
                int mode = (int)cds.dwData;
                if (mode == 2)
                {
                    // The structure behind LParam is valid only while this message is being
                    // handled, so the string is copied out at once.
                    string fileName = Marshal.PtrToStringAnsi(cds.lpData);
                    // Same import path as the launch-time files in Dashboard_Shown. The project
                    // list is refreshed afterwards so the imported data appears.
                    StatusScreen m_statusScreen = new StatusScreen(true);
                    BulkImportDlgHelper.ShowBulkImportDlgAndImport(m_statusScreen,
                                                (message, percentage) => { m_statusScreen.SetStatus(message, percentage); },
                                                null,
                                                fileName);
                    RefreshProjectsButton_ItemClick(null, null);
                }
                else
                {
                    MessageBox.Show(string.Format($"Unrecognized data type = {mode}."), "Error reading file", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                base.WndProc(ref m);
            }
        }


        /// <summary>
        /// Runs before Shown and in both modes. It migrates settings, checks the license, creates
        /// the default data folder and allows WM_DOWNLOAD_DATA through the message filter.
        /// </summary>
        private void Dashboard_Load(object sender, EventArgs e)
        {
            using (HRLog.Log.InfoCall())
            {
                // An instance is created only to call MigrateSettingsFromConfig. The settings are
                // read afterwards through static properties.
                var converter = new StatsAnalyzerConfig();
                converter.MigrateSettingsFromConfig();
                if (!StatsAnalyzerConfig.License)
                {
                    var licensedlg = new LicenseDialog();
                    // The localized title is set as Name and then reused as the window caption.
                    licensedlg.Name = StringResources.swLicenseWindowTitle;
                    licensedlg.Text = licensedlg.Name;
                    var ret = licensedlg.ShowDialog();
                    // Only an explicit No rejects the license. Any other result is taken as
                    // acceptance and marks this run as the first startup.
                    if (ret == DialogResult.No)
                    {
                        MessageBox.Show(StringResources.licenseRejectMsg, "License Reject");
                        // Disposing the form here stops the program, but the rest of this handler
                        // still runs on the disposed form.
                        this.Dispose();
                    }
                    else
                    {
                        StatsAnalyzerConfig.License = true;
                        FirstTimeStartup = true;
                    }
                }

                // Sets a default data folder under the user's documents only when none is stored
                // yet. If the folder cannot be created, the user is asked to choose one.
                // Cancelling that choice leaves DataDir at the default path.
                if (String.IsNullOrEmpty(StatsAnalyzerConfig.DataDir))
                {
                    string username = System.Environment.UserName;
                    string workingdir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "My Radar Stats");

                    StatsAnalyzerConfig.DataDir = workingdir;
                    try
                    {
                        if (!System.IO.Directory.Exists(workingdir))
                        {
                            System.IO.Directory.CreateDirectory(workingdir);
                        }
                        StatsAnalyzerConfig.DataDir = workingdir;
                    }
                    catch (Exception zz)
                    {
                        MessageBox.Show("Could not create directory to store data." + Environment.NewLine + StringResources.dirCreateErr + workingdir + " Error:" + zz.Message
                                        + Environment.NewLine + "Please select a new directory next where you would like to store the data and export files."
                                        , "Could not create directory", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        
                        // The browser is shown only after the directory could not be created. OK
                        // replaces DataDir with the selected path.
                        FolderBrowserDialog fbd = new FolderBrowserDialog();
                        if (fbd.ShowDialog() == DialogResult.OK)
                        {
                            StatsAnalyzerConfig.DataDir = fbd.SelectedPath;
                            MessageBox.Show("Data directory set to:" + Environment.NewLine + fbd.SelectedPath + Environment.NewLine + "You can change this in the future via the File->Settings menu.");
                        }
                        else
                        {
                            MessageBox.Show("You did not select a data folder. You should select the default data folder by going to File->Settings.");
                        }
                    }
                }
                // see https://stackoverflow.com/questions/27231094/wm-copydata-to-your-own-window

                var changeFilterStruct = new NativeMethods.CHANGEFILTERSTRUCT();
                // The Win32 call expects cbSize set to the size of the structure. Without it,
                // ChangeWindowMessageFilterEx fails.
                changeFilterStruct.size = (uint)Marshal.SizeOf(changeFilterStruct);
                // info is filled in by the call; it starts as None.
                changeFilterStruct.info = NativeMethods.MessageFilterInfo.None;

                // Lets WM_DOWNLOAD_DATA through the message filter on this window, so a sender
                // running at a lower integrity level can still deliver a file path. The window
                // handle must already exist, which it does during Load.
                if (!NativeMethods.ChangeWindowMessageFilterEx(Handle, NativeMethods.WM_DOWNLOAD_DATA, NativeMethods.ChangeWindowMessageFilterExAction.Allow, ref changeFilterStruct))
                {
                    // The error code is read straight after the failed call, before another Win32
                    // call can replace it.
                    int lastError = Marshal.GetLastWin32Error();
                    MessageBox.Show($"The error {lastError} occurred.");
                }
            }
        }

        /// <summary>
        /// Performs the same steps as databaseLocationToolStripMenuItem_Click. The button is
        /// created with Visibility set to Never in InitializeComponent.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (HRLog.Log.InfoCall())
            {
                if (!_tryingToMoveDB)
                {
                    if (MessageBox.Show(StringResources.okToRestartNowMsg, "Restart?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    {
                        System.Diagnostics.Process.Start(Application.ExecutablePath, "movedb");
                        Application.Exit();
                    }
                }
                var selectDbForm = new selectDbPath();

                if (selectDbForm.ShowDialog() == DialogResult.OK)
                {
                    StatsAnalyzerConfig.DBFolder = selectDbForm.newfolder;
                    initDBLocation(false);
                }
            }
        }

        /// <summary>
        /// Show opens the dialog modelessly, so the dashboard stays usable while the setup window
        /// is open.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (HRLog.Log.InfoCall())
            {
                var connectDlg = new RadarConnectionSetup()
                {
                    Name = StringResources.setupRemoteRadarTitle,
                    Text = StringResources.setupRemoteRadarTitle,
                    StartPosition = FormStartPosition.CenterParent
                };

                connectDlg.Show();
            }
        }

        private void barButtonItem5_ItemClick(object sender, ItemClickEventArgs e)
        {
            _viewManager.ImportDataFromRadar();
        }

        /// <summary>
        /// Sends ByDateDescending through the same event that SortByDateRibbonButtonItem uses for
        /// ascending order.
        /// </summary>
        private void barButtonItem6_ItemClick(object sender, ItemClickEventArgs e)
        {
            RequestingSortByDate?.Invoke(this, new SortEventArgs(SortType.ByDateDescending));
        }

        /// <summary>
        /// Raised for every close, including the Close call in ExitButton_ItemClick and closing
        /// through the window frame.
        /// </summary>
        private void Dashboard_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseRequested?.Invoke();
        }

        /// <summary>
        /// The event is raised here, and Close raises it again through FormClosing, so subscribers
        /// get it twice.
        /// </summary>
        private void ExitButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The active tab is closed before subscribers are told about the close.
            _viewManager.CloseActiveTabAndContent();
            CloseRequested?.Invoke();
            Close();   
        }

        /// <summary>
        /// Export is enabled on every backstage item except the one captioned "Projects", where
        /// only Favorites is enabled. The comparison uses the caption text, so a localized caption
        /// will not match it.
        /// </summary>
        private void dashboardBackStage_ItemPressed(object sender, BackstageViewItemEventArgs e)
        {
            // Both buttons are reset on every press before the Projects case is checked, so moving
            // away from Projects turns Favorites off and Export on.
            FavoritesRibbonButtonItem.Enabled = false;
            ExportDataRibbonButton.Enabled = true;

            if (e.Item.Caption.Equals("Projects"))
            {
                ExportDataRibbonButton.Enabled = false;
                FavoritesRibbonButtonItem.Enabled = true;
            }
        }

        #endregion

        /// <summary>
        /// Lets other classes set the Export and Favorites buttons. The next press in
        /// dashboardBackStage_ItemPressed sets both again and replaces whatever was set here.
        /// </summary>
        public void EnableExportButton()
        {
            ExportDataRibbonButton.Enabled = true;
        }

        public void DisableExportButton()
        {
            ExportDataRibbonButton.Enabled = false;
        }

        public void EnableFavoritesButton()
        {
            FavoritesRibbonButtonItem.Enabled = true;
        }

        public void DisableFavoritesButton()
        {
            FavoritesRibbonButtonItem.Enabled = false;
        }

        /// <summary>
        /// Paired with Dashboard_Deactivate, so the view manager's active state follows the form's
        /// focus: true here, false there.
        /// </summary>
        private void Dashboard_Activated(object sender, EventArgs e)
        {
            if (_viewManager != null)
                _viewManager.SetDashboardActiveState(true);
        }

        private void Dashboard_Deactivate(object sender, EventArgs e)
        {
            if (_viewManager != null)
                _viewManager.SetDashboardActiveState(false);
        }

        public void OnProjectOpen()
        {
            CloseBarButtonItem.Enabled = true;
        }

        /// <summary>
        /// The backstage and the ribbon both call DeactivateOveraly on MouseEnter, so the overlay
        /// is dropped as soon as the pointer reaches either one.
        /// </summary>
        private void dashboardBackStage_MouseEnter(object sender, EventArgs e)
        {
            _viewManager.DeactivateOveraly();
        }

        private void DashboardRibbon_MouseEnter(object sender, EventArgs e)
        {
            _viewManager.DeactivateOveraly();
        }

        /// <summary>
        /// The steps run in order: reload the project API, refresh the project list, then send
        /// Refresh to the active display, so the display redraws from freshly loaded data.
        /// </summary>
        private void RefreshProjectsButton_ItemClick(object sender, ItemClickEventArgs e)
        { 
            using (new CWaitCursor())
            {
                _viewManager?.ProjectManager?.ProjectAPI?.Reload();   
                _viewManager?.ProjectManager?.RefreshProjects(); 
                _viewManager?.ActiveDisplayManager?.SendCommand(MenuCommands.Refresh);      
            }
        }

        /// <summary>
        /// components contains recentProjectsPopupMenu and the other designer components created
        /// with it, so disposing it disposes them together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the ribbon, its seven page groups and the backstage view, then wires the event
        /// handlers. ApplyResources loads captions and images for the current UI culture, which
        /// each constructor sets before calling this.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dashboard));
            this.DashboardRibbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.recentProjectsPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.NewProjectRibbonButton = new DevExpress.XtraBars.BarButtonItem();
            this.OpenExistingRibbonButton = new DevExpress.XtraBars.BarButtonItem();
            this.RecentItemsRibbonButton = new DevExpress.XtraBars.BarButtonItem();
            this.ImportProjectRibbonButton = new DevExpress.XtraBars.BarButtonItem();
            this.ImportDataRibbonButton = new DevExpress.XtraBars.BarButtonItem();
            this.ExportDataRibbonButton = new DevExpress.XtraBars.BarButtonItem();
            this.EditRawDataRibbonButton = new DevExpress.XtraBars.BarButtonItem();
            this.UserSettingsRibbonButton = new DevExpress.XtraBars.BarButtonItem();
            this.SystemSettingsRibbonButton = new DevExpress.XtraBars.BarButtonItem();
            this.ConfigurationRibbonButton = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.AboutRibbonButton = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.SkinRibbonGallery = new DevExpress.XtraBars.SkinRibbonGalleryBarItem();
            this.SortByDateRibbonButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.SortByNameAscRibbonButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.SortByNameDescRibbonButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.FavoritesRibbonButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.CloseBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.connectToRadarBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.ExitButton = new DevExpress.XtraBars.BarButtonItem();
            this.refreshProjectsButton = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ProjectsRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ConnectRadarRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.DataRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.SettingsRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.FilterSortRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.CloseRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.HelpRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.BackstageViewControl = new DevExpress.XtraBars.Ribbon.BackstageViewClientControl();
            this.ProjectsTab = new DevExpress.XtraTab.XtraTabControl();
            this.RecentProjectsRibbonButton = new DevExpress.XtraBars.BarButtonItem();
            this.ProjectsBackstageTab = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            this.dashboardBackStage = new DevExpress.XtraBars.Ribbon.BackstageViewControl();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.DashboardRibbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recentProjectsPopupMenu)).BeginInit();
            this.BackstageViewControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectsTab)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardBackStage)).BeginInit();
            this.dashboardBackStage.SuspendLayout();
            this.SuspendLayout();
            // 
            // DashboardRibbon
            // 
            this.DashboardRibbon.AllowCustomization = true;
            this.DashboardRibbon.ApplicationButtonDropDownControl = this.recentProjectsPopupMenu;
            this.DashboardRibbon.ApplicationButtonImageOptions.Image = global::BelsaRio.StatsAnalyzer.Properties.Resources.FenbedexRadarEmblem_1012;
            this.DashboardRibbon.ExpandCollapseItem.Id = 0;
            this.DashboardRibbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.DashboardRibbon.ExpandCollapseItem,
            this.NewProjectRibbonButton,
            this.OpenExistingRibbonButton,
            this.RecentItemsRibbonButton,
            this.ImportProjectRibbonButton,
            this.ImportDataRibbonButton,
            this.ExportDataRibbonButton,
            this.EditRawDataRibbonButton,
            this.UserSettingsRibbonButton,
            this.SystemSettingsRibbonButton,
            this.ConfigurationRibbonButton,
            this.barButtonItem3,
            this.AboutRibbonButton,
            this.barButtonItem7,
            this.SkinRibbonGallery,
            this.SortByDateRibbonButtonItem,
            this.SortByNameAscRibbonButtonItem,
            this.SortByNameDescRibbonButtonItem,
            this.FavoritesRibbonButtonItem,
            this.CloseBarButtonItem,
            this.connectToRadarBarButtonItem,
            this.barButtonItem1,
            this.barButtonItem2,
            this.barButtonItem5,
            this.barButtonItem6,
            this.ExitButton,
            this.refreshProjectsButton});
            resources.ApplyResources(this.DashboardRibbon, "DashboardRibbon");
            this.DashboardRibbon.MaxItemId = 47;
            this.DashboardRibbon.Name = "DashboardRibbon";
            this.DashboardRibbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.DashboardRibbon.QuickToolbarItemLinks.Add(this.SkinRibbonGallery);
            this.DashboardRibbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2007;
            this.DashboardRibbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
            this.DashboardRibbon.ShowToolbarCustomizeItem = false;
            this.DashboardRibbon.Toolbar.ShowCustomizeItem = false;
            this.DashboardRibbon.MouseEnter += new System.EventHandler(this.DashboardRibbon_MouseEnter);
            // 
            // recentProjectsPopupMenu
            // 
            this.recentProjectsPopupMenu.Name = "recentProjectsPopupMenu";
            this.recentProjectsPopupMenu.Ribbon = this.DashboardRibbon;
            // 
            // NewProjectRibbonButton
            // 
            resources.ApplyResources(this.NewProjectRibbonButton, "NewProjectRibbonButton");
            this.NewProjectRibbonButton.Id = 1;
            this.NewProjectRibbonButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("NewProjectRibbonButton.ImageOptions.Image")));
            this.NewProjectRibbonButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N));
            this.NewProjectRibbonButton.Name = "NewProjectRibbonButton";
            this.NewProjectRibbonButton.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.NewProjectRibbonButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.NewProjectRibbonButton_ItemClick);
            // 
            // OpenExistingRibbonButton
            // 
            resources.ApplyResources(this.OpenExistingRibbonButton, "OpenExistingRibbonButton");
            this.OpenExistingRibbonButton.Id = 2;
            this.OpenExistingRibbonButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("OpenExistingRibbonButton.ImageOptions.Image")));
            this.OpenExistingRibbonButton.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("OpenExistingRibbonButton.ImageOptions.LargeImage")));
            this.OpenExistingRibbonButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O));
            this.OpenExistingRibbonButton.Name = "OpenExistingRibbonButton";
            this.OpenExistingRibbonButton.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // RecentItemsRibbonButton
            // 
            this.RecentItemsRibbonButton.ActAsDropDown = true;
            this.RecentItemsRibbonButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            resources.ApplyResources(this.RecentItemsRibbonButton, "RecentItemsRibbonButton");
            this.RecentItemsRibbonButton.DropDownControl = this.recentProjectsPopupMenu;
            this.RecentItemsRibbonButton.Id = 5;
            this.RecentItemsRibbonButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("RecentItemsRibbonButton.ImageOptions.Image")));
            this.RecentItemsRibbonButton.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("RecentItemsRibbonButton.ImageOptions.LargeImage")));
            this.RecentItemsRibbonButton.Name = "RecentItemsRibbonButton";
            this.RecentItemsRibbonButton.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // ImportProjectRibbonButton
            // 
            resources.ApplyResources(this.ImportProjectRibbonButton, "ImportProjectRibbonButton");
            this.ImportProjectRibbonButton.Id = 6;
            this.ImportProjectRibbonButton.ImageOptions.Image = global::BelsaRio.StatsAnalyzer.Properties.Resources.project_import_32;
            this.ImportProjectRibbonButton.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("ImportProjectRibbonButton.ImageOptions.LargeImage")));
            this.ImportProjectRibbonButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) | System.Windows.Forms.Keys.I));
            this.ImportProjectRibbonButton.Name = "ImportProjectRibbonButton";
            this.ImportProjectRibbonButton.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            // 
            // ImportDataRibbonButton
            // 
            resources.ApplyResources(this.ImportDataRibbonButton, "ImportDataRibbonButton");
            this.ImportDataRibbonButton.Id = 7;
            this.ImportDataRibbonButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ImportDataRibbonButton.ImageOptions.Image")));
            this.ImportDataRibbonButton.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("ImportDataRibbonButton.ImageOptions.LargeImage")));
            this.ImportDataRibbonButton.Name = "ImportDataRibbonButton";
            this.ImportDataRibbonButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ImportDataRibbonButton_ItemClick);
            // 
            // ExportDataRibbonButton
            // 
            resources.ApplyResources(this.ExportDataRibbonButton, "ExportDataRibbonButton");
            this.ExportDataRibbonButton.Enabled = false;
            this.ExportDataRibbonButton.Id = 8;
            this.ExportDataRibbonButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ExportDataRibbonButton.ImageOptions.Image")));
            this.ExportDataRibbonButton.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("ExportDataRibbonButton.ImageOptions.LargeImage")));
            this.ExportDataRibbonButton.Name = "ExportDataRibbonButton";
            this.ExportDataRibbonButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportDataRibbonButton_ItemClick);
            // 
            // EditRawDataRibbonButton
            // 
            resources.ApplyResources(this.EditRawDataRibbonButton, "EditRawDataRibbonButton");
            this.EditRawDataRibbonButton.Id = 9;
            this.EditRawDataRibbonButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("EditRawDataRibbonButton.ImageOptions.Image")));
            this.EditRawDataRibbonButton.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("EditRawDataRibbonButton.ImageOptions.LargeImage")));
            this.EditRawDataRibbonButton.Name = "EditRawDataRibbonButton";
            // 
            // UserSettingsRibbonButton
            // 
            resources.ApplyResources(this.UserSettingsRibbonButton, "UserSettingsRibbonButton");
            this.UserSettingsRibbonButton.Id = 10;
            this.UserSettingsRibbonButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("UserSettingsRibbonButton.ImageOptions.Image")));
            this.UserSettingsRibbonButton.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("UserSettingsRibbonButton.ImageOptions.LargeImage")));
            this.UserSettingsRibbonButton.Name = "UserSettingsRibbonButton";
            // 
            // SystemSettingsRibbonButton
            // 
            resources.ApplyResources(this.SystemSettingsRibbonButton, "SystemSettingsRibbonButton");
            this.SystemSettingsRibbonButton.Id = 11;
            this.SystemSettingsRibbonButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("SystemSettingsRibbonButton.ImageOptions.Image")));
            this.SystemSettingsRibbonButton.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("SystemSettingsRibbonButton.ImageOptions.LargeImage")));
            this.SystemSettingsRibbonButton.Name = "SystemSettingsRibbonButton";
            // 
            // ConfigurationRibbonButton
            // 
            resources.ApplyResources(this.ConfigurationRibbonButton, "ConfigurationRibbonButton");
            this.ConfigurationRibbonButton.Id = 12;
            this.ConfigurationRibbonButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ConfigurationRibbonButton.ImageOptions.Image")));
            this.ConfigurationRibbonButton.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("ConfigurationRibbonButton.ImageOptions.LargeImage")));
            this.ConfigurationRibbonButton.Name = "ConfigurationRibbonButton";
            this.ConfigurationRibbonButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ConfigurationRibbonButton_ItemClick);
            // 
            // barButtonItem3
            // 
            resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
            this.barButtonItem3.Id = 13;
            this.barButtonItem3.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem3.ImageOptions.Image")));
            this.barButtonItem3.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem3.ImageOptions.LargeImage")));
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText)));
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            // 
            // AboutRibbonButton
            // 
            resources.ApplyResources(this.AboutRibbonButton, "AboutRibbonButton");
            this.AboutRibbonButton.Id = 15;
            this.AboutRibbonButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("AboutRibbonButton.ImageOptions.Image")));
            this.AboutRibbonButton.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("AboutRibbonButton.ImageOptions.LargeImage")));
            this.AboutRibbonButton.Name = "AboutRibbonButton";
            this.AboutRibbonButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AboutRibbonButton_ItemClick);
            // 
            // barButtonItem7
            // 
            resources.ApplyResources(this.barButtonItem7, "barButtonItem7");
            this.barButtonItem7.Id = 16;
            this.barButtonItem7.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem7.ImageOptions.Image")));
            this.barButtonItem7.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem7.ImageOptions.LargeImage")));
            this.barButtonItem7.Name = "barButtonItem7";
            this.barButtonItem7.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)((DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large | DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText)));
            this.barButtonItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem7_ItemClick);
            // 
            // SkinRibbonGallery
            // 
            resources.ApplyResources(this.SkinRibbonGallery, "SkinRibbonGallery");
            this.SkinRibbonGallery.Enabled = false;
            this.SkinRibbonGallery.Id = 17;
            this.SkinRibbonGallery.Name = "SkinRibbonGallery";
            this.SkinRibbonGallery.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // SortByDateRibbonButtonItem
            // 
            resources.ApplyResources(this.SortByDateRibbonButtonItem, "SortByDateRibbonButtonItem");
            this.SortByDateRibbonButtonItem.Id = 19;
            this.SortByDateRibbonButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("SortByDateRibbonButtonItem.ImageOptions.Image")));
            this.SortByDateRibbonButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("SortByDateRibbonButtonItem.ImageOptions.LargeImage")));
            this.SortByDateRibbonButtonItem.Name = "SortByDateRibbonButtonItem";
            this.SortByDateRibbonButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
            this.SortByDateRibbonButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SortByDateRibbonButtonItem_ItemClick);
            // 
            // SortByNameAscRibbonButtonItem
            // 
            resources.ApplyResources(this.SortByNameAscRibbonButtonItem, "SortByNameAscRibbonButtonItem");
            this.SortByNameAscRibbonButtonItem.Id = 20;
            this.SortByNameAscRibbonButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("SortByNameAscRibbonButtonItem.ImageOptions.Image")));
            this.SortByNameAscRibbonButtonItem.Name = "SortByNameAscRibbonButtonItem";
            this.SortByNameAscRibbonButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SortByNameAscendingRibbonButtonItem_ItemClick);
            // 
            // SortByNameDescRibbonButtonItem
            // 
            resources.ApplyResources(this.SortByNameDescRibbonButtonItem, "SortByNameDescRibbonButtonItem");
            this.SortByNameDescRibbonButtonItem.Id = 21;
            this.SortByNameDescRibbonButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("SortByNameDescRibbonButtonItem.ImageOptions.Image")));
            this.SortByNameDescRibbonButtonItem.Name = "SortByNameDescRibbonButtonItem";
            this.SortByNameDescRibbonButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SortByNameDescendingRibbonButtonItem_ItemClick);
            // 
            // FavoritesRibbonButtonItem
            // 
            this.FavoritesRibbonButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            resources.ApplyResources(this.FavoritesRibbonButtonItem, "FavoritesRibbonButtonItem");
            this.FavoritesRibbonButtonItem.Id = 22;
            this.FavoritesRibbonButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("FavoritesRibbonButtonItem.ImageOptions.Image")));
            this.FavoritesRibbonButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("FavoritesRibbonButtonItem.ImageOptions.LargeImage")));
            this.FavoritesRibbonButtonItem.Name = "FavoritesRibbonButtonItem";
            this.FavoritesRibbonButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.FavoritesRibbonButtonItem_ItemClick);
            // 
            // CloseBarButtonItem
            // 
            resources.ApplyResources(this.CloseBarButtonItem, "CloseBarButtonItem");
            this.CloseBarButtonItem.Id = 24;
            this.CloseBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("CloseBarButtonItem.ImageOptions.Image")));
            this.CloseBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("CloseBarButtonItem.ImageOptions.LargeImage")));
            this.CloseBarButtonItem.Name = "CloseBarButtonItem";
            this.CloseBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.CloseBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CloseBarButtonItem_ItemClick);
            // 
            // connectToRadarBarButtonItem
            // 
            resources.ApplyResources(this.connectToRadarBarButtonItem, "connectToRadarBarButtonItem");
            this.connectToRadarBarButtonItem.Id = 25;
            this.connectToRadarBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("connectToRadarBarButtonItem.ImageOptions.Image")));
            this.connectToRadarBarButtonItem.Name = "connectToRadarBarButtonItem";
            this.connectToRadarBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.connectToRadarBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.connectToRadarBarButtonItem_ItemClick);
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 26;
            this.barButtonItem1.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem1.ImageOptions.Image")));
            this.barButtonItem1.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem1.ImageOptions.LargeImage")));
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 27;
            this.barButtonItem2.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem2.ImageOptions.Image")));
            this.barButtonItem2.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem2.ImageOptions.LargeImage")));
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barButtonItem5
            // 
            resources.ApplyResources(this.barButtonItem5, "barButtonItem5");
            this.barButtonItem5.Id = 28;
            this.barButtonItem5.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem5.ImageOptions.Image")));
            this.barButtonItem5.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem5.ImageOptions.LargeImage")));
            this.barButtonItem5.Name = "barButtonItem5";
            this.barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem5_ItemClick);
            // 
            // barButtonItem6
            // 
            resources.ApplyResources(this.barButtonItem6, "barButtonItem6");
            this.barButtonItem6.Id = 29;
            this.barButtonItem6.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem6.ImageOptions.Image")));
            this.barButtonItem6.Name = "barButtonItem6";
            this.barButtonItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem6_ItemClick);
            // 
            // ExitButton
            // 
            resources.ApplyResources(this.ExitButton, "ExitButton");
            this.ExitButton.Id = 31;
            this.ExitButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ExitButton.ImageOptions.Image")));
            this.ExitButton.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("ExitButton.ImageOptions.LargeImage")));
            this.ExitButton.Name = "ExitButton";
            this.ExitButton.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.ExitButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExitButton_ItemClick);
            // 
            // refreshProjectsButton
            // 
            resources.ApplyResources(this.refreshProjectsButton, "refreshProjectsButton");
            this.refreshProjectsButton.Id = 46;
            this.refreshProjectsButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem8.ImageOptions.Image")));
            this.refreshProjectsButton.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem8.ImageOptions.LargeImage")));
            this.refreshProjectsButton.Name = "refreshProjectsButton";
            this.refreshProjectsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RefreshProjectsButton_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ProjectsRibbonPageGroup,
            this.ConnectRadarRibbonPageGroup,
            this.DataRibbonPageGroup,
            this.SettingsRibbonPageGroup,
            this.FilterSortRibbonPageGroup,
            this.CloseRibbonPageGroup,
            this.HelpRibbonPageGroup});
            this.ribbonPage1.Name = "ribbonPage1";
            // 
            // ProjectsRibbonPageGroup
            // 
            this.ProjectsRibbonPageGroup.AllowTextClipping = false;
            this.ProjectsRibbonPageGroup.ItemLinks.Add(this.NewProjectRibbonButton);
            this.ProjectsRibbonPageGroup.ItemLinks.Add(this.RecentItemsRibbonButton);
            this.ProjectsRibbonPageGroup.ItemLinks.Add(this.refreshProjectsButton);
            this.ProjectsRibbonPageGroup.Name = "ProjectsRibbonPageGroup";
            this.ProjectsRibbonPageGroup.ShowCaptionButton = false;
            this.ProjectsRibbonPageGroup.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            resources.ApplyResources(this.ProjectsRibbonPageGroup, "ProjectsRibbonPageGroup");
            // 
            // ConnectRadarRibbonPageGroup
            // 
            this.ConnectRadarRibbonPageGroup.AllowTextClipping = false;
            this.ConnectRadarRibbonPageGroup.ItemLinks.Add(this.connectToRadarBarButtonItem);
            this.ConnectRadarRibbonPageGroup.Name = "ConnectRadarRibbonPageGroup";
            this.ConnectRadarRibbonPageGroup.ShowCaptionButton = false;
            this.ConnectRadarRibbonPageGroup.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            resources.ApplyResources(this.ConnectRadarRibbonPageGroup, "ConnectRadarRibbonPageGroup");
            // 
            // DataRibbonPageGroup
            // 
            this.DataRibbonPageGroup.AllowTextClipping = false;
            this.DataRibbonPageGroup.ItemLinks.Add(this.ImportDataRibbonButton);
            this.DataRibbonPageGroup.ItemLinks.Add(this.barButtonItem5);
            this.DataRibbonPageGroup.ItemLinks.Add(this.ExportDataRibbonButton);
            this.DataRibbonPageGroup.Name = "DataRibbonPageGroup";
            this.DataRibbonPageGroup.ShowCaptionButton = false;
            resources.ApplyResources(this.DataRibbonPageGroup, "DataRibbonPageGroup");
            // 
            // SettingsRibbonPageGroup
            // 
            this.SettingsRibbonPageGroup.AllowTextClipping = false;
            this.SettingsRibbonPageGroup.ItemLinks.Add(this.ConfigurationRibbonButton);
            this.SettingsRibbonPageGroup.ItemLinks.Add(this.barButtonItem1);
            this.SettingsRibbonPageGroup.ItemLinks.Add(this.barButtonItem2);
            this.SettingsRibbonPageGroup.Name = "SettingsRibbonPageGroup";
            this.SettingsRibbonPageGroup.ShowCaptionButton = false;
            resources.ApplyResources(this.SettingsRibbonPageGroup, "SettingsRibbonPageGroup");
            // 
            // FilterSortRibbonPageGroup
            // 
            this.FilterSortRibbonPageGroup.AllowTextClipping = false;
            this.FilterSortRibbonPageGroup.ItemLinks.Add(this.FavoritesRibbonButtonItem);
            this.FilterSortRibbonPageGroup.ItemLinks.Add(this.SortByDateRibbonButtonItem);
            this.FilterSortRibbonPageGroup.ItemLinks.Add(this.barButtonItem6);
            this.FilterSortRibbonPageGroup.ItemLinks.Add(this.SortByNameDescRibbonButtonItem);
            this.FilterSortRibbonPageGroup.ItemLinks.Add(this.SortByNameAscRibbonButtonItem);
            this.FilterSortRibbonPageGroup.Name = "FilterSortRibbonPageGroup";
            this.FilterSortRibbonPageGroup.ShowCaptionButton = false;
            resources.ApplyResources(this.FilterSortRibbonPageGroup, "FilterSortRibbonPageGroup");
            // 
            // CloseRibbonPageGroup
            // 
            this.CloseRibbonPageGroup.AllowTextClipping = false;
            this.CloseRibbonPageGroup.ItemLinks.Add(this.CloseBarButtonItem);
            this.CloseRibbonPageGroup.ItemLinks.Add(this.ExitButton);
            this.CloseRibbonPageGroup.Name = "CloseRibbonPageGroup";
            this.CloseRibbonPageGroup.ShowCaptionButton = false;
            resources.ApplyResources(this.CloseRibbonPageGroup, "CloseRibbonPageGroup");
            // 
            // HelpRibbonPageGroup
            // 
            this.HelpRibbonPageGroup.AllowTextClipping = false;
            this.HelpRibbonPageGroup.ItemLinks.Add(this.AboutRibbonButton);
            this.HelpRibbonPageGroup.ItemLinks.Add(this.barButtonItem3);
            this.HelpRibbonPageGroup.ItemLinks.Add(this.barButtonItem7);
            this.HelpRibbonPageGroup.Name = "HelpRibbonPageGroup";
            this.HelpRibbonPageGroup.ShowCaptionButton = false;
            resources.ApplyResources(this.HelpRibbonPageGroup, "HelpRibbonPageGroup");
            // 
            // BackstageViewControl
            // 
            this.BackstageViewControl.Controls.Add(this.ProjectsTab);
            resources.ApplyResources(this.BackstageViewControl, "BackstageViewControl");
            this.BackstageViewControl.Name = "BackstageViewControl";
            // 
            // ProjectsTab
            // 
            resources.ApplyResources(this.ProjectsTab, "ProjectsTab");
            this.ProjectsTab.Name = "ProjectsTab";
            // 
            // RecentProjectsRibbonButton
            // 
            resources.ApplyResources(this.RecentProjectsRibbonButton, "RecentProjectsRibbonButton");
            this.RecentProjectsRibbonButton.Id = 3;
            this.RecentProjectsRibbonButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("RecentProjectsRibbonButton.ImageOptions.Image")));
            this.RecentProjectsRibbonButton.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("RecentProjectsRibbonButton.ImageOptions.LargeImage")));
            this.RecentProjectsRibbonButton.Name = "RecentProjectsRibbonButton";
            // 
            // ProjectsBackstageTab
            // 
            resources.ApplyResources(this.ProjectsBackstageTab, "ProjectsBackstageTab");
            this.ProjectsBackstageTab.ContentControl = this.BackstageViewControl;
            this.ProjectsBackstageTab.Glyph = ((System.Drawing.Image)(resources.GetObject("ProjectsBackstageTab.Glyph")));
            this.ProjectsBackstageTab.Name = "ProjectsBackstageTab";
            this.ProjectsBackstageTab.Selected = true;
            this.ProjectsBackstageTab.ItemPressed += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.ProjectsBackstageTab_ItemPressed);
            // 
            // dashboardBackStage
            // 
            resources.ApplyResources(this.dashboardBackStage, "dashboardBackStage");
            this.dashboardBackStage.ColorScheme = DevExpress.XtraBars.Ribbon.RibbonControlColorScheme.Yellow;
            this.dashboardBackStage.Controls.Add(this.BackstageViewControl);
            this.dashboardBackStage.Items.Add(this.ProjectsBackstageTab);
            this.dashboardBackStage.Name = "dashboardBackStage";
            this.dashboardBackStage.SelectedTab = this.ProjectsBackstageTab;
            this.dashboardBackStage.SelectedTabIndex = 0;
            this.dashboardBackStage.ItemPressed += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.dashboardBackStage_ItemPressed);
            this.dashboardBackStage.MouseEnter += new System.EventHandler(this.dashboardBackStage_MouseEnter);
            // 
            // barButtonItem4
            // 
            resources.ApplyResources(this.barButtonItem4, "barButtonItem4");
            this.barButtonItem4.Id = 20;
            this.barButtonItem4.Name = "barButtonItem4";
            // 
            // Dashboard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dashboardBackStage);
            this.Controls.Add(this.DashboardRibbon);
            this.FormBorderEffect = DevExpress.XtraEditors.FormBorderEffect.Glow;
            this.IsMdiContainer = true;
            this.Name = "Dashboard";
            this.Ribbon = this.DashboardRibbon;
            this.ShowIcon = false;
            this.Activated += new System.EventHandler(this.Dashboard_Activated);
            this.Deactivate += new System.EventHandler(this.Dashboard_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Dashboard_FormClosing);
            this.Load += new System.EventHandler(this.Dashboard_Load);
            this.Shown += new System.EventHandler(this.Dashboard_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.DashboardRibbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recentProjectsPopupMenu)).EndInit();
            this.BackstageViewControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ProjectsTab)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardBackStage)).EndInit();
            this.dashboardBackStage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Holds the components created with it, such as the recent-projects popup menu; Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.Ribbon.RibbonControl DashboardRibbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ProjectsRibbonPageGroup;
        private DevExpress.XtraBars.BarButtonItem NewProjectRibbonButton;
        private DevExpress.XtraBars.BarButtonItem OpenExistingRibbonButton;
        private DevExpress.XtraBars.BarButtonItem RecentItemsRibbonButton;
        /// <summary>
        /// Used both as the application button's drop-down and as the Recent Items drop-down.
        /// ReloadRecentProjects empties and refills it.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu recentProjectsPopupMenu;
        private DevExpress.XtraBars.BarButtonItem ImportProjectRibbonButton;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup DataRibbonPageGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup SettingsRibbonPageGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup HelpRibbonPageGroup;
        private DevExpress.XtraBars.BarButtonItem RecentProjectsRibbonButton;
        private DevExpress.XtraBars.BarButtonItem ImportDataRibbonButton;
        /// <summary>
        /// Starts disabled. It is enabled by dashboardBackStage_ItemPressed or EnableExportButton.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem ExportDataRibbonButton;
        private DevExpress.XtraBars.BarButtonItem EditRawDataRibbonButton;
        private DevExpress.XtraBars.BarButtonItem UserSettingsRibbonButton;
        private DevExpress.XtraBars.BarButtonItem SystemSettingsRibbonButton;
        private DevExpress.XtraBars.BarButtonItem ConfigurationRibbonButton;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem AboutRibbonButton;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        /// <summary>
        /// Created disabled and with Visibility set to Never, yet it is still linked on the quick
        /// toolbar.
        /// </summary>
        private DevExpress.XtraBars.SkinRibbonGalleryBarItem SkinRibbonGallery;
        private DevExpress.XtraBars.Ribbon.BackstageViewTabItem ProjectsBackstageTab;
        private DevExpress.XtraBars.Ribbon.BackstageViewControl dashboardBackStage;
        private DevExpress.XtraBars.BarButtonItem SortByDateRibbonButtonItem;
        private DevExpress.XtraBars.BarButtonItem SortByNameAscRibbonButtonItem;
        private DevExpress.XtraBars.BarButtonItem SortByNameDescRibbonButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup FilterSortRibbonPageGroup;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        /// <summary>
        /// A check-style button that dashboardBackStage_ItemPressed enables only on the Projects
        /// item.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem FavoritesRibbonButtonItem;
        private DevExpress.XtraBars.BarButtonItem CloseBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup CloseRibbonPageGroup;
        /// <summary>
        /// Declared internal, unlike the other controls here, so other classes in the assembly can
        /// reach the backstage client area.
        /// </summary>
        internal DevExpress.XtraBars.Ribbon.BackstageViewClientControl BackstageViewControl;
        private DevExpress.XtraTab.XtraTabControl ProjectsTab;
        private DevExpress.XtraBars.BarButtonItem connectToRadarBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem ExitButton;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ConnectRadarRibbonPageGroup;
        /// <summary>
        /// Its images are loaded from resources stored under the barButtonItem8 key.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem refreshProjectsButton;
    }
}
