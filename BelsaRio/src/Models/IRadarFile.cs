namespace BelsaRio.Models
{
    /// <summary>
    /// Where the radar's statistics pages are written as they are read (RadarFile).
    /// </summary>
    public interface IRadarFile
    {
        bool SaveChunk(byte[] buf, int len);
    }
}
