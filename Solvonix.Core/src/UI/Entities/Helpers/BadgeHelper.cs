/*
 * Turns counts into badge text: empty for zero when hideZero is set, otherwise capped as "9+"
 * above 9 or, for the cart, "99+" above 99.
 */
namespace Solvonix.Core.UI.Entities.Helpers
{
    public static class BadgeHelper
    {
        public static string GetBadgeCount(int count, bool hideZero = false)
        {
            return hideZero && count == default ? string.Empty : count > 9 ? "9+" : count.ToString();
        }

        public static string GetCartBadgeCount(int count, bool hideZero = false)
        {
            return hideZero && count == default ? string.Empty : count > 99 ? "99+" : count.ToString();
        }
    }
}
