/*
 * Drives an image service through query-string operations: get an upload token, upload a file as
 * multipart form data using that token, and delete an image by name. Every reply is parsed as
 * UGCResponse, passing the same root-element string.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Solvonix.DataObjects;
using Solvonix.SAL;

namespace Solvonix.SAL
{
    public class UserGeneratedContentClient : BaseClient, IUserGeneratedContentClient
    {
        readonly string _sharedSecretTest = "YOUR_SHARED_SECRET";
        const string _successStatus = "SUCCESS";
        readonly string _companyNameTest = "SolvonixUGCTest";
        readonly string _rootXmlDoxElementName = "scene7";
        public UserGeneratedContentClient(IApiConfiguration confiuration, ISecureAccessTokenStorageProvider secureStorage, IHttpClientHandlerProvider httpClientProvider, IUniqueClientIdentifierProvider uniqueClientIdProvider) : base(confiuration, secureStorage, httpClientProvider, uniqueClientIdProvider)
        {
            // Overrides the base URL with the configured one; a null or malformed URL makes the
            // constructor throw.
            Client.BaseUrl = new System.Uri(confiuration.UserGeneratedContentUrl.Url);
        }

        /// <summary>
        /// Appends op and then shared_secret; DeleteImageAsync adds image_name to the returned
        /// builder afterwards.
        /// </summary>
        UriBuilder BuildUriWithSharedSecret(string opName)
        {
            var requestUri = new UriBuilder(Client.BaseUrl);        
            RequestUtils.AppendQueryParameter(requestUri, "op", opName);
            RequestUtils.AppendQueryParameter(requestUri, "shared_secret",_sharedSecretTest);
            return requestUri;

        }
        public async Task<string> GetUploadToken()
        {
            var requestUri = BuildUriWithSharedSecret("get_uploadtoken");
            var request = new HttpRequestMessage(HttpMethod.Get, requestUri.Uri);

            var response = await Client.RequestAsync<UGCResponse>(request, _rootXmlDoxElementName);
            // Reads through four levels without null checks, so a reply missing any level throws
            // rather than returning null.
            return response.Data.UserGeneratedContent.Response.Message.Uploadtoken;
        }

        public async Task<bool> DeleteImageAsync(string fileName)
        {
            var requestUri = BuildUriWithSharedSecret("delete");
            // Callers pass a bare name: "rex" is sent as image_name=rex.tif.
            RequestUtils.AppendQueryParameter(requestUri, "image_name", fileName + ".tif");
            var request = new HttpRequestMessage(HttpMethod.Get, requestUri.Uri);

            var response = await Client.RequestAsync<UGCResponse>(request, _rootXmlDoxElementName);
            // Equals here is ordinal and case-sensitive, so only an exact "SUCCESS" gives true.
            return response.Data.UserGeneratedContent.Response.ServiceStatus.Equals(_successStatus);
        }

        public async Task<string> UploadImage(Stream fileStream, string filePath, string uploadToken)
        {
            var requestUrl = $"{Client.BaseUrl}?op=upload&upload_token={uploadToken}&company_name={_companyNameTest}";

            using (var content = new MultipartFormDataContent())
            {
                var filenameWithExtension = Path.GetFileName(filePath);
                // Drops only the last extension, so "dog.photo.jpg" becomes "dog.photo". A name with
                // no dot is used as it is.
                var filename = Path.GetFileNameWithoutExtension(filenameWithExtension);
                // The part is named with the bare file name and carries the full path as its file
                // name. Leaving the using block disposes this StreamContent, and with it the
                // caller's stream.
                content.Add(new StreamContent(fileStream), filename, filePath);

                var response = await Client.PostFormDataAsync<UGCResponse>(requestUrl, content, _rootXmlDoxElementName);
                return response.Data.UserGeneratedContent.Response.Message.FullUrl;
            }  
        }
    }
}
