/*
 * Holds a view's name, start and end dates, comment and export file as plain settable properties,
 * with no checks.
 */
using System;

namespace BelsaRio.Models.Configuration
{
    public class HRDataViewBase
    {
        public string Name { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string Comment { get; set; }
        public string ExportFile { get; set; }
    } //*** class definition ***
}
