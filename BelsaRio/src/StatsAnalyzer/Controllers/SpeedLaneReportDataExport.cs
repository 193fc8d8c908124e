/*
 * Builds the set of DevExpress reports for a speed-and-lane analysis, keyed by display name.
 * PerformForegroundProcessing is the entry point. When the request asks for analysis, it adds a
 * summary report, paired weekly and monthly grids for five value types from CreateWeekly and
 * CreateMonthly, and one binned speed histogram per lane or lane group from BuildBinnedSheet; it
 * then adds image reports from the base class. All builders read the same _response request and
 * its cubes, and the monthly cube is rebinned for each lane or group just before that group's
 * sheet is read.
 */
using DevExpress.XtraReports.UI;
using static BelsaRio.Core.HRLog;
using BelsaRio.Models;
using BelsaRio.Models.Reports;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.StatsAnalyzer.Models.Reports;
using BelsaRio.StatsAnalyzer.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using ValueType = BelsaRio.Models.ValueType;

namespace BelsaRio.StatsAnalyzer.Controllers
{
    public class SpeedLaneReportDataExport : ReportDataExport
    {
        SpeedLaneReportResponse _response;
        /// <summary>
        /// Lane numbers passed to the weekly and monthly cube lookups. This filter applies to every
        /// weekly and monthly grid, unlike the per-lane masks built for the histograms.
        /// </summary>
        List<int> _lanesToInclue;
        /// <summary>
        /// Holds LaneConfiguration and LaneGroup objects. Each one yields a separate histogram
        /// report named after the lane or group.
        /// </summary>
        List<Object> _lanesAndGroups;
        /// <summary>
        /// Vehicle classes handed to BinData. The class columns of the binned sheet are instead
        /// counted from _response.Request.VehicleClasses.
        /// </summary>
        List<int> _vehicleClasses;
        /// <summary>
        /// The bitmaps go to the base class. The lane lists are stored by reference, so later
        /// changes made by the caller are seen here.
        /// </summary>
        public SpeedLaneReportDataExport(SpeedLaneReportResponse response, Dictionary<string, System.Drawing.Image> bitmapsToPlot, List<int> lanesToInclude,List<Object> lanesAndGroups, List<int> vehicleClasses) : base(bitmapsToPlot)
        {
            _response = response;
            _lanesToInclue = lanesToInclude;
            _lanesAndGroups = lanesAndGroups;
            _vehicleClasses = vehicleClasses;
            PerformBackgroundProcessing();
        }

        private void PerformBackgroundProcessing()
        {
        }

        public XtraReport OnlySummary()
        {
            return null;
        }
        

