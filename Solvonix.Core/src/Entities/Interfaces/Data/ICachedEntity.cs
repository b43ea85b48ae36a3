/*
 * Defines the contract for a cacheable entity: a read-only key and a settable time when it was
 * last cached.
 */
using System;

namespace Solvonix.Core.Entities.Interfaces.Data
{
    public interface ICachedEntity
    {
        string CacheKey { get; }
        DateTime DateLastCached { get; set; }
    }
}
