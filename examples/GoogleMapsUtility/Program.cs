// Items into a GridBasedAlgorithm behind a PreCachingAlgorithmDecorator, their clusters at two zoom levels;
// then a marker collection on a map, and a tap on one of its markers.
using System;
using System.Linq;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Runtime;
using Com.Google.Maps.Android;
using Com.Google.Maps.Android.Clustering;
using Com.Google.Maps.Android.Clustering.Algo;

/// <summary>
/// A cluster item must be a Java object, hence Java.Lang.Object; clustering reads Position, and
/// Title only feeds the printed names.
/// </summary>
class Salon : Java.Lang.Object, IClusterItem
{
    public Salon(string title, double latitude, double longitude)
    {
        Title = title;
        Position = new LatLng(latitude, longitude);
    }

    public LatLng Position { get; }
    public string Title { get; }
    public string Snippet => null;
}

class SayWhichSalon : Java.Lang.Object, GoogleMap.IOnMarkerClickListener
{
    public bool OnMarkerClick(Marker marker)
    {
        Console.WriteLine($"Tapped {marker.Title}");
        // Returning true marks the click as handled, so the map skips its default response to a
        // marker tap.
        return true;
    }
}

static class Program
{
    static void Main()
    {
        // The decorator wraps the grid algorithm and caches the clusters it computes for each zoom
        // level.
        var algorithm = new PreCachingAlgorithmDecorator(new GridBasedAlgorithm());
        algorithm.AddItems(new[]
        {
            new Salon("Mitte", 52.5200, 13.4050),
            new Salon("Kreuzberg", 52.4990, 13.4030),
            new Salon("Prenzlauer Berg", 52.5390, 13.4240),
            new Salon("Hamburg", 53.5510, 9.9940),
            new Salon("Munich", 48.1370, 11.5750),
        });
        foreach (var zoom in new[] { 4.0, 9.0 })
        {
            Console.WriteLine($"Clusters at zoom {zoom}:");
            // GetClusters yields untyped Java objects; JavaCast wraps each one as an ICluster,
            // whose Size, Position and Items then call into Java. The largest clusters print
            // first.
            foreach (var cluster in algorithm.GetClusters(zoom).Cast<Java.Lang.Object>().Select(c => c.JavaCast<ICluster>()).OrderByDescending(c => c.Size))
                Console.WriteLine($"  {cluster.Size} at {cluster.Position.Latitude:F2}, {cluster.Position.Longitude:F2}: " +
                    string.Join(", ", cluster.Items.Cast<IClusterItem>().Select(s => s.Title).OrderBy(t => t)));
        }

        var map = new GoogleMap();
        // A listener set on a MarkerManager collection receives taps only on markers added to that
        // collection.
        var salons = new MarkerManager(map).NewCollection("salons");
        salons.SetOnMarkerClickListener(new SayWhichSalon());
        salons.AddMarker(new MarkerOptions().SetPosition(new LatLng(53.5510, 9.9940)).SetTitle("Hamburg"));
        var mitte = salons.AddMarker(new MarkerOptions().SetPosition(new LatLng(52.5200, 13.4050)).SetTitle("Mitte"));
        map.SendMarkerClick(mitte);
    }
}
