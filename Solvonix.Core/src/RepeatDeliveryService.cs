/*
 * Exposes repeat delivery operations to the core layer by forwarding each call, with its arguments
 * unchanged, to the RepeatDeliveryClient of the injected ISolvonixClient, and returning that
 * client's task. No method here awaits, retries, caches or changes a result, so callers see the
 * client's values and faults directly. The constructor stores the messenger, client and logger
 * once, and every method reads the client through the _client field.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Plugin.Messenger;
using Solvonix.SAL;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class RepeatDeliveryService : IRepeatDeliveryService
    {
        private IMvxMessenger _messenger;
        /// <summary>
        /// Every method reads RepeatDeliveryClient from this client when it is called, rather than
        /// keeping a copy, so each call reaches whatever that property holds at that moment.
        /// </summary>
        private ISolvonixClient _client;
        ILogger _logger;

        public RepeatDeliveryService(IMvxMessenger messenger, ISolvonixClient client, ILogger logger)
        {
            _messenger = messenger;
            _client = client;
            _logger = logger;
        }

        /// <summary>
        /// validationOverride defaults to false and is forwarded as given, so its effect is
        /// entirely decided by the client. The result is the RepeatDelivery that the client returns
        /// after the change.
        /// </summary>
        public Task<RepeatDelivery> AddNewShippingAddress(string repeatDeliveryOrderId, ShippingAddrress address, bool validationOverride = false)
        {
            // The task is returned rather than awaited, so an exception thrown synchronously by
            // the client call surfaces at the call site instead of inside the task. A null
            // RepeatDeliveryClient behaves the same way, and this holds for every method in the
            // class.
            return _client.RepeatDeliveryClient.AddNewShippingAddress(repeatDeliveryOrderId, address, validationOverride);
        }

        /// <summary>
        /// Takes the id of an address rather than a full ShippingAddrress object as
        /// AddNewShippingAddress does.
        /// </summary>
        public Task<RepeatDelivery> ApplyExistingShippingAddress(string repeatDeliveryOrderId, string addressId)
        {
            return _client.RepeatDeliveryClient.ApplyExistingShippingAddress(repeatDeliveryOrderId, addressId);
        }

        /// <summary>
        /// Add-on items are addressed by the parent order id together with a child id, just as
        /// UpdateAddOnItemQuantityAsync addresses them.
        /// </summary>
        public Task<RepeatDelivery> DeleteAddOnItemQuantityAsync(string repeatDeliveryOrderId, string childRepeatDeliveryId)
        {
            return _client.RepeatDeliveryClient.DeleteAddOnItemQuantityAsync(repeatDeliveryOrderId, childRepeatDeliveryId);
        }

        public Task<List<AddOnInCartProduct>> GetAddOnItemsAsync(string repeatDeliveryOrderId)
        {
            return _client.RepeatDeliveryClient.GetAddOnItemsAsync(repeatDeliveryOrderId);
        }

        public Task<bool> GetPalsStatusAsync()
        {
            return _client.RepeatDeliveryClient.GetPalsStatusAsync();
        }

        public Task<PaymentMethod> GetPaymentMehtodAsync(string repeatDeliveryOrderId)
        {
            return _client.RepeatDeliveryClient.GetPaymentMehtodAsync(repeatDeliveryOrderId);
        }

        public Task<string> GetRepeatCadence(string repeatDeliveryOrderId)
        {
            return _client.RepeatDeliveryClient.GetRepeatCadence(repeatDeliveryOrderId);
        }

        public Task<List<RepeatDeliveryListing>> GetRepeatDeliveriesAsync()
        {
            return _client.RepeatDeliveryClient.GetRepeatDeliveriesAsync();
        }

        public Task<RepeatDeliveryInfo> GetRepeatDeliveryInfoAsync()
        {
            return _client.RepeatDeliveryClient.GetRepeatDeliveryInfoAsync();
        }

        public Task<RepeatDelivery> GetRepeatDeliveryAsync(string repeatDeliveryId)
        {
            return _client.RepeatDeliveryClient.GetRepeatDeliveryAsync(repeatDeliveryId);
        }

        public Task<InCartProduct> GetRepeatDeliveryProduct(string repeatDeliveryOrderId, string productId)
        {
            return _client.RepeatDeliveryClient.GetRepeatDeliveryProduct(repeatDeliveryOrderId, productId);
        }

        public Task<List<InCartProduct>> GetRepeatDeliveryProducts(string repeatDeliveryOrderId)
        {
            return _client.RepeatDeliveryClient.GetRepeatDeliveryProducts(repeatDeliveryOrderId);
        }

        public Task<RepeatDeliveryStatus> GetRepeatDeliveryStatusAsync(string repeatDeliveryOrderId)
        {
            return _client.RepeatDeliveryClient.GetRepeatDeliveryStatusAsync(repeatDeliveryOrderId);
        }

        public Task<Address> GetShippingAddressAsync(string repeatDeliveryOrderId)
        {
            return _client.RepeatDeliveryClient.GetShippingAddressAsync(repeatDeliveryOrderId);
        }

        public Task<AddOnInCartProduct> IncludeAddOnItemAsync(string repeatDeliveryOrderId, AddOnInCartProduct product)
        {
            return _client.RepeatDeliveryClient.IncludeAddOnItemAsync(repeatDeliveryOrderId, product);
        }

        /// <summary>
        /// The apply flag is passed straight through, and the returned bool is whatever the client
        /// reports.
        /// </summary>
        public Task<bool> SetPalsStatusAsync(bool apply)
        {
            return _client.RepeatDeliveryClient.SetPalsStatusAsync(apply);
        }

        /// <summary>
        /// This overload selects a payment method by its id. The overload below sends a full
        /// PaymentMethod object instead.
        /// </summary>
        public Task<PaymentMethod> SetPaymentMethodAsync(string repeatDeliveryOrderId, string paymentMethodId)
        {
            return _client.RepeatDeliveryClient.SetPaymentMethodAsync(repeatDeliveryOrderId, paymentMethodId);
        }

        /// <summary>
        /// securityCodeValid and avsResponseCode are forwarded exactly as the caller gives them,
        /// and no check is made here.
        /// </summary>
        public Task<PaymentMethod> SetPaymentMethodAsync(string repeatDeliveryOrderId, PaymentMethod method, bool securityCodeValid, string avsResponseCode)
        {
            return _client.RepeatDeliveryClient.SetPaymentMethodAsync(repeatDeliveryOrderId, method, securityCodeValid, avsResponseCode);
        }

        public Task<RepeatDelivery> UpdateAddOnItemQuantityAsync(string repeatDeliveryOrderId, string childRepeatDeliveryId, int qty)
        {
            return _client.RepeatDeliveryClient.UpdateAddOnItemQuantityAsync(repeatDeliveryOrderId, childRepeatDeliveryId, qty);
        }

        /// <summary>
        /// This overload sends a DateTime delivery day. The overload below sends a cadence string,
        /// the same type that GetRepeatCadence returns.
        /// </summary>
        public Task<RepeatDelivery> UpdateRepeatCadenceAsync(string repeatDeliveryOrderId, DateTime deliveryDay)
        {
            return _client.RepeatDeliveryClient.UpdateRepeatCadenceAsync(repeatDeliveryOrderId, deliveryDay);
        }

        public Task<RepeatDelivery> UpdateRepeatCadenceAsync(string repeatDeliveryOrderId, string cadence)
        {
            return _client.RepeatDeliveryClient.UpdateRepeatCadenceAsync(repeatDeliveryOrderId, cadence);
        }

        public Task<RepeatDelivery> UpdateRepeatDeliveryProductQuantity(string repeatDeliveryOrderId, string productId, int qty)
        {
            return _client.RepeatDeliveryClient.UpdateRepeatDeliveryProductQuantity(repeatDeliveryOrderId, productId, qty);
        }

        /// <summary>
        /// Both statusId and resumeNow go to the client unchanged, and the status returned comes
        /// from the client's reply.
        /// </summary>
        public Task<RepeatDeliveryStatus> UpdateRepeatDeliveryStatusAsync(string repeatDeliveryOrderId, RepeatDeliveryStatus statusId, bool resumeNow)
        {
            return _client.RepeatDeliveryClient.UpdateRepeatDeliveryStatusAsync(repeatDeliveryOrderId, statusId, resumeNow);
        }

        /// <summary>
        /// Returns a plain Task with no result. The add flag chooses between adding the coupon and
        /// removing it.
        /// </summary>
        public Task AddOrRemoveFoodClubCouponToRd(bool add)
        {
            return _client.RepeatDeliveryClient.AddOrRemoveFoodClubCouponToRd(add);
        }                
    }
}
