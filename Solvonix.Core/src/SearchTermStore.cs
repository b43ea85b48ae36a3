/*
 * Caches search terms under string keys through the shared store behaviour. After each change it
 * publishes a SearchTermStoreMessage from this instance carrying the event kind and the affected
 * terms.
 */
using System.Collections.Generic;
using MvvmCross.Plugin.Messenger;
using Solvonix.DataObjects;
using Solvonix.SAL;

namespace Solvonix.Core
{
    public class SearchTermStore : BaseStore<SearchTerm, string>
    {
        public SearchTermStore(ILogger logger, IMvxMessenger messenger) : base(logger, messenger)
        {
        }

        protected override StoreEventMessage<SearchTerm> CreateMessage(StoreEventType evnt, IEnumerable<SearchTerm> data)
        {
            return new SearchTermStoreMessage(this)
            {
                Event = evnt,
                Data = data
            };
        }
    }
}
