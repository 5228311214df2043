// Stand-in for the Java side of the maps utility's MarkerManager (com.google.maps.android): markers kept in
// collections on one map. The manager takes the map's marker events and passes each to the listener of the
// collection that owns the marker.
using System.Collections.Generic;
using System.Linq;

namespace JavaSide
{
    [JavaClass("com/google/maps/android/MarkerManager",
        "com/google/android/gms/maps/GoogleMap$InfoWindowAdapter", "com/google/android/gms/maps/GoogleMap$OnInfoWindowClickListener",
        "com/google/android/gms/maps/GoogleMap$OnMarkerClickListener", "com/google/android/gms/maps/GoogleMap$OnMarkerDragListener")]
    internal sealed class MarkerManager : JObject
    {
        const string OfMarker = ".(Lcom/google/android/gms/maps/model/Marker;)";
        readonly GoogleMap map;
        readonly Dictionary<string, Collection> named = new Dictionary<string, Collection>();
        readonly Dictionary<Marker, Collection> owners = new Dictionary<Marker, Collection>();

        public MarkerManager(GoogleMap map)
        {
            this.map = map;
            map.MarkerClickListener = this; // the stand-in map has no info windows to click and no dragging
        }

        public override object Invoke(string encodedMember, object[] args)
        {
            switch (encodedMember)
            {
                case "newCollection.()Lcom/google/maps/android/MarkerManager$Collection;":
                    return new Collection(this);
                case "newCollection.(Ljava/lang/String;)Lcom/google/maps/android/MarkerManager$Collection;":
                    var id = (string)args[0];
                    if (named.ContainsKey(id))
                        throw new Java.Lang.IllegalArgumentException("collection id is not unique: " + id);
                    return named[id] = new Collection(this);
                case "getCollection.(Ljava/lang/String;)Lcom/google/maps/android/MarkerManager$Collection;":
                    return named.GetValueOrDefault((string)args[0]);
                case "onMarkerClick" + OfMarker + "Z":
                    return Owner(args[0])?.MarkerClickListener is JObject clickListener && (bool)Jvm.Call(clickListener, encodedMember, args);
                case "onInfoWindowClick" + OfMarker + "V":
                    return Forward(Owner(args[0])?.InfoWindowClickListener, encodedMember, args);
                case "onMarkerDragStart" + OfMarker + "V":
                case "onMarkerDrag" + OfMarker + "V":
                case "onMarkerDragEnd" + OfMarker + "V":
                    return Forward(Owner(args[0])?.MarkerDragListener, encodedMember, args);
                case "getInfoWindow" + OfMarker + "Landroid/view/View;":
                case "getInfoContents" + OfMarker + "Landroid/view/View;":
                    return Forward(Owner(args[0])?.InfoWindowAdapter, encodedMember, args);
                case "remove" + OfMarker + "Z":
                    return Owner(args[0]) is Collection owner && (bool)Jvm.Call(owner, encodedMember, args);
                default:
                    return base.Invoke(encodedMember, args);
            }
        }

        Collection Owner(object marker) => marker != null && owners.TryGetValue((Marker)marker, out var owner) ? owner : null;

        // The collection's listener has the manager's method, same name and signature.
        static object Forward(JObject listener, string encodedMember, object[] args) => listener == null ? null : Jvm.Call(listener, encodedMember, args);

        [JavaClass("com/google/maps/android/MarkerManager$Collection")]
        internal sealed class Collection : JObject
        {
            const string AddMarker = "addMarker.(Lcom/google/android/gms/maps/model/MarkerOptions;)Lcom/google/android/gms/maps/model/Marker;";
            readonly MarkerManager manager;
            readonly HashSet<object> markers = new HashSet<object>();

            public Collection(MarkerManager manager)
            {
                this.manager = manager;
            }

            public JObject MarkerClickListener { get; set; }
            public JObject InfoWindowClickListener { get; set; }
            public JObject MarkerDragListener { get; set; }
            public JObject InfoWindowAdapter { get; set; }

            public override object Invoke(string encodedMember, object[] args)
            {
                switch (encodedMember)
                {
                    case AddMarker:
                        var marker = manager.map.AddMarker((MarkerOptions)args[0]);
                        markers.Add(marker);
                        manager.owners[marker] = this;
                        return marker;
                    case "addAll.(Ljava/util/Collection;)V":
                        foreach (var options in ((JCollection)args[0]).Items.ToArray())
                            Jvm.Call(this, AddMarker, options);
                        return null;
                    case "addAll.(Ljava/util/Collection;Z)V":
                        foreach (var options in ((JCollection)args[0]).Items.ToArray())
                            ((Marker)Jvm.Call(this, AddMarker, options)).SetVisible((bool)args[1]);
                        return null;
                    case "remove.(Lcom/google/android/gms/maps/model/Marker;)Z":
                        var removed = (Marker)args[0];
                        if (removed == null || !markers.Remove(removed))
                            return false;
                        manager.owners.Remove(removed);
                        removed.Remove();
                        return true;
                    case "clear.()V":
                        foreach (Marker m in markers)
                        {
                            manager.owners.Remove(m);
                            m.Remove();
                        }
                        markers.Clear();
                        return null;
                    case "showAll.()V":
                    case "hideAll.()V":
                        foreach (Marker m in markers)
                            m.SetVisible(encodedMember == "showAll.()V");
                        return null;
                    case "getMarkers.()Ljava/util/Collection;":
                        return new JUnmodifiableCollection(markers);
                    case "setOnInfoWindowAdapter.(Lcom/google/android/gms/maps/GoogleMap$InfoWindowAdapter;)V":
                        InfoWindowAdapter = (JObject)args[0];
                        return null;
                    case "setOnInfoWindowClickListener.(Lcom/google/android/gms/maps/GoogleMap$OnInfoWindowClickListener;)V":
                        InfoWindowClickListener = (JObject)args[0];
                        return null;
                    case "setOnMarkerClickListener.(Lcom/google/android/gms/maps/GoogleMap$OnMarkerClickListener;)V":
                        MarkerClickListener = (JObject)args[0];
                        return null;
                    case "setOnMarkerDragListener.(Lcom/google/android/gms/maps/GoogleMap$OnMarkerDragListener;)V":
                        MarkerDragListener = (JObject)args[0];
                        return null;
                    default:
                        return base.Invoke(encodedMember, args);
                }
            }
        }
    }
}
