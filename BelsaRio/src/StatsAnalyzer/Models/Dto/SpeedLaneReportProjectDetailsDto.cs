/*
 * Project-level summary of a speed survey for a report header: location, speed limit, survey
 * window, peak periods, overall counts and speeds, and per-weekday figures for vehicles over the
 * limit.
 */
namespace BelsaRio.StatsAnalyzer.Models.Dto
{
    using System;

    public class SpeedLaneReportProjectDetailsDto : IReportDto
    {
        public string Name { get; set; }
        public string Location { get; set; }
        /// <summary>
        /// Held as short, while the speeds in the report models are int, decimal or double, so
        /// comparisons mix numeric types.
        /// </summary>
        public short SpeedLimit { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        /// <summary>
        /// Peaks are stored as text, so their format is whatever the code filling this object
        /// writes.
        /// </summary>
        public string AmPeak { get; set; }
        public string PmPeak { get; set; }
        public int TotalCount { get; set; }
        public double AverageSpeed { get; set; }
        public double MaxSpeed { get; set; }
        public double EightyFifthPercentCount { get; set; }
        public double EightyFifthPercentSpeed { get; set; }
        public int Aadt { get; set; }
        /// <summary>
        /// These averages are strings, unlike the numeric totals above, so arithmetic on them needs
        /// parsing first.
        /// </summary>
        public string AverageCountFiveDay { get; set; }
        public string AverageCountSevenDay { get; set; }
        public string AverageCountAmPeakFiveDay { get; set; }
        public string AverageCountPmPeakFiveDay { get; set; }
        public string AverageCountAmPeakSevenDay { get; set; }
        public string AverageCountPmPeakSevenDay { get; set; }
        /// <summary>
        /// Three blocks of seven weekday fields, Monday to Sunday, for CountOverLimit,
        /// PercentOverLimit and AvgSpeeder; a new per-day metric needs all seven fields.
        /// </summary>
        public double CountOverLimitMonday { get; set; }
        public double CountOverLimitTuesday { get; set; }
        public double CountOverLimitWednesday { get; set; }
        public double CountOverLimitThursday { get; set; }
        public double CountOverLimitFriday { get; set; }
        public double CountOverLimitSaturday { get; set; }
        public double CountOverLimitSunday { get; set; }
        public double PercentOverLimitMonday { get; set; }
        public double PercentOverLimitTuesday { get; set; }
        public double PercentOverLimitWednesday { get; set; }
        public double PercentOverLimitThursday { get; set; }
        public double PercentOverLimitFriday { get; set; }
        public double PercentOverLimitSaturday { get; set; }
        public double PercentOverLimitSunday { get; set; }
        public double AvgSpeederMonday { get; set; }
        public double AvgSpeederTuesday { get; set; }
        public double AvgSpeederWednesday { get; set; }
        public double AvgSpeederThursday { get; set; }
        public double AvgSpeederFriday { get; set; }
        public double AvgSpeederSaturday { get; set; }
        public double AvgSpeederSunday { get; set; }
    }
}
