// Stand-in for the Java side of Google Play Services maps: LatLng (a value), MarkerOptions, Marker and a plain
// GoogleMap that takes taps on markers. What a user would see of the map, a marker shown, hidden or removed and an info
// window, prints a line.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace JavaSide
{
    [JavaClass("com/google/android/gms/maps/model/LatLng")]
    internal sealed class LatLng : JObject
    {
        public LatLng(double latitude, double longitude)
        {
            Latitude = Math.Max(-90, Math.Min(90, latitude));
            Longitude = -180 <= longitude && longitude < 180 ? longitude : ((longitude - 180) % 360 + 360) % 360 - 180;
        }

        public double Latitude { get; }
        public double Longitude { get; }

        public override bool Equals(object obj) => obj is LatLng other && other.Latitude == Latitude && other.Longitude == Longitude;
        public override int GetHashCode() => HashCode.Combine(Latitude, Longitude);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "lat/lng: ({0},{1})", Latitude, Longitude);
    }

    [JavaClass("com/google/android/gms/maps/model/MarkerOptions")]
    internal sealed class MarkerOptions : JObject
    {
        public LatLng Position { get; set; } = new LatLng(0, 0);
        public string Title { get; set; }
        public string Snippet { get; set; }
        public bool Visible { get; set; } = true;

        // The icon (a bitmap in the real library): its text and background colour.
        public string IconText { get; set; }
        public int IconColor { get; set; }
    }

    [JavaClass("com/google/android/gms/maps/model/Marker")]
    internal sealed class Marker : JObject
    {
        readonly GoogleMap map;
        readonly MarkerOptions options;

        public Marker(GoogleMap map, MarkerOptions options)
        {
            this.map = map;
            this.options = options;
            Visible = options.Visible;
        }

        public string Title => options.Title;
        public string Snippet => options.Snippet;
        public bool Visible { get; private set; }

        public void SetVisible(bool visible)
        {
            if (visible != Visible && map.Markers.Contains(this))
                Console.WriteLine($"Map: marker {this} {(visible ? "shown" : "hidden")}");
            Visible = visible;
        }

        public void Remove()
        {
            if (map.Markers.Remove(this))
                Console.WriteLine($"Map: marker {this} removed");
        }

        public override string ToString() => options.Title != null
            ? $"\"{options.Title}\""
            : $"[{options.IconText} #{options.IconColor & 0xFFFFFF:X6}]";
    }

    [JavaClass("com/google/android/gms/maps/GoogleMap")]
    internal sealed class GoogleMap : JObject
    {
        public List<Marker> Markers { get; } = new List<Marker>();
        public JObject MarkerClickListener { get; set; }

        public Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker(this, options);
            Markers.Add(marker);
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "Map: marker {0} at {1:F4}, {2:F4}{3}",
                marker, options.Position.Latitude, options.Position.Longitude, marker.Visible ? "" : " (hidden)"));
            return marker;
        }

        // A tap on a shown marker: its listener may consume it, else the marker's info window opens.
        public bool Click(Marker marker)
        {
            if (!marker.Visible || !Markers.Contains(marker))
                return false;
            if (MarkerClickListener != null && (bool)Jvm.Call(MarkerClickListener, "onMarkerClick.(Lcom/google/android/gms/maps/model/Marker;)Z", marker))
                return true;
            if (marker.Title != null)
                Console.WriteLine($"Map: info window {marker}{(marker.Snippet == null ? "" : ": " + marker.Snippet)}");
            return false;
        }
    }
}
