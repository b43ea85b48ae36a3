using Solvonix.Core.Entities.Models.Shop.Product;

namespace Solvonix.Core.UI.Entities.TransferData
{
    using Product = Solvonix.Core.Entities.Models.Shop.Product.Product;
    /// <summary>
    /// RDAddonOptionsTransferData.
    /// </summary>
    public class RDAddonOptionsTransferData
    {
        /// <summary>
        /// Gets or sets the Options.
        /// </summary>
        public ProductRepeatDeliveryAddOnOptions Options { get; set; }

        /// <summary>
        /// Indicates whether these options should be used for an RD-eligible Add-on.
        /// </summary>
        public bool IsRepeatDeliveryEligible { get; set; }

        /// <summary>
        /// The containing product
        /// </summary>
        public Product Product { get; set; }
    }
}
