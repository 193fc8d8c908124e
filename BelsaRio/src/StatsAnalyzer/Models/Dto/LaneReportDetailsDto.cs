/*
 * One lane's summary row in a speed report: name, number, vehicle count, average, 85th-percentile
 * and maximum speeds, and speeder percentage.
 */
namespace BelsaRio.StatsAnalyzer.Models.Dto
{
    public class LaneReportDetailsDto
    {
        public string Name { get; set; }
        public string Number { get; set; }
        public int Count { get; set; }
        public decimal AverageSpeed { get; set; }
        public int SpeederPercentage { get; set; }
        public int EightyFifthPercentSpeed { get; set; }
        public int MaxSpeed { get; set; }
    }
}
