/*
 * Builds the account tab's list of cells, with one list for guests and another for signed-in
 * users, and rebuilds it whenever messages arrive about the user, authentication, pets, addresses,
 * the saved store or partner sign-in. RefreshViewAsync is the main path: it clears the list, and
 * for a signed-in user it fetches the account through GetFromApi, stores it in _userInfo, sets the
 * rewards and partner flags, and then has ReloadLoggedInUserItems build the cells; guests get
 * ReloadGuestUserItems instead. The two flags must be set before the signed-in list is built,
 * because that method reads them to decide which optional cells to add. Commands are created on
 * first read and mostly navigate to other screens. NavigateToVM sends an outside target through
 * NavigateToVMAsync, which acts only when a user has logged in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Humanizer;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using Xamarin.Essentials;

namespace Solvonix.Core
{
    public class ProfileViewXFViewModel : BaseListViewModel
    {
        #region Members
        /// <summary>
        /// Dialed by CallStore when the customer service cell is tapped. The number shown on that
        /// cell and in its accessibility text is written separately in GetCustomerServiceCell, so
        /// changing this constant does not change what the user sees.
        /// </summary>
        private const string PHONE_NUMBER = "8005550100";

        /// <summary>
        /// NavigateToVMAsync calls this with this view model's type before it navigates. While it
        /// is null, the null-conditional call skips that step.
        /// </summary>
        Action<Type> _navigateToTabRootViewDelegate;

        /// <summary>
        /// Holds the last account fetched by RefreshViewAsync or NavigateToPalsRewards.
        /// NavigateToPalsRewards fetches the account again only when this is null.
        /// </summary>
        User _userInfo;
        private IPlatformService _platformService;
        private Platform DevicePlatform;

        private IMvxCommand _partnerLogin;
        private IMvxCommand _createAccountCommand;
        private IMvxCommand _viewCartCommand;
        public IMvxCommand _orderSelectedCommand;
        public IMvxCommand _orderMenuSelectedCommand;
        public IMvxCommand _petSelectedCommand;
        public IMvxCommand _cancelCommand;
        public IMvxCommand _editCommand;

        private bool _isSigninCreateAccountVisible = false;
        private bool _solvonixPartnerLinkAvailable;
        private bool _IsPalsInfoAvailable;

        private string _viewTitle;

        /// <summary>
        /// Each command property builds its command on first read and caches it in its backing
        /// field, so every later read and binding gets the same instance.
        /// </summary>
        public IMvxCommand PartnerLoginCommand => _partnerLogin ?? (_partnerLogin = new MvxAsyncCommand(DoPartnerLoginAsync));
        public IMvxCommand CreateAccountCommand => _createAccountCommand ?? (_createAccountCommand = new MvxAsyncCommand(DoCreateAccount));
        public IMvxCommand ViewCartCommand => _viewCartCommand ?? (_viewCartCommand = new MvxAsyncCommand(DoViewCart));
        public IMvxCommand OrderSelectedCommand => _orderSelectedCommand ?? (_orderSelectedCommand = new MvxAsyncCommand<PurchasedItemSimple>(DoSelectOrderSummary));
        public IMvxCommand OrderMenuSelectedCommand => _orderMenuSelectedCommand ?? (_orderMenuSelectedCommand = new MvxCommand<PurchasedItemSimple>(DoSelectOrderMenu));
        public IMvxCommand PetSelectedCommand => _petSelectedCommand ?? (_petSelectedCommand = new MvxAsyncCommand<Pet>(DoSelectPetAsync));
        public IMvxCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new MvxAsyncCommand(DoCancel));
        public IMvxCommand EditCommand => _editCommand ?? (_editCommand = new MvxAsyncCommand(DoEditProfile));
        /// <summary>
        /// Set at the start of every RefreshViewAsync to the opposite of the logged-in state.
        /// SetProperty raises a change notification only when the value actually changes.
        /// </summary>
        public bool IsSigninCreateAccountVisible
        {
            get { return _isSigninCreateAccountVisible; }
            set { SetProperty(ref _isSigninCreateAccountVisible, value); }
        }
        /// <summary>
        /// Copied from the fetched account's PartnerLoginLinkAvailable. ReloadLoggedInUserItems
        /// reads it to decide whether to append the partner cell, so it must be set before that
        /// method runs.
        /// </summary>
        public bool SolvonixPartnerLinkAvailable
        {
            get { return _solvonixPartnerLinkAvailable; }
            set { SetProperty(ref _solvonixPartnerLinkAvailable, value); }
        }
        /// <summary>
        /// True only when the fetched account has a valid loyalty card. It decides whether the
        /// rewards cell is added and is also passed to the profile summary cell.
        /// </summary>
        public bool IsPalsInfoAvailable
        {
            get { return _IsPalsInfoAvailable; }
            set { SetProperty(ref _IsPalsInfoAvailable, value); }
        }
        /// <summary>
        /// Unlike the flags above, this setter assigns the field directly and raises no change
        /// notification.
        /// </summary>
        public override string ViewTitle { get => _viewTitle; set => _viewTitle = value; }
        #endregion

        /// <summary>
        /// Each of the six subscriptions below leads to a rebuild of the list. The device platform
        /// is read once, here.
        /// </summary>
        public ProfileViewXFViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = "Account";

            SubscribeForMessage<UserChangedMessage>(HandleUserProfileChanged);
            SubscribeForMessage<AuthenticatedStatusChanged>(HandleAuthChanged);
            SubscribeForMessage<MyPetListNeedsRefresh>(HandleAnyPetChange);
            SubscribeForMessage<AddressUpdatedMessage>(HandlePalsAddressChange);
            SubscribeForMessage<MyStoreStoreMessage>(HandleStoreChanged);
            SubscribeForMessage<PartnerSignedInMessage>(HandlePartnerSignedIn);

            _platformService = aggregatedServices.PlatformService;
            DevicePlatform = _platformService.GetDeviceInfo().Platform;
        }

        /// <summary>
        /// This is async void, so any exception has to be caught here or it would escape the
        /// message handler. It changes only the partner flag before rebuilding, so the rebuilt list
        /// keeps the rewards flag and _userInfo from the last refresh.
        /// </summary>
        private async void HandlePartnerSignedIn(PartnerSignedInMessage obj)
        {
            if (Settings.UserHasLoggedIn)
            {
                try
                {
                    User userInfo = await AccountService.GetUserAccountAsync(true, true);
                    SolvonixPartnerLinkAvailable = userInfo.PartnerLoginLinkAvailable;

                    await ReloadLoggedInUserItems(userInfo);
                }
                catch (Exception e)
                {
                    Logger.Error(ExceptionTag.Authorization, e, "ProfileViewModel.HandlePartnerSignedIn");
                }
            }
        }

        private void HandleStoreChanged(MyStoreStoreMessage obj)
        {
            // The refresh task is discarded, so this handler returns at once and does not wait for
            // the rebuild.
            _ = RefreshViewAsync();
        }

        /// <summary>
        /// Static data is updated first so that the link lookups and the grooming URL check during
        /// the refresh see current values. The refresh itself is not awaited.
        /// </summary>
        public async override void Start()
        {
            base.Start();
            await SolvonixStaticDataService?.UpdateStaticDataAsync(false);
            _ = RefreshViewAsync();
        }

        public override void Dispose()
        {

        }

        /// <summary>
        /// Passes false so this reload runs without the loading indicator that message-driven
        /// refreshes show.
        /// </summary>
        protected override async Task ReloadDataAsync()
        {
            await base.ReloadDataAsync();
            await RefreshViewAsync(false);
        }

        /// <summary>
        /// Any message handler can trigger this, so more than one refresh can be running at the
        /// same time. Each run replaces ListItems when it finishes.
        /// </summary>
        async Task RefreshViewAsync(bool showLoading = true)
        {
            EventTimingService.StartTimingEvent("Profile View Model Load");
            IsSigninCreateAccountVisible = !AccountService.IsUserLoggedIn;
            // The list is emptied right away on the main thread, so old cells, such as a previous
            // user's details, are gone while the account loads.
            InvokeOnMainThread(() => ListItems = new MvxObservableCollection<BaseCellViewModel>());
            // Reset before the fetch so that a failed or guest refresh never leaves the rewards
            // cell turned on.
            IsPalsInfoAvailable = false;
            if (AccountService.IsUserLoggedIn)
            {
                // GetFromApi gets the work and a retry delegate that reruns the whole refresh with
                // the same showLoading value.
                await GetFromApi(
                async () =>
                {
                    try
                    {
                        var userInfo = await AccountService.GetUserAccountAsync(false, true);
                        _userInfo = userInfo;
                        // Both flags are set before ReloadLoggedInUserItems runs, because it reads
                        // them instead of taking them as arguments.
                        SolvonixPartnerLinkAvailable = _userInfo.PartnerLoginLinkAvailable;
                        IsPalsInfoAvailable = _userInfo?.IsLoyaltyCardValid ?? false;
                        await ReloadLoggedInUserItems(_userInfo);
                    }
                    // A network or maintenance failure goes on to GetFromApi, which offers the
                    // retry; any other failure signs the shopper out.
                    catch (Exception e) when (!(e is Solvonix.SAL.NetworkException || e is Solvonix.SAL.MaintenanceException))
                    {
                        Logger.Error(ExceptionTag.Authorization, e, "ProfileViewModel.RefreshViewAsync");
                        // After the logout the guest list is built here directly, so the screen
                        // shows the sign-in card even though the account fetch failed.
                        await AccountService.LogoutAsync();
                        IsPalsInfoAvailable = false;
                        ReloadGuestUserItems();
                    }
                    EventTimingService.StopTimingEvent("Profile View Model Load");
                },
                () => RefreshViewAsync(showLoading),
                showLoading, "", true);
            }
            else
            {
                ReloadGuestUserItems();
            }
            EventTimingService.StopTimingEvent("Profile View Model Load");
        }

        /// <summary>
        /// Shared by both lists. Tapping calls CallStore, and AccessibilityText gives screen
        /// readers the hours, the number and the tap hint as one phrase.
        /// </summary>
        IconDetailNavigationCellViewModel GetCustomerServiceCell()
        {
            var meta = new IconDetailNavigationCellViewModel("4am to 10pm PST, 7 days a week", "(800) 555-0100", ImageStrings.ic_phone, false, CallStore, "profile-call-customer-service")
            {
                AccessibilityText = "4am to 10pm PST, 7 days a week. (800) 555-0100. Double tap to call"
            };
            return meta;
        }

        IconDetailNavigationCellViewModel GetLegalHelpCell()
        {
            // Built with the constructor that takes a navigation target, so tapping opens
            // HelpViewXFViewModel with no parameter.
            return new IconDetailNavigationCellViewModel("Legal Information", string.Empty, ImageStrings.ic_info, true, true, typeof(HelpViewXFViewModel), null, "profile-legal-help");
        }

        /// <summary>
        /// Finds a link by Id, ignoring case, so "PROMO-TERMS" matches "promo-terms". If static
        /// data, its link list or a match is missing, it returns a new object with the given
        /// defaults, so callers never get null.
        /// </summary>
        StaticDataObject GetLinkFromStaticData(string linkId, string defaultTitle, string defaultUrl)
        {
            var link = SolvonixStaticDataService?.StaticData?.ListOfLinks?.FirstOrDefault(l => string.Equals(l.Id, linkId, StringComparison.OrdinalIgnoreCase));

            if (link == null)
            {
                // Provide default values
                link = new StaticDataObject
                {
                    Id = linkId,
                    Text = defaultTitle,
                    Url = defaultUrl
                };
            }

            return link;
        }

        IconDetailNavigationCellViewModel GetPromoTermsCell()
        {
            // The lambda captures promoLink, so a tap opens the URL that was resolved when the
            // cell was built, not a later static data value.
            var promoLink = GetLinkFromStaticData("promo-terms", "Promotion Terms", "https://shop.example/s/app-terms?channel=mobile");

            Action action = () => {
                NavigationService.ChangePresentation(new OpenUrlPresentationHint(promoLink.Url));
            };

            return new IconDetailNavigationCellViewModel(promoLink.Text, string.Empty, ImageStrings.ic_info, true, action);
        }

        IconDetailNavigationCellViewModel GetDCMCell()
        {
            var dcmLink = GetLinkFromStaticData("about-dcm", "About DCM", "https://shop.example/m/aboutdcm?channel=mobile");

            // The Uri is built while the list is being built, so a malformed URL from static data
            // throws a UriFormatException during the rebuild rather than when the cell is tapped.
            Uri uri = new Uri(dcmLink.Url.ToString());

            Action action = () =>
            {
                Browser.OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
            };

            return new IconDetailNavigationCellViewModel(dcmLink.Text, string.Empty, ImageStrings.ic_info, true, action);
        }


        /// <summary>
        /// Guest list order: the sign-in card, the customer service header, then the same four
        /// cells that end the signed-in list. The items are gathered first and then published in
        /// one assignment on the main thread.
        /// </summary>
        void ReloadGuestUserItems()
        {
            var items = new List<BaseCellViewModel>();
            items.Add(new GuestProfileCellViewModel(DoSignIn));
            items.Add(new ItemsHeaderViewModel(strings.customer_service.ToTitleCase(), Colors.SolvonixNewCharcoal));
            items.Add(GetCustomerServiceCell());
            items.Add(GetPromoTermsCell());
            items.Add(GetDCMCell());
            items.Add(GetLegalHelpCell());
            InvokeOnMainThread(() => ListItems = new MvxObservableCollection<BaseCellViewModel>(items));
        }

        /// <summary>
        /// LoginSource.TabShowAccount tells the login screen that it was opened from this tab.
        /// </summary>
        protected override Task DoSignIn()
        {
            return NavigationService.Navigate<LoginParameter>(typeof(LoginViewModel), new LoginParameter(null, LoginSource.TabShowAccount));
        }

        /// <summary>
        /// Needs IsPalsInfoAvailable and SolvonixPartnerLinkAvailable set by the caller first.
        /// userInfo must not be null, because its fields are read directly.
        /// </summary>
        async Task ReloadLoggedInUserItems(User userInfo)
        {
            var items = new MvxObservableCollection<BaseCellViewModel>();

            var isIos = PlatformService.GetDeviceInfo().Platform == Platform.iOS;
            // The first billing address marked IsPalsAddress is shown as the default shipping
            // address in the address book subtitle. With no such address the subtitle is empty.
            var defaultAddress = userInfo.ListOfBillingAddresses?.FirstOrDefault(p => p.IsPalsAddress);
            // With a primary card, the wallet subtitle is the card's Mask, then " - ", then the
            // localized primary billing label. Without one it is empty.
            var primaryCardAddress = userInfo.PrimaryCardId != null ? userInfo.PrimaryCardId?.Mask + " - " + strings.Primary_Billing : string.Empty;
            var defaultAddressText = defaultAddress != null ? defaultAddress?.Street1 + " - " + strings.default_shipping : string.Empty;
            // Awaited before any cells are built so the store cell shows the store's name in its
            // subtitle.
            var myStoreDisplayName = await EngagementService.GetMyStoreDisplayNameAsync();

            items.Add(new ProfileSummaryCellViewModel(userInfo, IsPalsInfoAvailable, PetSelectedCommand));
            items.Add(new IconDetailNavigationCellViewModel(strings.Orders.ToTitleCase(), strings.View_your_order_history,
                ImageStrings.ic_orders, true, true, typeof(OrderHistoryListViewModel), null, "profile-orders"));
            items.Add(new IconDetailNavigationCellViewModel(strings.Buy_Again.ToTitleCase(), string.Empty, ImageStrings.ic_buy_again, true, true, typeof(BuyAgainViewModel), null, "profile-buy-again"));
            items.Add(new IconDetailNavigationCellViewModel(strings.Repeat_delivery.ToTitleCase(), string.Empty, ImageStrings.ic_rd_account, true, true, typeof(RepeatDeliveryViewModel), null, "profile-repeat-delivery"));
            if (IsPalsInfoAvailable)
            {
                items.Add(new IconDetailNavigationCellViewModel(strings.Pals_Rewards.ToTitleCase(), string.Empty, ImageStrings.ic_pals_rewards, true, true, typeof(PalsRewardOfferListViewModel), null, "profile-palsrewards"));
            }
            items.Add(new IconDetailNavigationCellViewModel(strings.Vital_Care.ToTitleCase(), string.Empty, ImageStrings.ic_vital_care, true, true, typeof(MembershipWebViewViewModel), null, "vital-care"));
            // With no saved store the cell opens the store locator with no parameter. Otherwise it
            // opens that store's details with ChangeStoreVisible set.
            items.Add(new IconDetailNavigationCellViewModel(strings.MY_STORE.ToTitleCase(), myStoreDisplayName, ImageStrings.ic_store_pin_navy, true, true,
                Settings.SavedStore == null ? typeof(StoreLocatorViewModel) : typeof(StoreDetailViewModel),
                Settings.SavedStore == null ? null :
                    new StoreDetailParameter { Store = Settings.SavedStore, ChangeStoreVisible = true }, "profile-my-store"
            ));
            // The grooming cell appears only when static data has a non-empty grooming URL.
            // Tapping it switches tabs instead of pushing a screen.
            if (!string.IsNullOrEmpty(SolvonixStaticDataService.StaticData.GroomingUrl))
            {
                items.Add(new IconDetailNavigationCellViewModel("Grooming Appointments", string.Empty, ImageStrings.ic_grooming, true, () => { GoToGroomingTab(userInfo); }, "tab-grooming")
                { AdditionalParams = new Dictionary<string, string> { { "Came From", "User Profile" } } });
            }
            items.Add(new IconDetailNavigationCellViewModel(strings.my_vet.ToTitleCase(), string.Empty, ImageStrings.ic_my_vet, true, true, typeof(VetListViewModel), new VetListParameter { Mode = VetListViewModelMode.Editing }, "profile-my-vet"));
            items.Add(new IconDetailNavigationCellViewModel(strings.Wallet.ToTitleCase(), primaryCardAddress, ImageStrings.ic_wallet, true, true, typeof(WalletListViewModel), new WalletParameter
            {
                ListType = WalletListType.Edit,
                EntryPoint = WalletEntryPoint.UserProfile
            }, "profile-wallet"));
            items.Add(new IconDetailNavigationCellViewModel(strings.Address_Book.ToTitleCase(), defaultAddressText, ImageStrings.ic_address_book, true, true, typeof(AddressBookListViewModel),
            new AddressBookListViewModelParameter { Mode = AddressBookListViewModelMode.Editing }, "profile-addressbook"));
            items.Add(new IconDetailNavigationCellViewModel(strings.communication_preferences.ToTitleCase(), strings.Opt_in_or_out_of_Solvonix_communications, ImageStrings.ic_comm_prefs, true, true, typeof(CommunicationPreferencesXFViewModel), null, "profile-communication"));
            items.Add(new ItemsHeaderViewModel(strings.customer_service.ToTitleCase(), Colors.SolvonixNewCharcoal));
            items.Add(GetCustomerServiceCell());
            items.Add(GetPromoTermsCell());
            items.Add(GetDCMCell());
            items.Add(GetLegalHelpCell());

            // Spacing before the sign-out cell differs by platform: a 20-unit spacer on iOS and a
            // blank header elsewhere.
            if (isIos)
            {
                items.Add(new VerticalSpaceCellViewModel(20, Colors.Blue));
            }
            else
            {
                items.Add(new ItemsHeaderViewModel(" ", Colors.SolvonixNewCharcoal)); //leave this here. Removing this adds an extra 12 pixels on android only
            }
            // Sign-out goes through ConfirmSignOut, so nothing happens until the user confirms the
            // dialog.
            items.Add(new IconDetailNavigationCellViewModel(strings.Sign_Out.ToTitleCase(), string.Empty, ImageStrings.ic_sign_out, false, async () => { await ConfirmSignOut(); }, "profile-signout"));
            // The partner cell goes at the very end, and only when the account allows partner
            // login. On iOS it has a 10-unit spacer on each side.
            if (SolvonixPartnerLinkAvailable)
            {
                if(isIos)
                {
                    items.Add(new VerticalSpaceCellViewModel(10, Colors.SolvonixNewChalk));
                }
                items.Add(new SolvonixPartnerCellViewModel(PartnerLoginCommand));
                if (isIos)
                {
                    items.Add(new VerticalSpaceCellViewModel(10, Colors.SolvonixNewChalk));
                }
            }

            // The finished collection replaces ListItems in a single assignment on the main
            // thread, so the view never shows a half-built list.
            InvokeOnMainThread(() => ListItems = items);
        }

        /// <summary>
        /// Switches to the services tab with the grooming tile preselected, through a presentation
        /// hint rather than a push.
        /// </summary>
        System.Threading.Tasks.Task GoToGroomingTab(User userInfo)
        {
            return NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ServicesViewModel), new ServicesParameter() { TileToSelect = ServicesParameter.Tile.Grooming }));
        }

        private void HandleAnyPetChange(MyPetListNeedsRefresh msg)
        {
            _ = RefreshViewAsync();
        }

        private void HandleUserProfileChanged(UserChangedMessage obj)
        {
            _ = RefreshViewAsync();
        }

        private void HandlePalsAddressChange(AddressUpdatedMessage msg)
        {
            _ = RefreshViewAsync();
        }

        /// <summary>
        /// Unlike the other handlers, this one awaits the refresh. Because it is async void, an
        /// exception from the refresh is not returned to the sender.
        /// </summary>
        private async void HandleAuthChanged(AuthenticatedStatusChanged msg)
        {
            await RefreshViewAsync();
        }

        public override bool HandleSelection => true;


        private Task DoCreateAccount()
        {
            return NavigationService.Navigate<UserRequestViewModel, UserRegistrationParameter>(new UserRegistrationParameter());
        }

        Task DoViewCart()
        {
            return NavigationService.Navigate<CartViewModel>();
        }

        /// <summary>
        /// The order's ItemId is converted to a string, because that is how OrderSimple carries the
        /// order id.
        /// </summary>
        Task DoSelectOrderSummary(PurchasedItemSimple order)
        {
            return NavigationService.Navigate<OrderDetailViewModel, OrderSimple>(new OrderSimple { OrderId = order.ItemId.ToString() });
        }

        void DoSelectOrderMenu(PurchasedItemSimple order)
        {
        }

        /// <summary>
        /// Fetches the full pet by id before navigating, so the detail screen gets fresh data and
        /// not the summary object from the cell. The retry delegate runs the same selection again.
        /// </summary>
        Task DoSelectPetAsync(Pet arg)
        {
            return GetFromApi(
                async () =>
                {
                    var pet = await AccountService.GetPetAsync(arg.Id);

                    await NavigationService.Navigate<PetParameter>(typeof(PetDetailViewModel), new PetParameter { Pet = pet });
                },
                () => DoSelectPetAsync(arg));
        }

        Task DoCancel()
        {
            return NavigationService.ChangePresentation(new ChangeTabPresentationHint(null, null));
        }

        Task DoEditProfile()
        {
            return NavigationService.Navigate<EditProfileViewModel>();
        }

        /// <summary>
        /// The cell's own SelectionAction runs first, then the base handling. Cells without an
        /// action skip the first step through the null-conditional call.
        /// </summary>
        public override Task ItemSelectedAsync(BaseCellViewModel item)
        {
            if (item is IconDetailNavigationCellViewModel cell)
            {
                cell.SelectionAction?.Invoke();
            }
            return base.ItemSelectedAsync(item);
        }

        /// <summary>
        /// Logout runs only if the user picks the sign-out button in the confirmation dialog.
        /// Cancelling does nothing.
        /// </summary>
        async Task ConfirmSignOut()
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
        /// <summary>
        /// Dials PHONE_NUMBER through the platform service. The call is not awaited, so the cell's
        /// action returns at once.
        /// </summary>
        void CallStore()
        {
            PlatformService.CallPhoneNumberAsync(PHONE_NUMBER);
        }

        /// <summary>
        /// Fetches the account only when none is cached. If that fetch fails, _userInfo stays null
        /// and both the tracking event and the navigation are skipped. The tracking event is posted
        /// before navigating and is tagged as coming from the account screen.
        /// </summary>
        async Task NavigateToPalsRewards()
        {
            if (_userInfo == null)
            {
                await GetFromApi(async () =>
                {
                    _userInfo = await AccountService.GetUserAccountAsync(false, true);
                });
            }

            if (_userInfo != null)
            {
                var metaInfo = new Dictionary<string, string>() { { "Came From", "Account" } };
                await TrackingService.PostTrackingEventAsync("pals-rewards", metaInfo);
                await NavigationService.Navigate<PalsRewardOfferListViewModel>();
            }
        }

        Task NavigateToHelpViewModel()
        {
            return NavigationService.Navigate<HelpViewXFViewModel>();
        }

        Task NavigateToRepeatDelivery()
        {
            return NavigationService.Navigate<RepeatDeliveryViewModel>();
        }

        async Task NavigateToVitalCare()
        {
            // Yes code should not rely on delay, but I have been unable to find any cause with similar issues.       
            await Task.Delay(400);
            await NavigationService.Navigate<MembershipWebViewViewModel>();
        }


        /// <summary>
        /// IsBusy stays true for the whole navigation. Target.None does nothing, and a target is
        /// handled only when Settings shows a user has logged in. Targets not listed in the switch
        /// fall through with no navigation.
        /// </summary>
        private async Task NavigateToVMAsync(ProfileParameter.Target target, bool forcePopBackToRoot = true)
        {
            IsBusy = true;
            if (target != ProfileParameter.Target.None)
            {
                if (forcePopBackToRoot)
                {
                    // Runs before the login check, so the tab can be reset to its root even when
                    // no navigation follows.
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
                    }
                }
            }
            IsBusy = false;
        }

        /// <summary>
        /// Forwards only TargetViewModel and keeps the default of popping back to the tab root. The
        /// task is not awaited, so this returns before the navigation finishes.
        /// </summary>
        public void NavigateToVM(ProfileParameter parameter)
        {
            NavigateToVMAsync(parameter.TargetViewModel);
        }
    }
}
