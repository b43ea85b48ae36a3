/*
 * Declares the cart and checkout contract: reading and merging carts, promo codes and rewards,
 * saved products, shipping methods and addresses, gift cards, payment methods, quantities,
 * customization options, PayPal, and placing orders. Most mutating calls are typed to return a
 * Cart. Saved-product calls return the saved product list, and placing an order returns an
 * OrderSummary. It extends IWCTokenClient.
 */
using Newtonsoft.Json;
using Solvonix.DataObjects;
using Solvonix.DataObjects.DTO.Solvonix;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Solvonix.SAL
{
    public interface ICheckoutClient : IWCTokenClient
    {

        Task<OrderSummary> PlaceOrderAsync(Cart cart);
        /// <summary>
        /// Unlike PlaceOrderAsync, this takes the payment method, shipping address and cameFrom
        /// explicitly alongside the cart.
        /// </summary>
        Task<OrderSummary> PlaceApplePayOrderAsync(Cart cart, PaymentMethod paymentMethod, ShippingAddrress shippingAddrress, string cameFrom);
        Task<Cart> GetCartAsync();
        Task<Cart> GetCartWithDefaults();
        Task<Cart> MergeGuestCartAsync();
        /// <summary>
        /// Applying a promo code returns a PromoCodeResult while removing one returns a Cart, so
        /// callers handle the two results differently.
        /// </summary>
        Task<PromoCodeResult> ApplyPromoCodeAsync(string promocode);
        Task<Cart> RemovePromoCodeAsync(string promocode);
        Task<Cart> ApplyPalsRewardAsync(string id);
        /// <summary>
        /// Array form of ApplyPalsRewardAsync, which takes several reward ids in one call.
        /// </summary>
        Task<Cart> ApplyPalsRewardsAsync(string[] ids);
        Task<Cart> RemovePalsRewardAsync(string id);
        Task<List<InCartProduct>> AddSavedProductAsync(InCartProduct product, bool isPersonalized = false);
        Task<List<InCartProduct>> RemoveSavedProductAsync(string productId);
        Task<List<InCartProduct>> GetSavedProductsAsync();
        /// <summary>
        /// Identified by orderItemId rather than the productId that RemoveSavedProductAsync takes.
        /// </summary>
        Task<List<InCartProduct>> MoveSavedProductToCart(string orderItemId, bool isPersonalized = false);
        Task<List<ShippingMethod>> GetShippingMethodsAsync(string shipmentId);
        /// <summary>
        /// Takes a full Address instead of the shipmentId that GetShippingMethodsAsync uses.
        /// </summary>
        Task<List<ShippingMethod>> GetShippingMethodsFromAddressAsync(Address shippingAddress);
        Task<Cart> UpdateShippingMethodAsync(string shipmentId, ShippingMethod method);
        /// <summary>
        /// The defaults differ: validationOverride is false and partialAddress is true, so a call
        /// with only the address passes partialAddress true.
        /// </summary>
        Task<Cart> CreateAndApplyShippingAddressAsync(ShippingAddrress address, bool validationOverride = false, bool partialAddress = true);
        Task<Cart> ApplyShippingAddressAsync(string addressId);
        Task<Cart> AddGiftCardAsync(GiftCard giftCard);
        Task<Cart> RemoveGiftCardAsync(string id);
        Task<Cart> UpdatePaymentMethodAsync(PaymentMethod paymentMethod, bool securityCodeValid, string avsResponseCode);
        Task<Cart> AddExistingPaymentMethodAsync(string id);
        Task<Cart> RemovePaymentMethodAsync(string paymentMethodId);
        Task<Cart> UpdateRdCadenceAsync(string id, ProductOptionFilled rdOptions);
        /// <summary>
        /// bopusStoreId is a nullable int that defaults to null, so omitting it passes no store id.
        /// </summary>
        Task<Cart> UpdateQuantityAsync(InCartProduct product, int? bopusStoreId = null);
        Task<Cart> DeleteProductAsync(string id);
        Task<Cart> AddItemToCartAsync(InCartProduct product);
        /// <summary>
        /// Only productId, cartId, orderItemId and options are required, hasRxOptions defaults to
        /// false, and both pet ids default to empty strings.
        /// </summary>
        Task<Cart> UpdateCustomizationOptionsAsync(string productId, string cartId, string orderItemId, List<ProductOptionFilled> options, bool hasRxOptions = false, string appInternalPetId = "", string pgrPetId = "");
        Task<string> GetPayPalUrlAsync();
        Task<Cart> SendPayPalUrlAsync(PayPalRequest payPalRequest);
    }
}
