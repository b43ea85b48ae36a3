/*
 * Runs the app's startup sequence the first time the launch screen appears. It obtains a user
 * session and uses it to configure payments, social sign-in, the Xamarin Forms feature flag and
 * push notification state. Session and credential errors cause a logout and a fresh attempt, and
 * maintenance or server errors show an alert and then retry. After that it restores a saved store
 * from the legacy cache if needed and picks the first screen: onboarding, the Account tab, the
 * CompleteCare tab or the Shop tab. It ends by posting inbox counts, waiting two seconds and
 * checking for an active curbside order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using Solvonix.SAL;
using ElnoNix.NETStandard;

namespace Solvonix.Core
{
    public class LaunchViewModel : BaseViewModel
    {
        #region INIT
        /// <summary>
        /// Set before the first await, so a second ViewAppeared during startup, or a later one,
        /// does not start the sequence again.
        /// </summary>
        bool _initialized;

        public LaunchViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {

        }

        public override async void ViewAppeared ()
	    {
            base.ViewAppeared();
	        if (_initialized) return;

            _initialized = true;

            await InitializeToken();
	    }

        /// <summary>
        /// Retries are done by calling this method again from the catch handlers, and each call
        /// runs the whole sequence from the start.
        /// </summary>
        async Task InitializeToken ()
        {
            try
            {
                // Each call starts the timer, and the finally block stops it, including calls that
                // leave early from an inner handler.
                EventTimingService.StartTimingEvent("Launch View Model Load");

                ConnectivityHelper.Initialize();

                var deviceInfo = PlatformService.GetDeviceInfo();
                // The platform name is stored as-is in settings and passed lowercased to push
                // token registration.
                var osType = deviceInfo.Platform.ToString();

                Settings.ClientOSType = osType;

                try
                {
                    var userSession = await InitializeTokenService.InitializeToken();

                    PaymentService.Initialize(userSession?.FenviviaUrl);
                    ConfigurationService.Configure(userSession?.SocialSignInConfig);
                    XamarinFormsFeatureFlagService.Configure(userSession.EnableXamarinForms);

                    PushNotificationService.SetMixPanelAirshipIdentifier();

                    // Both Airship switches follow the user's saved push consent, so declining
                    // turns off token registration and user notifications together.
                    Airship.Instance.PushTokenRegistrationEnabled = Settings.UserHasAcceptedPushNotifications;
                    Airship.Instance.UserNotificationsEnabled = Settings.UserHasAcceptedPushNotifications;

                    // The token is registered with the backend only when one has already been
                    // saved.
                    if (!string.IsNullOrEmpty(Settings.PushNotificationToken))
                        PushNotificationService.SolvonixTokenRegistration(Settings.PushNotificationToken, osType.ToLower());
                }
                catch (InvalidSessionCredentialsException e)
                {
                    // When extra data is present, an origin entry is added so it can be sent with
                    // the log as attachments. Otherwise only a plain message is logged.
                    if (e.ExtraData != null)
                    {
                        e.ExtraData.Add("Came From", "LaunchViewModel.InitializeToken.InvalidSessionCredentialsException");
                        Logger.Error(e, e.ExtraData.ToAppCenterAttachments());
                    }
                    else
                    {
                        Logger.Error(e, "InitializeToken: InvalidSessionCredentialsException");
                    }

                    // Logging out before retrying makes the next InitializeToken request a new
                    // session instead of reusing the rejected one. The return stops this call from
                    // going on to navigation.
                    await AccountService.LogoutAsync();
                    await InitializeToken();
                    return;
                }
                catch (TokenRefreshRequiredException e)
                {
                    if (e.ExtraData != null)
                    {
                        e.ExtraData.Add("Came From", "LaunchViewModel.InitializeToken.TokenRefreshRequiredException");
                        Logger.Error(e, e.ExtraData.ToAppCenterAttachments());
                    }
                    else
                    {
                        Logger.Error(e, "InitializeToken: TokenRefreshRequiredException");
                    }

                    await AccountService.LogoutAsync();
                    await InitializeToken();
                    return;
                }
                catch (InvalidThirdPartySignInTokenException e)
                {
                    Logger.Error(e, "InitializeToken: InvalidThirdPartySignInTokenException");
                    // The user sees the sign-in error message before being logged out and sent
                    // back through startup.
                    await UserDialogs.AlertAsync(e.Message, "Error", null);
                    await AccountService.LogoutAsync();
                    await InitializeToken();
                    return;
                }
                catch (MaintenanceException e)
                {
                    // The retry starts only after the user dismisses the maintenance alert.
                    await UserDialogs.AlertAsync(e.MaintenanceMessage, e.Title, "try again");
                    Logger.Error(e, "InitializeToken: NetworkException");
                    await InitializeToken();
                    return;
                }
                catch (ServerException e)
                {
                    // Handles server errors from session setup. Server errors from the later steps
                    // reach the outer handler.
                    await UserDialogs.AlertAsync(e.ApiErrorResponseMessage, e.Title, "OK");
                    Logger.Error(e, "InitializeToken: ServerException");
                    await InitializeToken();
                    return;
                }

                // Reached only when session setup threw nothing, because every inner handler
                // returns.
                Settings.HasInit = true;
                
                // make sure we have a my store since they need it all over the app, if we don't have something, grab it out of the legacy akavache cache
                if (Settings.SavedStore == null)
                {
                    // Only used when no store is saved yet. A null result leaves SavedStore unset.
                    var myStore = await GetMyStoreFromLegacyCache();
                    if (myStore != null)
                    {
                        Settings.SavedStore = myStore;
                    }
                }

                TrackingService.PostTrackingEvent("track-run-event");

                // WE need to add some sort of delay here to let the splash screen breathe for a bit if we are showing any intro stuff or deep link related intro stuff
                if (!Settings.HasCompletedFirstRun)
                {
                    // Waits 1500 ms, but only before the first run has been completed.
                    await Task.Delay(1500);
                }

                // if we have a pending deep link that will send us somewhere specific, we can skip the voarding video
                bool hasPendingDeepLink = await UrlRoutingService.HasPendingDeepLink();
                
                // Onboarding runs only on a first run with no pending deep link. For example, a
                // first run opened from a deep link skips this branch and follows the logged-in or
                // logged-out routing below.
                if (!Settings.HasCompletedFirstRun && !hasPendingDeepLink)
                {
                    TrackingService?.PostTrackingEvent("track-first-run-event");
                    Logger?.LogDebugEvent("Reload Event Debug", "track-first-run-event");
                    await SetupHomeScreenCache();

                    // Pre-load the Pet Types here
                    SolvonixStaticDataService.GetPetTypesListAsync(null);

                    // Starts onboarding at the first intro step with a new, empty Pet.
                    await NavigationService.Navigate<PetParameter>(typeof(IntroStep1ViewModel), new PetParameter
                    {
                        IsOnBoarding = true,
                        Pet = new Pet()
                    });
                }
                else if (Settings.UserHasLoggedIn)
                {
                    CompleteCareStatus completeCareStatus = null;

                    // Fetched even when the notification flag will send the user to the Account
                    // tab. A null status or Active not true leads to the Shop tab.
                    completeCareStatus = await CompleteCareService.GetCompleteCareStatusAsync();

                    if (Constants.IsFromNotification)
                    {
                        await NavigateToAccountTab();
                    }
                    else if (completeCareStatus?.Active == true)
                    {
                        await NavigationService.Navigate<MainViewModel, TabParameter>(new TabParameter(Tab.CompleteCare));
                    }
                    else
                    {
                        await NavigationService.Navigate<MainViewModel, TabParameter>(new TabParameter(Tab.Shop));
                    }
                }
                else
                {
                    // Logged-out users go to the Account tab after a notification, and otherwise
                    // to the Shop tab.
                    if (Constants.IsFromNotification)
                    {
                        await NavigateToAccountTab();
                    }
                    else
                    {
                        await NavigationService.Navigate<MainViewModel, TabParameter>(new TabParameter(Tab.Shop));
                    }
                }
            }
            catch (ServerException e)
            {
                // Unlike the inner handlers, this handler has no return, so when the retried call
                // finishes, this call also goes on to the tracking, delay and curbside check
                // below.
                Logger.Error(e, "InitializeToken");
                await UserDialogs.AlertAsync(e?.ApiErrorResponseMessage, e.Title);
                await InitializeToken();
            }
            catch (Exception e)
            {
                Logger.Error(e, "InitializeToken");
                await UserDialogs.AlertAsync(e?.Message, "Error", "try again");
                await InitializeToken();
            }
            finally
            {
                // Runs on every exit path, including the early returns in the inner handlers.
                EventTimingService.StopTimingEvent("Launch View Model Load");
            }

            // Records the Airship message center totals and unread count as string values.
            await TrackingService.PostTrackingEventAsync("airship_status", new Dictionary<string, string>(), new Dictionary<string, string>()
            {
                { "Total Inbox Messages", ElnoNix.NETStandard.Airship.Instance.MessageCenterCount.ToString() },
                { "Total Unread Messages", ElnoNix.NETStandard.Airship.Instance.MessageCenterUnreadCount.ToString() }
            });

            // Waits 2000 ms after routing before looking up the curbside status.
            await Task.Delay(2000);

            await CheckForCubsideAsync();
        }

        async Task NavigateToAccountTab ()
        {
            // The flag is cleared before navigating, so later launches are not sent to the Account
            // tab again.
            Constants.IsFromNotification = false;
            await NavigationService.Navigate<MainViewModel, TabParameter>(new TabParameter(Tab.Account));
        }

        async Task SetupHomeScreenCache()
        {
            // The bundled shop landing data is written only when the store is empty, so existing
            // cached data is never overwritten here.
            var cache = Mvx.IoCProvider.Resolve<ShopLandingStore>();

            var allStores = await cache.GetAllAsync();

            if (!allStores.Any())
            {
                await cache.UpsertAsync(ResourceUtility.GetBundledShopLandingDataFromText());
            }
        }

        public override void Start()
        {
            base.Start();
        }

        private async Task CheckForCubsideAsync()
        {
            try
            {
                var curbsideStatus = await AccountService.GetCurbsideStatusAsync();

                // Navigates only when an order has a status other than NONE. Because the check is
                // != true, a missing presentation service also leads to navigation.
                if (curbsideStatus != null && curbsideStatus.CurbsideOrderStatus != CurbsideOrderStatus.NONE)
                {
                    if (Mvx.IoCProvider.Resolve<IPresentationService>()?.IsCurbsideViewPresented() != true)
                    {
                        await NavigationService.Navigate(typeof(CurbsideStatusViewModel), curbsideStatus);
                    }
                }
            }
            catch (Exception e)
            {
                // swallow silently
            }
        }

        async Task<Store> GetMyStoreFromLegacyCache()
        {
            try
            {
                // Reads every Store object from the LocalMachine blob cache and uses the first
                // one.
                var currentValue = await Akavache.BlobCache.LocalMachine.GetAllObjects<Store>();
                if (currentValue != null)
                {
                    var store = currentValue.FirstOrDefault();

                    if (store != null)
                    {
                        // Product SKU and availability are cleared, so only the store itself is
                        // carried over.
                        store.BopusProductSku = null;
                        store.Availability = null;
                        return store;
                    }
                }

                return null;
            }
            catch (Exception e)
            {
                // A cache read failure is treated the same as having no saved store.
                return null;
            }
        }

        #endregion
    }
}
