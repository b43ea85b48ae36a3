/*
 * Repeat-delivery order with its main product, one-time add-ons, payment method, status, shipping
 * and suggested addresses, and its Rx flag, vet name and pet name.
 */
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
    public class RepeatDelivery
    {
        public string RepeatDeliveryOrderId { get; set; }

        public InCartProduct RepeatDeliveryProduct { get; set; }

        public List<InCartProduct> OneTimeAddOnProducts { get; set; }

        public PaymentMethod PaymentMethod { get; set; }

        public RepeatDeliveryStatus RepeatDeliveryStatus { get; set; }

        public Address ShippingAddress { get; set; }

        public List<Address> SuggestedAddresses { get; set; }

        public bool IsRx { get; set; }

        public string VetName { get; set; }

        public string PetName { get; set; }

        /// <summary>
        /// Active only when the status id equals "active" ignoring case. A null status gives false.
        /// </summary>
        public bool IsActive => RepeatDeliveryStatus?.RepeatDeliveryStatusId.Equals("active", System.StringComparison.OrdinalIgnoreCase) ?? false;
    }
}
