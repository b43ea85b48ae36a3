/*
 * Loads order history page by page into a list that grows. Start creates an empty ListItems and
 * fetches the first page, LoadMoreOrdersCommand fetches later pages, and ConfigueCells appends
 * each page's order cells and updates PagingInfo. IsRetrievingOrders is set before a request and
 * cleared once the reply is handled, so a second fetch is skipped while one runs. ScrolledCommand
 * records the first visible row in ScrollPosition.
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
using Migration.Core.Attributes;

namespace Solvonix.Core
{
	[MvxViewWithXamarinForms]
	public class OrderHistoryListXFViewModel : BaseListViewModel
	{
		private const int DEFAULT_PAGE_SIZE = 10;
		private const int DEFAULT_OFFSET = 1;
		private const bool USES_PAGE_NUMBER = true;
		private bool _isRetrievingOrders;
		private bool _showLoadingAnimation;
		private OrderCellViewModel _selectedOrderItem;
		private int _scrollPosition;

		public bool IsRetrievingOrders
		{
			get => _isRetrievingOrders;
			set => SetProperty(ref _isRetrievingOrders, value);
		}

		private PagingModel PagingInfo { get; set; }

		public bool CanLoadMoreItems
		{
			// Ignores any refresh state; only a running order fetch or exhausted paging makes this
			// false.
			get => (PagingInfo?.CanRequestMoreItems ?? false) && !IsRetrievingOrders; 
			set => PagingInfo?.NoOpSetter(value);
		}

		public bool ShowLoadingAnimation
		{
			get => _showLoadingAnimation;
			set => SetProperty(ref _showLoadingAnimation, value);
		}

		public OrderCellViewModel SelectedOrderItem
		{
			get { return _selectedOrderItem; }
			set
			{
				SetProperty(ref _selectedOrderItem, value);
			}
		}

		public int ScrollPosition
		{
			get { return _scrollPosition; }
			set
			{
				SetProperty(ref _scrollPosition, value);
			}
		}

		/// <summary>
		/// A new Command is built on each read of this property.
		/// </summary>
		public Command ScrolledCommand => new Command(OrderListScrolled);

		public Command LoadMoreOrdersCommand { get; set; }

		public OrderHistoryListXFViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
		{
			ViewTitle = strings.My_Orders;
			PagingInfo = new PagingModel(DEFAULT_PAGE_SIZE, DEFAULT_OFFSET, USES_PAGE_NUMBER);
			LoadMoreOrdersCommand = new Command(async () => await LoadMoreAsync());
		}

		private async Task LoadMoreAsync()
		{
			await LoadOrderHistoryAsync();
		}

		public override async void Start()
		{
			base.Start();
			// ConfigueCells appends with ListItems.AddRange, so the collection has to exist before
			// the first page arrives.
			ListItems = new MvxObservableCollection<BaseCellViewModel>();
			await LoadOrderHistoryAsync(true);
		}

		private async Task LoadOrderHistoryAsync(bool resetCollection = false)
		{
			// The reset runs before the busy check, so paging restarts even when a fetch is
			// already under way and this call is skipped.
			if (resetCollection) PagingInfo.Reset();

			if (!IsRetrievingOrders)
			{
				IsRetrievingOrders = true;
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
			int totalOderCount = 0;
			if (response != null && response.Results != null)
				totalOderCount = response.TotalResults;

			if (response != null && response.Results?.Count > 0)
			{
				var orderCells = new List<BaseCellViewModel>();
				int index;

				// Numbering continues from the cells already shown: with 10 orders listed, the
				// first order of the next page is item 11.
				if (ListItems == null || ListItems.Count == 0)
					index = 1;
				else
					index = ListItems.Count + 1;

				foreach (var order in response.Results)
				{
					var orderCell = new OrderCellViewModel(order)
					{
						AccessibilityText = totalOderCount != 0 ? string.Format(",Order number is {0}, order date is {1}, order total amount is {2}, {3} out of {4} list items link, double tap to activate", order.OrderId, order.OrderDate.ToString("MMM d, yyyy"), order.OrderPrice.AsUSDollars(), index, totalOderCount) : ""
					};

					orderCells.Add(orderCell);

					index++;
				}

				// resetCollection is not consulted here; new cells are added to whatever ListItems
				// already holds.
				if (orderCells != null && orderCells.Count() > 0)
					ListItems.AddRange(orderCells);

				CanLoadMoreItems = PagingInfo.UpdatePageModel(response.TotalResults, response.ItemCount);
				ShowLoadingAnimation = false;
				// IsRetrievingOrders is cleared here and, for an empty or missing page, in the
				// branch below.
				IsRetrievingOrders = false;

			}
			else
			{
				// Clearing the flag on an empty or missing page lets the next load-more attempt
				// run.
				ShowLoadingAnimation = false;
				IsRetrievingOrders = false;
			}
		}

		private void OrderListScrolled(object obj)
		{
			// The cast throws if the command parameter is not an ItemsViewScrolledEventArgs.
			var e = (ItemsViewScrolledEventArgs)obj;

			ScrollPosition = e.FirstVisibleItemIndex;

		}
	}
}
