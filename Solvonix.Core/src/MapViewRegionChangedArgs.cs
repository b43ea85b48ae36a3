/*
 * Holds the map's new centre position and radius after the visible region changes.
 */
using Xamarin.Essentials;

namespace Solvonix.Core
{
    public class MapViewRegionChangedArgs
    {
        public Location Position { get; set; }

        public double Radius { get; set; }
    }
}
