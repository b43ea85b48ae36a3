using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// Performs Cart/Checkout operations while ensuring that all apps modifications are consistent across all
    /// operations and model objects.
    /// </summary>
    public interface ICheckoutService
    {
        /// <summary>
        /// Banner message is set in advance by the TabVM or RewardsVM or the BannerBaseViewModel itself and used if present during SetModel().
        /// </summary>
        string BannerAdMessage { get; set; }

        /// <summary>
        /// The count of all individual products in the users cart.
        /// </summary>
        /// <value>The total count of individual products in the users cart.</value>
        int CartCount { get; }

        /// <summary>
        /// Initilizes the cart if it is not already initialized.
        /// </summary>
        /// <returns>Task.</returns>
        Task InitCart();

        /// <summary>
        /// Will submit the call to place the order.
        /// </summary>
        /// <returns>Task containing OrderSummary.</returns>
        Task<OrderSummary> PlaceOrderAsync(Cart cart);

        /// <summary>
        /// Will submit the call to place the Apple Pay order.
        /// </summary>
        /// <returns>Task containing OrderSummary.</returns>
        Task<OrderSummary> PlaceApplePayOrderAsync(Cart cart, PaymentMethod payment, ShippingAddrress shippingAddress, string cameFrom);

        /// <summary>
        /// Gets the cart.
        /// </summary>
        /// <returns>Task containing CartAggregate.</returns>
        Task<CartAggregate> GetCartAsync();

        /// <summary>
        /// Gets the cart with defaults.
        /// </summary>
        /// <returns>Task containing CartAggregate.</returns>
        Task<CartAggregate> GetCartWithDefaults();

        /// <summary>
        /// Adds the gift card to the multiple gift cards storage in the cart.
        /// </summary>
        /// <returns>Task containing CartAggregate.</returns>
        /// <param name="giftCard">Gift card.</param>
        Task<CartAggregate> AddGiftCardAsync(GiftCard giftCard);

        /// <summary>
        /// Removes the gift card.
        /// </summary>
        /// <returns>Task containing CartAggregate.</returns>
        /// <param name="id">Identifier.</param>
        Task<CartAggregate> RemoveGiftCardAsync(string id);

        /// <summary>
        /// Applies the promo code.
        /// </summary>
        /// <returns>Task containing CartAggregate.</returns>
        /// <param name="promocode">Promocode.</param>
        Task<CartAggregate> ApplyPromoCodeAsync(string promocode);

        /// <summary>
        /// Removes the promo code.
        /// </summary>
        /// <returns>Task containing CartAggregate.</returns>
        /// <param name="promocode">Promocode.</param>
        Task<CartAggregate> RemovePromoCodeAsync(string promocode);

        /// <summary>
        /// Adds the saved product asynchronous.
        /// </summary>
        /// <returns>Task containing CartAggregate.</returns>
        /// <param name="product">Product.</param>
        /// <param name="isPersonalized">Is this a personalized (DocASaur) product?</param>
        Task<CartAggregate> AddSavedProductAsync(InCartProduct product, bool isPersonalized = false);

        /// <summary>
        /// Removes the saved product.
        /// </summary>
        /// <returns>Task containing CartAggregate.</returns>
        /// <param name="productId">Product identifier.</param>
        Task<CartAggregate> RemoveSavedProductAsync(string productId);

        /// <summary>
        /// Gets the saved products.
        /// </summary>
        /// <returns>Task containing List of InCartProduct.</returns>
        Task<List<InCartProduct>> GetSavedProductsAsync();

        /// <summary>
        /// Moves the saved product to cart.
        /// </summary>
        /// <returns>Task containing CartAggregate.</returns>
        /// <param name="productId">Product identifier.</param>
        /// <param name="isPersonalized">Is this a personalized (DocASaur) product?</param>
        Task<CartAggregate> MoveSavedProductToCart(string productId, bool isPersonalized = false);

        /// <summary>
        /// Applies a PalsReward to the cart.
        /// </summary>
        /// <returns>Task containing CartAggregate.</returns>
        /// <param name="id">Identifier (coupon number) of the PalsReward to apply.</param>
        Task<CartAggregate> ApplyPalsRewardAsync(string id);

        /// <summary>
        /// Applies an array of PalsRewards(Coupons) to the cart.
        /// </summary>
        /// <param name="ids">Identifiers (coupon number) of the PalsRewards to apply.</param>
        /// <returns>Task containing CartAggregate.</returns>
        Task<CartAggregate> ApplyPalsRewardsAsync(string[] ids);

        /// <summary>
        /// Removes a PalsReward from the cart.
        /// </summary>
        /// <returns>Task containing CartAggregate.</returns>
        /// <param name="id">Identifier (coupon number) of the PalsReward to remove.</param>
        Task<CartAggregate> RemovePalsRewardAsync(string id);

        /// <summary>
        /// Gets the shipping methods for the shipment id.
        /// </summary>
        /// <returns>Task containing List of ShippingMethod.</returns>
        /// <param name="shipmentId">Shipment identifier.</param>
        Task<List<ShippingMethod>> GetShippingMethodsAsync(string shipmentId);

        /// <summary>
        /// Gets the shipping methods from shipping address
        /// </summary>
        /// <returns>Task containing List of ShippingMethod.</returns>
        /// <param name="shippingAddress">Shipping address.</param>
        Task<List<ShippingMethod>> GetShippingMethodsFromAddressAsync(Address shippingAddress);

        /// <summary>
        /// Updates the shipping method on the cart.
        /// </summary>
        /// <returns>Task containing CartAggregate.</returns>
        /// <param name="shipmentId">Shipment identifier.</param>
        /// <param name="method">Shipping method.</param>
        Task<CartAggregate> UpdateShippingMethodAsync(string shipmentId, ShippingMethod method, bool callGetCart = true);

        /// <summary>
        /// Creates and applies a shipping address on the cart.
        /// </summary>
        /// <param name="address">Address created in the form</param>
        /// <returns>Task containing CartAggregate.</returns>
        Task<CartAggregate> CreateAndApplyShippingAddressAsync(ShippingAddrress address, bool validationOverride = false, bool partialAddress = true);

        /// <summary>
        /// Applies a shipping address that is already saved on the account.
        /// </summary>
        /// <param name="addressId">The id of the saved address.</param>
        /// <returns>Task containing CartAggregate.</returns>
        Task<CartAggregate> ApplyShippingAddressAsync(string addressId);

        /// <summary>
        /// Updates the payment method on the cart.
        /// </summary>
        /// <returns>Task containing CartAggregate.</returns>
        /// <param name="paymentMethod">Payment method.</param>
        /// <param name="avsRespCode">Avs response code</param>
        /// <param name="cvvRespCode">True is match, False is no match</param>
        Task<CartAggregate> UpdatePaymentMethodAsync(PaymentMethod paymentMethod, bool cvvRespCode, string avsRespCode);

        /// <summary>
        /// Method to add an existing payment to the cart. Payment CVV details must be provided after this is called.
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Task containing CartAggregate.</returns>
        Task<CartAggregate> AddExistingPaymentMethodAsync(string id);

        /// <summary>
        /// Removes the payment method.
        /// </summary>
        /// <returns>Task containing CartAggregate.</returns>
        /// <param name="paymentMethodId">Payment method identifier.</param>
        Task<CartAggregate> RemovePaymentMethodAsync(string paymentMethodId);

        /// <summary>
        /// Updates the RD (Repeat Delivery) cadence.
        /// </summary>
        /// <returns>Task containing CartAggregate.</returns>
        /// <param name="id">Identifier.</param>
        /// <param name="rdOptions">RD options.</param>
        Task<CartAggregate> UpdateRdCadenceAsync(string id, ProductOptionFilled rdOptions);

        /// <summary>
        /// Updates the quantity of a product for a given store, or updates the bopus cart if no store is provided.
        /// </summary>
        /// <param name="product">Product.</param>
        /// <param name="bopusStoreId">Bopus store identifier. Optional.</param>
        /// <returns>Task containing a CartAggregate.</returns>
        Task<CartAggregate> UpdateQuantityAsync(InCartProduct product, int? bopusStoreId = null);

        /// <summary>
        /// Deletes the product from the user's cart.
        /// </summary>
        /// <returns>Task containing CartAggregate.</returns>
        /// <param name="orderItemId">Id of the item in the cart to remove.</param>
        Task<CartAggregate> DeleteProductAsync(string orderItemId);

        /// <summary>
        /// Makes a POST call to add items to the cart
        /// </summary>
        /// <param name="product">Product to be added to cart</param>
        /// <returns>Task containing CartAggregate</returns>
        Task<CartAggregate> AddItemToCartAsync(InCartProduct product);

        /// <summary>
        /// Makes a PUT call to update customization options for items in the cart (e.g. items with Dod, Anivet, Rx or PGR options)
        /// </summary>
        /// <param name="productId">The Id of the product</param>
        /// <param name="cartId">The Id of the cart (only used for Anivet customization)</param>
        /// <param name="orderItemId">The Id of the item in the cart</param>
        /// <param name="options">A list of Id and Value options that have been customized by the user</param>
        /// <param name="hasRxOptions">Boolean value to determine if any Rx Options are to be saved</param>
        /// <param name="appInternalPetId">To tell the BE which pet is associated to rx options</param>
        /// <returns>Task</returns>
        Task<CartAggregate> UpdateCustomizationOptionsAsync(string productId, string cartId, string orderItemId, List<ProductOptionFilled> options,
            bool hasRxOptions = false, string appInternalPetId = "", string pgrPetId = "");

        /// <summary>
        /// Gets a PayPal url from the WCS Payment service to redirect an authenticated user to.
        /// </summary>
        /// <returns>The string.</returns>
        Task<string> GetPayPalUrlAsync();

        /// <summary>
        /// Sends the a PayPal token, a url and a callback which identifies the client. This causes
        /// WCS to associate PayPal to this user to the cart, a billing address and shipping address.
        /// </summary>
        /// <returns>Task containing cart.</returns>
        /// <param name="payPalRequest"></param>
        Task<CartAggregate> SendPayPaylUrlAsync(PayPalRequest payPalRequest);

        /// <summary>
        /// Will take the currently stirred cart (a guest cart) and merge it into the usersacount.
        /// For example the case where a guest user logs in after having performed actions as a guest.
        /// If a cart exists in the users account it is deleted it and the client does an addToCart operation
        /// with the items in it.
        /// </summary>
        Task MergeGuestCartAsync();

        /// <summary>
        /// Clears the cart session state.
        /// </summary>
        void ClearCartSessionState();
    }
}
