/*
 * Gathers the endpoint addresses the app calls, in three kinds: relative path templates kept as
 * const, fixed absolute addresses of outside pages and services, and static readonly strings built
 * by appending a path to BaseUrl. The BaseUrl-built fields are computed during type initialization
 * from AppSettings.ApiConfig.Url, which must therefore be loaded before any of them, or the
 * LocalCacheConstants session keys, is read. Later changes to that setting do not reach them. Many
 * values hold {0} or {1} placeholders for string.Format.
 */
using Solvonix.Core.Entities.Implementations.Configuration;

namespace Solvonix.Core.Entities.Constants.Http
{
    /// <summary>
    /// The class is static and has no instances; its const members are inlined into callers at
    /// compile time, while the static readonly ones are read from the type at run time.
    /// </summary>
    public static class UrlConstants
    {
        const string FreshPet = "freshpet";
        /// <summary>
        /// These const templates are relative and not joined to BaseUrl; WholeHealthPets puts its
        /// placeholder first, so formatting it with "7" gives "7/whole-health-check".
        /// </summary>
        public const string WholeHealthPets = "{0}/whole-health-check";
        public const string WholeHealthDashboard = "whole-health-dashboard/{0}";
        public const string WholeHealthSort = "whole-health-sort";
        public const string WholeHeathDismiss = "whole-health-dismiss-alert";
        public const string PrivacyPolicyUrl = "https://www.solvonix.example/privacy-policy";
        public const string SolvonixStoreServicesWholeHeartedUrl = "https://www.solvonix.example/content/solvonix/SolvonixStore/en_US/pet-services/wholehearted.html";
        public const string PromoTermsDefaultUrl = "https://www.solvonix.example/shop/en/petcostore/s/solvonix-app-terms?channel=mobile";
        public const string AboutDCMDefaultUrl = "https://www.solvonix.example/shop/en/petcostore/m/aboutdcm?channel=mobile";
        public const string PalsRewardsDefaultUrl = "https://www.solvonix.example/content/solvonix/SolvonixStore/en_US/pet-services/help/help-pals-rewards.html?channel=mobile";
        public const string TermsOfUseUrl = "https://www.solvonix.example/content/solvonix/SolvonixStore/en_US/pet-services/terms-of-use.html";
        public const string SpaClubTermsDefaultUrl = "https://www.solvonix.example/content/solvonix/SolvonixStore/en_US/pet-services/terms-of-use/spa-club-terms-conditions.html";
        public const string SolvonixPrivacyPolicy = "https://www.solvonix.example/privacy-policy#californiaPrivacyRights";
        public const string DoorDashPrivacyPolicyUrl = "https://help.doordash.com/consumers/s/privacy-policy-us?language=en_US";
        public const string DoorDashTermsConditionUrl = "https://help.doordash.com/consumers/s/terms-and-conditions-us?language=en_US";
        /// <summary>
        /// The three default food images are fixed addresses that differ only in their final image
        /// identifier.
        /// </summary>
        public const string DefaultDryFoodImageUrl = "https://assets.solvonix.example/solvonix/image/upload/f_auto,q_auto,t_ProductDetail-large/2582260-center-1";
        public const string DefaultWetFoodImageUrl = "https://assets.solvonix.example/solvonix/image/upload/f_auto,q_auto,t_ProductDetail-large/2582358-center-1";
        public const string DefaultVetFoodImageUrl = "https://assets.solvonix.example/solvonix/image/upload/f_auto,q_auto,t_ProductDetail-large/2690076-center-1";
        /// <summary>
        /// It has a slash at each end, so text joined to either side should bring no slash of its
        /// own, or the result will hold "//".
        /// </summary>
        public const string CustomizationOptions = "/customization-options/";
        public const string InboxDeepLinkUrl = "solvonix://solvonix/inbox/";

