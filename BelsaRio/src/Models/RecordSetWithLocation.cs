using System.Collections.Generic;

namespace BelsaRio.Models
{
    /// <summary>
    /// The record sets read from a radar data file between two location or settings changes, with
    /// the location (Lat/Lon as the radar stores them) and the radar variables in force.
    /// </summary>
    public class RecordSetWithLocation
    {
        public int? Lat { get; set; }
        public int? Lon { get; set; }
        public recSetInFlash[] Records { get; set; }
        public Dictionary<string, object> Variables { get; } = new Dictionary<string, object>();
    }
}
