// Stand-ins for the Android support libraries (Xamarin.Android.Support.*): RENSANORBottomTabsStackLayoutRenderer
// imports these namespaces and uses nothing from them, so each holds one of its real types, empty.
namespace Android.Support.Design.Widget
{
    public class BottomNavigationView : Android.Views.View
    {
        public BottomNavigationView(Android.Content.Context context) : base(context)
        {
        }
    }
}

namespace Android.Support.V4.View
{
    public class ViewCompat : Java.Lang.Object
    {
    }
}

namespace Android.Support.V7.Widget
{
    public class RecyclerView : Android.Views.View
    {
        public RecyclerView(Android.Content.Context context) : base(context)
        {
        }
    }
}
