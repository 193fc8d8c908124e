namespace BelsaRio.Models.Configuration
{
    /// <summary>
    /// Marks a domain object (Project).
    /// </summary>
    public interface IDomain
    {
    }
}
