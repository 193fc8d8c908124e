/*
 * Turns a speed-by-lane analysis response into a set of named DevExpress reports.
 * PerformForegroundProcessing is the entry point. When the request asks for analysis, it adds a
 * summary report, then weekly and monthly hour-by-day grids for five value types, then one
 * speed-bin sheet per lane or lane group; image reports from CreateImageReports are merged in on
 * every call. CreateWeekly and CreateMonthly fill a 10-column BigGrid one page per week or month
 * from the analysis set's weekly and monthly cubes. BuildBinnedSheet lays out a day-by-day table
 * of speed bins and statistics from the monthly cube, right after BinData has been run on it with
 * that item's lane mask. All three builders size their grid up front from the number of pages or
 * days and blank any rows left unwritten at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelsaRio.Models.Reports;
using BelsaRio.Models;
using System.Drawing;
using BelsaRio.Core;
using BelsaRio.Core.Utilities;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.StatsAnalyzer.Models.Reports;
using DevExpress.XtraReports.UI;

using ValueType = BelsaRio.Models.ValueType;

namespace BelsaRio.Controllers
{
    /// <summary>
    /// Holds the response and lane selections from construction until PerformForegroundProcessing
    /// runs. The builders read the request, the analysis set and its cubes through _response on
    /// every call.
    /// </summary>
    public class SpeedLaneReportDataExport : ReportDataExport
    {
        /// <summary>
        /// The request inside this response supplies the analysis set, project, speed limit, unit
        /// flag and vehicle class list used by every builder.
        /// </summary>
        private SpeedLaneReportResponse _response;
        /// <summary>
        /// Lane list passed to every GetWeeklyNumber and GetMonthlyNumber lookup, so all weekly and
        /// monthly grids cover these lanes, whatever the per-item masks are.
        /// </summary>
        private List<int> _lanesToInclue;
        /// <summary>
        /// Expected items are LaneConfiguration or LaneGroup. Any other object produces an all-zero
        /// mask and an empty tag in PerformForegroundProcessing.
        /// </summary>
        private List<Object> _lanesAndGroups;
        /// <summary>
        /// Passed unchanged to BinData for every lane or group sheet.
        /// </summary>
        private List<int> _vehicleClasses;

        /// <summary>
        /// Only stores the inputs. No grid is built until PerformForegroundProcessing is called.
        /// </summary>
        public SpeedLaneReportDataExport(SpeedLaneReportResponse response, Dictionary<String, Image> bitmapsToPlot, List<Int32> lanesToInclude, List<object> lanesAndGroups, List<Int32> vehicleClasses):
            base(bitmapsToPlot)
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
        /// Returns reports keyed by display name. The string parameter is only passed through to
        /// the report builders as text, while the _lanesAndGroups field decides which per-lane
        /// sheets are made. Later writes to the same key replace earlier ones.
        /// </summary>
        public Dictionary<String, XtraReportContainer> PerformForegroundProcessing( String lanesAndGroups)
        {
            SummaryReport sr;
            XtraReport xtr;

            Dictionary<String, XtraReportContainer> reports = new Dictionary<string, XtraReportContainer>();

            // When DoAnalysis is false, none of the grids below are built, and the result holds
            // only the image reports.
            if (this._response.Request.DoAnalysis  )
            {
                {
                    // The summary page comes straight from the response. Its ReportName is left as
                    // Create sets it.
                    sr = new SummaryReport(_response.Request.AnalysisSet, _response.SummaryPage, true);
                    reports[StringResources.STR_Summary] = sr.Create();
                    // Each Create call returns a new container, and its ReportName is then set to
                    // the same text as its key, so the dictionary key and the shown name match.
                    reports[StringResources.STR_WeeklyCounts] = this.CreateWeekly(ValueType.LaneCount, lanesAndGroups);
                    reports[StringResources.STR_WeeklyCounts].ReportName = StringResources.STR_WeeklyCounts;
                    reports[StringResources.STR_MonthlyCounts] = this.CreateMonthly(ValueType.LaneCount, lanesAndGroups);
                    reports[StringResources.STR_MonthlyCounts].ReportName = StringResources.STR_MonthlyCounts;
                    reports["Weekly Speeds"] = this.CreateWeekly(ValueType.AverageSpeed, lanesAndGroups);
                    reports["Weekly Speeds"].ReportName = "Weekly Speeds";

                    reports["Monthly Speeds"] = this.CreateMonthly(ValueType.AverageSpeed, lanesAndGroups);
                    reports["Monthly Speeds"].ReportName = "Monthly Speeds";

                    reports["Weekly 85th Speeds"] = this.CreateWeekly(ValueType.EigthyFivePercentSpeed, lanesAndGroups);
                    reports["Weekly 85th Speeds"].ReportName = "Weekly 85th Speeds";

                    reports["Monthly 85th Speeds"] = this.CreateMonthly(ValueType.EigthyFivePercentSpeed, lanesAndGroups);
                    reports["Monthly 85th Speeds"].ReportName = "Monthly 85th Speeds";

                    reports["Weekly Speeder"] = this.CreateWeekly(ValueType.SpeederCount, lanesAndGroups);
                    reports["Weekly Speeder"].ReportName = "Weekly Speeder";

                    reports["Monthly Speeder"] = this.CreateMonthly(ValueType.SpeederCount, lanesAndGroups);
                    reports["Monthly Speeder"].ReportName = "Monthly Speeder";

                    reports["Weekly Avg Speeder"] = this.CreateWeekly(ValueType.AverageSpeederSpeed, lanesAndGroups);
                    reports["Weekly Avg Speeder"].ReportName = "Weekly Avg Speeder";

                    reports["Monthly Avg Speeder"] = this.CreateMonthly(ValueType.AverageSpeederSpeed, lanesAndGroups);
                    reports["Monthly Avg Speeder"].ReportName = "Monthly Avg Speeder";
                }

                // The weekly and monthly grids above are already built from _lanesToInclue, so
                // re-binning the monthly cube in this loop only affects the per-lane sheets.
                foreach (Object obj in this._lanesAndGroups)
                {
                    List<int> lanesToInclude = new List<int>();
                    // The mask has 25 slots, indexed directly by lane number. A value of 1 marks a
                    // lane to include.
                    for (int i = 0; i < 25; i++) lanesToInclude.Add(0);
                    String tag = "";
                    if (obj is LaneConfiguration)
                    {
                        LaneConfiguration lc = (LaneConfiguration)obj;
                        // A lane number outside 0 to 24 makes the list indexer throw
                        // ArgumentOutOfRangeException, which is not caught here.
                        lanesToInclude[lc.LaneNo] = 1;
                        tag = lc.NameStr;
                    }
                    if (obj is LaneGroup)
                    {
                        LaneGroup lc = (LaneGroup)obj;
                        // A group sets every one of its lanes in the same mask, so its sheet
                        // combines those lanes. For example, lanes 2 and 3 give slots 2 and 3 set
                        // to 1.
                        foreach (int laneNo in lc.LanesNums)
                        {
                            lanesToInclude[laneNo] = 1;
                        }
                        tag = lc.GroupName;
                    }
                    // The cube is re-binned with this item's mask just before BuildBinnedSheet
                    // reads its Bins and DailyBins. Keeping this call directly before the sheet
                    // build pairs each sheet with its own mask.
                    _response.Request.AnalysisSet.MonthlyCube.BinData(StatsAnalyzerConfig.ExcelSummaryInterval,
                            lanesToInclude, this._vehicleClasses,
                            StatsAnalyzerConfig.ExcelPacelSpeedInterval, StatsAnalyzerConfig.ExcelSummaryMinBin
                            , StatsAnalyzerConfig.ExcelSummaryMaxBin, StatsAnalyzerConfig.ExcelSummarySpeedBins);

            
                    // The same config values go to BinData and to the sheet builder, so the bin
                    // edges in the headers match the bins that were counted.
                    BigGrid bg = this.BuildBinnedSheet(_response.Request.AnalysisSet.MonthlyCube, StatsAnalyzerConfig.ExcelSummaryMinBin
                        , StatsAnalyzerConfig.ExcelSummaryMaxBin, StatsAnalyzerConfig.ExcelSummarySpeedBins, StatsAnalyzerConfig.ExcelPacelSpeedInterval);
                    bg.Name = tag;
                    BigGridReport br = new BigGridReport(tag, true, lanesAndGroups, tag + " " + StringResources.STR_Histogram);
                    xtr = br.Create(bg);
            
                    // This container has no grid attached, unlike the weekly and monthly ones. A
                    // tag equal to an earlier key, such as a repeated name or an empty tag,
                    // replaces that entry.
                    reports[tag] = new XtraReportContainer(xtr, null, this._response.Request.Project);
                }
                
                
            }

            // Image reports are merged last, so one whose key matches a grid report overwrites it.
            Dictionary<String, XtraReportContainer> reports2 = this.CreateImageReports(this._response.Request.Project);
            foreach (var key in reports2.Keys)
            {
                reports[key] = reports2[key];
            }

            return reports;

        }


        /// <summary>
        /// Builds one block per calendar day: a month title row, a header row, one row per summary
        /// interval, a 24-hour summary row and a page row. Cells with no data get
        /// CodeStrings.HARD_Splat. The cube's Bins must already hold data for the wanted lanes.
        /// </summary>
        private BigGrid BuildBinnedSheet(SpeedLaneCube cube, int minBinSpeed, int maxBinSpeed, int speedBinWidth, int paceInterval)
        {
            BigGrid retBg;
            Dictionary<DateTime, BinRow> binData = cube.Bins;
            int pageNo;
            int intsInDay = StatsAnalyzerConfig.ExcelSummaryInterval;
            // With an interval of 15 minutes this gives 60 / 15 = 4 intervals per hour.
            int intsInHour = 60 / intsInDay;
            
            retBg = new BigGrid(_response.Request.AnalysisSet);
            // Integer division sets the bin count. For example, min 20, max 80 and width 5 give 16
            // - 4 + 1 = 13, which yields 14 bin columns: "<20", twelve ranges, and ">= 80".
            int totalBinCount = (int)(maxBinSpeed / (speedBinWidth)) - (int)(minBinSpeed / speedBinWidth) + 1;
            

            DateTime currDayTime;
            int rows = 0;

            currDayTime = _response.Request.AnalysisSet.MonthlyCube.StartTime.Date;

            // With a 15-minute interval this is 1440 / 15 = 96 rows per day.
            int intsInDay2 = (int)((1440.0 / StatsAnalyzerConfig.ExcelSummaryInterval));
            int rowIndex = 0;
            
            TimeSpan ts = _response.Request.AnalysisSet.MonthlyCube.EndTime - _response.Request.AnalysisSet.MonthlyCube.StartTime;
            // Counts every calendar day from StartTime.Date to EndTime.Date, including both ends.
            int days = (int)(_response.Request.AnalysisSet.MonthlyCube.EndTime.Date - _response.Request.AnalysisSet.MonthlyCube.StartTime.Date).TotalDays + 1;

            // This row budget assumes ExcelSummaryInterval divides 60 evenly. The 4 covers the
            // title, header, summary and page rows of each day. The loop runs up to EndTime.Date
            // plus one day, which is the same number of days as counted above.
            rows = days * ( intsInHour) * 24 + days * 4;
            // The columns are the date and time, then totalBinCount + 1 bin columns, six statistic
            // columns and one column per vehicle class. With 13 bins and 4 classes that is 9 + 13
            // + 4 = 26.
            retBg.Allocate( rows, 9 + totalBinCount + _response.Request.VehicleClasses.Count);
            // With a 15-minute interval this gives (4 * 24 + 8) * 20 = 2080.
            retBg.PageHeight = ( (60 / StatsAnalyzerConfig.ExcelSummaryInterval) * 24 + 8) * 20;
            
            pageNo = 1;
            try
            {
                // Loops from the start date until the day after EndTime.Date, so the final partial
                // day is included.
                while (currDayTime < this._response.Request.AnalysisSet.MonthlyCube.EndTime.Date.AddDays(1))
                {
                    int colIndex = 0;
                    retBg[rowIndex, 0] = String.Empty;
                    // The title row shows only month and year. The full date appears on each
                    // interval row.
                    retBg[rowIndex, 1] = currDayTime.ToString("MMM yyyy");
                    colIndex = 2;
                    for (; colIndex < retBg.Cols; colIndex++ )
                    {
                        retBg[rowIndex, colIndex] = String.Empty;
                    }
                    colIndex = 0;
                    rowIndex++;
                    retBg[rowIndex, colIndex++] = StringResources.STR_Date;
                    retBg[rowIndex, colIndex++] = "Starting Hr:min";
                    retBg[rowIndex, colIndex++] = "<" + minBinSpeed;
                    // Each middle bin is labelled by its lower and upper edge. With min 20 and
                    // width 5, i = 1 gives "20 to <25" and i = 12 gives "75 to <80".
                    for (int i = 1; i < totalBinCount; i++)
                    {
                        retBg[rowIndex, colIndex++] = String.Format("{0} to <{1}", minBinSpeed + (i - 1) * speedBinWidth, minBinSpeed + i * speedBinWidth);
                    }
                    retBg[rowIndex, colIndex++] = ">= " + maxBinSpeed;
                    retBg[rowIndex, colIndex++] = "Total Counts";
                    retBg[rowIndex, colIndex++] = "85pct Speed";
                    // The unit text follows the request's IsMPH flag.
                    retBg[rowIndex, colIndex++] = String.Format("{0} {1} Pace", paceInterval, _response.Request.IsMPH ? CodeStrings.HARD_MPH : "KM/H");
                    retBg[rowIndex, colIndex++] = "% in pace";
                    retBg[rowIndex, colIndex++] = "# Speeders(>=" + this._response.Request.SpeedLimit + ")";
                    retBg[rowIndex, colIndex++] = "% Speeders";
                    foreach (VehicleRec vehiclRec in this._response.Request.VehicleClasses)
                    {
                        retBg[rowIndex, colIndex++] = vehiclRec.ToString();
                    }

                    rowIndex++;
                    //Dump out the Hourly data
                    

                    for (int i = 0; i < intsInDay2; i++)
                    {
                        retBg[rowIndex, 0] = currDayTime.Date.ToShortDateString();
                        retBg[rowIndex, 1] = currDayTime.TimeOfDay.ToString();
                        BinRow binRow = null;
                        // The lookup needs an exact DateTime match. A bin keyed at a time that is
                        // not a whole number of intervals from midnight is never found, and its
                        // row shows HARD_Splat.
                        if (binData.ContainsKey(currDayTime))
                        {
                            binRow = binData[currDayTime];
                        }
                        colIndex = 0;
                        // Runs to totalBinCount inclusive, so BinRow.Bins must hold at least
                        // totalBinCount + 1 entries. These fill columns 2 to totalBinCount + 2.
                        for (; colIndex <= totalBinCount; colIndex++)
                        {
                            if (binRow == null)
                            {
                                retBg[rowIndex, colIndex + 2] = CodeStrings.HARD_Splat;
                            }
                            else
                            {
                                retBg[rowIndex, colIndex + 2] = binRow.Bins[colIndex];
                                
                            }
                        }
                        if (binRow != null)
                        {
                            // Statistic columns start right after the last bin column, at
                            // totalBinCount + 3, in the same order as the header labels.
                            retBg[rowIndex, totalBinCount + 3] = binRow.TotalCount;
                            retBg[rowIndex, totalBinCount + 4] = binRow.EigthyFiveSpeedStr;
                            retBg[rowIndex, totalBinCount + 5] = String.Format("{0} to {1}", binRow.PaceStart, binRow.PaceEnd);
                            retBg[rowIndex, totalBinCount + 6] = binRow.PacePercent.ToString("0.0");
                            retBg[rowIndex, totalBinCount + 7] = binRow.NoOfSpeeder;
                            retBg[rowIndex, totalBinCount + 8] = binRow.SpeederPercetage;
                            for (colIndex = 0; colIndex < _response.Request.VehicleClasses.Count; colIndex++)
                            {
                                // ClassCounts is indexed by position in the request's
                                // VehicleClasses, so it must be at least that long.
                                retBg[rowIndex, totalBinCount + 9 + colIndex] = binRow.ClassCounts[colIndex];
                            }
                        }
                        else
                        {
                            retBg[rowIndex, totalBinCount + 3] = CodeStrings.HARD_Splat;
                            retBg[rowIndex, totalBinCount + 4] = CodeStrings.HARD_Splat;
                            retBg[rowIndex, totalBinCount + 5] = CodeStrings.HARD_Splat;
                            retBg[rowIndex, totalBinCount + 6] = CodeStrings.HARD_Splat;
                            retBg[rowIndex, totalBinCount + 7] = CodeStrings.HARD_Splat;
                            retBg[rowIndex, totalBinCount + 8] = CodeStrings.HARD_Splat;
                            for (colIndex = 0; colIndex < _response.Request.VehicleClasses.Count; colIndex++)
                            {
                                retBg[rowIndex, totalBinCount + 9 + colIndex] = CodeStrings.HARD_Splat;
                            }
                        }
                        // After intsInDay2 steps, currDayTime reaches the next midnight when the
                        // interval divides 1440. The loop test and the daily key below both rely
                        // on that.
                        currDayTime = currDayTime.AddMinutes((double)StatsAnalyzerConfig.ExcelSummaryInterval);
                        rowIndex++;
                    }
                    //Dump out daily totals of the day just written
                    DateTime key = currDayTime.AddDays(-1).Date;

                    BinRow dailyBinRow = null;
                    if (cube.DailyBins.ContainsKey(key))
                    {
                        dailyBinRow = cube.DailyBins[key];
                    }
                    else
                    {
                        // When the day has no daily bin, a new BinRow built from the date and
                        // speed limit is written instead, so every day still gets a summary row.
                        dailyBinRow = new BinRow(key, this._response.Request.SpeedLimit);
                    }

                    retBg[rowIndex, 0] = String.Empty;
                    retBg[rowIndex, 1] = "24 Hr Summary";
                    colIndex = 0;
                    for (; colIndex <= totalBinCount; colIndex++)
                    {
                        retBg[rowIndex, colIndex + 2] = dailyBinRow.Bins[colIndex];
                    }
                    retBg[rowIndex, totalBinCount + 3] = dailyBinRow.TotalCount;
                    retBg[rowIndex, totalBinCount + 4] = dailyBinRow.EigthyFiveSpeedStr;
                    retBg[rowIndex, totalBinCount + 5] = String.Format("{0} to {1}", dailyBinRow.PaceStart, dailyBinRow.PaceEnd);
                    retBg[rowIndex, totalBinCount + 6] = dailyBinRow.PacePercent.ToString("0.0");
                    retBg[rowIndex, totalBinCount + 7] = dailyBinRow.NoOfSpeeder;
                    retBg[rowIndex, totalBinCount + 8] = dailyBinRow.SpeederPercetage;
                    for (colIndex = 0; colIndex < _response.Request.VehicleClasses.Count; colIndex++)
                    {
                        retBg[rowIndex, totalBinCount + 9 + colIndex] = dailyBinRow.ClassCounts[colIndex];
                    }
                    rowIndex++;

                    for (int colI = 0; colI < retBg.Cols; colI++)
                    {
                        retBg[rowIndex, colI] = String.Empty;
                    }
                    // The page label goes in the last column of the blank row that ends each day's
                    // block.
                    retBg[rowIndex, retBg.Cols - 1] = String.Format(StringResources.STR_PageFormat, pageNo);
                    rowIndex++;
                    pageNo++;
                }
                //Fill in all of the rows to the end with just blank rows
                for (int i = rowIndex; i < retBg.Rows; i++)
                {
                    for (int j = 0; j < retBg.Cols; j++)
                    {
                        retBg[i, j] = String.Empty;
                    }
                }

            }catch(Exception e)
            {
                // Any exception is logged and the grid is returned with whatever rows were filled
                // by then. Unwritten cells are not blanked in that case.
                HRLog.Log.Error(e);
            }
            
            return retBg;
        }

        /// <summary>
        /// Writes one page per covered month: 24 hour rows by Monday to Sunday, plus weekday and
        /// weekend averages. Count-type values also get totals and percent-of-total rows. Pages are
        /// padded with blank rows so that each month starts a new page.
        /// </summary>
        private XtraReportContainer CreateMonthly(ValueType vt, String lanesAndGroups)
        {
            List<ItemObject> monthList;
            BigGrid bg;
            int startHrsRow;
            double total;
            Dictionary<int, double> colTotals;
            int pageNo;
            Boolean isFirstPage;
            int linesAfter;
            
            total = 0;
            colTotals = new Dictionary<int, double>();
            // Keys 0 to 6 are Monday to Sunday. These totals are cleared at the start of each
            // month, so each month's totals row shows that month only.
            for (int i = 0; i < 7; i++ )
            {
                colTotals[i] = 0;
            }
            bg = new BigGrid(this._response.Request.AnalysisSet);
            // Each item's ValueOfKey is cast to DateTime below, so it must hold one.
            monthList = this._response.Request.AnalysisSet.GetCoveredMonths(false);
            linesAfter = 21;
            if (vt == ValueType.LaneCount || vt == ValueType.SpeederCount)
            {
                // A count page uses 30 rows: 3 headings, 24 hours, totals, percent and a blank
                // row. Every page except the last is followed by 21 padding rows, so 3 months need
                // 3 * 51 - 21 = 132 rows.
                bg.Allocate(monthList.Count * (30 + linesAfter) - linesAfter, 10);
            }
            else
            {
                // A non-count page uses 28 rows: 3 headings, 24 hours and a blank row. The value
                // set here is replaced inside the loop before it is read.
                startHrsRow = 23;
                bg.Allocate(monthList.Count * (28 + linesAfter) - linesAfter, 10);
            }
            isFirstPage = true;
            
            pageNo = 1;
            int offset = 0;
            foreach (ItemObject monItem in monthList)
            {
                // Both branches leave startHrsRow equal to linesAfter, because the first-page
                // value is overwritten at once.
                if (isFirstPage)
                {
                    startHrsRow = linesAfter - 3;
                    isFirstPage = false;
                    startHrsRow = linesAfter;
                }
                else
                {
                    startHrsRow = linesAfter;
                }
                DateTime dt = (DateTime)monItem.ValueOfKey;
                total = 0;
                for (int i = 0; i < 7; i++) colTotals[i] = 0;


                bg[offset, 0] = this._response.Request.ProjectName;
                // Only month and year identify the page. The hour heading row below leaves the day
                // columns empty.
                bg[offset, 1] = dt.ToString("MMM yyyy");
                bg[offset, 2] = String.Empty;
                bg[offset, 3] = String.Empty;
                bg[offset, 4] = String.Empty;
                bg[offset, 5] = String.Empty;
                bg[offset, 6] = String.Empty;
                bg[offset, 7] = String.Empty;
                bg[offset, 8] = String.Empty;
                bg[offset, 9] = String.Empty;
                offset++;
                bg[offset, 0] = String.Empty;
                bg[offset, 1] = StringResources.STR_Monday;
                bg[offset, 2] = StringResources.STR_Tuesday;
                bg[offset, 3] = StringResources.STR_Wednesday;
                bg[offset, 4] = StringResources.STR_Thursday;
                bg[offset, 5] = StringResources.STR_Friday;
                bg[offset, 6] = StringResources.STR_Saturday;
                bg[offset, 7] = StringResources.STR_Sunday;
                bg[offset, 8] = StringResources.STR_Week;
                bg[offset, 9] = StringResources.STR_Weekend;
                offset++;
                bg[offset, 0] = StringResources.STR_Hour;
                bg[offset, 1] = String.Empty;
                bg[offset, 2] = String.Empty;
                bg[offset, 3] = String.Empty;
                bg[offset, 4] = String.Empty;
                bg[offset, 5] = String.Empty;
                bg[offset, 6] = String.Empty;
                bg[offset, 7] = String.Empty;
                bg[offset, 8] = "Day Avg";
                bg[offset, 9] = "Avg";
                offset++;
                for (int i = 0; i < 24; i++)
                {
                    Boolean weekDayAvgSet = false;
                    Boolean weekEndAvgSet = false;
                    Double? weekDayAvg = (Double)0;
                    Double? weekEndAvg = (Double)0;
                    // Rows are labelled "0 - 1" through "23 - 24".
                    bg[offset, 0] = String.Format("{0} - {1}", i, i + 1);
                    DayOfWeek dow;
                    Double? ddNum;
                    int weekDayCnt = 0, weekEndCnt = 0;
                    for (int j = 0; j < 7; j++)
                    {
                        // Maps columns to DayOfWeek: j from 0 to 5 gives Monday to Saturday (1 to
                        // 6), and j = 6 is set to Sunday (0). This matches the heading order.
                        dow = (DayOfWeek)(j + 1);
                        if (j == 6)
                        {
                            dow = (DayOfWeek)(0);
                        }
                        ddNum = _response.Request.AnalysisSet.MonthlyCube.GetMonthlyNumber(dt, dow, i, this._lanesToInclue, vt);
                        // A null or negative value counts as no data. It is kept out of the
                        // averages and the totals.
                        if (ddNum != null && ddNum >= 0)
                        {
                            bg[offset, j + 1] = Math.Round(ddNum.Value, 2);
                            // Columns 0 to 4 (Monday to Friday) feed the weekday average. Saturday
                            // and Sunday feed the weekend average.
                            if (j < 5)
                            {
                                weekDayAvg = weekDayAvg + ddNum;
                                weekDayAvgSet = true;
                                weekDayCnt++;
                            }
                            else
                            {
                                weekEndAvg = weekEndAvg + ddNum;
                                weekEndAvgSet = true;
                                weekEndCnt++;
                            }
                            // Totals add the values as returned, while the cells show them rounded
                            // to 2 places.
                            colTotals[j] += ddNum.Value;
                            total += ddNum.Value;
                        }
                        else
                        {
                            // A day with no data leaves a null cell, not HARD_Splat, unlike the
                            // average columns.
                            bg[offset, j + 1] = null;
                        }

                    }
                    if (weekDayAvgSet)
                    {
                        // The sum is divided by the number of weekdays that had data. For
                        // example, values of 10 on only three weekdays give 30 / 3 = 10.
                        bg[offset, 8] = Math.Round(weekDayAvg.Value/weekDayCnt, 2).ToString();
                    }
                    else
                    {
                        bg[offset, 8] = CodeStrings.HARD_Splat;
                    }
                    if (weekEndAvgSet)
                    {
                        // In the same way the weekend sum is divided by the number of weekend
                        // days that had data.
                        bg[offset, 9] = Math.Round(weekEndAvg.Value/weekEndCnt, 2).ToString();
                    }
                    else
                    {
                        bg[offset, 9] = CodeStrings.HARD_Splat;
                    }
                    offset++;
                }


                if (vt == ValueType.LaneCount || vt == ValueType.SpeederCount)
                {
                    //Output totals
                    bg[offset, 0] = StringResources.STR_Totals;
                    for (int i = 0; i < 7; i++)
                    {
                        bg[offset, i + 1] = colTotals[i];
                    }
                    bg[offset, 8] = String.Empty;
                    bg[offset, 9] = String.Empty;
                    offset++;
                    //Output the % total
                    bg[offset, 0] = StringResources.STR_PctOfTotal;
                    for (int i = 0; i < 7; i++)
                    {
                        // Example: Monday 100 and Tuesday 300 of a total of 400 give 25% and 75%.
                        // When the month has no data, 0 / 0 is NaN in double arithmetic, so the
                        // row shows NaN% rather than throwing.
                        bg[offset, i + 1] = Math.Round((colTotals[i] / total) * 100, 2).ToString() + "%";
                    }
                    bg[offset, 8] = String.Empty;
                    bg[offset, 9] = String.Empty;
                    offset++;

                    //Blank Row
                    for (int i = 0; i < 10; i++)
                    {
                        bg[offset, i] = String.Empty;
                    }
                }
                else
                {
                    for (int i = 0; i < 10; i++)
                    {
                        bg[offset, i] = String.Empty;
                    }

                }
                // This step moves past the blank row, which completes the 30-row or 28-row block
                // counted in the allocation.
                offset++;
                //blank Rows to fit new page
                if (pageNo < monthList.Count)
                {
                    // Padding is added after every month except the last, which keeps the row
                    // total within the allocation.
                    for (int i = 0; i < startHrsRow; i++)
                    {
                        for (int j = 0; j < 10; j++)
                        {
                            bg[offset, j] = String.Empty;
                        }
                        offset++;
                    }
                }

                // The page label overwrites the last column of the last row written for this
                // month: a padding row, or the final blank row on the last page.
                bg[offset - 1, bg.Cols - 1] = String.Format(StringResources.STR_PageFormat, pageNo);
                pageNo++;
            }
            //Blank out remaining rows 
            for (int j = offset; j < bg.Rows; j++)
            {
                for (int k = 0; k < bg.Cols; k++)
                {
                    bg[j, k] = String.Empty;
                }
            }



            // The report title is built from STR_Weekly and the value type name, and the grid is
            // attached to the container along with the report.
            BigGridReport bgr = new BigGridReport(StringResources.STR_HistogramLow, true, lanesAndGroups, StringResources.STR_Weekly + " " + vt.ToString());
            return new XtraReportContainer(bgr.Create(bg), bg, this._response.Request.Project);
        }
        /// <summary>
        /// Works like CreateMonthly but with one page per covered week. It reads the weekly cube by
        /// calendar date, so the heading shows each day's date.
        /// </summary>
        private XtraReportContainer CreateWeekly(ValueType vt, String lanesAndGroups)
        {
            List<DateTime> weekList;
            BigGrid bg;
            int startHrsRow;
            double total;
            Dictionary<int, double> colTotals;
            int pageNo;
            Boolean isFirstPage;
            int linesAfter;
            
            total = 0;
            colTotals = new Dictionary<int, double>();
            for (int i = 0; i < 7; i++ )
            {
                colTotals[i] = 0;
            }
            bg = new BigGrid(this._response.Request.AnalysisSet);
            // Each entry is the first day of a week. Column j + 1 holds the date week + j, so the
            // Monday to Sunday labels only line up when each week starts on a Monday.
            weekList = this._response.Request.AnalysisSet.GetCoveredWeeks(false);
            linesAfter = 21;
            if (vt == ValueType.LaneCount || vt == ValueType.SpeederCount)
            {
                bg.Allocate(weekList.Count * (30 + linesAfter) - linesAfter, 10);
            }
            else
            {
                // Non-count pages here use 23 padding rows, so both kinds of page span 51 rows: 30
                // + 21 or 28 + 23.
                linesAfter = 23;
                bg.Allocate(weekList.Count * (28 + linesAfter) - linesAfter, 10);
            }
            
            pageNo = 1;
            isFirstPage = true;
            int offset = 0;
            foreach (DateTime week in weekList)
            {
                if (isFirstPage)
                {
                    startHrsRow = linesAfter - 3;
                    isFirstPage = false;
                    startHrsRow = linesAfter;
                }
                else
                {
                    startHrsRow = linesAfter;
                }

                total = 0;
                for (int i = 0; i < 7; i++) colTotals[i] = 0;
                bg[offset, 0] = this._response.Request.ProjectName;
                // The title row shows the week as its first date "to" its sixth day after.
                bg[offset, 1] = week.ToString("yyyy-MM-dd");
                bg[offset, 2] = StringResources.STR_To;
                bg[offset, 3] = week.AddDays(6).ToString("yyyy-MM-dd");
                bg[offset, 4] = String.Empty;
                bg[offset, 5] = String.Empty;
                bg[offset, 6] = String.Empty;
                bg[offset, 7] = String.Empty;
                bg[offset, 8] = String.Empty;
                bg[offset, 9] = String.Empty;
                offset++;
                bg[offset, 0] = String.Empty;
                bg[offset, 1] = StringResources.STR_Monday;
                bg[offset, 2] = StringResources.STR_Tuesday;
                bg[offset, 3] = StringResources.STR_Wednesday;
                bg[offset, 4] = StringResources.STR_Thursday;
                bg[offset, 5] = StringResources.STR_Friday;
                bg[offset, 6] = StringResources.STR_Saturday;
                bg[offset, 7] = StringResources.STR_Sunday;
                bg[offset, 8] = StringResources.STR_Week;
                bg[offset, 9] = StringResources.STR_Weekend;
                offset++;
                bg[offset, 0] = StringResources.STR_Hour;
                // The hour heading row repeats the seven dates under the day names.
                bg[offset, 1] = week.ToString("yyyy-MM-dd");
                bg[offset, 2] = week.AddDays(1).ToString("yyyy-MM-dd");
                bg[offset, 3] = week.AddDays(2).ToString("yyyy-MM-dd");
                bg[offset, 4] = week.AddDays(3).ToString("yyyy-MM-dd");
                bg[offset, 5] = week.AddDays(4).ToString("yyyy-MM-dd");
                bg[offset, 6] = week.AddDays(5).ToString("yyyy-MM-dd");
                bg[offset, 7] = week.AddDays(6).ToString("yyyy-MM-dd");
                bg[offset, 8] = "Day Avg";
                bg[offset, 9] = "Avg";
                offset++;
                for (int i = 0; i < 24; i++)
                {
                    Boolean weekDayAvgSet = false;
                    Boolean weekEndAvgSet = false;
                    Double? weekDayAvg = (Double)0;
                    Double? weekEndAvg = (Double)0;
                    bg[offset, 0] = String.Format("{0} - {1}", i, i + 1);
                    int weekDayCnt = 0, weekEndCnt = 0;
                    for (int j = 0; j < 7; j++)
                    {
                        // Each call asks for one calendar date and hour, unlike the monthly grid,
                        // which asks by day of week within the month.
                        Double? ddNum = _response.Request.AnalysisSet.WeeklyCube.GetWeeklyNumber(week.AddDays(j), i, this._lanesToInclue, vt);
                        if (ddNum != null && ddNum >= 0)
                        {
                            bg[offset, j + 1] = Math.Round(ddNum.Value, 2);
                            if (j < 5)
                            {
                                weekDayAvg = weekDayAvg + ddNum;
                                weekDayAvgSet = true;
                                weekDayCnt++;
                            }
                            else
                            {
                                weekEndAvg = weekEndAvg + ddNum;
                                weekEndAvgSet = true;
                                weekEndCnt++;
                            }
                            colTotals[j] += ddNum.Value;
                            total += ddNum.Value;
                        }
                        else
                        {
                            bg[offset, j + 1] = null;
                        }

                    }
                    if (weekDayAvgSet)
                    {
                        // The average divides by the number of weekdays that had data. For
                        // example, 12 and 18 on only two weekdays give 30 / 2 = 15.
                        bg[offset, 8] = Math.Round(weekDayAvg.Value/weekDayCnt, 2).ToString();
                    }
                    else
                    {
                        bg[offset, 8] = CodeStrings.HARD_Splat;
                    }
                    if (weekEndAvgSet)
                    {
                        bg[offset, 9] = Math.Round(weekEndAvg.Value / weekEndCnt, 2).ToString();
                    }
                    else
                    {
                        bg[offset, 9] = CodeStrings.HARD_Splat;
                    }
                    offset++;
                }


                if (vt == ValueType.LaneCount || vt == ValueType.SpeederCount)
                {
                    //Output totals
                    bg[offset, 0] = StringResources.STR_Totals;
                    for (int i = 0; i < 7; i++)
                    {
                        bg[offset, i + 1] = colTotals[i];
                    }
                    bg[offset, 8] = String.Empty;
                    bg[offset, 9] = String.Empty;
                    offset++;
                    //Output the % total
                    bg[offset, 0] = StringResources.STR_PctOfTotal;
                    for (int i = 0; i < 7; i++)
                    {
                        // Percentages are taken against this week's total only, because total and
                        // colTotals are reset at the top of each week.
                        bg[offset, i + 1] = Math.Round((colTotals[i] / total) * 100, 2).ToString() + "%";
                    }
                    bg[offset, 8] = String.Empty;
                    bg[offset, 9] = String.Empty;
                    offset++;
                    //Blank Row
                    for (int i = 0; i < 10; i++)
                    {
                        bg[offset, i] = String.Empty;
                    }
                }
                else
                {
                    for (int i = 0; i < 10; i++)
                    {
                        bg[offset, i] = String.Empty;
                    }
                }
                offset++;
                //blank Rows to fit new page
                if (pageNo < weekList.Count)
                {
                    // Every week except the last gets linesAfter blank rows, matching the
                    // allocation's per-page size.
                    for (int i = 0; i < startHrsRow; i++)
                    {
                        for (int j = 0; j < 10; j++)
                        {
                            bg[offset, j] = String.Empty;
                        }
                        offset++;
                    }
                }

                // Marks the page number in the last column of the last row written for this week.
                bg[offset - 1, bg.Cols-1] = String.Format(StringResources.STR_PageFormat, pageNo);
                pageNo++;
            }
            //Blank out remaining rows 
            for (int j = offset; j < bg.Rows; j++)
            {
                for (int k = 0; k < bg.Cols; k++)
                {
                    bg[j, k] = String.Empty;
                }
            }


            BigGridReport bgr = new BigGridReport(StringResources.STR_HistogramLow, true, lanesAndGroups, StringResources.STR_Weekly + " " + vt.ToString());
            // The grid is returned inside the container together with the built report.
            return new XtraReportContainer(bgr.Create(bg), bg, this._response.Request.Project);
        }


        
    }
}
