/*
 * Caches static data records under string keys through the shared store behaviour. After each
 * change it publishes a StaticDataStoreMessage from this instance carrying the event kind and the
 * affected records.
 */
using System.Collections.Generic;
using MvvmCross.Plugin.Messenger;
using Solvonix.DataObjects;
using Solvonix.SAL;

namespace Solvonix.Core
{
    public class StaticDataStore : BaseStore<StaticData, string>
    {
        public StaticDataStore(ILogger logger, IMvxMessenger messenger) : base(logger, messenger)
        {
        }

        protected override StoreEventMessage<StaticData> CreateMessage(StoreEventType evnt, IEnumerable<StaticData> data)
        {
            return new StaticDataStoreMessage(this)
            {
                Event = evnt,
                Data = data
            };
        }
    }
}
