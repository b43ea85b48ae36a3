/*
 * Exposes a read-only ProductOption data object for any type that carries one.
 */
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public interface IProductOption
    {
        ProductOption ProductOption { get; }
    }
}
