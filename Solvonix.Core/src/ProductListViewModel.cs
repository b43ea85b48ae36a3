/*
 * Drives a product listing screen: it sets a title from the incoming filter parameter, fetches
 * pages of products from the product service, and rebuilds a bound list. The list starts with a
 * store-pickup filter cell and a sort/filter cell, then offer or banner cells, then product cells
 * and a trailing load-more cell. Every load goes through LoadProductListingAsync, which a single
 * _isLoading flag guards so that overlapping requests are dropped, not queued, and which advances
 * _filterParameter.Offset by one page per successful call. Sort, filter, pickup and same-day
 * actions change the shared _filterParameter or the filter cell and then request a reset load.
 * After each load, one screen-reader announcement is chosen from flags set by whichever action
 * triggered it. Store eligibility checks can flip the pickup switch back, and a one-shot ignore
 * flag keeps that flip from starting a second load.
 */
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Localization = Solvonix.Core.Resources.Localization.strings;

namespace Solvonix.Core
{
    /// <summary>
    /// Incremental paging goes through CanLoadMoreItems and LoadMoreItemsAsync, and pull-to-refresh
    /// goes through ReloadDataAsync; both end in LoadProductListingAsync.
    /// </summary>
    public class ProductListViewModel : BaseListViewModel<FilterParameter>, ISupportIncrementalLoading, IMultipleSubscribers
    {
        public override string ViewTitle
        {
            get => _viewTitle;
            set => _viewTitle = value;
        }

        /// <summary>
        /// Commands are created on first access and cached, so the instances handed to the sort
        /// cell in the constructor are the same ones any later binding sees.
        /// </summary>
        public IMvxCommand SortByCommand => _sortByCommand ?? (_sortByCommand = new MvxCommand(DoSort));
        public IMvxCommand FilterCommand => _filterCommand ?? (_filterCommand = new MvxAsyncCommand(DoFilter));
        public IMvxCommand ShowSearchCommand => _showSearchCommand ?? (_showSearchCommand = new MvxAsyncCommand(DoShowSearch));

        public override bool SupportPullRefresh => true;

        /// <summary>
        /// The saved store from settings wins; the store returned with the last listing response is
        /// used only when nothing is saved.
        /// </summary>
        private Store PreferredStore => Settings.SavedStore ?? _preferredStoreFromResponse;
        private string PreferredStoreId => PreferredStore?.Id.ToString();

        /// <summary>
        /// A pickup store id is sent to the product service only while the pickup filter cell
        /// exists and is switched on. Before the first load that returns results the cell is null,
        /// so this is null too.
        /// </summary>
        public string PickupStoreId => _inStoreFilterViewModel?.IsInStoreOnly == true ? PreferredStoreId : null;

        public IMvxCommand FindStoreCommand => _FindStoreCommand ?? (_FindStoreCommand = new MvxAsyncCommand(DoFindOrViewStore));

        /// <summary>
        /// The handler runs as an async lambda that the command does not await, and the command can
        /// always execute.
        /// </summary>
        public IMvxCommand ToggleStorePickupCommand => _ToggleStorePickupCommand ?? (
            _ToggleStorePickupCommand = new MvxCommand(
                async () => await DoToggleStorePickupAsync(),
                () => true));

        public IMvxCommand ToggleSameDayDeliveryCommand => _ToggleSameDayDeliveryCommand ?? (
          _ToggleSameDayDeliveryCommand = new MvxCommand(
              async () => await DoToggleSameDayDeliveryAsync(),
              () => true));

        /// <summary>
        /// Set true in the constructor and turned false once the found count reaches the server
        /// total; no other code in this class sets it back to true.
        /// </summary>
        public bool CanLoadMoreItems { get; set; }

        /// <summary>
        /// _keepLoading turns false when a page comes back with no results, which stops
        /// LoadMoreItemsAsync; _isLoading makes any load requested during a running load return
        /// without doing anything.
        /// </summary>
        bool _keepLoading = true;
        bool _isLoading;

        ILocationService _LocationService;
        ILogger _LoggerService;

        /// <summary>
        /// Running count of product results added since the last reset, compared against
        /// SearchResults.TotalNumber to decide whether another page is worth requesting.
        /// </summary>
        int _itemsFound;

        /// <summary>
        /// Shared request state: Offset, Sort, SelectedFilters, Query and SameDayDeliveryFilter are
        /// changed in place by loads and user actions and then reused by the next request.
        /// </summary>
        FilterParameter _filterParameter;
        IMvxCommand _FindStoreCommand;
        IMvxCommand _ToggleStorePickupCommand;
        IMvxCommand _ToggleSameDayDeliveryCommand;

