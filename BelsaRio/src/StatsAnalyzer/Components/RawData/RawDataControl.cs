/*
 * Holds a table of rows stamped with a HARD_Start time and shows either the whole table or a
 * time-window copy of it in a DataGridView. _rawdt keeps the unfiltered data and _dt is whatever
 * is bound to the grid, either the same table or a filtered copy rebuilt row by row. The last
 * filter given is remembered, so UpdateData applies it again to new data. The grid's contents can
 * be exported as clipboard data or as a BigGrid with a header row, and derived classes supply
 * ConfigureDataView and the grid itself.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraTab.ViewInfo;
using DevExpress.XtraTab;
using DevExpress.XtraTab.Buttons;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;

using BelsaRio.GUICore;
using BelsaRio.Models;
using BelsaRio.Models.Reports;
using BelsaRio.StatsAnalyzer.Internationalization;
namespace BelsaRio.StatsAnalyzer.Components.RawData
{
    public abstract class RawDataControl : UserControl
    {
        /// <summary>
        /// Last filter passed to DoApplyFilter, which may be null or inactive.
        /// </summary>
        protected FilterDataInfo _filter;
        /// <summary>
        /// Unfiltered source table; the date range and every filtered copy are taken from it.
        /// </summary>
        protected DataTable _rawdt;
        /// <summary>
        /// Table currently bound to the grid: the same object as _rawdt, or a filtered copy of it.
        /// </summary>
        protected DataTable _dt;
        protected bool _isMPH;
        protected bool _tableConfigured;
        /// <summary>
        /// Nothing in this class assigns the grid, yet ClearData, UpdateData, the filter methods
        /// and GetGrid all dereference it, so a derived class must set it before any of them run.
        /// </summary>
        protected DataGridView _dataGridView;
        protected abstract void ConfigureDataView();

        public virtual void ClearData()
        {
            _dt = null;
            _rawdt = null;
            _dataGridView.DataSource = null;
            // Forces a garbage collection right after the references to both tables are dropped.
            GC.Collect();
        }
        public virtual void UpdateData(DataTable newDt)
        {
            _dt = newDt;
            _rawdt = newDt;
            // The raw table is bound first, so with no stored filter every row shows; a stored
            // filter then rebinds the grid to a filtered copy, or to the raw table if it is
            // inactive.
            _dataGridView.DataSource = newDt;
            if (_filter != null)
            {
                int totalveh;
                DoApplyFilter(_filter, out totalveh);
            }
                
            
        }
        
        /// <summary>
        /// Reads the first row's HARD_Start value, which is the earliest time only if rows are in
        /// ascending order; a missing or empty table gives DateTime.MinValue.
        /// </summary>
        public virtual DateTime GetDataStartDate()
        {
            var startDate = DateTime.MinValue;
            
            if (_rawdt != null && _rawdt.Rows.Count > 0)
                startDate = (DateTime) (_rawdt.Rows[0][CodeStrings.HARD_Start]);
            return startDate;
        }

        /// <summary>
        /// Reads HARD_Start from the last row; a missing or empty table gives DateTime.MaxValue,
        /// which leaves the window open at the end.
        /// </summary>
        public virtual DateTime GetDataStopDate()
        {
            var startDate = DateTime.MaxValue;

            if (_rawdt != null && _rawdt.Rows.Count > 0)
                startDate = (DateTime)(_rawdt.Rows[_rawdt.Rows.Count-1][CodeStrings.HARD_Start]);
            return startDate;
        }

        /// <summary>
        /// With a stop-after limit the window is half-open, [start, stop); without one it runs through
        /// the last row. With a start of 08:00 and StopAfterHours = 2,
        /// rows from 08:00 up to but not including 10:00 are kept. An inactive filter only reports
        /// the data range and leaves _dt alone.
        /// </summary>
        protected virtual void GetFilterStartEndDate(FilterDataInfo info, out DateTime startDate, out DateTime stopDate)
        {
            startDate = GetDataStartDate();
            stopDate = GetDataStopDate();
            if (info.Activated && _rawdt != null)
            {
                // With StartFromSelectedData set, the window starts at the first data row rather
                // than at info.StartDate.
                if (!info.StartFromSelectedData)
                    startDate = info.StartDate;
                if (info.StopAfter)
                    stopDate = startDate.AddHours(info.StopAfterHours);
                // Clone copies the schema but no rows, so the copy begins empty.
                _dt = _rawdt.Clone();
                _dt.Rows.Clear();
                foreach (DataRow row in _rawdt.Rows)
                { 
                   if(((DateTime)row[CodeStrings.HARD_Start]) >= startDate &&
                       (info.StopAfter ? ((DateTime)row[CodeStrings.HARD_Start]) < stopDate
                                       : ((DateTime)row[CodeStrings.HARD_Start]) <= stopDate))
                   {
                       DataRow newrow = _dt.NewRow();
                       // Values are copied into a row made by _dt, because a DataRow that belongs
                       // to _rawdt cannot be added to another table.
                       newrow.ItemArray = row.ItemArray.Clone() as object[];
                       _dt.Rows.Add(newrow);
                   }
                }
               _dataGridView.DataSource = _dt;
            }
        }
        /// <summary>
        /// The filter is stored even when it is null or inactive, and UpdateData follows it. A null
        /// or inactive filter shows the raw data again. totalvehicles is always 0 here.
        /// </summary>
        public virtual void DoApplyFilter(FilterDataInfo info, out int totalvehicles)
        {
            totalvehicles = 0;
            _filter = info;
            if (info != null && info.Activated)
            {
                DateTime startDate;
                DateTime stopDate;
                GetFilterStartEndDate(info, out startDate,out stopDate);
               
            }
            else if (_rawdt != null)
            {
                // Shares the raw table rather than copying it, so the grid shows the unfiltered
                // data again.
                _dt = _rawdt;
                _dataGridView.DataSource = _dt;
            }
        }

        public DataObject GetClipboardContent()
        {
            DataObject ret = null;
            if(_dataGridView != null)
            {
                // Copies the cells that are selected, with their header text, then clears the
                // selection; with no grid the result is null.
                _dataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
                ret = _dataGridView.GetClipboardContent();
                _dataGridView.ClearSelection();
            }
            return ret;
        }
        

        /// <summary>
        /// Row 0 holds the column headers and grid row i goes to row i+1, so a grid with 3 rows and
        /// 4 columns gives a BigGrid of 4 by 4.
        /// </summary>
        public BigGrid GetGrid()
        {
            BigGrid theGrid;
            int row, col;
            int numCols = _dataGridView.Columns.Count;
            int numRows = _dataGridView.Rows.Count;

            theGrid = new BigGrid(null);
            theGrid.Allocate(numRows + 1, numCols);

            row = 0;
            for (col = 0; col < numCols; col++)
            {
                theGrid[row, col] = _dataGridView.Columns[col].HeaderText;
            }
            foreach (DataGridViewRow r in _dataGridView.Rows)
            {
                row++;
                for (col = 0; col < r.Cells.Count; col++)
                {
                    theGrid[row, col] = r.Cells[col].Value;
                }
            }
            return theGrid;
        }
        /// <summary>
        /// Both fields refer to the same table and no filter is set; the grid is not created here.
        /// </summary>
        public RawDataControl(DataTable dt,bool isMPH)
        {
            _dt = dt;
            _rawdt = dt;
            _isMPH = isMPH;
            _filter = null;
        }
    }
}
