/*
 * Chooses how content scales: not at all, centered, or filled.
 */
namespace Solvonix.Core
{
    public enum ScaleType
    {
        None,
        Center,
        Fill
    }
}
