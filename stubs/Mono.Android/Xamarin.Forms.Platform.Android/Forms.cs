// Stand-in for Xamarin.Forms.Forms and FormsAppCompatActivity (Xamarin.Forms.Platform.Android): Forms on the
// activity. Init keeps the activity as Forms' context and from then on makes the renderers of each page that comes
// into view (Platform). LoadApplication makes the app the current one; the headless Forms stand-in shows its
// MainPage.
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Headless;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        [System.Obsolete("Context is obsolete as of version 2.5. Please use a local context instead.")]
        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            if (!IsInitialized)
                Host.PageShown += Xamarin.Forms.Platform.Android.Platform.MakeRenderers;
            IsInitialized = true;
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        protected void LoadApplication(Application application)
        {
            Application.Current = application;
        }
    }
}

namespace Xamarin.Forms.Platform.Android.AppCompat
{
    // RENSANORBottomTabsStackLayoutRenderer imports this namespace and uses nothing from it: one of its real types,
    // empty (the renderer of NavigationPage on AppCompat).
    public class NavigationPageRenderer : Java.Lang.Object
    {
    }
}
