/*
 * Asynchronously produces a UserSession from one parameterless call.
 */
using System.Threading.Tasks;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public interface IInitializeTokenService
    {
        Task<UserSession> InitializeToken();
    }
}
