/*
 * Shows products a signed-in user bought before, filtered by a date range picked from an action
 * sheet. A reload runs on Start, on authentication-status messages and after each real filter
 * choice. Anonymous users get an empty list and a sign-in prompt, and signed-in users get listings
 * fetched for the selected option's Id. SelectedDateOption drives the request, the filter labels
 * and the empty-state title, so the constructor selects a default before anything reads it.
 */
using System;
using MvvmCross.Commands;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Solvonix.Core.Resources.Localization;
using Polly.Retry;
using Humanizer;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using Acr.UserDialogs;

namespace Solvonix.Core
{
    public class BuyAgainViewModel : BaseListViewModel
    {
        private IMvxCommand _shopCommand;
        /// <summary>
        /// Each command is built on first access and cached, so every binding gets the same
        /// instance.
        /// </summary>
        public IMvxCommand ShopCommand => _shopCommand ?? (_shopCommand = new MvxAsyncCommand(DoHandleShop));

        private IMvxCommand _signInButtonCommand;
        public IMvxCommand SignInButtonCommand => _signInButtonCommand ?? (_signInButtonCommand = new MvxAsyncCommand(DoSignIn));

        private IMvxCommand _dateFilterButtonCommand;
        public IMvxCommand DateFilterButtonCommand => _dateFilterButtonCommand ?? (_dateFilterButtonCommand = new MvxCommand(DoDateFilter));

        private bool _signInVisible;
        public bool SignInVisible
        {
            get => _signInVisible;
            set => SetProperty(ref _signInVisible, value);
        }

        private string _dateFilterButtonText;
        public string DateFilterButtonText
        {
            get => _dateFilterButtonText;
            set => SetProperty(ref _dateFilterButtonText, value);
        }

        private string _dateFilterButtonAccessibilityText;
        public string DateFilterButtonAccessibilityText
        {
            get => _dateFilterButtonAccessibilityText;
            set => SetProperty(ref _dateFilterButtonAccessibilityText, value);
        }

        private string _formsdateFilterDropdownAccessibilityText;
        public string FormsDateFilterDropdownAccessibilityText
        {
            get => _formsdateFilterDropdownAccessibilityText;
            set => SetProperty(ref _formsdateFilterDropdownAccessibilityText, value);
        }

        /// <summary>
        /// Supplies the expanded/collapsed suffix of FormsDateFilterDropdownAccessibilityText;
        /// DoDateFilter sets it true, and in this class only the Cancel path sets it back.
        /// </summary>
        private bool _isDateFilterExpanded;
        public bool IsDateFilterExpanded
        {
            get => _isDateFilterExpanded;
            set => SetProperty(ref _isDateFilterExpanded, value);
        }

        private string _title;
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        private string _buttonText;
        public string ButtonText
        {
            get => _buttonText;
            set => SetProperty(ref _buttonText, value);
        }

        /// <summary>
        /// Built once in the constructor; each Id is sent as the request filter, and whether it
        /// starts with "year" decides the label wording.
        /// </summary>
        private List<StaticDataObject> _dateRangeOptions;
        public List<StaticDataObject> DateRangeOptions
        {
            get => _dateRangeOptions;
            set => SetProperty(ref _dateRangeOptions, value);
        }

        /// <summary>
        /// Read without null checks by the request and by every label builder, so it has to stay
        /// non-null after construction.
        /// </summary>
        private StaticDataObject _selectedDateOption;
        public StaticDataObject SelectedDateOption
        {
            get => _selectedDateOption;
            set => SetProperty(ref _selectedDateOption, value);
        }

        protected override AsyncRetryPolicy Policy => RequestPolicyHelper.Retry();

        public BuyAgainViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = strings.Buy_it_again.ToTitleCase();
            ButtonText = strings.Shop;

            SubscribeForMessage<AuthenticatedStatusChanged>(OnUserChanged);

            IsDateFilterExpanded = false;

            // Year options are fixed when the view model is built: with Today in year Y they are
            // Y, Y-1 and Y-2, and they don't move if the instance outlives a year change.
            var currentYear = DateTime.Today.Year;
            var lastYear = currentYear - 1;
            var twoYearsAgo = currentYear - 2;

