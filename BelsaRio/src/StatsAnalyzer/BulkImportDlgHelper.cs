/*
 * Imports a raw data file, either the one passed in or one the user picks, by building its record
 * sets on a background worker while an optional status screen is shown modally. The worker's
 * completion handler stores any error, sets a shared done flag and closes the status screen, and
 * the calling thread pumps messages until that flag is set. An error ends the call with a message
 * box; otherwise the import dialog is shown and a successful result is confirmed.
 */
using System;
using System.Windows.Forms;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.Models;
using BelsaRio.Models.Configuration;
using System.IO;
using System.ComponentModel;


namespace BelsaRio.StatsAnalyzer
{
  public class BulkImportDlgHelper
  {
    static BulkImportDlg.StatusUpdate m_statusUpdate = null;

    public static void ShowBulkImportDlgAndImport(StatusScreen statusScreen, BulkImportDlg.StatusUpdate statusUpdate, ProjectModel project = null, string datFilename = null)
    {
      m_statusUpdate = statusUpdate;
      OpenFileDialog openFileDialog1 = new OpenFileDialog();
      openFileDialog1.Filter = StringResources.rawdatFileNameFilterStr;
      
      string dir = StatsAnalyzerConfig.DataDir;
      openFileDialog1.InitialDirectory = dir;
      openFileDialog1.RestoreDirectory = true;

      // A non-null file name skips the file dialog entirely; with no file name, cancelling the
      // dialog ends the call without importing.
      if ((datFilename != null) || ((datFilename == null) && (openFileDialog1.ShowDialog() == DialogResult.OK)))
      {
        string datFile = (datFilename != null) ? datFilename : openFileDialog1.FileName;
        // The serial ID comes from the file name alone and is empty when the name does not fit the
        // expected pattern.
        BulkImportDlg bDlg = new BulkImportDlg(datFile, StatsFilenameToSIDstring.getSerialID(Path.GetFileName(datFile)), project);
      
        bool done = false;
        Exception workerError = null;
        //----------------------------------------------------------------------
        BackgroundWorker bw = new BackgroundWorker();
        bw.DoWork += new DoWorkEventHandler((object o, DoWorkEventArgs e1) =>
        {
          // The status handler is attached before the record sets are built, so every progress
          // callback it receives is raised from the worker thread.
          if (statusUpdate != null)
            bDlg.StatusCallBack += new BulkImportDlg.StatusUpdate(statusUpdate);

          bDlg.BuildRecordSets();
        });
 
        bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler((object o, RunWorkerCompletedEventArgs e1) =>
        {
          {
            workerError = e1.Error;
            done = true;

            if (statusScreen != null)
            {
              statusScreen.Close();
              Application.UseWaitCursor = false;
            }
          }
        });
 
 
        bw.RunWorkerAsync();

        if (statusScreen != null)
        {
          Application.UseWaitCursor = true;
          statusScreen.ShowDialog();
          statusScreen.BringToFront();
        }

        // Without a status screen nothing blocks above, so this loop keeps messages flowing until
        // the completion handler runs and sets the flag.
        while (!done)
          Application.DoEvents();
        //----------------------------------------------------------------------

        if (workerError != null)
        {
          MessageBox.Show(workerError.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }

        if (bDlg.ShowDialog() == DialogResult.OK)
          MessageBox.Show(StringResources.STR_ImportCompletedSuccessfully + Environment.NewLine, StringResources.STR_ImportCompletedSuccessfully, MessageBoxButtons.OK);

      }
    }
  }

}
