/*
 * Backs a store detail page. It receives a store and the user's current store id through
 * transferred data. On the Load command it copies the store's fields into bindable properties and
 * observable lists for location, phone, regular hours, grooming hours and services. Its commands
 * open map directions, call the store, save the store as the user's store, go back to the store
 * locator, open the services tab or a login page, and expand or collapse three sections.
 * TransferredData or ReceiveData must set _store before Load runs, or loading returns early and
 * leaves the page unfilled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Solvonix.Core.Entities.Enums.Shared;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Interfaces.Platform;
using Solvonix.Core.Entities.Interfaces.Repositories;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Models;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;
using Solvonix.Core.UI.Entities.TransferData;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.PageModels.Shared.StoreLocator
{
    using IPlatformService = Solvonix.Core.Entities.Interfaces.Platform.IPlatformService;
    public class StoreLocatorDetailPageViewModel : NavigatingViewModel
    {
        /// <summary>
        /// Compared with _store.Id during loading to mark the shown store as the user's own, and
        /// replaced with the store's id after a successful save.
        /// </summary>
        private int _myStoreId;
        /// <summary>
        /// Single source read by every setter method and command, replaced by TransferredData and
        /// by ReceiveData; most commands dereference it without a null check.
        /// </summary>
        private Core.Entities.Models.Shared.Store _store;
        private bool _changeStoreVisible;
        private Core.Entities.Models.Shared.Coordinates _coordinates;
        private string _pinImage;
        private string _storeDetailsAccessibilityText;
        private string _pinTitle;
        private string _logo;
        private bool _isMyStore;
        private string _address;
        private string _cityStateZip;
        private string _storeNumber;
        private bool _makeMyStoreVisible;
        private string _phoneNumber;
        private string _storeTitle;
        private bool _signInVisible;
        private bool _hasOnlineGrooming;
        private string _storeHoursExpandCollapseImage;
        private bool _storeHoursExpanded;
        private string _groomStoreHoursExpandCollapseImage;
        private string _servicesExpandCollapseImage;
        private bool _groomingStoreHoursExpanded;
        private bool _servicesExpanded;
        private bool _hasGroomingStoreHours;
        private string _onlineGroomingButtonTitle;
        private bool _hasServices;
        private readonly IMyStoreRepository _myStoreRepository;
        private readonly IPlatformService _platformService;

        /// <summary>
        /// Builds every command once and creates the three collections once; their contents are
        /// later swapped with ReplaceRange, so bound views keep the same collection instances.
        /// </summary>
        public StoreLocatorDetailPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper, IMyStoreRepository myStoreRepository, IPlatformService platformService) 
        : base(navigatingViewModelHelper)
        {
            _myStoreRepository = myStoreRepository;
            _platformService = platformService;
            
            Load = new AsyncCommand(LoadDataAsync);
            GetDirectionsCommand = new AsyncCommand(GetDirections);
            ContactCommand = new Command(CallStore);
            SetStoreCommand = new AsyncCommand(SetMyStore);
            // StoreHoursExpanded is still false here and only becomes true in LoadDataAsync, so
            // this image and the flag agree only after loading.
            StoreHoursExpandCollapseImage = "Minus";
            ToggleStoreHoursCommand = new Command(ToggleStoreHours);
            ToggleGroomingStoreHoursCommand = new Command(ToggleGroomingStoreHours);
            OnlineGroomingCommandCommand = new AsyncCommand(DoShowOnlineGroomingWidget);
            ToggleServicesCommand = new Command(ToggleServices);
            ChangeStoreCommand = new AsyncCommand(ChangeStore);
            
            StoreHours = new ObservableRangeCollection<StoreHoursDisplayModel>();
            GroomingStoreHours = new ObservableRangeCollection<StoreHoursDisplayModel>();
            Services = new ObservableRangeCollection<StoreServicesDisplayModel>();
        }
        
        public override object TransferredData
        {
            set
            {
                // The base setter runs first, then the payload is unpacked into this page's own
                // state.
                base.TransferredData = value;

                // A direct cast, so a value of another type throws InvalidCastException, and a
                // null value throws when .Store is read, unlike the silent type check in
                // ReceiveData.
                var transferData = (StoreDetailTransferData) value;
                _store = transferData.Store;
                ChangeStoreVisible = transferData.ChangeStoreVisible;
                _myStoreId = transferData.MyStoreId;
            }
        }

        public Core.Entities.Models.Shared.Coordinates Coordinates
        {
            get => _coordinates;
            set => SetProperty(ref _coordinates, value);
        }

        public string PinImage
        {
            get => _pinImage;
            set => SetProperty(ref _pinImage, value);
        }
        
        public string StoreDetailsAccessibilityText
        {
            get => _storeDetailsAccessibilityText;
            set => SetProperty(ref _storeDetailsAccessibilityText, value);
        }

        public string PinTitle
        {
            get => _pinTitle;
            set => SetProperty(ref _pinTitle, value);
        }

        public string Logo
        {
            get => _logo;
            set => SetProperty(ref _logo, value);
        }

        public bool IsMyStore
        {
            get => _isMyStore;
            set => SetProperty(ref _isMyStore, value);
        }

        public string Address
        {
            get => _address;
            set => SetProperty(ref _address, value);
        }

        public string CityStateZip
        {
            get => _cityStateZip;
            set => SetProperty(ref _cityStateZip, value);
        }

        public string StoreNumber
        {
            get => _storeNumber;
            set => SetProperty(ref _storeNumber, value);
        }

        public bool MakeMyStoreVisible
        {
            get => _makeMyStoreVisible;
            set => SetProperty(ref _makeMyStoreVisible, value);
        }

        public bool ChangeStoreVisible 
        {
            get => _changeStoreVisible;
            set => SetProperty(ref _changeStoreVisible, value);
        }

        public string PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value);
        }

        public string StoreTitle
        {
            get => _storeTitle;
            set => SetProperty(ref _storeTitle, value);
        }

        public string OnlineGroomingButtonTitle
        {
            get => _onlineGroomingButtonTitle;
            set => SetProperty(ref _onlineGroomingButtonTitle, value);
        }
        
        public bool HasOnlineGrooming
        {
            get => _hasOnlineGrooming;
            set => SetProperty(ref _hasOnlineGrooming, value);
        }

        public bool HasGroomingStoreHours
        {
            get => _hasGroomingStoreHours;
            set => SetProperty(ref _hasGroomingStoreHours, value);
        }

        public bool SignInVisible
        {
            get => _signInVisible;
            set => SetProperty(ref _signInVisible, value);
        }
        
        public ObservableRangeCollection<StoreHoursDisplayModel> StoreHours { get; }
        
        public ObservableRangeCollection<StoreHoursDisplayModel> GroomingStoreHours { get; }

        public ObservableRangeCollection<StoreServicesDisplayModel> Services { get; }

        public string StoreHoursExpandCollapseImage
        {
            get => _storeHoursExpandCollapseImage;
            set => SetProperty(ref _storeHoursExpandCollapseImage, value);
        }
        
        public string GroomingStoreHoursExpandCollapseImage
        {
            get => _groomStoreHoursExpandCollapseImage;
            set => SetProperty(ref _groomStoreHoursExpandCollapseImage, value);
        }

        public string ServicesExpandCollapseImage
        {
            get => _servicesExpandCollapseImage;
            set => SetProperty(ref _servicesExpandCollapseImage, value);
        }

        public bool StoreHoursExpanded
        {
            get => _storeHoursExpanded;
            set => SetProperty(ref _storeHoursExpanded, value);
        }
        
        public bool GroomingStoreHoursExpanded
        {
            get => _groomingStoreHoursExpanded;
            set => SetProperty(ref _groomingStoreHoursExpanded, value);
        }

        public bool ServicesExpanded
        {
            get => _servicesExpanded;
            set => SetProperty(ref _servicesExpanded, value);
        }

        public bool HasServices
        {
            get => _hasServices;
            set => SetProperty(ref _hasServices, value);
        }

        public ICommand ContactCommand { get; }
        public IAsyncCommand SetStoreCommand { get; }
        public IAsyncCommand ChangeStoreCommand { get; }
        public ICommand GetDirectionsCommand { get; }
        public ICommand OnlineGroomingCommandCommand { get; }
        public ICommand ToggleStoreHoursCommand { get; }
        public ICommand ToggleGroomingStoreHoursCommand { get; }
        public ICommand ToggleServicesCommand { get; }

        /// <summary>
        /// Resets only the status flags; the store, the display properties and the lists keep their
        /// previous values until Load runs again.
        /// </summary>
        protected override Task ClearModelData()
        {
            ShowErrorScreen = false;
            LoadCompleted = false;
            return Task.CompletedTask;
        }

        public override Task ReceiveBroadcastMessageAsync(string message)
        {
            // Only the authentication change message is handled, and it recomputes SignInVisible;
            // every other message is ignored.
            if (message == "AuthenticationStatusChanged")
            {
                SignInVisible = !IsUserLoggedIn;
            }
            return Task.CompletedTask;
        }

        public override void ReceiveData<T>(object dataToReceive)
        {
            // Uses a type check, so data of another type is dropped without error; only the store
            // is replaced, not the store id or ChangeStoreVisible.
            var transferData = dataToReceive as StoreDetailTransferData;
            if (transferData == null) return;

            _store = transferData.Store;
        }

        private async Task LoadDataAsync()
        {
            // Set before the try block so the sign-in prompt updates even when no store has been
            // received.
            SignInVisible = !IsUserLoggedIn;

            try
            {
                IsBusy = true;

                // Returning inside the try still runs the finally block, so IsBusy is reset, but
                // LoadCompleted stays false.
                if (_store == null) return;
                
                // Sets whether the store has online grooming
                HasOnlineGrooming = _store.OnlineGroomingEnabled;
                
                // Expands store hours; collapses grooming store hours and services by default
                StoreHoursExpanded = true;
                // These section images start as "Plus" to match their collapsed flags; the store
                // hours image was set to "Minus" in the constructor.
                GroomingStoreHoursExpandCollapseImage = "Plus";
                GroomingStoreHoursExpanded = false;
                ServicesExpandCollapseImage = "Plus";
                ServicesExpanded = false;

                // Sets the 'IsMyStore' boolean based on whether the store is the user's current store
                if (_store.Id == _myStoreId) _store.IsMyStore = true;
                
                // Location info must run after the IsMyStore flag is set above, because it reads
                // that flag for the pin image and IsMyStore property.
                SetStoreLocationInfo();
                SetStoreContactInfo();
                SetStoreHoursInfo();
                SetGroomingSalonHoursInfo();
                AddStoreServices();
       
                // Reached only when every setter above completes; any exception goes to
                // ErrorHappened instead and leaves LoadCompleted unchanged.
                LoadCompleted = true;
                ShowErrorScreen = false;
            }
            catch (Exception e)
            {
                ErrorHappened(e);
            }
            finally
            {
                IsBusy = false;
            }
            
            await Task.CompletedTask;
        }

        private void AddStoreServices()
        {
            // When the list is null or empty, HasServices hides the section, but Services keeps
            // whatever items it held before.
            if (_store.Services is null || _store.Services.Count == 0)
            {
                HasServices = false;
                return;
            }
            
            List<StoreServicesDisplayModel> models = new List<StoreServicesDisplayModel>();
            int index = 0;
            int listCount = _store.Services.Count;
            foreach (var service in _store.Services)
            {
                index++;
                // Each item gets a position-aware accessibility label. For example, the second of
                // three services titled "Bathing" reads "Bathing, 2 {OutOfText} 3,
                // {ListItemsText}", with the two resource strings filled in.
                var model = new StoreServicesDisplayModel(service)
                {
                    AccessibilityText = service.Title + (listCount > 0 ? $", {index} {AppResources.OutOfText} {listCount}" : "") + $", {AppResources.ListItemsText}"
                };
                models.Add(model);
            }

            HasServices = true;
            // The flag is set before the list is filled, so the section becomes visible just
            // before its items arrive.
            Services.ReplaceRange(models);
        }

        /// <summary>
        /// Grooming hours are optional. When present, each entry becomes a days/times/holiday row
        /// and the section is shown. When absent, the section is hidden and the old rows are left
        /// in the collection.
        /// </summary>
        private void SetGroomingSalonHoursInfo()
        {
            var groomingStoreHourDisplayModels = new List<StoreHoursDisplayModel>();
            var groomingStoreHours = _store.GroomingSalonHours;
            if (groomingStoreHours != null && groomingStoreHours.Count > 0)
            {
                // IsHoliday is nullable, and a missing value counts as not a holiday.
                groomingStoreHourDisplayModels.AddRange(_store.GroomingSalonHours.Select(hour => new StoreHoursDisplayModel(hour.GetDaysText(), hour.GetTimesText(), hour.IsHoliday.GetValueOrDefault())));
                HasGroomingStoreHours = true;
                GroomingStoreHours.ReplaceRange(groomingStoreHourDisplayModels);
            }
            else
            {
                HasGroomingStoreHours = false;
            }
        }

        /// <summary>
        /// Unlike grooming hours, there is no visibility flag here; an empty or null list just
        /// leaves StoreHours as it was.
        /// </summary>
        private void SetStoreHoursInfo()
        {
            if (_store.StoreHours is null || _store.StoreHours.Count == 0) return;
            var storeDisplayModels = _store.StoreHours.Select(hour => new StoreHoursDisplayModel(hour.GetDaysText(), hour.GetTimesText(), hour.IsHoliday.GetValueOrDefault())).ToList();
            StoreHours.ReplaceRange(storeDisplayModels);
        }

        private void SetStoreContactInfo()
        {
            // The phone number must exist and be non-blank; otherwise PhoneNumber keeps its
            // earlier value.
            if (_store.Address.PhoneNumber == null || _store.Address.PhoneNumber.Number.IsBlank()) return;
            
            // Groups ten consecutive digits into the usual area-code format, so "1234567890"
            // becomes "(123) 456-7890". Input already containing separators, such as
            // "123-456-7890", has no ten-digit run and is shown unchanged.
            PhoneNumber = Regex.Replace(_store.Address.PhoneNumber.Number, @"(\d{3})(\d{3})(\d{4})", "($1) $2-$3");
        }

        /// <summary>
        /// Fills the map pin, coordinates, logo, address lines, store number and pin title from
        /// _store.
        /// </summary>
        private void SetStoreLocationInfo()
        {
            // Pin image will differ depending on whether 'my' store or not
            PinImage = _store.IsMyStore.GetValueOrDefault() ? "MyStoreMapPin" : "StoreMapPin";

            // Stores location coordinates
            Coordinates = new Core.Entities.Models.Shared.Coordinates
            {
                Latitude = _store.Latitude,
                Longitude = _store.Longitude,
            };

            // Store type determines logo: Solvonix or PUP
            Logo = _store.StoreType == StoreType.Solvonix ? "StoreLocatorLogo" : "LogoUnleashed";
            
            // Set here from the store's flag; SetMyStore later sets it to true directly after a
            // save.
            IsMyStore = _store.IsMyStore.GetValueOrDefault();

            // Retrieves address - street, then city, state+zip
            Address = _store.Address.GetFullStreet();
            CityStateZip = _store.Address.GetCityStateZip();
            
            StoreNumber = $"{AppResources.StoreText}: {_store.Id}";
            // Built from Address and CityStateZip, so it must come after both are assigned.
            PinTitle = AppResources.SolvonixStoreAtText + " " + Address + " " + CityStateZip;
            
            SetAccessibilityText();
        }

        /// <summary>
        /// Opens the store locator with a flag telling it the user came from this detail page.
        /// </summary>
        private Task ChangeStore()
        {
            return NavigationHelper.NavigateAsync<StoreLocatorPageViewModel>(Navigation, new StoreLocatorTransferData()
            {
                DidNavigateFromDetails = true
            });
        }

        /// <summary>
        /// Saves the shown store as the user's store, then updates the page and notifies other
        /// pages.
        /// </summary>
        private async Task SetMyStore()
        {
            try
            {
                // The save runs first. If it throws, none of the local state below changes and the
                // user gets an alert through LogExceptionAndAlertAsync.
                await _myStoreRepository.SaveMyStoreAsync(_store);
                IsMyStore = true;
                _myStoreId = _store.Id;
                _store.IsMyStore = true;
                PinImage = "MyStoreMapPin";
                // The same update message is sent to the account, shop and product list view
                // models, so each of them receives the new store choice.
                NavigationHelper.SendDataToModel<StoreLocatorDetailPageViewModel, AccountPageViewModel>("MyStoreUpdatedMessage");
                NavigationHelper.SendDataToModel<StoreLocatorDetailPageViewModel, ShopPageViewModel>("MyStoreUpdatedMessage");
                NavigationHelper.SendDataToModel<StoreLocatorDetailPageViewModel, ProductListPageViewModel>("MyStoreUpdatedMessage");
            }
            catch (Exception ex)
            {
                await LogExceptionAndAlertAsync(ex);
            }
        }

        private async Task GetDirections()
        {
            // Coordinates are converted to decimal for the platform call, and the store type's
            // enum name is passed as the location's label.
            await _platformService.NavigateToLocationAsync(Convert.ToDecimal(_store.Latitude), Convert.ToDecimal(_store.Longitude), _store.StoreType.ToString());
        }

        private async Task DoShowOnlineGroomingWidget()
        {
            // A signed-in user gets a tracking event and a switch to the services tab. Otherwise a
            // login page opens as a modal, and this command does nothing further after the login.
            if (IsUserLoggedIn)
            {
                PostTracking("tab-services",
                    new Dictionary<string, string>
                    {
                        {AppResources.CameFromText, AppResources.StoreDetailText}
                    }, null, true);

                await NavigationHelper.ChangeTabAsync("ServicesPage");
            }
            else
            {
                await NavigateToLoginPageAsModalAsync();
            }
        }

        private void CallStore()
        {
            // Dials the raw stored number, not the formatted PhoneNumber property.
            CallPhoneNumber(_store.Address.PhoneNumber.Number);
        }

        private void ToggleStoreHours()
        {
            // The flag flips first and the image is derived from the new value: expanded shows
            // "Minus", collapsed shows "Plus".
            StoreHoursExpanded = !StoreHoursExpanded;
            StoreHoursExpandCollapseImage = StoreHoursExpanded ? "Minus" : "Plus";
        }

        private void ToggleGroomingStoreHours()
        {
            // Same pattern as store hours. Because loading starts this section collapsed, the
            // first tap expands it and shows "Minus".
            GroomingStoreHoursExpanded = !GroomingStoreHoursExpanded;
            GroomingStoreHoursExpandCollapseImage = GroomingStoreHoursExpanded ? "Minus" : "Plus";
        }

        private void ToggleServices()
        {
            // Same pattern for services, which loading also starts collapsed with a "Plus" image.
            ServicesExpanded = !ServicesExpanded;
            ServicesExpandCollapseImage = ServicesExpanded ? "Minus" : "Plus";
        }

        private void SetAccessibilityText()
        {
        }
    }
}
