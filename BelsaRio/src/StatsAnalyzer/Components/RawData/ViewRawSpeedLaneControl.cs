/*
 * Shows a data table of raw speed lane records in a read-only grid and can write that table to a
 * CSV file. The grid's columns are declared by hand and bound to the table's columns by name. The
 * constructor creates the grid and adds it to the control, then calls ConfigureDataView, which
 * adds the columns before it sets the data source.
 */
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.StatsAnalyzer.Components.RawData
{
    /// <summary>
    /// Grid of the raw speed lane records (rows of the RawSpeedLane table, in time order) with a CSV export.
    /// </summary>
    public class ViewRawSpeedLaneControl : RawDataControl
    {
        public ViewRawSpeedLaneControl(DataTable dt, bool isMPH) : base(dt, isMPH)
        {
            _dataGridView = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoGenerateColumns = false
            };
            Controls.Add(_dataGridView);
            ConfigureDataView();
        }

        protected override void ConfigureDataView()
        {
            // The flag stops repeated calls from adding the columns a second time.
            if (_tableConfigured)
                return;
            _tableConfigured = true;
            // AutoGenerateColumns is off, so only these columns appear, in this order. Each
            // DataPropertyName must match a column name in the table or its cells stay empty. The
            // time column uses the general date/time format.
            AddColumn(StringResources.STR_Time, CodeStrings.HARD_Start, 130).DefaultCellStyle.Format = "G";
            AddColumn(StringResources.STR_Speed + (_isMPH ? " MPH" : " KPH"), CodeStrings.HARD_Speed, 70);
            AddColumn(CodeStrings.HARD_Length, CodeStrings.HARD_Length, 70);
            AddColumn(StringResources.STR_Lane, CodeStrings.HARD_Lane, 50);
            AddColumn(StringResources.STR_Direction, CodeStrings.HARD_DirectionStr, 90);
            _dataGridView.DataSource = _dt;
        }

        private DataGridViewColumn AddColumn(string header, string dataProperty, int width)
        {
            var column = new DataGridViewTextBoxColumn { HeaderText = header, DataPropertyName = dataProperty, Width = width };
            _dataGridView.Columns.Add(column);
            return column;
        }

        /// <summary>
        /// Writes the rows shown to a CSV file the user picks and opens it.
        /// </summary>
        public void Export()
        {
            using (var dlg = new SaveFileDialog { Filter = "CSV|*.csv" })
            {
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;
                string errorMessage;
                // Writes the whole bound table. On success the file is opened with the program
                // associated with it; on failure the message that WriteToCSV returned is shown.
                if (Core.Utility.WriteToCSV(_dt, dlg.FileName, out errorMessage))
                    Process.Start(dlg.FileName);
                else
                    MessageBox.Show(errorMessage, "Failed to Export Raw Data to CSV", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
