/*
 * Declares one asynchronous call that yields a URL as a string.
 */
using System.Threading.Tasks;

namespace Solvonix.SAL
{
    public interface IWebEPSUrlClient
    {
        Task<string> GetEPSUrl();
    }

}
