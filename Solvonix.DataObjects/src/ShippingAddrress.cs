/*
 * Holds a shipping address in the IAddress shape, filled either property by property or copied
 * from an Address.
 */
namespace Solvonix.DataObjects
{
    public class ShippingAddrress : IAddress
    {
        public string UserAddressId { get; set; }
        public string Title { get; set; }
        public Name Name { get; set; }
        public string Street1 { get; set; }
        public string Street2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        public string Zip { get; set; }
        public string Email { get; set; }
        public PhoneNumber PhoneNumber { get; set; }
        public bool IsPalsAddress { get; set; }
        public bool IsApplePay { get; set; }

        /// <summary>
        /// Parameterless constructor for deserializers and for callers that set the properties
        /// themselves.
        /// </summary>
        public ShippingAddrress()
        {
        }

        /// <summary>
        /// Copies each field across, with AddressId renamed to UserAddressId. IsApplePay is not
        /// copied and stays false. A null address throws on the first read.
        /// </summary>
        public ShippingAddrress(Address address)
        { 
            UserAddressId = address.AddressId;
            Title = address.Title;
            Name = address.Name;
            Street1 = address.Street1;
            Street2 = address.Street2;
            City = address.City;
            State = address.State;
            Country = address.Country;
            Zip = address.Zip;
            Email = address.Email;
            PhoneNumber = address.PhoneNumber;
            IsPalsAddress = address.IsPalsAddress;
        }
    }
}
