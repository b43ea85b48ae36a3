/*
 * A shipping address that can be built empty or copied field by field from an Address. The copy
 * constructor maps AddressId to UserAddressId and carries over the name, street lines, city,
 * state, country, zip, email, phone and the IsPalsAddress flag.
 */
namespace Solvonix.Core.Entities.Models.Shared
{
    public class ShippingAddress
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
        /// Leaves every property at its default value.
        /// </summary>
        public ShippingAddress()
        {

        }

        /// <summary>
        /// IsApplePay is not copied and stays false. A null address throws NullReferenceException
        /// on the first property read.
        /// </summary>
        public ShippingAddress(Address address)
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
