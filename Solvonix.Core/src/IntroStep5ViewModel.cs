/*
 * Drives the last onboarding step, where a visitor enters name, email, password and optional
 * rewards and phone fields, then registers, logs in and saves the pet gathered in earlier steps.
 * The constructor builds six entry cells. Each cell reports changes to its validation icon to the
 * view through an interaction key, and every cell is wired to CreateCommand. DoCreateUserAsync
 * runs registration, login and pet creation in that order. Three success flags let a repeated run
 * skip steps already done, and a retry counter decides between rethrowing and leaving for the main
 * screen. CreateAndSavePetProfile saves the pet and its image, clears the credentials, publishes
 * change messages and picks the next screen from the pet parameter flags.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using Acr.UserDialogs;
using Microsoft.Extensions.Logging;
using DataObjects = Solvonix.DataObjects;
using MvvmCross.Commands;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Plugin.Permissions.Abstractions;

namespace Solvonix.Core
{
    public class IntroStep5ViewModel : BaseIntroStepViewModel
	{
        public EntryCellViewModel EmailEntry { get; set; }
        public EntryCellViewModel PasswordEntry { get; set; }
        public EntryCellViewModel FirstName { get; set; }
        public EntryCellViewModel LastName { get; set; }
        public EntryCellViewModel PalsNumber { get; set; }
        public EntryCellViewModel PhoneNumber { get; set; }
        /// <summary>
        /// Set in Init from whether the incoming parameter carries new image data.
        /// </summary>
        public bool ImageDataSelected { get; private set; }
        /// <summary>
        /// Nine matches the length both scan handlers require before accepting a scanned rewards
        /// number.
        /// </summary>
        public int PalsNumberMaxLength => 9;
        public int PhoneNumMaxLength => 10;

        /// <summary>
        /// These flags persist across runs of DoCreateUserAsync on this instance, so a run after a
        /// partial failure skips the registration, login or pet creation steps that already
        /// completed.
        /// </summary>
        private bool _UserCreationSucceeded;
        private bool _LoginSucceeded;
        private bool _PetCreationSucceeded;
        /// <summary>
        /// Counts failures of login or pet creation; it is reset to zero after each step that
        /// succeeds.
        /// </summary>
        private int _RetryCount;
        /// <summary>
        /// The outer catch compares the count with this limit and navigates away only when the
        /// count is greater than 1.
        /// </summary>
        private const int _RetryLimit = 1;

        public string TncHtmlText {
            get => _tncHtmlText;
            set => SetProperty(ref _tncHtmlText, value);
        }
        public string PetTypeIconImageName { 
            get => _PetTypeIconImageName;
            set => SetProperty(ref _PetTypeIconImageName, value);
        }

        public bool IsPalsEnabled {
            get => _isPalsEnabled;
            set => SetProperty(ref _isPalsEnabled, value);
        }
        public string PalsToggleContentDescription {
            get => _palsToggleContentDescription;
            set => SetProperty(ref _palsToggleContentDescription, value);
        }
        public bool IsPasswordObscured {
            get => _isPasswordObscured;
            set => SetProperty(ref _isPasswordObscured, value);
        }
        public string PasswordShowHideText {
            get => _passwordShowHideText;
            set => SetProperty(ref _passwordShowHideText, value);
        }
        public string PasswordShowHideTextContentDescription {
            get => _passwordShowHideTextContentDescription;
            set => SetProperty(ref _passwordShowHideTextContentDescription, value);
        }
        public string ToggleRewardsTitle {
            get => _ToggleRewardsTitle;
            set => SetProperty(ref _ToggleRewardsTitle, value);
        }
        /// <summary>
        /// Read live from the account service each time; when true, DoCreateUserAsync skips
        /// registration and login and goes straight to pet creation.
        /// </summary>
        public bool UserIsAuthenticated => AccountService.IsUserLoggedIn;
        public string PalsToggleBtnTitle {
            get => _palsToggleBtnTitle;
            set => SetProperty(ref _palsToggleBtnTitle, value);
        }

        /// <summary>
        /// Keys accepted by ShowPolicy; any other key opens the help screen instead of a policy
        /// page.
        /// </summary>
        public const string policy_use = "policy_use";
        public const string policy_tnc = "policy_tnc";
        public const string policy_privacy = "policy_privacy";
        public const string policy_use_text = "Terms of Use";
        public const string policy_tnc_text = "Pals Terms & Conditions";
        public const string policy_privacy_text = "Privacy Policy";
        public const string pals_scan_error_text = "We were unable to detect a PALs Barcode.Please verify the PALs Barcode is correct and try again.";
        /// <summary>
        /// Rendered as HTML, hence the escaped ampersand; the three underlined phrases match the
        /// policy titles above.
        /// </summary>
        public const string tnc_html_text = "By clicking Save My Pet's App, you agree to <b><u>Pals Terms &amp; Conditions</u></b>, <b><u>Terms of Use</u></b>, and <b><u>Privacy Policy</u></b>.";

        /// <summary>
        /// nameof makes each key equal to its own identifier; these keys go to
        /// RaiseViewInteractionRequest so the view can tell which entry's icon changed.
        /// </summary>
        public const string firstNameValidationIconVisible = nameof(firstNameValidationIconVisible);
        public const string lastNameValidationIconVisible = nameof(lastNameValidationIconVisible);
        public const string emailValidationIconVisible = nameof(emailValidationIconVisible);
        public const string passwordValidationIconVisible = nameof(passwordValidationIconVisible);
        public const string palsNumberValidationIconVisible = nameof(palsNumberValidationIconVisible);
        public const string phoneNumberValidationIconVisible = nameof(phoneNumberValidationIconVisible);
        public const string cancelScan = nameof(cancelScan);

        public string CreateInstructions => "Proceed below to create a Solvonix Pals account and save.";

        public string PasswordRequirementsText {
            get => _passwordRequirementsText;
            set => SetProperty(ref _passwordRequirementsText, value);
        }

        private string _tncHtmlText;
        private string _PetTypeIconImageName;
        private bool _isPalsEnabled;
        private string _palsToggleContentDescription;
        private bool _isPasswordObscured;
        private string _passwordShowHideText;
        private string _passwordShowHideTextContentDescription;
        private string _ToggleRewardsTitle;
        private string _palsToggleBtnTitle;
        private string _passwordRequirementsText;
        private IMvxCommand _toggleSecurePasswordCommand;
        private IMvxCommand _ToggleRewardsEntryCommand;
        private IMvxCommand _GoBackCommand;
        private IMvxCommand _createCommand;
        private IMvxCommand _loginCommand;
        private IMvxCommand _tncToLegalCommand;
        private IMvxCommand<EntryCellViewModel> _showEmailValidationMessageCommand;
        private IMvxCommand<EntryCellViewModel> _showPasswordValidationMessageCommand;
        private IMvxCommand<EntryCellViewModel> _showFirstNameValidationMessageCommand;
        private IMvxCommand<EntryCellViewModel> _showLastNameValidationMessageCommand;
        private IMvxCommand<EntryCellViewModel> _showPalsNumberValidationMessageCommand;
        private IMvxCommand<EntryCellViewModel> _showPhoneNumberValidationMessageCommand;
        private IMvxCommand _barcodeCommand;

		#region Methods
		public IntroStep5ViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
		{
            PasswordRequirementsText = strings.password_requirements;

            // Each cell gets CreateCommand, which is built lazily on first access here, and a
            // callback that forwards the cell's current ValidationIconVisible to the view under
            // its key. The boolean is true only for the four cells whose labels carry an asterisk.
            FirstName = SolvonixAccountHelper.GetAccountEntryCell(AccountEntryCellTypes.FirstName, CreateCommand, true, "First Name*", raiseParentInteraction: (string s, object o) =>
            {
                RaiseViewInteractionRequest(firstNameValidationIconVisible, FirstName.ValidationIconVisible);
            }, instanceName: nameof(this.FirstName));

            LastName = SolvonixAccountHelper.GetAccountEntryCell(AccountEntryCellTypes.LastName, CreateCommand, true, "Last Name*", raiseParentInteraction: (string s, object o) =>
            {
                RaiseViewInteractionRequest(lastNameValidationIconVisible, LastName.ValidationIconVisible);
            }, instanceName: nameof(LastName));

            EmailEntry = SolvonixAccountHelper.GetAccountEntryCell(AccountEntryCellTypes.Email, CreateCommand, true, "Email*", raiseParentInteraction: (string s, object o) =>
            {
                RaiseViewInteractionRequest(emailValidationIconVisible, EmailEntry.ValidationIconVisible);
            }, instanceName: nameof(EmailEntry));

            PasswordEntry = SolvonixAccountHelper.GetAccountEntryCell(AccountEntryCellTypes.Password, CreateCommand, true, "Password*", raiseParentInteraction: (string s, object o) =>
            {
                RaiseViewInteractionRequest(passwordValidationIconVisible, PasswordEntry.ValidationIconVisible);
            }, instanceName: nameof(PasswordEntry));

            PalsNumber = SolvonixAccountHelper.GetAccountEntryCell(AccountEntryCellTypes.PalsRewardNumber, CreateCommand, false, "Pals Rewards Number", raiseParentInteraction: (string s, object o) =>
            {
                RaiseViewInteractionRequest(palsNumberValidationIconVisible, PalsNumber.ValidationIconVisible);
            }, instanceName: nameof(PalsNumber));

            // The phone cell is handed the rewards cell as palsEntry, which ties the two together
            // as the phone cell's accessibility label describes.
            PhoneNumber = SolvonixAccountHelper.GetAccountEntryCell(AccountEntryCellTypes.PhoneNumber, CreateCommand, false, "Phone Number", palsEntry: PalsNumber, raiseParentInteraction: (string s, object o) =>
            {
                RaiseViewInteractionRequest(phoneNumberValidationIconVisible, PhoneNumber.ValidationIconVisible);
            }, instanceName: nameof(PhoneNumber));

            PalsNumber.AccessibilityLabel = "Pals Rewards Number.";
            PhoneNumber.AccessibilityLabel = "Phone Number, required if pals number entered.";

            // Backing fields are set without change notification before the helper calls below,
            // because those helpers read IsPasswordObscured and IsPalsEnabled to build their
            // texts.
            _isPasswordObscured = true;
            _isPalsEnabled = false;

			PasswordShowHideText = "Show";
            TncHtmlText = tnc_html_text;
            SetPalsToggleContentDescription();
            SetShowPasswordButtonContentDescription();
            SetToggleRewardsBtnTitle(_isPalsEnabled);
        }

        /// <summary>
        /// Receives the pet built in earlier steps, stores its icon name and whether an image was
        /// picked, then passes the parameter on to the base Init.
        /// </summary>
        protected override Task Init(PetParameter parameter)
        {
            // Tests the Parameter property rather than the argument, and posts the tracking event
            // only for onboarding.
            if (Parameter != null && Parameter.IsOnBoarding)
            {
                TrackingService.PostTrackingEvent("intro-step5");
            }
            try
            {
                // The icon name is the prefix followed by the pet type id. Any exception here is
                // logged with the view model and method names instead of being thrown.
                PetTypeIconImageName = ImageStrings.img_pettype_ + parameter.Pet.TypeId;
                ImageDataSelected = parameter.NewPetImageData != null;
            }
            catch (Exception ex)
            {
                var properties = new Dictionary<string, string>
                {
                    {"viewModel_name", nameof( IntroStep5ViewModel) },
                    {"method_name", nameof (Init)},
                    {"ExceptionMessage", ex.Message }
                };

                Logger.Error(ex, properties);
            }
            finally
            {
                // Runs even after an exception, so the vet name and vet phone are blanked before
                // the pet is saved later.
                parameter.Pet.VetName = "";
                parameter.Pet.VetPhone = new DataObjects.PhoneNumber { Number = "" };
            }
            return base.Init(parameter);
        }

        private Task DoGoBack()
        {
            return Close();
        }

        #region BaseIntroStepViewModel Action Methods

        private async Task DoShowTncToLegalAsync()
        {
            await NavigationService.Navigate(typeof(HelpViewModel));
        }

        /// <summary>
        /// Shows the entry's ValidationFailureText in an accessible alert that is given that entry,
        /// with a single Ok button.
        /// </summary>
        private async Task DoShowInvalidEntryMessageAsync(EntryCellViewModel entry)
        {
            await PresentEntryFormAccessibleAlertAsync("Invalid Entry", entry.ValidationFailureText, new List<EntryCellViewModel> { entry }, "Ok");
        }

        /// <summary>
        /// The button text names the action now available: an obscured password shows Show and a
        /// visible one shows Hide. The interaction request lets the view switch its secure text
        /// mode.
        /// </summary>
        private async Task DoTogglePasswordDisplay()
        {
            IsPasswordObscured = !IsPasswordObscured;
            PasswordShowHideText = 
                IsPasswordObscured ? "Show"
                : "Hide";
            SetShowPasswordButtonContentDescription();
            RaiseViewInteractionRequest(nameof(IsPasswordObscured), IsPasswordObscured);
            await Task.CompletedTask;
        }

        private void SetShowPasswordButtonContentDescription()
        {
            PasswordShowHideTextContentDescription = IsPasswordObscured ? "Show password, Button" : "Hide password, Button";
        }

        private void SetToggleRewardsBtnTitle(bool isPalsEnabled) 
        {
            // For example, the title starts with a minus when rewards entry is enabled and with a
            // plus when it is collapsed.
            ToggleRewardsTitle = (isPalsEnabled ? "-" : "+") + " Add existing Pals Rewards # (optional)";
        }

        private void SetPalsToggleContentDescription()
        {
            string expandedStr = IsPalsEnabled ? "Expanded" : "Collapsed";
            PalsToggleContentDescription = "Add existing pals rewards number (optional). " + expandedStr;
        }

        /// <summary>
        /// Collapsing clears the rewards and phone values and hides their icons. This keeps hidden
        /// fields from carrying stale input into validation or into the user request, which both
        /// take IsPalsEnabled.
        /// </summary>
        private async Task DoToggleRewardsEntry()
        {
            IsPalsEnabled = !IsPalsEnabled;
            if(!IsPalsEnabled)
            {
                if(PalsNumber != null)
                {
                    PalsNumber.Value = null;
                    PalsNumber.ValidationIconVisible = false;
                }
                if(PhoneNumber != null)
                {
                    PhoneNumber.Value = null;
                    PhoneNumber.ValidationIconVisible = false;
                }
            }
            SetPalsToggleContentDescription();
            SetToggleRewardsBtnTitle(IsPalsEnabled);
            // Sends the new title to the view as an interaction under its property name.
            RaiseViewInteractionRequest(nameof(ToggleRewardsTitle), ToggleRewardsTitle);
            await Task.CompletedTask;
        }

        /// <summary>
        /// Maps a policy key to a title and address and opens them in TermsAndConditionsViewModel.
        /// An unknown or null key falls to the default branch, opens the help screen and returns
        /// early.
        /// </summary>
        public void ShowPolicy(string actionKey)
        {
            string url = null;
            string title = null;

            switch (actionKey)
            {
                case policy_tnc:
                    title = policy_tnc_text;
                    url = "https://www.store.example/content/en_US/pet-services/help/help-pals-rewards.html?channel=mobile";
                    break;
                case policy_use:
                    title = policy_use_text;
                    url = "https://www.store.example/content/en_US/pet-services/terms-of-use.html?channel=mobile";
                    break;
                case policy_privacy:
                    title = policy_privacy_text;
                    url = "https://www.store.example/content/en_US/pet-services/terms-of-use/privacy-policy.html?channel=mobile";
                    break;
                default:
                    NavigationService.Navigate(typeof(HelpViewModel));
                    return;
            }

           NavigationService.Navigate<TermsAndConditionsViewModel, TermsAndConditionsParameter>(new TermsAndConditionsParameter(title, url));
        }

        #endregion BaseIntroStepViewModel Action Methods

        #region Screen Action Methods

        /// <summary>
        /// Validation runs first and ends the command if the helper reports that an alert was
        /// needed. The request model is built once per run, outside the API lambda.
        /// </summary>
        private async Task DoCreateUserAsync()
        {
            if(await SolvonixAccountHelper.ShouldDisplayInvalidAlertAsync(this, IsPalsEnabled, FirstName, LastName, EmailEntry, PasswordEntry, PalsNumber, PhoneNumber))
                return;

            var userRequestModel = SolvonixAccountHelper.CreateUserRequest(FirstName?.Value, LastName?.Value, EmailEntry?.Value, PasswordEntry.Value, PalsNumber?.Value, PhoneNumber?.Value, IsPalsEnabled, "Onboarding");

            // The work runs inside GetFromApi, with DoCreateUserAsync itself passed as the second
            // argument.
            await GetFromApi(async () =>
            {
                // Email and password are copied at the start because CreateAndSavePetProfile later
                // empties both entries while login still needs them.
                var email = EmailEntry.Value;
                var password = PasswordEntry.Value;

                try
                {
                    if (!UserIsAuthenticated)
                    {
                        if (!_UserCreationSucceeded )
                        {
                            try
                            {
                                await AccessManagementService.PostRegistationRequestAsync(userRequestModel, true);
                            }
                            catch (Solvonix.SAL.ServerException e)
                            {
                                // A server error on registration leaves _UserCreationSucceeded
                                // false and clears the busy state. The user is then prompted to
                                // correct the form or log in, and the login choice opens the login
                                // screen with the email filled in.
                                IsBusy = false;
                                System.Action resultAction = async () =>
                                {
                                    await DoLoginAsync();
                                };

                                await this.CreateAccountPromptFixOrLogin(resultAction, e.Title, e.ApiErrorResponseMessage);

                                // Leaves only the lambda passed to GetFromApi, skipping login and
                                // pet creation for this run.
                                return; //to exit out of the overall Task function
                            }
                        }
                        // Reached only when registration succeeded on this run or on an earlier
                        // one.
                        _UserCreationSucceeded = true;
                        _RetryCount = 0;

                        if(!_LoginSucceeded)
                        {
                            try
                            {
                                await LoginAndMergeCartAsync(email, password, DataObjects.AuthTokenType.Password);
                            }
                            catch
                            {
                                // Counts the failure before rethrowing to the outer catch, which
                                // compares the count with the limit.
                                _RetryCount++;
                                throw;
                            }
                        }
                        _LoginSucceeded = true;
                        _RetryCount = 0;
                    }

                    if(!_PetCreationSucceeded)
                    {
                        try
                        {
                            await CreateAndSavePetProfile();
                        }
                        catch
                        {
                            _RetryCount++;
                            throw;
                        }
                    }
                    _PetCreationSucceeded = true;
                    _RetryCount = 0;

                }
                catch (Exception e)
                {
                    // When the user is not signed in, the resets after the registration and login
                    // steps run on every pass, so a failure raises the count to 1 at most and is
                    // rethrown. Only a signed-in user has no reset before pet creation. There,
                    // repeated pet failures can push the count from 1 to 2, and the user is then
                    // sent to the main screen on the complete care or shop tab instead of getting
                    // the error.
                    if (_RetryCount > _RetryLimit)
                    {
                        await NavigationService.Navigate<TabParameter>(typeof(MainViewModel), new TabParameter(Parameter.IsCompleteCare ? Tab.CompleteCare : Tab.Shop));
                    }
                    else
                    {
                        throw e;
                    }
                }
                finally
                {
                    // Clears the busy flag after success, after failure and after the early return
                    // for a registration error.
                    IsBusy = false;
                }
            }, DoCreateUserAsync);
        }

        private async Task DoLoginAsync()
        {
            // This local named Parameter hides the property; this.Parameter hands the new pet over
            // so the login flow carries it onward.
            var Parameter = new LoginParameter
            {
                User = new DataObjects.User() { Email = EmailEntry.Value },
                IsContinueAsGuestVisible = false,
                NewPetProfile = this.Parameter,
                StartOfLoginFlow = LoginSource.IntroComplete
            };

            await NavigationService.Navigate(typeof(LoginViewModel), Parameter);
        }

        private async Task CreateAndSavePetProfile()
        {
            // The timing event name depends on whether an image upload follows the pet save.
            var eventName = Parameter.NewPetImageData != null ? "Create Pet With Image API Calls" : "Create Pet Without Image API Call";

            EventTimingService.StartTimingEvent(eventName);

            var petId = Settings.CurrentPetId;

            // If the saved pet comes back null, the current pet id update and the image upload are
            // skipped, but clearing, messages and navigation still run.
            var pet = await AccountService.PutPetAsync(Parameter.Pet, Parameter.CameFromParameter);

            if (pet != null)
            {
                // Pet selector flows leave the current pet id unchanged.
                if (!Parameter.IsPetSelector)
                {
                    Settings.CurrentPetId = pet.Id;
                }

                if (Parameter.NewPetImageData != null)
                {
                    // The image is uploaded only after the pet is saved, because the upload needs
                    // the returned pet id.
                    await AccountService.PutPetImageAsync(pet.Id, Parameter.NewPetImageData);
                    
                }
            }

            // Credentials are emptied once the pet is saved; DoCreateUserAsync already holds its
            // own copies.
            EmailEntry.Value = string.Empty;
            PasswordEntry.Value = string.Empty;

            EventTimingService.StopTimingEvent(eventName);

            // Both messages go out with Settings.CurrentPetId, which in the pet selector flow is
            // still the earlier id.
            Messenger.Publish(new MyPetChanged(this, Settings.CurrentPetId));
            Messenger.Publish(new MyPetListNeedsRefresh(this, NullParam.New));

            // The flags are checked in this order, so onboarding wins: a parameter with both
            // IsOnBoarding and IsCompleteCare set opens the main screen on the complete care tab.
            if (Parameter.IsOnBoarding)
            {
                await NavigationService.Navigate<TabParameter>(typeof(MainViewModel), new TabParameter(Tab.CompleteCare));
            }

            else if (Parameter.IsCompleteCare)
            {
                // Switches to the complete care tab, then closes this screen.
                await NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(CompleteCareViewModel)));
                await Close();
            }
            else if (Parameter.IsUserSignup)
            {
                await NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ProfileViewModel)));
            }

            else if (Parameter.IsPetSelector)
            {
                // Pops back to the pet selector list instead of switching tabs.
                await NavigationService.ChangePresentation(new PopToViewModelPresentationHint(this, typeof(PetSelectorListViewModel)));
            }
            else
            {
                await NavigationService.ChangePresentation(new ChangeTabPresentationHint(typeof(ProfileViewModel)));
            }
        }

        private async Task DoScanBarcodeAsync()
        {
            // Only a Denied status stops the scan; any other status goes on to the camera.
            var perm = await PermissionHelper.RequestNonLocationPermission(Permission.Camera);
            if(perm == PermissionStatus.Denied)
            {
                await UserDialogs.AlertAsync("Camera permissions are required to scan barcodes");
                return;
            }

            // ScanBarcode gets two callbacks: one subscribes OnBarcodeScanned to
            // BarcodeScanMessage, and the other takes the result string directly. Both accept only
            // nine-character results.
            await PlatformService.ScanBarcode(this, () =>
                {
                    SubscribeForMessage<BarcodeScanMessage>(OnBarcodeScanned);
                }, async (string result) =>
                {
                    // For example, an eight-character code shows the rewards error alert and
                    // leaves the entry unchanged.
                    if (result.Length != 9)
                    {
                        await ShowPalsErrorAsync();
                    }
                    else
                    {
                        PalsNumber.Value = result;
                        PalsNumber.Validate(false);
                    }
                });
        }

        private async void OnBarcodeScanned(BarcodeScanMessage obj)
        {
            // Uses the same nine-character rule as the direct scan callback, taking the code from
            // the message parameter.
            if (obj.Parameter.Length != 9)
            {
                await ShowPalsErrorAsync();
            }
            else
            {
                PalsNumber.Value = obj.Parameter;
            }
        }
        private Task ShowPalsErrorAsync()
        {
            return UserDialogs.AlertAsync(pals_scan_error_text);
        }

        #endregion Screen Action Methods

        #region Screen Command Methods

        /// <summary>
        /// Each command is created on first access and cached in its backing field, so bindings
        /// always receive the same instance.
        /// </summary>
        public IMvxCommand ToggleSecurePasswordCommand => _toggleSecurePasswordCommand ?? (_toggleSecurePasswordCommand = new MvxAsyncCommand(DoTogglePasswordDisplay));

        public IMvxCommand ToggleRewardsEntryCommand => _ToggleRewardsEntryCommand ?? (_ToggleRewardsEntryCommand = new MvxAsyncCommand(DoToggleRewardsEntry));

        public IMvxCommand GoBackCommand => _GoBackCommand ?? (_GoBackCommand = new MvxAsyncCommand(DoGoBack));

        public IMvxCommand CreateCommand => _createCommand ?? (_createCommand = new MvxAsyncCommand(DoCreateUserAsync));

        public IMvxCommand LoginCommand => _loginCommand ?? (_loginCommand = new MvxAsyncCommand(DoLoginAsync));

        public IMvxCommand TncToLegalCommand => _tncToLegalCommand ?? (_tncToLegalCommand = new MvxAsyncCommand(DoShowTncToLegalAsync));

        /// <summary>
        /// These validation commands ignore their argument and always show the message of their own
        /// entry. For example, the email command shows EmailEntry's text whatever cell is passed
        /// in.
        /// </summary>
        public IMvxCommand<EntryCellViewModel> ShowEmailValidationMessageCommand => _showEmailValidationMessageCommand ?? (_showEmailValidationMessageCommand = new MvxAsyncCommand<EntryCellViewModel>((e) =>
        {
            return DoShowInvalidEntryMessageAsync(EmailEntry);
        }));

        public IMvxCommand<EntryCellViewModel> ShowPasswordValidationMessageCommand => _showPasswordValidationMessageCommand ?? (_showPasswordValidationMessageCommand = new MvxAsyncCommand<EntryCellViewModel>((e) =>
        {
            return DoShowInvalidEntryMessageAsync(PasswordEntry);
        }));

        public IMvxCommand<EntryCellViewModel> ShowFirstNameValidationMessageCommand => _showFirstNameValidationMessageCommand ?? (_showFirstNameValidationMessageCommand = new MvxAsyncCommand<EntryCellViewModel>((e) =>
        {
            return DoShowInvalidEntryMessageAsync(FirstName);
        }));

        public IMvxCommand<EntryCellViewModel> ShowLastNameValidationMessageCommand => _showLastNameValidationMessageCommand ?? (_showLastNameValidationMessageCommand = new MvxAsyncCommand<EntryCellViewModel>((e) =>
        {
            return DoShowInvalidEntryMessageAsync(LastName);
        }));

        public IMvxCommand<EntryCellViewModel> ShowPalsNumberValidationMessageCommand => _showPalsNumberValidationMessageCommand ?? (_showPalsNumberValidationMessageCommand = new MvxAsyncCommand<EntryCellViewModel>((e) =>
        {
            return DoShowInvalidEntryMessageAsync(PalsNumber);
        }));

        public IMvxCommand<EntryCellViewModel> ShowPhoneNumberValidationMessageCommand => _showPhoneNumberValidationMessageCommand ?? (_showPhoneNumberValidationMessageCommand = new MvxAsyncCommand<EntryCellViewModel>((e) =>
        {
            return DoShowInvalidEntryMessageAsync(PhoneNumber);
        }));

        public IMvxCommand BarcodeCommand => _barcodeCommand ?? (_barcodeCommand = new MvxAsyncCommand(DoScanBarcodeAsync));

        #endregion Screen Command Methods

        #endregion Methods
    }
}
