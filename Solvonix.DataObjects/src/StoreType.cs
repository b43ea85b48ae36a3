/*
 * Store kinds: Unknown by default, then Solvonix or Unleashed.
 */
namespace Solvonix.DataObjects
{
    public enum StoreType
    {
        Unknown,
        Solvonix,
        Unleashed
    }
}
