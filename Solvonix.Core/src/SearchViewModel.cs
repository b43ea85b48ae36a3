/*
 * Runs the search screen. It shows recent search terms, or, once at least two characters are
 * typed, suggestions grouped into categories, brands and keywords. A typed query, a selected cell
 * or a barcode becomes a FilterParameter, which the search service runs before the redirect helper
 * picks the next screen. Each change of SearchQuery starts a suggestion refresh; _updatingTask
 * keeps these to one at a time, and _currentSearch stops typed searches from overlapping. The
 * recent list reloads whenever a SearchTermStoreMessage arrives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using ZXing.Mobile;

namespace Solvonix.Core
{
    public class SearchViewModel : BaseGroupedListViewModel<SearchParameter>, IMultipleSubscribers
    {
        private readonly ISearchService _searchService;

        /// <summary>
        /// The header cells are created once and reused on every rebuild, so ItemSelectedAsync can
        /// recognise the recent header by reference.
        /// </summary>
        private readonly SectionHeaderCellViewModel _keywordsHeaderKey = new SearchSuggestionHeaderCellViewModel(
            Resources.Localization.strings.Keywords);

        private readonly SectionHeaderCellViewModel _categoriesHeaderKey = new SearchSuggestionHeaderCellViewModel(
            Resources.Localization.strings.Categories);

        private readonly SectionHeaderCellViewModel _brandsHeaderKey = new SearchSuggestionHeaderCellViewModel(
            Resources.Localization.strings.Brands);

        /// <summary>
        /// Built in the constructor rather than inline, because its Clear button needs the instance
        /// method ClearSearchHistoryAsync, which a field initializer cannot reference.
        /// </summary>
        private readonly SectionHeaderCellViewModel _recentHeaderKey;

        private readonly IPlatformService _platformService;

        public SearchViewModel(IAggregatedServices aggregatedServices, ISearchService searchService,
            IPlatformService platformService) : base(aggregatedServices)
        {
            ViewTitle = Resources.Localization.strings.search.ToTitleCase();
            _platformService = platformService;
            _searchService = searchService;
            // Any change to the stored terms replaces ListItems with the recent list, even while
            // suggestions are showing.
            SubscribeForMessage<SearchTermStoreMessage>(RecentSearchChanged);
            _recentHeaderKey = new SearchSuggestionHeaderCellViewModel(Resources.Localization.strings.Recent,
                ClearSearchHistoryAsync, Resources.Localization.strings.Clear, Colors.Red);
        }
                
        private ZXing.Mobile.MobileBarcodeScanner _scanner;
        
        private IMvxCommand _scanBarcodeCommand;

        public IMvxCommand ScanBarcodeCommand => _scanBarcodeCommand ??
                                                 (_scanBarcodeCommand = new MvxAsyncCommand(DoScanBarcodeAsync));

        private IMvxCommand _searchCommand;

        public IMvxCommand SearchCommand => _searchCommand ??
                                            (_searchCommand = new MvxAsyncCommand<string>(DoSearchAsync));

        private string _searchQuery;
        
        public string SearchQuery
        {
            get { return _searchQuery; }
            set
            {
                SetProperty(ref _searchQuery, value);
                // Each keystroke asks for a refresh without awaiting it, and the returned task is
                // dropped.
                DoUpdateSearchSuggestionsAsync(value);
            }
        }

        /// <summary>
        /// _currentSearch is the pending typed search and is cleared once its response arrives;
        /// _updatingTask is the running suggestion refresh.
        /// </summary>
        private Task _currentSearch;
        private Task _updatingTask;
        
        protected override Task Init(SearchParameter parameter)
        {
            // Setting SearchQuery here already starts a refresh through its setter.
            if (!string.IsNullOrEmpty(parameter?.Query))
            {
                SearchQuery = parameter.Query;
            }

            if (string.IsNullOrEmpty(SearchQuery))
            {
	            // This is not awaited, so Init completes at once and the list fills in when the
	            // terms arrive.
	            LoadRecentSearchTermsAsync();
            }
            else
            {
                // This second request usually finds the refresh started by the setter still
                // running and returns that same task, so the query is not loaded twice.
                DoUpdateSearchSuggestionsAsync(SearchQuery);
            }

            return Task.FromResult(0);
        }

	    private void RecentSearchChanged(SearchTermStoreMessage obj)
	    {
		    LoadRecentSearchTermsAsync();
	    }

	    private async Task ClearSearchHistoryAsync()
		{
			await GetFromApi(async () =>
			{
				await _searchService.ClearRecentSearchs();
			});
		}

        /// <summary>
        /// Rebuilds the list as a single group of recent terms. With no terms the group gets a null
        /// header, so the Recent header and its Clear action are left out.
        /// </summary>
        private async Task LoadRecentSearchTermsAsync()
        {
            var list = new MvxObservableCollection<CellGrouping>();


            var recentSearchTerms = await _searchService.GetRecentSearchTermsAsync();
            var grouping =
                new CellGrouping(
                    recentSearchTerms.Any()
                        ? _recentHeaderKey
                        : null, new List<BaseCellViewModel>());


			var index = 1;
			var total = recentSearchTerms.Count;
            var searchSuggestionCellViewModels = new List<SearchSuggestionCellViewModel>();
            foreach (var searchTerm in recentSearchTerms)
            {
				// Numbering starts at one; for example, three terms give "milk, 1 out of 3 list
				// items" for the first.
				searchSuggestionCellViewModels.Add(new SearchSuggestionCellViewModel(searchTerm)
				{
					AccessibilityText = $"{searchTerm.Text}, {index++} out of {total} list items"
				});
			}

            grouping.AddRange(searchSuggestionCellViewModels);
            list.Add(grouping);
            ListItems = list;
        }

        /// <summary>
        /// Counts the cells in every group and announces the total, and says nothing when the list
        /// is empty. In this class it is called only with the default, which is search results with
        /// no delay.
        /// </summary>
        void SetAcessibilityListItemText(bool areSearchResults = true)
        {
            int totalItems = 0;
            if (ListItems != null)
            {
                foreach (var item in ListItems)
                {
                    var itemCount = item.Count();
                    totalItems += itemCount;
                }
            }

            if (totalItems > 0)
            {
                // Recent items would wait 1250 ms after the announcement; search results do not
                // wait.
                this.AnnounanceAccessibilityText($"{(areSearchResults ? "Search Result" : "Recent search items")} , {totalItems} items found", areSearchResults?0:1250);
            }
        }

        /// <summary>
        /// Speaks the text first; any delay only holds back the returned task, which no caller here
        /// awaits.
        /// </summary>
        async Task<bool> AnnounanceAccessibilityText(string text, int timeDelay = 0)
        {
            PlatformService.AccessibilityAnnouncement(text);

            if (timeDelay > 0)
            {
                await Task.Delay(timeDelay);
            }

            return true;
        }

        private Task DoUpdateSearchSuggestionsAsync(string query)
        {
            // Only one update runs at a time. A query typed while one is running is loaded after
            // it finishes, so the list ends on the latest query.
            if (_updatingTask?.IsCompleted ?? true)
            {
                _updatingTask = UpdateUntilCurrentAsync(query);
            }

            return _updatingTask;
        }

        /// <summary>
        /// Repeats until the query it loaded matches the current one. For example, typing "ca"
        /// starts a load, and "cat" arrives meanwhile and receives the running task. After "ca"
        /// finishes, the loop sees "cat" and loads it, then stops.
        /// </summary>
        private async Task UpdateUntilCurrentAsync(string query)
        {
            await _doUpdateSearchSuggestionsAsync(query);
            while (query != _searchQuery)
            {
                query = _searchQuery;
                await _doUpdateSearchSuggestionsAsync(query);
            }
        }

        private async Task _doUpdateSearchSuggestionsAsync(string query)
        {
            // Blank or one-character queries such as "a" show recent terms; "ab" fetches
            // suggestions.
            if (string.IsNullOrWhiteSpace(query) || query.Length < 2)
            {
                await LoadRecentSearchTermsAsync();
            }
            else
            {
                try
                {
                    var list = new MvxObservableCollection<CellGrouping>();
                    var response = await ProductService.GetSearchSuggestionResponseAsync(query);
                    var brandSuggestions = response.BrandSuggestions;
                    var categorySuggestions = response.CategorySuggestions;
                    var keywordSuggestions = response.KeywordSuggestions;

                    // totalCount covers all three groups, so the numbering runs across the whole
                    // list.
                    var totalCount = 0;

                    totalCount += brandSuggestions != null && brandSuggestions.Any() ? brandSuggestions.Count() : 0;
                    totalCount += categorySuggestions != null && categorySuggestions.Any() ? categorySuggestions.Count() : 0;
                    totalCount += keywordSuggestions != null && keywordSuggestions.Any() ? keywordSuggestions.Count() : 0;

                    // counter carries on from group to group in the order categories, brands,
                    // keywords. For example, 2 categories, 1 brand and 3 keywords give a total of
                    // 6, and the brand cell reads "3 out of 6".
                    int counter = 0;
                    if (categorySuggestions != null && categorySuggestions.Any())
                    {
                        var cells = new List<SearchSuggestionCellViewModel>();
                        foreach (var cs in categorySuggestions)
                        {
                            counter++;
                            
                            
                            var cellViewModel = new SearchSuggestionCellViewModel(cs);
                            if (cs.BreadCrumbs != null)
                            {
                                // The breadcrumbs become the subtitle, joined with " | ", as in A
                                // | B | C.
                                cellViewModel.Subtitle = String.Join(" | ",(cs.BreadCrumbs?.Select(x => x)));
                            }

                            cellViewModel.AccessibilityText =
                                $"{cellViewModel.Title}, {cellViewModel.Subtitle}, {counter} out of {totalCount} list items";
                                cells.Add(cellViewModel);
                        }

                        list.Add(new CellGrouping(this._categoriesHeaderKey, cells));
                    }

                    if (response.BrandSuggestions != null && response.BrandSuggestions.Any())
                    {
                        var cells = new List<SearchSuggestionCellViewModel>();
                        foreach (var cs in response.BrandSuggestions)
                        {
                            counter++;
                            var cellViewModel = new SearchSuggestionCellViewModel(cs);
                            // Brand and keyword cells get no subtitle, so that part of the text is
                            // empty.
                            cellViewModel.AccessibilityText =
                                $"{cellViewModel.Title}, {cellViewModel.Subtitle}, {counter} out of {totalCount} list items";
                            cells.Add(cellViewModel);
                        }

                        if (cells.Any())
                        {
                            list.Add(new CellGrouping(this._brandsHeaderKey, cells));
                        }
                    }

                    if (response.KeywordSuggestions != null && response.KeywordSuggestions.Any())
                    {
                        var cells = new List<SearchSuggestionCellViewModel>();
                        foreach (var cs in response.KeywordSuggestions)
                        {
                            counter++;
                            var cellViewModel = new SearchSuggestionCellViewModel(cs);
                            cellViewModel.AccessibilityText =
                                $"{cellViewModel.Title}, {cellViewModel.Subtitle}, {counter} out of {totalCount} list items";
                            cells.Add(cellViewModel);
                        }

                        if (cells.Any())
                        {
                            list.Add(new CellGrouping(this._keywordsHeaderKey, cells));
                        }
                    }

                    // The list is swapped in with one assignment after all groups are built.
                    ListItems = list;
                    SetAcessibilityListItemText();
                }
                catch (Exception e)
                {
                    base.Logger.Warn(nameof(_doUpdateSearchSuggestionsAsync), e.Message);
                }
            }
        }

        private async Task DoScanBarcodeAsync()
        {
            // The first callback subscribes for a BarcodeScanMessage, which the manual entry
            // screen publishes; the second searches a scanned barcode.
            await _platformService.ScanBarcode(this, () =>
            {
                SubscribeForMessage<BarcodeScanMessage>(OnBarcodeScanned);
            }, async (result) =>
            {
                await RedirectoToProperViewModelAsync(new FilterParameter(FilterParameterType.Barcode) { Barcode = result });
            });
        }

        /// <summary>
        /// Shared end point for typed searches, selected cells and barcodes. It runs the parameter
        /// through the search service inside GetFromApi, then lets the redirect helper choose the
        /// next screen with DoScanBarcodeAsync as its callback.
        /// </summary>
        private Task RedirectoToProperViewModelAsync(FilterParameter parameter)
        {
            return GetFromApi(async () =>
            {
                var response = await _searchService.PerforSearchWithParameter(parameter);
                // Clearing this lets DoSearchAsync accept the next typed search as soon as the
                // response is in, before the redirect happens.
                _currentSearch = null;

                this.RedirectToProperViewModel(response, parameter, DoScanBarcodeAsync);
            });
        }

        public override bool HandleSelection => true;

        /// <summary>
        /// Selecting the recent header clears the history and other headers do nothing; any other
        /// item must be a SearchSuggestionCellViewModel.
        /// </summary>
        public async override Task ItemSelectedAsync(BaseCellViewModel item)
        {
            await base.ItemSelectedAsync(item);

            if (item == _recentHeaderKey)
            {
                await ClearSearchHistoryAsync();
            }
            else if (item is SearchSuggestionHeaderCellViewModel)
            {
                return;
            }
            else
            {
                var cell = item as SearchSuggestionCellViewModel;

                FilterParameter parameter;
                // A suggestion with an Id opens that category under the cell's title. Anything
                // else, such as a recent term without a suggestion, runs the title as a text query
                // with the suggestion attached.
                if (!String.IsNullOrEmpty(cell.SearchSuggestion?.Id))
                {
                    parameter = new FilterParameter(FilterParameterType.Category)
                    {
                        SearchSuggestion = cell.SearchSuggestion,
                        Category = new Category()
                        {
                            Id = cell.SearchSuggestion?.Id,
                            Title = cell.Title
                        }
                    };
                }
                else
                {
                    parameter = new FilterParameter(FilterParameterType.Search) { Query = cell.Title, SearchSuggestion = cell.SearchSuggestion };
                }

                await RedirectoToProperViewModelAsync(parameter);
            }
        }
                
        /// <summary>
        /// Ignores a new query while one is still pending; Query and EnteredQuery both get the
        /// typed text.
        /// </summary>
        private async Task DoSearchAsync(string search)
        {
            if (_currentSearch == null || _currentSearch.IsCompleted)
            {
                this._currentSearch = RedirectoToProperViewModelAsync(new FilterParameter(FilterParameterType.Search)
                { Query = search, EnteredQuery = search });

                await _currentSearch;
            }
        }
        
        private void OnBarcodeScanned(BarcodeScanMessage obj)
        {
            // This is not awaited; it runs the same barcode search as a scanned result.
            RedirectoToProperViewModelAsync(new FilterParameter(FilterParameterType.Barcode) { Barcode = obj.Parameter });
        }
    }
}
