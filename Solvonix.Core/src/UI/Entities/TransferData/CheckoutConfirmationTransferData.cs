using Solvonix.Core.Entities.Models.Shop.Cart;
using Solvonix.Core.UI.Entities.Models;
using System.Collections.Generic;
using Solvonix.Core.Entities.Models.Shop;
using Offer = Solvonix.DataObjects.Offer;

namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// CheckoutConfirmationTransferData.
    /// </summary>
    public class CheckoutConfirmationTransferData
    {
        /// <summary>
        /// Gets the order summary.
        /// </summary>
        /// <value>
        /// The order summary.
        /// </value>
        public OrderSummary OrderSummary { get; set; }

        /// <summary>
        /// Gets or sets the order summary display model.
        /// </summary>
        public OrderSummaryItemDisplayModel OrderSummaryDisplayModel { get; set; }

        /// <summary>
        /// Gets or sets the promo code.
        /// </summary>
        public List<PromoCode> PromoCodesApplied { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in cart.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is in cart; otherwise, <c>false</c>.
        /// </value>
        public bool InCart { get; set; }

        /// <summary>
        /// Gets or sets the order summary bottom text.
        /// </summary>
        public string OrderSummaryBottomText { get; set; }

        /// <summary>
        /// Gets or sets the offer.
        /// </summary>
        public Offer Offer { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has same day orders.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has same day orders; otherwise, <c>false</c>.
        /// </value>
        public bool HasSameDayOrders { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="CheckoutConfirmationTransferData"/> was a curbside checkout.
        /// </summary>
        public bool WasCurbsideCheckout { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is MailRx prescription selected.
        /// </summary>
        public bool IsMailRxPrescriptionSelected { get; set; }

        /// <summary>
        /// The cart the checkout was placed with, carried along with the order summary for the
        /// confirmation screen. Nothing here keeps the two in step, so whoever fills this object
        /// should set them from the same order. The other fields are plain values or references the
        /// receiving screen reads. None of them holds a callback, so this object returns no result
        /// to the screen that opened confirmation.
        /// </summary>
        public Cart Cart { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance comes from the order summary page.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance comes from the order summary page; otherwise, <c>false</c>.
        /// </value>
        public bool IsFromOrderSummaryPage { get; set; }

        /// <summary>
        /// Gets or sets the klarna icon.
        /// </summary>
        public string KlarnaIcon { get; set; }

        /// <summary>
        /// Gets or sets the klarna message text.
        /// </summary>
        public string KlarnaOsmText { get; set; }
    }
}
