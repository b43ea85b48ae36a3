/*
 * Wraps the repeat-delivery REST endpoints behind IRestClient. Each method builds a UriBuilder
 * from a UrlConstants template, with order or item ids filled in by string.Format. It may add
 * query parameters or a JSON body, then sends one HttpRequestMessage. Most methods return the
 * response's Data. SetSddStatusAsync and AddOrRemoveFoodClubCouponToRd discard the response. Apart
 * from the injected client there is no shared state, so the methods can be called in any order.
 * DeleteAddOnItemQuantityAsync is the only method that calls another one in this class.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Constants.Http;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Interfaces.Http;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.Entities.Models.Shop.Cart;
using Solvonix.Core.Entities.Models.Shop.Payment;
using Solvonix.Core.Entities.Models.RepeatDelivery;

namespace Solvonix.Core.Entities.Implementations.Services
{
    using IRepeatDeliveryService = Solvonix.Core.Entities.Interfaces.Services.IRepeatDeliveryService;
    /// <summary>
    /// Implements the interface named by the alias above, which binds IRepeatDeliveryService to the
    /// type in Interfaces.Services.
    /// </summary>
    public class RepeatDeliveryService : IRepeatDeliveryService
    {
        /// <summary>
        /// Every request in the class goes through this client, and the class never disposes it.
        /// </summary>
        private readonly IRestClient _restClient;

        /// <summary>
        /// The client is stored without a null check, so a null client only fails when the first
        /// request method runs.
        /// </summary>
        public RepeatDeliveryService(IRestClient restClient)
        {
            _restClient = restClient;
        }

        public async Task<List<RepeatDeliveryListing>> GetRepeatDeliveriesAsync()
        {
            // The constant is used as-is, with no path segments or query added.
            var uriBuilder = new UriBuilder(UrlConstants.RepeatDeliveries);

            var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            var response = await _restClient.RequestAsync<List<RepeatDeliveryListing>>(message);

            return response.Data;
        }
        /// <summary>
        /// Uses the V2 endpoint, which is read as a single RepeatDeliveryInfo object rather than
        /// the list returned by GetRepeatDeliveriesAsync.
        /// </summary>
        public async Task<RepeatDeliveryInfo> GetRepeatDeliveryInfoAsync()
        {
            var uriBuilder = new UriBuilder(UrlConstants.RepeatDeliveriesV2);

            var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            var response = await _restClient.RequestAsync<RepeatDeliveryInfo>(message);

            return response.Data;
        }
        /// <summary>
        /// Uses the same URL that SetPalsStatusAsync sends with PUT; here a GET reads the current
        /// flag.
        /// </summary>
        public async Task<bool> GetPalsStatusAsync()
        {
            var uriBuilder = new UriBuilder(UrlConstants.RDPalsRewards);

            var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            var response = await _restClient.RequestAsync<bool>(message);

            return response.Data;
        }

        public async Task<bool> SetPalsStatusAsync(bool apply)
        {
            var uriBuilder = new UriBuilder(UrlConstants.RDPalsRewards);
            // bool.ToString gives "True" or "False", so ToLower turns true into "true" for the
            // query string.
            uriBuilder.AppendQueryParameter("applyPalsRewards", apply.ToString().ToLower());

            var message = new HttpRequestMessage(HttpMethod.Put, uriBuilder.Uri);

            var response = await _restClient.RequestAsync<bool>(message);

            return response.Data;
        }

        /// <summary>
        /// Sends the status object as a JSON POST body and uses the non-generic RequestAsync, so
        /// nothing from the response reaches the caller.
        /// </summary>
        public async Task SetSddStatusAsync(RepeatDeliverySddStatus repeatDeliverySddStatus)
        {
            var uriBuilder = new UriBuilder(UrlConstants.RDSddStatus);

            var message = new HttpRequestMessage(HttpMethod.Post, uriBuilder.Uri);
            message.AddJsonContent(repeatDeliverySddStatus);

            await _restClient.RequestAsync(message);
        }

        public async Task<RepeatDelivery> GetRepeatDeliveryAsync(string repeatDeliveryId)
        {
            // string.Format puts the id into the template's first placeholder; a null id is
            // formatted as an empty string.
            var uriBuilder = new UriBuilder(string.Format(UrlConstants.RDOrderId, repeatDeliveryId));

            var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            var response = await _restClient.RequestAsync<RepeatDelivery>(message);

            return response.Data;
        }

        public async Task<PaymentMethod> GetPaymentMethodAsync(string repeatDeliveryOrderId)
        {
            var uriBuilder = new UriBuilder(string.Format(UrlConstants.RDPaymentMethods, repeatDeliveryOrderId));

            var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            var response = await _restClient.RequestAsync<PaymentMethod>(message);

            return response.Data;
        }

        /// <summary>
        /// This overload selects a stored payment method by id in the path and sends no body, while
        /// the overload below POSTs a full PaymentMethod.
        /// </summary>
        public async Task<PaymentMethod> SetPaymentMethodAsync(string repeatDeliveryOrderId, string paymentMethodId)
        {
            var uriBuilder = new UriBuilder(string.Format(UrlConstants.RDExistingPaymentMethods, repeatDeliveryOrderId, paymentMethodId));

            var message = new HttpRequestMessage(HttpMethod.Put, uriBuilder.Uri);

            var response = await _restClient.RequestAsync<PaymentMethod>(message);

            return response.Data;
        }

        public async Task<PaymentMethod> SetPaymentMethodAsync(string repeatDeliveryOrderId, PaymentMethod method, bool securityCodeValid, string avsResponseCode)
        {
            var uriBuilder = new UriBuilder(string.Format(UrlConstants.RDPaymentMethods, repeatDeliveryOrderId));
            // No ToLower is applied here, so the value is sent as "True" or "False", unlike the
            // lowercased booleans elsewhere in this class.
            uriBuilder.AppendQueryParameter("cvvRespCode", securityCodeValid.ToString());
            // The AVS code is passed through unchanged from the caller.
            uriBuilder.AppendQueryParameter("avsRespCode", avsResponseCode);

            var message = new HttpRequestMessage(HttpMethod.Post, uriBuilder.Uri);
            // The payment method goes in the JSON body, while the two verification results travel
            // in the query string.
            message.AddJsonContent(method);

            var response = await _restClient.RequestAsync<PaymentMethod>(message);

            return response.Data;
        }

        public async Task<List<InCartProduct>> GetRepeatDeliveryProducts(string repeatDeliveryOrderId)
        {
            var uriBuilder = new UriBuilder(string.Format(UrlConstants.RDOrderIdProducts, repeatDeliveryOrderId));

            var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            var response = await _restClient.RequestAsync<List<InCartProduct>>(message);

            return response.Data;
        }

        /// <summary>
        /// Reads one product with a GET on the same URL that UpdateRepeatDeliveryProductQuantity
        /// sends with PUT.
        /// </summary>
        public async Task<InCartProduct> GetRepeatDeliveryProduct(string repeatDeliveryOrderId, string productId)
        {
            var uriBuilder = new UriBuilder(string.Format(UrlConstants.RDUpdateProduct, repeatDeliveryOrderId, productId));

            var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            var response = await _restClient.RequestAsync<InCartProduct>(message);

            return response.Data;
        }

        public async Task<RepeatDelivery> UpdateRepeatDeliveryProductQuantity(string repeatDeliveryOrderId, string productId, int qty)
        {
            var uriBuilder = new UriBuilder(string.Format(UrlConstants.RDUpdateProduct, repeatDeliveryOrderId, productId));
            // Any integer, including zero or a negative number, is sent as a PUT here; only the
            // add-on update switches to DELETE for non-positive quantities.
            uriBuilder.AppendQueryParameter("qty", qty.ToString());

            var message = new HttpRequestMessage(HttpMethod.Put, uriBuilder.Uri);

            var response = await _restClient.RequestAsync<RepeatDelivery>(message);

            return response.Data;
        }

        /// <summary>
        /// GETs the cadence URL that both UpdateRepeatCadenceAsync overloads PUT to, and reads the
        /// body as a plain string.
        /// </summary>
        public async Task<string> GetRepeatCadence(string repeatDeliveryOrderId)
        {
            var uriBuilder = new UriBuilder(string.Format(UrlConstants.RDUpdateCadence, repeatDeliveryOrderId));

            var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            var response = await _restClient.RequestAsync<string>(message);

            return response.Data;
        }

        public async Task<RepeatDelivery> UpdateRepeatCadenceAsync(string repeatDeliveryOrderId, DateTime deliveryDay)
        {
            var uriBuilder = new UriBuilder(string.Format(UrlConstants.RDUpdateCadence, repeatDeliveryOrderId));
            // The date is written as a four-digit year, two-digit month and two-digit day joined
            // by hyphens, so the time of day and kind are dropped.
            uriBuilder.AppendQueryParameter("deliveryDay", deliveryDay.ToString("yyyy-MM-dd"));

            var message = new HttpRequestMessage(HttpMethod.Put, uriBuilder.Uri);

            var response = await _restClient.RequestAsync<RepeatDelivery>(message);

            return response.Data;
        }

        public async Task<RepeatDelivery> UpdateRepeatCadenceAsync(string repeatDeliveryOrderId, string cadence)
        {
            var uriBuilder = new UriBuilder(string.Format(UrlConstants.RDUpdateCadence, repeatDeliveryOrderId));
            // This overload sends only the cadence parameter and the other sends only deliveryDay,
            // so one call never changes both.
            uriBuilder.AppendQueryParameter("cadence", cadence);

            var message = new HttpRequestMessage(HttpMethod.Put, uriBuilder.Uri);

            var response = await _restClient.RequestAsync<RepeatDelivery>(message);

            return response.Data;
        }

        public async Task<List<AddOnInCartProduct>> GetAddOnItemsAsync(string repeatDeliveryOrderId)
        {
            // Lists add-ons with a GET on the same template that IncludeAddOnItemAsync POSTs to.
            var uriBuilder = new UriBuilder(string.Format(UrlConstants.RDInsertAddOn, repeatDeliveryOrderId));

            var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            var response = await _restClient.RequestAsync<List<AddOnInCartProduct>>(message);

            return response.Data;
        }

        public async Task<AddOnInCartProduct> IncludeAddOnItemAsync(string repeatDeliveryOrderId, AddOnInCartProduct product)
        {
            var uriBuilder = new UriBuilder(string.Format(UrlConstants.RDInsertAddOn, repeatDeliveryOrderId));

            var message = new HttpRequestMessage(HttpMethod.Post, uriBuilder.Uri);
            // The whole add-on product is serialized as the JSON body, and the server's version of
            // it is returned.
            message.AddJsonContent(product);

            var response = await _restClient.RequestAsync<AddOnInCartProduct>(message);

            return response.Data;
        }

        public async Task<RepeatDelivery> UpdateAddOnItemQuantityAsync(string repeatDeliveryOrderId, string childRepeatDeliveryId, int qty)
        {
            var uriBuilder = new UriBuilder(string.Format(UrlConstants.RDUpdateAddOn, repeatDeliveryOrderId, childRepeatDeliveryId));

            // A positive quantity becomes a PUT carrying qty; for example, 3 yields ?qty=3. Zero
            // or a negative quantity sends a DELETE with no qty parameter.
            if (qty > 0)
                uriBuilder.AppendQueryParameter("qty", qty.ToString());

            var message = new HttpRequestMessage(qty > 0 ? HttpMethod.Put : HttpMethod.Delete, uriBuilder.Uri);

            var response = await _restClient.RequestAsync<RepeatDelivery>(message);

            return response.Data;
        }
        /// <summary>
        /// Passes 0 so that UpdateAddOnItemQuantityAsync takes its DELETE branch. It returns that
        /// task directly instead of awaiting it.
        /// </summary>
        public Task<RepeatDelivery> DeleteAddOnItemQuantityAsync(string repeatDeliveryOrderId, string childRepeatDeliveryId)
        {
            return UpdateAddOnItemQuantityAsync(repeatDeliveryOrderId, childRepeatDeliveryId, 0);
        }

        public async Task<Address> GetShippingAddressAsync(string repeatDeliveryOrderId)
        {
            var uriBuilder = new UriBuilder(string.Format(UrlConstants.RDShippingAddress, repeatDeliveryOrderId));

            var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            // This is the only request in the class that passes the two extra arguments to
            // RequestAsync; their effect depends on the IRestClient implementation.
            var response = await _restClient.RequestAsync<Address>(message, null, true);

            return response.Data;
        }

        public async Task<RepeatDelivery> AddNewShippingAddress(string repeatDeliveryOrderId, ShippingAddress address, bool validationOverride = false)
        {
            var uriBuilder = new UriBuilder(string.Format(UrlConstants.RDShippingAddress, repeatDeliveryOrderId));
            // Writes the flag as the literal "true" or "false"; it defaults to false when the
            // caller omits it.
            uriBuilder.AppendQueryParameter("validationOverride", validationOverride ? "true" : "false");

            var message = new HttpRequestMessage(HttpMethod.Put, uriBuilder.Uri);
            // A new address goes in the JSON body, whereas ApplyExistingShippingAddress below
            // sends only an address id in the path.
            message.AddJsonContent(address);

            var response = await _restClient.RequestAsync<RepeatDelivery>(message);

            return response.Data;
        }

        public async Task<RepeatDelivery> ApplyExistingShippingAddress(string repeatDeliveryOrderId, string addressId)
        {
            var uriBuilder = new UriBuilder(string.Format(UrlConstants.RDUpdateShippingAddress, repeatDeliveryOrderId, addressId));

            var message = new HttpRequestMessage(HttpMethod.Put, uriBuilder.Uri);

            var response = await _restClient.RequestAsync<RepeatDelivery>(message);

            return response.Data;
        }

        public async Task<RepeatDeliveryStatus> GetRepeatDeliveryStatusAsync(string repeatDeliveryOrderId)
        {
            var uriBuilder = new UriBuilder(string.Format(UrlConstants.RDStatus, repeatDeliveryOrderId));

            var message = new HttpRequestMessage(HttpMethod.Get, uriBuilder.Uri);

            var response = await _restClient.RequestAsync<RepeatDeliveryStatus>(message);

            return response.Data;
        }

        public async Task<RepeatDeliveryStatus> UpdateRepeatDeliveryStatusAsync(string repeatDeliveryOrderId, RepeatDeliveryStatus statusId, bool resumeNow)
        {
            var uriBuilder = new UriBuilder(string.Format(UrlConstants.RDStatus, repeatDeliveryOrderId));
            // The status id is read from the passed object rather than from a separate argument.
            uriBuilder.AppendQueryParameter("status", statusId.RepeatDeliveryStatusId);
            uriBuilder.AppendQueryParameter("resumeNow", resumeNow.ToString().ToLower());
            // cancelReason is added only when the text has a non-whitespace character, so null,
            // empty or blank reasons leave the parameter out.
            if (!string.IsNullOrWhiteSpace(statusId.CancellationReasonText))
                uriBuilder.AppendQueryParameter("cancelReason", statusId.CancellationReasonText);

            var message = new HttpRequestMessage(HttpMethod.Put, uriBuilder.Uri);

            var response = await _restClient.RequestAsync<RepeatDeliveryStatus>(message);

            return response.Data;
        }

        // Food Club

        public async Task AddOrRemoveFoodClubCouponToRd(bool add)
        {
            // This request is not tied to a repeat-delivery order id; the flag is lowercased and
            // the response is discarded.
            var uriBuilder = new UriBuilder(UrlConstants.RDFoodClubApplyToCart);
            uriBuilder.AppendQueryParameter("applyToRd", add.ToString().ToLower());

            var message = new HttpRequestMessage(HttpMethod.Put, uriBuilder.Uri);

            await _restClient.RequestAsync(message);
        }
    }
}
