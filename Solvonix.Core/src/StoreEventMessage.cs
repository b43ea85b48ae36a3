/*
 * Base message that carries a store event type and the entities it affects through the MvvmCross
 * messenger.
 */
using System.Collections.Generic;

using MvvmCross.Plugin.Messenger;

namespace Solvonix.Core
{
    public abstract class StoreEventMessage<TEntity> : MvxMessage
    {
        public StoreEventType Event { get; set; }

        public IEnumerable<TEntity> Data { get; set; }

        protected StoreEventMessage(object sender) : base(sender)
        {
        }
    }
}
