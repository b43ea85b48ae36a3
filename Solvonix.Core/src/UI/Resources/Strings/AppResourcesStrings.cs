namespace Solvonix.Core.UI.Resources.Strings {
    /// <summary>
    /// Strings read by this version that none of the AppResources designer parts declares; each is
    /// looked up by its own name, like the designer entries.
    /// </summary>
    public partial class AppResources {
        
        /// <summary>
        /// Looked up on every read with no caching here, so a culture change shows on the next
        /// read. When resourceCulture is null, ResourceManager uses the current UI culture.
        /// </summary>
        public static string AccountSettingsText {
            get {
                return ResourceManager.GetString("AccountSettingsText", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is a string literal, not nameof, so renaming this property leaves the key
        /// unchanged. Renaming the resource entry alone makes GetString return null.
        /// </summary>
        public static string ActionNeededText {
            get {
                return ResourceManager.GetString("ActionNeededText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate entry from ActionNeededText; the two keys resolve independently, so one can
        /// resolve while the other returns null.
        /// </summary>
        public static string ActionRequiredText {
            get {
                return ResourceManager.GetString("ActionRequiredText", resourceCulture);
            }
        }
        
        public static string AddAnAddressText {
            get {
                return ResourceManager.GetString("AddAnAddressText", resourceCulture);
            }
        }
        
        public static string AddItBackText {
            get {
                return ResourceManager.GetString("AddItBackText", resourceCulture);
            }
        }
        
        public static string AddNewShippingAddressText {
            get {
                return ResourceManager.GetString("AddNewShippingAddressText", resourceCulture);
            }
        }
        
        public static string AddOnsText {
            get {
                return ResourceManager.GetString("AddOnsText", resourceCulture);
            }
        }
        
        /// <summary>
        /// GetString falls back through parent cultures to the neutral resources and returns null
        /// only when none of them holds the key.
        /// </summary>
        public static string AddPetText {
            get {
                return ResourceManager.GetString("AddPetText", resourceCulture);
            }
        }
        
        public static string AddText {
            get {
                return ResourceManager.GetString("AddText", resourceCulture);
            }
        }
        
        public static string AddToText {
            get {
                return ResourceManager.GetString("AddToText", resourceCulture);
            }
        }
        
        public static string AdditionalInformationText {
            get {
                return ResourceManager.GetString("AdditionalInformationText", resourceCulture);
            }
        }
        
        public static string AddressBookDisplayText {
            get {
                return ResourceManager.GetString("AddressBookDisplayText", resourceCulture);
            }
        }
        
        public static string AllergiesText {
            get {
                return ResourceManager.GetString("AllergiesText", resourceCulture);
            }
        }
        
        /// <summary>
        /// A one-word key; ResourceManager matches keys case-sensitively unless IgnoreCase is set,
        /// so "and" would not find this entry.
        /// </summary>
        public static string And {
            get {
                return ResourceManager.GetString("And", resourceCulture);
            }
        }
        
        public static string AppInformation {
            get {
                return ResourceManager.GetString("AppInformation", resourceCulture);
            }
        }
        
        public static string AppliedText {
            get {
                return ResourceManager.GetString("AppliedText", resourceCulture);
            }
        }
        
        public static string ApplyPromoCodeToCartText {
            get {
                return ResourceManager.GetString("ApplyPromoCodeToCartText", resourceCulture);
            }
        }
        
        public static string ApplyText {
            get {
                return ResourceManager.GetString("ApplyText", resourceCulture);
            }
        }
        
        /// <summary>
        /// If no resource set can be found at all, GetString throws
        /// MissingManifestResourceException instead of returning null.
        /// </summary>
        public static string AquaticsDepartment {
            get {
                return ResourceManager.GetString("AquaticsDepartment", resourceCulture);
            }
        }
        
        public static string BackText {
            get {
                return ResourceManager.GetString("BackText", resourceCulture);
            }
        }
        
        public static string BagsAwayFromAFreeBagOfFoodText {
            get {
                return ResourceManager.GetString("BagsAwayFromAFreeBagOfFoodText", resourceCulture);
            }
        }
        
        public static string BarcodeEntryFailureText {
            get {
                return ResourceManager.GetString("BarcodeEntryFailureText", resourceCulture);
            }
        }
        
        public static string BarcodeFormatText {
            get {
                return ResourceManager.GetString("BarcodeFormatText", resourceCulture);
            }
        }
        
        public static string BarcodeNumberText {
            get {
                return ResourceManager.GetString("BarcodeNumberText", resourceCulture);
            }
        }
        
        public static string BarcodePlaceHolderAccessibilityText {
            get {
                return ResourceManager.GetString("BarcodePlaceHolderAccessibilityText", resourceCulture);
            }
        }
        
        public static string BarcodePromptAccessibilityText {
            get {
                return ResourceManager.GetString("BarcodePromptAccessibilityText", resourceCulture);
            }
        }
        
        public static string BillingPricingIssuesText {
            get {
                return ResourceManager.GetString("BillingPricingIssuesText", resourceCulture);
            }
        }
        
        public static string BirthdayText {
            get {
                return ResourceManager.GetString("BirthdayText", resourceCulture);
            }
        }
        
        public static string BookAGroomingAppointmentText {
            get {
                return ResourceManager.GetString("BookAGroomingAppointmentText", resourceCulture);
            }
        }
        
        public static string BookGroomingOnline {
            get {
                return ResourceManager.GetString("BookGroomingOnline", resourceCulture);
            }
        }
        
        /// <summary>
        /// Used as the SemanticEffect hint on the store locator filter button only on iOS, and on
        /// its recenter-location button on every platform.
        /// </summary>
        public static string ButtonActionAccessibilityText {
            get {
                return ResourceManager.GetString("ButtonActionAccessibilityText", resourceCulture);
            }
        }
        
        public static string ButtonText {
            get {
                return ResourceManager.GetString("ButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        /// The digit is part of the key name; this entry and BuyBagsOfFoodReceive8Text are
        /// separate, and neither is derived from the other.
        /// </summary>
        public static string BuyBagsOfFoodReceive10Text {
            get {
                return ResourceManager.GetString("BuyBagsOfFoodReceive10Text", resourceCulture);
            }
        }
        
        /// <summary>
        /// Distinct key from BuyBagsOfFoodReceive10Text despite the shared prefix; renaming one
        /// does not affect the other.
        /// </summary>
        public static string BuyBagsOfFoodReceive8Text {
            get {
                return ResourceManager.GetString("BuyBagsOfFoodReceive8Text", resourceCulture);
            }
        }
        
        public static string BuyItAgainText {
            get {
                return ResourceManager.GetString("BuyItAgainText", resourceCulture);
            }
        }
        
        public static string CameFromText {
            get {
                return ResourceManager.GetString("CameFromText", resourceCulture);
            }
        }
        
        public static string CancelText {
            get {
                return ResourceManager.GetString("CancelText", resourceCulture);
            }
        }
        
        public static string CatText {
            get {
                return ResourceManager.GetString("CatText", resourceCulture);
            }
        }
        
        public static string CategoryHeaderText {
            get {
                return ResourceManager.GetString("CategoryHeaderText", resourceCulture);
            }
        }
        
        public static string CategoryText {
            get {
                return ResourceManager.GetString("CategoryText", resourceCulture);
            }
        }
        
        public static string Cell {
            get {
                return ResourceManager.GetString("Cell", resourceCulture);
            }
        }
        
        public static string ChangePasswordHelpText {
            get {
                return ResourceManager.GetString("ChangePasswordHelpText", resourceCulture);
            }
        }
        
        public static string ChangePasswordText {
            get {
                return ResourceManager.GetString("ChangePasswordText", resourceCulture);
            }
        }
        
        public static string ChangeShippingDateText {
            get {
                return ResourceManager.GetString("ChangeShippingDateText", resourceCulture);
            }
        }
        
        public static string ChangingDifferentBrandText {
            get {
                return ResourceManager.GetString("ChangingDifferentBrandText", resourceCulture);
            }
        }
        
        public static string ChangingDifferentFlavorText {
            get {
                return ResourceManager.GetString("ChangingDifferentFlavorText", resourceCulture);
            }
        }
        
        public static string ChangingDifferentSizeText {
            get {
                return ResourceManager.GetString("ChangingDifferentSizeText", resourceCulture);
            }
        }
        
        public static string CheckBoxText {
            get {
                return ResourceManager.GetString("CheckBoxText", resourceCulture);
            }
        }
        
        public static string CheckedText {
            get {
                return ResourceManager.GetString("CheckedText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Off and on variants are separate keys; each resolves on its own, so a culture lacking
        /// one falls back for that key alone.
        /// </summary>
        public static string CheckoutRDToggleOffAccessibilityText {
            get {
                return ResourceManager.GetString("CheckoutRDToggleOffAccessibilityText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Pairs with CheckoutRDToggleOffAccessibilityText; nothing here picks between them, the
        /// caller chooses which to read.
        /// </summary>
        public static string CheckoutRDToggleOnAccessibilityText {
            get {
                return ResourceManager.GetString("CheckoutRDToggleOnAccessibilityText", resourceCulture);
            }
        }
        
        public static string ChoosePickupLocationText {
            get {
                return ResourceManager.GetString("ChoosePickupLocationText", resourceCulture);
            }
        }
        
        public static string CityStateZip {
            get {
                return ResourceManager.GetString("CityStateZip", resourceCulture);
            }
        }
        
        public static string ClosePalsRewardsBarcode {
            get {
                return ResourceManager.GetString("ClosePalsRewardsBarcode", resourceCulture);
            }
        }
        
        public static string CloseText {
            get {
                return ResourceManager.GetString("CloseText", resourceCulture);
            }
        }
        
        public static string CollapsedAnnounceText {
            get {
                return ResourceManager.GetString("CollapsedAnnounceText", resourceCulture);
            }
        }
        
        public static string ForExampleEmailPlaceHolderText {
            get {
                return ResourceManager.GetString("ForExampleEmailPlaceHolderText", resourceCulture);
            }
        }
        
        public static string ForStorePickupText {
            get {
                return ResourceManager.GetString("ForStorePickupText", resourceCulture);
            }
        }
        
        public static string FoundBetterPriceStoreText {
            get {
                return ResourceManager.GetString("FoundBetterPriceStoreText", resourceCulture);
            }
        }
        
        public static string FoundBetterPriceWebsiteText {
            get {
                return ResourceManager.GetString("FoundBetterPriceWebsiteText", resourceCulture);
            }
        }
        
        public static string FreeText {
            get {
                return ResourceManager.GetString("FreeText", resourceCulture);
            }
        }
        
        public static string FrequencyNotAvailableText {
            get {
                return ResourceManager.GetString("FrequencyNotAvailableText", resourceCulture);
            }
        }
        
        public static string FrequencyText {
            get {
                return ResourceManager.GetString("FrequencyText", resourceCulture);
            }
        }
        
        public static string FreshPetCustomMealsText {
            get {
                return ResourceManager.GetString("FreshPetCustomMealsText", resourceCulture);
            }
        }
        
        public static string FreshPetDefaultDogText {
            get {
                return ResourceManager.GetString("FreshPetDefaultDogText", resourceCulture);
            }
        }
        
        public static string FreshPetItemRemovedText {
            get {
                return ResourceManager.GetString("FreshPetItemRemovedText", resourceCulture);
            }
        }
        
        public static string FreshPetRepeatDeliveryReminderText {
            get {
                return ResourceManager.GetString("FreshPetRepeatDeliveryReminderText", resourceCulture);
            }
        }
        
        public static string GetItText {
            get {
                return ResourceManager.GetString("GetItText", resourceCulture);
            }
        }
        
        public static string GetStartedText {
            get {
                return ResourceManager.GetString("GetStartedText", resourceCulture);
            }
        }
        
        public static string GroomingText {
            get {
                return ResourceManager.GetString("GroomingText", resourceCulture);
            }
        }
        
        public static string GuaranteedDeliveryText {
            get {
                return ResourceManager.GetString("GuaranteedDeliveryText", resourceCulture);
            }
        }
        
        public static string HasRepeatDeliveryText {
            get {
                return ResourceManager.GetString("HasRepeatDeliveryText", resourceCulture);
            }
        }
        
        public static string HeaderText {
            get {
                return ResourceManager.GetString("HeaderText", resourceCulture);
            }
        }
        
        public static string HeadingAccessibility {
            get {
                return ResourceManager.GetString("HeadingAccessibility", resourceCulture);
            }
        }
        
        public static string HelpText {
            get {
                return ResourceManager.GetString("HelpText", resourceCulture);
            }
        }
        
        public static string HideDismissedCategoriesText {
            get {
                return ResourceManager.GetString("HideDismissedCategoriesText", resourceCulture);
            }
        }
        
        public static string IfYouStillHaveActiveMembershipsText {
            get {
                return ResourceManager.GetString("IfYouStillHaveActiveMembershipsText", resourceCulture);
            }
        }
        
        public static string ImMovingText {
            get {
                return ResourceManager.GetString("ImMovingText", resourceCulture);
            }
        }
        
        public static string ImageText {
            get {
                return ResourceManager.GetString("ImageText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Pairs with InLovingMemoryDescription; the two are looked up separately and may come from
        /// different cultures after fallback.
        /// </summary>
        public static string InLovingMemory {
            get {
                return ResourceManager.GetString("InLovingMemory", resourceCulture);
            }
        }
        
        public static string InLovingMemoryDescription {
            get {
                return ResourceManager.GetString("InLovingMemoryDescription", resourceCulture);
            }
        }
        
        public static string Inbox {
            get {
                return ResourceManager.GetString("Inbox", resourceCulture);
            }
        }
        
        public static string InboxEmptyMessageText {
            get {
                return ResourceManager.GetString("InboxEmptyMessageText", resourceCulture);
            }
        }
        
        public static string InputExistingVitalCareNumberText {
            get {
                return ResourceManager.GetString("InputExistingVitalCareNumberText", resourceCulture);
            }
        }
        
        public static string InvalidEntriesAlertMessage {
            get {
                return ResourceManager.GetString("InvalidEntriesAlertMessage", resourceCulture);
            }
        }
        
        public static string InvalidEntriesAlertTitle {
            get {
                return ResourceManager.GetString("InvalidEntriesAlertTitle", resourceCulture);
            }
        }
        
        public static string InvalidVitalCareNumberMessageText {
            get {
                return ResourceManager.GetString("InvalidVitalCareNumberMessageText", resourceCulture);
            }
        }
        
        public static string InventoryCallMsgText {
            get {
                return ResourceManager.GetString("InventoryCallMsgText", resourceCulture);
            }
        }
        
        public static string IssuedOn {
            get {
                return ResourceManager.GetString("IssuedOn", resourceCulture);
            }
        }
        
        public static string ItemAddedText {
            get {
                return ResourceManager.GetString("ItemAddedText", resourceCulture);
            }
        }
        
        public static string ItemDismissedText {
            get {
                return ResourceManager.GetString("ItemDismissedText", resourceCulture);
            }
        }
        
        public static string ItemText {
            get {
                return ResourceManager.GetString("ItemText", resourceCulture);
            }
        }
        
        public static string KeepBuyingHighQualityNutritionText {
            get {
                return ResourceManager.GetString("KeepBuyingHighQualityNutritionText", resourceCulture);
            }
        }
        
        public static string KeepBuyingPetNutrition {
            get {
                return ResourceManager.GetString("KeepBuyingPetNutrition", resourceCulture);
            }
        }
        
        public static string LastDayMakeChangesOrderText {
            get {
                return ResourceManager.GetString("LastDayMakeChangesOrderText", resourceCulture);
            }
        }
        
        public static string LastNameInvalidMissingText {
            get {
                return ResourceManager.GetString("LastNameInvalidMissingText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Nothing here ties this text to any day count; the number lives only in the key name and
        /// the stored text.
        /// </summary>
        public static string LastNinetyDaysText {
            get {
                return ResourceManager.GetString("LastNinetyDaysText", resourceCulture);
            }
        }
        
        public static string LastPurchasedFilterText {
            get {
                return ResourceManager.GetString("LastPurchasedFilterText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate from the thirty- and ninety-day keys; each is its own entry.
        /// </summary>
        public static string LastSixtyDaysText {
            get {
                return ResourceManager.GetString("LastSixtyDaysText", resourceCulture);
            }
        }
        
        public static string LastThirtyDaysText {
            get {
                return ResourceManager.GetString("LastThirtyDaysText", resourceCulture);
            }
        }
        
        public static string LegalInformation {
            get {
                return ResourceManager.GetString("LegalInformation", resourceCulture);
            }
        }
        
        public static string LinkActionAccessibilityText {
            get {
                return ResourceManager.GetString("LinkActionAccessibilityText", resourceCulture);
            }
        }
        
        public static string LinkExistingVitalCareText {
            get {
                return ResourceManager.GetString("LinkExistingVitalCareText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Read once as the list tab label text when StoreLocatorPage builds its layout, so an
        /// already built page keeps the culture in effect at that moment.
        /// </summary>
        public static string List {
            get {
                return ResourceManager.GetString("List", resourceCulture);
            }
        }
        
        public static string ListItemsText {
            get {
                return ResourceManager.GetString("ListItemsText", resourceCulture);
            }
        }
        
        public static string ListTabSelectedAccessibility {
            get {
                return ResourceManager.GetString("ListTabSelectedAccessibility", resourceCulture);
            }
        }
        
        public static string LowAvailabilityText {
            get {
                return ResourceManager.GetString("LowAvailabilityText", resourceCulture);
            }
        }
        
        public static string MakeFeedingHighQualityText {
            get {
                return ResourceManager.GetString("MakeFeedingHighQualityText", resourceCulture);
            }
        }
        
        public static string MaleText {
            get {
                return ResourceManager.GetString("MaleText", resourceCulture);
            }
        }
        
        public static string ManageRepeatDeliveryText {
            get {
                return ResourceManager.GetString("ManageRepeatDeliveryText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Assigned once as the map tab label on StoreLocatorPage rather than bound, so a later
        /// culture change does not relabel a built page.
        /// </summary>
        public static string Map {
            get {
                return ResourceManager.GetString("Map", resourceCulture);
            }
        }
        
        public static string MapTabSelectedAccessibility {
            get {
                return ResourceManager.GetString("MapTabSelectedAccessibility", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only the message text lives here; no size limit is read or checked by this getter.
        /// </summary>
        public static string MaxFileSizeExceededErrorText {
            get {
                return ResourceManager.GetString("MaxFileSizeExceededErrorText", resourceCulture);
            }
        }
        
        public static string MayNotBeInStockText {
            get {
                return ResourceManager.GetString("MayNotBeInStockText", resourceCulture);
            }
        }
        
        public static string MedicalConditionsText {
            get {
                return ResourceManager.GetString("MedicalConditionsText", resourceCulture);
            }
        }
        
        public static string MedicalPrescriptionText {
            get {
                return ResourceManager.GetString("MedicalPrescriptionText", resourceCulture);
            }
        }
        
        public static string MedicationsText {
            get {
                return ResourceManager.GetString("MedicationsText", resourceCulture);
            }
        }
        
        public static string MessageReceived {
            get {
                return ResourceManager.GetString("MessageReceived", resourceCulture);
            }
        }
        
        public static string MessageThumbnailImage {
            get {
                return ResourceManager.GetString("MessageThumbnailImage", resourceCulture);
            }
        }
        
        public static string More {
            get {
                return ResourceManager.GetString("More", resourceCulture);
            }
        }
        
        public static string MyPetsText {
            get {
                return ResourceManager.GetString("MyPetsText", resourceCulture);
            }
        }
        
        public static string MyStore {
            get {
                return ResourceManager.GetString("MyStore", resourceCulture);
            }
        }
        
        public static string NewAddressText {
            get {
                return ResourceManager.GetString("NewAddressText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Nothing here changes case; any capitals come from the stored text.
        /// </summary>
        public static string NewPasswordAllCapsText {
            get {
                return ResourceManager.GetString("NewPasswordAllCapsText", resourceCulture);
            }
        }
        
        public static string NextText {
            get {
                return ResourceManager.GetString("NextText", resourceCulture);
            }
        }
        
        public static string NoAddressSavedYetText {
            get {
                return ResourceManager.GetString("NoAddressSavedYetText", resourceCulture);
            }
        }
        
        public static string NoLongerFitsBudgetTooExpensiveText {
            get {
                return ResourceManager.GetString("NoLongerFitsBudgetTooExpensiveText", resourceCulture);
            }
        }
        
        public static string NoLongerHavePetText {
            get {
                return ResourceManager.GetString("NoLongerHavePetText", resourceCulture);
            }
        }
        
        public static string NoMessagesText {
            get {
                return ResourceManager.GetString("NoMessagesText", resourceCulture);
            }
        }
        
        public static string NoPurchasesFoundInText {
            get {
                return ResourceManager.GetString("NoPurchasesFoundInText", resourceCulture);
            }
        }
        
        public static string NoTipText {
            get {
                return ResourceManager.GetString("NoTipText", resourceCulture);
            }
        }
        
        public static string NotGettingEnoughProductText {
            get {
                return ResourceManager.GetString("NotGettingEnoughProductText", resourceCulture);
            }
        }
        
        public static string NotSeeingAllYourPunchesText {
            get {
                return ResourceManager.GetString("NotSeeingAllYourPunchesText", resourceCulture);
            }
        }
        
        public static string NotSelectedText {
            get {
                return ResourceManager.GetString("NotSelectedText", resourceCulture);
            }
        }
        
        public static string NotValidWholeHealthCheckText {
            get {
                return ResourceManager.GetString("NotValidWholeHealthCheckText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Independent of the "And" key; changing one entry does not change the other.
        /// </summary>
        public static string NowAndText {
            get {
                return ResourceManager.GetString("NowAndText", resourceCulture);
            }
        }
        
        public static string NutritionPerkText {
            get {
                return ResourceManager.GetString("NutritionPerkText", resourceCulture);
            }
        }
        
        public static string NutritionText {
            get {
                return ResourceManager.GetString("NutritionText", resourceCulture);
            }
        }
        
        public static string OfText {
            get {
                return ResourceManager.GetString("OfText", resourceCulture);
            }
        }
        
        public static string OkText {
            get {
                return ResourceManager.GetString("OkText", resourceCulture);
            }
        }
        
        public static string OnceText {
            get {
                return ResourceManager.GetString("OnceText", resourceCulture);
            }
        }
        
        public static string OptionText {
            get {
                return ResourceManager.GetString("OptionText", resourceCulture);
            }
        }
        
        public static string OrText {
            get {
                return ResourceManager.GetString("OrText", resourceCulture);
            }
        }
        
        public static string OrderPausedProductDiscontinuedText {
            get {
                return ResourceManager.GetString("OrderPausedProductDiscontinuedText", resourceCulture);
            }
        }
        
        public static string OtherBillingIssuesText {
            get {
                return ResourceManager.GetString("OtherBillingIssuesText", resourceCulture);
            }
        }
        
        public static string OtherText {
            get {
                return ResourceManager.GetString("OtherText", resourceCulture);
            }
        }
        
        /// <summary>
        /// The visible text and OutOfListItemsAccessibility are separate keys, so they can diverge
        /// if only one is edited.
        /// </summary>
        public static string OutOfListItems {
            get {
                return ResourceManager.GetString("OutOfListItems", resourceCulture);
            }
        }
        
        public static string OutOfListItemsAccessibility {
            get {
                return ResourceManager.GetString("OutOfListItemsAccessibility", resourceCulture);
            }
        }
        
        public static string OutOfText {
            get {
                return ResourceManager.GetString("OutOfText", resourceCulture);
            }
        }
        
        public static string PalsRewardsMembershipBarcode {
            get {
                return ResourceManager.GetString("PalsRewardsMembershipBarcode", resourceCulture);
            }
        }
        
        public static string PartnerAccountDescText {
            get {
                return ResourceManager.GetString("PartnerAccountDescText", resourceCulture);
            }
        }
        
        public static string PartnerAccountText {
            get {
                return ResourceManager.GetString("PartnerAccountText", resourceCulture);
            }
        }
        
        public static string PasswordChangedSuccessfullyText {
            get {
                return ResourceManager.GetString("PasswordChangedSuccessfullyText", resourceCulture);
            }
        }
        
        public static string PauseRepeatDeliveryMessageText {
            get {
                return ResourceManager.GetString("PauseRepeatDeliveryMessageText", resourceCulture);
            }
        }
        
        public static string PauseRepeatDeliveryText {
            get {
                return ResourceManager.GetString("PauseRepeatDeliveryText", resourceCulture);
            }
        }
        
        public static string PauseText {
            get {
                return ResourceManager.GetString("PauseText", resourceCulture);
            }
        }
        
        public static string PausedText {
            get {
                return ResourceManager.GetString("PausedText", resourceCulture);
            }
        }
        
        public static string PayWithApplePayAccessibilityText {
            get {
                return ResourceManager.GetString("PayWithApplePayAccessibilityText", resourceCulture);
            }
        }
        
        public static string PayWithCreditCardAccessibilityText {
            get {
                return ResourceManager.GetString("PayWithCreditCardAccessibilityText", resourceCulture);
            }
        }
        
        public static string PaypalText {
            get {
                return ResourceManager.GetString("PaypalText", resourceCulture);
            }
        }
        
        public static string PendingText {
            get {
                return ResourceManager.GetString("PendingText", resourceCulture);
            }
        }
        
        public static string PetDetailsUpdatedSuccessfullyText {
            get {
                return ResourceManager.GetString("PetDetailsUpdatedSuccessfullyText", resourceCulture);
            }
        }
        
        public static string PetDoesntLikeProductText {
            get {
                return ResourceManager.GetString("PetDoesntLikeProductText", resourceCulture);
            }
        }
        
        public static string PetInformationText {
            get {
                return ResourceManager.GetString("PetInformationText", resourceCulture);
            }
        }
        
        public static string PetListItemsAccessibilityText {
            get {
                return ResourceManager.GetString("PetListItemsAccessibilityText", resourceCulture);
            }
        }
        
        public static string PetMemorialHideConfirmationText {
            get {
                return ResourceManager.GetString("PetMemorialHideConfirmationText", resourceCulture);
            }
        }
        
        /// <summary>
        /// The returned text is exactly what the resource holds; nothing here appends characters.
        /// </summary>
        public static string PetNameAsteriskText {
            get {
                return ResourceManager.GetString("PetNameAsteriskText", resourceCulture);
            }
        }
        
        public static string PetNameText {
            get {
                return ResourceManager.GetString("PetNameText", resourceCulture);
            }
        }
        
        public static string PetProfilePictureSaveErrorText {
            get {
                return ResourceManager.GetString("PetProfilePictureSaveErrorText", resourceCulture);
            }
        }
        
        public static string PetText {
            get {
                return ResourceManager.GetString("PetText", resourceCulture);
            }
        }
        
        public static string PetTypeAccessibilityText {
            get {
                return ResourceManager.GetString("PetTypeAccessibilityText", resourceCulture);
            }
        }
        
        public static string PharmacyText {
            get {
                return ResourceManager.GetString("PharmacyText", resourceCulture);
            }
        }
        
        public static string PhoneNumberText {
            get {
                return ResourceManager.GetString("PhoneNumberText", resourceCulture);
            }
        }
        
        public static string PhoneNumberValidInfoText {
            get {
                return ResourceManager.GetString("PhoneNumberValidInfoText", resourceCulture);
            }
        }
        
        public static string PickQuantityText {
            get {
                return ResourceManager.GetString("PickQuantityText", resourceCulture);
            }
        }
        
        public static string PickupServiceUnavailableText {
            get {
                return ResourceManager.GetString("PickupServiceUnavailableText", resourceCulture);
            }
        }
        
        public static string PlaceOrderDateText {
            get {
                return ResourceManager.GetString("PlaceOrderDateText", resourceCulture);
            }
        }
        
        public static string PlaceOrderTodayText {
            get {
                return ResourceManager.GetString("PlaceOrderTodayText", resourceCulture);
            }
        }
        
        public static string PleaseEnterConfirmPasswordText {
            get {
                return ResourceManager.GetString("PleaseEnterConfirmPasswordText", resourceCulture);
            }
        }
        
        public static string PleaseEnterNewPasswordText {
            get {
                return ResourceManager.GetString("PleaseEnterNewPasswordText", resourceCulture);
            }
        }
        
        public static string PlusViewMoreText {
            get {
                return ResourceManager.GetString("PlusViewMoreText", resourceCulture);
            }
        }
        
        public static string PointsText {
            get {
                return ResourceManager.GetString("PointsText", resourceCulture);
            }
        }
        
        public static string PoorNetworkConnectionText {
            get {
                return ResourceManager.GetString("PoorNetworkConnectionText", resourceCulture);
            }
        }
        
        public static string PreviousRewardsAvailableText {
            get {
                return ResourceManager.GetString("PreviousRewardsAvailableText", resourceCulture);
            }
        }
        
        public static string PreviousText {
            get {
                return ResourceManager.GetString("PreviousText", resourceCulture);
            }
        }
        
        public static string ProblemsUpdatingCreditCardText {
            get {
                return ResourceManager.GetString("ProblemsUpdatingCreditCardText", resourceCulture);
            }
        }
        
        public static string ProductArrivedDamagedText {
            get {
                return ResourceManager.GetString("ProductArrivedDamagedText", resourceCulture);
            }
        }
        
        public static string ProductDemosAndFreeSamples {
            get {
                return ResourceManager.GetString("ProductDemosAndFreeSamples", resourceCulture);
            }
        }
        
        public static string ProductNoLongerAvailableReplacementText {
            get {
                return ResourceManager.GetString("ProductNoLongerAvailableReplacementText", resourceCulture);
            }
        }
        
        public static string ProductOutStockText {
            get {
                return ResourceManager.GetString("ProductOutStockText", resourceCulture);
            }
        }
        
        public static string ProductText {
            get {
                return ResourceManager.GetString("ProductText", resourceCulture);
            }
        }
        
        public static string PromoCodeText {
            get {
                return ResourceManager.GetString("PromoCodeText", resourceCulture);
            }
        }
        
        public static string PromoText {
            get {
                return ResourceManager.GetString("PromoText", resourceCulture);
            }
        }
        
        public static string PurchasedInText {
            get {
                return ResourceManager.GetString("PurchasedInText", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key keeps the casing QTYText; a resource entry named with different casing would not
        /// match unless IgnoreCase is set.
        /// </summary>
        public static string QTYText {
            get {
                return ResourceManager.GetString("QTYText", resourceCulture);
            }
        }
        
        public static string QualifiedPurchasesText {
            get {
                return ResourceManager.GetString("QualifiedPurchasesText", resourceCulture);
            }
        }
        
        public static string QuantityScheduleText {
            get {
                return ResourceManager.GetString("QuantityScheduleText", resourceCulture);
            }
        }
        
        public static string QuantityText {
            get {
                return ResourceManager.GetString("QuantityText", resourceCulture);
            }
        }
        
        public static string RDAddOnOptionsTitleText {
            get {
                return ResourceManager.GetString("RDAddOnOptionsTitleText", resourceCulture);
            }
        }
        
        public static string RDFrequencyText {
            get {
                return ResourceManager.GetString("RDFrequencyText", resourceCulture);
            }
        }
        
        public static string RDSummaryDisplayModelAccessibilityText {
            get {
                return ResourceManager.GetString("RDSummaryDisplayModelAccessibilityText", resourceCulture);
            }
        }
        
        public static string RadioButtonText {
            get {
                return ResourceManager.GetString("RadioButtonText", resourceCulture);
            }
        }
        
        public static string ReactivateMembershipText {
            get {
                return ResourceManager.GetString("ReactivateMembershipText", resourceCulture);
            }
        }
        
        public static string ReadyToPickupMessageText {
            get {
                return ResourceManager.GetString("ReadyToPickupMessageText", resourceCulture);
            }
        }
        
        public static string ReceivedWrongItemText {
            get {
                return ResourceManager.GetString("ReceivedWrongItemText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Set once through SetValue as the SemanticEffect description of the store locator
        /// recenter button, not bound, so it is read only when that page is built.
        /// </summary>
        public static string RecenterLocation {
            get {
                return ResourceManager.GetString("RecenterLocation", resourceCulture);
            }
        }
        
        public static string RedeemText {
            get {
                return ResourceManager.GetString("RedeemText", resourceCulture);
            }
        }
        
        public static string RedeemYourFreeBagOfFoodInStoreOrOnlineText {
            get {
                return ResourceManager.GetString("RedeemYourFreeBagOfFoodInStoreOrOnlineText", resourceCulture);
            }
        }
        
        public static string RemoveAddOnMessageText {
            get {
                return ResourceManager.GetString("RemoveAddOnMessageText", resourceCulture);
            }
        }
        
        public static string RemoveAll {
            get {
                return ResourceManager.GetString("RemoveAll", resourceCulture);
            }
        }
        
        public static string RemoveAllMessages {
            get {
                return ResourceManager.GetString("RemoveAllMessages", resourceCulture);
            }
        }
        
        public static string RepeatDeliveryDisplayText {
            get {
                return ResourceManager.GetString("RepeatDeliveryDisplayText", resourceCulture);
            }
        }
        
        public static string RepeatDeliveryText {
            get {
                return ResourceManager.GetString("RepeatDeliveryText", resourceCulture);
            }
        }
        
        public static string ResumeText {
            get {
                return ResourceManager.GetString("ResumeText", resourceCulture);
            }
        }
        
        public static string RewardsAvailableText {
            get {
                return ResourceManager.GetString("RewardsAvailableText", resourceCulture);
            }
        }
        
        public static string RuhOhText {
            get {
                return ResourceManager.GetString("RuhOhText", resourceCulture);
            }
        }
        
        public static string RxMedicinePetMedicalConditionsText {
            get {
                return ResourceManager.GetString("RxMedicinePetMedicalConditionsText", resourceCulture);
            }
        }
        
        public static string RxMedicinePetMedicationsText {
            get {
                return ResourceManager.GetString("RxMedicinePetMedicationsText", resourceCulture);
            }
        }
        
        public static string SampleBarcodeText {
            get {
                return ResourceManager.GetString("SampleBarcodeText", resourceCulture);
            }
        }
        
        public static string SaveText {
            get {
                return ResourceManager.GetString("SaveText", resourceCulture);
            }
        }
        
        /// <summary>
        /// The numeric suffix is part of each key; nothing here enforces the order of the three
        /// help texts.
        /// </summary>
        public static string ScanBarcodeHelpText1 {
            get {
                return ResourceManager.GetString("ScanBarcodeHelpText1", resourceCulture);
            }
        }
        
        /// <summary>
        /// Separate entry from ScanBarcodeHelpText1 and ScanBarcodeHelpText3; a gap in one does not
        /// shift the others.
        /// </summary>
        public static string ScanBarcodeHelpText2 {
            get {
                return ResourceManager.GetString("ScanBarcodeHelpText2", resourceCulture);
            }
        }
        
        public static string ScanBarcodeHelpText3 {
            get {
                return ResourceManager.GetString("ScanBarcodeHelpText3", resourceCulture);
            }
        }
        
        public static string ScanBarcodeText {
            get {
                return ResourceManager.GetString("ScanBarcodeText", resourceCulture);
            }
        }
        
        public static string ScheduleText {
            get {
                return ResourceManager.GetString("ScheduleText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Pairs with SearchStoreFieldExampleInput; both are separate keys with no link enforced
        /// here.
        /// </summary>
        public static string SearchStoreField {
            get {
                return ResourceManager.GetString("SearchStoreField", resourceCulture);
            }
        }
        
        public static string SearchStoreFieldExampleInput {
            get {
                return ResourceManager.GetString("SearchStoreFieldExampleInput", resourceCulture);
            }
        }
        
        public static string SearchText {
            get {
                return ResourceManager.GetString("SearchText", resourceCulture);
            }
        }
        
        public static string SeeAllYourVitalCareBenefitsText {
            get {
                return ResourceManager.GetString("SeeAllYourVitalCareBenefitsText", resourceCulture);
            }
        }
        
        public static string SeeRecommendationsText {
            get {
                return ResourceManager.GetString("SeeRecommendationsText", resourceCulture);
            }
        }
        
        public static string SeeRecommendedReplacementText {
            get {
                return ResourceManager.GetString("SeeRecommendedReplacementText", resourceCulture);
            }
        }
        
        public static string SelectAPetText {
            get {
                return ResourceManager.GetString("SelectAPetText", resourceCulture);
            }
        }
        
        public static string SelectAddressErrorText {
            get {
                return ResourceManager.GetString("SelectAddressErrorText", resourceCulture);
            }
        }
        
        public static string SelectDogCatText {
            get {
                return ResourceManager.GetString("SelectDogCatText", resourceCulture);
            }
        }
        
        public static string SelectedBreedText {
            get {
                return ResourceManager.GetString("SelectedBreedText", resourceCulture);
            }
        }
        
        public static string SelectedOptionText {
            get {
                return ResourceManager.GetString("SelectedOptionText", resourceCulture);
            }
        }
        
        public static string SolvonixLoveDescriptionText {
            get {
                return ResourceManager.GetString("SolvonixLoveDescriptionText", resourceCulture);
            }
        }
        
        public static string SolvonixLoveText {
            get {
                return ResourceManager.GetString("SolvonixLoveText", resourceCulture);
            }
        }
        
        public static string SolvonixLoveTitleText {
            get {
                return ResourceManager.GetString("SolvonixLoveTitleText", resourceCulture);
            }
        }
        
        public static string SolvonixNow {
            get {
                return ResourceManager.GetString("SolvonixNow", resourceCulture);
            }
        }
        
        public static string SolvonixStoreAtText {
            get {
                return ResourceManager.GetString("SolvonixStoreAtText", resourceCulture);
            }
        }
        
        /// <summary>
        /// Comes from the resources like every other entry here, not from the assembly version.
        /// </summary>
        public static string SolvonixVersion {
            get {
                return ResourceManager.GetString("SolvonixVersion", resourceCulture);
            }
        }
    }
}
