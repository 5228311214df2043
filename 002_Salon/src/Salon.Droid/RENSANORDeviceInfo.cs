/*
 * Registered as IDeviceInfo with DependencyService; each DeviceName call reads Android's Build and
 * the application context's display metrics into a new RENSANORCurrentDevice.
 */
using Android.OS;
using Android.Util;
using Salon.Droid;
using Salon.Interfaces;
using Salon.Models;

[assembly: Xamarin.Forms.Dependency(typeof(RENSANORDeviceInfo))]
namespace Salon.Droid
{
    // The device the app signs in from: Android's build and the display.
    public class RENSANORDeviceInfo : IDeviceInfo
    {
        public RENSANORCurrentDevice DeviceName()
        {
            DisplayMetrics metrics = Android.App.Application.Context.Resources.DisplayMetrics;
            // Name and Model both take Build.Model; Width and Height are raw pixels, not
            // density-scaled.
            return new RENSANORCurrentDevice
            {
                Name = Build.Model,
                Model = Build.Model,
                Manufacturer = Build.Manufacturer,
                Width = metrics.WidthPixels,
                Height = metrics.HeightPixels
            };
        }
    }
}
