/*
 * Builds a two-column dialog in code and checks the name against the project store only when OK is
 * clicked. The caller reads newProjName and projectNotesTextBox after ShowDialog returns OK.
 * Passing a project turns the dialog into an edit, where that project's own name is not a clash.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BelsaRio.Models.Configuration;
using BelsaRio.Models.Repository;
using BelsaRio.Controllers.Configuration;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// Asks for a project's name and notes, to create a project or to edit one. OK is taken only
    /// for a name that is not blank and that no other project has.
    /// </summary>
    public class NewProjectForm : Form
    {
        public TextBox newProjName;
        public TextBox projectNotesTextBox;
        private readonly IProjectApi _projectApi;
        private readonly ProjectModel _project;

        /// <summary>
        /// project is null when creating; when given, only its Id is used, to exempt it from the
        /// duplicate check, so a caller editing a project fills the text boxes itself.
        /// </summary>
        public NewProjectForm(IProjectApi projectApi, ProjectModel project = null)
        {
            _projectApi = projectApi;
            _project = project;
            Text = "New Project";
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 3 };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 30));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 36));
            newProjName = new TextBox { Dock = DockStyle.Fill };
            projectNotesTextBox = new TextBox { Dock = DockStyle.Fill, Multiline = true };
            var okButton = new Button { Text = "OK" };
            // Cancel closes the form through its DialogResult, while OK has none so the click
            // handler can refuse and keep the dialog open.
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            okButton.Click += okButton_Click;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cancelButton);
            // With RightToLeft flow the first control added sits rightmost, so Cancel ends up to
            // the right of OK.
            buttons.Controls.Add(okButton);
            table.Controls.Add(new Label { Text = "Name", AutoSize = true }, 0, 0);
            table.Controls.Add(newProjName, 1, 0);
            table.Controls.Add(new Label { Text = "Notes", AutoSize = true }, 0, 1);
            table.Controls.Add(projectNotesTextBox, 1, 1);
            table.Controls.Add(buttons, 1, 2);
            Controls.Add(table);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(420, 220);
            StartPosition = FormStartPosition.CenterParent;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Trimming first makes a name of only spaces count as blank.
            string name = newProjName.Text.Trim();
            if (name.Length == 0)
            {
                MessageBox.Show("Please enter a project name.", Text);
                return;
            }
            // The out value is discarded; only whether some project with this name comes back
            // matters.
            ProjectModel existing = _projectApi.FetchByName(name, out _);
            // Editing project 7 and keeping its name fetches project 7 and passes; fetching
            // project 9 is refused. When creating, any match is refused.
            if (existing != null && (_project == null || existing.Id != _project.Id))
            {
                MessageBox.Show(string.Format("A project named '{0}' already exists.", name), Text);
                return;
            }
            // The trimmed name is written back so the caller never reads surrounding spaces;
            // setting DialogResult then closes the modal form.
            newProjName.Text = name;
            DialogResult = DialogResult.OK;
        }
    }
}
