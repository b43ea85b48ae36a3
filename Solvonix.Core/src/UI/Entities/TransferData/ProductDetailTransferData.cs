namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// ProductDetailTransferData.
    /// </summary>
    public class ProductDetailTransferData
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [shown from cart].
        /// </summary>
        public bool ShownFromCart { get; set; }

        /// <summary>
        /// Gets or sets  a value indicating whether [show Pharmacy].
        /// </summary>
        public bool IsPharmacy { get; set; }

        /// <summary>
        /// Product detail navigation from a Repeat Delivery Listing.
        /// </summary>
        public bool IsRepeatDeliveryPreSelected { get; set; }

        /// <summary>
        /// To determina if from Complete Care.
        /// </summary>
        public bool IsFromCompleteCare { get; set; }

        /// <summary>
        /// Is from Complete Care a Category With No Purchases.
        /// </summary>
        public bool CompleteCareIsFromCategoryWithNoPurchases { get; set; }

        /// <summary>
        /// Complete care Category name.
        /// </summary>
        public string CompleteCareShopCategoryName { get; set; }

        /// <summary>
        /// Buy again value coming from complete care.
        /// </summary>
        public bool CompleteCareBuyAgain { get; set; }

        /// <summary>
        /// RD value coming from complete care.
        /// </summary>
        public bool CompleteCareBuyAgainRD { get; set; }

        /// <summary>
        /// Is unpurchased products in complete care because it was not previously bought.
        /// </summary>
        public bool CompleteCareViewProduct { get; set; }

        /// <summary>
        /// Is product detail coming from Whole Health as unpurchased product.
        /// </summary>
        public bool WholeHealthDetailViewProduct { get; set; }

        /// <summary>
        /// Sponsored Ad Id if it is a FlexAd product.
        /// </summary>
        public string SponsoredAdId { get; set; }

        /// <summary>
        /// Used to track for actions such as scrolling time item and index to use in BI.
        /// And set the InitialIndex of the PDP Carousel
        /// </summary>
        public int CurrentItemIndex { get; set; }

        /// <summary>
        /// Unpurchased product calling it
        /// </summary>
        public string CameFrom { get; set; }
    }
}
