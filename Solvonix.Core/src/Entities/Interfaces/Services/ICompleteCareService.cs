/*
 * Declares dismissing a sub-category alert by id and last transaction date, plus fetching complete
 * care data and membership. Unlike the repository, no url is passed, and both coordinates default
 * to null.
 */
using Solvonix.Core.Entities.Models.CompleteCare;
using System.Threading.Tasks;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    public interface ICompleteCareService
    {
        Task DismissSubCategoryAlertAsync(string completeCareSubCategoryId, string lastTransactionDate);

        Task<CompleteCareResponse> GetCompleteCareResponseAsync(double? latitude = null, double? longitude = null);

        Task<CompleteCareMembership> GetCompleteCareMembershipAsync();
    }
}
