/*
 * Holds whether to track an event and an untyped parameter passed to the main tab.
 */
namespace Solvonix.Core
{
    public class MainTabParameter
    {
        public bool TrackEvent { get; set; }
        public object Parameter { get; set; }
    }
}
