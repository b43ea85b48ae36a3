/*
 * Hosts an embedded web page and prepares what the web view needs before it loads: cookies,
 * local-storage entries, a maintenance page URL and the page URL. ReloadDataAsync fetches a token
 * through AccountService and turns it into CookieDictionary and LocalStorageDictionary. It then
 * asks the static data service for config and sets FoodCoachUrl in the BuildWidgetUrl callback. A
 * login or logout message reruns the same load. Data the page hands back is held in Settings by
 * StoreFoodCoachData, moved into the cookies on the next token load, then wiped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Solvonix.Core;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using Xamarin.Essentials;
using static Xamarin.Essentials.MainThread;

namespace Solvonix.Core
{
    public class FoodCoachWebViewViewModel : BaseViewModel
    {
        private string _foodCoachUrl;
        public string FoodCoachUrl { get { return _foodCoachUrl; } set { SetProperty(ref _foodCoachUrl, value); } }
        private User _currentUser;

        /// <summary>
        /// Replaced with a new instance on every ConfigureCookies call, and empty until a token
        /// that carries cookies arrives.
        /// </summary>
        public Dictionary<string, string> CookieDictionary { get; private set; }
        /// <summary>
        /// Only ConfigureLocalStorage sets this, and only after a successful token fetch, so it
        /// stays null until then.
        /// </summary>
        public Dictionary<string, string> LocalStorageDictionary { get; private set; }
        /// <summary>
        /// Taken from the token on a successful fetch; a failed fetch leaves the previous value in
        /// place.
        /// </summary>
        public string MaintenancePageUrl { get; private set; }

        public FoodCoachWebViewViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = "Right Food Finder";

            // Login or logout messages route to OnAuthStatusChanged, which reloads the token,
            // cookies and URL.
            SubscribeForMessage<AuthenticatedStatusChanged>(OnAuthStatusChanged);
        }

        public override async void Start()
        {
            base.Start();

            // Loads only while no URL exists, so a restart after a URL is built keeps the current
            // page; the empty CookieDictionary set first gives the view a non-null dictionary
            // while the token loads.
            if (string.IsNullOrEmpty(FoodCoachUrl))
            {
                ConfigureCookies(null);
                await ReloadDataAsync();
            }
        }

        /// <summary>
        /// Sets the food coach cookies and builds the widget url.
        /// </summary>
        private async Task ReloadDataAsync()
        {
            try
            {
                IsBusy = true;

                // SetCookies catches its own failures, so the config request still runs when the
                // token could not be fetched; the config call is not awaited, and FoodCoachUrl is
                // set only when the service invokes BuildWidgetUrl.
                await GetFromApi(async () =>
                {
                    //move this above API call, as static data should already be in cachce by this point
                    await SetCookies();

                    SolvonixStaticDataService?.GetConfigFieldsAsync(BuildWidgetUrl);
                }, null, false);
            }
            catch (Exception ex)
            {
                // A failure anywhere in the load clears the busy flag, logs the error and closes
                // this view.
                IsBusy = false;
                Logger.Error(ex);
                await Close();
            }
        }

        private void BuildWidgetUrl(StaticDataConfigInfo updatedConfig)
        {
            var uriBuilder = new System.UriBuilder(updatedConfig?.FoodCoachUrl);
            var query = HttpUtility.ParseQueryString(uriBuilder.Query);

            // Unix time in whole seconds, e.g. 100.9 seconds past the epoch truncates to
            // refresh=100; it gives each build a new URL, though two builds within the same second
            // produce the same value.
            TimeSpan sinceEpoch = (DateTime.UtcNow - new DateTime(1970, 1, 1));
            var secondsSinceEpoch = (long)sinceEpoch.TotalSeconds;

            query.Add("refresh", secondsSinceEpoch.ToString());

            uriBuilder.Query = query.ToString();
            FoodCoachUrl = uriBuilder.ToString();
        }

        /// <summary>
        /// Sets wcs_user_toekn from food-coach-token rest api call
        /// </summary>
        public async Task SetCookies()
        {
            try
            {
                var token = await AccountService.GetFoodCoachTokenAsync();
                ConfigureCookies(token);
                ConfigureLocalStorage(token);
                MaintenancePageUrl = token?.MaintenancePage;
            }
            catch (Exception ex)
            {
                // A failed fetch, or a duplicate cookie name rejected by Dictionary.Add, leaves an
                // empty cookie set, while local storage and MaintenancePageUrl keep their previous
                // values.
                ConfigureCookies(null);
            }
            await Task.Delay(1);
        }

        private void ConfigureCookies(WCSFoodCoachToken token)
        {
            CookieDictionary = new Dictionary<string, string>();

            // Returns before reading Settings when the token has no cookies, so stored page data
            // waits for a later token.
            if (token?.Cookies == null)
                return;

            foreach (var cookie in token.Cookies)
            {
                CookieDictionary.Add(cookie.Name, cookie.Value);
            }

            // store cookie from AppSettings into CookieDictionary AFTER rest of the cookies
            if (!string.IsNullOrEmpty(Settings.FoodCoachDataString))
            {
                CookieDictionary.Add("foodcoach_user_data", Settings.FoodCoachDataString);
                // Wipe data from Settings
                Settings.FoodCoachDataString = string.Empty;
            }
        }

        private void ConfigureLocalStorage(WCSFoodCoachToken token)
        {
            LocalStorageDictionary = new Dictionary<string, string>();

            // Gets an entry only for a logged-in user with a token; otherwise the new dictionary
            // stays empty, dropping any earlier entry.
            if (token != null && AccountService.IsUserLoggedIn)
            {
                // Enc/Fingerprint
                // Food Coach Site should read this token from local storage/cookie and fallback to API request
                LocalStorageDictionary.Add("foodcoach_enc_token", token.EncryptedBearerToken);
            }
        }

        public void CallStore(string phoneNumber)
        {
            PlatformService.CallPhoneNumberAsync(phoneNumber);
        }

        public Task OpenUrl(string url)
        {
            // Only links starting with http in any case, which includes https, are handled;
            // anything else returns a completed task and does nothing.
            if (string.IsNullOrEmpty(url) || !url.ToLower().StartsWith("http"))
                return Task.CompletedTask;

            var slug = GetSlug(url);
            var isCat = url.ToLower().Contains("/category/");
            var isProd = url.ToLower().Contains("/product/");

            if (isCat && !string.IsNullOrEmpty(slug))
            {
                return NavigationService.Navigate<ProductListViewModel, FilterParameter>(new FilterParameter(FilterParameterType.Category) { Category = new Category { Id = slug } });
            }
            else if (isProd && !string.IsNullOrEmpty(slug))
            {
                return NavigationService.Navigate<ProductDetailViewModel, ProductDetailSetup>(new ProductDetailSetup { Id = slug });
            }

            // Explicitly opening WebShell to prevent back & forth from other embedded experiences being lost
            return NavigationService.ChangePresentation(new OpenUrlPresentationHint(url, false));
        }
    
        private string GetSlug(string route)
        {
            if (string.IsNullOrEmpty(route))
                return string.Empty;

            try
            {
                // If valid Uri/URL
                Uri uri = new Uri(route);
                // Segments exclude the query, so the last path segment is the slug; a trailing
                // slash stays on it, e.g. /category/dog/ gives dog/.
                return uri.Segments.Last();
            }
            catch
            {
                // If NOT valid Uri/URL
                var slugParts = route.Split('/');
                var lastSegment = slugParts.Last();
                var realSegment = lastSegment.Split('?')[0];
                return realSegment.Replace("/", string.Empty);
            }
        }

        /// <summary>
        /// When auth status changes (login/logout), re-fetch user tokens to swap WCS sessions
        /// </summary>
        private async void OnAuthStatusChanged(AuthenticatedStatusChanged message)
        {
            //delays while recreating pop-to-root nav to the new FC vm for login for proper refresh
            await Task.Delay(250);

            await ReloadDataAsync();
        }

        public Task UserLoginRedirect()
        {
            return NavigationService.Navigate<LoginViewModel, LoginParameter>(new LoginParameter(LoginSource.FoodCoach));
        }

        public Task UpdateCart()
        {
            return GetFromApi(async () =>
            {
                await CartService.GetCartAsync();
                // The busy flag is cleared before the confirmation; the overlay and the 100 ms
                // vibration are queued onto the main thread because they touch the UI and the
                // device.
                IsBusy = false;

                BeginInvokeOnMainThread(() =>
                {
                    var userDialogs = Mvx.IoCProvider.Resolve<ICustomOverlay>();
                    userDialogs.ShowSuccessWithTextUnderneath(strings.added_to_cart);
                    Vibration.Vibrate(TimeSpan.FromMilliseconds(100));
                });
            });
        }

        public void StoreFoodCoachData(string data)
        {
            // The literal <null> counts as empty; empty input keeps any earlier stored value, and
            // a non-empty value waits in Settings until ConfigureCookies consumes it.
            if (data == "<null>") { data = string.Empty; }

            if (string.IsNullOrEmpty(data))
                return;

            Settings.FoodCoachDataString = data;
        }
    }
}
