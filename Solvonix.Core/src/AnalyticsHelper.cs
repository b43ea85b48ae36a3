/*
 * Turns an MvvmCross view model instance into a screen name for analytics. GetHumanReadableName
 * first looks up the object's exact runtime type in the static ViewModelTypes table. If there is
 * no entry, the two static-data selection list types report their own ViewTitle. Anything else
 * falls back to the bare CLR type name. The table is filled once, when the class is first used,
 * and afterwards it is only read, so every lookup sees the same names.
 */
using System;
using System.Linq;
using System.Resources;
using System.Collections.Generic;

using Humanizer;

using MvvmCross.ViewModels;

namespace Solvonix.Core
{
    /// <summary>
    /// Static, non-generic holder for the extension method, so callers can write
    /// viewModel.GetHumanReadableName() on any IMvxViewModel without creating an instance.
    /// </summary>
    public static class AnalyticsHelper
    {
        /// <summary>
        /// Checks three sources in a fixed order and returns the first that applies. A
        /// LoginViewModel instance yields "Login" from the table. A
        /// StaticDataSelectionListViewXFViewModel yields whatever ViewTitle it currently holds. An
        /// unmapped FooViewModel yields "FooViewModel". A null view model yields an empty string
        /// rather than an exception.
        /// </summary>
        public static string GetHumanReadableName(this IMvxViewModel viewModel)
        {
            // An extension method can be called on a null reference, so this guard is what stops
            // the GetType call below from throwing NullReferenceException. Callers that log the
            // result therefore get an empty name for a missing view model.
            if (viewModel is null) return string.Empty;

            // GetType returns the runtime type, not the declared IMvxViewModel. A subclass of a
            // mapped view model is therefore a different key and will not match its parent's table
            // entry.
            var viewModelType = viewModel.GetType();

            // The dictionary compares Type keys by identity, so only the exact class listed
            // matches. This branch runs first, so a table entry always takes priority over the
            // ViewTitle and type-name branches below.
            if (ViewModelTypes.ContainsKey(viewModelType))
            {
                // The value comes straight from the table, so renaming an entry changes the name
                // every later analytics event reports for that screen.
                return ViewModelTypes[viewModelType];
            }

            // Unlike the dictionary lookup, the is checks also match subclasses. A derived
            // selection list that has no table entry of its own therefore still lands here and
            // reports a title instead of its class name.
            if (viewModel is StaticDataSelectionListViewModel ||
                viewModel is StaticDataSelectionListViewXFViewModel )
            {
                // ViewTitle is read from the instance at call time, so one selection list class
                // can report a different name for each set of data it is shown with.
                return (viewModel as BaseViewModel).ViewTitle;
            }

            // Type.Name has no namespace. For a generic type it carries the arity suffix, so a
            // hypothetical Foo<T> would report "Foo`1". Adding a table entry is the only way to
            // give such a type a readable name.
            return viewModelType.Name;
        }

