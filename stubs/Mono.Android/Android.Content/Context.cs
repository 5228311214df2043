// Stand-in for Android.Content.Context (Mono.Android): what the app asks of a context of the installed app (an
// activity or the application, Android.App): its package and PackageManager, its resources, its shared preferences,
// the print service, and starting an activity: the system's chooser for a text sent with ACTION_SEND is the share
// sheet, shown as one line `share: <text>`.
using System;
using System.IO;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Print;
using Android.Runtime;
using Xamarin.Forms.Headless;

namespace Android.Content
{
    [Register("android/content/Context", DoNotGenerateAcw = true)]
    public abstract partial class Context : Java.Lang.Object
    {
        public const string PrintService = "print";

        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected Context()
        {
        }

        public virtual string PackageName => Package.Installed.Name;

        public virtual PackageManager PackageManager => new PackageManager();

        public virtual Resources Resources => Resources.Device;

        // kept in <data folder>/shared_prefs/<name>.xml, as Android does
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) =>
            new SharedPreferences(Path.Combine(Package.DataDir, "shared_prefs", name + ".xml"));

        /// <summary>
        /// Other names give null here; Android has many more services.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name) => name == PrintService ? new PrintManager(this) : null;

        /// <summary>
        /// Only sends are handled; Android starts any resolvable activity.
        /// </summary>
        public virtual void StartActivity(Intent intent)
        {
            Intent send = intent.Action == Intent.ActionChooser ? intent.Target : intent;
            if (send?.Action != Intent.ActionSend)
                throw new ActivityNotFoundException("No Activity found to handle " + intent);
            Host.Show("share: " + send.GetStringExtra(Intent.ExtraText));
        }
    }

    public enum FileCreationMode
    {
        Private = 0,
    }

    public class ActivityNotFoundException : Java.Lang.Throwable
    {
        public ActivityNotFoundException(string message) : base(message)
        {
        }
    }
}
