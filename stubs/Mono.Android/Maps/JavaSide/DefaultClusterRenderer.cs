// Stand-in for the Java side of the maps utility's DefaultClusterRenderer (com.google.maps.android.clustering.view):
// clusters shown as markers on the map, at once (no animation, no worker thread). A cluster bigger than the
// minimum size gets one marker, in the cluster manager's cluster collection, with an icon showing its size bucket
// ("10+") on a colour for its size; a smaller cluster gets one marker per item, in the item collection. Markers of
// clusters and items that stay are kept. Every step is a Java call on the renderer, so a managed subclass's
// override of a hook is called back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace JavaSide
{
    [JavaClass("com/google/maps/android/clustering/view/DefaultClusterRenderer", "com/google/maps/android/clustering/view/ClusterRenderer")]
    internal sealed class DefaultClusterRenderer : JObject
    {
        const string Cluster = "Lcom/google/maps/android/clustering/Cluster;";
        const string Item = "Lcom/google/maps/android/clustering/ClusterItem;";
        const string Options = "Lcom/google/android/gms/maps/model/MarkerOptions;";
        const string MarkerType = "Lcom/google/android/gms/maps/model/Marker;";
        const string GetMarkers = "getMarkerCollection.()Lcom/google/maps/android/MarkerManager$Collection;";
        const string GetClusterMarkers = "getClusterMarkerCollection.()Lcom/google/maps/android/MarkerManager$Collection;";
        static readonly int[] Buckets = { 10, 20, 50, 100, 200, 500, 1000 };

        readonly JObject clusterManager;
        readonly Dictionary<object, Marker> itemMarkers = new Dictionary<object, Marker>();
        readonly Dictionary<Marker, object> markerItems = new Dictionary<Marker, object>();
        readonly Dictionary<object, Marker> clusterMarkers = new Dictionary<object, Marker>();
        readonly Dictionary<Marker, object> markerClusters = new Dictionary<Marker, object>();
        int minClusterSize = 4;
        JObject clusterClick, clusterInfoWindowClick, itemClick, itemInfoWindowClick;

        /// <summary>
        /// The context and the map are not kept, where the real renderer builds its icon generator
        /// from the context and keeps the map for its projection.
        /// </summary>
        public DefaultClusterRenderer(JObject context, GoogleMap map, JObject clusterManager)
        {
            this.clusterManager = clusterManager;
        }

        public override object Invoke(string encodedMember, object[] args)
        {
            switch (encodedMember)
            {
                case "getMinClusterSize.()I":
                    return minClusterSize;
                case "setMinClusterSize.(I)V":
                    minClusterSize = (int)args[0];
                    return null;
                case "setAnimation.(Z)V":
                    return null; // the stand-in map shows changes at once
                case "shouldRenderAsCluster.(" + Cluster + ")Z":
                    return (int)Jvm.Call(args[0], "getSize.()I") > minClusterSize;
                case "getBucket.(" + Cluster + ")I":
                    return Bucket((int)Jvm.Call(args[0], "getSize.()I"));
                case "getClusterText.(I)Ljava/lang/String;":
                    var bucket = (int)args[0];
                    return bucket < Buckets[0] ? bucket.ToString() : bucket + "+";
                case "getColor.(I)I":
                    return Color((int)args[0]);
                case "onBeforeClusterRendered.(" + Cluster + Options + ")V":
                    var clusterOptions = (MarkerOptions)args[1];
                    var size = (int)Jvm.Call(this, "getBucket.(" + Cluster + ")I", args[0]);
                    clusterOptions.IconText = (string)Jvm.Call(this, "getClusterText.(I)Ljava/lang/String;", size);
                    clusterOptions.IconColor = (int)Jvm.Call(this, "getColor.(I)I", size);
                    return null;
                case "onBeforeClusterItemRendered.(" + Item + Options + ")V":
                    var itemOptions = (MarkerOptions)args[1];
                    itemOptions.Title = (string)Jvm.Call(args[0], "getTitle.()Ljava/lang/String;");
                    itemOptions.Snippet = (string)Jvm.Call(args[0], "getSnippet.()Ljava/lang/String;");
                    return null;
                case "onClusterRendered.(" + Cluster + MarkerType + ")V":
                case "onClusterItemRendered.(" + Item + MarkerType + ")V":
                    return null;
                case "onClustersChanged.(Ljava/util/Set;)V":
                    Render(((JCollection)args[0]).Items.ToArray());
                    return null;
                case "onAdd.()V":
                    var items = (MarkerManager.Collection)Jvm.Call(clusterManager, GetMarkers);
                    var clusters = (MarkerManager.Collection)Jvm.Call(clusterManager, GetClusterMarkers);
                    items.MarkerClickListener = new Listener(m => itemClick != null && (bool)Jvm.Call(itemClick, "onClusterItemClick.(" + Item + ")Z", Find(markerItems, m)));
                    items.InfoWindowClickListener = new Listener(m => itemInfoWindowClick == null ? null : Jvm.Call(itemInfoWindowClick, "onClusterItemInfoWindowClick.(" + Item + ")V", Find(markerItems, m)));
                    clusters.MarkerClickListener = new Listener(m => clusterClick != null && (bool)Jvm.Call(clusterClick, "onClusterClick.(" + Cluster + ")Z", Find(markerClusters, m)));
                    clusters.InfoWindowClickListener = new Listener(m => clusterInfoWindowClick == null ? null : Jvm.Call(clusterInfoWindowClick, "onClusterInfoWindowClick.(" + Cluster + ")V", Find(markerClusters, m)));
                    return null;
                case "onRemove.()V":
                    items = (MarkerManager.Collection)Jvm.Call(clusterManager, GetMarkers);
                    clusters = (MarkerManager.Collection)Jvm.Call(clusterManager, GetClusterMarkers);
                    items.MarkerClickListener = items.InfoWindowClickListener = clusters.MarkerClickListener = clusters.InfoWindowClickListener = null;
                    return null;
                case "getMarker.(" + Item + ")" + MarkerType:
                    return args[0] == null ? null : itemMarkers.GetValueOrDefault(args[0]);
                case "getMarker.(" + Cluster + ")" + MarkerType:
                    return args[0] == null ? null : clusterMarkers.GetValueOrDefault(args[0]);
                case "getClusterItem.(" + MarkerType + ")" + Item:
                    return Find(markerItems, args[0]);
                case "getCluster.(" + MarkerType + ")" + Cluster:
                    return Find(markerClusters, args[0]);
                case "setOnClusterClickListener.(Lcom/google/maps/android/clustering/ClusterManager$OnClusterClickListener;)V":
                    clusterClick = (JObject)args[0];
                    return null;
                case "setOnClusterInfoWindowClickListener.(Lcom/google/maps/android/clustering/ClusterManager$OnClusterInfoWindowClickListener;)V":
                    clusterInfoWindowClick = (JObject)args[0];
                    return null;
                case "setOnClusterItemClickListener.(Lcom/google/maps/android/clustering/ClusterManager$OnClusterItemClickListener;)V":
                    itemClick = (JObject)args[0];
                    return null;
                case "setOnClusterItemInfoWindowClickListener.(Lcom/google/maps/android/clustering/ClusterManager$OnClusterItemInfoWindowClickListener;)V":
                    itemInfoWindowClick = (JObject)args[0];
                    return null;
                default:
                    return base.Invoke(encodedMember, args);
            }
        }

        static object Find(Dictionary<Marker, object> byMarker, object marker) =>
            marker != null && byMarker.TryGetValue((Marker)marker, out var found) ? found : null;

        void Render(object[] clusters)
        {
            var items = Jvm.Call(clusterManager, GetMarkers);
            var clusterCollection = Jvm.Call(clusterManager, GetClusterMarkers);
            var shown = new HashSet<Marker>();
            foreach (var cluster in clusters)
            {
                if ((bool)Jvm.Call(this, "shouldRenderAsCluster.(" + Cluster + ")Z", cluster))
                    shown.Add(Show(cluster, clusterMarkers, markerClusters, clusterCollection, Cluster));
                else
                    foreach (var item in ((JCollection)Jvm.Call(cluster, "getItems.()Ljava/util/Collection;")).Items.ToArray())
                        shown.Add(Show(item, itemMarkers, markerItems, items, Item));
            }
            Hide(itemMarkers, markerItems, items, shown);
            Hide(clusterMarkers, markerClusters, clusterCollection, shown);
        }

        Marker Show(object shown, Dictionary<object, Marker> markers, Dictionary<Marker, object> byMarker, object collection, string type)
        {
            if (markers.TryGetValue(shown, out var marker))
                return marker;
            var options = new MarkerOptions { Position = (LatLng)Jvm.Call(shown, StaticCluster.GetPosition) };
            var rendered = type == Cluster ? "ClusterRendered.(" : "ClusterItemRendered.(";
            Jvm.Call(this, "onBefore" + rendered + type + Options + ")V", shown, options);
            marker = (Marker)Jvm.Call(collection, "addMarker.(" + Options + ")" + MarkerType, options);
            markers[shown] = marker;
            byMarker[marker] = shown;
            Jvm.Call(this, "on" + rendered + type + MarkerType + ")V", shown, marker);
            return marker;
        }

        static void Hide(Dictionary<object, Marker> markers, Dictionary<Marker, object> byMarker, object collection, HashSet<Marker> shown)
        {
            foreach (var marker in byMarker.Keys.Where(m => !shown.Contains(m)).ToList())
            {
                Jvm.Call(collection, "remove.(" + MarkerType + ")Z", marker);
                markers.Remove(byMarker[marker]);
                byMarker.Remove(marker);
            }
        }

        static int Bucket(int size)
        {
            if (size <= Buckets[0])
                return size;
            for (int i = 0; i < Buckets.Length - 1; i++)
                if (size < Buckets[i + 1])
                    return Buckets[i];
            return Buckets[Buckets.Length - 1];
        }

        // From blue for small clusters to red for big ones (an HSV hue), at full saturation and 60% value.
        static int Color(int size)
        {
            var s = Math.Min(size, 300f);
            var hue = (300 - s) * (300 - s) / (300f * 300f) * 220;
            var v = .6f;
            var x = v * (1 - Math.Abs(hue / 60 % 2 - 1));
            var (r, g, b) = (int)(hue / 60) switch
            {
                0 => (v, x, 0f),
                1 => (x, v, 0f),
                2 => (0f, v, x),
                3 => (0f, x, v),
                _ => (x, 0f, v),
            };
            return unchecked((int)0xFF000000) | (int)Math.Round(r * 255) << 16 | (int)Math.Round(g * 255) << 8 | (int)Math.Round(b * 255);
        }

        // The renderer's listeners on the two marker collections.
        [JavaClass("com/google/maps/android/clustering/view/DefaultClusterRenderer$1",
            "com/google/android/gms/maps/GoogleMap$OnMarkerClickListener", "com/google/android/gms/maps/GoogleMap$OnInfoWindowClickListener")]
        sealed class Listener : JObject
        {
            readonly Func<object, object> onMarker;

            public Listener(Func<object, object> onMarker)
            {
                this.onMarker = onMarker;
            }

            /// <summary>
            /// Whatever member is called, not just onMarkerClick or onInfoWindowClick, the same
            /// function runs on the first argument.
            /// </summary>
            public override object Invoke(string encodedMember, object[] args) => onMarker(args[0]);
        }
    }
}
