// Stand-in for ZXing.Net.Mobile's Android part (not served): the scanner's activity (nothing scans on the host) and the
// barcode writer of Android bitmaps; the barcode is encoded by the real ZXing.Net, the bitmap has its size (no pixels).
using Android.Graphics;
using ZXing.Common;
using ZXing.Rendering;

namespace ZXing.Mobile
{
    public class ZxingActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
    }

    public class BarcodeWriter : BarcodeWriter<Bitmap>
    {
        public BarcodeWriter()
        {
            Renderer = new BitmapRenderer();
        }
    }

    public class BitmapRenderer : IBarcodeRenderer<Bitmap>
    {
        public Bitmap Render(BitMatrix matrix, BarcodeFormat format, string content) => Render(matrix, format, content, null);

        public Bitmap Render(BitMatrix matrix, BarcodeFormat format, string content, EncodingOptions options)
            => Bitmap.CreateBitmap(matrix.Width, matrix.Height, Bitmap.Config.Argb8888);
    }
}
