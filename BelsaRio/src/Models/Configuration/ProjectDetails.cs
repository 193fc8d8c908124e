/*
 * Plain data holder with six settable project fields (identifier, name, creation time, serial
 * number, speed limit, notes) and no logic.
 */
using System;

namespace BelsaRio.Models.Configuration
{
    public class ProjectDetails
    {
        public Int32 ProjectId { get; set; }
        public String Name { get; set; }
        public DateTime Created { get; set; }
        public Int32 SerialNumber { get; set; }
        /// <summary>
        /// Not nullable, unlike SpeedLimit on Project and ProjectModel, so an unset limit reads as
        /// 0.
        /// </summary>
        public Int32 SpeedLimit { get; set; }
        public String ProjectNotes { get; set; }
    }
}
