/*
 * Drives a "buy it again" product list filtered by a purchase date range. The constructor builds
 * the range options, selects the first one, fills the dropdown text and wires the commands, with
 * Load and Retry both running LoadDataAsync. Each load asks the content service for the selected
 * range, maps the products to display models and swaps them into the observable collection in one
 * step. Picking a range goes through the dialog helper's callbacks, which update the selection and
 * texts, reset LastRefreshTime to DateTime.MinValue and reload. The selected option is the shared
 * state behind the request, the dropdown texts and the empty-state title.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Exceptions;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Implementations.Configuration;
using Solvonix.Core.Entities.Interfaces.Platform;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.Shop.Product;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Models;
using Solvonix.Core.UI.Entities.Models.Shared;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;
using Solvonix.Core.UI.Entities.TransferData;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Account
{
    using IContentService = Solvonix.Core.Entities.Interfaces.Services.IContentService;
    using IPlatformService = Solvonix.Core.Entities.Interfaces.Platform.IPlatformService;
    public class BuyAgainPageViewModel : NavigatingViewModel
    {
        #region Fields
        private readonly IPlatformService _platformService;
        private readonly IContentService _contentService;
        private readonly IDialogHelper _dialogHelper;
        private string _dateFilterText;
        private string _dateFilterDropdownAccessibility;
        /// <summary>
        /// Read only by SetDateFilterDropdownInfo, which uses it to choose the expanded or
        /// collapsed wording at the end of the accessibility text.
        /// </summary>
        private bool _isDateFilterDropdownExpanded;
        /// <summary>
        /// Built once at construction, so the year options stay those of the construction date.
        /// </summary>
        private List<CustomDateRangeFilterOptionModel> _dateRangeFilterOptionModels;
        /// <summary>
        /// Set to the first option by the constructor and afterwards replaced only by a non-null
        /// dialog choice, so the later dereferences of it do not meet null.
        /// </summary>
        private CustomDateRangeFilterOptionModel _selectedDateRangeFilterOption;
        private string _emptyStateTitle;
        #endregion Fields

        #region Constructor
        public BuyAgainPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper, IPlatformService platformService, IContentService contentService) : base(navigatingViewModelHelper)
        {
            Title = AppResources.BuyItAgainText;
            _contentService = contentService;
            _platformService = platformService;
            _dialogHelper = navigatingViewModelHelper.DialogHelper;
            BuyItAgainProducts = new ObservableRangeCollection<BuyItAgainProductInfoDisplayModel>();
            // Must run before SetDateFilterDropdownInfo, which reads the selected option that this
            // call sets.
            SetCustomDateRangeFilterOptionModels();
            SetDateFilterDropdownInfo();
            Load = new AsyncCommand(LoadDataAsync);
            Retry = new AsyncCommand(LoadDataAsync);
            NavigateToProductDetail = new AsyncCommand<ProductListing>(NavigateToProductDetailAsync);
            SelectDateFilterCommand = new AsyncCommand(SelectDateFilterAsync);
        }
        #endregion Constructor

        #region Properties
        public IAsyncCommand SelectDateFilterCommand { get; }
        public IAsyncCommand<ProductListing> NavigateToProductDetail { get; }
        public string DateFilterText
        {
            get => _dateFilterText;
            set => SetProperty(ref _dateFilterText, value);
        }
        public string DateFilterDropdownAccessibility
        {
            get => _dateFilterDropdownAccessibility;
            set => SetProperty(ref _dateFilterDropdownAccessibility, value);
        }
        public string EmptyStateTitle
        {
            get => _emptyStateTitle;
            set => SetProperty(ref _emptyStateTitle, value);
        }
        public ObservableRangeCollection<BuyItAgainProductInfoDisplayModel> BuyItAgainProducts { get; }
        #endregion Properties

        #region Methods
        private async Task LoadDataAsync()
        {
            // LoadDataInternalAsync catches its own exceptions, so the flag is also cleared after
            // a failed load that it handled.
            IsBusy = true;
            await LoadDataInternalAsync();
            IsBusy = false;
        }

        private async Task LoadDataInternalAsync()
        {
            try
            {
                // When the check says no refresh is needed, the method returns and the list is
                // left unchanged. LastRefreshTime is updated only after a successful load.
                bool refreshRequired = NeedsToRefresh(TimeSpan.FromSeconds(AppSettings.NeedsToRefreshTimeInSeconds));
                if (!refreshRequired)
                    return;

                // DateRangeId is the request's range argument, either "days=" with a day count or
                // "year=" with a year.
                List<ProductListing> buyItAgainProducts = await _contentService.GetBuyItAgainListAsync(_selectedDateRangeFilterOption.DateRangeId);
                // A null or empty result becomes an empty sequence, so the collection is cleared,
                // not kept.
                BuyItAgainProducts.ReplaceRange(GetBuyAgainProductMenuItemsList(buyItAgainProducts));
                if (BuyItAgainProducts.Count == 0)
                {
                    // Only an empty result rewrites the title, so it always names the range that
                    // produced the empty list.
                    SetEmptyStateTitle();
                }
                ShowErrorScreen = false;
                LoadCompleted = true;
                LastRefreshTime = DateTime.UtcNow;
            }
            catch (RestException restException)
            {
                // Only RestException gets a dialog with its title and message. Any other exception
                // goes to ErrorHappened. In both cases the flags and LastRefreshTime above keep
                // their old values.
                await DisplayMessage(restException.Title, restException.ApiErrorResponseMessage);
            }
            catch (Exception ex)
            {
                ErrorHappened(ex);
            }
        }

        private void SetCustomDateRangeFilterOptionModels()
        {
            // The three year options are this year and the two before it.
            int currentYear = DateTime.Today.Year;
            _dateRangeFilterOptionModels = new List<CustomDateRangeFilterOptionModel>() {
                new CustomDateRangeFilterOptionModel() { DateRangeId="days=30", Text=AppResources.LastThirtyDaysText},
                new CustomDateRangeFilterOptionModel() { DateRangeId="days=60", Text=AppResources.LastSixtyDaysText},
                new CustomDateRangeFilterOptionModel() { DateRangeId="days=90", Text=AppResources.LastNinetyDaysText},
                new CustomDateRangeFilterOptionModel() { DateRangeId=$"year={currentYear}", Text=$"{currentYear}"},
                new CustomDateRangeFilterOptionModel() { DateRangeId=$"year={currentYear - 1}", Text=$"{currentYear - 1}"},
                new CustomDateRangeFilterOptionModel() { DateRangeId=$"year={currentYear - 2}", Text=$"{currentYear - 2}"},
            };

            // The 30-day option is the default.
            _selectedDateRangeFilterOption = _dateRangeFilterOptionModels[0];
        }

        /// <summary>
        /// Only opens the dialog. The choice arrives later through the two callbacks, so the
        /// returned task is already complete.
        /// </summary>
        private Task SelectDateFilterAsync()
        {
            _isDateFilterDropdownExpanded = true;
            _platformService.AccessibilityAnnouncement(AppResources.DateFilterDropdownExpandedText);
            _dialogHelper.ConfirmDateFilterRangeSelectAction(AppResources.FilterPurchasesText,
                                                             _dateRangeFilterOptionModels,
                                                             AppResources.CancelText,
                                                             HandleDateFilterOptionSelection,
                                                             CancelDateFilterSelection);
            return Task.CompletedTask;
        }
        private void CancelDateFilterSelection()
        {
            _isDateFilterDropdownExpanded = false;
            _platformService.AccessibilityAnnouncement(AppResources.DateFilterDropdownNoValuesSelectedText);
        }
        /// <summary>
        /// Async void because it is handed to the dialog helper as a callback. The load it awaits
        /// catches its own exceptions.
        /// </summary>
        private async void HandleDateFilterOptionSelection(CustomDateRangeFilterOptionModel selectedOption)
        {
            if (selectedOption.IsNull())
                return;

            // The dropdown is marked collapsed before SetDateFilterDropdownInfo, so the
            // accessibility text ends with the collapsed wording.
            _isDateFilterDropdownExpanded = false;
            _selectedDateRangeFilterOption = selectedOption;
            SetDateFilterDropdownInfo();
            _platformService.AccessibilityAnnouncement(string.Format(AppResources.DateFilterDropdownValuesSelectedText, _selectedDateRangeFilterOption.Text.ToLowerInvariant()));
            IsTransparentBusy = true;
            // Moves the last refresh as far into the past as possible so the refresh check in
            // LoadDataInternalAsync does not skip this reload.
            LastRefreshTime = DateTime.MinValue;
            await LoadDataInternalAsync();
            IsTransparentBusy = false;
        }

        private async Task NavigateToProductDetailAsync(ProductListing product)
        {
            if (product.IsNull())
                return;

            // Only the product Id is passed on to the detail page.
            ProductDetailTransferData dataTransfer = new ProductDetailTransferData
            {
                Id = product.Id
            };
            await NavigationHelper.NavigateModalAsync<ProductDetailPageViewModel>(Navigation, dataTransfer, true);
        }

        private void SetDateFilterDropdownInfo()
        {
            // DateRangeId[..4] is "days" or "year" for all six options. For example, with
            // "days=30" the prefix is not the year word, so TheText is inserted before the
            // lowercased option text. For "year=" options the lowercased text follows directly.
            DateFilterText = $"{AppResources.PurchasedInText} {(_selectedDateRangeFilterOption.DateRangeId[..4] == AppResources.YearText.ToLower() ? string.Empty : $"{AppResources.TheText} ")}{_selectedDateRangeFilterOption.Text.ToLowerInvariant()}";
            // Uses the same prefix test as the line above, then adds a comma and the expanded or
            // collapsed wording.
            DateFilterDropdownAccessibility = $"{AppResources.LastPurchasedFilterText} {(_selectedDateRangeFilterOption.DateRangeId[..4] == AppResources.YearText.ToLower() ? string.Empty : AppResources.TheText)} {_selectedDateRangeFilterOption.Text.ToLowerInvariant()},{(_isDateFilterDropdownExpanded ? AppResources.CurrentlyExpandedText : AppResources.CurrentlyCollapsedText)}";
        }

        private IEnumerable<BuyItAgainProductInfoDisplayModel> GetBuyAgainProductMenuItemsList(List<ProductListing> products)
        {
            // Null and empty inputs both give an empty list.
            if (products.IsNull() || products.Count == 0)
                return new List<BuyItAgainProductInfoDisplayModel>();

            // The query is deferred and runs when ReplaceRange enumerates it. Each item runs
            // IndexOf, which returns the position of the first equal element.
            IEnumerable<BuyItAgainProductInfoDisplayModel> buyAgainItemsList = from p in products
                                                                               select new BuyItAgainProductInfoDisplayModel
                                                                               {
                                                                                   BrandName = p.BrandName,
                                                                                   Name = p.Name,
                                                                                   ImageUrl = p.ImageUrl,
                                                                                   Price = p.PriceSummary?.GetActualPrice(false).AsUSDollars(),
                                                                                   MSRPPrice = p.PriceSummary?.PriceLow != null ? p.PriceSummary?.PriceMSRP.AsUSDollars() : string.Empty,
                                                                                   BuyItAgainProductInfo = p,
                                                                                   CurrentItemIndex = products.IndexOf(p) + 1,
                                                                                   TotalListItems = products.Count,
                                                                                   CellAutomationId = $"{AppResources.Cell}{products.IndexOf(p) + 1}"
                                                                               };
            return buyAgainItemsList;
        }

        private void SetEmptyStateTitle()
        {
            // Uses the same "year" prefix rule as SetDateFilterDropdownInfo to decide whether
            // TheText is inserted.
            EmptyStateTitle = $"{AppResources.NoPurchasesFoundInText} {(_selectedDateRangeFilterOption.DateRangeId[..4] == AppResources.YearText.ToLower() ? string.Empty : $"{AppResources.TheText} ")}{_selectedDateRangeFilterOption.Text.ToLowerInvariant()}";
        }

        /// <summary>
        /// Nothing is cleared here, so the loaded list and the selected range are kept.
        /// </summary>
        protected override Task ClearModelData()
        {
            return Task.CompletedTask;
        }
        #endregion Methods
    }
}
