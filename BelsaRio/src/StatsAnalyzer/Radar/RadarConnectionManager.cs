/*
 * Opens or reuses a serial-port window for reading statistics from a radar and, once reading
 * finishes, offers to import the saved file. On import it copies the file into a data folder for
 * each project chosen in the import dialog. It then refreshes the project manager, raises
 * RefreshProject and sends a refresh command to the tab display. The _serialPortForm field holds
 * the window last created or activated. The completion handlers read the saved file name and radar
 * ID through that field, so they act on whichever window it points to when they run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using BelsaRio.Core;
using BelsaRio.Models;
using BelsaRio.Models.Configuration;
using BelsaRio.StatsAnalyzer.Components;
using BelsaRio.StatsAnalyzer.Components.Projects;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.GUICore;

namespace BelsaRio.StatsAnalyzer.Radar
{
    public class RadarConnectionManager
    {
        #region Private members

        private readonly ProjectManager _projectManager;
        private readonly TabControlDisplayManager _displayControl;
        /// <summary>
        /// Replaced each time ConnectToRadar creates or activates a window.
        /// </summary>
        private SerialPortForm _serialPortForm;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="RadarConnectionManager" /> class.
        /// </summary>
        /// <param name="projectManager">The project manager.</param>
        /// <param name="displayControl">The display control.</param>
        public RadarConnectionManager(ProjectManager projectManager, TabControlDisplayManager displayControl)
        {
            _projectManager = projectManager;
            _displayControl = displayControl;

            RefreshProject = null;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Connects to radar.
        /// </summary>
        /// <param name="project">The project.</param>
        public void ConnectToRadar(ProjectModel project)
        {
            // Picks the first open SerialPortForm that is not associated. If every one is
            // associated, or none is open, serialForm ends as null and a new window is made.
            List<Form> serialFormList = UIUtility.FindAllFormsByType(typeof(SerialPortForm));
            SerialPortForm serialForm = null;

            foreach (Form f in serialFormList)
            {
                serialForm = f as SerialPortForm;

                if(serialForm != null && !serialForm.IsAssociated)
                {
                    break;
                }
                serialForm = null;
            }

            if (serialForm == null)
            {
                SerialPortForm newForm = new SerialPortForm(project);
                _serialPortForm = newForm;
                _serialPortForm.Text = StringResources.connectToRadarTitle;
                // Points the shared field at this window before the default handler runs, so the
                // handler reads from and detaches from the window that raised the event.
                _serialPortForm.statsReadingComplete += p => _serialPortForm = newForm;
                _serialPortForm.statsReadingComplete += StatsReadingCompleteDefaultHandler;
                
                if (project != null)
                {
                    // The title gets a project name only when a project was given; a null project
                    // still opens the window.
                    _serialPortForm.SetProjectName(project.Name);
                }

                _serialPortForm.Show();
            }
            else
            {
                if (serialForm != null)
                {
                    _serialPortForm = serialForm;
                    _serialPortForm.Activate();
                }
            }
        }
        #endregion

        #region event handlers

        /// <summary>
        /// Asks whether to import the stats just read; answering No changes nothing.
        /// </summary>
        private void StatsReadingCompleteDefaultHandler(ProjectModel project)
        {
            if (MessageBox.Show(StringResources.STR_StatsHaveBeenReadFromTheRadar, StringResources.
                    STR_ImportStats, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            // Detaches only after the user agrees, so answering No leaves the handler attached and
            // the next completion of the same window asks again.
            _serialPortForm.statsReadingComplete -= StatsReadingCompleteDefaultHandler;
            BulkImportStatsReadingComplete(project);

        }

        private void BulkImportStatsReadingComplete(ProjectModel project)
        {
            using (BelsaRio.Core.HRLog.Log.InfoCall())
            {
                // Without a saved file name there is nothing to import, and the method does
                // nothing.
                if (_serialPortForm.GetSaveFilename() != null)
                {
                        BulkImportDlg importDlg = new BulkImportDlg(_serialPortForm.GetSaveFilename(), _serialPortForm.ConnectedRadarID, project);
                        // The record sets are built before the dialog is shown, and the dialog
                        // then supplies the project names to copy into.
                        importDlg.BuildRecordSets();

                        if (importDlg.ShowDialog() == DialogResult.OK)
                        {
                            MessageBox.Show(StringResources.STR_ImportCompletedSuccessfully, StringResources.
                                STR_ImportCompletedSuccessfully, MessageBoxButtons.OK);

                            var projectList = importDlg.ProjectNameList;

                            // Holds the full saved path and serves as the copy source below.
                            var folderName = _serialPortForm.GetSaveFilename();
                            // Backslash and slash (a save-dialog path under Mono) are separators, so the
                            // last segment is the file name, e.g. "C:\data\r1.dat" gives "r1.dat".
                            var fileNameList = _serialPortForm.GetSaveFilename().Split('\\', '/');                            
                            var fileName = fileNameList[fileNameList.Length - 1];

                            foreach (var projectName in projectList)
                            {
                                // Each project gets a folder named after it under the configured
                                // data directory, created when missing.
                                var directory = Path.Combine(StatsAnalyzerConfig.DataDir, projectName);

                                if (!Directory.Exists(directory))
                                {
                                    Directory.CreateDirectory(directory);
                                }

                                // Overwrites any file of the same name already in the project
                                // folder.
                                File.Copy(folderName, Path.Combine(directory, fileName), true);
                            }

                            // Projects are refreshed only after every copy finishes, so the new
                            // files are seen; then subscribers and the display are told.
                            _projectManager.RefreshProjects();

                            if (RefreshProject != null)
                            {
                                RefreshProject(project);
                            }

                            _displayControl.SendCommand(MenuCommands.Refresh);
                        }
                }
            }
        }

        /// <summary>
        /// Raised after a confirmed import, with the project the window passed on completion.
        /// </summary>
        public event Action<ProjectModel> RefreshProject;

        #endregion
    }
}