        /// <summary>
        /// Private, and read here only by the field initializers below, which each call it once
        /// during type initialization; the URLs they build keep whatever Url held at that moment.
        /// </summary>
        static string BaseUrl => AppSettings.ApiConfig.Url;
        /// <summary>
        /// Static initializers run in textual order, so StaticData must stay above the StaticData*
        /// fields. If StaticDataLinks were moved above it, StaticData would still be null, and
        /// because concatenating null yields an empty string, StaticDataLinks would be just
        /// "/links".
        /// </summary>
        static readonly string StaticData = BaseUrl + "/content/static-data";
        /// <summary>
        /// A fixed absolute token address, independent of the configured host; LocalCacheConstants
        /// derives its Old session keys from it.
        /// </summary>
        public static readonly string OldOAuthUrl = "https://prd.mobile-prod.solvonix.example/token";
        /// <summary>
        /// Equals BaseUrl + "/token". LocalCacheConstants uses this string itself as a cache key,
        /// so changing the path also changes those keys.
        /// </summary>
        public static readonly string OAuthUrl = BaseUrl + "/token";
        /// <summary>
        /// The three token addresses differ only in their path: OAuthUrl ends in /token, this one
        /// in /v2/user-token and Auth0ResourceUrl in /v3/user-token.
        /// </summary>
        public static readonly string OAuthResourceUrl = BaseUrl + "/v2/user-token";
        public static readonly string Auth0ResourceUrl = BaseUrl + "/v3/user-token";
        public static readonly string AppleSignIn = BaseUrl + "/v2/loginidentity/petcoapplesignon";
        public static readonly string GoogleSignOn = BaseUrl + "/v2/loginidentity/petcogooglesignon";
        public static readonly string CheckAppleUser = BaseUrl + "/petcocheckappleuser";
        public static readonly string CheckGoogleUser = BaseUrl + "/petcocheckgoogleuser";
        public static readonly string User = BaseUrl + "/accountmanagement/users/self";
        /// <summary>
        /// Built from User, so it resolves to BaseUrl +
        /// "/accountmanagement/users/self/pals-rewards" and needs User to be declared first.
        /// </summary>
        public static readonly string UserPalsRewards = User + "/pals-rewards";
        public static readonly string AvailableUserPalsRewards = BaseUrl + "/accountmanagement/v2/users/self/pals-rewards-offers/available";
        public static readonly string PalsRewards = BaseUrl + "/accountmanagement/users/self/pals-rewards-offers";
        public static readonly string SpaClub = BaseUrl + "/accountmanagement/users/self/spa-club";
        public static readonly string SuppliesPerks = BaseUrl + "/accountmanagement/users/self/supplies-club";
        public static readonly string FoodClub = BaseUrl + "/accountmanagement/users/self/food-club";
        public static readonly string WcsToken = BaseUrl + "/accountmanagement/users/self/wcs-token-cookies";

