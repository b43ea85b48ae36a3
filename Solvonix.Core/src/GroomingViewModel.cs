/*
 * Prepares the URL and cookies a grooming booking page loads, and posts tracking events for
 * booking and rebooking. Start (skipped on Android), the auth, pet-list and store messages,
 * ReloadAsync and CloseGracefully all call ReloadDataAsync. That method closes the view for a
 * logged-out user. Otherwise LoadSignedInStateAsync loads the user, grooming token and store
 * number into shared fields, refreshes static data and then calls BuildWidgetUrl. The URL comes
 * from the rebook URL passed in at Init if there is one, then from the configured WCS grooming URL
 * plus a store number, and otherwise from the configured grooming URL plus a query built from the
 * user and their dogs. Assigning GroomingUrl clears IsConfirmed, and DoAppointmentConfirmation
 * sets it again.
 */
using MvvmCross.Commands;
using Solvonix.DataObjects;
using Polly;
using Polly.Retry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Solvonix.Core
{
    public class GroomingViewModel : BaseViewModel<GroomingViewModelParameter>
    {
        /// <summary>
        /// Confirm Command
        /// </summary>
        public IMvxCommand _ApptConfirmCommand;

        /// <summary>
        /// Confirm Command with Casing getter
        /// </summary>
        public IMvxCommand ApptConfirmCommand => _ApptConfirmCommand ?? (_ApptConfirmCommand = new MvxCommand(DoAppointmentConfirmation));

        /// <summary>
        /// Grooming Appointment confirmation
        /// </summary>
        public bool IsConfirmed { get; set; }

        /// <summary>
        /// Rebook Url(Coming from the grooming Memo)
        /// </summary>
        public string RebookUrl { get; set; }

        /// <summary>
        /// If we are going through the new grooming appointment overview page to determine tracking events
        /// </summary>
        public bool IsFromNewGroomAppointmentPage { get; set; }

        private string _groomingUrl;
        /// <summary>
        /// Grooming Url
        /// </summary>
        public string GroomingUrl
        {
            get => _groomingUrl;
            set
            {
                // Any new URL resets IsConfirmed to false, so a confirmation only counts for the
                // page that was loaded when it happened.
                SetProperty(ref _groomingUrl, value);
                IsConfirmed = false;
            }
        }

        /// <summary>
        /// pops - cookie dictionary
        /// </summary>
        public Dictionary<string, string> CookieDictionary { get; private set; }

        // Current user to build the cookie
        private User _currentUser;

        // Store Number to appendend to the widget rul
        private string _storeNumber;

        /// <summary>
        /// Holds the token fetched on the last load, or null if that fetch failed. It feeds both
        /// the cookies and the optional wcs_token query parameter.
        /// </summary>
        private WCSGroomingToken _groomingToken;

        protected override AsyncRetryPolicy Policy => RequestPolicyHelper.Retry(3);

        public GroomingViewModel(IAggregatedServices aggregatedServices)
            : base(aggregatedServices)
        {
            ViewTitle = "Book Grooming Appointment";
            // Each of these messages triggers a full reload, which rebuilds the user, cookies,
            // store number and URL.
            SubscribeForMessage<AuthenticatedStatusChanged>(OnAuthStatusChanged);
            SubscribeForMessage<MyPetListChanged>(OnPetListChanged);
            SubscribeForMessage<MyPetListNeedsRefresh>(OnPetListNeedsRefresh);
            SubscribeForMessage<MyStoreStoreMessage>(OnStoreUpdated);
        }

        protected override Task Init(GroomingViewModelParameter parameter)
        {
            // Without a parameter RebookUrl stays null, so BuildWidgetUrl builds a URL from
            // configuration instead.
            if (parameter != null)
            {
                RebookUrl = parameter.TargetUrl;
                IsFromNewGroomAppointmentPage = parameter.IsFromNewGroomingAppointmentPage;
                if (parameter.IsFromNewGroomingAppointmentPage)
                {
                    // The rebook event is posted once here at initialisation, and only for the new
                    // appointments page.
                    RebookTracking();
                }
            }
            return Task.FromResult(0);
        }

        private async void OnStoreUpdated(MyStoreStoreMessage obj)
        {
            // Clearing the cached number matters because GetStoreNumberAsync returns a non-empty
            // cached value as is. Without this the old store would be reused after the store
            // changes.
            _storeNumber = string.Empty;
            await ReloadDataAsync();
        }

        public override async void Start()
        {
            base.Start();
            // On Android, Start loads nothing; data loads only when ReloadAsync, CloseGracefully
            // or one of the subscribed messages calls ReloadDataAsync.
            if (Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.Android)
            {
                return;
            }
            await ReloadDataAsync();
        }

        public Task ReloadAsync() => ReloadDataAsync();

        private async Task ReloadDataAsync()
        {
            if (!AccountService.IsUserLoggedIn)
            {
                await Close();
                return;
            }
            // Any exception from loading is logged and the view is closed rather than left with a
            // partial URL.
            try
            {
                await LoadSignedInStateAsync();
            }
            catch (Exception e)
            {
                Logger.Error(e);
                await Close();
            }
        }

        /// <summary>
        ///  Configures Cookies
        /// </summary>
        /// <param name="token"></param>
        private void ConfigureCookies(WCSGroomingToken token)
        {
            // A new dictionary is created on every call, so cookies from an earlier token don't
            // linger. A missing token or cookie list leaves it empty, not null.
            CookieDictionary = new Dictionary<string, string>();

            if (token?.Cookies == null)
            {
                return;
            }

            foreach (var cookie in token.Cookies)
            {
                // Dictionary.Add throws ArgumentException if two cookies share a name.
                CookieDictionary.Add(cookie.Name, cookie.Value);
            }
        }

        /// <summary>
        /// Loads the User Interfaces by retriving requied deta
        /// </summary>
        /// <returns></returns>
        private async Task LoadSignedInStateAsync()
        {
            await GetFromApi(async () =>
            {
                //Get the current user
                _currentUser = await AccountService.GetUserAccountAsync(true, false);

                // A failed token fetch is treated as no token, which leaves the cookies empty and
                // omits wcs_token from the query.
                try
                {
                    //Get the Encrypted bearer token.
                    _groomingToken = await AccountService.GetGroomingTokenAsync();
                }
                catch (Exception)
                {
                    //Seems like there is no token available.
                    _groomingToken = null;
                }

                ConfigureCookies(_groomingToken);

                // If the store number can't be found, it becomes empty, and the URL then carries
                // an empty store_number value.
                try
                {
                    //Get the Store Number.
                    _storeNumber = await GetStoreNumberAsync();
                }
                catch (Exception)
                {
                    _storeNumber = string.Empty;
                }

                await SolvonixStaticDataService?.UpdateStaticDataAsync(true);
            }, null, true, nameof(LoadSignedInStateAsync), false, true, null, null, 0);

            // Runs after GetFromApi has returned, outside the fetched block, using whatever the
            // fields hold at that point.
            BuildWidgetUrl();
        }

        /// <summary>
        /// Builds the widget url
        /// </summary>
        private void BuildWidgetUrl()
        {
            // A null, empty or whitespace RebookUrl all count as no rebook URL.
            if (string.IsNullOrWhiteSpace(RebookUrl))
            {
                if (!string.IsNullOrEmpty(SolvonixStaticDataService.StaticData.WcsGroomingUrl))
                {
                    UriBuilder builder = new UriBuilder(SolvonixStaticDataService.StaticData.WcsGroomingUrl);
                    Dictionary<string, string> split = HttpUtility.ParseQueryString(builder.Query);
                    // TryAdd keeps a store_number that the configured URL already has, so the
                    // resolved store number is only added when that key is missing.
                    split.TryAdd("store_number", _storeNumber ?? "");
                    builder.Query = split.ToString();

                    GroomingUrl = builder.ToString();
                    return;
                }

                // Only pets that the static pet types classify as dogs are sent. Their list
                // position becomes the numeric suffix of the dog parameters below.
                var dogs = _currentUser.Pets.Where(x => x.IsDog(SolvonixStaticDataService.StaticData.ListOfPetTypes)).ToList();
                var shippingAddress = _currentUser.ListOfShippingAddresses.Where(a => a.IsPalsAddress).FirstOrDefault();

                var dictionary = HttpUtility.ParseQueryString(String.Empty);
                dictionary.Add("wcs_id", _currentUser.UserId);
                dictionary.Add("wcs_logon_id", _currentUser.Email);
                dictionary.Add("first_name", _currentUser.Name?.FirstName?.Trim());
                dictionary.Add("last_name", _currentUser.Name?.LastName?.Trim());
                dictionary.Add("dob", "");
                // Without a loyalty card the pals_id value is "0".
                dictionary.Add("pals_id", _currentUser.LoyaltyCard?.Id ?? "0");
                dictionary.Add("wcs_email", _currentUser.Email);
                dictionary.Add("wcs_phone", _currentUser.PhoneNumber?.Number);
                dictionary.Add("siebel_email", _currentUser.Email);
                dictionary.Add("siebel_phone", _currentUser.PhoneNumber?.Number);
                if (shippingAddress != null)
                {
                    // The parts are joined as street,city,state,country - zip and URL-encoded
                    // before being added, for example "1 Main,Town,ST,US - 12345". With no
                    // matching shipping address the key is left out entirely.
                    dictionary.Add("combined_address", WebUtility.UrlEncode(shippingAddress.Street1 + "," +
                                                                            shippingAddress.City + "," +
                                                                            shippingAddress.State + "," +
                                                                            shippingAddress.Country + " - " +
                                                                            shippingAddress.Zip));
                }
                dictionary.Add("email_subscriptions", "");
                dictionary.Add("preferred_store_number", _storeNumber ?? "");
                dictionary.Add("store_number", _storeNumber ?? "");

                if (!string.IsNullOrEmpty(_groomingToken?.EncryptedBearerToken))
                {
                    dictionary.Add("wcs_token", _groomingToken.EncryptedBearerToken);
                }

                //Add the dog params for each ipet.
                for (int i = 0; i < dogs.Count(); i++)
                {
                    dictionary.Add($"dog_name_{i}", WebUtility.UrlEncode(dogs[i].Name));
                    dictionary.Add($"breed_{i}", WebUtility.UrlEncode(dogs[i].GetPetBreedName(SolvonixStaticDataService.StaticData.ListOfPetTypes)?.Replace("\"", "")));
                    dictionary.Add($"dob_{i}", dogs[i].Birthday?.ToString("MM/dd/yyyy"));
                }

                // The query is joined after "&". If the configured value is empty, GroomingUrl
                // keeps its previous value and IsConfirmed is not reset.
                if (!string.IsNullOrEmpty(SolvonixStaticDataService.StaticData.GroomingUrl))
                {
                    GroomingUrl = SolvonixStaticDataService.StaticData.GroomingUrl + "&" + dictionary.ToString();
                }
            }
            else
            {
                UriBuilder uri = new UriBuilder(RebookUrl);
                Dictionary<string, string> split = HttpUtility.ParseQueryString(uri.Query);
                uri.Query = split.ToString();

                // The check looks at the whole URL. A URL that already contains channel=mobile is
                // used unchanged.
                if (uri.ToString().Contains("channel=mobile"))
                {
                    GroomingUrl = uri.ToString();
                    return;
                }

                // UriBuilder.Query includes its leading "?", so a length above 1 means a query
                // already exists. A URL with query b=1 gets "&channel=mobile" appended, while one
                // with no query gets "?channel=mobile".
                GroomingUrl = uri.ToString() + (uri.Query.Length > 1 ? "&" : "?") + "channel=mobile";
            }
        }

        /// <summary>
        /// Retrieves the storeNumber from different sources in the following order:
        /// - SavedStore
        /// - NearestOnlineGroomingStoreId
        /// - Location Services
        /// </summary>
        /// <returns></returns>
        private async Task<string> GetStoreNumberAsync()
        {
            //If the store number is already available, use the same
            if (!string.IsNullOrEmpty(_storeNumber))
            {
                return _storeNumber;
            }

            // A saved store is used only if online grooming is enabled for it; otherwise the
            // lookup falls through to the next source.
            if (Settings.SavedStore != null && Settings.SavedStore.Online_Grooming_Enabled)
            {
                return Settings.SavedStore.Id.ToString();
            }

            // Only a positive stored id counts as set.
            if (Settings.NearestOnlineGroomingStoreId > 0)
            {
                return Settings.NearestOnlineGroomingStoreId.ToString();
            }

            //try to get the location of the current user
            var store = await GetNearestStoreFromLocationAsync();

            // If the location lookup finds no store, the result is an empty string.
            if (store != null)
            {
                return store.Id.ToString();
            }

            //If we could not find the store number from any of the sources, using default value as empty/null
            return string.Empty;
        }

        /// <summary>
        /// Retrieves the store (that has Grooming enabled) that is closest to the user's location
        /// </summary>
        /// <returns></returns>
        private async Task<Store> GetNearestStoreFromLocationAsync()
        {
            // A null location passes null coordinates to the store search.
            var locationHere = await LocationService.GetCurrentLocationAsync(true, true);
            var stores = await EngagementService.GetStoresAsync(locationHere?.Latitude, locationHere?.Longitude);

            // Returns the first store in the returned order that has online grooming enabled, or
            // null if the list is null, empty or has no such store.
            return stores?.Any() != true
                ? null
                : stores.FirstOrDefault(x => x.Online_Grooming_Enabled);
        }

        /// <summary>
        /// Like the two handlers below, this simply reloads; ReloadDataAsync catches errors from
        /// the loading step itself.
        /// </summary>
        private async void OnAuthStatusChanged(AuthenticatedStatusChanged message)
        {
            await ReloadDataAsync();
        }

        private async void OnPetListChanged(MyPetListChanged message)
        {
            await ReloadDataAsync();
        }

        private async void OnPetListNeedsRefresh(MyPetListNeedsRefresh message)
        {
            await ReloadDataAsync();
        }

        public void CallStore(string phoneNumber)
        {
            PlatformService.CallPhoneNumberAsync(phoneNumber);
        }

        /// <summary>
        /// Only non-empty URLs starting with "http" in any letter case (which includes https) are
        /// opened; anything else is silently ignored.
        /// </summary>
        public async Task OpenUrl(string url)
        {
            //Make sure we have a valid Url(with the scheme) and Open it.
            if (!string.IsNullOrEmpty(url) && url.ToLower().StartsWith("http"))
            {
                await NavigationService.ChangePresentation(new OpenUrlPresentationHint(url, false));
            }
        }

        public async Task OpenIcsFile(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                var checkForIcs = path.ToLower().Contains(".ics");
            }

            await Task.CompletedTask;
        }

        /// <summary>
        /// Confirm grooming appointment 
        /// </summary>
        public void DoAppointmentConfirmation()
        {
            // Reads _currentUser, so it depends on LoadSignedInStateAsync having loaded a user
            // first.
            var dictionary = new Dictionary<string, string>()
            {
                { "Customer Name", _currentUser.Name?.FullName },
                { "Customer Phone Number", _currentUser.PhoneNumber?.Number }
            };

            if (IsFromNewGroomAppointmentPage)
            {
                dictionary.Add("Came From", "Account > Grooming Appointments (new screen)");
            }

            IsConfirmed = true;
            // Clearing the flag stops a later confirmation in the same view from reporting the
            // "Came From" source again.
            IsFromNewGroomAppointmentPage = false;
            TrackingService.PostTrackingEvent("grooming-booked", dictionary);
        }

        /// <summary>
        /// Track Rebook Event
        /// </summary>
        public void RebookTracking()
        {
            // Called from Init when the view is opened from the new appointments page.
            var dictionary = new Dictionary<string, string>();
            dictionary.Add("Came From", "Account > Grooming Appointments (new screen)");
            TrackingService.PostTrackingEvent("grooming-rebook", dictionary);
        }

        /// <summary>
        /// Send branch tracking
        /// </summary>
        /// <param name="appointmentId"></param>
        public void SendBranchTracking(string appointmentId)
        {
            var eventProps = new Dictionary<string, string>();
            eventProps.Add("appointmentId", appointmentId);
            // Like confirmation, this needs _currentUser to have been loaded.
            eventProps.Add("customerId", _currentUser.UserId);
            BranchEventTrackingService.TrackEvent("Grooming Appointment Booked", _currentUser, eventProps);
        }

        /// <summary>
        /// Closes The Grooming page gracefully by reloading all the data.
        /// </summary>
        public async void CloseGracefully()
        {
            // It reloads rather than closing directly. The view closes only if the user is logged
            // out or loading throws; otherwise the URL is rebuilt.
            await ReloadDataAsync();
        }
    }
}
