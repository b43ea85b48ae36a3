/*
 * Declares how complete care data and membership are fetched from a caller-supplied url, with
 * optional coordinates for the data call. Two cache switches default to no forced refresh and
 * reuse of previously cached data.
 */
using Solvonix.Core.Entities.Models.CompleteCare;
using System.Threading.Tasks;

namespace Solvonix.Core.Entities.Interfaces.Repositories
{
    public interface ICompleteCareServiceRepository
    {
        Task<CompleteCareResponse> GetCompleteCareAsync(string url, double? latitude, double? longitude, bool forceRefresh = false, bool usePreviouslyCachedData = true);
        Task<CompleteCareMembership> GetMembershipAsync(string url, bool forceRefresh = false, bool usePreviouslyCachedData = true);
    }
}
