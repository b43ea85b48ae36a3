/*
 * Shows one repeat delivery and lets the user pause, resume, skip, cancel or reschedule it, and
 * change its quantity, address, payment and add-ons. Navigation hands over a
 * RepeatDeliveryTransferData. LoadDataInternalAsync then fetches the delivery from
 * IRepeatDeliveryService and builds bindable display models from it: delivery information,
 * add-ons, shipping, order summary and payment. Every change handler calls a service method, then
 * RepeatDeliveryChangedAsync, which notifies the shop and repeat-delivery list view models and
 * reloads everything. Handlers that open other pages set BlockExecutingAppearingCommand first, so
 * the next load after returning is skipped once. Address and payment choices come back through
 * ReceiveData.
 */
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Interfaces.Repositories;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.Auth;
using Solvonix.Core.Entities.Models.RepeatDelivery;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.Entities.Models.Shop.Cart;
using Solvonix.Core.Entities.Models.Shop.Payment;
using Solvonix.Core.UI.Entities.Helpers;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Models;
using Solvonix.Core.UI.Entities.Models.RepeatDelivery;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;
using Solvonix.Core.UI.Entities.TransferData;
using Solvonix.Core.UI.Resources.Strings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.PageModels.Shared.RepeatDelivery
{
    using IRepeatDeliveryService = Solvonix.Core.Entities.Interfaces.Services.IRepeatDeliveryService;
    using Product = Solvonix.Core.Entities.Models.Shop.Product.Product;
	public class RepeatDeliveryDetailPageViewModel : NavigatingViewModel
    {
        #region Private Fiels 

        /// <summary>
        /// Only used to look up the account email when a PayPal payment has no email of its own.
        /// </summary>
        readonly IAccountServiceRepository _accountServiceRepository;
        readonly IRepeatDeliveryService _repeatDeliveryService;

        /// <summary>
        /// Set only through TransferredData; its listing supplies the order id and any Rx pending
        /// message for every load.
        /// </summary>
        RepeatDeliveryTransferData _repeatDeliveryTransferData;
        /// <summary>
        /// Latest server copy of the delivery; every Load* helper and change handler reads ids and
        /// values from it, so it must be loaded before any command runs.
        /// </summary>
        Solvonix.Core.Entities.Models.Shared.RepeatDelivery _repeatDelivery;
        RepeatDeliveryInformationDisplayModel _repeatDeliveryInformation;

        AddressInfoItemDisplayModel _shippingAddress;
        CardInfoItemDisplayModel _paymentMethod;
        OrderSummaryItemDisplayModel _orderSummaryInfo;

        /// <summary>
        /// Sum of add-on quantities, not the number of add-on rows.
        /// </summary>
        int _repeatDeliveryTotalAddons;
        bool _repeatDeliveryHasAddons;
        bool _isFreshPetProduct;
        ObservableRangeCollection<AddOnDisplayModel> _repeatDeliveryAddOns;
        string _orderSummaryBottomText;
        #endregion

        #region Constructors

        public RepeatDeliveryDetailPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper,
            IAccountServiceRepository accountServiceRepository,
            IRepeatDeliveryService repeatDeliveryService)
          : base(navigatingViewModelHelper)
        {
            _accountServiceRepository = accountServiceRepository;
            _repeatDeliveryService = repeatDeliveryService;

            Title = AppResources.RepeatDeliveryDisplayText;

            // Created once here and refilled in place by ReplaceRange, so bound views keep the
            // same collection instance.
            RepeatDeliveryAddOns = new ObservableRangeCollection<AddOnDisplayModel>();

            // Load and Retry run the same loader, so a retry repeats the full fetch and rebuild.
            Load = new AsyncCommand(LoadDataAsync);
            Retry = new AsyncCommand(LoadDataAsync);
            PauseRepeatDeliveryCommand = new AsyncCommand(HandlePauseRepeatDeliveryAsync);
            CancelRepeatDeliveryCommand = new AsyncCommand(HandleCancelRepeatDeliveryAsync);
            SkipNextRepeatDeliveryCommand = new AsyncCommand(HandleSkipNextRepeatDeliveryAsync);
            QuantityPickerCommand = new AsyncCommand(HandleQuantityPickerAsync);
            ShowRecommendedProductsCommand = new AsyncCommand(HandleShowRecommendedProductsAsync);
            ProductDetailCommand = new AsyncCommand(HandleProductDetailAsync);
            ScheduleCommand = new AsyncCommand(HandleScheduleAsync);
            ShippingAddressCommand = new AsyncCommand(HandleShippingAddressAsync);
            PaymentCommand = new AsyncCommand(HandlePaymentAsync);
            AddOnUpdateQuantityCommand = new AsyncCommand<AddOnDisplayModel>(HandleAddOnUpdateQuantityAsync);
            AddOnRemoveProductCommand = new AsyncCommand<AddOnDisplayModel>(HandleAddOnRemoveProductAsync);
            AddOnProductDetailCommand = new AsyncCommand<AddOnDisplayModel>(HandleAddOnProductDetailAsync);
            ShippingToolTipCommand = new AsyncCommand(HandleShippingToolTipAsync);
        }

        #endregion

        #region Public Properties

        public string OrderSummaryBottomText {
            get => _orderSummaryBottomText;
            set => SetProperty(ref _orderSummaryBottomText, value);
        }

        public OrderSummaryItemDisplayModel OrderSummaryInfo {
            get => _orderSummaryInfo;
            set => SetProperty(ref _orderSummaryInfo, value);
        }

        public int RepeatDeliveryTotalAddons {
            get => _repeatDeliveryTotalAddons;
            set => SetProperty(ref _repeatDeliveryTotalAddons, value);
        }

        public bool RepeatDeliveryHasAddons {
            get => _repeatDeliveryHasAddons;
            set => SetProperty(ref _repeatDeliveryHasAddons, value);
        }

        public bool IsFreshPetProduct {
            get => _isFreshPetProduct;
            set => SetProperty(ref _isFreshPetProduct, value);
        }

        public AddressInfoItemDisplayModel ShippingAddress {
            get => _shippingAddress;
            private set => SetProperty(ref _shippingAddress, value);
        }

        public CardInfoItemDisplayModel PaymentMethod {
            get => _paymentMethod;
            private set => SetProperty(ref _paymentMethod, value);
        }

        public RepeatDeliveryInformationDisplayModel RepeatDeliveryInformation {
            get => _repeatDeliveryInformation;
            set => SetProperty(ref _repeatDeliveryInformation, value);
        }

        public ObservableRangeCollection<AddOnDisplayModel> RepeatDeliveryAddOns {
            get => _repeatDeliveryAddOns;
            set => SetProperty(ref _repeatDeliveryAddOns, value);
        }

        /// <summary>
        /// Only a RepeatDeliveryTransferData is accepted; any other value is ignored and the
        /// previous transfer data is kept.
        /// </summary>
        public override object TransferredData {
            set {
                if (value is RepeatDeliveryTransferData transferData)
                    _repeatDeliveryTransferData = transferData;
            }
        }

        #endregion

        #region Commands

        public IAsyncCommand<AddOnDisplayModel> AddOnUpdateQuantityCommand { get; }

        public IAsyncCommand<AddOnDisplayModel> AddOnRemoveProductCommand { get; }
        public IAsyncCommand ShippingToolTipCommand { get; }

        public IAsyncCommand PauseRepeatDeliveryCommand { get; }

        public IAsyncCommand CancelRepeatDeliveryCommand { get; }

        public IAsyncCommand SkipNextRepeatDeliveryCommand { get; }

        public IAsyncCommand QuantityPickerCommand { get; }

        public IAsyncCommand ProductDetailCommand { get; }

        public IAsyncCommand ShowRecommendedProductsCommand { get; }

        public IAsyncCommand ScheduleCommand { get; }

        public IAsyncCommand ShippingAddressCommand { get; }

        public IAsyncCommand PaymentCommand { get; }

        public IAsyncCommand<AddOnDisplayModel> AddOnProductDetailCommand { get; }

        #endregion

        #region Methods

        /// <summary>
        /// IsBusy can be reset unconditionally after the await because LoadDataInternalAsync
        /// catches every exception itself.
        /// </summary>
        async Task LoadDataAsync()
        {

            IsBusy = true;
            await LoadDataInternalAsync();
            IsBusy = false;
        }

        /// <summary>
        /// Also called directly by RepeatDeliveryChangedAsync after each change, so refreshes use
        /// IsTransparentBusy from the calling handler rather than IsBusy.
        /// </summary>
        async Task LoadDataInternalAsync()
        {
            try
            {
                // Set by handlers that navigate away; whichever load comes first afterwards
                // returns immediately and clears the flag, so only that single call is skipped.
                if (BlockExecutingAppearingCommand)
                {
                    BlockExecutingAppearingCommand = false;
                    return;
                }

                // Without a listing there is no order id to fetch, so the error screen is shown
                // instead.
                if (_repeatDeliveryTransferData.RepeatDeliveryListing is null)
                {
                    LoadCompleted = true;
                    ShowErrorScreen = true;
                    return;
                }

                var repeatDelivery = await _repeatDeliveryService.GetRepeatDeliveryAsync(_repeatDeliveryTransferData.RepeatDeliveryListing.RepeatDeliveryOrderId);

                // The message from the listing replaces the fetched one only when it is not blank,
                // so a blank listing value never erases a message the service returned.
                var rxPendingMessage = _repeatDeliveryTransferData?.RepeatDeliveryListing?.RepeatDeliveryStatus?.RxPendingMessage;

                if (!rxPendingMessage.IsBlank())
                    repeatDelivery.RepeatDeliveryStatus.RxPendingMessage = rxPendingMessage;

                _repeatDelivery = repeatDelivery;

                // The order matters: LoadFreshPetStatus and LoadRepeatItemInformation set flags
                // that the command guards read, and the add-ons are awaited before the summary and
                // payment are built.
                if (_repeatDelivery != null)
                {
                    LoadFreshPetStatus();
                    
                    LoadRepeatItemInformation();

                    await LoadAddonItemsAsync();

                    LoadShippingInformation();

                    LoadOrderSummary();

                    await LoadPaymentAsync();
                }

                LoadCompleted = true;
                ShowErrorScreen = false;
            }
            catch (Exception ex)
            {
                // Any failure in fetching or building the models ends here; LoadCompleted and
                // ShowErrorScreen are then left to ErrorHappened.
                ErrorHappened(ex);

            }
        }

        void LoadFreshPetStatus()
        {
            IsFreshPetProduct = _repeatDelivery.IsFreshPetItem ;
        }

        /// <summary>
        /// The display model is built from the whole delivery; its Status object is what later gets
        /// mutated and sent back on pause, resume, skip and cancel.
        /// </summary>
        void LoadRepeatItemInformation() => RepeatDeliveryInformation = new RepeatDeliveryInformationDisplayModel(_repeatDelivery);

        async Task LoadAddonItemsAsync()
        {
            // The counters and list are reset before the fetch, so a null or empty result leaves
            // the page with no add-ons rather than stale ones.
            RepeatDeliveryAddOns.Clear();
            RepeatDeliveryTotalAddons = 0;
            RepeatDeliveryHasAddons = false;

            var addOnProducts = await _repeatDeliveryService.GetAddOnItemsAsync(_repeatDelivery.RepeatDeliveryOrderId);

            if (addOnProducts is null || addOnProducts.IsEmpty())
                return;

            var addOns = new List<AddOnDisplayModel>();

            foreach (var product in addOnProducts)
            {
                var addOn = new AddOnDisplayModel()
                {
                    RepeatDeliveryOrderId = product.RepeatDeliveryOrderId,
                    OrderItemId = product.OrderItemId,
                    Price = product.UserPrice.PriceRepeatDelivery?.AsUSDollars() ?? string.Empty,
                    ProductSku = product.Sku,
                    Brand = product.BrandName,
                    Name = product.Name,
                    ImageUrl = product.ImageUrl,
                    Qty = product.Quantity,
                };

                addOns.Add(addOn);

                // For two add-ons with quantities 2 and 3 the total is 5 and
                // RepeatDeliveryHasAddons becomes true; rows whose quantities all total 0 still
                // appear in the list, but the flag stays false.
                RepeatDeliveryTotalAddons += product.Quantity;
            }

            // The whole batch is added in one ReplaceRange call rather than one Add per item.
            RepeatDeliveryAddOns.ReplaceRange(addOns);
            RepeatDeliveryHasAddons = RepeatDeliveryTotalAddons != 0;
        }

        void LoadShippingInformation()
        {
            // An address counts only if it exists and has a non-blank zip. Otherwise the name line
            // shows the add-address prompt and both address lines are empty.
            var hasAddress = _repeatDelivery.ShippingAddress is not null && _repeatDelivery.ShippingAddress.Zip.IsNotBlank();

            ShippingAddress = new AddressInfoItemDisplayModel()
            {
                NameText = hasAddress ? _repeatDelivery.ShippingAddress.Name.FullName : AppResources.AddNewShippingAddressText,
                AddressLine1 = hasAddress ? _repeatDelivery.ShippingAddress.GetFullStreet() : string.Empty,
                CityStateZip = hasAddress ? _repeatDelivery.ShippingAddress.GetCityStateZip() : string.Empty
            };
        }

        void LoadOrderSummary()
        {
            var summary = _repeatDelivery.OrderSummary;

            // All four visibility and estimate flags are fixed to true, so shipping is always
            // shown as an estimate and the total as before taxes.
            OrderSummaryInfo = new OrderSummaryItemDisplayModel
            {
                OrderSubTotal = summary.Subtotal.AsUSDollars(),
                Shipping = summary.EstimatedShipping.AsUSDollars(),
                OrderTotal = summary.TotalBeforeTaxes.AsUSDollars(),
                IsEstimatedShipping = true,
                IsShippingVisible = true,
                IsOrderTotalBeforeTaxes = true,
                ShippingToolTip = summary.ShippingToolTipText,
                IsShippingToolTipVisible = true,
                ShippingToolTipAccessibilityText = AppResources.EstimatedShippingInfoText + ", " + AppResources.ButtonActionAccessibilityText
            };

            OrderSummaryBottomText = _repeatDelivery.EstimatedTotalText;
        }

        async Task LoadPaymentAsync()
        {
            var payment = _repeatDelivery.PaymentMethod;

            var isPayPal = payment.PaymentMethodType == Solvonix.Core.Entities.Enums.Shop.PaymentMethodType.paypal;
            // The image name is looked up from the lowercased enum name of the payment method
            // type.
            var paymentImageUrl = PaymentImageHelper.GetPaymentImageName(payment.PaymentMethodType.ToString().ToLower());
            var payPalEmail = payment.PayPalEmail;

            // A PayPal method without its own email shows the signed-in account's email, taken
            // from cached account data where available.
            if (isPayPal && payPalEmail.IsBlank())
            {
                User user = await _accountServiceRepository.GetUserAccountAsync(usePreviouslyCachedData: true, forceRefresh: false);
                payPalEmail = user.Email;
            }

            // PayPal shows the PayPal label and the email with no expiration. A card shows the
            // holder name, the ends-in text plus the mask, and the expires text followed by a
            // two-digit month and year.
            PaymentMethod = new CardInfoItemDisplayModel()
            {
                CardHolderName = isPayPal ? AppResources.PaypalText : payment.FullName,
                CardMask = isPayPal ? payPalEmail : AppResources.EndsInText + " " + payment.Mask,
                Expiration = isPayPal ? null : string.Format("{0} {1:MM/yy}", AppResources.ExpiresText, payment.Expiration),
                IsCardImageVisible = paymentImageUrl.IsAssigned(),
                ImageUrl = "resource://Solvonix.Core.UI.Resources.Images." + paymentImageUrl + ".svg"
            };
        }

        /// <summary>
        /// Acts as a toggle. A suspended delivery is resumed through an action sheet; any other
        /// status asks for confirmation and then pauses.
        /// </summary>
        async Task HandlePauseRepeatDeliveryAsync()
        {
            if (RepeatDeliveryInformation.Status.RepeatDeliveryStatusId.Equals("suspended", StringComparison.CurrentCultureIgnoreCase))
            {
                // The second option shows the next ship date as abbreviated month, two-digit day
                // and four-digit year. Choosing it sets ResumeNow to false, so resumption waits
                // for that date.
                var options = new[] { AppResources.PlaceOrderTodayText, string.Format(AppResources.PlaceOrderDateText, RepeatDeliveryInformation.Status.NextShipDate.ToString("MMM dd, yyyy")) };
                var resumeOption = await DisplayActionSheet(AppResources.PauseRepeatDeliveryMessageText, options);

                // A blank result or the cancel text leaves the delivery unchanged.
                if (resumeOption.IsBlank() || resumeOption.Equals(AppResources.CancelText, StringComparison.CurrentCultureIgnoreCase))
                    return;

                RepeatDeliveryInformation.Status.ResumeNow = resumeOption.Equals(AppResources.PlaceOrderTodayText, StringComparison.CurrentCultureIgnoreCase);
                // The status id is changed on the shared Status object before sending, and that
                // same object is what UpdateRepeatDeliveryStatusAsync sends to the service.
                RepeatDeliveryInformation.Status.RepeatDeliveryStatusId = "resume";

                await UpdateRepeatDeliveryStatusAsync();

                // These flags are set after the update, and the update has already reloaded
                // RepeatDeliveryInformation, so they apply to the rebuilt model.
                RepeatDeliveryInformation.IsNextButtonVisible = true;
                RepeatDeliveryInformation.IsLastChanceDateVisible = true;

            }
            else
            {
                // The status change runs only if the user confirms the dialog.
                var confirmFunc = new Func<Task>(async () =>
                {
                    RepeatDeliveryInformation.Status.RepeatDeliveryStatusId = "pause";
                    await UpdateRepeatDeliveryStatusAsync();

                    RepeatDeliveryInformation.IsNextButtonVisible = false;
                    RepeatDeliveryInformation.IsLastChanceDateVisible = false;
                });
                await ConfirmAsync(AppResources.PauseRepeatDeliveryText, AppResources.PauseRepeatDeliveryMessageText, AppResources.PauseText, AppResources.CancelText, confirmFunc);
            }
        }

        /// <summary>
        /// Two-level reason selection: a primary reason, then an optional secondary one. The
        /// delivery is cancelled with the combined text and the page closes.
        /// </summary>
        async Task HandleCancelRepeatDeliveryAsync()
        {
            try
            {

                var buttons = RepeatDeliveryReasons.RepeatDeliveryReasonCancelOptions.Select(o => o.PrimaryReason.Value).ToArray();
                var title = AppResources.SelectReasonCancelText;

                var cancellationReason = await DisplayActionSheet(title, buttons);

                // Back, cancel or a dismissed sheet (null) ends the flow without cancelling.
                if (cancellationReason is null || cancellationReason.Equals(AppResources.BackText, StringComparison.CurrentCultureIgnoreCase) || cancellationReason.Equals(AppResources.CancelText, StringComparison.CurrentCultureIgnoreCase))
                    return;

                // Single throws if no reason or more than one reason has the chosen text; that
                // exception is handled by the catch below, which offers to rerun the whole
                // handler.
                var primarySelection = RepeatDeliveryReasons.RepeatDeliveryReasonCancelOptions.Single(o => o.PrimaryReason.Value == cancellationReason);

                // When the primary reason has no secondary reasons, buttons becomes null and the
                // second sheet is skipped.
                buttons = primarySelection.SecondaryReasons?.Select(o => o.Value).ToArray();

                var secondaryCancellationReason = default(string);

                if (buttons is not null)
                {
                    title = AppResources.AdditionalInformationText;
                    secondaryCancellationReason = await DisplayActionSheet(title, buttons);
                    if (secondaryCancellationReason is null || secondaryCancellationReason.Equals(AppResources.BackText, StringComparison.CurrentCultureIgnoreCase) || secondaryCancellationReason.Equals(AppResources.CancelText, StringComparison.CurrentCultureIgnoreCase))
                        return;
                }

                // Without a second sheet the looked-up value is null, so nothing matches and only
                // the primary text is sent.
                var secondarySelection = primarySelection.SecondaryReasons?.SingleOrDefault(o => o.Value == secondaryCancellationReason);

                RepeatDeliveryInformation.Status.RepeatDeliveryStatusId = "cancel";
                RepeatDeliveryInformation.Status.CancellationReasonText = primarySelection.PrimaryReason.Value;

                if (secondarySelection is not null)
                    RepeatDeliveryInformation.Status.CancellationReasonText += " | " + secondarySelection.Value;

                await UpdateRepeatDeliveryStatusAsync();

                // The page is closed after UpdateRepeatDeliveryStatusAsync returns, including when
                // that method handled an error itself.
                await GoBackAsync();
            }
            catch (Exception ex)
            {
                await LogExceptionAndConfirmAsync(ex, default, HandleCancelRepeatDeliveryAsync);
            }
        }

        async Task HandleSkipNextRepeatDeliveryAsync()
        {
            // Skipping sends the "skipNext" status id only after the user confirms.
            var confirmFunc = new Func<Task>(async () =>
            {
                RepeatDeliveryInformation.Status.RepeatDeliveryStatusId = "skipNext";
                await UpdateRepeatDeliveryStatusAsync();
            });
            await ConfirmAsync(AppResources.SkipNextRepeatDeliveryText, AppResources.SkipNextRepeatDeliveryMessageText, AppResources.SkipNextText, AppResources.CancelText, confirmFunc);
        }

        async Task HandleQuantityPickerAsync()
        {
            // Quantity cannot be changed for Rx, pending Rx or fresh-pet deliveries.
            if (RepeatDeliveryInformation.IsRxDelivery || RepeatDeliveryInformation.IsPendingRxDelivery || RepeatDeliveryInformation.IsFreshPetProduct) return;

            var options = new List<string>();

            // Offers quantities 1 through 50; the loop stops before 51.
            for (int i = 1; i < 51; i++)
            {
                options.Add(i.ToString());
            }

            var quantity = await DisplayActionSheet(AppResources.PickQuantityText, options.ToArray());

            if (quantity is null || quantity.Equals(AppResources.CancelText, StringComparison.CurrentCultureIgnoreCase))
                return;

            // Any other choice that does not parse as a number is ignored.
            if (int.TryParse(quantity, out var newQuantity))
            {
                try
                {
                    IsTransparentBusy = true;

                    await _repeatDeliveryService.UpdateRepeatDeliveryProductQuantity(_repeatDelivery.RepeatDeliveryOrderId, _repeatDelivery.RepeatDeliveryProduct.Id, newQuantity);
                    await RepeatDeliveryChangedAsync();
                }
                catch (Exception ex)
                {
                    await LogExceptionAndConfirmAsync(ex, default, HandleQuantityPickerAsync);
                }
                finally
                {
                    IsTransparentBusy = false;
                }
            }
        }

        async Task HandleScheduleAsync()
        {
            // Same Rx and fresh-pet guard as the quantity picker.
            if (RepeatDeliveryInformation.IsRxDelivery || RepeatDeliveryInformation.IsPendingRxDelivery || RepeatDeliveryInformation.IsFreshPetProduct) return;

            // Set before opening the modal so the page does not reload on its own when it
            // reappears.
            BlockExecutingAppearingCommand = true;

            var transferData = new RepeatDeliveryCadenceTransferData()
            {
                RepeatDelivery = _repeatDelivery,
                RepeatDeliveryCadenceReturnFunc = UpdateRepeatDeliveryCadenceAsync
            };

            await NavigationHelper.NavigateModalAsync<RepeatDeliveryCadenceListPageViewModel>(Navigation, transferData, true);
        }

        async Task HandleShippingAddressAsync()
        {
            // Same Rx and fresh-pet guard as the quantity picker.
            if (RepeatDeliveryInformation.IsRxDelivery || RepeatDeliveryInformation.IsPendingRxDelivery || RepeatDeliveryInformation.IsFreshPetProduct) return;

            BlockExecutingAppearingCommand = true;

            // Signed-in users pick from their address list; other users go straight to the
            // add-address form. Either way the chosen id comes back through ReceiveData.
            if (IsUserLoggedIn)
            {
                var addressTransferData = new AddressTransferData
                {
                    PageViewMode = Enums.PageViewMode.Select,
                    IsRxAddressSelection = true,
                    SelectedAddress = _repeatDelivery.ShippingAddress ?? new Address()
                };

                await NavigationHelper.NavigateAsync<AddressListPageViewModel>(Navigation, addressTransferData);
            }
            else
            {
                var addressTransferData = new AddressTransferData
                {
                    SelectedAddress = _repeatDelivery.ShippingAddress ?? new Address(),
                    IsRxAddressSelection = true,
                    PageViewMode = Enums.PageViewMode.Add
                };

                await NavigationHelper.NavigateAsync<AddressAddEditPageViewModel>(Navigation, addressTransferData);
            }
        }

        async Task HandlePaymentAsync()
        {
            // Unlike shipping and schedule, payment changes stay open for fresh-pet deliveries;
            // only Rx and pending Rx deliveries are blocked.
            if (RepeatDeliveryInformation.IsRxDelivery || RepeatDeliveryInformation.IsPendingRxDelivery) return;

            BlockExecutingAppearingCommand = true;

            // When the user is not signed in, only the flag is set and no page opens.
            if (IsUserLoggedIn)
            {
                var walletPageTransferData = new WalletPageTransferData
                {
                    PageViewMode = Enums.PageViewMode.Select,
                    IsRxAddressSelection = true
                };

                await NavigationHelper.NavigateAsync<WalletListPageViewModel>(Navigation, walletPageTransferData);
            }
        }

        async Task HandleProductDetailAsync()
        {
            // Fresh-pet products do not open a product detail page.
            if (IsFreshPetProduct)
                return;

            await NavigateToProductDetailAsync(_repeatDelivery.RepeatDeliveryProduct.Sku);
        }

        async Task HandleAddOnProductDetailAsync(AddOnDisplayModel addOn)
        {
            await NavigateToProductDetailAsync(addOn.ProductSku);
        }

        async Task HandleShowRecommendedProductsAsync()
        {
            // The tracking payload records the discontinued SKU and brand together with the
            // replacement SKU, and the page then opens that replacement SKU.
            var dict = new Dictionary<string, string>()
            {
                { "Discontinued Product SKU" , _repeatDelivery.RepeatDeliveryProduct.Sku },
                { "Discontinued Brand Name" , _repeatDelivery.RepeatDeliveryProduct.BrandName },
                { "Recommended Replacement SKU", _repeatDelivery.RepeatDeliveryProduct.ReplacementSku },
            };

            PostTracking("repeatdelivery-nutrition-redirect", dict);

            await NavigateToProductDetailAsync(_repeatDelivery.RepeatDeliveryProduct.ReplacementSku);
        }

        async Task NavigateToProductDetailAsync(string id)
        {
            ProductDetailTransferData dataTransfer = new ProductDetailTransferData { Id = id };

            // Product detail always opens as a modal, keyed only by the SKU passed in.
            await NavigationHelper.NavigateModalAsync<ProductDetailPageViewModel>(Navigation, dataTransfer, true, null, true);
        }

        /// <summary>
        /// Sends the whole Status object, including ResumeNow, for the current order id. On failure
        /// the error is logged and the user can rerun this same update.
        /// </summary>
        async Task UpdateRepeatDeliveryStatusAsync()
        {
            try
            {
                IsTransparentBusy = true;
                await _repeatDeliveryService.UpdateRepeatDeliveryStatusAsync(_repeatDelivery.RepeatDeliveryOrderId, RepeatDeliveryInformation.Status, RepeatDeliveryInformation.Status.ResumeNow);
                await RepeatDeliveryChangedAsync();
            }
            catch (Exception ex)
            {
                // The retry reruns the update with the Status object as it is now, so a status id
                // set by the caller is sent again.
                await LogExceptionAndConfirmAsync(ex, default, UpdateRepeatDeliveryStatusAsync);
            }
            finally
            {         
                IsTransparentBusy = false;
            }
        }

        async Task UpdateRepeatDeliveryShippingAddressAsync(string shippingAddressId)
        {
            try
            {
                IsTransparentBusy = true;
                // Receives an address id from ReceiveData and applies it as the delivery's
                // shipping address.
                await _repeatDeliveryService.ApplyExistingShippingAddress(_repeatDelivery.RepeatDeliveryOrderId, shippingAddressId);
                await RepeatDeliveryChangedAsync();
            }
            catch (Exception ex)
            {
                await LogExceptionAndConfirmAsync(ex, default, () => UpdateRepeatDeliveryShippingAddressAsync(shippingAddressId));
            }
            finally
            {
                IsTransparentBusy = false;
            }
        }

        /// <summary>
        /// Saves the chosen cadence first. A changed shipping date is then sent in a second call,
        /// the overload that takes the date.
        /// </summary>
        async Task UpdateRepeatDeliveryCadenceAsync(Models.RepeatDelivery.RepeatDeliveryCadenceDisplayModel repeatDeliveryCadenceDisplayModel)
        {
            try
            {
                IsTransparentBusy = true;

                await _repeatDeliveryService.UpdateRepeatCadenceAsync(_repeatDelivery.RepeatDeliveryOrderId, repeatDeliveryCadenceDisplayModel.CadenceId);

                if (repeatDeliveryCadenceDisplayModel.IsShippingDateChanged)
                    await _repeatDeliveryService.UpdateRepeatCadenceAsync(_repeatDelivery.RepeatDeliveryOrderId, repeatDeliveryCadenceDisplayModel.CadenceDateTime);

                await RepeatDeliveryChangedAsync();
            }
            catch (Solvonix.Core.Entities.Exceptions.RestException restException)
            {
                await DisplayMessage(restException.Title, restException.ApiErrorResponseMessage);
            }
            catch (Exception ex)
            {
                await LogExceptionAndConfirmAsync(ex, default, () => UpdateRepeatDeliveryCadenceAsync(repeatDeliveryCadenceDisplayModel));
            }
            finally
            {
                IsTransparentBusy = false;
            }
        }

        /// <summary>
        /// Receives a payment method id from ReceiveData and applies it to the delivery.
        /// </summary>
        async Task UpdateRepeatDeliveryPaymentAsync(string shippingAddressId)
        {
            try
            {
                IsTransparentBusy = true;
                await _repeatDeliveryService.SetPaymentMethodAsync(_repeatDelivery.RepeatDeliveryOrderId, shippingAddressId);
                await RepeatDeliveryChangedAsync();
            }
            catch (Exception ex)
            {
                await LogExceptionAndConfirmAsync(ex, default, () => UpdateRepeatDeliveryPaymentAsync(shippingAddressId));
            }
            finally
            {
                IsTransparentBusy = false;
            }
        }

        /// <summary>
        /// Add-ons use the same 1 to 50 picker as the main product, but add-on quantity can be
        /// changed for any delivery type.
        /// </summary>
        async Task HandleAddOnUpdateQuantityAsync(AddOnDisplayModel addOn)
        {
            var options = new List<string>();

            for (int i = 1; i < 51; i++)
            {
                options.Add(i.ToString());
            }

            var quantity = await DisplayActionSheet(AppResources.PickQuantityText, options.ToArray());

            if (quantity is null || quantity.Equals(AppResources.CancelText, StringComparison.CurrentCultureIgnoreCase))
                return;

            if (int.TryParse(quantity, out var newQuantity))
            {
                try
                {
                    IsTransparentBusy = true;

                    // The item id sent is the add-on's own order id and item id joined by a dash,
                    // so order "R1" with item "7" becomes "R1-7".
                    await _repeatDeliveryService.UpdateAddOnItemQuantityAsync(_repeatDelivery.RepeatDeliveryOrderId, addOn.RepeatDeliveryOrderId + "-" + addOn.OrderItemId, newQuantity);
                    await RepeatDeliveryChangedAsync();
                }
                catch (Solvonix.Core.Entities.Exceptions.RestException restException)
                {
                    await DisplayMessage(restException.Title, restException.ApiErrorResponseMessage);
                }
                catch (Exception ex)
                {
                    await LogExceptionAndConfirmAsync(ex, default, () => HandleAddOnUpdateQuantityAsync(addOn));
                }
                finally
                {
                    IsTransparentBusy = false;
                }
            }
        }

        async Task HandleAddOnRemoveProductAsync(AddOnDisplayModel addOn)
        {
            // Removal is sent as a quantity update to 0, and only after the user confirms.
            bool result = await ConfirmAsync(null, AppResources.RemoveAddOnMessageText, AppResources.OkText, AppResources.CancelText);
            if (!result) return;
            {
                try
                {
                    IsTransparentBusy = true;

                    await _repeatDeliveryService.UpdateAddOnItemQuantityAsync(_repeatDelivery.RepeatDeliveryOrderId, addOn.RepeatDeliveryOrderId + "-" + addOn.OrderItemId, 0);
                    await RepeatDeliveryChangedAsync();
                }
                catch (Exception ex)
                {
                    // The retry callback passed here is the quantity-update handler, not the
                    // remove handler.
                    await LogExceptionAndConfirmAsync(ex, default, () => HandleAddOnUpdateQuantityAsync(addOn));
                }
                finally
                {
                    IsTransparentBusy = false;
                }
            }
        }

        /// <summary>
        /// The two other view models are told about the change before this page reloads its own
        /// data.
        /// </summary>
        async Task RepeatDeliveryChangedAsync()
        {
            NavigationHelper.SendDataToModel<RepeatDeliveryDetailPageViewModel, ShopPageViewModel>("RepeatDeliveryChanged");
            NavigationHelper.SendDataToModel<RepeatDeliveryDetailPageViewModel, RepeatDeliveryPageViewModel>("RepeatDeliveryChanged");

            await LoadDataInternalAsync();
        }

        async Task HandleShippingToolTipAsync()
        {
            // The tooltip is shown with an empty title.
            await DisplayMessage("", OrderSummaryInfo.ShippingToolTip, null);
        }

        /// <summary>
        /// The sender type decides the meaning: address pages send a shipping address id, wallet
        /// pages send a payment method id. The update is started without being awaited, so
        /// ReceiveData returns before the service call finishes.
        /// </summary>
        public override void ReceiveData<T>(object dataToReceive)
        {
            if ((typeof(T) == typeof(AddressListPageViewModel) || typeof(T) == typeof(AddressAddEditPageViewModel)) && dataToReceive is string shippingAddressId)
            {
                UpdateRepeatDeliveryShippingAddressAsync(shippingAddressId);
            }
            else if ((typeof(T) == typeof(WalletListPageViewModel) || typeof(T) == typeof(WalletAddEditPageViewModel)) && dataToReceive is string paymentId)
            {
                UpdateRepeatDeliveryPaymentAsync(paymentId);
            }
        }

        /// <summary>
        /// Clears the delivery, add-on state and information model. ShippingAddress, PaymentMethod
        /// and the order summary keep their last values until the next load replaces them.
        /// </summary>
        protected override Task ClearModelData()
        {
            _repeatDelivery = null;
            RepeatDeliveryTotalAddons = default;
            RepeatDeliveryHasAddons = default;
            RepeatDeliveryAddOns.Clear();
            RepeatDeliveryInformation = default;

            return Task.CompletedTask;
        }
        #endregion
    }
}
