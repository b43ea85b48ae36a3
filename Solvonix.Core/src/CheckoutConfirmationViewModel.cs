using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Solvonix.Core
{
    /// <summary>
    /// Shown after an order is placed: the order number and e-mail, the order summary and the
    /// confirmation offer, if any. Closing it tells the app the checkout is complete.
    /// </summary>
    public class CheckoutConfirmationViewModel : BaseListViewModel<CartConfirmationParameter>
    {
        IMvxCommand _closeCommand;

        public CheckoutConfirmationViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
            ViewTitle = "Order Confirmation";
        }

        public override bool SupportPullRefresh => false;

        /// <summary>
        /// Created once and then reused. With no parameter, or no curbside flag, the message
        /// reports a non-curbside checkout.
        /// </summary>
        public IMvxCommand CloseCommand => _closeCommand ?? (_closeCommand = new MvxAsyncCommand(
            () => CloseAndPublish(new CheckoutCompleteMessage(this, Parameter?.WasCurbsideCheckout == true))));

        protected override Task Init(CartConfirmationParameter parameter)
        {
            var items = new List<BaseCellViewModel>();
            // Without a summary both the header and the summary cells are skipped, but the offer
            // image can still show on its own.
            var summary = parameter?.OrderSummaryParameter?.OrderSummary;
            if (summary != null)
            {
                items.Add(new ConfirmationHeaderCellViewModel(summary.OrderConfirmationNumber, summary.ConfirmationEmail));
                items.Add(new ConfirmationOrderSummaryCellViewModel(parameter.OrderSummaryParameter, parameter.HasSameDayOrders));
            }

            // A null or empty image URL adds no offer cell. A null parameter gives an empty list.
            if (!string.IsNullOrEmpty(parameter?.Offer?.ImageUrl))
            {
                items.Add(new OfferImageCellViewModel(parameter.Offer.ImageUrl));
            }

            ListItems = new MvxObservableCollection<BaseCellViewModel>(items);
            return Task.CompletedTask;
        }
    }
}
