/*
 * Holds string constants for image resources: an embedded-resource URI prefix, an .svg extension,
 * and a long list of image names grouped by feature. Apart from the prefix and the extension,
 * every constant holds its own identifier as text. Because these are const fields, their values
 * are compiled into each assembly that uses them, so a changed value reaches that code only after
 * it is rebuilt.
 */
namespace Solvonix.Core.UI.Entities.Constants
{
    public static class ImageConstants
    {
        public const string DefaultIconUrl = "resource://Solvonix.Core.UI.Resources.Images.";
        /// <summary>
        /// Includes the leading dot, so it can follow a bare name with no extra separator.
        /// </summary>
        public const string IconSvg = ".svg";
        public const string NoImage = "NoImage";

        /// <summary>
        /// From here down, each value matches its field name exactly. A rename has to change both
        /// the name and the value to keep them matched.
        /// </summary>
        public const string RxBrandIcon = "RxBrandIcon";
        public const string RxVetIcon = "RxVetIcon";
        public const string HelpIcon = "HelpIcon";
        public const string TelephoneIcon = "TelephoneIcon";
        public const string OrdersIcon = "OrdersIcon";
        public const string BuyAgainIcon = "BuyAgainIcon";
        public const string RepeatDeliveryIcon = "RepeatDeliveryIcon";
        public const string StarIcon = "StarIcon";
        public const string VitalCareIcon = "VitalCareIcon";
        public const string ErrorIcon = "ErrorIcon";
        public const string StoreMapPinIcon = "StoreMapPinIcon";
        public const string GroomingIcon = "GroomingIcon";
        public const string MyVetIcon = "MyVetIcon";
        public const string WalletIcon = "WalletIcon";
        public const string AddressBookIcon = "AddressBookIcon";
        public const string InboxBlueIcon = "InboxBlueIcon";

        public const string ArrowUpIcon = "ArrowUpIcon";
        public const string ArrowDownIcon = "ArrowDownIcon";
        public const string FoodClubIcon = "FoodClubIcon";
        public const string SuppliesPerksIcon = "SuppliesPerksIcon";

        /// <summary>
        /// This filled and empty pair is separate from the RD-prefixed check box pair further down.
        /// The strings differ, so they name different images.
        /// </summary>
        public const string CheckBoxFilledIcon = "CheckBoxFilledIcon";
        public const string CheckBoxEmptyIcon = "CheckBoxEmptyIcon";

        /// <summary>
        /// These two and StoreMapPinIcon above are three different strings, so they name three
        /// separate images.
        /// </summary>
        public const string MyStoreMapPin = "MyStoreMapPin";
        public const string StoreMapPin = "StoreMapPin";

        public const string LogoUnleashed = "LogoUnleashed";
        public const string SolvonixLogo = "SolvonixLogo";
        public const string StoreLocatorLogo = "StoreLocatorLogo";

        public const string ContactUsPhone = "ContactUsPhone";

        /// <summary>
        /// These are separate from QuantityAdd and QuantityMinus further down.
        /// </summary>
        public const string Minus = "Minus";
        public const string Plus = "Plus";

        // Payment methods
        public const string DiscoverColorIcon = "DiscoverColorIcon";
        public const string MasterCardColorIcon = "MasterCardColorIcon";
        public const string VisaColorIcon = "VisaColorIcon";

        // WholeHealth
        public const string WhUnderWeight = "WhUnderWeight";
        public const string WhReportCheck = "WhReportCheck";

        // Pal Sense
        public const string DefaultPetFallBackIcon = "DefaultPetFallBackIcon";

        // WholeHearted
        public const string WholeHeartedLanding = "WholeHeartedLanding";
        public const string StarsRatingFilled = "StarsRatingFilled";
        public const string StarsRatingHalf = "StarsRatingHalf";

        public const string PalsRewardIcon = "PalsRewardIcon";
        public const string MembershipVitalCareIcon = "MembershipVitalCareIcon";

        public const string RepeatDeliveryCalendarIcon = "RepeatDeliveryCalendarIcon";
        public const string PausedIcon = "PausedIcon";
        public const string ShipsByIcon = "ShipsByIcon";

        public const string AddDogIcon = "AddDogIcon";
        public const string AddCatIcon = "AddCatIcon";
        public const string AddFishIcon = "AddFishIcon";
        public const string AddReptileIcon = "AddReptileIcon";
        public const string AddSmallPetIcon = "AddSmallPetIcon";
        public const string AddBirdIcon = "AddBirdIcon";

        /// <summary>
        /// Each quantity image has a separate Disabled-suffixed name, so enabled and disabled
        /// buttons point to different constants.
        /// </summary>
        public const string QuantityAdd = "QuantityAdd";
        public const string QuantityMinus = "QuantityMinus";
        public const string QuantityMinusDisabled = "QuantityMinusDisabled";
        public const string QuantityAddDisabled = "QuantityAddDisabled";

        public const string NutritionIconBlue = "NutritionIconBlue";

        public const string CalendarIcon = "CalendarIcon";
        public const string ClockIcon = "ClockIcon";

        public const string MultipleAccountsIcon = "MultipleAccountsIcon";
        public const string VitalCareCoreWhiteIcon = "VitalCareCoreWhiteIcon";
        public const string VitalCarePremierWhiteIcon = "VitalCarePremierWhiteIcon";

        public const string ShippingTruck = "ShippingTruck";
        public const string DeliveryIcon = "DeliveryIcon";

        public const string DogPacingIcon = "DogPacingIcon";
        public const string BellIcon = "BellIcon";

        /// <summary>
        /// The RD check box pair and the tick switch on and off pair are separate names from the
        /// plain CheckBoxFilledIcon and CheckBoxEmptyIcon.
        /// </summary>
        public const string RDCheckBoxFilledIcon = "RDCheckBoxFilledIcon";
        public const string RDCheckBoxEmptyIcon = "RDCheckBoxEmptyIcon";
        public const string TickSwitchOffIcon = "TickSwitchOffIcon";
        public const string TickSwitchOnIcon = "TickSwitchOnIcon";

        public const string ApplePayMarkIcon = "ApplePayMarkIcon";

        public const string PayPalLogoIcon = "PayPalLogoIcon";

        public const string OrdersIconWhiteFill = "OrdersIconWhiteFill";

        //Curbside
        public const string CurbsideParkedCarIcon = "CurbsideParkedCarIcon";
        public const string CurbsideParkedCarRedIcon = "CurbsideParkedCarRedIcon";
        public const string DeliveryCompleteIcon = "DeliveryCompleteIcon";
        /// <summary>
        /// The four status bar names differ only in their last digit. Appending a step number from
        /// 1 to 4 to "CurbsideStatusBar" gives one of them; for example, 3 gives
        /// CurbsideStatusBar3.
        /// </summary>
        public const string CurbsideStatusBar1 = "CurbsideStatusBar1";
        public const string CurbsideStatusBar2 = "CurbsideStatusBar2";
        public const string CurbsideStatusBar3 = "CurbsideStatusBar3";
        public const string CurbsideStatusBar4 = "CurbsideStatusBar4";
    }
}
