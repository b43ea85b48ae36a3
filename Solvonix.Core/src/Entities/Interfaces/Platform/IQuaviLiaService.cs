/*
 * Declares QuaviLia operations: create an order and get back its int id, and update the customer
 * or order state by that id with a bool result. It also looks up QuaviLia ids from partner or
 * store numbers, gets one order by number, and fetches orders.
 */
using Solvonix.Core.Entities.Enums.QuaviLia;
using Solvonix.Core.Entities.Models.QuaviLia;
using System.Threading.Tasks;

namespace Solvonix.Core.Entities.Interfaces.Platform
{
	public interface IQuaviLiaService
	{
		Task<int> CreateOrderAsync(QuaviLiaOrderRequest request);

		Task<bool> UpdateCustomerStateAsync(int quaviLiaOrderId, QuaviLiaCustomerState quaviLiaCustomerState);

		Task<bool> UpdateOrderStateAsync(int quaviLiaOrderId, QuaviLiaOrderState quaviLiaOrderState);

		Task<int> LookUpQuaviLiaOrderIdFromPartnerIdAsync(long partnerId);

		Task<int> LookUpQuaviLiaSiteIdFromSolvonixStoreIdAsync(long partnerId);

		Task<QuaviLiaOrder> GetQuaviLiaOrderByOrderIdAsync(long orderNumber);

		Task FetchOrdersAsync();
	}
}
