using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.DataObjects;
using Solvonix.SAL;

namespace Solvonix.Core
{
    /// <summary>
    /// Mostly passes calls straight through to the engagement client; only the store display-name
    /// methods add their own logic.
    /// </summary>
    public class EngagementService : IEngagementService
    {
        private ISolvonixClient _client;
        private ILogger _logger;
        public EngagementService(ISolvonixClient client, ILogger logger)
        {
            _client = client;
            _logger = logger;
        }

        public async Task<bool> RegisterNotificationToken(string token, string devicePlatform, List<string> options = null)
        {
            return await _client.EngagementClient.RegisterNotificationToken(token, devicePlatform, options);
        }

        public async Task<List<UserNotificationSetting>> GetUserNotificationSettingsAsync()
        {
            return await _client.EngagementClient.GetUserNotificationSettingsAsync();
        }

        public async Task UpdateUserNotificationSettingsAsync(params UserNotificationSetting[] userNotificationSettings)
        {
            await _client.EngagementClient.UpdateUserNotificationSettingsAsync(userNotificationSettings);
        }

        public async Task AddPushTokenAsync(PushToken token)
        {
            await _client.EngagementClient.AddPushTokenAsync(token);
        }

        public async Task DeletePushTokenAsync(string deviceId)
        {
            await _client.EngagementClient.DeletePushTokenAsync(deviceId);
        }

        public async Task<Store> GetStoreAsync(int storeId, string bopusProductSku = null, string inventoryQty = null)
        {
            return await _client.EngagementClient.GetStoreAsync(storeId, bopusProductSku, inventoryQty);
        }

        public async Task<List<StoreListing>> GetStoreListingsAsync(double? latitude = null, double? logitude = null, double? distance = null, string query = null, string serviceQuery = null, string inventoryQuery = null, string inventoryQty = null)
        {
            return await _client.EngagementClient.GetStoreListingsAsync(latitude, logitude, distance, query, serviceQuery, inventoryQuery, inventoryQty);
        }

        public async Task<List<Store>> GetStoresAsync(double? latitude = null, double? logitude = null, double? distance = null, string query = null, string serviceQuery = null, string inventoryQuery = null, string inventoryQty = null)
        {
            return await _client.EngagementClient.GetStoresAsync(latitude, logitude, distance, query, serviceQuery, inventoryQuery, inventoryQty);
        }

        /// <summary>
        /// Gets a string suitable for showing the user which store they are working with. If they have a store set, returns
        /// the store name for that store. If the have stores, returns the nearest store to them. Returns fallback text set by the caller
        /// if there is no store set or "Nearest Store" is not available.
        /// </summary>
        public async Task<string> GetBestStoreDisplayNameAsync(Store nearestStore = null, bool usePrefix = true, string fallbackText = null)
        {
            // Name starts as the caller's fallback, so if neither branch runs, the fallback (or
            // the default text below) is what gets shown.
            var name = fallbackText;
            var prefix = "";

            // A saved store always wins over the nearest store, even when both are available.
            if (Settings.SavedStore != null)
            {
                name = await GetMyStoreDisplayNameAsync();
                prefix = "My Store: ";
            }
            else if (nearestStore != null)
            {
                // Any failure here leaves name as the fallback and the prefix empty, so the
                // nearest-store path never throws to the caller.
                try
                {
                    var result = await GetStoreNameAsync(nearestStore);
                    name = result.Name;
                    prefix = "Nearest Store: ";
                }
                catch { } // swallow exceptions like we would have done below in the GetMyStoreDisplayNameAsync method
            }

            // A null, empty or whitespace name is replaced by the fallback, or by the built-in
            // prompt when no fallback was given.
            if (string.IsNullOrWhiteSpace(name))
            {
                name = fallbackText ?? "Turn on location or find your store";
            }

            // With usePrefix false, only the bare name is returned, e.g. "Main St" instead of "My
            // Store: Main St".
            if (!usePrefix)
                prefix = "";

            return prefix + name;
        }

        /// <summary>
        /// Errors other than NotFoundException are not caught here and reach the caller.
        /// </summary>
        public async Task<string> GetMyStoreDisplayNameAsync()
        {
            var result = await GetStoreNameAsync(Settings.SavedStore);

            // Writing the fetched store back to settings lets a later call use its Title without
            // another request.
            if (result.RetrievedFromApi)
                Settings.SavedStore = result.RetrievedStore; // save the updated store name in settings

            return result.Name;
        }
        /// <summary>
        /// A null store or an Id of 0 gives an empty result (Name null), with no request made.
        /// </summary>
        private async Task<GetStoreNameResult> GetStoreNameAsync(Store store)
        {
            if (store == null || store.Id == 0)
                return new GetStoreNameResult();

            // if the store name is a real, full name just use it
            if (!string.IsNullOrWhiteSpace(store?.Title)
                && !store.Title.Equals("Solvonix", StringComparison.OrdinalIgnoreCase)
                && !store.Title.Equals("Unleashed", StringComparison.OrdinalIgnoreCase))
            {
                return new GetStoreNameResult { Name = store.Title };
            }


            // for locations where the store title isn't an actual title, we need
            // to call the api to find out which store we're using and get the real name
            try
            {
                var storeModel = await _client.EngagementClient.GetStoreAsync(store.Id); // we need to go back to the API and get the name for the store with this ID
                // If the store has no Title, its first street line is used as the name instead.
                return new GetStoreNameResult { Name = storeModel?.Title ?? storeModel?.Address?.Street1, RetrievedFromApi = true, RetrievedStore = storeModel }; // return only the name
            }
            // if the store ID is not valid anymore we want to let the caller know there was a problem
            catch (NotFoundException ex)
            {
                // An unknown store Id is logged and reported as an empty result rather than
                // thrown.
                _logger.Error(ex);
                return new GetStoreNameResult();
            }
        }
        /// <summary>
        /// RetrievedStore is set only when RetrievedFromApi is true.
        /// </summary>
        private class GetStoreNameResult
        {
            public string Name { get; set; }
            public bool RetrievedFromApi { get; set; }
            public Store RetrievedStore { get; set; }
        }

        public async Task<bool> SubmitFeedbackComment(FeedbackComment feedback)
        {
            return await _client.EngagementClient.SubmitFeedbackComment(feedback);
        }
    }
}
