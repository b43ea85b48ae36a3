/*
 * Builds the heading cell of an order detail: the confirmation number, an "Ordered on" date line
 * and the dollar total. The date comes from the detailed order when it has one, and otherwise from
 * the summary record.
 */
using System;
using Solvonix.Core;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class OrderDetailHeadingViewModel : BaseCellViewModel
    {
        private string _orderNumber;
        private string _orderDate;
        private string _orderTotal;

        #region Public Properties
        public string OrderNumber
        {
            get { return _orderNumber; }
            set { this.SetProperty(ref _orderNumber, value); }
        }

        public string OrderDate
        {
            get { return _orderDate; }
            set { this.SetProperty(ref _orderDate, value); }
        }

        public string OrderTotal
        {
            get { return _orderTotal; }
            set { this.SetProperty(ref _orderTotal, value); }
        }

        #endregion

        public OrderDetailHeadingViewModel(OrderSimple orderSimple, OrderDetail order)
        {
            OrderNumber = order.OrderSummary.OrderConfirmationNumber;
            
            // Handle ResCom order.  ResCom does not return an OrderDate so use the date where it was retrieved
            if (orderSimple.OrderDate == DateTime.MinValue)
            {
                // This writes today's date back into the caller's orderSimple, so that object
                // reports this date from now on.
                orderSimple.OrderDate = DateTime.Today;
            }

            DateTime orderDate = orderSimple.OrderDate;

            // A real date on the detailed order overrides the summary's, so today is used only
            // when neither of them carries a date.
            if (order.OrderDate != DateTime.MinValue)
            {
                orderDate = order.OrderDate;
            }

            // Full month name, two-digit day and four-digit year.
            string date = orderDate.ToString("MMMM dd, yyyy");
            OrderDate = $"Ordered on {date}";

            OrderTotal = order.OrderSummary.Total.AsUSDollars();
        }
    }
}
