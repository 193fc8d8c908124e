/*
 * Fills, refreshes and exports the bike-track report form's views. It writes hour-by-day weekly
 * grids through a cube lookup delegate, and rebuilds the monthly and weekly cubes and charts when
 * the lane checklist changes. It also builds a raw-data tab from an SQLite query, copies the shown
 * grid or chart to the clipboard, and gathers chart bitmaps and per-direction report data into a
 * tabbed report viewer. Inbound and outbound work runs side by side, each side guarded by
 * _isIncomingAvailable or _isOutgoingAvailable. m_checkedLanes and m_showList are rebuilt on every
 * checklist change and are the shared lane selection that the cube rebuilds, grids, charts, raw
 * data and export all read.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraReports.UI;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using BelsaRio.StatsAnalyzer.Components;
using BelsaRio.StatsAnalyzer.Components.RawData;
using BelsaRio.DAL;
using BelsaRio.Core;
using BelsaRio.GUICore;
using BelsaRio.Models;
using BelsaRio.Models.Reports;
using BelsaRio.StatsAnalyzer.Controllers;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.StatsAnalyzer.Models.Reports;

namespace BelsaRio.StatsAnalyzer
{
    public partial class BikeTrackReportForm : Form
    {
        #region Private Methods

        // For Monthly Summary and Weekly Daily Tab
        private void genWeeklyData(DataGridView grid, DateTime startdate, BelsaRio.Models.ValueType vt, bool isIncoming)
        {
            // Picks the inbound or outbound weekly cube and hands its GetWeeklyNumber method to
            // the shared grid filler below as the per-hour lookup. The filler also gets the
            // current checked lanes, that direction's week and total labels, and the word
            // "Bicycles" for the total.
            BikeTrackCube cube = isIncoming ? _response.Request.InboundAnalysisSet.WeeklyCube : _response.Request.OutboundAnalysisSet.WeeklyCube;
            genWeeklyData(grid, startdate, vt, m_checkedLanes, cube.GetWeeklyNumber,
                isIncoming ? labelWeeklyCntsWeekInc : labelWeeklyCntsWeekOut, isIncoming ? labelWeeklyTotalInc : labelWeeklyTotalOut, "Bicycles");
        }

        /// <summary>
        /// Fills a weekly hour-by-day grid from getWeeklyNumber; the total label reads "n
        /// vehicleWord". Shared with SpeedLaneReportForm.
        /// </summary>
        internal static void genWeeklyData(DataGridView grid, DateTime startdate, BelsaRio.Models.ValueType vt, List<int> checkedLanes,
            Func<DateTime, int, List<int>, BelsaRio.Models.ValueType, double?> getWeeklyNumber, Label weeklyCountsLabel, Label weeklyTotalLabel, string vehicleWord)
        {
            // Column layout used throughout: column 0 holds the hour label, columns 1 to 6 come
            // from the day loop, column 7 is filled separately, and columns 8 and 9 hold the
            // averages of columns 1–5 and 6–7. Rows 0 to 23 are hours, row 24 holds the column
            // totals and row 25 each column's share of the week's total.
            using ( HRLog.Log.InfoCall() )
                using ( new CWaitCursor() )
                {
                    // Running sum over all seven day columns, used for the total label and as the
                    // denominator of the percentage row. Each value adds its one-decimal rounded
                    // value truncated to an int, so 12.7 adds 12.
                    int totalCount = 0;

                    weeklyCountsLabel.Text = startdate.Date.ToShortDateString();

                    // gray out the Saturday,  and 24-hr columns
                    grid.Columns[6].DefaultCellStyle.BackColor = Color.LightGray;
                    grid.Columns[7].DefaultCellStyle.BackColor = Color.LightGray;

                    //add new rows label data here
                    for ( int i = grid.RowCount; i < 24; i++ )
                    {
                        // Rows are only added until there are 24, so a grid filled earlier keeps
                        // its rows and only gets new values. Hour 7's row is labelled " 7 - 8 ".
                        int currentRow = grid.Rows.Add();
                        grid.Rows[currentRow].Cells[0].Value = " " + i + " - " + (i + 1) + " ";
                    }

                    // Add Total Count rows
                    if ( grid.RowCount < 26 )
                    {
                        // Add Total Count rows
                        int newrow = grid.Rows.Add();
                        // The two totals rows are appended only while the grid has fewer than 26
                        // rows, so a later call finds rows 24 and 25 already there and reuses
                        // them.
                        grid.Rows[newrow].Cells[0].Value = "Totals";
                        grid.Rows[newrow].DefaultCellStyle.BackColor = Color.LightGray;
                        newrow = grid.Rows.Add();
                        grid.Rows[newrow].Cells[0].Value = "% of Total";
                        grid.Rows[newrow].DefaultCellStyle.BackColor = Color.LightGray;
                    }

                    // dow is 8 minus the start's DayOfWeek number (Sunday is 0, Saturday 6), so j
                    // - (8 - dow) below equals j minus that number. For a Monday start dow is 7,
                    // and column j is headed with startdate plus j - 1 days, the same day its data
                    // is read for.
                    int dow = 8 - (int)startdate.DayOfWeek;

                    for ( int j = 1; j < 7; j++ )
                    {
                        grid.Columns[j].HeaderText = startdate.AddDays( ( j - (8 - dow) )).DayOfWeek.ToString() + "\n" + startdate.AddDays( ( j - (8 - dow) )).ToShortDateString();

                        for ( int i = 0; i < 24; i++ )
                        {
                            double? valueDelta;
                            // Column j's data always comes from startdate + (j - 1) days at hour
                            // i, independent of the header arithmetic. A null from the delegate is
                            // shown as the splat marker.
                            var startDateLoc = startdate.Date.AddDays(j - 1);
                            valueDelta = getWeeklyNumber(startDateLoc, i, checkedLanes, vt);

                            // Back colors are set again on every fill: column 6 gray, the other
                            // day columns white.
                            if (j != 6)
                                grid.Rows[i].Cells[j].Style.BackColor = Color.White;
                            else
                                grid.Rows[i].Cells[j].Style.BackColor = Color.LightGray;

                            grid.Rows[i].Cells[j].ToolTipText = string.Empty;
                            if (valueDelta == null)
                                grid.Rows[i].Cells[j].Value = CodeStrings.HARD_Splat;
                            else
                            {
                                // Values are shown rounded to one decimal, so 3.46 displays as 3.5
                                // and adds 3 to totalCount.
                                valueDelta = Math.Round((double)valueDelta, 1);
                                grid.Rows[i].Cells[j].Value = valueDelta;
                                totalCount += (int)valueDelta;
                            }
                        }
                    }

                    //Special Case for the 24 hr column.
                    for ( int i = 0; i < 24; i++ )
                    {
                        // Column 7 shows the seventh day, startdate + 6. Its header is rewritten
                        // with the same text on each pass. For a Monday start, dow - 1 is 6, so
                        // the header and the data day agree.
                        grid.Columns[7].HeaderText = startdate.AddDays( ( dow - 1) ).DayOfWeek.ToString() + "\n" + startdate.AddDays( ( dow - 1) ).ToShortDateString();

                        double? valueDelta = getWeeklyNumber(startdate.Date.AddDays(6), i, checkedLanes, vt);

                        if (valueDelta == null)
                            grid.Rows[i].Cells[7].Value = CodeStrings.HARD_Splat;
                        else
                        {
                            valueDelta = Math.Round((double)valueDelta, 1);
                            grid.Rows[i].Cells[7].Value = valueDelta;
                            totalCount += (int)valueDelta;
                        }
                    }

                    // Update Totals
                    for ( int j = 1; j < 8; j++ )
                    {
                        // Column totals are rebuilt from the displayed cell text, not from the
                        // delegate, so each one-decimal value is truncated to an int before
                        // summing. Splat cells are skipped, and text that fails to parse counts as
                        // 0.
                        int columnTotal = 0;
                        for ( int i = 0; i < 24; i++ )
                        {
                            string cellValue = grid.Rows[i].Cells[j].Value.ToString();
                            if ( cellValue != CodeStrings.HARD_Splat )
                            {
                                double val = 0;
                                double.TryParse(cellValue, out val);
                                columnTotal += (int)val;
                            }
                        }

                        // Example: a column total of 30 with totalCount 120 gives "25%", formatted
                        // with at most one decimal. When totalCount is 0, the share cell gets the
                        // number 0 with no percent sign, so no NaN or infinity appears.
                        grid.Rows[24].Cells[j].Value = columnTotal;
                        if ( totalCount > 0 )
                            grid.Rows[25].Cells[j].Value = string.Format("{0:0.#}", (float)columnTotal / (float)totalCount * 100.0 ) + "%";
                        else
                            grid.Rows[25].Cells[j].Value = 0;
                    }

                    weeklyTotalLabel.Text = totalCount + " " + vehicleWord;

                    // Per hour row, column 8 averages the first five day columns and column 9 the
                    // last two. A NaN or negative result from calcAverage is shown as the splat
                    // marker.
                    for ( int i = 0; i < 24; i++ )
                    {
                        float avg = 0;
                        avg = calcAverage(grid, i, 1, 5);
                        if ( avg >= 0 )
                            grid.Rows[i].Cells[8].Value = string.Format("{0:0.#}", avg);
                        else
                            grid.Rows[i].Cells[8].Value = CodeStrings.HARD_Splat;

                        avg = calcAverage(grid, i, 6, 7);
                        if ( avg >= 0 )
                            grid.Rows[i].Cells[9].Value = string.Format("{0:0.#}", avg);
                        else
                            grid.Rows[i].Cells[9].Value = CodeStrings.HARD_Splat;
                    }

                    // Clears the selection so no cell is left highlighted after the fill.
                    grid.ClearSelection();
                }
        }

        /// <summary>
        /// Averages the numeric cells of one row between two column indexes, inclusive, skipping
        /// splat markers; for example cells 4, splat, 6 average to 5. Each cell's Value must be
        /// non-null because ToString is called on it. With no numeric cell, 0f / 0 yields NaN,
        /// which fails the caller's avg &gt;= 0 test.
        /// </summary>
        internal static float calcAverage(DataGridView datagrid, int rownum, int startcol, int endcol)
        {
            float average = 0;
            int count = 0;
            for ( int i = startcol; i <= endcol; i++ )
                if ( datagrid.Rows[rownum].Cells[i].Value.ToString() != CodeStrings.HARD_Splat )
                {
                    float val = 0;
                    float.TryParse(datagrid.Rows[rownum].Cells[i].Value.ToString(), out val);
                    average += val;
                    count++;
                }

            return average / count;
        }

        /// <summary>
        /// Builds or refreshes the raw-data tab from a query over the request's project, requested
        /// statistics, start and stop dates, checked lanes and direction. Returns at once unless
        /// the request asked to view raw data.
        /// </summary>
        private void CreateRawDataControl()
        {
            if (!_response.Request.ViewRawData)
                return;

            // An existing control is emptied first, so if the query returns null the tab stays in
            // place with no rows.
            if (_rawDataControl != null) _rawDataControl.ClearData();

            DataTable dt = null;
            var adjustLanes = new List<int>();

            // Lane numbers go to the query one lower than in m_checkedLanes, so checked lanes 1
            // and 3 are queried as 0 and 2.
            m_checkedLanes.ForEach((val) => adjustLanes.Add(val - 1));

            // A Seperate direction setting is queried as Merge; any other setting is passed
            // through unchanged.
            dt = SQLiteDAL.Instance.GetBikeTrackRawDataEachForProject(_response.Request.Project.Id, _response.Request.RequestInfo.RequestedStatsInfos, _response.Request.RequestInfo.StartDate, _response.Request.RequestInfo.StopDate, adjustLanes, _response.Request.DirectionsToAnalyze.Equals(BikeTrackDir.Seperate) ? BikeTrackDir.Merge : _response.Request.DirectionsToAnalyze);

            if (dt != null)
            {
                // The control and its tab page are created only on the first non-null result;
                // later calls reuse the control and replace its data.
                if (_rawDataControl != null)
                    _rawDataControl.UpdateData(dt);
                else
                {
                    _rawDataControl = new ViewRawBikeTrackControl(dt, _response.Request.IsMPH);
                    _rawDataControl.Dock = DockStyle.Fill;

                    var pg = new DevExpress.XtraTab.XtraTabPage();
                    pg.Name = StringResources.STR_RawData;
                    pg.Text = pg.Name;
                    pg.Controls.Add(_rawDataControl);

                    // Inserting at Count appends the raw-data page as the last tab of tabControl.
                    tabControl.TabPages.Insert(tabControl.TabPages.Count, pg);
                }
            }
        }

        #endregion Private Methods

        #region Event Handlers

        /// <summary>
        /// CheckedChanged fires both for the button being unchecked and for the one being checked,
        /// so only the newly checked button triggers the inbound monthly update, once per switch.
        /// </summary>
        private void MonthlyDisplayDataRadioButtonsInc_CheckedChanged(object sender, EventArgs e)
        {
            var rb = sender as RadioButton;
            if ( rb != null && rb.Checked )
                UpdateMonthly(true);
        }

        /// <summary>
        /// Same pattern as the monthly handler: only the button that became checked triggers the
        /// inbound weekly update.
        /// </summary>
        private void WeeklyDisplayDataRadioButtonsInc_CheckedChanged(object sender, EventArgs e)
        {
            var rb = sender as RadioButton;
            if ( rb != null && rb.Checked )
                UpdateWeekly(true);
        }

        private void BikeTrackReportForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+C copies the currently shown grid or chart. Any exception from the copy is
            // caught and ignored, so a failure is silent.
            if ( e.KeyCode == Keys.C && e.Control )
            {
                // Copy the grid to the clipboard
                try
                {
                    using ( new CWaitCursor() )
                    {
                        copyToClipboard();
                    }
                }
                catch ( Exception ) { }
            }
        }

        /// <summary>
        /// Probes the grids and volume charts of both directions, then the inbound analysis charts,
        /// then the raw-data control, in a fixed order. A later visible match overwrites an earlier
        /// one in d (grid data) or i (image). Control.Visible reads false when a parent tab page is
        /// hidden, so in practice only controls on the shown tab qualify.
        /// </summary>
        public void copyToClipboard()
        {
            DataObject d = null;
            Image i = null;

            using ( HRLog.Log.InfoCall() )
            {
                if ( dataGridWeeklyViewInc.Visible )
                {
                    // EnableAlwaysIncludeHeaderText makes the copied data include column headers.
                    // GetClipboardContent copies the selected cells, so everything is selected
                    // first and the selection is cleared afterwards.
                    dataGridWeeklyViewInc.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
                    dataGridWeeklyViewInc.SelectAll();
                    d = dataGridWeeklyViewInc.GetClipboardContent();
                    dataGridWeeklyViewInc.ClearSelection();
                }
                if ( dataGridMonthlyAvgsInc.Visible )
                {
                    dataGridMonthlyAvgsInc.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
                    dataGridMonthlyAvgsInc.SelectAll();
                    d = dataGridMonthlyAvgsInc.GetClipboardContent();
                    dataGridMonthlyAvgsInc.ClearSelection();
                }
                if ( chartAvgWeeklyVolsInc.Visible )
                {
                    i = chartAvgWeeklyVolsInc.GetChartBitmap();
                }
                if ( chartDailyVolsInc.Visible )
                {
                    i = chartDailyVolsInc.GetChartBitmap();
                }

                if ( dataGridWeeklyViewOut.Visible )
                {
                    dataGridWeeklyViewOut.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
                    dataGridWeeklyViewOut.SelectAll();
                    d = dataGridWeeklyViewOut.GetClipboardContent();
                    dataGridWeeklyViewOut.ClearSelection();
                }
                if ( dataGridMonthlyAvgsOut.Visible )
                {
                    dataGridMonthlyAvgsOut.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
                    dataGridMonthlyAvgsOut.SelectAll();
                    d = dataGridMonthlyAvgsOut.GetClipboardContent();
                    dataGridMonthlyAvgsOut.ClearSelection();
                }
                if ( chartAvgWeeklyVolsOut.Visible )
                {
                    i = chartAvgWeeklyVolsOut.GetChartBitmap();
                }
                if ( chartDailyVolsOut.Visible )
                {
                    i = chartDailyVolsOut.GetChartBitmap();
                }

                // These chart fields stay null until that chart exists, so each is checked for
                // null before Visible is read.
                if ( _percentileSpeedChartInc != null && _percentileSpeedChartInc.Visible )
                    i = _percentileSpeedChartInc.GetChartBitmap();
                if ( _histogramChartInc != null && _histogramChartInc.Visible )
                    i = _histogramChartInc.GetChartBitmap();
                if ( _countsScatterControlInc != null && _countsScatterControlInc.Visible )
                    i = _countsScatterControlInc.GetChartBitmap();
                if ( _laneScatterChartInc != null && _laneScatterChartInc.Visible )
                    i = _laneScatterChartInc.GetChartBitmap();

                if ( _rawDataControl != null && _rawDataControl.Visible )
                    d = _rawDataControl.GetClipboardContent();

                // Passing true to SetDataObject keeps the data on the clipboard after the
                // application exits. Each clipboard set replaces the previous contents, so when
                // both d and i are found, the image set last is what remains.
                if ( d != null )
                    Clipboard.SetDataObject(d, true);

                if ( i != null )
                    Clipboard.SetImage(i);
            }
        }

        private void TabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Tab changes are ignored until m_bFormLoaded is set, so switching pages during setup
            // does not regenerate charts.
            if ( m_bFormLoaded )
                updateShownChartTabPage();
        }

        // On paste of a chart, need to generate new chart.
        private void updateShownChartTabPage()
        {
            // check that the control is contained within a TabPage
            if ( tabControlIncoming.SelectedTabPage == tabChartWeeklyVolsInc )
            {
                // When the weekly volume chart tab is shown, its week list is synced to
                // listBoxSelectWeekInc's index, then the chart is redrawn with the compare-week
                // checkbox state. The return leaves the whole method when no inbound data exists.
                // Only the inbound tab control is handled here.
                if ( !_isIncomingAvailable ) return;

                listBoxVolChartSelectWeekInc.SelectedIndex = listBoxSelectWeekInc.SelectedIndex;
                updateChartAvgWeekdayVols(checkBoxEnCmpWkVolInc.Checked, true);
            }
            if ( tabControlIncoming.SelectedTabPage == tabChartDailyVolsInc )
            {
                if ( !_isIncomingAvailable ) return;

                listBoxDailyVolChartSelectWeekInc.SelectedIndex = listBoxSelectWeekInc.SelectedIndex;
                // SelectedItem is unboxed to DateTime, so the daily chart's list must have a
                // selected week here; a null selection would throw.
                genChartDailyVols((DateTime)listBoxDailyVolChartSelectWeekInc.SelectedItem, true);
            }
        }

        private void BikeTrackReportForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Aborts the background report thread if it is still running when the form closes.
            if ( report_thd != null && report_thd.IsAlive )
                report_thd.Abort();
        }

        private void ClbLanesAndGroups_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if ( !m_bFormLoaded ) return;

            // Both lists are rebuilt from scratch on every check change. m_showList gets one flag
            // per checklist item, in list order. m_checkedLanes gets the union of lanes from all
            // checked items.
            m_showList.Clear();
            m_checkedLanes.Clear();

            // For each Item in the list...
            foreach ( var item in clbLanesAndGroups.Items )
            {
                int IndexOfListItem = clbLanesAndGroups.Items.IndexOf(item);
                // ItemCheck is raised before the item's state changes, so the item being toggled
                // is judged by e.NewValue, while every other item is judged by its current check
                // state.
                if ( IndexOfListItem == e.Index && e.NewValue != CheckState.Checked )
                {
                    // the item just became unchecked
                    m_showList.Add(false);
                }
                else if ( IndexOfListItem != e.Index && clbLanesAndGroups.GetItemCheckState(IndexOfListItem) != CheckState.Checked )
                {
                    // the item is unchecked
                    m_showList.Add(false);
                }
                else
                {
                    // item is checked
                    m_showList.Add(true);

                    // either get lanes from the lanegroup...
                    if ( item.GetType() == typeof(LaneGroup) )
                    {
                        // A lane group's Lanes text is split on commas and each part converted to
                        // a number, so "1,3" adds lanes 1 and 3. Lanes already collected from
                        // another item are not added twice, and a part that is not a number
                        // throws.
                        foreach ( string lane in ((LaneGroup)item).Lanes.Split(new char[] { ',' }) )
                        {
                            int Temp = Convert.ToInt32(lane);
                            if ( !m_checkedLanes.Contains(Temp) )
                                m_checkedLanes.Add(Temp);
                        }
                    }
                    // or just add that lane
                    else
                    {
                        // Any item that is not a LaneGroup is cast to LaneConfiguration and adds
                        // its single LaneNo.
                        var laneConfig = (LaneConfiguration)item;
                        if ( !m_checkedLanes.Contains(laneConfig.LaneNo) )
                            m_checkedLanes.Add(laneConfig.LaneNo);
                    }
                }
            }

            // Order matters here. The lane filter is set on each available analysis set first.
            // Then the monthly cube is rebuilt before the monthly views are redrawn, and the
            // weekly cube before the weekly views. The charts come last, so every view reads cubes
            // built from the new lane list.
            using ( new CWaitCursor() )
            {
                if ( _isIncomingAvailable )
                    _response.Request.InboundAnalysisSet.SetLaneFilter(m_checkedLanes);
                if ( _isOutgoingAvailable )
                    _response.Request.OutboundAnalysisSet.SetLaneFilter(m_checkedLanes);

                RecalculateMonthlyCube(); // this will add up all the columns of all lanes checked for each ValueType
                if ( _isIncomingAvailable )
                    UpdateMonthly(true);
                if ( _isOutgoingAvailable )
                    UpdateMonthly(false);

                RecalculateWeeklyCube();  // this will add up the columns of all lanes checked for each ValueType
                if ( _isIncomingAvailable )
                    UpdateWeekly(true);
                if ( _isOutgoingAvailable )
                    UpdateWeekly(false);

                RefreshCharts();
            }

            // The raw-data tab is re-queried last with the new lane list, under its own wait
            // cursor.
            using ( new CWaitCursor() )
            {
                // Update the RawData control with the appropriate data.
                CreateRawDataControl();
            }
        }

        /// <summary>
        /// Rebuilds the monthly cube of each available direction for the lanes in m_checkedLanes.
        /// </summary>
        private void RecalculateMonthlyCube()
        {
            if ( _isIncomingAvailable )
                _response.Request.InboundAnalysisSet.MonthlyCube.BuildCubeNoConfig(m_checkedLanes);
            if ( _isOutgoingAvailable )
                _response.Request.OutboundAnalysisSet.MonthlyCube.BuildCubeNoConfig(m_checkedLanes);
        }

        /// <summary>
        /// Rebuilds the weekly cube of each available direction for the lanes in m_checkedLanes.
        /// </summary>
        private void RecalculateWeeklyCube()
        {
            if ( _isIncomingAvailable )
                _response.Request.InboundAnalysisSet.WeeklyCube.BuildCubeNoConfig(m_checkedLanes);
            if ( _isOutgoingAvailable )
                _response.Request.OutboundAnalysisSet.WeeklyCube.BuildCubeNoConfig(m_checkedLanes);
        }

        private void RefreshCharts()
        {
            // One lane-groups string is built up front and passed to every percentile, histogram
            // and lane scatter chart refresh. The counts scatter charts get m_showList instead,
            // the per-item visibility flags.
            string lanegroups = BuildLaneGroupsString();

            // From updateShownChartTabPage
            if ( _isIncomingAvailable )
            {
                // SelectedItem on the daily-volume week lists is unboxed to DateTime, so each
                // available direction needs a selected week before this runs.
                updateChartAvgWeekdayVols(checkBoxEnCmpWkVolInc.Checked, true);
                genChartDailyVols((DateTime)listBoxDailyVolChartSelectWeekInc.SelectedItem, true);
            }
            if ( _isOutgoingAvailable )
            {
                updateChartAvgWeekdayVols(checkBoxEnCmpWkVolOut.Checked, false);
                genChartDailyVols((DateTime)listBoxDailyVolChartSelectWeekOut.SelectedItem, false);
            }

            if ( _percentileSpeedChartInc != null )
                _percentileSpeedChartInc.Refresh(lanegroups, null);

            if ( _histogramChartInc != null )
                _histogramChartInc.Refresh(lanegroups, null);

            if ( _laneScatterChartInc != null )
                _laneScatterChartInc.Refresh(lanegroups, null);

            if ( _countsScatterControlInc != null )
            {
                var axisEndDate = _response.Request.InboundAnalysisSet.GetDataEndDate();

                _countsScatterControlInc.RefreshChart(m_showList);
            }

            if ( _percentileSpeedChartOut != null )
                _percentileSpeedChartOut.Refresh(lanegroups, null);

            if ( _histogramChartOut != null )
                _histogramChartOut.Refresh(lanegroups, null);

            if ( _laneScatterChartOut != null )
                _laneScatterChartOut.Refresh(lanegroups, null);

            if ( _countsScatterControlOut != null )
            {
                _countsScatterControlOut.RefreshChart(m_showList);
            }

            // The volume chart controls are redrawn last, after the regeneration calls above.
            if ( _isIncomingAvailable )
            {
                chartAvgWeeklyVolsInc.Refresh();
                chartDailyVolsInc.Refresh();

                chartAvgWeeklyVolsInc.Refresh();
            }
            if ( _isOutgoingAvailable )
            {
                chartAvgWeeklyVolsOut.Refresh();
                chartDailyVolsOut.Refresh();

                chartAvgWeeklyVolsOut.Refresh();
            }
        }

        private void BikeTrackReportForm_Resize(object sender, EventArgs e)
        {
            // Sizes the rich text box to the sender's size less fixed margins, so an 800 by 600
            // sender gives a 775 by 500 box. sender is cast directly, so it must be a Control.
            Control control = (Control)sender;
            exRichTextBoxInc.Height = control.Height - 100;
            exRichTextBoxInc.Width = control.Width - 25;

            exRichTextBoxInc.Focus();
        }

        /// <summary>
        /// Collects chart bitmaps per direction and turns each direction's analysis into named
        /// reports. It adds rotated bitmap pages for the status chart and GPS map and a raw-data
        /// grid report, then opens all of them in one tabbed viewer keyed by title.
        /// </summary>
        private void ExportButton_Click(object sender, EventArgs e)
        {
            Dictionary<string, XtraReportContainer> masterReports = null;

            Dictionary<string, Image> incoming_Images = null;
            Dictionary<string, Image> outgoing_Images = null;

            Dictionary<string, Image> other_Images = null;

            using ( new CWaitCursor() )
            {
                try
                {
                    // Create a dictionary of images for insertion into our word documents.
                    BuildSummaryPageData();

                    // Summary pages are filled from the cubes before any report is built. The
                    // image dictionaries are created only for available directions, and the chart
                    // captures below write into them by key.
                    if ( _isIncomingAvailable )
                        incoming_Images = new Dictionary<string, Image>();
                    if ( _isOutgoingAvailable )
                        outgoing_Images = new Dictionary<string, Image>();

                    // The two volume chart bitmaps are captured only when the request asked for
                    // analysis. The percentile, histogram, lane scatter and counts charts below
                    // are captured whenever they exist.
                    if ( _response.Request.DoAnalysis )
                    {
                        if ( _isIncomingAvailable || _isOutgoingAvailable )
                        {
                            if ( _isIncomingAvailable )
                            {
                                incoming_Images["WeeklyVolumeChart"] = (Image)chartAvgWeeklyVolsInc.GetChartBitmap();
                                incoming_Images["DailyVolumeChart"] = (Image)chartDailyVolsInc.GetChartBitmap();
                            }
                            if ( _isOutgoingAvailable )
                            {
                                outgoing_Images["WeeklyVolumeChart"] = (Image)chartAvgWeeklyVolsOut.GetChartBitmap();
                                outgoing_Images["DailyVolumeChart"] = (Image)chartDailyVolsOut.GetChartBitmap();
                            }
                        }

                    }
                    if ( _percentileSpeedChartInc != null )
                        incoming_Images["Percentile Speed"] = (Image)_percentileSpeedChartInc.GetChartBitmap();
                    if ( _histogramChartInc != null )
                        incoming_Images["Histogram Chart"] = (Image)_histogramChartInc.GetChartBitmap();
                    if ( _laneScatterChartInc != null )
                        incoming_Images[StringResources.STR_AverageSpeedChart] = (Image)_laneScatterChartInc.GetChartBitmap();
                    if ( _countsScatterControlInc != null )
                        incoming_Images["Vehicle Volumes"] = (Image)_countsScatterControlInc.GetChartBitmap();

                    if ( _percentileSpeedChartOut != null )
                        outgoing_Images["Percentile Speed"] = (Image)_percentileSpeedChartOut.GetChartBitmap();
                    if ( _histogramChartOut != null )
                        outgoing_Images["Histogram Chart"] = (Image)_histogramChartOut.GetChartBitmap();
                    if ( _laneScatterChartOut != null )
                        outgoing_Images[StringResources.STR_AverageSpeedChart] = (Image)_laneScatterChartOut.GetChartBitmap();
                    if ( _countsScatterControlOut != null )
                        outgoing_Images["Vehicle Volumes"] = (Image)_countsScatterControlOut.GetChartBitmap();

                    if ( _chartStatusRecordsControl != null )
                    {
                        // other_Images is created lazily, so it stays null when neither the status
                        // chart nor the GPS map exists.
                        if (other_Images == null)
                            other_Images = new Dictionary<string, Image>();
                        other_Images["Vin Ambient Temp"] = (Image)_chartStatusRecordsControl.GetChartBitmap();
                    }

                    if ( _GPSLocationMap != null )
                    {
                        if (other_Images == null)
                            other_Images = new Dictionary<string, Image>();
                        other_Images["GPS Location"] = (Image)_GPSLocationMap.GetBitmapImageOfGmap();
                    }

                    // Build 2 separate reports for incoming and outgoing, then ONE single raw data report.
                    masterReports = new Dictionary<string, XtraReportContainer>();

                    // Build out exportLaneNos -- now always generated, no matter what block you check
                    var exportLaneIDs = new List<object>();
                    // Every checked checklist item, lane or lane group, is passed to the export as
                    // it is, alongside the flattened m_checkedLanes.
                    foreach ( object item in clbLanesAndGroups.CheckedItems )
                    {
                        exportLaneIDs.Add(item);
                    }

                    if ( _isIncomingAvailable )
                    {
                        var reportInc = new BikeTrackReportDataExport(_response, incoming_Images, m_checkedLanes, exportLaneIDs, true);

                        // Report keys become tab titles. With both directions present, the inbound
                        // "Tally Report" becomes "Tally Results". Other inbound keys get a "Merged
                        // " prefix on a merging request, or the inbound data set name appended
                        // otherwise.
                        foreach ( var report in reportInc.PerformForegroundProcessing(BuildLaneGroupsString()) )
                        {
                            string key;
                            // if both inbound and outbound, don't need direction info on title
                            if ( _isOutgoingAvailable && report.Key.Equals("Tally Report") )
                            {
                                key = "Tally Results";
                            }
                            else if ( _response.Request.IsMerging )
                            {
                                key = string.Format("Merged {0}", report.Key);
                            }
                            else
                            {
                                key = string.Format("{0} {1}", report.Key, _response.Request.InboundAnalysisSet.DataSetName);
                            }
                            masterReports[key] = report.Value;

                        }
                    }

                    if ( _isOutgoingAvailable )
                    {
                        var reportExp = new BikeTrackReportDataExport(_response, outgoing_Images, m_checkedLanes, exportLaneIDs, false);

                        foreach ( var report in reportExp.PerformForegroundProcessing(BuildLaneGroupsString()) )
                        {
                            // Only add in tallies once
                            // if processing outgoing and inbound tally sheets already created, don't create another
                            if ( _isIncomingAvailable && report.Key.Equals("Tally Report") )
                            {
                                continue;
                            }

                            // Outbound keys always get the outbound data set name appended; an
                            // equal key overwrites an earlier entry in the dictionary.
                            string key = string.Format("{0} {1}", report.Key, _response.Request.OutboundAnalysisSet.DataSetName);

                            masterReports[key] = report.Value;
                        }
                    }

                    // For DW/DM there is no in/out
                    if ( !_isIncomingAvailable && !_isOutgoingAvailable )
                    {
                        // With neither direction available, a single export is built from
                        // other_Images, and its result replaces masterReports wholesale.
                        var report = new BikeTrackReportDataExport(_response, other_Images, m_checkedLanes, exportLaneIDs, false);

                        masterReports = report.PerformForegroundProcessing(BuildLaneGroupsString());
                    }

                    // Each extra image is rotated a quarter turn in place, which changes the
                    // bitmap held in other_Images itself. It is then resized with
                    // UIUtility.ResizeImage using its new width and 1050, and wrapped in a
                    // BitmapReport whose document is created before it is stored under the image's
                    // key.
                    if ( other_Images != null && other_Images != null && other_Images.Count > 0 )
                    {
                        foreach ( var image in other_Images )
                        {
                            var orgImage = image.Value;

                            orgImage.RotateFlip(RotateFlipType.Rotate90FlipNone);

                            XtraReport rpt = new BitmapReport(UIUtility.ResizeImage(orgImage, orgImage.Width, 1050));
                            rpt.CreateDocument(false);
                            masterReports[image.Key] = new XtraReportContainer(rpt, null, _response.Request.Project);
                        }
                    }

                    // The raw-data report reuses the grid already shown in the raw-data tab rather
                    // than running the query again.
                    if ( _rawDataControl != null )
                    {
                        BigGrid table = _rawDataControl.GetGrid();
                        var report = new BigGridReport("Raw", false, string.Empty, StringResources.STR_RawData);

                        var rawDataReport = report.Create(table);
                        masterReports[StringResources.STR_RawData] = new XtraReportContainer(rawDataReport, table, _response.Request.Project);
                    }

                    // All reports, keyed by title, go into one viewer titled with the project
                    // name.
                    TabbedReportViewerLite prv = new TabbedReportViewerLite(_response.Request.ProjectName, masterReports);
                    prv.Show();
                }
                catch ( System.Exception ex )
                {
                    // Any exception is only logged, with its message and stack trace; the user
                    // sees no message and no viewer opens.
                    string error = string.Format("SpeedLaneReportForm.exportButton_Click: Exception'{0}' trace={1}", ex.Message, ex.StackTrace);
                    HRLog.Log.Error(error);
                }
            }
        }

        private void BuildSummaryPageData()
        {
            // Copies figures from each available direction's cubes onto its summary page. Start
            // and end times, speeds, vehicle counts, AADT, daily metrics and class counts come
            // from the monthly cube; the fastest bicycle's speed and time come from the weekly
            // cube.
            using ( HRLog.Log.InfoCall() )
            {
                BikeTrackCube monthCube;
                BikeTrackCube weekCube;
                if ( _isIncomingAvailable )
                {
                    monthCube = _response.Request.InboundAnalysisSet.MonthlyCube;
                    weekCube = _response.Request.InboundAnalysisSet.WeeklyCube;

                    _response.SummaryPageInbound.ReportFromStart = monthCube.StartTime;
                    _response.SummaryPageInbound.ReportFromStop = monthCube.EndTime;
                    _response.SummaryPageInbound.AverageSpeed = monthCube.AverageSpeed;
                    _response.SummaryPageInbound.EightyFifthSpeed = monthCube.EightyFifthPctSpeed;
                    _response.SummaryPageInbound.Units = SpeedUnit;
                    // EightyFifthVehicles is 85% of the monthly vehicle count, so 1,000 vehicles
                    // gives 850. Further down, the count is cast to uint, AADT is truncated to an
                    // int, and MeanSpeed gets the same value as AverageSpeed.
                    _response.SummaryPageInbound.EightyFifthVehicles = monthCube.VehicleCount * 0.85;
                    _response.SummaryPageInbound.MaxSpeed = weekCube.FastestBicycle.speed;
                    _response.SummaryPageInbound.MaxSpeedTime = weekCube.FastestBicycle.dt;
                    _response.SummaryPageInbound.TotalVehicles = (uint)monthCube.VehicleCount;
                    _response.SummaryPageInbound.Aadt = (int)monthCube.AADT;
                    _response.SummaryPageInbound.MeanSpeed = monthCube.AverageSpeed;
                    _response.SummaryPageInbound.DailyMetrics = monthCube.DailyMetrics;
                    _response.SummaryPageInbound.ClassCounts = monthCube.ClassCounts;
                }
                if ( _isOutgoingAvailable )
                {
                    monthCube = _response.Request.OutboundAnalysisSet.MonthlyCube;
                    weekCube = _response.Request.OutboundAnalysisSet.WeeklyCube;

                    _response.SummaryPageOutbound.ReportFromStart = monthCube.StartTime;
                    _response.SummaryPageOutbound.ReportFromStop = monthCube.EndTime;
                    _response.SummaryPageOutbound.AverageSpeed = monthCube.AverageSpeed;
                    _response.SummaryPageOutbound.EightyFifthSpeed = monthCube.EightyFifthPctSpeed;
                    _response.SummaryPageOutbound.Units = SpeedUnit;
                    // The outbound page takes the same fields, computed the same way from the
                    // outbound cubes.
                    _response.SummaryPageOutbound.EightyFifthVehicles = monthCube.VehicleCount * 0.85;
                    _response.SummaryPageOutbound.MaxSpeed = weekCube.FastestBicycle.speed;
                    _response.SummaryPageOutbound.MaxSpeedTime = weekCube.FastestBicycle.dt;
                    _response.SummaryPageOutbound.TotalVehicles = (uint)monthCube.VehicleCount;
                    _response.SummaryPageOutbound.Aadt = (int)monthCube.AADT;
                    _response.SummaryPageOutbound.MeanSpeed = monthCube.AverageSpeed;
                    _response.SummaryPageOutbound.DailyMetrics = monthCube.DailyMetrics;
                    _response.SummaryPageOutbound.ClassCounts = monthCube.ClassCounts;
                }
            }
        }

        private void ListBoxDailyVolChartSelectWeekInc_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ( m_bFormLoaded )
            {
                // The chained assignment moves the other two week lists to this list's index.
                // Setting a different SelectedIndex raises that list's SelectedIndexChanged, so
                // the weekly chart handler below can run as well. The daily chart is then redrawn
                // for the synced week.
                listBoxSelectWeekInc.SelectedIndex = listBoxVolChartSelectWeekInc.SelectedIndex = listBoxDailyVolChartSelectWeekInc.SelectedIndex;
                genChartDailyVols((DateTime)listBoxSelectWeekInc.SelectedItem, true);
            }
        }

        private void ListBoxVolChartSelectWeekInc_SelectedIndexChanged(object sender, EventArgs e)
        {
            using ( HRLog.Log.InfoCall() )
            {
                if ( m_bFormLoaded )
                {
                    // Mirrors the daily handler: the other two week lists follow this one's index,
                    // and the weekly average chart is redrawn with the current compare-week
                    // checkbox state.
                    listBoxDailyVolChartSelectWeekInc.SelectedIndex = listBoxSelectWeekInc.SelectedIndex = listBoxVolChartSelectWeekInc.SelectedIndex;
                    updateChartAvgWeekdayVols(checkBoxEnCmpWkVolInc.Checked, true);
                }
            }
        }

        #endregion Event Handlers
    }
}
