/*
 * Backs a forgot-password screen. It holds an email entry validated as not null, not empty and
 * email-shaped, plus a submit command that asks the access management service for a password reset
 * and a cancel command that closes the view. The IsEmailSent flag decides the button title,
 * heading and instruction text, and whether the confirmation text or the email wrapper is shown.
 * Init prefills the email from the navigation parameter. Start sets the flag to false so the texts
 * and visibilities get their first values. Submission runs inside GetFromApi under the retry
 * policy built with 3.
 */
using System.Threading.Tasks;
using FluentValidation;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Polly.Retry;

namespace Solvonix.Core
{
    public class ForgotPasswordViewModel : BaseViewModel<ForgotPasswordParameter>
    {
        IMvxCommand _continueButtonCommand;
        IMvxCommand _cancelCommand;

        string _emailText;
        string _buttonTitle;
        string _titleText;
        string _emailLabelText;
        string _instructionText;
        string _confirmationText;

        bool _confirmationTextVisible;
        bool _emailWrapperVisible;

        bool _isEmailSent;

        public EntryCellViewModel EmailEntry { get; set; }

        public IMvxCommand ContinueButtonCommand => _continueButtonCommand ?? (_continueButtonCommand = new MvxAsyncCommand(DoSubmit));

        public IMvxCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new MvxAsyncCommand(DoCancel));

        public string EmailText
        {
            get => _emailText;
            set => SetProperty(ref _emailText, value);
        }

        public string ButtonTitle
        {
            get => _buttonTitle;
            set => SetProperty(ref _buttonTitle, value);
        }

        public string TitleText
        {
            get => _titleText;
            set => SetProperty(ref _titleText, value);
        }

        public string EmailLabelText
        {
            get => _emailLabelText;
            set => SetProperty(ref _emailLabelText, value);
        }

        public string InstructionText
        {
            get => _instructionText;
            set => SetProperty(ref _instructionText, value);
        }

        public string ConfirmationText
        {
            get => _confirmationText;
            set => SetProperty(ref _confirmationText, value);
        }

        public bool ConfirmationTextVisible
        {
            get => _confirmationTextVisible;
            set => SetProperty(ref _confirmationTextVisible, value);
        }

        public bool EmailWrapperVisible
        {
            get => _emailWrapperVisible;
            set => SetProperty(ref _emailWrapperVisible, value);
        }

        /// <summary>
        /// The setter assigns the field directly and raises no change notification for itself. Each
        /// set, even with an unchanged value, recomputes all texts and both visibilities from the
        /// new value.
        /// </summary>
        public bool IsEmailSent
        {
            get => _isEmailSent;
            set
            {
                _isEmailSent = value;
                SetStringValues();
                SetViewVisibilities();
            }
        }

        protected override AsyncRetryPolicy Policy => RequestPolicyHelper.Retry(3);

        public ForgotPasswordViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            // Reading ContinueButtonCommand here creates it lazily, so the entry and the bound
            // property share one command instance.
            EmailEntry = new EntryCellViewModel($"{strings.email.ToUpper()}*", EmailRule, ContinueButtonCommand)
            {
                Value = string.Empty,
                InputType = TextInputType.Email,
                HintText = strings.email_hint
            };
        }

        public override void Start()
        {
            base.Start();

            ConfirmationText = strings.email_to_reset_password_sent;
            EmailLabelText = $"{strings.email.ToUpper()}*";
            IsEmailSent = false;
        }

        void SetViewVisibilities()
        {
            // The two flags are always opposites, so exactly one of the confirmation text and the
            // email wrapper is visible.
            ConfirmationTextVisible = _isEmailSent;
            EmailWrapperVisible = !_isEmailSent;
        }

        void SetStringValues()
        {
            // Each text picks between two resources on the flag. When false, the button uses the
            // submit resource and the heading uses Forgot_Your_Password. When true, they use Done
            // and Forgot_Password_Email.
            ButtonTitle = _isEmailSent ? strings.Done.ToTitleCase() : strings.submit.ToTitleCase();
            TitleText = _isEmailSent ? strings.Forgot_Password_Email.ToTitleCase() : strings.Forgot_Your_Password.ToTitleCase();
            InstructionText = _isEmailSent ? strings.follow_link_to_reset_password : strings.please_enter_email_address;
        }

        IRuleBuilder<EntryCellViewModel, string> EmailRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg.NotNull().NotEmpty().IsEmail();
        }

        Task DoCancel()
        {
            return Close();
        }

        async Task DoSubmit()
        {
            // The address is read before the entry is cleared further down, so the success alert
            // still shows what the user typed.
            var email = EmailEntry.Value;
            // On invalid input only the alert is shown, and the service is never called.
            if (!this.HasValidEntries())
            {
                await ShowInvalidEntriesAlert();
                return;
            }

            // The lambda does the request, and DoSubmit is passed as GetFromApi's second argument.
            await GetFromApi(async () =>
            {
                IsBusy = true;

                await AccessManagementService.PasswordResetAsync(email);
                EmailEntry.Value = string.Empty;
                IsBusy = false;

                await UserDialogs.AlertAsync($"{strings.An_email_with_instructions_is_on_its_way_to} {email}", strings.success_.ToTitleCase(), strings.OK);
                // The view closes only after the success alert is dismissed.
                await Close();
            }, DoSubmit);
        }

        protected override Task Init(ForgotPasswordParameter parameter)
        {
            // A null parameter leaves Value null, and the NotNull rule then rejects it at submit.
            EmailEntry.Value = parameter?.EmailAddress;
            return Task.FromResult(0);
        }
    }
}
