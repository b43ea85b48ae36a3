using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.QuaviLia;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    public interface IQuaviLiaRestService
    {
        /// <summary>
        /// Fetches a QuaviLiaOrder by order number, which is a long rather than a string.
        /// </summary>
        Task<QuaviLiaOrder> GetQuaviliaOrderFromApi(long orderNumber);
    }
}
