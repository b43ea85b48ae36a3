/*
 * Formats a single decimal subtotal as US dollars for a bindable subtotal cell; the value is fixed
 * once the object is built.
 */
using Solvonix.Core;

namespace Solvonix.Core
{
    public class OrderDetailSubtotalViewModel : BaseCellViewModel
    {
        private string _subTotal;

        #region Public Properties
        public string SubTotal
        {
            get { return _subTotal; }
            set { this.SetProperty(ref _subTotal, value); }
        }

        #endregion

        public OrderDetailSubtotalViewModel(decimal subTotal)
        {
            SubTotal = subTotal.AsUSDollars();
        }
    }
}
