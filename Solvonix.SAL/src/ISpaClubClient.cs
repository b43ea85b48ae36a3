/*
 * Declares an asynchronous read of spa club punches and an enrollment call.
 */
using System.Threading.Tasks;
using Solvonix.DataObjects;

namespace Solvonix.SAL
{
    public interface ISpaClubClient
    {
        Task<SpaClubPunchResponse> GetSpaClubPunches();

        Task EnrollAsync();
    }
}
