/*
 * Describes one input field of a product template, with its input type, title, name, ID,
 * validation pattern and error text, required flag and selectable options.
 */
using Solvonix.Core.Entities.Enums.Shop;
using System.Collections.Generic;
using FieldOption = Solvonix.DataObjects.FieldOption;

namespace Solvonix.Core.Entities.Models.Shop.Product
{
    public class TemplateField
    {
        public ProductOptionInputType InputType { get; set; }
        public string Title { get; set; }
        public string FieldName { get; set; }
        public string FieldId { get; set; }
        /// <summary>
        /// Pattern text for checking entered values, paired with FieldErrorText as the message for
        /// input that fails it.
        /// </summary>
        public string FieldValidationRegex { get; set; }
        public string FieldErrorText { get; set; }
        public bool Required { get; set; }
        public List<FieldOption> FieldOptions { get; set; }
    }
}
