/*
 * Drives a Xamarin.Forms membership web page. It signs the user in if needed, loads the membership
 * token into cookie and local-storage dictionaries for the page, and builds the page URL from
 * static config with a wallet flag appended. Page actions arrive as VitalCareMembershipMessage
 * instances and are dispatched by mode to the redirect, contact, tracking and wallet methods. The
 * first load runs once, from whichever of Start or ViewCreated comes first, and each
 * AuthenticatedStatusChanged message reloads after a short wait. Load timing starts in the
 * constructor and stops on the WebViewLoaded action.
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
    [MvxViewWithXamarinForms()]
    public class MembershipWebViewXFViewModel : BaseViewModel
    {
        private StaticDataConfigInfo _staticDataConfig;
        private string _membershipUrl;
        private User _currentUser;
        /// <summary>
        /// Set by Start or ViewCreated just before the first ReloadDataAsync call so the other one
        /// skips it. It is never reset, so later loads come only from sign-in state changes.
        /// </summary>
        private bool _initialLoadStarted;

        public string MembershipUrl
        {
            get { return _membershipUrl; }
            set { SetProperty(ref _membershipUrl, value); }
        }

        /// <summary>
        /// Replaced with a new dictionary on every ConfigureCookies call, so it holds only the
        /// cookies of the latest token, or none.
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

        public MembershipWebViewXFViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = "Vital Care";

            SubscribeForMessage<AuthenticatedStatusChanged>(OnAuthStatusChanged, true);
            // Page actions from the web content come through this message.
            SubscribeForMessage<VitalCareMembershipMessage>(OnMembershipMessageRecieve, false);
            EventTimingService.StartTimingEvent("Membership Webview Load");
        }

        public override void ViewCreated()
        {
            base.ViewCreated();

            // Skipped once a URL is assigned, so a recreated view keeps the loaded page.
            if (string.IsNullOrEmpty(MembershipUrl))
            {
                ConfigureCookies(null);
                // Starts the load only if Start has not already done so.
                if (!_initialLoadStarted)
                {
                    _initialLoadStarted = true;
                    ReloadDataAsync();
                }
            }
        }

        /// <summary>
        /// Dispatches one page action by Actionmode. PassedParameter carries the URL, email
        /// address, phone number or wallet query string, depending on the mode. Modes that are not
        /// listed are ignored.
        /// </summary>
        async void OnMembershipMessageRecieve(VitalCareMembershipMessage obj)
        {

            if (obj.Actionmode == VitalCareMembershipAction.UserLoginRedirect)
            {
                await UserLoginRedirect();
            }
            else if (obj.Actionmode == VitalCareMembershipAction.OpenUrl)
            {
                await OpenUrl(obj.PassedParameter);
            }
            else if (obj.Actionmode == VitalCareMembershipAction.GroomingRedirect)
            {
                await GroomingRedirect();
            }
            else if (obj.Actionmode == VitalCareMembershipAction.AccountTabRedirect)
            {
                await AccountTabRedirect();
            }
            else if (obj.Actionmode == VitalCareMembershipAction.SendEmail)
            {
                SendEmail(obj.PassedParameter);
            }
            else if (obj.Actionmode == VitalCareMembershipAction.CallStore)
            {
                CallStore(obj.PassedParameter);
            }
            else if (obj.Actionmode == VitalCareMembershipAction.TrackingService)
            {
                // Posts a fixed event name and does not use PassedParameter.
                TrackingService.PostTrackingEvent("membership-tracking");
            }
            else if (obj.Actionmode == VitalCareMembershipAction.StoreLocatorRedirect)
            {
                await StoreLocatorRedirect();
            }
            else if (obj.Actionmode == VitalCareMembershipAction.WebViewLoaded)
            {
                WebViewLoaded();
            }
            else if (obj.Actionmode == VitalCareMembershipAction.AddCardToWallet)
            {
                await AddCardToWallet(obj.PassedParameter);
            }
        }
        /// <summary>
        /// Start and ViewCreated share one initial load; whichever runs first calls ReloadDataAsync.
        /// </summary>
        public async override void Start()
        {
            base.Start();
            if (_initialLoadStarted)
            {
                return;
            }
            _initialLoadStarted = true;
            // async void, so the caller does not wait for the load; ReloadDataAsync handles its
            // own failures.
            await ReloadDataAsync();
        }
        protected override Task DoSignIn()
        {
            return NavigationService.Navigate<LoginViewModel, LoginParameter>(new LoginParameter(null, LoginSource.Membership) { IsContinueAsGuestVisible = false, ShouldRaiseResultEvent = false });
        }

        private async Task ReloadDataAsync()
        {
            try
            {
                // A signed-out user is only sent to login here. A later AuthenticatedStatusChanged
                // message starts the actual load.
                if (!AccountService.IsUserLoggedIn)
                {
                    IsBusy = true;
                    await DoSignIn();
                    IsBusy = false;

                    return;
                }

                IsBusy = true;

                // The account is fetched and the token is applied before config is requested. This
                // keeps the cookies and local storage ready before the callback sets
                // MembershipUrl.
                await GetFromApi(async () =>
                {
                    _currentUser = await AccountService.GetUserAccountAsync();
                    await SetCookies();
                    SolvonixStaticDataService?.GetConfigFieldsAsync((staticDataConfiggInfo) => SetMembershipUrl(staticDataConfiggInfo));
                });
            }
            catch (Exception ex)
            {
                // On any failure the busy flag is cleared, the exception is logged and the view
                // closes.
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
            // Adds mobilefeature=wallet to the configured URL's query and re-serializes it. For
            // example, ?a=1 becomes ?a=1&mobilefeature=wallet.
            var uriBuilder = new UriBuilder($"{_staticDataConfig?.MembershipUrl}&mobilefeature=wallet");
            var parameters = HttpUtility.ParseQueryString(uriBuilder.Query);
            uriBuilder.Query = parameters.ToString();

            return uriBuilder.ToString();
        }

        public async Task SetCookies()
        {
            try
            {
                // When this call or the cookie setup throws, the catch clears the cookies. Earlier
                // local-storage and maintenance values stay in place.
                WCSMembershipToken token = await AccountService.GetMembershipTokenAsync();

                ConfigureCookies(token);
                ConfigureLocalStorage(token);

                MaintenancePageUrl = token?.MaintenancePage;
            }
            catch (Exception)
            {
                ConfigureCookies(null);
            }

            // Both the success path and the failure path pass through this 1 ms delay before the
            // method completes.
            await Task.Delay(1);
        }

        void ConfigureCookies(WCSMembershipToken token)
        {
            CookieDictionary = new Dictionary<string, string>();

            if (token?.Cookies == null)
            {
                return;
            }

            foreach (WCSAuthCookie cookie in token.Cookies)
            {
                // A repeated cookie name makes Add throw, and SetCookies then falls back to an
                // empty dictionary.
                CookieDictionary.Add(cookie.Name, cookie.Value);
            }
        }

        void ConfigureLocalStorage(WCSMembershipToken token)
        {
            // Holds a single key whose value is an empty string when no encrypted bearer token is
            // available.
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
            if (!string.IsNullOrEmpty(url))
            {
                // The lower-cased prefix check accepts http and https in any case. Everything
                // else, including null or empty, returns a completed task.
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
            // An 800 ms pause comes before each reload triggered by a sign-in state change.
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
            // Tracking completes before navigation to the offer list begins.
            await TrackingService.PostTrackingEventAsync("pals-rewards", trackingProperties);
            await NavigationService.Navigate<PalsRewardOfferListViewModel>();
        }

        public async Task AddCardToWallet(string queryString)
        {
            try
            {
                // Waits for the payment-method screen to return a result; null means no card was
                // chosen.
                PaymentMethodResult result = await NavigationService.Navigate<PaymentMethodParameter, PaymentMethodResult>(typeof(PaymentMethodDetailViewModel), new PaymentMethodParameter { ReturnResult = true, EntryPoint = WalletEntryPoint.Membership });
                if (result != null)
                {
                    string url = BuildWidgetUrl();
                    // The query string from the page is joined with "&", then the payment method
                    // id is appended directly. For example, "card=" and id 7 give
                    // ...&mobilefeature=wallet&card=7.
                    url = url + "&" + queryString + result.PaymentMethod.Id;
                    MembershipUrl = url;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only printed to the console, and the current URL is kept.
                Console.WriteLine(ex.StackTrace);
            }
        }

        public void WebViewLoaded()
        {
            EventTimingService.StopTimingEvent("Membership Webview Load");
        }
    }
}
