// Stand-in for Android.Gms.Maps.Model (Xamarin.GooglePlayServices.Maps): LatLng, MarkerOptions, Marker and
// CameraPosition, the members callers use, over their Java side (Maps/JavaSide/PlayServices.cs).
using System;
using Android.Runtime;

namespace Android.Gms.Maps.Model
{
    [Register("com/google/android/gms/maps/model/LatLng", DoNotGenerateAcw = true)]
    public sealed partial class LatLng : Java.Lang.Object
    {
        internal LatLng(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public LatLng(double latitude, double longitude) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            SetHandle(JavaSide.Jvm.Handle(new JavaSide.LatLng(latitude, longitude)), JniHandleOwnership.TransferLocalRef);
        }

        public double Latitude => JavaSide.Jvm.Java<JavaSide.LatLng>(this).Latitude;
        public double Longitude => JavaSide.Jvm.Java<JavaSide.LatLng>(this).Longitude;
    }

    [Register("com/google/android/gms/maps/model/MarkerOptions", DoNotGenerateAcw = true)]
    public sealed partial class MarkerOptions : Java.Lang.Object
    {
        internal MarkerOptions(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public MarkerOptions() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            SetHandle(JavaSide.Jvm.Handle(new JavaSide.MarkerOptions()), JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Position and title are the only options that can be set here, while the binding's
        /// MarkerOptions also sets snippet, visibility, icon and more.
        /// </summary>
        public MarkerOptions SetPosition(LatLng latlng)
        {
            JavaSide.Jvm.Java<JavaSide.MarkerOptions>(this).Position = JavaSide.Jvm.Java<JavaSide.LatLng>(latlng);
            return this;
        }

        public MarkerOptions SetTitle(string title)
        {
            JavaSide.Jvm.Java<JavaSide.MarkerOptions>(this).Title = title;
            return this;
        }
    }

    [Register("com/google/android/gms/maps/model/Marker", DoNotGenerateAcw = true)]
    public sealed partial class Marker : Java.Lang.Object
    {
        internal Marker(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Title is the only Marker member here, while the binding also gives position, snippet and
        /// visibility and can remove the marker.
        /// </summary>
        public string Title => JavaSide.Jvm.Java<JavaSide.Marker>(this).Title;
    }

    [Register("com/google/android/gms/maps/model/CameraPosition", DoNotGenerateAcw = true)]
    public sealed partial class CameraPosition : Java.Lang.Object
    {
        internal CameraPosition(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
