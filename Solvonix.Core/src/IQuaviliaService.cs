/*
 * Declares async calls for sites, orders, customer and order state updates, and partner-id
 * lookups, using QuaviliaCustomerState and QuaviliaOrderState.
 */
using System.Threading.Tasks;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public interface IQuaviliaService
    {
        Task<int> GetFlubySiteIdWithStoreId(int storeId);
        Task<int> CreateOrderAsync(QuaviliaOrderRquest request);
        Task<bool> UpdateCustomerStateAsync(int quaviliaOrderId, QuaviliaCustomerState quaviliaCustomerState);
        Task<bool> UpdateOrderStateAsync(int quaviliaOrderId, QuaviliaOrderState quaviliaOrderState);
        /// <summary>
        /// Partner ids are long, while this service's order ids are int.
        /// </summary>
        Task<int> LookUpQuaviliaOrderIdFromPartnerIdAsync(long partnerId);
        Task FetchOrdersAsync();
        Task<QuaviliaCustomerState> GetCustomerStateFromOrderIdAsync(long partnerId);
    }
}
