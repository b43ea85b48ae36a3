// Stand-in for the PhotoView binding (ImageViews.Photo, not served here): a plain image view and an attacher that
// keeps the scale type and answers the view's matrix; there are no gestures on the host.
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace ImageViews.Photo
{
	public partial class PhotoView : ImageView
	{
		public PhotoView(Context context) : base(context) { }
		public PhotoView(Context context, IAttributeSet attr) : base(context, attr) { }
		public PhotoView(Context context, IAttributeSet attr, int defStyle) : base(context, attr, defStyle) { }
		protected PhotoView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
		public float Scale { get; set; } = 1;
		public bool Zoomable { get; set; } = true;
	}

	public partial class PhotoViewAttacher : Java.Lang.Object
	{
		private readonly ImageView _view;
		public PhotoViewAttacher(ImageView imageView) { _view = imageView; }
		public ImageView.ScaleType ScaleType { get; set; } = ImageView.ScaleType.FitCenter;
		public Matrix DisplayMatrix => new Matrix(_view.ImageMatrix);
		public RectF DisplayRect => new RectF(0, 0, _view.Width, _view.Height);
		public float Scale { get; set; } = 1;
		public void Update() { }
		public void Cleanup() { }
	}
}
