/*
 * Drives the Zalrinix booking web view. Init stores the store number and calls ReloadDataAsync,
 * which loads the user and asks the static data service for config. The config callback,
 * BuildWidgetUrl, sets Url with the store and user values in the query, and the view loads that
 * Url. The web view gets the user's name, email and phone from GetUserCookies and asks
 * DoCustomNavigation about each link. A false answer lets the web view load the link. A true
 * answer means this class handled it by opening it outside, reloading or restarting the load.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Solvonix.DataObjects;
using Polly;
using Polly.Retry;

namespace Solvonix.Core
{
    /// <summary>
    /// Booking web page for Zalrinix; it builds the page URL from config plus the store and user,
    /// and filters where links may go.
    /// </summary>
    public class ZalrinixWebViewViewModel : BaseViewModel<ZalrinixWebParameter>, IWebViewViewModel
    {
        private const string _zalriNixUrl = "https://salk-test.pet-services-nonprod.solvonix.com/?source=mobile";
        /// <summary>
        /// Both exact hosts are compared with == against the lower-cased target host.
        /// </summary>
        private const string _zalrinixClinic = "vetcoclinics.solvonix.com";
        private const string _zalrinixClinicTest = "vetcoclinics-test.solvonix.com";
        /// <summary>
        /// Matched as a substring of the host, so any host containing it counts as allowed.
        /// </summary>
        private const string _salk = "salk";
        private const string _bookYourVet = "book.your.vet";
        private const string _solvoNix = "solvonix.com";
        private const string _storesSolvoNix = "stores.solvonix.com";
        private const string _logonForm = "logonform";
        /// <summary>
        /// These paths are matched anywhere in the lower-cased URL and opened outside the booking
        /// page.
        /// </summary>
        private const string _termsOfUse = "/terms-of-use";
        private const string _confirmation = "/confirmation";
        private const string _zalriNixBooked = "zalrinix-booked";
        private const string _privacyPolicy = "/privacy-policy";
        private const string _smsTermsConditions = "/sms-terms-conditions";
        /// <summary>
        /// URLs containing any of these are answered false, so the web view loads them itself.
        /// </summary>
        private const string _doubleClick = "doubleclick.net";
        private const string _adService = "adservice";
        private const string _snapchat = "snapchat";

        private string _url;
        private User _currentUser;
        /// <summary>
        /// Null until Init. It formats as an empty string in the query.
        /// </summary>
        private int? _selectedStoreNumber;

        public string Url
        {
            get => _url; set => SetProperty(ref _url, value);
        }

        protected override AsyncRetryPolicy Policy
        {
            get
            {
                return RequestPolicyHelper.Retry(3);
            }
        }

        /// <summary>
        /// Always true for this screen.
        /// </summary>
        public bool IsTabBarShowing => true;

        public ZalrinixWebViewViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = "Book Zalrinix Appointment";
        }

        /// <summary>
        /// A null parameter leaves the store number null, and the URL then gets empty store_number
        /// and locationId values. The page loads here, once the store is known: Start runs before
        /// the parameter is prepared.
        /// </summary>
        protected override async Task Init(ZalrinixWebParameter parameter)
        {
            // A missing parameter leaves this null instead of throwing.
            _selectedStoreNumber = parameter?.StoreNumber;
            await ReloadDataAsync();
        }

        private async Task ReloadDataAsync()
        {
            try
            {
                // Busy is set here and cleared only in the catch branch below.
                IsBusy = true;

                await GetFromApi(async () =>
                {
                    _currentUser = await AccountService.GetUserAccountAsync(true, true);
                    // The URL is built in the callback, after the config arrives. A null service
                    // skips the call, and Url keeps its earlier value.
                    SolvonixStaticDataService?.GetConfigFieldsAsync(BuildWidgetUrl);
                }, null, false, nameof(ReloadDataAsync));
            }
            catch (Exception ex)
            {
                // On failure the screen logs the error, closes, and then clears the busy flag.
                Logger.Error(ex);
                await Close();
                IsBusy = false;
            }
        }

        private void BuildWidgetUrl(StaticDataConfigInfo updatedConfig)
        {
            var uriBuilder = new UriBuilder(updatedConfig?.ZalrinixUrl);
            var query = HttpUtility.ParseQueryString(uriBuilder.Query);
            // Store 1234 and a config query of source=mobile give
            // source=mobile&store_number=1234&locationId=1234. Both keys carry the same store
            // number.
            query.Add("store_number", $"{_selectedStoreNumber}");
            query.Add("locationId", $"{_selectedStoreNumber}");
            // pgrId is added only for a user with a non-empty master id.
            if (!string.IsNullOrEmpty(_currentUser?.UserMasterId))
            {
                query.Add("pgrId", _currentUser.UserMasterId);
            }

            uriBuilder.Query = query.ToString();

            // Setting Url notifies bindings, and the view loads the new address.
            Url = uriBuilder.ToString();
        }

        public Dictionary<string, string> GetUserCookies()
        {
            // Missing user fields become empty strings, so no cookie value is null.
            return new Dictionary<string, string>
            {
                { "firstname", _currentUser?.Name?.FirstName ?? "" },
                { "lastname", _currentUser?.Name?.LastName ?? "" },
                { "email", _currentUser?.Email ?? "" },
                { "phone", _currentUser?.PhoneNumber?.Number ?? "" },
            };
        }

        public bool DoCustomNavigation(string targetUrl, string targetHost, Action scrollToTopDelegate, Action reloadDelegate)
        {
            // Both values are lower-cased so matching ignores case. OpenUrl still gets the
            // original targetUrl.
            var uri = targetUrl.ToLowerInvariant();
            targetHost = targetHost?.ToLowerInvariant();

            //No targetHost means we're loading a local asset
            if (string.IsNullOrEmpty(targetHost))
            {
                return false;
            }

            // Ignore 'Double-Click' listed 'DoubleClick Search iFrame Control' on Android.
            if (uri.Contains(_doubleClick) || uri.Contains(_adService) || uri.Contains(_snapchat))
            {
                return false;
            }

            // track a confirmed booking
            if (uri.Contains(_confirmation))
            {
                // A confirmation is tracked only on solvonix or salk hosts. There is no return
                // here, so the link then goes through the checks below.
                if (targetHost.Contains(_solvoNix) || targetHost.Contains(_salk))
                {
                    TrackingService.PostTrackingEvent(_zalriNixBooked);
                    scrollToTopDelegate?.Invoke();
                }
            }

            if (uri.Contains(_termsOfUse) || uri.Contains(_privacyPolicy) || uri.Contains(_smsTermsConditions))
            {
                // Legal pages open through OpenUrl with true, and the web view does not load them.
                OpenUrl(targetUrl, true);
                return true;
            }

            // reload ala find a store
            if (uri.Contains(_storesSolvoNix))
            {
                // This check runs before the host check below, so store pages on that host trigger
                // a reload and are never opened outside.
                reloadDelegate?.Invoke();
                return true;
            }

            // dont leave our hosts
            if (targetHost != _zalrinixClinic && targetHost != _zalrinixClinicTest && !targetHost.Contains(_salk) && !targetHost.Contains(_bookYourVet))
            {
                if (uri.Contains(_logonForm))
                {
                    // A log-on form outside the allowed hosts restarts the data load, which
                    // rebuilds Url.
                    CloseGracefully();
                }
                else
                {
                    OpenUrl(targetUrl, false);
                }

                return true;
            }

            // Allowed hosts load normally in the web view.
            return false;
        }

        public Task CloseGracefully()
        {
            // Reloads the user and config, which rebuilds Url, rather than closing the screen.
            return ReloadDataAsync();
        }
    }
}
