/*
 * Shows a product's reviews as a paged list of cell view models that grows as the view asks for
 * more. Every load goes through LoadReviewsAsync: the first load, the sort and rating-filter
 * callbacks, and incremental loading all call it, and some pass a reset flag that restarts paging.
 * A load fetches one page from the product service using the offset, page size, sort and filter
 * held in PagingInfo. ConfigueCells then builds a new cell list and clears IsBusy and the loading
 * animation on the main thread. IsBusy and the _loading task are the shared state that keeps loads
 * from overlapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class ReviewsViewModel : BaseListViewModel<ProductDetailSetup>, ISupportIncrementalLoading
    {
        /// <summary>
        /// Page size given to the paging model, so each request asks for at most this many reviews.
        /// </summary>
        private const int INITIAL_ITEM_COUNT = 10;
        private bool _showLoadingAnimation;
        /// <summary>
        /// Starts completed so the first reset does not wait; each load replaces it so that a later
        /// reset can await the load in flight.
        /// </summary>
        private Task _loading = Task.CompletedTask;

        private PagingModel PagingInfo { get; set; }

        public bool CanLoadMoreItems
        {
            // Reports more items only while no load or refresh is running, so the list does not
            // ask for the same page twice.
            get => (PagingInfo?.CanRequestMoreItems ?? false)
                   && !IsBusy
                   && !IsRefreshing;
            set => PagingInfo?.NoOpSetter(value);
        }

        public bool ShowLoadingAnimation
        {
            get => _showLoadingAnimation;
            set => SetProperty(ref _showLoadingAnimation, value);
        }

        public ReviewsViewModel(IAggregatedServices aggredatedServices) : base(aggredatedServices)
        {
            ViewTitle = strings.reviews.ToTitleCase();
            PagingInfo = new PagingModel(INITIAL_ITEM_COUNT);
        }

        /// <summary>
        /// Runs the first load with a reset, so the first page also gets the sort and
        /// rating-breakdown header cells.
        /// </summary>
        protected override Task Init(ProductDetailSetup parameter)
        {
            return Task.Run(async () => {
                await LoadReviewsAsync(true);
            });
        }

        private void RefreshView()
        {
            InvokeOnMainThread(() => {
                ListItems = new MvxObservableCollection<BaseCellViewModel>();
            });
        }

        private async Task LoadReviewsAsync(bool resetCollection = false)
        {
            if (resetCollection)
            {
                // A sort or filter chosen while a page loads waits for that load, so its reset and
                // reload are neither skipped nor mixed into the load in flight.
                while (!_loading.IsCompleted) await _loading;
                // Reset also clears the sort and filter, which the reload after choosing one must send.
                var (sort, filter) = (PagingInfo.SortText, PagingInfo.FilterText);
                PagingInfo.Reset();
                (PagingInfo.SortText, PagingInfo.FilterText) = (sort, filter);
            }

            // A call made while a load runs returns without fetching anything. IsBusy is set here
            // and cleared only in ConfigueCells.
            if (!IsBusy && !IsRefreshing)
            {
                IsBusy = true;
                // The task is stored before it is awaited, so a reset that starts meanwhile can
                // find it and wait.
                await (_loading = GetFromApi(async () => {
                    ShowLoadingAnimation = true;

                    // PagingInfo supplies this page's size, offset, sort and filter.
                    var response = await ProductService.GetReviewsAsync(Parameter.Id, PagingInfo.PageSize,
                        PagingInfo.NextOffset, PagingInfo.SortText, PagingInfo.FilterText);
                    ConfigueCells(response, resetCollection);
                }, null, resetCollection));
            }
        }

        private void ConfigueCells(ReviewResponse response, bool resetCollection = false)
        {
            // A fresh list is built each time and swapped in whole, rather than the bound
            // collection being changed in place.
            var items = new List<BaseCellViewModel>();
            if (response != null)
            {
                if (response.Reviews?.Count > 0)
                {
                    // Paging state and the list change only when this page returned reviews; an
                    // empty or null response only ends the load (below).
                    // The page's own offset, so the next one starts after it (without it every later request repeats the second page).
                    CanLoadMoreItems = PagingInfo.UpdateOffsetModel(response.TotalNumberOfReviews, response.Reviews?.Count() ?? 0, response.Offset);

                    // A reset page starts the list with the sort and breakdown cells, followed by
                    // the reviews.
                    if (resetCollection)
                    {
                        if (response.Reviews?.Count() > 0)
                        {
                            items.Add(new ReviewSortCellViewModel(SortReviews, response));
                            items.Add(new ReviewBreakdownCellViewModel(FilterByRating,
                                response.StarRecommendedRatingSnapshot));
                        }
                    }
                    else
                    {
                        // Appending copies the current cells and drops the trailing load-more
                        // cell, so the new reviews follow the old ones and only one load-more cell
                        // stays at the end.
                        if (ListItems?.Count() > 0)
                        {
                            items.AddRange(ListItems);
                        }
                        if (items.Exists(vm => vm is LoadMoreCellViewModel))
                        {
                            var remove = items.Where(vm => vm is LoadMoreCellViewModel).FirstOrDefault();
                            if(remove!=null)
                            items.Remove(remove);
                        }
                    }

                    foreach (var review in response.Reviews)
                    {
                        items.Add(new ReviewCellViewModel(review));
                    }

                    // A load-more cell is added only while paging reports that more reviews
                    // remain.
                    if (PagingInfo.CanRequestMoreItems)
                    {
                        items.Add(new LoadMoreCellViewModel());
                    }

                    // The list and flags are bound to the view, so they are changed on the main
                    // thread.
                    InvokeOnMainThread(() => {
                        ListItems = new MvxObservableCollection<BaseCellViewModel>(items);
                        ShowLoadingAnimation = false;
                        IsBusy = false;
                    });
                    return;
                }
            }

            // An empty or null response leaves the list unchanged and only clears the flags, so a
            // later load can start.
            InvokeOnMainThread(() => {
                ShowLoadingAnimation = false;
                IsBusy = false;
            });
        }

        /// <summary>
        /// The sort cell calls this method. It stores the sort and reloads from the first page with
        /// header cells.
        /// </summary>
        private async void SortReviews(string sort)
        {
            PagingInfo.SortText = sort;
            await LoadReviewsAsync(true);
        }

        private async void FilterByRating(string filter)
        {
            PagingInfo.FilterText = filter;
            await LoadReviewsAsync(true);
        }

        /// <summary>
        /// While no items have been counted yet, this loads as a reset so the header cells are
        /// built; otherwise it appends the next page.
        /// </summary>
        public async Task LoadMoreItemsAsync()
        {
            await LoadReviewsAsync(PagingInfo.CurrentItemCount is 0);
        }
    }
}
