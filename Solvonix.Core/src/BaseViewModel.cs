/*
 * Base MvvmCross view model that gives derived view models the same service handles,
 * busy-indicator state, message subscriptions, navigation shortcuts and error-dialog handling. The
 * constructor copies each service from one aggregate object. The IsBusy setter drives both the
 * bound property and the Xamarin.Forms activity indicator, either directly or through a counter of
 * nested busy requests. GetFromApi wraps an API call: it sets the busy flag, routes each exception
 * type to a log entry, dialog, logout or retry, and clears the flag in its finally block, while
 * dialogs are bracketed by ForceNotBusy and ForceBusyIfPreviouslyWasBusy so the spinner hides
 * while the user reads. Message subscriptions live in a static tag-to-token map shared by every
 * instance under one lock, and each instance records its own tags so Close, Dispose and
 * CloseAndPublish can release them.
 */
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources;
using Solvonix.DataObjects;
using Solvonix.SAL;
using Polly.Retry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Localization = Solvonix.Core.Resources.Localization.strings;
using Task = System.Threading.Tasks.Task;

namespace Solvonix.Core
{
    public class BaseViewModel : MvxViewModel
    {
        #region services
        /// <summary>
        /// Handles filled from IAggregatedServices by the constructor. All but CartService are
        /// readonly, so they can only be set there. Logger, AccountService, TrackingService and
        /// NavigationService are public, so code holding the view model can reach them directly.
        /// </summary>
        protected ICheckoutService CartService;
        protected readonly IAccessManagementService AccessManagementService;
        public readonly ILogger Logger;
        internal readonly IUserDialogs UserDialogs;
        protected readonly IProductService ProductService;
        public readonly IAccountService AccountService;
        protected readonly IRepeatDeliveryService RepeatDeliveryService;
        protected readonly IEngagementService EngagementService;
        protected readonly IGoogleApiService GoogleApiService;
        protected readonly IMvxMessenger Messenger;
        protected readonly IPayPalService PayPalService;
        /// <summary>
        /// Each instance gets its own source, created in the constructor.
        /// </summary>
        protected readonly CancellationTokenSource CancellationTokenSource;
        protected readonly IPlatformService PlatformService;
        protected readonly IPaymentService PaymentService;
        protected readonly IContentService ContentService;
        protected readonly ISolvonixStaticDataService SolvonixStaticDataService;
        protected readonly IPhotoGalleryService PhotoGalleryService;
        protected readonly IPhotoIdentifierExtractionService PhotoIdentifierExtractionService;
        public readonly ITrackingService TrackingService;
        protected readonly IVeterinarianService VeterinarianService;
        protected readonly IEventTimingService EventTimingService;
        protected readonly IImageManipulationService ImageManipulationService;
        protected readonly ICompleteCareService CompleteCareService;
        protected readonly ISpaClubService SpaClubService;
        protected readonly ILocationService LocationService;
        private readonly IWebEPSErrorClient WebEPSErrorClient;
        protected readonly IInitializeTokenService InitializeTokenService;
        protected readonly IUrlRoutingService UrlRoutingService;
        protected readonly IBranchEventTrackingService BranchEventTrackingService;
        public readonly IMvxNavigationService NavigationService;
        protected readonly IConfigurationService ConfigurationService;
        protected readonly IRestFlowControlService RestFlowControlService;
        protected readonly IXamarinFormsFeatureFlagService XamarinFormsFeatureFlagService;
        #endregion services

        #region fields + properties

        private IMvxCommand _signInCommand;
        /// <summary>
        /// Counts outstanding IsBusy = true requests while UseBusyCount is on; the setter keeps it
        /// from dropping below zero.
        /// </summary>
        private int _busyCount;
        /// <summary>
        /// Holds the value _isBusy had just before its most recent change through the setter;
        /// ForceBusyIfPreviouslyWasBusy reads it to restore the indicator after a dialog.
        /// </summary>
        private bool _previouslyWasBusy;
        private bool _isBusy;
        private bool _isRefreshing;
        private string _viewTitle;
        /// <summary>
        /// Static lock guarding the static _registrationTokens map, so subscribe and unsubscribe
        /// calls from different view models or threads don't interleave on it.
        /// </summary>
        private static readonly object _subsLocker = new object();

        /// <summary>
        /// Maps a subscription tag to its live messenger token. Because it is static, a tag built
        /// only from a message type name is one slot across all instances, and a new subscription
        /// under it disposes whichever view model held it before.
        /// </summary>
        private static readonly Dictionary<string, MvxSubscriptionToken> _registrationTokens =
            new Dictionary<string, MvxSubscriptionToken>();

