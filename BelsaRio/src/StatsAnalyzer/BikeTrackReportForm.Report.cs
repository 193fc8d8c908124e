/*
 * Builds the report views for the inbound and outbound data sets of a bike-track analysis: spline
 * charts of average hourly volume per lane and lane group for a chosen week, an hour-by-weekday
 * grid of monthly values with totals and shares, and a long formatted text report. The chart and
 * grid paths read the selected week, month and value-type radio buttons. The text report runs on a
 * worker thread started by genReportInThread, which sets the shared textBox field to one rich text
 * box before each genreport call. Every report line goes through AddLine into
 * InsertTextWithInvokeInRichTextBox, which marshals the write onto the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using dotnetCHARTING.WinForms;
using Khendys.Controls;
using BelsaRio.Models;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.Models.Reports;
using BelsaRio.Core;
using BelsaRio.GUICore;

namespace BelsaRio.StatsAnalyzer
{
    public partial class BikeTrackReportForm : Form
    {
        #region Graphs

        /// <summary>
        /// Draws one week's average hourly counts on the inbound or outbound chart. When addchart
        /// is true, the existing series are kept, so several weeks can be overlaid, each told apart
        /// by the date in its legend entry.
        /// </summary>
        void PopulateWeeklyChart(DateTime week, bool addchart, BikeTrackCube weeklyCube, bool isIncoming)
        {
            using (var log = BelsaRio.Core.HRLog.Log.InfoCall())
            {
                // Maps each lane number from 1 to MaxLane to 24 hourly averages. Each average
                // covers only the days that have a cell. For example, cells with 10, 20 and 30
                // records on three of the seven days give 60 / 3 = 20, because days without data
                // do not pull the value down.
                Dictionary<int, double[]> lane2Averages = new Dictionary<int, double[]>();
                for (int l = 1; l <= weeklyCube.MaxLane; l++)
                {
                    lane2Averages[l] = new double[24];
                    for (int hourNo = 0; hourNo < 24; hourNo++)
                    {
                        double valTotal = 0;
                        double weekWithData = 0;
                        for (int day = 0; day < 7; day++)
                        {
                            BikeTrackCell cell = weeklyCube.GetBikeTrackCell(week.AddDays(day), hourNo, l);
                            if (cell != null)
                            {
                                valTotal += cell.noOfRecords;
                                weekWithData++;
                            }
                        }

                        // An hour with no data on any of the seven days is plotted as 0.
                        if (weekWithData > 0)
                            lane2Averages[l][hourNo] = (valTotal / weekWithData);
                        else
                            lane2Averages[l][hourNo] = 0;
                    }
                }
                Chart chart = null;
                if (isIncoming)
                    chart = this.chartAvgWeeklyVolsInc;
                else
                    chart = this.chartAvgWeeklyVolsOut;
                if (!addchart)
                    chart.SeriesCollection.Clear();
                chart.Application = "YOUR_DOTNETCHARTING_APPLICATION_KEY";
                SeriesCollection sc = new SeriesCollection();
                string datasetName = isIncoming ? _response.Request.InboundAnalysisSet.DataSetName : _response.Request.OutboundAnalysisSet.DataSetName;
                chart.Title = datasetName + ":Average Hourly Volume for Week of " + week.ToShortDateString();
                chart.TitleBox.Position = TitleBoxPosition.FullTop;
                chart.TitleBox.Label.Alignment = StringAlignment.Center;
                chart.Type = ChartType.Combo;
                chart.DefaultSeries.Type = SeriesType.Spline;
                chart.DefaultSeries.DefaultElement.Transparency = 20;
                chart.TempDirectory = "temp";
                chart.ChartArea.Label = new dotnetCHARTING.WinForms.Label(_response.Request.Project.Name + "\n" + _response.Request.Project.ProjectNotes + "\nAverage Weekly Volumes");


                // Holds the 24 hourly values for every series that can be shown. Lanes are keyed
                // by their NoStr, and lane groups are added below under "G" plus the group number.
                Dictionary<string, List<double>> lane2Have = new Dictionary<string, List<double>>();

                foreach (LaneConfiguration lc in _response.Request.LaneConfiguration)
                {
                    lane2Have[lc.NoStr] = new List<double>();
                    // A configured lane that the cube has no averages for still gets a flat row of
                    // 24 zeros, so lookups by NoStr succeed later.
                    if (lane2Averages.ContainsKey(lc.LaneNo))
                        lane2Have[lc.NoStr].AddRange(lane2Averages[lc.LaneNo]);
                    else
                    {
                        double[] blank = new double[24];
                        for (int i = 0; i < 24; i++)
                        {
                            blank[i] = 0;
                        }
                        lane2Have[lc.NoStr].AddRange(blank);
                    }
                }

                // Each group series is the hour-by-hour sum of its member lanes' series.
                foreach (LaneGroup lg in _response.Request.LaneGroups)
                {
                    // Get this group out
                    string laneStr = lg.Lanes;
                    // Strips all spaces from the lane list before splitting it on commas, so "1,
                    // 3" becomes the tokens "1" and "3".
                    while (laneStr.Contains(" "))
                    {
                        laneStr = laneStr.Replace(" ", String.Empty);
                    }
                    if (!string.IsNullOrEmpty(laneStr))
                    {
                        List<double> gSum = new List<double>();
                        foreach (string l in laneStr.Split(','))
                        {
                            // Each token is read as a 1-based position in LaneConfiguration, not
                            // as a lane number. The token "3" picks the third configured lane's
                            // series.
                            List<double> lsum = lane2Have[_response.Request.LaneConfiguration[Convert.ToInt16(l) - 1].NoStr];
                            for (int i = 0; i < lsum.Count; i++)
                            {
                                // The first member lane is copied into gSum whole, and the loop
                                // breaks. Every later member is added element by element. This way
                                // gSum always has the same length as a lane series, which is 24.
                                if (gSum.Count == 0)
                                {
                                    gSum.AddRange(lsum);
                                    break;
                                }
                                else
                                {
                                    gSum[i] += lsum[i];
                                }
                            }
                        }
                        lane2Have["G" + lg.GroupNumber] = gSum;
                    }
                }

                // m_showList and m_hideShowList are indexed in parallel. A true flag at index i
                // shows the series keyed by m_hideShowList[i], labelled through m_nameMap.
                for (int i = 0; i < m_showList.Count; i++)
                {
                    if (m_showList[i])
                    {
                        Series s = BuildSeries(lane2Have[m_hideShowList[i]]);
                        s.LegendEntry.Value = String.Format("{0} ({1})", m_nameMap[m_hideShowList[i]], week.ToShortDateString());
                        sc.Add(s);
                    }
                }

                chart.SeriesCollection.Add(sc);
                chart.XAxis.Maximum = 23;
                chart.XAxis.MinorTicksPerInterval = 1;
                chart.XAxis.MinorInterval = 1;
                chart.XAxis.Interval = 1;
                chart.XAxis.ShowGrid = true;
                chart.XAxis.Label.Text = "Hour";
                chart.YAxis.Label.Text = "Vehicles/Hour";
                chart.DefaultSeries.LegendEntry.Visible = true;
                chart.Refresh();
            }
        }

        /// <summary>
        /// Turns 24 hourly values into chart elements. Each element's X is hour + 0.5, so hour 7's
        /// value sits at 7.5, the middle of its hour slot. The list must hold at least 24 values,
        /// because indexes 0 to 23 are read.
        /// </summary>
        static Series BuildSeries(List<double> averages)
        {
            using (var log = BelsaRio.Core.HRLog.Log.InfoCall())
            {
                Series newSeries = new Series();

                for (int hour = 0; hour < 24; hour++)
                {
                    Element myElement = new Element();
                    myElement.Name = "Element " + hour;
                    myElement.YValue = averages[hour];
                    myElement.XValue = hour + 0.5;
                    newSeries.Elements.Add(myElement);
                }
                return newSeries;
            }
        }
        #endregion
        #region Monthly

        /// <summary>
        /// Refreshes the monthly grid for one direction. It does nothing if that direction has no
        /// data or if none of the three value-type radio buttons is checked.
        /// </summary>
        void UpdateMonthly(bool isIncoming)
        {
            if (isIncoming)
            {
                if (!_isIncomingAvailable)
                    return;
                if (rbMth85SpeedInc.Checked)
                    updateMonthlyData(BelsaRio.Models.ValueType.EigthyFivePercentSpeed, true);
                else if (rbMthAvgSpdInc.Checked)
                    updateMonthlyData(BelsaRio.Models.ValueType.AverageSpeed, true);
                else if (rbMthCountsInc.Checked)
                    updateMonthlyData(BelsaRio.Models.ValueType.LaneCount, true);
            }
            else
            {
                if (!_isOutgoingAvailable)
                    return;
                if (rbMth85SpeedOut.Checked)
                    updateMonthlyData(BelsaRio.Models.ValueType.EigthyFivePercentSpeed, false);
                else if (rbMthAvgSpdOut.Checked)
                    updateMonthlyData(BelsaRio.Models.ValueType.AverageSpeed, false);
                else if (rbMthCountsOut.Checked)
                    updateMonthlyData(BelsaRio.Models.ValueType.LaneCount, false);
            }
        }

        /// <summary>
        /// Reads the month stored in the selected list item and passes that direction's grid and
        /// its MonthlyCube.GetMonthlyNumber method to genMonthlyData. The wait cursor shows while
        /// the grid is filled.
        /// </summary>
        void updateMonthlyData(BelsaRio.Models.ValueType vt, bool isIncoming)
        {
            using (var log = BelsaRio.Core.HRLog.Log.InfoCall())
            {
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                if (isIncoming)
                {
                    ItemObject selected = listBoxSelectMonthInc.SelectedItem as ItemObject;
                    genMonthlyData((DateTime)selected.ValueOfKey, vt, dataGridMonthlyAvgsInc, m_checkedLanes, _response.Request.InboundAnalysisSet.MonthlyCube.GetMonthlyNumber);
                }
                else
                {
                    ItemObject selected = listBoxSelectMonthOut.SelectedItem as ItemObject;
                    genMonthlyData((DateTime)selected.ValueOfKey, vt, dataGridMonthlyAvgsOut, m_checkedLanes, _response.Request.OutboundAnalysisSet.MonthlyCube.GetMonthlyNumber);
                }

                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Fills a grid of 24 hour rows plus a Totals row and a "% of Total" row. Columns 1 to 6
        /// are Monday to Saturday, column 7 is Sunday, column 8 is the weekday average and column 9
        /// is the weekend average. getMonthlyNumber returns null when a day and hour has no value,
        /// and that cell then shows CodeStrings.HARD_Splat.
        /// </summary>
        internal static void genMonthlyData(DateTime month, BelsaRio.Models.ValueType vt, DataGridView grid, List<int> checkedLanes,
            Func<DateTime, DayOfWeek, int, List<int>, BelsaRio.Models.ValueType, double?> getMonthlyNumber)
        {
            using (var log = BelsaRio.Core.HRLog.Log.InfoCall())
            {
                int monthTotal = 0;

                // Adds only the hour rows that are missing and labels them " h - h+1 ". Together
                // with the RowCount check below, this lets the same grid be filled again for
                // another month without adding duplicate rows.
                for (int h = grid.RowCount; h < 24; h++)
                {
                    int rowid = grid.Rows.Add();
                    grid.Rows[rowid].Cells[0].Value = " " + h + " - " + (h + 1) + " ";
                }

                // Rows 24 and 25 must exist before the totals are written. They are added only
                // while the grid has fewer than 26 rows.
                if (grid.RowCount < 26)
                {
                    int rowid = grid.Rows.Add();
                    grid.Rows[rowid].Cells[0].Value = "Totals";
                    grid.Rows[rowid].DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;

                    rowid = grid.Rows.Add();
                    grid.Rows[rowid].Cells[0].Value = "% of Total";
                    grid.Rows[rowid].DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
                }

                // The casts of d from 1 to 6 give DayOfWeek Monday to Saturday, so each weekday
                // lands in its own column. Sunday, which is 0, is handled in the next loop and
                // placed in column 7.
                for (int d = 1; d < 7; d++)
                {
                    // get hourly average
                    for (int hour = 0; hour < 24; hour++)
                    {
                        double? hourlyAverage = getMonthlyNumber(month, (DayOfWeek)d, hour, checkedLanes, vt);
                        // Saturday's cells in column 6 are shaded gray and the other weekdays
                        // white. This resets any color a cell was given earlier.
                        if (d != 6)
                            grid.Rows[hour].Cells[d].Style.BackColor = System.Drawing.Color.White;
                        else
                            grid.Rows[hour].Cells[d].Style.BackColor = System.Drawing.Color.LightGray;
                        grid.Rows[hour].Cells[d].ToolTipText = String.Empty;
                        if (!hourlyAverage.HasValue)
                            grid.Rows[hour].Cells[d].Value = CodeStrings.HARD_Splat;
                        else
                        {
                            // Values are rounded to one decimal place for display. The month total
                            // adds only the whole part, so 12.76 shows as 12.8 and adds 12.
                            hourlyAverage = Math.Round(hourlyAverage.Value, 1);
                            grid.Rows[hour].Cells[d].Value = hourlyAverage;

                            monthTotal += (int)(hourlyAverage);
                        }
                    }
                }


                for (int hour = 0; hour < 24; hour++)
                {
                    double? hourlyAverage = getMonthlyNumber(month, DayOfWeek.Sunday, hour, checkedLanes, vt);
                    if (!hourlyAverage.HasValue)
                        grid.Rows[hour].Cells[7].Value = CodeStrings.HARD_Splat;
                    else
                    {
                        hourlyAverage = Math.Round(hourlyAverage.Value, 1);
                        grid.Rows[hour].Cells[7].Value = hourlyAverage;

                        monthTotal += (int)(hourlyAverage);
                    }
                }


                // Adds up each day column by parsing the displayed cell text back into a number,
                // truncating each value and skipping HARD_Splat cells. This needs every cell in
                // rows 0 to 23 of columns 1 to 7 to be filled, which the two loops above ensure.
                for (int d = 1; d < 8; d++)
                {
                    int total = 0;

                    for (int h = 0; h < 24; h++)
                    {
                        string val = grid.Rows[h].Cells[d].Value.ToString();
                        if (val != CodeStrings.HARD_Splat)
                        {
                            double temp = 0;
                            Double.TryParse(val, out temp);
                            total += (int)temp;
                        }
                    }
                    grid.Rows[24].Cells[d].Value = total;

                    // The share is the column total over the month total, shown with at most one
                    // decimal. For example, 50 out of 400 gives "12.5%". When the month total is
                    // 0, the cell shows 0.
                    if (monthTotal > 0)
                        grid.Rows[25].Cells[d].Value = String.Format("{0:0.#}", (float)total / (float)monthTotal * 100.0) + "%";
                    else
                        grid.Rows[25].Cells[d].Value = 0;
                }


                // calcAverage covers columns 1 to 5 for weekdays and columns 6 to 7 for the
                // weekend. A negative result is shown as HARD_Splat instead of a number.
                for (int h = 0; h < 24; h++)
                {
                    float averageWD = 0;
                    averageWD = calcAverage(grid, h, 1, 5);
                    if (averageWD >= 0)
                        grid.Rows[h].Cells[8].Value = String.Format("{0:0.#}", averageWD);
                    else
                        grid.Rows[h].Cells[8].Value = CodeStrings.HARD_Splat;

                    float averageWN = 0;
                    averageWN = calcAverage(grid, h, 6, 7);
                    if (averageWN >= 0)
                        grid.Rows[h].Cells[9].Value = String.Format("{0:0.#}", averageWN);
                    else
                        grid.Rows[h].Cells[9].Value = CodeStrings.HARD_Splat;
                }

                grid.ClearSelection();
                grid.Columns[6].DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
                grid.Columns[7].DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;
            }
        }
        # endregion

        #region Report

        /// <summary>
        /// Runs genreport for each available direction on a new thread while both report boxes are
        /// disabled. Each box is enabled again once its report finishes. isGeneratingReportInThread
        /// and report_thd are reset in the finally block, however the thread ends.
        /// </summary>
        void genReportInThread()
        {
            isGeneratingReportInThread = true;
            exRichTextBoxInc.Enabled = false;
            exRichTextBoxOut.Enabled = false;
            report_thd = new Thread(
                        () =>
                        {
                            try
                            {
                                if (_isIncomingAvailable)
                                {
                                    // textBox must point at the target box before genreport runs,
                                    // because every AddLine and insert call writes to whatever
                                    // textBox currently refers to.
                                    textBox = exRichTextBoxInc;
                                    genreport(true);
                                    if (textBox.InvokeRequired)
                                        textBox.Invoke(new MethodInvoker(() => { textBox.Enabled = true; }));
                                }
                                if (_isOutgoingAvailable)
                                {
                                    textBox = exRichTextBoxOut;
                                    genreport(false);
                                    if (textBox.InvokeRequired)
                                        textBox.Invoke(new MethodInvoker(() => { textBox.Enabled = true; }));
                                }
                            }
                            catch (ThreadAbortException)
                            {
                                // The form was closed while the report ran; nothing to show.
                            }
                            catch (Exception ex)
                            {
                                // On an error, the box being written is enabled again and the
                                // message is shown on the UI thread. Any failure of that Invoke
                                // itself is swallowed so the thread can still reach the finally
                                // block.
                                try
                                {
                                    textBox.Invoke(new MethodInvoker(() =>
                                    {
                                        textBox.Enabled = true;
                                        MessageBox.Show(this, ex.Message, this.Text);
                                    }));
                                }
                                catch { }
                            }
                            finally
                            {
                                isGeneratingReportInThread = false;
                                report_thd = null;
                            }

                        });
            report_thd.Start();
        }

        /// <summary>
        /// Writes the full report for one direction into textBox. The sections are a header, speed
        /// figures, bicycle totals, a volume table, a lane legend with one row per time bin and
        /// daily totals, and an hour-by-hour speed and count listing. Output only appears when this
        /// runs off the UI thread, because the insert methods write only when InvokeRequired is
        /// true.
        /// </summary>
        void genreport(bool isIncoming)
        {
            using (var log = BelsaRio.Core.HRLog.Log.InfoCall())
            {
                if (InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() => { textBox.Clear(); }));
                }

                BikeTrackAnalysisSet analysisSet = isIncoming ? _response.Request.InboundAnalysisSet : _response.Request.OutboundAnalysisSet;
                BikeTrackCube MonthlyCube = isIncoming ? _response.Request.InboundAnalysisSet.MonthlyCube : _response.Request.OutboundAnalysisSet.MonthlyCube;
                BikeTrackCube WeeklyCube = isIncoming ? _response.Request.InboundAnalysisSet.WeeklyCube : _response.Request.OutboundAnalysisSet.WeeklyCube;

                AddLine("BICYCLE ANALYSIS REPORT\n", new System.Drawing.Font("Times New Roman", 16, FontStyle.Bold | FontStyle.Underline), RtfColor.Blue);
                AddLine("For Project: " + _response.Request.ProjectName);
                AddLine("Project Notes/Address: " + _response.Request.Project.ProjectNotes);
                AddLine("Location/Name: " + analysisSet.DataSetName);

                AddLine("Report Generated: " + DateTime.Now.ToString());
                AddLine(String.Format("\nTraffic Report From {0} through {1}", MonthlyCube.StartTime, MonthlyCube.EndTime));
                AddLine(String.Empty);

                AddLine("Speed", new System.Drawing.Font("Times New Roman", 12, FontStyle.Bold), RtfColor.Blue);
                AddLine(String.Format("Average Speed: {0:0.0} {1}", MonthlyCube.AverageSpeed, SpeedUnit));
                AddLine(String.Format("85th Percentile Speed: {0:0.0} {1}", MonthlyCube.EightyFifthPctSpeed, SpeedUnit));
                // The maximum speed comes from the weekly cube's fastest bicycle, while the other
                // figures in this section come from the monthly cube.
                AddLine(String.Format("Max Speed = {0} {1}", WeeklyCube.FastestBicycle.speed, SpeedUnit) + Environment.NewLine, RtfColor.Red);

                AddLine("Bicycles", new System.Drawing.Font("Times New Roman", 12, FontStyle.Bold), RtfColor.Blue);
                AddLine(String.Format("Total Bicycles = {0:n0} counts", MonthlyCube.VehicleCount));
                // The 85th percentile count is 85% of the total count. For example, 1,000 bicycles
                // gives 850.
                AddLine(String.Format("85th Percentile Bicycles = {0:n0} counts", (MonthlyCube.VehicleCount * 0.85)));
                AddLine(String.Format("AADT: {0} ", MonthlyCube.AADT));
                AddLine(String.Empty);

                AddLine("Volumes - weekly bicycles counts", new System.Drawing.Font("Times New Roman", 12, FontStyle.Bold), RtfColor.Blue);

                // A four-by-four table whose rows are a header, the daily average, the AM peak and
                // the PM peak. A cube value of -1 or less is shown as "N/A". Under the "###,###"
                // pattern, a value of 0 formats as an empty string.
                CellGrid volumes = new CellGrid(4, 4);

                volumes.AddLine(new string[] { "\t\t", "Time", "\t\t5 Day", "\t\t7 Day" });
                volumes.AddLine(new string[] { "Average Daily", "\t\t", String.Format("{0, -15}\t", MonthlyCube.Volume5DayAverage > -1 ? MonthlyCube.Volume5DayAverage.ToString("###,###") : "N/A"), MonthlyCube.Volume7DayAverage > -1 ? MonthlyCube.Volume7DayAverage.ToString("###,###") : "N/A" });
                int am5 = MonthlyCube.MorningFiveDayAverage;
                int am7 = MonthlyCube.MorningSevenDayAverage;
                int pm5 = MonthlyCube.AfternoonFiveDayAverage;
                int pm7 = MonthlyCube.AfternoonSevenDayAverage;
                DateTime am5p = MonthlyCube.MorningFiveDayPeakHour;
                DateTime pm5p = MonthlyCube.AfternoonFiveDayPeakHour;
                int hour;
                // Converts the peak hour to a 12-hour clock. Hours up to 12 stay as they are and
                // later hours drop by 12. The end hour wraps 12 to 1. For example, 17:15 gives
                // "5:15 to 6:15" and 12:00 gives "12:00 to 1:00".
                hour = am5p.Hour <= 12 ? am5p.Hour : (am5p.Hour - 12);
                String peak = String.Format("{0}:{1:D2} to {2}:{3:D2}", hour, am5p.Minute, hour + 1 <= 12 ? (hour + 1) : (hour - 11), am5p.Minute);
                volumes.AddLine(new string[] { String.Format("{0, -15}\t", "AM peak"), String.Format("{0, -16}", peak), String.Format("{0, -15}\t", am5 > -1 ? am5.ToString("###,###") : "N/A"), am7 > -1 ? am7.ToString("###,###") : "N/A" });
                hour = pm5p.Hour <= 12 ? pm5p.Hour : (pm5p.Hour - 12);
                peak = String.Format("{0}:{1:D2} to {2}:{3:D2}", hour, pm5p.Minute, hour + 1 <= 12 ? (hour + 1) : (hour - 11), pm5p.Minute);
                volumes.AddLine(new string[] { String.Format("{0, -15}\t", "PM peak"), String.Format("{0, -16}", peak), String.Format("{0, -15}\t", pm5 > -1 ? pm5.ToString("###,###") : "N/A"), pm7 > -1 ? pm7.ToString("###,###") : "N/A" });

                Graphics graphics = null;
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() => { graphics = textBox.CreateGraphics(); }));
                }

                AddLine(volumes.GetLine(0));
                AddLine(volumes.GetLine(1));
                AddLine(volumes.GetLine(2));
                AddLine(volumes.GetLine(3));

                AddLine(String.Empty);
                AddLine(String.Empty);
                AddLine(String.Empty);
                // The lane map and the per-bin table are written only when at least one lane is
                // configured.
                if (_response.Request.LaneConfiguration.Count > 0)
                {
                    InsertTextWithInvokeInRichTextBox("Legend \t-\t Lane Map\n", new System.Drawing.Font("Times New Roman", 12, FontStyle.Bold), RtfColor.White, RtfColor.Blue);
                    String colNames = "\tDate/Time Start\t\t";

                    List<int> countedLanes = new List<int>();
                    if (_response.Request.LaneGroups.Count > 0)
                    {
                        foreach (LaneGroup lg in _response.Request.LaneGroups)
                        {
                            string str = String.Format("\tG{0}\t\t{1} (Lanes {2})\n", lg.GroupNumber, lg.GroupName, lg.Lanes);
                            InsertTextWithInvokeInRichTextBox(str, new System.Drawing.Font("Times New Roman", 12), RtfColor.Blue);
                            // Collects the lane numbers that belong to any group, with tokens
                            // trimmed and empty tokens skipped. These lanes get no column of their
                            // own, because their counts appear only in the group columns.
                            foreach (string l in lg.Lanes.Split(','))
                            {
                                if (!String.IsNullOrEmpty(l.Trim()))
                                    countedLanes.Add(Convert.ToInt32(l.Trim()));
                            }

                        }
                    }
                    // The column order is every ungrouped lane in configuration order, then every
                    // group. The per-row values and dailyTotals below follow this same order.
                    foreach (LaneConfiguration lane in _response.Request.LaneConfiguration)
                    {
                        if (!countedLanes.Contains(lane.LaneNo))
                        {
                            string idLine = string.Format("\tL{0}\t\t{1}", lane.LaneNo, lane.NameStr);
                            AddLine(idLine, new System.Drawing.Font("Times New Roman", 12), RtfColor.Blue);
                            colNames += String.Format("L{0}\t\t", lane.LaneNo);
                        }
                    }
                    AddLine("  ");

                    foreach (LaneGroup lg in _response.Request.LaneGroups)
                    {
                        colNames += String.Format("G{0}\t\t", lg.GroupNumber);

                    }

                    AddLine(colNames, new System.Drawing.Font("Times New Roman", 12, FontStyle.Bold), RtfColor.Blue);
                    MonthlyCube.BinData(StatsAnalyzerConfig.ExcelSummaryInterval, StatsAnalyzerConfig.ExcelPacelSpeedInterval, StatsAnalyzerConfig.ExcelSummaryMinBin, StatsAnalyzerConfig.ExcelSummaryMaxBin, StatsAnalyzerConfig.ExcelSummarySpeedBins);

                    List<BikeTrackBinRow> sortedRows = new List<BikeTrackBinRow>();
                    foreach (var kvp in MonthlyCube.Bins)
                        sortedRows.Add(kvp.Value);
                    // Sorts the bins by start time so the rows run in time order and each day's
                    // rows come together.
                    sortedRows.Sort(SortBinRowByStart);

                    // Holds one running total per column for the current day, with room for 22
                    // columns. It is cleared at each day break.
                    int[] dailyTotals = new int[22];

                    for (int i = 0; i < 22; i++)
                    {
                        dailyTotals[i] = 0;
                    }
                    DateTime prevDay = DateTime.MinValue;
                    int colTotals = 0;
                    String MClinestr = string.Empty;
                    foreach (BikeTrackBinRow row in sortedRows)
                    {
                        int lcrow = 0;
                        if (prevDay != DateTime.MinValue)
                        {
                            // When a bin starts on a different date from the previous bin, the
                            // previous day's totals line is written and the running totals are
                            // reset before this bin is added.
                            if (prevDay.Date != row.Start.Date)
                            {
                                MClinestr = prevDay.ToShortDateString() + "\t Totals:\t\t";
                                // The number of columns is groups plus lanes minus grouped lanes.
                                // For example, 4 lanes with lanes 1 and 2 in one group gives 1 + 4
                                // - 2 = 3 columns.
                                colTotals = _response.Request.LaneGroups.Count + _response.Request.LaneConfiguration.Count - countedLanes.Count;
                                for (int i = 0; i < colTotals; i++)
                                {
                                    MClinestr += dailyTotals[i] + "\t\t";
                                }
                                AddLine(MClinestr);
                                AddLine(String.Empty);
                                for (int i = 0; i < 22; i++)
                                {
                                    dailyTotals[i] = 0;
                                }
                            }
                        }
                        prevDay = row.Start;
                        String lnStr = row.Start.ToString() + "\t\t";
                        foreach (LaneConfiguration lane in _response.Request.LaneConfiguration)
                        {
                            if (!countedLanes.Contains(lane.LaneNo))
                            {
                                // LaneCounts is indexed by lane number, and each lane adds to the
                                // next column slot through lcrow.
                                lnStr += row.LaneCounts[lane.LaneNo] + "\t\t";
                                dailyTotals[lcrow++] += row.LaneCounts[lane.LaneNo];
                            }

                        }
                        foreach (LaneGroup lg in _response.Request.LaneGroups)
                        {
                            int lSum = 0;
                            foreach (int l in lg.LanesNums)
                            {
                                lSum += row.LaneCounts[l];
                            }
                            dailyTotals[lcrow++] += lSum;
                            lnStr += lSum + "\t\t";
                        }
                        AddLine(lnStr);
                    }
                    // The last day's totals are written after the loop. If there are no bins, the
                    // line has no date label and shows only zeros.
                    if (sortedRows.Count > 0)
                        MClinestr = sortedRows[sortedRows.Count - 1].Start.ToShortDateString() + "\t Totals:\t\t";
                    colTotals = _response.Request.LaneGroups.Count + _response.Request.LaneConfiguration.Count - countedLanes.Count;
                    for (int i = 0; i < colTotals; i++)
                    {
                        MClinestr += dailyTotals[i] + "\t\t";
                    }
                    AddLine(MClinestr);
                    AddLine(String.Empty);
                }
                AddLine(String.Empty);
                AddLine(String.Empty);
                AddLine("85th percentile speeds, counts and total counts by hour:", new System.Drawing.Font("Times New Roman", 14, FontStyle.Bold | FontStyle.Underline), RtfColor.Blue);

                AddLine("\tDate/Time\t\t85th pctl(" + SpeedUnit + ") 85th pctl cnts  Total cnts  Max Speed", new System.Drawing.Font("Times New Roman", 12, FontStyle.Bold), RtfColor.Blue);
                // Steps from the cube's start time, rounded down to the whole hour, in one-hour
                // steps until just before EndTime, writing one line per hour.
                for (DateTime currentDateTime = new DateTime(MonthlyCube.StartTime.Year, MonthlyCube.StartTime.Month, MonthlyCube.StartTime.Day, MonthlyCube.StartTime.Hour, 0, 0); currentDateTime < MonthlyCube.EndTime; currentDateTime = currentDateTime.AddHours(1))
                {
                    BikeTrackCell calCell = MonthlyCube.GetCrossLaneCell(currentDateTime, currentDateTime.Hour);
                    string myLinestr = string.Empty;
                    // An hour with no cell or with zero records shows asterisks in every column.
                    if (calCell == null || calCell.noOfRecords == 0)
                        myLinestr = String.Format("{0}\t\t*\t\t*\t\t*\t\t*", currentDateTime);
                    else
                        myLinestr = String.Format("{0, -36}\t{1, -12}\t{2, -12}\t{3, -12}\t{4, -12}", currentDateTime, calCell.EightFiveSpeedStr, String.Format("{0:0}", (calCell.noOfRecords * 0.85)), calCell.noOfRecords, calCell.MaxSpeed);
                    AddLine(myLinestr);
                }
            }
        }

        /// <summary>
        /// Orders bin rows by ascending start time for List.Sort.
        /// </summary>
        int SortBinRowByStart(BikeTrackBinRow a, BikeTrackBinRow b)
        {
            return (a.Start.CompareTo(b.Start));
        }

        /// <summary>
        /// Appends RTF text to textBox and scrolls to it. Empty text is skipped, and nothing is
        /// written when the call is already on the UI thread.
        /// </summary>
        void InsertTextWithInvokeInRichTextBox(string str, System.Drawing.Font fnt, RtfColor color)
        {
            if (String.IsNullOrEmpty(str))
                return;

            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { textBox.InsertTextAsRtf(str, fnt, color); textBox.ScrollToCaret(); }));
            }
        }

        /// <summary>
        /// Same as the overload above, but also sets a background color for the inserted text.
        /// </summary>
        void InsertTextWithInvokeInRichTextBox(string str, System.Drawing.Font fnt, RtfColor color, RtfColor bkColor)
        {
            if (String.IsNullOrEmpty(str))
                return;

            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { textBox.InsertTextAsRtf(str, fnt, color, bkColor); textBox.ScrollToCaret(); }));
            }
        }

        # region private override line & cell

        /// <summary>
        /// Appends a newline to the text, so AddLine(String.Empty) still writes a blank line.
        /// </summary>
        void AddLine(string s, Font f, RtfColor c)
        {
            InsertTextWithInvokeInRichTextBox(s + Environment.NewLine, f, c);
        }

        void AddLine(string s, RtfColor c)
        {
            AddLine(s, new System.Drawing.Font("Times New Roman", 12), c);
        }

        /// <summary>
        /// Uses the report's default style, which is 12-point Times New Roman in blue.
        /// </summary>
        void AddLine(string s)
        {
            AddLine(s, new System.Drawing.Font("Times New Roman", 12), RtfColor.Blue);
        }

        # endregion
        #endregion

        #region Weekly
        /// <summary>
        /// Refreshes the weekly grid for one direction. It does nothing if that direction has no
        /// data or if none of the weekly value-type radio buttons is checked.
        /// </summary>
        void UpdateWeekly(bool isIncoming)
        {
            if (isIncoming)
            {
                if (!_isIncomingAvailable)
                    return;
                if (rbWk85SpeedInc.Checked)
                    updateWeekelyData(BelsaRio.Models.ValueType.EigthyFivePercentSpeed, true);
                else if (rbWkAvgSpdInc.Checked)
                    updateWeekelyData(BelsaRio.Models.ValueType.AverageSpeed, true);
                else if (rbWkCountsInc.Checked)
                    updateWeekelyData(BelsaRio.Models.ValueType.LaneCount, true);
            }
            else
            {
                if (!_isOutgoingAvailable)
                    return;
                if (rbWk85SpeedOut.Checked)
                    updateWeekelyData(BelsaRio.Models.ValueType.EigthyFivePercentSpeed, false);
                else if (rbWkAvgSpdOut.Checked)
                    updateWeekelyData(BelsaRio.Models.ValueType.AverageSpeed, false);
                else if (rbWkCountsOut.Checked)
                    updateWeekelyData(BelsaRio.Models.ValueType.LaneCount, false);
            }
        }

        /// <summary>
        /// Unlike the monthly list, the weekly list's selected item is cast straight to a DateTime
        /// and passed to genWeeklyData.
        /// </summary>
        void updateWeekelyData(BelsaRio.Models.ValueType vt, bool isIncoming)
        {
            if (isIncoming)
            {
                genWeeklyData(dataGridWeeklyViewInc, (DateTime)listBoxSelectWeekInc.SelectedItem, vt, true);
            }
            else
            {
                genWeeklyData(dataGridWeeklyViewOut, (DateTime)listBoxSelectWeekOut.SelectedItem, vt, false);
            }
        }

        #endregion

    }

}
