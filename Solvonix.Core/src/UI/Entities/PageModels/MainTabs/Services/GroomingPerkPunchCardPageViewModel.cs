/*
 * Drives the grooming punch-card screen: it loads the member's enrolment state, punch cards,
 * previous coupons and two server-configured action buttons, then routes taps to coupon, tooltip,
 * web, terms and previous-reward pages. Every load goes through LoadDataInternalAsync, which skips
 * the service call until NeedsToRefresh reports that the interval has passed. Refresh, enrolment
 * and an authentication broadcast set LastRefreshTime to DateTime.MinValue to force the next call.
 * Tooltip visibility lives on the display rows, and each tap handler hides all tooltips first.
 * Appointment actions fetch config fields into ConfigFields before the manage or book helpers read
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using Solvonix.Core.Entities.Enums.Services;
using Solvonix.Core.Entities.Exceptions;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Interfaces.Platform;
using Solvonix.Core.Entities.Interfaces.Repositories;
using Solvonix.Core.Entities.Interfaces.Services;
using Solvonix.Core.Entities.Models.Services;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Models.Services;
using Solvonix.Core.UI.Entities.TransferData;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.Effects.Semantic;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Services
{
    using IPlatformService = Solvonix.Core.Entities.Interfaces.Platform.IPlatformService;
    using ISpaClubService = Solvonix.Core.Entities.Interfaces.Services.ISpaClubService;
    public class GroomingPerkPunchCardPageViewModel : NavigatingViewModel
    {
        private readonly ISpaClubService _spaClubService;
        private readonly IStaticDataRepository _staticDataRepository;
        private readonly IAccountServiceRepository _accountServiceRepository;
        private readonly IPlatformService _platformService;
        private bool _isEnrolled;
        private bool _isButton1Visible;
        private bool _isButton2Visible;
        private string _button1Text;
        private string _button2Text;
        private bool _hasPreviousCoupons;
        private string _previousRewardsText;
        private GroomingPerkPunchCardButtonActionType _button1Action;
        private GroomingPerkPunchCardButtonActionType _button2Action;
        /// <summary>
        /// Starts as Include and is recomputed from IsEnrolled on the main thread whenever
        /// enrolment is set.
        /// </summary>
        SemanticInclusion _accessibilityInclusionForEnrollStatus = SemanticInclusion.Include;
        private readonly IMyStoreRepository _myStoreRepository;
        /// <summary>
        /// Holds the one-based CurrentItemIndex of the last tapped card, or -1 for none. No card
        /// index is -1, so -1 never matches a tap.
        /// </summary>
        private int _currentSelectedPunchCard = -1;
        /// <summary>
        /// Replaced on each successful load and handed unchanged to the previous-rewards page.
        /// </summary>
        private List<SpaClubPunch> _previousRewards;

        public GroomingPerkPunchCardPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper, IAccountServiceRepository accountServiceRepository, ISpaClubService spaClubService, IStaticDataRepository staticDataRepository, IPlatformService platformService, IMyStoreRepository myStoreRepository)
            : base(navigatingViewModelHelper)
        {
            Title = AppResources.GroomingText;

            _spaClubService = spaClubService;
            _staticDataRepository = staticDataRepository;
            _accountServiceRepository = accountServiceRepository;
            _platformService = platformService;
            _myStoreRepository = myStoreRepository;

            GroomingPerkPunchCardListItems = new ObservableRangeCollection<PunchCardItemDisplayModel>();
            Load = new AsyncCommand(LoadDataAsync);
            Retry = new AsyncCommand(LoadDataAsync);
            RefreshCommand = new AsyncCommand(RefreshAsync);
            FindOutWhyClickCommand = new AsyncCommand(FindOutWhyAsync);
            PunchCardClickCommand = new AsyncCommand<PunchCardItemDisplayModel>(PunchCardClickedAsync);
            HandleAppointmentCommand = new AsyncCommand<GroomingPerkPunchCardButtonActionType>(HandleAppointmentActionAsync);
            TermsAndConditionsClickCommand = new AsyncCommand(NavigateToTermsAndConditionsAsync);
            ShowPreviousRewardsCommand = new AsyncCommand(ShowPreviousAwardsAsync);
            EnrollCommand = new AsyncCommand(EnrollAsync);
            HideToolTipCommand = new Command(HideToolTip);
        }

        /// <summary>
        /// The two buttons' visibility, text and action type are copied directly from the service
        /// response in SetUpAppointmentButtons.
        /// </summary>
        public bool IsButton1Visible
        {
            get => _isButton1Visible;
            set => SetProperty(ref _isButton1Visible, value);
        }

        public bool IsButton2Visible
        {
            get => _isButton2Visible;
            set => SetProperty(ref _isButton2Visible, value);
        }

        public string Button1Text
        {
            get => _button1Text;
            set => SetProperty(ref _button1Text, value);
        }

        public string Button2Text
        {
            get => _button2Text;
            set => SetProperty(ref _button2Text, value);
        }

        public GroomingPerkPunchCardButtonActionType Button1Action
        {
            get => _button1Action;
            set => SetProperty(ref _button1Action, value);
        }

        public GroomingPerkPunchCardButtonActionType Button2Action
        {
            get => _button2Action;
            set => SetProperty(ref _button2Action, value);
        }

        public bool HasPreviousCoupons
        {
            get => _hasPreviousCoupons;
            set => SetProperty(ref _hasPreviousCoupons, value);
        }

        public string PreviousRewardsText
        {
            get => _previousRewardsText;
            set => SetProperty(ref _previousRewardsText, value);
        }

        public bool IsEnrolled
        {
            get => _isEnrolled;
            set
            {
                // SetProperty runs first, so the accessibility update reads the new enrolment
                // value.
                SetProperty(ref _isEnrolled, value);

                SetAccessibilityInclusionForEnrollStatus();
            }
        }

        public SemanticInclusion AccessibilityInclusionForEnrollStatus
        {
            get => _accessibilityInclusionForEnrollStatus;
            set => SetProperty(ref _accessibilityInclusionForEnrollStatus, value);

        }

        public ObservableRangeCollection<PunchCardItemDisplayModel> GroomingPerkPunchCardListItems { get; }
        public Xamarin.CommunityToolkit.ObjectModel.IAsyncCommand FindOutWhyClickCommand { get; }
        public Xamarin.CommunityToolkit.ObjectModel.IAsyncCommand<PunchCardItemDisplayModel> PunchCardClickCommand { get; }
        public Xamarin.CommunityToolkit.ObjectModel.IAsyncCommand<GroomingPerkPunchCardButtonActionType> HandleAppointmentCommand { get; }
        public Xamarin.CommunityToolkit.ObjectModel.IAsyncCommand TermsAndConditionsClickCommand { get; }
        public Xamarin.CommunityToolkit.ObjectModel.IAsyncCommand ShowPreviousRewardsCommand { get; }
        public Xamarin.CommunityToolkit.ObjectModel.IAsyncCommand EnrollCommand { get; }
        private StaticDataConfigFields ConfigFields { get; set; }
        public System.Windows.Input.ICommand HideToolTipCommand { get; }

        /// <summary>
        /// IsBusy covers only the first load and retries. Pull-to-refresh uses IsRefreshing instead
        /// through RefreshAsync.
        /// </summary>
        private async Task LoadDataAsync()
        {
            IsBusy = true;
            await LoadDataInternalAsync();
            IsBusy = false;
        }

        private async Task LoadDataInternalAsync()
        {
            try
            {
                // Returns early without touching any state when the last successful load is newer
                // than the configured number of seconds.
                var refreshRequired = NeedsToRefresh(TimeSpan.FromSeconds(Solvonix.Core.Entities.Implementations.Configuration.AppSettings.NeedsToRefreshTimeInSeconds));

                if (!refreshRequired)
                    return;

                // Check for auth after refresh time has passed, if user logged out go back to last page
                if (!IsUserLoggedIn)
                {
                    // Leaves the page when the user has signed out since the last load, rather
                    // than loading member data.
                    await GoBackAsync();
                    return;
                }

                LoadCompleted = false;
                var spaClubPunchesResponse = await _spaClubService.GetSpaClubPunches();

                IsEnrolled = spaClubPunchesResponse.Enrolled;

                SetUpAppointmentButtons(spaClubPunchesResponse);
                // Runs before the coupon fields are set, so the cards update even if the
                // previous-coupon data is missing.
                LoadPunchCardsAsync(spaClubPunchesResponse.Punches);

                HasPreviousCoupons = spaClubPunchesResponse?.PreviousCoupons?.Count > 0;
                _previousRewards = spaClubPunchesResponse?.PreviousCoupons;
                // When PreviousCoupons is null, the count interpolates as an empty string and the
                // text ends in "()"; HasPreviousCoupons is then false.
                PreviousRewardsText = $"{AppResources.PreviousRewardsAvailableText} ({spaClubPunchesResponse?.PreviousCoupons?.Count})";

                SetAccessibilityInclusionForEnrollStatus();

                ShowErrorScreen = false;
                LoadCompleted = true;
                // Set only on success. After an exception in the catch below, the timestamp is
                // unchanged, so a later load attempts the call again once the interval allows.
                LastRefreshTime = DateTime.UtcNow;
            }
            catch (Exception ex)
            {
                // Exceptions from the service, including those during the reload triggered by
                // enrolment, are handled here rather than by the caller.
                ErrorHappened(ex);
            }
        }

        private async Task RefreshAsync()
        {
            IsRefreshing = true;

            // DateTime.MinValue makes NeedsToRefresh pass, so a pull always reaches the service
            // unless the user has signed out.
            LastRefreshTime = DateTime.MinValue;
            await LoadDataInternalAsync();

            IsRefreshing = false;
        }

        private void LoadPunchCardsAsync(IList<SpaClubPunch> punchCards)
        {
            // ReplaceRange swaps the whole collection in one change. An empty sequence from
            // GetPunchCardMenuItemsList therefore leaves no cards.
            GroomingPerkPunchCardListItems.ReplaceRange(GetPunchCardMenuItemsList(punchCards));
        }

        private async Task EnrollAsync()
        {
            try
            {
                IsBusy = true;

                await _spaClubService.EnrollAsync();

                PostTracking("spa-club-enrollment");

                // trigger an api call on page appearing to get latest data
                LastRefreshTime = DateTime.MinValue;

                await LoadDataInternalAsync();
            }
            catch (Exception ex)
            {
                // API errors first show their server-supplied title and message. Every failure
                // then goes to LogExceptionAndConfirmAsync with EnrollAsync as the retry.
                if (ex is RestException restException)
                {
                    await DisplayMessage(restException.Title, restException.ApiErrorResponseMessage);
                }

                await LogExceptionAndConfirmAsync(ex: ex, retryCommand: EnrollAsync);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task FindOutWhyAsync()
        {
            HideToolTip();

            var transferdata = new PerkLearnMoreTransferData
            {
                RewardsPerkType = Solvonix.Core.Entities.Enums.PalsPerks.PerkType.SpaClub
            };
            // Opens the learn-more page preset to the spa-club perk type.
            await NavigationHelper.NavigateModalAsync<Shared.NotSeeingPurchasesPageViewModel>(Navigation, transferdata, false);
        }

        private async Task PunchCardClickedAsync(PunchCardItemDisplayModel punchCardMenuItem)
        {
            HideToolTip();

            // A null row or a row without its punch card does nothing beyond hiding tooltips.
            if (punchCardMenuItem.IsNull() || punchCardMenuItem.PunchCard.IsNull()) return;

            // A second tap on the same card clears the selection and returns without tracking. The
            // tooltip is already hidden above, so the tap toggles it off.
            if (_currentSelectedPunchCard == punchCardMenuItem.CurrentItemIndex)
            {
                _currentSelectedPunchCard = -1;
                return;
            }
            _currentSelectedPunchCard = punchCardMenuItem.CurrentItemIndex;

            var spaClubEventdict = new Dictionary<string, string>
            {
                {
                    "punched", punchCardMenuItem.PunchCard.IsPunched ? "Y" : "N"
                }
            };

            // Cards with a valid coupon are tracked as coupon taps; others are tracked as plain
            // punch taps. The "punched" flag is Y or N.
            var eventName = punchCardMenuItem.PunchCard.HasValidCoupon ? "spaclub-punch-coupon" : "spaclub-punch-click";

            PostTracking(eventName, spaClubEventdict);

            if (punchCardMenuItem.PunchCard.HasValidCoupon)
            {
                // Clears the selection before leaving, so tapping the same card after returning
                // opens the coupon again instead of toggling.
                _currentSelectedPunchCard = -1;
                await NavigationHelper.NavigateModalAsync<GroomingPerkCouponPageViewModel>(Navigation, punchCardMenuItem.PunchCard, false);
            }
            else if (punchCardMenuItem.PunchCard.HasToolTip)
            {
                ShowToolTip(punchCardMenuItem);
            }
        }

        private void ShowToolTip(PunchCardItemDisplayModel punchCardMenuItem)
        {
            punchCardMenuItem.ToolTipDisplayText = punchCardMenuItem.PunchCard.Tooltip;
            punchCardMenuItem.IsToolTipVisible = true;
            // Sets the text and visibility on the row, then announces the same tooltip text
            // through the platform accessibility service for screen-reader users.
            _platformService.AccessibilityAnnouncement(string.Format(AppResources.ToolTipAccessibilityText, punchCardMenuItem.PunchCard.Tooltip));
        }

        private async Task ShowPreviousAwardsAsync()
        {
            HideToolTip();
            // _previousRewards is null until a load with previous coupons succeeds. The target
            // page ignores a null transfer and shows an empty list.
            await NavigationHelper.NavigateModalAsync<GroomingPerkPreviousRewardsPageViewModel>(Navigation, _previousRewards, false);
        }

        private async Task NavigateToTermsAndConditionsAsync()
        {
            try
            {
                HideToolTip();
                IsBusy = true;
                var staticDataLinks = await _staticDataRepository.GetLinksAsync();
                // Uses the link whose id matches from static data. If that id is absent, it uses a
                // fixed fallback address.
                var termsAndConditionsUrl = staticDataLinks.FirstOrDefault(l => l.Id == "grooming-perk-terms")?.Url ?? "https://www.store.example/content/pet-services/terms-of-use/spa-club-terms-conditions.html";
                await OpenUrlAsync(termsAndConditionsUrl);
            }
            catch (Exception ex)
            {
                // Failures are only logged; no message is shown to the user.
                LogException(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task HandleAppointmentActionAsync(GroomingPerkPunchCardButtonActionType actionType)
        {
            HideToolTip();
            // Config fields are fetched on every tap and stored in ConfigFields, which both
            // helpers below read. The fetch must happen before the switch.
            ConfigFields = await _staticDataRepository.GetConfigFieldsAsync();
            switch (actionType)
            {
                case GroomingPerkPunchCardButtonActionType.MANAGE_GROOMING_APPOINTMENT:
                    await ManageGroomingAppointmentAsync();
                    break;
                // Any action type other than managing an appointment books one.
                default:
                    await BookGroomingAppointmentAsync();
                    break;
            }
        }

        private async Task ManageGroomingAppointmentAsync()
        {
            var bookGroomingEventDict = new Dictionary<string, string>
            {
                {"Came From", "Spa Club"},
                {"Link Name", ConfigFields.WcsManageGroomingUrl},
            };

            // Tracks the manage-grooming URL as the link name before opening it in the in-app web
            // page.
            PostTracking("manage-grooming-book", bookGroomingEventDict);

            var groomingPunchCardTransferData = new WebViewTransferData
            {
                Title = AppResources.GroomingText,
                WebUrl = ConfigFields.WcsManageGroomingUrl,
                WebType = Solvonix.Core.Entities.Enums.Shared.WebViewType.WcsManageGrooming
            };

            await NavigationHelper.NavigateModalAsync<Shared.SolvonixWebPageViewModel>(Navigation, groomingPunchCardTransferData, false);
        }

        private async Task BookGroomingAppointmentAsync()
        {
            var myStore = await _myStoreRepository.GetCachedMyStoreAsync();

            string webUrl;
            if (myStore is null)
            {
                // With no cached store, the configured booking URL is used as UriBuilder
                // normalises it.
                var groomingUri = new UriBuilder(ConfigFields.WcsGroomingUrl);
                webUrl = groomingUri.ToString();
            }
            else
            {
                var groomingUri = new UriBuilder(ConfigFields.WcsGroomingUrl);
                // Parses the existing query so its parameters are kept. For example, a config URL
                // with query "a=1" and store 123 ends with "a=1&store_number=123"; values are
                // URL-encoded by the collection's ToString.
                var groomingParams = HttpUtility.ParseQueryString(groomingUri.Query);
                groomingParams.Add("store_number", myStore.Id.ToString());
                groomingUri.Query = groomingParams.ToString();

                webUrl = groomingUri.ToString();
            }

            var bookGroomingTransferData = new WebViewTransferData
            {
                Title = AppResources.BookAGroomingAppointmentText,
                WebUrl = webUrl,
                WebType = Solvonix.Core.Entities.Enums.Shared.WebViewType.WcsGrooming
            };

            // The tracked link name is the final URL, including any store number, and the
            // enrolment flag is sent as Y or N.
            var bookGroomingEventDict = new Dictionary<string, string>
            {
                {"Navigation", "Services>Grooming>Spa Club"},
                {"Page Category", "Services"},
                {"Enrolled", IsEnrolled ? "Y" : "N"},
                {"Link Name", webUrl},
            };

            PostTracking("grooming-book-clicked", bookGroomingEventDict);
            await NavigationHelper.NavigateModalAsync<Shared.SolvonixWebPageViewModel>(Navigation, bookGroomingTransferData, false);
        }

        private void HideToolTip()
        {
            // Clears the flag on every row, so at most one tooltip is visible after ShowToolTip.
            GroomingPerkPunchCardListItems.ForEach(card => card.IsToolTipVisible = false);
        }

        private IEnumerable<PunchCardItemDisplayModel> GetPunchCardMenuItemsList(IList<SpaClubPunch> punchCards)
        {
            // Returns an empty sequence for an empty or missing list, so ReplaceRange clears the cards.
            if (punchCards.IsNull() || punchCards.Count == 0) return Enumerable.Empty<PunchCardItemDisplayModel>();

            // Indices are one-based. With three cards, CurrentItemIndex is 1, 2 and 3,
            // TotalListItems is 3, and automation ids end in 1, 2 and 3. The lazy Select runs when
            // ReplaceRange enumerates it.
            var punchCardsList = punchCards.Select(card => new PunchCardItemDisplayModel
            {
                PunchCard = card,
                ImageUrl = card.ImageUrl,
                IsPunched = card.IsPunched,
                CurrentItemIndex = punchCards.IndexOf(card) + 1,
                TotalListItems = punchCards.Count,
                CellAutomationId = $"{AppResources.Cell}{punchCards.IndexOf(card) + 1}"
            });
            return punchCardsList;
        }

        private void SetAccessibilityInclusionForEnrollStatus()
        {
            // Posted to the main thread, so the property changes after this method returns.
            // Enrolled members include the section for accessibility; otherwise it and its
            // children are excluded.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                AccessibilityInclusionForEnrollStatus = IsEnrolled ? SemanticInclusion.Include : SemanticInclusion.ExcludeWithChildren;
            });
        }

        private void SetUpAppointmentButtons(SpaClubResponse spaClubPunchesResponse)
        {
            IsButton1Visible = spaClubPunchesResponse.Button1Displayed;
            Button1Text = spaClubPunchesResponse.Button1Text;
            Button1Action = spaClubPunchesResponse.Button1ActionType;

            IsButton2Visible = spaClubPunchesResponse.Button2Displayed;
            Button2Text = spaClubPunchesResponse.Button2Text;
            Button2Action = spaClubPunchesResponse.Button2ActionType;
        }

        public override Task ReceiveBroadcastMessageAsync(string message)
        {
            // Only the authentication message is handled; it forces the next load past the refresh
            // check. Other messages are ignored.
            if (message == "AuthenticationStatusChanged")
            {
                LastRefreshTime = DateTime.MinValue;
            }

            return Task.CompletedTask;
        }

        protected override Task ClearModelData()
        {
            return Task.CompletedTask;
        }
    }
}
