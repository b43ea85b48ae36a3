using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using Solvonix.SAL;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    /// <summary>
    /// The views Service web view view model.
    /// </summary>
    public class ServicesWebViewViewModel : BaseViewModel<ServiceType>
    {
        private User _currentUser;
        private string _serviceUrl;
        private string _wagWCSToken;
        private string _maintenancePageUrl;
        private string _trainingWCSToken;
        private string _trainingWCSTrustedToken;
        private string _userId;
        private ServiceType _serviceType;

        /// <summary>
        /// Gets or sets the service URL to load in the webview.
        /// </summary>
        /// <value>The service URL.</value>
        public string ServiceUrl
        {
            get { return _serviceUrl; }
            set { SetProperty(ref _serviceUrl, value); }
        }

        /// <summary>
        /// Gets or sets the WCS token for WAG.
        /// </summary>
        public string WagWCSToken
        {
            get { return _wagWCSToken; }
            set { SetProperty(ref _wagWCSToken, value); }
        }

        /// <summary>
        /// Gets or sets the maintenance page URL if the site is down for maintenance.
        /// </summary>
        /// <value>The maintenance page URL.</value>
        public string MaintenancePageUrl
        {
            get { return _maintenancePageUrl; }
            set { SetProperty(ref _maintenancePageUrl, value); }
        }

        /// <summary>
        /// Gets or sets the training WCS token.
        /// </summary>
        /// <value>The training WCS token.</value>
        public string TrainingWCSToken
        {
            get { return _trainingWCSToken; }
            set { SetProperty(ref _trainingWCSToken, value); }
        }

        /// <summary>
        /// Gets or sets the training WCS trusted token.
        /// </summary>
        /// <value>The training WCS trusted token.</value>
        public string TrainingWCSTrustedToken
        {
            get { return _trainingWCSTrustedToken; }
            set { SetProperty(ref _trainingWCSTrustedToken, value); }
        }

        /// <summary>
        /// Gets or sets the user id for the current logged in user.
        /// </summary>
        /// <value>The user id.</value>
        public string UserId
        {
            get { return _userId; }
            set { SetProperty(ref _userId, value); }
        }

        /// <summary>
        /// Gets or sets the type of the service (WAG, overnight etc).
        /// </summary>
        /// <value>The type of the service.</value>
        public ServiceType ServiceType
        {
            get { return _serviceType; }
            set { SetProperty(ref _serviceType, value); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is wag service.
        /// </summary>
        /// <value><c>true</c> if this instance is wag service; otherwise, <c>false</c>.</value>
        public bool IsWagService
        {
            get
            { 
               return ServiceType == ServiceType.Walking || ServiceType == ServiceType.OvernightCare;
            }
        }

        public ServicesWebViewViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            SubscribeForMessage<AuthenticatedStatusChanged>(OnAuthStatusChanged);
        }

        protected override async Task Init(ServiceType parameter)
        {
            // Assigned to the field, not the property, so no change notification is raised before
            // the title and URL are set.
            _serviceType = parameter;

            if (ServiceType == ServiceType.Training)
            {
                ViewTitle = "Training";
            }
            else
            {
                ViewTitle = "Solvonix";
            }

            if (IsWagService)
            {
                // Dog walking and overnight care get the WAG suffix on top of the base title,
                // giving "Solvonix ♥ WAG".
                ViewTitle = $"{ViewTitle} ♥ WAG";
            }
            await ReloadData();

        }

        public async Task ReloadData()
        {
            // Clearing the URL first makes any bound web view see a change even when the rebuilt
            // address equals the previous one, so a reload after a login change still fires.
            ServiceUrl = null;

            if (IsWagService)
            {
                // The token request also refreshes MaintenancePageUrl, which SetServiceUrl reads;
                // the WAG branch itself never checks it.
                await SetWagToken();
                ServiceUrl = OAuthRestClient.WagUrl;

                var urlSeparator = ServiceUrl.Contains("?") ? "&" : "?";

                if (_serviceType == ServiceType.OvernightCare)
                {
                    ServiceUrl = ServiceUrl + urlSeparator + "from=overnight";
                }
                else if (_serviceType == ServiceType.Walking)
                {
                    ServiceUrl = ServiceUrl + urlSeparator + "from=walking";
                }
            }
            else
            {
                // Must finish before the config callback runs, because SetServiceUrl decides
                // between the maintenance page and the training URL from MaintenancePageUrl set
                // here.
                await SetTrainingToken();
                // The config fields arrive through the SetServiceUrl callback, so ServiceUrl stays
                // null until it runs and this method can return before the address is known.
                SolvonixStaticDataService.GetConfigFieldsAsync(SetServiceUrl);
            }
        }
        /// <summary>
        /// A maintenance page, when present, takes priority over the training URL. A null config
        /// leaves ServiceUrl null.
        /// </summary>
        private void SetServiceUrl(StaticDataConfigInfo updatedConfig)
        {
            if (MaintenancePageUrl != null)
            {
                ServiceUrl = MaintenancePageUrl;
                return;
            }
            ServiceUrl = updatedConfig?.DogTrainingUrl;
        }

        /// <summary>
        /// Calls the store using the specified phone number.
        /// </summary>
        /// <param name="phoneNumber">Phone number.</param>
        public void CallStore(string phoneNumber)
        {
            PlatformService.CallPhoneNumberAsync(phoneNumber);
        }

        /// <summary>
        /// Sets the wag token and user on cookies to allow access to the WAG services.
        /// </summary>
        public async Task SetWagToken()
        {
            try
            {
                // Get the User account to ensure all addresses are loaded in cache
                await AccountService.GetAddressesAsync();

                var token = await AccountService.GetWAGTokenAsync();
                // Falls back to an empty string rather than null, so a missing token still
                // produces a string value for the cookie.
                WagWCSToken = token?.WCS_USER_TOKEN ?? string.Empty;
                MaintenancePageUrl = token?.MaintenancePage;
            }
            catch (Exception)
            {
                WagWCSToken = string.Empty;
                MaintenancePageUrl = null;
            }
        }

        public async Task SetTrainingToken()
        {
            try
            {
                //get the user addresses so the current user account.
                await AccountService.GetAddressesAsync();

                var token = await AccountService.GetTrainingTokenAsync();
                TrainingWCSToken = token?._wt ?? string.Empty;
                TrainingWCSTrustedToken = token?._wtt ?? string.Empty;
                UserId = token?.UserId ?? string.Empty;
                MaintenancePageUrl = token?.MaintenancePage;
            }
            catch (Exception)
            {
                TrainingWCSToken = string.Empty;
                TrainingWCSTrustedToken = string.Empty;
                MaintenancePageUrl = null;
                UserId = string.Empty;
            }
        }

        /// <summary>
        /// The user id goes in under two cookie names; both come from the same value and are empty
        /// when the token lookup failed.
        /// </summary>
        public Dictionary<string, string> GetTrainingSiteCookies()
        {
            return new Dictionary<string, string>
            {
                { "_wt", TrainingWCSToken },
                { "_wtt", TrainingWCSTrustedToken },
                { "userId", UserId },
                { "WC_UserId", UserId }
            };
        }

        /// <summary>
        /// Gets the secure value.  Used to retrieve tokens stored in the secure value cache
        /// </summary>
        /// <value>The secure value.</value>
        /// <param name="key">Key.</param>
        public async Task<string> GetSecureValue(string key)
        {
            try
            {
                return await AccountService.GetSecureValue(key);
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Sets the secure value.  Used for storing tokens in the secure value cache
        /// </summary>
        /// <value>The secure value.</value>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
        public async Task SetSecureValue(string key, string value)
        {
            await AccountService.SetSecureValue(key, value);
        }

        /// <summary>
        /// Clears the secure value.
        /// </summary>
        /// <value>The secure value.</value>
        /// <param name="key">Key.</param>
        public async Task ClearSecureValue(string key)
        {
            await AccountService.ClearSecureValue(key);
        }


        public Task OpenUrl(string url)
        {
            // Only values starting with "http", checked case-insensitively, are opened; empty,
            // null or other schemes are ignored without error.
            if (!string.IsNullOrEmpty(url) && url.ToLower().StartsWith("http"))
            {
                return NavigationService.ChangePresentation(new OpenUrlPresentationHint(url, false));
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// The handler is async void, so an exception from ReloadData is not observed by whoever
        /// publishes the message.
        /// </summary>
        private async void OnAuthStatusChanged(AuthenticatedStatusChanged message)
        {
            //gross but not sure if this will work on the back-end due to the web app cookies need to be update first
            await Task.Delay(800);
            await ReloadData();
        }


        public async Task<bool> IsUserLoggedIn()
        {
           if (!AccountService.IsUserLoggedIn)
            {
                // The short delay comes before closing, so the view is not closed immediately.
                await Task.Delay(500);
                await Close();
                return false;
            }
            return true;
        }

        public async Task LogError(string message)
        {
            WagError error = new WagError();
            error.error = message;

            await AccountService.LogWagError(error);
        }

        public void SendBranchTracking(string orderId)
        {
            // Runs in the background; the caller does not wait for the account lookup or the
            // event, and errors inside are not observed.
            Task.Run(async () =>
            {
                var user = await AccountService.GetUserAccountAsync(true, false);
                if (user != null)
                {
                    var orderIdOption = new Dictionary<string, string>
                    {
                        { "orderId", orderId },
                        { "customerId", user.UserId }
                    };
                    var eventName = string.Empty;
                    // Only training bookings produce an event name, so for every other service
                    // type nothing is tracked.
                    if (ServiceType == ServiceType.Training)
                    {
                        eventName = "In-Store Training";
                    }

                    if (!string.IsNullOrEmpty(eventName))
                    {
                        BranchEventTrackingService.TrackEvent($"{eventName} Appointment Booked", user, orderIdOption);
                    }

                }
                
            });
        }
    }
}
