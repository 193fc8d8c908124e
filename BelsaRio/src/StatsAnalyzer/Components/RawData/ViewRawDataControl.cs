/*
 * Shows the raw target records of a histogram report request in one grid, merging the inbound and
 * outbound record arrays into a single list ordered by timestamp. PullData copies both arrays and
 * sets the date pickers to the overall data span. reinitView then applies the date and speed
 * filters, merges the records through PopulateGridRow and AddRecord, and loads the staged rows
 * into the grid in one batch. Every row is also kept as text in _lines, so GetGrid can hand the
 * same table, with a header row, to other code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BelsaRio.Models;
using BelsaRio.Models.Reports;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.Core;

namespace BelsaRio.StatsAnalyzer.Components.RawData
{
  public partial class ViewRawDataControl : UserControl
  {
    /// <summary>
    /// Win32 message that turns a window's repainting off (false) or on (true); used to stop the
    /// grid from redrawing while rows are added in one batch.
    /// </summary>
    private const int WM_SETREDRAW = 11;
    [System.Runtime.InteropServices.DllImport("user32.dll")]
    private static extern int SendMessage(IntPtr hWnd, int wMsg, bool wParam, int lParam);

    /// <summary>
    /// Source of the inbound and outbound analysis sets, read again each time PullData runs.
    /// </summary>
    private HistogramReportRequest _request;
    /// <summary>
    /// Captions for row 0 of GetGrid: four entries, or eight when sequence numbers are included,
    /// matching the cells AddRecord writes.
    /// </summary>
    private List<string> _headers;
    /// <summary>
    /// Text of each grid row in merge order, rebuilt by reinitView; it stays null until reinitView
    /// has run once.
    /// </summary>
    private List<List<string>> _lines;
    /// <summary>
    /// Copies of the raw records from the inbound and outbound sets; these are empty arrays, not
    /// null, when a set is absent.
    /// </summary>
    private rawdata[] _rawin = new rawdata[0];
    private rawdata[] _rawout = new rawdata[0];
    /// <summary>
    /// Rows staged by AddRecord and added to the grid in one call, then set to null, so AddRecord
    /// can only run inside reinitView.
    /// </summary>
    private List<DataGridViewRow> _gridRows;

    /// <summary>
    /// Builds a text grid of _lines.Count + 1 rows, where row 0 holds the headers and row n holds
    /// the nth line; for example, two lines of four cells give a 3 by 4 grid. It depends on _lines,
    /// which only reinitView fills.
    /// </summary>
    public BigGrid GetGrid()
    {
      BigGrid grid = new BigGrid(null);

      grid.Allocate(_lines.Count + 1, _headers.Count);

      int nr = 0;
      int nc = 0;
      for (; nc < _headers.Count; ++nc)
      {
        grid[nr, nc] = _headers[nc];
      }

      foreach (var line in _lines)
      {
        nr++;
        nc = 0;
        for (; nc < line.Count; ++nc)
        {
          grid[nr, nc] = line[nc];
        }
      }

      return grid;
    }

    public ViewRawDataControl(HistogramReportRequest request)
    {
      // InitializeComponent must run first, because the column removals below act on the columns
      // it creates.
      InitializeComponent();

      _request = request;

      _headers = new List<string>();
      _headers.Add(StringResources.STR_Date + "&" + StringResources.STR_Time);
      _headers.Add("Speed");
      _headers.Add("Class");
      _headers.Add("Direction");
      // The header list and the grid columns stay in step: both get the four extra columns only
      // when this setting is on, and AddRecord sizes its cell array by the same setting.
      if (StatsAnalyzerConfig.IncludeSequenceNumbersInRaw)
      {
        _headers.Add("Is Outgoing");
        _headers.Add("Lane");
        _headers.Add("GPS");
        _headers.Add("Sequence");
      }
      else
      {
        this.rawDataGridView.Columns.Remove(IsOutgoing);
        this.rawDataGridView.Columns.Remove(Lane);
        this.rawDataGridView.Columns.Remove(GPS);
        this.rawDataGridView.Columns.Remove(Sequence);
      }

      // With no target records, the grid is left empty and _lines stays null.
      if (request.TotalNumTargetRecords != 0)
      {
        PullData();
        this.reinitView();
        this.UseWaitCursor = false;
        this.Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// This call builds up all the data and recreates the total grid.  Users may
    /// want to use this call in special cases.
    /// </summary>
    public void Reinit()
    {
      // Unlike the Reinit button, this pulls the arrays again, so the date pickers are reset to
      // the full data span and any range the user set is replaced.
      this.PullData();
      this.reinitView();
    }

    private void PullData()
    {
      // Sentinels so that a missing set never wins the min and max below; with no inbound set, the
      // outbound dates are used.
      DateTime inStartTime = DateTime.MaxValue;
      DateTime inStopTime = DateTime.MinValue;
      DateTime outStartTime = DateTime.MaxValue;
      DateTime outStopTime = DateTime.MinValue;
      _rawin = new rawdata[0]; //clear out old data.
      _rawout = new rawdata[0]; //clear out old data.

      if (_request.InboundAnalysisSet != null)
      {
        _rawin = _request.InboundAnalysisSet.RawTgtData.ToArray();
        inStartTime = _request.InboundAnalysisSet.GetTrueDataStartDate();
        inStopTime = _request.InboundAnalysisSet.GetTrueDataEndDate();
      }
      if (_request.OutboundAnalysisSet != null)
      {
        _rawout = _request.OutboundAnalysisSet.RawTgtData.ToArray();
        outStartTime = _request.OutboundAnalysisSet.GetTrueDataStartDate();
        outStopTime = _request.OutboundAnalysisSet.GetTrueDataEndDate();
      }
      // The start picker gets the earlier start and the stop picker the later end; for example,
      // inbound 08:00–17:00 and outbound 07:30–16:00 give 07:30–17:00.
      dateTimePickStartTime.Value = inStartTime < outStartTime ? inStartTime : outStartTime;
      dateTimePickerStopTime.Value = inStopTime > outStopTime ? inStopTime : outStopTime;
    }

    /// <summary>
    /// Runs a two-way merge: inRec and outRec each hold at most one pending record that passed the
    /// filters, and PopulateGridRow emits the earlier one and keeps the other. The output is in
    /// time order only when each array is. For example, with inbound 10:00 and 10:02 and outbound
    /// 10:01, pass one emits 10:00 and pass two emits 10:01. The loop then ends with 10:02 still
    /// held, and the drain loop emits it.
    /// </summary>
    private void reinitView()
    {
      rawdata inRec = null;
      rawdata outRec = null;

      _lines = new List<List<string>>();
      _gridRows = new List<DataGridViewRow>();
      rawDataGridView.Rows.Clear();

      int inIndex = 0;
      int outIndex = 0;

      while (inIndex < _rawin.Length || outIndex < _rawout.Length)
      {
        //First skip to the first unfiltered items
        while (inIndex < _rawin.Length && _rawin[inIndex].IsFiltered) inIndex++;
        while (outIndex < _rawout.Length && _rawout[outIndex].IsFiltered) outIndex++;

        // A new candidate is taken only when none is held. A rejected one makes the loop restart,
        // so the outbound side is not examined until an inbound candidate passes or the inbound
        // array runs out.
        if (inRec == null && (_rawin != null && inIndex < _rawin.Length))
        {
          inRec = _rawin[inIndex];
          //filter dates
          if (checkBoxFilterDate.Checked)
          {
            // Keeps records inside the picker range, with both ends included.
            if (inRec.dt < dateTimePickStartTime.Value || inRec.dt > dateTimePickerStopTime.Value)
            {
              inRec = null;
            }
          }
          //filter speed
          if (inRec != null && checkBoxFilterSpeed.Checked)
          {
            // Keeps only records strictly faster than the threshold, so a speed equal to it is
            // dropped.
            if (inRec.speed <= (float)numericUpDownFilterSpeed.Value)
            {
              inRec = null;
            }
          }

          // The index advances whether or not the record passed, so each record is examined once.
          inIndex++;   //Next item in array
          if (inRec == null) continue; //ignore data
        }
        if (outRec == null && (_rawout != null && outIndex < _rawout.Length))
        {
          outRec = _rawout[outIndex];
          //filter dates
          if (checkBoxFilterDate.Checked)
          {
            if (outRec.dt < dateTimePickStartTime.Value || outRec.dt > dateTimePickerStopTime.Value)
            {
              outRec = null;
            }
          }
          //filter speed
          if (outRec != null && checkBoxFilterSpeed.Checked)
          {
            if (outRec.speed <= (float)numericUpDownFilterSpeed.Value)
            {
              outRec = null;
            }
          }

          outIndex++;   //Next item in array
          if (outRec == null) continue; //ignore data
        }

        this.PopulateGridRow(ref inRec, ref outRec);
      }

      // Emits the records still held after both indexes reached the end; each call clears at least
      // one of them.
      while (inRec != null || outRec != null)
      {
        this.PopulateGridRow(ref inRec, ref outRec);
      }

      // Redraw is switched off around the bulk AddRange, so the grid paints once rather than once
      // per row.
      SendMessage(rawDataGridView.Handle, WM_SETREDRAW, false, 0);
      rawDataGridView.Rows.AddRange(_gridRows.ToArray());
      SendMessage(rawDataGridView.Handle, WM_SETREDRAW, true, 0);
      _gridRows = null; //Set this to null, we no longer need it
      // Row headers show 1-based positions, written after the rows are added because Index is only
      // known then.
      foreach (DataGridViewRow row in rawDataGridView.Rows)
      {
        row.HeaderCell.Value = String.Format("{0}", row.Index + 1);
      }

      rawDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
      rawDataGridView.AutoResizeRowHeadersWidth(DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders);

      rawDataGridView.Refresh();
    }

    /// <summary>
    /// Emits one line for the earlier held record and nulls that reference through ref, so the
    /// other record stays held. With equal timestamps it emits two lines, inbound first, and clears
    /// both.
    /// </summary>
    private void PopulateGridRow(ref rawdata recin, ref rawdata recout)
    {
      List<string> lineList = new List<string>();
      _lines.Add(lineList);

      if (recin != null && recout != null)
      {
        if (recin.dt == recout.dt)
        {
          AddRecord(recin, lineList);

          lineList = new List<string>();
          _lines.Add(lineList);

          AddRecord(recout, lineList);
          recin = null;
          recout = null;
        }
        else
        {
          if (recin.dt < recout.dt)
          {
            AddRecord(recin, lineList);
            recin = null;
          }
          else
          {
            AddRecord(recout, lineList);
            recout = null;
          }
        }
      }
      else if (recin != null)
      {
        AddRecord(recin, lineList);
        recin = null;

      }
      else if (recout != null)
      {
        AddRecord(recout, lineList);
        recout = null;
      }
    }

    /// <summary>
    /// Builds one row's cell values, copies them as strings into lineList for GetGrid, and stages a
    /// grid row made from the same values.
    /// </summary>
    private void AddRecord(rawdata record, List<string> lineList)
    {
      DataGridViewRow row;
      object[] cellValues;
      if (StatsAnalyzerConfig.IncludeSequenceNumbersInRaw)
        cellValues = new object[8];
      else
        cellValues = new object[4];

      row = new DataGridViewRow();

      cellValues[0] = record.dt.ToString();
      cellValues[1] = record.speed.ToString("0.0");
      // Any class other than small or medium is shown as Large.
      if (record.vclass == TARGET_VEHCLASS.VEH_SM)
        cellValues[2] = "Small";
      else if (record.vclass == TARGET_VEHCLASS.VEH_MED)
        cellValues[2] = "Medium";
      else
        cellValues[2] = "Large";
      cellValues[3] = (record.dir == TARGET_DIRECTION.DIR_OUTGOING) ? "Outgoing" : "Incoming";

      if (StatsAnalyzerConfig.IncludeSequenceNumbersInRaw)
      {
        // Is Outgoing and Lane come from direction alone: outgoing gives True and lane 2, anything
        // else gives False and lane 1.
        cellValues[4] = (record.dir == TARGET_DIRECTION.DIR_OUTGOING) ? "True" : "False";
        cellValues[5] = (record.dir == TARGET_DIRECTION.DIR_OUTGOING) ? "2" : "1";
        // Latitude and longitude are rounded and printed to seven decimals, joined by a comma.
        cellValues[6] = String.Format("{0},{1}", Math.Round(record.lat, 7).ToString("F7"), Math.Round(record.lon, 7).ToString("F7"));
        cellValues[7] = record.sequencenumber.ToString();
      }

      for (int i = 0; i < cellValues.Length; ++i)
      {
        if (cellValues[i] != null)
        {
          lineList.Add(cellValues[i].ToString());
        }
        else
        {
          lineList.Add(String.Empty);
        }
      }

      // CreateCells uses the grid's current columns, so the number of values must match the
      // columns left after the constructor's removals.
      row.CreateCells(rawDataGridView, cellValues);
      _gridRows.Add(row);
    }

    private void buttonReinit_Click(object sender, EventArgs e)
    {
      // Filters and merges the arrays already held again, without calling PullData, so the user's
      // date range and speed threshold take effect.
      this.reinitView();
    }

    private void rawDataGridView_Sorted(object sender, EventArgs e)
    {
      // Renumbers the row headers after a sort, so they follow the new display order instead of
      // the merge order.
      if (rawDataGridView != null && rawDataGridView.Rows != null)
      {
        foreach (DataGridViewRow row in rawDataGridView.Rows)
        {
          row.HeaderCell.Value = String.Format("{0}", row.Index + 1);
        }
      }
    }
  }
}
