/*
 * Uploads images using a freshly fetched upload token, and deletes images through the UGCClient of
 * the injected client.
 */
using System.Threading.Tasks;
using System.IO;
using System;

using Solvonix.DataObjects;
using Solvonix.SAL;

namespace Solvonix.Core
{
    public class UserGeneratedContentService : IUserGeneratedContentService
    {
        private readonly ISolvonixClient _client;

        public UserGeneratedContentService(ISolvonixClient client)
        {
            _client = client;
        }

        public async Task<string> UploadImage(Stream fileStream, string filePath)
        {
            // A new token is requested on every upload, so each upload makes two sequential
            // requests: first the token, then the upload.
            var token = await _client.UGCClient.GetUploadToken();            
            return await _client.UGCClient.UploadImage(fileStream, filePath, token);
        }

        public Task<bool> DeleteImageAsync(string petId)
        {
            return _client.UGCClient.DeleteImageAsync(petId);
        }
    }
}
