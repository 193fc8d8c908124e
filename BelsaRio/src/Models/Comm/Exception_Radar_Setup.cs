using System;

namespace BelsaRio.Models.Comm
{
    /// <summary>
    /// This exception class is thrown when there are any errors in radar configuration
    /// </summary>
    public class Exception_Radar_Setup : Exception
    {
        /// <summary>
        /// Constructor for exception class.
        /// </summary>
        /// <param name="msg">Exception Message</param>
        public Exception_Radar_Setup(string msg)
            : base(msg)
        {

        }
    }
}
