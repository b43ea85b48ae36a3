/*
 * A product option as filled in, with the selected FieldOption and the rules for checking its
 * value.
 */
namespace Solvonix.DataObjects
{
	public class ProductOptionFilled
	{
		public string FieldId { get; set; }
        public string FieldNameText { get; set; }
		public FieldOption FieldOptionSelectedId { get; set; }

		public string FieldName { get; set; }
		public bool DisplayInCart { get; set; }
        public bool Required { get; set; }
        public string FieldValidationRegex { get; set; }
        public string FieldErrorText { get; set; }
        public ProductOptionInputType InputType { get; set; }

        /// <summary>
        /// Turns the error code into a message naming the field. "PERSONALIZATION_ERR_NUMERIC" asks
        /// for a number and "PERSONALIZATION_ERR_ALPHA_TEXT" for letters and spaces. Any other
        /// code, null included, gives the generic text, e.g. "Name has a missing or incorrect
        /// value."
        /// </summary>
        public string GetHumanErrorText()
        {
            switch (FieldErrorText)
            {
                case "PERSONALIZATION_ERR_NUMERIC":
                    return $"{FieldName} must have a numeric value.";
			    case "PERSONALIZATION_ERR_ALPHA_TEXT":
				    return $"{FieldName} must contain letters and spaces only.";
			    default:
				    return $"{FieldName} has a missing or incorrect value.";
            }
        }
	}
}
