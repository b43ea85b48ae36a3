/*
 * Order states passed to IQuaviliaService.UpdateOrderStateAsync. Each member carries a lowercase
 * Description string, with multiword names joined by underscores, as in OutForDelivery and
 * out_for_delivery.
 */
using System.ComponentModel;

namespace Solvonix.Core
{
    public enum QuaviliaOrderState
    {
        /// <summary>
        /// Implicit values run from 0 for Created to 11 for Expired, so reordering changes every
        /// stored number.
        /// </summary>
        [Description("created")]
        Created,
        [Description("ready")]
        Ready,
        [Description("delayed")]
        Delayed,
        [Description("delivery_dispatched")]
        DeliveryDispatched,
        [Description("driver_assigned")]
        DriverAssigned,
        [Description("delivery_failed")]
        DeliverFailed,
        [Description("picked_up")]
        PickedUp,
        [Description("out_for_delivery")]
        OutForDelivery,
        [Description("undeliverable")]
        UnDeliverable,
        [Description("cancelled")]
        Cancelled,
        [Description("completed")]
        Completed,
        [Description("expired")]
        Expired,
    }
}
