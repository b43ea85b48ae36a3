/*
 * Carries one user address with its role flags (billing, shipping, default, repeat delivery) and a
 * validation result with suggested alternatives. It can also be built from a ShippingAddrress by
 * copying the fields the two types share.
 */
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
    public class Address : IAddress
    {
        public string AddressId { get; set; }
        public string AdditionalId { get; set; }
        public string City { get; set; }
        public bool IsBillingAddress { get; set; }
        public bool IsPalsAddress { get; set; }
        public bool IsPrimaryBilling { get; set; }
        public bool IsRepeatDeliveryActive { get; set; }
        public bool IsRepeatDeliveryDefault { get; set; }
        public bool IsShippingAddress { get; set; }
        public bool IsDefaultAddress { get; set; }
        public Name Name { get; set; }
        public PhoneNumber PhoneNumber { get; set; }
        public string State { get; set; }
        public string Street1 { get; set; }
        public string Street2 { get; set; }
        public string Title { get; set; }
        public string Zip { get; set; }
        public string Email { get; set; }
        public string Country { get; set; }
        /// <summary>
        /// Nullable, so an unset result stays distinct from false.
        /// </summary>
        public bool? IsValid { get; set; }

        public string PalsId { get; set; }
        public List<ShippingAddrress> SuggestedAddresses { get; set; }

        public Address()
        {
        }

        /// <summary>
        /// Copies only the shared fields and maps UserAddressId to AddressId. AdditionalId, PalsId,
        /// every flag, IsValid and SuggestedAddresses keep their defaults. A null argument throws
        /// NullReferenceException on the first assignment.
        /// </summary>
        public Address(ShippingAddrress address)
        {
            AddressId = address.UserAddressId;
            City = address.City;
            Name = address.Name;
            PhoneNumber = address.PhoneNumber;
            State = address.State;
            Street1 = address.Street1;
            Street2 = address.Street2;
            Title = address.Title;
            Zip = address.Zip;
            Email = address.Email;
            Country = address.Country;
        }
    }
}
