namespace Solvonix.SAL
{
    public static class Constants
    {
        /// <summary>
        /// Header values the app sets and the clients send.
        /// </summary>
        public static class Headers
        {
            public static string AirshipChannelId { get; set; }
        }
    }
}
