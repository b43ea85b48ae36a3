namespace Solvonix.Core.Entities.Models.Data
{
    /// <summary>
    /// The data of a tapped push notification, kept as JSON in the cached settings until the main
    /// tabs track it.
    /// </summary>
    public class NotificationPayload
    {
        public string MessageTitle { get; set; }

        public string MessageValue { get; set; }

        public string PayloadType { get; set; }
    }
}
