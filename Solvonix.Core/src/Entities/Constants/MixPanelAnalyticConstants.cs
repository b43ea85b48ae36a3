namespace Solvonix.Core.Entities.Constants
{
    using Product = Solvonix.Core.Entities.Models.Shop.Product.Product;
    /// <summary>
    /// Every member is a const, so each string is copied into the calling code when it compiles.
    /// Changing a value only reaches other assemblies after they are rebuilt. The strings are the
    /// exact names the analytics service records, so a different spelling, case or spacing shows up
    /// there as a separate event or property.
    /// </summary>
    public static class MixPanelAnalyticConstants
    {
        public const string TabCCMyPetsEvent = "tab-cc my pets";
        public const string AppleAdTrackingAllow = "Apple-Ad-Tracking-Allow";
        public const string AppleAdTrackingDeny = "Apple-Ad-Tracking-Deny";
        public const string AccountSettingsEvent = "account-settings";
        public const string SolvonixLoveContentViewedEvent = "solvonix-love-content-viewed";
        public const string DonationAmountProperty = "donation amount";
        public const string ProductNutritionRedirectEvent = "product-nutrition-redirect";
        public const string AppliedToRepeatDeliveryEvent = "applied-to-repeat-delivery";
        /// <summary>
        /// This holds the same text as AppliedToCartClickedEvent, "applied-to-cart". Keep both in
        /// step, or reports that expect one name will be split across two.
        /// </summary>
        public const string AppliedToCartPropertyValue = "applied-to-cart";
        public const string AddToCartEvent = "add-to-cart";
        public const string CartShippingMethodPickupStoreSearchedEvent = "cart-shipping-method-pickup-store-searched";
        public const string CartShippingMethodPickupStoreCanceledEvent = "cart-shipping-method-pickup-store-canceled";
        /// <summary>
        /// The value ends in "pickup-clicked" while the name does not. Go by the value when
        /// matching this event to reports.
        /// </summary>
        public const string CartShippingMethodClickedEvent = "cart-shipping-method-pickup-clicked";
        public const string CartShippingMethodChangedEvent = "cart-shipping-method-changed";


        public const string AppBackgroundedEvent = "app-backgrounded";
        public const string AppForegroundedEvent = "app-foregrounded";
        public const string AppDeepLinkedEvent = "app-deeplinked";


        public const string PreCheckoutEvent = "pre-checkout";
        public const string PLPCitrusLoadedEvent = "plp-citrus-loaded";
        public const string PLPCitrusClickedEvent = "plp-citrus-clicked";
        public const string CheckoutEvent = "checkout";
        public const string CreateAccountClickedEvent = "create-account-clicked";
        public const string CreateAccountSucceededEvent = "create-account-succeed";
        public const string ForgotPasswordClickedEvent = "forgot-password-clicked";
        public const string ForgotPasswordSubmittedEvent = "forgot-password-submitted";
        public const string InStoreTrainingBookedEvent = "in-store-training-booked";
        public const string CCGuestAddPetClickedEvent = "cc-guest-add-pet-clicked";
        public const string ProfileAddPetSelectedEvent = "profile-summary-item-selected-add-pet-clicked";
        public const string PetsToggleEvent = "pets-toggle";
        public const string MembershipToggleEvent = "membership-toggle";
        public const string ShowMembershipCardEvent = "membership-show-pals-barcode";
        public const string HideMembershipCardEvent = "membership-hide-pals-barcode";
        public const string UpgradeMembershipClickEvent = "membership-upgrade-membership";
        public const string MembershipPetClickEvent = "membership-pet-selected";
        public const string MembershipBenefitClickEvent = "membership-pet-benefit";
        public const string MembershipDashboardClickEvent = "membership-vital-care-dashboard";
        public const string ReactiveMembershipShipClickedEvent = "reactive-membership-clicked";
        public const string GroomingRebookAppointmentEvent = "grooming-rebook-appointment";
        public const string UnknownPetsTabClickEvent = "unknown-pets-tab-click-event";
        public const string PetsTabLinkClickEvent = "pets-tab-link-click";
        public const string PetsTabButtonClickEvent = "pets-tab-button-click";
        public const string ShopCategoryClickedEvent = "shop-category-clicked";
        public const string GroomingBookedClickedEvent = "grooming-book-clicked";
        public const string BuyAgainClickedEvent = "buy-again-clicked";
        public const string ManageRepeatDeliveryClickedEvent = "manage-repeat-delivery-clicked";
        public const string VaccinationBookClickedEvent = "vaccination-book-clicked";
        public const string VitalCareDashboardClickedEvent = "vital-care-dashboard-clicked";
        public const string SignInClickedEvent = "sign-in-clicked";
        public const string LogInNoPetNavigateToAddPetClickedEvent = "login-no-pet-navigate-to-add-pet";
        public const string CCUserSignedInEvent = "cc-user-signed-in";
        public const string PalsRewardsEvents = "pals-rewards";
        /// <summary>
        /// This and the inbox events further down use spaced title case, not the hyphenated
        /// lowercase style used elsewhere. Both forms are kept exactly as the service has recorded
        /// them.
        /// </summary>
        public const string InboxIconClickedEvent = "Inbox Icon Clicked";
        public const string SignInOrCreateAccountClickedEvent = "sign-in-or-create-account-clicked";
        public const string DismissedClickedEvent = "dismissed";
        public const string UndoClickedEvent = "undo";
        public const string WHCReportClicked = "whc-report-clicked";
        public const string HomeCircleClickedEvent = "home-circle-clicked";
        public const string HomePetSwitchedEvent = "home-pet-switched";
        /// <summary>
        /// The vet-diet values start with a capital "V". The service would treat a lowercase
        /// version as a different event.
        /// </summary>
        public const string VetDietSubmittedEvent = "Vet-diet-submitted";
        public const string VetDietChooseFileClickedEvent = "Vet-diet-choose-file-clicked";
        public const string VetDietUploadAuthorizationClickedEvent = "Vet-diet-upload-authorization-clicked";
        public const string VetDietDoneEvent = "Vet-diet-done";

        public const string HomeSortPurchaseGetStartedEvent = "home-sort-purchase-get-started";
        public const string HomeSortPurchaseContinueEvent = "home-sort-purchase-continue";
        public const string HomeSortPurchaseSkipEvent = "home-sort-purchase-skip";

        public const string HomeWHDSelectPetViewedEvent = "home-whd-select-pet-viewed";
        public const string HomeWHDPetSelectedEvent = "home-whd-pet-selected";
        public const string HomeWHDAddPetEvent = "home-whd-add-pet";
        public const string HomeWHDViewedEvent = "home-whd-viewed";

        public const string HomeSortScreenViewedEvent = "home-sort-screen-viewed";
        public const string HomeSortFinishedViewedEvent = "home-sort-finished-viewed";
        public const string HomeSortPurchaseSortAllEvent = "home-sort-all-clicked";

        public const string HomeGoToWHDEvent = "home-go-to-whd";
        public const string HomeSortPurchaseFinishedEvent = "home-sort-purchase-finished";

        public const string ShopTabEvent = "tab-shop";
        public const string HomeTabEvent = "tab-home";
        public const string AccountTabEvent = "tab-account";
        public const string CartTabEvent = "tab-cart";
        public const string ServicesTabEvent = "tab-services";
        public const string HomePetBoardSwappedEvent = "home-pet-board-swapped";
        public const string EditPetProfileClickedEvent = "edit-pet-profile-clicked";
        /// <summary>
        /// The constant name says WHD, but the value starts with "whc-". Reports key on the value.
        /// </summary>
        public const string WHDFindStoreClickedEvent = "whc-find-store-clicked";
        public const string WHDGetStartedClickedEvent = "whd-get-started";
        public const string WHCViewAllEvent = "whc-view-all";
        public const string WHCShopNowEvent = "whc-shop-now";
        public const string WHCButtonClickEvent = "whc-button-click";
        public const string GroomingBookedEvent = "grooming-booked";
        public const string VetHospitalBookedEvent = "vet-hospital-booked";
        public const string PetCreationViaProfileCreationCancelledEvent = "pet-creation-via-profile-creation-cancelled";
        public const string PetProfilePetPassedClickedEvent = "pet-profile-pet-passed-clicked";
        public const string PetProfilePetPassedSavedEvent = "pet-profile-pet-passed-saved";
        public const string PetProfilePassedPetHiddenEvent = "pet-profile-passed-pet-hidden";
        public const string PetProfilePassedPetHiddenConfirmedEvent = "pet-profile-passed-pet-hidden-confirmed";
        public const string PetProfileRemoveClickedEvent = "pet-profile-remove-clicked";
        public const string PetProfileRemoveConfirmedEvent = "pet-profile-remove-confirmed";
        public const string PlaceOrderClicked = "place-order-clicked";
        public const string InboxMessageReadEvent = "Inbox Message Read";
        public const string InboxMessageDeletedEvent = "Inbox Message Deleted";
        public const string RemoveAllEvent = "Remove All";
        public const string AccountDeleteStartEvent = "account-delete-start";
        public const string AccountDeleteConfirmEvent = "account-delete-confirm";
        public const string AccountDeleteCompleteEvent = "account-delete-complete";
        public const string BonusEvent = "bonus";
        public const string LearnMoreEvent = "learn-more";
        public const string PerkRedeemEvent = "perk-redeem";
        public const string TrackOrderShipmentClickedEvent = "order-track-shipment";
        public const string ProfileCustomerServiceCallEvent = "profile-call-customer-service";
        public const string ProfileLegalHelpClickEvent = "profile-legal-help";
        public const string ProfileOrdersClickEvent = "profile-orders";
        public const string ProfileCommunicationClickEvent = "profile-communication";
        public const string ProfileMyStoreClickEvent = "profile-my-store";
        public const string ProfileSignOutEvent = "profile-signout";
        public const string ProfileWalletClickEvent = "profile-wallet";
        public const string ProfileBuyAgainClickEvent = "profile-buy-again";
        public const string WholeHealthCheckRecommendationsEventValue = "whc-see-recommendations";
        public const string ProfileAddressBookClickEvent = "profile-address-book";
        public const string ProfileMyVetClickEvent = "profile-my-vet";
        public const string ProfileRepeatDeliveryClickEvent = "profile-repeat-delivery";
        public const string ProfileMyPrescriptionsClickEvent = "profile-my-prescription";
        public const string ServicesGroomingClickEvent = "services-grooming";
        public const string ServicesVetClickEvent = "services-vet";
        public const string ServicesDogTrainingClickEvent = "services-in-store-training";
        public const string RepeatDeliveryRedirectClickEvent = "repeatdelivery-nutrition-redirect";
        public const string PerkView = "perk-view";
        public const string ManageGroomingBookEvent = "manage-grooming-book";
        public const string ManageGroomingReBookEvent = "manage-grooming-rebook";
        public const string ManageGroomingRescheduleEvent = "manage-grooming-reschedule";
        public const string ManageGroomingCancelAppointmentEvent = "manage-grooming-cancel-appointment";
        /// <summary>
        /// NutritionBonusEnrollmentEventProperty further down holds the same string. The same text
        /// is therefore used both as an event name and as a property name.
        /// </summary>
        public const string NutritionBonusEnrollmentEvent = "nutrition-bonus-enrollment";
        public const string SuppliesPerkEnrollmentEvent = "supplies-bonus-enrollment";
        public const string SpaClubPunchCouponEvent = "spaclub-punch-coupon";
        public const string SpaClubPunchClickEvent = "spaclub-punch-click";
        public const string MyStoreInfoEvent = "my-store-info";
        public const string ShopTabMyStoreBannerTappedEvent = "shop-my-store-banner";
        /// <summary>
        /// This value is camelCase with no hyphen, unlike the neighbouring event names. Keep it as
        /// written.
        /// </summary>
        public const string ShippingChargeEvent = "shippingCharge";
        public const string PayWithCardClickEvent = "pay-with-credit-card-clicked";
        public const string PayWithPayPalClickEvent = "pay-with-paypal-clicked";
        public const string PayWithApplePayClickEvent = "pay-with-applepay-clicked";
        public const string PayWithKlarnaClickEvent = "pay-with-klarna-clicked";
        public const string AddCreditCardViewedEvent = "credit-add-card-form-viewed";
        public const string AddCreditCardFormSavedEvent = "credit-add-card-form-saved";
        public const string AddCreditCardClickedEvent = "credit-add-card-clicked";
        public const string PalsRewardAppliedEvent = "pals-reward-applied";
        public const string PalsRewardRemovedEvent = "pals-reward-removed";
        public const string PalsRewardAppliedMultipleEvent = "pals-reward-applied-multiple";
        public const string PalsUpdateEvent = "pals-update";
        public const string PalsRewardsProfileCouponLoadEvent = "profile-palsrewards-couponload";
        public const string PromoCodeAppliedEvent = "promo-code-applied";
        public const string PromoCodeRemovedEvent = "promo-code-removed";
        public const string PartnerLinkedEvent = "partner-linked";
        public const string ExistingPalsLinkedEvent = "existing-pals-linked";
        public const string StorePickupFilterAppliedEvent = "store-pickup-filter-applied";
        public const string SameDayDeliveryFilterAppliedEvent = "same-day-delivery-filter-applied";
        /// <summary>
        /// SuppliesBonusEventProperty holds the same "supplies-bonus" text. Changing one without
        /// the other separates the event from the property.
        /// </summary>
        public const string SuppliesClubBonusEvents = "supplies-bonus";
        public const string SolvonixLoveDonateNowClickedEvent = "solvonix-love-donate-now-clicked";
        public const string AddToRepeatDeliveryClickedEvent = "add-to-repeat-delivery-clicked";
        public const string AddToRepeatDeliveryConfirmedEvent = "add-to-repeat-delivery-confirmed";
        /// <summary>
        /// A first-run event and a general run event are both defined. The first-run one is a
        /// separate name, so a launch can be counted under either or both.
        /// </summary>
        public const string TrackRunEvent = "track-run-event";
        public const string TrackFirstRunEvent = "track-first-run-event";
        public const string DeliveryWindowTimeSelectedEvent = "delivery-window-time-selected";
        public const string DeliveryWindowClickedEvent = "delivery-window-clicked";
        public const string PushNotificationsAppAcceptProperty = "push-notifications-app-accept";
        public const string PushNotificationsAppDismissProperty = "push-notifications-app-dismiss";
        public const string NutritionPerkAppliedToRDClickedEvent = "nutrition-applied-to-repeat-delivery";
        public const string SuppliesPerkAppliedToRDClickedEvent = "supplies-applied-to-repeat-delivery";
        public const string NutritionAppliedToCartClickedEvent = "nutrition-applied-to-cart";
        public const string SuppliesAppliedToCartClickedEvent = "supplies-applied-to-cart";
        /// <summary>
        /// This duplicates AppliedToCartPropertyValue. Both hold "applied-to-cart".
        /// </summary>
        public const string AppliedToCartClickedEvent = "applied-to-cart";
        public const string MembershipTrackingEvent = "membership-tracking";
        public const string FoodCoachTrackingEvent = "foodcoach-tracking";

        /// <summary>
        /// This event is added to track notification regardless of whether app is foreground, background or closed.
        /// Event is fired on both Android & iOS.
        /// </summary>
        public const string PushNotificationTappedEvent = "Push Notification Tapped";

        /// <summary>
        /// Track event - Shipping Options
        /// </summary>
        public const string ShippingOptionsEvent = "Shipping Options";

        /// <summary>
        /// Track event when user toggles all items on in shopping cart
        /// </summary>
        public const string CheckoutRdToggleOnEvent = "checkout-rd-toggle-all-on";

        /// <summary>
        /// Track event when user toggles all items off in shopping cart
        /// </summary>
        public const string CheckoutRdToggleOffEvent = "checkout-rd-toggle-all-off";

        /// <summary>
        /// Track event when user select a product toggle in shopping cart
        /// </summary>
        public const string CheckoutRdToggleProductOnEvent = "checkout-rd-toggle-product-on";

        /// <summary>
        /// Track event when user de-select a product toggle in shopping cart
        /// </summary>
        public const string CheckoutRdToggleProductOffEvent = "checkout-rd-toggle-product-off";

        /// <summary>
        /// Track event - RD Product Detail
        /// </summary>
        public const string RDProductDetailEvent = "RD Product Detail";

        public const string OfferClickedTrackingEvent = "offer";

        public const string CartItemDeletedEvent = "cart-item-deleted";
        public const string AddPetOrSigninViewedEvent = "add-pet-or-signin-viewed";
        public const string AddPetTypeSelectViewedEvent = "add-pet-type-select-viewed";
        public const string AddPetTypeSelectCanceledEvent = "add-pet-type-select-canceled";
        public const string AddPetPetInfoViewedEvent = "add-pet-pet-info-viewed";
        public const string AddPetAddPhotoViewedEvent = "add-pet-add-photo-viewed";
        public const string CreateAccountYourInfoViewedEvent = "create-account-your-info-viewed";
        public const string CheckoutLoginViewedEvent = "checkout-login-viewed";
        public const string ContinueAsGuestClickedEvent = "continue-as-guest-clicked";
        public const string CheckoutSignInClickedEvent = "checkout-sign-in-clicked";
        public const string GeneralLoginViewedEvent = "general-login-viewed";
        public const string PushNotificationAllowEvent = "push-notifications-os-allow";
        public const string LoginEvent = "login";
        public const string ProductSearchEvent = "product-search";
        public const string ViewCategoryEvent = "view-category";
        public const string ViewProductsEvent = "view-product";
        public const string CartViewedEvent = "cart-viewed";
        public const string UpdateAirshipNamedUserEvent = "update-airship-named-user";
        public const string DeviceNotSupportedEvent = "device-not-supported";
        public const string AutoLogoutEvent = "auto-logout";
        public const string PetCreateEvent = "pet-create";
        public const string LoginGuestEvent = "login-guest";
        public const string SearchLandingPageViewedEvent = "search-landing-page-viewed";
        public const string SearchIconClickedEvent = "search-icon-click";
        public const string SearchNoResultFoundViewedEvent = "search-no-result-found-viewed";
        public const string SearchBoxRecommendationClickEvent = "search-box-recommendation-click";
        public const string UserSessionWipedOut = "user-session-wiped-out";

        //Curbside Begins
        public const string CurbsideBannerShopViewStatusClickEvent = "curbside-banner-shop-tab-selected";

        public const string CurbsideBannerCompleteCareViewStatusClickEvent = "curbside-banner-home-tab-selected";
        public const string CurbsideStoreClosedViewEvent = "curbside-store-closed-view";
        public const string CurbsideOrderPreparingViewEvent = "curbside-order-preparing-view";
        public const string CurbsideOnMyWayViewEvent = "curbside-onmyway-view";
        public const string CurbsideIamHereViewEvent = "curbside-imhere-view";
        public const string CurbsideSitTightViewEvent = "curbside-sit-tight-view";
        public const string CurbsideStoreBusyViewEvent = "curbside-store-busy-view";
        public const string CurbsideOnMyWaySelectedEvent = "curbside-on-my-way-selected";
        public const string CurbsideIamHereSelectedEvent = "curbside-im-here-selected";
        public const string CurbsideRemindStoreSelectedEvent = "curbside-remind-store-selected";
        public const string CurbsideSaveCarDetailsSelectedEvent = "curbside-save-car-details-selected";
        public const string CurbsideCallStoreEvent = "curbside-call-store";
        public const string CurbsideOrderPickedUpEvent = "curbside-order-pickedup-view";

        /// <summary>
        /// The capital "C" sets this apart from the other curbside values, which are all lowercase.
        /// </summary>
        public const string CurbsideGeoSettingClickEvent = "Curbside-geo-setting-click";
        //Curbside Ends

        public const string FreshPetRecipeProperty = "freshpet-recipe";
        /// <summary>
        /// This value has a capital "C" in "Cart", unlike FreshpetItemsInCartPropertyValue further
        /// down. The two are different keys.
        /// </summary>
        public const string FreshPetItemsInCartProperty = "freshpet-items-Cart";
        public const string FreshPetQuizPageViewedEvent = "freshpet-pet-planready-screen";
        public const string FreshPetQuizRecommendationsReviewPageViewedEvent = "freshpet-pet-planselect-screen";
        public const string FreshPetQuizConfirmationPageViewedEvent = "freshpet-pet-planreview-screen";
        public const string FreshPetLandingPageViewedEvent = "freshpet-intro-screen";
        public const string FreshPetZipCodeViewedEvent = "freshpet-zipcode-screen";
        public const string FreshPetPetSelectionPageViewedEvent = "freshpet-pet-select-screen";
        public const string FreshPetAddPetInformationPageViewedEvent = "freshpet-pet-info-screen";
        public const string FreshPetAddPetWeightPageViewedEvent = "freshpet-pet-weight-screen";
        public const string FreshPetBodyTypePageViewedEvent = "freshpet-pet-bodytype-screen";
        public const string FreshPetActivityLevelPageViewedEvent = "freshpet-pet-activitylevel-screen";
        public const string FreshPetHasAllergiesQuestionPageViewedEvent = "freshpet-pet-allergies-screen";
        /// <summary>
        /// This is the second allergies screen. It differs from the first only by the trailing "2".
        /// </summary>
        public const string FreshPetAllergiesSelectionQuestionPageViewedEvent = "freshpet-pet-allergies-screen2";
        public const string FreshPetHealthGoalsPageViewedEvent = "freshpet-pet-healthgoal-screen";

        public const string FreshPetUnavailableZipErrorEvent = "freshpet-unavailable-zip-error";
        public const string FreshPetUnderweightError = "freshpet-underweight-error";
        public const string FreshPetAllergiesError = "freshpet-allergies-error";

        public const string SaveForLaterClickEvent = "save-for-later-click";
        public const string MoveToCartClickEvent = "move-to-cart-click";
        public const string SaveForLaterPageViewEvent = "save-for-later-page-view";

        public const string StorePickupFilterProperty = "Store Pickup Filter";
        public const string KeywordsProperty = "Keywords";
        public const string LoginTypeProperty = "Login Type";
        public const string LoginThirdPartyProperty = "Third Party";
        public const string SolvonixLoveDonationAppliedEvent = "solvonix-love-donation-applied";
        public const string HasBPOUSEventProperty = "Has BPOUS";
        public const string ItemsInCartEventProperty = "itemsinCart";
        public const string SpaClubEnrollmentEventProperty = "spa-club-enrollment";
        public const string ViewedQualifyingPurchasesEventProperty = "viewed-qualifying-purchases";
        /// <summary>
        /// This is the same text as NutritionBonusEnrollmentEvent.
        /// </summary>
        public const string NutritionBonusEnrollmentEventProperty = "nutrition-bonus-enrollment";
        public const string NutritionBonusEventProperty = "nutrition-bonus";
        /// <summary>
        /// This is the same text as SuppliesClubBonusEvents.
        /// </summary>
        public const string SuppliesBonusEventProperty = "supplies-bonus";
        /// <summary>
        /// UsedSolvoNixPayEventProperty holds the identical string. Either name sends the same
        /// property.
        /// </summary>
        public const string UsedSolvonixPayEventProperty = "Used Petcopay";
        public const string PalsRewardsProperty = "Pals Rewards";
        public const string MessageIdProperty = "message_id";
        public const string MessageTitleProperty = "message_title";
        public const string MessageValueProperty = "message_value";
        public const string NotificationTypeProperty = "notification_type";
        public const string TimeProperty = "time";
        public const string TotalMessagesProperty = "total_messages";
        /// <summary>
        /// PalsNumberProperty holds the identical "Pals Number" string.
        /// </summary>
        public const string PalsNumber = "Pals Number";
        public const string PunchedProperty = "punched";
        /// <summary>
        /// The delivery-method values come in short and long forms. "Pickup", "Ship" and "Delivery"
        /// are separate strings from "One Time Delivery" and "Same Day Delivery". Sending the short
        /// form for one order and the long form for another records two different values.
        /// </summary>
        public const string DeliveryMethodBopusEventProperty = "Pickup";
        public const string DeliveryMethodOneTimeEventProperty = "Ship";
        public const string DeliveryMethodOneTimeDeliveryEventProperty = "One Time Delivery";
        public const string DeliveryMethodSameDayEventProperty = "Delivery";
        public const string DeliveryMethodSameDayDeliveryEventProperty = "Same Day Delivery";
        /// <summary>
        /// "N/A" is different from NotApplicablePropertyValue ("NA"). The two are not
        /// interchangeable in reports.
        /// </summary>
        public const string DeliveryMethodNAEventProperty = "N/A";
        public const string ShippingMethodTrackingEventProperty = "Shipping Method";
        public const string SkuTrackingEventProperty = "Sku";
        public const string DeepLinkUrlEventProperty = "Deep Link URL";
        public const string DeepLinkPageCategoryEventProperty = "Deep Link Page Category";
        public const string DeepLinkPageEventProperty = "Deep Link Page";

        /// <summary>
        /// To track click handler for membership tab
        /// </summary>
        public const string MembershipPetMethodClickedEvent = "membership-pet-method-clicked";

        /// <summary>
        /// To track click handler for membership tab
        /// </summary>
        public const string MembershipDashboardMethodClickedEvent = "membership-vital-care-method-dashboard-clicked";

        /// <summary>
        /// To track click handler for  update paymentmethod in membership tab
        /// </summary>
        public const string UpdatePaymentMethodDashboardClickedEvent = "update-payment-method-vital-care-dashboard-clicked";

        /// <summary>
        /// To set the event name as Checkout Type
        /// </summary>
        public const string CheckoutTypeEventProperty = "Checkout Type";

        /// <summary>
        /// To set the event name as Product Id
        /// </summary>
        public const string ProductIDEventProperty = "Product Id";

        /// <summary>
        /// To set the event name as Brand
        /// </summary>
        public const string BrandEventProperty = "Brand";

        /// <summary>
        /// To set the event name as Product Name
        /// </summary>
        public const string ProductNameEventProperty = "Product Name";

        /// <summary>
        /// To set the event name as PLP Position
        /// </summary>
        public const string PLPPositionEventProperty = "PLP Position";

        /// <summary>
        /// To set the event name as Came From
        /// </summary>
        public const string CameFromEventProperty = "Came From";

        /// <summary>
        /// To set the event name as cart size
        /// </summary>
        public const string CartSizeEventProperty = "cartSize";

        /// <summary>
        /// To set the event name as cart value
        /// </summary>
        public const string CartValueEventProperty = "cartValue";

        /// <summary>
        /// To set the event name as quantity
        /// </summary>
        public const string QuantityEventProperty = "Quantity";

        /// <summary>
        /// To set the event name as complete care empty categories fulfilled
        /// </summary>
        public const string CompleteCareEmptyCategoriesFulfilledEventProperty = "Complete Care Empty Categories Fulfilled";

        /// <summary>
        /// To set the event name as complete care one time purchase
        /// </summary>
        public const string CompleteCareOneTimePurchaseEventProperty = "Complete Care One Time Purchase";

        /// <summary>
        /// To set the event name as complete care RD Scheduled
        /// </summary>
        public const string CompleteCareRDScheduledEventProperty = "Complete Care RD Scheduled";

        /// <summary>
        /// To set the event name as Has BOPUS
        /// </summary>
        public const string HasBopusEventProperty = "Has BOPUS";

        /// <summary>
        /// To set the event name as Has Curbside
        /// </summary>
        public const string HasCurbsideEventProperty = "Has Curbside";

        /// <summary>
        /// To set the event name as Has RD
        /// </summary>
        public const string HasRDEventProperty = "Has RD";

        /// <summary>
        /// To set the event name as Has RX
        /// </summary>
        public const string HasRXEventProperty = "Has RX";

        /// <summary>
        /// To set the event name as Has Same Day
        /// </summary>
        public const string HasSameDayEventProperty = "Has Same Day";

        /// <summary>
        /// To set the event name as orderConfirmationNumber
        /// </summary>
        public const string OrderConfirmationNumberEventProperty = "orderConfirmationNumber";

        /// <summary>
        /// To set the event name as paymentMethodType
        /// </summary>
        public const string PaymentMethodTypeEventProperty = "paymentMethodType";

        /// <summary>
        /// To set the event name as productNames
        /// </summary>
        public const string ProductNamesEventProperty = "productNames";

        /// <summary>
        /// To set the event name as Purchased Cat Nutrition
        /// </summary>
        public const string PurchasedCatNutritionEventProperty = "Purchased Cat Nutrition";

        /// <summary>
        /// To set the event name as SKU List
        /// </summary>
        public const string SKUListEventProperty = "SKU List";

        /// <summary>
        /// To set the event name as Used Apple Pay
        /// </summary>
        public const string UsedApplePayEventProperty = "Used Apple Pay";

        /// <summary>
        /// To set the event name as Used SolvoNixPay
        /// </summary>
        public const string UsedSolvoNixPayEventProperty = "Used Petcopay";

        /// <summary>
        /// To set the event name as Page Category
        /// </summary>
        public const string PageCategoryEventProperty = "Page Category";

        /// <summary>
        /// To set the event name as Vital Care Member
        /// </summary>
        public const string VitalCareMemberProperty = "Vital Care Member";

        /// <summary>
        /// To set the event name as Page Category
        /// </summary>
        public const string PageCategoryProperty = "Page Category";

        /// <summary>
        /// To set the event name as Navigation
        /// </summary>
        public const string NavigationProperty = "Navigation";

        /// <summary>
        /// To set the event name as link name
        /// </summary>
        public const string LinkNameProperty = "Link Name";

        /// <summary>
        /// To set the event name as SKU
        /// </summary>
        public const string SKUProperty = "SKU";

        /// <summary>
        /// To set the event name as Alert
        /// </summary>
        public const string AlertProperty = "Alert";

        /// <summary>
        /// To set the event name as has items
        /// </summary>
        public const string HasItemsProperty = "Has Items";

        /// <summary>
        /// To set the event name as sorting item QTY
        /// </summary>
        public const string SortingItemQtyEventProperty = "Sorting Item QTY";

        /// <summary>
        /// To set the event name as sorting pet qty
        /// </summary>
        public const string SortingPetQtyEventProperty = "Sorting Pet QTY";

        /// <summary>
        /// To set the event name as sort order
        /// </summary>
        public const string SortOrderEventProperty = "Sort Order";

        /// <summary>
        /// To set the event name as Purchase for
        /// </summary>
        public const string PurchaseForProperty = "Purchase For";

        /// <summary>
        /// To set the event name as Pet Sub Category
        /// </summary>
        public const string PetSubCategoryProperty = "Pet SubCategory";

        /// <summary>
        /// To set the event name as Destination
        /// </summary>
        public const string DestinationProperty = "Destination";

        /// <summary>
        /// To set the event name as Enrolled
        /// </summary>
        public const string EnrolledProperty = "Enrolled";

        /// <summary>
        /// To set the event name as Pet Name
        /// </summary>
        public const string PetNameProperty = "Pet Name";

        /// <summary>
        /// To set the event name as Came From
        /// </summary>
        public const string CameFromProperty = "Came From";

        /// <summary>
        /// To set the event name as Username
        /// </summary>
        public const string UserNameProperty = "Username";

        /// <summary>
        /// To set the event name as Is New Account
        /// </summary>
        public const string IsNewAccountProperty = "Is New Account";

        /// <summary>
        /// To set the event name as Account Type
        /// </summary>
        public const string AccountTypeProperty = "Account Type";

        /// <summary>
        /// To set the event name as file name
        /// </summary>
        public const string FileNameProperty = "file_name";

        /// <summary>
        /// To set the event name as method name
        /// </summary>
        public const string MethodNameProperty = "method_name";

        /// <summary>
        /// To set the event name as exception message
        /// </summary>
        public const string ExceptionMessageProperty = "ExceptionMessage";

        /// <summary>
        /// To set the event name as Inbox clicked
        /// </summary>
        public const string InboxClickedProperty = "inbox_clicked";

        /// <summary>
        /// To set the event name as circle category
        /// </summary>
        public const string CircleCategoryProperty = "Circle Category";

        /// <summary>
        /// To set the event name as circle sub category
        /// </summary>
        public const string CircleSubCategoryProperty = "Circle Sub Category";

        /// <summary>
        /// To set the event name as circle position
        /// </summary>
        public const string CirclePositionProperty = "Circle Position";

        /// <summary>
        /// To set the event name as Marketing Campaign
        /// </summary>
        public const string MarketingCampaignProperty = "Marketing Campaign";

        /// <summary>
        /// To set the event name as Marketing Channel
        /// </summary>
        public const string MarketingChannelProperty = "Marketing Channel";

        /// <summary>
        /// To set the event name as Marketing Feature
        /// </summary>
        public const string MarketingFeatureProperty = "Marketing Feature";

        /// <summary>
        /// To set the event name as Marketing Ad Partner
        /// </summary>
        public const string MarketingAdPartnerProperty = "Marketing Ad Partner";

        /// <summary>
        /// To set the event name as Marketing Campaign key
        /// </summary>
        public const string MarketingCampaignPropertyKey = "~campaign";

        /// <summary>
        /// To set the event name as Marketing Channel key
        /// </summary>
        public const string MarketingChannelPropertyKey = "~channel";

        /// <summary>
        /// To set the event name as Marketing Feature key
        /// </summary>
        public const string MarketingFeaturePropertyKey = "~feature";

        /// <summary>
        /// To set the event name as Marketing Ad Partner key
        /// </summary>
        public const string MarketingAdPartnerPropertyKey = @"$3p=a_[partner_name]";

        /// <summary>
        /// To set the event name as Purchase For list
        /// </summary>
        public const string PurchaseForListEventProperty = "Purchase For";

        /// <summary>
        /// To set the event name as Previous Event
        /// </summary>
        public const string PreviousEventProperty = "Previous Event";

        /// <summary>
        /// To set the event name as Product SKU
        /// </summary>
        public const string ProductSkuProperty = "Product Sku";

        /// <summary>
        /// To set the event name as recommendation Category
        /// </summary>
        public const string RecommendationCategoryProperty = "Recommendation Category";

        /// <summary>
        /// To set the event name as Category Id
        /// </summary>
        public const string CategoryIdProperty = "CategoryId";

        /// <summary>
        /// To set the event name as Pals number
        /// </summary>
        public const string PalsNumberProperty = "Pals Number";

        /// <summary>
        /// To set the event name as Delivery Method
        /// </summary>
        public const string DeliveryMethodProperty = "Delivery Method";

        /// <summary>
        /// To set the event name as Purchased Cat Litter
        /// </summary>
        public const string PurchasedCatLitterProperty = "Purchased Cat Litter";

        /// <summary>
        /// To set the event name as Purchased Cat Treats & Chews
        /// </summary>
        public const string PurchasedCatTreatsChewsProperty = "Purchased Cat Treats & Chews";

        /// <summary>
        /// To set the event name as Purchased Dog Dental
        /// </summary>
        public const string PurchasedDogDentalProperty = "Purchased Dog Dental";

        /// <summary>
        /// To set the event name as Purchased Dog Flea & Tick
        /// </summary>
        public const string PurchasedDogFleaTickProperty = "Purchased Dog Flea & Tick";

        /// <summary>
        /// To set the event name as Purchased Dog Nutrition
        /// </summary>
        public const string PurchasedDogNutritionProperty = "Purchased Dog Nutrition";

        /// <summary>
        /// To set the event name as Purchased Dog Toys
        /// </summary>
        public const string PurchasedDogToysProperty = "Purchased Dog Toys";

        /// <summary>
        /// To set the event name as Purchased Dog Treats & Chews
        /// </summary>
        public const string PurchasedDogTreatsChewsProperty = "Purchased Dog Treats & Chews";

        /// <summary>
        /// To set the event name as Purchased Fish Supplies
        /// </summary>
        public const string PurchasedFishSuppliesProperty = "Purchased Fish Supplies";

        /// <summary>
        /// To set the event name as Purchased Reptile Nutrition
        /// </summary>
        public const string PurchasedReptileNutritionProperty = "Purchased Reptile Nutrition";

        /// <summary>
        /// To set the event name as Purchased Reptile Supplies
        /// </summary>
        public const string PurchasedReptileSuppliesProperty = "Purchased Reptile Supplies";

        /// <summary>
        /// To set the event name as Purchased Small Animal Supplies
        /// </summary>
        public const string PurchasedSmallAnimalSuppliesProperty = "Purchased Small Animal Supplies";

        /// <summary>
        /// To set the event name as RD Order Type
        /// </summary>
        public const string RDOrderTypeProperty = "RD Order Type";

        /// <summary>
        /// To set the event name as Purchased Cat Toys
        /// </summary>
        public const string PurchasedCatToysProperty = "Purchased Cat Toys";

        /// <summary>
        /// To set the event name as Purchased Small Animal Nutrition
        /// </summary>
        public const string PurchasedSmallAnimalNutritionProperty = "Purchased Small Animal Nutrition";

        /// <summary>
        /// To set the event name as Purchased Bird Nutrition
        /// </summary>
        public const string PurchasedBirdNutritionProperty = "Purchased Bird Nutrition";

        /// <summary>
        /// To set the event name as Purchased Bird Supplies
        /// </summary>
        public const string PurchasedBirdSuppliesProperty = "Purchased Bird Supplies";

        /// <summary>
        /// To set the event name as Purchased Cat Flea & Tick
        /// </summary>
        public const string PurchasedCatFleaTickProperty = "Purchased Cat Flea & Tick";

        /// <summary>
        /// To set the event name as Purchased Fish Nutrition
        /// </summary>
        public const string PurchasedFishNutritionProperty = "Purchased Fish Nutrition";

        /// <summary>
        /// To set the event name as Gift Card Total
        /// </summary>
        public const string GiftCardTotalProperty = "Gift Card Total";

        /// <summary>
        /// To set the event name as Used Gift Card
        /// </summary>
        public const string UsedGiftCardProperty = "Used Gift Card";

        /// <summary>
        /// To set the event name as Purchased Cat Dental
        /// </summary>
        public const string PurchasedCatDentalProperty = "Purchased Cat Dental";

        /// <summary>
        /// To set the event name as customer id
        /// </summary>
        public const string CustomerIdProperty = "customerId";

        /// <summary>
        /// To set the event name as nutrition perk enrolled
        /// </summary>
        public const string NutritionPerkEnrolledProperty = "Nutrition Perk Enrolled";

        /// <summary>
        /// To set the event name as supplies perk enrolled
        /// </summary>
        public const string SuppliesPerkEnrolledProperty = "Supplies Perk Enrolled";

        /// <summary>
        /// To set the event name as exception is_expected
        /// </summary>
        public const string IsExpectedProperty = "is_expected";

        /// <summary>
        /// To set the event name as exception error title
        /// </summary>
        public const string ErrorTitleProperty = "error_title";

        /// <summary>
        /// To set the event name as exception error message
        /// </summary>
        public const string ErrorMessageProperty = "error_message";

        /// <summary>
        /// To set the event name as exception error exception
        /// </summary>
        public const string ErrorExceptionProperty = "error_exception";

        /// <summary>
        /// To set the event name as Mobile app version
        /// </summary>
        public const string MobileAppVersionProperty = "mobile_app_version";

        /// <summary>
        /// To set the event name as Api URI verb
        /// </summary>
        public const string ApiUriVerbProperty = "API_URI_VERB";

        /// <summary>
        /// To set the event name as Wifi Health
        /// </summary>
        public const string WifiHealthProperty = "Wifi Health";

        /// <summary>
        /// To set the event name as Page
        /// </summary>
        public const string PageProperty = "Page";

        /// <summary>
        /// To set the event name as Add On Type
        /// </summary>
        public const string AddOnTypeProperty = "Add On Type";

        /// <summary>
        /// To set the event name as Product
        /// </summary>
        public const string ProductProperty = "Product";

        /// <summary>
        /// To set the event name as checkout Type
        /// </summary>
        public const string CheckoutTypeTwoEventProperty = "checkout Type";

        /// <summary>
        /// To set the event name as Accessibility Enabled
        /// </summary>
        public const string AccessibilityEnabledProperty = "Accessibility Enabled";

        /// <summary>
        /// To set the event name as Subtotal Revenue
        /// </summary>
        public const string SubtotalRevenueProperty = "Subtotal Revenue";

        /// <summary>
        /// To set the event name as Shipping Revenue
        /// </summary>
        public const string ShippingRevenueProperty = "Shipping Revenue";

        /// <summary>
        /// To set the event name as Tax Revenue
        /// </summary>
        public const string TaxRevenueProperty = "Tax Revenue";

        /// <summary>
        /// To set the event name as Revenue
        /// </summary>
        public const string RevenueProperty = "Revenue";

        /// <summary>
        /// To set the event name as Donation
        /// </summary>
        public const string DonationProperty = "Donation";

        /// <summary>
        /// To set the event name as Promotions
        /// </summary>
        public const string PromotionsProperty = "Promotions";

        /// <summary>
        /// To set the event name as Pals Discounts
        /// </summary>
        public const string PalsRewardDiscountsProperty = "PalsRewardDiscounts";

        /// <summary>
        /// To set the event name as Nutrition Perk Eligible Purchase Flag
        /// </summary>
        public const string NutritionPerkEligiblePurchaseFlagProperty = "Nutrition Perk Eligible Purchase Flag";

        /// <summary>
        /// To set the event name as Supplies Perk Eligible Purchase Flag
        /// </summary>
        public const string SuppliesPerkEligiblePurchaseFlagProperty = "Supplies Perk Eligible Purchase Flag";

        /// <summary>
        /// To set the event name as Vital Care Premier
        /// </summary>
        public const string VitalCarePremier = "Vital Care Premier";

        /// <summary>
        /// These offer keys are lowercase and use snake_case where they are compound. Several other
        /// keys in this class are title case.
        /// </summary>
        public const string UserNotificationsStatusProperty = "status";

        public const string OfferPositionProperty = "position";

        public const string OfferImageNameProperty = "image_name";

        public const string OfferImageOrderProperty = "image_order";

        /// <summary>
        /// Preferred Store - Has Preferred Store
        /// </summary>
        public const string HasPreferredStore = "Has Preferred Store";

        /// <summary>
        /// Preferred Store - GPS Permissions Enabled
        /// </summary>
        public const string GpsPermissionEnabled = "GPS Permissions Enabled";

        /// <summary>
        /// Preferred Store - Preferred Store Number
        /// </summary>
        public const string PreferredStoreNumber = "Preferred Store Number";

        /// <summary>
        /// Preferred Store - Preferred Store Postal Code
        /// </summary>
        public const string PreferredStorePostalCode = "Preferred Store Postal Code";

        /// <summary>
        /// Preferred Store - Preferred Store Name
        /// </summary>
        public const string PreferredStoreName = "Preferred Store Name";

        /// <summary>
        /// Cart - Deleted SKU
        /// </summary>
        public const string DeletedSkuProperty = "deletedSKU";

        /// <summary>
        /// Cart - Deleted Product
        /// </summary>
        public const string DeleteProductProperty = "deletedProduct";

        /// <summary>
        /// These are values, not keys. Each one is a camelCase token that a caller sends as the
        /// content of a property.
        /// </summary>
        public const string FreshPetRecipePropertyValue = "freshpetRecipe";
        public const string FreshPetCartSizePropertyValue = "freshpetCartSize";
        public const string FreshpetCartValuePropertyValue = "freshpetCartValue";
        public const string FreshpetItemsInCartPropertyValue = "freshpetItemsInCart";
        public const string FreshpetPetNamePropertyValue = "freshpetPetName";
        public const string FreshpetOrigCartValuePropertyValue = "freshpetOrigCartValue";
        /// <summary>
        /// The identifier starts lowercase. Callers must use that exact casing, because C#
        /// identifiers are case-sensitive.
        /// </summary>
        public const string freshpetZipcodePropertyValue = "freshpetZipcode";
        /// <summary>
        /// Pet Profile Property - Pet Weight
        /// </summary>
        public const string PetWeightProperty = "weight";

        /// <summary>
        /// Pet Profile Property - Pet Type
        /// </summary>
        public const string PetTypeProperty = "pet_type";

        /// <summary>
        /// Pet Profile Property - Pet Name
        /// </summary>
        public const string NameProperty = "name";

        /// <summary>
        /// Pet Profile Property - Pet Breed 1
        /// </summary>
        public const string PetBreed1Property = "breed1";

        /// <summary>
        /// Pet Profile Property - Pet Birth Day
        /// </summary>
        public const string PetBirthDayProperty = "birthday";

        /// <summary>
        /// Object contain airship named user property
        /// </summary>
        public const string AirshipNamedUserProperty = "$airship_named_user";

        /// <summary>
        /// Object contain adobe ECID property
        /// </summary>
        public const string AdobeECIDProperty = "ECID";

        /// <summary>
        /// This is the property key, "Same Day Delivery Filter". SameDayDeliveryFilterAppliedEvent
        /// is the event name for the same action.
        /// </summary>
        public const string SameDayDeliveryProperty = "Same Day Delivery Filter";

        /// <summary>
        /// SRP property for other filters
        /// </summary>
        public const string OtherFilterProperty = "Other Filter";

        public const string ScanBarcodeProperty = "Scan Barcode";

        /// <summary>
        /// This key and TotalFilterResultsProperty use hyphens. Most other keys use spaces, so keep
        /// each key as written.
        /// </summary>
        public const string TotalSearchResultsProperty = "total-search-results";

        public const string NutritionPerkProperty = "Nutrition Perk";

        public const string SearchLocationProperty = "search-location";
        public const string RecommendationTypeProperty = "recommendation type";
        public const string RecommendedClickItemProperty = "recommended-click-item";

        /// <summary>
        /// "code" is a short generic key. Whatever value is sent with it is recorded under "code".
        /// </summary>
        public const string PromoCodeProperty = "code";
        public const string ProductOfferMessageProperty = "Product Offer Message";
        public const string RDOfferMessageProperty = "RD Offer Message";
        public const string SDDOfferMessageProperty = "SDD Offer Message";
        public const string ShipToMeOfferMessageProperty = "Ship to Me Offer Message";
        public const string BOPUSOfferMessageProperty = "BOPUS Offer Message";
        public const string TotalFilterResultsProperty = "total-filter-results";
        public const string TypedTermProperty = "Typed term";
        public const string SuggestedTermProperty = "Suggested term";
        public const string SuggestionTypeProperty = "Suggestion type";
        public const string SavedSKUProperty = "saved SKU";
        public const string RewardsCountProperty = "rewards count";
        public const string RewardsAmountProperty = "rewards amount";

        /// <summary>
        /// The bopus, rd and rx groups each follow the same pattern: added, cart size, cart value,
        /// items in cart. Only the bopus group adds a store id.
        /// </summary>
        public const string BopusAddedProperty = "bopusAdded";
        public const string BopusCartSizeProperty = "bopusCartSize";
        public const string BopusCartValueProperty = "bopusCartValue";
        public const string BopusItemsInCartProperty = "bopusItemsInCart";
        public const string BopusStoreIdProperty = "bopusStoreId";

        public const string RdAddedProperty = "rdAdded";
        public const string RdCartSizeProperty = "rdCartSize";
        public const string RdCartValueProperty = "rdCartValue";
        public const string RdItemsInCartProperty = "rdItemsInCart";

        public const string RxAddedProperty = "rxAdded";
        public const string RxCartSizeProperty = "rxCartSize";
        public const string RxCartValueProperty = "rxCartValue";
        public const string RxItemsInCartProperty = "rxItemsInCart";

        /// <summary>
        /// These lowercase keys are separate from "Quantity" (QuantityEventProperty) and from "Sku"
        /// and "SKU". The service keeps each spelling as its own property.
        /// </summary>
        public const string QuantityAllLowerCaseProperty = "quantity";
        public const string SkuAllLowerCaseProperty = "sku";

        /// <summary>
        /// http status code
        /// </summary>
        public const string HttpStatusCodeProperty = "HTTP Status Code";

        /// <summary>
        /// error type
        /// </summary>
        public const string ErrorTypeProperty = "Error Type";

        /// <summary>
        /// pop up error
        /// </summary>
        public const string IsPopUpErrorProperty = "Is PopUp";

        /// <summary>
        /// api Url
        /// </summary>
        public const string ApiUriProperty = "API Url";

        /// <summary>
        /// Error Title
        /// </summary>
        public const string ErrorTitle = "Error Title";

        /// <summary>
        /// Error Message
        /// </summary>
        public const string ErrorMessage = "Error Message";

        /// <summary>
        /// App Error
        /// </summary>
        public const string AppErrorEvent = "Error";

        /// <summary>
        /// OS
        /// </summary>
        public const string OSProperty = "$os";

        /// <summary>
        /// OS Version
        /// </summary>
        public const string OSVersionProperty = "$os_version";

        /// <summary>
        /// App Version
        /// </summary>
        public const string AppVersionProperty = "app_version";

        /// <summary>
        /// Device Name
        /// </summary>
        public const string DeviceNameProperty = "Device Name";

        /// <summary>
        /// Device ID
        /// </summary>
        public const string DeviceIDProperty = "$device_id";

        /// <summary>
        /// Screen Height
        /// </summary>
        public const string ScreenHeightProperty = "$screen_height";

        /// <summary>
        /// Screen Width
        /// </summary>
        public const string ScreenWidthProperty = "$screen_width";

        /// <summary>
        /// Client last Session End
        /// </summary>
        public const string ClientLastSessionEndProperty = "client_last_session_end";

        /// <summary>
        /// NextGen Flag
        /// </summary>
        public const string NextGenFlagProperty = "NextGen Flag";

        /// <summary>
        /// Current Page and Previous Page are sent together, so one event carries both where the
        /// user came from and where the user is.
        /// </summary>
        public const string CurrentPageProperty = "Current Page";
        public const string PreviousPageProperty = "Previous Page";
        public const string NetworkType = "Network Type";
        public const string LoginStatusProperty = "Login Status";
        public const string EntryTabProperty = "Entry Tab";
        /// <summary>
        /// These two keys use hyphenated lowercase. The other keys in this block use spaced title
        /// case.
        /// </summary>
        public const string Auth0SignInType = "auth0-signin-type";
        public const string AuthTokenType = "auth-token-type";

        /// <summary>
        /// These two strings are the values used to tell app-side errors from API errors under
        /// ErrorTypeProperty.
        /// </summary>
        public const string AppErrorPropertyValue = "APP Error";
        public const string ApiErrorPropertyValue = "API Error";
        public const string RDScreenPropertyValue = "RD Screen";
        /// <summary>
        /// This is a placeholder text value, not a null. It lets a missing category id still be
        /// recorded as something that can be counted.
        /// </summary>
        public const string NullOrMissingCategoryIdPropertyValue = "NullOrMissingCategoryId";
        /// <summary>
        /// The deep-link values are short page labels. "Cart" and "Home" in this list match
        /// CartPropertyValue and HomePageCategoryPropertyValue exactly, so those events cannot be
        /// told apart by this value alone.
        /// </summary>
        public const string DeepLinkWholeHealthPropertyValue = "Whole Health";
        public const string DeepLinkWholeHealthCategoryPropertyValue = "Whole Health Category Detail";
        public const string DeepLinkStoreDetailPropertyValue = "Store Detail";
        public const string DeepLinkServicesPropertyValue = "Services";
        public const string DeepLinkProductDetailPropertyValue = "PDP";
        public const string DeepLinkProductListPropertyValue = "PLP";
        public const string DeepLinkAccountPropertyValue = "Account";
        public const string DeepLinkInboxDetailPropertyValue = "Inbox";
        public const string DeepLinkCompleteCarePropertyValue = "Complete Care";
        /// <summary>
        /// This is the same text as CartPropertyValue.
        /// </summary>
        public const string DeepLinkCartPropertyValue = "Cart";
        public const string DeepLinkShopPropertyValue = "Shop";
        /// <summary>
        /// The checkout type values use "Paypal" with a lowercase "p". PayWithPayPalClickEvent is a
        /// separate event name.
        /// </summary>
        public const string CheckoutTypeCheckoutPropertyValue = "Checkout";
        public const string CheckoutTypeApplePayPropertyValue = "Apple Pay";
        public const string CheckoutTypePayPalPropertyValue = "Paypal";
        public const string CheckoutTypeKlarnaPropertyValue = "Klarna";
        /// <summary>
        /// HomeTabPropertyValue and HomePageCategoryPropertyValue both hold "Home".
        /// </summary>
        public const string HomeTabPropertyValue = "Home";
        public const string NonEnrolledPetPropertyValue = "Non-enrolled Pet";
        public const string HomePageCategoryPropertyValue = "Home";
        public const string HomeCirclePageCategoryPropertyValue = "Circle";
        public const string SpaClubPagePropertyValue = "Spa Club";
        public const string GroomingPagePropertyValue = "Grooming";
        public const string SolvonixAccountTypePropertyValue = "Solvonix";
        /// <summary>
        /// These file and method name values are fixed text sent with FileNameProperty and
        /// MethodNameProperty. Renaming a class or method in code does not update them.
        /// </summary>
        public const string FileNamePropertyPropertyValue = "ProfileViewModel";
        public const string StartMethodNamePropertyValue = "Start";
        public const string CallStoreMethodNamePropertyValue = "CallStore";
        public const string InitializeMethodNamePropertyValue = "Initialize";
        public const string AccountTypeApplePropertyValue = "Apple";

        public const string AccountTypeGooglePropertyValue = "Google";
        /// <summary>
        /// "NA" is different from DeliveryMethodNAEventProperty ("N/A").
        /// </summary>
        public const string NotApplicablePropertyValue = "NA";
        public const string WholeHealthDashboardPropertyValue = "WHD";
        public const string PetBoardPropertyValue = "Pet board";
        /// <summary>
        /// This is the same text as DeepLinkCartPropertyValue.
        /// </summary>
        public const string CartPropertyValue = "Cart";
        public const string SortCirclePropertyValue = "sort";
        public const string ShowPDPPropertyValue = "ShowPDP";
        public const string ShowPLPPropertyValue = "ShowPLP";
        public const string TitlePropertyValue = "Title";
        public const string ActionPropertyValue = "Action";
        public const string DiscontinuedProductSKUPropertyValue = "Discontinued Product SKU";
        public const string DiscontinuedBrandNamePropertyValue = "Discontinued Brand Name";
        public const string RecommendedReplacementSKUPropertyValue = "Recommended Replacement SKU";
        /// <summary>
        /// The spelling "Mange" appears only in the constant name. The value reads "manage grooming
        /// WebView".
        /// </summary>
        public const string MangeGroomingWebViewPropertyValue = "manage grooming WebView";
        public const string ExceptionPropertyValue = "Exception";
        public const string ConnectedPropertyValue = "Connected";
        public const string NotConnectedPropertyValue = "Not Connected";
        public const string AddtoRepeatDeliveryPropertyValue = "Add to Repeat Delivery";
        public const string RecurringPropertyValue = "Recurring";
        public const string OneTimePropertyValue = "One Time";
        /// <summary>
        /// "Yes"/"No" and "Y"/"N" are two separate value sets. A property should keep using one
        /// set, or its values split in reports.
        /// </summary>
        public const string YesPropertyValue = "Yes";
        public const string NoPropertyValue = "No";
        public const string UnknownPropertyValue = "Unknown";
        /// <summary>
        /// The name says Model, but the value says "Modal". Reports use the value.
        /// </summary>
        public const string CouponModelPropertyValue = "Coupon Modal";
        public const string PushPropertyValue = "Push";
        public const string PushAndDeepLinkPropertyValue = "Push + DeepLink";
        public const string PushAndWebPagePropertyValue = "Push + Web Page";
        public const string PushAndMessageCenterPropertyValue = "Push + MessageCenter";
        /// <summary>
        /// These are the only values defined for UserNotificationsStatusProperty.
        /// </summary>
        public const string UserNotificationsStatusOptInValue = "opt-in";
        public const string UserNotificationsStatusOptOutValue = "opt-out";
        /// <summary>
        /// The logged-out value is "unloggedin", written as one word.
        /// </summary>
        public const string UserLoggedInValue = "loggedin";
        public const string UserLoggedOutValue = "unloggedin";
        public const string ZipcodeProperty = "Zipcode";
        public const string FoodAllergiesProperty = "Food Allergies";
        public const string HealthGoalProperty = "Health Goal";
        public const string BodyTypeProperty = "Body Type";
        public const string ActivityLevelProperty = "Activity Level";
        public const string PetDetailPropertyValue = "Pet Detail";
        public const string PetEditPropertyValue = "Pet Edit";
        public const string EntryHomeTabPropertyValue = "Home Tab";
        public const string EntryShopTabPropertyValue = "Shop Tab";
        public const string EntryCartTabPropertyValue = "Cart Tab";
        public const string EntryServicesTabPropertyValue = "Services Tab";
        public const string EntryAccountTabPropertyValue = "Account Tab";
        /// <summary>
        /// These are the two defined values for the login type.
        /// </summary>
        public const string LoginTypePropertyValueAutoRefresh = "AutoRefresh";
        public const string LoginTypePropertyValueManual = "ManualLogin";
        public const string IsPhysicalDevice = "is-physical-device";
        /// <summary>
        /// This is the four-letter text "null", not a null reference. It lets the service record a
        /// missing value as a visible value.
        /// </summary>
        public const string NullPropertyValue = "null";
        /// <summary>
        /// The "Y"/"N" pair is separate from YesPropertyValue and NoPropertyValue.
        /// </summary>
        public const string YPropertyValue = "Y";
        public const string NPropertyValue = "N";
        public const string ProductListingPagePropertyValue = "product listing page";
        public const string ShopPagePropertyValue = "shop page";

        /// <summary>
        /// The lowercase phrase values below record why a search or promo field has no real
        /// content, instead of leaving it empty.
        /// </summary>
        public const string NoPromoAvailablePropertyValue = "no promo available";
        public const string NoPromoAppliedPropertyValue = "no promo applied";
        public const string NoTypedTermPropertyValue = "no typed term";
        public const string KeywordSubmittedPropertyValue = "keyword submitted";
        /// <summary>
        /// "null search" is a label text, not a null reference.
        /// </summary>
        public const string NullSearchPropertyValue = "null search";
        public const string ScannedBarcodePropertyValue = "scanned barcode";
    }
}
