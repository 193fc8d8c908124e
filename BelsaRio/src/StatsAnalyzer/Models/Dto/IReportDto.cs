namespace BelsaRio.StatsAnalyzer.Models.Dto
{
    /// <summary>
    /// Marks a report data transfer object.
    /// </summary>
    public interface IReportDto
    {
    }
}
