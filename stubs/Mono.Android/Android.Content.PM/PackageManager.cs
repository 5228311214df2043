// Stand-in for Android.Content.PM.PackageManager and PackageInfo (Mono.Android): the installed app's package as its
// manifest declares it (see Android.App.Package).
using System;
using Android.App;

namespace Android.Content.PM
{
    [Flags]
    public enum PackageInfoFlags
    {
        Activities = 1,
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; internal set; }
        public string VersionName { get; internal set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        /// <summary>
        /// Ignores flags and knows only the app whose manifest is embedded; Android answers for any
        /// installed package.
        /// </summary>
        public virtual PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            Package package = Package.Installed;
            if (packageName != package.Name)
                throw new NameNotFoundException(packageName);
            return new PackageInfo { PackageName = package.Name, VersionName = package.VersionName };
        }

        public class NameNotFoundException : Java.Lang.Throwable
        {
            public NameNotFoundException(string name) : base(name)
            {
            }
        }
    }
}
