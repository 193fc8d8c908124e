/*
 * Runs a bulk import through a dialog helper and shows its progress on a status screen;
 * DriveImport creates the screen and hands it, the status callback and the stored project to the
 * helper.
 */
using System;
using System.Windows.Forms;

using BelsaRio.Models.Configuration;

namespace BelsaRio.StatsAnalyzer.Data
{
    public class ImportController
    {
        private StatusScreen m_statusScreen;
        
        private ProjectModel _project;
        private Cursor _cursor;


        public void DriveImport()
        {
            // Assigned before the helper call because the callback reads this field.
            m_statusScreen = new StatusScreen(true);

            BulkImportDlgHelper.ShowBulkImportDlgAndImport(m_statusScreen, MigrateDB_StatusCallBack, _project, null);
        }

        /// <summary>
        /// Passes each progress report to the most recently created status screen.
        /// </summary>
        void MigrateDB_StatusCallBack(String message, double percentage)
        {
            m_statusScreen.SetStatus(message, percentage);
        }

        private void BulkImportFromFile()
        {
        }

        public ImportController(ProjectModel project, Cursor cursor)
        {
            _project = project;
            _cursor = cursor;
        }
    }
}
