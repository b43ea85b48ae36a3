/*
 * One-way binding registered as "PhotoView" that loads an Asset's image through FFImageLoading and
 * shows its bitmap in a PhotoView. A URL starting with "http", in any case, is loaded from the
 * network; anything else is loaded as a compiled resource. Null values or values that are not an
 * Asset change nothing, and a failed load returns early, leaving the previous image in place. An
 * asset that has a VideoUrl also disables the view.
 */
using System;
using Android.Graphics.Drawables;
using Android.Widget;
using FFImageLoading;
using ImageViews.Photo;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.Target;
using Solvonix.DataObjects;

namespace Solvonix.Droid
{

    public class PhotoViewTargetBinding : MvxAndroidTargetBinding
    {
        /// <summary>
        /// Holds the view given at construction; SetValueImpl draws into this field rather than
        /// into its target argument.
        /// </summary>
        readonly PhotoView _photoView;

        public PhotoViewTargetBinding(PhotoView photoView) : base(photoView)
        {
            _photoView = photoView;
        }

        protected override async void SetValueImpl(object target, object value)
        {
            var asset = value as Asset;
            if (asset != null)
            {
                FFImageLoading.Drawables.SelfDisposingBitmapDrawable drawable;
                try
                {
                    // "https" URLs also match this prefix test. A null ImageUrl throws here,
                    // inside the try, so it ends in the early return.
                    if (asset.ImageUrl.StartsWith("http", StringComparison.CurrentCultureIgnoreCase))
                        drawable = await ImageService.Instance.LoadUrl(asset.ImageUrl).AsBitmapDrawableAsync();
                    else
                        drawable = await ImageService.Instance.LoadCompiledResource(asset.ImageUrl).AsBitmapDrawableAsync();
                }
                catch (Exception)
                {
                    return;
                }

                _photoView.SetImageBitmap(((BitmapDrawable)drawable).Bitmap);
                if (asset.VideoUrl != null)
                {
                    // Disabling the view blocks its touch handling, including zoom, for assets
                    // that carry a video.
                    _photoView.Enabled = false;
                }
                drawable.Dispose();
            }
        }

        public override Type TargetType
        {
            get { return typeof(Asset); }
        }
        public override MvvmCross.Binding.MvxBindingMode DefaultMode => MvvmCross.Binding.MvxBindingMode.OneWay;

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterFactory(new MvxCustomBindingFactory<PhotoView>("PhotoView", photoView => new PhotoViewTargetBinding(photoView)));
        }
    }
}
