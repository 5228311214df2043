// Stand-in for Android.Gms.Maps.GoogleMap and Projection (Xamarin.GooglePlayServices.Maps): a plain map on the JVM
// stand-in. It shows its markers as lines on standard output and hands a tapped marker to its click listener.
using System;
using Android.Gms.Maps.Model;
using Android.Runtime;
using Android.Views;

namespace Android.Gms.Maps
{
    [Register("com/google/android/gms/maps/GoogleMap", DoNotGenerateAcw = true)]
    public sealed partial class GoogleMap : Java.Lang.Object
    {
        /// <summary>
        /// Only construction and the marker-tap entry point exist here, while the binding's
        /// GoogleMap also adds markers, moves the camera and takes listeners.
        /// </summary>
        internal GoogleMap(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        // Stand-in: a map as a MapView hands it over (getMapAsync).
        public GoogleMap() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            SetHandle(JavaSide.Jvm.Handle(new JavaSide.GoogleMap()), JniHandleOwnership.TransferLocalRef);
        }

        // Stand-in for the user tapping a marker: true when a listener consumed the tap.
        public bool SendMarkerClick(Marker marker) => JavaSide.Jvm.Java<JavaSide.GoogleMap>(this).Click(JavaSide.Jvm.Java<JavaSide.Marker>(marker));

        [Register("com/google/android/gms/maps/GoogleMap$InfoWindowAdapter", "", "")]
        public partial interface IInfoWindowAdapter : IJavaObject
        {
            [Register("getInfoContents", "(Lcom/google/android/gms/maps/model/Marker;)Landroid/view/View;", "")]
            View GetInfoContents(Marker marker);

            [Register("getInfoWindow", "(Lcom/google/android/gms/maps/model/Marker;)Landroid/view/View;", "")]
            View GetInfoWindow(Marker marker);
        }

        [Register("com/google/android/gms/maps/GoogleMap$OnInfoWindowClickListener", "", "")]
        public partial interface IOnInfoWindowClickListener : IJavaObject
        {
            [Register("onInfoWindowClick", "(Lcom/google/android/gms/maps/model/Marker;)V", "")]
            void OnInfoWindowClick(Marker marker);
        }

        [Register("com/google/android/gms/maps/GoogleMap$OnMarkerClickListener", "", "")]
        public partial interface IOnMarkerClickListener : IJavaObject
        {
            [Register("onMarkerClick", "(Lcom/google/android/gms/maps/model/Marker;)Z", "")]
            bool OnMarkerClick(Marker marker);
        }

        [Register("com/google/android/gms/maps/GoogleMap$OnMarkerDragListener", "", "")]
        public partial interface IOnMarkerDragListener : IJavaObject
        {
            [Register("onMarkerDrag", "(Lcom/google/android/gms/maps/model/Marker;)V", "")]
            void OnMarkerDrag(Marker marker);

            [Register("onMarkerDragEnd", "(Lcom/google/android/gms/maps/model/Marker;)V", "")]
            void OnMarkerDragEnd(Marker marker);

            [Register("onMarkerDragStart", "(Lcom/google/android/gms/maps/model/Marker;)V", "")]
            void OnMarkerDragStart(Marker marker);
        }
    }

    [Register("com/google/android/gms/maps/Projection", DoNotGenerateAcw = true)]
    public sealed partial class Projection : Java.Lang.Object
    {
        /// <summary>
        /// Projection has no members in this stub, while in the binding it converts between LatLng
        /// and screen points and gives the visible region.
        /// </summary>
        internal Projection(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
