/*
 * Remembers a location and the query last used with it for a store search.
 */
using Xamarin.Essentials;

namespace Solvonix.Core
{
    public class LastStoreLocation
    {
        public Location Location { get; set; }

        public string Query { get; set; }
    }
}
