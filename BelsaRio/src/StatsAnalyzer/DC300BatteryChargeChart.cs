using System;
using System.Drawing;
using System.Windows.Forms;
using Chart = dotnetCHARTING.WinForms.Chart;
using ChartElement = dotnetCHARTING.WinForms.Element;
using ChartSeries = dotnetCHARTING.WinForms.Series;
using ChartSeriesType = dotnetCHARTING.WinForms.SeriesType;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// Charts the battery charge over time: the percentage given at opening, then each value given
    /// to updatePercentage. The title shows the latest charge and its share of the battery's
    /// capacity in mAh.
    /// </summary>
    public class DC300BatteryChargeChart : Form
    {
        private Chart chart = new Chart();
        private ChartSeries series = new ChartSeries { Name = "Charge (%)", Type = ChartSeriesType.Line };
        private int capacitymAh;

        public DC300BatteryChargeChart(double percentage, int capacitymAh)
        {
            this.capacitymAh = capacitymAh;
            Size = new Size(700, 450);
            chart.Dock = DockStyle.Fill;
            chart.YAxis.Label.Text = "Charge (%)";
            chart.YAxis.Minimum = 0;
            chart.YAxis.Maximum = 100;
            chart.SeriesCollection.Add(series);
            Controls.Add(chart);
            updatePercentage(percentage);
        }

        public void updatePercentage(double percentage)
        {
            series.Elements.Add(new ChartElement { XDateTime = DateTime.Now, YValue = percentage });
            chart.Title = string.Format("{0:0.0}% ({1:0} of {2} mAh)", percentage, percentage * capacitymAh / 100.0, capacitymAh);
            chart.RefreshChart();
        }
    }
}
