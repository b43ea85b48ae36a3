namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// CheckoutTransferData.
    /// </summary>
    public class CheckoutTransferData
    {
        /// <summary>
        /// Gets or sets a value indicating whether [from cart].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [from cart]; otherwise, <c>false</c>.
        /// </value>
        public bool FromCart { get; set; }

        /// <summary>
        /// Gets or sets the guest email.
        /// </summary>
        public string GuestEmail { get; set; }

        /// <summary>
        /// IsApplePay.
        /// </summary>
        public bool IsApplePay { get; set; }
    }
}
