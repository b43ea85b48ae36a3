using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.RepeatDelivery;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.Entities.Models.Shop.Cart;
using Solvonix.Core.Entities.Models.Shop.Payment;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    /// <summary>
    /// Service contract for everything that goes into Repeat Delivery service calls except
    /// the actual Repeat Delivery cart calls (e.g. AddToCart())
    /// </summary>
    public interface IRepeatDeliveryService
    {
        /// <summary>
        /// Submits a new status to the service for a given Repeat Delivery
        /// </summary>
        /// <param name="repeatDeliverySddStatus">Form to submit to register the status with</param>
        /// <returns>A task representing the asynchronous service call</returns>
        Task SetSddStatusAsync(RepeatDeliverySddStatus repeatDeliverySddStatus);

        /// <summary>
        /// Gets a list of Repeat Deliveries for the current authenticated user
        /// 
        /// UI.Note: This service call returts very limited data, to get details
        /// for an item, use GetRepeatDeliveryAsync() and hydrate the summary
        /// data using RepeatDeliveryHydrator
        /// </summary>
        /// <returns>List of RDs</returns>
        Task<List<RepeatDeliveryListing>> GetRepeatDeliveriesAsync();

        /// <summary>
        /// Gets top level information for the current user's Repeat Delivery user account
        /// </summary>
        /// <returns>The summary information for the user's Repeat Delivery history</returns>
        Task<RepeatDeliveryInfo> GetRepeatDeliveryInfoAsync();

        /// <summary>
        /// Gets top level information for the current user's PALS Rewards membership status
        /// </summary>
        Task<bool> GetPalsStatusAsync();

        /// <summary>
        /// Submit an update for PALS Rewards membership status
        /// </summary>
        /// <param name="apply">True to "opt-in" to rewards</param>
        /// <returns>The updated membership status</returns>
        Task<bool> SetPalsStatusAsync(bool apply);

        /// <summary>
        /// Gets full details for one Repeat Delivery. Use it to hydrate the limited listings
        /// returned by GetRepeatDeliveriesAsync.
        /// </summary>
        Task<RepeatDelivery> GetRepeatDeliveryAsync(string repeatDeliveryId);

        Task<PaymentMethod> GetPaymentMethodAsync(string repeatDeliveryOrderId);

        /// <summary>
        /// There are two overloads. This one applies a saved payment method by its id. The next one
        /// submits a method together with its security code and AVS check results.
        /// </summary>
        Task<PaymentMethod> SetPaymentMethodAsync(string repeatDeliveryOrderId, string paymentMethodId);

        Task<PaymentMethod> SetPaymentMethodAsync(string repeatDeliveryOrderId, PaymentMethod method, bool securityCodeValid, string avsResponseCode);

        Task<List<InCartProduct>> GetRepeatDeliveryProducts(string repeatDeliveryOrderId);

        Task<InCartProduct> GetRepeatDeliveryProduct(string repeatDeliveryOrderId, string productId);

        /// <summary>
        /// Each update call returns the updated RepeatDelivery, so callers can refresh from the
        /// result without fetching again.
        /// </summary>
        Task<RepeatDelivery> UpdateRepeatDeliveryProductQuantity(string repeatDeliveryOrderId, string productId, int qty);

        /// <summary>
        /// Returns a repeat delivery delivery period (Cadence) in "weekly", "monthly" "custom"
        /// </summary>
        Task<string> GetRepeatCadence(string repeatDeliveryOrderId);

        /// <summary>
        /// The cadence can be set from a delivery day or from a cadence string. The string overload
        /// accepts the values GetRepeatCadence returns.
        /// </summary>
        Task<RepeatDelivery> UpdateRepeatCadenceAsync(string repeatDeliveryOrderId, DateTime deliveryDay);

        Task<RepeatDelivery> UpdateRepeatCadenceAsync(string repeatDeliveryOrderId, string cadence);

        /// <summary>
        /// Gets all include items
        /// </summary>
        Task<List<AddOnInCartProduct>> GetAddOnItemsAsync(string repeatDeliveryOrderId);

        /// <summary>
        /// Include Add on Product
        /// </summary>
        Task<AddOnInCartProduct> IncludeAddOnItemAsync(string repeatDeliveryOrderId, AddOnInCartProduct product);

        /// <summary>
        /// Add-on items are addressed by their childRepeatDeliveryId, not by product id.
        /// </summary>
        Task<RepeatDelivery> UpdateAddOnItemQuantityAsync(string repeatDeliveryOrderId, string childRepeatDeliveryId, int qty);

        Task<RepeatDelivery> DeleteAddOnItemQuantityAsync(string repeatDeliveryOrderId, string childRepeatDeliveryId);

        Task<Address> GetShippingAddressAsync(string repeatDeliveryOrderId);

        /// <summary>
        /// validationOverride defaults to false, so the address is submitted as normal unless the
        /// caller asks to override.
        /// </summary>
        Task<RepeatDelivery> AddNewShippingAddress(string repeatDeliveryOrderId, ShippingAddress address, bool validationOverride = false);

        Task<RepeatDelivery> ApplyExistingShippingAddress(string repeatDeliveryOrderId, string addressId);

        Task<RepeatDeliveryStatus> GetRepeatDeliveryStatusAsync(string repeatDeliveryOrderId);

        /// <summary>
        /// resumeNow is sent along with the new status in the same call.
        /// </summary>
        Task<RepeatDeliveryStatus> UpdateRepeatDeliveryStatusAsync(string repeatDeliveryOrderId, RepeatDeliveryStatus statusId, bool resumeNow);
        /// <summary>
        /// Pass true to add the Food Club coupon and false to remove it.
        /// </summary>
        Task AddOrRemoveFoodClubCouponToRd(bool add);
    }
}
