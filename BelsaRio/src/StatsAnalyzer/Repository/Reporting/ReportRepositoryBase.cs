/*
 * Abstract base giving report repositories a dispose routine that runs once, whether called
 * directly or from the finalizer.
 */
namespace BelsaRio.StatsAnalyzer.Repository.Reporting
{
    public abstract class ReportRepositoryBase
    {
        private bool _disposed = false;
        protected ReportRepositoryBase() { }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        ~ReportRepositoryBase()
        {
            Dispose(false);
        }
        private void Dispose(bool disposing)
        {
            // Repeated calls stop here, so disposal runs at most once per instance.
            if (_disposed)
                return;

            _disposed = true;
        }
    }
}
