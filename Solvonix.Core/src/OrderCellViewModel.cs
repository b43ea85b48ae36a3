/*
 * Turns an OrderSimple into the text and colour shown in an order-history row, and makes the row
 * navigate to OrderDetailViewModel with the order as its parameter. Everything is set once, in the
 * constructor. Only the first entry of OrderStatuses is read, both for the repeat-order icon and
 * for the colour of the total.
 */
using System;
using System.Drawing;
using System.Linq;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class OrderCellViewModel : BaseCellViewModel, IViewModelDestination
    {
        #region Private

        readonly OrderSimple _order;
        string _orderStatus;
        string _orderNumber;
        string _orderDate;
        string _orderTotal;
        Color _TotalLabelTextColor;
        bool _iconVisible;
        string _accessibilityText;
        #endregion

        #region Public

        public bool ShouldNavigate => true;
        public Type ViewModelDestination => typeof(OrderDetailViewModel);
        public object ParameterValue { get; private set; }

        public string OrderStatus
        {
            get { return _orderStatus; }
            set { SetProperty(ref _orderStatus, value); }
        }

        public string OrderNumber
        {
            get { return _orderNumber; }
            set { SetProperty(ref _orderNumber, value); }
        }

        public string OrderDate
        {
            get { return _orderDate; }
            set { SetProperty(ref _orderDate, value); }
        }

        public string OrderTotal
        {
            get { return _orderTotal; }
            set { SetProperty(ref _orderTotal, value); }
        }

        public Color TotalLabelTextColor
        {
            get { return _TotalLabelTextColor; }
            set { SetProperty(ref _TotalLabelTextColor, value); }
        }

        public bool IconVisible
        {
            get { return _iconVisible; }
            set { SetProperty(ref _iconVisible, value); }
        }

        public string AccessibilityText
        {
            get { return _accessibilityText; }
            set { SetProperty(ref _accessibilityText, value); }
        }

        public string TrackingTag => null;

        #endregion  

        public OrderCellViewModel(OrderSimple order)
        {
            _order = order;

            ParameterValue = order;

            OrderNumber = _order.OrderId;
            // Formats the date as an abbreviated month name, a day without a leading zero and a
            // four-digit year, using the current culture.
            OrderDate = _order.OrderDate.ToString("MMM d, yyyy");
            OrderTotal = CurrencyExtensions.AsUSDollars(_order.OrderPrice);
            // The status text is shown only when the first status text contains "repeat", ignoring
            // case; otherwise OrderStatus stays null and the icon is hidden. A null or empty
            // status list also takes the else branch.
            if (_order.OrderStatuses?.FirstOrDefault() is { } status
                && status.OrderStatusText.IndexOf("repeat", StringComparison.CurrentCultureIgnoreCase) >= 0)
            {
                IconVisible = true;
                OrderStatus = status.OrderStatusText;
            }
            else
            {
                IconVisible = false;
            }

            // The total is red when the first status is shipped or cancelled, and blue for
            // everything else, including orders with no status.
            TotalLabelTextColor = ShouldSetTextRed(_order) ? Colors.SolvonixNewErrorRed : Colors.SolvonixNewBlue;
        }

        /// <summary>
        /// Compares the status id, not the display text used for the icon, against "shipped" and
        /// "cancelled", ignoring case under the current culture. Returns false when there is no
        /// first status.
        /// </summary>
        bool ShouldSetTextRed(OrderSimple order)
        {
            if (order.OrderStatuses?.FirstOrDefault() is { } firstStatus)
            {
                if (firstStatus.OrderStatusId.Equals("shipped", StringComparison.CurrentCultureIgnoreCase) ||
                    firstStatus.OrderStatusId.Equals("cancelled", StringComparison.CurrentCultureIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
