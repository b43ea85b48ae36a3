/*
 * Drives a web-based grooming booking screen. It resolves the signed-in user, an optional grooming
 * token and a store number, then composes the URL the view loads, plus a cookie map built from the
 * token. Start, store changes, auth changes, pet-list changes and the graceful-close message all
 * lead into ReloadDataAsync, which closes the screen when the user is signed out or loading
 * throws. Loading fills the _currentUser, _groomingToken and _storeNumber fields that
 * BuildWidgetUrl and the tracking methods read later, so those methods rely on a completed load.
 * Other messages let the view open links, close the screen and report bookings.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Migration.Core.Attributes;
using Solvonix.Core.Resources.Localization;
using Xamarin.Forms;
using Solvonix.DataObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Extensions;
using System.Net;

namespace Solvonix.Core
{
    [MvxViewWithXamarinForms]
    public class GroomingViewXFViewModel : BaseViewModel<GroomingViewModelParameter>
    {
        public IMvxCommand _ApptConfirmCommand;
        string _groomingUrl;
        User _currentUser;
        /// <summary>
        /// This is the cached store number. GetStoreNumberAsync returns it unchanged while it is
        /// non-empty, so a new lookup happens only after it is cleared.
        /// </summary>
        string _storeNumber;
        WCSGroomingToken _groomingToken;
        public IMvxCommand ApptConfirmCommand => _ApptConfirmCommand ?? (_ApptConfirmCommand = new MvxCommand(DoAppointmentConfirmation));
        public bool IsConfirmed { get; set; }
        /// <summary>
        /// Any new URL resets IsConfirmed, so a confirmation only applies to the page currently
        /// loaded.
        /// </summary>
        public string GroomingUrl { get => _groomingUrl; set { SetProperty(ref _groomingUrl, value); IsConfirmed = false; } }
        public string RebookUrl { get; set; }
        public bool IsFromNewGroomAppointmentPage { get; set; }
        public Dictionary<string, string> CookieDictionary { get; private set; }

        protected override Polly.Retry.AsyncRetryPolicy Policy => RequestPolicyHelper.Retry(retries: 3);

        public GroomingViewXFViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = "Book Grooming Appointment";

            SubscribeForMessage<AuthenticatedStatusChanged>(OnAuthStatusChanged);
            SubscribeForMessage<MyPetListChanged>(OnPetListChanged);
            SubscribeForMessage<MyPetListNeedsRefresh>(OnPetListNeedsRefresh);
            SubscribeForMessage<MyStoreStoreMessage>(OnStoreUpdated);
            SubscribeForMessage<GroomingAppointmentOpenUrlMessage>(OnOpenUrlMessage, false);
            SubscribeForMessage<GroomingAppointmentBranchTrackMessage>(OnSendBranchTrackingMessage, false);
            SubscribeForMessage<GroomingAppointmentCloseGracefullyMessage>(OnCloseGracefullyMessage, false);
            SubscribeForMessage<GroomingAppointmentCloseMessage>(OnCloseMessage, false);
            SubscribeForMessage<GroomingAppointmentConfirmedMessage>(OnAppointmentConfirmedMessage, false);
        }

        /// <summary>
        /// Stores the rebook target and the origin flag. Arriving from the new grooming-appointment
        /// page also sends the rebook tracking event once, here. A null parameter leaves RebookUrl
        /// empty, so BuildWidgetUrl composes a fresh booking URL instead.
        /// </summary>
        protected override Task Init(GroomingViewModelParameter parameter)
        {
            if (parameter != null)
            {
                RebookUrl = parameter.TargetUrl;
                IsFromNewGroomAppointmentPage = parameter.IsFromNewGroomingAppointmentPage;
                if (parameter.IsFromNewGroomingAppointmentPage)
                {
                    RebookTracking();
                }
            }
            return Task.FromResult(0);
        }

        private void OnAppointmentConfirmedMessage(GroomingAppointmentConfirmedMessage obj)
        {
            DoAppointmentConfirmation();
        }

        private async void OnCloseMessage(GroomingAppointmentCloseMessage obj)
        {
            await Close();
        }

        private void OnCloseGracefullyMessage(GroomingAppointmentCloseGracefullyMessage obj)
        {
            CloseGracefully();
        }

        private void OnSendBranchTrackingMessage(GroomingAppointmentBranchTrackMessage obj)
        {
            SendBranchTracking(obj.Parameter);
        }

        /// <summary>
        /// Clearing the cached number before reloading makes GetStoreNumberAsync resolve the store
        /// again instead of returning the old value.
        /// </summary>
        private async void OnStoreUpdated(MyStoreStoreMessage obj)
        {
            _storeNumber = string.Empty;
            await ReloadDataAsync();
        }

        public override async void Start()
        {
            base.Start();
            await ReloadDataAsync();
        }

        public Task ReloadAsync()
        {
            return ReloadDataAsync();
        }

        /// <summary>
        /// A signed-out user closes the screen without loading. Any exception from loading is
        /// logged and also closes the screen rather than leaving a half-built page.
        /// </summary>
        private async Task ReloadDataAsync()
        {
            if (!AccountService.IsUserLoggedIn)
            {
                await Close();
                return;
            }

            try
            {
                await LoadSignedInStateAsync();
            }
            catch(Exception ex)
            {
                Logger.Error(ex);
                await Close();
            }
         }

        /// <summary>
        /// The cookie map is rebuilt from scratch on every load, so cookies from an earlier token
        /// never linger. With no token or no cookies the map is empty, not null. Dictionary.Add
        /// throws if two cookies share a name.
        /// </summary>
        void ConfigureCookies(WCSGroomingToken token)
        {
            CookieDictionary = new Dictionary<string, string>();
            if(token?.Cookies == null)
            {
                return;
            }

            foreach (WCSAuthCookie item in token.Cookies)
            {
                CookieDictionary.Add(item.Name, item.Value);
            }
        }

        /// <summary>
        /// Failures to get the token or the store number are caught here so booking can continue
        /// without them. A failure to load the user account is not caught here. The URL is built
        /// only after the lambda's work has been awaited, because it reads all three fields and the
        /// refreshed static data.
        /// </summary>
        async Task LoadSignedInStateAsync()
        {
            await GetFromApi(async () =>
            {
                _currentUser = await AccountService.GetUserAccountAsync();

                try
                {
                    _groomingToken = await AccountService.GetGroomingTokenAsync();
                }
                catch (Exception)
                {
                    // Allow continued processing if wcs token fails
                    _groomingToken = null;
                }

                ConfigureCookies(_groomingToken);

                try
                {
                    _storeNumber = await GetStoreNumberAsync();
                }
                catch (Exception)
                {
                    // Allow continued processing
                    _storeNumber = string.Empty;
                }

                await SolvonixStaticDataService?.UpdateStaticDataAsync();
            });

            BuildWidgetUrl();
        }

        /// <summary>
        /// Chooses the URL in priority order. Without a rebook URL, a configured WcsGroomingUrl
        /// wins and only gets store_number added. Failing that, the full customer query is appended
        /// to GroomingUrl from static data. If that is empty too, GroomingUrl keeps its previous
        /// value. A rebook URL is used as given, with channel=mobile appended when it is not
        /// already present.
        /// </summary>
        void BuildWidgetUrl()
        {
            if (string.IsNullOrWhiteSpace(RebookUrl))
            {
                if (!string.IsNullOrEmpty(SolvonixStaticDataService.StaticData.WcsGroomingUrl))
                {
                    var uriBuilder = new UriBuilder(SolvonixStaticDataService.StaticData.WcsGroomingUrl);
                    var query = HttpUtility.ParseQueryString(uriBuilder.Query);
                    // TryAdd keeps a store_number already present in the configured URL instead of
                    // replacing it. A null store number becomes an empty value.
                    query.TryAdd("store_number", _storeNumber ?? "");
                    uriBuilder.Query = query.ToString();
                    GroomingUrl = uriBuilder.ToString();
                    return;
                }

                var dogsOwned = _currentUser.Pets.Where(x => x.IsDog(SolvonixStaticDataService.StaticData.ListOfPetTypes)).ToList();
                // Only the first shipping address flagged as a PALS address is sent. With none,
                // combined_address is omitted.
                var address = _currentUser.ListOfShippingAddresses.Where(a => a.IsPalsAddress).FirstOrDefault();

                Dictionary<string, string> queryString = HttpUtility.ParseQueryString(string.Empty);
                queryString.Add("wcs_id", _currentUser.UserId);
                queryString.Add("wcs_logon_id", _currentUser.Email);
				queryString.Add("first_name", _currentUser.Name?.FirstName?.Trim());
				queryString.Add("last_name", _currentUser.Name?.LastName?.Trim());
                queryString.Add("dob", "");
                queryString.Add("pals_id", _currentUser.LoyaltyCard?.Id ?? "0");
                queryString.Add("wcs_email", _currentUser.Email);
                queryString.Add("wcs_phone", _currentUser.PhoneNumber?.Number);
                queryString.Add("siebel_email", _currentUser.Email);
                queryString.Add("siebel_phone", _currentUser.PhoneNumber?.Number);
                if (address != null)
                {
                    // The address parts are joined and URL-encoded as one value in the form
                    // Street1,City,State,Country - Zip.
                    queryString.Add("combined_address", WebUtility.UrlEncode(address.Street1 + "," + address.City + "," + address.State + "," + address.Country + " - " + address.Zip));
                }
                queryString.Add("email_subscriptions", "");
                queryString.Add("preferred_store_number", _storeNumber ?? "");
                queryString.Add("store_number", _storeNumber ?? "");

                // The encrypted token is added only when a token loaded and carries one, so a
                // failed token fetch simply leaves wcs_token out.
                if (!string.IsNullOrEmpty(_groomingToken?.EncryptedBearerToken))
                {
                    queryString.Add("wcs_token", _groomingToken.EncryptedBearerToken);
                }

                // Each dog gets an indexed trio of keys: with two dogs the query holds dog_name_0,
                // breed_0, dob_0, dog_name_1, breed_1 and dob_1. Double quotes are stripped from
                // breed names. A birthday is written as month/day/year, e.g. 03/07/2019, and a dog
                // without one gets a null dob value.
                for (int index = 0; index < dogsOwned.Count(); index++)
                {
                    queryString.Add(string.Format("dog_name_{0}", index), WebUtility.UrlEncode(dogsOwned[index].Name));
                    queryString.Add(string.Format("breed_{0}", index), WebUtility.UrlEncode(dogsOwned[index].GetPetBreedName(SolvonixStaticDataService.StaticData.ListOfPetTypes)?.Replace("\"", "")));
                    queryString.Add(string.Format("dob_{0}", index), dogsOwned[index].Birthday?.ToString("MM/dd/yyyy"));
                }

                if (!string.IsNullOrEmpty(SolvonixStaticDataService.StaticData.GroomingUrl))
                {
                    GroomingUrl = SolvonixStaticDataService.StaticData.GroomingUrl + "&" + queryString.ToString();
                    return;
                }
            }
            else
            {
                var builder = new UriBuilder(RebookUrl);
                var query = HttpUtility.ParseQueryString(builder.Query);
                builder.Query = query.ToString();
                if (builder.ToString().Contains("channel=mobile"))
                {
                    GroomingUrl = builder.ToString();
                    return;
                }
                else
                {
                    // When UriBuilder.Query holds more than a bare '?', the URL already has
                    // parameters and '&' is used. For example, .../book?id=5 becomes
                    // .../book?id=5&channel=mobile, while .../book becomes
                    // .../book?channel=mobile.
                    GroomingUrl = builder.ToString() + (builder.Query.Length > 1 ? "&" : "?") + "channel=mobile";
                }
            }
        }

        /// <summary>
        /// Resolves the store in this order: the cached number, the saved store if it allows online
        /// grooming, a positive stored nearest-online-grooming store id, then a location-based
        /// lookup. An empty string means none was found, and BuildWidgetUrl then sends it as an
        /// empty value.
        /// </summary>
        private async Task<string> GetStoreNumberAsync()
        {
            if (!string.IsNullOrEmpty(_storeNumber))
            {
                return _storeNumber;
            }

            if (Settings.SavedStore != null && Settings.SavedStore.Online_Grooming_Enabled)
            {
                return Settings.SavedStore.Id.ToString();
            }

            if (Settings.NearestOnlineGroomingStoreId > 0)
            {
                return Settings.NearestOnlineGroomingStoreId.ToString();
            }

            var nearestStore = await GetNearestStoreFromLocationAsync();
            if(nearestStore != null)
            {
                return nearestStore.Id.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Takes the first store in the result that has online grooming enabled. A null or empty
        /// result, or no such store, yields null. A missing location passes null coordinates on to
        /// the store query.
        /// </summary>
        async Task<Store> GetNearestStoreFromLocationAsync()
        {
            var coordinates = await LocationService.GetCurrentLocationAsync();
            var stores = await EngagementService.GetStoresAsync(coordinates?.Latitude, coordinates?.Longitude);
            if (stores != null && stores.Any())
            {
                return stores.FirstOrDefault(x => x.Online_Grooming_Enabled);
            }

            return null;
        }

        async void OnAuthStatusChanged(AuthenticatedStatusChanged message)
        {
            await ReloadDataAsync();
        }

        async void OnPetListChanged(MyPetListChanged message)
        {
            await ReloadDataAsync();
        }

        async void OnPetListNeedsRefresh(MyPetListNeedsRefresh message)
        {
            await ReloadDataAsync();
        }

        async void OnOpenUrlMessage(GroomingAppointmentOpenUrlMessage obj)
        {
            await OpenUrl(obj.Parameter);
        }

        public void CallStore(string phoneNumber)
        {
            _ = PlatformService.CallPhoneNumberAsync(phoneNumber);
        }

        /// <summary>
        /// Only strings beginning with 'http' in any letter case are opened, which covers http and
        /// https. Anything else, including null or empty, completes without action.
        /// </summary>
        public Task OpenUrl(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                if (url.ToLower().StartsWith("http"))
                {
                    return NavigationService.ChangePresentation(new OpenUrlPresentationHint(url));
                }
            }
            return Task.CompletedTask;
        }

        public Task OpenIcsFile(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                if (path.ToLower().Contains(".ics"))
                {
                    return Task.CompletedTask;
                }
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Posts the booking event with the customer's name and phone. The new-screen origin is
        /// added only for the first confirmation after arriving from that page, because the flag is
        /// cleared here. IsConfirmed stays true until GroomingUrl changes. This method needs a
        /// loaded _currentUser.
        /// </summary>
        public void DoAppointmentConfirmation()
        {
            var data = new Dictionary<string, string>
            {
                { "Customer Name", _currentUser.Name?.FullName },
                { "Customer Phone Number", _currentUser.PhoneNumber?.Number }
            };
            if (IsFromNewGroomAppointmentPage)
            {
                data.Add("Came From", "Account > Grooming Appointments (new screen)");
            }
            IsConfirmed = true;
            IsFromNewGroomAppointmentPage = false;
            TrackingService.PostTrackingEvent("grooming-booked", data);
        }

        public void RebookTracking()
        {
            var data = new Dictionary<string, string>();
            data.Add("Came From", "Account > Grooming Appointments (new screen)");
            TrackingService.PostTrackingEvent("grooming-rebook", data);
        }

        /// <summary>
        /// Reads _currentUser, so it needs a completed load before a booking message arrives.
        /// </summary>
        public void SendBranchTracking(string appointmentId)
        {
            var data = new Dictionary<string, string>();
            data.Add("appointmentId", appointmentId);
            data.Add("customerId", _currentUser.UserId);
            BranchEventTrackingService.TrackEvent("Grooming Appointment Booked", _currentUser, data);
        }

        /// <summary>
        /// This only reloads the page data. The screen closes only if the reload finds the user
        /// signed out or fails.
        /// </summary>
        public async void CloseGracefully()
        {
            await ReloadDataAsync();
        }
    }
}
