// Stand-in for Xamarin.FFImageLoading and FFImageLoading.Forms (not served): the cached image view as a plain Forms View
// with the bindable properties the XAML and code set; nothing is downloaded or decoded here.
using System;
using System.Collections.Generic;
using FFImageLoading.Cache;
using FFImageLoading.Work;
using Xamarin.Forms;

namespace FFImageLoading.Work
{
    /// <summary>
    /// Empty here; the FFImageLoading interface has a Key and a Transform method that changes the
    /// bitmap.
    /// </summary>
    public interface ITransformation
    {
    }
}

namespace FFImageLoading.Cache
{
    public enum CacheType { Memory, Disk, All, None }
}

namespace FFImageLoading.Forms
{
    /// <summary>
    /// This view has no load events, unlike the FFImageLoading.Forms CachedImage, which raises
    /// Success, Error and Finish as its source loads.
    /// </summary>
    public class CachedImage : View
    {
        static BindableProperty Create<T>(string name, T defaultValue = default) =>
            BindableProperty.Create(name, typeof(T), typeof(CachedImage), defaultValue);

        public static readonly BindableProperty SourceProperty = Create<ImageSource>(nameof(Source));
        public static readonly BindableProperty AspectProperty = Create(nameof(Aspect), Aspect.AspectFit);
        public static readonly BindableProperty ErrorPlaceholderProperty = Create<ImageSource>(nameof(ErrorPlaceholder));
        public static readonly BindableProperty LoadingPlaceholderProperty = Create<ImageSource>(nameof(LoadingPlaceholder));
        public static readonly BindableProperty CacheTypeProperty = Create<CacheType?>(nameof(CacheType));
        public static readonly BindableProperty CacheDurationProperty = Create<TimeSpan?>(nameof(CacheDuration));
        public static readonly BindableProperty DownsampleToViewSizeProperty = Create<bool>(nameof(DownsampleToViewSize));
        public static readonly BindableProperty BitmapOptimizationsProperty = Create<bool?>(nameof(BitmapOptimizations));
        public static readonly BindableProperty InvalidateLayoutAfterLoadedProperty = Create<bool?>(nameof(InvalidateLayoutAfterLoaded));
        public static readonly BindableProperty RetryCountProperty = Create(nameof(RetryCount), 3);
        public static readonly BindableProperty RetryDelayProperty = Create(nameof(RetryDelay), 250);
        public static readonly BindableProperty TransformationsProperty = BindableProperty.Create(nameof(Transformations),
            typeof(List<ITransformation>), typeof(CachedImage), defaultValueCreator: _ => new List<ITransformation>());

        public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
        public Aspect Aspect { get => (Aspect)GetValue(AspectProperty); set => SetValue(AspectProperty, value); }
        public ImageSource ErrorPlaceholder { get => (ImageSource)GetValue(ErrorPlaceholderProperty); set => SetValue(ErrorPlaceholderProperty, value); }
        public ImageSource LoadingPlaceholder { get => (ImageSource)GetValue(LoadingPlaceholderProperty); set => SetValue(LoadingPlaceholderProperty, value); }
        public CacheType? CacheType { get => (CacheType?)GetValue(CacheTypeProperty); set => SetValue(CacheTypeProperty, value); }
        public TimeSpan? CacheDuration { get => (TimeSpan?)GetValue(CacheDurationProperty); set => SetValue(CacheDurationProperty, value); }
        public bool DownsampleToViewSize { get => (bool)GetValue(DownsampleToViewSizeProperty); set => SetValue(DownsampleToViewSizeProperty, value); }
        public bool? BitmapOptimizations { get => (bool?)GetValue(BitmapOptimizationsProperty); set => SetValue(BitmapOptimizationsProperty, value); }
        public bool? InvalidateLayoutAfterLoaded { get => (bool?)GetValue(InvalidateLayoutAfterLoadedProperty); set => SetValue(InvalidateLayoutAfterLoadedProperty, value); }
        public int RetryCount { get => (int)GetValue(RetryCountProperty); set => SetValue(RetryCountProperty, value); }
        public int RetryDelay { get => (int)GetValue(RetryDelayProperty); set => SetValue(RetryDelayProperty, value); }
        public List<ITransformation> Transformations { get => (List<ITransformation>)GetValue(TransformationsProperty); set => SetValue(TransformationsProperty, value); }
    }
}
