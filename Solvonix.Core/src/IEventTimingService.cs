namespace Solvonix.Core
{
    /// <summary>
    /// Wrapper around an IMvxStopWatch for the purposes of
    /// timing events (loading of a response, etc)
    /// </summary>
    public interface IEventTimingService
    {
        /// <summary>
        /// Starts a stopwatch with the eventName.
        /// </summary>
        /// <param name="eventName">Event name.</param>
        void StartTimingEvent(string eventName);
        /// <summary>
        /// Stops the stopwatch started under the same eventName.
        /// </summary>
        void StopTimingEvent(string eventName);
    }
}
