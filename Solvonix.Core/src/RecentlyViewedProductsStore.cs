/*
 * Keeps recently viewed product listings keyed by product family instead of entity Id, so repeat
 * views of the same family overwrite one entry. Its upsert follows the base steps: make room,
 * stamp DateLastCached, insert, then publish an Upsert message under its runtime type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Akavache;
using MvvmCross.Plugin.Messenger;
using Solvonix.SAL;

namespace Solvonix.Core
{
    public class RecentlyViewedProductsStore : BaseStore<ViewedProductListing, string>
    {
        public RecentlyViewedProductsStore(ILogger logger, IMvxMessenger messenger) : base(logger, messenger)
        {
        }

        protected override StoreEventMessage<ViewedProductListing> CreateMessage(StoreEventType evnt, IEnumerable<ViewedProductListing> data)
        {
            return new RecentlyViewedProductsStoreMessage(this)
            {
                Event = evnt,
                Data = data
            };
        }

        public override async Task UpsertAsync(ViewedProductListing entity)
        {
            await NormalizeCache(entity);
            var key = entity.ProductFamilyId;
            
            var keyString = GetKey(key);

            var existing = await GetByKey(keyString);

            if (Equals(existing, entity))
            {
                await BlobCache.LocalMachine.Invalidate(keyString);
            }

            // Re-viewing a family refreshes this timestamp, which moves the entry to the newest
            // end of the eviction order.
            entity.DateLastCached = System.DateTime.UtcNow;
            await BlobCache.LocalMachine.InsertObject(keyString, entity);

            // The message is sent after the insert, so subscribers that read the cache see the new
            // entry.
            var @event = CreateMessage(StoreEventType.Upsert, new[] { entity });
            var type = @event.GetType();
            Messenger.Publish(@event, type);
        }
    }
}
