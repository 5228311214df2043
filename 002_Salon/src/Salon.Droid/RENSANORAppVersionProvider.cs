/*
 * Reads the installed package's version name from Android's package manager so shared code can
 * show the app version.
 */
using Android.App;
using Salon.Interfaces;

namespace Salon.Droid
{
    public class RENSANORAppVersionProvider : IAppVersionProvider
    {
        public string AppVersion
        {
            get
            {
                var context = Application.Context;
                var version = context.PackageManager.GetPackageInfo(context.PackageName, 0);
                return version.VersionName;
            }
        }

    }
}
