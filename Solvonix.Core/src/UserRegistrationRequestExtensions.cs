/*
 * Builds new registration requests for three sign-up paths: email sign-up with a zip, social
 * sign-on, and full account creation. The request passed in as this is never read, and each method
 * returns a fresh object. Each method stamps the address validation date as today's local date in
 * yyyy-MM-dd form. Each also starts from a blank USA address marked as the rewards and repeat
 * delivery default, turning null or empty optional inputs into empty strings.
 */
using System;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public static class UserRegistrationRequestExtensions
    {
        public static UserRegistrationRequest CreateSignupRequest(this UserRegistrationRequest request, string email, string password, string zip)
        {
            // Email sign-up always opts in to email and sets no Name on the request itself. The
            // zip is the only address value taken from the caller.
            var registrationRequest = new UserRegistrationRequest
            {
                Email = email,
                Password = password,
                LoyaltyCardId = "",
                OptInForEmail = true,
                AddressValidationDate = DateTime.Now.ToString("yyyy-MM-dd"),
                IsSocialSignOnConnected = false,

                //defaults
                Address = new Address
                {
                    Name = new Name { FirstName = "", LastName = "" },
                    Title = "",
                    City = "",
                    State = "",
                    IsPalsAddress = true,
                    IsRepeatDeliveryDefault = true,
                    Street1 = "",
                    Street2 = "",
                    Zip = !string.IsNullOrEmpty(zip) ? zip : "",
                    PhoneNumber = new PhoneNumber { Number = "" },
                    Country = "USA"
                }
            };

            return registrationRequest;
        }

        public static UserRegistrationRequest CreateThirdPartyRequest(this UserRegistrationRequest request, string firstName, string lastName, string email, string phone, string pals, bool emailPreference)
        {
            // Social sign-on requests carry a fixed literal password instead of one from the
            // caller. The email opt-in follows the caller's choice, and the phone number is stored
            // on the address.
            var registrationRequest = new UserRegistrationRequest
            {
                Email = email,
                Password = "password",
                Name = new Name { FirstName = firstName, LastName = lastName },
                LoyaltyCardId = !string.IsNullOrEmpty(pals) ? pals : "",
                OptInForEmail = emailPreference,
                AddressValidationDate = DateTime.Now.ToString("yyyy-MM-dd"),
                IsSocialSignOnConnected = true,

                //defaults
                Address = new Address
                {
                    Name = new Name { FirstName = "", LastName = "" },
                    Title = "",
                    City = "",
                    State = "",
                    IsPalsAddress = true,
                    IsRepeatDeliveryDefault = true,
                    Street1 = "",
                    Street2 = "",
                    Zip = "",
                    PhoneNumber = new PhoneNumber { Number = !string.IsNullOrEmpty(phone) ? phone : "" },
                    Country = "USA"
                }
            };

            return registrationRequest;
        }

        public static UserRegistrationRequest NewAccountRequest(this UserRegistrationRequest request, string firstName, string lastName, string email, string password, string palsRewardsNumber, string phoneNumber, string cameFrom, ShippingAddrress shippingAddrress = null)
        {
            // The default address takes only the phone number from the caller. Every other field
            // is blank apart from the country and the two default flags.
            var address =                new Address { 
                                Name = new Name { FirstName = "", LastName = "" },
                                Title = "",
                                City = "",
                                State = "",
                                IsPalsAddress = true,
                                IsRepeatDeliveryDefault = true,
                                Street1 = "",
                                Street2 = "",
                                Zip = string.Empty,
                                PhoneNumber = new PhoneNumber { Number = !string.IsNullOrEmpty(phoneNumber) ? phoneNumber : "" },
                                Country = "USA"
                            };
            
            // A given shipping address replaces the default address entirely, so phoneNumber is
            // then not used on the address.
            if (shippingAddrress != null) { address = new Address(shippingAddrress); }

            // This path always opts in to email and stores cameFrom as given. A null rewards
            // number becomes an empty string.
            var registrationRequest = new UserRegistrationRequest
            {
                Email = email,
                Password = password,
                Name = new Name { FirstName = firstName, LastName = lastName },
                LoyaltyCardId = palsRewardsNumber ?? string.Empty,
                OptInForEmail = true,
                CameFrom = cameFrom,
                AddressValidationDate = DateTime.Now.ToString("yyyy-MM-dd"),
                IsSocialSignOnConnected = false,
                Address = address
            };

            return registrationRequest;
        }
    }
}
