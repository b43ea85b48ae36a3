/*
 * Prepares a web view that shows the membership page. It checks sign-in, loads the membership
 * token into cookie and local-storage dictionaries, and then builds the page URL from static
 * config with a wallet flag added to its query. The view reads MembershipUrl, CookieDictionary,
 * LocalStorageDictionary and MaintenancePageUrl, and calls the public redirect, contact and wallet
 * methods when the page asks for them. Loading starts from ViewCreated while no URL is set, and
 * runs again after each AuthenticatedStatusChanged message. Load timing starts in the constructor
 * and stops when WebViewLoaded is called.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using Polly;
using Polly.Retry;
using Migration.Core.Attributes;

namespace Solvonix.Core
{
    public class MembershipWebViewViewModel : BaseViewModel
    {
        /// <summary>
        /// Holds the last static config received; BuildWidgetUrl reads its MembershipUrl, so the
        /// field is null until the config callback has run.
        /// </summary>
        private StaticDataConfigInfo _staticDataConfig;
        private string _membershipUrl;
        private User _currentUser;

        public string MembershipUrl
        {
            get { return _membershipUrl; }
            set { SetProperty(ref _membershipUrl, value); }
        }

        /// <summary>
        /// Maps cookie names to values from the membership token. Every ConfigureCookies call
        /// replaces it with a new dictionary, so it is empty rather than null once the view is
        /// created.
        /// </summary>
        public Dictionary<string, string> CookieDictionary { get; private set; }
        public Dictionary<string, string> LocalStorageDictionary { get; private set; }
        public string MaintenancePageUrl { get; private set; }

        protected override AsyncRetryPolicy Policy
        {
            get
            {
                return RequestPolicyHelper.Retry();
            }
        }

        public MembershipWebViewViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = "Vital Care";

            // The handler reloads the page data each time the sign-in state changes.
            SubscribeForMessage<AuthenticatedStatusChanged>(OnAuthStatusChanged, true);
            EventTimingService.StartTimingEvent("Membership Webview Load");
        }

        public override void ViewCreated()
        {
            base.ViewCreated();

            // A load starts only while no URL is assigned, so a view created again after loading
            // keeps its page. The cookies are reset to an empty dictionary first, so the view has
            // one before the load fills it.
            if (string.IsNullOrEmpty(MembershipUrl))
            {
                ConfigureCookies(null);
                // Not awaited here; ReloadDataAsync catches and logs its own failures.
                ReloadDataAsync();
            }
        }

        protected override Task DoSignIn()
        {
            return NavigationService.Navigate<LoginViewModel, LoginParameter>(new LoginParameter(null, LoginSource.Membership) { IsContinueAsGuestVisible = false, ShouldRaiseResultEvent = false });
        }

        private async Task ReloadDataAsync()
        {
            try
            {
                // A signed-out user is sent to login and nothing is loaded. The
                // AuthenticatedStatusChanged subscription runs this method again when the sign-in
                // state changes.
                if (!AccountService.IsUserLoggedIn)
                {
                    IsBusy = true;
                    await DoSignIn();
                    IsBusy = false;

                    return;
                }

                IsBusy = true;

                // SetCookies finishes before the config request begins, so both dictionaries are
                // filled before the callback assigns MembershipUrl.
                await GetFromApi(async () =>
                {
                    _currentUser = await AccountService.GetUserAccountAsync();
                    await SetCookies();
                    SolvonixStaticDataService?.GetConfigFieldsAsync((staticDataConfiggInfo) => SetMembershipUrl(staticDataConfiggInfo));
                });
            }
            catch (Exception ex)
            {
                // Any failure, including one during sign-in navigation, clears the busy flag, logs
                // the exception and closes this view.
                IsBusy = false;

                Logger.Error(ex);
                await Close();
            }
        }

        void SetMembershipUrl(StaticDataConfigInfo updatedConfig)
        {
            _staticDataConfig = updatedConfig;
            MembershipUrl = BuildWidgetUrl();
        }

        string BuildWidgetUrl()
        {
            // Appends the wallet flag to the configured URL and re-serializes the query through
            // HttpUtility's collection. For example, a configured URL ending in ?a=1 yields one
            // ending in ?a=1&mobilefeature=wallet.
            var uriBuilder = new UriBuilder($"{_staticDataConfig?.MembershipUrl}&mobilefeature=wallet");
            var parameters = HttpUtility.ParseQueryString(uriBuilder.Query);
            uriBuilder.Query = parameters.ToString();

            return uriBuilder.ToString();
        }

        public async Task SetCookies ()
        {
            try
            {
                // If the token request throws, the cookies are reset to empty. Local storage and
                // MaintenancePageUrl then keep whatever an earlier load set.
                WCSMembershipToken token = await AccountService.GetMembershipTokenAsync();

                ConfigureCookies(token);
                ConfigureLocalStorage(token);

                MaintenancePageUrl = token?.MaintenancePage;
            }
            catch (Exception)
            {
                ConfigureCookies(null);
            }

            // Runs on both paths, so the method always yields once before it completes.
            await Task.Delay(1);
        }

        void ConfigureCookies(WCSMembershipToken token)
        {
            CookieDictionary = new Dictionary<string, string>();

            if (token?.Cookies == null)
            {
                return;
            }

            // Dictionary.Add throws on a repeated cookie name. Inside SetCookies that exception
            // reaches its catch, which leaves the cookies empty.
            foreach (WCSAuthCookie cookie in token.Cookies)
            {
                CookieDictionary.Add(cookie.Name, cookie.Value);
            }
        }

        void ConfigureLocalStorage(WCSMembershipToken token)
        {
            // Always holds exactly one entry. The value is an empty string when there is no token
            // or the token has no encrypted bearer token.
            LocalStorageDictionary = new Dictionary<string, string>
            {
                {
                    "membership_enc_token",
                    token?.EncryptedBearerToken ?? string.Empty
                }
            };
        }

        public void CallStore(string phoneNumber)
        {
            PlatformService.CallPhoneNumberAsync(phoneNumber);
        }

        public Task OpenUrl(string url)
        {
            // Only URLs that start with http in any letter case, https included, are opened. Null,
            // empty and other schemes finish without doing anything.
            if (!string.IsNullOrEmpty(url))
            {
                if (url.ToLower().StartsWith("http"))
                {
                    var presentationHint = new OpenUrlPresentationHint(url);
                    return NavigationService.ChangePresentation(presentationHint);
                }
            }
            return Task.CompletedTask;
        }

        public void SendEmail(string email)
        {
            PlatformService.SendEmail(email);
        }

        async void OnAuthStatusChanged(AuthenticatedStatusChanged message)
        {
            // Waits 800 ms after each sign-in state change and then repeats the full load.
            await Task.Delay(800);
            await ReloadDataAsync();
        }

        public Task UserLoginRedirect()
        {
            return NavigationService.Navigate<LoginViewModel, LoginParameter>(new LoginParameter(LoginSource.Membership));
        }

        public Task StoreLocatorRedirect()
        {
            return NavigationService.Navigate<StoreLocatorViewModel>();
        }

        public Task GroomingRedirect()
        {
            return NavigateToServicesTab(ServicesParameter.Tile.Grooming, null, "Vital Care");
        }

        public async Task AccountTabRedirect()
        {          
            var trackingProperties = new Dictionary<string, string>
            {
                { "Came From", "Vital Care" }
            };
            // The tracking event is posted and awaited before the offer list opens.
            await TrackingService.PostTrackingEventAsync("pals-rewards", trackingProperties);
            await NavigationService.Navigate<PalsRewardOfferListViewModel>();
        }
        
        public async Task AddCardToWallet(string queryString)
        {
            try
            {
                // Opens the payment-method screen and waits for its result. A null result leaves
                // the URL unchanged.
                PaymentMethodResult result = await NavigationService.Navigate<PaymentMethodParameter, PaymentMethodResult>(typeof(PaymentMethodDetailViewModel), new PaymentMethodParameter { ReturnResult = true, EntryPoint = WalletEntryPoint.Membership });
                if (result != null)
                {
                    string url = BuildWidgetUrl();
                    // The page-supplied query string is followed directly by the payment method
                    // id. For example, "x=" and id 42 give ...&mobilefeature=wallet&x=42, and the
                    // assignment raises the change notification through SetProperty.
                    url = url + "&" + queryString + result.PaymentMethod.Id;
                    MembershipUrl = url;
                }
            }
            catch (Exception ex)
            {
                // Failures while navigating or building the URL are only written to the console,
                // and MembershipUrl stays as it was.
                Console.WriteLine(ex.StackTrace);
            }
        }

        public void WebViewLoaded()
        {
            EventTimingService.StopTimingEvent("Membership Webview Load");
        }
    }
}
