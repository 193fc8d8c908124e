/*
 * Abstract base for controllers that build dotnetCHARTING series for a date range.
 */
using System;
using dotnetCHARTING.WinForms;

namespace BelsaRio.StatsAnalyzer.Components.ChartControls
{
    public abstract class BikeTrackChartController
    {
        /// <summary>
        /// Each subclass decides how the two dates select the plotted data.
        /// </summary>
        public abstract SeriesCollection Plot(DateTime startDate, DateTime stopDate);
    }
}
