/*
 * Builds the view model for one store-pickup cell. From a store and an optional saved pickup
 * person, it fills the store text and creates seven entry fields: four for contact details and
 * three for the vehicle. It also keeps a curbside flag. Each entry field's RaiseParentInteraction,
 * and every change to the flag, calls RaiseViewInteractionRequest with this whole cell, so the
 * view is notified from one place. The caller later uses ValidationList to get the fields to check
 * and GetPickupPerson to read their values back into a PickupPerson. The curbside flag links the
 * two: it decides whether the vehicle fields are validated, and it is copied into the record.
 */
using Acr.UserDialogs;
using FluentValidation;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Localization = Solvonix.Core.Resources.Localization;
using Solvonix.DataObjects;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using System.Collections.Generic;

namespace Solvonix.Core
{
    /// <summary>
    /// Cell for store pickup: shows the store details, collects contact fields, and collects
    /// vehicle fields for curbside pickup.
    /// </summary>
    public class BopusPickupPersonCellViewModel : Solvonix.Core.BaseCellViewModel
    {

        private string _SectionTitle;
        private string _ReadyToPickupMessage;
        private string _WhoWillPickupMessage;
        private string _StoreDisplayText;
        private string _StoreFullAddress;
        private string _StoreCityStateZip;
        private string _StorePhone;
        private string _FirstNameLabel;
        private string _LastNameLabel;
        private string _EmailAddressLabel;
        private string _PhoneLabel;
        private bool _IsBopusVisible;
        private bool _pickupCurbSide;
        private string _accessibleStorePickupAddress;
        /// <summary>
        /// The seven entry fields are created in the constructor. Their setters are public, and
        /// ValidationList and GetPickupPerson read whichever instance each property holds when they
        /// run.
        /// </summary>
        public EntryCellViewModel FirstName { get; set; }
        public EntryCellViewModel LastName { get; set; }
        public EntryCellViewModel EmailAddress { get; set; }
        public EntryCellViewModel PhoneNumber { get; set; }
        public EntryCellViewModel BrandEntry { get; set; }
        public EntryCellViewModel ColorEntry { get; set; }
        public EntryCellViewModel StyleEntry { get; set; }
        public string FirstNameLabel
        {
            get { return _FirstNameLabel; }
            set
            {
                SetProperty(ref _FirstNameLabel, value);
            }
        }
        public string LastNameLabel
        {
            get { return _LastNameLabel; }
            set
            {
                SetProperty(ref _LastNameLabel, value);
            }
        }
        public string EmailAddressLabel
        {
            get { return _EmailAddressLabel; }
            set
            {
                SetProperty(ref _EmailAddressLabel, value);
            }
        }
        public string PhoneLabel
        {
            get { return _PhoneLabel; }
            set
            {
                SetProperty(ref _PhoneLabel, value);
            }
        }
        /// <summary>
        /// The constructor sets this to true, and nothing in this class sets it back to false.
        /// </summary>
        public bool IsBopusVisible
        {
            get { return _IsBopusVisible; }
            set
            {
                SetProperty(ref _IsBopusVisible, value);
            }
        }
        public string SectionTitle
        {
            get { return _SectionTitle; }
            set
            {
                SetProperty(ref _SectionTitle, value);
            }
        }
        public string ReadyToPickupMessage
        {
            get { return _ReadyToPickupMessage; }
            set
            {
                SetProperty(ref _ReadyToPickupMessage, value);
            }
        }
        public string WhoWillPickupMessage
        {
            get { return _WhoWillPickupMessage; }
            set
            {
                SetProperty(ref _WhoWillPickupMessage, value);
            }
        }
        public string StoreDisplayText
        {
            get { return _StoreDisplayText; }
            set
            {
                SetProperty(ref _StoreDisplayText, value);
            }
        }
        public string StoreFullAddress
        {
            get { return _StoreFullAddress; }
            set
            {
                SetProperty(ref _StoreFullAddress, value);
            }
        }
        public string StoreCityStateZip
        {
            get { return _StoreCityStateZip; }
            set
            {
                SetProperty(ref _StoreCityStateZip, value);
            }
        }
        public string StorePhone
        {
            get { return _StorePhone; }
            set
            {
                SetProperty(ref _StorePhone, value);
            }
        }

