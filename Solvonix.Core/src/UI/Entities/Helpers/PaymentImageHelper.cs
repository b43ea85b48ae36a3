using Solvonix.Core.Entities.Enums.Shop;
using Solvonix.Core.UI.Entities.Constants;

namespace Solvonix.Core.UI.Entities.Helpers
{
    public static class PaymentImageHelper
    {
        /// <summary>
        /// The card icon for a lowercased payment type name ("visa", "mastercard", "discover");
        /// any other type has no icon and gives null.
        /// </summary>
        public static string GetPaymentImageName(string paymentHint)
        {
            if (paymentHint == PaymentMethodType.VISA.ToString().ToLower())
                return ImageConstants.VisaColorIcon;
            if (paymentHint == PaymentMethodType.MasterCard.ToString().ToLower())
                return ImageConstants.MasterCardColorIcon;
            if (paymentHint == PaymentMethodType.Discover.ToString().ToLower())
                return ImageConstants.DiscoverColorIcon;
            return null;
        }
    }
}
