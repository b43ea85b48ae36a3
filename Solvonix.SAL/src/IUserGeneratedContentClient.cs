/*
 * Declares uploading an image from a stream with a separately fetched upload token, and deleting
 * an image by file name.
 */
using System.IO;
using System.Threading.Tasks;

namespace Solvonix.SAL
{
    public interface IUserGeneratedContentClient
    {
        Task<bool> DeleteImageAsync(string fileName);
        Task<string> UploadImage(Stream fileStream, string filePath, string uploadToken);
        Task<string> GetUploadToken();
    }
}
