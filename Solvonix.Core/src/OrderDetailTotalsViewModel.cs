/*
 * Builds the totals block of an order detail. The constructor formats each OrderSummary amount as
 * dollars and works out a visibility flag for each optional line from the raw amounts. It then
 * calls SetAccessibility to assemble one screen-reader string from those properties, so that call
 * has to come after every property is set. The visibility setters raise PropertyChanged on every
 * assignment without comparing against the old value, unlike the SetProperty-based setters.
 */
using System.Linq;
using System.Text;
using Solvonix.Core;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class OrderDetailTotalsViewModel : BaseCellViewModel
    {
        private string _orderSubTotal;
        private string _shipping;
        private string _surcharges;
        private string _tipAmount;
        private string _tax;
        private string _total;
        private string _palsRewards;
        private string _promotions;
        private bool _promotionsVisible;
        private bool _rewardsVisible;
        private bool _surchargesVisible;
        private bool _shippingVisible;
		private bool _tipVisible;

        /// <summary>
        /// Holds the combined screen-reader text that SetAccessibility builds.
        /// </summary>
        private string _orderDetailTotalAccessibilityXF;

        #region Public Properties
        public string OrderSubTotal
        {
            get { return _orderSubTotal; }
            set { this.SetProperty(ref _orderSubTotal, value); }
        }

        public string Shipping
        {
            get { return _shipping; }
            set { this.SetProperty(ref _shipping, value); }
        }

        public string Surcharges
        {
            get { return _surcharges; }
            set { this.SetProperty(ref _surcharges, value); }
        }

        public string TipAmount
        {
            get { return _tipAmount; }
            set { this.SetProperty(ref _tipAmount, value); }
        }

        public string Tax
        {
            get { return _tax; }
            set { this.SetProperty(ref _tax, value); }
        }

        public string Total
        {
            get { return _total; }
            set { this.SetProperty(ref _total, value); }
        }

        public string PalsRewards
        {
            get { return _palsRewards;}
            set
            {
                this._palsRewards = value;
                this.RaisePropertyChanged(() => this.PalsRewards);
            }
        }

        public string Promotions
        {
            get { return _promotions;}
            set
            {
                this._promotions = value;
                this.RaisePropertyChanged(() => Promotions);
            }
        }

        public bool PromotionsVisible
        {
            get { return _promotionsVisible; }
            set
            {
                this._promotionsVisible = value;
                this.RaisePropertyChanged(() => this.PromotionsVisible);
            }
        }

        public bool RewardsVisible
        {
            get { return _rewardsVisible; }
            set
            {
                this._rewardsVisible = value;
                this.RaisePropertyChanged(() => this.RewardsVisible);
            }
        }

        public bool SurchargesVisible
        {
            get { return _surchargesVisible; }
            set
            {
                this._surchargesVisible = value;
                this.RaisePropertyChanged(() => this.SurchargesVisible);
            }
        }

        public bool ShippingVisible
        {
            get { return _shippingVisible; }
            set
            {
                this._shippingVisible = value;
                this.RaisePropertyChanged(() => this.ShippingVisible);
            }
        }
        
        public bool TipVisible
        {
            get { return _tipVisible; }
            set
            {
                this._tipVisible = value;
                this.RaisePropertyChanged(() => this.TipVisible);
            }
        }

        public string OrderDetailTotalAccessibilityXF
        {
            get { return _orderDetailTotalAccessibilityXF; }
            set { this.SetProperty(ref _orderDetailTotalAccessibilityXF, value); }
        }

        #endregion

        public OrderDetailTotalsViewModel(OrderDetail order)
        {
            OrderSubTotal = order.OrderSummary.Subtotal.AsUSDollars();
            Shipping = order.OrderSummary.Shipping.AsUSDollars();
            Surcharges = order.OrderSummary.Surcharges.AsUSDollars();
            // A null tip gives a null TipAmount rather than a formatted zero, and that also keeps
            // the tip line out of the accessibility string.
            TipAmount = order.OrderSummary.Tip != null ? order.OrderSummary.Tip.GetValueOrDefault().AsUSDollars() : null;
            Tax = order.OrderSummary.Taxes.AsUSDollars();
            Total = order.OrderSummary.Total.AsUSDollars();
            PalsRewards = order.OrderSummary.PalsRewardDiscounts.AsUSDollars();
            Promotions = order.OrderSummary.Promotions.AsUSDollars();
            // Each flag has its own rule: surcharges show only when positive, rewards whenever
            // they are non-zero in either sign, and promotions only when negative. So a promotion
            // of 5 stays hidden while one of -5 shows.
            SurchargesVisible = order.OrderSummary.Surcharges > 0;
            RewardsVisible = order.OrderSummary.PalsRewardDiscounts != 0;
            PromotionsVisible = order.OrderSummary.Promotions < 0;
            // Shipping shows for a positive charge or when any shipment is shippable; a null
            // Shipments list compares as not true and counts as no shipments.
            ShippingVisible = order.OrderSummary.Shipping > 0 || (order.Shipments?.Any(s => s.IsShippable)) == true;
			// The tip line needs both same-day items and a tip value.
			TipVisible = order.HasSameDayItems() && order.OrderSummary?.Tip != null;

            SetAccessibility();
        }

        /// <summary>
        /// Builds one multi-line string in which each entry starts with a comma and its label and
        /// ends with a line break, with the subtotal first and the total last. Each optional line
        /// is added only if its flag is set and its text is not empty, while taxes need only
        /// non-empty text. For example, with no promotions, rewards, shipping, surcharges or tip,
        /// the string holds just the subtotal, taxes and total lines.
        /// </summary>
        private void SetAccessibility()
        {
            var stringBuilder = new StringBuilder();

			stringBuilder.Append(string.Empty);
			stringBuilder.AppendLine($", Subtotal: {OrderSubTotal}");
			if (PromotionsVisible)
			{
				if (!string.IsNullOrEmpty(Promotions))
				{
					stringBuilder.AppendLine($",Promotions: {Promotions}");
				}
			}
			if (RewardsVisible)
			{
				if (!string.IsNullOrEmpty(PalsRewards))
				{
					stringBuilder.AppendLine($",Pals Rewards: {PalsRewards}");
				}
			}
			if (ShippingVisible)
			{
				if (!string.IsNullOrEmpty(Shipping))
				{
					stringBuilder.AppendLine($",Shipping: {Shipping}");
				}
			}
			if (!string.IsNullOrEmpty(Tax))
			{
				stringBuilder.AppendLine($",Taxes: {Tax}");
			}

			if (SurchargesVisible)
			{
				if (!string.IsNullOrEmpty(Surcharges))
				{
					stringBuilder.AppendLine($",Surcharge: {Surcharges}");
				}
			}
			if (TipVisible)
			{
				if (!string.IsNullOrEmpty(TipAmount))
				{
					stringBuilder.AppendLine($",Tip: {TipAmount}");
				}
			}
			stringBuilder.AppendLine($",Total: {Total}");
			OrderDetailTotalAccessibilityXF = stringBuilder.ToString();
        }
    }
}
