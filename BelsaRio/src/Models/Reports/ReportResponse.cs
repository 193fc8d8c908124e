/*
 * Empty serializable base class for report responses. It adds no state of its own.
 */
using System;

namespace BelsaRio.Models.Reports
{
    [Serializable()]
    public class ReportResponse
    {
        public ReportResponse()
            : base()
        {
        }
    }
}
