/*
 * Gets current Coordinates; both flags control prompting, and only the Android alert defaults to
 * true.
 */
using Solvonix.DataObjects;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public interface ILocationService
    {
        Task<Coordinates> GetCurrentLocationAsync(bool promptIfPermissionsNotGranted = false, bool showAdditionalAlertOnAndroid = true);
    }
}