        public bool PickupCurbSide
        {
            get { return _pickupCurbSide; }
            set {
                SetProperty(ref _pickupCurbSide, value);
                // Every assignment notifies the view, including the one made at the end of the
                // constructor, so the view can show or hide the vehicle fields.
                RaiseViewInteractionRequest("viewmodel", this);
            }
        }

        public string AccessibleStorePickupAddress
        {
            get { return _accessibleStorePickupAddress; }
            set
            {
                SetProperty(ref _accessibleStorePickupAddress, value);
            }
        }

        public BopusPickupPersonCellViewModel(IMvxCommand placeOrderCommand, Store storeInfo, PickupPerson pickupPerson = null, bool curbsideVisible = false)
        {
            // The section title comes from the localized resources, while the two messages are
            // literal English strings.
            IsBopusVisible = true;
            SectionTitle = Localization.strings.pickup_in_store;
            WhoWillPickupMessage = "Who will pick up these items?";
            ReadyToPickupMessage = "Will be ready for pick up at:";
            // With no store, StoreDisplayText, the three address parts and
            // AccessibleStorePickupAddress all stay null.
            if (storeInfo != null)
            {
                StoreDisplayText = storeInfo.TypeTitle;

                // Address and PhoneNumber may each be null; the null-conditional chain then yields
                // null instead of throwing. For example, a store with no address gives null for
                // the street, the city line and the phone.
                StoreFullAddress = storeInfo.Address?.GetFullStreet();
                StoreCityStateZip = storeInfo.Address?.GetCityStateZip();
                StorePhone = storeInfo.Address?.PhoneNumber?.Number;

                // Spoken form of the store block. Missing parts become empty strings, so the
                // punctuation and the "Phone number" text are still read.
                AccessibleStorePickupAddress = StoreDisplayText + ". " + StoreFullAddress + ", " + StoreCityStateZip + ". Phone number " + StorePhone + ".";
            }

            // The name fields take up to 512 characters and use the place-order command passed in.
            // The vehicle fields below do not receive it.
            FirstName = new EntryCellViewModel("FIRST NAME*",
                                               null,
                                               1,
                                               512,
                                               placeOrderCommand)
            {
                InputType = TextInputType.CapWordsNoCorrection,
                ValidationFailureText = "Please enter your first name",
                Required = true,
                RaiseParentInteraction = (s, o) => RaiseViewInteractionRequest("viewmodel", this)
             };

            // Each field's RaiseParentInteraction lambda ignores both of its arguments and reports
            // this cell, not the field that changed, so the view always receives the cell that
            // holds all seven fields.
            LastName = new EntryCellViewModel("LAST NAME*",
                                              null,
                                              1,
                                              512,
                                              placeOrderCommand)
            {
                InputType = TextInputType.CapWordsNoCorrection,
                ValidationFailureText = "Please enter your last name",
                Required = true,
                RaiseParentInteraction = (s, o) => RaiseViewInteractionRequest("viewmodel", this)
            };


            // Email and phone use the four-argument constructor, which takes a validation rule
            // where the name fields pass numeric bounds of 1 and 512. Each also sets an input type
            // matching its content.
            EmailAddress = new EntryCellViewModel("EMAIL*",
                                                  null,
                                                  FieldValidation.EmailRule,
                                                  placeOrderCommand)
            {
                InputType = TextInputType.Email,
                ValidationFailureText = "Please enter your email address",
                Required = true,
                RaiseParentInteraction = (s, o) => RaiseViewInteractionRequest("viewmodel", this)
            };

            PhoneNumber = new EntryCellViewModel("PHONE*",
                                                 null,
                                                 FieldValidation.ValidPhoneRule,
                                                 placeOrderCommand)
            {
                InputType = TextInputType.Phone,
                ValidationFailureText = "Please enter your phone number",
                Required = true,
                RaiseParentInteraction = (s, o) => RaiseViewInteractionRequest("viewmodel", this)
            };

            // The vehicle fields take no place-order command and set no input type. Each gives an
            // AccessibilityOverride text, and each passes a sample word such as "Toyota" as its
            // second argument where the contact fields pass null.
            BrandEntry = new EntryCellViewModel
                ("BRAND*",
                 "Toyota",
                 FieldValidation.NotNullRule)
            {
                ValidationFailureText = "Please enter your vehicle's brand",
                Required = true,
                RaiseParentInteraction = (s, o) => RaiseViewInteractionRequest("viewmodel", this),
                AccessibilityOverride = "Vehicle brand"
            };

            // Style is built before color here, but ValidationList adds color before style.
            StyleEntry = new EntryCellViewModel
                ("STYLE*",
                 "Sedan",
                 FieldValidation.NotNullRule)
            {
                ValidationFailureText = "Please enter your vehicle's style",
                Required = true,
                RaiseParentInteraction = (s, o) => RaiseViewInteractionRequest("viewmodel", this),
                AccessibilityOverride = "Vehicle style"
            };

            ColorEntry = new EntryCellViewModel
                ("COLOR*",
                 "White",
                 FieldValidation.NotNullRule)
            {
                ValidationFailureText = "Please enter your vehicle's color",
                Required = true,
                RaiseParentInteraction = (s, o) => RaiseViewInteractionRequest("viewmodel", this),
                AccessibilityOverride = "Vehicle color"
            };

            //Pre-fill person
            if (pickupPerson != null)
            {
                // Pre-fill copies only the four contact values. The vehicle fields keep what their
                // constructors gave them, even when the saved person was a curbside order.
                FirstName.Value = pickupPerson.BopusPickupPersonFirstName;
                LastName.Value = pickupPerson.BopusPickupPersonLastName;
                // A relay email, or no email at all, is left blank so the user must type an
                // address. Otherwise the saved address is kept.
                EmailAddress.Value = ( pickupPerson.BopusPickupPersonEmail?.IsAppleRelayAddress() ?? true ) ? 
                    string.Empty : 
                    pickupPerson.BopusPickupPersonEmail;
                // The phone number is copied as stored, null included; only the email gets the
                // relay check above.
                PhoneNumber.Value = pickupPerson.BopusPickupPersonPhone;
            }

            // Set last, after every field exists, because the setter notifies the view and the
            // view may read those fields.
            PickupCurbSide = curbsideVisible;
        }

