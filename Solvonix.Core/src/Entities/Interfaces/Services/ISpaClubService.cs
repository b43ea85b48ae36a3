using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.Services;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    /// <summary>
    /// Contract for SPA Club enrollment and for reading the user's punch status.
    /// </summary>
    public interface ISpaClubService
    {
        /// <summary>
        /// Enrolls the user in the SPA Club program.
        /// </summary>
        Task EnrollAsync();

        /// <summary>
        /// Gets SPA Club Punch status information for the given user account.
        /// </summary>
        Task<SpaClubResponse> GetSpaClubPunches();
    }
}
