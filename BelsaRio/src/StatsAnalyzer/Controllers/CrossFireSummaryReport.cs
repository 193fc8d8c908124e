/*
 * Turns a CrossFireSummaryPage of traffic counts into a printable DevExpress report laid out as
 * one grid. BuildSummaryGrid walks the page from top to bottom: header rows, lane legend, counts
 * by hour per lane, then totals by day. For each cell it stores a running integer key in the grid
 * and puts the text and font into _cellDescriptorMap under that key. At the same time it records,
 * per column, the widest text seen so far in characters. MakeSummaryReport copies those widths
 * into the grid and hands the grid and map to BigGridReport; Create then renders the document and
 * wraps it with the project. The DataSet path binds table cells whose BeforePrint handler turns
 * each key back into its descriptor.
 */
using System.Collections.Generic;
using System;
using System.Drawing.Printing;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using BelsaRio.Models;
using BelsaRio.Models.Reports;
using BelsaRio.StatsAnalyzer.Models;
using BelsaRio.StatsAnalyzer.Models.Reports;
using BelsaRio.StatsAnalyzer.Internationalization;
using System.Data;

namespace BelsaRio.StatsAnalyzer.Controllers
{
    /// <summary>
    /// Holds one analysis set and one summary page from construction. Each call to Create rebuilds
    /// the width list and descriptor map from scratch, so repeated calls give separate reports over
    /// the same page.
    /// </summary>
    [Serializable]
    public class CrossFireSummaryReport
    {
        #region api
        /// <summary>
        /// Renders the document before returning, so the container gets a report whose pages are
        /// already built, together with the project taken from the analysis set's request.
        /// </summary>
        public XtraReportContainer Create()
        {
            XtraReport rep = MakeSummaryReport();
            rep.CreateDocument(true);
            return new XtraReportContainer(rep, null, _analysisSet.Request.Project);
        }
        /// <summary>
        /// Supplies the project handed to the container and the analysis set passed into BigGrid.
        /// </summary>
        private BelsaRio.Models.LaneAnalysisSet _analysisSet;
        /// <summary>
        /// Every grid cell's text comes from this page. Its string properties go straight to
        /// .Length in BuildSummaryGrid, so none of them may be null.
        /// </summary>
        private CrossFireSummaryPage _summaryPage;
        /// <summary>
        /// Width per grid column in characters, one entry per column. Each entry starts at -1 and
        /// grows to the longest text in that column, scaled by 1.5 in the lower sections. The list
        /// is null until BuildSummaryGrid runs.
        /// </summary>
        private List<int> _summaryFieldWidths;
        /// <summary>
        /// Maps the key stored in each grid cell to that cell's text, font and border. Keys run 0,
        /// 1, 2… in the order the cells are written.
        /// </summary>
        private Dictionary<int, CellDescriptor> _cellDescriptorMap;
        /// <summary>
        /// BuildSummaryGrid must run first because it fills both fields used here. Its widths then
        /// overwrite the grid's own FieldWidths entry by entry, for as many entries as the grid
        /// has.
        /// </summary>
        private XtraReport MakeSummaryReport()
        {
            BigGrid grid = BuildSummaryGrid();
            for (int i = 0; i < grid.FieldWidths.Count; ++i)
                grid.FieldWidths[i] = _summaryFieldWidths[i];

            BigGridReport report = new BigGridReport("summarygrid", false, string.Empty, "summary grid");
            return report.Create(grid, _cellDescriptorMap);
        }
        #endregion

