/*
 * Image view that takes encoded image bytes and displays them cropped to an oval that fills the
 * image. Setting RawImage decodes the bytes and draws the bitmap through a shader into a new
 * bitmap, leaving the area outside the oval transparent.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Widget;

namespace Solvonix.Droid
{
    public class CircularImageView : ImageView
    {
        private byte[] _rawImage;

        public CircularImageView(Context context)
            : base(context)
        {
            Initialize();
        }

        public CircularImageView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Initialize();
        }

        public CircularImageView(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
            Initialize();
        }

        private void Initialize()
        {
        }

        private Bitmap processImage(Bitmap bitmap)
        {
            // A new ARGB_8888 bitmap of the same size, whose alpha channel keeps the corners
            // transparent.
            var output = Bitmap.CreateBitmap(bitmap.Width, bitmap.Height, Bitmap.Config.Argb8888);
            var shader = new BitmapShader(bitmap, Shader.TileMode.Clamp, Shader.TileMode.Clamp);
            float cx = (float)(bitmap.Width / 2.0);

            var canvas = new Canvas(output);

            var paint = new Paint();
            paint.AntiAlias = true;
            paint.SetShader(shader);

            var rect = new RectF(0, 0, bitmap.Width, bitmap.Height);
            // The oval spans the full rectangle, so square images become circles and other sizes
            // become ellipses. Clamp tiling never comes into play because the shape stays within
            // the bitmap.
            canvas.DrawOval(rect, paint);
            return output;
        }

        public byte[] RawImage
        {
            get
            {
                return this._rawImage;
            }

            set
            {
                this._rawImage = value;

                // Null clears the stored bytes but leaves whatever image is already shown.
                if (_rawImage == null)
                    return;

                Bitmap bitmap = BitmapFactory.DecodeByteArray(_rawImage, 0, _rawImage.Length);
                SetImageBitmap(processImage(bitmap));
            }
        }
    }

}
