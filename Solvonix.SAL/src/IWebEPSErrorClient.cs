/*
 * Declares posting an untyped error object asynchronously, with no result.
 */
using System.Threading.Tasks;
using Solvonix.DataObjects;

namespace Solvonix.SAL
{
    public interface IWebEPSErrorClient
    {
        Task PostEPSError(object errorInfo);
    }
}
