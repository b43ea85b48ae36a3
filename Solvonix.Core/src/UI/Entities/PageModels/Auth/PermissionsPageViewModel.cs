/*
 * Drives the onboarding permission screens by reading the onboarding state kept in cached
 * settings, showing the matching prompt text and icon, and moving to the main tab page once the
 * state reaches any other value. LoadDataAsync runs through the Load command and fills the screen
 * from the current state. NextButtonPressedAsync asks the platform for the permission tied to that
 * state, writes the next state back to cached settings and re-runs CheckOnBoardingStatusAsync to
 * refresh or leave the screen. BlockExecutingAppearingCommand is set before each permission
 * request so that the next Load run is skipped once.
 */
using System;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Interfaces.Data;
using Solvonix.Core.Entities.Interfaces.Platform;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.UI.Entities.Enums;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.PageModels.MainTabs;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.PageModels.Auth
{
    using IPlatformService = Solvonix.Core.Entities.Interfaces.Platform.IPlatformService;
    public class PermissionsPageViewModel : NavigatingViewModel
    {
        private string _screenText;
        private string _screenIcon;
        private string _screenHeaderText;
        #region Services

        private readonly IPushNotificationService _pushNotificationService;
        private readonly ICachedSettingsHelper _cachedSettingsHelper;
        private readonly IPlatformService _platformService;

        #endregion

        #region Properties

        /// <summary>
        /// Set only by CheckOnBoardingStatusAsync. The push notification step leaves it empty, and
        /// the activity tracking step fills it.
        /// </summary>
        public string ScreenHeaderText
        {
            get => _screenHeaderText;
            set => SetProperty(ref _screenHeaderText, value);
        }
        public string ScreenText
        {
            get => _screenText;
            set => SetProperty(ref _screenText, value);
        }

        public string ScreenIcon
        {
            get => _screenIcon;
            set => SetProperty(ref _screenIcon, value);
        }

        #endregion

        #region Constructors

        public PermissionsPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper,
            IPushNotificationService pushNotificationService,
            ICachedSettingsHelper cachedSettingsHelper,
            IPlatformService platformService) :
            base(navigatingViewModelHelper)
        {
            _pushNotificationService = pushNotificationService;
            _platformService = platformService;
            _cachedSettingsHelper = cachedSettingsHelper;

            // Load is assigned here but not declared here. The page's appearing logic is expected
            // to call it, which routes to LoadDataAsync.
            Load = new AsyncCommand(LoadDataAsync);
            NextButtonPressedCommand = new AsyncCommand(NextButtonPressedAsync);
        }

        #endregion

        #region Command

        public IAsyncCommand NextButtonPressedCommand { get; set; }

        #endregion

        #region Load And UI

        /// <summary>
        /// Method to load data once the page has loaded
        /// </summary>
        /// <returns>Task</returns>
        private async Task LoadDataAsync()
        {
            try
            {
                // The flag is consumed once. A run that finds it set clears it and returns without
                // touching the screen, so only the following run reloads.
                if (BlockExecutingAppearingCommand)
                {
                    BlockExecutingAppearingCommand = false;
                    return;
                }

                IsBusy = true;

                // Can navigate to the main tab page when the state is past the permission steps.
                // The flags below are still set afterwards.
                await CheckOnBoardingStatusAsync();

                LoadCompleted = true;
                ShowErrorScreen = false;
                
                if (Device.RuntimePlatform == Device.Android)
                {
                    PostTracking("android-permissions-page-start", useBasicData: true);
                }

                await Task.CompletedTask;
            }
            catch (Exception ex)
            {
                LogException(ex);
                await DisplayMessage("", "");
            }
            finally
            {
                // Runs on the early return too, so IsBusy never stays set by this method.
                IsBusy = false;
            }
        }

        /// <summary>
        /// Maps the stored state to screen content. Any state other than the two permission steps
        /// ends onboarding. For example, if activity tracking cannot be requested, the state
        /// becomes Done and the recursive call lands in the default branch, so the recursion is one
        /// level deep.
        /// </summary>
        private async Task CheckOnBoardingStatusAsync()
        {
            switch (_cachedSettingsHelper.CurrentOnBoardingState)
            {
                case OnBoardingState.PushNotificationsPermissions:
                    ScreenText = AppResources.WouldYouLikeOccasionalNotificationsText;
                    ScreenIcon = "BellIcon";
                    ScreenHeaderText = string.Empty;

                    break;
                case OnBoardingState.ActivityTrackingPermissions:
                    var canRequestAtt = _platformService.CanRequestActivityTrackingPermission();

                    if (!canRequestAtt)
                    {
                        // skips this step if not supported.
                        _cachedSettingsHelper.CurrentOnBoardingState = OnBoardingState.Done;
                        await CheckOnBoardingStatusAsync();
                        return;
                    }

                    ScreenIcon = "DogPacingIcon";
                    ScreenHeaderText = AppResources.FindProductsFasterText;
                    ScreenText = AppResources.WouldYouLikeAdsToYourInterestText;
                    break;
                
                default:
                {
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        PostTracking("android-permissions-page-end", useBasicData: true);
                    }

                    // Drops this instance's registration for that message so it receives no more
                    // of them once onboarding is over.
                    MessagingCenter.Instance.Unsubscribe<object>(this, "AndroidPnPermissionChanged");
                    NavigationHelper.SetMainPage<MainTabPageViewModel>(Application.Current);
                    break;
                }
            }
        }

        #endregion
        
        #region Helpers

        private async Task NextButtonPressedAsync()
        {
            try
            {
                // Set before any permission request so that the Load run following the prompt does
                // not rebuild the screen from a half-updated state.
                BlockExecutingAppearingCommand = true;

                switch (_cachedSettingsHelper.CurrentOnBoardingState)
                {
                    case OnBoardingState.PushNotificationsPermissions:
                        BlockExecutingAppearingCommand = true;
                        // The result is not used to pick the next state. It is only handed to the
                        // push service's initialization below.
                        var isPushNotificationsEnabled = await _platformService.RequestPushNotificationPermissionAsync();
                        var shouldInitializePnService = false;
                    
                        // On iOS the flow continues to the activity tracking step. On Android it
                        // skips straight to Done, so Android never shows the tracking screen from
                        // here.
                        switch (Device.RuntimePlatform)
                        {
                            // iOS reaches this point only if the permission is undetermined, by the points stated below
                            // a) After the second PN request post update. 
                            // b) The first time the user goes through this journey, regardless of the flow.
                            case Device.iOS:
                                _cachedSettingsHelper.CurrentOnBoardingState = OnBoardingState.ActivityTrackingPermissions;
                                shouldInitializePnService = true;
                                break;
                            
                            // Android if needed will show a custom prompt to get to the settings, if not needed it won't show a prompt nor system dialog, 
                            // therefore we won't ask again for PN permissions.
                            case Device.Android:
                                shouldInitializePnService = true;
                                _cachedSettingsHelper.CurrentOnBoardingState = OnBoardingState.Done;
                                break;
                        }

                        // On a platform other than iOS or Android the flag stays false. The state
                        // is then left unchanged, and the screen stays as it is with the block
                        // flag still set.
                        if (shouldInitializePnService)
                        {
                            await _pushNotificationService.InitializeAsync(isPushNotificationsEnabled);
                            await CheckOnBoardingStatusAsync();
                        }

                        break;
                    case OnBoardingState.ActivityTrackingPermissions:
                        // The state becomes Done whether or not the permission was granted. The
                        // navigation to the main page in CheckOnBoardingStatusAsync therefore
                        // happens before the tracking event below is posted.
                        var granted = await _platformService.RequestActivityTrackingPermissionAsync();

                        _cachedSettingsHelper.CurrentOnBoardingState = OnBoardingState.Done;
                        await CheckOnBoardingStatusAsync();

                        if (Device.RuntimePlatform == Device.iOS)
                        {
                            var eventName = granted ? "Apple-Ad-Tracking-Allow" : "Apple-Ad-Tracking-Deny";
                            PostTracking(eventName, useBasicData: true);
                        }

                        break;
                    default:
                        // Any other state, such as Done left behind by an earlier failure, ends
                        // onboarding.
                        await CheckOnBoardingStatusAsync();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Failures here are only logged. No message is shown and the state keeps whatever
                // value it reached before the exception.
                LogException(ex);
            }
        }

        /// <summary>
        /// This view model holds nothing to reset, so the override completes at once.
        /// </summary>
        protected override Task ClearModelData()
        {
            return Task.CompletedTask;
        }

        #endregion
    }
}
