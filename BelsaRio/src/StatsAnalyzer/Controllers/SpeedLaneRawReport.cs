/*
 * Builds DevExpress XtraReport objects from analysis sets. The two raw-report classes pass an
 * analysis set's raw export to a BigGridReport and render the document. HistogramReportData
 * prepares a SummaryReport in its constructor. When asked, it collects the summary, tally, speeder
 * and histogram reports into a name-keyed dictionary of XtraReportContainer.
 * HistogramReportDataExport does the same with SummaryReport1 and adds weekly and monthly grids of
 * counts, speeds and 85th-percentile speeds, built cell by cell into a BigGrid. It may ask the
 * user before adding a low-resolution histogram, then merges in image reports.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Drawing.Drawing2D;

using BelsaRio.Models;
using Charting = dotnetCHARTING.WinForms.Chart;

using BelsaRio.StatsAnalyzer.Models.Reports;
using BelsaRio.StatsAnalyzer.Internationalization;
using BelsaRio.Models.Configuration;

using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraReports.UI;

namespace BelsaRio.StatsAnalyzer.Controllers
{
	/// <summary>
	/// Holds no state, so one instance can build any number of reports.
	/// </summary>
	public class SpeedLaneRawReport
	{
        /// <summary>
        /// Builds the report, then calls CreateDocument(true), so the returned report already has
        /// its document generated.
        /// </summary>
        public XtraReport Create(SpeedLaneAnalysisSet analysisSet)
        {
            XtraReport report = InternalCreate(analysisSet);
            report.CreateDocument(true);
            return report;
        }
        private XtraReport InternalCreate(SpeedLaneAnalysisSet analysisSet)
        {
            DevExpress.XtraReports.UI.XtraReport report = null;
            BigGridReport big = new BigGridReport("SpeedLaneRawReport", true, string.Empty, "SpeedLane Raw Report");
            // The grid returned by BuildRawExport is the report's whole content. Only the name and
            // text strings passed to BigGridReport differ from CrossFireRawReport.
            report = big.Create(analysisSet.BuildRawExport());
            return report;
        }
    }

	/// <summary>
	/// Uses the same two steps as SpeedLaneRawReport, but over a LaneAnalysisSet and under the
	/// CrossFireRawReport name and text.
	/// </summary>
	public class CrossFireRawReport
	{
        public XtraReport Create(LaneAnalysisSet analysisSet)
        {
            XtraReport report = InternalCreate(analysisSet);
            report.CreateDocument(true);
            return report;
        }
        private XtraReport InternalCreate(LaneAnalysisSet analysisSet)
        {
            DevExpress.XtraReports.UI.XtraReport report = null;
            BigGridReport big = new BigGridReport("CrossFireRawReport", true, string.Empty, "Cross Fire Raw Report");
            report = big.Create(analysisSet.BuildRawExport());
            return report;
        }
    }

	/// <summary>
    /// Report Data class.
    /// </summary>
    public class HistogramReportData
    {
        /// <summary>
        /// Created once in the constructor. OnlySummary and PerformForegroundProcessing both call
        /// its Create method again each time they run.
        /// </summary>
        private SummaryReport _histogramSummary;
        private HistogramAnalysisSet _analysisSet;

        public HistogramReportData(HistogramAnalysisSet analysisSet)
        {
            _analysisSet = analysisSet;
            // The summary object is built synchronously here, so it exists before the constructor
            // returns and both public methods can use it at once.
            PerformBackgroundProcessing();
        }
        private void PerformBackgroundProcessing()
        {
            _histogramSummary = new SummaryReport(_analysisSet, _analysisSet.SummaryPage, false); 
        }
        /// <summary>
        /// Returns just the summary report. Each call invokes Create on the stored summary again.
        /// </summary>
        public XtraReport OnlySummary()
        {
            return _histogramSummary.Create().TheXtraReport;  
        }

        /// <summary>
        /// Get the xtra reports.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, XtraReportContainer> PerformForegroundProcessing() 
        {
            // Every entry below is added with Add, which throws ArgumentException on a repeated
            // key. The four keys used must therefore differ from one another.
            Dictionary<string, XtraReportContainer> xtraReports = new Dictionary<string, XtraReportContainer>();

            DevExpress.XtraReports.UI.XtraReport theReport;

            theReport = _histogramSummary.Create().TheXtraReport;

            // The summary entry is always present. The other reports are added only when their
            // source on the analysis set is non-null.
            xtraReports.Add(StringResources.STR_Summary, new XtraReportContainer(theReport, null, _analysisSet.Request.Project));

            if (_analysisSet.TallyReport != null)
            {
                // The TallyReport object is itself the report and goes straight into the
                // container, with no Create call.
                TallyReport tr = new TallyReport(_analysisSet.TallyReport);
                xtraReports.Add("TallyReport", new XtraReportContainer(tr, null, _analysisSet.Request.Project));
            }

            if (_analysisSet.SpeederPage != null)
            {
                SpeederReport speederReport = new SpeederReport();
                // SpeederReport.Create turns the speeder page into an XtraReport, which is stored
                // under the key SpeederPage.
                theReport = speederReport.Create(_analysisSet.SpeederPage);
                xtraReports.Add("SpeederPage", new XtraReportContainer(theReport, null, _analysisSet.Request.Project));
            }
        

            if (_analysisSet.BigGrid != null)
            {
                BigGridReport gridReport = new BigGridReport(StringResources.STR_HistogramLow,
                    true, string.Empty, StringResources.STR_Histogram);
                
                // Only the histogram container also carries its BigGrid. The other entries pass
                // null in that slot.
                theReport = gridReport.Create(_analysisSet.BigGrid);
                xtraReports.Add(StringResources.STR_Histogram, new XtraReportContainer(theReport, _analysisSet.BigGrid, 
                    _analysisSet.Request.Project));
            }

            return xtraReports;
        }
    }
    /// <summary>
    /// Accepts a null analysis set. In that case PerformForegroundProcessing returns only image
    /// reports, built for the project passed to the constructor.
    /// </summary>
    [Serializable]
    public class HistogramReportDataExport : ReportDataExport
    {
        private SummaryReport1 _histogramSummary;
        private HistogramAnalysisSet _analysisSet;
        /// <summary>
        /// The same dictionary is also passed to the base constructor.
        /// </summary>
        private Dictionary<string, Image> _bitmapsToPlot;

        public HistogramReportDataExport(HistogramAnalysisSet analysisSet, Dictionary<string, Image> bitmapsToPlot, ProjectModel project = null)
            : base(bitmapsToPlot)
        {
            // When there is no analysis set, image reports are built for this project. The
            // parameter defaults to null.
            _project = project;
            _analysisSet = analysisSet;
            _bitmapsToPlot = bitmapsToPlot;
            PerformBackgroundProcessing();
        }
        private void PerformBackgroundProcessing()
        {
            // With no analysis set, _histogramSummary stays null. PerformForegroundProcessing
            // tests the same condition before it touches the summary.
            if (_analysisSet != null)
            {
                _histogramSummary = new SummaryReport1(_analysisSet, _analysisSet.SummaryPage, false);
            }
        }
        /// <summary>
        /// Builds the analysis reports and the image reports.
        /// </summary>
        /// <param name="directionString"></param>
        /// <returns></returns>
        public Dictionary<string, XtraReportContainer> PerformForegroundProcessing(string directionString) 
        {
            // Most entries are stored through the indexer, which replaces any existing value.
            // Tally Report, Summary of Violators and the histogram use Add, which throws if the
            // key is already present.
            Dictionary<string, XtraReportContainer> xtraReports = new Dictionary<string, XtraReportContainer>();

            if (_analysisSet != null)
            {
                // DoAnalysis gates every analysis report. When it is false, only the image reports
                // merged below are returned.
                if (_analysisSet.Request.DoAnalysis)
                {
                    // Create is called before TraficAnalysisReport is read, and that container
                    // becomes the summary entry.
                    _histogramSummary.Create();

                    xtraReports[StringResources.STR_Summary] = _histogramSummary.TraficAnalysisReport;
                    // Each entry's ReportName is set to the key it is stored under, so the name
                    // and the key match.
                    xtraReports[StringResources.STR_Summary].ReportName = StringResources.STR_Summary;

                    // Six grids follow: weekly and monthly, each for Counts, Speeds and
                    // EightyFifthSpeeds. The same directionString is passed to each for its title.
                    xtraReports[StringResources.STR_WeeklyCounts] = CreateWeekly(directionString, SummaryReportSelection.Counts);
                    xtraReports[StringResources.STR_WeeklyCounts].ReportName = StringResources.STR_WeeklyCounts;

                    xtraReports[StringResources.STR_MonthlyCounts] = CreateMonthly(directionString, SummaryReportSelection.Counts);
                    xtraReports[StringResources.STR_MonthlyCounts].ReportName = StringResources.STR_MonthlyCounts;

                    xtraReports["Weekly Speeds"] = CreateWeekly(directionString, SummaryReportSelection.Speeds);
                    xtraReports["Weekly Speeds"].ReportName = "Weekly Speeds";

                    xtraReports["Monthly Speeds"] = CreateMonthly(directionString, SummaryReportSelection.Speeds);
                    xtraReports["Monthly Speeds"].ReportName = "Monthly Speeds";

                    xtraReports["Weekly 85th Speeds"] = CreateWeekly(directionString, SummaryReportSelection.EightyFifthSpeeds);
                    xtraReports["Weekly 85th Speeds"].ReportName = "Weekly 85th Speeds";

                    xtraReports["Monthly 85th Speeds"] = CreateMonthly(directionString, SummaryReportSelection.EightyFifthSpeeds);
                    xtraReports["Monthly 85th Speeds"].ReportName = "Monthly 85th Speeds";

                    if (_analysisSet.TallyReport != null)
                    {
                        TallyReport tr = new TallyReport(_analysisSet.TallyReport);
                        xtraReports.Add("Tally Report", new XtraReportContainer(tr, null, _analysisSet.Request.Project));
                        xtraReports["Tally Report"].ReportName = "Tally Report";
                    }

                    if (_analysisSet.SpeederPage != null)
                    {
                        SpeederReport speederReport = new SpeederReport();
                        XtraReport theReport = speederReport.Create(_analysisSet.SpeederPage);
                        var container = new XtraReportContainer(theReport, null, _analysisSet.Request.Project);
                        // The container carries the SpeederPage data as well as the report built
                        // from it.
                        container.TheSpeederPage = _analysisSet.SpeederPage;
                        xtraReports.Add("Summary of Violators", container);
                    }

                    if (_analysisSet.BigGrid != null)
                    {
                        bool doit = true;

                        // When the grid's resolution is flagged as lower than requested, a modal
                        // Yes/No box asks the user. Any answer but Yes leaves the histogram out,
                        // and the other reports stay.
                        if(_analysisSet.BigGrid.LowRequestedResolution)
                        {
                            if( MessageBox.Show( "Requested Time Intervals Are Smaller than what is available.\nShow Smallest Available?", "Requested Interval Too Small", MessageBoxButtons.YesNo) != DialogResult.Yes)
                            {
                                doit = false;
                            }
                        }
                        if( doit)
                        {
                            // The histogram title is directionString, a space and STR_Histogram.
                            BigGridReport gridReport = new BigGridReport(StringResources.STR_HistogramLow,
                            true, 
                            string.Empty, 
                            directionString + " " + StringResources.STR_Histogram);

                            XtraReport theHistogramReport = gridReport.Create(_analysisSet.BigGrid);
                            xtraReports.Add(StringResources.STR_Histogram, new XtraReportContainer(theHistogramReport, _analysisSet.BigGrid,
                                _analysisSet.Request.Project));
                        }

                    }
                }
            }

            Dictionary<string, XtraReportContainer> imageReports;

            // Image reports are built for the request's project when an analysis set exists, and
            // for the constructor's project otherwise.
            if(_analysisSet != null)
            {
                imageReports = CreateImageReports(_analysisSet.Request.Project);
            }
            else
            {
                imageReports = CreateImageReports(_project);
            }
            // Merged last through the indexer, so an image report whose key equals an analysis
            // report's key replaces it. Every merged entry gets a ReportName equal to its key.
            foreach (var report in imageReports)
            {
                xtraReports[report.Key] = report.Value;
                xtraReports[report.Key].ReportName = report.Key;
            }

            return xtraReports;
        }
        /// <summary>
        /// Lays out one 11-column block per covered month. Each block has a title row, a weekday
        /// header row, an hour header row and 24 hour rows. For Counts it then has a totals row and
        /// a percent-of-total row, and every block ends with one blank row. Spacer rows follow
        /// before the next month.
        /// </summary>
        private XtraReportContainer CreateMonthly(string directionString, SummaryReportSelection reportType)
        {
            List<ItemObject> readingMonths;
            SummaryGrid summary;
            // The grid is built from the analysis set, and Allocate sizes it before any cell is
            // written.
            BelsaRio.Models.Reports.BigGrid analysisGrid = new BelsaRio.Models.Reports.BigGrid(_analysisSet);

            // Each ItemObject's ValueOfKey holds the month as a DateTime, which is also the key
            // into MonthlySummaryGrid.
            readingMonths = _analysisSet.GetCoveredMonths(false);

            int rowskip, rowindex;
            // rowhop is the number of spacer rows between months. It is chosen so each block plus
            // its spacers spans 49 rows. A Counts block is 30 rows (3 headers, 24 hours, totals,
            // percent, blank) with 19 spacers. A speed block is 28 rows (3 headers, 24 hours,
            // blank) with 21 spacers.
            int rowhop = 19;
            if (reportType == SummaryReportSelection.Counts)
            {
                // The size is n*(30+19) - 19 because the last month gets no spacers. For 3 months
                // that is 3*49 - 19 = 128 rows.
                analysisGrid.Allocate( readingMonths.Count * (30 + rowhop) - rowhop, 11);
            }
            else
            {
                rowhop = 21;
                // For speeds the same layout gives n*(28+21) - 21. For 2 months that is 98 - 21 =
                // 77 rows.
                analysisGrid.Allocate(readingMonths.Count * (28 + rowhop) - rowhop, 11);
            }
            rowindex = 0;
            bool firstTime = true;
            int pageNumber = 1;
            foreach (ItemObject itemObject in readingMonths)
            {
                // rowskip is set to rowhop on every pass, so each month except the last is
                // followed by the same number of spacer rows.
                if (firstTime)
                {
                    firstTime = false;
                    rowskip = rowhop;
                }
                else
                {
                    rowskip = rowhop;
                }
                // The title row shows the month in column 1, as an abbreviated month name and a
                // four-digit year, and blanks the other ten columns.
                DateTime setting = (DateTime)itemObject.ValueOfKey;
                analysisGrid[rowindex, 0] = string.Empty;
                analysisGrid[rowindex, 1] = setting.ToString("MMM yyyy");
                analysisGrid[rowindex, 2] = string.Empty;
                analysisGrid[rowindex, 3] = string.Empty;
                analysisGrid[rowindex, 4] = string.Empty;
                analysisGrid[rowindex, 5] = string.Empty;
                analysisGrid[rowindex, 6] = string.Empty;
                analysisGrid[rowindex, 7] = string.Empty;
                analysisGrid[rowindex, 8] = string.Empty;
                analysisGrid[rowindex, 9] = string.Empty;
                analysisGrid[rowindex, 10] = string.Empty;
                rowindex++;
                analysisGrid[rowindex, 0] = string.Empty;
                // Columns 1 to 7 are Monday to Sunday and match day indexes 0 to 6 of the summary
                // grid. Columns 8 to 10 hold the two averages and the 85th-percentile speed.
                analysisGrid[rowindex, 1] = StringResources.STR_Monday;
                analysisGrid[rowindex, 2] = StringResources.STR_Tuesday;
                analysisGrid[rowindex, 3] = StringResources.STR_Wednesday;
                analysisGrid[rowindex, 4] = StringResources.STR_Thursday;
                analysisGrid[rowindex, 5] = StringResources.STR_Friday;
                analysisGrid[rowindex, 6] = StringResources.STR_Saturday;
                analysisGrid[rowindex, 7] = StringResources.STR_Sunday;
                analysisGrid[rowindex, 8] = StringResources.STR_Week;
                analysisGrid[rowindex, 9] = StringResources.STR_Weekend;
                analysisGrid[rowindex, 10] = "Week Day 85%";
                rowindex++;
                analysisGrid[rowindex, 0] = StringResources.STR_Hour;
                analysisGrid[rowindex, 1] = string.Empty;
                analysisGrid[rowindex, 2] = string.Empty;
                analysisGrid[rowindex, 3] = string.Empty;
                analysisGrid[rowindex, 4] = string.Empty;
                analysisGrid[rowindex, 5] = string.Empty;
                analysisGrid[rowindex, 6] = string.Empty;
                analysisGrid[rowindex, 7] = string.Empty;
                analysisGrid[rowindex, 8] = "Day Avg";
                analysisGrid[rowindex, 9] = "Avg";
                analysisGrid[rowindex, 10] = "Avg Speed";
                rowindex++;
                // The summary is indexed as [selection, day, hour]. Its Averages are indexed as
                // [selection, group, hour], where group 0 fills Day Avg in column 8 and group 1
                // fills Avg in column 9.
                summary = _analysisSet.MonthlySummaryGrid[setting];
                for (int hour = 0; hour < 24; hour++)
                {
                    double? toPrint = 0;
                    // The hour label runs from hour to hour + 1. For example, hour 7 gives "7 -
                    // 8".
                    analysisGrid[rowindex, 0] = string.Format("{0} - {1}", hour, hour + 1);
                    for (int day = 0; day < 7; day++)
                    {
                        // (int)reportType picks the summary layer. A day with no value leaves its
                        // cell unwritten, while the average columns get a marker instead.
                        toPrint = summary[(int)reportType, day, hour];
                        if (toPrint.HasValue)
                        {
                            // Day cells store the rounded double itself, so 12.3456 becomes 12.35.
                            // The average columns store the string of the rounded value.
                            analysisGrid[rowindex, day + 1] = Math.Round(toPrint.Value, 2);
                        }
                    }
                    toPrint = summary.Averages[(int)reportType, 0, hour];
                    if (toPrint.HasValue)
                    {
                        analysisGrid[rowindex, 8] = Math.Round(toPrint.Value, 2).ToString();
                    }
                    else
                    {
                        // CodeStrings.HARD_Splat is written when the hour has no average.
                        analysisGrid[rowindex, 8] = CodeStrings.HARD_Splat;
                    }
                    toPrint = summary.Averages[(int)reportType, 1, hour];
                    if (toPrint.HasValue)
                    {
                        analysisGrid[rowindex, 9] = Math.Round(toPrint.Value, 2).ToString();
                    }
                    else
                    {
                        analysisGrid[rowindex, 9] = CodeStrings.HARD_Splat;
                    }

                    // Column 10 always reads the EightyFifthSpeeds average with group 0, whatever
                    // reportType this grid is built for.
                    toPrint = summary.Averages[(int)SummaryReportSelection.EightyFifthSpeeds, 0, hour];
                    if (toPrint.HasValue)
                    {
                        analysisGrid[rowindex, 10] = Math.Round(toPrint.Value, 2).ToString();
                    }
                    else
                    {
                        analysisGrid[rowindex, 10] = CodeStrings.HARD_Splat;
                    }

                    rowindex++;
                }
                // Only Counts adds the totals and percent rows. This is why its block is 30 rows
                // rather than 28.
                if (reportType == SummaryReportSelection.Counts)
                {
                    analysisGrid[rowindex, 0] = StringResources.STR_Totals;
                    for (int day = 0; day < 7; day++)
                    {
                        // A missing total prints as 0 through GetValueOrDefault.
                        analysisGrid[rowindex, day + 1] = summary.Totals[day].GetValueOrDefault();
                    }
                    analysisGrid[rowindex, 8] = string.Empty;
                    analysisGrid[rowindex, 9] = string.Empty;
                    analysisGrid[rowindex, 10] = string.Empty;
                    rowindex++;
                    analysisGrid[rowindex, 0] = StringResources.STR_PctOfTotal;
                    for (int day = 0; day < 7; day++)
                    {
                        // The percentage is rounded to two places and given a % suffix, so 33.333
                        // becomes "33.33%".
                        analysisGrid[rowindex, day + 1] = Math.Round(summary.PercentOfTotal[day].GetValueOrDefault(), 2).ToString() + "%";
                    }
                    analysisGrid[rowindex, 8] = string.Empty;
                    analysisGrid[rowindex, 9] = string.Empty;
                    analysisGrid[rowindex, 10] = string.Empty;
                    rowindex++;
                    for (int i = 0; i < 11; i++)
                    {
                        // This is the blank row that ends the Counts block. The else branch writes
                        // the same row for speed grids.
                        analysisGrid[rowindex, i] = string.Empty;
                    }
                }
                else
                {
                    for (int i = 0; i < 11; i++)
                    {
                        analysisGrid[rowindex, i] = string.Empty;
                    }
                }
                rowindex++;
                // Spacers go after every month except the last, so the grid ends with no trailing
                // spacers and the rows written equal the allocated count.
                if (pageNumber < readingMonths.Count)
                {
                    for (int skip = 0; skip < rowskip; skip++)
                    {
                        for (int i = 0; i < 11; i++)
                        {
                            analysisGrid[rowindex, i] = string.Empty;
                        }
                        rowindex++;
                    }
                }
                // The page label goes in the last column of the last row written for this month.
                // That is the final spacer row, or the closing blank row for the last month.
                // pageNumber counts months from 1, so the second month is labelled page 2.
                analysisGrid[rowindex - 1, analysisGrid.Cols - 1] = string.Format(StringResources.STR_PageFormat, pageNumber);
                pageNumber++;
            }
            // Fills any rows past the last one written with empty strings.
            for (int row = rowindex; row < analysisGrid.Rows; row++)
            {
                for (int col = 0; col < analysisGrid.Cols; col++)
                {
                    analysisGrid[row, col] = string.Empty;
                }
            }
            // With RemoveStars set, any cell that reads back null becomes 0. In the hourly rows
            // those can be day cells that were skipped because they had no value.
            if (StatsAnalyzerConfig.RemoveStars)
            {
                for (int row = 0; row < analysisGrid.Rows; row++)
                {
                    for (int col = 0; col < analysisGrid.Cols; col++)
                    {
                        if (analysisGrid[row, col] == null)
                        {
                            analysisGrid[row, col] = 0;
                        }
                    }
                }
            }

            // The title is directionString, " Monthly " and the enum name, such as Counts or
            // EightyFifthSpeeds.
            BigGridReport gridReport = new BigGridReport(StringResources.STR_HistogramLow,
                true,
                string.Empty,
                directionString + " Monthly " + reportType.ToString());

            XtraReport theReport = gridReport.Create(analysisGrid);
            // The container also carries the grid itself and the request's project.
            return new XtraReportContainer(theReport, analysisGrid, _analysisSet.Request.Project);
        }
        /// <summary>
        /// Uses the same block layout and sizing as CreateMonthly, with one block per covered week,
        /// looked up in WeeklySummaryGrid by the week's start date. The title row shows the start
        /// date, STR_To and the start plus 6 days. The hour header row shows the seven dates
        /// instead of blanks.
        /// </summary>
        private XtraReportContainer CreateWeekly(string directionString, SummaryReportSelection reportType)
        {
            List<DateTime> readingWeeks;
            SummaryGrid summary;
            BelsaRio.Models.Reports.BigGrid analysisGrid = new BelsaRio.Models.Reports.BigGrid(_analysisSet);

            // Returns each week's start date directly, with no ItemObject cast.
            readingWeeks = _analysisSet.GetCoveredWeeks(false);

            int rowskip, rowindex;
            int rowhop = 19;
            if (reportType == SummaryReportSelection.Counts)
            {
                // The sizing matches the monthly grid: 4 weeks of Counts gives 4*49 - 19 = 177
                // rows.
                analysisGrid.Allocate( readingWeeks.Count * (30 + rowhop) - rowhop, 11);
            }
            else
            {
                rowhop = 21;
                analysisGrid.Allocate(readingWeeks.Count * (28 + rowhop) - rowhop, 11);
            }
            bool firstTime = true;
            rowindex = 0;
            int pageNumber = 1;
            foreach (DateTime period in readingWeeks)
            {
                if (firstTime)
                {
                    firstTime = false;
                    rowskip = rowhop;
                }
                else
                {
                    rowskip = rowhop;
                }
                analysisGrid[rowindex, 0] = string.Empty;
                analysisGrid[rowindex, 1] = period.ToString("yyyy-MM-dd");
                analysisGrid[rowindex, 2] = StringResources.STR_To;
                // A week spans seven days, so the end date shown is the start plus 6.
                analysisGrid[rowindex, 3] = period.AddDays(6).ToString("yyyy-MM-dd");
                analysisGrid[rowindex, 4] = string.Empty;
                analysisGrid[rowindex, 5] = string.Empty;
                analysisGrid[rowindex, 6] = string.Empty;
                analysisGrid[rowindex, 7] = string.Empty;
                analysisGrid[rowindex, 8] = string.Empty;
                analysisGrid[rowindex, 9] = string.Empty;
                analysisGrid[rowindex, 10] = string.Empty;
                rowindex++;
                analysisGrid[rowindex, 0] = string.Empty;
                analysisGrid[rowindex, 1] = StringResources.STR_Monday;
                analysisGrid[rowindex, 2] = StringResources.STR_Tuesday;
                analysisGrid[rowindex, 3] = StringResources.STR_Wednesday;
                analysisGrid[rowindex, 4] = StringResources.STR_Thursday;
                analysisGrid[rowindex, 5] = StringResources.STR_Friday;
                analysisGrid[rowindex, 6] = StringResources.STR_Saturday;
                analysisGrid[rowindex, 7] = StringResources.STR_Sunday;
                analysisGrid[rowindex, 8] = StringResources.STR_Week;
                analysisGrid[rowindex, 9] = StringResources.STR_Weekend;
                analysisGrid[rowindex, 10] = "Week Day 85%";
                rowindex++;
                analysisGrid[rowindex, 0] = StringResources.STR_Hour;
                // The dates under the weekday names run from the start to the start plus 6, in
                // yyyy-MM-dd form. They line up with day indexes 0 to 6 of the week's summary.
                analysisGrid[rowindex, 1] = period.ToString("yyyy-MM-dd");
                analysisGrid[rowindex, 2] = period.AddDays(1).ToString("yyyy-MM-dd");
                analysisGrid[rowindex, 3] = period.AddDays(2).ToString("yyyy-MM-dd");
                analysisGrid[rowindex, 4] = period.AddDays(3).ToString("yyyy-MM-dd");
                analysisGrid[rowindex, 5] = period.AddDays(4).ToString("yyyy-MM-dd");
                analysisGrid[rowindex, 6] = period.AddDays(5).ToString("yyyy-MM-dd");
                analysisGrid[rowindex, 7] = period.AddDays(6).ToString("yyyy-MM-dd");
                analysisGrid[rowindex, 8] = "Day Avg";
                analysisGrid[rowindex, 9] = "Avg";
                analysisGrid[rowindex, 10] = "Avg Speed";
                rowindex++;
                summary = _analysisSet.WeeklySummaryGrid[period];
                for (int hour = 0; hour < 24; hour++)
                {
                    double? toPrint;
                    analysisGrid[rowindex, 0] = string.Format("{0} - {1}", hour, hour + 1);
                    for (int day = 0; day < 7; day++)
                    {
                        // A day with no value leaves its cell unwritten, just as in the monthly
                        // grid.
                        toPrint = summary[(int)reportType, day, hour];
                        if (toPrint.HasValue)
                        {
                            analysisGrid[rowindex, day + 1] = Math.Round(toPrint.Value, 2);
                        }
                    }
                    toPrint = summary.Averages[(int)reportType, 0, hour];
                    if (toPrint.HasValue)
                    {
                        analysisGrid[rowindex, 8] = Math.Round(toPrint.Value, 2).ToString();
                    }
                    else
                    {
                        analysisGrid[rowindex, 8] = CodeStrings.HARD_Splat;
                    }
                    toPrint = summary.Averages[(int)reportType, 1, hour];
                    if (toPrint.HasValue)
                    {
                        analysisGrid[rowindex, 9] = Math.Round(toPrint.Value, 2).ToString();
                    }
                    else
                    {
                        analysisGrid[rowindex, 9] = CodeStrings.HARD_Splat;
                    }
                    // The 85th-percentile column always reads group 0 of EightyFifthSpeeds,
                    // whatever reportType is.
                    toPrint = summary.Averages[(int)SummaryReportSelection.EightyFifthSpeeds, 0, hour];
                    if (toPrint.HasValue)
                    {
                        analysisGrid[rowindex, 10] = Math.Round(toPrint.Value, 2).ToString();
                    }
                    else
                    {
                        analysisGrid[rowindex, 10] = CodeStrings.HARD_Splat;
                    }

                    rowindex++;
                }
                if (reportType == SummaryReportSelection.Counts)
                {
                    analysisGrid[rowindex, 0] = StringResources.STR_Totals;
                    for (int day = 0; day < 7; day++)
                    {
                        analysisGrid[rowindex, day + 1] = summary.Totals[day].GetValueOrDefault();
                    }
                    analysisGrid[rowindex, 8] = string.Empty;
                    analysisGrid[rowindex, 9] = string.Empty;
                    analysisGrid[rowindex, 10] = string.Empty;
                    rowindex++;
                    analysisGrid[rowindex, 0] = StringResources.STR_PctOfTotal;
                    for (int day = 0; day < 7; day++)
                    {
                        analysisGrid[rowindex, day + 1] = Math.Round(summary.PercentOfTotal[day].GetValueOrDefault(), 2).ToString() + "%";
                    }
                    analysisGrid[rowindex, 8] = string.Empty;
                    analysisGrid[rowindex, 9] = string.Empty;
                    analysisGrid[rowindex, 10] = string.Empty;
                    rowindex++;
                    for (int i = 0; i < 11; i++)
                    {
                        analysisGrid[rowindex, i] = string.Empty;
                    }
                }
                else
                {
                    for (int i = 0; i < 11; i++)
                    {
                        analysisGrid[rowindex, i] = string.Empty;
                    }
                }
                rowindex++;
                // Spacer rows are written between weeks only, never after the last one.
                if (pageNumber < readingWeeks.Count)
                {
                    for (int skip = 0; skip < rowskip; skip++)
                    {
                        for (int i = 0; i < 11; i++)
                        {
                            analysisGrid[rowindex, i] = string.Empty;
                        }
                        rowindex++;
                    }
                }
                // The page label goes in the last column of the final row written for this week,
                // numbered from 1.
                analysisGrid[rowindex-1, analysisGrid.Cols - 1] = string.Format(StringResources.STR_PageFormat, pageNumber);
                pageNumber++;
            }
            for (int row = rowindex; row < analysisGrid.Rows; row++)
            {
                for (int col = 0; col < analysisGrid.Cols; col++)
                {
                    analysisGrid[row, col] = string.Empty;
                }
            }
            // Any null cell becomes 0 when RemoveStars is set.
            if (StatsAnalyzerConfig.RemoveStars)
            {
                for (int row = 0; row < analysisGrid.Rows; row++)
                {
                    for (int col = 0; col < analysisGrid.Cols; col++)
                    {
                        if (analysisGrid[row, col] == null)
                        {
                            analysisGrid[row, col] = 0;
                        }
                    }
                }
            }
            // The title is directionString, STR_Weekly and the enum name, separated by spaces.
            BigGridReport gridReport = new BigGridReport(StringResources.STR_HistogramLow,
                true,
                string.Empty,
                directionString + " " + StringResources.STR_Weekly + " " + reportType.ToString());

            XtraReport theReport = gridReport.Create(analysisGrid);
            return new XtraReportContainer(theReport, analysisGrid, _analysisSet.Request.Project);
        }
    }
}
