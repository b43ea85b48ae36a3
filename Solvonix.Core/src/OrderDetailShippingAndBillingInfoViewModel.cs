/*
 * Builds a two-line name-and-address cell for either the billing or the shipping block of an order
 * detail. The billing constructor reads the name and address from a PaymentMethod. The shipping
 * constructor reads them from an Address and puts the name together from its parts. Only the
 * shipping constructor sets IsTitleVisible, so a billing cell keeps it false unless it is set
 * afterwards.
 */
using Solvonix.Core;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class OrderDetailShippingAndBillingInfoViewModel : BaseCellViewModel
    {
        private string _title;
        private string _name;
        private string _addressLine1;
        private string _addressLine2;
        private bool _isTitleVisible;

        #region Public Properties
        public string Title
        {
            get { return _title; }
            set { this.SetProperty(ref _title, value); }
        }

        public string Name
        {
            get { return _name; }
            set { this.SetProperty(ref _name, value); }
        }

        public string AddressLine1
        {
            get { return _addressLine1; }
            set { this.SetProperty(ref _addressLine1, value); }
        }

        public string AddressLine2
        {
            get { return _addressLine2; }
            set { this.SetProperty(ref _addressLine2, value); }
        }

        public bool IsTitleVisible
        {
            get { return _isTitleVisible; }
            set { this.SetProperty(ref _isTitleVisible, value); }
        }

        #endregion

        // Billing
        public OrderDetailShippingAndBillingInfoViewModel(string title, PaymentMethod paymentMethod)
        {
            Address paymentAddress = paymentMethod.Address;
            Name = paymentMethod.FullName;
            Title = title;
            // Street1 and Street2 are joined with one space, so an empty Street2 leaves a trailing
            // space.
            AddressLine1 = $"{paymentAddress.Street1} {paymentAddress.Street2}";
            AddressLine2 = $"{paymentAddress.City}, {paymentAddress.State} {paymentAddress.Zip}";
        }

		// Shipping
        public OrderDetailShippingAndBillingInfoViewModel(string title, Address address)
        {
            Title = title;
            IsTitleVisible = !string.IsNullOrEmpty(title);
            Name name = address.Name;

            // When there is no Name object, the Name property stays null.
            if (name != null)
            {
                // The middle initial is put in only when it is not empty, which gives "First M
                // Last" or "First Last".
                Name = !string.IsNullOrEmpty(name.MiddleInitial) ? $"{name.FirstName} {name.MiddleInitial} {name.LastName}" : $"{name.FirstName} {name.LastName}";
            }

            AddressLine1 = $"{address.Street1} {address.Street2}";
            // The second line follows the pattern "City, State Zip".
            AddressLine2 = $"{address.City}, {address.State} {address.Zip}";
        }
    }
}
