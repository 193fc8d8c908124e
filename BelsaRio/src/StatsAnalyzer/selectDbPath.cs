/*
 * Lets the user pick a new folder for the StatsDB.db3 database and copy the current file there.
 * buttonDBPath_Click checks that the chosen folder is writable and notes whether it differs from
 * the configured DBFolder. buttonOK_Click then copies the old file across, asking first if the
 * target already holds one, and closes with OK or Cancel. The chosen folder stays in the public
 * newfolder field.
 */
using BelsaRio.Core;
using BelsaRio.Models;
using System;
using System.IO;
using System.Windows.Forms;

namespace BelsaRio.StatsAnalyzer
{
    public partial class selectDbPath : Form
    {
        bool newpathselected = false;

        string newpath = string.Empty;
        public string newfolder = string.Empty;

        /// <summary>
        /// Both values are read once when the form is built, and are used to restore the state
        /// whenever a selection is dropped.
        /// </summary>
        string oldfolder = StatsAnalyzerConfig.DBFolder;
        string oldpath = Path.Combine(StatsAnalyzerConfig.DBFolder, "StatsDB.db3");
        public selectDbPath()
        {
            InitializeComponent();
            labelDBPath.Text = oldfolder;
        }
        private void buttonDBPath_Click(object sender, EventArgs e)
        {
            using (HRLog.Log.InfoCall())
            {

                FolderBrowserDialog fd = new FolderBrowserDialog();
                DialogResult _r = DialogResult.None;
                if ((_r = fd.ShowDialog()) == DialogResult.OK)
                {
                    newfolder = fd.SelectedPath;
                    newpath = Path.Combine(newfolder, "StatsDB.db3");
                    // Creating and closing a probe file proves write access; if that throws, the
                    // folder is rejected and no field changes.
                    string testfile = Path.Combine(newfolder, "testfile");
                    try
                    {
                        File.Create(testfile).Close();
                    }
                    catch
                    {
                        MessageBox.Show($"'{newfolder}' is not a suitable directory. Please select a directory where you have write permissions.");
                        return;
                    }

                    try
                    {
                        File.Delete(testfile);
                    }
                    catch (Exception delEx)
                    {
                        HRLog.Log.Error(delEx);
                    }
                    // Choosing the current folder again leaves newpathselected false, so OK later
                    // closes with Cancel and copies nothing.
                    if (oldfolder.CompareTo(newfolder) != 0)
                        newpathselected = true;

                    labelDBPath.Text = newfolder;
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (newpathselected == false)
            {
                DialogResult = DialogResult.Cancel;
                this.Dispose();
                return;
            }
            else if (File.Exists(newpath))
            {
                DialogResult _r = MessageBox.Show("That path already contains a DB file. Do you want to copy the old file to the new location and over write the new file?", "Confirm Over Write", MessageBoxButtons.YesNoCancel);
                // Cancel reverts to the old folder and keeps the dialog open. No closes with OK
                // and leaves the file already in the new folder untouched. Yes falls through to
                // the copy below.
                if (_r == DialogResult.Cancel)
                {
                    newpath = oldpath;
                    newfolder = oldfolder;
                    labelDBPath.Text = oldfolder;
                    newpathselected = false;
                    return;
                }
                else if (_r == DialogResult.No)
                {
                    DialogResult = DialogResult.OK;
                    this.Dispose();
                    return;
                }
            }

            try
            {
                MessageBox.Show($"Copying old database {oldpath}\nTO\n {newfolder}");
                // The true argument lets the copy replace a StatsDB.db3 that already exists in the
                // new folder.
                File.Copy(oldpath, newpath, true);
                DialogResult = DialogResult.OK;
                this.Dispose();
            }
            catch (Exception ex2)
            {
                MessageBox.Show($"There was a problem copying the database to the new location.\nThis is most likely because you have already accessed the database. Try restarting this program and move the database to the desired location before you try any other action within this program.\nErr:{ex2.Message}");
                // The selection is reverted so the user can choose again or cancel.
                DialogResult = DialogResult.Cancel;
                newpath = oldpath;
                newfolder = oldfolder;
                labelDBPath.Text = oldfolder;
                newpathselected = false;

            }
        }
    }
}
