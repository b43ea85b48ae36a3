/*
 * Wraps a repeat-delivery API for the signed-in user, with every path under /users/self. Most
 * methods build their URL through NewBuilder, which starts at Client.BaseUrl and can swap the
 * "/v1/" version segment. It then appends one path or several segments and adds either a single
 * query pair or a list of them. Each method sends GET, PUT, POST or DELETE through
 * Client.RequestAsync and returns the deserialized Data. JSON bodies are attached only when
 * creating a payment method, including an add-on item or replacing a shipping address. Most
 * changes to products, add-ons, cadence and address return the updated repeat delivery.
 */
using Solvonix.DataObjects;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Solvonix.SAL
{
	public class RepeatDeliveryClient : BaseDynamicClient, IRepeatDeliveryClient
	{
		/// <summary>
		/// The text NewBuilder searches for in the base URL when a version override is given; it
		/// must match the URL's slashes exactly or the override has no effect.
		/// </summary>
		const string _defaultVersionUrlSegment = "/v1/";


		public RepeatDeliveryClient(IApiConfiguration confiuration, ISecureAccessTokenStorageProvider secureStorage, IHttpClientHandlerProvider httpClientProvider, IUniqueClientIdentifierProvider uniqueClientIdProvider)
			: base(confiuration, secureStorage, httpClientProvider, uniqueClientIdProvider)
		{
		}

		public override string Url_OnPrem => "repeatdelivery-cfa-exp-api/v1/";
		/// <summary>
		/// Both hosting modes use the same relative path.
		/// </summary>
		public override string Url_OnCloud => Url_OnPrem;
		protected override bool RequiresAuth => true;

		public async Task<List<RepeatDeliveryListing>> GetRepeatDeliveriesAsync()
		{
			var builder = NewBuilder("/users/self/repeat-deliveries");
			var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
			var response = await Client.RequestAsync<List<RepeatDeliveryListing>>(request);
			return response.Data;
		}

		public async Task<RepeatDeliveryInfo> GetRepeatDeliveryInfoAsync()
		{
			// Same path as GetRepeatDeliveriesAsync, but versionOverride makes NewBuilder rewrite
			// "/v1/" in the base URL to "/v2/", and the response is read as RepeatDeliveryInfo
			// instead of a list.
			var builder = this.NewBuilder("/users/self/repeat-deliveries", versionOverride: "v2");
			var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
			var response = await Client.RequestAsync<RepeatDeliveryInfo>(request);
			return response.Data;
		}

		public async Task<bool> GetPalsStatusAsync()
		{
			var builder = this.NewBuilder("/users/self/pals-rewards");
			var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
			var response = await Client.RequestAsync<bool>(request);
			return response.Data;
		}

		public async Task<bool> SetPalsStatusAsync(bool apply)
		{
			// The flag is lower-cased, so true is sent as "true"; the PUT carries no body.
			var builder = this.NewBuilder("/users/self/pals-rewards", query: new KeyValuePair<string, string>("applyPalsRewards", apply.ToString().ToLower()));
			var request = new HttpRequestMessage(HttpMethod.Put, builder.Uri);
			var response = await Client.RequestAsync<bool>(request);
			return response.Data;
		}

		public async Task<RepeatDelivery> GetRepeatDeliveryAsync(string repeatDeliveryId)
		{
			// The id is interpolated directly after /users/self/, with no "repeat-deliveries"
			// segment between them.
			var builder = NewBuilder($"/users/self/{repeatDeliveryId}");
			var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
			var response = await Client.RequestAsync<RepeatDelivery>(request);
			return response.Data;
		}

		public async Task<PaymentMethod> GetPaymentMehtodAsync(string repeatDeliveryOrderId)
		{
			var builder = NewBuilder($"/users/self/{repeatDeliveryOrderId}/payment-methods");
			var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
			var response = await Client.RequestAsync<PaymentMethod>(request);
			return response.Data;
		}

		public async Task<PaymentMethod> SetPaymentMethodAsync(string repeatDeliveryOrderId, PaymentMethod method, bool securityCodeValid, string avsResponseCode)
		{
			var url = $"/users/self/{repeatDeliveryOrderId}/payment-methods";
			// Both pairs are always sent; securityCodeValid goes out as "True" or "False" from
			// bool.ToString without lower-casing, and a null avsResponseCode is passed along as
			// the value.
			var queries = new List<KeyValuePair<string, string>>
			{
				new KeyValuePair<string, string>("cvvRespCode", securityCodeValid.ToString()),
				new KeyValuePair<string, string>("avsRespCode", avsResponseCode)
			};
			// No single query pair is given, so NewBuilder takes its list branch and appends both
			// pairs in order.
			var builder = this.NewBuilder(url, null, queries: queries);
			var request = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
			// The payment method travels as the JSON body of the POST, with the validation codes
			// in the query string.
			RequestUtils.AddJsonContent(request, method);

			var response = await Client.RequestAsync<PaymentMethod>(request);
			return response.Data;
		}

		public async Task<PaymentMethod> SetPaymentMethodAsync(string repeatDeliveryOrderId, string paymentMethodId)
		{
			// This overload selects an existing payment method by putting its id in the path; the
			// PUT has no body.
			var builder = NewBuilder($"/users/self/{repeatDeliveryOrderId}/payment-methods/{paymentMethodId}");
			var request = new HttpRequestMessage(HttpMethod.Put, builder.Uri);
			var response = await Client.RequestAsync<PaymentMethod>(request);
			return response.Data;
		}

		public async Task<List<InCartProduct>> GetRepeatDeliveryProducts(string repeatDeliveryOrderId)
		{
			var builder = this.NewBuilder(segment: $"/users/self/{repeatDeliveryOrderId}/products");
			var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
			var response = await Client.RequestAsync<List<InCartProduct>>(request);
			return response.Data;
		}

		public async Task<InCartProduct> GetRepeatDeliveryProduct(string repeatDeliveryOrderId, string productId)
		{
			var builder = this.NewBuilder(segment: $"/users/self/{repeatDeliveryOrderId}/products/{productId}");
			var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
			var response = await Client.RequestAsync<InCartProduct>(request);
			return response.Data;
		}

		public async Task<RepeatDelivery> UpdateRepeatDeliveryProductQuantity(string repeatDeliveryOrderId, string productId, int qty)
		{
			// The new quantity goes in the query string of a bodiless PUT; the response is the
			// whole updated repeat delivery.
			var builder = this.NewBuilder(segment: $"/users/self/{repeatDeliveryOrderId}/products/{productId}", query: new KeyValuePair<string, string>("qty", qty.ToString()));
			var request = new HttpRequestMessage(HttpMethod.Put, builder.Uri);
			var response = await Client.RequestAsync<RepeatDelivery>(request);
			return response.Data;
		}

		public async Task<string> GetRepeatCadence(string repeatDeliveryOrderId)
		{
			var builder = NewBuilder($"/users/self/{repeatDeliveryOrderId}/cadences");
			var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
			// The cadence response is read as a plain string, not a structured object.
			var response = await Client.RequestAsync<string>(request);
			return response.Data;
		}

		public async Task<List<AddOnInCartProduct>> GetAddOnItemsAsync(string repeatDeliveryOrderId)
		{
			var builder = NewBuilder($"/users/self/{repeatDeliveryOrderId}/add-on-products");
			var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
			var response = await Client.RequestAsync<List<AddOnInCartProduct>>(request);
			return response.Data;
		}

		public async Task<AddOnInCartProduct> IncludeAddOnItemAsync(string repeatDeliveryOrderId, AddOnInCartProduct product)
		{
			var builder = NewBuilder($"/users/self/{repeatDeliveryOrderId}/add-on-products");
			var request = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
			// The add-on product is posted as JSON, and the server's version of it is returned.
			RequestUtils.AddJsonContent(request, product);

			var response = await Client.RequestAsync<AddOnInCartProduct>(request);
			return response.Data;
		}
		public async Task<RepeatDelivery> UpdateAddOnItemQuantityAsync(string repeatDeliveryOrderId, string childRepeatDeliveryId, int qty)
		{
			// A positive quantity sends PUT with qty in the query; zero or a negative value passes
			// a default pair whose key is null, which NewBuilder skips, and the verb becomes
			// DELETE. For example, qty 3 yields PUT ?qty=3, and qty 0 yields a DELETE with no
			// query.
			var builder = NewBuilder($"/users/self/{repeatDeliveryOrderId}/add-on-products/{childRepeatDeliveryId}", query: qty> 0 ? new KeyValuePair<string, string>("qty", qty.ToString()) : default(KeyValuePair<string, string>));
			var request = new HttpRequestMessage(qty > 0 ? HttpMethod.Put : HttpMethod.Delete, builder.Uri);
			var response = await Client.RequestAsync<RepeatDelivery>(request);
			return response.Data;
		}

		public Task<RepeatDelivery> DeleteAddOnItemQuantityAsync(string repeatDeliveryOrderId, string childRepeatDeliveryId)
		{
			// Removal is the zero-quantity case, which always selects DELETE.
			return UpdateAddOnItemQuantityAsync(repeatDeliveryOrderId, childRepeatDeliveryId, 0);
		}

		public async Task<Address> GetShippingAddressAsync(string repeatDeliveryOrderId)
		{
			var builder = NewBuilder($"/users/self/{repeatDeliveryOrderId}/shipment-address");
			var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
			var response = await Client.RequestAsync<Address>(request);
			return response.Data;
		}

		public async Task<RepeatDelivery> AddNewShippingAddress(string repeatDeliveryOrderId, ShippingAddrress address, bool validationOverride = false)
		{
			var builder = NewBuilder($"/users/self/{repeatDeliveryOrderId}/shipment-address");
			// NewBuilder was called without a query, so the flag is appended afterwards, spelled
			// out in lower case.
			RequestUtils.AppendQueryParameter(builder, "validationOverride", validationOverride ? "true" : "false");
			var request = new HttpRequestMessage(HttpMethod.Put, builder.Uri);
			// The address is sent as the JSON body of the PUT that replaces the delivery's
			// shipping address.
			RequestUtils.AddJsonContent(request, address);
			var response = await Client.RequestAsync<RepeatDelivery>(request);
			return response.Data;
		}

		public async Task<RepeatDelivery> ApplyExistingShippingAddress(string repeatDeliveryOrderId, string addressId)
		{
			// An already saved address is applied by putting its id in the path; no body is sent.
			var builder = NewBuilder($"/users/self/{repeatDeliveryOrderId}/shipment-address/{addressId}");
			var request = new HttpRequestMessage(HttpMethod.Put, builder.Uri);
			var response = await Client.RequestAsync<RepeatDelivery>(request);
			return response.Data;
		}

		public async Task<RepeatDeliveryStatus> GetRepeatDeliveryStatusAsync(string repeatDeliveryOrderId)
		{
			var builder = NewBuilder($"/users/self/{repeatDeliveryOrderId}/status");
			var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
			var response = await Client.RequestAsync<RepeatDeliveryStatus>(request);
			return response.Data;
		}

		public async Task<RepeatDeliveryStatus> UpdateRepeatDeliveryStatusAsync(string repeatDeliveryOrderId, RepeatDeliveryStatus statusId, bool resumeNow)
		{
			var url = $"/users/self/{repeatDeliveryOrderId}/status";

			var query = new List<KeyValuePair<string, string>>
			{
				new KeyValuePair<string, string>("status", statusId.RepeatDeliveryStatusId),
				new KeyValuePair<string, string>("resumeNow", resumeNow.ToString().ToLower())//detected by back end api, must be lower case
			};
			var builder = NewBuilder(url, queries: query);
			// A cancel reason is appended after the list parameters, and only when the status
			// carries non-blank text.
			if (!string.IsNullOrWhiteSpace(statusId.CancellationReasonText))
			{
				RequestUtils.AppendQueryParameter(builder, "cancelReason", statusId.CancellationReasonText);
			}
			var request = new HttpRequestMessage(HttpMethod.Put, builder.Uri);
			var response = await Client.RequestAsync<RepeatDeliveryStatus>(request);
			return response.Data;

		}

		/// <summary>
		/// Builds a URL from the base and optional parts. A non-empty segment takes priority over
		/// segments, and a single query with a non-empty key takes priority over queries. For
		/// example, segment "/users/self/x/status" with queries [status, resumeNow] gives that path
		/// plus both parameters. The default pair has a null key and is skipped.
		/// </summary>
		private System.UriBuilder NewBuilder(string segment = null, string[] segments = null, KeyValuePair<string, string> query = default(KeyValuePair<string, string>),
			List<KeyValuePair<string, string>> queries = null, string versionOverride = null)
		{
			Uri baseUri = null;
			if (versionOverride == null)
			{
				baseUri = this.Client.BaseUrl;
			}
			else
			{
				// Every "/v1/" occurrence in the absolute base URL is replaced; with override
				// "v2", ".../repeatdelivery-cfa-exp-api/v1/" becomes
				// ".../repeatdelivery-cfa-exp-api/v2/", and a base without "/v1/" is left
				// unchanged.
				baseUri = new Uri(Client.BaseUrl.AbsoluteUri.Replace(_defaultVersionUrlSegment, $"/{versionOverride}/"));
			}
			var builder = new UriBuilder(baseUri);
			if (!string.IsNullOrEmpty(segment))
			{
				RequestUtils.AppendUrlSegment(builder, segment);
			}
			else if (segments != null)
			{
				foreach (var seg in segments)
				{
					RequestUtils.AppendUrlSegment(builder, seg);
				}
			}
			if (!string.IsNullOrEmpty(query.Key))
			{
				RequestUtils.AppendQueryParameter(builder, query.Key, query.Value);
			}
			else if (queries != null)
			{
				foreach (var q in queries)
				{
					RequestUtils.AppendQueryParameter(builder, q.Key, q.Value);
				}
			}

			return builder;
		}

		public async Task<RepeatDelivery> UpdateRepeatCadenceAsync(string repeatDeliveryOrderId, DateTime deliveryDay)
		{
			// Only the date part is sent, as a four-digit year and two-digit month and day
			// separated by dashes; the time of day is dropped.
			var builder = NewBuilder($"/users/self/{repeatDeliveryOrderId}/cadences", query: new KeyValuePair<string, string>("deliveryDay", deliveryDay.ToString("yyyy-MM-dd")));
			var request = new HttpRequestMessage(HttpMethod.Put, builder.Uri);

			var response = await Client.RequestAsync<RepeatDelivery>(request);
			return response.Data;
		}
		public async Task<RepeatDelivery> UpdateRepeatCadenceAsync(string repeatDeliveryOrderId, string cadence)
		{
			// The cadence string is sent as is, under the same path the date-based overload uses.
			var builder = NewBuilder($"/users/self/{repeatDeliveryOrderId}/cadences", query: new KeyValuePair<string, string>("cadence", cadence));
			var request = new HttpRequestMessage(HttpMethod.Put, builder.Uri);

			var response = await Client.RequestAsync<RepeatDelivery>(request);
			return response.Data;
		}

		public async Task AddOrRemoveFoodClubCouponToRd(bool add)
		{
			// Builds directly from the base URL without NewBuilder; the path is per user, not per
			// order, and the call returns no data.
			var builder = new UriBuilder(this.Client.BaseUrl);
			RequestUtils.AppendUrlSegment(builder, "/users/self/food-club");
			RequestUtils.AppendQueryParameter(builder, "applyToRd", add.ToString().ToLower());
			var request = new HttpRequestMessage(HttpMethod.Put, builder.Uri);

			await Client.RequestAsync(request);
		}
	}
}