        /// <summary>
        /// Backs ViewModelChanged; RaiseViewInteractionRequest sends alert and entry-form focus
        /// changes through it to the view.
        /// </summary>
        private readonly MvxInteraction<ViewModelChange> _ViewModelChanged = new MvxInteraction<ViewModelChange>();
        
        /// <summary>
        /// Indexer that looks up a resource string by key through ResourceUtility, so bindings can
        /// fetch localized text by name.
        /// </summary>
        public string this[string index] => ResourceUtility.GetResourceFromString(index);

        /// <summary>
        /// Removes every occurrence of "ViewModel" from the runtime type name, e.g. CartViewModel
        /// gives Cart.
        /// </summary>
        public string ViewModelName => GetType().Name.Replace("ViewModel", string.Empty);

        protected virtual bool ShouldTrackPage => true;

        /// <summary>
        /// Stored as a double holding 0 or 1 because ThreadSafeFlag uses
        /// Interlocked.CompareExchange, which has no bool overload.
        /// </summary>
        private double _threadSafeBoolBackValue;

        /// <summary>
        /// Null by default; derived classes can override it to supply a Polly retry policy.
        /// </summary>
        protected virtual AsyncRetryPolicy Policy => null;

        public IMvxInteraction<ViewModelChange> ViewModelChanged => _ViewModelChanged;

        /// <summary>
        /// Sends a property name and value to the view through the interaction, used below for
        /// alert open and close flags and entry-form focus requests.
        /// </summary>
        public void RaiseViewInteractionRequest(string propertyName, object value)
        {
            _ViewModelChanged?.Raise(new ViewModelChange
            {
                PropertyName = propertyName,
                Value = value
            });
        }

