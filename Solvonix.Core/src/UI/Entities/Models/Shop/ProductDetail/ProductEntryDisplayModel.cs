using Solvonix.Core.UI.Entities.Implementations.Validation;
using Solvonix.Core.UI.Entities.Interfaces.Validation;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using ProductOption = Solvonix.DataObjects.ProductOption;
using ProductOptionFilled = Solvonix.DataObjects.ProductOptionFilled;

namespace Solvonix.Core.UI.Entities.Models.Shop.ProductDetail
{
    /// <summary>
    /// Text entry for one product option (personalization). A required entry is checked with the
    /// given rule; an optional one may stay empty. ProductOptionFilled is the filled option last
    /// built from this entry.
    /// </summary>
    public class ProductEntryDisplayModel : ObservableObject
    {
        public ProductEntryDisplayModel(string title, string accessibilityText, IValidationRule<string> validationRule, string value, bool isRequired)
        {
            Title = title;
            Value = new ValidatableObject<string>(title, accessibilityText) { Value = value };
            if (isRequired)
                Value.Validations.Add(validationRule);
        }

        public string Title { get; }

        public ValidatableObject<string> Value { get; }

        public ProductOption ProductOption { get; set; }

        public ProductOptionFilled ProductOptionFilled { get; set; }

        public Keyboard Keyboard { get; set; } = Keyboard.Default;

        public bool IsLast { get; set; }
    }
}
