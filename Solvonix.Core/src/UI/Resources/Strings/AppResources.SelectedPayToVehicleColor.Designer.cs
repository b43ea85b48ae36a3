namespace Solvonix.Core.UI.Resources.Strings {
    using System;
    
    
    public partial class AppResources {

        /// <summary>
        ///   Looks up a localized string similar to Selected option is Pay by Apple Pay..
        /// </summary>
        public static string SelectedPayWithApplePayOptionText {
            get {
                return ResourceManager.GetString("SelectedPayWithApplePayOptionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected payment method is Credit Card.
        /// </summary>
        public static string SelectedPayWithCreditCardOptionText {
            get {
                return ResourceManager.GetString("SelectedPayWithCreditCardOptionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Currently selected pet type is.
        /// </summary>
        public static string SelectedPetTypeText {
            get {
                return ResourceManager.GetString("SelectedPetTypeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This product is low in stock..
        /// </summary>
        public static string SelectedProductLowAvailabilityText {
            get {
                return ResourceManager.GetString("SelectedProductLowAvailabilityText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This product is unavailable.
        /// </summary>
        public static string SelectedProductUnavailableText {
            get {
                return ResourceManager.GetString("SelectedProductUnavailableText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected.
        /// </summary>
        public static string SelectedRadioButtonAccessibilityText {
            get {
                return ResourceManager.GetString("SelectedRadioButtonAccessibilityText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Currently selected pet secondary breed is.
        /// </summary>
        public static string SelectedSecondaryBreedText {
            get {
                return ResourceManager.GetString("SelectedSecondaryBreedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected store.
        /// </summary>
        public static string SelectedStoreText {
            get {
                return ResourceManager.GetString("SelectedStoreText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected.
        /// </summary>
        public static string SelectedText {
            get {
                return ResourceManager.GetString("SelectedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected option.
        /// </summary>
        public static string SelectedTipAccessibilityText {
            get {
                return ResourceManager.GetString("SelectedTipAccessibilityText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select health goal.
        /// </summary>
        public static string SelectHealthGoalText {
            get {
                return ResourceManager.GetString("SelectHealthGoalText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select in checkout.
        /// </summary>
        public static string SelectInCheckOutText {
            get {
                return ResourceManager.GetString("SelectInCheckOutText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select map application.
        /// </summary>
        public static string SelectMapApplicationText {
            get {
                return ResourceManager.GetString("SelectMapApplicationText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select pet breed.
        /// </summary>
        public static string SelectPetBreedText {
            get {
                return ResourceManager.GetString("SelectPetBreedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select pet gender.
        /// </summary>
        public static string SelectPetGenderText {
            get {
                return ResourceManager.GetString("SelectPetGenderText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select view pet wellness page.
        /// </summary>
        public static string SelectPetViewWholeHealthText {
            get {
                return ResourceManager.GetString("SelectPetViewWholeHealthText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select repeat delivery eligible items in cart..
        /// </summary>
        public static string SelectRDEligibleItemsInCartWithColonText {
            get {
                return ResourceManager.GetString("SelectRDEligibleItemsInCartWithColonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select reason for shipment cancellation.
        /// </summary>
        public static string SelectReasonCancelText {
            get {
                return ResourceManager.GetString("SelectReasonCancelText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select your pet secondary breed.
        /// </summary>
        public static string SelectSecondaryBreedText {
            get {
                return ResourceManager.GetString("SelectSecondaryBreedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select shipping frequency dropdown currently collapsed.
        /// </summary>
        public static string SelectShippingFrequencyDropdownCurrentlyCollapsedText {
            get {
                return ResourceManager.GetString("SelectShippingFrequencyDropdownCurrentlyCollapsedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select shipping frequency dropdown currently expanded.
        /// </summary>
        public static string SelectShippingFrequencyDropdownCurrentlyExpandedText {
            get {
                return ResourceManager.GetString("SelectShippingFrequencyDropdownCurrentlyExpandedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select shipping.
        /// </summary>
        public static string SelectShippingText {
            get {
                return ResourceManager.GetString("SelectShippingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select State/Region.
        /// </summary>
        public static string SelectStateText {
            get {
                return ResourceManager.GetString("SelectStateText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select.
        /// </summary>
        public static string SelectText {
            get {
                return ResourceManager.GetString("SelectText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select weight.
        /// </summary>
        public static string SelectWeightText {
            get {
                return ResourceManager.GetString("SelectWeightText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select your preference.
        /// </summary>
        public static string SelectYourPreferenceText {
            get {
                return ResourceManager.GetString("SelectYourPreferenceText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Self Service Dog Wash.
        /// </summary>
        public static string SelfServiceDogWash {
            get {
                return ResourceManager.GetString("SelfServiceDogWash", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to send an email.
        /// </summary>
        public static string SendEmailText {
            get {
                return ResourceManager.GetString("SendEmailText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Send me delivery updates.
        /// </summary>
        public static string SendMeDeliveryUpdatesText {
            get {
                return ResourceManager.GetString("SendMeDeliveryUpdatesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to September.
        /// </summary>
        public static string SeptemberText {
            get {
                return ResourceManager.GetString("SeptemberText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Services.
        /// </summary>
        public static string ServicesText {
            get {
                return ResourceManager.GetString("ServicesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Settings and Preferences.
        /// </summary>
        public static string SettingsAndPreferencesText {
            get {
                return ResourceManager.GetString("SettingsAndPreferencesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Settings.
        /// </summary>
        public static string SettingsText {
            get {
                return ResourceManager.GetString("SettingsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set up your account.
        /// </summary>
        public static string SetUpAccountText {
            get {
                return ResourceManager.GetString("SetUpAccountText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set up your Partner Profile.
        /// </summary>
        public static string SetUpPartnerAccountText {
            get {
                return ResourceManager.GetString("SetUpPartnerAccountText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set up your Pet Profile.
        /// </summary>
        public static string SetUpProfileText {
            get {
                return ResourceManager.GetString("SetUpProfileText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shipment X of Y, Status Z..
        /// </summary>
        public static string ShipmentIndexStatusText {
            get {
                return ResourceManager.GetString("ShipmentIndexStatusText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ship number of these.
        /// </summary>
        public static string ShipNumberOfTheseText {
            get {
                return ResourceManager.GetString("ShipNumberOfTheseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shipping Date.
        /// </summary>
        public static string ShippingDateText {
            get {
                return ResourceManager.GetString("ShippingDateText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shipping Information.
        /// </summary>
        public static string ShippingInformationText {
            get {
                return ResourceManager.GetString("ShippingInformationText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shipping information.
        /// </summary>
        public static string ShippingInfoText {
            get {
                return ResourceManager.GetString("ShippingInfoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shipping Methods.
        /// </summary>
        public static string ShippingMethodsText {
            get {
                return ResourceManager.GetString("ShippingMethodsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shipping Method.
        /// </summary>
        public static string ShippingMethodText {
            get {
                return ResourceManager.GetString("ShippingMethodText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shipping option.
        /// </summary>
        public static string ShippingOptionText {
            get {
                return ResourceManager.GetString("ShippingOptionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shipping &amp; Packaging.
        /// </summary>
        public static string ShippingPackagingText {
            get {
                return ResourceManager.GetString("ShippingPackagingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shipping:.
        /// </summary>
        public static string ShippingWithColonText {
            get {
                return ResourceManager.GetString("ShippingWithColonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This item ships every.
        /// </summary>
        public static string ShipsEveryAccessibilityText {
            get {
                return ResourceManager.GetString("ShipsEveryAccessibilityText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ships every.
        /// </summary>
        public static string ShipsEveryText {
            get {
                return ResourceManager.GetString("ShipsEveryText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ship.
        /// </summary>
        public static string ShipText {
            get {
                return ResourceManager.GetString("ShipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ship this item.
        /// </summary>
        public static string ShipThisItemText {
            get {
                return ResourceManager.GetString("ShipThisItemText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ship to.
        /// </summary>
        public static string ShipToText {
            get {
                return ResourceManager.GetString("ShipToText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shop category.
        /// </summary>
        public static string ShopCategoryText {
            get {
                return ResourceManager.GetString("ShopCategoryText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shop Now.
        /// </summary>
        public static string ShopNowText {
            get {
                return ResourceManager.GetString("ShopNowText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shop for Other Pets.
        /// </summary>
        public static string ShopOtherPetsText {
            get {
                return ResourceManager.GetString("ShopOtherPetsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ShopSolvonix.
        /// </summary>
        public static string ShopSolvonixText {
            get {
                return ResourceManager.GetString("ShopSolvonixText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shop.
        /// </summary>
        public static string ShopText {
            get {
                return ResourceManager.GetString("ShopText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Prescriptions.
        /// </summary>
        public static string ShowPrescriptionsText {
            get {
                return ResourceManager.GetString("ShowPrescriptionsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show.
        /// </summary>
        public static string ShowText {
            get {
                return ResourceManager.GetString("ShowText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Signed in with Apple.
        /// </summary>
        public static string SignedInWithAppleDisplayText {
            get {
                return ResourceManager.GetString("SignedInWithAppleDisplayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sorry for the error! The Repeat Delivery functionality is temporarily down.
        /// </summary>
        public static string SignedUpRepeatDeliveryAccidentText {
            get {
                return ResourceManager.GetString("SignedUpRepeatDeliveryAccidentText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign in or checkout as a guest.
        /// </summary>
        public static string SignInOrCheckoutAsAGuestText {
            get {
                return ResourceManager.GetString("SignInOrCheckoutAsAGuestText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign in or create account.
        /// </summary>
        public static string SignInOrCreateAccountText {
            get {
                return ResourceManager.GetString("SignInOrCreateAccountText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign in Solvonix account.
        /// </summary>
        public static string SignInSolvonixAccountText {
            get {
                return ResourceManager.GetString("SignInSolvonixAccountText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign in to a Solvonix.com account to view your saved friends and faves!.
        /// </summary>
        public static string SignInSolvonixAccountWithAppleInfoText {
            get {
                return ResourceManager.GetString("SignInSolvonixAccountWithAppleInfoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign in to a Solvonix.com account to view your saved friends and faves!.
        /// </summary>
        public static string SignInSolvonixAccountWithGoogleInfoText {
            get {
                return ResourceManager.GetString("SignInSolvonixAccountWithGoogleInfoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign in Solvonix account.
        /// </summary>
        public static string SignInText {
            get {
                return ResourceManager.GetString("SignInText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign in with Apple.
        /// </summary>
        public static string SignInWithAppleText {
            get {
                return ResourceManager.GetString("SignInWithAppleText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Continue with Google.
        /// </summary>
        public static string SignInWithGoogleText {
            get {
                return ResourceManager.GetString("SignInWithGoogleText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign out of Solvonix?.
        /// </summary>
        public static string SignOutConfirmMessageText {
            get {
                return ResourceManager.GetString("SignOutConfirmMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign Out.
        /// </summary>
        public static string SignOutDisplayText {
            get {
                return ResourceManager.GetString("SignOutDisplayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Double tap to activate and sign out of Solvonix.
        /// </summary>
        public static string SignOutDoubleTapActivateText {
            get {
                return ResourceManager.GetString("SignOutDoubleTapActivateText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign out of Solvonix.
        /// </summary>
        public static string SignOutOfSolvonixText {
            get {
                return ResourceManager.GetString("SignOutOfSolvonixText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Size.
        /// </summary>
        public static string SizeText {
            get {
                return ResourceManager.GetString("SizeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skip for now.
        /// </summary>
        public static string SkipForNowText {
            get {
                return ResourceManager.GetString("SkipForNowText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skip next .
        /// </summary>
        public static string SkipNextRepeatDeliveryMessageText {
            get {
                return ResourceManager.GetString("SkipNextRepeatDeliveryMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skip next repeat delivery.
        /// </summary>
        public static string SkipNextRepeatDeliveryText {
            get {
                return ResourceManager.GetString("SkipNextRepeatDeliveryText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skip next.
        /// </summary>
        public static string SkipNextText {
            get {
                return ResourceManager.GetString("SkipNextText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Skip for now.
        /// </summary>
        public static string SkipText {
            get {
                return ResourceManager.GetString("SkipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SKU.
        /// </summary>
        public static string SKUText {
            get {
                return ResourceManager.GetString("SKUText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Oops! Something went wrong.
        /// </summary>
        public static string SomethingWentWrongErrorMessageText {
            get {
                return ResourceManager.GetString("SomethingWentWrongErrorMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sorry for the inconvenience.
        /// </summary>
        public static string SorryForFreshPetInconvenienceText {
            get {
                return ResourceManager.GetString("SorryForFreshPetInconvenienceText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sorry to hear about.
        /// </summary>
        public static string SorryToHearAboutText {
            get {
                return ResourceManager.GetString("SorryToHearAboutText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sort by:.
        /// </summary>
        public static string SortByText {
            get {
                return ResourceManager.GetString("SortByText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Most Recent.
        /// </summary>
        public static string SortMostRecentText {
            get {
                return ResourceManager.GetString("SortMostRecentText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Star Rating Highest to Lowest.
        /// </summary>
        public static string SortRatingHighestToLowestText {
            get {
                return ResourceManager.GetString("SortRatingHighestToLowestText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Star Rating Lowest to Highest.
        /// </summary>
        public static string SortRatingLowestToHighestText {
            get {
                return ResourceManager.GetString("SortRatingLowestToHighestText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sort.
        /// </summary>
        public static string SortText {
            get {
                return ResourceManager.GetString("SortText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You are now enrolled in Spa Club! Enjoy 10% off any Spa Service.
        /// </summary>
        public static string SpaClubEnrollSuccessText {
            get {
                return ResourceManager.GetString("SpaClubEnrollSuccessText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Punch Card.
        /// </summary>
        public static string SpaClubPunchCardText {
            get {
                return ResourceManager.GetString("SpaClubPunchCardText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spayed.
        /// </summary>
        public static string SpayedText {
            get {
                return ResourceManager.GetString("SpayedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This store offers same day delivery starting at. One of the windows will be highlighted to show which window you will be scheduling your delivery in..
        /// </summary>
        public static string SSDDeliveryWindowsAccessibilityText {
            get {
                return ResourceManager.GetString("SSDDeliveryWindowsAccessibilityText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Star rating.
        /// </summary>
        public static string StarRatingAccessibilityText {
            get {
                return ResourceManager.GetString("StarRatingAccessibilityText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  {0} stars with {1} of reviews, count {2}.
        /// </summary>
        public static string StarRatingPercentageCountAccessibilityText {
            get {
                return ResourceManager.GetString("StarRatingPercentageCountAccessibilityText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  {0} star rating with progress,.
        /// </summary>
        public static string StarRatingProgressAccessibilityText {
            get {
                return ResourceManager.GetString("StarRatingProgressAccessibilityText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  {0} star rating from  {1} reviews..
        /// </summary>
        public static string StarRatingReviewAccessibilityText {
            get {
                return ResourceManager.GetString("StarRatingReviewAccessibilityText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Star Rating.
        /// </summary>
        public static string StarRatingReviewText {
            get {
                return ResourceManager.GetString("StarRatingReviewText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to State.
        /// </summary>
        public static string StateAccessibilityText {
            get {
                return ResourceManager.GetString("StateAccessibilityText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to State*.
        /// </summary>
        public static string StateAstrixText {
            get {
                return ResourceManager.GetString("StateAstrixText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to State is required..
        /// </summary>
        public static string StateEntryValidationFailureText {
            get {
                return ResourceManager.GetString("StateEntryValidationFailureText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to State/Region selection dropdown expanded.
        /// </summary>
        public static string StateSelectionDropdownExpandedText {
            get {
                return ResourceManager.GetString("StateSelectionDropdownExpandedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to State/Region selection dropdown.
        /// </summary>
        public static string StateSelectionDropdownText {
            get {
                return ResourceManager.GetString("StateSelectionDropdownText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to State:.
        /// </summary>
        public static string StateText {
            get {
                return ResourceManager.GetString("StateText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status:.
        /// </summary>
        public static string StatusWithColonText {
            get {
                return ResourceManager.GetString("StatusWithColonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Still able to see pet profile.
        /// </summary>
        public static string StillAbleToSeePetProfileText {
            get {
                return ResourceManager.GetString("StillAbleToSeePetProfileText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Still Having Issues?.
        /// </summary>
        public static string StillHavingIssuesText {
            get {
                return ResourceManager.GetString("StillHavingIssuesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stock Status.
        /// </summary>
        public static string StockStatusText {
            get {
                return ResourceManager.GetString("StockStatusText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Store Details.
        /// </summary>
        public static string StoreDetailsText {
            get {
                return ResourceManager.GetString("StoreDetailsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Details.
        /// </summary>
        public static string StoreDetailText {
            get {
                return ResourceManager.GetString("StoreDetailText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Store hours. Double tap to view the store business hours.
        /// </summary>
        public static string StoreHoursDoubleTapToViewText {
            get {
                return ResourceManager.GetString("StoreHoursDoubleTapToViewText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Store hours:.
        /// </summary>
        public static string StoreHoursText {
            get {
                return ResourceManager.GetString("StoreHoursText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Store Information.
        /// </summary>
        public static string StoreInformationText {
            get {
                return ResourceManager.GetString("StoreInformationText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Store Locator.
        /// </summary>
        public static string StoreLocator {
            get {
                return ResourceManager.GetString("StoreLocator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  {0} Stores Found.
        /// </summary>
        public static string StoreLocatorAccessibilityTextCount {
            get {
                return ResourceManager.GetString("StoreLocatorAccessibilityTextCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search area near you or use current location to find a Solvonix store near you.
        /// </summary>
        public static string StoreLocatorSearchAccessibilityText {
            get {
                return ResourceManager.GetString("StoreLocatorSearchAccessibilityText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Store pickup available.
        /// </summary>
        public static string StorePickupAvailableText {
            get {
                return ResourceManager.GetString("StorePickupAvailableText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Filter by Store Pickup.
        /// </summary>
        public static string StorePickupFilterText {
            get {
                return ResourceManager.GetString("StorePickupFilterText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All items in stock will be ready to pick up in approximately.
        /// </summary>
        public static string StorePickupInfoText {
            get {
                return ResourceManager.GetString("StorePickupInfoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Store Pickup.
        /// </summary>
        public static string StorePickupText {
            get {
                return ResourceManager.GetString("StorePickupText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string StoreReviewDialogCancelText {
            get {
                return ResourceManager.GetString("StoreReviewDialogCancelText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Accept.
        /// </summary>
        public static string StoreReviewDialogConfirmText {
            get {
                return ResourceManager.GetString("StoreReviewDialogConfirmText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We’ve partnered with Bazaarvoice, Inc. to inform and inspire our clients with product reviews and ratings from people with like interests. You can opt-out of these services at any time therefore notifying Bazaarvoice, Inc. and no longer contributing to their services. Your participation in the services is voluntary. Once you opt-in or agree to participate, your contribution will be public and will be reviewed for approval by our team and compatibility with the subject matter they are addressing before being sent to Bazaarvoice.
        ///
        ///We do not in any way control or endorse the opinions, characterizations, assertions or                     recommendations expressed by these individuals and/or any possible resulting fina [rest of string was truncated]&quot;;.
        /// </summary>
        public static string StoreReviewDialogMessageText {
            get {
                return ResourceManager.GetString("StoreReviewDialogMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terms and Conditions.
        /// </summary>
        public static string StoreReviewDialogTitleText {
            get {
                return ResourceManager.GetString("StoreReviewDialogTitleText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Store.
        /// </summary>
        public static string StoreText {
            get {
                return ResourceManager.GetString("StoreText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Style asterisk.
        /// </summary>
        public static string StyleAsteriskText {
            get {
                return ResourceManager.GetString("StyleAsteriskText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Submit.
        /// </summary>
        public static string SubmitText {
            get {
                return ResourceManager.GetString("SubmitText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subscription details.
        /// </summary>
        public static string SubscriptionDetailsText {
            get {
                return ResourceManager.GetString("SubscriptionDetailsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subscription Header.
        /// </summary>
        public static string SubscriptionHeaderText {
            get {
                return ResourceManager.GetString("SubscriptionHeaderText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subtotal.
        /// </summary>
        public static string SubtotalText {
            get {
                return ResourceManager.GetString("SubtotalText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subtotal:.
        /// </summary>
        public static string SubtotalWithColonText {
            get {
                return ResourceManager.GetString("SubtotalWithColonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Success.
        /// </summary>
        public static string SuccessText {
            get {
                return ResourceManager.GetString("SuccessText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get Free Supplies.
        /// </summary>
        public static string SuppliesPerkCellBottomText {
            get {
                return ResourceManager.GetString("SuppliesPerkCellBottomText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload a photo.
        /// </summary>
        public static string SuppliesPerkDescriptionLine1Text {
            get {
                return ResourceManager.GetString("SuppliesPerkDescriptionLine1Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Approved prescription.
        /// </summary>
        public static string SuppliesPerkDescriptionLine2Text {
            get {
                return ResourceManager.GetString("SuppliesPerkDescriptionLine2Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current badge.
        /// </summary>
        public static string SuppliesPerkDescriptionLine3Text {
            get {
                return ResourceManager.GetString("SuppliesPerkDescriptionLine3Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Free Toys from the ShopSolvonix catalog.
        /// </summary>
        public static string SuppliesPerkDescriptionLine4Text {
            get {
                return ResourceManager.GetString("SuppliesPerkDescriptionLine4Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enrollment.
        /// </summary>
        public static string SuppliesPerkEnrollment {
            get {
                return ResourceManager.GetString("SuppliesPerkEnrollment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Free Toys!.
        /// </summary>
        public static string SuppliesPerkEnrollmentText {
            get {
                return ResourceManager.GetString("SuppliesPerkEnrollmentText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supplies Perk.
        /// </summary>
        public static string SuppliesPerkText {
            get {
                return ResourceManager.GetString("SuppliesPerkText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supplies.
        /// </summary>
        public static string SuppliesText {
            get {
                return ResourceManager.GetString("SuppliesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supported file formats: JPG, PNG and JPEG..
        /// </summary>
        public static string SupportedFileFormatsText {
            get {
                return ResourceManager.GetString("SupportedFileFormatsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Surcharge:.
        /// </summary>
        public static string SurchargeWithColonText {
            get {
                return ResourceManager.GetString("SurchargeWithColonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to remove all messages?.
        /// </summary>
        public static string SureRemoveAllMessages {
            get {
                return ResourceManager.GetString("SureRemoveAllMessages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Swipe left for previous image.
        /// </summary>
        public static string SwipeLeftForPreviousImageText {
            get {
                return ResourceManager.GetString("SwipeLeftForPreviousImageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Swipe left for previous item.
        /// </summary>
        public static string SwipeLeftForPreviousItemText {
            get {
                return ResourceManager.GetString("SwipeLeftForPreviousItemText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Swipe right for next image.
        /// </summary>
        public static string SwipeRightForNextImageText {
            get {
                return ResourceManager.GetString("SwipeRightForNextImageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Swipe right for next item..
        /// </summary>
        public static string SwipeRightForNextItemText {
            get {
                return ResourceManager.GetString("SwipeRightForNextItemText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To switch accounts, please sign out of your current profile..
        /// </summary>
        public static string SwitchAccountsDescText {
            get {
                return ResourceManager.GetString("SwitchAccountsDescText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switch accounts.
        /// </summary>
        public static string SwitchAccountsText {
            get {
                return ResourceManager.GetString("SwitchAccountsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switch pet.
        /// </summary>
        public static string SwitchPetText {
            get {
                return ResourceManager.GetString("SwitchPetText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid System Configuration!.
        /// </summary>
        public static string SystemManagement {
            get {
                return ResourceManager.GetString("SystemManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pets.
        /// </summary>
        public static string TabText {
            get {
                return ResourceManager.GetString("TabText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Take a photo.
        /// </summary>
        public static string TakePhotoText {
            get {
                return ResourceManager.GetString("TakePhotoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tap to Unlock:.
        /// </summary>
        public static string TapToUnlockText {
            get {
                return ResourceManager.GetString("TapToUnlockText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Taxes:.
        /// </summary>
        public static string TaxesWithColonText {
            get {
                return ResourceManager.GetString("TaxesWithColonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Simple facts help you tailor our offerings and make your visits to Solvonix and Vitalcare more personal..
        /// </summary>
        public static string TellUsAboutYourPetText {
            get {
                return ResourceManager.GetString("TellUsAboutYourPetText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tell us about yourself.
        /// </summary>
        public static string TellUsAboutYourSelfText {
            get {
                return ResourceManager.GetString("TellUsAboutYourSelfText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tell us when you arrive, and we’ll bring your Solvonix order right out to your car as soon as it’s ready..
        /// </summary>
        public static string TellUsWhenYouArriveText {
            get {
                return ResourceManager.GetString("TellUsWhenYouArriveText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Temporarily Unavailable.
        /// </summary>
        public static string TemporarilyUnavailableText {
            get {
                return ResourceManager.GetString("TemporarilyUnavailableText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terms &amp; Conditions.
        /// </summary>
        public static string TermsAndConditionsText {
            get {
                return ResourceManager.GetString("TermsAndConditionsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terms of Use.
        /// </summary>
        public static string TermsOfUseText {
            get {
                return ResourceManager.GetString("TermsOfUseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connected.
        /// </summary>
        public static string TestKey {
            get {
                return ResourceManager.GetString("TestKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text field double tap to activate.
        /// </summary>
        public static string TextFieldDoubleTapToActivateText {
            get {
                return ResourceManager.GetString("TextFieldDoubleTapToActivateText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thanks for including this item in your next shipment.
        /// </summary>
        public static string ThanksFprIncludingThisItemInYourNextShipmentText {
            get {
                return ResourceManager.GetString("ThanksFprIncludingThisItemInYourNextShipmentText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thank you!.
        /// </summary>
        public static string ThankYouText {
            get {
                return ResourceManager.GetString("ThankYouText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected store.
        /// </summary>
        public static string TheSelectedStoreText {
            get {
                return ResourceManager.GetString("TheSelectedStoreText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The.
        /// </summary>
        public static string TheText {
            get {
                return ResourceManager.GetString("TheText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The weight you entered..
        /// </summary>
        public static string TheWeightYouEnteredText {
            get {
                return ResourceManager.GetString("TheWeightYouEnteredText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This item will ship every.
        /// </summary>
        public static string ThisItemWillShipEveryXMonthsText {
            get {
                return ResourceManager.GetString("ThisItemWillShipEveryXMonthsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This item will ship.
        /// </summary>
        public static string ThisItemWillShipText {
            get {
                return ResourceManager.GetString("ThisItemWillShipText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This pet has passed.
        /// </summary>
        public static string ThisPetHasPassedText {
            get {
                return ResourceManager.GetString("ThisPetHasPassedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tip amount.
        /// </summary>
        public static string TipAmountText {
            get {
                return ResourceManager.GetString("TipAmountText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tip button.
        /// </summary>
        public static string TipButtonAccessibilityText {
            get {
                return ResourceManager.GetString("TipButtonAccessibilityText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tip:.
        /// </summary>
        public static string TipWithColonText {
            get {
                return ResourceManager.GetString("TipWithColonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Today.
        /// </summary>
        public static string TodayText {
            get {
                return ResourceManager.GetString("TodayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To do so tap.
        /// </summary>
        public static string ToDoSoTapText {
            get {
                return ResourceManager.GetString("ToDoSoTapText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toggle.
        /// </summary>
        public static string ToggleText {
            get {
                return ResourceManager.GetString("ToggleText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tomorrow.
        /// </summary>
        public static string TomorrowText {
            get {
                return ResourceManager.GetString("TomorrowText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tool tip.
        /// </summary>
        public static string ToolTipAccessibilityText {
            get {
                return ResourceManager.GetString("ToolTipAccessibilityText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You have too much of this product in your cart..
        /// </summary>
        public static string TooMuchProductText {
            get {
                return ResourceManager.GetString("TooMuchProductText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To stop recurring charges, cancel your shipment.
        /// </summary>
        public static string ToStopRecurringChargesText {
            get {
                return ResourceManager.GetString("ToStopRecurringChargesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total before taxes:.
        /// </summary>
        public static string TotalBeforeTaxesColonText {
            get {
                return ResourceManager.GetString("TotalBeforeTaxesColonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Totals:.
        /// </summary>
        public static string TotalsText {
            get {
                return ResourceManager.GetString("TotalsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total:.
        /// </summary>
        public static string TotalWithColonText {
            get {
                return ResourceManager.GetString("TotalWithColonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To.
        /// </summary>
        public static string ToText {
            get {
                return ResourceManager.GetString("ToText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Toys.
        /// </summary>
        public static string Toys {
            get {
                return ResourceManager.GetString("Toys", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tracking #:.
        /// </summary>
        public static string TrackingWithNumberSymbolText {
            get {
                return ResourceManager.GetString("TrackingWithNumberSymbolText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Track your order.
        /// </summary>
        public static string TrackYourOrderText {
            get {
                return ResourceManager.GetString("TrackYourOrderText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Treats.
        /// </summary>
        public static string Treats {
            get {
                return ResourceManager.GetString("Treats", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Try Again.
        /// </summary>
        public static string TryAgainText {
            get {
                return ResourceManager.GetString("TryAgainText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type item barcode.
        /// </summary>
        public static string TypeItemBarcodeText {
            get {
                return ResourceManager.GetString("TypeItemBarcodeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to access.
        /// </summary>
        public static string UnableToAccessText {
            get {
                return ResourceManager.GetString("UnableToAccessText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unavailable.
        /// </summary>
        public static string UnavailableText {
            get {
                return ResourceManager.GetString("UnavailableText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unchecked.
        /// </summary>
        public static string UncheckedText {
            get {
                return ResourceManager.GetString("UncheckedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yes, dismiss.
        /// </summary>
        public static string UndoCategoryDismissalText {
            get {
                return ResourceManager.GetString("UndoCategoryDismissalText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Undo.
        /// </summary>
        public static string UndoText {
            get {
                return ResourceManager.GetString("UndoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There was an unexpected issue with your device camera..
        /// </summary>
        public static string UnexpectedCameraIssueAlertText {
            get {
                return ResourceManager.GetString("UnexpectedCameraIssueAlertText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to There was an unexpected issue with your pet image..
        /// </summary>
        public static string UnexpectedImageProcessIssueAlertText {
            get {
                return ResourceManager.GetString("UnexpectedImageProcessIssueAlertText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown dog/cat breed.
        /// </summary>
        public static string UnknownDogPetBreedText {
            get {
                return ResourceManager.GetString("UnknownDogPetBreedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unlimited Refills until.
        /// </summary>
        public static string UnlimitedRefillsUntilAccessibilityText {
            get {
                return ResourceManager.GetString("UnlimitedRefillsUntilAccessibilityText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unlimited Refills Until.
        /// </summary>
        public static string UnlimitedRefillsUntilText {
            get {
                return ResourceManager.GetString("UnlimitedRefillsUntilText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unlock.
        /// </summary>
        public static string Unlock {
            get {
                return ResourceManager.GetString("Unlock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To unlock discounts from our Nutrition Expert, simply upload a copy of any (one) of the following items below:
        /// 
        ///Current friend: Dog Walking, Day Care or Boarding Authorization.
        ///
        ///Physician&apos;s diet recommendation or directive for the new food change.
        ///
        ///Enrollment in Nutritional Consultation (aka Nutrition Consult), 
        ///Kitten Purchase photo or Adoption paperwork..
        /// </summary>
        public static string UnlockNutritionPerkText {
            get {
                return ResourceManager.GetString("UnlockNutritionPerkText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unlock Supplies perk by uploading a vet prescription..
        /// </summary>
        public static string UnlockSuppliesPerkText {
            get {
                return ResourceManager.GetString("UnlockSuppliesPerkText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unpunched.
        /// </summary>
        public static string UnPunchedText {
            get {
                return ResourceManager.GetString("UnPunchedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unread.
        /// </summary>
        public static string UnreadMessage {
            get {
                return ResourceManager.GetString("UnreadMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unread.
        /// </summary>
        public static string UnreadMessageAccessibilityText {
            get {
                return ResourceManager.GetString("UnreadMessageAccessibilityText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unselected.
        /// </summary>
        public static string UnselectedRadioButtonAccessibilityText {
            get {
                return ResourceManager.GetString("UnselectedRadioButtonAccessibilityText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unselected.
        /// </summary>
        public static string UnselectedText {
            get {
                return ResourceManager.GetString("UnselectedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unsubscribe all.
        /// </summary>
        public static string UnsubscribeAllText {
            get {
                return ResourceManager.GetString("UnsubscribeAllText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to until Next Reward on.
        /// </summary>
        public static string UntilNextRewardText {
            get {
                return ResourceManager.GetString("UntilNextRewardText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update your VitalCare Here.
        /// </summary>
        public static string UpdateYourVitalCareHereText {
            get {
                return ResourceManager.GetString("UpdateYourVitalCareHereText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update your VitalCare Rewards Here.
        /// </summary>
        public static string UpdateYourVitalCareRewardsHereText {
            get {
                return ResourceManager.GetString("UpdateYourVitalCareRewardsHereText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload authorization.
        /// </summary>
        public static string UploadAuthorizationText {
            get {
                return ResourceManager.GetString("UploadAuthorizationText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload from library.
        /// </summary>
        public static string UploadFromLibraryText {
            get {
                return ResourceManager.GetString("UploadFromLibraryText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload now!.
        /// </summary>
        public static string UploadNowText {
            get {
                return ResourceManager.GetString("UploadNowText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Up to date.
        /// </summary>
        public static string UpToDateText {
            get {
                return ResourceManager.GetString("UpToDateText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to US.
        /// </summary>
        public static string USCountryCodeText {
            get {
                return ResourceManager.GetString("USCountryCodeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use camera.
        /// </summary>
        public static string UseCameraText {
            get {
                return ResourceManager.GetString("UseCameraText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This item may only be used for.
        /// </summary>
        public static string UsedForText {
            get {
                return ResourceManager.GetString("UsedForText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vaccinations.
        /// </summary>
        public static string Vaccinations {
            get {
                return ResourceManager.GetString("Vaccinations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value selected. Select shipping frequency dropdown currently collapsed..
        /// </summary>
        public static string ValueSelectedSelectShippingFrequencyDropdownCurrentlyCollapsedText {
            get {
                return ResourceManager.GetString("ValueSelectedSelectShippingFrequencyDropdownCurrentlyCollapsedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle brand missing.
        /// </summary>
        public static string VehicleBrandMissingText {
            get {
                return ResourceManager.GetString("VehicleBrandMissingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle color missing.
        /// </summary>
        public static string VehicleColorMissingText {
            get {
                return ResourceManager.GetString("VehicleColorMissingText", resourceCulture);
            }
        }
    }
}
