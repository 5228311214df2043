/*
 * Checks that a marker manager routes map taps to the listener of the named collection that holds
 * the tapped marker, and that each collection id can be used only once.
 */
using System.Collections.Generic;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Com.Google.Maps.Android;
using Xunit;

namespace FrontEnd.Tests
{
    public class MarkerManagerTests
    {
        class Taps : Java.Lang.Object, GoogleMap.IOnMarkerClickListener
        {
            public readonly List<string> Seen = new List<string>();

            public bool OnMarkerClick(Marker marker)
            {
                Seen.Add(marker.Title);
                // Records the title and returns true, so the tap counts as handled.
                return true;
            }
        }

        static MarkerOptions At(string title, double latitude, double longitude) =>
            new MarkerOptions().SetPosition(new LatLng(latitude, longitude)).SetTitle(title);

        [Fact]
        public void AMarkerTapGoesToTheListenerOfTheCollectionThatOwnsTheMarker()
        {
            var map = new GoogleMap();
            var markers = new MarkerManager(map);
            var shops = markers.NewCollection("shops");
            var salons = markers.NewCollection("salons");
            var shopTaps = new Taps();
            var salonTaps = new Taps();
            shops.SetOnMarkerClickListener(shopTaps);
            salons.SetOnMarkerClickListener(salonTaps);
            shops.AddMarker(At("Shop", 52.50, 13.40));
            var salon = salons.AddMarker(At("Salon", 52.52, 13.41));

            // The map passes the tap to the manager, which finds the salons collection as the
            // owner; the shops listener never sees it.
            Assert.True(map.SendMarkerClick(salon));
            Assert.Equal(new[] { "Salon" }, salonTaps.Seen);
            Assert.Empty(shopTaps.Seen);

            Assert.True(markers.Remove(salon));
            Assert.Empty(salons.Markers);
            // After removal no collection owns the marker, so the tap is reported as not handled;
            // the same happens for a marker in an unnamed collection that has no listener.
            Assert.False(markers.OnMarkerClick(salon));
            Assert.False(map.SendMarkerClick(markers.NewCollection().AddMarker(At("No listener", 52.53, 13.42))));
        }

        [Fact]
        public void ACollectionIdCanBeTakenOnlyOnce()
        {
            var markers = new MarkerManager(new GoogleMap());
            var salons = markers.NewCollection("salons");

            // Asking for a second collection under an id already in use throws, and the first
            // collection stays registered under that id.
            Assert.Throws<Java.Lang.IllegalArgumentException>(() => markers.NewCollection("salons"));
            Assert.Same(salons, markers.GetCollection("salons"));
        }
    }
}
