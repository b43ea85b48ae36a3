/*
 * Declares two asynchronous calls: reading spa club punches and enrolling.
 */
using System.Threading.Tasks;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public interface ISpaClubService
    {
        Task<SpaClubPunchResponse> GetSpaClubPunches();

        Task EnrollAsync();
    }
}
