/*
 * Boots the app by loading its XAML, starting New Relic crash and analytics reporting when a
 * platform key is set, and making the extended splash screen the root page through the navigation
 * helper. The start, sleep and resume callbacks notify whichever current page implements
 * IAppStateAware. Sleep and resume also post tracking events through the page's
 * NavigatingViewModel. Deep links whose host contains "solvonix" are saved in cached settings and
 * announced through MessagingCenter. All services come from CoreInitializer.Container, which must
 * already hold the registrations when the constructor runs.
 */
using DryIoc;
using Newtonsoft.Json;
using Solvonix.Core.Entities.Enums;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Helpers.Analytics;
using Solvonix.Core.Entities.Helpers.Data;
using Solvonix.Core.Entities.Implementations.Azure;
using Solvonix.Core.Entities.Implementations.Branch;
using Solvonix.Core.Entities.Implementations.Configuration;
using Solvonix.Core.Entities.Interfaces.Analytics;
using Solvonix.Core.Entities.Interfaces.Azure;
using Solvonix.Core.Entities.Interfaces.Branch;
using Solvonix.Core.Entities.Interfaces.Data;
using Solvonix.Core.Entities.Interfaces.Platform;
using Solvonix.Core.Entities.Interfaces.Preferences;
using Solvonix.Core.Entities.Interfaces.SQLite;
using Solvonix.Core.Entities.Interfaces.Storage;
using Solvonix.Core.Entities.Models.Auth;
using Solvonix.Core.Entities.Models.Cart;
using Solvonix.Core.Entities.Models.Checkout;
using Solvonix.Core.Entities.Models.Dashboard;
using Solvonix.Core.Entities.Models.Solvonix;
using Solvonix.Core.Entities.Models.Products;
using Solvonix.Core.Entities.Models.Stores;
using Solvonix.Core.Entities.Responses.Cart;
using Solvonix.Core.Entities.Responses.Cart.ErrorResponses;
using Solvonix.Core.Entities.Responses.Checkout;
using Solvonix.Core.Entities.Responses.Solvonix;
using Solvonix.Core.Entities.Responses.Products;
using Solvonix.Core.Entities.Responses.ShopCategories;
using Solvonix.Core.Entities.Responses.Users;
using Solvonix.Core.Entities.Technical;
using Solvonix.Core.Initializers;
using Solvonix.Core.UI.Entities.Background.Implementations;
using Solvonix.Core.UI.Entities.Background.Interfaces;
using Solvonix.Core.UI.Entities.ContentViews.Interfaces;
using Solvonix.Core.UI.Entities.Interfaces;
using Solvonix.Core.UI.Entities.Interfaces.Blocking;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Interfaces.Navigation;
using Solvonix.Core.UI.Entities.Interfaces.Pets;
using Solvonix.Core.UI.Entities.Interfaces.Rewards;
using Solvonix.Core.UI.Entities.Interfaces.ShopCategories;
using Solvonix.Core.UI.Entities.Messages;
using Solvonix.Core.UI.Entities.PageModels;
using Solvonix.Core.UI.Entities.PageModels.Auth;
using Solvonix.Core.UI.Resources.Strings;
using Solvonix.Refractored.Core.Entities.Responses.Cart;
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            // Analytics starts before navigation, so the uncaught-exception handler is already
            // registered if initial navigation throws.
            StartAnalyticsService();

            PerformInitialNavigation();
        }

        private void StartAnalyticsService()
        {
            try
            {
                // Every platform other than Android, such as iOS, uses the iOS key.
                string apiKey = Device.RuntimePlatform == "Android" ? AppSettings.NewRelicAndroidKey : AppSettings.NewRelicIOSKey;
                // A blank key leaves analytics off. Any error during startup is swallowed, so the
                // app still launches without analytics.
                if (apiKey.IsBlank())
                {
                    return;
                }

                NewRelic.Xamarin.Plugin.CrossNewRelicClient.Current.HandleUncaughtException(true);

                // The flags are positional, so their order decides which agent features are
                // enabled. Logging is verbose, and the collector and crash hosts are given
                // explicitly.
                NewRelic.Xamarin.Plugin.AgentStartConfiguration config = new NewRelic.Xamarin.Plugin.AgentStartConfiguration(true, true, NewRelic.Xamarin.Plugin.LogLevel.VERBOSE, "mobile-collector.newrelic.com", "mobile-crash.newrelic.com", true, true, true, false, true, false, true, false, true);

                NewRelic.Xamarin.Plugin.CrossNewRelicClient.Current.Start(apiKey, config);
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Does something only when MainPage is a NavigationPage whose current page implements
        /// IAppStateAware; otherwise it does nothing.
        /// </summary>
        protected override async void OnStart()
        {
            var page = (Application.Current?.MainPage as NavigationPage)?.CurrentPage;
            var appStateAwarePage = page as IAppStateAware;
            if (appStateAwarePage != null)
                await appStateAwarePage.OnStartApplicationAsync();
        }

        /// <summary>
        /// The backgrounded event is logged for the same page whether or not that page implements
        /// IAppStateAware.
        /// </summary>
        protected override async void OnSleep()
        {
            var page = (Application.Current?.MainPage as NavigationPage)?.CurrentPage;
            var appStateAwarePage = page as IAppStateAware;
            if (appStateAwarePage != null)
                await appStateAwarePage.OnSleepApplicationAsync();

            LogAnalyticsEvents(page, "app-backgrounded");
        }

        /// <summary>
        /// The current page of the navigation stack is notified and tracked first. On non-Android
        /// platforms, the navigation helper's CurrentPage is notified as well, so a page that is
        /// both gets OnResumeApplicationAsync twice.
        /// </summary>
        protected override async void OnResume()
        {
            var mainPage = Application.Current.MainPage;
            if (mainPage is NavigationPage navPage)
            {
                await PerformPageOnResume(navPage.CurrentPage);
                LogAnalyticsEvents(navPage.CurrentPage, "app-foregrounded");
            }

            if (Device.RuntimePlatform == Device.Android)
            {
                return;
            }

            var navHelper = CoreInitializer.Container.Resolve<INavigationHelper>();
            var cp = navHelper.CurrentPage;
            if (cp.IsAssigned())
            {
                await PerformPageOnResume(cp);
            }
        }

        /// <summary>
        /// A null page or one without IAppStateAware makes the as-cast yield null, so nothing is
        /// called.
        /// </summary>
        private async Task PerformPageOnResume(Page page)
        {
            var appStateAwarePage = page as IAppStateAware;
            if (appStateAwarePage != null)
                await appStateAwarePage.OnResumeApplicationAsync();
        }

        private void PerformInitialNavigation()
        {
            try
            {
                var container = CoreInitializer.Container;
                var navigationHelper = container.Resolve<INavigationHelper>();
                // The extended splash screen view model becomes the first root page of this
                // application.
                navigationHelper.SetMainPage<ExtendedSplashScreenViewModel>(this, true, null, false);
            }
            catch (Exception ex)
            {
                // The error is logged and then rethrown, so construction fails instead of leaving
                // the app without a main page.
                Console.WriteLine(ex);
                throw;
            }
        }

        protected override void OnAppLinkRequestReceived(Uri uri)
        {
            if (uri == null) return;

            var cachedSettingHelper = CoreInitializer.Container.Resolve<ICachedSettingsHelper>();

            // This is a case-insensitive substring test on the host, so "shop.SOLVONIX.com"
            // matches; links to other hosts are dropped.
            if (uri.Host.Contains("solvonix", StringComparison.OrdinalIgnoreCase))
            {
                // The URI is stored before the message goes out, so subscribers that read
                // DeepLinkReceived on receipt see this link. The message itself carries no
                // payload.
                cachedSettingHelper.DeepLinkReceived = uri.ToString();
                MessagingCenter.Instance.Send<object>(this, "DeepLinkReceivedMessage");
            }
        }

        private void LogAnalyticsEvents(Page currentPage, string eventName)
        {
            try
            {
                // Only pages whose Model is a NavigatingViewModel are tracked; others, including
                // null, return quietly.
                if (currentPage is not IBaseAppView viewPage ||
                    viewPage.Model is not NavigatingViewModel currentModel)
                {
                    return;
                }

                // A null service counts as accessibility off. A resolve failure falls through to
                // the catch and skips the event.
                bool accessibilityEnabled = CoreInitializer.Container.Resolve<IPlatformService>()?.IsAccessibilityActive() ?? false;

                var contextValues = new System.Collections.Generic.Dictionary<string, string>
                {
                    { "Accessibility Enabled", accessibilityEnabled ? "Yes" : "No" }
                };

                // Tracking errors are swallowed so that analytics can never break sleep or resume
                // handling.
                currentModel.PostTracking(eventName, contextValues);
            }
            catch (Exception)
            {

            }
        }
    }
}
