using System;
using System.Net.Http;
using Newtonsoft.Json;

namespace Solvonix.SAL
{
    /// <summary>
    /// The API answered 503: the service is in maintenance mode. The body's "maintenanceMessage"
    /// is the text shown to the user.
    /// </summary>
    public class MaintenanceException : ServerException
    {
        public string MaintenanceMessage { get; }

        public MaintenanceException(HttpRequestMessage request, HttpResponseMessage response, Exception innerException, string content = null)
            : base(request, response, innerException, content)
        {
            MaintenanceMessage = ReadMaintenanceMessage(content) ?? ApiErrorResponseMessage;
        }

        private static string ReadMaintenanceMessage(string content)
        {
            try
            {
                return string.IsNullOrWhiteSpace(content) ? null : JsonConvert.DeserializeAnonymousType(content, new { maintenanceMessage = "" })?.maintenanceMessage;
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
