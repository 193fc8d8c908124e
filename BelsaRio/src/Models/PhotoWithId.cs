using System;

namespace BelsaRio.Models
{
    /// <summary>
    /// A photo from the RadarPhotos table.
    /// </summary>
    public class PhotoWithId
    {
        public int PhotoID { get; set; }
        public DateTime CaptureTime { get; set; }
        public byte[] ImageBytes { get; set; }
    }
}
