/*
 * Forwards Spa Club enrolment and punch lookups to the SpaClubClient of the injected
 * ISolvonixClient, returning the client's tasks without awaiting or changing them.
 */
using System.Reactive.Linq;
using System.Threading.Tasks;
using Solvonix.DataObjects;
using Solvonix.SAL;
using Xamarin.Forms.Internals;

namespace Solvonix.Core
{
    public class SpaClubService : ISpaClubService
    {
        private readonly ISolvonixClient _solvonixClient;

        public SpaClubService(ISolvonixClient solvonixClient)
        {
            _solvonixClient = solvonixClient;
        }

        public Task EnrollAsync()
        {
            return _solvonixClient.SpaClubClient.EnrollAsync();
        }

        public Task<SpaClubPunchResponse> GetSpaClubPunches()
        {
            return _solvonixClient.SpaClubClient.GetSpaClubPunches();
        }
    }
}
