/*
 * Declares the cart and checkout contract: reading and summarizing the cart, adding, deleting and
 * re-quantifying items, and saved products. It also covers promo codes, gift cards, Pals rewards,
 * donations, shipping addresses and methods, repeat delivery, payment methods, Rx uploads and
 * refills. Orders are placed through standard, Apple Pay, PayPal and Klarna calls. Many mutating
 * members return a Cart, so callers receive a cart object from the same call. The aliases pin
 * PalsRewardOfferRedeemable and ProductOptionFilled to the DataObjects types.
 */
using Solvonix.Core.Entities.Models.Shop.Cart;
using Solvonix.Core.Entities.Models.Shop.Checkout;
using Solvonix.Core.Entities.Models.Membership;
using Solvonix.Core.Entities.Models.Shop.Payment;
using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.Klarna;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.Entities.Models.Shop.Product;
using PalsRewardOfferRedeemable = Solvonix.DataObjects.PalsRewardOfferRedeemable;
using ProductOptionFilled = Solvonix.DataObjects.ProductOptionFilled;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    public interface ICartService
    {
        /// <summary>
        /// aciDeviceId is optional here but has no default in PlaceOrderAsync.
        /// </summary>
        Task<OrderSummary> PlaceApplePayOrderAsync(Cart cart, PaymentMethod paymentMethod, ShippingAddress shippingAddress, string cameFrom, string aciDeviceId = null);
        Task<List<ShippingMethod>> GetShippingMethodsFromAddressAsync(Address shippingAddress);
        Task MoveSavedProductToCartAsync(string orderItemId, bool isPersonalized = false);
        Task RemoveSavedProductAsync(string orderItemId);
        /// <summary>
        /// hasRxOptions defaults to false and both pet ids default to empty strings, so a call
        /// without Rx details passes false for the flag and empty pet ids.
        /// </summary>
        Task<Cart> UpdateProductCustomizationOptionsAsync(string productId, string cartId, string orderItemId, List<ProductOptionFilled> options, bool hasRxOptions = false, string appInternalPetId = "", string pgrPetId = "");
        /// <summary>
        /// All three arguments are optional; a bare call passes updatePrices false, useDefaults
        /// false and no zip code.
        /// </summary>
        Task<Cart> GetCartAsync(bool updatePrices = false, bool useDefaults = false, string userZipCode = null);
        Task<List<InCartProduct>> GetSavedProductsAsync();
        Task<Cart> ApplyDonationAmountAsync(AddDonation donation);
        Task<Cart> DeleteProductAsync(string id);
        Task RemovePalsRewardAsync(PalsRewardOfferRedeemable palsRewardOfferRedeemable);
        Task ApplyPalsRewardAsync(PalsRewardOfferRedeemable palsRewardOfferRedeemable);
        Task<List<InCartProduct>> AddSavedProductAsync(string id);
        /// <summary>
        /// quantity is passed as a string, and bopusStoreId is a nullable int that is null when
        /// omitted.
        /// </summary>
        Task<Cart> UpdateQuantityAsync(string id, string quantity, int? bopusStoreId = null);
        Task<bool> UpdateDeliveryMethod(CartDeliveryMethod cartDeliveryMethod);
        Task<Cart> AddItemToCartAsync(InCartProduct product);
        /// <summary>
        /// By default validation is not overridden and partialAddress is true.
        /// </summary>
        Task<Cart> CreateAndApplyShippingAddressAsync(ShippingAddress shippingAddress, bool overrideValidation = false, bool partialAddress = true);
        Task<Cart> ApplyShippingAddressAsync(string addressId);
        /// <summary>
        /// Returns a PromoCodeResult rather than a Cart, unlike RemovePromoCodeAsync.
        /// </summary>
        Task<PromoCodeResult> ApplyPromoCodeAsync(string promoCode);
        Task<Cart> RemovePromoCodeAsync(string promoCode);
        /// <summary>
        /// The file travels as raw bytes plus its name, and the outcome is a bool.
        /// </summary>
        Task<bool> UploadRxFileAsync(RxAuthorizationParameter parameter, byte[] fileContent, string fileName);
        /// <summary>
        /// Shipping methods are listed per shipment id, and UpdateShippingMethodAsync takes the
        /// same id to say which shipment gets the chosen method.
        /// </summary>
        Task<IEnumerable<ShippingMethod>> GetShippingMethodsAsync(string shipmentId);
        Task<Cart> UpdateShippingMethodAsync(string shipmentId, ShippingMethod method);
        Task<Cart> UpdateRepeatDeliveryAsync(IEnumerable<CartRepeatDeliveryItem> cartRepeatDeliveryItems);
        Task<Cart> AddExistingPaymentMethodAsync(string paymentId);
        Task<Cart> RemovePaymentMethodAsync(string paymentId);
        Task<Cart> UpdatePaymentMethodAsync(PaymentMethod paymentMethod);
        Task<RxRefill> GetRxRefillAsync(string petMasterId, string sku, string vetClinicId, bool isRxDiet);
        Task<bool> CombineProductInfoAsync(InCartProduct product, Cart cart, bool combine);
        Task<Cart> AddGiftCardAsync(GiftCardRequest giftCard);
        Task<Cart> RemoveGiftCardAsync(string id);
        /// <summary>
        /// Takes a Klarna redirect response and an ACI device id alongside the cart, neither with a
        /// default.
        /// </summary>
        Task<OrderSummary> PlaceOrderAsync(Cart cart, KlarnaRedirectResponse klarnaRedirectResponse, string aciDeviceId);
        Task<CartSummary> GetCartSummaryAsync();
        /// <summary>
        /// GetPayPalUrlAsync returns a plain string, while SendPayPalUrlAsync takes an id, token
        /// and payer id and returns a Cart.
        /// </summary>
        Task<string> GetPayPalUrlAsync();
        Task<Cart> SendPayPalUrlAsync(string id, string token, string payerId);
        Task<KlarnaRedirectResponse> GetKlarnaRedirectAsync(Cart cart);
    }
}
