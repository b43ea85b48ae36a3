/*
 * Gets a user session by forwarding to the initialize-token client held by the injected client;
 * nothing is cached or stored here.
 */
using System.Threading.Tasks;
using Solvonix.DataObjects;
using Solvonix.SAL;
using MvvmCross.Logging;

namespace Solvonix.Core
{
    public class InitializeTokenService : IInitializeTokenService
    {
        private readonly ISolvonixClient _solvonixClient;

        public InitializeTokenService(ISolvonixClient solvonixClient)
        {
            _solvonixClient = solvonixClient;
        }

        public Task<UserSession> InitializeToken()
        {
            return _solvonixClient.InitializeTokenClient.InitializeToken();
        }
    }
}
