/*
 * Declares paged order history and single order lookup by string id. Both return DataObjects types
 * pinned by the aliases.
 */
using System.Threading.Tasks;
using OrderDetail = Solvonix.DataObjects.OrderDetail;
using OrderHistoryResponse = Solvonix.DataObjects.OrderHistoryResponse;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    public interface IOrderService
    {
        /// <summary>
        /// Paging takes the page size first, then the page number, both as ints.
        /// </summary>
        Task<OrderHistoryResponse> GetOrdersAsync(int pageSize, int pageNumber);

        Task<OrderDetail> GetOrderAsync(string orderId);
    }
}
