/*
 * Turns an order summary into formatted display strings and visibility flags for a cart or
 * checkout totals cell, and exposes fixed identifiers for UI automation. The constructor does the
 * work once: it formats amounts with AsUSDollars, shows most lines only when their amount is
 * nonzero, and then takes a cart path or a post-cart path chosen by the aggregate's InCart flag.
 * Every visibility setter except TipVisible, and the promo list setter, also sets
 * LineItemVisibilityToggled. Afterwards only ClientTipChanged changes values: it rebuilds the tip
 * and total from the total stored during construction.
 */
using MvvmCross.ViewModels;
using Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using System.Collections.Generic;

namespace Solvonix.Core
{
    /// <summary>
    /// Each cell is built from one order summary; every bound string is already formatted, so views
    /// only display text and toggle visibility.
    /// </summary>
    public class CartOrderSummaryCellViewModel : BaseCellViewModel
    {
        /// <summary>
        /// Backing flag that this class only ever sets to true; because the constructor always
        /// assigns ShippingVisible, it is already true on every constructed instance.
        /// </summary>
        private bool _lineItemVisibilityToggled;

        #region UniqueId

        /// <summary>
        /// Used as root parent UI id used for uniquely identifying the component in the UI automation tests. 
        /// 
        /// The values form a chain of unique pieces 
        /// where one element UniqueId is parent and following properties are its stacking elements children. 
        /// 
        /// Initial parent element UniqueId weather its a container, label etc 
        /// is decided by the end result you want to achieve. Actual implementation can be done on iOS and Android
        /// or there could be an abstraction which would decipher core and create actual UI elements.
        /// </summary>
        public string UniqueId_ContainerName { get { return "checkout_payment_container"; } }

        /// <summary>
        /// Used as unique Identifier used for uniquely identifying the component in the UI automation tests. 
        /// </summary>
        public string UniqueId_SubtotalAmount { get { return "Subtotal Amount"; } }
        /// <summary>
        /// Each identifier returns a fixed label, and automation that locates the element by this
        /// text must match it exactly.
        /// </summary>
        public string UniqueId_PromotionsAmount { get { return "Promotions Amount"; } }
        public string UniqueId_PalsRewardsAmount { get { return "Pals Rewards Amount"; } }
        public string UniqueId_EstShippingAmount { get { return "Estimated Shipping Amount"; } }
        public string UniqueId_Taxes { get { return "Taxes Amount"; } }
        public string UniqueId_Surchage { get { return "Surcharge Amount"; } }
        public string UniqueId_PaymentTotalAmount { get { return "Total Amount"; } }
        public string UniqueId_GiftCardAmount { get { return "Gift Card Amount"; } }
        public string UniqueId_PaymentTypeAmount { get { return "Payment Type Amount"; } }

        #endregion UniqueId

