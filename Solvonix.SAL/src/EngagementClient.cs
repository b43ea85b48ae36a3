/*
 * Calls the authenticated engagement services: store locator searches and single-store lookup,
 * push-token registration, user communication settings, and feedback submission.
 * GetStoreListingsAsync and GetStoresAsync build the same store-locator query by identical rules
 * and differ only in the element type they deserialize. RegisterNotificationToken and
 * SubmitFeedbackComment report success as a bool that is true only when the server answers 204 No
 * Content, and the settings update returns nothing. AddPushTokenAsync and DeletePushTokenAsync
 * throw instead of calling any service.
 */
using Solvonix.DataObjects;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace Solvonix.SAL
{
    public class EngagementClient : BaseDynamicClient, IEngagementClient
    {
        public EngagementClient(
            IApiConfiguration confiuration, 
            ISecureAccessTokenStorageProvider secureStorage,
            IHttpClientHandlerProvider httpClientProvider, 
            IUniqueClientIdentifierProvider uniqueClientIdProvider) 
            : base(confiuration, secureStorage, httpClientProvider, uniqueClientIdProvider) { }

        protected override bool RequiresAuth => true;

        public override string Url_OnPrem => "";

        public override string Url_OnCloud => "";

		/// <summary>
		/// Builds a store-locator GET in which every filter is optional, so only supplied arguments
		/// become query parameters.
		/// </summary>
		public async Task<List<StoreListing>> GetStoreListingsAsync(
            double? latitude = null,
            double? logitude = null,
            double? distance = null,
            string query = null,
            string serviceQuery = null,
            string inventoryQuery = null,
            string inventoryQty = null)
        {
			var builder = new UriBuilder(Client.BaseUrl);
			builder.AppendUrlSegment("/storelocator/store");

			// Latitude and longitude are checked separately, so passing only one sends only that
			// one.
			if (latitude.HasValue)
			{
				builder.AppendQueryParameter("lat", latitude.Value.ToString(CultureInfo.InvariantCulture));
			}

			if (logitude.HasValue)
			{
				builder.AppendQueryParameter("lng", logitude.Value.ToString(CultureInfo.InvariantCulture));
			}

			// Distances below 1 are raised to 5, so 0.5 or -2 become distance=5, while 1 and above
			// pass through unchanged.
			if (distance.HasValue && distance.Value < 1)
			{
				distance = 5;
			}

			// Distance is sent only when there is no text query. For example, distance 10 with
			// query "x" sends only query=x.
			if (distance.HasValue && String.IsNullOrEmpty(query))
			{
				builder.AppendQueryParameter("distance", distance.Value.ToString(CultureInfo.InvariantCulture));
			}

			if (!String.IsNullOrEmpty(query))
			{
				builder.AppendQueryParameter("query", query);
			}

			if (!String.IsNullOrEmpty(serviceQuery))
			{
				// Each comma-separated entry becomes its own flag parameter set to 1, so "a,b"
				// adds a=1&b=1. Entries are not trimmed, so "a, b" produces a key with a leading
				// space.
				var queryValues = serviceQuery.Split(',');
				if (queryValues != null && queryValues.Length > 0)
				{
					foreach (var queryValue in queryValues)
					{
						builder.AppendQueryParameter(queryValue, "1");
					}
				}
			}

			if (!String.IsNullOrEmpty(inventoryQuery))
			{
				builder.AppendQueryParameter("productSku", inventoryQuery);
			}

			// Quantity is checked with IsNullOrWhiteSpace, unlike the other filters, so a blank
			// value such as " " is not sent.
			if (!String.IsNullOrWhiteSpace(inventoryQty))
			{
				builder.AppendQueryParameter("qty", inventoryQty);
			}

			var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
			var response = await Client.RequestAsync<List<StoreListing>>(request, false);
			return response.Data;
        }

        /// <summary>
        /// Uses the same query construction as GetStoreListingsAsync but deserializes Store instead
        /// of StoreListing, so any change to the filter rules has to be made in both methods.
        /// </summary>
        public async Task<List<Store>> GetStoresAsync(
            double? latitude = null,
            double? logitude = null,
            double? distance = null,
            string query = null,
            string serviceQuery = null,
            string inventoryQuery = null,
            string inventoryQty = null)
        {
            var builder = new UriBuilder(Client.BaseUrl);
            builder.AppendUrlSegment("/storelocator/store");

            if (latitude.HasValue)
            {
                builder.AppendQueryParameter("lat", latitude.Value.ToString(CultureInfo.InvariantCulture));
            }

            if (logitude.HasValue)
            {
                builder.AppendQueryParameter("lng", logitude.Value.ToString(CultureInfo.InvariantCulture));
            }

            if (distance.HasValue && distance.Value < 1)
            {
                distance = 5;
            }

            if (distance.HasValue && String.IsNullOrEmpty(query))
            {
                builder.AppendQueryParameter("distance", distance.Value.ToString(CultureInfo.InvariantCulture));
            }

            if (!String.IsNullOrEmpty(query))
            {
                builder.AppendQueryParameter("query", query);
            }

            if (!String.IsNullOrEmpty(serviceQuery))
            {
                var queryValues = serviceQuery.Split(',');
                if (queryValues != null && queryValues.Length > 0)
                {
                    foreach (var queryValue in queryValues)
                    {
                        builder.AppendQueryParameter(queryValue, "1");
                    }
                }
            }

            if (!String.IsNullOrEmpty(inventoryQuery))
            {
                builder.AppendQueryParameter("productSku", inventoryQuery);
            }

            if (!String.IsNullOrWhiteSpace(inventoryQty))
            {
                builder.AppendQueryParameter("qty", inventoryQty);
            }

            var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
            var response = await Client.RequestAsync<List<Store>>(request, false);
            return response.Data;
        }

        public async Task<Store> GetStoreAsync(
            int storeId,
            string bopusProductSku = null,
            string inventoryQty = null)
        {
            var builder = new UriBuilder(Client.BaseUrl);
            // storeId is interpolated into the path, and the optional SKU and quantity filters
            // follow it as query parameters.
            builder.AppendUrlSegment($"/storelocator/store/{storeId}");

            if (!String.IsNullOrEmpty(bopusProductSku))
            {
                builder.AppendQueryParameter("productSku", bopusProductSku);
            }

            // Quantity is checked with IsNullOrEmpty here, so a whitespace-only qty is sent for a
            // single store but not for a store search.
            if (!String.IsNullOrEmpty(inventoryQty))
            {
                builder.AppendQueryParameter("qty", inventoryQty);
            }

            var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
            var response = await Client.RequestAsync<Store>(request, false);
            return response.Data;
        }

        public async Task<bool> RegisterNotificationToken(string token, string os, List<string> options = null)
        {
            var builder = new UriBuilder(Client.BaseUrl);
            builder.AppendUrlSegment("/users/self/push-tokens");

            var request = new HttpRequestMessage(HttpMethod.Put, builder.Uri);
            // The body carries token and os, and success is judged from the status code rather
            // than from a response body.
            var data = new { token, os };

            request.AddJsonContent(data);
            var response = await Client.RequestAsync(request, false);
            // Any status other than 204, including 200, yields false.
            return (response.StatusCode == HttpStatusCode.NoContent);
        }

        public async Task<List<UserNotificationSetting>> GetUserNotificationSettingsAsync()
        {
            var builder = new UriBuilder(Client.BaseUrl);
            builder.AppendUrlSegment("/engagement/users/self/communication");
            
            var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
            var response = await Client.RequestAsync<List<UserNotificationSetting>>(request, false);
            return response.Data;
        }

        public async Task UpdateUserNotificationSettingsAsync(params UserNotificationSetting[] userNotificationSettings)
        {
            var builder = new UriBuilder(Client.BaseUrl);
            builder.AppendUrlSegment("/engagement/users/self/communication");
            
            var request = new HttpRequestMessage(HttpMethod.Put, builder.Uri);            
            
            // The params array is serialized as a JSON array, so a call with a single setting
            // still sends a one-element array.
            request.AddJsonContent(userNotificationSettings);
            await Client.RequestAsync(request, false);
        }

        public Task AddPushTokenAsync(PushToken token)
        {
            // The method is not async, so the exception is thrown at the call itself rather than
            // when a returned task is awaited; DeletePushTokenAsync behaves the same way.
            throw new NotSupportedException();
        }

        public Task DeletePushTokenAsync(string deviceId)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Submit Feedback Comment
        /// </summary>
        public async Task<bool> SubmitFeedbackComment(FeedbackComment feedback)
        {
            var builder = new UriBuilder(Client.BaseUrl);
            builder.AppendUrlSegment("/feedback-comment");

            var request = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
            // Copies four fields from feedback into an anonymous object so that only those fields
            // are serialized. A null feedback throws NullReferenceException here, before any
            // request is built.
            var data = new { 
                FeatureName = feedback.FeatureName,
                Device = feedback.Device,
                Positive = feedback.Positive,
                Comment = feedback.Comment,                
            };
            request.AddJsonContent(data);
            var response = await Client.RequestAsync(request, false);
            return (response.StatusCode == HttpStatusCode.NoContent);
        }
    }
}
