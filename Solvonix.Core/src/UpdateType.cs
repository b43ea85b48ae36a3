/*
 * Describes whether an item was edited, added or removed.
 */
namespace Solvonix.Core
{
    public enum UpdateType
    {
        Edited,
        Added,
        Removed
    }
}
