/*
 * Shows a live speed histogram for one traffic direction, read from the radar that
 * setRadarConnection supplies. Each call reads the counts through GetRTHistogram, trims them to
 * the bin count the radar reports, and draws one bar per bin. ZeroCounts stores a reading as a
 * base. Later readings with the same bin width and bin count are drawn minus that base. Every
 * public call returns false while no radar is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BelsaRio.DAL.Comm;
using Chart = dotnetCHARTING.WinForms.Chart;
using ChartElement = dotnetCHARTING.WinForms.Element;
using ChartSeries = dotnetCHARTING.WinForms.Series;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// Live speed histogram of one direction, read from the radar's running histogram counts.
    /// ZeroCounts keeps the current counts as a local base, so the chart then shows counts since
    /// that moment; the radar's own counts are not changed.
    /// </summary>
    public class SerialRTHistogram : UserControl
    {
        private Chart chart = new Chart();
        private radarCommClassThd radar;
        /// <summary>
        /// Null means no base is set. It is kept together with baseBinWidth, so that showCounts can
        /// tell whether the base still matches the bins.
        /// </summary>
        private byte[] baseCounts;
        private int baseBinWidth;

        public SerialRTHistogram()
        {
            chart.Dock = DockStyle.Fill;
            chart.LegendBox.Visible = false;
            chart.YAxis.Label.Text = "Count";
            Controls.Add(chart);
        }

        /// <summary>Whether the caller reads and shows this histogram.</summary>
        public bool Active { get; set; }

        /// <summary>True for the incoming direction, false for outgoing.</summary>
        public bool IsIncomingDir { get; set; }

        public radarCommClassThd setRadarConnection
        {
            set
            {
                // A base read from another radar would be subtracted from unrelated counts, so it
                // is dropped. Setting the same radar again keeps it.
                if (radar != value)
                {
                    baseCounts = null;
                }
                radar = value;
            }
        }

        /// <summary>
        /// With no radar it returns false and leaves iscommerr false. A failed read returns false
        /// with iscommerr true. newspeedbinwidth gives the width the radar actually used, or the
        /// requested width if the call fails.
        /// </summary>
        public bool initHistogramChart(out bool iscommerr, byte requestSpdBinWidth, out int newspeedbinwidth)
        {
            byte[] counts;
            int units, spdbinwidth;
            iscommerr = false;
            newspeedbinwidth = requestSpdBinWidth;
            if (radar == null)
            {
                return false;
            }
            if (!readCounts(requestSpdBinWidth, out counts, out units, out spdbinwidth))
            {
                iscommerr = true;
                return false;
            }
            newspeedbinwidth = spdbinwidth;
            showCounts(counts, units, spdbinwidth);
            return true;
        }

        public bool updateHistogramChart(byte requestSpdBinWidth)
        {
            byte[] counts;
            int units, spdbinwidth;
            if (radar == null || !readCounts(requestSpdBinWidth, out counts, out units, out spdbinwidth))
            {
                return false;
            }
            showCounts(counts, units, spdbinwidth);
            return true;
        }

        public bool ZeroCounts(byte requestSpdBinWidth)
        {
            int units;
            // readCounts writes straight into baseCounts, so a failed zeroing also clears any
            // earlier base.
            if (radar == null || !readCounts(requestSpdBinWidth, out baseCounts, out units, out baseBinWidth))
            {
                baseCounts = null;
                return false;
            }
            // The base is subtracted from itself here, so every bar starts at 0.
            showCounts(baseCounts, units, baseBinWidth);
            return true;
        }

        private bool readCounts(byte requestSpdBinWidth, out byte[] counts, out int units, out int spdbinwidth)
        {
            // The radar fills this fixed buffer, and only its first numbins bytes are copied into
            // an array of exact length.
            byte[] histogram = new byte[1024];
            int numbins = 0;
            units = 0;
            counts = null;
            if (!radar.GetRTHistogram(ref histogram, requestSpdBinWidth, ref units, ref numbins, out spdbinwidth, IsIncomingDir))
            {
                return false;
            }
            counts = new byte[numbins];
            Array.Copy(histogram, counts, numbins);
            return true;
        }

        private void showCounts(byte[] counts, int units, int spdbinwidth)
        {
            // The base applies only when the bin width and bin count match. For example, a base
            // taken at width 5 with 20 bins is ignored after a switch to width 10, and raw counts
            // are shown. The base is kept and used again if the width returns to 5.
            bool zeroed = baseCounts != null && baseBinWidth == spdbinwidth && baseCounts.Length == counts.Length;
            ChartSeries series = new ChartSeries { Name = "Count" };
            series.DefaultElement.Color = IsIncomingDir ? Color.RoyalBlue : Color.OrangeRed;
            for (int i = 0; i < counts.Length; i++)
            {
                // Each label is the bin's lower speed edge, so bin 3 at width 5 reads "15". The
                // subtraction is done in int, so a count below its base shows as a negative bar.
                series.Elements.Add(new ChartElement { Name = (i * spdbinwidth).ToString(), YValue = counts[i] - (zeroed ? baseCounts[i] : 0) });
            }
            chart.Title = (IsIncomingDir ? "Incoming" : "Outgoing") + (zeroed ? " (since zeroed)" : string.Empty);
            // Units 0 means mph. Any other value is shown as km/h.
            chart.XAxis.Label.Text = "Speed (" + (units == 0 ? "mph" : "km/h") + ")";
            // The chart is cleared first, so it only ever holds the newest series.
            chart.SeriesCollection.Clear();
            chart.SeriesCollection.Add(series);
            chart.RefreshChart();
        }
    }
}
