using System.Collections.Generic;

namespace Solvonix.Core.Entities.Models.Http
{
    /// <summary>
    /// The shop API's addresses, client headers, OAuth client and WebEPS settings, read from the
    /// settings file by AppSettings.
    /// </summary>
    public class ApiConfig
    {
        public string Url { get; set; }

        public string AssetBucketUrl { get; set; }

        public string WagUrl { get; set; }

        public Dictionary<string, string> Headers { get; set; }

        public string OAuthResourceClientId { get; set; }

        public List<KeyValuePair<string, string>> OAuthHeaders { get; set; }

        public int WebEpsCompanyNumber { get; set; }

        public int? WebEpsStoreNumber { get; set; }

        public string WebEpsApiKey { get; set; }

        public string WebEpsApiSecret { get; set; }
    }
}
