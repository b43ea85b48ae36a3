/*
 * Declares complete-care calls that fetch per-pet data, fetch a response for a given Coordinates
 * location, read a status, and dismiss an alert. It extends IWCTokenClient.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Solvonix.DataObjects;

namespace Solvonix.SAL
{
    public interface ICompleteCareClient : IWCTokenClient
    {
        Task<List<CompleteCarePet>> GetCompleteCareAsync();
        Task<CompleteCareResponse> GetCompleteCareResponseAsync(Coordinates currentLocation);
        Task<CompleteCareStatus> GetCompleteCareStatusAsync();
        Task DismissAlert(string completeCareSubCategoryId, string lastTransactionDate);
    }
}
