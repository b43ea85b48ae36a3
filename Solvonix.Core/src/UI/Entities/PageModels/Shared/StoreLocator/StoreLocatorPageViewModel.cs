/*
 * Drives a store-finder screen that shows the same store results on a map and in a list, and
 * doubles as a store chooser titled ChoosePickupLocationText when transfer data carries a
 * _bopusSku. The Load command centres the map on the device location, or a fixed fallback, and
 * fetches stores. Map drags, the my-location button, text searches and returned service filters
 * all funnel into GetStoresAsync, which queries the store service with the current centre, radius,
 * query, selected filters and the bopus SKU and quantity. Assigning Stores rebuilds Pins, so map
 * and list never diverge. Setting TransferredData clears the one-shot load flag and picks the
 * mode, so a later Load fetches again. Tapping a store either opens details or, in bopus mode,
 * hands the store to a callback or explains why it can't be chosen.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Interfaces.Platform;
using Solvonix.Core.Entities.Interfaces.Repositories;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.UI.Controls.Map;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Models;
using Solvonix.Core.UI.Entities.Models.Shared;
using Solvonix.Core.UI.Entities.TransferData;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Location = Xamarin.Essentials.Location;

namespace Solvonix.Core.UI.Entities.PageModels.Shared.StoreLocator
{
    using DeviceInfo = Xamarin.Essentials.DeviceInfo;
    using ILocationService = Solvonix.Core.Entities.Interfaces.Services.ILocationService;
    using IPlatformService = Solvonix.Core.Entities.Interfaces.Platform.IPlatformService;
    using MapViewRegionChangedArgs = Solvonix.Core.UI.Controls.Map.MapViewRegionChangedArgs;
    public class StoreLocatorPageViewModel : NavigatingViewModel
    {
        /// <summary>
        /// Search radius sent to the store service until a map drag replaces it with the visible
        /// region's radius; it is independent of the 17-mile span used to frame the map.
        /// </summary>
        private const double DefaultRadiusInMiles = 50;

        /// <summary>
        /// Centre used by SetInitialMapPositionAsync when the location service returns null.
        /// </summary>
        private readonly Location _defaultPosition = new() { Latitude = 38.897957, Longitude = -77.036560 };
        /// <summary>
        /// One-shot guard for Load: set after a successful initial load, cleared again whenever
        /// TransferredData is assigned with StoreLocatorTransferData.
        /// </summary>
        private bool _initialLoadCompleted;

        private readonly IMyStoreRepository _myStoreRepository;
        private readonly ILocationService _locationService;
        private readonly IStoreService _storeService;
        private readonly IPlatformService _platformService;

        /// <summary>
        /// Centre of the last location-based search; ReceiveData reuses it together with SearchText
        /// when filters come back.
        /// </summary>
        private Location _mapCenterLocation;
        private double _currentRadius = DefaultRadiusInMiles;
        
        private List<CheckBoxModel> _serviceFilters;

        private ObservableCollection<CustomPin> _pins;
        private ObservableCollection<StoreDisplayModel> _stores;
        private string _searchText;
        private bool _showsFilterButton = true;
        private bool _isLocationEnabled;
        
        /// <summary>
        /// Bound map span; assigning it moves the visible map region.
        /// </summary>
        private MapSpan _currentLocation;
        private Store _myStore;
        /// <summary>
        /// When true, tapping a store sends data back to the existing detail page and pops, instead
        /// of pushing a new detail page.
        /// </summary>
        private bool _didNavigateFromDetails;
        private string _searchFieldAccessibilityText = AppResources.StoreLocatorSearchAccessibilityText;
        private readonly string _searchHint = AppResources.CityStateZip;
        private string _placeHolderText = string.Empty;
        
        private bool _isMapTabSelected;

        /// <summary>
        /// A blank value means normal locator mode; any other value switches title, filter button,
        /// default tab and tap handling to bopus mode.
        /// </summary>
        private string _bopusSku;
        private int _bopusQuantity;
        /// <summary>
        /// Callback that receives the chosen store in bopus mode; null outside that mode.
        /// </summary>
        private Func<Store, Task> _bopusSelectionResult;

        /// <summary>
        /// Initializes a new instance of the <see cref="StoreLocatorPageViewModel"/> class.
        /// </summary>
        [SuppressMessage("Major Code Smell", "S3267:Loops should be simplified with \"LINQ\" expressions", Justification = "<Pending>")]
        [SuppressMessage("Performance", "CA1806:Do not ignore method results", Justification = "<Pending>")]
        public StoreLocatorPageViewModel(
            INavigatingViewModelHelper navigatingViewModelHelper, 
            IMyStoreRepository myStoreRepository,
            ILocationService locationService,
            IStoreService storeService,
            IPlatformService platformService) 
            : base(navigatingViewModelHelper)
        {
            Title = AppResources.StoreLocator;

            _myStoreRepository = myStoreRepository;
            _locationService = locationService;
            _storeService = storeService;
            _platformService = platformService;

            // Built once here; filter pages edit and return the list, which replaces it through
            // ReceiveData.
            ServiceFilters = GetStoreServiceFilterList();

            // canExecute blocks repeated loads, and SetInitialMapPositionAsync checks the same
            // flag, so Retry also returns early once loading has succeeded.
            Load = new AsyncCommand(SetInitialMapPositionAsync, canExecute: () => !_initialLoadCompleted);
            Retry = new AsyncCommand(SetInitialMapPositionAsync);
            ShowStoreDetailCommand = new AsyncCommand<StoreDisplayModel>(DoShowStoreDetail);
            SetServicesFilter = new AsyncCommand<List<CheckBoxModel>>(DoSetServicesFilters);
            FindStoresCommand = new AsyncCommand<string>(DoFindStoresAsync);
            MapViewAnnotationClicked = new AsyncCommand<StoreDisplayModel>(DoHandleAnnotationClicked);
            ItemSelectedCommand = new AsyncCommand(DoHandleItemSelected);
            CenterToMyLocationCommand = new AsyncCommand(DoCenterToMyLocation);
            MapDraggedCommand = new AsyncCommand<MapViewRegionChangedArgs>(DoHandleMapDragged);
            MapTabSelectedCommand = new Command(HandleMapTabSelected);
            ListTabSelectedCommand = new Command(HandleListTabSelected);

            PlaceHolderText = AppResources.CityStateZip;

            IsMapTabSelected = true;
            // Wide initial span shown until Load centres the map on a real position.
            CurrentLocation = MapSpan.FromCenterAndRadius(new Position(39.5, -98.35), Distance.FromMiles(2000));            	
        }

        public override object TransferredData
        {
            set
            {
                base.TransferredData = value;

                // New transfer data resets the load flag so the next Load fetches stores for the
                // new context; any other value clears all bopus state.
                if (value is StoreLocatorTransferData transferData)
                {
                    _initialLoadCompleted = false;
                    _didNavigateFromDetails = transferData.DidNavigateFromDetails;
                    _bopusQuantity = transferData.BopusQuantity;
                    _bopusSku = transferData.BopusSku;
                    _bopusSelectionResult = transferData.BopusSelectionResult;
                }
                else
                {
                    ClearTransferData();
                }

                // Mode is decided only by _bopusSku: for example BopusSku "123" gives the
                // choose-location title and hides the filter button, while null or blank restores
                // the locator title.
                Title = _bopusSku.IsBlank() ? AppResources.StoreLocator : AppResources.ChoosePickupLocationText;
                ShowsFilterButton = _bopusSku.IsBlank();
                SearchText = string.Empty;
            }
        }

        public bool IsLocationEnabled
        {
            get => _isLocationEnabled;
            set => SetProperty(ref _isLocationEnabled, value);
        }
        
        public List<CheckBoxModel> ServiceFilters 
        {
            get => _serviceFilters;
            set => SetProperty(ref _serviceFilters, value);
        }
        
        public string SearchText
        {
            get => _searchText;
            set
            {
                // Text ending in "EventArgs" is replaced by an empty search, so such a value never
                // reaches the field or a query.
                if (value.EndsWith("EventArgs")) value = "";
                // The hint is shown only while the text is empty or whitespace.
                PlaceHolderText = string.IsNullOrWhiteSpace(value) ? _searchHint : string.Empty;
                SetProperty(ref _searchText, value);
            }
        }

        public string PlaceHolderText
        {
            get => _placeHolderText;
            set => SetProperty(ref _placeHolderText, value);
        }
        
        public string SearchFieldAccessibilityText
        {
            get => _searchFieldAccessibilityText;
            set => SetProperty(ref _searchFieldAccessibilityText, value);
        }

        public bool ShowsFilterButton
        {
            get => _showsFilterButton;
            set => SetProperty(ref _showsFilterButton, value);
        }
        
        public ObservableCollection<CustomPin> Pins
        {
            get => _pins;
            set => SetProperty(ref _pins, value);
        }

        public ObservableCollection<StoreDisplayModel> Stores
        {
            get => _stores;
            set
            {
                // Every assignment also rebuilds Pins from the new collection, so callers only set
                // Stores.
                SetProperty(ref _stores, value);

                UpdateMapPins();
            }
        }
        
        public MapSpan CurrentLocation
        {
            get => _currentLocation;
            set => SetProperty(ref _currentLocation, value);
        }
        
        public bool IsMapTabSelected
        {
            get => _isMapTabSelected;
            set => SetProperty(ref _isMapTabSelected, value);
        }

        #region Commands

        public ICommand ShowStoreDetailCommand { get; }
        
        public ICommand SetServicesFilter { get; }

        public ICommand FindStoresCommand { get; }
        
        public ICommand MapViewAnnotationClicked { get; }
        
        public ICommand ItemSelectedCommand { get; }
        
        public ICommand CenterToMyLocationCommand { get; }
        
        public ICommand MapDraggedCommand { get; }
        
        public ICommand MapTabSelectedCommand { get; set; }
        
        public ICommand ListTabSelectedCommand { get; set; }

        #endregion
        
        /// <summary>
        /// Clearing leaves the bopus fields as in normal locator mode.
        /// </summary>
        protected override Task ClearModelData()
        {
            ClearTransferData();

            return Task.CompletedTask;
        }

        /// <summary>
        /// Handles any additional data for this PageModel from its parent PageModel.
        /// </summary>
        /// <param name="dataToReceive">Any additional data from its parent PageModel.</param>
        public override async void ReceiveData<T>(object dataToReceive)
        {
            // Only a List<CheckBoxModel> is handled; any other payload is ignored.
            if (dataToReceive is not List<CheckBoxModel> checkBoxModels) return;

            ServiceFilters = checkBoxModels;

            try
            {
                // The busy flag is raised through the main thread, but the finally block lowers it
                // directly, so the flag can be raised after the search has already finished.
                MainThread.BeginInvokeOnMainThread(() => IsTransparentBusy = true);

                // Re-runs the search around the last centre with the current text, so new filters
                // apply to what the user is already viewing.
                await GetStoresAsync(_mapCenterLocation, SearchText);
            }
            catch (Exception ex)
            {
                await LogExceptionAndConfirmAsync(ex, retryAction: () =>
                {
                    // Retry calls this method again with the same payload, repeating the
                    // assignment and the search.
                    ReceiveData<StoreLocatorPageViewModel>(dataToReceive);
                    return Task.CompletedTask;
                });
            }
            finally
            {
                IsTransparentBusy = false;
            }
        }

        private async Task SetInitialMapPositionAsync()
        {
            try
            {
                if (_initialLoadCompleted) return;

                IsBusy = true;

                // A null result is not an error: the fixed default position is used instead.
                var coords = await _locationService.GetCurrentLocationAsync();
                var location = coords == null ? _defaultPosition : new Location(coords.Latitude, coords.Longitude);

                _mapCenterLocation = location;
                // The map is framed with a 17-mile span, while the search uses _currentRadius (50
                // miles at first).
                CurrentLocation = MapSpan.FromCenterAndRadius(new Position(location.Latitude, location.Longitude), Distance.FromMiles(17));
                
                await GetStoresAsync(location);

                // In bopus mode the list tab is shown first; otherwise the map tab.
                IsMapTabSelected = _bopusSku.IsBlank();

                // These flags are set only after the search succeeds, so a failure leaves Load
                // runnable and goes through the retry prompt.
                _initialLoadCompleted = true;
                LoadCompleted = true;
                ShowErrorScreen = false;
            }
            catch (Exception ex)
            {
                await LogExceptionAndConfirmAsync(ex, retryAction: SetInitialMapPositionAsync);
            }
            finally
            {
                IsBusy = false;
            }
        }

        [SuppressMessage("Major Code Smell", "S3267:Loops should be simplified with \"LINQ\" expressions", Justification = "<Pending>")]
        private async Task GetStoresAsync(Location position = null, string query = null)
        {
            // Null when no filter is selected, so the service receives no service constraint.
            var serviceQuery = BuildServiceFilterQuery(ServiceFilters);

            var storesFound = await _storeService.GetStoresAsync(position?.Latitude, position?.Longitude, _currentRadius, query, serviceQuery,
                _bopusSku, _bopusQuantity > 0 ? _bopusQuantity.ToString() : string.Empty);
            
            _myStore = await _myStoreRepository.GetCachedMyStoreAsync();                
            // With no cached store, -1 is the id each result is compared against when setting the
            // my-store flag.
            int storeId = _myStore?.Id ?? -1;

            // Each display model gets the detail command, whether it is the cached store, and
            // whether this is a bopus search; assigning Stores also rebuilds Pins.
            Stores = new ObservableCollection<StoreDisplayModel>(storesFound.Select(x => new StoreDisplayModel(x, ShowStoreDetailCommand, x.Id == storeId, !_bopusSku.IsBlank())));

            // The announced result count applies only to text searches with hits; otherwise a
            // platform-specific search-field description is restored.
            if (Stores?.Count > 0 && !SearchText.IsBlank())
            {
                SearchFieldAccessibilityText = $"{Stores.Count} {AppResources.StoreLocatorAccessibilityTextCount}";
            }
            else
            {
                SearchFieldAccessibilityText = DeviceInfo.Platform == DevicePlatform.Android ?
                    AppResources.SearchStoreField + " " + AppResources.StoreLocatorSearchAccessibilityText :
                    AppResources.SearchStoreFieldExampleInput;

            }

        }

        private async Task DoFindStoresAsync(string searchQuery)
        {
            try
            {
                // Blank queries are ignored without touching the busy flag or the results.
                if (searchQuery.IsBlank()) return;

                IsTransparentBusy = true;

                // Null position makes this a text-only search; _mapCenterLocation keeps the
                // previous centre.
                await GetStoresAsync(null, searchQuery);
            }
            catch (Exception ex)
            {
                await LogExceptionAndConfirmAsync(ex, retryAction: () => DoFindStoresAsync(searchQuery));
            }
            finally
            {
                IsTransparentBusy = false;
            }            
        }

        private string BuildServiceFilterQuery(List<CheckBoxModel> serviceFilters)
        {
            string serviceFilter = null;

            // Null or empty lists yield null instead of an empty string.
            if (serviceFilters == null || serviceFilters.Count <= 0) return serviceFilter;

            var query = new StringBuilder();
            
            string delimiter = string.Empty;

            // Selected ItemIds are comma-joined: selecting has_vaccinations and has_dog_training
            // gives "has_vaccinations,has_dog_training".
            foreach (var filter in serviceFilters.Where(filter => filter.IsSelected))
            {
                query.Append(delimiter + filter.ItemId);
                delimiter = ",";
            }

            string queryString = query.ToString();

            // A result of one character or fewer is dropped and null is returned.
            if (queryString.Length > 1) serviceFilter = queryString;

            return serviceFilter;
        }            

        private Task DoShowStoreDetail(StoreDisplayModel storeDisplay)
        {
            // A null item from the binding is ignored.
            if (storeDisplay == null) return Task.CompletedTask;

            if (storeDisplay.IsBopusSearch) return HandleBopusSearchSelectionAsync(storeDisplay);

            return NavigateToStoreDetailsAsync(storeDisplay);
        }

        private Task NavigateToStoreDetailsAsync(StoreDisplayModel storeDisplay)
        {
            // Normal case: push a new detail page with the store and the cached store id.
            if (!_didNavigateFromDetails)
            {
                return NavigationHelper.NavigateAsync<StoreLocatorDetailPageViewModel>(Navigation, 
                    new StoreDetailTransferData { Store = storeDisplay.Store, MyStoreId = _myStore?.Id ?? -1});
            }

            // Coming from a detail page, the store goes back to that page and this page pops, so
            // detail and locator pages don't keep stacking.
            NavigationHelper.SendDataToModel<StoreLocatorPageViewModel, StoreLocatorDetailPageViewModel>(
                new StoreDetailTransferData { Store = storeDisplay.Store, MyStoreId = _myStore?.Id ?? -1});
            
            return NavigationHelper.PopAsync(Navigation, false);
        }

        private async Task HandleBopusSearchSelectionAsync(StoreDisplayModel storeDisplay)
        {            
            var store = storeDisplay.Store;

            // Selectable stores are reported through the callback and the page closes; if the
            // store or callback is missing, nothing happens and no message is shown.
            if (storeDisplay.IsBopusStoreSelectable)
            {
                if (storeDisplay.Store != null && _bopusSelectionResult != null)
                {
                    _bopusSelectionResult?.Invoke(store);
                    await GoBackAsync();
                }

                return;
            }
            
            // Trailing dots are trimmed so the message's own period isn't doubled, e.g. "Main St."
            // becomes "Main St"; a missing or blank title falls back to a generic store name.
            var storeName = store.Title?.TrimEnd('.');
            if (string.IsNullOrWhiteSpace(storeName))
            {
                storeName = AppResources.TheSelectedStoreText;
            }

            var pleaseCallMsg = Environment.NewLine + Environment.NewLine + AppResources.InventoryCallMsgText;

            string title;
            string msg;

            // Availability is compared case-insensitively: "Low Available" takes the
            // low-availability branch; null or any unmatched value takes the default unavailable
            // message.
            switch (store.Availability?.ToLowerInvariant())
            {
                case "temporarily unavailable":
                    title = AppResources.TemporarilyUnavailableText;
                    msg = $"{AppResources.PickupServiceUnavailableText} {storeName}.{pleaseCallMsg}";
                    break;
                case "low available":
                    title = AppResources.LowAvailabilityText;
                    msg = $"{AppResources.SelectedProductLowAvailabilityText} {storeName} {AppResources.MayNotBeInStockText}{pleaseCallMsg}";
                    break;
                default:
                    title = AppResources.TemporarilyUnavailableText;
                    msg = $"{AppResources.SelectedProductUnavailableText} {storeName}.{pleaseCallMsg}";
                    break;
            }

            await DisplayMessage(title, msg);
        }
        
        private Task DoHandleAnnotationClicked(StoreDisplayModel storeDisplayModel)
        {
            return Task.CompletedTask;
        }
        
        private async Task DoHandleMapDragged(MapViewRegionChangedArgs args)
        {
            try
            {
                IsTransparentBusy = true;

                // args.Radius is read as kilometres and converted to miles, e.g. 10 becomes about
                // 6.21 miles, which then replaces the search radius.
                var milesFromMeters = Distance.FromKilometers(args.Radius).Miles;

                // The dragged region's centre and radius become the state for later searches and
                // filter changes.
                CurrentLocation = null;
                _mapCenterLocation = args.Position;
                _currentRadius = milesFromMeters;

                await GetStoresAsync(args.Position);
            }
            catch (Exception ex)
            {
                await LogExceptionAndConfirmAsync(ex, retryAction: () => DoHandleMapDragged(args));
            }
            finally
            {
                IsTransparentBusy = false;
            }
        }
        
        private Task DoHandleItemSelected()
        {
            return Task.CompletedTask;
        }
        
        private async Task DoCenterToMyLocation()
        {
            try
            {
                IsTransparentBusy = true;

                var coords = await _locationService.GetCurrentLocationAsync();

                // Unlike the initial load, a null location leaves map and results unchanged and
                // shows nothing.
                if (coords != null)
                {
                    var location = new Location(coords.Latitude, coords.Longitude);
                    // Recentres at the same 17-mile span as the initial load but keeps the current
                    // search radius, which may come from an earlier drag.
                    CurrentLocation = MapSpan.FromCenterAndRadius(new Position(location.Latitude, location.Longitude), Distance.FromMiles(17));
                    _mapCenterLocation = location;

                    await GetStoresAsync(location);
                }
            }
            catch (Exception ex)
            {
                await LogExceptionAndConfirmAsync(ex, retryAction: DoCenterToMyLocation);
            }
            finally
            {
                IsTransparentBusy = false;
            }
        }

        private void UpdateMapPins()
        {
            // A new collection is built and assigned rather than editing Pins in place, so the
            // binding sees one replacement.
            var updatedPins = new ObservableCollection<CustomPin>();

            foreach (var store in Stores)
            {
                // Each pin keeps its StoreDisplayModel so a tapped pin can be traced back to its
                // store.
                var pin = new CustomPin
                {
                    Store = store,
                    Label = store.StoreName,
                    Position = new Position(store.Latitude, store.Longitude),
                };

                updatedPins.Add(pin);
            }

            Pins = updatedPins;
        }
        
        /// <summary>
        /// Handles the command to navigate to the services filter page.
        /// </summary>
        private Task DoSetServicesFilters(List<CheckBoxModel> servicesFilters)
        {
            // The command argument is ignored; the view model's own filter list is sent, and a
            // List<CheckBoxModel> sent back to this model is handled by ReceiveData.
            return NavigationHelper.NavigateAsync<MultiSelectCheckBoxListPageViewModel>(Navigation, 
                new MultiSelectCheckBoxTransferData { CheckBoxes = _serviceFilters, IsModal = false });
        }

        private List<CheckBoxModel> GetStoreServiceFilterList()
        {
            // The first value of each entry is the key that BuildServiceFilterQuery joins into the
            // service query when the entry is selected.
            return new List<CheckBoxModel>()
            {
                new("has_demos_and_free_samples", AppResources.ProductDemosAndFreeSamples, false),
                new("has_self_service_dog_wash", AppResources.SelfServiceDogWash, false),
                new("has_vaccinations", AppResources.Vaccinations, false),
                new("online_grooming_enabled", AppResources.BookGroomingOnline, false),
                new("has_aquatics_department", AppResources.AquaticsDepartment, false),
                new("has_dog_training", AppResources.DogTrainingText, false),
                new("has_solvonix_now", AppResources.SolvonixNow, false),
            };
        }

        private void HandleListTabSelected()
        {
            IsMapTabSelected = false;
            // Switching tabs is also announced, because the visual change alone isn't conveyed to
            // accessibility users.
            _platformService.AccessibilityAnnouncement(AppResources.ListTabSelectedAccessibility);
        }

        private void HandleMapTabSelected()
        {
            IsMapTabSelected = true;
            _platformService.AccessibilityAnnouncement(AppResources.MapTabSelectedAccessibility);
        }

        private void ClearTransferData()
        {
            // Returns to normal locator mode: no details back-navigation, no SKU, a quantity of
            // zero and no selection callback.
            _didNavigateFromDetails = false;
            _bopusQuantity = 0;
            _bopusSku = null;
            _bopusSelectionResult = null;
        }
    }
}
