using System.Collections.Generic;
using System.Linq;
using Solvonix.Core.UI.Entities.Interfaces.Validation;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.Implementations.Validation
{
    /// <summary>
    /// An entry value with its rules. Validate checks every rule against Value, keeps the messages
    /// of the failed ones in Errors and sets IsValid; changing Value validates nothing by itself.
    /// </summary>
    public class ValidatableObject<T> : ObservableObject, IValidity
    {
        private T _value;
        private bool _isValid;
        private List<string> _errors = new List<string>();

        public ValidatableObject(string title = null, string accessibilityText = null, bool isValid = true)
        {
            Title = title;
            AccessibilityText = accessibilityText;
            _isValid = isValid;
        }

        public List<IValidationRule<T>> Validations { get; } = new List<IValidationRule<T>>();

        public string Title { get; }

        public string AccessibilityText { get; }

        /// <summary>Marks a phone number field.</summary>
        public bool IsPhoneNumber { get; set; }

        public T Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }

        public bool IsValid
        {
            get => _isValid;
            set => SetProperty(ref _isValid, value);
        }

        public List<string> Errors
        {
            get => _errors;
            private set => SetProperty(ref _errors, value);
        }

        public bool Validate()
        {
            Errors = Validations.Where(rule => !rule.Check(Value)).Select(rule => rule.ValidationMessage).ToList();
            IsValid = Errors.Count == 0;
            return IsValid;
        }
    }
}
