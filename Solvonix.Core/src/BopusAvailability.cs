/*
 * Fixed availability text values. As const strings they are copied into callers at compile time.
 */
namespace Solvonix.Core
{
    public class BopusAvailability
    {
        public const string Available = "available";
        public const string NotAvailable = "not available";
        public const string LowAvailable = "low available";
        public const string PickupUnavailable = "temporarily unavailable";
    }
}
