/*
 * Defines string constants for the UI layer: a long list of keys, a customer service phone number,
 * and page identifiers in a nested PageNames class. Every constant except the phone number holds
 * its own identifier as text.
 */
namespace Solvonix.Core.UI.Entities.Constants
{
    public static class PresentationConstants
    {
        /// <summary>
        /// Each key's value equals its identifier, so no two keys share a value. Keep it that way
        /// when adding a key, or two keys will compare equal as strings.
        /// </summary>
        public const string RefreshCart = "RefreshCart";
        public const string UpdateRewardsChanged = "UpdateRewardsChanged";
        public const string RemovePetProfileChanged = "RemovePetProfileChanged";
        public const string HidePetProfileChanged = "HidePetProfileChanged";
        public const string PetProfileChanged = "PetProfileChanged";
        public const string MarkPetPassedChanged = "MarkPetPassedChanged";
        public const string AuthenticationStatusChanged = "AuthenticationStatusChanged";
        public const string UpdateInboxUnreadMessageCount = "UpdateInboxUnreadMessageCount";
        public const string MyStoreUpdatedMessage = "MyStoreUpdatedMessage";
        /// <summary>
        /// Unlike the constants around it, this is not a key. It is a ten-digit number with no
        /// separators or country code.
        /// </summary>
        public const string CustomerServicePhoneNumber = "5555550100";
        public const string WholeHealthPetSelector = "WholeHealthPetSelector";
        public const string PartnerSignInStatusChanged = "PartnerSignInStatusChanged";
        public const string ProductViewed = "ProductViewed";        
        public const string AddressListChanged = "AddressListChanged";
        public const string PaymentMethodSavedMessage = "PaymentMethodSavedMessage";
        public const string PaymentMethodDeletedMessage = "PaymentMethodDeletedMessage";
        public const string RepeatDeliveryChanged = "RepeatDeliveryChanged";
        public const string PaymentMethodMadeDefaultMessage = "PaymentMethodMadeDefaultMessage";
        public const string LaunchDogTrainingPage = "LaunchDogTrainingPage";
        public const string UserProfileChanged = "UserProfileChanged";
        public const string LaunchGroomingPage = "LaunchGroomingPage";
        public const string NavigateToRd = "NavigateToRd";
        /// <summary>
        /// A cadence change has its own key, a different string from RepeatDeliveryChanged.
        /// </summary>
        public const string RepeatDeliveryCadenceChanged = "RepeatDeliveryCadenceChanged";
        public const string NavigateToShopCategory = "NavigateToShopCategory";
        public const string GroomingAppointmentBooked = "GroomingAppointmentBooked";
        public const string CheckoutCompletedMessage = "CheckoutCompletedMessage";
        public const string RefreshCheckout = "RefreshCheckout";
        public const string RxVetClinicSelected = "RxVetClinicSelected";
        public const string UnlockSuppliesPerk = "UnlockSuppliesPerk";
        public const string AndroidPnPermissionChanged = "AndroidPnPermissionChanged";
        public const string ScrollToTopOfPDP = "ScrollToTopOfPDP";
        public const string UpdateCartCount = "UpdateCartCount";
        public const string CurbsidePickedUpMessage = "CurbsidePickedUpMessage";
        public const string UpdateShopOffersMessage = "UpdateShopOffersMessage";
        /// <summary>
        /// These three keys split one flow's outcome into completed, cancel and error.
        /// </summary>
        public const string KlarnaCompleted = "KlarnaCompleted";
        public const string KlarnaCancel = "KlarnaCancel";
        public const string KlarnaError = "KlarnaError";
        public const string AciDeviceIdFound = "AciDeviceIdFound";

        /// <summary>
        /// Page identifiers, each equal to its own name. Because the class is nested, they are
        /// reached as PresentationConstants.PageNames.X, apart from the keys above.
        /// </summary>
        public static class PageNames
        {
            public const string HomePage = "HomePage";
            public const string ShopPage = "ShopPage";
            public const string CartPage = "CartPage";
            public const string ServicesPage = "ServicesPage";
            public const string AccountPage = "AccountPage";
            public const string PalsRewardPage = "PalsRewardPage";
            public const string RepeatDeliveryPage = "RepeatDeliveryPage";
        }

    }
}
