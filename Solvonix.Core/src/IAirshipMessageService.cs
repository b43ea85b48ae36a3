/*
 * Deletes all Airship messages asynchronously and returns a bool result.
 */
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public interface IAirshipMessageService
    {
        Task<bool> DeleteAllMessagesAsync();
    }
}
