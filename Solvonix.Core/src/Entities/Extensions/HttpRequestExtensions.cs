using System;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;

namespace Solvonix.Core.Entities.Extensions
{
    /// <summary>
    /// Builds API requests: path segments and query parameters on a UriBuilder, JSON bodies on a
    /// request message.
    /// </summary>
    public static class HttpRequestExtensions
    {
        public static UriBuilder AppendUrlSegment(this UriBuilder builder, string segment)
        {
            if (!string.IsNullOrEmpty(segment))
                builder.Path = builder.Path.TrimEnd('/') + "/" + segment.TrimStart('/');
            return builder;
        }

        public static UriBuilder AppendQueryParameter(this UriBuilder builder, string name, string value)
        {
            var pair = Uri.EscapeDataString(name) + "=" + Uri.EscapeDataString(value ?? string.Empty);
            var query = builder.Query.TrimStart('?');
            builder.Query = string.IsNullOrEmpty(query) ? pair : query + "&" + pair;
            return builder;
        }

        /// <summary>The content as a JSON body; with removeEmpties, null members are left out.</summary>
        public static void AddJsonContent(this HttpRequestMessage message, object content, bool removeEmpties = false)
        {
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = removeEmpties ? NullValueHandling.Ignore : NullValueHandling.Include
            };
            message.Content = new StringContent(JsonConvert.SerializeObject(content, settings), Encoding.UTF8, "application/json");
        }
    }
}
