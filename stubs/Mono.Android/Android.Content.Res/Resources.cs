// Stand-in for Android.Content.Res.Resources (Mono.Android): only the display's metrics. The stand-in device has a
// 1080 x 1920 pixel screen at density 3 (xxhdpi), i.e. 360 x 640 density-independent pixels.
using Android.Util;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Device = new Resources();

        /// <summary>
        /// Fixed values in this stub; on Android these report the running device's display instead.
        /// </summary>
        public virtual DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics { WidthPixels = 1080, HeightPixels = 1920, Density = 3f };
    }
}
