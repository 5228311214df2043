// Stand-in for Xamarin.Forms.GoogleMaps: a map position.
namespace Xamarin.Forms.GoogleMaps
{
    public struct Position
    {
        public double Latitude { get; }
        public double Longitude { get; }

        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }
    }
}