        /// <summary>
        /// One-shot flags read by the announcement step at the end of a load that returns results;
        /// each is reset once its branch runs.
        /// </summary>
        bool _isSort = false;
        private bool? _isSameDayDelivery = null;
        private bool? _isInStorePickup = null;
        /// <summary>
        /// Prefix for the default announcement, set to "Applied Filter, " after a filter result and
        /// emptied once it has been spoken.
        /// </summary>
        private string _filterDoneText = "";

        Coordinates _currentLocation;
        /// <summary>
        /// Store reported by the most recent listing response, overwritten on every response,
        /// including with null.
        /// </summary>
        Store _preferredStoreFromResponse;

        /// <summary>
        /// Each header cell is a single instance, so each load can check whether it is already in
        /// the list before inserting it.
        /// </summary>
        private readonly ProductListFilterSortCellViewModel _sortCellViewModel;
        /// <summary>
        /// Created by the first load that returns results; whether it is the same-day subtype
        /// depends on that response's ShowSameDayFilter, and later responses do not replace it.
        /// </summary>
        InStorePickupFilterCellViewModel _inStoreFilterViewModel;
        string _viewTitle;
        IMvxCommand _sortByCommand;
        IMvxCommand _filterCommand;
        IMvxCommand _showSearchCommand;

        private const string _findStoreLinkButtonText = "Find a Store";

