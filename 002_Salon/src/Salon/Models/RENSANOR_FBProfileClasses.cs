/*
 * Small data shapes for profile parts: a picture wrapping a URL and a silhouette flag, a cover
 * image with a vertical offset, a minimum age, and a device OS.
 */
namespace Salon.Models
{
    public class RENSANORPicture
    {
        public RENSANORData Data { get; set; }
    }

    public class RENSANORData
    {
        public bool IsSilhouette { get; set; }
        public string Url { get; set; }
    }

    public class RENSANORCover
	{
		public string Id { get; set; }
		public int OffsetY { get; set; }
		public string Source { get; set; }
	}
    public class RENSANORAgeRange
	{
		public int Min { get; set; }
	}

	public class RENSANORDevice
	{
		public string Os { get; set; }
	}
}
