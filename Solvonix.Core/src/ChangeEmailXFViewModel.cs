/*
 * Handles an email-change form with three validated entries, all built in the constructor and
 * sharing one save command, so the keyboard on any field can start a save. Init copies the user's
 * current address into Email. DoSaveAsync fills the password entry, checks every entry, then sends
 * only the new address through GetFromApi. On a true result it updates the session info and the
 * passed user, then closes and publishes that user. ValuesMatch also sets ErrorVisible each time
 * it runs, so the confirm field's extra check drives the on-screen mismatch error.
 */
using System;
using System.Threading.Tasks;
using FluentValidation;
using Migration.Core.Attributes;
using MvvmCross.Commands;
using Solvonix.Core.Resources.Localization;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core
{
    /// <summary>
    /// Xamarin.Forms version of the email change screen. The confirm field is checked only against
    /// the new email, and no password is asked for.
    /// </summary>
    [MvxViewWithXamarinForms]
    public class ChangeEmailXFViewModel : BaseViewModel<Solvonix.DataObjects.User>
    {
        public EntryCellViewModel NewEmail { get; set; }

        public EntryCellViewModel ConfirmEmail { get; set; }

        public EntryCellViewModel PasswordEntry { get; set; }

        public IMvxCommand SaveCommand
        {
            // The constructor reads this property before creating any entry, so the first read
            // creates the command and all three entries get that same instance.
            get => _saveCommand ?? (_saveCommand = new MvxAsyncCommand(DoSaveAsync));
        }
        IMvxCommand _saveCommand;


        public string Email
        {
            get => _email;
            set => SetProperty(ref _email, value, nameof(Email));
        }
        string _email;

        public string CurrentEmail
        {
            get => strings.current_email.ToUpper();
        }

        public bool ErrorVisible
        {
            get => _errorVisible;
            set => SetProperty(ref _errorVisible, value, nameof(ErrorVisible));
        }
        bool _errorVisible;


        public ChangeEmailXFViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            // Email stays empty until Init supplies the user's address.
            Email = string.Empty;

            string New_Email = strings.new_email.ToUpper();
            string Enter_Email = strings.email_hint.ToLower();
            NewEmail = new EntryCellViewModel(New_Email, Enter_Email, (arg) => EmailRule(arg), SaveCommand)
            {
                InputType = TextInputType.Email,
                Required = true,
                ValidationFailureText = "Please enter a valid email address"
            };

            string Confirm_Email = strings.confirm_email.ToUpper();
            string Input_Email = strings.email_hint.ToLower();
            // The confirm field uses only the match rule, not the email format rule; the new email
            // field already enforces the format.
            ConfirmEmail = new EntryCellViewModel(Confirm_Email, Input_Email, (arg) => ConfirmEmailRule(arg), SaveCommand, () => ValuesMatch())
            {
                InputType = TextInputType.Email,
                Required = true,
                ValidationFailureText = "Entered emails didnot match or entered value is invalid, Please enter a valid email address."
            };

            string Enter_Pass = strings.Password.ToUpper();
            string Input_Pass = strings.Password.ToLower();
            PasswordEntry = new EntryCellViewModel(Enter_Pass, Input_Pass, (arg) => NotNullRule(arg), SaveCommand)
            {
                InputType = TextInputType.Password,
                Required = true,
                ValidationFailureText = "Please enter a valid password"
            };

            ViewTitle = strings.change_email.ToTitleCase();
        }

        protected async override Task Init(Solvonix.DataObjects.User parameter)
        {
            // A null parameter throws here, because nothing guards the property access.
            Email = parameter.Email;
        }

        private bool ValuesMatch()
        {
            bool isValid = !string.IsNullOrEmpty(ConfirmEmail.Value) && !string.IsNullOrEmpty(NewEmail.Value) && NewEmail.Value.Equals(ConfirmEmail.Value, StringComparison.CurrentCulture);
            // If the new field is filled and the confirm field is empty, the error shows. If both
            // are empty, it stays hidden.
            ErrorVisible = !isValid && (!string.IsNullOrEmpty(ConfirmEmail.Value) || !string.IsNullOrEmpty(NewEmail.Value));
            return isValid;
        }

        private async Task DoSaveAsync()
        {
            // Fills the password field so its required rule passes in HasValidEntries, since this
            // screen does not collect a password.
            PasswordEntry.Value = "not required";
            if (!this.HasValidEntries())
            {
                await ShowInvalidEntriesAlert();
                return;
            }

            await GetFromApi(
                async () =>
                {
                    // Clears the placeholder that was set for validation, so it does not remain in
                    // the entry after the request starts.
                    PasswordEntry.Value = string.Empty;
                    // Any result other than true leaves the screen open, with no update and no
                    // message.
                    var updateResult = await AccessManagementService.UpdateEmailAsync(NewEmail.Value);
                    if (updateResult == true)
                    {
                        // These steps run only after the server accepts the change.
                        // Parameter.Email is changed in place, so the published message carries
                        // the updated user object.
                        Logger.SetDeviceSessionInfo(NewEmail.Value);
                        Parameter.Email = NewEmail.Value;
                        await CloseAndPublish(new UserChangedMessage(this, Parameter));
                    }
                }
            );
        }

        private IRuleBuilder<EntryCellViewModel, string> NotNullRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            // Null and empty values both fail, so a blank password entry is rejected unless
            // DoSaveAsync has filled it first.
            return arg.NotNull().NotEmpty();
        }

        private IRuleBuilder<EntryCellViewModel, string> EmailRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            // The format check is applied after the null and empty checks.
            return arg.NotNull().NotEmpty().IsEmail();
        }

        private IRuleBuilder<EntryCellViewModel, string> ConfirmEmailRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            // A null or empty confirmation fails here, because a null NewEmail value or a value
            // that differs never matches.
            return arg.Must((p) => ValueMatches(p));
        }

        private bool ValueMatches(string arg)
        {
            // Plain Equals here is ordinal and case-sensitive, unlike ValuesMatch which uses the
            // current culture.
            return NewEmail.Value != null && NewEmail.Value.Equals(arg);
        }
    }
}
