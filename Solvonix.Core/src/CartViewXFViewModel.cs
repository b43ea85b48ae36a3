/*
 * Drives the cart screen. It loads a CartAggregate from CartService, stores it, and rebuilds a
 * flat list of cell view models that the screen binds to. Cell callbacks and commands (quantity,
 * remove, save for later, add back, promo codes, rewards, Rx edits, store change, cadence) call
 * the service. Most of them pass the returned aggregate to RefreshViewAsync, which stores it,
 * rebuilds ListItems and publishes CartRefreshedMessage. Messenger subscriptions made in the
 * constructor feed outside cart, cadence and store changes into that same path. Checkout branches
 * on login state, repeat-delivery items and the cart's ApplePayRequiresInfo flag, leading to
 * login, checkout or the Apple Pay sheet.
 */
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Polly.Retry;
using Humanizer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Solvonix.SAL;
using Solvonix.DataObjects;
using Solvonix.Core.Resources.Localization;
using Device = Xamarin.Forms.Device;

namespace Solvonix.Core
{
	public class CartViewXFViewModel : BaseListViewModel, IMultipleSubscribers
    {
        #region Statics 

        /// <summary>
        /// Holiday shipping terms page that DoShowWebViewWidget opens in a
        /// TermsAndConditionsViewModel titled "Holiday Shipping Terms".
        /// </summary>
        private const string DefaultHolidayShippingWebUrl = @"https://www.store.example/holiday-shipping-terms";

        #endregion

        #region Instance Variables 

        private IMvxCommand _cancelCommand;
        private IMvxCommand _shopCommand;
        private IMvxCommand<string> _onProductListingSelectedCommand;
        private IMvxCommand _secureCheckoutCommand;
        private IMvxCommand _addItBackCommand;

        private IMvxCommand _changeBopusStoreCommand;

        private IMvxCommand _showHolidayDeliveryTermsCommand;

        /// <summary>
        /// While false, LoadPalsRewards shows at most five reward cells plus an expand cell.
        /// ExpandPalsRewards and ApplyAllPalsRewards set it true, and nothing in this class sets it
        /// back.
        /// </summary>
        private bool _showAllPalsOffers = false;

        /// <summary>
        /// Set by RemoveCartItem before the delete call and read by UpdateListItemsAsync to add an
        /// "add it back" cell. Only a successful AddBackToCart clears it, and each later removal
        /// replaces it, so only the most recent removal can be restored.
        /// </summary>
        private InCartProduct _lastItemRemovedFromCart;

        /// <summary>
        /// Latest aggregate, replaced on every RefreshViewAsync; _currentCart and Cart read through
        /// it and are null until the first refresh stores one.
        /// </summary>
        private CartAggregate _cartAggregate = null;
        private RxInfoStore _rxInfoStore;

        private bool _isEmptyCartViewShowing;

        private bool _canCheckout;

        private bool _isApplePayButtonVisible;

