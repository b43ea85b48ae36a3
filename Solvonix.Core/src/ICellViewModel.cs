/*
 * Exposes cell values through a read-only indexer keyed by string.
 */
namespace Solvonix.Core
{
    public interface ICellViewModel
    {
        string this[string index] { get; }
    }
}
