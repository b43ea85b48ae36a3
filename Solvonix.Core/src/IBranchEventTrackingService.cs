/*
 * Declares synchronous Branch logging calls: one for checkout totals and two for named events.
 */
using Solvonix.DataObjects;
using System.Collections.Generic;

namespace Solvonix.Core
{    
    /// <summary>
    /// Service to log Branch custome event.
    /// </summary>
    public interface IBranchEventTrackingService
    {
        void TrackCheckout(string email, string pals, string orderId, decimal revenue, decimal taxes, decimal shipping, List<string> coupons, List<Shipment> cartShipments, bool pickupIsCurbside);
        /// <summary>
        /// The TrackEvent overloads identify the user either by email and pals strings or by a
        /// User; data defaults to null.
        /// </summary>
        void TrackEvent(string eventName, string email, string pals, Dictionary<string, string> data = null);
        void TrackEvent(string eventName, User user, Dictionary<string, string> data = null);
    }
}
