/*
 * Fetches app content from the authenticated content route: offers, the home screen landing and
 * its repeat-delivery icon, a buy-it-again product list, and store configuration. Each method
 * builds on Client.BaseUrl, adds a segment and optional query parameters, sends one request and
 * returns the deserialized Data. The landing call is the only one that alters its result, by
 * marking it as coming from the API. The store configuration call is the only POST, and it carries
 * the caller's request object as JSON.
 */
using Solvonix.DataObjects;
using Solvonix.DataObjects.DTO.Solvonix;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Solvonix.SAL
{
    /// <summary>
    /// HttpClient Wrapper for api to retrieve content
    /// </summary>
    public class ContentClient : BaseDynamicClient, IContentClient, IWCTokenClient
    {
        /// <summary>
        /// Api Client to retrieve content about stores or offers
        /// </summary>
        public ContentClient(
            IApiConfiguration confiuration,
            ISecureAccessTokenStorageProvider secureStorage, 
            IHttpClientHandlerProvider httpClientProvider,
            IUniqueClientIdentifierProvider uniqueClientIdProvider) : base(confiuration, secureStorage, httpClientProvider, uniqueClientIdProvider) 
        {

        }

        public override string Url_OnPrem => "content/";

        public override string Url_OnCloud => "content/";

        protected override bool RequiresAuth => true;

        /// <summary>
        /// Get a list of Offers to display on the offers tab
        /// </summary>
        public async Task<List<Offer>> GetOffersAsync()
        {
            var builder = new UriBuilder(Client.BaseUrl);
            builder.AppendUrlSegment($"/offers");

            var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
            var response = await Client.RequestAsync<List<Offer>>(request, false).ConfigureAwait(false);
            return response.Data;
        }

		public async Task<HomeScreenLanding> GetShopLandingAsync(
			Coordinates coordinates = null,
			string petId = null,
			string curbsideEmail = null)
		{
			var builder = new UriBuilder(Client.BaseUrl);
			builder.AppendUrlSegment("home-screen-landing/");
			// Coordinates are added before the optional pet and email filters, and AddCoordinates
			// receives the argument even when it is null.
			AddCoordinates(builder, coordinates);

			// A petId of "-1" is treated the same as no pet and is not sent. For example, "-1"
			// adds nothing, while "42" adds petId=42.
			if (!String.IsNullOrEmpty(petId) && petId != "-1")
			{
				builder.AppendQueryParameter("petId", petId);
			}

			if(!String.IsNullOrEmpty(curbsideEmail))
			{
				builder.AppendQueryParameter("email", curbsideEmail);
			}

			var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
			var response = await Client.RequestAsync<HomeScreenLanding>(request, false).ConfigureAwait(false);
			// The returned landing object is marked FromApi = true before it is handed back; no
			// other method here sets such a flag.
			response.Data.FromApi = true;

			return response.Data;
		}

		public async Task<RepeatDeliveryIcon> GetShopLandingNextRdAsync()
		{
			var builder = new UriBuilder(Client.BaseUrl);
			builder.AppendUrlSegment("home-screen-landing/rd/");

			var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
			var response = await Client.RequestAsync<RepeatDeliveryIcon>(request, false).ConfigureAwait(false);

			return response.Data;
		}

        public async Task<List<ProductListing>> GetBuyItAgainListAsync(string dateOptionParameter, int numParameter = 10)
        {
            var builder = new UriBuilder(Client.BaseUrl);
            builder.AppendUrlSegment("buy-it-again-list");
            // The option must be exactly one key=value pair. "days=60" splits into ["days","60"]
            // and is sent as days=60. "days" has length 1, "a=b=c" has length 3, and a null input
            // makes dateOption?.Length null; each of these falls back to days=30, as do pairs with
            // a blank side.
            var dateOption = dateOptionParameter?.Split('=');
            if (dateOption?.Length != 2 || 
                string.IsNullOrWhiteSpace(dateOption[0]) || 
                string.IsNullOrWhiteSpace(dateOption[1]))
            {
                // Use default 30 day parameter if input parameter is null or invalid
                builder.AppendQueryParameter("days", "30");
            }
            else
            {
                // The caller's key is used as the parameter name as-is, so it is not limited to
                // days.
                builder.AppendQueryParameter(dateOption[0], dateOption[1]);
            }
            // num is always sent, defaults to 10, and is formatted with the current culture.
            builder.AppendQueryParameter("num", numParameter.ToString());

            var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
            // Unlike the complete-care calls, this await has no ConfigureAwait(false), so the
            // continuation resumes on the captured context.
            var response = await Client.RequestAsync<List<ProductListing>>(request, false);
            return response.Data;
        }

        public async Task<StoreConfResponse> GetConfigurationAsync(StoreConfRequest request)
        {
            var builder = new UriBuilder(Client.BaseUrl);
            builder.AppendUrlSegment("/store-conf");
            // The response format is fixed to json through the query string, while the request
            // object travels as the POST body.
            builder.AppendQueryParameter("responseFormat", "json");

            var requestConfig = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
            requestConfig.AddJsonContent(request);
            var response = await Client.RequestAsync<StoreConfResponse>(requestConfig, false);
            return response.Data;
        }
    }
}