        /// <summary>
        /// Created on first access and cached; it runs the overridable DoSignIn.
        /// </summary>
        public IMvxCommand SignInCommand => _signInCommand ??= new MvxAsyncCommand(DoSignIn);
        /// <summary>
        /// Switches IsBusy from a plain flag to a counter, so overlapping operations keep the
        /// indicator up until the last one clears it.
        /// </summary>
        public bool UseBusyCount { get; set; }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                // Plain mode: each set is applied as given and mirrored to the platform indicator
                // through IsBusyXF.
                if (!UseBusyCount)
                {
                    _previouslyWasBusy = _isBusy;
                    SetProperty(ref _isBusy, value);
                    IsBusyXF = value;
                }
                else
                {
                    // Counter mode: true adds one and false subtracts one, clamped at zero so
                    // extra false sets can't push it negative. Example: true, true, false leaves
                    // the count at 1 and the flag on; a second false brings it to 0 and turns the
                    // flag off.
                    _busyCount = Math.Max(_busyCount + (value ? 1 : -1), 0);

                    // The flag only changes on an edge, when a true arrives while not busy or the
                    // count reaches zero while busy; every other set only moves the counter.
                    if (value && _busyCount > 0 && !_isBusy)
                    {
                        _previouslyWasBusy = _isBusy;
                        SetProperty(ref _isBusy, true);
                        IsBusyXF = true;
                    }
                    else if (!value && _busyCount == 0 && _isBusy)
                    {
                        _previouslyWasBusy = _isBusy;
                        SetProperty(ref _isBusy, false);
                        IsBusyXF = false;
                    }
                }
            }
        }




        /// <summary>
        /// Turns the indicator off regardless of the counter by briefly disabling counting, then
        /// restores UseBusyCount. _busyCount is left untouched, so later counted sets continue from
        /// its old value.
        /// </summary>
        public void ForceNotBusy()
        {
            bool useBusyCountOriginallySet = UseBusyCount;
            UseBusyCount = false;
            IsBusy = false;
            if (useBusyCountOriginallySet)
            {
                UseBusyCount = true;
            }
        }

        /// <summary>
        /// Waits startTimeDelay ms, asks the platform service to announce the text to the screen
        /// reader, then waits endTimeDelay ms; zero or negative delays are skipped. Returns true
        /// once it completes.
        /// </summary>
        public virtual async Task<bool> BaseAccessibilityTextAnnouncement(string accessibilityText,
            int startTimeDelay = 0, int endTimeDelay = 0)
        {
            var response = true;

            if (startTimeDelay > 0)
                await Task.Delay(startTimeDelay);

            PlatformService.AccessibilityAnnouncement(accessibilityText);

            if (endTimeDelay > 0)
                await Task.Delay(endTimeDelay);

            return response;
        }


        /// <summary>
        /// Counterpart of ForceNotBusy: that method's set stores the prior state in
        /// _previouslyWasBusy, so calling this after a dialog turns the indicator back on only if
        /// it was on before. Example: busy, then ForceNotBusy (previous true, busy false), dialog
        /// closes, then this sets busy true again.
        /// </summary>
        public void ForceBusyIfPreviouslyWasBusy()
        {
            bool useBusyCountOriginallySet = UseBusyCount;
            UseBusyCount = false;
            if (_previouslyWasBusy)
            {
                IsBusy = true;
            }
            if (useBusyCountOriginallySet)
            {
                UseBusyCount = true;
            }
        }


        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            set { SetProperty(ref _isRefreshing, value); }
        }

        /// <summary>
        /// Plain backing field with no change notification, so bindings won't see values set after
        /// they first read it.
        /// </summary>
        public virtual string ViewTitle
        {
            get { return _viewTitle; }
            set { _viewTitle = value; }
        }

        /// <summary>
        /// Atomic flag: the getter's CompareExchange with equal value and comparand only reads,
        /// returning true when the stored value is 1. The setter swaps 0 to 1 or 1 to 0, so setting
        /// the current value again changes nothing.
        /// </summary>
        public bool ThreadSafeFlag
        {
            get { return Interlocked.CompareExchange(ref _threadSafeBoolBackValue, 1d, 1d) == 1d; }
            set
            {
                if (value)
                {
                    Interlocked.CompareExchange(ref _threadSafeBoolBackValue, 1d, 0d);
                }
                else
                {
                    Interlocked.CompareExchange(ref _threadSafeBoolBackValue, 0d, 1d);
                }
            }
        }


        private bool isBusyXF;

        /// <summary>
        /// Setting forwards the busy state to the platform activity indicator service from the
        /// Xamarin.Forms DependencyService, only once a Forms MainPage exists. Any exception from
        /// the lookup or the call is swallowed, so a busy change can't throw from here.
        /// </summary>
        public bool IsBusyXF
        {
            get => isBusyXF;
            set
            {
                try
                {
                    if (Xamarin.Forms.Application.Current?.MainPage != null)
                        DependencyService.Get<IXFPlatformActivityIndicatorService>()?.SetIsBusy(value);
                }
                catch
                {
                    // silence
                }
            }
        }

        private bool _isXamarinFormFeatureFlag;

        public bool IsXamarinFormFeatureFlag
        {
            get => _isXamarinFormFeatureFlag;
            set
            {
                try
                {
                    _isXamarinFormFeatureFlag = value;
                }
                catch
                {
                    // silence
                }
            }
        }

        #endregion fields + properties

        /// <summary>
        /// Tags this instance has subscribed under; UnsubscribeFromMessages walks this list to
        /// release them from the shared static map. Tags are added once and not removed from the
        /// list.
        /// </summary>
        protected List<string> SubscriptionTags = new List<string>();

        /// <summary>
        /// Copies every service from the aggregate, then reads the Xamarin.Forms feature flag once
        /// at construction. Throws if aggregatedServices or its XamarinFormsFeatureFlagService is
        /// null, since both are dereferenced here.
        /// </summary>
        public BaseViewModel(IAggregatedServices aggregatedServices)
        {
            CancellationTokenSource = new CancellationTokenSource();
            Logger = aggregatedServices.Logger;
            UserDialogs = aggregatedServices.UserDialogs;
            AccountService = aggregatedServices.AccountService;
            ProductService = aggregatedServices.ProductService;
            Messenger = aggregatedServices.Messenger;
            CartService = aggregatedServices.CheckoutService;
            RepeatDeliveryService = aggregatedServices.RepeatDeliveryService;
            AccessManagementService = aggregatedServices.AccessManagementService;
            RepeatDeliveryService = aggregatedServices.RepeatDeliveryService;
            PayPalService = aggregatedServices.PayPalService;
            EngagementService = aggregatedServices.EngagementService;
            GoogleApiService = aggregatedServices.GoogleApiService;
            PlatformService = aggregatedServices.PlatformService;
            PaymentService = aggregatedServices.PaymentService;
            ContentService = aggregatedServices.ContentService;
            SolvonixStaticDataService = aggregatedServices.SolvonixStaticDataService;
            PhotoGalleryService = aggregatedServices.PhotoGalleryService;
            PhotoIdentifierExtractionService = aggregatedServices.PhotoIdentifierExtractionService;
            TrackingService = aggregatedServices.TrackingService;
            VeterinarianService = aggregatedServices.VeterinarianService;
            EventTimingService = aggregatedServices.EventTimingService;
            ImageManipulationService = aggregatedServices.ImageManipulationService;
            CompleteCareService = aggregatedServices.CompleteCareService;
            SpaClubService = aggregatedServices.SpaClubService;
            LocationService = aggregatedServices.LocationService;
            WebEPSErrorClient = aggregatedServices.WebEPSErrorClient;
            InitializeTokenService = aggregatedServices.InitializeTokenService;
            UrlRoutingService = aggregatedServices.UrlRoutingService;
            BranchEventTrackingService = aggregatedServices.BranchEventTrackingService;
            NavigationService = aggregatedServices.NavigationService;
            ConfigurationService = aggregatedServices.ConfigurationService;
            RestFlowControlService = aggregatedServices.RestFlowControlService;
            XamarinFormsFeatureFlagService = aggregatedServices.XamarinFormsFeatureFlagService;
            IsXamarinFormFeatureFlag = XamarinFormsFeatureFlagService.IsFeatureFlagSet();
        }

        /// <summary>
        /// Releases this instance's message subscriptions before asking the navigation service to
        /// close it; an override that skips base.Close leaves its tokens in the static map.
        /// </summary>
        public virtual Task Close()
        {
            UnsubscribeFromMessages();
            return NavigationService.Close(this);
        }

        protected async Task CloseModal<TPopTo>() where TPopTo : BaseViewModel
        {
            await CloseModal(typeof(TPopTo));
        }

        /// <summary>
        /// On iOS the modal is dismissed by closing this view model; on other platforms a
        /// PopToViewModelPresentationHint asks the presenter to pop back to the given view model
        /// type.
        /// </summary>
        protected async Task CloseModal(Type TPopTo)
        {
            if (PlatformService.GetDeviceInfo().Platform == Platform.iOS)
            {
                await Close();
            }
            else
            {
                await NavigationService.ChangePresentation(new PopToViewModelPresentationHint(this, TPopTo));
            }
        }


               /// <summary>
               /// Opens the app store page only when the predicate returns true; the returned task
               /// is already complete.
               /// </summary>
               public Task PresentAppReviewDialog(Func<bool> predicate)
        {
            if (predicate.Invoke())
            {
                PlatformService.OpenAppStore();
            }
            return Task.FromResult(0);
        }

        /// <summary>
        /// Exceptions thrown while ChangePresentation is being called are logged through a logger
        /// resolved from the IoC container and turned into a false result; the task the call
        /// returns is handed back without being awaited here.
        /// </summary>
        public Task<bool> PushNotificationChangePresentation(MvxPresentationHint hint)
        {
            try
            {
                return NavigationService.ChangePresentation(hint);
            }
            catch (Exception ex)
            {
                if (Mvx.IoCProvider != null)
                {

                    Mvx.IoCProvider.TryResolve<ILogger>(out var loggingService);
                    var properties = new Dictionary<string, string>()
                    {
                        { "file_name", "BaseViewModel" },
                        { "method_name", "PushNotificationChangePresentation"},
                        { "ExceptionMessage", ex.StackTrace }
                    };
                    loggingService?.Error(ex, properties);
                }
                return Task.FromResult(false);
            }
        }

        /// <summary>
        /// Switches the tab bar to the CompleteCare tab, which this method treats as home.
        /// </summary>
        public Task NavigateToHome()
        {
            return NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(CompleteCareViewModel)));
        }

        public Task NavigateToShopLanding()
        {
            return NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ShopViewModel)));
        }

        public Task NavigateToServicesTab()
        {
            return NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ServicesViewModel)));
        }

        /// <summary>
        /// Adds a "Came From" entry when cameFrom is non-blank, creating the dictionary if needed.
        /// A caller-supplied dictionary is changed in place, and Dictionary.Add throws if it
        /// already holds that key. The event is posted before the tab switch, which carries the
        /// tile to select as a ServicesParameter.
        /// </summary>
        public Task NavigateToServicesTab(ServicesParameter.Tile tileToSelect,
            Dictionary<string, string> trackingParams = null,
            string cameFrom = null)
        {
            if (!string.IsNullOrWhiteSpace(cameFrom))
            {
                if (trackingParams == null)
                {
                    trackingParams = new Dictionary<string, string>();
                }
                trackingParams.Add("Came From", cameFrom);
            }

            TrackingService.PostTrackingEvent("tab-services", trackingParams);

            return NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ServicesViewModel),
                new ServicesParameter()
                {
                    TileToSelect = tileToSelect
                }));
        }

        /// <summary>
        /// Empty hook that derived view models override to react when their can-save state changes.
        /// </summary>
        public virtual void CanSaveDataChanged()
        {
        }

        /// <summary>
        /// Subscribes the action and returns the tag its token is stored under, which callers can
        /// pass to UnsubscribeFromMessage. A single subscription uses only the message type name;
        /// IMultipleSubscribers view models append a new GUID so every call gets its own slot;
        /// otherwise the view model and message type names are joined, so a repeat call from the
        /// same type replaces its earlier subscription.
        /// </summary>
        protected string SubscribeForMessage<TStoreMessage>(Action<TStoreMessage> action, bool onMainThread = false, bool isSingleSub = false)
            where TStoreMessage : MvxMessage
        {
            lock (_subsLocker)
            {
                string tag;
                if (isSingleSub)
                {
                    tag = typeof(TStoreMessage).Name ?? "";
                }
                else if (this is IMultipleSubscribers)
                {
                    tag = $"{GetSubscriptionTag(typeof(TStoreMessage))}-{Guid.NewGuid()}";
                }
                else
                {
                    tag = GetSubscriptionTag(typeof(TStoreMessage));
                }

                // Record the tag for this instance only once, even when a repeated subscribe
                // reuses it.
                if (!SubscriptionTags.Contains(tag))
                {
                    SubscriptionTags.Add(tag);
                }
                // An older token under the same tag is disposed before subscribing again, so the
                // handler isn't registered twice under one tag.
                if (_registrationTokens.TryGetValue(tag, out var _existingToken))
                {
                    _registrationTokens.Remove(tag);
                    _existingToken?.Dispose();
                }

                // Main-thread delivery runs the action on the UI thread; otherwise the messenger's
                // default delivery is used.
                var newToken = onMainThread ? Messenger.SubscribeOnMainThread(action) : Messenger.Subscribe(action);

                // Stored in the shared static map so any instance can later dispose it by tag.
                _registrationTokens[tag] = newToken;

                //This will forcefully clear stale/dead subscriptions
                // the default behaviour of MvxMessenger when creating a new one
                // is to wait for a GC event soRequestPurge just speeds that up
                Messenger.RequestPurge(typeof(TStoreMessage));

                foreach (var notMatchingTokens in
                    _registrationTokens
                        .Where(kv => Messenger.HasSubscriptionsForTag<TStoreMessage>(kv.Key))
                        .ToArray())
                {
                    notMatchingTokens.Value?.Dispose();
                    _registrationTokens.Remove(notMatchingTokens.Key);
                }

                return tag;
            }
        }

        /// <summary>
        /// Disposes every token this instance recorded, except tags containing "mainviewmodel" in
        /// any casing, which stay subscribed through Close and Dispose. SubscriptionTags is not
        /// cleared, so a repeat call only finds tags already removed and changes nothing further.
        /// </summary>
        protected void UnsubscribeFromMessages()
        {
            lock (_subsLocker)
            {
                foreach (var tag in SubscriptionTags)
                {
                    if (!string.IsNullOrWhiteSpace(tag) && tag.ToLower().Contains("mainviewmodel"))
                        continue;

                    if (_registrationTokens.TryGetValue(tag, out var subscriptionToken))
                    {
                        _registrationTokens.Remove(tag);
                        subscriptionToken?.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Disposes one token by tag, ignoring null, blank or unknown tags. The tag stays in
        /// SubscriptionTags, so a later bulk unsubscribe simply misses it.
        /// </summary>
        protected void UnsubscribeFromMessage(string tag)
        {
            lock (_subsLocker)
            {
                if (_registrationTokens != null && !string.IsNullOrWhiteSpace(tag) && _registrationTokens.TryGetValue(tag, out var subscriptionToken))
                {
                    _registrationTokens.Remove(tag);
                    subscriptionToken?.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs an API call inside shared busy and error handling. Busy is set first; exceptions
        /// are sorted by type into a card-payment alert, a server alert with optional retry, logout
        /// and app exit, token-refresh retries, or a generic alert. The finally block runs on every
        /// path, including the early returns, calling onAnyError when an error was flagged and
        /// clearing busy if hideIndicatorOnFinish is set.
        /// </summary>
        protected virtual async Task GetFromApi(Func<Task> action,
            Func<Task> onTryAgain = null,
            bool showLoadingIndicator = true,
            [CallerMemberName] string memberName = "",
            bool applyRetryPolicy = false,
            bool hideIndicatorOnFinish = true,
            Action onApiError = null,
            Action onAnyError = null,
            int retryCount = 0)
        {
            // In counting mode a false here decrements the counter instead of only leaving the
            // flag off.
            IsBusy = showLoadingIndicator;
            var tryGain = onTryAgain != null;
            var error = false;


            try
            {
                await action?.Invoke();
            }
            catch (WebEpsException ex)
            {
                // Payment errors are reported to the error client and shown under the invalid-card
                // title, with the spinner hidden while the alert is open.
                IsBusy = false;
                error = true;
                WebEPSErrorClient.PostEPSError(ex.GetInfo());

                ForceNotBusy();
                await UserDialogs.AlertAsync(ex.AlertMessage ?? "", Localization.Invalid_Credit_Card, Localization.OK);
                ForceBusyIfPreviouslyWasBusy();
            }
            catch (SALException ex)
            {
                IsBusy = false;
                error = true;
                // The caller's member name, filled in by CallerMemberName, is attached to the
                // exception data for the log.
                ex.Data["method"] = memberName;
                Logger.Error(ExceptionTag.Server, ex);
                // No dialog is shown when offline; control falls through to finally with error
                // set.
                if (ConnectivityHelper.IsConnected)
                {
                    var config = await CreateAlertConfig(ex);
                    // With a retry callback the user chooses: accepting awaits onTryAgain and
                    // returns, while cancelling falls through to finally. onApiError is called
                    // only in the branch without a retry callback.
                    if (tryGain)
                    {
                        ForceNotBusy();
                        var res = await UserDialogs.ConfirmAsync(config.Message, config.Title, Localization.try_again,
                            Localization.Cancel);
                        ForceBusyIfPreviouslyWasBusy();
                        if (res)
                        {
                            await onTryAgain?.Invoke();
                            return;
                        }
                    }
                    else
                    {
                        ForceNotBusy();
                        await UserDialogs.AlertAsync(config);
                        ForceBusyIfPreviouslyWasBusy();
                        onApiError?.Invoke();
                        return;
                    }
                }
            }
            catch (InvalidSessionCredentialsException ex)
            {
                // An invalid session logs the user out, clears busy and exits the app through the
                // platform service.
                Logger.Error(ex, memberName);
                await AccountService.LogoutAsync();
                IsBusy = false;
                error = true;
                PlatformService.ExitApp();
            }
            catch (TokenRefreshRequiredException ex)
            {
                // Retry ladder for token refresh: attempt 0 retries the call as is; attempt 1 logs
                // out, refreshes tokens and retries; a further failure shows a restart message and
                // logs the trace and ExtraData as attachments. Example: three straight failures
                // make three nested calls, and the innermost shows the alert. Each nested call
                // runs its own busy handling and finally. error stays false on this path, so this
                // level doesn't call onAnyError.
                if (retryCount == 0)
                {
                    await GetFromApi(action, onTryAgain, showLoadingIndicator, memberName, applyRetryPolicy, hideIndicatorOnFinish, onApiError, onAnyError, retryCount + 1);
                }
                else if (retryCount == 1)
                {
                    await AccountService.LogoutAsync();
                    await AccessManagementService.RefreshTokensAsync();
                    await GetFromApi(action, onTryAgain, showLoadingIndicator, memberName, applyRetryPolicy, hideIndicatorOnFinish, onApiError, onAnyError, retryCount + 1);
                }

                else
                {
                    ForceNotBusy();
                    await UserDialogs.AlertAsync("Unable to establish session. Please restart the app and try again.", Localization.Error,
                        Localization.OK);
                    ForceBusyIfPreviouslyWasBusy();

                    ex.Data["method"] = memberName;
                    Logger.Error(ex, new[]
                    {
                        Microsoft.AppCenter.Crashes.ErrorAttachmentLog.AttachmentWithText(ex.StackTrace, "TraceLog"),
                        Microsoft.AppCenter.Crashes.ErrorAttachmentLog.AttachmentWithText(ex.ExtraData.ToString(), "ExtraData")

                    });
                }
            }
            catch (Exception ex)
            {
                // Any other exception shows a generic alert with its message and is logged with
                // the member name.
                ForceNotBusy();
                await UserDialogs.AlertAsync(Localization.Unknown_Error_ + " " + ex.Message, Localization.Error,
                    Localization.OK);
                ForceBusyIfPreviouslyWasBusy();

                ex.Data["method"] = memberName;
                Logger.Error(ex);
                error = true;
            }
            finally
            {
                // This runs after the early returns too, so onAnyError fires even after a
                // confirmed onTryAgain has completed.
                if (error && onAnyError != null)
                {
                    onAnyError();
                }

                // With hideIndicatorOnFinish false the spinner is left as it is, and the caller
                // has to clear it.
                if (hideIndicatorOnFinish)
                {
                    IsBusy = false;
                }
            }
        }

        /// <summary>
        /// Builds the alert text by exception type, matched in switch order. Not-found and server
        /// errors fall back to the exception message and a fixed title when their API fields are
        /// empty. Example: a NotFoundException with empty ApiErrorResponseMessage and Title gives
        /// e.Message and "Not Found Error". Unmatched types get the localized unknown-error title.
        /// </summary>
        protected virtual Task<AlertConfig> CreateAlertConfig(Exception e)
        {
            AlertConfig alertConfig = new AlertConfig();
            string message = $"Server error, please try again later Error: ({e.Message})";
            string title = "API Error";

            switch (e)
            {
                case NotFoundException nfe:
                    message = string.IsNullOrEmpty(nfe.ApiErrorResponseMessage) ? e.Message : nfe.ApiErrorResponseMessage;
                    title = string.IsNullOrEmpty(nfe.Title) ? "Not Found Error" : nfe.Title;
                    break;
                case NetworkException _:
                    message = $"Network error, please try again later Error: ({e.Message})";
                    title = "Network Error";
                    break;
                case RequestTimeoutException rte:
                    message = rte.ApiErrorResponseMessage;
                    title = rte.Title;
                    break;
                case MaintenanceException me:
                    message = me.MaintenanceMessage;
                    title = me.Title;
                    break;
                case ServerException er:
                    title = string.IsNullOrEmpty(er.Title) ? "Server Error" : er.Title;
                    // If reading the API message throws, the message keeps the default
                    // server-error text built above.
                    try
                    {
                        message = string.IsNullOrEmpty(er.ApiErrorResponseMessage) ? e.Message : er.ApiErrorResponseMessage;
                    }
                    catch (Exception ex)
                    {
                        string s = ex.Message;
                    }
                    break;
                case CartMergeException _:
                    title = "Server Error";
                    message = e.Message;
                    break;
                case WebEpsException exception:
                    title = exception.Title;
                    message = exception.Message;
                    break;
                default:
                    title = Localization.Unknown_Error_;
                    message = e.Message;
                    break;
            }
            alertConfig.Message = message;
            alertConfig.Title = title;
            alertConfig.OkText = Localization.OK;
            return Task.FromResult(alertConfig);
        }

        /// <summary>
        /// Login and account fetch run outside GetFromApi, so their failures reach the caller and
        /// stop the rest of the method. The cart merge goes through GetFromApi, whose errors become
        /// dialogs. The authentication status is then published with the service's current
        /// logged-in state, even if the merge failed.
        /// </summary>
        public async Task LoginAndMergeCartAsync(string username, string password, AuthTokenType loginType,
            bool hideIndicatorOnFinish = true, bool tryMergeCart = false)
        {
            await AccountService.LoginAsync(username, password, loginType, tryMergeCart);
            await AccountService.GetUserAccountAsync();
            await GetFromApi(CartService.MergeGuestCartAsync, hideIndicatorOnFinish: hideIndicatorOnFinish);
            Messenger.Publish(new AuthenticatedStatusChanged(this, AccountService.IsUserLoggedIn));
        }

        /// <summary>
        /// Default implmentation allows no additonal actions to occur after
        /// Implementing classes with .AuthenticatedStatusChanged subscriptions
        /// should override this and perform redirects
        /// </summary>
        /// <param name="success"></param>
        /// <returns></returns>
        protected virtual Task ContinueAfterLogin(bool success)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Default sign-in opens the login screen with the cart as its source and a null first
        /// argument; derived classes override it to start sign-in elsewhere.
        /// </summary>
        protected virtual Task DoSignIn()
        {
            return NavigationService.Navigate<LoginParameter>(
                typeof(LoginViewModel),
                new LoginParameter(null, LoginSource.Cart));
        }

        /// <summary>
        /// Joins the runtime type name, so each derived class gets its own tag, with the message
        /// type name, e.g. "ShopViewModel-AuthenticatedStatusChanged".
        /// </summary>
        private string GetSubscriptionTag(Type messageType)
        {
            var vmType = GetType().Name;
            var msgTypeName = messageType.Name;
            return $"{vmType}-{msgTypeName}";
        }

        /// <summary>
        /// Closes this view model, then drops its subscriptions, then publishes the message in a
        /// continuation after a 500 ms delay, so this instance's handlers are gone before it is
        /// sent.
        /// </summary>
        public async Task CloseAndPublish(MvxMessage message)
        {
            await NavigationService.Close(this);
            UnsubscribeFromMessages();

            await Task.Delay(500).ContinueWith(t => Messenger.Publish(message));
        }

        /// <summary>
        /// Releases message subscriptions the same way Close does, without navigating.
        /// </summary>
        public virtual void Dispose()
        {
            UnsubscribeFromMessages();
        }

        /// <summary>
        /// Shows a non-blocking alert and raises "alert" true to the view; the alert's action runs
        /// defaultAction and then raises "alert" false. Because Alert doesn't wait, the busy state
        /// is restored right after the alert appears, not after it is dismissed.
        /// </summary>
        internal void PresentAccessibleAlert(string title, string message, string okText = "Ok", Action defaultAction = null)
        {
            ForceNotBusy();

            Action action = () =>
            {
                defaultAction?.Invoke();
                RaiseViewInteractionRequest("alert", false);
            };

            var config = new AlertConfig().SetTitle(title).SetMessage(message).SetOkText(okText).SetAction(action);

            UserDialogs.Alert(config);

            RaiseViewInteractionRequest("alert", true);

            ForceBusyIfPreviouslyWasBusy();
        }

        /// <summary>
        /// Same steps as PresentAccessibleAlert; it doesn't wait for dismissal, so the returned
        /// task completes once the alert is shown.
        /// </summary>
        internal async Task PresentAccessibleAlertAsync(string title, string message, string okText = "Ok", Action defaultAction = null)
        {
            ForceNotBusy();
            await Task.CompletedTask;

            Action action = () =>
            {
                defaultAction?.Invoke();
                RaiseViewInteractionRequest("alert", false);
            };

            var config = new AlertConfig().SetTitle(title).SetMessage(message).SetOkText(okText).SetAction(action);

            UserDialogs.Alert(config);

            RaiseViewInteractionRequest("alert", true);

            ForceBusyIfPreviouslyWasBusy();
        }

        /// <summary>
        /// Like the accessible alert, but sends an EntryFormChange naming the first invalid field,
        /// or "unknown" when the list is null or has no invalid field, so the view can move focus
        /// to that field when the alert closes.
        /// </summary>
        internal async Task PresentEntryFormAccessibleAlertAsync(string title, string message, List<EntryCellViewModel> fieldList, string okText = "Ok", Action defaultAction = null)
        {
            ForceNotBusy();
            await Task.CompletedTask;

            string firstFieldName = fieldList?.FirstOrDefault(f => f.IsValid == false)?.InstanceName ?? "unknown";

            Action action = () =>
            {
                defaultAction?.Invoke();
                RaiseViewInteractionRequest("EntryFormChange", new EntryFormChange() { IsAlert = true, ShowAlert = false, FocusEntryFieldName = firstFieldName });
            };

            var config = new AlertConfig().SetTitle(title).SetMessage(message).SetOkText(okText).SetAction(action);

            UserDialogs.Alert(config);

            RaiseViewInteractionRequest("EntryFormChange", new EntryFormChange() { IsAlert = true, ShowAlert = true, FocusEntryFieldName = firstFieldName });

            ForceBusyIfPreviouslyWasBusy();
        }

        /// <summary>
        /// Synchronous twin of PresentEntryFormAccessibleAlertAsync with the same steps.
        /// </summary>
        internal void PresentEntryFormAccessibleAlert(string title, string message, List<EntryCellViewModel> fieldList, string okText = "Ok", Action defaultAction = null)
        {
            ForceNotBusy();

            string firstFieldName = fieldList?.FirstOrDefault(f => f.IsValid == false)?.InstanceName ?? "unknown";

            Action action = () =>
            {
                defaultAction?.Invoke();
                RaiseViewInteractionRequest("EntryFormChange", new EntryFormChange() { IsAlert = true, ShowAlert = false, FocusEntryFieldName = firstFieldName });
            };

            var config = new AlertConfig().SetTitle(title).SetMessage(message).SetOkText(okText).SetAction(action);

            UserDialogs.Alert(config);

            RaiseViewInteractionRequest("EntryFormChange", new EntryFormChange() { IsAlert = true, ShowAlert = true, FocusEntryFieldName = firstFieldName });

            ForceBusyIfPreviouslyWasBusy();
        }

        /// <summary>
        /// Shows the fixed invalid-entries alert and waits for the user to dismiss it, with the
        /// spinner hidden meanwhile.
        /// </summary>
        protected async Task ShowInvalidEntriesAlert(List<string> invalidEntries = null)
        {
            AlertConfig alertConfig = new AlertConfig()
                .SetTitle(Localization.Invalid_Entries)
                .SetMessage(Localization.please_correct_invalid_entries ?? "")
                .SetOkText(Localization.OK);

            ForceNotBusy();
            await UserDialogs.AlertAsync(alertConfig);
            ForceBusyIfPreviouslyWasBusy();
        }

        /// <summary>
        /// Same alert and busy handling, with caller-supplied message text.
        /// </summary>
        protected async Task ShowInvalidEntriesAlert(string entryMessage)
        {
            AlertConfig alertConfig = new AlertConfig()
                .SetTitle(Localization.Invalid_Entries)
                .SetMessage(entryMessage)
                .SetOkText(Localization.OK);

            ForceNotBusy();
            await UserDialogs.AlertAsync(alertConfig);
            ForceBusyIfPreviouslyWasBusy();
        }
    }
}
