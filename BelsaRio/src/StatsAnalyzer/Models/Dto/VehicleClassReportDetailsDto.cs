/*
 * One vehicle class row for the report: class number, size limit, vehicles counted and their
 * recorded percentage.
 */
namespace BelsaRio.StatsAnalyzer.Models.Dto
{
    public class VehicleClassReportDetailsDto
    {
        public string Name { get; set; }
        public int ClassNo { get; set; }
        public int SizeLimit { get; set; }
        public int Count { get; set; }
        public double PercentageRecorded { get; set; }
    }
}
