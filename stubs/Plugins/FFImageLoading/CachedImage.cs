// Stand-in for FFImageLoading.Forms (FFImageLoading, FFImageLoading.Forms, .Cache, .Transformations, .Work): the
// cached image view and the transformations the app gives it. Headless: nothing is downloaded or drawn; each keeps the
// values it is given.
using System.Collections.Generic;
using FFImageLoading.Cache;
using FFImageLoading.Work;
using Xamarin.Forms;

namespace FFImageLoading
{
    // (the app imports this namespace, and FFImageLoading.Forms.Args, without using anything from them)
    public interface IImageService { }
}

namespace FFImageLoading.Forms.Args
{
    /// <summary>
    /// Empty here, unlike FFImageLoading's success arguments, which carry the loaded image's
    /// information and loading result.
    /// </summary>
    public class SuccessEventArgs : System.EventArgs { }
}

namespace FFImageLoading.Cache
{
    public enum CacheType { Memory, Disk, All, None }
}

namespace FFImageLoading.Work
{
    /// <summary>
    /// Declares no members here, while FFImageLoading's transformation interface has a Key and a
    /// Transform method that changes the bitmap.
    /// </summary>
    public interface ITransformation { }
}

namespace FFImageLoading.Transformations
{
    public class RoundedTransformation : ITransformation
    {
        public double Radius { get; set; }
        public double BorderSize { get; set; }
        public string BorderHexColor { get; set; }
    }

    public class TintTransformation : ITransformation
    {
        public string HexColor { get; set; }
        public bool EnableSolidColor { get; set; }
    }
}

namespace FFImageLoading.Forms
{
    public class CachedImage : View
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(CachedImage), null);
        public static readonly BindableProperty AspectProperty = BindableProperty.Create(nameof(Aspect), typeof(Aspect), typeof(CachedImage), Aspect.AspectFit);
        public static readonly BindableProperty CacheTypeProperty = BindableProperty.Create(nameof(CacheType), typeof(CacheType?), typeof(CachedImage), null);
        public static readonly BindableProperty LoadingPlaceholderProperty = BindableProperty.Create(nameof(LoadingPlaceholder), typeof(ImageSource), typeof(CachedImage), null);
        public static readonly BindableProperty ErrorPlaceholderProperty = BindableProperty.Create(nameof(ErrorPlaceholder), typeof(ImageSource), typeof(CachedImage), null);
        public static readonly BindableProperty TransformationsProperty = BindableProperty.Create(nameof(Transformations), typeof(List<ITransformation>), typeof(CachedImage), null,
            defaultValueCreator: b => new List<ITransformation>());
        public static readonly BindableProperty DownsampleToViewSizeProperty = BindableProperty.Create(nameof(DownsampleToViewSize), typeof(bool), typeof(CachedImage), false);
        public static readonly BindableProperty TransformPlaceholdersProperty = BindableProperty.Create(nameof(TransformPlaceholders), typeof(bool?), typeof(CachedImage), null);

        public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
        public Aspect Aspect { get => (Aspect)GetValue(AspectProperty); set => SetValue(AspectProperty, value); }
        public CacheType? CacheType { get => (CacheType?)GetValue(CacheTypeProperty); set => SetValue(CacheTypeProperty, value); }
        public ImageSource LoadingPlaceholder { get => (ImageSource)GetValue(LoadingPlaceholderProperty); set => SetValue(LoadingPlaceholderProperty, value); }
        public ImageSource ErrorPlaceholder { get => (ImageSource)GetValue(ErrorPlaceholderProperty); set => SetValue(ErrorPlaceholderProperty, value); }
        public List<ITransformation> Transformations { get => (List<ITransformation>)GetValue(TransformationsProperty); set => SetValue(TransformationsProperty, value); }
        public bool DownsampleToViewSize { get => (bool)GetValue(DownsampleToViewSizeProperty); set => SetValue(DownsampleToViewSizeProperty, value); }
        public bool? TransformPlaceholders { get => (bool?)GetValue(TransformPlaceholdersProperty); set => SetValue(TransformPlaceholdersProperty, value); }
    }
}