        /// <summary>
        /// Fields to validate, in display order. The vehicle fields are included only for curbside
        /// pickup.
        /// </summary>
        public List<EntryCellViewModel> ValidationList()
        {
            // The list always starts with the four contact fields. It therefore has 4 entries when
            // PickupCurbSide is false and 7 when it is true.
            var validationList = new List<EntryCellViewModel>()
            {
                FirstName,
                LastName,
                EmailAddress,
                PhoneNumber
            };

            // Reads the flag at call time, so changing PickupCurbSide after construction changes
            // the next list returned.
            if (PickupCurbSide) {
                validationList.Add(BrandEntry);
                validationList.Add(ColorEntry);
                validationList.Add(StyleEntry);
            }

            return validationList;
        }

        /// <summary>
        /// Changes only the question text: true gives "Your Contact Info", and false restores the
        /// constructor's text. It does not set PickupCurbSide, so which fields are validated and
        /// what the record holds stay the same.
        /// </summary>
        void ToggleCurbside(bool isCurbsideVisible)
        {
            WhoWillPickupMessage = isCurbsideVisible ? "Your Contact Info" : "Who will pick up these items?";
            return;
        }

        /// <summary>
        /// Builds the pickup record from the current field values. It always marks the person as
        /// "other" and always copies the vehicle fields, even when the order is not curbside.
        /// </summary>
        public PickupPerson GetPickupPerson()
        {
            // Values are read when this runs, so edits made after ValidationList was checked are
            // included. Nothing here validates them again, and null values pass straight into the
            // record.
            return new PickupPerson()
            {
                BopusPickupPerson = "other",
                BopusPickupPersonFirstName = FirstName.Value,
                BopusPickupPersonLastName = LastName.Value,
                BopusPickupPersonEmail = EmailAddress.Value,
                BopusPickupPersonPhone = PhoneNumber.Value,

                CurbsideBopusOrder = PickupCurbSide,
                CurbsideBopusCarBrand = BrandEntry.Value,
                CurbsideBopusCarColor = ColorEntry.Value,
                CurbsideBopusCarStyle = StyleEntry.Value,
            };
        }
    }
}
