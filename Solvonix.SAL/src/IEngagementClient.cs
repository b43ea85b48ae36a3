/*
 * Declares calls for notification settings, push tokens, store lookups and feedback. Unlike the
 * account, checkout, complete-care and content clients, it does not extend IWCTokenClient.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.DataObjects;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using System.Net.Http;
using Microsoft.Extensions.DependencyInjection;

namespace Solvonix.SAL
{
    public interface IEngagementClient
    {
        Task<List<UserNotificationSetting>> GetUserNotificationSettingsAsync();
        /// <summary>
        /// Because the parameter uses params, callers may pass settings directly, for example (a,
        /// b), or pass an array. A call with no arguments passes an empty array.
        /// </summary>
        Task UpdateUserNotificationSettingsAsync(params UserNotificationSetting[] userNotificationSettings);
        Task AddPushTokenAsync(PushToken token);
        Task DeletePushTokenAsync(string deviceId);
        /// <summary>
        /// Every filter defaults to null, and inventoryQty is a string, not a number.
        /// GetStoresAsync shares this parameter list and differs only in element type, Store
        /// instead of StoreListing.
        /// </summary>
        Task<List<StoreListing>> GetStoreListingsAsync(double? latitude = null, double? logitude = null, double? distance = null, string query = null, string serviceQuery = null, string inventoryQuery = null, string inventoryQty = null);
        Task<List<Store>> GetStoresAsync(double? latitude = null, double? logitude = null, double? distance = null, string query = null, string serviceQuery = null, string inventoryQuery = null, string inventoryQty = null);
        Task<Store> GetStoreAsync(int storeId, string bopusProductSku = null, string inventoryQty = null);
        /// <summary>
        /// options defaults to null rather than an empty list.
        /// </summary>
        Task<bool> RegisterNotificationToken(string token, string devicePlatform, List<string> options = null);
        Task<bool> SubmitFeedbackComment(FeedbackComment feedback);
    }
}
