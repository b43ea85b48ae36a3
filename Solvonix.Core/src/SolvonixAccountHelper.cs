/*
 * Helpers for an account-creation form: they build entry-cell view models for each field type with
 * its validation rule, and they judge how valid the whole set of cells is.
 * GetPalsInfoValidationMessage builds the error text for the pals number and phone pair.
 * IsPalsInfoValid treats an empty message as valid. The account-level checks combine that result
 * with HasValidEntries over first name, last name, email and password. The two
 * ShouldDisplayInvalidAlert methods collect the failure messages into an alert shown through the
 * view model. They may also fill in the password cell's failure text, which changes the caller's
 * cell.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MvvmCross.Commands;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public static class SolvonixAccountHelper
    {
        /// <summary>
        /// Valid means the builder returned an empty string. With a null palsEntry the
        /// null-conditional chain yields a null int?, and null == 0 is false, so the result is
        /// invalid. With a null phoneEntry the builder returns an empty string, so the result is
        /// valid.
        /// </summary>
        public static bool IsPalsInfoValid(this EntryCellViewModel palsEntry, EntryCellViewModel phoneEntry, bool isPalsExpanded, bool clearPalsFields = false) =>
            palsEntry?.GetPalsInfoValidationMessage(phoneEntry, isPalsExpanded).Length == 0;

        /// <summary>
        /// Each reported problem is written as a blank line followed by the text, so any non-empty
        /// result starts with a line break. An empty string means there is nothing to report, and
        /// nothing is checked while the pals section is collapsed.
        /// </summary>
        public static string GetPalsInfoValidationMessage(this EntryCellViewModel palsEntry, EntryCellViewModel phoneEntry, bool isPalsExpanded)
        {
            var message = string.Empty;
            var stringBuilder = new StringBuilder();
            // Failure texts are read before the null check, which is why they use null-conditional
            // access.
            var phoneError = phoneEntry?.ValidationFailureText;
            var palsNumberMessage = "Enter your phone number to link your pals to your online account.";
            var palsError = palsEntry?.ValidationFailureText;
            if (palsEntry == null || phoneEntry == null)
            {
                return message;
            }
            if (isPalsExpanded)
            {
                // Pals number is blank: only a phone number that was typed and fails validation is
                // reported. A blank phone with a blank pals number gives no message.
                if (palsEntry.IsValueNullOrEmpty)
                {
                    if (!phoneEntry.IsValueNullOrEmpty && !phoneEntry.IsValid)
                    {
                        stringBuilder.AppendLine(string.Empty);
                        stringBuilder.AppendLine(phoneError);
                    }
                }
                else if (!palsEntry.IsValueNullOrEmpty)
                {
                    // Pals number is invalid: its error comes first, followed by the phone error
                    // when the phone is blank or invalid. For example, pals "123" with a blank
                    // phone yields a blank line, the pals error, a blank line, then the phone
                    // error.
                    if (!palsEntry.IsValid)
                    {
                        var showPhoneError = phoneEntry.IsValueNullOrEmpty || (!phoneEntry.IsValueNullOrEmpty && !phoneEntry.IsValid);
                        stringBuilder.AppendLine(string.Empty);
                        stringBuilder.AppendLine(palsError);
                        if (showPhoneError)
                        {
                            stringBuilder.AppendLine(string.Empty);
                            stringBuilder.AppendLine(phoneError);
                        }
                    }
                    else if (phoneEntry.IsValueNullOrEmpty || (!phoneEntry.IsValueNullOrEmpty && !phoneEntry.IsValid))
                    {
                        // Pals number is valid but the phone is blank or invalid: a prompt to
                        // enter the phone number is shown instead of the phone's own error text.
                        stringBuilder.AppendLine(string.Empty);
                        stringBuilder.AppendLine(palsNumberMessage);
                    }
                }
            }
            // When the builder has content, the result keeps the trailing line break added by
            // AppendLine.
            message = stringBuilder.Length == 0 ? string.Empty : stringBuilder.ToString();

            return message;
        }

        /// <summary>
        /// Any cell type the switch does not handle returns null. The caller's maxLength applies to
        /// the name, email and password cells, but the phone and pals cells override it. Labels are
        /// the localized names in upper case.
        /// </summary>
        public static EntryCellViewModel GetAccountEntryCell(
            AccountEntryCellTypes cellType,
            IMvxCommand createCommand,
            bool isRequired = true,
            string hint = null,
            int maxLength = 0,
            EntryCellViewModel palsEntry = null,
            Action<string, object> raiseParentInteraction = null,
            string instanceName = null)
        {
            EntryCellViewModel entry = null;
            switch (cellType)
            {
                case AccountEntryCellTypes.FirstName:
                    entry = new EntryCellViewModel(
                        strings.First_Name.ToUpper(),
                        FluentValidationRules.EntryCellAllowAnyRule,
                        createCommand,
                        isRequired)
                    {
                        InputType = TextInputType.DefaultNoCorrection,
                        ValidationFailureText = "Invalid or missing First Name",
                        HintText = hint,
                        MaxLength = maxLength,
                        RaiseParentInteraction = raiseParentInteraction
                    };
                    break;
                case AccountEntryCellTypes.LastName:
                    entry = new EntryCellViewModel(
                        strings.Last_Name.ToUpper(),
                        FluentValidationRules.EntryCellAllowAnyRule,
                        createCommand,
                        isRequired)
                    {
                        InputType = TextInputType.DefaultNoCorrection,
                        ValidationFailureText = "Invalid or missing Last Name",
                        HintText = hint,
                        MaxLength = maxLength,
                        RaiseParentInteraction = raiseParentInteraction
                    };
                    break;
                case AccountEntryCellTypes.Email:
                    entry = new EntryCellViewModel(
                        strings.email.ToUpper(),
                        FluentValidationRules.EntryCellEmailRule,
                        createCommand,
                        isRequired)
                    {
                        InputType = TextInputType.Email,
                        ValidationFailureText = strings.please_enter_valid_email_format,
                        HintText = hint,
                        MaxLength = maxLength,
                        RaiseParentInteraction = raiseParentInteraction
                    };
                    break;
                case AccountEntryCellTypes.Password:
                    entry = new EntryCellViewModel(
                        strings.Password.ToUpper(),
                        FluentValidationRules.EntryCellPasswordRule,
                        createCommand,
                        isRequired)
                    {
                        InputType = TextInputType.Password,
                        ValidationFailureText = strings.password_requirements,
                        HintText = hint,
                        MaxLength = maxLength,
                        RaiseParentInteraction = raiseParentInteraction
                    };
                    break;
                case AccountEntryCellTypes.PhoneNumber:
                    // The phone cell always caps input at 10 characters, whatever maxLength was
                    // passed.
                    maxLength = 10;
                    // The default rule is the plain phone-number check. When a pals cell is
                    // supplied, it is replaced by a PalsPhoneNumberValidator built with that pals
                    // cell.
                    Func<FluentValidation.IRuleBuilder<EntryCellViewModel, string>, FluentValidation.IRuleBuilder<EntryCellViewModel, string>> rule =
                                                    FluentValidationRules.IsPhoneNumber<EntryCellViewModel>;
                    if (palsEntry != null)
                    {
                        rule = (irule) => irule.SetValidator(new FluentValidationRules.PalsPhoneNumberValidator(palsEntry));
                    }

                    entry = new EntryCellViewModel(
                        strings.Phone_Number.ToUpper(),
                        rule,
                        createCommand,
                        isRequired)
                    {
                        InputType = TextInputType.Numeric,
                        ValidationFailureText = "Phone number must contain at least 10 digits",
                        HintText = hint,
                        MaxLength = maxLength,
                        RaiseParentInteraction = raiseParentInteraction
                    };
                    break;
                case AccountEntryCellTypes.PalsRewardNumber:
                    // The pals cell always caps input at 9 characters, whatever maxLength was
                    // passed.
                    maxLength = 9;
                    entry = new EntryCellViewModel(
                        strings.Pals_Rewards.ToUpper(),
                        FluentValidationRules.IsPalsNumber<EntryCellViewModel>,
                        createCommand,
                        isRequired)
                    {
                        InputType = TextInputType.Numeric,
                        ValidationFailureText = "Pals number must contain at least 9 digits",
                        HintText = hint,
                        MaxLength = maxLength,
                        RaiseParentInteraction = raiseParentInteraction
                    };
                    break;
            }
            // Tag and instance name are set only when a cell was created, which keeps the null
            // result for an unhandled type from throwing here.
            if (entry != null)
            {
                entry.BindableTag = "entry_cell_tag";
                entry.InstanceName = instanceName;
            }
            return entry;
        }

        /// <summary>
        /// Phone and pals numbers become empty strings unless pals is enabled, so they reach the
        /// request only with an enabled pals section. The email opt-in is set after the request is
        /// built and defaults to true.
        /// </summary>
        public static UserRegistrationRequest CreateUserRequest(string firstName, string lastName, string email, string password, string palsNumber, string phoneNumber, bool isPalsEnabled, string cameFrom, bool optIn = true, ShippingAddrress shippingAddress = null)
        {
            var phone = isPalsEnabled ? phoneNumber : string.Empty;
            var pals  = isPalsEnabled ? palsNumber : string.Empty;
            var userRequest = new UserRegistrationRequest().NewAccountRequest(firstName, lastName, email, password, pals, phone, cameFrom, shippingAddress);
            userRequest.OptInForEmail = optIn;
            return userRequest;
        }

        /// <summary>
        /// True when account creation is disabled, or when first name, last name, email, pals and
        /// phone are all empty; the password cell is not part of this test. When creation is
        /// enabled, every cell it reads must be non-null or the access throws.
        /// </summary>
        public static bool IsAccountInputEmpty(
            bool isCreateAccountEnabled,
            bool isPalsEntryEnabled,
            EntryCellViewModel fname, EntryCellViewModel lname,
            EntryCellViewModel email, EntryCellViewModel password,
            EntryCellViewModel palsNumber, EntryCellViewModel phoneNumber)
            =>  !isCreateAccountEnabled ||
                (fname.IsValueNullOrEmpty && lname.IsValueNullOrEmpty &&
                email.IsValueNullOrEmpty && palsNumber.IsValueNullOrEmpty &&
                phoneNumber.IsValueNullOrEmpty);

        /// <summary>
        /// This is the exact negation of IsAccountInputEmpty by De Morgan's laws: enabled and at
        /// least one of the same five cells holds a value. The password again does not count.
        /// </summary>
        public static bool AccountInputHasEntries(
            bool isCreateAccountEnabled,
            bool isPalsEntryEnabled,
            EntryCellViewModel fname, EntryCellViewModel lname,
            EntryCellViewModel email, EntryCellViewModel password,
            EntryCellViewModel palsNumber, EntryCellViewModel phoneNumber)
            =>  isCreateAccountEnabled &&
                (!fname.IsValueNullOrEmpty || !lname.IsValueNullOrEmpty ||
                !email.IsValueNullOrEmpty || !palsNumber.IsValueNullOrEmpty ||
                !phoneNumber.IsValueNullOrEmpty);

        /// <summary>
        /// A disabled or empty form is false here. Otherwise the pals and phone pair must pass
        /// IsPalsInfoValid, unless pals entry is disabled, and the four core cells must pass
        /// HasValidEntries. For example, a typed first name with an invalid email returns false.
        /// </summary>
        public static bool IsAccountInputValidWithEntries(
            bool isCreateAccountEnabled,
            bool isPalsEntryEnabled,
            EntryCellViewModel fname, EntryCellViewModel lname,
            EntryCellViewModel email, EntryCellViewModel password,
            EntryCellViewModel palsNumber, EntryCellViewModel phoneNumber)
        {
            var response = false;
            if (!AccountInputHasEntries(isCreateAccountEnabled, isPalsEntryEnabled, fname, lname, email, password, palsNumber, phoneNumber))
            {
                response = false;
            }
            else
            {
                var palsIsValid = !isPalsEntryEnabled || palsNumber.IsPalsInfoValid(phoneNumber, isPalsEntryEnabled);
                var entriesAreValid = new List<EntryCellViewModel>() { fname, lname, email, password }.HasValidEntries();
                response = palsIsValid && entriesAreValid;
            }
            return response;
        }

        /// <summary>
        /// Unlike IsAccountInputValidWithEntries, a disabled or empty form counts as acceptable and
        /// returns true. A logged-in user or any null cell returns false before anything is
        /// validated.
        /// </summary>
        public static bool IsAccountInputSetValidOrEmpty(
            bool isUserLoggedIn,
            bool isCreateAccountEnabled,
            bool isPalsEntryEnabled,
            EntryCellViewModel fname, EntryCellViewModel lname,
            EntryCellViewModel email, EntryCellViewModel password,
            EntryCellViewModel palsNumber, EntryCellViewModel phoneNumber)
        {
            var response = false;
            if (isUserLoggedIn || fname == null || lname == null || email == null || password == null || palsNumber == null || phoneNumber == null)
            {
                return response;
            }

            if (!isCreateAccountEnabled || (fname.IsValueNullOrEmpty &&
                                           lname.IsValueNullOrEmpty &&
                                           email.IsValueNullOrEmpty &&
                                           palsNumber.IsValueNullOrEmpty &&
                                           phoneNumber.IsValueNullOrEmpty))
            {
                response = true;
            }
            else
            {
                var palsIsValid = !isPalsEntryEnabled || palsNumber.IsPalsInfoValid(phoneNumber, isPalsEntryEnabled);
                var entriesAreValid = new List<EntryCellViewModel>() { fname, lname, email, password }.HasValidEntries();
                response = palsIsValid && entriesAreValid;
            }
            return response;
        }

        /// <summary>
        /// Returns true only when invalid entries were found and an alert was presented; the
        /// variable name does not reflect this. A null view model, a logged-in user or any null
        /// cell returns false without showing an alert.
        /// </summary>
        public static bool ShouldDisplayInvalidAlert(
            BaseViewModel viewModel,
            bool isCreateAccountEnabled,
            bool isPalsEntryEnabled,
            EntryCellViewModel fname,
            EntryCellViewModel lname,
            EntryCellViewModel email,
            EntryCellViewModel password,
            EntryCellViewModel palsNumber,
            EntryCellViewModel phoneNumber)
        {
            var isValid = false;
            // A null AccountService is treated as logged in through "?? true", so the method
            // leaves here and later code can read AccountService without a null check.
            if (viewModel == null || (viewModel.AccountService?.IsUserLoggedIn ?? true) || fname == null || lname == null || email == null || password == null || palsNumber == null || phoneNumber == null)
            {
                return isValid;
            }

            var palsMessage = string.Empty;
            if (!viewModel.AccountService.IsUserLoggedIn)
            {
                // The pals check is skipped when account creation or pals entry is disabled. A
                // message is built only when the check fails.
                var palsIsValid = !isCreateAccountEnabled || !isPalsEntryEnabled || palsNumber.IsPalsInfoValid(phoneNumber, isPalsEntryEnabled);
                palsMessage = palsIsValid ? string.Empty : palsNumber.GetPalsInfoValidationMessage(phoneNumber, isPalsEntryEnabled);
            }
            // Gives a password cell without failure text the standard requirements text, so a
            // failing password produces a message. This writes to the caller's cell.
            if (password != null && string.IsNullOrEmpty(password.ValidationFailureText))
            {
                password.ValidationFailureText = strings.password_requirements;
            }
            // The pals and phone cells are not in this list; their outcome enters only through
            // palsMessage. Both are still included in entryList, which is passed to the alert.
            var alertMsg = new List<EntryCellViewModel>() { fname, lname, password, email }.GetValidationMessage(null, palsMessage);
            if (alertMsg?.Length > 0)
            {
                var entryList = new List<EntryCellViewModel>() { fname, lname, password, email, palsNumber, phoneNumber };
                // The alert call is not awaited, so this method returns while the alert may still
                // be open; the async variant below awaits the same call.
                viewModel.PresentEntryFormAccessibleAlertAsync("Invalid Entries", alertMsg, entryList);
                isValid = alertMsg?.Length > 0;
            }

            return isValid;
        }

        /// <summary>
        /// Same checks as ShouldDisplayInvalidAlert, except there is no isCreateAccountEnabled
        /// flag, so only a disabled pals entry skips the pals check, and the alert is awaited.
        /// </summary>
        public static async System.Threading.Tasks.Task<bool> ShouldDisplayInvalidAlertAsync(
            BaseViewModel viewModel,
            bool isPalsEntryEnabled,
            EntryCellViewModel fname,
            EntryCellViewModel lname,
            EntryCellViewModel email,
            EntryCellViewModel password,
            EntryCellViewModel palsNumber,
            EntryCellViewModel phoneNumber)
        {
            bool isValid = false;
            if (viewModel == null || (viewModel.AccountService?.IsUserLoggedIn ?? true) || fname == null || lname == null || email == null || password == null || palsNumber == null || phoneNumber == null)
            {
                return isValid;
            }

            var palsMessage = string.Empty;
            if (!viewModel.AccountService.IsUserLoggedIn)
            {
                bool palsIsValid = !isPalsEntryEnabled || palsNumber.IsPalsInfoValid(phoneNumber, isPalsEntryEnabled);
                palsMessage = palsIsValid ? string.Empty : palsNumber.GetPalsInfoValidationMessage(phoneNumber, isPalsEntryEnabled);
            }
            if (password != null && string.IsNullOrEmpty(password.ValidationFailureText))
            {
                password.ValidationFailureText = strings.password_requirements;
            }
            var alertMsg = new List<EntryCellViewModel>() { fname, lname, password, email }.GetValidationMessage(null, palsMessage);
            if (alertMsg?.Length > 0)
            {
                var entryList = new List<EntryCellViewModel>() { fname, lname, password, email, palsNumber, phoneNumber };
                // Awaited, so the caller resumes only after the alert task completes.
                await viewModel.PresentEntryFormAccessibleAlertAsync("Invalid Entries", alertMsg, entryList);
                isValid = alertMsg?.Length > 0;
            }

            return isValid;
        }

    }
}
