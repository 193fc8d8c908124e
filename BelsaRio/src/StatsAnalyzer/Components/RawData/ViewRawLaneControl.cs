/*
 * Shows per-lane counts, one row per MultiLane interval, in a read-only grid bound to a DataTable,
 * and can export that table to CSV. The constructor turns the intervals into a table with a
 * start-time column and one count column per shown lane. ConfigureDataView then builds matching
 * grid columns once, guarded by _tableConfigured, and binds the table. UpdateData resets that
 * guard, so the columns are rebuilt before the base class takes the new table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using BelsaRio.Models;

namespace BelsaRio.StatsAnalyzer.Components.RawData
{
  using BelsaRio.StatsAnalyzer.Internationalization;

  using System.Diagnostics;

  public partial class ViewRawLaneControl : RawDataControl
  {
    /// <summary>
    /// Zero-based lane indices to display, in column order; MultiLaneToDataTable sets them and
    /// ConfigureDataView reads them, so they must be set first.
    /// </summary>
    private List<int> _shownLanes;

    public ViewRawLaneControl(List<MultiLane> lml, List<int> shownLanes) : base(null, false)
    {
      // Order matters: the table and _shownLanes must exist, and InitializeComponent must create
      // the grid, before ConfigureDataView runs.
      _tableConfigured = false;
      _rawdt = MultiLaneToDataTable( lml, shownLanes );
      _dt = _rawdt;
      InitializeComponent();
      ConfigureDataView();
    }

    public DataTable MultiLaneToDataTable(List<MultiLane> lml, List<int> shownLanes)
    {
      DataTable dt = new DataTable();
      _shownLanes = shownLanes;

      dt.Columns.Add(CodeStrings.HARD_Start, typeof(DateTime));
      for (int i = 0; i < shownLanes.Count; i++)
      {
        // Column names are one-based, so lane index 0 becomes L1; ConfigureDataView binds to these
        // exact names.
        dt.Columns.Add("L" + (shownLanes[i] + 1).ToString(), typeof(int));
      }

      foreach (MultiLane ml in lml)
      {
        DataRow dr = dt.NewRow();
        dr[0] = ml.StartTime;
        for (int i=0;i<shownLanes.Count;i++)
        {
          dr[i+1] = ml.GetLaneCount(shownLanes[i]);
        }
        dt.Rows.Add(dr);
      }

      return dt;
    }

    public override void UpdateData(DataTable newDt)
    {
      // Columns are rebuilt from the lane list given at construction, so newDt must use the same L
      // column names.
      _tableConfigured = false;
      _dataGridView.Columns.Clear();
      ConfigureDataView();
      base.UpdateData(newDt);
    }

    protected override void ConfigureDataView()
    {
      if (!_tableConfigured)
      {
        _tableConfigured = true;

        DataGridViewColumn tsc = new DataGridViewTextBoxColumn();
        tsc.HeaderText = StringResources.STR_Time;
        tsc.Width = 110;
        tsc.DataPropertyName = CodeStrings.HARD_Start;
        _dataGridView.Columns.Add(tsc);
        for (int i = 0; i < _shownLanes.Count; i++)
        {
          DataGridViewColumn lc = new DataGridViewTextBoxColumn();
          String headerText = "L" + (_shownLanes[i] + 1).ToString();
          lc.HeaderText = headerText;
          lc.DataPropertyName = headerText;
          lc.Width = 50;
          _dataGridView.Columns.Add(lc);
        }

        // With generated columns off, the grid shows only the columns built here.
        _dataGridView.AutoGenerateColumns = false;
        _dataGridView.DataSource = _dt;

        // Rows are shown in ascending start time.
        _dataGridView.Sort(tsc, ListSortDirection.Ascending);
        _dataGridView.Focus();
        ActiveControl = _dataGridView;
      }
    }

    public void Export()
    {
      if (sfdSaveToCSV.ShowDialog() == DialogResult.OK)
      {
        string errorMessage;
        if (Core.Utility.WriteToCSV(_dt, sfdSaveToCSV.FileName, out errorMessage))
        {
          // On success, the written file is opened with the program the system associates with it.
          Process.Start(sfdSaveToCSV.FileName);
        }
        else
        {
          MessageBox.Show(errorMessage, "Failed to Export Raw Data to CSV", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }

    private void ViewRawLaneControl_Load(object sender, EventArgs e)
    {
      // The save button is hidden on load; Export can still be called directly.
      bnSaveToCSV.Visible = false;
      if (!_tableConfigured)
      {
        ConfigureDataView();
      }
    }

    private void bnSaveToCSV_Click(object sender, EventArgs e)
    {
      Export();
    }
  }
}
