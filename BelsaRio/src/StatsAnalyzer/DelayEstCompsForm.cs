using System;
using System.Drawing;
using System.Windows.Forms;
using Chart = dotnetCHARTING.WinForms.Chart;
using ChartAxisMarker = dotnetCHARTING.WinForms.AxisMarker;
using ChartElement = dotnetCHARTING.WinForms.Element;
using ChartSeries = dotnetCHARTING.WinForms.Series;
using ChartSeriesType = dotnetCHARTING.WinForms.SeriesType;

namespace DelayEstimationComps
{
    /// <summary>
    /// Estimates the delay between the two radars' views of one target by cross-correlation of
    /// the two aligned sample arrays, and plots the correlation against the lag (in packets), one
    /// line per call. The estimated speed is the unit separation over the lag time, less the
    /// radars' timing delay.
    /// </summary>
    public class DelayEstCompsForm : Form
    {
        private Chart chart = new Chart();

        public DelayEstCompsForm()
        {
            Text = "Delay Estimation";
            Size = new Size(900, 600);
            chart.Dock = DockStyle.Fill;
            chart.XAxis.Label.Text = "Lag (packets)";
            chart.YAxis.Label.Text = "Correlation";
            Controls.Add(chart);
        }

        public void DoDelayEstAndPlot(double[] x, double[] y, int len, int maxlen, int start, Color color, string name,
                                      float delayms, float nozzle_sep_feet, out double coeff, bool gengraph, float msPerPacket)
        {
            double ret;
            Estimate(x, y, len, start, len - start, maxlen, color, name, delayms, nozzle_sep_feet, out coeff, out ret, gengraph, msPerPacket);
        }

        /// <summary>
        /// As DoDelayEstAndPlot, but only a window of x is correlated: pctofage percent of target 0's
        /// age, from offsetintox. Both arrays share one time base, so the lag found is the delay
        /// itself. ret is the estimated speed in mph.
        /// </summary>
        public void DoCenterDelayEstAndPlot(double[] x, double[] y, int len, int maxlen, int start, Color color, string name,
                                            float delayms, float nozzle_sep_feet, out double coeff, int offsetintox, int offsetintoy,
                                            int age0, int age1, out double ret, int pctofage, bool gengraph, float msPerPacket)
        {
            int count = Math.Min(age0 * pctofage / 100, len - offsetintox);
            Estimate(x, y, len, start + offsetintox, count, maxlen, color, name, delayms, nozzle_sep_feet, out coeff, out ret, gengraph, msPerPacket);
        }

        public void PlotVertLine(int lag, Color color, int maxlen)
        {
            chart.XAxis.Markers.Add(new ChartAxisMarker(lag.ToString(), color, lag));
            chart.RefreshChart();
        }

        private void Estimate(double[] x, double[] y, int len, int from, int count, int maxlag, Color color, string name,
                              float delayms, float sepFeet, out double coeff, out double mph, bool gengraph, float msPerPacket)
        {
            ChartSeries series = new ChartSeries { Type = ChartSeriesType.Line };
            series.DefaultElement.Color = color;
            coeff = double.MinValue;
            int bestLag = 0;
            for (int lag = -maxlag; lag <= maxlag; lag++)
            {
                double sxy = 0, sxx = 0, syy = 0;
                for (int i = from; i < from + count && i < len; i++)
                {
                    int j = i + lag;
                    if (i < 0 || j < 0 || j >= len || j >= y.Length || i >= x.Length)
                    {
                        continue;
                    }
                    sxy += x[i] * y[j];
                    sxx += x[i] * x[i];
                    syy += y[j] * y[j];
                }
                double r = (sxx > 0 && syy > 0) ? sxy / Math.Sqrt(sxx * syy) : 0;
                if (r > coeff)
                {
                    coeff = r;
                    bestLag = lag;
                }
                series.Elements.Add(new ChartElement { XValue = lag, YValue = r });
            }
            mph = TimeLagToSpeed.MsToMph(Math.Abs(bestLag * msPerPacket - delayms), sepFeet);
            if (gengraph)
            {
                series.Name = string.Format("{0}: lag {1}, r {2:0.00}, {3:0.0} mph", name, bestLag, coeff, mph);
                chart.SeriesCollection.Add(series);
                chart.RefreshChart();
            }
        }
    }
}
