/*
 * Backs a web page for managing existing grooming appointments. After confirming sign-in it loads
 * the user, a grooming token and refreshed static data, turns the token's cookies into
 * CookieDictionary and exposes the configured manage-appointments URL. Loading runs on every
 * ViewAppeared and shortly after an auth status change. ViewCreated and Start also load when the
 * XF helper returns no view model for this type. ViewDisappeared clears the URL, so each
 * appearance sets it afresh. The remaining methods post tracking events, navigate to the booking
 * screen or dial a store.
 */
using Migration.Core.Attributes;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Solvonix.Core
{
    public class OnlineGroomingAppointmentsViewModel : BaseViewModel
    {
        private string _groomingAppointmentsUrl;
        private User _currentUser;
        private WCSGroomingToken _groomingToken;

        public string GroomingAppointmentsUrl { get => _groomingAppointmentsUrl; set => SetProperty(ref _groomingAppointmentsUrl, value); }
        public Dictionary<string, string> CookieDictionary { get; private set; }

        protected override Polly.Retry.AsyncRetryPolicy Policy => RequestPolicyHelper.Retry(retries: 3);

        public OnlineGroomingAppointmentsViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = "";

            SubscribeForMessage<AuthenticatedStatusChanged>(OnAuthStatusChanged);
        }

        async void OnAuthStatusChanged(AuthenticatedStatusChanged message)
        {
            // Waits 800 ms before reloading. The reload then closes the screen if the user is now
            // signed out.
            await Task.Delay(800);
            await ReloadDataAsync();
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

        public async void NavigateToRebookGrooming(GroomingViewModelParameter obj)
        {
            await NavigationService.Navigate<GroomingViewModel, GroomingViewModelParameter>(obj);
        }

        public async Task OnNavigateGrooming()
        {
            await NavigationService.Navigate<GroomingViewModel>();
        }

        public override async void ViewCreated()
        {
            base.ViewCreated();
            // Loads here only when no helper is registered or the helper returns null for this
            // type. The cookie map is reset to empty before loading.
            if (DependencyService.Get<IXFHelperInterface>()?.LoadXFViewModel(GetType()) == null)
            {
                ConfigureCookies(null);
                await ReloadDataAsync();
            }
        }
        public override async void Start()
        {
            base.Start();
            if (DependencyService.Get<IXFHelperInterface>()?.LoadXFViewModel(GetType()) == null)
            {
                await ReloadDataAsync();
            }
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();

            // The reload is started without being awaited, so it runs on after ViewAppeared
            // returns, and its errors are handled inside ReloadDataAsync.
            ReloadAsync();
        }

        public override void ViewDisappeared()
        {
            base.ViewDisappeared();
            // Clearing the URL means the next load assigns it again and raises a change
            // notification, even when the URL is the same.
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
                await Close();
                return;
            }

            try
            {
                await LoadSignedInStateAsync();
            }
            catch (Exception ex)
            {
                // Resets the busy flag before logging and closing, so a failed load does not leave
                // IsBusy set.
                IsBusy = false;
                Logger.Error(ex);
                await Close();
            }
        }

        /// <summary>
        /// Starts from an empty map each time. If adding fails, for example when two cookies share
        /// a name, the exception is swallowed, IsBusy is reset and the map keeps the cookies added
        /// so far.
        /// </summary>
        void ConfigureCookies(WCSGroomingToken token)
        {
            try
            {
                CookieDictionary = new Dictionary<string, string>();
                if (token?.Cookies == null)
                {
                    return;
                }

                foreach (WCSAuthCookie item in token.Cookies)
                {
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
                    IsBusy = false;
                }

                ConfigureCookies(_groomingToken);

                await SolvonixStaticDataService?.UpdateStaticDataAsync(true);
            });

            BuildWidgetUrl();
        }

        /// <summary>
        /// GroomingAppointmentsUrl stays unchanged when no manage URL is configured, which after
        /// ViewDisappeared means it stays null. Otherwise the query is parsed and written back
        /// before the URL is exposed.
        /// </summary>
        void BuildWidgetUrl()
        {
            if (!string.IsNullOrEmpty(SolvonixStaticDataService.StaticData.WcsManageGroomingUrl))
            {
                var uriBuilder = new UriBuilder(SolvonixStaticDataService.StaticData.WcsManageGroomingUrl);
                var query = HttpUtility.ParseQueryString(uriBuilder.Query);
                uriBuilder.Query = query.ToString();
                GroomingAppointmentsUrl = uriBuilder.ToString();
            }
        }

        public void CallStore(string phoneNumber)
        {
            _ = PlatformService.CallPhoneNumberAsync(phoneNumber);
        }
    }
}
