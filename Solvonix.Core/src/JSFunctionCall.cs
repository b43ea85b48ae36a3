/*
 * A named call with up to three string arguments, serialized by Json.NET under the keys "name" and
 * "arg0" to "arg2". The constants list the call names used, such as secure value access, token
 * refresh, web view sizing and error logging.
 */
using Newtonsoft.Json;

namespace Solvonix.Core
{
    public class JSFunctionCall
    {
        public const string GET_SECURE_VALUE = "GET_SECURE_VALUE";
        public const string SET_SECURE_VALUE = "SET_SECURE_VALUE";
        public const string CLEAR_SECURE_VALUE = "CLEAR_SECURE_VALUE";
        public const string REFRESH_TOKEN = "REFRESH_TOKEN";
        public const string RESET_WEBVIEW_HEIGHT = "RESET_WEBVIEW_HEIGHT";
        public const string GET_VIEWPORT_SIZE = "GET_VIEWPORT_SIZE";
        public const string LOG_ERROR = "LOG_ERROR";

        /// <summary>
        /// Each JsonProperty fixes the JSON key, so renaming the C# field does not change the
        /// serialized form.
        /// </summary>
        [JsonProperty("name")]
        public string name;

        [JsonProperty("arg0")]
        public string arg0;

        [JsonProperty("arg1")]
        public string arg1;

        [JsonProperty("arg2")]
        public string arg2;
    }
}
