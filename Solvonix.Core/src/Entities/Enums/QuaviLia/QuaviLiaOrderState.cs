/*
 * Lists QuaviLia order states, each with a Description attribute that gives its snake_case text,
 * for example delivery_dispatched for DeliveryDispatched. Identifiers and texts do not always
 * match: DeliverFailed carries delivery_failed, so code that converts text to a member must go by
 * the Description, not by the name.
 */
using System.ComponentModel;

namespace Solvonix.Core.Entities.Enums.QuaviLia
{
    public enum QuaviLiaOrderState
    {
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
        Expired
    }
}
