// Stand-in for the push SDK's .NET Standard API (ElnoNix.NETStandard, .MessageCenter; not served): no push service is
// reached; the message center inbox is kept in memory (Receive adds a message as a push would) and the flags are kept.
using System;
using System.Collections.Generic;
using System.Linq;
using ElnoNix.NETStandard.MessageCenter;

namespace ElnoNix.NETStandard.MessageCenter
{
    public class Message
    {
        public string MessageId { get; set; }
        public string Title { get; set; }
        public DateTime? SentDate { get; set; }
        public string IconUrl { get; set; }
        public bool Unread { get; set; } = true;
    }
}

namespace ElnoNix.NETStandard
{
    public class Airship
    {
        readonly List<Message> inbox = new List<Message>();

        public static Airship Instance { get; } = new Airship();

        public string ChannelId { get; } = Guid.NewGuid().ToString();
        public bool UserNotificationsEnabled { get; set; }
        public bool PushTokenRegistrationEnabled { get; set; }
        public string NamedUser { get; set; }

        /// <summary>A copy of the inbox, newest first.</summary>
        public List<Message> InboxMessages { get { lock (inbox) return inbox.OrderByDescending(m => m.SentDate).ToList(); } }
        public int MessageCenterCount { get { lock (inbox) return inbox.Count; } }
        public int MessageCenterUnreadCount { get { lock (inbox) return inbox.Count(m => m.Unread); } }

        public void Receive(Message message) { lock (inbox) inbox.Add(message); }

        public void MarkMessageRead(string messageId)
        {
            lock (inbox) foreach (var m in inbox.Where(m => m.MessageId == messageId)) m.Unread = false;
        }

        public void DeleteMessage(string messageId) { lock (inbox) inbox.RemoveAll(m => m.MessageId == messageId); }
    }
}