        private BigGrid BuildSummaryGrid()
        {
            // Both collections are replaced rather than cleared, so widths and keys from an
            // earlier build never carry into this one.
            _summaryFieldWidths = new List<int>();
            _cellDescriptorMap = new Dictionary<int, CellDescriptor>();
            int i = 0;
            // Using i <= Count gives Count + 1 entries: column 0 for row labels plus one per hour
            // title, which matches the second dimension of reportData. Starting at -1 lets the
            // first Math.Max accept any length.
            for (; i <= _summaryPage.CountsByHourTitle.Count; ++i)
            {
                _summaryFieldWidths.Add(-1);
            }

            int column = 0;
            int currentRow = 0;
            int cellCount = 0;
            // The 28 rows cover the fixed header rows, the blank spacer rows and the section
            // titles; one more row is added per legend entry, lane and day. With L legend entries,
            // S lanes and D days, the last row written is at most 13 + L + S + D, so the array has
            // room, and cells that are never written stay null.
            object[,] reportData = new object[28 + _summaryPage.LaneLegend.Count + _summaryPage.LaneStats.Count + _summaryPage.TotalsByDay.Count, _summaryPage.CountsByHourTitle.Count + 1];
            CellDescriptor cell;
            string formattedText = StringResources.STR_TRAFFICAnalysisReport;
            // Column 0 is assigned rather than maxed here because it still holds -1. Every later
            // cell keeps the larger of the stored width and its own length.
            _summaryFieldWidths[column] = formattedText.Length;
            // The grid cell holds only the key as a string. The visible text and font are found by
            // looking that key up in _cellDescriptorMap.
            reportData[currentRow, column] = cellCount.ToString();
            cell = new CellDescriptor(formattedText);
            cell.TheBorderSide = BorderSide.None;
            // Only the title uses 18 pt bold. Every other cell is 11 pt regular with no border.
            cell.TheFont = new Font("Calibri", 18, FontStyle.Bold);
            // The post-increment gives this cell the current key and the next cell the following
            // one, so the key written into reportData and the map entry always match.
            _cellDescriptorMap[cellCount++] = cell;
            ++currentRow;

            // Project
            column = 0;
            // Rows 1 to 6 each put a label in column 0 and its value in column 1 or beyond, with
            // widths taken from the plain character count.
            formattedText = "For Project:";
            _summaryFieldWidths[column] = Math.Max(_summaryFieldWidths[column], formattedText.Length);
            reportData[currentRow, column] = cellCount.ToString();
            cell = new CellDescriptor(formattedText);
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont = new Font("Calibri", 11, FontStyle.Regular);
            _cellDescriptorMap[cellCount++] = cell;
            ++column;

            formattedText = _summaryPage.ProjectName;
            _summaryFieldWidths[column] = Math.Max(_summaryFieldWidths[column], formattedText.Length);
            reportData[currentRow, column] = cellCount.ToString();
            cell = new CellDescriptor(formattedText);
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont = new Font("Calibri", 11, FontStyle.Regular);
            _cellDescriptorMap[cellCount++] = cell;
            ++currentRow;

            // Project Notes
            column = 0;
            formattedText = "Project Notes:";
            _summaryFieldWidths[column] = Math.Max(_summaryFieldWidths[column], formattedText.Length);
            reportData[currentRow, column] = cellCount.ToString();
            cell = new CellDescriptor(formattedText);
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont = new Font("Calibri", 11, FontStyle.Regular);
            _cellDescriptorMap[cellCount++] = cell;
            ++column;

            // The notes go in as a single cell, so long notes make column 1 as wide as the whole
            // note.
            formattedText = _summaryPage.ProjectNotes;
            _summaryFieldWidths[column] = Math.Max(_summaryFieldWidths[column], formattedText.Length);
            reportData[currentRow, column] = cellCount.ToString();
            cell = new CellDescriptor(formattedText);
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont = new Font("Calibri", 11, FontStyle.Regular);
            _cellDescriptorMap[cellCount++] = cell;
            ++currentRow;

            // Dataset
            column = 0;
            formattedText = StringResources.STR_LocationName;
            _summaryFieldWidths[column] = Math.Max(_summaryFieldWidths[column], formattedText.Length);
            reportData[currentRow, column] = cellCount.ToString();
            cell = new CellDescriptor(formattedText);
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont = new Font("Calibri", 11, FontStyle.Regular);
            _cellDescriptorMap[cellCount++] = cell;
            ++column;

            formattedText = _summaryPage.DatasetName;
            _summaryFieldWidths[column] = Math.Max(_summaryFieldWidths[column], formattedText.Length);
            reportData[currentRow, column] = cellCount.ToString();
            cell = new CellDescriptor(formattedText);
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont = new Font("Calibri", 11, FontStyle.Regular);
            _cellDescriptorMap[cellCount++] = cell;
            ++currentRow;

            // Generated Date
            column = 0;
            formattedText = StringResources.STR_ReportGenerated;
            _summaryFieldWidths[column] = Math.Max(_summaryFieldWidths[column], formattedText.Length);
            reportData[currentRow, column] = cellCount.ToString();
            cell = new CellDescriptor(formattedText);
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont = new Font("Calibri", 11, FontStyle.Regular);
            _cellDescriptorMap[cellCount++] = cell;
            ++column;

            DateTime time = _summaryPage.ReportGenerated;
            // The generation time is shown to the minute (MM/dd/yyyy HH:mm, 16 characters). The
            // range row below adds seconds (19 characters).
            formattedText = time.ToString("MM/dd/yyyy HH:mm");
            _summaryFieldWidths[column] = Math.Max(_summaryFieldWidths[column], formattedText.Length);
            reportData[currentRow, column] = cellCount.ToString();
            cell = new CellDescriptor(formattedText);
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont = new Font("Calibri", 11, FontStyle.Regular);
            _cellDescriptorMap[cellCount++] = cell;
            ++currentRow;

            // Report Start
            column = 0;
            // This row spans four columns: label in 0, start in 1, "through" in 2 and stop in 3.
            // The grid therefore needs at least three hour titles for column 3 to exist.
            formattedText = "Traffic Report From";
            _summaryFieldWidths[column] = Math.Max(_summaryFieldWidths[column], formattedText.Length);
            reportData[currentRow, column] = cellCount.ToString();
            cell = new CellDescriptor(formattedText);
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont = new Font("Calibri", 11, FontStyle.Regular);
            _cellDescriptorMap[cellCount++] = cell;
            ++column;

            time = _summaryPage.ReportFromStart;
            formattedText = time.ToString("MM/dd/yyyy HH:mm:ss");
            _summaryFieldWidths[column] = Math.Max(_summaryFieldWidths[column], formattedText.Length);
            reportData[currentRow, column] = cellCount.ToString();
            cell = new CellDescriptor(formattedText);
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont = new Font("Calibri", 11, FontStyle.Regular);
            _cellDescriptorMap[cellCount++] = cell;
            ++column;

            formattedText = "through";
            _summaryFieldWidths[column] = Math.Max(_summaryFieldWidths[column], formattedText.Length);
            reportData[currentRow, column] = cellCount.ToString();
            cell = new CellDescriptor(formattedText);
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont = new Font("Calibri", 11, FontStyle.Regular);
            _cellDescriptorMap[cellCount++] = cell;
            ++column;

            time = _summaryPage.ReportFromStop;
            formattedText = time.ToString("MM/dd/yyyy HH:mm:ss");
            _summaryFieldWidths[column] = Math.Max(_summaryFieldWidths[column], formattedText.Length);
            reportData[currentRow, column] = cellCount.ToString();
            cell = new CellDescriptor(formattedText);
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont = new Font("Calibri", 11, FontStyle.Regular);
            _cellDescriptorMap[cellCount++] = cell;
            ++currentRow;

            // Total Vehicles
            column = 0;
            formattedText = "Total Vehicles";
            _summaryFieldWidths[column] = Math.Max(_summaryFieldWidths[column], formattedText.Length);
            reportData[currentRow, column] = cellCount.ToString();
            cell = new CellDescriptor(formattedText);
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont = new Font("Calibri", 11, FontStyle.Regular);
            _cellDescriptorMap[cellCount++] = cell;
            ++column;

            // The uint is printed with plain ToString, so its width is its digit count; for
            // example, 12345 gives 5.
            uint vehicles = _summaryPage.TotalVehicles;
            formattedText = vehicles.ToString();
            _summaryFieldWidths[column] = Math.Max(_summaryFieldWidths[column], formattedText.Length);
            reportData[currentRow, column] = cellCount.ToString();
            cell = new CellDescriptor(formattedText);
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont = new Font("Calibri", 11, FontStyle.Regular);
            _cellDescriptorMap[cellCount++] = cell;
            ++currentRow;

            // Lane Legend
            column = 0;
            formattedText = "Legend";
            // From here on each width is the character count times 1.5, truncated to an int.
            // "Legend" has 6 characters and asks for 9, and "Lane Map" has 8 and asks for 12.
            _summaryFieldWidths[column] = Math.Max(_summaryFieldWidths[column], (int)((double)formattedText.Length * 1.5));
            reportData[currentRow, column] = cellCount.ToString();
            cell = new CellDescriptor(formattedText);
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont = new Font("Calibri", 11, FontStyle.Regular);
            _cellDescriptorMap[cellCount++] = cell;
            ++column;

            formattedText = "-";
            _summaryFieldWidths[column] = Math.Max(_summaryFieldWidths[column], (int)((double)formattedText.Length * 1.5));
            reportData[currentRow, column] = cellCount.ToString();
            cell = new CellDescriptor(formattedText);
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont = new Font("Calibri", 11, FontStyle.Regular);
            _cellDescriptorMap[cellCount++] = cell;
            ++column;

            formattedText = "Lane Map";
            _summaryFieldWidths[column] = Math.Max(_summaryFieldWidths[column], (int)((double)formattedText.Length * 1.5));
            reportData[currentRow, column] = cellCount.ToString();
            cell = new CellDescriptor(formattedText);
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont = new Font("Calibri", 11, FontStyle.Regular);
            _cellDescriptorMap[cellCount++] = cell;
            // This header sits on row 7, so currentRow now points at row 8. Each legend pass
            // advances before writing, which leaves row 8 blank and starts the entries at row 9.
            ++currentRow;

            // Each legend entry gets one row, with the direction in column 0 and the lane map text
            // in column 1.
            foreach (KeyValuePair<string, string> directionAndMap in _summaryPage.LaneLegend)
            {
                ++currentRow;
                column = 0;

                formattedText = directionAndMap.Key;
                _summaryFieldWidths[column] = Math.Max(_summaryFieldWidths[column], (int)((double)formattedText.Length * 1.5));
                reportData[currentRow, column] = cellCount.ToString();
                cell = new CellDescriptor(formattedText);
                cell.TheBorderSide = BorderSide.None;
                cell.TheFont = new Font("Calibri", 11, FontStyle.Regular);
                _cellDescriptorMap[cellCount++] = cell;
                ++column;

                formattedText = directionAndMap.Value;
                _summaryFieldWidths[column] = Math.Max(_summaryFieldWidths[column], (int)((double)formattedText.Length * 1.5));
                reportData[currentRow, column] = cellCount.ToString();
                cell = new CellDescriptor(formattedText);
                cell.TheBorderSide = BorderSide.None;
                cell.TheFont = new Font("Calibri", 11, FontStyle.Regular);
                _cellDescriptorMap[cellCount++] = cell;
            }
            // The two steps move one row past the last legend row and leave one blank spacer row.
            // With L entries the hour table title lands on row 10 + L, so with no entries rows 8
            // and 9 are both blank.
            ++currentRow;
            ++currentRow;

            // title for by hour table
            column = 0;
            formattedText = "Counts by Hour:";
            _summaryFieldWidths[column] = Math.Max(_summaryFieldWidths[column], (int)((double)formattedText.Length * 1.5));
            reportData[currentRow, column] = cellCount.ToString();
            cell = new CellDescriptor(formattedText);
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont = new Font("Calibri", 11, FontStyle.Regular);
            _cellDescriptorMap[cellCount++] = cell;
            ++currentRow;


            // Titles
            column = 1;
            foreach (string bitOfText in _summaryPage.CountsByHourTitle)
            {
                formattedText = bitOfText;
                _summaryFieldWidths[column] = Math.Max(_summaryFieldWidths[column], (int)((double)formattedText.Length * 1.5));
                reportData[currentRow, column] = cellCount.ToString();
                cell = new CellDescriptor(formattedText);
                cell.TheBorderSide = BorderSide.None;
                cell.TheFont = new Font("Calibri", 11, FontStyle.Regular);
                _cellDescriptorMap[cellCount++] = cell;
                ++column;
            }

            // Lane data throughout the day
            foreach (KeyValuePair<string, List<string>> kvp in _summaryPage.LaneStats)
            {
                ++currentRow;
                column = 0;
                
                // lane id
                formattedText = kvp.Key;
                _summaryFieldWidths[column] = Math.Max(_summaryFieldWidths[column], (int)((double)formattedText.Length * 1.5));
                reportData[currentRow, column] = cellCount.ToString();
                cell = new CellDescriptor(formattedText);
                cell.TheBorderSide = BorderSide.None;
                cell.TheFont = new Font("Calibri", 11, FontStyle.Regular);
                _cellDescriptorMap[cellCount++] = cell;

                // counts for this lane, every hour of the day
                foreach (string hour in kvp.Value)
                {
                    // The column advances before each write, so the first hourly value sits in
                    // column 1 right beside the lane id.
                    ++column;
                    formattedText = hour;
                    _summaryFieldWidths[column] = Math.Max(_summaryFieldWidths[column], (int)((double)formattedText.Length * 1.5));
                    reportData[currentRow, column] = cellCount.ToString();
                    cell = new CellDescriptor(formattedText);
                    cell.TheBorderSide = BorderSide.None;
                    cell.TheFont = new Font("Calibri", 11, FontStyle.Regular);
                    _cellDescriptorMap[cellCount++] = cell;
                }
            }
            // As after the legend, these steps move past the last lane row and leave one blank row
            // before the day table.
            ++currentRow;
            ++currentRow;

            // title for by day table
            column = 0;
            // The title stays on its own row. Each day pass advances first, so the first day sits
            // on the next row with no blank row between.
            formattedText = "Counts by Day:";
            _summaryFieldWidths[column] = Math.Max(_summaryFieldWidths[column], (int)((double)formattedText.Length * 1.5));
            reportData[currentRow, column] = cellCount.ToString();
            cell = new CellDescriptor(formattedText);
            cell.TheBorderSide = BorderSide.None;
            cell.TheFont = new Font("Calibri", 11, FontStyle.Regular);
            _cellDescriptorMap[cellCount++] = cell;


            // Each day takes one row, with the day label in column 0 and its total in column 1.
            foreach (KeyValuePair<string, string> kvp in _summaryPage.TotalsByDay)
            {
                ++currentRow;
                column = 0;

                formattedText = kvp.Key;
                _summaryFieldWidths[column] = Math.Max(_summaryFieldWidths[column], (int)((double)formattedText.Length * 1.5));
                reportData[currentRow, column] = cellCount.ToString();
                cell = new CellDescriptor(formattedText);
                cell.TheBorderSide = BorderSide.None;
                cell.TheFont = new Font("Calibri", 11, FontStyle.Regular);
                _cellDescriptorMap[cellCount++] = cell;
                ++column;

                formattedText = kvp.Value;
                _summaryFieldWidths[column] = Math.Max(_summaryFieldWidths[column], (int)((double)formattedText.Length * 1.5));
                reportData[currentRow, column] = cellCount.ToString();
                cell = new CellDescriptor(formattedText);
                cell.TheBorderSide = BorderSide.None;
                cell.TheFont = new Font("Calibri", 11, FontStyle.Regular);
                _cellDescriptorMap[cellCount++] = cell;
            }
            
            // The grid receives the key array and the same map. The map also stays in the field
            // for MakeSummaryReport and DetailCell_BeforePrint.
            return new BigGrid(_analysisSet, reportData, _cellDescriptorMap);
        }

