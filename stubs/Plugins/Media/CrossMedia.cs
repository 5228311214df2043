// Stand-in for Plugin.Media (Xam.Plugin.Media): the camera and the photo gallery. Each delivers the image file a
// host or test gave it (MediaImplementation.CameraPhoto / GalleryPhoto), or nothing, as when the user cancels:
// by default nothing. Opening either prints one line with what it delivered. A file gives no stream once disposed.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;
using Xamarin.Forms.Headless;

namespace Plugin.Media.Abstractions
{
    public enum PhotoSize { Small, Medium, Large, Full, Custom, MaxWidthHeight }

    public class StoreMediaOptions
    {
        public string Directory { get; set; }
        public string Name { get; set; }
    }

    public class StoreCameraMediaOptions : StoreMediaOptions
    {
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
    }

    public class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
    }

    public sealed class MediaFile : IDisposable
    {
        public MediaFile(string path, Func<Stream> streamGetter)
        {
            Path = path;
            getter = streamGetter;
        }

        readonly Func<Stream> getter;
        bool disposed;

        public string Path { get; }
        public Stream GetStream() => disposed ? throw new ObjectDisposedException(null) : getter();
        public void Dispose() => disposed = true;
    }

    public interface IMedia
    {
        bool IsCameraAvailable { get; }
        bool IsTakePhotoSupported { get; }
        bool IsPickPhotoSupported { get; }
        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options, CancellationToken token = default(CancellationToken));
        Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null, CancellationToken token = default(CancellationToken));
    }
}

namespace Plugin.Media
{
    public class MediaImplementation : IMedia
    {
        // the image file the camera takes, and the one the user picks from the gallery (null: the user cancels)
        public string CameraPhoto { get; set; }
        public string GalleryPhoto { get; set; }

        public bool IsCameraAvailable => true;
        public bool IsTakePhotoSupported => true;
        public bool IsPickPhotoSupported => true;

        /// <summary>
        /// The options and the token are ignored: the file comes as it was given, where the plugin
        /// saves the photo under Directory and Name, sized by PhotoSize.
        /// </summary>
        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options, CancellationToken token = default(CancellationToken)) =>
            Task.FromResult(Deliver("camera", CameraPhoto));

        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null, CancellationToken token = default(CancellationToken)) =>
            Task.FromResult(Deliver("gallery", GalleryPhoto));

        static MediaFile Deliver(string device, string file)
        {
            Host.Show(device + ": " + (file ?? "cancelled"));
            return file == null ? null : new MediaFile(file, () => File.OpenRead(file));
        }
    }

    public static class CrossMedia
    {
        public static IMedia Current { get; } = new MediaImplementation();
    }
}
