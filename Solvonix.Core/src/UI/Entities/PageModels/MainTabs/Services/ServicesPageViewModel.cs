/*
 * Runs a services tab with three tiles: grooming, vet booking and in-store dog training. Load and
 * Retry both run LoadDataAsync, which fetches static config fields when NeedsToRefresh says a
 * refresh is due, then replays any tile request stored by ReceiveData. Every tile handler first
 * sends signed-out users to a modal login. Grooming and training then check the profile and route
 * incomplete users to the address editor; complete users go to the grooming punch card or a web
 * page built from the config URLs. ReceiveData and ClearModelData change _servicesTile, _useCache,
 * LastRefreshTime and BlockExecutingAppearingCommand, which the load path and the profile check
 * read.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Enums.Shared;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Implementations.Configuration;
using Solvonix.Core.Entities.Interfaces.Repositories;
using Solvonix.Core.Entities.Models.Shared;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Services
{
    public class ServicesPageViewModel : NavigatingViewModel
    {
        /// <summary>
        /// Tile requested from outside through ReceiveData; None means nothing is pending.
        /// HandleServicesTile and ClearModelData reset it.
        /// </summary>
        private Enums.ServicesTile _servicesTile;
        private readonly IStaticDataRepository _staticDataRepository;
        private readonly IAccountServiceRepository _accountServiceRepository;
        /// <summary>
        /// Passed to GetUserAccountAsync. "UserProfileChanged" sets it false so the next profile
        /// check fetches the account uncached, and that check sets it back to true at once.
        /// </summary>
        private bool _useCache;

        public ServicesPageViewModel(Interfaces.Common.INavigatingViewModelHelper navigatingViewModelHelper,
            IStaticDataRepository staticDataRepository, IAccountServiceRepository accountServiceRepository) :
            base(navigatingViewModelHelper)
        {
            Title = Resources.Strings.AppResources.ServicesText;
            _staticDataRepository = staticDataRepository;
            _accountServiceRepository = accountServiceRepository;
            _useCache = true;
            Load = new Xamarin.CommunityToolkit.ObjectModel.AsyncCommand(LoadDataAsync);
            Retry = new Xamarin.CommunityToolkit.ObjectModel.AsyncCommand(LoadDataAsync);
            GroomingTileTappedCommand = new Xamarin.CommunityToolkit.ObjectModel.AsyncCommand(
                HandleGroomingTileTappedAsync);
            VetTileTappedCommand = new Xamarin.CommunityToolkit.ObjectModel.AsyncCommand(HandleVetTileTappedAsync);
            DogTrainingTileTappedCommand = new Xamarin.CommunityToolkit.ObjectModel.AsyncCommand(
                HandleDogTrainingTileTappedAsync);
        }

        public Xamarin.CommunityToolkit.ObjectModel.IAsyncCommand GroomingTileTappedCommand { get; }
        public Xamarin.CommunityToolkit.ObjectModel.IAsyncCommand VetTileTappedCommand { get; }
        public Xamarin.CommunityToolkit.ObjectModel.IAsyncCommand DogTrainingTileTappedCommand { get; }

        /// <summary>
        /// Filled by LoadDataAsync. NavigateToDogTrainingPage fetches it itself when it is still
        /// null, since ReceiveData can reach that method before any load has run.
        /// </summary>
        private StaticDataConfigFields ConfigFields { get; set; }

        private async Task LoadDataAsync()
        {
            try
            {
                // ReceiveData's launch actions set this flag. One load is skipped and the flag is
                // cleared, so later loads run normally.
                if (BlockExecutingAppearingCommand)
                {
                    BlockExecutingAppearingCommand = false;
                    return;
                }

                // ReceiveData sets LastRefreshTime to DateTime.MinValue, so the next load passes
                // this gate whatever the configured interval.
                var refreshRequired = NeedsToRefresh(TimeSpan.FromSeconds(AppSettings.NeedsToRefreshTimeInSeconds));
                if (!refreshRequired)
                    return;

                IsBusy = true;
                ConfigFields = await _staticDataRepository.GetConfigFieldsAsync();
                LoadCompleted = true;
                ShowErrorScreen = false;
                // Reached only after the fetch succeeds. A thrown exception skips these
                // assignments and goes to ErrorHappened.
                LastRefreshTime = DateTime.UtcNow;
                // The pending tile is replayed only after ConfigFields is set, so the vet handler
                // has its booking URL.
                if (_servicesTile != Enums.ServicesTile.None)
                {
                    await HandleServicesTile();
                }
            }
            catch (Exception ex)
            {
                ErrorHappened(ex);
            }
            finally
            {
                // Runs on the early returns too, where IsBusy was never set to true.
                IsBusy = false;
            }
        }

        private async Task HandleServicesTile()
        {
            // A value with no case here does nothing but is still reset to None below.
            switch (_servicesTile)
            {
                case Enums.ServicesTile.Grooming:
                    await HandleGroomingTileTappedAsync();
                    break;

                case Enums.ServicesTile.Zalrinix:
                    await HandleVetTileTappedAsync();
                    break;

                case Enums.ServicesTile.Training:
                    await HandleDogTrainingTileTappedAsync();
                    break;
            }

            // Cleared even when the handler stopped for login, so a later load does not replay the
            // same request.
            _servicesTile = Enums.ServicesTile.None;
        }

        private async Task HandleGroomingTileTappedAsync()
        {
            // True means the login modal has already been opened, so the tap ends here.
            var showLoginPage = await IsSignInRequiredAsync();
            if (showLoginPage)
                return;

            var userProfileValidated =
                await CheckIfUserProfileComplete(Enums.PageViewMode.EditFromServicesGroomingTile);

            if (userProfileValidated)
            {
                NavigateToGroomingPage();
            }
        }

        /// <summary>
        /// Returns void, so callers go on without waiting for tracking and navigation to finish.
        /// </summary>
        private async void NavigateToGroomingPage()
        {
            PostTracking("services-grooming");
            await NavigationHelper.NavigateAsync<GroomingPerkPunchCardPageViewModel>(Navigation);
        }

        private async Task HandleVetTileTappedAsync()
        {
            try
            {
                var showLoginPage = await IsSignInRequiredAsync();
                if (showLoginPage)
                    return;

                // The vet tile has no profile check, and tracking is posted only after sign-in
                // passes.
                PostTracking("services-vet");
                var webViewTransferdata = new TransferData.WebViewTransferData
                {
                    Title = Resources.Strings.AppResources.ServicesText,
                    WebUrl = ConfigFields.VetOnlineBookingUrl,
                    WebType = WebViewType.Zalrinix
                };

                // Opens the booking page modally, unlike the training web page, which is pushed
                // with NavigateAsync.
                await NavigationHelper.NavigateModalAsync<UI.Entities.PageModels.Shared.SolvonixWebPageViewModel>(
                    Navigation, webViewTransferdata, true);
            }
            catch (Exception exception)
            {
                LogException(exception);
            }
        }

        private async Task HandleDogTrainingTileTappedAsync()
        {
            // Posted before the sign-in check, so taps from signed-out users are tracked as well.
            PostTracking("services-in-store-training");
            var showLoginPage = await IsSignInRequiredAsync();
            if (showLoginPage)
                return;

            var userProfileValidated =
                await CheckIfUserProfileComplete(Enums.PageViewMode.EditFromServicesDogTrainingTile);

            if (userProfileValidated)
                NavigateToDogTrainingPage();
        }

        /// <summary>
        /// Returns true only for a complete profile. Otherwise it opens the address editor with the
        /// address flagged IsPalsAddress (null when there is none) and the tile's view mode, then
        /// returns false. Any exception is logged and also gives false.
        /// </summary>
        private async Task<bool> CheckIfUserProfileComplete(Enums.PageViewMode viewMode)
        {
            try
            {
                var user = await _accountServiceRepository.GetUserAccountAsync(_useCache);
                // Caching is turned back on after a single uncached fetch.
                _useCache = true;
                var palsAddress = user.ListOfShippingAddresses.FirstOrDefault(x => x.IsPalsAddress);
                if (IsUserProfileComplete(user, viewMode))
                    return true;

                var addressTransferData = new TransferData.AddressTransferData
                {
                    SelectedAddress = palsAddress,
                    PageViewMode = viewMode
                };

                await NavigationHelper.NavigateAsync<
                    Account.AddressAddEditPageViewModel>(Navigation, addressTransferData);
                return false;
            }
            catch (Exception exception)
            {
                LogException(exception);
            }

            return false;
        }

        private async void NavigateToDogTrainingPage()
        {
            try
            {
                // Covers the launch path from ReceiveData, which can run before LoadDataAsync has
                // loaded the config.
                if (ConfigFields == null)
                    ConfigFields = await _staticDataRepository.GetConfigFieldsAsync();

                var webViewTransferdata = new TransferData.WebViewTransferData
                {
                    Title = Resources.Strings.AppResources.DogTrainingText,
                    WebUrl = ConfigFields.DogTrainingUrl,
                    WebType = WebViewType.DogTraining
                };

                await NavigationHelper.NavigateAsync<UI.Entities.PageModels.Shared.SolvonixWebPageViewModel>(
                    Navigation, webViewTransferdata);
            }
            catch (Exception exception)
            {
                LogException(exception);
            }
        }

        /// <summary>
        /// Both tiles need an address flagged IsPalsAddress with a phone number, plus a first and
        /// last name. Dog training also needs Street1, City, State and Zip. For example, a user
        /// with phone and names but a blank Zip passes for grooming and fails for training.
        /// </summary>
        private bool IsUserProfileComplete(Solvonix.Core.Entities.Models.Auth.User user, Enums.PageViewMode pageViewMode)
        {
            var palsAddress = user.ListOfShippingAddresses.FirstOrDefault(x => x.IsPalsAddress);
            if (palsAddress == null)
                return false;

            var isUserValid = !palsAddress.PhoneNumber.Number.IsBlank() &&
                                  !user.Name.FirstName.IsBlank() &&
                                  !user.Name.LastName.IsBlank();

            if (pageViewMode == Enums.PageViewMode.EditFromServicesDogTrainingTile)
            {
                isUserValid = isUserValid && !palsAddress.Street1.IsBlank() &&
                              !palsAddress.City.IsBlank() &&
                              !palsAddress.State.IsBlank() &&
                              !palsAddress.Zip.IsBlank();
            }

            return isUserValid;
        }

        /// <summary>
        /// Returns false when the user is logged in. Otherwise it opens the login modal tagged with
        /// the Services source and returns true, and callers then stop.
        /// </summary>
        private async Task<bool> IsSignInRequiredAsync()
        {
            if (IsUserLoggedIn)
                return false;

            var loginPageTransferData = new TransferData.LoginPageTransferData
            {
                StartOfLoginFlow = UI.Entities.Enums.LoginSource.Services
            };

            await NavigateToLoginPageAsModalAsync(loginPageTransferData);
            return true;
        }

        public override void ReceiveData<T>(object dataToReceive)
        {
            base.ReceiveData<T>(dataToReceive);
            object data = dataToReceive;
            switch (data)
            {
                // Stores the tile and forces a refresh, so the next load fetches config and then
                // replays the tile.
                case Enums.ServicesTile servicesTile:
                    _servicesTile = servicesTile;
                    LastRefreshTime = DateTime.MinValue;
                    break;

                case string action:
                    switch (action)
                    {
                        // Both launch actions navigate at once and set the block flag, so the next
                        // appearing load is skipped.
                        case "LaunchDogTrainingPage":
                            BlockExecutingAppearingCommand = true;
                            NavigateToDogTrainingPage();
                            break;

                        case "LaunchGroomingPage":
                            BlockExecutingAppearingCommand = true;
                            NavigateToGroomingPage();
                            break;

                        // Clears any pending block, makes the next account fetch uncached and
                        // forces the next load to refresh.
                        case "UserProfileChanged":
                            BlockExecutingAppearingCommand = false;
                            _useCache = false;
                            LastRefreshTime = DateTime.MinValue;
                            break;
                    }

                    break;
            }
        }

        /// <summary>
        /// Only the pending tile is cleared; ConfigFields, _useCache and LastRefreshTime keep their
        /// values.
        /// </summary>
        protected override Task ClearModelData()
        {
            _servicesTile = Enums.ServicesTile.None;
            return Task.CompletedTask;
        }
    }
}
