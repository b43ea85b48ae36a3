/*
 * Promo code with its status, amount, employee flag and display settings.
 */
namespace Solvonix.DataObjects
{
    public class PromoCode
    {
        private string _DisplayText;
        /// <summary>
        /// Shows the stored text unless it is null, whitespace or "??", in which case Code is shown
        /// instead. Setting it stores the raw value.
        /// </summary>
        public string DisplayText
        {
            get
            {
                return (!string.IsNullOrWhiteSpace(_DisplayText) && _DisplayText != "??") ? _DisplayText : Code;
            }
            set
            {
                _DisplayText = value;
            }
        }
        public string Code { get; set; }
        public string Status { get; set; }

        public decimal Amount { get; set; }

        public bool EmployeeDiscount { get; set; }

        public bool DisplayInCart { get; set; }
    }
}
