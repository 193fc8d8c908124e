using System;

namespace BelsaRio.Models
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Whole seconds from 1970-01-01 00:00 to dt, the time taken as it stands (no zone conversion).
        /// </summary>
        public static long ToEpoch(this DateTime dt)
        {
            return (long)(dt - new DateTime(1970, 1, 1)).TotalSeconds;
        }
    }
}
