/*
 * Declares an empty serializable class with only a parameterless constructor.
 */
using System;

namespace BelsaRio.Models.Reports
{
    [Serializable]
	public class Violators
	{
        #region constructor

		public Violators()
        {
        }
        #endregion
        }
}