        /// <summary>
        /// The sort cell is built with the cached sort and filter commands, and its title starts at
        /// zero applied filters before any data arrives.
        /// </summary>
        public ProductListViewModel(IAggregatedServices services, [System.Runtime.CompilerServices.CallerMemberName] string caller = null, [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0) : base(services)
        {
            _sortCellViewModel = new ProductListFilterSortCellViewModel(SortByCommand, FilterCommand);
            _sortCellViewModel.FilterTitle = $"+ {StringExtensions.ToTitleCase(Localization.filters)} (0)";
            _sortCellViewModel.NumberOfFiltersApplied = 0;
            CanLoadMoreItems = true;

            _LocationService = services.LocationService;
            _LoggerService = services.Logger;

            // Keeps the store button text and the pickup filter in step when the chosen store
            // changes elsewhere in the app.
            SubscribeForMessage<MyStoreStoreMessage>(OnMyStoreChanged);
        }

        /// <summary>
        /// Stores the parameter and starts the first load; the returned task is already complete,
        /// so Init does not wait for products.
        /// </summary>
        protected override Task Init(FilterParameter parameter)
        {
            _filterParameter = parameter;

            RefreshView(_filterParameter);

            return Task.FromResult(0);
        }

        /// <summary>
        /// Title by type: category title, barcode or query wrapped in quotes, or the lowercased
        /// query for WholeHeartedSearch; for example, a search for dog food gives a title of "dog
        /// food" including the quotes. When OnInitGetFilterDataAndRequestProducts is set, the title
        /// is taken from the viewTitle key of the parameter dictionary instead, so that key must be
        /// present.
        /// </summary>
        private void RefreshView(FilterParameter parameter)
        {
            switch (parameter.FilterParameterType)
            {
                case FilterParameterType.Category:
                    ViewTitle = parameter.Category?.Title ?? string.Empty;
                    break;
                case FilterParameterType.Barcode:
                    ViewTitle = $"\"{(parameter.Barcode ?? string.Empty)}\"";
                    break;
                case FilterParameterType.Search:
                    ViewTitle = $"\"{(parameter.Query ?? string.Empty)}\"";
                    break;
                case FilterParameterType.WholeHeartedSearch:
                    ViewTitle = parameter.Query.ToLower();
                    break;
            }

            if (parameter.OnInitGetFilterDataAndRequestProducts)
                ViewTitle = parameter.FilterAndRequestParameters["viewTitle"];

            ViewTitle.ToTitleCase();

            // The counter is reset before the list is replaced on the main thread, where a reset
            // load is started without being awaited.
            _itemsFound = 0;
            InvokeOnMainThread(() =>
            {
                ListItems = new MvxObservableCollection<BaseCellViewModel>();
                LoadProductListingAsync(true);
            });

            // Logging runs on a background task so it does not hold up the view.
            Task.Run(() =>
            {
                _LoggerService.LogDebugEvent("Load_ProductListViewModel", $"FilterParmHasValue={_filterParameter != null},Category={_filterParameter?.Category.Title},Caller{{Path:{_filterParameter?.CallerViewModel},Member:{_filterParameter?.CalledFrom},LineNo:{_filterParameter?.CallerLineNumber}}}");
            });
        }

        private bool _ignoreLastStorePickupValueChange = false;
        private bool _ignoreLastSameDayPickupValueChange = false;

        /// <summary>
        /// The work is posted to the main thread, and the completion source lets callers await it.
        /// A call made while another load is running returns a completed task at once and does
        /// nothing, so a reset requested mid-load is dropped. With reset the offset goes back to
        /// page 1 and the list is rebuilt; without it the next page is appended.
        /// </summary>
        Task LoadProductListingAsync(bool reset, bool revertStorePickupToggleOnFailure = false)
        {
            var tcs = new TaskCompletionSource<bool>();
            if (_isLoading) return Task.Delay(0);
            _isLoading = true;

            InvokeOnMainThread(async () =>
            {
                try
                {
                    EventTimingService.StartTimingEvent("Product Listing View Model Load");

                    // Stops paging once the found count reaches the server total. For example,
                    // with 40 of 40 found, a non-reset call clears CanLoadMoreItems and returns
                    // without a request. When no results are stored yet the comparison is false
                    // and the request proceeds.
                    if (!reset && _itemsFound > 0 && _itemsFound >= _filterParameter.SearchResults?.TotalNumber)
                    {
                        CanLoadMoreItems = false;
                        tcs.TrySetResult(true);
                        return;
                    }

                    // The onApiError argument is supplied only when the caller asked for the
                    // pickup switch to be reverted on failure.
                    await GetFromApi(async () =>
                    {
                        // This is the same object as _filterParameter, not a copy, so the offset
                        // and query written here are seen by later loads.
                        var filterParameter = _filterParameter;
                        if (reset) filterParameter.Offset = 1;

                        // The location is fetched once and reused for every later load of this
                        // view model.
                        if (_currentLocation == null)
                            _currentLocation = await LocationService.GetCurrentLocationAsync(false, true);

                        // Pre-pass for entry points that arrive with a filter name and value. A
                        // first listing request fetches the available filters. The filter whose
                        // title matches filterTitle and its bucket matching filterValue, both
                        // compared after ToLower, then become the only selected filter before the
                        // main request. The dictionary must hold the filterTitle and filterValue
                        // keys.
                        if (filterParameter.OnInitGetFilterDataAndRequestProducts)
                        {
                            ProductListingSearchResponse productReponse = await ProductService.GetProductListingAsync(_filterParameter, null, PreferredStoreId, PickupStoreId, _currentLocation);
                            filterParameter.SearchResults = productReponse;
                            UpdatePreferredStoreFromResponse(productReponse.StoreInfo);

                            var nameFromVM = filterParameter.FilterAndRequestParameters["filterTitle"];
                            var catFilter = filterParameter.SearchResults.Filters.Where(c => c.Title.ToLower().Equals(nameFromVM.ToLower())).FirstOrDefault();

                            var valueFromVM = filterParameter.FilterAndRequestParameters["filterValue"];
                            if (catFilter != null)
                            {
                                var catBucket = catFilter.Buckets.Where(b => b.Title.ToLower().Equals(valueFromVM.ToLower())).FirstOrDefault();

                                if (catBucket != null)
                                    filterParameter.SelectedFilters = new List<KeyValuePair<CategoryFilter, CategoryBucket>>() { new KeyValuePair<CategoryFilter, CategoryBucket>(catFilter, catBucket) };

                                // The header count is refreshed whenever the filter title matched,
                                // even if no bucket matched and the previous selection stays in
                                // place.
                                _sortCellViewModel.FilterTitle = $"+ {StringExtensions.ToTitleCase(Localization.filters)} ({filterParameter?.SelectedFilters?.Count() ?? 0})";
                                _sortCellViewModel.NumberOfFiltersApplied = filterParameter?.SelectedFilters?.Count() ?? 0;
                            }
                        }

                        // A fixed label is passed to the service only when the user has no
                        // purchases in this category; otherwise null is passed.
                        var completeCareNoPurchasesInCategory = filterParameter.CompleteCareUserHasNoPurchasesInCategory ? "Complete Care Empty Category" : null;

                        ProductListingSearchResponse response;

                        // Categories whose id contains "brand:" are searched by their title, which
                        // is also written back to Query; other categories use the listing call.
                        // Barcodes are searched by barcode text, and every other type is searched
                        // by Query.
                        if (filterParameter.FilterParameterType == FilterParameterType.Category)
                        {
                            if (filterParameter.Category.Id.Contains("brand:"))
                            {
                                var queryFromCal = filterParameter.Category.Title.ToString();
                                filterParameter.Query = queryFromCal;
                                response = await ProductService.SearchAsync(filterParameter.Query, filterParameter, completeCareNoPurchasesInCategory, PreferredStoreId, PickupStoreId, _currentLocation);
                            }

                            else
                                response = await ProductService.GetProductListingAsync(filterParameter, completeCareNoPurchasesInCategory, PreferredStoreId, PickupStoreId, _currentLocation);
                        }
                        else if (filterParameter.FilterParameterType == FilterParameterType.Barcode)
                            response = await ProductService.SearchAsync(filterParameter.Barcode, filterParameter, completeCareNoPurchasesInCategory, PreferredStoreId, PickupStoreId, _currentLocation);
                        else
                            response = await ProductService.SearchAsync(filterParameter.Query, filterParameter, completeCareNoPurchasesInCategory, PreferredStoreId, PickupStoreId, _currentLocation);

                        // Refreshes the fallback store and may copy pickup flags into the saved
                        // store.
                        UpdatePreferredStoreFromResponse(response.StoreInfo);

                        // When the response has no result list, nothing below runs and the visible
                        // list stays as it was.
                        if (response.Results != null)
                        {
                            // On reset the old cells and the count are cleared in place before the
                            // new list is assembled.
                            if (reset)
                            {
                                ListItems.Clear();
                                _itemsFound = 0;
                                _filterParameter.Offset = 1;
                            }

                            if (_inStoreFilterViewModel == null)
                            {
                                _inStoreFilterViewModel = response.ShowSameDayFilter ? new InStorePickupAndSameDayDeliveryFilterCellViewModel(FindStoreCommand, ToggleStorePickupCommand, ToggleSameDayDeliveryCommand, response.StoreInfo?.Title) : new InStorePickupFilterCellViewModel(FindStoreCommand, ToggleStorePickupCommand, "");
                            }

                            // add filter cells first
                            if (!ListItems.Contains(_inStoreFilterViewModel))
                            {
                                // Position 0 holds the pickup filter cell and position 1 the sort
                                // cell; after a reset has cleared the list, both are inserted back
                                // at the top.
                                ListItems.Insert(0, _inStoreFilterViewModel);
                            }

                            if (!ListItems.Contains(_sortCellViewModel))
                            {
                                ListItems.Insert(1, _sortCellViewModel);
                            }

                            // The page is assembled in a fresh copy of the current cells, and the
                            // bound ListItems is swapped in one assignment near the end.
                            var newItems = new MvxObservableCollection<BaseCellViewModel>(ListItems);

                            if (response.Offers != null)
                            {
                                // An offer of category type with a category id triggers a category
                                // lookup first; offers for which GetOfferAction returns no action
                                // add no cell.
                                foreach (var item in response.Offers)
                                {
                                    Category category = null;

                                    if (item?.ActionType == OfferAction.CATEGORY && !string.IsNullOrEmpty(item?.CategoryId))
                                        category = await ProductService.GetCategoryAsync(item.CategoryId);

                                    Action offerAction = GetOfferAction(item, true, "Product Listing Page", category);
                                    if (offerAction != null)
                                        newItems.Add(new NavigatingImageCellViewModel(item.ImageUrl, new MvxCommand(offerAction), "Get started to take the guesswork out of your dog's unique nutrition needs by trying our new Right Food Finder"));
                                }
                            }

                            // WholeHeartedSearch gets a fixed navigating image cell; a plain
                            // Search gets a banner only when ShopImageUrl is set.
                            if (filterParameter.FilterParameterType == FilterParameterType.WholeHeartedSearch)
                            {
                                newItems.Add(new NavigatingImageCellViewModel(ImageStrings.img_landing_WholeHearted, new MvxAsyncCommand(NavigateWholeHearted), "Shop now whole hearted grain free food products"));
                            }
                            else if (filterParameter.FilterParameterType == FilterParameterType.Search && filterParameter.ShopImageUrl != null)
                            {
                                newItems.Add(new BannerImageCellViewModel(filterParameter.ShopImageUrl));
                            }

                            _filterParameter.SearchResults = response;
                            // A page with no results makes LoadMoreItemsAsync stop requesting
                            // further pages.
                            _keepLoading = response.Results.Count() > 0;

                            // Removes the previous page's load-more cell so it does not sit
                            // between the old and new products; only the first such cell found is
                            // removed.
                            var loadingCells = newItems.OfType<LoadMoreCellViewModel>();
                            if (loadingCells != null
                                && loadingCells.Any())
                            {
                                var lastLoadingCell = loadingCells.FirstOrDefault();
                                newItems.Remove(lastLoadingCell);
                            }

                            foreach (var resultItem in response.Results)
                            {
                                // Each product cell gets a setup holding the product id and the
                                // complete-care values copied from the shared parameter.
                                var detailSetup = new ProductDetailSetup()
                                {
                                    Id = resultItem.Id,
                                    ShownFromCart = false,
                                    IsFromCompleteCare = _filterParameter.IsFromCompleteCare,
                                    CompleteCareIsFromCategoryWithNoPurchases = _filterParameter.CompleteCareUserHasNoPurchasesInCategory,
                                    CompleteCareShopCategoryName = _filterParameter.CompleteCareShopCategoryName
                                };
                                newItems.Add(new ProductCellViewModel(detailSetup, resultItem));
                            }

                            // _itemsFound counts only products, while the load-more check compares
                            // the whole cell count, headers and offer or banner cells included,
                            // against TotalNumber. For example, with two header cells and 20
                            // products on page one and a total of 50, 22 is below 50, so a
                            // load-more cell is added.
                            _itemsFound += response.Results.Count;
                            if (newItems.Count() < response.TotalNumber)
                            {
                                newItems.Add(new LoadMoreCellViewModel());
                            }

                            _sortCellViewModel.ResultCount = $"{response.TotalNumber} {StringExtensions.ToTitleCase(Localization.results)}";

                            // Advances one page per load that returns results; a reset has already
                            // put it back to 1, so the first page leaves it at 2.
                            _filterParameter.Offset = _filterParameter.Offset + 1;

                            // SetFilterStoreText is async void and is not awaited, so the store
                            // button text can change after the list swap.
                            SetFilterStoreText();
                            SetSortText();
                            ListItems = newItems;
                            // The load's task completes here, before the announcements, and those
                            // are started without being awaited.
                            tcs.TrySetResult(true);

                            // Announcement section starts here
                            if (_isSort)
                            {
                                // Only the first matching case is announced per load, in the order
                                // sort, same-day, pickup, then the default result count, and each
                                // case uses its own delay.
                                AnnounanceStateAccessibilityText("Products got sorted successfully", 1500, 0);

                                _isSort = false;
                            }

                            else if (_isSameDayDelivery != null && _isSameDayDelivery == true)
                            {
                                // This branch casts the filter cell to the same-day subtype, which
                                // holds only when the first response that created the cell had
                                // ShowSameDayFilter set.
                                if (response != null)
                                {
                                    ((InStorePickupAndSameDayDeliveryFilterCellViewModel)_inStoreFilterViewModel).UpdateSameDayDeliveryAccessibilityTexts("");

                                    AnnounanceStateAccessibilityText($" found {response.TotalNumber} results", 100, 0);
                                }

                                _isSameDayDelivery = null;
                            }

                            else if (_isInStorePickup != null && _isInStorePickup == true)
                            {
                                if (response != null)
                                {
                                    _inStoreFilterViewModel.UpdateInStorePickupAccessibilityTexts("");

                                    AnnounanceStateAccessibilityText($" found {response.TotalNumber} results", 100, 0);
                                }

                                _isInStorePickup = null;
                            }

                            else
                            {
                                if (response != null)
                                {
                                    // Default announcement; after a filter result it reads, for
                                    // example, "Applied Filter, found 12 results", and then the
                                    // prefix is emptied.
                                    AnnounanceStateAccessibilityText($"{_filterDoneText}found {response.TotalNumber} results", 1700, 0);

                                    _filterDoneText = "";
                                }
                            }

                            // Announcement section ends here
                        }
                    }, onApiError: revertStorePickupToggleOnFailure ? new Action(() =>
                        {
                            // Used only for toggle-triggered loads. It flips the pickup switch
                            // back and first sets the ignore flag, so if that flip runs the toggle
                            // command, DoToggleStorePickupAsync returns without loading again.
                            _ignoreLastStorePickupValueChange = true;
                            _inStoreFilterViewModel.IsInStoreOnly = !_inStoreFilterViewModel.IsInStoreOnly;
                        })
                        : null);
                }
                finally
                {
                    // Timing stops, the loading guard is released and the returned task completes
                    // even when the work threw; TrySetResult makes a second completion harmless.
                    EventTimingService.StopTimingEvent("Product Listing View Model Load");
                    _isLoading = false;
                    tcs.TrySetResult(true);
                }
            });

            return tcs.Task;
        }

        /// <summary>
        /// Always replaces the fallback store with the response's store. When the saved store has
        /// the same id but any of the three pickup or curbside flags differ, those flags are copied
        /// into the saved store and it is assigned back to Settings.SavedStore. For example, a
        /// saved store with BopusEnabled true and a response with false ends up false.
        /// </summary>
        void UpdatePreferredStoreFromResponse(Store responseStore)
        {
            _preferredStoreFromResponse = responseStore;

            if (responseStore != null && Settings.SavedStore != null && Settings.SavedStore.Id == responseStore.Id)
            {
                if (Settings.SavedStore.BopusCapable != responseStore.BopusCapable || Settings.SavedStore.BopusEnabled != responseStore.BopusEnabled || Settings.SavedStore.CurbsideEnabled != responseStore.CurbsideEnabled)
                {
                    var updatedSavedStore = Settings.SavedStore;
                    updatedSavedStore.BopusCapable = responseStore.BopusCapable;
                    updatedSavedStore.BopusEnabled = responseStore.BopusEnabled;
                    updatedSavedStore.CurbsideEnabled = responseStore.CurbsideEnabled;
                    Settings.SavedStore = updatedSavedStore;
                }
            }
        }

        /// <summary>
        /// Opens a fixed content page through a presentation hint rather than a view model
        /// navigation.
        /// </summary>
        Task NavigateWholeHearted()
        {
            var urlPresentationHint = new OpenUrlPresentationHint("https://www.store.example/content/pet-services/wholehearted.html", false);
            return NavigationService.ChangePresentation(urlPresentationHint);
        }

        /// <summary>
        /// Returns at once when the filter cell does not exist yet. The button shows the best
        /// display name for the response store, with "Find a Store" passed as the fallback text.
        /// The accessibility label changes to the selected-store wording once either a preferred or
        /// pickup store id exists.
        /// </summary>
        private async void SetFilterStoreText()
        {
            if (_inStoreFilterViewModel == null)
            {
                return;
            }

            var displayName = await EngagementService.GetBestStoreDisplayNameAsync(_preferredStoreFromResponse, false, _findStoreLinkButtonText);
            _inStoreFilterViewModel.StoreBtnText = displayName;

            if (string.IsNullOrEmpty(PreferredStoreId) && string.IsNullOrEmpty(PickupStoreId))
            {
                _inStoreFilterViewModel.StoreLinkAccessibilityLabel = $"Store pickup filter. {displayName}. Click to change settings.";
            }
            else
            {
                _inStoreFilterViewModel.StoreLinkAccessibilityLabel = $"Store pickup filter. Selected store: {displayName}. Click to change store.";
            }
        }

        void SetSortText()
        {
            // The parameter's sort title wins; the static data's "most popular" entry is used when
            // that title is empty, and an empty string when neither is available. Sort itself must
            // be set.
            var sortInfo = SolvonixStaticDataService.StaticData?.GetSortByTitle("most popular");
            string sortText = sortInfo?.Text;

            if (!String.IsNullOrEmpty(_filterParameter.Sort.Title))
            {
                sortText = _filterParameter.Sort.Title;
            }

            _sortCellViewModel.SortText = sortText ?? "";
        }

        public override bool HandleSelection => true;

        /// <summary>
        /// Empty when static data or its sort list is missing, so the action sheet then offers only
        /// Cancel.
        /// </summary>
        IEnumerable<string> GetSortOptions()
            => SolvonixStaticDataService.StaticData?.ListOfSorts?.Select(s => s.Text) ?? new List<string>();

        /// <summary>
        /// Each sort choice runs on a background task, sets _isSort so the next load announces the
        /// sort, and applies the selection, which starts a reset load.
        /// </summary>
        private void DoSort()
        {
            var sortOptions = GetSortOptions();

            var config = new ActionSheetConfig();
            config.Title = Localization.sort_by.ToTitleCase();
            // Cancel also goes through ApplySortSelection, which returns at once for the Cancel
            // text.
            config.SetCancel(Localization.Cancel, () => Task.Run(async () =>
            {
                await ApplySortSelection(Localization.Cancel);
            }), null);

            foreach (var sort in sortOptions)
            {
                config.Add(sort, () => Task.Run(async () =>
                {
                    _isSort = true;
                    await ApplySortSelection(sort);
                }), null);
            }
            UserDialogs.ActionSheet(config);
        }

        /// <summary>
        /// Waits, speaks the text through the platform service, then waits again; callers here do
        /// not await it, so the delays only postpone the announcement.
        /// </summary>
        private async Task<bool> AnnounanceStateAccessibilityText(string text, int startTimeDelay = 0, int endTimeDelay = 0)
        {
            if (startTimeDelay > 0)
                await Task.Delay(startTimeDelay);

            PlatformService.AccessibilityAnnouncement(text);

            if (endTimeDelay > 0)
                await Task.Delay(endTimeDelay);

            return true;
        }

        /// <summary>
        /// Empty or Cancel selections do nothing. Otherwise the display text is looked up in static
        /// data and stored as a bucket with the sort's Id as Value and its Text as Title, then the
        /// list reloads from page 1. The lookup must find the title, because sort is dereferenced
        /// without a check.
        /// </summary>
        Task ApplySortSelection(string selected)
        {
            if (string.IsNullOrEmpty(selected) || selected.Equals(Localization.Cancel, StringComparison.Ordinal))
            {
                return Task.Delay(0);
            }

            var sort = SolvonixStaticDataService.StaticData?.GetSortByTitle(selected);
            _filterParameter.Sort = new CategoryBucket() { Value = sort.Id, Title = sort.Text };

            return LoadProductListingAsync(true);
        }

        /// <summary>
        /// Tag of the subscription to filter results, kept so the subscription can be removed when
        /// the result arrives.
        /// </summary>
        string _productFilterSubTag;

        /// <summary>
        /// Subscribes before navigating so that the filter screen's result message is received,
        /// then passes the current parameter to that screen.
        /// </summary>
        Task DoFilter()
        {
            _productFilterSubTag = SubscribeForMessage<ProductFilterMessage>(OnFilterSearchResultReceived, true);

            return NavigationService.Navigate<FilterParameter>(typeof(ProductFilterViewModel), _filterParameter);
        }
        /// <summary>
        /// Drops the subscription so the next filter visit subscribes afresh, replaces the shared
        /// parameter with the returned one, sets the announcement prefix and starts a reset load
        /// without awaiting it. The header count then comes from the new selection; for example,
        /// three selected filters give a title ending in "(3)".
        /// </summary>
        private void OnFilterSearchResultReceived(ProductFilterMessage obj)
        {
            UnsubscribeFromMessage(_productFilterSubTag);
            _productFilterSubTag = null;

            _filterParameter = obj.Parameter;

            _filterDoneText = "Applied Filter, ";
            LoadProductListingAsync(true);

            _sortCellViewModel.FilterTitle = $"+ {StringExtensions.ToTitleCase(Localization.filters)} ({obj.Parameter.SelectedFilters?.Count ?? 0})";
            _sortCellViewModel.NumberOfFiltersApplied = obj.Parameter.SelectedFilters?.Count ?? 0;
        }

        /// <summary>
        /// Asks for the next page while pages keep returning results, and treats the request as a
        /// reset only when nothing has been found yet.
        /// </summary>
        public Task LoadMoreItemsAsync()
        {
            if (_keepLoading)
                return LoadProductListingAsync(_itemsFound == 0);
            else
                return Task.Delay(0);
        }

        /// <summary>
        /// Pull-to-refresh always starts again from page 1.
        /// </summary>
        protected override Task ReloadDataAsync() => LoadProductListingAsync(true);

        /// <summary>
        /// Opens search prefilled with Parameter.EnteredQuery, and does nothing when Parameter is
        /// null.
        /// </summary>
        Task DoShowSearch()
        {
            if (Parameter != null)
                return NavigationService.Navigate<SearchParameter>(typeof(SearchViewModel), new SearchParameter() { Query = Parameter.EnteredQuery  });

            return Task.CompletedTask;
        }

        /// <summary>
        /// With no saved or response store, opens the store locator; otherwise opens that store's
        /// details with the change-store option shown.
        /// </summary>
        Task DoFindOrViewStore()
        {
            if (PreferredStore == null)
            {
                return NavigationService.Navigate<StoreLocatorViewModel>();
            }
            else
            {
                return NavigationService.Navigate<StoreDetailViewModel, StoreDetailParameter>(
                    new StoreDetailParameter
                    {
                        Store = PreferredStore,
                        ChangeStoreVisible = true
                    });
            }
        }

        /// <summary>
        /// Reads the switch's new value from the cell, after first consuming an ignore flag left by
        /// a programmatic flip. The local ends true only when the switch was turned on and the
        /// store failed the check; then no load runs. Turning the switch off, or on at an eligible
        /// store, updates the accessibility text, sets the announcement flag and reloads from page
        /// 1 with revert on failure.
        /// </summary>
        async Task DoToggleStorePickupAsync()
        {
            if (_ignoreLastStorePickupValueChange)
            {
                _ignoreLastStorePickupValueChange = false;
                return;
            }

            var newIsInStoreOnly = _inStoreFilterViewModel.IsInStoreOnly;
            if (newIsInStoreOnly)
            {
                // Passing false for the reload option makes the check set the ignore flag before
                // turning the switch off, so that flip does not start its own load.
                newIsInStoreOnly = !(await CheckStorePickupEligibility(showAlertIfIneligible: true, reloadDataIfToggleOffStorePickup: false));
            }

            if (newIsInStoreOnly)
            {
                return;
            }

            // Accessibility text update for the In store pickup filter
            _inStoreFilterViewModel.UpdateInStorePickupAccessibilityTexts(_inStoreFilterViewModel.IsInStoreOnly ? "Checked" : "Unchecked");

            _isInStorePickup = true;

            await LoadProductListingAsync(true, revertStorePickupToggleOnFailure: true);
        }

        /// <summary>
        /// Copies the same-day switch into the request, updates its accessibility text, sets the
        /// announcement flag and reloads from page 1. The cell must be the same-day subtype for the
        /// casts to succeed.
        /// </summary>
        Task DoToggleSameDayDeliveryAsync()
        {
            _filterParameter.SameDayDeliveryFilter = ((InStorePickupAndSameDayDeliveryFilterCellViewModel)_inStoreFilterViewModel).IsSameDayDeliveryOnly;

            // Accessibility text update for the Same day delivery filter
            ((InStorePickupAndSameDayDeliveryFilterCellViewModel)_inStoreFilterViewModel).UpdateSameDayDeliveryAccessibilityTexts(((InStorePickupAndSameDayDeliveryFilterCellViewModel)_inStoreFilterViewModel).IsSameDayDeliveryOnly ? "Checked" : "Unchecked");

            _isSameDayDelivery = true;

            return LoadProductListingAsync(true, revertStorePickupToggleOnFailure: true);
        }

        /// <summary>
        /// Refreshes the button text, then, only if pickup filtering is on, checks the new store
        /// without an alert. An eligible store triggers a reload so that the new store id is used.
        /// An ineligible one has the switch turned off with the ignore flag cleared, so if that
        /// flip runs the toggle command, the command does the reload.
        /// </summary>
        private async void OnMyStoreChanged(MyStoreStoreMessage obj)
        {
            SetFilterStoreText();

            if (_inStoreFilterViewModel?.IsInStoreOnly == true
                && await CheckStorePickupEligibility(showAlertIfIneligible: false, toggleOffStorePickupIfIneligible: true, reloadDataIfToggleOffStorePickup: true))
            {
                await LoadProductListingAsync(true, revertStorePickupToggleOnFailure: true);
            }
        }

        /// <summary>
        /// Checks the preferred store in order: none chosen, BopusCapable false, then BopusEnabled
        /// false, and keeps the first failing reason. Returns true at once when eligible. Otherwise
        /// it can show the reason in an alert and can turn the pickup switch off, setting the
        /// ignore flag to the inverse of reloadDataIfToggleOffStorePickup; it then returns false.
        /// </summary>
        async Task<bool> CheckStorePickupEligibility(bool showAlertIfIneligible = true, bool toggleOffStorePickupIfIneligible = true, bool reloadDataIfToggleOffStorePickup = true)
        {
            bool isBopusEligible = true;
            string bopusIneligibilityReason = null;
            string bopusIneligibilityReasonTitle = null;

            if (PreferredStore == null)
            {
                isBopusEligible = false;
                bopusIneligibilityReasonTitle = "Store Pickup";
                bopusIneligibilityReason = $"You'll need to choose a store before filtering by pickup availability.{Environment.NewLine}{Environment.NewLine}To do so, tap \"Find a Store\".";
            }
            else if (!PreferredStore.BopusCapable)
            {
                isBopusEligible = false;
                bopusIneligibilityReasonTitle = "Not Available";
                // The message names the store by the button text currently shown on the filter
                // cell.
                bopusIneligibilityReason = $"{_inStoreFilterViewModel.StoreBtnText} does not support store pickup.{Environment.NewLine}{Environment.NewLine}If you require store pickup, please select a new location by tapping the store name.";
            }
            else if (!PreferredStore.BopusEnabled)
            {
                isBopusEligible = false;
                bopusIneligibilityReasonTitle = "Temporarily Unavailable";
                bopusIneligibilityReason = $"Pickup service is currently unavailable at {_inStoreFilterViewModel.StoreBtnText}.{Environment.NewLine}{Environment.NewLine}If you still require store pickup, please select a new location by tapping the store name.";
            }

            if (isBopusEligible)
            {
                return true;
            }

            if (showAlertIfIneligible)
            {
                // The busy state is lifted while the alert is open and restored through
                // ForceBusyIfPreviouslyWasBusy once the alert closes.
                ForceNotBusy();
                await UserDialogs.AlertAsync(bopusIneligibilityReason, bopusIneligibilityReasonTitle);
                ForceBusyIfPreviouslyWasBusy();
            }

            if (toggleOffStorePickupIfIneligible)
            {
                _ignoreLastStorePickupValueChange = !reloadDataIfToggleOffStorePickup;
                _inStoreFilterViewModel.IsInStoreOnly = false;
            }

            return false;
        }
    }
}