        #region Properites
        /// <summary>
        /// SetProperty raises PropertyChanged only when the value differs, so a flag that only
        /// moves to true notifies once.
        /// </summary>
        public bool LineItemVisibilityToggled
        {
            get
            {
                return _lineItemVisibilityToggled;
            }
            set
            {
                SetProperty(ref _lineItemVisibilityToggled, value);

            }
        }
        private string _subTotal;
        public string Subtotal
        {
            get
            {
                return _subTotal;
            }
            set
            {
                SetProperty(ref _subTotal, value);

            }
        }
        private string _promotions;
        public string Promotions
        {
            get
            {
                return _promotions;
            }
            set
            {
                SetProperty(ref _promotions, value);

            }
        }
        private string _palsRewards;
        public string PalsRewards
        {
            get
            {
                return _palsRewards;
            }
            set
            {
                SetProperty(ref _palsRewards, value);

            }
        }
        private string _shipping;
        public string Shipping
        {
            get
            {
                return _shipping;
            }
            set
            {
                SetProperty(ref _shipping, value);

            }
        }
        private string _shippingTitle;
        public string ShippingTitle
        {
            get
            {
                return _shippingTitle;
            }
            set
            {
                SetProperty(ref _shippingTitle, value);

            }
        }
        private string _surcharges;
        public string Surcharges
        {
            get
            {
                return _surcharges;
            }
            set
            {
                SetProperty(ref _surcharges, value);

            }
        }
        private string _tipAmount;
        public string TipAmount
        {
            get
            {
                return _tipAmount;
            }
            set
            {
                SetProperty(ref _tipAmount, value);

            }
        }
        private string _taxes;
        public string Taxes
        {
            get
            {
                return _taxes;
            }
            set
            {
                SetProperty(ref _taxes, value);

            }
        }
        private string _taxesTitle;
        public string TaxesTitle
        {
            get
            {
                return _taxesTitle;
            }
            set
            {
                SetProperty(ref _taxesTitle, value);

            }
        }
        private bool _taxesVisible;
        public bool TaxesVisible
        {
            get
            {
                return _taxesVisible;
            }
            set
            {
                SetProperty(ref _taxesVisible, value);
                // Assigned after the flag even when SetProperty saw no change, so any visibility
                // assignment marks the line layout as touched.
                LineItemVisibilityToggled = true;
            }
        }
        private string _giftCardPayment;
        public string GiftCardPayment
        {
            get
            {
                return _giftCardPayment;
            }
            set
            {
                SetProperty(ref _giftCardPayment, value);

            }
        }
        private string _paymentTitle;
        public string PaymentTitle
        {
            get
            {
                return _paymentTitle;
            }
            set
            {
                SetProperty(ref _paymentTitle, value);

            }
        }
        private string _paymentAmount;
        public string PaymentAmount
        {
            get
            {
                return _paymentAmount;
            }
            set
            {
                SetProperty(ref _paymentAmount, value);
            }
        }
        private string _paymentTypeAmount;
        public string PaymentTypeAmount
        {
            get
            {
                return _paymentTypeAmount;
            }
            set
            {
                SetProperty(ref _paymentTypeAmount, value);
            }
        }
        private string _paymentTypeTitle;
        public string PaymentTypeTitle
        {
            get { return _paymentTypeTitle; }
            set { SetProperty(ref _paymentTypeTitle, value); }
        }
        private bool _palsRewardsVisible;
        public bool PalsRewardsVisible
        {
            get
            {
                return _palsRewardsVisible;
            }
            set
            {
                SetProperty(ref _palsRewardsVisible, value);
                LineItemVisibilityToggled = true;
            }
        }
        private bool _promotionsDiscountVisible;
        public bool PromotionsDiscountVisible
        {
            get
            {
                return _promotionsDiscountVisible;
            }
            set
            {
                SetProperty(ref _promotionsDiscountVisible, value);
                LineItemVisibilityToggled = true;
            }
        }
        private bool _hasPromoList;
        public bool HasPromoList
        {
            get
            {
                return _hasPromoList;
            }
            set
            {
                SetProperty(ref _hasPromoList, value);
                LineItemVisibilityToggled = true;
            }
        }
        private MvxObservableCollection<OrderDetailSubLineItemViewModel> _promoCodesApplied;
        public MvxObservableCollection<OrderDetailSubLineItemViewModel> PromoCodesApplied
        {
            get
            {
                return _promoCodesApplied;
            }
            // Assigns and notifies by hand; the collection is always replaced as a whole, never
            // edited in place.
            private set
            {
                _promoCodesApplied = value;
                // Raised before the toggle so listeners see the new list before the layout flag.
                RaisePropertyChanged(() => PromoCodesApplied);
                LineItemVisibilityToggled = true;
            }
        }
        private bool _shippingVisible;
        public bool ShippingVisible
        {
            get
            {
                return _shippingVisible;
            }
            set
            {
                SetProperty(ref _shippingVisible, value);
                LineItemVisibilityToggled = true;
            }
        }
        private bool _surchargesVisible;
        public bool SurchargesVisible
        {
            get
            {
                return _surchargesVisible;
            }
            set
            {
                SetProperty(ref _surchargesVisible, value);
                LineItemVisibilityToggled = true;
            }
        }
        private bool _giftCardPaymentVisible;
        public bool GiftCardPaymentVisible
        {
            get
            {
                return _giftCardPaymentVisible;
            }
            set
            {
                SetProperty(ref _giftCardPaymentVisible, value);
                LineItemVisibilityToggled = true;
            }
        }
        private bool _paymentTypeAmountVisible;
        public bool PaymentTypeAmountVisible
        {
            get
            {
                return _paymentTypeAmountVisible;
            }
            set
            {
                SetProperty(ref _paymentTypeAmountVisible, value);
                LineItemVisibilityToggled = true;
            }
        }
        private bool _tipVisible;
        /// <summary>
        /// indicator for same day delivery products
        /// </summary>
        public bool TipVisible
        {
            get => _tipVisible;
            // Unlike the SetProperty properties, this raises PropertyChanged on every assignment,
            // and it does not set LineItemVisibilityToggled.
            set
            {
                _tipVisible = value;
                RaisePropertyChanged(() => TipVisible);
            }
        }

