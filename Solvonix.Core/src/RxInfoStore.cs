/*
 * Caches RxInfoParameter values under string keys with the shared store behaviour. It also
 * declares the message class that wraps each change together with the event kind and affected
 * items.
 */
using System.Collections.Generic;
using MvvmCross.Plugin.Messenger;
using Solvonix.SAL;

namespace Solvonix.Core
{ 
    public class RxInfoStore : BaseStore<RxInfoParameter, string>
    {
        public RxInfoStore(ILogger logger, IMvxMessenger messenger) : base(logger, messenger)
        {
        }

        protected override StoreEventMessage<RxInfoParameter> CreateMessage(StoreEventType evnt, IEnumerable<RxInfoParameter> data)
        {
            return new RxInfoStoreMessage(this)
            {
                Event = evnt,
                Data = data
            };
        }
    }

    /// <summary>
    /// Adds nothing to the base message; having a distinct type lets subscribers listen to this
    /// store alone.
    /// </summary>
    public class RxInfoStoreMessage : StoreEventMessage<RxInfoParameter>
    {
        public RxInfoStoreMessage(object sender) : base(sender)
        {
        }
    }
}
