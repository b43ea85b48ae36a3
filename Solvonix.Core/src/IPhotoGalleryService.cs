/*
 * Declares asynchronous access to gallery photos: a batch of recent ones capped by count (100 by
 * default), or one photo by identifier. Both calls take a constraining dimension that defaults to
 * 500.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public interface IPhotoGalleryService
    {
        Task<IEnumerable<GalleryPhoto>> FetchRecentPhotos(double constrainingDimension = 500, int count = 100);

        Task<GalleryPhoto> FetchPhoto(string identifier, double constrainingDimension = 500);
    }
}
