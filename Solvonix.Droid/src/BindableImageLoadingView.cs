/*
 * An image view built on the MvvmCross FFImageLoading view. Every constructor sets disk caching
 * and, unless a subclass overrides the flag, a placeholder shown while loading. On Java
 * finalization it drops its image and empties the shared image cache.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using FFImageLoading;
using FFImageLoading.Cache;
using FFImageLoading.Cross;
using Solvonix.Core;
using System;

namespace Solvonix.Droid
{
    [Android.Runtime.Register("solvonix.droid.BindableImageLoadingView")]
    public class BindableImageLoadingView : MvxCachedImageView
    {
        public BindableImageLoadingView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Configure();
        }

        public BindableImageLoadingView(Context context) : base(context)
        {
            Configure();
        }

        public BindableImageLoadingView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Configure();
        }

        protected override void JavaFinalize()
        {
            // The image is cleared before base finalization. InvalidateMemoryCache empties the
            // ImageService.Instance memory cache for every view, not only this one.
            SetImageDrawable(null);
            SetImageBitmap(null);
            ImageService.Instance.InvalidateMemoryCache();
            base.JavaFinalize();
        }

        /// <summary>
        /// Configure reads this during base construction. C# still calls a subclass override at
        /// that point, so a subclass can switch the placeholder off.
        /// </summary>
        protected virtual bool _shouldSetLoadingImage => true;

        private void Configure()
        {
            CacheType = CacheType.Disk;
            if (_shouldSetLoadingImage)
                LoadingPlaceholderImagePath = ImageStrings.img_no_image;
        }
    }
}
