/*
 * Models a postal address exchanged as JSON through Newtonsoft.Json, with fields mapped to
 * camel-case keys. It can be built empty for deserialization, or copied from a ShippingAddress.
 * The copy trims the text fields and turns missing values into empty strings. Flags mark the roles
 * the address plays, and SuggestedAddresses carries alternative ShippingAddress entries alongside
 * it.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Solvonix.Core.Entities.Models.Shop;

namespace Solvonix.Core.Entities.Models.Shared
{
    public class Address
    {
        /// <summary>
        /// Parameterless constructor, used when properties are filled afterwards, such as by
        /// deserialization.
        /// </summary>
        public Address()
		{
		}

        /// <summary>
        /// Throws NullReferenceException when address is null, because its members are read without
        /// a check. AdditionalId, PalsId, IsValid, SuggestedAddresses and the boolean flags are
        /// left at their defaults.
        /// </summary>
        public Address ( ShippingAddress address )
        {
            // The source's UserAddressId becomes this address's AddressId.
            this.AddressId = address.UserAddressId;
            this.City = address.City?.Trim () ?? "";
            // Name and PhoneNumber are reference types, so these two lines share the source's
            // objects rather than copying them; later edits to either object show through both
            // addresses.
            this.Name = address.Name;
            this.PhoneNumber = address.PhoneNumber;
            this.State = address.State?.Trim () ?? "";
            // For example, a Street1 of "  12 Oak St " becomes "12 Oak St", and a null Street1
            // becomes "".
            this.Street1 = address.Street1?.Trim () ?? "";
            this.Street2 = address.Street2?.Trim () ?? "";
            this.Title = address.Title?.Trim () ?? "";
            this.Zip = address.Zip?.Trim () ?? "";
            // Unlike the other text fields, Email gets no "" fallback, so a null source email
            // stays null.
            this.Email = address.Email?.Trim ();
            this.Country = address.Country?.Trim () ?? "";
        }

        [JsonProperty ( "addressId" )]
        public string AddressId { get; set; }

        [JsonProperty ( "additionalId" )]
        public string AdditionalId { get; set; }

        [JsonProperty ( "city" )]
        public string City { get; set; }

        [JsonProperty ("isBillingAddress")]
        public bool IsBillingAddress { get; set; }

        [JsonProperty ("isPalsAddress")]
        public bool IsPalsAddress { get; set; }

        [JsonProperty ("isPrimaryBilling")]
        public bool IsPrimaryBilling { get; set; }

        [JsonProperty ("isRepeatDeliveryActive")]
        public bool IsRepeatDeliveryActive { get; set; }

        [JsonProperty ("isRepeatDeliveryDefault")]
        public bool IsRepeatDeliveryDefault { get; set; }

        [JsonProperty ("isShippingAddress")]
        public bool IsShippingAddress { get; set; }

        [JsonProperty ("isDefaultAddress")]
        public bool IsDefaultAddress { get; set; }

        [JsonProperty ( "name" )]
        public Name Name { get; set; }

        [JsonProperty ( "phoneNumber" )]
        public PhoneNumber PhoneNumber { get; set; }

        [JsonProperty ( "state" )]
        public string State { get; set; }

        [JsonProperty ( "street1" )]
        public string Street1 { get; set; }

        [JsonProperty ( "street2" )]
        public string Street2 { get; set; }

        [JsonProperty ( "title" )]
        public string Title { get; set; }

        [JsonProperty ( "zip" )]
        public string Zip { get; set; }

        [JsonProperty ( "email" )]
        public string Email { get; set; }

        [JsonProperty ( "country" )]
        public string Country { get; set; }

        /// <summary>
        /// Nullable, so a null value means no validity result is set; that is distinct from false.
        /// </summary>
        [JsonProperty ( "isValid" )]
        public bool? IsValid { get; set; }

        [JsonProperty ( "palsId" )]
        public string PalsId { get; set; }

        [JsonProperty ( "suggestedAddresses" )]
        public List<ShippingAddress> SuggestedAddresses { get; set; }
    }
}
