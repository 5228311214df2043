/*
 * Checks the map clustering library against four places: three close together in Berlin and one in
 * Munich. A grid algorithm groups them by zoom level, a caching decorator wraps it, and a renderer
 * turns the resulting clusters into markers in the cluster manager's marker collections. Each test
 * builds its own algorithm, map and manager, so no state is shared between tests. The Sizes helper
 * reduces a set of clusters to their sizes so the asserts do not depend on order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Runtime;
using Com.Google.Maps.Android.Clustering;
using Com.Google.Maps.Android.Clustering.Algo;
using Com.Google.Maps.Android.Clustering.View;
using Xunit;

namespace FrontEnd.Tests
{
    public class ClusteringTests
    {
        /// <summary>
        /// A minimal cluster item with no snippet; it derives from Java.Lang.Object because it
        /// implements a Java interface and is passed into the algorithms' Java collections.
        /// </summary>
        class Place : Java.Lang.Object, IClusterItem
        {
            public Place(string title, double latitude, double longitude)
            {
                Title = title;
                Position = new LatLng(latitude, longitude);
            }

            public LatLng Position { get; }
            public string Title { get; }
            public string Snippet => null;
        }

        // Three salons in Berlin, within a few hundred metres, and one in Munich.
        static Place[] Places() => new[]
        {
            new Place("Mitte", 52.5200, 13.4050),
            new Place("Alexanderplatz", 52.5215, 13.4110),
            new Place("Hackescher Markt", 52.5225, 13.4020),
            new Place("Munich", 48.1370, 11.5750),
        };

        /// <summary>
        /// JavaCast is used on each element rather than a C# cast, and sizes are sorted largest
        /// first, so {3, 1} compares equal whatever order the algorithm returns the clusters in.
        /// </summary>
        static int[] Sizes(ICollection clusters) =>
            clusters.Cast<Java.Lang.Object>().Select(c => c.JavaCast<ICluster>().Size).OrderByDescending(s => s).ToArray();

        [Fact]
        public void TheGridGroupsItemsThatShareACellAtTheZoomLevel()
        {
            var grid = new GridBasedAlgorithm();
            grid.AddItems(Places());

            // At zoom 2 one cell holds Berlin and Munich together; at zoom 10 a cell holds only
            // the three Berlin places, which leaves Munich alone.
            Assert.Equal(new[] { 4 }, Sizes(grid.GetClusters(2)));
            Assert.Equal(new[] { 3, 1 }, Sizes(grid.GetClusters(10)));

            // Raising the distance coarsens the grid enough that, at zoom 10, Munich shares a cell
            // with Berlin again.
            grid.MaxDistanceBetweenClusteredItems = 20000;
            Assert.Equal(new[] { 4 }, Sizes(grid.GetClusters(10)));
        }

        /// <summary>
        /// Records every zoom the decorator asks of the wrapped grid, so a test can tell which
        /// levels were computed and which came from the cache.
        /// </summary>
        class CountingGrid : GridBasedAlgorithm
        {
            public readonly List<double> Zooms = new List<double>();

            public override ICollection GetClusters(double zoom)
            {
                Zooms.Add(zoom);
                return base.GetClusters(zoom);
            }
        }

        [Fact]
        public void TheDecoratorKeepsTheClustersOfAZoomLevelAndComputesTheLevelsNextToIt()
        {
            var grid = new CountingGrid();
            var algorithm = new PreCachingAlgorithmDecorator(grid);
            algorithm.AddItems(Places());

            var clusters = algorithm.GetClusters(10);
            // A single request at zoom 10 computes level 10 itself and then precomputes levels 11
            // and 9.
            Assert.Equal(new[] { 10.0, 11.0, 9.0 }, grid.Zooms);

            // Zoom 10.6 is served from the level-10 cache with no new grid call; the request at 11
            // adds only 12, because 10 and 11 are already cached.
            Assert.Same(clusters, algorithm.GetClusters(10.6));
            algorithm.GetClusters(11);
            Assert.Equal(new[] { 10.0, 11.0, 9.0, 12.0 }, grid.Zooms);
        }

        [Fact]
        public void AnItemRemovedThroughTheDecoratorIsGoneFromTheNextClusters()
        {
            var algorithm = new PreCachingAlgorithmDecorator(new GridBasedAlgorithm());
            var places = Places();
            algorithm.AddItems(places);
            Assert.Equal(new[] { 3, 1 }, Sizes(algorithm.GetClusters(10)));

            // The first request cached level 10 as {3, 1}, so the {3} asserted below shows that
            // removing an item through the decorator discards its cached clusters.
            algorithm.RemoveItem(places[3]);

            Assert.Equal(new[] { 3 }, Sizes(algorithm.GetClusters(10)));
            Assert.Equal(3, algorithm.Items.Count);
        }

        class TitledRenderer : DefaultClusterRenderer
        {
            public TitledRenderer(GoogleMap map, ClusterManager manager) : base(null, map, manager)
            {
            }

            protected override void OnBeforeClusterRendered(ICluster cluster, MarkerOptions options)
            {
                // Sets the title the cluster marker is created with; the renderer test reads it
                // back as "3 salons" and "4 salons".
                options.SetTitle(cluster.Size + " salons");
            }
        }

        class ClusterTaps : Java.Lang.Object, ClusterManager.IOnClusterClickListener
        {
            public readonly List<int> Sizes = new List<int>();

            public bool OnClusterClick(ICluster cluster)
            {
                Sizes.Add(cluster.Size);
                // Returning true marks the tap as handled, which SendMarkerClick passes back to
                // the test.
                return true;
            }
        }

        [Fact]
        public void ATapOnAClusterMarkerGoesToTheRenderersClusterClickListener()
        {
            var map = new GoogleMap();
            var manager = new ClusterManager(null, map);
            // With MinClusterSize 2, the one-place Munich cluster is drawn as an item marker, so
            // only the Berlin cluster gets a cluster marker, which Single below relies on.
            var renderer = new DefaultClusterRenderer(null, map, manager) { MinClusterSize = 2 };
            var taps = new ClusterTaps();
            renderer.SetOnClusterClickListener(taps);
            // OnAdd connects the renderer's click handling to the manager's collections; the
            // simulated tap below depends on this step.
            renderer.OnAdd();
            var grid = new GridBasedAlgorithm();
            grid.AddItems(Places());
            renderer.OnClustersChanged(grid.GetClusters(10));

            Assert.True(map.SendMarkerClick(manager.ClusterMarkerCollection.Markers.Single()));
            Assert.Equal(new[] { 3 }, taps.Sizes);
        }

        [Fact]
        public void TheRendererShowsOneMarkerPerClusterAndOnePerItemOfASmallCluster()
        {
            var map = new GoogleMap();
            var manager = new ClusterManager(null, map);
            var renderer = new TitledRenderer(map, manager) { MinClusterSize = 2 };
            var grid = new GridBasedAlgorithm();
            var places = Places();
            grid.AddItems(places);

            renderer.OnClustersChanged(grid.GetClusters(10));

            // At zoom 10 the three Berlin places share one titled cluster marker, while Munich,
            // being below MinClusterSize, gets an item marker that GetMarker maps back to its
            // place.
            Assert.Equal(new[] { "3 salons" }, manager.ClusterMarkerCollection.Markers.Select(m => m.Title));
            Assert.Equal(new[] { "Munich" }, manager.MarkerCollection.Markers.Select(m => m.Title));
            Assert.Same(manager.MarkerCollection.Markers.Single(), renderer.GetMarker(places[3]));

            // At zoom 2 all four places join one cluster, so the Munich item marker is removed
            // rather than left beside the cluster marker.
            renderer.OnClustersChanged(grid.GetClusters(2));

            Assert.Equal(new[] { "4 salons" }, manager.ClusterMarkerCollection.Markers.Select(m => m.Title));
            Assert.Empty(manager.MarkerCollection.Markers);
        }
    }
}
