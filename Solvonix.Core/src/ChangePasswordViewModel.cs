/*
 * Shows a two-row form, one entry for the current password and a paired new-password cell, saved
 * through one lazily created command. Start must run before saving, because it creates both cells
 * that DoSaveAsync reads and gives each of them SaveCommand. Saving validates the entries first,
 * then copies and clears them, checks the current password by logging in, sends the new one, and
 * closes the view only if the update succeeds.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FluentValidation;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Localization = Solvonix.Core.Resources.Localization.strings;
using Solvonix.SAL;

namespace Solvonix.Core
{
    public class ChangePasswordViewModel : BaseListViewModel
    {
        public override bool HandleSelection => false;
        public override bool HandleNavigation => false;

        public EntryCellViewModel CurrentPassword { get; set; }
        public PasswordsCellViewModel NewPassword { get; set; }

        private IMvxCommand _saveCommand;
        /// <summary>
        /// Created on first access and then reused, so the view and both cells share one command
        /// instance.
        /// </summary>
        public IMvxCommand SaveCommand => _saveCommand ?? (_saveCommand = new MvxAsyncCommand(DoSaveAsync));

        public ChangePasswordViewModel(IAggregatedServices aggregatesServices) : base(aggregatesServices)
        {
            ViewTitle = Localization.change_password.ToTitleCase();
        }

        public override void Start()
        {
            base.Start();
            var title = Localization.Current_Password.ToUpper();
            // The same localized, upper-cased text is both label and placeholder; NotNullRule
            // makes a null or empty entry invalid.
            CurrentPassword = new PaddedEntryCellViewModel(title, title, NotNullRule,  SaveCommand ) { InputType = TextInputType.Password, ShowValidIcon = true, ValidationFailureText = "Please enter current password" };
            NewPassword = new PasswordsCellViewModel(SaveCommand, Localization.New_Password);

            var items = new List<BaseCellViewModel> { CurrentPassword, NewPassword };
            ListItems = new MvxObservableCollection<BaseCellViewModel>(items);
        }

        public async Task DoSaveAsync()
        {
            if (!this.HasValidEntries())
            {
                await ShowInvalidEntriesAlert();
                return;
            }

            await GetFromApi(async () =>
            {
                var currentPassword = CurrentPassword.Value;
                // The fields are emptied before any service call, so they are blank afterwards
                // whether login or the update fails.
                CurrentPassword.Value = string.Empty;

                var newPassword = NewPassword.PasswordEntry.Value;
                NewPassword.PasswordEntry.Value = string.Empty;

                NewPassword.ConfirmEntry.Value = string.Empty;

                // The current password is checked by signing in with it; a wrong one fails here
                // and the change is not sent.
                await AccountService.LoginAsync(AccountService.UserEmail, currentPassword, DataObjects.AuthTokenType.Password);
                var success = await AccessManagementService.UpdatePasswordAsync(newPassword);
                newPassword = string.Empty;

                // When the update returns false, the view stays open with the fields already
                // emptied.
                if (success)
                {
                    await Close();
                }
            });
        }

        private IRuleBuilder<EntryCellViewModel, string> NotNullRule(IRuleBuilder<EntryCellViewModel, string> arg) =>
            arg.NotNull().NotEmpty();
    }
}
