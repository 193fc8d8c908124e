/*
 * Builds a DevExpress XtraReport from a BigGrid. The grid is converted to a DataSet that becomes
 * the report's data source, and its field widths are scaled into a total table width. Bands, page
 * size and a detail table with one bound cell per column are then built in an order that lets page
 * size and header tables read that width, and the document is generated. When a cell map is
 * supplied, print-time handlers read each cell's bound text as an integer key into the map and
 * replace the text, font, borders and width with the descriptor's; non-numeric cells shrink to
 * zero width.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using BelsaRio.GUICore;
using BelsaRio.Models.Reports;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.StatsAnalyzer.Controllers
{
    /// <summary>
    /// This class will create a report based on a bigGrid data object
    /// </summary>
    public class BigGridReport
    {
        /// <summary>
        /// Scales a field width into report units, rounded up per column, e.g. width 12 gives
        /// ceil(87.6) = 88.
        /// </summary>
        private const double _multiplier = 7.3; // Width multiplier for the fields, aka columns

        /// <summary>
        /// Sum of the scaled field widths plus 500, in hundredths of an inch; it sets the page
        /// width, the header table width and, minus 70, the detail table width.
        /// </summary>
        private int _tableWidth;

        /// <summary>
        /// Null unless the two-argument Create is used. Once set, it stays set for later Create
        /// calls on the same instance, and it decides whether detail cells get a BeforePrint
        /// handler.
        /// </summary>
        private Dictionary<int, CellDescriptor> _cellMap;
        private BigGrid _data;
        private string _lanesAndGroups;
        private string _reportName;
        /// <summary>
        /// Kept for the print-time handler, which falls back to these widths by cell index when a
        /// descriptor has no width.
        /// </summary>
        private List<int> FieldWidths;
        /// <summary>
        /// True puts the project header band in place of the column-caption header, so no caption
        /// row is printed.
        /// </summary>
        private bool _addReportHeader;

        /// <summary>
        /// Override to supply a cell map
        /// </summary>
        /// <param name="data"></param>
        /// <param name="cellMap"></param>
        /// <returns></returns>
        public XtraReport Create(BigGrid data, Dictionary<int, CellDescriptor> cellMap)
        {
            // The map must be stored before building, because detail cells get their BeforePrint
            // handler only when it is non-null.
            _cellMap = cellMap;
            return Create(data);
        }

        /// <summary>
        /// Create a report from scratch,
        /// automatically determine the fields and their widths.
        /// </summary>
        /// <param name="data"></param>
        public XtraReport Create(BigGrid data)
        {
            _data = data;

            XtraReport ret = InternalCreate();
            // Generates the document after every band, binding and handler is in place.
            ret.CreateDocument(true);

            return ret;
        }

        //Create a new instance of an XtraReport
        private XtraReport InternalCreate()
        {
            XtraReport ret = new XtraReport();
            ret.DataSource = _data.ToDataSet();
            // Bindings added later resolve against columns of the first table, so it is made the
            // report's data member.
            ret.DataMember = (ret.DataSource as DataSet).Tables[0].TableName;

            FieldWidths = _data.FieldWidths;
            // Must run before InitBands and InitSize, which both read _tableWidth.
            InitializeWidths(_data.FieldWidths);

            InitBands(ret);
            InitSize(ret);
            InitDetailsBasedonXRTable(ret, _data.FieldWidths);

            return ret;
        }

        private void InitializeWidths(List<int> fieldWidths)
        {
            // Reset so a second Create on the same instance does not add to the previous total.
            _tableWidth = 0;
            for (int index = 0; index < fieldWidths.Count; index++)
            {
                _tableWidth += (int)Math.Ceiling(fieldWidths[index] * _multiplier);
            }

            // Example: field widths 12 and 5 give 88 + 37 = 125, plus 500 = 625.
            _tableWidth += 500;
        }

        private void InitBands(XtraReport rep)
        {
            DetailBand detailBand = new DetailBand();
            PageHeaderBand ph = new PageHeaderBand();
            // The plain page header created here is added only without the project header, to
            // hold the column-caption table.
            PageHeaderBand phHeader = new PageHeaderBand();
            ReportFooterBand rf = new ReportFooterBand();


            detailBand.Height = 20;
            rf.Height = 0;
            ph.Height = 20;

            // With the project header the plain page header ph is never added, so the caption
            // table built later has no band to go into.
            if (_addReportHeader)
            {
                phHeader = CreateProjectHeaderBand();
                rep.Bands.AddRange(new Band[] { phHeader, detailBand, rf });
            }
            else
            {
                rep.Bands.AddRange(new Band[] { ph, detailBand, rf });
            }
        }

        //This method sets report's size.

        private void InitSize(XtraReport report)
        {
            report.PaperKind = PaperKind.Custom;
            report.ReportUnit = DevExpress.XtraReports.UI.ReportUnit.HundredthsOfAnInch;

            // A PageHeight of -1 or less keeps the report's default page height.
            if (_data.PageHeight > -1)
                report.PageHeight = _data.PageHeight;

            // Example: a table width of 625 gives the minimum page width of 850, while 1000 gives
            // 1050.
            if (_tableWidth < 850)
                report.PageWidth = 850;
            else
                report.PageWidth = _tableWidth + 50;

            // All margins are 25 hundredths of an inch, matching the report unit set above.
            report.Margins = new Margins(25, 25, 25, 25);

        }

        /// <summary>
        /// Builds a three-row table: report name and a blank cell; project name and data date
        /// range; project notes and lanes-and-groups text. Each row's cells total 450 + 550 = 1000
        /// whatever _tableWidth is.
        /// </summary>
        private PageHeaderBand CreateProjectHeaderBand()
        {
            PageHeaderBand ph = new PageHeaderBand();
            ph.Height = 30;
            XRTable headerTable = new XRTable();
            headerTable.Height = 5;
            headerTable.Width = _tableWidth;
            headerTable.BeginInit();

            XRTableRow row = new XRTableRow();
            headerTable.Rows.Add(row);
            row.Width = _tableWidth;

            XRTableCell cell = new XRTableCell();
            cell.Width = 450;
            cell.Text = _reportName;
            row.Cells.Add(cell);
            cell = new XRTableCell();
            cell.Width = 550;
            cell.Text = string.Empty;
            row.Cells.Add(cell);

            row = new XRTableRow();
            headerTable.Rows.Add(row);
            row.Width = _tableWidth;
            cell = new XRTableCell();
            cell.Width = 450;
            // Without an AnalysisSet the project rows print empty.
            cell.Text = _data.AnalysisSet != null ? _data.AnalysisSet.ProjectName : string.Empty;
            row.Cells.Add(cell);
            cell = new XRTableCell();
            cell.Width = 550;
            // The doubled braces survive interpolation as {0:...} and {1:...} placeholders, which
            // string.Format then fills with the start and end dates.
            cell.Text = _data.AnalysisSet != null
                            ? string.Format(
                                  $"{StringResources.STR_From} {{0:ddd-MMM-dd-yyyy-hh-mm-tt}} {StringResources.STR_To} {{1:ddd-MMM-dd-yyyy-hh-mm-tt}}",
                                  _data.AnalysisSet.GetDataStartDate(),
                                  _data.AnalysisSet.GetDataEndDate())
                            : string.Empty;
            row.Cells.Add(cell);

            row = new XRTableRow();
            row.Width = _tableWidth;
            headerTable.Rows.Add(row);
            cell = new XRTableCell();
            cell.Width = 450;
            cell.Text = _data.AnalysisSet != null ? _data.AnalysisSet.Request.Project.ProjectNotes : string.Empty;
            row.Cells.Add(cell);
            cell = new XRTableCell();
            cell.Width = 550;
            cell.Text = _lanesAndGroups;
            row.Cells.Add(cell);
            headerTable.EndInit();

            ph.Controls.Add(headerTable);
            return ph;
        }

        /// <summary>
        /// Use an XRTable to generate the header and detail bands.
        /// </summary>
        /// <param name="rep"></param>
        private void InitDetailsBasedonXRTable(XtraReport rep, List<int> fieldWidths)
        {
            // Get the DataSet from rep.DataSource
            DataSet ds = (rep.DataSource as DataSet);

            // Fields is the count of the columns
            int fields = ds.Tables[0].Columns.Count;

            // The XrTable
            XRTable tb = null;
            XRTableRow headerRow = null;

            int columnWidth = (rep.PageWidth - (rep.Margins.Left + rep.Margins.Right)) / fields;

            // The caption table is built only when the project header is off, matching the band
            // choice in InitBands.
            if (_addReportHeader == false)
            {
                tb = new XRTable();
                tb.Height = 20;
                tb.Width = _tableWidth;

                headerRow = new XRTableRow();
                headerRow.Width = tb.Width;
                tb.Rows.Add(headerRow);

                tb.BeginInit();
            }

            //Initialize the detail table
            XRTable detailTable = new XRTable();
            detailTable.Height = 20;
            detailTable.Borders = BorderSide.Top | BorderSide.Right | BorderSide.Bottom | BorderSide.Left;
            // The detail table is 70 units narrower than the computed table width.
            detailTable.Width = _tableWidth - 70;


            XRTableRow detailTableRow = new XRTableRow();
            detailTableRow.Width = _tableWidth - 70;
            detailTable.Rows.Add(detailTableRow);

            // Named styles alternate the look of even and odd detail rows.
            detailTable.EvenStyleName = CodeStrings.HARD_EvenStyle;
            detailTable.OddStyleName = CodeStrings.HARD_OddStyle;

            detailTable.Borders = BorderSide.Top | BorderSide.Right | BorderSide.Bottom | BorderSide.Left;
            detailTable.BeginInit();

            //Iterate through the report's fields 
            for (int fieldNum = 0; fieldNum < fields; fieldNum++)
            {
                if ((_addReportHeader == false))
                {
                    XRTableCell hc = new XRTableCell();
                    // Header cells use the same scaled widths as detail cells so captions line up
                    // with their columns.
                    hc.Width = (int)Math.Ceiling(fieldWidths[fieldNum] * _multiplier);
                    hc.Text = ds.Tables[0].Columns[fieldNum].Caption;
                    headerRow.Cells.Add(hc);

                    hc.Borders = BorderSide.None;
                    hc.BeforePrint += HeaderCell_BeforePrint;
                }

                XRTableCell cell = new XRTableCell();
                cell.Width = (int)Math.Ceiling(fieldWidths[fieldNum] * _multiplier);

                //The table cell's values are calculated based on datasource field values.
                cell.DataBindings.Add(CodeStrings.HARD_Text, null, ds.Tables[0].Columns[fieldNum].Caption);
                cell.Borders = BorderSide.None;

                // Add delegate to the Print handling where we can set the data contents
                if (_cellMap != null)
                    cell.BeforePrint += DetailCell_BeforePrint;

                detailTableRow.Cells.Add(cell);
            }

            //Changes to the detail table are complete.
            if (_addReportHeader == false)
            {
                tb.EndInit();
            }

            detailTable.EndInit();

            //Add the header and detail tables to the report:
            if ((rep.Bands[BandKind.PageHeader] != null) && (tb != null))
            {
                rep.Bands[BandKind.PageHeader].Controls.Add(tb);
            }

            rep.Bands[BandKind.Detail].Controls.Add(detailTable);
        }

        /// <summary>
        /// A caption starting with JUNK is cleared. Any other caption goes through the detail
        /// handler when a map exists, so a numeric caption is resolved from the map like a data
        /// cell.
        /// </summary>
        private void HeaderCell_BeforePrint(object sender, PrintEventArgs e)
        {
            XRTableCell headerCell = sender as XRTableCell;
            if (headerCell.Text.StartsWith("JUNK"))
            {
                headerCell.Text = ""; // Remove the JUNK which is used to specify a default header width
            }
            else
            {
                if (_cellMap != null)
                    DetailCell_BeforePrint(sender, e);
            }
        }

        /// <summary>
        /// Print each cell's contents
        /// </summary>
        private void DetailCell_BeforePrint(object sender, PrintEventArgs e)
        {
            try
            {
                if (_cellMap != null)
                {
                    if (sender is XRTableCell thisCell)
                    {
                        // Example: bound text "7" selects _cellMap[7]. A missing key throws, which
                        // the catch below logs, and the cell prints unchanged.
                        if (int.TryParse(thisCell.Text, out var _))
                        {
                            // SYNCHRONIZATION REQUIRED BETWEEN the XRTABLE PRODUCED PART OF THIS TEMPLATE AND CellDescriptor PRODUCED PART
                            CellDescriptor desc = _cellMap[int.Parse(thisCell.Text)];
                            if (desc != null)
                            {
                                if (desc.TheFont != null)
                                {
                                    thisCell.Font = desc.TheFont;
                                }

                                // The descriptor's Data replaces the key text, so the printed cell
                                // shows the mapped content rather than the number.
                                thisCell.Borders = desc.TheBorderSide;
                                thisCell.Text = desc.Data;

                                // The width change is bracketed by BeginInit/EndInit with
                                // AdjustSize so the table resizes to the new cell width.
                                thisCell.Row.Table.BeginInit();

                                if (desc.Width.HasValue)
                                {
                                    // Example: a descriptor width of 12 gives 87.6 unrounded,
                                    // while the fallback below truncates through int, so field
                                    // width 12 gives 87.
                                    thisCell.WidthF = (float)(desc.Width.Value * _multiplier);
                                }
                                else
                                {
                                    thisCell.WidthF = (float)(int) (FieldWidths[thisCell.Index] * _multiplier);
                                }

                                thisCell.Row.Table.AdjustSize();
                                thisCell.Row.Table.EndInit();
                            }
                        }
                        else
                        {
                            // Text that is not an integer collapses the cell to zero width, hiding
                            // it in the printed row.
                            thisCell.Row.Table.BeginInit();
                            thisCell.Width = 0;
                            thisCell.Row.Table.AdjustSize();
                            thisCell.Row.Table.EndInit();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and printing continues with the cell as it was.
                string msg = $"BigGridReport.DetailCell_BeforePrint: Exception'{ex.Message}' trace={ex.StackTrace}";
                BelsaRio.Core.HRLog.Log.Error(msg);
            }
        }

        /// <summary>
        /// The cell map starts null, so until the map-taking Create is called, cells print their
        /// bound values and only JUNK header captions are altered.
        /// </summary>
        public BigGridReport(string ident, bool addReportHeader, string lanesAndGroups, string reportName)
        {
            _lanesAndGroups = lanesAndGroups;
            _cellMap = null;
            _addReportHeader = addReportHeader;
            _reportName = reportName;
        }
    }
}
