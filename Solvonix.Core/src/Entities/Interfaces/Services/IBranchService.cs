using System.Collections.Generic;
using Solvonix.Core.Entities.Models.Auth;
using Solvonix.Core.Entities.Models.Shop.Cart;

namespace Solvonix.Core.Entities.Interfaces.Services
{
    public interface IBranchService
    {
        /// <summary>
        /// data defaults to null, so an event can be tracked by name alone; checkout tracking
        /// instead takes the order summary, cart and user.
        /// </summary>
        void TrackEvent(string eventName, Dictionary<string, string> data = null);

        void TrackCheckoutEvent(OrderSummary summary, Cart currentCart, User user);
    }
}
