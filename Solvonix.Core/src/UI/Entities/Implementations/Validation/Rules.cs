using System.Linq;
using System.Text.RegularExpressions;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.UI.Entities.Interfaces.Validation;

namespace Solvonix.Core.UI.Entities.Implementations.Validation
{
    public class NotBlankRule : IValidationRule<string>
    {
        public string ValidationMessage { get; set; }

        public bool Check(string value) => !value.IsBlank();
    }

    /// <summary>Something@domain.tld, with no white space.</summary>
    public class EmailRule : IValidationRule<string>
    {
        private static readonly Regex EmailRegex = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        public string ValidationMessage { get; set; }

        public bool Check(string value) => !value.IsBlank() && EmailRegex.IsMatch(value.Trim());
    }

    /// <summary>At least 8 characters with a letter and a digit.</summary>
    public class PasswordRule : IValidationRule<string>
    {
        public string ValidationMessage { get; set; }

        public bool Check(string value) =>
            value != null && value.Length >= 8 && value.Any(char.IsLetter) && value.Any(char.IsDigit);
    }

    /// <summary>The value must equal the password entered in the other field.</summary>
    public class ConfirmPasswordRule : IValidationRule<string>
    {
        private readonly ValidatableObject<string> _password;

        public ConfirmPasswordRule(ValidatableObject<string> password)
        {
            _password = password;
        }

        public string ValidationMessage { get; set; }

        public bool Check(string value) => !value.IsBlank() && value == _password?.Value;
    }

    /// <summary>A US number: ten digits once punctuation and spaces are taken out.</summary>
    public class PhoneNumberRule : IValidationRule<string>
    {
        public string ValidationMessage { get; set; }

        public bool Check(string value) => value != null && value.Count(char.IsDigit) == 10
                                           && value.All(c => char.IsDigit(c) || " ()-.+".IndexOf(c) >= 0);
    }

    /// <summary>A phone entry of a product option: empty, or a valid phone number.</summary>
    public class PhoneRule : IValidationRule<string>
    {
        public string ValidationMessage { get; set; }

        public bool Check(string value) => value.IsBlank() || new PhoneNumberRule().Check(value);
    }

    public class PositiveIntegerRule : IValidationRule<string>
    {
        public string ValidationMessage { get; set; }

        public bool Check(string value) => int.TryParse(value, out var number) && number > 0;
    }

    /// <summary>Letters, digits and spaces only.</summary>
    public class NoSpecialCharactersRule : IValidationRule<string>
    {
        public string ValidationMessage { get; set; }

        public bool Check(string value) => value == null || value.All(c => char.IsLetterOrDigit(c) || c == ' ');
    }

    /// <summary>The whole value must match the pattern given by the product option.</summary>
    public class RegExValidationRule : IValidationRule<string>
    {
        private readonly Regex _regex;

        public RegExValidationRule(string pattern)
        {
            _regex = new Regex(pattern);
        }

        public string ValidationMessage { get; set; }

        public bool Check(string value) => value != null && _regex.IsMatch(value);
    }
}
