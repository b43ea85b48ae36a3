/*
 * Declares calls that fetch a pet's whole-health data and dashboard, and that post dashboard
 * ordering, dismissals and the undoing of a dismissal.
 */
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.Entities.Models.WholeHealth;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    public interface IWholeHealthService
    {
        Task<WholeHealthResponse> GetWholeHealthForPetAsync(string petMasterId);
        /// <summary>
        /// Takes a pet ID, while GetWholeHealthForPetAsync takes a pet master ID.
        /// </summary>
        Task<WholeHealthDashboardResponse> GetWholeHealthDashboardAsync(string petId);
        Task PostWholeHealthSortAsync(List<WholeHealthDashboardItem> items);
        Task PostWholeHealthDismissAsync(WholeHealthDashboardItem item);
        Task UndoWholeHealthDismissAsync(WholeHealthDashboardItem item);
    }
}
