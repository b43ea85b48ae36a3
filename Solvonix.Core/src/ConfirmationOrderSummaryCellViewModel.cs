/*
 * Reuses the cart order summary cell unchanged on the confirmation screen, passing the parameter
 * and same-day flag straight to the base.
 */
using FFImageLoading.Svg.Forms;
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
	public class ConfirmationOrderSummaryCellViewModel : CartOrderSummaryCellViewModel
	{
        public ConfirmationOrderSummaryCellViewModel(OrderSummaryParameter parameter, bool hasSameDayProducts = false)
            : base(parameter, hasSameDayProducts)
        {
        }
    }
}
