using Solvonix.DataObjects;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    /// <summary>
    /// Service for Engagement work. Particularly geared towards Alert/Notifications.
    /// </summary>
    public interface IEngagementService
    {
        /// <summary>
        /// Gets the user notification settings.
        /// </summary>
        /// <returns>Task.</returns>
        Task<List<UserNotificationSetting>> GetUserNotificationSettingsAsync();

        /// <summary>
        /// Updates the user notification settings.
        /// </summary>
        /// <returns>Task.</returns>
        /// <param name="userNotificationSettings">User notification preferences.</param>
        Task UpdateUserNotificationSettingsAsync(params UserNotificationSetting[] userNotificationSettings);

        /// <summary>
        /// Coordinates both Registering a Token as well as Notification Preferences for a new token.
        /// </summary>
        /// <returns>Task.</returns>
        /// <param name="token">Push token.</param>
        Task AddPushTokenAsync(PushToken token);

        /// <summary>
        /// Deletes the specified push token from the user's account.
        /// </summary>
        /// <returns>Task.</returns>
        /// <param name="deviceId">Device id.</param>
        Task DeletePushTokenAsync(string deviceId);

        /// <summary>
        /// Gets the store listings.
        /// </summary>
        /// <returns>(StoreListing) Trimmed down info on store.</returns>
        /// <param name="latitude">Latitude.</param>
        /// <param name="longitude">Longitude.</param>
        /// <param name="distance">Distance.</param>
        /// <param name="query">Query.</param>
        /// <param name="serviceQuery">Service query.</param>
        /// <param name="inventoryQuery">Inventory query.</param>
        /// <param name="inventoryQty">Inventory quantity.</param>
        Task<List<StoreListing>> GetStoreListingsAsync(double? latitude = null, double? longitude = null, double? distance = null, string query = null, string serviceQuery = null, string inventoryQuery = null, string inventoryQty = null);

        /// <summary>
        /// Gets the stores.
        /// </summary>
        /// <returns>(Store) Full info on store.</returns>
        /// <param name="latitude">Latitude.</param>
        /// <param name="longitude">Longitude.</param>
        /// <param name="distance">Distance.</param>
        /// <param name="query">Query.</param>
        /// <param name="serviceQuery">Service query.</param>
        /// <param name="inventoryQuery">Inventory query.</param>
        /// <param name="inventoryQty">Inventory quantity.</param>
        Task<List<Store>> GetStoresAsync(double? latitude = null, double? longitude = null, double? distance = null, string query = null, string serviceQuery = null, string inventoryQuery = null, string inventoryQty = null);

        /// <summary>
        /// Gets the a specific store.
        /// </summary>
        /// <returns>(Store) Full info on store.</returns>
        /// <param name="storeId">Store identifier.</param>
        /// <param name="bopusProductSku">Sku of a bopus product. If provided, the return store will have the sku specified.</param>
        /// <param name="inventoryQty">Inventory quantity.</param>
        Task<Store> GetStoreAsync(int storeId, string bopusProductSku = null, string inventoryQty = null);

        /// <summary>
        /// Registers a token for the purposes of requesting Push Notifications
        /// </summary>
        /// <returns>The notification token.</returns>
        /// <param name="token">Token.</param>
        /// <param name="devicePlatform">Device platform.</param>
        /// <param name="options">Options.</param>
        Task<bool> RegisterNotificationToken(string token, string devicePlatform, List<string> options = null);

        /// <summary>
        /// Async method to get the best store name of the selected store, nearest store, pickup store in the cart,
        /// or a different default value in that order.
        /// </summary>
        /// <param name="nearestStore">The users selected store.</param>
        /// <param name="usePrefix">True if the "Pick up at" and "Ship to" prefix should be included.</param>
        /// <param name="fallbackText">If this text is present then it will be used as the default display name as long as there is no selected store.</param>
        /// <returns>The store name that should be displayed.</returns>
        Task<string> GetBestStoreDisplayNameAsync(Store nearestStore = null, bool usePrefix = true, string fallbackText = null);

        /// <summary>
        /// Async method to get just the store name of the selected store.
        /// </summary>
        /// <returns>The store name that should be displayed.</returns>
        Task<string> GetMyStoreDisplayNameAsync();

        /// <summary>
        /// Submits the feedback.
        /// </summary>
        /// <returns>True is success, false if not.</returns>
        /// <param name="feedback">Name of feedback is the action that triggered the feedback (heart, search, camera) and message is the comments</param>
        Task<bool> SubmitFeedbackComment(FeedbackComment feedback);
    }
}
