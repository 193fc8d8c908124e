/*
 * A dialog for the program settings, laid out as a three-column, five-row table. OK writes the
 * data folder, the language and the update check into StatsAnalyzerConfig, and Cancel writes
 * nothing. The database folder is never written to the configuration here. A folder chosen through
 * selectDbPath only lands in the public newfolder field and on the label, and the caller reads it
 * from there.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BelsaRio.Models;
using BelsaRio.StatsAnalyzer.Models;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// The program's settings: data folder, language and the update check. The database folder
    /// can be chosen only when the program was started to move the database (selectDbPath copies
    /// it there); the caller then reads it from newfolder.
    /// </summary>
    public class SettingsDlg : Form
    {
        /// <summary>
        /// This is set when the dialog is created. If no new folder is chosen, the caller reads
        /// back the current DBFolder.
        /// </summary>
        public string newfolder = StatsAnalyzerConfig.DBFolder;
        private TextBox dataDirTextBox;
        private ComboBox languageComboBox;
        private CheckBox checkForUpdatesCheckBox;
        private Label dbFolderLabel;

        public SettingsDlg(bool tryingToMoveDB)
        {
            Text = "Settings";
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 5 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80));
            dataDirTextBox = new TextBox { Dock = DockStyle.Fill, Text = StatsAnalyzerConfig.DataDir };
            var dataDirButton = new Button { Text = "Browse..." };
            // BrowseFolder returns the current path when the folder dialog is cancelled, so the
            // text box is never blanked.
            dataDirButton.Click += (s, e) => dataDirTextBox.Text = BrowseFolder(dataDirTextBox.Text);
            dbFolderLabel = new Label { Dock = DockStyle.Fill, Text = StatsAnalyzerConfig.DBFolder };
            // The database folder can only be chosen when the dialog was opened with
            // tryingToMoveDB.
            var dbFolderButton = new Button { Text = "Browse...", Enabled = tryingToMoveDB };
            dbFolderButton.Click += dbFolderButton_Click;
            languageComboBox = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
            languageComboBox.Items.AddRange(new LanguageSelection().LanguageOptions.ToArray());
            languageComboBox.SelectedItem = StatsAnalyzerConfig.LanguageSelection;
            // A stored language that is not among the options leaves SelectedIndex at -1. Falling
            // back to the first option means OK always stores a listed language.
            if (languageComboBox.SelectedIndex < 0)
                languageComboBox.SelectedIndex = 0;
            checkForUpdatesCheckBox = new CheckBox { Text = "Check for updates at start", AutoSize = true, Checked = StatsAnalyzerConfig.CheckForUpdates };
            // The button's DialogResult closes the modal dialog, but okButton_Click still runs
            // first, so the settings are stored before it closes.
            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK };
            okButton.Click += okButton_Click;
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            table.Controls.Add(new Label { Text = "Data folder", AutoSize = true }, 0, 0);
            table.Controls.Add(dataDirTextBox, 1, 0);
            table.Controls.Add(dataDirButton, 2, 0);
            table.Controls.Add(new Label { Text = "Database folder", AutoSize = true }, 0, 1);
            table.Controls.Add(dbFolderLabel, 1, 1);
            table.Controls.Add(dbFolderButton, 2, 1);
            table.Controls.Add(new Label { Text = "Language", AutoSize = true }, 0, 2);
            table.Controls.Add(languageComboBox, 1, 2);
            table.Controls.Add(checkForUpdatesCheckBox, 1, 3);
            table.Controls.Add(okButton, 1, 4);
            table.Controls.Add(cancelButton, 2, 4);
            Controls.Add(table);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(520, 180);
            StartPosition = FormStartPosition.CenterParent;
        }

        private static string BrowseFolder(string current)
        {
            var fbd = new FolderBrowserDialog { SelectedPath = current };
            return fbd.ShowDialog() == DialogResult.OK ? fbd.SelectedPath : current;
        }

        private void dbFolderButton_Click(object sender, EventArgs e)
        {
            var selectDbForm = new selectDbPath();
            // newfolder and the label change only when selectDbPath ends with OK.
            if (selectDbForm.ShowDialog() == DialogResult.OK)
                dbFolderLabel.Text = newfolder = selectDbForm.newfolder;
        }

        /// <summary>
        /// Only the values on the form are stored. The database folder is left to the caller
        /// through newfolder.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // The folder text is stored as typed, with no check that it exists.
            StatsAnalyzerConfig.DataDir = dataDirTextBox.Text;
            StatsAnalyzerConfig.LanguageSelection = (string)languageComboBox.SelectedItem;
            StatsAnalyzerConfig.CheckForUpdates = checkForUpdatesCheckBox.Checked;
        }
    }
}
