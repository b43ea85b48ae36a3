/*
 * Image view whose pinch and pan handling is delegated to a PhotoViewAttacher; the view's own
 * scale type stays Matrix, and requested scale types go to the attacher. Setting Photo decodes the
 * photo's bytes, or the file at its Identifier, disposes the previous bitmap and shows the new
 * one. It then has the attacher recompute its matrix. CroppedImage renders the view as currently
 * zoomed into PNG bytes at the view's measured size.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using ImageViews.Photo;
using Solvonix.Core;

namespace Solvonix.Droid
{
	/// <summary>
	/// A zoomable ImageView that displays a gallery photo and can export
	/// its visible area as PNG data.
	/// </summary>
	public class RawImageViewWithScaler : ImageView
	{
		PhotoViewAttacher attacher;
		ScaleType pendingScaleType;
		Bitmap _bmp;
		GalleryPhoto _photo;

		public RawImageViewWithScaler(Context context) : base(context)
		{
			Initialize();
		}

		public RawImageViewWithScaler(Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize();
		}

		public RawImageViewWithScaler(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Initialize();
		}

		void Initialize()
		{
			attacher = new PhotoViewAttacher(this);
			// Calling base bypasses the override, so the underlying ImageView uses Matrix, which
			// the attacher drives.
			base.SetScaleType(ScaleType.Matrix);
			pendingScaleType = ScaleType.FitCenter;

			if (pendingScaleType != null)
			{
				SetScaleType(pendingScaleType);
				pendingScaleType = null;
			}
		}

		public Matrix DisplayMatrix {
			get {
				return attacher.DisplayMatrix;
			}
		}

		public RectF DisplayRect {
			get {
				return attacher.DisplayRect;
			}
		}

		public override void SetScaleType(ScaleType scaleType)
		{
			// A scale type set while the attacher is still null is kept in pendingScaleType
			// instead.
			if (attacher == null)
			{
				pendingScaleType = scaleType;
			}
			else {
				attacher.ScaleType = scaleType;
			}
		}


		public GalleryPhoto Photo
		{
			get => _photo;
			set {					

				_photo = value;

				Bitmap bmp = null;

				if (value != null)
				{
					// if Data is not null use Data field to generate bmp
					if(value.Data != null)
                    {
						bmp = BitmapFactory.DecodeByteArray(value.Data, 0, value.Data.Length);
					}
					else
                    {
						// if Data is null use Identifier to load file from disk and generate bmp
						bmp = BitmapFactory.DecodeFile(value.Identifier);
					}
					
				}

				// Keeps one bitmap alive at a time, and a null photo clears the image.
				if (_bmp != null)
				{
					_bmp.Dispose();
				}

				_bmp = bmp;

				SetImageBitmap(bmp);

				attacher.Update();
			}
		}

		public static Bitmap LoadBitmapFromView(View v)
		{
			// Uses the measured size, so the view must already have been measured. It is laid out
			// again at the origin before drawing.
			var bitmap = Bitmap.CreateBitmap(v.MeasuredWidth, v.MeasuredHeight, Bitmap.Config.Argb8888);
			var c = new Canvas(bitmap);

			v.Layout(0, 0, v.MeasuredWidth, v.MeasuredHeight);
			v.Draw(c);						

			return bitmap;
		}

		public byte [] CroppedImage
		{
			get
			{
				var ms = new System.IO.MemoryStream();
				var bmp = LoadBitmapFromView(this);				

				// PNG is lossless, so the quality value of 100 has no effect.
				bmp.Compress(Android.Graphics.Bitmap.CompressFormat.Png, 100, ms);

				return ms.ToArray();
			}
		}
	}
}
