using System;

namespace BelsaRio.Models.Configuration
{
    /// <summary>
    /// Access to a project model
    /// </summary>
    public class Project : IDomain
    {
        /// <summary>Is this a favorite project?</summary>
        public bool IsFavorite { get; set; }

        /// <summary>The Associated Radar Serial number</summary>
        public int? AssociatedRadarSerial { get; set; }

        /// <summary>The Speed Limit</summary>
        public int? SpeedLimit { get; set; }

        /// <summary>The ID</summary>
        public int Id { get; set; }

        /// <summary>The Name</summary>
        public string Name { get; set; }

        /// <summary>The Date</summary>
        public DateTime Date { get; set; }

        /// <summary>The In count</summary>
        public int InCount { get; set; }

        /// <summary>The Out count</summary>
        public int OutCount { get; set; }

        /// <summary>The Cross Fire count</summary>
        public int CrossFireCount { get; set; }

        /// <summary>The Speed Lane count</summary>
        public int SpeedLaneCount { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public Project()
        {
        }
    }
}
