namespace BelsaRio.Models.Comm
{
    /// <summary>
    /// A generic radar version. It holds the verision information for the radar regardless of model
    /// </summary>
    public class GenericRadarVersion
    {
        /// <summary>Major version</summary>
        private int _buildMajor;

        /// <summary>Minor Version</summary>
        private int _buildMinor;

        /// <summary>Revision number</summary>
        private int _buildRev;

        /// <summary>
        /// Create a new GenericRadarVersion with only the BuildRev
        /// </summary>
        /// <param name="BuildRev">BuildRev</param>
        public GenericRadarVersion(int BuildRev)
        {
            // Both set to zero so ToString prints only the revision and comparisons treat this as
            // version 0.0.rev.
            _buildMajor = _buildMinor = 0;
            _buildRev = BuildRev;
        }

        /// <summary>
        /// Create a new GenericRadarVersion
        /// </summary>
        /// <param name="BuildMajor">BuildMajor</param>
        /// <param name="BuildMinor">BuildMinor</param>
        /// <param name="BuildRev">BuildRev</param>
        public GenericRadarVersion(int BuildMajor, int BuildMinor, int BuildRev)
        {
            _buildMajor = BuildMajor;
            _buildMinor = BuildMinor;
            _buildRev = BuildRev;
        }

        /// <summary>Overridden to object function</summary>
        /// <returns>String of the version</returns>
        public override string ToString()
        {
            // A zero major part is shown as the revision alone, so 0.2.15 prints as "15".
            if (_buildMajor != 0) return $"{_buildMajor}.{_buildMinor}.{_buildRev}";

            return $"{_buildRev}";
        }

        /// <summary>Implicit cast to int type</summary>
        /// <param name="v">Version</param>
        public static implicit operator int(GenericRadarVersion v)
        {
            // Only the revision survives the cast; 2.1.7 and 3.0.7 both give 7.
            return v._buildRev;
        }

        /// <summary>Overridden equals function</summary>
        /// <param name="x">Version x</param>
        /// <param name="y">Version y</param>
        /// <returns>True if the versions are identical</returns>
        public static bool operator ==(GenericRadarVersion x, GenericRadarVersion y)
        {
            // Fields are read from both sides, so a null operand throws.
            if ((x._buildMajor == y._buildMajor) && (x._buildMinor == y._buildMinor) && (x._buildRev == y._buildRev))
            {
                return true;
            }
            return false;
        }

        /// <summary>Overridden not equals function</summary>
        /// <param name="x">Version x</param>
        /// <param name="y">Version y</param>
        /// <returns>True if the versions are not identical</returns>
        public static bool operator !=(GenericRadarVersion x, GenericRadarVersion y)
        {
            if ((x._buildMajor == y._buildMajor) && (x._buildMinor == y._buildMinor) && (x._buildRev == y._buildRev))
            {
                return false;
            }
            return true;
        }

        /// <summary>Overridden greater than</summary>
        /// <param name="x">Version x</param>
        /// <param name="y">Version y</param>
        /// <returns>True if x is greater than y</returns>
        public static bool operator >(GenericRadarVersion x, GenericRadarVersion y)
        {
            // Compares major, then minor, then revision: 2.0.1 is greater than 1.9.99.
            if (x._buildMajor > y._buildMajor)
            {
                return true;
            }
            if (x._buildMajor == y._buildMajor)
            {
                if (x._buildMinor > y._buildMinor)
                {
                    return true;
                }
                if ((x._buildMinor == y._buildMinor) && (x._buildRev > y._buildRev))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>Overridden less than function</summary>
        /// <param name="x">Version x</param>
        /// <param name="y">Version y</param>
        /// <returns>True if x is less than y</returns>
        public static bool operator <(GenericRadarVersion x, GenericRadarVersion y)
        {
            // Less than is defined as not equal and not greater, keeping it consistent with the
            // two operators above.
            if ((x != y) && (!(x > y)))
                return true;
            return false;
        }
    }
}
