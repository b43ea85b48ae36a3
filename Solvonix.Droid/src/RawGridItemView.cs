/*
 * Square image view that decodes an assigned byte array into a bitmap on the calling thread.
 * OnMeasure passes the width spec for both sides, so the height follows the width.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;

namespace Solvonix.Droid {
	/// <summary>
	/// A custom square ImageView that displays images from raw image data.
	/// </summary>
	public class RawGridItemView : ImageView {
		private byte[] _rawImage;

		public RawGridItemView (Context context) : base(context)
		{
			Initialize ();
		}

		public RawGridItemView (Context context, IAttributeSet attrs) : base(context, attrs)
		{
			Initialize ();
		}

		public RawGridItemView (Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
		{
			Initialize ();
		}

		void Initialize ()
		{

		}

		public byte[] RawImage {
			get => _rawImage;
			set {
				_rawImage = value;

				// Assigning null only clears the field and leaves the bitmap already shown in
				// place.
				if(_rawImage == null) {
					return;
				}

				var bmp = BitmapFactory.DecodeByteArray(_rawImage, 0, _rawImage.Length);
				SetImageBitmap(bmp);
			}
		}

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
			base.OnMeasure(widthMeasureSpec, widthMeasureSpec);
        }
    }
}
