/*
 * Shows the buckets of one category filter as a selectable list, lets the user toggle or clear
 * them, and hands the chosen buckets back through a callback. Setting TransferredData stores the
 * filter and the callback, and Load then builds one display item per bucket. Selections live only
 * on the display items until Apply maps the selected titles back to the filter's buckets, passes a
 * one-entry dictionary to the callback and pops the page. TransferredData has to be set before
 * Load and Apply, because both read the filter it stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Solvonix.Core.Entities.Interfaces.Platform;
using Solvonix.Core.Entities.Models.Shop.Search;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Models.Shop;
using Solvonix.Core.UI.Entities.TransferData;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using CategoryBucket = Solvonix.DataObjects.CategoryBucket;
using CategoryFilter = Solvonix.DataObjects.CategoryFilter;
using CategoryFilterType = Solvonix.DataObjects.CategoryFilterType;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop
{
    using IPlatformService = Solvonix.Core.Entities.Interfaces.Platform.IPlatformService;
    public class ProductFilterDetailPageViewModel : NavigatingViewModel
    {
        CategoryFilter _currentCategoryFilter;
        readonly IPlatformService _platformService;
        /// <summary>
        /// Receives a dictionary whose single key is the current filter, mapped to the buckets
        /// selected when Apply runs.
        /// </summary>
        Func<Dictionary<CategoryFilter, List<CategoryBucket>>, Task> _callBack;
        List<FilterDetailItemDisplayModel> _filterDetailListItems;
        public override object TransferredData
        {
            set
            {
                base.TransferredData = value;
                // Any other payload still reaches the base class, but the title, filter and
                // callback keep their previous values.
                var filterDetailTransferData = value as ProductFilterDetailTransferData;
                if (filterDetailTransferData != null)
                {
                    this.Title = filterDetailTransferData.CategoryFilter.Title;
                    _currentCategoryFilter = filterDetailTransferData.CategoryFilter;
                    _callBack = filterDetailTransferData.ResultFunc;
                }
            }
        }

        public ObservableRangeCollection<FilterDetailItemDisplayModel> FilterDetailListItems { get; set; }
        public ICommand ClearCommand { get; private set; }
        public ICommand ApplyCommand { get; private set; }
        public ICommand ItemSelectionCommand { get; private set; }

        public ProductFilterDetailPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper, IPlatformService platformService) : base(navigatingViewModelHelper)
        {
            _platformService = platformService;
            FilterDetailListItems = new ObservableRangeCollection<FilterDetailItemDisplayModel>();
            ClearCommand = new Command(DoClear);
            ApplyCommand = new AsyncCommand(DoApplyAsync);
            ItemSelectionCommand = new AsyncCommand<FilterDetailItemDisplayModel>(DoSelectItemAsync);
            Load = new AsyncCommand(LoadAsync);
        }

        private Task LoadAsync()
        {
            IsBusy = true;
            // RefreshView runs synchronously, so IsBusy is set and cleared within this one call.
            RefreshView(_currentCategoryFilter);
            IsBusy = false;
            LoadCompleted = true;
            return Task.CompletedTask;
        }

        protected override Task ClearModelData()
        {
            return Task.CompletedTask;
        }

        private void RefreshView(CategoryFilter filter)
        {
            if (filter == null || filter.Buckets == null)
                return;

            var detailItems = new ObservableRangeCollection<FilterDetailItemDisplayModel>();
            try
            {
                var isRadioVisible = false;
                var isCheckBoxVisible = false;
                // Starts as true, so a filter type not named in the switch hides both radio and
                // checkbox and still parses each title as a rating.
                var isRating = true;
                double rating = 0;
                switch (filter.Type)
                {
                    case CategoryFilterType.Boolean:
                    case CategoryFilterType.SingleSelect:
                        isRadioVisible = true;
                        isCheckBoxVisible = false;
                        isRating = false;
                        break;
                    case CategoryFilterType.MultiSelect:
                    case CategoryFilterType.MultiSelectMutext:
                        isRadioVisible = false;
                        isCheckBoxVisible = true;
                        isRating = false;
                        break;
                    case CategoryFilterType.Stars:
                        isRadioVisible = true;
                        isCheckBoxVisible = false;
                        isRating = true;
                        break;
                }
                // Each item gets its 1-based position and the total. For example, three buckets
                // give positions 1, 2 and 3, each with a total of 3.
                var totalItems = filter.Buckets.Count();
                var currentIndex = 1;
                foreach (var bucket in filter.Buckets)
                {
                    if (isRating)
                    {
                        // Star buckets need numeric titles. A title of "4" gives a rating of 4.0.
                        // A non-numeric title throws, and the catch below ends the loop, so only
                        // the buckets before it are listed.
                        rating = double.Parse(bucket.Title);
                    }

                    detailItems.Add(new FilterDetailItemDisplayModel(filter, bucket, currentIndex, totalItems, _platformService)
                    {
                        Title = bucket.Title,
                        IsRadioVisible = isRadioVisible,
                        IsCheckBoxVisible = isCheckBoxVisible,
                        IsSelected = bucket.IsSelected,
                        IsRatings = isRating,
                        Rating = rating
                    });
                    currentIndex++;
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
            }

            // Runs after a caught exception as well, so the list shows whatever items were built
            // before the failure.
            FilterDetailListItems.ReplaceRange(detailItems);
        }

        private Task DoSelectItemAsync(FilterDetailItemDisplayModel item)
        {
            if (item == null)
                return Task.CompletedTask;

            // For a radio item, everything is cleared first and the tapped item is toggled next. A
            // tapped radio item therefore always ends up selected, even if it was already
            // selected.
            if (item.IsRadioVisible)
            {
                //unselect all items in case of radio menu item.
                FilterDetailListItems.ForEach(x => x.IsSelected = false);
            }
            // Matching is by Title, so items that share a title toggle together.
            FilterDetailListItems.Where(x => x.Title == item.Title).ToList().ForEach(x => x.IsSelected = !x.IsSelected);
            
            return Task.CompletedTask;
        }

        private void DoClear()
        {
            // Only the display items change here. The callback sees the cleared state only if
            // Apply runs afterwards.
            FilterDetailListItems.ForEach(x => x.IsSelected = false);
        }

        private async Task DoApplyAsync()
        {
            var _selectedItems = FilterDetailListItems.Where(x => x.IsSelected).Select(x => x.Title).ToList();
            // Buckets are matched to the selected items by title, so every bucket with a selected
            // title is included.
            var selectedBuckets = _currentCategoryFilter.Buckets.Where(x => _selectedItems.Contains(x.Title)).ToList();

            Dictionary<CategoryFilter, List<CategoryBucket>> _selectedFilter = new Dictionary<CategoryFilter, List<CategoryBucket>>();
            _selectedFilter.Add(_currentCategoryFilter, selectedBuckets);
            _callBack(_selectedFilter);
            await NavigationHelper.PopAsync(Navigation, false);
        }
    }
}
