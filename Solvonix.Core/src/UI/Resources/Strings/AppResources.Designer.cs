namespace Solvonix.Core.UI.Resources.Strings {
    public partial class AppResources {
        
        public static string CompleteQualifyingGroomingPerkText {
            get {
                return ResourceManager.GetString("CompleteQualifyingGroomingPerkText", resourceCulture);
            }
        }
        
        public static string CompleteText {
            get {
                return ResourceManager.GetString("CompleteText", resourceCulture);
            }
        }
        
        public static string ConfirmationText {
            get {
                return ResourceManager.GetString("ConfirmationText", resourceCulture);
            }
        }
        
        public static string ConfirmPasswordAllCapsText {
            get {
                return ResourceManager.GetString("ConfirmPasswordAllCapsText", resourceCulture);
            }
        }
        
        public static string ConfirmText {
            get {
                return ResourceManager.GetString("ConfirmText", resourceCulture);
            }
        }
        
        public static string ConnectAccountText {
            get {
                return ResourceManager.GetString("ConnectAccountText", resourceCulture);
            }
        }
        
        public static string ContactCustomerServiceText {
            get {
                return ResourceManager.GetString("ContactCustomerServiceText", resourceCulture);
            }
        }
        
        public static string ContactMyVetText {
            get {
                return ResourceManager.GetString("ContactMyVetText", resourceCulture);
            }
        }
        
        public static string ContactUsText {
            get {
                return ResourceManager.GetString("ContactUsText", resourceCulture);
            }
        }
        
        public static string ContinueAsGuestText {
            get {
                return ResourceManager.GetString("ContinueAsGuestText", resourceCulture);
            }
        }
        
        public static string ContinueShoppingText {
            get {
                return ResourceManager.GetString("ContinueShoppingText", resourceCulture);
            }
        }
        
        public static string ContinueText {
            get {
                return ResourceManager.GetString("ContinueText", resourceCulture);
            }
        }
        
        public static string CorrectPetWeightText {
            get {
                return ResourceManager.GetString("CorrectPetWeightText", resourceCulture);
            }
        }
        
        public static string CreateAccountInfoText {
            get {
                return ResourceManager.GetString("CreateAccountInfoText", resourceCulture);
            }
        }
        
        public static string CreateAccountLaterText {
            get {
                return ResourceManager.GetString("CreateAccountLaterText", resourceCulture);
            }
        }
        
        public static string CreateAccountOptionalText {
            get {
                return ResourceManager.GetString("CreateAccountOptionalText", resourceCulture);
            }
        }
        
        public static string CreateAccountWithAppleDetailsText {
            get {
                return ResourceManager.GetString("CreateAccountWithAppleDetailsText", resourceCulture);
            }
        }
        
        public static string CreateAccountWithGoogleDetailsText {
            get {
                return ResourceManager.GetString("CreateAccountWithGoogleDetailsText", resourceCulture);
            }
        }
        
        public static string CreateAnAccountText {
            get {
                return ResourceManager.GetString("CreateAnAccountText", resourceCulture);
            }
        }
        
        public static string CreateMealPlanText {
            get {
                return ResourceManager.GetString("CreateMealPlanText", resourceCulture);
            }
        }
        
        public static string CredentialsText {
            get {
                return ResourceManager.GetString("CredentialsText", resourceCulture);
            }
        }
        
        public static string CupsPerDayColonText {
            get {
                return ResourceManager.GetString("CupsPerDayColonText", resourceCulture);
            }
        }
        
        public static string CurbsideCheckoutText {
            get {
                return ResourceManager.GetString("CurbsideCheckoutText", resourceCulture);
            }
        }
        
        public static string CurbsideEnableLocationTrackingText {
            get {
                return ResourceManager.GetString("CurbsideEnableLocationTrackingText", resourceCulture);
            }
        }
        
        public static string CurbsideModalArrivedStatusTitle {
            get {
                return ResourceManager.GetString("CurbsideModalArrivedStatusTitle", resourceCulture);
            }
        }
        
        public static string CurbsideModalCallStoreText {
            get {
                return ResourceManager.GetString("CurbsideModalCallStoreText", resourceCulture);
            }
        }
        
        public static string CurbsideModalIamHereStatusTitle {
            get {
                return ResourceManager.GetString("CurbsideModalIamHereStatusTitle", resourceCulture);
            }
        }
        
        public static string CurbsideModalIamHereText {
            get {
                return ResourceManager.GetString("CurbsideModalIamHereText", resourceCulture);
            }
        }
        
        public static string CurbsideModalIamOnMyWayText {
            get {
                return ResourceManager.GetString("CurbsideModalIamOnMyWayText", resourceCulture);
            }
        }
        
        public static string CurbsideModalInProgressStatusDescription {
            get {
                return ResourceManager.GetString("CurbsideModalInProgressStatusDescription", resourceCulture);
            }
        }
        
        public static string CurbsideModalInProgressStatusTitle {
            get {
                return ResourceManager.GetString("CurbsideModalInProgressStatusTitle", resourceCulture);
            }
        }
        
        public static string CurbsideModalNotifyingStoreStatusTitle {
            get {
                return ResourceManager.GetString("CurbsideModalNotifyingStoreStatusTitle", resourceCulture);
            }
        }
        
        public static string CurbsideModalOrderCompleteStatusTitle {
            get {
                return ResourceManager.GetString("CurbsideModalOrderCompleteStatusTitle", resourceCulture);
            }
        }
        
        public static string CurbsideModalReadyForPickupQuaviliaNotEnabledStatusTitle {
            get {
                return ResourceManager.GetString("CurbsideModalReadyForPickupQuaviliaNotEnabledStatusTitle", resourceCulture);
            }
        }
        
        public static string CurbsideModalReadyForPickupStatusTitle {
            get {
                return ResourceManager.GetString("CurbsideModalReadyForPickupStatusTitle", resourceCulture);
            }
        }
        
        public static string CurbsideModalStoreClosedStatusTitle {
            get {
                return ResourceManager.GetString("CurbsideModalStoreClosedStatusTitle", resourceCulture);
            }
        }
        
        public static string CurbsidePickupEligible {
            get {
                return ResourceManager.GetString("CurbsidePickupEligible", resourceCulture);
            }
        }
        
        public static string CurbsidePickupRadioButtonText {
            get {
                return ResourceManager.GetString("CurbsidePickupRadioButtonText", resourceCulture);
            }
        }
        
        public static string CurbsidePickupText {
            get {
                return ResourceManager.GetString("CurbsidePickupText", resourceCulture);
            }
        }
        
        public static string CurbsideStatusPickedText {
            get {
                return ResourceManager.GetString("CurbsideStatusPickedText", resourceCulture);
            }
        }
        
        public static string CurbsideStatusPlacedText {
            get {
                return ResourceManager.GetString("CurbsideStatusPlacedText", resourceCulture);
            }
        }
        
        public static string CurbsideStatusPreparingText {
            get {
                return ResourceManager.GetString("CurbsideStatusPreparingText", resourceCulture);
            }
        }
        
        public static string CurbsideStatusReadyText {
            get {
                return ResourceManager.GetString("CurbsideStatusReadyText", resourceCulture);
            }
        }
        
        public static string CurbsideStoreBusyText {
            get {
                return ResourceManager.GetString("CurbsideStoreBusyText", resourceCulture);
            }
        }
        
        public static string CurrentlyAppliedText {
            get {
                return ResourceManager.GetString("CurrentlyAppliedText", resourceCulture);
            }
        }
        
        public static string CurrentlyCollapsedDoubleTapExpandText {
            get {
                return ResourceManager.GetString("CurrentlyCollapsedDoubleTapExpandText", resourceCulture);
            }
        }
        
        public static string CurrentlyCollapsedText {
            get {
                return ResourceManager.GetString("CurrentlyCollapsedText", resourceCulture);
            }
        }
        
        public static string CurrentlyExpandedText {
            get {
                return ResourceManager.GetString("CurrentlyExpandedText", resourceCulture);
            }
        }
        
        public static string CurrentlySavedText {
            get {
                return ResourceManager.GetString("CurrentlySavedText", resourceCulture);
            }
        }
        
        public static string CustomerNameText {
            get {
                return ResourceManager.GetString("CustomerNameText", resourceCulture);
            }
        }
        
        public static string CustomerReviewsText {
            get {
                return ResourceManager.GetString("CustomerReviewsText", resourceCulture);
            }
        }
        
        public static string CustomerService {
            get {
                return ResourceManager.GetString("CustomerService", resourceCulture);
            }
        }
        
        public static string CustomerServicePhoneNumber {
            get {
                return ResourceManager.GetString("CustomerServicePhoneNumber", resourceCulture);
            }
        }
        
        public static string CustomerServicePhoneNumberAccessibilityText {
            get {
                return ResourceManager.GetString("CustomerServicePhoneNumberAccessibilityText", resourceCulture);
            }
        }
        
        public static string CustomerServiceTimings {
            get {
                return ResourceManager.GetString("CustomerServiceTimings", resourceCulture);
            }
        }
        
        public static string CustomTipText {
            get {
                return ResourceManager.GetString("CustomTipText", resourceCulture);
            }
        }
        
        public static string CustomTipValidationErrorText {
            get {
                return ResourceManager.GetString("CustomTipValidationErrorText", resourceCulture);
            }
        }
        
        public static string CVVHelpText {
            get {
                return ResourceManager.GetString("CVVHelpText", resourceCulture);
            }
        }
        
        public static string CVVHelpTitleText {
            get {
                return ResourceManager.GetString("CVVHelpTitleText", resourceCulture);
            }
        }
        
        public static string CvvIsMandatoryText {
            get {
                return ResourceManager.GetString("CvvIsMandatoryText", resourceCulture);
            }
        }
        
        public static string CVVText {
            get {
                return ResourceManager.GetString("CVVText", resourceCulture);
            }
        }
        
        public static string DateFilterDropdownExpandedText {
            get {
                return ResourceManager.GetString("DateFilterDropdownExpandedText", resourceCulture);
            }
        }
        
        public static string DateFilterDropdownNoValuesSelectedText {
            get {
                return ResourceManager.GetString("DateFilterDropdownNoValuesSelectedText", resourceCulture);
            }
        }
        
        public static string DateFilterDropdownValuesSelectedText {
            get {
                return ResourceManager.GetString("DateFilterDropdownValuesSelectedText", resourceCulture);
            }
        }
        
        public static string DateSelectedAccessibilityText {
            get {
                return ResourceManager.GetString("DateSelectedAccessibilityText", resourceCulture);
            }
        }
        
        public static string DaysAgo {
            get {
                return ResourceManager.GetString("DaysAgo", resourceCulture);
            }
        }
        
        public static string DayText {
            get {
                return ResourceManager.GetString("DayText", resourceCulture);
            }
        }
        
        public static string DecemberText {
            get {
                return ResourceManager.GetString("DecemberText", resourceCulture);
            }
        }
        
        public static string DeclineText {
            get {
                return ResourceManager.GetString("DeclineText", resourceCulture);
            }
        }
        
        public static string DecreasedQuantityAccessibilityText {
            get {
                return ResourceManager.GetString("DecreasedQuantityAccessibilityText", resourceCulture);
            }
        }
        
        public static string DefaultAddressText {
            get {
                return ResourceManager.GetString("DefaultAddressText", resourceCulture);
            }
        }
        
        public static string DefaultErrorMessage {
            get {
                return ResourceManager.GetString("DefaultErrorMessage", resourceCulture);
            }
        }
        
        public static string DefaultErrorTitle {
            get {
                return ResourceManager.GetString("DefaultErrorTitle", resourceCulture);
            }
        }
        
        public static string DefaultPaymentMethodText {
            get {
                return ResourceManager.GetString("DefaultPaymentMethodText", resourceCulture);
            }
        }
        
        public static string DefaultPaymentText {
            get {
                return ResourceManager.GetString("DefaultPaymentText", resourceCulture);
            }
        }
        
        public static string DefaultText {
            get {
                return ResourceManager.GetString("DefaultText", resourceCulture);
            }
        }
        
        public static string DeleteAccountConfirmMessageText {
            get {
                return ResourceManager.GetString("DeleteAccountConfirmMessageText", resourceCulture);
            }
        }
        
        public static string DeleteAddressText {
            get {
                return ResourceManager.GetString("DeleteAddressText", resourceCulture);
            }
        }
        
        public static string DeleteAppAccountDescPara2Text {
            get {
                return ResourceManager.GetString("DeleteAppAccountDescPara2Text", resourceCulture);
            }
        }
        
        public static string DeleteAppAccountDescText {
            get {
                return ResourceManager.GetString("DeleteAppAccountDescText", resourceCulture);
            }
        }
        
        public static string DeleteAppAccountText {
            get {
                return ResourceManager.GetString("DeleteAppAccountText", resourceCulture);
            }
        }
        
        public static string DeleteMessageText {
            get {
                return ResourceManager.GetString("DeleteMessageText", resourceCulture);
            }
        }
        
        public static string DeletePaymentMethodText {
            get {
                return ResourceManager.GetString("DeletePaymentMethodText", resourceCulture);
            }
        }
        
        public static string DeletePetProfileDialogText {
            get {
                return ResourceManager.GetString("DeletePetProfileDialogText", resourceCulture);
            }
        }
        
        public static string DeleteText {
            get {
                return ResourceManager.GetString("DeleteText", resourceCulture);
            }
        }
        
        public static string DeleteThisMessageText {
            get {
                return ResourceManager.GetString("DeleteThisMessageText", resourceCulture);
            }
        }
        
        public static string DeliverToText {
            get {
                return ResourceManager.GetString("DeliverToText", resourceCulture);
            }
        }
        
        public static string DeliveryInstructionsPlaceholderText {
            get {
                return ResourceManager.GetString("DeliveryInstructionsPlaceholderText", resourceCulture);
            }
        }
        
        public static string DeliveryInstructionsText {
            get {
                return ResourceManager.GetString("DeliveryInstructionsText", resourceCulture);
            }
        }
        
        public static string DeliveryLateNotConsistentText {
            get {
                return ResourceManager.GetString("DeliveryLateNotConsistentText", resourceCulture);
            }
        }
        
        public static string DeliveryMethodErrorText {
            get {
                return ResourceManager.GetString("DeliveryMethodErrorText", resourceCulture);
            }
        }
        
        public static string DeliveryScheduleText {
            get {
                return ResourceManager.GetString("DeliveryScheduleText", resourceCulture);
            }
        }
        
        public static string DeliveryText {
            get {
                return ResourceManager.GetString("DeliveryText", resourceCulture);
            }
        }
        
        public static string DescriptionText {
            get {
                return ResourceManager.GetString("DescriptionText", resourceCulture);
            }
        }
        
        public static string DeviceNotSupportedText {
            get {
                return ResourceManager.GetString("DeviceNotSupportedText", resourceCulture);
            }
        }
        
        public static string DidYouMeanText {
            get {
                return ResourceManager.GetString("DidYouMeanText", resourceCulture);
            }
        }
        
        public static string DisabledText {
            get {
                return ResourceManager.GetString("DisabledText", resourceCulture);
            }
        }
        
        public static string DiscontinuedBrandNameText {
            get {
                return ResourceManager.GetString("DiscontinuedBrandNameText", resourceCulture);
            }
        }
        
        public static string DiscontinuedMessageText {
            get {
                return ResourceManager.GetString("DiscontinuedMessageText", resourceCulture);
            }
        }
        
        public static string DiscontinuedProductSKUText {
            get {
                return ResourceManager.GetString("DiscontinuedProductSKUText", resourceCulture);
            }
        }
        
        public static string DiscoverText {
            get {
                return ResourceManager.GetString("DiscoverText", resourceCulture);
            }
        }
        
        public static string DismissDeliveryMethodSelectorText {
            get {
                return ResourceManager.GetString("DismissDeliveryMethodSelectorText", resourceCulture);
            }
        }
        
        public static string DismissedItemText {
            get {
                return ResourceManager.GetString("DismissedItemText", resourceCulture);
            }
        }
        
        public static string DismissedText {
            get {
                return ResourceManager.GetString("DismissedText", resourceCulture);
            }
        }
        
        public static string DismissText {
            get {
                return ResourceManager.GetString("DismissText", resourceCulture);
            }
        }
        
        public static string DoesNotSupportStorePickupText {
            get {
                return ResourceManager.GetString("DoesNotSupportStorePickupText", resourceCulture);
            }
        }
        
        public static string DogBoxImageSource {
            get {
                return ResourceManager.GetString("DogBoxImageSource", resourceCulture);
            }
        }
        
        public static string DogText {
            get {
                return ResourceManager.GetString("DogText", resourceCulture);
            }
        }
        
        public static string DogTrainingText {
            get {
                return ResourceManager.GetString("DogTrainingText", resourceCulture);
            }
        }
        
        public static string DonateText {
            get {
                return ResourceManager.GetString("DonateText", resourceCulture);
            }
        }
        
        public static string DonationAmountSelectedText {
            get {
                return ResourceManager.GetString("DonationAmountSelectedText", resourceCulture);
            }
        }
        
        public static string DonationAmountText {
            get {
                return ResourceManager.GetString("DonationAmountText", resourceCulture);
            }
        }
        
        public static string DonationText {
            get {
                return ResourceManager.GetString("DonationText", resourceCulture);
            }
        }
        
        public static string DonationWithColonText {
            get {
                return ResourceManager.GetString("DonationWithColonText", resourceCulture);
            }
        }
        
        public static string DoneText {
            get {
                return ResourceManager.GetString("DoneText", resourceCulture);
            }
        }
        
        public static string DoorDashSMSLine1Text {
            get {
                return ResourceManager.GetString("DoorDashSMSLine1Text", resourceCulture);
            }
        }
        
        public static string DoorDashSMSLine2Text {
            get {
                return ResourceManager.GetString("DoorDashSMSLine2Text", resourceCulture);
            }
        }
        
        public static string DoorDashSMSLine3Text {
            get {
                return ResourceManager.GetString("DoorDashSMSLine3Text", resourceCulture);
            }
        }
        
        public static string DoubleClickExpandViewMoreOptionsText {
            get {
                return ResourceManager.GetString("DoubleClickExpandViewMoreOptionsText", resourceCulture);
            }
        }
        
        public static string DoubleTapToActivate {
            get {
                return ResourceManager.GetString("DoubleTapToActivate", resourceCulture);
            }
        }
        
        public static string DoubleTapToAddBackToCartText {
            get {
                return ResourceManager.GetString("DoubleTapToAddBackToCartText", resourceCulture);
            }
        }
        
        public static string DoubleTapToChangeText {
            get {
                return ResourceManager.GetString("DoubleTapToChangeText", resourceCulture);
            }
        }
        
        public static string DoubleTapToCheckAccessibility {
            get {
                return ResourceManager.GetString("DoubleTapToCheckAccessibility", resourceCulture);
            }
        }
        
        public static string DoubleTapToCollapseText {
            get {
                return ResourceManager.GetString("DoubleTapToCollapseText", resourceCulture);
            }
        }
        
        public static string DoubleTapToEditAccessibilityText {
            get {
                return ResourceManager.GetString("DoubleTapToEditAccessibilityText", resourceCulture);
            }
        }
        
        public static string DoubleTapToExpandText {
            get {
                return ResourceManager.GetString("DoubleTapToExpandText", resourceCulture);
            }
        }
        
        public static string DoubleTapToKeepSelectedText {
            get {
                return ResourceManager.GetString("DoubleTapToKeepSelectedText", resourceCulture);
            }
        }
        
        public static string DoubleTapToSelectDateAccessibilityText {
            get {
                return ResourceManager.GetString("DoubleTapToSelectDateAccessibilityText", resourceCulture);
            }
        }
        
        public static string DoubleTapToSelectText {
            get {
                return ResourceManager.GetString("DoubleTapToSelectText", resourceCulture);
            }
        }
        
        public static string DoubleTapToToggleText {
            get {
                return ResourceManager.GetString("DoubleTapToToggleText", resourceCulture);
            }
        }
        
        public static string DoubleTapToUncheckAccessibility {
            get {
                return ResourceManager.GetString("DoubleTapToUncheckAccessibility", resourceCulture);
            }
        }
        
        public static string DropdownDoubleTapToActivateAccessibilityText {
            get {
                return ResourceManager.GetString("DropdownDoubleTapToActivateAccessibilityText", resourceCulture);
            }
        }
        
        public static string DropDownDoubleTapToExpandText {
            get {
                return ResourceManager.GetString("DropDownDoubleTapToExpandText", resourceCulture);
            }
        }
        
        public static string DropDownText {
            get {
                return ResourceManager.GetString("DropDownText", resourceCulture);
            }
        }
        
        public static string EditAddressText {
            get {
                return ResourceManager.GetString("EditAddressText", resourceCulture);
            }
        }
        
        public static string EditDisplayText {
            get {
                return ResourceManager.GetString("EditDisplayText", resourceCulture);
            }
        }
        
        public static string EditPersonalizationText {
            get {
                return ResourceManager.GetString("EditPersonalizationText", resourceCulture);
            }
        }
        
        public static string EditPetProfileText {
            get {
                return ResourceManager.GetString("EditPetProfileText", resourceCulture);
            }
        }
        
        public static string EditPetVetClinicInfoText {
            get {
                return ResourceManager.GetString("EditPetVetClinicInfoText", resourceCulture);
            }
        }
        
        public static string EditPetWeightText {
            get {
                return ResourceManager.GetString("EditPetWeightText", resourceCulture);
            }
        }
        
        public static string EditProfileText {
            get {
                return ResourceManager.GetString("EditProfileText", resourceCulture);
            }
        }
        
        public static string EmailAccessibilityText {
            get {
                return ResourceManager.GetString("EmailAccessibilityText", resourceCulture);
            }
        }
        
        public static string EmailAllCapsText {
            get {
                return ResourceManager.GetString("EmailAllCapsText", resourceCulture);
            }
        }
        
        public static string EmailAstrixText {
            get {
                return ResourceManager.GetString("EmailAstrixText", resourceCulture);
            }
        }
        
        public static string EmailEntryValidationFailureAccessibilityText {
            get {
                return ResourceManager.GetString("EmailEntryValidationFailureAccessibilityText", resourceCulture);
            }
        }
        
        public static string EmailEntryValidationFailureText {
            get {
                return ResourceManager.GetString("EmailEntryValidationFailureText", resourceCulture);
            }
        }
        
        public static string EmailPlaceHolderText {
            get {
                return ResourceManager.GetString("EmailPlaceHolderText", resourceCulture);
            }
        }
        
        public static string EmailPromptAccessibilityText {
            get {
                return ResourceManager.GetString("EmailPromptAccessibilityText", resourceCulture);
            }
        }
        
        public static string EmailPromptText {
            get {
                return ResourceManager.GetString("EmailPromptText", resourceCulture);
            }
        }
        
        public static string EmailStringText {
            get {
                return ResourceManager.GetString("EmailStringText", resourceCulture);
            }
        }
        
        public static string EmailSubscriptionChangesText {
            get {
                return ResourceManager.GetString("EmailSubscriptionChangesText", resourceCulture);
            }
        }
        
        public static string EmailSubscriptionsText {
            get {
                return ResourceManager.GetString("EmailSubscriptionsText", resourceCulture);
            }
        }
        
        public static string EmailText {
            get {
                return ResourceManager.GetString("EmailText", resourceCulture);
            }
        }
        
        public static string EmailUsText {
            get {
                return ResourceManager.GetString("EmailUsText", resourceCulture);
            }
        }
        
        public static string EmployeeIdAccessibilityText {
            get {
                return ResourceManager.GetString("EmployeeIdAccessibilityText", resourceCulture);
            }
        }
        
        public static string EmployeeIdEntryValidationFailureText {
            get {
                return ResourceManager.GetString("EmployeeIdEntryValidationFailureText", resourceCulture);
            }
        }
        
        public static string EmployeeIdText {
            get {
                return ResourceManager.GetString("EmployeeIdText", resourceCulture);
            }
        }
        
        public static string EmptyVetListDescriptionText {
            get {
                return ResourceManager.GetString("EmptyVetListDescriptionText", resourceCulture);
            }
        }
        
        public static string EmptyViewAddCardText {
            get {
                return ResourceManager.GetString("EmptyViewAddCardText", resourceCulture);
            }
        }
        
        public static string EnableThisFeatureInSettingsText {
            get {
                return ResourceManager.GetString("EnableThisFeatureInSettingsText", resourceCulture);
            }
        }
        
        public static string EndsInText {
            get {
                return ResourceManager.GetString("EndsInText", resourceCulture);
            }
        }
        
        public static string EnterBarcodeText {
            get {
                return ResourceManager.GetString("EnterBarcodeText", resourceCulture);
            }
        }
        
        public static string EnterEmployeeIdAndPasswordText {
            get {
                return ResourceManager.GetString("EnterEmployeeIdAndPasswordText", resourceCulture);
            }
        }
        
        public static string EnterExistingPalsRewardsText {
            get {
                return ResourceManager.GetString("EnterExistingPalsRewardsText", resourceCulture);
            }
        }
        
        public static string EnterLocationText {
            get {
                return ResourceManager.GetString("EnterLocationText", resourceCulture);
            }
        }
        
        public static string EnterPetNamePlaceholderText {
            get {
                return ResourceManager.GetString("EnterPetNamePlaceholderText", resourceCulture);
            }
        }
        
        public static string EnterPetWeightText {
            get {
                return ResourceManager.GetString("EnterPetWeightText", resourceCulture);
            }
        }
        
        public static string EnterRequiredFieldsErrorText {
            get {
                return ResourceManager.GetString("EnterRequiredFieldsErrorText", resourceCulture);
            }
        }
        
        public static string EnterTipInDollarsText {
            get {
                return ResourceManager.GetString("EnterTipInDollarsText", resourceCulture);
            }
        }
        
        public static string EnterTipText {
            get {
                return ResourceManager.GetString("EnterTipText", resourceCulture);
            }
        }
        
        public static string EnterZipCodeText {
            get {
                return ResourceManager.GetString("EnterZipCodeText", resourceCulture);
            }
        }
        
        public static string EntryAccessibilityHintText {
            get {
                return ResourceManager.GetString("EntryAccessibilityHintText", resourceCulture);
            }
        }
        
        public static string EntryCurrentValueText {
            get {
                return ResourceManager.GetString("EntryCurrentValueText", resourceCulture);
            }
        }
        
        public static string ErrorMaxFileSizeText {
            get {
                return ResourceManager.GetString("ErrorMaxFileSizeText", resourceCulture);
            }
        }
        
        public static string ErrorText {
            get {
                return ResourceManager.GetString("ErrorText", resourceCulture);
            }
        }
        
        public static string EstimatedShippingColonText {
            get {
                return ResourceManager.GetString("EstimatedShippingColonText", resourceCulture);
            }
        }
        
        public static string EstimatedShippingInfoText {
            get {
                return ResourceManager.GetString("EstimatedShippingInfoText", resourceCulture);
            }
        }
        
        public static string EstimatedTotalTodayHeaderText {
            get {
                return ResourceManager.GetString("EstimatedTotalTodayHeaderText", resourceCulture);
            }
        }
        
        public static string ExpandedAnnounceText {
            get {
                return ResourceManager.GetString("ExpandedAnnounceText", resourceCulture);
            }
        }
        
        public static string ExpirationDateInvalidText {
            get {
                return ResourceManager.GetString("ExpirationDateInvalidText", resourceCulture);
            }
        }
        
        public static string ExpirationDateText {
            get {
                return ResourceManager.GetString("ExpirationDateText", resourceCulture);
            }
        }
        
        public static string ExpirationWithColonShortText {
            get {
                return ResourceManager.GetString("ExpirationWithColonShortText", resourceCulture);
            }
        }
        
        public static string ExpiresFieldText {
            get {
                return ResourceManager.GetString("ExpiresFieldText", resourceCulture);
            }
        }
        
        public static string ExpiresIsMandatoryText {
            get {
                return ResourceManager.GetString("ExpiresIsMandatoryText", resourceCulture);
            }
        }
        
        public static string ExpiresOn {
            get {
                return ResourceManager.GetString("ExpiresOn", resourceCulture);
            }
        }
        
        public static string ExpiresText {
            get {
                return ResourceManager.GetString("ExpiresText", resourceCulture);
            }
        }
        
        public static string ExpiryDatePickerExpandedText {
            get {
                return ResourceManager.GetString("ExpiryDatePickerExpandedText", resourceCulture);
            }
        }
        
        public static string ExpiryDateSelectionDropdownText {
            get {
                return ResourceManager.GetString("ExpiryDateSelectionDropdownText", resourceCulture);
            }
        }
        
        public static string FAQAccessibilityText {
            get {
                return ResourceManager.GetString("FAQAccessibilityText", resourceCulture);
            }
        }
        
        public static string FAQText {
            get {
                return ResourceManager.GetString("FAQText", resourceCulture);
            }
        }
        
        public static string FastestOptionText {
            get {
                return ResourceManager.GetString("FastestOptionText", resourceCulture);
            }
        }
        
        public static string FebruaryText {
            get {
                return ResourceManager.GetString("FebruaryText", resourceCulture);
            }
        }
        
        public static string FeedingInstructionsColonText {
            get {
                return ResourceManager.GetString("FeedingInstructionsColonText", resourceCulture);
            }
        }
        
        public static string FemaleText {
            get {
                return ResourceManager.GetString("FemaleText", resourceCulture);
            }
        }
        
        public static string FilePickerPopupChooseFileAccessibilityText {
            get {
                return ResourceManager.GetString("FilePickerPopupChooseFileAccessibilityText", resourceCulture);
            }
        }
        
        public static string FilePickerPopupPhotoLibraryAccessibilityText {
            get {
                return ResourceManager.GetString("FilePickerPopupPhotoLibraryAccessibilityText", resourceCulture);
            }
        }
        
        public static string FilePickerPopupTakePhotoAccessibilityText {
            get {
                return ResourceManager.GetString("FilePickerPopupTakePhotoAccessibilityText", resourceCulture);
            }
        }
        
        public static string FilterByText {
            get {
                return ResourceManager.GetString("FilterByText", resourceCulture);
            }
        }
        
        public static string FilterForInStorePickupText {
            get {
                return ResourceManager.GetString("FilterForInStorePickupText", resourceCulture);
            }
        }
        
        public static string FilterForSameDayDeliveryOnlyCheckBoxText {
            get {
                return ResourceManager.GetString("FilterForSameDayDeliveryOnlyCheckBoxText", resourceCulture);
            }
        }
        
        public static string FilterPurchasesText {
            get {
                return ResourceManager.GetString("FilterPurchasesText", resourceCulture);
            }
        }
        
        public static string FilterResultText {
            get {
                return ResourceManager.GetString("FilterResultText", resourceCulture);
            }
        }
        
        public static string Filters {
            get {
                return ResourceManager.GetString("Filters", resourceCulture);
            }
        }
        
        public static string FilterText {
            get {
                return ResourceManager.GetString("FilterText", resourceCulture);
            }
        }
        
        public static string FinancingDurationText {
            get {
                return ResourceManager.GetString("FinancingDurationText", resourceCulture);
            }
        }
        
        public static string FinancingText {
            get {
                return ResourceManager.GetString("FinancingText", resourceCulture);
            }
        }
        
        public static string FindAStoreNearYouText {
            get {
                return ResourceManager.GetString("FindAStoreNearYouText", resourceCulture);
            }
        }
        
        public static string FindAStoreText {
            get {
                return ResourceManager.GetString("FindAStoreText", resourceCulture);
            }
        }
        
        public static string FindOutWhyText {
            get {
                return ResourceManager.GetString("FindOutWhyText", resourceCulture);
            }
        }
        
        public static string FindProductsFasterText {
            get {
                return ResourceManager.GetString("FindProductsFasterText", resourceCulture);
            }
        }
        
        public static string FindStoreNearYouDoubleTapToOpenText {
            get {
                return ResourceManager.GetString("FindStoreNearYouDoubleTapToOpenText", resourceCulture);
            }
        }
        
        public static string FindStoresNearYouText {
            get {
                return ResourceManager.GetString("FindStoresNearYouText", resourceCulture);
            }
        }
        
        public static string FirstNameAccessibilityText {
            get {
                return ResourceManager.GetString("FirstNameAccessibilityText", resourceCulture);
            }
        }
        
        public static string FirstNameAstrixText {
            get {
                return ResourceManager.GetString("FirstNameAstrixText", resourceCulture);
            }
        }
        
        public static string FirstNameEntryValidationFailureText {
            get {
                return ResourceManager.GetString("FirstNameEntryValidationFailureText", resourceCulture);
            }
        }
        
        public static string FirstNameInvalidMissingText {
            get {
                return ResourceManager.GetString("FirstNameInvalidMissingText", resourceCulture);
            }
        }
        
        public static string FirstNameText {
            get {
                return ResourceManager.GetString("FirstNameText", resourceCulture);
            }
        }
        
        public static string FlashNotSupportedText {
            get {
                return ResourceManager.GetString("FlashNotSupportedText", resourceCulture);
            }
        }
        
        public static string FlashNotWorkingText {
            get {
                return ResourceManager.GetString("FlashNotWorkingText", resourceCulture);
            }
        }
    }
}
