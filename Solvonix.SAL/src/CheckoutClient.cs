/*
 * Wraps the signed-in user's cart, checkout, payment, promo-code, rewards-offer, shipping and
 * saved-products HTTP endpoints behind async methods. Nearly every public method follows the same
 * path: start a UriBuilder from the inherited Client.BaseUrl, add path segments and query
 * parameters through RequestUtils, create an HttpRequestMessage with an optional JSON body, await
 * Client.RequestAsync and return the response's Data. Most calls hand back the updated Cart so the
 * caller can replace its copy; the two checkout calls return an OrderSummary built from a private
 * CheckoutPayload; the saved-product calls return lists. The class keeps no fields of its own, so
 * the only shared state is the inherited Client and its base URL.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Solvonix.DataObjects;
using Newtonsoft.Json;
using System.Text;
using System.Net;

namespace Solvonix.SAL
{
    /// <summary>
    /// Implementation of the checkout client.
    /// </summary>
    public class CheckoutClient : BaseDynamicClient, ICheckoutClient, IWCTokenClient
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="confiuration"></param>
        /// <param name="secureStorage"></param>
        /// <param name="httpClientProvider"></param>
        /// <param name="uniqueClientIdProvider"></param>
        public CheckoutClient(
            IApiConfiguration confiuration,
            ISecureAccessTokenStorageProvider secureStorage,
            IHttpClientHandlerProvider httpClientProvider,
            IUniqueClientIdentifierProvider uniqueClientIdProvider) :
            base(confiuration, secureStorage, httpClientProvider, uniqueClientIdProvider)
        { }

        /// <summary>
        /// Specific to this client, await auth requirements.
        /// </summary>
        protected override bool RequiresAuth
        {
            // Returns a constant true, with no condition or instance state behind it.
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Relative path prefix returned by an override of the base class; the on-cloud override
        /// below returns a different, shorter prefix.
        /// </summary>
        public override string Url_OnPrem
        {
            get { return "checkout-cfa-exp-api/v1/"; }
        }

        public override string Url_OnCloud
        {
            get { return "checkout/"; }
        }

        /// <summary>
        /// Gets a cart with the given parameters.
        /// </summary>
        /// <param name="updatePrices"></param>
        /// <param name="useDefaults"></param>
        /// <returns></returns>
        private async Task<Cart> GetCartWithParametersAsync(bool updatePrices = false, bool useDefaults = false)
        {
            // Both flags are fixed, so every cart read passes refresh as "True" and merge as
            // "False", because bool.ToString() yields capitalised strings.
            var refresh = true;
            var merge = false;

            var builder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(builder, "/users/self/cart");
            RequestUtils.AppendQueryParameter(builder, "refresh", refresh.ToString());
            RequestUtils.AppendQueryParameter(builder, "merge", merge.ToString());
            // setDefaults is added only when true; false is expressed by leaving the parameter
            // out, never by sending "False".
            if (useDefaults)
            {
                RequestUtils.AppendQueryParameter(builder, "setDefaults", useDefaults.ToString());
            }
            // Same rule as setDefaults: updatePrices appears only when requested. For example,
            // GetCartWithDefaults ends up with refresh, merge and setDefaults, and no
            // updatePrices.
            if (updatePrices)
            {
                RequestUtils.AppendQueryParameter(builder, "updatePrices", updatePrices.ToString());
            }

            var httpmessage = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
            // The response is dereferenced directly, so this returns whatever Data the client
            // produced for the Cart type.
            return (await Client.RequestAsync<Cart>(httpmessage).ConfigureAwait(false)).Data;
        }

        /// <summary>
        /// Adds an item to the cart
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        public async Task<Cart> AddItemToCartAsync(InCartProduct product)
        {
            var builder = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(builder, "/users/self/cart");
            var httpmessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
            // The comparison with false is true only when the product and its option list both
            // exist and the list is empty. A null product or a null list yields null, which is not
            // false, so they pass through unchanged.
            if(product?.CustomizationOptions?.Any() == false)
            {
                //This causes issues in the API if sent
                product.CustomizationOptions = null;
            }
            // The endpoint takes a JSON array, so the single product is wrapped in a one-element
            // list. Any cleared options above are cleared on the caller's own object, not on a
            // copy.
            var list = new List<InCartProduct>() { product };
            RequestUtils.AddJsonContent(httpmessage, list);
            // The null-conditional here returns null when RequestAsync gives back no response
            // object, instead of throwing.
            return (await Client.RequestAsync<Cart>(httpmessage).ConfigureAwait(false))?.Data;
        }

        /// <summary>
        /// Updates an item's customization options
        /// </summary>
        /// <param name="productId"></param>
        /// <param name="cartId"></param>
        /// <param name="orderItemId"></param>
        /// <param name="options"></param>
        /// <param name="hasRxOptions"></param>
        /// <param name="appInternalPetId"></param>
        /// <param name="pgrPetId"></param>
        /// <returns></returns>
        public async Task<Cart> UpdateCustomizationOptionsAsync(string productId, string cartId, string orderItemId, List<ProductOptionFilled> options, bool hasRxOptions = false, string appInternalPetId = "", string pgrPetId = "")
        {
            // Builds the path as cart, then the order item id, then customization-options, with
            // the product and cart ids carried in the query.
            var builder = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(builder, "/users/self/cart");
            RequestUtils.AppendUrlSegment(builder, orderItemId);
            RequestUtils.AppendUrlSegment(builder, "/customization-options/");
            RequestUtils.AppendQueryParameter(builder, "productId", productId);
            RequestUtils.AppendQueryParameter(builder, "cartId", cartId);
            // hasRxOptions goes out as "True" or "False". The two pet ids below are always
            // appended, even when they keep their empty-string defaults.
            RequestUtils.AppendQueryParameter(builder, "hasRxOptions", hasRxOptions.ToString());
            RequestUtils.AppendQueryParameter(builder, "appInternalPetId", appInternalPetId);
            RequestUtils.AppendQueryParameter(builder, "pgrPetId", pgrPetId);
            var httpmessage = new HttpRequestMessage(HttpMethod.Put, builder.Uri);
            // The filled option list is the request body, and the order item is identified only by
            // the path.
            RequestUtils.AddJsonContent(httpmessage, options);
            return (await Client.RequestAsync<Cart>(httpmessage).ConfigureAwait(false)).Data;
        }

        /// <summary>
        /// Updates an item quantity
        /// </summary>
        /// <param name="product"></param>
        /// <param name="bopusStoreId"></param>
        /// <returns></returns>
        public async Task<Cart> UpdateQuantityAsync(InCartProduct product, int? bopusStoreId = null)
        {
            var builder = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(builder, "/users/self/cart");
            RequestUtils.AppendUrlSegment(builder, product.OrderItemId);
            // The new quantity comes from the product object itself, so the caller must set
            // Quantity before calling. OrderItemId, used in the path above, must also be set, and
            // a null product throws.
            RequestUtils.AppendQueryParameter(builder, "qty", product.Quantity.ToString());
            // storeId is optional. With a null bopusStoreId only qty is sent; with 42 the query
            // carries qty and storeId=42.
            if (bopusStoreId.HasValue)
            {
                RequestUtils.AppendQueryParameter(builder, "storeId", bopusStoreId.Value.ToString());
            }
            // A PUT with no body, so all of the update travels in the path and the query string.
            var httpmessage = new HttpRequestMessage(HttpMethod.Put, builder.Uri);
            return (await Client.RequestAsync<Cart>(httpmessage).ConfigureAwait(false)).Data;
        }

        /// <summary>
        /// Removes an item
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task<Cart> DeleteProductAsync(string id)
        {
            var builder = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(builder, "/users/self/cart");
            // The id is a path segment directly under the cart, and the DELETE returns the cart as
            // it stands after removal.
            RequestUtils.AppendUrlSegment(builder, id);
            var httpmessage = new HttpRequestMessage(HttpMethod.Delete, builder.Uri);
            return (await Client.RequestAsync<Cart>(httpmessage).ConfigureAwait(false)).Data;
        }

        /// <summary>
        /// Updates the shipping address for a cart
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public async Task<Cart> UpdateShippingAddressAsync(ShippingAddrress address)
        {
            var builder = new UriBuilder(Client.BaseUrl);

            // Addresses are posted to the cart's shipment-addresses collection; no address id is
            // in the path because a new address is being submitted.
            RequestUtils.AppendUrlSegment(builder, "/users/self/cart/shipment-addresses");

            // The message is created without a URI on purpose: the query parameter is appended
            // afterwards, and the URI is read from the builder only once every part has been
            // added.
            var httpmessage = new HttpRequestMessage()
            {
                Method = HttpMethod.Post
            };
            RequestUtils.AddJsonContent(httpmessage, address);

            // This method always requests a validation override;
            // CreateAndApplyShippingAddressAsync below lets the caller choose.
            RequestUtils.AppendQueryParameter(builder, "validationOverride", "true");
            
            // UriBuilder.Uri takes a snapshot of the builder's current state. Reading it before
            // the query append would drop validationOverride from the request.
            httpmessage.RequestUri = builder.Uri;
            return (await Client.RequestAsync<Cart>(httpmessage).ConfigureAwait(false)).Data;
        }

        /// <summary>
        /// Same endpoint and body as UpdateShippingAddressAsync, but both flags are chosen by the
        /// caller and written as lowercase literals rather than through bool.ToString(). With the
        /// defaults, the query is validationOverride=false and partialAddress=true.
        /// </summary>
        public async Task<Cart> CreateAndApplyShippingAddressAsync(ShippingAddrress address, bool validationOverride = false, bool partialAddress = true)
        {
            var builder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(builder, "/users/self/cart/shipment-addresses");

            var httpmessage = new HttpRequestMessage()
            {
                Method = HttpMethod.Post
            };
            RequestUtils.AddJsonContent(httpmessage, address);
            var validationString = validationOverride ? "true" : "false";
            RequestUtils.AppendQueryParameter(builder, "validationOverride", validationString);

            var isPartialAddress = partialAddress ? "true" : "false";
            RequestUtils.AppendQueryParameter(builder, "partialAddress", isPartialAddress);

            // Assigned last so that both query parameters appended above are part of the URI.
            httpmessage.RequestUri = builder.Uri;
            return (await Client.RequestAsync<Cart>(httpmessage).ConfigureAwait(false)).Data;
        }

        /// <summary>
        /// Applies an existing shipping address to a cart
        /// </summary>
        /// <param name="addressId"></param>
        /// <returns></returns>
        public async Task<Cart> ApplyShippingAddressAsync(string addressId)
        {
            var builder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(builder, "/users/self/cart/shipment-addresses");
            // Selects an address the account already has by putting its id in the path. The PUT
            // carries no body and always asks for a validation override.
            RequestUtils.AppendUrlSegment(builder, addressId);
            var httpmessage = new HttpRequestMessage()
            {
                Method = HttpMethod.Put
            };
            RequestUtils.AppendQueryParameter(builder, "validationOverride", "true");     
            httpmessage.RequestUri = builder.Uri;
            return (await Client.RequestAsync<Cart>(httpmessage).ConfigureAwait(false)).Data;
        }

        /// <summary>
        /// Updates the shipping method on a cart
        /// </summary>
        /// <param name="shipmentId"></param>
        /// <param name="method"></param>
        /// <returns></returns>
        public async Task<Cart> UpdateShippingMethodAsync(string shipmentId, ShippingMethod method)
        {
            var builder = new UriBuilder(Client.BaseUrl);
            // The shipment id is interpolated into the path string before it is handed to
            // AppendUrlSegment, rather than being appended as a separate segment as the ids in
            // other methods are.
            RequestUtils.AppendUrlSegment(builder, $"/users/self/cart/shipments/{shipmentId}/shippings-methods");
            var httpmessage = new HttpRequestMessage(HttpMethod.Put, builder.Uri);
            // Serialised with JsonConvert and sent as UTF-8 application/json, instead of going
            // through RequestUtils.AddJsonContent.
            var content = JsonConvert.SerializeObject(method);
            httpmessage.Content = new StringContent(content, Encoding.UTF8, "application/json");
            return (await Client.RequestAsync<Cart>(httpmessage).ConfigureAwait(false)).Data;
        }

        /// <summary>
        /// Creates the order, with the cart as the data input
        /// Returns an order number
        /// </summary>
        /// <param name="cart"></param>
        /// <returns></returns>
        public async Task<OrderSummary> PlaceOrderAsync(Cart cart)
        {
            var builder = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(builder, "/users/self/cart/checkout");

            CheckoutPayload payload;

            // Selects the payload shape. When pickup details exist, OrderId comes from the pickup
            // object rather than from cart.Id, and every pickup and curbside field is copied. A
            // null cart throws here.
            if (cart.BopusPickupPerson != null)
            {
                payload = new CheckoutPayload()
                {
                    OrderId = cart.BopusPickupPerson.OrderId,
                    BopusPickupPerson = cart.BopusPickupPerson.BopusPickupPerson,
                    BopusPickupPersonFirstName = cart.BopusPickupPerson.BopusPickupPersonFirstName,
                    BopusPickupPersonLastName = cart.BopusPickupPerson.BopusPickupPersonLastName,
                    BopusPickupPersonEmail = cart.BopusPickupPerson.BopusPickupPersonEmail,
                    BopusPickupPersonPhone = cart.BopusPickupPerson.BopusPickupPersonPhone,
                    CurbsideBopusOrder = cart.BopusPickupPerson.CurbsideBopusOrder,
                    CurbsideBopusCarBrand = cart.BopusPickupPerson.CurbsideBopusCarBrand,
                    CurbsideBopusCarColor = cart.BopusPickupPerson.CurbsideBopusCarColor,
                    CurbsideBopusCarModel = cart.BopusPickupPerson.CurbsideBopusCarModel,
                    CurbsideBopusCarLicensePlateNumber = cart.BopusPickupPerson.CurbsideBopusCarLicensePlateNumber,
                    CurbsideBopusCarStyle = cart.BopusPickupPerson.CurbsideBopusCarStyle
                };
            }
            else
            {
                // Without pickup details only the order id is set, so the pickup strings stay null
                // and CurbsideBopusOrder stays false in the serialised body.
                payload = new CheckoutPayload()
                {
                    OrderId = cart.Id
                };
            }
            // These flags, names and instructions are copied in both branches, so every order
            // sends them.
            payload.HasCompleteCareOneTimePurchase = cart.HasCompleteCareOneTimePurchase;
            payload.HasCompleteCareNewlyScheduledRepeatDelivery = cart.HasCompleteCareNewlyScheduledRepeatDelivery;
            payload.HasCompleteCareEmptyCategoryFulfillment = cart.HasCompleteCareEmptyCategoryFulfillment;
            payload.CompleteCareEmptyCategoryFulfillmentNames = cart.CompleteCareEmptyCategoryFulfillmentNames;
            payload.DeliveryInstructions = cart.DeliveryInstructions;
            // Invariant culture keeps the decimal point fixed, so a tip of 2.5 is sent as "2.5"
            // even when the device culture would write "2,5".
            payload.Tip = cart.CurrentTipAmount.ToString(CultureInfo.InvariantCulture);

            // A financing option is sent only when the cart marks financing as selected. In that
            // case cart.PaymentMethod must be non-null, or this line throws.
            if (cart.FinancingSelected)
            {
                payload.FinancingOption = cart.PaymentMethod.FinancingOption;
            }

            var httpmessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
            var content = JsonConvert.SerializeObject(payload);
            httpmessage.Content = new StringContent(content, Encoding.UTF8, "application/json");
            // Unlike the cart calls, the result is an OrderSummary rather than a refreshed cart.
            return (await Client.RequestAsync<OrderSummary>(httpmessage).ConfigureAwait(false)).Data;
        }

        ///<inheritdoc/>
        public async Task<OrderSummary> PlaceApplePayOrderAsync(Cart cart, PaymentMethod paymentMethod, ShippingAddrress shippingAddrress, string cameFrom)
        {
            var builder = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(builder, "/users/self/cart/checkout");
            // Builds the same checkout URL as PlaceOrderAsync, plus a cameFrom query value taken
            // from the caller.
            RequestUtils.AppendQueryParameter(builder, "cameFrom", cameFrom);

            CheckoutPayload payload;

            // The pickup-versus-order-id choice and the copied cart fields match PlaceOrderAsync,
            // so a change to one payload should be mirrored in the other.
            if (cart.BopusPickupPerson != null)
            {
                payload = new CheckoutPayload()
                {
                    OrderId = cart.BopusPickupPerson.OrderId,
                    BopusPickupPerson = cart.BopusPickupPerson.BopusPickupPerson,
                    BopusPickupPersonFirstName = cart.BopusPickupPerson.BopusPickupPersonFirstName,
                    BopusPickupPersonLastName = cart.BopusPickupPerson.BopusPickupPersonLastName,
                    BopusPickupPersonEmail = cart.BopusPickupPerson.BopusPickupPersonEmail,
                    BopusPickupPersonPhone = cart.BopusPickupPerson.BopusPickupPersonPhone,
                    CurbsideBopusOrder = cart.BopusPickupPerson.CurbsideBopusOrder,
                    CurbsideBopusCarBrand = cart.BopusPickupPerson.CurbsideBopusCarBrand,
                    CurbsideBopusCarColor = cart.BopusPickupPerson.CurbsideBopusCarColor,
                    CurbsideBopusCarModel = cart.BopusPickupPerson.CurbsideBopusCarModel,
                    CurbsideBopusCarLicensePlateNumber = cart.BopusPickupPerson.CurbsideBopusCarLicensePlateNumber,
                    CurbsideBopusCarStyle = cart.BopusPickupPerson.CurbsideBopusCarStyle
                };
            }
            else
            {
                payload = new CheckoutPayload()
                {
                    OrderId = cart.Id
                };
            }
            payload.HasCompleteCareOneTimePurchase = cart.HasCompleteCareOneTimePurchase;
            payload.HasCompleteCareNewlyScheduledRepeatDelivery = cart.HasCompleteCareNewlyScheduledRepeatDelivery;
            payload.HasCompleteCareEmptyCategoryFulfillment = cart.HasCompleteCareEmptyCategoryFulfillment;
            payload.CompleteCareEmptyCategoryFulfillmentNames = cart.CompleteCareEmptyCategoryFulfillmentNames;
            payload.DeliveryInstructions = cart.DeliveryInstructions;
            payload.Tip = cart.CurrentTipAmount.ToString(CultureInfo.InvariantCulture);
            // These three fields are set only on this path. The payment method and shipping
            // address come from the arguments, not from the cart, and they stay null in
            // PlaceOrderAsync.
            payload.IsApplePay = true;
            payload.PaymentMethod = paymentMethod;
            payload.ShippingAddress = shippingAddrress;

            if (cart.FinancingSelected)
            {
                // Financing still reads cart.PaymentMethod, not the paymentMethod argument, so the
                // cart's own payment method must be set whenever FinancingSelected is true.
                payload.FinancingOption = cart.PaymentMethod.FinancingOption;
            }

            var httpmessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
            var content = JsonConvert.SerializeObject(payload);
            httpmessage.Content = new StringContent(content, Encoding.UTF8, "application/json");
            return (await Client.RequestAsync<OrderSummary>(httpmessage).ConfigureAwait(false)).Data;
        }

        /// <summary>
        /// Gets a cart, with the user's defaults.
        /// Used to kick off a new checkout flow.
        /// </summary>
        /// <returns>The cart with defaults async.</returns>
        public Task<Cart> GetCartWithDefaults()
        {
            // Passes updatePrices false and useDefaults true, so only setDefaults=True is added to
            // the fixed refresh and merge values.
            return GetCartWithParametersAsync(false, true);
        }

        /// <summary>
        /// Gets the cart, regardless of defaults
        /// </summary>
        public Task<Cart> GetCartAsync()
        {
            // Both flags false, so only refresh=True and merge=False are sent.
            return GetCartWithParametersAsync(false, false);
        }

        /// <summary>
        /// Gets the cart and has it update item prices
        /// </summary>
        /// <returns></returns>
        public Task<Cart> MergeGuestCartAsync()
        {
            // Passes updatePrices true. merge stays "False" because GetCartWithParametersAsync
            // fixes it, so the only difference from GetCartAsync is updatePrices=True.
            return GetCartWithParametersAsync(true, false);
        }

        /// <summary>
        /// Updates the payment method on the cart
        /// </summary>
        /// <param name="paymentMethod"></param>
        /// <returns></returns>
        public async Task<Cart> UpdatePaymentMethodAsync(PaymentMethod paymentMethod, bool securityCodeValid, string avsResponseCode)
        {
            var builder = new UriBuilder(Client.BaseUrl);
            // This path has no leading slash, unlike most other paths here; the other
            // payment-method calls use the same form.
            RequestUtils.AppendUrlSegment(builder, "users/self/cart/payment-methods");
            // The bool goes out as "True" or "False" under cvvRespCode, and the
            // address-verification string is passed through as given.
            RequestUtils.AppendQueryParameter(builder, "cvvRespCode", securityCodeValid.ToString());
            RequestUtils.AppendQueryParameter(builder, "avsRespCode", avsResponseCode);
            var httpmessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
            RequestUtils.AddJsonContent(httpmessage, paymentMethod);
            return (await Client.RequestAsync<Cart>(httpmessage).ConfigureAwait(false)).Data;
        }

        ///<inheritdoc/>
        public async Task<PromoCodeResult> ApplyPromoCodeAsync(string promocode)
        {
            // The helper first strips every character other than ASCII letters, digits, underscore
            // and hyphen; "SAVE 10%!" becomes "SAVE10". A null code makes Regex.Replace throw an
            // ArgumentNullException.
            var builder = GetUriBuilderForPromoCode(promocode);
            var httpmessage = new HttpRequestMessage(HttpMethod.Put, builder.Uri);
            return (await Client.RequestAsync<PromoCodeResult>(httpmessage).ConfigureAwait(false)).Data;
        }

        ///<inheritdoc/>
        private UriBuilder GetUriBuilderForPromoCode(string promocode)
        {
            //Strip unsafe characters
            promocode = System.Text.RegularExpressions.Regex.Replace(promocode, @"[^a-zA-Z0-9_\-]", "");

            // The sanitised code becomes the last path segment under promocodes. A code made only
            // of stripped characters leaves an empty segment.
            var builder = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(builder, "/users/self/cart/promocodes/");
            RequestUtils.AppendUrlSegment(builder, promocode);
            return builder;
        }

        ///<inheritdoc/>
        public async Task<Cart> RemovePromoCodeAsync(string promocode)
        {
            //Strip unsafe characters
            promocode = System.Text.RegularExpressions.Regex.Replace(promocode, @"[^a-zA-Z0-9_\-]", "");

            // Repeats the same character filter as GetUriBuilderForPromoCode; the two filters must
            // stay identical so that removing a code targets the same segment that applying it
            // used.
            var builder = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(builder, "/users/self/cart/promocodes/");
            RequestUtils.AppendUrlSegment(builder, promocode);
            var httpmessage = new HttpRequestMessage(HttpMethod.Delete, builder.Uri);
            return (await Client.RequestAsync<Cart>(httpmessage).ConfigureAwait(false)).Data;
        }

        ///<inheritdoc/>
        public async Task<Cart> AddExistingPaymentMethodAsync(string id)
        {
            var builder = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(builder, @"users/self/cart/payment-methods");
            // An existing stored payment method is attached by its id in the path, with a PUT and
            // no body.
            RequestUtils.AppendUrlSegment(builder, id);
            var httpmessage = new HttpRequestMessage(HttpMethod.Put, builder.Uri);
            return (await Client.RequestAsync<Cart>(httpmessage).ConfigureAwait(false)).Data;
        }

        ///<inheritdoc/>
        public async Task<Cart> AddGiftCardAsync(GiftCard giftCard)
        {
            var builder = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(builder, "/users/self/cart/giftcards/");
            var httpmessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
            // The whole GiftCard object is the JSON body, and the returned cart reflects the card
            // once it is applied.
            RequestUtils.AddJsonContent(httpmessage, giftCard);
            return (await Client.RequestAsync<Cart>(httpmessage).ConfigureAwait(false)).Data;
        }

        ///<inheritdoc/>
        public async Task<Cart> RemoveGiftCardAsync(string id)
        {
            var builder = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(builder, "/users/self/cart/giftcards/");
            // Removal addresses the card by id under the giftcards collection.
            RequestUtils.AppendUrlSegment(builder, id);
            var httpmessage = new HttpRequestMessage(HttpMethod.Delete, builder.Uri);
            return (await Client.RequestAsync<Cart>(httpmessage).ConfigureAwait(false)).Data;
        }

        ///<inheritdoc/>
        public async Task<Cart> UpdateRdCadenceAsync(string id, ProductOptionFilled rdOptions)
        {
            var builder = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(builder, "/users/self/cart");
            RequestUtils.AppendUrlSegment(builder, id);

            // Exactly one of two query parameters is sent. A null rdOptions or a null selected
            // option means rdRemove=true; otherwise rdFrequency carries the selected option's Id.
            if (rdOptions?.FieldOptionSelectedId == null)
            {
                RequestUtils.AppendQueryParameter(builder, "rdRemove", "true");
            }
            else
            {
                RequestUtils.AppendQueryParameter(builder, "rdFrequency", rdOptions?.FieldOptionSelectedId?.Id);
            }
            // A PUT with no body; the order item id in the path and the single query parameter
            // carry the whole change.
            var httpmessage = new HttpRequestMessage(HttpMethod.Put, builder.Uri);
           
            return (await Client.RequestAsync<Cart>(httpmessage).ConfigureAwait(false)).Data;
        }

        ///<inheritdoc/>
        public async Task<Cart> ApplyPalsRewardAsync(string id)
        {
            // With one id, the helper puts it in the path and adds no body.
            var httpmessage = GetPalsRewardMessageAsync(HttpMethod.Put, new[] { id });
            return (await Client.RequestAsync<Cart>(httpmessage)).Data;
        }

        ///<inheritdoc/>
        public async Task<Cart> ApplyPalsRewardsAsync(string[] ids)
        {
            // A null or empty array returns null at once, and no request is made.
            if ((ids?.Length ?? 0) == 0)
            {
                return null;
            }
            // With two or more ids the helper sends them as a JSON array body. A single-element
            // array is put in the path instead, so it becomes a POST to that id's URL with no
            // body.
            var httpmessage = GetPalsRewardMessageAsync(HttpMethod.Post, ids);
            await Client.RequestAsync(httpmessage);
            // Null is returned whatever the server replies, so a caller needs a later cart fetch,
            // such as GetCartAsync, to see the applied offers.
            return null;
        }

        ///<inheritdoc/>
        public async Task<Cart> RemovePalsRewardAsync(string id)
        {
            // Removal always targets one id in the path, and the DELETE returns the updated cart.
            var httpmessage = GetPalsRewardMessageAsync(HttpMethod.Delete, new[] { id });
            return (await Client.RequestAsync<Cart>(httpmessage)).Data;
        }

        /// <summary>
        /// Builds a rewards offer request; a single id goes in the path, several go in the body
        /// </summary>
        /// <param name="method"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        private HttpRequestMessage GetPalsRewardMessageAsync(HttpMethod method, params string[] ids)
        {
            var builder = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(builder, "/users/self/cart/pals-rewards-offers");
            // Path and body are mutually exclusive: {"a"} yields .../pals-rewards-offers/a with no
            // body, {"a","b"} yields the bare collection URL with body ["a","b"], and a null or
            // empty array yields the bare URL with no body.
            if (ids != null && ids.Length == 1)
            {
                RequestUtils.AppendUrlSegment(builder, ids[0]);
            }
            var httpmessage = new HttpRequestMessage(method, builder.Uri);
            if (ids != null && ids.Length > 1)
            {
                httpmessage.Content = new StringContent(JsonConvert.SerializeObject(ids), Encoding.UTF8, "application/json");
            }
            return httpmessage;
        }

        /// <summary>
        /// Deletes the payment method off the cart
        /// </summary>
        /// <param name="paymentMethodId"></param>
        /// <returns></returns>
        public async Task<Cart> RemovePaymentMethodAsync(string paymentMethodId)
        {
            var builder = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(builder, @"users/self/cart/payment-methods");
            // The payment method id is the last path segment, using the same slash-less prefix as
            // the other payment-method calls.
            RequestUtils.AppendUrlSegment(builder, paymentMethodId);
            var httpmessage = new HttpRequestMessage(HttpMethod.Delete, builder.Uri);
            return (await Client.RequestAsync<Cart>(httpmessage).ConfigureAwait(false)).Data;
        }

        /// <summary>
        /// Gets the PayPal URL
        /// </summary>
        /// <returns></returns>
        public async Task<string> GetPayPalUrlAsync()
        {
            var builder = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(builder, @"/users/self/cart/paypal");
            var httpPalMessage = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
            // The response Data is deserialised as a plain string, not as a cart.
            return (await Client.RequestAsync<string>(httpPalMessage).ConfigureAwait(false)).Data;
        }

        /// <summary>
        /// Sends the PayPal URL
        /// </summary>
        /// <param name="payPalRequest"></param>
        /// <returns></returns>
        public async Task<Cart> SendPayPalUrlAsync(PayPalRequest payPalRequest)
        {
            var builder = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(builder, @"/users/self/cart/paypal");
            var httpPalMessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
            // The request object is posted to the same path the GET above reads from, and the cart
            // is returned.
            RequestUtils.AddJsonContent(httpPalMessage, payPalRequest);
            return (await Client.RequestAsync<Cart>(httpPalMessage).ConfigureAwait(false)).Data;
        }

        ///<inheritdoc/>
        public async Task<List<ShippingMethod>> GetShippingMethodsAsync(string shipmentId)
        {
            var builder = new UriBuilder(Client.BaseUrl);

            // Lists the shipping methods for an existing shipment, whose id sits inside the path.
            RequestUtils.AppendUrlSegment(builder, $"/users/self/cart/shipments/{shipmentId}/shippings-methods");

            var httpmessage = new HttpRequestMessage(HttpMethod.Get, builder.Uri);
            return (await Client.RequestAsync<List<ShippingMethod>>(httpmessage).ConfigureAwait(false)).Data;
        }

        ///<inheritdoc/>
        public async Task<List<ShippingMethod>> GetShippingMethodsFromAddressAsync(Address shippingAddress)
        {
            var builder = new UriBuilder(Client.BaseUrl);

            RequestUtils.AppendUrlSegment(builder, $"/users/self/cart/shipments/shippings-methods");

            // The address-based variant needs no shipment id. It posts the address as JSON to a
            // fixed path and receives the same list type.
            var httpmessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri)
            {
                Content = new StringContent(JsonConvert.SerializeObject(shippingAddress), Encoding.UTF8, "application/json")
            };
            return (await Client.RequestAsync<List<ShippingMethod>>(httpmessage).ConfigureAwait(false)).Data;
        }

        ///<inheritdoc/>
        public async Task<List<InCartProduct>> GetSavedProductsAsync()
        {
            var builder = new UriBuilder(Client.BaseUrl);
            RequestUtils.AppendUrlSegment(builder, "/users/self/saved-products");
            var httpmessage = new HttpRequestMessage(HttpMethod.Get, builder.Uri);

            var response = await Client.RequestAsync<List<InCartProduct>>(httpmessage).ConfigureAwait(false);
            // Only a 200 returns Data; any other status becomes a new empty list, so an empty
            // result cannot be told apart from a failed one. A 200 with null Data still returns
            // null, unlike the three methods below.
            if (response.StatusCode == HttpStatusCode.OK)
            {
                return response.Data;
            }
            else
            {
                return new List<InCartProduct>();
            }
        }

        ///<inheritdoc/>
        public async Task<List<InCartProduct>> MoveSavedProductToCart(string orderItemId, bool isPersonalized = false)
        {
            var builder = new UriBuilder(Client.BaseUrl);

            // The saved item's order item id is part of the path, and isPersonalized is sent as a
            // lowercase literal.
            RequestUtils.AppendUrlSegment(builder, $"/users/self/saved-products/{orderItemId}/cart");
            RequestUtils.AppendQueryParameter(builder, "isPersonalized", isPersonalized ? "true" : "false");

            var httpmessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri);
            // NoContent will be returned if no items happen to be in the saved products collection after a move
            var response = await Client.RequestAsync<List<InCartProduct>>(httpmessage);
            // Either NoContent or null Data maps to a new empty list, so this method never returns
            // null when a response object comes back.
            return (response.StatusCode == HttpStatusCode.NoContent || response.Data == null) ? new List<InCartProduct>() : response.Data;
        }

        ///<inheritdoc/>
        public async Task<List<InCartProduct>> RemoveSavedProductAsync(string orderItemId)
        {
            var builder = new UriBuilder(Client.BaseUrl);

            // The saved item is addressed by its order item id, and the response lists what
            // remains saved.
            RequestUtils.AppendUrlSegment(builder, $"/users/self/saved-products/{orderItemId}");

            var httpmessage = new HttpRequestMessage(HttpMethod.Delete, builder.Uri);
            // NoContent will be returned if no items happen to be in the saved products collection after a delete
            var response = await Client.RequestAsync<List<InCartProduct>>(httpmessage).ConfigureAwait(false);
            // The same empty-list fallback as MoveSavedProductToCart is used, so callers can
            // iterate the result without a null check.
            return (response.StatusCode == HttpStatusCode.NoContent || response.Data == null) ? new List<InCartProduct>() : response.Data;
        }

        ///<inheritdoc/>
        public async Task<List<InCartProduct>> AddSavedProductAsync(InCartProduct product, bool isPersonalized = false)
        {
            var builder = new UriBuilder(Client.BaseUrl);

            // The item is taken from the cart by its OrderItemId, so a null product throws before
            // any request is built.
            RequestUtils.AppendUrlSegment(builder, $"/users/self/cart/{product.OrderItemId}/saved-products");
            RequestUtils.AppendQueryParameter(builder, "isPersonalized", isPersonalized ? "true" : "false");

            var httpmessage = new HttpRequestMessage(HttpMethod.Post, builder.Uri);

            // NoContent will be returned if no items happen to be in the saved products collection after a save
            var response = await Client.RequestAsync<List<InCartProduct>>(httpmessage);
            // Returns the saved-products list after the save, using the same NoContent or null
            // mapping to an empty list.
            return (response.StatusCode == HttpStatusCode.NoContent || response.Data == null) ? new List<InCartProduct>() : response.Data;
        }

        /// <summary>
        /// Body sent when placing an order
        /// </summary>
        private class CheckoutPayload
        {
            /// <summary>
            /// This payload is serialised by JsonConvert.SerializeObject in both checkout methods.
            /// It holds either the cart id or the pickup object's order id, as chosen there.
            /// </summary>
            public string OrderId { get; set; }

            public string BopusPickupPerson { get; set; }

            public string BopusPickupPersonFirstName { get; set; }

            public string BopusPickupPersonLastName { get; set; }

            public string BopusPickupPersonEmail { get; set; }

            public string BopusPickupPersonPhone { get; set; }

            public bool HasCompleteCareOneTimePurchase { get; set; }

            public bool HasCompleteCareNewlyScheduledRepeatDelivery { get; set; }

            public bool HasCompleteCareEmptyCategoryFulfillment { get; set; }

            /// <summary>
            /// Stays false unless the pickup branch copies it from the cart's pickup details.
            /// </summary>
            public bool CurbsideBopusOrder { get; set; }

            public string CurbsideBopusCarModel { get; set; }

            public string CurbsideBopusCarBrand { get; set; }

            public string CurbsideBopusCarColor { get; set; }

            public string CurbsideBopusCarStyle { get; set; }

            public string CurbsideBopusCarLicensePlateNumber { get; set; }

            /// <summary>
            /// Copied from the cart by reference, so it is the same list instance the cart holds.
            /// </summary>
            public List<string> CompleteCareEmptyCategoryFulfillmentNames { get; set; }

            /// <summary>
            /// A string rather than a number, because the checkout methods format the tip with the
            /// invariant culture before setting it.
            /// </summary>
            public string Tip { get; set; }

            public string DeliveryInstructions { get; set; }

            public string FinancingOption { get; set; }

            /// <summary>
            /// Only PlaceApplePayOrderAsync sets this to true; PlaceOrderAsync leaves it false.
            /// </summary>
            public bool IsApplePay { get; set; }

            /// <summary>
            /// Stays null in PlaceOrderAsync; only the Apple Pay path fills it from its argument.
            /// </summary>
            public ShippingAddrress ShippingAddress { get; set; }

            /// <summary>
            /// Like ShippingAddress, this is set only by PlaceApplePayOrderAsync and stays null in
            /// a standard order.
            /// </summary>
            public PaymentMethod PaymentMethod { get; set; }
        }
    }
}
