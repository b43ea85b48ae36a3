/*
 * Lists QuaviLia customer states, each with a Description text, such as en_route for EnRoute; the
 * integer values run from zero in declaration order.
 */
using System.ComponentModel;

namespace Solvonix.Core.Entities.Enums.QuaviLia
{
    public enum QuaviLiaCustomerState
    {
        [Description("created")]
        Created,

        [Description("en_route")]
        EnRoute,

        [Description("nearby")]
        Nearby,

        [Description("arrived")]
        Arrived,

        [Description("waiting")]
        Waiting,

        [Description("completed")]
        Completed,

        [Description("departed")]
        Departed
    }
}
