/*
 * Declares the push notification and inbox contract: setup with an enabled flag, getting and
 * setting the named user, listing, reading, deleting and clearing inbox messages, and a channel ID
 * lookup. Three string events carry deep links and inbox changes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ElnoNix.NETStandard.MessageCenter;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    public interface IPushNotificationService
    {
        event EventHandler<string> SolvonixDeeplinkReceived;
        event EventHandler<string> SolvonixInboxMessageReceived;
        event EventHandler<string> SolvonixInboxUpdated;
        Task InitializeAsync(bool isEnabled);
        string GetNamedUser();
        void SetNamedUser(string namedUser);
        List<Message> GetInboxMessageList();
        void MarkMessageRead(string messageId);
        void DeleteAMessage(string messageId);
        Task<bool> RemoveAllInboxMessagesAsync();
        string GetAirshipChannelId();
        /// <summary>
        /// The unread count is typed as a string, not an integer.
        /// </summary>
        string GetUnreadMessageCount();
        void SetAirshipEventDelegates();
        void SetMixpanelAirshipIdentifier();
    }
}
