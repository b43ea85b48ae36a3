using Solvonix.DataObjects;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public interface ICompleteCareService
    {
        /// <summary>
        /// Complete Care data per pet.
        /// </summary>
        Task<List<CompleteCarePet>> GetCompleteCareAsync();
        /// <summary>
        /// Uses the current location, likely for nearby-store content.
        /// </summary>
        Task<CompleteCareResponse> GetCompleteResponseAsync(Coordinates currentLocation);

        /// <summary>
        /// Queries the service for the status of the Complete Care program and any
        /// applicable alerts that should be surfaced to the user. Browse by store is always
        /// on.
        /// </summary>
        /// <returns></returns>
        Task<CompleteCareStatus> GetCompleteCareStatusAsync();

        /// <summary>
        /// Dismisses a Complete Care alert.
        /// </summary>
        /// <returns></returns>
        Task DismissAlert(string completeCareSubCategoryId, string lastTransactionDate);
    }
}
