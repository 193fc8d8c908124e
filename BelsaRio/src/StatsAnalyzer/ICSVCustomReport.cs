namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// Marks a customer's CSV report.
    /// </summary>
    public interface ICSVCustomReport
    {
    }
}
