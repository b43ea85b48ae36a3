using System;
using Newtonsoft.Json;
using Solvonix.DataObjects;
using Xamarin.Essentials;

namespace Solvonix.Core
{
    public static partial class Settings
    {
        /// <summary>
        /// First start with the cached settings service: the values kept by earlier versions in the
        /// device preferences (under the keys above) become the cached settings, defaults where a key
        /// was never written. A push token parked before registration wins over the stored one.
        /// </summary>
        static void Migrate()
        {
            // The store is kept as JSON text; a missing or empty value leaves SavedStore null
            // instead of being deserialized.
            var savedStore = Preferences.Get(SavedStoreKey, SavedStoreDefault);
            // The two Guids and the build configuration are read as text with an empty default and
            // then parsed, so a missing or unparsable value falls back to its default instead of
            // throwing. The curbside order id, order status, user status and cart selection are
            // not read from the preferences at all: they always start at their defaults.
            var settings = new CachedSettings
            {
                NearestOnlineGroomingStoreId = Preferences.Get(NearestOnlineGroomingStoreIdKey, NearestOnlineGroomingStoreIdDefault),
                CurrentPetId = Preferences.Get(CurrentPetKey, CurrentPetDefault),
                SavedStore = string.IsNullOrEmpty(savedStore) ? null : JsonConvert.DeserializeObject<Store>(savedStore),
                PushNotificationJsonData = Preferences.Get(PushNotificationLaunchJsonDataKey, PushNotificationLaunchJsonDataDefault),
                ClientOSType = Preferences.Get(ClientOSTypeKey, ClientOSTypeDefault),
                PushNotificationToken = string.IsNullOrEmpty(_pushTokenInMemory) ? Preferences.Get(PushNotificationTokenKey, PushNotificationTokenDefault) : _pushTokenInMemory,
                HasCompletedFirstRun = Preferences.Get(HasCompletedFirstRunKey, HasCompletedFirstRunDefault),
                ClientLastDTS = Preferences.Get(ClientLastDTSKey, ClientLastDTSDefault),
                ShouldShowIntroScreen = Preferences.Get(ShouldShowIntroScreenKey, ShouldShowIntroScreenDefault),
                HasPresentedAppReview = Preferences.Get(HasPresentedAppReviewKey, HasPresentedAppReviewDefault),
                DeviceHomeScreenSessions = Preferences.Get(DeviceHomeScreenSessionsKey, DeviceHomeScreenSessionsDefault),
                PushNotificationsPromptHasBeenShown = Preferences.Get(PushNotificationsPromptHasBeenShownKey, PushNotificationsPromptHasBeenShownDefault),
                UserHasAcceptedPushNotifications = Preferences.Get(UserHasAcceptedPushNotificationsKey, UserHasAcceptedPushNotificationsDefault),
                UserHasInteractedWithActivityPrompt = Preferences.Get(UserHasInteractedWithActivityPromptKey, UserHasInteractedWithActivityPromptDefault),
                LastGuestShippingAddressId = Preferences.Get(LastGuestShippingAddressIdKey, LastGuestShippingAddressIdDefault),
                SameDayZipCode = Preferences.Get(SameDayZipCodeKey, SameDayZipCodeDefault),
                UniqueClientIdentifier = Guid.TryParse(Preferences.Get(UniqueClientIdentifierKey, string.Empty), out var clientId) ? clientId : UniqueClientIdentifierDefault,
                UniqueAnalyticsIdentifier = Guid.TryParse(Preferences.Get(UniqueAnalyticsIdentifierKey, string.Empty), out var analyticsId) ? analyticsId : UniqueAnalyticsIdentifierDefault,
                BuildConfiguration = Enum.TryParse(Preferences.Get(BuildConfigurationKey, string.Empty), out BuildConfiguration configuration) ? configuration : BuildConfigurationDefault,
                DebugEnvironment = Preferences.Get(DebugEnvironmentKey, DebugEnvironmentDefault),
                UserHasLoggedIn = Preferences.Get(UserHasLoggedInKey, UserHasLoggedInDefault),
                CompleteCareLoadCount = Preferences.Get(CompleteCareLoadCountKey, CompleteCareLoadCountDefault),
                AcceptedWagLegal = Preferences.Get(AcceptedWagLegalKey, AcceptedWagLegalDefault),
                HasLocationWhenInUsePermissionEverBeenRequested = Preferences.Get(HasLocationWhenInUsePermissionEverBeenRequestedKey, HasLocationWhenInUsePermissionEverBeenRequestedDefault),
                CurrentGuestBopusEmail = Preferences.Get(CurrentGuestBopusEmailKey, CurrentGuestBopusEmailDefault),
                CurbsideNotifyToken = Preferences.Get(CurbsideNotifyTokenKey, CurbsideNotifyTokenDefault),
                CurrentCurbsideOrderId = CurrentCurbsideOrderIdDefault,
                CurrentCurbsideOrderStatus = CurrentCurbsideOrderStatusDefault,
                CurrentCurbsideUserStatus = CurrentCurbsideUserStatusDefault,
                CurbsideSelectedInCart = CurbsideSelectedInCartDefault,
                FoodCoachDataString = Preferences.Get(FoodCoachDataStringKey, FoodCoachDataStringDefault)
            };

            // Blocks until the cached settings are written, so anything that reads settings after
            // Migrate returns sees the migrated values. GetResult rethrows a failure of
            // UpdateAsync directly rather than wrapped in an AggregateException.
            _cachedSettingsService.UpdateAsync(settings).GetAwaiter().GetResult();
        }
    }
}
