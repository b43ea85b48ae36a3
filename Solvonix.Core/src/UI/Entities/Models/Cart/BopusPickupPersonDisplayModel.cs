/*
 * Holds the store-pickup person form and the read-only store details for an order as bindable
 * properties. The constructor builds one ValidatableObject per input, each with a rule and a
 * resource message. Setup fills the store text and, when a saved pickup person is given, loads
 * that person's values into those objects. GetPickupPerson later reads the current values back
 * into a new PickupPerson. The two methods share state only through the entry objects and the
 * store properties, and property setters go through SetProperty so the view is notified of
 * changes.
 */
using System;
using Solvonix.Core.UI.Entities.Implementations.Validation;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.Entities.Models.Shop.Checkout;

namespace Solvonix.Core.UI.Entities.Models.Cart;

public class BopusPickupPersonDisplayModel : ObservableObject
{
    string _sectionTitle;
    string _readyToPickupMessage;
    string _whoWillPickupMessage;
    Store _storeInfo;
    string _storeDisplayText;
    string _storeFullAddress;
    string _storeCityStateZip;
    string _storePhone;
    string _storeHoursAccessibility;

    ValidatableObject<string> _firstName;
    ValidatableObject<string> _lastName;
    string _firstNameLabel;
    string _lastNameLabel;
    string _emailAddressLabel;
    string _phoneLabel;

    bool _isBopusVisible;
    bool _pickupCurbSide;

    string _accessibleStorePickupAddress;


    /// <summary>
    /// Each entry gets exactly one rule, and a blank or badly formed value produces the resource
    /// message set here. The email message joins the failure text and an example placeholder with a
    /// single space.
    /// </summary>
    public BopusPickupPersonDisplayModel()
    {
        FirstName = new ValidatableObject<string>()
        {
            Validations = {
                new NotBlankRule
                {
                    ValidationMessage = AppResources.FirstNameInvalidMissingText
                }
            }
        };

        LastName = new ValidatableObject<string>()
        {
            Validations = {
                new NotBlankRule
                {
                    ValidationMessage = AppResources.LastNameInvalidMissingText
                }
            }
        };

        EmailAddress = new ValidatableObject<string>()
        {
            Validations = {
                new EmailRule()
                {
                    ValidationMessage=AppResources.EmailEntryValidationFailureText + " " +AppResources.ForExampleEmailPlaceHolderText
               

                }
            }
        };

        PhoneNumber = new ValidatableObject<string>()
        {
            Validations = {
                new PhoneNumberRule() {
                    ValidationMessage = AppResources.PhoneNumberValidInfoText
                }


            },
            IsPhoneNumber = true
        };

        // The three vehicle entries (brand, style, color) use NotBlankRule like the name entries,
        // each with its own missing-value message.
        BrandEntry = new ValidatableObject<string>()
        {
            Validations = {
                new NotBlankRule
                {
                    ValidationMessage = AppResources.VehicleBrandMissingText
                }
            }
        };
        StyleEntry = new ValidatableObject<string>()
        {
            Validations = {
                new NotBlankRule
                {
                    ValidationMessage = AppResources.VehicleStyleMissingText
                }
            }
        };
        ColorEntry = new ValidatableObject<string>()
        {
            Validations = {
                new NotBlankRule
                {
                    ValidationMessage = AppResources.VehicleColorMissingText
                }
            }
        };

    }




    public ValidatableObject<string> FirstName
    {
        get => _firstName;
        set => SetProperty(ref _firstName, value);
    }
    public ValidatableObject<string> LastName
    {
        get => _lastName;
        set => SetProperty(ref _lastName, value);
    }
    /// <summary>
    /// Unlike FirstName and LastName, these entries are auto-properties, so assigning a new
    /// instance raises no change notification. The constructor assigns them once, and Setup changes
    /// only their Value.
    /// </summary>
    public ValidatableObject<string> EmailAddress { get; set; }

    public ValidatableObject<string> PhoneNumber { get; set; }

    public ValidatableObject<string> BrandEntry { get; set; }

    public ValidatableObject<string> ColorEntry { get; set; }
    public ValidatableObject<string> StyleEntry { get; set; }

    public string FirstNameLabel
    {
        get => _firstNameLabel;
        set => SetProperty(ref _firstNameLabel, value);
    }
    public string LastNameLabel
    {
        get => _lastNameLabel;
        set => SetProperty(ref _lastNameLabel, value);
    }
    public string EmailAddressLabel
    {
        get => _emailAddressLabel;
        set => SetProperty(ref _emailAddressLabel, value);
    }
    public string PhoneLabel
    {
        get => _phoneLabel;
        set => SetProperty(ref _phoneLabel, value);
    }

    public bool IsBopusVisible
    {
        get => _isBopusVisible;
        set => SetProperty(ref _isBopusVisible, value);
    }
    public string SectionTitle
    {
        get => _sectionTitle;
        set => SetProperty(ref _sectionTitle, value);
    }
    public string ReadyToPickupMessage
    {
        get => _readyToPickupMessage;
        set => SetProperty(ref _readyToPickupMessage, value);
    }

