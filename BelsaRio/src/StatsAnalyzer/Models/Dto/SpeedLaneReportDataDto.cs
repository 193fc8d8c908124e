/*
 * One time bucket of speed statistics keyed by RoundedDate; AverageSpeed is an int here, unlike
 * the decimal in LaneReportDetailsDto.
 */
namespace BelsaRio.StatsAnalyzer.Models.Dto
{
    using System;

    public class SpeedLaneReportDataDto : IReportDto
    {
        public DateTime RoundedDate { get; set; }
        public int MaxSpeed { get; set; }
        public int Count { get; set; }
        public int AverageSpeed { get; set; }
        public int EightyFifthPercentSpeed { get; set; }
        public int SpeederPercentage { get; set; }
    }
}
