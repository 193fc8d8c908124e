using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BelsaRio.DAL;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// Edits the remote (TCP) radars kept in the RemoteRadars table. Save writes every row and
    /// deletes from the table the rows deleted in the grid.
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
            radarsGrid.DataSource = remoteRadars;
            radarsGrid.Columns["Id"].ReadOnly = true;
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            radarsGrid.EndEdit();
            foreach (DataRow row in remoteRadars.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                {
                    SQLiteDAL.Instance.DeleteRemoteRadarRow(Convert.ToInt32(row["Id", DataRowVersion.Original]));
                    continue;
                }
                int id = row["Id"] == DBNull.Value ? -1 : Convert.ToInt32(row["Id"]);
                if (!SQLiteDAL.Instance.InsertOrUpdateRemoteRadars(row["LocationName"].ToString(), row["IPaddr"].ToString(), ToInt(row["Port"]), ToInt(row["Timeout"]), ToInt(row["VideoPort"]), id))
                {
                    MessageBox.Show("Could not save " + row["LocationName"], Text);
                    return;
                }
            }
            LoadRadars();
        }

        private static int ToInt(object value)
        {
            return value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }
    }
}
