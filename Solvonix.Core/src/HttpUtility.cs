using System;
using System.Collections.Generic;
using System.Linq;

namespace Solvonix.Core
{
    /// <summary>
    /// Reads a URL query ("?a=1&amp;b=2") into name/value pairs that can be changed and written back
    /// with ToString, e.g. <c>builder.Query = query.ToString()</c>.
    /// </summary>
    public static class HttpUtility
    {
        public static QueryString ParseQueryString(string query)
        {
            var result = new QueryString();
            if (string.IsNullOrEmpty(query))
            {
                return result;
            }

            foreach (var pair in query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                var index = pair.IndexOf('=');
                var name = Uri.UnescapeDataString((index < 0 ? pair : pair.Substring(0, index)).Replace('+', ' '));
                var value = index < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(index + 1).Replace('+', ' '));
                result[name] = value;
            }
            return result;
        }

        /// <summary>
        /// Pairs in the order they were read or added; ToString gives them back escaped and joined
        /// with '&amp;', without a leading '?'.
        /// </summary>
        public class QueryString : Dictionary<string, string>
        {
            public override string ToString()
            {
                return string.Join("&", this.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value ?? string.Empty)));
            }
        }
    }
}
