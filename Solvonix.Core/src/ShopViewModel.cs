/*
 * Builds the shop landing screen as an ordered list of cell view models and routes taps, messenger
 * messages and commands from that screen to other screens. ViewCreated runs a one-time startup
 * covering location, push and deep-link prompts, the login check and cart setup, and ends with
 * FullRefresh. FullRefresh turns each landing object from ContentService into cells through the
 * *CellTask and *Task builders, sorts them by DisplayGroup then GroupDisplayPosition, and passes
 * them to SetListItems. Most subscribed messages lead to ReloadDataAsync, which retries location
 * and runs FullRefresh again. The fields _landing, _currentPet and _currentLocation carry state
 * from the refresh to the navigation handlers, and _isShowingCurbsideBanner ties the banner
 * builder to the curbside polling loop.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Humanizer;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using Solvonix.SAL;
using Permission = Plugin.Permissions.Abstractions.Permission;

namespace Solvonix.Core
{
    public class ShopViewModel : BaseListViewModel
    {
        private readonly IPlatformService _platformService;
        private readonly ISearchService _searchService;

        /// <summary>
        /// GetCategoryCell lowercases these names and matches them as substrings of landing
        /// category names, so Dog selects the first category whose lowercased name contains "dog".
        /// </summary>
        public enum CellCategoryTypes
        {
            Dog,
            Cat,
            Other
        }

        /// <summary>
        /// The names are lowercase so that ToString() can be compared directly with lowercased pet
        /// types, life stages and category names. The same strings become cell Tag values, which
        /// PersonalizeViewModel later uses to find cells.
        /// </summary>
        public enum SearchTags
        {
            dog,
            cat,
            kitten,
            puppy,
            adult,
            senior,
            recommended,
            recent,
            buyagain,
            grooming
        }

        private object lockObj = new object();

        private IMvxCommand _viewStoreLocatorCommand;
        private IMvxCommand _scanBarcodeCommand;
        private IMvxCommand<string> _onProductListingSelectedCommand;
        private IMvxCommand _showSearchCommand;
        private string _searchPlaceholderText;
        private Solvonix.DataObjects.Store _myStore;
        private HomeScreenLanding _landing;
        private Pet _currentPet;
        private const string SPACE = " ";
        private ShopLandingStore _shopLandingStore;
        private Coordinates _currentLocation;

        /// <summary>
        /// GetBreedSpecificPetImagePathForShopLandingCategory checks these in list order, and the
        /// first entry contained in the pet's breed name sets the image suffix. Reordering the list
        /// changes which image a breed name containing two entries gets.
        /// </summary>
        private List<string> _TopBreeds = new List<string>
        {
            "beagle",
            "american bulldog",
            "french bulldog",
            "german shepherd",
            "golden retriever",
            "labrador retriever",
            "poodle"
        };

        /// <summary>
        /// Each command is created the first time it is read and then cached in its backing field,
        /// so every later read returns the same instance.
        /// </summary>
        public IMvxCommand ViewStoreLocatorCommand => _viewStoreLocatorCommand ??= new MvxAsyncCommand(DoViewStoreLocator);

        public IMvxCommand ScanBarcodeCommand => _scanBarcodeCommand ??= new MvxAsyncCommand(DoScanBarcodeAsync);
        public IMvxCommand<string> OnProductListingSelectedCommand => _onProductListingSelectedCommand ??= new MvxAsyncCommand<string>(OnListingSelected);

        private SemaphoreSlim refresLock = new SemaphoreSlim(1, 1);

        public IMvxCommand ShowSearchCommand => _showSearchCommand ??= new MvxAsyncCommand(DoShowSearch);

        /// <summary>
        /// The constructor sets this to the localized search prompt. SetProperty raises the change
        /// notification only when the value differs.
        /// </summary>
        public string SearchPlaceholderText
        {
            get => _searchPlaceholderText;
            set => SetProperty(ref _searchPlaceholderText, value);
        }

        /// <summary>
        /// This is the base null guard for static data. The three properties below each add a null
        /// check on one list, so code behind them can read that list without further checks.
        /// </summary>
        private bool HasStaticData => SolvonixStaticDataService != null && SolvonixStaticDataService.StaticData != null;

        private bool HasStaticPetTypes => HasStaticData && SolvonixStaticDataService.StaticData.ListOfPetTypes != null;

        private bool HasStaticDogWeights => HasStaticData && SolvonixStaticDataService.StaticData.ListOfDogWeightLevels != null;

        private bool HasStaticSorts => HasStaticData && SolvonixStaticDataService.StaticData.ListOfSorts != null;

        /// <summary>
        /// Set only as the last step of ViewCreated. Until then ReloadIfLocationPermissionChanged
        /// returns at once, so a location permission change during startup doesn't start another
        /// load alongside the one ViewCreated performs.
        /// </summary>
        bool _hasStartCompleted;

        public override bool HandleSelection => true;

        /// <summary>
        /// Most message handlers subscribed here end in ReloadDataAsync, which rebuilds the whole
        /// list. Checkout completion and repeat-delivery changes share UpdateRepeatDelivery, which
        /// reloads only for a logged-in user. The PLP and PDP action messages navigate instead of
        /// reloading.
        /// </summary>
        public ShopViewModel(IAggregatedServices aggregatedServices, 
            IPlatformService platformService, 
            ISearchService searchService, 
            ShopLandingStore shopLandingStore) : base(aggregatedServices)
        {
            _platformService = platformService;
            _searchService = searchService;

            SubscribeForMessage<AuthenticatedStatusChanged>(OnUserChanged, true, false);
            SubscribeForMessage<MyPetChanged>(OnPetChanged, true, false);
            SubscribeForMessage<MyPetListNeedsRefresh>(OnPetListChanged, true, false);
            SubscribeForMessage<MyStoreStoreMessage>(OnMyStoreChanged, false, false);
            SubscribeForMessage<RecentlyViewedProductsStoreMessage>(OnRecentlyViewedProductsChanged, true, false);
            SubscribeForMessage<CheckoutCompleteMessage>(UpdateRepeatDelivery, true, false);
            SubscribeForMessage<RepeatDeliveryChangedMessage>(UpdateRepeatDelivery, true, false);
            SubscribeForMessage<ConnectivityChangedMessage>(OnConnectivityChanged, true, false);
            SubscribeForMessage<ShopShowPlpActionMessage>(OnShowPlpAction, true, false);
            SubscribeForMessage<ShopShowPdpActionMessage>(OnShowPdpAction, true, false);

            SearchPlaceholderText = strings.Search_Products;
            // The device platform is read once and kept in DevicePlatform for the lifetime of the
            // view model.
            DevicePlatform = _platformService.GetDeviceInfo().Platform;
        }

        /// <summary>
        /// Startup sequence, in order: static data update, push payload handling, list setup,
        /// location, deep-link and push-permission prompts, login check, cart setup, full refresh
        /// and tracking. The method is async void, so the view that calls it can't await the
        /// sequence. _hasStartCompleted becomes true only after every step has run.
        /// </summary>
        public override async void ViewCreated()
        {
            base.ViewCreated();

            // GetFromApi is not awaited here, so the rest of startup continues while the static
            // data update runs. Cell builders that read static data check the HasStatic* guards or
            // use null-conditional access.
            GetFromApi(async () => SolvonixStaticDataService.UpdateStaticDataAsync(true));

            // This counts how many times the shop screen has been created on this device and
            // persists the count in Settings.
            Settings.DeviceHomeScreenSessions++;

            // A stored push payload is handled before the list is set up, and the rest of startup
            // waits for it to finish.
            if (Settings.PushNotificationJsonData != null)
            {
                await PushNotificationService.OnOpened(Settings.PushNotificationJsonData);
            }

            InitializeListItemsCollection();

            // Location is requested only when no store is saved. When a store is saved,
            // _currentLocation stays null and is passed as null to the landing and care requests.
            if (Settings.SavedStore == null)
            {
                var showLocationPermissions = true;
                var didShowPrompt = false;
                // On Android's first run, an in-app permission screen is shown first and its
                // DoAllow result decides whether to ask for location at all. The method waits 500
                // ms after that screen returns, and passes false as the second location argument
                // so the request differs from the case where no in-app screen was shown.
                if ((Xamarin.Essentials.DeviceInfo.Platform == Xamarin.Essentials.DevicePlatform.Android) &&
                    !Settings.HasCompletedFirstRun)
                {
                    var res = await NavigationService.Navigate<LocationPermissionsResults>(typeof(LocationPermissionsViewModel));

                    showLocationPermissions = res.DoAllow;
                    didShowPrompt = true;
                    await Task.Delay(500);
                }

                if (showLocationPermissions)
                {
                    _currentLocation = await LocationService.GetCurrentLocationAsync(true, !didShowPrompt);
                }
            }

            // A pending deep link suppresses the push permission prompt for this launch.
            // PushNotificationsPromptHasBeenShown stays false in that case, so the prompt can
            // still appear on a later launch.
            var hasPendingDeepLink = await UrlRoutingService.HasPendingDeepLink();
            // Check for Push Notifications Permissions
            if (!Settings.PushNotificationsPromptHasBeenShown && 
                !Settings.UserHasAcceptedPushNotifications && 
                !hasPendingDeepLink)
            {
                // _currentPet is assigned in FullRefresh, which runs later in this method, so on a
                // first start the pet passed to the prompt is normally still null.
                await NavigationService.Navigate<Pet>(typeof(PushNotificationsPermissionsViewModel), _currentPet);

                Settings.PushNotificationsPromptHasBeenShown = true;
            }
            
            // The deep link is published only after the push prompt step, so the message is
            // handled by whatever page is current at that point.
            if (hasPendingDeepLink)
            {
                // May or may not be the correct page at this point.
                // If we deep link from Push Notification we may open login page.
                Messenger.Publish(new DeepLinkMessage(this, true));
            }

            // This is set after the Android location step, so the in-app location screen is only
            // offered on the very first start.
            Settings.HasCompletedFirstRun = true;

            try
            {
                // The argument false is passed to the login check. Any exception is swallowed, so
                // startup goes on with whatever account state is already cached.
                await AccountService.CheckUserLoggedInAsync(false);
            }
            catch (Exception)
            {
                // If we can't do the automatic login we don't want to error out.
                // To avoid blocking the user on startup we return cached data if available.
            }
            

            // The cart is set up before FullRefresh, which writes CartService.BannerAdMessage from
            // the landing response.
            CartService.InitCart();

            // Don't await it. No need to block the UI thread, or delay it
            // much, for an (often) superfluous and usually short API call.
            CompleteCareService.GetCompleteResponseAsync(_currentLocation);

            // FullRefresh is started on the main thread. Its landing results arrive later through
            // an observable, so awaiting it here doesn't wait for the cells to be set.
            await InvokeOnMainThreadAsync(async () => { await FullRefresh(); });
            await TrackingService.PostPreferredStoreDataAsync();

            _hasStartCompleted = true;
        }

        public override async Task Initialize()
        {
            await base.Initialize();
        }
        
        public override void Dispose()
        {
        }

        /// <summary>
        /// Called from outside when location permission may have changed. It works only after
        /// startup finishes, and only while there is neither a saved store nor a location. It
        /// reloads only if a location can be obtained now; if location is still unavailable, the
        /// current list stays.
        /// </summary>
        public async Task ReloadIfLocationPermissionChanged()
        {
            if (!_hasStartCompleted)
            {
                return;
            }
            if (Settings.SavedStore == null && _currentLocation == null)
            {
                _currentLocation = await LocationService.GetCurrentLocationAsync(false, true);
                if (_currentLocation != null)
                {
                    await ReloadDataAsync();
                }
            }
        }

        /// <summary>
        /// Every reload first retries location when there is no saved store and no location yet, so
        /// a permission granted after startup is picked up on the next reload. It then rebuilds the
        /// list through FullRefresh.
        /// </summary>
        protected override async Task ReloadDataAsync()
        {
            if (Settings.SavedStore == null && _currentLocation == null)
            {
                _currentLocation = await LocationService.GetCurrentLocationAsync(false, true);
            }
            await FullRefresh();
        }

        /// <summary>
        /// Routes a tapped cell by its runtime type. Category cells go to a sub-category list when
        /// the category has children and to a product list otherwise, always passing a fresh
        /// Category copy. Cell types matched by none of the checks go to the base handler.
        /// </summary>
        public override Task ItemSelectedAsync(BaseCellViewModel item)
        {
            if (item is ShopLandingCategoryCellViewModel categoryCellItem)
            {
                var category = categoryCellItem.Category;
                if (category.HasChildren)
                {
                    return NavigationService.Navigate<ShopCategoryListViewModel, Category>(new Category(category));
                }

                return NavigationService.Navigate<ProductListViewModel, FilterParameter>(new FilterParameter(FilterParameterType.Category)
                    {Category = new Category(category)});
            }

            if (item is ShopLandingCategoryImageCellViewModel categoryImageCellItem)
            {
                var category = categoryImageCellItem.Category;
                if (category.HasChildren)
                {
                    return NavigationService.Navigate<ShopCategoryListViewModel, Category>(new Category(category));
                }

                return NavigationService.Navigate<ProductListViewModel, FilterParameter>(new FilterParameter(FilterParameterType.Category)
                    {Category = new Category(category)});
            }

            if (item is YourRepeatDeliveryCellViewModel repeatDeliveryOrder)
            {
                var repeatParam = new RepeatDeliveryListing
                {
                    RepeatDeliveryOrderId = repeatDeliveryOrder.RepeatDelivery.RepeatDeliveryOrderId
                };

                return NavigationService.Navigate<RepeatDeliveryDetailViewModel, RepeatDeliveryListing>(repeatParam);
            }

            // The exact type comparison means subclasses of MyStoreCellViewModel or
            // MyPetCellViewModel don't take these branches.
            if (item.GetType() == typeof(MyStoreCellViewModel))
            {
                return NavigationService.Navigate<StoreDetailViewModel, StoreDetailParameter>(new StoreDetailParameter
                    {Store = new Solvonix.DataObjects.Store { Id = _myStore.Id }, ChangeStoreVisible = false});
            }

            if (item.GetType() == typeof(MyPetCellViewModel))
            {
                return NavigationService.Navigate<PetSelectorListViewModel, PetSelectorParameter>(new PetSelectorParameter());
            }

            // The store banner's navigation task is started but not returned. The method then
            // continues to the base handler below, as unmatched cells do.
            if (item is MyStoreBannerCellViewModel)
            {
                NavigateToStoreLocatorOrDetails();
            }
            else if (item is CurbsideBannerCellViewModel)
            {
                return ShowCurbsideAsync();
            }

            return base.ItemSelectedAsync(item);
        }

        /// <summary>
        /// Re-reads the curbside status when the banner is tapped. If an order is active, the
        /// status screen is opened unless the presentation service reports it is already shown; a
        /// missing presentation service counts as not shown. If no order is active, the list is
        /// reloaded so the banner returns to the store banner.
        /// </summary>
        private Task ShowCurbsideAsync()
        {
            return GetFromApi(async () =>
            {
                var curbsideStatus = await AccountService.GetCurbsideStatusAsync();
                if (curbsideStatus != null && curbsideStatus.CurbsideOrderStatus != CurbsideOrderStatus.NONE)
                {

                    // Check to see if the curbside status view is presented, if not then present it. Otherwise, just leave it.
                    var isPresented = Mvx.IoCProvider.Resolve<IPresentationService>()?.IsCurbsideViewPresented() ?? false;

                    // The tracking event is posted only after the status screen's navigation
                    // completes, and only when the screen was newly opened.
                    if (!isPresented)
                    {
                        await NavigationService.Navigate<CurbsideStatus>(typeof(CurbsideStatusViewModel), curbsideStatus);
                        await TrackingService.PostTrackingEventAsync("curbside-banner-shop-selected");
                    }
                    
                }
                else
                {
                    await ReloadDataAsync();
                }
            }); 
        }

        /// <summary>
        /// Picks a destination in order of preference: the saved store's details, then the nearest
        /// store from the last landing, then the store locator. The details screens are opened with
        /// ChangeStoreVisible set to true.
        /// </summary>
        private Task NavigateToStoreLocatorOrDetails()
        {
            if (Settings.SavedStore != null)
            {
                return NavigationService.Navigate<StoreDetailViewModel, StoreDetailParameter>(
                    new StoreDetailParameter
                    {
                        Store = Settings.SavedStore,
                        ChangeStoreVisible = true
                    });
            }

            if (_landing.NearestStore != null)
            {
                return NavigationService.Navigate<StoreDetailViewModel, StoreDetailParameter>(
                    new StoreDetailParameter
                    {
                        Store = _landing.NearestStore,
                        ChangeStoreVisible = true
                    });
            }

            return NavigationService.Navigate<StoreLocatorViewModel>();
        }

        /// <summary>
        /// True when GetCurrentPet finds a pet. This also persists a pet selection as a side
        /// effect, because GetCurrentPet can write Settings.CurrentPetId.
        /// </summary>
        internal bool HasCurrentPet(HomeScreenLanding landing)
        {
            var pet = GetCurrentPet(landing);
            return pet != null;
        }

        /// <summary>
        /// Returns null when the landing has no pets or an empty pet list. Otherwise it picks from
        /// the list using the stored pet id.
        /// </summary>
        internal Pet GetCurrentPet(HomeScreenLanding landing)
        {
            Pet pet = null;
            if (landing.Pets is {Count: > 0})
            {
                pet = GetCurrentPet(landing.Pets);
            }

            return pet;
        }

        /// <summary>
        /// Resolves the current pet from Settings.CurrentPetId and falls back to the first pet. For
        /// example, with pets A and B and a stored id that is "-1" or belongs to neither,
        /// CurrentPetId is overwritten with A's id and A is returned. A null or empty list returns
        /// null and leaves the setting unchanged.
        /// </summary>
        internal Pet GetCurrentPet(List<Pet> pets)
        {
            Pet pet = null;
            if (pets is {Count: > 0})
            {
                // "-1" is handled as a sentinel for no selected pet, so the lookup by id is
                // skipped for it.
                if (Settings.CurrentPetId != "-1")
                {
                    pet = pets.Where(p => p.Id.Equals(Settings.CurrentPetId)).FirstOrDefault();
                }

                if (pet == null)
                {
                    Settings.CurrentPetId = pets[0].Id;
                    pet = pets.Where(p => p.Id.Equals(Settings.CurrentPetId)).FirstOrDefault();
                }
            }

            return pet;
        }

        /// <summary>
        /// Builds a "top rated" product filter for the pet type's Toys category. It requires a sort
        /// named "top rated" (case-insensitive), a landing category whose name contains the pet
        /// type, and a "Play &amp; Wear" &gt; "Toys" path under that category. If any of these is
        /// missing, it returns null.
        /// </summary>
        internal FilterParameter GetTopRatedFilterParam(HomeScreenLanding landing, string petType, List<StaticDataObject> listOfSorts)
        {
            FilterParameter returnValue = null;
            HomeScreenCategory petCategory = null;
            Category subCategory = null;
            var categories = landing.Categories;
            const string toyParentCategory = "Play & Wear";
            const string toySubCategory = "Toys";
            const string sortSearchText = "top rated";

            // listOfSorts may be null. In that case sortCategory is null and the method returns
            // null without reading the categories.
            var sortCategory = listOfSorts?.Where(s => s.Text.ToLower().Equals(sortSearchText)).FirstOrDefault();
       
            if (categories != null && petType != null && (sortCategory != null))
            {
                // This is a substring match. Pet type "dog" matches the first category whose
                // lowercased name contains "dog", not only one named exactly "Dog".
                petCategory = categories.Where(c => c.Name.ToLower().Contains(petType.ToLower()))
                    .FirstOrDefault();

                if (petCategory != null)
                {
                    subCategory = FindSubCategoryIdByName(petCategory, toyParentCategory, toySubCategory);
                }

                // FindSubCategoryIdByName returns null when either the parent or Toys is missing.
                if (subCategory != null)
                {
                    // FilterParamForCategory sets a sort from static data, and the lines below
                    // overwrite it with a bucket built from the sort passed in. The result
                    // requests 5 items at offset 1.
                    returnValue = FilterParamForCategory(subCategory, sortSearchText);
                    returnValue.NumberOfItems = 5;
                    returnValue.Offset = 1;
                    returnValue.Sort = new CategoryBucket
                    {
                        Count = 5,
                        Title = sortCategory.Text,
                        Value = sortCategory.Id
                    };
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Narrows a filter using the results of a first search. It finds the filter whose title
        /// equals query (default "size", case-insensitive) and selects every bucket whose title
        /// contains any of bucketTitles. For example, titles ["small"] select a bucket titled
        /// "Extra Small". If bucketTitles is null or nothing matches, it returns null, but
        /// SearchResults has already been stored on topRatedFilter.
        /// </summary>
        internal FilterParameter ConfigTopRatedFilterForQuery(FilterParameter topRatedFilter, ProductListingSearchResponse searchResults,
            List<string> bucketTitles, string query = null)
        {

            FilterParameter returnValue = null;
            string filterQueryText = query ?? "size";
            topRatedFilter.SearchResults = searchResults;
            var filter = topRatedFilter.SearchResults.Filters.Where(c => c.Title.ToLower().Equals(filterQueryText.ToLower())).FirstOrDefault();

            if (filter!= null)
            {
                IEnumerable<CategoryBucket> filteredResults = null;

                if (bucketTitles != null)
                {
                    // The Where query is lazy, so Count() and the foreach below each run the
                    // bucket match again over filter.Buckets.
                    filteredResults = filter.Buckets.Where(b => bucketTitles.Any(t => b.Title.ToLower().Contains(t.ToLower())));
                }

                if (filteredResults != null && filteredResults.Count() > 0)
                {
                    // SelectedFilters is replaced rather than appended to, so any earlier
                    // selections on this FilterParameter are dropped.
                    topRatedFilter.SelectedFilters = new List<KeyValuePair<CategoryFilter, CategoryBucket>>();

                    foreach (var fr in filteredResults)
                    {
                        topRatedFilter.SelectedFilters.Add(new KeyValuePair<CategoryFilter, CategoryBucket>(filter, fr));
                    }

                    returnValue = topRatedFilter;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Builds a category product filter whose sort is looked up by display text, ignoring case.
        /// If static sorts are missing or no sort has that text, Sort is left null and the list
        /// opens with no preset sort.
        /// </summary>
        internal FilterParameter FilterParamForCategory(Category category, string sortName = "top rated")
        {
            CategoryBucket sort = null;

            if (HasStaticSorts)
            {
                var sortCategory = SolvonixStaticDataService.StaticData.ListOfSorts?.Where(s => s.Text.ToLower() == sortName.ToLower()).FirstOrDefault();

                if (sortCategory != null)
                {
                    sort = new CategoryBucket
                    {
                        Title = sortCategory.Text,
                        Value = sortCategory.Id
                    };
                }
            }

            var filter = new FilterParameter(FilterParameterType.Category)
            {
                Category = category,
                Sort = sort
            };

            return filter;
        }

        /// <summary>
        /// Matches names ignoring case. Returns null when the parent or the child is absent.
        /// </summary>
        internal Category FindSubCategoryIdByName(HomeScreenCategory petTypeCategory, string parentCategoryName, string subCategoryName)
        {
            Category  returnValue = null;
            // Two-level lookup: first a direct sub-category with parentCategoryName, then its
            // child with subCategoryName. Only the first match at each level is used, and the
            // result is a new Category copy, not the landing's own object.
            var parentCategory = petTypeCategory.SubCategories.FirstOrDefault(x =>
                    x.Name.ToLower().Equals(parentCategoryName.ToLower()));

            if (parentCategory != null)
            {
                var childCategory = parentCategory.SubCategories
                    .FirstOrDefault(x => x.Name.ToLower().Equals(subCategoryName.ToLower()));
                if (childCategory != null)
                {
                    returnValue = new Category(childCategory);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Wrapping the navigation in an MvxAsyncCommand and calling Execute lets this void message
        /// handler start the async navigation without awaiting it.
        /// </summary>
        private void OnShowPlpAction(ShopShowPlpActionMessage msg)
        {
            new MvxAsyncCommand(() => ShowPlp(msg.Parameter.Id, msg.Parameter.Title)).Execute();
        }

        private void OnShowPdpAction(ShopShowPdpActionMessage msg)
        {
            new MvxAsyncCommand(() => ShowProduct(msg.Parameter)).Execute();
        }

        /// <summary>
        /// The returned task is not awaited. Passing ListItems lets LoadRecentProductsAsync add or
        /// update the recently viewed slider in the list currently shown.
        /// </summary>
        private void OnRecentlyViewedProductsChanged(RecentlyViewedProductsStoreMessage obj)
        {
            LoadRecentProductsAsync(ListItems);
        }

        /// <summary>
        /// Checkout and repeat-delivery messages reload only for a logged-in user, because the
        /// repeat delivery cell is built only when hasUser is true.
        /// </summary>
        private void UpdateRepeatDelivery(MvxMessage obj)
        {
            if (AccountService.IsUserLoggedIn)
            {
                _ = ReloadDataAsync();
            }
        }

        /// <summary>
        /// The list reloads only when the message reports Internet access. Constrained or lost
        /// connectivity leaves the list unchanged.
        /// </summary>
        protected void OnConnectivityChanged(ConnectivityChangedMessage msg)
        {
            if (Xamarin.Essentials.NetworkAccess.Internet == msg.Parameter.NetworkAccess)
            {
                _ = ReloadDataAsync();
            }
        }

        public void OnMyStoreChanged(MyStoreStoreMessage msg)
        {
            _ = ReloadDataAsync();
        }

        private Task HandleAction()
        {
            return NavigationService.Navigate<SearchParameter>(typeof(SearchViewModel), new SearchParameter());
        }

        private void OnUserChanged(AuthenticatedStatusChanged msg)
        {
            _ = ReloadDataAsync();
        }

        /// <summary>
        /// The new pet id is stored before the reload, so GetCurrentPet in FullRefresh picks this
        /// pet instead of the previous one.
        /// </summary>
        private void OnPetChanged(MyPetChanged msg)
        {
            Settings.CurrentPetId = msg.Parameter;
            _ = ReloadDataAsync();
        }

        /// <summary>
        /// Handles a scan result delivered as a message, which DoScanBarcodeAsync subscribes to. It
        /// runs a barcode search and lets RedirectToProperViewModel choose the screen from the
        /// results, with DoScanBarcodeAsync passed along.
        /// </summary>
        private async void OnBarcodeScanned(BarcodeScanMessage obj)
        {
            await GetFromApi(async () =>
            {
                var parameter = new FilterParameter(FilterParameterType.Barcode) { Barcode = obj.Parameter };

                var searchResults = await _searchService.PerforSearchWithParameter(parameter);

                this.RedirectToProperViewModel(searchResults, parameter, DoScanBarcodeAsync);

            });
        }

        private void OnPetListChanged(MyPetListNeedsRefresh message)
        {
            _ = ReloadDataAsync();
        }

        /// <summary>
        /// Product sliders built on this screen use this through OnProductListingSelectedCommand,
        /// opening product details with ShownFromCart set to false.
        /// </summary>
        private Task OnListingSelected(string productId)
        {
            return NavigationService.Navigate<ProductDetailViewModel, ProductDetailSetup>(new ProductDetailSetup
            {
                Id = productId,
                ShownFromCart = false
            });
        }

        /// <summary>
        /// The current landing is passed along with the offers. The offers are copied into a new
        /// list with ToList, so later changes to the source sequence don't affect the screen.
        /// </summary>
        private Task ShowOfferList(IEnumerable<Offer> offers)
        {
            return NavigationService.Navigate(typeof(OfferListViewModel), new OfferListParameter{Offers = offers.ToList(), Landing = _landing});
        }

        private Task NavigateCreateAccount()
        {
            return NavigationService.Navigate<UserRequestViewModel, UserRegistrationParameter>(new UserRegistrationParameter(0));
        }        
        
        private Task NavigateWholeHearted()
        {
            return NavigationService.Navigate<ProductListViewModel, FilterParameter>(new FilterParameter(FilterParameterType.WholeHeartedSearch) { Query = "wholehearted" });
        }

        private Task NavigateSearchQuery(string query, string shopImageUrl = null)
        {
            return NavigationService.Navigate<ProductListViewModel, FilterParameter>(new FilterParameter(FilterParameterType.Search) { Query = query, ShopImageUrl = shopImageUrl});
        }

        private Task ShowStoreLocator()
        {
            return NavigationService.Navigate<StoreLocatorViewModel>();
        }

        /// <summary>
        /// Passes the selected service filters to the store locator through a one-shot init
        /// callback on the tab init service. When nothing is selected, no callback is set and the
        /// locator opens without this step applying filters.
        /// </summary>
        private Task ShowPetServices(List<CheckBoxModel> filters)
        {
            var selectedFilterIds = filters.Where(f => f.IsSelected).Select(f => f.ItemId).ToList();

            if (selectedFilterIds != null && selectedFilterIds.Count > 0)
            {
                // The callback casts the created instance to StoreLocatorViewModel. It relies on
                // being run for the store locator that the Navigate call below creates.
                Mvx.IoCProvider.Resolve<ITabInitService>().InitViewModel = (instance, viewType, tab) =>
                {
                    (instance as StoreLocatorViewModel).UpdateServiceFilters(selectedFilterIds);
                };
            }
            return NavigationService.Navigate<StoreLocatorViewModel>();
        }

        /// <summary>
        /// Opens a fixed external page through a presentation hint instead of navigating to a view
        /// model.
        /// </summary>
        private Task NavigateAdoptPet()
        {
            return NavigationService.ChangePresentation(new OpenUrlPresentationHint("https://www.adoption-foundation.example/put-your-love-into-action/learn-about-adoption/"));
        }

        /// <summary>
        /// Returns a completed task when there is no landing or the id isn't found, so a tap on an
        /// unknown category does nothing.
        /// </summary>
        private Task ShowCategory(string categoryId)
        {
            var category = _landing?.GetCategory(categoryId);

            if (category != null)
            {
                return NavigationService.Navigate<ProductListViewModel, FilterParameter>(new FilterParameter(FilterParameterType.Category) {Category = new Category(category)});
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Opens a product list for a category id coming from a message. An empty or null id
        /// returns at once. The landing is fetched only when none is cached yet, and if it still
        /// can't be loaded, no navigation happens.
        /// </summary>
        private Task ShowPlp(string categoryId, string title = null)
        {
            Task returnValue = Task.CompletedTask;
            if (string.IsNullOrEmpty(categoryId))
            {
                return returnValue;
            }

            return new Func<Task>(async () =>
            {
                await GetFromApi(async () =>
                {
                    _landing ??= await ContentService.GetShopLandingAsync(_currentLocation, Settings.CurrentPetId);
                    if (_landing != null)
                    {
                        var category = _landing?.GetCategory(categoryId);
                        // When the id isn't in the landing, a placeholder category carrying only
                        // the id and the message's title is passed, so the product list can still
                        // load by id.
                        var loadingCategory = category == null ?  new Category() {Id = categoryId, Title = title}: new Category(category);
                        var parameter = new FilterParameter(FilterParameterType.Category) { Category = loadingCategory };
                        returnValue = NavigationService.Navigate<ProductListViewModel, FilterParameter>(parameter);
                    }
                });
            })();
        }

        /// <summary>
        /// Used for PDP action messages. It sets WholeHealthDetailViewProduct, which ordinary
        /// listing taps through OnListingSelected don't set.
        /// </summary>
        private Task ShowProduct(string sku)
        {
            return NavigationService.Navigate<ProductDetailViewModel, ProductDetailSetup>(
                new ProductDetailSetup { Id = sku, WholeHealthDetailViewProduct = true });
        }

        /// <summary>
        /// Opens a product list that fetches its filter data and products on init, using the values
        /// in FilterAndRequestParameters. The sort comes from FilterParamForCategory, so an unknown
        /// sortName leaves the list without a sort.
        /// </summary>
        internal Task ShowProducts(Category category, string filterTitle, string filterValue, string sortName, string viewTitle = null)
        {
            var parameter = FilterParamForCategory(category, sortName);
            if (viewTitle == null)
            {
                // Default title: sortName "most popular" with category title "Dry Food" gives
                // "most popular Dry Food". A null category gives "most popular " with a trailing
                // space.
                viewTitle = sortName + " " + category?.Title;
            }

            parameter.OnInitGetFilterDataAndRequestProducts = true;
            parameter.FilterAndRequestParameters = new Dictionary<string, string>();
            parameter.FilterAndRequestParameters.Add("filterTitle", filterTitle);
            parameter.FilterAndRequestParameters.Add("filterValue", filterValue);
            parameter.FilterAndRequestParameters.Add("viewTitle", viewTitle);

            return NavigationService.Navigate<ProductListViewModel, FilterParameter>(parameter);
        }

        private Task ShowUrl(string url)
        {
            return NavigationService.ChangePresentation(new OpenUrlPresentationHint(url));
        }

        private Task DoViewStoreLocator()
        {
            return NavigationService.Navigate<StoreLocatorViewModel>();
        }

        /// <summary>
        /// Used by category cells for sub-category taps. A sub-category with children opens another
        /// category list, and a leaf opens its products. The same Category instance is passed, not
        /// a copy.
        /// </summary>
        private Task SubCategorySelected(Category subCategory)
        {
            if (subCategory.HasChildren)
            {
                return NavigationService.Navigate<ShopCategoryListViewModel, Category>(subCategory);
            }

            return NavigationService.Navigate<ProductListViewModel, FilterParameter>
                (new FilterParameter(FilterParameterType.Category) {Category = subCategory});
        }

        private Task DoShowSearch()
        {
            return NavigationService.Navigate<SearchParameter>(typeof(SearchViewModel), new SearchParameter());
        }

        private Task DoShowMyPets()
        {
            return NavigationService.Navigate<PetSelectorListViewModel, PetSelectorParameter>(new PetSelectorParameter());
        }

        /// <summary>
        /// Asks for camera permission without showing location rationale. Only a Denied status
        /// stops the scan with an alert; other statuses go on to the scanner.
        /// </summary>
        private async Task DoScanBarcodeAsync()
        {
            var status = await PermissionHelper.RequestNonLocationPermission(Permission.Camera, false);
            if (status == Plugin.Permissions.Abstractions.PermissionStatus.Denied)
            {
                await UserDialogs.AlertAsync("Camera permissions are required to scan barcodes", null, null);
                return;
            }
            // Bind the barcode scan message here as we know we're going to be launching that screen.
            await _platformService.ScanBarcode(this, () =>
            {
                // This callback subscribes to BarcodeScanMessage before the scanner screen
                // launches. Results delivered as messages are then handled by OnBarcodeScanned.
                SubscribeForMessage<BarcodeScanMessage>(OnBarcodeScanned, true, true);
            }, async result =>
            {
                await GetFromApi(async () =>
                {
                    // Results delivered through this callback are handled here. An empty or null
                    // result, such as a cancelled scan, does nothing.
                    if (!string.IsNullOrEmpty(result))
                    {
                        var parameter = new FilterParameter(FilterParameterType.Barcode) {Barcode = result};
                        var searchResults =
                            await _searchService.PerforSearchWithParameter(parameter);

                        this.RedirectToProperViewModel(searchResults, parameter, DoScanBarcodeAsync);
                    }
                });
            }, true);
        }

        /// <summary>
        /// Builds the grooming banner that opens the services tab's grooming tile with "Shop Tile"
        /// as its origin. It starts at Row3 position 1, and the grooming tag lets
        /// PersonalizeViewModel move it to Row4 position 2 when a pet is known.
        /// </summary>
        private BaseCellViewModel GroomingCellTask(Offer groomingOffer)
        {
            var returnValue = new NavigatingBannerImageCellViewModel(groomingOffer.ImageUrl,
                () => NavigateToServicesTab(ServicesParameter.Tile.Grooming, new Dictionary<string, string>
                {
                    {"Came From", "Shop Tile"}
                }), "In-store dog grooming: Book now")
            {
                Tag = SearchTags.grooming.ToString(),
            };

            returnValue.SetHomeViewDisplay(DisplayGroup.Row3, 1, Colors.SolvonixNewChalk);

            return returnValue;
        }

        /// <summary>
        /// Merges recommendedList and homeItems, in that order, into one slider. It returns null
        /// when both are empty. The cell sits at Row7 position 1, ahead of recently viewed at
        /// position 2, and its recommended tag lets PersonalizeViewModel put the pet's name in the
        /// title.
        /// </summary>
        private BaseCellViewModel RecommendedCellTask(ProductListing[] homeItems, List<ProductListing> recommendedList)
        {
            ShopProductSliderCellViewModel returnValue = null;
            DisplayGroup displayGroup = DisplayGroup.Row7;
            var groupDisplayPosition = 1;
            var bgColor = Colors.SolvonixNewChalk;
            var productsList = new List<ProductListing>();

            if (recommendedList != null && recommendedList.Count > 0)
            {
                productsList.AddRange(recommendedList);
            }

            if (homeItems != null && homeItems.Count() > 0)
            {
                productsList.AddRange(homeItems);
            }

            if (productsList.Count > 0)
            {
                returnValue = new ShopProductSliderCellViewModel(strings.your_pet_may_also_like, productsList, OnProductListingSelectedCommand, Colors.SolvonixNewCharcoal)
                {
                    Tag = SearchTags.recommended.ToString(),
                };

                returnValue.SetHomeViewDisplay(displayGroup, groupDisplayPosition, bgColor);
            }

            return returnValue;
        }

        /// <summary>
        /// Returns null for a null or empty list. Otherwise it builds the recently viewed slider at
        /// Row7 position 2, right after the recommended slider.
        /// </summary>
        private BaseCellViewModel RecentlyViewedCellTask(List<ViewedProductListing> viewedItems)
        {
            ShopProductSliderCellViewModel returnValue = null;
            DisplayGroup displayGroup = DisplayGroup.Row7;
            var groupDisplayPosition = 2;
            var bgColor = Colors.SolvonixNewChalk;

            if (viewedItems != null && viewedItems.Any())
            {
                returnValue = new ShopRecentSliderCellViewModel(strings.Recently_viewed, viewedItems, OnProductListingSelectedCommand)
                {
                    Tag = SearchTags.recent.ToString(),
                };

                returnValue.SetHomeViewDisplay(displayGroup, groupDisplayPosition, bgColor);
            }


            return returnValue;
        }

        /// <summary>
        /// Built only when both a store and a logged-in user are present. The cell is placed at
        /// Row11, the last row used on this screen, with a white background.
        /// </summary>
        private BaseCellViewModel MyStoreCellTask(HomeScreenLanding landing, DataObjects.Store myStore, bool hasUser)
        {
            MyStoreCellViewModel returnValue = null;
            DisplayGroup displayGroup = DisplayGroup.Row11;
            var groupDisplayPosition = 1;
            var bgColor = Colors.White;

            if (myStore != null && hasUser)
            {
                returnValue = new MyStoreCellViewModel(myStore);
                    
                returnValue.SetHomeViewDisplay(displayGroup, groupDisplayPosition, bgColor);
            }

            return returnValue;
        }

        /// <summary>
        /// Requires a next repeat delivery that has both a product image and an order id. The order
        /// id is what ItemSelectedAsync uses to open the delivery details. It shares Row4 position
        /// 3 with the buy-again slider, and the stable sort keeps whichever was added first in
        /// front.
        /// </summary>
        private BaseCellViewModel RepeatDeliveryCellTask(HomeScreenLanding landing)
        {
            YourRepeatDeliveryCellViewModel returnValue = null;
            DisplayGroup displayGroup = DisplayGroup.Row4;
            var groupDisplayPosition = 3;
            var bgColor = Colors.SolvonixNewChalk;

            if (landing.NextRepeatDelivery != null &&
                !string.IsNullOrEmpty(landing.NextRepeatDelivery.ProductImageUrl) &&
                !string.IsNullOrEmpty(landing.NextRepeatDelivery.RepeatDeliveryOrderId))
            {
                returnValue = new YourRepeatDeliveryCellViewModel(landing.NextRepeatDelivery);
                returnValue.SetHomeViewDisplay(displayGroup, groupDisplayPosition, bgColor);
            }

            return returnValue;
        }

        /// <summary>
        /// Built only when the landing has buy-again products. The buyagain tag lets
        /// PersonalizeViewModel find it, and it sits at Row4 position 3.
        /// </summary>
        private BaseCellViewModel BuyAgainCellTask(HomeScreenLanding landing)
        {
            BuyAgainSliderCellViewModel returnValue = null;
            DisplayGroup displayGroup = DisplayGroup.Row4;
            var groupDisplayPosition = 3;
            var bgColor = Colors.SolvonixNewChalk;

            if (landing.BuyItAgainProducts != null && landing.BuyItAgainProducts.Count() > 0)
            {
                returnValue = new BuyAgainSliderCellViewModel(landing.BuyItAgainProducts, OnProductListingSelectedCommand);
                returnValue.SetHomeViewDisplay(displayGroup, groupDisplayPosition, bgColor);
                returnValue.Tag = SearchTags.buyagain.ToString();
            }
            return returnValue;
        }

        /// <summary>
        /// Builds a local-services banner for a dog or cat. A puppy gets the puppy training image
        /// with the dog training filter selected. Any other dog, including one without a life
        /// stage, gets the pet training image with the grooming filter. A cat gets the cat grooming
        /// image with the grooming filter. Tapping the banner opens the store locator with the
        /// selected filters.
        /// </summary>
        private BaseCellViewModel LocalServiceCellTask(HomeScreenLanding landing)
        {
            NavigatingBannerImageCellViewModel returnValue = null;
            DisplayGroup displayGroup = DisplayGroup.Row4;
            var groupDisplayPosition = 6;
            var bgColor = Colors.SolvonixNewChalk;

            var petTypes = SolvonixStaticDataService?.StaticData?.ListOfPetTypes;

            if (HasCurrentPet(landing) && petTypes != null)
            {
                var currentPet = GetCurrentPet(landing);

                if (currentPet != null && currentPet.IsDogOrCat(petTypes))
                {
                    String imageUrl = null;
                    var storeServicesFilters = CheckBoxModel.GetStoreSerivceFilterList();

                    // The pet type name is lowercased so it can be compared with the lowercase
                    // SearchTags names.
                    string petType = currentPet.GetPetTypeName(petTypes).ToLower();
                    string lifeStageValue = currentPet.GetDogCatLifeStageOrDefault(petTypes);
                    CheckBoxModel filter = null;

                    string urlTop = ContentService.AssetBucketUrl;

                    // button_localservice
                    if (petType == SearchTags.dog.ToString())
                    {
                        // A dog with no life stage takes the same branch as an adult or senior
                        // dog.
                        if (lifeStageValue != null)
                        {
                            if (lifeStageValue.ToLower().Equals(SearchTags.puppy.ToString()))
                            {
                                imageUrl = urlTop + "imgs/img_landing_PuppyTraining.png";
                                filter = storeServicesFilters.Where(f => f.ItemId.Equals("has_dog_training")).FirstOrDefault();
                            }
                            else
                            {
                                imageUrl = urlTop + "imgs/img_landing_PetTraining.png";
                                filter = storeServicesFilters.Where(f => f.ItemId.Equals("has_full_service_grooming")).FirstOrDefault();
                            }
                        }
                        else
                        {
                            imageUrl = urlTop + "imgs/img_landing_PetTraining.png";
                            filter = storeServicesFilters.Where(f => f.ItemId.Equals("has_full_service_grooming")).FirstOrDefault();
                        }
                    }
                    else
                    {
                        // IsDogOrCat has already passed, so every non-dog pet reaching this branch
                        // is treated as a cat.
                        imageUrl = urlTop + "imgs/img_landing_CatGrooming.png";
                        filter = storeServicesFilters.Where(f => f.ItemId.Equals("has_full_service_grooming")).FirstOrDefault();
                    }


                    // The filter is marked selected on the list object that the banner's action
                    // captures, so ShowPetServices reads that selection when the banner is tapped.
                    if (filter != null)
                    {
                        filter.IsSelected = true;
                    }

                    returnValue = new NavigatingBannerImageCellViewModel(imageUrl, () => ShowPetServices(storeServicesFilters));

                    returnValue.SetHomeViewDisplay(displayGroup, groupDisplayPosition, bgColor);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Needs a lifestage and all three of Dry Food, Wet Food and Veterinary Diets under Food;
        /// otherwise no cell is built.
        /// </summary>
        private BaseCellViewModel TopRatedCellTask(HomeScreenLanding landing)
        {
            // Row4 position 5, between the pet's category cell (4) and local services (6).
            ShopTopRatedCellViewModel returnValue = null;
            DisplayGroup displayGroup = DisplayGroup.Row4;
            var groupDisplayPosition = 5;
            var bgColor = Colors.SolvonixNewChalk;

            // button_toysandfood
            if (HasStaticPetTypes)
            {

                // GetCurrentPet can return null here. The null-conditional call leaves petType
                // null, and the check below then builds no cell.
                var petTypes = SolvonixStaticDataService.StaticData.ListOfPetTypes;
                var currentPet = GetCurrentPet(landing);

                string petType = currentPet?.GetPetTypeName(petTypes);

                if (currentPet != null && petType != null && currentPet.IsDogOrCat(petTypes))
                {
                    string lifeStageValue = currentPet.GetDogCatLifeStageOrDefault(petTypes);

                    // A pet without a life stage builds no cell, unlike the toys slider, which
                    // falls back to a generic title.
                    if (lifeStageValue != null && landing.Categories != null)
                    {
                        var isCat = petType.ToLower() == SearchTags.cat.ToString();
                        var isDog = petType.ToLower() == SearchTags.dog.ToString();

                        string lifeStageTitle = null;
                        // Titles per stage: kitten and puppy have their own strings. Adult and
                        // senior pick a cat or dog string. Any other stage leaves the title null,
                        // and it becomes "Most popular food" below.
                        if (lifeStageValue.ToLower() == SearchTags.kitten.ToString())
                        {
                            lifeStageTitle = strings.Most_popular_kitten_food;
                        }
                        else if (lifeStageValue.ToLower() == SearchTags.puppy.ToString())
                        {
                            lifeStageTitle = strings.Most_popular_puppy_food;
                        }
                        else if (lifeStageValue.ToLower() == SearchTags.adult.ToString())
                        {
                            if (isCat)
                            {
                                lifeStageTitle = strings.Most_popular_adult_cat_food;
                            }
                            else if (isDog)
                            {
                                lifeStageTitle = strings.Most_popular_adult_dog_food;
                            }
                        }
                        else if (lifeStageValue.ToLower() == SearchTags.senior.ToString())
                        {
                            if (isCat)
                            {
                                lifeStageTitle = strings.Most_popular_senoir_cat_food;
                            }
                            else if (isDog)
                            {
                                lifeStageTitle = strings.Most_popular_senoir_dog_food;
                            }
                        }

                        // Substring match on the category name, the same as in
                        // GetTopRatedFilterParam, so the first category containing the pet type is
                        // used.
                        var petCategory = landing.Categories.Where(c => c.Name.ToLower().Contains(petType.ToLower()))
                            .FirstOrDefault();

                        if (petCategory != null)
                        {
                            Category dryFoodCategory = FindSubCategoryIdByName(petCategory, "Food", "Dry Food");
                            Category wetFoodCategory = FindSubCategoryIdByName(petCategory, "Food", "Wet Food");
                            Category vetFoodCategory = FindSubCategoryIdByName(petCategory, "Food", "Veterinary Diets");

                            // All three food sub-categories must exist, because the cell always
                            // shows three buttons and each one needs a category to open.
                            if (dryFoodCategory != null && wetFoodCategory != null && vetFoodCategory != null)
                            {
                                if (string.IsNullOrWhiteSpace(lifeStageTitle))
                                {
                                    lifeStageTitle = "Most popular food";
                                }

                                // ToTitleCase comes from Humanizer and capitalizes each word of
                                // the title shown on the cell.
                                lifeStageTitle = lifeStageTitle.ToTitleCase();

                                // Each button opens ShowProducts with a "Lifestage" filter set to
                                // the pet's life stage and the "most popular" sort. The view title
                                // is the cell title with "food" replaced by the food kind.
                                returnValue = new ShopTopRatedCellViewModel(null, default)
                                {
                                    Title = lifeStageTitle,
                                    LeftItemTitle = "Dry Food",
                                    LeftItemAccessibilityText =
                                        "Dry Food Button. Double tap to activate",
                                    LeftItemImagePath = landing.DryFoodImageUrl,
                                    LeftItemCommand = new MvxCommand(() =>
                                        ShowProducts(dryFoodCategory, "Lifestage", lifeStageValue, "most popular",
                                            lifeStageTitle.Replace("food", "dry food") ?? "")),
                                    CenterItemTitle = "Wet Food",
                                    CenterItemAccessibilityText =
                                        "Wet Food Button. Double tap to activate",
                                    CenterItemImagePath = landing.WetFoodImageUrl,
                                    CenterItemCommand = new MvxCommand(() =>
                                        ShowProducts(wetFoodCategory, "Lifestage", lifeStageValue, "most popular",
                                            lifeStageTitle.Replace("food", "wet food") ?? "")),
                                    RightItemTitle = "Veterinary Diets",
                                    RightItemAccessibilityText =
                                        "Veterinary Diets Button. Double tap to activate",
                                    RightItemImagePath = landing.VeterinaryFoodImageUrl,
                                    RightItemCommand = new MvxCommand(() =>
                                        ShowProducts(vetFoodCategory, "Lifestage", lifeStageValue,
                                            "most popular",
                                            lifeStageTitle.Replace("food", "veterinary food") ?? "")),
                                };

                                returnValue.SetHomeViewDisplay(displayGroup, groupDisplayPosition, bgColor);
                            }
                        }
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Builds the toys slider for a dog or cat. It needs a pet, a pet type, static pet types
        /// and dog weight levels, and a non-empty toy list, and returns null otherwise. It sits at
        /// Row4 position 7, the last slot in that row.
        /// </summary>
        private BaseCellViewModel PetToysCellTask(Pet currentPet, string petType, List<ProductListing> toysData)
        {
            ShopProductSliderCellViewModel returnValue = null;
            DisplayGroup displayGroup = DisplayGroup.Row4;
            var groupDisplayPosition = 7;
            var bgColor = Colors.SolvonixNewChalk;

            if (currentPet != null && 
                petType != null && 
                HasStaticPetTypes && 
                HasStaticDogWeights && 
                toysData != null && toysData.Count() > 0)
            {
                var petTypes = SolvonixStaticDataService.StaticData.ListOfPetTypes;

                // The pet type is compared in lowercase, so "Dog" and "dog" both pass.
                if (petType.ToLower() == SearchTags.dog.ToString() || petType.ToLower() == SearchTags.cat.ToString())
                {
                    // So far we never select Other pets using this method.
                    var productList = toysData;

                    if (productList != null && productList.Any())
                    {
                        // This default stays when the life stage is missing or isn't one of the
                        // four cases below. An adult or senior pet that is neither cat nor dog
                        // also keeps it.
                        var toySectionTitle = "Newest toys";
                        var lifeStageValue = currentPet.GetDogCatLifeStageOrDefault(petTypes);
                        if (lifeStageValue != null)
                        {
                            var isCat = petType.ToLower() == SearchTags.cat.ToString();
                            var isDog = petType.ToLower() == SearchTags.dog.ToString();

                            switch (lifeStageValue.ToLower())
                            {
                                case "kitten":
                                    toySectionTitle = strings.Newest_kiten_toys;
                                    break;
                                case "puppy":
                                    toySectionTitle = strings.Newest_puppy_toys;
                                    break;
                                case "adult":
                                    if (isCat)
                                    {
                                        toySectionTitle = strings.Newest_adult_cat_toys;
                                    }
                                    else if (isDog)
                                    {
                                        toySectionTitle = strings.Newest_adult_dog_toys;
                                    }
                                    break;
                                case "senior":
                                    if (isCat)
                                    {
                                        toySectionTitle = strings.Newest_senior_cat_toys;
                                    }
                                    else if (isDog)
                                    {
                                        toySectionTitle = strings.Newest_senior_dog_toys;
                                    }
                                    break;
                            }
                        }

                        returnValue = new ShopProductSliderCellViewModel(toySectionTitle, productList,
                            OnProductListingSelectedCommand, Colors.SolvonixNewCharcoal);
                        returnValue.SetHomeViewDisplay(displayGroup, groupDisplayPosition, bgColor);
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Always returns a cell, even for a null pet. FullRefresh calls it only when a logged-in
        /// user has a pet with a known type, and puts it first in Row4.
        /// </summary>
        private BaseCellViewModel MyPetCellTask(HomeScreenLanding landing, Pet currentPet)
        {
            DisplayGroup displayGroup = DisplayGroup.Row4;
            var groupDisplayPosition = 1;
            var bgColor = Colors.SolvonixNewChalk;

            var returnValue = new MyPetCellViewModel(currentPet);

            returnValue.SetHomeViewDisplay(displayGroup, groupDisplayPosition, bgColor);
            return returnValue;
        }

        /// <summary>
        /// Builds the top banner at Row1 position 1. When a curbside order is active it shows the
        /// curbside banner, and otherwise a store banner. It also records which banner is shown in
        /// _isShowingCurbsideBanner, which the polling loop compares with fresh status to decide
        /// whether to refresh.
        /// </summary>
        private BaseCellViewModel BannerCellTask(CurbsideStatus curbsideStatus)
        {
            BaseCellViewModel returnValue = null;

            if (curbsideStatus != null && curbsideStatus.CurbsideOrderStatus != CurbsideOrderStatus.NONE)
            {
                _isShowingCurbsideBanner = true;
                returnValue = new BaseBannerCellViewModel("Curbside Pickup")
                {
                    Subtitle = "View Status",
                    BackgroundColor = Colors.CurbsideBannerBg,
                    BannerIconName = ImageStrings.ic_curbside_car_white,
                    TextColor = Colors.White,
                    TrackingTag = null,
                    Command = new MvxAsyncCommand(ShowCurbsideAsync),
                    CellHeightTarget = 40,
                };
                returnValue.SetHomeViewDisplay(DisplayGroup.Row1, 1, Colors.SolvonixNewChalk);
            }
            else
            {
                _isShowingCurbsideBanner = false;
                string bannerText = string.Empty;
                // Store text precedence: saved store title, then the nearest store name from the
                // current _landing, then a generic prompt. This reads the _landing field, so
                // FullRefresh assigns _landing before calling it.
                if (Settings.SavedStore != null)
                {
                    bannerText = "My store: " + Settings.SavedStore.Title;
                }
                else if (!string.IsNullOrEmpty(_landing.StoreName))
                {
                    bannerText = "Nearest store: " + _landing.StoreName;
                }
                else
                {
                    bannerText = "Find stores near you";
                }

                if (!string.IsNullOrEmpty(bannerText))
                {
                    returnValue = new MyStoreBannerCellViewModel(bannerText, "shop-my-store-banner");
                    returnValue.SetHomeViewDisplay(DisplayGroup.Row1, 1, Colors.SolvonixNewChalk);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Chooses carousel offers. HOME_PAGE_TOP offers are always used, and HOME_PAGE_ANON offers
        /// only when no user is logged in, ordered by Ordinal.
        /// </summary>
        private BaseCellViewModel SliderCellTask(HomeScreenLanding landing, bool hasUser)
        {
            var sliderOffers = landing?.Offers?
                    .Where(x => x.Position == OfferPosition.HOME_PAGE_TOP || (x.Position == OfferPosition.HOME_PAGE_ANON && !hasUser))
                    .OrderBy(x => x.Ordinal)
                    .ToArray();

            List<ImageSliderInfo> imageSliderInfo = new List<ImageSliderInfo>();
            string defaultCarouselUrl = ContentService.AssetBucketUrl + "imgs/carousel_default_image.png";

            // The single-image case applies only when exactly one offer is selected and it uses
            // the default carousel image. That cell has a null action, so tapping it does nothing.
            if ((sliderOffers?.Count() == 1) && (sliderOffers.First().ImageUrl == defaultCarouselUrl))
            {
                // temporary default image if carousel on shop is empty
                var returnValue = new NavigatingBannerImageCellViewModel(defaultCarouselUrl, null);
                returnValue.SetHomeViewDisplay(DisplayGroup.Row2, 1, Colors.SolvonixNewChalk);
                return returnValue;
            }
            else
            {
                // Offers for which GetOfferAction returns null are left out. With no offers, the
                // slider cell is still built with an empty list.
                if (sliderOffers != null)
                {
                    foreach (Offer offer in sliderOffers)
                    {
                        Category offerCategory = null;
                        if ((offer != null) && (offer.ActionType == OfferAction.CATEGORY))
                        {
                            offerCategory = GetLandingCategory(offer.CategoryId, landing);
                        }

                        var action = GetOfferAction(offer, true, "Shop Carousel",offerCategory, landing);
                        if (action != null)
                        {
                            ImageSliderInfo sliderCell = new ImageSliderInfo(offer.ImageUrl, offer.ImageAltText, action);
                            imageSliderInfo.Add(sliderCell);
                        }
                    }
                }

                var welcomeSliderCell = new ImageSliderNavOverlayCellViewModel(imageSliderInfo);
                welcomeSliderCell.SetHomeViewDisplay(DisplayGroup.Row2, 1, Colors.SolvonixNewChalk);
                return welcomeSliderCell;
            }
        }

        /// <summary>
        /// Resolves an offer's category id after trimming whitespace. A null id returns null. A
        /// known id returns a copy of the landing category. An unknown id returns a category with
        /// only Id set, so the destination can still load it by id.
        /// </summary>
        private Category GetLandingCategory(string categoryId, HomeScreenLanding landing)
        {
            categoryId = categoryId?.Trim();
            if(categoryId == null)
            {
                return null;
            }

            var landingCategory = landing?.GetCategory(categoryId);

            if (landingCategory != null)
            {
                return new Category(landingCategory);
            }

            return new Category
            {
                Id = categoryId,
                Title = null
            };
        }    

        /// <summary>
        /// Builds the dog category cell tagged "dog" from the first landing category whose name
        /// contains "dog". GetCategoryCell returns null when that category has no image or no
        /// sub-categories.
        /// </summary>
        private BaseCellViewModel DogCellTask(HomeScreenLanding landing, bool hasUser)
        {
            ShopLandingCategoryCellViewModel returnValue = GetCategoryCell(CellCategoryTypes.Dog, landing, hasUser);
            returnValue.Tag = SearchTags.dog.ToString();

            return returnValue;
        }

        private BaseCellViewModel CatCellTask(HomeScreenLanding landing, bool hasUser)
        {
            ShopLandingCategoryCellViewModel returnValue = GetCategoryCell(CellCategoryTypes.Cat, landing, hasUser);
            returnValue.Tag = SearchTags.cat.ToString();

            return returnValue;
        }

        /// <summary>
        /// Builds cells for the landing categories shown on the home screen. Only categories with
        /// an image get a cell. Those with at least one displayed sub-category get an expandable
        /// category cell tagged with the lowercased name, and the rest get a plain image cell.
        /// Positions count up from 1 in landing order.
        /// </summary>
        private List<BaseCellViewModel> OtherPetsCellTask(HomeScreenLanding landing, Pet currentPet, bool hasDog = false, bool hasCat = false)
        {
            var returnValue = new List<BaseCellViewModel>();

            if (landing.Categories != null && landing.Categories.Count() > 0)
            {
                DisplayGroup displayGroup = DisplayGroup.Row4;
                var groupDisplayPosition = 0;
                var bgColor = Colors.SolvonixNewChalk;

                // With a current pet, these cells move to Row9 on white under a "Shop other pets"
                // header at position 0. Without a pet, they stay in Row4 on chalk.
                if (currentPet != null)
                {
                    displayGroup = DisplayGroup.Row9;
                    bgColor = Colors.White;

                    var otherPetsCell = new ShopOtherPetsCellViewModel(strings.Shop_other_pets)
                    {
                        ShadowViewBackgroundColor = Colors.SolvonixNewChalk,
                        BackgroundColor = bgColor,
                        TitleColor = Colors.SolvonixNewCharcoal,
                        DisplayGroup = displayGroup,
                        GroupDisplayPosition = 0,
                    };

                    returnValue.Add(otherPetsCell);
                }

                List<HomeScreenCategory> categories = null;

                // Dog and cat are excluded only by exact lowercased name. FullRefresh uses the
                // defaults, so every displayed category is kept there, and PersonalizeViewModel
                // later moves the pet's own category into Row4.
                if (hasDog && hasCat)
                {
                    categories = landing.Categories.Where(c => c.HomeScreenDisplay && ((c.Name.ToLower() != SearchTags.dog.ToString())
                        && (c.Name.ToLower() != SearchTags.cat.ToString()))).ToList();
                }
                else if (hasDog && !hasCat)
                {
                    categories = landing.Categories.Where(c => c.HomeScreenDisplay && (c.Name.ToLower() != SearchTags.dog.ToString())).ToList();
                }
                else if (!hasDog && hasCat)
                {
                    categories = landing.Categories.Where(c => c.HomeScreenDisplay && (c.Name.ToLower() != SearchTags.cat.ToString())).ToList();
                }
                else
                {
                    categories = landing.Categories.Where(c => c.HomeScreenDisplay).ToList();
                }

                {

                    var count = categories.Count;
                    for (int i = 0; i < count; i++)
                    {
                        var category = categories[i];

                        if (!string.IsNullOrEmpty(category.ImageUrl))
                        {
                            if (category.SubCategories != null && category.SubCategories.Any(sc => sc.HomeScreenDisplay))
                            {
                                var categoryCell =
                                    new ShopLandingCategoryCellViewModel(category, SubCategorySelected);

                                // The position is pre-incremented, so the first category gets 1,
                                // after the header's 0. Categories skipped for lacking an image
                                // don't use up a position.
                                categoryCell.SetHomeViewDisplay(displayGroup, ++groupDisplayPosition, bgColor);
                                categoryCell.Tag = category.Name.ToLower();

                                returnValue.Add(categoryCell);
                            }
                            else
                            {
                                var categoryCell =
                                    new ShopLandingCategoryImageCellViewModel(category);

                                categoryCell.SetHomeViewDisplay(displayGroup, ++groupDisplayPosition, bgColor);

                                returnValue.Add(categoryCell);
                            }
                        }
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Builds one image cell per web link, ordered by SortOrder, at Row10 positions 101, 102
        /// and so on. Each cell opens its link through ShowUrl. With no links, it returns an empty
        /// list.
        /// </summary>
        private List<BaseCellViewModel> WebLinksTask(HomeScreenLanding landing)
        {
            var returnValue = new List<BaseCellViewModel>();

            if (landing != null && landing.WebLinks != null && landing.WebLinks.Count > 0)
            {
                var groupDisplayIndex = 100;
                var webLinks = landing.WebLinks?.OrderBy(x => x.SortOrder).ToArray();
                var webLinksCount = webLinks.Count();
                if ((webLinks != null) && (webLinksCount > 0))
                {
                    returnValue = new List<BaseCellViewModel>();
                    for (int index = 0; index < webLinksCount; index++)
                    {
                        var webLink = webLinks[index];

                        // webLink is declared inside the loop, so each lambda captures its own
                        // link and doesn't share the last one.
                        var cell = GetNBImageCell(webLink.ImageUrl, () => ShowUrl(webLink.Link), DisplayGroup.Row10, ++groupDisplayIndex, Colors.SolvonixNewChalk);
                        
                        returnValue.Add(cell);
                    }
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Builds sale offer tiles in Row8. GetOfferCells returns null when there are no sale
        /// offers, and the ?? turns that into an empty list for AddRange.
        /// </summary>
        private List<BaseCellViewModel> SaleOffersTask(HomeScreenLanding landing)
        {
            var returnValue = new List<BaseCellViewModel>();
            DisplayGroup displayGroup = DisplayGroup.Row8;
            var offerPosition = OfferPosition.HOME_PAGE_SALE;
            var bgColor = Colors.SolvonixNewChalk;
            returnValue = (GetOfferCells(offerPosition, landing, displayGroup, bgColor)) ?? returnValue;

            return returnValue;
        }

        /// <summary>
        /// Builds bottom offer tiles in Row10 from position 201 onward. They therefore come after
        /// web links (101 onward) in the same row. The background is white for a logged-in user and
        /// chalk otherwise.
        /// </summary>
        private List<BaseCellViewModel> OtherOffersTask(HomeScreenLanding landing, bool hasUser)
        {
            var returnValue = new List<BaseCellViewModel>();
            DisplayGroup displayGroup = DisplayGroup.Row10;
            var offerPosition = OfferPosition.HOME_PAGE_BOTTOM;
            var bgColor = hasUser ? Colors.White : Colors.SolvonixNewChalk;
            returnValue = (GetOfferCells(offerPosition, landing, displayGroup, bgColor)) ?? returnValue;

            return returnValue;
        }

        /// <summary>
        /// Turns offers at one position, ordered by Ordinal, into image cells numbered from
        /// startDisplayPosition + 1. For example, three offers with the default 200 get 201, 202
        /// and 203. If the middle offer has no action it is dropped, but the third still gets 203.
        /// It returns null, not an empty list, when there are no such offers.
        /// </summary>
        private List<BaseCellViewModel> GetOfferCells(OfferPosition offerPosition, HomeScreenLanding landing, DisplayGroup displayGroup, Color bgColor, int startDisplayPosition = 200)
        {
            var returnValue = new List<BaseCellViewModel>();
            var offers = landing?.Offers?.Where(o => o.Position == offerPosition).OrderBy(o => o.Ordinal);

            if (offers == null || offers.Count() == 0)
            {
                return null;
            }

            NavigatingBannerImageCellViewModel cell;

            int displayHereMeFirstIndex = startDisplayPosition;

            foreach (var offer in offers)
            {
                // Pass in incremental display order Id
                cell = GetOfferCell(offer, displayGroup, ++displayHereMeFirstIndex, bgColor);
                if (cell != null)
                {
                    returnValue.Add(cell);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Builds an image cell from an offer's image URL and sets its row and position.
        /// </summary>
        private NavigatingBannerImageCellViewModel GetNBImageCell(Offer offer, Action action, DisplayGroup displayGroup, int rowGroupIndex, Color bgColor)
        {
            var result = new NavigatingBannerImageCellViewModel(offer.ImageUrl, action);
            result.SetHomeViewDisplay(displayGroup, rowGroupIndex, bgColor);

            return result;
        }

        /// <summary>
        /// Builds an image cell from a raw image URL, setting the action and image through
        /// properties instead of the constructor.
        /// </summary>
        private NavigatingBannerImageCellViewModel GetNBImageCell(string imgUrl, Action action, DisplayGroup displayGroup, int rowGroupIndex, Color bgColor)
        {
            var result = new NavigatingBannerImageCellViewModel()
            {
                NavigateAction = action,
                ImageUrl = imgUrl
            };
            result.SetHomeViewDisplay(displayGroup, rowGroupIndex, bgColor);

            return result;
        }

        /// <summary>
        /// Uses the _landing field rather than a landing argument, so it has to run after
        /// FullRefresh assigns _landing. It returns null when GetOfferAction gives no action.
        /// </summary>
        private NavigatingBannerImageCellViewModel GetOfferCell(Offer offer, DisplayGroup displayGroup, int rowGroupIndex, Color bgColor)
        {
            Category offerCategory = null;
            if ((offer != null) && (offer.ActionType == OfferAction.CATEGORY))
            {
                offerCategory = GetLandingCategory(offer.CategoryId, _landing);
            }


            var action = GetOfferAction(offer, false, "Shop Tile",offerCategory, _landing);
            if (action == null)
            {
                return null;
            }

            return GetNBImageCell(offer.ImageUrl, action, displayGroup, rowGroupIndex, bgColor);
        }

        /// <summary>
        /// Finds the first landing category whose name contains the type name. It builds a cell at
        /// Row4 position 1 only if that category has an image and at least one sub-category, and
        /// returns null otherwise.
        /// </summary>
        private ShopLandingCategoryCellViewModel GetCategoryCell(CellCategoryTypes categoryType, HomeScreenLanding landing, bool hasUser)
        {

            ShopLandingCategoryCellViewModel returnValue = null;

            var category = landing?.Categories?.Where(c => c.Name.ToLower().Contains(categoryType.ToString().ToLower())).FirstOrDefault();

            if (category != null && !string.IsNullOrEmpty(category.ImageUrl) && category.SubCategories != null && category.SubCategories.Count() > 0)
            {
                returnValue = new ShopLandingCategoryCellViewModel(category, SubCategorySelected);
                returnValue.SetHomeViewDisplay(DisplayGroup.Row4, 1, Colors.SolvonixNewChalk);
            }

            return returnValue;
        }

        /// <summary>
        /// Adjusts cells for the current pet and then sorts the list. Grooming moves to Row4
        /// position 2, buy again to Row4 position 3, the pet's own category cell to Row4 position
        /// 4, and the recommended slider's title uses the pet's name. Without a pet or pet type, it
        /// only sorts.
        /// </summary>
        private List<BaseCellViewModel> PersonalizeViewModel(IEnumerable<BaseCellViewModel> list, Pet currentPet, string petType)
        {
            if (currentPet != null && petType != null)
            {
                var buyAgainCell = list.Where(vm => vm.Tag.Equals(SearchTags.buyagain.ToString())).FirstOrDefault();

                if (buyAgainCell != null)
                {
                    buyAgainCell.DisplayGroup = DisplayGroup.Row4;
                    buyAgainCell.GroupDisplayPosition = 3;
                }

                var groomingCell = list.Where(vm => vm.Tag.Equals(SearchTags.grooming.ToString())).FirstOrDefault();

                if (groomingCell != null)
                {
                    groomingCell.SetHomeViewDisplay(DisplayGroup.Row4, 2, Colors.SolvonixNewChalk);
                }

                // Matches a cell whose Tag equals the lowercased pet type. OtherPetsCellTask tags
                // category cells with their lowercased name, so a category named "Dog" matches pet
                // type "Dog".
                var dogCatCell = list.Where(vm => vm.Tag.Equals(petType.ToLower())).FirstOrDefault();

                if (dogCatCell != null)
                {
                    dogCatCell.SetHomeViewDisplay(DisplayGroup.Row4, 4, Colors.SolvonixNewChalk);
                }

                var recommendedCell = list.Where(vm => vm.Tag.Equals(SearchTags.recommended.ToString())).FirstOrDefault() as ShopProductSliderCellViewModel;

                if (recommendedCell != null)
                {
                    // Removes "your pet " from the localized title and puts the pet's name in
                    // front. For example, if the string reads "your pet may also like" and the pet
                    // is Max, the title becomes "Max may also like". The Replace is
                    // case-sensitive.
                    var replaceForPetName = strings.your_pet_may_also_like.Replace("your pet ", string.Empty);
                    var newTitle = $"{currentPet.Name} {replaceForPetName}";
                    recommendedCell.Title = newTitle;
                }
            }

            // OrderBy and ThenBy are stable, so cells with equal row and position keep the order
            // in which they were added.
            return list.OrderBy(c => c.DisplayGroup).ThenBy(c => c.GroupDisplayPosition).ToList();
        }

        /// <summary>
        /// Returns the category image URL, or for a dog whose breed matches a top breed, a
        /// breed-specific variant of it. Cats, other pets, unknown breeds, missing static data and
        /// a null pet all get the plain category image.
        /// </summary>
        private string GetBreedSpecificPetImagePathForShopLandingCategory(Pet pet, HomeScreenCategory category)
        {
            if (!HasStaticPetTypes || pet == null)
            {
                return category.ImageUrl;
            }
            else if (pet.IsDog(SolvonixStaticDataService.StaticData.ListOfPetTypes))
            {
                var breedName = pet.GetPetBreedName(SolvonixStaticDataService.StaticData.ListOfPetTypes);

                if (breedName == null)
                {
                    return category.ImageUrl;
                }

                string topBreed = null;

                // Try to match breeds
                foreach (var tb in _TopBreeds)
                {
                    // Substring match, ignoring case. For example, breed "Golden Retriever Mix"
                    // contains "golden retriever" and matches it.
                    if (breedName.ToLower().Contains(tb.ToLower()))
                    {
                        topBreed = tb.ToLower();
                        break;
                    }
                }

                if (topBreed == null)
                {
                    return category.ImageUrl;
                }
                else
                {
                    // For example, "imgs/dog.png" with "golden retriever" becomes
                    // "imgs/dog_golden_retriever.png". Every ".png" in the URL is removed before
                    // the suffix is added.
                    var imageExtension = "_" + topBreed.ToLower().Replace(" ", "_") + ".png";
                    return category.ImageUrl.Replace(".png", "") + imageExtension;
                }
            }
            else
            {
                // Cat
                return category.ImageUrl;
            }
        }

        /// <summary>
        /// Platform from the device info service, set once in the constructor.
        /// </summary>
        Platform DevicePlatform;

        /// <summary>
        /// Rebuilds the whole cell list from the landing stream and times the load as "Shop View
        /// Model Load". The lambda returns as soon as it has subscribed, so GetFromApi and any
        /// caller awaiting FullRefresh finish before the cells are set. A failed load stops the
        /// timing event and leaves the existing cells in place.
        /// </summary>
        private Task FullRefresh()
        {
            EventTimingService.StartTimingEvent("Shop View Model Load");
            return GetFromApi(() =>
            {

                var currentPetId = Settings.CurrentPetId;
                var emailForBopus = Settings.CurrentGuestBopusEmail;

                // Each landing the stream emits is turned into an async build, and Concat runs
                // these builds one after another in emission order. A later landing's cells
                // therefore replace an earlier one's, and two builds never run at the same time.
                ContentService.GetShopLandingWithCallbackAsync(_currentLocation, currentPetId, emailForBopus)
                    .Select(landing => Observable.FromAsync(async () =>
                    {
                        // Read once per build, so every cell in one build uses the same static
                        // data snapshot.
                        var staticData = SolvonixStaticDataService.StaticData;
                        Task<List<ViewedProductListing>> recentlyViewedTask = null;
                        List<ViewedProductListing> recentlyViewdData = null;

                        string petType = null;

                        // Recently viewed products are fetched only for a landing with FromApi
                        // set. For any other landing, recentlyViewedTask stays null and no
                        // recently viewed slider is built.
                        if (landing.FromApi)
                        {
                            var parallelTasks = new List<Task>();
                                               
                            recentlyViewedTask = ProductService.GetRecentlyViewedProducts();

                            parallelTasks.Add(recentlyViewedTask);

                            await Task.WhenAll(parallelTasks);
                        }

                        // _landing is assigned before the builders run, because BannerCellTask and
                        // GetOfferCell read the field rather than a parameter.
                        _landing = landing;

                        var hasUser = AccountService.IsUserLoggedIn;

                        CartService.BannerAdMessage = _landing?.AdMessage;

                        // The nearest store is stored for online grooming only when no store is
                        // saved. Otherwise the setting is reset to 0.
                        if (_landing.NearestStore != null && Settings.SavedStore == null)
                        {
                            Settings.NearestOnlineGroomingStoreId = _landing.NearestStore.Id;
                        }
                        else
                        {
                            Settings.NearestOnlineGroomingStoreId = 0;
                        }

                        // The task has already finished in Task.WhenAll. Awaiting it again only
                        // reads its result, and only for a logged-in user.
                        if (hasUser && recentlyViewedTask != null)
                        {
                            recentlyViewdData = await recentlyViewedTask;
                        }

                        // A logged-out user gets no current pet, so every pet-specific cell and
                        // PersonalizeViewModel are skipped.
                        if (hasUser)
                        {
                            _currentPet = GetCurrentPet(_landing);
                            petType = _currentPet?.GetPetTypeName(staticData.ListOfPetTypes);
                        }
                        else
                        {
                            _currentPet = null;
                        }

                        // Builders that don't apply return null or an empty list. The position
                        // inside the list doesn't matter, because the list is sorted by
                        // DisplayGroup and GroupDisplayPosition afterwards.
                        var cells = new List<BaseCellViewModel>();

                        // New API only
                        cells.AddRange(WebLinksTask(_landing));

                        cells.AddRange(SaleOffersTask(_landing));

                        cells.AddRange(OtherOffersTask(_landing, hasUser));

                        // The pet argument decides whether other categories go to Row9 under a
                        // header or stay in Row4.
                        cells.AddRange(OtherPetsCellTask(_landing, _currentPet));

                        // we can get away with passing the status in everytime because it caches for 60 seconds. The backend
                        // is also leveraging caching so we don't hammer the POS system.
                        cells.Add(BannerCellTask(_landing.CurbsideStatus));

                        cells.Add(SliderCellTask(_landing, hasUser));

                        // A grooming banner is added only for a HOME_PAGE_AUTH offer with a
                        // grooming action, and only when static data has a grooming URL.
                        var groomingOffer = _landing?.Offers?.Where(x => x.Position == OfferPosition.HOME_PAGE_AUTH && x.ActionType == OfferAction.GROOMING).FirstOrDefault();
                        if (groomingOffer != null)
                        {
                            if (!string.IsNullOrEmpty(SolvonixStaticDataService.StaticData?.GroomingUrl))
                            {
                                cells.Add(GroomingCellTask(groomingOffer));
                            }
                        }

                        // Moved up because buy again only shows if it has items
                        cells.Add(BuyAgainCellTask(_landing));

                        cells.Add(TopRatedCellTask(_landing));

                        // RecommendedProducts is passed as the home items with no separate
                        // recommended list.
                        if (_landing.RecommendedProducts != null)
                        {
                            cells.Add(RecommendedCellTask(_landing.RecommendedProducts, null));
                        }

                        if (recentlyViewdData != null && recentlyViewdData.Any())
                        {
                            cells.Add(RecentlyViewedCellTask(recentlyViewdData));
                        }

                        // The pet cell and toys slider need both a logged-in user and a resolved
                        // pet type.
                        if (hasUser && petType != null)
                        {
                            cells.Add(MyPetCellTask(_landing, _currentPet));
                            if (_landing.ToysData != null)
                            {
                                cells.Add(PetToysCellTask(_currentPet, petType, _landing.ToysData));
                            }
                        }

                        if (hasUser && _landing.NextRepeatDelivery != null)
                        {
                            cells.Add(RepeatDeliveryCellTask(_landing));
                        }

                        // Remove null cells
                        cells = cells.Where(c => c != null).ToList();

                        // Personalizing also sorts. The else branch below applies the same sort
                        // without the pet-specific moves.
                        if (hasUser && _currentPet != null)
                        {
                            cells = PersonalizeViewModel(cells, _currentPet, petType);
                        }
                        else
                        {
                            cells = cells.OrderBy(c => c.DisplayGroup)
                                .ThenBy(c => c.GroupDisplayPosition).ToList();
                        }

                        // Cells are set on the main thread because the list is bound to the view.
                        // The timing event stops only after they have been set.
                        await InvokeOnMainThreadAsync(() => { SetListItems(cells); });

                        EventTimingService.StopTimingEvent("Shop View Model Load");
                    }))
                    .Concat()
                    .Subscribe(_ => { }, ex =>
                    {
                        // A failed load leaves the current cells in place.
                        EventTimingService.StopTimingEvent("Shop View Model Load");
                    });
                return Task.CompletedTask;
            });
        }

        /// <summary>
        /// Returns null on any exception, which the banner and curbside checks treat the same as no
        /// active order.
        /// </summary>
        private async Task<CurbsideStatus> SafeGetCurbsideStatusAsync()
        {
            try
            {
                return await AccountService.GetCurbsideStatusAsync();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Runs two searches to get toys for the current pet. The first is a top-rated search of
        /// the pet type's Toys category. The second is the same filter narrowed to the pet's size
        /// buckets. It returns null when there is no pet or no such category or sort.
        /// </summary>
        private async Task<ProductListingSearchResponse> ToyProductsApiTask(HomeScreenLanding landing, Pet currentPet, string petType)
        {
            ProductListingSearchResponse rootToyProducts = null;

            if (currentPet == null)
            {
                return rootToyProducts;
            }

            var sortOptions = SolvonixStaticDataService.StaticData.ListOfSorts;

            FilterParameter filter = GetTopRatedFilterParam(landing, petType, sortOptions);

            if (filter == null)
            {
                return rootToyProducts;
            }

            // This first result provides the size filter buckets that ConfigTopRatedFilterForQuery
            // picks from.
            var topRatedResult = await ProductService.GetProductListingAsync(filter, null);

            // The pet's size bucket titles are matched as substrings against the "size" filter's
            // buckets. If none match, the filter passed to the second search is null.
            FilterParameter topRatedSearchForQuery = ConfigTopRatedFilterForQuery(filter, topRatedResult,
                currentPet.GetDogCatSizeCategoryBucketTitles(SolvonixStaticDataService.StaticData.ListOfPetTypes));

            rootToyProducts = await ProductService.GetProductListingAsync(topRatedSearchForQuery, null);

            return rootToyProducts;

        }

        /// <summary>
        /// Adds or refreshes the recently viewed slider without rebuilding the whole list. A null
        /// collection falls back to ListItems, and the method stops if that is null as well.
        /// </summary>
        async Task LoadRecentProductsAsync(MvxObservableCollection<BaseCellViewModel> collection)
        {
            List<BaseCellViewModel> listCopy = null;

            if (collection == null)
            {
                collection = ListItems;
            }

            if (collection == null)
            {
                return;
            }

            var recentlyViewedProducts = await ProductService.GetRecentlyViewedProducts();


            if (recentlyViewedProducts != null && recentlyViewedProducts.Any())
            {
                // Sorted newest first by cache date before it reaches the slider.
                recentlyViewedProducts = recentlyViewedProducts.OrderByDescending(p => p.DateLastCached).ToList();

                var viewedCell = collection.OfType<ShopRecentSliderCellViewModel>().FirstOrDefault();

                // If a recently viewed slider already exists, only its items are replaced, and the
                // list itself is left as is.
                if (viewedCell == null)
                {
                    viewedCell = new ShopRecentSliderCellViewModel(strings.Recently_viewed, recentlyViewedProducts, OnProductListingSelectedCommand)
                    {
                        BackgroundColor = Colors.SolvonixNewChalk
                    };

                    // Finds the last product slider in the current order so the new slider can be
                    // placed right after it.
                    var lastShopSearchProductSlider = collection.OfType<ShopProductSliderCellViewModel>().LastOrDefault();

                    // Add the recently viewed after snagging the last searched by product.
                    listCopy = collection.ToArray().ToList();

                    if (lastShopSearchProductSlider != null)
                    {
                        // The index is taken from the bound collection, which matches listCopy
                        // because the copy hasn't been changed yet. The new slider is inserted at
                        // that index plus one and given Row8 position 1.
                        var expectedViewedIndex = collection.IndexOf(lastShopSearchProductSlider);
                        viewedCell.DisplayGroup = DisplayGroup.Row8;
                        viewedCell.GroupDisplayPosition = 1;
                        listCopy.Insert(expectedViewedIndex + 1, viewedCell);
                    }
                    else
                    {
                        viewedCell.DisplayGroup = DisplayGroup.Row8;
                        viewedCell.GroupDisplayPosition = 1;
                        listCopy.Add(viewedCell);
                    }

                    // The new list is set through LockOperationAsync, and a copy is used so the
                    // bound collection isn't edited item by item.
                    await this.LockOperationAsync(() => SetListItems(listCopy));
                }
                else
                {
                    // The existing cell updates its items in place, so its position in the list is
                    // kept.
                    viewedCell.UpdateList(recentlyViewedProducts);
                }
            }
        }

        /// <summary>
        /// Owns the cancellation for the single active polling loop. StopPollingForStatusUpdates
        /// cancels it, disposes it and clears it.
        /// </summary>
        CancellationTokenSource _curbsideCTS;
        /// <summary>
        /// Written by BannerCellTask during each refresh and read by StatusPoll, so the loop
        /// refreshes only when the shown banner no longer matches the order state.
        /// </summary>
        bool _isShowingCurbsideBanner;

        private MvxAsyncCommand _showCurbsideCommand;
        public IMvxCommand ShowCurbsideCommand => _showCurbsideCommand ??= new MvxAsyncCommand(ShowCurbsideAsync);

        /// <summary>
        /// Stopping first means a second start cancels the previous loop instead of running two
        /// loops side by side.
        /// </summary>
        public void StartPollingForStatusUpdates()
        {
            StopPollingForStatusUpdates();
            _curbsideCTS = new CancellationTokenSource();
            // The token is passed as the task's state object, and StatusPoll unboxes it from
            // there.
            Task.Factory.StartNew(StatusPoll, _curbsideCTS.Token);
        }

        public void StopPollingForStatusUpdates()
        {
            _curbsideCTS?.Cancel();
            _curbsideCTS?.Dispose();
            _curbsideCTS = null;
        }

        /// <summary>
        /// Loops until cancelled. Each round waits about a minute, then compares the fresh curbside
        /// status with the banner that is shown. When they differ, it publishes
        /// MyPetListNeedsRefresh, whose handler reloads the list so BannerCellTask rebuilds the
        /// banner.
        /// </summary>
        private async Task StatusPoll(object taskState)
        {
            var token = (CancellationToken)taskState;
            while (!token.IsCancellationRequested)
            {
                try
                {
                    var ticks = 0;
                    // 60000 ms minus 1 gives 59999 one-millisecond delays, each lasting at least 1
                    // ms. Checking the token on every step lets a cancel end the wait almost at
                    // once instead of after the full minute.
                    var max = TimeSpan.FromMinutes(1).TotalMilliseconds - 1;
                    while (ticks < max && !token.IsCancellationRequested)
                    {
                        await Task.Delay(1);
                        ticks++;
                    }

                    // Exceptions from this call are caught below and the loop keeps running, so
                    // the next round tries again.
                    var curbsideStatus = await AccountService.GetCurbsideStatusAsync();

                    // An active order while the store banner is shown triggers a refresh so the
                    // curbside banner appears.
                    if ((curbsideStatus != null) &&
                        curbsideStatus.CurbsideOrderStatus != CurbsideOrderStatus.NONE
                        && !_isShowingCurbsideBanner)
                    {
                        // force a refresh so that the banner gets updated
                        Messenger.Publish(new MyPetListNeedsRefresh(this, new NullParam()));
                    }
                    else if (curbsideStatus == null || (curbsideStatus.CurbsideOrderStatus == CurbsideOrderStatus.NONE))
                    {
                        // No order, or no status, while the curbside banner is shown triggers a
                        // refresh so the store banner returns.
                        if (_isShowingCurbsideBanner)
                        {
                            Messenger.Publish(new MyPetListNeedsRefresh(this, new NullParam()));
                        }
                    }
                }
                catch (Exception)
                {
                    // If we can't get the curbside status still keep hammering them until we can or the 
                    // user kills the app or goes through the onboarding process again.
                }
            }
        }
    }
}
