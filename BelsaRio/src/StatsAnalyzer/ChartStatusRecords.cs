using System.Drawing;
using System.Windows.Forms;
using BelsaRio.Models.Reports;
using BelsaRio.StatsAnalyzer.Components.ChartControls;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// Window with the voltage and temperature chart of a project's status records.
    /// </summary>
    public class ChartStatusRecords : Form
    {
        public ChartStatusRecords(StatusDataReportRequest request)
        {
            Text = "Plot of Status Records";
            Size = new Size(1000, 600);
            Controls.Add(new ChartStatusRecordsControl(request) { Dock = DockStyle.Fill });
        }
    }
}
