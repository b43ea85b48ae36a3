/*
 * Drives the change-email screen with three validated entry cells (new email, confirmation and
 * current password) that share one save command. Init receives the signed-in user and keeps its
 * address in Email. Saving first requires every entry to validate, then signs in again with Email
 * and the typed password, and only after that asks the server to switch to the new address. On
 * success it updates the user object it was given, records the new address for the logger and
 * closes, publishing a UserChangedMessage.
 */
using System;
using System.Threading.Tasks;
using FluentValidation;
using MvvmCross.Commands;
using Solvonix.Core.Resources.Localization;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core
{
    public class ChangeEmailViewModel : BaseViewModel<Solvonix.DataObjects.User>
    {
        public EntryCellViewModel NewEmail { get; set; }

        public EntryCellViewModel ConfirmEmail { get; set; }

        public EntryCellViewModel PasswordEntry { get; set; }

        public IMvxCommand SaveCommand
        {
            // Created on first read and then reused; the constructor reads it for each entry cell,
            // so all three cells hold this same instance.
            get => _saveCommand ?? (_saveCommand = new MvxAsyncCommand(DoSaveAsync));
        }
        IMvxCommand _saveCommand;


        /// <summary>
        /// Address the user currently signs in with; it is empty until Init runs, and saving uses
        /// it as the login name.
        /// </summary>
        public string Email
        {
            get => _email;
            set => SetProperty(ref _email, value, nameof(Email));
        }
        string _email;

        public string CurrentEmail
        {
            // Returns a localized label in upper case, not the address itself.
            get => strings.current_email.ToUpper();
        }

        public bool ErrorVisible
        {
            get => _errorVisible;
            set => SetProperty(ref _errorVisible, value, nameof(ErrorVisible));
        }
        bool _errorVisible;


        public ChangeEmailViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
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
            // ValuesMatch is passed as an extra check, so whether the confirmation passes also
            // depends on the NewEmail value.
            ConfirmEmail = new EntryCellViewModel(Confirm_Email, Input_Email, (arg) => EmailRule(arg), SaveCommand, () => ValuesMatch())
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
            Email = parameter.Email;
        }

        private bool ValuesMatch()
        {
            bool isValid = !string.IsNullOrEmpty(ConfirmEmail.Value) && !string.IsNullOrEmpty(NewEmail.Value) && NewEmail.Value.Equals(ConfirmEmail.Value, StringComparison.CurrentCulture);
            // The error shows only once something has been typed; with both fields empty the check
            // fails but ErrorVisible stays false.
            ErrorVisible = !isValid && (!string.IsNullOrEmpty(ConfirmEmail.Value) || !string.IsNullOrEmpty(NewEmail.Value));
            return isValid;
        }

        private async Task DoSaveAsync()
        {
            if (!this.HasValidEntries())
            {
                await ShowInvalidEntriesAlert();
                return;
            }

            await GetFromApi(
                async () =>
                {
                    // The password field is cleared before the requests, whatever the result. The
                    // password is checked by signing in with it; a wrong one fails here and the
                    // change is not sent.
                    var password = PasswordEntry.Value;
                    PasswordEntry.Value = string.Empty;
                    await AccountService.LoginAsync(Email, password, Solvonix.DataObjects.AuthTokenType.Password);
                    // Reached only if the sign-in above did not throw.
                    var updateResult = await AccessManagementService.UpdateEmailAsync(NewEmail.Value);
                    // Any result other than true leaves the screen open and the user object
                    // unchanged.
                    if (updateResult == true)
                    {
                        Logger.SetDeviceSessionInfo(NewEmail.Value);
                        // Parameter is the user object received in Init, changed in place before
                        // it is published.
                        Parameter.Email = NewEmail.Value;
                        await CloseAndPublish(new UserChangedMessage(this, Parameter));
                    }
                }
            );
        }

        private IRuleBuilder<EntryCellViewModel, string> NotNullRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg.NotNull().NotEmpty();
        }

        private IRuleBuilder<EntryCellViewModel, string> EmailRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            // Applies the same checks as NotNullRule, plus the IsEmail check.
            return arg.NotNull().NotEmpty().IsEmail();
        }
    }
}
