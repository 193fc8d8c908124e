using System.Windows.Forms;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// A table window for one target: the caller sets the column headings, creates the rows and
    /// fills cells by row and column name (or as field/value pairs).
    /// </summary>
    public class TargetInternals : Form
    {
        private DataGridView grid = new DataGridView();
        private Label labelAge = new Label();

        public TargetInternals()
        {
            Size = new System.Drawing.Size(560, 420);
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.RowHeadersVisible = false;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            labelAge.Dock = DockStyle.Top;
            labelAge.Visible = false;
            Controls.Add(grid);
            Controls.Add(labelAge);
        }

        public void SetHeader(string[] headings)
        {
            foreach (string heading in headings)
            {
                grid.Columns.Add(heading, heading);
            }
        }

        public void CreateRows(int rows)
        {
            if (rows > 0)
            {
                grid.Rows.Add(rows);
            }
        }

        public void SetAge(int age)
        {
            labelAge.Text = "Age: " + age;
            labelAge.Visible = true;
        }

        public void AddCell(int row, string column, string value)
        {
            grid.Rows[row].Cells[column].Value = value;
        }

        public void AddCellPair(int row, string field, string value)
        {
            grid.Rows[row].Cells[0].Value = field;
            grid.Rows[row].Cells[1].Value = value;
        }
    }
}
