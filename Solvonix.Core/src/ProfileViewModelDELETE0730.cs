/*
 * Builds the account tab's list of cells, choosing a guest layout or a signed-in layout depending
 * on whether AccountService reports a logged-in user. RefreshViewAsync is the central path:
 * ViewAppearing, ReloadDataAsync, the static-link callback and most message handlers call it. It
 * clears ListItems, then either fetches the user through GetFromApi and hands it to
 * ReloadLoggedInUserItems, or falls back to ReloadGuestUserItems when signed out or when a session
 * error forces a logout. Row taps go through ItemSelectedAsync, which runs a cell's
 * SelectionAction. Deep links arrive through NavigateToVM or the static InboxMsgId, which is
 * consumed once before navigating to the inbox.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Commands;
using Solvonix.Core.Resources;
using Solvonix.Core.Resources.Localization;
using Solvonix.SAL;
using Solvonix.DataObjects;
using Polly.Retry;
using Xamarin.CommunityToolkit.Extensions;

namespace Solvonix.Core
{


    /// <summary>
    /// List view model for the account tab; ListItems, inherited from the base class, is replaced
    /// with a new collection on every rebuild rather than edited in place.
    /// </summary>
    public class ProfileViewModelDELETE0730 : BaseListViewModel
    {
        /// <summary>
        /// Dialed by CallStore; the number shown in GetCustomerServiceCell and its accessibility
        /// text are separate literals, so changing this does not change what the row displays.
        /// </summary>
        private const string PHONE_NUMBER = "8005550100";

        /// <summary>
        /// Invoked with this view model's type to pop back to the tab root before deep-link
        /// navigation; the null-conditional call in NavigateToVMAsync means nothing happens when it
        /// is unset.
        /// </summary>
        private Action<Type> _navigateToTabRootViewDelegate;
        /// <summary>
        /// Stays null until OnStaticDataLoad runs, and while null GetLinkFromStaticData returns the
        /// built-in defaults.
        /// </summary>
        private List<StaticDataObject> _staticDataLinks;
        /// <summary>
        /// Last user fetched by RefreshViewAsync; NavigateToPalsRewards reuses it and fetches again
        /// only when it is null.
        /// </summary>
        private User _userInfo;
        private IPlatformService _platformService;
        /// <summary>
        /// Read once in the constructor from the platform service's device info.
        /// </summary>
        private readonly Platform DevicePlatform;

        private IMvxCommand _partnerLogin;
        /// <summary>
        /// Each command is created on first read with ??= and then cached, so bindings always get
        /// the same instance.
        /// </summary>
        public IMvxCommand PartnerLoginCommand => _partnerLogin ??= new MvxAsyncCommand(DoPartnerLoginAsync);


        private IMvxCommand _createAccountCommand;
        public IMvxCommand CreateAccountCommand => _createAccountCommand ??= new MvxAsyncCommand(DoCreateAccount);


        private IMvxCommand _viewCartCommand;
        public IMvxCommand ViewCartCommand => _viewCartCommand ??= new MvxAsyncCommand(DoViewCart);

        public IMvxCommand _orderSelectedCommand;
        /// <summary>
        /// Receives the tapped PurchasedItemSimple as the command parameter and passes it to
        /// DoSelectOrderSummary.
        /// </summary>
        public IMvxCommand OrderSelectedCommand => _orderSelectedCommand ??= new MvxAsyncCommand<PurchasedItemSimple>(DoSelectOrderSummary);

        public IMvxCommand _orderMenuSelectedCommand;
        /// <summary>
        /// A synchronous MvxCommand, unlike the async commands around it.
        /// </summary>
        public IMvxCommand OrderMenuSelectedCommand => _orderMenuSelectedCommand ??= new MvxCommand<PurchasedItemSimple>(DoSelectOrderMenu);

        public IMvxCommand _petSelectedCommand;
        /// <summary>
        /// Handed to ProfileSummaryCellViewModel, so pet taps inside the summary cell reach
        /// DoSelectPetAsync.
        /// </summary>
        public IMvxCommand PetSelectedCommand => _petSelectedCommand ??= new MvxAsyncCommand<Pet>(DoSelectPetAsync);

        public IMvxCommand _cancelCommand;
        public IMvxCommand CancelCommand => _cancelCommand ??= new MvxAsyncCommand(DoCancel);

        public IMvxCommand _editCommand;
        public IMvxCommand EditCommand => _editCommand ??= new MvxAsyncCommand(DoEditProfile);

        public IMvxCommand _inboxCommand;
        public IMvxCommand InboxCommand => _inboxCommand ??= new MvxAsyncCommand(DoShowInboxAsync);

        private bool _isSigninCreateAccountVisible;
        /// <summary>
        /// Set by RefreshViewAsync to the opposite of AccountService.IsUserLoggedIn on every
        /// refresh.
        /// </summary>
        public bool IsSigninCreateAccountVisible
        {
            get => _isSigninCreateAccountVisible;
            set => SetProperty(ref _isSigninCreateAccountVisible, value);
        }

        private bool _solvonixPartnerLinkAvailable;
        /// <summary>
        /// Decides whether ReloadLoggedInUserItems appends the partner cell, so both callers set it
        /// before rebuilding the list.
        /// </summary>
        public bool SolvonixPartnerLinkAvailable
        {
            get => _solvonixPartnerLinkAvailable;
            set => SetProperty(ref _solvonixPartnerLinkAvailable, value);
        }

        private int _unreadInboxMessageBadgeCount;
        /// <summary>
        /// The getter reads Airship's message-center unread count live and ignores the backing
        /// field; the setter only stores a value and raises the change notification.
        /// </summary>
        public int UnreadInboxMessageBadgeCount
        {
            get => ElnoNix.NETStandard.Airship.Instance.MessageCenterUnreadCount;
            set => SetProperty(ref _unreadInboxMessageBadgeCount, value);
        }

        private bool _IsPalsInfoAvailable;
        /// <summary>
        /// Gates the Pals Rewards row and is passed to the summary cell; RefreshViewAsync resets it
        /// to false first and again on every forced logout.
        /// </summary>
        public bool IsPalsInfoAvailable
        {
            get => _IsPalsInfoAvailable;
            set => SetProperty(ref _IsPalsInfoAvailable, value);
        }


        private bool _updateInboxBadgeCount;
        /// <summary>
        /// The value itself carries no meaning: OnUnreadMessageCountRefreshed flips it on each
        /// message, so every flip is a property change the view can react to by re-reading the
        /// badge count.
        /// </summary>
        public bool UpdateInboxBadgeCount
        {
            get => _updateInboxBadgeCount;

            set => SetProperty(ref _updateInboxBadgeCount, value);
        }

        private string _viewTitle;
        /// <summary>
        /// The setter bypasses SetProperty, so assigning a title raises no change notification; the
        /// constructor sets it once.
        /// </summary>
        public override string ViewTitle
        {
            get => _viewTitle;
            set => _viewTitle = value;
        }


        private static string _inboxMsgId;
        /// <summary>
        /// Static, so an id stored before any instance exists is shared by all instances until the
        /// constructor or NavigateToInboxWithParamter consumes it.
        /// </summary>
        public static string InboxMsgId
        {
            get => _inboxMsgId;
            set => _inboxMsgId = value;
        }

        /// <summary>
        /// Overrides the base retry policy with RequestPolicyHelper.Retry(3), evaluated on every
        /// read of Policy.
        /// </summary>
        protected override AsyncRetryPolicy Policy => RequestPolicyHelper.Retry(3);

        /// <summary>
        /// Subscriptions are registered before any other setup; only the unread-count subscription
        /// passes the extra true argument.
        /// </summary>
        public ProfileViewModelDELETE0730(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = "Account";
            SubscribeForMessage<UserChangedMessage>(i => HandleUserProfileChanged(i));
            SubscribeForMessage<AuthenticatedStatusChanged>(i => HandleAuthChanged(i));
            SubscribeForMessage<MyPetListNeedsRefresh>(i => HandleAnyPetChange(i));
            SubscribeForMessage<AddressUpdatedMessage>((clearMsg) => HandlePalsAddressChange(clearMsg));
            SubscribeForMessage<MyStoreStoreMessage>((msg) => HandleStoreChanged(msg));
            SubscribeForMessage<PartnerSignedInMessage>((msg) => HandlePartnerSignedIn(msg));
            SubscribeForMessage<InboxUnreadCountChangedMessage>((msg) => OnUnreadMessageCountRefreshed(msg), true);

            _platformService = aggregatedServices.PlatformService;
            DevicePlatform = _platformService.GetDeviceInfo().Platform;

            // A pending inbox id triggers navigation from the constructor; the returned task is
            // not awaited, so construction completes first.
            if (!string.IsNullOrEmpty(InboxMsgId))
            {
                NavigateToInboxWithParamter(InboxMsgId);
            }
        }

        /// <summary>
        /// async void because it serves as a message handler; the try/catch keeps exceptions from
        /// escaping, since no caller can observe them. The message argument is never read, which
        /// lets ViewAppearing pass null.
        /// </summary>
        private async void HandlePartnerSignedIn(PartnerSignedInMessage obj)
        {
            if (Settings.UserHasLoggedIn)
            {
                try
                {
                    var user = await AccountService.GetUserAccountAsync(true, true);
                    // A missing user leaves the list as it is.
                    if (user == null)
                    {
                        return;
                    }
                    // Set before rebuilding so ReloadLoggedInUserItems adds or omits the partner
                    // cell. IsPalsInfoAvailable is not re-read here, so the rebuilt list keeps
                    // whatever value the last RefreshViewAsync left.
                    SolvonixPartnerLinkAvailable = user.PartnerLoginLinkAvailable;

                    await ReloadLoggedInUserItems(user);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "HandlePartnerSignedIn");
                }
            }
        }

        /// <summary>
        /// Rebuilds the list so the My Store row picks up the new display name and target; the
        /// returned task is discarded.
        /// </summary>
        private void HandleStoreChanged(MyStoreStoreMessage obj)
        {
            RefreshViewAsync();
        }

        /// <summary>
        /// The first list is built once OnStaticDataLoad runs or another refresh trigger fires; if
        /// SolvonixStaticDataService is null, no links are loaded and the link cells keep their
        /// default titles and URLs.
        /// </summary>
        public override async void Start()
        {
            base.Start();

            try
            {
                // Not awaited, so the catch only covers exceptions raised synchronously while
                // starting the call.
                SolvonixStaticDataService?.GetLinksAsync(OnStaticDataLoad);
            }
            catch (Exception ex)
            {
                if (Mvx.IoCProvider != null)
                {
                    // TryResolve leaves logger null when no ILogger is registered, hence the
                    // null-conditional call below. The "ExceptionMessage" entry holds
                    // ex.StackTrace.
                    Mvx.IoCProvider.TryResolve(out ILogger logger);

                    var logProperties = new Dictionary<string, string>()
                    {
                        {"file_name", nameof(ProfileViewModel)},
                        {"method_name", nameof(Start)},
                        {"ExceptionMessage", ex.StackTrace}
                    };

                    logger?.Error(ex, logProperties);
                }
            }
        }

        public override void Dispose()
        {

        }

        private void OnStaticDataLoad(List<StaticDataObject> links)
        {
            // ToList copies the incoming list, so later changes to the caller's list do not reach
            // this view model; a null list stays null and the defaults apply.
            _staticDataLinks = links?.ToList();
            RefreshViewAsync();
        }

        protected override async Task ReloadDataAsync()
        {
            await base.ReloadDataAsync();

            // showLoading: false is forwarded to GetFromApi, so this path does not request the
            // loading indicator that other refreshes ask for by default.
            await RefreshViewAsync(showLoading: false);
        }

        private async Task RefreshViewAsync(bool showLoading = true)
        {
            EventTimingService.StartTimingEvent("Profile View Model Load");

            IsSigninCreateAccountVisible = !AccountService.IsUserLoggedIn;
            // Emptying ListItems first means the view shows an empty list until one of the Reload
            // methods assigns the new collection.
            ListItems = new MvvmCross.ViewModels.MvxObservableCollection<BaseCellViewModel>();
            IsPalsInfoAvailable = false;

            if (AccountService.IsUserLoggedIn)
            {
                // GetFromApi receives the work, a retry delegate that re-runs this whole method
                // with the same showLoading, the showLoading flag, and two more arguments.
                await GetFromApi(async () =>
                {
                    try
                    {
                        User user = await AccountService.GetUserAccountAsync();
                        _userInfo = user;

                        // The ?. checks turn a null user into false for both flags.
                        // ReloadLoggedInUserItems then reads userInfo's members directly, so a
                        // null user ends in the general catch below, which logs out.
                        SolvonixPartnerLinkAvailable = _userInfo?.PartnerLoginLinkAvailable == true;
                        // Must be set before ReloadLoggedInUserItems runs, because that method
                        // reads it to decide on the rewards row.
                        IsPalsInfoAvailable = _userInfo?.IsLoyaltyCardValid == true;

                        await ReloadLoggedInUserItems(_userInfo);
                    }
                    catch (Solvonix.SAL.InvalidSessionCredentialsException ex)
                    {
                        await UserDialogs.AlertAsync("Your session has expired. Please log back in under the account tab.", "Ruh Roh", "Ok");
                        await AccountService.LogoutAsync();
                        IsPalsInfoAvailable = false;
                        ReloadGuestUserItems();
                        Logger.Error(ex, "RefreshViewAsync: InvalidSessionCredentials");
                    }
                    catch (Solvonix.SAL.TokenRefreshRequiredException ex)
                    {
                        await UserDialogs.AlertAsync("Your session has expired. Please log back in under the account tab.", "Ruh Roh", "Ok");
                        await AccountService.LogoutAsync();
                        IsPalsInfoAvailable = false;
                        ReloadGuestUserItems();
                        Logger.Error(ex, "RefreshViewAsync: TokenRefreshRequiredException");
                    }
                    catch (Solvonix.SAL.InvalidThirdPartySignInTokenException ex)
                    {
                        await UserDialogs.AlertAsync(ex.Message, "Error");
                        await AccountService.LogoutAsync();
                        IsPalsInfoAvailable = false;
                        ReloadGuestUserItems();
                        Logger.Error(ex, "RefreshViewAsync: InvalidThirdPartySignInTokenException");
                    }
                    catch (Solvonix.SAL.MaintenanceException ex)
                    {
                        await UserDialogs.AlertAsync(ex.MaintenanceMessage, ex.Title, okText: "try again");
                        Logger.Error(ex, "RefreshViewAsync: NetworkException");
                    }
                    catch (Solvonix.SAL.NetworkException ex)
                    {
                        await UserDialogs.AlertAsync("Something went wrong. Please try again", "Ruh Roh", okText: "try again");
                        Logger.Error(ex, "RefreshViewAsync: NetworkException");
                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ExceptionTag.Authorization, ex, $"{nameof(ProfileViewModel)}.{nameof(RefreshViewAsync)}");
                        await AccountService.LogoutAsync();
                        IsPalsInfoAvailable = false;
                        ReloadGuestUserItems();
                    }

                    EventTimingService.StopTimingEvent("Profile View Model Load");
                }, () => RefreshViewAsync(showLoading: showLoading), showLoading, "", true);
            }
            else
            {
                ReloadGuestUserItems();
            }

            // Reached on both paths; on the signed-in path the event was already stopped once
            // inside the lambda.
            EventTimingService.StopTimingEvent("Profile View Model Load");
        }

        /// <summary>
        /// Tapping runs CallStore; the AccessibilityText gives screen readers the hours, the number
        /// and a call hint in one string.
        /// </summary>
        private IconDetailNavigationCellViewModel GetCustomerServiceCell()
        {
            return new IconDetailNavigationCellViewModel("4am to 10pm PST, 7 days a week", "(800) 555-0100", ImageStrings.ic_phone, false, CallStore, "profile-call-customer-service")
            {
                AccessibilityText = "4am to 10pm PST, 7 days a week. (800) 555-0100. Double tap to call",
            };
        }

        private IconDetailNavigationCellViewModel GetLegalHelpCell()
        {
            // Uses the type-based overload, so the row targets HelpViewXFViewModel instead of
            // running a delegate.
            return new IconDetailNavigationCellViewModel("Legal Information", string.Empty, ImageStrings.ic_info, customSelectionHandler: true, selectionAction: true, typeof(HelpViewXFViewModel), null, "profile-legal-help");
        }

        /// <summary>
        /// Matches the id case-insensitively and takes the first match, so duplicates after it are
        /// ignored. For example, an entry with id "PROMO-TERMS" satisfies "promo-terms". When the
        /// list is null or has no match, a new object carries the given defaults.
        /// </summary>
        private StaticDataObject GetLinkFromStaticData(string linkId, string defaultTitle, string defaultUrl)
        {
            var link = _staticDataLinks?.FirstOrDefault(l => string.Equals(l.Id, linkId, StringComparison.OrdinalIgnoreCase)) ?? new StaticDataObject
            {
                Id = linkId,
                Text = defaultTitle,
                Url = defaultUrl
            };

            return link;
        }

        private IconDetailNavigationCellViewModel GetPromoTermsCell()
        {
            var linkInfo = GetLinkFromStaticData("promo-terms", "Promotion Terms", "https://www.shop.example/shop/en/store/s/app-terms?channel=mobile");
            // new Uri throws UriFormatException on a malformed absolute URL, and this runs while
            // the list is being built, not when the row is tapped.
            var uri = new Uri(linkInfo.Url.ToString());

            // The task from Browser.OpenAsync is discarded; the page opens in the platform's
            // preferred browser mode.
            Action action = () => { Xamarin.Essentials.Browser.OpenAsync(uri, Xamarin.Essentials.BrowserLaunchMode.SystemPreferred); };

            // selectionAction is a delegate here, so ItemSelectedAsync invokes it on tap.
            var promoTermsVm = new IconDetailNavigationCellViewModel(linkInfo.Text, string.Empty, ImageStrings.ic_info, customSelectionHandler: true, selectionAction: action);

            return promoTermsVm;
        }


        private IconDetailNavigationCellViewModel GetDCMCell()
        {
            // Same pattern as GetPromoTermsCell: a static-data link with a default fallback,
            // opened in the browser on tap.
            var linkInfo = GetLinkFromStaticData("about-dcm", "About DCM", "https://www.shop.example/shop/en/store/m/aboutdcm?channel=mobile");
            var uri = new Uri(linkInfo.Url.ToString());

            Action action = () => { Xamarin.Essentials.Browser.OpenAsync(uri, Xamarin.Essentials.BrowserLaunchMode.SystemPreferred); };

            var aboutDCMVm = new IconDetailNavigationCellViewModel(linkInfo.Text, string.Empty, ImageStrings.ic_info, customSelectionHandler: true, selectionAction: action);

            return aboutDCMVm;
        }

        private void ReloadGuestUserItems()
        {
            var items = new List<BaseCellViewModel>();

            // The guest cell gets DoSignIn as its callback; the rows below also appear at the end
            // of the signed-in list.
            items.Add(new GuestProfileCellViewModel(() => DoSignIn()));
            items.Add(new ItemsHeaderViewModel(strings.customer_service.ToTitleCase(), Colors.SolvonixNewCharcoal));
            items.Add(GetCustomerServiceCell());

            items.Add(GetPromoTermsCell());
            items.Add(GetDCMCell());
            items.Add(GetLegalHelpCell());

            // Building a plain list first and wrapping it once gives the view a single replacement
            // instead of one update per Add.
            ListItems = new MvvmCross.ViewModels.MvxObservableCollection<BaseCellViewModel>(items);
        }

        protected override Task DoSignIn()
        {
            // LoginSource.TabShowAccount tells the login flow it was opened from this tab.
            return NavigationService.Navigate<LoginParameter>(typeof(LoginViewModel), new LoginParameter(null, LoginSource.TabShowAccount));
        }

        private async Task ReloadLoggedInUserItems(User userInfo)
        {
            var items = new MvvmCross.ViewModels.MvxObservableCollection<BaseCellViewModel>();


            // Reads the platform again through PlatformService on each rebuild rather than using
            // the DevicePlatform field.
            bool isIos = PlatformService.GetDeviceInfo().Platform == Platform.iOS;
            // The first billing address flagged IsPalsAddress supplies the Address Book subtitle;
            // with no addresses or no flagged one, the subtitle is empty.
            Address palsAddress = userInfo.ListOfBillingAddresses?.FirstOrDefault(p => p.IsPalsAddress);

            var primaryCard = userInfo.PrimaryCardId;
            // With a primary card whose Mask is "x1234", the Wallet subtitle becomes "x1234 - "
            // followed by strings.Primary_Billing; with no primary card it is empty.
            string primaryCardAddress = primaryCard != null ? userInfo.PrimaryCardId?.Mask + " - " + strings.Primary_Billing : string.Empty;

            // An address with Street1 "12 Main St" gives "12 Main St - " followed by
            // strings.default_shipping.
            string defaultAddressText = palsAddress != null ? palsAddress?.Street1 + " - " + strings.default_shipping : string.Empty;

            // Awaited before any row is added, so a failure here leaves ListItems untouched and
            // propagates to the caller's catch.
            var storeDisplayName = await EngagementService.GetMyStoreDisplayNameAsync();

            // The summary cell always comes first and reads IsPalsInfoAvailable as it stands when
            // this method runs.
            items.Add(new ProfileSummaryCellViewModel(userInfo, IsPalsInfoAvailable, PetSelectedCommand));

            items.Add(new IconDetailNavigationCellViewModel(strings.Orders.ToTitleCase(), strings.View_your_order_history, ImageStrings.ic_orders, customSelectionHandler: true, selectionAction: true, typeof(OrderHistoryListViewModel), trackingViewTag: "profile-orders"));
            items.Add(new IconDetailNavigationCellViewModel(strings.Buy_Again.ToTitleCase(), string.Empty, ImageStrings.ic_buy_again, customSelectionHandler: true, selectionAction: true, typeof(BuyAgainViewXFViewModel), trackingViewTag: "profile-buy-again"));
            items.Add(new IconDetailNavigationCellViewModel(strings.Repeat_delivery.ToTitleCase(), string.Empty, ImageStrings.ic_rd_account, customSelectionHandler: true, selectionAction: true, typeof(RepeatDeliveryViewModel), trackingViewTag: "profile-repeat-delivery"));

            // The rewards row appears only when the loyalty card was reported valid on the last
            // refresh.
            if (IsPalsInfoAvailable)
            {
                items.Add(new IconDetailNavigationCellViewModel(strings.Pals_Rewards.ToTitleCase(), string.Empty, ImageStrings.ic_pals_rewards, customSelectionHandler: true, selectionAction: true, typeof(PalsRewardOfferListViewModel), trackingViewTag: "profile-palsrewards"));
            }

            items.Add(new IconDetailNavigationCellViewModel(strings.Vital_Care.ToTitleCase(), string.Empty, ImageStrings.ic_vital_care, customSelectionHandler: true, selectionAction: true, typeof(MembershipWebViewViewModel), trackingViewTag: "vital-care"));

            // With no saved store, the row opens StoreLocatorViewModel with null parameters; with
            // one, it opens StoreDetailViewModel for that store with ChangeStoreVisible set.
            Type tabViewPresentationType = Settings.SavedStore is null ? typeof(StoreLocatorViewModel) : typeof(StoreDetailViewModel);
            var tabViewParams = Settings.SavedStore is null ? null : new StoreDetailParameter { Store = Settings.SavedStore, ChangeStoreVisible = true };

            items.Add(new IconDetailNavigationCellViewModel(strings.MY_STORE.ToTitleCase(), storeDisplayName, ImageStrings.ic_store_pin_navy, customSelectionHandler: true, selectionAction: true,
                                                            tabViewPresentationType, tabViewParams, trackingViewTag: "profile-my-store"));
            // Grooming switches tabs through GoToGroomingTab instead of pushing a view;
            // AdditionalParams attaches the "Came From" value to this row.
            items.Add(new IconDetailNavigationCellViewModel("Grooming", string.Empty, ImageStrings.ic_grooming, customSelectionHandler: true,
                                                            selectionAction: () => GoToGroomingTab(userInfo), trackingViewTag: "tab-grooming")
            {
                AdditionalParams = new Dictionary<string, string>
                {
                    { "Came From", "User Profile" }
                }
            });

            items.Add(new IconDetailNavigationCellViewModel(strings.my_vet.ToTitleCase(), string.Empty, ImageStrings.ic_my_vet, customSelectionHandler: true, selectionAction: true,
                                                            typeof(VetListViewModel), new VetListParameter() { Mode = VetListViewModelMode.Editing }, trackingViewTag: "profile-my-vet"));
            items.Add(new IconDetailNavigationCellViewModel(strings.Wallet.ToTitleCase(), primaryCardAddress, ImageStrings.ic_wallet, customSelectionHandler: true, selectionAction: true,
                                                      typeof(WalletListViewXFViewModel), new WalletParameter { ListType = WalletListType.Edit, EntryPoint = WalletEntryPoint.UserProfile }, trackingViewTag: "profile-wallet"));
            items.Add(new IconDetailNavigationCellViewModel(strings.Address_Book.ToTitleCase(), defaultAddressText, ImageStrings.ic_address_book, customSelectionHandler: true, selectionAction: true,
                                                                typeof(AddressBookListViewXFViewModel), new AddressBookListViewModelParameter { Mode = AddressBookListViewModelMode.Editing }, trackingViewTag: "profile-addressbook"));
            items.Add(new IconDetailNavigationCellViewModel(strings.communication_preferences.ToTitleCase(), strings.Opt_in_or_out_of_Solvonix_communications, ImageStrings.ic_comm_prefs, customSelectionHandler: true, selectionAction: true,
                                                            typeof(CommunicationPreferencesXFViewModel), trackingViewTag: "profile-communication"));

            items.Add(new ItemsHeaderViewModel(strings.customer_service.ToTitleCase(), Colors.SolvonixNewCharcoal));
            items.Add(GetCustomerServiceCell());
            items.Add(GetPromoTermsCell());
            items.Add(GetDCMCell());
            items.Add(GetLegalHelpCell());

            // The sign-out row is set off by a 20-unit spacer on iOS and by a header holding a
            // single space on other platforms.
            if (isIos)
            {
                items.Add(new VerticalSpaceCellViewModel(20, Colors.Blue));
            }
            else
            {
                items.Add(new ItemsHeaderViewModel(" ", Colors.SolvonixNewCharcoal));
            }

            // customSelectionHandler is false for this row, and its delegate asks for confirmation
            // before signing out.
            items.Add(new IconDetailNavigationCellViewModel(strings.Sign_Out.ToTitleCase(), string.Empty, ImageStrings.ic_sign_out, customSelectionHandler: false, selectionAction: async () =>
            {
                await ConfirmSignOut();
            }, trackingViewTag: "profile-signout"));

            // The partner cell goes last; on iOS it gets a 10-unit spacer on each side.
            if (SolvonixPartnerLinkAvailable)
            {
                if (isIos)
                {
                    items.Add(new VerticalSpaceCellViewModel(10, Colors.SolvonixNewChalk));
                }
                items.Add(new SolvonixPartnerCellViewModel(PartnerLoginCommand));
                if (isIos)
                {
                    items.Add(new VerticalSpaceCellViewModel(10, Colors.SolvonixNewChalk));
                }
            }

            // ListItems is assigned once, after every row is in place.
            ListItems = items;
        }

        /// <summary>
        /// The userInfo argument is not used; the tab change asks ServicesViewModel to select its
        /// Grooming tile.
        /// </summary>
        private Task GoToGroomingTab(User userInfo)
        {
            return NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ServicesViewModel), new ServicesParameter() { TileToSelect = ServicesParameter.Tile.Grooming }));
        }

        /// <summary>
        /// These handlers discard the task from RefreshViewAsync, while HandleAuthChanged awaits it
        /// inside async void.
        /// </summary>
        private void HandleAnyPetChange(MyPetListNeedsRefresh msg)
        {
            RefreshViewAsync();
        }

        private void HandleUserProfileChanged(UserChangedMessage obj)
        {
            RefreshViewAsync();
        }

        private void HandlePalsAddressChange(AddressUpdatedMessage msg)
        {
            RefreshViewAsync();
        }

        private async void HandleAuthChanged(AuthenticatedStatusChanged msg)
        {
            await RefreshViewAsync();
        }

        public override bool HandleSelection => true;


        private Task DoCreateAccount()
        {
            return NavigationService.Navigate<UserRequestViewModel, UserRegistrationParameter>(new UserRegistrationParameter());
        }

        private Task DoViewCart()
        {
            return NavigationService.Navigate<CartViewModel>();
        }

        private Task DoSelectOrderSummary(PurchasedItemSimple order)
        {
            // The order id is passed as a string built from ItemId; a null order would throw
            // before navigation.
            return NavigationService.Navigate<OrderDetailViewModel, OrderSimple>(new OrderSimple() { OrderId = order.ItemId.ToString() });
        }

        private void DoSelectOrderMenu(PurchasedItemSimple order)
        {
        }

        /// <summary>
        /// Fetches the pet by id before navigating, so the detail view gets the service's copy
        /// instead of the tapped object; the retry delegate repeats the whole step with the same
        /// argument.
        /// </summary>
        private Task DoSelectPetAsync(Pet arg)
        {
            return GetFromApi(async () =>
            {
                var pet = await AccountService.GetPetAsync(arg.Id);
                await NavigationService.Navigate<PetParameter>(typeof(PetDetailViewModel), new PetParameter { Pet = pet });
            }, () => DoSelectPetAsync(arg));
        }

        private Task DoCancel()
        {
            // A hint with null type and parameter; its effect depends on the presentation handling
            // of ChangeTabPresentationHint.
            return NavigationService.ChangePresentation(new ChangeTabPresentationHint(null, null));
        }

        private Task DoEditProfile()
        {
            return NavigationService.Navigate<EditProfileViewModel>();
        }

        /// <summary>
        /// Only IconDetailNavigationCellViewModel rows with a SelectionAction run an action, and it
        /// is invoked without being awaited. The base handling runs for every item either way.
        /// </summary>
        public override Task ItemSelectedAsync(BaseCellViewModel item)
        {
            var selectedRow = item as IconDetailNavigationCellViewModel;
            if (selectedRow != null && selectedRow.SelectionAction != null)
            {
                selectedRow.SelectionAction.Invoke();
            }

            return base.ItemSelectedAsync(item);
        }

        /// <summary>
        /// Logs out only when the user confirms; this method does not rebuild the list itself.
        /// </summary>
        private async Task ConfirmSignOut()
        {
            if (await UserDialogs.ConfirmAsync(strings.Confim_Sign_Out_Message, strings.Sign_Out_of_Solvonix, strings.Sign_Out, strings.cancel_text))
            {
                await GetFromApi(async () =>
                {
                    await AccountService.LogoutAsync();
                });
            }
        }

        private Task DoPartnerLoginAsync()
        {
            return NavigationService.Navigate<SolvonixPartnerLoginViewModel, SolvonixPartnerLoginParameter>(new SolvonixPartnerLoginParameter(PartnerLoginSource.AccountProfile));
        }

        private void CallStore()
        {
            // The task from CallPhoneNumberAsync is discarded, so a failure to dial is not seen
            // here.
            _ = PlatformService.CallPhoneNumberAsync(PHONE_NUMBER);
        }

        /// <summary>
        /// Fetches the user only when none is cached. If the fetch yields no user, no tracking
        /// event is sent and no navigation happens; otherwise tracking is posted before navigating.
        /// </summary>
        private async Task NavigateToPalsRewards()
        {
            if (_userInfo == null)
            {
                await GetFromApi(async () =>
                {
                    _userInfo = await AccountService.GetUserAccountAsync();
                });
            }

            if (_userInfo != null)
            {
                Dictionary<string, string> properties = new Dictionary<string, string>
                {
                    {"Came From", "Account"}
                };

                await TrackingService.PostTrackingEventAsync("pals-rewards", properties);

                await NavigationService.Navigate<PalsRewardOfferListViewModel>();
            }
        }

        private Task NavigateToHelpViewModel()
        {
            return NavigationService.Navigate<HelpViewXFViewModel>();
        }

        private Task NavigateToRepeatDelivery()
        {
            return NavigationService.Navigate<RepeatDeliveryViewModel>();
        }

        private async Task NavigateToVitalCare()
        {
            // Waits 400 ms before navigating, the same delay NavigateToInboxWithParamter uses.
            await Task.Delay(400);
            await NavigationService.Navigate<MembershipWebViewViewModel>();
        }

        /// <summary>
        /// For Target.None nothing happens besides toggling IsBusy. Signed-in users are sent to any
        /// listed target; signed-out users only to the inbox. For example, a signed-out PalsRewards
        /// request pops to the root (if the delegate is set) and stops there.
        /// </summary>
        private async Task NavigateToVMAsync(ProfileParameter.Target target, string targetParamter, bool forcePopBackToRoot = true)
        {
            IsBusy = true;

            if (target != ProfileParameter.Target.None)
            {
                // pop back to account root view before navigation
                if (forcePopBackToRoot)
                {
                    _navigateToTabRootViewDelegate?.Invoke(GetType());
                }

                if (Settings.UserHasLoggedIn)
                {
                    switch (target)
                    {
                        case ProfileParameter.Target.PalsRewards:
                            await NavigateToPalsRewards();
                            break;
                        case ProfileParameter.Target.LegalInfo:
                            await NavigateToHelpViewModel();
                            break;
                        case ProfileParameter.Target.RepeatDelivery:
                            await NavigateToRepeatDelivery();
                            break;
                        case ProfileParameter.Target.VitalCare:
                            await NavigateToVitalCare();
                            break;
                        case ProfileParameter.Target.Inbox:
                            await NavigateToInboxWithParamter(targetParamter);
                            break;
                    }
                }
                else if (target == ProfileParameter.Target.Inbox)
                {
                    await NavigateToInboxWithParamter(targetParamter);
                }
            }

            IsBusy = false;
        }

        public void NavigateToVM(ProfileParameter parameter)
        {
            if (parameter is not null)
            {
                // A null parameter is ignored; otherwise the navigation always pops to the root
                // first, and its task is discarded.
                _ = NavigateToVMAsync(parameter.TargetViewModel, parameter.TargetViewModelParamter);
            }
        }

        private Task DoShowInboxAsync()
        {
            // The tracking event is posted before navigation starts.
            PushNotificationService.PostTrackingEvent("Inbox Icon Clicked", new Dictionary<string, string> { { "inbox_clicked", "1" } });

            return NavigationService.Navigate(typeof(InboxViewModel));
        }

        private void OnUnreadMessageCountRefreshed(InboxUnreadCountChangedMessage obj)
        {
            // Flipping the value, rather than setting it, means every message changes the
            // property.
            UpdateInboxBadgeCount = !UpdateInboxBadgeCount;
        }

        /// <summary>
        /// The InboxMsgId check decides whether anything happens, not the parameter. For example,
        /// with InboxMsgId "abc", the call clears it, waits 400 ms, then opens the inbox with
        /// MessageId "abc"; a second call does nothing. Clearing before the delay keeps a
        /// concurrent call from navigating twice.
        /// </summary>
        private async Task NavigateToInboxWithParamter(string parameter)
        {
            if (InboxMsgId != null)
            {
                InboxMsgId = null;
                //adding this delay to wait for the tab to active before navigating to inboxlistviewmodel.
                await Task.Delay(400);
                await NavigationService.Navigate<InboxCellViewModel>(typeof(InboxViewModel), new InboxCellViewModel() { MessageId = parameter });
            }
        }

        public override async void ViewAppearing()
        {
            base.ViewAppearing();
            // HandlePartnerSignedIn is async void, so it returns at its first await, and its
            // rebuild may finish before or after the one from RefreshViewAsync.
            HandlePartnerSignedIn(null);

            await RefreshViewAsync();
        }

        /// <summary>
        /// Failures from CheckUserLoggedInAsync are logged through the IoC logger in the same way
        /// as in Start and never reach the caller.
        /// </summary>
        public override async void ViewCreated()
        {
            base.ViewCreated();

            try
            {
                await AccountService.CheckUserLoggedInAsync();
            }
            catch (Exception ex)
            {
                if (Mvx.IoCProvider != null)
                {
                    Mvx.IoCProvider.TryResolve(out ILogger logger);

                    var logProperties = new Dictionary<string, string>()
                    {
                        {"file_name", nameof(ProfileViewModel)},
                        {"method_name", nameof(ViewCreated)},
                        {"ExceptionMessage", ex.StackTrace}
                    };

                    logger?.Error(ex, logProperties);
                }
            }

        }
    }
}
