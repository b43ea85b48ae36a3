/*
 * Describes one product input field: its title, input type, field id and name, validation regex
 * with its error text, selectable options and whether it is required.
 */
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
    public class ProductOption
    {
        public string Title { get; set; }
        public ProductOptionInputType InputType { get; set; }
        public string FieldId { get; set; }
		public string FieldErrorText { get; set; }
		public string FieldValidationRegex { get; set; }
		public string FieldName { get; set; }
        public string FieldNameText { get; set; }
        public List<FieldOption> FieldOptions { get; set; }
        public bool Required { get; set; }
	}
}
