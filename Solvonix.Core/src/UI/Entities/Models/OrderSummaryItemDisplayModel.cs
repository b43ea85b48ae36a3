namespace Solvonix.Core.UI.Entities.Models
{
    /// <summary>
    /// An order summary as shown: subtotal, shipping (maybe estimated, with a tooltip) and total
    /// (maybe before taxes), as display text.
    /// </summary>
    public class OrderSummaryItemDisplayModel
    {
        public string OrderSubTotal { get; set; }
        public string Shipping { get; set; }
        public string OrderTotal { get; set; }
        public bool IsEstimatedShipping { get; set; }
        public bool IsShippingVisible { get; set; }
        public bool IsOrderTotalBeforeTaxes { get; set; }
        public string ShippingToolTip { get; set; }
        public bool IsShippingToolTipVisible { get; set; }
        public string ShippingToolTipAccessibilityText { get; set; }
    }
}
