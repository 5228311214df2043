// Stand-in for Android.Util.DisplayMetrics (Mono.Android): a display's size in pixels and its density.
namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
        public float Density { get; set; }
    }
}
