using System;
using System.Threading.Tasks;
using Solvonix.Core.Entities.Models.Shop.Cart;
using Solvonix.Core.Entities.Models.Shop.Product;

namespace Solvonix.Core.UI.Entities.TransferData
{
    using Product = Solvonix.Core.Entities.Models.Shop.Product.Product;
    /// <summary>
    /// PersonalizationTransferData.
    /// </summary>
    public class PersonalizationTransferData
    {
        /// <summary>
        /// Gets or sets the product.
        /// </summary>
        public Product Product { get; set; }

        /// <summary>
        /// Gets or sets the in cart product.
        /// </summary>
        public InCartProduct InCartProduct { get; set; }

        /// <summary>
        /// Gets or sets the cart identifier.
        /// </summary>
        public string CartId { get; set; }

        /// <summary>
        /// Gets or sets the functionality after complete personalisation.
        /// </summary>
        /// <value>
        /// The personalization.
        /// </value>
        public Func<Task> PersonalizationFunc { get; set; }
    }
}
