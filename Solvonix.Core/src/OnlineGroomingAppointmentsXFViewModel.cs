/*
 * Loads the signed-in user, grooming token and static data, then exposes the manage-appointments
 * address and cookies for a page. Page messages either post tracking events or open the booking
 * screen, with or without a rebook parameter. ReloadDataAsync is the one load path, and it closes
 * the screen when nobody is signed in or the load fails. ViewCreated empties the cookies before
 * loading. ViewDisappeared clears the address, so the page has none until the next load sets it.
 */
using Migration.Core.Attributes;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Extensions;

namespace Solvonix.Core
{
    /// <summary>
    /// Forms version of the appointments list. Page messages drive the rebook, reschedule, cancel
    /// and new-booking actions.
    /// </summary>
    [MvxViewWithXamarinForms]
    public class OnlineGroomingAppointmentsXFViewModel : BaseViewModel
    {
        private string _groomingAppointmentsUrl;
        private User _currentUser;
        /// <summary>
        /// Kept between loads, but a failed token fetch sets it back to null, so a stale token
        /// never feeds the next cookie set.
        /// </summary>
        private WCSGroomingToken _groomingToken;

        public string GroomingAppointmentsUrl { get => _groomingAppointmentsUrl; set => SetProperty(ref _groomingAppointmentsUrl, value); }
        /// <summary>
        /// Replaced with a new dictionary by each ConfigureCookies call rather than cleared, and
        /// only this class can replace it.
        /// </summary>
        public Dictionary<string, string> CookieDictionary { get; private set; }

        /// <summary>
        /// Overrides the base policy with one built for three retries.
        /// </summary>
        protected override Polly.Retry.AsyncRetryPolicy Policy => RequestPolicyHelper.Retry(retries: 3);

        public OnlineGroomingAppointmentsXFViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = "";

            SubscribeForMessage<AuthenticatedStatusChanged>(OnAuthStatusChanged);
            SubscribeForMessage<NavigateToGroomingWebViewMessage>(OnNavigatedGroomingWebMessage);
            // The rebook message carries a GroomingViewModelParameter, while the web view message
            // carries none.
            SubscribeForMessage<RebookfromGroomingAppointmentMessage>(OnRebookfromGroomingAppointmentMessage);
            SubscribeForMessage<ReSchedulefromGroomingAppointmentMessage>(OnReSchedulefromGroomingAppointmentMessage);
            SubscribeForMessage<CancelScheduledGroomingAppointmentMessage>(OnCancelScheduleGroomingAppointmentMessage);

        }

        /// <summary>
        /// Only posts a tracking event. The screen stays as it is.
        /// </summary>
        private void OnCancelScheduleGroomingAppointmentMessage(CancelScheduledGroomingAppointmentMessage obj)
        {
            CancelScheduledAppointmentTracking();
        }

        private void OnReSchedulefromGroomingAppointmentMessage(ReSchedulefromGroomingAppointmentMessage obj)
        {
            ReScheduleTracking();
        }
        public void ReScheduleTracking()
        {
            var data = new Dictionary<string, string>();
            data.Add("Came From", "Account > Grooming Appointments (new screen)");
            TrackingService.PostTrackingEvent("grooming-reschedule", data);
        }

        public void CancelScheduledAppointmentTracking()
        {
            var data = new Dictionary<string, string>();
            data.Add("Came From", "Account > Grooming Appointments (new screen)");
            TrackingService.PostTrackingEvent("grooming-cancel", data);
        }
        /// <summary>
        /// Posts no tracking event, unlike the reschedule and cancel handlers.
        /// </summary>
        async void OnRebookfromGroomingAppointmentMessage(RebookfromGroomingAppointmentMessage obj)
        {
            // Opens the booking screen with the message parameter, which carries the rebook
            // address into Init.
            await NavigationService.Navigate<GroomingViewModel, GroomingViewModelParameter>(obj.Parameter);
        }

        async void OnAuthStatusChanged(AuthenticatedStatusChanged message)
        {
            // Same 800 ms wait as the non-Forms screen before reloading.
            await Task.Delay(800);
            // Sign-in is checked again after the delay, so signing out in that time closes the
            // screen instead of loading.
            await ReloadDataAsync();
        }

        /// <summary>
        /// Opens the booking screen without a parameter, unlike the rebook handler, so no rebook
        /// address is passed on.
        /// </summary>
        async void OnNavigatedGroomingWebMessage(NavigateToGroomingWebViewMessage message)
        {
            await NavigationService.Navigate<GroomingViewModel>();
        }

        public override async void ViewCreated()
        {
            base.ViewCreated();
            // Starts with an empty cookie set, so the page never gets cookies from an earlier
            // session before the load finishes.
            ConfigureCookies(null);
            // Start also calls ReloadDataAsync, so two loads can overlap. Whichever finishes last
            // sets the fields and address.
            await ReloadDataAsync();
        }
            
        public override async void Start()
        {
            base.Start();
            await ReloadDataAsync();
        }
        public override void ViewDisappeared()
        {
            base.ViewDisappeared();
            GroomingAppointmentsUrl = null;
        }
        public Task ReloadAsync()
        {
            return ReloadDataAsync();
        }

        private async Task ReloadDataAsync()
        {
            if (!AccountService.IsUserLoggedIn)
            {
                // Returns before any load, so the cookies and address keep their earlier values.
                await Close();
                return;
            }

            try
                {
                    await LoadSignedInStateAsync();
                }
                catch (Exception ex)
                {
                    // The busy flag is reset before logging and closing, so the closing screen is
                    // not left busy.
                    IsBusy = false;
                    Logger.Error(ex);
                    await Close();
                }
         }

        /// <summary>
        /// Errors are swallowed and the busy flag is reset. Cookies added before the error remain.
        /// </summary>
        void ConfigureCookies(WCSGroomingToken token)
        {
            try
            {
                // Created before the null check, so a null token still leaves an empty dictionary
                // rather than the earlier one.
                CookieDictionary = new Dictionary<string, string>();
                if (token?.Cookies == null)
                {
                    return;
                }

                foreach (WCSAuthCookie item in token.Cookies)
                {
                    // A repeated cookie name makes Add throw, which the catch below absorbs.
                    CookieDictionary.Add(item.Name, item.Value);
                }
            }
            catch
            {
                IsBusy = false;
            }
    }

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
                    // The load goes on with a null token, and ConfigureCookies then leaves the
                    // cookies empty.
                    IsBusy = false;
                }

                ConfigureCookies(_groomingToken);

                // Refreshes static data with true before the manage address is read from it.
                await SolvonixStaticDataService?.UpdateStaticDataAsync(true);
            });

            // Runs only after the API call completes, because it reads the static data refreshed
            // inside it. If that call throws, the address is not rebuilt.
            BuildWidgetUrl();
        }

        /// <summary>
        /// When the manage address is empty, GroomingAppointmentsUrl is left unchanged, which can
        /// be null after the view has disappeared.
        /// </summary>
        void BuildWidgetUrl()
        {
            if (!string.IsNullOrEmpty(SolvonixStaticDataService.StaticData.WcsManageGroomingUrl))
            {
                var uriBuilder = new UriBuilder(SolvonixStaticDataService.StaticData.WcsManageGroomingUrl);
                // The query is parsed and written back, so the address passes through the query
                // helper's formatting before it is stored.
                var query = HttpUtility.ParseQueryString(uriBuilder.Query);
                uriBuilder.Query = query.ToString();
                GroomingAppointmentsUrl = uriBuilder.ToString();
            }
        }
    }
}
