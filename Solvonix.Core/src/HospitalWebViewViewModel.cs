using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.Core;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// Web view screen for hospital booking. Builds the widget URL from static config plus the
    /// selected location and user id, and routes links the page tries to open.
    /// </summary>
    public class HospitalWebViewViewModel : BaseViewModel<ZalrinixWebParameter>, IWebViewViewModel
    {
        private string _url;
        public string Url { get { return _url; } set { SetProperty(ref _url, value); } }
        protected override Polly.Retry.AsyncRetryPolicy Policy => RequestPolicyHelper.Retry(3);

        private User _currentUser;
        private int? _selectedStoreNumber;
        private string _selectedVetspireLocationType;
        private int? _selectedVetspireLocationId;

        public bool IsTabBarShowing => true;

        public HospitalWebViewViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = "Full-Service Hospitals";
        }

        /// <summary>
        /// The page loads here, once the chosen location is known: Start runs before the parameter
        /// is prepared.
        /// </summary>
        protected override async Task Init(ZalrinixWebParameter parameter)
        {
            // A null parameter leaves all three selections null. The URL then carries an empty
            // locationId and a null org.
            _selectedStoreNumber = parameter?.StoreNumber;
            _selectedVetspireLocationType = parameter?.VetspireLocationType;
            _selectedVetspireLocationId = parameter?.VetspireLocationId;
            await ReloadDataAsync();
        }

        private async Task ReloadDataAsync()
        {
            try
            {
                // The user account is fetched only once per view model. Later reloads reuse the
                // cached user.
                await GetFromApi(async () =>
                {
                    // this check is here to prevent calling the get-user-account function while on a vetspire page,
                    // because that function can inadvertently trigger the logout of the Vetspire page in certain scenarios.
                    _currentUser = _currentUser ?? await AccountService.GetUserAccountAsync(true, true);
                    //maintain same pattern as FoodCoachWebView 
                    SolvonixStaticDataService.GetConfigFieldsAsync(BuildWidgetUrl);
                });
            }
            catch (Exception ex)
            {
                // Any failure while loading closes the screen rather than showing a half-built
                // page.
                Logger.Error(ex);
                await Close();
            }
        }


        private void BuildWidgetUrl(StaticDataConfigInfo updatedConfig)
        {
            // A null config or VetspireUrl makes UriBuilder throw. This runs as a callback,
            // outside the try in ReloadDataAsync.
            var uriBuilder = new System.UriBuilder(updatedConfig?.VetspireUrl);
            var query = HttpUtility.ParseQueryString(uriBuilder.Query);

            // TryAdd keeps a value already present in the configured URL's query rather than
            // overwriting it.
            query.TryAdd("locationId", _selectedVetspireLocationId?.ToString() ?? "");
            query.TryAdd("org", _selectedVetspireLocationType);

            // pgrId is added only for a user with a non-empty master id. Anonymous users get no
            // user parameter.
            if (!string.IsNullOrEmpty(_currentUser?.UserMasterId))
            {
                query.TryAdd("pgrId", _currentUser.UserMasterId);
            }

            uriBuilder.Query = query.ToString();
            Url = uriBuilder.ToString();
        }

        /// <summary>
        /// Returns the user cookies so that Vetspire knows who we are
        /// </summary>
        public Dictionary<string, string> GetUserCookies()
        {
            // Missing user fields become empty strings, so the dictionary always has all four
            // keys.
            var userCookies = new Dictionary<string, string>
            {
                { "firstname", _currentUser?.Name?.FirstName ?? "" },
                { "lastname", _currentUser?.Name?.LastName ?? "" },
                { "email", _currentUser?.Email ?? "" },
                { "phone", _currentUser?.PhoneNumber?.Number ?? "" }
            };

            return userCookies;
        }

        public bool DoCustomNavigation(string targetUrl, string targetHost, Action scrollToTopDelegate, Action reloadDelegate)
        {
            // All matching below is case-insensitive substring matching on the lowered URL and
            // host.
            var targetLowercase = targetUrl.ToLowerInvariant();
            targetHost = targetHost.ToLowerInvariant();

            // A confirmation page does not end navigation here. The URL still falls through to the
            // rules below, so it is both tracked and routed.
            if (targetLowercase.Contains("/confirmation"))
            {
                if(targetHost.Contains("retailer.example") || targetHost.Contains("salk"))
                {
                    TrackingService.PostTrackingEvent("vet-total-care-booked");
                    scrollToTopDelegate?.Invoke();
                }
            }

            // Terms and privacy pages open in a separate shell, whatever host they are on.
            if (targetLowercase.Contains("/termsofuse") || targetLowercase.Contains("/privacy"))
            {
                //for both SAL and ML targets, use the customgenericextobjecturl api to create a webshell with back button
                OpenUrl(targetUrl, true);
                return true;
            }

            // Store-locator links reload the embedded page in place instead of leaving it.
            if (targetLowercase.Contains("stores.retailer.example"))
            {
                reloadDelegate?.Invoke();
                return true;
            }

            //for all other urls, go back to defautlt behavior
            if (targetHost != "vetspireclinics.retailer.example" && !targetHost.Contains("salk") && !targetHost.Contains("book.your.vet"))
            {
                //when logonform is sensed, reload the page to the home page for the account icon
                if (targetLowercase.Contains("logonform"))
                {
                    // The returned task is not awaited, so the reload runs without blocking the
                    // navigation decision.
                    CloseGracefully();
                }
                else
                {
                    OpenUrl(targetUrl, false);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Rebuilds the URL from the same selections. The cached user is kept.
        /// </summary>
        public Task CloseGracefully()
        {
            return ReloadDataAsync();
        }
    }

    public class VetSpireWebParameter
    {
        public int StoreNumber { get; set; }
    }
}