        /// <summary>
        /// Each command is created on first read and cached in its backing field, so bindings
        /// always receive the same instance.
        /// </summary>
        public IMvxCommand CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new MvxCommand(DoCancel)); }
        }

        public IMvxCommand ShopCommand
        {
            get { return _shopCommand ?? (_shopCommand = new MvxAsyncCommand(DoShowProducts)); }
        }

        public IMvxCommand<string> OnProductListingSelectedCommand
        {
            get { return _onProductListingSelectedCommand ?? (_onProductListingSelectedCommand = new MvxAsyncCommand<string>(OnListingSelected)); }
        }


        public IMvxCommand SecureCheckoutCommand
        {
            get { return _secureCheckoutCommand ?? (_secureCheckoutCommand = new MvxCommand(OnCheckoutButtonClicked)); }
        }

        public IMvxCommand AddBackCommand
        {
            get { return _addItBackCommand ?? (_addItBackCommand = new MvxAsyncCommand(AddBackToCart)); }
        }

        public IMvxCommand ChangeBopusStoreCommand
        {
            // Built with a string parameter: the executing cell supplies the product SKU that
            // DoChangeBopusStore hands to the store locator.
            get { return _changeBopusStoreCommand ?? (_changeBopusStoreCommand = new MvxAsyncCommand<string>(DoChangeBopusStore)); }
        }

        public IMvxCommand ShowHolidayDeliveryTermsCommand
        {
            get { return _showHolidayDeliveryTermsCommand ?? (_showHolidayDeliveryTermsCommand = new MvxAsyncCommand(DoShowWebViewWidget)); }
        }

        /// <summary>
        /// Assigned once in the constructor rather than created lazily like the other commands.
        /// </summary>
        public ICommand PayWithAppleCommand { get; private set; }

        public override bool HandleSelection { get { return true; } }

        /// <summary>
        /// Each read builds a new policy from RequestPolicyHelper with 3 as its argument.
        /// </summary>
        protected override AsyncRetryPolicy Policy { get { return RequestPolicyHelper.Retry(3); } }

        public string RemovedFromCartText
        {
            get
            {
                return strings.was_removed_from_your_cart;
            }
        }

        public string AddItBackText
        {
            get
            {
                return strings.add_it_back;
            }
        }

        #endregion

        /// <summary>
        /// Null until RefreshViewAsync has stored an aggregate; DoPayWithAppeAsync,
        /// DoPlaceOrderAsync and the personalization flows dereference it directly.
        /// </summary>
        private Cart _currentCart => _cartAggregate?.Cart;

        public Cart Cart => _currentCart;

        public bool IsEmptyCartViewShowing
        {
            get { return _isEmptyCartViewShowing; }
            set { SetProperty(ref _isEmptyCartViewShowing, value); }
        }

        public bool CanCheckout
        {
            get { return _canCheckout; }
            set { SetProperty(ref _canCheckout, value); }
        }

        public bool IsApplePayButtonVisible
        {
            get { return _isApplePayButtonVisible; }
            set { SetProperty(ref _isApplePayButtonVisible, value); }
        }

        public CartViewXFViewModel(IAggregatedServices aggregatedServices, RxInfoStore rxInfoStore) : base(aggregatedServices)
        {
            ViewTitle = strings.Cart.ToTitleCase();

            _rxInfoStore = rxInfoStore;

            // All three handlers end in RefreshViewAsync, either directly or through
            // UpdateCartQuantityAsync, so outside changes rebuild this list.
            SubscribeForMessage<CartItemRepeatCadenceChangedMessage>(OnRepeatCadenceChanged, true, true);

            SubscribeForMessage<CartChangedMessage>(CartChanged, false);

            SubscribeForMessage<BopusStoreChangedMessage>(BopusStoreChanged, false);

            PayWithAppleCommand = new MvxAsyncCommand(DoPayWithAppeAsync);
        }

        /// <summary>
        /// Decision table: a logged-in user goes to checkout in Apple Pay mode when the cart needs
        /// more info, otherwise straight to the pay sheet. A guest with repeat-delivery items must
        /// log in first, and ShowLogin then opens the sheet on success. Other guests follow the
        /// same info-required check as logged-in users.
        /// </summary>
        private async Task DoPayWithAppeAsync()
        {
            if (AccountService.IsUserLoggedIn)
            {
                if (_currentCart.ApplePayRequiresInfo)
                {
                    await ShowCheckout(true);
                    return;
                }

                ShowApplePay();
                return;
            }
            else
            {
                if (CartHasRepeatDeliveryItems())
                {
                    await ShowLogin(isApplePay: true);
                    return;
                }

                if (_currentCart.ApplePayRequiresInfo)
                {
                    await ShowCheckout(true);
                    return;
                }

                ShowApplePay();
            }
        }

        private void ShowApplePay()
        {
            var applePayService = Mvx.IoCProvider.Resolve<IApplePayService>();
            // The sheet gets a delegate that reads _currentCart when invoked, not a snapshot.
            // CompleteApplePayment is the callback that receives the payment blob and the two
            // addresses.
            applePayService.ShowPaySheet(() => _currentCart, CompleteApplePayment, true);
        }

        private Task CompleteApplePayment(string applePayBlob, ShippingAddrress shippingAddress, Address billingAddress)
        {
            // Exchanges the blob for payment tokens, then places the order, all inside one
            // GetFromApi call.
            return GetFromApi(async () =>
            {
                var token = await PaymentService.GetTokensForAuthenticatedPaymentDataAsync(applePayBlob);

                await DoPlaceOrderAsync(token, shippingAddress, billingAddress);
            });
        }

        /// <summary>
        /// Places the order, then navigates to confirmation, records the checkout with the tracking
        /// service and starts a background cart reload, in that order.
        /// </summary>
        private async Task DoPlaceOrderAsync(GetTokensForAuthenticatedPaymentDataResponse token, ShippingAddrress shippingAddress, Address billingAddress)
        {
            if (AccountService.IsUserLoggedIn)
            {
                var accountResp = await AccountService.GetUserAccountAsync();
                // The account email overwrites both addresses only for a logged-in user with a
                // non-empty email; otherwise the addresses keep what the pay sheet supplied.
                if (!string.IsNullOrEmpty(accountResp.Email))
                {
                    shippingAddress.Email = accountResp.Email;
                    billingAddress.Email = accountResp.Email;
                }
            }

            // The card type is lowercased only for the "visa" check. Any other name goes to
            // Enum.Parse as is and must match a PaymentMethodType member exactly, or Parse throws.
            // For example "Visa" becomes VISA, while "MasterCard" is parsed verbatim. Only the
            // first token in the list is used.
            var payment = new PaymentMethod
            {
                FullName = billingAddress.Name.FullName,
                Expiration = GetExpirationFromString(token.ExpirationDate),
                PaymentMethodType = token.CardType.Name.ToLower() == "visa" ? PaymentMethodType.VISA : Enum.Parse<PaymentMethodType>(token.CardType.Name),
                Mask = token.AccountNumberLastFour,
                Token = new Token
                {
                    Account = token.Tokens.First().TokenValue,
                    Type = token.Tokens.First().TokenType
                },
                Address = billingAddress,
                IsApplePay = true,
                CvvRespCode = "false",
                AvsRespCode = string.Empty,
            };

            var summary = await CartService.PlaceApplePayOrderAsync(_currentCart, payment, shippingAddress, "cart");

            // The first offer with CONFIRMATION position, or null when there is none or when
            // GetOffersAsync returns null.
            var offer = (await ContentService.GetOffersAsync())?.Where(x => x.Position == OfferPosition.CONFIRMATION)?.FirstOrDefault();

            var orderSummary = new OrderSummaryParameter(summary, summary.PromoCodesApplied, false);

            // A CREATE_USER offer is dropped for a logged-in user; curbside and same-day flags
            // come from the cart that was just ordered.
            var confirmSetup = new CartConfirmationParameter
            {
                OrderSummaryParameter = orderSummary,
                Offer = offer?.AppAction == OfferAppAction.CREATE_USER && AccountService.IsUserLoggedIn ? null : offer,
                WasCurbsideCheckout = _currentCart.BopusPickupPerson != null && _currentCart.BopusPickupPerson.CurbsideBopusOrder,
                HasSameDayOrders = _currentCart.HasSameDayDeliveryProducts
            };
            await NavigationService.Navigate<CartConfirmationParameter>(typeof(CheckoutConfirmationViewModel), confirmSetup);

            // Tracking reads shipments and promo codes from _currentCart, which this method has
            // not reloaded since placing the order.
            var list = _currentCart.Shipments;
            BranchEventTrackingService.TrackCheckout(AccountService.UserEmail, AccountService.UserPals,
                    summary.OrderConfirmationNumber, summary.Subtotal, summary.Taxes, summary.Shipping,
                    _currentCart.PromoCodesApplied?.Select(x => x.Code).ToList(), list, _currentCart.BopusPickupPerson?.CurbsideBopusOrder ?? false);

            // Reloads the cart on a thread-pool task without awaiting. Failures are logged, and
            // the returned aggregate is discarded here, so this call alone does not rebuild the
            // list.
            _ = Task.Run(async () => { try { await CartService.GetCartAsync(); } catch (Exception e) { Logger.Error(e, nameof(DoPlaceOrderAsync)); } });
        }

        /// <summary>
        /// Expects MMYYYY: characters 0–1 parse as the month and 2–5 as the year, giving the first
        /// day of that month. Null or empty input returns DateTime.MinValue. Shorter or non-numeric
        /// input throws from Substring, int.Parse or the DateTime constructor.
        /// </summary>
        private DateTime GetExpirationFromString(string expirationDate)
        {
            if (string.IsNullOrEmpty(expirationDate))
            {
                return DateTime.MinValue;
            }

            var month = int.Parse(expirationDate.Substring(0, 2));
            var year = int.Parse(expirationDate.Substring(2, 4));
            return new DateTime(year, month, 1);

        }

        /// <summary>
        /// Lets a view react after each rebuild, since RefreshViewAsync publishes
        /// CartRefreshedMessage once ListItems has been replaced.
        /// </summary>
        public void SubscribeForCartRefresh(Action<CartRefreshedMessage> onCartRefreshed)
        {
            SubscribeForMessage<CartRefreshedMessage>(onCartRefreshed);
        }

        /// <summary>
        /// Ignores messages without a parameter. Otherwise it sends the item's order item id and
        /// filled options to the cadence endpoint and rebuilds from the returned cart.
        /// </summary>
        async private void OnRepeatCadenceChanged(CartItemRepeatCadenceChangedMessage obj)
        {
            if (obj?.Parameter == null)
                return;

            await GetFromApi(async () =>
            {
                var item = obj.Parameter;

                var cart = await CartService.UpdateRdCadenceAsync(item.OrderItemId, item.PurchasingOptionsFilled);

                await RefreshViewAsync(cart);
            });
        }

        /// <summary>
        /// A message whose Parameter is null makes RefreshViewAsync fetch the cart from the service
        /// instead.
        /// </summary>
        protected async void CartChanged(CartChangedMessage obj)
        {
            await RefreshViewAsync(obj.Parameter);
        }

        public override void Dispose()
        {
        }

        /// <summary>
        /// Finds the first cart cell whose filled option FieldId is "PickUpInStore"
        /// (case-insensitive) and whose SKU equals the message's BopusProductSku. It then stores
        /// the new store id and re-posts the quantity with that id, which refreshes the list. The
        /// update is not awaited.
        /// </summary>
        private void BopusStoreChanged(BopusStoreChangedMessage message)
        {
            var store = message?.Parameter;

            if (store == null)
                return;

            var cartItem = ListItems?
                .OfType<CartItemCellViewModel>()?
                .Where(i => (i.Model?.PurchasingOptionsFilled?.FieldId?.Equals("PickUpInStore", StringComparison.OrdinalIgnoreCase)).GetValueOrDefault(false))?
                .Where(i => i.Model?.Sku == store.BopusProductSku)
                .Select(i => i.Model)
                .FirstOrDefault();

            if (cartItem != null)
            {
                cartItem.StoreId = store.Id;
                _ = UpdateCartQuantityAsync(cartItem, store.Id);
            }
        }

        /// <summary>
        /// A reload always fetches a fresh cart because no aggregate is passed.
        /// </summary>
        protected override Task ReloadDataAsync()
        {
            return RefreshViewAsync();
        }

        public override void Start()
        {
            base.Start();

            // Starts the first load without awaiting, so the list fills in once the fetch
            // finishes.
            _ = RefreshViewAsync();
        }

        private void DoCancel()
        {
            try
            {
                EventTimingService.StartTimingEvent("Cancel Cart Action");

                Close();
            }
            finally
            {
                EventTimingService.StopTimingEvent("Cancel Cart Action");
            }
        }

        protected override Task DoSignIn()
        {
            // The task is returned rather than awaited, so the finally block stops the timer as
            // soon as Navigate hands back its task, before navigation completes. The other timed
            // navigation helpers behave the same way.
            try
            {
                EventTimingService.StartTimingEvent("Navigate Cart -> Sign In Action");

                return NavigationService.Navigate<LoginParameter>(typeof(LoginViewModel), new LoginParameter(LoginSource.Cart));
            }
            finally
            {
                EventTimingService.StopTimingEvent("Navigate Cart -> Sign In Action");
            }
        }

        /// <summary>
        /// Refreshes the cart view.
        /// </summary>
        public Task RefreshViewAsync(CartAggregate cartAggregate = null)
        {
            // The second lambda re-invokes this method with the captured parameter. After a fetch
            // has assigned it, a retry therefore reuses the fetched aggregate instead of fetching
            // again. _cartAggregate must be assigned before UpdateListItemsAsync and
            // UpdateCompleteCareAnalytics, because both read it.
            return GetFromApi(async () =>
            {
                try
                {
                    EventTimingService.StartTimingEvent("Cart View Model Load");

                    if (cartAggregate == null)
                    {
                        cartAggregate = await CartService.GetCartAsync();
                    }

                    _cartAggregate = cartAggregate;
                    await UpdateListItemsAsync(_cartAggregate);
                    Messenger.Publish(new CartRefreshedMessage(this));

                    UpdateCompleteCareAnalytics();
                }
                finally
                {
                    EventTimingService.StopTimingEvent("Cart View Model Load");
                }
            }, () => RefreshViewAsync(cartAggregate));
        }

        /// <summary>
        /// Updates the complete care analytics.
        /// </summary>
        /// <remarks>
        /// This handles scenarios where a user adds/removes
        /// items from the cart by other means than clicking Complete.
        /// </remarks>
        private void UpdateCompleteCareAnalytics()
        {
            // Assumes _cartAggregate is set, as RefreshViewAsync assigns it before calling here.
            var analytics = Settings.CompleteCareCheckoutAnalytics;

            if (analytics == null)
                return;

            // Only do update stuff when Products are incoming
            if ((analytics.Products?.Count() ?? 0) == 0)
                return;

            // Get all of the productIds in the cart
            var products = _cartAggregate.Cart?.Shipments?
                .SelectMany(s => s?.Products?.Where(p => p != null))?
                .AsEnumerable();

            if (products is null)
                return;

            // For all of the product ids that are stored within the analytics that have not been
            // found, remove them.  This will handle the case where a user adds complete care to cart,
            // clicks complete care from OrderConfirmation, navigates back to cart without removing complete care
            // item from cart, adds another product to cart.
            for (var i = analytics.Products.Count - 1; i >= 0; i--)
            {
                // Is the productId from analytics found within the cart?
                if (!products.Any(p => p.Id == analytics.Products[i]?.ProductId))
                {
                    analytics.Products.RemoveAt(i);
                }
            }

            // Writes the object back so the setting holds the pruned list; this happens even when
            // nothing was removed.
            Settings.CompleteCareCheckoutAnalytics = analytics;
        }

        /// <summary>
        /// Updates the list items async.
        /// </summary>
        private Task UpdateListItemsAsync(CartAggregate cartResp)
        {
            // Builds a new collection and assigns ListItems once, so the screen swaps the whole
            // list. Emptiness is judged by CartService.CartCount, not by cartResp. The empty
            // layout is the empty cell, then saved items, then the add-back cell. The filled
            // layout is banner, item header and items, add-back, saved items, promo entry and
            // codes, rewards, terms, order summary, then recommendations.
            return GetFromApi(async () => {

                var newItems = new MvxObservableCollection<BaseCellViewModel>();

                bool itemRemoved = _lastItemRemovedFromCart != null;
                // Starts true and is lowered below for an empty cart or a restricted cart.
                CanCheckout = true;

                if (CartService.CartCount <= 0)
                {
                    CanCheckout = false;
                    newItems.Add(new EmptyCartCellViewModel(ShopCommand));
                    IsEmptyCartViewShowing = true;
                    LoadSavedItems(cartResp, newItems);

                    if (itemRemoved)
                    {
                        newItems.Add(new AddItemBackCellViewModel(_lastItemRemovedFromCart.Name, AddBackCommand));
                    }
                }
                else
                {
                    IsEmptyCartViewShowing = false;
                    LoadBanner(cartResp, newItems);

                    // Runs synchronously despite its name; it fills the item cells before the
                    // add-back cell is appended.
                    LoadCartItemsAsync(cartResp, newItems);

                    if (itemRemoved)
                    {
                        newItems.Add(new AddItemBackCellViewModel(_lastItemRemovedFromCart.Name, AddBackCommand));
                    }

                    LoadSavedItems(cartResp, newItems);

                    LoadPromoCodes(cartResp, newItems);

                    // Awaited so the reward cells land before terms and summary in the list order.
                    await LoadPalsRewards(cartResp, newItems);

                    LoadTermsAndConditions(cartResp, newItems);

                    LoadOrderSummary(cartResp, newItems);

                    await LoadReccommendedProducts(cartResp, newItems);
                }

                ListItems = newItems;


                // The property pattern matches only when the aggregate and its Cart are non-null.
                // A restricted cart blocks checkout and shows an alert naming the first restricted
                // product, or a generic phrase when none is found.
                if (_cartAggregate is { Cart: { } cart } && cart.IsCartRestricted())
                {
                    CanCheckout = false;

                    var firstRestrictedProduct = _cartAggregate.Cart?.GetFirstRestrictedProduct();

                    var errorMessage = $"We're sorry, but {firstRestrictedProduct?.Name ?? "at least one product"} cannot be shipped to the selected address.  Please remove the product or update your shipping address.";

                    UserDialogs.Alert(new AlertConfig
                    {
                        Message = errorMessage,
                        Title = "Ruh-oh!"
                    });
                }

                // A missing aggregate or cart hides the button.
                IsApplePayButtonVisible = cartResp?.Cart?.ShowApplePayButton ?? false;
            });
        }

        /// <summary>
        /// The header uses the service count, pluralised only above 1: a count of 1 gives "1 item"
        /// and 3 gives "3 items". Sequence numbers continue across shipments: two shipments holding
        /// 2 and 1 products get 1, 2, 3. They are written onto the products themselves.
        /// </summary>
        private void LoadCartItemsAsync(CartAggregate cartResp, MvxObservableCollection<BaseCellViewModel> newItems)
        {
            int cartProductSequence = 1;

            newItems.Add(new ItemsHeaderViewModel($"{CartService.CartCount} item{(CartService.CartCount > 1 ? "s" : "")}"));

            foreach (var shipment in cartResp.Cart.Shipments)
            {
                foreach (var itemProduct in shipment.Products)
                {
                    // Implement the BOPUS
                    var store = cartResp.Cart.StoreInfo;

                    // Stays null when the product has no holiday message, so the cell can tell "no
                    // message" apart from the alert flag.
                    bool? showPromotionalMsg = null;

                    string holidayDeliveryText = null;
                    if (itemProduct.HasHolidayDeliveryMessage)
                    {
                        showPromotionalMsg = itemProduct.IsAlertHolidayDeliveryMessage();
                        holidayDeliveryText = itemProduct.HolidayDeliveryText;
                    }

                    //MUST notify that we no longer support Editing personalization options for RX, since the RX question can change whilst in cart
                    bool buyBtnEnabled = SetEditPersonalizationButtonState(itemProduct);

                    itemProduct.CartProductSequence = cartProductSequence++;

                    newItems.Add(new CartItemCellViewModel(itemProduct, SaveForLater, UpdateCartQuantityAsync, RemoveCartItem, ShowRepeatCadence, buyBtnEnabled, ShowPersonalizationOptions,
                                                        holidayDeliveryText, showPromotionalMsg, ShowHolidayDeliveryTermsCommand, ChangeBopusStoreCommand, store));
                }
            }
        }

        /// <summary>
        /// Rx products get false and every other product gets true; the result is passed to the
        /// cell as its buy-button state.
        /// </summary>
        private bool SetEditPersonalizationButtonState(InCartProduct item)
        {
            if (!item.HasRxOptions)
                return true;

            return false;
        }

        /// <summary>
        /// Forwards unchanged to UpdateCartQuantityAsync.
        /// </summary>
        private Task UpdateQuantityAsync(InCartProduct product, int? bopusStoreId)
        {
            return UpdateCartQuantityAsync(product, bopusStoreId);
        }

        /// <summary>
        /// Sends the product with an optional store id. Cell callbacks pass their own value and
        /// BopusStoreChanged passes the newly chosen store. The list is then rebuilt from the
        /// returned cart.
        /// </summary>
        private Task UpdateCartQuantityAsync(InCartProduct product, int? bopusStoreId)
        {
            return GetFromApi(async () =>
            {
                var cart = await CartService.UpdateQuantityAsync(product, bopusStoreId);

                await RefreshViewAsync(cart);
            });
        }

        /// <summary>
        /// For Rx products the info is chosen in order: the stored entry for the product SKU, then
        /// one built from the in-cart RxInfo, then a bare one holding only the product. A non-null
        /// result from the Rx screen is applied by HandleRxChanges. Other products open the
        /// personalization editor with the current cart id.
        /// </summary>
        private Task ShowPersonalizationOptions(InCartProduct inCartProduct)
        {
            return GetFromApi(async () => {

                try
                { 
                    EventTimingService.StartTimingEvent("Display Personalization Options Action");

                    var product = await ProductService.GetProductByIdAsync(inCartProduct.Sku);

                    if (inCartProduct.HasRxOptions)
                    {
                        RxInfoParameter rxInfo = await _rxInfoStore.GetById(product.ProductSKU);
                        // Stored pets are converted with ParseApiValues before editing;
                        // HandleRxChanges calls SetApiValues before upserting, so the store keeps
                        // the API form.
                        rxInfo?.Pet?.ParseApiValues();

                        if (rxInfo == null && inCartProduct.RxInfo != null)
                        {
                            rxInfo = new RxInfoParameter()
                            {
                                Clinic = inCartProduct.RxInfo.Clinic,
                                Pet = inCartProduct.RxInfo.Pet,
                                Product = product,
                                Veterinarian = inCartProduct.RxInfo.Veterinarian,
                            };
                        }

                        if (rxInfo == null)
                        {
                            rxInfo = new RxInfoParameter { Product = product };
                        }

                        var inspectResult = await NavigationService.Navigate<RxInfoMainViewModel, RxInfoParameter, RxInfoParameter>(rxInfo).ConfigureAwait(true);

                        if (inspectResult != null)
                        {
                            await HandleRxChanges(inspectResult);
                        }
                    }
                    else
                    {
                        await NavigationService.Navigate<PersonalizationParameter>(typeof(EditPersonalizationOptionsViewModel),
                                                                               new PersonalizationParameter { Product = product, InCartProduct = inCartProduct, CartId = _currentCart.Id });
                    }
                }
                finally
                {
                    EventTimingService.StopTimingEvent("Display Personalization Options Action");
                }
            }, () => ShowPersonalizationOptions(inCartProduct), true, "", true);
        }

        /// <summary>
        /// A found store is published as BopusStoreChangedMessage, which this class handles in
        /// BopusStoreChanged to re-post the quantity with that store. A null store publishes
        /// nothing.
        /// </summary>
        private Task GetBopusStore(int storeId, string bopusSku)
        {
            return GetFromApi(async () =>
            {
                var store = await EngagementService.GetStoreAsync(storeId, bopusSku);
                if (store != null)
                {
                    Messenger.Publish<BopusStoreChangedMessage>(new BopusStoreChangedMessage(this, store));
                }
            }, () => GetBopusStore(storeId, bopusSku), true, "", true);
        }

        /// <summary>
        /// Builds cadence choices from the product's "repeat-delivery" purchasing option. It
        /// preselects the one matching the in-cart selection only when FieldId is non-empty and a
        /// selected option exists. The navigation result is discarded.
        /// </summary>
        private Task ShowRepeatCadence(InCartProduct inCartProduct)
        {
            return GetFromApi(async () =>
            {
                try
                {
                    EventTimingService.StartTimingEvent("Cart Display RD Repeat Cadence Action");

                    var product = await ProductService.GetProductByIdAsync(inCartProduct.Sku);

                    var purchasingOptions = product?.PurchasingOptions?.FirstOrDefault(p => p.Id == "repeat-delivery");

                    // Culled the StaticDataService down to only supporting Facet options.  Now, if we need to RepeatCadence
                    // we must populate this information ourselves.
                    var cadenceOptions = purchasingOptions?.RepeatDeliveryOptions?.FieldOptions?.Select(x => new StaticDataObject() { Text = x.Name, Id = x.Id });

                    // Select the selected Cadence Id if it is available, to pass to the RepeatCadenceViewModel
                    var inCartProductPurchasingOptions = inCartProduct?.PurchasingOptionsFilled;

                    StaticDataObject cadenceOptionSelected = null;

                    if (!string.IsNullOrEmpty(inCartProductPurchasingOptions?.FieldId))
                    {
                        if (inCartProductPurchasingOptions?.FieldOptionSelectedId != null)
                        {
                            cadenceOptionSelected = cadenceOptions.FirstOrDefault(x => x.Id == inCartProductPurchasingOptions.FieldOptionSelectedId.Id);
                        }
                    }


                    _ = await NavigationService.Navigate<StaticDataSelectionListViewModel.StaticDataSelectionModel>(typeof(RepeatCadenceViewModel),
                                                                               new StaticDataSelectionListViewModel.StaticDataSelectionModel(StaticDataSelectionListViewModel.StaticDataSelectionType.RepeatCadence, cadenceOptions.ToList(), cadenceOptionSelected, inCartProduct, purchasingOption: product.PurchasingOptions)).ConfigureAwait(true);
                }
                finally
                {
                    EventTimingService.StopTimingEvent("Cart Display RD Repeat Cadence Action");
                }
            }, () => ShowRepeatCadence(inCartProduct), true, "", true);
        }

        private Task DoShowProducts()
        {
            return DoShowProducts(null);
        }

        /// <summary>
        /// Switches to the Shop tab; a null event name falls back to the default timing label for
        /// both start and stop.
        /// </summary>
        private Task DoShowProducts(string eventName)
        {
            try
            {
                EventTimingService.StartTimingEvent(eventName ?? "Navigate Cart -> Shop Action");

                return NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ShopViewModel)));
            }
            finally
            {
                EventTimingService.StopTimingEvent(eventName ?? "Navigate Cart -> Shop Action");
            }
        }

        // helper methods 

        private void SetRdFieldOptionNameIfNeeded(FieldOption option)
        {
            if (option == null)
                return;
            
            if (String.IsNullOrEmpty(option.Id))
                return;

            var item = SolvonixStaticDataService.StaticData.ListOfRepeatDeliveryCadences.Where(x => x.Id.Equals(option.Id, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();

            if (item != null)
            {
                option.Name = item.Text;
            }
        }

        /// <summary>
        /// With a remembered item it fixes the cadence name, re-adds the item, vibrates for 100 ms
        /// and shows a success overlay. The field is cleared before the refresh so the rebuilt list
        /// drops the add-back cell. Without a remembered item it simply refetches.
        /// </summary>
        private Task AddBackToCart()
        {
            return GetFromApi(async () =>
            {
                if (_lastItemRemovedFromCart != null)
                {
                    // Added this because repeat delivery set to +1-week is coming in old format
                    if (_lastItemRemovedFromCart.PurchasingOptionsFilled != null)
                    {
                        SetRdFieldOptionNameIfNeeded(_lastItemRemovedFromCart.PurchasingOptionsFilled?.FieldOptionSelectedId);
                    }

                    var cart = await CartService.AddItemToCartAsync(_lastItemRemovedFromCart);

                    Vibration.Vibrate(TimeSpan.FromMilliseconds(100));
                    Mvx.IoCProvider.Resolve<ICustomOverlay>().ShowSuccessWithTextUnderneath(strings.added_to_cart);

                    _lastItemRemovedFromCart = null;

                    await RefreshViewAsync(cart);

                }
                else
                {
                    await RefreshViewAsync();
                }
            }, async () => await AddBackToCart());
        }

        /// <summary>
        /// Moves the product to saved items on the server and rebuilds from the returned cart; the
        /// retry lambda re-runs the whole method.
        /// </summary>
        private Task SaveForLater(InCartProduct product)
        {
            return GetFromApi(async () =>
            {
                var cartResult = await CartService.AddSavedProductAsync(product);
                await RefreshViewAsync(cartResult);

            }, async () => await SaveForLater(product));
        }

        private Task RemoveCartItem(InCartProduct product)
        {
            return GetFromApi(async () =>
            {
                // Set before the delete so the refresh below adds the add-back cell. It remains
                // set even if the delete fails.
                _lastItemRemovedFromCart = product;

                var cartResult = await CartService.DeleteProductAsync(product.OrderItemId);

                await RefreshViewAsync(cartResult);

            }, () => RemoveCartItem(product));
        }

        /// <summary>
        /// Rebuilds from the current aggregate without refetching; the returned task is not
        /// awaited.
        /// </summary>
        private void ExpandPalsRewards()
        {
            _showAllPalsOffers = true;
            RefreshViewAsync(_cartAggregate);
        }

        private Task UpdatePalsReward(PalsRewardOfferRedeemable offer, bool apply)
        {

            // The tracking event is posted only when applying a nutrition bonus. It is sent before
            // the API call, whatever that call's outcome, and is not awaited. A retry through the
            // lambda re-enters this method and posts it again.
            if (offer.IsNutritionBonus && apply)
            {
                var dic = new Dictionary<string, string>
                {
                    { "Came From", "Cart" }
                };

                TrackingService.PostTrackingEventAsync("applied-to-cart", dic);
            }

            return GetFromApi(async () =>
            {
                CartAggregate cart;
                if (apply)
                {
                    cart = await CartService.ApplyPalsRewardAsync(offer.Id);
                }
                else
                {
                    cart = await CartService.RemovePalsRewardAsync(offer.Id);
                }
                await RefreshViewAsync(cart);
            }, async () => await UpdatePalsReward(offer, apply));
        }

        private Task ApplyAllPalsRewards(string[] rewardIds)
        {
            // Set before the call so the refreshed list shows every reward, not just the first
            // five.
            _showAllPalsOffers = true;
            return GetFromApi(async () =>
            {
                var cart = await CartService.ApplyPalsRewardsAsync(rewardIds);
                await RefreshViewAsync(cart);
            }, async () => await ApplyAllPalsRewards(rewardIds));
        }

        private void LoadSavedItems(CartAggregate cartResp, MvxObservableCollection<BaseCellViewModel> newItems)
        {
            // All saved products go into one cell, added only when the list is non-empty.
            if (cartResp != null && cartResp.SavedProducts != null && cartResp.SavedProducts.Any())
            {
                newItems.Add(new SavedItemCellViewModel(cartResp.SavedProducts));
            }
        }

        /// <summary>
        /// Both the entry cell and the applied-code cells require at least one shipment. Only codes
        /// with DisplayInCart get a cell.
        /// </summary>
        private void LoadPromoCodes(CartAggregate cartResp, MvxObservableCollection<BaseCellViewModel> newItems)
        {
            if (HasShipments(cartResp))
            {
                newItems.Add(new PromoCodeEntryCellViewModel(ApplyPromoCodeAsync));
            }

            if (HasShipments(cartResp))
            {
                if (cartResp.Cart?.PromoCodesApplied != null && cartResp.Cart.PromoCodesApplied.Any())
                {
                    foreach (var promoCode in cartResp.Cart.PromoCodesApplied.Where(x => x.DisplayInCart))
                    {
                        newItems.Add(new PromoCodeCellViewModel(promoCode));
                    }
                }
            }
        }

        /// <summary>
        /// Runs only for a logged-in user with a cart that has shipments. The fetched offers are
        /// written onto the cart object itself before cells are built.
        /// </summary>
        private async Task LoadPalsRewards(CartAggregate cartResp, MvxObservableCollection<BaseCellViewModel> newItems)
        {
            if (cartResp != null && cartResp.Cart != null)
            {
                if (HasShipments(cartResp))
                {
                    if (AccountService.IsUserLoggedIn)
                    {
                         await GetFromApi(async () => { 
                            cartResp.Cart.PalsRewardsOffersAvailable = ( await AccountService.GetPalsRewardsOffersAsync());

                            var appliedExist = cartResp.Cart.PalsRewardsApplied != null && cartResp.Cart.PalsRewardsApplied.Any();
                            var availableExist = cartResp.Cart.PalsRewardsOffersAvailable != null && cartResp.Cart.PalsRewardsOffersAvailable.Any();

                            if (appliedExist || availableExist)
                            {
                                var offers = new List<RewardsCellViewModel>();

                                if (availableExist)
                                {
                                    foreach (var reward in cartResp.Cart.PalsRewardsOffersAvailable)
                                    {
                                        // Applied ids are lowercased with "pals" removed before
                                        // comparing to available ids as they stand, so applied
                                        // "PALS42" matches available "42". Matched offers are
                                        // skipped here and added later as applied cells.
                                        if (appliedExist && cartResp.Cart.PalsRewardsApplied.FirstOrDefault(x => x.Id.ToLowerInvariant().Replace("pals", "") == reward.Id) != null)
                                        {
                                            continue;
                                        }
                                        offers.Add(new RewardsCellViewModel(reward, true));
                                    }
                                }

                                var hasNutriBonus = cartResp.Cart.PalsRewardsOffersAvailable?.Any(x => x.IsNutritionBonus) == true;

                                var offersHaveElements = offers.Any();

                                // The header's apply-all flag is true only when unapplied offers
                                // exist and no available offer is a nutrition bonus.
                                newItems.Add(new RewardsHeaderViewCellModel(offersHaveElements && !hasNutriBonus));

                                var rewards = new List<RewardsCellViewModel>();

                                if (appliedExist)
                                {
                                    foreach (var applied in cartResp.Cart.PalsRewardsApplied)
                                    {
                                        var strippedAppliedId = applied.Id.ToLowerInvariant().Replace("pals", "");
                                        // An applied reward with no matching available offer
                                        // produces no cell.
                                        var reward = cartResp.Cart.PalsRewardsOffersAvailable.FirstOrDefault(r => r.Id == strippedAppliedId);
                                        if (reward != null)
                                            rewards.Add(new RewardsCellViewModel(reward, false));
                                    }
                                }

                                if (offersHaveElements)
                                {
                                    foreach (var reward in offers)
                                    {
                                        rewards.Add(reward);
                                    }
                                }

                                // Orders cells with CanApply false first, then nutrition bonuses,
                                // then ExpirationDate ascending.
                                rewards = rewards.OrderBy(x => !x.CanApply ? 0 : 1)
                                                 .ThenBy(x => x.IsNutritionBonus ? 0 : 1)
                                                 .ThenBy(x => x.ExpirationDate).ToList();

                                if (!_showAllPalsOffers)
                                {
                                    var countRewards = rewards.Count();
                                    // Caps at five when not expanded: seven rewards show the first
                                    // five plus an expand cell, while exactly five show all five
                                    // and no expand cell.
                                    var showAllElements = countRewards > 5 ? 5 : countRewards;
                                    for (int i = 0; i < showAllElements; i++)
                                    {
                                        newItems.Add(rewards[i]);
                                    }
                                    if (countRewards > 5)
                                        newItems.Add(new ExpandAllRewardsCellViewModel(ExpandPalsRewards));
                                }
                                else
                                {
                                    foreach (var reward in rewards)
                                    {
                                        newItems.Add(reward);
                                    }
                                }
                            }
                         }, showLoadingIndicator: false);
                    }
                }
            }
        }

        private void LoadTermsAndConditions(CartAggregate cartResp, MvxObservableCollection<BaseCellViewModel> newItems)
        {
            if (HasShipments(cartResp))
            {
                newItems.Add(new TermsAndConditionsCellViewModel());
            }
        }

        private void LoadOrderSummary(CartAggregate cartResp, MvxObservableCollection<BaseCellViewModel> newItems)
        {
            if (HasShipments(cartResp))
            {
                // The summary cell wraps the cart's OrderSummary and applied codes, with true as
                // the third argument, unlike the false used for the confirmation summary.
                newItems.Add(new ItemsHeaderViewModel(strings.order_summary.ToTitleCase()));

                newItems.Add(new CartOrderSummaryCellViewModel(new OrderSummaryParameter(cartResp?.Cart?.OrderSummary, cartResp?.Cart?.PromoCodesApplied, true)));
            }
        }

        private async Task LoadReccommendedProducts(CartAggregate cartResp, MvxObservableCollection<BaseCellViewModel> newItems)
        {
            try
            {
                // Only SALException is caught: it is tagged with the method name and logged, so
                // the list is still assigned without recommendations. Other exceptions propagate.
                List<ProductListing> productListings = await ProductService.GetRecomendedProductsAsync();

                if (productListings != null && productListings.Any())
                {
                    var cell = new ShopProductSliderCellViewModel(strings.your_pet_may_also_like, productListings, OnProductListingSelectedCommand);
                    newItems.Add(cell);
                }
            }
            catch (SALException apiEx)
            {
                apiEx.Data["method"] = "LoadReccommendedProducts";
                Logger.Error(apiEx);
            }
        }

        private Task OnListingSelected(string productId)
        {
            try
            {
                EventTimingService.StartTimingEvent("Navigate Cart -> PDP Action");

                // Opens the product page with ShownFromCart false even though it starts from the
                // cart.
                return NavigationService.Navigate<ProductDetailViewModel, ProductDetailSetup>(new ProductDetailSetup { Id = productId, ShownFromCart = false });
            }
            finally
            {
                EventTimingService.StopTimingEvent("Navigate Cart -> PDP Action");
            }
        }

        /// <summary>
        /// Finds the in-cart product whose Id equals the edited product's Id across all shipments.
        /// It stamps the pet ids, converts and upserts the Rx info, then posts rebuilt Rx options
        /// and refreshes. Nothing happens when no product matches.
        /// </summary>
        private Task HandleRxChanges(RxInfoParameter parameter)
        {
            if (parameter == null)
                return Task.CompletedTask;

            return GetFromApi(async () =>
            {
                var inCartProduct = _currentCart?.Shipments?.SelectMany(x => x.Products)?.Where(y => y.Id == parameter.Product.Id)?.FirstOrDefault();

                if (inCartProduct != null)
                {
                    inCartProduct.AppInternalPetId = parameter.Pet.Id;
                    inCartProduct.PgrPetId = parameter.Pet.PetReltioMasterId.ToString();
                    parameter.Pet?.SetApiValues();
                    await _rxInfoStore.UpsertAsync(parameter);

                    var cartResp = await CartService.UpdateCustomizationOptionsAsync(parameter.Product.Id, _currentCart.Id, inCartProduct.OrderItemId, CreateRxOptions(parameter), true, appInternalPetId: inCartProduct.AppInternalPetId, pgrPetId: inCartProduct.PgrPetId);
                    await RefreshViewAsync(cartResp);
                }
            });
        }

        /// <summary>
        /// One filled option per template field, with text from GetSelectTextRxOption and no
        /// selected option id.
        /// </summary>
        private List<ProductOptionFilled> CreateRxOptions(RxInfoParameter parameter)
        {
            var modelOptions = new List<ProductOptionFilled>();

            foreach (var item in parameter.Product.TemplateFields)
            {
                modelOptions.Add(new ProductOptionFilled
                {
                    FieldId = item.FieldId,
                    FieldName = item.FieldName,
                    FieldNameText = GetSelectTextRxOption(parameter, item),
                    FieldOptionSelectedId = null,
                    Required = item.Required,
                    FieldValidationRegex = item.FieldValidationRegex,
                    FieldErrorText = item.FieldErrorText,
                    InputType = item.InputType,
                });
            }

            return modelOptions;
        }

        /// <summary>
        /// Unknown field ids give an empty string. Birthday is formatted MM-dd-yyyy, and both
        /// Birthday.Value and WeightInLbs.Value throw when those values are null. Any gender other
        /// than Male yields "Female". The prescription field always returns fixed text.
        /// </summary>
        private string GetSelectTextRxOption(RxInfoParameter rxParameter, TemplateField item)
        {
            switch (item.FieldId)
            {
                case "rxMedicinePetName":
                    {
                        return rxParameter.Pet.Name;
                    }
                case "rxMedicinePetDateOfBirth":
                    {
                        return rxParameter.Pet.Birthday.Value.ToString("MM-dd-yyyy");
                    }
                case "rxMedicinePetWeight":
                    {
                        return rxParameter.Pet.WeightInLbs.Value.ToString();
                    }
                case "rxMedicineVetName":
                    {
                        return rxParameter.Veterinarian.FirstName;
                    }
                case "rxMedicineVetLastName":
                    {
                        return rxParameter.Veterinarian.LastName;
                    }
                case "rxMedicineVetCliName":
                    {
                        return rxParameter.Clinic.Name;
                    }
                case "rxMedicineVetPhNo":
                    {
                        return rxParameter.Clinic.Phone;
                    }
                case "rxMedicineVetFxNo":
                    {
                        return rxParameter.Veterinarian.FaxNumber;
                    }
                case "rxMedicinePetType":
                    {
                        return rxParameter.Pet.GetPetTypeName(SolvonixStaticDataService.StaticData.ListOfPetTypes);
                    }
                case "rxMedicinePetBreed":
                    {
                        return rxParameter.Pet.GetPetBreedName(SolvonixStaticDataService.StaticData.ListOfPetTypes);
                    }
                case "rxMedicinePetGender":
                    {
                        return rxParameter.Pet.Gender == Gender.Male ? "Male" : "Female";
                    }
                case "rxMedicinePetAllergic":
                    {
                        return rxParameter.Pet.AllergiesStringComma;
                    }
                case "rxMedicinePetMedications":
                    {
                        return rxParameter.Pet.MedicationsStringComma;
                    }
                case "rxMedicinePetMedicalConditions":
                    {
                        return rxParameter.Pet.MedicalConditionsStringComma;
                    }
                case "rxMedicineRcvPrescrition":
                    {
                        return "Contact my vet";
                    }
                default:
                    return String.Empty;
            }

        }

        private Task DoShowWebViewWidget()
        {
			try
			{
                EventTimingService.StartTimingEvent("Cart Show Holiday Delivery Terms Action");

				return NavigationService.Navigate<TermsAndConditionsViewModel, TermsAndConditionsParameter>(new TermsAndConditionsParameter("Holiday Shipping Terms", DefaultHolidayShippingWebUrl));
			}
            finally
            {
                EventTimingService.StopTimingEvent("Cart Show Holiday Delivery Terms Action");
            }
		}

        private Task DoChangeBopusStore(string bopusProductSku)
        {
            try
            {
                EventTimingService.StartTimingEvent("Cart Change Bopus Store Action");

                // Quantity is left null; only the SKU goes to the store locator.
                StoreInventoryParameter parameter = new StoreInventoryParameter { Sku = bopusProductSku, Quantity = null };

                return NavigationService.Navigate<StoreInventoryParameter>(typeof(StoreInventoryLocatorViewModel), parameter);
            }
            finally
            {
                EventTimingService.StopTimingEvent("Cart Change Bopus Store Action");
            }
        }

        private void OnCheckoutButtonClicked()
        {
           // Without shipments no navigation happens. A guest with repeat-delivery items goes to
           // the signup flow, other guests go to login, and logged-in users go to checkout. None
           // of these tasks is awaited.
           if (HasShipments(_cartAggregate))
            {
                if (!AccountService.IsUserLoggedIn)
                {
                    if (CartHasRepeatDeliveryItems())
                    {
                        ShowLoginAndCreateUser();
                    }
                    else
                    {
                        ShowLogin();
                    }
                }
                else
                {
                    ShowCheckout();
                }
            }
            // Subscribes on every click, whether or not navigation happened.
            SubscribeForMessage<CheckoutCompleteMessage>(HandleCheckoutComplete, true, true);
        }

        private Task ShowLoginAndCreateUser()
        {
            try
            {
                EventTimingService.StartTimingEvent("Navigate Cart -> Signup Action");

                // Uses the TabShowAccount source with ShouldPushCheckout, unlike ShowLogin's Cart
                // source.
                return NavigationService.Navigate<LoginViewModel, LoginParameter>(new LoginParameter(LoginSource.TabShowAccount) { ShouldPushCheckout = true });
            }
            finally
            {
                EventTimingService.StopTimingEvent("Navigate Cart -> Signup Action");
            }
        }

        private async void HandleCheckoutComplete(CheckoutCompleteMessage obj)
        {
            try
            {
                EventTimingService.StartTimingEvent("Navigate From Cart On Checkout Complete Action");

                // The tab switch happens first. The curbside steps below swallow any exception, so
                // a failed status lookup leaves the user on the Shop tab.
                await NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ShopViewModel)));

                if (obj.WasCurbsideCheckout)
                {
                    {
                        try
                        {
                            Settings.CleanupCurbside();
                            var status = await AccountService.GetCurbsideStatusAsync();
                            // Navigates to the status screen only for a non-null status that is
                            // not NONE.
                            if (status != null && status.CurbsideOrderStatus != CurbsideOrderStatus.NONE)
                            {
                                await NavigationService.Navigate(typeof(CurbsideStatusViewModel), status);
                            }
                        }
                        catch (Exception)
                        { 
                            //nop don't show the curbside status
                        }
                    }
                }


           }
            finally
            {
                EventTimingService.StopTimingEvent("Navigate From Cart On Checkout Complete Action");
            }
        }

        private Task ShowEmailLookup()
        {
            try
            {
                EventTimingService.StartTimingEvent("Navigate Cart -> Email Lookup Action");

                return NavigationService.Navigate<EmailLookupViewModel>();
            }
            finally
            {
                EventTimingService.StopTimingEvent("Navigate Cart -> Email Lookup Action");
            }
        }

        private async Task ShowLogin(bool isApplePay = false)
        {
            if (!isApplePay)
            {
                await NavigationService.Navigate<LoginViewModel, LoginParameter>(new LoginParameter(LoginSource.Cart) { ShouldPushCheckout = true });
                return;
            }

            // The Apple Pay path awaits a LoginResult and opens the pay sheet only when IsLoggedIn
            // is true; a null or negative result does nothing.
            var response = await NavigationService.Navigate<LoginParameter, LoginResult>(typeof(LoginViewModel), new LoginParameter(LoginSource.ApplePay));

            if (response?.IsLoggedIn == true)
            {
                ShowApplePay();
            }
        }

        private Task ShowCheckout(bool isApplePay = false)
        {
            return NavigationService.Navigate<CheckoutViewModel, CheckoutParameter>(new CheckoutParameter { IsApplePay = isApplePay });
        }

        /// <summary>
        /// True when any product in any shipment has repeat delivery selected. A null cart or null
        /// shipments give false, and shipments with null Products are skipped.
        /// </summary>
        private bool CartHasRepeatDeliveryItems() => _currentCart?.Shipments?.FirstOrDefault(y => y.Products?.FirstOrDefault(x => x.HasRepeatDeliverySelected) != null) != null;

        private void LoadBanner(CartAggregate cartResp, MvxObservableCollection<BaseCellViewModel> collection)
        {
            // The banner text comes from CartService, not from the aggregate passed in.
            var bannerMessage = CartService?.BannerAdMessage;
            if (!string.IsNullOrEmpty(bannerMessage))
            {
                collection.Add(new TextCellViewModel(bannerMessage, Colors.SolvonixNewBlueTint, Colors.SolvonixNewBlue));
            }
        }

        private Task ApplyPromoCodeAsync(string promoCode)
        {
            return GetFromApi(async () =>
            {
                var cart = await CartService.ApplyPromoCodeAsync(promoCode);

                // The refresh is not awaited and IsBusy is cleared right away, so a
                // PromoCodeNotAddedMessage alert can appear while the list is still rebuilding.
                _ = RefreshViewAsync(cart);

                IsBusy = false;

                if (!string.IsNullOrEmpty(cart.PromoCodeNotAddedMessage))
                {
                    await UserDialogs.AlertAsync(cart.PromoCodeNotAddedMessage, strings.Promo_Code_Not_Applied);
                }
            }, () => ApplyPromoCodeAsync(promoCode));
        }

        public Task RemovePromoCodeAsync(string promoCode)
        {
            return GetFromApi(async () =>
            {
                var cart = await CartService.RemovePromoCodeAsync(promoCode);

                // The refresh is not awaited, so the returned task completes before the list is
                // rebuilt.
                _ = RefreshViewAsync(cart);
            }, () => RemovePromoCodeAsync(promoCode));
        }

        private bool HasShipments(CartAggregate cartResp)
        {
            // False for a null aggregate, null cart, null shipments or an empty shipment list.
            return cartResp != null && cartResp.Cart != null && cartResp.Cart.Shipments != null && cartResp.Cart.Shipments.Any();
        }

        /// <summary>
        /// Dispatches by cell type. Employee-discount codes cannot be removed by tapping. The
        /// reward header acts only when it shows its apply-all button. The terms cell opens the pet
        /// services terms page. The empty-cart cell switches to Shop with its own timing label,
        /// without awaiting.
        /// </summary>
        public override async Task ItemSelectedAsync(BaseCellViewModel item)
        {
            if (item is PromoCodeCellViewModel promoCodeCell)
            {
                if (!promoCodeCell.IsEmployeeDiscount)
                {
                    await RemovePromoCodeAsync(promoCodeCell.PromoCode.Code);
                }
            }
            else if (item is RewardsHeaderViewCellModel rewardHeader)
            {
                if (rewardHeader.ShowApplyAllButton)
                    await rewardHeader.TryApplyAllRewards(_currentCart, ApplyAllPalsRewards);
            }
            else if (item is RewardsCellViewModel rewardCell)
            {
                await rewardCell.TryApplyReward(_currentCart, UpdatePalsReward);
            }
            else if (item is TermsAndConditionsCellViewModel)
            {
                try
                {
                    EventTimingService.StartTimingEvent("Navigate Cart -> Pet Services Terms Action");

                    await NavigationService.ChangePresentation(new OpenUrlPresentationHint("https://www.store.example/pet-services/terms-of-use.html", false));
                }
                finally
                {
                    EventTimingService.StopTimingEvent("Navigate Cart -> Pet Services Terms Action");
                }
            }
            else if (item is EmptyCartCellViewModel)
            {
                DoShowProducts("Navigate Cart -> Shop On Click Action");
            }
        }
    }
}
