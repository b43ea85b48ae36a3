/*
 * Decodes image bytes, scales both sides by one factor, and re-encodes the result as JPEG at
 * quality 100.
 */
using Android.Graphics;
using Solvonix.Core;
using System.IO;

namespace Solvonix.Droid
{
    public class ImageManipulationService : IImageManipulationService
    {
        public byte[] ResampleImage(byte[] sourceImageData, float scaleFactor)
        {
            // Null or empty input gives null rather than an empty array.
            if (sourceImageData == null || sourceImageData.Length == 0)
                return null;

            var source = BitmapFactory.DecodeByteArray(sourceImageData, 0, sourceImageData.Length);

            // The casts truncate, so a 1000x750 image at 0.333 becomes 333x249.
            var newWidth = (int)(source.Width * scaleFactor);
            var newHeight = (int)(source.Height * scaleFactor);

            // Passing false turns off filtering while scaling.
            var scaledBitmap = Bitmap.CreateScaledBitmap(source, newWidth, newHeight, false);

            using (var stream = new MemoryStream())
            {
                scaledBitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, stream);
                return stream.ToArray();
            }
        }
    }
}
