/*
 * Separates general timings from network timings.
 */
namespace Solvonix.Core
{
    public enum TimingTypes
    {
        General,
        Network
    }
}
