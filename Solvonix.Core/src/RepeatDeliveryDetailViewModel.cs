/*
 * Shows one repeat delivery as a list of cells and applies the user's edits through
 * RepeatDeliveryService. RefreshViewAsync fetches the delivery by the parameter's order id and
 * rebuilds the list in this order: item info cell, then an optional add-on header with add-on
 * cells, then the shipping header and address cell, then the payment header and payment cell. Each
 * edit (item or add-on quantity, status, cadence, address) calls the service, reloads, then
 * publishes RepeatDeliveryChangedMessage. Address changes use short-lived subscriptions that open
 * when the address cell is tapped and close once a message arrives or the view refreshes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class RepeatDeliveryDetailViewModel : BaseListViewModel<RepeatDeliveryListing>
    {
        private RepeatDelivery _model;
        private IMvxCommand _viewCartCommand;
        private string _addressSelectedMessageTag;
        private string _addressUpdatedMessageTag;
        private string _rxPendingMessage;
        private bool _isFromCompleteCare;

        public override bool HandleSelection => true;

        public override bool HandleNavigation => true;

        public IMvxCommand ViewCartCommand
        {
            get { return _viewCartCommand ?? (_viewCartCommand = new MvxAsyncCommand(DoViewCart)); }
        }

        /// <summary>
        /// Requests made through the base class use a Polly async retry policy built with a count
        /// of 3.
        /// </summary>
        protected override Polly.Retry.AsyncRetryPolicy Policy => RequestPolicyHelper.Retry(3);

        public RepeatDeliveryDetailViewModel(IAggregatedServices aggregatesServices) : base(aggregatesServices)
        {
            ViewTitle = $"{strings.Repeat_delivery.ToTitleCase()} Detail";
            // The cadence option screen's DoSave publishes this message when the user saves a
            // cadence.
            SubscribeForMessage<RepeatCadenceChangedMessage>(UpdateSchedule, false, false);
            SubscribeForMessage<RepeatDeliveryAddressChanged>(OnRepeatDeliveryDetailChanged, true, false);
            SubscribeForMessage<RepeatDeliveryPaymentMethodChanged>(OnRepeatDeliveryDetailChanged, true, false);
        }

        /// <summary>
        /// Reloads before republishing, so listeners of RepeatDeliveryChangedMessage see fresh
        /// data. It is async void, so the messenger cannot await it.
        /// </summary>
        async void OnRepeatDeliveryDetailChanged(MvxMessage msg)
        {
            await RefreshViewAsync();
            Messenger.Publish(new RepeatDeliveryChangedMessage(this));
        }

        void OnAddressSelected(AddressSelectedMessage obj)
        {
            // Drops this one-shot subscription so a later address message is not applied to this
            // order again. The sibling subscription stays until RefreshViewAsync clears it.
            if (_addressSelectedMessageTag != null)
            {
                UnsubscribeFromMessage(_addressSelectedMessageTag);
                _addressSelectedMessageTag = null;
            }
            HandleAddress(obj.Parameter);
        }

        void OnAddressUpdated(AddressUpdatedMessage obj)
        {
            if (_addressUpdatedMessageTag != null)
            {
                UnsubscribeFromMessage(_addressUpdatedMessageTag);
                _addressUpdatedMessageTag = null;
            }
            HandleAddress(obj.Parameter);
        }

        Task HandleAddress(Address address)
        {

            // On success, the refresh inside also removes any remaining address subscription. The
            // second lambda re-runs HandleAddress with the same address.
            return GetFromApi(async () =>
            {
                await RepeatDeliveryService.ApplyExistingShippingAddress(_model.RepeatDeliveryOrderId, address.AddressId);
                await RefreshViewAsync();
                Messenger.Publish(new RepeatDeliveryChangedMessage(this));
            }, async () => { await HandleAddress(address); }, true, "", false);
        }

        protected override Task Init(RepeatDeliveryListing parameter)
        {
            // These values are taken from the listing because the detail model fetched later lacks
            // them. RefreshViewAsync reapplies the Rx message after every fetch.
            _rxPendingMessage = parameter?.RepeatDeliveryStatus?.RxPendingMessage;
            _isFromCompleteCare = parameter?.IsFromCompleteCare ?? false;
            return RefreshViewAsync();
        }

        protected override Task ReloadDataAsync() => RefreshViewAsync();

        Task RefreshViewAsync()
        {
            // Every refresh clears both address subscriptions, so each tap on the address cell
            // subscribes again.
            if (_addressUpdatedMessageTag != null)
            {
                UnsubscribeFromMessage(_addressUpdatedMessageTag);
                _addressUpdatedMessageTag = null;
            }
            if (_addressSelectedMessageTag != null)
            {
                UnsubscribeFromMessage(_addressSelectedMessageTag);
                _addressSelectedMessageTag = null;
            }

          

            return GetFromApi(async () =>
            {
                // Reads Parameter, so Init must have run before any refresh.
                _model = await RepeatDeliveryService.GetRepeatDeliveryAsync(Parameter.RepeatDeliveryOrderId);

                // Copying over the status from the Listing model because the detail model doesn't have it yet.
                if (!string.IsNullOrEmpty(_rxPendingMessage))
                {
                    _model.RepeatDeliveryStatus.RxPendingMessage = _rxPendingMessage;
                }

                // The cells are built in a local collection and assigned once at the end, so the
                // bound list changes in one step. LoadAddOnItemsAsync relies on the info cell
                // being at index 0.
                var items = new MvxObservableCollection<BaseCellViewModel>();

                LoadRepeatItemInfoCell(_model, items);
                await LoadAddOnItemsAsync(_model, items);
                LoadShippingInformation(_model, items);
                await LoadPaymentCellsAsync(_model, items);

                ListItems = items;
            }, RefreshViewAsync, true, "", true);
        }

        void LoadRepeatItemInfoCell(RepeatDelivery model, MvxObservableCollection<BaseCellViewModel> newItems)
        {
            // UpdateQty, UpdateStatus and ShowRecommendedProducts are passed as callbacks, so
            // actions in the info cell run this view model's service calls and refresh.
            newItems.Add(new RepeatItemInfoCellViewModel(model, UpdateQty, UpdateStatus, ShowRecommendedProducts, _isFromCompleteCare));
        }

        async void ShowRecommendedProducts(string productSku, string replacementSku)
        {
            // Records the discontinued SKU, its brand and the replacement SKU before opening the
            // replacement's product detail.
            TrackingService.PostTrackingEvent("repeatdelivery-nutrition-redirect", new Dictionary<string, string>() {
                    { "Discontinued Product SKU", productSku},
                    { "Discontinued Brand Name", Parameter.BrandName},
                    { "Recommended Replacement SKU", replacementSku}
                });
            
            await NavigationService.Navigate<ProductDetailSetup>(typeof(ProductDetailViewModel), new ProductDetailSetup { Id = replacementSku, ShownFromCart = false});
        }

        Task LoadAddOnItemsAsync(RepeatDelivery model, MvxObservableCollection<BaseCellViewModel> newItems)
        {
            return GetFromApi(async () =>
            {
                var addOnItems = await RepeatDeliveryService.GetAddOnItemsAsync(model.RepeatDeliveryOrderId);
                
                // With no add-ons, nothing is added, not even the header.
                if (addOnItems == null || addOnItems.Count() == 0)
                {
                    return;
                }

                var totalQty = 0;
                foreach (var product in addOnItems)
                {
                    newItems.Add(new AddOnProductCellViewModel(product, UpdateAddonQty));
                    totalQty += product.Quantity;
                }
                // Inserted at index 1, after the info cell and before the add-on cells appended
                // above. Example: add-ons with quantities 1 and 3 turn [info, a1, a2] into [info,
                // header "… (4)", a1, a2].
                newItems.Insert(1, new ItemsHeaderViewModel($"{strings.one_time_add_ons.ToTitleCase()} ({totalQty})", false));
            }, null, true, "", true);
        }

        void LoadShippingInformation(RepeatDelivery model, MvxObservableCollection<BaseCellViewModel> newItems)
        {
            newItems.Add(new ItemsHeaderViewModel(strings.shipping_information.ToTitleCase(), false));
            // A missing address, or one with an empty Zip, shows an add-address cell with an empty
            // street and no city line.
            if (model.ShippingAddress == null || string.IsNullOrEmpty(model.ShippingAddress.Zip))
            {
                newItems.Add(new ShippingAddressCellViewModel(strings.add_new_shipping_address, string.Empty, null, model.IsRepeatDeliveryPendingRx()));
            }
            else
            {
                newItems.Add(new ShippingAddressCellViewModel(model.ShippingAddress.Name?.FullName, $"{model.ShippingAddress.Street1} {model.ShippingAddress.Street2}", model.ShippingAddress.GetCityStateZip(), model.IsRepeatDeliveryPendingRx()));
            }
        }

        async Task LoadPaymentCellsAsync(RepeatDelivery model, MvxObservableCollection<BaseCellViewModel> newItems)
        {
            newItems.Add(new ItemsHeaderViewModel(strings.payment_method.ToTitleCase(), false));
            var primaryPayment = model.PaymentMethod;

            // Only PayPal gets detail text. It uses the PayPal email, or otherwise the account
            // email, which is null if no user comes back. Other payment types get null text.
            if(primaryPayment.PaymentMethodType == PaymentMethodType.paypal)
            {
                await GetFromApi(async () =>
                {
                    if (!string.IsNullOrEmpty(primaryPayment.PayPalEmail))
                    {
                        newItems.Add(new PaymentCellViewModel(primaryPayment, primaryPayment.PayPalEmail, model.IsRepeatDeliveryPendingRx()));
                    }
                    else 
                    {
                        var user = await AccountService.GetUserAccountAsync();
                        newItems.Add(new PaymentCellViewModel(primaryPayment, user?.Email, model.IsRepeatDeliveryPendingRx()));
                    }
                }, null, true, "", false);
            }
            else
            {
                newItems.Add(new PaymentCellViewModel(primaryPayment, null, model.IsRepeatDeliveryPendingRx()));
            }
        }

        async Task UpdateAddonQty(AddOnInCartProduct product)
        {
            var confirm = true;
            // A quantity of zero or below means removal, so the user confirms first. Cancel skips
            // the service call and the list stays as it is.
            if (product.Quantity <= 0)
            {
                confirm = await UserDialogs.ConfirmAsync(strings.Are_you_sure_you_want_to_remove_this_add_on_, null, strings.OK, strings.Cancel);
            }

            if (confirm)
            {
                await GetFromApi(async () =>
                {
                    // The add-on is identified by its own order id and order item id joined by a
                    // hyphen, e.g. order 12 and item 5 give "12-5". The retry lambda re-runs the
                    // whole method, including the confirmation.
                    await RepeatDeliveryService.UpdateAddOnItemQuantityAsync(_model.RepeatDeliveryOrderId, product.RepeatDeliveryOrderId + "-" + product.OrderItemId, product.Quantity);
                    await RefreshViewAsync();
                    Messenger.Publish(new RepeatDeliveryChangedMessage(this));
                }, () => UpdateAddonQty(product), true, "", false);
            }
        }

        Task UpdateQty(int newQty) => GetFromApi(async () =>
        {
            await RepeatDeliveryService.UpdateRepeatDeliveryProductQuantity(_model.RepeatDeliveryOrderId, _model.RepeatDeliveryProduct.Id, newQty);
            await RefreshViewAsync();
            Messenger.Publish(new RepeatDeliveryChangedMessage(this));
        }, () => UpdateQty(newQty), true, "", false);

        Task UpdateStatus(RepeatDeliveryStatus status) => GetFromApi(async () =>
        {
            var result = await RepeatDeliveryService.UpdateRepeatDeliveryStatusAsync(_model.RepeatDeliveryOrderId, status, status.ResumeNow);

            // A null result closes this screen and publishes the change instead of reloading.
            if (result == null)
            {
                CloseAndPublish( new RepeatDeliveryChangedMessage(this));
                return;
            }

            await RefreshViewAsync();
            Messenger.Publish(new RepeatDeliveryChangedMessage(this));
        }, () => UpdateStatus(status), true, "", false);

        async void UpdateSchedule(RepeatCadenceChangedMessage msg)
        {
            // The retry lambda starts UpdateSchedule again without awaiting it and returns a
            // completed task.
            await GetFromApi(async () =>
            {
                // Makes up to two calls: the cadence id always, and the selected date only when
                // the message's UpdateDate is set.
                await RepeatDeliveryService.UpdateRepeatCadenceAsync(_model.RepeatDeliveryOrderId, msg.Cadence.Id);
                if (msg.UpdateDate)
                {
                    await RepeatDeliveryService.UpdateRepeatCadenceAsync(_model.RepeatDeliveryOrderId, msg.SelectedDate);
                }

                await RefreshViewAsync();
                Messenger.Publish(new RepeatDeliveryChangedMessage(this));
            }, () => { UpdateSchedule(msg); return Task.Delay(0); }, true, "", false);
        }
  
        Task DoViewCart() => NavigationService.Navigate<CartViewModel>();

        public override async Task ItemSelectedAsync(BaseCellViewModel item)
        {
            // While the delivery is pending an Rx, taps on every cell are ignored.
            if (_model.IsRepeatDeliveryPendingRx())
            {
                return;
            }

            if (item is ShippingAddressCellViewModel addressItem)
            {
                // Subscribes before navigating so the address screen's message reaches this view
                // model. Both tags are kept so either handler, or the next refresh, can remove
                // them.
                _addressUpdatedMessageTag = SubscribeForMessage<AddressUpdatedMessage>(OnAddressUpdated, true, false);
                _addressSelectedMessageTag = SubscribeForMessage<AddressSelectedMessage>(OnAddressSelected, true, false);

                // Signed-in users pick from their address book in selection mode tied to this
                // order. Others edit the delivery's address directly, or a blank Address if there
                // is none.
                if (AccountService.IsUserLoggedIn)
                {
                    var bundle = new AddressBookListViewModelParameter
                    {
                        Mode = AddressBookListViewModelMode.Selection,
                        IsRdAddressSelection = true,
                        RdOrderId = Parameter.RepeatDeliveryOrderId
                    };

                    await NavigationService.Navigate<AddressBookListViewModelParameter>(typeof(AddressBookListViewModel), bundle);
                }
                else
                {
                    var address = _model.ShippingAddress ?? new Address();
                    await NavigationService.Navigate<Address>(typeof(AddressDetailViewModel), address);
                }
            
            }
            else if (item is PaymentCellViewModel)
            {
                // Opens the wallet in selection mode, tied to this order's id.
                await NavigationService.Navigate<WalletListViewModel, WalletParameter>(new WalletParameter {
                    EntryPoint = WalletEntryPoint.RepeatDelivery,
                    ListType = WalletListType.Select,
                    IsRdPaymentSelection = true,
                    RdOrderId =Parameter.RepeatDeliveryOrderId
                });
            }
        }
    }
}
