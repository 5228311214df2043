// Stand-in for Plugin.DeviceInfo (Xam.Plugin.DeviceInfo): the device's identity, read from this machine. The app
// runs as on an Android phone (Device.RuntimePlatform), so Platform is Android and Idiom Phone.
using System;
using System.IO;
using Plugin.DeviceInfo.Abstractions;

namespace Plugin.DeviceInfo.Abstractions
{
    public enum Platform { Unknown, Android, iOS, WindowsPhone, Windows, tvOS, watchOS, macOS }
    public enum Idiom { Unknown, Phone, Tablet, Desktop, TV, Watch, Car }

    public interface IDeviceInfo
    {
        string Id { get; }
        string Model { get; }
        string Version { get; }
        Platform Platform { get; }
        Idiom Idiom { get; }
    }
}

namespace Plugin.DeviceInfo
{
    public class DeviceInfoImplementation : IDeviceInfo
    {
        public string Id { get; } = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
        public string Model { get; } = Environment.MachineName;
        public string Version { get; } = Environment.OSVersion.Version.ToString();
        public Platform Platform => Platform.Android;
        public Idiom Idiom => Idiom.Phone;
    }

    public static class CrossDeviceInfo
    {
        public static IDeviceInfo Current { get; } = new DeviceInfoImplementation();
    }
}
