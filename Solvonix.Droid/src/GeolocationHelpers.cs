using System;

namespace Solvonix.Droid
{
    /// <summary>
    /// Great-circle distance between two points given in degrees (haversine formula).
    /// </summary>
    public static class GeolocationHelpers
    {
        public enum Unit
        {
            Kilometers,
            Miles
        }

        const double EarthRadiusKilometers = 6371.0;
        const double KilometersPerMile = 1.609344;

        public static double Distance(double latitude1, double longitude1, double latitude2, double longitude2, Unit unit)
        {
            double dLat = ToRadians(latitude2 - latitude1);
            double dLon = ToRadians(longitude2 - longitude1);
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                       Math.Cos(ToRadians(latitude1)) * Math.Cos(ToRadians(latitude2)) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            // Central angle times the mean Earth radius. For example, points one degree of
            // latitude apart give a ≈ 7.6e-5, or about 111.19 km.
            double kilometers = EarthRadiusKilometers * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
            // Any unit other than Miles returns kilometres; 111.19 km becomes about 69.09 miles.
            return unit == Unit.Miles ? kilometers / KilometersPerMile : kilometers;
        }

        static double ToRadians(double degrees) => degrees * Math.PI / 180.0;
    }
}
