/*
 * Turns camera photos into upright, downscaled JPEG bytes. Each public method decodes a bitmap.
 * The two path-based methods read the EXIF orientation of the file through GetImageRotation and
 * turn the pixels by that angle with a matrix before scaling or re-encoding. New images are
 * compressed as JPEG into a memory stream. On failure the resize methods give null, while
 * GetRotatedStreamAsync gives back the original bytes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Media;
using Solvonix.Core.Entities.Interfaces.Platform;

namespace Solvonix.Droid.Platform
{
    public class MediaManipulationService : IMediaManipulationService
    {
        /// <summary>
        /// Resize and rotate image.
        /// </summary>
        /// <returns><see cref="byte"/> array of rotated and resized image. Returns null on error.</returns>
        public async Task<byte[]> RotateAndResizeImageAsync(Stream stream, string imgFilePath, float scaleFactor = 0.2f, int quality = 100)
        {
            try
            {
                var sourceImageData = new byte[stream.Length];

                // The bitmap is decoded from the file at imgFilePath, and a file that cannot be
                // decoded gives null.
                var originalBitmap = await BitmapFactory.DecodeFileAsync(imgFilePath);
                if (originalBitmap is null)
                {
                    return null;
                }

                var rotationDegrees = GetImageRotation(imgFilePath);
                if (rotationDegrees is not 0)
                {
                    Matrix rotationMatrix = new Matrix();
                    rotationMatrix.PostRotate(rotationDegrees);
                    // Rotating by 90 or 270 degrees swaps the sides, so a 4000x3000 photo becomes
                    // 3000x4000 before scaling. The last argument filters the rotated pixels.
                    originalBitmap = Bitmap.CreateBitmap(originalBitmap, 0, 0, originalBitmap.Width, originalBitmap.Height, rotationMatrix, true);
                }

                if (originalBitmap is null)
                {
                    return null;
                }

                // Sizes are truncated to int. With the default 0.2, 3000x4000 gives 600x800, while
                // a side under 5 pixels becomes 0, which Android rejects with an exception that
                // the catch turns into null.
                var sourceWidth = (int)(originalBitmap.Width * scaleFactor);
                var sourceHeight = (int)(originalBitmap.Height * scaleFactor);
                var scaledBitmap = Bitmap.CreateScaledBitmap(originalBitmap, sourceWidth, sourceHeight, false);

                if (scaledBitmap is null)
                {
                    return null;
                }

                using var ms = new MemoryStream();
                await scaledBitmap.CompressAsync(Bitmap.CompressFormat.Jpeg, quality, ms);
                // The array is copied out before the using declaration disposes the stream at
                // method exit.
                return ms.ToArray();
            }
            catch (Exception ex)
            {
                Debug.WriteLine($"****** {ex} ******");
                return null;
            }
        }

        public async Task<byte[]> GetRotatedStreamAsync(Stream stream, string imgFilePath)
        {
            var byteArray = new byte[stream.Length];
            // The whole stream is read up front, so the unrotated bytes can be returned unchanged
            // when no rotation is needed or anything fails.
            stream.Read(byteArray, 0, (int)stream.Length);

            var rotationDegrees = GetImageRotation(imgFilePath);
            if (rotationDegrees is 0)
            {
                return byteArray;
            }

            try
            {
                var originalBitmap = await BitmapFactory.DecodeByteArrayAsync(byteArray, 0, byteArray.Length);
                if (originalBitmap is not null)
                {
                    Matrix rotationMatrix = new Matrix();
                    rotationMatrix.PostRotate(rotationDegrees);
                    var rotatedImg = Bitmap.CreateBitmap(originalBitmap, 0, 0, originalBitmap.Width, originalBitmap.Height, rotationMatrix, true);
                    if (rotatedImg is not null)
                    {
                        using var ms = new MemoryStream();
                        // Rotated output is re-encoded at the fixed quality of 100.
                        await rotatedImg.CompressAsync(Bitmap.CompressFormat.Jpeg, 100, ms);
                        return ms.ToArray();
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine($"****** {ex} ******");
                return byteArray;
            }
            return byteArray;
        }

        public async Task<byte[]> ResizeImageAsync(byte[] sourceImageData, float scaleFactor = 0.2f, int quality = 100)
        {
            try
            {
                // Null and empty arrays both give null before any decoding.
                if ((sourceImageData?.Length ?? 0) is 0)
                {
                    return null;
                }

                var originalImage = await BitmapFactory.DecodeByteArrayAsync(sourceImageData, 0, sourceImageData.Length);

                if (originalImage is null)
                {
                    return null;
                }

                var sourceWidth = (int)(originalImage.Width * scaleFactor);
                var sourceHeight = (int)(originalImage.Height * scaleFactor);

                var resizedImage = Bitmap.CreateScaledBitmap(originalImage, sourceWidth, sourceHeight, false);
                if (resizedImage is null)
                {
                    return null;
                }

                using var ms = new MemoryStream();
                await resizedImage.CompressAsync(Bitmap.CompressFormat.Jpeg, quality, ms);
                return ms.ToArray();
            }
            catch (Exception ex)
            {
                Debug.WriteLine($"****** {ex} ******");
                return null;
            }
        }

        /// <summary>
        /// Maps the EXIF orientation tag to a clockwise angle for Matrix.PostRotate. A missing tag
        /// reads as Undefined and mirrored orientations fall to the default, so both give 0. A file
        /// that cannot be opened also gives 0, through the catch.
        /// </summary>
        private int GetImageRotation(string filePath)
        {
            try
            {
                var exif = new ExifInterface(filePath);
                var orientation = (Orientation)exif.GetAttributeInt(ExifInterface.TagOrientation, (int)Orientation.Undefined);

                switch (orientation)
                {
                    case Orientation.Rotate90:
                        return 90;
                    case Orientation.Rotate180:
                        return 180;
                    case Orientation.Rotate270:
                        return 270;
                    default:
                        return 0;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
