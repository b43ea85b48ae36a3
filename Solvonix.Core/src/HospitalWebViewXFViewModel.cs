/*
 * Shows a booking web page for a chosen location and steers the web view's navigation. Init stores
 * the location values from the parameter, and Start runs ReloadDataAsync, which reads them. That
 * method fetches the user account, refreshes static data, and then builds Url from the configured
 * base URL plus location and user query values. GetUserCookies supplies the same user's details to
 * the page. DoCustomNavigation decides per link whether the app handles it or the web view loads
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Migration.Core.Attributes;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.Core;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    [MvxViewWithXamarinForms]
    public class HospitalWebViewXFViewModel : BaseViewModel<ZalrinixWebParameter>, IWebViewViewModel
    {
        private string _url;
        public string Url { get { return _url; } set { SetProperty(ref _url, value); } }
        protected override Polly.Retry.AsyncRetryPolicy Policy => RequestPolicyHelper.Retry(3);

        private User _currentUser;
        private int? _selectedStoreNumber;
        private string _selectedVetspireLocationType;
        private int? _selectedVetspireLocationId;

        public bool IsTabBarShowing => true;

        public HospitalWebViewXFViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = "Full-Service Hospitals";
        }

        public override async void Start()
        {
            base.Start();
            // The URL only carries location values if Init has stored them before this reload
            // reads them.
            await ReloadDataAsync();
        }

        protected override async Task Init(ZalrinixWebParameter parameter)
        {
            _selectedStoreNumber = parameter?.StoreNumber;
            _selectedVetspireLocationType = parameter?.VetspireLocationType;
            _selectedVetspireLocationId = parameter?.VetspireLocationId;
        }

        private async Task ReloadDataAsync()
        {
            try
            {
                await GetFromApi(async () =>
                {
                    // Fetched on every reload, so GetUserCookies and the pgrId value reflect the
                    // latest account.
                    _currentUser = await AccountService.GetUserAccountAsync(false, true);

                    //makes sure static data is present and refreshed
                    await SolvonixStaticDataService?.UpdateStaticDataAsync();
                });

                // Built only after the user and static data refresh finish, since it reads both; a
                // throw here also logs and closes the view.
                BuildWidgetUrl();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                await Close();
            }
        }


        private void BuildWidgetUrl()
        {
            var uriBuilder = new System.UriBuilder(SolvonixStaticDataService.StaticData.VetspireUrl);
            var query = HttpUtility.ParseQueryString(uriBuilder.Query);

            // A missing location id becomes an empty value; e.g. id 42 with type vet and a user
            // master id U1 adds locationId=42, org=vet and pgrId=U1 to the base URL's query.
            query.TryAdd("locationId", _selectedVetspireLocationId?.ToString() ?? "");
            query.TryAdd("org", _selectedVetspireLocationType);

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
            // Always the same four keys, each defaulting to an empty string when the user or field
            // is missing.
            var userCookies = new Dictionary<string, string>
            {
                { "firstname", _currentUser?.Name?.FirstName ?? "" },
                { "lastname", _currentUser?.Name?.LastName ?? "" },
                { "email", _currentUser?.Email ?? "" },
                { "phone", _currentUser?.PhoneNumber?.Number ?? "" }
            };

            return userCookies;
        }

        /// <summary>
        /// Returns true when the app handled the link itself and false to let the web view load it;
        /// both arguments must be non-null because they are lowered without a check.
        /// </summary>
        public bool DoCustomNavigation(string targetUrl, string targetHost, Action scrollToTopDelegate, Action reloadDelegate)
        {
            var targetLowercase = targetUrl.ToLowerInvariant();
            targetHost = targetHost.ToLowerInvariant();

            if (targetLowercase.Contains("/confirmation"))
            {
                if (targetHost.Contains("retailer.example") || targetHost.Contains("salk"))
                {
                    TrackingService.PostTrackingEvent("vet-total-care-booked");
                    scrollToTopDelegate?.Invoke();
                }
            }

            if (targetLowercase.Contains("/termsofuse") || targetLowercase.Contains("/privacy"))
            {
                //for both SAL and ML targets, use the customgenericextobjecturl api to create a webshell with back button
                OpenUrl(targetUrl, true);
                return true;
            }

            // Matches anywhere in the full URL, not just the host.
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
                    // Reruns the reload without awaiting it, so true is returned before the URL is
                    // rebuilt.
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
        /// Does not close anything itself; it refreshes the user and Url, and the view closes only
        /// on the reload's failure path.
        /// </summary>
        public Task CloseGracefully()
        {
            return ReloadDataAsync();
        }
    }
}
