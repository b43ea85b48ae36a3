namespace Solvonix.SAL
{
    public static class Constants
    {
        /// <summary>
        /// The app was opened from a push notification; the launch reads and resets it.
        /// </summary>
        public static bool IsFromNotification { get; set; }

        /// <summary>
        /// Set while the inbox deletes all its messages.
        /// </summary>
        public static bool IsDeleteMessage { get; set; }

        /// <summary>
        /// Header values the app sets and the clients send.
        /// </summary>
        public static class Headers
        {
            public static string AirshipChannelId { get; set; }
        }
    }
}
