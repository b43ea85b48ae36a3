/*
 * Declares one awaited check that returns an AppMaintenanceStatus object.
 */
using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.Shared;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    public interface IMaintenanceService
    {
        Task<AppMaintenanceStatus> CheckAppMaintenanceStatusAsync();
    }
}
