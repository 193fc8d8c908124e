using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BelsaRio;
using BelsaRio.Controllers.Configuration;
using BelsaRio.Core;
using BelsaRio.DAL;
using BelsaRio.Models;
using BelsaRio.Models.Configuration;
using BelsaRio.StatsAnalyzer;
using BelsaRio.StatsAnalyzer.Components;
using BelsaRio.StatsAnalyzer.Components.Projects;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Xunit;
using static StatsAnalyzer.Tests.DatFiles;

namespace StatsAnalyzer.Tests
{
    // The Dashboard started as Program.Main starts it (DashboardContainer), its ribbon
    // items clicked and its dialogs answered through their own buttons, on an STA thread.
    [Collection("StatsDB")]
    public class DashboardTests
    {
        private static readonly BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>The first failure while a dialog was answered; the dialog is closed then.</summary>
        private static Exception dialogError;

        /// <summary>Counts the Dashboard runs ended: a thread waiting for a form of a run ends with its run.</summary>
        private static volatile int runsEnded;

        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, Any).GetValue(o);
        }

        /// <summary>The settings a user has once the licence is accepted, on the collection's database.</summary>
        internal static void UseAcceptedLicence()
        {
            StatsAnalyzerConfig.License = true;
            StatsAnalyzerConfig.DataDir = Path.GetTempPath();
        }

        /// <summary>
        /// Starts the Dashboard as Program.Main does, runs the steps on its UI thread once it has
        /// shown, then closes it; fails when this takes more than the given time.
        /// </summary>
        internal static void RunDashboard(Action<Dashboard> steps, List<string> files = null, bool moveDb = false, int seconds = 90, Action atStart = null)
        {
            Exception error = null;
            dialogError = null;
            var thread = new Thread(() =>
            {
                try
                {
                    // Mono's WindowsFormsSynchronizationContext posts (BackgroundWorker's completion) to a
                    // control of the first thread that used it; this test's UI thread takes it over, as
                    // the program's one UI thread has it.
                    var invokeControl = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", Any);
                    var control = new Control();
                    control.CreateControl();
                    invokeControl?.SetValue(null, control);
                    atStart?.Invoke();
                    var container = files == null ? new DashboardContainer(false, oemenum.none, moveDb) : new DashboardContainer(false, oemenum.none, moveDb, files);
                    var dashboard = (Dashboard)Field(container, "_dashboard");
                    OnUiWhen(dashboard, () => Field(dashboard, "_viewManager") != null && !Application.OpenForms.OfType<Form>().Any(f => f.Modal), () =>
                    {
                        try { steps(dashboard); }
                        catch (Exception ex) { error = ex; }
                        // Exit on the ribbon ends the program
                        var open = (Dashboard)Field(container, "_dashboard");
                        if (open != null)
                            ((BarItem)Field(open, "ExitButton")).PerformClick();
                        else
                            container.Close();
                    });
                    Application.Run(container);
                }
                catch (Exception ex) { error = error ?? ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            bool finished = thread.Join(seconds * 1000 * TestSupport.Slack);
            runsEnded++;
            Assert.True(finished, "the Dashboard did not finish in time " + dialogError);
            if (error != null || dialogError != null)
                throw new Exception("in the Dashboard", dialogError ?? error);
        }

        /// <summary>Runs the action on the control's UI thread once the condition holds (checked every 100 ms).</summary>
        private static void OnUiWhen(Control ui, Func<bool> ready, Action act)
        {
            int run = runsEnded;
            new Thread(() =>
            {
                while (run == runsEnded && !ui.IsDisposed && !(bool)ui.Invoke(ready))
                    Thread.Sleep(100);
                if (run == runsEnded && !ui.IsDisposed)
                    ui.BeginInvoke(act);
            }) { IsBackground = true }.Start();
        }

        /// <summary>Runs the action on the first open form of type T as soon as it shows (a modal dialog), on its thread.</summary>
        private static void When<T>(Action<T> act, Func<T, bool> match = null) where T : Form
        {
            int run = runsEnded;
            new Thread(() =>
            {
                T form = null;
                while (run == runsEnded && (form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.IsHandleCreated && !f.IsDisposed && (match == null || match(f)))) == null)
                    Thread.Sleep(100);
                if (form != null)
                    form.BeginInvoke(new Action(() =>
                {
                    try { act(form); }
                    catch (Exception ex) { dialogError = dialogError ?? ex; form.Close(); }
                }));
            }) { IsBackground = true }.Start();
        }

        /// <summary>Answers the next message box with the button of that text, after running then (which may wait for what comes next).</summary>
        private static void AnswerMessageBox(string button, Action then = null)
        {
            When<Form>(f => { then?.Invoke(); Click(f, button); }, f => f.GetType().Name == "MessageBoxForm");
        }

        /// <summary>Clicks the visible button with this text in the control (the nth of them), as the user does.</summary>
        private static void Click(Control root, string text, int nth = 0)
        {
            Raise(All(root).OfType<ButtonBase>().Where(b => b.Visible && b.Text.Replace("&", "") == text).ElementAt(nth), "OnClick", EventArgs.Empty);
        }

        private static IEnumerable<Control> All(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (Control d in All(c))
                    yield return d;
            }
        }

        internal static void ClickRibbon(Dashboard dashboard, string item)
        {
            ((BarItem)Field(dashboard, item)).PerformClick();
        }

        private static ProjectSelectionControl Projects(Dashboard dashboard)
        {
            var viewManager = (DashboardViewManager)Field(dashboard, "_viewManager");
            return (ProjectSelectionControl)viewManager.ProjectsDisplayManager.Control;
        }

        private static TileControl Tiles(ProjectSelectionControl control)
        {
            return (TileControl)Field(control, "TileManager");
        }

        private static List<string> Tiles(Dashboard dashboard)
        {
            return Tiles(Projects(dashboard)).Groups.SelectMany(g => g.Items).Select(t => ((ProjectModel)t.Tag).Name).ToList();
        }

        /// <summary>Moves the mouse onto the project's tile, which shows its overlay, and clicks the overlay's button.</summary>
        private static void ClickTileOverlay(Dashboard dashboard, string project, string button)
        {
            var control = Projects(dashboard);
            TileControl tiles = Tiles(control);
            var at = Enumerable.Range(0, tiles.Width / 10).SelectMany(x => Enumerable.Range(0, tiles.Height / 10).Select(y => new System.Drawing.Point(x * 10, y * 10)))
                .First(p => ((ProjectModel)tiles.CalcHitInfo(p).ItemInfo?.Item.Tag)?.Name == project);
            Raise(tiles, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, at.X, at.Y, 0));
            var overlay = (Form)Field(control, "_overLay");
            if (button != null)
                Click(overlay, button);
        }

        internal static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, Any).Invoke(control, new object[] { e });
        }

        private static List<ProjectModel> StoredProjects()
        {
            return SQLiteDAL.Instance.GetAllProjects(out _);
        }

        /// <summary>New, the search box, a sort, the overlay's star, Favorites and Delete.</summary>
        [Fact]
        public void ProjectIsCreatedSearchedSortedFavouredAndDeletedFromTheDashboard()
        {
            UseAcceptedLicence();
            RunDashboard(dashboard =>
            {
                foreach (string name in new[] { "Sort Bridge Road", "Sort Avenue A" })
                {
                    When<NewProjectForm>(f => { f.newProjName.Text = name; f.projectNotesTextBox.Text = "notes of " + name; Click(f, "OK"); });
                    ClickRibbon(dashboard, "NewProjectRibbonButton");
                }
                Assert.Equal("notes of Sort Avenue A", StoredProjects().Single(p => p.Name == "Sort Avenue A").ProjectNotes);
                Assert.Contains("Sort Bridge Road", Tiles(dashboard));

                ((Control)Field(Projects(dashboard), "FilterControl")).Text = "t bridge";
                Assert.Equal(new[] { "Sort Bridge Road" }, Tiles(dashboard));
                ((Control)Field(Projects(dashboard), "FilterControl")).Text = "";

                ClickRibbon(dashboard, "SortByNameDescRibbonButtonItem");
                Assert.Equal(new[] { "Sort Bridge Road", "Sort Avenue A" }, Tiles(dashboard).Where(n => n.StartsWith("Sort ")));

                // the star on the tile's overlay: hovering shows the hover star, clicking it favours
                ClickTileOverlay(dashboard, "Sort Avenue A", null);
                var overlay = (Form)Field(Projects(dashboard), "_overLay");
                Raise(All(overlay).First(c => c.Name == "NotFavoriteImage"), "OnMouseEnter", EventArgs.Empty);
                Raise(All(overlay).First(c => c.Name == "FavoriteImageHover"), "OnClick", EventArgs.Empty);
                Assert.True(StoredProjects().Single(p => p.Name == "Sort Avenue A").IsFavorite);
                ClickRibbon(dashboard, "FavoritesRibbonButtonItem");
                Assert.Contains("Sort Avenue A", Tiles(dashboard));
                Assert.DoesNotContain("Sort Bridge Road", Tiles(dashboard));
                // the overlay over the favourite shows the filled star inside it
                Assert.Empty(TestSupport.Hidden(overlay));
                ClickRibbon(dashboard, "FavoritesRibbonButtonItem");
                Assert.Contains("Sort Bridge Road", Tiles(dashboard));

                When<Form>(f => Click(f, "Yes"), f => f.GetType().Name == "MessageBoxForm");
                ClickTileOverlay(dashboard, "Sort Bridge Road", "Delete");
                Assert.DoesNotContain(StoredProjects(), p => p.Name == "Sort Bridge Road");
                Assert.DoesNotContain("Sort Bridge Road", Tiles(dashboard));
            });
        }

        /// <summary>A tile opened, renamed in its tab, a speed limit saved, Refresh, Close.</summary>
        [Fact]
        public void OpenedProjectIsRenamedGivenASpeedLimitRefreshedAndClosed()
        {
            UseAcceptedLicence();
            new ProjectApi().AddProject("Dash Main Street", "north end");
            int id = StoredProjects().Single(p => p.Name == "Dash Main Street").Id;
            RunDashboard(dashboard =>
            {
                var backstage = (DevExpress.XtraBars.Ribbon.BackstageViewControl)Field(dashboard, "dashboardBackStage");
                ClickTileOverlay(dashboard, "Dash Main Street", "Open");
                var tabs = All(backstage).OfType<ProjectAnalysisTabs>().Single();
                Assert.Equal("Dash Main Street", backstage.SelectedTab.Caption);
                Assert.True(StoredProjects().Single(p => p.Id == id).IsRecent);

                When<NewProjectForm>(f => { f.newProjName.Text = "Dash High Street"; f.projectNotesTextBox.Text = "south end"; Click(f, "OK"); });
                Click(tabs, "Project Settings");
                ProjectModel stored = StoredProjects().Single(p => p.Id == id);
                Assert.Equal("Dash High Street", stored.Name);
                Assert.Equal("south end", stored.ProjectNotes);
                Assert.Equal("Dash High Street", backstage.SelectedTab.Caption);

                // a speed limit typed in the tab is saved by the next command, here Refresh
                ((NumericUpDown)Field(tabs, "speedLimitNumericUpDown")).Value = 45;
                new ProjectApi().AddProject("Dash Added Elsewhere", "");
                ClickRibbon(dashboard, "refreshProjectsButton");
                Assert.Equal(45, StoredProjects().Single(p => p.Id == id).SpeedLimit);
                Assert.Contains("Dash Added Elsewhere", Tiles(dashboard));
                Assert.Contains("Dash High Street", Tiles(dashboard));

                ClickRibbon(dashboard, "CloseBarButtonItem");
                Assert.Empty(All(backstage).OfType<ProjectAnalysisTabs>());
                Assert.Equal("Projects", backstage.SelectedTab.Caption);
            });
        }

        /// <summary>
        /// Program.Main run as the user starts it, in a domain of its own (fresh statics,
        /// StatsAnalyzer.exe as the entry assembly), with no licence accepted yet; inside that
        /// domain the licence dialog is answered, then the Dashboard, if any, is closed (after the
        /// given steps, run there on a thread of the test's with the port in the domain's data).
        /// </summary>
        internal static void RunProgramMain(bool accept, CrossAppDomainDelegate steps = null, int port = 0)
        {
            StatsAnalyzerConfig.License = false;
            StatsAnalyzerConfig.DataDir = "";
            string bin = Path.GetDirectoryName(typeof(Dashboard).Assembly.Location);
            AppDomain domain = AppDomain.CreateDomain("first start", null, new AppDomainSetup { ApplicationBase = bin });
            domain.SetData("accept", accept);
            domain.SetData("steps", steps);
            domain.SetData("port", port);
            domain.DoCallBack(AnswerLicenceThenCloseDashboard);
            Exception error = null;
            var main = new Thread(() =>
            {
                try { domain.ExecuteAssembly(Path.Combine(bin, "StatsAnalyzer.exe")); }
                catch (Exception ex) { error = ex; }
            }) { IsBackground = true };
            main.Start();
            // a Program.Main that has not ended keeps its domain: unloaded under it, its thread would end the tests' process
            Assert.True(main.Join(60000 * TestSupport.Slack), "Program.Main did not end");
            Assert.Equal(accept ? "Projects" : null, domain.GetData("shown"));
            Assert.True(domain.GetData("error") == null, domain.GetData("error") as string);
            AppDomain.Unload(domain);
            Assert.Null(error);
        }

        [Fact]
        public void FirstStartAsksForTheLicenceThenOpensTheDashboardOnANewDatabase()
        {
            string oldDbFolder = StatsAnalyzerConfig.DBFolder;
            RunProgramMain(true);
            string dbFolder = StatsAnalyzerConfig.DBFolder;
            StatsAnalyzerConfig.DBFolder = oldDbFolder;
            Assert.True(StatsAnalyzerConfig.License);
            Assert.True(Directory.Exists(StatsAnalyzerConfig.DataDir));
            Assert.Equal(new CommonApplicationData("BelsaRio", "Fenbedex Radar Stats Analyzer", true).ApplicationFolderPath, dbFolder);
            using (var conn = new System.Data.SQLite.SQLiteConnection("Data Source = " + Path.Combine(dbFolder, "StatsDB.db3")))
            {
                conn.Open();
                Assert.Equal(1L, new System.Data.SQLite.SQLiteCommand("select count(*) from sqlite_master where name='RemoteRadars'", conn).ExecuteScalar());
            }
        }

        [Fact]
        public void DecliningTheLicenceEndsTheProgramWithoutADashboard()
        {
            string oldDbFolder = StatsAnalyzerConfig.DBFolder;
            RunProgramMain(false);
            Assert.False(StatsAnalyzerConfig.License);
            Assert.Equal(oldDbFolder, StatsAnalyzerConfig.DBFolder);
            StatsAnalyzerConfig.License = true;
        }

        private static void AnswerLicenceThenCloseDashboard()
        {
            bool accept = (bool)AppDomain.CurrentDomain.GetData("accept");
            new Thread(() =>
            {
                Form form;
                // the program's thread may open a form while this one looks through them
                Func<Func<Form, bool>, Form> find = match =>
                {
                    try { return Application.OpenForms.Cast<Form>().FirstOrDefault(match); }
                    catch (InvalidOperationException) { return null; }
                };
                while ((form = find(f => f is LicenseDialog && f.Visible)) == null)
                    Thread.Sleep(100);
                form.Invoke(new Action(() => Click(form, accept ? "Accept" : "Decline")));
                if (!accept)
                {
                    while ((form = find(f => f.GetType().Name == "MessageBoxForm" && f.Visible)) == null)
                        Thread.Sleep(100);
                    form.Invoke(new Action(() => Click(form, "OK")));
                    return;
                }
                while ((form = find(f => f is Dashboard)) == null || Field(form, "_viewManager") == null)
                    Thread.Sleep(100);
                form.Invoke(new Action(() => AppDomain.CurrentDomain.SetData("shown", ((DevExpress.XtraBars.Ribbon.BackstageViewControl)Field(form, "dashboardBackStage")).SelectedTab.Caption)));
                try { ((CrossAppDomainDelegate)AppDomain.CurrentDomain.GetData("steps"))?.Invoke(); }
                catch (Exception ex) { AppDomain.CurrentDomain.SetData("error", ex.ToString()); }
                form.Invoke(new Action(form.Close));
            }) { IsBackground = true }.Start();
        }

        /// <summary>Configuration opens the settings; a new language rebuilds the Dashboard with its captions in it.</summary>
        [Fact]
        public void SettingsAreSavedAndANewLanguageRebuildsTheDashboard()
        {
            UseAcceptedLicence();
            StatsAnalyzerConfig.LanguageSelection = "English";
            string dataDir = Path.Combine(Path.GetTempPath(), "sa-data-" + Guid.NewGuid().ToString("N"));
            try
            {
                RunDashboard(dashboard =>
                {
                    foreach (var choice in new[] { new[] { "Swedish", "Konfiguration", "Inställningar" }, new[] { "English", "Configuration", "Settings" } })
                    {
                        When<SettingsDlg>(f =>
                        {
                            All(f).OfType<TextBox>().First().Text = dataDir;
                            All(f).OfType<ComboBox>().First().SelectedItem = choice[0];
                            Click(f, "OK");
                        });
                        ClickRibbon(dashboard, "ConfigurationRibbonButton");
                        Assert.Equal(dataDir, StatsAnalyzerConfig.DataDir);
                        Assert.Equal(choice[0], StatsAnalyzerConfig.LanguageSelection);
                        // the rebuild comes back to this thread through the container
                        Dashboard rebuilt = null;
                        Assert.True(TestSupport.Pump(30000, () => (rebuilt = Application.OpenForms.OfType<Dashboard>().FirstOrDefault(d => d != dashboard && Field(d, "_viewManager") != null)) != null));
                        Assert.True(dashboard.IsDisposed);
                        Assert.Equal(choice[1], ((BarItem)Field(rebuilt, "ConfigurationRibbonButton")).Caption);
                        Assert.Equal(choice[2], ((DevExpress.XtraBars.Ribbon.RibbonPageGroup)Field(rebuilt, "SettingsRibbonPageGroup")).Text);
                        dashboard = rebuilt;
                    }
                });
            }
            finally
            {
                StatsAnalyzerConfig.LanguageSelection = "English";
            }
        }
    
        /// <summary>About saves the speed limit typed in the open project, then shows the version.</summary>
        [Fact]
        public void AboutSavesAPendingSpeedLimitAndShowsTheVersion()
        {
            UseAcceptedLicence();
            new ProjectApi().AddProject("Dash About Road", "");
            RunDashboard(dashboard =>
            {
                ClickTileOverlay(dashboard, "Dash About Road", "Open");
                var tabs = All((Control)Field(dashboard, "dashboardBackStage")).OfType<ProjectAnalysisTabs>().Single();
                ((NumericUpDown)Field(tabs, "speedLimitNumericUpDown")).Value = 25;
                string shown = null;
                When<AboutBox1>(f => { shown = All(f).OfType<Label>().Single().Text; Click(f, "OK"); });
                ClickRibbon(dashboard, "AboutRibbonButton");
                Assert.Equal(25, StoredProjects().Single(p => p.Name == "Dash About Road").SpeedLimit);
                Assert.Contains("Stats Analyzer", shown);
                Assert.Contains(typeof(Dashboard).Assembly.GetName().Version.ToString(), shown);
            });
        }

        /// <summary>Remote radars typed into the setup grid's new row are saved to RemoteRadars (the video port by the table's default); a row deleted in the grid is deleted by Save.</summary>
        [Fact]
        public void RemoteRadarRowsAreSavedAndDeleted()
        {
            UseAcceptedLicence();
            RunDashboard(dashboard =>
            {
                ClickRibbon(dashboard, "barButtonItem2");
                var setup = Application.OpenForms.OfType<RadarConnectionSetup>().Single();
                var grid = All(setup).OfType<DataGridView>().Single();
                foreach (var radar in new[] { new[] { "Dash yard", "127.0.0.1", "10001", "5" }, new[] { "Dash gate", "127.0.0.2", "10002", "6" } })
                {
                    int newRow = grid.NewRowIndex;
                    for (int i = 0; i < radar.Length; i++)
                    {
                        // the cell clicked, a key that begins the edit, the text typed into the editing control; the next cell moves on
                        grid.CurrentCell = grid.Rows[newRow].Cells[new[] { "LocationName", "IPaddr", "Port", "Timeout" }[i]];
                        grid.BeginEdit(true);
                        grid.EditingControl.Text = radar[i];
                    }
                    grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["LocationName"];
                }
                Click(setup, "Save");
                setup.Close();

                ClickRibbon(dashboard, "barButtonItem2");
                setup = Application.OpenForms.OfType<RadarConnectionSetup>().Single();
                grid = All(setup).OfType<DataGridView>().Single();
                var rows = grid.Rows.Cast<DataGridViewRow>().ToDictionary(r => string.Join(",", r.Cells.Cast<DataGridViewCell>().Skip(1).Select(c => c.Value)));
                Assert.Contains("Dash gate,127.0.0.2,10002,6,8080", rows.Keys);
                grid.ClearSelection();
                rows["Dash yard,127.0.0.1,10001,5,8080"].Selected = true;
                typeof(DataGridView).GetMethod("ProcessDeleteKey", Any).Invoke(grid, new object[] { Keys.Delete });
                Click(setup, "Save");
                Assert.DoesNotContain(SQLiteDAL.Instance.RemoteRadars.Rows.Cast<System.Data.DataRow>(), r => (string)r["LocationName"] == "Dash yard");
                setup.Close();
            });
        }
    
        /// <summary>Started with movedb, the Dashboard asks for the folder (settings, selectDbPath) and copies the database there.</summary>
        [Fact]
        public void MoveDbCopiesTheDatabaseToTheChosenFolder()
        {
            UseAcceptedLicence();
            new ProjectApi().AddProject("Dash Moved Road", "");
            string oldFolder = StatsAnalyzerConfig.DBFolder;
            string newFolder = Path.Combine(Path.GetTempPath(), "sa-moved-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(newFolder);
            try
            {
                RunDashboard(dashboard => Assert.Equal(newFolder, StatsAnalyzerConfig.DBFolder), moveDb: true, atStart: () =>
                    AnswerMessageBox("OK", () => When<SettingsDlg>(settings =>
                    {
                        When<selectDbPath>(select =>
                        {
                            When<Form>(browser =>
                            {
                                ((FolderBrowserDialog)browser.GetType().GetField("owner", Any).GetValue(browser)).SelectedPath = newFolder;
                                Click(browser, "OK");
                            }, f => f.GetType().Name == "DialogForm");
                            Raise((Control)Field(select, "buttonDBPath"), "OnClick", EventArgs.Empty);
                            AnswerMessageBox("OK");
                            Raise((Control)Field(select, "buttonOK"), "OnClick", EventArgs.Empty);
                        });
                        Click(settings, "Browse...", 1);
                        Click(settings, "OK");
                    })));
            }
            finally
            {
                StatsAnalyzerConfig.DBFolder = oldFolder;
            }
            using (var conn = new System.Data.SQLite.SQLiteConnection("Data Source = " + Path.Combine(newFolder, "StatsDB.db3")))
            {
                conn.Open();
                Assert.Equal(1L, new System.Data.SQLite.SQLiteCommand("select count(*) from Projects where Name = 'Dash Moved Road'", conn).ExecuteScalar());
            }
        }
    
        private static readonly DateTime Day = new DateTime(2024, 3, 5, 8, 0, 0);
        private static readonly DateTime FixedClock = new DateTime(2024, 6, 1, 12, 0, 0);

        /// <summary>Two record sets: one on a good clock, one after a boot with the radar clock reset to 1970.</summary>
        private static string TwoRecordSetsOneWithABadClock()
        {
            DateTime reset = new DateTime(1970, 1, 1, 1, 0, 0);
            byte[] boot = Record(FLASH_STORAGE_RECORD.RECORD_STATUS, reset, 0x30, 0x2E, 0, 0, 20, 0, (byte)PROTECTED_STATUS_FLAGS.SR_BOOT, 0);
            return Write(
                Page(1, new[] { Speed(FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH, Day, 30), Speed(FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH, Day.AddMinutes(5), 35) }),
                Page(2, new[] { boot, Speed(FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH, reset.AddMinutes(1), 40), Speed(FLASH_STORAGE_RECORD.RECORD_TGCENTILOG_MPH, reset.AddMinutes(2), 45) }));
        }

        /// <summary>
        /// Answers the import's dialogs as the user does: Yes to fixing the clock and a date picked in
        /// fixRecordDateForm; in BulkImportDlg the first record set dropped on the given project, a
        /// project created from the tree's menu for the second, then Import.
        /// </summary>
        private static void AnswerImport(string existingProject, string newProject)
        {
            AnswerMessageBox("Yes", () => When<fixRecordDateForm>(fix =>
            {
                ((DateTimePicker)Field(fix, "dateTimePickerManualSelection")).Value = FixedClock;
                Click(fix, "Ok");
            }));
            When<BulkImportDlg>(dlg =>
            {
                var list = (ListView)Field(dlg, "lvRecordSets");
                var tree = (TreeView)Field(dlg, "tvProjects");
                Assert.Equal(2, list.Items.Count);
                Drop(list, list.Items[0], tree, tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == existingProject));
                ((ToolStripMenuItem)Field(dlg, "tsmiCreateProject")).PerformClick();
                TreeNode created = tree.Nodes[0].Nodes.Cast<TreeNode>().Last();
                All(tree).OfType<TextBox>().Single().Text = newProject;
                created.EndEdit(false);
                Drop(list, list.Items[0], tree, created);
                AnswerMessageBox("OK");
                Raise((Control)Field(dlg, "bnImport"), "OnClick", EventArgs.Empty);
            });
        }

        /// <summary>A record set dragged from the list and dropped on a project of the tree.</summary>
        internal static void Drop(ListView list, ListViewItem item, TreeView tree, TreeNode project)
        {
            list.SelectedItems.Clear();
            item.Selected = true;
            var at = tree.PointToScreen(new System.Drawing.Point(project.Bounds.X + 2, project.Bounds.Y + 2));
            Raise(tree, "OnDragDrop", new DragEventArgs(new DataObject(list.SelectedItems), 0, at.X, at.Y, DragDropEffects.Move, DragDropEffects.Move));
        }

        private static StatsInfo Imported(string project)
        {
            int id = StoredProjects().Single(p => p.Name == project).Id;
            return SQLiteDAL.Instance.StatsInfoIncoming(id, out _).Single();
        }

        /// <summary>Import Data, the file chosen in the open dialog, the bad clock fixed, the two record sets imported into two projects.</summary>
        [Fact]
        public void DatFileIsImportedIntoTwoProjectsWithItsRadarClockFixed()
        {
            UseAcceptedLicence();
            new ProjectApi().AddProject("Import One", "");
            string file = TwoRecordSetsOneWithABadClock();
            RunDashboard(dashboard =>
            {
                When<Form>(open =>
                {
                    var dialog = open.GetType().GetField("owner", Any).GetValue(open);
                    ((Control)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dialog)).Text = file;
                    Raise((Control)typeof(FileDialog).GetField("openSaveButton", Any).GetValue(dialog), "OnClick", EventArgs.Empty);
                }, f => f.GetType().Name == "DialogForm");
                AnswerImport("Import One", "Import Two");
                ClickRibbon(dashboard, "ImportDataRibbonButton");

                Assert.Equal(Day, Imported("Import One").DataStartTime);
                Assert.Equal(FixedClock, Imported("Import Two").DataEndTime);
                Assert.Contains("Import Two", Tiles(dashboard));
            });
            File.Delete(file);
        }
    
        /// <summary>
        /// A .dat path on the command line is imported once the Dashboard shows; started
        /// again with a .dat path while it runs, the program hands the file to the running
        /// Dashboard (user32 stand-in) and ends, and the running one imports it.
        /// </summary>
        [Fact]
        public void DatFilesFromTheCommandLineAreImportedAndHandedToTheRunningDashboard()
        {
            UseAcceptedLicence();
            new ProjectApi().AddProject("Cmd One", "");
            new ProjectApi().AddProject("Handed One", "");
            string file = TwoRecordSetsOneWithABadClock();
            RunDashboard(dashboard =>
            {
                Assert.Equal(FixedClock, Imported("Cmd Two").DataEndTime);
                Assert.Equal("Fenbedex Radar Stats Analyzer Pro", dashboard.Text);

                AnswerImport("Handed One", "Handed Two");
                var second = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("mono", "\"" + typeof(Dashboard).Assembly.Location + "\" \"" + file + "\"") { UseShellExecute = false });
                Assert.True(second.WaitForExit(30000 * TestSupport.Slack));
                TestSupport.Pump(15000, () => StoredProjects().Any(p => p.Name == "Handed Two"));
                Assert.Equal(Day, Imported("Handed One").DataStartTime);
                Assert.Equal(FixedClock, Imported("Handed Two").DataEndTime);
                Assert.Single(Application.OpenForms.OfType<Dashboard>());
            }, files: new List<string> { file }, atStart: () => AnswerImport("Cmd One", "Cmd Two"));
            File.Delete(file);
        }
    
        /// <summary>A SpeedLane project (two lanes, two length classes, metric), imported as the import does it.</summary>
        private static StatsInfo SpeedLaneProject(string name)
        {
            var vehicles = new List<speedLanePreformedQueries.speedLaneVehicleRec>
            {
                new speedLanePreformedQueries.speedLaneVehicleRec(42.5, 4.2, 1, 0, Day, 0.5, 0, 1),
                new speedLanePreformedQueries.speedLaneVehicleRec(55, 12.8, 2, 1, Day.AddSeconds(30), 1.5, 0, 2),
            };
            var config = new Dictionary<string, string> { { "UN", "1" }, { "L1", (12 << 8 | 2).ToString() }, { "L2", (30 << 8 | 14).ToString() }, { "B1", "40" }, { "B2", "20" }, { "B3", "0" } };
            string file = WriteSpeedLane(vehicles, config);
            int projectId = SQLiteDAL.Instance.CreateProject(name, string.Empty);
            new BelsaRio.StatsAnalyzer.Data.RadarFile().SaveRawSpeedLane(file, projectId, BinarySerialization.ReadFromBinaryFile<speedLanePreformedQueries>(file));
            File.Delete(file);
            return SQLiteDAL.Instance.StatsSpeedLane(projectId, out _).Single();
        }

        /// <summary>Opens the project's tile and selects the tab page of that caption; returns the page's control.</summary>
        internal static Control OpenProjectPage(Dashboard dashboard, string project, string page)
        {
            ClickTileOverlay(dashboard, project, "Open");
            var tabs = All((Control)Field(dashboard, "dashboardBackStage")).OfType<ProjectAnalysisTabs>().Single();
            var pages = (DevExpress.XtraTab.XtraTabControl)Field(tabs, "xtraTabControl1");
            pages.SelectedTabPage = pages.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => p.Text == page);
            return pages.SelectedTabPage.Controls[0];
        }

        /// <summary>A lane group added on the Lane Configuration tab, named, given lane 2, and applied.</summary>
        [Fact]
        public void LaneGroupIsAddedAndSaved()
        {
            UseAcceptedLicence();
            StatsInfo info = SpeedLaneProject("Dash Lanes");
            RunDashboard(dashboard =>
            {
                var lanes = (LaneMapUserControl)OpenProjectPage(dashboard, "Dash Lanes", "Lane Configuration");
                int before = SQLiteDAL.Instance.GetLaneGroups(info.ProjectId, info.DataId, true).Count;
                Click(lanes, "Add Group");
                var groups = (System.Data.DataTable)((DataGridView)Field(lanes, "dgvGroups")).DataSource;
                System.Data.DataRow added = groups.Rows[groups.Rows.Count - 1];
                added[2] = true;
                added[groups.Columns.Count - 1] = "Dash trucks";
                AnswerMessageBox("OK");
                Raise((Control)Field(lanes, "bnOK"), "OnClick", EventArgs.Empty);
                var saved = SQLiteDAL.Instance.GetLaneGroups(info.ProjectId, info.DataId, true);
                Assert.Equal(before + 1, saved.Count);
                Assert.Equal("2", saved.Single(g => g.GroupName == "Dash trucks").Lanes);
            });
        }

        /// <summary>A third length class typed on the Vehicle Configuration tab and saved.</summary>
        [Fact]
        public void VehicleClassIsAddedAndSaved()
        {
            UseAcceptedLicence();
            StatsInfo info = SpeedLaneProject("Dash Classes");
            RunDashboard(dashboard =>
            {
                var classes = (ConfigureVehicleClassUserControl)OpenProjectPage(dashboard, "Dash Classes", "Vehicle Configuration");
                // each class's end box on its name box's row, right of it; the rows in class order
                var rows = Enumerable.Range(1, 8).Select(k => new[] { (Control)Field(classes, "tb_veh" + k), (Control)Field(classes, "n_vehEnd" + k) }).ToList();
                Assert.All(rows, r => Assert.True(r[0].Top == r[1].Top && r[0].Right < r[1].Left, r[0].Name + " at " + r[0].Location + ", " + r[1].Name + " at " + r[1].Location));
                Assert.All(rows.Skip(1), r => Assert.True(rows[rows.IndexOf(r) - 1][0].Bottom <= r[0].Top, r[0].Name + " is not below the class before it"));
                ((TextBox)Field(classes, "tb_veh3")).Text = "Bus";
                ((NumericUpDown)Field(classes, "n_vehEnd3")).Value = 60;
                AnswerMessageBox("OK");
                Raise((Control)Field(classes, "bnOK"), "OnClick", EventArgs.Empty);
                var saved = SQLiteDAL.Instance.GetVehicleConfiguration(info.ProjectId, info.DataId, false);
                // kept in whole feet: the two imported classes (20 and 40 ft) and the new one
                Assert.Equal(new[] { 6.096, 12.192 }, saved.Take(2).Select(v => Math.Round(v.SizeLimit, 3)));
                Assert.Equal(60, saved[2].SizeLimit, 1);
                Assert.Equal("Bus", saved[2].ClassName);
            });
        }
    }
}
