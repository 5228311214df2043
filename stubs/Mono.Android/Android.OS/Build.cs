// Stand-in for Android.OS.Build and Bundle (Mono.Android). The device is this machine: its model is the machine's
// name (as Plugin.DeviceInfo's), its manufacturer the machine's vendor when the system names one, else "unknown"
// (Android's Build.UNKNOWN). It runs Android 9 (API level 28).
using System;
using System.IO;

namespace Android.OS
{
    public class Build : Java.Lang.Object
    {
        public static string Manufacturer { get; } =
            File.Exists("/sys/class/dmi/id/sys_vendor") ? File.ReadAllText("/sys/class/dmi/id/sys_vendor").Trim() : "unknown";

        public static string Model { get; } = Environment.MachineName;

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
        }
    }

    public enum BuildVersionCodes
    {
        Kitkat = 19,
        P = 28,
    }

    // the state an activity saved (none here: the stand-in never stops an activity)
    public sealed class Bundle : Java.Lang.Object
    {
    }
}
