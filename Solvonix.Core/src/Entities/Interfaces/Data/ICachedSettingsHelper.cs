/*
 * Declares a settings contract that holds many readable and writable values: identifiers and flags
 * for sign-in, shipping and curbside selections, in-progress store pickup orders, push
 * notifications, onboarding, home sorting, and recent searches and products. Callers read and
 * write the properties directly. Apart from the properties, InitializeAsync, Reset and
 * SetClientLastDTSValue are the only members.
 */
using Solvonix.Core.Entities.Enums.QuaviLia;
using Solvonix.Core.UI.Entities.Enums;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Solvonix.Core.Entities.Interfaces.Data
{
    public interface ICachedSettingsHelper
    {
        int NearestOnlineGroomingStoreId { get; set; }

        string CurrentProductId { get; set; }

        string CurrentPetId { get; set; }

        string UniqueAnalyticsIdentifier { get; set; }

        string ClientLastDTS { get; set; }

        bool SettingsMigrated { get; set; }

        bool IsTokenRefreshInProgress { get; set; }

        bool UserHasLoggedIn { get; set; }

        string CurrentGuestBopusEmail { get; set; }

        /// <summary>
        /// This is the only asynchronous member; every property is read and written synchronously.
        /// </summary>
        Task InitializeAsync();

        void Reset();

        /// <summary>
        /// Takes no argument, so the value it sets comes from the implementation, not from the
        /// caller.
        /// </summary>
        void SetClientLastDTSValue();

        /// <summary>
        /// The explicit public modifier is allowed by C# on interface members and changes nothing,
        /// because interface members are public by default.
        /// </summary>
        public bool IsPartnerSignedIn { get; set; }

        string SameDayZipCode { get; set; }

        bool HasShippingSelection { get; set; }

        /// <summary>
        /// ShippingSelection and CurbsideSelectedInCart use types from the UI entities namespace,
        /// so this interface depends on that namespace.
        /// </summary>
        ShippingSelection ShippingSelection { get; set; }

        CurbsideCartSelection CurbsideSelectedInCart { get; set; }

        string LastGuestShippingAddressId { get; set; }

        string FoodCoachDataString { get; set; }

        List<string> HomeSortingPetIds { get; set; }

        string HomeSortingPreviousEvent { get; set; }

        int HomeSortingItemCount { get; set; }

        string DeepLinkReceived { get; set; }

        OnBoardingState CurrentOnBoardingState { get; set; }

        int CartCount { get; set; }

        string UserVitalCareNumber { get; set; }

        string AirshipChannelId { get; set; }

        string CurbsideCarBrand { get; set; }

        string CurbsideCarColor { get; set; }

        string CurbsideCarStyle { get; set; }

        bool HasPresentedAppReview { get; set; }

        QuaviLiaCustomerState CurrentBopusOrderCustomerState { get; set; }

        string CurrentInProgressBopusOrderId { get; set; }

        bool CurrentInProgressBopusOrderStoreReminded { get; set; }

        string DevicePushNotificationToken { get; set; }

        bool DevicePushNotificationTokenRegistered { get; set; }

        int AppStartupTabIndex { get; set; }

        bool IsAirshipNamedUserTracked { get; set; }

        string AdobeECID { get; set; }

        //Maintenance
        System.DateTime? LastMaintenanceRefreshTime { get; set; }

        bool EnableAuth0 { get; set; }

        bool IsPhysicalDevice { get; set; }

        int MyStoreId { get; set; }

        string RecentSearchTerms { get; set; }
        
        string RecentViewedProducts { get; set; }

        string PushNotificationTappedEventData { get; set; }

        /// <summary>
        /// Secure storage migrated
        /// </summary>
        bool SecureStorageMigrated { get; set; }
    }
}
