/*
 * User profile model cached through ICachedEntity<string>, with computed checks that tell real
 * data from placeholder values: a first name of "Unknown" and the phone number 1111111111.
 * HasPhoneNumber, HasDefaultValues and HasRequiredGroomingValues all build on those placeholders.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Solvonix.DataObjects
{
    public class User : ICachedEntity<string>
    {
        public string UserId { get; set; }
        public string UserMasterId { get; set; }
        public bool IsActiveSolvonixPartner { get; set; }
        public List<Pet> Pets { get; set; }
        public Name Name { get; set; }
        public string Email { get; set; }
        public DateTime? MemberSince { get; set; }
        public LoyaltyCard LoyaltyCard { get; set; }
        public int ProfileCompleteness { get; set; }
        public List<Address> ListOfShippingAddresses { get; set; }
        public List<Address> ListOfBillingAddresses { get; set; }
        public List<PaymentMethod> PaymentMethods { get; set; }
        public PaymentMethod PrimaryCardId { get; set; }
        public int NumberOfPalsRewardsOffersAvailable { get; set; }
        public PhoneNumber PhoneNumber { get; set; }
        public string Id { get; set; }
        public DateTime DateLastCached { get; set; }
        public bool PartnerLoginLinkAvailable { get; set; }

        /// <summary>
        /// The placeholder number counts as no phone, so 1111111111 gives false here.
        /// </summary>
        public bool HasPhoneNumber => PhoneNumber != null && !string.IsNullOrEmpty(PhoneNumber.Number) &&
                                      PhoneNumber.Number != "1111111111";

        public bool HasPets => Pets != null && Pets.Count > 0;

        /// <summary>
        /// A failed parse leaves 0, so "12345" is valid while "0", "-5", "abc" or a number too
        /// large for int are not.
        /// </summary>
        public bool IsLoyaltyCardValid
        {
            get
            {
                bool valid = false;
                if (LoyaltyCard != null && !string.IsNullOrEmpty(LoyaltyCard.Id))
                {
                    int loyaltyCardId;
                    int.TryParse(LoyaltyCard.Id, out loyaltyCardId);
                    valid = loyaltyCardId > 0;
                }

                return valid;
            }
        }

        public bool CanEditFirstName { get; set; }
        public bool CanEditLastName { get; set; }
        public string EditableNameHelpText { get; set; }
        public string NewFeaturePrefix { get; set; }
        public string NewFeatureText { get; set; }

        /// <summary>
        /// Returns the first shipping address flagged IsPalsAddress, or null when there is none or
        /// the list is null; when the loyalty card has a number it is written into that address's
        /// PalsId before returning.
        /// </summary>
        public Address GetPalsAddress()
        {
            var palsAddress = ListOfShippingAddresses?.FirstOrDefault(a => a.IsPalsAddress == true);
            if (palsAddress != null && LoyaltyCard != null && !string.IsNullOrEmpty(LoyaltyCard.CardNumber))
            {
                palsAddress.PalsId = LoyaltyCard.CardNumber;
            }

            return palsAddress;
        }

        /// <summary>
        /// True only when both placeholders are present; either one alone gives false.
        /// </summary>
        public bool HasDefaultValues
        {
            get
            {
                bool nameDefault = Name != null && Name.FirstName != null && Name.FirstName.Equals("Unknown", StringComparison.OrdinalIgnoreCase);
                bool phoneDefault = PhoneNumber != null && PhoneNumber.Number != null && PhoneNumber.Number.Equals("1111111111", StringComparison.OrdinalIgnoreCase);

                return nameDefault && phoneDefault;
            }
        }

        /// <summary>
        /// Needs first and last name and a phone, and not both placeholders; e.g. "Unknown" with
        /// 1111111111 fails even though every field is filled.
        /// </summary>
        public bool HasRequiredGroomingValues
        {
            get
            {
                var hasName = !string.IsNullOrEmpty(Name?.FirstName) && !string.IsNullOrEmpty(Name?.LastName);
                var hasPhone = !string.IsNullOrEmpty(PhoneNumber?.Number);
                return !HasDefaultValues && hasName && hasPhone;
            }
        }
    }

    public class UserNotificationSetting
    {
        public string SubscriptionType { get; set; }
        public string SubscriptionNameText { get; set; }
        public bool IsEnabled { get; set; }
    }
}
