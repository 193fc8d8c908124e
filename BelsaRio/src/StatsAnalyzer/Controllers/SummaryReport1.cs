/*
 * Builds a DevExpress traffic summary report from a SummaryPage. It lays out up to three grids (a
 * project summary, an hourly 85th-percentile table and a daily one) as 8-column object arrays.
 * Their cells hold numeric keys into per-grid CellDescriptor maps that carry each cell's text,
 * font, border and width. Create drives the work: MakeSummaryReport calls BuildSummaryGrid, which
 * resets the maps and width lists, fills each grid through the CreateRowForSummarySection
 * overloads and wraps each result in a BigGrid, and each BigGrid becomes a subreport inside one
 * master report. The row builders write only into the shared _summaryFieldWidthsCopy and
 * _cellDescriptorMapCopy slots, so each grid builder points those slots at its own list and map
 * first and writes them back afterwards. Create must run before the report properties are read,
 * and IsBikeTrack must be set before Create because the grid contents depend on it.
 */
namespace BelsaRio.StatsAnalyzer.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using BelsaRio.Models;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraReports.UI;
    using BelsaRio.Models.Reports;
    using System.Drawing.Printing;
    using System.Drawing;
    using BelsaRio.StatsAnalyzer.Models.Reports;
    using System.Data;
    using DevExpress.XtraReports;
    using BelsaRio.StatsAnalyzer.Internationalization;

    [Serializable]
    public class SummaryReport1
    {
        /// <summary>
        /// Its Request.Project is passed to every XtraReportContainer in Create, and the whole set
        /// is passed to each BigGrid.
        /// </summary>
        private AnalysisSet _analysisSet;
        /// <summary>
        /// In speedlane mode only the summary grid is built, class counts are read from index 0,
        /// and the interval rows are left out.
        /// </summary>
        private bool _isSpeedlane;
        /// <summary>
        /// A bike track drops the speed and time interval rows, the speed limit row and the weekday
        /// over-limit block from the summary grid.
        /// </summary>
        private bool _isBikeTrack;
        /// <summary>
        /// Source of every value printed in all three grids.
        /// </summary>
        private SummaryPage _summaryPage;
        /// <summary>
        /// Column widths for the summary grid, with 8 entries. They start at -1 and are replaced by
        /// the width list of the widest row that CreateRowForSummarySection sees.
        /// </summary>
        private List<int> _summaryFieldWidths0;
        private List<int> _summaryFieldWidths1;
        private List<int> _summaryFieldWidths2;
        /// <summary>
        /// Working width list that the row builders compare against and may replace with a new
        /// list. A grid builder must set it before its first row.
        /// </summary>
        private List<int> _summaryFieldWidthsCopy;
        /// <summary>
        /// Maps a cell number to its descriptor. The grid arrays store only that number, as a
        /// string, and the descriptor supplies the text, font, border and width.
        /// </summary>
        private Dictionary<int, CellDescriptor> _cellDescriptorMap0;
        private Dictionary<int, CellDescriptor> _cellDescriptorMap1;
        private Dictionary<int, CellDescriptor> _cellDescriptorMap2;
        /// <summary>
        /// Working map that the row builders add descriptors to. It refers to the same dictionary
        /// as the map of the grid being built.
        /// </summary>
        private Dictionary<int, CellDescriptor> _cellDescriptorMapCopy;
        /// <summary>
        /// Assigned only in Create and holds one container per report from MakeSummaryReport. Until
        /// Create runs it is null.
        /// </summary>
        private List<XtraReportContainer> _finalSummaryReports;
        /// <summary>
        /// Grid wrappers handed to BigGridReport. Each one is null when its grid was not built.
        /// </summary>
        private BigGrid _bigGrid0;
        private BigGrid _bigGrid1;
        private BigGrid _bigGrid2;

        private static int Cell1Width = 150;
        private static int Cell2Width = 150;


        /// <summary>
        /// Returns the first container, or null when the list is empty. Reading it before Create
        /// throws a NullReferenceException because the list is still null.
        /// </summary>
        public XtraReportContainer TraficAnalysisReport
        {
            get
            {
                XtraReportContainer x = null;
                if (_finalSummaryReports.Count > 0)
                {
                    x = _finalSummaryReports[0];
                }
                return x;
            }
        }

        /// <summary>
        /// Returns the second container, or null when fewer than two reports were created.
        /// </summary>
        public XtraReportContainer Hourly85thPercentileReport
        {
            get
            {
                XtraReportContainer x = null;
                if (_finalSummaryReports.Count > 1)
                {
                    x = _finalSummaryReports[1];
                }
                return x;
            }
        }

        /// <summary>
        /// Returns the third container, or null when fewer than three reports were created.
        /// </summary>
        public XtraReportContainer Daily85thPercentileReport
        {
            get
            {
                XtraReportContainer x = null;
                if (_finalSummaryReports.Count > 2)
                {
                    x = _finalSummaryReports[2];
                }
                return x;
            }
        }

        /// <summary>
        /// Read by BuildSummaryGrid and CreateSummaryReport, so it only has an effect if set before
        /// Create. It defaults to false.
        /// </summary>
        public bool IsBikeTrack
        {
            get
            {
                return _isBikeTrack;
            }
            set
            {
                _isBikeTrack = value;
            }
        }

        /// <summary>
        /// Only stores its arguments; all building is deferred to Create.
        /// </summary>
        public SummaryReport1(AnalysisSet analysisSet, SummaryPage summaryPage, bool isSpeedlane)
        {
            _analysisSet = analysisSet;
            _summaryPage = summaryPage;
            _isSpeedlane = isSpeedlane;
        }

        /// <summary>
        /// Builds the reports, wraps each with the project in a container and then resizes the
        /// first report to the summary grid's total column width before rendering it.
        /// </summary>
        public void Create()
        {
            List<XtraReport> repList = MakeSummaryReport();

            _finalSummaryReports = new List<XtraReportContainer>();

            foreach (XtraReport report in repList)
            {
                XtraReportContainer xrc = new XtraReportContainer(report, null, _analysisSet.Request.Project);
                _finalSummaryReports.Add(xrc);
            }


            if (_finalSummaryReports.Count > 0)
            {
                XtraReport xx = _finalSummaryReports[0].TheXtraReport;
                xx.BeginInit();
                //Devexpress does the wrong calculation when margins are present
                int xWidth = (int)(_summaryFieldWidths0.Sum() * 7.3) + xx.Margins.Left * 2;
                xx.PaperKind = PaperKind.Custom;
                xx.ReportUnit = ReportUnit.HundredthsOfAnInch;
                xx.Margins = new Margins(25, 25, 25, 25);
                xx.PageWidth = xWidth;
                xx.EndInit();
                xx.CreateDocument(true);
            }
        }

        /// <summary>
        /// Fills the summary grid row by row, top to bottom, in print order. Sections are switched
        /// on or off by the speedlane and bike-track flags and by whether vehicle classes exist.
        /// </summary>
        private object[,] CreateSummaryReport()
        {
            List<List<object>> rowsSet = new List<List<object>>();
            List<object> newRow;
            int cellNo = 0;
            // The map is the same dictionary object, so entries land in map0 directly. The width
            // list may be swapped for a new one, which is why both are written back at the end.
            _summaryFieldWidthsCopy = _summaryFieldWidths0;
            _cellDescriptorMapCopy = _cellDescriptorMap0;

            // cellNo starts at 0 and is passed by ref, so every cell in this grid gets a distinct
            // consecutive key. The title row takes key 0, and the project row then takes keys 1
            // and 2.
            newRow = CreateRowForSummarySection(ref cellNo, CreateCellDescriptor(
                StringResources.STR_TRAFFICAnalysisReport, 18, FontStyle.Bold));
            rowsSet.Add(newRow);

            newRow = CreateRowForSummarySection(ref cellNo, "For Project:", 80, _summaryPage.ProjectName);
            rowsSet.Add(newRow);

            newRow = CreateRowForSummarySection(ref cellNo, "Project Notes:", 80, _summaryPage.ProjectNotes);
            rowsSet.Add(newRow);
            newRow = CreateRowForSummarySection(ref cellNo, StringResources.STR_LocationName, _summaryPage.DatasetName);
            rowsSet.Add(newRow);

            // Splitting on the space puts the date and the time into two value cells of width 25
            // each. The '/' in the format is replaced by the current culture's date separator.
            var tempStr = _summaryPage.ReportGenerated.ToString("MM/dd/yyyy HH:mm");
            string[] temp = tempStr.Split(" ".ToCharArray());
            newRow = CreateRowForSummarySection(
                        ref cellNo,
                        StringResources.STR_ReportGenerated,
                        temp);
            rowsSet.Add(newRow);

            // Interval rows appear only when the flags mark neither speedlane nor bike track.
            if (!_isSpeedlane && !_isBikeTrack)
            {
                newRow = CreateRowForSummarySection(ref cellNo, StringResources.STR_SpeedIntervals, _summaryPage.SpeedInterval.ToString() + " " + _summaryPage.Units);
                rowsSet.Add(newRow);
                newRow = CreateRowForSummarySection(ref cellNo, StringResources.STR_TimeIntervals,
                    _summaryPage.TimeInterval == 0 ? StringResources.STR_Instant : _summaryPage.TimeInterval.ToString());
                rowsSet.Add(newRow);
            }

            // After the split this becomes five cells: start date, start time, "through", stop
            // date, stop time. That gives a row width of 35 + 5 * 25 = 160.
            tempStr = _summaryPage.ReportFromStart.ToString("MM/dd/yyyy HH:mm:ss") +
                " through " + _summaryPage.ReportFromStop.ToString("MM/dd/yyyy HH:mm:ss");
            temp = tempStr.Split(" ".ToCharArray());
            newRow = CreateRowForSummarySection(ref cellNo, "Traffic Report From", temp);
            rowsSet.Add(newRow);

            newRow = CreateRowForSummarySection(ref cellNo, StringResources.STR_85ThPercentileSpeed, _summaryPage.EightyFifthSpeed.ToString() + " " + _summaryPage.Units);
            rowsSet.Add(newRow);

            newRow = CreateRowForSummarySection(ref cellNo, "85th Percentile Vehicles", _summaryPage.EightyFifthVehicles.ToString());
            rowsSet.Add(newRow);

            tempStr = "on " + _summaryPage.MaxSpeedTime.ToString("MM/dd/yyyy HH:mm:ss");

            // "on", the date and the time become three parts, and the speed with its units is
            // inserted first, for four cells such as "62 mph", "on", date, time.
            List<string> ptemp = tempStr.Split(" ".ToCharArray()).ToList<string>();
            ptemp.Insert(0, _summaryPage.MaxSpeed.ToString() + " " + _summaryPage.Units);

            temp = ptemp.ToArray();

            newRow = CreateRowForSummarySection(ref cellNo, StringResources.STR_MaxSpeed, temp);
            rowsSet.Add(newRow);

            newRow = CreateRowForSummarySection(ref cellNo, "Total Vehicles", _summaryPage.TotalVehicles.ToString());
            rowsSet.Add(newRow);

            newRow = CreateRowForSummarySection(ref cellNo, "AADT:", _summaryPage.Aadt.ToString());
            rowsSet.Add(newRow);

            newRow = CreateRowForSummarySection(ref cellNo, CreateCellDescriptor(
               "Volumes -", 18, FontStyle.Bold));
            rowsSet.Add(newRow);

            newRow = CreateRowForSummarySection(ref cellNo, CreateCellDescriptor(
               "weekly counts", 18, FontStyle.Bold));
            rowsSet.Add(newRow);

            // Header row with an empty title and three bold, bottom-bordered cells of width 30,
            // giving widths 35, 30, 30, 30 (a sum of 125).
            newRow = CreateRowForSummarySection(ref cellNo, string.Empty, BorderSide.Bottom, FontStyle.Bold,
                30,
                StringResources.STR_Time,
                "5 Day",
                "7 Day");
            rowsSet.Add(newRow);

            newRow = CreateRowForSummarySection(ref cellNo, "Average Daily", 30, string.Empty,
                _summaryPage.FiveDayAverage.ToString(), _summaryPage.SevenDayAverage.ToString());
            rowsSet.Add(newRow);

            // "hh:mm" is a 12-hour clock with no AM/PM marker, so a 13:45 peak prints as 01:45.
            newRow = CreateRowForSummarySection(ref cellNo, "AM Peak", 30, _summaryPage.MorningFiveHourPeak.ToString("hh:mm"),
                _summaryPage.FiveDayAverageAMPeak.ToString(), _summaryPage.SevenDayAverageAMPeak.ToString());
            rowsSet.Add(newRow);

            newRow = CreateRowForSummarySection(ref cellNo, "PM Peak", 30, _summaryPage.AfternoonFiveHourPeak.ToString("hh:mm"),
                _summaryPage.FiveDayAveragePMPeak.ToString(), _summaryPage.SevenDayAveragePMPeak.ToString());
            rowsSet.Add(newRow);

            newRow = CreateRowForSummarySection(ref cellNo, CreateCellDescriptor(
               StringResources.STR_Speed, 18, FontStyle.Bold));
            rowsSet.Add(newRow);

            // The speed limit row is omitted for bike tracks.
            if (!_isBikeTrack)
            {
                newRow = CreateRowForSummarySection(ref cellNo, "Speed Limit:", _summaryPage.SpeedLimit.ToString());
                rowsSet.Add(newRow);
            }

            newRow = CreateRowForSummarySection(ref cellNo, "85th Percentile Speed:", _summaryPage.EightyFifthSpeed.ToString());
            rowsSet.Add(newRow);

            newRow = CreateRowForSummarySection(ref cellNo, "Average Speed:", _summaryPage.AverageSpeed.ToString());
            rowsSet.Add(newRow);

            if (!_isBikeTrack)
            {
                // With seven day names at width 25 this row sums to 35 + 175 = 210, more than any
                // earlier row here. When it is built, it therefore sets the grid-0 column widths.
                var header = CreateCellDescriptor(null,11,FontStyle.Bold,BorderSide.Bottom);
                header.Width = 25;

                temp = new string[] { 
                StringResources.STR_Monday, 
                StringResources.STR_Tuesday, 
                StringResources.STR_Wednesday, 
                StringResources.STR_Thursday,
                StringResources.STR_Friday, 
                StringResources.STR_Saturday,
                StringResources.STR_Sunday};
                newRow = CreateRowForSummarySection(ref cellNo, string.Empty, header, temp);
                rowsSet.Add(newRow);

                var bodyCell = CreateCellDescriptor(null);
                bodyCell.Width = 25;
                temp = new string[] {
                _summaryPage.MondayCountOverLimit, 
                _summaryPage.TuesdayCountOverLimit, 
                _summaryPage.WednesdayCountOverLimit, 
                _summaryPage.ThursdayCountOverLimit, 
                _summaryPage.FridayCountOverLimit, 
                _summaryPage.SaturdayCountOverLimit, 
                _summaryPage.SundayCountOverLimit };

                // Uses the default overload, so each value is again width 25. The sum of 210 does
                // not replace the header's widths because replacement needs a strictly larger
                // total.
                newRow = CreateRowForSummarySection(ref cellNo, "Count over limit", temp);
                rowsSet.Add(newRow);

                    temp = new string[] { 
                _summaryPage.MondayPercentOverLimit, 
                _summaryPage.TuesdayPercentOverLimit, 
                _summaryPage.WednesdayPercentOverLimit, 
                _summaryPage.ThursdayPercentOverLimit, 
                _summaryPage.FridayPercentOverLimit, 
                _summaryPage.SaturdayPercentOverLimit, 
                _summaryPage.SundayPercentOverLimit };

                newRow = CreateRowForSummarySection(ref cellNo, "% over limit", temp);
                rowsSet.Add(newRow);

                    temp = new string[] { 
                _summaryPage.MondayAverageSpeeder, 
                _summaryPage.TuesdayAverageSpeeder, 
                _summaryPage.WednesdayAverageSpeeder, 
                _summaryPage.ThursdayAverageSpeeder, 
                _summaryPage.FridayAverageSpeeder, 
                _summaryPage.SaturdayAverageSpeeder, 
                _summaryPage.SundayAverageSpeeder };

                newRow = CreateRowForSummarySection(ref cellNo, "Avg Speeder", temp);
                rowsSet.Add(newRow);
            }

            // The class section is always shown in speedlane mode; otherwise it appears only when
            // at least one vehicle class exists.
            if (_isSpeedlane || _summaryPage.VehicleClasses.Count > 0)
            {
                newRow = CreateRowForSummarySection(ref cellNo, CreateCellDescriptor(
                   "Class Counts", 18, FontStyle.Bold));
                rowsSet.Add(newRow);

                // Widths 35, 50, 50 (a sum of 135), matching the class rows below.
                newRow = CreateRowForSummarySection(ref cellNo, string.Empty, BorderSide.Bottom, FontStyle.Bold,
                    50, StringResources.STR_Number, "%");
                rowsSet.Add(newRow);
                // Outside speedlane mode the first class reads ClassCounts[1], so ClassCounts
                // needs at least one more entry than VehicleClasses there.
                int n = _isSpeedlane ? 0 : 1;
                foreach (VehicleRec vrec in _summaryPage.VehicleClasses)
                {
                    // A class with an empty name is labeled by its size limit through the format
                    // string instead of its own text.
                    if (vrec.ClassName.Length == 0)
                    {
                        tempStr = string.Format(StringResources.STR_LengthLessFormat, vrec.SizeLimit);
                    }
                    else
                    {
                        tempStr = vrec.ToString();
                    }

                    newRow = CreateRowForSummarySection(ref cellNo,
                        tempStr, 50,
                        _summaryPage.ClassCounts[n].ToString(),
                        string.Format("{0:0.#}", _summaryPage.ClassCounts[n] * 100.0 / _summaryPage.TotalVehicles));
                    rowsSet.Add(newRow);
                    n++;
                }

                if (!_isSpeedlane)
                {
                    // The legend is spread over the title cell and two value cells, so it follows
                    // the class table's column layout.
                    newRow = CreateRowForSummarySection(ref cellNo, "[VEH_SM=motorcycle,", 50, "VEH_MED = sedan,", "VEH_LG = truck]");
                    rowsSet.Add(newRow);
                }
            }

            // Writes back the possibly replaced width list, then clears the working slots so the
            // next grid builder must set its own.
            _summaryFieldWidths0 = _summaryFieldWidthsCopy;
            _cellDescriptorMap0 = _cellDescriptorMapCopy;
            _summaryFieldWidthsCopy = null;
            _cellDescriptorMapCopy = null;

            return Convert2DListTo2DArray(rowsSet);
        }

        /// <summary>
        /// Produces two header rows and then one row per HourlyStats entry. The entry's key goes in
        /// the title cell and its strings in the value cells, each of width 25.
        /// </summary>
        private object[,] Build85thHourlyGrid()
        {
            List<List<object>> rowsSet = new List<List<object>>();
            int cellNo = 0;
            List<object> newRow;
            // Switches the working slots to the hourly grid's list and map.
            _summaryFieldWidthsCopy = _summaryFieldWidths1;
            _cellDescriptorMapCopy = _cellDescriptorMap1;

            // The header sentence is split across six value cells so it lines up with the data
            // columns below.
            newRow = CreateRowForSummarySection(ref cellNo, "85th percentile", "speeds,", "counts,", "and total ", "counts ", "by hour:");
            rowsSet.Add(newRow);

            newRow = CreateRowForSummarySection(ref cellNo, "Day/Time Ending", "85th pctl (" + _summaryPage.Units + ")", "85th pctl cnts", "Total Cnts",
                "Max Speed", "Avg Speeder", "% Speeders");
            rowsSet.Add(newRow);

            foreach (var stat in _summaryPage.HourlyStats)
            {
                List<string> xstr = new List<string>(8);
                string hourKey = stat.Key;
                // Every value becomes its own cell. More than seven values would overflow the
                // 8-slot row and throw ArgumentOutOfRangeException.
                foreach (string str in stat.Value)
                {
                    xstr.Add(str);
                }
                newRow = CreateRowForSummarySection(ref cellNo, hourKey, xstr.ToArray());
                rowsSet.Add(newRow);
            }

            // Writes back the hourly width list, which the row builders may have replaced.
            _summaryFieldWidths1 = _summaryFieldWidthsCopy;
            _cellDescriptorMap1 = _cellDescriptorMapCopy;
            return Convert2DListTo2DArray(rowsSet);
        }

        /// <summary>
        /// Same layout as the hourly grid, including the same header text, but filled from
        /// DailyStats into the third list and map.
        /// </summary>
        private object[,] Build85thDailyGrid()
        {
            List<List<object>> rowsSet = new List<List<object>>();
            int cellNo = 0;
            List<object> newRow;
            _summaryFieldWidthsCopy = _summaryFieldWidths2;
            _cellDescriptorMapCopy = _cellDescriptorMap2;

            newRow = CreateRowForSummarySection(ref cellNo, "85th percentile", "speeds,", "counts,", "and total ", "counts ", "by hour:");
            rowsSet.Add(newRow);

            newRow = CreateRowForSummarySection(ref cellNo, "Day/Time Ending", "85th pctl (" + _summaryPage.Units + ")", "85th pctl cnts", "Total Cnts",
                "Max Speed", "Avg Speeder", "% Speeders");
            rowsSet.Add(newRow);
            foreach (var stat in _summaryPage.DailyStats)
            {
                List<string> xstr = new List<string>(8);
                string hourKey = stat.Key;
                foreach (string str in stat.Value)
                {
                    xstr.Add(str);
                }
                newRow = CreateRowForSummarySection(ref cellNo, hourKey, xstr.ToArray());
                rowsSet.Add(newRow);
            }

            // Writes back the daily width list for MakeSummaryReport to copy into _bigGrid2.
            _summaryFieldWidths2 = _summaryFieldWidthsCopy;
            _cellDescriptorMap2 = _cellDescriptorMapCopy;
            return Convert2DListTo2DArray(rowsSet);
        }

        /// <summary>
        /// Default row: an 11pt regular title, and unbordered regular value cells of fixed width 25
        /// each.
        /// </summary>
        private List<object> CreateRowForSummarySection(ref int cellNo, string title, params string[] cellInfo)
        {
            return CreateRowForSummarySection(ref cellNo, title, BorderSide.None, 
                FontStyle.Regular, 25, cellInfo);
        }

        /// <summary>
        /// The title is plain 11pt and the values take the caller's descriptor. If that
        /// descriptor's width is null, each value's width is its text length.
        /// </summary>
        private List<object> CreateRowForSummarySection(ref int cellNo, string title, 
            CellDescriptor cellInfoDesc, params string[] cellInfo)
        {
            return CreateRowForSummarySection(ref cellNo, CreateCellDescriptor(title, 11, FontStyle.Regular), 
                cellInfoDesc,  cellInfo);
        }

        /// <summary>
        /// Like the default row, but with a caller-chosen width for every value cell.
        /// </summary>
        private List<object> CreateRowForSummarySection(ref int cellNo, string title, float width, params string[] cellInfo)
        {
            return CreateRowForSummarySection(ref cellNo, title, BorderSide.None, 
                FontStyle.Regular, width, cellInfo);
        }

        /// <summary>
        /// For a styled title such as an 18pt bold section heading. Any value cells get a null
        /// width, so they are sized by text length.
        /// </summary>
        private List<object> CreateRowForSummarySection(ref int cellNo, CellDescriptor title, params string[] cellInfo)
        {
            return CreateRowForSummarySection(ref cellNo, title, CreateCellDescriptor(null, 11, FontStyle.Regular), cellInfo);
        }

        /// <summary>
        /// Builds both descriptors from the style arguments. A null cellWidth makes each value's
        /// width its text length.
        /// </summary>
        private List<object> CreateRowForSummarySection(ref int cellNo, string title,
           BorderSide cellInfoBorders, FontStyle cellFontStyle, float? cellWidth, params string[] cellInfo)
        {
            return CreateRowForSummarySection(ref cellNo, CreateCellDescriptor(title, 11, FontStyle.Regular),
                CreateCellDescriptor(null, 11, cellFontStyle, cellInfoBorders, cellWidth), cellInfo);
        }

        /// <summary>
        /// Combines a styled title with bordered value cells whose widths follow their text length.
        /// </summary>
        private List<object> CreateRowForSummarySection(ref int cellNo, CellDescriptor title, BorderSide cellInfoBorders,
            params string[] cellInfo)
        {
            return CreateRowForSummarySection(ref cellNo, title, 
                CreateCellDescriptor(null, 11, FontStyle.Regular, cellInfoBorders), cellInfo);
        }

        /// <summary>
        /// Core row builder that the other overloads funnel into. It stores one descriptor per cell
        /// in the working map under consecutive cell numbers and returns the 8 slots holding those
        /// numbers as strings. It may also replace the working width list.
        /// </summary>
        private List<object> CreateRowForSummarySection(ref int cellNo, CellDescriptor title,
            CellDescriptor cellInfoDesc, params string[] cellInfo)
        {
            // Every row has exactly 8 slots, and unused ones stay null. A row with more than seven
            // values throws ArgumentOutOfRangeException.
            List<object> rowValues = Enumerable.Repeat((object)null, 8).ToList<object>();
            List<int> rowWidths = Enumerable.Repeat(0, 8).ToList<int>();
            CellDescriptor cell;

            // Title cells default to width 35 unless the title descriptor carries its own width.
            int cell0Width = title.Width == null ? 35 : (int)title.Width;
            int colIndex = 0;
            rowWidths[0] = cell0Width;
            rowValues[colIndex] = cellNo.ToString();
            cell = title;
            cell.Width = cell0Width;
            _cellDescriptorMapCopy[cellNo++] = cell;
            colIndex++;

            for (int n = 0; n < cellInfo.Length; n++)
            {
                var s = cellInfo[n];
                // With no template width, "Total Cnts" gets width 10. A null value string would
                // throw here.
                int cellNWidth = cellInfoDesc.Width == null ? s.Length: (int) cellInfoDesc.Width;
                rowValues[colIndex] = cellNo.ToString();
                // Each value gets a fresh descriptor that copies only the border and font from the
                // template.
                cell = new CellDescriptor(s);
                cell.TheBorderSide = cellInfoDesc.TheBorderSide;
                cell.TheFont = cellInfoDesc.TheFont;
                cell.Data = s;
                cell.Width = cellNWidth;
                rowWidths[n + 1] = cellNWidth;
                _cellDescriptorMapCopy[cellNo++] = cell;
                colIndex++;
            }

            // The whole row's width list replaces the grid's widths only when its total is
            // strictly larger; widths are not merged per column. For example, 35, 80 (115)
            // replaces the title row's 35, but a later row summing 115 keeps the earlier one.
            int c = rowWidths.Sum();
            int d = _summaryFieldWidthsCopy.Sum();

            if (c > d)
            {
                _summaryFieldWidthsCopy = rowWidths;
            }

            return rowValues;
        }

        /// <summary>
        /// 11pt regular Calibri with no border and no width.
        /// </summary>
        private CellDescriptor CreateCellDescriptor(string data)
        {
            return CreateCellDescriptor(data, 11, FontStyle.Regular);
        }

        private CellDescriptor CreateCellDescriptor(string data, int fontSize, FontStyle fontStyle)
        {
            return CreateCellDescriptor(data, fontSize, fontStyle, BorderSide.None);
        }

        private CellDescriptor CreateCellDescriptor(string data, int fontSize, FontStyle fontStyle, BorderSide borderSide)
        {
            return CreateCellDescriptor(data, fontSize, fontStyle, borderSide, null);
        }

        /// <summary>
        /// Every descriptor uses Calibri. A null width means the row builder decides: 35 for
        /// titles, text length for values.
        /// </summary>
        private CellDescriptor CreateCellDescriptor(string data, int fontSize, FontStyle fontStyle, BorderSide borderSide, float? width)
        {
            CellDescriptor cell = new CellDescriptor(data);
            cell.TheFont = new Font("Calibri", fontSize, fontStyle);
            cell.TheBorderSide = borderSide;
            cell.Width = width;
            return cell;
        }

        /// <summary>
        /// Fresh maps on each build let keys restart at 0 without meeting entries from an earlier
        /// Create.
        /// </summary>
        private void InitCellDescriptorMaps()
        {
            _cellDescriptorMap0 = new Dictionary<int, CellDescriptor>();
            _cellDescriptorMap1 = new Dictionary<int, CellDescriptor>();
            _cellDescriptorMap2 = new Dictionary<int, CellDescriptor>();
        }

        /// <summary>
        /// Each list holds eight -1 entries summing to -8, so the first row built for a grid always
        /// replaces it.
        /// </summary>
        private void InitSummaryFieldWidth()
        {
            _summaryFieldWidths0 = CreateWidthListFor(8);
            _summaryFieldWidths1 = CreateWidthListFor(8);
            _summaryFieldWidths2 = CreateWidthListFor(8);
        }

        /// <summary>
        /// Copies rows into a rows × 8 array. This relies on every inner list having 8 entries, as
        /// CreateRowForSummarySection guarantees.
        /// </summary>
        private object[,] Convert2DListTo2DArray(List<List<object>> list)
        {
            object[,] values = new object[list.Count, 8];

            for (int n = 0; n < list.Count; n++)
            {
                for (int ii = 0; ii < 8; ii++)
                {
                    values[n, ii] = list[n][ii];
                }
            }

            return values;
        }

        /// <summary>
        /// Returns a list of columnSize entries, each -1.
        /// </summary>
        private List<int> CreateWidthListFor(int columnSize)
        {
            List<int> rv = new List<int>(columnSize);

            for (int i = 0; i < columnSize; i++)
            {
                rv.Add(-1);
            }

            return rv;
        }

        /// <summary>
        /// Wraps each built grid in a BigGridReport used as a subreport in its own detail report
        /// band of one master report. Returns that master report, or an empty list when no grid
        /// exists.
        /// </summary>
        private List<XtraReport> MakeSummaryReport()
        {
            List<XtraReport> listReports = new List<XtraReport>();

            XtraReport masterRep = null;
            BuildSummaryGrid();
            // BuildSummaryGrid always assigns grid 0 from CreateSummaryReport, so a master report
            // exists whenever it has run.
            if (_bigGrid0 != null || _bigGrid1 != null || _bigGrid2 != null)
            {
                masterRep = CreaterMasterReport();
            }

            BigGridReport report;

            if (_bigGrid0 != null)
            {
                // Pushes the chosen column widths into the BigGrid. FieldWidths must not have more
                // entries than the 8 widths.
                for (int n = 0; n < _bigGrid0.FieldWidths.Count; n++)
                {
                    _bigGrid0.FieldWidths[n] = _summaryFieldWidths0[n];
                }

                report = new BigGridReport("summarygrid", false, string.Empty, "summary grid");
                report.Create(_bigGrid0, _cellDescriptorMap0);

                DetailReportBand summaryDetailReport = new DetailReportBand();

                // Create a detail band and add it to the DetailReportBand control.
                DetailBand summaryDetail = new DetailBand();

                // Create a subreport control and specify its report source.
                XRSubreport summarySubreport = new XRSubreport();
                summarySubreport.CanShrink = true;
                summarySubreport.ReportSource = report.Create(_bigGrid0, _cellDescriptorMap0);

                summaryDetail.Controls.Add(summarySubreport);
                // Together with the band-level break below, each grid after the first starts on a
                // new page.
                summaryDetail.PageBreak = PageBreak.AfterBandExceptLastEntry;
                summaryDetailReport.Bands.Add(summaryDetail);
                summaryDetailReport.PageBreak = PageBreak.BeforeBandExceptFirstEntry;
                masterRep.Bands.Add(summaryDetailReport);
            }

            if (_bigGrid1 != null)
            {
                for (int n = 0; n < _bigGrid1.FieldWidths.Count; n++)
                {
                    _bigGrid1.FieldWidths[n] = _summaryFieldWidths1[n];
                }

                report = new BigGridReport("summarygrid", false, string.Empty, "summary grid");
                report.Create(_bigGrid1, _cellDescriptorMap1);

                DetailReportBand summaryDetailReport = new DetailReportBand();

                // Create a detail band and add it to the DetailReportBand control.
                DetailBand summaryDetail = new DetailBand();

                // Create a subreport control and specify its report source.
                XRSubreport summarySubreport = new XRSubreport();
                summarySubreport.CanShrink = true;
                summarySubreport.ReportSource = report.Create(_bigGrid1, _cellDescriptorMap1);

                summaryDetail.Controls.Add(summarySubreport);
                summaryDetail.PageBreak = PageBreak.AfterBandExceptLastEntry;
                summaryDetailReport.Bands.Add(summaryDetail);
                summaryDetailReport.PageBreak = PageBreak.BeforeBandExceptFirstEntry;
                masterRep.Bands.Add(summaryDetailReport);
            }

            if (_bigGrid2 != null)
            {
                for (int n = 0; n < _bigGrid2.FieldWidths.Count; n++)
                {
                    _bigGrid2.FieldWidths[n] = _summaryFieldWidths2[n];
                }

                report = new BigGridReport("summarygrid", false, string.Empty, "summary grid");
                report.Create(_bigGrid2, _cellDescriptorMap2);

                DetailReportBand summaryDetailReport = new DetailReportBand();

                // Create a detail band and add it to the DetailReportBand control.
                DetailBand summaryDetail = new DetailBand();

                // Create a subreport control and specify its report source.
                XRSubreport summarySubreport = new XRSubreport();
                summarySubreport.CanShrink = true;
                summarySubreport.ReportSource = report.Create(_bigGrid2, _cellDescriptorMap2);

                summaryDetail.Controls.Add(summarySubreport);
                summaryDetail.PageBreak = PageBreak.AfterBandExceptLastEntry;
                summaryDetailReport.Bands.Add(summaryDetail);
                summaryDetailReport.PageBreak = PageBreak.BeforeBandExceptFirstEntry;
                masterRep.Bands.Add(summaryDetailReport);
            }

            // Only the master report is returned, so the list has at most one entry.
            if (masterRep != null) listReports.Add(masterRep);

            return listReports;
        }

        /// <summary>
        /// Creates a master report with an empty detail band and page numbering that continues
        /// across its subreports.
        /// </summary>
        private XtraReport CreaterMasterReport()
        {
            XtraReport masterRep = new XtraReport();
            masterRep.Bands.Add(new DetailBand());
            masterRep.PrintingSystem.ContinuousPageNumbering = true;
            masterRep.Band.PageBreak = PageBreak.BeforeBandExceptFirstEntry;
            return masterRep;
        }

        /// <summary>
        /// Resets maps and widths, then builds the summary grid and, outside speedlane mode, the
        /// hourly and daily grids when their stats are non-empty. Each built grid is wrapped in a
        /// BigGrid with its matching map.
        /// </summary>
        private void BuildSummaryGrid()
        {
            object[,] grid0 = null;
            object[,] grid1 = null;
            object[,] grid2 = null;
            _bigGrid0 = null;
            _bigGrid1 = null;
            _bigGrid2 = null;
            InitCellDescriptorMaps();
            InitSummaryFieldWidth();

            // The speedlane branch leaves grids 1 and 2 null, so only the summary page is
            // produced.
            if (_isSpeedlane)
            {
                grid0 = new object[28 + _summaryPage.VehicleClasses.Count, 8];
            }
            else if (_isBikeTrack)
            {
                grid0 = new object[22 + 2, 8];
                if (_summaryPage.HourlyStats.Count > 0)
                {
                    grid1 = new object[2 + _summaryPage.HourlyStats.Count, 8];
                }

                if (_summaryPage.DailyStats.Count > 0)
                {
                    grid2 = new object[2 + _summaryPage.DailyStats.Count, 8];
                }
            }
            else
            {
                grid0 = new object[
                    28 + 2 +
                    _summaryPage.VehicleClasses.Count, 8];

                if (_summaryPage.HourlyStats.Count > 0)
                {
                    grid1 = new object[2 + _summaryPage.HourlyStats.Count, 8];
                }

                if (_summaryPage.DailyStats.Count > 0)
                {
                    grid2 = new object[2 + _summaryPage.DailyStats.Count, 8];
                }
            }

            // Replaced by the builder's array, whose row count equals the rows actually added.
            grid0 = CreateSummaryReport();

            // The hourly grid is built only outside speedlane mode and only when hourly stats
            // exist.
            if (!_isSpeedlane && _summaryPage.HourlyStats.Count > 0)
            {
                grid1 = Build85thHourlyGrid();
            }

            if (!_isSpeedlane && _summaryPage.DailyStats.Count > 0)
            {
                grid2 = Build85thDailyGrid();
            }

            // A null grid leaves its BigGrid null, which MakeSummaryReport skips.
            if (grid0 != null)
            {
                _bigGrid0 = new BigGrid(_analysisSet, grid0, _cellDescriptorMap0);
            }

            if (grid1 != null)
            {
                _bigGrid1 = new BigGrid(_analysisSet, grid1, _cellDescriptorMap1);
            }

            if (grid2 != null)
            {
                _bigGrid2 = new BigGrid(_analysisSet, grid2, _cellDescriptorMap2);
            }
        }

        private XtraReport InternalCreate(BigGrid grid)
        {
            return new XtraReport();
        }

        /// <summary>
        /// Binds the report to the first table of the DataSet, so a DataSet with no tables throws.
        /// InitBands must run before InitDetailsBasedonXRTable, which looks up the detail band it
        /// adds.
        /// </summary>
        private XtraReport InternalCreate(DataSet summaryDataSet)
        {
            XtraReport report = new XtraReport();
            report.DataSource = summaryDataSet;
            report.DataMember = ((DataSet)report.DataSource).Tables[0].TableName;
            InitBands(report);
            InitSize(report);
            InitDetailsBasedonXRTable(report, _summaryFieldWidths0);
            return report;
        }

        private void InitBands(XtraReport rep)
        {
            DetailBand detailBand = new DetailBand();
            detailBand.Height = 20;
            // Add the bands to the bands collection. 
            rep.Bands.Add(detailBand);
        }

        private void InitSize(XtraReport report)
        {
            report.PaperKind = PaperKind.Custom;
            report.ReportUnit = ReportUnit.HundredthsOfAnInch;
            // 850 hundredths is 8.5 inches, and zero margins leave the whole width for content.
            report.PageWidth = 850; //hundredths of an inch
            report.Margins = new Margins(0, 0, 0, 0);
        }

        /// <summary>
        /// Builds a one-row table whose cells are bound to the DataSet columns. The bound values
        /// are cell numbers that DetailCell_BeforePrint turns into text and style.
        /// </summary>
        private void InitDetailsBasedonXRTable(XtraReport rep, List<int> fieldWidths)
        {
            // Scales widths to report units: a width of 25 gives ceil(192.5) = 193.
            const double factor = 7.7;
            int totalWidth = 0;
            var ds = (DataSet)rep.DataSource;
            int clmns = ds.Tables[0].Columns.Count;
            int xRWidth = (rep.PageWidth - (rep.Margins.Left + rep.Margins.Right));
            // A table with no columns throws DivideByZeroException here.
            int eachColumnWidth = xRWidth / clmns;

            for (int n = 0; n < fieldWidths.Count; n++)
            {
                totalWidth += (int)Math.Ceiling(fieldWidths[n] * factor);
            }

            XRTable xrTable1 = new XRTable();
            xrTable1.Height = 20;
            xrTable1.Width = totalWidth;
            XRTableRow tableRow1 = new XRTableRow();
            tableRow1.Width = totalWidth;
            xrTable1.Rows.Add(tableRow1);
            xrTable1.EvenStyleName = CodeStrings.HARD_EvenStyle;
            xrTable1.OddStyleName = CodeStrings.HARD_OddStyle;

            xrTable1.BeginInit();
            //Header
            for (int ii = 0; ii < clmns; ii++)
            {
                XRTableCell xtc = new XRTableCell();
                xtc.Width = (int)Math.Ceiling(fieldWidths[ii] * factor);
                xtc.Text = ds.Tables[0].Columns[ii].Caption;

                //Detail starts here
                XRTableCell xrTableCell1 = new XRTableCell();
                xrTableCell1.Width = (int)Math.Ceiling(fieldWidths[ii] * factor);
                xrTableCell1.DataBindings.Add(CodeStrings.HARD_Text, null, ds.Tables[0].Columns[ii].Caption);
                xrTableCell1.BeforePrint += DetailCell_BeforePrint;
                tableRow1.Cells.Add(xrTableCell1);
            }

            xrTable1.EndInit();
            rep.Bands[BandKind.Detail].Controls.Add(xrTable1);
        }

        /// <summary>
        /// Resolves a cell number to its descriptor, always from the summary grid's map. Empty text
        /// is left alone, non-numeric text throws FormatException and an unknown number throws
        /// KeyNotFoundException.
        /// </summary>
        private void DetailCell_BeforePrint(object sender, PrintEventArgs e)
        {
            XRTableCell cell = sender as XRTableCell;
            if (cell != null && cell.Text.Length > 0)
            {
                CellDescriptor cellDesc = _cellDescriptorMap0[int.Parse(cell.Text)];
                cell.Text = cellDesc.Data;
                cell.Font = cellDesc.TheFont;
                cell.Borders = cellDesc.TheBorderSide;
                // Overrides the descriptor's border so all four sides print, and gives every
                // resolved cell a fixed width of 250.
                cell.Borders = DevExpress.XtraPrinting.BorderSide.All;
                cell.WidthF = 250;
            }
        }

        /// <summary>
        /// Builds one line per table row, such as "Row: 1 has 8 columns".
        /// </summary>
        private void Table_BeforePrint(object sender, PrintEventArgs e)
        {
            XRTable table = (XRTable)sender;

            StringBuilder message = new StringBuilder();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                message.Append(
                    string.Format("Row: {0} has {1} columns",
                    (i + 1),
                    table.Rows[i].Cells.Count));

                message.Append(Environment.NewLine);
            }

            message.ToString();
        }
    }
}
