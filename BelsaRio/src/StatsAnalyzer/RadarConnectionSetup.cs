using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BelsaRio.DAL;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// Edits the remote (TCP) radars kept in the RemoteRadars table. Save writes every row and
    /// deletes from the table the rows deleted in the grid. The grid holds the table's rows unbound:
    /// Mono's DataGridView bound to a table loses the row a user starts typing into its new row.
    /// </summary>
    public class RadarConnectionSetup : Form
    {
        private DataGridView radarsGrid;
        private DataTable remoteRadars;

        public RadarConnectionSetup()
        {
            radarsGrid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = true, AllowUserToDeleteRows = true };
            var saveButton = new Button { Text = "Save" };
            var closeButton = new Button { Text = "Close" };
            saveButton.Click += saveButton_Click;
            closeButton.Click += (s, e) => Close();
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
            buttons.Controls.Add(closeButton);
            buttons.Controls.Add(saveButton);
            Controls.Add(radarsGrid);
            Controls.Add(buttons);
            ClientSize = new Size(640, 300);
            LoadRadars();
        }

        private void LoadRadars()
        {
            remoteRadars = SQLiteDAL.Instance.RemoteRadars;
            radarsGrid.Columns.Clear();
            foreach (DataColumn column in remoteRadars.Columns)
                radarsGrid.Columns.Add(column.ColumnName, column.ColumnName);
            foreach (DataRow row in remoteRadars.Rows)
                radarsGrid.Rows.Add(row.ItemArray);
            radarsGrid.Columns["Id"].ReadOnly = true;
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            radarsGrid.EndEdit();
            var kept = radarsGrid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Id"].Value).ToList();
            foreach (DataRow row in remoteRadars.Rows)
                if (!kept.Contains(row["Id"]))
                    SQLiteDAL.Instance.DeleteRemoteRadarRow(Convert.ToInt32(row["Id"]));
            foreach (DataGridViewRow gridRow in radarsGrid.Rows)
            {
                if (gridRow.IsNewRow)
                    continue;
                var row = gridRow.Cells;
                // a row left without a video port takes the table's default
                if (!SQLiteDAL.Instance.InsertOrUpdateRemoteRadars(Convert.ToString(row["LocationName"].Value), Convert.ToString(row["IPaddr"].Value), ToInt(row["Port"].Value, 0), ToInt(row["Timeout"].Value, 0), ToInt(row["VideoPort"].Value, 8080), ToInt(row["Id"].Value, -1)))
                {
                    MessageBox.Show("Could not save " + row["LocationName"].Value, Text);
                    return;
                }
            }
            LoadRadars();
        }

        private static int ToInt(object value, int empty)
        {
            return Convert.ToString(value) == "" ? empty : Convert.ToInt32(value);
        }
    }
}
