/*
 * Registration request body built by one of three constructors; SetPalsId and SetPhoneNumber fill
 * in the loyalty id and phone afterwards, and SetPhoneNumber creates a blank address first when
 * none exists. CameFrom is ignored by Json.NET, so it is never written to the JSON body.
 */
using System;
using Newtonsoft.Json;

namespace Solvonix.DataObjects
{
    public class UserRegistrationRequest
    {
        /// <summary>
        /// Candidate values for CameFrom; the cart value is the literal "Camefrom_Cart".
        /// </summary>
        public const string Camefrom_AccountCreation = "AccountCreation";
        public const string Camefrom_Onboarding = "Onboarding";
        public const string Camefrom_Cart = "Camefrom_Cart";

        public Name Name { get; set; }
        public string Email { get; set; }
        public Address Address { get; set; }
        public string LoyaltyCardId { get; set; }
        public string Password { get; set; }
        public bool OptInForEmail { get; set; }

        [JsonProperty("AddressValidationDate")]
        public string AddressValidationDate { get; set; }

        [JsonIgnore]
        public string CameFrom { get; set; }
        public bool IsSocialSignOnConnected { get; set; }

        public UserRegistrationRequest() { }

        public UserRegistrationRequest(string email, string password, bool optIn)
        {
            Email = email;
            Password = password;
            OptInForEmail = optIn;
        }
        /// <summary>
        /// Name and email are taken from the address object; it is converted into a new Address
        /// with an empty AddressId, the validation date is stamped in UTC, and the loyalty id
        /// starts empty until SetPalsId.
        /// </summary>
        public UserRegistrationRequest(ShippingAddrress address, string first, string last, string email, string password, string palsNumber, string phoneNumber, bool optIn = true)
        {
            Name = address.Name;
            Email = address.Email;
            Password = password;
            OptInForEmail = optIn;
            Address = new Address(address);
            Address.AddressId = "";
            // Four-digit year here, e.g. "2024-03-15", the same form SetPhoneNumber writes.
            AddressValidationDate = DateTime.UtcNow.ToString("yyyy-MM-dd");
            LoyaltyCardId = "";
            IsSocialSignOnConnected = false;
        }

        /// <summary>
        /// Null or empty ids are ignored, leaving any earlier value in place.
        /// </summary>
        public void SetPalsId(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return;
            }

            LoyaltyCardId = id;
        }

        /// <summary>
        /// With no Address yet, stamps a local-time validation date and builds a blank USA address
        /// flagged as PALS and repeat-delivery default; either way the phone is replaced, with null
        /// stored as an empty string.
        /// </summary>
        public void SetPhoneNumber(string phNumber)
        {
            if (Address == null)
            {
                AddressValidationDate = DateTime.Now.ToString("yyyy-MM-dd");
                Address = new Address()
                {
                    Name = new Name()
                    {
                        FirstName = string.Empty,
                        LastName = string.Empty
                    },
                    IsPalsAddress = true,
                    IsRepeatDeliveryDefault = true,
                    Country = "USA",
                    Title = string.Empty,
                    City = string.Empty,
                    State = string.Empty,
                    Street1 = string.Empty,
                    Street2 = string.Empty,
                    Zip = string.Empty
                };
            }
            Address.PhoneNumber = new PhoneNumber() { Number = !string.IsNullOrEmpty(phNumber) ? phNumber : string.Empty };
        }
    }
}
