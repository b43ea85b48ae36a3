/*
 * Wraps an account REST API for the signed-in user, covering profile, addresses, payment methods,
 * orders, pets and pet images, vets, rewards offers, a food club, service tokens and curbside
 * pickup. Nearly every method follows the same path: it copies Client.BaseUrl into a UriBuilder,
 * adds path segments and optional query parameters through RequestUtils, and builds an
 * HttpRequestMessage, sometimes with a JSON body serialized by Newtonsoft. It then sends the
 * message through the base class's Client.RequestAsync and returns response.Data or nothing. The
 * class adds no fields of its own, so its methods need no call order. Three methods skip HTTP and
 * read, write or remove JSON strings through the inherited SecureStorage.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Solvonix.DataObjects;

namespace Solvonix.SAL
{
    /// <summary>
    /// Combines the account endpoints with the secure-value and token calls of IWCTokenClient.
    /// Connection, storage and identity come from the base class.
    /// </summary>
    public class AccountManagementClient : BaseDynamicClient, IAccountManagementClient, IWCTokenClient
    {
        #region Constructor

        /// <summary>
        /// Adds no setup of its own. All four dependencies go straight to BaseDynamicClient, which
        /// exposes Client and SecureStorage to the methods below.
        /// </summary>
        public AccountManagementClient(IApiConfiguration confiuration,
                                  ISecureAccessTokenStorageProvider secureStorage,
                                  IHttpClientHandlerProvider httpClientProvider,
                                  IUniqueClientIdentifierProvider uniqueClientIdProvider)
            : base(confiuration,
                   secureStorage,
                   httpClientProvider,
                   uniqueClientIdProvider)
        {
        }

        #endregion

        #region Overrides of BaseDynamicClient

        /// <summary>
        /// Reports to the base class that these endpoints require authentication. What the base
        /// does with that flag is decided there.
        /// </summary>
        protected override bool RequiresAuth => true;

        /// <summary>
        /// Two relative base paths, one per deployment style. This class never picks between them;
        /// it only builds on whatever Client.BaseUrl holds.
        /// </summary>
        public override string Url_OnPrem => @"accountmanagement-cfa-exp-api/v1/";
        public override string Url_OnCloud => @"accountmanagement/";

        #endregion Overrides of BaseDynamicClient

        #region Implementation of IAccountManagementClient

        /// <summary>
        /// Conditional fetch. The caller's etag is sent in an Etag request header. A null return
        /// means "unchanged" and happens only when the server answers 304 and also echoes the same
        /// tag. A 304 with a different tag, or any other status, returns response.Data.
        /// </summary>
        public async Task<StaticData> GetStaticDataAsync(string etag)
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "static-data");

            var request = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);
            // TryAddWithoutValidation sends the value exactly as given, with no header-format
            // checks. The caller must pass it in the form the server compares against.
            request.Headers.TryAddWithoutValidation("Etag", etag);

            var response = await Client.RequestAsync<StaticData>(request).ConfigureAwait(false);

            if (response.ResponseHeaders.ETag?.Tag == etag && response.StatusCode == HttpStatusCode.NotModified)
            {
                // data has not changed
                return null;
            }

            return response.Data;
        }

        /// <summary>
        /// With getPgrData true the URL gains pgr=true, so /users/self becomes
        /// /users/self?pgr=true. Otherwise no query is added.
        /// </summary>
        public async Task<User> GetUserAccountAsync(bool getPgrData = false)
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "/users/self");

            if (getPgrData)
            {
                RequestUtils.AppendQueryParameter(uriBuilder, "pgr", "true");
            }

            var request = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            var response = await Client.RequestAsync<User>(request);

            // Pets is never null on the returned user; an empty list takes its place. No user
            // record is returned as null.
            if (response.Data != null && response.Data.Pets == null)
            {
                response.Data.Pets = new List<Pet>();
            }

            return response.Data;
        }

        /// <summary>
        /// Paging maps the arguments crosswise by name: offset becomes pageNumber and num becomes
        /// pageSize. For num=20 and offset=2 the query is pageNumber=2&amp;pageSize=20, so callers
        /// should pass a page index, not an item offset. The sort and filter arguments are not
        /// placed on the request.
        /// </summary>
        public async Task<OrderHistoryResponse> GetOrdersAsync(int num, int offset, string sort, string filter)
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "/v2/users/self/orders");
            RequestUtils.AppendQueryParameter(uriBuilder, "pageNumber", offset.ToString());
            RequestUtils.AppendQueryParameter(uriBuilder, "pageSize", num.ToString());

            var request = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            var response = await Client.RequestAsync<OrderHistoryResponse>(request);
            return response.Data;
        }

        /// <summary>
        /// Returns the deserialized list as-is, with no empty-list substitution like the one in
        /// GetUserAccountAsync.
        /// </summary>
        public async Task<List<Address>> GetAddressesAsync()
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "/users/self/addresses");

            var request = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            var response = await Client.RequestAsync<List<Address>>(request);
            return response.Data;
        }

        public async Task<List<PaymentMethod>> GetPaymentMethodsAsync()
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "/users/self/payment-methods");

            var request = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            var response = await Client.RequestAsync<List<PaymentMethod>>(request);
            return response.Data;
        }

        /// <summary>
        /// One method covers both create and update. An empty or null AddressId POSTs to the
        /// collection, and any other value PUTs to /users/self/addresses/{AddressId}. A null
        /// address throws NullReferenceException before any request is built.
        /// </summary>
        public async Task<Address> SaveAddressAsync(Address address, string cameFrom, bool validationOverride = false, bool returnSuggestions = false)
        {
            bool isNew = String.IsNullOrEmpty(address.AddressId);

            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "/users/self/addresses");
            if (!isNew)
            {
                RequestUtils.AppendUrlSegment(uriBuilder, address.AddressId);
            }

            // validationOverride is always sent and lowercased, so false yields
            // validationOverride=false. returnSuggestions and cameFrom appear only when true or
            // non-empty, for example
            // validationOverride=false&returnSuggestions=true&cameFrom=checkout.
            RequestUtils.AppendQueryParameter(uriBuilder, "validationOverride", validationOverride.ToString().ToLower());

            if (returnSuggestions)
            {
                RequestUtils.AppendQueryParameter(uriBuilder, "returnSuggestions", true.ToString().ToLower());
            }

            if (!string.IsNullOrEmpty(cameFrom))
            {
                RequestUtils.AppendQueryParameter(uriBuilder, "cameFrom", cameFrom);
            }

            // The whole Address, including its AddressId, is serialized as the body for both POST
            // and PUT.
            var request = new HttpRequestMessage(isNew ? HttpMethod.Post : HttpMethod.Put, uriBuilder.Uri)
            {
                Content = new StringContent(JsonConvert.SerializeObject(address), Encoding.UTF8, "application/json")
            };

            var response = await Client.RequestAsync<Address>(request);
            return response.Data;
        }

        /// <summary>
        /// Issues DELETE /users/self/addresses/{addressId} and returns no result. Any failure
        /// handling is whatever Client.RequestAsync does.
        /// </summary>
        public async Task DeleteAddressAsync(string addressId)
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "/users/self/addresses");
            RequestUtils.AppendUrlSegment(uriBuilder, addressId);

            var request = new HttpRequestMessage(HttpMethod.Delete, uriBuilder.Uri);

            var response = await Client.RequestAsync(request);
            var statusCode = response.StatusCode;
        }

        /// <summary>
        /// Always a POST, so this method only creates. bool.ToString yields "True" or "False",
        /// which is what cvvRespCode carries. avsRespCode is passed through unchanged.
        /// </summary>
        public async Task<PaymentMethod> SavePaymentMethodAsync(PaymentMethod paymentMethod, bool securityCodeValid, string avsResponseCode)
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "/users/self/payment-methods");
            RequestUtils.AppendQueryParameter(uriBuilder, "cvvRespCode", securityCodeValid.ToString());
            RequestUtils.AppendQueryParameter(uriBuilder, "avsRespCode", avsResponseCode);

            var request = new HttpRequestMessage(HttpMethod.Post, uriBuilder.Uri);

            request.Content = new StringContent(JsonConvert.SerializeObject(paymentMethod), Encoding.UTF8, "application/json");

            var response = await Client.RequestAsync<PaymentMethod>(request);
            return response.Data;
        }

        /// <summary>
        /// Sends a bodyless PATCH to /users/self/payment-methods/{paymentMethodId}.
        /// setDefaultPayment travels as "True" or "False" in the query string.
        /// </summary>
        public async Task DeletePaymentMethodAsync(string paymentMethodId, bool setDefaultPayment)
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendQueryParameter(uriBuilder, "setDefaultPayment", setDefaultPayment.ToString());
            RequestUtils.AppendUrlSegment(uriBuilder, "/users/self/payment-methods");
            RequestUtils.AppendUrlSegment(uriBuilder, paymentMethodId);

            var request = new HttpRequestMessage(new HttpMethod("PATCH"), uriBuilder.Uri);

            var response = await Client.RequestAsync(request);
            var statusCode = response.StatusCode;
        }

        /// <summary>
        /// Single order lookup on the v1 path /users/self/orders/{orderId}. The list call in
        /// GetOrdersAsync uses the v2 path.
        /// </summary>
        public async Task<OrderDetail> GetOrderAsync(string orderId)
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "/users/self/orders");
            RequestUtils.AppendUrlSegment(uriBuilder, orderId);

            var request = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            var response = await Client.RequestAsync<OrderDetail>(request);
            return response.Data;
        }

        public async Task<List<Pet>> GetPetsAsync()
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "/users/self/pets");

            var request = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            var response = await Client.RequestAsync<List<Pet>>(request);
            return response.Data;
        }

        /// <summary>
        /// The petId is appended as its own segment after the collection path, as in GetOrderAsync
        /// and RemovePetAsync.
        /// </summary>
        public async Task<Pet> GetPetAsync(string petId)
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "/users/self/pets");
            RequestUtils.AppendUrlSegment(uriBuilder, petId);

            var request = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            var response = await Client.RequestAsync<Pet>(request);
            return response.Data;
        }

        /// <summary>
        /// Partial update of the current user. cameFrom and palsId are each added only when
        /// non-empty. The full User object is serialized, so any null properties on it are sent as
        /// JSON nulls under Newtonsoft's default settings.
        /// </summary>
        public async Task<User> PatchUserAsync(User user, string defaultPalsId, string cameFrom)
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "/users/self");
            if (!string.IsNullOrEmpty(cameFrom))
            {
                RequestUtils.AppendQueryParameter(uriBuilder, "cameFrom", cameFrom);
            }
            if (!string.IsNullOrEmpty(defaultPalsId))
            {
                RequestUtils.AppendQueryParameter(uriBuilder, "palsId", defaultPalsId);
            }
            // PATCH is built from its verb string here, as in DeletePaymentMethodAsync, rather
            // than taken from a predefined HttpMethod member.
            var request = new HttpRequestMessage(new HttpMethod("PATCH"), uriBuilder.Uri);

            request.Content = new StringContent(JsonConvert.SerializeObject(user), Encoding.UTF8, "application/json");

            var response = await Client.RequestAsync<User>(request);
            return response.Data;
        }

        public async Task<List<VetInfo>> GetVetsAsync()
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "/users/self/vets");

            var request = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            var response = await Client.RequestAsync<List<VetInfo>>(request);
            return response.Data;
        }

        /// <summary>
        /// Links a vet to the user. clinicId is always in the body. doctorId is included only when
        /// non-empty, so an empty doctorId yields a body of just {"clinicId": ...}. The
        /// Veterinarian response is deserialized and discarded.
        /// </summary>
        public async Task SaveVetAsync(
            string doctorId,
            string clinicId)
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "/users/self/vets");

            var request = new HttpRequestMessage(HttpMethod.Post, uriBuilder.Uri);

            if (!string.IsNullOrEmpty(doctorId))
            {
                RequestUtils.AddJsonContent(request, new
                {
                    doctorId = doctorId,
                    clinicId = clinicId
                });
            }
            else
            {
                RequestUtils.AddJsonContent(request, new
                {
                    clinicId = clinicId
                });
            }

            await Client.RequestAsync<Veterinarian>(request);
        }

        /// <summary>
        /// DELETE /users/self/vets/{id} with no result returned.
        /// </summary>
        public async Task DeleteVetAsync(string id)
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "/users/self/vets");
            RequestUtils.AppendUrlSegment(uriBuilder, id);

            var request = new HttpRequestMessage(HttpMethod.Delete, uriBuilder.Uri);

            await Client.RequestAsync(request);
        }

        /// <summary>
        /// Like SaveAddressAsync, this picks the verb from the identifier. An empty Id POSTs to
        /// /users/self/pets and an existing Id PUTs to /users/self/pets/{Id}. cameFrom is skipped
        /// for null, empty or whitespace-only values, a stricter test than the other methods use.
        /// </summary>
        public async Task<Pet> PutPetAsync(Pet pet, string cameFromParam = null)
        {
            // When the pet is saved for the first time we won't have a pet ID
            var uriBuilder = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(uriBuilder, "/users/self/pets");
            bool isNew = string.IsNullOrEmpty(pet.Id);

            var method = HttpMethod.Post;
            // Captures the Id before the request so the catch block can put it back onto the
            // caller's object.
            string tempPetId = pet.Id;
            if (!isNew)
            {
                method = HttpMethod.Put;
                RequestUtils.AppendUrlSegment(uriBuilder, pet.Id);
            }
            if (!string.IsNullOrWhiteSpace(cameFromParam))
            {
                RequestUtils.AppendQueryParameter(uriBuilder, "cameFrom", cameFromParam);
            }
            var request = new HttpRequestMessage(method, uriBuilder.Uri)
            {
                Content = new StringContent(JsonConvert.SerializeObject(pet), Encoding.UTF8, "application/json")
            };

            try
            {
                var response = await Client.RequestAsync<Pet>(request);
                return response.Data;
            }
            catch (Exception)
            {
                // Just pass along the exception
                pet.Id = tempPetId; // don't store a temporary ID
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Uploads JPEG bytes as multipart form data to /users/self/pets/{petId}/image. petId is
        /// interpolated into the path before appending, so it is not encoded as a separate segment.
        /// </summary>
        public async Task<PetImage> PutPetImageAsync(string petId, byte[] jpegEncodedImageBytes)
        {
            // Make a path for the image
            var path = $"/users/self/pets/{petId}/image";

            // Make a request URL
            var uriBuilder = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(uriBuilder, path);

            try
            {
                // Use multiform data to create request content
                var multiform = new MultipartFormDataContent("---boundary---");
                // The request is awaited inside both using blocks, so the image stream and its
                // content stay open until the send completes. They are disposed only after the
                // response has been read.
                using (var imageStream = new MemoryStream(jpegEncodedImageBytes))
                {
                    using (var imageStreamContent = new StreamContent(imageStream))
                    {
                        multiform.Add(imageStreamContent, "file", Guid.NewGuid().ToString() + ".jpg");

                        var request = new HttpRequestMessage
                        {
                            Method = HttpMethod.Post,
                            RequestUri = uriBuilder.Uri,
                            Content = multiform
                        };

                        var response = await Client.RequestAsync<PetImage>(request);
                        return response.Data;
                    }
                }
            }
            catch (Exception)
            {
                // Just pass along the exception
                throw;
            }
        }

        /// <summary>
        /// DELETE /users/self/pets/{petId}, returning nothing to the caller.
        /// </summary>
        public async Task RemovePetAsync(string petId)
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "/users/self/pets");
            RequestUtils.AppendUrlSegment(uriBuilder, petId);

            var request = new HttpRequestMessage(HttpMethod.Delete, uriBuilder.Uri);

            var response = await Client.RequestAsync(request);
            var statusCode = response.StatusCode;
        }

        /// <summary>
        /// Lists offers from the v1 endpoint as a flat list.
        /// </summary>
        public async Task<List<PalsRewardOfferRedeemable>> GetPalsRewardsOffersAsync()
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "/users/self/pals-rewards-offers");

            var request = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            var response = await Client.RequestAsync<List<PalsRewardOfferRedeemable>>(request);
            return response.Data;
        }

        /// <summary>
        /// Uses the v2 /available endpoint, which returns a RewardsInfo wrapper rather than a list.
        /// </summary>
        public async Task<RewardsInfo> GetPalsRewardsOffersRedeemableAsync()
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "/v2/users/self/pals-rewards-offers/available");

            var request = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            var response = await Client.RequestAsync<RewardsInfo>(request);
            return response.Data;
        }

        /// <summary>
        /// Enrolment is a bodyless POST. Only the status matters, and nothing is returned.
        /// </summary>
        public async Task FoodClubEnrollAsync()
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(uriBuilder, "/users/self/food-club");
            var request = new HttpRequestMessage(HttpMethod.Post, uriBuilder.Uri);
            await Client.RequestAsync(request);
        }

        public async Task<FoodClubResponse> GetFoodClubRewardsAsync()
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "/users/self/food-club");

            var request = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            var response = await Client.RequestAsync<FoodClubResponse>(request);
            return response.Data;
        }

        /// <summary>
        /// The coupon number becomes a path segment under /food-club. The GET only reads its
        /// details.
        /// </summary>
        public async Task<FoodClubCouponDetails> GetFoodClubCouponDetailsAsync(string couponNumber)
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "/users/self/food-club");

            RequestUtils.AppendUrlSegment(uriBuilder, couponNumber);
 
            var request = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            var response = await Client.RequestAsync<FoodClubCouponDetails>(request);
            return response.Data;
        }

        /// <summary>
        /// The same coupon URL is used with PUT and applyToCart=true, and there is no body. The
        /// flag in the query string selects the target.
        /// </summary>
        public async Task<FoodClubCouponDetails> ApplyFoodClubCouponToCart(string couponNumber)
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "/users/self/food-club");

            RequestUtils.AppendUrlSegment(uriBuilder, couponNumber);

            RequestUtils.AppendQueryParameter(uriBuilder, "applyToCart", "true");

            var request = new HttpRequestMessage(HttpMethod.Put, uriBuilder.Uri);

            var response = await Client.RequestAsync<FoodClubCouponDetails>(request);

            return response.Data;
        }

        /// <summary>
        /// Identical to ApplyFoodClubCouponToCart except that the query flag is applyToRd=true.
        /// </summary>
        public async Task<FoodClubCouponDetails> ApplyFoodClubCouponToRd(string couponNumber)
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "/users/self/food-club");

            RequestUtils.AppendUrlSegment(uriBuilder, couponNumber);

            RequestUtils.AppendQueryParameter(uriBuilder, "applyToRd", "true");

            var request = new HttpRequestMessage(HttpMethod.Put, uriBuilder.Uri);

            var response = await Client.RequestAsync<FoodClubCouponDetails>(request);

            return response.Data;
        }

        /// <summary>
        /// Rejects null, empty and whitespace-only ids with ArgumentNullException before any URL is
        /// built. The redeem itself is a bodyless PUT to /pals-rewards-offers/{id}.
        /// </summary>
        public async Task RedeemPalsRewardOffer(string palsRewardId)
        {
            if (string.IsNullOrWhiteSpace(palsRewardId))
            {
                throw new ArgumentNullException(nameof(palsRewardId), "Parameter cannot be null or empty");
            }

            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "/users/self/pals-rewards-offers");
            RequestUtils.AppendUrlSegment(uriBuilder, palsRewardId);

            var request = new HttpRequestMessage(HttpMethod.Put, uriBuilder.Uri);

            var response = await Client.RequestAsync(request);
            var statusCode = response.StatusCode;
        }

        /// <summary>
        /// This path sits under /users/wag rather than /users/self, unlike the other token calls.
        /// </summary>
        public async Task<WCSWagToken> GetWAGToken()
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "/users/wag/wcs_user_token");

            var request = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            var response = await Client.RequestAsync<WCSWagToken>(request);

            return response.Data;
        }

        /// <summary>
        /// Membership, FoodCoach and Grooming tokens share one endpoint and differ only in the
        /// service query value, which picks the token type.
        /// </summary>
        public async Task<WCSMembershipToken> GetMembershipTokenAsync()
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "/users/self/wcs-token-cookies");

            RequestUtils.AppendQueryParameter(uriBuilder, "service", "Membership");

            var request = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            var response = await Client.RequestAsync<WCSMembershipToken>(request);
            return response.Data;
        }

        public async Task<WCSFoodCoachToken> GetFoodCoachTokenAsync()
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "/users/self/wcs-token-cookies");

            RequestUtils.AppendQueryParameter(uriBuilder, "service", "FoodCoach");

            var request = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            var response = await Client.RequestAsync<WCSFoodCoachToken>(request);
            return response.Data;
        }

        /// <summary>
        /// No service query parameter is added here, so the request goes to the bare
        /// wcs-token-cookies endpoint.
        /// </summary>
        public async Task<WCSTrainingToken> GetTrainingToken()
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "/users/self/wcs-token-cookies");

            var request = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            var response = await Client.RequestAsync<WCSTrainingToken>(request);
            return response.Data;
        }

        public async Task<WCSGroomingToken> GetGroomingToken()
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "/users/self/wcs-token-cookies");

            RequestUtils.AppendQueryParameter(uriBuilder, "service", "Grooming");

            var request = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            var response = await Client.RequestAsync<WCSGroomingToken>(request);
            return response.Data;
        }

        // this accepts and returns json string as native app will expect json
        public async Task<string> GetSecureValue(string key)
        {
            // Reads the WebViewObject stored under key and unwraps its jsonString. If
            // RetrieveSecureObject yields null, reading jsonString throws NullReferenceException.
            var response = await SecureStorage.RetrieveSecureObject<WebViewObject>(key, true);
            return response.jsonString;
        }

        // this accepts and returns json string as native app will expect json
        public async Task SetSecureValue(string key, string value)
        {
            // Wraps the raw string in a WebViewObject so it can be stored through the typed
            // secure-storage API, which GetSecureValue then unwraps. All three secure-value
            // methods pass the same trailing true argument.
            var webViewObject = new WebViewObject();
            webViewObject.jsonString = value;
            await SecureStorage.StoreSecureObject(key, webViewObject, true);
        }

        public async Task ClearSecureValue(string key)
        {
            // Removes whatever is stored under key. It does no HTTP call.
            await SecureStorage.RemoveSecureObject(key, true);
        }

        /// <summary>
        /// POSTs the serialized WagError to /users/wag/error. The response is not inspected.
        /// </summary>
        public async Task LogWagError(WagError error)
        {
            var uriBuilder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(uriBuilder, "/users/wag/error");

            var request = new HttpRequestMessage(HttpMethod.Post, uriBuilder.Uri)
            {
                Content = new StringContent(JsonConvert.SerializeObject(error), Encoding.UTF8, "application/json")
            };

            await Client.RequestAsync(request);
        }

        /// <summary>
        /// Looks up the active pickup order. The email query is added only when non-empty, so the
        /// default "" sends no email parameter.
        /// </summary>
        public async Task<CurbsideStatus> GetCurbsideStatus(string email = "")
        {
            var uri = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(uri, "/users/self/orders/active-bopus");
            if (!String.IsNullOrEmpty(email))
            {
                RequestUtils.AppendQueryParameter(uri, "email", email);
            }
            var request = new HttpRequestMessage(HttpMethod.Get, uri.Uri);
            var response = await Client.RequestAsync<CurbsideStatus>(request);
            return response.Data;
        }

        /// <summary>
        /// The numeric orderId is interpolated into the path, so 12345 gives
        /// /users/self/orders/12345/status. The body carries only the ON_MY_WAY notification type.
        /// </summary>
        public async Task CurbsideImOnMyWayAsync(long orderId)
        {
            var uri = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(uri, $"/users/self/orders/{orderId}/status");
            var body = new
            {
                notificationType = "ON_MY_WAY",
            };

            var request = new HttpRequestMessage(HttpMethod.Post, uri.Uri)
            {
                Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")
            };
            await Client.RequestAsync(request);
        }

        /// <summary>
        /// Same endpoint as CurbsideImOnMyWayAsync. The body switches to IM_HERE and adds
        /// notifyStatusId, which is sent as JSON null if the caller passes null.
        /// </summary>
        public async Task CurbsideImHereAsync(long orderId, string notifyStatusId)
        {
            var uri = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(uri, $"/users/self/orders/{orderId}/status");
            var body = new
            {
                notificationType = "IM_HERE",
                notifyStatusId = notifyStatusId
            };
            var request = new HttpRequestMessage(HttpMethod.Post, uri.Uri)
            {
                Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")
            };
            await Client.RequestAsync(request);
        }

        /// <summary>
        /// PUTs the serialized CurbsideUpdate to /users/self/orders/active-bopus/{orderId}. The
        /// optional email is added under the same rule as GetCurbsideStatus.
        /// </summary>
        public async Task UpdateCurbsideDetails(long orderId, CurbsideUpdate curbsideUpdate, string email = "")
        {
            var uri = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(uri, "/users/self/orders/active-bopus");
            RequestUtils.AppendUrlSegment(uri, orderId.ToString());
            if (!String.IsNullOrEmpty(email))
            {
                RequestUtils.AppendQueryParameter(uri, "email", email);
            }

            var request = new HttpRequestMessage(HttpMethod.Put, uri.Uri)
            {
                Content = new StringContent(JsonConvert.SerializeObject(curbsideUpdate), Encoding.UTF8, "application/json")
            };
            await Client.RequestAsync(request);
        }

        /// <summary>
        /// Builds the path with string.Format and, unlike the other calls, without a leading slash.
        /// The petMasterId is placed inside the segment string, so for "abc" the text appended is
        /// users/self/pets/abc/whole-health-check.
        /// </summary>
        public async Task<WholeHealthResponse> GetWholeHealthForPetAsync(string petMasterId)
        {
            var uri = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(uri, string.Format("users/self/pets/{0}/whole-health-check", petMasterId));

            var request = new HttpRequestMessage(HttpMethod.Get, uri.Uri);
            var response = await Client.RequestAsync<WholeHealthResponse>(request);

            return response.Data;
        }

        #endregion
    }
}
