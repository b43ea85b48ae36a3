/*
 * Lists recent gallery images through a MediaStore query, newest first. Each file path is returned
 * as the photo identifier without image data. FetchPhoto likewise returns only the identifier,
 * built on a pool thread.
 */
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Provider;
using Solvonix.Core;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Solvonix.Droid
{
	public class PhotoGalleryService : IPhotoGalleryService
	{
		class AndroidImage
		{
			public string DataPath;
			public string ImageId;
		}

		public async Task<GalleryPhoto> FetchPhoto(string identifier, double constrainingDimension = 500)
		{
			// The dimension is truncated to int, so 500.9 becomes 500.
			return await Task.Run(() => PrivateFetch(identifier, (int)constrainingDimension));
		}
		GalleryPhoto PrivateFetch(string path, int dim)
		{
			return new GalleryPhoto()
			{
				Data = null,
				Identifier = path
			};
		}

    /// <summary>
    /// The cursor is read synchronously on the calling thread, and the result is wrapped in an
    /// already completed task.
    /// </summary>
    public Task<IEnumerable<GalleryPhoto>> FetchRecentPhotos(double constrainingDimension = 500, int count = 100)
    {
      var columns = new[]
      {
        MediaStore.Images.ImageColumns.Id,
        MediaStore.Images.ImageColumns.Data
      };

      var orderby = MediaStore.Images.ImageColumns.DateTaken + " DESC";

      var cursor = MainApplication.AppContext.ContentResolver.Query(MediaStore.Images.Media.ExternalContentUri, columns, null, null, orderby);
      var dataColumnIndex = cursor.GetColumnIndexOrThrow(MediaStore.Images.ImageColumns.Data);
      var idColumnIndex = cursor.GetColumnIndex(MediaStore.Images.ImageColumns.Id);

      var androidImages = new List<GalleryPhoto>();

      // Stops at whichever is smaller, the row count or count; with 30 images and count 100, 30
      // photos are returned.
      for (int i = 0; i < cursor.Count && i < count; i++)
      {
        cursor.MoveToPosition(i);
        androidImages.Add(new GalleryPhoto
        {
          Identifier = cursor.GetString(dataColumnIndex)
        });
      }

      cursor.Close();
      return Task.FromResult(androidImages as IEnumerable<GalleryPhoto>);
    }

    /// <summary>
    /// Decodes each file and scales it to a square of constrainingDimension on both sides, so the
    /// aspect ratio is not kept. PNG is lossless, so the quality value of 75 has no effect.
    /// </summary>
    private List<GalleryPhoto> GetPhotos(List<AndroidImage> photosPath, int constrainingDimension)
    {
      var returnList = new List<GalleryPhoto>();

      foreach (var path in photosPath)
      {
        var originalBitmap = BitmapFactory.DecodeFile(path.DataPath);
        var scaled = Bitmap.CreateScaledBitmap(originalBitmap, constrainingDimension, constrainingDimension, false);
        var out_stream = new MemoryStream();
        scaled.Compress(Bitmap.CompressFormat.Png, 75, out_stream);
        returnList.Add(new GalleryPhoto()
        {
          Data = out_stream.ToArray(),
          Identifier = path.DataPath
        });
      }

      return returnList;
    }
	}
}
