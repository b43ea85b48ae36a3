/*
 * Customer states used by IQuaviliaService; each member except None carries a lowercase
 * Description string.
 */
using System.ComponentModel;

namespace Solvonix.Core
{
    public enum QuaviliaCustomerState
    {
        /// <summary>
        /// Values run 0 to 7 by declaration order, so inserting a member shifts every later value.
        /// </summary>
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
        Departed,
        // No order carries the partner id; never sent.
        None
    }
}
