/*
 * Builds the speed and lane traffic report for one analysis response, and hosts the charts and
 * raw-data view that depend on the user's lane, group and vehicle-class selections. On load,
 * genReportInThread runs genreport on a worker thread. That thread writes the text report line by
 * line into exRichTextBox1, reaching the control through Invoke. Meanwhile the UI thread fills the
 * check lists, updates the weekly and monthly data and creates the chart tabs the request asks
 * for. Checking or unchecking a lane or group rebuilds m_showList and m_checkedLanes, applies the
 * lane filter, recalculates both cubes and refreshes every open chart and the raw-data tab.
 * BuildLaneGroupsString reads m_showList and m_hideShowList by the same index, which follows the
 * check list's order: ungrouped lanes first, then groups, as ConfigureLanesAndGroups adds them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using System.Threading;
using BelsaRio.StatsAnalyzer.Components.ChartControls;
using BelsaRio.StatsAnalyzer.Components.RawData;
using BelsaRio.Models;
using BelsaRio.DAL;
using BelsaRio.Core;
using BelsaRio.GUICore;
using BelsaRio.StatsAnalyzer.Internationalization;
using dotnetCHARTING.WinForms;
using DevExpress.XtraTab;
using Khendys.Controls;

namespace BelsaRio.StatsAnalyzer
{
    public partial class SpeedLaneReportForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Writes the whole text report in a fixed order: header and project details, speed
        /// summary, vehicle counts, weekly volume table, per-weekday speeding figures, class
        /// counts, an optional lane map with per-bin and per-day lane counts, then an hourly table.
        /// It runs on the report thread, so its reads of _response happen off the UI thread. Any
        /// exception thrown here, such as an unparsable lane number, ends the report and is shown
        /// by the handler in genReportInThread.
        /// </summary>
        private void genreport()
        {
            using (HRLog.Log.InfoCall())
            {
                //Clear the existing rich text control.
                if (this.InvokeRequired)
                {
                    // The box is cleared through Invoke only when this runs off the UI thread;
                    // when called on the UI thread InvokeRequired is false and the existing text
                    // is left in place.
                    this.Invoke(new MethodInvoker(() =>
                        {
                            this.exRichTextBox1.Clear();
                        }));
                }

                //Add the report title in Times New Roman 16, bold and underlined.
                AddLine("TRAFFIC ANALYSIS REPORT\n", new Font("Times New Roman", 16, FontStyle.Bold | FontStyle.Underline), RtfColor.Blue);
                
                //Add the detail data.
                AddLine("For Project: " + _response.Request.ProjectName);
                AddLine("Project Notes/Address: " + _response.Request.Project.ProjectNotes);

                AddLine("Location/Name: " + _response.Request.DataSetName );

                //This is the current date/time the report is being run.
                AddLine("Report Generated: " + DateTime.Now.ToString());

                //This is the date range of the file.
                AddLine(string.Format("\nTraffic Report From {0} through {1}",
                                            _response.Request.AnalysisSet.MonthlyCube.StartTime,
                                            _response.Request.AnalysisSet.MonthlyCube.EndTime));
                AddLine(string.Empty);

                AddLine("Speed", new Font("Times New Roman", 12, FontStyle.Bold), RtfColor.Blue);

                //Add the speed limit and units.
                AddLine(string.Format("Speed limit: {0} {1}",
                            _response.Request.SpeedLimit, SpeedUnit));

                //Add the avg speed.
                AddLine(string.Format("Average Speed: {0:0.0} {1}", _response.Request.AnalysisSet.MonthlyCube.AverageSpeed, SpeedUnit));

                //Add the 85 percentile speed.
                AddLine(string.Format("85th Percentile Speed: {0:0.0} {1}", _response.Request.AnalysisSet.MonthlyCube.EightyFifthPctSpeed, SpeedUnit));

                // BiggestSpeeder is read from the weekly cube while the other speed figures come
                // from the monthly cube; the line is written in red with a trailing newline for
                // spacing.
                AddLine(string.Format("Max Speed = {0} {1}",
                                        _response.Request.AnalysisSet.WeeklyCube.BiggestSpeeder._speed, SpeedUnit) + Environment.NewLine, RtfColor.Red);

                //Show vehicle header string.
                AddLine("Vehicles", new Font("Times New Roman", 12, FontStyle.Bold), RtfColor.Blue);

                AddLine(string.Format("Total Vehicles = {0:n0} counts", _response.Request.AnalysisSet.MonthlyCube.VehicleCount));
                // Derived as 85% of the total and rounded by the n0 format: 1,000 vehicles gives
                // "850", and 1,003 gives 852.55, shown as "853".
                AddLine(string.Format("85th Percentile Vehicles = {0:n0} counts", _response.Request.AnalysisSet.MonthlyCube.VehicleCount * .85));
                AddLine(string.Format("AADT: {0} ", _response.Request.AnalysisSet.MonthlyCube.AADT));
                AddLine(string.Empty);
                AddLine("Volumes - weekly vehicle counts", new Font("Times New Roman", 12, FontStyle.Bold), RtfColor.Blue);

                // Four rows of four cells: a column header row, the daily average row, then the AM
                // and PM peak rows. Each row is written out with GetLine once all four are filled.
                // The tabs and padded widths inside the cells provide the column alignment in the
                // rich text box.
                CellGrid cellGrid = new CellGrid(4, 4);
                cellGrid.AddLine(new string[] { "\t\t", "Time", "\t\t5 Day", "\t\t7 Day" });
                // A value of -1 means no average and prints "N/A". The "###,###" format adds group
                // separators, so 12345 becomes "12,345"; having no zero placeholder, it prints an
                // empty string for 0.
                cellGrid.AddLine(new string[] { "Average Daily", 
                    "\t\t",
                    string.Format("{0, -15}\t", _response.Request.AnalysisSet.MonthlyCube.Volume5DayAverage > -1 ? _response.Request.AnalysisSet.MonthlyCube.Volume5DayAverage.ToString("###,###") : "N/A"),
                    _response.Request.AnalysisSet.MonthlyCube.Volume7DayAverage > -1 ? _response.Request.AnalysisSet.MonthlyCube.Volume7DayAverage.ToString("###,###") : "N/A"});
                int hour;
                int morningFiveDayAvg = _response.Request.AnalysisSet.MonthlyCube.MorningFiveDayAverage;
                int morningSevenDayAvg = _response.Request.AnalysisSet.MonthlyCube.MorningSevenDayAverage;
                int afternoonFiveDayAvg = _response.Request.AnalysisSet.MonthlyCube.AfternoonFiveDayAverage;
                int afternoonSevenDayAvg = _response.Request.AnalysisSet.MonthlyCube.AfternoonSevenDayAverage;
                DateTime amPeakStartTime = _response.Request.AnalysisSet.MonthlyCube.MorningFiveDayPeakHour;
                DateTime pmPeakStartTime = _response.Request.AnalysisSet.MonthlyCube.AfternoonFiveDayPeakHour;

                // Converts the peak start hour to a 12-hour clock number without AM/PM: 14 becomes
                // 2, 12 stays 12 and 0 stays 0.
                hour = amPeakStartTime.Hour <= 12 ? amPeakStartTime.Hour : amPeakStartTime.Hour - 12;
                // The end of the peak window is one hour later, wrapping after 12: a start of
                // 14:30 gives "2:30 to 3:30" and 12:15 gives "12:15 to 1:15". Both ends use the
                // start minute.
                string hourText = string.Format("{0}:{1:D2} to {2}:{3:D2}", hour, amPeakStartTime.Minute, (hour + 1) <= 12 ? (hour + 1) : (hour - 11), amPeakStartTime.Minute);
                cellGrid.AddLine(new string[] { string.Format("{0, -15}\t", "AM peak"), 
                    string.Format("{0, -16}", hourText), 
                    string.Format("{0, -15}\t", morningFiveDayAvg > -1 ? morningFiveDayAvg.ToString("###,###") : "N/A"),
                    morningSevenDayAvg > -1 ? morningSevenDayAvg.ToString("###,###") : "N/A" });

                hour = pmPeakStartTime.Hour <= 12 ? pmPeakStartTime.Hour : pmPeakStartTime.Hour - 12;
                hourText = string.Format("{0}:{1:D2} to {2}:{3:D2}", hour, pmPeakStartTime.Minute, (hour + 1) <= 12 ? (hour + 1) : (hour - 11), pmPeakStartTime.Minute);
                cellGrid.AddLine(new string[] { string.Format("{0, -15}\t", "PM peak"), 
                    string.Format("{0, -16}", hourText), 
                    string.Format("{0, -15}\t", afternoonFiveDayAvg > -1 ? afternoonFiveDayAvg.ToString("###,###") : "N/A"),
                    afternoonSevenDayAvg > -1 ? afternoonSevenDayAvg.ToString("###,###") : "N/A" });

                Graphics graphics = null;
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() =>
                        {
                            graphics = this.exRichTextBox1.CreateGraphics();
                        }));
                }

                AddLine(cellGrid.GetLine(0));
                AddLine(cellGrid.GetLine(1));
                AddLine(cellGrid.GetLine(2));
                AddLine(cellGrid.GetLine(3));

                AddLine(string.Empty);
                // Columns run Monday to Sunday. The three rows below read index 1 to 6 and then
                // index 0 of each per-day array, so index 0 supplies the Sunday column, as in the
                // DayOfWeek numbering.
                AddLine(string.Format("\t\t\t{0, -8}\t{1, -15}\t{2, -8}\t{3, -8}\t{4, -8}\t{5, -8}\t{6}",
                                        StringResources.STR_Monday,
                                        StringResources.STR_Tuesday,
                                        StringResources.STR_Wednesday,
                                        StringResources.STR_Thursday,
                                        StringResources.STR_Friday,
                                        StringResources.STR_Saturday,
                                        StringResources.STR_Sunday));

                AddLine(string.Format("Count over limit\t{0, -15}\t{1, -15}\t{2, -15}\t{3, -15}\t{4, -15}\t{5, -15}\t{6}",
                            string.Format("{0:0}", _response.Request.AnalysisSet.MonthlyCube.CountsOverLimit[1]),
                            string.Format("{0:0}", _response.Request.AnalysisSet.MonthlyCube.CountsOverLimit[2]),
                            string.Format("{0:0}", _response.Request.AnalysisSet.MonthlyCube.CountsOverLimit[3]),
                            string.Format("{0:0}", _response.Request.AnalysisSet.MonthlyCube.CountsOverLimit[4]),
                            string.Format("{0:0}", _response.Request.AnalysisSet.MonthlyCube.CountsOverLimit[5]),
                            string.Format("{0:0}", _response.Request.AnalysisSet.MonthlyCube.CountsOverLimit[6]),
                            string.Format("{0:0}", _response.Request.AnalysisSet.MonthlyCube.CountsOverLimit[0])));
                // PcntOverLimt holds fractions; multiplying by 100 and formatting with "0" rounds
                // to a whole percent, so 0.126 prints "13".
                AddLine(string.Format("% over limit\t\t{0, -15}\t{1, -15}\t{2, -15}\t{3, -15}\t{4, -15}\t{5, -15}\t{6}",
                            string.Format("{0:0}", _response.Request.AnalysisSet.MonthlyCube.PcntOverLimt[1] * 100),
                            string.Format("{0:0}", _response.Request.AnalysisSet.MonthlyCube.PcntOverLimt[2] * 100),
                            string.Format("{0:0}", _response.Request.AnalysisSet.MonthlyCube.PcntOverLimt[3] * 100),
                            string.Format("{0:0}", _response.Request.AnalysisSet.MonthlyCube.PcntOverLimt[4] * 100),
                            string.Format("{0:0}", _response.Request.AnalysisSet.MonthlyCube.PcntOverLimt[5] * 100),
                            string.Format("{0:0}", _response.Request.AnalysisSet.MonthlyCube.PcntOverLimt[6] * 100),
                            string.Format("{0:0}", _response.Request.AnalysisSet.MonthlyCube.PcntOverLimt[0] * 100)));
                // Average speeder values are rounded to whole numbers by the "0" format, in the
                // same Monday-to-Sunday index order as the rows above.
                AddLine(string.Format("Avg speeder\t\t{0, -15}\t{1, -15}\t{2, -15}\t{3, -15}\t{4, -15}\t{5, -15}\t{6}",
                            string.Format("{0:0}", _response.Request.AnalysisSet.MonthlyCube.AvgSpeeder[1]),
                            string.Format("{0:0}", _response.Request.AnalysisSet.MonthlyCube.AvgSpeeder[2]),
                            string.Format("{0:0}", _response.Request.AnalysisSet.MonthlyCube.AvgSpeeder[3]),
                            string.Format("{0:0}", _response.Request.AnalysisSet.MonthlyCube.AvgSpeeder[4]),
                            string.Format("{0:0}", _response.Request.AnalysisSet.MonthlyCube.AvgSpeeder[5]),
                            string.Format("{0:0}", _response.Request.AnalysisSet.MonthlyCube.AvgSpeeder[6]),
                            string.Format("{0:0}", _response.Request.AnalysisSet.MonthlyCube.AvgSpeeder[0])));
                AddLine(string.Empty);

                //Vehicle classes
                AddLine("Class counts", new Font("Times New Roman", 12, FontStyle.Bold), RtfColor.Blue);
                AddLine(string.Format("{0, 42}\t{1, -24}\t{2}", string.Empty, "Number", "%"));

                // The loop bound comes from the analysis set's class list, while names come from
                // the request's class list and counts from ClassCounts. All three are read
                // position by position with the same index.
                for (int i = 0; i < _response.Request.AnalysisSet.VehicleClasses.Count; i++)
                {
                    // The percentage is count × 100 / total with one decimal: 250 of 1,000
                    // vehicles prints "25.0".
                    AddLine(string.Format("{0, -32}\t{1, -16:n0}\t\t{2}",
                                            _response.Request.VehicleClasses[i],
                                            _response.Request.AnalysisSet.MonthlyCube.ClassCounts[i],
                                            (_response.Request.AnalysisSet.MonthlyCube.ClassCounts[i] * 100.0 / _response.Request.AnalysisSet.MonthlyCube.VehicleCount).ToString("0.0")));
                }
                AddLine(string.Empty);

                // The whole lane map section, including the per-bin counts and daily totals, is
                // skipped when no lanes are configured.
                if (_response.Request.LaneConfiguration.Count > 0)
                {
                    InsertTextWithInvokeInRichTextBox("Legend \t-\t Lane Map\n", new Font("Times New Roman", 12, FontStyle.Bold), RtfColor.White, RtfColor.Blue);
                    // Header row for the lane table. A column label is appended for each ungrouped
                    // lane and then for each group, in the same order the data rows use.
                    string legendRow = "\tDate/Time Start\t\t";

                    // Lane numbers that belong to some group. Those lanes get no column of their
                    // own and are counted only inside their group's column.
                    List<Int32> lanesShownInGroup = new List<Int32>();

                    if (_response.Request.LaneGroups.Count > 0)
                    {
                        foreach (var lg in _response.Request.LaneGroups)
                        {
                            string groupLegend = string.Format("\tG{0}\t\t{1} (Lanes {2})\n", lg.GroupNumber, lg.GroupName, lg.Lanes);
                            InsertTextWithInvokeInRichTextBox(groupLegend, new Font("Times New Roman", 12), RtfColor.Blue);


                            // Lanes is a comma-separated list; each entry is trimmed and blank
                            // entries are skipped, so "1, 2,,3" yields 1, 2 and 3. A non-numeric
                            // entry makes Convert.ToInt32 throw and stops the report.
                            string[] groupLanes = lg.Lanes.Split(',');
                            foreach (string gs in groupLanes)
                            {
                                if (!string.IsNullOrEmpty(gs.Trim()))
                                    lanesShownInGroup.Add(Convert.ToInt32(gs.Trim()));
                            }
                        }
                    }

                    // Ungrouped lanes are listed in LaneConfiguration order; that order fixes
                    // their column positions in the header, in each data row and in colTotal.
                    foreach (LaneConfiguration item in _response.Request.LaneConfiguration)
                    {
                        if (!lanesShownInGroup.Contains(item.LaneNo))
                        {
                            string str = string.Format("\tL{0}\t\t{1}", item.LaneNo, item.NameStr);
                            AddLine(str, new Font("Times New Roman", 12), RtfColor.Blue);
                            legendRow += string.Format("L{0}\t\t", item.LaneNo);
                        }
                    }

                    AddLine("  ");

                    // Group labels follow all lane labels, in LaneGroups order, matching the G
                    // cells appended to each data row.
                    foreach (LaneGroup lg in _response.Request.LaneGroups)
                    {
                        legendRow += string.Format("G{0}\t\t", lg.GroupNumber);
                    }
                    AddLine(legendRow, new Font("Times New Roman", 12, FontStyle.Bold), RtfColor.Blue);

                    // Bins the monthly cube using the configured summary interval, speed interval,
                    // bin limits and speed bins; the Bins dictionary is read right after this
                    // call.
                    _response.Request.AnalysisSet.MonthlyCube.BinData(
                                                                    StatsAnalyzerConfig.ExcelSummaryInterval,
                                                                    StatsAnalyzerConfig.ExcelPacelSpeedInterval, 
                                                                    StatsAnalyzerConfig.ExcelSummaryMinBin, 
                                                                    StatsAnalyzerConfig.ExcelSummaryMaxBin, 
                                                                    StatsAnalyzerConfig.ExcelSummarySpeedBins);

                    // Dictionary order is not defined, so the values are copied into a list and
                    // sorted with SortBinRowByStart. The per-day totals below rely on rows of one
                    // date being consecutive.
                    List<BinRow> sortedBins = new List<BinRow>();
                    foreach (KeyValuePair<DateTime, BinRow> kvPair in _response.Request.AnalysisSet.MonthlyCube.Bins)
                    {
                        sortedBins.Add(kvPair.Value);
                    }
                    sortedBins.Sort(new Comparison<BinRow>(SortBinRowByStart));
                    // Signals _event once the bins have been built and sorted.
                    _event.Set();

                    // One running total per column, indexed by n: ungrouped lanes first, then
                    // groups. More than 22 columns in total would run past the array and throw.
                    int[] colTotal = new int[22];
                    for (int i = 0; i < 22; i++)
                    {
                        colTotal[i] = 0;
                    }
                    
                    // DateTime.MinValue marks that no row has been written yet, so no totals row
                    // is emitted before the first bin.
                    DateTime dt = DateTime.MinValue;
                    int nbrLanesInTotalsRow = 0;
                    string strTotalsRow = string.Empty;

                    foreach (BinRow fr in sortedBins)
                    {
                        int n = 0;

                        if (dt != DateTime.MinValue)
                        {
                            // When a bin starts on a new date, the totals for the previous date
                            // are written first and then reset to zero.
                            if (dt.Date != fr.Start.Date)
                            {
                                strTotalsRow = dt.ToShortDateString() + "\t Totals:\t\t";
                                // The totals row has one entry per ungrouped lane. For example, 5
                                // configured lanes with 2 of them in groups gives 3 entries, taken
                                // from the first 3 slots of colTotal.
                                nbrLanesInTotalsRow = _response.Request.LaneConfiguration.Count - lanesShownInGroup.Count;

                                for (int cs = 0; cs < nbrLanesInTotalsRow; cs++)
                                {
                                    strTotalsRow = strTotalsRow + colTotal[cs] + "\t\t";
                                }

                                AddLine(strTotalsRow);
                                AddLine(string.Empty);

                                for (int i = 0; i < 22; i++)
                                    colTotal[i] = 0;
                            }
                        }
                        dt = fr.Start;
                        // Each data row starts with the bin's full start date and time, followed
                        // by one count per ungrouped lane and one per group.
                        string strLine = fr.Start + "\t\t";

                        foreach (LaneConfiguration item in _response.Request.LaneConfiguration)
                        {
                            if (!lanesShownInGroup.Contains(item.LaneNo))
                            {
                                strLine = strLine + fr.LaneCounts[item.LaneNo] + "\t\t";
                                // LaneCounts is indexed by lane number, not by position. n
                                // advances only for ungrouped lanes here, so the totals stay
                                // aligned with the header columns.
                                colTotal[n++] += fr.LaneCounts[item.LaneNo];
                            }
                        }
                        
                        foreach (LaneGroup lg in _response.Request.LaneGroups)
                        {
                            int groupCount = 0;
                            // A group's cell is the sum of its member lanes' counts in this bin;
                            // lanes 1 and 2 with 40 and 25 give 65.
                            foreach (int i in lg.LanesNums)
                            {
                                groupCount += fr.LaneCounts[i];
                            }
                            // Group sums take the colTotal slots after the ungrouped lanes, in
                            // LaneGroups order.
                            colTotal[n++] += groupCount;
                            strLine = strLine + groupCount + "\t\t";
                        }
                        
                        AddLine(strLine);
                    }
                    
                    // Writes the totals for the last day, which the loop never reaches because no
                    // date change follows it. Skipped when there are no bins.
                    if (sortedBins.Count > 0)
                    {
                        strTotalsRow = sortedBins[sortedBins.Count - 1].Start.ToShortDateString() + "\t Totals:\t\t";
                        nbrLanesInTotalsRow = _response.Request.LaneConfiguration.Count - lanesShownInGroup.Count;
                        for (int i = 0; i < nbrLanesInTotalsRow; i++)
                        {
                            strTotalsRow = strTotalsRow + colTotal[i] + "\t\t";
                        }
                        AddLine(strTotalsRow);
                        AddLine(string.Empty);
                    }
                }

                AddLine(string.Empty);
                AddLine(string.Empty);

                //Show the data for 85th percentile speeds, counts and total counts by hourly bins.
                AddLine("85th percentile speeds, counts and total counts by hour:", 
                        new Font("Times New Roman", 14, FontStyle.Bold | FontStyle.Underline), RtfColor.Blue);

                //Show the titles.
                AddLine("\tDate/Time\t\t85th pctl(" + SpeedUnit + ") 85th pctl cnts  Total cnts  Max Speed  Avg Speeder  % Speeders",
                        new Font("Times New Roman", 12, FontStyle.Bold), RtfColor.Blue);

                // One row per hour, from the start time truncated to the hour up to but not
                // including the end time. A start of 08:45 and an end of 11:00 gives rows for
                // 08:00, 09:00 and 10:00.
                for (DateTime dta = new DateTime(_response.Request.AnalysisSet.MonthlyCube.StartTime.Year,
                                                _response.Request.AnalysisSet.MonthlyCube.StartTime.Month,
                                                _response.Request.AnalysisSet.MonthlyCube.StartTime.Day,
                                                _response.Request.AnalysisSet.MonthlyCube.StartTime.Hour, 0, 0); 
                    dta < _response.Request.AnalysisSet.MonthlyCube.EndTime; dta = dta.AddHours(1))
                {
                    SpeedLaneCell s = _response.Request.AnalysisSet.MonthlyCube.GetCrossLaneCell(dta, dta.Hour);
                    string str = string.Empty;

                    // Hours with no cell or no records still get a row, with an asterisk in every
                    // value column, so the table has no missing hours.
                    if (s == null || s.noOfRecords == 0)
                    {
                        str = string.Format("{0}\t\t*\t\t*\t\t*\t\t*\t\t*\t\t*", dta);
                    }
                    else
                    {
                        str = string.Format("{0, -36}\t{1, -12}\t{2, -12}\t{3, -12}\t{4, -12}\t{5, -12}\t{6, -12}",
                                        dta, s.EightFiveSpeedStr,
                                        string.Format("{0:0}", s.noOfRecords * .85),
                                        s.noOfRecords,
                                        s.MaxSpeed,
                                        s.AvgSpeederStr,
                                        s.SpeederPercentStr);
                    }
                    AddLine(str);
                }
            }
        }

		private void okbtn_Click(object sender, System.EventArgs e)
		{
            this.Close();
		}

		/// <summary>
		/// Sizes the report box from the form size, leaving fixed margins: an 800×600 form gives a
		/// 775×500 box.
		/// </summary>
		private void reportForm_Resize(object sender, System.EventArgs e)
		{
			Form frm = (Form)sender;
			exRichTextBox1.Height = frm.Height - 100;			
			exRichTextBox1.Width = frm.Width - 25;
            exRichTextBox1.Focus();
		}

        /// <summary>
        /// Disables the report box on the calling thread, then runs genreport on a new thread
        /// stored in report_thd. The box is enabled again on the UI thread when the report finishes
        /// or fails.
        /// </summary>
        private void genReportInThread()
        {
            //Disable the rich text control.
            exRichTextBox1.Enabled = false;

            //Generate the report.
            report_thd = new Thread(() =>
            {
                // On the worker thread InvokeRequired is true once the box has a handle, so
                // re-enabling is done through Invoke on the UI thread.
                try
                {
                    genreport();
                    // The box is re-enabled here on success; on failure the catch below re-enables
                    // it and shows the error.
                    if (exRichTextBox1.InvokeRequired)
                    {
                        exRichTextBox1.Invoke(new MethodInvoker(() =>
                            {
                                exRichTextBox1.Enabled = true;
                            }));
                    }
                }
                catch (ThreadAbortException)
                {
                    // The form was closed while the report ran; nothing to show.
                }
                catch (Exception ex)
                {
                    // Re-enables the box and shows the error message on the UI thread. If that
                    // Invoke throws as well, for example because the form's handle is gone, the
                    // error is dropped.
                    try
                    {
                        exRichTextBox1.Invoke(new MethodInvoker(() =>
                            {
                                exRichTextBox1.Enabled = true;
                                MessageBox.Show(this, ex.Message, this.Text);
                            }));
                    }
                    catch { }
                }
                // A ThreadAbortException is re-raised by the runtime at the end of its catch
                // block, so this reset is reached only after normal completion or a handled error.
                report_thd = null;
            });
            report_thd.Start();
        }

        /// <summary>
        /// Splits the configured lanes into ungrouped lanes (m_llc) and groups with a non-empty
        /// lane list (m_llg), then fills the lane check list with every entry checked: ungrouped
        /// lanes first, then groups. m_checkedLanes receives every lane number added, including
        /// each group's member lanes. This order is the index order that
        /// clbLanesAndGroups_ItemCheck uses for m_showList.
        /// </summary>
        private void ConfigureLanesAndGroups()
        {
            m_llc = new List<LaneConfiguration>();
            m_llg = new List<LaneGroup>();

            string lanes = string.Empty;
            // Joins the lane lists of all non-empty groups into one comma-separated string. Groups
            // "1, 2" and "4" give "1, 2,4", which becomes "1,2,4" once spaces are removed below.
            foreach (LaneGroup lg in _response.Request.LaneGroups)
            {
                if (!string.IsNullOrEmpty(lg.Lanes))
                {
                    m_llg.Add(lg);
                    if (string.IsNullOrEmpty(lanes))
                        lanes = lg.Lanes;
                    else
                        lanes = lanes + "," + lg.Lanes;
                }
            }

            //strip out any spaces
            while (lanes.Contains(" "))
            {
                lanes = lanes.Replace(" ", string.Empty);
            }

            // Lane numbers are compared as strings. With no groups the string is empty and splits
            // into one empty entry, so every lane is treated as ungrouped.
            List<string> lanesInGroups = new List<string>(lanes.Split(','));

            foreach (LaneConfiguration item in _response.Request.LaneConfiguration)
            {
                if (!lanesInGroups.Contains(item.LaneNo.ToString()))
                {
                    m_llc.Add(item);
                }
            }
            
            //Add individual lanes first.
            foreach (LaneConfiguration item in m_llc)
            {
                clbLanesAndGroups.Items.Add(item, true);
                m_checkedLanes.Add(item.LaneNo);                
            }

            //Add lane groups second.
            foreach (LaneGroup lg in m_llg)
            {
                clbLanesAndGroups.Items.Add(lg, true);
                foreach (int i in lg.LanesNums)
                    m_checkedLanes.Add(i);
            }
        }

        /// <summary>
        /// Starts the report thread first, so the text report is built while the rest of this
        /// handler fills the vehicle-class list, updates the weekly and monthly data and creates
        /// the requested chart tabs.
        /// </summary>
        private void reportForm_Load(object sender, System.EventArgs e)
        {
            //Generate the report.
            genReportInThread();

            //Add vehicle classes to checkboxlist.
            foreach (VehicleRec vc in _response.Request.VehicleClasses)
            {
                clbVehicleClasses.Items.Add(vc, true);
            }
            // Every vehicle class is added checked before updateListBoxes is called with that list
            // and m_checkedVehicleClasses.
            updateListBoxes(clbVehicleClasses, m_checkedVehicleClasses);

            //Update the analysis data sets.
            UpdateWeekly();
            UpdateMonthly();

            //Mark that the form has been loaded.
            m_bFormLoaded = true;

            //Update the charts.
            updateChartAvgWeekdayVols(checkBoxEnCmpWkVol.Checked);
            // SelectedItem is unboxed to DateTime, so a week must already be selected; a null
            // selection throws here.
            genChartDailyVols((DateTime)listBoxSelectWeek.SelectedItem);            
            // RefreshCharts reads the daily chart's week from this list box, so it is given a
            // selection here.
            listBoxDailyVolChartSelectWeek.SelectedIndex = 0;

            //By default hide the export because charts are not shown by default.
            exportRawCSVButton.Visible = false;
            // Each export button is shown only if a requested view below is created; exportButton
            // is also shown whenever analysis is on.
            exportButton.Visible = false;

            //Show chart controls based on request.
            if (_response.Request.ChartPercentileSpeed)
            {
                CreateChartPercentileSpeed();                
                exportButton.Visible = true;
            }

            if (_response.Request.VehicleVolumes)
            {
                CreateChartCountsScatterControl();
                exportButton.Visible = true;
            }

            if (_response.Request.ChartLaneHistogram)
            {
                CreateChartLaneHistogram();
                exportButton.Visible = true;
            }

            if (_response.Request.ChartLaneScatter)
            {
                CreateChartLaneScatter();
                exportButton.Visible = true;
            }

            if( _response.Request.ViewRawData)
            {
                CreateRawDataControl();
                exportRawCSVButton.Visible = true;
            }

            //If analysis should not be done, hide tabs.
            if(_response.Request.DoAnalysis == false)
            {
                // Without analysis the report, grid and volume chart tabs are hidden; the report
                // thread started above still runs.
                analysisReportTabPage.PageVisible = false;
                monthlyGridTabPage.PageVisible = false;
                weeklyGridTabPage.PageVisible = false;
                tabChartDailyVols.PageVisible = false;
                tabChartWeeklyVols.PageVisible = false;
            }
            //Else show the export because charts are shown by default.
            else
            {
                exportButton.Visible = true;
            }

            // A filter stored with the analysis set is reapplied after all tabs have been created.
            if (_response.Request.AnalysisSet.FilterInfo != null)
            {
                fd_ApplyFilter(_response.Request.AnalysisSet.FilterInfo);
            }
        }

        /// <summary>
        /// Create the chart control and add it to a tab.
        /// </summary>
        private void CreateChartPercentileSpeed()
        {
            //Make the lanegroup string.
            string lanegroups = BuildLaneGroupsString();

            //Make the vehicle class string.
            string vehicleclasses = BuildVehicleClassesString();

            //Create the chart control.
            _percentileSpeedChart = new SpeedLanePercentileSpeedChartControl(_response.Request.AnalysisSet, m_checkedLanes, lanegroups, vehicleclasses);

            //Add the chart control to a tab control and display it.
            XtraTabPage xtraTabPage = new XtraTabPage();
            xtraTabPage.Name = "Percentile Speed";
            xtraTabPage.Text = xtraTabPage.Name;
            xtraTabPage.Controls.Add(_percentileSpeedChart);
            // Each chart tab is appended at the end and selected, then the index assignment that
            // follows moves the selection to the second tab. After several charts are created, the
            // selection therefore ends on index 1.
            this.tabControl.TabPages.Insert(this.tabControl.TabPages.Count, xtraTabPage);
            this.tabControl.SelectedTabPage = xtraTabPage;
            this.tabControl.SelectedTabPageIndex = 1;
        }

        /// <summary>
        /// Create the lane histogram speed chart control and add it to a tab.
        /// </summary>
        private void CreateChartLaneHistogram()
        {
            //Make the lanegroup string.
            string lanegroups = BuildLaneGroupsString();

            //Make the vehicle class string.
            string vehicleclasses = BuildVehicleClassesString();
            
            //Create the chart control.
            _histogramChart = new SpeedLaneHistogramChartControl(_response.Request.AnalysisSet, m_checkedLanes, lanegroups, vehicleclasses);

            //Add the chart control to a tab control and display it.
            XtraTabPage xtraTabPage = new XtraTabPage();
            xtraTabPage.Name = "Histogram";
            xtraTabPage.Text = xtraTabPage.Name;
            xtraTabPage.Controls.Add(_histogramChart);
            this.tabControl.TabPages.Insert(this.tabControl.TabPages.Count, xtraTabPage);
            this.tabControl.SelectedTabPage = xtraTabPage;
            this.tabControl.SelectedTabPageIndex = 1;
        }

        /// <summary>
        /// Create the raw data control and add it to a tab.
        /// </summary>
        private void CreateRawDataControl()
        {
            //Check if we're supposed to view raw data.
            if (!_response.Request.ViewRawData)
                return;

            //Check for existing control, if so then clear the data.
            if (_rawDataControl != null)
                _rawDataControl.ClearData();

            //Get the vehicle class expression.
            string vehicleclasses = BuildVehicleClassExpression();

            //Get the raw data from the database.
            DataTable m_data = null;
            // Queries the database with the current checked lanes and the vehicle-class
            // expression, so calling this again after a selection change reloads the data. If the
            // result is null, an existing control stays cleared and nothing new is created.
            m_data = SQLiteDAL.Instance.GetSpeedLaneDataForImport(_response.Request.RequestInfo.RequestedStatsInfos,
                                                                    _response.Request.RequestInfo.StartDate, _response.Request.RequestInfo.StopDate, m_checkedLanes, vehicleclasses);

            //Make sure we have data.
            if (m_data != null)
            {
                //Create it if it doesn't already exist, otherwise update it.
                if (_rawDataControl != null)
                {
                    _rawDataControl.UpdateData(m_data);
                }
                else
                {
                    // The control and its tab are created only on the first call; later calls
                    // reuse the control through UpdateData. The new tab is appended but not
                    // selected.
                    _rawDataControl = new ViewRawSpeedLaneControl(m_data, (_response.Request.IsMPH));
                    _rawDataControl.Dock = DockStyle.Fill;

                    //Add the raw data control to a tab control and display it.                    
                    XtraTabPage xtraTabPage = new XtraTabPage();
                    xtraTabPage.Name = StringResources.STR_RawData;
                    xtraTabPage.Text = xtraTabPage.Name;
                    xtraTabPage.Controls.Add(_rawDataControl);
                    this.tabControl.TabPages.Insert(this.tabControl.TabPages.Count, xtraTabPage);
                }
            }
        }

        /// <summary>
        /// The lane scatter control takes the whole request; its lane-group and class strings are
        /// built from the selections current at creation time.
        /// </summary>
        private void CreateChartLaneScatter()
        {
            string vehicleclasses = BuildVehicleClassesString();

            //Create the chart control.
            _laneScatterChart = new SpeedLaneScatterChartControl(_response.Request, true, true, BuildLaneGroupsString(), BuildVehicleClassesString());
            _laneScatterChart.Dock = DockStyle.Fill;

            //Add the chart control to a tab control and display it.
            XtraTabPage xtraTabPage = new XtraTabPage();
            xtraTabPage.Name = "Average Speed";
            xtraTabPage.Text = xtraTabPage.Name;
            xtraTabPage.Controls.Add(_laneScatterChart);
            this.tabControl.TabPages.Insert(this.tabControl.TabPages.Count, xtraTabPage);
            this.tabControl.SelectedTabPage = xtraTabPage;
            this.tabControl.SelectedTabPageIndex = 1;
        }


        /// <summary>
        /// The counts scatter control receives m_showList, m_nameMap and m_hideShowList;
        /// RefreshCharts later passes it the rebuilt m_showList.
        /// </summary>
        private void CreateChartCountsScatterControl()
        {
            string vehicleclasses = BuildVehicleClassesString();

            //Create the chart control.
            _countsScatterControl=  new SpeedLaneCountsScatterControl(_response.Request.AnalysisSet, m_showList, m_nameMap, m_hideShowList, false);
            _countsScatterControl.Dock = DockStyle.Fill;

            //Add the chart control to a tab control and display it.
            XtraTabPage xtraTabPage = new XtraTabPage();
            xtraTabPage.Name = "Vehicle Volumes";
            xtraTabPage.Text = xtraTabPage.Name;
            xtraTabPage.Controls.Add(_countsScatterControl);
            this.tabControl.TabPages.Insert(this.tabControl.TabPages.Count, xtraTabPage);
            this.tabControl.SelectedTabPage = xtraTabPage;
            this.tabControl.SelectedTabPageIndex = 1;
        }

        /// <summary>
        /// ItemCheck fires before the item's check state changes, so the clicked item's new state
        /// comes from e.NewValue while every other item's state is read from the list. The handler
        /// rebuilds m_showList with one flag per item in list order, and m_checkedLanes with the
        /// distinct lane numbers of the checked lanes and groups.
        /// </summary>
        private void clbLanesAndGroups_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Until m_bFormLoaded is set near the end of reportForm_Load, check changes are
            // ignored and nothing is recalculated.
            if (m_bFormLoaded == false)
                return;

            //Clear the flags lists.
            m_showList.Clear();
            m_checkedLanes.Clear();

            //Check each item in the list for checked value.
            foreach(Object item in clbLanesAndGroups.Items)
            {
                // The item's position is compared with e.Index to find the item being changed.
                int index = clbLanesAndGroups.Items.IndexOf(item);

                //Check the lane being changed first.
                if ((e.Index == index) && (e.NewValue == CheckState.Checked))
                {
                }
                else if ((e.Index == index) && (e.NewValue != CheckState.Checked))
                {
                    // The item being unchecked counts as hidden even though the list still shows
                    // it as checked at this point.
                    m_showList.Add(false);
                    continue;
                }
                else if(clbLanesAndGroups.GetItemCheckState(index) != CheckState.Checked)
                {
                    m_showList.Add(false);
                    continue;
                }

                // Reached for the item being checked and for every other item that is already
                // checked.
                m_showList.Add(true);

                if (item.GetType() == typeof(LaneGroup))
                {
                    string[] lanes = ((LaneGroup)item).Lanes.Split(',');
                    foreach (string lane in lanes)
                    {
                        // Group lanes are parsed from the Lanes string with Convert.ToInt32, which
                        // accepts surrounding spaces but throws on an empty entry. Each lane is
                        // added once, even when it appears in several checked groups.
                        int lane_no = Convert.ToInt32(lane);
                        if(!m_checkedLanes.Contains(lane_no))
                            m_checkedLanes.Add(lane_no);
                    }
                }
                else
                {
                    LaneConfiguration lc = (LaneConfiguration)item;
                    if(!m_checkedLanes.Contains(lc.LaneNo))
                        m_checkedLanes.Add(lc.LaneNo);
                }
            }

            // The lane filter must be set before the cubes are recalculated, and each cube is
            // recalculated before its view is updated. The charts are refreshed last so they read
            // the new data.
            using (CWaitCursor cw = new CWaitCursor())
            {
                //Recalculate the lane filter.
                _response.Request.AnalysisSet.SetLaneFilter(m_checkedLanes);

                //Recalculate the monthly and weekly data sets.
                RecalculateMonthlyCube();
                UpdateMonthly();
                RecalculateWeeklyCube();
                UpdateWeekly();

                //Refresh all open charts.
                RefreshCharts();
            }

            // The raw-data query runs under its own wait cursor, after the charts have been
            // refreshed.
            using (CWaitCursor cw = new CWaitCursor())
            {
                //Recreate raw data control.
                CreateRawDataControl();
            }
        }

        /// <summary>
        /// Rebuilds the group and class label strings from the current selections and passes them
        /// to each chart that was created; charts that were never created are still null and are
        /// skipped.
        /// </summary>
        private void RefreshCharts()
        {
            //Make the lanegroup string.
            string lanegroups = BuildLaneGroupsString();

            //Make the vehicle class string.
            string vehicleclasses = BuildVehicleClassesString();

            //Update the charts.
            updateChartAvgWeekdayVols(checkBoxEnCmpWkVol.Checked);
            // Requires a selected week in listBoxDailyVolChartSelectWeek, which reportForm_Load
            // sets.
            genChartDailyVols((DateTime)listBoxDailyVolChartSelectWeek.SelectedItem);

            //Update the percentile speed chart.
            if(_percentileSpeedChart != null)
                _percentileSpeedChart.Refresh(lanegroups, vehicleclasses);
            
            //Update the histogram chart.
            if( _histogramChart != null)
                _histogramChart.Refresh(lanegroups, vehicleclasses);

            //Update the Lane Scatter chart.
            if( _laneScatterChart != null)
                _laneScatterChart.Refresh(lanegroups, vehicleclasses);

            //Update the vehicle volumes chart.
            if(_countsScatterControl != null)
                _countsScatterControl.RefreshChart(m_showList);

            //Refresh the open charts in the main window.            
            chartAvgWeeklyVols.Refresh();
            chartDailyVols.Refresh();
            chartAvgWeeklyVols.Refresh();
        }

        /// <summary>
        /// Joins the display names of the shown items with single spaces. For m_showList [true,
        /// false, true] it takes the names for m_hideShowList[0] and m_hideShowList[2], giving "A
        /// C" when those names are "A" and "C". An empty m_showList gives "".
        /// </summary>
        private string BuildLaneGroupsString()
        {
            //Make the lanegroup string.
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < m_showList.Count; i++)
            {
                if (m_showList[i])
                {
                    builder.Append(m_displayNameMap[m_hideShowList[i]]);
                    builder.Append(" ");
                }
            }

            return builder.ToString().Trim();
        }

        /// <summary>
        /// Joins the names of the checked vehicle classes with single spaces, in the request's
        /// class order.
        /// </summary>
        private string BuildVehicleClassesString()
        {
            //Make the vehicle class string.
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < _response.Request.VehicleClasses.Count; i++)
            {
                // m_checkedVehicleClasses is read with the same index as the request's class list,
                // where 1 means checked.
                if (m_checkedVehicleClasses[i] == 1)
                {
                    // An empty ClassName falls back to the class record's ToString text.
                    var desc = (_response.Request.VehicleClasses[i].ClassName.Length > 0
                        ? _response.Request.VehicleClasses[i].ClassName
                        : _response.Request.VehicleClasses[i].ToString());
                    builder.Append(desc);
                    builder.Append(" ");
                }
            }
            return builder.ToString().Trim();
        }
    }
}
