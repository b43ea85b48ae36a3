/*
 * Exposes the app's stored settings as static properties that all go through one shared
 * ICachedSettingsService. The static constructor waits for that service to be registered in the
 * MvvmCross container. It then resolves the service, blocks until InitAsync finishes, and either
 * runs Migrate or replays a push token that arrived early. Each getter reads a member of the
 * service's Settings object, and each setter writes that member and then calls Sync. Reset and
 * CleanupCurbside clear groups of values through the same setters. SavedStore and
 * PushNotificationToken are the setters that do more than store and sync.
 */
using MvvmCross;
using System;
using System.Collections.Generic;
using Plugin.Permissions.Abstractions;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    /// <summary>
    /// This is the Settings static class that can be used in your Core solution or in any
    /// of your client applications. All settings are laid out the same exact way with getters
    /// and setters. 
    /// </summary>
    public static partial class Settings
    {
        /// <summary>
        /// Each Key constant is paired with a Default of the same setting's type. The accessors in
        /// this file read and write the service's Settings object directly and do not pass these
        /// keys anywhere.
        /// </summary>
        const string PushNotificationTokenKey = "push_notification_token_key";
        static readonly string PushNotificationTokenDefault = string.Empty;

        private const string ShouldShowIntroScreenKey = "first_time_launch_key";
        private static readonly bool ShouldShowIntroScreenDefault = true;

        const string HasPresentedAppReviewKey = "has_presented_app_review";
        static readonly bool HasPresentedAppReviewDefault = false;

        const string DeviceHomeScreenSessionsKey = "device_home_screen_sessions";
        static readonly int DeviceHomeScreenSessionsDefault = 0;

        const string PushNotificationsPromptHasBeenShownKey = "push_notifications_prompt_has_been_shown";
        static readonly bool PushNotificationsPromptHasBeenShownDefault = false;

        const string UserHasAcceptedPushNotificationsKey = "user_has_accepted_push_notifications";
        static readonly bool UserHasAcceptedPushNotificationsDefault = false;

        const string UserHasInteractedWithActivityPromptKey = "user_has_interacted_with_activity_prompt";
        static readonly bool UserHasInteractedWithActivityPromptDefault = false;

        const string SettingsKey = "settings_key";
        static readonly string SettingsDefault = string.Empty;

        const string UniqueClientIdentifierKey = "uniqueclientidentifier_Key";
        static readonly Guid UniqueClientIdentifierDefault = Guid.Empty;

        const string UniqueAnalyticsIdentifierKey = "uniqueanalyticsidentifier_Key";
        static readonly Guid UniqueAnalyticsIdentifierDefault = Guid.Empty;

        private const string PermissionHasBeenRequestedKey = "permissions_Key";

        const string CurrentPetKey = "current_pet_Key";
        /// <summary>
        /// The default is the text "-1", not null or empty. CurrentPetId's getter turns only null
        /// or empty into null, so a stored "-1" would come back as "-1".
        /// </summary>
        static readonly string CurrentPetDefault = "-1";

        const string HasCompletedFirstRunKey = "has_completed_first_run";
        static readonly bool HasCompletedFirstRunDefault = false;

        const string ClientLastDTSKey = "client_last_session_end_ticks";
        static readonly string ClientLastDTSDefault = string.Empty;

        const string PushNotificationLaunchDataKey = "push_launch_view_data";
        static readonly string PushNotificationLaunchDataDefault = null;

        const string PushLaunchNavigationParamKey = "push_launch_nav_param";
        static readonly string PushLaunchNavigationParamDefault = null;

        const string PushNotificationLaunchJsonDataKey = "push_launch_json_data";
        static readonly string PushNotificationLaunchJsonDataDefault = null;

        const string RefOrderHistoryDataKey = "reference_order_history";
        static readonly string RefOrderHisoryDataDefault = null;

        const string ClientOSTypeKey = "client_os_type";
        static readonly string ClientOSTypeDefault = string.Empty;

        const string LastGuestShippingAddressIdKey = "last_guest_shipping_address_id_key";
        /// <summary>
        /// Reset assigns this value back to LastGuestShippingAddressId, so changing it changes what
        /// a reset leaves behind.
        /// </summary>
        static readonly string LastGuestShippingAddressIdDefault = string.Empty;

        const string SavedStoreKey = "saved_store_key";
        static readonly string SavedStoreDefault = string.Empty;

        const string NearestOnlineGroomingStoreIdKey = "nearest_online_grooming_store_id_key";
        static readonly int NearestOnlineGroomingStoreIdDefault = 0;

        const string BuildConfigurationKey = "build_configuration_Key";
        static readonly BuildConfiguration BuildConfigurationDefault = BuildConfiguration.Release;

        const string UserHasLoggedInKey = "user_has_logged_in";
        static readonly bool UserHasLoggedInDefault = false;

        const string CompleteCareCheckoutAnalyticsKey = "cc_checkout_analytics";
        static readonly string CompleteCareCheckoutAnalyticsDefault = null;

        const string CompleteCareLoadCountKey = "cc_load_count";
        static readonly int CompleteCareLoadCountDefault = 0;

        const string AcceptedWagLegalKey = "accepted_wag_legal";
        static readonly bool AcceptedWagLegalDefault = false;

        const string LocationPermissionStatusKey = "location_permission_setting";
        static readonly PermissionStatus LocationPermissionStatusDefault = PermissionStatus.Unknown;

        const string HasLocationWhenInUsePermissionEverBeenRequestedKey = "has_location_when_in_use_permission_ever_been_requested";
        static readonly bool HasLocationWhenInUsePermissionEverBeenRequestedDefault = false;

        const string CurrentCurbsideOrderStatusKey = "current_curbside_order_status"; //NOTE: Order Status is the tri-state value from the server, not the app's local state
        static readonly CurbsideOrderStatus CurrentCurbsideOrderStatusDefault = CurbsideOrderStatus.NONE;

        const string CurrentCurbsideUserStatusKey = "current_curbside_user_status"; //NOTE: User status is the app's local state
        static readonly CurbsideUserStatus CurrentCurbsideUserStatusDefault = CurbsideUserStatus.Unknown;

        const string CurrentGuestBopusEmailKey = "current_guest_bopus_email_key";
        static readonly string CurrentGuestBopusEmailDefault = string.Empty;

        const string CurbsideNotifyTokenKey = "current_curbside_notify_token";
        static readonly string CurbsideNotifyTokenDefault = string.Empty;

        const string CurrentCurbsideOrderIdKey = "current_curbside_order_id";
        /// <summary>
        /// CleanupCurbside assigns this default back to CurrentCurbsideOrderId, so after a cleanup
        /// the order id reads 0.
        /// </summary>
        static readonly long CurrentCurbsideOrderIdDefault = 0;

        const string CurbsideSelectedInCartKey = "curbside_selected_in_cart";
        static readonly CurbsideCartSelection CurbsideSelectedInCartDefault = CurbsideCartSelection.None;

        const string FoodCoachDataStringKey = "foodcoach_data";
        static readonly string FoodCoachDataStringDefault = string.Empty;

        const string SameDayZipCodeKey = "sameday_zip_code";
        static readonly string SameDayZipCodeDefault = string.Empty;

        const string LastStoreLocationKey = "LastStoreLocationKey";

        /// <summary>
        /// Stays null until the registration callback in the static constructor assigns it. Every
        /// property below reads it.
        /// </summary>
        static ICachedSettingsService _cachedSettingsService;

        /// <summary>
        /// Settings cannot be read until ICachedSettingsService is registered; the callback then
        /// blocks on InitAsync so every accessor sees a loaded Settings object.
        /// </summary>
        static Settings()
        {
            // MvvmCross runs this callback at once if ICachedSettingsService is already
            // registered, and otherwise at the moment it is registered. The static constructor
            // itself runs on the first use of any Settings member.
            Mvx.IoCProvider.CallbackWhenRegistered<ICachedSettingsService>(() =>
            {
                _cachedSettingsService = Mvx.IoCProvider.Resolve<ICachedSettingsService>();
                // GetResult blocks the calling thread until InitAsync completes. It rethrows a
                // failure with its own exception type rather than an AggregateException, so the
                // HasMigrated branch below does not run after a failed load.
                _cachedSettingsService.InitAsync().GetAwaiter().GetResult();

                // Migrate runs only on the first start after the cached service is introduced;
                // otherwise any push token set before registration is written through now.
                if (!_cachedSettingsService.HasMigrated)
                    Migrate();
                else
                {
                    // A push token that arrives before the service is ready is parked in
                    // _pushTokenInMemory by the PushNotificationToken setter and replayed here.
                    if (!string.IsNullOrEmpty(_pushTokenInMemory))
                        PushNotificationToken = _pushTokenInMemory;
                }
            });
        }

        /// <summary>
        /// Clears only the pet, guest shipping address and food coach data; all other settings
        /// survive a reset. When an ILogger is registered, the call stack is logged so the source
        /// of the reset can be traced.
        /// </summary>
        public static void Reset()
        {
            // TryResolve returns false instead of throwing when no ILogger is registered, so Reset
            // still clears its values without logging.
            if (Mvx.IoCProvider.TryResolve<ILogger>(out var logger))
            {
                // Environment.StackTrace captures the call stack as text at the moment Reset runs,
                // which is what lets the log show who triggered the reset.
                var dict = new Dictionary<string, string>
                {
                    {"Method", "Settings Reset event called"},
                    {"Call Stack", Environment.StackTrace}
                };

                logger.LogDebugEvent("Reload Event", dict);
            }

            // Set to empty rather than the "-1" default; the getter returns null for both empty
            // and null.
            CurrentPetId = string.Empty;
            // Each assignment in Reset goes through its property setter, so one reset calls Sync
            // three times, once per value.
            LastGuestShippingAddressId = LastGuestShippingAddressIdDefault;
            FoodCoachDataString = string.Empty;
        }

        /// <summary>
        /// HasInit and UniqueClientIdentifier are plain auto-properties. They bypass the cached
        /// settings service, are never synced, and start as false and Guid.Empty on each process
        /// start.
        /// </summary>
        public static bool HasInit { get; set; }

        /// <summary>
        /// Unlike UniqueAnalyticsIdentifier, which is written through the service and synced, this
        /// holds only what was assigned during the current run.
        /// </summary>
        public static Guid UniqueClientIdentifier { get; set; }

        /// <summary>
        /// Key/Value for storing the id of the most recently pressed grooming store on GroomingListViewModel. Used as a closest online store ID to Store Search Request.
        /// </summary>
        public static int NearestOnlineGroomingStoreId
        {
            // Every getter in this class dereferences _cachedSettingsService and throws if it is
            // read before registration; only the PushNotificationToken setter guards against that.
            get
            {
                return _cachedSettingsService.Settings.NearestOnlineGroomingStoreId;
            }
            set
            {
                // Throughout the class, setters write the member on the shared Settings object
                // first and call Sync second, so Sync acts on the object that already carries the
                // new value.
                _cachedSettingsService.Settings.NearestOnlineGroomingStoreId = value;
                _cachedSettingsService.Sync();
            }
        }

        const string DebugEnvironmentKey = "debug_environment_enum_key";
        /// <summary>
        /// The PushNotificationToken getter never reads this field, so a parked token cannot be
        /// seen by callers until the registration callback writes it into the service.
        /// </summary>
        static string _pushTokenInMemory;
        static string DebugEnvironmentDefault = "PRD";

        /// <summary>
        /// Empty or null stored values are both returned as null, so callers only need a null
        /// check.
        /// </summary>
        public static string CurrentPetId
        {
            get
            {
                string returnString = null;
                // Example: a stored null or "" yields null, and a stored "12" yields "12". A
                // whitespace value such as " " is not empty and is returned unchanged.
                string tempString = _cachedSettingsService.Settings.CurrentPetId;
                if (!string.IsNullOrEmpty(tempString))
                {
                    returnString = tempString;
                }

                return returnString;
            }
            set
            {
                // Any string, including null or empty, is stored as given; normalising happens
                // only in the getter.
                _cachedSettingsService.Settings.CurrentPetId = value;
                _cachedSettingsService.Sync();
            }
        }

        /// <summary>
        /// The `SavedStore` represents the store that has been officialy selected by the user.
        /// This store can be the closest store or the pickup in store, ect.
        /// </summary>
        public static Store SavedStore
        {
            get
            {
                return _cachedSettingsService.Settings.SavedStore;
            }
            // Besides saving, notifies MyStoreStore listeners and posts the preferred store for
            // tracking without awaiting it, so a tracking failure does not block the setter.
            set
            {
                _cachedSettingsService.Settings.SavedStore = value;
                // Sync runs before listeners are told, so a listener that reads SavedStore back
                // gets the new store.
                _cachedSettingsService.Sync();
                // MyStoreStore is looked up with Resolve, while ITrackingService uses TryResolve,
                // so only the tracking post is skipped when its service is not registered.
                MyStoreStore myStoreStore = Mvx.IoCProvider.Resolve<MyStoreStore>();
                // The value is forwarded to listeners even when it is null or equal to the
                // previous store; the setter does no comparison.
                myStoreStore?.SendUpdatedMessage(value);
                if (Mvx.IoCProvider.TryResolve(out ITrackingService _trackingService) && _trackingService != null)
                {
                    _trackingService.PostPreferredStoreData();
                }
            }
        }

        /// <summary>
        /// JSON text for a push launch, stored exactly as assigned. Nothing here parses or
        /// validates it.
        /// </summary>
        public static string PushNotificationJsonData
        {
            get
            {
                return _cachedSettingsService.Settings.PushNotificationJsonData;
            }
            set
            {
                _cachedSettingsService.Settings.PushNotificationJsonData = value;
                _cachedSettingsService.Sync();
            }
        }

        /// <summary>
        /// Only assigning a new object runs this setter and its Sync. Changing members of the
        /// object returned by the getter does not pass through here.
        /// </summary>
        public static PushNavigationParameter PushLaunchNavigationParam
        {
            get
            {
                return _cachedSettingsService.Settings.PushLaunchNavigationParam;
            }
            set
            {
                _cachedSettingsService.Settings.PushLaunchNavigationParam = value;
                _cachedSettingsService.Sync();
            }
        }

        /// <summary>
        /// Free-form text with no validation. Whatever the caller assigns, including null, is
        /// written and synced.
        /// </summary>
        public static string ClientOSType
        {
            get
            {
                return _cachedSettingsService.Settings.ClientOSType;
            }
            set
            {
                _cachedSettingsService.Settings.ClientOSType = value;
                _cachedSettingsService.Sync();
            }
        }

        public static string PushNotificationToken
        {
            get
            {
                return _cachedSettingsService.Settings.PushNotificationToken;
            }
            // Before the settings service exists the value is held in memory and written through
            // by the static constructor callback.
            set
            {
                // The null-conditional check covers both a missing service and a service whose
                // Settings object is still null. Either case falls through to the in-memory
                // buffer.
                if (_cachedSettingsService?.Settings != null)
                {
                    _cachedSettingsService.Settings.PushNotificationToken = value;
                    _cachedSettingsService.Sync();
                }
                else
                {
                    // Only the latest pre-registration token is kept, so a second early assignment
                    // overwrites the first.
                    _pushTokenInMemory = value;
                }
            }
        }

        public static bool HasCompletedFirstRun
        {
            get
            {
                return _cachedSettingsService.Settings.HasCompletedFirstRun;
            }
            set
            {
                _cachedSettingsService.Settings.HasCompletedFirstRun = value;
                _cachedSettingsService.Sync();
            }
        }

        public static string ClientLastDTS
        {
            get
            {
                // Holds the text written by SetClientLastDTS. That method writes a fixed UTC
                // format with quoted separators, which makes the separators literal regardless of
                // culture; assigning this property directly stores any string.
                return _cachedSettingsService.Settings.ClientLastDTS;
            }
            set
            {
                _cachedSettingsService.Settings.ClientLastDTS = value;
                _cachedSettingsService.Sync();
            }
        }

        public static bool ShouldShowIntroScreen
        {
            get
            {
                return _cachedSettingsService.Settings.ShouldShowIntroScreen;
            }
            set
            {
                _cachedSettingsService.Settings.ShouldShowIntroScreen = value;
                _cachedSettingsService.Sync();
            }
        }

        public static bool HasPresentedAppReview
        {
            get
            {
                return _cachedSettingsService.Settings.HasPresentedAppReview;
            }
            set
            {
                _cachedSettingsService.Settings.HasPresentedAppReview = value;
                _cachedSettingsService.Sync();
            }
        }

        /// <summary>
        /// An increment such as DeviceHomeScreenSessions++ is a get followed by a set, so each
        /// increment triggers one Sync. In the default unchecked context, int arithmetic wraps past
        /// int.MaxValue.
        /// </summary>
        public static int DeviceHomeScreenSessions
        {
            get
            {
                return _cachedSettingsService.Settings.DeviceHomeScreenSessions;
            }
            set
            {
                _cachedSettingsService.Settings.DeviceHomeScreenSessions = value;
                _cachedSettingsService.Sync();
            }
        }

        public static bool PushNotificationsPromptHasBeenShown
        {
            get
            {
                return _cachedSettingsService.Settings.PushNotificationsPromptHasBeenShown;
            }
            set
            {
                _cachedSettingsService.Settings.PushNotificationsPromptHasBeenShown = value;
                _cachedSettingsService.Sync();
            }
        }

        public static bool UserHasAcceptedPushNotifications
        {
            get
            {
                return _cachedSettingsService.Settings.UserHasAcceptedPushNotifications;
            }
            set
            {
                _cachedSettingsService.Settings.UserHasAcceptedPushNotifications = value;
                _cachedSettingsService.Sync();
            }
        }

        public static bool UserHasInteractedWithActivityPrompt
        {
            get
            {
                return _cachedSettingsService.Settings.UserHasInteractedWithActivityPrompt;
            }
            set
            {
                _cachedSettingsService.Settings.UserHasInteractedWithActivityPrompt = value;
                _cachedSettingsService.Sync();
            }
        }

        /// <summary>
        /// Last guest shipping address id
        /// </summary>
        /// <value>The last guest shipping address Id</value>
        public static string LastGuestShippingAddressId
        {
            get
            {
                return _cachedSettingsService.Settings.LastGuestShippingAddressId;

            }

            set
            {
                _cachedSettingsService.Settings.LastGuestShippingAddressId = value;
                _cachedSettingsService.Sync();
            }
        }

        /// <summary>
        /// Last zip code used to place same day order
        /// </summary>
        /// <value>The last used same day delivery ZIP code</value>
        public static string SameDayZipCode
        {
            get
            {
                return _cachedSettingsService.Settings.SameDayZipCode;
            }
            set
            {
                _cachedSettingsService.Settings.SameDayZipCode = value;
                _cachedSettingsService.Sync();
            }
        }

        /// <summary>
        /// Written through the service and synced on every assignment, in contrast with the
        /// auto-property UniqueClientIdentifier.
        /// </summary>
        public static Guid UniqueAnalyticsIdentifier
        {
            get
            {
                return _cachedSettingsService.Settings.UniqueAnalyticsIdentifier;
            }
            set
            {
                _cachedSettingsService.Settings.UniqueAnalyticsIdentifier = value;
                _cachedSettingsService.Sync();
            }
        }

        public static BuildConfiguration BuildConfiguration
        {
            get
            {
                return _cachedSettingsService.Settings.BuildConfiguration;
            }
            set
            {
                _cachedSettingsService.Settings.BuildConfiguration = value;
                _cachedSettingsService.Sync();
            }
        }
        
        public static string DebugEnvironment
        {
            get
            {
                return _cachedSettingsService.Settings.DebugEnvironment;
            }
            set
            {
                _cachedSettingsService.Settings.DebugEnvironment = value;
                _cachedSettingsService.Sync();
            }
        }

        public static bool UserHasLoggedIn
        {
            get
            {
                return _cachedSettingsService.Settings.UserHasLoggedIn;
            }
            set
            {
                _cachedSettingsService.Settings.UserHasLoggedIn = value;
                _cachedSettingsService.Sync();
            }
        }

        /// <summary>
        /// The checkout analytics object is replaced as a whole on assignment. Changing its members
        /// in place does not call this setter or Sync.
        /// </summary>
        public static CheckoutAnalytics CompleteCareCheckoutAnalytics
        {
            get
            {
                return _cachedSettingsService.Settings.CompleteCareCheckoutAnalytics;
            }
            set
            {
                _cachedSettingsService.Settings.CompleteCareCheckoutAnalytics = value;
                _cachedSettingsService.Sync();
            }
        }

        /// <summary>
        /// Like DeviceHomeScreenSessions, incrementing this counter is a read followed by a write,
        /// so it costs one Sync per increment.
        /// </summary>
        public static int CompleteCareLoadCount
        {
            get
            {
                return _cachedSettingsService.Settings.CompleteCareLoadCount;
            }
            set
            {
                _cachedSettingsService.Settings.CompleteCareLoadCount = value;
                _cachedSettingsService.Sync();
            }
        }

        public static bool AcceptedWagLegal
        {
            get
            {
                return _cachedSettingsService.Settings.AcceptedWagLegal;
            }
            set
            {
                _cachedSettingsService.Settings.AcceptedWagLegal = value;
                _cachedSettingsService.Sync();
            }
        }

        public static bool HasLocationWhenInUsePermissionEverBeenRequested
        {
            get
            {
                return _cachedSettingsService.Settings.HasLocationWhenInUsePermissionEverBeenRequested;
            }
            set
            {
                _cachedSettingsService.Settings.HasLocationWhenInUsePermissionEverBeenRequested = value;
                _cachedSettingsService.Sync();
            }
        }
        
        /// <summary>
        /// CleanupCurbside sets this back to NONE, together with the user status, the notify token
        /// and the order id.
        /// </summary>
        public static CurbsideOrderStatus CurrentCurbsideOrderStatus
        {
            get
            {
                return _cachedSettingsService.Settings.CurrentCurbsideOrderStatus;
            }
            set
            {
                _cachedSettingsService.Settings.CurrentCurbsideOrderStatus = value;
                _cachedSettingsService.Sync();
            }
        }
        
        public static CurbsideUserStatus CurrentCurbsideUserStatus
        {
            get
            {
                return _cachedSettingsService.Settings.CurrentCurbsideUserStatus;
            }
            set
            {
                _cachedSettingsService.Settings.CurrentCurbsideUserStatus = value;
                _cachedSettingsService.Sync();
            }
        }
        
        /// <summary>
        /// CleanupCurbside does not touch this value, so a guest email stays stored after a
        /// curbside order is cleaned up.
        /// </summary>
        public static string CurrentGuestBopusEmail
        {
            get
            {
                return _cachedSettingsService.Settings.CurrentGuestBopusEmail;
            }
            set
            {
                _cachedSettingsService.Settings.CurrentGuestBopusEmail = value;
                _cachedSettingsService.Sync();
            }
        }

        /// <summary>
        /// CleanupCurbside sets this to an empty string, which matches CurbsideNotifyTokenDefault.
        /// </summary>
        public static string CurbsideNotifyToken
        {
            get
            {
                return _cachedSettingsService.Settings.CurbsideNotifyToken;
            }
            set
            {
                _cachedSettingsService.Settings.CurbsideNotifyToken = value;
                _cachedSettingsService.Sync();
            }
        }

        public static long CurrentCurbsideOrderId
        {
            get
            {
                return _cachedSettingsService.Settings.CurrentCurbsideOrderId;
            }
            set
            {
                _cachedSettingsService.Settings.CurrentCurbsideOrderId = value;
                _cachedSettingsService.Sync();
            }
        }


        /// <summary>
        /// CleanupCurbside leaves this selection as it was; it changes only through its own
        /// assignment.
        /// </summary>
        public static CurbsideCartSelection CurbsideSelectedInCart
        {
            get
            {
                return _cachedSettingsService.Settings.CurbsideSelectedInCart;
            }
            set
            {
                _cachedSettingsService.Settings.CurbsideSelectedInCart = value;
                _cachedSettingsService.Sync();
            }
        }

        /// <summary>
        /// Reset sets this string to empty rather than null, so after a reset it reads "" until
        /// something assigns it again.
        /// </summary>
        public static string FoodCoachDataString
        {
            get
            {
                return _cachedSettingsService.Settings.FoodCoachDataString;
            }
            set
            {
                _cachedSettingsService.Settings.FoodCoachDataString = value;
                _cachedSettingsService.Sync();
            }
        }
        
        /// <summary>
        /// Only replacing the whole object runs Sync; editing members of the returned pet data does
        /// not go through this setter.
        /// </summary>
        public static FoodCoachPetData FoodCoachPetData
        {
            get
            {
                return _cachedSettingsService.Settings.FoodCoachPetData;
            }
            set
            {
                _cachedSettingsService.Settings.FoodCoachPetData = value;
                _cachedSettingsService.Sync();
            }
        }

        /// <summary>
        /// Adding or changing entries in the returned dictionary does not call this setter, so Sync
        /// runs only when a dictionary is assigned to the property.
        /// </summary>
        public static Dictionary<Permission, bool> PermissionHasBeenRequested
        {
            get
            {
                return _cachedSettingsService.Settings.PermissionHasBeenRequested;
            }
            set
            {
                _cachedSettingsService.Settings.PermissionHasBeenRequested = value;
                _cachedSettingsService.Sync();
            }
        }

        /// <summary>
        /// Key that holds the last search location we looked at.
        /// </summary>
        public static LastStoreLocation LastStoreLocation
        {
            // Only assigning a location object runs this setter's Sync; changing the fields of the
            // returned object does not.
            get
            {
                return _cachedSettingsService.Settings.LastStoreLocation;
            }
            set
            {
                _cachedSettingsService.Settings.LastStoreLocation = value;
                _cachedSettingsService.Sync();
            }
        }

        /// <summary>
        /// Sets the client last DTS.
        /// </summary>
        public static void SetClientLastDTS()
        {
            // Stored in UTC as text with second precision and no zone suffix, for example
            // 2024-03-05T14:07:09.
            ClientLastDTS = DateTime.UtcNow.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss");
        }

        /// <summary>
        /// Resets curbside cache status after order has been canceled or completed
        /// </summary>
        public static void CleanupCurbside()
        {
            // Each line goes through its property setter, so a cleanup performs four separate
            // Syncs in this order. The guest email and cart selection are left as they were.
            CurrentCurbsideOrderStatus = CurbsideOrderStatus.NONE;
            CurrentCurbsideUserStatus = CurbsideUserStatus.Unknown;
            CurbsideNotifyToken = string.Empty;
            CurrentCurbsideOrderId = CurrentCurbsideOrderIdDefault;
        }
    }
}
