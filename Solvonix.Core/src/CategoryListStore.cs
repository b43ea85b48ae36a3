/*
 * Caches category lists under string keys using the shared store behaviour. Each upsert or delete
 * is announced through a CategoryListUpdatedMessage, with this store as sender, that carries the
 * event kind and the affected lists.
 */
using MvvmCross.Plugin.Messenger;
using Solvonix.DataObjects;
using Solvonix.SAL;
using System.Collections.Generic;

namespace Solvonix.Core
{
    public class CategoryListStore : BaseStore<CategoryList, string>
    {
        public CategoryListStore(ILogger logger, IMvxMessenger messenger) : base(logger, messenger)
        {
        }

        protected override StoreEventMessage<CategoryList> CreateMessage(StoreEventType evnt, IEnumerable<CategoryList> data)
        {
            return new CategoryListUpdatedMessage(this)
            {
                Event = evnt,
                Data = data
            };
        }
    }
}
