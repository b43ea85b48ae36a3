/*
 * A CardView that inflates a layout containing an FFImageLoading ImageViewAsync and loads images
 * into it. Setting ImageUrl starts a background task that passes the URL to ImageService, which
 * fills the inner view and calls FileDownloadAvailable once the file is written. A layout-change
 * handler on the inner view sizes the card to that view's width and a fixed height of 216. The
 * Photo setter decodes a local file on a background thread, rotating it by EXIF orientation,
 * downsampling it and cropping it square.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.Util;
using Android.Widget;
using Android.Net;
using AndroidX.CardView.Widget;
using Solvonix.Core;
using Android.Views;
using FFImageLoading;
using FFImageLoading.Views;

namespace Solvonix.Droid
{
    /// <summary>
    /// A custom ImageView that lazily loads and displays images, handling EXiF orientation.
    /// </summary>
    public class RoundCornerCardImageView : CardView
    {
        GalleryPhoto _photo;

        Action<FileWriteInfo> FileWriteAction { get; set; }

        ImageViewAsync _ImageView;

        string _ImageUrl;

        public string ImageUrl
        {
            get => _ImageUrl;
            set
            {
                _ImageUrl = value;

                System.Threading.Tasks.Task.Run(() =>
                {
                    try
                    {                        
                        // Reads the field inside the task, so a later assignment made before the
                        // task runs loads the newer URL.
                        ImageService.Instance.LoadUrl(_ImageUrl)
                            .FileWriteFinished(FileDownloadAvailable)
                            .IntoAsync(_ImageView);                        
                    }
                    catch (Exception ex)
                    {

                    }
                });
            }
        }

        int distWidth = 200;
        int distHeight = 200;

        public RoundCornerCardImageView(Context context) : base(context)
        {
            Initialize(context);
        }

        public RoundCornerCardImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context);
        }

        public RoundCornerCardImageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize(context);
        }

        void FileDownloadAvailable(FileWriteInfo fileWriteInfo)
        {
            var imageViewParentParams = LayoutParameters ?? new Android.Views.ViewGroup.LayoutParams(0, 0);            
        }				

        void Initialize(Context context)
        {
            // Casts the context to Activity to get its inflater, so the view must be created with
            // an Activity context; any other context throws InvalidCastException.
            var imageLayout = ((Android.App.Activity)context).LayoutInflater.Inflate(Resource.Layout.RoundedCornerCardedImageView, null);
            AddView(imageLayout);

            // The layout's imageView1 must be an ImageViewAsync, or this cast throws.
            _ImageView = (ImageViewAsync)imageLayout.FindViewById<ImageView>(Resource.Id.imageView1);

            _ImageView.LayoutChange += _ImageView_LayoutChange;
        }

        void _ImageView_LayoutChange(object sender, Android.Views.View.LayoutChangeEventArgs e)
        {
            // Ignores layout passes until the inner view has a positive bottom edge.
            if (e.Bottom > 0)
            {
               var height = e.Bottom - e.Top;

                // need to explicly set our height back to 216 on this card
                    var imageViewParentParams = LayoutParameters ?? new Android.Views.ViewGroup.LayoutParams(0, 0);
                    // LayoutParams sizes are in raw pixels, so the card is 216 px tall at any
                    // density; the width copies the inner view's laid-out width.
                    imageViewParentParams.Height = 216;
                    imageViewParentParams.Width = e.Right - e.Left;
                    
                    LayoutParameters = imageViewParentParams;
            }
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // Passes the width spec for both dimensions, so the card is measured as a square.
            base.OnMeasure(widthMeasureSpec, widthMeasureSpec);
        }

        public GalleryPhoto Photo
        {
            get => _photo;
            set
            {
                _photo = value;

                System.Threading.Tasks.Task.Run(() =>
                {
                    try
                    {
                        // Reads _photo inside the task, so it uses whatever photo is assigned when
                        // the task actually runs.
                        var bmp = GetPhoto(_photo.Identifier);

                        ThreadExtensions.InvokeOnUIThread(Context, () =>
                        {

                        });
                    }
                    catch (Exception ex)
                    {

                    }
                });
            }
        }

        /// <summary>
        /// Maps the three EXIF rotate tags to degrees; every other value, including normal and the
        /// flip tags, gives 0.
        /// </summary>
        static int exifToDegrees(int exifOrientation)
        {
            if (exifOrientation == ((int)Android.Media.Orientation.Rotate90))
            {
                return 90;
            }
            else if (exifOrientation == ((int)Android.Media.Orientation.Rotate180))
            {
                return 180;
            }
            else if (exifOrientation == ((int)Android.Media.Orientation.Rotate270))
            {
                return 270;
            }

            return 0;
        }

        Bitmap GetPhoto(string path)
        {
            var exif = new ExifInterface(path);

            var orientation = exif.GetAttributeInt(ExifInterface.TagOrientation, 0);
            var matrix = new Matrix();

            int rotationAngle = exifToDegrees(orientation);

            // A missing tag reads as 0, and normal orientation (1) maps to 0 degrees, so either
            // way no real rotation is applied.
            if (orientation != 0)
            {
                matrix.PreRotate(rotationAngle);
            }

            var sizeOptions = new BitmapFactory.Options
            {
                InJustDecodeBounds = true
            };

            BitmapFactory.DecodeFile(path, sizeOptions);
            int height = sizeOptions.OutWidth;
            int width = sizeOptions.OutHeight;

            BitmapFactory.Options decodeOptions = new BitmapFactory.Options();
            int maxSize = Math.Max(height / distWidth, width / distHeight);

            int inSampleSize = 2;
            while (inSampleSize < maxSize)
            {
                inSampleSize *= 2;
            }

            decodeOptions.InSampleSize = inSampleSize;

            var bm = BitmapFactory.DecodeFile(path, decodeOptions);

            // Takes the top-left square and rotates it in the same CreateBitmap call through the
            // matrix.
            var cropDim = Math.Min(bm.Width, bm.Height);

            Bitmap rotatedBitmap = Bitmap.CreateBitmap(bm, 0, 0, cropDim, cropDim, matrix, false);

            return rotatedBitmap;
        }


    }
}
