/*
 * Shows a gallery photo as a square thumbnail. Setting Photo starts a background task that reads
 * the file's EXIF orientation, decodes a downsampled bitmap, crops it to a square from the
 * top-left corner and rotates it. The result is then posted to the UI thread. That UI-thread step
 * applies the bitmap only if Photo still refers to the same object, so after quick successive
 * assignments the last one is shown.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.Util;
using Android.Widget;
using Solvonix.Core;
using static Android.Widget.ImageView;

namespace Solvonix.Droid {
	/// <summary>
	/// A custom ImageView that lazily loads and displays images, handling EXiF orientation.
	/// </summary>
	public class LazyImageView : ImageView
	{
		GalleryPhoto _photo;

		/// <summary>
		/// Target edge in pixels that GetPhoto uses to choose the decode sample size.
		/// </summary>
		int distWidth = 200;
		int distHeight = 200;

		public LazyImageView(Context context) : base(context)
		{
			Initialize();
		}

		public LazyImageView(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize();
		}

		public LazyImageView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Initialize();
		}

		void Initialize()
		{
			SetScaleType(ScaleType.FitXy);
		}
			
		protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
		{
			// Passes the width spec for both dimensions, so the view is measured as a square whose
			// side follows the width.
			base.OnMeasure(widthMeasureSpec, widthMeasureSpec);
		}

		public GalleryPhoto Photo {
			get => _photo;
			set {
				_photo = value;
				var photo = value;

				System.Threading.Tasks.Task.Run(() =>
				{
					try {
						var bmp = GetPhoto(photo.Identifier);

						ThreadExtensions.InvokeOnUIThread(Context, () => {
							// Comparing the field, not the captured local, drops results from an
							// older assignment that finished late.
							if (ReferenceEquals(_photo, photo))
								SetImageBitmap(bmp);
						});
					}
					catch (Exception ex) {

					}
				});
			}
		}	

		static int exifToDegrees(int exifOrientation) {
			if (exifOrientation == ((int)Android.Media.Orientation.Rotate90)) {
				return 90;
			}
            else if (exifOrientation == ((int)Android.Media.Orientation.Rotate180)) {
					return 180;
            }
            else if (exifOrientation == ((int)Android.Media.Orientation.Rotate270)) {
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

			if (orientation != 0) {
				matrix.PreRotate(rotationAngle);
            }

			var sizeOptions = new BitmapFactory.Options {
				InJustDecodeBounds = true
			};

			BitmapFactory.DecodeFile(path, sizeOptions);
			int height = sizeOptions.OutWidth;
			int width = sizeOptions.OutHeight;

			BitmapFactory.Options decodeOptions = new BitmapFactory.Options();
			// Example: a 4000x3000 file gives max(20, 15) = 20. The loop doubles 2, 4, 8, 16 to 32
			// and decodes about 125x93. The sample size is never below 2.
			int maxSize = Math.Max(height / distWidth, width / distHeight);

			int inSampleSize = 2;
			while (inSampleSize < maxSize) {
				inSampleSize *= 2;
			}

			decodeOptions.InSampleSize = inSampleSize;

			var bm = BitmapFactory.DecodeFile(path, decodeOptions);

			var cropDim = Math.Min(bm.Width, bm.Height);

			Bitmap rotatedBitmap = Bitmap.CreateBitmap(bm, 0, 0, cropDim, cropDim, matrix, false);

			return rotatedBitmap;
		}
		
	}
}
