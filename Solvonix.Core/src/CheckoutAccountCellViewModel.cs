/*
 * Drives the checkout account section: the constructor builds six entry cells through
 * SolvonixAccountHelper and wires each one's validation callback to RaiseViewInteractionRequest,
 * keyed by the string constants below. The Pals and create-account toggles clear fields, update
 * button titles and accessibility text, and tell the view through RaiseViewInteractionRequest and
 * MessagingCenter messages. The password toggle mirrors its state onto PasswordEntry. Barcode
 * scanning checks camera permission, subscribes to BarcodeScanMessage for the scan, and accepts
 * only nine-character results into PalsEntry. Policy keys are mapped to a title and page for
 * navigation.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.IoC;
using MvvmCross.Plugin.Messenger;
using Acr.UserDialogs;
using Solvonix.Core.Resources.Localization;
using MvvmCross.ViewModels;
using Xamarin.Forms;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class CheckoutAccountCellViewModel : BaseCellViewModel
    {
        /// <summary>
        /// Token for the BarcodeScanMessage subscription made when a scan starts. The scan result
        /// callback unsubscribes with it and sets it back to null, and OnBarcodeScanned
        /// unsubscribes with it only while it is not null.
        /// </summary>
        private MvxSubscriptionToken _scanMessageToken;

        #region Tnc navigation arguments
        /// <summary>
        /// Keys accepted by DoShowPolicy. Each one selects the matching *_text constant as the page
        /// title, and any other key goes to the help page.
        /// </summary>
        public const string policy_use = "policy_use";
        public const string policy_tnc = "policy_tnc";
        public const string policy_privacy = "policy_privacy";
        public const string policy_use_text = "Terms of Use";
        public const string policy_tnc_text = "Pals Terms & Conditions";
        public const string policy_privacy_text = "Privacy Policy";
        #endregion

        #region strings:
        /// <summary>
        /// Shown by ShowPalsErrorAsync when a scanned value is not exactly nine characters long.
        /// </summary>
        public const string pals_scan_error_text =
            "We were unable to detect a PALs Barcode." +
            "Please verify the PALs Barcode is correct and try again.";

        /// <summary>
        /// Contains HTML markup and the &amp;amp; entity, so the view has to render it as HTML for
        /// the ampersand and underlined links to show correctly. It is copied into TncHtmlText in
        /// the constructor.
        /// </summary>
        public const string tnc_html_text =
            "By clicking Place Order, you agree to <b><u>Pals Terms &amp; Conditions</u></b>, <b><u>Terms of Use</u></b>, and <b><u>Privacy Policy</u></b>.";
        #endregion


        #region Strings for View Interactions
        /// <summary>
        /// Keys passed as the first argument of RaiseViewInteractionRequest so the view can tell
        /// which element to update. Because nameof is used, each value is the same as its
        /// constant's name.
        /// </summary>
        public const string palsEntryOptionVisible = nameof(palsEntryOptionVisible);
        public const string createAccountOptionVisibility = nameof(createAccountOptionVisibility);


        /// <summary>
        /// Each of these keys is raised by the matching entry's validation callback in the
        /// constructor, with that entry's ValidationIconVisible as the payload.
        /// </summary>
        public const string firstNameValidationIconVisible = nameof(firstNameValidationIconVisible);
        public const string lastNameValidationIconVisible = nameof(lastNameValidationIconVisible);
        public const string emailValidationIconVisible = nameof(emailValidationIconVisible);
        public const string passwordValidationIconVisible = nameof(passwordValidationIconVisible);
        public const string palsNumberValidationIconVisible = nameof(palsNumberValidationIconVisible);
        public const string phoneNumberValidationIconVisible = nameof(phoneNumberValidationIconVisible);

        public const string cancelScan = nameof(cancelScan);
        #endregion


        #region View Model Properties:
        /// <summary>
        /// All six entries are created in the constructor. PalsEntry must exist before PhoneEntry
        /// is built, because it is passed into PhoneEntry's creation.
        /// </summary>
        public EntryCellViewModel FirstNameEntry { get; set; }
        public EntryCellViewModel LastNameEntry { get; set; }
        public EntryCellViewModel EmailEntry { get; set; }
        public EntryCellViewModel PasswordEntry { get; set; }
        public EntryCellViewModel PhoneEntry { get; set; }
        public EntryCellViewModel PalsEntry { get; set; }
        public SignInWithThirdPartyViewModel SignInWithThirdParty { get; set; }

        /// <summary>
        /// Plain auto-property with no change notification. OnToggleCreateAccountAsync sets it to
        /// false, and bindings are not told of the change.
        /// </summary>
        public bool ShouldEnablePlaceOrder { get; set; }

        public bool UserIsAuthenticated { get; set; }

        /// <summary>
        /// A weak reference, so holding it does not keep the CheckoutViewModel alive. Callers must
        /// handle TryGetTarget failing.
        /// </summary>
        public WeakReference<CheckoutViewModel> CheckoutViewModelRef { get; set; }

        public UserRegistrationRequest RegistrationRequest { get; set; }
        #endregion

        private IMvxCommand _cancelCommand;

        /// <summary>
        /// Like the other commands below, it is created lazily on first get through ??= and then
        /// cached. The constructor reads PasswordShowHideCommand and BarcodeCommand, so those two
        /// exist as soon as construction ends.
        /// </summary>
        public IMvxCommand CancelCommand
        {
            get { return _cancelCommand ??= new MvxAsyncCommand(DoClearFormAsync); }
        }

        private IMvxCommand _passwordShowHideCommand;

        public IMvxCommand PasswordShowHideCommand
        {
            get { return _passwordShowHideCommand ??= new MvxAsyncCommand(TogglePasswordShowHideAsync); }
        }

        private IMvxCommand _barcodeCommand;

        public IMvxCommand BarcodeCommand
        {
            get { return _barcodeCommand ??= new MvxAsyncCommand(DoScanBarcodeAsync); }
        }

        private IMvxCommand _togglePalsEntryCommand;

        public IMvxCommand TogglePalsEntryCommand
        {
            get { return _togglePalsEntryCommand ??= new MvxAsyncCommand(OnTogglePalsEntryAsync); }
        }

        private IMvxCommand _toggleCreateAccountCommand;

        public IMvxCommand ToggleCreateAccountCommand
        {
            get { return _toggleCreateAccountCommand ??= new MvxAsyncCommand(OnToggleCreateAccountAsync); }
        }

        private IMvxCommand _tncToLegalCommand;

        public IMvxCommand TncToLegalCommand
        {
            get { return _tncToLegalCommand ??= new MvxAsyncCommand(DoShowTncToLegalAsync); }
        }

        /// <summary>
        /// Holds the same command the constructor passes to every entry cell, so it fires for text
        /// changes in all six fields.
        /// </summary>
        public IMvxCommand TextChangedCommand { get; set; }

        #region other bindable properties:

        private string _OptInText = strings.Opt_In_Text;

        public string OptInText
        {
            get { return _OptInText; }
            set { SetProperty(ref _OptInText, value); }
        }

        private string _imageButtonImage = ImageStrings.ic_arrow_back;

        public string ImageButtonImage
        {
            get { return _imageButtonImage; }
            set { SetProperty(ref _imageButtonImage, value); }
        }

        private string _ImageAccessibilityText;

        public string ImageAccessibilityText
        {
            get { return _ImageAccessibilityText; }
            set { SetProperty(ref _ImageAccessibilityText, value); }
        }

        private string _RequiredFieldsText;

        public string RequiredFieldsText
        {
            get { return _RequiredFieldsText; }
            set { SetProperty(ref _RequiredFieldsText, value); }
        }

        private string _showHidPasswordBtnText;

        public string ShowHidPasswordBtnText
        {
            get { return _showHidPasswordBtnText; }
            set { SetProperty(ref _showHidPasswordBtnText, value); }
        }

        /// <summary>
        /// After construction this changes only through TogglePalsEntryAsync. It drives the Pals
        /// button title, the content description, and whether the Pals and phone values are kept.
        /// </summary>
        private bool _isPalsExpanded;

        public bool IsPalsExpanded
        {
            get { return _isPalsExpanded; }
            set { SetProperty(ref _isPalsExpanded, value); }
        }

        private bool _isCreateAccountExpanded;

        public bool IsCreateAccountExpanded
        {
            get { return _isCreateAccountExpanded; }
            set { SetProperty(ref _isCreateAccountExpanded, value); }
        }

        private string _togglePalsInfoBtnText;

        public string TogglePalsInfoBtnText
        {
            get { return _togglePalsInfoBtnText; }
            set { SetProperty(ref _togglePalsInfoBtnText, value); }
        }

        private string _toggleCreateAccountFormBtnText;

        public string ToggleCreateAccountFormBtnText
        {
            get { return _toggleCreateAccountFormBtnText; }
            set { SetProperty(ref _toggleCreateAccountFormBtnText, value); }
        }

        /// <summary>
        /// The constructor starts it as true. TogglePasswordShowHideAsync keeps it,
        /// ShowHidPasswordBtnText and PasswordEntry in step.
        /// </summary>
        private bool _isPasswordHidden;

        public bool IsPasswordHidden
        {
            get { return _isPasswordHidden; }
            set { SetProperty(ref _isPasswordHidden, value); }
        }

        private bool _hasRdInCart;

        public bool HasRdInCart
        {
            get { return _hasRdInCart; }
            set { SetProperty(ref _hasRdInCart, value); }
        }

        private bool _isModalRoot;

        public bool IsModalRoot
        {
            get { return _isModalRoot; }
            set { SetProperty(ref _isModalRoot, value); }
        }

        private string _tncHtmlText;

        public string TncHtmlText
        {
            get { return _tncHtmlText; }
            set { SetProperty(ref _tncHtmlText, value); }
        }

        private bool _isGuestUser;

        public bool IsGuestUser
        {
            get => _isGuestUser;
            set => SetProperty(ref _isGuestUser, value);
        }

        private string _palsToggleContentDescription;

        public string PalsToggleContentDescription
        {
            get => _palsToggleContentDescription;
            set => SetProperty(ref _palsToggleContentDescription, value);
        }

        #endregion

        #region strings bindable:

        /// <summary>
        /// Returns the same resource string as PasswordRequirements.
        /// </summary>
        public string PasswordRequirementsText { get => strings.password_requirements; }
        public string HeaderTitle { get => "Let's Set Up Your Account"; }
        public string HeaderInstrctions { get => "If you've registered with Solvonix.com, you can go back and sign in using the same email and password."; }
        public string PasswordRequirements { get => strings.password_requirements; }

        #endregion

        /// <summary>
        /// onEntryChanged becomes TextChangedCommand and is given to every entry cell. The entries
        /// are built first because the password and Pals setup, and the title helpers at the end,
        /// read or write them.
        /// </summary>
        public CheckoutAccountCellViewModel(IMvxCommand onEntryChanged)
        {
            TextChangedCommand = onEntryChanged;

            // The third argument is true for the first name, last name, email and password entries
            // and false for the Pals and phone entries. Each lambda reads the entry property when
            // it runs, so it sees the cell that was assigned to the property.
            FirstNameEntry = SolvonixAccountHelper.GetAccountEntryCell(AccountEntryCellTypes.FirstName, onEntryChanged, true, null, 0, null,
                (s, o) => { RaiseViewInteractionRequest(firstNameValidationIconVisible, FirstNameEntry.ValidationIconVisible); }, "FirstNameEntry");

            LastNameEntry = SolvonixAccountHelper.GetAccountEntryCell(AccountEntryCellTypes.LastName, onEntryChanged, true, null, 0, null,
                (s, o) => { RaiseViewInteractionRequest(lastNameValidationIconVisible, LastNameEntry.ValidationIconVisible); }, "LastNameEntry");

            // Unlike the other entries, email passes null as the last argument instead of a name
            // string.
            EmailEntry = SolvonixAccountHelper.GetAccountEntryCell(AccountEntryCellTypes.Email, onEntryChanged, true, null, 0, null,
                (s, o) => { RaiseViewInteractionRequest(emailValidationIconVisible, EmailEntry.ValidationIconVisible); }, null);

            #region password entry
            PasswordEntry = SolvonixAccountHelper.GetAccountEntryCell(AccountEntryCellTypes.Password, onEntryChanged, true, null, 0, null,
                (s, o) => { RaiseViewInteractionRequest(passwordValidationIconVisible, PasswordEntry.ValidationIconVisible); }, "PasswordEntry");

            #endregion

            PalsEntry = SolvonixAccountHelper.GetAccountEntryCell(AccountEntryCellTypes.PalsRewardNumber, onEntryChanged, false, null, 0, null,
                (s, o) => { RaiseViewInteractionRequest(palsNumberValidationIconVisible, PalsEntry.ValidationIconVisible); }, "PalsEntry");
            PalsEntry.Title = "PALS REWARDS NUMBER";
            PalsEntry.ActionButtonContentDescription = "Pals rewards number barcode scanner";
            PalsEntry.AccessibilityLabel = "Pals rewards Number field.";
            
            #region phone entry
            // PalsEntry is passed as the sixth argument here, which is why PalsEntry has to be
            // created and configured first.
            PhoneEntry = SolvonixAccountHelper.GetAccountEntryCell(AccountEntryCellTypes.PhoneNumber, onEntryChanged, false, null, 0,
                PalsEntry, (s, o) => { RaiseViewInteractionRequest(phoneNumberValidationIconVisible, PhoneEntry.ValidationIconVisible); }, "PhoneEntry");
            PhoneEntry.AccessibilityLabel = "Phone Number, input required if pals number input entered.";
            #endregion

            #region strings:
            // These backing fields are set directly, bypassing SetProperty, so no change
            // notification fires during construction.
            _ImageAccessibilityText = "Let's setup your account. If you've registered with Solvonix dot com, you can go back and sign in using the same email and password.";
            _RequiredFieldsText = "*required fields";
            #endregion

            IsCreateAccountExpanded = false;
            IsPasswordHidden = true;

            IsPalsExpanded = false;
            // IsPasswordHidden was just set to true, so the button starts out reading "Show".
            ShowHidPasswordBtnText = IsPasswordHidden ? "Show" : "Hide";
            PasswordEntry.HideShowButtonText = ShowHidPasswordBtnText;
            PasswordEntry.IsPasswordHidden = IsPasswordHidden;
            PasswordEntry.IsShowHideButtonVisible = true;
            // Reading PasswordShowHideCommand here creates and caches the command, which is then
            // handed to the password entry.
            PasswordEntry.SetPasswordShowHideCommand(PasswordShowHideCommand);

            PalsEntry.SetScanCommand(BarcodeCommand);
            PalsEntry.IsBarcodeButtonVisible = true;

            // Assigned to the backing field, so TncHtmlText raises no notification here.
            _tncHtmlText = tnc_html_text;

            // With both flags false, the titles start as "+ Add existing Pals Rewards #
            // (optional)" and "+ Create Account (optional)". The content description starts as
            // "Collapsed." with no postfix.
            SetToggleRewardsBtnTitle(IsPalsExpanded);
            SetToggleCreateFormBtnTitle(IsCreateAccountExpanded);
            SetPalsToggleContentDescription();
        }

        #region helper methods:

        /// <summary>
        /// Example: true produces "- Create Account (optional)" and false produces "+ Create
        /// Account (optional)".
        /// </summary>
        private void SetToggleCreateFormBtnTitle(bool isFormExpanded)
        {
            ToggleCreateAccountFormBtnText = (isFormExpanded ? "-" : "+") +
                " Create Account (optional)";
        }

        private void SetToggleRewardsBtnTitle(bool isPalsEnabled)
        {
            TogglePalsInfoBtnText = (isPalsEnabled ? "-" : "+") + " Add existing Pals Rewards # (optional)";
        }

        /// <summary>
        /// Builds the text from the current IsPalsExpanded, so callers must update that flag first.
        /// Only TogglePalsEntryAsync passes true; the constructor omits the "double tap" postfix.
        /// </summary>
        private void SetPalsToggleContentDescription(bool addPostfix = false)
        {
            string expandedOrCollapsed = IsPalsExpanded ? "Expanded." : "Collapsed.";
            PalsToggleContentDescription = $"Add existing pals rewards number, optional. {expandedOrCollapsed}.";

            if (addPostfix)
            {
                PalsToggleContentDescription += $"double tap to activate.";
            }
        }
        #endregion

        private Task ShowReceiptWithPalsNumber()
        {
            List<Asset> assets = new()
            {
                new Asset()
                {
                    ImageUrl = ImageStrings.img_receipt
                }
            };

            return NavigationService.Navigate<AssetViewerParameter>(
                typeof(AssetViewerViewModel), new AssetViewerParameter(assets, assets[0]) { ChangePresentation = true });
        }

        /// <summary>
        /// Used by CancelCommand and at the start of OnToggleCreateAccountAsync. Pals is collapsed
        /// first, which already clears the Pals and phone values, and then all six values are set
        /// to null. The returned task finishes only after the 500 ms delay.
        /// </summary>
        private async Task DoClearFormAsync()
        {
            //set to true to force boolean value "false" so that we don't trigger logic 
            //to expand when in reality it should be closed after the user has cleared the form.
            await TogglePalsEntryAsync(true);

            FirstNameEntry.Value = null;
            LastNameEntry.Value = null;
            EmailEntry.Value = null;
            PasswordEntry.Value = null;
            PalsEntry.Value = null;
            PhoneEntry.Value = null;

            await Task.Delay(500);
        }

        /// <summary>
        /// Toggles the hidden state and button text, copies both onto PasswordEntry, then calls
        /// Validate and OnShowPassword in that order. The view request uses the key
        /// "IsPasswordHidden" from nameof, not one of the constants above. The method finishes
        /// synchronously.
        /// </summary>
        private async Task TogglePasswordShowHideAsync()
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

        /// <summary>
        /// Public entry point called with one of the policy_* keys. The Navigate calls are not
        /// awaited, so this returns before navigation completes.
        /// </summary>
        public void DoShowPolicy(string actionKey)
        {
            string title = null;
            string url = null;

            switch (actionKey)
            {
                // Each policy branch pairs its title constant with a fixed page address. Both are
                // passed to the terms view model as a TermsAndConditionsParameter.
                case policy_tnc:
                    title = policy_tnc_text;
                    url = "https://www.shop.example/content/store/en_US/pet-services/help/help-pals-rewards.html?channel=mobile";
                    break;
                case policy_use:
                    title = policy_use_text;
                    url = "https://www.shop.example/content/store/en_US/pet-services/terms-of-use.html?channel=mobile";
                    break;
                case policy_privacy:
                    title = policy_privacy_text;
                    url = "https://www.shop.example/content/store/en_US/pet-services/terms-of-use/privacy-policy.html?channel=mobile";
                    break;
                default:
                    NavigationService.Navigate(
                        typeof(HelpViewModel));
                    return;
            }

            // This runs after the three policy branches. An unknown key opens only the help page,
            // as the default branch returns before this point.
            NavigationService.Navigate<TermsAndConditionsViewModel, TermsAndConditionsParameter>(
                new TermsAndConditionsParameter(title, url));
        }

        /// <summary>
        /// Goes to the same help page as the default branch of DoShowPolicy.
        /// </summary>
        private async Task DoShowTncToLegalAsync()
        {
            await NavigationService.Navigate(typeof(HelpViewModel));
        }

        /// <summary>
        /// sets IsCreateAccountExpanded value and raises the event for showing the 
        /// appropriate cells, as well as visibility of the Account entry cells.
        /// </summary>
        /// <returns></returns>
        private async Task OnToggleCreateAccountAsync()
        {
            // The form is cleared before the flag flips, so expanding and collapsing both wipe all
            // entries and collapse the Pals section. Because of the clear-form delay, the flip
            // happens about 500 ms later.
            await DoClearFormAsync();

            IsCreateAccountExpanded = !IsCreateAccountExpanded;
            // This is an auto-property, so no change notification is raised here.
            ShouldEnablePlaceOrder = false;
            SetToggleCreateFormBtnTitle(IsCreateAccountExpanded);

            RaiseViewInteractionRequest(createAccountOptionVisibility, this);

            if (IsCreateAccountExpanded)
            {
                // The layout-changed message is sent only when the form opens, not when it closes.
                MessagingCenter.Instance.Send(this, "CreateAccountCellLayoutChanged");
            }
        }

        /// <summary>
        /// Trace: with IsPalsExpanded true and no force, the flag becomes false. The Pals and phone
        /// values and validation icons are then cleared, the title becomes "+ Add existing Pals
        /// Rewards # (optional)", and the description ends with "double tap to activate." With
        /// force, the flag is false whatever it was before.
        /// </summary>
        private async Task TogglePalsEntryAsync(bool forceExpandedToFalse = false)
        {
            if (forceExpandedToFalse)
            {
                IsPalsExpanded = false;
            }
            else
            {
                IsPalsExpanded = !IsPalsExpanded;
            }

            if (!IsPalsExpanded)
            {
                // These null guards let the method run even if the entries are not assigned.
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

            SetPalsToggleContentDescription(true);
            RaiseViewInteractionRequest(palsEntryOptionVisible, this);

            // The talkback message carries the updated description. It is sent on every call,
            // including the forced collapse from DoClearFormAsync.
            MessagingCenter.Instance.Send<CheckoutAccountCellViewModel, string>(
                this, "TriggerPalsToggleTalkbackMessage", PalsToggleContentDescription);

            // The layout message is sent only on a real expand, never on a forced collapse.
            if (IsPalsExpanded && !forceExpandedToFalse)
            {
                MessagingCenter.Instance.Send(this, "CreateAccountCellLayoutChanged");
            }

            await Task.CompletedTask;
        }

        private async Task OnTogglePalsEntryAsync()
        {
            await TogglePalsEntryAsync();
        }

        /// <summary>
        /// ScanBarcode receives null, a callback that subscribes to BarcodeScanMessage, and a
        /// result callback. Results can therefore arrive through the messenger, handled by
        /// OnBarcodeScanned, or through the direct callback.
        /// </summary>
        private async Task DoScanBarcodeAsync()
        {
            // check for camera permissions before using it
            var hasCameraPermission = await PermissionHelper.RequestNonLocationPermission(Plugin.Permissions.Abstractions.Permission.Camera);

            // Only Denied stops the scan; any other permission status goes on to the scanner.
            if (hasCameraPermission == Plugin.Permissions.Abstractions.PermissionStatus.Denied)
            {
                await UserDialogs.Instance.AlertAsync("Camera permissions are required to scan barcodes");
                return;
            }

            // If either service cannot be resolved, the command ends without a message to the
            // user.
            if (Mvx.IoCProvider.TryResolve<IPlatformService>(out var platformService) &&
                Mvx.IoCProvider.TryResolve<IMvxMessenger>(out var messenger))
            {
                await platformService.ScanBarcode(null, () =>
                {
                    // The subscription is delivered on the main thread, and its token is stored so
                    // that either result path can unsubscribe it.
                    _scanMessageToken = messenger.SubscribeOnMainThread<BarcodeScanMessage>(OnBarcodeScanned);
                }, async (result) =>
                {
                    messenger.Unsubscribe<BarcodeScanMessage>(_scanMessageToken);
                    _scanMessageToken = null;
                    // Exactly nine characters are required. For example, an 8- or 10-character
                    // result shows the error alert and leaves PalsEntry unchanged.
                    if (result.Length != 9)
                    {
                        await ShowPalsErrorAsync();
                    }
                    else
                    {
                        // Validate runs after the value is set so the validation state reflects
                        // the scanned number.
                        PalsEntry.Value = result;
                        PalsEntry.Validate();
                    }
                });
            }
        }

        /// <summary>
        /// This is async void because it is a messenger handler, so callers cannot await it or
        /// observe its exceptions. It applies the same nine-character rule as the direct scan
        /// callback.
        /// </summary>
        private async void OnBarcodeScanned(BarcodeScanMessage obj)
        {
            if (_scanMessageToken != null)
            {
                Mvx.IoCProvider.TryResolve<IMvxMessenger>(out var messenger);
                messenger.Unsubscribe<BarcodeScanMessage>(_scanMessageToken);
            }

            if (obj.Parameter.Length != 9)
            {
                await ShowPalsErrorAsync();
            }
            else
            {
                PalsEntry.Value = obj.Parameter;
            }
        }

        /// <summary>
        /// Shared by both scan result paths to show pals_scan_error_text in an alert.
        /// </summary>
        private Task ShowPalsErrorAsync()
        {
            return UserDialogs.Instance.AlertAsync(pals_scan_error_text);
        }

    }
}
