/*
 * Backs the account sign-up screen. It holds entry cell view models for first name, last name,
 * email and password, plus an optional rewards number and phone pair, validates them through the
 * account helper, posts a registration request, then logs in and routes onward based on flags in
 * the navigation parameter. The constructor builds every cell and wires it to this class's
 * commands, and each cell's validation callback pushes icon visibility to the view through
 * RaiseViewInteractionRequest under the string keys declared here. Init must run after
 * construction to prefill the email and copy flags into the third-party sign-in view model. Both
 * the email-and-password path (CreateUserAsync) and the third-party path
 * (DirectLoginWithThirdParty) end in ContinueAfterLogin, where the first matching parameter flag
 * decides how the screen closes.
 */
using MvvmCross;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using Solvonix.SAL;
using Xamarin.Forms;
using Acr.UserDialogs;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Solvonix.Core
{
    /// <summary>
    /// Takes a UserRegistrationParameter in and can hand a UserRegistrationResult back through
    /// Close(result); only the food-club and services routes and NavigateBack's food-club branch
    /// return a result.
    /// </summary>
    public class UserRequestViewModel : BaseViewModel<UserRegistrationParameter, UserRegistrationResult>
    {
        /// <summary>
        /// Action keys that ShowPolicy switches on; the view passes one of these to choose which
        /// document page to open.
        /// </summary>
        public const string policy_use = "policy_use";
        public const string policy_tnc = "policy_tnc";
        public const string policy_privacy = "policy_privacy";
        /// <summary>
        /// Page titles that ShowPolicy passes to the terms page alongside the chosen URL.
        /// </summary>
        public const string policy_use_text = "Terms of Use";
        public const string policy_tnc_text = "Pals Terms & Conditions";
        public const string policy_privacy_text = "Privacy Policy";
        /// <summary>
        /// Alert text that ShowPalsErrorAsync shows when a scanned code is not exactly 9 characters
        /// long.
        /// </summary>
        public const string pals_scan_error_text = "We were unable to detect a PALs Barcode.Please verify the PALs Barcode is correct and try again.";
        /// <summary>
        /// HTML for the agreement line; the ampersand is written as an entity so it renders as a
        /// plain ampersand. The constructor copies it into TncHtmlText.
        /// </summary>
        public const string tnc_html_text = "By clicking Create an Account, you agree to <b><u>Pals Terms &amp; Conditions</u></b>, <b><u>Terms of Use</u></b>, and <b><u>Privacy Policy</u></b>.";

        private string _OptInText = strings.Opt_In_Text;
        private string _imageButtonImage = ImageStrings.ic_arrow_back;

        IMvxCommand _createCommand;
        /// <summary>
        /// Each command is created lazily with ??= on first read, so a property returns the same
        /// instance every time. The constructor reads these properties, which creates the commands
        /// before they are handed to the entry cells.
        /// </summary>
        public IMvxCommand CreateCommand => _createCommand ??= new MvxAsyncCommand(CreateUserAsync);
        IMvxCommand _cancelCommand;
        public IMvxCommand CancelCommand => _cancelCommand ??= new MvxAsyncCommand(NavigateBack);
        IMvxCommand _passwordShowHideCommand;
        public IMvxCommand PasswordShowHideCommand => _passwordShowHideCommand ??= new MvxAsyncCommand(TogglePasswordShowHideAsync);
        IMvxCommand _barcodeCommand;
        public IMvxCommand BarcodeCommand => _barcodeCommand ??= new MvxAsyncCommand(DoScanBarcodeAsync);
        IMvxCommand _togglePalsEntryCommand;
        public IMvxCommand TogglePalsEntryCommand => _togglePalsEntryCommand ??= new MvxAsyncCommand(OnTogglePalsEntryAsync);
        IMvxCommand _tncToLegalCommand;
        public IMvxCommand TncToLegalCommand => _tncToLegalCommand ??= new MvxAsyncCommand(DoShowTncToLegalAsync);

        public string OptInText
        {
            get => _OptInText;
            set => this.SetProperty(ref _OptInText, value);
        }
        public string ImageButtonImage
        {
            get => _imageButtonImage;
            set => this.SetProperty(ref _imageButtonImage, value);
        }

        #region handling views states and text - for moving data out of the views

        //handling validations and data
        public EntryCellViewModel FirstNameEntry { get; set; }
        public EntryCellViewModel LastNameEntry { get; set; }
        public EntryCellViewModel EmailEntry { get; set; }
        public EntryCellViewModel PasswordEntry { get; set; }
        public EntryCellViewModel PhoneEntry { get; set; }
        public EntryCellViewModel PalsEntry { get; set; }
        public SignInWithThirdPartyViewModel SignInWithThirdParty { get; set; }

        /// <summary>
        /// Keys for RaiseViewInteractionRequest. nameof makes each value equal to its own
        /// identifier, and the view matches on these strings to show or hide the matching
        /// validation icon.
        /// </summary>
        public const string firstNameValidationIconVisible = nameof(firstNameValidationIconVisible);
        public const string lastNameValidationIconVisible = nameof(lastNameValidationIconVisible);
        public const string emailValidationIconVisible = nameof(emailValidationIconVisible);
        public const string passwordValidationIconVisible = nameof(passwordValidationIconVisible);
        public const string palsNumberValidationIconVisible = nameof(palsNumberValidationIconVisible);
        public const string phoneNumberValidationIconVisible = nameof(phoneNumberValidationIconVisible);

        //handling headers and instructions
        public string PasswordRequirementsText => strings.password_requirements;
        public string HeaderTitle => "Let's Set Up Your Account";
        public string HeaderInstrctions => "If you've registered with Solvonix.com, you can go back and sign in using the same email and password.";
        public string PasswordRequirements => strings.password_requirements;

        private string _ImageAccessibilityText;
        public string ImageAccessibilityText
        {
            get => _ImageAccessibilityText;
            set => this.SetProperty(ref _ImageAccessibilityText, value);
        }

        private string _RequiredFieldsText;
        public string RequiredFieldsText
        {
            get => _RequiredFieldsText;
            set => this.SetProperty(ref _RequiredFieldsText, value);
        }

        private string _showHidPasswordBtnText;
        public string ShowHidPasswordBtnText
        {
            get => _showHidPasswordBtnText;
            set => this.SetProperty(ref _showHidPasswordBtnText, value);
        }
        /// <summary>
        /// When true, CreateUserAsync includes the rewards number and phone fields in validation
        /// and in the request. When false they are collapsed and cleared.
        /// </summary>
        private bool _isPalsExpanded;
        public bool IsPalsExpanded
        {
            get => _isPalsExpanded;
            set => SetProperty(ref _isPalsExpanded, value);
        }
        private string _togglePalsInfoBtnText;
        public string TogglePalsInfoBtnText
        {
            get => _togglePalsInfoBtnText;
            set => SetProperty(ref _togglePalsInfoBtnText, value);
        }

        #endregion

        /// <summary>
        /// Holds whether the password is masked. It is mirrored into PasswordEntry each time it
        /// changes, so the two must be updated together.
        /// </summary>
        private bool _isShowHidePasswordText;
        public bool IsPasswordHidden
        {
            get => _isShowHidePasswordText;
            set => this.SetProperty(ref _isShowHidePasswordText, value);
        }
        private bool _isModalRoot;
        public bool IsModalRoot
        {
            get => _isModalRoot;
            set => this.SetProperty(ref _isModalRoot, value);
        }

        private string _tncHtmlText;
        public string TncHtmlText
        {
            get => _tncHtmlText;
            set => this.SetProperty(ref _tncHtmlText, value);
        }

        private bool _isGuestUser;
        public bool IsGuestUser
        {
            get => _isGuestUser;
            set => this.SetProperty(ref _isGuestUser, value);
        }
        private string _palsToggleContentDescription;
        public string PalsToggleContentDescription
        {
            get => _palsToggleContentDescription;
            set => this.SetProperty(ref _palsToggleContentDescription, value);
        }

        PasswordsCellViewModel Passwords;


        public const string cancelScan = nameof(cancelScan);

        public UserRequestViewModel(IAggregatedServices aggregatesServices) : base(aggregatesServices)
        {
            // Each cell gets CreateCommand and a boolean that is true for name, email and password
            // and false for rewards and phone. It also gets a callback that forwards the cell's
            // current ValidationIconVisible to the view under its own key. The email cell is the
            // only one built without the trailing name argument.
            FirstNameEntry = SolvonixAccountHelper.GetAccountEntryCell(AccountEntryCellTypes.FirstName,
                                                                    this.CreateCommand,
                                                                    true,
                                                                    null,
                                                                    0,
                                                                    null,
                                                                    (s, o) => { RaiseViewInteractionRequest(firstNameValidationIconVisible, FirstNameEntry.ValidationIconVisible); },
                                                                    nameof(FirstNameEntry));
            LastNameEntry = SolvonixAccountHelper.GetAccountEntryCell(AccountEntryCellTypes.LastName,
                                                                    this.CreateCommand,
                                                                    true,
                                                                    null,
                                                                    0,
                                                                    null,
                                                                    (s, o) => { RaiseViewInteractionRequest(lastNameValidationIconVisible, LastNameEntry.ValidationIconVisible); },
                                                                    nameof(LastNameEntry));
            EmailEntry = SolvonixAccountHelper.GetAccountEntryCell(AccountEntryCellTypes.Email,
                                                                    this.CreateCommand,
                                                                    true,
                                                                    null,
                                                                    0,
                                                                    null,
                                                                    (s, o) => { RaiseViewInteractionRequest(emailValidationIconVisible, EmailEntry.ValidationIconVisible); }
                                                                    );
            PasswordEntry = SolvonixAccountHelper.GetAccountEntryCell(AccountEntryCellTypes.Password,
                                                                    this.CreateCommand,
                                                                    true,
                                                                    null,
                                                                    0,
                                                                    null,
                                                                    (s, o) => { RaiseViewInteractionRequest(passwordValidationIconVisible, PasswordEntry.ValidationIconVisible); },
                                                                    nameof(PasswordEntry));
            PalsEntry = SolvonixAccountHelper.GetAccountEntryCell(AccountEntryCellTypes.PalsRewardNumber,
                                                                    this.CreateCommand,
                                                                    false,
                                                                    null,
                                                                    0,
                                                                    null,
                                                                    (s, o) => { RaiseViewInteractionRequest(palsNumberValidationIconVisible, PalsEntry.ValidationIconVisible); },
                                                                    nameof(PalsEntry));
            // Title and accessibility strings are set after creation and override whatever the
            // helper assigned for this cell type.
            PalsEntry.Title = "PALS REWARDS NUMBER";
            PalsEntry.ActionButtonContentDescription = "Pals rewards number barcode scanner";
            PalsEntry.AccessibilityLabel = "Pals rewards Number field.";
            // PalsEntry is passed as the sixth argument here, which links the phone cell to the
            // rewards cell. The label tells screen-reader users that phone becomes required once a
            // rewards number is entered.
            PhoneEntry = SolvonixAccountHelper.GetAccountEntryCell(AccountEntryCellTypes.PhoneNumber,
                                                                    this.CreateCommand,
                                                                    false,
                                                                    null,
                                                                    0,
                                                                    PalsEntry,
                                                                    (s, o) => { RaiseViewInteractionRequest(phoneNumberValidationIconVisible, PhoneEntry.ValidationIconVisible); }
                                                                    , nameof(PhoneEntry));
            PhoneEntry.AccessibilityLabel = "Phone Number, input required if pals number input entered.";
            // DirectLoginWithThirdParty is passed as the callback, so a finished third-party
            // sign-in returns into this view model's login and routing logic.
            SignInWithThirdParty = new SignInWithThirdPartyViewModel(aggregatesServices, DirectLoginWithThirdParty);

            // Writes the backing fields directly, so no property-changed event is raised for these
            // initial values.
            _ImageAccessibilityText = "Let's setup your account. If you've registered with Solvonix dot com, you can go back and sign in using the same email and password.";
            _RequiredFieldsText = "*required fields";

            // Starting hidden means the button text below resolves to "Show". The same three
            // values are then pushed into PasswordEntry so the cell and this view model agree.
            IsPasswordHidden = true;
            IsPalsExpanded = false;

            ShowHidPasswordBtnText = IsPasswordHidden ? "Show" : "Hide";
            PasswordEntry.HideShowButtonText = ShowHidPasswordBtnText;
            PasswordEntry.IsPasswordHidden = IsPasswordHidden;
            PasswordEntry.IsShowHideButtonVisible = true;
            // The cell's show/hide button and barcode button both invoke commands on this view
            // model rather than logic of their own.
            PasswordEntry.SetPasswordShowHideCommand(PasswordShowHideCommand);

            PalsEntry.SetScanCommand(BarcodeCommand);
            PalsEntry.IsBarcodeButtonVisible = true;

            _tncHtmlText = tnc_html_text;

            // IsPalsExpanded is false at this point, so the toggle starts with a '+' title and a
            // "Collapsed." description.
            SetToggleRewardsBtnTitle(IsPalsExpanded);
            SetPalsToggleContentDescription();
        }

        private void SetToggleRewardsBtnTitle(bool isPalsEnabled)
        {
            // A '-' prefix marks the expanded state and a '+' marks the collapsed state; the rest
            // of the label stays the same.
            TogglePalsInfoBtnText = (isPalsEnabled ? "-" : "+") + " Add existing Pals Rewards # (optional)";
        }
        private void SetPalsToggleContentDescription()
        {
            // The state word is appended to a fixed sentence so screen readers announce whether
            // the section is open.
            var palsState = IsPalsExpanded ? "Expanded." : "Collapsed.";
            PalsToggleContentDescription = "Add existing pals rewards number, optional. " + palsState + ".";
        }

        /// <summary>
        /// Opens the asset viewer on a one-item list holding the receipt image, with that same item
        /// passed as the selected asset and ChangePresentation set.
        /// </summary>
        private async Task ShowReceiptWithPalsNumber()
        {
            var assets = new List<Asset>
                {
                    new Asset { ImageUrl = ImageStrings.img_receipt }
                };
            await NavigationService.Navigate<AssetViewerParameter>(typeof(AssetViewerViewModel), new AssetViewerParameter(assets, assets[0]) { ChangePresentation = true });
        }

        /// <summary>
        /// Check order matters. The food-club flow closes with a false result so the caller learns
        /// that no account was created. Next, if NavigatesBackToLogin is set, the stack pops back
        /// to LoginViewModel. Otherwise the screen simply closes with no result.
        /// </summary>
        private Task NavigateBack()
        {
            if (Parameter.StartOfLoginFlow == LoginSource.FoodClub)
            {
                return Close(new UserRegistrationResult(false));
            }
            if (Parameter.NavigatesBackToLogin)
            {
                return NavigationService.ChangePresentation(new PopToViewModelPresentationHint(this, typeof(LoginViewModel)));
            }
            return Close();
        }

        /// <summary>
        /// Flips the mask state, updates the button text, mirrors both into PasswordEntry, and
        /// revalidates before calling OnShowPassword. It then notifies the view under the
        /// IsPasswordHidden key. The awaited completed task only gives MvxAsyncCommand an async
        /// body.
        /// </summary>
        async Task TogglePasswordShowHideAsync()
        {
            IsPasswordHidden = !IsPasswordHidden;
            ShowHidPasswordBtnText = IsPasswordHidden ? "Show" : "Hide";
            PasswordEntry.HideShowButtonText = ShowHidPasswordBtnText;
            PasswordEntry.IsPasswordHidden = IsPasswordHidden;
            PasswordEntry.Validate();
            PasswordEntry.OnShowPassword();

            RaiseViewInteractionRequest(nameof(IsPasswordHidden), this);

            await Task.CompletedTask;
        }

        async Task CreateUserAsync()
        {
            // Continues only when the helper reports no invalid-input alert was needed.
            // IsPalsExpanded is passed so the rewards and phone cells are judged only when that
            // section is open.
            if (!await SolvonixAccountHelper.ShouldDisplayInvalidAlertAsync(this, IsPalsExpanded, FirstNameEntry, LastNameEntry, EmailEntry, PasswordEntry, PalsEntry, PhoneEntry))
            {
                // The request is built once, before the API call, from the current cell values.
                // The final string argument is the literal name of this view model.
                var userRequestModel = SolvonixAccountHelper.CreateUserRequest(FirstNameEntry?.Value,
                                                                            LastNameEntry?.Value,
                                                                            EmailEntry?.Value,
                                                                            PasswordEntry.Value,
                                                                            PalsEntry?.Value,
                                                                            PhoneEntry?.Value,
                                                                            IsPalsExpanded,
                                                                            "UserRequestViewModel");

                // Runs only when the registration conflict prompt chooses login. It opens
                // LoginViewModel with the entered email prefilled. If both flags are set,
                // LoginSource.Cart wins because it is assigned second.
                Action loginAction = async () =>
                {
                    //user already exists
                    var parameter = new LoginParameter { User = new User { Email = EmailEntry.Value } };
                    if (Parameter.ShouldShowMainViewModel)
                    {
                        parameter.StartOfLoginFlow = LoginSource.Intro;
                    }
                    if (Parameter.ShouldPushCheckoutViewModel)
                    {
                        parameter.StartOfLoginFlow = LoginSource.Cart;
                    }

                    await NavigationService.Navigate<LoginViewModel, LoginParameter>(parameter);
                };

                // GetFromApi wraps the whole sequence; the trailing arguments are null, true and
                // this method's name. The email and password are copied into locals at the start
                // of the lambda, so the login below uses those copies.
                await GetFromApi(async () =>
                {
                    var email = EmailEntry.Value;
                    var password = PasswordEntry.Value;
                    var success = false;

                    try
                    {
                        await AccessManagementService.PostRegistationRequestAsync(userRequestModel, true);
                        success = true;

                    }
                    catch (ServerException ex)
                    {
                        // A 409 Conflict is answered with the fix-or-login prompt, using the
                        // server's title and message. The return skips login and
                        // ContinueAfterLogin. Any other server error is rethrown to GetFromApi.
                        if (ex.StatusCode == HttpStatusCode.Conflict)
                        {
                            await this.CreateAccountPromptFixOrLogin(loginAction, ex.Title, ex.ApiErrorResponseMessage);
                            return;
                        }
                        throw ex;
                    }

                    // This point is reached only after the post succeeded, so success is true when
                    // it is passed on. Login uses the password token type, and the local copies
                    // are blanked once login returns.
                    await LoginAndMergeCartAsync(email, password, AuthTokenType.Password);
                    email = string.Empty;
                    password = string.Empty;
                    await ContinueAfterLogin(success);
                }, null, true, nameof(CreateUserAsync));
            }
        }

        /// <summary>
        /// Called back by SignInWithThirdPartyViewModel with the provider's email, token and token
        /// type. It logs in, optionally uploads stored pet data, then continues through
        /// ContinueAfterLogin.
        /// </summary>
        async Task DirectLoginWithThirdParty(string email, string token, AuthTokenType authTokenType)
        {
            await GetFromApi(async () =>
            {
                var success = false;
                try
                {
                    try
                    {
                        await LoginAndMergeCartAsync(email, token, authTokenType);
                        success = true;
                    }
                    catch (SALException ex)
                    {
                        // A 400 Bad Request is shown as a login failure. Busy state is forced off
                        // so the alert is usable and restored afterward. The return skips the pet
                        // upload and the continuation. Other SAL errors are rethrown.
                        if (ex.StatusCode == HttpStatusCode.BadRequest)
                        {
                            IsBusy = false;
                            var errorAlertConfig = new AlertConfig()
                                                        .SetTitle(strings.Error)
                                                        .SetMessage(strings.Login_Failure)
                                                        .SetOkText(strings.OK);
                            ForceNotBusy();
                            await UserDialogs.AlertAsync(errorAlertConfig);
                            ForceBusyIfPreviouslyWasBusy();
                            return;
                        }
                        else
                        {
                            throw ex;
                        }
                    }
                }
                finally
                {
                    // Clears the busy flag whether login succeeded, failed with the alert, or
                    // threw.
                    IsBusy = false;
                }

                // Only on this third-party path, pet data saved in settings is uploaded as a pet
                // using the related objects of the static pet type whose text is "Dog". A refresh
                // message is then published. Any exception from the upload is swallowed so the
                // user still continues after login.
                var petData = Settings.FoodCoachPetData;
                if (petData != null)
                {

                    try
                    {
                        await AccountService.PutPetAsync(petData.ToPet(SolvonixStaticDataService.StaticData?.ListOfPetTypes?.FirstOrDefault(x => x.Text == "Dog")?.RelatedObjects), "Food Coach");
                        Messenger.Publish(new MyPetListNeedsRefresh(this, NullParam.New));
                    }
                    catch { }
                }

                await ContinueAfterLogin(success);
            },
            null, true, nameof(DirectLoginWithThirdParty));
        }

        /// <summary>
        /// Called from the view with an action key. Each known key picks a title and URL for the
        /// terms page. The Navigate calls here are not awaited.
        /// </summary>
        public void ShowPolicy(string actionKey)
        {
            string url = null;
            string pageTitle = null;

            // A key that is not one of the three policy keys opens Help instead of the terms page.
            switch (actionKey)
            {
                case policy_tnc:
                    pageTitle = policy_tnc_text;
                    url = @"https://www.solvonix.example/content/solvonix/SolvonixStore/en_US/pet-services/help/help-pals-rewards.html?channel=mobile";
                    break;
                case policy_use:
                    pageTitle = policy_use_text;
                    url = @"https://www.solvonix.example/content/solvonix/SolvonixStore/en_US/pet-services/terms-of-use.html?channel=mobile";
                    break;
                case policy_privacy:
                    pageTitle = policy_privacy_text;
                    url = @"https://www.solvonix.example/content/solvonix/SolvonixStore/en_US/pet-services/terms-of-use/privacy-policy.html?channel=mobile";
                    break;
                default:
                    NavigationService.Navigate(typeof(HelpViewModel));
                    return;
            }
            NavigationService.Navigate<TermsAndConditionsViewModel, TermsAndConditionsParameter>(new TermsAndConditionsParameter(pageTitle, url));
        }

        /// <summary>
        /// Sends the text to the platform's accessibility announcer, optionally waits timeDelay
        /// milliseconds, and always returns true.
        /// </summary>
        async Task<bool> AnnounanceAccessibilityText(string text, int timeDelay = 0)
        {
            Mvx.IoCProvider.Resolve<IPlatformService>().AccessibilityAnnouncement(text);
            if (timeDelay > 0)
            {
                await Task.Delay(timeDelay);
            }
            return true;
        }

        protected override async Task ContinueAfterLogin(bool success)
        {
            // On iOS the method waits 900 ms after the announcement before navigating; other
            // platforms announce without waiting.
            if (Mvx.IoCProvider.Resolve<IPlatformService>().GetDeviceInfo().Platform == Platform.iOS)
            {
                await AnnounanceAccessibilityText("User logged in successfully", 900);
            }
            else
            {
                await AnnounanceAccessibilityText("User logged in successfully");
            }
            // Only the first matching flag is used, in this order: Rx, add pet, grooming, store
            // details, complete care, food coach, membership, result event, then the food-club and
            // services login sources, and finally a plain close.
            if (Parameter.ShouldPopToRx)
            {
                await NavigationService.ChangePresentation(new PopToViewModelPresentationHint(this, typeof(RxInfoMainViewModel)));
                Messenger.Publish(new LoginFromPDPMessage(this));
            }
            else if (Parameter.ShouldShowAddPet)
            {
                Logger?.LogDebugEvent("Reload Event Debug", "user-request-show-add-pet");

                // Starts the pet intro flow with a new Pet marked as user signup and not
                // onboarding, and passes ShouldShowMainViewModel through.
                await NavigationService.Navigate<IntroStep1ViewModel, PetParameter>(new PetParameter { Pet = new Pet(), IsUserSignup = true, IsOnBoarding = false, ShouldShowMainViewModel = Parameter.ShouldShowMainViewModel });
            }

            else if (Parameter.ShouldPopToGrooming)
            {
                await Close();
            }

            else if (Parameter.ShouldPopToStoreDetails)
            {
                // Closes this screen first, then pops the stack back to StoreDetailViewModel.
                await Close();
                await NavigationService.ChangePresentation(new PopToViewModelPresentationHint(this, typeof(StoreDetailViewModel)));
            }

            else if (Parameter.ShouldReturnToCompleteCare)              
            {
                // Records the sign-in with the entered email as username and "Is New Account" set
                // to "Yes". It then switches to the complete-care tab and closes.
                TrackingService.PostTrackingEvent("cc-user-signed-in", new Dictionary<string, string>() { { "Username", EmailEntry.Value }, { "Is New Account", "Yes" } });

                await NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(CompleteCareViewModel), null));
                await Close();
            }

            else if (Parameter.ShouldPopToFoodCoach)
            {
                await Close();
            }
            else if (Parameter.ShouldPopToMembership)
            {
                await Close();
            }
            else if (Parameter?.ShouldRaiseResultEvent ?? false)
            {
                // The null-conditional check treats a missing parameter as false here. success
                // maps to ModalResult.Success and anything else to ModalResult.None.
                await CloseAndPublish(new ModalClosedMessage(this, success ? ModalResult.Success : ModalResult.None));
            }
            else if (Parameter.StartOfLoginFlow == LoginSource.FoodClub)
            {
                // Food-club and services callers get the success value back as a
                // UserRegistrationResult.
                await Close(new UserRegistrationResult(success));
            }
            else if (Parameter.StartOfLoginFlow == LoginSource.Services)
            {
                await Close(new UserRegistrationResult(success));
            }
            else
            {
                await Close();
            }
        }
        /// <summary>
        /// Opens the Help screen, the same destination ShowPolicy uses for an unknown key.
        /// </summary>
        private async Task DoShowTncToLegalAsync()
        {
            await NavigationService.Navigate(typeof(HelpViewModel));
        }

        /// <summary>
        /// Builds a signup request from only the email and password cell values, with null for the
        /// third argument.
        /// </summary>
        UserRegistrationRequest CreateUserRequest()
        {
            return new UserRegistrationRequest().CreateSignupRequest(EmailEntry.Value, PasswordEntry.Value, null);
        }

        /// <summary>
        /// Prefills the email only when the incoming request carries a non-empty one, so a null
        /// parameter or email leaves the cell as it is. A modal root swaps the back-arrow image for
        /// the close image. The login flags are copied into SignInWithThirdParty so third-party
        /// sign-ins route the same way.
        /// </summary>
        protected override Task Init(UserRegistrationParameter parameter)
        {
            var emailToUse = parameter?.UserRequest?.Email;
            if (!string.IsNullOrEmpty(emailToUse))
            {
                EmailEntry.Value = emailToUse;
            }
            if (Parameter.IsModalRoot)
            {
                ImageButtonImage = ImageStrings.btn_X;
            }

            IsModalRoot = parameter.IsModalRoot;
            SignInWithThirdParty.ShouldRaiseResultEvent = parameter.ShouldRaiseResultEvent;
            SignInWithThirdParty.StartOfLoginFlow = parameter.StartOfLoginFlow;
            return Task.FromResult(0);
        }

        /// <summary>
        /// Collapsing clears the rewards and phone values and hides their icons, so leftover input
        /// is neither validated nor sent. The title and description are then refreshed, the view is
        /// notified, and the description is sent over MessagingCenter for screen-reader
        /// announcement.
        /// </summary>
        async Task OnTogglePalsEntryAsync()
        {
            IsPalsExpanded = !IsPalsExpanded;
            if (!IsPalsExpanded)
            {
                if (PalsEntry != null)
                {
                    PalsEntry.Value = null;
                    PalsEntry.ValidationIconVisible = false;
                }
                if (PhoneEntry != null)
                {
                    PhoneEntry.Value = null;
                    PhoneEntry.ValidationIconVisible = false;
                }

            }
            SetToggleRewardsBtnTitle(IsPalsExpanded);
            SetPalsToggleContentDescription();

            RaiseViewInteractionRequest(nameof(TogglePalsInfoBtnText), this);
            Xamarin.Forms.MessagingCenter.Send(this, "TriggerPalsToggleTalkbackMessage", PalsToggleContentDescription);
            await Task.CompletedTask;
        }

        async Task DoScanBarcodeAsync()
        {
            // Only a Denied status stops the scan with an alert; any other returned status goes on
            // to the scanner.
            var permissionStatus = await PermissionHelper.RequestNonLocationPermission(Plugin.Permissions.Abstractions.Permission.Camera);

            if (permissionStatus == Plugin.Permissions.Abstractions.PermissionStatus.Denied)
            {
                await UserDialogs.AlertAsync("Camera permissions are required to scan barcodes");
                return;
            }


            // The first callback is empty, so nothing happens on that path. The second receives
            // the scanned text.
            await PlatformService.ScanBarcode(this, () =>
            {
            }, async result =>
            {
                // A null scan result clears the rewards cell.
                if (result == null)
                {
                    PalsEntry.Value = null;
                    return;
                }
                else
                {
                    PalsEntry.Value = result;
                    // The scanned text stays in the cell either way. For example, an 8-character
                    // code is kept but shows the error alert, while a 9-character code is
                    // validated instead.
                    if (result?.Length != 9)
                        await ShowPalsErrorAsync();
                    else
                    {
                        PalsEntry.Validate();
                    }
                }
            });
        }

        Task ShowPalsErrorAsync()
        {
            return UserDialogs.AlertAsync(pals_scan_error_text);
        }

    }
}