            DateRangeOptions = new List<StaticDataObject>
            {
                new StaticDataObject
                {
                    SortOrder = 0,
                    Id = "days=30",
                    Text = "Last 30 Days",
                },
                new StaticDataObject
                {
                    SortOrder = 0,
                    Id = "days=60",
                    Text = "Last 60 Days",
                },
                new StaticDataObject
                {
                    SortOrder = 0,
                    Id = "days=90",
                    Text = "Last 90 Days",
                },
                new StaticDataObject
                {
                    SortOrder = 0,
                    Id = $"year={currentYear}",
                    Text = $"{currentYear}",
                },
                new StaticDataObject
                {
                    SortOrder = 0,
                    Id = $"year={lastYear}",
                    Text = $"{lastYear}",
                },
                new StaticDataObject
                {
                    SortOrder = 0,
                    Id = $"year={twoYearsAgo}",
                    Text = $"{twoYearsAgo}",
                }
            };

            // Has to follow the list initialization because it selects index 0 and builds the
            // labels from that entry.
            SetDefaultDateOption();
        }

        void SetDefaultDateOption()
        {
            // The default is "days=30"; its Id doesn't start with "year", so the button reads
            // "Purchased in the last 30 days".
            SelectedDateOption = DateRangeOptions[0];
            SetDateFilterButtonText();
            SetTitleTextNoOrders();
        }

        private void OnUserChanged(AuthenticatedStatusChanged msg)
        {
            // Starts the reload without awaiting it, so the message handler returns at once.
            ReloadDataAsync();
        }

        #region Lifecycle Events

        public override void Start()
        {
            base.Start();
            ReloadDataAsync();
        }

        #endregion
        
        /// <summary>
        /// Sign-in state is computed first because the fetch branch and SetTitleTextNoOrders both
        /// depend on login status; the timing event is stopped in finally so it ends even when the
        /// fetch throws.
        /// </summary>
        protected override async Task ReloadDataAsync()
        {
            try
            {
                EventTimingService.StartTimingEvent("Buy Again View Model Load");
                SignInVisible = !AccountService.IsUserLoggedIn;

                SetDateFilterButtonText();

                SetTitleTextLoading();

                if (!SignInVisible)
                {
                    // The request passes the selected option's Id unchanged, for example "days=60"
                    // or "year=Y".
                    await GetFromApi(async () =>
                    {
                        List<ProductListing> response = await ContentService.GetBuyItAgainListAsync(SelectedDateOption.Id);

                        // Null and empty responses are treated alike: IsEmpty is set and the
                        // loading title gives way to the no-purchases message for the range.
                        if (response == null || response.Count() == 0)
                        {
                            IsEmpty = true;
                            SetTitleTextNoOrders();
                            return;
                        }

                        var items = new List<ProductCellViewModel>();

                        if (response != null)
                        {
                            // Each cell gets positional screen-reader text such as "link, 2 out of
                            // 5 list items". The counter i starts at 1, and total can't be 0 here
                            // because empty responses already returned above.
                            int total = response.Count();
                            int i = 1;
                            foreach (ProductListing data in response)
                            {
                                var parameter = new ProductDetailSetup
                                {
                                    Id = data.Id,
                                    ShownFromCart = false
                                };
                                var itemCellViewModel = new ProductCellViewModel(parameter, data) { AccessibilityText = ((total != 0) ? $"link, {i} out of {total} list items" : "") };
                                items.Add(itemCellViewModel);
                                i++;
                            }
                        }
                        
                        // Each successful load replaces the list with a new collection rather than
                        // editing the old one.
                        ListItems = new MvxObservableCollection<BaseCellViewModel>(items);
                    });
                }
                else
                {
                    ListItems = new MvxObservableCollection<BaseCellViewModel>();
                    SetTitleTextNoOrders();
                }
            }
            finally
            {
                EventTimingService.StopTimingEvent("Buy Again View Model Load");
            }
        }

