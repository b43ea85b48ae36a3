/*
 * Caches routed URLs under string keys with the shared store behaviour. It also defines the
 * message class it publishes, which carries the event kind and the affected entries.
 */
using MvvmCross.Plugin.Messenger;
using System.Collections.Generic;

using Solvonix.SAL;


namespace Solvonix.Core
{
    public class UrlRoutingStore : BaseStore<RoutedUrl, string>
    {
        public UrlRoutingStore(ILogger logger, IMvxMessenger messenger) : base(logger, messenger)
        {
        }

        protected override StoreEventMessage<RoutedUrl> CreateMessage(StoreEventType evnt, IEnumerable<RoutedUrl> data)
        {
            return new UrlRoutingStoreMessage(this)
            {
                Event = evnt,
                Data = data
            };
        }
    }

    /// <summary>
    /// Having a separate type lets subscribers listen for routing changes alone.
    /// </summary>
    public class UrlRoutingStoreMessage : StoreEventMessage<RoutedUrl>
    {
        public UrlRoutingStoreMessage(object sender) : base(sender)
        {
        }
    }
}
