namespace BelsaRio.Models
{
    /// <summary>
    /// A lane's membership of a lane group, kept in the LaneConfiguration table as a row with
    /// StopPos -1 (StartPos holds the group number, LaneName the group name).
    /// </summary>
    public class LaneGroupConfiguration
    {
        public int LaneNo { get; set; }
        public int GroupNumber { get; set; }
        public string GroupName { get; set; }
    }
}
