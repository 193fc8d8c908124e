/*
 * Builds a report with one detail band that holds a single table 650 wide. It adds a table row for
 * each tally row and a cell for each string in that row. Null strings become empty cells, and
 * every cell of a summary row is set in bold 9-point Arial.
 */
using System.Drawing;
using BelsaRio.Models.Reports;
using DevExpress.XtraReports.UI;

namespace BelsaRio.StatsAnalyzer.Controllers
{
    /// <summary>
    /// The tally sheet: one table row for each row of the tally data, summary rows in bold.
    /// </summary>
    public class TallyReport : XtraReport
    {
        public TallyReport(TallyReportData tally)
        {
            DetailBand detail = new DetailBand();
            XRTable table = new XRTable { Width = 650 };
            foreach (TallyRowContainer row in tally.GetTallyRows())
            {
                XRTableRow tableRow = new XRTableRow();
                foreach (string value in row.RowData)
                {
                    XRTableCell cell = new XRTableCell { Text = value ?? string.Empty };
                    if (row.IsSummaryRow)
                        cell.Font = new Font("Arial", 9, FontStyle.Bold);
                    tableRow.Cells.Add(cell);
                }
                table.Rows.Add(tableRow);
            }
            detail.Controls.Add(table);
            Bands.Add(detail);
        }
    }
}
