using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.Shared;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    /// <summary>
    /// Service for retrieving Solvonix store information from the API
    /// </summary>
    public interface IStoreService
    {
        /// <summary>
        /// Gets a list of stores filtered by the provided parameters in descending order by distance from the
        /// provided coordinates
        /// </summary>
        /// <param name="latitude">Maps format latitude</param>
        /// <param name="longitude">Maps format longitude</param>
        /// <param name="distance">Max miles from the specified latitude/longitude to apply the search to</param>
        /// <param name="query">String search query for store name</param>
        /// <param name="serviceQuery">String query for store services (e.g. grooming)</param>
        /// <param name="inventoryQuery">Search string for filtering by inventory SKU</param>
        /// <param name="inventoryQty">Count of products to return when pagination is used</param>
        /// <returns>List of stores from locator matching the parameters</returns>
        Task<List<Store>> GetStoresAsync(double? latitude = null, double? longitude = null, double? distance = null, string query = null, string serviceQuery = null, string inventoryQuery = null, string inventoryQty = null);
        /// <summary>
        /// Gets a single store by id. The optional SKU and quantity ask the store for pickup
        /// inventory of that product.
        /// </summary>
        Task<Store> GetStoreAsync(int storeId, string bopusProductSku = null, string inventoryQty = null);
    }
}
