/*
 * Declares one asynchronous call that takes no arguments and yields a UserSession.
 */
using Solvonix.DataObjects;
using System.Threading.Tasks;

namespace Solvonix.SAL
{
    public interface IInitializeTokenClient
    {
        Task<UserSession> InitializeToken();
    }
}
