using System.Collections.Generic;
using System.Linq;

namespace Solvonix.Core.Entities.Extensions
{
    /// <summary>
    /// A null collection counts as empty.
    /// </summary>
    public static class CollectionExtensions
    {
        public static bool IsEmpty<T>(this IEnumerable<T> items)
        {
            return items == null || !items.Any();
        }

        public static bool HasItems<T>(this IEnumerable<T> items)
        {
            return !items.IsEmpty();
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> items)
        {
            return items.IsEmpty();
        }

        /// <summary>A new list with the same items (a null list gives null).</summary>
        public static List<T> Copy<T>(this List<T> items)
        {
            return items == null ? null : new List<T>(items);
        }
    }
}
