using BelsaRio.StatsAnalyzer.Models.Configuration;

namespace BelsaRio.Models
{
    /// <summary>
    /// One lane of a lane radar: its number, its range from the radar (StartPos to EndPos) and its
    /// name. Stored in the LaneConfiguration table (rows with StopPos > 0).
    /// </summary>
    public class LaneConfiguration : LaneConfigurationBase
    {
        public int LaneNo { get; set; }
        public double StartPos { get; set; }
        public double EndPos { get; set; }
        public int ImportID { get => ImportId; set => ImportId = value; }
        public string NameStr { get => Name; set => Name = value; }
        public string NoStr => LaneNo.ToString();
        public string LaneName => string.IsNullOrEmpty(NameStr) ? NoStr : NameStr;
        public string NoNameKey => NoStr + ":" + NameStr;
        public int Key => LaneNo;
    }
}
