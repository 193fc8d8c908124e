using System.Drawing;
using System.Windows.Forms;
using dotnetCHARTING.WinForms;
using BelsaRio.Models;

namespace BelsaRio.StatsAnalyzer.Components.ChartControls
{
    /// <summary>
    /// Base of the report chart controls: one chart filling the control, the analysis set it plots
    /// and, for the speed lane charts, the controller that builds the series.
    /// </summary>
    public class UCChartControl : UserControl
    {
        protected Chart chart1;
        protected SpeedLaneChartController _controller;
        protected AnalysisSet _analysisSet;

        public UCChartControl()
        {
            // The report forms put these controls in a tab page of their own, which they fill.
            Dock = DockStyle.Fill;
            chart1 = new Chart { Dock = DockStyle.Fill };
            chart1.TitleBox.Position = TitleBoxPosition.Full;
            Controls.Add(chart1);
        }

        public virtual Bitmap GetChartBitmap()
        {
            return chart1.GetChartBitmap();
        }

        /// <summary>
        /// Redraws the chart with new lane and vehicle class captions.
        /// </summary>
        public virtual void Refresh(string lanesIncluded, string vehicleClasses)
        {
            chart1.RefreshChart();
        }
    }
}
