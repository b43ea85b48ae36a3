/*
 * Declares two ways to obtain Coordinates, the current location and the last known one, both
 * awaited.
 */
using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.Shared;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    public interface ILocationService
    {
        Task<Coordinates> GetCurrentLocationAsync();

        Task<Coordinates> GetLastKnownLocationAsync();
    }
}
