namespace Solvonix.Core
{
    /// <summary>
    /// A set of actions that can be done as part of the Phase 2 Curbside flow.
    /// </summary>
    public enum CurbsideAction
    {
        /// <summary>
        /// Actions a customer can take on a curbside pickup order.
        /// </summary>
        OnMyWay,
        ImHere,
        OrderDetails,
        CallStore
    }
}
