/*
 * Declares asynchronous operations on repeat deliveries: listing and reading them, a status
 * toggle, payment methods, products and add-on items with their quantities, cadence, shipping
 * addresses, status changes and a food club coupon. Every call from GetPaymentMehtodAsync onward
 * is keyed by a repeatDeliveryOrderId string. Many of the updates return a RepeatDelivery.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public interface IRepeatDeliveryService
    {
        Task<List<RepeatDeliveryListing>> GetRepeatDeliveriesAsync();

		Task<RepeatDeliveryInfo> GetRepeatDeliveryInfoAsync();

        Task<bool> GetPalsStatusAsync();

        /// <summary>
        /// Takes the desired state as a bool and returns a bool of its own.
        /// </summary>
        Task<bool> SetPalsStatusAsync(bool apply);

        Task<RepeatDelivery> GetRepeatDeliveryAsync(string repeatDeliveryId);

        Task<PaymentMethod> GetPaymentMehtodAsync(string repeatDeliveryOrderId);

        /// <summary>
        /// One of two overloads. This one takes the id of an existing payment method; the next
        /// takes a full PaymentMethod together with securityCodeValid and avsResponseCode.
        /// </summary>
        Task<PaymentMethod> SetPaymentMethodAsync(string repeatDeliveryOrderId, string paymentMethodId);

        Task<PaymentMethod> SetPaymentMethodAsync(string repeatDeliveryOrderId, PaymentMethod method, bool securityCodeValid, string avsResponseCode);

        Task<List<InCartProduct>> GetRepeatDeliveryProducts(string repeatDeliveryOrderId);

        Task<InCartProduct> GetRepeatDeliveryProduct(string repeatDeliveryOrderId, string productId);

        Task<RepeatDelivery> UpdateRepeatDeliveryProductQuantity(string repeatDeliveryOrderId, string productId, int qty);

        Task<string> GetRepeatCadence(string repeatDeliveryOrderId);

        /// <summary>
        /// Cadence can be updated from a delivery day DateTime or, in the next overload, from a
        /// cadence string. GetRepeatCadence also returns a string.
        /// </summary>
        Task<RepeatDelivery> UpdateRepeatCadenceAsync(string repeatDeliveryOrderId, System.DateTime deliveryDay);

        Task<RepeatDelivery> UpdateRepeatCadenceAsync(string repeatDeliveryOrderId, string cadence);

        Task<List<AddOnInCartProduct>> GetAddOnItemsAsync(string repeatDeliveryOrderId);

        Task<AddOnInCartProduct> IncludeAddOnItemAsync(string repeatDeliveryOrderId, AddOnInCartProduct product);

        /// <summary>
        /// Add-on items are addressed by a childRepeatDeliveryId within the order, not by product
        /// id as the main products are.
        /// </summary>
        Task<RepeatDelivery> UpdateAddOnItemQuantityAsync(string repeatDeliveryOrderId, string childRepeatDeliveryId, int qty);

        Task<RepeatDelivery> DeleteAddOnItemQuantityAsync(string repeatDeliveryOrderId, string childRepeatDeliveryId);

        Task<Address> GetShippingAddressAsync(string repeatDeliveryOrderId);

        Task<RepeatDelivery> AddNewShippingAddress(string repeatDeliveryOrderId, ShippingAddrress address, bool validationOverride = false);

        Task<RepeatDelivery> ApplyExistingShippingAddress(string repeatDeliveryOrderId, string addressId);

        Task<RepeatDeliveryStatus> GetRepeatDeliveryStatusAsync(string repeatDeliveryOrderId);

        /// <summary>
        /// Takes the target status as a RepeatDeliveryStatus, plus a resumeNow flag, and returns a
        /// status of the same type.
        /// </summary>
        Task<RepeatDeliveryStatus> UpdateRepeatDeliveryStatusAsync(string repeatDeliveryOrderId, RepeatDeliveryStatus statusId, bool resumeNow);

        /// <summary>
        /// Takes no order id. The add flag chooses between adding and removing the coupon.
        /// </summary>
        Task AddOrRemoveFoodClubCouponToRd(bool add);
    }
}
