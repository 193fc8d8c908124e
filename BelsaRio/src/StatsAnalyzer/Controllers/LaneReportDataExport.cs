/*
 * Builds the named set of DevExpress reports for one lane-analysis request. The constructor keeps
 * the request, and PerformForegroundProcessing returns a dictionary of reports. When the request
 * asks for analysis, the dictionary gets a summary report, monthly and weekly hour-by-weekday
 * count tables and a raw lane grid; image reports built by the base class are added in every case.
 * The monthly and weekly tables are laid out in an 11-column BigGrid with one block of rows per
 * covered period. Each block is filled from the analysis set's shared summary grid straight after
 * the set regenerates that grid for the period. Each table is returned with its grid and the
 * project in an XtraReportContainer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraReports.UI;
using BelsaRio.Models;
using BelsaRio.Models.Reports;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.StatsAnalyzer.Models.Reports;

namespace BelsaRio.StatsAnalyzer.Controllers {
    /// <summary>
    /// Every report method reads the analysis set and the project through the stored request, so
    /// the request must stay valid for as long as this object is used.
    /// </summary>
    public class LaneReportDataExport : ReportDataExport {
        private CrossFireReportRequest _request;

        /// <summary>
        /// Constructor For LaneReportDataExport
        /// </summary>
        public LaneReportDataExport(CrossFireReportRequest request, Dictionary<string, Image> bitmapsToPlot) : base(bitmapsToPlot) {
            _request = request;
            // Runs during construction, so whatever it does is finished before
            // PerformForegroundProcessing can be called; its body has no statements.
            PerformBackgroundProcessing();
        }

        /// <summary>
        /// Perform all of the data processing prior to performing the request asynchronously.
        /// </summary>
        private void PerformBackgroundProcessing() {
            // We can do anything that requires query of an SQLLite database here but nothing that will
            // impact the GUI.
        }

        /// <summary>
        /// Returns null, so callers must cope with a missing report.
        /// </summary>
        public XtraReport OnlySummary() {
            return null;
        }

        /// <summary>
        /// Do all the processing that will influence the GUI asynchronously.
        /// </summary>
        public Dictionary<string, XtraReportContainer> PerformForegroundProcessing(string lanesAndGroups) {
            // Keys are report names; assigning through the indexer means a later report with the
            // same key replaces an earlier one.
            var xtraReports = new Dictionary<string, XtraReportContainer>();
            if (_request.DoAnalysis) {
                CrossFireSummaryReport crossFireSummaryReport = new CrossFireSummaryReport(_request.AnalysisSet, _request.AnalysisSet.SummaryPage);
                xtraReports[StringResources.STR_Summary] = crossFireSummaryReport.Create();
                // Both period tables use the Counts selection, so each block ends with the Totals
                // and percent-of-total rows.
                xtraReports["MonthlyCounts"] = CreateMonthly(SummaryReportSelection.Counts, lanesAndGroups);
                xtraReports["WeeklyCounts"] = CreateWeekly(SummaryReportSelection.Counts, lanesAndGroups);
                BigGridReport bigGridReport = new BigGridReport("lanes", true, string.Empty, "lanes");
                var BigGrid = _request.AnalysisSet.BuildRawLaneSheetGrid();
                var xtraReport = bigGridReport.Create(BigGrid);
                xtraReports.Add(StringResources.STR_Lanes, new XtraReportContainer(xtraReport, BigGrid, _request.Project));
            }

            // The image reports are merged last and whether or not analysis ran, so an image
            // report whose key matches an analysis report replaces it.
            foreach (KeyValuePair<string, XtraReportContainer> kvp in CreateImageReports(_request.Project)) {
                xtraReports[kvp.Key] = kvp.Value;
            }

            return xtraReports;
        }

        /// <summary>
        /// Builds one block per covered month: a title row, a weekday header row, an hour header
        /// row, 24 hour rows, then either totals, percent and a blank row (Counts) or just a blank
        /// row. Blocks are separated by spacer rows.
        /// </summary>
        private XtraReportContainer CreateMonthly(SummaryReportSelection reportType, string lanesAndGroups) {
            var bg = new BigGrid(_request.AnalysisSet);
            var coveredMonths = _request.AnalysisSet.GetCoveredMonths(false);
            // The allocation matches the rows written: a Counts block is 30 rows, any other block
            // is 28, and 18 spacer rows follow every block but the last. For 3 months of Counts
            // this gives 3 × (30 + 18) − 18 = 126 rows.
            var gridRows = 30;
            int space = 18;
            int spaceCalc;
            if (reportType == SummaryReportSelection.Counts)
                bg.Allocate((coveredMonths.Count * (gridRows + space)) - space, 11);
            else {

                space = 18;
                bg.Allocate((coveredMonths.Count * (gridRows - 2 + space)) - space, 11);
            }
            var first = true;
            var idx = 0;
            var permonth = 1;
            // spaceCalc is assigned 18 on both branches, so each gap between blocks is 18 rows.
            foreach (ItemObject io in coveredMonths) {
                if (first) {
                    spaceCalc = space - 3;
                    first = false;
                    spaceCalc = space;
                } else {
                    spaceCalc = space;
                }

                // The key of each covered-month item is cast straight to DateTime, so any other
                // key type throws InvalidCastException here.
                var dt = (DateTime)io.ValueOfKey;
                bg[idx, 0] = string.Empty;
                // Shows the abbreviated month name and the four-digit year, formatted with the
                // current culture.
                bg[idx, 1] = dt.ToString("MMM yyyy");
                bg[idx, 2] = string.Empty;
                bg[idx, 3] = string.Empty;
                bg[idx, 4] = string.Empty;
                bg[idx, 5] = string.Empty;
                bg[idx, 6] = string.Empty;
                bg[idx, 7] = string.Empty;
                bg[idx, 8] = string.Empty;
                bg[idx, 9] = string.Empty;
                bg[idx, 10] = string.Empty;
                idx++;

                bg[idx, 0] = string.Empty;
                bg[idx, 1] = StringResources.STR_Monday;
                bg[idx, 2] = StringResources.STR_Tuesday;
                bg[idx, 3] = StringResources.STR_Wednesday;
                bg[idx, 4] = StringResources.STR_Thursday;
                bg[idx, 5] = StringResources.STR_Friday;
                bg[idx, 6] = StringResources.STR_Saturday;
                bg[idx, 7] = StringResources.STR_Sunday;
                bg[idx, 8] = StringResources.STR_Week;
                bg[idx, 9] = StringResources.STR_Weekend;
                bg[idx, 10] = "Week Day 85%";
                idx++;
                bg[idx, 0] = StringResources.STR_Hour;
                bg[idx, 1] = string.Empty;
                bg[idx, 2] = string.Empty;
                bg[idx, 3] = string.Empty;
                bg[idx, 4] = string.Empty;
                bg[idx, 5] = string.Empty;
                bg[idx, 6] = string.Empty;
                bg[idx, 7] = string.Empty;
                bg[idx, 8] = "Day Avg";
                bg[idx, 9] = "Avg";
                bg[idx, 10] = "Avg Speed";

                idx++;
                // Refills the shared MonthlySummaryGrid for this month, so it must run before sg
                // is read; reading first would show the previous month's figures.
                _request.AnalysisSet.GenerateMonthlyData(dt);
                var sg = _request.AnalysisSet.MonthlySummaryGrid;
                // One row per hour, labelled "0 - 1" through "23 - 24".
                for (var i = 0; i < 24; ++i) {
                    double? val = 0;
                    bg[idx, 0] = String.Format("{0} - {1}", i, i + 1);
                    for (var j = 0; j < 7; ++j) {
                        // The summary grid is indexed by report type, weekday 0–6 (Monday first,
                        // matching the header) and hour. A null value writes nothing, so that cell
                        // keeps whatever Allocate placed there.
                        val = sg[(int)reportType, j, i];
                        if (val != null) {
                            // Day cells hold a number rounded to two places (12.3456 becomes
                            // 12.35), while the average columns below hold strings.
                            bg[idx, j + 1] = Math.Round((double)val, 2);
                        }
                    }
                    // Column 8 shows the Averages entry at second index 0 and column 9 the entry
                    // at second index 1, both for the selected report type. A null value shows as
                    // a placeholder mark.
                    val = sg.Averages[(int)reportType, 0, i];
                    if (val != null) {
                        bg[idx, 8] = Math.Round((double)val, 2).ToString();
                    } else {
                        bg[idx, 8] = "*";
                    }
                    val = sg.Averages[(int)reportType, 1, i];
                    if (val != null) {
                        bg[idx, 9] = Math.Round((double)val, 2).ToString();
                    } else {
                        bg[idx, 9] = CodeStrings.HARD_Splat;
                    }

                    // Column 10 always reads first index 2 of Averages, whatever report type was
                    // passed in.
                    val = sg.Averages[2, 0, i];
                    if (val != null) {
                        bg[idx, 10] = Math.Round((double)val, 2).ToString();
                    } else {
                        bg[idx, 10] = CodeStrings.HARD_Splat;
                    }
                    idx++;
                }
                // Only Counts blocks get the Totals and percent rows. This is why their blocks are
                // two rows longer than the 28 rows of any other selection.
                if (reportType == SummaryReportSelection.Counts) {
                    // Totals
                    bg[idx, 0] = StringResources.STR_Totals;
                    for (var i = 0; i < 7; ++i)
                        bg[idx, i + 1] = sg.Totals[i] ?? 0;
                    bg[idx, 8] = string.Empty;
                    bg[idx, 9] = string.Empty;
                    bg[idx, 10] = string.Empty;
                    idx++;

                    // Percent of Total
                    bg[idx, 0] = StringResources.STR_PctOfTotal;
                    for (var i = 0; i < 7; ++i)
                        bg[idx, i + 1] = Math.Round((double)(sg.PercentOfTotal[i] ?? 0), 2) + "%";
                    bg[idx, 8] = string.Empty;
                    bg[idx, 9] = string.Empty;
                    bg[idx, 10] = string.Empty;
                    idx++;

                    // Blank Line
                    for (var i = 0; i < 11; ++i) {
                        bg[idx, i] = string.Empty;
                    }


                } else {
                    for (var i = 0; i < 11; ++i) {
                        bg[idx, i] = string.Empty;
                    }

                }
                // Moves past the closing blank row. A Counts block now spans 30 rows: 3 header
                // rows, 24 hour rows, totals, percent and blank.
                idx++;
                // No spacer rows follow the final month, which is why the allocation subtracts one
                // gap of 18 rows.
                if (permonth < coveredMonths.Count) {
                    for (var i = 0; i < spaceCalc; ++i) {
                        for (var j = 0; j < 11; ++j) {
                            bg[idx, j] = string.Empty;
                        }
                        idx++;
                    }
                }
                // The page label goes in the last column of the last row written. That is the
                // final spacer row, or the closing blank row for the last month, and it replaces
                // the empty string there.
                bg[idx - 1, (bg.Cols - 1)] = String.Format(StringResources.STR_PageFormat, permonth);
                ++permonth;
            }
            // Clear any rows we didn't need.
            for (var i = idx; i < bg.Rows; ++i) {
                for (var j = 0; j < bg.Cols; ++j) {
                    bg[i, j] = string.Empty;
                }
            }
            var bigGridReport = new BigGridReport(StringResources.STR_HistogramLow,
                                                  true, lanesAndGroups,
                                                  StringResources.STR_Monthly + " " + reportType.ToString());
            var xtraReport = bigGridReport.Create(bg);
            return new XtraReportContainer(xtraReport, bg, _request.Project);
        }


        /// <summary>
        /// Mirrors CreateMonthly with one block per covered week, uses the same allocation formula,
        /// and reads WeeklySummaryGrid instead.
        /// </summary>
        private XtraReportContainer CreateWeekly(SummaryReportSelection reportType, string lanesAndGroups) {
            var bg = new BigGrid(_request.AnalysisSet);
            var coveredWeeks = _request.AnalysisSet.GetCoveredWeeks(false);
            var gridRows = 30;
            int space = 18;
            int spaceCalc;

            if (reportType == SummaryReportSelection.Counts)
                bg.Allocate((coveredWeeks.Count * (gridRows + space)) - space, 11);
            else {
                spaceCalc = 18;
                bg.Allocate((coveredWeeks.Count * (gridRows - 2 + space)) - space, 11);
            }
            var first = true;
            var idx = 0;
            var perweek = 1;
            // Each covered week is taken as its first day, and the block spans that day plus the
            // six that follow.
            foreach (DateTime dt in coveredWeeks) {
                if (first) {
                    spaceCalc = space - 3;
                    first = false;
                    spaceCalc = space;
                } else {
                    spaceCalc = space;
                }

                bg[idx, 0] = string.Empty;
                // The title shows the week as "yyyy-MM-dd" to the same format six days later, with
                // the localized "to" word in between.
                bg[idx, 1] = dt.ToString("yyyy-MM-dd");
                bg[idx, 2] = StringResources.STR_To;
                bg[idx, 3] = dt.AddDays(6).ToString("yyyy-MM-dd");
                bg[idx, 4] = string.Empty;
                bg[idx, 5] = string.Empty;
                bg[idx, 6] = string.Empty;
                bg[idx, 7] = string.Empty;
                bg[idx, 8] = string.Empty;
                bg[idx, 9] = string.Empty;
                bg[idx, 10] = string.Empty;
                idx++;

                // Refills the shared WeeklySummaryGrid for this week; it must run before sg is
                // read below.
                _request.AnalysisSet.GenerateWeeklyData(dt);
                bg[idx, 0] = string.Empty;
                bg[idx, 1] = StringResources.STR_Monday;
                bg[idx, 2] = StringResources.STR_Tuesday;
                bg[idx, 3] = StringResources.STR_Wednesday;
                bg[idx, 4] = StringResources.STR_Thursday;
                bg[idx, 5] = StringResources.STR_Friday;
                bg[idx, 6] = StringResources.STR_Saturday;
                bg[idx, 7] = StringResources.STR_Sunday;
                bg[idx, 8] = StringResources.STR_Week;
                bg[idx, 9] = StringResources.STR_Weekend;
                bg[idx, 10] = "Week Day 85%";
                idx++;
                bg[idx, 0] = StringResources.STR_Hour;
                // Unlike the monthly header, the hour header row carries the calendar date of each
                // weekday column, dt through dt + 6.
                bg[idx, 1] = dt.ToString("yyyy-MM-dd");
                bg[idx, 2] = dt.AddDays(1).ToString("yyyy-MM-dd");
                bg[idx, 3] = dt.AddDays(2).ToString("yyyy-MM-dd");
                bg[idx, 4] = dt.AddDays(3).ToString("yyyy-MM-dd");
                bg[idx, 5] = dt.AddDays(4).ToString("yyyy-MM-dd");
                bg[idx, 6] = dt.AddDays(5).ToString("yyyy-MM-dd");
                bg[idx, 7] = dt.AddDays(6).ToString("yyyy-MM-dd");
                bg[idx, 8] = "Day Avg";
                bg[idx, 9] = "Avg";
                bg[idx, 10] = "Avg Speed";

                idx++;
                var sg = this._request.AnalysisSet.WeeklySummaryGrid;
                for (var i = 0; i < 24; ++i) {
                    bg[idx, 0] = String.Format("{0} - {1}", i, i + 1);
                    for (var j = 0; j < 7; ++j) {
                        // Same indexing as the monthly table: report type, weekday 0–6, hour. Null
                        // values leave the cell untouched.
                        double? val = sg[(int)reportType, j, i];
                        if (val != null) {
                            bg[idx, j + 1] = Math.Round((double)val, 2);
                        }
                    }
                    double? valAvg = sg.Averages[(int)reportType, 0, i];
                    if (valAvg != null) {
                        bg[idx, 8] = Math.Round((double)valAvg, 2).ToString();
                    } else {
                        bg[idx, 8] = CodeStrings.HARD_Splat;
                    }

                    double? valAvg1 = sg.Averages[(int)reportType, 1, i];
                    if (valAvg1 != null) {
                        bg[idx, 9] = Math.Round((double)valAvg1, 2).ToString();
                    } else {
                        bg[idx, 9] = CodeStrings.HARD_Splat;
                    }

                    // As in the monthly table, column 10 reads first index 2 regardless of report
                    // type.
                    double? valAvg2 = sg.Averages[2, 0, i];
                    if (valAvg2 != null) {
                        bg[idx, 10] = Math.Round((double)valAvg2, 2).ToString();
                    } else {
                        bg[idx, 10] = CodeStrings.HARD_Splat;
                    }



                    idx++;
                }
                if (reportType == SummaryReportSelection.Counts) {
                    // Totals
                    bg[idx, 0] = StringResources.STR_Totals;
                    for (var i = 0; i < 7; ++i)
                        bg[idx, i + 1] = sg.Totals[i] ?? 0;
                    bg[idx, 8] = string.Empty;
                    bg[idx, 9] = string.Empty;
                    bg[idx, 10] = string.Empty;
                    idx++;

                    // Percent of Total
                    bg[idx, 0] = StringResources.STR_PctOfTotal;
                    for (var i = 0; i < 7; ++i)
                        bg[idx, i + 1] = Math.Round((double)(sg.PercentOfTotal[i] ?? 0), 2) + "%";
                    bg[idx, 8] = string.Empty;
                    bg[idx, 9] = string.Empty;
                    bg[idx, 10] = string.Empty;
                    idx++;

                    // Blank Line
                    for (var i = 0; i < 11; ++i) {
                        bg[idx, i] = string.Empty;
                    }


                } else {
                    for (var i = 0; i < 11; ++i) {
                        bg[idx, i] = string.Empty;
                    }

                }
                idx++;
                // The final week gets no trailing spacer rows, which keeps idx equal to the
                // allocated row count.
                if (perweek < coveredWeeks.Count) {
                    for (var i = 0; i < spaceCalc; ++i) {
                        for (var j = 0; j < 11; ++j) {
                            bg[idx, j] = string.Empty;
                        }
                        idx++;
                    }
                }
                // Page number for this week's block, written to the last row it used.
                bg[idx - 1, (bg.Cols - 1)] = String.Format(StringResources.STR_PageFormat, perweek);
                ++perweek;
            }
            for (var i = idx; i < bg.Rows; ++i) {
                for (var j = 0; j < bg.Cols; ++j) {
                    bg[i, j] = string.Empty;
                }
            }
            var bigGridReport = new BigGridReport(StringResources.STR_HistogramLow,
                                                  true, lanesAndGroups,
                                                  StringResources.STR_Weekly + " " + reportType.ToString());
            bigGridReport.Create(bg);
            // Wraps the report built from bg together with the grid and the project, in the same
            // way as the monthly table.
            return new XtraReportContainer(bigGridReport.Create(bg), bg, _request.Project);
        }

    }
}
