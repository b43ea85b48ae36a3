/*
 * Carries the options for opening the address book list: its mode, whether to return to checkout,
 * the repeat-delivery order context, preloaded shipping addresses and an email.
 */
using System.Collections.Generic;
using Solvonix.DataObjects;
namespace Solvonix.Core
{
    public class AddressBookListViewModelParameter
    {
        public AddressBookListViewModelMode Mode { get; set; }
        public bool PopToCheckout { get; set; }
        public bool IsRdAddressSelection { get; set; }
        public string RdOrderId { get; set; }
        public List<Address> ShippingAddresses { get; set; }
        public string Email { get; set; }
    }
}
