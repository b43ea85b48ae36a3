/*
 * Sends one named event with two string maps as a JSON POST, and never lets a failure reach the
 * caller.
 */
using MvvmCross;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Solvonix.SAL
{
    public class TrackingClient : BaseDynamicClient, ITrackingClient, IWCTokenClient
    {
        public TrackingClient(IApiConfiguration confiuration, ISecureAccessTokenStorageProvider secureStorage, IHttpClientHandlerProvider httpClientProvider, IUniqueClientIdentifierProvider uniqueClientIdProvider) : base(confiuration, secureStorage, httpClientProvider, uniqueClientIdProvider)
        {

        }

        protected override bool RequiresAuth => true;

        public override string Url_OnPrem => "track-event/";

        public override string Url_OnCloud => "track-event/";

        public async Task PostTrackingEventAsync(string name,
            Dictionary<string, string> additionalParams, Dictionary<string, string> personAttributes)
        {
            // Building the request is inside the try too, so a rejected header, a network error or
            // a failed request is dropped and the task completes normally.
            try
            {
                var urlBuilder = new UriBuilder(Client.BaseUrl);

                // Newtonsoft keeps the member names as declared, so the body reads
                // {"name":...,"additionalParams":{...},"personAttributes":{...}}, and a null map
                // is written as null.
                var trackingBody = new { name, additionalParams, personAttributes };

                var request = new HttpRequestMessage(HttpMethod.Post, urlBuilder.Uri)
                {
                    Content = new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(trackingBody), Encoding.UTF8, "application/json")
                };

                // The header value is a fixed constant, the same for every event.
                request.Headers.Add("AIRSHIP_CHANNEL_ID", Constants.Headers.AirshipChannelId);

                await Client.RequestAsync(request, false);
            }
            catch (Exception)
            {
                //Do nothing.
            }
        }
    }
}
