/*
 * Runs the checkout screen: it turns the current cart into an ordered list of cell view models,
 * checks the user's entries, and places the order by saved card, PayPal or Apple Pay. Start
 * subscribes to messages and then loads the cart, but _currentCart is assigned only in
 * CartChanged, which rebuilds ListItems through UpdateListItems and the Load* methods in a fixed
 * section order. Several cells (pickup person, tip, account form, delivery instructions) are
 * created once and reused across rebuilds, so what the user typed survives each reload. Placing an
 * order goes through CanCheckout first, which writes pickup, tip, instruction and financing
 * choices onto _currentCart, then through a place-order method that closes this screen, opens the
 * confirmation screen and refetches the cart in the background before unsubscribing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using Xamarin.Forms;

namespace Solvonix.Core
{
    /// <summary>
    /// View model for checkout view.
    /// </summary>
    public class CheckoutViewModel : BaseListViewModel<CheckoutParameter>, IDisposable
    {
        /// <summary>
        /// Constants.
        /// </summary>
        public const string policy_use = "policy_use";

        /// <summary>
        /// The three policy_* keys are the values DoShowPolicy switches on; each *_text constant is
        /// the title it shows for the matching key, and any other key opens the help screen
        /// instead.
        /// </summary>
        public const string policy_tnc = "policy_tnc";
        public const string policy_privacy = "policy_privacy";
        public const string policy_use_text = "Terms of Use";
        public const string policy_tnc_text = "Pals Terms & Conditions";
        public const string policy_privacy_text = "Privacy Policy";
        /// <summary>
        /// Markup with the &amp;amp; entity, so it has to be rendered as HTML; it is assigned to
        /// TncHtmlText at the start of every list rebuild, and its three underlined names match the
        /// *_text titles above.
        /// </summary>
        public const string tnc_html_text = "By clicking Place Order, you agree to <b><u>Pals Terms &amp; Conditions</u></b>, <b><u>Terms of Use</u></b>, and <b><u>Privacy Policy</u></b>.";

        /// <summary>
        /// Controls reward paging in LoadPalsRewards: false shows at most five rewards plus an
        /// expand cell. ExpandPalsRewards and ApplyAllPalsRewards set it to true and nothing in
        /// this class sets it back, so once expanded the full list stays for the life of the
        /// instance.
        /// </summary>
        private bool _showAllPalsOffers;

        /// <summary>
        /// Current cart.
        /// </summary>
        private Cart _currentCart;

        /// <summary>
        /// Shipping address for later display.
        /// </summary>
        private ShippingAddrress _shippingAddress;

        /// <summary>
        /// Payment method selected.
        /// </summary>
        private PaymentMethod _currentPaymentMethod;

        /// <summary>
        /// Password cell for guests review.
        /// </summary>
        private PasswordsCellViewModel _passwordsCell;

        /// <summary>
        /// Create account section.
        /// </summary>
        private CheckoutAccountCellViewModel _checkOutAccountCell;

        /// <summary>
        /// Same day tipping list item.
        /// </summary>
        private SameDayTipCellViewModel _sameDayTipCellViewModel;

        /// <summary>
        /// Show same day tnc command.
        /// </summary>
        private IMvxCommand _showSameDayTncCommand;

        /// <summary>
        /// Cancel command.
        /// </summary>
        private IMvxCommand _cancelCommand;

        /// <summary>
        /// Place order command.
        /// </summary>
        private IMvxCommand _placeOrderCommand;

        /// <summary>
        /// ApplePayCommand.
        /// </summary>
        private IMvxCommand _applePayCommand;

        /// <summary>
        /// Entry input changed command.
        /// </summary>
        private IMvxCommand _entryInputChanged;

        /// <summary>
        /// Tnc to legal command.
        /// </summary>
        private IMvxCommand _tncToLegalCommand;

        /// <summary>
        /// Place order button value.
        /// </summary>
        private bool _placeOrderEnabled;

        /// <summary>
        /// Boolean indicating the visibility of signin option.
        /// </summary>
        private bool _signInVisible;

        /// <summary>
        /// Set from the Init parameter and from ApplePayVisiblityMessage, and forced to false by
        /// CartChanged when the cart is missing or does not allow Apple Pay. Beyond showing the
        /// button, a true value also counts as a payment in CanCheckout and ShouldEnablePlaceOrder
        /// and sends ExecutePlaceOrderAsync to the Apple Pay sheet after account creation.
        /// </summary>
        private bool _isApplePayButtonVisible;
        private string _tncHtmlText;
        /// <summary>
        /// Created the first time a same-day shipment is listed and reused by later rebuilds, so
        /// typed instructions are kept; CanCheckout copies its DeliveryInstructions onto the cart
        /// whenever it exists.
        /// </summary>
        private DeliveryInstructionsEntryCellViewModel _deliveryInstructionsEntryCellViewModel;

        #region Constructors

        /// <summary>
        /// The Default Constructor.
        /// </summary>
        public CheckoutViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            // While false, the first RefreshViewAsync asks CartService.GetCartWithDefaults; after
            // that each refresh uses GetCartAsync.
            IsInitialized = false;
            ViewTitle = Resources.Localization.strings.checkout.ToTitleCase();
            // The place order button starts enabled; OnEntryChanged sets it back to true whenever
            // an account entry changes.
            PlaceOrderEnabled = true;
        }

        #endregion

        /// <summary>
        /// Slection
        /// </summary>
        public override bool HandleSelection => true;

        /// <summary>
        /// Current cart.
        /// </summary>
        internal Cart CurrentCart => _currentCart;

        /// <summary>
        /// Bopus view model
        /// </summary>
        private BopusPickupPersonCellViewModel BopusViewModel { get; set; }

        /// <summary>
        /// Whether the cart has bopus items.
        /// </summary>
        private bool CartHasBopus { get; set; }

        /// <summary>
        /// Whether the cart has shipments.
        /// </summary>
        private bool CartHasShippments { get; set; }

        /// <summary>
        /// Recomputed from _currentCart on every read: true when some shipment uses the pickup
        /// method and no shipment passes ShipmentsPredicate. It decides whether a shipping address
        /// is needed before adding a card, is passed to the wallet and card screens, and keeps the
        /// shipping address out of account registration.
        /// </summary>
        private bool IsBopusOnlyCart => HasBopusItems(_currentCart) && !HasShipments(_currentCart);

        /// <summary>
        /// Pickup person carried between rebuilds: RefreshViewAsync copies it from BopusViewModel
        /// before each reload, and LoadBopusInformation fills it from the logged-in user's profile
        /// only while it is still null, so entered details are not replaced by profile data.
        /// </summary>
        private PickupPerson BopusPickUpPerson { get; set; }
        /// <summary>
        /// Determine if order has been placed.
        /// </summary>
        private bool IsInitialized { get; set; }

        /// <summary>
        /// Determine if order has same day deliery products in cart
        /// </summary>
        private bool HasSameDayDeliveryProducts { get; set; }

        /// <summary>
        /// Delegate for same day tip changed
        /// </summary>
        private Action<decimal> UpdateSummaryViewModelDelegate { get; set; }

        /// <summary>
        /// Gets the ShowSameDayTncCommand.
        /// </summary>
        public IMvxCommand ShowSameDayTncCommand
        {
            get
            {
                // Each command is created on its first read and the same instance is returned
                // afterwards; this one opens the general help screen, as TncToLegalCommand does.
                return _showSameDayTncCommand ?? (_showSameDayTncCommand = new MvxAsyncCommand(DoShowSameDayTnC));
            }
        }

        /// <summary>
        /// Gets the CancelCommand.
        /// </summary>
        public IMvxCommand CancelCommand
        {
            get
            {
                // Cancel closes the screen and then disposes this instance.
                return _cancelCommand ?? (_cancelCommand = new MvxAsyncCommand(DoCancel));
            }
        }

        public IMvxCommand PlaceOrderCommand
        {
            get
            {
                // Runs ExecutePlaceOrderAsync, the full path of validation, optional account
                // creation and ordering.
                return _placeOrderCommand ?? (_placeOrderCommand = new MvxAsyncCommand(ExecutePlaceOrderAsync));
            }
        }

        public IMvxCommand ApplePayCommand
        {
            get
            {
                // Apple Pay path: CanCheckout first, then the platform pay sheet through
                // IApplePayService.
                return _applePayCommand ?? (_applePayCommand = new MvxAsyncCommand(DoPayWithApple));
            }
        }

        public IMvxCommand OnEntryInputChanged
        {
            get
            {
                // A synchronous MvxCommand, unlike the others; it only re-enables the place order
                // button and is handed to the account cell.
                return _entryInputChanged ?? (_entryInputChanged = new MvxCommand(OnEntryChanged));
            }
        }

        public IMvxCommand TncToLegalCommand
        {
            get
            {
                return _tncToLegalCommand ?? (_tncToLegalCommand = new MvxAsyncCommand(DoShowTncToLegalAsync));
            }
        }

        /// <summary>
        /// The selected tip amount in cantt for same day delivery.
        /// </summary>
        private decimal? SelectedTipAmount { get; set; }

        /// <summary>
        /// Stores selected tip index
        /// </summary>
        private int SelectedTipIndex { get; set; }

        /// <summary>
        /// Gets or sets the PlaceOrderEnabled.
        /// </summary>
        public bool PlaceOrderEnabled
        {
            get
            {
                return _placeOrderEnabled;
            }
            set
            {
                // SetProperty stores the value and raises a property-changed notification for the
                // bound view; the same pattern backs SignInVisible, IsApplePayButtonVisible and
                // TncHtmlText.
                SetProperty(ref _placeOrderEnabled, value);
            }
        }

        /// <summary>
        /// Gets or sets the SignInVisible.
        /// </summary>
        public bool SignInVisible
        {
            get
            {
                return _signInVisible;
            }
            set
            {
                SetProperty(ref _signInVisible, value);
            }
        }

        public bool IsApplePayButtonVisible
        {
            get
            {
                return _isApplePayButtonVisible;
            }
            set
            {
                SetProperty(ref _isApplePayButtonVisible, value);
            }
        }

        public string TncHtmlText
        {
            get
            {
                return _tncHtmlText;
            }
            set
            {
                SetProperty(ref _tncHtmlText, value);
            }
        }

        /// <summary>
        /// Read from the login state each time, so a guest gets the create-account cell and, once
        /// logged in, the next rebuild leaves it out.
        /// </summary>
        public bool HasCreateAccountOption => !AccountService.IsUserLoggedIn;

        /// <summary>
        /// Starts true and is overwritten by each ShippingAddressMessage with its ShowPasswordEntry
        /// flag.
        /// </summary>
        private bool _showPasswordEntriesForGuest = true;

        #region Methods

        /// <summary>
        /// Starts this instance.
        /// </summary>
        public override void Start()
        {
            base.Start();
            // The first load runs in the background and is not awaited, so Start returns before
            // the cart arrives; it is listened for first, as the view may be created after that.
            Subscribe();
            Task.Run(async () => await ReloadDataAsync());
        }

        /// <summary>
        /// Keeps the chosen method so the next rebuild can copy its PaymentMethodType onto the
        /// cart's payment method. An already saved method is added to the cart by Id; a new one is
        /// sent with the security-code and address-verification results of its validation response.
        /// Neither task is awaited, so the handler returns before the cart API call finishes.
        /// </summary>
        private void OnPaymentMethodChanged(PaymentMethodUpdatedMessage obj)
        {
            _currentPaymentMethod = obj.Parameter;

            if (obj.ExistingPaymentSelected)
                AddExistingPaymentMethod(obj.Parameter.Id);
            else
                UpdatePaymentMethodAsync(obj.Parameter, obj.ValidateEncryptedAccountResponse);
        }

        /// <summary>
        /// Keeps the address for the add-card and wallet screens; LoadShippingInformation replaces
        /// it with the cart's own address whenever the cart has one.
        /// </summary>
        private void OnShippingAddressAdded(ShippingAddressMessage msg)
        {
            _shippingAddress = msg.ShippingAddrress;
            _showPasswordEntriesForGuest = msg.ShowPasswordEntry;
        }

        /// <summary>
        /// Reloads the data.
        /// </summary>
        /// <returns>The async.</returns>
        protected override Task ReloadDataAsync() => RefreshViewAsync();

        /// <summary>
        /// Handles the cart changed message.
        /// </summary>
        /// <param name="obj"></param>
        protected async void CartChanged(CartChangedMessage obj)
        {
            // A null message, parameter or cart all clear _currentCart; the rebuild below then
            // yields an empty list, since every Has* check is false for a null cart, and the
            // restricted-product check is skipped.
            if (obj?.Parameter?.Cart == null)
                _currentCart = null;
            else
                _currentCart = obj.Parameter.Cart;

            // These flags are recomputed on every cart message, so they describe the latest cart.
            CartHasBopus = HasBopusItems(_currentCart);
            CartHasShippments = HasShipments(_currentCart);
            HasSameDayDeliveryProducts = _currentCart?.HasSameDayDeliveryProducts ?? false;

            // This only hides the button; showing it is left to Init and ApplePayVisiblityMessage,
            // so a cart that allows Apple Pay keeps the last visibility set there.
            if (_currentCart == null || !_currentCart.ShowApplePayButton)
            {
                IsApplePayButtonVisible = false;
            }

            // The list is rebuilt first so the restricted-product alert appears over the updated
            // screen. The try covers only that check, and a failure in it shows a generic alert
            // instead of the product names. Because this handler is async void, an exception from
            // the awaited rebuild is not caught here.
            await UpdateListItems(_currentCart);
            try
            {
                if (_currentCart != null)
                    CheckForRestrictedProducts(_currentCart);
            }
            catch (Exception e)
            {
                PresentAccessibleAlert("Ruh-oh!", "An error occured. Please try again");
            }
        }

        private void OnApplePayVisiblitiesChanged(ApplePayVisiblityMessage message)
        {
            IsApplePayButtonVisible = message.Parameter;
        }

        /// <summary>
        /// Subscribe for payment selection change event.
        /// </summary>
        public void Subscribe()
        {
            // Payment and shipping messages only update stored state or call the cart API; the
            // cart message is the one that rebuilds the list, and Apple Pay messages change button
            // visibility. The boolean arguments are passed through to the base class's
            // SubscribeForMessage.
            SubscribeForMessage<PaymentMethodUpdatedMessage>(OnPaymentMethodChanged, true, false);
            SubscribeForMessage<ShippingAddressMessage>(OnShippingAddressAdded, true, false);
            SubscribeForMessage<CartChangedMessage>(CartChanged, false, false);
            SubscribeForMessage<ApplePayVisiblityMessage>(OnApplePayVisiblitiesChanged, false, false);
        }

        /// <summary>
        /// Adds the existing payment method to the cart.
        /// </summary>
        /// <returns>The adding existing payment method.</returns>
        /// <param name="id">Identifier.</param>
        private Task AddExistingPaymentMethod(string id) => GetFromApi(async () => await CartService.AddExistingPaymentMethodAsync(id), () => AddExistingPaymentMethod(id));

        /// <summary>
        /// Sends the new method with the security-code and address-verification results from the
        /// encrypted-account validation; the second delegate given to GetFromApi calls this same
        /// method again with the same arguments, as the promo and reward calls below also do.
        /// </summary>
        private Task UpdatePaymentMethodAsync(PaymentMethod paymentMethod, ValidateEncryptedAccountResponse response) => GetFromApi(async () => await CartService.UpdatePaymentMethodAsync(paymentMethod, response.AccountSecurityCodeValid, response.AccountBillingAddressVerificationResult), () => UpdatePaymentMethodAsync(paymentMethod, response));

        /// <summary>
        /// Apply a promo cod for the cart.
        /// </summary>
        /// <param name="promoCode">The promo code to apply.</param>
        private Task ApplyPromoCodeAsync(string promoCode) => GetFromApi(async () => await CartService.ApplyPromoCodeAsync(promoCode), async () => await ApplyPromoCodeAsync(promoCode));

        /// <summary>
        /// Remove promo code from a cart.
        /// </summary>
        /// <param name="promoCode">The promo code to remove.</param>
        public Task RemovePromoCodeAsync(string promoCode) => GetFromApi(async () => await CartService.RemovePromoCodeAsync(promoCode), async () => await RemovePromoCodeAsync(promoCode));

        /// <summary>
        /// Same-day terms open the general help screen rather than a page of their own.
        /// </summary>
        private async Task DoShowSameDayTnC()
        {
            await NavigationService.Navigate<HelpViewModel>();
        }

        /// <summary>
        /// Dispose runs only after Close has completed.
        /// </summary>
        private async Task DoCancel()
        {
            await Close();
            Dispose();
        }

        #region Private Methods

        /// <summary>
        /// Refreshs the view async.
        /// </summary>
        /// <returns>The view async.</returns>
        private async Task RefreshViewAsync()
        {
            // Sign in is offered only to guests and is re-evaluated on every refresh.
            SignInVisible = !AccountService.IsUserLoggedIn;
            // Sets busy only when this is not a pull-to-refresh and keeps an existing true value.
            // Example: IsRefreshing true leaves IsBusy as it was; IsRefreshing false sets it to
            // true. Nothing in this method clears it.
            IsBusy |= !IsRefreshing;

            await GetFromApi(async () =>
            {
                try
                {
                    EventTimingService.StartTimingEvent("Checkout View Model Load");

                    // The pickup person is read from the cell before the cart reloads, so what the
                    // user entered is held in BopusPickUpPerson and stops LoadBopusInformation
                    // from refilling it from the profile.
                    if (BopusViewModel != null)
                    {
                        BopusPickUpPerson = BopusViewModel.GetPickupPerson();
                    }

                    // The flag is set before the await, so a refresh that starts while this first
                    // load is still running already takes the GetCartAsync branch.
                    if (!IsInitialized)
                    {
                        IsInitialized = true;
                        // Neither call's result is used here; _currentCart is set only in
                        // CartChanged.
                        await CartService.GetCartWithDefaults();
                    }
                    else
                    {
                        await CartService.GetCartAsync();
                    }
                }
                finally
                {
                    // The finally block stops the timer even when the cart call throws, so the
                    // timing event is not left running.
                    EventTimingService.StopTimingEvent("Checkout View Model Load");
                }
            }, showLoadingIndicator: true);
        }

        private void CheckForRestrictedProducts(Cart currentCart)
        {
            if (currentCart == null)
                return;

            // Flattens every shipment's restricted products into one sequence; a cart without
            // shipments gives null and no alert.
            var restrictedProducts = currentCart?.Shipments?.SelectMany(s => s.Products.Where(p => p.IsRestricted));

            if (restrictedProducts != null && restrictedProducts.Any())
            {
                var productNames = new StringBuilder();
                // Joins the names with a comma after every product except the last. Example:
                // restricted products A, B and C give "A, B, C"; a single product A gives just
                // "A".
                foreach (var product in restrictedProducts)
                {
                    productNames.Append(product.Name);
                    if (restrictedProducts.Count() > 1 && product != restrictedProducts.Last())
                        productNames.Append(", ");
                }

                // One alert names all restricted products and asks the user to remove them or
                // change the address; placing the order is not blocked by this check.
                var alertMessage = $"We're sorry, but {productNames.ToString()} cannot be shipped to the selected address. Please remove the product(s) or update your shipping address.";

                PresentAccessibleAlert("Ruh-oh!", alertMessage);
            }
        }

        /// <summary>
        /// Updates the list items.
        /// </summary>
        /// <returns>The list items.</returns>
        /// <param name="cart">Cart.</param>
        private async Task UpdateListItems(Cart cart)
        {
            // The same value CartChanged has just set, recomputed here from the cart passed in.
            HasSameDayDeliveryProducts = cart?.HasSameDayDeliveryProducts ?? false;
            TncHtmlText = tnc_html_text;

            // The list is built in a fresh collection and assigned to ListItems once at the end,
            // so the view receives one replacement rather than a change for every added cell.
            var newItems = new MvxObservableCollection<BaseCellViewModel>();

            // Section order is fixed: store pickup, shipping address, shipping methods, then, for
            // any non-empty cart, promos, rewards, gift cards, payment, tip, order summary,
            // account form and same-day terms. Pickup and shipping sections can both appear,
            // because one cart can pass both checks.
            if (HasBopusItems(cart)) //show bopus items
            {
                User loggedInUser = null;
                if (AccountService.IsUserLoggedIn)
                {
                    // A profile with HasDefaultValues is treated as no user, so the pickup form is
                    // not prefilled from an empty profile.
                    var accountInfo = await AccountService.GetUserAccountAsync(true);

                    loggedInUser = accountInfo.HasDefaultValues ? null : accountInfo;
                }

                LoadBopusInformation(cart, newItems, loggedInUser);
            }

            if (HasShipments(cart))
            {
                LoadShippingInformation(cart, newItems);
                LoadShippingMethods(cart, newItems);
            }

            if (HasAnyItems(cart))
            {
                LoadPromos(cart, newItems);
                // Awaited because it fetches reward offers from the API; the later sections are
                // added only after the reward cells, which keeps the order above.
                await LoadPalsRewards(cart, newItems);
                LoadGiftCards(cart, newItems);
                LoadPaymentInformation(cart, newItems);
                LoadSameDayTiping(cart, newItems);
                LoadOrderSummary(cart, newItems);

                // The account form is added only for guests.
                if (HasCreateAccountOption)
                    LoadCreateAccount(newItems);

                LoadSameDayTermsConditions(cart, newItems);
            }

            ListItems = newItems;
        }

        /// <summary>
        /// Bopus info
        /// </summary>
        /// <param name="cart">Cart info</param>
        /// <param name="newItems">View model items</param>
        private void LoadBopusInformation(Cart cart, MvxObservableCollection<BaseCellViewModel> newItems, User loggedInUser = null)
        {
            // This Cart.HasBopusItems check and the class's own HasBopusItems test, used by the
            // caller, both have to pass for the pickup section to appear.
            if (cart.HasBopusItems("PickupInStore"))
            {
                var newBopusItems = cart.GetBopusItems();

                // Profile data fills the pickup form only when no pickup person is held yet, so
                // details typed or captured earlier take precedence over the profile.
                if (loggedInUser != null && BopusPickUpPerson == null)
                {
                    var pickupPerson = new PickupPerson
                    {
                        BopusPickupPerson = "other",
                        BopusPickupPersonFirstName = loggedInUser?.Name?.FirstName,
                        BopusPickupPersonLastName = loggedInUser?.Name?.LastName,
                        BopusPickupPersonEmail = loggedInUser?.Email,
                        BopusPickupPersonPhone = loggedInUser?.PhoneNumber?.Number,
                    };

                    BopusPickUpPerson = pickupPerson;
                }

                newItems.Add(new ItemsHeaderViewModel("Store Pickup", true) { AccessibilityText = $"Store Pickup heading" });
                // The curbside choice comes from the stored setting. None uses the cart's
                // SelectCurbsideByDefault together with the store's curbside support; Curbside
                // needs only store support; StorePickup leaves it false. Example: None with the
                // default true and curbside enabled gives true; Curbside at a store without
                // curbside gives false.
                bool curbsidePickupSelected = false;
                if (Settings.CurbsideSelectedInCart == CurbsideCartSelection.None)
                {
                    curbsidePickupSelected = cart?.SelectCurbsideByDefault == true && cart?.StoreInfo?.CurbsideEnabled == true;
                }
                else if (Settings.CurbsideSelectedInCart == CurbsideCartSelection.Curbside)
                {
                    curbsidePickupSelected = cart?.StoreInfo?.CurbsideEnabled == true;
                }

                // The pick-type toggle appears only when the store supports curbside, and its
                // callback is HandleCurbsidePickupChanged.
                if (cart.StoreInfo?.CurbsideEnabled ?? false)
                {
                    newItems.Add(new PickTypeSelectionCellViewModel(curbsidePickupSelected, HandleCurbsidePickupChanged));
                }
                // The pickup cell is created once, so later rebuilds reuse it with its entries;
                // the curbside value computed on those rebuilds reaches it only through
                // HandleCurbsidePickupChanged.
                if (BopusViewModel == null)
                    BopusViewModel = new BopusPickupPersonCellViewModel(_placeOrderCommand, cart?.StoreInfo, BopusPickUpPerson, curbsidePickupSelected);
                // An exception while adding the cell is swallowed, and the pickup items are still
                // listed after it.
                try
                {
                    newItems.Add(BopusViewModel);
                }
                catch (Exception e)
                {
                    var localize = e.Message;
                }
                // One slider cell is added for each pickup item the cart returns.
                foreach (var newBopusItem in newBopusItems)
                {
                    newItems.Add(new ItemsSliderCellViewModel(newBopusItem, true));
                }
            }
        }

        /// <summary>
        /// Updates the pickup cell and stores the choice in Settings, which the next rebuild and
        /// later checkouts read; it does nothing when no pickup cell exists yet. The order methods
        /// reset the setting to None after each placed order.
        /// </summary>
        private void HandleCurbsidePickupChanged(bool curbsideSelected)
        {
            if (BopusViewModel != null)
            {
                BopusViewModel.PickupCurbSide = curbsideSelected;
                Settings.CurbsideSelectedInCart = curbsideSelected ? CurbsideCartSelection.Curbside : CurbsideCartSelection.StorePickup;
            }
        }

        /// <summary>
        /// Shipping information.
        /// </summary>
        /// <param name="cart">Cart.</param>
        /// <param name="newItems">New items.</param>
        private void LoadShippingInformation(Cart cart, MvxObservableCollection<BaseCellViewModel> newItems)
        {
            // Repeats the caller's check, so the method also works when called on its own.
            if (!HasShipments(cart))
                return;

            newItems.Add(new ItemsHeaderViewModel(Resources.Localization.strings.shipping_information.ToTitleCase(), true) { AccessibilityText = $"{Resources.Localization.strings.shipping_information.ToTitleCase()} heading" });

            // With no address a prompt cell is shown; selecting either cell opens the address book
            // or the address form in ItemSelectedAsync.
            if (cart.ShippingAddress == null)
            {
                //show no shipping address
                newItems.Add(new ShippingAddressCellViewModel(Resources.Localization.strings.add_new_shipping_address.ToTitleCase(), string.Empty, null, false));
            }
            else
            {
                // The cart's address overrides any address kept from a ShippingAddressMessage.
                _shippingAddress = cart.ShippingAddress;

                newItems.Add(new ShippingAddressCellViewModel(cart.ShippingAddress.Name?.FullName, cart.ShippingAddress.GetFullStreet(), cart.ShippingAddress.GetCityStateZip(), false));
            }
        }

        /// <summary>
        /// Shipping methods.
        /// </summary>
        /// <param name="cart">Cart.</param>
        /// <param name="newItems">New items.</param>
        private void LoadShippingMethods(Cart cart, MvxObservableCollection<BaseCellViewModel> newItems)
        {
            if (!HasShipments(cart))
                return;

            newItems.Add(new ItemsHeaderViewModel(Resources.Localization.strings.shipping_methods.ToTitleCase(), true) { AccessibilityText = $"{Resources.Localization.strings.shipping_methods.ToTitleCase()} heading" });

            // Only shipments with at least one non-pickup product get a method cell and a product
            // slider.
            var shipments = GetShipments(cart);
            foreach (var shippment in shipments)
            {
                newItems.Add(new ShippingMethodCellViewModel(shippment));
                newItems.Add(new ItemsSliderCellViewModel(shippment, false));
                if (shippment.IsSameDayDelivery)
                {
                    // The single instructions cell is shared: with two same-day shipments the same
                    // instance is added after each, and both show the same text.
                    if (_deliveryInstructionsEntryCellViewModel is null)
                        _deliveryInstructionsEntryCellViewModel = new DeliveryInstructionsEntryCellViewModel(this);
                    newItems.Add(_deliveryInstructionsEntryCellViewModel);
                }
            }
        }

        /// <summary>
        /// Promos.
        /// </summary>
        /// <param name="cart">Cart.</param>
        /// <param name="newItems">New items.</param>
        private void LoadPromos(Cart cart, MvxObservableCollection<BaseCellViewModel> newItems)
        {
            // Repeats the caller's check. The entry cell applies codes through
            // ApplyPromoCodeAsync, applied codes are listed only when DisplayInCart is set, and a
            // listed code is removed by selecting its cell.
            if (HasAnyItems(cart))
            {
                newItems.Add(new ItemsHeaderViewModel(Resources.Localization.strings.promos___gift_cards.ToTitleCase(), true) { AccessibilityText = $"{Resources.Localization.strings.promos___gift_cards.ToTitleCase()} heading" });
                newItems.Add(new PromoCodeEntryCellViewModel(ApplyPromoCodeAsync));

                if (cart != null && cart.PromoCodesApplied != null && cart.PromoCodesApplied.Any())
                {
                    foreach (var promoCode in cart.PromoCodesApplied.Where(x => x.DisplayInCart))
                        newItems.Add(new PromoCodeCellViewModel(promoCode));
                }
            }
        }

        private async Task LoadPalsRewards(Cart cart, MvxObservableCollection<BaseCellViewModel> newItems)
        {
            // Rewards are shown only to logged-in users, and the available offers are fetched from
            // the account API and stored on the cart on every rebuild.
            if (cart != null && HasAnyItems(cart) && AccountService.IsUserLoggedIn)
            {
                await GetFromApi(async () =>
                {
                    cart.PalsRewardsOffersAvailable = await AccountService.GetPalsRewardsOffersAsync();

                    // && binds tighter than ||, so this reads (some applied) || (some available);
                    // the section is skipped only when both lists are null or empty.
                    if (cart.PalsRewardsApplied != null && cart.PalsRewardsApplied.Any() || cart.PalsRewardsOffersAvailable != null && cart.PalsRewardsOffersAvailable.Any())
                    {
                        var displayableRewards = new List<RewardsCellViewModel>();
                        if (cart.PalsRewardsOffersAvailable != null && cart.PalsRewardsOffersAvailable.Any())
                        {
                            foreach (var reward in cart.PalsRewardsOffersAvailable)
                            {
                                // An offer counts as applied when an applied reward's Id,
                                // lowercased and with "pals" removed, equals the offer Id exactly.
                                // Example: applied Id "PALS123" becomes "123" and matches offer
                                // "123", so that offer is not listed as one to apply.
                                var foundRewardId = cart.PalsRewardsApplied?.FirstOrDefault(x => (x.Id.ToLowerInvariant().Replace("pals","") == reward.Id));

                                // The true flag builds the cell as one that can still be applied.
                                if (foundRewardId == null)
                                    displayableRewards.Add(new RewardsCellViewModel(reward, true));
                            }
                        }

                        // The header gets its apply-all option only when at least one unapplied
                        // offer exists and no available offer is a nutrition bonus.
                        var hasNutritionBonus = cart.PalsRewardsOffersAvailable?.Any(x => x.IsNutritionBonus) ?? false;
                        var hasApplicableRewards = displayableRewards.Any();

                        newItems.Add(new RewardsHeaderViewCellModel(hasApplicableRewards && !hasNutritionBonus));

                        var allRewards = new List<RewardsCellViewModel>();

                        // An applied reward is listed only if its offer is still among the
                        // available ones, found with the same Id stripping as above, and its cell
                        // is built with false.
                        if (cart.PalsRewardsApplied != null && cart.PalsRewardsApplied.Any())
                        {
                            foreach (var appliedReward in cart.PalsRewardsApplied)
                            {
                                var strippedAppliedId = appliedReward.Id.ToLowerInvariant().Replace("pals", "");

                                var foundReward = cart.PalsRewardsOffersAvailable?.FirstOrDefault(r => r.Id == strippedAppliedId);
                                if (foundReward != null)
                                    allRewards.Add(new RewardsCellViewModel(foundReward, false));
                            }
                        }

                        if (displayableRewards.Any())
                        {
                            foreach (var reward in displayableRewards)
                            {
                                allRewards.Add(reward);
                            }
                        }

                        // Sort order: cells whose CanApply is false first, then nutrition bonuses,
                        // then the earliest expiration. Example: a cell with CanApply false, an
                        // applicable bonus and an applicable non-bonus expiring sooner come out in
                        // that order, since the bonus key is compared before the date.
                        allRewards = allRewards.OrderBy(x => !x.CanApply ? 0 : 1).ThenBy(x => x.IsNutritionBonus ? 0 : 1).ThenBy(x => x.ExpirationDate).ToList();

                        // Collapsed view: at most five cells, plus an expand cell when there are
                        // more. Example: 7 rewards give the first 5 and an expand cell; exactly 5
                        // give all 5 and no expand cell. ExpandPalsRewards then switches to the
                        // full list.
                        if (!_showAllPalsOffers)
                        {
                            var rewardCount = allRewards.Count();
                            // The smaller of the reward count and five.
                            var pageCount = rewardCount > 5 ? 5 : allRewards.Count();
                            for (int i = 0; i < pageCount; i++)
                            {
                                newItems.Add(allRewards[i]);
                            }

                            if (rewardCount > 5)
                            {
                                newItems.Add(new ExpandAllRewardsCellViewModel(ExpandPalsRewards));
                            }
                        }
                        else
                        {
                            foreach (var newReward in allRewards)
                            {
                                newItems.Add(newReward);
                            }
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Maps a policy key to its title and web page and opens the terms screen with them; any
        /// other key, null included, opens the help screen and returns.
        /// </summary>
        public void DoShowPolicy(string actionKey)
        {
            string actionUrl = null;
            string actionTitle = null;
            switch (actionKey)
            {
                case policy_tnc:
                    actionTitle = policy_tnc_text;
                    actionUrl = "https://www.store.example/content/shop/en_US/pet-services/help/help-pals-rewards.html?channel=mobile";
                    break;
                case policy_use:
                    actionTitle = policy_use_text;
                    actionUrl = "https://www.store.example/content/shop/en_US/pet-services/terms-of-use.html?channel=mobile";
                    break;
                case policy_privacy:
                    actionTitle = policy_privacy_text;
                    actionUrl = "https://www.store.example/content/shop/en_US/pet-services/terms-of-use/privacy-policy.html?channel=mobile";
                    break;
                default:
                    NavigationService.Navigate(typeof(HelpViewModel)); //Help when tapping on Help text
                    return;
            }

            NavigationService.Navigate<TermsAndConditionsViewModel, TermsAndConditionsParameter>(new TermsAndConditionsParameter(actionTitle, actionUrl));
        }

        /// <summary>
        /// Applying a nutrition-bonus offer also posts an "applied-to-cart" tracking event marked
        /// as coming from checkout; the cart call then applies or removes the offer by Id. The
        /// second delegate calls this method again with the same offer and flag.
        /// </summary>
        private Task UpdatePalsReward(PalsRewardOfferRedeemable offer, bool apply)
        {
            if (offer.IsNutritionBonus && apply)
            {
                var parameters = new Dictionary<string, string>
                {
                    {"Came From", "Checkout" },
                };
                TrackingService.PostTrackingEventAsync("applied-to-cart", parameters);
            }

            return GetFromApi(async () =>
           {
               if (apply)
               {
                   await CartService.ApplyPalsRewardAsync(offer.Id);
               }
               else
               {
                   await CartService.RemovePalsRewardAsync(offer.Id);
               }
           },
           () => UpdatePalsReward(offer, apply));
        }

        /// <summary>
        /// The full reward list is switched on before the call, so the rebuild that follows lists
        /// every reward.
        /// </summary>
        private Task ApplyAllPalsRewards(string[] offers)
        {
            _showAllPalsOffers = true;
            return GetFromApi(async () =>
            {
                await CartService.ApplyPalsRewardsAsync(offers);
            },
           () => ApplyAllPalsRewards(offers));
        }

        /// <summary>
        /// The refresh is started without awaiting; the rebuilt list then shows every reward.
        /// </summary>
        private void ExpandPalsRewards()
        {
            _showAllPalsOffers = true;
            RefreshViewAsync();
        }

        /// <summary>
        /// Gift cards.
        /// </summary>
        /// <param name="cart">Cart.</param>
        /// <param name="newItems">New items.</param>
        private void LoadGiftCards(Cart cart, MvxObservableCollection<BaseCellViewModel> newItems)
        {
            // The add-gift-card cell is enabled only while applied gift cards do not cover the
            // total; applied cards follow under a header, each with a remove callback.
            if (HasAnyItems(cart))
            {
                newItems.Add(new AddGiftCardCellViewModel(IsAddGiftCardEnabled(cart)));

                if (cart.GiftCard != null)
                {
                    newItems.Add(new GiftCardHeaderCellViewModel());

                    foreach (var giftCard in cart.GiftCard)
                    {
                        newItems.Add(new GiftCardCellViewModel(giftCard, OnGiftCardRemove));
                    }
                }
            }
        }

        /// <summary>
        /// Is add gift card enabled check if current gift card total is less then cart amount.
        /// </summary>
        /// <returns><c>true</c>, if add gift card enabled was ised, <c>false</c> otherwise.</returns>
        /// <param name="cart">Cart.</param>
        private bool IsAddGiftCardEnabled(Cart cart)
        {
            return !GiftCardCoversTotal(cart);
        }

        /// <summary>
        /// Removes the card by Id; unlike most cart calls here, no second delegate is given to
        /// GetFromApi.
        /// </summary>
        private Task OnGiftCardRemove(GiftCard arg)
        {
            return GetFromApi(async () =>
           {
               await CartService.RemoveGiftCardAsync(arg.Id);
           });
        }

        /// <summary>
        /// Payment information.
        /// </summary>
        /// <param name="cart">Cart.</param>
        /// <param name="newItems">New items.</param>
        private void LoadPaymentInformation(Cart cart, MvxObservableCollection<BaseCellViewModel> newItems)
        {
            // The payment type last chosen through a PaymentMethodUpdatedMessage is copied onto
            // the cart's payment method before the payment cell is built from the cart.
            if (_currentPaymentMethod != null && cart != null && cart.PaymentMethod != null)
            {
                cart.PaymentMethod.PaymentMethodType = _currentPaymentMethod.PaymentMethodType;
            }

            if (HasAnyItems(cart))
            {
                newItems.Add(new ItemsHeaderViewModel(Resources.Localization.strings.payment_information.ToTitleCase(), true) { AccessibilityText = $"{Resources.Localization.strings.payment_information.ToTitleCase()} heading" });
                // The payment cell gets the PayPal, wallet, add-card and Apple Pay actions; the
                // PayPal flag tells PayWithPayPal whether to ignore an existing authorization.
                newItems.Add(new CheckoutPaymentCellViewModel(cart, AccountService.IsUserLoggedIn, IsApplePayButtonVisible, cart.ShowApplePayButton, async (refresh) => await PayWithPayPal(refresh), ShowWallet, ShowAddCard, ApplePayCommand));
            }

            //Financing Info
            if (!string.IsNullOrEmpty(cart.PaymentMethod?.FinancingOption) && !string.IsNullOrEmpty(cart.PaymentMethod?.FinancingOptionText))
            {
                // The financing section needs both the option and its text; CanCheckout later
                // copies the cell's FinancingTermsVisible onto the cart.
                newItems.Add(new ItemsHeaderViewModel("Financing", true) { AccessibilityText = $"Financing heading" });
                newItems.Add(new FinancingOptionsCellViewModel(cart.PaymentMethod.FinancingOption, cart.PaymentMethod.FinancingOptionText));
            }
        }

        private Task DoShowTncToLegalAsync()
        {
            return NavigationService.Navigate<HelpViewModel>();
        }

        /// <summary>
        /// The same checks as a regular order run first; the pay sheet reads the cart through a
        /// delegate, so it sees _currentCart at the moment it asks, and calls CompleteApplePayment
        /// with the authorized data.
        /// </summary>
        private async Task DoPayWithApple()
        {
            if (!await CanCheckout())
                return;

            await Mvx.IoCProvider.Resolve<IApplePayService>().ShowPaySheet(() => CurrentCart, CompleteApplePayment, false);
        }

        /// <summary>
        /// Exchanges the Apple Pay data for payment tokens and places the order.
        /// </summary>
        /// <param name="applePayBlob"></param>
        /// <param name="shippingAddress"></param>
        /// <param name="billingAddress"></param>
        /// <returns>The complete apple payment.</returns>
        private Task CompleteApplePayment(string applePayBlob, ShippingAddrress shippingAddress, Address billingAddress)
        {
            // The Apple Pay data is exchanged for payment tokens, which then place the order
            // through the token overload of DoPlaceOrderAsync.
            return GetFromApi(async () =>
            {
                var token = await PaymentService.GetTokensForAuthenticatedPaymentDataAsync(applePayBlob);
                await DoPlaceOrderAsync(token, shippingAddress, billingAddress);
            });
        }

        //METHOD TO ONLY BE CALLED FROM APPLE PAY
        private async Task DoPlaceOrderAsync(GetTokensForAuthenticatedPaymentDataResponse token, ShippingAddrress shippingAddress, Address billingAddress)
        {
            // For a logged-in user with an email on file, that email replaces the email on both
            // addresses.
            if (AccountService.IsUserLoggedIn)
            {
                var userAccountInfo = await AccountService.GetUserAccountAsync(true);

                if (!string.IsNullOrEmpty(userAccountInfo.Email))
                {
                    if (shippingAddress != null)
                        shippingAddress.Email = userAccountInfo.Email;

                    if (billingAddress != null)
                        billingAddress.Email = userAccountInfo.Email;
                }
            }

            // Builds a card payment from the token: expiration parsed by GetExpirationFromString;
            // a card type named "visa" in any case maps to VISA, and any other name must match a
            // PaymentMethodType member exactly or Enum.Parse throws; account and type come from
            // the first token, so an empty token list throws.
            var paymentMethod = new PaymentMethod
            {
                FullName = billingAddress.Name.FullName,
                Expiration = GetExpirationFromString(token.ExpirationDate),
                PaymentMethodType = token.CardType.Name.ToLower() == "visa" ? PaymentMethodType.VISA: Enum.Parse<PaymentMethodType>(token.CardType.Name),
                Mask = token.AccountNumberLastFour,
                Token = new Token
                {
                    Account = token.Tokens.First().TokenValue,
                    Type = token.Tokens.First().TokenType,
                },
                Address = billingAddress,
                IsApplePay = true,
                CvvRespCode = "false",
                AvsRespCode = string.Empty,
                IsRepeatDeliveryOrder = HasRepeatDelivery(_currentCart),

            };

            await GetFromApi(async () =>
            {
                SetAnalytics();

                // The order is placed with the Apple Pay method and the sheet's shipping address,
                // not with the cart's stored payment method.
                var result = await CartService.PlaceApplePayOrderAsync(_currentCart, paymentMethod, shippingAddress, "checkout");
                // Returns at once unless the cart has pickup items, the pickup person is marked
                // curbside and the store supports curbside.
                await CreateQuaviliaCurbsideTripForBopusOrder(_currentCart?.StoreInfo, result?.OrderConfirmationNumber);
                ResetAnalytics();

                // A guest's pickup email is kept in Settings for pickup orders; in every other
                // case the stored value is cleared.
                if (!AccountService.IsUserLoggedIn && HasBopusItems(_currentCart) && _currentCart.BopusPickupPerson != null)
                {
                    Settings.CurrentGuestBopusEmail = _currentCart.BopusPickupPerson.BopusPickupPersonEmail;
                }
                else
                {
                    Settings.CurrentGuestBopusEmail = string.Empty;
                }

                if (_currentCart.BopusPickupPerson != null && _currentCart.BopusPickupPerson.CurbsideBopusOrder)
                {
                    // long.Parse throws FormatException when the confirmation number is not
                    // numeric.
                    Settings.CurrentCurbsideOrderId = long.Parse(result.OrderConfirmationNumber);
                }

                // Clear curbside pharameter
                Settings.CurbsideSelectedInCart = CurbsideCartSelection.None;

                // The checkout event carries the result's totals along with the cart's promo
                // codes, shipments and curbside flag.
                BranchEventTrackingService.TrackCheckout(AccountService.UserEmail, AccountService.UserPals, result.OrderConfirmationNumber, result.Subtotal, result.Taxes, result.Shipping, _currentCart.PromoCodesApplied?.Select(x => x.Code)?.ToList(), _currentCart.Shipments, _currentCart.BopusPickupPerson?.CurbsideBopusOrder ?? false);

                var offers = await ContentService.GetOffersAsync();

                // The first confirmation-position offer is shown, except that an account-creation
                // offer is dropped for a logged-in user.
                var offer = offers?.Where(x => x.Position == OfferPosition.CONFIRMATION)?.FirstOrDefault();

                var confirmationParameter = new CartConfirmationParameter
                {
                    OrderSummaryParameter = new OrderSummaryParameter(result, result.PromoCodesApplied, inCart: false),
                    Offer = offer != null && offer.AppAction == OfferAppAction.CREATE_USER && this.AccountService.IsUserLoggedIn ? null : offer,
                    WasCurbsideCheckout = _currentCart.BopusPickupPerson?.CurbsideBopusOrder == true,
                    HasSameDayOrders = _currentCart.HasSameDayDeliveryProducts,
                };
                // This screen is closed before the confirmation screen is opened.
                await Close();

                await NavigationService.Navigate<CartConfirmationParameter>(typeof(CheckoutConfirmationViewModel), confirmationParameter);
                // The cart is refetched and messages are unsubscribed in the background, in that
                // order; failures are only logged and do not reach the user.
                Task.Run(async () =>
                {
                    try
                    {
                        await CartService.GetCartAsync();
                        UnsubscribeFromMessages();
                    }
                    catch (Exception e)
                    {
                        Logger.Error(e, nameof(DoPlaceOrderAsync));
                    }
                });

            });
        }

        /// <summary>
        /// Expects the month in the first two characters and the year in the next four, and the day
        /// is always 1. Null or empty gives DateTime.MinValue; a shorter string makes Substring
        /// throw, and a non-numeric part or a month outside 1 to 12 throws. Example: "07" followed
        /// by a four-digit year gives day 1 of month 7 of that year.
        /// </summary>
        private DateTime GetExpirationFromString(string expirationDate)
        {
            if (string.IsNullOrEmpty(expirationDate))
                return DateTime.MinValue;

            var month = int.Parse(expirationDate.Substring(0, 2));
            var year = int.Parse(expirationDate.Substring(2, 4));

            return new DateTime(year, month, 1);
        }

        /// <summary>
        /// Same day delivery tipping.
        /// </summary>
        /// <param name="cart">Cart.</param>
        /// <param name="newItems">New items.</param>
        private void LoadSameDayTiping(Cart cart, MvxObservableCollection<BaseCellViewModel> newItems)
        {
            // The tip cell appears only for carts with same-day products and tip options.
            var tipOptions = cart?.TipOptions;

            if (HasSameDayDeliveryProducts && tipOptions != null)
            {
                // A tip the user chose survives rebuilds. Otherwise the tip starts at zero with
                // index 0 and takes the first option marked SelectByDefault, whose index is stored
                // one past its position. Example: options 5, 10 (default) and 15 give a tip of 10
                // and index 2.
                if (SelectedTipAmount.HasValue)
                {
                    // Writes to _currentCart, which is the cart this rebuild was given.
                    _currentCart.CurrentTipAmount = SelectedTipAmount.Value;
                }
                else
                {
                    _currentCart.CurrentTipAmount = 0m;
                    SelectedTipIndex = 0;

                    for (int i = 0; i < tipOptions.Count; i++)
                    {
                        if (tipOptions[i].SelectByDefault)
                        {
                            _currentCart.CurrentTipAmount = tipOptions[i].Value;
                            SelectedTipIndex = i + 1;
                            break;
                        }
                    }
                }

                // The tip cell is created once with the starting amount and index, and later
                // rebuilds reuse it with the user's selection.
                if (_sameDayTipCellViewModel == null)
                    _sameDayTipCellViewModel = new SameDayTipCellViewModel(tipOptions, SamedayTipViewModelChanged, _currentCart.CurrentTipAmount, SelectedTipIndex);

                newItems.Add(_sameDayTipCellViewModel);
            }
        }

        /// <summary>
        /// Order summary.
        /// </summary>
        /// <param name="cart">Cart.</param>
        /// <param name="newItems">New items.</param>
        private void LoadOrderSummary(Cart cart, MvxObservableCollection<BaseCellViewModel> newItems)
        {
            if (!HasAnyItems(cart))
                return;

            // A new summary cell is made on each rebuild, and for same-day carts the tip delegate
            // is rebound to it, so tip changes update the summary being shown.
            var cartSummaryVM = new CartOrderSummaryCellViewModel(new OrderSummaryParameter(cart.OrderSummary, cart.PromoCodesApplied, false), HasSameDayDeliveryProducts);

            if (HasSameDayDeliveryProducts)
                UpdateSummaryViewModelDelegate = tip => cartSummaryVM.ClientTipChanged(tip);

            newItems.Add(new ItemsHeaderViewModel(Resources.Localization.strings.order_summary.ToTitleCase(), true) { AccessibilityText = $"{Resources.Localization.strings.order_summary.ToTitleCase()} heading" });
            newItems.Add(cartSummaryVM);

            // The new summary cell starts from the chosen tip, or the cart's current tip (the
            // default option's) when none is chosen.
            if (HasSameDayDeliveryProducts)
                UpdateSummaryViewModelDelegate?.Invoke(SelectedTipAmount ?? cart.CurrentTipAmount);
        }

        /// <summary>
        /// Create account section for guests.
        /// </summary>
        /// <param name="newItems">New items.</param>
        private void LoadCreateAccount(MvxObservableCollection<BaseCellViewModel> newItems)
        {
            // The account cell is reused across rebuilds so typed entries are kept; entry changes
            // run OnEntryInputChanged.
            if (HasCreateAccountOption)
            {
                if (_checkOutAccountCell == null)
                    _checkOutAccountCell = new CheckoutAccountCellViewModel(OnEntryInputChanged);

                newItems.Add(_checkOutAccountCell);
            }
        }

        /// <summary>
        /// Adds an opt-in check cell; CreateAccountAndLogin reads the first such cell's IsChecked
        /// as the opt-in.
        /// </summary>
        private void LoadReceiveUpdates(Cart cart, MvxObservableCollection<BaseCellViewModel> newItems)
        {
            newItems.Add(new CheckCellViewModel(Resources.Localization.strings.Opt_In_Text, true, OnReceiveUpdatesChanged));
        }

        /// <summary>
        /// Empty; the opt-in value is read from the cell itself when the account is created.
        /// </summary>
        private void OnReceiveUpdatesChanged(bool obj)
        {
        }

        private void LoadSameDayTermsConditions(Cart cart, MvxObservableCollection<BaseCellViewModel> newItems)
        {
            // The same-day terms cell opens help through ShowSameDayTncCommand.
            if (HasSameDayDeliveryProducts)
                newItems.Add(new SameDayTermsAndConditionsViewModel(null, ShowSameDayTncCommand));
        }

        /// <summary>
        /// Determines if the gift cards cover the order total.
        /// </summary>
        /// <param name="cart">Cart.</param>
        private bool GiftCardCoversTotal(Cart cart)
        {
            // True when the applied card amounts add up to at least the order total. Example:
            // cards of 20 and 15 against a total of 30 sum to 35, so true; with no cards it is
            // false.
            if (cart.GiftCard?.Any() ?? false)
                return cart.GiftCard.Sum(x => x.Amount) >= cart.OrderSummary.Total;

            return false;
        }

        /// <summary>
        /// Called by the tip cell: keeps the amount and index and pushes the amount to the summary
        /// cell; SelectedTipAmount was just set, so GetValueOrDefault returns tipAmount.
        /// </summary>
        private void SamedayTipViewModelChanged(decimal tipAmount, int selectedTipIndex)
        {
            SetCurrentTipAmount(tipAmount);
            SelectedTipIndex = selectedTipIndex;
            UpdateSummaryViewModelDelegate?.Invoke(SelectedTipAmount.GetValueOrDefault());
        }

        /// <summary>
        /// Setting both the cart and SelectedTipAmount lets the next rebuild keep this tip instead
        /// of the default one.
        /// </summary>
        private void SetCurrentTipAmount(decimal tipAmount)
        {
            _currentCart.CurrentTipAmount = tipAmount;
            SelectedTipAmount = tipAmount;
        }

        /// <summary>
        /// Validates the checkout entries before placing the order.
        /// </summary>
        private async Task<bool> CanCheckout()
        {
            // Checks run in order and each failure shows an alert and returns false:
            // repeat-delivery account form, shipping address, payment, pickup details, then a zero
            // custom tip. The pickup person, custom tip, delivery instructions and financing
            // choice are written onto _currentCart only as the checks reach them.
            var accountCell = ListItems.OfType<CheckoutAccountCellViewModel>().FirstOrDefault();
            var isAccountInputEmpty = accountCell != null && SolvonixAccountHelper.IsAccountInputEmpty(accountCell.IsCreateAccountExpanded, accountCell.IsPalsExpanded, accountCell.FirstNameEntry, accountCell.LastNameEntry, accountCell.EmailEntry, accountCell.PasswordEntry, accountCell.PalsEntry, accountCell.PhoneEntry);
            // With no account cell, as for a logged-in user, the form counts as not empty and
            // valid, so it never blocks.
            var isAccountInputValid = accountCell == null || SolvonixAccountHelper.IsAccountInputValidWithEntries(accountCell.IsCreateAccountExpanded, accountCell.IsPalsExpanded, accountCell.FirstNameEntry, accountCell.LastNameEntry, accountCell.EmailEntry, accountCell.PasswordEntry, accountCell.PalsEntry, accountCell.PhoneEntry);

            // Repeat delivery needs the account form filled in and valid. Example: a guest with
            // repeat delivery and an empty form is stopped; a logged-in user passes because no
            // account cell is listed.
            if (HasRepeatDelivery(_currentCart) && (isAccountInputEmpty || !isAccountInputValid))
            {
                PresentAccessibleAlert(Resources.Localization.strings.Error, "Repeat Delivery orders require a completed and valid account form.");
                return false;
            }

            // Shipped items need an address with a zip code; pickup-only carts skip this check.
            if (HasShipments(_currentCart) && (_currentCart.ShippingAddress == null || string.IsNullOrEmpty(_currentCart.ShippingAddress?.Zip)))
            {
                PresentAccessibleAlert(Resources.Localization.strings.Error, "Please enter or select a valid shipping address to continue.");
                return false;
            }

            // A cart payment method, gift cards covering the total, or a visible Apple Pay button
            // each satisfy this check.
            if (_currentCart.PaymentMethod == null && !GiftCardCoversTotal(_currentCart) && !IsApplePayButtonVisible)
            {
                PresentAccessibleAlert(Resources.Localization.strings.Error, "Please enter or select a valid payment method to continue.");
                return false;
            }

            if (!TryAndAddBopus())
                return false;

            // Index 3 is treated as the custom-tip choice. A non-zero custom value becomes the
            // tip; a zero value needs the user's confirmation, and Cancel stops checkout. Other
            // indexes keep the tip already on the cart.
            var customTip = _sameDayTipCellViewModel?.CustomTipValue ?? 0m;
            if (SelectedTipIndex == 3 && customTip != 0m)
            {
                SetCurrentTipAmount(customTip);
            }
            else if (SelectedTipIndex == 3 && customTip == 0m)
            {
                var confirmConfig = new Acr.UserDialogs.ConfirmConfig
                {
                    OkText = "Ok",
                    CancelText = "Cancel",
                    Message = "You have entered $0 as your custom tip amount.\n\nClick Cancel to go back and change your tip amount or OK to proceed with checkout.",
                    Title = "Tip Amount"
                };

                var proceed = await UserDialogs.ConfirmAsync(confirmConfig);
                if (!proceed)
                    return false;
            }

            // Delivery instructions are copied only once a same-day shipment has created that
            // cell.
            if (_deliveryInstructionsEntryCellViewModel != null)
                _currentCart.DeliveryInstructions = _deliveryInstructionsEntryCellViewModel.DeliveryInstructions;

            // The financing choice comes from the first financing cell, when one is listed.
            var financingCell = ListItems.OfType<FinancingOptionsCellViewModel>().FirstOrDefault();
            if (financingCell != null)
                _currentCart.FinancingSelected = financingCell.FinancingTermsVisible;

            return true;
        }

        /// <summary>
        /// Any change in the account entries re-enables the button; validation is left to
        /// CanCheckout.
        /// </summary>
        private void OnEntryChanged()
        {
            PlaceOrderEnabled = true;
        }

        /// <summary>
        /// Shipped carts need a zip and a payment, pickup-only carts only a payment, and a null or
        /// empty cart gives false. For guests and repeat-delivery orders the account form must also
        /// be valid or empty. Example: a guest shipping items with a zip and a PayPal email but an
        /// invalid form gives false.
        /// </summary>
        private bool ShouldEnablePlaceOrder(Cart cart)
        {
            var shouldEnable = false;

            if (cart != null)
            {
                var hasShipments = HasShipments(cart);
                var isBopusOnly = HasBopusItems(cart) && !hasShipments;
                var hasRepeatDelivery = HasRepeatDelivery(cart);
                // Counts as paid when there is a card token, gift cards cover the total, a PayPal
                // email is set, or the Apple Pay button is visible.
                var hasPayment = cart.PaymentMethod?.Token != null || GiftCardCoversTotal(cart) || !string.IsNullOrEmpty(cart.PaymentMethod?.PayPalEmail) || IsApplePayButtonVisible;
                var isShippingReady = !string.IsNullOrEmpty(cart.ShippingAddress?.Zip) && hasPayment;
                var validateAccount = !AccountService.IsUserLoggedIn || hasRepeatDelivery;

                if (hasShipments)
                    shouldEnable = isShippingReady;
                else if (isBopusOnly)
                    shouldEnable = hasPayment;

                if (validateAccount)
                {
                    var accountCell = ListItems?.OfType<CheckoutAccountCellViewModel>()?.FirstOrDefault();
                    var isAccountValid = accountCell == null || SolvonixAccountHelper.IsAccountInputSetValidOrEmpty(AccountService.IsUserLoggedIn, accountCell.IsCreateAccountExpanded, accountCell.IsPalsExpanded, accountCell.FirstNameEntry, accountCell.LastNameEntry, accountCell.EmailEntry, accountCell.PasswordEntry, accountCell.PalsEntry, accountCell.PhoneEntry);
                    shouldEnable &= isAccountValid;
                }
            }

            return shouldEnable;
        }

        /// <summary>
        /// With no pickup cell there is nothing to check. Invalid entries raise an alert listing
        /// them and a view interaction request for the cell; valid ones are copied onto the cart as
        /// its pickup person, with the cart Id as the order Id.
        /// </summary>
        private bool TryAndAddBopus()
        {
            if (BopusViewModel == null)
                return true;

            if (!ViewModelExtensions.IsListValid(BopusViewModel.ValidationList()))
            {
                var message = ViewModelExtensions.GetValidationMessage(BopusViewModel.ValidationList(), "One or more of your entries appear to be invalid:", string.Empty);
                PresentAccessibleAlert(Resources.Localization.strings.Invalid_Entries, message);
                BopusViewModel.RaiseViewInteractionRequest("viewmodel", BopusViewModel);
                return false;
            }

            _currentCart.BopusPickupPerson = BopusViewModel.GetPickupPerson();
            _currentCart.BopusPickupPerson.OrderId = _currentCart.Id;
            return true;
        }

        /// <summary>
        /// Logged-in users, and guests who left the account form collapsed, order at once.
        /// Otherwise an account is created and logged in first, and the order is placed only if the
        /// user is then logged in, through Apple Pay when that button is visible, which runs
        /// CanCheckout again.
        /// </summary>
        private async Task ExecutePlaceOrderAsync()
        {
            if (!await CanCheckout())
                return;

            if (AccountService.IsUserLoggedIn)
            {
                await DoPlaceOrderAsync();
                return;
            }

            var accountCell = ListItems.OfType<CheckoutAccountCellViewModel>().FirstOrDefault();
            if (!accountCell.IsCreateAccountExpanded)
            {
                await DoPlaceOrderAsync();
                return;
            }

            await CreateAccountAndLogin();

            if (AccountService.IsUserLoggedIn && IsApplePayButtonVisible)
                await DoPayWithApple();
            else if (AccountService.IsUserLoggedIn)
                await DoPlaceOrderAsync();
        }

        /// <summary>
        /// Returns true only when registration and login both succeed. Empty or invalid input shows
        /// the helper's alert and returns false. When registration throws SALException the
        /// email-exists alert is shown; when login throws after registration succeeded, false is
        /// returned without that alert.
        /// </summary>
        private async Task<bool> CreateAccountAndLogin()
        {
            var taskCompleted = false;
            var isLoggedIn = AccountService?.IsUserLoggedIn ?? false;
            var account = ListItems.OfType<CheckoutAccountCellViewModel>().FirstOrDefault();
            // The opt-in comes from the first check cell in the list, and is false when none is
            // listed.
            var optIn = ListItems.OfType<CheckCellViewModel>().FirstOrDefault()?.IsChecked ?? false;
            var isInputEmpty = SolvonixAccountHelper.IsAccountInputEmpty(account.IsCreateAccountExpanded, account.IsPalsExpanded, account.FirstNameEntry, account.LastNameEntry, account.EmailEntry, account.PasswordEntry, account.PalsEntry, account.PhoneEntry);
            var isInputValid = SolvonixAccountHelper.IsAccountInputValidWithEntries(account.IsCreateAccountExpanded, account.IsPalsExpanded, account.FirstNameEntry, account.LastNameEntry, account.EmailEntry, account.PasswordEntry, account.PalsEntry, account.PhoneEntry);

            if (!isLoggedIn && (isInputEmpty || !isInputValid))
            {
                await SolvonixAccountHelper.ShouldDisplayInvalidAlertAsync(this, account.IsPalsExpanded, account.FirstNameEntry, account.LastNameEntry, account.EmailEntry, account.PasswordEntry, account.PalsEntry, account.PhoneEntry);
            }
            else if (!isLoggedIn && isInputValid)
            {
                await GetFromApi(async () =>
                {
                    var accountCreatedSuccess = false;
                    // Pickup-only carts register without an address; otherwise the cart's shipping
                    // address is marked as the Pals address and sent with the request.
                    var shippingAddress = IsBopusOnlyCart ? null : _currentCart?.ShippingAddress;
                    if (shippingAddress != null)
                        shippingAddress.IsPalsAddress = true;

                    var request = SolvonixAccountHelper.CreateUserRequest(account.FirstNameEntry.Value, account.LastNameEntry.Value, account.EmailEntry.Value, account.PasswordEntry.Value, account.PalsEntry.Value, account.PhoneEntry.Value, account.IsPalsExpanded, "CheckoutViewModel", optIn, shippingAddress);

                    try
                    {
                        await AccessManagementService.PostRegistationRequestAsync(request, true);
                        accountCreatedSuccess = true;
                        await AccountService.LoginAsync(account.EmailEntry.Value, account.PasswordEntry.Value, AuthTokenType.Password, true);
                        taskCompleted = true;
                    }
                    catch (Solvonix.SAL.SALException)
                    {
                        taskCompleted = false;
                        if (!accountCreatedSuccess)
                            PresentAccessibleAlert(Resources.Localization.strings.Invalid_Email, Resources.Localization.strings.email_exists);
                    }
                });
            }

            return taskCompleted;
        }

        /// <summary>
        /// Places the order with the cart's payment method.
        /// </summary>
        private async Task DoPlaceOrderAsync()
        {
            // Marks the order as placed, so the second delegate returns a completed task once
            // PlaceOrderAsync has returned and calls this method again only before that point.
            var orderPlaced = false;
            await GetFromApi(async () =>
            {
                // Loads cached analytics onto the cart before placing the order; ResetAnalytics
                // runs only after the order succeeds, so a failed attempt keeps the cached data.
                SetAnalytics();

                var summary = await CartService.PlaceOrderAsync(_currentCart);
                orderPlaced = true;
                ResetAnalytics();

                if (!AccountService.IsUserLoggedIn && HasBopusItems(_currentCart) && _currentCart.BopusPickupPerson != null)
                {
                    Settings.CurrentGuestBopusEmail = _currentCart.BopusPickupPerson.BopusPickupPersonEmail;
                }
                else
                {
                    Settings.CurrentGuestBopusEmail = string.Empty;
                }

                // Here the curbside order Id and trip need store curbside support as well as a
                // curbside pickup person.
                var curbsideEnabled = _currentCart?.StoreInfo?.CurbsideEnabled ?? false;
                if (_currentCart.BopusPickupPerson != null && _currentCart.BopusPickupPerson.CurbsideBopusOrder && curbsideEnabled)
                {
                    Settings.CurrentCurbsideOrderId = long.Parse(summary.OrderConfirmationNumber);
                    await CreateQuaviliaCurbsideTripForBopusOrder(_currentCart?.StoreInfo, summary?.OrderConfirmationNumber);
                }

                // Clear curbside pharameter
                Settings.CurbsideSelectedInCart = CurbsideCartSelection.None;

                BranchEventTrackingService.TrackCheckout(AccountService.UserEmail, AccountService.UserPals, summary.OrderConfirmationNumber, summary.Subtotal, summary.Taxes, summary.Shipping, _currentCart.PromoCodesApplied?.Select(x => x.Code)?.ToList(), _currentCart.Shipments, _currentCart.BopusPickupPerson?.CurbsideBopusOrder ?? false);

                var offers = await ContentService.GetOffersAsync();

                var offer = offers?.Where(x => x.Position == OfferPosition.CONFIRMATION)?.FirstOrDefault();

                var confirmationParameter = new CartConfirmationParameter
                {
                    OrderSummaryParameter = new OrderSummaryParameter(summary, summary.PromoCodesApplied, false),
                    Offer = offer != null && offer.AppAction == OfferAppAction.CREATE_USER && AccountService.IsUserLoggedIn ? null : offer,
                    WasCurbsideCheckout = _currentCart.BopusPickupPerson != null && _currentCart.BopusPickupPerson.CurbsideBopusOrder,
                    HasSameDayOrders = _currentCart.HasSameDayDeliveryProducts,
                };
                await Close();

                // On Android the confirmation screen is opened half a second after this screen
                // closes.
                if (Xamarin.Essentials.DeviceInfo.Platform == Xamarin.Essentials.DevicePlatform.Android)
                {
                    await Task.Delay(500);
                }

                await NavigationService.Navigate<CartConfirmationParameter>(typeof(CheckoutConfirmationViewModel), confirmationParameter);
                // As in the token overload, the cart is refetched before unsubscribing, and
                // failures are only logged.
                Task.Run(async () =>
                {
                    try
                    {
                        await CartService.GetCartAsync();
                        UnsubscribeFromMessages();
                    }
                    catch (Exception e)
                    {
                        Logger.Error(e, nameof(DoPlaceOrderAsync));
                    }
                });
            }, () => orderPlaced ? Task.CompletedTask : DoPlaceOrderAsync());
        }


        //METHOD TO ONLY BE CALLED FROM APPLE PAY
        private async Task DoPlaceOrderFromApplePayAsync(GetTokensForAuthenticatedPaymentDataResponse token, ShippingAddrress shippingAddress, Address billingAddress)
        {
            // Follows the same steps as the token overload of DoPlaceOrderAsync and logs
            // background failures under its own name.
            if (AccountService.IsUserLoggedIn)
            {
                var userAccountInfo = await AccountService.GetUserAccountAsync(true);

                if (!string.IsNullOrEmpty(userAccountInfo.Email))
                {
                    if (shippingAddress != null)
                        shippingAddress.Email = userAccountInfo.Email;

                    if (billingAddress != null)
                        billingAddress.Email = userAccountInfo.Email;
                }
            }

            var paymentMethod = new PaymentMethod
            {
                FullName = billingAddress.Name.FullName,
                Expiration = GetExpirationFromString(token.ExpirationDate),
                PaymentMethodType = token.CardType.Name.ToLower() == "visa" ? PaymentMethodType.VISA : Enum.Parse<PaymentMethodType>(token.CardType.Name),
                Mask = token.AccountNumberLastFour,
                Token = new Token
                {
                    Account = token.Tokens.First().TokenValue,
                    Type = token.Tokens.First().TokenType,
                },
                Address = billingAddress,
                IsApplePay = true,
                CvvRespCode = "false",
                AvsRespCode = string.Empty,
                IsRepeatDeliveryOrder = HasRepeatDelivery(_currentCart),

            };

            await GetFromApi(async () =>
            {
                SetAnalytics();

                var result = await CartService.PlaceApplePayOrderAsync(_currentCart, paymentMethod, shippingAddress, "checkout");
                await CreateQuaviliaCurbsideTripForBopusOrder(_currentCart?.StoreInfo, result?.OrderConfirmationNumber);
                ResetAnalytics();

                if (!AccountService.IsUserLoggedIn && HasBopusItems(_currentCart) && _currentCart.BopusPickupPerson != null)
                {
                    Settings.CurrentGuestBopusEmail = _currentCart.BopusPickupPerson.BopusPickupPersonEmail;
                }
                else
                {
                    Settings.CurrentGuestBopusEmail = string.Empty;
                }

                if (_currentCart.BopusPickupPerson != null && _currentCart.BopusPickupPerson.CurbsideBopusOrder)
                {
                    Settings.CurrentCurbsideOrderId = long.Parse(result.OrderConfirmationNumber);
                }

                // Clear curbside pharameter
                Settings.CurbsideSelectedInCart = CurbsideCartSelection.None;

                BranchEventTrackingService.TrackCheckout(AccountService.UserEmail, AccountService.UserPals, result.OrderConfirmationNumber, result.Subtotal, result.Taxes, result.Shipping, _currentCart.PromoCodesApplied?.Select(x => x.Code)?.ToList(), _currentCart.Shipments, _currentCart.BopusPickupPerson?.CurbsideBopusOrder ?? false);

                var offers = await ContentService.GetOffersAsync();

                var offer = offers?.Where(x => x.Position == OfferPosition.CONFIRMATION)?.FirstOrDefault();

                var confirmationParameter = new CartConfirmationParameter
                {
                    OrderSummaryParameter = new OrderSummaryParameter(result, result.PromoCodesApplied, inCart: false),
                    Offer = offer != null && offer.AppAction == OfferAppAction.CREATE_USER && this.AccountService.IsUserLoggedIn ? null : offer,
                    WasCurbsideCheckout = _currentCart.BopusPickupPerson?.CurbsideBopusOrder == true,
                    HasSameDayOrders = _currentCart.HasSameDayDeliveryProducts
                };

                await Close();

                await NavigationService.Navigate<CartConfirmationParameter>(typeof(CheckoutConfirmationViewModel), confirmationParameter);
                Task.Run(async () =>
                {
                    try
                    {
                        await CartService.GetCartAsync();
                        UnsubscribeFromMessages();
                    }
                    catch (Exception e)
                    {
                        Logger.Error(e, nameof(DoPlaceOrderFromApplePayAsync));
                    }
                });

            });
        }

        /// <summary>
        /// A true refreshAccount ignores any stored PayPal authorization; otherwise an existing
        /// token is reused and no sign-in is shown. The redirect URL is fetched in both cases.
        /// </summary>
        private Task PayWithPayPal(bool refreshAccount)
        {
            return GetFromApi(async () =>
            {
                IsBusy = true;
                var authUrl = !refreshAccount ? _currentCart.PaymentMethod?.PayPalAuthorizationToken ?? string.Empty : string.Empty;

                var redirectUrl = await CartService.GetPayPalUrlAsync();

                // Busy is cleared while the PayPal sign-in runs and set again afterwards. A result
                // containing "success" in any case has its query string parsed: for a result
                // ending in "?token=T&PayerID=P" the request gets Token T and PayerID P, with the
                // cart Id as order Id.
                if (string.IsNullOrEmpty(authUrl))
                {
                    IsBusy = false;
                    authUrl = await PayPalService.GetAuthIdAsync(redirectUrl);
                    IsBusy = true;

                    //Successfully signed in
                    if (authUrl != null && authUrl.ToLower().Contains("success"))
                    {
                        var request = new PayPalRequest();
                        request.OrderId = _currentCart.Id;
                        var values = HttpUtility.ParseQueryString(authUrl.Substring(authUrl.IndexOf("?")));
                        request.Token = values["token"];
                        request.PayerID = values["PayerID"];

                        await CartService.SendPayPaylUrlAsync(request);
                        if (_currentPaymentMethod != null)
                        {
                            // The stored method's type becomes PayPal, so the next rebuild copies
                            // it onto the cart's payment method.
                            _currentPaymentMethod.PaymentMethodType = PaymentMethodType.paypal;
                        }
                    }
                }
                // The view reloads the cart whether or not sign-in succeeded.
                await RefreshViewAsync();
            }, () => PayWithPayPal(false));
        }

        /// <summary>
        /// Gathers the non-null products of every shipment, treating a shipment without products as
        /// empty; a missing cart or shipment list skips analytics.
        /// </summary>
        private void SetAnalytics()
        {
            if (_currentCart == null)
                return;


            var products = _currentCart.Shipments?.SelectMany(shipment => shipment?.Products?.Where(p => p != null) ?? Enumerable.Empty<InCartProduct>());

            if (products == null)
                return;

            SetCompleteCareAnalytics(products, _currentCart.Id);
        }

        private void SetCompleteCareAnalytics(IEnumerable<InCartProduct> products, string orderNumber)
        {
            // Applies only when cached analytics with products exist and belong to this cart's Id.
            if (Settings.CompleteCareCheckoutAnalytics?.Products == null || Settings.CompleteCareCheckoutAnalytics.CartId != _currentCart.Id)
            {
                return;
            }

            // Cached entries are matched to cart products by product Id.
            var cachedProducts = Settings.CompleteCareCheckoutAnalytics.Products.Where(ap => products.Any(p => p.Id == ap.ProductId));
            if (cachedProducts.Count() == 0)
            {
                return;
            }

            // Each flag is true when any matched product has that user-action bit set. Example: a
            // single product with only the repeat-delivery action sets only the newly scheduled
            // repeat delivery flag; empty-category actions also append their category names.
            _currentCart.HasCompleteCareOneTimePurchase = cachedProducts.Any(p => p.UserActions.HasFlag(CheckoutAnalytics.UserAction.CompleteCareBuyAgainClicked));
            _currentCart.HasCompleteCareNewlyScheduledRepeatDelivery = cachedProducts.Any(p => p.UserActions.HasFlag(CheckoutAnalytics.UserAction.CompleteCareRepeatDeliveryClicked));
            _currentCart.HasCompleteCareEmptyCategoryFulfillment = cachedProducts.Any(p => p.UserActions.HasFlag(CheckoutAnalytics.UserAction.CompleteCareShopEmptyCategoryClicked));
            if (_currentCart.HasCompleteCareEmptyCategoryFulfillment)
            {
                _currentCart.CompleteCareEmptyCategoryFulfillmentNames.AddRange(cachedProducts.SelectMany(p => p.CompleteCareNewFulfillmentCategoryNames));
            }
        }

        /// <summary>
        /// Clears the cached analytics once an order has been placed.
        /// </summary>
        private void ResetAnalytics()
        {
            Settings.CompleteCareCheckoutAnalytics = null;
        }

        /// <summary>
        /// Creates a curbside trip only when the cart has pickup items, a curbside pickup person
        /// and a curbside store: the site Id is looked up from the store Id, the trip is created
        /// with the pickup person's name, phone and vehicle, and then orders are fetched.
        /// </summary>
        private async Task CreateQuaviliaCurbsideTripForBopusOrder(Store store, string orderId)
        {
            if (_currentCart == null || !HasBopusItems(_currentCart) || _currentCart.BopusPickupPerson == null || !_currentCart.BopusPickupPerson.CurbsideBopusOrder || !(_currentCart.StoreInfo?.CurbsideEnabled ?? false))
                return;

            var quaviliaService = Mvx.IoCProvider.GetSingleton<IQuaviliaService>();

            var storeSiteId = await quaviliaService.GetFlubySiteIdWithStoreId(store.Id);
            var request = new QuaviliaOrderRquest
            {
                Name = _currentCart?.BopusPickupPerson?.BopusPickupPersonFirstName,
                OrderId = orderId,
                Phone = _currentCart?.BopusPickupPerson?.BopusPickupPersonPhone,
                SiteId = storeSiteId,
                VehicleBrand = _currentCart?.BopusPickupPerson?.CurbsideBopusCarBrand,
                VehicleColor = _currentCart?.BopusPickupPerson?.CurbsideBopusCarColor,
                VehicleLicensePlate = _currentCart?.BopusPickupPerson?.CurbsideBopusCarLicensePlateNumber,
            };

            await quaviliaService.CreateOrderAsync(request);
            await quaviliaService.FetchOrdersAsync();
        }

        /// <summary>
        /// Shows the add card view.
        /// </summary>
        private Task ShowAddCard()
        {
            // Guests shipping items must add a shipping address before a card; logged-in users and
            // pickup-only carts skip this.
            if (!AccountService.IsUserLoggedIn && !IsBopusOnlyCart && _shippingAddress == null)
            {
                PresentAccessibleAlert("Ruh-oh!", "Please add a shipping address first");
                return Task.CompletedTask;
            }

            // The card screen starts from the cart's payment method, or from a new one when the
            // cart has none.
            var parameter = new PaymentMethodParameter(_currentCart.PaymentMethod ?? new PaymentMethod(), _shippingAddress)
            {
                EntryPoint = WalletEntryPoint.Checkout,
                FromCheckout = true,
                IsBopusOnlyCart = IsBopusOnlyCart
            };

            return NavigationService.Navigate<PaymentMethodDetailViewModel, PaymentMethodParameter>(parameter);
        }

        /// <summary>
        /// Shows the wallet.
        /// </summary>
        private Task ShowWallet()
        {
            // Opens the wallet in selection mode, returning to checkout, with the kept shipping
            // address.
            var walletParameter = new WalletParameter
            {
                EntryPoint = WalletEntryPoint.Checkout,
                ListType = WalletListType.Select,
                PopToCheckout = true,
                CartShippingAddresses = _shippingAddress,
                IsBopusOnlyCart = IsBopusOnlyCart
            };

            return NavigationService.Navigate<WalletListViewModel, WalletParameter>(walletParameter);
        }

        /// <summary>
        /// Items the selected async.
        /// </summary>
        /// <returns>The selected async.</returns>
        /// <param name="item">Item.</param>
        public override async Task ItemSelectedAsync(BaseCellViewModel item)
        {
            // Selecting a cell: a shipping address opens the address book for logged-in users or
            // an address form for guests; a promo code is removed unless it is an employee
            // discount; the rewards header applies all rewards when it shows that button; a reward
            // cell applies or removes its reward. Other cells are ignored.
            switch (item)
            {
                case ShippingAddressCellViewModel _:
                    {
                        if (AccountService.IsUserLoggedIn)
                        {
                            await NavigationService.Navigate<AddressBookListViewModel, AddressBookListViewModelParameter>(new AddressBookListViewModelParameter { Mode = AddressBookListViewModelMode.Selection, PopToCheckout = true });
                        }
                        else
                        {
                            // A guest form starts from a copy of the cart's address, or from an
                            // empty address holding the guest email from the parameter.
                            var address = _currentCart.ShippingAddress == null ? new Address { Email = Parameter?.GuestEmail } : new Address(_currentCart.ShippingAddress);
                            await NavigationService.Navigate<AddressDetailViewModel, AddressParameter>(new AddressParameter { Address = address, IsWithinCheckout = true });
                        }
                    }
                    break;
                case PromoCodeCellViewModel promoCodeCellViewModel:
                    if (!promoCodeCellViewModel.IsEmployeeDiscount)
                    {
                        await RemovePromoCodeAsync(promoCodeCellViewModel.PromoCode.Code);
                    }

                    break;
                case RewardsHeaderViewCellModel rewardsHeaderViewCellModel:
                    if (rewardsHeaderViewCellModel.ShowApplyAllButton)
                    {
                        await rewardsHeaderViewCellModel.TryApplyAllRewards(_currentCart, ApplyAllPalsRewards);
                    }
                    break;
                case RewardsCellViewModel valueCell:
                    await valueCell.TryApplyReward(_currentCart, UpdatePalsReward);
                    break;
            }
        }

        /// <summary>
        /// Determines if the cart has bopus items.
        /// </summary>
        /// <returns><c>true</c>, if cart has bopus items, <c>false</c> otherwise.</returns>
        /// <param name="cart">Cart.</param>
        private bool HasBopusItems(Cart cart) => cart?.Shipments?.Any(s => s?.ShippingMethod?.Id?.Equals("PickUpInStore", StringComparison.OrdinalIgnoreCase) ?? false) == true;

        /// <summary>
        /// Determines if the cart has shipments.
        /// </summary>
        /// <returns><c>true</c>, if cart has shipments, <c>false</c> otherwise.</returns>
        /// <param name="cart">Cart.</param>
        private bool HasShipments(Cart cart) => cart?.Shipments?.Any(s => ShipmentsPredicate(s)) == true;

        /// <summary>
        /// The shipments that pass ShipmentsPredicate; null when the cart or its shipments are
        /// null.
        /// </summary>
        List<Shipment> GetShipments(Cart cart) => cart?.Shipments?.Where(s => ShipmentsPredicate(s)).ToList();

        private bool ShipmentsPredicate(Shipment s)
        {
            // A shipment counts as shipped when any product's filled purchasing option is not
            // "PickUpInStore", ignoring case; no products means not shipped. HasBopusItems looks
            // at the shipment's method instead, so a mixed shipment can count for both.
            return s.Products != null ? s.Products.Any(p => !p.PurchasingOptionsFilled.FieldId.Equals("PickUpInStore", StringComparison.OrdinalIgnoreCase)) : false;
        }

        /// <summary>
        /// Determines if cart has any items.
        /// </summary>
        /// <returns><c>true</c>, if cart has shipments or bopus items, <c>false</c> otherwise.</returns>
        /// <param name="cart">Cart.</param>
        private bool HasAnyItems(Cart cart) => HasShipments(cart) || HasBopusItems(cart);

        /// <summary>
        /// Determines if cart has any repeat delivery selections
        /// </summary>
        /// <param name="cart">Cart</param>
        private bool HasRepeatDelivery(Cart cart)
        {
            // A null cart or shipment list gives false; otherwise true when any product has repeat
            // delivery selected.
            if (cart == null)
                return false;

            if (cart.Shipments == null)
                return false;

            return cart.Shipments.Any(x => x.Products != null && x.Products.Any(y => y.HasRepeatDeliverySelected));
        }

        /// <summary>
        /// Sign in from checkout hides the continue-as-guest option.
        /// </summary>
        protected override Task DoSignIn() => NavigationService.Navigate<LoginViewModel, LoginParameter>(new LoginParameter(LoginSource.Checkout) { IsContinueAsGuestVisible = false });

        protected override Task Init(CheckoutParameter parameter)
        {
            // Apple Pay visibility starts from the navigation parameter; Task.Delay(0) returns an
            // already completed task.
            IsApplePayButtonVisible = parameter.IsApplePay;
            return Task.Delay(0);
        }

        #endregion Private Methods

        #endregion Methods
    }
}
