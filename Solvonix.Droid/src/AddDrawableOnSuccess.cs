/*
 * Custom MvvmCross target binding that resizes the container of a cached image view to match the
 * proportions of the loaded image. Register adds a factory, so the binding engine builds one
 * instance for each bound MvxCachedImageView. When a value arrives, the instance attaches two
 * handlers to the view. The success handler stores the loaded ImageInformation in ImageInfo. The
 * layout-change handler reads ImageInfo and gives the parent a width of FullWidthPx minus 20 dp,
 * with a height taken from the image's height-to-width ratio. DpToPixels and PixelsToDp convert
 * using the system display density, and CalculateScaleDownFactor is a standalone static helper.
 */
using System;
using Android.Content.Res;
using Android.Views;
using Android.Widget;
using FFImageLoading.Args;
using FFImageLoading.Cross;
using FFImageLoading.Work;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Platforms.Android.Binding.Target;
using View = Android.Views.View;

namespace Solvonix.Droid
{
    /// <summary>
    /// Binding for MvxCachedImageView, registered as "AddDrawableOnSuccess". The bound int is a
    /// margin in pixels. Once an image has loaded, it resizes the parent to the screen width minus
    /// 20 dp, keeping the image's aspect ratio.
    /// </summary>
    public class AddDrawableOnSuccess : MvxAndroidTargetBinding
    {
        public override Type TargetType => typeof(int);

        public override MvvmCross.Binding.MvxBindingMode DefaultMode => MvvmCross.Binding.MvxBindingMode.OneWay;

        /// <summary>
        /// Screen width in pixels, read once in the constructor, so a later rotation is not
        /// reflected here. Metrics, by contrast, is read again on every access.
        /// </summary>
        public int FullWidthPx { get; set; }

        public string DrawableName { get; set; }

        public ImageInformation ImageInfo { get; set; }
        /// <summary>
        /// System resources report the default display's metrics rather than an activity's, so
        /// density and width describe the whole screen.
        /// </summary>
        public Android.Util.DisplayMetrics Metrics => Resources.System.DisplayMetrics;

        public AddDrawableOnSuccess(object target) : base(target)
        {
            FullWidthPx = Metrics.WidthPixels;
        }

        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            // This literal has to equal BindingNames.AddDrawableOnSuccess for layouts to find the
            // factory, and the factory only applies to MvxCachedImageView targets.
            registry.RegisterFactory(new MvxCustomBindingFactory<MvxCachedImageView>("AddDrawableOnSuccess", target => new AddDrawableOnSuccess(target)));
        }

        protected override void SetValueImpl(object target, object value)
        {
            if (target != null)
            {
                var view = target as MvxCachedImageView;

                if (view != null)
                {
                    var loadingViewMarginPx = (int)value;
                    var cropWidth = FullWidthPx - (2 * loadingViewMarginPx);
                    var fullWidthDp = (int)PixelsToDp(FullWidthPx);
                    var cropWidthDp = (int)PixelsToDp(cropWidth);

                    // The handlers stay attached after this call returns. View_OnSuccess stores
                    // the image size, and View_LayoutChange later uses it to resize the parent.
                    view.OnSuccess += View_OnSuccess;
                    view.LayoutChange += View_LayoutChange;
                }
            }
        }

        private void View_OnSuccess(object sender, SuccessEventArgs e)
        {
            ImageInfo = e.ImageInformation;
        }

        private void View_OnFinish(object sender, FinishEventArgs e)
        {
            var view = (View)sender;
            if (view != null)
            {
                if (view.Parent != null)
                {
                    var parentView = view.Parent as View;
                    var ph = parentView.Height;
                    var ch = view.Height;

                    ph = ch;

                    parentView.RequestLayout();

                }
            }
        }

