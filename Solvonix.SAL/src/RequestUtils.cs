using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;

namespace Solvonix.SAL
{
    /// <summary>
    /// Builds request URLs and bodies: path segments joined by exactly one slash, query values
    /// escaped and appended after those already there.
    /// </summary>
    public static class RequestUtils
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

        /// <summary>
        /// A null dictionary adds nothing; values are written with ToString.
        /// </summary>
        public static UriBuilder AppendQueryParameters(this UriBuilder builder, IDictionary<string, object> parameters)
        {
            if (parameters != null)
                foreach (var parameter in parameters)
                    builder.AppendQueryParameter(parameter.Key, parameter.Value?.ToString());
            return builder;
        }

        public static void AddJsonContent(this HttpRequestMessage message, object content)
        {
            message.Content = new StringContent(JsonConvert.SerializeObject(content), Encoding.UTF8, "application/json");
        }
    }
}
