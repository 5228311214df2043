// Stand-in for Android.App.Activity, Application and Instrumentation (Mono.Android), and for the package manager's
// record of the installed app. The installed app is the assembly that embeds an AndroidManifest.xml: its package
// name and android:versionName come from there. Its data folder is $ANDROID_DATA/data/<package>, as on a device;
// ANDROID_DATA defaults to a folder "android" under the user's local application data (a test points it elsewhere).
// A host starts an activity as the system does, through Instrumentation.CallActivityOnCreate.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.OS;

namespace Android.App
{
    public class Activity : Context
    {
        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        internal void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);
    }

    public class Application : Context
    {
        static Application application;

        // the application's context: lives as long as the process
        public static Context Context => application ??= new Application();
    }

    public class Instrumentation : Java.Lang.Object
    {
        public virtual void CallActivityOnCreate(Activity activity, Bundle icicle) => activity.PerformCreate(icicle);
    }

    internal sealed class Package
    {
        static Package installed;
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        public string Name { get; private set; }
        public string VersionName { get; private set; }

        public static Package Installed => installed ??= Find();

        public static string DataDir => Path.Combine(
            Environment.GetEnvironmentVariable("ANDROID_DATA") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "android"),
            "data", Installed.Name);

        static Package Find()
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                string resource = assembly.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith("AndroidManifest.xml"));
                if (resource == null)
                    continue;
                XElement manifest = XDocument.Load(assembly.GetManifestResourceStream(resource)).Root;
                return new Package { Name = (string)manifest.Attribute("package"), VersionName = (string)manifest.Attribute(android + "versionName") };
            }
            throw new InvalidOperationException("No app is installed: no loaded assembly embeds an AndroidManifest.xml");
        }
    }
}
