namespace BelsaRio.StatsAnalyzer.Components.ChartControls
{
    using dotnetCHARTING.WinForms;
    /// <summary>
    /// Base class for parsing speed data for various plotting routines. 
    /// e.g. plot speed histograms with 1% bins.
    /// 
    /// Intended as abstract class.
    /// </summary>
    public abstract class SpeedLaneChartController
    {
        /// <summary>
        /// Plots data based on startDate and stopDate
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="stopDate"></param>
        /// <returns></returns>
        public abstract SeriesCollection Plot(System.DateTime startDate, System.DateTime stopDate);
    }
}
