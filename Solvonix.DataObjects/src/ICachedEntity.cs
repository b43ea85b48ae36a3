/*
 * An entity with an id of type T and the time it was last cached.
 */
using System;

namespace Solvonix.DataObjects
{
    public interface ICachedEntity<T>
    {
        T Id { get; set; }

        DateTime DateLastCached { get; set; }
    }
}
