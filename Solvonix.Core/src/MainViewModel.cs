/*
 * Runs the app's main tabbed screen. It records which tab is current, keeps the badge values for
 * the cart, pets and account tabs, and turns incoming deep-link messages into tab switches or
 * pushed screens. The constructor subscribes handlers for login status, connectivity, cart,
 * deep-link, curbside and unread-count messages. Init then picks the first tab and runs one-time
 * startup setup. A deep link is read from saved storage and dropped if the same route was handled
 * in the last five seconds. Otherwise its lowercased path is matched against known patterns and
 * passed to a DeepLinkTo helper, which records the target tab with SetCurrentTab before asking
 * navigation to show it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using Solvonix.SAL;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Solvonix.Core
{
    /// <summary>
    /// The TabParameter passed to Init decides which tab is selected first. The rest of the state
    /// here changes through message handlers, commands and deep links.
    /// </summary>
    public class MainViewModel : BaseViewModel<TabParameter>
    {
        /// <summary>
        /// Milliseconds to wait after switching to the Shop tab before pushing a product or
        /// category screen on top of it.
        /// </summary>
        const int DEEP_LINK_WAIT_MS = 1000;

        private bool _userLoggedIn;
        public bool UserLoggedIn
        {
            get => _userLoggedIn;
            set => SetProperty(ref _userLoggedIn, value);
        }

        /// <summary>
        /// Cart tab badge text. It is empty for an empty cart, the count from 1 to 99, or "99+"
        /// above that. Only OnCartRefreshed builds it. The setter raises a change notification on
        /// every assignment, even when the value is the same.
        /// </summary>
        private string _cartbadgeCount;
        public string CartBadgeCount
        {
            get => _cartbadgeCount;
            set
            {
                _cartbadgeCount = value;
                RaisePropertyChanged(() => CartBadgeCount);
            }
        }

        /// <summary>
        /// Pets tab badge text, capped at "99+" like the cart badge. It is cleared on logout and
        /// when there are no pets.
        /// </summary>
        private string _petsBadgeCount;
        public string PetsBadgeCount
        {
            get => _petsBadgeCount;
            set
            {
                _petsBadgeCount = value;
                RaisePropertyChanged(() => PetsBadgeCount);
            }
        }

        /// <summary>
        /// Set from the PartnerSignedInMessage payload while a user is logged in, and forced back
        /// to false on logout.
        /// </summary>
        private bool _showBadgeOnAccountTab;
        public bool ShowBadgeOnAccountTab
        {
            get => _showBadgeOnAccountTab;
            set => SetProperty(ref _showBadgeOnAccountTab, value);
        }

        /// <summary>
        /// Each AccountTabUnreadCountMessage inverts this flag. A change notification therefore
        /// fires on every message, and the value itself says nothing about how many items are
        /// unread.
        /// </summary>
        private bool _showUnreadCountOnAccountTab;
        public bool ShowUnreadCountOnAccountTab
        {
            get => _showUnreadCountOnAccountTab;
            set
            {
                _showUnreadCountOnAccountTab = value;
                RaisePropertyChanged(() => ShowUnreadCountOnAccountTab);
            }
        }

        /// <summary>
        /// Null until SetCurrentTab first runs. GetCurrentTab then reports default(Tab).
        /// </summary>
        private Tab? _currentTab;
        /// <summary>
        /// The tab commands store the tab container view model type here, while deep links, Init
        /// and push notifications store the inner view model type. Code reading this must accept
        /// both.
        /// </summary>
        private Type _currentTabViewModel;
        public Type CurrentTabViewModelType => _currentTabViewModel;

        /// <summary>
        /// Lowercases the title and prefixes "tab-". The Pets and Home titles are compared
        /// case-insensitively and get "tab-cc " instead. For example, a title "Cart" gives
        /// "tab-cart". A null title throws on ToLower.
        /// </summary>
        public string GetTabTrackingTag(string tabTitle)
        {
            tabTitle = tabTitle.ToLower();

            var prefix = "tab-";
            if (tabTitle == strings.Pets.ToLower() || tabTitle == strings.Home.ToLower())
            {
                prefix = prefix + "cc" + " ";
            }
            return prefix + tabTitle;
        }

        //-------------TabSetup------------------
        public List<Type> TabViewModelTypes { get; } = new List<Type>() {
            typeof(ServicesViewModel),
            typeof(CompleteCareViewModel),
            typeof(ProfileViewModel),
            typeof(ShopViewModel),
            typeof(CartViewModel)
        };

        /// <summary>
        /// Starts navigation to all five tab view models at once, without waiting between them. The
        /// returned task completes when every navigation has finished, and it faults if any one of
        /// them faults.
        /// </summary>
        public Task SetupTabs()
        {
            var createViewModelTasks = new[] {
                NavigationService.Navigate(typeof(CompleteCareViewModel)),
                NavigationService.Navigate(typeof(ShopViewModel)),
                NavigationService.Navigate(typeof(CartViewModel)),
                NavigationService.Navigate(typeof(ServicesViewModel)),
                NavigationService.Navigate(typeof(ProfileViewModel))};

            return Task.WhenAll(createViewModelTasks);
        }

        /// <summary>
        /// Async void, so callers cannot await it. The outer catch swallows every exception, so a
        /// failing route does nothing. The route comes from UrlRoutingService, not from the message
        /// itself.
        /// </summary>
        private async void OnUrlRouteMessage(DeepLinkMessage obj)
        {
            try
            {
                // Expires old entries first, so a route handled more than five seconds ago is
                // accepted again.
                ExpireDeepLinks();
                var route = await UrlRoutingService.RetrieveSavedRoute();
                // A repeat inside the window returns before ClearDeepLinks, so the saved route is
                // left in place.
                if (_handledDeepLinks.ContainsKey(route))
                {
                    return;
                }
                // The route is recorded before the empty check below, so an empty route is also
                // de-duplicated for five seconds.
                _handledDeepLinks.Add(route, DateTimeOffset.Now.AddSeconds(5));

                // Clears the saved links before dispatching. A handler that later throws still
                // leaves them cleared.
                await UrlRoutingService.ClearDeepLinks();
                if (string.IsNullOrEmpty(route))
                {
                    return;
                }

                string host, lowerRoute;

                // A relative route such as "app/product/abc" makes the Uri constructor throw. The
                // fallback then uses the whole lowercased route for both host and path, which lets
                // the "app/..." patterns below match.
                try
                {
                    var uri = new Uri(route);
                    host = (uri.Host ?? route).ToLower();
                    lowerRoute = (uri.AbsolutePath ?? route).ToLower();
                }
                catch
                {
                    host = route.ToLower();
                    lowerRoute = route.ToLower();
                }

                // The first matching branch wins, so specific patterns must stay above generic
                // ones. For example, "app/account-tab/pals-rewards" must be tested before
                // "app/account-tab", and "app/services-tab/grooming" before "app/services-tab". A
                // route that matches nothing is silently ignored.
                if (lowerRoute.Contains("/product/") || lowerRoute.Contains("app/product/"))
                {
                    await DeepLinkToPlpOrPdp(route, true);
                }
                else if (lowerRoute.Contains("/category/") || lowerRoute.Contains("app/category/"))
                {
                    await DeepLinkToPlpOrPdp(route, false);
                }
                else if (lowerRoute.Contains("/petcoservicesbookgroomingview") || lowerRoute.Contains("app/services-tab/grooming"))
                {
                    await DeepLinkToServices(ServicesParameter.Tile.Grooming);
                }
                else if (lowerRoute.Contains("/petcoservicesbookdogtrainingview") || lowerRoute.Contains("app/services-tab/in-store-training"))
                {
                    await DeepLinkToServices(ServicesParameter.Tile.Training);
                }
                else if (host.Contains("stores.solvonix.com") || lowerRoute.Contains("app/store/"))
                {
                    await DeepLinkToStoreDetail(route);
                }
                else if (lowerRoute.Contains("/palsrewardsandoffersview") || lowerRoute.Contains("app/account-tab/pals-rewards"))
                {
                    await DeepLinkToAccount(ProfileParameter.Target.PalsRewards);
                }
                else if (lowerRoute.Contains("/repeatdeliverylistingview") || lowerRoute.Contains("app/account-tab/repeat-delivery"))
                {
                    await DeepLinkToAccount(ProfileParameter.Target.RepeatDelivery);
                }
                else if (lowerRoute.Contains("/petcomymembershipsview") || lowerRoute.Contains("app/account-tab/vital-care") || lowerRoute.Contains("app/account-tab/membership"))
                {
                    await DeepLinkToAccount(ProfileParameter.Target.VitalCare);
                }
                else if (lowerRoute.Contains("/rightfoodfinder") || lowerRoute.Contains("app/services-tab/right-food-finder"))
                {
                    await DeepLinkToServices(ServicesParameter.Tile.FoodCoach);
                }
                else if (lowerRoute.Contains("/veterinary-services") || lowerRoute.Contains("app/services-tab/vet"))
                {
                    await DeepLinkToServices(ServicesParameter.Tile.Zalrinix);
                }
                else if (lowerRoute.Contains("app/account-tab"))
                {
                    await DeepLinkToAccount(ProfileParameter.Target.None);
                }
                else if (lowerRoute.Contains("/petprofiledisplayview") || lowerRoute.Contains("app/pets-tab"))
                {
                    await DeepLinkToCompleteCare();
                }
                else if (lowerRoute.Contains("/cart") || lowerRoute.Contains("app/cart-tab"))
                {
                    await DeepLinkToCart();
                }
                else if (lowerRoute.Contains("/pet-services") || lowerRoute.Contains("app/services-tab"))
                {
                    await DeepLinkToServices(ServicesParameter.Tile.None);
                }
                else if (lowerRoute.Contains("app/whole-health/"))
                {
                    await DeepLinkToWholeHealthPet(route);
                }
                else if (lowerRoute.Contains("/shop") || lowerRoute.Contains("app/shop-tab"))
                {
                    await DeepLinkToShop();
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Removes "app/whole-health" and splits the rest on '/'. For "app/whole-health/42" this
        /// gives ["", "42"], two segments, so the list screen opens for pet 42. For
        /// "app/whole-health/42/Dental" it gives three segments, so the Dental detail screen opens.
        /// Any other segment count leaves the id null, and the method returns a completed task
        /// without navigating.
        /// </summary>
        private Task DeepLinkToWholeHealthPet(string route)
        {
            Task task = Task.CompletedTask;
            if (string.IsNullOrEmpty(route))
                return task;
            int idSelected = 0;
            string petIdString = null;
            string nextLevel = null;
            string[] segments = route.Replace("app/whole-health", "").Split(Char.Parse("/"));
            var isDetail = false;
            if (segments.Length == 2)
            {
                petIdString = segments[1];
                isDetail = false;
            }
            else if (segments.Length == 3)
            {
                petIdString = segments[1];
                nextLevel = segments[2];
                isDetail = true;
            }

            var petIdSucceeded = int.TryParse(petIdString, out idSelected);
            // A case-insensitive substring test against the comma-separated section list.
            // nextLevel itself is passed on with its original case.
            var sectionExist = nextLevel != null && "Weight, Mobility, SkinCoat, Pest, Dental, Digestion, Activity, Behavior".ToLower().Contains(nextLevel.ToLower());
            // Nothing happens unless the pet id parses as an integer. A detail route also needs a
            // recognised section.
            if (petIdSucceeded == true)
            {
                if (isDetail == false)
                {
                    var wholeHealthNavigationParameter = new WholeHealthNavigationParameter { PetMasterId = idSelected.ToString() };
                    task = NavigationService.Navigate<WholeHealthNavigationParameter>(typeof(WholeHealthListViewModel), wholeHealthNavigationParameter);
                }
                else if (sectionExist)
                {
                    var wholeHealthDetailParameter = new WholeHealthDetailParameter(idSelected.ToString(), nextLevel);
                    task = NavigationService.Navigate<WholeHealthDetailParameter>(typeof(WholeHealthCategoryDetailListViewModel), wholeHealthDetailParameter);
                }
            }
            return task;

        }
        /// <summary>
        /// Deeplink to store detail screen
        /// </summary>
        /// <param name="route"></param>
        /// <returns></returns>
        private Task DeepLinkToStoreDetail(string route)
        {
            // The store id is read as the text after the last '-', up to ".html" or the end of the
            // route. For "store-name-1234.html", the last '-' is at index 10, so startIndex is 11.
            // ".html" is at 15, so the length is 4 and the id is "1234".
            if (!route.Contains("-"))
                return Task.CompletedTask;

            var startIndex = route.LastIndexOf('-') + 1;
            // The route contains '-', so startIndex is at least 1. This test only rejects a route
            // whose sole '-' is its first character.
            if (startIndex > 1)
            {
                var endIndex = route.LastIndexOf(".html");
                // Covers ".html" being absent (LastIndexOf returns -1) or appearing before the
                // last '-'. In both cases the id runs to the end of the route.
                if (endIndex < startIndex)
                    endIndex = route.Length;
                var length = endIndex - startIndex;
                var possibleId = route.Substring(startIndex, length);

                if (!string.IsNullOrEmpty(possibleId))
                {
                    var storeId = 0;
                    if (int.TryParse(possibleId, out storeId))
                    {
                        // Zero or negative ids are ignored. A valid id opens store detail without
                        // the change-store option.
                        if (storeId > 0)
                        {
                            var storeDetOParameter = new StoreDetailParameter { Store = new Store { Id = storeId }, ChangeStoreVisible = false };
                            return NavigationService.Navigate<StoreDetailParameter>(typeof(StoreDetailViewModel), storeDetOParameter);
                        }
                    }
                }
            }
            return Task.CompletedTask;
        }

        private void ExpireDeepLinks()
        {
            // ToList takes a copy of the expired keys before removing them, because a Dictionary
            // cannot be changed while it is being enumerated.
            foreach (var item in _handledDeepLinks.Where(x => x.Value <= DateTimeOffset.Now).Select(x => x.Key).ToList())
            {
                _handledDeepLinks.Remove(item);
            }
        }

        private Task DeepLinkToServices(ServicesParameter.Tile target)
        {
            // Records the tab before sending the hint, so GetCurrentTab already reports Services
            // while the switch runs. The tile is carried to the tab in ServicesParameter.
            SetCurrentTab(typeof(ServicesViewModel), Tab.Services);
           return NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ServicesViewModel), new ServicesParameter { TileToSelect = target })); ;   
        }

        /// <summary>
        /// Maps each handled route to the time it expires. Only OnUrlRouteMessage and
        /// ExpireDeepLinks read or change it.
        /// </summary>
        private readonly Dictionary<string, DateTimeOffset> _handledDeepLinks = new Dictionary<string, DateTimeOffset>();

        /// <summary>
        /// Switches to Shop and waits DEEP_LINK_WAIT_MS. It then pushes either product detail, with
        /// the slug as the product id, or a category product list, with the slug as the category
        /// id.
        /// </summary>
        private async Task DeepLinkToPlpOrPdp(string route, bool isPdp)
        {
            SetCurrentTab(typeof(ShopViewModel), Tab.Shop);

            await NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ShopViewModel), null));

            // Lean on existing framework code in TabContainer to cause Shop Tab to update its current screen & offline deep linking
            await Task.Delay(DEEP_LINK_WAIT_MS);

            // Takes the slug from the raw route, not the lowercased path, so the id keeps its
            // case.
            string slug = GetSlug(route);
            if (isPdp)
            {
                await NavigationService.Navigate<ProductDetailSetup>(typeof(ProductDetailViewModel), new ProductDetailSetup { Id = slug });
            }
            else
            {
                await NavigationService.Navigate<FilterParameter>(typeof(ProductListViewModel), new FilterParameter(FilterParameterType.Category) { Category = new DataObjects.Category { Id = slug } });
            }
        }

        /// <summary>
        /// A logged-in user goes straight to the Account tab. Otherwise the login screen is shown
        /// and awaited. The tab switch happens only if the returned result reports a successful
        /// login, so a null or failed result ends without navigating.
        /// </summary>
        private async Task DeepLinkToAccount(ProfileParameter.Target target)
        {
            if (Settings.UserHasLoggedIn)
            {
                SetCurrentTab(typeof(ProfileViewModel), Tab.Account);

                await NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ProfileViewModel), new ProfileParameter { TargetViewModel = target }));
            }
            else
            {
                var results = await NavigationService.Navigate<LoginParameter, LoginResult>(typeof(LoginViewModel), new LoginParameter(LoginSource.DeepLink));
                if (results?.IsLoggedIn == true)
                {
                    SetCurrentTab(typeof(ProfileViewModel), Tab.Account);

                    await NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ProfileViewModel), new ProfileParameter { TargetViewModel = target }));
                }
            }
        }

        private Task DeepLinkToCompleteCare()
        {
            // Like the other plain tab helpers, this sends no parameter, so it only switches to
            // the tab.
            SetCurrentTab(typeof(CompleteCareViewModel), Tab.CompleteCare);

            return NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(CompleteCareViewModel), null));
        }

        private Task DeepLinkToCart()
        {
            SetCurrentTab(typeof(CartViewModel), Tab.Cart);

            return NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(CartViewModel), null));
        }

        private Task DeepLinkToShop()
        {
            SetCurrentTab(typeof(ShopViewModel), Tab.Shop);

            return NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ShopViewModel), null));
        }


        /// <summary>
        /// For an absolute URI it returns the last path segment, which excludes the query string.
        /// For a relative route it takes the text after the last '/' and cuts it at '?'. For
        /// example, "app/product/abc?x=1" gives "abc".
        /// </summary>
        private string GetSlug(string route)
        {
            try
            {
                var uri = new Uri(route);

                return uri.Segments.Last();
            }
            catch
            {
                return route.Split(Char.Parse("/")).Last().Split(Char.Parse("?"))[0].Replace("/", string.Empty);
            }
        }


        // This command will declare what needs to be done when the Button is clicked.
        public IMvxCommand ShowHomeCommand
        {
            get
            {
                // A new command instance is built each time the property is read. When its bool
                // argument is true, a tracking event is posted before navigating.
                return new MvxCommand<bool>(async (trackEvent) =>
                {
                    if (trackEvent)
                    {
                        TrackingService.PostTrackingEvent(GetTabTrackingTag(strings.Pets));
                    }

                    // Stores the container view model type, not CompleteCareViewModel, as the
                    // current tab view model.
                    SetCurrentTab(typeof(CompleteCareTabContainerViewModel), Tab.CompleteCare);

                    await NavigationService.Navigate<CompleteCareTabContainerViewModel>();
                });
            }
        }

        // This command will declare what needs to be done when the Button is clicked.
        public IMvxCommand ShowCartCommand
        {
            get
            {
                // Same pattern as ShowHomeCommand: optional tracking, then the current tab is
                // recorded, then navigation to the cart container.
                return new MvxCommand<bool>(async (trackEvent) =>
                {
                    if (trackEvent)
                    {
                        TrackingService.PostTrackingEvent(GetTabTrackingTag(strings.Cart));
                    }

                    SetCurrentTab(typeof(CartTabContainerViewModel), Tab.Cart);

                    await NavigationService.Navigate<CartTabContainerViewModel>();

                });
            }
        }

        public IMvxCommand ShowShopCommand
        {
            get
            {
                // The tracking tag for the Shop title never gets the "cc " prefix.
                return new MvxCommand<bool>(async (trackEvent) =>
                {
                    if (trackEvent)
                    {
                        TrackingService.PostTrackingEvent(GetTabTrackingTag(strings.Shop));
                    }

                    SetCurrentTab(typeof(ShopTabContainerViewModel), Tab.Shop);

                    await NavigationService.Navigate<ShopTabContainerViewModel>();

                });
            }
        }

        public IMvxCommand ShowAccountCommand
        {
            get
            {
                // Navigates to the account container whether or not a user is logged in, unlike
                // the account deep link, which may show login first.
                return new MvxCommand<bool>(async (trackEvent) =>
                {
                    if (trackEvent)
                    {
                        TrackingService.PostTrackingEvent(GetTabTrackingTag(strings.Account));
                    }

                    SetCurrentTab(typeof(AccountTabContainerViewModel), Tab.Account);

                    await NavigationService.Navigate<AccountTabContainerViewModel>();

                });
            }
        }

        public IMvxCommand ShowServicesCommand
        {
            get
            {
                // Records the services container type, whereas DeepLinkToServices records
                // ServicesViewModel.
                return new MvxCommand<bool>(async (trackEvent) =>
                {
                    if (trackEvent)
                    {
                        TrackingService.PostTrackingEvent(GetTabTrackingTag(strings.Services));
                    }

                    SetCurrentTab(typeof(ServicesTabContainerViewModel), Tab.Services);

                    await NavigationService.Navigate<ServicesTabContainerViewModel>();
                });
            }
        }

        //-------------Constructor------------------

        public MainViewModel(IAggregatedServices aggregatedServices)
            : base(aggregatedServices)
        {
            // The current login state is read right after subscribing, so the initial value does
            // not depend on receiving a message.
            SubscribeForMessage<AuthenticatedStatusChanged>(OnUserChanged);
            UserLoggedIn = AccountService.IsUserLoggedIn;

            SubscribeForMessage<ConnectivityChangedMessage>(OnConnectivityChanged);
            SubscribeForMessage<CartChangedMessage>(OnCartRefreshed);
            SubscribeForMessage<DeepLinkMessage>(OnUrlRouteMessage);
            SubscribeForMessage<CompleteCareChangedMessage>(OnCompleteCareRefreshed);
            SubscribeForMessage<ShowCurbsideStatusMessage>(async s => await HandleShowCurbside(s), false);
            SubscribeForMessage<PartnerSignedInMessage>((s) => UpdateAccountBadge(s), false);
            SubscribeForMessage<AccountTabUnreadCountMessage>(OnUnreadAccountTabCountRefreshed);
            // When offline at construction, the no-connection screen is pushed without being
            // awaited.
            if (!ConnectivityHelper.IsConnected)
            {
                NavigationService.Navigate<NoConnectionViewModel>();
            }

            // The ??= keeps any reference already registered, so only the first instance is
            // stored. The weak reference does not keep this view model alive.
            var tabInitService = aggregatedServices.TabViewModelInitService;

            //In case solo VM is kicked off first.
            tabInitService.MainViewModelRef ??= new WeakReference<MainViewModel>(this);
        }

        /// <summary>
        /// Guards against overlapping curbside messages pushing the status screen twice while one
        /// navigation is still being awaited.
        /// </summary>
        private bool _showingCurbside;

        private async Task HandleShowCurbside(ShowCurbsideStatusMessage message)
        {
            if (_showingCurbside)
            {
                return;
            }

            _showingCurbside = true;

            // A missing presentation service is treated as the screen not being shown, so
            // navigation goes ahead.
            var presentationServiceRef = MvvmCross.Mvx.IoCProvider.Resolve<IPresentationService>();

            if (!(presentationServiceRef?.IsCurbsideViewPresented() ?? false))
            {
                await NavigationService.Navigate<CurbsideStatus>(typeof(CurbsideStatusViewModel), message.Parameter);
            }

            _showingCurbside = false;
        }

        //-------------Initialization------------------
        protected override async Task Init(TabParameter parameter)
        {
            // Shop and Account start on their inner view models. Any other tab value, or a null
            // parameter, starts on CompleteCare.
            if (parameter?.TabToShow == Tab.Shop)
            {
                SetCurrentTab(typeof(ShopViewModel), Tab.Shop);
            }
            else if (parameter?.TabToShow == Tab.Account)
            {
                SetCurrentTab(typeof(ProfileViewModel), Tab.Account);
            }
            else
            {
                SetCurrentTab(typeof(CompleteCareViewModel), Tab.CompleteCare);
            }
            // Startup setup runs after the first tab is recorded.
            await InitializeAsync();
        }

        /// <summary>
        /// Runs only while Settings.HasInit is false. HasInit becomes true only after the token and
        /// payment setup both succeed. Credential, maintenance and network errors each show an
        /// alert and then call this method again, so it repeats until setup succeeds or a different
        /// exception escapes to Init. A credential error also logs the user out before the retry.
        /// </summary>
        private async Task InitializeAsync()
        {
            if (!Settings.HasInit)
            {
                // This and the OS type assignment run again on every retry, because they sit
                // inside the HasInit block.
                ConnectivityHelper.Initialize();

                Settings.ClientOSType = PlatformService.GetDeviceInfo().Platform.ToString();

                try
                {
                    //Token must be called before anything. After this long as app has internet will return a valid token
                    await InitializeTokenService.InitializeToken();
                    await PaymentService.InitializeAsync();
                }
                catch (InvalidSessionCredentialsException e)
                {
                    //Alert user and attempt to log out with guest login
                    if (e.ExtraData != null)
                    {
                        // Tags the exception's extra data with where it came from before logging
                        // it as attachments.
                        e.ExtraData.Add("Came From", "MainViewModel.InitializeAsync.InvalidSessionCredentialsException");
                        Logger.Error(e, e.ExtraData.ToAppCenterAttachments());
                    }
                    else
                    {
                        Logger.Error(e, "MainViewModel.InitializeAsync: InvalidSessionCredentialsException");
                    }                    
                    // The logout comes after the alert is dismissed, and the retry runs after the
                    // logout.
                    await UserDialogs.AlertAsync("Your session has expired. Please log back in under the account tab.", "Ruh Roh", "Ok");
                    await AccountService.LogoutAsync();
                    await InitializeAsync();
                    return;
                }
                catch (MaintenanceException ex)
                {
                    await UserDialogs.AlertAsync(ex.MaintenanceMessage, ex.Title, "try again");
                    Logger.Error(ex, "InitializeToken: NetworkException");
                    await InitializeAsync();
                    return;
                }
                catch (NetworkException ex)
                {
                    await UserDialogs.AlertAsync("Something went wrong. Please try again", "Ruh Roh", "try again");
                    Logger.Error(ex, "InitializeToken: NetworkException");
                    await InitializeAsync();
                    return;
                }

                // Reached only when no exception was caught. Every catch returns after its
                // recursive retry.
                Settings.HasInit = true;
            }
        }

        private void OnCartRefreshed(CartChangedMessage cart)
        {
            // Reads the count from CartService, not from the message. For example, 150 gives
            // "99+", 3 gives "3", and 0 or less gives an empty string.
            var count = CartService.CartCount;
            if (count > 99)
            {
                CartBadgeCount = "99+";
            }
            else if (count > 0)
            {
                CartBadgeCount = count.ToString();
            }
            else
            {
                CartBadgeCount = string.Empty;
            }

            // Broadcasts the formatted badge text, not the raw count, through Xamarin.Forms
            // MessagingCenter.
            MessagingCenter.Send<object, string>(this, "CartItemsCount", CartBadgeCount);
        }

        private void OnUnreadMessageCountRefreshed(InboxUnreadCountChangedMessage obj)
        {
            ShowUnreadCountOnAccountTab = !ShowUnreadCountOnAccountTab;
        }

        private void OnUnreadAccountTabCountRefreshed(AccountTabUnreadCountMessage obj)
        {
            // The message itself carries no data. A payload-free "UnreadCountOnAccountTab"
            // notification follows the toggle.
            ShowUnreadCountOnAccountTab = !ShowUnreadCountOnAccountTab;
            MessagingCenter.Send<object>(this, "UnreadCountOnAccountTab");
        }

        private void OnCompleteCareRefreshed(CompleteCareChangedMessage completeCare)
        {
            // A null message, null parameter, or null or empty pet list clears the badge.
            if (completeCare?.Parameter?.CompleteCarePets != null && completeCare.Parameter.CompleteCarePets.Any() && completeCare.Parameter.CompleteCarePets.Any())
            {
                // Counts sub-categories flagged HasAlert across every category of every pet. For
                // example, two pets with 3 and 1 alerts give "4".
                var cans = completeCare.Parameter.CompleteCarePets
                    .SelectMany(x => x.CompleteCareCategories.SelectMany(y => y.CompleteCareSubCategories.Where(z => z.HasAlert)))?.Count() ?? 0;

                if (Convert.ToInt32(cans) > 99)
                {
                    PetsBadgeCount = "99+";
                }
                else if (Convert.ToInt32(cans) > 0)
                {
                    PetsBadgeCount = cans.ToString();
                }
                else
                {
                    PetsBadgeCount = string.Empty;
                }
            }
            else
            {
                PetsBadgeCount = string.Empty;
            }
        }

        protected async void OnConnectivityChanged(ConnectivityChangedMessage msg)
        {
            // Anything other than full Internet access, such as Local or ConstrainedInternet,
            // pushes the no-connection screen.
            if (msg.Parameter.NetworkAccess != NetworkAccess.Internet)
            {
                await NavigationService.Navigate<NoConnectionViewModel>();
            }
        }

        /// <summary>
        /// Async void, so errors here are not seen by the messenger. The curbside check runs on
        /// both login and logout.
        /// </summary>
        private async void OnUserChanged(AuthenticatedStatusChanged msg)
        {
            UserLoggedIn = msg.Parameter;
            // On logout, both the account and pets badges are cleared.
            if (!msg.Parameter)
            {
                ShowBadgeOnAccountTab = false;
                PetsBadgeCount = string.Empty;
            }

            await CheckForCubsideAsync();
        }

        /// <summary>
        /// Updates the badge state for teh account tab for Vital Care
        /// </summary>
        /// <param name="message"></param>
        private void UpdateAccountBadge(PartnerSignedInMessage message)
        {
            // Logged in: the badge follows the message payload, converted with Convert.ToBoolean
            // and set on the main thread. Logged out: both badges are reset whatever the payload
            // says.
            if (Settings.UserHasLoggedIn)
            {
                InvokeOnMainThread(() => ShowBadgeOnAccountTab = Convert.ToBoolean(message.Parameter));
            }
            else
            {
                //Reset Service badge
                PetsBadgeCount = string.Empty;
                // Reads the field directly and only posts to the main thread when there is
                // something to reset.
                if (_showBadgeOnAccountTab)
                {
                    //Reset account badge
                    InvokeOnMainThread(() => ShowBadgeOnAccountTab = false);
                }
            }
        }

        /// <summary>
        /// Checks if there is a new cubside status.
        /// If there is, navigates to Cubside status screen
        /// </summary>
        private async Task CheckForCubsideAsync()
        {
            // A logged-out user has the stored curbside data and the guest email wiped, and no
            // network call is made.
            if (!UserLoggedIn)
            {
                Settings.CleanupCurbside();
                Settings.CurrentGuestBopusEmail = string.Empty;
                return;
            }

            try
            {
                // A null status or NONE clears the stored curbside settings. Any other status
                // shows the status screen unless it is already presented. Exceptions are
                // swallowed.
                var currentStatus = await AccountService.GetCurbsideStatusAsync();
                if (currentStatus != null && currentStatus.CurbsideOrderStatus != CurbsideOrderStatus.NONE)
                {
                    var presentationServiceRef = MvvmCross.Mvx.IoCProvider.Resolve<IPresentationService>();

                    if (!(presentationServiceRef?.IsCurbsideViewPresented() ?? false))
                    {
                        await NavigationService.Navigate<CurbsideStatus>(typeof(CurbsideStatusViewModel), currentStatus);

                    }
                }
                else
                {
                    // clean status settings
                    Settings.CleanupCurbside();
                }
            }
            catch (Exception)
            {
            }
        }

        private void SetCurrentTab(Type tabViewModel, Tab tab)
        {
            // Updates the type and the tab together, so CurrentTabViewModelType and GetCurrentTab
            // always describe the same switch.
            _currentTabViewModel = tabViewModel;
            _currentTab = tab;
        }

        public Tab GetCurrentTab()
        {
            // Returns default(Tab) before any tab has been set.
            return _currentTab.GetValueOrDefault();
        }

        //----------------------PushNotification------------------------
        public async Task PushNotificationToAccount(string targetViewModelParameter)
        {
            //Slight delay so ProfileViewModel can initialize before we attempt to change the presentation to that screen
            ProfileViewModel.InboxMsgId = targetViewModelParameter;
            // The message id is stored on the static ProfileViewModel.InboxMsgId before the wait,
            // so it is in place whichever branch runs below.
            await Task.Delay(2500);

            //If we're already on the Account tab, just push the correct screen to the top
            if (_currentTab == Tab.Account)
            {            
                // Both branches send the same Inbox hint. Only the other branch also records
                // Account as the current tab.
                await NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ProfileViewModel), new ProfileParameter { TargetViewModel = ProfileParameter.Target.Inbox, TargetViewModelParamter = targetViewModelParameter }));
            }
            else
            {
                SetCurrentTab(typeof(ProfileViewModel), Tab.Account);
                await NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ProfileViewModel), new ProfileParameter { TargetViewModel = ProfileParameter.Target.Inbox, TargetViewModelParamter = targetViewModelParameter}));
            }
        }
    }
}
