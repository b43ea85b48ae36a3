/*
 * Declares uploading an image from a stream and file path, which returns a string, and deleting an
 * image by pet id, which returns a bool.
 */
using System.IO;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public interface IUserGeneratedContentService
    {
        Task<bool> DeleteImageAsync(string petId);

        Task<string> UploadImage(Stream fileStream, string filePath);
    }
}