        void SetDateFilterButtonText()
        {
            // Ids starting with "year" drop the article: Text "Y" gives "Purchased in Y", while
            // "Last 90 Days" gives "Purchased in the last 90 days". Substring(0, 4) needs every Id
            // to be at least four characters long.
            DateFilterButtonText = "Purchased in " + ((SelectedDateOption.Id.Substring(0, 4) == "year") ? "" : "the ") + SelectedDateOption.Text.ToLowerInvariant();
            DateFilterButtonAccessibilityText = "Last Purchased Filter, Selected option is Purchased in " + ((SelectedDateOption.Id.Substring(0, 4) == "year") ? "" : "the ") + SelectedDateOption.Text.ToLowerInvariant();
            // The dropdown text also ends with the expanded state, so it reflects
            // IsDateFilterExpanded only as of the last call here.
            FormsDateFilterDropdownAccessibilityText = "Last Purchased Filter, Selected option is Purchased in " + ((SelectedDateOption.Id.Substring(0, 4) == "year") ? "" : "the ") + SelectedDateOption.Text.ToLowerInvariant() + "," + (IsDateFilterExpanded ? "Currently Expanded" : "Currently Collapsed");
        }

        void SetTitleTextLoading()
        {
            Title = "Loading...";
        }

        void SetTitleTextNoOrders()
        {
            if (!AccountService.IsUserLoggedIn)
            {
                Title = "To view purchase history, you must first sign in.";
                return;
            }

            // For example, "Last 60 Days" gives "No products have been purchased in the last 60
            // days."
            Title = "No products have been purchased in " + ((SelectedDateOption.Id.Substring(0, 4) == "year") ? "" : "the ") + SelectedDateOption.Text.ToLowerInvariant() + ".";
        }
        
        protected override Task DoSignIn()
            => NavigationService.Navigate<LoginViewModel, LoginParameter>(new LoginParameter(null, LoginSource.BuyAgain));

        private Task DoHandleShop() => NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ShopViewModel)));

        /// <summary>
        /// Marks the filter expanded and announces it, then shows an action sheet with one entry
        /// per date option plus Cancel. The sheet callbacks run on Task.Run, so their property
        /// changes and reloads happen on a thread-pool thread.
        /// </summary>
        private void DoDateFilter()
        {
            IsDateFilterExpanded = true;
            DateFilterAnnounanceStateAccessibilityText("Date Filter Dropdown Currently Expanded", 0);
            
            var config = new ActionSheetConfig
            {
                Title = "Filter Purchases",
            };

            config.SetCancel(strings.Cancel.ToTitleCase(), () =>
            {
                Task.Run(async () =>
                {
                    IsDateFilterExpanded = false;
                    // Cancel goes through ApplyDateOptionSelection with a placeholder whose Text
                    // is strings.Cancel, which returns early and keeps the current selection and
                    // list.
                    await ApplyDateOptionSelection(new StaticDataObject { Text = strings.Cancel });
                    DateFilterAnnounanceStateAccessibilityText("No values Selected, Date Filter Dropdown Currently Collapsed", 0);
                });
            });
            foreach (StaticDataObject dateOption in DateRangeOptions)
            {
                // C# gives each foreach iteration its own dateOption, so each entry's callback
                // applies the option shown on it.
                config.Add(dateOption.Text, () =>
                {
                    Task.Run(async () =>
                    {
                        await ApplyDateOptionSelection(dateOption);
                    });
                });
            }

            UserDialogs.ActionSheet(config);
        }

        /// <summary>
        /// Callers can't await this; with timeDelay 0, which every call here passes, nothing is
        /// awaited and the announcement is made before the method returns.
        /// </summary>
        async void DateFilterAnnounanceStateAccessibilityText(string text, int timeDelay = 0)
        {
            if (timeDelay > 0)
            {
                await Task.Delay(timeDelay);
            }

            PlatformService.AccessibilityAnnouncement(text);
        }

        private Task ApplyDateOptionSelection(StaticDataObject selectedOption)
        {
            if (selectedOption == null || selectedOption.Text.Equals(strings.Cancel, StringComparison.Ordinal))
            {
                return Task.Delay(0);
            }

            // A real choice becomes the selection, relabels the button and is announced, and the
            // reload's task is returned to the caller.
            SelectedDateOption = selectedOption;
            SetDateFilterButtonText();

            DateFilterAnnounanceStateAccessibilityText(" Value Selected is " + SelectedDateOption.Text.ToLowerInvariant() + " , Date Filter Dropdown Currently Collapsed", 0);
            return ReloadDataAsync();
        }
    }
}