        /// <summary>
        /// The string lanesAndGroups is only passed through to the report builders as text. The
        /// loop over lanes and groups uses the _lanesAndGroups field. Results go into a dictionary
        /// keyed by name, so a later entry with the same key replaces an earlier one. For example,
        /// a lane named like an existing report, or an image report key, overwrites it.
        /// </summary>
        public Dictionary<string, XtraReportContainer> PerformForegroundProcessing(string lanesAndGroups)
        {
            var reportsToShow = new Dictionary<string, XtraReportContainer>();

            // When DoAnalysis is false, none of the summary, weekly, monthly or histogram reports
            // are built, and only the image reports are returned.
            if (_response.Request.DoAnalysis)
            {
                var report1 = new SummaryReport1(_response.Request.AnalysisSet, _response.SummaryPage, true);
                report1.Create();

                reportsToShow[StringResources.STR_Summary] = report1.TraficAnalysisReport;
                // ReportName is set on the container after it is stored. The same key is reused,
                // so the dictionary key and the shown name stay equal.
                reportsToShow[StringResources.STR_Summary].ReportName = StringResources.STR_Summary;

                reportsToShow[StringResources.STR_WeeklyCounts] = CreateWeekly(ValueType.LaneCount,lanesAndGroups);
                reportsToShow[StringResources.STR_WeeklyCounts].ReportName = StringResources.STR_WeeklyCounts;

                reportsToShow[StringResources.STR_MonthlyCounts] = CreateMonthly(ValueType.LaneCount,lanesAndGroups);
                reportsToShow[StringResources.STR_MonthlyCounts].ReportName = StringResources.STR_MonthlyCounts;

                // These four pairs use literal names, not StringResources, so their keys are not
                // localised like the summary and count reports.
                reportsToShow["Weekly Speeds"] = CreateWeekly(ValueType.AverageSpeed,lanesAndGroups);
                reportsToShow["Weekly Speeds"].ReportName = "Weekly Speeds";

                reportsToShow["Monthly Speeds"] = CreateMonthly(ValueType.AverageSpeed,lanesAndGroups);
                reportsToShow["Monthly Speeds"].ReportName = "Monthly Speeds";

                reportsToShow["Weekly 85th Speeds"] = CreateWeekly(ValueType.EigthyFivePercentSpeed,lanesAndGroups);
                reportsToShow["Weekly 85th Speeds"].ReportName = "Weekly 85th Speeds";

                reportsToShow["Monthly 85th Speeds"] = CreateMonthly(ValueType.EigthyFivePercentSpeed,lanesAndGroups);
                reportsToShow["Monthly 85th Speeds"].ReportName = "Monthly 85th Speeds";

                reportsToShow["Weekly Speeder"] = CreateWeekly(ValueType.SpeederCount,lanesAndGroups);
                reportsToShow["Weekly Speeder"].ReportName = "Weekly Speeder";

                reportsToShow["Monthly Speeder"] = CreateMonthly(ValueType.SpeederCount,lanesAndGroups);
                reportsToShow["Monthly Speeder"].ReportName = "Monthly Speeder";

                reportsToShow["Weekly Avg Speeder"] = CreateWeekly(ValueType.AverageSpeederSpeed,lanesAndGroups);
                reportsToShow["Weekly Avg Speeder"].ReportName = "Weekly Avg Speeder";

                reportsToShow["Monthly Avg Speeder"] = CreateMonthly(ValueType.AverageSpeederSpeed,lanesAndGroups);
                reportsToShow["Monthly Avg Speeder"].ReportName = "Monthly Avg Speeder";

                //Bin the Lane Data
                foreach (object laneOrGroup in _lanesAndGroups)
                {
                    // One flag per lane number from 0 to 24, where 1 means the lane is included in
                    // this pass's binning. A lane number outside 0..24 makes the indexer throw
                    // ArgumentOutOfRangeException.
                    List<int> lanesBinsToInclue = new List<int>();
                    for (int i = 0; i < 25; ++i)
                    {
                        lanesBinsToInclue.Add(0);
                    }
                    
                    string name = "";
                    // A LaneConfiguration flags only its own lane. A LaneGroup, below, flags every
                    // lane it lists. An object of neither type leaves every flag at 0 and the name
                    // empty.
                    if (laneOrGroup is LaneConfiguration)
                    {
                        LaneConfiguration lane = (LaneConfiguration)laneOrGroup;
                        lanesBinsToInclue[lane.LaneNo] = 1;
                        name = lane.NameStr;
                    }

                    if (laneOrGroup is LaneGroup)
                    {
                        LaneGroup group = (LaneGroup)laneOrGroup;
                        foreach (int laneNum in group.LanesNums)
                        {
                            lanesBinsToInclue[laneNum] = 1;
                        }
                        name = group.GroupName;
                    }
                    // Rebins the shared monthly cube for this lane mask, using the Excel summary
                    // interval and speed-bin settings. BuildBinnedSheet then reads cube.Bins and
                    // cube.DailyBins from the same cube. The two calls must stay in this order
                    // within each pass, or a sheet would show the previous lane's binning.
                    _response.Request.AnalysisSet.MonthlyCube.BinData(StatsAnalyzerConfig.ExcelSummaryInterval, lanesBinsToInclue,_vehicleClasses, StatsAnalyzerConfig.ExcelPacelSpeedInterval, StatsAnalyzerConfig.ExcelSummaryMinBin,StatsAnalyzerConfig.ExcelSummaryMaxBin, StatsAnalyzerConfig.ExcelSummarySpeedBins);
                    
                    // Passes the same min, max, bin width and pace settings that BinData received,
                    // so the column labels match the binned values.
                    BigGrid binnedSheet = BuildBinnedSheet(_response.Request.AnalysisSet.MonthlyCube, StatsAnalyzerConfig.ExcelSummaryMinBin, StatsAnalyzerConfig.ExcelSummaryMaxBin, StatsAnalyzerConfig.ExcelSummarySpeedBins, StatsAnalyzerConfig.ExcelPacelSpeedInterval);
                    binnedSheet.Name = name;

                    BigGridReport histReport = new BigGridReport(name, true, lanesAndGroups,name + " " + StringResources.STR_Histogram);
                    XtraReport report = histReport.Create(binnedSheet);
                    // The histogram container gets null as its grid, while the weekly and monthly
                    // containers below carry their grid.
                    reportsToShow[name] = new XtraReportContainer(report, null, _response.Request.Project);
                }
            }

            // Image reports are merged last. Any key they share with an analysis report replaces
            // that report.
            var plots = CreateImageReports(_response.Request.Project);
            foreach (var plt in plots)
            {
                reportsToShow[plt.Key] = plt.Value;
            }

            return reportsToShow;
        }

