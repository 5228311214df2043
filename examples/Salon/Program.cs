// Android's part of the Salon app and no more: the system starts the app's MainActivity on the Android stand-in
// and runs the app's UI thread until it has nothing left to do. What the user sees prints as it comes.
//     dotnet run --project examples/Salon [-- --backend <url>]
// --backend: the salon backend's address (default: the one in BackendSettings.json).
using System;
using Android.App;
using Salon.Droid;
using Xamarin.Forms.Headless;

int backend = Array.IndexOf(args, "--backend");
if (backend >= 0)
    Salon.App.BackendUrl = args[backend + 1];

var activity = new MainActivity();
Host.Run(() => new Instrumentation().CallActivityOnCreate(activity, null));
