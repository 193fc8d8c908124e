namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// Marks a progress bar that any thread may drive (HRProgressBar).
    /// </summary>
    public interface IHRProgressBar
    {
    }
}