        /// <summary>
        /// Each key may appear only once. The collection initializer calls Add, and a repeated type
        /// throws ArgumentException during static initialization. That surfaces as a
        /// TypeInitializationException on the first use of AnalyticsHelper and breaks every call.
        /// Values may repeat. ShopViewModel and CartViewModel both map to "Cart", and the XF
        /// variants reuse their counterparts' names, such as "Address Book" and "Help", so those
        /// screens are reported under one shared name.
        /// </summary>
        static readonly Dictionary<Type, string> ViewModelTypes = new Dictionary<Type, string>
        {
            { typeof(LaunchViewModel), "Launch Screen"},
            { typeof(MainViewModel), "Main Screen"},
            { typeof(StoreLocatorViewModel), "Store Locator"},
            { typeof(ShopViewModel), "Cart"},
            { typeof(SearchViewModel), "Search"},
            { typeof(BarcodeScanHelpViewModel), "Search Barcode Help" },
            { typeof(CartViewModel), "Cart"},
            { typeof(ProfileViewModel), "Account Managment"},
            { typeof(ProductListViewModel), "Product List"},
            { typeof(ShopCategoryListViewModel), "Product Category List"},
            { typeof(ProductDetailViewModel), "Product Detail"},
            { typeof(ProductFilterViewModel), "Product Category Filter"},
            { typeof(ReviewsViewModel), "Product Reviews"},
            { typeof(LoginViewModel), "Login"},
            { typeof(RepeatDeliveryViewModel), "Repeat Delivery"},
            { typeof(BarcodeManualEntryViewModel), "Manual Barcode Entry"},
            { typeof(AddressBookListViewModel), "Address Book"},
            { typeof(AddressDetailViewModel), "Address Detail"},
            { typeof(WalletListViewModel), "Wallet"},
            { typeof(OrderHistoryListViewModel), "Order History"},
            { typeof(OrderDetailViewModel), "Order Detail"},
            { typeof(PaymentMethodDetailViewModel), "Payment Method Detail" },
            { typeof(VetListViewModel), "Vet List" },
            { typeof(VetDetailViewModel), "Vet Detail" },
            { typeof(PetDetailViewModel), "Pet Detail" },
            { typeof(EditProfileViewModel), "Edit Profile" },
            { typeof(EditPetProfileViewModel), "Edit Pet Profile" },
            { typeof(PetWeightSelectionViewModel), "Pet Weight Selector" },
            { typeof(SavedItemsViewModel), "Cart Saved For Later" },
            { typeof(TermsAndConditionsViewModel), "Terms and Conditions" },
            { typeof(CheckoutViewModel), "Checkout" },
            { typeof(EmailLookupViewModel), "Guest RD Checkout Email Lookup"},
            { typeof(GiftCardEntryViewModel), "Gift Card Entry" },
            { typeof(ForgotPasswordViewModel), "Forgot Password" },
            { typeof(ShippingMethodListViewModel), "Shipping Method Selection" },
            { typeof(IntroViewModel), "Intro" },
            { typeof(UserRequestViewModel), "User Sign Up" },
            { typeof(RepeatDeliveryDetailViewModel), "Repeat Delivery" },
            { typeof(RepeatDeliveryCadenceOptionListViewModel), "Repeat Delivery Cadence List" },
            { typeof(BuyAgainViewModel), "Buy Again" },
            { typeof(HelpViewModel), "Help" },
            { typeof(RepeatCadenceViewModel), "Repeat Cadence" },
            { typeof(StoreDetailViewModel), "Store Detail" },
            { typeof(ChangeEmailViewModel), "Change Email" },
            { typeof(ChangePasswordViewModel), "Change Password" },
            { typeof(CheckoutConfirmationViewModel), "Checkout Confirmation" },
            { typeof(AssetViewerViewModel), "Asset Viewer" },
            { typeof(EditPersonalizationOptionsViewModel), "Edit Personalization Options" },
            { typeof(NoBarcodeResultsViewModel), "Barcode Not Found" },
            { typeof(CropViewModel), "Crop Pet Image" },
            { typeof(CommunicationPreferencesViewModel), "Communication Preferences" },
            { typeof(NoConnectionViewModel), "No Connection" },
            { typeof(EnvironmentListViewModel), "Environment List" },
            { typeof(LocationSuggestionsViewModel), "Location Suggestions" },
            { typeof(ComingSoonViewModel), "Coming Soon" },
            { typeof(IntroStep1ViewModel), "Intro Step 1"},
            { typeof(IntroStep2ViewModel), "Intro Step 1"},
            { typeof(IntroStep3ViewModel), "Intro Step 1"},
            { typeof(IntroStep4ViewModel), "Intro Step 1"},
            { typeof(IntroStep5ViewModel), "Intro Step 1"},
            { typeof(PetSelectorListViewModel), "Pet Selector"},
            { typeof(PetSelectorListEditViewModel), "Edit Pet Selector" },
            { typeof(ShopTopRatedCellViewModel), "Top rated categories"},
            { typeof(MultiSelectCheckBoxListViewModel), "Small CheckBox List" },
            { typeof(SmallCheckBoxCellViewModel), "Small Check Box Cell"},
            { typeof(ServicesFilterControlsViewModel), "Services Filter Controls Cell" },
            { typeof(PalsRewardOfferListViewModel), "Pals Reward Offer List" },
            { typeof(PalsRewardOfferCellViewModel), "Pals Reward Offer Cell" },
            { typeof(PalsRewardOfferDetailViewModel), "Pals Reward Offer Detail" },
            { typeof(PushNotificationsPermissionsViewModel), "Push Notifications Permissions" },
            { typeof(RxInfoMainViewModel) , "Prescription Main Information" },
            { typeof(RxInfoVetSearchViewModel) , "Prescription Veterinarian Clinic Search" },
            { typeof(RxInfoVetSelectViewModel) , "Prescription Veterinarian Select" },
            { typeof(StoreInventoryLocatorViewModel) , "Bopus Store Inventory Search" },
            { typeof(GroomingViewModel) , "Online Grooming" },
            { typeof(ServicesViewModel) , "Pet Services" },
            { typeof(OfferListViewModel) , "Offers List" },
            { typeof(CompleteCareViewModel) , "Complete Care List" },
            { typeof(CompleteCarePhoneEntryViewModel) , "Complete Care Phone Entry" },
            { typeof(FeedbackCommentViewModel) , "Complete Care Feedback" },
            { typeof(ServicesWebViewViewModel) , "Services Web View" },
            { typeof(WagServicesLegalViewModel) , "Wag Legal View" },
            { typeof(SpaClubPunchCardViewModel) , "Spa Club Punch Card" },
            { typeof(SpaClubCouponViewModel) , "Spa Club Coupon" },
            { typeof(SpaClubPreviousRewardCellViewModel) , "Spa Club Previous Awards Cell" },
            { typeof(SpaClubPreviousRewardsViewModel) , "Spa Club Previous Awards" },
            { typeof(SpaClubPunchHeaderCellViewModel) , "Spa Club Punch Header" },
            { typeof(SpaClubPunchFooterCellViewModel) , "Spa Club Punch Footer" },
            { typeof(NotSeeingPunchesViewModel) , "Spa Club Not Seeing Punches" },
            { typeof(ChangePalsCardNumberViewModel) , "Pals Card Number" },
            { typeof(StaticDataSelectionListViewModel) , "Pet Breed List View" },
            { typeof(ZalrinixVetsViewModel) , "Zalrinix Vet Type Selector" },
            { typeof(ZalrinixWebViewViewModel) , "Zalrinix Web View" },
            { typeof(HospitalWebViewViewModel) , "Hospital Web View" },
            { typeof(ModalWebViewViewModel) , "Hospital Info Web View" },
            { typeof(ZalrinixStoreLocatorViewModel) , "Zalrinix Store Locator" },
            { typeof(CurbsideStatusViewModel) , "Curbside Status" },
            { typeof(InStorePickupAndSameDayDeliveryFilterCellViewModel) , "InStore Pickup Filter" },
            { typeof(EditCurbsideDetailsViewModel) , "Edit Curbside Details" },
            { typeof(FoodCoachWebViewViewModel) , "Food Coach Web View" },
            { typeof(ThirdPartyConnectAccountViewModel) , "Connect Account Google" },
            { typeof(ThirdPartyCreateAccountViewModel) , "Create Account Google" },
            { typeof(MembershipWebViewViewModel) , "Vital Care" },
            { typeof(EditZipCodeViewModel) , "Edit Zip Code" },
            { typeof(HospitalStoreLocatorViewModel) , "Find a Hospital" },
            { typeof(SolvonixPartnerCellViewModel) , "Partner Login Link" },
            { typeof(SolvonixPartnerLoginViewModel) , "Partner Login View" },
            { typeof(PalsRewardsProgressCellViewModel) , "Pals rewards progress bar"},
            { typeof(FoodClubProgressTrackingCellViewModel) , "Pal Rewards Food Club Progress Tracking Cell"},
            { typeof(FoodClubNutritionRewardsViewModel) , "Food Club Progress Tracking View"},
            { typeof(FoodClubHeaderCellViewModel) , "Food Club Nutrition Rewards Header View"},
            { typeof(FoodClubCouponRedemptionViewModel) , "Food Club Coupon Redemption"},
            { typeof(FoodClubLearnMoreViewModel) , "Food Club Learn More"},
            { typeof(FoodClubNotSeeingPurchasesViewModel) , "Food Not Seeing Purchases"},
            { typeof(PalsPerksMessageCellViewModel) , "Pals Perks Text Value Proposition"},
            { typeof(PalsPerksHeaderCellViewModel) , "Pals Perks Header View"},
            { typeof(InboxViewModel) , "Inbox View"},
            { typeof(InboxMessageDetailViewModel) , "Inbox Message Detail View"},
            { typeof(ActivityTrackingPermissionViewModel) , "Track Activities Permissions"},
            { typeof(WholeHealthListViewModel), "Whole Health Report List" },
            { typeof(WholeHealthCategoryDetailListViewModel), "Whole Health Report Details" },
            { typeof(LocationPermissionsViewModel), "Location Permission" },
            { typeof(OnlineGroomingAppointmentsViewModel), "Online Grooming Appointments Details" },
            { typeof(AddressBookListViewXFViewModel), "Address Book" },
            { typeof(RepeatDeliveryViewXFViewModel), "Repeat Delivery" },
            { typeof(HelpViewXFViewModel), "Help" },
            { typeof(BuyAgainViewXFViewModel), "Buy Again" },
            { typeof(VetListViewXFViewModel), "Vet List" },
            { typeof(OnlineGroomingAppointmentsXFViewModel), "Online Grooming Appointments Details" }
        };
    }
}