        /// <summary>
        /// Ends with a slash, as do ShopTabLandingUrl, ShopTabLandingNextRdUrl,
        /// RmnHomeScreenBannerUrl, GiftCards and QuaviLiaBaseUrl, so a segment appended to any of
        /// these should not start with one.
        /// </summary>
        public static readonly string TrackingUrl = BaseUrl + "/track-event/";
        public static readonly string StaticDataLinks = StaticData + "/links";
        public static readonly string StaticDataPetTypes = StaticData + "/pet-types";
        public static readonly string StaticDataPLPSorts = StaticData + "/sorts";        
        public static readonly string StaticDataBreeds = StaticData + "/breeds";
        public static readonly string StaticDataRdCadence = StaticData + "/rd-cadences";
        public static readonly string StaticDataRdCheckOutCadence = StaticData + "/rd-checkout-cadences";
        public static readonly string StaticDataConfigFields = StaticData + "/config-fields";
        public static readonly string CheckZipCode = BaseUrl + "/checkzipcode";
        public static readonly string EngagementFeedbackComment = BaseUrl + "/feedback-comment";
        public static readonly string PushToken = BaseUrl + "/users/self/push-tokens";
        public static readonly string UserNotificationSetting = BaseUrl + "/engagement/users/self/communication";
        public static readonly string StoreLocator = BaseUrl + "/storelocator/store";
        public static readonly string CompleteCare = BaseUrl + "/complete-care/v3";
        public static readonly string CompleteCareDismissAlert = BaseUrl + "/complete-care/v2/dismiss-alert";
        public static readonly string WholeHealth = BaseUrl + "/complete-care/v1";
        public static readonly string Membership = BaseUrl + "/complete-care/v3/membership";
        public static readonly string ResetPassword = BaseUrl + "/accessmanagement/accounts/password";
        /// <summary>
        /// DeleteAppAccount and CreateUserAccount hold the same string, BaseUrl +
        /// "/accessmanagement/accounts", so the URL alone does not tell the two apart.
        /// </summary>
        public static readonly string DeleteAppAccount = BaseUrl + "/accessmanagement/accounts";
        public static readonly string PartnerSignIn = BaseUrl + "/accessmanagement/users/self/partner-sign-in";
        public static readonly string CreateUserAccount = BaseUrl + "/accessmanagement/accounts";
        public static readonly string UpdatePassword = BaseUrl + "/accessmanagement/accounts/self/password";
        public static readonly string Pet = BaseUrl + "/accountmanagement/users/self/pets";
        /// <summary>
        /// Formatting with a pet id of "42" gives BaseUrl +
        /// "/accountmanagement/users/self/pets/42/image", a sub-path of Pet.
        /// </summary>
        public static readonly string PetImage = BaseUrl + "/accountmanagement/users/self/pets/{0}/image";
        public static readonly string Orders = BaseUrl + "/accountmanagement/users/self/orders";
        public static readonly string OrderHistory = BaseUrl + "/accountmanagement/v2/users/self/orders";
        public static readonly string PaymentMethods = BaseUrl + "/accountmanagement/users/self/payment-methods";
        public static readonly string BuyItAgainList = BaseUrl + "/content/buy-it-again-list";
        public static readonly string Address = BaseUrl + "/accountmanagement/users/self/addresses";
        public static readonly string MyPrescriptions = BaseUrl + "/accountmanagement/users/self/prescriptions";
        public static readonly string Vets = BaseUrl + "/accountmanagement/users/self/vets";
        public static readonly string VetClinicLocatorSearch = BaseUrl + "/vets/vetclinics";
        public static readonly string ShopTabLandingUrl = BaseUrl + "/content/v2/home-screen-landing/";
        public static readonly string ShopTabLandingNextRdUrl = BaseUrl + "/content/home-screen-landing/rd/";
        public static readonly string RmnHomeScreenBannerUrl = BaseUrl + "/content/v2/home-screen-banners/";
        public static readonly string OffersUrl = BaseUrl + "/offers";
        public static readonly string Cart = BaseUrl + "/checkout/users/self/cart";
        public static readonly string CartSummary = BaseUrl + "/checkout/users/self/cart/summary";
        /// <summary>
        /// Cart-based fields must stay below Cart. Checkout resolves to BaseUrl +
        /// "/checkout/users/self/cart/checkout".
        /// </summary>
        public static readonly string Checkout = Cart + "/checkout";
        public static readonly string SavedProductsCart = BaseUrl + "/users/self/saved-products/{0}/cart";
        public static readonly string SavedProductsOrderItemId = BaseUrl + "/checkout/users/self/saved-products/{0}";
        public static readonly string SavedProducts = BaseUrl + "/checkout/users/self/saved-products";
        public static readonly string PalsRewardsOffers = Cart + "/pals-rewards-offers";
        /// <summary>
        /// The placeholder sits between Cart and the suffix, so formatting with "5" gives Cart +
        /// "/5/saved-products".
        /// </summary>
        public static readonly string SavedProductsAdd = Cart + "/{0}/saved-products";
        public static readonly string DeliveryMethodCart = Cart + "/{0}";
        public static readonly string PromoCodes = Cart + "/promocodes";
        public static readonly string CartShipmentAddress = Cart + "/shipment-addresses";
        public static readonly string UploadRxAuthorization = Cart + "/{0}/rx-upload";
        /// <summary>
        /// ShippingIdMethods takes a shipment id in the middle of its path; ShippingMethods is the
        /// same path without that segment.
        /// </summary>
        public static readonly string ShippingIdMethods = Cart + "/shipments/{0}/shippings-methods";
        public static readonly string ShippingMethods = Cart + "/shipments/shippings-methods";
        public static readonly string UpdateRepeatDelivery = Cart + "/repeatdelivery";
        public static readonly string CartPaymentMethods = Cart + "/payment-methods";
        public static readonly string RxRefill = Cart + "/sku-prescriptions";
        public static readonly string CartShipmentProducts = Cart + "/shipments/products";
        public static readonly string GiftCards = Cart + "/giftcards/";
        public static readonly string PayPal = Cart + "/paypal";
        public static readonly string Klarna = Cart + "/klarna";
        /// <summary>
        /// The Klarna* fields are fixed absolute addresses, not built from BaseUrl, so they stay
        /// the same whatever API host is configured.
        /// </summary>
        public static readonly string KlarnaTermsAndConditionsUrl = "https://www.klarna.com/us/terms-of-use/";
        public static readonly string KlarnaSuccessUrl = "https://solvonix.example/klarnapay/success";
        public static readonly string KlarnaBackUrl = "https://solvonix.example/klarnapay/back";
        public static readonly string KlarnaCancelUrl = "https://solvonix.example/klarnapay/cancel";
        public static readonly string KlarnaErrorUrl = "https://solvonix.example/klarnapay/error";
        public static readonly string KlarnaFailureUrl = "https://solvonix.example/klarnapay/failure";
        public static readonly string KlarnaStatusUpdateUrl = "https://solvonix.example/klarnapay/status_update";
        /// <summary>
        /// Two versions stand side by side: RepeatDeliveriesV2 is the only field built from RdV2,
        /// and the other repeat-delivery fields below extend the v1 Rd path.
        /// </summary>
        public static readonly string Rd = BaseUrl + "/repeatdelivery-cfa-exp-api/v1";
        public static readonly string RdV2 = BaseUrl + "/repeatdelivery-cfa-exp-api/v2";
        public static readonly string RepeatDeliveries = Rd + "/users/self/repeat-deliveries";
        public static readonly string RepeatDeliveriesV2 = RdV2 + "/users/self/repeat-deliveries";
        public static readonly string RDPalsRewards = Rd + "/users/self/pals-rewards";
        public static readonly string RDSddStatus = Rd + "/users/self/sms-optin";
        public static readonly string RDOrderId = Rd + "/users/self/{0}";
        public static readonly string RDPaymentMethods = Rd + "/users/self/{0}/payment-methods";
        /// <summary>
        /// Takes two arguments: formatting with ("A", "B") gives Rd +
        /// "/users/self/A/payment-methods/B". Calling string.Format with only one argument throws a
        /// FormatException.
        /// </summary>
        public static readonly string RDExistingPaymentMethods = Rd + "/users/self/{0}/payment-methods/{1}";
        public static readonly string RDOrderIdProducts = Rd + "/users/self/{0}/products";
        public static readonly string RDUpdateProduct = Rd + "/users/self/{0}/products/{1}";
        public static readonly string RDUpdateCadence = Rd + "/users/self/{0}/cadences";
        public static readonly string RDInsertAddOn = Rd + "/users/self/{0}/add-on-products";
        public static readonly string RDUpdateAddOn = Rd + "/users/self/{0}/add-on-products/{1}";
        public static readonly string RDShippingAddress = Rd + "/users/self/{0}/shipment-address";
        public static readonly string RDUpdateShippingAddress = Rd + "/users/self/{0}/shipment-address/{1}";
        public static readonly string RDStatus = Rd + "/users/self/{0}/status";
        public static readonly string RDFoodClubApplyToCart = Rd + "/users/self/food-club";
        public static readonly string Products = BaseUrl + "/products";
        /// <summary>
        /// Resolves to BaseUrl + "/products/products", the same string as ProductsDetail (Products
        /// + "/products").
        /// </summary>
        public static readonly string ProductsSearch = BaseUrl + "/products/products";
        public static readonly string ProductsDetail = Products + "/products";
        public static readonly string ProductCategories = Products + "/categories";
        /// <summary>
        /// Chained two levels deep: ProductListing builds on ProductCategories, which builds on
        /// Products, so formatting with "dog" gives BaseUrl + "/products/categories/dog/products".
        /// </summary>
        public static readonly string ProductListing = ProductCategories + "/{0}/products";
        public static readonly string SearchSuggestions = Products + "/search/suggestions";
        public static readonly string ProductsRecommendedList = Products + "/products/recommended-list";
        public static readonly string ProductReviews = Products + "/products/{0}/reviews";
        public static readonly string ProductRepeatDeliveryAddon = Products + "/products/{0}/repeat-delivery-add-on";
        public static readonly string ProductRmnImpressions = Products + "/rmn-tracking-impressions";
        /// <summary>
        /// Absolute and independent of BaseUrl. It has no trailing slash and the WebEpsConstants
        /// paths start with "/", so appending one of them gives a single separator.
        /// </summary>
        public static readonly string WebEpsBaseUrl = "https://webeps.servereps.com/WebEPS/v1.2";
        public static readonly string FenviviaErrorUrl = BaseUrl + "/content/fenvivia-error";
        public static readonly string PerkProgressSevenImage = "https://mobile-api-admin-image-bucket-prd.s3.amazonaws.com/app_assets/progress/progress_0.png";
        public static readonly string PerkProgressNineImage = "https://mobile-api-admin-image-bucket-ft1.s3.amazonaws.com/app_assets/new_progress/progress_0.png";
        public static readonly string FreshPetQuiz = BaseUrl + "/freshpet/quiz";
        public static readonly string FreshPetBreeds = BaseUrl + "/freshpet/breeds";
        public static readonly string FreshPetZipCode = BaseUrl + "/freshpet/zipcodes";
        public static readonly string FreshPetRecipes = BaseUrl + "/freshpet/recipes";
        public static readonly string ActiveBopus = BaseUrl + "/accountmanagement/users/self/orders/active-bopus";
        /// <summary>
        /// Declared without readonly, as are QuaviLiaBaseUrl and the Aci* fields, so these can be
        /// reassigned at run time; the other members of the class cannot.
        /// </summary>
        public static string UpdateBopusStatus = BaseUrl + "/accountmanagement/users/self/orders/{0}/status";
        public static string QuaviLiaBaseUrl = "https://quavilia.belderel.com/api/v1/";
        public static readonly string VersionCheck = BaseUrl + "/versioncheck";
        /// <summary>
        /// The Aci* request paths are built on BaseUrl, while AciTokenSuccess is a fixed absolute
        /// page address.
        /// </summary>
        public static string AciCheckoutId = BaseUrl + "/accountmanagement/users/self/payments/create-checkout-id";
        public static string AciPaymentToken = BaseUrl + "/accountmanagement/users/self/payments/retrieve-tokens";
        public static string AciApplePayTokenize = BaseUrl + "/accountmanagement/users/self/payments/tokenize-apple-pay";
        public static string AciPaymentForm = BaseUrl + "/accountmanagement/users/self/payments/form";
        public static string AciTokenSuccess = "https://www.solvonix.example/card-submitted";
        /// <summary>
        /// Auth0UpdatePassword and Auth0Token are relative paths not joined to BaseUrl, unlike
        /// Auth0Config just below.
        /// </summary>
        public static readonly string Auth0UpdatePassword = "/dbconnections/change_password";
        public static readonly string Auth0Config = BaseUrl + "/auth0config";
        public static readonly string Auth0Token = "/oauth/token";
    }
}
