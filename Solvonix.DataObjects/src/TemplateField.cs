/*
 * Describes one input field of a form template: input type, labels, a validation pattern with its
 * error text, whether it is required, and selectable options.
 */
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
    public class TemplateField
    {
        public ProductOptionInputType InputType { get; set; }
        public string Title { get; set; }
        public string FieldName { get; set; }
        public string FieldId { get; set; }
        public string FieldValidationRegex { get; set; }
        public string FieldErrorText { get; set; }
        public bool Required { get; set; }
        public List<FieldOption> FieldOptions { get; set; }
    }
}
