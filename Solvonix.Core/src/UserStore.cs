/*
 * Caches users under string keys through the shared store behaviour. After each upsert or delete
 * it publishes a UserStoreMessage from this instance carrying the event kind and the affected
 * users.
 */
using System.Collections.Generic;
using MvvmCross.Plugin.Messenger;
using Solvonix.DataObjects;
using Solvonix.SAL;

namespace Solvonix.Core
{
    public class UserStore : BaseStore<User, string>
    {
        public UserStore(ILogger logger, IMvxMessenger messenger) : base(logger, messenger)
        {
        }

        protected override StoreEventMessage<User> CreateMessage(StoreEventType evnt, IEnumerable<User> data)
        {
            return new UserStoreMessage(this)
            {
                Event = evnt,
                Data = data
            };
        }
    }
}
