using System;
using System.IO;
using Android.App;
using Salon.Droid;
using Salon.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Headless;

namespace FrontEnd.Tests
{
    // Starts the Salon app as Android does, for the tests of the app's jobs: on a fresh install (the app's data
    // folder, ANDROID_DATA, is emptied), with the given user already signed in (saved through the app's own IUserInfo)
    // if any; then the system creates MainActivity (Forms.Init, LoadApplication(new App())) and the UI thread runs
    // until idle, so Host.CurrentPage is the first page. Use it in [Collection(BackendCollection.Name)]: the app then
    // talks to the backend stand-in.
    public static class AppStart
    {
        /// <summary>
        /// The process id keeps concurrent test runs in separate folders.
        /// </summary>
        static readonly string DataFolder = Path.Combine(Path.GetTempPath(), "FrontEnd.Tests-android-" + Environment.ProcessId);

        static AppStart()
        {
            Environment.SetEnvironmentVariable("ANDROID_DATA", DataFolder);
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => Directory.Delete(DataFolder, true);
        }

        public static MainActivity Launch(string userId = null)
        {
            Host.Reset();
            // Emptying the folder before every launch gives each test a fresh install. This has to
            // happen before SaveUserID writes into it.
            if (Directory.Exists(DataFolder))
                Directory.Delete(DataFolder, true);
            var activity = new MainActivity();
            if (userId != null)
                DependencyService.Get<IUserInfo>().SaveUserID(userId);
            Host.Run(() => new Instrumentation().CallActivityOnCreate(activity, null));
            return activity;
        }
    }
}
