using Solvonix.Core.Entities.Enums.Shared;

namespace Solvonix.Core.UI.Entities.TransferData
{
    /// <summary>
    /// WebViewTransferData.
    /// </summary>
    public class WebViewTransferData
    {
        /// <summary>
        /// Gets or sets the Title.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the WebUrl.
        /// </summary>
        public string WebUrl { get; set; }

        /// <summary>
        /// Gets or sets the WebViewType.
        /// </summary>
        public WebViewType WebType { get; set; }

        /// <summary>
        /// Current Selected Pet PalsId.
        /// </summary>
        public string PetId { get; set; }

        /// <summary>
        /// Gets or sets MembershipSource.
        /// </summary>
        public MembershipRedirectionOption MembershipRedirectOption { get; set; }
        
        /// <summary>
        /// Set when the web view is opened to reset the right food finder. When WebType is a
        /// payment method page, PaymentMethodTransferData below carries the data that page needs.
        /// </summary>
        public bool IsResetRightFoodFinder { get; set; }

        /// <summary>
        /// PaymentMethod Transfer Data.
        /// </summary>
        public AddEditPaymentMethodTransferData PaymentMethodTransferData { get; set; }

    }
}
