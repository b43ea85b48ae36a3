using System;
using System.Linq;
using System.Text.RegularExpressions;
using FluentValidation;
using FluentValidation.Validators;

namespace Solvonix.Core
{
    /// <summary>
    /// Field rules shared by the entry cells: e-mail, password, phone, Pals number, US/CA zip and
    /// whole numbers. Each format rule lets an empty value through; NotEmpty decides whether a field
    /// is required.
    /// </summary>
    public static class FluentValidationRules
    {
        static readonly Regex EmailRegex = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        static readonly Regex UsZipRegex = new Regex(@"^\d{5}(-\d{4})?$");
        static readonly Regex CaZipRegex = new Regex(@"^[A-Za-z]\d[A-Za-z][ -]?\d[A-Za-z]\d$");

        public static bool IsValidEmail(string value) => EmailRegex.IsMatch(value.Trim());

        /// <summary>At least 8 characters with a letter and a digit.</summary>
        public static bool IsValidPassword(string value) => value.Length >= 8 && value.Any(char.IsLetter) && value.Any(char.IsDigit);

        /// <summary>Ten digits once spaces and ( ) - . + are taken out.</summary>
        public static bool IsValidPhoneNumber(string value) =>
            value.Count(char.IsDigit) == 10 && value.All(c => char.IsDigit(c) || " ()-.+".IndexOf(c) >= 0);

        /// <summary>A Pals rewards number has 9 digits.</summary>
        public static bool IsValidPalsNumber(string value) => value.Length == 9 && value.All(char.IsDigit);

        public static bool IsValidUsOrCaZipCode(string value) => UsZipRegex.IsMatch(value.Trim()) || CaZipRegex.IsMatch(value.Trim());

        public static IRuleBuilder<EntryCellViewModel, string> EntryCellAllowAnyRule(IRuleBuilder<EntryCellViewModel, string> rule) => rule;

        public static IRuleBuilder<EntryCellViewModel, string> EntryCellEmailRule(IRuleBuilder<EntryCellViewModel, string> rule) =>
            rule.NotNull().NotEmpty().IsEmail();

        public static IRuleBuilder<EntryCellViewModel, string> EntryCellPasswordRule(IRuleBuilder<EntryCellViewModel, string> rule) =>
            rule.NotNull().NotEmpty().IsValidPassword();

        public static IRuleBuilderOptions<T, string> IsEmail<T>(this IRuleBuilder<T, string> rule) =>
            rule.Must(v => string.IsNullOrEmpty(v) || IsValidEmail(v));

        public static IRuleBuilderOptions<T, string> IsValidPassword<T>(this IRuleBuilder<T, string> rule) =>
            rule.Must(v => string.IsNullOrEmpty(v) || IsValidPassword(v));

        public static IRuleBuilderOptions<T, string> IsPhoneNumber<T>(this IRuleBuilder<T, string> rule) =>
            rule.Must(v => string.IsNullOrEmpty(v) || IsValidPhoneNumber(v));

        public static IRuleBuilderOptions<T, string> IsPalsNumber<T>(this IRuleBuilder<T, string> rule) =>
            rule.Must(v => string.IsNullOrEmpty(v) || IsValidPalsNumber(v));

        public static IRuleBuilderOptions<T, string> IsValidUsOrCaZipCode<T>(this IRuleBuilder<T, string> rule) =>
            rule.Must(v => string.IsNullOrEmpty(v) || IsValidUsOrCaZipCode(v));

        public static IRuleBuilderOptions<T, string> IsNonNegativeInteger<T>(this IRuleBuilder<T, string> rule) =>
            rule.Must(v => string.IsNullOrEmpty(v) || (int.TryParse(v, out var n) && n >= 0));

        public static IRuleBuilderOptions<T, string> IsNonNegativeNonZeroInteger<T>(this IRuleBuilder<T, string> rule) =>
            rule.Must(v => string.IsNullOrEmpty(v) || (int.TryParse(v, out var n) && n > 0));

        /// <summary>
        /// Phone field of a form that also has a Pals number: either one identifies the member, so an
        /// empty phone passes while the Pals entry holds a value; a filled phone must be a phone number.
        /// </summary>
        public class PalsPhoneNumberValidator : PropertyValidator<EntryCellViewModel, string>
        {
            readonly EntryCellViewModel _palsEntry;

            public PalsPhoneNumberValidator(EntryCellViewModel palsEntry)
            {
                _palsEntry = palsEntry;
            }

            public override string Name => nameof(PalsPhoneNumberValidator);

            public override bool IsValid(ValidationContext<EntryCellViewModel> context, string value)
            {
                if (string.IsNullOrEmpty(value))
                {
                    return !string.IsNullOrEmpty(_palsEntry?.Value);
                }
                return IsValidPhoneNumber(value);
            }
        }
    }
}
