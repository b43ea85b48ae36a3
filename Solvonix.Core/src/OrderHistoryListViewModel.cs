/*
 * Loads order history a page at a time. AccountService.GetOrdersAsync fetches the page PagingInfo
 * points to, and ConfigueCells turns the reply into order cells and merges them into ListItems.
 * While PagingInfo says more pages remain, ConfigueCells also puts a load-more cell at the end.
 * IsBusy is set before each request and cleared after the reply is handled, so only one request
 * runs at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using MvvmCross.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Solvonix.Core
{
	public class OrderHistoryListViewModel : BaseListViewModel, ISupportIncrementalLoading
	{
		private const int DEFAULT_PAGE_SIZE = 10;
		private const int DEFAULT_OFFSET = 1;
		private const bool USES_PAGE_NUMBER = true;
		private bool _showLoadingAnimation;
		private PagingModel PagingInfo { get; set; }

		public bool CanLoadMoreItems
		{
			// Reports false while a fetch or a refresh is running, even if more pages exist, so no
			// second page request can be queued.
			get => (PagingInfo?.CanRequestMoreItems ?? false) && !IsBusy && !IsRefreshing;
			set => PagingInfo?.NoOpSetter(value);
		}

		public bool ShowLoadingAnimation
		{
			get => _showLoadingAnimation;
			set => SetProperty(ref _showLoadingAnimation, value);
		}


		public OrderHistoryListViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
		{
			ViewTitle = strings.My_Orders;
			PagingInfo = new PagingModel(DEFAULT_PAGE_SIZE, DEFAULT_OFFSET, USES_PAGE_NUMBER);
		}

		public Task LoadMoreItemsAsync()
		{
			return LoadOrderHistoryAsync();
		}

		int currentItemIndex = 1;

		/// <summary>
		/// Only on iOS does Start fetch the first page itself, with a reset; on other platforms
		/// nothing is loaded here.
		/// </summary>
		public override async void Start()
		{
			base.Start();

			if (Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.iOS)
			{
				await LoadOrderHistoryAsync(true);
			}
		}

		private Task RefreshViewAsync()
		{
			// The second delegate re-enters this method, so whatever GetFromApi does with it
			// repeats the full refresh, reset included.
			return GetFromApi(refreshAction, refreshAgainAction, true, "", true);

			async Task refreshAction()
			{
				await LoadOrderHistoryAsync(true);
			}
			Task refreshAgainAction()
			{
				return RefreshViewAsync();
			}
		}

		private async Task LoadOrderHistoryAsync(bool resetCollection = false)
		{
			// The reset happens after the busy check, so a refresh that gets skipped leaves the
			// paging state alone.
			if (!IsBusy && !IsRefreshing)
			{
				if (resetCollection) PagingInfo.Reset();

				// IsBusy is set back to false in ConfigueCells once the page has been handled.
				IsBusy = true;
				await GetFromApi(refreshAction, null, resetCollection);
			}

			async Task refreshAction()
			{
				ShowLoadingAnimation = true;
				var response = await AccountService.GetOrdersAsync(PagingInfo.PageSize, PagingInfo.NextPageNumber, PagingInfo.SortText, PagingInfo.FilterText);

				ConfigueCells(response, resetCollection);
			}
		}

		private void ConfigueCells(OrderHistoryResponse response, bool resetCollection = false)
		{
			var observableCollection = new List<BaseCellViewModel>();
			int totalOderCount = 0;
			// A missing or non-positive total leaves totalOderCount at 0, which blanks every
			// cell's accessibility text.
			if (response != null && response.TotalResults > 0)
				totalOderCount = response.TotalResults;
			var orderCells = new List<BaseCellViewModel>();

			if (response != null && response.Results != null)
			{
				// The position restarts at 1 for each page: with 25 orders in total, the first
				// order of every page reads ", 1 out of 25 list items link".
				int index = 1;
				foreach (var order in response.Results)
				{
					var orderCell = new OrderCellViewModel(order)
					{
						AccessibilityText = totalOderCount != 0 ? string.Format(", {0} out of {1} list items link", index, totalOderCount) : ""
					};
					orderCells.Add(orderCell);
					index++;
				}
			}

			// Nothing is rebuilt for an empty or missing page.
			if (response != null && response.Results?.Count > 0)
			{
				CanLoadMoreItems = PagingInfo.UpdatePageModel(response.TotalResults, response.ItemCount);

				// When appending, the old cells are copied and the load-more placeholder is taken
				// out so it can go back after the new orders. For example, 10 orders plus
				// placeholder become 20 orders, with a new placeholder only if more pages remain.
				if (!resetCollection)
				{
					var items = ListItems;
					if (items != null)
						observableCollection.AddRange(items);

					if (observableCollection.Exists(vm => vm is LoadMoreCellViewModel))
					{
						var loadMorevm = observableCollection.Where(vm => vm is LoadMoreCellViewModel).FirstOrDefault();
						if (loadMorevm != null)
						{
							observableCollection.Remove(loadMorevm);
						}

					}


				}

				if (orderCells != null && orderCells.Count() > 0)
					observableCollection.AddRange(orderCells);

				if (PagingInfo.CanRequestMoreItems)
					observableCollection.Add(new LoadMoreCellViewModel());

				// A fresh collection is assigned rather than edited in place. IsBusy is cleared
				// after that assignment, in the same main-thread call.
				InvokeOnMainThread(() =>
				{
					ListItems = new MvxObservableCollection<BaseCellViewModel>(observableCollection);
					ShowLoadingAnimation = false;
					IsBusy = false;
                });
			}
			else
			{
				// An empty or missing page still clears IsBusy; otherwise the guard in
				// LoadOrderHistoryAsync would block every later fetch.
				InvokeOnMainThread(() =>
				{
					ShowLoadingAnimation = false;
					IsBusy = false;
				});
			}
		}
	}
}
