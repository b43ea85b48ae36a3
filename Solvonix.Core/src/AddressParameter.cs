/*
 * Wraps an address being edited with flags for the context it was opened from (checkout, repeat
 * delivery, address change), and says which name fields may be edited.
 */
using System;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class AddressParameter
    {
        public Address Address { get; set; }
        public bool IsWithinCheckout { get; set; } = false;
        public bool IsWithinRepeatDelivery { get; set; } = false;
        public bool IsPalsAddressChange { get; set; }
        public string RdOrderId { get; set; }
        public bool CanEditFirstName { get; set; } = true;
        public bool CanEditLastName { get; set; } = true;
        public string ExtraInfoText { get; set; }
        public PatchUserContext CameFrom { get; set; }

        /// <summary>
        /// Starts with a fresh empty Address, so Address is not null after default construction.
        /// </summary>
        public AddressParameter()
        {
            Address = new Address();
        }

        public AddressParameter(Address address) : this()
        {
            // A null argument throws ArgumentException instead of keeping the empty Address that
            // the chained constructor set.
            Address = address ?? throw new ArgumentException("Address cannot be null");

        }
    }
}
