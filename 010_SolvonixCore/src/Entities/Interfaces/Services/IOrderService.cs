using Solvonix.Core.Entities.Models.Order;
using System.Threading.Tasks;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    /// <summary>
    /// Paged order history; page size and number come from the caller.
    /// </summary>
    public interface IOrderService
    {
        Task<OrderHistoryResponse> GetOrdersAsync(int pageSize, int pageNumber);

        Task<OrderDetail> GetOrderAsync(string orderId);
    }
}