        /// <summary>
        /// Received from API
        /// </summary>
        private decimal OrderSummaryTotal { get; set; }

        #endregion Properties

        /// <summary>
        /// Expects aggregate and its OrderSummary to be non-null, since both are dereferenced at
        /// once; the tip line only appears when hasSameDayDeliveryProducts is true.
        /// </summary>
        public CartOrderSummaryCellViewModel(OrderSummaryParameter aggregate, bool hasSameDayDeliveryProducts = false)
        {
            OrderSummary orderSummary = aggregate.OrderSummary;

            Subtotal = orderSummary.Subtotal.AsUSDollars();

            // Shipping is shown in both paths; only its title and source amount differ between
            // cart and post-cart.
            ShippingVisible = true;
            Surcharges = orderSummary.Surcharges.AsUSDollars();
            // The surcharge string is formatted even when zero, but the line is shown only for a
            // nonzero amount.
            SurchargesVisible = orderSummary.Surcharges != decimal.Zero;

            // A missing tip leaves TipAmount null rather than a formatted zero.
            TipAmount = orderSummary.Tip.HasValue ? orderSummary.Tip.Value.AsUSDollars() : null;
            // Needs both a same-day product and a tip value; it is set before the branch below,
            // which reads it to decide whether to store the total.
            TipVisible = hasSameDayDeliveryProducts && orderSummary.Tip.HasValue;

            // Default title, which the cart path overwrites.
            PaymentTitle = $"{strings.Order_Total}:";

            // When the discount is zero, PalsRewards stays null and the line is hidden.
            PalsRewardsVisible = orderSummary.PalsRewardDiscounts != decimal.Zero;
            if (PalsRewardsVisible)
            {
                PalsRewards = orderSummary.PalsRewardDiscounts.AsUSDollars();
            }

            // The promo list is built only for a nonzero promotions total; otherwise
            // PromoCodesApplied stays null and HasPromoList stays false.
            PromotionsDiscountVisible = orderSummary.Promotions != decimal.Zero;
            if (PromotionsDiscountVisible)
            {
                Promotions = orderSummary.Promotions.AsUSDollars();
                List<OrderDetailSubLineItemViewModel> promoList = new List<OrderDetailSubLineItemViewModel>();
                // A null code list still yields an empty collection, so HasPromoList becomes false
                // while the promotions total remains shown.
                if (aggregate.PromoCodesApplied != null)
                {
                    foreach (PromoCode promo in aggregate.PromoCodesApplied)
                    {
                        promoList.Add(new OrderDetailSubLineItemViewModel(promo.DisplayText, promo.Amount, promo.EmployeeDiscount));
                    }
                }
                PromoCodesApplied = new MvxObservableCollection<OrderDetailSubLineItemViewModel>(promoList);
                HasPromoList = PromoCodesApplied.Count > 0;
            }

            // In the cart, taxes are hidden and estimated shipping is used; the gift card and
            // payment type lines are never made visible on this path.
            if (aggregate.InCart)
            {
                TaxesVisible = false;
                ShippingTitle = strings.Estimated_Shipping_;
                Shipping = orderSummary.EstimatedShipping.AsUSDollars();
                // The amount shown is the total with taxes removed, e.g. Total 54.00 and Taxes
                // 4.00 give 50.00 before formatting.
                PaymentTitle = strings.Total_Before_Taxes_;
                //Showing the Order Total without taxes instead of only $0.00 initially
                PaymentAmount = (orderSummary.Total - orderSummary.Taxes).AsUSDollars();
            }
            else
            {
                // After the cart, taxes are shown and the actual shipping charge replaces the
                // estimate.
                TaxesVisible = true;
                SetTaxes(aggregate.OrderSummary);
                Shipping = orderSummary.Shipping.AsUSDollars();
                ShippingTitle = strings.Shipping_;

                GiftCardPaymentVisible = orderSummary.GiftcardsChargeTotal != decimal.Zero;
                if (GiftCardPaymentVisible)
                {
                    // The gift card charge is shown as a deduction by putting "-" before the
                    // formatted amount, e.g. a charge of 10 shows as "-" followed by the formatted
                    // 10.
                    GiftCardPayment = string.Concat("-", orderSummary.GiftcardsChargeTotal.AsUSDollars());
                }
                // Unlike the cart path, this total includes taxes.
                PaymentAmount = orderSummary.Total.AsUSDollars();

                //Storing the Order summary Total for later use (if client tip changes)
                if (TipVisible)
                {
                    // The only place the base total is kept; ClientTipChanged adds the chosen tip
                    // to it, and it remains zero when this line does not run.
                    OrderSummaryTotal = orderSummary.Total;
                }

                // A null payment charge hides the line; otherwise the line is shown only for a
                // charge above zero.
                PaymentTypeAmountVisible = orderSummary.PaymentMethodCharge == null ? false : orderSummary.PaymentMethodCharge.ChargeTotal > 0;
                if (PaymentTypeAmountVisible)
                {
                    // The null check repeats the one above; inside this block the charge is
                    // non-null. PayPal gets its own label, and any other type is labelled as a
                    // card, followed by the payment identifier.
                    if (orderSummary.PaymentMethodCharge == null ? false : orderSummary.PaymentMethodCharge.PaymentType == PaymentMethodType.paypal)
                    {
                        PaymentTypeTitle = $"{strings.Paypal} {orderSummary.PaymentMethodCharge.PaymentIdentifier}";
                    }
                    else
                    {
                        PaymentTypeTitle = $"{strings.Card_ending_in} {orderSummary.PaymentMethodCharge?.PaymentIdentifier}";
                    }
                    // A minus sign is added in front so the charge reads as a deduction from the
                    // total.
                    PaymentTypeAmount = $"-{orderSummary.PaymentMethodCharge?.ChargeTotal.AsUSDollars()}";
                }
            }
        }

        /// <summary>
        /// Separate from the constructor so the post-cart path can set both the tax title and the
        /// amount in one call.
        /// </summary>
        private void SetTaxes(OrderSummary orderSummary)
        {
            TaxesTitle = $"{strings.Taxes}:";
            Taxes = orderSummary.Taxes.AsUSDollars();
        }

        /// <summary>
        /// Fires when Client tip amount value change, Recalculated total is provided and displayed
        /// </summary>
        /// <param name="tipAmount">Selected tip amount</param>
        public void ClientTipChanged(decimal tipAmount)
        {
            // Property updates are marshalled to the main thread so bound views change on the UI
            // thread whatever thread reports the tip.
            InvokeOnMainThread(() =>
            {
                TipAmount = tipAmount.AsUSDollars();
                // The new total is the stored base plus the tip, e.g. a stored 40.00 and a tip of
                // 5 give 45.00 before formatting; earlier tips are not added up.
                PaymentAmount = (OrderSummaryTotal + tipAmount).AsUSDollars();
            });
        }
    }
}
