/*
 * Keeps one shared cart snapshot (cart, saved products, banner text) and refreshes it after each
 * cart-changing call to the remote cart client. Nearly every mutating method sends its request and
 * then calls GetAggregatedCartAsync. That method, one refresh at a time, runs the cart,
 * saved-product and banner requests together, writes the results into the shared aggregate,
 * publishes a CartChangedMessage and returns that same shared instance. A few methods update the
 * aggregate without that path and publish nothing, and a sign-out message publishes an empty cart
 * change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Humanizer;
using MvvmCross.Plugin.Messenger;
using Newtonsoft.Json;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class CheckoutService : ICheckoutService
    {
        /// <summary>
        /// Used to publish cart changes and to subscribe to authentication changes.
        /// </summary>
        IMvxMessenger _messenger;
        Solvonix.SAL.ISolvonixClient _client;
        private ILogger _logger;
        CartAggregate _cartAggregate;
        /// <summary>
        /// Holds the MvvmCross subscription token. The messenger keeps subscriptions only weakly,
        /// so dropping this token would let the auth subscription be collected.
        /// </summary>
        System.IDisposable _authSubToken;
        IEventTimingService _eventTimingService;

        public string BannerAdMessage { get ; set; }

        /// <summary>
        /// Total item count across all shipments, counting null carts, shipments, products or
        /// quantities as zero. For example, shipments holding quantities {2, 3} and {1} give 6.
        /// </summary>
        public int CartCount
        {
          get => _cartAggregate.Cart?.Shipments?.Sum(x => x.Products?.Sum(y => y?.Quantity??0)??0)??0;
        }

        /// <summary>
        /// Serializes GetAggregatedCartAsync so that concurrent refreshes don't interleave their
        /// writes to the shared aggregate.
        /// </summary>
        readonly AsyncLock _locker = new AsyncLock();

        public CheckoutService(IMvxMessenger messenger, Solvonix.SAL.ISolvonixClient client, ILogger logger, IEventTimingService eventTimingService)
        {
            _client = client;
            _messenger = messenger;
            _logger = logger;
            _cartAggregate = new CartAggregate();
            _authSubToken = messenger.SubscribeOnThreadPoolThread<AuthenticatedStatusChanged>(OnAuthenticatedChanged);
            _eventTimingService = eventTimingService;
        }

        /// <summary>
        /// Runs on a thread-pool thread. On sign-out (Parameter false) it publishes a change with a
        /// null aggregate, but the cached _cartAggregate itself is left unchanged.
        /// </summary>
        async void OnAuthenticatedChanged(AuthenticatedStatusChanged obj)
        {
            if (false == obj.Parameter)
            {
                _messenger.Publish(new CartChangedMessage(this, null));
            }
        }



        /// <summary>
        /// Loads the initial cart. On any failure it only logs, so the previous aggregate (empty
        /// after construction) stays in place.
        /// </summary>
        public async Task InitCart()
        {
            try
            {
                _cartAggregate = await GetAggregatedCartAsync();
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        public Task<OrderSummary> PlaceOrderAsync(Cart cart)
        {
			try{
				_eventTimingService.StartTimingEvent("Order Placed API Call");
				return _client.CartClient.PlaceOrderAsync(cart);
			}
			finally
			{
				_eventTimingService.StopTimingEvent("Order Placed API Call");	
			}
        }

        public Task<CartAggregate> GetCartWithDefaults()
        {
            return GetAggregatedCartAsync(false, true);
        }

        public Task<CartAggregate> GetCartAsync() => GetAggregatedCartAsync();

        /// <summary>
        /// Central refresh used by most public methods. The three requests start before any await,
        /// so they run concurrently. If any of them fails, WhenAll rethrows: nothing is written, no
        /// message is published, and the using block still releases the lock.
        /// </summary>
        async Task<CartAggregate> GetAggregatedCartAsync(bool refreshRecomendedList = false, bool useDefaults = false)
        {
            using (await _locker.LockAsync())
            {
                var tasks = new List<Task>();
                Task<Cart> cartTask;
                if (useDefaults)
                {
                    cartTask = _client.CartClient.GetCartWithDefaults();
                }
                else
                {
                    cartTask = _client.CartClient.GetCartAsync();
                }

                var savedProductsTask = _client.CartClient.GetSavedProductsAsync();
                var bannerTask = GetBannerTextAsync();

                tasks.Add(cartTask);
                tasks.Add(savedProductsTask);
                tasks.Add(bannerTask);

                // Once WhenAll has completed, the awaits below only unwrap results that are
                // already finished.
                await Task.WhenAll(tasks);

                if (cartTask != null)
                {
                    _cartAggregate.Cart = await cartTask;
                }

                if (savedProductsTask != null)
                {
                    _cartAggregate.SavedProducts = await savedProductsTask;
                }

                if (bannerTask != null)
                {
                    _cartAggregate.BannerText = await bannerTask;
                }

                // Overwritten on every refresh. Since every call shown passes false, the flag is
                // set only while the aggregate is next refreshed.
                _cartAggregate.RefreshRecommendedList = refreshRecomendedList;

                // Subscribers receive the shared instance itself, the same object returned below.
                _messenger.Publish(new CartChangedMessage(this, _cartAggregate));
                return _cartAggregate;
            }
        }

        public async Task<CartAggregate> ApplyPromoCodeAsync(string promocode)
        {
            var result = await _client.CartClient.ApplyPromoCodeAsync(promocode);
            var aggregate = await GetAggregatedCartAsync(false);
            // The server's promo message is written onto the shared aggregate after the refresh,
            // and later refreshes do not reset this property.
            aggregate.PromoCodeNotAddedMessage = result?.Message;
            return aggregate;
        }

        public async Task<CartAggregate> RemovePromoCodeAsync(string promocode)
        {
            await _client.CartClient.RemovePromoCodeAsync(promocode);
            return await GetAggregatedCartAsync(false);
        }

        public async Task<CartAggregate> AddSavedProductAsync(InCartProduct product, bool isPersonalized = false)
        {
            await _client.CartClient.AddSavedProductAsync(product, isPersonalized);
            return await GetAggregatedCartAsync(false);
        }

        public async Task<CartAggregate> RemoveSavedProductAsync(string productId)
        {
            await _client.CartClient.RemoveSavedProductAsync(productId);
            return await GetAggregatedCartAsync(false);
        }

        /// <summary>
        /// Refreshes only the saved products, outside the lock and without publishing a
        /// CartChangedMessage.
        /// </summary>
        public async Task<List<InCartProduct>> GetSavedProductsAsync()
        {
            // ConfigureAwait(false) means the assignment below may run on a thread-pool thread.
            var res = await _client.CartClient.GetSavedProductsAsync().ConfigureAwait(false);
            _cartAggregate.SavedProducts = res;
            return res;
        }

        public async Task<CartAggregate> MoveSavedProductToCart(string productId, bool isPersonalized = false)
        {
            await _client.CartClient.MoveSavedProductToCart(productId, isPersonalized);
            return await GetAggregatedCartAsync(false);
        }

        public async Task<CartAggregate> ApplyPalsRewardAsync(string id)
        {
            await _client.CartClient.ApplyPalsRewardAsync(id);
            return await GetAggregatedCartAsync(false);
        }

        public async Task<CartAggregate> ApplyPalsRewardsAsync(string[] ids)
        {
            await _client.CartClient.ApplyPalsRewardsAsync(ids);
            return await GetAggregatedCartAsync(false);
        }

        public async Task<CartAggregate> RemovePalsRewardAsync(string id)
        {
            await _client.CartClient.RemovePalsRewardAsync(id);
            return await GetAggregatedCartAsync(false);
        }

        Task<string> GetBannerTextAsync()
        {
            return Task.FromResult("Free Shipping on $49");
        }

        public Task<List<ShippingMethod>> GetShippingMethodsAsync(string shipmentId)
        {
            return _client.CartClient.GetShippingMethodsAsync(shipmentId);
        }

        public Task<List<ShippingMethod>> GetShippingMethodsFromAddressAsync(Address shippingAddress)
        {
            return _client.CartClient.GetShippingMethodsFromAddressAsync(shippingAddress);
        }

        /// <summary>
        /// With callGetCart false, it returns a new aggregate holding only the cart from the update
        /// response. The shared aggregate and subscribers are left untouched.
        /// </summary>
        public async Task<CartAggregate> UpdateShippingMethodAsync(string shipmentId, ShippingMethod method, bool callGetCart = true)
        {
            var cart = await _client.CartClient.UpdateShippingMethodAsync(shipmentId, method);
            
            if (callGetCart)
            {
                return await GetAggregatedCartAsync(false);
            }
            else
            {
                return new CartAggregate
                { 
                    Cart = cart
                };
            }
        }

        public async Task<CartAggregate> AddGiftCardAsync(GiftCard giftCard)
        {
            await _client.CartClient.AddGiftCardAsync(giftCard);
            return await GetAggregatedCartAsync(false);
        }

        public async Task<CartAggregate> RemoveGiftCardAsync(string id)
        {
            await _client.CartClient.RemoveGiftCardAsync(id);
            return await GetAggregatedCartAsync(false);
        }

        /// <summary>
        /// Applies an address and merges the response into the shared aggregate without a full
        /// refresh and without publishing a message.
        /// </summary>
        public async Task<CartAggregate> CreateAndApplyShippingAddressAsync(ShippingAddrress address, bool validationOverride = false, bool partialAddress = true)
        {
            var aggregateCart = _cartAggregate;
            var hackedCartResponseWithSuggestedAddresses = await _client.CartClient.CreateAndApplyShippingAddressAsync(address, validationOverride, partialAddress);

            // A null IsValid counts as valid. Only an explicit false takes the suggested-address
            // branch.
            if (!(hackedCartResponseWithSuggestedAddresses.IsValid ?? true))
            {
                if (aggregateCart == null)
                {
                    aggregateCart = await GetAggregatedCartAsync(false);
                }
                // When the address is invalid, the current cart keeps its contents and only gains
                // the validity flag and the server's suggested addresses.
                aggregateCart.Cart.IsValid = hackedCartResponseWithSuggestedAddresses.IsValid;
                aggregateCart.Cart.SuggestedAddresses = hackedCartResponseWithSuggestedAddresses.SuggestedAddresses;
            }
            else
            {
                // When the address is valid, the response replaces the cached cart.
                aggregateCart.Cart = hackedCartResponseWithSuggestedAddresses;
            }

            return aggregateCart;

        }

        public async Task<CartAggregate> ApplyShippingAddressAsync(string addressId)
        {
            await _client.CartClient.ApplyShippingAddressAsync(addressId);
            return await GetAggregatedCartAsync(false);
        }

        public async Task<CartAggregate> UpdatePaymentMethodAsync(PaymentMethod paymentMethod, bool securityCodeValid, string avsResponseCode)
        {
            await _client.CartClient.UpdatePaymentMethodAsync(paymentMethod, securityCodeValid, avsResponseCode);
            return await GetAggregatedCartAsync(false);
        }

        public async Task<CartAggregate> UpdateRdCadenceAsync(string id, ProductOptionFilled rdOptions)
        {
            await _client.CartClient.UpdateRdCadenceAsync(id, rdOptions);
            return await GetAggregatedCartAsync(false);
        }

        public async Task<CartAggregate> UpdateQuantityAsync(InCartProduct product, int? bopusStoreId = null)
        {
            await _client.CartClient.UpdateQuantityAsync(product, bopusStoreId);
            return await GetAggregatedCartAsync(false);
        }

        /// <summary>
        /// The timing event stops in finally, even if adding fails. The refresh runs only after a
        /// successful add.
        /// </summary>
        public async Task<CartAggregate> AddItemToCartAsync(InCartProduct product)
        {
			try{
				_eventTimingService.StartTimingEvent("Add To Cart API Call");
				await _client.CartClient.AddItemToCartAsync(product);
			}
			finally
			{
				_eventTimingService.StopTimingEvent("Add To Cart API Call");	
			}
            return await GetAggregatedCartAsync(false);
        }

        public async Task<CartAggregate> UpdateCustomizationOptionsAsync(string productId, string cartId, string orderItemId, List<ProductOptionFilled> options, bool hasRxOptions = false, string appInternalPetId = "", string pgrPetId = "")
        {
            await _client.CartClient.UpdateCustomizationOptionsAsync(productId, cartId, orderItemId, options, hasRxOptions, appInternalPetId, pgrPetId);
            return await GetAggregatedCartAsync(false);
        }

        /// <summary>
        /// Decides from the cached CartCount. If items exist, it asks the server to merge the guest
        /// cart and then refreshes. With an empty cart, it just clears the client tokens and
        /// reloads.
        /// </summary>
        public async Task MergeGuestCartAsync()
        {
            if(CartCount > 0) {
                try
                {
                    await _client.CartClient.MergeGuestCartAsync();
                    _cartAggregate = await GetAggregatedCartAsync();
                }
                catch (Exception ex)
                {
                    // On merge failure it clears tokens first and then rethrows as
                    // CartMergeException. The message is the server's ApiErrorResponseMessage when
                    // that is non-empty, otherwise the localized fallback.
                    this.ClearCartSessionState();
                    var message = strings.We_were_unable_to_merge_the_content_of_your_cart_;
                    if(ex is SAL.ServerException serverException && !string.IsNullOrEmpty(serverException.ApiErrorResponseMessage)){
                        message = serverException.ApiErrorResponseMessage;
                    }
					throw new CartMergeException(message, ex);
                }
            }
            else
            {
                try
                {
                    this.ClearCartSessionState();
                    _cartAggregate = await GetAggregatedCartAsync();
                }
                catch (Exception ex)
                {
                    // Failures on the empty-cart path are only logged and not rethrown.
                    _logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Invalidates tokens on the access, product, account and cart clients. The cached
        /// aggregate is left unchanged.
        /// </summary>
        public void ClearCartSessionState()
        {
            _client.AccessManagementClient.InvalidateTokens();
            _client.ProductClient.InvalidateTokens();
            _client.AccountManagementClient.InvalidateTokens();
            _client.CartClient.InvalidateTokens();
        }

        public async Task<CartAggregate> DeleteProductAsync(string id)
        {
            await _client.CartClient.DeleteProductAsync(id);
            return await GetAggregatedCartAsync(false);
        }

        public async Task<CartAggregate> RemovePaymentMethodAsync(string paymentMethodId)
        {
            await _client.CartClient.RemovePaymentMethodAsync(paymentMethodId);
            return await GetAggregatedCartAsync(false);
        }

        public async Task<CartAggregate> AddExistingPaymentMethodAsync(string id)
        {
            await _client.CartClient.AddExistingPaymentMethodAsync(id);
            return await GetAggregatedCartAsync(false);
        }

        public Task<string> GetPayPalUrlAsync()
        {
            return _client.CartClient.GetPayPalUrlAsync();
        }

        public async Task<CartAggregate> SendPayPaylUrlAsync(PayPalRequest payPalRequst)
        {
            await _client.CartClient.SendPayPalUrlAsync(payPalRequst);
            return await GetAggregatedCartAsync(false);
        }

        public Task<OrderSummary> PlaceApplePayOrderAsync(Cart cart, PaymentMethod paymentMethod, ShippingAddrress shippingAddrress, string cameFrom)
        {
            return _client.CartClient.PlaceApplePayOrderAsync(cart, paymentMethod, shippingAddrress, cameFrom);
        }
    }
}
