/*
 * Clears the message-center inbox on a background task and reports the outcome as a task of bool.
 * The result is true once the delete and the follow-up fetch both return without throwing, and
 * false if either one throws.
 */
using System;
using System.Threading.Tasks;
using Solvonix.Core;
using ElnoNix.MessageCenter;

namespace Solvonix.Droid
{
    public class AirshipMessageService : IAirshipMessageService
    {
        public Task<bool> DeleteAllMessagesAsync()
        {
            var tcs = new TaskCompletionSource<bool>();
            // The returned task completes only when this background work sets the result, so the
            // method itself returns at once.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    MessageCenterClass.Shared().Inbox.DeleteMessages(MessageCenterClass.Shared().Inbox.MessageIds);
                    MessageCenterClass.Shared().Inbox.GetMessages(MessageCenterClass.Shared().Predicate);
                    tcs.SetResult(true);
                }
                catch (Exception)
                {
                    tcs.SetResult(false);
                }

            });
            return tcs.Task;
        }

    }
}
