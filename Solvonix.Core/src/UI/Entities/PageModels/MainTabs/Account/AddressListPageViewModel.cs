/*
 * Shows the user's saved addresses as list rows. Depending on the view mode passed in through
 * navigation, tapping a row either opens the add/edit page or applies that address and goes back.
 * TransferredData sets the mode, email and title, and clears the refresh time when the mode
 * changes. LoadDataAsync fetches the addresses only when the refresh window allows, caches them in
 * _addressList and rebuilds AddressListItems through LoadAddressUI. SelectAddressAsync resolves
 * tapped rows against that cache, so it relies on a load having succeeded first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Implementations.Configuration;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.UI.Entities.Enums;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Models.Account;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using Solvonix.Core.UI.Entities.PageModels.Shared.RepeatDelivery;
using Solvonix.Core.UI.Entities.TransferData;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Account
{
    using IAccountService = Solvonix.Core.Entities.Interfaces.Services.IAccountService;
    public class AddressListPageViewModel : NavigatingViewModel
    {
        #region Private members

        private readonly IAccountService _accountService;
        private readonly ICartService _cartService;

        /// <summary>
        /// Result of the last successful fetch. Rows only carry an AddressId, so SelectAddressAsync
        /// looks up the full Address here.
        /// </summary>
        private List<Address> _addressList;
        private PageViewMode _viewMode;
        private string _userEmail;
        /// <summary>
        /// Last data passed in. AddAddressAsync reads its checkout flag, and the Select branch
        /// reads IsRxAddressSelection to decide where the chosen address goes.
        /// </summary>
        private AddressTransferData _addressTransferData;

        #endregion

        #region Constructors

        public AddressListPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper, IAccountService accountService,
            ICartService cartService)
            : base(navigatingViewModelHelper)
        {
            Title = AppResources.AddressBookDisplayText;

            _accountService = accountService;
            _cartService = cartService;
            AddressListItems = new ObservableRangeCollection<AddressItemDisplayModel>();

            // Load and Retry run the same method, so a retry obeys the same refresh window as a
            // normal load.
            Load = new AsyncCommand(LoadDataAsync);
            Retry = new AsyncCommand(LoadDataAsync);

            AddAddressCommand = new AsyncCommand(AddAddressAsync);
            SelectAddressCommand = new AsyncCommand<AddressItemDisplayModel>(SelectAddressAsync);
        }

        #endregion

        #region Public Properties

        public ObservableRangeCollection<AddressItemDisplayModel> AddressListItems { get; }

        public IAsyncCommand AddAddressCommand { get; }

        public IAsyncCommand<AddressItemDisplayModel> SelectAddressCommand { get; }

        private PageViewMode ViewMode
        {
            get => _viewMode;
            set => SetProperty(ref _viewMode, value);
        }

        private string UserEmail
        {
            get => _userEmail;
            set => SetProperty(ref _userEmail, value);
        }


        public override object TransferredData
        {
            set
            {
                // Data of any other type is ignored, and the previous mode, email and title stay
                // as they were.
                if (!(value is AddressTransferData addressTransferData))
                    return;

                _addressTransferData = addressTransferData;

                // Setting the earliest possible time makes the window checked in LoadDataAsync
                // count as elapsed. Switching, for example, from Edit to Select then refetches and
                // re-filters instead of showing rows built for the other mode.
                if (ViewMode != addressTransferData.PageViewMode)
                {
                    LastRefreshTime = DateTime.MinValue;
                }

                UserEmail = addressTransferData.SelectedAddress?.Email ?? string.Empty;
                ViewMode = addressTransferData.PageViewMode;
                // Every mode other than Add gets the edit title, Select included.
                Title = ViewMode == PageViewMode.Add ? AppResources.NewAddressText : AppResources.EditAddressText;
            }
        }

        #endregion

        #region Command methods

        private async Task LoadDataAsync()
        {
            try
            {
                // Within the configured number of seconds since the last refresh, the fetch is
                // skipped and the current rows stay.
                var refreshRequired =
                    NeedsToRefresh(TimeSpan.FromSeconds(AppSettings.NeedsToRefreshTimeInSeconds));
                if (refreshRequired)
                {
                    LoadCompleted = false;
                    IsBusy = true;

                    _addressList = await _accountService.GetUserAddressListAsync();
                    LoadAddressUI(_addressList);
                    ShowErrorScreen = false;
                    LoadCompleted = true;
                    // The time is stamped only after a successful build. After an exception it is
                    // unchanged, so Retry fetches again.
                    LastRefreshTime = DateTime.UtcNow;
                    await Task.CompletedTask;
                }
            }
            catch (Exception ex)
            {
                ErrorHappened(ex);
            }
            finally
            {
                // Runs on the skipped path as well as after an error.
                IsBusy = false;
            }
        }

        private void LoadAddressUI(IEnumerable<Address> addressList)
        {
            // Select mode hides addresses flagged IsPalsAddress, so they can't be chosen here.
            if (ViewMode == PageViewMode.Select)
                addressList = addressList.Where(x => !x.IsPalsAddress);
            
            // OrderBy puts false before true. Non-Pals addresses come first, and within each group
            // non-primary-billing comes before primary billing. For example, (Pals, primary),
            // (non-Pals, primary) and (non-Pals, non-primary) end up as non-Pals non-primary, then
            // non-Pals primary, then Pals primary.
            var orderedAddressList = addressList.OrderBy(arg => arg.IsPalsAddress).ThenBy(arg => arg.IsPrimaryBilling).ToList();

            var addressDisplayList = new List<AddressItemDisplayModel>();

            // 1-based position after filtering and sorting. The second of three rows reads "2 of
            // 3" through OutOfListItems and gets the automation id addressList2.
            var count = 1;
            var listCount = orderedAddressList.Count;

            foreach (var address in orderedAddressList)
            {
                var accessibilityTextBuilder = new System.Text.StringBuilder();
                accessibilityTextBuilder.Append(address.Name.FullName + " ," + address.GetFullStreet() +
                                                ", " + address.GetCityStateZipForAccessibility());
                if (address.IsDefaultAddress)
                {
                    // The empty AppendLine calls add line breaks between the parts of the spoken
                    // text.
                    accessibilityTextBuilder.AppendLine("");
                    accessibilityTextBuilder.AppendLine(AppResources.DefaultAddressText);
                }
                if (address.IsPalsAddress)
                {
                    accessibilityTextBuilder.AppendLine("");
                    accessibilityTextBuilder.AppendLine(AppResources.VitalCareAddressText);
                }
                accessibilityTextBuilder.AppendLine("");
                accessibilityTextBuilder.AppendLine(string.Format(AppResources.OutOfListItems, count, listCount));
                accessibilityTextBuilder.AppendLine(AppResources.ButtonActionAccessibilityText);
                var addressItemDisplayModel = new AddressItemDisplayModel
                {
                    AddressId = address.AddressId,
                    FullName = address.Name.FullName,
                    AddressStreet = address.GetFullStreet(),
                    CityStateZip = address.GetCityStateZip(),
                    IsPalsAddressTextVisible = address.IsPalsAddress,
                    IsDefaultAddressVisible = address.IsDefaultAddress,
                    IsRightArrowVisible = true,
                    CellAutomationId = "addressList" + count,
                    AccessibilityText = accessibilityTextBuilder.ToString()
                };

                addressDisplayList.Add(addressItemDisplayModel);
                count++;
            }

            // The whole collection is swapped in one replace, not item by item.
            AddressListItems.ReplaceRange(addressDisplayList);
        }

        private async Task AddAddressAsync()
        {
            // A new address starts with only the email taken from the transferred address, or
            // empty if none was given.
            var selectedAddress = new Address()
            {
                Email = UserEmail,
            };

            // DidNavigateFromCheckout is carried forward and is false when no data was
            // transferred.
            var addressTransferData = new AddressTransferData()
            {
                SelectedAddress = selectedAddress,
                PageViewMode = PageViewMode.Add,
                DidNavigateFromCheckout = _addressTransferData?.DidNavigateFromCheckout ?? false,
            };

            await NavigationHelper.NavigateAsync<AddressAddEditPageViewModel>(Navigation, addressTransferData);
        }

        private async Task SelectAddressAsync(AddressItemDisplayModel item)
        {
            // If the tapped id is no longer in the cache, nothing happens.
            var selectedAddress = _addressList.FirstOrDefault(x => x.AddressId == item.AddressId);

            if (selectedAddress == null)
                return;
            try
            {
                // Add mode matches no case, so a tap does nothing there.
                switch (ViewMode)
                {
                    case PageViewMode.Edit:
                        
                        var addressTransferData = new AddressTransferData()
                        {
                            SelectedAddress = selectedAddress,
                            PageViewMode = PageViewMode.Edit
                        };

                        await NavigationHelper.NavigateAsync<AddressAddEditPageViewModel>(Navigation, addressTransferData);
                        break;
                    case PageViewMode.Select:
                        // For a repeat-delivery choice only the AddressId is sent to that page.
                        // Otherwise the address is applied to the cart and checkout is told to
                        // refresh.
                        if (_addressTransferData.IsRxAddressSelection)
                        {
                            NavigationHelper.SendDataToModel<AddressListPageViewModel, RepeatDeliveryDetailPageViewModel>(selectedAddress.AddressId);
                        }
                        else
                        {
                            // The finally block also clears this flag when the service call
                            // throws.
                            IsTransparentBusy = true;
                            await _cartService.ApplyShippingAddressAsync(selectedAddress.AddressId);
                            IsTransparentBusy = false;
                            NavigationHelper.SendDataToModel<AddressListPageViewModel, CheckoutPageViewModel>("RefreshCheckout");
                        }
                        
                        // Both Select paths return to the previous page. Edit stays on the page it
                        // just opened.
                        await GoBackAsync();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Every failure is logged and shown as one generic message.
                LogException(ex);
                await DisplayMessage(AppResources.RuhOhText, AppResources.SelectAddressErrorText);
            }
            finally
            {
                IsTransparentBusy = false;
            }
        }

        public override void ReceiveData<T>(object dataToReceive)
        {
            // Data that isn't a string becomes null and matches no case.
            var message = dataToReceive as string;
            switch (message)
            {
                case "AddressListChanged":
                    // The next Load then refetches, for example after an address was added or
                    // edited elsewhere.
                    LastRefreshTime = DateTime.MinValue;
                    break;
            }
        }

        #endregion

        protected override Task ClearModelData()
        {
            // Only the transferred data is dropped. The cached list and the rows stay.
            _addressTransferData = null;
            return Task.CompletedTask;
        }
    }
}
