using System.Collections.Generic;

namespace Solvonix.Core.Entities.Events.Data
{
    using StoreEventType = Solvonix.Core.Entities.Enums.Data.StoreEventType;
    /// <summary>
    /// Raised by the local cache: what happened (Event) and the entities it happened to.
    /// </summary>
    public class StoreEventMessage<TEntity>
    {
        public StoreEventType Event { get; set; }

        public IEnumerable<TEntity> Data { get; set; }
    }
}