        private XtraReport InternalCreate(BelsaRio.Models.Reports.BigGrid grid)
        {
            XtraReport report = new XtraReport();
            return report;
        }
        /// <summary>
        /// Binds a new report to the first table of the DataSet, then adds a detail band, sets the
        /// page size and places a table in that band. InitDetailsBasedonXRTable looks up the detail
        /// band, so InitBands has to come before it. Widths come from _summaryFieldWidths, so
        /// BuildSummaryGrid must already have run.
        /// </summary>
        private XtraReport InternalCreate(DataSet summaryDataSet)
        {
            XtraReport report = new XtraReport();
            report.DataSource = summaryDataSet;
            report.DataMember = ((DataSet)report.DataSource).Tables[0].TableName;
            InitBands(report);
            InitSize(report);
            InitDetailsBasedonXRTable(report, _summaryFieldWidths);

            return report;
        }
        private void InitBands(XtraReport rep)
        {
            // This is the only band added here, and the detail table built later is placed into
            // it.
            DetailBand detailBand1 = new DetailBand();
            detailBand1.Height = 20;
            rep.Bands.Add(detailBand1);
        }
        private void InitSize(XtraReport report)
        {
            // A width of 850 in hundredths of an inch is 8.5 inches. With all margins at zero, the
            // full page width is available to the table.
            report.PaperKind = System.Drawing.Printing.PaperKind.Custom;
            report.ReportUnit = DevExpress.XtraReports.UI.ReportUnit.HundredthsOfAnInch;
            report.PageWidth = 850;
            report.Margins = new System.Drawing.Printing.Margins(0, 0, 0, 0);

        }

