/*
 * Caches store records under string keys using the shared base behaviour and wraps each change in
 * a MyStoreStoreMessage sent from this instance. The Obsolete attribute flags every use at build
 * time, and its text says the saved store itself belongs in Settings.SavedStore.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Plugin.Messenger;
using Solvonix.DataObjects;
using Solvonix.SAL;

namespace Solvonix.Core
{
    [Obsolete("A user's saved store ('My Store') is now only to be saved to (and retrieved from) Settings.SavedStore. This cache class currently remains only for use in publishing update messages, which should be refactored to not need this class.")]
    public class MyStoreStore : BaseStore<Store, string>
    {
        public MyStoreStore(ILogger logger, IMvxMessenger messenger) : base(logger, messenger)
        {
        }

        protected override StoreEventMessage<Store> CreateMessage(StoreEventType evnt, IEnumerable<Store> data)
        {
            return new MyStoreStoreMessage(this)
            {
                Event = evnt,
                Data = data
            };
        }
    }
}