        private void View_LayoutChange(object sender, View.LayoutChangeEventArgs e)
        {
            var view = (MvxCachedImageView)sender;
            
            if (view != null)
            {
                if (view.Parent != null)
                {
                    var width = view.MeasuredWidthAndState;
                    var height = view.MeasuredHeightAndState;

                    var parentView = view.Parent as View;
                    var newWidth = FullWidthPx - DpToPixels(20);
                    // ImageInfo is only assigned in View_OnSuccess, so a layout change before a
                    // successful load finds it null. Example: 1080 px at 480 dpi gives newWidth
                    // 1080 - 60 = 1020 px; an 800x600 image then gives 600/800*1020 = 765.
                    if (ImageInfo == null)
                    {
                        return;
                    }
                    // Casting to double before dividing keeps the ratio's fraction. Integer
                    // division would floor 600/800 to 0 and collapse any image that is wider than
                    // it is tall.
                    var newHeight = (double)ImageInfo.OriginalHeight / ImageInfo.OriginalWidth * newWidth;
                    var ph = parentView.Height;
                    // LayoutParams are read by the parent's own container, which is expected to
                    // accept LinearLayout params. Assigning new params also requests a new layout
                    // pass.
                    parentView.LayoutParameters = new global::Android.Widget.LinearLayout.LayoutParams(newWidth, (int)newHeight);
                }
            }
        }
        public int DpToPixels(double dp)
        {
            // The scale is DensityDpi over the 160 dpi baseline. At 420 dpi, 20 dp is 20 * 2.625 =
            // 52.5, which is floored to 52 px.
            var px = dp * ((int)Metrics.DensityDpi / 160f);
            return (int)Math.Floor(px);
        }
        public double PixelsToDp(double px)
        {
            // Input that is effectively zero returns 0 directly. Otherwise the value is divided by
            // the same scale: 1080 px at 420 dpi gives about 411.4 dp.
            if (Math.Abs(px) < double.Epsilon)
            {
                return 0;
            }
            return px / ((int)Metrics.DensityDpi / 160f);
        }

        public void ImageMeasures(double imgWidth, double imgHeight, double cornerSize, double cropWidthRatio, double cropHeightRatio)
        {
            var originWidth = imgWidth;
            var originHeight = imgHeight;
            var cropWithOrg = originWidth;
            var cropHeighOrg = originHeight;
            var ratioWidth = cropWidthRatio / cropHeightRatio;
            var ratio = originWidth / originHeight;
            if (ratio > ratioWidth)
            {
                cropWithOrg = cropWidthRatio * originHeight / cropHeightRatio;
            }
            else if (ratio < ratioWidth)
            {
                cropHeighOrg = cropHeightRatio * originWidth / cropWidthRatio;
            }

            var tl = cornerSize * (cropWithOrg + cropHeighOrg) / 2 / 100;
            var tr = cornerSize * (cropWithOrg + cropHeighOrg) / 2 / 100;
            var bl = cornerSize * (cropWithOrg + cropHeighOrg) / 2 / 100;
            var br = cornerSize * (cropWithOrg + cropHeighOrg) / 2 / 100;

            var x = (float)((originWidth - cropWithOrg) / 2);
            var y = (float)((originHeight - cropHeighOrg) / 2);
        }

        /// <summary>
        /// Picks an integer shrink factor from the smaller of the rounded height and width ratios.
        /// If one requested dimension is zero, it is first derived from the other so the aspect
        /// ratio is kept.
        /// </summary>
        public static int CalculateScaleDownFactor(int originWidth, int originHeight, int reqWidth,
            int reqHeight)
        {

            float height = originHeight;
            float width = originWidth;


            // Example: a 4000x3000 image with a 1000x0 request gives reqHeight (int)(1000 / 4000 *
            // 3000) = 750.
            if (reqWidth == 0)
            {
                reqWidth = (int)(reqHeight / height * width);
            }

            if (reqHeight == 0)
            {

                reqHeight = (int)(reqWidth / width * height);
            }


            double inSampleSize = 1;

            // An image that is no larger than the request keeps factor 1. For 4000x3000 against
            // 1000x1000, the ratios are round(3.0) = 3 and round(4.0) = 4, so 3 is returned.
            if (height > reqHeight || width > reqWidth)
            {
                int heightRatio = (int)Math.Round(height / reqHeight);
                int widthRatio = (int)Math.Round(width / reqWidth);
                inSampleSize = heightRatio < widthRatio ? heightRatio : widthRatio;
            }
            return (int)inSampleSize;
        }
    }
}
