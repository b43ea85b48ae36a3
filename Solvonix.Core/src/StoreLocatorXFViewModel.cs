/*
 * Drives a store-locator screen. It picks a starting map position from the location permission,
 * the device's last known location or the last saved search. It then queries EngagementService for
 * stores near a position or matching text, and turns each result into a StoreCellViewModel in
 * ListItems. The bound commands route map drags, text searches, map pin taps and the my-location
 * button into DoFindStoresAsync, which applies the IsZalrinixSearch/IsVetspireSearch override
 * before GetStoresAsync falls back to the checkbox filters. ServiceFilters is shared state: the
 * filter picker edits it, and a MultiSelectOptionsChangedMessage reapplies the chosen ids and
 * reruns a location search. Picking a store either opens its detail view or, when the parameter
 * carries a ReturnViewType, publishes the choice and pops back to that view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Text;
using Acr.UserDialogs;
using Microsoft.Extensions.Logging;
using MvvmCross;
using Plugin.Permissions.Abstractions;
using MvvmCross.Commands;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using MvvmCross.ViewModels;
using System.Reactive.Linq;
using Migration.Core.Attributes;

namespace Solvonix.Core
{
    /// <summary>
    /// The StoreInventoryParameter type argument is the navigation parameter that Init reads the
    /// product sku and quantity from.
    /// </summary>
    [MvxViewWithXamarinForms]
    public class StoreLocatorXFViewModel : BaseListViewModel<StoreInventoryParameter>
    {
        #region Constants

        /// <summary>
        /// Timeout in seconds for both fresh GPS requests, applied as TimeSpan.FromSeconds(5).
        /// </summary>
        private const float MAX_WAIT_TIME_FOR_GPS = 5; // Seconds
        /// <summary>
        /// Radius used when a search has no map region to take one from, such as text searches and
        /// the replay of the saved search.
        /// </summary>
        private const double _defaultRadiusInMiles = 50.0;
        private const double _defaultSearchRadiusInMiles = 50.0;

        /// <summary>
        /// Position assigned when no current location can be determined, and also exposed through
        /// DefaultPosition.
        /// </summary>
        private static readonly Xamarin.Essentials.Location _defaultPosition = new Xamarin.Essentials.Location
        {
            Latitude = 38.8979570,
            Longitude = -77.0365600
        };
        #endregion


        #region Commands

        private IMvxCommand _centerToMyLocationCommand;
        /// <summary>
        /// Each command is built on the first get and cached in its backing field, so every binding
        /// receives the same instance.
        /// </summary>
        public IMvxCommand CenterToMyLocationCommand { get { return _centerToMyLocationCommand ?? (_centerToMyLocationCommand = new MvxAsyncCommand(DoCenterToMyLocationAsync)); } }


        private IMvxCommand _findStoresCommand;
        /// <summary>
        /// Takes the search text from the view and searches by text alone, with no position and the
        /// default radius.
        /// </summary>
        public IMvxCommand FindStoresCommand { get { return _findStoresCommand ?? (_findStoresCommand = new MvxAsyncCommand<string>(DoFindStoresAsync)); } }

        private IMvxCommand _mapViewDraggedCommand;
        /// <summary>
        /// The dragged region's radius arrives in meters and is converted to miles before the
        /// search.
        /// </summary>
        public IMvxCommand MapViewDraggedCommand { get { return _mapViewDraggedCommand ?? (_mapViewDraggedCommand = new MvxAsyncCommand<MapViewRegionChangedArgs>(DoHandleMapViewDragged)); } }

        private IMvxCommand _mapViewAnnotationClicked;
        /// <summary>
        /// A synchronous MvxCommand whose handler is async void, so a tap returns before navigation
        /// finishes.
        /// </summary>
        public IMvxCommand MapViewAnnotationClicked { get { return _mapViewAnnotationClicked ?? (_mapViewAnnotationClicked = new MvxCommand<StoreCellViewModel>(DoHandleAnnotationClicked)); } }


        private IMvxCommand _setServicesFilterCommand;
        /// <summary>
        /// Opens the filter picker on the live ServiceFilters list.
        /// </summary>
        public IMvxCommand SetServicesFilter { get { return _setServicesFilterCommand ?? (_setServicesFilterCommand = new MvxAsyncCommand<List<CheckBoxModel>>(DoSetServicesFilters)); } }

        private IMvxCommand _showStoreDetailCommand;
        /// <summary>
        /// Takes a store id and resolves it to the matching cell in ListItems before navigating.
        /// </summary>
        public IMvxCommand ShowStoreDetailCommand { get { return _showStoreDetailCommand ?? (_showStoreDetailCommand = new MvxAsyncCommand<int>(DoShowStoreDetail)); } }


        private IMvxCommand _backCommand;
        public IMvxCommand BackCommand
        {
            get => _backCommand ?? (_backCommand = new MvxCommand(DoGoBack));
        }

        #endregion
        double _positionDelta = 1.0;

        public override bool HandleSelection { get => true; }

        #region Private Members

        private List<CheckBoxModel> _serviceFilters;
        private Xamarin.Essentials.Location _currentLocation;
        /// <summary>
        /// Written only by DoCenterToMyLocationAsync, so until that command runs it holds the
        /// enum's default value.
        /// </summary>
        private LocationPermissionStatus _currentLocationPermissionStatus;
        private bool _isLocationEnabled;
        /// <summary>
        /// These search flags are passed into every StoreCellViewModel built by GetStoresAsync.
        /// </summary>
        private bool _isBopusSearch;
        private bool _isZalrinixSearch;
        private bool _isVetspireSearch;
        private bool _showStoreHours = true;
        private string _searchText;
        private bool _showsBackButton;
        #endregion

        #region Public Variables

        public List<CheckBoxModel> ServiceFilters { get => _serviceFilters; set => SetProperty(ref _serviceFilters, value); }
        public Xamarin.Essentials.Location CurrentLocation { get => _currentLocation; set => SetProperty(ref _currentLocation, value); }
        
        private LocationPermissionStatus CurrentLocationPermissionStatus { get => _currentLocationPermissionStatus; set => SetProperty(ref _currentLocationPermissionStatus, value); }
        public static Xamarin.Essentials.Location DefaultPosition { get => _defaultPosition; }
        public bool IsLocationEnabled { get => _isLocationEnabled; set => SetProperty(ref _isLocationEnabled, value); }
        public virtual bool IsBopusSearch { get => _isBopusSearch; set => SetProperty(ref _isBopusSearch, value); }

        public virtual bool IsZalrinixSearch { get => _isZalrinixSearch; set => SetProperty(ref _isZalrinixSearch, value); }
        public virtual bool IsVetspireSearch { get => _isVetspireSearch; set => SetProperty(ref _isVetspireSearch, value); }
        public virtual bool ShowStoreHours { get => _showStoreHours; set => SetProperty(ref _showStoreHours, value); }
        public string SearchText { get => _searchText; set => SetProperty(ref _searchText, value); }
        public bool ShowsBackButton { get => _showsBackButton; set => SetProperty(ref _showsBackButton, value); }
        /// <summary>
        /// Forwarded as the inventory query and quantity on searches routed through
        /// DoFindStoresAsync, and stamped onto each returned store.
        /// </summary>
        public string BopusProductSku { get; set; }
        public string BopusProductQty { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Subscriptions are set up here so store and filter changes reach the screen for as long
        /// as it lives; the filter list starts from the fixed store-service set.
        /// </summary>
        public StoreLocatorXFViewModel(IAggregatedServices services) : base(services)
        {
            ViewTitle = strings.store_locator.ToTitleCase();

            SubscribeForMessage<MyStoreStoreMessage>(OnMyStoreChanged);
            SubscribeForMessage<MultiSelectOptionsChangedMessage>(OnServiceOptionsChanged);
            ShowsBackButton = true;
            ServiceFilters = CheckBoxModel.GetStoreSerivceFilterList();
        }

        /// <summary>
        /// Rebuilds ListItems from the store cells only, updating each against the first store in
        /// the message; cells of any other type are dropped. A null list means no search has
        /// produced results yet, so there is nothing to update.
        /// </summary>
        public void OnMyStoreChanged(MyStoreStoreMessage msg)
        {
            if (ListItems == null)
            {
                return;
            }

            MvxObservableCollection<BaseCellViewModel> items = new MvxObservableCollection<BaseCellViewModel>();
            Store myStore = msg.Data.First();

            foreach (BaseCellViewModel vm in ListItems)
            {
                if (vm is StoreCellViewModel cVM)
                {
                    cVM.UpdateCellOnMyStoreChange(myStore);
                    items.Add(cVM);
                }
            }
            ListItems = items;
        }

        protected override Task Init(StoreInventoryParameter parameter)
        {
            // Quote characters are stripped from the sku, so ABC wrapped in quotes becomes ABC. A
            // null parameter leaves both sku and quantity null.
            BopusProductSku = parameter?.Sku?.Replace("\"", string.Empty);
            BopusProductQty = parameter?.Quantity;
            // Returns an already completed task; the work here is synchronous.
            return Task.Delay(0);
        }

        protected Task Init()
        {
            return Task.Delay(0);
        }

        #endregion
        /// <summary>
        /// With a ReturnViewType, the cell's own StoreDetailParameter is flagged ChangeStoreVisible
        /// and published. The method waits 500 ms, then pops back to that view. Without one, it
        /// navigates to the detail view.
        /// </summary>
        public async override Task ItemSelectedAsync(BaseCellViewModel item)
        {
            if (item is StoreCellViewModel vm)
            {
                if(Parameter != null && Parameter.ReturnViewType != null){
                    StoreDetailParameter parameter = vm.ParameterValue as StoreDetailParameter;
                    parameter.ChangeStoreVisible = true;
                    Messenger.Publish(new SelectedStoreChangedMessage(this, parameter));
                    await Task.Delay(500);
                    await NavigationService.ChangePresentation(new PopToViewModelPresentationHint(this, Parameter.ReturnViewType));
                }
                else{
                    await NavigateWithParameter(typeof(StoreDetailViewModel), vm.ParameterValue);
                }
            }
        }

        /// <summary>
        /// base.Start runs first; the initial location lookup and search then continue
        /// asynchronously.
        /// </summary>
        public override async void Start()
        {
            base.Start();
            await SetInitialMapPositionAsync();
        }

        #region Public Methods
        private Task<LocationPermissionStatus> GetLocationPermissionAsync()
        {
            return PermissionHelper.GetLocationPermissionStatus(LocationPermissionType.LocationWhenInUse);
        }

        /// <summary>
        /// Compares a fresh permission read with the status last stored by
        /// DoCenterToMyLocationAsync.
        /// </summary>
        public async Task<bool> HasLocationPermissionChanged()
        {
            var result = await GetLocationPermissionAsync();
            return CurrentLocationPermissionStatus != result;
        }

        /// <summary>
        /// A GPS timeout is swallowed and leaves CurrentLocation unchanged. Other exceptions reach
        /// the caller, which handles FeatureNotEnabledException and FeatureNotSupportedException.
        /// </summary>
        private async Task UpdateCurrentLocation()
        {
            try
            {
                CurrentLocation = await Xamarin.Essentials.Geolocation.GetLocationAsync(new Xamarin.Essentials.GeolocationRequest(Xamarin.Essentials.GeolocationAccuracy.Default, TimeSpan.FromSeconds(MAX_WAIT_TIME_FOR_GPS)));
            }
            catch (System.Threading.Tasks.TaskCanceledException)
            {
            }

        }

        /// <summary>
        /// Resets every filter's IsSelected, then selects those whose ItemId matches a given id
        /// ignoring case. ToList forces the Select so the reset actually runs.
        /// </summary>
        public void UpdateServiceFilters(List<string> selectedFilterIds)
        {
            // Clear old selections
            ServiceFilters.Select(f => { f.IsSelected = false; return f; }).ToList();

            // A null or empty id list leaves every filter cleared.
            if (selectedFilterIds != null && selectedFilterIds.Count > 0)
            {
                foreach (var item in selectedFilterIds)
                {
                    // The first filter matching ignoring case is selected, so Grooming selects an
                    // ItemId of grooming. Unknown ids are ignored, and a duplicate id selects the
                    // same filter again.
                    var match = ServiceFilters.Where(f => f.ItemId.ToLower() == item.ToLower()).FirstOrDefault();
                    if (match != null)
                    {
                        match.IsSelected = true;
                    }
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Chooses among three starts: no permission and no saved search, no permission with a
        /// saved search, or permission granted.
        /// </summary>
        private async Task SetInitialMapPositionAsync()
        {
            var currentLocationPermissionStatus = await GetLocationPermissionAsync();
            var lastStoreSearch = Settings.LastStoreLocation;
            // Without permission and with nothing saved, no search runs and the list stays empty.
            if (currentLocationPermissionStatus != LocationPermissionStatus.Granted && lastStoreSearch == null)
            {
                return;
            }

            // Replays the saved search at its saved location and query with the default radius. A
            // non-empty query makes DoFindStoresAsync save it again.
            if (currentLocationPermissionStatus != LocationPermissionStatus.Granted && lastStoreSearch != null)
            {
                CurrentLocation = lastStoreSearch.Location;
                await DoFindStoresAsync(lastStoreSearch?.Location, lastStoreSearch?.Query, null, BopusProductSku, BopusProductQty, _defaultRadiusInMiles);
                return;
            }

            // Makes at most two attempts, for retry 1 and 2, and stops once CurrentLocation is
            // set. An already set CurrentLocation skips the loop. A thrown exception is logged and
            // the next attempt runs.
            for (int retry = 1; CurrentLocation == null && retry < 3; retry++)
            {
                try
                {
                    Xamarin.Essentials.Location lastKnownLocation = await Xamarin.Essentials.Geolocation.GetLastKnownLocationAsync();
                    if (lastKnownLocation != null)
                    {
                        CurrentLocation = lastKnownLocation;
                        // Saving the location without a query makes it the fallback start the next
                        // time permission is missing.
                        Settings.LastStoreLocation = new LastStoreLocation { Location = lastKnownLocation };

                        if (CurrentLocation == null)
                        {
                            await UserDialogs.AlertAsync(new AlertConfig { Title = "Unable to determine current location." });
                            CurrentLocation = _defaultPosition;
                        }

                        await DoFindStoresAsync(CurrentLocation, inventoryQuery: BopusProductSku, inventoryQty: BopusProductQty);
                    }
                }
                catch (Exception e)
                {
                    Logger.Warn(nameof(SetInitialMapPositionAsync), e.Message);
                }
            }
        }


        /// <summary>
        /// WhileInUseGrantedButShouldRequestAgain is treated as Granted, so IsLocationEnabled
        /// follows the permission.
        /// </summary>
        private async Task DoCenterToMyLocationAsync()
        {
            CurrentLocationPermissionStatus = await GetLocationPermissionAsync();
            if (CurrentLocationPermissionStatus == LocationPermissionStatus.WhileInUseGrantedButShouldRequestAgain)
            {
                CurrentLocationPermissionStatus = LocationPermissionStatus.Granted;
            }
            IsLocationEnabled = CurrentLocationPermissionStatus == LocationPermissionStatus.Granted;

            // Without permission, the recorded request for LocationWhenInUse is cleared and
            // permission is requested again. The command ends without a search, so the user must
            // tap again after granting.
            if (!IsLocationEnabled)
            {
                PermissionHelper.ResetPermissionHasBeenRequested(Plugin.Permissions.Abstractions.Permission.LocationWhenInUse);
                await PermissionHelper.RequestLocationWhenInUsePermission(true);
                return;

            }

            try
            {
                // Seeds CurrentLocation once. Disabled or unsupported geolocation ends the command
                // with no message.
                if (CurrentLocation == null)
                {
                    await UpdateCurrentLocation();
                }
            }
            catch (Xamarin.Essentials.FeatureNotEnabledException)
            {
                return;
            }
            catch (Xamarin.Essentials.FeatureNotSupportedException)
            {
                return;
            }

            // IsBusy covers only the lookup and search; the finally block clears it even when an
            // exception escapes.
            IsBusy = true;
            bool shouldShowTryAgainMessage = false;
            try
            {
                // The cached last known location is tried first. A fresh fix, limited by
                // MAX_WAIT_TIME_FOR_GPS, is requested only when it is null.
                Xamarin.Essentials.Location location = await Xamarin.Essentials.Geolocation.GetLastKnownLocationAsync();
                
                if (location == null)
                {
                    location = await Xamarin.Essentials.Geolocation.GetLocationAsync(new Xamarin.Essentials.GeolocationRequest(Xamarin.Essentials.GeolocationAccuracy.Default, TimeSpan.FromSeconds(MAX_WAIT_TIME_FOR_GPS)));

                }
                if (location != null)
                {
                    CurrentLocation = location;
                    await DoFindStoresAsync(location, inventoryQuery: BopusProductSku, inventoryQty: BopusProductQty);
                }
                else
                {
                    shouldShowTryAgainMessage = true;
                }
            }
            catch (Xamarin.Essentials.PermissionException)
            {
                // Re-enable location services
                var result = await UserDialogs.ConfirmAsync(strings.Please_turn_on_Location_Services_in_Settings_to_allow_Solvonix_to_access_your_current_Location, strings.Location_Services_is_Disabled, strings.Settings, strings.Cancel);
                // True means the user chose Settings, which opens the location settings page; this
                // path never shows the try-again prompt.
                if (result)
                {
                    PlatformService.OpenSettings(PlatformSettingSection.LocationServices);
                }
            }
            catch (Exception e) when (e is OperationCanceledException || e is Xamarin.Essentials.FeatureNotEnabledException)
            {
                // Timeouts and disabled location services lead to the same try-again prompt as a
                // null location.
                shouldShowTryAgainMessage = true;
            }
            finally
            {
                IsBusy = false;
            }

            // Shown after IsBusy is cleared. Accepting reruns the whole command, permission check
            // included, and each decline ends it.
            if (shouldShowTryAgainMessage)
            {
                var result = await UserDialogs.ConfirmAsync(strings.We_were_unable_to_determine_your_current_location_at_this_time__please_try_again, strings.Location_Services_Error, strings.try_again);
                if (result)
                {
                    await DoCenterToMyLocationAsync();
                }
            }

        }

        /// <summary>
        /// Text searches send no position, so the service matches on the query alone.
        /// </summary>
        private Task DoFindStoresAsync(string searchQuery)
        {
            return DoFindStoresAsync(null, searchQuery, null, BopusProductSku, BopusProductQty, _defaultRadiusInMiles);
        }

        /// <summary>
        /// For example, a region radius of 80467.2 m becomes 50 miles.
        /// </summary>
        private Task DoHandleMapViewDragged(MapViewRegionChangedArgs arg)
        {
            var radiusInMiles = ConvertMetersToMiles(arg.Radius);
            return DoFindStoresAsync(arg.Position, null, null, BopusProductSku, BopusProductQty, radiusInMiles);
        }

        /// <summary>
        /// A non-empty query is saved together with CurrentLocation, not with the position
        /// argument, and becomes SearchText.
        /// </summary>
        private async Task DoFindStoresAsync(Xamarin.Essentials.Location position = null, string query = null, string serviceQuery = null, string inventoryQuery = null, string inventoryQty = null, double? radiusInMiles = _defaultRadiusInMiles)
        {
            if (!string.IsNullOrEmpty(query))
            {
                SearchText = query;
                Settings.LastStoreLocation = new LastStoreLocation { Location = CurrentLocation, Query = query };
            }

            // IsZalrinixSearch wins over IsVetspireSearch, and either one replaces any
            // serviceQuery the caller passed.
            if (IsZalrinixSearch)
            {
                serviceQuery = "zalrinix_enabled";
            }
            else if (IsVetspireSearch)
            {
                serviceQuery = "vetspire_enabled";
            }

            await GetStoresAsync(position, query, serviceQuery, inventoryQuery, inventoryQty, radiusInMiles);
        }

        private async Task GetSuggestedLocations(string query)
        {
            List<Prediction> googleGeocodeResults = new List<Prediction>();
            await GetFromApi(async () =>
            {
                // Get the list of results from the google suggestions

                googleGeocodeResults = await GoogleApiService.GetGoogleGeocodeResultsAsync(query);

                if (googleGeocodeResults?.Count > 1)
                {
                    string[] suggestions = googleGeocodeResults.Select(p => p.Description).ToArray<string>();

                    var navigationParameter = new LocationSuggestionParamter
                    {
                        Suggestions = suggestions.ToList(),
                        Source = LocationSuggestionSource.StoreLocator
                    };
                    // The search continues with whatever the picker returns; leaving it with back
                    // returns nothing and the search ends.
                    var selectedSuggestion = await NavigationService.Navigate<LocationSuggestionsViewModel, LocationSuggestionParamter, LocationSuggestionResult>(navigationParameter);
                    if (selectedSuggestion != null)
                        OnLocationSuggestionSelected(selectedSuggestion);
                }
                else if (googleGeocodeResults?.Count == 1)
                {
                    // If there is only 1, grab it and move it to the map
                    await GetStoresAsync(null, googleGeocodeResults[0].Description, null, null).ConfigureAwait(false);
                }
                else
                {
                    UserDialogs.Alert(strings.no_geocode_results, strings.No_results_found);
                }
            }, null, true);
        }

        /// <summary>
        /// Runs inside GetFromApi. With no position, latitude and longitude are sent as null so the
        /// service searches by query and radius.
        /// </summary>
        private async Task GetStoresAsync(Xamarin.Essentials.Location position = null, string query = null, string serviceQuery = null, string inventoryQuery = null, string inventoryQty = null, double? radiusInMiles = _defaultRadiusInMiles)
        {
            await GetFromApi(async () =>
            {
                // Zalrinix or Vetspire searches arrive here with serviceQuery already set, so they
                // take precedence over the user's checkbox filters. Only a null serviceQuery falls
                // back to the selected filters.
                serviceQuery ??= BuildServiceFilterQuery(ServiceFilters);
                var stores = await EngagementService.GetStoresAsync(position != null ? position.Latitude : (double?)null, position != null ? position.Longitude : (double?)null, radiusInMiles, query, serviceQuery, inventoryQuery, inventoryQty);
                var localStoreLilst = stores.Select(s =>
                {
                    s.BopusProductSku = BopusProductSku;
                    return s;
                }).ToList();
                // The label counter advances as ToList enumerates the Select, giving Store Listing
                // 1, Store Listing 2 and so on in result order.
                var i = 1;
                // A cell is flagged as the saved store when its Id equals Settings.SavedStore's
                // Id.
                var myStoreId = Settings.SavedStore?.Id ?? -1;
                // Every cell's detail parameter shows the change-store option only when this
                // screen was opened to pick a store for ReturnViewType.
                var changeStoreVisible = Parameter != null && Parameter.ReturnViewType != null;
                var storeCellViewmodels = localStoreLilst.Select(s => new StoreCellViewModel(s, ShowStoreDetailCommand, myStoreId == s.Id, IsBopusSearch, ShowStoreHours, IsZalrinixSearch, IsVetspireSearch, $"Store Listing {i++}", new StoreDetailParameter { ChangeStoreVisible = changeStoreVisible, Store = s})).ToList();
                // Replaces the whole list on each search; earlier results are not merged.
                ListItems = new MvxObservableCollection<BaseCellViewModel>(storeCellViewmodels);
            });
        }

        /// <summary>
        /// Divides by the meters in one international mile, so 1609.344 m gives 1 mile.
        /// </summary>
        public static double ConvertMetersToMiles(double meters)
        {
            return meters / 1609.344;
        }

        /// <summary>
        /// Follows the same two branches as ItemSelectedAsync for a tapped map pin. The detail
        /// route here uses a direct cast of ParameterValue.
        /// </summary>
        private async void DoHandleAnnotationClicked(StoreCellViewModel arg)
        {
            if(Parameter != null && Parameter.ReturnViewType != null){
                StoreDetailParameter parameter = arg.ParameterValue as StoreDetailParameter;
                parameter.ChangeStoreVisible = true;
                Messenger.Publish(new SelectedStoreChangedMessage(this, parameter));
                await Task.Delay(500);
                await NavigationService.ChangePresentation(new PopToViewModelPresentationHint(this, Parameter.ReturnViewType));
            }
            else{
                await NavigationService.Navigate(typeof(StoreDetailViewModel), (StoreDetailParameter)arg.ParameterValue);
            }
        }

        /// <summary>
        /// The picker edits the shared _serviceFilters list. Its result returns as a
        /// MultiSelectOptionsChangedMessage, which OnServiceOptionsChanged applies before searching
        /// again.
        /// </summary>
        private Task DoSetServicesFilters(List<CheckBoxModel> servicesFilters)
        {
            var navigationParameter = new CheckBoxParameter
            {
                CheckBoxes = _serviceFilters,
                SelectionType = SelectionType.PetServices,
                IsModal = false,
                Title = "pet service filters"
            };
            return NavigationService.Navigate<CheckBoxParameter>(typeof(MultiSelectCheckBoxListViewModel), navigationParameter);
        }

        /// <summary>
        /// Builds a new parameter from the matching cell's store, so detail opens with
        /// ChangeStoreVisible false even when a ReturnViewType is set.
        /// </summary>
        private Task DoShowStoreDetail(int storeId)
        {
            var store = ((StoreDetailParameter)(ListItems.FirstOrDefault(i => (i as StoreCellViewModel).StoreParameterId == storeId) as StoreCellViewModel).ParameterValue).Store;
            var navigationParameter = new StoreDetailParameter() {Store = store, ChangeStoreVisible = false };
            return NavigationService.Navigate<StoreDetailParameter>(typeof(StoreDetailViewModel), navigationParameter);
        }

        /// <summary>
        /// Closes this view model through the base class's Close.
        /// </summary>
        private void DoGoBack()
        {
            Close();
        }

        /// <summary>
        /// Once the new ids are applied, the search runs from the device location. GetStoresAsync
        /// then picks up the updated filters because serviceQuery is null unless a search flag
        /// overrides it.
        /// </summary>
        private async void OnServiceOptionsChanged(MultiSelectOptionsChangedMessage message)
        {
            if(message != null)
            {
                var selectedFilterIds = message.Parameter.Ids;
                if (selectedFilterIds != null)
                {
                    UpdateServiceFilters(selectedFilterIds);
                    // Execute the search
                    await DoCenterToMyLocationAsync();
                }
            }
        }

        private void OnLocationSuggestionSelected(LocationSuggestionResult message)
        {
            SearchText = message.SelectedSuggestion;
            GetStoresAsync(null, message.SelectedSuggestion).ConfigureAwait(false);

        }


        /// <summary>
        /// Joins the ids of selected filters with commas, so selecting grooming and training gives
        /// grooming,training. No selection, or a null or empty list, returns null.
        /// </summary>
        private string BuildServiceFilterQuery(List<CheckBoxModel> serviceFilters)
        {
            string filterQuery = null;

            if (serviceFilters != null && serviceFilters.Count > 0)
            {
                var sb = new StringBuilder();
                string seperator = String.Empty;
                foreach (var filter in serviceFilters)
                {
                    if (filter.IsSelected)
                    {
                        sb.Append(seperator + filter.ItemId);
                        seperator = ",";
                    }
                }
                var temp = sb.ToString();
                // A joined result of one character or fewer leaves the query null.
                if (temp.Length > 1)
                {
                    filterQuery = temp;
                }
            }

            return filterQuery;

        }

        #endregion
    }
}
