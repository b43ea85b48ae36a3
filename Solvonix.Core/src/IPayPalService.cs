using System.Threading.Tasks;

namespace Solvonix.Core
{
    /// <summary>
    /// Service for retrieving PayPal authorization ids.
    /// </summary>
    public interface IPayPalService
    {
        /// <summary>
        /// Obtains a PayPal authorization id from the given url.
        /// </summary>
        Task<string> GetAuthIdAsync(string url);
    }
}