        /// <summary>
        /// Converts character widths to report units at 7.70 per character, rounded up per column;
        /// a width of 9 gives ceil(69.3) = 70. The table and its single row are as wide as the sum
        /// over all widths, and fieldWidths needs one entry for every column of the first table.
        /// </summary>
        private void InitDetailsBasedonXRTable(XtraReport rep, List<int> fieldWidths)
        {
            double charToPixelTranslationConstant;

            DataSet ds = (DataSet)rep.DataSource;
            int fieldCount = ds.Tables[0].Columns.Count;

            int reportWidth = (rep.PageWidth - (rep.Margins.Left + rep.Margins.Right));
            int neededWidth = 0;
            charToPixelTranslationConstant = 7.70;
            for (int i = 0; i < fieldWidths.Count; ++i)
            {
                neededWidth += (int)(Math.Ceiling(fieldWidths[i] * charToPixelTranslationConstant));
            }
            DevExpress.XtraReports.UI.XRTable detailTable = new DevExpress.XtraReports.UI.XRTable();
            detailTable.Height = 20;
            detailTable.Width = neededWidth;

            DevExpress.XtraReports.UI.XRTableRow tableRow = new DevExpress.XtraReports.UI.XRTableRow();
            tableRow.Width = neededWidth;
            detailTable.Rows.Add(tableRow);
            detailTable.EvenStyleName = CodeStrings.HARD_EvenStyle;
            detailTable.OddStyleName = CodeStrings.HARD_OddStyle;

            //  define header row
            detailTable.BeginInit();
            for (int fieldIndex = 0; fieldIndex < fieldCount; fieldIndex++)
            {
                DevExpress.XtraReports.UI.XRTableCell dataHeaderCell = new DevExpress.XtraReports.UI.XRTableCell();
                dataHeaderCell.Width = (int)(Math.Ceiling(fieldWidths[fieldIndex] * charToPixelTranslationConstant));
                dataHeaderCell.Text = ds.Tables[0].Columns[fieldIndex].Caption;
            }

            // define data cells
            for (int fieldIndex = 0; fieldIndex < fieldCount; fieldIndex++)
            {
                DevExpress.XtraReports.UI.XRTableCell dataCell = new DevExpress.XtraReports.UI.XRTableCell();
                dataCell.Width = (int)(Math.Ceiling(fieldWidths[fieldIndex] * charToPixelTranslationConstant));
                dataCell.DataBindings.Add(CodeStrings.HARD_Text, null, ds.Tables[0].Columns[fieldIndex].Caption);
                // Each cell is bound to the table column of the same index, and its bound value is
                // a key. DetailCell_BeforePrint resolves that key just before the cell is drawn.
                dataCell.BeforePrint += new PrintEventHandler(DetailCell_BeforePrint);
                tableRow.Cells.Add(dataCell);
            }
            detailTable.EndInit();
            rep.Bands[BandKind.Detail].Controls.Add(detailTable);
        }
        /// <summary>
        /// Turns the printed key back into content. The cell's text is parsed as an int and looked
        /// up in _cellDescriptorMap, then the cell takes the descriptor's text and font and a width
        /// of 250. An empty cell is left as it is because it has no key to parse. Text that is not
        /// a number, or not a known key, makes int.Parse or the lookup throw.
        /// </summary>
        private void DetailCell_BeforePrint(object sender, PrintEventArgs e)
        {
            DevExpress.XtraReports.UI.XRTableCell cell = sender as DevExpress.XtraReports.UI.XRTableCell;
            if(null != cell && cell.Text.Length > 0)
            {
                CellDescriptor cd = _cellDescriptorMap[int.Parse(cell.Text)];
                cell.Text = cd.Data;
                cell.Font = cd.TheFont;
                cell.Borders = cd.TheBorderSide;
                cell.Borders = DevExpress.XtraPrinting.BorderSide.Left|DevExpress.XtraPrinting.BorderSide.Right|DevExpress.XtraPrinting.BorderSide.Bottom|DevExpress.XtraPrinting.BorderSide.Top;
                cell.WidthF = 250;
            }
        }

        private void Table_BeforePrint(object sender, PrintEventArgs e)
        {
            // Get the table that raised the event.
            DevExpress.XtraReports.UI.XRTable aTable = (DevExpress.XtraReports.UI.XRTable)sender;

            // Iterate through the table rows and cells.
            System.Text.StringBuilder message = new System.Text.StringBuilder();
            for (int currRow = 0; currRow < aTable.Rows.Count; currRow++)
            {
                message.Append(string.Format("Row: {0} has {1} columns", currRow + 1, aTable.Rows[currRow].Cells.Count));
                message.Append(Environment.NewLine);
            }
            string s1 = message.ToString();
        }

        #region ctor
        /// <summary>
        /// Only stores the two inputs; nothing is built until Create runs.
        /// </summary>
        public CrossFireSummaryReport(LaneAnalysisSet analysisSet, CrossFireSummaryPage summaryPage)
        {
            _analysisSet = analysisSet;
            _summaryPage = summaryPage;
        }
        #endregion

        private static int Cell1Width = 150;
        private static int Cell2Width = 150;
    }
}
