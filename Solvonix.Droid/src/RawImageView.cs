/*
 * Image view that decodes an assigned byte array with BitmapFactory and shows the result.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;

namespace Solvonix.Droid {
	/// <summary>
	/// A custom ImageView that displays images from raw image data.
	/// </summary>
	public class RawImageView : ImageView
	{
		private byte [] _rawImage;

		public RawImageView (Context context) : base (context)
		{
			Initialize ();
		}

		public RawImageView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			Initialize ();
		}

		public RawImageView (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle)
		{
			Initialize ();
		}

		void Initialize ()
		{

		}

		public byte [] RawImage {
			get => _rawImage;
			set {
				_rawImage = value;

				// Assigning null stores null but keeps showing the previous bitmap.
				if(_rawImage == null) {
					return;
				}

				// Decoding runs synchronously, so a large array assigned on the UI thread blocks
				// that thread until it finishes.
				var bmp = BitmapFactory.DecodeByteArray (_rawImage, 0, _rawImage.Length);
				SetImageBitmap (bmp);
			}
		}
    }
}
