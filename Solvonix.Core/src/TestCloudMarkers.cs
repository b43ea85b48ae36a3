/*
 * Holds fixed marker strings for UI test automation: five tab labels plus account, cart and logo
 * markers.
 */
namespace Solvonix.Core
{
    public static class TestCloudMarkers
    {
        /// <summary>
        /// These are const literals, so changing a value changes it at every place that references
        /// the constant.
        /// </summary>
        public const string PetsTab = "Pets Tab";
        public const string ShopTab = "Shop Tab";
        public const string CartTab = "Cart Tab";
        public const string ServicesTab = "Services Tab";
        public const string AccountTab = "Account Tab";
        public const string action_account_management_link = "action_account_management_link";
        public const string action_cart_link = "action_cart_link";
        public const string solvonix_logo = "solvonix_logo";
    }
}
