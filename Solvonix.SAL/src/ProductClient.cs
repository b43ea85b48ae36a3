/*
 * Builds GET requests against a product catalog API and returns the deserialized payload of each
 * response. Each request method starts from the shared client's base URL and appends fixed path
 * segments and the caller's identifiers. It adds query parameters only for arguments that are set,
 * sends the request through Client.RequestAsync and returns its Data. Search and category listings
 * share one set of optional parameters: EncodeFilters turns filters into URL-encoded JSON, and the
 * inherited AddCoordinates adds location. Category info differs from the rest by turning a non-OK
 * status or any exception into null instead of passing them on.
 */
using Newtonsoft.Json;
using Solvonix.DataObjects;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace Solvonix.SAL
{
    public class ProductClient : BaseDynamicClient, IProductClient, IWCTokenClient
	{
		/// <summary>
		/// Concurrent string-to-string map that can be shared safely between callers; the
		/// constructor seeds its "categories" entry with "1".
		/// </summary>
		private readonly ConcurrentDictionary<string, string> _etagsCache = new ConcurrentDictionary<string, string>();

		public ProductClient(IApiConfiguration confiuration, ISecureAccessTokenStorageProvider secureStorage, IHttpClientHandlerProvider httpClientProvider, IUniqueClientIdentifierProvider uniqueClientIdProvider)
			: base(confiuration, secureStorage, httpClientProvider, uniqueClientIdProvider)
		{
			_etagsCache["categories"] = "1";
		}

		protected override bool RequiresAuth => true;

		/// <summary>
		/// The on-premises path carries its own version segment, while the cloud path is the bare
		/// resource name.
		/// </summary>
		public override string Url_OnPrem => "products-cfa-exp-api/v1/";
		public override string Url_OnCloud => "products/";

		public async Task<ProductListingSearchResponse> GetRecomendedProductsAsync(int? userId = null, string productId = null,
			int? categoryId = null, int? num = null, int? offset = null)
		{
			// Paths are appended to Client.BaseUrl, so every product route is relative to
			// whichever base the client was configured with.
			var builder = new UriBuilder(this.Client.BaseUrl);
			RequestUtils.AppendUrlSegment(builder, "products/recommended-list");
			// Each optional argument is added only when supplied, so an omitted value produces no
			// query key at all rather than an empty one; for example userId 5 and num 10 with the
			// rest null yield just the userId and num parameters.
			if (userId.HasValue)
			{
				RequestUtils.AppendQueryParameter(builder, "userId", userId.Value.ToString());
			}
			if (!string.IsNullOrEmpty(productId))
			{
				RequestUtils.AppendQueryParameter(builder, "productId", productId);
			}
			if (categoryId.HasValue)
			{
				RequestUtils.AppendQueryParameter(builder, "categoryId", categoryId.Value.ToString());
			}
			if (num.HasValue)
			{
				RequestUtils.AppendQueryParameter(builder, "num", num.Value.ToString());
			}
			if (offset.HasValue)
			{
				RequestUtils.AppendQueryParameter(builder, "offset", offset.Value.ToString());
			}
			var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
			var response = await Client.RequestAsync<ProductListingSearchResponse>(request);
			return response.Data;
		}

		public async Task<Product> GetProductAsync(string productId, string cameFrom = null, string userZipCode = null)
		{
			var builder = new UriBuilder(this.Client.BaseUrl);
			RequestUtils.AppendUrlSegment(builder, "products");
			// The product id becomes its own path segment after "products"; cameFrom and
			// userZipCode join the query only when non-empty.
			RequestUtils.AppendUrlSegment(builder, productId);
			if (!string.IsNullOrEmpty(cameFrom))
			{
				RequestUtils.AppendQueryParameter(builder, "cameFrom", cameFrom);
			}
			if (!string.IsNullOrEmpty(userZipCode))
			{
				RequestUtils.AppendQueryParameter(builder, "userZipCode", userZipCode);
			}
			var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
			var response = await Client.RequestAsync<Product>(request);
			return response.Data;
		}

		public async Task<ReviewResponse> GetReviewsAsync(string productId, int num, int offset, string sort, string filter)
		{
			var builder = new UriBuilder(this.Client.BaseUrl);
			RequestUtils.AppendUrlSegment(builder, "products");
			RequestUtils.AppendUrlSegment(builder, productId);
			RequestUtils.AppendUrlSegment(builder, "reviews");

			// Paging values are always sent, even when zero, while sort and filter are added only
			// when non-empty.
			RequestUtils.AppendQueryParameter(builder, "num", num.ToString());
			RequestUtils.AppendQueryParameter(builder, "offset", offset.ToString());
			if (!string.IsNullOrEmpty(sort))
			{
				RequestUtils.AppendQueryParameter(builder, "sort", sort);
			}
			if (!string.IsNullOrEmpty(filter))
			{
				RequestUtils.AppendQueryParameter(builder, "filter", filter);
			}

			var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
			var response = await Client.RequestAsync<ReviewResponse>(request);
			return response.Data;
		}

		public async Task<SearchSuggestionResponse> GetSearchSuggestionResponseAsync(string query)
		{
			// Null, blank or one-character queries are rejected before any request is built; "a"
			// throws while "ab" proceeds, and so does " a", which is two characters and not all
			// whitespace.
			if (string.IsNullOrWhiteSpace(query) || query.Length < 2)
			{
				throw new ArgumentException(query);
			}
			var builder = new UriBuilder(this.Client.BaseUrl);
			RequestUtils.AppendUrlSegment(builder, "search/suggestions");
			RequestUtils.AppendQueryParameter(builder, "query", query);
			var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
			var response = await Client.RequestAsync<SearchSuggestionResponse>(request);
			return response.Data;
		}

		public async Task<ProductListingSearchResponse> SearchAsync(string query, int offset, int numberOfItems, CategoryBucket sortFacet,
			IEnumerable<Filter> filters = null, string cameFrom = null, string preferredStoreId = null, string pickupStoreId = null, Coordinates coordinates = null)
		{
			// Only a null or empty query is rejected here; unlike the suggestion lookup, a
			// whitespace query is sent as is.
			if (string.IsNullOrEmpty(query))
			{
				throw new ArgumentNullException(nameof(query), "Search Query parameter is invalid");
			}

			var builder = new UriBuilder(this.Client.BaseUrl);
			RequestUtils.AppendUrlSegment(builder, "products");
			RequestUtils.AppendQueryParameter(builder, "query", query);
			RequestUtils.AppendQueryParameter(builder, "offset", offset.ToString());
			RequestUtils.AppendQueryParameter(builder, "num", numberOfItems.ToString());

			if (sortFacet != null)
			{
				RequestUtils.AppendQueryParameter(builder, "sort", sortFacet.Value);
			}

			// Filters are omitted for a null or empty sequence; otherwise they travel as one
			// parameter holding the encoded JSON.
			if (filters != null && filters.Any())
			{
				RequestUtils.AppendQueryParameter(builder, "filters", EncodeFilters(filters));
			}

			// cameFrom is tested only for null, so an empty string is still appended as an empty
			// value, whereas the store ids below are skipped when empty.
			if (cameFrom != null)
			{
				RequestUtils.AppendQueryParameter(builder, "cameFrom", cameFrom);
			}

			if (!string.IsNullOrEmpty(preferredStoreId))
			{
				RequestUtils.AppendQueryParameter(builder, "preferredStoreId", preferredStoreId);
			}

			if (!string.IsNullOrEmpty(pickupStoreId))
			{
				// The pickup store id is sent under the key "pickupAtStore", not under the
				// argument's own name.
				RequestUtils.AppendQueryParameter(builder, "pickupAtStore", pickupStoreId);
			}

			// The inherited helper receives the coordinates even when they are null, so any null
			// handling lies with it.
			AddCoordinates(builder, coordinates);

			var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
			var response = await Client.RequestAsync<ProductListingSearchResponse>(request);
			return response.Data;
		}

		public async Task<ProductListingSearchResponse> GetProductListingAsync(string categoryId, int offset, int numberOfItems, CategoryBucket sortFacet, bool sameDayDeliveryFilter, string query = null, IEnumerable<Filter> filters = null, string cameFrom = null, string preferredStoreId = null, string pickupStoreId = null, Coordinates coordinates = null)
		{
			var builder = new UriBuilder(this.Client.BaseUrl);
			RequestUtils.AppendUrlSegment(builder, "categories");
			// Listing is scoped to a category path, categories/{id}/products, while SearchAsync
			// queries the flat products route.
			RequestUtils.AppendUrlSegment(builder, categoryId.ToString());
			RequestUtils.AppendUrlSegment(builder, "products");

			RequestUtils.AppendQueryParameter(builder, "offset", offset.ToString());
			RequestUtils.AppendQueryParameter(builder, "num", numberOfItems.ToString());
			// bool.ToString gives "True" or "False" with a capital letter; this flag is not
			// lower-cased.
			RequestUtils.AppendQueryParameter(builder, "sameDayDeliveryFilter", sameDayDeliveryFilter.ToString());

			if (sortFacet != null)
			{
				RequestUtils.AppendQueryParameter(builder, "sort", sortFacet.Value);
			}

			if (!string.IsNullOrEmpty(query))
			{
				RequestUtils.AppendQueryParameter(builder, "query", query);
			}

			if (filters != null && filters.Any())
			{
				RequestUtils.AppendQueryParameter(builder, "filters", EncodeFilters(filters));
			}

			if (cameFrom != null)
			{
				RequestUtils.AppendQueryParameter(builder, "cameFrom", cameFrom);
			}

			if (!string.IsNullOrEmpty(preferredStoreId))
			{
				RequestUtils.AppendQueryParameter(builder, "preferredStoreId", preferredStoreId);
			}
					
			if (!string.IsNullOrEmpty(pickupStoreId))
			{
				RequestUtils.AppendQueryParameter(builder, "pickupAtStore", pickupStoreId);
			}

			AddCoordinates(builder, coordinates);

			var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
			var response = await Client.RequestAsync<ProductListingSearchResponse>(request);
			return response.Data;
		}

		public Task<List<Asset>> GetFeaturedImageSliderAsync()
		{
			// Returns a fixed list of three banner assets ordered 0 to 2 without any network call;
			// Task.FromResult hands back an already completed task.
			return Task.FromResult(new List<Asset>
			{
				new Asset
				{
					SortOrder = 0,
					ImageUrl = "https://assets.example/20170419/carousel_banner01.png"
				},
				new Asset
				{
					SortOrder = 1,
					ImageUrl = "https://assets.example/20170419/carousel_banner02.png"
				},
				new Asset
				{
					SortOrder = 2,
					ImageUrl = "https://assets.example/20170419/carousel_banner03b.png"
				}
			});
		}

		private static string EncodeFilters(IEnumerable<Filter> filters)
		{
			// Filters are wrapped in a ProductListingSearchQueryParameter, so the JSON is an
			// object with a Filters list rather than a bare array, and the result is URL-encoded
			// before it is returned.
			var data = new ProductListingSearchQueryParameter
			{
				Filters = filters.ToList()
			};
			return WebUtility.UrlEncode(JsonConvert.SerializeObject(data));
		}

		public async Task<Category> GetCategoryAsync(string id)
		{
			var builder = new UriBuilder(this.Client.BaseUrl);
			RequestUtils.AppendUrlSegment(builder, "categories");
			RequestUtils.AppendUrlSegment(builder, id);
			var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
			var response = await Client.RequestAsync<Category>(request);
			return response.Data;
		}

		public async Task<CategoryInfo> GetCategoryInfoAsync(string id)
		{
			var builder = new UriBuilder(this.Client.BaseUrl);
			RequestUtils.AppendUrlSegment(builder, "categories");
			RequestUtils.AppendUrlSegment(builder, id);
			RequestUtils.AppendUrlSegment(builder, "info");
			var request = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
			// Any exception and any status other than 200 both yield null, so a caller cannot tell
			// a missing category from a failed request.
			try { 
				var response = await Client.RequestAsync<CategoryInfo>(request);
				if (response.StatusCode != HttpStatusCode.OK)
				{
					return null;
				}
				return response.Data;
			} catch
			{
				return null;
			}
		}
	}
}
