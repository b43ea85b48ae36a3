/*
 * Lists the string keys for values cached one by one, from cart and checkout choices to push,
 * sign-in and migration flags. Every value equals its member's own name except MyStoreIdKey, and
 * all values are distinct, so no two members address the same entry of a shared store. The value
 * is the key, so editing a string moves reads and writes to a new key, and whatever sits under the
 * old one is no longer read.
 */
namespace Solvonix.Core.Entities.Constants.Data
{
    public class CachedSettingsKeys
    {
        public const string NearestOnlineGroomingStoreIdKey = "NearestOnlineGroomingStoreIdKey";
        public const string CurrentProductIdKey = "CurrentProductIdKey";
        public const string CurrentPetIdKey = "CurrentPetIdKey";

        /// <summary>
        /// SettingsMigratedKey and SecureStorageMigratedKey further down are separate strings, so
        /// these two migration flags are kept apart.
        /// </summary>
        public const string SettingsMigratedKey = "SettingsMigratedKey";
        /// <summary>
        /// Only a key name: the class holds no flag, so the value stored under this key is read and
        /// written by other code.
        /// </summary>
        public const string IsTokenRefreshInProgressKey = "IsTokenRefreshInProgressKey";
        public const string ClientLastDTSKey = "ClientLastDTSKey";

        public const string UniqueAnalyticsClientIdentifierKey = "UniqueAnalyticsClientIdentifierKey";

        public const string UserHasLoggedInKey = "UserHasLoggedInKey";
        public const string CurrentGuestBopusEmailKey = "CurrentGuestBopusEmailKey";
        public const string IsPartnerSignedInKey = "IsPartnerSignedInKey";

        public const string SameDayZipCodeKey = "SameDayZipCodeKey";
        public const string HasShippingSelectionKey = "HasShippingSelectionKey";
        public const string ShippingSelectionKey = "ShippingSelectionKey";
        public const string HomeSortingPetIdsKey = "HomeSortingPetIdsKey";
        public const string HomeSortingPreviousEventKey = "HomeSortingPreviousEventKey";
        public const string HomeSortingItemCountKey = "HomeSortingItemCountKey";

        public const string FoodCoachDataStringKey = "FoodCoachDataStringKey";

        public const string CurbsideSelectedInCartKey = "CurbsideSelectedInCartKey";
        public const string LastGuestShippingAddressIdKey = "LastGuestShippingAddressIdKey";

        public const string DeepLinkReceivedKey = "DeepLinkReceivedKey";
        public const string CurrentOnBoardingStateKey = "CurrentOnBoardingStateKey";

        public const string CartCountKey = "CartCountKey";

        /// <summary>
        /// Unlike every other value here, it is lower snake case and differs from its member name,
        /// so nameof(MyStoreIdKey) does not give the same key.
        /// </summary>
        public const string MyStoreIdKey = "my_store_id";

        public const string UserVitalCareNumberKey = "UserVitalCareNumberKey";

        public const string AirshipChannelIdKey = "AirshipChannelIdKey";

        public const string CurbsideCarBrandKey = "CurbsideCarBrandKey";
        public const string CurbsideCarColorKey = "CurbsideCarColorKey";
        public const string CurbsideCarStyleKey = "CurbsideCarStyleKey";

        public const string HasPresentedAppReviewKey = "HasPresentedAppReviewKey";

        /// <summary>
        /// These three share a prefix but are separate keys, and each addresses its own entry.
        /// </summary>
        public const string CurrentBopusOrderCustomerStateKey = "CurrentBopusOrderCustomerStateKey";
        public const string CurrentInProgressBopusOrderIdKey = "CurrentInProgressBopusOrderIdKey";
        public const string CurrentInProgressBopusOrderStoreRemindedKey = "CurrentInProgressBopusOrderStoreRemindedKey";

        /// <summary>
        /// The token and its registered flag are two keys, so each is read and written on its own.
        /// </summary>
        public const string DevicePushNotificationTokenKey = "DevicePushNotificationTokenKey";
        public const string DevicePushNotificationTokenRegisteredKey = "DevicePushNotificationTokenRegisteredKey";

        public const string AppStartupTabIndexKey = "AppStartupTabIndexKey";
        public const string IsAirshipNamedUserTrackedKey = "IsAirshipNamedUserTrackedKey";

        public const string AdobeECIDKey = "AdobeECIDKey";

        public const string LastMaintenanceRefreshTimeKey = "LastMaintenanceRefreshTimeKey";

        public const string EnableAuth0Key = "EnableAuth0Key";
        public const string IsPhysicalDeviceKey = "IsPhysicalDeviceKey";

        public const string RecentSearchTermsKey = "RecentSearchTermsKey";
        public const string RecentViewedProductsKey = "RecentViewedProductsKey";

        public const string PushNotificationTappedEventDataKey = "PushNotificationTappedEventDataKey";

        public const string SecureStorageMigratedKey = "SecureStorageMigratedKey";
    }
}
