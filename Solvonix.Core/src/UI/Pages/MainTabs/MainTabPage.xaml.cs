/*
 * Builds and manages the app's bottom-tab shell. When the view model's list of tab names changes,
 * the names are sorted into a fixed order through this class's own Compare. Each known name
 * becomes a NavigationPage around a page the navigation helper creates, and the tab children are
 * replaced only after every tab has been built. Selection is synced both ways:
 * OnCurrentPageChanged sends the new index to the model through UpdateDefaultPosition, and a
 * DefaultPosition change moves CurrentPage back. App lifecycle calls go to the page the navigation
 * helper reports as current, unless that is this tab page, in which case they are handled here,
 * mainly by running the model's Load command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Initializers;
using Solvonix.Core.UI.Entities.Interfaces;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Interfaces.Navigation;
using Solvonix.Core.UI.Entities.PageModels;
using Solvonix.Core.UI.Entities.PageModels.MainTabs;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Home;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Services;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Shop;
using Solvonix.Core.UI.Pages.MainTabs.Account;
using Solvonix.Core.UI.Pages.MainTabs.Cart;
using Solvonix.Core.UI.Pages.MainTabs.Home;
using Solvonix.Core.UI.Pages.MainTabs.Services;
using Solvonix.Core.UI.Pages.MainTabs.Shop;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core.UI.Pages.MainTabs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class MainTabPage : TabbedPage, IAppStateAware, IComparer<string>, IBaseAppView<MainTabPageViewModel>
    {
        /// <summary>
        /// Sorted tab names last used to build Children; OnCollectionChanged compares new names
        /// against it to skip a rebuild, and its count bounds the Android forced-disappearing step
        /// in OnCurrentPageChanged.
        /// </summary>
        private List<string> _currentPageNames;
        /// <summary>
        /// Names of tab root pages that have already had the extra SendDisappearing on Android;
        /// once it holds as many entries as _currentPageNames, that step is no longer attempted.
        /// </summary>
        private readonly List<string> _currentPageNamesLoaded;
        /// <summary>
        /// Index of the tab last recorded in OnCurrentPageChanged; it starts at 0 and is not
        /// updated when the new index equals DefaultPosition.
        /// </summary>
        private int _previousPageIndex;
        /// <summary>
        /// Lets the first OnCurrentPageChanged, raised when the first tab gets selected, skip the
        /// Android appearing step and the position update.
        /// </summary>
        private bool _isInitialPage = true;
        private bool _isPartnerAccountLinked;
        /// <summary>
        /// UTC time of the last sleep; OnAppearing on Android uses it to detect a background stay
        /// over 30 minutes, and an iOS resume clears it.
        /// </summary>
        private DateTime? _lastSleepTime;

        public MainTabPage()
        {
            InitializeComponent();
            _currentPageNames = new List<string>();
            _currentPageNamesLoaded = new List<string>();
            // The helper is resolved once and kept, while Model is resolved from the container on
            // every access, so these subscriptions and later reads reach the same view model only
            // if the container returns one shared instance.
            NavigationHelper = DryIoc.Resolver.Resolve<INavigationHelper>(CoreInitializer.Container);
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            // Tabs are built only from these collection events, so no tab exists until the model
            // fills TabPageNames.
            Model.TabPageNames.CollectionChanged += OnCollectionChanged;
            Model.PropertyChanged += OnModelPropertyChanged;
        }

        private INavigationHelper NavigationHelper { get; }

        public new ICommand AppearingCommand { get; set; }

        public new ICommand DisappearingCommand { get; set; }

        public MainTabPageViewModel Model => DryIoc.Resolver.Resolve<MainTabPageViewModel>(CoreInitializer.Container);

        public void DisposePage()
        {
        }

        object IBaseAppView.Model => Model;

        public bool IsPartnerAccountLinked
        {
            get => _isPartnerAccountLinked;
            set
            {
                _isPartnerAccountLinked = value;
                OnPropertyChanged(nameof(IsPartnerAccountLinked));
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Only a selected tab whose navigation stack holds more than one page lets the base
            // pop it; otherwise returning true marks the press handled, so back does nothing on a
            // tab root.
            if (CurrentPage is NavigationPage navigationPage && !navigationPage.IsNull()
                && navigationPage.Navigation.NavigationStack.Count > 1)
            {
                return base.OnBackButtonPressed();
            }

            return true;
        }

        // The order we want is "HomePage = 0", "ShopPage = 1", "CartPage = 2", "ServicesPage = 3", "AccountPage = 4".
        // We can ensure the order by implementing the Compare method.
        public int Compare(string x, string y)
        {
            // If x has the same value as y, they are in the same order.
            if (Equals(x, y))
            {
                return 0;
            }

            // Each name is checked on both sides before the next one, so the higher-ranked name
            // wins: Compare("CartPage", "ShopPage") passes the Home checks, then finds y is
            // ShopPage and returns 1, putting Shop first.
            if (Equals(x, "HomePage"))
            {
                return -1;
            }

            if (Equals(y, "HomePage"))
            {
                return 1;
            }

            if (Equals(x, "ShopPage"))
            {
                return -1;
            }

            if (Equals(y, "ShopPage"))
            {
                return 1;
            }

            if (Equals(x, "CartPage"))
            {
                return -1;
            }

            if (Equals(y, "CartPage"))
            {
                return 1;
            }

            if (Equals(x, "ServicesPage"))
            {
                return -1;
            }

            if (Equals(y, "ServicesPage"))
            {
                return 1;
            }

            if (Equals(x, "AccountPage"))
            {
                return -1;
            }

            if (Equals(y, "AccountPage"))
            {
                return 1;
            }

            // Two unknown names compare equal, and any unknown name sorts after all five known
            // ones because a known name on either side returns first.
            return 0;
        }

        public async Task OnResumeApplicationAsync()
        {
            var currentNavHelperPage = NavigationHelper.CurrentPage;
            // The connection subscription is restored before forwarding, so it happens whichever
            // page handles the rest.
            Model.SubscribeToConnectionChanged();
            // Another lifecycle-aware page on top takes over the resume entirely, and this page
            // does no reload.
            if (!(currentNavHelperPage is MainTabPage) && currentNavHelperPage is IAppStateAware page)
            {
                await page.OnResumeApplicationAsync();
                return;
            }

            // Only iOS reloads on resume; on Android the reload path is OnAppearing, with its
            // long-sleep check.
            if (Device.RuntimePlatform == Device.iOS)
            {
                _lastSleepTime = null;
                if (Model.Load.CanExecute(null))
                {
                    Model.Load.Execute(null);
                }
            }

            await Task.CompletedTask;
        }

        public async Task OnSleepApplicationAsync()
        {
            // The time and the IsColdStart flag are set before forwarding, so they are recorded
            // even when another page handles the sleep.
            _lastSleepTime = DateTime.UtcNow;
            Model.IsColdStart = false;
            Model.UnsubscribeToConnectionChanged();
            var currentNavHelperPage = NavigationHelper.CurrentPage;
            if (!(currentNavHelperPage is MainTabPage) && currentNavHelperPage is IAppStateAware page)
            {
                await page.OnSleepApplicationAsync();
                return;
            }
            await Task.CompletedTask;
        }

        public async Task OnStartApplicationAsync()
        {
            if (Model.Load.CanExecute(null))
            {
                Model.Load.Execute(null);
            }
            await Task.CompletedTask;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Example: asleep at 10:00 UTC and appearing at 10:31 is over 30 minutes, so it waits
            // 3 seconds and clears the time so the next appearing doesn't wait; appearing at 10:20
            // skips the wait and keeps the time.
            if (Device.RuntimePlatform == Device.Android
                && _lastSleepTime.HasValue
                && DateTime.UtcNow.Subtract(_lastSleepTime.Value) > TimeSpan.FromMinutes(30))
            {
                // This is a wait for the Xamarin UI to load so that the screen can prepare itself.
                await Task.Delay(TimeSpan.FromSeconds(3));
                _lastSleepTime = null; 
            }

            // Load runs on every appearing when it can execute, not only after a long sleep.
            if (Model.Load.CanExecute(null))
            {
                Model.Load.Execute(null);
            }
            NavigationPage.SetHasNavigationBar(this, false);;
        }
        
        protected override void OnCurrentPageChanged()
        {
            base.OnCurrentPageChanged();
            if (CurrentPage.IsNull())
            {
                // With no tab selected, the helper's current page is cleared so lifecycle calls
                // are not forwarded to a page from an earlier tab.
                NavigationHelper.CurrentPage = null;
                return;
            }

            // The helper gets the top page of the selected tab's stack rather than the
            // NavigationPage itself; this is the page OnResume and OnSleep forward to.
            NavigationHelper.CurrentPage = CurrentPage.Navigation.NavigationStack.LastOrDefault();
            if (_isInitialPage)
            {
                _isInitialPage = false;
            }
            else
            {
                // This will make sure android invokes Appearing even if the tab changes.
                if (CurrentPage is NavigationPage navigationPage && Device.RuntimePlatform == Device.Android)
                {
                    // The first visit to each tab's root page also gets a SendDisappearing before
                    // SendAppearing; the lookup uses Contains, so a stored name that contains the
                    // current name counts as already loaded.
                    if (_currentPageNamesLoaded.Count != _currentPageNames.Count
                        && navigationPage.CurrentPage.BindingContext is NavigatingViewModel navigatingViewModel
                        && _currentPageNamesLoaded.FirstOrDefault(a =>
                                a.Contains(navigatingViewModel.CurrentPageName))
                            == null)
                    {
                        _currentPageNamesLoaded.Add(navigatingViewModel.CurrentPageName);
                        navigationPage.CurrentPage.SendDisappearing();
                    }

                    navigationPage.CurrentPage.SendAppearing();
                }

                Title = CurrentPage?.Title;
                var index = Children.IndexOf(CurrentPage);
                // A selection caused by OnModelPropertyChanged lands on DefaultPosition and stops
                // here, so the index is not sent back to the model: model sets 2, tab 2 is
                // selected, index 2 matches, and nothing is echoed.
                if (Model.DefaultPosition == index || _previousPageIndex == index)
                {
                    return;
                }

                // This will make sure to disappear the previous page when the child pages of NavigationPage are removed from the stack.
                if (Device.RuntimePlatform == Device.Android && _previousPageIndex >= 0 && Children.Count > _previousPageIndex)
                {
                    // The previous tab and the top page of its stack both get Disappearing; the
                    // as-casts make a child that is not a NavigationPage a no-op.
                    var previousNavigationPage = Children[_previousPageIndex] as NavigationPage;
                    (previousNavigationPage as Page)?.SendDisappearing();
                    previousNavigationPage?.CurrentPage?.SendDisappearing();
                }
                
                _previousPageIndex = index;
                // IndexOf gives -1 for a page not in Children, which is sent as 0.
                Model.UpdateDefaultPosition.Execute(index == -1 ? 0 : index);
            }
        }

        private Page GetHomePage()
        {
            // The helper creates the view model and its view, and the tab is registered under its
            // name with a fixed index matching the Compare order.
            var homePage = (Page)NavigationHelper.SetupModelAndGetView<HomePageViewModel>();
            var tab = new NavigationPage(homePage)
            {
                IconImageSource = "ic_pets_bottom_nav.png", 
                Title = AppResources.HomeText
            };
            NavigationHelper.RegisterBottomTab<HomePageViewModel>("HomePage", 0);
            return tab;
        }

        private Page GetShopPage()
        {
            var shopPage = (Page)NavigationHelper.SetupModelAndGetView<ShopPageViewModel>();
            NavigationHelper.RegisterBottomTab<ShopPageViewModel>("ShopPage", 1);
            var tab = new NavigationPage(shopPage)
            {
                IconImageSource = "ic_shop_bottom_nav.png",
                Title = AppResources.ShopText
            };
            return tab;
        }

        private Page GetCartPage()
        {
            var cartPage = (Page)NavigationHelper.SetupModelAndGetView<CartPageViewModel>();
            NavigationHelper.RegisterBottomTab<CartPageViewModel>("CartPage", 2);
            return new NavigationPage(cartPage)
            {
                IconImageSource = "ic_cart_bottom_nav.png",
                Title = AppResources.CartText
            };
        }

        private Page GetServicesPage()
        {
            var servicesPage = (Page)NavigationHelper.SetupModelAndGetView<ServicesPageViewModel>();
            NavigationHelper.RegisterBottomTab<ServicesPageViewModel>("ServicesPage", 3);
            return new NavigationPage(servicesPage)
            {
                IconImageSource = "ic_grooming_calendar_bottom_nav.png", 
                Title = AppResources.ServicesText
            };
        }

        private Page GetAccountPage()
        {
            var accountPage = (Page)NavigationHelper.SetupModelAndGetView<AccountPageViewModel>();
            NavigationHelper.RegisterBottomTab<AccountPageViewModel>("AccountPage", 4);
            return new NavigationPage(accountPage)
            {
                IconImageSource = "ic_account_bottom_nav.png",
                Title = AppResources.AccountText 
            };
        }

        private void OnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // An empty name list returns early and leaves the existing tabs in place.
            if (!Model.TabPageNames.Any())
            {
                return;
            }
            var pageNames = Model.TabPageNames.ToList();
            pageNames.Sort(this);
            // A rebuild is skipped only when the sorted names match the stored ones and Children
            // already holds that many tabs.
            if (_currentPageNames.Count == pageNames.Count &&
                Children.Count == pageNames.Count && pageNames.TrueForAll(p => _currentPageNames.Contains(p)))
            {
                return;
            }
            // The names are stored before building, so a failed build still leaves them recorded
            // while Children keeps the old tabs.
            _currentPageNames = pageNames;
            var pages = new List<Page>();
            try
            {
                foreach (var pageName in pageNames)
                {
                    switch (pageName)
                    {
                        // Names outside these five fall through the switch and get no tab.
                        case "HomePage":
                            pages.Add(GetHomePage());
                            break;
                        case "ShopPage":
                            pages.Add(GetShopPage());
                            break;
                        case "CartPage":
                            pages.Add(GetCartPage());
                            break;
                        case "ServicesPage":
                            pages.Add(GetServicesPage());
                            break;
                        case "AccountPage":
                            pages.Add(GetAccountPage());
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                // Any builder exception leaves Children untouched and switches the model to its
                // error screen.
                Console.WriteLine(exception);
                Model.ShowErrorScreen = true;
                return;
            }
            
            // Children is cleared only after every page is built, so the swap happens in one step
            // after all builds succeed.
            Children.Clear();
            if (Children is List<Page> pageList)
            {
                pageList.AddRange(pages);
            }
            else
            {
                foreach (var page in pages)
                {
                    Children.Add(page);
                }
            }
        }

        private void OnModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(Model.DefaultPosition))
            {
                return;
            }

            var defaultPosition = Model.DefaultPosition;
            // Out-of-range positions are ignored, such as -1, or 5 when there are four tabs;
            // setting CurrentPage raises OnCurrentPageChanged, which sees the index equal
            // DefaultPosition and does not update the model again.
            if (Children.Count > defaultPosition && defaultPosition >= 0)
            {
                CurrentPage = Children[defaultPosition];
            }
        }

        public void Dispose() { }
    }
}
