/*
 * Two stores for home screen landing data. ShopLandingStore builds a HomeScreenLandingGetMessage
 * for each change, and HomeLandingStore inherits all of that behaviour. Because the key prefix
 * comes from the runtime class name, the subclass reads and writes keys separate from the base
 * store's.
 */
using System.Collections.Generic;
using MvvmCross.Plugin.Messenger;
using Solvonix.DataObjects;
using Solvonix.SAL;

namespace Solvonix.Core
{
    public class HomeLandingStore : ShopLandingStore
    {
        public HomeLandingStore(ILogger logger, IMvxMessenger messenger) : base(logger, messenger)
        {
        }
    }

    public class ShopLandingStore : BaseStore<HomeScreenLanding, string>
    {
        public ShopLandingStore(ILogger logger, IMvxMessenger messenger) : base(logger, messenger)
        {
        }

        protected override StoreEventMessage<HomeScreenLanding> CreateMessage(StoreEventType evnt, IEnumerable<HomeScreenLanding> data)
        {
            return new HomeScreenLandingGetMessage(this)
            {
                Event = evnt,
                Data = data
            };
        }
    }
}
