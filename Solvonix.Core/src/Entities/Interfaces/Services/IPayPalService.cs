using System.Threading.Tasks;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    public interface IPayPalService
    {
        /// <summary>
        /// Resolves an auth id string from the given url.
        /// </summary>
        Task<string> GetAuthIdAsync(string url);
    }
}
