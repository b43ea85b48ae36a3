/*
 * Holds one shared corner radius, 2, as a double.
 */
namespace Solvonix.Core
{
    public static class RoundCorner
    {
        public static double Default = 2;
    }
}
