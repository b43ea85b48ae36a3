/*
 * Adapts the message center inbox to the app's message service. A bulk delete runs as a separate
 * task and reports through a completion source, while the single-message read and delete calls
 * complete at once with true.
 */
using System.Threading.Tasks;
using Solvonix.Core.Entities.Interfaces.Services;
using ElnoNix.MessageCenter;

namespace Solvonix.Droid.Platform
{
    public class AirshipMessageService : IAirshipMessageService
    {
        public Task<bool> DeleteAllAirshipMessagesAsync()
        {
            var tcs = new TaskCompletionSource<bool>();
            // The inbox calls run outside the caller's flow, and any exception becomes a false
            // result rather than a faulted task.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    MessageCenterClass.Shared().Inbox.DeleteMessages(MessageCenterClass.Shared().Inbox.MessageIds);
                    var messagesFromServer = MessageCenterClass.Shared().Inbox.GetMessages(MessageCenterClass.Shared().Predicate);
                    tcs.SetResult(true);
                }
                catch (System.Exception )
                {
                    tcs.SetResult(false);
                }
            });
            return tcs.Task;
        }

        public Task<bool> MarkAirshipMessageReadAsync(string messageId)
        {
            return Task.FromResult(true);
        }

        public Task<bool> DeleteAirshipMessageAsync(string messageId)
        {
            return Task.FromResult(true);
        }
    }
}
