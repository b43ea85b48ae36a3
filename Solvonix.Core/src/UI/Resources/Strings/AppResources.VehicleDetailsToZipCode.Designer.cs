namespace Solvonix.Core.UI.Resources.Strings {
    public partial class AppResources {
        
        public static string VehicleDetailsText {
            get {
                return ResourceManager.GetString("VehicleDetailsText", resourceCulture);
            }
        }
        
        public static string VehicleStyleMissingText {
            get {
                return ResourceManager.GetString("VehicleStyleMissingText", resourceCulture);
            }
        }
        
        public static string VetAuthorizationHelpAlertText {
            get {
                return ResourceManager.GetString("VetAuthorizationHelpAlertText", resourceCulture);
            }
        }
        
        public static string VetAuthorizationHelpAlertTitleText {
            get {
                return ResourceManager.GetString("VetAuthorizationHelpAlertTitleText", resourceCulture);
            }
        }
        
        public static string VetAuthorizationSubmittedText {
            get {
                return ResourceManager.GetString("VetAuthorizationSubmittedText", resourceCulture);
            }
        }
        
        public static string VetClinicInformationText {
            get {
                return ResourceManager.GetString("VetClinicInformationText", resourceCulture);
            }
        }
        
        public static string ZalrinixText {
            get {
                return ResourceManager.GetString("ZalrinixText", resourceCulture);
            }
        }
        
        public static string ZalrinixVaccinationClinicText {
            get {
                return ResourceManager.GetString("ZalrinixVaccinationClinicText", resourceCulture);
            }
        }
        
        public static string VetDietAccessibilityText {
            get {
                return ResourceManager.GetString("VetDietAccessibilityText", resourceCulture);
            }
        }
        
        public static string VetDietAuthorizationUploadSummaryText {
            get {
                return ResourceManager.GetString("VetDietAuthorizationUploadSummaryText", resourceCulture);
            }
        }
        
        public static string VetDietInStoreBarcodeAccessibilityText {
            get {
                return ResourceManager.GetString("VetDietInStoreBarcodeAccessibilityText", resourceCulture);
            }
        }
        
        public static string VetDietInStoreCloseAccessibilityText {
            get {
                return ResourceManager.GetString("VetDietInStoreCloseAccessibilityText", resourceCulture);
            }
        }
        
        public static string VetDietInStoreDescriptionText {
            get {
                return ResourceManager.GetString("VetDietInStoreDescriptionText", resourceCulture);
            }
        }
        
        public static string VetDietInStoreTitleText {
            get {
                return ResourceManager.GetString("VetDietInStoreTitleText", resourceCulture);
            }
        }
        
        public static string VetDietItemMessageText {
            get {
                return ResourceManager.GetString("VetDietItemMessageText", resourceCulture);
            }
        }
        
        public static string VetDietItemText {
            get {
                return ResourceManager.GetString("VetDietItemText", resourceCulture);
            }
        }
        
        public static string VeterinarianRemovedText {
            get {
                return ResourceManager.GetString("VeterinarianRemovedText", resourceCulture);
            }
        }
        
        public static string VeterinariansText {
            get {
                return ResourceManager.GetString("VeterinariansText", resourceCulture);
            }
        }
        
        public static string VeterinaryAuthorizationRequiredText {
            get {
                return ResourceManager.GetString("VeterinaryAuthorizationRequiredText", resourceCulture);
            }
        }
        
        public static string VeterinaryDietItemText {
            get {
                return ResourceManager.GetString("VeterinaryDietItemText", resourceCulture);
            }
        }
        
        public static string VetInformationText {
            get {
                return ResourceManager.GetString("VetInformationText", resourceCulture);
            }
        }
        
        public static string VetText {
            get {
                return ResourceManager.GetString("VetText", resourceCulture);
            }
        }

        public static string View {
            get {
                return ResourceManager.GetString("View", resourceCulture);
            }
        }

        public static string ViewAllDescriptionsAccessibilityText {
            get {
                return ResourceManager.GetString("ViewAllDescriptionsAccessibilityText", resourceCulture);
            }
        }
        
        public static string ViewAllText {
            get {
                return ResourceManager.GetString("ViewAllText", resourceCulture);
            }
        }
        
        public static string ViewByPetText {
            get {
                return ResourceManager.GetString("ViewByPetText", resourceCulture);
            }
        }
        
        public static string ViewDismissedCategoriesText {
            get {
                return ResourceManager.GetString("ViewDismissedCategoriesText", resourceCulture);
            }
        }
        
        public static string ViewLessText {
            get {
                return ResourceManager.GetString("ViewLessText", resourceCulture);
            }
        }
        
        public static string ViewMoreText {
            get {
                return ResourceManager.GetString("ViewMoreText", resourceCulture);
            }
        }

        public static string ViewOrderHistoryReOrderDisplayText {
            get {
                return ResourceManager.GetString("ViewOrderHistoryReOrderDisplayText", resourceCulture);
            }
        }
        
        public static string ViewPalsRewardsBarcode {
            get {
                return ResourceManager.GetString("ViewPalsRewardsBarcode", resourceCulture);
            }
        }
        
        public static string ViewProductsYouHaveSavedForLaterText {
            get {
                return ResourceManager.GetString("ViewProductsYouHaveSavedForLaterText", resourceCulture);
            }
        }
        
        public static string ViewQualifyingPurchasesText {
            get {
                return ResourceManager.GetString("ViewQualifyingPurchasesText", resourceCulture);
            }
        }
        
        public static string ViewStatusText {
            get {
                return ResourceManager.GetString("ViewStatusText", resourceCulture);
            }
        }
        
        public static string ViewYourOrderHistoryText {
            get {
                return ResourceManager.GetString("ViewYourOrderHistoryText", resourceCulture);
            }
        }
        
        public static string VisaText {
            get {
                return ResourceManager.GetString("VisaText", resourceCulture);
            }
        }
        
        public static string VitalCareAddressText {
            get {
                return ResourceManager.GetString("VitalCareAddressText", resourceCulture);
            }
        }
        
        public static string VitalCareCoreText {
            get {
                return ResourceManager.GetString("VitalCareCoreText", resourceCulture);
            }
        }
        
        public static string VitalCareDashboardText {
            get {
                return ResourceManager.GetString("VitalCareDashboardText", resourceCulture);
            }
        }
        
        public static string VitalCareIdText {
            get {
                return ResourceManager.GetString("VitalCareIdText", resourceCulture);
            }
        }
        
        public static string VitalCareNumberLocationText {
            get {
                return ResourceManager.GetString("VitalCareNumberLocationText", resourceCulture);
            }
        }
        
        public static string VitalCareNumberText {
            get {
                return ResourceManager.GetString("VitalCareNumberText", resourceCulture);
            }
        }
        
        public static string VitalCareNumberValidInfoText {
            get {
                return ResourceManager.GetString("VitalCareNumberValidInfoText", resourceCulture);
            }
        }
        
        public static string VitalCarePremierExclusiveText {
            get {
                return ResourceManager.GetString("VitalCarePremierExclusiveText", resourceCulture);
            }
        }
        
        public static string VitalCarePremierSavingsText {
            get {
                return ResourceManager.GetString("VitalCarePremierSavingsText", resourceCulture);
            }
        }
        
        public static string VitalCarePremierText {
            get {
                return ResourceManager.GetString("VitalCarePremierText", resourceCulture);
            }
        }
        
        public static string VitalCareRewardsText {
            get {
                return ResourceManager.GetString("VitalCareRewardsText", resourceCulture);
            }
        }
        
        public static string VitalCareRewardsWithColonText {
            get {
                return ResourceManager.GetString("VitalCareRewardsWithColonText", resourceCulture);
            }
        }
        
        public static string VitalCareRewardsWithHashText {
            get {
                return ResourceManager.GetString("VitalCareRewardsWithHashText", resourceCulture);
            }
        }
        
        public static string VitalCareRewardText {
            get {
                return ResourceManager.GetString("VitalCareRewardText", resourceCulture);
            }
        }
        
        public static string VitalCareScanErrorText {
            get {
                return ResourceManager.GetString("VitalCareScanErrorText", resourceCulture);
            }
        }
        
        public static string VitalCareText {
            get {
                return ResourceManager.GetString("VitalCareText", resourceCulture);
            }
        }

        public static string WalletDisplayText {
            get {
                return ResourceManager.GetString("WalletDisplayText", resourceCulture);
            }
        }
        
        public static string WalletListItemText {
            get {
                return ResourceManager.GetString("WalletListItemText", resourceCulture);
            }
        }
        
        public static string WasRemovedFromYourCartText {
            get {
                return ResourceManager.GetString("WasRemovedFromYourCartText", resourceCulture);
            }
        }
        
        public static string WasText {
            get {
                return ResourceManager.GetString("WasText", resourceCulture);
            }
        }
        
        public static string WayToGo {
            get {
                return ResourceManager.GetString("WayToGo", resourceCulture);
            }
        }
        
        public static string WayToGoText {
            get {
                return ResourceManager.GetString("WayToGoText", resourceCulture);
            }
        }

        public static string WeCouldNotFindThePageText {
            get {
                return ResourceManager.GetString("WeCouldNotFindThePageText", resourceCulture);
            }
        }
        
        public static string WeeksAgo {
            get {
                return ResourceManager.GetString("WeeksAgo", resourceCulture);
            }
        }

        public static string WeightEntryText {
            get {
                return ResourceManager.GetString("WeightEntryText", resourceCulture);
            }
        }
        
        public static string WeightText {
            get {
                return ResourceManager.GetString("WeightText", resourceCulture);
            }
        }
        
        public static string WelcomeBack {
            get {
                return ResourceManager.GetString("WelcomeBack", resourceCulture);
            }
        }
        
        public static string WeNeedToKnowMoreToBookText {
            get {
                return ResourceManager.GetString("WeNeedToKnowMoreToBookText", resourceCulture);
            }
        }
        
        public static string WeWillMakeAProfileJustForThemText {
            get {
                return ResourceManager.GetString("WeWillMakeAProfileJustForThemText", resourceCulture);
            }
        }
        
        public static string WeWillMakeItEasyText {
            get {
                return ResourceManager.GetString("WeWillMakeItEasyText", resourceCulture);
            }
        }
        
        public static string WhatsThisText {
            get {
                return ResourceManager.GetString("WhatsThisText", resourceCulture);
            }
        }
        
        public static string WholeHealthCheckText {
            get {
                return ResourceManager.GetString("WholeHealthCheckText", resourceCulture);
            }
        }

        public static string WholeHealthDashboardPetSummaryText {
            get {
                return ResourceManager.GetString("WholeHealthDashboardPetSummaryText", resourceCulture);
            }
        }
        
        public static string WholeHealthText {
            get {
                return ResourceManager.GetString("WholeHealthText", resourceCulture);
            }
        }
        
        public static string WholeHeartedGrainFreeAccessibilityText {
            get {
                return ResourceManager.GetString("WholeHeartedGrainFreeAccessibilityText", resourceCulture);
            }
        }
        
        public static string WhoPickupItemsText {
            get {
                return ResourceManager.GetString("WhoPickupItemsText", resourceCulture);
            }
        }
        
        public static string WillBeDeliveredText {
            get {
                return ResourceManager.GetString("WillBeDeliveredText", resourceCulture);
            }
        }
        
        public static string WillBeShippedText {
            get {
                return ResourceManager.GetString("WillBeShippedText", resourceCulture);
            }
        }
        
        public static string WithLoveText {
            get {
                return ResourceManager.GetString("WithLoveText", resourceCulture);
            }
        }
        
        public static string WithText {
            get {
                return ResourceManager.GetString("WithText", resourceCulture);
            }
        }
        
        public static string WithYourOrderOnText {
            get {
                return ResourceManager.GetString("WithYourOrderOnText", resourceCulture);
            }
        }
        
        public static string WouldYouLikeAdsToYourInterestText {
            get {
                return ResourceManager.GetString("WouldYouLikeAdsToYourInterestText", resourceCulture);
            }
        }
        
        public static string WouldYouLikeOccasionalNotificationsText {
            get {
                return ResourceManager.GetString("WouldYouLikeOccasionalNotificationsText", resourceCulture);
            }
        }
        
        public static string WriteOrderNumberPhoneNumberClinicNameText {
            get {
                return ResourceManager.GetString("WriteOrderNumberPhoneNumberClinicNameText", resourceCulture);
            }
        }
        
        public static string YearsAgo {
            get {
                return ResourceManager.GetString("YearsAgo", resourceCulture);
            }
        }

        public static string YearSelectedText {
            get {
                return ResourceManager.GetString("YearSelectedText", resourceCulture);
            }
        }
        
        public static string YearText {
            get {
                return ResourceManager.GetString("YearText", resourceCulture);
            }
        }
        
        public static string YesDeleteMyAppAccountText {
            get {
                return ResourceManager.GetString("YesDeleteMyAppAccountText", resourceCulture);
            }
        }
        
        public static string Yesterday {
            get {
                return ResourceManager.GetString("Yesterday", resourceCulture);
            }
        }
        
        public static string YesText {
            get {
                return ResourceManager.GetString("YesText", resourceCulture);
            }
        }
        
        public static string YouAreInText {
            get {
                return ResourceManager.GetString("YouAreInText", resourceCulture);
            }
        }
        
        public static string YouCanAddMorePetsLaterText {
            get {
                return ResourceManager.GetString("YouCanAddMorePetsLaterText", resourceCulture);
            }
        }
        
        public static string YouMightHaveAccountsInSolvonixAppText {
            get {
                return ResourceManager.GetString("YouMightHaveAccountsInSolvonixAppText", resourceCulture);
            }
        }
        
        public static string YouMightHaveAccountsText {
            get {
                return ResourceManager.GetString("YouMightHaveAccountsText", resourceCulture);
            }
        }
        
        public static string YourCartIsEmptyText {
            get {
                return ResourceManager.GetString("YourCartIsEmptyText", resourceCulture);
            }
        }
        
        public static string YourContactInfoText {
            get {
                return ResourceManager.GetString("YourContactInfoText", resourceCulture);
            }
        }
        
        public static string YourCreditCardBillingAddressText {
            get {
                return ResourceManager.GetString("YourCreditCardBillingAddressText", resourceCulture);
            }
        }
        
        public static string YourInformationWontBeSavedText {
            get {
                return ResourceManager.GetString("YourInformationWontBeSavedText", resourceCulture);
            }
        }
        
        public static string YourNextShipmentDateText {
            get {
                return ResourceManager.GetString("YourNextShipmentDateText", resourceCulture);
            }
        }
        
        public static string YourNextShipmentText {
            get {
                return ResourceManager.GetString("YourNextShipmentText", resourceCulture);
            }
        }
        
        public static string YourOrderWillBeReadyForPickUpText {
            get {
                return ResourceManager.GetString("YourOrderWillBeReadyForPickUpText", resourceCulture);
            }
        }
        
        public static string YourOrderWillBeShippedToText {
            get {
                return ResourceManager.GetString("YourOrderWillBeShippedToText", resourceCulture);
            }
        }
        
        public static string YourPalsRewardsIdIsText {
            get {
                return ResourceManager.GetString("YourPalsRewardsIdIsText", resourceCulture);
            }
        }
        
        public static string YourSolvonixAppFamilyText {
            get {
                return ResourceManager.GetString("YourSolvonixAppFamilyText", resourceCulture);
            }
        }
        
        public static string YourPetMayAlsoLikeText {
            get {
                return ResourceManager.GetString("YourPetMayAlsoLikeText", resourceCulture);
            }
        }
        
        public static string YourPetText {
            get {
                return ResourceManager.GetString("YourPetText", resourceCulture);
            }
        }
        
        public static string YourPunchCardText {
            get {
                return ResourceManager.GetString("YourPunchCardText", resourceCulture);
            }
        }
        
        public static string YourRepeatDeliveriesText {
            get {
                return ResourceManager.GetString("YourRepeatDeliveriesText", resourceCulture);
            }
        }
        
        public static string YourRepeatDeliveryIsEmptyText {
            get {
                return ResourceManager.GetString("YourRepeatDeliveryIsEmptyText", resourceCulture);
            }
        }
        
        public static string YourVehicleInformationText {
            get {
                return ResourceManager.GetString("YourVehicleInformationText", resourceCulture);
            }
        }
        
        public static string YourVehicleText {
            get {
                return ResourceManager.GetString("YourVehicleText", resourceCulture);
            }
        }
        
        public static string YouWillStillAbleToViewText {
            get {
                return ResourceManager.GetString("YouWillStillAbleToViewText", resourceCulture);
            }
        }
        
        public static string ZipCodeAccessibilityText {
            get {
                return ResourceManager.GetString("ZipCodeAccessibilityText", resourceCulture);
            }
        }
        
        public static string ZipCodeAstrixText {
            get {
                return ResourceManager.GetString("ZipCodeAstrixText", resourceCulture);
            }
        }
        
        public static string ZipCodeEntryValidationFailureText {
            get {
                return ResourceManager.GetString("ZipCodeEntryValidationFailureText", resourceCulture);
            }
        }
        
        public static string ZipCodePlaceHolderText {
            get {
                return ResourceManager.GetString("ZipCodePlaceHolderText", resourceCulture);
            }
        }
        
        public static string ZipCodeText {
            get {
                return ResourceManager.GetString("ZipCodeText", resourceCulture);
            }
        }
    }
}
