/*
 * Bundles a whole speed lane report: project summary, vehicle class breakdown, hourly and daily
 * interval series sharing one row type, and the lane definitions.
 */
namespace BelsaRio.StatsAnalyzer.Models.Dto
{
    using System.Collections.Generic;

    public class SpeedLaneReportDto
    {
        public SpeedLaneReportProjectDetailsDto SpeedLaneReportProjectDetails { get; set; }
        public IEnumerable<VehicleClassReportDetailsDto> VehicleClasses { get; set; }
        public IEnumerable<SpeedLaneReportDataDto> HourlyIntervalData { get; set; }
        public IEnumerable<SpeedLaneReportDataDto> DailyIntervalData { get; set; }
        public IEnumerable<LaneReportDetailsDto> LaneDefinitions { get; set; }
    }
}
