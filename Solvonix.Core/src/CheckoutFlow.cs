namespace Solvonix.Core
{
    /// <summary>
    /// All the possible types of checkout that can happen.
    /// </summary>
    public enum CheckoutFlow
    {
        /// <summary>
        /// Guest checkout split by whether the cart holds Repeat Delivery items, plus signed-in
        /// checkout.
        /// </summary>
        GUEST_NO_RD,
        GUEST_RD,
        LOGGEDIN
    }
}