        /// <summary>
        /// Lays out one block per calendar day: a month title row, a column header row, one row per
        /// time slot, a 24-hour summary row and a spacer row holding the page number. Columns run:
        /// date, start time, binCount+1 speed bins, then total, 85th percentile, pace, pace
        /// percent, speeder count, speeder percent, and one column per vehicle class. A slot or day
        /// with no data is filled with CodeStrings.HARD_Splat, or gets an empty daily BinRow. Any
        /// exception is logged, and the partly filled grid is still returned.
        /// </summary>
        private BigGrid BuildBinnedSheet(SpeedLaneCube cube,int minBinSpeed, int maxBinSpeed, int speedBinWidth, int paceInterval)
        {
            BigGrid bg;
            Dictionary<DateTime, BinRow> bins = cube.Bins;
            int pages = 1;
            int binMinutes = StatsAnalyzerConfig.ExcelSummaryInterval;
            int binCountInAnHour = 60 / binMinutes;
            bg = new BigGrid(_response.Request.AnalysisSet);
            // Number of bin boundaries from min to max in integer steps. For example, min 20, max
            // 80 and width 5 give (16 - 4) + 1 = 13. The header then shows "<20", twelve ranges
            // from "20 to <25" through "75 to <80", and ">= 80", which makes binCount + 1 = 14
            // speed columns.
            int binCount = (((maxBinSpeed / speedBinWidth) - (minBinSpeed / speedBinWidth)) + 1);
            DateTime currDateTime = _response.Request.AnalysisSet.MonthlyCube.StartTime.Date;
            // Time slots per day, not vehicle classes. An interval of 15 minutes gives 1440 / 15 =
            // 96 slot rows per day.
            int numClasses = 1440 / (StatsAnalyzerConfig.ExcelSummaryInterval);
            int totalRows = 0;
            int numHeaders = 2;
            TimeSpan ts = _response.Request.AnalysisSet.MonthlyCube.EndTime - _response.Request.AnalysisSet.MonthlyCube.StartTime;
            int calendarDays = (_response.Request.AnalysisSet.MonthlyCube.EndTime.Date - _response.Request.AnalysisSet.MonthlyCube.StartTime.Date).Days + 1;
            // Each day uses its slot rows plus four more: title, header, 24-hour summary and
            // spacer. With 15-minute slots, that is 24 * 4 + 4 = 100 rows per day. Three calendar
            // days therefore allocate 300 rows.
            int rowsToAllocate = (calendarDays * (binCountInAnHour * 24)) + (calendarDays * 4);
            // Column count = 2 leading columns + (binCount + 1) speed columns + 6 statistic
            // columns + one per vehicle class. This matches the highest index written, binCount +
            // 9 + class index.
            bg.Allocate( rowsToAllocate, binCount + 9 + _response.Request.VehicleClasses.Count);
            bg.PageHeight = (((60 / StatsAnalyzerConfig.ExcelSummaryInterval  )* 27 ) + 8 ) * 20;
            pages = 1;
            try
            {
                // Produces one block per calendar day, running from the start date up to and
                // including the end date. calendarDays above counts these same days.
                while (currDateTime < _response.Request.AnalysisSet.MonthlyCube.EndTime.Date.AddDays(1))
                {
                    int col = 0;
                    // The title row puts the month and year in column 1 and blanks the rest. The
                    // next row carries the column labels.
                    bg[totalRows, 0] = string.Empty;
                    bg[totalRows, 1] = currDateTime.ToString("MMM yyyy");
                    col = 2;
                    for (; col < bg.Cols; ++col)
                    {
                        bg[totalRows, col] = string.Empty;
                    }
                    col = 0;
                    totalRows++;
                    bg[totalRows, col++] = StringResources.STR_Date;
                    bg[totalRows, col++] = "Starting Hr:min";
                    
                    bg[totalRows, col++] = "<" + minBinSpeed;
                    for (int i = 1; i < binCount; ++i)
                    {
                        bg[totalRows, col++] = string.Format("{0} to <{1}", minBinSpeed + ((i - 1) * speedBinWidth ), minBinSpeed + (i * speedBinWidth));
                    }
                    bg[totalRows, col++] = ">= " + maxBinSpeed;
                    bg[totalRows, col++] = "Total Counts";
                    bg[totalRows, col++] = "85pct Speed";
                    // The pace unit label follows IsMPH: the CodeStrings MPH text when true,
                    // "KM/H" otherwise.
                    bg[totalRows, col++] = string.Format("{0} {1} Pace", paceInterval,_response.Request.IsMPH ? CodeStrings.HARD_MPH : "KM/H");
                    bg[totalRows, col++] = "% in pace";
                    bg[totalRows, col++] = string.Format("# Speeders(>={0})", _response.Request.SpeedLimit);
                    bg[totalRows, col++] = "% Speeders";
                    foreach (VehicleRec v in _response.Request.VehicleClasses)
                    {
                        bg[totalRows, col++] = v.ToString();
                    }
                    totalRows++;
                    // currDateTime starts at midnight and moves one interval per row. After
                    // numClasses rows it lands on the next midnight, which starts the next day's
                    // block.
                    for (int classIdx = 0; classIdx < numClasses; ++classIdx)
                    {
                        bg[totalRows, 0] = currDateTime.Date.ToShortDateString();
                        bg[totalRows, 1] = currDateTime.TimeOfDay.ToString();
                        BinRow bsr = null;
                        // Slot rows are looked up by their exact start time. A slot with no entry
                        // in cube.Bins gets HARD_Splat in every data column.
                        if (bins.ContainsKey(currDateTime))
                        {
                            bsr = bins[currDateTime];
                        }
                        // The bound is inclusive, so bins 0 to binCount (binCount + 1 values) go
                        // into columns 2 to binCount + 2. bsr.Bins must hold at least that many
                        // entries.
                        for (col = 0; col <= binCount; ++col)
                        {
                            if (bsr == null)
                            {
                                bg[totalRows, col + numHeaders] = CodeStrings.HARD_Splat;
                            }
                            else
                            {
                                bg[totalRows, col + numHeaders] = bsr.Bins[col];
                            }
                        }
                        if (bsr != null)
                        {
                            // The statistic columns start right after the last speed column at
                            // binCount + 2. They match the header order written above.
                            bg[totalRows, binCount + 3] = bsr.TotalCount;
                            bg[totalRows, binCount + 4] = bsr.EigthyFiveSpeedStr;
                            bg[totalRows, binCount + 5] = string.Format("{0} to {1}",  bsr.PaceStart, bsr.PaceEnd);
                            bg[totalRows, binCount + 6] = bsr.PacePercent.ToString("0.0");
                            bg[totalRows, binCount + 7] = bsr.NoOfSpeeder;
                            bg[totalRows, binCount + 8] = bsr.SpeederPercetage;
                            // Class columns are indexed by the request's VehicleClasses count, so
                            // bsr.ClassCounts needs at least that many entries.
                            for(col = 0;col < _response.Request.VehicleClasses.Count;col++)
                            {
                                bg[totalRows, binCount + 9 + col ] = bsr.ClassCounts[col];
                            }
                            
                        }
                        else
                        {
                            bg[totalRows, binCount + 3] = CodeStrings.HARD_Splat;
                            bg[totalRows, binCount + 4] = CodeStrings.HARD_Splat;
                            bg[totalRows, binCount + 5] = CodeStrings.HARD_Splat;
                            bg[totalRows, binCount + 6] = CodeStrings.HARD_Splat;
                            bg[totalRows, binCount + 7] = CodeStrings.HARD_Splat;
                            bg[totalRows, binCount + 8] = CodeStrings.HARD_Splat;
                            for (col = 0; col < _response.Request.VehicleClasses.Count; col++)
                            {
                                bg[totalRows, binCount + 9 + col] = CodeStrings.HARD_Splat;
                            }
                        }
                        // Advancing by the configured interval keeps the time keys in step with
                        // the cube.Bins keys for the following slot.
                        currDateTime = currDateTime.AddMinutes(StatsAnalyzerConfig.ExcelSummaryInterval);
                        totalRows++;
                    }

                    //now write the 24 hour total row
                    DateTime prevDate = currDateTime.AddDays(-1).Date;
                    BinRow daily = null;
                    if( cube.DailyBins.ContainsKey(prevDate))
                    {
                        daily = cube.DailyBins[prevDate];
                    }
                    else
                    {
                        // When the day has no daily entry, a new BinRow for that date and speed
                        // limit is written. No splat is used, so the summary row always shows
                        // numbers from that object.
                        daily = new BinRow(prevDate,_response.Request.SpeedLimit);
                    }
                    bg[totalRows,0] = string.Empty;
                    bg[totalRows,1] = "24 Hr Summary";
                    for (col = 0; col <= binCount; ++col)
                    {
                        bg[totalRows, col + numHeaders] = daily.Bins[col];
                    }

                    bg[totalRows, binCount + 3] = daily.TotalCount;
                    bg[totalRows, binCount + 4] = daily.EigthyFiveSpeedStr;
                    bg[totalRows, binCount + 5] = string.Format("{0} to {1}", daily.PaceStart, daily.PaceEnd);
                    bg[totalRows, binCount + 6] = daily.PacePercent.ToString("0.0");
                    bg[totalRows, binCount + 7] = daily.NoOfSpeeder;
                    bg[totalRows, binCount + 8] = daily.SpeederPercetage;
                    for (col = 0; col < _response.Request.VehicleClasses.Count; col++)
                    {
                        bg[totalRows, binCount + 9 + col] = daily.ClassCounts[col];
                    }
                    totalRows++;

                    //space before the next block
                    for (col = 0; col < bg.Cols; ++col)
                    {
                        bg[totalRows, col] = string.Empty;
                    }
                    // The page number goes in the last column of each day's spacer row. Pages
                    // count days, starting at 1.
                    bg[totalRows, bg.Cols - 1] = string.Format(StringResources.STR_PageFormat, pages);
                    totalRows ++;
                    pages ++;
                }
                // Blanks any rows left over past the last day, so no cell of the allocated grid
                // stays unset.
                for (int r = totalRows; r < bg.Rows; ++r)
                {
                    for (int c = 0; c < bg.Cols; ++c)
                    {
                        bg[r, c] = string.Empty;
                    }
                }

            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            return bg;
        }


        /// <summary>
        /// Builds one page per covered month. Each page has a title row, day-name row and hour
        /// header row, then 24 hourly rows with one column per weekday plus weekday and weekend
        /// averages. Count-type values (LaneCount, SpeederCount) also get a totals row and a
        /// percent-of-total row. Cells with no value are null, which RemoveStars may turn into 0.
        /// Averages with no contributing day become HARD_Splat.
        /// </summary>
        private XtraReportContainer CreateMonthly(ValueType vt, string lanesAndGroups)
        {
            List<ItemObject> months = _response.Request.AnalysisSet.GetCoveredMonths(false);
            BigGrid grid;
            int row;
            double total = 0.0;
            // Per-weekday sums over the 24 hours. Key 0 is Monday and key 6 is Sunday, matching
            // grid columns 1 to 7.
            Dictionary<int, double> tots = new Dictionary<int, double>();
            for (int i = 0; i < 7; ++i)
            {
                tots[i] = 0.0;
            }
            grid = new BigGrid(_response.Request.AnalysisSet);

            int rowSpacing = 0;
            // Rows inserted between months. The allocation assumes each month body has 30 rows for
            // count types (3 headers + 24 hours + totals + percent + blank) or 28 otherwise, with
            // spacing after every month but the last. For example, 3 months of counts give 3 * (30
            // + 18) - 18 = 126 rows.
            int hdrs = 18;
            if (vt == ValueType.LaneCount || vt == ValueType.SpeederCount)
            {
                grid.Allocate((months.Count * (30 + hdrs)) - hdrs, 10);
            }
            else
            {
                hdrs = 20;
                grid.Allocate((months.Count * (28 + hdrs)) - hdrs, 10);
            }
            bool firstpage = true;
            int page = 1;
            row = 0;
            foreach (ItemObject itm in months)
            {
                // Whichever branch runs, rowSpacing ends up equal to hdrs for every month.
                if (firstpage)
                {
                    rowSpacing = hdrs - 3;
                    firstpage = false;
                    rowSpacing = hdrs;
                }
                else
                {
                    rowSpacing = hdrs;
                }

                DateTime rowMonth = (DateTime)itm.ValueOfKey;
                grid[row, 0] = _response.Request.ProjectName;
                grid[row, 1] = rowMonth.ToString("MMM yyyy");
                grid[row, 2] = string.Empty;
                grid[row, 3] = string.Empty;
                grid[row, 4] = string.Empty;
                grid[row, 5] = string.Empty;
                grid[row, 6] = string.Empty;
                grid[row, 7] = string.Empty;
                grid[row, 8] = string.Empty;
                grid[row, 9] = string.Empty;
                row++;
                grid[row, 0] = string.Empty;

                grid[row, 1] = StringResources.STR_Monday;
                grid[row, 2] = StringResources.STR_Tuesday;
                grid[row, 3] = StringResources.STR_Wednesday;
                grid[row, 4] = StringResources.STR_Thursday;
                grid[row, 5] = StringResources.STR_Friday;
                grid[row, 6] = StringResources.STR_Saturday;
                grid[row, 7] = StringResources.STR_Sunday;
                grid[row, 8] = StringResources.STR_Week;
                grid[row, 9] = StringResources.STR_Weekend;
                row++;
                grid[row, 0] = StringResources.STR_Hour;
                grid[row, 1] = string.Empty;
                grid[row, 2] = string.Empty;
                grid[row, 3] = string.Empty;
                grid[row, 4] = string.Empty;
                grid[row, 5] = string.Empty;
                grid[row, 6] = string.Empty;
                grid[row, 7] = string.Empty;
                grid[row, 8] = "Day Avg";
                grid[row, 9] = "Avg";
                row++;
                for (int hour = 0; hour < 24; ++hour)
                {
                    bool averageWeek = false;
                    bool averageWeekend = false;
                    int wkCount = 0;
                    int wknCount = 0;
                    double wkTotal = 0.0;
                    double wknTotal = 0.0;
                    grid[row, 0] = string.Format("{0} - {1}", hour, hour + 1);
                    for (int i = 0; i < 7; ++i)
                    {
                        // Maps column index to DayOfWeek. Indexes 0 to 5 become 1 to 6 (Monday to
                        // Saturday), and index 6 becomes Sunday, which is 0 in the DayOfWeek enum.
                        int todoDay = i + 1;
                        if (i == 6)
                        {
                            todoDay = (int)DayOfWeek.Sunday;
                        }
                        Double? current = _response.Request.AnalysisSet.MonthlyCube.GetMonthlyNumber((DateTime)itm.ValueOfKey, (DayOfWeek)todoDay, hour, _lanesToInclue, vt);
                        // A null or negative result counts as no data. The cell is left null and
                        // does not enter the averages or totals.
                        if ((current != null) && (current >= 0))
                        {
                            {
                                grid[row, i + 1] = Math.Round((Double)current, 2);
                                // Columns 0 to 4 (Monday to Friday) feed the weekday average, and
                                // 5 and 6 feed the weekend average. For example, Monday 10 and
                                // Tuesday 20 with nothing else give a weekday average of "15" and
                                // a weekend HARD_Splat.
                                if (i < 5)
                                {
                                    wkTotal = wkTotal + (Double)current;
                                    wkCount++;
                                    averageWeek = true;
                                }
                                else
                                {
                                    wknTotal = wknTotal + (Double)current;
                                    wknCount++;
                                    averageWeekend = true;
                                }
                                tots[i] += (Double)current;
                                total += (Double)current;
                            }
                        }
                        else
                        {
                            grid[row, i + 1] = null;
                        }
                    }
                    if (averageWeek)
                    {
                        // The averages are stored as strings rounded to two places, while the day
                        // cells hold rounded doubles.
                        grid[row, 8] = (Math.Round((Double)wkTotal / wkCount, 2)).ToString();
                    }
                    else
                    {
                        grid[row, 8] =  CodeStrings.HARD_Splat;
                    }
                    if (averageWeekend)
                    {
                        grid[row, 9] = (Math.Round((Double)wknTotal / wknCount, 2)).ToString();
                    }
                    else
                    {
                        grid[row, 9] = CodeStrings.HARD_Splat;
                    }
                    row++;
                }
                // Only count types get the totals and percentage rows. Sums reset after each
                // month, so percentages are per month. For example, a Monday total of 200 out of
                // 1000 shows "20%". A zero grand total shows "0%" for each day.
                if (vt == ValueType.LaneCount || vt == ValueType.SpeederCount)
                {
                    grid[row, 0] = StringResources.STR_Totals;
                    for (int i = 0; i < 7; ++i)
                    {
                        grid[row, i + 1] = tots[i];
                    }
                    grid[row, 8] = string.Empty;
                    grid[row, 9] = string.Empty;
                    row++;
                    grid[row, 0] = StringResources.STR_PctOfTotal;
                    for (int x = 0; x < 7; ++x)
                    {
                        if (total > 0)
                        {
                            grid[row, x + 1] = Math.Round((tots[x] / total) * 100.0, 2) + "%";
                        }
                        else
                        {
                            grid[row, x + 1] = "0%";
                        }
                    }
                    grid[row, 8] = string.Empty;
                    grid[row, 9] = string.Empty;
                    row++;
                    for (int h = 0; h < 10; ++h)
                    {
                        grid[row, h] = string.Empty;
                    }
                    total = 0.0;
                    for (int i = 0; i < 7; ++i)
                    {
                        tots[i] = 0.0;
                    }
                }
                else
                {
                    for (int h = 0; h < 10; ++h)
                    {
                        grid[row, h] = string.Empty;
                    }
                }
                // This advance steps past the blank row written just above, for both value-type
                // branches.
                row++;
                //To Print the A PAGE No behind each month

                if (page < months.Count)
                {
                    for (int i = 0; i < rowSpacing; ++i)
                    {
                        for (int h = 0; h < 10; ++h)
                        {
                            grid[row, h] = string.Empty;
                        }
                        row++;
                    }
                }

                // Writes the page number into the last column of the month's final row: the last
                // spacing row, or the blank row for the final month.
                grid[row-1, grid.Cols - 1] = string.Format(StringResources.STR_PageFormat,page);
                page++;
            }

            for (int r = row; r < grid.Rows; ++r)
            {
                for (int c = 0; c < grid.Cols; ++c)
                {
                    grid[r, c] = string.Empty;
                }
            }

            // When RemoveStars is set, every null cell becomes 0, including the day cells left
            // empty for missing data. HARD_Splat strings stay as they are.
            if (StatsAnalyzerConfig.RemoveStars)
            {
                for (int r = 0; r < grid.Rows; ++r)
                {
                    for (int c = 0; c < grid.Cols; ++c)
                    {
                        if (grid[r, c] == null)
                        {
                            grid[r, c] = 0;
                        }
                    }
                }
            }

            BigGridReport histReport = new BigGridReport(StringResources.STR_HistogramLow, true, lanesAndGroups, StringResources.STR_Monthly + " " + vt.ToString());
            return new XtraReportContainer(histReport.Create(grid), grid, _response.Request.Project);
        }

        /// <summary>
        /// Same layout and totals logic as CreateMonthly, but with one page per covered week taken
        /// from the weekly cube. The hour header row shows the seven dates week through week + 6 in
        /// place of blanks.
        /// </summary>
        private XtraReportContainer CreateWeekly(ValueType vt, string lanesAndGroups)
        {
            List<DateTime> weeks = _response.Request.AnalysisSet.GetCoveredWeeks(false);
            BigGrid grid;
            int row;
            double total = 0.0;
            Dictionary<int, double> tots = new Dictionary<int, double>();
            for (int i = 0; i < 7; ++i)
            {
                tots[i] = 0.0;
            }
            grid = new BigGrid(_response.Request.AnalysisSet);

            int rowSpacing = 0;
            int hdrs = 18;
            if (vt == ValueType.LaneCount || vt == ValueType.SpeederCount)
            {
                // Uses the same row budget as the monthly grid: 30 or 28 body rows per week plus
                // hdrs spacing rows between weeks. For example, 2 weeks of a speed type give 2 *
                // (28 + 20) - 20 = 76 rows.
                grid.Allocate((weeks.Count * (30 + hdrs)) - hdrs, 10);
            }
            else
            {
                hdrs = 20;
                grid.Allocate((weeks.Count * (28 + hdrs)) - hdrs, 10);
            }
            int page = 1;
            bool firstpage = true;
            row = 0;
            foreach (DateTime week in weeks)
            {
                if (firstpage)
                {
                    rowSpacing = hdrs - 3;
                    firstpage = false;
                    rowSpacing = hdrs;
                }
                else
                {
                    rowSpacing = hdrs;
                }

                grid[row, 0] = _response.Request.ProjectName;
                grid[row, 1] = week.ToString("yyyy-MM-dd");
                grid[row, 2] = StringResources.STR_To;
                grid[row, 3] = week.AddDays(6).ToString("yyyy-MM-dd");
                grid[row, 4] = string.Empty;
                grid[row, 5] = string.Empty;
                grid[row, 6] = string.Empty;
                grid[row, 7] = string.Empty;
                grid[row, 8] = string.Empty;
                grid[row, 9] = string.Empty;
                row++;
                grid[row, 0] = string.Empty;
                grid[row, 1] = StringResources.STR_Monday;
                grid[row, 2] = StringResources.STR_Tuesday;
                grid[row, 3] = StringResources.STR_Wednesday;
                grid[row, 4] = StringResources.STR_Thursday;
                grid[row, 5] = StringResources.STR_Friday;
                grid[row, 6] = StringResources.STR_Saturday;
                grid[row, 7] = StringResources.STR_Sunday;
                grid[row, 8] = StringResources.STR_Week;
                grid[row, 9] = StringResources.STR_Weekend;
                row++;
                grid[row, 0] = StringResources.STR_Hour;
                // Column i + 1 is labelled with both a weekday name (the row above) and the date
                // week.AddDays(i). Value lookups use that same date.
                grid[row, 1] = week.ToString("yyyy-MM-dd");
                grid[row, 2] = week.AddDays(1).ToString("yyyy-MM-dd");
                grid[row, 3] = week.AddDays(2).ToString("yyyy-MM-dd");
                grid[row, 4] = week.AddDays(3).ToString("yyyy-MM-dd");
                grid[row, 5] = week.AddDays(4).ToString("yyyy-MM-dd");
                grid[row, 6] = week.AddDays(5).ToString("yyyy-MM-dd");
                grid[row, 7] = week.AddDays(6).ToString("yyyy-MM-dd");
                grid[row, 8] = "Day Avg";
                grid[row, 9] = "Avg";
                row++;
                for (int hour = 0; hour < 24; ++hour)
                {
                    bool averageWeek = false;
                    bool averageWeekend = false;
                    int wkCount = 0;
                    int wknCount = 0;
                    double wkTotal = 0.0;
                    double wknTotal = 0.0;
                    grid[row, 0] = string.Format("{0} - {1}", hour, hour + 1);
                    for (int i = 0; i < 7; ++i)
                    {
                        // Unlike the monthly version, each column is looked up by its actual date,
                        // not by a month and weekday pair.
                        Double? current = _response.Request.AnalysisSet.WeeklyCube.GetWeeklyNumber(week.AddDays(i), hour, _lanesToInclue, vt);
                        // Null or negative means no data for that date and hour. The cell stays
                        // null, and that day adds nothing to averages or totals.
                        if ((current != null) && (current >= 0))
                        {
                            {
                                grid[row, i + 1] = Math.Round((Double)current, 2);
                                // As in CreateMonthly, the first five date columns form the
                                // weekday average and the last two form the weekend average.
                                if (i < 5)
                                {
                                    wkTotal = wkTotal + (Double)current;
                                    wkCount++;
                                    averageWeek = true;
                                }
                                else
                                {
                                    wknTotal = wknTotal + (Double)current;
                                    wknCount++;
                                    averageWeekend = true;
                                }
                                tots[i] += (Double)current;
                                total += (Double)current;
                            }
                        }
                        else
                        {
                            grid[row, i + 1] = null;
                        }
                    }
                    if (averageWeek)
                    {
                        grid[row, 8] = (Math.Round((Double)wkTotal / wkCount, 2)).ToString();
                    }
                    else
                    {
                        grid[row, 8] = CodeStrings.HARD_Splat;
                    }
                    if (averageWeekend)
                    {
                        grid[row, 9] = (Math.Round((Double)wknTotal / wknCount, 2)).ToString();
                    }
                    else
                    {
                        grid[row, 9] = CodeStrings.HARD_Splat;
                    }
                    row++;
                }
                // Count types get totals and percent-of-total rows per week, and their running
                // sums are cleared so the next week starts from zero.
                if (vt == ValueType.LaneCount || vt == ValueType.SpeederCount)
                {
                    grid[row, 0] = StringResources.STR_Totals;
                    for (int i = 0; i < 7; ++i)
                    {
                        grid[row, i + 1] = tots[i];
                    }
                    grid[row, 8] = string.Empty;
                    grid[row, 9] = string.Empty;
                    row++;
                    grid[row, 0] = StringResources.STR_PctOfTotal;
                    for (int x = 0; x < 7; ++x)
                    {
                        if (total > 0)
                        {
                            grid[row, x + 1] = Math.Round((tots[x] / total) * 100.0, 2) + "%";
                        }
                        else
                        {
                            grid[row, x + 1] = "0%";
                        }
                    }
                    grid[row, 8] = string.Empty;
                    grid[row, 9] = string.Empty;
                    row++;
                    for (int h = 0; h < 10; ++h)
                    {
                        grid[row, h] = string.Empty;
                    }
                    total = 0.0;
                    for (int i = 0; i < 7; ++i)
                    {
                        tots[i] = 0.0;
                    }
                }
                else
                {
                    for (int h = 0; h < 10; ++h)
                    {
                        grid[row, h] = string.Empty;
                    }
                }
                row++;

                //Only Needed if Sheet is Split Into Multiple Pages
                if(page < weeks.Count)
                {
                    for (int i = 0; i < rowSpacing; ++i)
                    {
                        for (int h = 0; h < 10; ++h)
                        {
                            grid[row, h] = string.Empty;
                        }
                        row++;
                    }
                }

                grid[row - 1, grid.Cols - 1] = string.Format(StringResources.STR_PageFormat, page);
                page++;
            }

            for (int r = row; r < grid.Rows; ++r)
            {
                for (int c = 0; c < grid.Cols; ++c)
                {
                    grid[r, c] = string.Empty;
                }
            }

            // Fills null no-data cells with 0 when RemoveStars is configured. Averages already
            // written as HARD_Splat are left alone.
            if (StatsAnalyzerConfig.RemoveStars)
            {
                for (int r = 0; r < grid.Rows; ++r)
                {
                    for (int c = 0; c < grid.Cols; ++c)
                    {
                        if (grid[r, c] == null)
                        {
                            grid[r, c] = 0;
                        }
                    }
                }
            }
            // The report title combines the localised weekly label with the ValueType enum name,
            // for example "Weekly" followed by "AverageSpeed".
            BigGridReport histReport = new BigGridReport(StringResources.STR_HistogramLow, true, lanesAndGroups, StringResources.STR_Weekly + " " + vt.ToString());
            return new XtraReportContainer(histReport.Create(grid),grid, _response.Request.Project);
        }
    }
}
