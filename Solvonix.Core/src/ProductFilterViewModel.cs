/*
 * Shows a product search's facet filters as grouped, expandable list sections and re-queries the
 * product service whenever the user changes a selection. Init clones the incoming FilterParameter
 * into _currentFilter, which every later step reads and changes. RefreshView rebuilds ListItems
 * from the latest result's filters and the selected filter/bucket pairs. Tapping a bucket cell
 * updates SelectedFilters and calls ApplyFilterAsync, which repeats the original kind of search
 * and refreshes the view; a pick on the "parentCatgroup_id_search" filter instead starts a new
 * category listing. ApplyFilterCommand publishes the current filter through the messenger and
 * closes; CancelCommand only closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class ProductFilterViewModel : BaseGroupedListViewModel<FilterParameter>
    {
        /// <summary>
        /// Set in Init from FilterParameter.Clone and replaced in HandleSinglsSelctionFilter; every
        /// selection change and search works on this object, and it is what ApplyFilterCommand
        /// publishes.
        /// </summary>
        private FilterParameter _currentFilter;

        private IMvxCommand _applyFilterCommand;
        public IMvxCommand ApplyFilterCommand
        {
            get
            {
                // Created on first access and then reused, so bindings always get the same command
                // instance.
                return _applyFilterCommand ?? (_applyFilterCommand = new MvxAsyncCommand(DoApplyFilters));
            }
        }

        private IMvxCommand _clearAllCommand;
        public IMvxCommand ClearAllCommand
        {
            get
            {
                return _clearAllCommand ?? (_clearAllCommand = new MvxAsyncCommand(DoClearAllAsync));
            }
        }

        private IMvxCommand _cancelCommand;
        public IMvxCommand CancelCommand
        {
            get
            {
                return _cancelCommand ?? (_cancelCommand = new MvxAsyncCommand(DoCancelCommand));
            }
        }

        public ProductFilterViewModel(IAggregatedServices aggregatedService) : base(aggregatedService)
        {
            ViewTitle = strings.Filter;
        }

        protected override Task Init(FilterParameter parameter)
        {
            if(parameter == null) {
                throw new ArgumentNullException(nameof(parameter));
            }
            
            // SelectedFilters is made non-null here, before cloning, so the later Add, RemoveAll
            // and Clear calls can use it without null checks; this also sets the list on the
            // caller's parameter.
            if(parameter.SelectedFilters == null) {
                parameter.SelectedFilters = new List<KeyValuePair<CategoryFilter, CategoryBucket>>();
            }

            _currentFilter = FilterParameter.Clone(parameter);

            // With no SearchResults the filters argument is null, and RefreshView assigns an empty
            // list.
            RefreshView(_currentFilter.SearchResults?.Filters, _currentFilter.SelectedFilters);
            return Task.FromResult(0);
        }

        private void RefreshView(IEnumerable<CategoryFilter> filters, List<KeyValuePair<CategoryFilter, CategoryBucket>> selectedFilters)
        {
            var cellList = new MvvmCross.ViewModels.MvxObservableCollection<CellGrouping>();
            // Sections expanded in the list being replaced are remembered so they stay expanded.
            // The query is lazy and runs inside the loop, which still sees the old ListItems
            // because the new list is only assigned at the end.
            var expandedSections = ListItems?.Where(h => ((FilterSectionHeaderCellViewModel)h.Key)?.IsExpanded == true);
            if(filters != null) {
                try {
                    foreach(var filter in filters) {
                        CellGrouping newGroup = null;
                        // Buckets with a zero count are removed, and the trimmed list is written
                        // back onto the filter object itself.
                        filter.Buckets = filter.Buckets.Where(x => x.Count > 0).ToList();
                        // SingleSelect and MultiSelectMutext become radio groups, Boolean and
                        // MultiSelect become check boxes, and Stars become rating cells.
                        switch(filter.Type) {
                            case CategoryFilterType.SingleSelect:
                            case CategoryFilterType.MultiSelectMutext:
                                newGroup = CreateRadioCellGroup(filter, selectedFilters);
                                break;
                            case CategoryFilterType.Boolean:
                            case CategoryFilterType.MultiSelect:
                                newGroup = CreateCheckBoxCells(filter, selectedFilters);
                                break;
                            case CategoryFilterType.Stars:
                                newGroup = CreateRatingCells(filter, selectedFilters);
                                break;
                        }

                        // The subtitle and clear row are only set when some selection exists for
                        // any filter; otherwise the header keeps its state from creation.
                        if(selectedFilters?.Any() == true) {
                            var selectedValuesForFilter = selectedFilters.Where(f => f.Key.FilterName.Equals(filter.FilterName, StringComparison.CurrentCultureIgnoreCase)).ToList();
                            var selectedFilterValueCount = selectedFilters.Count(f => f.Key.FilterName.Equals(filter.FilterName, StringComparison.CurrentCultureIgnoreCase));
                            var sectionHeader = newGroup.Key as FilterSectionHeaderCellViewModel;
                            var hasSelectedValue = selectedFilterValueCount > 0;
                            if(hasSelectedValue) {
                                // Each selected title is followed by ", ", and the last two
                                // characters are cut off. For a Stars filter with titles "4" and
                                // "5" this builds "4 stars, 5 stars, " and shows "4 stars, 5
                                // stars".
                                var builder = new StringBuilder();
                                foreach(var selectedFilter in selectedValuesForFilter) {
                                    builder.Append(selectedFilter.Value.Title);
                                    if(filter.Type == CategoryFilterType.Stars) {
                                        builder.Append(" stars");
                                    }
                                    builder.Append(", ");
                                }
                                var selectedString = builder.ToString();
                                sectionHeader.SubTitle = selectedString.Substring(0, selectedString.Length - 2);
                            } else {
                                sectionHeader.SubTitle = null;
                            }
                            
                            if(hasSelectedValue) {
                                // The clear row goes at index 0, above the bucket cells of this
                                // section.
                                newGroup.Insert(0, new ClearFilterCellViewModel(filter));
                            }
                        }

                        
                        var header = (FilterSectionHeaderCellViewModel)newGroup.Key;
                        if(expandedSections != null && expandedSections.Any(h => ((FilterSectionHeaderCellViewModel)h.Key).CategoryFilter.FilterName.Equals(filter.FilterName, StringComparison.OrdinalIgnoreCase))) {
                            header.IsExpanded = true;
                        }
                        cellList.Add(newGroup);
                    }
                } catch(Exception ex) {
                    Logger.Error(ex);
                }
            }

            // ListItems is replaced as a whole rather than changed in place.
            ListItems = cellList;
        }

        private Task DoApplyFilters()
        {
            Messenger.Publish(new ProductFilterMessage(this, _currentFilter));
            return Close();
        }

        private Task DoCancelCommand()
        {
            return Close();
        }

        private Task DoClearAllAsync()
        {
            // Every bucket cell is unticked on screen, the selections are emptied, and the search
            // is run again without them.
            var filter = _currentFilter;
            foreach(var section in ListItems) {
                foreach(var cell in section) {
                    if(cell is BaseFilterBucketCellViewModel bucketCell) {
                        bucketCell.IsSelected = false;
                    }
                }
            }

            filter.SelectedFilters.Clear();
            return ApplyFilterAsync(filter);
        }

        private async Task ApplyFilterAsync(FilterParameter filter)
        {
            await GetFromApi(async () =>
            {
                // Offset is set back to 1 before every repeated request.
                filter.Offset = 1;
                ProductListingSearchResponse result;
                
                // The request is repeated the same way the listing was first obtained: by
                // category, by barcode, or by text query for every other type.
                switch (filter.FilterParameterType)
                {
                    case FilterParameterType.Category:
                        result = await ProductService.GetProductListingAsync(filter);
                        break;
                    case FilterParameterType.Barcode:
                        result = await ProductService.SearchAsync(filter.Barcode, filter);
                        break;
                    default:
                        result = await ProductService.SearchAsync(filter.Query, filter);
                        break;
                }
                
                filter.SearchResults = result;
                // The view is rebuilt from the new response, so bucket counts and subtitles match
                // the narrowed results.
                RefreshView(filter.SearchResults.Filters, filter.SelectedFilters);
            });
        }

        /// <summary>
        /// Matches on exact, case-sensitive FilterName and Title, unlike the case-insensitive
        /// matching elsewhere. Returns an empty list when nothing is selected for this filter.
        /// </summary>
        private List<CategoryBucket> GetSelectedBuckets(CategoryFilter filter, List<KeyValuePair<CategoryFilter, CategoryBucket>> selectedFilters)
        {
            var buckets = new List<CategoryBucket>();
            if(selectedFilters.Any(x => x.Key.FilterName == filter.FilterName && x.Key.Title == filter.Title)) {
                buckets = selectedFilters.Where(x => x.Key.FilterName == filter.FilterName && x.Key.Title == filter.Title).Select(x=>x.Value).ToList();
            }
            return buckets;
        }

        private CellGrouping CreateRadioCellGroup(CategoryFilter filter, List<KeyValuePair<CategoryFilter, CategoryBucket>> selectedFilters)
        {
            // A cell starts selected when a selected bucket has the same FacetName and Title.
            return CreateCell(filter, selectedFilters, (filt, bucket, selectedBuckets) => new RadioFilterCellViewModel(filt, bucket) {
                Title = bucket.Title,
                FilterCount = $"({bucket.Count})",
                IsSelected = selectedBuckets.Any(x => x.FacetName == bucket.FacetName && x.Title == bucket.Title)
            });
        }

        private CellGrouping CreateCheckBoxCells(CategoryFilter filter, List<KeyValuePair<CategoryFilter, CategoryBucket>> selectedFilters)
        {
            return CreateCell(filter, selectedFilters, (filt, bucket, selectedBuckets) => new CheckBoxFilterCellViewModel(filt, bucket) {
                Title = bucket.Title,
                FilterCount = $"({bucket.Count})",
                IsSelected = selectedBuckets.Any(x => x.FacetName == bucket.FacetName && x.Title == bucket.Title)
            });
        }

        private CellGrouping CreateRatingCells(CategoryFilter filter, List<KeyValuePair<CategoryFilter, CategoryBucket>> selectedFilters)
        {

            return CreateCell(filter, selectedFilters, (filt, bucket, selectedBuckets) => new RatingFilterCellViewModel(filt, bucket) {
                Title = bucket.Title,
                Rating = ParseBucketTitle(bucket.Title),
                FilterCount = $"({bucket.Count})",
                IsSelected = selectedBuckets.Any(x => x.FacetName == bucket.FacetName && x.Title == bucket.Title)
            });
        }

        /// <summary>
        /// Parses with the current culture; a title that fails to parse gives 0. For example "4"
        /// gives 4, but "4 stars" gives 0.
        /// </summary>
        private decimal ParseBucketTitle(string value)
        {
            decimal.TryParse(value, out var decimalV);

            return decimalV;
        }

        /// <summary>
        /// Builds one section: a header cell for the filter, then one cell per bucket in SortOrder.
        /// The selected buckets are looked up once per section and passed to each factory call.
        /// </summary>
        private CellGrouping CreateCell(CategoryFilter filter, 
                                        List<KeyValuePair<CategoryFilter, CategoryBucket>> selectedFilters,
                                        Func<CategoryFilter, CategoryBucket, List<CategoryBucket>, BaseCellViewModel> createCell)
        {
            var newCell = new CellGrouping(new FilterSectionHeaderCellViewModel(filter), new List<BaseCellViewModel>());
            var selectedBuckets = GetSelectedBuckets(filter, selectedFilters);
            foreach(var bucket in filter.Buckets.OrderBy(x => x.SortOrder)) {
                newCell.Add(createCell(filter, bucket, selectedBuckets));
            }
            
            return newCell;
        }

        public override bool HandleSelection => true;

        private Task HandleSinglsSelctionFilter(CategoryBucket selectedOption)
        {
            // Starts a new category-type filter, using the chosen bucket's Value as the category
            // Id and its Title as the category title.
            var filter = new FilterParameter(FilterParameterType.Category)
            {
                Category = new Category
                {
                    Id = selectedOption.Value,
                    Title = selectedOption.Title
                },
                // Make sure we get the correct filter parameter settings for single category selection
                IsFromCompleteCare = _currentFilter.IsFromCompleteCare,
                CompleteCareUserHasNoPurchasesInCategory = _currentFilter.CompleteCareUserHasNoPurchasesInCategory,
                CompleteCareShopCategoryName = _currentFilter.CompleteCareShopCategoryName
            };
            // _currentFilter is only replaced after the response arrives, and the new filter
            // starts with no selections.
            return GetFromApi(async () =>
           {
               var response = await ProductService.GetProductListingAsync(filter);
               filter.SelectedFilters = new List<KeyValuePair<CategoryFilter, CategoryBucket>>();
               filter.SearchResults = response;
               _currentFilter = filter;
               RefreshView(response.Filters, _currentFilter.SelectedFilters);
           });
        }

        public override async Task ItemSelectedAsync(BaseCellViewModel item)
        {
            // The base handling runs before any filter logic.
            await base.ItemSelectedAsync(item);
            var filter = _currentFilter;
            if(item is BaseFilterBucketCellViewModel filterValueCell) {
                var filterHeader = filterValueCell.CategoryFilter;
                var filterValue = filterValueCell.BucketValue;
                // Radio and rating cells act as single choice. Tapping the already selected cell
                // does nothing. Otherwise every pair with this FilterName is removed before the
                // new one is added. Other cells in the section are not unticked here, because the
                // rebuild after the search recomputes IsSelected from SelectedFilters.
                if(filterValueCell is RadioFilterCellViewModel || filterValueCell is RatingFilterCellViewModel) {
                    if(filterValueCell.IsSelected) {
                        return;
                    }
                    
                    filterValueCell.IsSelected = true;

                    filter.SelectedFilters.RemoveAll(kv => kv.Key.FilterName.Equals(filterHeader.FilterName, StringComparison.OrdinalIgnoreCase));
                    filter.SelectedFilters.Add(new KeyValuePair<CategoryFilter, CategoryBucket>(filterHeader, filterValue));
                    if(filterValueCell.CategoryFilter.FilterName.Equals("parentCatgroup_id_search", StringComparison.CurrentCultureIgnoreCase)) {
                        await HandleSinglsSelctionFilter(filterValue);
                        return;
                    }
                } else if(filterValueCell is CheckBoxFilterCellViewModel) {
                    // A checkbox toggles. Deselecting removes only the pair whose FilterName and
                    // bucket Value match this cell, ignoring case, so other ticked values of the
                    // same filter stay.
                    filterValueCell.IsSelected = !filterValueCell.IsSelected;
                    if(filterValueCell.IsSelected) {
                        filter.SelectedFilters.Add(new KeyValuePair<CategoryFilter, CategoryBucket>(filterHeader, filterValue));
                    } else {
                        filter.SelectedFilters.RemoveAll(kv => kv.Key.FilterName.Equals(filterHeader.FilterName, StringComparison.OrdinalIgnoreCase) 
                                                            && kv.Value.Value.Equals(filterValue.Value, StringComparison.OrdinalIgnoreCase));
                    }
                    // Only ticking a parent-category checkbox switches category; unticking it
                    // falls through to an ordinary repeated search.
                    if(filterValueCell.IsSelected && filterValueCell.CategoryFilter.FilterName.Equals("parentCatgroup_id_search", StringComparison.CurrentCultureIgnoreCase)) {
                        await HandleSinglsSelctionFilter(filterValue);
                        return;
                    }
                }

                await ApplyFilterAsync(filter);
            } else if(item is FilterSectionHeaderCellViewModel header) {
                // Expanding or collapsing a header is local and sends no request.
                header.IsExpanded = !header.IsExpanded;
            } else if(item is ClearFilterCellViewModel clearCell) {
                var filterHeader = clearCell.CategoryFilter;
                // Removes every selection for this filter name, then repeats the search, which
                // also drops the clear row because the filter no longer has a selection.
                filter.SelectedFilters.RemoveAll(kv => kv.Key.FilterName.Equals(filterHeader.FilterName, StringComparison.OrdinalIgnoreCase));
                await ApplyFilterAsync(filter);
            }
        }
    }
}
