/*
 * Runs the five-tab main screen. It fills the tab list, restores the startup tab, posts analytics
 * when the tab changes, and routes incoming deep links to the matching page. The constructor
 * attaches connectivity, messaging-center and push-notification handlers, and those handlers can
 * clear the tabs, refresh the session or start deep-link routing. LoadDataAsync is the main entry
 * and runs its steps in order: the optional maintenance check and token refresh, tab setup, the
 * cart-count refresh, then deep-link handling and push setup. Pending deep links, tokens, flags
 * and the cart count live in the cached settings helper, which carries them between this model and
 * the rest of the app.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Solvonix.Core.Entities.Events;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Interfaces.Data;
using Solvonix.Core.Entities.Interfaces.Http;
using Solvonix.Core.Entities.Interfaces.Platform;
using Solvonix.Core.Entities.Interfaces.Repositories;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.Auth;
using Solvonix.Core.Entities.Models.Data;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.Entities.Models.Tracking;
using Solvonix.Core.UI.Entities.Helpers;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Account;
using Solvonix.Core.UI.Entities.PageModels.MainTabs.Cart;
using Solvonix.Core.UI.Resources.Strings;
using Solvonix.Core.Entities.Models.Shop.Cart;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs
{
    using DeviceInfo = Xamarin.Essentials.DeviceInfo;
    using IEngagementService = Solvonix.Core.Entities.Interfaces.Services.IEngagementService;
    using IPlatformService = Solvonix.Core.Entities.Interfaces.Platform.IPlatformService;
    using ITrackingService = Solvonix.Core.Entities.Interfaces.Services.ITrackingService;
    public class MainTabPageViewModel : NavigatingViewModel
    {
        /// <summary>
        /// Index of the selected tab. LogTabChangeAnalyticsEvent also reads it as the previous tab,
        /// so it must change only after that logging.
        /// </summary>
        private int _defaultPosition;
        /// <summary>
        /// Set when LoadDataAsync ends, whether it succeeds or fails, or when a tab deep link is
        /// routed. Until then UpdateDefaultPositionAsync ignores every position change.
        /// </summary>
        private bool _hasFinishedLoading;
        /// <summary>
        /// Starts true so the first load fetches the cart summary. ReceiveData sets it again on an
        /// "UpdateCartCount" message, and LoadDataAsync clears it after one fetch.
        /// </summary>
        private bool _shouldUpdateCartCount;

        private readonly IAuthServiceRepository _authServiceRepository;
        private readonly IPushNotificationService _pushNotificationService;
        private readonly ICachedSettingsHelper _cachedSettingsHelper;
        private readonly IConnectivity _connectivityHelper;
        private readonly IMaintenanceService _maintenanceService;
        private readonly IStaticDataRepository _staticDataRepository;
        private readonly ITrackingService _trackingService;
        private readonly ICartService _cartService;
        private readonly IEngagementService _engagementService;
        private readonly IBranchService _branchService;
        private readonly IPlatformService _platformServices;
        private readonly IAccountServiceRepository _accountServiceRepository;

        public MainTabPageViewModel(IConnectivity connectivityHelper,
            IAuthServiceRepository authServiceRepository,
            INavigatingViewModelHelper navigatingViewModelHelper,
            IPushNotificationService pushNotificationService,
            IMaintenanceService maintenanceService,
            IStaticDataRepository staticDataRepository,
            ICartService cartService,
            IEngagementService engagementService,
            IBranchService branchService,
            IAccountServiceRepository accountServiceRepository) : base(navigatingViewModelHelper)
        {
            _connectivityHelper = connectivityHelper;
            _authServiceRepository = authServiceRepository;
            _pushNotificationService = pushNotificationService;
            // Cached settings, tracking and platform services come from the navigating helper
            // rather than from separate constructor arguments.
            _cachedSettingsHelper = navigatingViewModelHelper.CachedSettingsHelper;
            _maintenanceService = maintenanceService;
            _trackingService = navigatingViewModelHelper.TrackingService;
            _accountServiceRepository = accountServiceRepository;
            _staticDataRepository = staticDataRepository;
            _cartService = cartService;
            _engagementService = engagementService;
            _branchService = branchService;
            _platformServices = navigatingViewModelHelper.PlatformService;
            _shouldUpdateCartCount = true;

            TabPageNames = new ObservableRangeCollection<string>();
            Load = new AsyncCommand(async () => await LoadDataAsync());
            UpdateDefaultPosition = new AsyncCommand<int>(async (position) => await UpdateDefaultPositionAsync(position));

            SubscribeToConnectionChanged();
            // HandleSubscriptions sets IsColdStart to true. The maintenance and token step in
            // LoadDataAsync therefore runs only if TransferredData later sets it to false.
            HandleSubscriptions();
            // TrackBranchEvent is started without being awaited, so the constructor returns before
            // the advertising identifier is read.
            TrackBranchEvent();
        }

        public override object TransferredData
        {
            set
            {
                // A null transfer keeps the current value. Any other value must be a boolean, or
                // the cast throws. Passing false makes the next LoadDataAsync run the maintenance
                // check and the token refresh.
                if (value is null) return;
                IsColdStart = (bool)value;
            }
        }

        public int DefaultPosition
        {
            get => _defaultPosition;
            set
            {
                _defaultPosition = value;
                OnPropertyChanged(nameof(DefaultPosition));
            }
        }

        public bool IsColdStart { get; set; }
        public ObservableRangeCollection<string> TabPageNames { get; }

        public IAsyncCommand<int> UpdateDefaultPosition { get; }

        private void HandleSubscriptions()
        {
            // The deep-link and token-refresh messages start their async work without awaiting it,
            // so the subscriber returns at once.
            MessagingCenter.Instance.Subscribe<object>(this, "DeepLinkReceivedMessage", (s) =>
            {
                CheckAndHandleDeepLinkNavigationAsync();
            });

            MessagingCenter.Instance.Subscribe<object>(this, "TokenRefreshRequiredMessage", (s) =>
            {
                RefreshTokenAsync();
            });

            IsColdStart = true;

            // On iOS the model handles deep-link and inbox events itself. On other platforms the
            // push service sets up its own delegates instead. Inbox-updated events are handled on
            // every platform.
            if (Device.RuntimePlatform == "iOS")
            {
                _pushNotificationService.SolvonixDeeplinkReceived += OnDeepLinkReceived;
                _pushNotificationService.SolvonixInboxMessageReceived += OnInboxMessageReceived;
            }
            else
            {
                _pushNotificationService.SetAirshipEventDelegates();
            }

            _pushNotificationService.SolvonixInboxUpdated += OnInboxUpdated;
        }

        /// <summary>
        /// These are public so the handler can be detached and attached again from outside.
        /// Attaching twice without detaching first would run the handler twice for each change.
        /// </summary>
        public void SubscribeToConnectionChanged()
        {
            _connectivityHelper.ConnectivityChanged += ConnectivityHelper_ConnectivityChanged;
        }

        public void UnsubscribeToConnectionChanged()
        {
            _connectivityHelper.ConnectivityChanged -= ConnectivityHelper_ConnectivityChanged;
        }

        private async Task LoadDataAsync()
        {
            try
            {
                // Runs the maintenance check and then the token refresh only when IsColdStart is
                // false. It then sets IsColdStart to true, so later loads skip this step.
                if (!IsColdStart)
                {
                    await HandleAppMaintenanceStatusAsync();
                    await RefreshTokenAsync();
                    IsColdStart = true;
                }

                // Tabs are filled only when the list is empty: on the first load, or after a
                // connectivity drop or a failed token refresh has cleared it. DefaultPosition is
                // then reset to the cached startup tab index, while later loads keep the current
                // tab.
                if (!TabPageNames.Any())
                {
                    TabPageNames.ReplaceRange(new[]
                    {
                        "HomePage",
                        "ShopPage",
                        "CartPage",
                        "ServicesPage",
                        "AccountPage"
                    });

                    DefaultPosition = _cachedSettingsHelper.AppStartupTabIndex;
                }

                if (_shouldUpdateCartCount)
                {
                    // The flag is cleared only after the fetch. UpdateCartCountInMainTabAsync
                    // catches its own errors, though, so a failed fetch still clears it.
                    await UpdateCartCountInMainTabAsync();
                    _shouldUpdateCartCount = false;
                }

                // These three run without being awaited. LoadDataAsync can therefore finish and
                // set _hasFinishedLoading before they complete.
                CheckAndHandleDeepLinkNavigationAsync();
                RegisterPushNotificationTokenAsync();
                SetAirshipNamedUserAsync();
            }
            catch (Exception e)
            {
                LogException(e);
            }
            finally
            {
                // Set in finally, so tab changes are accepted even after a failed load.
                _hasFinishedLoading = true;
            }

            await Task.CompletedTask;
        }

        private async Task SetAirshipNamedUserAsync()
        {
            try
            {
                // Sends the user's master id as a named-user profile property once. The cached
                // flag stops it from being sent again on later loads.
                if (IsUserLoggedIn && !_cachedSettingsHelper.IsAirshipNamedUserTracked)
                {
                    var user = await _accountServiceRepository.GetUserAccountAsync(true, false, false);

                    var userProfileProperties = new Dictionary<string, string>
                    {
                        { "$airship_named_user", user.UserMasterId }
                    };

                    PostTracking("update-airship-named-user", null, userProfileProperties);
                    _cachedSettingsHelper.IsAirshipNamedUserTracked = true;
                }
            }
            catch (Exception e)
            {
                LogException(e);
            }
        }

        private async Task RegisterPushNotificationTokenAsync()
        {
            try
            {
                if (IsUserLoggedIn)
                {
                    _pushNotificationService.SetMixpanelAirshipIdentifier();

                    // Registers only when a token is known and not yet registered. The flag is set
                    // after the call succeeds, and the catch resets it to false so the next load
                    // tries again.
                    if (!_cachedSettingsHelper.DevicePushNotificationToken.IsBlank() && !_cachedSettingsHelper.DevicePushNotificationTokenRegistered)
                    {
                        // Any platform other than iOS is reported as "android".
                        var platform = Device.RuntimePlatform == "iOS" ? "ios" : "android";
                        await _engagementService.RegisterNotificationToken(_cachedSettingsHelper.DevicePushNotificationToken, platform, null);
                        _cachedSettingsHelper.DevicePushNotificationTokenRegistered = true;

                        var user = await _authServiceRepository.GetCachedUserSessionAsync();
                        LogEvent("PushNotificationTokenRegistered", "Username", user.Username);
                    }
                }
            }
            catch (Exception exception)
            {
                _cachedSettingsHelper.DevicePushNotificationTokenRegistered = false;
                LogException(exception);
            }
        }

        private async Task HandleAppMaintenanceStatusAsync()
        {
            try
            {
                // Throttles the check to once every 15 minutes. For example, with the last refresh
                // at 10:00, a load at 10:10 has a cutoff of 09:55, and 10:00 is not earlier, so
                // the check is skipped. A load at 10:20 has a cutoff of 10:05, so it runs.
                if (!_cachedSettingsHelper.LastMaintenanceRefreshTime.HasValue || _cachedSettingsHelper.LastMaintenanceRefreshTime.Value < DateTime.UtcNow.AddMinutes(-15))
                {
                    // The flag stays true during the check, so a RefreshTokenAsync started
                    // meanwhile, for example by the token-refresh message, returns at once. The
                    // finally clears it, so the refresh that LoadDataAsync calls next does run.
                    _cachedSettingsHelper.IsTokenRefreshInProgress = true;
                    var status = await _maintenanceService.CheckAppMaintenanceStatusAsync();
                    _cachedSettingsHelper.IsPhysicalDevice = DeviceInfo.DeviceType == DeviceType.Physical;

                    // Shows the not-supported screen only when the device is not physical and the
                    // status asks for emulators to be blocked.
                    if (!_cachedSettingsHelper.IsPhysicalDevice && status.ShouldBlockEmulators)
                    {
                        PostTracking("device-not-supported");
                        DisplayTechnicalProblemScreen(AppResources.DeviceNotSupportedText, true, true);
                    }

                    if (status.HasUpdate)
                    {
                        DisplayAppMaintenanceScreen(status.MaintenanceStatus, status.Title, status.Message, false);
                    }

                    // The timestamp and auth setting are written only after a successful check. An
                    // exception skips them, so the next load checks again.
                    _cachedSettingsHelper.LastMaintenanceRefreshTime = DateTime.UtcNow;
                    _cachedSettingsHelper.EnableAuth0 = status.EnableAuth0;
                }
            }
            catch (Exception e)
            {
                LogException(e);
            }
            finally
            {
                _cachedSettingsHelper.IsTokenRefreshInProgress = false;
            }
        }

        private async Task UpdateCartCountInMainTabAsync()
        {
            try
            {
                var cart = await _cartService.GetCartSummaryAsync();
                // Caches the item count, then tells the cart page model to refresh itself.
                _cachedSettingsHelper.CartCount = cart.Count;
                NavigationHelper.SendDataToModel<MainTabPageViewModel, CartPageViewModel>("RefreshCart");
            }
            catch (Exception exception)
            {
                LogException(exception);
            }
        }

        private async Task RefreshTokenAsync()
        {
            try
            {
                // Skips the refresh while a maintenance check holds the shared flag.
                if (_cachedSettingsHelper.IsTokenRefreshInProgress)
                {
                    return;
                }

                var newUserSession = await _authServiceRepository.RefreshTokenAsync();

                // A null session is treated as a lost login. The event is logged, every model is
                // told the authentication status changed, and then the navigation data is cleared.
                if (newUserSession.IsNull())
                {
                    LogEvent("Auto-Logout-MainTabs", (Dictionary<string, string>)null);
                    await NavigationHelper.BroadcastToAllModels("AuthenticationStatusChanged");
                    await NavigationHelper.ClearData();
                }
            }
            catch (Exception e)
            {
                LogException(e);
                // Clearing the tabs makes the next LoadDataAsync rebuild them and reset
                // DefaultPosition.
                TabPageNames.Clear();
                DisplayTechnicalProblemScreen(AppResources.SomethingWentWrongErrorMessageText, false, false);
            }
        }

        private async Task UpdateDefaultPositionAsync(int position)
        {
            if (!_hasFinishedLoading)
            {
                return;
            }

            // Logging must come before the assignment, because the logger reads DefaultPosition as
            // the previous tab. Moving from 0 to 2 posts "tab-cart" with Current Page "Cart" and
            // Previous Page "Home", and only then sets DefaultPosition to 2.
            await LogTabChangeAnalyticsEvent(position);
            DefaultPosition = position;
            await Task.CompletedTask;
        }

        private async Task LogTabChangeAnalyticsEvent(int position)
        {
            try
            {
                // An index outside the list throws, and the catch below swallows it, so no event
                // is posted.
                var tabName = TabPageNames[position];

                // A name not in this list maps to an empty string, and nothing is posted.
                var eventName = tabName switch
                {
                    "HomePage" => "tab-home",
                    "ShopPage" => "tab-shop",
                    "CartPage" => "tab-cart",
                    "ServicesPage" => "tab-services",
                    "AccountPage" => "tab-account",
                    _ => ""
                };

                if (!eventName.IsBlank())
                {
                    var currentTabName = GetTabNameForAnalyticsTracking(TabPageNames[position]);
                    var previousTab = GetTabNameForAnalyticsTracking(TabPageNames[DefaultPosition]);

                    var additionalParams = new Dictionary<string, string>();

                    additionalParams.TryAdd("Current Page", currentTabName);
                    additionalParams.TryAdd("Previous Page", previousTab);

                    _trackingService.PostTrackingEvent(new TrackingEvent
                    {
                        Name = eventName,
                        AdditionalParameters = additionalParams
                    }, true);
                }
            }
            catch (Exception)
            {
                //Ignore
            }
        }

        private string GetTabNameForAnalyticsTracking(string tabName)
        {
            // Removes the first "Page", so "ShopPage" becomes "Shop". A name without "Page" gives
            // index -1, Remove then throws, and the caller's catch swallows the exception.
            var indexEndingPage = tabName.IndexOf("Page", StringComparison.Ordinal);
            var formattedString = tabName.Remove(indexEndingPage, "Page".Length);

            return formattedString;
        }

        private void ConnectivityHelper_ConnectivityChanged(object sender, MessageEventArgs e)
        {
            // Any message other than "Online" is treated as a lost connection.
            if (e.Message == "Online") return;

            // The collection change and the error screen are run on the main thread. Clearing the
            // tabs makes the next load rebuild them.
            MainThread.InvokeOnMainThreadAsync(async () =>
            {
                TabPageNames.Clear();
                DisplayTechnicalProblemScreen(AppResources.PoorNetworkConnectionText, false, false);
            });
        }

        private async void OnDeepLinkReceived(object sender, string url)
        {
            // Stores the link in the shared slot that CheckAndHandleDeepLinkNavigationAsync reads
            // and clears.
            _cachedSettingsHelper.DeepLinkReceived = url;
            await CheckAndHandleDeepLinkNavigationAsync();
        }

        private string GetSlug(string route)
        {
            string slug;

            try
            {
                var uri = new Uri(route);

                slug = uri.Segments.Last();
            }
            catch
            {
                // Used when the text is not a valid absolute URI. "app/product/abc?x=1" splits on
                // '/' to "abc?x=1", and the part before '?' gives "abc".
                var slugRaw = route.Split('/').Last();
                slug = slugRaw.Split('?')[0].Replace("/", string.Empty);
            }

            return slug;
        }

        private async Task CheckAndHandleDeepLinkNavigationAsync()
        {
            // Returns at once when no link is pending.
            if (_cachedSettingsHelper.DeepLinkReceived.IsBlank()) return;

            var savedDeepLink = _cachedSettingsHelper.DeepLinkReceived;
            // The slot is cleared before any await, so a second trigger does not route the same
            // link again. If there is no current page, the link is dropped.
            _cachedSettingsHelper.DeepLinkReceived = string.Empty;

            var currentPage = NavigationHelper.CurrentPage;
            if (currentPage is null) return;

            var deepLinkHelper = new DeepLinkNavigationHelper(currentPage.Navigation, NavigationHelper, _trackingService, _staticDataRepository);

            var slug = GetSlug(savedDeepLink);

            // A link that is not an absolute URI, such as "app/product/x", is matched as a whole.
            var routePath = Uri.TryCreate(savedDeepLink, UriKind.Absolute, out var routeUri) ? routeUri.AbsolutePath : savedDeepLink;

            // Any stored push-tap payload is logged once alongside the deep link.
            LogPushNotificationTappedEvent();

            var dic = new Dictionary<string, string>
            {
                {"Value", savedDeepLink},
                {"Source", "MainTabs"},
                {"Slug", slug},
                {"RoutePath", routePath}
            };

            LogEvent("Deeplink", dic);

            try
            {
                // The first matching case wins, and each case checks the lowercased path with
                // Contains, so order matters. For example, "app/account-tab/repeat-delivery" hits
                // the repeat-delivery case before the general account-tab case. A path that
                // matches no case does nothing.
                switch (routePath)
                {
                    case { } path when path.ToLower().Contains("/inbox"):

                        await deepLinkHelper.NavigateToInboxDetailPage(routePath, slug);

                        break;

                    // Checked before products, so a path containing both "/category/" and
                    // "/product" opens the product list.
                    case { } path when path.ToLower().Contains("/category/") || path.ToLower().Contains("app/category/"):

                        await deepLinkHelper.NavigateToProductListPage(routePath, slug);

                        break;

                    case { } path when path.ToLower().Contains("/product") || path.ToLower().Contains("app/product"):

                        await deepLinkHelper.NavigateToProductDetailPage(routePath, slug);

                        break;

                    // These specific account and services routes come before the general tab cases
                    // below, which would otherwise catch them.
                    case { } path when path.ToLower().Contains("/repeatdeliverylistingview") || path.ToLower().Contains("app/account-tab/repeat-delivery"):

                        await deepLinkHelper.NavigateToRepeatDelivery(routePath, IsUserLoggedIn);

                        break;

                    case { } path when path.ToLower().Contains("/palsrewardsandoffersview") || path.ToLower().Contains("app/account-tab/pals-rewards"):

                        await deepLinkHelper.NavigateToPalsRewards(routePath, IsUserLoggedIn);

                        break;

                    case { } path when path.ToLower().Contains("/petcomymembershipsview") || path.ToLower().Contains("app/account-tab/membership") || path.ToLower().Contains("app/account-tab/vital-care"):

                        await deepLinkHelper.NavigateToVitalCare(routePath, IsUserLoggedIn);

                        break;

                    case { } path when path.ToLower().Contains("/petcoservicesbookgroomingview") || path.ToLower().Contains("app/services-tab/grooming"):

                        await deepLinkHelper.NavigateToServicesGroomingPage(routePath, IsUserLoggedIn);

                        break;

                    case { } path when path.ToLower().Contains("/petcoservicesathomedogtrainingview") || path.ToLower().Contains("/petcoservicesbookdogtrainingview") || path.ToLower().Contains("app/services-tab/in-store-training"):

                        await deepLinkHelper.NavigateToDogTrainingPage(routePath, IsUserLoggedIn);

                        break;

                    case { } path when path.ToLower().Contains("/rightfoodfinder") || path.ToLower().Contains("app/services-tab/right-food-finder"):

                        await deepLinkHelper.NavigateToRightFoodFinderPage(routePath, IsUserLoggedIn);

                        break;

                    case { } path when path.ToLower().Contains("/veterinary-services") || path.ToLower().Contains("app/services-tab/vet"):

                        await deepLinkHelper.NavigateToVetPage(routePath, IsUserLoggedIn);

                        break;

                    case { } path when path.ToLower().Contains("app/account-tab"):

                        // The tab cases set the flag before navigating, so tab changes made during
                        // navigation are accepted even if loading has not finished.
                        _hasFinishedLoading = true;
                        await deepLinkHelper.NavigateToAccountPage(routePath);

                        break;

                    case { } path when path.ToLower().Contains("/pet-services") || path.ToLower().Contains("app/services-tab"):

                        _hasFinishedLoading = true;
                        await deepLinkHelper.NavigateToServicesPage(routePath);

                        break;

                    case { } path when path.ToLower().Contains("/cart") || path.ToLower().Contains("app/cart-tab"):

                        _hasFinishedLoading = true;
                        await deepLinkHelper.NavigateToCartPage(routePath);

                        break;

                    case { } path when path.ToLower().Contains("/petprofiledisplayview") || path.ToLower().Contains("app/pets-tab"):

                        _hasFinishedLoading = true;
                        await deepLinkHelper.NavigateToHomePage(routePath);

                        break;

                    // This matches on a substring, so any path containing "/shop" that reached
                    // this point opens the shop tab.
                    case { } path when path.ToLower().Contains("/shop") || path.ToLower().Contains("app/shop-tab"):

                        _hasFinishedLoading = true;
                        await deepLinkHelper.NavigateToShopPage(routePath);

                        break;

                    case { } path when path.ToLower().Contains("app/whole-health/"):
                        {
                            // Routes only for a logged-in user. Otherwise the link is consumed
                            // with no navigation.
                            if (IsUserLoggedIn)
                                await deepLinkHelper.NavigateToWholeHealthPage(routePath);
                            break;
                        }
                }
            }
            catch (Exception e)
            {
                LogException(e);
            }
            finally
            {
                // Clears the slot again in case a handler stored a new link while navigation was
                // in progress.
                _cachedSettingsHelper.DeepLinkReceived = string.Empty;
            }
        }

        private async void OnInboxMessageReceived(object sender, string messageId)
        {
            // Wraps the message id in an inbox link so it goes through the inbox case. Id "42"
            // gives slug "42".
            var url = "solvonix://solvonix/inbox/" + messageId;
            _cachedSettingsHelper.DeepLinkReceived = url;
            await CheckAndHandleDeepLinkNavigationAsync();
        }

        private void OnInboxUpdated(object sender, string e)
        {
            // Tells the account page model to recount unread inbox messages.
            NavigationHelper.SendDataToModel<MainTabPageViewModel, AccountPageViewModel>("UpdateInboxUnreadMessageCount");
        }

        private async Task TrackBranchEvent()
        {
            var advertisingIdentifer = await _platformServices.GetDeviceAdvertisingIdentifierAsync();
            // Opt-in is true only when activity tracking is active and the identifier is not
            // blank. A blank identifier sends "False" with the empty id.
            var granted = _platformServices.IsActivityTrackingActive() && !advertisingIdentifer.IsBlank();

            var dict = new Dictionary<string, string>
            {
                { "Opt-in", granted.ToString() },
                { "idfa", advertisingIdentifer }
            };

            LogEvent("ATT", dict);
            _branchService.TrackEvent("ATT", dict);
        }

        private void LogPushNotificationTappedEvent()
        {
            try
            {
                // A payload is stored when a notification is tapped and is consumed by the next
                // deep-link run.
                if (!_cachedSettingsHelper.PushNotificationTappedEventData.IsBlank())
                {
                    var payload = JsonConvert.DeserializeObject<NotificationPayload>(_cachedSettingsHelper.PushNotificationTappedEventData);

                    var pushNotificationTapped = new Dictionary<string, string>
                    {
                        { "message_title", payload.MessageTitle },
                        { "message_value", payload.MessageValue },
                        { "notification_type", payload.PayloadType }
                    };

                    PostTracking("Push Notification Tapped", pushNotificationTapped, null);
                }
            }
            catch (Exception e)
            {
                LogException(e);
            }
            finally
            {
                // Cleared in finally, so a payload that fails to parse is not retried on the next
                // link.
                _cachedSettingsHelper.PushNotificationTappedEventData = string.Empty;
            }
        }

        public override void ReceiveData<T>(object dataToReceive)
        {
            // Only marks the cart as stale. The fetch happens on the next LoadDataAsync.
            if (dataToReceive is string data && data == "UpdateCartCount")
                _shouldUpdateCartCount = true;
        }

        public override Task ReceiveBroadcastMessageAsync(string message)
        {
            // A change in authentication refreshes the cart count right away. Any other message
            // completes with no work.
            return message == "AuthenticationStatusChanged" ? Task.WhenAll(UpdateCartCountInMainTabAsync()) : Task.CompletedTask;
        }

        protected override Task ClearModelData()
        {
            // This model keeps all of its state and clears nothing when asked to drop its data.
            return Task.CompletedTask;
        }
    }
}
