/*
 * Drives an account-creation password form made of a password entry, a confirmation entry and,
 * optionally, an email entry. Each entry is an EntryCellViewModel validated by a FluentValidation
 * rule builder. The password and confirmation entries call back into ValueUpdated and ValuesMatch
 * when edited. Both of those forward to the caller's optional valuesUpdated action, and
 * ValuesMatch also updates ErrorLabelVisible. The read-only properties summarise emptiness,
 * matching and email validity for the owning screen. The form starts behind a prompt:
 * AddPasswordCommand reveals the entries, unless showPrompt is false, in which case they are shown
 * immediately.
 */
using System;
using System.Threading.Tasks;
using FluentValidation;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Core
{
    public class PasswordsCellViewModel : BaseCellViewModel
    {
        bool _errorLabelVisible;
        public bool ErrorLabelVisible
        {
            get => _errorLabelVisible;
            set => this.SetProperty(ref _errorLabelVisible, value);
        }

        bool _showPrompt;
        public bool ShowPrompt
        {
            get => _showPrompt;
            set => this.SetProperty(ref _showPrompt, value);
        }

        bool _isShowingPasswordEntry;
        public bool IsShowingPasswordEntry
        {
            get => _isShowingPasswordEntry;
            set => this.SetProperty(ref _isShowingPasswordEntry, value);
        }

        bool _isAddButtonVisible;
        public bool IsAddButtonVisible
        {
            get => _isAddButtonVisible;
            set => this.SetProperty(ref _isAddButtonVisible, value);
        }

        bool _isEmailEntryVisible;
        public bool IsEmailEntryVisible
        {
            get => _isEmailEntryVisible;
            set => this.SetProperty(ref _isEmailEntryVisible, value);
        }

        /// <summary>
        /// Set from the constructor and read only by ValuesMatch. When false, ErrorLabelVisible is
        /// always forced to false.
        /// </summary>
        bool _errorLabelShouldShow;
        /// <summary>
        /// Optional caller callback, invoked on every password or confirmation edit.
        /// </summary>
        Action _valuesUpdated;

        /// <summary>
        /// Make sure all values are empty - state validation
        /// </summary>
        /// <value><c>true</c> if this instance has all empty values; otherwise, <c>false</c>.</value>
        public bool HasAllEmptyValues
        {
            get
            {
                // A missing entry counts as empty. EmailEntry is null unless requiresEmailEntry
                // was set.
                return string.IsNullOrEmpty(EmailEntry?.Value)
                    && string.IsNullOrEmpty(PasswordEntry?.Value)
                    && string.IsNullOrEmpty(ConfirmEntry?.Value);
            }
        }

        public bool HasEmailWithPasswords
        {
            get
            {
                // Needs !HasNullOrEmptyValues first; when the email entry is not visible
                // EmailEntry can be null, so it is checked before use.
                return !HasNullOrEmptyValues && EmailEntry != null && EmailEntry.IsValid && PasswordEntry.Value.Equals(ConfirmEntry.Value);
            }
        }

        public bool HasMatchingPasswords
        {
            get
            {
                // Both values must be non-empty and equal under default string.Equals, which is an
                // ordinal, case-sensitive comparison.
                return !string.IsNullOrEmpty(PasswordEntry?.Value) && !string.IsNullOrEmpty(ConfirmEntry?.Value)
                    && ConfirmEntry.Value.Equals(PasswordEntry.Value);
            }
        }

        /// <value><c>true</c> if instance has valid email; otherwise, <c>false</c>.</value>
        public bool HasValidEmail
        {
            get
            {
                // False whenever EmailEntry was never created. Because of this,
                // IsValidAsConfigured can be true only for instances built with
                // requiresEmailEntry.
                return EmailEntry != null && !EmailEntry.HasNullOrEmptyValue && EmailEntry.IsValid;
            }
        }

        public bool IsValidAsConfigured
        {
            get
            {
                var valid = false;
                if (!HasNullOrEmptyValues && HasMatchingPasswords && HasValidEmail)
                {
                    valid = true;
                }
                return valid;
            }
        }

        public bool HasNullOrEmptyValues
        {
            get
            {
                // A null entry is treated as empty through "?? true". That way a half-built cell
                // never reports itself as filled.
                var hasEmptyEntry = (PasswordEntry?.HasNullOrEmptyValue ?? true) || (ConfirmEntry?.HasNullOrEmptyValue ?? true);

                //get more and specific if email entry is required
                if (IsEmailEntryVisible)
                {
                    // The email entry counts toward emptiness only while it is visible, which is
                    // set only when it was created.
                    hasEmptyEntry = hasEmptyEntry || (EmailEntry?.HasNullOrEmptyValue ?? true);
                }
                return hasEmptyEntry;
            }
        }

        public bool IsFromXFView { get; set; }

        public EntryCellViewModel EmailEntry { get; set; } //configuration and verification

        public EntryCellViewModel PasswordEntry { get; set; }
        public EntryCellViewModel ConfirmEntry { get; set; }

        public string RequirementsText => strings.password_requirements;
        public string PromptText { get; set; }

        IMvxCommand _addPasswordCommand;
        /// <summary>
        /// Created lazily on first access, then cached and reused.
        /// </summary>
        public IMvxCommand AddPasswordCommand => _addPasswordCommand ?? (_addPasswordCommand = new MvxCommand(HandleAddPassword));

        public IMvxCommand TosCommand { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PasswordsCellViewModel"/> class.
        /// </summary>
        /// <param name="comandToValidate">Comand to validate.</param>
        /// <param name="title">Title.</param>
        /// <param name="errorLabelShouldShow">If set to <c>true</c> error label should show.</param>
        /// <param name="showPrompt">If set to <c>true</c> show prompt.</param>
        /// <param name="showAddButton">Whether or not we need to show the add button</param>
        public PasswordsCellViewModel(IMvxCommand comandToValidate, string title, bool errorLabelShouldShow = false,
                                      bool showPrompt = true, bool showAddButton = true, Action valuesUpdated = null, bool requiresEmailEntry = false, bool showHideButtonVisible = true)
        {
            //set up initial validation for this cell entries
            PasswordEntry = new EntryCellViewModel(title.ToUpper(), this.PasswordRule, comandToValidate, ValueUpdated)
            {
                InputType = TextInputType.Password,
                HintText = title.ToUpper(),
                ShowValidIcon = true,
                IsShowHideButtonVisible = showHideButtonVisible,
                FailureValidationIconText = "Please enter new password",
                SuccessValidationIconText = "Password criteria satisfied."
            };

            // Built after PasswordEntry because ConfirmPasswordRule and ValuesMatch both read
            // PasswordEntry.Value. Edits here run ValuesMatch rather than ValueUpdated.
            ConfirmEntry = new EntryCellViewModel(strings.CONFIRM_PASSWORD, ConfirmPasswordRule, comandToValidate, ValuesMatch)
            {
                InputType = TextInputType.Password,
                HintText = strings.CONFIRM_PASSWORD,
                ShowValidIcon = true,
                IsShowHideButtonVisible = showHideButtonVisible,
                FailureValidationIconText = "Please enter confirm password",
                SuccessValidationIconText = "Password criteria satisfied."
            };

            PromptText = "Enter a password to create an account with the information provided.";

            SetEditBoxAccessibility();

            if (requiresEmailEntry)
            {
                // Unlike the password entries, this one is given no validate command and no update
                // callback. Email edits therefore never invoke _valuesUpdated.
                EmailEntry = new EntryCellViewModel("EMAIL", "EMAIL ADDRESS", FieldValidation.EmailRule)
                {
                    InputType = TextInputType.Email,
                    ValidationFailureText = "Please enter your email address",
                    Required = true
                };
                IsEmailEntryVisible = true;
                PromptText = "Enter an email address and  password to create an account.";
                EmailEntry.Value = null;
                if (IsFromXFView)
                {
                    EmailEntry.IsFromXFView = true;
                }
            }

            _errorLabelShouldShow = errorLabelShouldShow;
            ShowPrompt = showPrompt;
            _valuesUpdated = valuesUpdated;

            IsAddButtonVisible = showAddButton;

            // All values start as null rather than empty. HasNullOrEmptyValues and
            // HasAllEmptyValues are therefore true until the user types.
            PasswordEntry.Value = null;
            ConfirmEntry.Value = null;

            // With no prompt there is nothing to tap, so the entries are revealed straight away.
            if (!showPrompt)
            {
                IsShowingPasswordEntry = true;
            }

            TosCommand = new MvxAsyncCommand(ShowTos);
        }

        Task ShowTos()
        {
            return NavigationService.Navigate<HelpViewModel>();
        }

        /// <summary>
        /// Callback for the password entry. It notifies the caller and always returns true.
        /// </summary>
        public bool ValueUpdated()
        {
            _valuesUpdated?.Invoke();
            return true;
        }

        /// <summary>
        /// Example: password "abc" and confirmation "abd" give false, which sets ErrorLabelVisible
        /// only if the cell was built with errorLabelShouldShow. An empty value on either side also
        /// counts as a mismatch. The caller is notified before the comparison.
        /// </summary>
        public bool ValuesMatch()
        {
            _valuesUpdated?.Invoke();

            var matches = false;

            // Compared with CurrentCulture here, while HasMatchingPasswords and ValueMatches use
            // default string.Equals.
            if (!string.IsNullOrEmpty(ConfirmEntry.Value) && !string.IsNullOrEmpty(PasswordEntry.Value)
                && PasswordEntry.Value.Equals(ConfirmEntry.Value, StringComparison.CurrentCulture))
            {
                matches = true;
            }

            if (_errorLabelShouldShow && !matches)
            {
                ErrorLabelVisible = true;
            }
            else
            {
                ErrorLabelVisible = false;
            }
            return matches;
        }

        public bool MatchAndAreValid()
        {
            // Returns early on an empty value without touching the validation icons. Only an
            // actual mismatch marks the confirmation entry as failed.
            if (string.IsNullOrEmpty(ConfirmEntry.Value) || string.IsNullOrEmpty(PasswordEntry.Value))
            {
                return false;
            }

            if (!PasswordEntry.Value.Equals(ConfirmEntry.Value, StringComparison.CurrentCulture))
            {
                ConfirmEntry.ShowValidationIcons(false);
                return false;
            }

            // Reached only when the two values are equal, so the result rests on each entry's own
            // rule validity.
            return PasswordEntry.IsValid && ConfirmEntry.IsValid;
        }

        #region Field Validation Rules: should all be private
        private IRuleBuilder<EntryCellViewModel, string> PasswordRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            // Requires a non-null, non-empty value that also passes IsValidPassword.
            return arg.NotNull().NotEmpty().IsValidPassword();
        }

        private IRuleBuilder<EntryCellViewModel, string> NotNullRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            return arg.NotEmpty().NotNull();
        }

        private IRuleBuilder<EntryCellViewModel, string> ConfirmPasswordRule(IRuleBuilder<EntryCellViewModel, string> arg)
        {
            // Validates the confirmation text against the current password value through
            // ValueMatches.
            return arg.Must(ValueMatches);
        }

        private bool ValueMatches(string arg)
        {
            // A null password never matches, so the confirmation stays invalid until a password is
            // entered.
            return PasswordEntry.Value != null && PasswordEntry.Value.Equals(arg);
        }
        #endregion

        /// <summary>
        /// Reveals the password entries and hides the button that revealed them. This is the only
        /// path to that state besides constructing with showPrompt false.
        /// </summary>
        private void HandleAddPassword()
        {
            IsShowingPasswordEntry = true;
            IsAddButtonVisible = false;
        }


        void SetEditBoxAccessibility()
        {
            // Reads IsFromXFView as it is at the moment of the call and copies it onto both
            // password entries.
            if (IsFromXFView)
            {
                PasswordEntry.IsFromXFView = true;
                ConfirmEntry.IsFromXFView = true;
            }
        }
    }
}
