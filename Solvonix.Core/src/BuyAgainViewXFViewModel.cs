/*
 * Backs a purchase-history list filtered by date range. Start, authentication-status messages and
 * filter choices each trigger ReloadDataAsync. For anonymous users it clears the list and prompts
 * sign-in; otherwise it fetches listings for SelectedDateOption's Id and wraps each one as a
 * product cell. The action sheet's callbacks run on Task.Run and go through
 * ApplyDateOptionSelection, which updates the selection, the expanded flag and the labels before
 * reloading; the constructor picks a default option first because every label and request reads
 * it.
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
using Migration.Core.Attributes;

namespace Solvonix.Core
{
    [MvxViewWithXamarinForms]
    public class BuyAgainViewXFViewModel : BaseListViewModel
    {
        #region Commands

        private IMvxCommand _shopCommand;
        private IMvxCommand _signInButtonCommand;
        private IMvxCommand _dateFilterButtonCommand;

        public IMvxCommand ShopCommand => _shopCommand ?? (_shopCommand = new MvxAsyncCommand(DoHandleShop));
        public IMvxCommand SignInButtonCommand => _signInButtonCommand ?? (_signInButtonCommand = new MvxAsyncCommand(DoSignIn));
        public IMvxCommand DateFilterButtonCommand => _dateFilterButtonCommand ?? (_dateFilterButtonCommand = new MvxCommand(DoDateFilter));

        #endregion

        #region Properties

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
        /// Filled once in the constructor; each Id goes to the server as the filter, and an Id
        /// beginning with "year" changes the label wording.
        /// </summary>
        private List<StaticDataObject> _dateRangeOptions;
        public List<StaticDataObject> DateRangeOptions
        {
            get => _dateRangeOptions;
            set => SetProperty(ref _dateRangeOptions, value);
        }

        /// <summary>
        /// Never null after construction: the request and all label builders read its Id and Text
        /// directly.
        /// </summary>
        private StaticDataObject _selectedDateOption;
        public StaticDataObject SelectedDateOption
        {
            get => _selectedDateOption;
            set => SetProperty(ref _selectedDateOption, value);
        }
        /// <summary>
        /// Read only by the label builder, for the dropdown's expanded/collapsed accessibility
        /// suffix; DoDateFilter sets it true, and both Cancel and a real choice set it back to
        /// false.
        /// </summary>
        private bool _isDateFilterExpanded;
        public bool IsDateFilterExpanded
        {
            get => _isDateFilterExpanded;
            set => SetProperty(ref _isDateFilterExpanded, value);
        }


        protected override AsyncRetryPolicy Policy => RequestPolicyHelper.Retry();

        public BuyAgainViewXFViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = strings.Buy_it_again.ToTitleCase();
            ButtonText = strings.Shop;

            SubscribeForMessage<AuthenticatedStatusChanged>(OnUserChanged);

            IsDateFilterExpanded = false;

            // Years are computed once from Today: in year Y the options are Y, Y-1 and Y-2, and
            // they stay the same for the life of the instance.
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

            // Runs last because it indexes DateRangeOptions and builds the labels from the chosen
            // entry.
            SetDefaultDateOption();
        }

        void SetDefaultDateOption()
        {
            // The default is "Last 30 Days", which gives the button text "Purchased in the last 30
            // days".
            SelectedDateOption = DateRangeOptions[0];
            SetDateFilterButtonText();
            SetTitleTextNoOrders();
        }

        private void OnUserChanged(AuthenticatedStatusChanged msg)
        {
            // Begins a reload without awaiting it, so the handler returns immediately.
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
        /// Login state is read first because both the branch below and SetTitleTextNoOrders depend
        /// on it; finally stops the timing event even if the fetch throws.
        /// </summary>
        protected override async Task ReloadDataAsync()
        {
            try
            {
                this.EventTimingService.StartTimingEvent("Buy Again View Model Load");
                SignInVisible = !AccountService.IsUserLoggedIn;

                SetDateFilterButtonText();

                SetTitleTextLoading();

                if (!SignInVisible)
                {
                    await GetFromApi(async () =>
                    {
                        // Sends the selected Id as is, for example "days=90" or "year=Y".
                        List<ProductListing> response = await ContentService.GetBuyItAgainListAsync(SelectedDateOption.Id);

                        // A null or empty response sets IsEmpty and replaces the loading title
                        // with the range's no-purchases message.
                        if (response == null || response.Count() == 0)
                        {
                            IsEmpty = true;
                            SetTitleTextNoOrders();
                            return;
                        }

                        // Select is lazy; the cells are created once, when the collection
                        // constructor below copies the sequence.
                        IEnumerable<ProductCellViewModel> items = response.Select(x =>
                        {
                            
                            var parameter = new ProductDetailSetup
                            {
                                Id = x.Id,
                                ShownFromCart = false
                            };
                            return new ProductCellViewModel(parameter, x);
                        });
                        
                        // Each successful load installs a new collection instead of editing the
                        // existing one.
                        ListItems = new MvxObservableCollection<BaseCellViewModel>(items);
                    });
                }
                else
                {
                    // Anonymous users trigger no request: the list is emptied and the title
                    // becomes the sign-in prompt.
                    ListItems = new MvxObservableCollection<BaseCellViewModel>();
                    SetTitleTextNoOrders();
                }
            }
            finally
            {
                this.EventTimingService.StopTimingEvent("Buy Again View Model Load");
            }
        }

        void SetDateFilterButtonText()
        {
            // Ids starting with "year" omit the article: Text "Y" yields "Purchased in Y", and
            // "Last 60 Days" yields "Purchased in the last 60 days". Substring(0, 4) requires Ids
            // of at least four characters.
            DateFilterButtonText = "Purchased in " + ((SelectedDateOption.Id.Substring(0, 4) == "year") ? "" : "the ") + SelectedDateOption.Text.ToLowerInvariant();
            DateFilterButtonAccessibilityText = "Last Purchased Filter, Selected option is Purchased in " + ((SelectedDateOption.Id.Substring(0, 4) == "year") ? "" : "the ") + SelectedDateOption.Text.ToLowerInvariant();
            // Ends with the expanded state as of this call, so it has to run after
            // IsDateFilterExpanded changes to stay current.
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

            Title = "No products have been purchased in " + ((SelectedDateOption.Id.Substring(0, 4) == "year") ? "" : "the ") + SelectedDateOption.Text.ToLowerInvariant() + ".";
        }
        #endregion

        #region Command Methods

        protected override Task DoSignIn()
            => NavigationService.Navigate<LoginViewModel, LoginParameter>(new LoginParameter(null, LoginSource.BuyAgain));

        /// <summary>
        /// Changes to the Shop tab with a presentation hint rather than navigating to a new view.
        /// </summary>
        private Task DoHandleShop() => NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ShopViewModel)));

        private void DoDateFilter()
        {
            // The filter is marked expanded and announced before the sheet opens; the callbacks
            // below handle the choices later.
            IsDateFilterExpanded = true;
            DateFilterAnnounanceStateAccessibilityText("Date Filter Dropdown Currently Expanded", 0);

            var config = new ActionSheetConfig
            {
                Title = "Filter Purchases",
            };

            config.SetCancel(strings.Cancel.ToTitleCase(), () =>
            {
                // Callbacks use Task.Run, so their property changes and reloads happen on a
                // thread-pool thread.
                Task.Run(async () =>
                {
                    IsDateFilterExpanded = false;
                    // The placeholder's Text equals strings.Cancel, so ApplyDateOptionSelection
                    // returns at once and the selection and list stay as they were.
                    await ApplyDateOptionSelection(new StaticDataObject { Text = strings.Cancel });
                    DateFilterAnnounanceStateAccessibilityText("No values Selected, Date Filter Dropdown Currently Collapsed", 0);
                });
            });
            foreach (StaticDataObject dateOption in DateRangeOptions)
            {
                // C# gives each foreach iteration its own dateOption, so each entry applies
                // exactly the option it displays.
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
        /// Callers can't await this; with timeDelay 0, which every call here passes, it announces
        /// before returning.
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
            // Null or Cancel-text options do nothing and return a completed task.
            if (selectedOption == null || selectedOption.Text.Equals(strings.Cancel, StringComparison.Ordinal))
            {
                return Task.Delay(0);
            }

            // Cleared before the labels are rebuilt, so after a real choice the dropdown text
            // reads "Currently Collapsed".
            IsDateFilterExpanded = false;
            SelectedDateOption = selectedOption;
            SetDateFilterButtonText();

            DateFilterAnnounanceStateAccessibilityText(" Value Selected is " + SelectedDateOption.Text.ToLowerInvariant() + " , Date Filter Dropdown Currently Collapsed", 0);
            // Returns the reload's task to the awaiting callback.
            return ReloadDataAsync();
        }
        #endregion

    }
}
