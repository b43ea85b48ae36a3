/*
 * Holds the order number and email for the confirmation header, and builds two display strings
 * from them once in the constructor.
 */
namespace Solvonix.Core
{
	public class ConfirmationHeaderCellViewModel : BaseCellViewModel
	{
		private string _OrderNumber;
        private string _OrderText;
        private string _emailAddress;
        private string _orderDetailsMessage;
        
		public string OrderNumber
		{
			get => _OrderNumber;
			set => SetProperty(ref _OrderNumber, value);
		}

        public string OrderText
        {
            get => _OrderText;
            set => SetProperty(ref _OrderText, value);
        }

        public string EmailAddress
		{
			get => _emailAddress;
			set => SetProperty(ref _emailAddress, value);
        }

        public string OrderDetailsMessage
        {
			get => _orderDetailsMessage;
			set => SetProperty(ref _orderDetailsMessage, value);
		}


        public ConfirmationHeaderCellViewModel(string orderNumber,string orderEmail)
		{
			// Example: order "1001" gives OrderText "Order Number: 1001". Setting OrderNumber or
			// EmailAddress later does not rebuild either derived string.
			OrderNumber = orderNumber ;
			EmailAddress = orderEmail;
            OrderDetailsMessage = Core.Resources.Localization.strings.Order_details_will_be_sent_to + "\n" + orderEmail + " shortly";
			OrderText = "Order Number: " + orderNumber  ;
		}
	}
}
