/*
 * Builds a printable DevExpress report from a SpeederPage: the page's data becomes a DataSet, the
 * report binds to its first table, three bands and a custom page size are set, and then a header
 * table and a detail table are laid out with column widths taken from the page's field widths.
 * Create is the public entry point. InternalCreate has to add the bands before building the
 * tables, because the tables are placed into the bands looked up by kind.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using BelsaRio.Models.Reports;
using BelsaRio.StatsAnalyzer.Internationalization;

namespace BelsaRio.StatsAnalyzer.Controllers
{
    /// <summary>
    /// Represents a report based on the speeder report data
    /// </summary>
    public class SpeederReport
    {
        /// <summary>
        /// Creates the specified report data.
        /// </summary>
        /// <param name="reportData">The report data.</param>
        /// <returns></returns>
        public XtraReport Create(SpeederPage reportData)
        {
            XtraReport report = InternalCreate(reportData);
            // This is called only after all layout and binding are done, so the generated document
            // uses the finished tables.
            report.CreateDocument(true); //really creates the report
            return report;
        }

        private XtraReport InternalCreate(SpeederPage reportData)
        {
            XtraReport rep = new XtraReport();

            rep.DataSource = reportData.ToDataSet();
            // Only the first table is bound, and the column layout later reads from that same
            // table.
            rep.DataMember = (rep.DataSource as System.Data.DataSet).Tables[0].TableName;


            // Must run before InitDetailsBasedonXRTable, which indexes rep.Bands by ReportHeader
            // and Detail.
            InitBands(rep);
            InitSize(rep);

            InitDetailsBasedonXRTable(rep, reportData.FieldWidths);

            return rep;
        }

        private void InitBands(XtraReport rep)
        {
            DetailBand detail = new DetailBand();
            PageHeaderBand pgHeader = new PageHeaderBand();
            ReportHeaderBand rptHeader = new ReportHeaderBand();

            detail.Height = 20;
            rptHeader.Height = 380;
            pgHeader.Height = 20;
            

            rep.Bands.AddRange(new Band[] { detail, pgHeader, rptHeader });

        }

        private void InitSize(XtraReport report)
        {
            report.PaperKind = System.Drawing.Printing.PaperKind.Custom;
            report.ReportUnit = ReportUnit.HundredthsOfAnInch;
            // 850 hundredths is 8.5 inches; with 25 on each side, 800 units are left for content.
            report.PageWidth = 850;
            report.Margins = new Margins(25, 25, 25, 25);
            
        }

        /// <summary>
        /// Builds the header and detail tables of the report using XRTable
        /// </summary>
        /// <param name="rep"></param>
        private void InitDetailsBasedonXRTable(XtraReport rep, List<int> fieldWidths)
        {
            
            System.Data.DataSet rs = rep.DataSource as System.Data.DataSet;
            int widthCount = rs.Tables[0].Columns.Count;

            int totalColWidth = 0;
            // Scales each field width into report units, rounded up per field: 10 gives 77, and 13
            // gives 100.1, which becomes 101.
            double unitMultiplier = 7.7;
           

            /*
             * Calculate the total column width, so  column widths won't be mismatchd when printed
             */
            for (int i = 0; i < fieldWidths.Count; i++)
            {
                //calculate the whole part
                totalColWidth += (int)Math.Ceiling(fieldWidths[i] * unitMultiplier) ;
            }

            //headers
            XRTable tHeader = new XRTable();
            tHeader.Height = 20;
            // The table width is the sum of the same rounded cell widths, so the row and its cells
            // line up.
            tHeader.Width = totalColWidth;
            XRTableRow headerRow = new XRTableRow();
            headerRow.Width = tHeader.Width;
            tHeader.Rows.Add(headerRow);
            tHeader.BeginInit();

            XRTable tDetail = new XRTable();
            tDetail.Height = 20;
            tDetail.Width = totalColWidth;
            XRTableRow detailRow = new XRTableRow();
            detailRow.Width = totalColWidth;
            tDetail.Rows.Add(detailRow);
            tDetail.EvenStyleName = CodeStrings.HARD_EvenStyle;
            tDetail.OddStyleName = CodeStrings.HARD_OddStyle;
            tDetail.BeginInit();

            // The loop runs over the table's columns, so fieldWidths needs at least that many
            // entries, or indexing it throws.
            for (int i = 0; i < widthCount; i++)
            {
                XRTableCell hCell = new XRTableCell();
                hCell.Width = (int)Math.Ceiling(fieldWidths[i] * unitMultiplier);
                hCell.Text = rs.Tables[0].Columns[i].Caption;
                XRTableCell cell = new XRTableCell();
                cell.Width = (int)Math.Ceiling(fieldWidths[i] * unitMultiplier);
                // A null data source binds the cell to the report's own data, using the column's
                // caption as the member name.
                cell.DataBindings.Add(CodeStrings.HARD_Text, null, rs.Tables[0].Columns[i].Caption);

                //for each field add headers and values
                headerRow.Cells.Add(hCell);
                detailRow.Cells.Add(cell);

            }

            // Closes the BeginInit batches opened above, now that all cells are added.
            tHeader.EndInit();
            tDetail.EndInit();

            // The header table sits in the report header, so it prints once; the detail table
            // repeats for each data row.
            rep.Bands[BandKind.ReportHeader].Controls.Add(tHeader);
            rep.Bands[BandKind.Detail].Controls.Add(tDetail);
        }

        
    }
}
