/*
 * Abstract base carrying the project, import, optional lane group and name for lane configuration
 * types.
 */
namespace BelsaRio.StatsAnalyzer.Models.Configuration
{
    public abstract class LaneConfigurationBase
    {
        public int ProjectId { get; set; }
        public int ImportId { get; set; }
        public int? LaneGroupId { get; set; }
        public string Name { get; set; }
    }
}
