/*
 * Starts the Forms app on Android: registers three platform services with DependencyService,
 * initialises Forms, stores the screen width, then loads App, whose constructor picks the first
 * page.
 */
using Android.OS;
using Salon.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Dependency(typeof(RENSANORAppVersionProvider))]
[assembly: Dependency(typeof(RENSANORShareService))]
[assembly: Dependency(typeof(RENSANORGiftCardPrintService))]
namespace Salon.Droid
{
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Forms.Init(this, savedInstanceState);
            // Pixels over density gives density-independent units: 1080 / 2.625 ≈ 411.4.
            App.ScreenWidth = Resources.DisplayMetrics.WidthPixels / Resources.DisplayMetrics.Density;
            LoadApplication(new App());
        }
    }
}
