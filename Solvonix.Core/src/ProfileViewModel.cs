/*
 * Builds the account tab's list of cells: a short guest list, or a longer signed-in list whose
 * rows depend on the fetched user account. RefreshViewAsync is the hub that every subscribed
 * message, the reload hook and the static-link callback lead to. It fetches the account through
 * GetFromApi, sets the partner-link and rewards flags, and then calls ReloadLoggedInUserItems,
 * which reads those flags, so they must be set first. Session and unexpected failures log the user
 * out and fall back to ReloadGuestUserItems. Deep links enter through NavigateToVM or the static
 * InboxMsgId, which the constructor consumes once.
 */
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using Solvonix.SAL;
using Polly;
using Polly.Retry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Solvonix.Core
{
    public class ProfileViewModel : BaseListViewModel
    {
        /// <summary>
        /// The number CallStore dials. The customer-service cell shows its own formatted copy as
        /// separate text, so changing one does not change the other.
        /// </summary>
        const string PHONE_NUMBER = "8005550100";

        /// <summary>
        /// NavigateToVMAsync invokes this with this view model's type before a deep link when
        /// forcePopBackToRoot is set. The call is null-conditional, so while it is unset the pop is
        /// skipped.
        /// </summary>
        private Action<Type> _navigateToTabRootViewDelegate;
        
        /// <summary>
        /// Stays null until OnStaticDataLoad runs. Until then GetLinkFromStaticData falls back to
        /// the built-in titles and URLs.
        /// </summary>
        private List<StaticDataObject> _staticDataLinks;

        /// <summary>
        /// Written by RefreshViewAsync on each signed-in refresh. NavigateToPalsRewards fetches
        /// again only when this is still null.
        /// </summary>
        private User _userInfo;
        
        private IPlatformService _platformService;

        Platform DevicePlatform;

        private IMvxCommand _partnerLogin;
        /// <summary>
        /// Each command is created on first read and then cached, so every binding gets the same
        /// instance. The partner cell at the end of the signed-in list receives this one.
        /// </summary>
        public IMvxCommand PartnerLoginCommand => _partnerLogin ?? (_partnerLogin = new MvxAsyncCommand(DoPartnerLoginAsync));

        private IMvxCommand _createAccountCommand;
        public IMvxCommand CreateAccountCommand => _createAccountCommand ?? (_createAccountCommand = new MvxAsyncCommand(DoCreateAccount));

        private IMvxCommand _viewCartCommand;
        public IMvxCommand ViewCartCommand => _viewCartCommand ?? (_viewCartCommand = new MvxAsyncCommand(DoViewCart));

        public IMvxCommand _orderSelectedCommand;
        /// <summary>
        /// Navigates to order detail, passing the item's ItemId converted to a string as OrderId.
        /// </summary>
        public IMvxCommand OrderSelectedCommand => _orderSelectedCommand ?? (_orderSelectedCommand = new MvxAsyncCommand<PurchasedItemSimple>(DoSelectOrderSummary));

        public IMvxCommand _orderMenuSelectedCommand;
        /// <summary>
        /// Unlike the other commands this one is a synchronous MvxCommand, and its handler has an
        /// empty body.
        /// </summary>
        public IMvxCommand OrderMenuSelectedCommand => _orderMenuSelectedCommand ?? (_orderMenuSelectedCommand = new MvxCommand<PurchasedItemSimple>(DoSelectOrderMenu));

        public IMvxCommand _petSelectedCommand;
        /// <summary>
        /// Handed to ProfileSummaryCellViewModel, so taps on a pet in the summary cell come back
        /// through DoSelectPetAsync.
        /// </summary>
        public IMvxCommand PetSelectedCommand => _petSelectedCommand ?? (_petSelectedCommand = new MvxAsyncCommand<Pet>(DoSelectPetAsync));

        public IMvxCommand _cancelCommand;
        public IMvxCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new MvxAsyncCommand(DoCancel));

        public IMvxCommand _editCommand;
        public IMvxCommand EditCommand => _editCommand ?? (_editCommand = new MvxAsyncCommand(DoEditProfile));

        public IMvxCommand _inboxCommand;
        public IMvxCommand InboxCommand => _inboxCommand ?? (_inboxCommand = new MvxAsyncCommand(DoShowInboxAsync));

        private bool _isSigninCreateAccountVisible;
        /// <summary>
        /// Set at the start of every refresh from AccountService.IsUserLoggedIn only, while the
        /// signed-in branch also accepts Settings.UserHasLoggedIn, so the two can disagree.
        /// </summary>
        public bool IsSigninCreateAccountVisible
        {
            get => _isSigninCreateAccountVisible;
            set => this.SetProperty(ref _isSigninCreateAccountVisible, value);
        }

        bool _solvonixPartnerLinkAvailable;
        /// <summary>
        /// Gates the partner cell at the bottom of the signed-in list. It is read during the list
        /// build, so it has to be set before ReloadLoggedInUserItems runs.
        /// </summary>
        public bool SolvonixPartnerLinkAvailable
        {
            get => _solvonixPartnerLinkAvailable;
            set => this.SetProperty(ref _solvonixPartnerLinkAvailable, value);
        }

        private int _unreadInboxMessageBadgeCount;
        public int UnreadInboxMessageBadgeCount
        {
            // The getter always reads the live unread count from ElnoNix. The value stored
            // by the setter is never returned; setting it only raises the change notification for
            // the badge.
            get => ElnoNix.NETStandard.Airship.Instance.MessageCenterUnreadCount;
            set => this.SetProperty(ref _unreadInboxMessageBadgeCount, value);
        }

        bool _IsPalsInfoAvailable;
        /// <summary>
        /// Gates the rewards row and is passed to the profile summary cell. Every guest fallback
        /// sets it back to false.
        /// </summary>
        public bool IsPalsInfoAvailable
        {
            get => _IsPalsInfoAvailable;
            set => this.SetProperty(ref _IsPalsInfoAvailable, value);
        }

        private bool _updateInboxBadgeCount;
        /// <summary>
        /// Only changes of this value matter. OnUnreadMessageCountRefreshed flips it, so two
        /// refreshes bring it back to the same value, yet each flip still raises a notification.
        /// </summary>
        public bool UpdateInboxBadgeCount
        {
            get => _updateInboxBadgeCount;
            set => this.SetProperty(ref _updateInboxBadgeCount, value);
        }

        string _viewTitle;
        /// <summary>
        /// The setter raises no change notification, so the view sees only the value the
        /// constructor assigns before binding.
        /// </summary>
        public override string ViewTitle
        {
            get => _viewTitle;
            set => _viewTitle = value;
        }

        /// <summary>
        /// Static, so one pending message id is shared by every instance and outlives them.
        /// NavigateToInboxWithParamter clears it, which lets a pending id be used only once.
        /// </summary>
        private static string _inboxMsgId;
        public static string InboxMsgId {
            get => _inboxMsgId;
            set => _inboxMsgId = value; 
        } 

        /// <summary>
        /// Each read builds a new policy from RequestPolicyHelper.Retry with an argument of 3. No
        /// policy object is kept between reads.
        /// </summary>
        protected override AsyncRetryPolicy Policy
        {
            get => RequestPolicyHelper.Retry(3);
        }

        public ProfileViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = "Account";
            // Subscriptions are made before anything else, and every handler except the inbox one
            // ends in a list refresh.
            SubscribeForMessage<UserChangedMessage>(HandleUserProfileChanged);
            SubscribeForMessage<AuthenticatedStatusChanged>(HandleAuthChanged);
            SubscribeForMessage<MyPetListNeedsRefresh>(HandleAnyPetChange);
            SubscribeForMessage<AddressUpdatedMessage>(HandlePalsAddressChange);
            SubscribeForMessage<MyStoreStoreMessage>(HandleStoreChanged);
            SubscribeForMessage<PartnerSignedInMessage>(HandlePartnerSignedIn);
            SubscribeForMessage<InboxUnreadCountChangedMessage>(OnUnreadMessageCountRefreshed, true);

            _platformService = aggregatedServices.PlatformService;
            DevicePlatform = _platformService.GetDeviceInfo().Platform;
            // The constructor cannot await, so the inbox navigation starts here and the
            // constructor returns before its 400 ms delay ends.
            if (!string.IsNullOrEmpty(InboxMsgId))
            {
                NavigateToInboxWithParamter(InboxMsgId);
            }
        }

        /// <summary>
        /// Exceptions are caught inside because callers of an async void method cannot observe
        /// them. A null account returns early and leaves both flags and the current list untouched.
        /// Otherwise both flags are set before ReloadLoggedInUserItems, which reads them.
        /// </summary>
        private async void HandlePartnerSignedIn(PartnerSignedInMessage obj)
        {
            if (Settings.UserHasLoggedIn)
            {
                try
                {
                    var user = await AccountService.GetUserAccountAsync(true);
                    if (user == null)
                    {
                        return;
                    }
                    SolvonixPartnerLinkAvailable = user.PartnerLoginLinkAvailable;
                    IsPalsInfoAvailable = user?.IsLoyaltyCardValid ?? false;
                    await ReloadLoggedInUserItems(user);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex, "ProfileViewModel.HandlePartnerSignedIn");
                }
            }
        }
        
        private void HandleStoreChanged(MyStoreStoreMessage obj)
        {
            // The returned task is discarded, so this handler does not wait for the refresh to
            // finish.
            RefreshViewAsync();
        }

        public override async void Start()
        {
            base.Start();
            try
            {
                // The call is null-conditional and its result is not awaited, so the catch only
                // sees exceptions thrown before the call returns. The loaded links arrive later
                // through OnStaticDataLoad.
                SolvonixStaticDataService?.GetLinksAsync(OnStaticDataLoad);
            }
            catch (Exception e)
            {
                if (Mvx.IoCProvider != null)
                {
                    // The logger comes from the IoC container instead of the base Logger. Both the
                    // container and the resolved logger are null-checked, so logging is skipped
                    // quietly when either is missing.
                    Mvx.IoCProvider.TryResolve(out ILogger logger);
                    var errorProperties = new Dictionary<string, string> {
                                         { "file_name", "ProfileViewModel" },
                                         { "method_name", "Start" },
                                         { "ExceptionMessage", e.StackTrace }};
                    logger?.Error(e, errorProperties);
                }
            }
        }

        public override void Dispose()
        {
        }

        private void OnStaticDataLoad(List<StaticDataObject> links)
        {
            // ToList copies the list, so later changes to the caller's list do not reach the
            // cells. A null input stays null, and the link cells keep their defaults.
            _staticDataLinks = links?.ToList();
            // A refresh is needed because the link cells capture their title and URL when built,
            // so cells already on screen would keep the defaults.
            RefreshViewAsync();
        }

        protected override async Task ReloadDataAsync()
        {
            await base.ReloadDataAsync();
            // The base reload is awaited first, and then the list is refreshed with showLoading
            // set to false, which is forwarded to GetFromApi.
            await RefreshViewAsync(false);
        }

        private async Task RefreshViewAsync(bool showLoading = true)
        {
            // Timing starts on every call. It stops inside the fetch lambda and again at the end
            // of the method, whichever path is taken.
            EventTimingService.StartTimingEvent("Profile View Model Load");

            IsSigninCreateAccountVisible = !AccountService.IsUserLoggedIn;

            // The signed-in path runs when either the stored setting or the live service reports a
            // sign-in. Otherwise the guest list is built without a network call.
            if (Settings.UserHasLoggedIn || AccountService.IsUserLoggedIn)
            {
                // The second delegate passed to GetFromApi re-runs the whole refresh with the same
                // showLoading value.
                await GetFromApi(async () =>
                {
                    try
                    {
                        var userAccount = await AccountService.GetUserAccountAsync();
                        _userInfo = userAccount;
                        // A null account gives false flags. It then reaches
                        // ReloadLoggedInUserItems, whose first read of its properties throws, and
                        // the general catch below logs out and shows the guest list.
                        SolvonixPartnerLinkAvailable = _userInfo?.PartnerLoginLinkAvailable ?? false;
                        IsPalsInfoAvailable = _userInfo?.IsLoyaltyCardValid ?? false;
                        await ReloadLoggedInUserItems(_userInfo);
                    }
                    catch (InvalidSessionCredentialsException authorizationEx)
                    {
                        // ExtraData is optional. When present, the origin is added to it and it is
                        // logged as attachments; otherwise only a tag string is logged.
                        if (authorizationEx.ExtraData != null)
                        {
                            authorizationEx.ExtraData.Add("Came From", "ProfileViewModel.RefreshViewAsync.InvalidSessionCredentialsException");
                            Logger.Error(authorizationEx, authorizationEx.ExtraData.ToAppCenterAttachments());
                        }
                        else
                        {
                            Logger.Error(authorizationEx, "ProfileViewModel.RefreshViewAsync.InvalidSessionCredentialsException");
                        }
                        // The alert is awaited, so the logout happens only after the user
                        // dismisses it. The guest list is then built with the rewards flag already
                        // cleared.
                        await UserDialogs.AlertAsync("Your session has expired. Please log back in under the account tab.", "Ruh Roh", "Ok");
                        await AccountService.LogoutAsync();
                        IsPalsInfoAvailable = false;
                        ReloadGuestUserItems();
                    }
                    catch (TokenRefreshRequiredException refreshEx)
                    {
                        if (refreshEx.ExtraData != null)
                        {
                            refreshEx.ExtraData.Add("Came From", "ProfileViewModel.RefreshViewAsync.TokenRefreshRequiredException");
                            Logger.Error(refreshEx, refreshEx.ExtraData.ToAppCenterAttachments());
                        }
                        else
                        {
                            Logger.Error(refreshEx, "ProfileViewModel.RefreshViewAsync.TokenRefreshRequiredException");
                        }
                        await UserDialogs.AlertAsync("Your session has expired. Please log back in under the account tab.", "Ruh Roh", "Ok");
                        await AccountService.LogoutAsync();
                        IsPalsInfoAvailable = false;
                        ReloadGuestUserItems();
                    }
                    catch (InvalidThirdPartySignInTokenException exPartner)
                    {
                        // The alert text is the exception's own message, and the session is ended
                        // the same way as for an expired token.
                        await UserDialogs.AlertAsync(exPartner.Message, "Error", null);
                        await AccountService.LogoutAsync();
                        IsPalsInfoAvailable = false;
                        ReloadGuestUserItems();
                        Logger.Error(exPartner, "RefreshViewAsync: InvalidThirdPartySignInTokenException");
                    }
                    catch (MaintenanceException exMaintenance)
                    {
                        // Maintenance and network failures only alert and log. There is no logout,
                        // and the list already on screen stays.
                        await UserDialogs.AlertAsync(exMaintenance.MaintenanceMessage, exMaintenance.Title, "try again");
                        Logger.Error(exMaintenance, "RefreshViewAsync: NetworkException");
                        
                    }
                    catch (NetworkException exNetwork)
                    {
                        await UserDialogs.AlertAsync("Something went wrong. Please try again", "Ruh Roh", "try again");
                        Logger.Error(exNetwork, "RefreshViewAsync: NetworkException");
                    }
                    catch (Exception ex)
                    {
                        // Any other failure, such as the null-account case above, logs out quietly
                        // and falls back to the guest list without an alert.
                        Logger.Error(ExceptionTag.Authorization, ex, "ProfileViewModel.RefreshViewAsync");
                        await AccountService.LogoutAsync();
                        IsPalsInfoAvailable = false;
                        ReloadGuestUserItems();
                    }
                    EventTimingService.StopTimingEvent("Profile View Model Load");
                }, () => RefreshViewAsync(showLoading), showLoading, "", true);
            }
            else
            {
                IsPalsInfoAvailable = false;
                ReloadGuestUserItems();
            }

            // On the signed-in path this runs only after GetFromApi returns, once the fetch and
            // list rebuild are done.
            EventTimingService.StopTimingEvent("Profile View Model Load");
        }

        /// <summary>
        /// Built fresh on each list reload, so the guest and signed-in lists each get their own
        /// cell. A tap runs CallStore instead of navigating by type.
        /// </summary>
        private IconDetailNavigationCellViewModel GetCustomerServiceCell() 
            => new IconDetailNavigationCellViewModel(
                "4am to 10pm PST, 7 days a week",
                "(800) 555-0100",
                ImageStrings.ic_phone,
                false,
                CallStore,
                "profile-call-customer-service") 
            { AccessibilityText = "4am to 10pm PST, 7 days a week. (800) 555-0100. Double tap to call" };

        /// <summary>
        /// Opens HelpViewModel by type with no parameter, which is the same screen the LegalInfo
        /// deep link reaches.
        /// </summary>
        private IconDetailNavigationCellViewModel GetLegalHelpCell()
            => new IconDetailNavigationCellViewModel(
                    "Legal Information",
                    string.Empty,
                    ImageStrings.ic_info,
                    true,
                    true,
                    typeof(HelpViewModel),
                    null,
                    "profile-legal-help");

        /// <summary>
        /// Matches Id ignoring case, so a loaded id of "PROMO-TERMS" matches "promo-terms". With
        /// duplicates the first match wins. When nothing matches, or the links are not loaded, a
        /// new object built from the defaults is returned without being stored.
        /// </summary>
        private StaticDataObject GetLinkFromStaticData(string linkId, string defaultTitle, string defaultUrl)
        {
            var loadedLink = _staticDataLinks?.FirstOrDefault(l => string.Equals(l.Id, linkId, StringComparison.OrdinalIgnoreCase));
            if (loadedLink == null)
            {
                loadedLink = new StaticDataObject() { Id = linkId, Text = defaultTitle, Url = defaultUrl };
            }

            return loadedLink;
        }

        private IconDetailNavigationCellViewModel GetPromoTermsCell()
        {
            var promoLink = GetLinkFromStaticData(
                "promo-terms",
                "Promotion Terms",
                "https://www.shop.example/s/app-terms?channel=mobile");

            // The action captures promoLink when the cell is built, so a cell created before the
            // links load keeps the default URL until the next rebuild. The task from
            // Browser.OpenAsync is discarded.
            Action action = () => Browser.OpenAsync(promoLink.Url, BrowserLaunchMode.SystemPreferred);

            return new IconDetailNavigationCellViewModel(
                promoLink.Text, string.Empty, ImageStrings.ic_info, true, action);
        }

        private IconDetailNavigationCellViewModel GetDCMCell()
        {
            var dcmLink = GetLinkFromStaticData(
                "about-dcm",
                "About DCM",
                "https://www.shop.example/m/aboutdcm?channel=mobile");

            // Same capture rule as the promotion-terms cell: the URL is fixed when the list is
            // built.
            Action action = () => Browser.OpenAsync(dcmLink.Url, BrowserLaunchMode.SystemPreferred);

            return new IconDetailNavigationCellViewModel(
                dcmLink.Text, string.Empty, ImageStrings.ic_info, true, action);
        }

        /// <summary>
        /// The guest list starts with the sign-in cell, followed by the customer-service header and
        /// the four help cells shared with the signed-in list.
        /// </summary>
        private void ReloadGuestUserItems()
        {
            var items = new List<BaseCellViewModel>();

            items.Add(new GuestProfileCellViewModel(DoSignIn));
            items.Add(new ItemsHeaderViewModel(strings.customer_service.ToTitleCase(), Colors.SolvonixNewCharcoal));
            items.Add(GetCustomerServiceCell());
            items.Add(GetPromoTermsCell());
            items.Add(GetDCMCell());
            items.Add(GetLegalHelpCell());

            // The collection is replaced on the main thread because this can run in continuations
            // after awaits in RefreshViewAsync. Swapping the whole collection lets the view rebind
            // once.
            InvokeOnMainThread(() => ListItems = new MvxObservableCollection<BaseCellViewModel>(items));
        }

        protected override Task DoSignIn() => NavigationService.Navigate<LoginParameter>(typeof(LoginViewModel), new LoginParameter(null, LoginSource.TabShowAccount));

        /// <summary>
        /// Expects a non-null userInfo and reads the rewards and partner flags, so callers set both
        /// flags first. Items are collected into a local collection, and ListItems is replaced only
        /// at the end.
        /// </summary>
        private async Task ReloadLoggedInUserItems(User userInfo)
        {
            var items = new MvxObservableCollection<BaseCellViewModel>();

            bool isIos = PlatformService.GetDeviceInfo().Platform == Platform.iOS;
            // Taken from the billing address list: the first entry flagged IsPalsAddress. If there
            // is no such entry or the list is null, the address-book subtitle stays empty.
            Address ShippingAddress = userInfo.ListOfBillingAddresses?.FirstOrDefault(p => p.IsPalsAddress);

            var PaymentMethod = userInfo.PrimaryCardId;
            // With a primary card whose Mask is "1234", the wallet subtitle becomes "1234 - "
            // followed by the localized Primary_Billing text. Without a primary card the subtitle
            // is empty.
            string paymentStatus = (PaymentMethod != null) ? $"{userInfo.PrimaryCardId?.Mask} - {strings.Primary_Billing}" : string.Empty;

            string shippingStatus = (ShippingAddress != null) ? $"{ShippingAddress?.Street1} - {strings.default_shipping}" : string.Empty;

            // Awaited before any cell is added, so a failure here leaves the list unchanged.
            // RefreshViewAsync then logs out through its general catch, while
            // HandlePartnerSignedIn only logs the error.
            string myStoreDisplayName = await EngagementService.GetMyStoreDisplayNameAsync();

            items.Add(new ProfileSummaryCellViewModel(userInfo, IsPalsInfoAvailable, PetSelectedCommand));

            items.Add(new IconDetailNavigationCellViewModel(
                    strings.Orders.ToTitleCase(),
                    strings.View_your_order_history,
                    ImageStrings.ic_orders,
                    true,
                    true,
                    typeof(OrderHistoryListViewModel),
                    null,
                    "profile-orders"));

            items.Add(new IconDetailNavigationCellViewModel(
                    strings.Buy_Again.ToTitleCase(),
                    string.Empty,
                    ImageStrings.ic_buy_again,
                    true,
                    true,
                    typeof(BuyAgainViewModel),
                    null,
                    "profile-buy-again"));

            items.Add(new IconDetailNavigationCellViewModel(
                    strings.Repeat_delivery.ToTitleCase(),
                    string.Empty,
                    ImageStrings.ic_rd_account,
                    true,
                    true,
                    typeof(RepeatDeliveryViewModel),
                    null,
                    "profile-repeat-delivery"));

            // The rewards row appears only when the flag is true, so its position shifts the rows
            // that follow it.
            if (IsPalsInfoAvailable)
            {
                items.Add(new IconDetailNavigationCellViewModel(
                        strings.Pals_Rewards.ToTitleCase(),
                        string.Empty,
                        ImageStrings.ic_pals_rewards,
                        true,
                        true,
                        typeof(PalsRewardOfferListViewModel),
                        null,
                        "profile-palsrewards"));
            }

            items.Add(new IconDetailNavigationCellViewModel(
                    strings.Vital_Care.ToTitleCase(),
                    string.Empty,
                    ImageStrings.ic_vital_care,
                    true,
                    true,
                    typeof(MembershipWebViewViewModel),
                    null,
                    "vital-care"));

            Type TargetType;
            object Parameters;
            // With no saved store the row opens the store locator without a parameter. Otherwise
            // it opens the saved store's detail with the change-store option shown.
            if (Settings.SavedStore == null)
            {
                TargetType = typeof(StoreLocatorViewModel);
                Parameters = null;
            }
            else
            {
                TargetType = typeof(StoreDetailViewModel);
                Parameters = new StoreDetailParameter()
                {
                    Store = Settings.SavedStore,
                    ChangeStoreVisible = true
                };
            }

            items.Add(new IconDetailNavigationCellViewModel(
                    strings.MY_STORE.ToTitleCase(),
                    myStoreDisplayName,
                    ImageStrings.ic_store_pin_navy,
                    true,
                    true,
                    TargetType,
                    Parameters,
                    "profile-my-store"));

            // This row uses an action instead of a target type. AdditionalParams attaches a "Came
            // From" entry to the cell.
            items.Add(new IconDetailNavigationCellViewModel(
                    "Grooming Appointments",
                    string.Empty,
                    ImageStrings.ic_grooming,
                    true,
                    () => GoToGroomingTab(userInfo),
                    "tab-grooming")
            {
                AdditionalParams = new Dictionary<string, string> { { "Came From", "User Profile" } }
            });

            items.Add(new IconDetailNavigationCellViewModel(
                    strings.my_vet.ToTitleCase(),
                    string.Empty,
                    ImageStrings.ic_my_vet,
                    true,
                    true,
                    typeof(VetListViewModel),
                    new VetListParameter() { Mode = VetListViewModelMode.Editing },
                    "profile-my-vet"));

            // The parameter holds the payment methods as they were when the list was built, so
            // changes made elsewhere show only after the next refresh.
            items.Add(new IconDetailNavigationCellViewModel(
                    strings.Wallet.ToTitleCase(),
                    paymentStatus,
                    ImageStrings.ic_wallet,
                    true,
                    true,
                    typeof(WalletListViewModel),
                    new WalletParameter() { ListType = WalletListType.Edit, EntryPoint = WalletEntryPoint.UserProfile, PaymentMethods = userInfo?.PaymentMethods },
                    "profile-wallet"));

            // The address-book parameter likewise captures the shipping addresses and email at
            // build time.
            items.Add(new IconDetailNavigationCellViewModel(
                    strings.Address_Book.ToTitleCase(),
                    shippingStatus,
                    ImageStrings.ic_address_book,
                    true,
                    true,
                    typeof(AddressBookListViewModel),
                    new AddressBookListViewModelParameter()
                    {
                        Mode = AddressBookListViewModelMode.Editing,
                        ShippingAddresses = userInfo?.ListOfShippingAddresses,
                        Email = userInfo?.Email
                    },
                    "profile-addressbook"));

            items.Add(new IconDetailNavigationCellViewModel(
                    strings.communication_preferences.ToTitleCase(),
                    strings.Opt_in_or_out_of_Solvonix_communications,
                    ImageStrings.ic_comm_prefs,
                    true,
                    true,
                    typeof(CommunicationPreferencesViewModel),
                    null,
                    "profile-communication"));

            items.Add(new ItemsHeaderViewModel(strings.customer_service.ToTitleCase(), Colors.SolvonixNewCharcoal));
            items.Add(GetCustomerServiceCell());
            items.Add(GetPromoTermsCell());
            items.Add(GetDCMCell());
            items.Add(GetLegalHelpCell());

            // The spacer above sign-out depends on the platform: iOS gets a vertical space cell of
            // 20, while other platforms get a blank header row.
            if (isIos)
            {
                items.Add(new VerticalSpaceCellViewModel(20f, Colors.Blue));
            }
            else
            {
                items.Add(new ItemsHeaderViewModel(" ", Colors.SolvonixNewCharcoal));
            }
            // A sign-out tap goes through ConfirmSignOut, so nothing happens unless the user
            // confirms.
            items.Add(new IconDetailNavigationCellViewModel(
                strings.Sign_Out.ToTitleCase(),
                string.Empty,
                ImageStrings.ic_sign_out,
                false,
                async () => await ConfirmSignOut(),
                "profile-signout"));

            // The partner cell is appended last and only when the flag is set. On iOS it gets
            // padding cells on both sides.
            if (SolvonixPartnerLinkAvailable)
            {
                if (isIos)
                {
                    items.Add(new VerticalSpaceCellViewModel(10f, Colors.SolvonixNewChalk));
                }
                items.Add(new SolvonixPartnerCellViewModel(PartnerLoginCommand));
                if (isIos)
                {
                    items.Add(new VerticalSpaceCellViewModel(10f, Colors.SolvonixNewChalk));
                }
            }

            InvokeOnMainThread(() => ListItems = items);
        }

        private async Task GoToGroomingTab(User userInfo)
        {
            // The userInfo argument is not read, and the navigation goes straight to the online
            // grooming appointments screen.
            await DoAppointmentAsync();
        }

        private async Task DoAppointmentAsync()
        {
            await NavigationService.Navigate<OnlineGroomingAppointmentsViewModel>();
        }

        private async Task<User> GetUserAsync()
        {
            User user = null;
            // The empty catch swallows every exception, so a failed fetch returns null. The
            // method's own name is the retry delegate given to GetFromApi.
            await GetFromApi(async () =>
            {
                try
                {
                    user = await AccountService.GetUserAccountAsync(true, false);
                }
                catch
                {
                }
            }, GetUserAsync);

            return user;
        }

        /// <summary>
        /// These handlers discard the refresh task, unlike HandleAuthChanged, which awaits it with
        /// showLoading set to true.
        /// </summary>
        private void HandleAnyPetChange(MyPetListNeedsRefresh msg) => RefreshViewAsync();

        private void HandleUserProfileChanged(UserChangedMessage obj) => RefreshViewAsync();

        private void HandlePalsAddressChange(AddressUpdatedMessage msg) => RefreshViewAsync();

        private async void HandleAuthChanged(AuthenticatedStatusChanged msg)
        {
            await RefreshViewAsync(true);
        }

        /// <summary>
        /// Returning true makes the base list route selections to ItemSelectedAsync.
        /// </summary>
        public override bool HandleSelection => true;

        private Task DoCreateAccount() => NavigationService.Navigate<UserRequestViewModel, UserRegistrationParameter>(new UserRegistrationParameter());

        private Task DoViewCart() => NavigationService.Navigate<CartViewModel>();

        /// <summary>
        /// ItemId is converted to a string for OrderSimple. A null order throws before navigation.
        /// </summary>
        private Task DoSelectOrderSummary(PurchasedItemSimple order) => NavigationService.Navigate<OrderDetailViewModel, OrderSimple>(new OrderSimple() { OrderId = order.ItemId.ToString() });

        private void DoSelectOrderMenu(PurchasedItemSimple order)
        {
        }

        /// <summary>
        /// The pet is fetched again by Id instead of using the tapped object, so the detail screen
        /// gets fresh data. The retry delegate repeats the call with the same argument.
        /// </summary>
        private Task DoSelectPetAsync(Pet arg) => GetFromApi(async () =>
        {
            var pet = await AccountService.GetPetAsync(arg.Id);
            await NavigationService.Navigate<PetParameter>(typeof(PetDetailViewModel), new PetParameter() { Pet = pet });
        }, () => DoSelectPetAsync(arg));

        private Task DoCancel() => NavigationService.ChangePresentation(new ChangeTabPresentationHint());

        private Task DoEditProfile() => NavigationService.Navigate<EditProfileViewModel>();

        /// <summary>
        /// A navigation cell's SelectionAction runs first, and then the base handling runs for
        /// every item, whatever its type.
        /// </summary>
        public override Task ItemSelectedAsync(BaseCellViewModel item)
        {
            if (item is IconDetailNavigationCellViewModel cell)
            {
                cell.SelectionAction?.Invoke();
            }
            return base.ItemSelectedAsync(item);
        }

        private async Task ConfirmSignOut()
        {
            // When the user cancels, the confirm returns false and nothing else runs. Logout goes
            // through GetFromApi without a retry delegate.
            if (await UserDialogs.ConfirmAsync(strings.Confim_Sign_Out_Message, strings.Sign_Out_of_Solvonix, strings.Sign_Out, strings.cancel_text))
            {
                await GetFromApi(async () =>
                    {
                        await AccountService.LogoutAsync();
                    });
            }
        }

        private Task DoPartnerLoginAsync() => NavigationService.Navigate<SolvonixPartnerLoginViewModel, SolvonixPartnerLoginParameter>(new SolvonixPartnerLoginParameter(PartnerLoginSource.AccountProfile));
        
        private void CallStore()
        {
            // Xamarin.Essentials throws FeatureNotSupportedException on devices that cannot dial.
            // All three catches log the same fields and none rethrows, so the tap simply does
            // nothing visible.
            try { PhoneDialer.Open(PHONE_NUMBER); }
            catch (ArgumentNullException e)
            {
                if (Mvx.IoCProvider != null)
                {
                    Mvx.IoCProvider.TryResolve(out ILogger logger);
                    var errorProperties = new Dictionary<string, string> {
                                         { "file_name", "ProfileViewModel" },
                                         { "method_name", "CallStore" },
                                         { "ExceptionMessage", e.StackTrace }};
                    logger?.Error(e, errorProperties);
                }
            }
            catch (FeatureNotSupportedException e)
            {
                if (Mvx.IoCProvider != null)
                {
                    Mvx.IoCProvider.TryResolve(out ILogger logger);
                    var errorProperties = new Dictionary<string, string> {
                                         { "file_name", "ProfileViewModel" },
                                         { "method_name", "CallStore" },
                                         { "ExceptionMessage", e.StackTrace }};
                    logger?.Error(e, errorProperties);
                }
            }
            catch (Exception e)
            {
                if (Mvx.IoCProvider != null)
                {
                    Mvx.IoCProvider.TryResolve(out ILogger logger);
                    var errorProperties = new Dictionary<string, string> {
                                         { "file_name", "ProfileViewModel" },
                                         { "method_name", "CallStore" },
                                         { "ExceptionMessage", e.StackTrace }};
                    logger?.Error(e, errorProperties);
                }
            }
        }

        private async Task NavigateToPalsRewards()
        {
            // The account is fetched only when no cached one exists. The retry delegate is null,
            // so a failed fetch leaves _userInfo null and no navigation happens.
            if(_userInfo==null)
            {

                await GetFromApi(async () =>
                {
                    _userInfo = await AccountService.GetUserAccountAsync();
                }, null);
            }

            if (_userInfo != null) {
                // The tracking event is awaited before navigation, so it is posted first.
                var analyticsData = new Dictionary<string, string> { { "Came From", "Account" } };
                await TrackingService.PostTrackingEventAsync("pals-rewards", analyticsData);
                await NavigationService.Navigate<PalsRewardOfferListViewModel>();
            }
        }

        private Task NavigateToHelpViewModel() => NavigationService.Navigate<HelpViewModel>();

        private Task NavigateToRepeatDelivery() => NavigationService.Navigate<RepeatDeliveryViewModel>();

        private async Task NavigateToVitalCare()
        {
            // Waits 400 ms before navigating, the same delay the inbox deep link uses.
            await Task.Delay(400);
            await NavigationService.Navigate<MembershipWebViewViewModel>();
        }

        /// <summary>
        /// Sets IsBusy while it works and resets it on both branches. For a signed-out user only
        /// the Inbox target is handled, and other targets are ignored silently. Targets missing
        /// from the switch also do nothing.
        /// </summary>
        private async Task NavigateToVMAsync(ProfileParameter.Target target, string targetParamter, bool forcePopBackToRoot = true)
        {

            IsBusy = true;

            if (target != ProfileParameter.Target.None)
            {
                if (forcePopBackToRoot)
                {
                    //Navigate Back to the root of the Tab this VM is in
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
                }else if ((target == ProfileParameter.Target.Inbox) )
                {
                    await NavigateToInboxWithParamter(targetParamter);
                }
                IsBusy = false;
            }
            else
            {
                IsBusy = false;

            }


        }

        public void NavigateToVM(ProfileParameter parameter)
        {
            if (parameter != null)
            {
                // The task is not awaited, so the caller returns at once. A null parameter is
                // ignored, and the pop to the tab root is always requested.
                NavigateToVMAsync(parameter.TargetViewModel, parameter.TargetViewModelParamter, true);
            }
        }

        private Task DoShowInboxAsync()
        {
            // The tracking event is posted before navigation. The inbox opens without a message
            // id, so it shows the list instead of a single message.
            PushNotificationService.PostTrackingEvent("Inbox Icon Clicked", new Dictionary<string, string> { { "inbox_clicked", "1" } });
            return NavigationService.Navigate(typeof(InboxViewModel));
        }

        private void OnUnreadMessageCountRefreshed(InboxUnreadCountChangedMessage obj)
        {
            //trigger property changed method to update the badge count on the view.
            UpdateInboxBadgeCount = !UpdateInboxBadgeCount;
        }

        private async Task NavigateToInboxWithParamter(string parameter)
        {
            // Navigation depends on the static InboxMsgId, not on the parameter. Clearing it
            // before the delay means overlapping calls navigate only once. A deep link through
            // NavigateToVMAsync therefore reaches the inbox only while InboxMsgId is set.
            if (InboxMsgId != null)
            {
                InboxMsgId = null;
                //introduce delay, to overcome a timing issue 
                await Task.Delay(400);

                // The id travels as the MessageId of an InboxCellViewModel used as the navigation
                // parameter.
                await NavigationService.Navigate<InboxCellViewModel>(typeof(InboxViewModel), new InboxCellViewModel() { MessageId = parameter });
            }
        }

        public override void ViewAppearing()
        {
            base.ViewAppearing();
        }

        public override async void ViewCreated()
        {
            base.ViewCreated();

            try
            {
                // Only the call's side effects matter here: its result is not read, and failures
                // are logged without telling the user.
                await AccountService.CheckUserLoggedInAsync();
            }
            catch (Exception e)
            {
                if (Mvx.IoCProvider != null)
                {
                    Mvx.IoCProvider.TryResolve(out ILogger logger);
                    var errorProperties = new Dictionary<string, string> {
                                         { "file_name", "ProfileViewModel" },
                                         { "method_name", "ViewCreated" },
                                         { "ExceptionMessage", e.StackTrace }};
                    logger?.Error(e, errorProperties);
                }
            }
        }
    }
}
