/*
 * Runs a password-change page whose two validated text fields, new password and confirmation, are
 * built in the constructor, with the confirmation rule bound to the new-password object. Load and
 * Retry both clear the fields and mark the page loaded. Save validates both fields and compares
 * them, then sends the new password to the auth repository under a transparent busy overlay. On
 * success it announces the change and navigates back; REST errors are shown as a dialog with the
 * server's title and message.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Exceptions;
using Solvonix.Core.Entities.Interfaces.Platform;
using Solvonix.Core.Entities.Interfaces.Repositories;
using Solvonix.Core.UI.Entities.Implementations.Validation;
using Solvonix.Core.UI.Entities.Interfaces.Common;
using Solvonix.Core.UI.Entities.Interfaces.Validation;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.PageModels.MainTabs.Account
{
    using IPlatformService = Solvonix.Core.Entities.Interfaces.Platform.IPlatformService;
    public class ChangePasswordPageViewModel : NavigatingViewModel
    {
        #region Fileds
        private readonly IAuthServiceRepository _authServiceRepository;
        private readonly IPlatformService _platformService;
        /// <summary>
        /// Holds the entered value, its validation rules and its error state; Validate re-runs the
        /// rules against the current value.
        /// </summary>
        private ValidatableObject<string> _newPassword;
        private ValidatableObject<string> _confirmPassword;
        #endregion Fileds

        #region Constructors
        /// <summary>
        /// AddValidations runs last, so both fields exist before any command can run or the view
        /// binds to them.
        /// </summary>
        public ChangePasswordPageViewModel(INavigatingViewModelHelper navigatingViewModelHelper, IAuthServiceRepository authServiceRepository, IPlatformService platformService) : base(navigatingViewModelHelper)
        {
            _authServiceRepository = authServiceRepository;
            _platformService = platformService;

            Title = AppResources.ChangePasswordText;

            // Load and Retry share one handler, so a retry after an error does the same reset as a
            // first visit.
            Load = new AsyncCommand(LoadDataAsync);
            Retry = new AsyncCommand(LoadDataAsync);
            SaveCommand = new AsyncCommand(DoSaveAsync);
            AddValidations();
        }
        #endregion Constructors

        #region Properties
        public ValidatableObject<string> NewPassword
        {
            get => _newPassword;
            set => SetProperty(ref _newPassword, value);
        }
        public ValidatableObject<string> ConfirmPassword
        {
            get => _confirmPassword;
            set => SetProperty(ref _confirmPassword, value);
        }
        public IAsyncCommand SaveCommand { get; }
        #endregion Properties

        #region Methods
        private void AddValidations()
        {
            NewPassword = new ValidatableObject<string>(AppResources.NewPasswordAllCapsText, "")
            {
                Validations = { new PasswordRule() }
            };
            // ConfirmPassword must be created after NewPassword, because the rule keeps this
            // NewPassword instance. Replacing NewPassword later would leave the rule comparing
            // against the old object.
            ConfirmPassword = new ValidatableObject<string>(AppResources.ConfirmPasswordAllCapsText, "")
            {
                Validations = { new ConfirmPasswordRule(NewPassword) }
            };
        }

        private async Task LoadDataAsync()
        {
            try
            {
                // Each load clears both fields and marks them valid, so no old entry or error
                // outlives a revisit.
                ResetUI();
                IsBusy = false;
                LoadCompleted = true;
                await Task.CompletedTask;
            }
            catch (Exception ex)
            {
                ErrorHappened(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task DoSaveAsync()
        {
            // The explicit Equals check runs only after both rules pass. NewPassword.Value must be
            // non-null here, or Equals throws outside the try block.
            bool isValid = IsDataValid() && NewPassword.Value.Equals(ConfirmPassword.Value);
            if (!isValid)
            {
                // The invalid path returns before the busy flag is set, so no overlay appears
                // while the alert shows.
                await DisplayMessage(AppResources.InvalidEntriesAlertTitle, AppResources.InvalidEntriesAlertMessage);
                return;
            }

            try
            {
                // The flag is set inside the try, so the finally clears it on success, on a false
                // result and on every exception.
                IsTransparentBusy = true;
                // A false result with no exception leaves the user on the page without any
                // message.
                bool isSuccess = await _authServiceRepository.UpdatePasswordAsync(NewPassword.Value);

                if (isSuccess)
                {
                    _platformService.AccessibilityAnnouncement(AppResources.PasswordChangedSuccessfullyText);
                    // The success announcement is made before navigating back, so screen readers
                    // hear it while this page is still open.
                    await GoBackAsync();
                }
            }
            catch (RestException restException)
            {
                await DisplayMessage(restException.Title, restException.ApiErrorResponseMessage);
            }
            catch (Exception ex)
            {
                // Non-REST failures are logged before the alert, so the exception is recorded even
                // though the dialog carries no detail.
                LogException(ex);
                await DisplayMessage("", "");
            }
            finally
            {
                IsTransparentBusy = false;
            }
        }

        private bool IsDataValid()
        {
            // Both fields are validated before the results are combined. A short-circuit && would
            // skip the second field and leave its error state stale.
            List<bool> areFieldsValid = new List<bool>
            {
                NewPassword.Validate(),
                ConfirmPassword.Validate(),
            };
            // The result is true only when no rule failed: [true, true] gives true, while [true,
            // false] gives false.
            return !areFieldsValid.Contains(false);
        }

        private void ResetUI()
        {
            NewPassword.Value = string.Empty;
            // Forcing IsValid to true clears any error shown from a previous visit, even though an
            // empty value might fail the rules on the next Validate.
            NewPassword.IsValid = true;
            ConfirmPassword.Value = string.Empty;
            ConfirmPassword.IsValid = true;
        }

        protected override Task ClearModelData()
        {
            return Task.CompletedTask;
        }
        #endregion Methods
    }
}
