// Small helpers of the data and radar code.

namespace BelsaRio.Core
{
    /// <summary>Running total and mean of the values added.</summary>
    public class AverageHelper
    {
        private int count;

        public double Total { get; private set; }

        /// <summary>The mean of the entries, 0 when there are none.</summary>
        public double Average
        {
            get { return count == 0 ? 0 : Total / count; }
        }

        public void AddEntry(double value)
        {
            Total += value;
            count++;
        }
    }
}
