using BelsaRio.Models;

namespace BelsaRio.StatsAnalyzer.Components
{
    /// <summary>
    /// FilterControl.ApplyFilter: the filter values the user applied.
    /// </summary>
    public delegate void ApplyFilterHandler(FilterDataInfo info);
}
