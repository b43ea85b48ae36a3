/*
 * Lists kinds of local store event, from reads and writes to clearing the cache.
 */
namespace Solvonix.Core.Entities.Enums.Data
{
    public enum StoreEventType
    {
        Get,
        Insert,
        Upsert,
        Delete,
        ClearCache
    }
}