    public string WhoWillPickupMessage
    {
        get => _whoWillPickupMessage;
        set => SetProperty(ref _whoWillPickupMessage, value);
    }

    public Store StoreInfo
    {
        get => _storeInfo;
        set => SetProperty(ref _storeInfo, value);
    }
    public string StoreDisplayText
    {
        get => _storeDisplayText;
        set => SetProperty(ref _storeDisplayText, value);
    }
    public string StoreFullAddress
    {
        get => _storeFullAddress;
        set => SetProperty(ref _storeFullAddress, value);
    }
    public string StoreCityStateZip
    {
        get => _storeCityStateZip;
        set => SetProperty(ref _storeCityStateZip, value);
    }
    public string StorePhone
    {
        get => _storePhone;
        set => SetProperty(ref _storePhone, value);
    }

    public string StoreHoursAccessibility
    {
        get => _storeHoursAccessibility;
        set => SetProperty(ref _storeHoursAccessibility, value);
    }

    public bool PickupCurbSide
    {
        get => _pickupCurbSide;
        set => SetProperty(ref _pickupCurbSide, value);
    }


    public string AccessibleStorePickupAddress
    {
        get => _accessibleStorePickupAddress;
        set => SetProperty(ref _accessibleStorePickupAddress, value);
    }

    /// <summary>
    /// Visibility and the two messages are set on every call. Store text is filled only when
    /// storeInfo is given, and entry values only when pickupPerson is given; a null argument leaves
    /// the matching properties as an earlier call left them. PickupCurbSide is always overwritten,
    /// so omitting curbsideVisible resets it to false.
    /// </summary>
    public void Setup(Store storeInfo, PickupPerson pickupPerson = null, bool curbsideVisible = false)
    {

        IsBopusVisible = true;
        WhoWillPickupMessage = AppResources.WhoPickupItemsText;
        ReadyToPickupMessage = AppResources.ReadyToPickupMessageText;
        if (storeInfo != null)
        {
            StoreInfo = storeInfo;
            StoreDisplayText = storeInfo.TypeTitle;
            // Null-conditional reads let a store without an address, or an address without a
            // phone, yield null text instead of throwing. The interpolations below render those
            // nulls as empty.
            StoreFullAddress = storeInfo.Address?.GetFullStreet();
            StoreCityStateZip = storeInfo.Address?.GetCityStateZip();
            StorePhone = storeInfo.Address?.PhoneNumber?.Number;
            // Builds one spoken string from the values just set, in the shape "{title}. {street},
            // {city-state-zip}. {phone label} {phone}.". It relies on the three properties above
            // being assigned first.
            AccessibleStorePickupAddress = $"{StoreDisplayText}. {StoreFullAddress}, {StoreCityStateZip}. {AppResources.PhoneNumberText} {StorePhone}.";
            StoreHoursAccessibility = $"{StoreInfo.StoreHoursTextPart1} {StoreInfo.StoreHoursTextPart2}";
        }

        if (pickupPerson != null)
        {
            FirstName.Value = pickupPerson.BopusPickupPersonFirstName;
            LastName.Value = pickupPerson.BopusPickupPersonLastName;
            // The saved email is replaced by an empty string when it is null or when
            // IsAppleRelayAddress reports it as a relay address; the ?? true sends the null case
            // to the empty branch. Only other addresses are prefilled.
            EmailAddress.Value = pickupPerson.BopusPickupPersonEmail?.IsAppleRelayAddress() ?? true
                ? string.Empty
                : pickupPerson.BopusPickupPersonEmail;
            PhoneNumber.Value = pickupPerson.BopusPickupPersonPhone;

            // Vehicle details are copied whether or not curbside pickup is on, and setting
            // PickupCurbSide does not clear them.
            BrandEntry.Value = pickupPerson.CurbsideBopusCarBrand;
            ColorEntry.Value = pickupPerson.CurbsideBopusCarColor;
            StyleEntry.Value = pickupPerson.CurbsideBopusCarStyle;
        }
        PickupCurbSide = curbsideVisible;
    }

    /// <summary>
    /// Each call creates a fresh PickupPerson from the current entry values. No validation rule is
    /// evaluated here, so values are returned as entered. BopusPickupPerson is always the OtherText
    /// resource lowercased with the current culture. CurbsideBopusOrder mirrors PickupCurbSide,
    /// while the car fields are copied regardless of it.
    /// </summary>
    public PickupPerson GetPickupPerson()
    {


        var person = new PickupPerson
        {
            BopusPickupPerson = AppResources.OtherText.ToLower(),
            BopusPickupPersonFirstName = FirstName.Value,
            BopusPickupPersonLastName = LastName.Value,
            BopusPickupPersonEmail = EmailAddress.Value,
            BopusPickupPersonPhone = PhoneNumber.Value,
            CurbsideBopusOrder = PickupCurbSide,
            CurbsideBopusCarBrand = BrandEntry.Value,
            CurbsideBopusCarColor = ColorEntry.Value,
            CurbsideBopusCarStyle = StyleEntry.Value
        };

        return person;
    }

}
