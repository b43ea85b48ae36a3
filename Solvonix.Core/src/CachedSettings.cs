/*
 * Groups values kept between app sessions in one plain object: store and pet selections,
 * push-notification state, first-run and review prompts, client and analytics identifiers, build
 * and debug environment, curbside and food-coach state, and which permissions have been requested.
 */
using System;
using System.Collections.Generic;
using FFImageLoading.Config;
using FFImageLoading.Svg.Forms;
using FFImageLoading.Transformations;
using Plugin.Permissions.Abstractions;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class CachedSettings
    {
        public int NearestOnlineGroomingStoreId { get; set; }
        public string CurrentPetId { get; set; }
        public Store SavedStore { get; set; }
        /// <summary>
        /// The raw push payload and the parsed navigation parameter below are independent
        /// properties, and this class does not keep them in step.
        /// </summary>
        public string PushNotificationJsonData { get; set; }
        public PushNavigationParameter PushLaunchNavigationParam { get; set; }
        public string ClientOSType { get; set; }
        public string PushNotificationToken { get; set; }
        public bool HasCompletedFirstRun { get; set; }
        /// <summary>
        /// This is stored as a string, not a DateTime, so any parsing is left to the code that
        /// reads it.
        /// </summary>
        public string ClientLastDTS { get; set; }
        public bool ShouldShowIntroScreen { get; set; }
        public bool HasPresentedAppReview { get; set; }
        public int DeviceHomeScreenSessions { get; set; }
        public bool PushNotificationsPromptHasBeenShown { get; set; }
        public bool UserHasAcceptedPushNotifications { get; set; }
        public bool UserHasInteractedWithActivityPrompt { get; set; }
        public string LastGuestShippingAddressId { get; set; }
        public string SameDayZipCode { get; set; }
        public Guid UniqueClientIdentifier { get; set; }
        public Guid UniqueAnalyticsIdentifier { get; set; }
        public BuildConfiguration BuildConfiguration { get; set; }
        public string DebugEnvironment { get; set; }
        public bool UserHasLoggedIn { get; set; }
        public CheckoutAnalytics CompleteCareCheckoutAnalytics { get; set; }
        /// <summary>
        /// Starts at 1 rather than 0, so a new instance already counts as one load.
        /// </summary>
        public int CompleteCareLoadCount { get; set; } = 1;
        public bool AcceptedWagLegal { get; set; }
        public bool HasLocationWhenInUsePermissionEverBeenRequested { get; set; }
        public CurbsideOrderStatus CurrentCurbsideOrderStatus { get; set; }
        public CurbsideUserStatus CurrentCurbsideUserStatus { get; set; }
        public string CurrentGuestBopusEmail { get; set; }
        public string CurbsideNotifyToken { get; set; }
        /// <summary>
        /// Holds 0 by default when no curbside order id has been stored.
        /// </summary>
        public long CurrentCurbsideOrderId { get; set; }
        public CurbsideCartSelection CurbsideSelectedInCart { get; set; }
        /// <summary>
        /// A raw string and a typed FoodCoachPetData are both held here, and nothing in this class
        /// derives one from the other.
        /// </summary>
        public string FoodCoachDataString { get; set; }
        public FoodCoachPetData FoodCoachPetData { get; set; }
        /// <summary>
        /// There is no initializer, so this dictionary is null until it is assigned, and it must be
        /// created before entries are added.
        /// </summary>
        public Dictionary<Permission, bool> PermissionHasBeenRequested { get; set; }
        public LastStoreLocation LastStoreLocation { get; set; }
    }
}
