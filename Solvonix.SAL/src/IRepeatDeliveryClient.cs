/*
 * Declares the asynchronous repeat delivery operations. It lists repeat deliveries and reads one
 * by id, and, per repeat delivery order id, reads or changes its payment method, products,
 * cadence, add-on items, shipping address and status. Most calls that change data return a
 * RepeatDelivery. A separate pair reads and sets a boolean status, and one call adds or removes a
 * food club coupon.
 */
using Solvonix.DataObjects;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Solvonix.SAL
{
    public interface IRepeatDeliveryClient
    {
        Task<List<RepeatDeliveryListing>> GetRepeatDeliveriesAsync();
        Task<RepeatDeliveryInfo> GetRepeatDeliveryInfoAsync();

        Task<bool> GetPalsStatusAsync();
        Task<bool> SetPalsStatusAsync(bool apply);

        Task<RepeatDelivery> GetRepeatDeliveryAsync(string repeatDeliveryId);

        #region Payment Method

        Task<PaymentMethod> GetPaymentMehtodAsync(string repeatDeliveryOrderId);
        /// <summary>
        /// Two overloads: this one applies an existing payment method by its id; the next sends a
        /// full PaymentMethod together with a security-code validity flag and an AVS response code.
        /// </summary>
        Task<PaymentMethod> SetPaymentMethodAsync(string repeatDeliveryOrderId, string paymentMethodId);
        Task<PaymentMethod> SetPaymentMethodAsync(string repeatDeliveryOrderId, PaymentMethod method, bool securityCodeValid, string avsResponseCode);

        #endregion

        #region Products

        Task<List<InCartProduct>> GetRepeatDeliveryProducts(string repeatDeliveryOrderId);
        Task<InCartProduct> GetRepeatDeliveryProduct(string repeatDeliveryOrderId, string productId);
        Task<RepeatDelivery> UpdateRepeatDeliveryProductQuantity(string repeatDeliveryOrderId, string productId, int qty);

        #endregion

        #region Cadence

        Task<string> GetRepeatCadence(string repeatDeliveryOrderId);
        /// <summary>
        /// Cadence can be set either from a delivery day or from a cadence string, the same string
        /// type that GetRepeatCadence returns.
        /// </summary>
        Task<RepeatDelivery> UpdateRepeatCadenceAsync(string repeatDeliveryOrderId, DateTime deliveryDay);
        Task<RepeatDelivery> UpdateRepeatCadenceAsync(string repeatDeliveryOrderId, string cadence);

        #endregion

        #region AddOn Items

        Task<List<AddOnInCartProduct>> GetAddOnItemsAsync(string repeatDeliveryOrderId);
        Task<AddOnInCartProduct> IncludeAddOnItemAsync(string repeatDeliveryOrderId, AddOnInCartProduct product);
        /// <summary>
        /// Add-on items are addressed by a child repeat delivery id under the parent order id, not
        /// by product id as in UpdateRepeatDeliveryProductQuantity.
        /// </summary>
        Task<RepeatDelivery> UpdateAddOnItemQuantityAsync(string repeatDeliveryOrderId, string childRepeatDeliveryId, int qty);
        Task<RepeatDelivery> DeleteAddOnItemQuantityAsync(string repeatDeliveryOrderId, string childRepeatDeliveryId);
        #endregion

        #region Delivery

        Task<Address> GetShippingAddressAsync(string repeatDeliveryOrderId);
        /// <summary>
        /// validationOverride defaults to false when omitted.
        /// </summary>
        Task<RepeatDelivery> AddNewShippingAddress(string repeatDeliveryOrderId, ShippingAddrress address, bool validationOverride = false);
        Task<RepeatDelivery> ApplyExistingShippingAddress(string repeatDeliveryOrderId, string addressId);

        #endregion
        #region Status
        Task<RepeatDeliveryStatus> GetRepeatDeliveryStatusAsync(string repeatDeliveryOrderId);
        /// <summary>
        /// Takes the target status as a RepeatDeliveryStatus plus a resumeNow flag, and returns a
        /// RepeatDeliveryStatus.
        /// </summary>
        Task<RepeatDeliveryStatus> UpdateRepeatDeliveryStatusAsync(string repeatDeliveryOrderId, RepeatDeliveryStatus statusId, bool resumeNow);

        #endregion

        /// <summary>
        /// Takes no order id and returns a bare Task; the add flag chooses between adding and
        /// removing the coupon.
        /// </summary>
        Task AddOrRemoveFoodClubCouponToRd(bool add);

    }
}
