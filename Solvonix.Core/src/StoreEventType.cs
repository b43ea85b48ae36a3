/*
 * Names the store operations an event can report: get, insert, upsert or delete.
 */
namespace Solvonix.Core
{
    public enum StoreEventType
    {
        Get,
        Insert,
        Upsert,
        Delete
    }
}
