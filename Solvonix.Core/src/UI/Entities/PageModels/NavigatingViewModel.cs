using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Interfaces.Data;
using Solvonix.Core.Entities.Interfaces.Http;
using Solvonix.Core.Entities.Interfaces.Platform;
using Solvonix.Core.Entities.Interfaces.Repositories;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.Tracking;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using System.Windows.Input;
using Solvonix.Core.Entities.Enums.Shared;
using Solvonix.Core.UI.Entities.Constants;
using Solvonix.Core.UI.Entities.Interfaces.Navigation;
using Solvonix.Core.UI.Entities.PageModels.Auth;
using Solvonix.Core.UI.Entities.PageModels.Shared;
using Solvonix.Core.UI.Entities.TransferData;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.PageModels
{
    using IAnalyticsService = Solvonix.Core.Entities.Interfaces.Services.IAnalyticsService;
    using IPlatformService = Solvonix.Core.Entities.Interfaces.Platform.IPlatformService;
    using ITrackingService = Solvonix.Core.Entities.Interfaces.Services.ITrackingService;
    /// <summary>
    /// Base of the page models shown through NavigationHelper: the shared services from
    /// INavigatingViewModelHelper, the Load/Unload commands the page runs on appearing and
    /// disappearing, the busy/error state, and the data, broadcast and tracking hooks.
    /// </summary>
    public abstract class NavigatingViewModel : ObservableObject
    {
        private bool _isBusy;
        private bool _isTransparentBusy;
        private bool _isRefreshing;
        private string _title;
        private string _errorText;
        private bool _loadCompleted;
        private bool _showErrorScreen;
        private bool _isGuestUserViewVisible;
        private object _transferredData;

        protected NavigatingViewModel(INavigatingViewModelHelper navigatingViewModelHelper)
        {
            NavigatingViewModelHelper = navigatingViewModelHelper;
            CallCustomerServiceCommand = new Command(() => CallPhoneNumber(PresentationConstants.CustomerServicePhoneNumber));
        }

        protected INavigatingViewModelHelper NavigatingViewModelHelper { get; }
        protected INavigationHelper NavigationHelper => NavigatingViewModelHelper.NavigationHelper;
        protected IDialogHelper DialogHelper => NavigatingViewModelHelper.DialogHelper;
        protected IAnalyticsService AnalyticsService => NavigatingViewModelHelper.AnalyticsService;
        protected ITrackingService TrackingService => NavigatingViewModelHelper.TrackingService;
        protected ICachedSettingsHelper CachedSettingsHelper => NavigatingViewModelHelper.CachedSettingsHelper;
        protected IAuthServiceRepository AuthServiceRepository => NavigatingViewModelHelper.AuthServiceRepository;
        protected IPlatformService PlatformService => NavigatingViewModelHelper.PlatformService;
        protected IStaticDataRepository StaticDataRepository => NavigatingViewModelHelper.StaticDataRepository;
        protected IPermissionService PermissionService => NavigatingViewModelHelper.PermissionService;
        protected IConnectivity ConnectivityHelper => NavigatingViewModelHelper.ConnectivityHelper;

        /// <summary>Set by the page on its first appearance.</summary>
        public INavigation Navigation { get; set; }

        /// <summary>Run by the page when it appears (or at once when preloaded).</summary>
        public IAsyncCommand Load { get; set; }

        /// <summary>Run by the page when it disappears.</summary>
        public IAsyncCommand Unload { get; set; }

        /// <summary>Bound to the page's refresh view; cleared whenever the page disappears.</summary>
        public IAsyncCommand RefreshCommand { get; set; }

        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        /// <summary>Busy while the content stays visible (an action, not a load).</summary>
        public bool IsTransparentBusy
        {
            get => _isTransparentBusy;
            set => SetProperty(ref _isTransparentBusy, value);
        }

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        /// <summary>The message of the error screen.</summary>
        public string ErrorText
        {
            get => _errorText;
            set => SetProperty(ref _errorText, value);
        }

        /// <summary>Run from the error screen's call button: dials customer service.</summary>
        public ICommand CallCustomerServiceCommand { get; }

        /// <summary>Run from the error screen's retry button.</summary>
        public IAsyncCommand Retry { get; set; }

        public bool LoadCompleted
        {
            get => _loadCompleted;
            set => SetProperty(ref _loadCompleted, value);
        }

        public bool ShowErrorScreen
        {
            get => _showErrorScreen;
            set => SetProperty(ref _showErrorScreen, value);
        }

        /// <summary>Whether the page shows its signed-out (guest) view.</summary>
        public bool IsGuestUserViewVisible
        {
            get => _isGuestUserViewVisible;
            set => SetProperty(ref _isGuestUserViewVisible, value);
        }

        public bool IsModal { get; set; }

        /// <summary>Set before opening another screen so the next appearing skips one load.</summary>
        public bool BlockExecutingAppearingCommand { get; set; }

        /// <summary>Analytics name of the page that was current when this one was opened.</summary>
        public string PreviousPageName { get; set; }

        /// <summary>Analytics name of this model's page.</summary>
        public string CurrentPageName { get; set; }

        /// <summary>The data handed over by the navigation that opens this model's page.</summary>
        public virtual object TransferredData
        {
            get => _transferredData;
            set => _transferredData = value;
        }

        /// <summary>Time of the last successful load; DateTime.MinValue forces the next one.</summary>
        public DateTime LastRefreshTime { get; set; } = DateTime.MinValue;

        public bool IsUserLoggedIn => CachedSettingsHelper?.UserHasLoggedIn ?? false;

        /// <summary>True when the last refresh is older than the given age.</summary>
        protected bool NeedsToRefresh(TimeSpan maxAge)
        {
            return DateTime.UtcNow - LastRefreshTime > maxAge;
        }

        public Task ReceiveBroadcast(string message)
        {
            return ReceiveBroadcastMessageAsync(message);
        }

        public virtual Task ReceiveBroadcastMessageAsync(string message)
        {
            return Task.CompletedTask;
        }

        /// <summary>Data sent by the model of type T through NavigationHelper.SendDataToModel.</summary>
        public virtual void ReceiveData<T>(object dataToReceive) where T : NavigatingViewModel
        {
        }

        /// <summary>Forgets what was loaded (sign-out): the next appearing loads again.</summary>
        public async Task ClearData()
        {
            await ClearModelData();
            LoadCompleted = false;
            ShowErrorScreen = false;
            LastRefreshTime = DateTime.MinValue;
            TransferredData = null;
        }

        protected virtual Task ClearModelData()
        {
            return Task.CompletedTask;
        }

        protected Task GoBackAsync()
        {
            return NavigationHelper.PopAsync(Navigation, IsModal);
        }

        protected void LogException(Exception exception)
        {
            AnalyticsService?.LogException(exception);
        }

        /// <summary>A failed load: logged, and the error screen shown in place of the content.</summary>
        protected void ErrorHappened(Exception exception)
        {
            LogException(exception);
            ErrorText = AppResources.SomethingWentWrongErrorMessageText;
            ShowErrorScreen = true;
        }

        /// <summary>A message with an OK button; with no title and message it is the generic error.</summary>
        protected Task DisplayMessage(string title = null, string message = null, string confirmationButtonText = null)
        {
            return DialogHelper.ShowMessage(title ?? AppResources.ErrorText, message ?? AppResources.SomethingWentWrongErrorMessageText, confirmationButtonText);
        }

        /// <summary>True when the user confirms; then confirmAction, when given, runs.</summary>
        protected async Task<bool> ConfirmAsync(string title, string message, string confirmationButtonText, string cancelText, Func<Task> confirmAction = null)
        {
            var confirmed = await DialogHelper.ConfirmAsync(title, message, confirmationButtonText, cancelText);
            if (confirmed && confirmAction != null)
                await confirmAction();
            return confirmed;
        }

        protected Task<string> DisplayActionSheet(string title, params string[] options)
        {
            return DialogHelper.DisplayActionSheet(title, options);
        }

        /// <summary>
        /// Logs the exception and tells the user something went wrong (or the given message). When
        /// a retry is given (retryMethod, retryCommand or retryAction) the user may run it again.
        /// </summary>
        protected async Task LogExceptionAndConfirmAsync(Exception ex, string message = null, Func<Task> retryMethod = null,
            Func<Task> retryCommand = null, Func<Task> retryAction = null)
        {
            LogException(ex);
            var retry = retryMethod ?? retryCommand ?? retryAction;
            message ??= AppResources.SomethingWentWrongErrorMessageText;
            if (retry == null)
            {
                await DialogHelper.ShowMessage(AppResources.ErrorText, message);
                return;
            }

            if (await DialogHelper.ConfirmAsync(AppResources.ErrorText, message, AppResources.TryAgainText, AppResources.CancelText))
                await retry();
        }

        protected async Task LogExceptionAndAlertAsync(Exception ex)
        {
            LogException(ex);
            await DialogHelper.ShowMessage(AppResources.ErrorText, AppResources.SomethingWentWrongErrorMessageText);
        }

        protected void LogEvent(string eventName, Dictionary<string, string> properties)
        {
            AnalyticsService?.LogEvent(eventName, properties);
        }

        protected void LogEvent(string eventName, string key, string value = null)
        {
            AnalyticsService?.LogEvent(eventName, key, value);
        }

        protected Task OpenUrlAsync(string url)
        {
            return Browser.OpenAsync(url, BrowserLaunchMode.SystemPreferred);
        }

        protected void CallPhoneNumber(string phoneNumber)
        {
            PhoneDialer.Open(phoneNumber);
        }

        /// <summary>Signs out, clears every model's data and tells the models the sign-in state changed.</summary>
        protected async Task HandleSignOutAsync()
        {
            await AuthServiceRepository.LogoutAsync();
            await NavigationHelper.ClearData();
            await NavigationHelper.BroadcastToAllModels(PresentationConstants.AuthenticationStatusChanged);
        }

        protected Task NavigateToLoginPageAsModalAsync(LoginPageTransferData loginPageTransferData = null)
        {
            return NavigationHelper.NavigateModalAsync<LoginPageViewModel>(Navigation, loginPageTransferData, true);
        }

        protected WebViewTransferData GetWebViewTransferData(string title, string webUrl, WebViewType webViewType)
        {
            return new WebViewTransferData { Title = title, WebUrl = webUrl, WebType = webViewType };
        }

        protected Task NavigateToWebPageAsync(WebViewTransferData webViewTransferData, bool isModal = false)
        {
            return isModal
                ? NavigationHelper.NavigateModalAsync<SolvonixWebPageViewModel>(Navigation, webViewTransferData, true)
                : NavigationHelper.NavigateAsync<SolvonixWebPageViewModel>(Navigation, webViewTransferData);
        }

        /// <summary>Shows the technical problem screen with the message (modal over the current page when asked).</summary>
        protected void DisplayTechnicalProblemScreen(string errorMessage, bool isFromSplashScreen, bool isModal)
        {
            ShowTechnicalProblemPage(new TechnicalProblemTransferData
            {
                ErrorTitle = AppResources.ErrorText,
                ErrorMessage = errorMessage,
                IsFromSplashScreen = isFromSplashScreen
            }, isModal);
        }

        protected void DisplayAppMaintenanceScreen(AppMaintenanceStatus status, string title, string message, bool isFromSplashScreen)
        {
            ShowTechnicalProblemPage(new TechnicalProblemTransferData
            {
                ErrorTitle = title,
                ErrorMessage = message,
                IsFromSplashScreen = isFromSplashScreen,
                Status = status
            }, true);
        }

        private void ShowTechnicalProblemPage(TechnicalProblemTransferData transferData, bool isModal)
        {
            if (isModal)
                NavigationHelper.NavigateModalAsync<TechnicalProblemPageViewModel>(Navigation, transferData, true);
            else
                NavigationHelper.NavigateAsync<TechnicalProblemPageViewModel>(Navigation, transferData);
        }

        /// <summary>
        /// Posts a tracking event named eventName with the given event data and person attributes;
        /// with useBasicData the current and previous page names are added to the event data.
        /// </summary>
        public void PostTracking(string eventName, Dictionary<string, string> properties = null,
            Dictionary<string, string> personAttributes = null, bool useBasicData = false)
        {
            var parameters = properties == null ? new Dictionary<string, string>() : new Dictionary<string, string>(properties);
            if (useBasicData)
            {
                parameters.TryAdd("Current Page", CurrentPageName ?? string.Empty);
                parameters.TryAdd("Previous Page", PreviousPageName ?? string.Empty);
            }

            TrackingService?.PostTrackingEvent(new TrackingEvent
            {
                Name = eventName,
                AdditionalParameters = parameters,
                PersonAttributes = personAttributes
            });
        }
    }
}
