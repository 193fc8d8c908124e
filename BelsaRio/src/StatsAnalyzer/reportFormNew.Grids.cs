/*
 * Fills the per-hour summary grids and keeps the week selectors of a traffic report form in step,
 * for inbound and outbound data. Event handlers copy one week list box's index into its sibling
 * lists, then regenerate a grid or a chart for that week; comparison checkboxes enable a
 * multi-select list whose weeks are drawn over the main week. genWeeklyData and genMonthlyData
 * pick a SummaryGrid from the analysis set and hand it to PopulateTheGrid. That method lays out 24
 * hour rows plus Totals and "% of Total" rows, seven day columns and three average columns.
 * handleDataGaps keeps a run counter in the field numnodata between calls.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.Models;
using BelsaRio.Models.Reports;

namespace BelsaRio.StatsAnalyzer
{
    public partial class reportFormNew : Form
    {
        /// <summary>
        /// Runs only when _inbound is set, and reads the display mode from the radio buttons. Only
        /// count mode passes labelWeeklyTotal, so in the speed modes that label keeps the total
        /// from the last count run.
        /// </summary>
        private void updateIncomingWeeklyData()
        {
            if (_inbound)
            {
                SetCursorToWait();
                if (incomingRadioButtonShowCounts.Checked)
                    genWeeklyData(incomingDataGridWeeklyView, labelWeeklyTotal,
                        (DateTime)incomingListBoxSelectWeek.SelectedItem, SummaryReportSelection.Counts, _request.InboundAnalysisSet);
                else if (incomingRadioButtonShowSpeeds.Checked)
                    genWeeklyData(incomingDataGridWeeklyView, null,
                        (DateTime)incomingListBoxSelectWeek.SelectedItem, SummaryReportSelection.Speeds, _request.InboundAnalysisSet);
                else
                    genWeeklyData(incomingDataGridWeeklyView, null,
                        (DateTime)incomingListBoxSelectWeek.SelectedItem, SummaryReportSelection.EightyFifthSpeeds, _request.InboundAnalysisSet);

                // The daily chart's total copies whatever labelWeeklyTotal holds at this point.
                labelDailyChartTotalVol.Text = labelWeeklyTotal.Text;
                // Shows the date selected in the list box, without its time part.
                labelWeeklyCntsWeek.Text = ((DateTime)incomingListBoxSelectWeek.SelectedItem).Date.ToShortDateString();
                SetCursorToDefault();

            }
        }

        /// <summary>
        /// Outbound counterpart of updateIncomingWeeklyData, with the same mode choice and label
        /// handling, guarded by _outbound.
        /// </summary>
        private void UpdateOutgoingWeeklyData()
        {
            if (_outbound)
            {
                SetCursorToWait();
                if (outgoingRadioButtonShowCounts.Checked)
                    genWeeklyData(outgoingDataGridWeeklyView, labelOutboundWeeklyTotal,
                        (DateTime)outgoingListBoxSelectWeek.SelectedItem, SummaryReportSelection.Counts, _request.OutboundAnalysisSet);
                else if (outgoingRadioButtonShowSpeeds.Checked)
                    genWeeklyData(outgoingDataGridWeeklyView, null,
                        (DateTime)outgoingListBoxSelectWeek.SelectedItem, SummaryReportSelection.Speeds, _request.OutboundAnalysisSet);
                else
                    genWeeklyData(outgoingDataGridWeeklyView, null,
                        (DateTime)outgoingListBoxSelectWeek.SelectedItem, SummaryReportSelection.EightyFifthSpeeds, _request.OutboundAnalysisSet);

                labelOutboundDailyChartTotalVol.Text = labelOutboundWeeklyTotal.Text;
                labelOutgoingWeeklyCntsWeek.Text = ((DateTime)outgoingListBoxSelectWeek.SelectedItem).Date.ToShortDateString();
                SetCursorToDefault();
            }

        }

        private void outgoingListBoxSelectWeek_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateOutgoingWeeklyData();
        }

        private void incomingListBoxSelectWeek_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateIncomingWeeklyData();
        }

        private void listBoxChartSelectWeek_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Chained assignment runs right to left, so all three other incoming week lists take
            // the speed chart list's index.
            incomingListBoxDailyVolChartSelectWeek.SelectedIndex = incomingListBoxVolChartSelectWeek.SelectedIndex = incomingListBoxSelectWeek.SelectedIndex =
                incomingListBoxSpeedChartSelectWeek.SelectedIndex;
            updateIncomingChartAvgDailySpdByHr(incomingCheckBoxEnCmpWkSpds.Checked);
        }

        private void outgoingListBoxSpeedChartSelectWeek_SelectedIndexChanged(object sender, EventArgs e)
        {
            outgoingListBoxDailyVolChartSelectWeek.SelectedIndex = outgoingListBoxVolChartSelectWeek.SelectedIndex = outgoingListBoxSelectWeek.SelectedIndex =
                outgoingListBoxSpeedChartSelectWeek.SelectedIndex;
            updateOutgoingChartAvgDailySpdByHr(outgoingCheckBoxEnCmpWkSpds.Checked);
        }

        private void updateIncomingChartAvgDailySpdByHr(bool enableCmp)
        {
            if (_request.InboundAnalysisSet != null)
            {
                // The main week is drawn with the comparison flag false, and each selected
                // comparison week after it with true. The 85th-percentile checkbox is passed to
                // every call.
                genChartAvgDailySpdByHr((DateTime)incomingListBoxSelectWeek.SelectedItem, false, incomingCheckBoxPlot85pctspds.Checked);
                if (enableCmp)
                {
                    var selectedItems =  incomingListBoxCmpWkSpd.SelectedItems;
                    // foreach casts each selected item to DateTime, so the comparison list must
                    // hold only DateTime items.
                    foreach (DateTime selDate in selectedItems)
                    {
                        genChartAvgDailySpdByHr(selDate, true, incomingCheckBoxPlot85pctspds.Checked);
                    }
                }
            }
        }

        /// <summary>
        /// Outbound counterpart of updateIncomingChartAvgDailySpdByHr, reading the outgoing list
        /// boxes and checkboxes.
        /// </summary>
        private void updateOutgoingChartAvgDailySpdByHr(bool enableCmp)
        {
            if (_request.OutboundAnalysisSet != null)
            {
                genChartAvgDailySpdByHr((DateTime)outgoingListBoxSelectWeek.SelectedItem, false, outgoingCheckBoxPlot85pctspds.Checked);
                if (enableCmp)
                {
                    var selectedItems =  outgoingListBoxCmpWkSpd.SelectedItems;
                    foreach (DateTime selDate in selectedItems)
                    {
                        genChartAvgDailySpdByHr(selDate, true, outgoingCheckBoxPlot85pctspds.Checked);
                    }
                }
            }
        }

        /// <summary>
        /// Draws average weekday volumes for the selected week, then, when enableCmp is true, draws
        /// each selected comparison week with the flag true.
        /// </summary>
        private void updateIncomingChartAvgWeekdayVols(bool enableCmp)
        {
            if (_request.InboundAnalysisSet != null)
            {
                genChartAvgWeekdayVols((DateTime)incomingListBoxSelectWeek.SelectedItem, false);
                if (enableCmp)
                {
                    var selectedItems = incomingListBoxCmpWkVol.SelectedItems;
                    foreach (DateTime selDate in selectedItems)
                    {
                        genChartAvgWeekdayVols(selDate, true);
                    }
                }
            }
        }

        /// <summary>
        /// Outbound counterpart of updateIncomingChartAvgWeekdayVols.
        /// </summary>
        private void updateOutgoingChartAvgWeekdayVols(bool enableCmp)
        {
            if (_request.OutboundAnalysisSet != null)
            {
                genChartAvgWeekdayVols((DateTime)outgoingListBoxSelectWeek.SelectedItem, false);
                if (enableCmp)
                {
                    var selectedItems = outgoingListBoxCmpWkVol.SelectedItems;
                    foreach (DateTime selDate in selectedItems)
                    {
                        genChartAvgWeekdayVols(selDate, true);
                    }
                }
            }
        }

        private void listBoxVolChartSelectWeek_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Syncs the other three incoming week lists to the volume chart list's index before
            // redrawing.
            incomingListBoxDailyVolChartSelectWeek.SelectedIndex = incomingListBoxSelectWeek.SelectedIndex = incomingListBoxSpeedChartSelectWeek.SelectedIndex =
                incomingListBoxVolChartSelectWeek.SelectedIndex;
                updateIncomingChartAvgWeekdayVols(incomingCheckBoxEnCmpWkVol.Checked);
        }

        private void outgoingCheckBoxEnCmpWkVol_CheckedChanged(object sender, EventArgs e)
        {
            // Checking enables the comparison list and shows a hint balloon. Unchecking disables
            // the list, and the redraw below then draws only the main week.
            if (outgoingCheckBoxEnCmpWkVol.Checked)
            {
                outgoingListBoxCmpWkVol.Enabled = true;
                // Location is relative to the list box's parent. The balloon is positioned against
                // splitContainer7, so the point is taken in that control's coordinates, 10 pixels
                // right and 3 down.
                Point loc = new Point(outgoingListBoxCmpWkVol.Location.X + 10, outgoingListBoxCmpWkVol.Location.Y + 3);
                toolTip1.IsBalloon = true;
                toolTip1.Active = false;
                toolTip1.Show(string.Empty, this, 2000);
                toolTip1.Active = true;
                toolTip1.Show("Use CTRL + Click to select multiple", splitContainer7, loc, 2000);
            }
            else
                outgoingListBoxCmpWkVol.Enabled = false;

            // Redraws in both branches, so comparison weeks appear or disappear at once.
            updateOutgoingChartAvgWeekdayVols(outgoingCheckBoxEnCmpWkVol.Checked);
        }

        private void outgoingListBoxCmpWkVol_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateOutgoingChartAvgWeekdayVols(outgoingCheckBoxEnCmpWkVol.Checked);
        }

        private void outgoingListBoxVolChartSelectWeek_SelectedIndexChanged(object sender, EventArgs e)
        {
            outgoingListBoxDailyVolChartSelectWeek.SelectedIndex = outgoingListBoxSelectWeek.SelectedIndex = outgoingListBoxSpeedChartSelectWeek.SelectedIndex =
                outgoingListBoxVolChartSelectWeek.SelectedIndex;
            updateOutgoingChartAvgWeekdayVols(outgoingCheckBoxEnCmpWkVol.Checked);
        }

        private void listBoxCmpWkVol_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateIncomingChartAvgWeekdayVols(incomingCheckBoxEnCmpWkVol.Checked);
        }

        /// <summary>
        /// Incoming twin of outgoingCheckBoxEnCmpWkVol_CheckedChanged, with the same enable, hint
        /// and redraw order.
        /// </summary>
        private void checkBoxEnCmpWkVol_CheckedChanged(object sender, EventArgs e)
        {
            if (incomingCheckBoxEnCmpWkVol.Checked)
            {
                incomingListBoxCmpWkVol.Enabled = true;
                Point loc = new Point(incomingListBoxCmpWkVol.Location.X + 10, incomingListBoxCmpWkVol.Location.Y + 3);
                toolTip1.IsBalloon = true;
                toolTip1.Active = false;
                toolTip1.Show(string.Empty, this, 2000);
                toolTip1.Active = true;
                toolTip1.Show("Use CTRL + Click to select multiple", splitContainer7, loc, 2000);
            }
            else
                incomingListBoxCmpWkVol.Enabled = false;

            updateIncomingChartAvgWeekdayVols(incomingCheckBoxEnCmpWkVol.Checked);
        }

        private void listBoxCmpWkSpd_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateIncomingChartAvgDailySpdByHr(incomingCheckBoxEnCmpWkSpds.Checked);
        }

        /// <summary>
        /// Same pattern for the incoming speed comparison list, but the balloon is placed relative
        /// to splitContainer3.
        /// </summary>
        private void checkBoxEnCmpWkSpds_CheckedChanged(object sender, EventArgs e)
        {
            if (incomingCheckBoxEnCmpWkSpds.Checked)
            {
                incomingListBoxCmpWkSpd.Enabled = true;
                Point loc = new Point(incomingListBoxCmpWkSpd.Location.X + 10, incomingListBoxCmpWkSpd.Location.Y + 3);
                toolTip1.IsBalloon = true;
                toolTip1.Active = false;
                toolTip1.Show(string.Empty, this, 2000);
                toolTip1.Active = true;
                toolTip1.Show("Use CTRL + Click to select multiple", splitContainer3, loc, 2000);
            }
            else
                incomingListBoxCmpWkSpd.Enabled = false;

            updateIncomingChartAvgDailySpdByHr(incomingCheckBoxEnCmpWkSpds.Checked);
        }

        /// <summary>
        /// Toggling the 85th-percentile option redraws the speed chart, keeping the current
        /// comparison setting.
        /// </summary>
        private void checkBoxPlot85pctspds_CheckedChanged(object sender, EventArgs e)
        {
            updateIncomingChartAvgDailySpdByHr(incomingCheckBoxEnCmpWkSpds.Checked);
        }

        private void outgoingListBoxCmpWkSpd_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateOutgoingChartAvgDailySpdByHr(outgoingCheckBoxEnCmpWkSpds.Checked);
        }

        /// <summary>
        /// Outbound speed comparison toggle. The hint is again placed relative to splitContainer3.
        /// </summary>
        private void outgoingCheckBoxEnCmpWkSpds_CheckedChanged(object sender, EventArgs e)
        {
            if (outgoingCheckBoxEnCmpWkSpds.Checked)
            {
                outgoingListBoxCmpWkSpd.Enabled = true;
                Point loc = new Point(outgoingListBoxCmpWkSpd.Location.X + 10, outgoingListBoxCmpWkSpd.Location.Y + 3);
                toolTip1.IsBalloon = true;
                toolTip1.Active = false;
                toolTip1.Show(string.Empty, this, 2000);
                toolTip1.Active = true;
                toolTip1.Show("Use CTRL + Click to select multiple", splitContainer3, loc, 2000);
            }
            else
                outgoingListBoxCmpWkSpd.Enabled = false;

            updateOutgoingChartAvgDailySpdByHr(outgoingCheckBoxEnCmpWkSpds.Checked);
        }

        private void outgoingCheckBoxPlot85pctspds_CheckedChanged(object sender, EventArgs e)
        {
            updateOutgoingChartAvgDailySpdByHr(outgoingCheckBoxEnCmpWkSpds.Checked);
        }

        private void listBoxDailyVolChartSelectWeek_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The daily volume chart list drives the other three incoming lists, then the daily
            // volume chart is drawn for the synced week.
            incomingListBoxSelectWeek.SelectedIndex = incomingListBoxSpeedChartSelectWeek.SelectedIndex = incomingListBoxVolChartSelectWeek.SelectedIndex =
                incomingListBoxDailyVolChartSelectWeek.SelectedIndex;
            genInboundChartDailyVols((DateTime)incomingListBoxSelectWeek.SelectedItem);
        }

        private void outgoingListBoxDailyVolChartSelectWeek_SelectedIndexChanged(object sender, EventArgs e)
        {
            outgoingListBoxSelectWeek.SelectedIndex = outgoingListBoxSpeedChartSelectWeek.SelectedIndex = outgoingListBoxVolChartSelectWeek.SelectedIndex =
                outgoingListBoxDailyVolChartSelectWeek.SelectedIndex;
                genOutboundChartDailyVols((DateTime)outgoingListBoxSelectWeek.SelectedItem);
        }

        #region private
        /// <summary>
        /// Averages the cells from startcol to endcol inclusive in one row, skipping cells that
        /// hold CodeStrings.HARD_Splat. For example, "10", HARD_Splat and "20" give sum 30 over 2
        /// cells, so 15. Every cell in the range needs a non-null Value because ToString is called
        /// on it.
        /// </summary>
        private float calcAverage(DataGridView datagrid, int rownum, int startcol, int endcol)
        {
            float sum = 0;
            int cnt = 0;

            for (int i = startcol; i <= endcol; i++)
            {
                if (datagrid.Rows[rownum].Cells[i].Value.ToString() != CodeStrings.HARD_Splat)
                {
                    float tmp = 0;
                    // A value that fails to parse leaves tmp at 0 but is still counted, which
                    // lowers the average.
                    Single.TryParse(datagrid.Rows[rownum].Cells[i].Value.ToString(), out tmp);
                    sum += tmp;
                    cnt++;
                }
            }

            // Float division does not throw: if every cell is HARD_Splat, cnt is 0 and the result
            // is NaN.
            return (float)((float)sum / (float)cnt);
        }

        /// <summary>
        /// Falls back to the earliest available week when startdate has no entry. The grid needs at
        /// least 11 columns because PopulateTheGrid writes up to column 10.
        /// </summary>
        private void genWeeklyData(DataGridView grid, Label countLabel, DateTime startdate, SummaryReportSelection showwhat, HistogramAnalysisSet analysisSet)
        {
            if (analysisSet.WeeklySummaryGrid != null)
            {
                SummaryGrid weeklyGrid;
                try
                {
                    // Any exception from the indexer, such as a missing key, sends control to the
                    // fallback.
                    weeklyGrid = analysisSet.WeeklySummaryGrid[startdate];
                }
                catch
                {
                    // Min over DateTime keys throws InvalidOperationException if the collection is
                    // empty, and nothing here catches that.
                    startdate = analysisSet.WeeklySummaryGrid.Min(kvp => kvp.Key);
                    weeklyGrid = analysisSet.WeeklySummaryGrid[startdate];
                }

                // Columns 6 and 7 are Saturday and Sunday, per the header mapping in
                // PopulateTheGrid.
                grid.Columns[6].DefaultCellStyle.BackColor = Color.LightGray;
                grid.Columns[7].DefaultCellStyle.BackColor = Color.LightGray;

                PopulateTheGrid(grid, countLabel, startdate, showwhat, weeklyGrid, true);
            }
        }

        /// <summary>
        /// Layout is: column 0 for labels, 1 to 7 for days Monday to Sunday, 8 and 9 for averages
        /// of the chosen measure, 10 for the 85th-percentile average. Rows 0 to 23 are hours, 24 is
        /// Totals and 25 is "% of Total". theData is indexed as [selection, day, hour], with the
        /// enum value cast to int as the first index.
        /// </summary>
        private void PopulateTheGrid(DataGridView grid, Label countLabel, DateTime startdate, SummaryReportSelection showwhat, SummaryGrid theData, bool isWeekly)
        {
            int totalVehicles = 0;
            
            double weekly85Max = 0;
            float weeklyAvMax = 0;
            int weeklyAvMaxRow = 0;
            int weeklyAvMaxCol = 0;
            int weeklyMax85Row = 0;

            // Adds only the hour rows that are missing, so repeated calls reuse rows. Row 0 is
            // labelled " 0 - 1 ", row 23 " 23 - 24 ".
            for (int i = grid.RowCount; i < 24; i++)
            {
                int n = grid.Rows.Add();
                grid.Rows[n].Cells[0].Value = " " + i + " - " + (i + 1) + " ";
            }


            // On a grid that starts empty, the first call ends at 26 rows and later calls add no
            // more rows.
            if (grid.RowCount < 26)
            {
                int n = grid.Rows.Add();
                grid.Rows[n].Cells[0].Value = "Totals";
                grid.Rows[n].DefaultCellStyle.BackColor = Color.LightGray;
                n = grid.Rows.Add();
                grid.Rows[n].Cells[0].Value = "% of Total";
                grid.Rows[n].DefaultCellStyle.BackColor = Color.LightGray;
            }

            //Determine what days the Sunday - Saturday are
            int daysuntilsunday = 8 - (int)startdate.DayOfWeek;

            // daysuntilsunday is 8 minus DayOfWeek, so the header offset c - (8 - daysuntilsunday)
            // reduces to c - DayOfWeek. For a Wednesday start (3), column 1 is two days earlier, a
            // Monday, and column 7 is four days later, a Sunday. Headers change only in weekly
            // mode.
            for (int c = 1; c <= 7; c++)
            {
                if (isWeekly)
                    grid.Columns[c].HeaderText = startdate.AddDays(c - (8 - daysuntilsunday)).DayOfWeek.ToString() + "\n" + startdate.AddDays(c - (8 - daysuntilsunday)).ToShortDateString();

                for (int r = 0; r < 24; r++)
                {
                    // Resets each hour cell's colour and tooltip, so no styling from an earlier
                    // fill is left behind.
                    if (c != 6 && c != 7)
                        grid.Rows[r].Cells[c].Style.BackColor = Color.White;
                    else
                        grid.Rows[r].Cells[c].Style.BackColor = Color.LightGray;

                    grid.Rows[r].Cells[c].ToolTipText = string.Empty;

                    // A null entry shows the HARD_Splat marker. Counts are stored as they are.
                    // Speeds and 85th values above zero are formatted with "0.#", so 42.46 becomes
                    // "42.5" and 40.0 becomes "40", while zero or negative values show the integer
                    // 0.
                    if (showwhat == SummaryReportSelection.Counts)
                    {
                        //Data Count
                        if (theData[(int) SummaryReportSelection.Counts, c-1, r] == null)
                            grid.Rows[r].Cells[c].Value = CodeStrings.HARD_Splat;
                        else
                            grid.Rows[r].Cells[c].Value = theData[(int)SummaryReportSelection.Counts, c - 1, r];
                    }
                    else if (showwhat == SummaryReportSelection.Speeds)
                    {
                        //Average speeds
                        if (theData[(int) SummaryReportSelection.Speeds, c-1, r] == null)
                            grid.Rows[r].Cells[c].Value = CodeStrings.HARD_Splat;
                        else
                        {
                            if (theData[(int) SummaryReportSelection.Speeds, c-1, r] > 0)
                                grid.Rows[r].Cells[c].Value = string.Format("{0:0.#}",theData[(int) SummaryReportSelection.Speeds, c-1, r]);
                            else
                                grid.Rows[r].Cells[c].Value = 0;
                        }
                    }
                    else
                    {
                        if (theData[(int) SummaryReportSelection.EightyFifthSpeeds, c - 1, r] == null)
                            grid.Rows[r].Cells[c].Value = CodeStrings.HARD_Splat;
                        else
                        {
                            if (theData[(int)SummaryReportSelection.EightyFifthSpeeds, c - 1, r] > 0)
                                grid.Rows[r].Cells[c].Value = string.Format("{0:0.#}", theData[(int)SummaryReportSelection.EightyFifthSpeeds, c - 1, r]);
                            else
                                grid.Rows[r].Cells[c].Value = 0;
                        }
                    }
                }
            }

            // Totals apply only to counts. In speed modes both summary rows are blanked.
            for (int i = 1; i < 8; ++i)
            {
                if (showwhat == SummaryReportSelection.Counts)
                {
                    // A null total leaves the cell with no value and is left out of totalVehicles.
                    grid.Rows[24].Cells[i].Value = theData.Totals[i - 1];
                    if (theData.Totals[i - 1] != null)
                        totalVehicles += (int)theData.Totals[i - 1] ;
                    // A null percentage becomes 0, so 12.345 shows "12.3%" and null shows "0%".
                    grid.Rows[25].Cells[i].Value = string.Format("{0:0.#}",theData.PercentOfTotal[i - 1] ?? 0) + "%";
                }
                else
                {
                    grid.Rows[24].Cells[i].Value = string.Empty;
                    grid.Rows[25].Cells[i].Value = string.Empty;
                }
            }

            // countLabel is null in the speed modes, so the label keeps its previous text.
            if (countLabel != null)
                countLabel.Text = totalVehicles + " Vehicles";

            // Columns 8 and 9 follow showwhat, while column 10 always shows the first
            // 85th-percentile average. A null average becomes 0 and is shown as "0"; only a
            // negative stored value shows HARD_Splat.
            for (int r = 0; r < 24; ++r)
            {
                double tmpVal = 0;
                tmpVal = theData.Averages[(int)showwhat, 0, r] ?? 0;
                if (tmpVal >= 0)
                    grid.Rows[r].Cells[8].Value = string.Format("{0:0.#}", tmpVal);
                else
                    grid.Rows[r].Cells[8].Value = CodeStrings.HARD_Splat;

                tmpVal = theData.Averages[(int)showwhat, 1, r] ?? 0;
                if (tmpVal >= 0)
                    grid.Rows[r].Cells[9].Value = string.Format("{0:0.#}", tmpVal);
                else
                    grid.Rows[r].Cells[9].Value = CodeStrings.HARD_Splat;

                tmpVal = theData.Averages[(int)SummaryReportSelection.EightyFifthSpeeds, 0, r] ?? 0;
                if (tmpVal >= 0)
                {
                    grid.Rows[r].Cells[10].Value = string.Format("{0:0.#}", tmpVal);
                    grid.Rows[r].Cells[10].Style.BackColor = Color.White;
                    grid.Rows[r].Cells[10].ToolTipText = string.Empty;
                    // Strict greater-than keeps the earliest hour when two hours tie for the
                    // highest value.
                    if (tmpVal > weekly85Max)
                    {
                        weekly85Max = tmpVal;
                        weeklyMax85Row = r;
                    }
                }
                else
                    grid.Rows[r].Cells[10].Value = CodeStrings.HARD_Splat;
            }

            // The highlight is skipped when every 85th value is zero, null or negative.
            if (weekly85Max > 0)
            {
                grid.Rows[weeklyMax85Row].Cells[10].Style.BackColor = Color.Orange;
                grid.Rows[weeklyMax85Row].Cells[10].ToolTipText = "Highest 85th percentile speed at this time";
            }

            if (weeklyAvMax > 0)
            {
                grid.Rows[weeklyAvMaxRow].Cells[weeklyAvMaxCol].Style.BackColor = Color.Orange;
                grid.Rows[weeklyAvMaxRow].Cells[weeklyAvMaxCol].ToolTipText = "Highest average speed at this time";

            }

          
            // Clears the selection so no cell shows as selected after the refill.
            grid.ClearSelection();
        }

        /// <summary>
        /// Unlike genWeeklyData there is no fallback: the lookup uses month itself as the key, so
        /// it must match the stored key exactly, time included. isWeekly is false, so the day
        /// headers are left as they were.
        /// </summary>
        private void genMonthlyData(DataGridView grid, Label countLabel, DateTime month, SummaryReportSelection showwhat, HistogramAnalysisSet analysisSet)
        {
            if (analysisSet.MonthlySummaryGrid != null)
            {
                DateTime startdate = new DateTime(month.Year, month.Month, 1);
                DateTime endate = new DateTime(month.Year, month.Month, DateTime.DaysInMonth(month.Year, month.Month));
                endate = endate.AddDays(1);


                grid.Columns[6].DefaultCellStyle.BackColor = Color.LightGray;
                grid.Columns[7].DefaultCellStyle.BackColor = Color.LightGray;

                SummaryGrid monthlyGrid = analysisSet.MonthlySummaryGrid[month];

                PopulateTheGrid(grid, countLabel, startdate, showwhat, monthlyGrid, false);
            }
        }

        /// <summary>
        /// Adds an hour and cuts back to the whole hour, giving the start of the next hour. For
        /// example, 10:15 gives 11:00, and 10:00 exactly also gives 11:00. The result's Kind is
        /// Unspecified.
        /// </summary>
        public static DateTime Get1sthr(DateTime startdate)
        {
            DateTime cDate;
            cDate = new DateTime();

            cDate = startdate.AddHours(1);
            return new DateTime(cDate.Year, cDate.Month, cDate.Day, cDate.Hour, 0, 0, 0);
        }

        /// <summary>
        /// Midnight of the following day. For example, 31 Jan 23:59 gives 1 Feb 00:00.
        /// </summary>
        private DateTime get1stday(DateTime startdate)
        {
            DateTime cDate;
            cDate = new DateTime();

            cDate = startdate.AddDays(1);
            return new DateTime(cDate.Year, cDate.Month, cDate.Day, 0, 0, 0, 0);
        }

        /// <summary>
        /// numnodata counts consecutive empty or null inputs across calls, and data resets it. The
        /// else-if increments it a second time, so gaps 1 and 2 return the timestamp with "**No
        /// Data**", gaps 3 and 4 return a dotted line, and gap 5 onward returns an empty string.
        /// </summary>
        private string handleDataGaps(string dtstampstr, string datastr)
        {
            // The empty-string test comes first, but a null datastr still fails the second test
            // and takes the gap branch without throwing.
            if (datastr != string.Empty && datastr != null)
            {
                numnodata = 0;
                
                return dtstampstr + datastr;
            }
            else
            { 
                if(numnodata++ < 2)
                    return dtstampstr + "\t\t\t**No Data**\n";
                else if(numnodata++ < 6)
                    return "\t\t\t\t\t\t     .......\n";
            }
            return string.Empty; 
        }

        #endregion

        /// <summary>
        /// Wraps the insert and the scroll in one delegate, so both run together through
        /// PerformSafelyInvoke.
        /// </summary>
        private void InsertTextWithInvokeInRichTextBox(RichTextBoxPrintCtrl.RichTextBoxPrintCtrl richTextBox, string str, Font fnt, Khendys.Controls.RtfColor color)
        {
            CrossThreadExtensions.PerformSafelyInvoke(richTextBox, () =>
            {
                richTextBox.InsertTextAsRtf(str, fnt, color);
                richTextBox.ScrollToCaret();
            });
        }
    }

}
