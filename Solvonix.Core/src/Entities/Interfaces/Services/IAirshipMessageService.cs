using System.Threading.Tasks;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    public interface IAirshipMessageService
    {
        /// <summary>
        /// Deletes all messages and reports the outcome as a bool; the per-message calls below take
        /// a message id and also return a bool.
        /// </summary>
        Task<bool> DeleteAllAirshipMessagesAsync();

        Task<bool> MarkAirshipMessageReadAsync(string messageId);

        Task<bool> DeleteAirshipMessageAsync(string messageId);
    }
}
