/*
 * Builds a fixed-width text traffic report for an inbound or outbound data set and writes it into
 * a rich text box, off the UI thread. genReportInThread disables the text boxes and export button,
 * then queues a thread-pool item that calls generateInboundReport and/or generateOutboundReport as
 * _inbound and _outbound allow. Each of these passes its tab control, analysis set and text box to
 * generateReport, which runs genreport, shows any exception in a message box and then re-enables
 * the box. genreport writes a header, a volume table, speed and class summaries, and then hourly
 * and daily rows, passing each row through handleDataGaps and saving it back with
 * InsertHourlyStats or InsertDailyStats. Every UI change goes through PerformSafelyInvoke, Invoke
 * or InsertTextWithInvokeInRichTextBox because the work runs on a pool thread.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using BelsaRio.GUICore;
using BelsaRio.Models;
using BelsaRio.Models.Reports;
using BelsaRio.StatsAnalyzer.Components;
using BelsaRio.StatsAnalyzer.Components.ChartControls;
using BelsaRio.StatsAnalyzer.Internationalization;
using Khendys.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace BelsaRio.StatsAnalyzer
{
    public partial class reportFormNew : Form
    {
        /// <summary>
        /// Generates the given report based on the data supplied
        /// </summary>
        /// <param name="richTextBox">Is the rich text box UI control</param>
        /// <param name="analysisSet">Is the Inbound/Outbound data set</param>
        private void genreport(RichTextBoxPrintCtrl.RichTextBoxPrintCtrl richTextBox, HistogramAnalysisSet analysisSet)
        {
            // When the request has no analysis, return before the clear, so whatever the box
            // already shows stays there; generateReport still re-enables the box afterwards.
            if (!_request.DoAnalysis)
            {
                return;
            }
            // Clear the box first, since every write below inserts more text into it.
            this.PerformSafelyInvoke(() => richTextBox.Clear());

            // Called before any over-limit figure is read, including GetOverSpeedPerDay and the
            // speeder stats used in the hourly and daily rows.
            analysisSet.CountOverSpeedLimit();

            // Calculate the volumes
            int FiveAvg = analysisSet.VolumeCalculator.FiveDayAverage();
            // Later rows show any value of -1 or below as "N/A", so a negative value from the
            // volume calculator means the figure could not be computed.
            int SevenAvg = analysisSet.VolumeCalculator.SevenDayAverage();
            int MorningFiveAverage = analysisSet.VolumeCalculator.MorningFiveAverage;
            int MorningSevenAverage = analysisSet.VolumeCalculator.MorningSevenAverage;
            int AfternoonFiveAverage = analysisSet.VolumeCalculator.AfternoonFiveAverage;
            int AfternoonSevenAverage = analysisSet.VolumeCalculator.AfternoonSevenAverage;
            // Only the hour and minute of these peak times are used, to print the AM and PM peak
            // ranges in the volume table.
            DateTime MorningPeak = analysisSet.VolumeCalculator.MorningFiveHour;
            DateTime EveningPeak = analysisSet.VolumeCalculator.AfternoonFiveHour;

            // dy is read in two ways: its TotalVech values are added up for AADT, and its seven
            // weekday entries are read by DayOfWeek for the over-limit table.
            var dy = analysisSet.GetOverSpeedPerDay();
            var totalWeeklyVeh = 0;

            const string C_DATETIME_FMT = "MM/dd/yyyy hh:mm:ss tt";
            // The start and end of the data set bound the summary, the AADT divisor and both
            // hourly and daily loops.
            var traffic_report_from = analysisSet.GetDataStartDate();
            var traffic_report_through = analysisSet.GetDataEndDate();
            foreach (var d in dy)
            {
                totalWeeklyVeh += d.Value.TotalVech;
            }

            // numDays actually holds the span in minutes, and the next line divides it by 1440 to
            // get days.
            double numDays = (traffic_report_through - traffic_report_from).TotalMinutes;
            // AADT is vehicles per day. For example, 14,000 vehicles over 10,080 minutes (7 days)
            // gives 14000 / 7 = 2000.0. A zero-length span makes the divisor 0, so the double
            // result becomes Infinity or NaN instead of throwing.
            double AADT = totalWeeklyVeh / (numDays / (1440));

            // Slots 0 to 11 hold the header lines. Later, msg[0] is reused as scratch space for
            // each hourly and daily row.
            string[] msg = new string[20]; // generating 1 line at a time.

            msg[0] = "TRAFFIC ANALYSIS REPORT\n\n";
            msg[1] = "For Project: " + analysisSet.ProjectName + "\n";
            msg[2] = "Project Notes/Address: " + _request.Project.ProjectNotes + "\n";
            msg[3] = "Location/Name: " + analysisSet.DataSetName + "\n";
            msg[4] = "Report Generated: " + DateTime.Now.ToString(C_DATETIME_FMT) + "\n";
            msg[5] = "Speed Intervals = " + analysisSet.BinIntervals + " " + analysisSet.DataSetUnits + "\n";
            
            // With timeinterval at 0, the line reads "Instant". A nonzero value would be divided
            // by 60 using integer division; for example, 900 would print "15 minutes".
            int timeinterval = 0;
            if (timeinterval == 0)
                msg[6] = "Time Intervals = Instant\n";
            else
                msg[6] = "Time Intervals = " + (timeinterval / 60) + " minutes\n";

            msg[7] = "\nTraffic Report From " + traffic_report_from.ToString(C_DATETIME_FMT) + "    through    " + traffic_report_through.ToString(C_DATETIME_FMT) + "\n\n";
            msg[8] = "85th Percentile Speed = " + String.Format("{0:0.0}", analysisSet.getPercentileSpeed(85)) + " " + analysisSet.DataSetUnits + "\n";
            // The format "###,###" prints 0 as an empty string, so a zero count shows only the
            // word "counts".
            msg[9] = "85th Percentile Vehicles = " + analysisSet.getPercentileCnt(85).ToString("###,###") + " counts\n";
            msg[10] = "Max Speed = " + String.Format("{0:0.0}", analysisSet.getMaxSpeed()) + " " + analysisSet.DataSetUnits + " on " + analysisSet.getMaxSpeedTime().ToString() + "\n";
            // The 100th percentile count is used as the total number of vehicles.
            msg[11] = "Total Vehicles = " + analysisSet.getPercentileCnt(100).ToString("###,###") + " counts\n";

            const string TIME_FMT = "{0:D2}:{1:D2} to {2:D2}:{3:D2}";

            // The interval is the whole span in minutes (truncated by the int cast) plus 60, so
            // the histogram should cover the full range in one interval. For example, a 3-hour
            // span gives 240.
            int intervalSize = (int)analysisSet.GetDataEndDate().Subtract(analysisSet.GetDataStartDate()).TotalMinutes + 60;
            var rtStats = analysisSet.getCntHistogramByMinutes(0, 0, intervalSize, analysisSet.GetDataStartDate(), analysisSet.GetDataEndDate());
            int bw = 0;
            // The pace is the paceIntervalDelta-wide speed band that findPace looks for. bw
            // receives the lower edge of that band, and the band is printed only when found is
            // true.
            int paceIntervalDelta = 10;
            bool found = false;
            // If the histogram is null, findPace is skipped, found stays false and the pace line
            // is left out.
            if (rtStats != null)
            {
                double binArrayIntervalAtMaxPace = 0;
                found = analysisSet.findPace(analysisSet.BinArray, rtStats, paceIntervalDelta, out bw, out binArrayIntervalAtMaxPace);
            }

            // Write the report.
            this.InsertTextWithInvokeInRichTextBox(richTextBox, msg[0], new Font("Courier New", 16, FontStyle.Bold | FontStyle.Underline), RtfColor.Blue);
            this.InsertTextWithInvokeInRichTextBox(richTextBox, msg[1], new Font("Courier New", 12), RtfColor.Blue);
            this.InsertTextWithInvokeInRichTextBox(richTextBox, msg[2], new Font("Courier New", 12), RtfColor.Blue);
            this.InsertTextWithInvokeInRichTextBox(richTextBox, msg[3], new Font("Courier New", 12), RtfColor.Blue);
            this.InsertTextWithInvokeInRichTextBox(richTextBox, msg[4], new Font("Courier New", 12), RtfColor.Blue);
            this.InsertTextWithInvokeInRichTextBox(richTextBox, msg[5], new Font("Courier New", 12), RtfColor.Blue);
            this.InsertTextWithInvokeInRichTextBox(richTextBox, msg[6], new Font("Courier New", 12), RtfColor.Blue);
            this.InsertTextWithInvokeInRichTextBox(richTextBox, msg[7], new Font("Courier New", 12), RtfColor.Blue);
            this.InsertTextWithInvokeInRichTextBox(richTextBox, msg[8], new Font("Courier New", 12), RtfColor.Blue);
            this.InsertTextWithInvokeInRichTextBox(richTextBox, msg[9], new Font("Courier New", 12), RtfColor.Blue);
            // Only the max-speed line is written in red; every other summary line is blue.
            this.InsertTextWithInvokeInRichTextBox(richTextBox, msg[10], new Font("Courier New", 12), RtfColor.Red);
            this.InsertTextWithInvokeInRichTextBox(richTextBox, msg[11], new Font("Courier New", 12), RtfColor.Blue);
            // This line has no trailing newline. The first empty entry in lines ends it, and the
            // second empty entry leaves a blank line.
            InsertTextWithInvokeInRichTextBox(richTextBox, string.Format("AADT: {0}", AADT.ToString("0.0")), new Font("Courier New", 12), RtfColor.Blue);

            var lines = new List<string>();
            lines.Add(string.Empty);
            lines.Add(string.Empty);
            lines.Add("Volumes - weekly vehicle counts");
            // The four AddLine calls below fill the grid's four rows in order, and GetLine(0) to
            // GetLine(3) read them back into lines.
            var cg = new CellGrid(4, 4);
            cg.AddLine("\t\t", "Time", "\t\t5 Day", "\t\t7 Day");
            cg.AddLine("Average Daily", "\t\t", string.Format("{0, -16}\t", (FiveAvg > -1 ? FiveAvg.ToString("###,###") : "N/A")),
                       (SevenAvg > -1 ? SevenAvg.ToString("###,###") : "N/A"));
            // Converts to a 12-hour clock for display. Hour 17 becomes 5, while hours 0 to 12 stay
            // as they are.
            var _start_hour = MorningPeak.Hour <= 12 ? MorningPeak.Hour : MorningPeak.Hour - 12;
            // The interpolation simply yields TIME_FMT, and D2 pads each part to two digits. For
            // example, a peak at 09:15 prints "09:15 to 10:15".
            var am_peak_time = string.Format($"{TIME_FMT}",_start_hour, MorningPeak.Minute, _start_hour + 1, MorningPeak.Minute);
            cg.AddLine($"{string.Format("{0, -15}\t", "AM peak"),-16}", 
                       $"{am_peak_time,-16}",
                       $"{string.Format("{0, -15}\t", (MorningFiveAverage > -1 ? MorningFiveAverage.ToString("###,###") : "N/A")),-15}",
                       (MorningSevenAverage > -1 ? MorningSevenAverage.ToString("###,###") : "N/A"));
            _start_hour = EveningPeak.Hour <= 12 ? EveningPeak.Hour : EveningPeak.Hour - 12;
            // The PM end hour wraps from 12 to 1. For example, a peak at 12:30 prints "12:30 to
            // 01:30", and one at 17:30 prints "05:30 to 06:30".
            var _end_hour = (_start_hour == 12 ? 1 : _start_hour + 1);
            var pm_peak_time = string.Format($"{TIME_FMT}", _start_hour, EveningPeak.Minute, _end_hour, EveningPeak.Minute);
            cg.AddLine($"{string.Format("{0, -15}\t", "PM peak"),-16}", 
                       $"{pm_peak_time,-16}",
                       $"{string.Format("{0, -15}\t", (AfternoonFiveAverage > -1 ? AfternoonFiveAverage.ToString("###,###") : "N/A")),-15}", 
                       (AfternoonSevenAverage > -1 ? AfternoonSevenAverage.ToString("###,###") : "N/A"));
            lines.Add(cg.GetLine(0));
            lines.Add(cg.GetLine(1));
            lines.Add(cg.GetLine(2));
            lines.Add(cg.GetLine(3));

            lines.Add(string.Empty);
            lines.Add("Speed");
            lines.Add(string.Format("Speed limit: {0} {1}", analysisSet.SpeedLimit, analysisSet.DataSetUnits));
            lines.Add(string.Format("85th Percentile Speed: {0:0.0} {1}", analysisSet.getPercentileSpeed(85), analysisSet.DataSetUnits));
            lines.Add(string.Format("50th Percentile Speed: {0:0.0} {1}", analysisSet.getPercentileSpeed(50), analysisSet.DataSetUnits));

            
            // The band runs from bw to bw + paceIntervalDelta. For example, bw = 25 prints "25.0
            // to 35.0" followed by the units.
            if (found==true)
            {
                lines.Add(string.Format("{0} {1} Pace Interval: {2:0.0} {3} to {4:0.0} {5}", paceIntervalDelta.ToString(), analysisSet.DataSetUnits, bw, analysisSet.DataSetUnits, bw + paceIntervalDelta, analysisSet.DataSetUnits));
            }
            lines.Add(string.Format("Average Speed: {0:0.0} {1}", analysisSet.AverageSpeed, analysisSet.DataSetUnits));
            lines.Add(string.Empty);
            // The day header and the three rows below use tab-padded columns in Monday-to-Sunday
            // order, so the column order has to match between them.
            lines.Add(string.Format("\t\t\t{0, -8}\t{1, -15}\t{2, -8}\t{3, -8}\t{4, -8}\t{5, -8}\t{6}", StringResources.STR_Monday, StringResources.STR_Tuesday, StringResources.STR_Wednesday, StringResources.STR_Thursday, StringResources.STR_Friday, StringResources.STR_Saturday, StringResources.STR_Sunday));
            // All seven weekdays are read from dy by key, so dy needs an entry for every
            // DayOfWeek.
            lines.Add(string.Format("Count over limit\t{0, -15}\t{1, -15}\t{2, -15}\t{3, -15}\t{4, -15}\t{5, -15}\t{6}", string.Format("{0:0}", dy[DayOfWeek.Monday].CountOverLimitStr), string.Format("{0:0}", dy[DayOfWeek.Tuesday].CountOverLimitStr), string.Format("{0:0}", dy[DayOfWeek.Wednesday].CountOverLimitStr), string.Format("{0:0}", dy[DayOfWeek.Thursday].CountOverLimitStr), string.Format("{0:0}", dy[DayOfWeek.Friday].CountOverLimitStr), string.Format("{0:0}", dy[DayOfWeek.Saturday].CountOverLimitStr), string.Format("{0:0}", dy[DayOfWeek.Sunday].CountOverLimitStr)));
            lines.Add(string.Format("% over limit\t\t{0, -15}\t{1, -15}\t{2, -15}\t{3, -15}\t{4, -15}\t{5, -15}\t{6}", string.Format("{0:0}", dy[DayOfWeek.Monday].PercentOverLimitStr), string.Format("{0:0}", dy[DayOfWeek.Tuesday].PercentOverLimitStr), string.Format("{0:0}", dy[DayOfWeek.Wednesday].PercentOverLimitStr), string.Format("{0:0}", dy[DayOfWeek.Thursday].PercentOverLimitStr), string.Format("{0:0}", dy[DayOfWeek.Friday].PercentOverLimitStr), string.Format("{0:0}", dy[DayOfWeek.Saturday].PercentOverLimitStr), string.Format("{0:0}", dy[DayOfWeek.Sunday].PercentOverLimitStr)));
            lines.Add(string.Format("Avg speeder\t\t{0, -15}\t{1, -15}\t{2, -15}\t{3, -15}\t{4, -15}\t{5, -15}\t{6}", string.Format("{0:0}", dy[DayOfWeek.Monday].AverageSpeederStr), string.Format("{0:0}", dy[DayOfWeek.Tuesday].AverageSpeederStr), string.Format("{0:0}", dy[DayOfWeek.Wednesday].AverageSpeederStr), string.Format("{0:0}", dy[DayOfWeek.Thursday].AverageSpeederStr), string.Format("{0:0}", dy[DayOfWeek.Friday].AverageSpeederStr), string.Format("{0:0}", dy[DayOfWeek.Saturday].AverageSpeederStr), string.Format("{0:0}", dy[DayOfWeek.Sunday].AverageSpeederStr)));


            // The total includes every element of ClassCounts, including index 0, although only
            // indexes 1 to 3 are listed.
            var total = 0;
            foreach (var itmCount in analysisSet.ClassCounts)
                total += itmCount;

            // The section appears only when some class was counted, which also keeps the
            // percentage divisions below from dividing by zero.
            if (total > 0)
            {
                lines.Add(string.Empty);
                lines.Add("Class counts");
                lines.Add(string.Format("\t\tNumber\t%"));

                // The 100f forces float division. For example, with counts {10, 30, 50, 10} the
                // total is 100, so VEH_SM prints 30 and 30.0.
                if (analysisSet.ClassCounts[1] >= 100000)
                    lines.Add(string.Format("VEH_SM\t{0, -15}\t{1}",analysisSet.ClassCounts[1], (analysisSet.ClassCounts[1] * 100f / total).ToString("0.0")));
                else
                    lines.Add(string.Format("VEH_SM\t{0, -15}\t{1}",analysisSet.ClassCounts[1], (analysisSet.ClassCounts[1] * 100f / total).ToString("0.0")));

                if (analysisSet.ClassCounts[2] >= 100000)
                    lines.Add(string.Format("VEH_MED\t{0, -15}\t{1}",analysisSet.ClassCounts[2], (analysisSet.ClassCounts[2] * 100f / total).ToString("0.0")));
                else
                    lines.Add(string.Format("VEH_MED\t{0, -15}\t{1}",analysisSet.ClassCounts[2], (analysisSet.ClassCounts[2] * 100f / total).ToString("0.0")));

                if (analysisSet.ClassCounts[3] >= 100000)
                    lines.Add(string.Format("VEH_LG\t{0, -15}\t{1}",analysisSet.ClassCounts[3], (analysisSet.ClassCounts[3] * 100f / total).ToString("0.0")));
                else
                    lines.Add(string.Format("VEH_LG\t{0, -15}\t{1}",analysisSet.ClassCounts[3], (analysisSet.ClassCounts[3] * 100f / total).ToString("0.0")));

                lines.Add("[ VEH_SM = motorcycle, VEH_MED = sedan, VEH_LG = truck ]");
                lines.Add(string.Empty);

            }

            // All collected summary lines are written in one pass, each with a newline added, in
            // regular 12-point blue.
            foreach (var line in lines)
                InsertTextWithInvokeInRichTextBox(richTextBox, line + "\n", new Font("Courier New", 12, FontStyle.Regular), RtfColor.Blue);

            // Make it a per hour report, if it's greater than 1 hour...
            if (traffic_report_through > traffic_report_from.AddHours(1))
            {
                // Write the hourly stats
                InsertTextWithInvokeInRichTextBox(richTextBox, "\n\n85th percentile speeds, counts and total counts by hour:\n", new Font("Courier New", 14, FontStyle.Bold | FontStyle.Underline), RtfColor.Blue);
                // Each hourly row is labelled with the end time of its window, which is why the
                // header says "Date/Time Ending".
                InsertTextWithInvokeInRichTextBox(richTextBox, "Date/Time Ending\t\t85th pctl(" + analysisSet.DataSetUnits + ")\t85th pctl counts\tTotal cnts\tMax Speed\tAvg Speeder\t% Speeders\n", new Font("Courier New", 12, FontStyle.Bold), RtfColor.Blue);
                // hourOffset counts whole hours from windowStart in the loop below. It is reset to
                // 0 whenever windowStart jumps past a gap.
                int hourOffset = 0;

                TimeSpan oneMinute = new TimeSpan(0, 1, 0); // dt1 - dt1.AddMinutes(-1) -> 00:01:00
                // The first row covers the partial period from one minute before the report start
                // up to hr1. The loop then continues in one-hour windows starting at hr1.
                DateTime hr1 = Get1sthr(traffic_report_from);
                // A negative count is treated as a data gap, and the else branch then builds the
                // row through handleDataGaps with no statistics.
                if (analysisSet.getPercentileCnt(100, traffic_report_from.Subtract(oneMinute), hr1) >= 0)
                {
                    var spdrstats = analysisSet.getSpeederStats(traffic_report_from.Subtract(oneMinute), hr1);

                    float cnt85th = 0;
                    float totalCnts = 0;
                    double spd85th = 0;
                    float maxSpd = 0;
                    double avgSpder = 0;
                    double pctSpder = 0;

                    // The speed figures are computed only when the 85th-percentile count is
                    // positive; otherwise they are printed as 0.
                    cnt85th = analysisSet.getPercentileCnt(85, traffic_report_from.Subtract(oneMinute), hr1);
                    if (cnt85th > 0)
                    {
                        totalCnts = analysisSet.getPercentileCnt(100, traffic_report_from.Subtract(oneMinute), hr1);
                        spd85th = analysisSet.getPercentileSpeed(85, traffic_report_from.Subtract(oneMinute), hr1);
                        maxSpd = analysisSet.getMaxSpeed(traffic_report_from.Subtract(oneMinute), hr1);
                        // Average speeder is element 0 divided by element 1, and percent speeders
                        // is element 1 divided by element 2. Each stays 0 when its divisor is 0.
                        if (spdrstats[1] != 0)
                            avgSpder = spdrstats[0] / spdrstats[1];
                        if (spdrstats[2] != 0)
                            pctSpder = spdrstats[1] / spdrstats[2];
                    }

                    // The inner Format inserts the 85th-percentile speed into the format string
                    // itself. The outer Format then fills in the count, total, max speed, average
                    // speeder and percentage. The "0.0%" format multiplies by 100, so a ratio of
                    // 0.05 prints 5.0%.
                    msg[0] = handleDataGaps(string.Format("{0, -15}\t", hr1.ToString(C_DATETIME_FMT)),
                     string.Format(string.Format("{0:0.0}", spd85th) + "\t\t\t{0, -23}\t{1, -15}\t{2, -15}\t{3, -15}\t\t{4}\n", cnt85th, totalCnts, maxSpd, avgSpder.ToString("0.0"), pctSpder.ToString("0.0%")));

                }
                else
                {
                    msg[0] = handleDataGaps(hr1.ToString(C_DATETIME_FMT), string.Empty);
                }

                // The leading partial-hour row is saved on its own, before the loop's rows are
                // saved together at the end.
                analysisSet.InsertHourlyStats(new List<string> { msg[0] });

                var save_hour_stats = new List<string>();
                this.InsertTextWithInvokeInRichTextBox(richTextBox, msg[0], new Font("Courier New", 12, FontStyle.Regular), RtfColor.Blue);

                // Gather the hours and print them out to the rich text box
                var windowStart = hr1;
                // Row windows are windowStart plus an hour offset. Moving windowStart forward and resetting the
                // offset to 0 skips over gaps without emitting every empty hour.
                while (windowStart.AddHours(hourOffset) <= traffic_report_through)
                {
                    // Each window is [windowStart + hourOffset, windowStart + hourOffset + 1
                    // hour), and its row is labelled with the window's end time.
                    var spdrstats = analysisSet.getSpeederStats(windowStart.AddHours(hourOffset), windowStart.AddHours(hourOffset + 1));
                    var cnt = (int)analysisSet.getPercentileCnt(100, windowStart.AddHours(hourOffset), windowStart.AddHours(hourOffset + 1));
                    // A negative count is treated as a gap, so the row gets an empty statistics
                    // part from handleDataGaps.
                    if (cnt >= 0)
                    {
                        float cnt85th = 0;
                        double spd85th = 0;
                        float maxSpd = 0;
                        double avgSpder = 0;
                        double pctSpder = 0;
                        cnt85th = analysisSet.getPercentileCnt(85, windowStart.AddHours(hourOffset), windowStart.AddHours(hourOffset + 1));
                        if (cnt85th > 0)
                        {
                            spd85th = analysisSet.getPercentileSpeed(85, windowStart.AddHours(hourOffset), windowStart.AddHours(hourOffset + 1));
                            maxSpd = analysisSet.getMaxSpeed(windowStart.AddHours(hourOffset), windowStart.AddHours(hourOffset + 1));
                            if (spdrstats[1] != 0)
                                avgSpder = spdrstats[0] / spdrstats[1];
                            if (spdrstats[2] != 0)
                                pctSpder = spdrstats[1] / spdrstats[2];
                        }
                        msg[0] = handleDataGaps(string.Format("{0, -15}\t", windowStart.AddHours(hourOffset + 1).ToString(C_DATETIME_FMT)),
                         string.Format(string.Format("{0:0.0}", spd85th) + "\t\t\t{0, -23}\t{1, -15}\t{2, -15}\t{3, -15}\t\t{4}\n", cnt85th, cnt, maxSpd, avgSpder.ToString("0.0"), pctSpder.ToString("0.0%")));

                    }
                    else
                    {
                        msg[0] = handleDataGaps(windowStart.AddHours(hourOffset + 1).ToString(C_DATETIME_FMT), string.Empty);
                    }
                    // If handleDataGaps returns an empty string, the row is neither saved nor
                    // written to the box.
                    if (msg[0].Length > 0)
                    {
                        save_hour_stats.Add(msg[0]);
                        this.InsertTextWithInvokeInRichTextBox(richTextBox, msg[0], new Font("Courier New", 12, FontStyle.Regular), RtfColor.Blue);
                    }

                    // Only an exactly empty window triggers the gap jump. For example, with
                    // windowStart at 08:00 and the next record at 14:20, windowStart becomes 14:20
                    // and the next row ends at 15:20. If the next record falls at or before 09:00,
                    // the offset simply advances by one hour.
                    if (cnt == 0)
                    {
                        // The lookup is from windowStart, not from the current offset hour.
                        var nh = analysisSet.getNextRecordDate(windowStart);
                        if (nh <= windowStart.AddHours(1))
                        {
                            hourOffset += 1;
                        }
                        else
                        {
                            windowStart = nh;
                            hourOffset = 0;
                        }
                    }
                    else
                    {
                        // Both data-filled windows and negative-count windows advance by exactly
                        // one hour.
                        hourOffset += 1;
                    }
                }
                // Rows from the loop are saved in one call, after the leading row was saved
                // separately.
                if (save_hour_stats.Count > 0)
                {
                    analysisSet.InsertHourlyStats(save_hour_stats);
                }
            }
            // Daily rows are produced only when the span is longer than 24 hours. A span between 1
            // and 24 hours gets hourly rows only.
            if (traffic_report_through > traffic_report_from.AddHours(24))
            {
                // Write the daily stats
                InsertTextWithInvokeInRichTextBox(richTextBox, "\n\n85th percentile speeds, counts and total counts by day:\n", new Font("Courier New", 14, FontStyle.Bold | FontStyle.Underline), RtfColor.Blue);
                InsertTextWithInvokeInRichTextBox(richTextBox, "Date/Time Ending\t\t85th pctl(" + analysisSet.DataSetUnits + ")\t85th pctl counts\tTotal cnts\tMax Speed\tAvg Speeder\t% Speeders\n", new Font("Courier New", 12, FontStyle.Bold), RtfColor.Blue);
                // cout is the offset from windowStart in hours and advances in steps of 24.
                int cout = 0;

                TimeSpan oneMinute = new TimeSpan(0, 1, 0); // dt1 - dt1.AddMinutes(-1) -> 00:01 minute
                // As with the hourly section, the first row covers the partial period from one
                // minute before the start up to day1, and full days start at day1.
                DateTime day1 = get1stday(traffic_report_from);
                // cnt stays a float here and is printed as the total count of the leading row.
                float cnt = analysisSet.getPercentileCnt(100, traffic_report_from.Subtract(oneMinute), day1);
                if (cnt >= 0)
                {
                    var spdrstats = analysisSet.getSpeederStats(traffic_report_from.Subtract(oneMinute), day1);

                    float cnt85th = 0;
                    double spd85th = 0;
                    float maxSpd = 0;
                    double avgSpder = 0;
                    double pctSpder = 0;
                    cnt85th = analysisSet.getPercentileCnt(85, traffic_report_from.Subtract(oneMinute), day1);
                    if (cnt85th > 0)
                    {
                        spd85th = analysisSet.getPercentileSpeed(85, traffic_report_from.Subtract(oneMinute), day1);
                        maxSpd = analysisSet.getMaxSpeed(traffic_report_from.Subtract(oneMinute), day1);
                        if (spdrstats[1] != 0)
                            avgSpder = spdrstats[0] / spdrstats[1];
                        if (spdrstats[2] != 0)
                            pctSpder = spdrstats[1] / spdrstats[2];
                    }

                    msg[0] = handleDataGaps(string.Format("{0, -15}\t", day1.ToString(C_DATETIME_FMT)),
                    string.Format(string.Format("{0:0.0}", spd85th) + "\t\t\t{0, -23}\t{1, -15}\t{2, -15}\t{3, -15}\t\t{4}\n", cnt85th, cnt, maxSpd, avgSpder.ToString("0.0"), pctSpder.ToString("0.0%")));

                }
                else
                {
                    msg[0] = handleDataGaps(day1.ToString(C_DATETIME_FMT), string.Empty);
                }

                analysisSet.InsertDailyStats(new List<string> { msg[0] });

                var save_daily_stats = new List<string>();
                this.InsertTextWithInvokeInRichTextBox(richTextBox, msg[0], new Font("Courier New", 12, FontStyle.Regular), RtfColor.Blue);
                var windowStart = day1;
                while (windowStart.AddHours(cout) <= traffic_report_through)
                {
                    var jahr2 = windowStart;
                    // When the 24-hour window runs past the end of the data, the label is clamped
                    // to traffic_report_through. For example, a window reaching 18:00 on a report
                    // ending at 09:00 is labelled 09:00.
                    if (jahr2.AddHours(cout + 24) > traffic_report_through)
                    {
                        msg[0] = traffic_report_through.ToString(C_DATETIME_FMT) + "\t";
                    }
                    else
                    {
                        msg[0] = windowStart.AddHours(cout + 24).ToString(C_DATETIME_FMT) + "\t";
                    }
                    save_daily_stats.Add(msg[0]);
                    // The label stored in msg[0] is passed to handleDataGaps below as the row's
                    // leading part.
                    var dayCnt = (int)analysisSet.getPercentileCnt(100, windowStart.AddHours(cout), windowStart.AddHours(cout + 24));

                    if (dayCnt >= 0)
                    {
                        var spdrstats = analysisSet.getSpeederStats(windowStart.AddHours(cout), windowStart.AddHours(cout + 24));

                        float cnt85th = 0;
                        double spd85th = 0;
                        float maxSpd = 0;
                        double avgSpder = 0;
                        double pctSpder = 0;
                        cnt85th = analysisSet.getPercentileCnt(85, windowStart.AddHours(cout), windowStart.AddHours(cout + 24));
                        if (cnt85th > 0)
                        {
                            spd85th = analysisSet.getPercentileSpeed(85, windowStart.AddHours(cout), windowStart.AddHours(cout + 24));
                            maxSpd = analysisSet.getMaxSpeed(windowStart.AddHours(cout), windowStart.AddHours(cout + 24));
                            if (spdrstats[1] != 0)
                                avgSpder = spdrstats[0] / spdrstats[1];
                            if (spdrstats[2] != 0)
                                pctSpder = spdrstats[1] / spdrstats[2];
                        }
                        msg[0] = handleDataGaps(msg[0], string.Format(string.Format("{0:0.0}", spd85th) + "\t\t\t{0, -23}\t{1, -15}\t{2, -15}\t{3, -15}\t\t{4}\n", cnt85th, dayCnt, maxSpd, avgSpder.ToString("0.0"), pctSpder.ToString("0.0%")));
                    }
                    else
                    {
                        msg[0] = handleDataGaps(msg[0], string.Empty);
                    }
                    if (msg[0].Length > 0)
                    {
                        save_daily_stats.Add(msg[0]);
                        this.InsertTextWithInvokeInRichTextBox(richTextBox, msg[0], new Font("Courier New", 12, FontStyle.Regular), RtfColor.Blue);
                    }

                    // Uses the same gap skip as the hourly loop but with 24-hour steps. If the
                    // next record lies beyond windowStart + 24 hours, the loop jumps there and
                    // resets cout to 0.
                    if (dayCnt == 0)
                    {
                        var nd = analysisSet.getNextRecordDate(windowStart);
                        if (nd <= windowStart.AddHours(24))
                        {
                            cout += 24;
                        }
                        else
                        {
                            windowStart = nd;
                            cout = 0;
                        }
                    }
                    else
                    {
                        cout += 24;
                    }
                }
                if (save_daily_stats.Count > 0)
                {
                    analysisSet.InsertDailyStats(save_daily_stats);
                }
            }
            // When genreport already runs on the UI thread, this block is skipped, so neither the
            // focus change nor SetCursorToDefault happens there.
            if (InvokeRequired)
            {
                // Will happen when this is a background thread and trying to focus on the rich text box
                this.Invoke(new MethodInvoker(() => {
                    richTextBox.Focus();
                    SetCursorToDefault();
                }));
            }
        }

        private void okbtn_Click(object sender, EventArgs e)
        {
            // Closes the form with no further checks.
            this.Close();
        }

        /// <summary>
        /// Only the incoming box is resized. For example, an 800×600 form gives a box of 775 wide
        /// by 500 high.
        /// </summary>
        private void reportForm_Resize(object sender, EventArgs e)
        {
            var form = (Control)sender;
            incomingRichTextBox.Height = form.Height - 100;
            incomingRichTextBox.Width = form.Width - 25;
            incomingRichTextBox.Focus();
        }

        /// <summary>
        /// Returns the first control on the tab page whose name matches exactly, but only when that
        /// control is a SpeedScatterChartControl or a CountScatterControl. It returns null when
        /// _request is null, the tab control is null, no page matches, or the control is of another
        /// type.
        /// </summary>
        private Control GetChartControl(XtraTabControl tabControl, string tabPageName)
        {
            if (_request != null)
            {
                // The null-conditional chain gives null for a missing tab control or page.
                // However, a matching page with no controls makes Controls[0] throw.
                var control = tabControl?.TabPages?.FirstOrDefault(tabPage => tabPage.Name.Equals(tabPageName))?.Controls[0];
                var speedControl = control as SpeedScatterChartControl;
                if (speedControl != null) return speedControl;

                var countControl = control as CountScatterControl;
                if (countControl != null) return countControl;
            }

            return null;
        }

        private void generateReport(XtraTabControl tabControl, HistogramAnalysisSet anlysisSet, RichTextBoxPrintCtrl.RichTextBoxPrintCtrl richTextBox)
        {
            // Any failure in building the report is shown to the user, and the step below still
            // runs so the box is enabled again.
            try
            {
                genreport(richTextBox, anlysisSet);
            }
            catch (Exception ex)
            {
                // Guarded too: the form may be gone, and nothing may escape onto the pool thread.
                try
                {
                    // The message box is owned by this form, uses the form's Text as its title and
                    // shows only the exception message.
                    if (!IsDisposed)
                        this.PerformSafelyInvoke(() => { MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error); });
                }
                catch (Exception)
                {
                }
            }

            try
            {
                // Re-enabling the box happens here rather than in genreport, so it still runs when
                // genreport returned early or threw.
                richTextBox.PerformSafelyInvoke(() => richTextBox.Enabled = true);
            }
            catch (Exception)
            {
            }
        }

        private void generateOutboundReport()
        {
            generateReport(outgoingTabControl, _request.OutboundAnalysisSet, outgoingRichTextBox);
        }

        private void generateInboundReport()
        {
            generateReport(incomingTabControl, _request.InboundAnalysisSet, incomingRichTextBox);
        }

        /// <summary>
        /// Must be called with both text boxes and the export button available, since all three are
        /// disabled before the work is queued.
        /// </summary>
        private void genReportInThread()
        {
            // Disable the text boxes and the export button
            incomingRichTextBox.PerformSafelyInvoke(() => incomingRichTextBox.Enabled = false);
            outgoingRichTextBox.PerformSafelyInvoke(() => outgoingRichTextBox.Enabled = false);
            exportButton.PerformSafelyInvoke(() => exportButton.Enabled = false);

            // Spin off a thread and continue on
            ThreadPool.QueueUserWorkItem((o) =>
            {
                // _inbound and _outbound are read when the worker runs, not when it is queued.
                if (_inbound)
                {
                    generateInboundReport();
                }
                if (_outbound)
                {
                    generateOutboundReport();
                }

                // Restore the controls..
                clbVehicleClasses.PerformSafelyInvoke(() => clbVehicleClasses.Enabled = true);
                exportButton.PerformSafelyInvoke(() => exportButton.Enabled = true);
            });
        }
    }
}
