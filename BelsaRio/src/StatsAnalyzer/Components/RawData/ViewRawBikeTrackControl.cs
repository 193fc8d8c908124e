/*
 * Shows a table of raw bike-track records in a read-only grid, and can narrow it to a date window
 * or save it as CSV. The grid columns are built once, guarded by _tableConfigured; the
 * constructor, the Load handler and UpdateData all go through that guard. Filtering reads from
 * _rawdt and rebuilds _dt as a filtered copy. It then rebinds the grid through _dataGridView, so
 * the visible rows and the exported CSV both come from _dt.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.Models;
using BelsaRio.Core;
using DevExpress.XtraEditors;

namespace BelsaRio.StatsAnalyzer.Components.RawData
{
    /// <summary>
    /// Grid view of raw bike-track rows, built on RawDataControl, with fixed columns bound to the
    /// timestamp, speed, lane and direction fields, plus optional position and sequence columns.
    /// </summary>
    public class ViewRawBikeTrackControl : RawDataControl
    {

        public ViewRawBikeTrackControl(DataTable dt, bool isMPH) : base(dt, isMPH)
        {
            // Cleared before ConfigureDataView runs so the first call builds the columns; later
            // calls from Load or UpdateData see true and skip, which stops the columns from being
            // added twice.
            _tableConfigured = false;
            this.InitializeComponent();
            ConfigureDataView();

            // The base class's grid reference is set only after the columns exist;
            // GetFilterStartEndDate rebinds the filtered table through this field.
            _dataGridView = this.dataGridView;
        }

        protected override void ConfigureDataView()
        {

            if (!_tableConfigured)
            {
                _tableConfigured = true;

                DataGridViewColumn column0 = new DataGridViewTextBoxColumn();
                column0.HeaderText = StringResources.STR_Time;
                column0.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                column0.Width = 120;
                // "G" shows the timestamp as a short date followed by a long time in the current
                // culture.
                column0.DefaultCellStyle.Format = "G";
                column0.DataPropertyName = CodeStrings.HARD_datetimestamp;
                dataGridView.Columns.Add(column0);

                DataGridViewColumn column1 = new DataGridViewTextBoxColumn();
                // The unit suffix comes only from the isMPH flag passed to the constructor; no
                // speed values are converted here.
                column1.HeaderText = StringResources.STR_Speed + (_isMPH ? " MPH" : " KPH");
                column1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                column1.Width = 60;
                column1.DataPropertyName = CodeStrings.HARD_Speed;
                column1.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView.Columns.Add(column1);

                DataGridViewColumn column2 = new DataGridViewTextBoxColumn();
                column2.HeaderText = StringResources.STR_Lane;
                column2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                column2.Width = 40;
                column2.DataPropertyName = CodeStrings.HARD_LaneNo;
                column2.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView.Columns.Add(column2);

                DataGridViewColumn column3 = new DataGridViewTextBoxColumn();
                column3.HeaderText = StringResources.STR_Direction;
                column3.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                column3.Width = 70;
                column3.DataPropertyName = CodeStrings.HARD_DirectionStr;
                column3.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView.Columns.Add(column3);

                DataGridViewColumn column4 = new DataGridViewTextBoxColumn();
                column4.HeaderText = "Direction of Travel";
                column4.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                column4.Width = 120;
                column4.DataPropertyName = "DirectionVehIsComing";
                column4.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView.Columns.Add(column4);

                // With the setting on, three extra columns for latitude, longitude and sequence
                // number are appended after the five fixed ones.
                if (StatsAnalyzerConfig.IncludeSequenceNumbersInRaw)
                {
                    DataGridViewColumn column5 = new DataGridViewTextBoxColumn();
                    column5.HeaderText = "Latitude";
                    column5.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    column5.Width = 70;
                    column5.DataPropertyName = CodeStrings.HARD_Lat;
                    column5.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dataGridView.Columns.Add(column5);

                    DataGridViewColumn column6 = new DataGridViewTextBoxColumn();
                    column6.HeaderText = "Longitude";
                    column6.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    column6.Width = 70;
                    column6.DataPropertyName = CodeStrings.HARD_Lon;
                    column6.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dataGridView.Columns.Add(column6);

                    DataGridViewColumn column7 = new DataGridViewTextBoxColumn();
                    column7.HeaderText = "Sequence Number";
                    column7.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    column7.Width = 70;
                    column7.DataPropertyName = CodeStrings.HARD_SequenceNumber;
                    column7.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dataGridView.Columns.Add(column7);
                }
                else
                {
                    // With the setting off, any column whose name matches one of these three is
                    // removed if it is present, so the grid keeps only the five fixed columns.
                    if (dataGridView.Columns.Contains("Latitude"))
                    {
                        dataGridView.Columns.Remove("Latitude");
                    }

                    if (dataGridView.Columns.Contains("Longitude"))
                    {
                        dataGridView.Columns.Remove("Longitude");
                    }

                    if (dataGridView.Columns.Contains("Sequence Number"))
                    {
                        dataGridView.Columns.Remove("Sequence Number");
                    }
                }

                // Turning off auto-generation means only the columns defined above appear, each
                // bound through its DataPropertyName, even when the table holds more fields.
                this.dataGridView.AutoGenerateColumns = false;
                this.dataGridView.DataSource = _dt;
                // Rows are shown in ascending timestamp order, whatever order _dt holds them in.
                this.dataGridView.Sort(column0, System.ComponentModel.ListSortDirection.Ascending);
                this.dataGridView.Focus();
                this.ActiveControl = this.dataGridView;
            }
        }


        /// <summary>
        /// totalvehicles is always returned as 0. When info is null, the method only stores it. For
        /// any non-null info, activated or not, it rebuilds the filtered table through
        /// GetFilterStartEndDate, and the computed dates are discarded.
        /// </summary>
        public override void DoApplyFilter(FilterDataInfo info, out int totalvehicles)
        {
            totalvehicles = 0;
            _filter = info;



            if (info != null && info.Activated)
            {

                DateTime startDate = DateTime.MinValue, stopDate = DateTime.MaxValue;
                GetFilterStartEndDate(info, out startDate, out stopDate);

                return;
            }
            else
            {
                if (info != null && (!info.Activated))
                {
                    DateTime startDate, stopDate;
                    GetFilterStartEndDate(info, out startDate, out stopDate);
                    return;

                }
            }

        }

        /// <summary>
        /// Takes row 0's timestamp as the start, so it relies on the row order of _rawdt; with no
        /// table or no rows it returns DateTime.MinValue.
        /// </summary>
        public override DateTime GetDataStartDate()
        {
            DateTime dtstart = DateTime.MinValue;
            if(_rawdt != null && _rawdt.Rows.Count > 0)
            {
                dtstart = (DateTime)_rawdt.Rows[0][CodeStrings.HARD_datetimestamp];
            }
            return dtstart;
        }

        /// <summary>
        /// Takes the last row's timestamp as the stop; with no table or no rows it returns
        /// DateTime.MaxValue, which GetFilterStartEndDate checks for before adding time.
        /// </summary>
        public override DateTime GetDataStopDate()
        {

            DateTime dtstop = DateTime.MaxValue;
            if (_rawdt != null && _rawdt.Rows.Count > 0)
            {
                dtstop = (DateTime)_rawdt.Rows[_rawdt.Rows.Count - 1][CodeStrings.HARD_datetimestamp];
            }

            return dtstop;

        }

        /// <summary>
        /// Both branches keep rows whose timestamp t satisfies startDate &lt;= t &lt; stopDate. An
        /// activated filter builds that window from the data itself and the filter options. An
        /// inactive filter uses info.StartDate and info.EndDate as given.
        /// </summary>
        protected override void GetFilterStartEndDate(FilterDataInfo info, out DateTime startDate, out DateTime stopDate)
        {
            startDate = this.GetDataStartDate();
            stopDate = this.GetDataStopDate();

            if (info.Activated)
            {
                // Unless the filter asks to start from the selected data, its own StartDate
                // replaces the first row's timestamp.
                if (!info.StartFromSelectedData)
                {
                    startDate = info.StartDate;
                }

                if (info.StopAfter)
                {
                    // The window runs for a fixed number of hours from the chosen start, e.g. a
                    // start of 08:00 with StopAfterHours 2 keeps rows up to, but not including,
                    // 10:00.
                    stopDate = startDate.AddHours(info.StopAfterHours);
                }
                else
                {
                    // The MaxValue check avoids overflowing AddMinutes when the table is empty.
                    if (!stopDate.Equals(DateTime.MaxValue))
                    {
                        // The minute is added because the upper bound is exclusive: with a last
                        // row at 17:42:10 the stop becomes 17:43:10, so that row is still kept.
                        stopDate = stopDate.AddMinutes(1);
                    }
                }

                // Clone copies only the schema, so _dt starts as an empty table with the same
                // columns as _rawdt.
                _dt = _rawdt.Clone();
                _dt.Rows.Clear();

                foreach (DataRow row in _rawdt.Rows)
                {
                    if ((DateTime)row[CodeStrings.HARD_datetimestamp] >= startDate && (DateTime)row[CodeStrings.HARD_datetimestamp] < stopDate)
                    {
                        DataRow newrow = _dt.NewRow();
                        // Values are copied into a row owned by _dt, since a DataRow can belong to
                        // only one table and cannot be added to _dt directly.
                        newrow.ItemArray = (object[])row.ItemArray.Clone();

                        _dt.Rows.Add(newrow);
                    }
                }

                // Rebinding makes the grid and any later export show only the filtered rows.
                _dataGridView.DataSource = _dt;

            }
            else
            {
                // For an inactive filter the dates come straight from the filter, with no extra
                // minute added to the end date, so rows stamped exactly at EndDate are left out.
                startDate = info.StartDate;
                stopDate = info.EndDate;

                _dt = _rawdt.Clone();
                _dt.Rows.Clear();

                foreach (DataRow row in this._rawdt.Rows)
                {
                    if ((DateTime)row[CodeStrings.HARD_datetimestamp] >= startDate && (DateTime)row[CodeStrings.HARD_datetimestamp] < stopDate)
                    {
                        DataRow newrow = _dt.NewRow();
                        newrow.ItemArray = (object[])row.ItemArray.Clone();

                        _dt.Rows.Add(newrow);
                    }
                }
                _dataGridView.DataSource = _dt;

            }
        }

        /// <summary>
        /// Writes the current _dt, which is filtered when a filter has been applied, to the file
        /// the user picks. On success the file is opened with its associated program; on failure
        /// the reasons returned by WriteToCSV are shown. Cancelling the dialog does nothing.
        /// </summary>
        public void Export()
        {
            SaveFileDialog exportDlg = new SaveFileDialog();
            if (exportDlg.ShowDialog() == DialogResult.OK)
            {
                string missingReasons = "";
                if (BelsaRio.Core.Utility.WriteToCSV(_dt, exportDlg.FileName, out missingReasons))
                {
                    Process.Start(exportDlg.FileName);
                }
                else
                {
                    MessageBox.Show(missingReasons, "Failed to Export Raw Data to CSV", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                
            }
        }

        /// <summary>
        /// Makes sure the columns exist before the base class loads the new table.
        /// </summary>
        public override void UpdateData(DataTable newDt)
        {
            if (!_tableConfigured)
            {
                ConfigureDataView();
            }
            base.UpdateData(newDt);
        }

        /// <summary>
        /// Calls ConfigureDataView when the control loads; the flag makes this a no-op after the
        /// constructor has already built the columns.
        /// </summary>
        private void ViewRawBikeTrackControl_Load(object sender, EventArgs e)
        {
            if (!_tableConfigured)
            {
                ConfigureDataView();
            }

        }

        /// <summary>
        /// Builds a bare grid with adding and deleting rows turned off; it is not added to Controls
        /// here.
        /// </summary>
        private void CreateDataGridView()
        {
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
        }

       

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

       
      
        /// <summary>
        /// Routes the save button's click to Export.
        /// </summary>
        private void bnSaveToCSV_Click(object sender, EventArgs e)
        {
            this.Export();
        }



        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The grid created in InitializeComponent; ConfigureDataView adds its columns and binding.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.ShowEditingIcon = false;
            this.dataGridView.Size = new System.Drawing.Size(817, 509);
            this.dataGridView.TabIndex = 0;
            this.dataGridView.TabStop = false;
            // 
            // ViewRawBikeTrackControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView);
            this.Name = "ViewRawBikeTrackControl";
            this.Size = new System.Drawing.Size(817, 509);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
