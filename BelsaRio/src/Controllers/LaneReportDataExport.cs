/*
 * Builds a set of named report containers for a cross-fire lane request: a summary report,
 * month-by-month and week-by-week hourly tables, a raw lane sheet and image reports.
 * PerformForegroundProcessing is the entry point and collects everything into one dictionary. The
 * monthly and weekly builders fill an 11-column BigGrid. Each period gets a block of header rows,
 * 24 hour rows, optional totals rows and a closing blank row, with 21 spacer rows between blocks
 * and a page label in the last column. Both builders depend on shared state in AnalysisSet: each
 * period's Generate call must run before that period's summary grid is read.
 */
using BelsaRio.Models;
using BelsaRio.Models.Reports;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.StatsAnalyzer.Models.Reports;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace BelsaRio.Controllers {
    public class LaneReportDataExport : ReportDataExport {
        /// <summary>
        /// Supplies AnalysisSet (the data and its summary grids), Project (handed to every
        /// container) and the DoAnalysis flag.
        /// </summary>
        private CrossFireReportRequest _request;
        /// <summary>
        /// The bitmaps go to the base class, and the request is kept for
        /// PerformForegroundProcessing and the grid builders, which read it later.
        /// </summary>
        public LaneReportDataExport(CrossFireReportRequest request, Dictionary<string, Image> bitmapsToPlot) : base( bitmapsToPlot) {
            _request = request;
            PerformBackgroundProcessing();
        }

        private void PerformBackgroundProcessing() {
        }

        public  DevExpress.XtraReports.UI.XtraReport OnlySummary() {
            return null;
        }
        /// <summary>
        /// Returns report containers keyed by report name; lanesAndGroups is only passed through to
        /// the monthly and weekly BigGridReport constructors.
        /// </summary>
        public Dictionary<string, XtraReportContainer> PerformForegroundProcessing( string lanesAndGroups) {
            var all_results = new Dictionary<string, XtraReportContainer>();

            // When DoAnalysis is false, the dictionary holds only the image reports added below.
            if ( _request.DoAnalysis) {

                var newxx = new CrossFireSummaryReport( _request.AnalysisSet, _request.AnalysisSet.SummaryPage);
                all_results[StringResources.STR_Summary] = newxx.Create();

                // Both period tables use SummaryReportSelection.Counts, so their blocks include
                // the totals and percent-of-total rows and are 30 rows tall.
                all_results["MonthlyCounts"] = CreateMonthly(SummaryReportSelection.Counts, lanesAndGroups);
                all_results["WeeklyCounts"] = CreateWeekly(SummaryReportSelection.Counts, lanesAndGroups);

                var bigGridReport = new BigGridReport("lanes",true, string.Empty, "lanes");
                BigGrid gridLanes = _request.AnalysisSet.BuildRawLaneSheetGrid();

                
                var report = bigGridReport.Create(gridLanes);

                // Add throws ArgumentException if the key is already present, whereas the other
                // entries use the indexer and would overwrite instead.
                all_results.Add(StringResources.STR_Lanes, new XtraReportContainer(report,gridLanes, _request.Project));
            }

            // Image reports are merged with the indexer, so one whose key equals an earlier entry
            // replaces that entry rather than failing.
            foreach ( var b in CreateImageReports(_request.Project))
                all_results[b.Key] = b.Value;

            return all_results;
        }

        /// <summary>
        /// Lays out one block per covered month, taking the values from MonthlySummaryGrid after
        /// regenerating it for that month, then wraps the grid in a report.
        /// </summary>
        private XtraReportContainer CreateMonthly( SummaryReportSelection reportType, string lanesAndGroups) {
            // How many months?
            var monthsInDb = _request.AnalysisSet.GetCoveredMonths(false);

            var BigGrid = new BigGrid( _request.AnalysisSet);

            int spaceBetweenOneMonthAndNext;
            const int spaceBetweenRows = 21;

            // A block is 3 header rows, 24 hour rows and 1 closing blank row, plus a totals row
            // and a percent row for Counts: 30 rows for Counts, 28 otherwise.
            int rowsNeeded;
            if (reportType == SummaryReportSelection.Counts)
                rowsNeeded = 24 + 3 + 2 + 1;
            else
                rowsNeeded = 24 + 3 + 1;
            // Every block is counted, plus a 21-row gap between consecutive blocks but none after
            // the last. For 3 months of Counts that is 3 * 30 + 2 * 21 = 132 rows, exactly what
            // the loop writes. The 11 columns are the label, seven days and three summary columns.
            BigGrid.Allocate(monthsInDb.Count * rowsNeeded + (monthsInDb.Count - 1) * spaceBetweenRows, 11);
            bool firstMonth = true;
            int piecePushingIndex = 0;

            int nextPageInReport=1;
            foreach ( var month in monthsInDb) {
                // Both branches end with the gap at spaceBetweenRows, so every block except the
                // last is followed by 21 spacer rows.
                if (firstMonth) {
                    spaceBetweenOneMonthAndNext = spaceBetweenRows - 3;
                    firstMonth = false;
                    spaceBetweenOneMonthAndNext = spaceBetweenRows;
                }
                else {
                    spaceBetweenOneMonthAndNext = spaceBetweenRows;
                }
                // ValueOfKey is unboxed to DateTime; a key of any other type makes this cast throw
                // InvalidCastException.
                var monthAsDatetime = (DateTime)month.ValueOfKey;
               
                BigGrid[piecePushingIndex, 0] = string.Empty;
                // The title row holds only the month, written as abbreviated month name and
                // four-digit year in the current culture, in column 1.
                BigGrid[piecePushingIndex, 1] = monthAsDatetime.ToString( "MMM yyyy");
                BigGrid[piecePushingIndex, 2] = string.Empty;
                BigGrid[piecePushingIndex, 3] = string.Empty;
                BigGrid[piecePushingIndex, 4] = string.Empty;
                BigGrid[piecePushingIndex, 5] = string.Empty;
                BigGrid[piecePushingIndex, 6] = string.Empty;
                BigGrid[piecePushingIndex, 7] = string.Empty;
                BigGrid[piecePushingIndex, 8] = string.Empty;
                BigGrid[piecePushingIndex, 9] = string.Empty;
                BigGrid[piecePushingIndex, 10] = string.Empty;
                piecePushingIndex++;

                // Day names fill columns 1 to 7 and the three summary headings fill 8 to 10; the
                // next row adds the hour caption in column 0 and sub-captions under 8 to 10.
                BigGrid[piecePushingIndex, 0] = string.Empty;
                BigGrid[piecePushingIndex, 1] = StringResources.STR_Monday;
                BigGrid[piecePushingIndex, 2] = StringResources.STR_Tuesday;
                BigGrid[piecePushingIndex, 3] = StringResources.STR_Wednesday;
                BigGrid[piecePushingIndex, 4] = StringResources.STR_Thursday;
                BigGrid[piecePushingIndex, 5] = StringResources.STR_Friday;
                BigGrid[piecePushingIndex, 6] = StringResources.STR_Saturday;
                BigGrid[piecePushingIndex, 7] = StringResources.STR_Sunday;
                BigGrid[piecePushingIndex, 8] = StringResources.STR_Week;
                BigGrid[piecePushingIndex, 9] = StringResources.STR_Weekend;
                BigGrid[piecePushingIndex, 10] = "Week Day 85%";

                piecePushingIndex++;

                BigGrid[piecePushingIndex, 0] = StringResources.STR_Hour;
                BigGrid[piecePushingIndex, 1] = string.Empty;
                BigGrid[piecePushingIndex, 2] = string.Empty;
                BigGrid[piecePushingIndex, 3] = string.Empty;
                BigGrid[piecePushingIndex, 4] = string.Empty;
                BigGrid[piecePushingIndex, 5] = string.Empty;
                BigGrid[piecePushingIndex, 6] = string.Empty;
                BigGrid[piecePushingIndex, 7] = string.Empty;
                BigGrid[piecePushingIndex, 8] = "Day Avg";
                BigGrid[piecePushingIndex, 9] = "Avg";
                BigGrid[piecePushingIndex, 10] = "Avg Speed";

                piecePushingIndex++;

                // The grid is read only after this call, so each block reflects what
                // GenerateMonthlyData leaves in MonthlySummaryGrid for this month.
                _request.AnalysisSet.GenerateMonthlyData(monthAsDatetime);
                var selectedSummaryGrid = _request.AnalysisSet.MonthlySummaryGrid;
                for ( int col_hour = 0; col_hour < 24; col_hour++) {
                    double? val = 0.0;
                    // Rows are labelled "0 - 1" through "23 - 24"; col_hour is both the label and
                    // the hour index into the summary grid.
                    BigGrid[piecePushingIndex, 0] = string.Format( "{0} - {1}", col_hour, col_hour + 1);

                    for ( int col_day = 0; col_day < 7; col_day++) {
                        // Day cells hold rounded doubles, not strings; Math.Round rounds half to
                        // even, so 0.125 becomes 0.12. A missing value leaves the cell unwritten,
                        // unlike the summary columns, which get a marker.
                        val = selectedSummaryGrid[(int)reportType, col_day, col_hour];
                        if (val.HasValue)
                            BigGrid[piecePushingIndex, col_day + 1] = Math.Round((Double)val.Value, 2);
                    }
                    // The summary columns are stored as strings in the current culture. Column 8
                    // reads average slot 0 for the selected report type and falls back to a
                    // literal asterisk.
                    val = selectedSummaryGrid.Averages[(int)reportType, 0, col_hour];
                    if (val.HasValue)
                        BigGrid[piecePushingIndex, 8] =Math.Round( val.Value, 2).ToString();
                    else // the extra.. next two columns
                        BigGrid[piecePushingIndex, 8] = "*";


                    // Column 9 reads average slot 1 for the same report type and falls back to
                    // CodeStrings.HARD_Splat.
                    val = selectedSummaryGrid.Averages[(int)reportType, 1, col_hour];
                    if (val.HasValue)
                        BigGrid[piecePushingIndex, 9] = Math.Round( val.Value, 2).ToString();
                    else
                        BigGrid[piecePushingIndex, 9] = CodeStrings.HARD_Splat;

                    // Column 10 always reads with first index 2, whatever reportType is, so it
                    // does not change with the selected report.
                    val = selectedSummaryGrid.Averages[ 2, 0, col_hour];
                    if (val.HasValue)
                        BigGrid[piecePushingIndex, 10] =Math.Round( val.Value, 2).ToString();
                    else
                        BigGrid[piecePushingIndex, 10] = CodeStrings.HARD_Splat;

                    piecePushingIndex++;
                }
                // These two extra rows are the +2 in rowsNeeded; without them a Counts block would
                // be 28 rows and the allocation would be too large.
                if (reportType == SummaryReportSelection.Counts) {
                    // do totals
                    BigGrid[piecePushingIndex, 0] = StringResources.STR_Totals;
                    for ( int i1 = 0; i1 < 7; i1++) {
                        // A missing daily total is shown as 0 rather than left blank.
                        BigGrid[piecePushingIndex, i1 + 1] = selectedSummaryGrid.Totals[i1] ?? 0;

                    }

                    BigGrid[piecePushingIndex, 8] = string.Empty;
                    BigGrid[piecePushingIndex, 9] = string.Empty;
                    BigGrid[piecePushingIndex, 10] = string.Empty;
                    // do percent of total line
                    piecePushingIndex++; // step to next grid row
                    BigGrid[piecePushingIndex, 0] = StringResources.STR_PctOfTotal;
                    for ( int i1 = 0; i1 < 7; i1++) {
                        // The percentage is rounded to two places and given a percent sign, so
                        // 12.3456 becomes "12.35%"; a missing value becomes "0%".
                        BigGrid[piecePushingIndex, i1 + 1] =Math.Round( selectedSummaryGrid.PercentOfTotal[i1] ?? 0, 2) + "%";

                    }
                    BigGrid[piecePushingIndex, 8] = string.Empty;
                    BigGrid[piecePushingIndex, 9] = string.Empty;
                    BigGrid[piecePushingIndex, 10] = string.Empty;

                    piecePushingIndex++;


                    // Both branches blank one closing row, the final +1 in rowsNeeded; in the
                    // Counts branch it follows the totals and percent rows.
                    for ( int i = 0; i < 11; i++) {
                        BigGrid[piecePushingIndex, i] = string.Empty;
                    }
                }
                else {
                    for ( int i = 0; i < 11; i++) {
                        BigGrid[piecePushingIndex, i] = string.Empty;
                    }
                }
                piecePushingIndex++;

                // nextPageInReport is the 1-based number of the current block, so the last block
                // gets no gap, matching the (count - 1) gaps allocated.
                if ( nextPageInReport < monthsInDb.Count) {
                    for ( int i = 0; i < spaceBetweenOneMonthAndNext; i++) {
                        for ( int j = 0; j < 11; j++) {
                            BigGrid[piecePushingIndex, j] = string.Empty;
                        }
                        piecePushingIndex++;
                    }
                }

                // The label goes in the last column of the last row written for this block: the
                // final spacer row, or the closing blank row for the last block. With 3 Counts
                // months, month 1 fills rows 0 to 29 and its gap fills 30 to 50, so the label
                // lands at row 50, column 10.
                BigGrid[piecePushingIndex - 1, BigGrid.Cols - 1] = string.Format( StringResources.STR_PageFormat, nextPageInReport);
                nextPageInReport++;

                // Done with this month
            }


            // Blanks any rows past the last one written; because the allocation matches the rows
            // written, this normally runs zero times.
            for ( int row = piecePushingIndex; row < BigGrid.Rows; row++)
                for ( int col = 0; col < BigGrid.Cols; col++)
                    BigGrid[row, col] = string.Empty;

            

            // The subtitle joins the localized period word with the enum name, for example
            // STR_Monthly followed by " Counts".
            var bigReport = new BigGridReport(StringResources.STR_HistogramLow, true, lanesAndGroups, StringResources.STR_Monthly + " "+reportType.ToString());

            

            // The container keeps the built report together with the grid it came from and the
            // request's project.
            return new XtraReportContainer( bigReport.Create(BigGrid), BigGrid, _request.Project);
        }

        /// <summary>
        /// Same block layout and row counts as CreateMonthly, but with one block per covered week,
        /// dated headers and values taken from WeeklySummaryGrid.
        /// </summary>
        private XtraReportContainer CreateWeekly( SummaryReportSelection reportType, string lanesAndGroups) {
            // Each entry is used as the first day of a seven-day span: the headers print it and
            // the six days after it.
            var weeksInDb = _request.AnalysisSet.GetCoveredWeeks(false);
            var BigGrid = new BigGrid( _request.AnalysisSet);
            int spaceBetweenOneMonthAndNext;
            const int spaceBetweenRows = 21;

            int rowsNeeded;
            if (reportType == SummaryReportSelection.Counts)
                rowsNeeded = 24 + 3 + 2 + 1;
            else
                rowsNeeded = 24 + 3 + 1;
            // Sized exactly as in CreateMonthly: 30 or 28 rows per week plus 21-row gaps between
            // weeks.
            BigGrid.Allocate(weeksInDb.Count * rowsNeeded + (weeksInDb.Count - 1) * spaceBetweenRows, 11);
            bool firstMonth = true;
            int piecePushingIndex =0;

            int nextWeekInReport=1;

            foreach ( var week in weeksInDb) {
                if (firstMonth) {
                    spaceBetweenOneMonthAndNext = spaceBetweenRows - 3;
                    firstMonth = false;
                    spaceBetweenOneMonthAndNext = spaceBetweenRows;
                }
                else {
                    spaceBetweenOneMonthAndNext = spaceBetweenRows;
                }
               
                // The title row shows the start date, the localized "to" word and the start plus 6
                // days, all as yyyy-MM-dd, so a block spans seven calendar days inclusive.
                BigGrid[piecePushingIndex, 0] = string.Empty;
                BigGrid[piecePushingIndex, 1] = week.ToString("yyyy-MM-dd");
                BigGrid[piecePushingIndex, 2] = StringResources.STR_To;
                BigGrid[piecePushingIndex, 3] = week.AddDays( 6).ToString("yyyy-MM-dd");
                BigGrid[piecePushingIndex, 4] = string.Empty;
                BigGrid[piecePushingIndex, 5] = string.Empty;
                BigGrid[piecePushingIndex, 6] = string.Empty;
                BigGrid[piecePushingIndex, 7] = string.Empty;
                BigGrid[piecePushingIndex, 8] = string.Empty;
                BigGrid[piecePushingIndex, 9] = string.Empty;
                BigGrid[piecePushingIndex, 10] = string.Empty;
                piecePushingIndex++;

                // This must run before WeeklySummaryGrid is read further down, or the block would
                // show another week's figures.
                _request.AnalysisSet.GenerateWeeklyData(week);

                BigGrid[piecePushingIndex, 0] = string.Empty;
                BigGrid[piecePushingIndex, 1] = StringResources.STR_Monday;
                BigGrid[piecePushingIndex, 2] = StringResources.STR_Tuesday;
                BigGrid[piecePushingIndex, 3] = StringResources.STR_Wednesday;
                BigGrid[piecePushingIndex, 4] = StringResources.STR_Thursday;
                BigGrid[piecePushingIndex, 5] = StringResources.STR_Friday;
                BigGrid[piecePushingIndex, 6] = StringResources.STR_Saturday;
                BigGrid[piecePushingIndex, 7] = StringResources.STR_Sunday;
                BigGrid[piecePushingIndex, 8] = StringResources.STR_Week;
                BigGrid[piecePushingIndex, 9] = StringResources.STR_Weekend;
                BigGrid[piecePushingIndex, 10] = "Week Day 85%";

                piecePushingIndex++;

                // The caption row puts each day's actual date under the fixed Monday-to-Sunday
                // headings: column 1 is the week start and column 7 is the start plus 6.
                BigGrid[piecePushingIndex, 0] = StringResources.STR_Hour;
                BigGrid[piecePushingIndex, 1] = week.ToString("yyyy-MM-dd");
                BigGrid[piecePushingIndex, 2] = week.AddDays( 1).ToString("yyyy-MM-dd");
                BigGrid[piecePushingIndex, 3] = week.AddDays( 2).ToString("yyyy-MM-dd");
                BigGrid[piecePushingIndex, 4] = week.AddDays( 3).ToString("yyyy-MM-dd");
                BigGrid[piecePushingIndex, 5] = week.AddDays( 4).ToString("yyyy-MM-dd");
                BigGrid[piecePushingIndex, 6] = week.AddDays( 5).ToString("yyyy-MM-dd");
                BigGrid[piecePushingIndex, 7] = week.AddDays( 6).ToString("yyyy-MM-dd");
                BigGrid[piecePushingIndex, 8] = "Day Avg";
                BigGrid[piecePushingIndex, 9] = "Avg";
                BigGrid[piecePushingIndex, 10] = "Avg Speed";

                piecePushingIndex++;

                var selectedSummaryGrid = _request.AnalysisSet.WeeklySummaryGrid;
                for ( int col_hour = 0; col_hour < 24; col_hour++) {
                    

                    BigGrid[piecePushingIndex, 0] = string.Format( "{0} - {1}", col_hour, col_hour + 1);

                    for ( int col_day = 0; col_day < 7; col_day++) {
                        double? val = selectedSummaryGrid[ (int)reportType, col_day, col_hour];
                        if (val.HasValue)
                            BigGrid[piecePushingIndex, col_day + 1] = Math.Round((Double)val.Value,2);
                    }
                    // Unlike the monthly table, a missing Day Avg here falls back to
                    // CodeStrings.HARD_Splat instead of a literal asterisk.
                    double? val2 = selectedSummaryGrid.Averages[(int)reportType, 0, col_hour];
                    if (val2.HasValue)
                        BigGrid[piecePushingIndex, 8] =Math.Round( val2.Value, 2).ToString();
                    else
                        BigGrid[piecePushingIndex, 8] = CodeStrings.HARD_Splat;

                    val2 = selectedSummaryGrid.Averages[(int)reportType, 1, col_hour];
                    if (val2.HasValue)
                        BigGrid[piecePushingIndex, 9] =Math.Round( val2.Value, 2).ToString();
                    else
                        BigGrid[piecePushingIndex, 9] = CodeStrings.HARD_Splat;

                    // As in CreateMonthly, column 10 reads with first index 2 regardless of
                    // reportType.
                    val2 = selectedSummaryGrid.Averages[ 2, 0, col_hour];
                    if (val2.HasValue)
                        BigGrid[piecePushingIndex, 10] =Math.Round( val2.Value, 2).ToString();
                    else
                        BigGrid[piecePushingIndex, 10] = CodeStrings.HARD_Splat;

                    piecePushingIndex++;
                }
                if (reportType == SummaryReportSelection.Counts) {
                    // do totals
                    BigGrid[piecePushingIndex, 0] = StringResources.STR_Totals;
                    for ( int i1 = 0; i1 < 7; i1++) {
                        BigGrid[piecePushingIndex, i1 + 1] = selectedSummaryGrid.Totals[i1] ?? 0;

                    }

                    BigGrid[piecePushingIndex, 8] = string.Empty;
                    BigGrid[piecePushingIndex, 9] = string.Empty;
                    BigGrid[piecePushingIndex, 10] = string.Empty;
                    // do percent of total line
                    piecePushingIndex++; // step to next grid row
                    BigGrid[piecePushingIndex, 0] = StringResources.STR_PctOfTotal;
                    for ( int i1 = 0; i1 < 7; i1++) {
                        BigGrid[piecePushingIndex, i1 + 1] =Math.Round( selectedSummaryGrid.PercentOfTotal[i1] ?? 0,2) + "%";

                    }
                    BigGrid[piecePushingIndex, 8] = string.Empty;
                    BigGrid[piecePushingIndex, 9] = string.Empty;
                    BigGrid[piecePushingIndex, 10] = string.Empty;

                    piecePushingIndex++;


                    for ( int i = 0; i < 11; i++) {
                        BigGrid[piecePushingIndex, i] = string.Empty;
                    }
                }
                else {
                    for ( int i = 0; i < 11; i++) {
                        BigGrid[piecePushingIndex, i] = string.Empty;
                    }
                }
                piecePushingIndex++;

                // Every week except the last is followed by the 21 spacer rows counted in the
                // allocation.
                if ( nextWeekInReport < weeksInDb.Count) {
                    for ( int i = 0; i < spaceBetweenOneMonthAndNext; i++) {
                        for ( int j = 0; j < 11; j++) {
                            BigGrid[piecePushingIndex, j] = string.Empty;
                        }
                        piecePushingIndex++;
                    }
                }

                // Page labels are numbered per week, starting at 1, in the last column of the
                // block's final row.
                BigGrid[piecePushingIndex - 1, BigGrid.Cols - 1] = string.Format(StringResources.STR_PageFormat, nextWeekInReport);
                nextWeekInReport++;
            }
            for ( int row = piecePushingIndex; row < BigGrid.Rows; row++)
                for ( int col = 0; col < BigGrid.Cols; col++)
                    BigGrid[row, col] = string.Empty;

            // The subtitle uses STR_Weekly followed by the enum name, for example " Counts".
            var bigReport = new BigGridReport(StringResources.STR_HistogramLow, true, lanesAndGroups, StringResources.STR_Weekly + " " + reportType.ToString());
            bigReport.Create(BigGrid);

            return new XtraReportContainer( bigReport.Create(BigGrid), BigGrid, _request.Project);
        }
        

    }
}
