/*
 * Runs a login screen with a validated email field, a validated password field and a third-party
 * sign-in sub-view-model. It exposes commands for login, cancel, forgot password and
 * continue-to-registration. Password login and third-party login both go through GetFromApi and
 * LoginAndMergeCartAsync, then ContinueAfterLogin, which picks the next screen from
 * Parameter.StartOfLoginFlow. DoCancel branches on the same value to decide what to close. Most
 * handlers dereference Parameter directly, so a parameter must be in place before any command
 * runs.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Acr.UserDialogs;
using FluentValidation;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using Solvonix.SAL;
using Polly.Retry;
using Settings = Solvonix.Core.Settings;

namespace Solvonix.Core
{
    /// <summary>
    /// Takes a LoginParameter and can return a LoginResult; only the DeepLink, FoodClub, ApplePay
    /// and Services flows close with an explicit LoginResult, true after login and false on cancel.
    /// </summary>
    public class LoginViewModel : BaseViewModel<LoginParameter, LoginResult>
    {
        /// <summary>
        /// Account service used after a successful login to read the user's pets or save a pending
        /// pet profile.
        /// </summary>
        readonly IAccountService _acctSvc;
        readonly IAppleSignInService _appleSignInService;
        readonly IMvxMessenger _messengerService;
        /// <summary>
        /// Command backing fields stay null until the matching property is first read.
        /// </summary>
        IMvxCommand _cancelCommand;
        IMvxCommand _forgotPasswordCommand;
        IMvxCommand _continueCommand;
        IMvxCommand _loginCommand;
        string _continueText;
        string _continueButtonText;
        string _emailTitleText;
        string _passwordTitleText;
        bool _isContinueAsGuestVisible;

        /// <summary>
        /// Its Value is prefilled from Parameter.User.Email. It is handed to registration and
        /// forgot password only while it passes validation.
        /// </summary>
        public EntryCellViewModel EmailEntry { get; set; }
        /// <summary>
        /// Cleared on cancel and just before the login request, so the typed password does not stay
        /// in the bound field.
        /// </summary>
        public EntryCellViewModel PasswordEntry { get; set; }

        //The social integrations for login
        public SignInWithThirdPartyViewModel SignInWithThirdParty { get; set; }

        /// <summary>
        /// Each command is created on first access and cached, so later reads return the same
        /// instance to bindings.
        /// </summary>
        public IMvxCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new MvxAsyncCommand(DoCancel));
        public IMvxCommand ForgotPasswordCommand => _forgotPasswordCommand ?? (_forgotPasswordCommand = new MvxAsyncCommand(DoShowForgotPassword));
        public IMvxCommand ContinueCommand => _continueCommand ?? (_continueCommand = new MvxAsyncCommand(DoContinue));
        public IMvxCommand LoginCommand => _loginCommand ?? (_loginCommand = new MvxAsyncCommand(DoLoginAsync));

        public string ContinueText
        {
            get => _continueText;
            set => SetProperty(ref _continueText, value);
        }

        public string ContinueButtonText
        {
            get => _continueButtonText;
            set => SetProperty(ref _continueButtonText, value);
        }

        public string EmailTitleText
        {
            get => _emailTitleText;
            set => SetProperty(ref _emailTitleText, value);
        }

        public string PasswordTitleText
        {
            get => _passwordTitleText;
            set => SetProperty(ref _passwordTitleText, value);
        }

        public bool IsContinueAsGuestVisible
        {
            get => _isContinueAsGuestVisible;
            set => SetProperty(ref _isContinueAsGuestVisible, value);
        }

        /// <summary>
        /// Expression-bodied, so RequestPolicyHelper.Retry() is called again each time the base
        /// class reads Policy.
        /// </summary>
        protected override AsyncRetryPolicy Policy => RequestPolicyHelper.Retry();

        /// <summary>
        /// Reading LoginCommand here creates it, and the same command is passed to both entries.
        /// Entry labels are the localized names upper-cased with a trailing asterisk, and hints are
        /// lower-cased.
        /// </summary>
        public LoginViewModel(IAggregatedServices aggregatesServices) : base(aggregatesServices)
        {
            _acctSvc = aggregatesServices.AccountService;
            EmailEntry = new EntryCellViewModel(Resources.Localization.strings.email.ToUpper() + "*", Resources.Localization.strings.email_hint.ToLower(), EmailRule, LoginCommand)
            {
                InputType = TextInputType.Email,
                ValidationFailureText = "Please enter your email address"
            };
            PasswordEntry = new EntryCellViewModel(Resources.Localization.strings.Password.ToUpper() + "*", Resources.Localization.strings.Password.ToLower(), NotNullRule, LoginCommand)
            {
                InputType = TextInputType.Password,
                ValidationFailureText = "Please enter your password"
            };
            // The third-party sub-view-model calls back into DirectLoginWithThirdParty with the
            // email, token and token type it obtained.
            SignInWithThirdParty = new SignInWithThirdPartyViewModel(aggregatesServices, DirectLoginWithThirdParty);

            EmailTitleText = Resources.Localization.strings.email.ToUpper();
            PasswordTitleText = Resources.Localization.strings.Password.ToUpper();
            _appleSignInService = aggregatesServices.AppleSignInService;
            _messengerService = aggregatesServices.Messenger;
        }

        /// <summary>
        /// Copies the flow source and result-event flag onto the third-party sub-view-model so its
        /// own handling matches this screen. It returns an already completed task.
        /// </summary>
        protected override Task Init(LoginParameter parameter)
        {
            RefreshView();
            SignInWithThirdParty.StartOfLoginFlow = parameter.StartOfLoginFlow;
            SignInWithThirdParty.ShouldRaiseResultEvent = parameter.ShouldRaiseResultEvent;
            return Task.FromResult(0);
        }

        void RefreshView()
        {
            // Keeps whatever the field already holds when there is no parameter, user or email.
            EmailEntry.Value = Parameter?.User?.Email ?? EmailEntry.Value;
            IsContinueAsGuestVisible = Parameter?.IsContinueAsGuestVisible ?? false;

            // Only the Cart source offers guest checkout. Every other source, including a null
            // parameter, gets the create-account wording.
            if (Parameter?.StartOfLoginFlow == LoginSource.Cart)
            {
                ContinueText = Resources.Localization.strings.check_out_as_guest;
                ContinueButtonText = "Continue as Guest";
            }
            else
            {
                ContinueText = "New Customer or Signed Up In Store?";
                ContinueButtonText = "Create an Account";
            }
        }

        /// <summary>
        /// Source-specific closes are tested before ShouldRaiseResultEvent. A Checkout source with
        /// the flag set therefore closes the checkout modal and publishes nothing. The first checks
        /// read Parameter without a null guard.
        /// </summary>
        async Task DoCancel()
        {
            PasswordEntry.Value = string.Empty;

            if (Parameter.StartOfLoginFlow == LoginSource.Checkout)
            {
                await CloseModal<CheckoutViewModel>();
            }
            else if (Parameter.StartOfLoginFlow == LoginSource.CompleteCare)
            {
                await NavigationService.ChangePresentation(
                    new ChangeTabPresentationHint(typeof(CompleteCareViewModel)));
                await Close();
            }
            else if (Parameter.StartOfLoginFlow == LoginSource.Intro)
            {
                await CloseModal<IntroStep1ViewModel>();
            }
            else if (Parameter.StartOfLoginFlow == LoginSource.IntroComplete)
            {
                await CloseModal<IntroStep5ViewModel>();
            }
            else if (Parameter.StartOfLoginFlow == LoginSource.RxInfoMain)
            {
                await CloseModal<RxInfoMainViewModel>();
            }
            else if (Parameter?.ShouldRaiseResultEvent ?? false)
            {
                // Publishes ModalResult.None so a listener waiting for the modal to close learns
                // that no login happened.
                await CloseAndPublish(new ModalClosedMessage(this, ModalResult.None));
            }
            else if (Parameter?.StartOfLoginFlow == LoginSource.DeepLink)
            {
                // Closing with LoginResult(false) tells an awaiting caller that the user backed
                // out without logging in.
                await Close(new LoginResult(false));
            }
            else if (Parameter?.StartOfLoginFlow == LoginSource.FoodClub)
            {
                await Close(new LoginResult(false));
            }
            else if (Parameter?.StartOfLoginFlow == LoginSource.DeepLink || Parameter?.StartOfLoginFlow == LoginSource.ApplePay)
            {
                await Close(new LoginResult(false));
            }
            else if (Parameter?.StartOfLoginFlow == LoginSource.Services)
            {
                await Close(new LoginResult(false));
            }
            else
            {
                await Close();
            }
        }

        /// <summary>
        /// Static, so the platform is resolved at most once across all instances once a platform
        /// service is found. If none is registered the field stays null and resolution is retried
        /// on the next call.
        /// </summary>
        static Platform? _currentPlatform;

        Platform GetCurrentPlatform()
        {
            if (!_currentPlatform.HasValue)
            {
                Mvx.IoCProvider.TryResolve(out IPlatformService ps);

                _currentPlatform = ps?.GetDeviceInfo().Platform;
            }

            // With no platform service available this returns the default Platform value, not iOS,
            // unless iOS is that default.
            return _currentPlatform.GetValueOrDefault();
        }

        /// <summary>
        /// Validation failure shows the alert and returns before any request. The password is
        /// copied to a local first, because the field is cleared inside the request callback before
        /// LoginAndMergeCartAsync runs.
        /// </summary>
        async Task DoLoginAsync()
        {
            if (!this.HasValidEntries())
            {
                await ShowInvalidEntriesAlert();
                return;
            }

            string password = PasswordEntry.Value;

            await GetFromApi(async () =>
            {
                PasswordEntry.Value = string.Empty;
                bool success = false;
                // The last argument is true when the flow started from Cart or Checkout, or when
                // ShouldPushCheckout is set; otherwise it is false, including when Parameter is
                // null.
                await LoginAndMergeCartAsync(EmailEntry.Value, password, AuthTokenType.Password, true, Parameter != null && (Parameter.StartOfLoginFlow == LoginSource.Cart || Parameter.StartOfLoginFlow == LoginSource.Checkout || Parameter.ShouldPushCheckout));
                // Reached only if LoginAndMergeCartAsync returned without throwing, so
                // ContinueAfterLogin is always called with true on this path.
                success = true;

                password = string.Empty;
                await ContinueAfterLogin(success);

            }, null, true, nameof(DoLoginAsync), false, true, null, null, 0);
        }
        /// <summary>
        /// A BadRequest from the login call shows a login-failure alert and returns, so
        /// ContinueAfterLogin is skipped. Any other SALException is rethrown to GetFromApi, and the
        /// finally block clears IsBusy in every case.
        /// </summary>
        async Task DirectLoginWithThirdParty(string email, string token, AuthTokenType authTokenType)
        {
            await GetFromApi(async () =>
            {
                bool success = false;
                try
                {

                    await LoginAndMergeCartAsync(email, token, authTokenType, true, Parameter != null && (Parameter.StartOfLoginFlow == LoginSource.Cart || Parameter.StartOfLoginFlow == LoginSource.Checkout || Parameter.ShouldPushCheckout));
                    success = true;
                }
                catch (SALException ex)
                {
                    if (ex.StatusCode == HttpStatusCode.BadRequest)
                    {

                        IsBusy = false;
                        AlertConfig config = new AlertConfig().SetTitle(Resources.Localization.strings.Error)
                            .SetMessage(Resources.Localization.strings.Login_Failure).SetOkText(Resources.Localization.strings.OK);

                        // Busy state is dropped while the alert is shown and restored afterwards
                        // only if it was set before.
                        ForceNotBusy();
                        await UserDialogs.AlertAsync(config);
                        ForceBusyIfPreviouslyWasBusy();
                        return;
                    }

                    throw ex;
                }
                finally
                {
                    IsBusy = false;
                }

                await ContinueAfterLogin(success);

            }, null, true, nameof(DirectLoginWithThirdParty), false, true, null, null, 0);

        }

        /// <summary>
        /// Resolves the platform service on each call, makes the announcement, then optionally
        /// waits timeDelay milliseconds. The result is always true.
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

        /// <summary>
        /// On iOS the announcement is followed by an 850 ms wait, so navigation starts that much
        /// later. ShouldPushCheckout is tested before any source, so it overrides the flow source.
        /// ShouldRaiseResultEvent is tested only after the RxInfoMain branch.
        /// </summary>
        protected override async Task ContinueAfterLogin(bool success)
        {
            if (GetCurrentPlatform() == Platform.iOS)
            {
                await AnnounanceAccessibilityText("User logged in successfully", 850);
            }
            else
            {
                await AnnounanceAccessibilityText("User logged in successfully");
            }

            if (Parameter.ShouldPushCheckout)
            {
                // Login closes first, then checkout is pushed with a fresh CheckoutParameter.
                await Close();
                await NavigationService.Navigate<CheckoutViewModel, CheckoutParameter>(new CheckoutParameter());
            }
            else if (Parameter.StartOfLoginFlow == LoginSource.Intro)
            {
                // Pets without a Status are ignored, and the most complete remaining one wins.
                // With completeness 40 and 80, the 80 pet is chosen. If no pet has a Status, the
                // result is null and the user is sent to add a pet.
                var pet = (await _acctSvc.GetPetsAsync()).Where(p => p.Status != null).OrderByDescending(p => p.Status.Completeness).FirstOrDefault();

                if (pet == null)
                {
                    TrackingService?.PostTrackingEvent("login-no-pet-navigate-to-add-pet");
                    await NavigationService.Navigate<IntroStep1ViewModel>();
                }
                else
                {
                    // The current pet is set only when birthday and type are known, but the
                    // Complete Care tab opens either way.
                    if (pet.Birthday != null && pet.TypeId != null)
                    {
                        Settings.CurrentPetId = pet.Id;
                    }

                    await NavigationService.Navigate<MainViewModel, TabParameter>(new TabParameter(Tab.CompleteCare));
                }
            }
            else if (Parameter.StartOfLoginFlow == LoginSource.IntroComplete)
            {
                // Saves the pet profile built during the intro now that the user has an account.
                // The image is uploaded only when the save returned a pet and image data exists.
                if (Parameter.NewPetProfile?.Pet != null)
                {
                    try
                    {
                        var result = await _acctSvc.PutPetAsync(Parameter.NewPetProfile.Pet, Parameter.NewPetProfile.CameFromParameter);

                        if (result != null)
                        {
                            Settings.CurrentPetId = result.Id;
                            if (Parameter.NewPetProfile.NewPetImageData != null)
                            {
                                await _acctSvc.PutPetImageAsync(result.Id, Parameter.NewPetProfile.NewPetImageData);
                            }
                        }
                    }
                    catch (SALException ex)
                    {
                        // A rejected save still lands on the Complete Care tab, the same
                        // destination as success, but returns before the final navigation so it is
                        // not pushed twice.
                        if (ex.StatusCode == HttpStatusCode.BadRequest)
                        {
                            await NavigationService.Navigate<MainViewModel, TabParameter>(new TabParameter(Tab.CompleteCare));
                            return;
                        }

                        throw ex;
                    }
                    finally
                    {
                        IsBusy = false;
                    }
                }

                await NavigationService.Navigate<MainViewModel, TabParameter>(new TabParameter(Tab.CompleteCare));
            }
            else if (Parameter.StartOfLoginFlow == LoginSource.CompleteCare)
            {
                // The tracked username is the email field's current value, and the event always
                // marks the account as existing.
                string username = EmailEntry.Value;

                TrackingService.PostTrackingEvent("cc-user-signed-in", new System.Collections.Generic.Dictionary<string, string>
                {
                    {"Username", username },
                    {"Is New Account", "No" }
                });

                await NavigationService.ChangePresentation(
                    new ChangeTabPresentationHint(typeof(CompleteCareViewModel)));
                await Close();
            }
            else if (Parameter.StartOfLoginFlow == LoginSource.Checkout)
            {
                await NavigationService.ChangePresentation(
                    new PopToViewModelPresentationHint(this, typeof(CheckoutViewModel)));

            }
            else if (Parameter.StartOfLoginFlow == LoginSource.TabShowAccount)
            {
                await NavigationService.ChangePresentation(
                    new ChangeTabPresentationHint(typeof(ProfileViewModel)));
            }
            else if (Parameter.StartOfLoginFlow == LoginSource.ProductDetails)
            {
                // Product details and Rx info both signal the login through LoginFromPDPMessage.
                // Here it goes with the close, while the Rx branch publishes it after popping
                // back.
                await CloseAndPublish(new LoginFromPDPMessage(this));

            }
            else if (Parameter.StartOfLoginFlow == LoginSource.RxInfoMain)
            {
                await NavigationService.ChangePresentation(
                    new PopToViewModelPresentationHint(this, typeof(RxInfoMainViewModel)));
                Messenger.Publish(new LoginFromPDPMessage(this));
            }
            else if (Parameter?.ShouldRaiseResultEvent ?? false)
            {
                // Success is reported only when success is true; otherwise the listener gets None.
                await CloseAndPublish(new ModalClosedMessage(this, success ? ModalResult.Success : ModalResult.None));
            }
            else if (Parameter.StartOfLoginFlow == LoginSource.FoodCoach)
            {
                // Food coach pet data kept in Settings is saved only when it has a name. The pet
                // type's related objects come from the static-data entry whose Text is "Dog", and
                // they are null if any part of that chain is missing.
                var petData = Settings.FoodCoachPetData;
                if (petData != null && !string.IsNullOrEmpty(petData.Name))
                {
                    try
                    {
                        await _acctSvc.PutPetAsync(petData.ToPet(SolvonixStaticDataService.StaticData?.ListOfPetTypes?.FirstOrDefault(x => x.Text == "Dog")?.RelatedObjects), "Food Coach");
                        // The refresh message is published only after the save returns without an
                        // exception.
                        Messenger.Publish<MyPetListNeedsRefresh>(new MyPetListNeedsRefresh(this, new NullParam()));
                    }
                    catch
                    {

                    }
                }

                await Close();

            }
            else if (Parameter?.StartOfLoginFlow == LoginSource.DeepLink)
            {
                // These flows close with LoginResult(true) so the caller awaiting the result can
                // resume its action.
                await Close(new LoginResult(true));
            }
            else if (Parameter?.StartOfLoginFlow == LoginSource.FoodClub)
            {
                await Close(new LoginResult(true));
            }
            else if (Parameter?.StartOfLoginFlow == LoginSource.ApplePay)
            {
                await Close(new LoginResult(true));
            }
            else if (Parameter?.StartOfLoginFlow == LoginSource.Services)
            {
                await Close(new LoginResult(true));
            }
            else
            {
                await Close();
            }
        }

        /// <summary>
        /// From the cart, continuing skips login and goes straight to checkout. Every other source
        /// opens registration with flags derived from the same source value.
        /// </summary>
        async Task DoContinue()
        {
            if (Parameter.StartOfLoginFlow == LoginSource.Cart)
            {
                await NavigationService.Navigate<CheckoutViewModel, CheckoutParameter>(new CheckoutParameter());
            }
            else
            {
                // The typed email is forwarded only if it passes validation; otherwise
                // registration starts empty.
                var userRequest = new UserRegistrationRequest() { Email = EmailEntry.IsValid ? EmailEntry.Value : null };

                // Only the two grooming sources set ShouldPopToGrooming and a Referer, which is
                // the enum name. GroomingShop gives the Referer "GroomingShop", and any other
                // source gives null.
                var otherStartOfLogin = Parameter.StartOfLoginFlow == LoginSource.GroomingShop || Parameter.StartOfLoginFlow == LoginSource.GroomingStoreDetail;
                var param = new UserRegistrationParameter(Parameter.ClosestGroomingStoreId)
                {
                    UserRequest = userRequest,
                    StartOfLoginFlow = Parameter.StartOfLoginFlow,
                    ShouldShowMainViewModel = Parameter.StartOfLoginFlow == LoginSource.Intro,
                    ShouldShowAddPet = Parameter.StartOfLoginFlow == LoginSource.TabShowAccount || Parameter.StartOfLoginFlow == LoginSource.Intro,
                    NavigatesBackToLogin = true,
                    ShouldPopToRx = Parameter.StartOfLoginFlow == LoginSource.RxInfoMain,
                    ShouldPopToGrooming = otherStartOfLogin,
                    Referer = !otherStartOfLogin ? null : Parameter.StartOfLoginFlow.ToString(),
                    ShouldPopToStoreDetails = Parameter.StartOfLoginFlow == LoginSource.StoreDetails,
                    ShouldReturnToCompleteCare = Parameter.StartOfLoginFlow == LoginSource.CompleteCare,
                    ShouldPopToFoodCoach = Parameter.StartOfLoginFlow == LoginSource.FoodCoach,
                    ShouldPopToMembership = Parameter.StartOfLoginFlow == LoginSource.Membership,
                    ShouldRaiseResultEvent = Parameter.ShouldRaiseResultEvent
                };

                // For these two sources registration's result is awaited, and login closes with
                // LoginResult(true) only when DidRegister is true. Otherwise the login screen
                // stays open.
                if (Parameter.StartOfLoginFlow == LoginSource.FoodClub || Parameter.StartOfLoginFlow == LoginSource.Services)
                {
                    var result = await NavigationService.Navigate<UserRegistrationParameter, UserRegistrationResult>(typeof(UserRequestViewModel), param);
                    if (result?.DidRegister ?? false)
                    {
                        await Close(new LoginResult(true));
                    }
                }
                else
                {
                    await NavigationService.Navigate<UserRequestViewModel, UserRegistrationParameter>(param);
                }

            }
        }

        /// <summary>
        /// Prefills the forgot-password screen with the email only when it is valid, otherwise with
        /// an empty string.
        /// </summary>
        Task DoShowForgotPassword()
        {
            return NavigationService.Navigate<ForgotPasswordViewModel, ForgotPasswordParameter>(
                new ForgotPasswordParameter(EmailEntry.IsValid ? EmailEntry.Value : string.Empty));
        }

        /// <summary>
        /// Used for the password field, so login requires only a non-empty password and no format
        /// check.
        /// </summary>
        IRuleBuilder<EntryCellViewModel, string> NotNullRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg.NotEmpty().NotNull();
        }

        /// <summary>
        /// Adds the IsValidPassword format check on top of the non-null and non-empty checks.
        /// </summary>
        IRuleBuilder<EntryCellViewModel, string> PasswordRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg.NotNull().NotEmpty().IsValidPassword();
        }

        /// <summary>
        /// Used for the email field; the value must be non-empty and pass the IsEmail check.
        /// </summary>
        IRuleBuilder<EntryCellViewModel, string> EmailRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg.NotNull().NotEmpty().IsEmail();
        }
    }
}
