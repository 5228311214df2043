// Stand-in for the Java side of the maps utility's clustering (com.google.maps.android.clustering): the grid
// algorithm, its clusters, the pre-caching decorator and the cluster manager, written from the binding's calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace JavaSide
{
    // Items bucketed into the cells of a square grid laid over the world map at a zoom level. A cell is
    // MaxDistanceBetweenClusteredItems screen pixels wide (the world is 256 << zoom pixels wide); a cluster sits at
    // the centre of its cell.
    [JavaClass("com/google/maps/android/clustering/algo/GridBasedAlgorithm", "com/google/maps/android/clustering/algo/Algorithm")]
    internal sealed class GridBasedAlgorithm : JObject
    {
        readonly JHashSet items = new JHashSet();
        int gridSize = 100;

        public override object Invoke(string encodedMember, object[] args)
        {
            switch (encodedMember)
            {
                case "addItem.(Lcom/google/maps/android/clustering/ClusterItem;)V":
                    items.Items.Add(args[0]);
                    return null;
                case "addItems.(Ljava/util/Collection;)V":
                    foreach (var item in ((JCollection)args[0]).Items.ToArray())
                        items.Items.Add(item);
                    return null;
                case "removeItem.(Lcom/google/maps/android/clustering/ClusterItem;)V":
                    items.Items.Remove(args[0]);
                    return null;
                case "clearItems.()V":
                    items.Items.Clear();
                    return null;
                case "getItems.()Ljava/util/Collection;":
                    return items;
                case "getMaxDistanceBetweenClusteredItems.()I":
                    return gridSize;
                case "setMaxDistanceBetweenClusteredItems.(I)V":
                    gridSize = (int)args[0];
                    return null;
                case "getClusters.(D)Ljava/util/Set;":
                    return Clusters((double)args[0]);
                default:
                    return base.Invoke(encodedMember, args);
            }
        }

        JHashSet Clusters(double zoom)
        {
            var cells = (long)Math.Ceiling(256 * Math.Pow(2, zoom) / gridSize);
            var clusters = new Dictionary<long, StaticCluster>();
            foreach (var item in items.Items.ToArray())
            {
                var (x, y) = Mercator.ToPoint((LatLng)Jvm.Call(item, StaticCluster.GetPosition), cells);
                var cell = (long)(cells * Math.Floor(x) + Math.Floor(y));
                if (!clusters.TryGetValue(cell, out var cluster))
                    clusters[cell] = cluster = new StaticCluster(Mercator.ToLatLng(Math.Floor(x) + .5, Math.Floor(y) + .5, cells));
                cluster.Items.Items.Add(item);
            }
            return new JHashSet(clusters.Values);
        }
    }

    // The spherical Mercator projection onto a square world of `size` units a side.
    internal static class Mercator
    {
        public static (double x, double y) ToPoint(LatLng position, double size)
        {
            var sin = Math.Sin(position.Latitude * Math.PI / 180);
            var y = 0.5 * Math.Log((1 + sin) / (1 - sin)) / -(2 * Math.PI) + .5;
            return ((position.Longitude / 360 + .5) * size, y * size);
        }

        public static LatLng ToLatLng(double x, double y, double size) =>
            new LatLng(90 - 360 * Math.Atan(Math.Exp(-(.5 - y / size) * 2 * Math.PI)) / Math.PI, (x / size - .5) * 360);
    }

    // A cluster: a position and its items. Equal when both are.
    [JavaClass("com/google/maps/android/clustering/algo/StaticCluster", "com/google/maps/android/clustering/Cluster")]
    internal sealed class StaticCluster : JObject
    {
        public const string GetPosition = "getPosition.()Lcom/google/android/gms/maps/model/LatLng;";

        public StaticCluster(LatLng center)
        {
            Center = center;
        }

        public LatLng Center { get; }
        public JArrayList Items { get; } = new JArrayList();

        public override object Invoke(string encodedMember, object[] args)
        {
            switch (encodedMember)
            {
                case GetPosition:
                    return Center;
                case "getItems.()Ljava/util/Collection;":
                    return Items;
                case "getSize.()I":
                    return Items.Items.Count;
                default:
                    return base.Invoke(encodedMember, args);
            }
        }

        public override bool Equals(object obj) => obj is StaticCluster other && other.Center.Equals(Center) && other.Items.Items.SequenceEqual(Items.Items);
        public override int GetHashCode() => Center.GetHashCode() + Items.Items.Count;
        public override string ToString() => $"StaticCluster{{mCenter={Center}, mItems.size={Items.Items.Count}}}";
    }

    // Another algorithm's clusters, kept per whole zoom level; asking for a level also computes the levels next to
    // it (the Java library does that on background threads; here it happens at once). A change of the items or of
    // the distance clears what was kept.
    [JavaClass("com/google/maps/android/clustering/algo/PreCachingAlgorithmDecorator", "com/google/maps/android/clustering/algo/Algorithm")]
    internal sealed class PreCachingAlgorithmDecorator : JObject
    {
        readonly JObject algorithm;
        /// <summary>
        /// Every zoom level asked for stays here until the next change of items or distance,
        /// whereas the Java library keeps its levels in an LruCache that holds only five.
        /// </summary>
        readonly Dictionary<int, object> cache = new Dictionary<int, object>();

        public PreCachingAlgorithmDecorator(JObject algorithm)
        {
            this.algorithm = algorithm;
        }

        public override object Invoke(string encodedMember, object[] args)
        {
            switch (encodedMember)
            {
                case "getItems.()Ljava/util/Collection;":
                case "getMaxDistanceBetweenClusteredItems.()I":
                    return Jvm.Call(algorithm, encodedMember, args);
                case "addItem.(Lcom/google/maps/android/clustering/ClusterItem;)V":
                case "addItems.(Ljava/util/Collection;)V":
                case "removeItem.(Lcom/google/maps/android/clustering/ClusterItem;)V":
                case "clearItems.()V":
                case "setMaxDistanceBetweenClusteredItems.(I)V":
                    Jvm.Call(algorithm, encodedMember, args);
                    lock (cache)
                        cache.Clear();
                    return null;
                case "getClusters.(D)Ljava/util/Set;":
                    var zoom = (int)(double)args[0];
                    var clusters = ClustersAt(zoom);
                    foreach (var next in new[] { zoom + 1, zoom - 1 })
                        if (!IsCached(next))
                            Jvm.Call(new PrecacheRunnable(this, next), "run.()V");
                    return clusters;
                default:
                    return base.Invoke(encodedMember, args);
            }
        }

        bool IsCached(int zoom)
        {
            lock (cache)
                return cache.ContainsKey(zoom);
        }

        public object ClustersAt(int zoom)
        {
            lock (cache)
                if (cache.TryGetValue(zoom, out var cached))
                    return cached;
            var clusters = Jvm.Call(algorithm, "getClusters.(D)Ljava/util/Set;", (double)zoom);
            lock (cache)
                return cache.TryAdd(zoom, clusters) ? clusters : cache[zoom];
        }
    }

    [JavaClass("com/google/maps/android/clustering/algo/PreCachingAlgorithmDecorator$PrecacheRunnable", "java/lang/Runnable")]
    internal sealed class PrecacheRunnable : JObject
    {
        readonly PreCachingAlgorithmDecorator decorator;
        readonly int zoom;

        public PrecacheRunnable(PreCachingAlgorithmDecorator decorator, int zoom)
        {
            this.decorator = decorator;
            this.zoom = zoom;
        }

        public override object Invoke(string encodedMember, object[] args)
        {
            if (encodedMember != "run.()V")
                return base.Invoke(encodedMember, args);
            decorator.ClustersAt(zoom);
            return null;
        }
    }

    // What a renderer takes from the cluster manager: the marker manager on its map and two marker collections,
    // one for clusters and one for single items.
    [JavaClass("com/google/maps/android/clustering/ClusterManager")]
    internal sealed class ClusterManager : JObject
    {
        readonly MarkerManager.Collection markers;
        readonly MarkerManager.Collection clusterMarkers;

        /// <summary>
        /// The context is ignored, and no algorithm or renderer is made, unlike the real
        /// ClusterManager, which builds both in its constructor; only the two collection getters
        /// below answer here, and any other call goes to the base Invoke.
        /// </summary>
        public ClusterManager(JObject context, GoogleMap map)
        {
            var markerManager = new MarkerManager(map);
            clusterMarkers = new MarkerManager.Collection(markerManager);
            markers = new MarkerManager.Collection(markerManager);
        }

        public override object Invoke(string encodedMember, object[] args)
        {
            switch (encodedMember)
            {
                case "getMarkerCollection.()Lcom/google/maps/android/MarkerManager$Collection;":
                    return markers;
                case "getClusterMarkerCollection.()Lcom/google/maps/android/MarkerManager$Collection;":
                    return clusterMarkers;
                default:
                    return base.Invoke(encodedMember, args);
            }
        }
    }
}
